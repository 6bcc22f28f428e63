/*
 * Handlers behind the portfolio watch grid's context menu, plus the snapshot timer, the xlsx
 * export and the in-place symbol editor. The currency handler edits the `_reports` dictionary and
 * saves it. It then gives every record in `_records` a zeroed price column for that currency,
 * attaches the reports to the rows and subscribes their symbols with `_dataManager`. The export
 * runs on a worker thread and reads the grid back through `OnUi`. Symbol editing starts in
 * `BeginEdit`, is committed on Enter through `EndEdit`, and shares the record through
 * `txtEditSymbol.Tag`. `_records` is read and written only under its own lock, and `_rowsIndexes`
 * only under `_rowsIndexesLocker`.
 */
using CommonObjects;
using CustomUi;
using CustomUi.Components;
using M4.Common;
using M4.M4Components.Watch.Helpers;
using M4.M4Components.Watch.Helpers.Currency_Repoting;
using M4.M4Components.Watch.Helpers.Snapshot_Updating;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using M4.Watch;

namespace M4.M4Components.Watch
{
    public partial class ctlPortfolioWatch : M4Component
    {
        #region Context menu event handlers

        #region Currencies

        /// <summary>
        /// Handles a click on a currency menu item. When `_edit` is set, a dialog edits that
        /// currency's report list first; after that, the saved reports for the clicked currency are
        /// pushed into the grid and their symbols are subscribed.
        /// </summary>
        private void mnuCurrencyReporting_Click(object sender, EventArgs e)
           {
            // The currency comes from the clicked item's `Name`, not its text, so each item's
            // `Name` must convert to a `CurrencyType`.
            var name = CommonUtils.ToCurrencyType<CurrencyType>((sender as RadMenuItem).Name);

            #region New

            if (_edit)
            {
                // The dialog starts from the saved list for this currency, or from an empty list
                // when none is saved yet.
                CurrencyReporting? currencyReporting;
                if (_reports.ContainsKey(name))
                    currencyReporting = new CurrencyReporting(_reports[name], name);
                else
                    currencyReporting = new CurrencyReporting(new List<Report>(), name);
                
                // Cancelling the dialog leaves `_reports`, the grid and the menu untouched.
                if (currencyReporting.ShowDialog() != DialogResult.OK)
                    return;

                // An emptied list removes the currency: its entry is dropped, columns are rebuilt
                // and the reports are saved. Its `Currency_{name}` menu item is removed in either
                // case, and the method returns before anything is subscribed.
                if (currencyReporting.Reports.Count == 0)
                {
                    if (_reports.ContainsKey(name))
                    {
                        _reports.Remove( name);
                        DeleteColumns(false);
                        SaveReports();
                    }

                    mnuCurrencyReporting.Items.Remove(mnuCurrencyReporting.Items.FirstOrDefault(x =>
                        x.Name == $"Currency_{name}"));
                    return;
                }



                // The result is stored under the dialog's `SelectMainCurrency` key, replacing any
                // existing list there. The steps below read the entry under the clicked `name`.
                if (!_reports.ContainsKey(currencyReporting.SelectMainCurrency))
                    _reports.Add(currencyReporting.SelectMainCurrency, currencyReporting.Reports);
                else
                    _reports[currencyReporting.SelectMainCurrency] = currencyReporting.Reports;

                // Makes sure the reports folder exists before `SaveReports` writes to it; the call
                // does nothing if the folder is already there.
                Directory.CreateDirectory(_pathReports);
                SaveReports();
            }

            #endregion

            #region Create symbols from reports
            List<ManagerSymbol>? managerSymbols = new List<ManagerSymbol>();

            // Nothing is built when _reports has no entry under the clicked name, for example when
            // Start is clicked for a currency whose reports were never saved.
            if (!_reports.ContainsKey(name))
                return;

            // One `ManagerSymbol` is built per report, so two reports with the same symbol produce
            // two entries.
            foreach (var report in _reports[name])
            {
                managerSymbols.Add(new ManagerSymbol(report.Symbol));
            }
            #endregion

            lock (_records)
            {
                #region Register 0 to make currency column in grid
                // Every row gets "0" for all three values so the grid builds a column for this
                // currency before any prices arrive. A row that already has this currency is
                // reset to the same values.
                foreach (var symbolRow in _records)
                {
                    symbolRow.CurrencyPrices[name] = new Pair<string, string, string>();
                    symbolRow.CurrencyPrices[name].First = "0";
                    symbolRow.CurrencyPrices[name].Second = "0";
                    symbolRow.CurrencyPrices[name].Third = "0";
                }
                
                #endregion

                #region Add new symbols to exist symbols

                // A report is attached to a row when the row's own currency equals the report's
                // currency, or when the row has no report for that currency yet. For example, a
                // USD row given USD and EUR reports always gets the USD one, and gets the EUR one
                // only if it has no EUR report.
                foreach (var grRow in _records)
                {
                    foreach (var rep in _reports[name])
                    {
                        if (grRow.Currency == rep.Currency ||
                            grRow.Reports.FirstOrDefault(x => x.Currency == rep.Currency) == null)
                            grRow.Reports.Add(rep);
                    }
                }

                #endregion
            }

            #region Require new

            // Subscribing is skipped when the clicked currency has an empty report list.
            if (managerSymbols.Count > 0)
                _dataManager.Subscribe(SelectedFeedKey, managerSymbols.ToArray());

            #endregion

            #region Refresh

            // Columns are rebuilt first; then each record's `Last` is written back through its
            // setter. The value does not change, but whatever the setter triggers runs again for
            // every row.
            DeleteColumns(false);
            lock (_records)
            {
                foreach (var gridDataRecord in _records)
                {
                    gridDataRecord.Last = gridDataRecord.Last;
                }
            }
            #endregion
        }

        #endregion

        #region Format<32

        /// <summary>
        /// Applies to the first selected row only; the record's flag is set to the menu item's
        /// current check state.
        /// </summary>
        private void mnuFormat32_Click(object sender, EventArgs e)
        {
            if (dgvPrices.SelectedRows.Count == 0) return;

            DataGridRecord? record = null;
            var row = dgvPrices.SelectedRows[0];
            // If `GetRecord` throws, the error is logged and `record` stays null, so nothing is
            // changed.
            try { record = GetRecord(row); }
            catch (Exception writeaway)
            {
                _frmMain.WriteOutput(writeaway);
            }

            if (record != null)
                record.FormatOf32 = mnuFormat32.IsChecked;
        }

        #endregion

        # region Decimals

        /// <summary>
        /// Lets the user pick a decimal count for the first selected row, starting from the
        /// record's current value.
        /// </summary>
        private void mnuDecimalPlaces_Click(object sender, EventArgs e)
        {
            if (dgvPrices.SelectedRows.Count == 0) return;
            DataGridRecord? record = null;
            var row = dgvPrices.SelectedRows[0];
            try { record = GetRecord(row); }
            catch (Exception writeaway)
            {
                _frmMain.WriteOutput(writeaway);
            }

            if (record == null) return;

            var frmSelect = new frmSelectNumber("Decimals", 15, 0, record.Decimals);
            int decimals = frmSelect.GetNumber();
            // A negative result from `GetNumber` means nothing was chosen, and `Decimals` is left
            // as it was.
            if (decimals < 0) return;

            record.Decimals = decimals;
        }

        #endregion
        #endregion

        #region Local chart creating

        /// <summary>
        /// Each symbol picked in the dialog is loaded as a separate async local chart. Every chart
        /// uses the same template path and gets its own `ChartCreateParams`.
        /// </summary>
        private void mnuCreateLocalChart_Click(object sender, EventArgs e)
        {
            var frm = new frmCreateLocalDataCharts();
            var symbols = frm.GetSymbols();
            var templatePath = frm.GetTemplatePath();
            foreach (var managerSymbol in symbols)
                _dataManager.LoadLocalChartAsync(new ChartCreateParams(SelectedFeedKey, _dataManagerRadDock), managerSymbol,
                    templatePath);
        }

        #endregion

        #region Save/Load workspace

        private void mnuSaveWorkspace_Click(object sender, EventArgs e)
        {
            // Saving and loading are handled entirely by the main form's dialogs.
            _frmMain.SaveWorkspaceDialog();
        }

        private void mnuLoadWorkspace_Click(object sender, EventArgs e)
        {
            _frmMain.LoadWorkspaceDialog();
        }

        #endregion

        #region Create Chart

        private void mnuCreateChart_Click(object sender, EventArgs e)
        {
            CreateChart(_dataManagerRadDock);
        }

        #endregion

        #region Color link

        private void mnuColorLink_Click(object sender, EventArgs e)
        {
            // The picked color replaces `LinkColor`; the current color is passed in as the
            // picker's starting value.
            LinkColor = ColorSelector.GetNewColor(LinkColor, true, null);
        }

        #endregion

        #region Export Xlsx

        /// <summary>
        /// Runs on the UI thread as `async void`. The export itself runs on a worker thread, and
        /// any exception it throws comes back at the await and is shown in a message box.
        /// </summary>
        private async void MnuExportXlsx_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Document (*.xlsx)|*.xlsx";
            // The overwrite prompt is off because the export opens the chosen file as a package
            // and adds a new sheet to it. Picking an existing workbook therefore adds a sheet
            // instead of replacing the file.
            dialog.OverwritePrompt = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    await Task.Run(() => ExportXlsx(dialog.FileName));
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show(ex.Message);
                }
            }
        }

        #endregion
        #region Snapshot_Updating

        /// <summary>
        /// On OK the timer is stopped, given the new interval and started again, so the first tick
        /// comes one full new interval later.
        /// </summary>
        private void MnuSnapshotUpdating_Click(object sender, EventArgs e)
        {
            using (var form = new SnapshotTimeouts(_interval, "PortfolioWatch"))
                if (form.ShowDialog() == DialogResult.OK)
                {
                    _interval = form.Interval;
                    _snapsotTimer.Stop();
                    _snapsotTimer.Interval = _interval.TimerInterval();
                    _snapsotTimer.Start();
                }
        }

        /// <summary>
        /// The timer event can arrive off the UI thread; in that case the handler re-posts itself
        /// with `BeginInvoke` and returns, so the grid is touched only on the UI thread.
        /// </summary>
        private void _snapsotTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => _snapsotTimer_Elapsed(sender, e)));
                return;
            }
            lock (_rowsIndexesLocker)
            {
                // `_rowsIndexes` holds symbol names. Each one is matched to a grid row by its
                // `Symbol` cell, and names with no row are skipped.
                foreach (var symbolName in _rowsIndexes)
                {
                    var rowIndex = dgvPrices.Rows.FindIndex(x => x.Cells["Symbol"].Value?.ToString() == symbolName);
                    if (rowIndex != -1)
                    {
                        dgvPrices.Rows[rowIndex].InvalidateRow();
                    }
                }
                // The set is cleared after every tick, so the next tick repaints only symbols
                // added since then.
                _rowsIndexes.Clear();
            }
            UpdateSummary();
        }
        #endregion
        #region Export xlsx

        /// <summary>
        /// Writes one new sheet to the workbook at `fileName`. The sheet holds a header row, then
        /// one row per record that has an account: the three fixed fields, the visible known
        /// columns, and finally any extra grid cells.
        /// </summary>
        private void ExportXlsx(string fileName)
        {
            // The sheet name includes the current time so repeated exports into the same file get
            // different sheets. Colons and slashes are replaced with dashes, because Excel sheet
            // names cannot contain ':' or '/'.
            string nameSheet = "report_" + DateTime.Now.ToString();
            // For example, a time shown as 3/4/2024 10:15:00 gives the sheet name report_3-4-2024
            // 10-15-00.
            nameSheet = nameSheet.Replace(":", "-").Replace("/", "-");
            using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(string.Empty + fileName)))
            {
                excelPackage.Workbook.Worksheets.Add(nameSheet);

                var excelWorksheet = excelPackage.Workbook.Worksheets[nameSheet];

                // Visible grid columns, minus Group and Currency, are read on the UI thread. Their
                // headers keep the grid's order, while the data cells below are written in a fixed
                // field order.
                var columns = OnUi(() => dgvPrices.Columns.Where(x =>
                    x.IsVisible && x.HeaderText != "Group" && x.HeaderText != "Currency").ToList());

                // The first three columns are always Account, Category and Currency. The visible
                // columns follow from column 4, which is why columnNumber starts at 4.
                excelWorksheet.Cells[1, 1].Value = "Account";
                excelWorksheet.Cells[1, 2].Value = "Category";
                excelWorksheet.Cells[1, 3].Value = "Currency";
                for (int i = 0; i < columns.Count(); i++)
                {
                    excelWorksheet.Cells[1, i + 4].Value = columns[i].HeaderText;
                }

                List<DataGridRecord> records = new List<DataGridRecord>();
                lock (_records)
                {
                    // A copy is taken under the lock so the lock is not held while cells are
                    // written; records with a blank `Account` are left out.
                    records = _records.Where(x => !string.IsNullOrWhiteSpace(x.Account)).ToList();
                }
                for (var i = 0; i < records.Count; i++)
                {
                    var columnNumber = 4;

                    excelWorksheet.Cells[i + 2, 1].Value = records[i].Account;
                    excelWorksheet.Cells[i + 2, 2].Value = records[i].Category;
                    excelWorksheet.Cells[i + 2, 3].Value = records[i].Currency;

                    // Each known header that is present writes one cell and moves `columnNumber`
                    // on by one. For example, if only Symbol and Last are visible, Symbol goes to
                    // column 4 and Last to column 5.
                    if (columns.FirstOrDefault(x => x.HeaderText == "Symbol") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].Symbol;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Last") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].Last;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Quantity") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].Quantity;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Entry") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].Entry;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Cost") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].Cost;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Running P&L") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].PL;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Market Value") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].MarketValue;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Bid") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].Bid;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Ask") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].Ask;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Volume") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].Volume;
                    if (columns.FirstOrDefault(x => x.HeaderText == "Time") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].Time;
                    if (columns.FirstOrDefault(x => x.HeaderText == "BidSize") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].BidSize;
                    if (columns.FirstOrDefault(x => x.HeaderText == "AskSize") != null)
                        excelWorksheet.Cells[i + 2, columnNumber++].Value = records[i].AskSize;
                    // Finds the grid row for this record by Symbol, Currency and the Cost, PL and
                    // Market Value cells, compared as "0.##" text. For example, a Cost of 12.50
                    // becomes "12.5" and a Cost of 3 becomes "3". The query runs synchronously
                    // through `OnUi`, so `i` still holds the current index.
                    var gridRow = OnUi(() => dgvPrices.Rows.FirstOrDefault(Row =>
                        Row.Cells["Symbol"].Value.ToString() == records[i].Symbol
                        && Row.Cells["Currency"].Value.ToString() == records[i].Currency.ToString()
                        && Row.Cells["Cost"].Value.ToString() == records[i].Cost.GetValueOrDefault().ToString("0.##")
                        && Row.Cells["PL"].Value.ToString() == records[i].PL.GetValueOrDefault().ToString("0.##")
                        && Row.Cells["Market Value"].Value.ToString() == records[i].MarketValue.GetValueOrDefault().ToString("0.##")
                    ));
                    if (gridRow != null)
                    {
                        // When a row matches, every cell from index 19 to the end is appended as
                        // text after the fixed fields. When no row matches, the record gets only
                        // the fixed fields.
                        for (int j = 19; j < OnUi(() => gridRow.Cells.Count); j++)
                        {
                            excelWorksheet.Cells[i + 2, columnNumber++].Value = OnUi(() => gridRow.Cells[j].Value.ToString());
                        }
                    }

                }

                // Nothing is written to disk until `Save`.
                excelPackage.Save();
            }
        }

        /// <summary>
        /// Reads the grid on the UI thread, as the export runs on a worker thread.
        /// </summary>
        private T OnUi<T>(Func<T> read)
        {
            // `Invoke` blocks the worker until the UI thread has run the delegate, then returns
            // its result cast to `T`. On the UI thread the delegate is simply called directly.
            return InvokeRequired ? (T)Invoke(read) : read();
        }

        #endregion

        #region TextBox Editing

        #region Text box events

        private void txtEditSymbol_Leave(object sender, EventArgs e)
        {
            // Moving focus away hides the editor without committing the text.
            txtEditSymbol.Visible = false;
        }

        private void txtEditSymbol_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Key value 13 is Enter. A commit happens only when the text differs from the record's
            // current symbol. The editor is hidden in `finally`, whether the edit was committed,
            // skipped or failed.
            if (e.KeyValue == 13)
            {
                try
                {
                    // `EndEdit` is `async void`, so only exceptions thrown before its first await
                    // reach this catch.
                    var record = txtEditSymbol.Tag as DataGridRecord;
                    if (record != null && record.Symbol != txtEditSymbol.Text)
                        EndEdit(record);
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
        }

        #endregion

        #region Edit methods

        /// <summary>
        /// Lays the edit box exactly over the cell. Min, max and current size are all set to the
        /// cell size, so the box cannot change size. The record goes into `Tag` so the Enter
        /// handler knows which row to update.
        /// </summary>
        private void BeginEdit(DataGridRecord record, Rectangle cellRectangle)
        {
            txtEditSymbol.Tag = record;
            txtEditSymbol.Location = cellRectangle.Location;
            txtEditSymbol.MinimumSize = cellRectangle.Size;
            txtEditSymbol.MaximumSize = cellRectangle.Size;
            txtEditSymbol.Size = cellRectangle.Size;
            txtEditSymbol.Text = record.Symbol ?? String.Empty;

            txtEditSymbol.Focus();
            txtEditSymbol.Visible = true;
            txtEditSymbol.Focus();

        }

        /// <summary>
        /// Commits the edited text as a new symbol. It rejects symbols already in the grid and
        /// expressions with errors, looks up the description and decimals on a worker thread, then
        /// either re-points an existing record or adds a blank row's symbol as a new watch.
        /// </summary>
        private async void EndEdit(DataGridRecord record)
        {
            // The text is first converted to the selected feed's case and written back, so the
            // duplicate check and lookup use that form.
            txtEditSymbol.Text = DataFeedsHelper.ConvertSymbolToFeedCase(SelectedFeedKey, txtEditSymbol.Text);

            var newSymbol = new ManagerSymbol(txtEditSymbol.Text); //does not edit the record's symbol here

            if (GetRecord(newSymbol) != null)
            {
                RadMessageBox.Show("Such symbol already exists in grid!", "Warning", MessageBoxButtons.OK,
                    RadMessageIcon.Exclamation);
                return;
            }

            if (newSymbol.IsExpression && newSymbol.Expression.HasErrors())
            {
                RadMessageBox.Show("Expression error: " + newSymbol.Expression.Error, "Error", MessageBoxButtons.OK,
                    RadMessageIcon.Error);
                return;
            }

            string description = "";
            // These defaults (empty description, 5 decimals) are kept when `FindSymbol` returns
            // null.
            int decimals = 5;

            var symbol = await Task.Run(() => _ctlPortfolioPanel.FindSymbol(newSymbol.Name, false));

            if (symbol != null)
            {
                description = symbol.FullName;
                // The found symbol's decimals are copied both onto `newSymbol` and into the local
                // value used for the record.
                decimals = newSymbol.Decimals = symbol.Decimals;
            }

            //existing record, will force to recalculate
            if (!record.IsBlank())
            {
                RemoveFormulasSelections(record);

                // The old symbol has to be unsubscribed here, before `ManagerSymbol` is replaced;
                // after that it is no longer reachable from the record.
                _dataManager.UnSubscribe(SelectedFeedKey, record.ManagerSymbol); //unsubscribe the old symbol

                record.ManagerSymbol = newSymbol;

                //propagate the current loop system on the new symbol
                var loopSystem = mnuRunSystem.Tag as ItemWrapper;
                if (loopSystem != null)
                    record.LoopSystemData.SetSystem(loopSystem);

                // The record is reset before the description and decimals are set, so those two
                // values are not cleared by the reset.
                record.Reset();
                record.Description = description;
                record.Decimals = decimals;
                Watch(newSymbol);
                SymbolsChanged?.Invoke(this);
            }
            else //a blank row
            {
                // A blank row is not changed in place: the symbol is added through `WatchSymbols`,
                // keeping the blank row's group.
                WatchSymbols(new[] { new WatchSymbolInfo(newSymbol, description, record.Group) });
            }
        }


        #endregion

        #endregion

    }
}
