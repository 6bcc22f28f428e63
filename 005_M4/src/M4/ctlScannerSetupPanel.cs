/*
 * Shows the saved market scanners in a grouped list view and lets the user add, edit, delete,
 * schedule and regroup them. Scanner data and group membership live in the shared
 * MktScannerManager: ComponentsByName maps scanner names to wrappers, and GroupsRelations maps
 * each group name to the names of its scanners. The control mirrors both into lvItems and writes
 * each group change back with SaveGroupsRelations(this). Its GroupsRelationsUpdated handler
 * rebuilds the list unless the sender is this same panel, matched by UniqueName. SaveItem writes a
 * scanner to Scanners\<name>.scn under MyDocuments with protobuf, and selecting an item fills the
 * symbol tree preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using M4.Properties;
using ProtoBuf;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Utils = M4.Utils;

namespace M4
{
    public partial class ctlScannerSetupPanel : UserControl
    {
        #region Fields

        /// <summary>
        /// Singleton shared by every panel. Group and scanner changes made here are seen by all
        /// other instances.
        /// </summary>
        private readonly MktScannerManager _manager = MktScannerManager.Instance;
        /// <summary>
        /// Cell style templates returned by the last settings dialog, keyed by name. Each
        /// successful dialog replaces the whole dictionary rather than merging into it.
        /// </summary>
        private Dictionary<string, GridElementStyle> _sTemplate = new Dictionary<string, GridElementStyle>();
        /// <summary>
        /// The 271 here is replaced in the constructor by clpPreview.Height - 21. With the designer
        /// height of 292 that gives the same 271, so the two values stay in step while the height
        /// is 292. It is how far the preview moves and the list shrinks when the preview expands.
        /// </summary>
        private readonly int clpPreviewExpandChange = 271;
        /// <summary>
        /// Wrapper behind the current list selection, kept in step by lvItems_SelectedItemChanged.
        /// Edit and schedule do nothing while it is null.
        /// </summary>
        private ItemWrapper _selectedItem;
        /// <summary>
        /// List group titled "Default", found by its text; null if there is none. Newly saved
        /// scanners are placed in it, and members of deleted groups are moved to it.
        /// </summary>
        private ListViewDataItemGroup _defaultGroup;
        #endregion
        #region Properties

        /// <summary>
        /// Handed unchanged to frmScannerMainSettings for both add and edit.
        /// </summary>
        private IDataManager _dataManager;

        /// <summary>
        /// Gets unique name to differentiate instances of this control
        /// </summary>
        public string UniqueName { get; }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when Cell Characteristics are successfully changed. Information is passed through newStyle.
        /// </summary>
        public event Action<string, GridElementStyle> CellPropertiesChanged; 
        #endregion 
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="ctlScannerSetupPanel"/> class</summary>
        public ctlScannerSetupPanel(IDataManager dataManager)
        {
            // InitializeComponent must run before clpPreview is read on the next lines.
            _dataManager = dataManager;
            InitializeComponent();
            // A readonly field may still be assigned inside the constructor, so the step is
            // derived from the real panel height: 292 - 21 = 271.
            this.clpPreviewExpandChange = this.clpPreview.Height - 21;
            // A new GUID per instance lets OnGroupsRelationsUpdated tell its own saves apart from
            // saves made by other panels.
            UniqueName = Guid.NewGuid().ToString();
            scrollablePanel.AutoScrollMinSize = new Size(scrollablePanel.AutoScrollMinSize.Width, scrollablePanel.AutoScrollMinSize.Height);

            // Each key of GroupsRelations becomes a list group, in the dictionary's enumeration
            // order. The groups must exist before LoadScanners assigns items to them.
            _manager.LoadGroupsRelations();
            if (_manager.GroupsRelations != null)
            {
                foreach (var key in _manager.GroupsRelations.Keys)
                {
                    lvItems.Groups.Add(new ListViewDataItemGroup(key));
                }

                _defaultGroup = lvItems.Groups.FirstOrDefault(g => g.Text == "Default");
            }

            // The manager is a static singleton, so this subscription keeps the panel reachable.
            // The designer's Dispose removes it, and the two must stay paired.
            _manager.GroupsRelationsUpdated += OnGroupsRelationsUpdated;

            mnuAddGroup.Click += mnuAddGroup_Click;
            mnuDeleteGroup.Click += mnuDeleteGroup_Click;
            mnuEditGroup.Click += mnuEditGroup_Click;

            // The custom drop handler below replaces the default drop behaviour so that items and
            // groups can be moved or reordered.
            lvItems.ListViewElement.DragDropService.PreviewDragDrop += DragDropService_PreviewDragDrop;
            lvItems.ListViewElement.DragDropService.Starting += DragDropService_Starting;
            lvItems.ListViewElement.DragDropService.PreviewDragStart += DragDropService_PreviewDragStart;
           
            // Runs last because items are placed into the groups created above.
            LoadScanners();
        }

        /// <summary>
        /// Rebuilds all list items from ComponentsByName and keeps the current selection by name.
        /// For example, if "X" is selected it is selected again after the rebuild, provided an item
        /// named "X" still exists.
        /// </summary>
        private void LoadScanners()
        {
            // The list is cleared below, so the selection can only be kept by remembering its
            // text.
            string selectedName = "";
            if (lvItems.SelectedItem != null)
            {
                selectedName = lvItems.SelectedItem.Text;
            }

            lvItems.Items.Clear();
            foreach (KeyValuePair<string, ItemWrapper> selection in _manager.ComponentsByName)
            {
                // Entries with blank names are never shown.
                if (!string.IsNullOrWhiteSpace(selection.Key))
                {
                    // An orange check marks a password-protected scanner and a green check an open
                    // one. The same rule is repeated in SaveItem.
                    ListViewDataItem newItem = new ListViewDataItem() { Text = selection.Key, Tag = selection.Value, Image = selection.Value.HasPassword ? Resources.CHECKORANGE_18X18 : Resources.CHECKGREEN_18X18 };
                    // Finds the first group whose name list contains this scanner. If no group has
                    // it, the default KeyValuePair is returned and its Key is null.
                    var group = _manager.GroupsRelations.FirstOrDefault(kv => kv.Value.Contains(selection.Key));
                    if (group.Key != null)
                    {
                        newItem.Group = lvItems.Groups.FirstOrDefault(g => g.Text == group.Key);
                    }
                    else
                    {
                        // A scanner in no group is adopted into "Default" in memory only; nothing
                        // is saved here. This requires a "Default" key, otherwise the indexer
                        // throws.
                        _manager.GroupsRelations["Default"].Add(selection.Key);
                        newItem.Group = lvItems.Groups.FirstOrDefault(g => g.Text == "Default");
                    }

                    lvItems.Items.Add(newItem);
                }
            }

            if (!string.IsNullOrWhiteSpace(selectedName))
            {
                var toSelect = lvItems.Items.FirstOrDefault(i => i.Text == selectedName);
                if (toSelect != null)
                {
                    lvItems.SelectedItem = toSelect;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the settings dialog with all existing wrappers. On OK it saves the result and
        /// raises CellPropertiesChanged once for each returned template. Any exception is shown as
        /// an error; "Added" is shown only when none is thrown.
        /// </summary>
        private void btnAddNew_Click(object sender, EventArgs e)
        {
            frmScannerMainSettings frm = new frmScannerMainSettings(_manager.ComponentsByName.Values.ToList(), _dataManager);
            var res = frm.ShowDialog();
            string error = "";
            bool isOk = false;
            if (res.IsOk())
            {
                try
                {
                    if (frm.Result != null)
                    {
                        // The item's own name is passed as the previous name. If a file with that
                        // name already exists, SaveItem therefore overwrites that scanner in place
                        // instead of adding a second list entry.
                        SaveItem(frm.Result, frm.Result.Name);
                    }

                    if (frm.STemplates != null)
                    {
                        this._sTemplate = frm.STemplates;
                        foreach (var s in this._sTemplate)
                        {
                            CellPropertiesChanged?.Invoke(s.Key, s.Value);
                        }
                    }

                    isOk = true;
                }
                catch (Exception ex)
                {
                    error = ex.ToString();
                }
                finally
                {
                    if (string.IsNullOrWhiteSpace(error))
                    {
                        if (isOk)
                        {
                            RadMessageBox.Show("Added", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                        }
                    }
                    else
                    {
                        RadMessageBox.Show(error, "Error", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// A protected scanner must pass a password check before the edit dialog opens. Cancelling
        /// the password dialog or giving a wrong password returns without changes.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (_selectedItem == null)
            {
                return;
            }

            if (_selectedItem.HasPassword)
            {
                var pwdForm = new frmFormulaPassword();
                if (pwdForm.ShowDialog().IsOk())
                {
                    // The password is checked against the wrapper's serialized data, not against
                    // the list item.
                    if (!StoreSecurity.CheckPassword(_selectedItem.SerializedData, pwdForm.Password))
                    {
                        MessageBox.Show("Invalid formula password", "Error:", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            frmScannerMainSettings frm = new frmScannerMainSettings(_manager.ComponentsByName.Values.ToList(), _dataManager, _selectedItem);
            var res = frm.ShowDialog();
            string error = "";
            bool isOk = false;
            if (res.IsOk())
            {
                try
                {
                    if (frm.Result != null)
                    {
                        // The old name is passed so that SaveItem can find the old file, list item
                        // and dictionary key when the scanner is renamed.
                        SaveItem(frm.Result, _selectedItem.Name);
                        // The selection now tracks the new wrapper, so a second edit in a row
                        // starts from the saved data.
                        _selectedItem = frm.Result;
                    }

                    if (frm.STemplates != null)
                    {
                        this._sTemplate = frm.STemplates;
                        foreach (var s in this._sTemplate)
                        {
                            CellPropertiesChanged?.Invoke(s.Key, s.Value);
                        }
                    }

                    isOk = true;
                }
                catch (Exception ex)
                {
                    error = ex.ToString();
                }
                finally
                {
                    if (string.IsNullOrWhiteSpace(error))
                    {
                        if (isOk)
                        {
                            RadMessageBox.Show("Edited", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                        }
                    }
                    else
                    {
                        RadMessageBox.Show(error, "Error", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, deletes the .scn file, then removes the scanner from the manager,
        /// from its group and from the list. If the file cannot be deleted, the file-locked message
        /// is shown and the method returns. In that case the finally block finds no error and isOk
        /// still false, so no second message appears.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            string error = "";
            bool isOk = false;
            try
            {
                if (_selectedItem != null)
                {
                    if (
                        RadMessageBox.Show("Delete selected item?", "Confirmation", MessageBoxButtons.OKCancel,
                                        RadMessageIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }

                    string path = System.IO.Path.Combine(PathConstants.MyDocuments, "Scanners");

                    var converted = StoreSecurity.GetWrappedObject<MarketScanner>(_selectedItem);
                    if (converted != null)
                    {
                        string filePath = Path.Combine(path, converted.Name + ".scn");
                        // File.Delete throws when the directory is missing but not when only the
                        // file is missing, so the directory is created first. A scanner that was
                        // never written can then still be deleted.
                        Utils.CreateDirectoryIfNotExist(path);

                        try
                        {
                            File.Delete(filePath);
                        }
                        catch (Exception ex)
                        {
                            ExceptionsHelper.FileLocked.Show(new[] { filePath });
                            return;
                        }
                    }

                    _manager.ComponentsByName.TryRemove(_selectedItem.Name, out _);
                    // The selected item's group is cast to ListViewDataItem only to read its Text,
                    // which is the group's key in GroupsRelations.
                    _manager.GroupsRelations[((ListViewDataItem)lvItems.SelectedItem.Group).Text].Remove(_selectedItem.Name);
                    _manager.SaveGroupsRelations(this);
                    // Lets other parts of the program drop the scanner before the list row is
                    // removed.
                    _manager.CallSelectionsUpdated(_selectedItem.Name, Operations.Delete);
                    lvItems.Items.RemoveAt(lvItems.SelectedIndex);
                }

                isOk = true;
            }
            catch (Exception exception)
            {
                error = exception.ToString();
            }
            finally
            {
                if (string.IsNullOrWhiteSpace(error))
                {
                    if (isOk)
                    {
                        RadMessageBox.Show("Deleted", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                    }
                }
                else
                {
                    RadMessageBox.Show(error, "Error", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Writes item to Scanners\&lt;item.Name&gt;.scn and updates the list, ComponentsByName and
        /// the group lists. lastName is the name under which the scanner may already be stored. An
        /// existing file means an update or a rename; no file means a new scanner placed in
        /// "Default".
        /// </summary>
        private void SaveItem(ItemWrapper item, string lastName)
        {
            string path = System.IO.Path.Combine(PathConstants.MyDocuments, "Scanners");
            string filename = item.Name + ".scn";
            filename = Path.Combine(path, filename);
            var converted = StoreSecurity.GetWrappedObject<MarketScanner>(item);

            //If the item was saved before under its previous name
            string previousFile = Path.Combine(path, lastName + ".scn");
            string backupFile = null;
            if (File.Exists(previousFile))
            {
                try
                {
                    // The old file is moved aside to a unique backup, for example A.scn to
                    // A.scn.<32 hex digits>.bak, so a failed write below can restore it.
                    backupFile = previousFile + "." + Guid.NewGuid().ToString("N") + ".bak";
                    File.Move(previousFile, backupFile);
                }
                catch (Exception ex)
                {
                    // If the old file cannot be moved, nothing in memory or on disk has been
                    // changed yet, so returning here leaves everything as it was.
                    ExceptionsHelper.FileLocked.Show(new [] {previousFile});
                    return;
                }

                // On a rename the name is replaced inside its group's list, so the scanner keeps
                // its group.
                if (converted.Name != lastName)
                {
                    var oldGroup = _manager.GroupsRelations.Keys.FirstOrDefault(k => _manager.GroupsRelations[k].Contains(lastName));
                    if (oldGroup != null)
                    {
                        _manager.GroupsRelations[oldGroup].Remove(lastName);
                        _manager.GroupsRelations[oldGroup].Add(converted.Name);
                    }
                }
                var itemToEdit = lvItems.Items.FirstOrDefault(i => i.Text == lastName);
                if (itemToEdit != null)
                {
                    itemToEdit.Text = converted.Name;
                    itemToEdit.Tag = item;
                    itemToEdit.Image = item.HasPassword ? Resources.CHECKORANGE_18X18 : Resources.CHECKGREEN_18X18;
                    // ComponentsByName is re-keyed from the old name to item.Name, while the list
                    // text comes from the converted scanner's Name.
                    _manager.ComponentsByName.TryRemove(lastName, out _);
                    _manager.ComponentsByName.TryAdd(item.Name, item);
                }
            }
            else
            {
                // No file under lastName means a new scanner: it goes into the "Default" list, the
                // dictionary and _defaultGroup.
                _manager.GroupsRelations["Default"].Add(converted.Name);
                _manager.ComponentsByName.TryAdd(item.Name, item);
                var newItem = new ListViewDataItem()
                {
                    Text = converted.Name,
                    Tag = item,
                    Group = _defaultGroup,
                    Image = item.HasPassword ? Resources.CHECKORANGE_18X18 : Resources.CHECKGREEN_18X18
                };

                lvItems.Items.Add(newItem);
            }

            Utils.CreateDirectoryIfNotExist(path);

            // The group relations are saved before the scanner file is written, so they are kept
            // even if the write below fails.
            _manager.SaveGroupsRelations(this);
            try
            {
                // FileMode.Create overwrites an existing file, and FileShare.None keeps other
                // readers out during the write.
                using (FileStream file = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    Serializer.Serialize(file, item);
                }
            }
            catch (Exception ex)
            {
                // Rollback for an update: a partial file at the old path is removed and the backup
                // moved back. For example, editing "A" moves A.scn to the .bak file; if writing
                // A.scn fails, A.scn is deleted and the .bak becomes A.scn again. The in-memory
                // list changes made above are not undone.
                if (backupFile != null)
                {
                    if (File.Exists(previousFile))
                    {
                        File.Delete(previousFile);
                    }

                    File.Move(backupFile, previousFile);
                    backupFile = null;
                }

                ExceptionsHelper.Serialization.Show(new[] { ex.Message });
            }

            // Reached only when the write succeeded or there was no previous file; backupFile is
            // set back to null after a restore.
            if (backupFile != null)
            {
                File.Delete(backupFile);
            }
        }


        /// <summary>
        /// Builds a scheduler entry for the selected scanner from the schedule dialog's result and
        /// passes it to the main form. The dialog's DialogResult is not checked; a null Result
        /// means nothing is scheduled.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            if (_selectedItem == null)
            {
                return;
            }

            frmScheduleSetup frm = new frmScheduleSetup();
            frm.ShowDialog();
            if (frm.Result != null)
            {
                SchedulerEventInfo info = new SchedulerEventInfo()
                {
                    ComponentType = ComponentType.MarketScanner,
                    ItemName = _selectedItem.Name,
                    ScheduleInfo = frm.Result
                };

                frmMain.GInstance.AddTaskToScheduler(info);
            }
        }
        #endregion
        /// <summary>
        /// Expanding moves the preview up and shrinks the list by the same step, and raises the
        /// scroll height to match. With a step of 271 the minimum height goes from 680 to 951. The
        /// Collapsed handler must undo exactly these three changes.
        /// </summary>
        private void clpPreview_Expanded(object sender, EventArgs e)
        {
         this.clpPreview.Top -= this.clpPreviewExpandChange;
        this.lvItems.Height -= this.clpPreviewExpandChange;
        scrollablePanel.AutoScrollMinSize = new Size(scrollablePanel.AutoScrollMinSize.Width, scrollablePanel.AutoScrollMinSize.Height + clpPreviewExpandChange);
    }

    /// <summary>
    /// Exact reverse of clpPreview_Expanded. With a step of 271 it takes the minimum scroll height
    /// from 951 back to 680.
    /// </summary>
    private void clpPreview__Collapsed(object sender, EventArgs e)
        {
         this.clpPreview.Top += this.clpPreviewExpandChange;
        this.lvItems.Height += this.clpPreviewExpandChange;
        scrollablePanel.AutoScrollMinSize = new Size(scrollablePanel.AutoScrollMinSize.Width, scrollablePanel.AutoScrollMinSize.Height - clpPreviewExpandChange);
    }

    #region "Auto Scroll Fix"
    /// <summary>
    /// Returns Point.Empty in place of the position the base class would compute to bring the newly
    /// active child control into view.
    /// </summary>
    protected override Point ScrollToControl(Control activeControl)
    {
        return Point.Empty;
    }
    #endregion

        /// <summary>
        /// Renames the group stored in the menu Tag by lvItems_ItemMouseDown. A null result
        /// (cancel), an unchanged name or an existing name ends the method without changes.
        /// </summary>
        private void mnuEditGroup_Click(object sender, EventArgs e)
        {
            if (mnuEditGroup.Tag is ListViewDataItemGroup item)
            {
                frmInputText frm = new frmInputText();
                var newName = frm.GetText(item.Text, "Group Name", "Name");
                if (newName == null || newName == item.Text)
                {
                    return;
                }

                if (_manager.GroupsRelations.ContainsKey(newName))
                {
                    RadMessageBox.Show("Such group already exists!");
                    return;
                }

                // The member list is moved to the new key, and the list group object is renamed in
                // place, so its items stay with it.
                var relations = _manager.GroupsRelations[item.Text];
                _manager.GroupsRelations.Remove(item.Text);
                _manager.GroupsRelations.Add(newName, relations);

                item.Text = newName;
                _manager.SaveGroupsRelations(this);
            }
        }

        /// <summary>
        /// Reads mnuEditGroup.Tag, which lvItems_ItemMouseDown always sets to the same group as
        /// mnuDeleteGroup.Tag. "Default" cannot reach here because the menu entries stay hidden for
        /// it.
        /// </summary>
        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            if (mnuEditGroup.Tag is ListViewDataItemGroup group)
            {
                // Members are moved to the "Default" list in the dictionary only when both keys
                // exist.
                if (_manager.GroupsRelations.ContainsKey(group.Text) && _manager.GroupsRelations.ContainsKey("Default"))
                {
                    foreach (var item in _manager.GroupsRelations[group.Text])
                    {
                        _manager.GroupsRelations["Default"].Add(item);
                    }

                    _manager.GroupsRelations.Remove(group.Text);
                }

                var count = group.Items.Count;
                // Each reassignment takes the item out of group.Items, so index 0 is read count
                // times until the group is empty.
                for (int i = 0; i < count; i++)
                {
                    group.Items[0].Group = _defaultGroup;
                }

                lvItems.Groups.Remove(group);
                _manager.SaveGroupsRelations(this);
            }
        }

        /// <summary>
        /// Adds an empty group, with "Group" as the suggested name. Cancelling or choosing a name
        /// that already exists adds nothing.
        /// </summary>
        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            frmInputText frm = new frmInputText();
            var res = frm.GetText("Group", "Group Name", "Name");
            if (res == null)
            {
                return;
            }

            if (_manager.GroupsRelations.ContainsKey(res))
            {
                RadMessageBox.Show("Such group already exists!");
                return;
            }

            ListViewDataItemGroup newgroup = new ListViewDataItemGroup(res);
            lvItems.Groups.Add(newgroup);
            _manager.GroupsRelations.Add(res, new List<string>());
            _manager.SaveGroupsRelations(this);
        }

        /// <summary>
        /// Handles drops by itself, with e.Handled set so the default drop does not run. A dropped
        /// item changes group; a dropped group header changes the group order. The target is the
        /// item under the drop point, replaced by the hit visual item's data when there is one.
        /// </summary>
        private void DragDropService_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            if (e.HitTarget != null)
            {
                e.Handled = true;
                var dragged = e.DragInstance as SimpleListViewVisualItem;
                var draggedGroup = e.DragInstance as SimpleListViewGroupVisualItem;
                SimpleListViewVisualItem hittedVisualItem = e.HitTarget as SimpleListViewVisualItem;
                ListViewDataItem item = lvItems.ListViewElement.ViewElement.GetItemAt(e.DropLocation);
                if (hittedVisualItem != null)
                {
                    item = hittedVisualItem.Data;
                }


                if (dragged != null)
                {
                    ListViewDataItem draggedDataItem = dragged.Data;
                    var oldGroup = ((ListViewDataItem)draggedDataItem.Group).Text;

                    // The target group is the hit group itself, or the hit item's group. When
                    // nothing lies under the drop point, it is the last group.
                    ListViewDataItemGroup newGroup = item != null ? item as ListViewDataItemGroup ?? item.Group : lvItems.Groups.LastOrDefault();
                    if (newGroup != null && oldGroup != newGroup.Text)
                    {
                        // The dictionary and the list are updated together, so GroupsRelations
                        // keeps matching what the list shows.
                        _manager.GroupsRelations[oldGroup].Remove(draggedDataItem.Text);
                        _manager.GroupsRelations[newGroup.Text].Add(draggedDataItem.Text);

                        draggedDataItem.Group = newGroup;
                        _manager.SaveGroupsRelations(this);
                    }
                }
                else if (draggedGroup != null)
                {
                    var draggedGroupItem = lvItems.Groups.FirstOrDefault(g => g.Text == draggedGroup.Text);
                    ListViewDataItemGroup lastHovered = item != null ? item as ListViewDataItemGroup ?? item.Group : lvItems.Groups.LastOrDefault();
                    if (lastHovered != null && draggedGroup.Text != lastHovered.Text && draggedGroupItem != null)
                    {
                        // The index is taken before removal. With groups [A,B,C], dropping A on C
                        // gives index 2 and the order [B,C,A]; dropping C on A gives index 0 and
                        // the order [C,A,B].
                        int index = lvItems.Groups.IndexOf(lastHovered);
                        lvItems.Groups.Remove(draggedGroupItem);
                        lvItems.Groups.Insert(index, draggedGroupItem);

                        // Rebuilds the relations as a new dictionary in list order, appending keys
                        // that have no list group, so the saved order follows the list.
                        var orderedDictionary = lvItems.Groups.Where(groupItem => _manager.GroupsRelations.ContainsKey(groupItem.Text)).ToDictionary(groupItem => groupItem.Text, groupItem => _manager.GroupsRelations[groupItem.Text]);
                        foreach (string key in _manager.GroupsRelations.Keys.Where(key => !orderedDictionary.ContainsKey(key)))
                        {
                            orderedDictionary.Add(key, _manager.GroupsRelations[key]);
                        }

                        _manager.GroupsRelations = orderedDictionary;
                        _manager.SaveGroupsRelations(this);
                    }

                }

            }
        }

        /// <summary>
        /// Allows dragging to start from group headers; for other visual items CanStart is left as
        /// the service set it.
        /// </summary>
        private void DragDropService_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            if (e.DragInstance is SimpleListViewGroupVisualItem)
            {
                e.CanStart = true;
            }
        }

        private void DragDropService_Starting(object sender, RadServiceStartingEventArgs e)
        {
        }

        /// <summary>
        /// A right click on empty space shows only "Add Group": edit and delete are hidden first.
        /// </summary>
        private void lvItems_MouseClick(object sender, MouseEventArgs e)
        {
            mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
            mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.Button == MouseButtons.Right)
            {
                Point pt = MousePosition;
                groupsMenu.Show(pt);
            }
        }

        /// <summary>
        /// A right click on a group header shows the menu. For any group but "Default", it also
        /// shows edit and delete and stores the group in both menu Tags for their click handlers.
        /// </summary>
        private void lvItems_ItemMouseDown(object sender, ListViewItemMouseEventArgs e)
        {
            mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
            mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.OriginalEventArgs.Button == MouseButtons.Right)
            {
                Point pt = MousePosition;
                if (e.Item is ListViewDataItemGroup)
                {
                    if (e.Item.Text != "Default")
                    {
                        mnuDeleteGroup.Tag = e.Item;
                        mnuEditGroup.Tag = e.Item;
                        mnuDeleteGroup.Visibility = ElementVisibility.Visible;
                        mnuEditGroup.Visibility = ElementVisibility.Visible;
                    }

                    groupsMenu.Show(pt);
                }
            }
        }

        /// <summary>
        /// Follows the list selection; an item whose Tag is not an ItemWrapper counts as no
        /// selection. The preview is then rebuilt.
        /// </summary>
        private void lvItems_SelectedItemChanged(object sender, EventArgs e)
        {
            ItemWrapper selected = null;
            if (lvItems.SelectedItem != null)
            {
                selected = lvItems.SelectedItem.Tag as ItemWrapper;
            }

            _selectedItem = selected;

            ReloadPreview();
        }

        /// <summary>
        /// Builds a two-level tree from each symbol's Structure split on '/', with "Name -
        /// FullName" leaves. For example "A/B/C" adds node A, child B, and the symbol under B; "C"
        /// is ignored. Structures without '/' add nothing. Nodes are found by text, so symbols
        /// sharing the first two parts share nodes.
        /// </summary>
        private void ReloadPreview()
        {
            if (_selectedItem != null)
            {
                MarketScanner converted = StoreSecurity.GetWrappedObject<MarketScanner>(_selectedItem);
                if (converted != null)
                {
                    trvPreviewSymbols.Nodes.Clear();
                    foreach (var symbol in converted.Symbols)
                    {
                        var split = symbol.Structure.Split('/');
                        if (split.Length > 1)
                        {
                            for (int i = 0; i < 2; i++)
                            {
                                var component = split[i];
                                if (i == 0 && !trvPreviewSymbols.Nodes.Contains(component))
                                {
                                    trvPreviewSymbols.Nodes.Add(component);
                                }

                                if (i == 1 && !trvPreviewSymbols.Nodes[split[0]].Nodes.Contains(component))
                                {
                                    trvPreviewSymbols.Nodes[split[0]].Nodes.Add(component);
                                }
                            }

                            // Both parent nodes exist at this point, because the loop above adds
                            // any that are missing.
                            trvPreviewSymbols.Nodes[split[0]].Nodes[split[1]].Nodes.Add(symbol.Name+ " - "  + symbol.FullName);
                            if (!trvPreviewSymbols.Nodes[split[0]].Expanded)
                            {
                                trvPreviewSymbols.Nodes[split[0]].Expand();
                            }

                            if (!trvPreviewSymbols.Nodes[split[0]].Nodes[split[1]].Expanded)
                            {
                                trvPreviewSymbols.Nodes[split[0]].Nodes[split[1]].Expand();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null sender or another panel's save rebuilds the groups and items here. This panel's
        /// own saves are skipped because its list already shows them.
        /// </summary>
        private void OnGroupsRelationsUpdated(ctlScannerSetupPanel obj)
        {
            if (obj == null || obj.UniqueName != UniqueName)
            {
                if (_manager.GroupsRelations != null)
                {
                    lvItems.Groups.Clear();
                    foreach (var key in _manager.GroupsRelations.Keys)
                    {
                        lvItems.Groups.Add(new ListViewDataItemGroup(key));
                    }

                    // The old group objects were cleared, so the "Default" group must be looked up
                    // again; otherwise new items would go to a group no longer in the list.
                    _defaultGroup = lvItems.Groups.FirstOrDefault(g => g.Text == "Default");
                }

                LoadScanners();
            }
        }
    }
}
