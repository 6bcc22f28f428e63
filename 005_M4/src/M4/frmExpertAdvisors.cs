/*
 * Shows a list of expert advisors with check boxes that mark which ones the IExpertAdvisorClient
 * currently runs, either for the whole chart or for the symbol picked in the combo. The user can
 * arrange advisors in named groups with a right-click menu and drag-and-drop, and can edit or
 * delete an advisor through button cells. The constructor loads the saved group map, lists the
 * advisors into those groups and then fills the symbols. Apply replaces the client's advisors with
 * the checked set. Closing the form writes the group map back to disk. The group map and the
 * list's groups are shared state that each handler changes together.
 */
using M4.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CommonObjects;
using CsvHelper;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using System.IO;
using System.Drawing;
using CutomUI;

namespace M4
{
    /// <summary>
    /// Dialog over a list of expert advisors sorted into named groups. Group membership is held
    /// twice: in GroupsRelations (group name → advisor names) and in the list's groups. Every
    /// change has to update both, and the map is saved to GroupsRelationsFile under
    /// PathConstants.MyDocuments.
    /// </summary>
    public class frmExpertAdvisors : RadForm
    {
        /// <summary>
        /// Both GetGroupsRelations and SaveGroupsRelations combine this name with
        /// PathConstants.MyDocuments, so changing it leaves any file already saved under the old
        /// name unread.
        /// </summary>
        public const string GroupsRelationsFile = "EAGroupsRelations.grf";

        /// <summary>
        /// Each entry also becomes the Tag of its list item. After an add, edit or delete the field
        /// is replaced with frmMain.GInstance.ExpertAdvisors rather than changed in place.
        /// </summary>
        private List<ItemWrapper> _expertAdvisors;
        /// <summary>
        /// Set once in InitGroups. Because Default can be neither renamed nor deleted, this stays
        /// the same object the list holds for Default.
        /// </summary>
        private ListViewDataItemGroup _defaultGroup;
        /// <summary>
        /// May be null. In that case Apply is disabled, ApplyToChart returns at once and
        /// ListExpertAdvisors leaves every item unchecked.
        /// </summary>
        private readonly IExpertAdvisorClient _client;

        private System.ComponentModel.IContainer components = null;
        private RadButton cmdCancel;
        private CutomUI.Line nLineControl1;
        private RadButton cmdApply;
        private RadCheckedListBox lstEAs;
        private RadLabel nRichTextLabelEA;
        private RadButton cmdScripts;
        private RadButton btnAddNewEa;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private RadScrollablePanel radScrollablePanel1;
        private RadContextMenu groupsMenu;
        private RadMenuItem mnuAddGroup;
        private RadMenuItem mnuEditGroup;
        private RadMenuItem mnuDeleteGroup;
        private RadDropDownList cmbSymbols;

        /// <summary>
        /// Key order matters, because the file is written in enumeration order and
        /// LoadGroupsRelations creates groups in that order. Both LoadGroupsRelations and a group
        /// drag swap in a new dictionary, so never keep a reference to the old one.
        /// </summary>
        private Dictionary<string, List<string>> GroupsRelations = new Dictionary<string, List<string>>();

        /// <summary>
        /// The advisor list is stored as passed, and client may be null. The rest of the form reads
        /// the list only through ListExpertAdvisors and the edit and delete paths.
        /// </summary>
        public frmExpertAdvisors(List<ItemWrapper> expertAdvisors, IExpertAdvisorClient client)
        {
            InitializeComponent();

            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            this.Icon = IconHelper.ProgramIcon;
            this._expertAdvisors = expertAdvisors;
            this._client = client;
            
            // Order matters. InitGroups guarantees the "Default" key that ListExpertAdvisors
            // writes into. LoadSymbols runs last, so the first listing takes check states from the
            // single-symbol FindExpertAdvisor. Selecting the first symbol then recomputes them per
            // symbol.
            InitGroups();
            ListExpertAdvisors();

            LoadSymbols();
        }

        private void mnuEditGroup_Click(object sender, EventArgs e)
        {
            // The Tag is the group header set by lstEAs_ItemMouseDown on a right-click, which is
            // never the Default group.
            var group = (sender as RadMenuItem).Tag as ListViewDataItemGroup;

            if (group != null)
            {
                frmInputText txt = new frmInputText();
                string text = txt.GetText(group.Text, "Group Name", "Name");

                // A null result ends the rename with no change, and so does keeping the same name.
                if (text == null || text == group.Text) return;

                // With the default string comparer GroupsRelations is created with, "trend" and
                // "Trend" count as different names.
                if (GroupsRelations.ContainsKey(text))
                {
                    RadMessageBox.Show("Such group already exists!");
                    return;
                }

                // The name list is carried over under the new key before the header text changes.
                // That way the items keep their group when listed or saved again.
                var oldEA = GroupsRelations[group.Text];
                GroupsRelations.Remove(group.Text);
                GroupsRelations.Add(text, oldEA);
                group.Text = text;
            }
        }

        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            // The Tag is set only by a right-click on a non-Default header, so Default itself
            // never reaches this code.
            var group = (sender as RadMenuItem).Tag as ListViewDataItemGroup;

            if (group != null)
            {
                // The names are returned to Default in the relations before the items are moved in
                // the list.
                if (GroupsRelations.ContainsKey(group.Text) && GroupsRelations.ContainsKey("Default"))
                {
                    foreach (var eaName in GroupsRelations[group.Text])
                    {
                        GroupsRelations["Default"].Add(eaName);
                    }

                    GroupsRelations.Remove(group.Text);
                }

                var itemsCount = group.Items.Count;

                // Moving an item to Default takes it out of this group's Items, so index 0 always
                // points at the next remaining item. For that reason the count is read once
                // beforehand.
                for (int i = 0; i < itemsCount; i++)
                {
                    group.Items[0].Group = _defaultGroup;
                }

                // The header is removed only after its items have moved, so none of them is left
                // without a group.
                lstEAs.Groups.Remove(group);
            }
        }

        /// <summary>
        /// The new group starts empty. It is appended at the end of both the list and the
        /// dictionary, so the saved order matches what is shown.
        /// </summary>
        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            var txt = new frmInputText();
            string text = txt.GetText("Group", "Group Name", "Name");

            if (text == null) return;
            
            if (GroupsRelations.ContainsKey(text))
            {
                RadMessageBox.Show("Such group already exists!");
                return;
            }

            var group = new ListViewDataItemGroup(text);
            // The list group and the dictionary key are created together. The lookups in
            // DragDropService_PreviewDragDrop rely on every list group having a key.
            lstEAs.Groups.Add(group);
            GroupsRelations.Add(text, new List<string>());
        }

        private void DragDropService_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            // A drop with no hit target is left to the service. Past this check, a drag that is
            // neither an item nor a group header does nothing, because Handled is already set.
            if (e.HitTarget != null)
            {
                // Marked handled so the list's own drop logic does not also move the item. Both
                // the display and GroupsRelations are updated here.
                e.Handled = true;
                SimpleListViewVisualItem dragItem = e.DragInstance as SimpleListViewVisualItem;
                SimpleListViewGroupVisualItem groupVisualItem = e.DragInstance as SimpleListViewGroupVisualItem;
                SimpleListViewVisualItem hitItem = e.HitTarget as SimpleListViewVisualItem;
                // The item at the drop point is only a fallback. A hit on an item's visual element
                // takes priority in the next step.
                ListViewDataItem dropLocationItem = lstEAs.ListViewElement.ViewElement.GetItemAt(e.DropLocation);

                if (hitItem != null)
                    dropLocationItem = hitItem.Data;

                if (dragItem != null)
                {
                    var item = dragItem.Data;

                    // The old group name is read before item.Group is reassigned, because it is
                    // the key the name must be removed from.
                    string previousGroupName = item.Group.Text;
                    // A drop below the last row has no item under it and goes to the last group.
                    // Dropping onto a group header targets that group itself.
                    var dropGroupDataItem = dropLocationItem != null
                                            ? dropLocationItem as ListViewDataItemGroup ?? dropLocationItem.Group
                                            : lstEAs.Groups.LastOrDefault();

                    // A drop inside the item's own group does nothing, so items cannot be
                    // reordered within a group here.
                    if (dropGroupDataItem != null && previousGroupName != dropGroupDataItem.Text)
                    {
                        // Every group in the list has a key in GroupsRelations, because groups are
                        // only ever created together with a key (add, load, Default). These
                        // lookups depend on that.
                        GroupsRelations[previousGroupName].Remove(item.Text);
                        GroupsRelations[dropGroupDataItem.Text].Add(item.Text);
                        item.Group = dropGroupDataItem;
                    }
                }
                else if (groupVisualItem != null)
                {
                    // The header visual is not the data group, so the group is looked up by its
                    // header text.
                    var dragGroupDataItem = lstEAs.Groups.FirstOrDefault(g => g.Text == groupVisualItem.Text);
                    var dropGroupDataItem = dropLocationItem != null
                                            ? dropLocationItem as ListViewDataItemGroup ?? dropLocationItem.Group
                                            : lstEAs.Groups.LastOrDefault();

                    if (dropGroupDataItem != null
                        && groupVisualItem.Text != dropGroupDataItem.Text
                        && dragGroupDataItem != null)
                    {
                        // The index is read before the dragged group is removed. With groups A, B,
                        // C, dragging A onto C gives index 2 and then B, C, A. Dragging C onto A
                        // gives index 0 and then C, A, B.
                        int dropGroupIndex = lstEAs.Groups.IndexOf(dropGroupDataItem);
                        
                        lstEAs.Groups.Remove(dragGroupDataItem);
                        lstEAs.Groups.Insert(dropGroupIndex, dragGroupDataItem);

                        // The map is rebuilt in the list's new group order, so its enumeration,
                        // and therefore the saved file, follows what is shown. LoadGroupsRelations
                        // re-creates groups in that order. Keys with no group in the list are kept
                        // and appended at the end.
                        var orderedDictionary = lstEAs.Groups.Where(groupItem => GroupsRelations.ContainsKey(groupItem.Text))
                            .ToDictionary(groupItem => groupItem.Text, groupItem => GroupsRelations[groupItem.Text]);
                        
                        foreach (var key in GroupsRelations.Keys.Where(key => !orderedDictionary.ContainsKey(key)))
                        {
                            orderedDictionary.Add(key, GroupsRelations[key]);
                        }

                        GroupsRelations = orderedDictionary;
                    }
                }
            }
        }

        private void DragDropService_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            // Group headers are allowed to start a drag here. Item drags are left to the service's
            // own decision.
            if (e.DragInstance is SimpleListViewGroupVisualItem)
            {
                e.CanStart = true;
            } 
        }

        private void DragDropService_Starting(object sender, RadServiceStartingEventArgs e)
        {
        }
        
        #region Events
        private void lstEAs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The check and click handlers also call this directly with null arguments, so it may
            // rely only on SelectedItem. Apply is enabled only when a client exists.
            if (_client == null)
                cmdApply.Enabled = false;
            else
                cmdApply.Enabled = true;

            var item = lstEAs.SelectedItem;
            if (item == null)
                return;
            
            if (!(item.Tag is ItemWrapper))
                return;

            // The advisor's name, description, licence and scripts come from the ExpertAdvisor
            // unwrapped from the item's Tag, not from the list text.
            var ea = StoreSecurity.GetWrappedObject<ExpertAdvisor>((ItemWrapper) item.Tag);

            // The label is built as Telerik HTML-like markup: the name in bold, blank lines, then
            // the description.
            nRichTextLabelEA.Text = "<html><b>" + ea.Name + "</b><br/><br/><br/>";
            nRichTextLabelEA.Text += ea.Description;

            nRichTextLabelEA.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;

            // The hint follows the item's current check state, which is why both check and click
            // events re-run this method.
            if (item.CheckState == ToggleState.On)
                nRichTextLabelEA.Text += "<br/><br/><font=Verdana><size=8><color=Orange><i>Uncheck the box to <font=Verdana><size=8><color=red>remove this expert advisor from the selected chart.</i><br/>";
            else
                nRichTextLabelEA.Text += "<br/><br/><font=Verdana><size=8><color=Orange><i>Check the box to apply this expert advisor to the selected chart.</i><br/>";

            if (ea.IsPublic)
                nRichTextLabelEA.Text += "<font=Verdana><size=8><color=Red><b>This expert advisor is public. </b>";

            // Ownership is a substring test: the advisor's licence only has to occur somewhere in
            // the main form's licence key.
            if (ea.License != null && frmMain.LicenseKey.Contains(ea.License))
                nRichTextLabelEA.Text += "<font=Verdana><size=8><color=Blue> You are the owner of this expert advisor.";

            nRichTextLabelEA.Padding = new System.Windows.Forms.Padding(15, 25, 15, 15);
            // The scripts button appears only once an advisor has been shown. Edit and delete hide
            // it again when they clear the label.
            cmdScripts.Visible = true;
        }

        private void cmdApply_Click(object sender, EventArgs e)
        {
            // cmdApply carries DialogResult.Cancel and is the AcceptButton, so in a modal show the
            // form closes after this runs. FormClosing then saves the groups.
            ApplyToChart();
        }

        private void cmdScripts_Click(object sender, EventArgs e)
        {
            // The scripts viewer opens modally on the buy and sell scripts of the selected
            // advisor's unwrapped object.
            if (lstEAs.SelectedItem == null) return;
            var ea = StoreSecurity.GetWrappedObject<ExpertAdvisor>((ItemWrapper) lstEAs.SelectedItem.Tag);

            var frm = new frmExpertAdvisorScripts(ea.BuyScript, ea.SellScript);
            frm.ShowDialog(this);
        }

        private void btnAddNewEa_Click(object sender, EventArgs e)
        {
            // The list is reloaded whatever the editor's result. The new advisor's name is in no
            // group, so ListExpertAdvisors files it under Default, and check states are read again
            // from the client, which discards any check changes not yet applied.
            var frmEditExpert = new frmEditExpertAdvisor(_expertAdvisors);
            frmEditExpert.ShowDialog(this);

            frmMain.GInstance.LoadExpertAdvisors();
            _expertAdvisors = frmMain.GInstance.ExpertAdvisors;
            ListExpertAdvisors();
        }

        private void lstEAs_ItemCheckedChanged(object sender, ListViewItemEventArgs e)
        {
            // Re-runs the description refresh so the check/uncheck hint matches the new state.
            lstEAs_SelectedIndexChanged(null, null);
        }

        private void lstEAs_ItemMouseClick(object sender, ListViewItemEventArgs e)
        {
            lstEAs_SelectedIndexChanged(null, null);
        }

        private void lstEAs_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click on empty list space offers only Add Group.
            mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
            mnuEditGroup.Visibility = ElementVisibility.Collapsed;

            if (e.Button == MouseButtons.Right)
            {
                var point = MousePosition;
                groupsMenu.Show(point);
            }
        }

        private void lstEAs_ItemMouseDown(object sender, ListViewItemMouseEventArgs e)
        {
            // A right-click on an advisor row shows no menu. Only group headers open it.
            mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
            mnuEditGroup.Visibility = ElementVisibility.Collapsed;

            if (e.OriginalEventArgs.Button == MouseButtons.Right)
            {
                var point = MousePosition;
                var groupElement = e.Item as ListViewDataItemGroup;

                if (groupElement != null)
                {
                    // The Default group never gets the Edit and Delete tags or items, so it can
                    // never be renamed or deleted.
                    if (e.Item.Text != "Default")
                    {
                        mnuDeleteGroup.Tag = e.Item;
                        mnuEditGroup.Tag = e.Item;
                        mnuDeleteGroup.Visibility = ElementVisibility.Visible;
                        mnuEditGroup.Visibility = ElementVisibility.Visible;
                    }

                    groupsMenu.Show(point);
                }
            }
        }

        private void frmExpertAdvisors_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, Cancel included, so group changes are kept even when the
            // advisors are not applied.
            SaveGroupsRelations();
        }

        private void CmbSymbols_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Everything is unchecked first, so with no symbol selected all items stay unchecked.
            lstEAs.UncheckAllItems();

            if (cmbSymbols.SelectedItem != null)
            {
                // The Tag holds the ManagerSymbol that LoadSymbols stored with each combo item.
                var S = cmbSymbols.SelectedItem.Tag as ManagerSymbol;
                foreach (var item in lstEAs.Items)
                {
                    var EAName = item.Text;
                    var subscribed = false;
                    if (_client is IEAMultiplySymbolsClient)
                    {
                        // For multi-symbol clients the check state is looked up for the chosen
                        // symbol; other clients ignore the symbol. The symbol's Name equals the
                        // item Text that ListExpertAdvisors uses.
                        subscribed = (_client as IEAMultiplySymbolsClient).FindExpertAdvisor(EAName, S.Name);
                    }
                    else
                        subscribed = _client.FindExpertAdvisor(EAName);

                    item.CheckState = subscribed ? ToggleState.On : ToggleState.Off;
                }
            }
        }
        #endregion

        #region View

        private void LstEAs_CellCreating(object sender, ListViewCellElementCreatingEventArgs e)
        {
            if (e.CellElement is DetailListViewDataCellElement cellElement)
            {
                // The header text is parsed case-insensitively into EAActionType. "Permission",
                // "Edit" and "Delete" get image buttons, while "EA Name" fails to parse and keeps
                // the plain cell. Renaming a header changes which cells become buttons.
                if (Enum.TryParse(cellElement.Data.HeaderText, true, out EAActionType action))
                {
                    Image buttonImage = null;
                    switch (action)
                    {
                        case EAActionType.Edit:
                            buttonImage = Properties.Resources.editEA;
                            break;
                        case EAActionType.Delete:
                            buttonImage = Properties.Resources.deleteEA;
                            break;
                        case EAActionType.Permission:
                            // The row's Tag is the ItemWrapper set in ListExpertAdvisors.
                            // Password-protected advisors get the orange image and all others the
                            // green one.
                            buttonImage = (cellElement.Row.Tag as ItemWrapper).HasPassword ? Properties.Resources.CHECKORANGE_18X18 : Properties.Resources.CHECKGREEN_18X18;
                            break;
                    }

                    if (buttonImage != null)
                    {
                        var customCell = new CustomDetailListViewDataCellElement(cellElement.RowElement, e.CellElement.Data, action, buttonImage);
                        // Each custom cell reports clicks with its action and row item to
                        // CellElement_ButtonClick.
                        customCell.ButtonClick += CellElement_ButtonClick;
                        e.CellElement = customCell;
                    }
                }
            }
        }

        private void CellElement_ButtonClick(EAActionType action, ListViewDataItem item)
        {
            // Only Edit and Delete are dispatched. A Permission click matches no case and leaves
            // everything unchanged.
            switch (action)
            {
                case EAActionType.Edit:
                    EditExpertAdvisor(item);
                    break;
                case EAActionType.Delete:
                    DeleteExpertAdvisor(item);
                    break;
            }
        }

        private void FrmExpertAdvisors_Resize(object sender, EventArgs e)
        {
            // The EA Name column takes the width left over. With the designer values that is 487 −
            // 2×30 − 30 − 30 = 367.
            lstEAs.Columns[1].Width = lstEAs.Width
                                      - 2.0f * lstEAs.Columns[0].Width
                                      - lstEAs.Columns[2].Width
                                      - lstEAs.Columns[3].Width;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Returns null when the file is missing, unreadable or rejected by the binder. Callers
        /// then keep their own empty relations.
        /// </summary>
        public static Dictionary<string, List<string>> GetGroupsRelations()
        {
            Dictionary<string, List<string>> groupsRelations = null;

            try
            {
                // The formatter reads through GroupsRelationsBinder, so only the types of a
                // string-to-string-list dictionary can be bound.
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new GroupsRelationsBinder();
                string path = System.IO.Path.Combine(PathConstants.MyDocuments, GroupsRelationsFile);                

                // A missing file skips deserialization and returns null, and so does any
                // exception, because the catch below is empty.
                if (System.IO.File.Exists(path))
                    using (System.IO.Stream stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        groupsRelations = (Dictionary<string, List<string>>) formatter.Deserialize(stream);
                        stream.Close();
                    }
            }
            catch
            {
            }
            return groupsRelations;
        }

        /// <summary>
        /// Used only when reading in GetGroupsRelations. SaveGroupsRelations writes with a plain
        /// formatter.
        /// </summary>
        private sealed class GroupsRelationsBinder : SerializationBinder
        {
            /// <summary>
            /// Dictionary serializes its entries as an array of KeyValuePair, so the pair type and
            /// its array must be allowed along with the dictionary, list and string types.
            /// </summary>
            private static readonly Type[] AllowedTypes =
            {
                typeof(string), typeof(string[]), typeof(List<string>), typeof(Dictionary<string, List<string>>),
                typeof(KeyValuePair<string, List<string>>), typeof(KeyValuePair<string, List<string>>[])
            };

            /// <summary>
            /// Only the types a serialized Dictionary&lt;string, List&lt;string&gt;&gt; is made of
            /// are bound. IEqualityComparer&lt;string&gt; implementations from the core library are
            /// also allowed, because the dictionary's comparer is written into the stream with it.
            /// Any other type throws, GetGroupsRelations swallows the error, and the file is then
            /// ignored.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // throwOnError is false, so a name that cannot be resolved gives null and falls
                // through to the throw below.
                var type = Type.GetType(typeName + ", " + assemblyName, false);

                if (type != null && (AllowedTypes.Contains(type)
                    || (type.Assembly == typeof(string).Assembly && typeof(IEqualityComparer<string>).IsAssignableFrom(type))))
                    return type;

                throw new SerializationException("Unexpected type in groups relations file: " + typeName);
            }
        }

        private void LoadSymbols()
        {
            // For other clients the combo stays empty and its selection handler never runs, so
            // check states come only from FindExpertAdvisor(name).
            if (_client is IEAMultiplySymbolsClient)
            {
                foreach (var S in (_client as IEAMultiplySymbolsClient).GetSymbols())
                {
                    // Each entry shows the symbol name and keeps the ManagerSymbol in Tag for
                    // CmbSymbols_SelectedIndexChanged.
                    cmbSymbols.Items.Add(new RadListDataItem()
                    {
                        Text = S.Name,
                        Tag = S
                    });
                }
                // Setting the index raises CmbSymbols_SelectedIndexChanged, which recomputes every
                // check state for that symbol.
                cmbSymbols.SelectedIndex = 0;
            }
        }

        private void ListExpertAdvisors()
        {
            // A null list leaves the items from the last listing in place.
            if (_expertAdvisors == null) 
                return;

            lock (lstEAs)
            {
                // Only items are cleared. Groups and GroupsRelations stay, so grouping survives
                // each reload.
                lstEAs.Items.Clear();
                lstEAs.ShowCheckBoxes = true;
                // With click-to-check off, a check state changes only through the check box
                // itself, and a row click just selects.
                lstEAs.CheckOnClickMode = CheckOnClickMode.Off;
                lstEAs.MultiSelect = false;
                // No symbol is selected during the constructor's first listing, so a multi-symbol
                // client is asked only through FindExpertAdvisor(name) until LoadSymbols selects
                // one.
                var useMultiSymbols = _client is IEAMultiplySymbolsClient && cmbSymbols.SelectedItem != null;
                var mssClient = _client as IEAMultiplySymbolsClient;
                foreach (var ea in _expertAdvisors)
                {
                    var itemLv = new ListViewDataItem();
                    itemLv.Tag = ea;
                    itemLv.Text = ea.Name;

                    // The first group whose list holds the name wins. Names found in no group are
                    // filed under Default and stay there when the file is saved.
                    var group = GroupsRelations.FirstOrDefault(kv => kv.Value.Contains(ea.Name));

                    if (group.Key != null)
                    {
                        // Every key has a list group with the same text, created in
                        // LoadGroupsRelations, InitGroups or mnuAddGroup_Click, so this lookup
                        // finds the group.
                        itemLv.Group = lstEAs.Groups.FirstOrDefault(g => g.Text == group.Key);
                    }
                    else
                    {
                        GroupsRelations["Default"].Add(ea.Name);
                        itemLv.Group = lstEAs.Groups.FirstOrDefault(g => g.Text == "Default");
                    }

                    if (useMultiSymbols)
                        itemLv.CheckState = mssClient.FindExpertAdvisor(ea.Name, cmbSymbols.SelectedItem.Text) ? ToggleState.On : ToggleState.Off;
                    else if (_client != null)
                        itemLv.CheckState = _client.FindExpertAdvisor(ea.Name) ? ToggleState.On : ToggleState.Off;
                    // The sub-items line up with the four columns: Permission, EA Name, Edit,
                    // Delete. LstEAs_CellCreating swaps in button cells by column header, not by
                    // this text.
                    itemLv.SubItems.Add("Protection");
                    itemLv.SubItems.Add(itemLv.Text);
                    itemLv.SubItems.Add($"Edit");
                    itemLv.SubItems.Add($"Remove");
                    lstEAs.Items.Add(itemLv);
                }
            }
        }

        private void InitGroups()
        {
            // Groups from the file are added first. Default is created only if the file had no
            // such key; otherwise its existing list group is reused. _defaultGroup is where a
            // deleted group's items are sent.
            LoadGroupsRelations();
            
            if (!GroupsRelations.ContainsKey("Default"))
            {
                _defaultGroup = new ListViewDataItemGroup("Default");
                lstEAs.Groups.Add(_defaultGroup);
                GroupsRelations.Add("Default", new List<string>());
            }
            else
            {
                _defaultGroup = lstEAs.Groups.FirstOrDefault(g => g.Text == "Default");
            }

            // These handlers are subscribed here rather than in InitializeComponent. InitGroups
            // runs once from the constructor, and a second call would make each handler fire
            // twice.
            mnuAddGroup.Click += mnuAddGroup_Click;
            mnuDeleteGroup.Click += mnuDeleteGroup_Click;
            mnuEditGroup.Click += mnuEditGroup_Click;
            lstEAs.ListViewElement.DragDropService.PreviewDragDrop += DragDropService_PreviewDragDrop;
            lstEAs.ListViewElement.DragDropService.Starting += DragDropService_Starting;
            lstEAs.ListViewElement.DragDropService.PreviewDragStart += DragDropService_PreviewDragStart;
        }

        /// <summary>
        /// The checked items replace whatever the client holds. Everything is cleared first, so
        /// with nothing checked all expert advisors are removed. For a multi-symbol client this
        /// applies to the chosen symbol only.
        /// </summary>
        private void ApplyToChart()
        {
            if (_client == null) return;
            List<ExpertAdvisor> listExpertAdvisors = new List<ExpertAdvisor>();

            // CheckedItems holds only advisor rows, and each Tag is an ItemWrapper set in
            // ListExpertAdvisors.
            foreach (var item in lstEAs.CheckedItems)
            {
                var ea = StoreSecurity.GetWrappedObject<ExpertAdvisor>((ItemWrapper) item.Tag);
                listExpertAdvisors.Add(ea);
            }
            if (_client is IEAMultiplySymbolsClient)
            {
                var mssClient = _client as IEAMultiplySymbolsClient;
                // Checked advisors are collected before this check, but nothing is cleared unless
                // a symbol is chosen.
                if (cmbSymbols.SelectedItem == null)
                {
                    RadMessageBox.Show(this, "Please choose first a symbol to apply.");
                    return;
                }
                var S = cmbSymbols.SelectedItem.Text;
                // Clearing first and then adding in list order makes the client's set equal to the
                // checked items for this symbol.
                mssClient.ClearExpertAdvisors(S);
                foreach (var ea in listExpertAdvisors)
                {
                    mssClient.AddExpertAdvisor(ea, S);
                }
            }
            else
            {
                // Without a symbol the whole set on the client is cleared and refilled from the
                // checked items.
                _client.ClearExpertAdvisors();
                foreach (var ea in listExpertAdvisors)
                {
                    _client.AddExpertAdvisor(ea);
                }
            }
        }

        private void EditExpertAdvisor(ListViewDataItem item)
        {
            // The ItemWrapper carries the HasPassword flag and the SerializedData checked against
            // the entered password.
            ItemWrapper ea = (ItemWrapper) item.Tag;

            // Password-protected advisors need the formula password before the editor opens. A
            // cancelled prompt or a wrong password leaves everything as it is.
            if (ea.HasPassword)
            {
                var frmPass = new frmFormulaPassword();
                if (!frmPass.ShowDialog().IsOk()) return;

                if (!StoreSecurity.CheckPassword(ea.SerializedData, frmPass.Password))
                {
                    MessageBox.Show("Invalid formula password", "Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            // The editor gets both the full list and the wrapper being edited. Its EAName is read
            // afterwards to detect a rename.
            var frmEditExpert = new frmEditExpertAdvisor(_expertAdvisors, ea);

            if (frmEditExpert.ShowDialog(this).IsOk())
            {
                // The name is moved inside its group before reloading. ListExpertAdvisors places
                // items by name, and an unknown name would land in Default.
                if (ea.Name != frmEditExpert.EAName)
                {
                    // Example: advisor "A" in group "Trend" renamed to "B" turns Trend's list [A]
                    // into [B], so after the reload B is listed under Trend instead of Default.
                    GroupsRelations[item.Group.Text].Remove(item.Text);
                    GroupsRelations[item.Group.Text].Add(frmEditExpert.EAName);
                }

                frmMain.GInstance.LoadExpertAdvisors();
                _expertAdvisors = frmMain.GInstance.ExpertAdvisors;

                ListExpertAdvisors();
                // ListExpertAdvisors has just reset the checks from the client, so this pushes the
                // same set back, now built from the reloaded advisor objects with the edited
                // definitions.
                ApplyToChart();

                nRichTextLabelEA.Text = "";
                cmdScripts.Visible = false;
            }
        }

        private void DeleteExpertAdvisor(ListViewDataItem item)
        {
            var modified = false;
            var expertAdvisorIO = new ExpertAdvisorIO();
            var ea = (ItemWrapper) item.Tag;

            if (RadMessageBox.Show("Are you sure you want to delete '" + ea.Name + "' ?", "Confirm:",
                                  MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // Pending window messages are processed before the delete so the closed
                    // confirmation box is repainted away.
                    Application.DoEvents();
                    // Only ExpertAdvisorIOException is caught and shown. Any other exception
                    // leaves this method, and modified stays false.
                    expertAdvisorIO.DeleteExpertAdvisor(ea, _expertAdvisors);
                    modified = true;
                }
                catch (ExpertAdvisorIOException ex)
                {
                    RadMessageBox.Show(ex.Message, "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }

            if (modified)
            {
                // The name is dropped from its group and the file rewritten straight away, rather
                // than waiting for FormClosing.
                GroupsRelations[item.Group.Text].Remove(item.Text);
                SaveGroupsRelations();
                frmMain.GInstance.LoadExpertAdvisors();
                _expertAdvisors = frmMain.GInstance.ExpertAdvisors;
                ListExpertAdvisors();
                // The deleted advisor is no longer listed and so cannot be checked, so this
                // re-apply also removes it from the client.
                ApplyToChart();
                nRichTextLabelEA.Text = "";
                cmdScripts.Visible = false;
            }
        }

        private void SaveGroupsRelations()
        {
            try
            {
                // The folder is created before the stream opens, so a first save on a new machine
                // can succeed.
                Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
                IFormatter formatter = new BinaryFormatter();
                // FileMode.Create truncates any earlier file. A failure is only reported as a
                // warning and not rethrown.
                using (var stream = new System.IO.FileStream(System.IO.Path.Combine(PathConstants.MyDocuments, GroupsRelationsFile),
                                                             System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    // The whole map is written in its enumeration order, Default included, even
                    // when it holds only empty lists.
                    formatter.Serialize(stream, GroupsRelations);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteWarningOutput("Failed to save Groups Relations, error: \r\n " + ex, OutputIcon.Warning,
                                                   OutputType.Alerts);
            }
        }

        /// <summary>
        /// Groups missing from the list are created in the dictionary's order, which
        /// drag-reordering keeps in step with the displayed order.
        /// </summary>
        private void LoadGroupsRelations()
        {
            var relations = GetGroupsRelations();

            if (relations != null)
            {
                // When the read fails the field keeps the empty dictionary it was initialized
                // with, and InitGroups then adds Default.
                GroupsRelations = relations;

                // This query is deferred and runs during the foreach below. Keys are unique, so no
                // group is added twice.
                var groupsNotInListView = relations.Where(relation =>
                {
                    return lstEAs.Groups.FirstOrDefault(g => g.Text == relation.Key) == null;
                });

                foreach (var kvPair in groupsNotInListView)
                {
                    lstEAs.Groups.Add(new ListViewDataItemGroup(kvPair.Key));
                }
            }
        }
        #endregion

        /// <summary>
        /// components owns groupsMenu, which InitializeComponent creates with it, so the context
        /// menu is disposed here along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The four columns are Permission, EA Name, Edit and Delete in that order. Their header
        /// texts drive LstEAs_CellCreating, and their indices are used in FrmExpertAdvisors_Resize.
        /// Custom grouping and ShowGroups make each item's Group decide where it appears. Apply is
        /// the AcceptButton and Cancel the CancelButton, and both carry DialogResult.Cancel. Drag
        /// and group-menu handlers are wired later in InitGroups.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.ListViewDetailColumn listViewDetailColumn1 = new Telerik.WinControls.UI.ListViewDetailColumn("Column 3", "Permission");
            Telerik.WinControls.UI.ListViewDetailColumn listViewDetailColumn2 = new Telerik.WinControls.UI.ListViewDetailColumn("Column 0", "EA Name");
            Telerik.WinControls.UI.ListViewDetailColumn listViewDetailColumn3 = new Telerik.WinControls.UI.ListViewDetailColumn("Column 1", "Edit");
            Telerik.WinControls.UI.ListViewDetailColumn listViewDetailColumn4 = new Telerik.WinControls.UI.ListViewDetailColumn("Column 2", "Delete");
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this.cmdApply = new Telerik.WinControls.UI.RadButton();
            this.lstEAs = new Telerik.WinControls.UI.RadCheckedListBox();
            this.nRichTextLabelEA = new Telerik.WinControls.UI.RadLabel();
            this.cmdScripts = new Telerik.WinControls.UI.RadButton();
            this.btnAddNewEa = new Telerik.WinControls.UI.RadButton();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.nLineControl1 = new CutomUI.Line();
            this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
            this.groupsMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.cmbSymbols = new Telerik.WinControls.UI.RadDropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdApply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstEAs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nRichTextLabelEA)).BeginInit();
            this.nRichTextLabelEA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdScripts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNewEa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
            this.radScrollablePanel1.PanelContainer.SuspendLayout();
            this.radScrollablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(424, 492);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // cmdApply
            // 
            this.cmdApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdApply.Location = new System.Drawing.Point(343, 492);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(75, 23);
            this.cmdApply.TabIndex = 2;
            this.cmdApply.Text = "&Apply";
            this.cmdApply.ThemeName = "VisualStudio2012Dark";
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // lstEAs
            // 
            this.lstEAs.AllowDragDrop = true;
            this.lstEAs.AllowDrop = true;
            this.lstEAs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            listViewDetailColumn1.HeaderText = "Permission";
            listViewDetailColumn1.Width = 30F;
            listViewDetailColumn2.HeaderText = "EA Name";
            listViewDetailColumn2.Width = 20F;
            listViewDetailColumn3.HeaderText = "Edit";
            listViewDetailColumn3.Width = 30F;
            listViewDetailColumn4.HeaderText = "Delete";
            listViewDetailColumn4.Width = 30F;
            this.lstEAs.Columns.AddRange(new Telerik.WinControls.UI.ListViewDetailColumn[] {
            listViewDetailColumn1,
            listViewDetailColumn2,
            listViewDetailColumn3,
            listViewDetailColumn4});
            this.lstEAs.EnableCustomGrouping = true;
            this.lstEAs.ItemSize = new System.Drawing.Size(200, 25);
            this.lstEAs.ItemSpacing = -1;
            this.lstEAs.Location = new System.Drawing.Point(12, 49);
            this.lstEAs.Name = "lstEAs";
            this.lstEAs.SelectLastAddedItem = false;
            this.lstEAs.ShowColumnHeaders = false;
            this.lstEAs.ShowGroups = true;
            this.lstEAs.Size = new System.Drawing.Size(487, 249);
            this.lstEAs.TabIndex = 0;
            this.lstEAs.ThemeName = "VisualStudio2012Dark";
            this.lstEAs.ViewType = Telerik.WinControls.UI.ListViewType.DetailsView;
            this.lstEAs.SelectedIndexChanged += new System.EventHandler(this.lstEAs_SelectedIndexChanged);
            this.lstEAs.ItemMouseDown += new Telerik.WinControls.UI.ListViewItemMouseEventHandler(this.lstEAs_ItemMouseDown);
            this.lstEAs.ItemMouseClick += new Telerik.WinControls.UI.ListViewItemEventHandler(this.lstEAs_ItemMouseClick);
            this.lstEAs.ItemCheckedChanged += new Telerik.WinControls.UI.ListViewItemEventHandler(this.lstEAs_ItemCheckedChanged);
            this.lstEAs.CellCreating += new Telerik.WinControls.UI.ListViewCellElementCreatingEventHandler(this.LstEAs_CellCreating);
            this.lstEAs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstEAs_MouseClick);
            // 
            // nRichTextLabelEA
            // 
            this.nRichTextLabelEA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nRichTextLabelEA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
            this.nRichTextLabelEA.Controls.Add(this.cmdScripts);
            this.nRichTextLabelEA.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.nRichTextLabelEA.Location = new System.Drawing.Point(1, 2);
            this.nRichTextLabelEA.MinimumSize = new System.Drawing.Size(484, 162);
            this.nRichTextLabelEA.Name = "nRichTextLabelEA";
            this.nRichTextLabelEA.RootElement.MinSize = new System.Drawing.Size(484, 162);
            this.nRichTextLabelEA.Size = new System.Drawing.Size(484, 162);
            this.nRichTextLabelEA.TabIndex = 1;
            this.nRichTextLabelEA.ThemeName = "VisualStudio2012Dark";
            // 
            // cmdScripts
            // 
            this.cmdScripts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdScripts.Location = new System.Drawing.Point(381, 12);
            this.cmdScripts.Name = "cmdScripts";
            this.cmdScripts.Size = new System.Drawing.Size(79, 23);
            this.cmdScripts.TabIndex = 10;
            this.cmdScripts.Text = "&View Scripts";
            this.cmdScripts.ThemeName = "VisualStudio2012Dark";
            this.cmdScripts.Visible = false;
            this.cmdScripts.Click += new System.EventHandler(this.cmdScripts_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.cmdScripts.GetChildAt(0))).Text = "&View Scripts";
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.cmdScripts.GetChildAt(0).GetChildAt(2))).BoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.cmdScripts.GetChildAt(0).GetChildAt(2))).Width = 2F;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.cmdScripts.GetChildAt(0).GetChildAt(2))).PaintUsingParentShape = false;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.cmdScripts.GetChildAt(0).GetChildAt(2))).ForeColor = System.Drawing.Color.Yellow;
            // 
            // btnAddNewEa
            // 
            this.btnAddNewEa.Image = global::M4.Properties.Resources.Add;
            this.btnAddNewEa.Location = new System.Drawing.Point(356, 10);
            this.btnAddNewEa.Name = "btnAddNewEa";
            this.btnAddNewEa.Padding = new System.Windows.Forms.Padding(10);
            this.btnAddNewEa.Size = new System.Drawing.Size(142, 27);
            this.btnAddNewEa.TabIndex = 12;
            this.btnAddNewEa.Text = "&Add New EA";
            this.btnAddNewEa.ThemeName = "VisualStudio2012Dark";
            this.btnAddNewEa.Click += new System.EventHandler(this.btnAddNewEa_Click);
            // 
            // nLineControl1
            // 
            this.nLineControl1.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this.nLineControl1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.nLineControl1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.nLineControl1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.nLineControl1.Location = new System.Drawing.Point(12, 479);
            this.nLineControl1.Name = "nLineControl1";
            this.nLineControl1.Size = new System.Drawing.Size(487, 2);
            this.nLineControl1.TabIndex = 13;
            this.nLineControl1.TabStop = false;
            this.nLineControl1.Text = "nLineControl1";
            // 
            // radScrollablePanel1
            // 
            this.radScrollablePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radScrollablePanel1.Location = new System.Drawing.Point(12, 304);
            this.radScrollablePanel1.MinimumSize = new System.Drawing.Size(487, 162);
            this.radScrollablePanel1.Name = "radScrollablePanel1";
            // 
            // radScrollablePanel1.PanelContainer
            // 
            this.radScrollablePanel1.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.radScrollablePanel1.PanelContainer.Controls.Add(this.nRichTextLabelEA);
            this.radScrollablePanel1.PanelContainer.Size = new System.Drawing.Size(485, 167);
            this.radScrollablePanel1.RootElement.MinSize = new System.Drawing.Size(487, 162);
            this.radScrollablePanel1.Size = new System.Drawing.Size(487, 169);
            this.radScrollablePanel1.TabIndex = 14;
            this.radScrollablePanel1.Text = "radScrollablePanel1";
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
            this.mnuAddGroup.Name = "mnuAddGroup";
            this.mnuAddGroup.Text = "Add Group";
            // 
            // mnuEditGroup
            // 
            this.mnuEditGroup.Name = "mnuEditGroup";
            this.mnuEditGroup.Text = "Edit Group";
            // 
            // mnuDeleteGroup
            // 
            this.mnuDeleteGroup.Name = "mnuDeleteGroup";
            this.mnuDeleteGroup.Text = "Delete Group";
            // 
            // cmbSymbols
            // 
            this.cmbSymbols.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbSymbols.Location = new System.Drawing.Point(14, 10);
            this.cmbSymbols.Name = "cmbSymbols";
            this.cmbSymbols.Size = new System.Drawing.Size(156, 27);
            this.cmbSymbols.TabIndex = 15;
            this.cmbSymbols.ThemeName = "VisualStudio2012Dark";
            this.cmbSymbols.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CmbSymbols_SelectedIndexChanged);
            // 
            // frmExpertAdvisors
            // 
            this.AcceptButton = this.cmdApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(511, 528);
            this.Controls.Add(this.cmbSymbols);
            this.Controls.Add(this.radScrollablePanel1);
            this.Controls.Add(this.btnAddNewEa);
            this.Controls.Add(this.cmdApply);
            this.Controls.Add(this.nLineControl1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lstEAs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmExpertAdvisors";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Expert Advisors";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExpertAdvisors_FormClosing);
            this.Resize += new System.EventHandler(this.FrmExpertAdvisors_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdApply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstEAs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nRichTextLabelEA)).EndInit();
            this.nRichTextLabelEA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmdScripts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNewEa)).EndInit();
            this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
            this.radScrollablePanel1.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
            this.radScrollablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbSymbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
