/*
 * Handles the instrument grid's input modes, live quote updates and per-column row filtering for
 * the dialog. Four checkboxes pick which trade column (percent, ratio, amount or units) is
 * editable, and they clear the others' values. Quotes from the data manager arrive through
 * OnNewQuote, which moves itself onto the UI thread and writes operator prices into the rows. It
 * also calls UpdatePrices for the symbol typed in txtSymbol, and that can recompute synced amounts
 * and units. Search text is kept per column in _dictionarySearch, and each row's visibility is set
 * through FilterResult from the matching entry in _results.
 */
using CommonObjects;
using M4.Data_Feed.InteractiveBroker;
using M4.Trading.Base.Entries;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using static M4.Trading.Forms.SearchTextBox;
using M4.Portfolio_Managers.Interfaces;
using M4.FormulasService;
using M4.Portfolio_Managers;
using NLog;
using Humanizer;

namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog : RadForm
    {
        /// <summary>
        /// Makes percent the only editable trade column. Setting the other three checkboxes to
        /// false runs their own handlers, and those find this box already checked, so they do
        /// nothing further. Unchecking this box when no other is checked sets it back on, so one of
        /// the four modes is always active.
        /// </summary>
        private void procentCheckbox_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (this.procentCheckbox.Checked)
            {
                this.radioCheckbox.Checked = false;
                this.amountCheckbox.Checked = false;
                this.unitsCheckbox.Checked = false;
                _clmnRatio.ReadOnly = true;
                _clmnAmount.ReadOnly = true;
                _clmnUnits.ReadOnly = true;
                _clmnProcent.ReadOnly = false;

                // WriteTradeCells runs before the other columns are cleared, so it is called while
                // their old values are still in the cells.
                WriteTradeCells(_clmnProcent.Name);

                // Clears the three inactive trade columns on every grid row so that only the
                // chosen mode's values remain.
                foreach (GridViewRowInfo row in grdInstruments.Rows)
                {
                    row.Cells[_clmnRatio.Name].Value = null;
                    row.Cells[_clmnAmount.Name].Value = null;
                    row.Cells[_clmnUnits.Name].Value = null;
                }

                usingFile();
            }
            else
            {
                if (!this.radioCheckbox.Checked && !this.amountCheckbox.Checked && !this.unitsCheckbox.Checked)
                {
                    this.procentCheckbox.Checked = true;
                }
            }
        }
        /// <summary>
        /// Ratio counterpart of the percent handler: only the ratio column stays editable and the
        /// other three are cleared, and unchecking it while no other mode is on re-checks it.
        /// </summary>
        private void radioCheckbox_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (this.radioCheckbox.Checked)
            {
                this.procentCheckbox.Checked = false;
                this.amountCheckbox.Checked = false;
                this.unitsCheckbox.Checked = false;
                _clmnProcent.ReadOnly = true;
                _clmnRatio.ReadOnly = false;
                _clmnAmount.ReadOnly = true;
                _clmnUnits.ReadOnly = true;

                WriteTradeCells(_clmnRatio.Name);

                foreach (GridViewRowInfo row in grdInstruments.Rows)
                {
                    row.Cells[_clmnProcent.Name].Value = null;
                    row.Cells[_clmnAmount.Name].Value = null;
                    row.Cells[_clmnUnits.Name].Value = null;
                }

                usingFile();
            }
            else
            {
                if (!this.procentCheckbox.Checked && !this.amountCheckbox.Checked && !this.unitsCheckbox.Checked)
                {
                    this.radioCheckbox.Checked = true;
                }
            }
        }
        /// <summary>
        /// Amount counterpart of the percent handler. syncCheckboxChecked also writes computed
        /// amounts into Amount while this mode is on.
        /// </summary>
        private void amountCheckbox_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (this.amountCheckbox.Checked)
            {
                this.procentCheckbox.Checked = false;
                this.radioCheckbox.Checked = false;
                this.unitsCheckbox.Checked = false;
                _clmnProcent.ReadOnly = true;
                _clmnRatio.ReadOnly = true;
                _clmnAmount.ReadOnly = false;
                _clmnUnits.ReadOnly = true;

                WriteTradeCells(_clmnAmount.Name);

                foreach (GridViewRowInfo row in grdInstruments.Rows)
                {
                    row.Cells[_clmnProcent.Name].Value = null;
                    row.Cells[_clmnRatio.Name].Value = null;
                    row.Cells[_clmnUnits.Name].Value = null;
                }

                usingFile();
            }
            else
            {
                if (!this.procentCheckbox.Checked && !this.radioCheckbox.Checked && !this.unitsCheckbox.Checked)
                {
                    this.amountCheckbox.Checked = true;
                }
            }

        }
        /// <summary>
        /// Units counterpart of the percent handler. syncCheckboxChecked writes computed units into
        /// Units and UnitsMath while this mode is on.
        /// </summary>
        private void unitsCheckbox_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (this.unitsCheckbox.Checked)
            {
                this.procentCheckbox.Checked = false;
                this.radioCheckbox.Checked = false;
                this.amountCheckbox.Checked = false;
                _clmnProcent.ReadOnly = true;
                _clmnRatio.ReadOnly = true;
                _clmnAmount.ReadOnly = true;
                _clmnUnits.ReadOnly = false;

                WriteTradeCells(_clmnUnits.Name);

                foreach (GridViewRowInfo row in grdInstruments.Rows)
                {
                    row.Cells[_clmnProcent.Name].Value = null;
                    row.Cells[_clmnRatio.Name].Value = null;
                    row.Cells[_clmnAmount.Name].Value = null;
                }

                usingFile();
            }
            else
            {
                if (!this.procentCheckbox.Checked && !this.radioCheckbox.Checked && !this.amountCheckbox.Checked)
                {
                    this.unitsCheckbox.Checked = true;
                }
            }

        }

        /// <summary>
        /// Shows the chosen feed's logo, then subscribes on that feed to every operator symbol in
        /// _results that has no price yet.
        /// </summary>
        private void cmbFeeds_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbFeeds.SelectedItem == null)
                return;
            var selectedFeed = (IDataFeed)cmbFeeds.SelectedItem.Value;
            if (selectedFeed != null)
            {

                picLogoSymbol.Image = selectedFeed.MiniLogo;

            }
            // The symbol is taken from the operator by removing brackets and then the first
            // character, which is the operator sign; for example "*[ABC]" becomes "*ABC" and then
            // "ABC". The feed is addressed by the combo item's Text, and each subscribed name is
            // also recorded in _SymbolsSubscribed.
            foreach (var item in _results.Where(x => !string.IsNullOrWhiteSpace(x.Operator) && !x.OperatorPrice.HasValue))
            {
                _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol[] { new ManagerSymbol(item.Operator.Replace("[", "").Replace("]", "").Substring(1)) });
                _SymbolsSubscribed.Add(item.Operator.Replace("[", "").Replace("]", "").Substring(1));
            }
        }
        /// <summary>
        /// On Enter, subscribes to the typed symbol on the selected feed and sets the price
        /// multiplier used by UpdatePrices. Enter is marked handled even when no feed is selected
        /// or the text is blank.
        /// </summary>
        private void txtSymbol_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.cmbFeeds.SelectedItem != null && !string.IsNullOrWhiteSpace(txtSymbol.Text))
                {
                    // A multiplier is looked up only for the Interactive Brokers feed and only for
                    // symbols containing an underscore. Every other case uses 1.
                    if (cmbFeeds.SelectedItem.Value is InteractiveBrokerDataFeed && txtSymbol.Text.Contains("_"))
                    {
                        using (var provider = new Service())
                        {
                            // double.TryParse sets _multiplier to 0 when parsing fails, so it is
                            // set back to 1 after the message.
                            if (!double.TryParse(provider.GetMultiplier(frmMain.GInstance.UserDataBaseName, "Interactive Brokers Canada", this.txtSymbol.Text.Trim()), out _multiplier))
                            {
                                RadMessageBox.Show("This symbol doesn't have multiplier");
                                _multiplier = 1;
                            }
                        }
                    }
                    else
                        _multiplier = 1;

                    // Brackets are removed from the typed symbol so that its Name can be compared
                    // with e.Symbol.Name in OnNewQuote.
                    _symbol = new ManagerSymbol(this.txtSymbol.Text.Trim().Replace("[", "").Replace("]", ""));

                    _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol[] { _symbol });
                }

                e.Handled = true;
            }
        }

        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Takes a quote for one symbol and pushes its last price into the grid rows, the
        /// operator-price header and the typed-symbol label. Calls from other threads are re-posted
        /// through BeginInvoke and the method returns, so the rest always runs on the UI thread.
        /// </summary>
        private void OnNewQuote(string feedKey, WrappedQuote e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => OnNewQuote(feedKey, e)));
                return;
            }

            // A quote is dropped only when all three hold: a feed is selected, the quote comes
            // from a different feed key, and the last price is 0. A quote from another feed with a
            // non-zero price still gets through.
            if (cmbFeeds.SelectedItem != null && cmbFeeds.SelectedItem.ToString() != feedKey && e.Last == 0)
            {
                return;
            }

            // Grouped mode: _resultsGroup[i] holds the sub-rows behind grid row i, and _results[i]
            // holds that row's totals.
            if (_resultsGroup != null)
            {
                // Index i is used for _resultsGroup, _results and grdInstruments.Rows together, so
                // updates run only while _results and the grid have the same row count.
                if (_results.Count == grdInstruments.Rows.Count)
                {
                    for (int i = 0; i < _resultsGroup.Count; i++)
                    {
                        // Picks sub-rows whose operator contains the symbol name as a substring
                        // and whose stored price differs from the new one. This skips groups whose
                        // price has not changed.
                        var results = _resultsGroup[i].Where(x => x.Operator != null && x.Operator.Contains(e.Symbol.Name) && x.OperatorPrice != e.Last).ToList();
                        if (results.Count > 0)
                        {
                            // Each sub-row is updated on its own thread. "*" multiplies and "/"
                            // divides Value and Cash by the price, rounded to 2 places; for
                            // example Value 100 with "*" at 1.25 gives 125.00. A sub-row whose
                            // operator has neither sign still gets the new price, but its
                            // translated values are left as they were.
                            Parallel.ForEach(results, (row) =>
                            {
                                row.OperatorPrice = e.Last;
                                if (row.Operator.StartsWith("*"))
                                {
                                    row.TranslatedValue = Math.Round((double)(row.Value * row.OperatorPrice), 2);
                                    row.TranslatedCash = Math.Round((double)(row.Cash * row.OperatorPrice), 2);
                                }
                                else if (row.Operator.StartsWith("/"))
                                {
                                    row.TranslatedValue = Math.Round((double)(row.Value / row.OperatorPrice), 2);
                                    row.TranslatedCash = Math.Round((double)(row.Cash / row.OperatorPrice), 2);
                                }
                            });

                            // The group's total row takes the rounded sum of its sub-rows'
                            // translated cash and value. The grid row is then invalidated so the
                            // new totals are drawn.
                            _results[i].TranslatedCash = Math.Round((double)(_resultsGroup[i].Sum(x => x.TranslatedCash)), 2);
                            _results[i].TranslatedValue = Math.Round((double)(_resultsGroup[i].Sum(x => x.TranslatedValue)), 2);
                            grdInstruments.Rows[i].InvalidateRow();
                        }
                    }
                }
            }
            else
            {
                // Ungrouped mode: each _results item whose operator contains the symbol name gets
                // the new price, its grid row is redrawn and its index is added to _indexes.
                var result = _results.ToList()
                .Where(x => x.Operator != null && x.Operator.Contains(e.Symbol.Name))
                .ToList();
                if (_results.Count == grdInstruments.Rows.Count)
                {
                    for (int i = 0; i < _results.Count; i++)
                    {
                        if (!result.Contains(_results[i]))
                            continue;
                        (_results[i]).OperatorPrice = e.Last;
                        grdInstruments.Rows[i].InvalidateRow();
                        _indexes.Add(i);
                    }
                }
            }
            // The operator header shows the price when its text, with brackets and the leading
            // sign removed, is exactly the quoted symbol name. This compares for equality, unlike
            // the substring match used for rows.
            if (!string.IsNullOrWhiteSpace(OperatorHeaderElement.txtOperator.Text?.Replace("[", "").Replace("]", "")) && OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1) == e.Symbol.Name)
            {
                OperatorPriceHeaderElement.txtOperatorPrice.Text = e.Last.ToString();
            }
            // Only quotes for the symbol entered in txtSymbol reach the price label.
            if (_symbol != null && _symbol.Name == e.Symbol.Name)
                UpdatePrices(e);
        }
        /// <summary>
        /// Shows the typed symbol's price times _multiplier and colours it against the previous
        /// value. A zero last price is ignored before any thread check.
        /// </summary>
        private void UpdatePrices(WrappedQuote e)
        {
            if (e.Last == 0)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdatePrices(e)));
                return;
            }

            var lastPrice = e.Last * _multiplier;
            if (this.cmbFeeds.SelectedItem.Value is InteractiveBrokerDataFeed)
            {
                // For Interactive Brokers the label shows the product, for example "50 * 10 =
                // 500". syncCheckboxChecked reads the part before "*", so there it divides by the
                // raw last price of 50. For other feeds the label is just the product, and that
                // whole value is used.
                lblSymbol.Text = e.Last.ToString() + " * " + _multiplier.ToString() + " = " + lastPrice.ToString();
            }
            else
            {
                lblSymbol.Text = lastPrice.ToString();
            }
            // A price equal to or above the previous one shows lime, and a lower one shows red.
            // The comparison uses the multiplied price, which is stored for the next quote.
            lblSymbol.ForeColor = lastPrice >= _previousPrice ? Color.Lime : Color.Red;
            _previousPrice = lastPrice;
            if (syncCheckbox.Checked)
                syncCheckboxChecked();
        }

        /// <summary>
        /// Checking sync computes the amount and units right away. Unchecking it sets Amount1 and
        /// Units1 to 0 on every _results item, not just the checked ones.
        /// </summary>
        private void syncCheckbox_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (syncCheckbox.Checked)
            {
                syncCheckboxChecked();
            }
            else
            {
                _results.ToList().ForEach((row) =>
                {
                    row.Amount1 = 0;
                    row.Units1 = 0;
                });
            }
        }

        /// <summary>
        /// Recomputes Amount1 and Units1 for rows whose CheckBox1 is true, from their Decimal1
        /// percentage and Value and from the price in lblSymbol.
        /// </summary>
        private void syncCheckboxChecked()
        {
            // With a usable label price, for example Decimal1 20, Value 5000 and label "50 * 10 =
            // 500", Amount1 = 20/100 * 5000 = 1000 and Units1 = 1000 / 50 = 20, both rounded to 8
            // places.
            if (lblSymbol.Text != "0" && lblSymbol.Text != "" && lblSymbol.Text != null)
            {
                _results.Where(row => row.CheckBox1 == true).ToList()
                            .ForEach((row) =>
                            {
                                var amountCalculate = Math.Round(Convert.ToDouble(row.Decimal1 / 100) * Convert.ToDouble(row.Value), 8);
                                row.Amount1 = amountCalculate;
                                var unitCalculate = Math.Round(Convert.ToDouble(row.Amount1) / Convert.ToDouble(lblSymbol.Text.Split('*')[0]), 8);
                                row.Units1 = unitCalculate;
                                row.Unit1sMath = unitCalculate;

                                // The computed value is also copied into the editable trade column
                                // only when amount or units mode is active. Percent and ratio
                                // modes keep only the Amount1 and Units1 results.
                                if (amountCheckbox.Checked)
                                {
                                    row.Amount = amountCalculate;
                                }
                                else if (unitsCheckbox.Checked)
                                {
                                    row.Units = unitCalculate;
                                    row.UnitsMath = unitCalculate;
                                }
                            });
            }
            else
            {
                // With no price yet ("0" or empty label), only the amount is computed, rounded to
                // 2 places, and Units1 is set to 0 because there is nothing to divide by.
                _results.Where(row => row.CheckBox1 == true).ToList()
                            .ForEach((row) =>
                            {
                                var amountCalculate = Math.Round(Convert.ToDouble(row.Decimal1 / 100) * Convert.ToDouble(row.Value), 2);
                                row.Amount1 = amountCalculate;
                                row.Units1 = 0;
                            });
            }
            // The rows are changed in place, so the grid is told that its data changed in order to
            // redraw the values.
            this.grdInstruments.TableElement.Update(GridUINotifyAction.DataChanged);
        }

        private void grdInstruments_CellFormatting(object sender, CellFormattingEventArgs e)
        {
        }
        /// <summary>
        /// Filters grid rows on the column chosen in cmbSearch. The search text is saved under that
        /// column's key first, so cmbSearch_SelectedValueChanged can restore it later. Each row's
        /// match result goes to FilterResult.
        /// </summary>
        private async void txtSearch_Search(object sender, SearchTextBox.SearchBoxEventArgs e)
        {
            if (cmbSearch.SelectedItem != null)
            {
                // Blank text counts every row as a match, which removes this column's filter.
                if (string.IsNullOrWhiteSpace(e.SearchText))
                {

                    _dictionarySearch[cmbSearch.SelectedItem.Value.ToString()] = e.SearchText;
                    lock (grdInstruments)
                    {
                        foreach (var row in grdInstruments.Rows)
                        {
                            FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), true);
                        }
                    }
                }
                else if (_numbersOnly.FirstOrDefault(x => x == cmbSearch.SelectedItem.Value.ToString()) != null)
                {
                    _dictionarySearch[cmbSearch.SelectedItem.Value.ToString()] = e.SearchText;
                    double parsedValue = 0;
                    if (e.SearchText.StartsWith("<") || e.SearchText.StartsWith(">"))
                    {
                        // When the text is not a number, a message is shown but filtering still
                        // goes on, with parsedValue left at the 0 that TryParse writes.
                        if (!double.TryParse(e.SearchText.Substring(1), out parsedValue))
                        {
                            RadMessageBox.Show("It's not a number");
                        }
                    }
                    else
                    if (!double.TryParse(e.SearchText, out parsedValue))
                    {
                        RadMessageBox.Show("It's not a number");
                    }
                    lock (grdInstruments)
                    {
                        if (e.SearchText.StartsWith("<"))
                        {
                            foreach (var row in grdInstruments.Rows)
                            {
                                FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), Convert.ToDouble(row.Cells[cmbSearch.SelectedItem.Value.ToString()].Value) < parsedValue);
                            }
                        }
                        else if (e.SearchText.StartsWith(">"))
                        {
                            foreach (var row in grdInstruments.Rows)
                            {
                                FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), Convert.ToDouble(row.Cells[cmbSearch.SelectedItem.Value.ToString()].Value) > parsedValue);
                            }
                        }
                        else
                            foreach (var row in grdInstruments.Rows)
                            {
                                FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), Convert.ToDouble(row.Cells[cmbSearch.SelectedItem.Value.ToString()].Value) == parsedValue);
                            }
                    }
                }
                else if (cmbSearch.SelectedItem.Value.ToString().Contains("Select"))
                {
                    _dictionarySearch[cmbSearch.SelectedItem.Value.ToString()] = e.SearchText;
                    if (e.SearchText != "+" && e.SearchText != "-")
                    {
                        RadMessageBox.Show("You should write '+' to filter check or '-' to filter uncheck checboxes");
                        return;
                    }
                    lock (grdInstruments)
                    {
                        if (e.SearchText == "+")
                        {
                            foreach (var row in grdInstruments.Rows)
                            {
                                FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), row.Cells[cmbSearch.SelectedItem.Value.ToString()].Value.ToString() == "True");
                            }
                        }
                        else
                        {
                            foreach (var row in grdInstruments.Rows)
                            {
                                FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), row.Cells[cmbSearch.SelectedItem.Value.ToString()].Value.ToString() == "False");
                            }
                        }
                    }
                }
                else if (cmbSearch.SelectedItem.Value.ToString().Contains("clmnPositions"))
                {
                    _dictionarySearch[cmbSearch.SelectedItem.Value.ToString()] = e.SearchText;
                    if (e.SearchText.Contains("Yes") || e.SearchText.Contains("No"))
                    {
                        if (e.SearchText.Contains("Yes"))
                        {
                            // Position info is awaited once for each row, keyed by the row's
                            // number cell. These loops are outside a lock because C# does not
                            // allow await inside a lock block.
                            foreach (var grdinstrumentsRow in grdInstruments.Rows)
                            {
                                GridViewRowInfo row = grdinstrumentsRow;
                                var positions = await _manager.GetPositionInfoAsync(row.Cells[_clmnNumber.Name].Value.ToString());
                                FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), positions != null && positions.Count > 0);
                            }
                        }
                        else if (e.SearchText.Contains("No"))
                        {
                            foreach (var grdinstrumentsRow in grdInstruments.Rows)
                            {
                                GridViewRowInfo row = grdinstrumentsRow;
                                var positions = await _manager.GetPositionInfoAsync(row.Cells[_clmnNumber.Name].Value.ToString());
                                FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), positions == null || positions.Count == 0);
                            }
                        }
                    }
                }
                else
                {
                    _dictionarySearch[cmbSearch.SelectedItem.Value.ToString()] = e.SearchText;
                    lock (grdInstruments)
                    {
                        // Text wrapped in parentheses asks for an exact match on the cell text
                        // with the parentheses removed, so "(ABC)" matches only "ABC". Any other
                        // text matches when it is contained in the cell, and an empty cell counts
                        // as an empty string.
                        if (e.SearchText.Contains("(") && e.SearchText.Contains(")"))
                        {
                            var txt = e.SearchText.Replace("(", "").Replace(")", "");
                            foreach (var row in grdInstruments.Rows)
                            {
                                FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), row.Cells[cmbSearch.SelectedItem.Value.ToString()].Value?.ToString() == txt);
                            }
                        }
                        else
                            foreach (var row in grdInstruments.Rows)
                            {
                                FilterResult(row, cmbSearch.SelectedItem.Value.ToString(), (row.Cells[cmbSearch.SelectedItem.Value.ToString()].Value?.ToString() ?? string.Empty).Contains(e.SearchText));
                            }
                    }
                }


            }
        }
        /// <summary>
        /// Restores the chosen column's saved search text and sets the box's placeholder to the
        /// syntax for that column type. The checks run in the same order as in txtSearch_Search, so
        /// both pick the same category for a key.
        /// </summary>
        private void cmbSearch_SelectedValueChanged(object sender, EventArgs e)
        {
            txtSearch.Text = _dictionarySearch[cmbSearch.SelectedItem.Value.ToString()];
            if (_numbersOnly.FirstOrDefault(x => x == cmbSearch.SelectedItem.Value.ToString()) != null)
            {
                txtSearch.NullText = "1, <1, >1";
            }
            else if (cmbSearch.SelectedItem.Value.ToString().Contains("Select"))
            {
                txtSearch.NullText = "check - '+', uncheck - '-'";
            }
            else if (cmbSearch.SelectedItem.Value.ToString().Contains("clmnPositions"))
            {
                txtSearch.NullText = "TLH Yes, TLH No";
            }
            else
            {
                txtSearch.NullText = "text";
            }
        }

        /// <summary>
        /// Records whether the row is excluded by this column, stored as the negation of the match,
        /// in its _results item. The row's visibility is then taken from that item's Filter value.
        /// row.Index is used as the index into _results, so the two must stay in the same order.
        /// </summary>
        private void FilterResult(GridViewRowInfo row, string columnName, bool result)
        {
            _results[row.Index].FilterDictionary[columnName] = !result;
            row.IsVisible = _results[row.Index].Filter;
        }
    }
}
