/*
 * Lists loop systems stored as protobuf ".ls" files, sorts them into list view groups whose
 * membership a shared group relation manager keeps, and previews the selected system's buy and
 * sell steps as a tree. The constructor builds the groups from the manager, then LoadSystems fills
 * the static IxreTia cache through GetIxreTia and matches one row to each system by name. The add,
 * edit and delete buttons go through dialogs and SaveLoopSystem, which updates the cache and the
 * relations, raises SystemsChanged and then writes the file. The cache and the manager are static,
 * so all panels share them, and name lookups need GetIxreTia to have run first.
 */
using M4.JALVANEX.Baskets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Holds both the hand-written logic and the designer code: the control fields and
    /// InitializeComponent sit in the Designer region of this same class.
    /// </summary>
    public class ctlIxreTiaSetupPanel : UserControl
    {
        #region Members

        /// <summary>
        /// Joined with the MyDocuments path to give the one relations file that the static manager
        /// reads and writes for every panel.
        /// </summary>
        private const string GroupsRelationsFile = "IxreTiaGroupsRelations.grf";
        /// <summary>
        /// One manager is shared by every panel instance. Each panel subscribes to its update event
        /// in the constructor.
        /// </summary>
        private static GroupRelationManager _groupRelationManager = new GroupRelationManager(Path.Combine(PathConstants.MyDocuments, GroupsRelationsFile));
        /// <summary>
        /// Used in two ways: as the relation key for systems with no group, and as the text that
        /// GetDefaultGroup looks for among the list view groups. The context menu also hides Edit
        /// and Delete for the group with this name.
        /// </summary>
        private const string DefaultKey = "Default";
        /// <summary>
        /// Shared by the file filter in GetIxreTia and the path builder in GetSystemFileName. A
        /// system saved under one extension is found again only if both use the same value.
        /// </summary>
        private const string LoopsExt = ".ls";

        /// <summary>
        /// Kept per instance. Only LoadSystems sets and clears it.
        /// </summary>
        private bool _isLoading = false;
        #endregion
        #region Ctor
        public ctlIxreTiaSetupPanel()
        {
            // Must run first, because every later step in the constructor uses designer-created
            // controls such as lvPortfolios, the menu items and scrollablePanel.
            this.InitializeComponent();

            // The static field initializer has already created the manager when the type loaded.
            // This branch acts only if the field is null at this point.
            if (_groupRelationManager == null)
                _groupRelationManager = new GroupRelationManager(Path.Combine(PathConstants.MyDocuments, GroupsRelationsFile));

            // A new GUID per instance, so two panels never share a UniqueName.
            UniqueName = Guid.NewGuid().ToString();
            // Sizes the scroll area from tlpMain's preferred size once the layout exists.
            AutoScrollChange();

            // Dispose removes this handler. Without that, the static manager's event would keep a
            // delegate to this panel after it is disposed.
            _groupRelationManager.GroupRelationsUpdated += OnGroupsRelationsUpdated;

            // add group/edit group/delete group
            this.mnuAddGroup.Click += this.mnuAddGroup_Click;
            // The menu Click handlers are wired here rather than in InitializeComponent. Edit and
            // Delete read the group from the menu item Tag that lvPortfolios_ItemMouseDown sets.
            this.mnuDeleteGroup.Click += this.mnuDeleteGroup_Click;
            this.mnuEditGroup.Click += this.mnuEditGroup_Click;
            // drag and drop event
            lvPortfolios.ListViewElement.DragDropService.PreviewDragDrop += this.DragDropService_PreviewDragDrop;
            lvPortfolios.ListViewElement.DragDropService.PreviewDragStart += this.DragDropService_PreviewDragStart;
            // loading
            foreach (string groupName in _groupRelationManager.GetGroupsNames())
                this.lvPortfolios.Groups.Add(new ListViewDataItemGroup(groupName));
            // The groups are created just above, in the manager's order, before any system row
            // exists. UpdateListItem looks a group up by its text, so a relation naming a group
            // the list lacks leaves that row on Default.
            LoadSystems();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Set once in the constructor and never changed.
        /// </summary>
        public string UniqueName { get; }
        /// <summary>
        /// Raised as (wrapper, previous name) by SaveLoopSystem and as (null, name) after a delete.
        /// Because it is static, subscribers hear about changes made from any panel.
        /// </summary>
        public static event Action<ItemWrapper, string> SystemsChanged;

        /// <summary>
        /// Null until GetIxreTia runs. SaveLoopSystem and the delete handler change this same list
        /// object in place, so any reference taken from GetIxreTia sees those changes.
        /// </summary>
        public static List<ItemWrapper> IxreTia { get; private set; } = null;
       
        /// <summary>
        /// Set from the selected row's Tag when the selection changes, and replaced with the dialog
        /// result after an edit that saved.
        /// </summary>
        public ItemWrapper SelectedSystem { get; set; }
        #endregion

        #region Events

        /// <summary>
        /// Raised only with a non-null system. Clearing the selection does not raise it.
        /// </summary>
        public event Action<ItemWrapper> SelectSystemChanged;

        /// <summary>
        /// Raised as (new name, old name) whenever SaveLoopSystem sees that the unwrapped name
        /// differs from lastName. For an import of a new system the old name is null.
        /// </summary>
        public static event Action<string, string> NameChanged;
        #endregion
        #region IxreTia

        /// <summary>
        /// Loads every ".ls" file once and caches the list in a static shared by all panels. Later
        /// calls return the cache without rereading the disk. Files that fail to deserialize, or
        /// give null, are skipped.
        /// </summary>
        public static List<ItemWrapper> GetIxreTia()
        {
            if (IxreTia == null)
            {
                // The list is assigned before the folder is read, so if the scan throws, the
                // partly filled list stays cached and later calls do not try again.
                IxreTia = new List<ItemWrapper>();
                string loopSysDir = PathConstants.IxreTia;
                try
                {
                    // Creates the folder first, so a first run with no folder gives an empty list
                    // rather than failing.
                    Utils.CreateDirectoryIfNotExist(loopSysDir);
                    // Returns the full paths of the files in the folder that match "*.ls". An
                    // empty folder gives an empty but non-null cache.
                    var files = Directory.GetFiles(loopSysDir, "*" + LoopsExt);
                    foreach (string file in files)
                    {
                        try
                        {
                            // Opened read-only with FileShare.Read, so other readers are not
                            // blocked while each file is read.
                            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {

                                // Reads the whole stream as one ItemWrapper. A corrupt file throws
                                // here, and the inner catch skips it so the other files still
                                // load.
                                var loaded = ProtoBuf.Serializer.Deserialize<ItemWrapper>(fs);

                                if (loaded != null)
                                    IxreTia.Add(loaded);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            return IxreTia;
        }

        /// <summary>
        /// Brings the list rows in line with the cache in three passes: it removes rows whose text
        /// names no system, updates or creates one row per system, and then restores the previous
        /// selection by name.
        /// </summary>
        private void LoadSystems()
        {
            // Guards against re-entry while a load is running. The finally always resets the flag,
            // even when a step throws.
            if (_isLoading) return;

            try
            {
                _isLoading = true;

                GetIxreTia();

                // The name is captured before any row changes, because removing or re-adding rows
                // can change or clear the selected item.
                string selectedName = this.lvPortfolios.SelectedItem?.Text ?? string.Empty;

                // Batches the row changes so the list view does not redraw after each one.
                this.lvPortfolios.Items.BeginUpdate();
                //balance
                for (int i = 0; i < this.lvPortfolios.Items.Count; i++)
                {
                    var listItem = this.lvPortfolios.Items[i];
                    // List items are matched to systems by text alone, so system names act as
                    // unique keys.
                    if (!IxreTia.Exists(x => x.Name == listItem.Text))
                    {
                        try
                        {
                            this.lvPortfolios.Items.Remove(listItem);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }


                // UpdateListItem finds a row by exact name and adds one when none exists. A system
                // whose name is not yet shown therefore gets a new row.
                foreach (var item in IxreTia)
                {
                    UpdateListItem(item);
                }

                this.lvPortfolios.Items.EndUpdate();
                // The selection is restored by name after the rebuild, since rows may have been
                // removed or re-added.
                if (!string.IsNullOrWhiteSpace(selectedName))
                {
                    var found = this.lvPortfolios.Items.FirstOrDefault(i => i.Text == selectedName);
                    if (found != null)
                        this.lvPortfolios.SelectedItem = found;
                }
            }
            finally
            {
                _isLoading = false;
            }
        }

        /// <summary>
        /// Example: for system "Alpha" whose stored group is "G1", the row takes list group "G1" if
        /// the list has it and the Default group otherwise. If the manager has no group for it,
        /// "Alpha" is added under Default first.
        /// </summary>
        private void UpdateListItem(ItemWrapper systemItem)
        {
            // A null entry in the cache is ignored and gets no row.
            if (systemItem == null) return;
            string systemName = systemItem.Name;
            var item = this.lvPortfolios.Items.FirstOrDefault(i => i.Text == systemName);
            if (item == null)
            {
                item = new ListViewDataItem();
                this.lvPortfolios.Items.Add(item);
            }
            string groupName = _groupRelationManager.GetGroupName(systemName);
            if (!string.IsNullOrWhiteSpace(groupName))
            {
                // Returns null when no list group has this text. The Default fallback below then
                // applies.
                item.Group = this.lvPortfolios.Groups.FirstOrDefault(g => g.Text == groupName);
            }
            else
            {
                // A system with no stored group is recorded under Default.
                _groupRelationManager.Add(DefaultKey, systemName);
            }
            // Falls back to the Default list group when the stored group has no list group.
            if (item.Group == null)
                item.Group = GetDefaultGroup();
            // Tag holds the wrapper. lvPortfolios_SelectedItemChanged reads it back as
            // SelectedSystem.
            item.Text = systemName;
            item.Tag = systemItem;
            // Orange icon for password-protected systems, green otherwise.
            item.Image = systemItem.HasPassword ? Properties.Resources.CHECKORANGE_18X18 : Properties.Resources.CHECKGREEN_18X18;
        }

        /// <summary>
        /// Opens the setup dialog for a new system and saves its result. Nothing happens if the
        /// dialog is not confirmed or returns no result.
        /// </summary>
        private void btnAddNewSystem_Click(object sender, EventArgs e)
        {
            // The dialog receives the shared cached list itself, not a copy.
            var wnd = new frmIxreTiaSetup(IxreTia);
            var res = wnd.ShowDialog();
            // error collects the exception text so the finally block can choose between the
            // success and error messages.
            string error = "";
            bool hasChanged = false;
            if (res.IsOk())
            {
                try
                {
                    if (wnd.Result != null)
                    {
                        hasChanged = SaveLoopSystem(null, wnd.Result, wnd.Result.Name);
                    }
                }
                catch (Exception ex)
                {
                    error = ex.ToString();
                }
                finally
                {
                    // No message appears when SaveLoopSystem returns false without throwing. That
                    // method shows its own file-locked or serialization dialog in those cases.
                    if (string.IsNullOrWhiteSpace(error))
                    {
                        if (hasChanged)
                            RadMessageBox.Show("Added", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                    }
                    else
                    {
                        RadMessageBox.Show(error, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
        }


        /// <summary>
        /// Edits the selected system. A password-protected system must pass the password check
        /// before the setup dialog opens.
        /// </summary>
        private void btnEditSystem_Click(object sender, EventArgs e)
        {
            if (this.SelectedSystem == null) return;

            // Display the LoopSystem instance in the property grid
            if (SelectedSystem.HasPassword)
            {
                frmFormulaPassword frm = new frmFormulaPassword();
                if (frm.ShowDialog().IsOk())
                {
                    // The password is checked against the stored serialized data before the editor
                    // opens. A wrong password or a cancelled prompt leaves without editing.
                    if (!StoreSecurity.CheckPassword(this.SelectedSystem.SerializedData, frm.Password))
                    {
                        MessageBox.Show("Invalid formula password", "Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    return;
                }

            }
            string error = "";
            bool hasChanged = false;
            // The dialog receives the shared list and the selected wrapper. The save below uses
            // the selected name as the previous name.
            var wnd = new frmIxreTiaSetup(IxreTia, this.SelectedSystem);
            if (wnd.ShowDialog().IsOk())
            {
                try
                {
                    if (wnd.Result != null)
                    {
                        // Passes the current name as lastName, so a renamed result is detected and
                        // its old file removed.
                        hasChanged = SaveLoopSystem(this.SelectedSystem, wnd.Result, this.SelectedSystem.Name);
                    }
                }
                catch (Exception ex)
                {
                    error = ex.ToString();
                }
                finally
                {
                    if (string.IsNullOrWhiteSpace(error))
                    {
                        if (hasChanged)
                        {
                            // The selection is switched to the edited copy only when the save
                            // reports a change.
                            SelectedSystem = wnd.Result;
                            RadMessageBox.Show("Edited", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                        }
                    }
                    else
                    {
                        RadMessageBox.Show(error, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected system after confirmation, in this order: its file on disk, its
        /// cache entry, its group relation. Then it announces the deletion.
        /// </summary>
        private void btnDeleteSystem_Click(object sender, EventArgs e)
        {
            string error = "";
            bool deleted = false;
            try
            {
                // This return runs inside the try, so the finally still runs. With no error and
                // deleted still false, no message is shown.
                if (this.SelectedSystem == null) return;

                if (!RadMessageBox.Show("Delete selected System?", "Confirmation",
                    MessageBoxButtons.OKCancel, RadMessageIcon.Question).IsOk())
                    return;

                // The file name comes from the unwrapped LoopSystem's name. If unwrapping gives
                // null, reading Name throws and the catch shows the error text.
                var lSystem = GetSystemItem(SelectedSystem);
                var sysName = lSystem.Name;
                // check for file system
                string symFile = GetSystemFileName(sysName);
                // The file is removed first. If it is locked, the method returns before the list
                // or groups change, so memory still matches disk.
                if (File.Exists(symFile))
                {
                    try
                    {
                        File.Delete(symFile);
                    }
                    catch (Exception ex)
                    {
                        ExceptionsHelper.FileLocked.Show(symFile);
                        return;
                    }
                }
                // List.Remove removes the first entry equal to SelectedSystem. Other entries with
                // the same name stay.
                IxreTia.Remove(SelectedSystem);
                var groupName = _groupRelationManager.GetGroupName(sysName);
                if (!string.IsNullOrWhiteSpace(groupName))
                {
                    // The relation is deleted and then saved explicitly right away with
                    // SaveGroupsRelations.
                    _groupRelationManager.Delete(groupName, sysName, false);
                    _groupRelationManager.SaveGroupsRelations();
                }
                // A null item with a name tells listeners that the system was deleted.
                SystemsChanged?.Invoke(null, sysName);

                deleted = true;
            }
            catch (Exception ex)
            {
                error = ex.ToString();
            }
            finally
            {
                if (string.IsNullOrWhiteSpace(error))
                {
                    if (deleted)
                        RadMessageBox.Show("Deleted", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                }
                else
                {
                    RadMessageBox.Show(error, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// Example: an edit renames "A" to "B" in group "G". A.ls is deleted, entries named "A"
        /// leave the cache, the new wrapper is appended, the relation (G, "A") becomes (G, "B"),
        /// SystemsChanged fires and B.ls is written. previewSystem is not read.
        /// </summary>
        private static bool SaveLoopSystem(ItemWrapper previewSystem, ItemWrapper systemItem, string lastName)
        {
            bool changed = false;
            // The unwrapped LoopSystem supplies only its name. The wrapper is what the cache
            // stores and the file holds. A null result makes system.Name throw to the caller.
            var system = GetSystemItem(systemItem);
            bool hasNameChanged = system.Name != lastName;
            if (hasNameChanged)
                NameChanged?.Invoke(system.Name, lastName);
            // Only a blank lastName counts as new. The add button passes the new system's own
            // name, so it takes the same replace-or-append path as an edit; a system with the same
            // name is replaced.
            bool isNew = string.IsNullOrWhiteSpace(lastName);
            if (hasNameChanged && !isNew)
            {
                // The old file is deleted before anything else changes. If it is locked, the
                // method returns false with the list and groups untouched.
                string lastSymFile = GetSystemFileName(lastName);
                if (File.Exists(lastSymFile))
                {
                    try
                    {
                        File.Delete(lastSymFile);
                    }
                    catch (Exception ex)
                    {
                        ExceptionsHelper.FileLocked.Show(lastSymFile, ex.ToString());
                        return false;
                    }
                }
            }
            // The group is looked up under the old name so a renamed system stays in its group. A
            // system with no group goes to Default.
            string groupName = _groupRelationManager.GetGroupName(lastName) ?? DefaultKey;

            // Drops entries still under the old name, so a renamed system is not listed twice.
            if (!isNew && hasNameChanged)
                IxreTia.RemoveAll(x => x.Name == lastName);

            // After a rename this finds nothing, because those entries were just removed, and the
            // item is appended. An unrenamed edit is replaced in place, keeping its list position.
            int foundIndex = IxreTia.FindIndex(x => x.Name == lastName);
            //Find if it is there and modify it
            if (foundIndex >= 0)
            {
                IxreTia[foundIndex] = systemItem;
            }
            else
            {
                IxreTia.Add(systemItem);
            }

            // A new system has no earlier relation to remove.
            if (!isNew)
            {
                // For an edit without a rename, this deletes and then re-adds the same group and
                // name pair.
                _groupRelationManager.Delete(groupName, lastName, false);
            }

            // After a rename the system is recorded under its new name in the group its old name
            // had.
            _groupRelationManager.Add(groupName, system.Name);

            // This event fires before the file is written, so listeners hear of the change even
            // when the write below fails.
            SystemsChanged?.Invoke(systemItem, lastName);

            try
            {
                string sysFile = GetSystemFileName(systemItem.Name);
                // A false return becomes an exception, which the catch below turns into a
                // serialization message and a false result.
                if (!Utils.EnsureFileCreated(sysFile))
                    throw new Exception("Can't create file " + sysFile);
                // FileMode.Create truncates an existing file, so a same-name save overwrites it.
                using (var fs = new FileStream(sysFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    ProtoBuf.Serializer.Serialize(fs, systemItem);
                }
                changed = true;

            }
            catch (Exception ex)
            {
                // The cache, the relations and the SystemsChanged notification already done above
                // stay in place when the write fails.
                ExceptionsHelper.Serialization.Show(ex.Message);
            }

            // True only when the file was actually written.
            return changed;
        }
        private static string GetSystemFileName(string systemName)
        {
            // The system name is used verbatim as the file name, with ".ls" added. "Alpha" becomes
            // "Alpha.ls" in the ixretia folder.
            return Path.Combine(PathConstants.IxreTia, systemName + LoopsExt);
        }
        /// <summary>
        /// Returns null for a null wrapper. Otherwise StoreSecurity unwraps the stored object as a
        /// LoopSystem.
        /// </summary>
        public static LoopSystem GetSystemItem(ItemWrapper wrapper)
        {
            if (wrapper != null)
                return StoreSecurity.GetWrappedObject<LoopSystem>(wrapper);
            return null;
        }
        /// <summary>
        /// Returns null when no cached system has this name, because the lookup gives null and the
        /// wrapper overload maps null to null.
        /// </summary>
        public static LoopSystem GetSystemItem(string systemName)
        {
            return GetSystemItem(GetLoopSystemByName(systemName));
        }

        /// <summary>
        /// Needs IxreTia to have been filled by GetIxreTia first. Lookup is by exact name,
        /// the same key as the file name.
        /// </summary>
        public static ItemWrapper GetLoopSystemByName(string systemName)
        {
            return IxreTia.Find(x => x.Name == systemName);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Expanding the preview changes tlpMain's preferred size, so the scroll minimum is
        /// recomputed.
        /// </summary>
        private void clpPreview_Expanded(object sender, EventArgs e)
        {
            AutoScrollChange();
        }

        /// <summary>
        /// Collapsing recomputes the scroll minimum in the same way as expanding.
        /// </summary>
        private void clpPreview__Collapsed(object sender, EventArgs e)
        {
            AutoScrollChange();
        }

        private void AutoScrollChange()
        {
            // Setting AutoScroll off and then on makes the panel apply the new minimum size taken
            // from the layout's preferred size.
            this.scrollablePanel.AutoScrollMinSize = this.tlpMain.PreferredSize;
            this.scrollablePanel.AutoScroll = false;
            this.scrollablePanel.AutoScroll = true;
        }
      
        /// <summary>
        /// The indices choose the level. A negative stepIndex adds a step under the side root. A
        /// step alone targets that step's children. A step and a leg target that leg's children.
        /// Example: Add with stepIndex 0, legIndex 1 and conditionIndex -1 appends text under child
        /// 1 of step 0.
        /// </summary>
        private void UpdateTreeView(Operations operation, LoopSide side, int stepIndex = -1, int legIndex = -1, int conditionIndex = -1,
            string text = null)
        {
            // Calls from other threads are marshalled onto the UI thread with Invoke and return
            // after it runs. Only the UI-thread pass touches the tree.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action<Operations, LoopSide, int, int, int, string>(UpdateTreeView), operation, side, stepIndex, legIndex,
                        conditionIndex, text);
                }
                catch (Exception ex)
                {
                }

                return;
            }

            // Add and Edit with blank text do nothing. Delete needs no text.
            if (string.IsNullOrWhiteSpace(text) && operation != Operations.Delete)
                return;

            // Buy maps to the first root node. Every other side value maps to the second.
            var prop = side == LoopSide.Buy ? this.BuyNode : this.SellNode;
            // The lock is taken on the tree view instance, so it only keeps out other code that
            // locks the same object.
            lock (this.trvSystemStructure)
            {
                // An Add with stepIndex, legIndex and conditionIndex all non-negative matches none
                // of the branches below and changes nothing.
                if (operation == Operations.Add)
                {
                    // add buy level

                    if (stepIndex < 0)
                    {
                        // Appends a new step node at the end of the side's root.
                        prop.Nodes.Add(text);
                    }

                    // step level buy/sell
                    else if (stepIndex >= 0 && legIndex < 0)
                    {
                        // Stop leg type
                        if (text.Contains("Stop"))
                        {

                            // Stop nodes always go at the end of the step, after every leg.
                            prop.Nodes[stepIndex].Nodes.Add(text);

                        }
                        else
                        {
                            // Non-stop children go in just after the existing "Leg" nodes, so legs
                            // stay ahead of any stops. The position comes from node text, so the
                            // labels must keep containing "Leg" and "Stop".
                            int index = prop.Nodes[stepIndex].Nodes.Count(n => n.Text.Contains("Leg")); // count of Leg
                            prop.Nodes[stepIndex].Nodes.Insert(index, new RadTreeNode(text));
                        }

                    }

                    // step leg buy/sell
                    else if (stepIndex >= 0 && legIndex >= 0 && conditionIndex < 0)
                    {
                        // legIndex counts all children of the step, so a stop's conditions use an
                        // index offset by the number of legs.
                        prop.Nodes[stepIndex].Nodes[legIndex].Nodes.Add(text);
                    }
                }

                // The three checks exclude one another, so at most one removal runs. A negative
                // stepIndex removes nothing.
                if (operation == Operations.Delete)
                {
                    if (legIndex < 0 && stepIndex >= 0)
                        prop.Nodes.RemoveAt(stepIndex);
                    if (legIndex >= 0 && conditionIndex < 0 && stepIndex >= 0)
                        prop.Nodes[stepIndex].Nodes.RemoveAt(legIndex);
                    if (legIndex >= 0 && conditionIndex >= 0 && stepIndex >= 0)
                        prop.Nodes[stepIndex].Nodes[legIndex].Nodes.RemoveAt(conditionIndex);
                }
                // Edit picks its node by the same rules as Delete and only replaces the text.
                if (operation == Operations.Edit)
                {

                    if (legIndex < 0 && stepIndex >= 0)
                        prop.Nodes[stepIndex].Text = text;
                    if (legIndex >= 0 && conditionIndex < 0 && stepIndex >= 0)
                        prop.Nodes[stepIndex].Nodes[legIndex].Text = text;
                    if (legIndex >= 0 && conditionIndex >= 0 && stepIndex >= 0)
                        prop.Nodes[stepIndex].Nodes[legIndex].Nodes[conditionIndex].Text = text;
                }
            }
        }
        /// <summary>
        /// When focus moves to a child, the scroll position goes to the origin instead of to that
        /// child.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return Point.Empty;
        }
        #endregion

        #region Groups Event handlers
        /// <summary>
        /// handle the edit group event. change the name of group with a simple input box.
        /// </summary>
        /// <param name="sender">edit group menu item</param>
        /// <param name="e">event args</param>
        private void mnuEditGroup_Click(object sender, EventArgs e)
        {
            // The Tag holds the last non-Default group header that was right-clicked. The list
            // group takes whatever text the manager's Edit returns.
            ListViewDataItemGroup group = this.mnuEditGroup.Tag as ListViewDataItemGroup;
            if (group == null)
                return;
            group.Text = _groupRelationManager.Edit(group.Text);
        }

        /// <summary>
        /// handle the delete group event.
        /// </summary>
        /// <param name="sender">delete menu item</param>
        /// <param name="e">event args</param>
        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            // ItemMouseDown sets both menu tags together, so the edit item's tag also holds the
            // group picked for deletion.
            ListViewDataItemGroup group = this.mnuEditGroup.Tag as ListViewDataItemGroup;
            if (group == null)
                return;
            string groupName = group.Text;

            // The relation is removed from the manager first. The rows are then moved to Default
            // in the list view only.
            _groupRelationManager.Delete(groupName);

            // move items to default
            ListViewDataItemGroup defaultGroup = GetDefaultGroup();
            // Walks backwards, because reassigning an item to the Default group removes it from
            // this group's Items.
            for (int j = group.Items.Count - 1; j >= 0; j--)
                group.Items[j].Group = defaultGroup;
            // The group is removed only after its items have been moved.
            this.lvPortfolios.Groups.Remove(group);
        }

        /// <summary>
        /// Returns null when no list group has the text "Default".
        /// </summary>
        private ListViewDataItemGroup GetDefaultGroup()
        {
            return this.lvPortfolios.Groups.FirstOrDefault((ListViewDataItemGroup g) => g.Text == DefaultKey);
        }

        /// <summary>
        /// handle add group event, just insert a simple input box.
        /// </summary>
        /// <param name="sender">add group menu item</param>
        /// <param name="e">event args</param>
        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            // No list group is created here. OnGroupsRelationsUpdated adds any group name that the
            // manager reports and the list lacks.
            _groupRelationManager.AddNew();
        }
        /// <summary>
        /// handle the drag/drop event, move any items to appropriate group and change the file.
        /// </summary>
        /// <param name="sender">drag drop service</param>
        /// <param name="e">event args</param>
        private void DragDropService_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            // Returning before Handled is set leaves the drop to the list view's own handling.
            if (e.HitTarget == null)
                return;

            // Marks the drop as handled so the list view does not apply its own drop.
            e.Handled = true;

            // Finds the item under the drop point. This may be a system row or a group header,
            // since the group check below casts it.
            ListViewDataItem hitItem = this.lvPortfolios.ListViewElement.ViewElement.GetItemAt(e.DropLocation);
            // The visual item under the cursor takes precedence over the position lookup.
            if (e.HitTarget is SimpleListViewVisualItem hitVisualItem)
                hitItem = hitVisualItem.Data;

            // Exactly one of these casts succeeds for a header drag or a row drag. Any other drag
            // instance matches neither branch and changes nothing.
            var groupVisualItem = e.DragInstance as SimpleListViewGroupVisualItem;
            var portfolioVisualItem = e.DragInstance as SimpleListViewVisualItem;
            if (portfolioVisualItem != null)
            {
                // move item to group
                ListViewDataItemGroup newGroup;
                // Example: dropping "Alpha" on row "Beta" in group "G2" moves Alpha to G2.
                // Dropping it on a header uses that group, and dropping it on empty space uses the
                // last group.
                if (hitItem != null)
                    newGroup = (hitItem as ListViewDataItemGroup) ?? hitItem.Group;
                else
                    newGroup = this.lvPortfolios.Groups.LastOrDefault();

                var data = portfolioVisualItem.Data;
                // Moves the relation first and then the row, so the stored grouping and the
                // displayed grouping change together.
                var oldGroupName = data.Group.Text;
                // Dropping onto the item's own group changes nothing.
                if (newGroup != null && oldGroupName != newGroup.Text)
                {
                    // delete from old group file
                    _groupRelationManager.Delete(oldGroupName, data.Text, false);

                    // add to new group file
                    _groupRelationManager.Add(newGroup.Text, data.Text);

                    // move system items
                    data.Group = newGroup;
                }
            }
            else if (groupVisualItem != null)
            {
                // move group
                ListViewDataItemGroup oldGroup;
                // The target is resolved in the same way as for a row move. Here it marks the
                // position where the dragged group will go.
                if (hitItem != null)
                    oldGroup = (hitItem as ListViewDataItemGroup) ?? hitItem.Group;
                else
                    oldGroup = this.lvPortfolios.Groups.LastOrDefault();
                // The dragged group is found again by its header text.
                ListViewDataItemGroup newGroup =
                    this.lvPortfolios.Groups.FirstOrDefault((ListViewDataItemGroup g) => g.Text == groupVisualItem.Text);
                // Example: with groups [Default, G1, G2], dragging G2 onto G1 gives insertIndex 1.
                // Removing G2 and inserting it at 1 gives [Default, G2, G1], and that order is
                // then passed to Sort.
                if (oldGroup != null &&
                    groupVisualItem.Text != oldGroup.Text &&
                    newGroup != null)
                {
                    // move group item
                    int insertIndex = this.lvPortfolios.Groups.IndexOf(oldGroup);
                    this.lvPortfolios.Groups.Remove(newGroup);
                    this.lvPortfolios.Groups.Insert(insertIndex, newGroup);

                    // refresh file
                    IEnumerable<string> names = this.lvPortfolios.Groups.Select(g => g.Text);
                    // Saves the new group order from the list as it is now shown.
                    _groupRelationManager.Sort(names);
                }
            }
        }
        /// <summary>
        /// handle the start event of drag/drop
        /// </summary>
        /// <param name="sender">drag drop service</param>
        /// <param name="e">event args</param>
        private void DragDropService_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            // Group headers are always allowed to start a drag. Other drags keep whatever CanStart
            // the service set.
            if (e.DragInstance is SimpleListViewGroupVisualItem)
            {
                e.CanStart = true;
            }
        }

        /// <summary>
        /// Any click hides Edit and Delete. A right click then shows the menu at the cursor, which
        /// MousePosition gives in screen coordinates.
        /// </summary>
        private void lvPortfolios_MouseClick(object sender, MouseEventArgs e)
        {
            this.mnuDeleteGroup.Visibility = ElementVisibility.Hidden;
            this.mnuEditGroup.Visibility = ElementVisibility.Hidden;
            if (e.Button == MouseButtons.Right)
            {
                var pos = System.Windows.Forms.Control.MousePosition;
                this.groupsMenu.Show(pos);
            }
        }

        private void lvPortfolios_ItemMouseDown(object sender, ListViewItemMouseEventArgs e)
        {
            // Only a right button press on a group header sets up the group items. Presses on
            // system rows are ignored here.
            if (e.OriginalEventArgs.Button == MouseButtons.Right && e.Item is ListViewDataItemGroup)
            {
                var pos = System.Windows.Forms.Control.MousePosition;
                // Default cannot be renamed or deleted: its menu items are hidden and the tags are
                // left as they were.
                bool isDefaultGroup = e.Item.Text == DefaultKey;
                this.mnuDeleteGroup.Visibility = isDefaultGroup ? ElementVisibility.Hidden : ElementVisibility.Visible;
                this.mnuEditGroup.Visibility = isDefaultGroup ? ElementVisibility.Hidden : ElementVisibility.Visible;
                if (!isDefaultGroup)
                    mnuDeleteGroup.Tag = mnuEditGroup.Tag = e.Item;
                this.groupsMenu.Show(pos);
            }
        }

        #endregion

        /// <summary>
        /// Clearing the selection sets SelectedSystem to null, raises nothing and leaves the old
        /// preview tree unchanged, because ReloadPreview returns early.
        /// </summary>
        private void lvPortfolios_SelectedItemChanged(object sender, EventArgs e)
        {
            this.SelectedSystem = this.lvPortfolios.SelectedItem?.Tag as ItemWrapper;
            if (this.SelectedSystem != null)
            {
                SelectSystemChanged?.Invoke(this.SelectedSystem);
            }
            ReloadPreview();
        }

        /// <summary>
        /// Rebuilds the preview from the unwrapped LoopSystem: it clears both sides, shows only the
        /// sides the system uses, and adds steps, then legs with their conditions, then stops with
        /// their conditions.
        /// </summary>
        private void ReloadPreview()
        {
            if (this.SelectedSystem == null)
                return;

            var lSystem = GetSystemItem(this.SelectedSystem);

            // If unwrapping gives null, the method returns before clearing, so the previous tree
            // stays.
            if (lSystem == null)
                return;
            // clear nodes
            if (this.BuyNode.Nodes.Count > 0)
                this.BuyNode.Nodes.Clear();
            if (this.SellNode.Nodes.Count > 0)
                this.SellNode.Nodes.Clear();
            // show/hide buy sell node
            this.BuyNode.Visible = lSystem.IsBuyLoop;
            this.SellNode.Visible = lSystem.IsSellLoop;

            LoopSide side;
            // Captures the local side, so side must be set before each block's first AddNode call.
            void AddNode(string text, int stepIndex, int legIndex, int conditionIndex)
            {
                this.UpdateTreeView(Operations.Add, side, stepIndex, legIndex, conditionIndex, text);
            }

            // update buy steps
            if (lSystem.IsBuyLoop)
            {
                side = LoopSide.Buy;
                // Example: buy step 0 becomes "Step 1" under Buy, and its legs become "Leg 1",
                // "Leg 2" at children 0 and 1 of that step.
                for (int stepIndex = 0; stepIndex < lSystem.BuySteps.Count; stepIndex++)
                {
                    IxreTiaStep step = lSystem.BuySteps[stepIndex];
                    // parent node
                    AddNode("Step " + (stepIndex + 1), -1, -1, -1);
                    // add legs
                    for (int legIndex = 0; legIndex < step.Legs.Count; legIndex++)
                    {
                        LoopSystemLeg leg = step.Legs[legIndex];
                        // Leg text has no "Stop", so UpdateTreeView inserts it after the existing
                        // Leg nodes. Legs are added before stops, so that position equals
                        // legIndex.
                        AddNode("Leg " + (legIndex + 1), stepIndex, -1, -1);

                        // add condition
                        foreach (var condition in leg.Conditions)
                        {
                            // Each condition is appended under leg node legIndex, using the
                            // condition's ToString text.
                            AddNode(condition.ToString(), stepIndex, legIndex, -1);
                        }
                    }

                    // add stops
                    for (int stopIndex = 0; stopIndex < step.Stops.Count; stopIndex++)
                    {
                        LoopSystemLeg leg = step.Stops[stopIndex];
                        // Stop text contains "Stop", so UpdateTreeView appends it after all legs.
                        AddNode("Stop " + (stopIndex + 1), stepIndex, -1, -1);

                        // add condition
                        foreach (var condition in leg.Conditions)
                        {
                            // Stop nodes are appended after all Leg nodes of the step, so stop k
                            // sits at child index Legs.Count + k. With 2 legs, "Stop 1" is child
                            // 2, and its conditions go under that node.
                            AddNode(condition.ToString(), stepIndex, step.Legs.Count + stopIndex, -1);
                        }
                    }
                }
            }

            // update Sell steps
            if (lSystem.IsSellLoop)
            {
                // The sell side repeats the buy logic under SellNode. side is reassigned before
                // its first AddNode call.
                side = LoopSide.Sell;
                for (int stepIndex = 0; stepIndex < lSystem.SellSteps.Count; stepIndex++)
                {
                    IxreTiaStep step = lSystem.SellSteps[stepIndex];
                    // parent node
                    AddNode("Step " + (stepIndex + 1), -1, -1, -1);
                    // add legs
                    for (int legIndex = 0; legIndex < step.Legs.Count; legIndex++)
                    {
                        LoopSystemLeg leg = step.Legs[legIndex];
                        AddNode("Leg " + (legIndex + 1), stepIndex, -1, -1);

                        // add condition
                        foreach (var condition in leg.Conditions)
                        {
                            AddNode(condition.ToString(), stepIndex, legIndex, -1);
                        }
                    }

                    // add stops
                    for (int stopIndex = 0; stopIndex < step.Stops.Count; stopIndex++)
                    {
                        LoopSystemLeg leg = step.Stops[stopIndex];
                        AddNode("Stop " + (stopIndex + 1), stepIndex, -1, -1);

                        // add condition
                        foreach (var condition in leg.Conditions)
                        {
                            // Uses the same offset as the buy side: stop k is at child Legs.Count
                            // + k of its step node.
                            AddNode(condition.ToString(), stepIndex, step.Legs.Count + stopIndex, -1);
                        }
                    }
                }

            }
        }

        #region Groups Methods
        /// <summary>
        /// Static, so callers can read every group and its system names without a panel instance.
        /// </summary>
        public static Dictionary<string, List<string>> LoadGroupsRelations() => _groupRelationManager.GetAll();

        /// <summary>
        /// handle the update event of group realtion helper
        /// </summary>
        private void OnGroupsRelationsUpdated()
        {
            // Brings the list groups in line with the manager's names and then reloads the
            // systems. Names that are new to the list are appended at the end, so their place can
            // differ from the manager's order.
            ListViewDataItemGroupCollection groups = this.lvPortfolios.Groups;
            groups.BeginUpdate();

            List<string> groupsNames = _groupRelationManager.GetGroupsNames();

            // removes groups
            for (int i = 0; i < groups.Count; i++)
            {
                string groupName = groups[i].Text;
                if (!groupsNames.Contains(groupName))
                {
                    groups.RemoveAt(i);
                    // After RemoveAt the next group moves into index i. Stepping i back means the
                    // loop checks that group instead of skipping it.
                    i--;
                }
            }

            // adds new groups
            foreach (string groupName in groupsNames)
            {
                // Existing groups are kept as they are, so their position and items do not change.
                if (groups.Any(x => x.Text == groupName))
                    continue;
                groups.Add(new ListViewDataItemGroup(groupName));
            }
            groups.EndUpdate();

            // Reloads the systems so items pick up their groups from the updated relations.
            LoadSystems();
        }
        #endregion

        #region Import/Export
        /// <summary>
        /// handle the import operations
        /// </summary>
        /// <param name="newItems">items to be imported.</param>
        /// <param name="allGroups">groups with items for imported items.</param>
        internal static void Import(List<ItemWrapper> newItems, Dictionary<string, List<string>> allGroups)
        {
            // Needs the cache to be filled, because GetLoopSystemByName searches IxreTia.
            foreach (var item in newItems)
            {
                var found = GetLoopSystemByName(item.Name);
                // An existing name is passed as lastName, so the stored system is replaced in
                // place. A new name passes null, which SaveLoopSystem treats as new, and
                // NameChanged fires with a null old name.
                SaveLoopSystem(found, item, found?.Name ?? null);
                // Takes the first group whose list contains the name. With no match, the system
                // keeps the group SaveLoopSystem gave it, its old group or Default.
                string groupName = allGroups.FirstOrDefault(g => g.Value.Contains(item.Name)).Key;
                // Example: with allGroups {"G1": ["Alpha"]}, importing "Alpha" adds the relation
                // G1/Alpha after the save.
                if (!string.IsNullOrWhiteSpace(groupName))
                    _groupRelationManager.Add(groupName, item.Name);
            }
        }
        #endregion
        #region Designer
        /// <summary>
        /// Holds the designer components, such as the context menu, so that Dispose can release
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadScrollablePanel scrollablePanel;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadTreeView trvSystemStructure;
        private CutomUI.DBuffTableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpSaveDelete;
        private Telerik.WinControls.UI.RadCollapsiblePanel clpPreview;
        private System.Windows.Forms.TableLayoutPanel tlpAddEditDelete;
        private Telerik.WinControls.UI.RadListView lvPortfolios;
        private Telerik.WinControls.UI.RadContextMenu groupsMenu;
        private Telerik.WinControls.UI.RadMenuItem mnuAddGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuEditGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteGroup;
        internal Telerik.WinControls.UI.RadButton btnAddNewSystem;
        internal Telerik.WinControls.UI.RadButton btnEditSystem;
        internal Telerik.WinControls.UI.RadButton btnDeleteSystem;

        /// <summary>
        /// Only a disposing call detaches from the static manager and releases the components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _groupRelationManager.GroupRelationsUpdated -= OnGroupsRelationsUpdated;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// index is zero-based and the output one-based: ("Step", 0) gives "Step 1".
        /// </summary>
        internal static string boi(string text, int index)
        {
            return string.Format("{0} {1}", text, index + 1);
        } 
        /// <summary>
        /// Creates the controls, the Buy and Sell root nodes and the layout, and wires the list
        /// view, button and collapsible panel events. Sell starts hidden, and ReloadPreview sets
        /// the visibility of both sides.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlIxreTiaSetupPanel));
            Telerik.WinControls.UI.RadTreeNode radTreeNode1 = new Telerik.WinControls.UI.RadTreeNode();
            Telerik.WinControls.UI.RadTreeNode radTreeNode2 = new Telerik.WinControls.UI.RadTreeNode();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.scrollablePanel = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpMain = new CutomUI.DBuffTableLayoutPanel();
            this.clpPreview = new Telerik.WinControls.UI.RadCollapsiblePanel();
            this.trvSystemStructure = new Telerik.WinControls.UI.RadTreeView();
            this.tlpSaveDelete = new System.Windows.Forms.TableLayoutPanel();
            this.lvPortfolios = new Telerik.WinControls.UI.RadListView();
            this.tlpAddEditDelete = new System.Windows.Forms.TableLayoutPanel();
            this.btnAddNewSystem = new Telerik.WinControls.UI.RadButton();
            this.btnEditSystem = new Telerik.WinControls.UI.RadButton();
            this.btnDeleteSystem = new Telerik.WinControls.UI.RadButton();
            this.groupsMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.scrollablePanel)).BeginInit();
            this.scrollablePanel.PanelContainer.SuspendLayout();
            this.scrollablePanel.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clpPreview)).BeginInit();
            this.clpPreview.PanelContainer.SuspendLayout();
            this.clpPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvSystemStructure)).BeginInit();
            this.tlpSaveDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvPortfolios)).BeginInit();
            this.tlpAddEditDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNewSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteSystem)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollablePanel
            // 
            this.scrollablePanel.AllowAutomaticScrollToControl = false;
            this.scrollablePanel.AutoScrollMinSize = new System.Drawing.Size(491, 728);
            this.scrollablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollablePanel.Location = new System.Drawing.Point(0, 0);
            this.scrollablePanel.Name = "scrollablePanel";
            // 
            // scrollablePanel.PanelContainer
            // 
            this.scrollablePanel.PanelContainer.AutoScrollMinSize = new System.Drawing.Size(491, 728);
            this.scrollablePanel.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scrollablePanel.PanelContainer.Controls.Add(this.tlpMain);
            this.scrollablePanel.PanelContainer.Size = new System.Drawing.Size(489, 709);
            this.scrollablePanel.Size = new System.Drawing.Size(508, 728);
            this.scrollablePanel.TabIndex = 111;
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.clpPreview, 0, 1);
            this.tlpMain.Controls.Add(this.tlpSaveDelete, 0, 0);
            this.tlpMain.DBuffer = false;
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 350F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(491, 728);
            this.tlpMain.TabIndex = 11;
            // 
            // clpPreview
            // 
            this.clpPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clpPreview.HeaderText = "View Logical Sequence";
            this.clpPreview.Location = new System.Drawing.Point(3, 353);
            this.clpPreview.Name = "clpPreview";
            this.clpPreview.OwnerBoundsCache = new System.Drawing.Rectangle(3, 353, 485, 372);
            // 
            // clpPreview.PanelContainer
            // 
            this.clpPreview.PanelContainer.Controls.Add(this.trvSystemStructure);
            this.clpPreview.PanelContainer.Size = new System.Drawing.Size(483, 344);
            this.clpPreview.Size = new System.Drawing.Size(485, 372);
            this.clpPreview.TabIndex = 9;
            this.clpPreview.Text = "radCollapsiblePanel1";
            this.clpPreview.Expanded += new System.EventHandler(this.clpPreview_Expanded);
            this.clpPreview.Collapsed += new System.EventHandler(this.clpPreview__Collapsed);
            // 
            // trvSystemStructure
            // 
            this.trvSystemStructure.BackColor = System.Drawing.SystemColors.Control;
            this.trvSystemStructure.Cursor = System.Windows.Forms.Cursors.Default;
            this.trvSystemStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvSystemStructure.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.trvSystemStructure.ForeColor = System.Drawing.Color.Black;
            this.trvSystemStructure.Location = new System.Drawing.Point(0, 0);
            this.trvSystemStructure.Name = "trvSystemStructure";
            radTreeNode1.Name = "BuyNode";
            radTreeNode1.Text = "Buy";
            radTreeNode2.Name = "SellNode";
            radTreeNode2.Text = "Sell";
            radTreeNode2.Visible = false;
            this.trvSystemStructure.Nodes.AddRange(new Telerik.WinControls.UI.RadTreeNode[] {
            radTreeNode1,
            radTreeNode2});
            this.trvSystemStructure.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trvSystemStructure.Size = new System.Drawing.Size(483, 344);
            this.trvSystemStructure.SpacingBetweenNodes = -1;
            this.trvSystemStructure.TabIndex = 8;
            this.trvSystemStructure.Text = "radTreeView1";
            // 
            // tlpSaveDelete
            // 
            this.tlpSaveDelete.ColumnCount = 2;
            this.tlpSaveDelete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSaveDelete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 178F));
            this.tlpSaveDelete.Controls.Add(this.lvPortfolios, 0, 0);
            this.tlpSaveDelete.Controls.Add(this.tlpAddEditDelete, 1, 0);
            this.tlpSaveDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSaveDelete.Location = new System.Drawing.Point(3, 3);
            this.tlpSaveDelete.Name = "tlpSaveDelete";
            this.tlpSaveDelete.RowCount = 1;
            this.tlpSaveDelete.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSaveDelete.Size = new System.Drawing.Size(485, 344);
            this.tlpSaveDelete.TabIndex = 3;
            // 
            // lvPortfolios
            // 
            this.lvPortfolios.AllowDragDrop = true;
            this.lvPortfolios.AllowDrop = true;
            this.lvPortfolios.AllowEdit = false;
            this.lvPortfolios.AllowRemove = false;
            this.lvPortfolios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvPortfolios.EnableCustomGrouping = true;
            this.lvPortfolios.Location = new System.Drawing.Point(3, 3);
            this.lvPortfolios.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lvPortfolios.Name = "lvPortfolios";
            this.lvPortfolios.ShowGroups = true;
            this.lvPortfolios.Size = new System.Drawing.Size(301, 341);
            this.lvPortfolios.TabIndex = 25;
            this.lvPortfolios.Text = "radListView1";
            this.lvPortfolios.ThemeName = "VisualStudio2012Dark";
            this.lvPortfolios.SelectedItemChanged += new System.EventHandler(this.lvPortfolios_SelectedItemChanged);
            this.lvPortfolios.ItemMouseDown += new Telerik.WinControls.UI.ListViewItemMouseEventHandler(this.lvPortfolios_ItemMouseDown);
            this.lvPortfolios.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvPortfolios_MouseClick);
            // 
            // tlpAddEditDelete
            // 
            this.tlpAddEditDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.tlpAddEditDelete.ColumnCount = 1;
            this.tlpAddEditDelete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAddEditDelete.Controls.Add(this.btnAddNewSystem, 0, 0);
            this.tlpAddEditDelete.Controls.Add(this.btnEditSystem, 0, 1);
            this.tlpAddEditDelete.Controls.Add(this.btnDeleteSystem, 0, 2);
            this.tlpAddEditDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAddEditDelete.Location = new System.Drawing.Point(310, 3);
            this.tlpAddEditDelete.Name = "tlpAddEditDelete";
            this.tlpAddEditDelete.RowCount = 3;
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAddEditDelete.Size = new System.Drawing.Size(172, 338);
            this.tlpAddEditDelete.TabIndex = 9;
            // 
            // btnAddNewSystem
            // 
            this.btnAddNewSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNewSystem.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnAddNewSystem.Image = ((System.Drawing.Image)(resources.GetObject("btnAddNewSystem.Image")));
            this.btnAddNewSystem.Location = new System.Drawing.Point(3, 3);
            this.btnAddNewSystem.Name = "btnAddNewSystem";
            this.btnAddNewSystem.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnAddNewSystem.Size = new System.Drawing.Size(166, 38);
            this.btnAddNewSystem.TabIndex = 28;
            this.btnAddNewSystem.Text = "Add New System";
            this.btnAddNewSystem.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddNewSystem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddNewSystem.ThemeName = "VisualStudio2012Dark";
            this.btnAddNewSystem.Click += new System.EventHandler(this.btnAddNewSystem_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewSystem.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewSystem.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewSystem.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewSystem.GetChildAt(0))).Text = "Add New System";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewSystem.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNewSystem.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNewSystem.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNewSystem.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnEditSystem
            // 
            this.btnEditSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditSystem.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnEditSystem.Image = ((System.Drawing.Image)(resources.GetObject("btnEditSystem.Image")));
            this.btnEditSystem.Location = new System.Drawing.Point(3, 48);
            this.btnEditSystem.Name = "btnEditSystem";
            this.btnEditSystem.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditSystem.Size = new System.Drawing.Size(166, 38);
            this.btnEditSystem.TabIndex = 29;
            this.btnEditSystem.Text = "Edit System";
            this.btnEditSystem.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditSystem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditSystem.ThemeName = "VisualStudio2012Dark";
            this.btnEditSystem.Click += new System.EventHandler(this.btnEditSystem_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditSystem.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditSystem.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditSystem.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditSystem.GetChildAt(0))).Text = "Edit System";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditSystem.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEditSystem.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEditSystem.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEditSystem.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDeleteSystem
            // 
            this.btnDeleteSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteSystem.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnDeleteSystem.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteSystem.Image")));
            this.btnDeleteSystem.Location = new System.Drawing.Point(3, 93);
            this.btnDeleteSystem.Name = "btnDeleteSystem";
            this.btnDeleteSystem.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeleteSystem.Size = new System.Drawing.Size(166, 38);
            this.btnDeleteSystem.TabIndex = 30;
            this.btnDeleteSystem.Text = "Delete System";
            this.btnDeleteSystem.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteSystem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeleteSystem.ThemeName = "VisualStudio2012Dark";
            this.btnDeleteSystem.Click += new System.EventHandler(this.btnDeleteSystem_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeleteSystem.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeleteSystem.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeleteSystem.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeleteSystem.GetChildAt(0))).Text = "Delete System";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeleteSystem.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDeleteSystem.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDeleteSystem.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDeleteSystem.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupsMenu
            // 
            this.groupsMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuAddGroup,
            this.mnuEditGroup,
            this.mnuDeleteGroup});
            // 
            // mnuAddGroup
            // 
            this.mnuAddGroup.Image = global::M4.Properties.Resources._4_Add_Group;
            this.mnuAddGroup.Name = "mnuAddGroup";
            this.mnuAddGroup.Text = "Add Group";
            // 
            // mnuEditGroup
            // 
            this.mnuEditGroup.Image = global::M4.Properties.Resources._6_Edit_Group;
            this.mnuEditGroup.Name = "mnuEditGroup";
            this.mnuEditGroup.Text = "Edit Group";
            // 
            // mnuDeleteGroup
            // 
            this.mnuDeleteGroup.Image = global::M4.Properties.Resources._5_Delete_Group;
            this.mnuDeleteGroup.Name = "mnuDeleteGroup";
            this.mnuDeleteGroup.Text = "Delete Group";
            // 
            // ctlIxreTiaSetupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.scrollablePanel);
            this.DoubleBuffered = true;
            this.Name = "ctlIxreTiaSetupPanel";
            this.Size = new System.Drawing.Size(508, 728);
            this.scrollablePanel.PanelContainer.ResumeLayout(false);
            this.scrollablePanel.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scrollablePanel)).EndInit();
            this.scrollablePanel.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.clpPreview.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clpPreview)).EndInit();
            this.clpPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvSystemStructure)).EndInit();
            this.tlpSaveDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvPortfolios)).EndInit();
            this.tlpAddEditDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNewSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteSystem)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region ReadOnly Properties

        /// <summary>
        /// Buy is the first root node and Sell the second, in the order the designer adds them.
        /// </summary>
        private RadTreeNode BuyNode => this.trvSystemStructure.Nodes[0];
        /// <summary>
        /// The second root node. It must stay at index 1 for UpdateTreeView and ReloadPreview to
        /// address the sell side.
        /// </summary>
        private RadTreeNode SellNode => this.trvSystemStructure.Nodes[1];

        #endregion
    }
}
