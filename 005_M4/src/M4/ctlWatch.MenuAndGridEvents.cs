/*
 * Runs the watch grid's context-menu commands and its cell events, linking the Telerik grid
 * dgvPrices to the DataGridRecord rows in _records, which are locked while they are read in bulk.
 * Cell text is pulled on demand in CellValueNeeded from record properties, extra fields or cell
 * tags, and edits are written back in CellValuePushed. The formatting events then paint selection
 * colors, collapse blank rows and leave loop-system columns to their own styling. Symbol edits go
 * through an overlay text box: a double-click on the symbol column calls BeginEdit, Enter calls
 * EndEdit, and that either rebinds an existing record or adds a new watched symbol. Accepting the
 * columns manager starts a background load of history for formula columns, and confirmed edits of
 * the execution-symbol column are passed to the peg manager.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using CsvHelper;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog;
using M4.Properties;
using M4.Chart.ChartComponent.Indicators;
using NLog;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using System.Web.UI.WebControls;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf.Native;
using Telerik.WindowsForms.Controls;
using M4.Watch;

#endregion

namespace M4
{
    public partial class ctlWatch
    {
        private void mnuSelectionColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current color. Invalidating the current row makes
            // RowFormatting repaint it with the new _selectionHighlightColor at once, not at the
            // next selection change or scroll.
            _selectionHighlightColor = ColorSelector.GetNewColor(_selectionHighlightColor, true, "Active Row Color Dialog");
            dgvPrices.CurrentRow?.InvalidateRow();
        }

        private void mnuEditCell_Click(object sender, EventArgs e)
        {
            // The menu's Tag decides what gets styled: a group row opens group styling and a data
            // cell opens cell styling. Any other Tag, null included, does nothing.
            if (mnuEditCell.Tag is GridViewGroupRowInfo gri)
            {
                EditGroupStyle(gri);
            }
            else if (mnuEditCell.Tag is GridViewCellInfo cell)
            {
                EditCellStyle(cell);
            }
        }

        private void mnuAutoTradingExecutionProfiles_Click(object sender, EventArgs e)
        {
            // The using declaration disposes the dialog once this handler returns. The IsOk()
            // result is not used, so the handler does the same thing whichever way the dialog
            // closes.
            using var aatesd = new AutoTradeExecutionProfilesDialog(_loopsWindow, _ordersSetup, SelectedFeedKey);
            aatesd.ShowDialog().IsOk();
        }

        private void mnuColumnsManager_Click(object sender, EventArgs e)
        {
            var dialogResult = _columnsManager.ShowDialog();
            // Cancelling the columns manager leaves column widths and formula data as they were.
            if (dialogResult != DialogResult.OK)
                return;

            UpdateColumnsMinWidth();

            List<ManagerSymbol> symbols;
            // The symbols are copied under the lock on _records, so the background history load
            // walks its own list while the grid keeps changing _records.
            lock (_records)
            {
                symbols = _records.Select(r => r.ManagerSymbol).ToList();
            }

            GetHistoryForFormulaSelections(symbols);
        }

        private void mnuFormat32_Click(object sender, EventArgs e)
        {
            // Only the first selected row is changed; any other selected rows keep their setting.
            if (dgvPrices.SelectedRows.Count == 0)
                return;

            DataGridRecord record = null;
            var gridViewRow = dgvPrices.SelectedRows[0];
            try
            {
                // A failure here is logged and leaves record null, so the checked state is not
                // written anywhere.
                record = GetRecord(gridViewRow);
            }
            catch (Exception ex_)
            {
                _frmMain.WriteOutput(ex_);
            }

            if (record != null)
            {
                record.FormatOf32 = mnuFormat32.IsChecked;
            }
        }

        private void mnuDecimalPlaces_Click(object sender, EventArgs e)
        {
            if (dgvPrices.SelectedRows.Count == 0)
                return;

            DataGridRecord record = null;
            var gridViewRow = dgvPrices.SelectedRows[0];
            try
            {
                record = GetRecord(gridViewRow);
            }
            catch (Exception ex_)
            {
                _frmMain.WriteOutput(ex_);
            }

            if (record == null)
                return;

            // The picker is built with 15, 0 and the record's current Decimals. A negative result
            // counts as no choice and leaves Decimals unchanged.
            var decimalPlaces = new frmSelectNumber("Decimals", 15, 0, record.Decimals).GetNumber();
            if (decimalPlaces < 0)
                return;

            record.Decimals = decimalPlaces;
        }

        private void mnuCreateLocalChart_Click(object sender, EventArgs e)
        {
            // The dialog supplies the symbols and a single template path. Each symbol gets its own
            // ChartCreateParams and its own load, and the loads are not awaited, so the charts
            // open independently.
            var f = new frmCreateLocalDataCharts();
            List<ManagerSymbol> symbols = f.GetSymbols();
            string template = f.GetTemplatePath();
            foreach (var symbol in symbols)
            {
                _dataManager.LoadLocalChartAsync(new ChartCreateParams(SelectedFeedKey, _dataManagerRadDock), symbol, template);
            }
        }

        private void mnuSaveWorkspace_Click(object sender, EventArgs e)
        {
            _frmMain.SaveWorkspaceDialog();
        }
        
        private void mnuLoadWorkspace_Click(object sender, EventArgs e)
        {
            _frmMain.LoadWorkspaceDialog();
        }

        private void mnuCreateChart_Click(object sender, EventArgs e)
        {
            CreateChart(_dataManagerRadDock);
        }

        private void mnuColorLink_Click(object sender, EventArgs e)
        {
            LinkColor = ColorSelector.GetNewColor(LinkColor);
        }

        private void txtEditSymbol_Leave(object sender, EventArgs e)
        {
            // Leaving the box hides it without committing. Only Enter in PreviewKeyDown commits an
            // edit.
            txtEditSymbol.Visible = false;
        }

        private void txtEditSymbol_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keys other than Enter pass through, so the box behaves as a normal text box while
            // the user types.
            if (e.KeyValue != (int) Keys.Enter) 
                return;
            
            try
            {
                // EndEdit runs only when the text differs from the record's symbol. The finally
                // block hides the editor on every Enter path, including unchanged text and a
                // thrown exception.
                if (txtEditSymbol.Tag is DataGridRecord record
                    && record.Symbol != txtEditSymbol.Text)
                {
                    EndEdit(record);
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
            finally
            {
                txtEditSymbol.Visible = false;
            }
        }

        private void BeginEdit(DataGridRecord record, Rectangle cellRectangle)
        {
            // Tag carries the record to the PreviewKeyDown handler, which passes it to EndEdit.
            // Setting minimum, maximum and size to the cell's size keeps the box exactly over the
            // clicked cell.
            txtEditSymbol.Tag = record;
            txtEditSymbol.Location = cellRectangle.Location;
            txtEditSymbol.MinimumSize = cellRectangle.Size;
            txtEditSymbol.MaximumSize = cellRectangle.Size;
            txtEditSymbol.Size = cellRectangle.Size;
            txtEditSymbol.Text = record.Symbol ?? string.Empty;

            // Focus is called again after Visible is set, because a hidden control cannot take
            // focus.
            txtEditSymbol.Focus();
            txtEditSymbol.Visible = true;
            txtEditSymbol.Focus();
        }

        private async void EndEdit(DataGridRecord record)
        {
            // The text is normalized to the feed's case before the duplicate check, so a symbol
            // that differs only in case from one already in the grid is caught.
            txtEditSymbol.Text = DataFeedsHelper.ConvertSymbolToFeedCase(SelectedFeedKey, txtEditSymbol.Text);

            var newSymbol = new ManagerSymbol(txtEditSymbol.Text);

            // Check if such symbol already exists in grid
            if (GetRecord(newSymbol) != null)
            {
                // A duplicate leaves the record untouched. Because the editor is hidden after this
                // call, the user has to double-click again to retry.
                RadMessageBox.Show("Such symbol already exists in grid!", "Warning", MessageBoxButtons.OK,
                    RadMessageIcon.Exclamation);
                return;
            }
            
            // A symbol that parses as an expression with errors is rejected and shows the parser's
            // message.
            if (newSymbol.IsExpression && newSymbol.Expression.HasErrors())
            {
                RadMessageBox.Show("Expression error: " + newSymbol.Expression.Error, "Error", MessageBoxButtons.OK,
                    RadMessageIcon.Error);
                return;
            }

            // When the lookup finds nothing, the description stays empty and decimals stay at 5.
            // The lookup runs on a pool thread, and the code after the await resumes on the UI
            // thread, so the grid can be touched afterwards.
            var description = "";
            var decimals = 5;
            var symbol = await Task.Run(() => _symbolsPanel.FindSymbol(newSymbol.Name));
            if (symbol != null)
            {
                description = symbol.FullName;
                // The found symbol's decimals are copied onto both the new ManagerSymbol and,
                // further down, the record.
                decimals = newSymbol.Decimals = symbol.Decimals;
            }

            // For a non-blank record the symbol is replaced in place. Formula selections are
            // removed and the old symbol is unsubscribed before ManagerSymbol is swapped, so both
            // calls still act on the old symbol.
            if (!record.IsBlank())
            {
                RemoveFormulasSelections(record);

                _dataManager.UnSubscribe(SelectedFeedKey, new[] {record.ManagerSymbol});
                record.ManagerSymbol = newSymbol;

                // Save the running system
                if (mnuRunSystem.Tag is ItemWrapper tag)
                {
                    record.LoopSystemData.SetSystem(tag);
                }

                record.Reset();
                // Description and Decimals are set after Reset, so the looked-up values are the
                // ones the record ends with.
                record.Description = description;
                record.Decimals = decimals;

                Watch(new[] {newSymbol});
                // Subscribers are told of the change only on this replace path; new rows go
                // through WatchSymbols.
                SymbolsChanged?.Invoke(this);

                return;
            }

            // A blank row is not rewritten. A new watched symbol is added in the blank row's group
            // instead.
            WatchSymbols(new[]
            {
                new WatchSymbolInfo(newSymbol, description, record.Group)
            });
        }

        #region DataGridView events

        private void dgvPrices_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            try
            {
                // Virtual-mode value supply. Each cell is matched in order: fixed columns first,
                // then ExtraFields by column name, then the string-tagged "R" and "LoopSide"
                // columns, then the optional trading columns, and finally the cell's own Tag.
                // Exceptions are swallowed, so a failing cell just shows no value.
                if (e == null)
                {
                    return;
                }
                var record = GetRecord(e.RowInfo);
                if (record == null) return;
                if (e.ColumnIndex == _clmnSymbol.Index)
                {
                    e.Value = record.DisplayName;
                }
                else if (e.ColumnIndex == _clmnLast.Index)
                {
                    e.Value = record.FormatValue(record.Last);
                }
                else if (e.ColumnIndex == _clmnAsk.Index)
                {
                    e.Value = record.FormatValue(record.Ask);
                }
                else if (e.ColumnIndex == _clmnBid.Index)
                {
                    e.Value = record.FormatValue(record.Bid);
                }
                else if (e.ColumnIndex == _clmnAskSize.Index)
                {
                    e.Value = record.AskSize;
                }
                else if (e.ColumnIndex == _clmnBidSize.Index)
                {
                    e.Value = record.BidSize;
                }
                else if (e.ColumnIndex == _clmnTime.Index)
                {
                    e.Value = record.Time;
                }
                else if (e.ColumnIndex == _clmnVolume.Index)
                {
                    // Volume is shown only when it has a value and the integer format string is
                    // not empty. Otherwise the cell stays empty.
                    if (record.Volume.HasValue && record.PriceFormatInt != string.Empty)
                        e.Value = record.Volume.Value.ToString(record.PriceFormatInt);
                }
                else if (e.ColumnIndex == _clmnGroup.Index)
                {
                    e.Value = record.Group;
                }
                else if (record.ExtraFields.ContainsKey(e.Column.Name))
                {
                    e.Value = record.ExtraFields[e.Column.Name];
                }
                else if (e.Column.Tag is string)
                {
                    switch (e.Column.Tag)
                    {
                        case "R":
                            e.Value = record.LoopSystemData?.IsRunningImg;
                            break;
                        case "LoopSide":
                            e.Value = record.LoopSystemData?.Side;
                            break;
                    }
                }
                else if (e.ColumnIndex == _clmnExecutionSymbol?.Index)
                {
                    e.Value = record.ExecutionSymbol;
                }
                else if (e.ColumnIndex == _clmnATEPProfile?.Index)
                {
                    // A profile name missing from _ordersSetup is cleared on the record itself,
                    // not just in the display.
                    if (!_ordersSetup.ContainsKey(record.ATEPProfile))
                    {
                        record.ATEPProfile = "";
                    }

                    e.Value = record.ATEPProfile;
                }
                else if (e.ColumnIndex == _clmnAccounts?.Index)
                {
                    e.Value = record.IBName;
                }
                else if (e.ColumnIndex == _clmnExecutionProfile?.Index)
                {
                    e.Value = record.ExecutionProfile;
                }
                else if (e.ColumnIndex == _clmnAutoTradeAccount?.Index)
                {
                    lock (record)
                    {
                        // An account name that is no longer among the local accounts is blanked.
                        // The lock on the record makes the check and the clear one step for any
                        // other code that locks the record.
                        var loopAccount = _tradingManager
                            .GetLocalAccounts()
                            .FirstOrDefault(x => x == record.BrokerName);

                        if (loopAccount == null)
                        {
                            record.BrokerName = "";
                        }
                    }

                    e.Value = record.BrokerName;
                }
                else if (!(e.Column.Tag is LoopSystemColumnInfo))
                {
                    var rowIndex = dgvPrices.Rows.IndexOf(e.RowInfo);
                    e.Value = dgvPrices.Rows[rowIndex].Cells[e.ColumnIndex].Tag;
                }
            }
            catch (Exception)
            {
            }
        }

        private void dgvPrices_CellValuePushed(object sender, GridViewCellValueEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }
                // Writes edited values back to the record. `as string` turns a value that is not a
                // string into null.
                var record = GetRecord(e.RowInfo);
                if (record == null) return;

                if (e.ColumnIndex == _clmnExecutionSymbol?.Index)
                {
                    // The execution symbol is stored in the feed's case, the same normalization
                    // used when a watched symbol is edited.
                    record.ExecutionSymbol = DataFeedsHelper.ConvertSymbolToFeedCase(SelectedFeedKey,
                        e.Value as string);
                }
                else if (e.ColumnIndex == _clmnATEPProfile?.Index)
                {
                    record.ATEPProfile = e.Value as string;
                }
                else if (e.ColumnIndex == _clmnAccounts?.Index)
                {
                    record.IBName = e.Value as string;
                }
                else if (e.ColumnIndex == _clmnExecutionProfile?.Index)
                {
                    record.ExecutionProfile = e.Value as string;
                }
                else if (e.ColumnIndex == _clmnAutoTradeAccount?.Index)
                {
                    record.BrokerName = e.Value as string;
                }
                else
                {
                    // Columns with no record property keep the edited value in the cell Tag, which
                    // the last branch of CellValueNeeded reads back.
                    var rowIndex = dgvPrices.Rows.IndexOf(e.RowInfo);
                    dgvPrices.Rows[rowIndex].Cells[e.ColumnIndex].Tag = e.Value;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the MouseClick event of the dgvPrices control.
        /// </summary>
        private void dgvPrices_MouseClick(object sender, MouseEventArgs mea)
        {
            var cellElement = dgvPrices.CurrentCell;

            try
            {
                // _selectedGroup is cleared on every click. A right-click opens the context menu
                // for the current cell and does nothing else.
                _selectedGroup = null;

                if (mea.Button == MouseButtons.Right)
                {
                    ShowContextMenu(cellElement);
                    return;
                }
            }
            catch (Exception ex_)
            {
                _frmMain.WriteOutput(ex_);
            }

            if (cellElement == null)
                return;

            // The row's index is used directly as an index into _records, so an index outside that
            // list ends the handler.
            int rowIndex = GetRecordIndex(cellElement.RowInfo);
            if (rowIndex < 0 || rowIndex >= _records.Count)
                return;

            try
            {
                var record = _records[rowIndex];
                // Blank rows are ignored, so clicking them neither selects them nor changes the
                // link.
                if (record.IsBlank()) return;
                cellElement.RowInfo.IsSelected = true;
                var managerSymbol = record.ManagerSymbol;

                    if (cellElement.ControlBoundingRectangle.Contains(mea.Location))
                {
                    var tag = cellElement.ColumnInfo.Tag as string;
                    // A click inside the current cell of the "R" column toggles the row's loop
                    // system. Expression symbols cannot run a system. Invalidating the cell
                    // redraws the running image.
                    if (tag != null && tag == "R" && record.LoopSystemData != null)
                    {
                        if (managerSymbol.IsExpression)
                        {
                            return;
                        }

                        if (record.LoopSystemData.IsRunning)
                        {
                            StopSystem(rowIndex);
                        }
                        else
                        {
                            StartSystem(rowIndex);
                        }

                        dgvPrices.TableElement.InvalidateCell(cellElement.RowInfo, cellElement.ColumnInfo);
                        return;
                    }
                }

                if (cellElement.RowElement.ControlBoundingRectangle.Contains(mea.Location))
                {
                    // CurrentCell may not be the cell under the mouse, so the real column is
                    // looked up from the click point. The symbol and last columns do not update
                    // the link, because double-clicking them edits the symbol or opens a chart.
                    var clickedCellColumnIndex = GetActualColumnIndex(cellElement, mea.Location);
                    if( clickedCellColumnIndex >= 0)
                    {
                        if(clickedCellColumnIndex != _clmnSymbol.Index && clickedCellColumnIndex != _clmnLast.Index)
                            UpdateLink(managerSymbol);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the column of the visual cell that contains the point, or the current cell's
        /// column when no cell does. For example, with the current cell in column 2, a click on the
        /// visual cell of column 5 gives 5, and a click in a gap between cells gives 2.
        /// </summary>
        private static int GetActualColumnIndex(GridDataCellElement cellElement, Point point)
        {
            int result = cellElement.ColumnIndex;
            for (int i = 0; i < cellElement.RowElement.VisualCells.Count; i++)
            {
                GridCellElement ce = cellElement.RowElement.VisualCells[i];
                if (ce.ControlBoundingRectangle.Contains(point))
                {
                    result = ce.ColumnIndex;
                    break;
                }
            }

            return result;
        }

        private void dgvPrices_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            try
            {
                var record = GetRecord(e.Row);
                if (record == null || e.ColumnIndex < 0)
                    return;

                var symbol = record.ManagerSymbol;

                // Double-clicking Last on a non-blank row opens a chart. The record's Decimals are
                // copied onto the symbol first, and the symbol name is saved to
                // Settings.Default.Symbol.
                if (e.ColumnIndex == _clmnLast.Index && !record.IsBlank())
                {
                    e.Row.IsSelected = true;

                    symbol.Decimals = record.Decimals;
                    Settings.Default.Symbol = symbol.Name;

                    CreateChart(_dataManagerRadDock, symbol);
                    
                    dgvPrices.Cursor = Cursors.Arrow;
                }
                else if (e.ColumnIndex == _clmnSymbol.Index)
                {
                    var cellRectangle = ((RadElement) sender).ControlBoundingRectangle;
                    BeginEdit(record, cellRectangle);
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
        }

        private void dgvPrices_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            try
            {
                // Header cells get their own styling. Data cells are styled only while their
                // element is Loaded or Constructed.
                if (e.CellElement.RowInfo is GridViewTableHeaderRowInfo)
                {
                    FormatTableHeaders(e.CellElement);
                    return;
                }

                var record = GetRecord(e.Row);
                var cell = e.CellElement;

                if (cell == null || cell.ElementState != ElementState.Loaded && cell.ElementState != ElementState.Constructed)
                    return;

                // A negative column index marks a group row. The group name comes from the record
                // or, failing that, from the group header.
                if (e.ColumnIndex < 0)
                {
                    var group = string.Empty;
                    if (record != null)
                        group = record.Group;
                    else
                        group = e.Row?.Group?.Header;
                    FormatGroupRow(group, cell);
                    return;
                }

                if (record == null)
                    return;

                if (!string.IsNullOrEmpty(record.Symbol))
                {
                    var cInfo = e.Column.Tag as LoopSystemColumnInfo;

                    // A loop-system column on a row without loop data falls back to the default
                    // style.
                    if (cInfo != null)
                    {
                        if (record.LoopSystemData == null)
                        {
                            FormatDefaultColumn(record, cell);
                        }
                        else
                        {
                            FormatLoopSystemColumn(record, cell, cInfo);
                        }
                    }
                    else
                    {
                        FormatDefaultColumn(record, cell);

                        // If last price formatted by loop system color parameters -> break
                        if (_clmnLast != null && e.ColumnIndex == _clmnLast.Index && e.Column.Tag == null)
                        {
                            var color = record.PriceColor;
                            if (!color.IsEmpty && cell.ForeColor != color)
                            {
                                cell.ForeColor = color;
                            }
                        }
                    }
                }
                else
                {
                    // A row with no symbol is a blank row: borders are dropped and every cell
                    // except the symbol cell is collapsed, so only an editable symbol cell shows.
                    FormatDefaultColumn(record, cell);
                    cell.DrawBorder = false;
                    if (e.ColumnIndex != _clmnSymbol?.Index && cell.Visibility != ElementVisibility.Collapsed)
                    {
                        cell.Visibility = ElementVisibility.Collapsed;
                    }

                    if (e.ColumnIndex == _clmnSymbol?.Index)
                    {
                        cell.Visibility = ElementVisibility.Visible;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void dgvPrices_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
            // The group value may be an encoded WatchGroupInfo. Its parsed Name is shown when it
            // parses, otherwise the raw string, and anything that is not a string gives an empty
            // label.
            if (e.SummaryItem.Name == "Group")
            {
                if (e.Value is string groupStrValue)
                {
                    if (WatchGroupInfo.TryParse(groupStrValue, out var group))
                    {
                        e.FormatString = group.Name;
                    }
                    else
                    {
                        e.FormatString = groupStrValue;
                    }
                }
                else
                {
                    e.FormatString = "";
                }
            }
        }

        private void dgvPrices_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Fill is turned off on selected rows so the BackColor set in RowFormatting shows
            // through. Loop-system columns keep their own fill. The value is compared first so
            // that it is only set when it changes.
            var drawFill = !e.Row.IsSelected || e.Column.Tag is LoopSystemColumnInfo;

            if (e.CellElement.DrawFill != drawFill)
            {
                e.CellElement.DrawFill = drawFill;
            }
        }

        private void dgvPrices_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            // Row elements are reused as the grid scrolls. For that reason unselected rows reset
            // their local BackColor and GradientStyle, so a highlight does not carry over to
            // another row.
            if (e.RowElement.IsSelected)
            {
                e.RowElement.BackColor = _selectionHighlightColor;
            }
            else
            {
                e.RowElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(LightVisualElement.GradientStyleProperty, ValueResetFlags.Local);
            }
        }
        
        private void dgvPrices_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            // While mnuAddInstrumentName is checked, no tooltip text is set. Otherwise data cells
            // show the record's description and header cells show the column name.
            if (mnuAddInstrumentName.IsChecked)
            {
                return;
            }

            try
            {
                if (sender is GridDataCellElement dataCell)
                {
                    var record = GetRecord(dataCell.RowInfo);
                    e.ToolTipText = record?.Description;
                }
                else if (sender is GridHeaderCellElement headerCell)
                {
                    e.ToolTipText = headerCell.ColumnInfo.Name;
                }
            }
            catch (Exception)
            {
            }
        }

        private void dgvPrices_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            // These four columns are always editable. Every other column except the
            // execution-symbol column is cancelled.
            if (e.ColumnIndex == _clmnExecutionProfile?.Index
                || e.ColumnIndex == _clmnAutoTradeAccount?.Index
                || e.ColumnIndex == _clmnATEPProfile?.Index
                || e.ColumnIndex == _clmnAccounts?.Index)
            {
                return;
            }

            if (_clmnExecutionSymbol == null || e.ColumnIndex != _clmnExecutionSymbol.Index)
            {
                e.Cancel = true;
                return;
            }

            var record = GetRecord(e.Row);
            if (record == null)
            {
                e.Cancel = true;
                return;
            }

            var ibTradingSymbol = record.Symbol;
            var ibAccountName = record.BrokerName;
            // When the symbol has no peg yet, editing starts without asking. When a peg exists,
            // the user has to confirm, and answering No cancels the edit.
            var execTradingSymbol =
                _pegManager.GetPegSymbol(_tradingManager.GetBrokerNameByAccount(ibAccountName), SelectedFeedKey, ibTradingSymbol);

            if (string.IsNullOrEmpty(execTradingSymbol))
                return;

            const string message = "Are you sure you want to edit peg between {0} and {1}?";
            var text = string.Format(message, ibAccountName, ibTradingSymbol);

            if (RadMessageBox.Show(this, text, "Confirm", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        private void dgvPrices_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            if (_clmnExecutionSymbol == null || e.ColumnIndex != _clmnExecutionSymbol.Index)
            {
                return;
            }

            var record = GetRecord(e.Row);
            if (record == null)
            {
                return;
            }

            var ibTradingSymbol = record.Symbol;
            var ibAccountName = record.BrokerName;

            var execTradingSymbol =
                _pegManager.GetPegSymbol(_tradingManager.GetBrokerNameByAccount(ibAccountName), SelectedFeedKey, ibTradingSymbol);

            // The new value is read from the record, where CellValuePushed stores edits of this
            // column. A blank value or one equal to the current peg does nothing.
            var newValue = record.ExecutionSymbol;

            if (string.IsNullOrWhiteSpace(newValue) || Equals(execTradingSymbol, newValue))
                return;

            const string message = "Do you want to change peg between {0} and {1}?";
            var text = string.Format(message, ibAccountName, ibTradingSymbol);

            if (RadMessageBox.Show(this, text, "Confirm", MessageBoxButtons.YesNo, RadMessageIcon.Question) != DialogResult.Yes)
                return;

            // The peg is changed only after the user answers Yes. The broker is resolved from the
            // account name again, as it was above.
            _pegManager.ChangePegSymbol(
                _tradingManager.GetBrokerNameByAccount(ibAccountName), SelectedFeedKey, ibTradingSymbol, newValue);
        }

        #endregion DataGridView events

        private void GetHistoryForFormulaSelections(IList<ManagerSymbol> symbols)
        {
            // Runs on a background thread with a timeout of three minutes per symbol; for example,
            // 10 symbols allow 30 minutes. Symbols with blank names are skipped, and so are all
            // symbols when no formula selections exist.
            ThreadManager.Manager.StartNewBackgroundThread(async () =>
            {
                for (int i = 0; i < symbols.Count; i++)
                {
                    var symbol = symbols[i];
                    if (string.IsNullOrWhiteSpace(symbol.Name) || _columnsManager.DataColumnSelections.Count == 0)
                        continue;
                
                    try
                    {
                        var record = GetRecord(symbol);

                        foreach (var formulaSelection in _columnsManager.DataColumnSelections.Values)
                        {
                            // Only selections the record does not already have are fetched. Each
                            // one loads MaxBars of history up to now, then initializes its custom
                            // indicator and calculates it over every bar from 0 to Count.
                            if (!record.FormulasData.TryGetValue(formulaSelection, out var recordData))
                            {
                                var r = await _dataManager.GetHistory(SelectedFeedKey, symbol, formulaSelection.Periodicity, formulaSelection.Interval, DateTime.Now, formulaSelection.MaxBars);
                                var bars = r.Data;

                                recordData = new FormulaRecordData
                                {
                                    Data = bars,
                                    CustomIndicator = new CustomIndicator(symbol.Name, formulaSelection.Formula)
                                };
                                await recordData.CustomIndicator.Init(SelectedFeedKey, bars);
                                recordData.CustomIndicator.Calculate(0, bars.Count);
                                record.FormulasData.Add(formulaSelection, recordData);
                            }
                        }

                        // The formula columns are recalculated from all of the record's formula
                        // data.
                        CalculateFormulasColumnsData(record);
                    }
                    catch (Exception)
                    {
                        // ignore
                    }
                }
            }, TimeSpan.FromMinutes(symbols.Count * 3));
        }
    }
}
