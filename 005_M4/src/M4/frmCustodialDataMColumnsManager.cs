/*
 * Lets the user choose which custodial columns are shown and in what order, using two list views:
 * hidden columns on the left and visible columns on the right. When the form is shown, the column
 * list passed to the constructor is split into the two lists by each column's IsVisible flag.
 * Arrow buttons and double-clicks move items between the lists or reorder the visible list, and
 * EnableControls refreshes the buttons after most changes using two tracked selection indexes. OK
 * rebuilds NewColumns from both lists: the visible columns come first in their displayed order,
 * then the hidden ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class frmCustodialDataMColumnsManager : RadForm
    {
        #region Variables
        /// <summary>
        /// Filled only by OK; its order is the order the caller receives the columns in.
        /// </summary>
        public List<CustodialColumn> NewColumns { get; private set; } = new List<CustodialColumn>();
        List<CustodialColumn> _columns;
        public Action<string, bool> ColumnAddedDeleted;
        /// <summary>
        /// At most one of these two indexes is non-null, because selecting in one list clears the
        /// other's index.
        /// </summary>
        int? lvAvailableItemsSelectedIndex;
        int? lvSelectedItemsSelectedIndex;
        #endregion
        #region Constructor

        public frmCustodialDataMColumnsManager(List<CustodialColumn> columns)
        {
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = System.Drawing.Color.White;
            Icon = IconHelper.ProgramIcon;
            _columns = columns;
            // Runs before the lists are filled, so every button starts disabled until the form is
            // shown.
            EnableControls();
            Shown += frmDataMColumnsManager_Shown;
        }
        #endregion

        #region Methods
        private void frmDataMColumnsManager_Shown(object sender, EventArgs e)
        {
            lvAvailableItems.Items.Clear();
            lvSelectedItems.Items.Clear();

            foreach (var item in _columns)
            {
                // Tag keeps the source column, but OK reads only the item's Text.
                ListViewItem listViewItem = new ListViewItem(item.Name)
                {
                    Tag = item,
                    ToolTipText = item.Name
                };

                // For example, columns A (visible), B (hidden) and C (visible) fill the right list
                // with A, C and the left list with B.
                if (item.IsVisible)
                {
                    lvSelectedItems.Items.Add(listViewItem);
                }
                else
                {
                    lvAvailableItems.Items.Add(listViewItem);
                }
            }

            EnableControls();
        }

        private void lvSelectedItems_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lvAvailableItems_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lvSelectedItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                // This keeps only one list's single-item move button enabled at a time.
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

        private void EnableControls()
        {
            cmdSingleLeft.Enabled = lvSelectedItemsSelectedIndex != null;
            cmdSingleRight.Enabled = lvAvailableItemsSelectedIndex != null;
            cmdAllLeft.Enabled = lvSelectedItems.Items.Count > 0;
            cmdAllRight.Enabled = lvAvailableItems.Items.Count > 0;
            // Up is enabled only when the selected item is below the first row, and Down only when
            // it is above the last row, so the move handlers can shift it by one without leaving
            // the list.
            cmdUp.Enabled = lvSelectedItems.SelectedItems.Count > 0 && lvSelectedItemsSelectedIndex != null && lvSelectedItems.SelectedItems[0].Index > 0;
            cmdDown.Enabled = lvSelectedItems.SelectedItems.Count > 0 && lvSelectedItemsSelectedIndex != null && lvSelectedItems.SelectedItems[0].Index < lvSelectedItems.Items.Count - 1;
        }

        private void cmdSingleRight_Click(object sender, EventArgs e)
        {
            if (lvAvailableItems.SelectedItems.Count < 1)
            {
                return;
            }

            ListViewItem lvi = lvAvailableItems.SelectedItems[0];

            // The item is removed before it is added, because a ListViewItem can belong to only
            // one ListView at a time.
            lvAvailableItems.Items.Remove(lvi);
            lvSelectedItems.Items.Add(lvi);

            lvSelectedItems.Select();

            EnableControls();
        }

        private void cmdSingleLeft_Click(object sender, EventArgs e)
        {
            if (lvSelectedItems.SelectedItems.Count < 1)
            {
                return;
            }

            ListViewItem lvi = lvSelectedItems.SelectedItems[0];
            lvSelectedItems.Items.Remove(lvi);

            lvAvailableItems.Items.Add(lvi);

            lvAvailableItems.Select();

            EnableControls();
        }

        private void cmdAllRight_Click(object sender, EventArgs e)
        {
            // Removing index 0 each time moves the items in their existing order to the end of the
            // other list.
            while (lvAvailableItems.Items.Count > 0)
            {
                ListViewItem lvi = lvAvailableItems.Items[0];
                lvAvailableItems.Items.Remove(lvi);
                lvSelectedItems.Items.Add(lvi);
            }

            lvSelectedItems.Select();

            EnableControls();
        }

        private void cmdAllLeft_Click(object sender, EventArgs e)
        {
            while (lvSelectedItems.Items.Count > 0)
            {
                ListViewItem lvi = lvSelectedItems.Items[0];
                lvSelectedItems.Items.Remove(lvi);
                lvAvailableItems.Items.Add(lvi);
            }

            lvAvailableItems.Select();

            EnableControls();
        }

        private void cmdUp_Click(object sender, EventArgs e)
        {
            // This handler relies on Up being enabled only when the visible list has a selected
            // item at index 1 or later.
            ListViewItem lvi = lvSelectedItems.SelectedItems[0];

            int index = lvi.Index;
            lvSelectedItems.Items.Remove(lvi);
            // For example, with [A, B, C] and B at index 1, removing B gives [A, C], and inserting
            // it at 0 gives [B, A, C].
            lvSelectedItems.Items.Insert(index - 1, lvi);

            lvSelectedItems.Select();
        }

        private void cmdDown_Click(object sender, EventArgs e)
        {
            ListViewItem lvi = lvSelectedItems.SelectedItems[0];

            int index = lvi.Index;
            lvSelectedItems.Items.Remove(lvi);
            // For example, with [A, B, C] and B at index 1, removing B gives [A, C], and inserting
            // it at 2 gives [A, C, B].
            lvSelectedItems.Items.Insert(index + 1, lvi);

            lvSelectedItems.Select();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // At least one visible column is required, otherwise an error is shown and the dialog
            // stays open.
            if (lvSelectedItems.Items.Count > 0)
            {
                for (var i = 0; i < lvSelectedItems.Items.Count; i++)
                {
                    NewColumns.Add(new CustodialColumn(
                        name: lvSelectedItems.Items[i].Text,
                        isVisible: true));
                }

                for (var i = 0; i < lvAvailableItems.Items.Count; ++i)
                {
                    NewColumns.Add(new CustodialColumn(
                        name: lvAvailableItems.Items[i].Text,
                        isVisible: false));
                }

                // Setting DialogResult closes the modal dialog with OK. Cancel is handled by the
                // designer's button DialogResult and leaves NewColumns empty.
                DialogResult = DialogResult.OK;
            }
            else
            {
                RadMessageBox.Show("Table should have minimum 1 column", "", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        private void lvSelectedItems_DoubleClick(object sender, EventArgs e)
        {
            // Passing null is fine here because the move handlers do not read their arguments.
            cmdSingleLeft_Click(null, null);
        }

        private void lvAvailableItems_DoubleClick(object sender, EventArgs e)
        {
            cmdSingleRight_Click(null, null);
        }

        private void frmDataMColumnsManager_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion
    }

    public class CustodialColumn
    {
        public string Name { get; set; }
        public bool IsVisible { get; set; }
        public CustodialColumn(string name = "", bool isVisible = true)
        {
            Name = name;
            IsVisible = isVisible;
        }
    }
}
