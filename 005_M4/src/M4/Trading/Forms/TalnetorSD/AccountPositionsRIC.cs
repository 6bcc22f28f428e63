/*
 * Shows custodial account holdings in a virtual-mode grid: either instrument positions, or cash
 * balances when no instrument list is given. The constructor picks one of two column sets based on
 * whether the instrument list is null, and can group rows by a hidden account column. It then sets
 * RowCount so that the grid asks CellValueNeeded for each cell it shows. CellValueNeeded maps the
 * row position and column index back to a list item and one of its properties. UpdateTable
 * invalidates every row, so changed values in the existing items are requested again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using System.ComponentModel;
using System.Drawing;

namespace M4.Trading.Forms.TalnetorSD
{
    public partial class AccountPositionsRIC : RadForm
    {
        /// <summary>
        /// Kept as fields so CellValueNeeded can compare e.ColumnIndex with each column's Index.
        /// Only the set built by AddColumns or by AddCurrencyColumns is assigned; the other stays
        /// null. _clmnAccount is created by both.
        /// </summary>
        private GridViewTextBoxColumn _clmnRIC;
        private GridViewTextBoxColumn _clmnDescription;
        private GridViewDecimalColumn _clmnQuantity;
        private GridViewDecimalColumn _clmnLast;
        private GridViewDecimalColumn _clmnPosyValue;
        private GridViewTextBoxColumn _clmnCCY;
        private GridViewTextBoxColumn _clmnAcctCCY;
        private GridViewDecimalColumn _clmnFX;
        private GridViewDecimalColumn _clmnAcctValue;
        private GridViewTextBoxColumn _clmnAccount;
        private GridViewTextBoxColumn _clmnCurrency;
        private GridViewDecimalColumn _clmnCurrencyQuantity;

        /// <summary>
        /// A non-null _results selects instrument mode in the constructor and in CellValueNeeded.
        /// When it is null, _resultsCash must be non-null, because its Count is read to set
        /// RowCount.
        /// </summary>
        private List<TalnetorSuitabilityDialog.CustodialAccountRIC> _results;
        private List<TalnetorSuitabilityDialog.CustodialAccountCash> _resultsCash;

        /// <summary>
        /// Steps run in this order: build the columns, optionally set up grouping, switch on
        /// virtual mode and its handlers, and finally set RowCount. RowCount comes last, after the
        /// column set and the value handler exist.
        /// </summary>
        public AccountPositionsRIC(List<TalnetorSuitabilityDialog.CustodialAccountRIC> RICs, bool isGroup,
            List<TalnetorSuitabilityDialog.CustodialAccountCash> cashes = null)
        {
            InitializeComponent();
            _results = RICs;
            _resultsCash = cashes;
            
            if (_results != null)
            {
                AddColumns();
            }
            else
            {
                AddCurrencyColumns();

            }

            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            // Grouping uses the hidden clmnAccount column as its key, sorted descending. The "{1}"
            // format puts the grouping value on the group header.
            if (isGroup)
            {
                grdInstruments.VirtualMode = false;
                // The grouping setup runs between BeginUpdate and EndUpdate, so the table element
                // is refreshed once at EndUpdate.
                grdInstruments.TableElement.BeginUpdate();
                grdInstruments.MasterTemplate.AutoExpandGroups = true;
                grdInstruments.EnableGrouping = true;
                GroupDescriptor descriptor = new GroupDescriptor();
                descriptor.GroupNames.Add("clmnAccount", ListSortDirection.Descending);
                descriptor.Format = "{1}";
                this.grdInstruments.GroupDescriptors.Add(descriptor);

                // Data rows and group rows get their own behaviour classes in place of the ones
                // already registered for those row types.
                BaseGridBehavior behavior = this.grdInstruments.GridBehavior as BaseGridBehavior;
                behavior.UnregisterBehavior(typeof(GridViewDataRowInfo));
                behavior.RegisterBehavior(typeof(GridViewDataRowInfo), new WatchRowSelectionGridBehavior());
                behavior.UnregisterBehavior(typeof(GridViewGroupRowInfo));
                behavior.RegisterBehavior(typeof(GridViewGroupRowInfo), new WatchGridGroupRowBehavior());

                grdInstruments.TableElement.EndUpdate();
            }

            grdInstruments.EnableHotTracking = true;
            grdInstruments.EnablePaging = false;
            grdInstruments.PageSize = 100;
            grdInstruments.EnableSorting = false;
            grdInstruments.EnableFiltering = false;
            // Virtual mode is switched on here for both branches; the grouping block above ran
            // with it off. From now on, cell values come from GrdInstruments_CellValueNeeded
            // rather than from a data source.
            grdInstruments.VirtualMode = true;
            grdInstruments.CellValueNeeded += GrdInstruments_CellValueNeeded;
            grdInstruments.CellValuePushed += GrdInstruments_CellValuePushed;

            grdInstruments.ColumnCount++;
            grdInstruments.ColumnCount--;
            // One grid row per list item. An empty list gives an empty grid.
            if (_results != null)
            {
                grdInstruments.RowCount = _results.Count;
            }
            else
            {
                grdInstruments.RowCount = _resultsCash.Count;
            }
        }

        /// <summary>
        /// Invalidating makes the grid request each cell again through CellValueNeeded. RowCount is
        /// not touched, so items added to or removed from the lists after construction do not
        /// change the number of rows. ObjectDisposedException is swallowed, so a call that arrives
        /// after the grid has been disposed does nothing.
        /// </summary>
        public void UpdateTable()
        {
            try
            {
                foreach (var item in grdInstruments.Rows)
                {
                    item.InvalidateRow();
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

            /// <summary>
            /// Adds ten columns, of which nine are visible. The order passed to AddRange fixes the
            /// Index values that CellValueNeeded tests. Quantity and Posy Value show two decimal
            /// places. Last, FX and Acct Value leave DecimalPlaces at the column default.
            /// </summary>
            void AddColumns()
        {
            _clmnRIC = new GridViewTextBoxColumn("clmnRIC");
            _clmnRIC.HeaderText = "RIC";
            _clmnRIC.Name = "clmnRIC";
            _clmnRIC.Width = 70;
            _clmnRIC.ReadOnly = true;
            _clmnRIC.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;


            _clmnDescription = new GridViewTextBoxColumn("clmnDescription");
            _clmnDescription.HeaderText = "Description";
            _clmnDescription.Name = "clmnDescription";
            _clmnDescription.Width = 150;
            _clmnDescription.ReadOnly = true;

            _clmnQuantity = new GridViewDecimalColumn("clmnQuantity");
            _clmnQuantity.HeaderText = "Quantity";
            _clmnQuantity.Name = "clmnQuantity";
            _clmnQuantity.Width = 70;
            _clmnQuantity.ReadOnly = true;
            _clmnQuantity.DecimalPlaces = 2;
            _clmnQuantity.ThousandsSeparator = true;

            _clmnLast = new GridViewDecimalColumn("clmnLast");
            _clmnLast.HeaderText = "Last";
            _clmnLast.Name = "clmnLast";
            _clmnLast.Width = 70;
            _clmnLast.ReadOnly = true;
            _clmnLast.ThousandsSeparator = true;


            _clmnPosyValue = new GridViewDecimalColumn("clmnPosyValue");
            _clmnPosyValue.HeaderText = "Posy Value";
            _clmnPosyValue.Name = "clmnPosyValue";
            _clmnPosyValue.Width = 70;
            _clmnPosyValue.ReadOnly = true;
            _clmnPosyValue.DecimalPlaces = 2;
            _clmnPosyValue.ThousandsSeparator = true;

            _clmnCCY = new GridViewTextBoxColumn("clmnCCY");
            _clmnCCY.HeaderText = "CCY";
            _clmnCCY.Name = "clmnCCY";
            _clmnCCY.Width = 70;
            _clmnCCY.ReadOnly = true;

            _clmnAcctCCY = new GridViewTextBoxColumn("clmnAcctCCY");
            _clmnAcctCCY.HeaderText = "Acct CCY";
            _clmnAcctCCY.Name = "clmnAcctCCY";
            _clmnAcctCCY.Width = 70;
            _clmnAcctCCY.ReadOnly = true;


            _clmnFX = new GridViewDecimalColumn("FX");
            _clmnFX.HeaderText = "FX";
            _clmnFX.Name = "FX";
            _clmnFX.Width = 70;
            _clmnFX.ReadOnly = true;
            _clmnFX.ThousandsSeparator = true;

            _clmnAcctValue = new GridViewDecimalColumn("clmnAcctValue");
            _clmnAcctValue.HeaderText = "Acct Value";
            _clmnAcctValue.Name = "clmnAcctValue";
            _clmnAcctValue.Width = 70;
            _clmnAcctValue.ReadOnly = true;
            _clmnAcctValue.ThousandsSeparator = true;


            // Has no header and is hidden. In group mode it is the key the GroupDescriptor groups
            // on.
            _clmnAccount = new GridViewTextBoxColumn("clmnAccount");
            _clmnAccount.Name = "clmnAccount";
            _clmnAccount.IsVisible = false;

            this.grdInstruments.MasterTemplate.Columns.AddRange(_clmnRIC,
                _clmnDescription, _clmnQuantity, _clmnLast, _clmnPosyValue, _clmnCCY, _clmnAcctCCY, _clmnFX,_clmnAcctValue, _clmnAccount);
        }

        /// <summary>
        /// Adds the cash view's three columns. This includes the same hidden clmnAccount column, so
        /// grouping by account works for cash as well as for instruments.
        /// </summary>
        private void AddCurrencyColumns()
        {
            _clmnCurrency = new GridViewTextBoxColumn("_clmnCurrency");
            _clmnCurrency.HeaderText = "Currency";
            _clmnCurrency.Name = "_clmnCurrency";
            _clmnCurrency.Width = 70;
            _clmnCurrency.ReadOnly = true;
            _clmnCurrency.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;


            _clmnCurrencyQuantity = new GridViewDecimalColumn("clmnCurrencyQuantity");
            _clmnCurrencyQuantity.HeaderText = "Quantity";
            _clmnCurrencyQuantity.Name = "clmnCurrencyQuantity";
            _clmnCurrencyQuantity.Width = 70;
            _clmnCurrencyQuantity.ReadOnly = true;
            _clmnCurrencyQuantity.DecimalPlaces = 2;
            _clmnCurrencyQuantity.ThousandsSeparator = true;
            _clmnCurrencyQuantity.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;

            _clmnAccount = new GridViewTextBoxColumn("clmnAccount");
            _clmnAccount.Name = "clmnAccount";
            _clmnAccount.IsVisible = false;

            this.grdInstruments.MasterTemplate.Columns.AddRange(_clmnCurrency,
                _clmnCurrencyQuantity,  _clmnAccount);
        }
        private void GrdInstruments_CellValuePushed(object sender, GridViewCellValueEventArgs e)
        {
        }

        /// <summary>
        /// Looks up the item by the row's position in Rows, then walks the columns of the active
        /// mode until one matches and sets e.Value. A column with no match leaves e.Value unset.
        /// For example, in instrument mode the fourth column added, Last, has Index 3, so cells in
        /// that column get item.Last.
        /// </summary>
        private void GrdInstruments_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            // IndexOf gives -1 for a row not found in Rows, which the check below returns on.
            int row = grdInstruments.Rows.IndexOf(e.RowInfo);
            if (_results != null)
            {
                if (row < 0 || row > _results.Count)
                    return;
            }
            else
            {
                if (row < 0 || row > _resultsCash.Count)
                    return;

            }
            // Negative column indexes return without setting a value.
            int col = e.ColumnIndex;
            if (col < 0)
                return;

            if (_results != null)
            {

                var item = _results[row];
                if (col == _clmnRIC.Index)
                {
                    e.Value = item.RIC;
                    return;
                }
                if (col == _clmnDescription.Index)
                {
                    e.Value = item.Description;
                    return;
                }
                if (col == _clmnQuantity.Index)
                {
                    e.Value = item.Quantity;
                    return;
                }
                if (col == _clmnLast.Index)
                {
                    e.Value = item.Last;
                    return;
                }
                if (col == _clmnPosyValue.Index)
                {
                    e.Value = item.Posy_Value;
                    return;
                }

                if (col == _clmnCCY.Index)
                {
                    e.Value = item.CCY;
                    return;
                }

                if (col == _clmnAcctCCY.Index)
                {
                    e.Value = item.Acct_CCY;
                    return;
                }
                if (col == _clmnFX.Index)
                {
                    e.Value = item.FX;
                    return;
                }
                if (col == _clmnAcctValue.Index)
                {
                    e.Value = item.Acct_Value;
                    return;
                }
                if (col == _clmnAccount.Index)
                {
                    e.Value = item.Account;
                   return;
                }
            }
            else
            {
                // In cash mode, the Currency column shows AccountCurrency and the Quantity column
                // shows Value.
                var item = _resultsCash[row];
                if (col == _clmnCurrency.Index)
                {
                    e.Value = item.AccountCurrency;
                    return;
                }
                if (col == _clmnCurrencyQuantity.Index)
                {
                    e.Value = item.Value;
                    return;
                }
                if (col == _clmnAccount.Index)
                {
                    e.Value = item.Account;
                    return;
                }

            }

        }

        private void grdInstruments_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
        }
    }
}
