/*
 * Feeds and styles a Telerik grid of watch records. It also reacts to clicks and edits in that
 * grid. CellValueNeeded builds each cell's value from the row's record, and CellValuePushed writes
 * edits back either to the record or to the cell's Tag, where CellValueNeeded reads them again.
 * The formatting handlers color price and profit/loss cells, collapse the cells of rows without a
 * symbol, and paint selected rows with a highlight color. CellValueNeeded stores PLColorCustom on
 * the record, and ViewCellFormatting later reads it for the currency-converted P/L columns. The
 * mouse handlers toggle loop systems, update the linked symbol, open a chart or start an inline
 * rename.
 */
using CommonObjects;
using CustomUi.Components;
using M4.M4Components.Watch.Helpers;
using M4.M4Components.Watch.Helpers.Currency_Repoting;
using M4.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4.M4Components.Watch
{
    partial class ctlPortfolioWatch
    {
        #region Setting

        /// <summary>
        /// Supplies the display value for one cell. The currency report columns in _groupsColumn
        /// are checked first. Then come the fixed columns, then extra fields and tag-based columns,
        /// and last the value stored on the cell's Tag. The first branch that matches sets e.Value
        /// and wins, so the order of the checks decides which value a column shows.
        /// </summary>
        void dgvPrices_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            try
            {
                if (e == null) return;

                var record = GetRecord(e.RowInfo);

                if (record == null) return;

                Pair<GridViewTextBoxColumn, GridViewTextBoxColumn, GridViewTextBoxColumn> foundPair = null;

                // Each report key is a target currency, and its value lists conversion entries for
                // source currencies. _groupsColumn gives the report up to three columns: converted
                // Cost, P/L and MarketValue.
                foreach (var report in _reports)
                {
                    _groupsColumn.TryGetValue(report.Key, out var groupColumns);

                    if ( groupColumns == null)
                    {
                        continue;
                    }

                    // Remembers which report owns this column, so the column can still show 0
                    // after the loop if no conversion entry matches the record's currency.
                    if ((groupColumns.First != null && e.ColumnIndex == groupColumns.First.Index) || (groupColumns.Second != null && e.ColumnIndex == groupColumns.Second.Index) || (groupColumns.Third != null && e.ColumnIndex == groupColumns.Third.Index))
                        foundPair = groupColumns;


                    // The record is already priced in the report currency, so its raw figures are
                    // shown unconverted, to two decimals at most.
                    if (report.Key == record.Currency)
                    {
                        if (groupColumns.First != null && e.ColumnIndex == groupColumns.First.Index)
                        {
                            e.Value = record.Cost.GetValueOrDefault().ToString("0.##");
                            return;
                        }

                        else if (groupColumns.Second != null && e.ColumnIndex == groupColumns.Second.Index)
                        {
                            e.Value = record.PL.GetValueOrDefault().ToString("0.##");
                            // A null PL shows as "0" through GetValueOrDefault, but the comparison
                            // with a null PL is false, so such a row gets Red. Zero and positive
                            // values get Lime. ViewCellFormatting later applies this color to the
                            // report's P/L column.
                            record.PLColorCustom = record.PL >= 0 ? Color.Lime : Color.Red;
                            return;
                        }

                        else if (groupColumns.Third != null && e.ColumnIndex == groupColumns.Third.Index)
                        {
                            e.Value = record.MarketValue.GetValueOrDefault().ToString("0.##");
                            return;
                        }

                    }
                    else
                    {
                        // Uses the first conversion entry whose Currency matches the record. For
                        // example, Cost 200 with Price 1.1 gives "220" under Multiply and "181.82"
                        // when dividing.
                        foreach (var money in report.Value)
                        {
                            if (money.Currency != record.Currency) continue;

                            if (groupColumns.First != null && e.ColumnIndex == groupColumns.First.Index)
                            {
                                if (money.Operation == MathOperation.Multiply)
                                    e.Value = (record.Cost * money.Price).GetValueOrDefault().ToString("0.##");
                                else
                                {
                                    // A zero rate with division would divide by zero, so the cell
                                    // shows 0 instead.
                                    if (money.Price != 0)
                                        e.Value = (record.Cost / money.Price).GetValueOrDefault().ToString("0.##");
                                    else
                                        e.Value = 0;
                                }

                                return;
                            }
                            else if (groupColumns.Second != null && e.ColumnIndex == groupColumns.Second.Index)
                            {
                                if (money.Operation == MathOperation.Multiply)
                                {
                                    e.Value = (record.PL * money.Price).GetValueOrDefault().ToString("0.##");
                                    record.PLColorCustom = record.PL * money.Price >= 0 ? Color.Lime : Color.Red;
                                }
                                else
                                {
                                    if (money.Price != 0)
                                    {
                                        e.Value = (record.PL / money.Price).GetValueOrDefault().ToString("0.##");
                                        record.PLColorCustom = record.PL / money.Price >= 0 ? Color.Lime : Color.Red;
                                    }
                                    else
                                    {
                                        // With a zero divisor, the record's cached price for this
                                        // report currency is also set to "0". The write is made
                                        // under _currencyPricesLocker so that it is serialized
                                        // with other code that holds that lock.
                                        if (record.CurrencyPrices.ContainsKey(report.Key))
                                        {
                                            lock (_currencyPricesLocker)
                                            {
                                                record.CurrencyPrices[report.Key].Second = "0";
                                            }
                                        }

                                        e.Value = 0;
                                    }
                                }

                                return;
                            }
                            else if (groupColumns.Third != null && e.ColumnIndex == groupColumns.Third.Index)
                            {
                                if (money.Operation == MathOperation.Multiply)
                                    e.Value = (record.MarketValue * money.Price).GetValueOrDefault().ToString("0.##");
                                else
                                {
                                    if (money.Price != 0)
                                        e.Value = (record.MarketValue / money.Price).GetValueOrDefault().ToString("0.##");
                                    else
                                        e.Value = 0;
                                }

                                return;
                            }
                        }
                    }
                }

                // The column belongs to a report, but no entry converted the record's currency, so
                // the cell shows 0 rather than falling through to the fixed columns.
                if (foundPair != null)
                {
                    if (foundPair.First != null && e.ColumnIndex == foundPair.First.Index)
                    {
                        e.Value = 0;
                        return;
                    }

                    if (foundPair.Second != null && e.ColumnIndex == foundPair.Second.Index)
                    {
                        e.Value = 0;
                        return;
                    }

                    if (foundPair.Third != null && e.ColumnIndex == foundPair.Third.Index)
                    {
                        e.Value = 0;
                        return;
                    }
                }

                if (e.ColumnIndex == _clmnSymbol.Index)
                    e.Value = record.DisplayName;

                else if (e.ColumnIndex == _clmnLast.Index)
                    e.Value = record.FormatValue(record.Last);

                else if (e.ColumnIndex == _clmnAsk.Index)
                    e.Value = record.FormatValue(record.Ask);

                else if (e.ColumnIndex == _clmnBid.Index)
                    e.Value = record.FormatValue(record.Bid);

                else if (e.ColumnIndex == _clmnAskSize.Index)
                    e.Value = record.AskSize;

                else if (e.ColumnIndex == _clmnBidSize.Index)
                    e.Value = record.BidSize;

                else if (e.ColumnIndex == _clmnCurrency.Index)
                    e.Value = record.Currency;

                else if (e.ColumnIndex == _clmnQuantity.Index)
                    e.Value = (record.Quantity * record.Multiplier).ToString("0.##");

                else if (e.ColumnIndex == _clmnEntry.Index)
                    e.Value = record.Entry;

                else if (e.ColumnIndex == _clmnTime.Index)
                    e.Value = record.Time;

                else if (e.ColumnIndex == _clmnVolume.Index)
                {
                    // The cell is filled only when a volume exists and the record has a
                    // PriceFormatInt format; otherwise it keeps no value.
                    if (record.Volume.HasValue && record.PriceFormatInt != string.Empty)
                        e.Value = record.Volume.Value.ToString(record.PriceFormatInt);
                }
                else if (e.ColumnIndex == _clmnCost.Index)
                    e.Value = record.Cost.GetValueOrDefault().ToString("0.##");

                else if (e.ColumnIndex == _clmnPL.Index)
                    e.Value = record.PL.GetValueOrDefault().ToString("0.##");

                else if (e.ColumnIndex == _clmnMarketValue.Index)
                    e.Value = record.MarketValue.GetValueOrDefault().ToString("0.##");

                else if (e.ColumnIndex == _clmnGroup.Index)
                    e.Value = record.Group;

                else if (record.ExtraFields.ContainsKey(e.Column.Name))
                    e.Value = record.ExtraFields[e.Column.Name];

                else if (e.Column.Tag is string columnTag)
                {
                    // Columns tagged "R" show the loop system's running image, and "LoopSide"
                    // columns show its side. Both stay null when the record has no loop system.
                    switch (columnTag)
                    {
                        case "R": e.Value = record.LoopSystemData?.IsRunningImg; break;
                        case "LoopSide": e.Value = record.LoopSystemData?.Side; break;
                    }
                }

                else if (e.ColumnIndex == _clmnExecutionSymbol?.Index)
                    e.Value = record.ExecutionSymbol;

                else if (e.ColumnIndex == _clmnExecutionProfile?.Index)
                    e.Value = record.ExecutionProfile;

                else if (e.ColumnIndex == _clmnAutoTradeAccount?.Index)
                    e.Value = record.BrokerName;

                else if (e.Column.Tag is LoopSystemColumnInfo)
                { }
                else
                {
                    // Any other column shows whatever CellValuePushed last stored on this cell's
                    // Tag.
                    var rowIndex = dgvPrices.Rows.IndexOf(e.RowInfo);
                    e.Value = dgvPrices.Rows[rowIndex].Cells[e.ColumnIndex].Tag;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores an edited cell value. The execution symbol, profile and broker columns write to
        /// the record. Every other column keeps the value on the cell's Tag, where CellValueNeeded
        /// reads it back.
        /// </summary>
        void dgvPrices_CellValuePushed(object sender, GridViewCellValueEventArgs e)
        {
            try
            {
                if (e == null)
                    return;

                var record = GetRecord(e.RowInfo);

                if (record == null) return;

                if (e.ColumnIndex == _clmnExecutionSymbol?.Index)
                    record.ExecutionSymbol = DataFeedsHelper.ConvertSymbolToFeedCase(SelectedFeedKey, e.Value as string);
                else if (e.ColumnIndex == _clmnExecutionProfile?.Index)
                    record.ExecutionProfile = e.Value as string;
                else if (e.ColumnIndex == _clmnAutoTradeAccount?.Index)
                    record.BrokerName = e.Value as string;
                else
                {
                    var rowIndex = dgvPrices.Rows.IndexOf(e.RowInfo);
                    dgvPrices.Rows[rowIndex].Cells[e.ColumnIndex].Tag = e.Value;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hit-tests the row's visual cells to find the column under the point, because the current
        /// cell may not be the cell that was clicked. If no visual cell contains the point, the
        /// current cell's own column index is returned.
        /// </summary>
        private static int GetActualColumnIndex(GridDataCellElement cellElement, Point point)
        {
            var index = cellElement.ColumnIndex;

            for (var i = 0; i < cellElement.RowElement.VisualCells.Count; i++)
            {
                var element = cellElement.RowElement.VisualCells[i];

                if (element.ControlBoundingRectangle.Contains(point))
                {
                    index = element.ColumnIndex;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// A right click opens the context menu and stops there. A left click on a non-blank record
        /// either toggles its loop system through the "R" column or, on most other columns, updates
        /// the linked symbol.
        /// </summary>
        void dgvPrices_MouseClick(object sender, MouseEventArgs mea)
        {
            var cellElement = dgvPrices.CurrentCell;

            try
            {
                // The selected group is cleared on every click, whichever button is used.
                _selectedGroup = null;

                if (mea.Button == MouseButtons.Right)
                {
                    ShowContextMenu(cellElement);
                    return;
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }

            if (cellElement == null)
                return;

            var index = GetRecordIndex(cellElement.RowInfo);

            // Guards against rows whose index falls outside _records, such as a stale current cell
            // after the list has shrunk.
            if (index < 0 || index >= _records.Count)
                return;

            try
            {
                var record = _records[index];

                if (record.IsBlank())
                    return;

                cellElement.RowInfo.IsSelected = true;

                var symbol = record.ManagerSymbol;

                if (cellElement.ControlBoundingRectangle.Contains(mea.Location))
                {
                    var tag = cellElement.ColumnInfo.Tag as string;

                    if (tag != null && tag == "R" && record.LoopSystemData != null)
                    {
                        // Loop systems are not started or stopped for expression symbols.
                        if (symbol.IsExpression)
                            return;

                        if (record.LoopSystemData.IsRunning)
                            StopSystem(index);
                        else
                            StartSystem(index);

                        // Redraws the "R" cell so that its running image follows the new state at
                        // once.
                        dgvPrices.TableElement.InvalidateCell(cellElement.RowInfo, cellElement.ColumnInfo);

                        return;
                    }
                }

                if (cellElement.RowElement.ControlBoundingRectangle.Contains(mea.Location))
                {
                    var columnIndex = GetActualColumnIndex(cellElement, mea.Location);

                    // The Symbol and Last columns are excluded; in CellDoubleClick they open the
                    // inline rename and the chart.
                    if (columnIndex >= 0 && columnIndex != _clmnSymbol.Index && columnIndex != _clmnLast.Index)
                        UpdateLink(symbol);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A double click on Last opens a chart for the record's symbol. A double click on Symbol
        /// starts an inline edit over that cell's rectangle.
        /// </summary>
        void dgvPrices_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            try
            {
                var record = GetRecord(e.Row);

                if (record == null || e.ColumnIndex < 0) return;

                var symbol = record.ManagerSymbol;

                if (e.ColumnIndex == _clmnLast.Index && !record.IsBlank())
                {
                    e.Row.IsSelected = true;

                    // Copies the record's decimal count to the symbol and saves the symbol name in
                    // the user settings before the chart is created.
                    symbol.Decimals = record.Decimals;
                    Properties.Settings.Default.Symbol = symbol.Name;

                    CreateChart(_dataManagerRadDock, symbol);

                    dgvPrices.Cursor = Cursors.Arrow;
                }
                else if (e.ColumnIndex == _clmnSymbol.Index)
                {
                    // The cell's own element is used as the sender here, and its rectangle
                    // positions the editor. Any other sender makes the cast throw, and the catch
                    // reports that to the output.
                    var textCellElement = ((GridDataCellElement)sender);

                    var cellRect = textCellElement.ControlBoundingRectangle;

                    BeginEdit(record, cellRect);
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
        }

        /// <summary>
        /// Styles cell elements as they are drawn. Header rows and summary cells are handled first.
        /// Group rows, with a negative column index, get their header text from the record's Group
        /// or from the grid group. Other rows get the default style plus a price or P/L color, or
        /// have their cells collapsed when the record has no symbol.
        /// </summary>
        void dgvPrices_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            try
            {
                if (e.CellElement.RowInfo is GridViewTableHeaderRowInfo)
                {
                    FormatTableHeaders(e.CellElement, 1);
                    return;
                }

                if (e.CellElement is GridSummaryCellElement)
                {
                    e.CellElement.Font = new System.Drawing.Font("Segoe UI", Settings.Default.TableFontSize, FontStyle.Regular);
                    return;
                }

                var record = GetRecord(e.Row);

                var cellElement = e.CellElement;

                if (cellElement == null)
                    return;

                // Elements that are neither Loaded nor Constructed are skipped.
                if (cellElement.ElementState != ElementState.Loaded && cellElement.ElementState != ElementState.Constructed)
                    return;

                if (e?.ColumnIndex < 0)
                {
                    string groupHeader = string.Empty;

                    if (record != null)
                        groupHeader = record.Group;
                    else
                        groupHeader = e.Row?.Group?.Header;

                    FormatGroupRow(groupHeader, cellElement);

                    return;
                }

                if (record == null)
                    return;

                // Loop system columns fall back to the default style when the record has no loop
                // system.
                if (!string.IsNullOrEmpty(record.Symbol))
                {
                    var extraColumn = e.Column.Tag as LoopSystemColumnInfo;

                    if (extraColumn != null)
                    {
                        if (record.LoopSystemData == null)
                            FormatDefaultColumn(record, cellElement);
                        else
                            FormatLoopSystemColumn(record, cellElement, extraColumn);
                    }
                    else
                    {
                        FormatDefaultColumn(record, cellElement);

                        if (_clmnLast != null && e.ColumnIndex == _clmnLast.Index)
                        {
                            var priceColor = record.PriceColor;

                            // ForeColor is assigned only when it differs, so repeated formatting
                            // passes do not set the same value again.
                            if (!priceColor.IsEmpty && cellElement.ForeColor != priceColor)
                                cellElement.ForeColor = priceColor;
                        }
                        else if (_clmnPL != null && e.ColumnIndex == _clmnPL.Index && e.Column.Tag == null)
                        {
                            var plColor = record.PLColor;

                            if (!plColor.IsEmpty && cellElement.ForeColor != plColor)
                                cellElement.ForeColor = plColor;
                        } 
                        else if (_groupsColumn.Any(x => x.Value.Second != null && x.Value.Second.Index == e.ColumnIndex)) 
                        {
                            var plColor = record.PLColorCustom;

                            if (!plColor.IsEmpty && cellElement.ForeColor != plColor)
                                cellElement.ForeColor = plColor;
                        }
                    }
                }
                else
                {
                    // For a record without a symbol, borders are hidden and every cell except
                    // Symbol is collapsed, so the row shows only its symbol cell.
                    FormatDefaultColumn(record, cellElement);
                    cellElement.DrawBorder = false;

                    if (e.ColumnIndex != _clmnSymbol?.Index && cellElement.Visibility != ElementVisibility.Collapsed)
                        cellElement.Visibility = ElementVisibility.Collapsed;

                    if (e.ColumnIndex == _clmnSymbol?.Index)
                        cellElement.Visibility = ElementVisibility.Visible;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The "Group" summary value may be a serialized WatchGroupInfo. If it parses, only its
        /// Name is shown; otherwise the raw string is shown. A non-string value shows as empty.
        /// </summary>
        private void dgvPrices_GroupSummaryEvaluate(object sender, Telerik.WinControls.UI.GroupSummaryEvaluationEventArgs e)
        {
            if (e.SummaryItem.Name == "Group")
            {
                var summaryString = e.Value as string;

                if (summaryString != null)
                {
                    WatchGroupInfo items;

                    if (WatchGroupInfo.TryParse(summaryString, out items))
                    {
                        e.FormatString = items.Name;
                        return;
                    }

                    e.FormatString = summaryString;
                }
                else
                    e.FormatString = "";
            }
        }

        private void dgvPrices_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Fill is turned off on selected rows so the row's highlight color shows through. Loop
            // system columns keep their fill even when selected.
            var drawFill = !e.Row.IsSelected || e.Column.Tag is LoopSystemColumnInfo;

            if (e.CellElement.DrawFill != drawFill)
                e.CellElement.DrawFill = drawFill;
        }

        private void dgvPrices_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            if (e.RowElement.IsSelected)
            {
                e.RowElement.BackColor = _selectionHighlightColor;
            }
            else
            {
                // Unselected rows drop the locally set BackColor and GradientStyle and fall back
                // to their styled values. Without this reset, a row element that was once selected
                // would keep the highlight.
                e.RowElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(LightVisualElement.GradientStyleProperty, ValueResetFlags.Local);
            }
        }

        private void dgvPrices_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            // No tooltips are shown while the instrument-name menu option is checked.
            if (mnuAddInstrumentName.IsChecked == true)
                return;

            try
            {
                GridDataCellElement element = sender as GridDataCellElement;

                if (element != null)
                {
                    var record = GetRecord(element.RowInfo);

                    // Data cells show the record's description, and header cells show the column
                    // name.
                    e.ToolTipText = record?.Description;
                }
                else
                {
                    GridHeaderCellElement headerCell = sender as GridHeaderCellElement;
                    
                    if(headerCell != null)
                        e.ToolTipText = headerCell.ColumnInfo.Name;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The profile and broker columns can always be edited. Every other column except the
        /// execution symbol is blocked. Editing the execution symbol asks for confirmation when a
        /// peg already exists for the record's broker and symbol.
        /// </summary>
        void dgvPrices_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == _clmnExecutionProfile?.Index || e.ColumnIndex == _clmnAutoTradeAccount?.Index)
                return;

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

            var symbol = record.Symbol;
            var brokerName = record.BrokerName;

            // The record's BrokerName is passed to GetBrokerNameByAccount, and the result is used
            // to look up the peg for the selected feed and the record's symbol. If no peg is
            // found, editing goes ahead without a prompt.
            var pegSymbol = _pegManager.GetPegSymbol(_tradingManager.GetBrokerNameByAccount(brokerName), SelectedFeedKey, symbol);

            if (String.IsNullOrEmpty(pegSymbol))
                return;

            var tex = "Are you sure you want to edit peg between " + brokerName + " and " + symbol + "?";

            // Answering No cancels the edit. Answering Yes lets the edit begin.
            if (RadMessageBox.Show(this, tex, "Confirm", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
                e.Cancel = true;
        }

        #endregion setting
    }
}
