/*
 * Filters the rows of grdInstruments using criteria the user types into the companion grid
 * grdSearch. When a grdSearch cell is edited, grdSearch_CellValuePushed stores the new value on
 * the matching AccountSearch in _resultsSearch. Only if the value changed does it call Search with
 * that search column's name. Search picks a match rule from the column name and the text (numeric
 * comparison, true/false, position lookup by RIC, or exact or substring text) and hands each row's
 * result to FilterResult. The positions rule reads _resultsGroup or _resultsOriginal by grid row
 * index, so those lists must stay in the same order as grdInstruments.Rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using System.Data.Entity;

namespace M4.Trading.Forms.TalnetorSD
{
    public partial class TalnetorSuitabilityDialog : RadForm
    {

        #region The Filtering Expression can be seen below:

        /// <summary>
        /// Computes one match flag per grdInstruments row and passes it, with the column name, to
        /// FilterResult. The method contains no await, so it runs to completion on the calling
        /// thread. Rules are tried in this order: blank text, then an exact name match in
        /// _numbersOnly, then names containing "Select", then names containing "clmnPositions",
        /// then plain text.
        /// </summary>
        private async void Search(string columnName, string SearchText)
        {
            // Null or whitespace text marks every row as matching for this column. The checkbox
            // handlers send null when a cell is cleared, so this is how a cleared checkbox removes
            // its filter.
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                // Locking grdInstruments keeps this row loop from running alongside other code
                // that locks the same grid object. The positions branch below runs without this
                // lock.
                lock (grdInstruments)
                {
                    foreach (GridViewRowInfo row in grdInstruments.Rows)
                    {
                        FilterResult(row, columnName, true);
                    }

                }

            }
            else if (_numbersOnly.FirstOrDefault(x => x == columnName) != null)
            {
                // Numeric columns accept an optional leading < or > followed by a number, for
                // example "<100" or ">2.5". Without a prefix, the whole text must parse.
                double number = 0;
                if (SearchText.StartsWith("<") || SearchText.StartsWith(">"))
                {
                    // Parsing uses the current culture. On failure only a message is shown.
                    // TryParse leaves number at 0, and the filtering below still runs with that
                    // value.
                    if (!Double.TryParse(SearchText.Substring(1), out number))
                    {
                        RadMessageBox.Show("It's not a number");
                    }

                }
                else
                {
                    if (!Double.TryParse(SearchText, out number))
                    {
                        RadMessageBox.Show("It's not a number");
                    }

                }
                lock (grdInstruments)
                {
                    if (SearchText.StartsWith("<"))
                    {

                        foreach (GridViewRowInfo row in grdInstruments.Rows)
                        {
                            FilterResult(row, columnName, (Convert.ToDouble(row.Cells[columnName].Value) < number));
                        }

                    }
                    else if (SearchText.StartsWith(">"))
                    {
                        foreach (GridViewRowInfo row in grdInstruments.Rows)
                        {
                            FilterResult(row, columnName, (Convert.ToDouble(row.Cells[columnName].Value) > number));
                        }

                    }
                    else
                    {
                        foreach (GridViewRowInfo row in grdInstruments.Rows)
                        {
                            // Without a prefix, the match is textual. The parsed number is
                            // formatted back to text and searched for inside the cell text. So "5"
                            // matches 5, 15 and 250, and "5.0" is reformatted to "5" before the
                            // search.
                            FilterResult(row, columnName, row.Cells[columnName].Value.ToString().Contains(number.ToString()));
                        }

                    }

                }


            }
            else if (columnName.Contains("Select"))
            {
                lock (grdInstruments)
                {
                    // The expected text is the bool's ToString output, "True" or "False", as the
                    // handlers build it. Any other text is treated as a search for "False".
                    if (SearchText == "True")
                    {
                        foreach (GridViewRowInfo row in grdInstruments.Rows)
                        {
                            FilterResult(row, columnName, row.Cells[columnName].Value.ToString() == "True");
                        }

                    }
                    else
                    {
                        foreach (GridViewRowInfo row in grdInstruments.Rows)
                        {
                            FilterResult(row, columnName, row.Cells[columnName].Value.ToString() == "False");
                        }

                    }

                }

            }
            else if (columnName.Contains("clmnPositions"))
            {
                // Positions text takes the form "RIC Yes" or "RIC No". Text containing neither
                // word is rejected with a message, and no row is changed.
                if(!SearchText.Contains("Yes") && !SearchText.Contains("No"))
                {
                    RadMessageBox.Show("You should write 'RICName Yes' to filter accounts which have or 'RICName No' which haven't positions");
                    return;
                }

                // Yes is tested first, so text containing both words takes this path. Removing "
                // Yes" leaves the RIC fragment: "ABC.L Yes" searches for RICs containing "ABC.L".
                if(SearchText.Contains("Yes"))
                {
                    for (int i = 0; i < grdInstruments.Rows.Count; i++)
                    {
                        // When _resultsGroup is set, row i stands for a group and matches if any
                        // member has a RIC containing the fragment. Otherwise the single entry
                        // _resultsOriginal[i] is checked. Both lists are read by grid row index.
                        if(_resultsGroup != null)
                        {
                            FilterResult(grdInstruments.Rows[i], columnName, _resultsGroup[i].Any(x => x.RICs != null && x.RICs.Any(y => y.RIC.Contains(SearchText.Replace(" Yes", "")))));
                        }
                        else
                        {
                            FilterResult(grdInstruments.Rows[i], columnName, _resultsOriginal[i].RICs != null && _resultsOriginal[i].RICs.Any(x => x.RIC.Contains(SearchText.Replace(" Yes", ""))));
                        }

                    }

                }
                else  if (SearchText.Contains("No"))
                {
                    // The No case is the negation: a row matches when no RIC contains the
                    // fragment. An entry whose RICs list is null counts as having no positions, so
                    // it matches.
                    for (int i = 0; i < grdInstruments.Rows.Count; i++)
                    {
                        if (_resultsGroup != null)
                        {
                            FilterResult(grdInstruments.Rows[i], columnName, !_resultsGroup[i].Any(x => x.RICs != null && x.RICs.Any(y => y.RIC.Contains(SearchText.Replace(" No", "")))));
                        }
                        else
                        {
                            FilterResult(grdInstruments.Rows[i], columnName, _resultsOriginal[i].RICs == null || !_resultsOriginal[i].RICs.Any(x => x.RIC.Contains(SearchText.Replace(" No", ""))));
                        }
                    }

                }


            }
            else
            {
                lock (grdInstruments)
                {
                    // Text holding both brackets asks for an exact match: "(USD)" keeps only cells
                    // whose text is exactly "USD", while plain "USD" also keeps "USDT" or
                    // "AUD/USD". Every bracket is removed, wherever it appears in the text.
                    if(SearchText.Contains("(") && SearchText.Contains(")"))
                    {
                        SearchText = SearchText.Replace("(", "").Replace(")", "");
                        foreach (GridViewRowInfo row in grdInstruments.Rows)
                        {
                            FilterResult(row, columnName, row.Cells[columnName].Value?.ToString() == (SearchText));
                        }
                    }
                    else
                    {
                        foreach (GridViewRowInfo row in grdInstruments.Rows)
                        {
                            // A null cell is compared as an empty string. Search text is never
                            // blank here, so such a cell never matches.
                            FilterResult(row, columnName, (row.Cells[columnName].Value?.ToString() ?? string.Empty).Contains(SearchText));
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Handles edits pushed from grdSearch, whose rows are backed by the AccountSearch objects
        /// in _resultsSearch. Each branch compares the edited column index with one search column
        /// and stores the value on the matching property. It reruns Search only when the value
        /// changed, so committing the same text again does not refilter.
        /// </summary>
        private void grdSearch_CellValuePushed(object sender, GridViewCellValueEventArgs e)
        {
            int row = grdSearch.Rows.IndexOf(e.RowInfo);
            // A row not found in grdSearch gives -1 and is ignored, as is a negative column index
            // below.
            if (row < 0 || row > _resultsSearch.Count)
            {
                return;
            }

            int col = e.ColumnIndex;
            if (col < 0)
            {
                return;
            }

            // searchRow is the object behind the edited grid row, and each branch below writes
            // into it.
            AccountSearch searchRow = _resultsSearch[row];

            #region Columns
            // Every text column follows one pattern. e.Value becomes a string (null stays null),
            // and on a change the property is stored, the filter is run and the row is redrawn, in
            // that order. Search receives the search column's Name, not its header, and uses it
            // both to choose a rule and to index cells in grdInstruments rows.
            if (col == _SearchclmnPortfolioCode.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.PortfolioCode != newVal)
                {
                    searchRow.PortfolioCode = newVal;
                    Search(_SearchclmnPortfolioCode.Name, newVal);
                    // InvalidateRow makes grdSearch repaint the row so it shows the value just
                    // stored.
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnName.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.PortfolioName != newVal)
                {
                    searchRow.PortfolioName = newVal;
                    Search(_SearchclmnName.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnPortfolioCCY.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.PortfolioCCY != newVal)
                {
                    searchRow.PortfolioCCY = newVal;
                    Search(_SearchclmnPortfolioCCY.Name,newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnAccountAlias.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.AccountAlias != newVal)
                {
                    searchRow.AccountAlias = newVal;
                    Search(_SearchclmnAccountAlias.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnAccountCCY.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.AccountCCY != newVal)
                {
                    searchRow.AccountCCY = newVal;
                    Search(_SearchclmnAccountCCY.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnCustodialAccount.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.CustodialAccount != newVal)
                {
                    searchRow.CustodialAccount = newVal;
                    Search(_SearchclmnCustodialAccount.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnCustodian.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.Custodian != newVal)
                {
                    searchRow.Custodian = newVal;
                    Search(_SearchclmnCustodian.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnPositions.Index)
            {
                // Positions criteria arrive here as free text and go to Search's positions rule,
                // which expects the "RIC Yes" or "RIC No" form.
                string newVal = e.Value?.ToString();

                if (searchRow.Position != newVal)
                {
                    searchRow.Position = newVal;
                    Search(_SearchclmnPositions.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnAccountValue.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.AccountValue != newVal)
                {
                    searchRow.AccountValue = newVal;
                    Search(_SearchclmnAccountValue.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnAccountCash.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.AccountCash != newVal)
                {
                    searchRow.AccountCash = newVal;
                    Search(_SearchclmnAccountCash.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnPortfolioValue.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.PortfolioValue != newVal)
                {
                    searchRow.PortfolioValue = newVal;
                    Search(_SearchclmnPortfolioValue.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnPortfolioCash.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.PortfolioCash != newVal)
                {
                    searchRow.PortfolioCash = newVal;
                    Search(_SearchclmnPortfolioCash.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }
            #endregion

            #region Operator
            else if (col == _SearchclmnOperatorSelect.Index)
            {
                // Clearing a checkbox cell (a null value) resets the stored nullable flag and
                // sends null to Search. Search then marks every row as matching for this column.
                // The early return skips the true/false handling below.
                if (e.Value == null)
                {
                    searchRow.OperatorSelect = null;
                    Search(_SearchclmnOperatorSelect.Name, null);
                    e.RowInfo.InvalidateRow();
                    return;
                }

                // Only a boxed true counts as checked. Any other non-null value, such as false or
                // a string, becomes false.
                bool newVal = object.Equals(e.Value, true);

                if (searchRow.OperatorSelect != newVal)
                {
                    searchRow.OperatorSelect = newVal;
                    // The flag is sent as its ToString text, "True" or "False". That is the form
                    // Search's Select rule compares against when the column name contains
                    // "Select".
                    Search(_SearchclmnOperatorSelect.Name, searchRow.OperatorSelect.ToString());
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (col == _SearchclmnOperator.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.Operator != newVal)
                {
                    searchRow.Operator = newVal;
                    Search(_SearchclmnOperator.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnOperatorPrice.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.OperatorPrice != newVal)
                {
                    searchRow.OperatorPrice = newVal;
                    Search(_SearchclmnOperatorPrice.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnTranslatedValue.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.TranslatedValue != newVal)
                {
                    searchRow.TranslatedValue = newVal;
                    Search(_SearchclmnTranslatedValue.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnTranslatedCash.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.TranslatedCash != newVal)
                {
                    searchRow.TranslatedCash = newVal;
                    Search(_SearchclmnTranslatedCash.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }
            #endregion

            else if (col == _SearchclmnCheckbox1.Index)
            {
                // Same three-state handling as the operator checkbox: null clears the filter, and
                // otherwise the value becomes true or false and is sent as text.
                if (e.Value == null)
                {
                    searchRow.CheckBox1 = null;
                    Search(_SearchclmnCheckbox1.Name, null);
                    e.RowInfo.InvalidateRow();
                    return;
                }

                bool newVal = object.Equals(e.Value, true);

                if (searchRow.CheckBox1 != newVal)
                {
                    searchRow.CheckBox1 = newVal;
                    Search(_SearchclmnCheckbox1.Name, searchRow.CheckBox1.ToString());
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnDecimal1.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.Decimal1 != newVal)
                {
                    searchRow.Decimal1 = newVal;
                    Search(_SearchclmnDecimal1.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnAmount1.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.Amount1 != newVal)
                {
                    searchRow.Amount1 = newVal;
                    Search(_SearchclmnAmount1.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnUnits1.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.Units1 != newVal)
                {
                    searchRow.Units1 = newVal;
                    Search(_SearchclmnUnits1.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            #region Existing Alloc
            else if (col == _SearchclmnExistingAllocSelect.Index)
            {
                // The existing-allocation checkbox also has three states: null clears the filter,
                // and true or false filters by that text.
                if (e.Value == null)
                {
                    searchRow.ExistingAllocSelect = null;
                    Search(_SearchclmnExistingAllocSelect.Name, null);
                    e.RowInfo.InvalidateRow();
                    return;
                }

                bool newVal = object.Equals(e.Value, true);

                if (searchRow.ExistingAllocSelect != newVal)
                {
                    searchRow.ExistingAllocSelect = newVal;
                    Search(_SearchclmnExistingAllocSelect.Name, searchRow.ExistingAllocSelect.ToString());
                    e.RowInfo.InvalidateRow();
                }
            }


            else if (col == _SearchclmnExistingAlloc.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.ExistingAlloc != newVal)
                {
                    searchRow.ExistingAlloc = newVal;
                    Search(_SearchclmnExistingAlloc.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }
            #endregion

            else if (col == _SearchclmnNeeded.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.Needed != newVal)
                {
                    searchRow.Needed = newVal;
                    Search(_SearchclmnNeeded.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnSizeSelect.Index)
            {
                // The size checkbox has the same three states: null clears the filter, and true or
                // false filters by that text.
                if (e.Value == null)
                {
                    searchRow.SizeSelect = null;
                    Search(_SearchclmnSizeSelect.Name, null);
                    e.RowInfo.InvalidateRow();
                    return;
                }

                bool newVal = object.Equals(e.Value, true);

                if (searchRow.SizeSelect != newVal)
                {
                    searchRow.SizeSelect = newVal;
                    Search(_SearchclmnSizeSelect.Name, searchRow.SizeSelect.ToString());
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnSize.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.Size != newVal)
                {
                    searchRow.Size = newVal;
                    Search(_SearchclmnSize.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnAdjSize.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.AdjSize != newVal)
                {
                    searchRow.AdjSize = newVal;
                    Search(_SearchclmnAdjSize.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnActualAlloc.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.ActualAlloc != newVal)
                {
                    searchRow.ActualAlloc = newVal;
                    Search(_SearchclmnActualAlloc.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }

            else if (col == _SearchclmnAccountSettle.Index)
            {
                string newVal = e.Value?.ToString();

                if (searchRow.AccountSettle != newVal)
                {
                    searchRow.AccountSettle = newVal;
                    Search(_SearchclmnAccountSettle.Name, newVal);
                    e.RowInfo.InvalidateRow();
                }
            }
        }

        #region Designer

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, that is, on an explicit Dispose
            // call rather than from a finalizer. It is skipped when the form created no designer
            // components. base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #endregion
    }
}
