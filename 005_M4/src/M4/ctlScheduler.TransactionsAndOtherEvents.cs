/*
 * Turns imported custodial rows into asset-price and transaction records sent through the Talnetor
 * client, and defines three scheduler jobs: a feed download over a symbol list, a market-scanner
 * cache update, and a JALVANEX basket calculation. For every mapped record, fields are filled
 * first from the row through _templateDefinitions and then from _constants, so a constant
 * overrides a row value for the same property. Each scheduler job is built by a static GetInstance
 * that returns null when the stored SchedulerEventInfo does not fit its type. Run starts a
 * background thread only if the job is not already running and a ProgressBar is attached. That
 * thread writes a "begin - ..." marker, then "begin - end", to the LastRun column, and finally
 * writes the result text through the grid-update callback and clears IsRunning.
 */
using CommonObjects;
using CustomUi;
using CustomUi.Components;
using M4.Common;
using M4.Data_Feed;
using M4.Data_Feed.Talnetor;
using M4.M4Components.Portfolio_Panel;
using M4.M4Components.Portfolio_Panel.Helpers;
using Talnetor.Api;
using Talnetor.Api.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

using Array = System.Array;
using Exception = System.Exception;
using MessageBox = Telerik.WinControls.RadMessageBox;
using MessageBoxIcon = Telerik.WinControls.RadMessageIcon;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using StringBuilder = System.Text.StringBuilder;
using M4.JALVANEX.Baskets;
using M4.JALVANEX.Base.Helpers;
using Telerik.WinControls;
using File = System.IO.File;
using NLog;

namespace M4
{
    public partial class ctlScheduler : M4Component
    {
        public partial class CustodialDataEvent : SchedulerEvent
        {
            /// <summary>
            /// Builds one AssetPrice from a row and posts it. Each template definition's
            /// typeProperty is the row key, and its talnetorProperty picks the target field. Names
            /// that no case matches are ignored. A failed parse of a row value sets that field to
            /// null and does not drop the row, so a price can be posted without a date, price or
            /// custodian.
            /// </summary>
            private async Task SendAssetPrices(Dictionary<string, ValueAndTalnetorProperty> row)
            {
                try
                {
                    var assetPrice = new AssetPrice();
                    foreach (var property in _templateDefinitions)
                    {
                        switch (property.talnetorProperty)
                        {
                            case "AssetId":
                                assetPrice.AssetId = row[property.typeProperty].Value;
                                break;
                            case "AssetType":
                                assetPrice.AssetType = row[property.typeProperty].Value;
                                break;
                            case "Symbol":
                                assetPrice.Symbol = row[property.typeProperty].Value;
                                break;
                            case "Date":
                                try
                                {
                                    // Only the text before the first space or 'T' is parsed, so
                                    // any time part is discarded. The template loses its "DateTime
                                    // - " prefix, so "DateTime - dd/MM/yyyy" becomes the exact
                                    // format "dd/MM/yyyy" under the invariant culture.
                                    assetPrice.Date =
                                        DateTime.ParseExact(
                                            row[property.typeProperty].Value.Split(' ', 'T')[0],
                                            property.TypeDateTemplate.Replace("DateTime - ", ""),
                                            CultureInfo.InvariantCulture);
                                }
                                catch (Exception e)
                                {
                                    // An unparsable date leaves Date null; the row still goes on
                                    // to the send below.
                                    assetPrice.Date = null;
                                }

                                break;
                            case "Price":
                                try
                                {
                                    // Numbers are read with _nfi as the format provider, not the
                                    // machine culture, so the decimal separator follows that
                                    // setting.
                                    assetPrice.Price = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                                }
                                catch (Exception e)
                                {
                                    assetPrice.Price = null;
                                }

                                break;
                            case "AdjustedPrice":
                                try
                                {
                                    assetPrice.AdjustedPrice =
                                        Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                                }
                                catch (Exception e)
                                {
                                    assetPrice.AdjustedPrice = null;
                                }

                                break;
                            case "CustodianId":
                                try
                                {
                                    // A custodian id that is not an integer under _nfi becomes
                                    // null and does not abort the row.
                                    assetPrice.CustodianId =
                                        Convert.ToInt32(row[property.typeProperty].Value, _nfi);
                                }
                                catch (Exception e)
                                {
                                    assetPrice.CustodianId = null;
                                }

                                break;
                        }
                    }

                    // Constants are applied after the row mapping, so a constant for the same
                    // property replaces the value taken from the row.
                    foreach (var constant in _constants)
                    {
                        switch (constant.talnetorProperty)
                        {
                            case "AssetId":
                                assetPrice.AssetId = constant.typeProperty;
                                break;
                            case "AssetType":
                                assetPrice.AssetType = constant.typeProperty;
                                break;
                            case "Symbol":
                                assetPrice.Symbol = constant.typeProperty;
                                break;
                            case "Date":
                                // Unlike the row case, constant Date, Price and AdjustedPrice
                                // parses are not wrapped. A bad constant throws to the outer
                                // catch, which shows the error, and no request is sent for that
                                // row.
                                assetPrice.Date = DateTime.ParseExact(
                                    constant.typeProperty.Split(' ', 'T')[0],
                                    constant.TypeDateTemplate.Replace("DateTime - ", ""),
                                    CultureInfo.InvariantCulture);

                                break;
                            case "Price":
                                assetPrice.Price = Convert.ToDouble(constant.typeProperty, _nfi);
                                break;
                            case "AdjustedPrice":
                                assetPrice.AdjustedPrice = Convert.ToDouble(constant.typeProperty, _nfi);
                                break;
                            case "CustodianId":
                                try
                                {
                                    assetPrice.CustodianId = Convert.ToInt32(constant.typeProperty, _nfi);
                                }
                                catch (Exception e)
                                {
                                    assetPrice.CustodianId = null;
                                }

                                break;
                        }
                    }


                    // A null response is not counted as saved, but the progress step below still
                    // runs.
                    var response = await _talnetor.CreateAssetPriceAsync(assetPrice);
                    if (response != null)
                    {
                        // The shared counter is incremented atomically, so the total stays correct
                        // if several sends overlap.
                        Interlocked.Increment(ref _countOfSaveTransactions);
                    }

                    ProgressBar.GoToNextStep();
                }

                catch (Exception ex)
                {
                    // Any failure, whether a parse, a missing row key or the Talnetor call, is
                    // shown as the full exception text in a modal box, and the method then
                    // continues.
                    MessageBox.Show(ex.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                ProgressBar.GoToNextStep();
            }

            /// <summary>
            /// Fills the caller's Transaction in place. Because the method returns nothing, a
            /// rejected row is signalled by setting TransactionId to the sentinel
            /// "_notCorrectSymbols" and returning at once. Fields not yet mapped, and all
            /// constants, are then left unset. Each rejection appends one line to
            /// _notCorrectSymbols, which collects messages across rows.
            /// </summary>
            private void GetTransaction(Dictionary<string, ValueAndTalnetorProperty> row, Transaction transaction)
            {
                foreach (var property in _templateDefinitions)
                {
                    switch (property.talnetorProperty)
                    {
                        case "InvestorId":
                            transaction.InvestorId = row[property.typeProperty].Value;
                            break;
                        case "InvestorAccount":
                            transaction.InvestorAccount = row[property.typeProperty].Value;
                            break;
                        case "ToInvestorAccount":
                            transaction.ToInvestorAccount = row[property.typeProperty].Value;
                            break;
                        case "TransactionDate":
                            // An unparsable TransactionDate is swallowed and the field keeps its
                            // prior value. SettlementDate and OriginalTradeDate below are not
                            // guarded and throw instead.
                            try
                            {
                                transaction.TransactionDate = DateTime.ParseExact(
                                    row[property.typeProperty].Value.Split(' ', 'T')[0],
                                    property.TypeDateTemplate.Replace("DateTime - ", ""),
                                    CultureInfo.InvariantCulture);
                            }
                            catch (Exception e)
                            {
                            }

                            break;
                        case "TransactionType":
                            // The allowed-value check ignores case, so "buy" passes when the list
                            // holds "Buy". The row's own spelling, not the list's, is then stored.
                            if (_dictionaryTalnetorPropertyValues["TransactionType"]
                                .Any(x => x.ToLower() == row[property.typeProperty].Value.ToLower()))
                            {
                                transaction.TransactionType = row[property.typeProperty].Value;
                            }
                            else
                            {
                                // Example: a row value "Swap" not in the list adds "Swap is wrong
                                // TransactionType" to the collected messages and marks the
                                // transaction as rejected.
                                _notCorrectSymbols += row[property.typeProperty].Value + " is wrong TransactionType \n";
                                transaction.TransactionId = "_notCorrectSymbols";
                                return;
                            }

                            break;
                        case "Amount":
                            // Numeric fields such as this one have no guard, so a bad number
                            // throws out of GetTransaction to SendTransaction.
                            transaction.Amount = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "Symbol":
                            // A symbol whose text contains "hasn't RIC" is treated as unresolved.
                            // The whole text is added to the collected messages and the row is
                            // rejected.
                            if (row[property.typeProperty].Value.Contains("hasn't RIC"))
                            {
                                _notCorrectSymbols += row[property.typeProperty].Value + "\n";
                                transaction.TransactionId = "_notCorrectSymbols";
                                return;
                            }
                            else
                            {
                                transaction.Symbol = row[property.typeProperty].Value;
                            }

                            break;
                        case "Currency":
                            transaction.Currency = row[property.typeProperty].Value;
                            break;
                        case "InstrumentType":
                            // Unlike TransactionType, InstrumentType must match an allowed value
                            // exactly, including case.
                            if (_dictionaryTalnetorPropertyValues["InstrumentType"]
                                .Any(x => x == row[property.typeProperty].Value))
                            {
                                transaction.InstrumentType = row[property.typeProperty].Value;
                            }
                            else
                            {
                                _notCorrectSymbols += row[property.typeProperty].Value + " is wrong InstrumentType \n";
                                transaction.TransactionId = "_notCorrectSymbols";
                                return;
                            }

                            break;
                        case "SettlementDate":
                            // Uses the same first-token and template-prefix handling as
                            // TransactionDate, but without a catch, so a bad value throws.
                            transaction.SettlementDate = DateTime.ParseExact(
                                row[property.typeProperty].Value.Split(' ', 'T')[0],
                                property.TypeDateTemplate.Replace("DateTime - ", ""),
                                CultureInfo.InvariantCulture);
                            break;
                        case "OriginalTradeDate":
                            transaction.OriginalTradeDate = DateTime.ParseExact(
                                row[property.typeProperty].Value.Split(' ', 'T')[0],
                                property.TypeDateTemplate.Replace("DateTime - ", ""),
                                CultureInfo.InvariantCulture);
                            break;
                        case "FXRate":
                            transaction.FXRate = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "Commission":
                            transaction.Commission = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "Quantity":
                            transaction.Quantity = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "Price":
                            transaction.Price = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "OtherFees":
                            transaction.OtherFees = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "CostBasis":
                            transaction.CostBasis = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "NetTradePrice":
                            transaction.NetTradePrice = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "AccruedInterest":
                            transaction.AccruedInterest = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "Description":
                            transaction.Description = row[property.typeProperty].Value;
                            break;
                        case "Broker":
                            transaction.Broker = row[property.typeProperty].Value;
                            break;
                        case "Exchange":
                            transaction.Exchange = row[property.typeProperty].Value;
                            break;
                        case "Note":
                            transaction.Note = row[property.typeProperty].Value;
                            break;
                        case "FromPrincipal":
                            // A blank or whitespace-only principal becomes 0 rather than failing
                            // conversion. For example, " " gives 0 and "12.5" gives 12.5 under
                            // _nfi.
                            transaction.FromPrincipal = string.IsNullOrWhiteSpace(row[property.typeProperty].Value)
                                ? 0
                                : Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                        case "ToPrincipal":
                            transaction.ToPrincipal = string.IsNullOrWhiteSpace(row[property.typeProperty].Value)
                                ? 0
                                : Convert.ToDouble(row[property.typeProperty].Value, _nfi);
                            break;
                    }
                }

                // Constants run after the row values and override them. They follow the same
                // allowed-value checks, so a bad constant rejects every row it is applied to.
                foreach (var property in _constants)
                {
                    switch (property.talnetorProperty)
                    {
                        case "InvestorId":
                            transaction.InvestorId = property.typeProperty;
                            break;
                        case "InvestorAccount":
                            transaction.InvestorAccount = property.typeProperty;
                            break;
                        case "ToInvestorAccount":
                            transaction.ToInvestorAccount = property.typeProperty;
                            break;
                        case "TransactionDate":
                            // Constant dates are parsed with DateTime.Parse in the current
                            // culture, not with a template, so their format rules differ from row
                            // dates.
                            transaction.TransactionDate = DateTime.Parse(property.typeProperty);
                            break;
                        case "TransactionType":
                            if (_dictionaryTalnetorPropertyValues["TransactionType"].Any(x =>
                                    x.ToLower() == property.typeProperty.ToLower()))
                            {
                                transaction.TransactionType = property.typeProperty;
                            }
                            else
                            {
                                _notCorrectSymbols += property.typeProperty + " is wrong TransactionType \n";
                                transaction.TransactionId = "_notCorrectSymbols";
                                return;
                            }

                            break;
                        case "Amount":
                            transaction.Amount = Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "Symbol":
                            transaction.Symbol = property.typeProperty;
                            break;
                        case "Currency":
                            transaction.Currency = property.typeProperty;
                            break;
                        case "InstrumentType":
                            if (_dictionaryTalnetorPropertyValues["InstrumentType"]
                                .Any(x => x == property.typeProperty))
                            {
                                transaction.InstrumentType = property.typeProperty;
                            }
                            else
                            {
                                _notCorrectSymbols += property.typeProperty + " is wrong InstrumentType \n";
                                transaction.TransactionId = "_notCorrectSymbols";
                                return;
                            }

                            break;
                        case "SettlementDate":
                            transaction.SettlementDate = DateTime.Parse(property.typeProperty);
                            break;
                        case "OriginalTradeDate":
                            transaction.OriginalTradeDate = DateTime.Parse(property.typeProperty);
                            break;
                        case "FXRate":
                            transaction.FXRate = Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "Commission":
                            transaction.Commission = Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "Quantity":
                            transaction.Quantity = Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "Price":
                            transaction.Price = Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "OtherFees":
                            transaction.OtherFees = Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "CostBasis":
                            transaction.CostBasis = Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "NetTradePrice":
                            transaction.NetTradePrice = Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "AccruedInterest":
                            transaction.AccruedInterest = Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "Description":
                            transaction.Description = property.typeProperty;
                            break;
                        case "Broker":
                            transaction.Broker = property.typeProperty;
                            break;
                        case "Exchange":
                            transaction.Exchange = property.typeProperty;
                            break;
                        case "Note":
                            transaction.Note = property.typeProperty;
                            break;
                        case "FromPrincipal":
                            transaction.FromPrincipal = string.IsNullOrWhiteSpace(property.typeProperty)
                                ? 0
                                : Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                        case "ToPrincipal":
                            transaction.ToPrincipal = string.IsNullOrWhiteSpace(property.typeProperty)
                                ? 0
                                : Convert.ToDouble(property.typeProperty, _nfi);
                            break;
                    }
                }
            }

            /// <summary>
            /// Maps one row into a new Transaction and posts it. Only a non-null response adds to
            /// _countOfSaveTransactions.
            /// </summary>
            private async Task SendTransaction(Dictionary<string, ValueAndTalnetorProperty> row)
            {
                try
                {
                    var transaction = new Transaction();

                    GetTransaction(row, transaction);

                    // A row rejected by GetTransaction is skipped before any request is made and
                    // without advancing the progress bar.
                    if (transaction.TransactionId == "_notCorrectSymbols")
                    {
                        return;
                    }

                    // Posted only after all mapping succeeded; mapping exceptions other than the
                    // guarded ones never reach this call.
                    var response = await _talnetor.CreateTransactionInfoAsync(transaction);
                    if (response != null)
                    {
                        Interlocked.Increment(ref _countOfSaveTransactions);
                    }

                    ProgressBar.GoToNextStep();
                }
                catch (TalnetorException ex)
                {
                    // Only TalnetorException is caught here; parse errors from GetTransaction, such
                    // as a bad number, propagate to the caller.
                    MessageBox.Show(ex.ErrorMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            /// <summary>
            /// Copies only Name, Custodian and Data into a new FileData; any other FileInformation
            /// members are not carried over.
            /// </summary>
            private FileData FileInformationToFileData(FileInformation info)
            {
                return new FileData() {Name = info.Name, Custodian = info.Custodian, Data = info.Data};
            }

            /// <summary>
            /// A static NLog logger named after the enclosing class, shared by every instance.
            /// </summary>
            private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Scheduler job that downloads feed data for a fixed list of portfolio symbols, one symbol
        /// at a time, on a background thread.
        /// </summary>
        private class FeedDownloadDataEvent : SchedulerEvent
        {
            private Thread _thread;
            /// <summary>
            /// One downloader per job instance, reused on every run of that job.
            /// </summary>
            private FeedsDataDownloader _downloader = new FeedsDataDownloader();
            private readonly IDataManager _dataManager;
            private readonly Action<string, string, SchedulerColumns> _updateGridData;
            /// <summary>
            /// Public run timestamps, set only by StartUpdatingCache; they stay null until the
            /// first run.
            /// </summary>
            public DateTime? LastRunBegin;
            public DateTime? LastRunEnd;

            public override ComponentType ComponentType => ComponentType.SymbolsDownload;
            /// <summary>
            /// This job has no component manager and always reports null.
            /// </summary>
            public override IComponentManager Manager => null;
            public override List<StructuredSymbol> Symbols { get; }
            /// <summary>
            /// When built by GetInstance, this is the same list object that was passed to the
            /// constructor as Symbols.
            /// </summary>
            public override object DataObject => ScheduleEventInfo.ItemData;
            public override string FeedKey { get; }
            public override SchedulerEventInfo ScheduleEventInfo { get; protected set; }

            /// <summary>
            /// Returns null unless the info is a SymbolsDownload entry whose ItemData is a
            /// List&lt;StructuredSymbol&gt;. Only then is the job created and given the info it
            /// will write LastRun to.
            /// </summary>
            public static FeedDownloadDataEvent GetInstance(SchedulerEventInfo info, IDataManager dataManager,
                Action<string, string, SchedulerColumns> UpdateGridData)
            {
                FeedDownloadDataEvent selection = null;
                if (info.ComponentType == ComponentType.SymbolsDownload)
                {
                    if (info.ItemData is List<StructuredSymbol> itemData)
                    {
                        selection = new FeedDownloadDataEvent(itemData, dataManager, UpdateGridData);
                        selection.ScheduleEventInfo = info;
                    }
                }

                return selection;
            }

            private FeedDownloadDataEvent(List<StructuredSymbol> symbols, IDataManager dataManager,
                Action<string, string, SchedulerColumns> UpdateGridData)
            {
                Symbols = symbols;
                // The feed key comes from the first symbol alone. The list must be non-empty, and
                // that symbol's Source must be a PortfolioSymbol, or construction throws.
                var source = symbols[0].Source as PortfolioSymbol;
                FeedKey = source.ProviderName;
                _dataManager = dataManager;
                _updateGridData = UpdateGridData;
            }

            public override void Run()
            {
                if (!IsRunning && ProgressBar != null)
                {
                    // A new token source for each run means a cancel from an earlier run cannot
                    // stop this one.
                    CancellationTokenSource = new CancellationTokenSource();
                    _thread =
                        ThreadManager.Manager.StartNewBackgroundThread(StartUpdatingCache, TimeSpan.MaxValue);
                    IsRunning = true;
                }
            }

            /// <summary>
            /// Cancels the token so the loop can stop between symbols, then aborts the thread.
            /// _thread is cleared even when nothing was running.
            /// </summary>
            public override void AbortRunning()
            {
                if (IsRunning)
                {
                    CancellationTokenSource.Cancel();
                    _thread.Abort();
                    IsRunning = false;
                }

                _thread = null;
            }

            /// <summary>
            /// Runs on the background thread started by Run. A failure for one symbol is recorded
            /// and does not stop the rest. A cancel stops the loop before the next symbol.
            /// </summary>
            private async void StartUpdatingCache()
            {
                // An unnamed job returns at once without touching the grid.
                if (string.IsNullOrWhiteSpace(Name))
                {
                    return;
                }

                string error = "";

                try
                {
                    LastRunBegin = DateTime.Now;
                    // The "begin - ..." marker is shown while the run is in progress and is
                    // replaced with "begin - end" when it finishes.
                    ScheduleEventInfo.LastRun = LastRunBegin + " - ...";
                    _updateGridData(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);

                    // One step per symbol. The step taken after each symbol keeps the bar in line
                    // with the loop, while the downloader receives the same bar for its own
                    // reporting.
                    ProgressBar.SetStepsCount(Symbols.Count);

                    foreach (var symbol in Symbols)
                    {
                        // Cancellation is checked only between symbols; a download already under
                        // way receives the token instead.
                        if (CancellationTokenSource.IsCancellationRequested)
                        {
                            break;
                        }

                        try
                        {
                            ProgressBar.SetText(symbol.FullPath + "\\" + symbol.Name);

                            var portfolioSymbol = symbol.Source as PortfolioSymbol;
                            await _downloader.DownloadDataForSymbol(
                                portfolioSymbol, ProgressBar, CancellationTokenSource.Token);
                        }
                        catch (Exception ex)
                        {
                            frmMain.GInstance.WriteOutput(ex);
                            // Each failing symbol adds one message line, so the result column
                            // lists every failure from the run.
                            error += ex.Message + Environment.NewLine;
                        }


                        // Advances for failed symbols too, so the bar reaches its end even when
                        // downloads fail.
                        ProgressBar.GoToNextStep();
                    }

                    // Also reached after a cancel break, so a cancelled run still records an end
                    // time.
                    LastRunEnd = DateTime.Now;
                    ScheduleEventInfo.LastRun = LastRunBegin + " - " + LastRunEnd;
                    _updateGridData(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);
                }
                catch (ThreadAbortException ex)
                {
                    error = "Abort";
                }
                catch (Exception ex)
                {
                    error = ex.ToString();
                }
                finally
                {
                    // The result column receives "" after a clean run, the collected messages
                    // after partial failures, "Abort" after a thread abort, or the full exception
                    // text.
                    _updateGridData(EventName, error, SchedulerColumns.ResultColumn);
                    IsRunning = false;
                }
            }
        }

        /// <summary>
        /// Scheduler job that refreshes a market scanner's cache through MktScannerCalculator and
        /// records the time frame of its last calculation.
        /// </summary>
        private class MarketScannerEvent : SchedulerEvent
        {
            private Thread _thread;
            private MktScannerCalculator _calculator;
            public readonly MarketScanner Selection;
            private readonly IDataManager _dataManager;
            private readonly MktScannerManager _manager;
            private readonly Action<string, string, SchedulerColumns> _updateGridData;
            public DateTime? LastRunBegin;
            public DateTime? LastRunEnd;

            public override ComponentType ComponentType => ComponentType.MarketScanner;
            public override IComponentManager Manager => _manager;
            /// <summary>
            /// Symbols and FeedKey are read live from the wrapped MarketScanner, so they reflect
            /// its current state.
            /// </summary>
            public override List<StructuredSymbol> Symbols => Selection.Symbols;
            public override object DataObject => Selection;
            public override string FeedKey => Selection.SelectedFeed;
            public override SchedulerEventInfo ScheduleEventInfo { get; protected set; }

            /// <summary>
            /// Returns null unless the info is a MarketScanner entry, the manager knows a component
            /// under info.ItemName, and StoreSecurity yields a MarketScanner from it.
            /// </summary>
            public static MarketScannerEvent GetInstance(SchedulerEventInfo info, IDataManager dataManager,
                Action<string, string, SchedulerColumns> UpdateGridData)
            {
                MarketScannerEvent selection = null;
                if (info.ComponentType == ComponentType.MarketScanner)
                {
                    var manager = info.ComponentType.ToComponentManager();
                    if (manager.ComponentsByName.ContainsKey(info.ItemName))
                    {
                        var component = manager.ComponentsByName[info.ItemName];
                        if (component != null)
                        {
                            var wrapped = StoreSecurity.GetWrappedObject<MarketScanner>(component);
                            if (wrapped != null)
                            {
                                selection = new MarketScannerEvent(wrapped, dataManager, UpdateGridData);
                                selection.ScheduleEventInfo = info;
                            }
                        }
                    }
                }

                return selection;
            }

            private MarketScannerEvent(MarketScanner selection,
                IDataManager dataManager, Action<string, string, SchedulerColumns> UpdateGridData)
            {
                Selection = selection;
                _dataManager = dataManager;
                // The manager is resolved from this job's own component type, not from the info
                // passed to GetInstance.
                _manager = ComponentType.ToComponentManager() as MktScannerManager;
                _updateGridData = UpdateGridData;
            }

            public override void Run()
            {
                if (!IsRunning && ProgressBar != null)
                {
                    // A new calculator for each run, bound to the ProgressBar attached at that
                    // moment.
                    _calculator = new MktScannerCalculator(ProgressBar, _dataManager);
                    _thread =
                        ThreadManager.Manager.StartNewBackgroundThread(StartUpdatingCache, TimeSpan.MaxValue);
                    IsRunning = true;
                }
            }

            /// <summary>
            /// Aborts the thread directly; this job keeps no token source.
            /// </summary>
            public override void AbortRunning()
            {
                if (IsRunning)
                {
                    _thread.Abort();
                    IsRunning = false;
                }

                _thread = null;
            }

            private async void StartUpdatingCache()
            {
                if (string.IsNullOrWhiteSpace(Name))
                {
                    return;
                }

                string error = "";

                try
                {
                    LastRunBegin = DateTime.Now;
                    ScheduleEventInfo.LastRun = LastRunBegin + " - ...";
                    _updateGridData(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);

                    // The calculator returns text, which is treated as the run's error message.
                    var result = await _calculator.AddUpdateCache(
                        Name, TimeFrame);

                    // Stores the job's TimeFrame together with the calculator's LastCalculation,
                    // so the saved schedule shows how far the cache was calculated.
                    ScheduleEventInfo.ScheduleInfo.TimeFrame =
                        new DownloadedTimeFrame(TimeFrame, _calculator.LastCalculation);

                    LastRunEnd = DateTime.Now;
                    ScheduleEventInfo.LastRun = LastRunBegin + " - " + LastRunEnd;
                    _updateGridData(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);

                    error = result;
                    // A blank result means success; null, not an empty string, is then written to
                    // the result column.
                    if (string.IsNullOrWhiteSpace(result))
                    {
                        error = null;
                    }
                }
                catch (ThreadAbortException ex)
                {
                    error = "Abort";
                }
                catch (Exception ex)
                {
                    error = ex.ToString();
                }
                finally
                {
                    _updateGridData(EventName, error, SchedulerColumns.ResultColumn);
                    IsRunning = false;
                }
            }
        }

        /// <summary>
        /// Scheduler job that runs the JALVANEX calculation for one basket through the
        /// application-wide JALVANEX manager and reports its progress messages on this job's bar.
        /// </summary>
        private class JALVANEXSchedulerEvent : SchedulerEvent
        {
            private Thread _thread;
            private JALVANEXManager _jalvanexManager;
            private readonly Action<string, string, SchedulerColumns> _updateGridData;
            private CancellationTokenSource _tokenSource;
            private BasketManager _basketManager;
            public DateTime? LastRunBegin;
            public DateTime? LastRunEnd;

            public BasketItem Basket { get; }

            /// <summary>
            /// Public constructor. It takes the shared JALVANEX manager from frmMain.GInstance, so
            /// all such jobs raise progress through the same manager.
            /// </summary>
            public JALVANEXSchedulerEvent(BasketItem basket,
                Action<string, string, SchedulerColumns> updateGridData)
            {
                Basket = basket;
                _updateGridData = updateGridData;
                _jalvanexManager = frmMain.GInstance.JALVANEXManager;
                _basketManager = ComponentType.ToComponentManager() as BasketManager;
            }

            public override string FeedKey => Basket.FeedName;
            public override object DataObject => Basket;
            public override IComponentManager Manager => _basketManager;

            /// <summary>
            /// Builds a new list on each read, with benchmarks first and then constituents,
            /// skipping a null list. For example, 2 benchmarks and 10 constituents give 12 items.
            /// </summary>
            public override List<StructuredSymbol> Symbols
            {
                get
                {
                    var result = new List<StructuredSymbol>();
                    if (Basket.Benchmarks != null)
                    {
                        result.AddRange(Basket.Benchmarks);
                    }

                    if (Basket.Constituents != null)
                    {
                        result.AddRange(Basket.Constituents);
                    }

                    return result;
                }
            }

            /// <summary>
            /// Reported as RelativeRotation, the type GetInstance checks and that picks the
            /// BasketManager used as Manager.
            /// </summary>
            public override ComponentType ComponentType => ComponentType.RelativeRotation;
            public override SchedulerEventInfo ScheduleEventInfo { get; protected set; }

            /// <summary>
            /// Returns null unless the info is a RelativeRotation entry whose ItemData is a
            /// BasketItem.
            /// </summary>
            public static JALVANEXSchedulerEvent GetInstance(SchedulerEventInfo info, Action<string, string, SchedulerColumns> UpdateGridData)
            {
                JALVANEXSchedulerEvent selection = null;
                if (info.ComponentType == ComponentType.RelativeRotation)
                {
                    var manager = info.ComponentType.ToComponentManager();
                    if (info.ItemData is BasketItem itemData)
                    {
                        selection = new JALVANEXSchedulerEvent(itemData, UpdateGridData);
                        selection.ScheduleEventInfo = info;
                    }
                }

                return selection;
            }

            public override void Run()
            {
                if (!IsRunning && ProgressBar != null)
                {
                    _tokenSource = new CancellationTokenSource();
                    // The handler is attached to the application-wide JALVANEX manager; every path out
                    // of the run must remove it, otherwise progress from other requests would move
                    // this event's bar.
                    _jalvanexManager.ProgressChanged += OnProgressChanged;
                    _thread = ThreadManager.Manager.StartNewBackgroundThread(StartUpdateCache, TimeSpan.MaxValue);
                    IsRunning = true;
                }
            }

            /// <summary>
            /// Runs on whichever thread the manager raises the event from. Each message sets the
            /// bar's text and advances one step.
            /// </summary>
            private void OnProgressChanged(JALVANEXRequest request, string message)
            {
                ProgressBar.SetText(message);
                ProgressBar.GoToNextStep();
            }

            /// <summary>
            /// Cancels the token passed to GetJALVANEX, detaches the progress handler, then aborts
            /// the thread.
            /// </summary>
            public override void AbortRunning()
            {
                if (IsRunning)
                {
                    _tokenSource.Cancel();
                    _jalvanexManager.ProgressChanged -= OnProgressChanged;
                    _thread.Abort();
                    IsRunning = false;
                }

                // The token source is disposed on every call, so AbortRunning expects a Run to
                // have created one.
                _tokenSource.Dispose();
                _thread = null;
            }

            private async void StartUpdateCache()
            {
                if (string.IsNullOrWhiteSpace(Name))
                {
                    return;
                }

                string error = string.Empty;

                try
                {
                    LastRunBegin = DateTime.Now;
                    ScheduleEventInfo.LastRun = $"{LastRunBegin} - ...";
                    _updateGridData(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);

                    // Step budget of five per benchmark plus five; the final GoToNextStep after
                    // GetJALVANEX consumes one of the extra steps, and OnProgressChanged advances one
                    // step per progress message from the JALVANEX manager. Example: 3 benchmarks give
                    // 20 steps.
                    ProgressBar.SetStepsCount(5 * Basket.Benchmarks.Count + 5);
                    // The schedule's stored time frame supplies the interval and periodicity for
                    // the chart request.
                    var timeFrame = ScheduleEventInfo.ScheduleInfo.TimeFrame;
                    // Asks for the full history: the bar count is int.MaxValue and the start is
                    // DateTimeExt.UnixStart, so the request is limited only by what the feed
                    // returns.
                    var request = new JALVANEXChartSelection()
                    {
                        BarsCount = int.MaxValue,
                        StartDate = DateTimeExt.UnixStart,
                        Interval = timeFrame.Interval,
                        Periodicity = timeFrame.Periodicity
                    };
                    // The request carries the basket's feed and data structure. The token lets
                    // AbortRunning cancel the calculation while it is awaited.
                    await _jalvanexManager.GetJALVANEX(Basket, 
                        new JALVANEXRequest(Basket.FeedName, null, request, Basket.DataStructure, 500), _tokenSource.Token);

                    ProgressBar.GoToNextStep();
                    ProgressBar.SetText("Completed.");

                    LastRunEnd = DateTime.Now;
                    ScheduleEventInfo.LastRun = $"{LastRunBegin} - {LastRunEnd}";
                    _updateGridData(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);
                }
                catch (ThreadAbortException ex)
                {
                    // A thread abort from AbortRunning is reported as "Abort"; any other exception
                    // is reported as its full text.
                    error = "Abort";
                }
                catch (Exception ex)
                {
                    error = ex.ToString();
                }
                finally
                {
                    _updateGridData(EventName, error, SchedulerColumns.ResultColumn);
                    IsRunning = false;
                    // The handler is detached in finally as well as in AbortRunning, so a
                    // completed or failed run does not keep receiving progress from later JALVANEX
                    // calculations on the shared manager.
                    _jalvanexManager.ProgressChanged -= OnProgressChanged;
                }
            }
        }
    }
}
