/*
 * Keeps the suitability dialog's grid in step with live quotes. OnNewQuote only stores the latest
 * price on the matching subscribed symbol and flags it. The snapshot timer later reads those
 * stored prices on the UI thread, refreshes the symbol label and operator price, stops itself,
 * recomputes account or group figures and then restarts. The operator header accepts a symbol name
 * prefixed with * or /, subscribes to it once, and copies the text into the rows marked for
 * operator selection. Header cells of five grid columns are swapped for custom header elements.
 */
#region

using CommonObjects;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

#endregion

namespace M4.Trading.Forms.TalnetorSD
{
    public partial class TalnetorSuitabilityDialog
    {
        private void OperatorHeaderElement_OperatorValueChanged(object sender, KeyEventArgs e)
        {
            // Re-posts the same call to the UI thread and returns, so everything below touches
            // controls only on the thread that owns them.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => OperatorHeaderElement_OperatorValueChanged(sender, e)));
                return;
            }

            if (grdInstruments == null) return;
            // Only Enter commits the typed operator; other keys are ignored.
            if (e.KeyCode != Keys.Return) return;
            try
            {
                if (cmbFeeds.SelectedItem != null)
                {
                    // The operator must begin with * or /; anything else clears the box and shows
                    // a message.
                    if (OperatorHeaderElement.txtOperator.Text.StartsWith("*") || OperatorHeaderElement.txtOperator.Text.StartsWith("/"))
                    {
                        // Brackets are stripped and the leading * or / is dropped, so "*[ABC]"
                        // yields "ABC" as the symbol name.
                        var op = OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1);

                        // Subscribes only the first time a name is entered. Recording it in
                        // _SymbolsSubscribed lets OnNewQuote keep its quotes, and repeated Enters
                        // do not subscribe again.
                        if (!_SymbolsSubscribed.Any(x => x.Name == op))
                        {
                            _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new[] { new ManagerSymbol(op) });
                            _SymbolsSubscribed.Add(new Symbol() { Name = op });
                        }
                        else
                        {
                            // For a name already subscribed, the price comes from a result row
                            // whose Operator matches. Failing that, it comes from the symbol label
                            // when the name is the dialog's own symbol; otherwise the price box is
                            // left unchanged.
                            var match = _results.FirstOrDefault(x => x.Operator == op);
                            if (match != null)
                            {
                                OperatorPriceHeaderElement.txtOperatorPrice.Text = match.OperatorPrice.ToString();
                            }
                            else if (_symbol != null && _symbol.Name == op)
                            {
                                OperatorPriceHeaderElement.txtOperatorPrice.Text = lblSymbol.Text;
                            }
                        }
                    }
                    else
                    {
                        OperatorHeaderElement.txtOperator.Text = null;
                        RadMessageBox.Show("You should add * or / to name of Symbol");
                    }
                }
                else
                    RadMessageBox.Show("You doesn't choose dataFeed on DropDownList");

                // Runs whichever branch was taken above, so rows with OperatorSelect get the box's
                // current text, which was cleared first after a rejected entry.
                foreach (var row in _results.Where(row => row.OperatorSelect == true))
                {
                    row.Operator = OperatorHeaderElement.txtOperator.Text;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Replaces the default header cell of five named columns with custom header elements; data
        /// cells and other columns keep their default types.
        /// </summary>
        private void GrdInstruments_CreateCell(object sender, GridViewCreateCellEventArgs e)
        {
            if (e.Column == null) return;
            if (e.Column.Name == "clmnOperator")
                if (e.CellType == typeof(GridHeaderCellElement))
                    e.CellType = typeof(OperatorHeaderElement);
            if (e.Column.Name == "clmnOperatorPrice")
                if (e.CellType == typeof(GridHeaderCellElement))
                    e.CellType = typeof(OperatorPriceHeaderElement);
            if (e.Column.Name == "clmnDecimal1")
                if (e.CellType == typeof(GridHeaderCellElement))
                    e.CellType = typeof(NumericUpDownElement);
            if (e.Column.Name == "clmnExistingAlloc")
                if (e.CellType == typeof(GridHeaderCellElement))
                    e.CellType = typeof(ExistingAllocHeaderElement);
            if (e.Column.Name == "clmnSize")
                if (e.CellType == typeof(GridHeaderCellElement))
                    e.CellType = typeof(ComboBoxHeaderElement);
        }
        /// <summary>
        /// Runs for each quote from the data manager and only records the price, leaving display
        /// work to the snapshot timer.
        /// </summary>
        private void OnNewQuote(string feedKey, WrappedQuote e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => OnNewQuote(feedKey, e)));
                return;
            }
            if (cmbFeeds.SelectedItem == null)
                return;
            // Drops quotes from any feed other than the one chosen in the combo box. Quotes with a
            // zero last price are dropped too, as are all quotes while price sync is checked.
            if (cmbFeeds.SelectedItem.ToString() != feedKey)
                return;
            if (e.Last == 0) return;
            if (chkbxPriceSync.Checked == true) return;

            var symbol = _SymbolsSubscribed.FirstOrDefault(x => x.Name == e.Symbol.Name);
            // Writes only when the price changed, and the lock sets Last and IsUpdate together on
            // the symbol object.
            if (symbol != null && symbol.Last != e.Last)
            {
                lock (symbol)
                {
                    symbol.Last = e.Last;
                    symbol.IsUpdate = true;
                }
            }
        }
        private void _snapsotTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => _snapsotTimer_Elapsed(sender, e)));
                return;
            }
            if (_RICName != null)
            {
                var subscribedSymbol = _SymbolsSubscribed.FirstOrDefault(x => x.Name == _RICName.DataFeedSymbol);
                // The label turns lime when the new price is at or above _previousPrice and red
                // when below; for example, 10.5 after 10.2 gives lime.
                if (subscribedSymbol != null && subscribedSymbol.Last != _previousPrice)
                {
                    lblSymbol.Text = subscribedSymbol.Last.ToString();
                    lblSymbol.ForeColor = (subscribedSymbol.Last - _previousPrice >= 0) ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
                    SymbolLastChange();
                }
            }

            if (!string.IsNullOrWhiteSpace(OperatorHeaderElement.txtOperator.Text))
            {
                var symbolText = OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "");
                // Uses the same name extraction as the operator header. The length guard keeps
                // text such as "[]", which becomes empty after stripping, from reaching
                // Substring(1).
                var symbol = symbolText.Length > 0 ? symbolText.Substring(1) : symbolText;
                var result = _SymbolsSubscribed.FirstOrDefault(x => x.Name == symbol);

                if (result != null)
                {
                    OperatorPriceHeaderElement.txtOperatorPrice.Text = result.Last.ToString();
                }
            }

            // The timer stays stopped while figures are recomputed, so no tick fires meanwhile;
            // UpdateAccounts1 or UpdateGroups1 starts it again when done.
            _snapsotTimer.Stop();
            _updateIndexesOfRows.Clear();

            // With grouping, per-group totals are rebuilt; otherwise the ungrouped original list
            // is updated directly.
            if (_resultsGroup != null)
            {   // Update grouped account data
                UpdateGroups1();
            }
            else
            {   // Update accounts 
                UpdateAccounts1();
            }
            UpdateTable();

            // _talnetorDiaog is refreshed after the data has been recomputed.
            if (_talnetorDiaog != null) _talnetorDiaog.UpdatetableWithData();
        }

        /// <summary>
        /// Being async void, this returns to the caller at the first await, so the timer handler
        /// finishes while rows keep invalidating 20 ms apart. For example, 50 rows take about a
        /// second before _dialog.UpdateTable runs.
        /// </summary>
        private async void UpdateTable()
        { // update real time data on table
            for (int i = 0; i < grdInstruments.RowCount; i++)
            {
                grdInstruments.Rows[i].InvalidateRow();
                await Task.Delay(20);
            }
            if (_dialog != null) _dialog.UpdateTable();
        }

        private void UpdateAccounts1()
        {
            // The false argument marks the ungrouped pass; UpdateGroups1 passes true.
            UpdateData(_resultsOriginal, false);
            _updateIndexesOfRows.Clear();
            _snapsotTimer.Start();
        }

        private void UpdateGroups1()
        {

            // Group j and summary row j correspond by index, so _results must hold its rows in the
            // same order as _resultsGroup.
            for (int j = 0; j < _resultsGroup.Count; j++)
            {
                // _countUpdateAccountValues restarts at zero for each group before UpdateData runs
                // on it.
                _countUpdateAccountValues = 0;
                var group = _resultsGroup[j].ToList();
                UpdateData(group, true);

                // Each summary row takes the sums of its group's members as they stand after
                // UpdateData.
                _results[j].AccountValue = _resultsGroup[j].Sum(x => x.AccountValue);
                _results[j].AccountCash = _resultsGroup[j].Sum(x => x.AccountCash);
                _results[j].PortfolioValue = _resultsGroup[j].Sum(x => x.PortfolioValue);
                _results[j].PortfolioCash = _resultsGroup[j].Sum(x => x.PortfolioCash);
                _results[j].TranslatedValue = _resultsGroup[j].Sum(x => x.TranslatedValue);
                _results[j].TranslatedCash = _resultsGroup[j].Sum(x => x.TranslatedCash);
                _results[j].Amount1 = _resultsGroup[j].Sum(x => x.Amount1);
                _results[j].Units1 = _resultsGroup[j].Sum(x => x.Units1);
                _results[j].Needed = _resultsGroup[j].Sum(x => x.Needed);
                _results[j].ExistingAlloc = _resultsGroup[j].Sum(x => x.ExistingAlloc);

                // AdjSize is rounded from Needed according to the Size text, with board lots of
                // 100 units. Needed 237.4 gives 238 for Upper integer, 237 for Lower integer, 300
                // for Upper Board Lot and 200 for Lower Board Lot. With Needed null or Size blank,
                // AdjSize keeps its previous value.
                switch (_results[j].Needed.HasValue && !string.IsNullOrWhiteSpace(_results[j].Size)) // calculate only if Needed is not null and Size is filled
                {
                    case true:
                        if (_results[j].Size.Contains("Upper integer"))
                        {
                            _results[j].AdjSize = Math.Ceiling((double)_results[j].Needed);
                        }
                        else if (_results[j].Size.Contains("Lower integer"))
                        {
                            _results[j].AdjSize = Math.Floor((double)_results[j].Needed);
                        }
                        else if (_results[j].Size.Contains("Upper Board Lot"))
                        {
                            _results[j].AdjSize = ((int)Math.Ceiling((double)_results[j].Needed / 100)) * 100;
                        }
                        else if (_results[j].Size.Contains("Lower Board Lot"))
                        {
                            _results[j].AdjSize = ((int)Math.Floor((double)_results[j].Needed / 100)) * 100;
                        }
                        break;

                }

                // ActualAlloc is (AdjSize + ExistingAlloc) times the price in numSymbolLast,
                // divided by TranslatedValue; for example, (200 + 50) × 10 / 5000 gives 0.5.
                _results[j].ActualAlloc = ((_results[j].AdjSize + _results[j].ExistingAlloc) * (double)numSymbolLast.Value) / _results[j].TranslatedValue;

            }
            // The timer restarts once all groups are done.
            _snapsotTimer.Start();
        }

    }
}
