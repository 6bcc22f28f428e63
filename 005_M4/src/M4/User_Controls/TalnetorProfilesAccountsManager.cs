/*
 * Manages two matching collections of allocation profiles or account groups: an active list shown
 * in lvSelectedItems, an archived list shown in lvAvailableItems, and a merge list holding entries
 * taken from the active side. The host calls AddVisuals to supply the name box, information
 * drop-down and delete callback, then calls AddData(object, object) to load both lists. Whichever
 * of the profile or group fields is non-null then sets the mode for later methods, and profiles
 * take precedence if both are set. Button handlers first move list view items, then call AddData()
 * or RemoveData() to move the matching model objects, and call SaveFileData to store the archived
 * side. Changes to the active model list are pushed to the data feed singleton, and the three
 * selection handlers recompute the button states through EnableControls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using M4.Trading.Forms;
using M4.Common;
using M4.FormulasService;
using M4.Data_Feed.InteractiveBroker;

namespace M4.User_Controls
{
    public partial class TalnetorProfilesAccountsManager : UserControl
    {
        #region attributes
        /// <summary>
        /// Set by AddVisuals from its selectProfile argument and exposed to the host.
        /// </summary>
        public SelectProfile SelectProfile { get; set; }
        private ListOfAccountAliases _accountss;
        /// <summary>
        /// Active groups, set by AddData(object, object) when the active data is a ListOfGroups;
        /// later methods test _profiless first, so this is used only when no profile list was
        /// loaded.
        /// </summary>
        private ListOfGroups _groupss;
        /// <summary>
        /// Active allocation profiles, in lvSelectedItems order right after loading; when this is
        /// non-null, later methods work in profile mode.
        /// </summary>
        private ListOfAllocationProfiles _profiless;
        /// <summary>
        /// Archived groups backing lvAvailableItems; SaveFileData looks entries up here by name,
        /// and btnCopy looks them up by list position.
        /// </summary>
        private ListOfGroups _groupssArchived;
        /// <summary>
        /// Archived profiles backing lvAvailableItems; AddData(object, object) strips active
        /// entries from it, and RemoveData and AddData() move entries into and out of it.
        /// </summary>
        private ListOfAllocationProfiles _profilessArchived;
        /// <summary>
        /// Index of the selected item in each list, or null when that list has no selection; each
        /// selection handler nulls the other two, and EnableControls reads all three.
        /// </summary>
        private int? lvAvailableItemsSelectedIndex;
        private int? lvSelectedItemsSelectedIndex;
        private int? lvMergeItemsSelectedIndex;
        private RadGridView _dataGridView;
        private RadTextBox _txtName;
        private RadDropDownList _cmbMethod;
        private RadButton _btnDelete;
        private RadDropDownList _ddlInformation;
        /// <summary>
        /// Data feed singleton that receives the active list through UpdateAccountsProfilesGroups
        /// after each model change.
        /// </summary>
        InteractiveBrokerDataFeed _instance = InteractiveBrokerDataFeed.Instance;
        /// <summary>
        /// Folder holding profiles.xml and groups.xml when file storage is chosen; it is created on
        /// demand before writes.
        /// </summary>
        string _pathProfiles = PathConstants.Profiles;
        /// <summary>
        /// Delete action supplied by AddVisuals and run by btnDelete; this class removes nothing
        /// itself on delete.
        /// </summary>
        Action _delete;
        #endregion

        #region constructor
        public TalnetorProfilesAccountsManager()
        {
            InitializeComponent();
            // The merge box caption is fixed here; the other two captions come from TitleText.
            gbMergeItems.Text = "Merge Profiles";
        }
        #endregion

        #region events
        /// <summary>
        /// The first argument labels the active list and the second labels the archived list.
        /// </summary>
        public void TitleText(string ActiveTitleText, string AchivedTitleText)
        {
            gbSelectedItems.Text = ActiveTitleText;
            gbAvailableItems.Text = AchivedTitleText;
        }

        /// <summary>
        /// Must run before AddData(object, object) and before any list selection, because those
        /// paths dereference _txtName and _ddlInformation. Of its arguments, only the name box,
        /// SelectProfile, information drop-down and delete action are kept.
        /// </summary>
        public void AddVisuals(RadGridView View, RadTextBox TxtName,
            SelectProfile selectProfile, RadDropDownList ddlinformation, Action delete)
        {
            _txtName = TxtName;
            SelectProfile = selectProfile;
            _ddlInformation = ddlinformation;
            _delete = delete;
        }

        /// <summary>
        /// Each argument may be a ListOfAllocationProfiles or a ListOfGroups; an argument of any
        /// other type leaves its list view as it was.
        /// </summary>
        public void AddData(object Data, object DataArchived)
        {
            // When called off the UI thread, the method re-queues itself on the UI thread with
            // BeginInvoke and returns at once, so the caller does not wait for the lists to fill.
            if(this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    AddData(Data, DataArchived);
                } );
                return;
            }

            // Creates the folder up front, because the profile branch below may write profiles.xml
            // into it.
            if (!Directory.Exists(_pathProfiles))
            {
                Directory.CreateDirectory(_pathProfiles);
            }
           
            if (Data is ListOfAllocationProfiles)
            {
                // BeginUpdate and EndUpdate stop repainting while the list is rebuilt. Each item
                // keeps its model in Tag and shows the name as its text and tooltip.
                lvSelectedItems.BeginUpdate();
                lvSelectedItems.Items.Clear();

                // The cast keeps a reference to the caller's list, so later moves edit that same
                // object.
                _profiless = (ListOfAllocationProfiles)Data;
                foreach (ListOfAllocationProfilesAllocationProfile profile in _profiless.AllocationProfile)
                {
                    ListViewItem item = new ListViewItem(profile.name) { Tag = profile, ToolTipText = profile.name };
                    lvSelectedItems.Items.Add(item);
                }

                lvSelectedItems.EndUpdate();
            }
            else if (Data is ListOfGroups)
            {
                lvSelectedItems.BeginUpdate();
                lvSelectedItems.Items.Clear();

                _groupss = (ListOfGroups)Data;
                foreach (ListOfGroupsGroup group in _groupss.Group)
                {
                    ListViewItem item = new ListViewItem(group.name) { Tag = group, ToolTipText = group.name };
                    lvSelectedItems.Items.Add(item);
                }

                lvSelectedItems.EndUpdate();
            }

            // Only the profile branch filters and stores the archived data; the group branch below
            // only displays it.
            if (DataArchived is ListOfAllocationProfiles)
            {
                lvAvailableItems.Items.Clear();

                _profilessArchived = (ListOfAllocationProfiles)DataArchived;        

                // Removes from the archived list each active profile that List.Remove finds equal,
                // so one entry does not appear in both lists. This reads _profiless, so the active
                // data must have been a profile list in this call or an earlier one.
                _profiless.AllocationProfile.ForEach(profile => _profilessArchived.AllocationProfile.Remove(profile));

                // Index 0 of the information drop-down selects local file storage; any other index
                // sends the list to the web service.
                if (_ddlInformation.SelectedIndex == 0)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                    // FileMode.Create truncates any existing profiles.xml, so the file holds
                    // exactly the filtered archived list.
                    using (var fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                    {
                        serializer.Serialize(fs, _profilessArchived);
                    }
                }
                else
                {
                    AddDataToTheServer(_profilessArchived, true);
                }
                // The archived view is filled from the filtered list after that list has been
                // stored.
                foreach(ListOfAllocationProfilesAllocationProfile profileArchived in _profilessArchived.AllocationProfile)
                {
                    ListViewItem item = new ListViewItem(profileArchived.name) { Tag = profileArchived, ToolTipText = profileArchived.name };
                    lvAvailableItems.Items.Add(item);
                }
            }
            else if (DataArchived is ListOfGroups)
            {
                // Groups are shown as given, with no filtering against the active list and no
                // write.
                lvAvailableItems.Items.Clear();
                _groupssArchived = (ListOfGroups)DataArchived;
                foreach (ListOfGroupsGroup group in _groupssArchived.Group)
                {
                    ListViewItem item = new ListViewItem(group.name) { Tag = group, ToolTipText = group.name };
                    lvAvailableItems.Items.Add(item);
                }                
            }
        }

        /// <summary>
        /// Serializes the list as XML of type T and sends the bytes to the web service; isProfiles
        /// tells the service whether the bytes hold profiles or groups.
        /// </summary>
        private void AddDataToTheServer<T>(T list, bool isProfiles)
        {
            byte[] data = null;
            using (MemoryStream memStream = new MemoryStream())
            {
                // A serialization failure is caught and ignored, and whatever bytes were written
                // before it, possibly none, are still sent.
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(memStream, list);
                }
                catch (Exception) { }
                // Rewinds the stream so that Read copies from the start; Length covers everything
                // that was written.
                memStream.Position = 0;
                data = new byte[memStream.Length];
                memStream.Read(data, 0, (int)memStream.Length);
                using (Service wservice = new Service())
                {
                    // An empty string means the save succeeded; any other text is shown to the
                    // user as an error dialog, and no exception is thrown.
                    string error = wservice.SaveIBGroupsOrProfiles(frmMain.GInstance.UserDataBaseName, data, isProfiles);
                    if (error != "")
                    {
                        RadMessageBox.Show(error, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the text of the selected active item, otherwise that of the selected merge item,
        /// otherwise an empty string; the active list wins when both have a selection.
        /// </summary>
        public string SelectedItem()
        {
            if (lvSelectedItems.SelectedItems.Count != 0)
            {
                return lvSelectedItems.SelectedItems[0].Text;
            }
            else if (lvMergeItems.SelectedItems.Count != 0)
            {
                return lvMergeItems.SelectedItems[0].Text;
            }
            else 
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the selected archived item's text, or an empty string when nothing is selected
        /// there.
        /// </summary>
        public string SelectedArchivedItem()
        {
            if (lvAvailableItems.SelectedItems.Count != 0)
            {
                return lvAvailableItems.SelectedItems[0].Text;
            }
            return "";
        }

        /// <summary>
        /// Returns deep copies of the active profiles named in the merge list, in merge-list order;
        /// it looks only in _profiless, so it serves profile mode.
        /// </summary>
        public List<ListOfAllocationProfilesAllocationProfile> AllMergeAccounts()
        {
            List<ListOfAllocationProfilesAllocationProfile> listOfProfiles = new List<ListOfAllocationProfilesAllocationProfile>();
            foreach (ListViewItem item in lvMergeItems.Items)
            {
                listOfProfiles.Add(_profiless.AllocationProfile.FirstOrDefault(x => x.name == item.Text).DeepCopy());
            }
            return listOfProfiles;
        }
        #endregion events

        #region controls    
        /// <summary>
        /// Moves the selected archived item to the active list view, then updates the models and
        /// storage.
        /// </summary>
        private void cmdSingleRight_Click(object sender, EventArgs e)
        {
            if (lvAvailableItems.SelectedItems.Count >= 1)
            {
                ListViewItem item = lvAvailableItems.SelectedItems[0];
                lvAvailableItems.Items.Remove(item);
                lvSelectedItems.Items.Add(item);
                lvSelectedItems.Select();
                EnableControls();

                // In file mode AddData reads the stored archived list to find the moved item's
                // model by name, so it has to run before SaveFileData rewrites that list without
                // the item.
                AddData();
                SaveFileData();
            }
        }

        private void cmdSingleLeft_Click(object sender, EventArgs e)
        {
            if (lvSelectedItems.SelectedItems.Count >= 1)
            {
                ListViewItem item = lvSelectedItems.SelectedItems[0];
                lvSelectedItems.Items.Remove(item);
                lvAvailableItems.Items.Add(item);

                // RemoveData must come first: SaveFileData looks up each archived name in the
                // archived model list, and the moved item's model is there only after RemoveData
                // adds it.
                RemoveData();
                SaveFileData();

                lvAvailableItems.Select();
                EnableControls();
            }
        }

        /// <summary>
        /// Always taking item 0 means no entry is skipped as the list shrinks; the loop ends when
        /// the archived view is empty, and AddData then moves every matching model across.
        /// </summary>
        private void cmdAllRight_Click(object sender, EventArgs e)
        {
            while (lvAvailableItems.Items.Count > 0)
            {
                ListViewItem item = lvAvailableItems.Items[0];
                lvAvailableItems.Items.Remove(item);
                lvSelectedItems.Items.Add(item);
            }
            lvSelectedItems.Select();
            EnableControls();

            AddData();
            SaveFileData();
        }

        /// <summary>
        /// Same pattern toward the archived side; RemoveData then archives every active model whose
        /// name now appears in lvAvailableItems.
        /// </summary>
        private void cmdAllLeft_Click(object sender, EventArgs e)
        {
            while (lvSelectedItems.Items.Count > 0)
            {
                ListViewItem item = lvSelectedItems.Items[0];
                lvSelectedItems.Items.Remove(item);
                lvAvailableItems.Items.Add(item);
            }
            lvAvailableItems.Select();

            EnableControls();

            RemoveData();
            SaveFileData();
        }

        /// <summary>
        /// Reorders only the active list view; the model list and storage keep their order. For
        /// example, the item at index 2 is removed and reinserted at 1. EnableControls enables this
        /// button only for a selected item past index 0, which keeps index - 1 in range.
        /// </summary>
        private void cmdUp_Click(object sender, EventArgs e)
        {
            ListViewItem item = lvSelectedItems.SelectedItems[0];
            int index = item.Index;
            lvSelectedItems.Items.Remove(item);
            lvSelectedItems.Items.Insert(index - 1, item);
            lvSelectedItems.Select();
        }

        /// <summary>
        /// Mirror of cmdUp_Click: with four items, the item at index 1 is reinserted at index 2.
        /// The button is enabled only for an item before the last one, so index + 1 stays within
        /// the list.
        /// </summary>
        private void cmdDown_Click(object sender, EventArgs e)
        {
            ListViewItem item =lvSelectedItems.SelectedItems[0];
            int index = item.Index;
            lvSelectedItems.Items.Remove(item);
            lvSelectedItems.Items.Insert(index + 1, item);
            lvSelectedItems.Select();
        }

        /// <summary>
        /// On selection, this records the index, clears the other two lists' selections and fills
        /// the name box through SelectedAccounts; on deselection, it nulls the index and empties
        /// the name box.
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
                SelectedAccounts(e, "Active");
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
        /// Same pattern as the active list handler, tagged Archived so that SelectedAccounts can
        /// pull a missing model into the archived list.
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
        /// Recomputes every button from the three recorded indexes and the list counts; it is
        /// called after each selection change and each move.
        /// </summary>
        private void EnableControls()
        {
            // A single move needs a selection on its source side; a move-all needs a non-empty
            // source list.
            cmdSingleLeft.Enabled = lvSelectedItemsSelectedIndex == null ? false : true;
            cmdSingleRight.Enabled = lvAvailableItemsSelectedIndex == null ? false : true;
            cmdAllLeft.Enabled = lvSelectedItems.Items.Count == 0 ? false : true;
            cmdAllRight.Enabled = lvAvailableItems.Items.Count == 0 ? false : true;
            // Up needs the selected item past index 0 and Down needs it before the last index:
            // with three items and index 2 selected, Up is enabled and Down is not.
            cmdUp.Enabled =
               lvSelectedItems.SelectedItems.Count > 0 &&
               lvSelectedItemsSelectedIndex != null &&
               lvSelectedItems.SelectedItems[0].Index > 0;
            cmdDown.Enabled =
               lvSelectedItems.SelectedItems.Count > 0 &&
               lvSelectedItemsSelectedIndex != null &&
               lvSelectedItems.SelectedItems[0].Index < lvSelectedItems.Items.Count - 1;

            // Merge up needs a merge selection and merge down needs an active one, matching the
            // list each handler takes its item from.
            cmdMergeUp.Enabled = lvMergeItemsSelectedIndex == null ? false : true;
            cmdMergeDown.Enabled = lvSelectedItemsSelectedIndex == null ? false : true;

            // Delete and Copy need a selection in the active or the archived list; a merge
            // selection alone leaves both disabled.
            btnDelete.Enabled = lvSelectedItemsSelectedIndex == null && lvAvailableItemsSelectedIndex == null ? false : true;
            btnCopy.Enabled = lvSelectedItemsSelectedIndex == null && lvAvailableItemsSelectedIndex == null ? false : true;
        }

        /// <summary>
        /// Moves the selected merge item back to the active list view; merge moves change only the
        /// list views, not the models or storage.
        /// </summary>
        private void cmdMergeUp_Click(object sender, EventArgs e)
        {
            if (lvMergeItems.SelectedItems.Count >= 1)
            {
                ListViewItem item = lvMergeItems.SelectedItems[0];
                lvMergeItems.Items.Remove(item);
                lvSelectedItems.Items.Add(item);
                lvSelectedItems.Select();
                EnableControls();
            }
        }

        /// <summary>
        /// Moves the selected active item into the merge list, whose names AllMergeAccounts reads
        /// later.
        /// </summary>
        private void cmdMergeDown_Click(object sender, EventArgs e)
        {
            if (lvSelectedItems.SelectedItems.Count >= 1)
            {
                ListViewItem item = lvSelectedItems.SelectedItems[0];
                lvSelectedItems.Items.Remove(item);
                lvMergeItems.Items.Add(item);
                lvMergeItems.Select();
                EnableControls();
            }
        }

        /// <summary>
        /// Same pattern as the other selection handlers; the None tag makes SelectedAccounts only
        /// fill the name box.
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
        /// Stores the archived side as currently shown: each name in lvAvailableItems, in view
        /// order, is mapped to its archived model, and the resulting list replaces the stored one.
        /// </summary>
        private void SaveFileData()
        {
            // CreateDirectory leaves an existing folder as it is, so no Exists check is needed
            // first.
            Directory.CreateDirectory(_pathProfiles);
            if (_profiless != null)
            {
                ListOfAllocationProfiles profiles = new ListOfAllocationProfiles();
                profiles.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();
                foreach (ListViewItem item in lvAvailableItems.Items)
                {
                    profiles.AllocationProfile.Add(_profilessArchived.AllocationProfile.FirstOrDefault(n => n.name == item.Text));
                }
                // Same storage switch as in AddData(object, object): index 0 writes the XML file
                // and any other index goes to the web service.
                if (_ddlInformation.SelectedIndex == 0)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                    using (var fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                    {
                        serializer.Serialize(fs, profiles);
                    }
                }
                else
                {
                    AddDataToTheServer(profiles, true);
                }
            }
            else if (_groupss != null)
            {
                ListOfGroups groups = new ListOfGroups();
                groups.Group = new List<ListOfGroupsGroup>();
                foreach (ListViewItem item in lvAvailableItems.Items)
                {
                    groups.Group.Add(_groupssArchived.Group.FirstOrDefault(n => n.name == item.Text));
                }
                if (_ddlInformation.SelectedIndex == 0)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ListOfGroups));
                    // groups.xml plays the same role for groups that profiles.xml plays for
                    // profiles.
                    using (var fs = new FileStream(Path.Combine(_pathProfiles, "groups.xml"), FileMode.Create))
                    {
                        serializer.Serialize(fs, groups);
                    }
                }
                else
                {
                    AddDataToTheServer(groups, false);
                }
            }
        }

        /// <summary>
        /// Moves into the archived model list every active model whose name appears in
        /// lvAvailableItems, then pushes the reduced active list to the data feed. An archived name
        /// with no active model is skipped, and the Remove of its null match leaves the list
        /// unchanged.
        /// </summary>
        private void RemoveData()
        {
            if (_profiless != null)
            {
                foreach (ListViewItem item in lvAvailableItems.Items)
                {
                    if (_profiless.AllocationProfile.FirstOrDefault(n => n.name == item.Text) != null)
                    {
                        _profilessArchived.AllocationProfile.Add(_profiless.AllocationProfile.FirstOrDefault(n => n.name == item.Text));
                    }
                    _profiless.AllocationProfile.Remove(_profiless.AllocationProfile.FirstOrDefault(n => n.name == item.Text));
                }
                _instance.UpdateAccountsProfilesGroups(_profiless);
            }
            else if (_groupss != null)
            {
                foreach (ListViewItem item in lvAvailableItems.Items)
                {
                    if (_groupss.Group.FirstOrDefault(n => n.name == item.Text) != null)
                    {
                        _groupssArchived.Group.Add(_groupss.Group.FirstOrDefault(n => n.name == item.Text));
                    }
                    _groupss.Group.Remove(_groupss.Group.FirstOrDefault(n => n.name == item.Text));
                }
                _instance.UpdateAccountsProfilesGroups(_groupss);
            }
        }

        /// <summary>
        /// Reverse of RemoveData: loads the stored archived list, then, for each name in
        /// lvSelectedItems that has no active model but is found in the loaded list, adds the
        /// loaded model to the active list and removes it from the archived one.
        /// </summary>
        private void AddData()
        {
            if (_profiless != null)
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                ListOfAllocationProfiles profiles;
                if (_ddlInformation.SelectedIndex == 0)
                {
                    // In file mode this reads the archived list last written by SaveFileData or
                    // AddData(object, object).
                    using (var stream = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.OpenOrCreate))
                    {
                        profiles = (ListOfAllocationProfiles)deserializer.Deserialize(stream);
                    }
                }
                else
                {
                    byte[] profilesBytes;
                    using (Service wservice = new Service())
                    {
                        // Server mode fetches the stored bytes for the current user database; a
                        // null result counts as an empty list.
                        profilesBytes = wservice.GetIBPortfolios(frmMain.GInstance.UserDataBaseName);
                    }
                    if (profilesBytes != null)
                    {
                        using (MemoryStream memStream = new MemoryStream(profilesBytes))
                        {
                            memStream.Position = 0;
                            XmlSerializer serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                            profiles = (ListOfAllocationProfiles)serializer.Deserialize(memStream);
                        }
                    }
                    else
                    {
                        profiles = new ListOfAllocationProfiles();
                        profiles.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();
                    }
                }

                // Only names missing from the active models are taken, so an item that already has
                // a model is not added twice.
                foreach (ListViewItem item in lvSelectedItems.Items)
                {
                    if (_profiless.AllocationProfile.FirstOrDefault(n => n.name == item.Text) == null
                        && profiles.AllocationProfile.FirstOrDefault(n => n.name == item.Text) != null)
                    {
                        // Removal passes the freshly deserialized instance, so List.Remove drops
                        // an archived entry only when it counts as equal to that object.
                        _profilessArchived.AllocationProfile.Remove(profiles.AllocationProfile.Find(n => n.name == item.Text));
                        _profiless.AllocationProfile.Add(profiles.AllocationProfile.Find(n => n.name == item.Text));

                    }

                }
                // The data feed receives the active list on every call, even when nothing moved.
                _instance.UpdateAccountsProfilesGroups(_profiless);
            }
            else if (_groupss != null)
            {
                // The group branch repeats the same steps, using groups.xml and GetIBGroups.
                XmlSerializer deserializer = new XmlSerializer(typeof(ListOfGroups));
                ListOfGroups groups;
                if (_ddlInformation.SelectedIndex == 0)
                {
                    using (var stream = new FileStream(Path.Combine(_pathProfiles, "groups.xml"), FileMode.OpenOrCreate))
                    {
                        groups = (ListOfGroups)deserializer.Deserialize(stream);
                    }
                }
                else
                {
                    byte[] groupsBytes;
                    using (Service wservice = new Service())
                    {
                        groupsBytes = wservice.GetIBGroups(frmMain.GInstance.UserDataBaseName);
                    }
                    if (groupsBytes != null)
                    {
                        using (MemoryStream memStream = new MemoryStream(groupsBytes))
                        {
                            memStream.Position = 0;
                            XmlSerializer serializer = new XmlSerializer(typeof(ListOfGroups));
                            groups = (ListOfGroups)serializer.Deserialize(memStream);
                        }
                    }
                    else
                    {
                        groups = new ListOfGroups();
                        groups.Group = new List<ListOfGroupsGroup>();
                    }
                }                    

                foreach (ListViewItem item in lvSelectedItems.Items)
                {
                    if (_groupss.Group.FirstOrDefault(n => n.name == item.Text) == null
                        && groups.Group.FirstOrDefault(n => n.name == item.Text) != null)
                    {
                        _groupssArchived.Group.Remove(groups.Group.Find(n => n.name == item.Text));
                        _groupss.Group.Add(groups.Group.Find(n => n.name == item.Text));
                    }
                }
                _instance.UpdateAccountsProfilesGroups(_groupss);
            }
        }
        #endregion

        #region methods support
        /// <summary>
        /// Fills the name box for a newly selected item and, in profile mode, puts its model on the
        /// matching side: an active name with no active model runs AddData, and an archived name
        /// with no archived model runs RemoveData. The None tag and group mode only set the text.
        /// </summary>
        private void SelectedAccounts(ListViewItemSelectionChangedEventArgs e, string list)
        {
            if (e.IsSelected)
            {
                CleanDataGridView();
                _txtName.Text = e.Item.Text;
                if (_profiless != null)
                {
                    if (list == "Active")
                    {
                        var selectedItem = _profiless.AllocationProfile.FirstOrDefault(n => n.name == e.Item.Text);
                        if (selectedItem == null)
                        {
                            AddData();
                        }
                    }
                    else if (list == "Archived")
                    {
                        var selectedItem = _profilessArchived.AllocationProfile.FirstOrDefault(n => n.name == e.Item.Text);
                        if (selectedItem == null)
                        {
                            RemoveData();
                        }
                    }
                }
            }
            else
            {
                CleanDataGridView();
                _txtName.Text = string.Empty;
            }
        }

        /// <summary>
        /// Only empties the name box; it does nothing else.
        /// </summary>
        private void CleanDataGridView()
        {
            _txtName.Text = string.Empty;
        }

        /// <summary>
        /// Clears the archived and active selections and leaves any merge-list selection in place.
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
   
        /// <summary>
        /// Runs the action the host supplied; AddVisuals must have set it.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            _delete();
        }

        /// <summary>
        /// Copies the selected entry to the opposite side with Copy appended to its name, so Alpha
        /// becomes AlphaCopy; a selection in the archived list is handled first.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (lvAvailableItems.SelectedItems.Count > 0)
            {
                // The archived-to-active copy finds its model by the item's position in
                // lvAvailableItems, so the view and the archived model list must be in the same
                // order; it updates the data feed but writes no storage.
                ListViewItem item = lvAvailableItems.SelectedItems[0].DeepCopy();
                item.Text = item.Text + "Copy";
                lvSelectedItems.Items.Add(item);
                if (_profiless != null)
                {
                    ListOfAllocationProfilesAllocationProfile profile = _profilessArchived.AllocationProfile[lvAvailableItems.Items.IndexOf(lvAvailableItems.SelectedItems[0])].DeepCopy();
                    profile.name = profile.name + "Copy";
                    _profiless.AllocationProfile.Add(profile);
                    _instance.UpdateAccountsProfilesGroups(_profiless);
                }
                else if (_groupss != null)
                {
                    ListOfGroupsGroup group = _groupssArchived.Group[lvAvailableItems.Items.IndexOf(lvAvailableItems.SelectedItems[0])].DeepCopy();
                    group.name = group.name + "Copy";
                    _groupss.Group.Add(group);
                    _instance.UpdateAccountsProfilesGroups(_groupss);
                }
            }
            else if (lvSelectedItems.SelectedItems.Count > 0)
            {
                // The active-to-archived copy finds its model by name and stores the whole
                // archived list: index 0 rewrites the XML file, index 1 calls the web service, and
                // any other index stores nothing.
                ListViewItem item = lvSelectedItems.SelectedItems[0].DeepCopy();
                item.Text = item.Text + "Copy";
                lvAvailableItems.Items.Add(item);
                if (_profiless != null)
                {
                    ListOfAllocationProfilesAllocationProfile profile = _profiless.AllocationProfile.FirstOrDefault(n => n.name == lvSelectedItems.SelectedItems[0].Text).DeepCopy();
                    profile.name = profile.name + "Copy";
                    _profilessArchived.AllocationProfile.Add(profile);
                    if (_ddlInformation.SelectedIndex == 0)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                        using (var fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                        {
                            serializer.Serialize(fs, _profilessArchived);
                        }

                    }
                    else if (_ddlInformation.SelectedIndex == 1)
                    {
                        AddDataToTheServer(_profilessArchived, true);
                    }
                }
                else if (_groupss != null)
                {
                    ListOfGroupsGroup group = _groupss.Group.FirstOrDefault(n => n.name == lvSelectedItems.SelectedItems[0].Text).DeepCopy();
                    group.name = group.name + "Copy";
                    _groupssArchived.Group.Add(group);
                    if (_ddlInformation.SelectedIndex == 0)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ListOfGroups));
                        using (var fs = new FileStream(Path.Combine(_pathProfiles, "groups.xml"), FileMode.Create))
                        {
                            serializer.Serialize(fs, _groupssArchived);
                        }

                    }
                    else if (_ddlInformation.SelectedIndex == 1)
                    {
                        AddDataToTheServer(_groupssArchived, false);
                    }
                }
            }
        }
        #endregion
    }
}
