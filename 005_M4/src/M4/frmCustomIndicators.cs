/*
 * Shows the user's own studies and the server-supplied studies in one grouped, checkable list and
 * lets the user create, edit, clone, delete, regroup and insert them. Which group a study sits in
 * comes from one static GroupRelationManager that every instance shares and that is backed by a
 * file in the documents folder. Each edit changes the in-memory lists, updates the group relations
 * and then rebuilds the list view, and it sets Changed. On closing, the relations are saved, and
 * if Changed is set the user studies are written to disk before the main form reloads them. The
 * form listens to the relation manager and the main form while visible, and drops those handlers
 * when it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

using M4.Chart.ChartTools;
using M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.Custom;
using M4.Properties;
using M4.JALVANEX.Baskets;


namespace M4
{
    public partial class frmCustomIndicators : RadForm
    {
        /// <summary>
        /// Name of the relations file; it is joined to the documents folder when the shared manager
        /// is first created.
        /// </summary>
        public const string GroupsRelationsFile = "GroupsRelations.grf";

        /// <summary>
        /// Backing field for the shared manager; RefreshGroups reads it directly, which relies on
        /// the property having been used first.
        /// </summary>
        private static GroupRelationManager _groupRelationManager;
        /// <summary>
        /// Lazily builds the one manager for all instances on first access, so every form and every
        /// static caller see the same relations.
        /// </summary>
        public static GroupRelationManager GroupRelationManager
        {
            get
            {
                if (_groupRelationManager == null)
                {
                    // Created only once per process; later instances reuse it, together with any
                    // handlers already attached to it.
                    _groupRelationManager = new GroupRelationManager(Path.Combine(PathConstants.MyDocuments, GroupsRelationsFile));
                    // Turns each relation update into the static CustomIndicatorsGroupsReloaded
                    // event, passing the full name-to-studies map so that other listeners can
                    // refresh.
                    _groupRelationManager.GroupRelationsUpdated += () =>
                    {
                        CustomIndicatorsGroupsReloaded?.Invoke(GroupRelationManager.GetAll());
                    };
                    // Reads the relations once right away, so the first caller gets a manager that
                    // is already loaded.
                    _groupRelationManager.GetAll();
                }
                return _groupRelationManager;
            }
        }

        /// <summary>
        /// Set by every create, clone, edit and delete path; SaveIndicators writes nothing while it
        /// is false.
        /// </summary>
        public bool Changed { get; private set; }

        private readonly frmMain _frmMain;

        /// <summary>
        /// Chart-side target for Insert; when it is null, the trading manager is tried instead.
        /// </summary>
        private CustomIndicatorsManager _indicatorsManager;
        private TradingChartCustomIndicatorsManager _indicatorTradingManager;
        private readonly ctlChart _chart;

        /// <summary>
        /// Server studies, sorted by name; these can't be edited or deleted.
        /// </summary>
        private List<ItemWrapper> _serverFormulas;
        /// <summary>
        /// Only studies of the CustomStudie and CustomWizardStudie types; this is the list that
        /// create, clone, edit and delete change.
        /// </summary>
        private List<ItemWrapper> _userFormulas;
        /// <summary>
        /// Fallback group for any study whose group name matches no group in the list view.
        /// </summary>
        private readonly ListViewDataItemGroup _defaultGroup;

        /// <summary>
        /// Result handed back by GetFormula; it is set only when Insert closes the dialog.
        /// </summary>
        private ItemWrapper InsertFormula;

        /// <summary>
        /// When true, Insert closes the form after recording its choice.
        /// </summary>
        public bool CloseOnInsert { get; set; }
        /// <summary>
        /// Last study that Insert acted on; it may be null if nothing was selected.
        /// </summary>
        public ItemWrapper FormulaItem { get; private set; }

        /// <summary>
        /// Raised with the full relations map each time the shared manager reports an update.
        /// </summary>
        public static event Action<Dictionary<string, List<string>>> CustomIndicatorsGroupsReloaded;
        /// <summary>
        /// Raised with a study's old name and its new wrapper after an edit, so that holders of the
        /// old study can swap it.
        /// </summary>
        public static event Action<string, ItemWrapper> CustomIndicatorChanged;

        /// <summary>
        /// The optional managers decide where Insert sends a study; with none of them and no
        /// template mode, the form works as a library and shows Organizer in place of Insert.
        /// </summary>
        public frmCustomIndicators(frmMain frmMain, CustomIndicatorsManager manager = null, ctlChart chart = null, TradingChartCustomIndicatorsManager tradingManager = null,
            bool IsTemplatesIndicators = false)
        {
            InitializeComponent();
            ((VisualElement)this.FormElement.TitleBar.TitlePrimitive).ForeColor = Color.White;

            // Download stays visible only for users with access to custom indicators.
            this.Icon = IconHelper.ProgramIcon;
            _frmMain = frmMain;
            if (!_frmMain.CustomIndicatorAcess)
            {
                btnDownloadStudies.Visible = false;
            }

            // No insert target and not in template mode, so Insert is hidden and the Organizer
            // button is shown.
            if (manager == null && tradingManager == null && !IsTemplatesIndicators)
            {
                this.btnInsert.Visible = false;
                this.btnOrganiser.Visible = true;
            }

            _indicatorsManager = manager;
            _indicatorTradingManager = tradingManager;
            _chart = chart;
            // Edit and Delete start disabled until the selection or check handlers enable them.
            btnEdit.Enabled = false;
            btnDelete.Enabled = false;

            // Subscribes before the groups are loaded, so relation changes made while the form is
            // open keep the groups in step.
            GroupRelationManager.GroupRelationsUpdated += OnGroupRelationsUpdated;
            LoadGroupsRelations();
            // Looked up after the stored groups are loaded, so a stored group named "Default" is
            // reused and not duplicated.
            _defaultGroup = lbIndicators.Groups.FirstOrDefault(g => g.Text == "Default");

            if (_defaultGroup == null)
            {
                _defaultGroup = new ListViewDataItemGroup("Default");
                lbIndicators.Groups.Add(_defaultGroup);
            }

            //Loads custom indicators from the server
            _serverFormulas = _frmMain.DefaultFormulas.OrderBy(x => x.Name).ToList();
            // Keeps only the user study types; any other types returned by the main form are left
            // out.
            _userFormulas = _frmMain.GetCustomIndicators().Where(f => f.Type == StoreItemType.CustomStudie ||
                                                   f.Type == StoreItemType.CustomWizardStudie).ToList();
            LoadIndicatorsToListBox();

            _frmMain.CustomIndicatorsReloaded += _frmMain_CustomIndicatorsReloaded;
            FormClosed += (s, e) => UnsubscribeExternalEvents();
            // Each time the form becomes visible it removes and re-adds both handlers, so repeated
            // showing never stacks duplicate subscriptions.
            VisibleChanged += (s, e) =>
            {
                if (Visible)
                {
                    UnsubscribeExternalEvents();
                    GroupRelationManager.GroupRelationsUpdated += OnGroupRelationsUpdated;
                    _frmMain.CustomIndicatorsReloaded += _frmMain_CustomIndicatorsReloaded;
                }
            };

            mnuCloneStudy.Click += MnuCloneStudy_Click;
            mnuDeleteGroup.Click += mnuDeleteGroup_Click;
            mnuEditGroup.Click += mnuEditGroup_Click;

            // Hooks the list's drag service so that drops change group membership or group order.
            lbIndicators.ListViewElement.DragDropService.PreviewDragDrop += DragDropService_PreviewDragDrop;
            lbIndicators.ListViewElement.DragDropService.Starting += DragDropService_Starting;
            lbIndicators.ListViewElement.DragDropService.PreviewDragStart += DragDropService_PreviewDragStart;
        }

        /// <summary>
        /// Renames through the manager and shows the name it returns on the group header.
        /// </summary>
        private void mnuEditGroup_Click(object sender, EventArgs e)
        {
            if (mnuEditGroup.Tag is ListViewDataItemGroup group)
            {
                group.Text = GroupRelationManager.Edit(group.Text);
            }
        }

        /// <summary>
        /// Uses the edit item's Tag, which right-clicking a group header sets to the same group as
        /// the delete item's Tag.
        /// </summary>
        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            if (mnuEditGroup.Tag is ListViewDataItemGroup group)
            {
                GroupRelationManager.Delete(group.Text);
            }
        }

        private void radBtnAddGroup_Click(object sender, EventArgs e)
        {
            AddNewGroup();
        }

        /// <summary>
        /// Makes a copy named "&lt;name&gt; Clone" that shares the source's data and type, puts it
        /// in the source's group, and adds it to the user list after the user confirms.
        /// </summary>
        private void MnuCloneStudy_Click(object sender, EventArgs e)
        {
            var item = lbIndicators.SelectedItem;

            if (item != null && new frmCustomMessageBox($"<html>Create a copy of:  <size=9><b>{item.Text}</b>").ShowDialog().IsOk())
            {
                var wrapper = new ItemWrapper();
                var itemWrapper = item.Tag as ItemWrapper;
                wrapper.SerializedData = itemWrapper.SerializedData;
                wrapper.DeserializedData = itemWrapper.DeserializedData;
                wrapper.Name = itemWrapper.Name + " Clone";
                wrapper.Type = itemWrapper.Type;

                // The copy joins a named group only when the source item has group text; otherwise
                // it ends up in the default group when the list is rebuilt.
                if (!string.IsNullOrEmpty(item.Group.Text))
                {
                    GroupRelationManager.Add(item.Group.Text, wrapper.Name);
                }

                _userFormulas.Add(wrapper);
                LoadIndicatorsToListBox();
                Changed = true;
            }
        }

        private void AddNewGroup()
        {
            GroupRelationManager.AddNew();
        }

        /// <summary>
        /// Handles every drop itself: dropping a study moves it to another group, and dropping a
        /// group header moves that group to a new position.
        /// </summary>
        private void DragDropService_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            if (e.HitTarget != null)
            {
                e.Handled = true;

                //Determine the data item you are dropping on
                ListViewDataItem hitItem = lbIndicators.ListViewElement.ViewElement.GetItemAt(e.DropLocation);
                // A study under the pointer takes priority over the position lookup above.
                if (e.HitTarget is SimpleListViewVisualItem listVisualItem)
                {
                    hitItem = listVisualItem.Data;
                }

                //Check if your drag instance is from the ListView you want
                if (e.DragInstance is SimpleListViewVisualItem draggingItem)
                {
                    //This is your dragging instance
                    ListViewDataItem sourceItem = draggingItem.Data;
                    // Studies without a group can't be moved between groups, so the drop is
                    // ignored.
                    if (sourceItem == null || sourceItem.Group == null)
                    {
                        return;
                    }

                    ListViewDataItemGroup destinationGroup;
                    // Dropping on a group header targets that group, dropping on a study targets
                    // its group, and dropping on empty space targets the last group.
                    if (hitItem != null)
                    {
                        destinationGroup = hitItem as ListViewDataItemGroup ?? hitItem.Group;
                    }
                    else
                    {
                        destinationGroup = lbIndicators.Groups.LastOrDefault();
                    }

                    var sourceGroup = sourceItem.Group.Text;
                    // A drop into the group the study already belongs to does nothing.
                    if (destinationGroup == null || sourceGroup == destinationGroup.Text)
                    {
                        return;
                    }

                    if (sourceItem.Tag is ItemWrapper sourceWrapper)
                    {
                        // Removes the study from its old group first, then adds it to the new one,
                        // which fires the relation update that rebuilds the list.
                        GroupRelationManager.Delete(sourceGroup, sourceWrapper.Name, false);
                        GroupRelationManager.Add(destinationGroup.Text, sourceWrapper.Name);
                    }
                }
                else if (e.DragInstance is SimpleListViewGroupVisualItem)
                {
                    // Matches the dragged header to its group by its text.
                    var sourceGroup = lbIndicators.Groups.FirstOrDefault(g => g.Text == (e.DragInstance as SimpleListViewGroupVisualItem).Text);

                    ListViewDataItemGroup destinationGroup;
                    if (hitItem != null)
                    {
                        destinationGroup = hitItem as ListViewDataItemGroup ?? hitItem.Group;
                    }
                    else
                    {
                        destinationGroup = lbIndicators.Groups.LastOrDefault();
                    }

                    if (destinationGroup != null && (e.DragInstance as SimpleListViewGroupVisualItem).Text != destinationGroup.Text)
                    {
                        if (sourceGroup != null)
                        {
                            // The index is taken before removal, so dragging group 0 onto group 2
                            // in A,B,C puts A at index 2, giving B,C,A.
                            var destinationIndex = lbIndicators.Groups.IndexOf(destinationGroup);
                            lbIndicators.Groups.Remove(sourceGroup);
                            lbIndicators.Groups.Insert(destinationIndex, sourceGroup);
                            var orderedGroupsNames = lbIndicators.Groups.Select(g => g.Text);
                            // Stores the new order so the relations follow the on-screen order of
                            // the groups.
                            GroupRelationManager.Sort(orderedGroupsNames);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets group headers start a drag; for other items the library decides.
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
        /// Opens the form modally in pick mode and returns the study chosen with Insert, or null if
        /// the dialog was closed another way.
        /// </summary>
        public ItemWrapper GetFormula()
        {
            btnInsert.Visible = true;
            InsertFormula = null;
            CloseOnInsert = true;
            ShowDialog();
            return InsertFormula;
        }

        /// <summary>
        /// Rebuilds both lists from the main form's reload, splitting by type; types that are
        /// neither server nor user studies are dropped.
        /// </summary>
        private void _frmMain_CustomIndicatorsReloaded(List<ItemWrapper> obj)
        {
            _serverFormulas = obj.Where(f => f.Type == StoreItemType.CustomServerStudie).OrderBy(x => x.Name).ToList();
            _userFormulas = obj.Where(f => f.Type == StoreItemType.CustomStudie || f.Type == StoreItemType.CustomWizardStudie).ToList();
            LoadIndicatorsToListBox();
        }

        /// <summary>
        /// Rebuilds every list item from the user list plus the server list, ordered by name, and
        /// puts each in its stored group.
        /// </summary>
        private void LoadIndicatorsToListBox()
        {
            // The reload events can come from another thread, so the call moves to the UI thread;
            // any exception from Invoke is ignored.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action(LoadIndicatorsToListBox));
                }
                catch (Exception)
                {
                    //ignored
                }
            }
            else
            {
                // Batches the changes between BeginUpdate and EndUpdate, so the list redraws only
                // once.
                lbIndicators.BeginUpdate();
                lbIndicators.Items.Clear();

                var formulas = new List<ItemWrapper>(_userFormulas);
                formulas.AddRange(_serverFormulas);
                // Both sources are merged before sorting, so user and server studies are
                // interleaved by name and not listed in blocks.
                formulas.Sort((x, y) => x.Name.CompareTo(y.Name));

                foreach (ItemWrapper formula in formulas)
                {
                    ListViewDataItem listViewDataItem = new ListViewDataItem()
                    {
                        Text = formula.Name,
                        Tag = formula
                    };
                    // The icon shows the type and whether a password protects the study; wizard
                    // studies also get a "Wizard Study - " prefix on their text.
                    switch (formula.Type)
                    {
                        case StoreItemType.CustomStudie:
                            if (formula.HasPassword)
                                listViewDataItem.Image = Resources.CHECKORANGE_18X18;
                            else
                                listViewDataItem.Image = Resources.CHECKGREEN_18X18;
                            break;

                        case StoreItemType.CustomServerStudie:
                            listViewDataItem.Image = Resources.WARNING18X18;
                            break;

                        case StoreItemType.CustomWizardStudie:
                            listViewDataItem.Text = $"Wizard Study - {formula.Name}";
                            if (formula.HasPassword)
                                listViewDataItem.Image = Resources.CHECKPURPLE_18X18;
                            else
                                listViewDataItem.Image = Resources.CHECKBLUE_18X18;
                            break;

                        case StoreItemType.Unknown:
                            break;
                    }

                    // Group membership is looked up by study name, so two studies with the same
                    // name share a group.
                    var group = GroupRelationManager.GetGroupName(formula.Name);

                    // A group name with no matching group in the list view, or no name at all,
                    // falls back to the default group.
                    listViewDataItem.Group = lbIndicators.Groups.FirstOrDefault(g => g.Text == group);
                    if (listViewDataItem.Group == null)
                    {
                        listViewDataItem.Group = _defaultGroup;
                    }

                    lbIndicators.Items.Add(listViewDataItem);
                }

                lbIndicators.EndUpdate();
            }
        }

        /// <summary>
        /// Edit needs a selected item, while Delete also works when only checked items exist.
        /// </summary>
        private void lbIndicators_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnEdit.Enabled = !(lbIndicators.SelectedIndex == -1);
            btnDelete.Enabled = lbIndicators.SelectedIndex != -1 || lbIndicators.CheckedItems.Count > 0;
        }

        private void lbIndicators_DoubleClick(object sender, EventArgs e)
        {
            if (lbIndicators.SelectedIndex != -1)
            {
                EditFormula();
            }
        }

        /// <summary>
        /// Passes the names of every listed study and all group names to the wizard, then wraps the
        /// result as a wizard study encrypted with the password chosen there.
        /// </summary>
        private void btnAddWizard_Click(object sender, EventArgs e)
        {
            var wizardFormula = new frmIndicatorWizard(lbIndicators.Items.Select(i => i.Tag as ItemWrapper).Select(f => f.Name).ToList(), GroupRelationManager.GetGroupsNames(), false);
            if (wizardFormula.ShowDialog().IsOk())
            {
                var ind = wizardFormula.RelativeStrengthFormula;
                var itemWrapper = new ItemWrapper();
                itemWrapper.DeserializedData = ind;
                itemWrapper.Name = ind.Name;
                itemWrapper.Type = StoreItemType.CustomWizardStudie;
                var serializedData = ind.ProtoSerialize();
                itemWrapper.SerializedData = StoreSecurity.EncryptStoreData(serializedData, wizardFormula.NewPassword);
                // The study joins the chosen group only when data was produced; otherwise it falls
                // into the default group on rebuild.
                if(itemWrapper.DeserializedData!=null)
                {
                    GroupRelationManager.Add(wizardFormula.SelectedGroup, itemWrapper.Name);
                }
                _userFormulas.Add(itemWrapper);
                LoadIndicatorsToListBox();
                Changed = true;
            }
        }

        /// <summary>
        /// Same flow as the wizard, but builds a plain custom study and always records the chosen
        /// group.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            var newFormula = new frmIndicator(lbIndicators.Items.Select(i => i.Tag as ItemWrapper).Select(f => f.Name).ToList(), GroupRelationManager.GetGroupsNames(), false);
            if (newFormula.ShowDialog().IsOk())
            {
                var ind = newFormula.RelativeStrengthFormula;
                var itemWrapper = new ItemWrapper();
                itemWrapper.DeserializedData = ind;
                itemWrapper.Name = ind.Name;
                itemWrapper.Type = StoreItemType.CustomStudie;
                var serializedData = ind.ProtoSerialize();
                // The serialized study is encrypted with the new password from the dialog before
                // it is stored in the wrapper.
                itemWrapper.SerializedData = StoreSecurity.EncryptStoreData(serializedData, newFormula.NewPassword);

                _userFormulas.Add(itemWrapper);
                GroupRelationManager.Add(newFormula.SelectedGroup, ind.Name);
                LoadIndicatorsToListBox();
                Changed = true;
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EditFormula();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteStudies();
        }

        /// <summary>
        /// Relations are saved on every close, but the studies file is written only when something
        /// changed.
        /// </summary>
        private void frmRelativeStrengthIndicators_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveGroupsRelations();
            SaveIndicators();
        }

        private void SaveGroupsRelations()
        {
            GroupRelationManager.SaveGroupsRelations();
        }

        /// <summary>
        /// A relation change can add or remove groups and move studies, so the groups are synced
        /// first and the items rebuilt after.
        /// </summary>
        private void OnGroupRelationsUpdated()
        {
            RefreshGroups();
            LoadIndicatorsToListBox();
        }

        private void UnsubscribeExternalEvents()
        {
            GroupRelationManager.GroupRelationsUpdated -= OnGroupRelationsUpdated;
            _frmMain.CustomIndicatorsReloaded -= _frmMain_CustomIndicatorsReloaded;
        }

        /// <summary>
        /// Brings the list's groups in line with the manager, adding missing names and removing
        /// groups that are gone, while always keeping the default group.
        /// </summary>
        private void RefreshGroups()
        {
            if (InvokeRequired)
            {
                // Queued without waiting, unlike LoadIndicatorsToListBox, which waits for its call
                // to finish.
                BeginInvoke(new MethodInvoker(RefreshGroups));
            }
            else
            {
                lbIndicators.Groups.BeginUpdate();
                var relations = _groupRelationManager.GetAll();
                // With no relations at all, every group is cleared, the default group included.
                if (relations != null)
                {
                    //Adding new groups
                    foreach (var groupName in relations.Keys)
                    {
                        var found = false;

                        // Linear search by text, because the groups collection is matched by name
                        // here.
                        for (var i = 0; i < lbIndicators.Groups.Count; i++)
                        {
                            if (lbIndicators.Groups[i].Text == groupName)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            lbIndicators.Groups.Add(new ListViewDataItemGroup(groupName));
                        }
                    }
                    //Removing deleted groups
                    for (var i = 0; i < lbIndicators.Groups.Count; i++)
                    {
                        var group = lbIndicators.Groups[i];
                        if (group != _defaultGroup && !relations.ContainsKey(group.Text))
                        {
                            lbIndicators.Groups.RemoveAt(i);
                            // Steps back after removing, so the group that slid into slot i is
                            // checked too.
                            i--;
                        }
                    }
                }
                else
                {
                    lbIndicators.Groups.Clear();
                }

                lbIndicators.Groups.EndUpdate();
            }
        }

        /// <summary>
        /// Static access to the shared relations map, which is keyed by group name and lists study
        /// names.
        /// </summary>
        public static Dictionary<string, List<string>> GetGroupsRelations()
        {
            return GroupRelationManager.GetAll();
        }

        /// <summary>
        /// Adds a list-view group for each stored group name that isn't shown yet; groups already
        /// present are left in place.
        /// </summary>
        private void LoadGroupsRelations()
        {
            GetGroupsRelations();
            foreach (var relation in GroupRelationManager.GetGroupsNames())
            {
                if (lbIndicators.Groups.FirstOrDefault(g => g.Text == relation) == null)
                {
                    lbIndicators.Groups.Add(new ListViewDataItemGroup(relation));
                }
            }
        }

        /// <summary>
        /// Overwrites the studies file with the user studies currently in the list view, not with
        /// the in-memory list.
        /// </summary>
        private void SaveIndicators()
        {
            if (!Changed)
                return;
            try
            {
                Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
                // FileMode.Create truncates an existing file, so the file holds only what this
                // write produces.
                using (var stream = new FileStream(PathConstants.CustomIndicatorsFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    var formulas = lbIndicators.Items.Select(i => i.Tag as ItemWrapper).Where(f => f.Type == StoreItemType.CustomStudie || f.Type==StoreItemType.CustomWizardStudie)
                        .ToList();
                    // Serializes the whole filtered list with protobuf in one pass.
                    ProtoBuf.Serializer.Serialize(stream, formulas);
                }
            }
            catch (Exception exception)
            {
                // A failed write is logged to the main form's alerts and also shown to the user.
                _frmMain.WriteWarningOutput($"Failed to save formula, error: \r\n {exception}", OutputIcon.Warning,
                    OutputType.Alerts);
                MessageBox.Show("Failed to save formulas", "Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs even after a failure, so the main form always reloads from whatever the
                // file now holds.
                _frmMain.LoadCustomIndicators();
            }
        }

        /// <summary>
        /// Unwraps the selected study, checks its password if it has one, then opens the matching
        /// editor and replaces the study with the result.
        /// </summary>
        private async void EditFormula()
        {
            var selectedItem = lbIndicators.SelectedItem;

            if (selectedItem != null)
            {
                var item = selectedItem.Tag;

                if (item is ItemWrapper formulaItem)
                {
                    var formula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(formulaItem);
                    if (formula != null)
                    {
                        //Check password
                        var canProceed = false;
                        // A password may sit on the wrapper, on the formula, or on both; either
                        // one triggers the prompt.
                        if (formulaItem.HasPassword || !string.IsNullOrWhiteSpace(formula.Password))
                        {
                            var formulaPasswordDialog = new frmFormulaPassword();
                            // Cancelling the prompt ends the edit without any message.
                            if (formulaPasswordDialog.ShowDialog().IsOk())
                            {
                                //Checks password
                                if ((!string.IsNullOrWhiteSpace(formula.Password) && formulaPasswordDialog.Password == await formula.GetPassword()) ||
                                    (formulaItem.HasPassword && StoreSecurity.CheckPassword(formulaItem.SerializedData, formulaPasswordDialog.Password)))
                                {
                                    canProceed = true;
                                }
                                else
                                {
                                    MessageBox.Show("Invalid formula password", "Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            canProceed = true;
                        }

                        if (canProceed)
                        {
                            // Only user studies are editable; server studies fall to the viewer
                            // branch at the end.
                            if (formulaItem.Type == StoreItemType.CustomStudie || formulaItem.Type == StoreItemType.CustomWizardStudie)
                            {
                                string newPassword = null;
                                var isWizardStudy = formulaItem.Type == StoreItemType.CustomWizardStudie;
                                Form formulaDialog;
                                if(isWizardStudy)
                                {
                                    // Excludes the study's own name from the name list passed to
                                    // the editor, and passes its current group and formula so the
                                    // dialog opens filled in.
                                    formulaDialog = new frmIndicatorWizard(lbIndicators.Items.Select(i => i.Tag as ItemWrapper).Select(f => f.Name).Where(n => n != formulaItem.Name).ToList(), GroupRelationManager.GetGroupsNames(),
                                       formulaItem.HasPassword, ((ListViewDataItem) selectedItem.Group).Text, formula);
                                }
                                else
                                {
                                    formulaDialog = new frmIndicator(lbIndicators.Items.Select(i => i.Tag as ItemWrapper).Select(f => f.Name).Where(n => n != formulaItem.Name).ToList(), GroupRelationManager.GetGroupsNames(),
                                    formulaItem.HasPassword, ((ListViewDataItem) selectedItem.Group).Text, formula);
                                }

                                if (formulaDialog.ShowDialog().IsOk())
                                {
                                    var ind = isWizardStudy? ((frmIndicatorWizard)formulaDialog).RelativeStrengthFormula : ((frmIndicator)formulaDialog).RelativeStrengthFormula;
                                    newPassword = isWizardStudy ? ((frmIndicatorWizard)formulaDialog).NewPassword : ((frmIndicator)formulaDialog).NewPassword;
                                    var selectedGroup =isWizardStudy ? ((frmIndicatorWizard)formulaDialog).SelectedGroup : ((frmIndicator)formulaDialog).SelectedGroup;

                                    var newItemWrapper = new ItemWrapper();
                                    newItemWrapper.DeserializedData = ind;
                                    newItemWrapper.Name = ind.Name;
                                    newItemWrapper.Type = formulaItem.Type;
                                    var serializedData = ind.ProtoSerialize();
                                    // With a new password the data is encrypted with it; otherwise
                                    // the old serialized data is passed as the key source.
                                    newItemWrapper.SerializedData = newPassword != null
                                        ? StoreSecurity.EncryptStoreData(serializedData, newPassword)
                                        : StoreSecurity.EncryptStoreData(serializedData, formulaItem.SerializedData);

                                    // Sent before the lists change, with the old name, so
                                    // listeners can still find the original study.
                                    CustomIndicatorChanged?.Invoke(formulaItem.Name, newItemWrapper);

                                    // Swaps the wrapper in place, so the study keeps its spot in
                                    // the user list.
                                    var index = _userFormulas.IndexOf(formulaItem);
                                    _userFormulas[index] = newItemWrapper;
                                    // Group relations change only when the name or the group
                                    // changed; renaming "A" to "B" removes "A" from its group and
                                    // adds "B" to the chosen one.
                                    if (formulaItem.Name != newItemWrapper.Name || selectedGroup != ((ListViewDataItem) selectedItem.Group).Text)
                                    {
                                        GroupRelationManager.Delete(((ListViewDataItem) selectedItem.Group).Text, formulaItem.Name, false);
                                        GroupRelationManager.Add(selectedGroup, newItemWrapper.Name);
                                    }

                                    LoadIndicatorsToListBox();
                                    Changed = true;
                                }
                            }
                            else
                            {
                                // Server studies open in a dialog whose result is ignored, so
                                // nothing is saved.
                                new frmIndicator(lbIndicators.Items.Select(i => i.Tag as ItemWrapper).Select(f => f.Name).Where(n => n != formulaItem.Name).ToList(),  GroupRelationManager.GetGroupsNames(),
                                    true, ((ListViewDataItem) selectedItem.Group).Text, formula).ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        _frmMain.WriteWarningOutput("Failed to read indicator data!", OutputIcon.Warning, OutputType.Alerts);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the selected study to the chart manager if there is one, else to the trading
        /// manager, and closes only in pick mode.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            ItemWrapper indicatorsItem = null;

            var item = lbIndicators.SelectedItem;

            if (item != null)
            {
                indicatorsItem = item.Tag as ItemWrapper;
            }

            if (indicatorsItem != null)
            {
                if (_indicatorsManager != null)
                {
                    _indicatorsManager.Add(indicatorsItem);
                }
                else
                {
                    if (_indicatorTradingManager != null)
                    {
                        _indicatorTradingManager.Add(indicatorsItem);
                    }
                }

            }

            // Set even when nothing was selected, so callers may see null here.
            FormulaItem = indicatorsItem;
            if (CloseOnInsert)
            {
                InsertFormula = indicatorsItem;
                Close();
            }
        }

        private void lblTradeScriptManual_Click(object sender, EventArgs e)
        {
            // Opens the scripting manual through the main form, with a titled help window.
            _frmMain.OpenURL("http://www.vendor.example/wp-content/uploads/2018/10/13_Quant_Script_Manual.pdf", "TradeScript Help");
        }

        /// <summary>
        /// Each click first hides the group entries; a right-click then selects the item under the
        /// pointer and shows the menu with only Clone left visible.
        /// </summary>
        private void lbIndicators_MouseClick(object sender, MouseEventArgs e)
        {
            mnuDeleteGroup.Visibility = mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.Button == MouseButtons.Right)
            {
                var mousePosition = MousePosition;
                var item = lbIndicators.ListViewElement.ElementTree.GetElementAtPoint(e.Location) as BaseListViewVisualItem;
                if (item != null)
                {
                    lbIndicators.SelectedItem = item.Data;
                }

                groupsMenu.Show(mousePosition);
            }
        }

        /// <summary>
        /// A right-click on a group header other than "Default" stores that group on both group
        /// entries and shows them, so they can act on it.
        /// </summary>
        private void lbIndicators_ItemMouseDown(object sender, ListViewItemMouseEventArgs e)
        {
            mnuDeleteGroup.Visibility = mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.OriginalEventArgs.Button == MouseButtons.Right)
            {
                var mousePosition = MousePosition;

                if (e.Item is ListViewDataItemGroup)
                {
                    if (e.Item.Text != "Default")
                    {
                        mnuDeleteGroup.Tag = e.Item;
                        mnuEditGroup.Tag = e.Item;
                        mnuDeleteGroup.Visibility = mnuEditGroup.Visibility = ElementVisibility.Visible;
                    }
                    groupsMenu.Show(mousePosition);
                }
            }
        }

        /// <summary>
        /// Users with access reload the default indicators from the main form; everyone else gets
        /// the not-entitled message.
        /// </summary>
        private void btnDownloadStudies_Click(object sender, EventArgs e)
        {

            if (_frmMain.CustomIndicatorAcess)
            {
                _frmMain.ReloadDefaultIndicators();
                return;
            }

            ExceptionsHelper.NotEntitled.Show();
        }

        /// <summary>
        /// The Delete key runs the same path as the Delete button.
        /// </summary>
        private void lbIndicators_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteStudies();
            }
        }

        /// <summary>
        /// Deletes every checked user study after a confirm, removing it from its group too; server
        /// studies are kept and named in an error.
        /// </summary>
        private void DeleteStudies()
        {
            lbIndicators.CheckSelectedItems();

            if (lbIndicators.CheckedItems.Count > 0)
            {
                if (RadMessageBox.Show(this, "Confirm delete formulas", "Confirm:", MessageBoxButtons.OKCancel, RadMessageIcon.Question).IsOk())
                {
                    var serverSideFormulasNames = new List<string>();
                    foreach (var listItem in lbIndicators.CheckedItems)
                    {
                        var wrapper = listItem.Tag as ItemWrapper;

                        if (wrapper != null)
                        {
                            // Server studies are collected rather than removed, because they can't
                            // be deleted here.
                            if (wrapper.Type != StoreItemType.CustomServerStudie)
                            {
                                _userFormulas.Remove(wrapper);
                                GroupRelationManager.Delete(listItem.Group.Text, wrapper.Name, false);
                            }
                            else
                            {
                                serverSideFormulasNames.Add(wrapper.Name);
                            }
                        }
                    }

                    if (serverSideFormulasNames.Count > 0)
                    {
                        // Joins the names with commas, so ["X","Y"] becomes "X, Y" in the error
                        // text.
                        var result = serverSideFormulasNames.Aggregate((preview, current) => $"{preview}, {current}");

                        RadMessageBox.Show(this, $"Can't delete formula(s) '{result}'", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }

                    // Rebuilds only when something other than a server study was checked; with 3
                    // checked and 1 server study, 1 ≠ 3, so the list reloads.
                    if (serverSideFormulasNames.Count != lbIndicators.CheckedItems.Count)
                    {
                        LoadIndicatorsToListBox();
                        Changed = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as on selection change: Delete stays enabled while anything is selected or
        /// checked.
        /// </summary>
        private void lbIndicators_ItemCheckedChanged(object sender, ListViewItemEventArgs e)
        {
            btnDelete.Enabled = e.ListViewElement.SelectedIndex != -1 || e.ListViewElement.CheckedItems.Count > 0;
        }

        /// <summary>
        /// Opens the organizer as a modal dialog and ignores its result.
        /// </summary>
        private void btnOrganiser_Click(object sender, EventArgs e)
        {
            new frmOrganizer().ShowDialog();
        }
    }
}
