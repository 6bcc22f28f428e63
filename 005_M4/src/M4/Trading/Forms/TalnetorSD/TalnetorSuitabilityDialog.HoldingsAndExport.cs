/*
 * Turns the dialog's computed allocation rows into files and reloads custodial holdings from
 * Talnetor. Each allocation button builds a file name from the run-on date and the selected RIC,
 * then writes a CSV on a worker thread containing only rows for the custodian it names. The full
 * export writes three of those CSVs plus an Excel copy of the grid. The holdings refresh fetches
 * every investor, loads their positions in concurrent batches into one shared list, serializes
 * that list to XML and hands the bytes to the save service.
 * Service_SavePortfolioHoldingsCompleted, which takes that save's completion arguments, then
 * clears selections and hides the waiting bar. Most members read the shared _results,
 * _resultsGroup and _resultsOriginal collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using CsvHelper;
using CsvHelper.Configuration;
using M4.Common;
using M4.Data_Feed;
using M4.Data_Feed.InteractiveBroker;
using M4.Data_Feed.Talnetor;
using M4.Forms.Data_input_forms;
using M4.FormulasService;
using M4.M4Components;
using M4.M4Components.Portfolio_Panel.Helpers;
using OfficeOpenXml;
using Talnetor.Api.Models;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms.TalnetorSD;

public partial class TalnetorSuitabilityDialog : RadForm
{
    private void btnProfile_Click(object sender, EventArgs e)
    {
        // The execution profile dialog needs live Interactive Brokers data, so it is only opened
        // while that feed reports Connected.
        if(frmMain.GInstance.DataManager.GetFeeds().FirstOrDefault(n => n is InteractiveBrokerDataFeed).Status != FeedStatus.Connected)
        {
            RadMessageBox.Show("You should connect to the Interactive Brokers before open this dialog",
                                "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            return;
        }
        List<Account> result = new List<Account>();
        // With grouped results, _results and _resultsGroup are indexed in parallel: AccountSettle
        // on row i names the alias chosen among the accounts of group i, and that account is the
        // one passed on.
        if (_resultsGroup != null)
        {
            for (int i = 0; i < _results.Count; i++)
            {
                if (!string.IsNullOrWhiteSpace(_results[i].AccountSettle))
                {
                    var settledAccount = _resultsGroup[i].FirstOrDefault(x => x.AccountAlias == _results[i].AccountSettle);
                    // This overwrites CoreProfile on the shared account object itself, so the
                    // adjusted size stays on that account after the dialog closes.
                    settledAccount.CoreProfile = _results[i].AdjSize;
                    result.Add(settledAccount);
                }
            }
        }
        else
        {
            // Without groups, each original row that has a settle alias is passed on directly,
            // with its own AdjSize copied into CoreProfile.
            for (int i = 0; i < _resultsOriginal.Count; i++)
            {
                if (!string.IsNullOrWhiteSpace(_resultsOriginal[i].AccountSettle))
                {
                    _resultsOriginal[i].CoreProfile = _resultsOriginal[i].AdjSize;
                    result.Add(_resultsOriginal[i]);
                }
            }
        }
        // The profile dialog is shown modally and disposed as soon as it closes. It receives the
        // current feed, currency, logo and last price along with the selected accounts.
        using (_talnetorDiaog = new TalnetorExecutionProfile(result,_lastPrice, _resultsOriginal, _dataManager, _SymbolsSubscribed, cmbFeeds.SelectedItem.Text, picLogoSymbol.Image, numSymbolLast, cmbCurrency.SelectedItem.Text))
        {
            _talnetorDiaog.ShowDialog();
        }
    }



    /// <summary>
    /// The allocation name is also the custodian filter passed to ExportScv, so "IBR" writes only
    /// IBR rows to a file ending in "_AllocationIBR.csv".
    /// </summary>
    private void CreateAllocation(string allocation)
    {
        string fileName = CreateNameOfFile();

        // CreateNameOfFile has already shown its own message when it returns an empty name, so
        // this just stops.
        if(fileName == string.Empty)
        {
            return;
        }

        fileName += $"_Allocation{allocation}";
        fileName += ".csv";
        var pathFilePath = System.IO.Path.Combine(PathConstants.AllocationSuitabilityFiles, fileName);
        // The write is queued on the thread pool and not awaited, so this method returns while the
        // file is still being written.
        Task.Run(() =>
        {
            ExportScv(pathFilePath, allocation);

        });
    }

    /// <summary>
    /// Builds "month_first_runon_RIC", where month is the current month number, both dates use the
    /// ddMMMyyyy format and RIC comes from _RICName. It returns an empty string after showing a
    /// message when a value is missing, and callers test for that.
    /// </summary>
    private string CreateNameOfFile()
    {
        DateTime date;
        // With price sync on, the first date in the name is the run-on date, so both dates match.
        // Otherwise it is today's date.
        if (chkbxPriceSync.Checked)
        {
            if (!DateTime.TryParse(txtCalendarRunOn.Text, out date))
            {
                RadMessageBox.Show("You didn't select Date",
                                       "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return "";
            }
        }
        else
        {
            date = DateTime.Now;
        }

        // The run-on date is parsed again regardless of price sync, so a run-on date is required
        // even when sync is off.
        if (!DateTime.TryParse(txtCalendarRunOn.Text, out DateTime time))
        {
            RadMessageBox.Show("You didn't select Date",
                                   "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
            return "";
        }
        if (_RICName == null)
        {
            RadMessageBox.Show("You didn't select RIC",
                                   "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
            return "";
        }

        return DateTime.Now.Month.ToString() + "_" + date.ToString("ddMMMyyyy") + "_" + time.ToString("ddMMMyyyy") + "_" + _RICName.RIC;
    }

    private void btnAllocation_Click(object sender, EventArgs e)
    {
        if (_resultsOriginal == null)
        {
            RadMessageBox.Show("Table doesn't have information", "Error dialog");
            return;
        }
        // The message box is shown once CreateAllocation returns, which happens before the queued
        // CSV write finishes.
        CreateAllocation("FCC");
        RadMessageBox.Show("file was created", "dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
    }

    private void btnSYNEVEL_Click(object sender, EventArgs e)
    {
        if (_resultsOriginal == null)
        {
            RadMessageBox.Show("Table doesn't have information", "Error dialog");
            return;
        }
        CreateAllocation("SYNEVEL");
        RadMessageBox.Show("file was created", "dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
    }

    private void btnIBR_Click(object sender, EventArgs e)
    {
        if (_resultsOriginal == null)
        {
            RadMessageBox.Show("Table doesn't have information", "Error dialog");
            return;
        }
        CreateAllocation("IBR");
        RadMessageBox.Show("file was created", "dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
    }

    private void btnFullXLExport_Click(object sender, EventArgs e)
    {
        if (_resultsOriginal == null)
        {
            RadMessageBox.Show("Table doesn't have information", "Error dialog");
            return;
        }
        // Each of these four calls runs CreateNameOfFile separately, so missing input makes its
        // error message appear once per call.
        CreateAllocation("FCC");
        CreateAllocation("SYNEVEL");
        CreateAllocation("IBR");
        CreateXlsx();
        RadMessageBox.Show("files were created", "dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
    }

    /// <summary>
    /// Controls the busy state: true disables the refresh button and shows the waiting bar in
    /// front, and false reverses both. Calls from other threads are sent to the UI thread through
    /// Invoke, and any exception from Invoke is ignored.
    /// </summary>
    private void StartLoading(bool startEnd)
    {
        if (this.InvokeRequired)
        {
            try
            {
                Invoke(new Action<bool>(StartLoading), startEnd);
            }
            catch (Exception)
            {
            }
        }
        else
        {
            if (startEnd)
            {
                btnRefreshHoldings.Enabled = false;
                this.radWaitingBar1.StartWaiting();
                radWaitingBar1.Visible = true;
                radWaitingBar1.BringToFront();
            }
            else
            {
                btnRefreshHoldings.Enabled = true;
                this.radWaitingBar1.StopWaiting();
                radWaitingBar1.Visible = false;
            }

        }
    }

    private async void btnRefreshHoldings_Click(object sender, EventArgs e)
    {
        StartLoading(true);
        // The waiting bar is started before validation, so every early return must call
        // StartLoading(false) again.
        if (!DateTime.TryParse(txtCalendarRefreshHoldings.Text, out DateTime date))
        {
            RadMessageBox.Show("You didn't select Date",
                                   "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
            StartLoading(false);
            return;
        }

        List<CustodialTemplate> fullList = new List<CustodialTemplate>();
        var investors = await _talnetor.GetInvestorsInfoAsync();
        // Investors are processed 1000 at a time. For example, 2500 investors give Ceiling(2.5) =
        // 3 batches: 0–999, 1000–1999 and 2000–2499. Requests within a batch run together, and
        // each batch waits for the previous one to finish.
        int numberOfBatches = (int)Math.Ceiling((double)investors.Count / 1000);
        var start = DateTime.Now;
        try
        {
            for (int i = 0; i < numberOfBatches; i++)
            {
                await Task.WhenAll(investors.Skip(i * 1000)
                    .Take(1000)
                    .Select(data => GetPositions(data, fullList, date)));
            }
        }
        catch (Exception)
        {
            // A failed position request leaves the holdings incomplete, so nothing is saved.
            RadMessageBox.Show("Positions could not be loaded",
                                   "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
            StartLoading(false);
            return;
        }

        // An empty result saves nothing and ends the busy state here. Otherwise the bar stays on
        // until Service_SavePortfolioHoldingsCompleted calls StartLoading(false).
        if (fullList.Count > 0)
        {
            using (var stream = new MemoryStream())
            {
                try
                {
                    var xml = new System.Xml.Serialization.XmlSerializer(typeof(List<CustodialTemplate>));
                    xml.Serialize(stream, fullList);
                }
                catch (Exception)
                {

                }
                // The stream is rewound after serializing so that all of its bytes are read into
                // the buffer.
                stream.Position = 0;
                byte[] buffer = new byte[stream.Length];
                stream.Read(buffer, 0, (int)stream.Length);
                // The save is started without awaiting a result. Its completion is handled by
                // Service_SavePortfolioHoldingsCompleted.
                _service.SavePortfolioHoldingsAsync(frmMain.GInstance.UserDataBaseName, buffer);
                var end = DateTime.Now - start;
            }
        }
        else
        {
            StartLoading(false);
        }
    }




    private void Service_SavePortfolioHoldingsCompleted(object sender, SavePortfolioHoldingsCompletedEventArgs e)
    {
        // An index of -1 leaves the group and feed combos with no selection after holdings are
        // saved.
        ddlGroup.SelectedIndex = -1;
        cmbFeeds.SelectedIndex = -1;
        StartLoading(false);
    }

    /// <summary>
    /// Loads all positions for one investor from the 1900-01-01 start up to endDate and maps them
    /// to CustodialTemplate rows. Those rows are gathered in a local list and then appended to the
    /// shared list under a lock, because the calls for a whole batch run at the same time.
    /// </summary>
    private async Task GetPositions(Investor data, List<CustodialTemplate> list, DateTime endDate)
    {
        try
        {
            var positions = await _talnetor.GetPortfolioPositionsAsync(new DateTime(1900, 01, 01),
                                                    endDate,
                                                    data.Id.ToString());
            if (positions.Count > 0)
            {
                List<CustodialTemplate> inner = new List<CustodialTemplate>();
                foreach (var info in positions)
                {
                    var template = new CustodialTemplate();
                    template.Portfolio = info.InvestorCode;
                    // Apostrophes are stripped from the investor name before it is stored.
                    template.Portfolio_Name = info.InvestorName.Replace("'", "");
                    // When the investor's currency name matches a known currency, its Id is
                    // stored. Otherwise the raw currency string is kept.
                    var currency = _currencies.FirstOrDefault(x => x.Name == data.Currency);
                    if (currency != null)
                    {
                        template.Portfolio_CCY = currency.Id;
                    }
                    else
                    {
                        template.Portfolio_CCY = data.Currency;
                    }

                    template.Account_Alias = info.InvestorAccountDescription;
                    template.Account_CCY = info.CurrencySymbol;
                    template.Custodial_Account = info.InvestorAccountCode;
                    template.Custodian = info.CustodianName;
                    template.RIC = info.Symbol;
                    // A position whose symbol equals the account code is treated as cash. It is
                    // stored under RIC "CASH" with its market value as the size, while other
                    // positions use quantity.
                    if (info.Symbol == info.InvestorAccountCode)
                    {
                        template.RIC = $"CASH";
                        template.Position_Size = info.MarketValue;
                    }
                    else
                    {
                        template.Position_Size = info.Quantity;
                    }
                    template.Position_CCY = info.CurrencySymbol;
                    // Every row is stamped with the requested end date, not a date taken from the
                    // position.
                    template.Date = endDate;
                    template.Position_Cost = info.NetCostPrice;
                    inner.Add(template);
                }

                lock (list)
                {
                    list.AddRange(inner);
                }
            }
        }
        catch (Exception)
        {
            // Rethrowing makes Task.WhenAll fault, so btnRefreshHoldings_Click shows its error and
            // saves nothing.
            throw;
        }
    }

    private void txtCalendarRunOn_Search(object sender, SearchTextBox.SearchBoxEventArgs e)
    {
        using (frmCalendar calendar = new frmCalendar { SelectDay = new DateTime(2021, 7, 1) })
        {
            if (calendar.ShowDialog().IsOk())
            {
                // A selection of 1900-01-01 is treated as no day chosen, and the text box is left
                // unchanged.
                if (calendar.SelectDay == new DateTime(1900, 1, 1))
                {
                    RadMessageBox.Show("You should choose day of the calendar", "Account",
                        MessageBoxButtons.OK, RadMessageIcon.Error);
                }
                else
                {
                    // The short date is written in the current culture and read back later by
                    // DateTime.TryParse in the same culture.
                    this.txtCalendarRunOn.Text = calendar.SelectDay.Date.ToShortDateString();
                }
            }
        }
    }

    private void txtCalendarRefreshHoldings_Search(object sender, SearchTextBox.SearchBoxEventArgs e)
    {
        using (frmCalendar calendar = new frmCalendar { SelectDay = new DateTime(2021, 7, 1) })
        {
            if (calendar.ShowDialog().IsOk())
            {
                if (calendar.SelectDay == new DateTime(1900, 1, 1))
                {
                    RadMessageBox.Show("You should choose day of the calendar", "Account",
                        MessageBoxButtons.OK, RadMessageIcon.Error);
                }
                else
                {
                    // This date becomes the end date for every position request in the holdings
                    // refresh.
                    this.txtCalendarRefreshHoldings.Text = calendar.SelectDay.Date.ToShortDateString();
                }
            }
        }
    }

    private void btnExportExcel_Click(object sender, EventArgs e)
    {
        CreateXlsx();
    }


    /// <summary>
    /// Builds a name ending in "_Table_&lt;user id&gt;.xlsx" and runs ExportXlsx on the thread
    /// pool. Any exception it throws is caught here and shown as a message box.
    /// </summary>
    private async void CreateXlsx()
    {
        string fileName = CreateNameOfFile();
        if (fileName == string.Empty)
        {
            return;
        }
        fileName += $"_Table_{frmMain.GInstance.UserId}";
        fileName += ".xlsx";
        var pathFilePath = System.IO.Path.Combine(PathConstants.AllocationSuitabilityFiles, fileName);
        try
        {
            await Task.Run(() => ExportXlsx(pathFilePath));
        }
        catch (Exception ex)
        {
            RadMessageBox.Show(ex.Message);
        }
    }


    private void ExportXlsx(string fileName)
    {
        // Colons and slashes from the time are replaced because Excel does not allow them in
        // worksheet names.
        string workSheetName = "report_" + DateTime.Now.ToString();
        workSheetName = workSheetName.Replace(":", "-").Replace("/", "-");
        // ExcelPackage is bound to the target path, and package.Save writes the workbook there.
        using (var package = new ExcelPackage(new FileInfo(string.Empty + fileName)))
        {

            package.Workbook.Worksheets.Add(workSheetName);
            var workSheet = package.Workbook.Worksheets[workSheetName];
            // The positions and cashes columns are left out of the sheet. Every other grid column
            // keeps its grid order.
            List<GridViewDataColumn> columns = grdInstruments.Columns.Where(x => x.Name != _clmnPositions.Name && x.Name != _clmnCashes.Name).ToList();
            columns.RemoveAll(x => x.Name == _clmnPositions.Name || x.Name == _clmnCashes.Name);

            // Row 1 holds the headers. Operator, allocation, existing-allocation and size columns
            // get fixed titles, and all others use their grid header text.
            for (int i = 0; i < columns.Count(); i++)
            {
                if (columns[i].Name == _clmnOperatorSelect.Name)
                {
                    workSheet.Cells[1, i + 1].Value = "Operator Select";
                }
                else if (columns[i].Name == _clmnOperator.Name)
                {
                    workSheet.Cells[1, i + 1].Value = "Operator";
                }
                else if (columns[i].Name == _clmnOperatorPrice.Name)
                {
                    workSheet.Cells[1, i + 1].Value = "Operator Price";
                }
                else if (columns[i].Name == _clmnCheckbox1.Name)
                {
                    workSheet.Cells[1, i + 1].Value = "Alloc Select";
                }
                else if (columns[i].Name == _clmnDecimal1.Name)
                {
                    workSheet.Cells[1, i + 1].Value = "Alloc";

                }
                else if (columns[i].Name == _clmnExistingAllocSelect.Name)
                {
                    workSheet.Cells[1, i + 1].Value = "Existing Alloc Select";
                }
                else if (columns[i].Name == _clmnExistingAlloc.Name)
                {
                    workSheet.Cells[1, i + 1].Value = "Existing Alloc";
                }
                else if (columns[i].Name == _clmnSizeSelect.Name)
                {
                    workSheet.Cells[1, i + 1].Value = "Adj Method Select";
                }
                else if (columns[i].Name == _clmnSize.Name)
                {
                    workSheet.Cells[1, i + 1].Value = "Adj Method";

                }
                else
                {
                    workSheet.Cells[1, i + 1].Value = columns[i].HeaderText;
                }
            }

            // Data rows start at row 2 and are written to fixed columns 1 to 28 in this order. The
            // headers above line up only while the remaining grid columns follow the same order.
            for (int i = 0; i < _results.Count; i++)
            {

                workSheet.Cells[i + 2, 1].Value = _results[i].PortfolioCode;
                workSheet.Cells[i + 2, 2].Value = _results[i].PortfolioName;
                workSheet.Cells[i + 2, 3].Value = _results[i].PortfolioCCY;
                workSheet.Cells[i + 2, 4].Value = _results[i].AccountAlias;
                workSheet.Cells[i + 2, 5].Value = _results[i].AccountCCY;
                workSheet.Cells[i + 2, 6].Value = _results[i].CustodialAccount;
                workSheet.Cells[i + 2, 7].Value = _results[i].Custodian;
                workSheet.Cells[i + 2, 8].Value = _results[i].AccountValue;
                workSheet.Cells[i + 2, 9].Value = _results[i].AccountCash;
                workSheet.Cells[i + 2, 10].Value = _results[i].PortfolioValue;
                workSheet.Cells[i + 2, 11].Value = _results[i].PortfolioCash;
                workSheet.Cells[i + 2, 12].Value = _results[i].OperatorSelect;
                workSheet.Cells[i + 2, 13].Value = _results[i].Operator;
                workSheet.Cells[i + 2, 14].Value = _results[i].OperatorPrice;
                workSheet.Cells[i + 2, 15].Value = _results[i].TranslatedValue;
                workSheet.Cells[i + 2, 16].Value = _results[i].TranslatedCash;
                workSheet.Cells[i + 2, 17].Value = _results[i].CheckBox1;
                workSheet.Cells[i + 2, 18].Value = _results[i].Decimal1;
                workSheet.Cells[i + 2, 19].Value = _results[i].Amount1;
                workSheet.Cells[i + 2, 20].Value = _results[i].Units1;
                workSheet.Cells[i + 2, 21].Value = _results[i].ExistingAllocSelect;
                workSheet.Cells[i + 2, 22].Value = _results[i].ExistingAlloc;
                workSheet.Cells[i + 2, 23].Value = _results[i].Needed;
                workSheet.Cells[i + 2, 24].Value = _results[i].SizeSelect;
                workSheet.Cells[i + 2, 25].Value = _results[i].Size;
                workSheet.Cells[i + 2, 26].Value = _results[i].AdjSize;
                workSheet.Cells[i + 2, 27].Value = _results[i].ActualAlloc;
                workSheet.Cells[i + 2, 28].Value = _results[i].AccountSettle;
            }
            package.Save();
        }
    }

    /// <summary>
    /// Writes one CSV row per account that has a settle alias and belongs to the given custodian.
    /// Each row holds the portfolio name, alias, custodial account, currency and adjusted size.
    /// </summary>
    private void ExportScv(string fileName, string custodian)
    {
        List<AccountCSV> result = new List<AccountCSV>();
        if (_resultsGroup != null)
        {
            // For grouped results, the custodian filter is applied to the matching original
            // account, not to the row. A row with no match is skipped.
            foreach (var row in _results.Where(x => !string.IsNullOrEmpty(x.AccountSettle)))
            {
                AccountCSV csvRow = new AccountCSV();
                var originalAccount = _resultsOriginal.AsParallel().FirstOrDefault(x => x.AccountAlias == row.AccountSettle && x.Custodian == custodian);
                if (originalAccount == null)
                {
                    continue;
                }
                csvRow.PortfolioName = originalAccount?.PortfolioName;
                csvRow.AccountAlias = originalAccount?.AccountAlias;
                csvRow.CustodialAccount = originalAccount?.CustodialAccount;
                csvRow.CCY = originalAccount?.AccountCCY;
                // AdjSize is nullable, and .Value throws for a row without one, so every exported
                // row needs an adjusted size.
                csvRow.Size = row.AdjSize.Value;
                result.Add(csvRow);
            }
        }
        else
        {
            // Without groups, the custodian filter is applied to each row's own Custodian.
            foreach (var row in _results.Where(x => !string.IsNullOrWhiteSpace(x.AccountSettle) && x.Custodian == custodian))
            {
                result.Add(new AccountCSV()
                {
                    AccountAlias = row.AccountAlias,
                    CustodialAccount = row.CustodialAccount,
                    Size = row.AdjSize.Value,
                    CCY = row.AccountCCY,
                    PortfolioName = row.PortfolioName,
                });
            }
        }

        // Invariant culture keeps decimals written with '.', so they cannot clash with the comma
        // delimiter on machines that use a comma decimal separator.
        var config = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture)
        {
            Delimiter = ","
        };
        // StreamWriter creates the file or overwrites an existing one with the same name.
        using (var writer = new StreamWriter(fileName))
        using (var csvWriter = new CsvWriter(writer, config))
        {
            // CsvHelper writes a header row taken from the AccountCSV properties, followed by one
            // line per record.
            csvWriter.WriteRecords(result);
        }
    }




}
