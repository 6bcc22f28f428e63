/*
 * Finds symbols by name, drives the tree search, and runs the download, scheduling and Talnetor
 * price buttons for the symbols tree panel. Lookups and searches query InstrumentPanelDB with SQL
 * when it is open and otherwise walk the nodes of trvPortfolios, and both paths keep only symbols
 * belonging to DataProviderName when that is set. Search runs on a background thread between
 * BeginTreeUpdateDelegate and EndTreeUpdateDelegate, with EnableSearch locking the inputs. The
 * download and Talnetor buttons act on the checked symbols from
 * GetCheckedStructuredSymbolsSymbols. Their work runs in BackgroundWorker handlers that report
 * through ctlProgressBar1 or ctlProgressBar2, and the DownloadingData flag blocks overlapping
 * downloads.
 */
using CommonObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CutomUI;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using M4.Data_Feed;

using Newtonsoft.Json;
using M4.Forms.Data_input_forms;
using System.Drawing.Drawing2D;
using M4.Trading.Forms;
using M4.M4Components.Symbols_Panel.Helpers;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    public partial class ctlSymbolsTreePanel : UserControl
    {
        #region Definitions

        /// <summary>
        /// Wraps a non-blank instrument name in parentheses after a run of padding spaces, so
        /// "Euro" becomes the spaces followed by "(Euro)". Null, empty or whitespace input gives an
        /// empty string, so the caller can append the result unconditionally.
        /// </summary>
        private string FormatToolTipToFullInstrumentName(string tooltip)
        {
            //Adding more spaces because the client request more space between symbol name and the instrument name
            if (!string.IsNullOrWhiteSpace(tooltip))
                return "       (" + tooltip + ")";
            return "";
        }

        #endregion

        #region Functions

        #region Event Handlers
        void btnWatchSymbols_Click(object sender, EventArgs e)
        {
            // Watch requests are dropped while a download runs, and a null callback is skipped
            // through the null-conditional call.
            if (!DownloadingData) _btnWatchSymbolsClick?.Invoke(this);
        }

        #endregion

        #region Symbol search

        public StructuredSymbol FindSymbol(string symbol, bool includeStructure = false)
        {
            StructuredSymbol found = null;
            if (InstrumentPanelDB != null)
            {
                // Only the type goes into the SQL text through Format, as a number; the
                // user-supplied name stays a parameter.
                string sqlsentence = string.Format("select * from InstrumentPanelEntities where Name Like @p0 AND Type = {0}", (int)InstrumentPanelEntityType.ExchangeSymbol);
                foreach (InstrumentPanelEntity entity in InstrumentPanelDB.Entities.SqlQuery(sqlsentence, symbol))
                {
                    //Check if the symbol data provider is the same as the selected. Empty value found on class ItemMetaData
                    bool dataProviderfilter = string.IsNullOrWhiteSpace(DataProviderName);
                    if (!dataProviderfilter)
                    {
                        //Looking for the parent Data Provider
                        var parent = entity.Parent;
                        // Climbs the parent chain until it reaches a node flagged DataProvider, a
                        // node whose name ends with the selected provider, or the root. For
                        // example, with provider "FXCM" and parents "Forex" then "Feed FXCM", the
                        // climb stops at the second one and the symbol is accepted.
                        while (parent != null && !parent.Type.HasBitFlag(InstrumentPanelEntityType.DataProvider) && !parent.Name.EndsWith(DataProviderName))
                            parent = parent.Parent;
                        // Stopping on a DataProvider node whose name doesn't end with the selected
                        // provider rejects the symbol, and so does running off the root.
                        dataProviderfilter = parent != null && parent.Name.EndsWith(DataProviderName);
                    }
                    if (dataProviderfilter)
                    {
                        // Entity.Data holds the symbol as JSON; a row that deserializes to null is
                        // skipped and the search goes on to the next row.
                        var managersymbol = JsonConvert.DeserializeObject<ManagerSymbol>(entity.Data);
                        if (managersymbol != null)
                        {
                            var path = string.Empty;
                            if (includeStructure)
                                path = entity.Parent.Parent.Name + "/" + entity.Parent.Name;
                            found = new StructuredSymbol(path, managersymbol, string.Empty, entity.ToolTip);
                            // Only the first accepted row is returned, so the query's row order
                            // decides between several matches.
                            break;
                        }
                    }
                }
            }
            else
            {

                foreach (ExNodeMetaData node in GetSymbolsNodes(trvPortfolios.Nodes))
                {
                    // NotFormattedText is the node text before any display formatting such as the
                    // appended instrument name, so the match runs on the bare symbol.
                    if (node.NotFormattedText.Equals(symbol, StringComparison.OrdinalIgnoreCase))
                    {
                        var managersymbol = node.Tag as ManagerSymbol;
                        if (managersymbol != null)
                        {
                            if (!string.IsNullOrWhiteSpace(DataProviderName))
                            {
                                var psymbol = managersymbol.Source as PortfolioSymbol;
                                // In the tree path the provider must be equal exactly, not just a
                                // suffix as in the database path, and the node must come from a
                                // PortfolioSymbol.
                                if (psymbol == null || psymbol.ProviderName != DataProviderName)
                                    continue;
                            }
                            found = new StructuredSymbol("", managersymbol, string.Empty, node.ToolTipText);
                            break;
                        }
                    }
                }
            }


            //Garbage collect to avoid memory issues
            GC.Collect();
            // Null means nothing matched under the current provider filter.
            return found;
        }

        /// <summary>
        /// Returns every matching symbol for a batch of names in one query, using the same provider
        /// filter as FindSymbol, and the order follows the query or the tree rather than the input
        /// array. An empty array gives an empty list without querying the database.
        /// </summary>
        public List<StructuredSymbol> FindSymbols(string[] symbols)
        {
            List<StructuredSymbol> found = new List<StructuredSymbol>();
            if (InstrumentPanelDB != null)
            {
                if (symbols.Length > 0)
                {
                    // Builds one placeholder per name, so {"A","B","C"} becomes "@p0,@p1,@p2",
                    // which lines up with the object array passed as the query's parameters.
                    string final_list = string.Join(",", symbols.Select((s, index) => "@p" + index));

                    string sqlsentence = string.Format("select * from InstrumentPanelEntities where Name IN ({0}) AND Type = {1}", final_list, (int)InstrumentPanelEntityType.ExchangeSymbol);
                    foreach (InstrumentPanelEntity entity in InstrumentPanelDB.Entities.SqlQuery(sqlsentence, symbols.Cast<object>().ToArray()))
                    {
                        //Check if the symbol data provider is the same as the selected. Empty value found on class ItemMetaData
                        bool dataProviderfilter = string.IsNullOrWhiteSpace(DataProviderName);
                        if (!dataProviderfilter)
                        {
                            //Looking for the parent Data Provider
                            var parent = entity.Parent;
                            while (parent != null && !parent.Type.HasBitFlag(InstrumentPanelEntityType.DataProvider) && !parent.Name.EndsWith(DataProviderName))
                                parent = parent.Parent;
                            dataProviderfilter = parent != null && parent.Name.EndsWith(DataProviderName);
                        }
                        if (dataProviderfilter)
                        {
                            var managersymbol = JsonConvert.DeserializeObject<ManagerSymbol>(entity.Data);
                            if (managersymbol != null)
                            {
                                // Results here never carry a structure path, unlike FindSymbol
                                // with includeStructure.
                                found.Add(new StructuredSymbol(string.Empty, managersymbol, string.Empty, entity.ToolTip));
                            }

                        }
                    }
                }
            }
            else
            {
                // Each node is checked against every requested name. A name repeated in the input
                // adds the same node once per repeat, and the continue below moves on to the next
                // name, not the next node.
                foreach (ExNodeMetaData node in GetSymbolsNodes(trvPortfolios.Nodes))
                {
                    foreach (string symbol in symbols)
                    {
                        if (node.NotFormattedText.Equals(symbol, StringComparison.OrdinalIgnoreCase))
                        {
                            var managersymbol = node.Tag as ManagerSymbol;
                            if (managersymbol != null)
                            {
                                if (!string.IsNullOrWhiteSpace(DataProviderName))
                                {
                                    var psymbol = managersymbol.Source as PortfolioSymbol;
                                    if (psymbol == null || psymbol.ProviderName != DataProviderName)
                                        continue;
                                }
                                found.Add(new StructuredSymbol("", managersymbol, string.Empty, node.ToolTipText));
                            }
                        }
                    }
                }
            }
            //Garbage collect to avoid memory issues
            GC.Collect();
            return found;
        }
        #endregion

        #region User controls events


        /// <summary>
        /// Inputs are locked before the background search starts so a second search can't overlap,
        /// and SearchForSymbols unlocks them in its finally.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            EnableSearch(false);
            ThreadManager.Manager.StartNewBackgroundThread(new ThreadStart(SearchForSymbols), new TimeSpan());
        }

        /// <summary>
        /// Marks every matching symbol so that its parent nodes open, or clears search mode when
        /// the text is blank. The database and the tree are both searched, so a symbol found in
        /// either gets expanded. The tree update bracket and re-enabling the inputs happen in
        /// finally, so they run even if a query throws.
        /// </summary>
        private void SearchForSymbols()
        {
            try
            {
                BeginTreeUpdateDelegate();
                if (!string.IsNullOrWhiteSpace(SearchText))
                {
                    // The combo's item order must match the SearchMode values, because the
                    // selected index is cast straight to the enum.
                    var mode = (SearchMode)cmbSearchMode.SelectedIndex;
                    IsSearch = true;
                    Search?.Invoke(true);
                    if (InstrumentPanelDB != null)
                    {
                        string comparison = string.Empty;
                        switch (mode)
                        {
                            case SearchMode.Exact:
                                comparison = SearchText;
                                break;
                            default:
                                // Any mode other than Exact becomes a contains-match: "EUR" turns
                                // into "%EUR%". Exact sends the text unchanged, so any wildcards
                                // typed in it still apply.
                                comparison = "%" + SearchText + "%";
                                break;
                        }
                        var sqlsentence = string.Format("select * from InstrumentPanelEntities where Name Like @p0 AND Type = {0}", (int)InstrumentPanelEntityType.ExchangeSymbol);
                        foreach (InstrumentPanelEntity entity in InstrumentPanelDB.Entities.SqlQuery(sqlsentence, comparison))
                        {
                            //Check if the symbol data provider is the same as the selected. Empty value found on class ItemMetaData
                            bool dataProviderfilter = string.IsNullOrWhiteSpace(DataProviderName);
                            if (!dataProviderfilter)
                            {
                                //Looking for the parent Data Provider
                                var parent = entity.Parent;
                                while (parent != null && !parent.Type.HasBitFlag(InstrumentPanelEntityType.DataProvider) && !parent.Name.EndsWith(DataProviderName))
                                    parent = parent.Parent;
                                dataProviderfilter = parent != null && parent.Name.EndsWith(DataProviderName);
                            }
                            if (dataProviderfilter)
                            {
                                // BuildExpandHierarchy is given this panel's Id, so the expansion
                                // is recorded for this panel only.
                                entity.BuildExpandHierarchy(this.Id);
                            }
                        }
                    }

                    foreach (ExNodeMetaData node in GetSymbolsNodes(trvPortfolios.Nodes))
                    {
                        var managersymbol = node.Tag as ManagerSymbol;
                        if (managersymbol == null)
                            continue;
                        if (managersymbol.Source != null)
                        {
                            var psymbol = managersymbol.Source as PortfolioSymbol;
                            // A node whose Source is not a PortfolioSymbol is skipped, while a
                            // node with a null Source passes on to the name test. A provider
                            // mismatch also skips it when a provider is selected.
                            if (psymbol == null || !string.IsNullOrWhiteSpace(DataProviderName) && psymbol.ProviderName != DataProviderName)
                                continue;
                        }
                        //Check if the symbol data provider is the same as the selected. Empty value found on class ItemMetaData
                        bool dataProviderfilter = string.IsNullOrWhiteSpace(DataProviderName);

                        // Both sides are lowercased, so the tree match ignores case in both modes.
                        string searchName = node.NotFormattedText.ToLower();
                        if (mode == SearchMode.Exact)
                            dataProviderfilter = searchName == SearchText.ToLower();
                        else
                            dataProviderfilter = searchName.Contains(SearchText.ToLower());

                        //Locate node with instructed symbol and then open all parent nodes (expand) to see and get the result
                        if (dataProviderfilter)
                        {
                            node.BuildExpandHierarchy(this.Id);
                        }
                    }

                    //Garbage collect to avoid memory issues
                    GC.Collect();
                }
                else
                {
                    IsSearch = false;
                    // A blank search tells listeners through Search(false) that search mode is
                    // over.
                    Search?.Invoke(false);
                }

            }
            finally
            {
                EndTreeUpdateDelegate();
                EnableSearch(true);
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it re-enters itself through Invoke, and
        /// any exception from that call is ignored, so the controls are left as they are in that
        /// case.
        /// </summary>
        private void EnableSearch(bool enable)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<bool>(EnableSearch), enable);
                }
                catch (Exception)
                {

                }
            }
            else
            {
                btnSearch.Enabled = enable;
                txtSearch.ReadOnly = !enable;
                trvPortfolios.Enabled = enable;
                numFontSize.ReadOnly = !enable;
                chbShowFullInstrName.ReadOnly = !enable;
                // The wait cursor shows for as long as the inputs are locked.
                Cursor = enable ? Cursors.Default : Cursors.WaitCursor;
            }
        }

        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            // The tree and the directory font are rebuilt at the new size, keeping each font's own
            // family and style.
            float fontsize = (float)numFontSize.Value;
            trvPortfolios.Font = new Font(trvPortfolios.Font.FontFamily, fontsize, trvPortfolios.Font.Style);
            this.DirectoryFont = new Font(this.DirectoryFont.FontFamily, fontsize, this.DirectoryFont.Style);
        }

        #region Updating symbols to server
        /// <summary>
        /// Set at the start of a download's background work and cleared in its finally.
        /// btnDownload_Click and btnWatchSymbols_Click check it to refuse new work.
        /// </summary>
        private bool DownloadingData { get; set; }
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Downloads are only offered when _showDownloaded is set; otherwise the click does
            // nothing.
            if (!_showDownloaded) return;
            if (DownloadingData)
            {
                RadMessageBox.Show("Already downloading, please wait until it finish.");
                return;
            }

            List<StructuredSymbol> symbols = GetCheckedStructuredSymbolsSymbols();
            //Check if symbols selected
            if (symbols.Count <= 0)
            {
                RadMessageBox.Show("No symbols selected!");
                return;
            }

            // Only tick-period symbols from the FXCM provider trigger this warning, and answering
            // No cancels the whole download.
            if (symbols.Any(s =>
                       {
                           var ps = s.Source as PortfolioSymbol;
                           return ps != null && ps.TimePeriod == TimePeriod.Tick && ps.ProviderName == "FXCM";
                       })
                && RadMessageBox.Show("The FXCM data is delivered as packs of 600 data points per inquiry. " +
                                      "Entire tick and minute histories can take more than 1 hour to download per symbol. " +
                                      "Proceed?", "Warning", MessageBoxButtons.YesNo, RadMessageIcon.Exclamation) ==
                   DialogResult.No)
                return;

            //Clear checked and expanded nodes
            ClearCheckedExpandedNodes(true, false);

            // The checked symbols were captured before the nodes were cleared, so the worker still
            // has its list.
            var worker = new BackgroundWorker {WorkerReportsProgress = true};

            // The handler is async, so DoWork returns to the worker at the first await and the
            // rest of the loop goes on as continuations. DownloadingData, not the worker's
            // completion, marks when the download is really over.
            worker.DoWork += async (o, args) =>
                             {
                                 DownloadingData = true;

                                 //Initialize progress bar
                                 ctlProgressBar1.SetStepsCount(symbols.Count);

                                 try
                                 {
                                     //sending symbols
                                     foreach (StructuredSymbol structuredsymbol in symbols)
                                     {
                                         // Each symbol has its own try, so a failed symbol is
                                         // logged and the progress bar still advances to the next
                                         // one.
                                         try
                                         {
                                             ctlProgressBar1.SetText(structuredsymbol.FullPath + "\\" +
                                                                     structuredsymbol.Name);
                                             var psymbol = structuredsymbol.Source as PortfolioSymbol;
                                             await feedsDataDownloader.DownloadDataForSymbol(psymbol, ctlProgressBar1);
                                         }
                                         catch (Exception ex)
                                         {
                                             frmMain.GInstance.WriteOutput(ex);
                                         }
                                         ctlProgressBar1.GoToNextStep();
                                     }
                                 }
                                 catch (Exception ex)
                                 {
                                     frmMain.GInstance.WriteOutput(ex);
                                 }
                                 finally
                                 {
                                     DownloadingData = false;
                                     // The progress bar is reset even when the outer loop fails.
                                     ctlProgressBar1.Reset();
                                 }
                             };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Hands the checked symbols to the scheduler as a SymbolsDownload task rather than
        /// downloading now.
        /// </summary>
        private void btnScheduleDownload_Click(object sender, EventArgs e)
        {
            List<StructuredSymbol> symbols = GetCheckedStructuredSymbolsSymbols();
            if (symbols.Count <= 0)
            {
                RadMessageBox.Show("No symbols selected!");
                return;
            }

            var finfo = symbols[0].Source as PortfolioSymbol;
            // The timeframe shown in the schedule dialog comes from the first checked symbol's
            // period, with an interval of 1.
            var info = new TimeFrame(1, finfo.TimePeriod.ToManagerPeriodicity());

            var schedulesetup = new frmScheduleSetup(info, null);
            schedulesetup.ShowDialog();

            //Check if there is an scheduler event
            if (schedulesetup.Result != null)
            {
                // The whole list of checked symbols goes in as ItemData, so the scheduled task
                // runs over these same symbols.
                SchedulerEventInfo schinfo = new SchedulerEventInfo
                                             {
                                                 ComponentType = ComponentType.SymbolsDownload,
                                                 ItemName = "Instruments",
                                                 ItemData = symbols,
                                                 ScheduleInfo = schedulesetup.Result
                                             };

                frmMain.GInstance.AddTaskToScheduler(schinfo);

                // Checked nodes are cleared only once a schedule is created; a cancelled dialog
                // keeps the selection.
                ClearCheckedExpandedNodes(true, false);
            }
        }
        #endregion


        #region Tool tip test
        private void trvPortfolios_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
        }

        #endregion

        protected override Point ScrollToControl(Control activeControl)
        {
            // Keeps the scroll position when having control out of focus
            return Point.Empty;
        }
        /// <summary>
        /// Cleanup runs only when disposing and components exist. It unhooks the static
        /// frmLocalData events and the main form's events so they no longer keep this control
        /// alive, then frees the tree and the database context.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (this.components != null)
                {
                    try
                    {
                        frmLocalData.LocalDataChanged -= OnLocalDataChanged;
                        frmLocalData.LocalDataFolderChanged -= OnLocalDataFolderChanged;
                        frmLocalData.LocalDataCompositeChanged -= OnLocalDataCompositeChanged;
                        try
                        {
                            // Unhooking from the main form has its own catch, so a failure there
                            // still lets the tree and the database be freed.
                            frmMain.GInstance.CustomPortfoliosChanged -= OnCustomPortfoliosChanged;
                            frmMain.GInstance.DownloadedPortfoliosChanged -= OnDownloadedPortfoliosChanged;
                        }
                        catch (Exception)
                        {
                        }
                        _expandedNodes = null;
                        _btnWatchSymbolsClick = null;

                        trvPortfolios.Nodes.Clear();
                        trvPortfolios.Dispose();
                        trvPortfolios = null;

                        // The context is disposed and set to null, so FindSymbol and the search
                        // switch to the tree path after this.
                        if (InstrumentPanelDB != null)
                            InstrumentPanelDB.Dispose();
                        InstrumentPanelDB = null;
                    }
                    catch (Exception e)
                    {
                    }
                    this.components.Dispose();
                }
            base.Dispose(disposing);
        }

        ~ctlSymbolsTreePanel()
        {
            // From the finalizer, disposing is false, so only base.Dispose runs.
            Dispose(false);
        }
        #endregion
        #endregion

        #region Talnetor
        /// <summary>
        /// Uploads the local close price of each checked symbol to Talnetor, one day at a time over
        /// the date range. Nothing happens if either date box doesn't parse or Talnetor isn't
        /// connected. Each symbol needs an STrader name, and missing ones are listed and stop the
        /// upload.
        /// </summary>
        private async void btnTalnetorDownload_Click(object sender, EventArgs e)
        {
            DateTime initialDate, finalDate;
            if (!DateTime.TryParse(txtInitialDate.Text, out initialDate) || !DateTime.TryParse(txtFinalDate.Text, out finalDate))
                return;
            // The start time is kept as text and parsed back at the end to work out the elapsed
            // time.
            var startTime = DateTime.Now.ToString();
            var talnetor = frmMain.GInstance.TalnetorApi;
            if (talnetor != null && talnetor.IsConnected)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;

                List<StructuredSymbol> symbols = GetCheckedStructuredSymbolsSymbols();
                string allSymbolsNames = "";
                foreach (var x in symbols)
                    if (string.IsNullOrWhiteSpace((x.Source as PortfolioSymbol).STraderName))
                        allSymbolsNames = allSymbolsNames + ", " + x.Name;
                if (!string.IsNullOrWhiteSpace(allSymbolsNames))
                {
                    // The names were joined with a leading ", ", so ", AAA, BBB" becomes "AAA,
                    // BBB".
                    allSymbolsNames = allSymbolsNames.Substring(1).Trim();
                    RadMessageBox.Show(allSymbolsNames + " don't have Strader name", "Quote List", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                    return;
                }
                // The schedule button stays disabled after this; nothing in this handler turns it
                // back on.
                btnScheduleDownload.Enabled = false;
                worker.DoWork += async (o, args) =>
                  {
                    // Days counts whole days, so the final date is not included: a range from day
                    // 1 to day 4 gives i = 0, 1, 2 and uploads days 1 to 3.
                    for (int i = 0; i < (finalDate - initialDate).Days; i++)
                      {
                          string allSymbolsText = "";
                          try
                          {
                              var date = initialDate.AddDays(i);
                              // The step count is reset each day to the days still left; at i = 0
                              // in that range it is 3.
                              ctlProgressBar2.SetStepsCount((int)((finalDate - date).TotalDays));
                              ctlProgressBar2.SetText($"Processing... {date.ToShortDateString()}");
                              var tasks = new List<Task>();
                              foreach (StructuredSymbol symbol in symbols)
                              {
                                  var symbolText = (symbol.Source as PortfolioSymbol).STraderName;
                                  // An STrader name takes part once a date. The match is a
                                  // substring test, so a name contained in an earlier one is
                                  // skipped.
                                  if (allSymbolsText.Contains(symbolText))
                                      continue;
                                  allSymbolsText = allSymbolsText + ", " + symbolText;
                                  // History is loaded again for every symbol on every date, and
                                  // the bar is matched by exact TradeDate equality, time part
                                  // included.
                                  var history = await _dataManager.GetHistory(symbol);
                                  var data = history.FirstOrDefault(d => d.TradeDate == date);
                                  if (data != null)
                                        tasks.Add(Test(data, talnetor, symbol));
                                  else
                                        ctlProgressBar2.GoToNextStep();
                              }
                              // All uploads for one date finish before the next date starts.
                              await Task.WhenAll(tasks);
                          }
                          catch (Exception ex)
                          {
                              // A failure on one date advances the bar one step and the loop goes
                              // on to the next date.
                              ctlProgressBar2.GoToNextStep();
                          }
                      }
                    // The division is on whole numbers, so the result is in truncated seconds:
                    // 25,000,000 ticks give 2,500 ms and then 2.
                    double elapsedSeconds = (DateTime.Now.Ticks - DateTime.Parse(startTime).Ticks) / TimeSpan.TicksPerMillisecond / 1000;
                    rtfOutput.Text = elapsedSeconds.ToString();
                };
                worker.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Builds an asset price from one bar, with the bar's date, the symbol's STrader name and
        /// the close price, posts it to Talnetor, and then advances ctlProgressBar2 by one step.
        /// </summary>
        private async Task Test(BarData data, Data_Feed.Talnetor.TalnetorApi talnetor, StructuredSymbol symbol)
        {
            Talnetor.Api.Models.AssetPrice price = new Talnetor.Api.Models.AssetPrice();
            price.Date = data.TradeDate;
            price.Symbol = symbol.StraderName;
            price.Price = data.ClosePrice;
            await talnetor.CreateAssetPriceAsync(price);
            ctlProgressBar2.GoToNextStep();
        }
        /// <summary>
        /// Sends the date as an ISO 8601 round-trip string with the "o" format. The date must have
        /// a value, since Value is read without a check.
        /// </summary>
        private async Task DeleteAssetPrice(string assetId, DateTime? date, Data_Feed.Talnetor.TalnetorApi talnetor)
        {
            var iso = date.Value.ToString("o");
            await talnetor.DeleteAssetPriceAsync(assetId, iso);
            ctlProgressBar2.GoToNextStep();
        }
        /// <summary>
        /// Creates the Talnetor price for one bar only if none exists yet for that symbol on that
        /// date, so prices that are already there are not posted again. Both the lookup and the
        /// create are retried once after a TaskCanceledException; a second failure is not caught
        /// here.
        /// </summary>
        private async void method(Data_Feed.Talnetor.TalnetorApi talnetor, BarData data, StructuredSymbol symbol)
        {
            List< Talnetor.Api.Models.AssetPrice> assetPrice = null;
            try
            {
                assetPrice = await talnetor.GetAssetPrices(data.TradeDate, data.TradeDate, symbol.StraderName);
            }
            catch (TaskCanceledException e)
            {
                assetPrice = await talnetor.GetAssetPrices(data.TradeDate, data.TradeDate, symbol.StraderName);
            }
            if (assetPrice == null || assetPrice.Count == 0)
            {
                Talnetor.Api.Models.AssetPrice price = new Talnetor.Api.Models.AssetPrice();
                price.Date = data.TradeDate;
                price.Symbol = symbol.StraderName;
                price.Price = data.ClosePrice;
                try
                {
                    await talnetor.CreateAssetPriceAsync(price);
                }
                catch (TaskCanceledException e)
                {
                    await talnetor.CreateAssetPriceAsync(price);
                }
            }
        }

        private void btnUploadmissingPricesDialog_Click(object sender, EventArgs e)
        {
            // The dialog is shown modally and disposed when it closes.
            using (var dud = new UploadMissingPricesDialog())
                dud.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Opens a calendar starting on the typed date and writes the chosen day back as a short
        /// date string.
        /// </summary>
        private void txtInitialDate_Search(object sender, SearchTextBox.SearchBoxEventArgs e)
        {
            using (var d = new frmCalendar())
            {
                // Text that is not a date leaves the calendar on its own day.
                if (DateTime.TryParse(txtInitialDate.Text, out DateTime selectDay))
                    d.SelectDay = selectDay;
                if (d.ShowDialog().IsOk())
                {
                    // The calendar's fixed default day counts as no selection, so the text box is
                    // left unchanged and an error is shown.
                    if (d.SelectDay != new DateTime(1900, 01, 01))
                        txtInitialDate.Text = d.SelectDay.Date.ToShortDateString();
                    else
                        RadMessageBox.Show("You should choose day of the calendar", "Account", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// Same as txtInitialDate_Search, but for the final date box.
        /// </summary>
        private void txtFinalDate_Search(object sender, SearchTextBox.SearchBoxEventArgs e)
        {
            using (var d = new frmCalendar())
            {
                if (DateTime.TryParse(txtFinalDate.Text, out DateTime selectDay))
                    d.SelectDay = selectDay;
                if (d.ShowDialog().IsOk())
                {
                    if (d.SelectDay != new DateTime(1900, 01, 01))
                        txtFinalDate.Text = d.SelectDay.Date.ToShortDateString();
                    else
                        RadMessageBox.Show("You should choose day of the calendar", "Account", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// Builds a table of the last date held locally and the last date on Talnetor for each
        /// checked symbol, then shows it in a modal dialog. Nothing happens if Talnetor is not
        /// connected, and a symbol without an STrader name stops the whole table.
        /// </summary>
        private async void btnShowTableWithDates_Click(object sender, EventArgs e)
        {
            var talnetor = frmMain.GInstance.TalnetorApi;
            if (talnetor == null || !talnetor.IsConnected)
                return;
            var datesList = new BindingList<LocalAndTalnetorDate>();
            string allSymbolsNames = "";
            List<StructuredSymbol> symbols = GetCheckedStructuredSymbolsSymbols();
            foreach (var x in symbols)
                if (string.IsNullOrWhiteSpace((x.Source as PortfolioSymbol).STraderName))
                    allSymbolsNames = allSymbolsNames + ", " + x.Name;
            if (!string.IsNullOrWhiteSpace(allSymbolsNames))
            {
                allSymbolsNames = allSymbolsNames.Substring(1).Trim();
                RadMessageBox.Show(allSymbolsNames + " don't have Strader name", "Quote List", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                return;
            }
            btnScheduleDownload.Enabled = false;
            string allSymbolsText = "";
            foreach (StructuredSymbol symbol in symbols)
            {
                LocalAndTalnetorDate localAndTalnetorDate = new LocalAndTalnetorDate();
                allSymbolsText = allSymbolsText + ", " + symbol.Name;
                var ps = symbol.Source as PortfolioSymbol;
                // If no asset exists for the STrader name, the Talnetor column shows "-" and no
                // price query is made.
                var assetIdList = await talnetor.GetAssets(ps.STraderName);
                if (assetIdList == null || assetIdList.Count == 0)
                    localAndTalnetorDate.Talnetor = "-";
                else 
                {
                    // Asks for every price from the earliest date up to now and takes the last
                    // entry in the returned list as the latest date.
                    var assetPrice = await talnetor.GetAssetPrices(DateTime.MinValue, DateTime.Now, symbol.StraderName);
                    if (assetPrice.Count > 0)
                        localAndTalnetorDate.Talnetor = assetPrice.Last().Date.Value.ToShortDateString();
                    else
                        localAndTalnetorDate.Talnetor = "-";
                }
                var history = await _dataManager.GetHistory(symbol);
                if (history == null || history.Count == 0)
                    localAndTalnetorDate.Local = "-";
                else
                    localAndTalnetorDate.Local = history.LastOrDefault().TradeDate.ToShortDateString();
                localAndTalnetorDate.Symbol = ps.STraderName;
                datesList.Add(localAndTalnetorDate);
            }
            using (var dud = new LastSymbolDatesForData(datesList))
                dud.ShowDialog();
        }

        private async void btnDeleteData_Click(object sender, EventArgs e)
        {
            List<StructuredSymbol> symbols = GetCheckedStructuredSymbolsSymbols();
            // The confirmation is asked even when nothing is checked; in that case the loop below
            // has nothing to do.
            if (RadMessageBox.Show("Do you want to delete the local data of these symbols?", "Question dialog", MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Question)
                != DialogResult.Yes)
                return;
            foreach (StructuredSymbol symbol in symbols)
            {
                var source = symbol.Source;
                if (source is PortfolioSymbol downloaded && !string.IsNullOrWhiteSpace(downloaded.FilePath))
                {
                    // The downloaded file is loaded first to find its bars file, and both files
                    // are deleted only if that load returns data. A null result leaves both files
                    // in place.
                    var data = await FeedsDataDownloader.LoadDownloadedData(downloaded.FilePath);
                    if (data != null)
                    {
                        File.Delete(downloaded.FilePath);
                        File.Delete(data.BarsFile);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes Talnetor prices for the checked symbols, one day at a time over the date range,
        /// but only for days that have a local bar. It has the same date, connection and
        /// STrader-name checks as the upload. Unlike the upload loop, there is no per-date catch,
        /// so an exception ends the remaining dates.
        /// </summary>
        private void btnDeleteDataOnTalnetor_Click(object sender, EventArgs e)
        {
            if(!DateTime.TryParse(txtInitialDate.Text, out var initialDate) || !DateTime.TryParse(txtFinalDate.Text, out var finalDate))
                return;
            if (RadMessageBox.Show(
                    "Do you want to delete these symbols of the Talnetor?",
                    "Question dialog",
                    MessageBoxButtons.YesNo,
                    Telerik.WinControls.RadMessageIcon.Question)
                != DialogResult.Yes
            )
                return;
            var startTime = DateTime.Now.ToString();
            var talnetor = frmMain.GInstance.TalnetorApi;
            if (talnetor != null && talnetor.IsConnected)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;

                List<StructuredSymbol> symbols = GetCheckedStructuredSymbolsSymbols();
                string allSymbolsNames = "";
                foreach (var x in symbols)
                    if (string.IsNullOrWhiteSpace((x.Source as PortfolioSymbol).STraderName))
                        allSymbolsNames = allSymbolsNames + ", " + x.Name;
                if (!string.IsNullOrWhiteSpace(allSymbolsNames))
                {
                    allSymbolsNames = allSymbolsNames.Substring(1).Trim();
                    RadMessageBox.Show(allSymbolsNames + " don't have Strader name", "Quote List", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                    return;
                }
                btnScheduleDownload.Enabled = false;
                worker.DoWork += async (o, args) =>
                {
                    for (int i = 0; i < (finalDate - initialDate).Days; i++)
                    {
                        string allSymbolsText = "";
                        // The final date is left out here too, and the step count is the days
                        // still remaining.
                        ctlProgressBar2.SetText($"Processing");
                        var date = initialDate.AddDays(i);
                        ctlProgressBar2.SetStepsCount((int)((finalDate - date).TotalDays));
                        var tasks = new List<Task>();
                        foreach (StructuredSymbol symbol in symbols)
                        {
                            var symbolText = (symbol.Source as PortfolioSymbol).STraderName;
                            // An STrader name takes part once a date.
                            if (allSymbolsText.Contains(symbolText))
                                continue;
                            allSymbolsText = allSymbolsText + ", " + symbolText;
                            var history = await _dataManager.GetHistory(symbol);
                            var data = history.FirstOrDefault(d => d.TradeDate == date);
                            // A date with no local bar has nothing to delete; the service takes the
                            // id of the symbol's asset.
                            if (data == null)
                                ctlProgressBar2.GoToNextStep();
                            else
                                tasks.Add(DeleteAssetPrice((await talnetor.GetAssets(symbolText)).FirstOrDefault()?.AssetId, data.TradeDate, talnetor));
                        }
                        await Task.WhenAll(tasks);
                    }
                    // Elapsed time in truncated whole seconds, worked out the same way as for the
                    // upload.
                    double elapsedSeconds = (DateTime.Now.Ticks - DateTime.Parse(startTime).Ticks) / TimeSpan.TicksPerMillisecond / 1000;
                    rtfOutput.Text = elapsedSeconds.ToString();
                };
                worker.RunWorkerAsync();
            }
        }

        private void btnXMLSync_Click(object sender, EventArgs e)
        {
            // Replaces the chart's XML sync list with the checked symbols each time, rather than
            // adding to it.
            M4Components.Chart.Base.ControlsLightningChartSingleSymbol.ctlLightningChartSingleSymbol1.XMLSymbolsSelect =
                GetCheckedStructuredSymbolsSymbols().ConvertAll<RadListDataItem>(stringToRadCheckedListDataItem);
            RadMessageBox.Show("Added symbol to XML sync list", "Info dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
        }
        /// <summary>
        /// Turns a checked symbol into a list item whose text is the symbol's Name.
        /// </summary>
        private RadListDataItem stringToRadCheckedListDataItem(StructuredSymbol item)
        {
            return new RadListDataItem(item.Name);
        }
    }
}
