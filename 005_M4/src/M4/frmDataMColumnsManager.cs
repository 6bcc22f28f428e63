/*
 * Lets the user choose which columns of a RadGridView are shown and in what order, using two list
 * views: visible columns in "Selected Items" and hidden ones in "Non-Selected Items". The
 * constructor records the names of the starting columns as defaults. LoadColumns then applies
 * saved visibility, width and order, and the Shown handler fills both lists from Columns.
 * Selection handlers track one selected index per list, and EnableControls derives every button's
 * state from those indexes. OK writes the list order and visibility back to the grid, while
 * FormClosing removes formula columns added in this session unless the dialog ended with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class frmDataMColumnsManager : RadForm
    {
        /// <summary>
        /// Имена колонок, переданных при создании формы (стандартные колонки).
        /// </summary>
        private readonly List<string> _defaultColumns = new List<string>();

        /// <summary>
        /// Table, на котором изменяются колонки.
        /// </summary>
        private readonly RadGridView _dataGridView;

        /// <summary>
        /// Columns managed by the form.
        /// </summary>
        public List<GridViewDataColumn> Columns = new List<GridViewDataColumn>();

        /// <summary>
        /// Последние добавленные колонки.
        /// </summary>
        public List<GridViewDataColumn> RecentlyAddedColumns = new List<GridViewDataColumn>();

        /// <summary>
        /// Отображение колонки
        /// </summary>
        public Dictionary<string, DataColumnSelection> DataColumnSelections =
            new Dictionary<string, DataColumnSelection>();

        /// <summary>
        /// Invoked with a column name and true when a column is added to the grid (LoadColumns, Add
        /// Formula), and with false when one is deleted or rolled back on close; unset is allowed
        /// because every call uses ?.Invoke.
        /// </summary>
        public Action<string, bool> ColumnAddedDeleted;

        /// <summary>
        /// Index of the item selected in lvAvailableItems, or null. A selection in either list
        /// clears the other list's index, so after any selection event at most one of the two is
        /// set; btnDelFormulaColumn_Click relies on that to know which list to delete from.
        /// </summary>
        private int? lvAvailableItemsSelectedIndex;

        private int? lvSelectedItemsSelectedIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="frmDataMColumnsManager"/> class.
        /// </summary>
        /// <param name="columns">
        /// </param>
        /// <param name="dataGridView">Документ, на котором изменяют колонки</param>
        public frmDataMColumnsManager(List<GridViewDataColumn> columns, RadGridView dataGridView)
        {
            // Controls must exist before EnableControls and the title bar are touched below.
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            Icon = IconHelper.ProgramIcon;

            // Snapshot of the names present at construction; only columns outside this set
            // (formula or loaded ones) can be deleted.
            _defaultColumns.AddRange(columns.Select(c => c.Name));

            _dataGridView = dataGridView;
            Columns.AddRange(columns);

            // Both lists are still empty here, so every button starts disabled.
            EnableControls();
            // The lists are filled on Shown rather than here, so changes made by LoadColumns
            // between construction and showing are picked up.
            Shown += frmDataMColumnsManager_Shown;
        }

        /// <summary>
        /// Applies saved column state in two passes. Because the dictionary reference is stored,
        /// later adds and removes in this form change the caller's dictionary.
        /// </summary>
        public void LoadColumns(List<DataGridViewColumnContext> columns,
            Dictionary<string, DataColumnSelection> dataColumnSelections)
        {
            DataColumnSelections = dataColumnSelections;
            // First pass: default columns get their saved visibility and width; unknown names
            // become new text columns; names already in the grid but not default are left
            // untouched.
            foreach (DataGridViewColumnContext columnFromFile in columns)
                if (_defaultColumns.Contains(columnFromFile.Name))
                {
                    GridViewDataColumn col = _dataGridView.Columns[columnFromFile.Name];
                    if (col != null)
                    {
                        col.IsVisible = columnFromFile.Visible;
                        col.Width = columnFromFile.Width;
                    }
                }
                else if (!_dataGridView.Columns.Contains(columnFromFile.Name))
                {
                    GridViewTextBoxColumn gridViewTextBoxColumn = new GridViewTextBoxColumn
                    {
                        HeaderText = columnFromFile.HeaderText,
                        MinWidth = 50,
                        IsVisible = columnFromFile.Visible,
                        Name = columnFromFile.Name,
                        AllowResize = true,
                        Width = columnFromFile.Width,
                        TextAlignment = ContentAlignment.MiddleRight
                    };
                    _dataGridView.Columns.Add(gridViewTextBoxColumn);
                    // Reported only for columns actually created here, not for ones that already
                    // existed.
                    ColumnAddedDeleted?.Invoke(columnFromFile.Name, true);
                }

            // Second pass moves each column to its saved position. Moves are applied in list
            // order, and each one shifts the others, so the final order depends on the order of
            // the saved entries.
            foreach (DataGridViewColumnContext column in columns)
                if (_dataGridView.Columns.Contains(column.Name))
                {
                    GridViewDataColumn col = _dataGridView.Columns[column.Name];
                    if (col != null)
                    {
                        // Clamps out-of-range positions, e.g. DisplayIndex 12 with 8 grid columns
                        // moves the column to index 7.
                        int dispInd = Math.Min(column.DisplayIndex,
                            _dataGridView.ColumnCount - 1);
                        _dataGridView.Columns.Move(col.Index, dispInd);
                    }
                }

            // Rebuilds Columns in the grid's new order, leaving out the column named "Group" so it
            // never appears in either list.
            Columns.Clear();
            for (int i = 0; i < _dataGridView.Columns.Count; i++)
                if (_dataGridView.Columns[i].Name != "Group")
                    Columns.Add(_dataGridView.Columns[i]);
        }

        /// <summary>
        /// Rebuilds both lists from Columns. Each item's Tag holds the column object, which OK and
        /// Delete Formula read back, while the text shows HeaderText and the tooltip shows Name.
        /// </summary>
        private void frmDataMColumnsManager_Shown(object sender, EventArgs e)
        {
            lvAvailableItems.Items.Clear();
            lvSelectedItems.Items.Clear();

            foreach (GridViewDataColumn column in Columns)
            {
                ListViewItem lvi = new ListViewItem(column.HeaderText)
                {
                    Tag = column,
                    ToolTipText = column.Name
                };
                if (column.IsVisible)
                    lvSelectedItems.Items.Add(lvi);
                else
                    lvAvailableItems.Items.Add(lvi);
            }

            EnableControls();
        }

        private void lvSelectedItems_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lvAvailableItems_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selecting here clears the other list's index so that Delete Formula and the arrow
        /// buttons act on this list.
        /// </summary>
        private void lvSelectedItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                lvSelectedItemsSelectedIndex = e.ItemIndex;
                lvAvailableItemsSelectedIndex = null;
            }
            else
            {
                lvSelectedItemsSelectedIndex = null;
            }

            EnableControls();
        }

        private void lvAvailableItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                lvAvailableItemsSelectedIndex = e.ItemIndex;
                lvSelectedItemsSelectedIndex = null;
            }
            else
            {
                lvAvailableItemsSelectedIndex = null;
            }

            EnableControls();
        }
        /// <summary>
        /// Recomputes every button from the recorded indexes and list contents. Up needs the
        /// selected item not to be first, and Down needs it not to be last: with 3 items and index
        /// 2 selected, Up is enabled and Down is disabled. Delete Formula needs the selected
        /// column's name to be outside _defaultColumns.
        /// </summary>
        private void EnableControls()
        {
            cmdSingleLeft.Enabled = lvSelectedItemsSelectedIndex.HasValue;
            cmdSingleRight.Enabled = lvAvailableItemsSelectedIndex.HasValue;
            cmdAllLeft.Enabled = lvSelectedItems.Items.Count > 0;
            cmdAllRight.Enabled = lvAvailableItems.Items.Count > 0;
            cmdUp.Enabled = lvSelectedItems.SelectedItems.Count > 0 && lvSelectedItemsSelectedIndex.HasValue &&
                            lvSelectedItems.SelectedItems[0].Index > 0;
            cmdDown.Enabled = lvSelectedItems.SelectedItems.Count > 0 && lvSelectedItemsSelectedIndex.HasValue &&
                              lvSelectedItems.SelectedItems[0].Index < lvSelectedItems.Items.Count - 1;

            btnDelFormulaColumn.Enabled = (lvSelectedItems.SelectedItems.Count > 0 && lvSelectedItemsSelectedIndex.HasValue
                                           && !_defaultColumns.Contains(
                                               ((GridViewDataColumn)lvSelectedItems.SelectedItems[0].Tag).Name)) ||
                                          (lvAvailableItems.SelectedItems.Count > 0 && lvAvailableItemsSelectedIndex.HasValue
                                           && !_defaultColumns.Contains(
                                               ((GridViewDataColumn)lvAvailableItems.SelectedItems[0].Tag).Name));
        }

        /// <summary>
        /// Moves the selected hidden item to the end of the visible list. The early return covers a
        /// double-click with nothing selected.
        /// </summary>
        private void cmdSingleRight_Click(object sender, EventArgs e)
        {
            if (lvAvailableItems.SelectedItems.Count < 1)
                return;

            ListViewItem selectedItem = lvAvailableItems.SelectedItems[0];
            lvAvailableItems.Items.Remove(selectedItem);
            lvSelectedItems.Items.Add(selectedItem);
            // Puts focus on the list that received the item.
            lvSelectedItems.Select();
            EnableControls();
        }

        /// <summary>
        /// Mirror of cmdSingleRight_Click: moves the selected visible item to the end of the hidden
        /// list.
        /// </summary>
        private void cmdSingleLeft_Click(object sender, EventArgs e)
        {
            if (lvSelectedItems.SelectedItems.Count < 1)
                return;

            ListViewItem selectedItem = lvSelectedItems.SelectedItems[0];
            lvSelectedItems.Items.Remove(selectedItem);
            lvAvailableItems.Items.Add(selectedItem);
            lvAvailableItems.Select();
            EnableControls();
        }

        /// <summary>
        /// Always takes item 0, so items keep their relative order when appended to the other list.
        /// </summary>
        private void cmdAllRight_Click(object sender, EventArgs e)
        {
            while (lvAvailableItems.Items.Count > 0)
            {
                ListViewItem selectedItem = lvAvailableItems.Items[0];
                lvAvailableItems.Items.Remove(selectedItem);
                lvSelectedItems.Items.Add(selectedItem);
            }

            lvSelectedItems.Select();
            EnableControls();
        }

        private void cmdAllLeft_Click(object sender, EventArgs e)
        {
            while (lvSelectedItems.Items.Count > 0)
            {
                ListViewItem selectedItem = lvSelectedItems.Items[0];
                lvSelectedItems.Items.Remove(selectedItem);
                lvAvailableItems.Items.Add(selectedItem);
            }

            lvAvailableItems.Select();
            EnableControls();
        }

        /// <summary>
        /// Relies on EnableControls having disabled this button for the first item. Removal then
        /// insertion at index - 1 swaps with the previous item, e.g. index 2 goes to 1.
        /// </summary>
        private void cmdUp_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = lvSelectedItems.SelectedItems[0];
            int index = selectedItem.Index;

            lvSelectedItems.Items.Remove(selectedItem);
            lvSelectedItems.Items.Insert(index - 1, selectedItem);

            lvSelectedItems.Select();
        }

        /// <summary>
        /// After removal the list is one shorter, so inserting at index + 1 swaps with the next
        /// item: in 4 items, index 1 is removed and reinserted at 2.
        /// </summary>
        private void cmdDown_Click(object sender, EventArgs e)
        {
            ListViewItem selectedItem = lvSelectedItems.SelectedItems[0];
            int index = selectedItem.Index;

            lvSelectedItems.Items.Remove(selectedItem);
            lvSelectedItems.Items.Insert(index + 1, selectedItem);

            lvSelectedItems.Select();
        }

        /// <summary>
        /// Writes the dialog's layout back to the grid and rebuilds Columns in the same order,
        /// visible columns first.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            Columns = new List<GridViewDataColumn>();

            // With no visible item chosen nothing is applied and DialogResult stays unset, so the
            // form stays open; Columns has already been replaced by an empty list at this point.
            if (lvSelectedItems.Items.Count > 0)
            {
                for (int i = 0; i < lvSelectedItems.Items.Count; i++)
                {
                    GridViewDataColumn column = lvSelectedItems.Items[i].Tag as GridViewDataColumn;
                    if (column != null)
                    {
                        // Columns already placed fill slots 0..i-1, so moving this one from its
                        // current index to i fills the next slot.
                        _dataGridView.Columns.Move(column.Index, i);
                        column.IsVisible = true;
                        Columns.Add(column);
                    }
                }

                for (int i = 0; i < lvAvailableItems.Items.Count; i++)
                {
                    GridViewDataColumn column = lvAvailableItems.Items[i].Tag as GridViewDataColumn;
                    if (column != null)
                    {
                        // Hidden columns follow the visible ones: with 2 visible and 3 hidden,
                        // they go to grid indexes 2, 3 and 4.
                        int itemIndex = lvSelectedItems.Items.Count + i;
                        _dataGridView.Columns.Move(column.Index, itemIndex);
                        column.IsVisible = false;
                        Columns.Add(column);
                    }
                }

                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Passes null arguments because the click handlers do not read them.
        /// </summary>
        private void lvSelectedItems_DoubleClick(object sender, EventArgs e)
        {
            cmdSingleLeft_Click(null, null);
        }

        private void lvAvailableItems_DoubleClick(object sender, EventArgs e)
        {
            cmdSingleRight_Click(null, null);
        }

        /// <summary>
        /// Adds a formula column chosen in frmDataMAddFormulaColumn; nothing is added when
        /// GetDataColumnSelection returns null.
        /// </summary>
        private void btnAddFormulaColumn_Click(object sender, EventArgs e)
        {
            frmDataMAddFormulaColumn frmAddFormula = new frmDataMAddFormulaColumn();

            DataColumnSelection dataColumnSelection = frmAddFormula.GetDataColumnSelection();
            if (dataColumnSelection != null)
            {
                // The key becomes the column Name and the dictionary key. If "F 5 Min" is taken,
                // "F 5 Min_0", then "F 5 Min_1" and so on are tried until one is free.
                string key = GetColumnHeader(dataColumnSelection.Formula.Name, dataColumnSelection.Periodicity,
                    dataColumnSelection.Interval);
                bool cycle = true;
                int i = 0;
                while (cycle)
                    if (DataColumnSelections.ContainsKey(key))
                    {
                        key = GetColumnHeader(dataColumnSelection.Formula.Name, dataColumnSelection.Periodicity,
                            dataColumnSelection.Interval) + "_" + i;
                        i++;
                    }
                    else
                    {
                        cycle = false;
                    }

                DataColumnSelections.Add(key, dataColumnSelection);

                // The header is the short timeframe, e.g. Minutely with interval 5 gives "5M". The
                // column starts hidden in the grid but is listed under Selected Items, so OK makes
                // it visible.
                GridViewTextBoxColumn gridViewDecimalColumn = new GridViewTextBoxColumn
                {
                    HeaderText = GetTimeFrameShortString(dataColumnSelection.Periodicity, dataColumnSelection.Interval),
                    MinWidth = 70,
                    IsVisible = false,
                    Name = key,
                    AllowResize = true,
                    Width = 70,
                    TextAlignment = ContentAlignment.MiddleRight
                };

                ListViewItem lvi = new ListViewItem(gridViewDecimalColumn.HeaderText)
                {
                    Tag = gridViewDecimalColumn
                };
                lvSelectedItems.Items.Add(lvi);

                _dataGridView.Columns.Add(gridViewDecimalColumn);
                // Tracked so FormClosing can remove it again if the dialog is not confirmed.
                RecentlyAddedColumns.Add(gridViewDecimalColumn);
                ColumnAddedDeleted?.Invoke(key, true);
            }
        }

        /// <summary>
        /// Removes the selected non-default column from its list, from Columns, from
        /// DataColumnSelections and from the grid. The hidden list is checked first, though at most
        /// one index is set.
        /// </summary>
        private void btnDelFormulaColumn_Click(object sender, EventArgs e)
        {
            GridViewDataColumn removedCol = null;
            if (lvAvailableItemsSelectedIndex != null)
            {
                removedCol = (GridViewDataColumn)lvAvailableItems.Items[lvAvailableItemsSelectedIndex.Value].Tag;
                lvAvailableItems.Items.RemoveAt(lvAvailableItemsSelectedIndex.Value);
            }
            else if (lvSelectedItemsSelectedIndex != null)
            {
                removedCol = (GridViewDataColumn)lvSelectedItems.Items[lvSelectedItemsSelectedIndex.Value].Tag;
                lvSelectedItems.Items.RemoveAt(lvSelectedItemsSelectedIndex.Value);
            }

            if (removedCol != null)
            {
                ColumnAddedDeleted?.Invoke(removedCol.Name, false);
                Columns.Remove(removedCol);
                DataColumnSelections.Remove(removedCol.Name);

                if (_dataGridView.Columns.Contains(removedCol))
                    _dataGridView.Columns.Remove(removedCol);
            }
        }

        /// <summary>
        /// On any close other than OK (Cancel, the close box), each formula column added in this
        /// session is removed from the grid and from DataColumnSelections.
        /// </summary>
        private void frmDataMColumnsManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                foreach (GridViewDataColumn removingColumn in RecentlyAddedColumns)
                {
                    // The Contains check skips columns already deleted via Delete Formula, so the
                    // callback is not fired twice for them.
                    if (_dataGridView.Columns.Contains(removingColumn))
                        ColumnAddedDeleted?.Invoke(removingColumn.Name, false);
                    _dataGridView.Columns.Remove(removingColumn);
                    DataColumnSelections.Remove(removingColumn.Name);
                }

            // Cleared on every close so a later showing of the same form starts with no pending
            // rollback.
            RecentlyAddedColumns.Clear();
        }

        /// <summary>
        /// The get time frame short string.
        /// </summary>
        /// <param name="period">
        /// The period.
        /// </param>
        /// <param name="interval">
        /// The interval.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public string GetTimeFrameShortString(ManagerPeriodicity period, int interval)
        {
            // Any periodicity not listed below returns this empty string.
            string val = string.Empty;

            // Interval followed by one letter, e.g. Hourly with interval 4 gives "4H" and Tick
            // with 100 gives "100T".
            switch (period)
            {
                case ManagerPeriodicity.Tick:
                    val = string.Format("{0}T", interval);
                    break;
                case ManagerPeriodicity.Secondly:
                    val = string.Format("{0}S", interval);
                    break;
                case ManagerPeriodicity.Minutely:
                    val = string.Format("{0}M", interval);
                    break;
                case ManagerPeriodicity.Hourly:
                    val = string.Format("{0}H", interval);
                    break;
                case ManagerPeriodicity.Daily:
                    val = string.Format("{0}D", interval);
                    break;
                case ManagerPeriodicity.Weekly:
                    val = string.Format("{0}W", interval);
                    break;
            }

            return val;
        }

        /// <summary>
        /// Appends a timeframe label to title and returns title unchanged for unlisted
        /// periodicities; btnAddFormulaColumn_Click uses the result as the column key.
        /// </summary>
        public string GetColumnHeader(string title, ManagerPeriodicity BarPeriodicity, int BarSize)
        {
            switch (BarPeriodicity)
            {
                case ManagerPeriodicity.Tick:
                    title += string.Format(" {0} Tick", BarSize);
                    break;
                case ManagerPeriodicity.Secondly:
                    title += string.Format(" {0} Sec", BarSize);
                    break;
                case ManagerPeriodicity.Minutely:
                    title += string.Format(" {0} Min", BarSize);
                    break;
                case ManagerPeriodicity.Hourly:
                    title += string.Format(" {0} Hour", BarSize);
                    break;
                case ManagerPeriodicity.Daily:
                    // A size of 1 or less uses the word form: ("F", Daily, 1) gives "F Daily",
                    // while ("F", Daily, 3) gives "F 3 Day".
                    if (BarSize > 1)
                        title += string.Format(" {0} Day", BarSize);
                    else
                        title += " Daily";
                    break;
                case ManagerPeriodicity.Weekly:
                    // Same rule as Daily: size 1 gives " Weekly", size 2 gives " 2 Wk".
                    if (BarSize > 1)
                        title += string.Format(" {0} Wk", BarSize);
                    else
                        title += " Weekly";
                    break;
            }

            return title;
        }
    }
}
