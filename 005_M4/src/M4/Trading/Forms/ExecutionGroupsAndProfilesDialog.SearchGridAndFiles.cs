/*
 * Filters the instrument grid through a per-column search row, supplies that search row's cells
 * from a list, exports instrument results to an xlsx sheet, and applies values from a CSV file to
 * instrument rows. An edit in grdSearch reaches grdSearch_CellValuePushed, which stores it in the
 * matching _resultsSearch entry and then calls Search with the column's name and the new text.
 * Search walks every row of grdInstruments and passes a per-row match flag to FilterResult.
 * grdSearch_CellValueNeeded reads the same _resultsSearch entries back, so both handlers rely on
 * grdSearch row positions matching _resultsSearch indices. The CSV path fills _recordsFile first,
 * and usingFile then copies one chosen field per record into the row with the same clmnNumber
 * value.
 */
using CsvHelper;
using CsvHelper.Configuration;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog : RadForm
    {
        /// <summary>
        /// Chooses a matching rule from the column name and the text, then hands each
        /// grdInstruments row to FilterResult with a true or false match flag. columnName indexes
        /// grdInstruments cells, so callers must pass a name that grdInstruments also uses. Because
        /// it is async void, it returns to its caller at the first await, which only the
        /// clmnPositions branch reaches, and callers cannot await it or catch its exceptions.
        /// </summary>
        private async void Search(string columnName, string SearchText)
        {
            // Null, empty or blank text clears the column's filter by passing true for every row.
            // CellValuePushed relies on this when it passes null for a cleared check box.
            if (string.IsNullOrWhiteSpace(SearchText))
            {
                lock (grdInstruments)
                {
                    foreach (GridViewRowInfo row in grdInstruments.Rows)
                    {
                        FilterResult(row, columnName, true);
                    }
                }
            }
            else
            {
                // Columns named in _numbersOnly are compared as numbers; a non-null FirstOrDefault
                // means the name is in that list.
                if (_numbersOnly.FirstOrDefault(x => x == columnName) != null)
                {
                    double numberSearch = 0;
                    // A leading < or > is an operator, so only the text after it is parsed. For
                    // "<5", numberSearch becomes 5 and rows whose cell converts to less than 5
                    // match; a plain "5" matches only cells equal to 5.0.
                    if (SearchText.StartsWith("<") || SearchText.StartsWith(">"))
                    {
                        // Double.TryParse without a provider uses the current culture, so the
                        // decimal separator follows the user's regional settings.
                        if (!Double.TryParse(SearchText.Substring(1), out numberSearch))
                        {
                            RadMessageBox.Show("It's not a number");
                        }
                    }
                    else
                    {
                        if (!Double.TryParse(SearchText, out numberSearch))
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
                                FilterResult(row, columnName, Convert.ToDouble(row.Cells[columnName].Value) < numberSearch);
                            }
                        }
                        else if (SearchText.StartsWith(">"))
                        {
                            foreach (GridViewRowInfo row in grdInstruments.Rows)
                            {
                                FilterResult(row, columnName, Convert.ToDouble(row.Cells[columnName].Value) > numberSearch);
                            }
                        }
                        else
                        {
                            foreach (GridViewRowInfo row in grdInstruments.Rows)
                            {
                                // Equality is exact, so values that differ only in a late decimal
                                // place do not match.
                                FilterResult(row, columnName, Convert.ToDouble(row.Cells[columnName].Value) == numberSearch);
                            }
                        }
                    }
                }
                else if ((columnName).Contains("Select"))
                {
                    lock (grdInstruments)
                    {
                        // Check-box columns are recognised by "Select" in the name. Only the text
                        // "True" picks rows whose cell text is "True"; any other non-blank text
                        // picks rows whose cell text is "False". bool.ToString produces exactly
                        // these two strings, and they are what CellValuePushed sends.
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
                    // The search text has the form "ABC Yes" or "ABC No". Text containing neither
                    // word changes no row, and text containing both takes the Yes branch because
                    // Yes is tested first.
                    if (SearchText.Contains("Yes") || SearchText.Contains("No"))
                    {
                        if (SearchText.Contains("Yes"))
                        {
                            // This branch takes no lock, because C# does not allow await inside a
                            // lock block. Positions are fetched one row at a time using the row's
                            // _clmnNumber value, so filtering ends only after one awaited call per
                            // row.
                            foreach (GridViewRowInfo row in grdInstruments.Rows)
                            {
                                var positions = await _manager.GetPositionInfoAsync(row.Cells[_clmnNumber.Name].Value.ToString());
                                // Removing " Yes" leaves the symbol part, so "ABC Yes" becomes
                                // "ABC". The row matches when any of its positions has a symbol
                                // containing "ABC", which means "ABCD" matches too. A null result
                                // counts as no match.
                                FilterResult(row, columnName, (positions != null && positions.Any(x => x.Symbol.Contains(SearchText.Replace(" Yes", "")))));
                            }
                        }
                        else if (SearchText.Contains("No"))
                        {
                            foreach (GridViewRowInfo row in grdInstruments.Rows)
                            {
                                var positions = await _manager.GetPositionInfoAsync(row.Cells[_clmnNumber.Name].Value.ToString());
                                // This is the reverse test: a row matches when it has no positions
                                // at all, or none whose symbol contains the text before " No".
                                FilterResult(row, columnName, (positions == null || !positions.Any(x => x.Symbol.Contains(SearchText.Replace(" No", "")))));
                            }
                        }
                    }
                }
                else
                {
                    lock (grdInstruments)
                    {
                        // Text in parentheses asks for an exact match, so "(ABC)" becomes "ABC"
                        // and matches only cells whose text is exactly ABC. Every parenthesis in
                        // the text is removed, not only those at the ends.
                        if (SearchText.Contains("(") && SearchText.Contains(")"))
                        {
                            SearchText = SearchText.Replace("(", "").Replace(")", "");
                            foreach (GridViewRowInfo row in grdInstruments.Rows)
                            {
                                FilterResult(row, columnName, row.Cells[columnName].Value?.ToString() == SearchText);
                            }
                        }
                        else
                        {
                            foreach (GridViewRowInfo row in grdInstruments.Rows)
                            {
                                // Otherwise a cell matches when its text contains the search text.
                                // string.Contains is case-sensitive, and a null cell counts as
                                // empty, so it never matches non-blank text.
                                FilterResult(row, columnName, (row.Cells[columnName].Value?.ToString() ?? string.Empty).Contains(SearchText));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps grdSearch header cells visible and turns on text wrapping for every cell that
        /// passes through this handler.
        /// </summary>
        private void grdSearch_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridHeaderCellElement)
            {
                e.CellElement.Visibility = ElementVisibility.Visible;
            }
            e.CellElement.TextWrap = true;
        }
        /// <summary>
        /// The grid asks for each grdSearch cell value here, and the value comes from the
        /// _resultsSearch entry at the same row position. e.Value stays unset for a row outside
        /// that list, a negative column index, or a column that is not in the chain below.
        /// </summary>
        private void grdSearch_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            var rowIndex = grdSearch.Rows.IndexOf(e.RowInfo);

            if (rowIndex < 0 || rowIndex >= _resultsSearch.Count)
            {
                return;
            }

            var columnIndex = e.ColumnIndex;

            if (columnIndex < 0)
            {
                return;
            }
            var rowRes = _resultsSearch[rowIndex];
            if (columnIndex == _clmnSelect.Index)
            {
                e.Value = rowRes.Select;
            }
            else if (columnIndex == _SearchclmnAlias.Index)
            {
                e.Value = rowRes.Alias;
            }
            else if (columnIndex == _SearchclmnNumber.Index)
            {
                e.Value = rowRes.Number;
            }
            else if (columnIndex == _SearchclmnCurrency.Index)
            {
                e.Value = rowRes.Currency;
            }
            else if (columnIndex == _SearchclmnValue.Index)
            {
                e.Value = rowRes.Value;
            }
            else if (columnIndex == _SearchclmnCash.Index)
            {
                e.Value = rowRes.Cash;
            }
            else if (columnIndex == _SearchclmnOperatorSelect.Index)
            {
                e.Value = rowRes.OperatorSelect;
            }
            else if (columnIndex == _SearchclmnOperator.Index)
            {
                e.Value = rowRes.Operator;
            }
            else if (columnIndex == _SearchclmnOperatorPrice.Index)
            {
                e.Value = rowRes.OperatorPrice;
            }
            else if (columnIndex == _SearchclmnTranslatedValue.Index)
            {
                e.Value = rowRes.TranslatedValue;
            }
            else if (columnIndex == _SearchclmnTranslatedCash.Index)
            {
                e.Value = rowRes.TranslatedCash;
            }
            else if (columnIndex == _SearchclmnPositions.Index)
            {
                e.Value = rowRes.Position;
            }
            else if (columnIndex == _SearchclmnProcent.Index)
            {
                e.Value = rowRes.Procent;
            }
            else if (columnIndex == _SearchclmnRatio.Index)
            {
                e.Value = rowRes.Ratio;
            }
            else if (columnIndex == _SearchclmnAmount.Index)
            {
                e.Value = rowRes.Amount;
            }
            else if (columnIndex == _SearchclmnUnits.Index)
            {
                e.Value = rowRes.Units;
            }
            else if (columnIndex == _SearchclmnCheckbox1.Index)
            {
                e.Value = rowRes.CheckBox1;
            }
            else if (columnIndex == _SearchclmnDecimal1.Index)
            {
                e.Value = rowRes.Decimal1;
            }
            else if (columnIndex == _SearchclmnAmount1.Index)
            {
                e.Value = rowRes.Amount1;
            }
            else if (columnIndex == _SearchclmnUnits1.Index)
            {
                e.Value = rowRes.Units1;
            }
            else if (columnIndex == _SearchclmnSize.Index)
            {
                e.Value = rowRes.Size;
            }
            else if (columnIndex == _SearchclmnSizeSelect.Index)
            {
                e.Value = rowRes.SizeSelect;
            }
            else if (columnIndex == _SearchclmnBoardLot.Index)
            {
                e.Value = rowRes.BoardLot;
            }
            else if (columnIndex == _SearchclmnBoardLotSelect.Index)
            {
                e.Value = rowRes.BoardLotSelect;
            }
        }

        /// <summary>
        /// Takes an edited search cell, stores it in the _resultsSearch entry that CellValueNeeded
        /// reads, and reruns Search on grdInstruments using that column's Name. Each grdSearch
        /// column Name must therefore also name a grdInstruments column. Search runs only when the
        /// stored value actually changes, and InvalidateRow then redraws the row.
        /// </summary>
        private void grdSearch_CellValuePushed(object sender, GridViewCellValueEventArgs e)
        {
            var rowIndex = grdSearch.Rows.IndexOf(e.RowInfo);

            if (rowIndex < 0 || rowIndex >= _resultsSearch.Count)
            {
                return;
            }

            var columnIndex = e.ColumnIndex;

            if (columnIndex < 0)
            {
                return;
            }

            var rowRes = _resultsSearch[rowIndex];
            if (columnIndex == _SearchclmnSelect.Index)
            {
                // A cleared three-state check box stores null and passes null text, which Search
                // treats as blank, so every row gets true for this column.
                if (e.Value == null)
                {
                    rowRes.Select = null;
                    Search(_SearchclmnSelect.Name, null);

                    e.RowInfo.InvalidateRow();
                }
                else
                {
                    // Equals(e.Value, true) holds only for a boxed bool true; any other value,
                    // including the string "True", counts as false. The resulting "True" or
                    // "False" text is what the Select branch of Search compares against.
                    var existingBoolValue = Equals(e.Value, true);
                    if (rowRes.Select != existingBoolValue)
                    {
                        rowRes.Select = existingBoolValue;
                        Search(_SearchclmnSelect.Name, rowRes.Select.ToString());
                        e.RowInfo.InvalidateRow();
                    }
                }
            }
            else if (columnIndex == _SearchclmnAlias.Index)
            {
                // e.Value?.ToString() turns a cleared cell into null, which is stored as is and
                // makes Search pass true for every row.
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Alias != existingStringValue)
                {
                    rowRes.Alias = existingStringValue;
                    Search(_SearchclmnAlias.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnNumber.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Number != existingStringValue)
                {
                    rowRes.Number = existingStringValue;
                    Search(_SearchclmnNumber.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnCurrency.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Currency != existingStringValue)
                {
                    rowRes.Currency = existingStringValue;
                    Search(_SearchclmnCurrency.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnValue.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Value != existingStringValue)
                {
                    rowRes.Value = existingStringValue;
                    Search(_SearchclmnValue.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnCash.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Cash != existingStringValue)
                {
                    rowRes.Cash = existingStringValue;
                    Search(_SearchclmnCash.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnOperatorSelect.Index)
            {
                if (e.Value == null)
                {
                    rowRes.OperatorSelect = null;
                    Search(_SearchclmnOperatorSelect.Name, null);
                    e.RowInfo.InvalidateRow();
                }
                else
                {
                    var existingBoolValue = Equals(e.Value, true);
                    if (rowRes.OperatorSelect != existingBoolValue)
                    {
                        rowRes.OperatorSelect = existingBoolValue;

                        // This column reaches the check-box branch of Search only if its Name
                        // contains "Select". Otherwise "True" or "False" is matched as a substring
                        // of the cell text.
                        Search(_SearchclmnOperatorSelect.Name, existingBoolValue.ToString());
                        e.RowInfo.InvalidateRow();
                    }
                }
            }
            else if (columnIndex == _SearchclmnOperator.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Operator != existingStringValue)
                {
                    rowRes.Operator = existingStringValue;
                    Search(_SearchclmnOperator.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnOperatorPrice.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.OperatorPrice != existingStringValue)
                {
                    rowRes.OperatorPrice = existingStringValue;
                    Search(_SearchclmnOperatorPrice.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnTranslatedValue.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.TranslatedValue != existingStringValue)
                {
                    rowRes.TranslatedValue = existingStringValue;
                    Search(_SearchclmnTranslatedValue.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }

            }
            else if (columnIndex == _SearchclmnTranslatedCash.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.TranslatedCash != existingStringValue)
                {
                    rowRes.TranslatedCash = existingStringValue;
                    Search(_SearchclmnTranslatedCash.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnPositions.Index)
            {
                // Search takes its clmnPositions branch only when this column's Name contains
                // "clmnPositions". Because Search returns at its first await, InvalidateRow below
                // runs before the per-row position checks finish.
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Position != existingStringValue)
                {
                    rowRes.Position = existingStringValue;
                    Search(_SearchclmnPositions.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnCheckbox1.Index)
            {
                // The Name of this column decides which Search branch applies. If it does not
                // contain "Select", the "True" or "False" text is matched as a substring of the
                // cell text.
                if (e.Value == null)
                {
                    rowRes.CheckBox1 = null;
                    Search(_SearchclmnCheckbox1.Name, null);
                    e.RowInfo.InvalidateRow();
                }
                else
                {
                    var existingBoolValue = Equals(e.Value, true);
                    if (rowRes.CheckBox1 != existingBoolValue)
                    {
                        rowRes.CheckBox1 = existingBoolValue;
                        Search(_SearchclmnCheckbox1.Name, existingBoolValue.ToString());
                        e.RowInfo.InvalidateRow();
                    }
                }
            }
            else if (columnIndex == _SearchclmnDecimal1.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Decimal1 != existingStringValue)
                {
                    rowRes.Decimal1 = existingStringValue;
                    Search(_SearchclmnDecimal1.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnProcent.Index)
            {
                var existingStringValue = e.Value?.ToString();
                // These values are stored as text. Search uses _numbersOnly to decide whether the
                // column compares as numbers, so "<10" or ">10" works only for columns named in
                // that list.
                if (rowRes.Procent != existingStringValue)
                {
                    rowRes.Procent = existingStringValue;
                    Search(_SearchclmnProcent.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnRatio.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Ratio != existingStringValue)
                {
                    rowRes.Ratio = existingStringValue;
                    Search(_SearchclmnRatio.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnAmount.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Amount != existingStringValue)
                {
                    rowRes.Amount = existingStringValue;
                    Search(_SearchclmnAmount.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnUnits.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Units != existingStringValue)
                {
                    rowRes.Units = existingStringValue;
                    Search(_SearchclmnUnits.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnAmount1.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Amount1 != existingStringValue)
                {
                    rowRes.Amount1 = existingStringValue;
                    Search(_SearchclmnAmount1.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnUnits1.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Units1 != existingStringValue)
                {
                    rowRes.Units1 = existingStringValue;
                    Search(_SearchclmnUnits1.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnSize.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.Size != existingStringValue)
                {
                    rowRes.Size = existingStringValue;
                    Search(_SearchclmnSize.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnSizeSelect.Index)
            {
                if (e.Value == null)
                {
                    rowRes.SizeSelect = null;
                    Search(_SearchclmnSizeSelect.Name, null);
                    e.RowInfo.InvalidateRow();
                }
                else
                {
                    var existingBoolValue = Equals(e.Value, true);
                    if (rowRes.SizeSelect != existingBoolValue)
                    {
                        rowRes.SizeSelect = existingBoolValue;
                        Search(_SearchclmnSizeSelect.Name, existingBoolValue.ToString());
                        e.RowInfo.InvalidateRow();
                    }
                }
            }
            else if (columnIndex == _SearchclmnBoardLot.Index)
            {
                var existingStringValue = e.Value?.ToString();
                if (rowRes.BoardLot != existingStringValue)
                {
                    rowRes.BoardLot = existingStringValue;
                    Search(_SearchclmnBoardLot.Name, existingStringValue);
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (columnIndex == _SearchclmnBoardLotSelect.Index)
            {
                // This follows the same null, unchanged and changed handling as the other
                // check-box columns above.
                if (e.Value == null)
                {
                    rowRes.BoardLotSelect = null;
                    Search(_SearchclmnBoardLotSelect.Name, null);
                    e.RowInfo.InvalidateRow();
                }
                else
                {
                    var existingBoolValue = Equals(e.Value, true);
                    if (rowRes.BoardLotSelect != existingBoolValue)
                    {
                        rowRes.BoardLotSelect = existingBoolValue;
                        Search(_SearchclmnBoardLotSelect.Name, existingBoolValue.ToString());
                        e.RowInfo.InvalidateRow();
                    }

                }
            }
        }

        /// <summary>
        /// This handler exports to xlsx. OverwritePrompt is off, so choosing an
        /// existing file opens it without a warning, and EPPlus then adds a sheet to that workbook.
        /// </summary>
        private async void btnExportExcel_Click(object sender, EventArgs e)
        {
            var dialog = new SaveFileDialog
            {
                Filter = "Document (*.xlsx)|*.xlsx",
                OverwritePrompt = false,
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The export runs on a thread-pool task, so the dialog stays responsive. The task
                // is awaited, so any exception in ExportXlsx is reported to the user.
                try
                {
                    await Task.Run(() => ExportXlsx(dialog.FileName));
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown to the user.
                    RadMessageBox.Show(ex.Message);
                }
            }
        }

        private void ExportXlsx(string fileName)
        {
            // The sheet is named after the current local time. Colons are replaced because Excel
            // does not allow ":" in sheet names. Slashes from the culture's date format are
            // replaced too, because Excel also rejects "/".
            var reportName = "report_" + DateTime.Now.ToString();
            reportName = reportName.Replace(":", "-").Replace("/", "-");
            // On a path that does not exist yet, the package starts an empty workbook, and Save
            // creates the file at that same path.
            using (var excelPackage = new ExcelPackage(new FileInfo(string.Empty + fileName)))
            {

                // EPPlus throws if the workbook already has a sheet with this name, and that
                // message reaches the user through the click handler.
                excelPackage.Workbook.Worksheets.Add(reportName);
                var workWorksheet = excelPackage.Workbook.Worksheets[reportName];

                // Headers are written in the grid's column order, but row values are written in
                // the fixed order Alias, Number, Currency, Value, Cash. The two line up only when
                // the grid lists those columns in that order.
                var columns = grdInstruments.Columns.Where(x => x.Name == "clmnAlias" || x.Name == "clmnNumber" || x.Name == "clmnCurrency" || x.Name == "clmnValue" || x.Name == "clmnCash").ToList();
                for (var i = 0; i < columns.Count(); i++)
                {
                    workWorksheet.Cells[1, i + 1].Value = columns[i].HeaderText;
                }

                // Row 1 holds the headers and EPPlus cells are 1-based, so _results[0] goes to row
                // 2 and _results[i] to row i + 2.
                for (var i = 0; i < _results.Count; i++)
                 {
                     workWorksheet.Cells[i + 2, 1].Value = _results[i].Alias;
                     workWorksheet.Cells[i + 2, 2].Value = _results[i].Number;
                     workWorksheet.Cells[i + 2, 3].Value = _results[i].Currency;
                     workWorksheet.Cells[i + 2, 4].Value = _results[i].Value;
                     workWorksheet.Cells[i + 2, 5].Value = _results[i].Cash;
                 }
                // Writes the whole package to fileName; the using block disposes the package
                // afterwards.
                excelPackage.Save();
            }

        }

        /// <summary>
        /// Detaches the header-element handlers and the quote handler. Removing a newly built
        /// delegate works because delegate equality compares the target and the method, not the
        /// instance. The handlers must be removed with the same methods they were added with.
        /// </summary>
        public void Unsubcribe()
        {
            NumericUpDownElement.NumericValueChanged -= new EventHandler(NumericResult);
            ComboBoxHeaderElement.RadDropDownListValueChanged -=
            new EventHandler(RadDropDownlistResult);
            OperatorHeaderElement.OperatorValueChanged -= new
    KeyEventHandler(OperatorHeaderElement_OperatorValueChanged);
            // Until this removal runs, _dataManager holds this dialog as the target of the
            // NewQuote handler.
            _dataManager.NewQuote -= OnNewQuote;
        }

        private void ExecutionGroupsAndProfilesDialog_SizeChanged(object sender, EventArgs e)
        {
        }

        private async void btnRefresh_Click(object sender, EventArgs e)
        {

            // An exception from RefreshGroupsAndProfiles is raised on the UI synchronization
            // context, because this handler is async void and has no caller that awaits it.
            await RefreshGroupsAndProfiles();
        }

        private void btnSelectPath_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fd = new OpenFileDialog())
            {
                fd.Filter = "*.csv|*.csv";

                // A cancelled dialog leaves txtpath unchanged, so the block below still reloads
                // whatever path it held before.
                if (fd.ShowDialog() == DialogResult.OK)
                    txtpath.Text = fd.FileName;
                if (!String.IsNullOrWhiteSpace(txtpath.Text))
                {
                    // With HasHeaderRecord false, the first line is read as a data record.
                    // InvariantCulture means numbers in the file use "." as the decimal separator.
                    // The delimiter is the text of the item selected in ddlSeparator.
                    var config = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
                    {
                        HasHeaderRecord = false,
                        Delimiter = ddlSeparator.SelectedItem.Text,
                    };
                    using (var reader = new StreamReader(txtpath.Text))
                    using (var csv = new CsvReader(reader, config))
                    {
                        // _recordsFile is emptied first, so it ends up holding only this file's
                        // records. GetRecords reads lazily, so AddRange must consume it inside the
                        // using block while the reader is still open.
                        _recordsFile.Clear();
                        _recordsFile.AddRange(csv.GetRecords<CsvFile>());
                    }
                    // The records are applied to the grid only after the file has been closed.
                    usingFile();
                }
            }

        }

        /// <summary>
        /// Copies one field of each record in _recordsFile into the grdInstruments row whose
        /// clmnNumber text equals the record's Number, and rebuilds clmnSelect from the result. The
        /// field used is chosen by the first checked of procentCheckbox, radioCheckbox and
        /// amountCheckbox, with Unit as the fallback.
        /// </summary>
        private void usingFile()
        {
            if (String.IsNullOrWhiteSpace(txtpath.Text))
                return;

            // Every row is deselected first, so afterwards only rows matched by the file can be
            // selected. Other cells of unmatched rows keep their earlier values.
            foreach (GridViewRowInfo row in grdInstruments.Rows)
            {
                row.Cells["clmnSelect"].Value = false;
            }
            foreach (var record in _recordsFile)
            {
                // FirstOrDefault takes the first row with that number. A record whose Number has
                // no row is skipped, and a repeated Number writes the same row again, so the last
                // record wins.
                var matchingRow = grdInstruments.Rows.FirstOrDefault(x => x.Cells["clmnNumber"].Value.ToString() == record.Number);
                if (matchingRow != null)
                {
                    // With radCheckBox1 checked, a row is selected only when the copied value is
                    // above zero. For example, a Procent of 0 is still written to clmnProcent but
                    // leaves the row deselected, while 2.5 selects it.
                    if (radCheckBox1.Checked)
                    {
                        if (procentCheckbox.Checked)
                        {
                            matchingRow.Cells["clmnProcent"].Value = record.Procent;
                            if (record.Procent > 0)
                                matchingRow.Cells["clmnSelect"].Value = true;
                        }
                        else if (radioCheckbox.Checked)
                        {
                            matchingRow.Cells["clmnRatio"].Value = record.Ratio;
                            if (record.Ratio > 0)
                                matchingRow.Cells["clmnSelect"].Value = true;
                        }
                        else if (amountCheckbox.Checked)
                        {
                            matchingRow.Cells["clmnAmount"].Value = record.Amount;
                            if (record.Amount > 0)
                                matchingRow.Cells["clmnSelect"].Value = true;
                        }
                        else
                        {
                            matchingRow.Cells["clmnUntits"].Value = record.Unit;
                            if (record.Unit > 0)
                                matchingRow.Cells["clmnSelect"].Value = true;
                        }
                    }
                    else
                    {
                        // Without radCheckBox1, every matched row is selected whatever the copied
                        // value is, including zero or a negative number.
                        if (procentCheckbox.Checked)
                        {
                            matchingRow.Cells["clmnProcent"].Value = record.Procent;
                        }
                        else if (radioCheckbox.Checked)
                        {
                            matchingRow.Cells["clmnRatio"].Value = record.Ratio;
                        }
                        else if (amountCheckbox.Checked)
                        {
                            matchingRow.Cells["clmnAmount"].Value = record.Amount;
                        }
                        else
                        {
                            matchingRow.Cells["clmnUntits"].Value = record.Unit;
                        }
                        matchingRow.Cells["clmnSelect"].Value = true;
                    }
                }
            }
        }
    }
}
