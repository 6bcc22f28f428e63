/*
 * Loads the saved list of indicator templates from an XML file in the user's documents and shows
 * it in a grouped list view. The groups and each template's group come from a GroupRelationManager
 * backed by a second file. Selecting an item puts that same instance into _template and fills the
 * editor from it: X, Y, Z and dot-size picks in 2D/3D mode, or a variable set of IndicatorRow
 * controls in spider mode. Save and Delete rewrite the whole list to the file and reset the editor
 * to a fresh template. Dragging moves items between groups or reorders groups, and each change
 * goes to the relation manager. When the manager reports a change, RefreshGroups runs and then
 * LoadTemplates, each re-posted to the UI thread if needed.
 */
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.TSIndicators.Forms;
using M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.BuiltIn;
using M4.Properties;
using M4.JALVANEX.Baskets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.TreeView.Dom;

namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
    /// <summary>
    /// Dialog that edits named indicator templates. The template name is the single key shared by
    /// the list items, the XML file and the group relations, so renaming or matching always goes by
    /// name text.
    /// </summary>
    public class TemplatesIndicatorsDialog : RadForm
    {
        #region Fields

        /// <summary>
        /// Every template known to the dialog. It is written whole to the XML file on each save or
        /// delete.
        /// </summary>
        private List<TemplateIndicators> _templates;
        /// <summary>
        /// Template being edited. It is either a fresh object not yet in the list, or the same
        /// instance held in the list, which is then edited in place.
        /// </summary>
        private TemplateIndicators _template;
        /// <summary>
        /// Path of the XML file that holds the whole template list; it is rebuilt from
        /// PathConstants.MyDocuments on every access.
        /// </summary>
        private string _pathFile { get { return Path.Combine(PathConstants.MyDocuments, "TemplateIndicators.xml"); } }

        /// <summary>
        /// Relations file handed to GroupRelationManager, which owns its contents; this class only
        /// passes the path once, in the constructor.
        /// </summary>
        private string _pathRelation { get { return Path.Combine(PathConstants.MyDocuments, "TemplateIndicators.gr"); } }





        /// <summary>
        /// Group source for the view: RefreshGroups rebuilds the list groups from GetAll, and
        /// UpdateListItem places each item by GetGroupName on the template name.
        /// </summary>
        GroupRelationManager _groupRelationManager;

        /// <summary>
        /// Creates the built-in indicator instances for AddIndicator and is passed to every spider
        /// IndicatorRow.
        /// </summary>
        private LightningChartTSIndicatorsManager _TSIndicatorsManager;


        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls, then the groups, then the items, in that order. The combo and spin
        /// settings after LoadTemplates leave the editor empty, with built-in picks preselected.
        /// </summary>
        public TemplatesIndicatorsDialog(LightningChartTSIndicatorsManager TSIndicatorsManager)
        {
            // Must run first, because every later line touches controls created by the designer.
            InitializeComponent();

            // Groups must be loaded before the templates, because UpdateListItem places each item
            // into a group found by name.
            _groupRelationManager = new GroupRelationManager(_pathRelation);

            // Stored before any spider row can be built, since CreateNewOrderRow passes it to each
            // IndicatorRow.
            _TSIndicatorsManager = TSIndicatorsManager;

            // Creates one list group for each key returned by GetAll, so items placed later can
            // find their group by name.
            RefreshGroups();


            // The event handler can be raised off the UI thread; RefreshGroups and LoadTemplates
            // re-post themselves with BeginInvoke when that happens.
            _groupRelationManager.GroupRelationsUpdated += _groupRelationManager_GroupRelationsUpdated;



            // Selecting 2D fires cmb2D3D_SelectedIndexChanged, which enables the X/Y/dot controls
            // and disables Z.
            cmb2D3D.SelectedIndex = 0;
            // Blanks every axis label and the name box; with blank labels, EnableBtnSave keeps
            // Save disabled until picks are made.
            SetToDefault();

            // Items are added here without a group; LoadTemplates below assigns each one to its
            // group.
            GetTemplates();

            // The starting template is not in _templates; btnSave_Click adds it only when nothing
            // is selected in the list.
            _template = new TemplateIndicators();

            // DragDropService_PreviewDragDrop marks drops as handled, so the list view's own move
            // is replaced by the moves done in that handler.
            this.lvTemplates.ListViewElement.DragDropService.PreviewDragDrop += this.DragDropService_PreviewDragDrop;
            this.lvTemplates.ListViewElement.DragDropService.PreviewDragStart += this.DragDropService_PreviewDragStart;
            this.txtSymbol.LostFocus += TxtSymbol_LostFocus;

            // Edit and Delete read the group that lvTemplates_ItemMouseDown stores in the menu
            // item tags.
            this.mnuAddGroup.Click += this.MnuAddGroup_Click;
            this.mnuDeleteGroup.Click += this.MnuDeleteGroup_Click;
            this.mnuEditGroup.Click += this.MnuEditGroup_Click;


            // Puts each template item into its stored group and records names that have no group
            // under Default.
            LoadTemplates();


            // Index 1 is the built-in picker and index 0 the custom one, as AddIndicator reads
            // them.
            cmbXAxis.SelectedIndex = 1;
            cmbYAxis.SelectedIndex = 1;
            cmbZAxis.SelectedIndex = 1;
            cmbDotSize.SelectedIndex = 1;
            // The designer minimum is 1. Dropping it to 0 lets Value 0 clear all indicator rows
            // while in 2D/3D mode.
            numOrdersCount.Minimum = 0;
            numOrdersCount.Value = 0;


            // Appended after the designer's 2D and 3D entries, so index 0 is 2D, 1 is 3D and 2 is
            // the spider chart throughout this class.
            cmb2D3D.Items.Add("SpiderChart");
        }

        /// <summary>
        /// Groups are refreshed before items, so UpdateListItem finds newly added groups by name.
        /// </summary>
        private void _groupRelationManager_GroupRelationsUpdated()
        {
            RefreshGroups();
            LoadTemplates();
        }

        /// <summary>
        /// Resets the pickers to built-in and blanks the labels and the name box; it changes
        /// neither _template nor the 2D/3D mode.
        /// </summary>
        private void SetToDefault()
        {
            cmbXAxis.SelectedIndex = cmbYAxis.SelectedIndex = cmbZAxis.SelectedIndex = cmbDotSize.SelectedIndex = 1;
            lblXAxis.Text = lblYAxis.Text = lblZAxis.Text = lblDotSize.Text = txtSymbol.Text = "";
        }

        /// <summary>
        /// Only the manager is updated here; the view shows a group once RefreshGroups has run.
        /// </summary>
        private void MnuAddGroup_Click(object sender, EventArgs e)
        {
            _groupRelationManager.AddNew();
        }

        private void MnuEditGroup_Click(object sender, EventArgs e)
        {
            // Both menu tags are set to the same group on right-click, so the edit item's tag also
            // identifies the group here.
            var group = mnuEditGroup.Tag as ListViewDataItemGroup;

            if (group == null)
            {
                return;
            }

            // The returned name is set on the existing header, and items keep their group object,
            // so they follow the rename.
            group.Text = _groupRelationManager.Edit(group.Text);
        }

        private void MnuDeleteGroup_Click(object sender, EventArgs e)
        {
            var group = mnuEditGroup.Tag as ListViewDataItemGroup;

            if (group == null)
            {
                return;
            }

            var groupName = group.Text;

            // The group is removed from the manager first; its items are then regrouped only in
            // the view.
            _groupRelationManager.Delete(groupName);

            // Null when no Default group is listed, and the loop below then leaves the items with
            // no group.
            var defaultGroup = GetDefaultGroup();

            // Items are moved to "Default" before their group is removed so they stay listed.
            // Moving an item removes it from this group's Items, so the walk goes backwards.
            var count = group.Items.Count;

            for (int i = count - 1; i >= 0; i--)
            {
                group.Items[i].Group = defaultGroup;
            }

            // The header is removed only after the loop has emptied it.
            lvTemplates.Groups.Remove(group);
        }

        /// <summary>
        /// Runs once at startup. A missing file gives an empty list, and the items are added
        /// without a group for LoadTemplates to place.
        /// </summary>
        private void GetTemplates()
        {
            if (File.Exists(_pathFile))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<TemplateIndicators>));


                // OpenOrCreate runs only after File.Exists, so it opens the existing file. A
                // deserialization error is not caught here and leaves the constructor.
                using (FileStream fs1 = new FileStream(_pathFile, FileMode.OpenOrCreate))
                {
                    _templates = xmlSerializer.Deserialize(fs1) as List<TemplateIndicators>;
                }
            }
            else
            {
                _templates = new List<TemplateIndicators>();
            }

            if (_templates.Count > 0)
            {
                foreach (var template in _templates)
                {
                    // Each item carries its template in Tag, the link
                    // lvTemplates_SelectedIndexChanged uses to recover the instance.
                    lvTemplates.Items.AddRange(new ListViewDataItem[] { TemplateIndicatorsToListViewDataItem(template) });
                }
            }
        }
        /// <summary>
        /// Text is the template name and Tag the instance, the two values the rest of the class
        /// matches on.
        /// </summary>
        private ListViewDataItem TemplateIndicatorsToListViewDataItem(TemplateIndicators template)
        {
            return new ListViewDataItem(template.Name)
            {
                Tag = template
            };
        }
        /// <summary>
        /// Group headers are opted in to dragging here; other drag starts keep the service's own
        /// decision.
        /// </summary>
        private void DragDropService_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            if (e.DragInstance is SimpleListViewGroupVisualItem)
            {
                e.CanStart = true;
            }
        }
        /// <summary>
        /// Handles the drop itself, so the list view does not move anything on its own. A drop on
        /// empty space targets the last group.
        /// </summary>
        private void DragDropService_PreviewDragDrop(object sender, Telerik.WinControls.RadDropEventArgs e)
        {
            // Handled stays unset here, so a drop with no hit target is left to the service's
            // default behaviour.
            if (e.HitTarget == null)
            {
                return;
            }

            e.Handled = true;

            // The item or group under the drop point; a visual item hit directly overrides it on
            // the next lines.
            var dataItem = this.lvTemplates.ListViewElement.ViewElement.GetItemAt(e.DropLocation);

            var itemVisual = e.HitTarget as SimpleListViewVisualItem;
            if (itemVisual != null)
            {
                dataItem = itemVisual.Data;
            }

            // At most one of these casts succeeds; when both are null the drop is only marked
            // handled.
            var groupVisualItem = e.DragInstance as SimpleListViewGroupVisualItem;
            var itemDragInstance = e.DragInstance as SimpleListViewVisualItem;

            if (itemDragInstance != null)
            {
                // Target is the header under the pointer, else the group of the item under it,
                // else the last group.
                var targetGroup = dataItem != null ? dataItem as ListViewDataItemGroup ?? dataItem.Group : this.lvTemplates.Groups.LastOrDefault();
                var dragItem = itemDragInstance.Data;
                // The item's current group name; the relation moves only when it differs from the
                // target's name.
                var oldGroup = dragItem.Group.Text;

                if (targetGroup != null && oldGroup != targetGroup.Text)
                {
                    // The old relation is dropped without saving, then the name is added under the
                    // target group.
                    _groupRelationManager.Delete(oldGroup, dragItem.Text);
                    // The name is recorded under the target group; the item is then moved in the
                    // view by hand, because Handled blocks the list view's own move.
                    _groupRelationManager.Add(targetGroup.Text, dragItem.Text);

                    dragItem.Group = targetGroup;
                }
            }
            else if (groupVisualItem != null)
            {
                // Same target rule as for a dragged item: header under the pointer, else the group
                // of the item under it, else the last group.
                var targetGroup = dataItem != null ? dataItem as ListViewDataItemGroup ?? dataItem.Group : this.lvTemplates.Groups.LastOrDefault();
                // Index is taken before the dragged group is removed. With groups A,B,C, dragging
                // A onto C gives index 2, so the result is B,C,A. Dragging C onto A gives index 0,
                // so the result is C,A,B.
                var targetIndex = this.lvTemplates.Groups.IndexOf(targetGroup);

                // The dragged header is matched to its group by text, so the first group with that
                // name is the one moved.
                var dragGroup = this.lvTemplates.Groups.FirstOrDefault(g => g.Text == groupVisualItem.Text);

                if (targetGroup != null && groupVisualItem.Text != targetGroup.Text && dragGroup != null)
                {
                    this.lvTemplates.Groups.Remove(dragGroup);
                    this.lvTemplates.Groups.Insert(targetIndex, dragGroup);

                    // The new on-screen order of group names becomes the stored priority.
                    var priority = this.lvTemplates.Groups.Select(g => g.Text);

                    // The manager receives the full ordered list of names, not just the moved
                    // group.
                    _groupRelationManager.Sort(priority);
                }
            }
        }

        /// <summary>
        /// Loads the selected template into the editor in this order: mode, name, then either the
        /// spider rows or the four axis picks. It finishes by enabling Save and Delete.
        /// </summary>
        private void lvTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection leaves the editor as it is; SaveToFile clears the selection this
            // way after each save.
            if (lvTemplates.SelectedIndex == -1)
            {
                return;
            }

            // Same instance as in _templates, so later edits change the stored template directly.
            _template = this.lvTemplates.SelectedItem?.Tag as TemplateIndicators;

            // A non-empty Rows list means spider (2). Otherwise no Z indicator means 2D (0), else
            // 3D (1). The mode is set before the labels because the mode handler blanks the labels
            // of disabled axes.
            cmb2D3D.SelectedIndex = _template.Rows != null && _template.Rows.Count > 0 ? 2 : (_template.CustomIndicatorZ == null && _template.BuiltInIndicatorZ == null) ? 0 : 1;

            // Set directly, without EnableBtnSave, so the buttons are enabled explicitly at the
            // end instead.
            txtSymbol.Text = _template.Name;

            if (cmb2D3D.SelectedIndex == 2)
            {
                // Going through 0 first fires ValueChanged and disposes every row, even when the
                // count is unchanged. Rows are then rebuilt from _template.Rows when the real
                // count is set.
                numOrdersCount.Minimum = 0;
                numOrdersCount.Value = 0;
                numOrdersCount.Minimum = 2;
                // For example, a template with 3 rows sets 3, and CreateNewOrderRow prefills rows
                // 1 to 3 from _template.Rows.
                numOrdersCount.Value = _template.Rows.Count;
            }
            else
            {
                // Each axis prefers the custom indicator. The combo index is set to match, 0 for
                // custom and 1 for built-in, so a new pick on that axis opens the same kind of
                // picker.
                if (_template.CustomIndicatorX != null)
                {
                    lblXAxis.Text = _template.CustomIndicatorX.Name;
                    cmbXAxis.SelectedIndex = 0;
                }
                else
                {
                    // The built-in label shows the indicator name with its parameter values, as
                    // built by WriteLabel.
                    WriteLabel(_template.BuiltInIndicatorX, lblXAxis);
                    cmbXAxis.SelectedIndex = 1;
                }
                if (_template.CustomIndicatorY != null)
                {
                    lblYAxis.Text = _template.CustomIndicatorY.Name;
                    cmbYAxis.SelectedIndex = 0;
                }
                else
                {
                    WriteLabel(_template.BuiltInIndicatorY, lblYAxis);
                    cmbYAxis.SelectedIndex = 1;
                }
                // A 2D template has no Z indicator, so Z is left as the mode handler set it.
                if (_template.CustomIndicatorZ != null)
                {
                    lblZAxis.Text = _template.CustomIndicatorZ.Name;
                    cmbZAxis.SelectedIndex = 0;
                }
                else if (_template.BuiltInIndicatorZ != null)
                {
                    WriteLabel(_template.BuiltInIndicatorZ, lblZAxis);
                    cmbZAxis.SelectedIndex = 1;
                }
                if (_template.CustomIndicatorDotSize != null)
                {
                    lblDotSize.Text = _template.CustomIndicatorDotSize.Name;
                    cmbDotSize.SelectedIndex = 0;
                }
                else
                {
                    WriteLabel(_template.BuiltInIndicatorDotSize, lblDotSize);
                    cmbDotSize.SelectedIndex = 1;
                }
            }

            // Both are enabled for any shown template, without the label checks of EnableBtnSave.
            btnSave.Enabled = true;
            btnDelete.Enabled = true;
        }

        /// <summary>
        /// Right-clicking a group header opens the groups menu. Add is always shown; Edit and
        /// Delete are shown for any group other than Default, and their tags carry that group to
        /// the handlers.
        /// </summary>
        private void lvTemplates_ItemMouseDown(object sender, ListViewItemMouseEventArgs e)
        {
            // Edit and Delete stay hidden unless a group other than "Default" is right-clicked, so
            // "Default" can never be renamed or deleted.
            this.mnuDeleteGroup.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.mnuEditGroup.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;

            if (e.OriginalEventArgs.Button == MouseButtons.Right)
            {
                // Cursor position in screen coordinates, where the menu opens.
                var point = Control.MousePosition;

                // Right-clicking an item that is not a group header opens no menu here.
                if (e.Item is ListViewDataItemGroup)
                {
                    if (e.Item.Text != "Default")
                    {
                        mnuDeleteGroup.Tag = e.Item;
                        mnuEditGroup.Tag = e.Item;

                        this.mnuDeleteGroup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
                        this.mnuEditGroup.Visibility = Telerik.WinControls.ElementVisibility.Visible;
                    }

                    groupsMenu.Show(point);
                }
            }
        }

        /// <summary>
        /// Collapsing Edit and Delete first undoes any visibility left from an earlier right-click
        /// on a header.
        /// </summary>
        private void lvTemplates_MouseClick(object sender, MouseEventArgs e)
        {
            this.mnuDeleteGroup.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.mnuEditGroup.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            if (e.Button == MouseButtons.Right)
            {
                var point = Control.MousePosition;

                // Right-click on empty space shows only Add Group.
                groupsMenu.Show(point);
            }
        }

        /// <summary>
        /// Indexes 0 and 1 enable X, Y and dot size and hide the row count, and 1 also enables Z.
        /// Index 2 disables every axis picker, blanks its labels and shows the row count with 2
        /// rows. In 2D/3D mode the labels of enabled axes keep their text.
        /// </summary>
        private void cmb2D3D_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (cmb2D3D.SelectedIndex < 2)
            {
                // If the count was above 0, this value change disposes every spider row through
                // numOrdersCount_ValueChanged.
                numOrdersCount.Minimum = 0;
                numOrdersCount.Value = 0;
                numOrdersCount.Visible = false;

                cmbXAxis.Enabled = true;
                btnXAxis.Enabled = true;

                cmbYAxis.Enabled = true;
                btnYAxis.Enabled = true;

                cmbDotSize.Enabled = true;
                btnDotSize.Enabled = true;
            }
            // Z is disabled and blanked in 2D, so a 2D save never needs a Z label.
            if (cmb2D3D.SelectedIndex == 0)
            {
                cmbZAxis.Enabled = false;
                btnZAxis.Enabled = false;
                lblZAxis.Text = "";
            }
            else if (cmb2D3D.SelectedIndex == 1)
            {
                cmbZAxis.Enabled = true;
                btnZAxis.Enabled = true;
            }
            else
            {
                cmbXAxis.Enabled = false;
                btnXAxis.Enabled = false;
                lblXAxis.Text = "";

                cmbYAxis.Enabled = false;
                btnYAxis.Enabled = false;
                lblYAxis.Text = "";

                cmbZAxis.Enabled = false;
                btnZAxis.Enabled = false;
                lblZAxis.Text = "";

                cmbDotSize.Enabled = false;
                btnDotSize.Enabled = false;
                lblDotSize.Text = "";

                // Resetting through 0 clears any old rows before the spider view starts with 2
                // empty rows.
                numOrdersCount.Minimum = 0;
                numOrdersCount.Value = 0;
                numOrdersCount.Minimum = 2;
                numOrdersCount.Value = 2;
                numOrdersCount.Visible = true;
            }

            // Recomputed because the mode decides which labels must be filled for Save.
            EnableBtnSave();
        }

        /// <summary>
        /// Validates the picks, copies spider rows into _template, applies the new name, records
        /// the group relation and then calls SaveToFile. Axis picks need no copying here, because
        /// the axis button handlers write them into _template as they are made.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Checks the labels rather than the template fields. A label is blank whenever an axis
            // has no pick.
            if (cmb2D3D.SelectedIndex < 2)
            {
                if (string.IsNullOrEmpty(lblXAxis.Text) || string.IsNullOrEmpty(lblYAxis.Text) || string.IsNullOrEmpty(lblDotSize.Text))
                {
                    RadMessageBox.Show("All indicators should be select", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                else if (cmb2D3D.SelectedIndex == 1 && string.IsNullOrEmpty(lblZAxis.Text))
                {
                    RadMessageBox.Show("All indicators should be select", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
            }
            if (cmb2D3D.SelectedIndex == 2)
            {
                List<TemplateIndicatorRow> rows = new List<TemplateIndicatorRow>();
                int controlFound = 0;
                // Rows are found by control name, in the order they were added, which is the order
                // stored in Rows.
                foreach (IndicatorRow control in tlpOrders.Controls.Find("IndicatorRow", false))
                {

                    // A row with no indicator of either kind stops the save before anything is
                    // written, and the rows collected so far are dropped.
                    if (control.builIndicator == null && control.customIndicator == null)
                    {
                        RadMessageBox.Show("All indicators should be select", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    TemplateIndicatorRow row = new TemplateIndicatorRow();
                    row.BuiltInIndicator = control.builIndicator;
                    row.CustomIndicator = control.customIndicator;
                    rows.Add(row);
                    controlFound++;
                }

                // Reached only when the table holds no rows, which the spider minimum of 2
                // normally prevents.
                if (controlFound == 0)
                {
                    RadMessageBox.Show("should be select minimum 1 indicator", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                // Replaces the stored rows as a whole; Rows is assigned only in spider mode.
                _template.Rows = rows;
            }

            // The old name is kept so the list item can still be found by its previous text after
            // the rename.
            var lastName = _template.Name;
            _template.Name = txtSymbol.Text;

            // With nothing selected, this is a new template; a selected one is already in the
            // list.
            if (lvTemplates.SelectedIndex == -1)
            {
                // Added before the group lookup, so SaveToFile finds it in _templates and creates
                // its list item.
                _templates.Add(_template);
            }

            // Falls back to "Default" when the name has no group yet.
            var oldGroup = _groupRelationManager.GetGroupName(_template.Name) ?? "Default";

            // Editing an existing template also renames its list item, which is found by the old
            // name.
            if (lvTemplates.SelectedIndex > -1)
            {
                // The relation is dropped without saving and re-added under the same group below,
                // under the current name.
                _groupRelationManager.Delete(oldGroup, _template.Name);

                // Looked up by the old name, because the item text has not changed yet.
                var item = lvTemplates.Items.FirstOrDefault(x => x.Text == lastName);

                if (item != null)
                {
                    item.Text = txtSymbol.Text;
                }
            }

            // For a new name with no group yet, this records it under Default.
            _groupRelationManager.Add(oldGroup, _template.Name);



            // Writes the file, then resets the editor to a new empty template.
            SaveToFile();
        }

        /// <summary>
        /// FileMode.Create truncates the file, so the full list replaces the previous contents.
        /// </summary>
        private void SaveToFile()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<TemplateIndicators>));


            using (FileStream fs1 = new FileStream(_pathFile, FileMode.Create))
            {
                // Serialization runs before the view changes, so an exception here leaves the list
                // view as it was.
                xmlSerializer.Serialize(fs1, _templates);
            }
            // A list item is added, after serialization has succeeded, only for a template of the
            // list that no item shows yet: saving its group relation has listed a new one already,
            // and a deleted template gets none.
            if (_templates.Contains(_template) && lvTemplates.Items.All(x => x.Tag != _template))
            {

                // The name box text equals _template.Name at this point when called from
                // btnSave_Click.
                ListViewDataItem newItem = new ListViewDataItem(txtSymbol.Text);
                newItem.Tag = _template;
                lvTemplates.Items.Add(newItem);
            }

            // Clears the selection and starts a fresh template, so the next save creates a new
            // entry.
            lvTemplates.SelectedIndex = -1;
            lvTemplates.SelectedItem = null;

            // Any later axis pick writes into this fresh instance, not into the one just saved.
            _template = new TemplateIndicators();

            // Both stay disabled until EnableBtnSave or a new selection turns them on again.
            btnSave.Enabled = false;
            btnDelete.Enabled = false;

            // Resets the pickers and labels but keeps the 2D/3D mode, so the next template starts
            // in the same mode.
            SetToDefault();

            if (cmb2D3D.SelectedIndex == 2)
            {
                // After a save, the spider view restarts with 4 empty rows, since the fresh
                // template has no Rows.
                numOrdersCount.Minimum = 0;
                numOrdersCount.Value = 0;
                numOrdersCount.Minimum = 2;
                numOrdersCount.Value = 4;
            }

        }

        /// <summary>
        /// Enables Save and Delete together, or disables both. They need a non-blank name, plus X,
        /// Y and dot-size labels in 2D, plus a Z label in 3D.
        /// </summary>
        private void EnableBtnSave()
        {
            // The spider view needs only a name here; its rows are validated in btnSave_Click.
            if (!string.IsNullOrWhiteSpace(txtSymbol.Text) && cmb2D3D.SelectedIndex == 2)
            {
                btnSave.Enabled = true;
                btnDelete.Enabled = true;
            }
            else if (!string.IsNullOrWhiteSpace(txtSymbol.Text) && !string.IsNullOrEmpty(lblXAxis.Text) && !string.IsNullOrEmpty(lblYAxis.Text) && !string.IsNullOrEmpty(lblDotSize.Text))
            {
                // Example: in 3D with X, Y and dot size labelled but Z blank, control takes the
                // else branch and both buttons are disabled.
                if (cmb2D3D.SelectedIndex == 0 || (cmb2D3D.SelectedIndex == 1 && !string.IsNullOrEmpty(lblZAxis.Text)))
                {
                    btnSave.Enabled = true;
                    btnDelete.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                    btnDelete.Enabled = false;
                }
            }
            else
            {
                btnSave.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Save is re-checked only when the name box loses focus, not on every keystroke.
        /// </summary>
        private void TxtSymbol_LostFocus(object sender, EventArgs e)
        {
            EnableBtnSave();
        }

        /// <summary>
        /// Opens the X picker and stores the result in _template; the Y, Z and dot-size handlers
        /// repeat this for their axes.
        /// </summary>
        private void btnXAxis_Click(object sender, EventArgs e)
        {
            (var customIndicator, var builIndicator) = AddIndicator(cmbXAxis, lblXAxis, _template.BuiltInIndicatorX);

            // Both results null means the picker was cancelled, and the previous choice is kept.
            if (customIndicator != null || builIndicator != null)
            {
                // Picking built-in clears the custom field, because AddIndicator returns a null
                // custom indicator. Picking custom keeps the previous built-in one, which
                // AddIndicator returns unchanged, and selection still shows the custom one because
                // it is checked first.
                _template.CustomIndicatorX = customIndicator;
                _template.BuiltInIndicatorX = builIndicator;
            }

            EnableBtnSave();
        }

        /// <summary>
        /// Same steps as the X handler, for the Y fields.
        /// </summary>
        private void btnYAxis_Click(object sender, EventArgs e)
        {
            (var customIndicator, var builIndicator) = AddIndicator(cmbYAxis, lblYAxis, _template.BuiltInIndicatorY);

            if (customIndicator != null || builIndicator != null)
            {
                _template.CustomIndicatorY = customIndicator;
                _template.BuiltInIndicatorY = builIndicator;
            }

            EnableBtnSave();
        }

        /// <summary>
        /// Same steps as the X handler, for the Z fields; the Z button is enabled only in 3D.
        /// </summary>
        private void btnZAxis_Click(object sender, EventArgs e)
        {
            (var customIndicator, var builIndicator) = AddIndicator(cmbZAxis, lblZAxis, _template.BuiltInIndicatorZ);

            if (customIndicator != null || builIndicator != null)
            {
                _template.CustomIndicatorZ = customIndicator;
                _template.BuiltInIndicatorZ = builIndicator;
            }
            EnableBtnSave();
        }

        /// <summary>
        /// Same steps as the X handler, for the dot-size fields.
        /// </summary>
        private void btnDotSize_Click(object sender, EventArgs e)
        {
            (var customIndicator, var builIndicator) = AddIndicator(cmbDotSize, lblDotSize, _template.BuiltInIndicatorDotSize);

            if (customIndicator != null || builIndicator != null)
            {
                _template.CustomIndicatorDotSize = customIndicator;
                _template.BuiltInIndicatorDotSize = builIndicator;
            }

            EnableBtnSave();
        }

        /// <summary>
        /// Opens the custom or built-in picker, depending on the combo (0 = custom), and updates
        /// the label. Returns the chosen custom indicator and the built-in one.
        /// </summary>
        private (ItemWrapper customIndicator,  TSIndicator builIndicator) AddIndicator(RadDropDownList comboBox, RadLabel label, TSIndicator builIndicator)
        {
            // Stays null on the built-in path, so the caller clears the stored custom indicator.
            ItemWrapper customIndicator = null;

            // Index 0 is the designer's Custom Indicator item, and index 1 is Built-In Indicator.
            if (comboBox.SelectedIndex == 0)
            {
                // Shown modally and disposed by using once FormulaItem has been read.
                using (var customIndicatorsForm = new frmCustomIndicators(frmMain.GInstance, null, null, null, true))
                {
                    customIndicatorsForm.CloseOnInsert = true;
                    customIndicatorsForm.ShowDialog();
                    // A cancelled custom picker blanks the label, which keeps Save disabled.
                    label.Text = customIndicatorsForm.FormulaItem == null ? "" : customIndicatorsForm.FormulaItem.Name;
                    customIndicator = customIndicatorsForm.FormulaItem;
                }
            }
            else
            {
                // Built-in path: the dialog supplies only a name, and the indicators manager
                // creates the instance.
                using (var customIndicatorsForm = new InsertIndicatorDialog(null, true))
                {
                    customIndicatorsForm.CloseOnInsert = true;
                    customIndicatorsForm.ShowDialog();

                    // Re-picking the same built-in indicator passes the existing instance rather
                    // than its name.
                    if (builIndicator != null && builIndicator.Name == customIndicatorsForm.IndicatorName)
                    {
                        builIndicator = _TSIndicatorsManager.AddTSIndicator(builIndicator);
                    }
                    else
                    {
                        builIndicator = _TSIndicatorsManager.AddTSIndicator(customIndicatorsForm.IndicatorName); ;
                    }

                    // When the manager returns null, the label keeps its previous text.
                    if (builIndicator != null)
                    {
                        WriteLabel(builIndicator, label);
                    }
                }
            }

            return (customIndicator, builIndicator);
        }

        /// <summary>
        /// Writes "Name (p1, p2, …)". For example, parameters 14 and 2 give "Name (14, 2)".
        /// </summary>
        private void WriteLabel(TSIndicator indicator, RadLabel label)
        {
            var paramsStr = "";
            foreach (var param in indicator.Parameters)
            {
                // A null parameter value adds an empty entry: values 14 and null build ", 14, ",
                // which becomes "Name (14, )".
                paramsStr += ", " + param.Value?.ToString();
            }

            // Strips the leading ", "; with no parameters the label reads "Name ()".
            if (paramsStr.Length >= 2)
                paramsStr = paramsStr.Substring(2);

            label.Text = indicator.Name + " (" + paramsStr + ")";
        }

        /// <summary>
        /// Asks for confirmation, then removes the selected template from the list, the view and
        /// its group relation, and rewrites the file.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Without a selection nothing is deleted, since _template is then the unsaved fresh
            // instance.
            if (lvTemplates.SelectedIndex == -1)
            {
                return;
            }

            if (RadMessageBox.Show("Do you want to delete template " + lvTemplates.SelectedItem.Text + "?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
            {
                return;
            }

            // Removes by reference the instance chosen in lvTemplates_SelectedIndexChanged.
            _templates.Remove(_template);


            // Matches by name, so the first item with that text is removed.
            lvTemplates.Items.Remove(lvTemplates.Items.FirstOrDefault(x => x.Text == _template.Name));

            // The relation is keyed by name, so it is still found after the item has left the
            // view.
            var groupName = _groupRelationManager.GetGroupName(_template.Name);

            if (groupName != null)
            {
                // Deletes without saving, then saves the relations explicitly on the next line.
                _groupRelationManager.Delete(groupName, _template.Name, false);
                _groupRelationManager.SaveGroupsRelations();
            }

            // SaveToFile adds no item back because _template is no longer in _templates; it then
            // resets the editor.
            SaveToFile();
        }

        /// <summary>
        /// Makes the list groups match the manager's keys. Stale groups are removed, new ones are
        /// appended in key order, and existing ones keep their position and items.
        /// </summary>
        private void RefreshGroups()
        {
            // Marshals onto the UI thread, because the relations event may come from elsewhere.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(RefreshGroups));
                return;
            }

            // Begin and EndUpdate batch the group changes into one refresh.
            this.lvTemplates.Groups.BeginUpdate();

            var groupRelations = _groupRelationManager.GetAll();

            // A null result from the manager clears every group.
            if (groupRelations != null)
            {
                // Removes list groups no longer in the relations. The i-- keeps the index on the
                // item that shifted into place.
                for (int i = 0; i < this.lvTemplates.Groups.Count; i++)
                {
                    var appGroup = this.lvTemplates.Groups[i];

                    if (!groupRelations.ContainsKey(appGroup.Text))
                    {
                        this.lvTemplates.Groups.RemoveAt(i);
                        i--;
                    }
                }

                // Adds groups missing from the list and keeps the order of existing ones.
                foreach (var relation in groupRelations.Keys)
                {
                    // Linear search by text; a group is added only if no list group already has
                    // that name.
                    var existingGroup = false;
                    for (int i = 0; i < this.lvTemplates.Groups.Count; i++)
                    {
                        if (this.lvTemplates.Groups[i].Text == relation)
                        {
                            existingGroup = true;
                            break;
                        }
                    }

                    if (!existingGroup)
                    {
                        this.lvTemplates.Groups.Add(new ListViewDataItemGroup(relation));
                    }
                }
            }
            else
            {
                this.lvTemplates.Groups.Clear(); ;
            }

            this.lvTemplates.Groups.EndUpdate();
        }
        /// <summary>
        /// Null when no Default group is listed; callers then assign a null group.
        /// </summary>
        private ListViewDataItemGroup GetDefaultGroup()
        {
            return this.lvTemplates.Groups.FirstOrDefault(g => g.Text == "Default");
        }

        /// <summary>
        /// Re-applies group, text and tag for every template and keeps the current selection by
        /// name.
        /// </summary>
        private void LoadTemplates()
        {

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(LoadTemplates));
                return;
            }

            // The selection is restored by name after the items are refreshed.
            string selectedBasketName = string.Empty;

            if (this.lvTemplates.SelectedItem != null)
            {
                selectedBasketName = this.lvTemplates.SelectedItem.Text;
            }

            this.lvTemplates.BeginUpdate();

            foreach (var rs in _templates)
            {
                // Called without lastName, so items are matched only by the current name.
                UpdateListItem(rs);
            }

            this.lvTemplates.EndUpdate();


            if (!string.IsNullOrWhiteSpace(selectedBasketName))
            {
                var item = this.lvTemplates.Items.FirstOrDefault(i => i.Text == selectedBasketName);

                if (item != null)
                {
                    this.lvTemplates.SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Finds the item by current or previous name, creating it if missing. Names with no group
        /// are recorded under "Default".
        /// </summary>
        private void UpdateListItem(TemplateIndicators TemplateItem, string lastName = null)
        {
            if (TemplateItem == null)
                return;

            // Matches the current name or lastName; the first matching item is reused.
            var item = this.lvTemplates.Items.FirstOrDefault(i => i.Text == TemplateItem.Name || (i.Text == lastName));

            if (item == null)
            {
                item = new ListViewDataItem();
                // Added empty; its text and tag are set at the end of this method.
                this.lvTemplates.Items.Add(item);
            }

            var groupName = _groupRelationManager.GetGroupName(TemplateItem.Name);

            if (groupName != null)
            {
                item.Group = this.lvTemplates.Groups.FirstOrDefault(g => g.Text == groupName);
            }
            else
            {
                // Only the relation is recorded; the item itself gets Default through the
                // null-group check below.
                _groupRelationManager.Add("Default", TemplateItem.Name, true);
            }
            // A stored group name with no matching list group also falls back to "Default".
            if (item.Group == null)
            {
                item.Group = this.GetDefaultGroup();
            }

            // Text and Tag are written each time, so a renamed template refreshes its item.
            item.Text = TemplateItem.Name;
            item.Tag = TemplateItem;


        }

        /// <summary>
        /// Fires on every value change, including the resets through 0 elsewhere in this class, and
        /// each change rebuilds the rows to the new count.
        /// </summary>
        private void numOrdersCount_ValueChanged(object sender, EventArgs e)
        {
            var ordersCount = (int)this.numOrdersCount.Value;

            AddOrderRows(ordersCount);
        }

        /// <summary>
        /// Grows or shrinks the spider rows to ordersCount. Surplus rows are removed from the end
        /// and disposed.
        /// </summary>
        protected void AddOrderRows(int ordersCount)
        {
            // The current rows, in the order they were added to tlpOrders.
            List<IndicatorRow> orderRows = GetOrdersRows();

            this.tlpOrders.SuspendLayout();

            // remove rows
            for (var i = orderRows.Count - 1; i >= ordersCount; i--)
            {
                // Example: 5 rows shrinking to 2 walks list indexes 4, 3 and 2, removing rows 5, 4
                // and 3.
                var row = orderRows[i];
                this.tlpOrders.Controls.Remove(row);
                row?.Dispose();
            }

            // RowCount is reset from the target count, and AddOrderRow then increments it once per
            // added row.
            this.tlpOrders.RowCount = ordersCount + 2;

            // Row indexes are 1-based. New rows continue after the existing ones, so 3 rows
            // growing to 5 adds indexes 4 and 5.
            for (var i = orderRows.Count + 1; i <= ordersCount; i++)
            {
                // Passes the 1-based index, which CreateNewOrderRow uses to prefill from
                // _template.Rows.
                AddOrderRow(i);

                // Pumps messages every 10 rows so a large count does not freeze the dialog.
                if (i % 10 == 0)
                {
                    Application.DoEvents();
                }
            }

            // Layout was suspended while rows changed, so the table lays out once here.
            this.tlpOrders.ResumeLayout(false);
            this.tlpOrders.PerformLayout();

            // hide arrow column
            this.tlpOrders.ColumnStyles[0].SizeType = SizeType.Absolute;
            this.tlpOrders.ColumnStyles[0].Width = 0;


            // Runs after layout, so the last row's Bottom is current.
            UpdateSize();
        }

        /// <summary>
        /// Adds a row control that spans every column of the table and returns it.
        /// </summary>
        protected IndicatorRow AddOrderRow(int index)
        {
            IndicatorRow row = CreateNewOrderRow(index);

            // Added without a cell position, so the table places it in the next free cell.
            this.tlpOrders.Controls.Add(row);
            this.tlpOrders.RowCount++;
            this.tlpOrders.SetColumnSpan(row, this.tlpOrders.ColumnCount);
            return row;
        }

        private IndicatorRow CreateNewOrderRow(int index)
        {
            // GetOrdersRows, GetLastRow and btnSave_Click all search for this name, so it must
            // stay "IndicatorRow".
            var row = new IndicatorRow(index, _TSIndicatorsManager)
            {
                Dock = DockStyle.Top,
                Name = "IndicatorRow"
            };

            if (_template != null)
            {
                // Only indexes within the template's Rows are prefilled; later rows start empty.
                // For example, with 2 stored rows, row 3 stays empty.
                if (_template.Rows != null && _template.Rows.Count >= index)
                {
                    // A stored custom indicator takes priority; the built-in one is copied only
                    // when no custom indicator is set.
                    if (_template.Rows[index - 1].CustomIndicator != null)
                    {
                        row.customIndicator = _template.Rows[index - 1].CustomIndicator;
                    }
                    else
                    {
                        row.builIndicator = _template.Rows[index - 1].BuiltInIndicator;
                    }
                }
            }


            return row;
        }

        /// <summary>
        /// Returns the most recently added row, or null when there are none.
        /// </summary>
        protected IndicatorRow GetLastRow()
        {
            IndicatorRow lastRow = null;
            // Find with false searches only the direct children of tlpOrders.
            var allControls = this.tlpOrders.Controls.Find("IndicatorRow", false);

            for (var i = allControls.Length - 1; i >= 0; i--)
            {
                var control = allControls[i];

                if (control is IndicatorRow)
                {
                    lastRow = control as IndicatorRow; break;
                }
            }
            return lastRow;
        }

        /// <summary>
        /// Returns every row control directly in tlpOrders, in collection order, or an empty list
        /// when there are none.
        /// </summary>
        protected List<IndicatorRow> GetOrdersRows()
        {
            List<IndicatorRow> rows = new List<IndicatorRow>();
            var allControls = this.tlpOrders.Controls.Find("IndicatorRow", false);

            foreach (var control in allControls)
            {
                if (control is IndicatorRow)
                {
                    rows.Add(control as IndicatorRow);
                }
            }

            return rows;
        }

        /// <summary>
        /// Virtual, so a derived class can override how the rows area is sized.
        /// </summary>
        protected virtual void UpdateSize()
        {
            //height
            IndicatorRow lastRow = GetLastRow();
            if (lastRow != null)
            {
                // Sizes the table to end at the last row so the scrollable panel covers all rows.
                this.tlpOrders.Height = lastRow.Bottom;
            }
        }

        #endregion



        #region Designer

        /// <summary>
        /// Disposes the designer components container, which holds groupsMenu; base.Dispose
        /// disposes the child controls, spider rows included.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplatesIndicatorsDialog));
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem8 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem9 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem10 = new Telerik.WinControls.UI.RadListDataItem();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.lvTemplates = new Telerik.WinControls.UI.RadListView();
            this.groupsMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.txtSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.cmb2D3D = new Telerik.WinControls.UI.RadDropDownList();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.cmbXAxis = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbYAxis = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbZAxis = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbDotSize = new Telerik.WinControls.UI.RadDropDownList();
            this.btnDotSize = new Telerik.WinControls.UI.RadButton();
            this.btnZAxis = new Telerik.WinControls.UI.RadButton();
            this.btnYAxis = new Telerik.WinControls.UI.RadButton();
            this.btnXAxis = new Telerik.WinControls.UI.RadButton();
            this.lblSymbolName = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.lblXAxis = new Telerik.WinControls.UI.RadLabel();
            this.lblDotSize = new Telerik.WinControls.UI.RadLabel();
            this.lblZAxis = new Telerik.WinControls.UI.RadLabel();
            this.lblYAxis = new Telerik.WinControls.UI.RadLabel();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.pnlOrders = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpOrders = new System.Windows.Forms.TableLayoutPanel();
            this.lblOrderTag = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.numOrdersCount = new Telerik.WinControls.UI.RadSpinEditor();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb2D3D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbXAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbZAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDotSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDotSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnXAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbolName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblXAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDotSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblZAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblYAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).BeginInit();
            this.pnlOrders.PanelContainer.SuspendLayout();
            this.pnlOrders.SuspendLayout();
            this.tlpOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lvTemplates
            // 
            this.lvTemplates.AllowDragDrop = true;
            this.lvTemplates.AllowDrop = true;
            this.lvTemplates.AllowEdit = false;
            this.lvTemplates.AllowRemove = false;
            this.lvTemplates.EnableCustomGrouping = true;
            this.lvTemplates.Location = new System.Drawing.Point(8, 8);
            this.lvTemplates.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lvTemplates.Name = "lvTemplates";
            this.lvTemplates.ShowGroups = true;
            this.lvTemplates.Size = new System.Drawing.Size(301, 433);
            this.lvTemplates.TabIndex = 26;
            this.lvTemplates.Text = "radListView1";
            this.lvTemplates.ThemeName = "VisualStudio2012Dark";
            this.lvTemplates.SelectedIndexChanged += new System.EventHandler(this.lvTemplates_SelectedIndexChanged);
            this.lvTemplates.ItemMouseDown += new Telerik.WinControls.UI.ListViewItemMouseEventHandler(this.lvTemplates_ItemMouseDown);
            this.lvTemplates.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvTemplates_MouseClick);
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
            this.mnuAddGroup.UseCompatibleTextRendering = false;
            // 
            // mnuEditGroup
            // 
            this.mnuEditGroup.Image = global::M4.Properties.Resources._6_Edit_Group;
            this.mnuEditGroup.Name = "mnuEditGroup";
            this.mnuEditGroup.Text = "Edit Group";
            this.mnuEditGroup.UseCompatibleTextRendering = false;
            // 
            // mnuDeleteGroup
            // 
            this.mnuDeleteGroup.Image = global::M4.Properties.Resources._5_Delete_Group;
            this.mnuDeleteGroup.Name = "mnuDeleteGroup";
            this.mnuDeleteGroup.Text = "Delete Group";
            this.mnuDeleteGroup.UseCompatibleTextRendering = false;
            // 
            // txtSymbol
            // 
            this.txtSymbol.Location = new System.Drawing.Point(325, 12);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.NullText = "Symbol";
            this.txtSymbol.Size = new System.Drawing.Size(276, 24);
            this.txtSymbol.TabIndex = 28;
            this.txtSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // cmb2D3D
            // 
            radListDataItem1.Text = "2D";
            radListDataItem2.Text = "3D";
            this.cmb2D3D.Items.Add(radListDataItem1);
            this.cmb2D3D.Items.Add(radListDataItem2);
            this.cmb2D3D.Location = new System.Drawing.Point(607, 13);
            this.cmb2D3D.Name = "cmb2D3D";
            this.cmb2D3D.Size = new System.Drawing.Size(142, 24);
            this.cmb2D3D.TabIndex = 30;
            this.cmb2D3D.ThemeName = "VisualStudio2012Dark";
            this.cmb2D3D.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmb2D3D_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnSave.Enabled = false;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Location = new System.Drawing.Point(755, 13);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(32, 24);
            this.btnSave.TabIndex = 31;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cmbXAxis
            // 
            radListDataItem3.Text = "Custom Indicator ";
            radListDataItem4.Text = "Built-In Indicator";
            this.cmbXAxis.Items.Add(radListDataItem3);
            this.cmbXAxis.Items.Add(radListDataItem4);
            this.cmbXAxis.Location = new System.Drawing.Point(459, 52);
            this.cmbXAxis.Name = "cmbXAxis";
            this.cmbXAxis.Size = new System.Drawing.Size(142, 24);
            this.cmbXAxis.TabIndex = 34;
            this.cmbXAxis.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbYAxis
            // 
            radListDataItem5.Text = "Custom Indicator ";
            radListDataItem6.Text = "Built-In Indicator";
            this.cmbYAxis.Items.Add(radListDataItem5);
            this.cmbYAxis.Items.Add(radListDataItem6);
            this.cmbYAxis.Location = new System.Drawing.Point(459, 82);
            this.cmbYAxis.Name = "cmbYAxis";
            this.cmbYAxis.Size = new System.Drawing.Size(142, 24);
            this.cmbYAxis.TabIndex = 35;
            this.cmbYAxis.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbZAxis
            // 
            radListDataItem7.Text = "Custom Indicator ";
            radListDataItem8.Text = "Built-In Indicator";
            this.cmbZAxis.Items.Add(radListDataItem7);
            this.cmbZAxis.Items.Add(radListDataItem8);
            this.cmbZAxis.Location = new System.Drawing.Point(459, 112);
            this.cmbZAxis.Name = "cmbZAxis";
            this.cmbZAxis.Size = new System.Drawing.Size(142, 24);
            this.cmbZAxis.TabIndex = 36;
            this.cmbZAxis.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbDotSize
            // 
            radListDataItem9.Text = "Custom Indicator ";
            radListDataItem10.Text = "Built-In Indicator";
            this.cmbDotSize.Items.Add(radListDataItem9);
            this.cmbDotSize.Items.Add(radListDataItem10);
            this.cmbDotSize.Location = new System.Drawing.Point(459, 142);
            this.cmbDotSize.Name = "cmbDotSize";
            this.cmbDotSize.Size = new System.Drawing.Size(142, 24);
            this.cmbDotSize.TabIndex = 37;
            this.cmbDotSize.ThemeName = "VisualStudio2012Dark";
            // 
            // btnDotSize
            // 
            this.btnDotSize.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnDotSize.Image = ((System.Drawing.Image)(resources.GetObject("btnDotSize.Image")));
            this.btnDotSize.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDotSize.Location = new System.Drawing.Point(609, 141);
            this.btnDotSize.Name = "btnDotSize";
            this.btnDotSize.Size = new System.Drawing.Size(30, 25);
            this.btnDotSize.TabIndex = 38;
            this.btnDotSize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDotSize.ThemeName = "VisualStudio2012Dark";
            this.btnDotSize.Click += new System.EventHandler(this.btnDotSize_Click);
            // 
            // btnZAxis
            // 
            this.btnZAxis.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnZAxis.Image = ((System.Drawing.Image)(resources.GetObject("btnZAxis.Image")));
            this.btnZAxis.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnZAxis.Location = new System.Drawing.Point(609, 112);
            this.btnZAxis.Name = "btnZAxis";
            this.btnZAxis.Size = new System.Drawing.Size(30, 24);
            this.btnZAxis.TabIndex = 39;
            this.btnZAxis.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnZAxis.ThemeName = "VisualStudio2012Dark";
            this.btnZAxis.Click += new System.EventHandler(this.btnZAxis_Click);
            // 
            // btnYAxis
            // 
            this.btnYAxis.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnYAxis.Image = ((System.Drawing.Image)(resources.GetObject("btnYAxis.Image")));
            this.btnYAxis.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnYAxis.Location = new System.Drawing.Point(609, 83);
            this.btnYAxis.Name = "btnYAxis";
            this.btnYAxis.Size = new System.Drawing.Size(30, 23);
            this.btnYAxis.TabIndex = 40;
            this.btnYAxis.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnYAxis.ThemeName = "VisualStudio2012Dark";
            this.btnYAxis.Click += new System.EventHandler(this.btnYAxis_Click);
            // 
            // btnXAxis
            // 
            this.btnXAxis.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnXAxis.Image = ((System.Drawing.Image)(resources.GetObject("btnXAxis.Image")));
            this.btnXAxis.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnXAxis.Location = new System.Drawing.Point(609, 52);
            this.btnXAxis.Name = "btnXAxis";
            this.btnXAxis.Size = new System.Drawing.Size(30, 25);
            this.btnXAxis.TabIndex = 41;
            this.btnXAxis.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnXAxis.ThemeName = "VisualStudio2012Dark";
            this.btnXAxis.Click += new System.EventHandler(this.btnXAxis_Click);
            // 
            // lblSymbolName
            // 
            this.lblSymbolName.Location = new System.Drawing.Point(414, 58);
            this.lblSymbolName.Name = "lblSymbolName";
            this.lblSymbolName.Size = new System.Drawing.Size(39, 18);
            this.lblSymbolName.TabIndex = 42;
            this.lblSymbolName.Text = "X AXIS";
            this.lblSymbolName.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(414, 88);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(39, 18);
            this.radLabel1.TabIndex = 43;
            this.radLabel1.Text = "Y AXIS";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(414, 118);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(39, 18);
            this.radLabel2.TabIndex = 44;
            this.radLabel2.Text = "Z AXIS";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(400, 148);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(53, 18);
            this.radLabel3.TabIndex = 45;
            this.radLabel3.Text = "DOT SIZE";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // lblXAxis
            // 
            this.lblXAxis.Location = new System.Drawing.Point(645, 58);
            this.lblXAxis.Name = "lblXAxis";
            this.lblXAxis.Size = new System.Drawing.Size(83, 18);
            this.lblXAxis.TabIndex = 46;
            this.lblXAxis.Text = "Indicator Name";
            this.lblXAxis.ThemeName = "VisualStudio2012Dark";
            // 
            // lblDotSize
            // 
            this.lblDotSize.Location = new System.Drawing.Point(645, 148);
            this.lblDotSize.Name = "lblDotSize";
            this.lblDotSize.Size = new System.Drawing.Size(83, 18);
            this.lblDotSize.TabIndex = 47;
            this.lblDotSize.Text = "Indicator Name";
            this.lblDotSize.ThemeName = "VisualStudio2012Dark";
            // 
            // lblZAxis
            // 
            this.lblZAxis.Location = new System.Drawing.Point(645, 118);
            this.lblZAxis.Name = "lblZAxis";
            this.lblZAxis.Size = new System.Drawing.Size(83, 18);
            this.lblZAxis.TabIndex = 48;
            this.lblZAxis.Text = "Indicator Name";
            this.lblZAxis.ThemeName = "VisualStudio2012Dark";
            // 
            // lblYAxis
            // 
            this.lblYAxis.Location = new System.Drawing.Point(645, 88);
            this.lblYAxis.Name = "lblYAxis";
            this.lblYAxis.Size = new System.Drawing.Size(83, 18);
            this.lblYAxis.TabIndex = 49;
            this.lblYAxis.Text = "Indicator Name";
            this.lblYAxis.ThemeName = "VisualStudio2012Dark";
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.Location = new System.Drawing.Point(793, 12);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(32, 25);
            this.btnDelete.TabIndex = 50;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.ThemeName = "VisualStudio2012Dark";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pnlOrders
            // 
            this.pnlOrders.HorizontalScrollBarState = Telerik.WinControls.UI.ScrollState.AutoHide;
            this.pnlOrders.Location = new System.Drawing.Point(5, 21);
            this.pnlOrders.Name = "pnlOrders";
            // 
            // pnlOrders.PanelContainer
            // 
            this.pnlOrders.PanelContainer.Controls.Add(this.tlpOrders);
            this.pnlOrders.PanelContainer.Size = new System.Drawing.Size(428, 309);
            this.pnlOrders.Size = new System.Drawing.Size(430, 311);
            this.pnlOrders.TabIndex = 53;
            this.pnlOrders.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpOrders
            // 
            this.tlpOrders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tlpOrders.ColumnCount = 4;
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.54546F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this.tlpOrders.Controls.Add(this.lblOrderTag, 0, 0);
            this.tlpOrders.Controls.Add(this.radLabel5, 1, 0);
            this.tlpOrders.Controls.Add(this.radLabel6, 2, 0);
            this.tlpOrders.Controls.Add(this.radLabel7, 3, 0);
            this.tlpOrders.Location = new System.Drawing.Point(3, 3);
            this.tlpOrders.Name = "tlpOrders";
            this.tlpOrders.RowCount = 2;
            this.tlpOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpOrders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrders.Size = new System.Drawing.Size(430, 304);
            this.tlpOrders.TabIndex = 7;
            // 
            // lblOrderTag
            // 
            this.lblOrderTag.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOrderTag.Location = new System.Drawing.Point(3, 11);
            this.lblOrderTag.Name = "lblOrderTag";
            this.lblOrderTag.Size = new System.Drawing.Size(57, 18);
            this.lblOrderTag.TabIndex = 1;
            this.lblOrderTag.Text = "Order Tag";
            this.lblOrderTag.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOrderTag.ThemeName = "VisualStudio2012Dark";
            this.lblOrderTag.Visible = false;
            // 
            // radLabel5
            // 
            this.radLabel5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.radLabel5.Location = new System.Drawing.Point(180, 11);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(57, 18);
            this.radLabel5.TabIndex = 2;
            this.radLabel5.Text = "Order Tag";
            this.radLabel5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            this.radLabel5.Visible = false;
            // 
            // radLabel6
            // 
            this.radLabel6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.radLabel6.Location = new System.Drawing.Point(243, 11);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(57, 18);
            this.radLabel6.TabIndex = 3;
            this.radLabel6.Text = "Order Tag";
            this.radLabel6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            this.radLabel6.Visible = false;
            // 
            // radLabel7
            // 
            this.radLabel7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.radLabel7.Location = new System.Drawing.Point(370, 11);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(57, 18);
            this.radLabel7.TabIndex = 4;
            this.radLabel7.Text = "Order Tag";
            this.radLabel7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            this.radLabel7.Visible = false;
            // 
            // numOrdersCount
            // 
            this.numOrdersCount.Location = new System.Drawing.Point(831, 13);
            this.numOrdersCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOrdersCount.Name = "numOrdersCount";
            this.numOrdersCount.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOrdersCount.Size = new System.Drawing.Size(45, 24);
            this.numOrdersCount.TabIndex = 54;
            this.numOrdersCount.TabStop = false;
            this.numOrdersCount.ThemeName = "VisualStudio2012Dark";
            this.numOrdersCount.ThousandsSeparator = true;
            this.numOrdersCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOrdersCount.Visible = false;
            this.numOrdersCount.ValueChanged += new System.EventHandler(this.numOrdersCount_ValueChanged);
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radGroupBox1.Controls.Add(this.pnlOrders);
            this.radGroupBox1.HeaderText = "";
            this.radGroupBox1.Location = new System.Drawing.Point(400, 172);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(435, 344);
            this.radGroupBox1.TabIndex = 55;
            this.radGroupBox1.ThemeName = "VisualStudio2012Dark";
            // 
            // TemplatesIndicatorsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(980, 516);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.numOrdersCount);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblYAxis);
            this.Controls.Add(this.lblZAxis);
            this.Controls.Add(this.lblDotSize);
            this.Controls.Add(this.lblXAxis);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.lblSymbolName);
            this.Controls.Add(this.btnXAxis);
            this.Controls.Add(this.btnYAxis);
            this.Controls.Add(this.btnZAxis);
            this.Controls.Add(this.btnDotSize);
            this.Controls.Add(this.cmbDotSize);
            this.Controls.Add(this.cmbZAxis);
            this.Controls.Add(this.cmbYAxis);
            this.Controls.Add(this.cmbXAxis);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cmb2D3D);
            this.Controls.Add(this.txtSymbol);
            this.Controls.Add(this.lvTemplates);
            this.Name = "TemplatesIndicatorsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "TemplatesIndicatorsDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb2D3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbXAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbYAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbZAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDotSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDotSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnXAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbolName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblXAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDotSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblZAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblYAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            this.pnlOrders.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            this.tlpOrders.ResumeLayout(false);
            this.tlpOrders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Container for non-control components such as groupsMenu; it is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        /// <summary>
        /// Each item's Tag holds its TemplateIndicators instance, and its group follows the
        /// relation manager.
        /// </summary>
        private RadListView lvTemplates;
        private RadContextMenu groupsMenu;
        private RadMenuItem mnuAddGroup;
        private RadMenuItem mnuEditGroup;
        private RadMenuItem mnuDeleteGroup;
        private RadTextBox txtSymbol;
        private RadDropDownList cmb2D3D;
        private RadButton btnSave;
        private RadDropDownList cmbXAxis;
        private RadDropDownList cmbYAxis;
        private RadDropDownList cmbZAxis;
        private RadDropDownList cmbDotSize;
        private RadButton btnDotSize;
        private RadButton btnZAxis;
        private RadButton btnYAxis;
        private RadButton btnXAxis;
        private RadLabel lblSymbolName;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadLabel radLabel3;
        private RadLabel lblXAxis;
        private RadLabel lblDotSize;
        private RadLabel lblZAxis;
        private RadLabel lblYAxis;
        private RadButton btnDelete;
        private RadScrollablePanel pnlOrders;
        /// <summary>
        /// Holds the header labels in row 0 and every IndicatorRow added by AddOrderRow.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpOrders;
        private RadLabel lblOrderTag;
        private RadLabel radLabel5;
        private RadLabel radLabel6;
        private RadLabel radLabel7;
        /// <summary>
        /// Hidden except in spider mode, where its value is the number of indicator rows.
        /// </summary>
        private RadSpinEditor numOrdersCount;
        private RadGroupBox radGroupBox1;

        #endregion

    }
}
