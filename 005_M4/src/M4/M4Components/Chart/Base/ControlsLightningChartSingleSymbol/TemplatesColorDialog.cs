/*
 * Edits a list of color schemes and keeps each one in a named group of a grouped list view.
 * Schemes are read from and written to an XML list file in the documents folder, and group
 * membership goes through a GroupRelationManager backed by a second file. Selecting a list entry
 * copies its scheme into the editor: name box, row count, scale, chart kind and color object.
 * Changing the row count rebuilds the ColorRow controls in the rows panel, filling each from the
 * selected scheme when it has that row. Saving checks the rows, updates or appends the scheme,
 * rewrites the file and clears the editor. Group changes from the manager come back through its
 * update event, which rebuilds groups and then entries on the UI thread.
 */
using M4.JALVANEX.Baskets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
    public class TemplatesColorDialog : RadForm
    {
        /// <summary>
        /// Both paths are recomputed on each read from PathConstants.MyDocuments, so they follow
        /// that folder if it changes.
        /// </summary>
        private string _pathFile => Path.Combine(PathConstants.MyDocuments, "ColorSchemes.xml");
        private string _pathRelation => Path.Combine(PathConstants.MyDocuments, "ColorSchemes.gr");
        /// <summary>
        /// The persisted list; each list view entry holds one of these same objects in its Tag, so
        /// edits to the selected scheme change the list that SaveToFile writes.
        /// </summary>
        private List<ColorScheme> _templates;
        /// <summary>
        /// The scheme being edited, taken from the selected entry; null means Save creates a new
        /// scheme, and SaveToFile sets it back to null after every write.
        /// </summary>
        private ColorScheme _template;
        /// <summary>
        /// Accepts digits, a slash and digits, such as "1/2" or "12/5"; "0.5" and "1/" fail.
        /// </summary>
        private Regex _regexFraction = new Regex(@"^[0-9]+/[0-9]+$", RegexOptions.IgnorePatternWhitespace);
        /// <summary>
        /// Matches a fraction whose denominator is the single digit 0, such as "3/0", which the
        /// fraction pattern accepts too, so Save tests this one second.
        /// </summary>
        private Regex _regexDivideByZero = new Regex(@"^[0-9]+/0$", RegexOptions.IgnorePatternWhitespace);
        private ColorRow[] _stableRows = new ColorRow[2];
        /// <summary>
        /// Created in the constructor before RefreshGroups runs, because RefreshGroups and
        /// UpdateListItem read from it.
        /// </summary>
        private GroupRelationManager _groupRelationManager;

        /// <summary>
        /// The order matters: groups must exist before LoadTemplates puts entries into them, and
        /// GetTemplates must fill the entries before LoadTemplates can match them by name.
        /// </summary>
        public TemplatesColorDialog()
        {
            InitializeComponent();

            this.numOrdersCount.Minimum = 2;

            // The manager reads its relations from the second file, so RefreshGroups can build the
            // groups straight away.
            this._groupRelationManager = new GroupRelationManager(this._pathRelation);

            this.RefreshGroups();

            // Subscribed after the first RefreshGroups, so the first build runs once; later
            // updates rebuild groups and entries.
            this._groupRelationManager.GroupRelationsUpdated += this._groupRelationManager_GroupRelationsUpdated;

            // Selecting "2D" runs cmb2D3D_SelectedIndexChanged when the index changes, which turns
            // off the "Z" color object and builds four empty rows because no scheme is selected.
            this.cmb2D3D.SelectedIndex = 0;

            // Adds one entry per stored scheme with no group yet; LoadTemplates below gives each
            // one its group.
            this.GetTemplates();

            this.lvTemplates.ListViewElement.DragDropService.PreviewDragDrop += this.DragDropService_PreviewDragDrop;
            this.lvTemplates.ListViewElement.DragDropService.PreviewDragStart += this.DragDropService_PreviewDragStart;
            this.txtSymbol.LostFocus += this.TxtSymbol_LostFocus;

            this.mnuAddGroup.Click += this.MnuAddGroup_Click;
            this.mnuDeleteGroup.Click += this.MnuDeleteGroup_Click;
            this.mnuEditGroup.Click += this.MnuEditGroup_Click;
            this.LoadTemplates();

            // With the minimum at 2 this gives a new scheme four rows by default.
            this.numOrdersCount.Value = 4;
            this.cmbScale.SelectedIndex = 0;
            this.cmbColorObject.SelectedIndex = 0;

            btnSave.Enabled = true;
        }

        private void AddStableRows()
        {
        }

        /// <summary>
        /// Groups are rebuilt before entries because UpdateListItem looks groups up by name and
        /// falls back to "Default" when none matches.
        /// </summary>
        private void _groupRelationManager_GroupRelationsUpdated()
        {
            this.RefreshGroups();
            this.LoadTemplates();
        }

        private void MnuAddGroup_Click(object sender, EventArgs e)
        {
            this._groupRelationManager.AddNew();
        }
        private void MnuEditGroup_Click(object sender, EventArgs e)
        {
            // The tag is set only by lvTemplates_ItemMouseDown on a right click over a group
            // header other than "Default"; otherwise it is null and nothing is edited.
            ListViewDataItemGroup group = this.mnuEditGroup.Tag as ListViewDataItemGroup;
            if (group == null)
            {
                return;
            }

            // The header takes whatever name Edit returns for the old one.
            group.Text = this._groupRelationManager.Edit(group.Text);
        }
        private void MnuDeleteGroup_Click(object sender, EventArgs e)
        {
            // The tag is read from the edit item; lvTemplates_ItemMouseDown sets the same group on
            // both menu items together.
            ListViewDataItemGroup group = this.mnuEditGroup.Tag as ListViewDataItemGroup;
            if (group == null)
            {
                return;
            }

            string groupname = group.Text;
            this._groupRelationManager.Delete(groupname);

            ListViewDataItemGroup defaultGroup = this.GetDefaultGroup();
            int count = group.Items.Count;
            // Walks backwards because setting an item's Group removes it from this group's Items,
            // which would shift later indices in a forward loop; if no "Default" group exists the
            // items get a null group.
            for (int i = count - 1; i >= 0; i--)
            {
                group.Items[i].Group = defaultGroup;
            }

            this.lvTemplates.Groups.Remove(group);
        }
        private void GetTemplates()
        {
            // A file that exists but is empty or holds other XML makes Deserialize throw from the
            // constructor.
            if (File.Exists(this._pathFile))
            {
                var serialize = new XmlSerializer(typeof(List<ColorScheme>));
                using (var stream = new FileStream(this._pathFile, FileMode.OpenOrCreate))
                {
                    this._templates = (List<ColorScheme>)serialize.Deserialize(stream);
                }
            }
            else
            {
                this._templates = new List<ColorScheme>();
            }


            if (this._templates.Count > 0)
            {
                foreach (var templates in this._templates)
                {
                    // The entry carries only the scheme name and the scheme itself; its group is
                    // set later by UpdateListItem.
                    this.lvTemplates.Items.AddRange(new ListViewDataItem[] { TemplateIndicatorsToListViewDataItem(templates) });
                }
            }
        }

        private ListViewDataItem TemplateIndicatorsToListViewDataItem(ColorScheme template)
        {
            var item = new ListViewDataItem(template.Name);
            item.Tag = template;
            return item;
        }

        private void DragDropService_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            // Drags that start on a group header are allowed so groups can be reordered; for other
            // elements CanStart keeps the value the list view gave it.
            if (e.DragInstance is SimpleListViewGroupVisualItem)
            {
                e.CanStart = true;
            }
        }

        private void DragDropService_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            if (e.HitTarget == null)
            {
                return;
            }

            // Marking the drop handled stops the list view's own drop handling, so only the moves
            // below happen.
            e.Handled = true;
            // The target is the entry under the drop point, replaced by the hit visual item's data
            // when the drop lands on an entry's visual.
            ListViewDataItem hitItem = this.lvTemplates.ListViewElement.ViewElement.GetItemAt(e.DropLocation);

            SimpleListViewVisualItem hitVisualItem = e.HitTarget as SimpleListViewVisualItem;
            if (hitVisualItem != null)
            {
                hitItem = hitVisualItem.Data;
            }

            SimpleListViewGroupVisualItem groupVisualItem = e.DragInstance as SimpleListViewGroupVisualItem;
            SimpleListViewVisualItem draggedVisualItem = e.DragInstance as SimpleListViewVisualItem;

            if (draggedVisualItem != null)
            {
                // A group header is its own target group, an entry gives its group, and a drop on
                // empty space uses the last group.
                ListViewDataItemGroup hitGroup = hitItem != null ? (hitItem as ListViewDataItemGroup) ?? hitItem.Group : this.lvTemplates.Groups.LastOrDefault();
                ListViewDataItem draggedItem = draggedVisualItem.Data;
                string oldGroupName = draggedItem.Group.Text;

                // Dropping within the same group changes nothing; otherwise the relation moves
                // from the old group name to the new one before the entry is moved in the view.
                if (hitGroup != null && oldGroupName != hitGroup.Text)
                {
                    this._groupRelationManager.Delete(oldGroupName, draggedItem.Text, false);
                    this._groupRelationManager.Add(hitGroup.Text, draggedItem.Text, true);

                    draggedItem.Group = hitGroup;
                }
            }
            else if (groupVisualItem != null)
            {
                ListViewDataItemGroup hitGroup = hitItem != null ? (hitItem as ListViewDataItemGroup) ?? hitItem.Group : this.lvTemplates.Groups.LastOrDefault();
                ListViewDataItemGroup draggedGroup = this.lvTemplates.Groups.FirstOrDefault(g => g.Text == groupVisualItem.Text);
                // A header dropped on itself, or one whose name no group matches, changes nothing.
                if (hitGroup != null && groupVisualItem.Text != hitGroup.Text && draggedGroup != null)
                {
                    // The index is taken before the removal: with groups A, B, C, dropping C on A
                    // gives C, A, B, while dropping A on C gives index 2, then B, C after removal,
                    // then B, C, A.
                    int index = this.lvTemplates.Groups.IndexOf(hitGroup);
                    this.lvTemplates.Groups.Remove(draggedGroup);
                    this.lvTemplates.Groups.Insert(index, draggedGroup);

                    IEnumerable<string> groupNames = this.lvTemplates.Groups.Select(g => g.Text);
                    // The manager receives the names in their new view order.
                    this._groupRelationManager.Sort(groupNames);
                }
            }
        }

        private void lvTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection, as SaveToFile does, returns here without touching the
            // editor.
            if (this.lvTemplates.SelectedIndex == -1) return;

            this._template = ((lvTemplates.SelectedItem?.Tag as ColorScheme)!);

            this.txtSymbol.Text = this.lvTemplates.SelectedItem.Text;
            this.numOrdersCount.Minimum = 0;
            // Lowering the minimum and setting 0 makes numOrdersCount_ValueChanged remove every
            // row, so setting the row count below rebuilds all rows from the newly selected scheme
            // instead of keeping rows from the last one.
            this.numOrdersCount.Value = 0;

            // Index 2 is the "SpiderChart" entry, which allows a single row; the other chart kinds
            // need at least two.
            if (this._template.Index2D3D == 2)
            {
                this.numOrdersCount.Minimum = 1;
            }
            else
            {
                this.numOrdersCount.Minimum = 2;
            }
            this.numOrdersCount.Value = this._template.Rows.Count;
            this.cmbScale.SelectedIndex = this._template.Scale;
            // If this changes the chart kind, cmb2D3D_SelectedIndexChanged runs and rebuilds the
            // rows once more for the new kind.
            this.cmb2D3D.SelectedIndex = this._template.Index2D3D;
            this.cmbColorObject.SelectedIndex = this.cmbColorObject.Items.IndexOf(this._template.ColorObject);
            btnSave.Enabled = true;
            btnDelete.Enabled = true;
        }
        private void lvTemplates_ItemMouseDown(object sender, ListViewItemMouseEventArgs e)
        {
            // The edit and delete items are hidden first, so the menu shows them only when a named
            // group header was right-clicked.
            this.mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
            this.mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.OriginalEventArgs.Button == MouseButtons.Right)
            {
                var mousePosition = Control.MousePosition;
                if (e.Item is ListViewDataItemGroup)
                {
                    // The "Default" group gets only "Add Group", so it cannot be renamed or
                    // deleted from this menu.
                    if (e.Item.Text != "Default")
                    {
                        this.mnuDeleteGroup.Tag = e.Item;
                        this.mnuEditGroup.Tag = e.Item;
                        this.mnuDeleteGroup.Visibility = ElementVisibility.Visible;
                        this.mnuEditGroup.Visibility = ElementVisibility.Visible;
                    }

                    this.groupsMenu.Show(mousePosition);
                }
            }
        }
        private void lvTemplates_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click on the list shows only "Add Group"; the other items stay hidden.
            this.mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
            this.mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.Button == MouseButtons.Right)
            {
                var mousePosition = Control.MousePosition;
                this.groupsMenu.Show(mousePosition);
            }
        }

        private void cmb2D3D_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // The "Z" object, the third color object, is turned off for "2D" and on for the other
            // kinds.
            this.cmbColorObject.BeginUpdate();
            if (cmb2D3D.SelectedIndex == 0)
            {
                this.cmbColorObject.Items[2].Enabled = false;
            }
            else
            {
                this.cmbColorObject.Items[2].Enabled = true;
            }
            this.cmbColorObject.EndUpdate();

            // "SpiderChart" hides the "Line" and "DotSize" labels, turns off scale and color
            // object and allows one row; the other kinds show them and need two.
            if (cmb2D3D.SelectedIndex == 2)
            {
                this.radLabel6.Visible = false;
                this.radLabel7.Visible = false;
                this.cmbColorObject.Enabled = false;
                this.cmbScale.Enabled = false;
                this.numOrdersCount.Minimum = 0;
                // Setting 0 removes every row, so the rows that follow are created with the new
                // chart kind passed to each ColorRow.
                this.numOrdersCount.Value = 0;
                this.numOrdersCount.Minimum = 1;
                if (this._template is not null)
                {
                    this.numOrdersCount.Value = this._template.Rows.Count;
                }
                else
                {
                    // With no scheme selected a spider chart starts with one row and the others
                    // with four.
                    this.numOrdersCount.Value = 1;
                }
            }
            else
            {
                this.radLabel6.Visible = true;
                this.radLabel7.Visible = true;
                this.cmbColorObject.Enabled = true;
                this.cmbScale.Enabled = true;
                this.numOrdersCount.Minimum = 0;
                this.numOrdersCount.Value = 0;
                this.numOrdersCount.Minimum = 2;
                if (this._template is not null)
                {
                    this.numOrdersCount.Value = this._template.Rows.Count;
                }
                else
                {
                    this.numOrdersCount.Value = 4;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The name check applies only when creating a scheme; when one is selected its name
            // may be changed freely.
            if(_template == null && _templates.Exists(x => x.Name == txtSymbol.Text))
            {
                RadMessageBox.Show("ColorScheme with this name is contains", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            List<ColorSchemeRow> rows = new List<ColorSchemeRow>();
            string lastName = null;
            
            // Rows are read in the order the panel holds them, which is the order AddOrderRow
            // added them.
            var controls = this.tlpOrders.Controls.Find("ColorRow", false);
            foreach (var control in controls)
            {
                var colorSchemeRow = (control as ColorRow).GetColorSchemeRow();
                // Fractions are checked only under "Fractionary Scale"; under the other scales
                // rows are stored unchecked.
                if (this.cmbScale.SelectedIndex == 0)
                {
                    if(string.IsNullOrWhiteSpace(colorSchemeRow.Fraction))
                    {
                        RadMessageBox.Show("Fraction is empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                    // Besides fractions, only the exact texts "0" and "100" pass, which are the
                    // values numOrdersCount_ValueChanged gives the first two rows.
                    if (!this._regexFraction.IsMatch(colorSchemeRow.Fraction) && !string.Equals(colorSchemeRow.Fraction, "0") && !string.Equals(colorSchemeRow.Fraction, "100"))
                    {
                        RadMessageBox.Show("should be only fraction like 1/2", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                    // Every check returns before anything is changed, so a refused save leaves the
                    // scheme, the list and the file as they were.
                    if (_regexDivideByZero.IsMatch(colorSchemeRow.Fraction))
                    {
                        RadMessageBox.Show("should not be divided by zero like 1/0", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                }
                rows.Add(colorSchemeRow);
            }
            if (this._template is null)
            {
                this._template = new ColorScheme();
                this._templates.Add(this._template);
            }
            else
            {
                // The old name is kept so the group relation and the list entry can be found under
                // it after a rename.
                lastName = this._template.Name;
            }

            this._template.Name = this.txtSymbol.Text;
            this._template.Scale = this.cmbScale.SelectedIndex;
            this._template.Index2D3D = this.cmb2D3D.SelectedIndex;
            this._template.ColorObject = this.cmbColorObject.SelectedItem.Text;
            this._template.Rows = rows;

            // Example: renaming "A" in group "G" to "B" looks up "G" by "A", removes "A" from "G",
            // renames the entry and adds "B" to "G"; a new scheme with no group goes to "Default".
            string groupName = this._groupRelationManager.GetGroupName(lastName ?? this.txtSymbol.Text) ?? "Default";
            if (this.lvTemplates.SelectedIndex > -1)
            {
                this._groupRelationManager.Delete(groupName, lastName ?? this.txtSymbol.Text, false);
                var basketItem = this.lvTemplates.Items.FirstOrDefault(x => x.Text == lastName);
                if (basketItem != null)
                {
                    basketItem.Text = this.txtSymbol.Text;
                }
            }
            this._groupRelationManager.Add(groupName, this.txtSymbol.Text, true);

            this.SaveToFile();
        }
        private void SaveToFile()
        {
            var serialize = new XmlSerializer(typeof(List<ColorScheme>));
            // FileMode.Create truncates the file, so the whole list is written each time,
            // including deletions.
            using (var stream = new FileStream(this._pathFile, FileMode.Create))
            {
                serialize.Serialize(stream, this._templates.ToList());
            }
            
            // An entry is added only for a scheme of the list that no entry shows yet: saving its
            // group relation has listed a new one already, and a deleted scheme gets none. After
            // that the editor is cleared for the next scheme.
            if (this._templates.Contains(this._template) && this.lvTemplates.Items.All(x => x.Tag != this._template))
            {
                var item = new ListViewDataItem(this.txtSymbol.Text);
                item.Tag= this._template;
                this.lvTemplates.Items.Add(item);
            }
            // After the write the editor is reset for a new scheme: setting 0 then 4 rebuilds four
            // empty rows because the scheme is now null; chart kind and scale keep their current
            // values.
            this.lvTemplates.SelectedIndex = -1;
            this.lvTemplates.SelectedItem = null;
            this._template = null;
            this.txtSymbol.Text = "";
            this.cmbColorObject.SelectedIndex = 0;
            this.numOrdersCount.Minimum = 0;
            this.numOrdersCount.Value = 0;
            this.numOrdersCount.Minimum = 2;
            this.numOrdersCount.Value = 4;
            this.ActiveField();
        }   

        private void TxtSymbol_LostFocus(object sender, EventArgs e)
        {
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lvTemplates.SelectedIndex == -1)
            {
                return;
            }
            // Answering "No" keeps the scheme; only a "Yes" reaches the deletion below.
            if(RadMessageBox.Show("Do you want to delete Color Scheme " + this.lvTemplates.SelectedItem.Text + "?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) 
                == DialogResult.No)
            {
                return;
            }
            // Removes the scheme held in the editor, which the selection set, and the entry with
            // that scheme's name.
            this._templates.Remove(this._template);
            this.lvTemplates.Items.Remove(this.lvTemplates.Items.FirstOrDefault(x => x.Text == this._template.Name));
            string groupName = this._groupRelationManager.GetGroupName(this._template.Name);
            // A scheme without a group relation is only removed from the list and file.
            if (groupName != null)
            {
                this._groupRelationManager.Delete(groupName, this._template.Name, false);
                this._groupRelationManager.SaveGroupsRelations();
            }

            // Writes the shortened list and clears the editor.
            this.SaveToFile();
        }

        private void RefreshGroups()
        {
            // The manager's update event may arrive off the UI thread; the call is queued to the
            // UI thread and returns at once, so the groups change later.
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.RefreshGroups));
                return;
            }

            this.lvTemplates.Groups.BeginUpdate();
            var relations = this._groupRelationManager.GetAll();
            if (relations != null)
            {
                // First pass removes groups the relations no longer name; i-- after RemoveAt keeps
                // the next group from being skipped.
                for (int i = 0; i < this.lvTemplates.Groups.Count; i++)
                {
                    ListViewDataItemGroup g = this.lvTemplates.Groups[i];
                    if (!relations.ContainsKey(g.Text))
                    {
                        this.lvTemplates.Groups.RemoveAt(i);
                        i--;
                    }
                }

                // Second pass appends missing groups in key order while present groups keep their
                // place; for example view Default, A with relations Default, B becomes Default, B.
                foreach (string group in relations.Keys)
                {
                    bool found = false;
                    for (int i = 0; i < this.lvTemplates.Groups.Count; i++)
                    {
                        if (this.lvTemplates.Groups[i].Text == group)
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        this.lvTemplates.Groups.Add(new ListViewDataItemGroup(group));
                    }
                }
            }
            else
            {
                // With no relations at all every group is removed.
                this.lvTemplates.Groups.Clear();
            }

            this.lvTemplates.Groups.EndUpdate();
        }
        private ListViewDataItemGroup GetDefaultGroup()
        {
            // Returns null when no group is named "Default"; callers then assign a null group.
            return this.lvTemplates.Groups.FirstOrDefault(g => g.Text == "Default");
        }
        private void LoadTemplates()
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.LoadTemplates));
                return;
            }

            // The selection is remembered by name because updating entries can change the
            // selection.
            string selectedBasketName = string.Empty;
            if (this.lvTemplates.SelectedItem != null)
            {
                selectedBasketName = this.lvTemplates.SelectedItem.Text;
            }

            this.lvTemplates.BeginUpdate();
            foreach (ColorScheme TemplateItem in this._templates)
            {
                this.UpdateListItem(TemplateItem);
            }

            this.lvTemplates.EndUpdate();

            // Reselects the entry with the old name when one still exists.
            if (!string.IsNullOrWhiteSpace(selectedBasketName))
            {
                ListViewDataItem item = this.lvTemplates.Items.FirstOrDefault(i => i.Text == selectedBasketName);
                if (item != null)
                {
                    this.lvTemplates.SelectedItem = item;
                }
            }
        }
        private void UpdateListItem(ColorScheme TemplateItem, string lastName = null)
        {
            if (TemplateItem is null)
            {
                return; 
            }
            // An entry is matched by the scheme's name or by the given old name; with no match a
            // blank entry is added and filled below.
            ListViewDataItem itemToUpdate = this.lvTemplates.Items.FirstOrDefault(i => i.Text == TemplateItem.Name || i.Text == lastName);
            if (itemToUpdate == null)
            {
                itemToUpdate = new ListViewDataItem();
                this.lvTemplates.Items.Add(itemToUpdate);
            }
            string groupName = this._groupRelationManager.GetGroupName(TemplateItem.Name);
            if (groupName != null)
            {
                // If the manager names a group the view lacks, the lookup gives null and the
                // Default fallback below applies.
                itemToUpdate.Group = this.lvTemplates.Groups.FirstOrDefault(g => g.Text == groupName);
            }
            else
            {
                // A scheme with no relation is registered under "Default".
                this._groupRelationManager.Add("Default", TemplateItem.Name, true);
            }

            if (itemToUpdate.Group == null)
            {
                itemToUpdate.Group = this.GetDefaultGroup();
            }

            itemToUpdate.Text = TemplateItem.Name;
            itemToUpdate.Tag = TemplateItem;
        }

        private void numOrdersCount_ValueChanged(object sender, EventArgs e)
        {
            int ordersCount = (int)numOrdersCount.Value;
            this.AddOrderRows(ordersCount);
            // The panel holds six header labels first, so controls 6 and 7 are the first two rows;
            // when at least two rows exist outside "SpiderChart", they are passed 0 and 100.
            if (this.tlpOrders.Controls.Count > 7 && this.cmb2D3D.SelectedIndex != 2)
            {
                (this.tlpOrders.Controls[6] as ColorRow).isReadOnlyRow(true, 0);
                (this.tlpOrders.Controls[7] as ColorRow).isReadOnlyRow(true, 100);
            }
        }
        protected void AddOrderRows(int ordersCount)
        {
            List<ColorRow> orderRowsControls = this.GetOrdersRows();

            this.tlpOrders.SuspendLayout();
            /* Remove extra row controls */
            for (int i = orderRowsControls.Count - 1; i >= ordersCount; i--)
            {
                ColorRow row = orderRowsControls[i];
                this.tlpOrders.Controls.Remove(row);
                row?.Dispose();
            }

            this.tlpOrders.RowCount = ordersCount + 2;    // +1 is orders header row; +1 is filler row

            // Only the missing rows are added, numbered from 1: growing from four to six adds rows
            // 5 and 6, and shrinking adds none.
            for (int i = orderRowsControls.Count + 1; i <= ordersCount; i++)
            {
                this.AddOrderRow(i);

                // Every tenth new row lets pending window messages run so the dialog keeps
                // responding while many rows are built.
                if (i % 10 == 0)
                {
                    Application.DoEvents();
                }
            }
            this.tlpOrders.ResumeLayout(false);
            this.tlpOrders.PerformLayout();
            // The first column is set to zero width; it holds the hidden "Order Tag" header label.
            this.tlpOrders.ColumnStyles[0].SizeType = SizeType.Absolute;
            this.tlpOrders.ColumnStyles[0].Width = 0;
            this.UpdateSize();
        }
        protected ColorRow AddOrderRow(int index)
        {
            ColorRow p = this.CreateNewOrderRow(index);
            this.tlpOrders.Controls.Add(p); // Add to live panel
            // Each added row also raises RowCount by one beyond the value set in AddOrderRows.
            this.tlpOrders.RowCount++;
            // The row control spans all six columns.
            tlpOrders.SetColumnSpan(p, this.tlpOrders.ColumnCount);

            return p;
        }
        private ColorRow CreateNewOrderRow(int index)
        {
            // The spider flag is fixed when the row is created, which is why a chart kind change
            // removes and rebuilds all rows.
            ColorRow p = new ColorRow(index, this.cmb2D3D.SelectedIndex == 2)
            {
                Dock = System.Windows.Forms.DockStyle.Top,
                Name = "ColorRow"
            };
            p.ActiveField(this.cmbScale.SelectedIndex);

            // The index is 1-based; a scheme with three rows fills rows 1 to 3, and row 4 stays
            // blank.
            if (_template != null && _template.Rows.Count >= index)
            {
                p.SetColorSchemeRow(_template.Rows[index - 1], this._template.Scale);
            }
            return p;
        }
        protected ColorRow GetLastRow()
        {
            ColorRow lastRow = null;
            Control[] colorRows = this.tlpOrders.Controls.Find("ColorRow", false);

            // Find returns matches in control order, so the last match is the last row added;
            // controls with the name but another type are skipped.
            for (int i = colorRows.Length - 1; i >= 0; i--)
            {
                Control c = colorRows[i];
                if (c is ColorRow)
                {
                    lastRow = c as ColorRow;
                    break;
                }
            }
            return lastRow;
        }
        protected List<ColorRow> GetOrdersRows()
        {
            List<ColorRow> list = new List<ColorRow>();

            Control[] colorRows = this.tlpOrders.Controls.Find("ColorRow", false);
            for (int i = 0; i < colorRows.Length; i++)
            {
                Control c = colorRows[i];
                if (c is ColorRow)
                {
                    list.Add(c as ColorRow);
                }
            }
            return list;
        }

        protected virtual void UpdateSize()
        {
            var lastRow = this.GetLastRow();
            if (lastRow != null)
            {
                // The panel grows to the last row's bottom edge so its scroll area covers all
                // rows.
                this.tlpOrders.Height = lastRow.Bottom;
            }
        }
        private void ActiveField()
        {
            // Passes the current scale index to every row, after a scale change and after the
            // editor is reset.
            foreach (Control c in this.tlpOrders.Controls.Find("ColorRow", false))
            {
                (c as ColorRow).ActiveField(this.cmbScale.SelectedIndex);
            }
        }
        private void cmbScale_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            this.ActiveField();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadListView lvTemplates;
        private Telerik.WinControls.UI.RadContextMenu groupsMenu;
        private Telerik.WinControls.UI.RadMenuItem mnuAddGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuEditGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteGroup;
        private Telerik.WinControls.UI.RadTextBox txtSymbol;
        private Telerik.WinControls.UI.RadDropDownList cmb2D3D;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadDropDownList cmbScale;
        private Telerik.WinControls.UI.RadScrollablePanel pnlOrders;
        private TableLayoutPanel tlpOrders;
        private Telerik.WinControls.UI.RadSpinEditor numOrdersCount;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel lblOrderTag;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadDropDownList cmbColorObject;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private IContainer components;

        /// <summary>
        /// The designer sets up the chart kinds "2D", "3D" and "SpiderChart", the scales
        /// "Fractionary Scale", "Percentage Scale" and "Nominal Scale", the color objects "X", "Y",
        /// "Z" and a fourth item with no text, and six header labels in the rows panel, which come
        /// before every row control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol.TemplatesColorDialog));
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem8 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem9 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem10 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem11 = new Telerik.WinControls.UI.RadListDataItem();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.lvTemplates = new Telerik.WinControls.UI.RadListView();
            this.groupsMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.txtSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.cmb2D3D = new Telerik.WinControls.UI.RadDropDownList();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.cmbScale = new Telerik.WinControls.UI.RadDropDownList();
            this.pnlOrders = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpOrders = new System.Windows.Forms.TableLayoutPanel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.lblOrderTag = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.numOrdersCount = new Telerik.WinControls.UI.RadSpinEditor();
            this.cmbColorObject = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb2D3D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).BeginInit();
            this.pnlOrders.PanelContainer.SuspendLayout();
            this.pnlOrders.SuspendLayout();
            this.tlpOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbColorObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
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
            this.lvTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvTemplates.EnableCustomGrouping = true;
            this.lvTemplates.Location = new System.Drawing.Point(8, 8);
            this.lvTemplates.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lvTemplates.Name = "lvTemplates";
            this.lvTemplates.ShowGroups = true;
            this.lvTemplates.Size = new System.Drawing.Size(301, 532);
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
            radListDataItem3.Text = "SpiderChart";
            this.cmb2D3D.Items.Add(radListDataItem1);
            this.cmb2D3D.Items.Add(radListDataItem2);
            this.cmb2D3D.Items.Add(radListDataItem3);
            this.cmb2D3D.Location = new System.Drawing.Point(607, 13);
            this.cmb2D3D.Name = "cmb2D3D";

            this.cmb2D3D.Size = new System.Drawing.Size(142, 24);
            this.cmb2D3D.TabIndex = 30;

            this.cmb2D3D.ThemeName = "VisualStudio2012Dark";
            this.cmb2D3D.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmb2D3D_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnSave.Enabled = false;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Location = new System.Drawing.Point(1033, 14);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(32, 24);
            this.btnSave.TabIndex = 31;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;

            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.Location = new System.Drawing.Point(1071, 14);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(32, 25);
            this.btnDelete.TabIndex = 50;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;

            this.btnDelete.ThemeName = "VisualStudio2012Dark";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // cmbScale
            // 
            radListDataItem5.Text = "Fractionary Scale";
            radListDataItem6.Text = "Percentage Scale";
            radListDataItem7.Text = "Nominal Scale";
            this.cmbScale.Items.Add(radListDataItem5);
            this.cmbScale.Items.Add(radListDataItem6);
            this.cmbScale.Items.Add(radListDataItem7);
            this.cmbScale.Location = new System.Drawing.Point(755, 13);
            this.cmbScale.Name = "cmbScale";

            this.cmbScale.Size = new System.Drawing.Size(142, 24);
            this.cmbScale.TabIndex = 51;

            this.cmbScale.ThemeName = "VisualStudio2012Dark";
            this.cmbScale.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbScale_SelectedIndexChanged);
            // 
            // pnlOrders
            // 
            this.pnlOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrders.HorizontalScrollBarState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
            this.pnlOrders.Location = new System.Drawing.Point(5, 24);
            this.pnlOrders.Name = "pnlOrders";
            // 
            // pnlOrders.PanelContainer
            // 
            this.pnlOrders.PanelContainer.Controls.Add(this.tlpOrders);
            this.pnlOrders.PanelContainer.Size = new System.Drawing.Size(318, 463);
            this.pnlOrders.Size = new System.Drawing.Size(320, 465);
            this.pnlOrders.TabIndex = 52;
            
            this.pnlOrders.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpOrders
            // 
            this.tlpOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpOrders.ColumnCount = 6;
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tlpOrders.Controls.Add(this.radLabel4, 4, 0);
            this.tlpOrders.Controls.Add(this.lblOrderTag, 0, 0);
            this.tlpOrders.Controls.Add(this.radLabel1, 1, 0);
            this.tlpOrders.Controls.Add(this.radLabel2, 2, 0);
            this.tlpOrders.Controls.Add(this.radLabel3, 3, 0);
            this.tlpOrders.Controls.Add(this.radLabel5, 5, 0);
            this.tlpOrders.Location = new System.Drawing.Point(0, 8);
            this.tlpOrders.Name = "tlpOrders";
            this.tlpOrders.RowCount = 2;
            this.tlpOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpOrders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrders.Size = new System.Drawing.Size(309, 452);
            this.tlpOrders.TabIndex = 7;
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.radLabel4.Location = new System.Drawing.Point(235, 11);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(27, 18);
            this.radLabel4.TabIndex = 5;
            this.radLabel4.Text = "Line";
            this.radLabel4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            this.radLabel4.Visible = false;
            // 
            // lblOrderTag
            // 
            this.lblOrderTag.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOrderTag.Location = new System.Drawing.Point(3, 11);
            this.lblOrderTag.Name = "lblOrderTag";
            this.lblOrderTag.Size = new System.Drawing.Size(51, 18);
            this.lblOrderTag.TabIndex = 1;
            this.lblOrderTag.Text = "Order Tag";
            this.lblOrderTag.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            
            this.lblOrderTag.ThemeName = "VisualStudio2012Dark";
            this.lblOrderTag.Visible = false;
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.radLabel1.Location = new System.Drawing.Point(60, 11);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(51, 18);
            this.radLabel1.TabIndex = 2;
            this.radLabel1.Text = "Order Tag";
            this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            this.radLabel1.Visible = false;
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.radLabel2.Location = new System.Drawing.Point(117, 11);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(51, 18);
            this.radLabel2.TabIndex = 3;
            this.radLabel2.Text = "Order Tag";
            this.radLabel2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            this.radLabel2.Visible = false;
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.radLabel3.Location = new System.Drawing.Point(174, 11);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(51, 18);
            this.radLabel3.TabIndex = 4;
            this.radLabel3.Text = "Order Tag";
            this.radLabel3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            this.radLabel3.Visible = false;
            // 
            // radLabel5
            // 
            this.radLabel5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.radLabel5.Location = new System.Drawing.Point(268, 11);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(38, 18);
            this.radLabel5.TabIndex = 6;
            this.radLabel5.Text = "DotSize";
            this.radLabel5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            this.radLabel5.Visible = false;
            // 
            // numOrdersCount
            // 
            this.numOrdersCount.Location = new System.Drawing.Point(970, 14);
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
            this.numOrdersCount.Size = new System.Drawing.Size(57, 24);
            this.numOrdersCount.TabIndex = 53;
            this.numOrdersCount.TabStop = false;

            this.numOrdersCount.ThemeName = "VisualStudio2012Dark";
            this.numOrdersCount.ThousandsSeparator = true;
            this.numOrdersCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOrdersCount.ValueChanged += new System.EventHandler(this.numOrdersCount_ValueChanged);
            // 
            // cmbColorObject
            // 
            radListDataItem8.Text = "X";
            radListDataItem9.Text = "Y";
            radListDataItem10.Text = "Z";
            this.cmbColorObject.Items.Add(radListDataItem8);
            this.cmbColorObject.Items.Add(radListDataItem9);
            this.cmbColorObject.Items.Add(radListDataItem10);
            this.cmbColorObject.Items.Add(radListDataItem11);
            this.cmbColorObject.Location = new System.Drawing.Point(903, 14);
            this.cmbColorObject.Name = "cmbColorObject";
            
            this.cmbColorObject.Size = new System.Drawing.Size(61, 24);
            this.cmbColorObject.TabIndex = 54;
            
            this.cmbColorObject.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(248, 4);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(27, 18);
            this.radLabel6.TabIndex = 55;
            this.radLabel6.Text = "Line";
            this.radLabel6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(277, 4);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(44, 18);
            this.radLabel7.TabIndex = 7;
            this.radLabel7.Text = "DotSize";
            this.radLabel7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radGroupBox1.Controls.Add(this.pnlOrders);
            this.radGroupBox1.Controls.Add(this.radLabel7);
            this.radGroupBox1.Controls.Add(this.radLabel6);
            this.radGroupBox1.HeaderText = "";
            this.radGroupBox1.Location = new System.Drawing.Point(325, 43);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(320, 494);
            this.radGroupBox1.TabIndex = 56;
         
            this.radGroupBox1.ThemeName = "VisualStudio2012Dark";
            // 
            // TemplatesColorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1106, 549);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.cmbColorObject);
            this.Controls.Add(this.numOrdersCount);
            this.Controls.Add(this.cmbScale);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cmb2D3D);
            this.Controls.Add(this.txtSymbol);
            this.Controls.Add(this.lvTemplates);
            this.Name = "TemplatesColorDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "TemplatesIndicatorsDialog";

            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmb2D3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScale)).EndInit();
            this.pnlOrders.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            this.tlpOrders.ResumeLayout(false);
            this.tlpOrders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbColorObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
