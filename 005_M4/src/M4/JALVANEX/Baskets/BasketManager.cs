/*
 * Keeps baskets as wrapped items in a name-keyed in-memory dictionary, filled lazily from
 * per-basket files and written back with protobuf-net. Add, AddNew, Edit and SaveComponents all go
 * through SaveBasket. On a rename it drops the old file and cache entry, keeps the basket in its
 * previous group under the new name, raises BasketChanged and then writes the file. Delete removes
 * the file, the cache entry and the group membership. The single instance is reached through
 * Manager, and a separate name list marks baskets a scheduler holds busy.
 */
using M4.JALVANEX.Base.Helpers;
using M4.JALVANEX.Baskets.Forms;
using ProtoBuf;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonObjects;
using Telerik.WinControls;
using System.Windows.Forms;

namespace M4.JALVANEX.Baskets
{
    /// <summary>
    /// Basket contents stored inside an ItemWrapper. The protobuf field numbers fix the stored
    /// layout, so renumbering them breaks existing basket files.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class BasketItem
    {
        [ProtoMember(1)]
        public string BasketName { get; set; }
        [ProtoMember(2)]
        public string FeedName { get; set; }
        [ProtoMember(4)]
        public DataStructure DataStructure { get; set; }
        [ProtoMember(5)]
        public List<StructuredSymbol> Benchmarks { get; set; }
        [ProtoMember(6)]
        public List<StructuredSymbol> Constituents { get; set; }

        /// <summary>
        /// Only the two lists are new, so adding or removing entries on the copy leaves this item's
        /// lists alone. Their entries are copied as stored, and null lists stay null.
        /// </summary>
        public BasketItem Copy()
        {
            var item = new BasketItem();
            item.BasketName = BasketName;
            item.FeedName = FeedName;
            item.DataStructure = DataStructure;
            if (Benchmarks != null)
            {
                var data = new StructuredSymbol[Benchmarks.Count];
                Benchmarks.CopyTo(data);
                item.Benchmarks = data.ToList();
            }
            if (Constituents != null)
            {
                var data = new StructuredSymbol[Constituents.Count];
                Constituents.CopyTo(data);
                item.Constituents = data.ToList();
            }
            return item;
        }
    }

    public class BasketManager : IComponentManager
    {
        private GroupRelationManager _groupRelationManager;
        public GroupRelationManager GroupRelationManager
        {
            get { return _groupRelationManager; }
        }
        public event Action<ItemWrapper, string> BasketChanged;
        public ConcurrentDictionary<string, ItemWrapper> ComponentsByName { get; } = new ConcurrentDictionary<string, ItemWrapper>();
        private static BasketManager _manager;
        public static BasketManager Manager
        {
            get
            {
                if (_manager == null)
                    _manager = new BasketManager();
                return _manager;
            }
        }
        /// <summary>
        /// Names of baskets a scheduler currently holds. IsComponentBusy reports membership, and
        /// AddRemoveSchedulerComponent edits the list under a lock on it.
        /// </summary>
        private List<string> _schedulerBaskets = new List<string>();
        /// <summary>
        /// Private, so Manager is the only way to get an instance. The group relations file path
        /// comes from JALVANEXFileHelper.
        /// </summary>
        private BasketManager()
        {
            _groupRelationManager = new GroupRelationManager(JALVANEXFileHelper.GroupRelations);
        }
        /// <summary>
        /// Saves with the item's own name as the previous name, so no rename steps run. The result
        /// of SaveBasket is ignored.
        /// </summary>
        public void Add(ItemWrapper item)
        {
            SaveBasket(null, item, item.Name);
        }

        /// <summary>
        /// Returns the new wrapper only when the dialog is accepted and the save succeeds, and null
        /// otherwise. Exceptions become an error box. A save returning false shows nothing here,
        /// because SaveBasket reports its own failures.
        /// </summary>
        public ItemWrapper AddNew()
        {
            ItemWrapper newItem = null;
            string message = string.Empty;
            bool saved = false;
            var form = new BasketSetupDialog(this, null);
            if (form.ShowDialog().IsOk())
            {
                try
                {
                    if (form.Result != null && SaveBasket(null, form.Result, form.Result.Name))
                    {
                        newItem = form.Result;
                        saved = true;
                    }
                }
                catch (Exception ex)
                {
                    message = ex.ToString();
                }
                finally
                {
                    if (string.IsNullOrWhiteSpace(message))
                    {
                        if (saved)
                            RadMessageBox.Show("Added", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                    }
                    else
                        RadMessageBox.Show(message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
            return newItem;
        }

        public ItemWrapper Edit(ItemWrapper basketItem)
        {
            if (basketItem == null)
                return null;
            // A password-protected basket has the entered password checked against its stored data
            // before the setup dialog opens. Cancelling or a wrong password returns null.
            if (basketItem.HasPassword)
            {
                var frmPassword = new frmFormulaPassword();
                if (frmPassword.ShowDialog().IsOk())
                {
                    if (!StoreSecurity.CheckPassword(basketItem.SerializedData, frmPassword.Password))
                    {
                        MessageBox.Show("Invalid formula password", "Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            ItemWrapper editedItem = null;
            var form = new BasketSetupDialog(this, basketItem);
            var dialogResult = form.ShowDialog();
            string message = string.Empty;
            bool saved = false;
            if (dialogResult.IsOk())
            {
                try
                {
                    // Passes the current name as the previous name, so a rename made in the dialog
                    // deletes the old file and cache entry.
                    if (form.Result != null && SaveBasket(basketItem, form.Result, basketItem.Name))
                    {
                        editedItem = form.Result;
                        saved = true;
                    }
                }
                catch (Exception ex)
                {
                    message = ex.ToString();
                }
                finally
                {
                    if (string.IsNullOrWhiteSpace(message))
                    {
                        if (saved)
                            RadMessageBox.Show("Edited", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                    }
                    else
                        RadMessageBox.Show(message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
            return editedItem;
        }

        public bool Delete(ItemWrapper item)
        {
            string message = string.Empty;
            bool deleted = false;
            try
            {
                if (item != null)
                {
                    if (RadMessageBox.Show("Delete selected Basket?", "Confirmation", MessageBoxButtons.OKCancel, RadMessageIcon.Question) != DialogResult.OK)
                    {
                        return false;
                    }
                    // The file path comes from the unwrapped BasketName, while the cache and
                    // groups use the wrapper's Name.
                    var basketItem = StoreSecurity.GetWrappedObject<BasketItem>(item);

                    var fullPath = JALVANEXFileHelper.BasketFileName(basketItem.BasketName);
                    if (File.Exists(fullPath))
                    {
                        try
                        {
                            File.Delete(fullPath);
                        }
                        catch (Exception ex)
                        {
                            // A locked file aborts the delete before the cache or groups change.
                            ExceptionsHelper.FileLocked.Show(fullPath, ex.ToString());
                            return false;
                        }
                    }
                    // The cache entry goes first, then the group membership is removed and saved
                    // at once, and listeners get a null item with the removed basket name.
                    ComponentsByName.TryRemove(item.Name, out item);

                    var groupName = _groupRelationManager.GetGroupName(item.Name);
                    if (groupName != null)
                    {
                        _groupRelationManager.Delete(groupName, item.Name);
                        _groupRelationManager.SaveGroupsRelations();
                    }
                    BasketChanged?.Invoke(null, basketItem.BasketName);
                    deleted = true;
                }
            }
            catch (Exception ex)
            {
                message = ex.ToString();
            }
            finally
            {
                if (string.IsNullOrWhiteSpace(message))
                {
                    if (deleted)
                        RadMessageBox.Show("Deleted", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                }
                else
                    RadMessageBox.Show(message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            return deleted;
        }

        public ItemWrapper GetBasketByName(string basketName)
        {
            return ComponentsByName.GetValueOrNull(basketName);
        }

        /// <summary>
        /// Reads disk only while the cache is empty. Missing files and files that fail to
        /// deserialize are skipped silently, and for duplicate names the first file read wins.
        /// </summary>
        public ConcurrentDictionary<string, ItemWrapper> GetBaskets()
        {
            if (ComponentsByName.Count == 0)
            {
                var files = JALVANEXFileHelper.GetBasketFiles();
                foreach (var file in files)
                {
                    try
                    {
                        if (!File.Exists(file))
                            continue;
                        using (var stream = FileManager.CreateReadStream(file))
                        {
                            var item = Serializer.Deserialize<ItemWrapper>(stream);
                            if (item != null)
                                ComponentsByName.TryAdd(item.Name, item);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            return ComponentsByName;
        }

        public BasketItem GetBasketItem(ItemWrapper wrapper)
        {
            return wrapper != null ? StoreSecurity.GetWrappedObject<BasketItem>(wrapper) : null;
        }
        public BasketItem GetBasketItem(string basketName)
        {
            return GetBasketItem(GetBasketByName(basketName));
        }
        /// <summary>
        /// Example: saving a basket renamed from "A" to "B" with lastName "A" deletes A's file,
        /// removes A from its group and adds B to the same group. It then swaps the A cache entry
        /// for B, notifies listeners with (wrapper, "A") and writes the wrapper's file. With a
        /// blank lastName, only the add to Default, the cache update, the event and the write
        /// happen.
        /// </summary>
        private bool SaveBasket(ItemWrapper previewBasket, ItemWrapper basketItem, string lastName)
        {
            bool result = false;
            var item = GetBasketItem(basketItem);
            var nameChanged = item.BasketName != lastName;
            var didntHaveName = string.IsNullOrWhiteSpace(lastName);
            // The old file is deleted only on a real rename. A locked file stops the save before
            // any group or cache change.
            if (nameChanged && !didntHaveName)
            {
                var oldFullPath = JALVANEXFileHelper.BasketFileName(lastName);
                if (File.Exists(oldFullPath))
                {
                    try
                    {
                        File.Delete(oldFullPath);
                    }
                    catch (Exception ex)
                    {
                        ExceptionsHelper.FileLocked.Show(oldFullPath, ex.ToString());
                        return false;
                    }
                }
            }
            // The basket keeps the group of its old name, or Default if it had none. Delete does
            // not save, but Add below writes the group file.
            var oldGroup = _groupRelationManager.GetGroupName(lastName) ?? GroupRelationManager.DEFAULT_GROUP_NAME;
            if (!didntHaveName)
                _groupRelationManager.Delete(oldGroup, lastName);

            _groupRelationManager.Add(oldGroup, item.BasketName);

            if (!didntHaveName & nameChanged)
                ComponentsByName.TryRemove(lastName, out previewBasket);
            // The cache key is the unwrapped BasketName, while the file below is named from the
            // wrapper's Name.
            ComponentsByName.AddOrUpdate(item.BasketName, basketItem, (key, oldValue) => basketItem);
            // Listeners are told before the file is written, so they see the change even if the
            // write fails.
            BasketChanged?.Invoke(basketItem, lastName);
            try
            {
                var path = JALVANEXFileHelper.BasketFileName(basketItem.Name);
                if (!path.EnsureFileCreated())
                {
                    throw new Exception("Can't create file " + path);
                }
                // FileMode.Create truncates an existing file, and FileShare.None blocks other
                // access while writing.
                using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    Serializer.Serialize(file, basketItem);
                }

                result = true;
            }
            catch (Exception exception)
            {
                // Write errors are shown to the user and reported as false, while the cache and
                // groups already hold the new state.
                ExceptionsHelper.Serialization.Show(exception.Message);
            }
            return result;
        }

        public ComponentType ComponentType => ComponentType.RelativeRotation;
        public bool IsComponentBusy(string name)
        {
            return _schedulerBaskets.Contains(name);
        }

        /// <summary>
        /// Adds the name when remove is false and it is absent, and removes it when remove is true
        /// and it is present. Returns true only if the list changed, so adding a name already there
        /// returns false.
        /// </summary>
        public bool AddRemoveSchedulerComponent(string name, bool remove)
        {
            bool success = false;
            lock (_schedulerBaskets)
            {
                var exist = _schedulerBaskets.Contains(name);
                if (!remove && !exist)
                {
                    _schedulerBaskets.Add(name);
                    success = true;
                }
                if (remove & exist)
                {
                    _schedulerBaskets.Remove(name);
                    success = true;
                }
            }
            return success;
        }

        public void SaveComponents()
        {
            // Files with no cached basket are read into the cache and kept. Those that cannot be
            // read are deleted and dropped from their group, ignoring delete errors. The others
            // are rewritten. Cached baskets without a file are not written here.
            var files = JALVANEXFileHelper.GetBasketFiles();
            foreach (var file in files)
            {
                // The file name without its extension serves as the cache key.
                var itemName = Path.GetFileNameWithoutExtension(file);
                if (!ComponentsByName.TryGetValue(itemName, out ItemWrapper basketItem))
                {
                    if (TryLoadBasket(file))
                        continue;
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    {

                    }
                    var group = _groupRelationManager.GetGroupName(itemName);
                    if (group != null)
                    {
                        _groupRelationManager.Delete(group, itemName);
                        _groupRelationManager.SaveGroupsRelations();
                    }
                }
                else
                {
                    // Passing the item's own name means no rename: the file is rewritten in place.
                    // The name is removed and re-added within the same group, which moves it to
                    // the end of that group's list.
                    SaveBasket(basketItem, basketItem, itemName);
                }
            }
        }

        /// <summary>
        /// Returns true only when the file deserializes to a non-null wrapper, even if a cached
        /// entry with that name blocks the add. Read or format errors return false, which makes
        /// SaveComponents delete the file.
        /// </summary>
        private bool TryLoadBasket(string file)
        {
            try
            {
                using (var stream = FileManager.CreateReadStream(file))
                {
                    var item = Serializer.Deserialize<ItemWrapper>(stream);
                    if (item == null)
                        return false;
                    ComponentsByName.TryAdd(item.Name, item);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
