/*
 * Keeps allocation profiles or IB groups split between an archived list on the left, an active
 * list on the right and a merge list below. AddData(object, object) fills the lists and keeps the
 * model fields (_profiless or _groupss and their archived twins) beside them. The move buttons
 * shift ListViewItems, then call AddData() or RemoveData() to move the matching model entries and
 * push the active collection to the data feed. SaveFileData then stores the archived collection,
 * in profiles.xml or groups.xml when _ddlInformation has index 0 and through the Service web
 * methods otherwise. Each helper that branches on the mode checks profiles before groups.
 * AddVisuals must run before any selection or button event, because the handlers write into the
 * grid, text box and checkboxes it supplies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using M4.FormulasService;
using M4.Common;
using M4.Trading.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.User_Controls
{
    public partial class GroupsProfilesAccountsManager : UserControl
    {
        #region Properties

        /// <summary>
        /// Shared data-feed instance; the move and copy helpers push the changed active collection
        /// to it through UpdateAccountsProfilesGroups.
        /// </summary>
        private Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed _instance = Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed.Instance;
        /// <summary>
        /// Supplied by AddVisuals; its Select flag is set to true by the move handlers and by
        /// SelectedAccounts.
        /// </summary>
        public SelectProfile SelectProfile { get; set; }
        private ListOfAccountAliases _accountss;
        /// <summary>
        /// Active and archived collections. Profile mode is in effect when _profiless is non-null;
        /// group mode applies only when _profiless is null and _groupss is set.
        /// </summary>
        private ListOfGroups _groupss;
        private ListOfAllocationProfiles _profiless;
        private ListOfGroups _groupssArchived;
        private ListOfAllocationProfiles _profilessArchived;
        /// <summary>
        /// At most one of these three holds a value at a time, because each list's selection
        /// handler sets its own field and nulls the other two. EnableControls reads them to decide
        /// which buttons are usable.
        /// </summary>
        private int? lvAvailableItemsSelectedIndex = null;
        private int? lvSelectedItemsSelectedIndex = null;
        private int? lvMergeItemsSelectedIndex = null;
        /// <summary>
        /// Folder for profiles.xml and groups.xml in local-file mode.
        /// </summary>
        private string _pathProfiles = PathConstants.Profiles;
        /// <summary>
        /// Controls owned by the host form and handed in through AddVisuals; this control only
        /// reads and writes their values.
        /// </summary>
        private RadGridView _dataGridView;
        private RadTextBox _txtName;
        private RadDropDownList _cmbMethod;
        private RadCheckBox _chProcent;
        private RadCheckBox _chRatio;
        private RadCheckBox _chAmount;
        private RadCheckBox _chUnits;
        private RadButton _btnDelete;
        private RadDropDownList _ddlInformation;
        /// <summary>
        /// Callback run by btnDelete; the deletion itself happens in the host.
        /// </summary>
        private Action _delete;

        #endregion

        #region Constructor and Initializers

        public GroupsProfilesAccountsManager()
        {
            InitializeComponent();
            gbMergeItems.Text = "Merge Profiles";
        }

        /// <summary>
        /// The active title goes on the right-hand gbSelectedItems box and the archived title on
        /// the left-hand gbAvailableItems box. Throughout this class, "Selected" means active and
        /// "Available" means archived.
        /// </summary>
        public void TitleText(string ActiveTitleText, string AchivedTitleText)
        {
            gbSelectedItems.Text = ActiveTitleText;
            gbAvailableItems.Text = AchivedTitleText;
        }

        /// <summary>
        /// Stores references only and reads nothing. The handlers dereference these fields, so this
        /// call must come before the lists hold items a user can select.
        /// </summary>
        public void AddVisuals(RadGridView View, RadTextBox TxtName, RadDropDownList CmbMethod, RadCheckBox chProcent, RadCheckBox chRatio, RadCheckBox chAmount, RadCheckBox chUnits, SelectProfile selectProfile, RadButton BtnRemove, RadDropDownList ddlinformation, Action delete)
        {
            this._cmbMethod = CmbMethod;
            this._dataGridView = View;
            this._txtName = TxtName;
            this._chAmount = chAmount;
            this._chProcent = chProcent;
            this._chRatio = chRatio;
            this._chUnits = chUnits;
            this._btnDelete = BtnRemove;
            this.SelectProfile = selectProfile;
            this._ddlInformation = ddlinformation;
            _delete = delete;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Loads the active collection (Data) and the archived collection (DataArchived) into the
        /// two lists and keeps them as the model. An argument that is neither
        /// ListOfAllocationProfiles nor ListOfGroups leaves its list and field unchanged.
        /// </summary>
        public void AddData(object Data, object DataArchived)
        {
            // When called off the UI thread, the call is queued with BeginInvoke and this
            // invocation returns at once, before the lists are filled.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => AddData(Data, DataArchived)));
                return;
            }
            // Makes sure the folder exists before any later write to profiles.xml or groups.xml.
            if (!Directory.Exists(_pathProfiles))
            {
                Directory.CreateDirectory(_pathProfiles);
            }
            if (Data is ListOfAllocationProfiles)
            {
                // BeginUpdate and EndUpdate suspend redrawing while the list is cleared and
                // refilled.
                lvSelectedItems.BeginUpdate();
                lvSelectedItems.Items.Clear();
                _profiless = (ListOfAllocationProfiles)Data;
                
                foreach (var profile in _profiless.AllocationProfile)
                {
                    // Each item keeps its model object in Tag and shows the name as its text and
                    // tooltip. Every later lookup goes by Text, not by Tag.
                    var item = new ListViewItem(profile.name)
                    {
                        Tag = profile,
                        ToolTipText = profile.name
                    };

                    lvSelectedItems.Items.Add(item);
                }
                lvSelectedItems.EndUpdate();
            }
            else if (Data is ListOfGroups)
            {
                lvSelectedItems.BeginUpdate();
                lvSelectedItems.Items.Clear();
                _groupss = (ListOfGroups)Data;
                
                foreach (var group in _groupss.Group)
                {
                    var item = new ListViewItem(group.name)
                    {
                        Tag = group,
                        ToolTipText = group.name
                    };

                    lvSelectedItems.Items.Add(item);
                }
                lvSelectedItems.EndUpdate();
            }
            // This branch reads _profiless, so it relies on Data having been a profile list in
            // this call or an earlier one.
            if (DataArchived is ListOfAllocationProfiles)
            {
                lvAvailableItems.Items.Clear();
                _profilessArchived = (ListOfAllocationProfiles)DataArchived;
                // Any active profile that is also in the archived list is removed from it, so a
                // profile shows in only one list. The pruned archived list is then stored.
                _profiless.AllocationProfile.ForEach(activeProfile =>
                {
                    _profilessArchived.AllocationProfile.Remove(activeProfile);
                }
                );
                // Index 0 of _ddlInformation selects local-file storage; any other index sends the
                // list to the server.
                if (_ddlInformation.SelectedIndex == 0)
                {
                    var serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                    // FileMode.Create truncates an existing file, so the file ends up holding
                    // exactly _profilessArchived.
                    using (var fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                    {
                        serializer.Serialize(fs, _profilessArchived);
                    }
                }
                else
                {
                    AddDataToTheServer<ListOfAllocationProfiles>(_profilessArchived, true);
                }
                foreach (var profile in _profilessArchived.AllocationProfile)
                {
                    var item = new ListViewItem(profile.name)
                    {
                        Tag = profile,
                        ToolTipText = profile.name
                    };
                    lvAvailableItems.Items.Add(item);
                }
            }
            else if (DataArchived is ListOfGroups)
            {
                // Archived groups are shown as given. Unlike profiles, they are not pruned against
                // the active list and not stored here.
                lvAvailableItems.Items.Clear();
                _groupssArchived = (ListOfGroups)DataArchived;
                foreach (var group in _groupssArchived.Group)
                {
                    var item = new ListViewItem(group.name)
                    {
                        Tag = group,
                        ToolTipText = group.name
                    };

                    lvAvailableItems.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Serializes the list with XmlSerializer into memory, then uploads the bytes with
        /// SaveIBGroupsOrProfiles, passing the user database name and the isProfiles flag.
        /// </summary>
        private void AddDataToTheServer<T>(T list, bool isProfiles)
        {
            byte[] buffer = null;
            using (var fs = new MemoryStream())
            {
                // A serialization exception is swallowed. Whatever bytes were written before it,
                // possibly none, are still uploaded.
                try
                {
                    XmlSerializer myXmlSerializerObj = new XmlSerializer(typeof(T));
                    myXmlSerializerObj.Serialize(fs, list);
                }
                catch (Exception)
                {
                   
                }
                // Serialize leaves the stream position at the end, so the stream is rewound before
                // its whole length is copied into buffer.
                fs.Position = 0;
                buffer = new byte[fs.Length];
                fs.Read(buffer, 0, (int)fs.Length);
                using (var fService = new Service())
                {
                    string res = fService.SaveIBGroupsOrProfiles(frmMain.GInstance.UserDataBaseName, buffer, isProfiles);
                    // An empty result string counts as success; any other text is shown in an
                    // error box.
                    if (res != "")
                        RadMessageBox.Show(res, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// MultiSelect is off, so each list has at most one selected item. The active list is
        /// checked before the merge list, and "" means neither has a selection.
        /// </summary>
        public string SelectedItem()
        {
            if (lvSelectedItems.SelectedItems.Count != 0)
                return lvSelectedItems.SelectedItems[0].Text;
            else if (lvMergeItems.SelectedItems.Count != 0)
                return lvMergeItems.SelectedItems[0].Text;
            else
                return "";
        }

        public string SelectedArchivedItem()
        {
            if (lvAvailableItems.SelectedItems.Count != 0)
                return lvAvailableItems.SelectedItems[0].Text;
            else
                return "";
        }

        /// <summary>
        /// Deep-copies the active profiles named in the merge list, in merge-list order. Each merge
        /// name must match a profile in _profiless (profile mode), because the FirstOrDefault
        /// result is used directly. With duplicate names, the first match is copied.
        /// </summary>
        public List<ListOfAllocationProfilesAllocationProfile> AllMergeAccounts()
        {
            List<ListOfAllocationProfilesAllocationProfile> accountsMerege = new List<ListOfAllocationProfilesAllocationProfile>();
            foreach (ListViewItem item in lvMergeItems.Items)
            {
                accountsMerege.Add(_profiless.AllocationProfile.FirstOrDefault(x => x.name == item.Text).DeepCopy());
            }
            return accountsMerege;
        }

        #endregion

        #region Events

        /// <summary>
        /// Moves the selected archived item to the active list. In file mode, AddData() must run
        /// before SaveFileData. AddData() reads the stored file, which still lists the item as
        /// archived, and moves its model entry to the active side. SaveFileData then rewrites
        /// storage from the archived list view, which no longer holds the item.
        /// </summary>
        private void cmdSingleRight_Click(object sender, EventArgs e)
        {
            // The flag is set even when nothing is selected and the method returns early.
            SelectProfile.Select = true;
            if (lvAvailableItems.SelectedItems.Count < 1)
                return;

            ListViewItem selItem = lvAvailableItems.SelectedItems[0];
            lvAvailableItems.Items.Remove(selItem);
            lvSelectedItems.Items.Add(selItem);
            // Select() gives the list focus; it does not select an item.
            lvSelectedItems.Select();
            EnableControls();
            AddData();

            SaveFileData();
        }

        /// <summary>
        /// RemoveData must run before SaveFileData. RemoveData appends the moved entry to the
        /// archived model, and SaveFileData looks up each archived list item by name in that model.
        /// In the reverse order, the moved item would be written as a null entry.
        /// </summary>
        private void cmdSingleLeft_Click(object sender, EventArgs e)
        {
            SelectProfile.Select = true;
            if (lvSelectedItems.SelectedItems.Count < 1)
                return;

            ListViewItem selItem = lvSelectedItems.SelectedItems[0];
            lvSelectedItems.Items.Remove(selItem);
            lvAvailableItems.Items.Add(selItem);
            RemoveData();

            SaveFileData();
            lvAvailableItems.Select();
            EnableControls();
        }

        /// <summary>
        /// Always takes index 0 until the archived list is empty, because each removal shifts the
        /// remaining items down. Example: A, B, C are moved in that order and appended to the
        /// active list as A, B, C.
        /// </summary>
        private void cmdAllRight_Click(object sender, EventArgs e)
        {
            SelectProfile.Select = true;
            while (lvAvailableItems.Items.Count > 0)
            {
                ListViewItem selItem = lvAvailableItems.Items[0];
                lvAvailableItems.Items.Remove(selItem);
                lvSelectedItems.Items.Add(selItem);
            }
            lvSelectedItems.Select();
            EnableControls();
            AddData();

            SaveFileData();
        }

        /// <summary>
        /// Same index-0 loop in the other direction. RemoveData then moves every matching model
        /// entry to the archived side before storage is rewritten.
        /// </summary>
        private void cmdAllLeft_Click(object sender, EventArgs e)
        {
            SelectProfile.Select = true;
            while (lvSelectedItems.Items.Count > 0)
            {
                ListViewItem selItem = lvSelectedItems.Items[0];
                lvSelectedItems.Items.Remove(selItem);
                lvAvailableItems.Items.Add(selItem);

            }
            lvAvailableItems.Select();
            EnableControls();
            RemoveData();

            SaveFileData();
        }

        /// <summary>
        /// The button is enabled only when the selected item is not at index 0, so SelectedItems[0]
        /// and selIndex - 1 are valid. Example: the item at index 2 is removed and reinserted at 1,
        /// ahead of the former index-1 item. Only the list view order changes; the model and
        /// storage keep their order.
        /// </summary>
        private void cmdUp_Click(object sender, EventArgs e)
        {
            ListViewItem selItem = lvSelectedItems.SelectedItems[0];
            int selIndex = selItem.Index;
            lvSelectedItems.Items.Remove(selItem);
            lvSelectedItems.Items.Insert(selIndex - 1, selItem);
            lvSelectedItems.Select();
        }

        /// <summary>
        /// Example with four items: the item at index 2 is removed, the old index-3 item slides to
        /// 2, and reinserting at 3 puts the moved item after it. EnableControls keeps this button
        /// off for the last item, so selIndex + 1 never exceeds the count after removal.
        /// </summary>
        private void cmdDown_Click(object sender, EventArgs e)
        {
            ListViewItem selItem = lvSelectedItems.SelectedItems[0];
            int selIndex = selItem.Index;
            lvSelectedItems.Items.Remove(selItem);
            lvSelectedItems.Items.Insert(selIndex + 1, selItem);
            lvSelectedItems.Select();
        }

        /// <summary>
        /// The other two lists are cleared before SelectedAccounts fills the grid. Clearing them
        /// raises their own deselect events, which empty the grid and the name box, so clearing
        /// afterwards would wipe the values just shown.
        /// </summary>
        private void lvSelectedItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                lvSelectedItemsSelectedIndex = e.ItemIndex;
                lvAvailableItemsSelectedIndex = null;
                lvMergeItemsSelectedIndex = null;
                CleanArchivedSelectedItem();
                CleanMergeSelectedItem();
                SelectedAccounts(e,"Active");
            }
            else
            {
                lvSelectedItemsSelectedIndex = null;
                CleanDataGridView();
                _txtName.Text = string.Empty;
            }
            EnableControls();
        }
        /// <summary>
        /// Same as the active-list handler, but for the archived list; SelectedAccounts reads
        /// _profilessArchived or _groupssArchived for it.
        /// </summary>
        private void lvAvailableItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                lvAvailableItemsSelectedIndex = e.ItemIndex;
                lvSelectedItemsSelectedIndex = null;
                lvMergeItemsSelectedIndex = null;
                CleanSelectedItem();
                CleanMergeSelectedItem();
                SelectedAccounts(e, "Archived");
            }
            else
            {
                lvAvailableItemsSelectedIndex = null;
                _txtName.Text = "";
                CleanDataGridView();
                _txtName.Text = string.Empty;
            }
            EnableControls();
        }

        /// <summary>
        /// Recomputes every button from the index fields and the list contents. Example: with three
        /// active items and index 2 selected, Up is on and Down is off, since 2 equals 3 - 1. Copy
        /// and Delete need a selection in the active or archived list. Merge-up needs a merge
        /// selection, and merge-down needs an active selection.
        /// </summary>
        private void EnableControls()
        {
            cmdSingleLeft.Enabled = lvSelectedItemsSelectedIndex.HasValue;
            cmdSingleRight.Enabled = lvAvailableItemsSelectedIndex.HasValue;
            cmdAllLeft.Enabled = (lvSelectedItems.Items.Count > 0);
            cmdAllRight.Enabled = (lvAvailableItems.Items.Count > 0);
            cmdUp.Enabled = lvSelectedItems.SelectedItems.Count > 0 && lvSelectedItemsSelectedIndex.HasValue && lvSelectedItems.SelectedItems[0].Index != 0;
            cmdDown.Enabled = lvSelectedItems.SelectedItems.Count > 0 && lvSelectedItemsSelectedIndex.HasValue && lvSelectedItems.SelectedItems[0].Index != lvSelectedItems.Items.Count - 1;
            cmdMergeUp.Enabled = lvMergeItemsSelectedIndex.HasValue;
            cmdMergeDown.Enabled = lvSelectedItemsSelectedIndex.HasValue;
            btnDelete.Enabled = (lvSelectedItemsSelectedIndex.HasValue || lvAvailableItemsSelectedIndex.HasValue);
            btnCopy.Enabled = (lvSelectedItemsSelectedIndex.HasValue || lvAvailableItemsSelectedIndex.HasValue);
        }

        /// <summary>
        /// Moves the item between list views only. The entry never left _profiless or _groupss, so
        /// no model update or save follows.
        /// </summary>
        private void cmdMergeUp_Click(object sender, EventArgs e)
        {
            if (lvMergeItems.SelectedItems.Count < 1)
                return;

            ListViewItem selItem = lvMergeItems.SelectedItems[0];
            lvMergeItems.Items.Remove(selItem);
            lvSelectedItems.Items.Add(selItem);
            lvSelectedItems.Select();
            EnableControls();
        }

        /// <summary>
        /// Moving into the merge list also leaves the model and storage untouched; AllMergeAccounts
        /// later reads these names from the active collection.
        /// </summary>
        private void cmdMergeDown_Click(object sender, EventArgs e)
        {
            if (lvSelectedItems.SelectedItems.Count < 1)
                return;

            ListViewItem selItem = lvSelectedItems.SelectedItems[0];
            lvSelectedItems.Items.Remove(selItem);
            lvMergeItems.Items.Add(selItem);
            lvMergeItems.Select();
            EnableControls();
        }

        /// <summary>
        /// Passes "None", which tells SelectedAccounts to read the merge item from the active
        /// collection.
        /// </summary>
        private void lvMergeItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                lvMergeItemsSelectedIndex = e.ItemIndex;
                lvAvailableItemsSelectedIndex = null;
                lvSelectedItemsSelectedIndex = null;
                CleanSelectedItem();
                CleanArchivedSelectedItem();
                SelectedAccounts(e, "None");
            }
            else
            {
                lvMergeItemsSelectedIndex = null;
                _txtName.Text = "";
                CleanDataGridView();
                _txtName.Text = string.Empty;
            }
            EnableControls();
        }

        /// <summary>
        /// Rebuilds the archived collection from the archived list view, in display order, by
        /// looking up each item's text in the archived model, then stores it. A name missing from
        /// the model adds a null entry, and duplicate names resolve to the first match.
        /// </summary>
        private void SaveFileData()
        {
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(_pathProfiles);
            
            if (this._profiless != null)
            {
                var list = new ListOfAllocationProfiles();
                list.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();
                foreach (ListViewItem item in lvAvailableItems.Items)
                    list.AllocationProfile.Add(_profilessArchived.AllocationProfile.FirstOrDefault(n => n.name == item.Text));
                if (_ddlInformation.SelectedIndex == 0)
                {
                    var serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                    using (var fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                    {
                        serializer.Serialize(fs, list);
                    }
                }
                else
                    AddDataToTheServer<ListOfAllocationProfiles>(list, true);
            }
            else
                if (this._groupss != null)
            {
                var list = new ListOfGroups();
                list.Group = new List<ListOfGroupsGroup>();
                foreach (ListViewItem item in lvAvailableItems.Items)
                    list.Group.Add(_groupssArchived.Group.FirstOrDefault(n => n.name == item.Text));
                if (_ddlInformation.SelectedIndex == 0)
                {
                    var serializer = new XmlSerializer(typeof(ListOfGroups));
                    using (var fs = new FileStream(Path.Combine(_pathProfiles, "groups.xml"), FileMode.Create))
                    {
                        serializer.Serialize(fs, list);
                    }
                }
                else
                    AddDataToTheServer<ListOfGroups>(list, false);
            }
        }

        /// <summary>
        /// For every item now shown in the archived list that is still found in the active model,
        /// appends that entry to the archived model, then removes it from the active one. Items
        /// already archived are not in the active model, so nothing changes for them. The active
        /// collection is then pushed to the data feed.
        /// </summary>
        private void RemoveData()
        {
            if (this._profiless != null)
            {
                foreach (ListViewItem item in lvAvailableItems.Items)
                {
                    if (_profiless.AllocationProfile.FirstOrDefault(n => n.name == item.Text) != null)
                        _profilessArchived.AllocationProfile.Add(_profiless.AllocationProfile.FirstOrDefault(n => n.name == item.Text));
                    _profiless.AllocationProfile.Remove(_profiless.AllocationProfile.FirstOrDefault(n => n.name == item.Text));
                }
                _instance.UpdateAccountsProfilesGroups(_profiless);
            }
            else
                 if (this._groupss != null)
            {
                foreach (ListViewItem item in lvAvailableItems.Items)
                {
                    if (_groupss.Group.FirstOrDefault(n => n.name == item.Text) != null)
                        _groupssArchived.Group.Add(_groupss.Group.FirstOrDefault(n => n.name == item.Text));
                    _groupss.Group.Remove(_groupss.Group.FirstOrDefault(n => n.name == item.Text));
                }
                _instance.UpdateAccountsProfilesGroups(_groupss);
            }
        }

        /// <summary>
        /// Does the reverse of RemoveData. Reloads the whole stored collection, from profiles.xml
        /// or groups.xml in file mode or from the service otherwise. Each active list item that is
        /// missing from the active model but present in the stored collection is dropped from the
        /// archived model, and the stored object is added to the active model. The added object
        /// comes from the freshly read data, so it is a separate instance from the archived entry.
        /// </summary>
        private void AddData()
        {
            if (this._profiless != null)
            {
                var serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                ListOfAllocationProfiles list;
                if (_ddlInformation.SelectedIndex == 0)
                {
                    using (var fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.OpenOrCreate))
                    {
                        list = (ListOfAllocationProfiles)serializer.Deserialize(fs);
                    }
                }
                else
                {
                    byte[] buffer = null;
                    using (var fService = new Service())
                    {
                        buffer = fService.GetIBPortfolios(frmMain.GInstance.UserDataBaseName);
                    }
                    // A null buffer from the service is treated as an empty collection, so nothing
                    // is moved.
                    if (buffer != null)
                    {
                        using (var fs = new MemoryStream(buffer))
                        {
                            fs.Position = 0;
                            XmlSerializer mySerializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                            list = (ListOfAllocationProfiles)mySerializer.Deserialize(fs);
                        }
                    }
                    else
                    {
                        list = new ListOfAllocationProfiles();
                        list.AllocationProfile = new System.Collections.Generic.List<ListOfAllocationProfilesAllocationProfile>();
                    }
                }
                foreach (ListViewItem item in lvSelectedItems.Items)
                    if (_profiless.AllocationProfile.FirstOrDefault(n => n.name == item.Text) == null && list.AllocationProfile.FirstOrDefault(n => n.name == item.Text) != null)
                    {
                        // Find returns null when the name is not in the archived model, and in
                        // that case nothing is removed.
                        _profilessArchived.AllocationProfile.Remove(_profilessArchived.AllocationProfile.Find(n => n.name == item.Text));
                        _profiless.AllocationProfile.Add(list.AllocationProfile.Find(n => n.name == item.Text));
                    }
                // Pushes the updated active collection to the shared data feed.
                _instance.UpdateAccountsProfilesGroups(_profiless);
            }
            else
                if (this._groupss != null)
            {
                var serializer = new XmlSerializer(typeof(ListOfGroups));
                ListOfGroups list;
                if (_ddlInformation.SelectedIndex == 0)
                {
                    using (var fs = new FileStream(Path.Combine(_pathProfiles, "groups.xml"), FileMode.OpenOrCreate))
                    {
                        list = (ListOfGroups)serializer.Deserialize(fs);
                    }
                }
                else
                {
                    byte[] buffer = null;
                    using (var fService = new Service())
                    {
                        buffer = fService.GetIBGroups(frmMain.GInstance.UserDataBaseName);
                    }
                    if (buffer != null)
                    {
                        using (var fs = new MemoryStream(buffer))
                        {
                            fs.Position = 0;
                            XmlSerializer mySerializer = new XmlSerializer(typeof(ListOfGroups));
                            list = (ListOfGroups)mySerializer.Deserialize(fs);
                        }
                    }
                    else
                    {
                        list = new ListOfGroups();
                        list.Group = new System.Collections.Generic.List<ListOfGroupsGroup>();
                    }
                }
                foreach (ListViewItem item in lvSelectedItems.Items)
                    if (_groupss.Group.FirstOrDefault(n => n.name == item.Text) == null && list.Group.FirstOrDefault(n => n.name == item.Text) != null)
                    {
                        _groupssArchived.Group.Remove(_groupssArchived.Group.Find(n => n.name == item.Text));
                        _groupss.Group.Add(list.Group.Find(n => n.name == item.Text));
                    }
                _instance.UpdateAccountsProfilesGroups(_groupss);
            }
        }

        #endregion

        #region Info from another sources

        /// <summary>
        /// Shows the chosen item in the host's controls. Clears the grid, puts the name in the text
        /// box, ticks clmnSelect in each row that matches one of the item's accounts, and sets the
        /// method controls. The list argument is "Active", "Archived" or "None" (the merge list)
        /// and picks which collection is read.
        /// </summary>
        private void SelectedAccounts(ListViewItemSelectionChangedEventArgs e, string list)
        {
                if (e.IsSelected)
                {
                  SelectProfile.Select = true;
                     CleanDataGridView();
                     _txtName.Text = e.Item.Text;
                    // When the item is missing from the collection its list implies, AddData() or
                    // RemoveData() runs first, bringing the models in line with the list views
                    // before the lookup.
                    if (_profiless != null)
                    {
                        ListOfAllocationProfiles listForProfile;
                        if (list == "Active")
                        {
                            listForProfile = _profiless;
                            if (_profiless.AllocationProfile.FirstOrDefault(n => n.name == e.Item.Text) == null)
                            {
                                AddData();
                            }
                        }
                        else if(list == "Archived")
                        {
                            listForProfile = _profilessArchived;
                            if (_profilessArchived.AllocationProfile.FirstOrDefault(n => n.name == e.Item.Text) == null)
                            {
                                RemoveData();
                            }
                        }
                        else
                        {
                            listForProfile = _profiless;
                        }
                        // Each allocation's acct is matched against clmnNumber. Every acct needs a
                        // matching grid row, because the row found is used directly.
                        listForProfile.AllocationProfile.FirstOrDefault(n => n.name == e.Item.Text).ListOfAllocations.Allocation.ForEach(al =>
                                 _dataGridView.Rows.FirstOrDefault(s => (string)s.Cells["clmnNumber"].Value == al.acct).Cells["clmnSelect"].Value = true
                 );
                        // Types 1 to 4 map to the percent, ratio, units and amount checkboxes; any
                        // other type changes none of them. Setting Checked to false and then true
                        // makes the box change state even if it was already checked, so its change
                        // notification fires every time.
                        switch (listForProfile.AllocationProfile.Find(n => n.name == e.Item.Text).type)
                        {
                            case 1:
                                _chProcent.Checked = false;
                                _chProcent.Checked = true;
                                break;
                            case 2:
                                _chRatio.Checked = false;
                                _chRatio.Checked = true;
                                break;
                            case 3:
                                _chUnits.Checked = false;
                                _chUnits.Checked = true;
                                break;
                            case 4:
                                _chAmount.Checked = false;
                                _chAmount.Checked = true;
                                break;
                        }
                    }
                    else if (_groupss != null)
                    {
                        ListOfGroups listForGroup;
                        if (list == "Active")
                        {
                            listForGroup = _groupss;
                            if (_groupss.Group.FirstOrDefault(n => n.name == e.Item.Text) == null)
                            {
                                AddData();
                            }
                        }
                        else if (list == "None")
                        {
                            // Merge items stay in the active collection, so they are looked up there.
                            listForGroup = _groupss;
                        }
                        else
                        {
                            // Any other list reads the archived groups.
                            listForGroup = _groupssArchived;
                            if (_groupssArchived.Group.FirstOrDefault(n => n.name == e.Item.Text) == null)
                            {
                                RemoveData();
                            }
                        }
                        // Group accounts are plain strings matched against clmnAlias rather than
                        // clmnNumber.
                        listForGroup.Group.Find(n => n.name == e.Item.Text).ListOfAccts.String.ForEach(al =>
                                 _dataGridView.Rows.FirstOrDefault(s => (string)s.Cells["clmnAlias"].Value == al).Cells["clmnSelect"].Value = true
                 );
                        // defaultMethod maps to combo indexes 0, 1 and 2; any other value leaves
                        // the combo as it was.
                        string method = listForGroup.Group.Find(n => n.name == e.Item.Text).defaultMethod;
                        switch (method)
                        {
                            case "AvailableEquity":
                                _cmbMethod.SelectedIndex = 0;
                                break;
                            case "NetLiq":
                                _cmbMethod.SelectedIndex = 1;
                                break;
                            case "Equal":
                                _cmbMethod.SelectedIndex = 2;
                                break;
                        }
                    }

                }
                else
                {
                    CleanDataGridView();
                    _txtName.Text = string.Empty;
                }
                
            
        }

        #endregion

        #region Utilities

        /// <summary>
        /// For every row, unticks clmnSelect and zeroes the four amount columns, then clears the
        /// name box.
        /// </summary>
        private void CleanDataGridView()
        {
            for (int i = 0; i < _dataGridView.Rows.Count; i++)
            {
                _dataGridView.Rows[i].Cells["clmnSelect"].Value = false;
                _dataGridView.Rows[i].Cells["clmnProcent"].Value = 0;
                _dataGridView.Rows[i].Cells["clmnRatio"].Value = 0;
                _dataGridView.Rows[i].Cells["clmnAmount"].Value = 0;
                _dataGridView.Rows[i].Cells["clmnUntits"].Value = 0;
            }
            _txtName.Text = string.Empty;
        }

        /// <summary>
        /// Clearing a selection raises that list's deselect event, which also nulls its index field
        /// and empties the grid.
        /// </summary>
        public void CleanAllSelectedItems()
        {
            lvAvailableItems.SelectedItems.Clear();
            lvSelectedItems.SelectedItems.Clear();
        }

        public void CleanSelectedItem()
        {
            lvSelectedItems.SelectedItems.Clear();
        }

        public void CleanArchivedSelectedItem()
        {
            lvAvailableItems.SelectedItems.Clear();
        }

        public void CleanMergeSelectedItem()
        {
            lvMergeItems.SelectedItems.Clear();
        }
        #endregion

        /// <summary>
        /// Hands off to the callback from AddVisuals; no list or model is changed here.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            _delete();
        }

        /// <summary>
        /// Copies the selected item into the opposite list under its name plus "Copy". Archived
        /// items are copied to active, and active items to archived. Example: archived "Main"
        /// becomes active "MainCopy", and copying "MainCopy" gives "MainCopyCopy". The archived
        /// selection is checked first, though the selection handlers normally leave only one list
        /// selected.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (lvAvailableItems.SelectedItems.Count > 0)
            {
                ListViewItem item = lvAvailableItems.SelectedItems[0].DeepCopy();
                item.Text = item.Text + "Copy";
                lvSelectedItems.Items.Add(item);
                if (_profiless != null)
                {
                    // The archived entry is taken by the item's position, so this relies on the
                    // archived list view and _profilessArchived being in the same order.
                    ListOfAllocationProfilesAllocationProfile profile = _profilessArchived.AllocationProfile[(lvAvailableItems.Items.IndexOf(lvAvailableItems.SelectedItems[0]))].DeepCopy();
                    profile.name = profile.name + "Copy";
                    _profiless.AllocationProfile.Add(profile);
                    // Only the data feed is updated here; no file or server write follows.
                    _instance.UpdateAccountsProfilesGroups(_profiless);
                }
                else
                if (_groupss != null)
                {
                    // Same position-based lookup for groups, relying on the archived list view and
                    // _groupssArchived sharing one order.
                    ListOfGroupsGroup group = _groupssArchived.Group[(lvAvailableItems.Items.IndexOf(lvAvailableItems.SelectedItems[0]))].DeepCopy();
                    group.name = group.name + "Copy";
                    _groupss.Group.Add(group);
                    _instance.UpdateAccountsProfilesGroups(_groupss);
                }
            }
            else if (lvSelectedItems.SelectedItems.Count > 0)
            {
                ListViewItem item = lvSelectedItems.SelectedItems[0].DeepCopy();
                item.Text = item.Text + "Copy";
                lvAvailableItems.Items.Add(item);
                if (_profiless != null)
                {
                    // Found by name in the active model; with duplicate names, the first match is
                    // copied.
                    ListOfAllocationProfilesAllocationProfile profile = _profiless.AllocationProfile.Find(n => n.name == lvSelectedItems.SelectedItems[0].Text).DeepCopy();
                    profile.name = profile.name + "Copy";
                    _profilessArchived.AllocationProfile.Add(profile);

                    // Index 0 writes the whole archived collection to the file and index 1 uploads
                    // it; any other index stores nothing.
                    if (_ddlInformation.SelectedIndex == 0)
                    {
                        var serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                        using (var fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                        {
                            serializer.Serialize(fs, _profilessArchived);
                        }
                    }
                    else if(_ddlInformation.SelectedIndex == 1)
                        AddDataToTheServer<ListOfAllocationProfiles>(_profilessArchived, true);
                }
                else
                if (_groupss != null)
                {
                    // Found by name in the active groups; the renamed copy joins the archived
                    // groups, which are then stored the same way as profiles.
                    ListOfGroupsGroup group = _groupss.Group.Find(n => n.name == lvSelectedItems.SelectedItems[0].Text).DeepCopy();
                    group.name = group.name + "Copy";
                    _groupssArchived.Group.Add(group);
                    if (_ddlInformation.SelectedIndex == 0)
                    {
                        var serializer = new XmlSerializer(typeof(ListOfGroups));
                        using (var fs = new FileStream(Path.Combine(_pathProfiles, "groups.xml"), FileMode.Create))
                        {
                            serializer.Serialize(fs, _groupssArchived);
                        }
                    }
                    else if(_ddlInformation.SelectedIndex == 1)
                        AddDataToTheServer<ListOfGroups>(_groupssArchived, false);
                }
            }
        }
    }
}
