/*
 * Routes history, last-price and live-quote requests to feed objects held in lookup tables keyed
 * by feed key, and builds chart windows from the results. The constructor fills those tables in
 * one of two ways: with a single DataServer instance under several derived keys, or with each feed
 * the main form enables. It then attaches _dataFeed_NewQuote, so each quote a feed raises is
 * cached if tracked and re-raised through NewQuote. Composite expression symbols are evaluated
 * with NCalc: history by fetching each parameter's bars, intersecting their dates and evaluating
 * per price field, and live quotes by re-evaluating whenever a parameter quote arrives. Local
 * symbols skip the feeds; they are read from delimited text, MetaStock or downloaded files, then
 * filtered, compressed and trimmed. Subscribe must run before composite live quotes can appear,
 * because it creates the parameter cache slots and reference counts that the quote path reads.
 */
using CommonObjects;
using CsvHelper;
using CutomUI;
using EWP.Metastock;
using M4.Data_Feed.SynevelMarkets;
using M4.Data_Feed.Feeds.QuoteMedia;
using M4.Data_Feed.Feeds.TDAmeritrade;
using M4.Data_Feed.InteractiveBroker;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Chart.Base.ControlsTradingChart;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using NCalc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// Central hub for the quote and history feeds. It routes history requests by feed key, caches
    /// live quotes per feed and symbol, computes composite-expression symbols, and opens chart
    /// windows.
    /// </summary>
    public class DataManager : IDataManager
    {
        #region Private fields

        /// <summary>
        /// One DataServer feed instance is registered under each of these names so history requests
        /// keyed by those feeds reach it.
        /// </summary>
        private readonly List<string> DataServerLiveFeedsNames = new List<string>
        {
            "BarChart",
            "E-Signal",
            "FXCM",
            "Friedberg Direct",
            "IQ Feed",
            "GainCapital",
            "IB",
            "SYNEVEL Markets"
        };

        /// <summary>
        /// Main form used for output messages, status text, docking windows and chart creation. The
        /// constructor also reads from it which feeds are enabled.
        /// </summary>
        private readonly frmMain _frmMain;

        /// <summary>
        /// Only feed/symbol pairs pre-registered by Subscribe are cached. A null value means
        /// registered, no quote yet.
        /// </summary>
        private readonly ConcurrentDictionary<FeedSymbol, WrappedQuote> _priceUpdates =
            new ConcurrentDictionary<FeedSymbol, WrappedQuote>();

        /// <summary>
        /// Master table of feeds by key. Under DataServer access several derived keys map to the
        /// same _dsFeed instance, which is why GetFeeds collapses entries by FeedKey before
        /// returning them.
        /// </summary>
        private readonly Dictionary<string, IDataFeed> FeedsDictionary = new Dictionary<string, IDataFeed>();
        /// <summary>
        /// Live-quote providers by key. Subscribe, UnSubscribe, GetFeedActiveSymbols and
        /// GetFeedAdditionalFields consult only this table, so a feed with history but no level-1
        /// support cannot be subscribed.
        /// </summary>
        private readonly Dictionary<string, ILevel1Provider> Level1Feeds = new Dictionary<string, ILevel1Provider>();
        /// <summary>
        /// History providers by key. Every feed-based GetHistory overload checks this table first;
        /// a key missing here falls through to local data or to the feed error box.
        /// </summary>
        private readonly Dictionary<string, IHistoryProvider> HistoricalDataFeeds = new Dictionary<string, IHistoryProvider>();
        /// <summary>
        /// News-capable feeds by key. GetNewsDataFeed returns whichever entry the dictionary
        /// enumerates first, and DataServer keys are never added here.
        /// </summary>
        private readonly Dictionary<string, INewsSupported> NewsFeeds = new Dictionary<string, INewsSupported>();

        /// <summary>
        /// Subscription count for each composite expression symbol per feed.
        /// </summary>
        private readonly ConcurrentDictionary<FeedSymbol, int> FeedsExpressionSymbols =
            new ConcurrentDictionary<FeedSymbol, int>();

        /// <summary>
        /// Every LightningChart created by LoadRealTimeChartAsync, in creation order. The list is
        /// also passed into each chart's constructor, and Chart_UpdateValue searches it to relay
        /// linked settings between charts.
        /// </summary>
        private List<ctlLightningChartSingleSymbol1> listCharts = new List<ctlLightningChartSingleSymbol1>();
        /// <summary>
        /// Scratch list shared across Chart_UpdateValue calls. List-type settings collect their
        /// target charts here during the main loop, and the list is cleared once those deferred
        /// actions have run.
        /// </summary>
        private List<ctlLightningChartSingleSymbol1> _secondlist = new List<ctlLightningChartSingleSymbol1>();
        /// <summary>
        /// Set only when the main form grants DataServer access and null otherwise. RefreshFeedKeys
        /// checks for null before touching the DataServer keys.
        /// </summary>
        private DataServerDataFeed _dsFeed;

        /// <summary>
        /// Name and URL pairs from the formulas service. AddFeed matches them by substring to give
        /// each feed its SignUpUrl; the catch below replaces a failed load with an empty list.
        /// </summary>
        private List<DataFeedWebSite> _dataFeedWebSites;
        #endregion

        #region Public events

        /// <summary>
        /// Raised by OnNewQuote for each non-null quote and by UpdateCompositeRows for each
        /// computed composite quote, together with the feed key the quote belongs to.
        /// </summary>
        public event NewQuoteDelegate NewQuote;

        /// <summary>
        /// Raised from a background thread after a level-1 subscribe call. The symbol argument is
        /// null for mass-subscribe feeds and is the subscribed symbol otherwise.
        /// </summary>
        public event SymbolSubscriptionDelegate SymbolSubscribed;

        /// <summary>
        /// Raised once per UnSubscribe call that passes the key check, with a null symbol, after
        /// the unsubscribe calls finish on a background thread.
        /// </summary>
        public event SymbolSubscriptionDelegate SymbolUnsubscribed;
        #endregion

        #region Constructor and initialization methods
        public DataManager(frmMain frmMain)
        {
            // Other members assume the lookup tables are complete. A registration error is written
            // to the output window rather than thrown, which can leave the tables partly filled.
            _frmMain = frmMain;
            // Sign-up links for feeds come from the formulas service. A service that can't be
            // reached, or a payload that fails to deserialize, leaves an empty list, so no feed
            // gets a link.
            var service = new FormulasService.Service();
            try
            {
                // The service returns a byte array that holds the serialized site list, and it is
                // read through a memory stream.
                var marr = service.GetDataFeedWebSites();
                MemoryStream stream1 = null;
                stream1 = new MemoryStream(marr);
                stream1.Position = 0;
                // The serializer is built for List of DataFeedWebSite, so the payload's root
                // element must be that list type for the cast below to yield a list.
                var serializer = new XmlSerializer(typeof(List<DataFeedWebSite>));
                _dataFeedWebSites = serializer.Deserialize(stream1) as List<DataFeedWebSite>;
            }
            catch (Exception)
            {
                _dataFeedWebSites = new List<DataFeedWebSite>();
            }
            // One try covers feed registration and auto-login. An exception from any feed
            // constructor or AddFeed call therefore stops the remaining feeds from being added and
            // skips AutoLogin; the quote wiring after the catch still runs for feeds added so far.
            try
            {
                // DataServer access replaces all individual feeds.
                if (frmMain.DataServerAccess)
                {
                    // A single DataServer object serves every name in DataServerLiveFeedsNames, so
                    // history for all of those keys reaches the same provider.
                    _dsFeed = new DataServerDataFeed(frmMain);
                    // Each key is the DataServer feed key, a space, and a listed name; for the
                    // name "IB" the key ends in " IB". The same key goes into the feed, history
                    // and level-1 tables, so all three lookups agree on it.
                    foreach (var feed in DataServerLiveFeedsNames)
                    {
                        // to support feeds history and quotes
                        FeedsDictionary.Add(_dsFeed.FeedKey + " " + feed, _dsFeed);
                        HistoricalDataFeeds.Add(_dsFeed.FeedKey + " " + feed, _dsFeed);
                        // Level1 is called with the derived key, and the returned provider is
                        // stored under that key, while feed and history lookups get the shared
                        // instance itself.
                        Level1Feeds.Add(_dsFeed.FeedKey + " " + feed, _dsFeed.Level1(_dsFeed.FeedKey + " " + feed));
                    }
                    _dsFeed.NewQuote += _dataFeed_NewQuote;
                }
                else
                {
                    // Eikon is added when either Eikon flag is set, and SetBranding receives both
                    // flags.
                    if (frmMain.EikonStream || frmMain.EikonMetastockStream)
                    {
                        AddFeed(EikonDataFeed.Instance);
                        EikonDataFeed.Instance.SetBranding(frmMain.EikonStream, frmMain.EikonMetastockStream);
                    }
                    if (frmMain.TDADataFeed)
                    {
                        AddFeed(TDADataFeed.Instance);
                    }
                    if (frmMain.BarChartStream)
                    {
                        // BarChart, IQ and eSignal feeds are constructed here with the main form;
                        // the other feeds are taken from a static Instance property.
                        AddFeed(new BarChartDataFeed(frmMain));
                    }
                    if (frmMain.IBDataFeed)
                    {
                        AddFeed(InteractiveBrokerDataFeed.Instance);
                    }
                    if (frmMain.SYNEVELDataFeed)
                    {
                        AddFeed(SYNEVELDataFeed.Instance);
                    }
                    if (frmMain.QuoteMediaDataFeed)
                    {
                        AddFeed(QuoteMediaDataFeed.Instance);
                    }
                    if (frmMain.IQFeedHistorical)
                    {
                        AddFeed(new IQDataFeed(frmMain));
                    }
                    if (frmMain.GainCapitalStream)
                    {
                        AddFeed(GainCapitalDataFeed.Instance);
                    }
                    if (frmMain.Stage5Stream)
                    {
                        AddFeed(Stage5TradingBroker.Instance);
                    }
                    if (frmMain.RithmicDataFeed)
                    {
                        AddFeed(Trading.RithmicTrading.RithmicTradingBroker.Instance);
                    }
                    if (frmMain.FXCMStream)
                    {
                        AddFeed(FXCMDataFeed.Instance);
                    }
                    if (frmMain.FriedbergStream)
                    {
                        AddFeed(Trading.FXCMTrading.FriedbergDirect.Instance);
                    }
                    if (frmMain.HalifaxIBDataFeed)
                    {
                        AddFeed(HalifaxIBTradingBroker.Instance);
                    }
                    if (frmMain.HalifaxGainCapitalStream)
                    {
                        AddFeed(HalifaxGainTradingBroker.Instance);
                    }
                    if (frmMain.ESignalStream)
                    {
                        // The eSignal feed is added only if every listed native library is found.
                        // Checking stops at the first missing one and reports the Win32 error.
                        var valid = true;
                        var requiredDlcFiles = new List<string>();
                        requiredDlcFiles.Add("MSVCP140.dll");
                        requiredDlcFiles.Add("VCRUNTIME140.dll");
                        requiredDlcFiles.Add("KERNEL32.dll");
                        requiredDlcFiles.Add("dbcapi_64VC10.dll");
                        requiredDlcFiles.Add("mscoree.dll");
                        foreach (var requiredDlc in requiredDlcFiles)
                        {
                            // The Win32 error code is read straight after the failed check, before
                            // any other call can replace it.
                            var loaded = ComRegistrator.IsLibraryExist(requiredDlc);
                            if (!loaded)
                            {
                                var errorCode = Marshal.GetLastWin32Error();
                                _frmMain.WriteWarningOutput(
                                    string.Format("Failed to load {0} for Esignal feed. Error: {1}", requiredDlc,
                                        errorCode), OutputIcon.Warning, OutputType.Alerts);
                                valid = false;
                                break;
                            }
                        }
                        if (valid)
                        {
                            AddFeed(new ESignalDataFeed(frmMain));
                        }
                    }
                }
                
                // Auto-login runs as async void, so its failures are not observed here. Feeds
                // created before an exception are still wired for quotes below.
                if(M4.Properties.Settings.Default.AutoLoginFeedsOnStartup)
                    AutoLogin();
            }
            catch (FileNotFoundException ex)
            {
                // A missing file or assembly for a feed is reported the same way as any other
                // exception.
                _frmMain.WriteOutput(ex);
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
            // Quote handlers are attached to distinct instances (the shared DataServer feed is
            // wired once, above).
            foreach (var feed in GetFeeds())
            {
                // Feeds without level-1 support get no quote handler, though they stay in the
                // other tables.
                var feedL1 = feed as ILevel1Provider;
                if (feedL1 != null)
                    feedL1.NewQuote += _dataFeed_NewQuote;
            }

            // The AsyncOperation is created on the thread that constructs the manager and is bound
            // to that thread's context.
            _asyncOp = AsyncHelper.CreateOperation();
        }
        /// <summary>
        /// Starts the login of each distinct feed and hooks connection logging; the constructor
        /// calls it only when the auto-login setting is on. As async void it returns to the
        /// constructor at its first incomplete await, so the constructor finishes before Eikon's
        /// login completes, and any feeds after Eikon are reached only after that login.
        /// </summary>
        private async void AutoLogin()
        {
            var feeds = GetFeeds();
            foreach (var feedL in feeds)
            {
                // The connection handler is attached only here, so without auto-login this class
                // writes no connection status lines for the feeds.
                feedL.OnConnectionChanged += DataFeed_OnConnectionChanged;
                // Eikon logs in on the calling context and is awaited before the next feed. The
                // others start on background threads with exceptions swallowed.
                if (feedL.FeedKey == "Eikon")
                {
                    // The callback passed to Login ignores whatever string the login reports.
                    await feedL.Login(s =>
                    {
                    });
                }
                else if (feedL.FeedKey == "SYNEVEL Markets")
                {
                    // SYNEVEL Markets is skipped if it is already logged in.
                    if (!feedL.LoggedIn) ThreadManager.Manager.StartNewBackgroundThread(async () =>
                    {
                        try
                        {
                            await feedL.Login(s =>
                            {
                            });
                        }
                        catch { }


                    });
                }
                else
                {
                    ThreadManager.Manager.StartNewBackgroundThread(async () =>
                    {
                        try
                        {
                            await feedL.Login(s =>
                            {
                            });
                        }
                        catch { }
                    });
                }
            }
        }
        /// <summary>
        /// Registers a feed in the master table and in every capability table it implements, then
        /// looks up its sign-up link. FeedsDictionary.Add runs first, so a duplicate key throws
        /// before any capability table changes.
        /// </summary>
        private void AddFeed(IDataFeed feed)
        {
            // Dictionary.Add throws on a duplicate key, so each feed key can be added only once.
            FeedsDictionary.Add(feed.FeedKey, feed);
            CheckFeeds(feed);
            DataFeedWebSite tempDFW;
            // Three feed types are matched by a fixed site name. Every other feed is matched by
            // its FeedKey appearing somewhere inside a site name.
            if (feed is InteractiveBrokerDataFeed)
            {
                tempDFW = _dataFeedWebSites.FirstOrDefault(x => x.Name.Contains("Interactive Brokers"));
            }
            else if(feed is IQDataFeed)
            {
                tempDFW = _dataFeedWebSites.FirstOrDefault(x => x.Name.Contains("IQ Feed"));
            }
            else if (feed is Trading.FXCMTrading.FriedbergDirect)
            {
                // The site name is matched by substring, with the spelling used by the service
                // data.
                tempDFW = _dataFeedWebSites.FirstOrDefault(x => x.Name.Contains("Freedberg Direct"));
            }
            else
            {
                // FirstOrDefault takes the first site whose name contains the key, so a short key
                // can match a longer site name listed earlier.
                tempDFW = _dataFeedWebSites.FirstOrDefault(x => x.Name.Contains(feed.FeedKey));
            }
            // With no matching site, the feed's SignUpUrl is left unchanged.
            if (tempDFW != null)
            {
                feed.SignUpUrl = tempDFW.Url;
            }
        }

        private readonly System.ComponentModel.AsyncOperation _asyncOp;

        /// <summary>
        /// Adds the feed to each capability table it implements. As in AddFeed, a key already
        /// present in a table makes Add throw, which leaves the feed in the tables filled before
        /// that point.
        /// </summary>
        private void CheckFeeds(IDataFeed feed)
        {
            var level1Provider = feed as ILevel1Provider;
            if (level1Provider != null)
            {
                Level1Feeds.Add(feed.FeedKey, level1Provider);
            }
            var historyProvider = feed as IHistoryProvider;
            if (historyProvider != null)
            {
                HistoricalDataFeeds.Add(feed.FeedKey, historyProvider);
            }
            
            var newsProvider = feed as INewsSupported;
            if (newsProvider != null)
            {
                NewsFeeds.Add(feed.FeedKey, newsProvider);   
            }
        }

        /// <summary>
        /// Writes one connection status line per event; the icon and text depend only on
        /// isConnected.
        /// </summary>
        private void DataFeed_OnConnectionChanged(string feedName, bool isConnected)
        {
            if (isConnected)
            {
                _frmMain.WriteOutput(feedName + " connection established",
                    OutputIcon.Established, OutputType.ConnectionStatus);
            }
            else
            {
                _frmMain.WriteOutput(feedName + " connection NOT established",
                    OutputIcon.NotEstablished, OutputType.ConnectionStatus);
            }
        }
        #endregion

        #region Feeds methods
        /// <summary>
        /// Prunes DataServer keys once logged in. It does nothing before login or without
        /// DataServer access; NewsFeeds is not touched, because DataServer keys are never added to
        /// it.
        /// </summary>
        public void RefreshFeedKeys()
        {
            if (_dsFeed != null && _dsFeed.LoggedIn)
            {
                foreach (var feed in DataServerLiveFeedsNames)
                {
                    var feedKey = _dsFeed.FeedKey + " " + feed;
                    // Unused DataServer feed keys are dropped after login, so only feeds the
                    // server offers stay selectable.
                    if (!_dsFeed.Feeds.ContainsKey(feedKey) && FeedsDictionary.ContainsKey(feedKey))
                    {
                        FeedsDictionary.Remove(feedKey);
                        HistoricalDataFeeds.Remove(feedKey);
                        Level1Feeds.Remove(feedKey);
                    }
                }
            }
        }

        /// <summary>
        /// Only the exact key "IB" combined with tick bars is rejected. Every other pair, including
        /// keys that are not registered, reports support.
        /// </summary>
        public bool IsFeedSupportPeriodicity(string feedKey ,ManagerPeriodicity periodicity)
        {
            if (feedKey == "IB" && periodicity == ManagerPeriodicity.Tick)
                return false;
            return true;
        }
        
        #endregion

        #region IDataManager Members


        #region Getters and settings

        /// <summary>
        /// Result order follows FeedsDictionary enumeration, and each FeedKey is kept at its first
        /// occurrence. The Count test only skips the lookup for the first feed.
        /// </summary>
        public List<IDataFeed> GetFeeds()
        {
            var result = new List<IDataFeed>();
            foreach (var feed in FeedsDictionary.Values)
            {
                // Distinct by FeedKey, so instances shared under several keys appear once.
                if (result.Count == 0 || result.FirstOrDefault(f => f.FeedKey == feed.FeedKey) == null)
                    result.Add(feed);
            }
            return result;
        }

        /// <summary>
        /// The feeds are collected with ToList first, so the dictionary is not changed while it is
        /// being enumerated.
        /// </summary>
        public void RemoveNotSelectedFeeds()
        {
            // Feeds that cannot be selected are removed from every lookup table together so the
            // tables stay consistent.
            var tempFeedList = FeedsDictionary.Values.Where(feed => !feed.CanBeSelected).ToList();
            foreach (var f in tempFeedList)
            {
                FeedsDictionary.Remove(f.FeedKey);
                Level1Feeds.Remove(f.FeedKey);
                HistoricalDataFeeds.Remove(f.FeedKey);
                NewsFeeds.Remove(f.FeedKey);
            }
        }

        /// <summary>
        /// Returns null when no registered feed supports news.
        /// </summary>
        public INewsSupported GetNewsDataFeed()
        {
            return NewsFeeds.Values.FirstOrDefault();
        }

        /// <summary>
        /// Only feeds whose module status is Stable are offered, each with its current connection
        /// status. The local-data entry is appended last, so it always ends the list.
        /// </summary>
        public List<Tuple<string, FeedStatus>> GetFeedsKeys()
        {
            var result =
                FeedsDictionary.Where(f => f.Value.ModuleStatus == FeedModuleStatus.Stable)
                    .Select(feed => new Tuple<string, FeedStatus>(feed.Key, feed.Value.Status))
                    .ToList();
            // A pseudo-feed for local data is always listed as connected.
            result.Add(new Tuple<string, FeedStatus>("No Feed (Local Data)", FeedStatus.Connected));
            return result;
        }

        #endregion

        #region Stop data

        /// <summary>
        /// Stops every distinct feed. An exception from one feed is printed to the console, and the
        /// remaining feeds are still stopped.
        /// </summary>
        public void StopData()
        {
            var feeds = GetFeeds();
            foreach (var feed in feeds)
            {
                try
                {
                    if (feed != null)
                        feed.StopData();
                }
                catch (Exception exc)
                {
                    Console.WriteLine(exc);
                }
            }
        }

        #endregion

        #region Get history

        /// <summary>
        /// Resolves the request in order: a registered feed with a named, source-less symbol
        /// (composite or direct), then a local source, then the error box. A named symbol whose
        /// source is not local data gets an empty answer without a message. Any other unmatched
        /// case shows the feed error box unless the key is the local-data pseudo feed.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, ManagerSymbol symbol,
            ManagerPeriodicity periodicity, int interval,
             int barsCount, DateTime? startTime = null, DateTime? endTime = null, CancellationToken cancellationToken = default)
        {
            // Feed history applies only to named symbols without a local source. Expression
            // symbols are built from their parameters' history.
            if (HistoricalDataFeeds.ContainsKey(feedKey) && symbol.Source == null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                // Composite symbols ask this same feed for each parameter's history through
                // CalculateCompositeBarsData, which calls back into the GetHistory overloads.
                if (symbol.IsExpression)
                {
                    return new HistoryRequestAnswer(
                        await
                            CalculateCompositeBarsData(feedKey, symbol, periodicity, interval, barsCount, startTime,
                                endTime));
                }
                // The provider also receives the key, because one provider can be registered under
                // several keys.
                return
                    await
                        HistoricalDataFeeds[feedKey].GetHistoryAsync(feedKey, symbol.Name, periodicity, interval, barsCount, startTime,
                            endTime, cancellationToken: cancellationToken);

            }
            if (symbol.Source != null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                if (symbol.Source is ILocalData)
                {
                    return new HistoryRequestAnswer(
                        await GetLocalHistory(symbol, periodicity, interval, barsCount, startTime, endTime));
                }
            }
            else if (feedKey != "No Feed (Local Data)")
            {
                ShowFeedError(feedKey);
            }
            // Every unmatched case ends with an empty answer, whether or not the error box was
            // shown.
            return new HistoryRequestAnswer();
        }

        /// <summary>
        /// Uses the same routing as the Task overload, but the result arrives through onCompleted.
        /// When the feed error box is shown, onCompleted is not called either, so a caller waiting
        /// on the callback gets no completion in that case.
        /// </summary>
        public void GetHistoryAsync(string feedKey, ManagerSymbol symbol,
            ManagerPeriodicity periodicity, int interval,
             int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null,
            DateTime? endTime = null, CancellationToken cancellationToken = default)
        {
            IHistoryProvider dataFeed;
            if (HistoricalDataFeeds.TryGetValue(feedKey, out dataFeed) && symbol.Source == null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                if (symbol.IsExpression)
                {
                    // This overload reports through the callback, so composites run on
                    // AsyncHelper. Unknown sources never invoke onCompleted.
                    AsyncHelper.RunAsync(
                        async asyncOp =>
                        {
                            List<BarData> bars =
                            await
                                CalculateCompositeBarsData(feedKey, symbol, periodicity, interval, barsCount, startTime,
                                    endTime);
                            onCompleted(new HistoryRequestAnswer(bars));
                        });
                    return;
                }
                // Direct symbols use the provider's own callback API, which receives the caller's
                // onCompleted directly.
                dataFeed.GetHistoryCallBack(feedKey, symbol.Name, periodicity, interval, 
                        barsCount, onCompleted, startTime,
                            endTime, cancellationToken);
            }
            else if (symbol.Source != null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                if (symbol.Source is ILocalData)
                {
                    // Local history is read on AsyncHelper and reported through onCompleted.
                    GetLocalHistoryAsync(symbol, periodicity, interval, onCompleted, barsCount, startTime, endTime);
                }
            }
            else
            {
                if (feedKey == "No Feed (Local Data)")
                {
                    // The local-data pseudo key with no usable symbol completes at once with an
                    // empty answer.
                    onCompleted(new HistoryRequestAnswer());
                }
                else
                {
                    ShowFeedError(feedKey);
                }
            }
        }
        /// <summary>
        /// End-anchored overload that asks for barsCount bars ending at endTime. Composite symbols
        /// pass that end time, so every parameter request shares the same end.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, ManagerSymbol symbol, ManagerPeriodicity periodicity, int interval,
            DateTime endTime, int barsCount, CancellationToken cancellationToken = default)
        {
            if (HistoricalDataFeeds.ContainsKey(feedKey) && symbol.Source == null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                if (symbol.IsExpression)
                {
                    return new HistoryRequestAnswer(
                        await CalculateCompositeBarsData(feedKey, symbol, periodicity, interval, barsCount, endTime: endTime));
                }
                return await HistoricalDataFeeds[feedKey].GetHistory(feedKey, symbol.Name, periodicity, interval, endTime,
                        barsCount, cancellationToken);
            }
            if (symbol.Source != null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                if (symbol.Source is ILocalData)
                {
                    return
                        new HistoryRequestAnswer(
                            await GetLocalHistory(symbol, periodicity, interval, barsCount, endTime: endTime));
                }
            }
            else if (feedKey != "No Feed (Local Data)")
            {
                ShowFeedError(feedKey);
            }
            return new HistoryRequestAnswer();
        }

        /// <summary>
        /// Count-only overload with no time bounds. Composites then end their parameter requests at
        /// the current time, and local sources are read without a date filter.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, ManagerSymbol symbol, ManagerPeriodicity periodicity, int interval,
            int barsCount, CancellationToken cancellationToken = default)
        {
            IHistoryProvider dataFeed;
            if (HistoricalDataFeeds.TryGetValue(feedKey, out dataFeed) && symbol.Source == null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                if (symbol.IsExpression)
                {
                    return new HistoryRequestAnswer(await CalculateCompositeBarsData(feedKey, symbol, periodicity, interval,
                        barsCount));
                }
                return await dataFeed.GetHistory(feedKey, symbol.Name, periodicity, interval, barsCount, cancellationToken);
            }
            if (symbol.Source != null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                if (symbol.Source is ILocalData)
                {
                    return new HistoryRequestAnswer(await GetLocalHistory(symbol, periodicity, interval, barsCount));
                }
            }
            else if (feedKey != "No Feed (Local Data)")
            {
                ShowFeedError(feedKey);
            }
            return new HistoryRequestAnswer();
        }

        /// <summary>
        /// Range overload. timeout goes only to the feed; composites ask for 0 bars with startTime
        /// set, which gives CalculateCompositeBarsData a single attempt.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, ManagerSymbol symbol,
            ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = 40,
            CancellationToken cancellationToken = default)
        {
            IHistoryProvider dataFeed;
            if (HistoricalDataFeeds.TryGetValue(feedKey, out dataFeed) && symbol.Source == null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                if (symbol.IsExpression)
                {
                    return
                        new HistoryRequestAnswer(await CalculateCompositeBarsData(feedKey, symbol, periodicity, interval, 0,
                            startTime: startTime, endTime: endTime));
                }
                return await dataFeed.GetHistory(feedKey, symbol.Name, periodicity, interval, startTime, endTime, timeout, cancellationToken);
            }
            if (symbol.Source != null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                if (symbol.Source is ILocalData)
                {
                    return
                        new HistoryRequestAnswer(
                            await GetLocalHistory(symbol, periodicity, interval, startTime: startTime, endTime: endTime));
                }
            }
            else if (feedKey != "No Feed (Local Data)")
            {
                ShowFeedError(feedKey);
            }
            return new HistoryRequestAnswer();
        }

        /// <summary>
        /// Reads the symbol's local source in full, with no filter, compression or trimming.
        /// Symbols without a recognised local source yield an empty list.
        /// </summary>
        public async Task<List<BarData>> GetHistory(ManagerSymbol symbol)
        {
            return await ReadLocalData(symbol);
        }

        #endregion

        #region Show chart

        /// <summary>
        /// Returns an open docked chart that covers the request; otherwise it creates, docks and
        /// returns a new one. Null means the new chart loaded too few bars.
        /// </summary>
        public async Task<ctlChart> GetChart(string feedKey, ChartSelection selection, bool createNew, RadDock dpWatch = null)
        {
            // An open chart is reused when its settings match and it has at least the requested
            // bars.
            if (!createNew)
            {
                foreach (DockWindow dw in _frmMain.DockingManager.DockWindows)
                {
                    // Only the first control of each dock window is examined, and only when its
                    // Name is "ctlChart".
                    if (dw.Controls[0].Name == "ctlChart")
                    {
                        var openChart = (ctlChart)dw.Controls[0];
                        // BarsCount uses >=, so a chart with more bars can serve a smaller
                        // request; every other setting must match exactly. StartDate is compared
                        // with object Equals, so two nulls match.
                        if (openChart.Symbol.Equals(selection.Symbol) && openChart.BarsCount >= selection.BarsCount
                            && openChart.Periodicity == selection.Periodicity
                            && openChart.BarInterval == selection.BarInterval
                            && openChart.AllData == selection.TakeAllData
                            && Equals(openChart.TakeStartDate, selection.StartDate))
                        {
                            return openChart;
                        }
                    }
                }
            }
            var title = selection.ChartName ?? GetChartTitle(selection.Symbol.Name, selection.Periodicity, selection.BarInterval);
            _frmMain.ShowStatus("Requesting " + title + "...");

            var InitParams = new ChartInitParams(feedKey, _frmMain, this, true);

            // CreateAsync loads the data before the chart is docked, and RecordCount then shows
            // whether the load worked.
            var chart = await ctlChart.CreateAsync(InitParams, selection.Symbol,
                selection.Periodicity, selection.BarInterval, selection.BarsCount, selection.TakeAllData, selection.StartDate);
            // Three bars or fewer counts as a failed load.
            if (chart.StockChartX1.RecordCount > 3)
            {
                chart.Dock = DockStyle.Fill;
                // Only a chart that passed the bar check is handed to the main form and docked.
                _frmMain.CreateChart(chart, title, new ChartCreateParams(feedKey, dpWatch));
                _frmMain.ShowStatus("Loaded " + title + ", " + chart.StockChartX1.RecordCount + " bars");
                return chart;
            }
            // Any load with three bars or fewer is reported to the user as a timeout.
            RadMessageBox.Show(@"Failed to load " + title, "Timeout", MessageBoxButtons.OK, RadMessageIcon.Error);
            _frmMain.ShowStatus("Failed to load " + title);
            return null;
        }

        /// <summary>
        /// Builds the chart type selected by ChartControl inside the caller's container and hands
        /// it to the main form. Only styles 0 and 1 await InitRTChartAsync; the LightningChart
        /// styles are created and shown without that call. As async void it cannot be awaited, and
        /// only the ctlChart failure path reports back through OnChartComplete.
        /// </summary>
        public async void LoadRealTimeChartAsync(ChartCreateParams param, ChartSelection selection)
        {
            var title = GetChartTitle(selection.Symbol.Name, selection.Periodicity, selection.BarInterval);
            _frmMain.ShowStatus("Requesting " + title + "...");

            string error = null;
            // ChartControl selects the chart style: 0 is ctlChart, 1 is the trading chart, 2 to 5
            // are LightningChart 2D, 3D, multi-2D and multi-3D, and anything else is the spider
            // chart.
            if (selection.ChartControl == 0)
            {
                var chart = new ctlChart(new ChartInitParams(param.FeedKey, _frmMain, this, false), selection.Symbol,
                    selection.Periodicity, selection.BarInterval, selection.BarsCount, selection.TakeAllData, selection.StartDate, true);
                // BeforeLoadData lets the caller adjust the chart before any data request; the
                // trading chart uses BeforeLoadTradingData for the same step.
                param.BeforeLoadData?.Invoke(chart);
                //Loading text label
                var moneyFlowLbl = new Label();
                moneyFlowLbl.AutoSize = true;
                moneyFlowLbl.ForeColor = Color.Red;
                moneyFlowLbl.Text = @"Loading Chart".ToUpper();
                moneyFlowLbl.Font = new Font(moneyFlowLbl.Font.FontFamily, 18f, FontStyle.Bold);
                var container = param.Container as DockWindow;
                if (container != null)
                {
                    chart.InitComponent(container);
                }

                // An empty or whitespace string means success; any other text is passed to
                // FailedToLoadChart as the reason shown in the status bar.
                error = await chart.InitRTChartAsync();
                if (string.IsNullOrWhiteSpace(error))
                {
                    chart.Dock = DockStyle.Fill;
                    if (container != null)
                    {
                        container.Controls.Remove(moneyFlowLbl);
                    }
                    _frmMain.CreateChart(chart, title, param);
                    _frmMain.ShowStatus("Loaded " + title + ", " + chart.StockChartX1.RecordCount + " bars");
                    // Context menus and the template are applied only after the main form has
                    // received the chart, and OnComponentLoaded runs last.
                    chart.BindContextMenuEvents();
                    await chart.LoadTemplate(selection.TemplatePath);
                    chart.OnComponentLoaded();
                }
                else
                {
                    // Passing null to OnChartComplete tells the caller that no chart was produced.
                    FailedToLoadChart(title, container, error);
                    param?.OnChartComplete?.Invoke(null);
                }
               
            }
            else if(selection.ChartControl == 1)
            {
                var chart = new ctlTradingChart(new ChartInitParams(param.FeedKey, _frmMain, this, false), selection.Symbol,
                    selection.Periodicity, selection.BarInterval, selection.BarsCount, selection.TakeAllData, selection.StartDate, true);
                param.BeforeLoadTradingData?.Invoke(chart);
                //Loading text label
                var moneyFlowLbl = new Label();
                moneyFlowLbl.AutoSize = true;
                moneyFlowLbl.ForeColor = Color.Red;
                moneyFlowLbl.Text = @"Loading Chart".ToUpper();
                moneyFlowLbl.Font = new Font(moneyFlowLbl.Font.FontFamily, 18f, FontStyle.Bold);
                var container = param.Container as DockWindow;
                if (container != null)
                {
                    chart.InitComponent(container);
                }

                // When InitRTChartAsync returns an error, this style does nothing further: the
                // chart is not docked and OnChartComplete is not called.
                error = await chart.InitRTChartAsync();
                if (string.IsNullOrWhiteSpace(error))
                {
                    chart.Dock = DockStyle.Fill;
                    if (container != null)
                    {
                        // Clearing removes everything already in the container, whereas style 0
                        // removes only the label.
                        container.Controls.Clear();
                    }
                    _frmMain.CreateChart(chart, title, param);
                    chart.OnComponentLoaded();
                }

            }
            else if (selection.ChartControl == 2)
            {
                // All LightningChart styles share listCharts, so a linked setting can reach any
                // chart of the same Chart2D3D kind that was created here.
                var chart = new ctlLightningChartSingleSymbol1(new ChartInitParams(param.FeedKey, _frmMain, this, false), selection.Symbol,
                    selection.Periodicity, selection.BarInterval, selection.BarsCount, selection.TakeAllData, selection.StartDate,
                    true, listCharts, Chart2D3D.Single2D);
                if (listCharts.Count == 0)
                {
                    chart.Id = 1;
                }
                else
                {
                    // Ids are count + 1. Since charts are never removed from listCharts here, ids
                    // stay unique.
                    chart.Id = listCharts.Count + 1;
                }


                // Each LightningChart reports setting changes through Chart_UpdateValue, which
                // relays them to the charts linked with it.
                chart.UpdateValue += Chart_UpdateValue;
                listCharts.Add(chart);
                //Loading text label
                var moneyFlowLbl = new Label();
                moneyFlowLbl.AutoSize = true;
                moneyFlowLbl.ForeColor = Color.Red;
                moneyFlowLbl.Text = @"Loading Chart".ToUpper();
                moneyFlowLbl.Font = new Font(moneyFlowLbl.Font.FontFamily, 18f, FontStyle.Bold);
                var container = param.Container as DockWindow;
                if (container != null)
                {
                    chart.InitComponent(container);
                }

                
                // error is still null at this point, so this branch is always taken for style 2.
                if (string.IsNullOrWhiteSpace(error))
                {
                    chart.Dock = DockStyle.Fill;
                    if (container != null)
                    {
                        container.Controls.Clear();
                    }
                    _frmMain.CreateChart(chart, title, param);
                    chart.OnComponentLoaded();
                }

                
            }
            else if (selection.ChartControl == 3)
            {
                // Styles 3, 4, 5 and the spider chart repeat style 2 with a different Chart2D3D
                // value and no error check.
                var chart = new ctlLightningChartSingleSymbol1(new ChartInitParams(param.FeedKey, _frmMain, this, false), selection.Symbol,
                    selection.Periodicity, selection.BarInterval, selection.BarsCount, selection.TakeAllData, selection.StartDate,
                    true, listCharts, Chart2D3D.Single3D);
                if (listCharts.Count == 0)
                {
                    chart.Id = 1;
                }
                else
                {
                    chart.Id = listCharts.Count + 1;
                }
                chart.UpdateValue += Chart_UpdateValue;
                listCharts.Add(chart);
                //Loading text label
                var moneyFlowLbl = new Label();
                moneyFlowLbl.AutoSize = true;
                moneyFlowLbl.ForeColor = Color.Red;
                moneyFlowLbl.Text = @"Loading Chart".ToUpper();
                moneyFlowLbl.Font = new Font(moneyFlowLbl.Font.FontFamily, 18f, FontStyle.Bold);
                var container = param.Container as DockWindow;
                if (container != null)
                {
                    chart.InitComponent(container);
                }

                chart.Dock = DockStyle.Fill;
                if (container != null)
                {
                    container.Controls.Clear();
                }
                _frmMain.CreateChart(chart, title, param);
                chart.OnComponentLoaded();
            }
            else if (selection.ChartControl == 4)
            {
                var chart = new ctlLightningChartSingleSymbol1(new ChartInitParams(param.FeedKey, _frmMain, this, false), selection.Symbol,
                    selection.Periodicity, selection.BarInterval, selection.BarsCount, selection.TakeAllData, selection.StartDate,
                    true, listCharts, Chart2D3D.Multi2D);
                if (listCharts.Count == 0)
                {
                    chart.Id = 1;
                }
                else
                {
                    chart.Id = listCharts.Count + 1;
                }
                chart.UpdateValue += Chart_UpdateValue;
                listCharts.Add(chart);
                //Loading text label
                var moneyFlowLbl = new Label();
                moneyFlowLbl.AutoSize = true;
                moneyFlowLbl.ForeColor = Color.Red;
                moneyFlowLbl.Text = @"Loading Chart".ToUpper();
                moneyFlowLbl.Font = new Font(moneyFlowLbl.Font.FontFamily, 18f, FontStyle.Bold);
                var container = param.Container as DockWindow;
                if (container != null)
                {
                    chart.InitComponent(container);
                }

                chart.Dock = DockStyle.Fill;
                if (container != null)
                {
                    container.Controls.Clear();
                }
                _frmMain.CreateChart(chart, title, param);
                chart.OnComponentLoaded();
            }

            else if (selection.ChartControl == 5)
            {
                var chart = new ctlLightningChartSingleSymbol1(new ChartInitParams(param.FeedKey, _frmMain, this, false), selection.Symbol,
                    selection.Periodicity, selection.BarInterval, selection.BarsCount, selection.TakeAllData, selection.StartDate,
                    true, listCharts, Chart2D3D.Multi3D);
                if (listCharts.Count == 0)
                {
                    chart.Id = 1;
                }
                else
                {
                    chart.Id = listCharts.Count + 1;
                }
                chart.UpdateValue += Chart_UpdateValue;
                listCharts.Add(chart);
                //Loading text label
                var moneyFlowLbl = new Label();
                moneyFlowLbl.AutoSize = true;
                moneyFlowLbl.ForeColor = Color.Red;
                moneyFlowLbl.Text = @"Loading Chart".ToUpper();
                moneyFlowLbl.Font = new Font(moneyFlowLbl.Font.FontFamily, 18f, FontStyle.Bold);
                var container = param.Container as DockWindow;
                if (container != null)
                {
                    chart.InitComponent(container);
                }

                chart.Dock = DockStyle.Fill;
                if (container != null)
                {
                    container.Controls.Clear();
                }
                _frmMain.CreateChart(chart, title, param);
                chart.OnComponentLoaded();
            }
            else
            {
                var chart = new ctlLightningChartSingleSymbol1(new ChartInitParams(param.FeedKey, _frmMain, this, false), selection.Symbol,
                    selection.Periodicity, selection.BarInterval, selection.BarsCount, selection.TakeAllData, selection.StartDate,
                    true, listCharts, Chart2D3D.SpiderChart);
                if (listCharts.Count == 0)
                {
                    chart.Id = 1;
                }
                else
                {
                    chart.Id = listCharts.Count + 1;
                }
                chart.UpdateValue += Chart_UpdateValue;
                listCharts.Add(chart);
                //Loading text label
                var moneyFlowLbl = new Label();
                moneyFlowLbl.AutoSize = true;
                moneyFlowLbl.ForeColor = Color.Red;
                moneyFlowLbl.Text = @"Loading Chart".ToUpper();
                moneyFlowLbl.Font = new Font(moneyFlowLbl.Font.FontFamily, 18f, FontStyle.Bold);
                var container = param.Container as DockWindow;
                if (container != null)
                {
                    chart.InitComponent(container);
                }

                chart.Dock = DockStyle.Fill;
                if (container != null)
                {
                    container.Controls.Clear();
                }
                _frmMain.CreateChart(chart, title, param);
                chart.OnComponentLoaded();
            }
        }

        /// <summary>
        /// Propagates a change from the chart with id chartId to other charts of the same kind that
        /// share that link color. Each property has its own link color.
        /// </summary>
        private async void Chart_UpdateValue(int chartId, Color linkColor, LightningChartSingleSymbolEnum setting, Chart2D3D chart2D3D)
        {
            // firstChart is the sender; each other chart of the same Chart2D3D kind whose link
            // color for the changed setting equals linkColor takes the sender's value. Value
            // settings are assigned only when the target differs, so a target that already matches
            // is left untouched.
            var firstChart = listCharts.FirstOrDefault(x => x.Id == chartId);
            // Filtering on Chart2D3D keeps 2D and 3D charts from syncing with each other even when
            // they share a link color.
            foreach (var secondChart in listCharts.Where(x => x.Id != chartId && x.Chart2D3D == chart2D3D))
            {
                if (setting == LightningChartSingleSymbolEnum.ColorScheme && secondChart.ColorSchemeLinkColor == linkColor)
                {
                    if (secondChart.ColorScheme != firstChart.ColorScheme)
                    {
                        secondChart.ColorScheme = firstChart.ColorScheme;
                    }
                }
                else if (setting == LightningChartSingleSymbolEnum.Interval && secondChart.IntervalLinkColor == linkColor)
                {
                    if (secondChart.IntervalIndex != firstChart.IntervalIndex)
                    {
                        secondChart.IntervalIndex = firstChart.IntervalIndex;
                    }
                }
                else if (setting == LightningChartSingleSymbolEnum.ScatterPlote && secondChart.ScatterPloteLinkColor == linkColor)
                {
                    if (secondChart.ScatterPlotIndex != firstChart.ScatterPlotIndex)
                    {
                        secondChart.ScatterPlotIndex = firstChart.ScatterPlotIndex;
                    }
                }
                else if (setting == LightningChartSingleSymbolEnum.Symbol && secondChart.SymbolLinkColor == linkColor)
                {
                    if (!string.Equals(secondChart.SymbolText, firstChart.SymbolText))
                    {
                        secondChart.SymbolText = firstChart.SymbolText;
                    }
                }
                else if (setting == LightningChartSingleSymbolEnum.Template && secondChart.TemplateLinkColor == linkColor)
                {
                    if (secondChart.TemplateIndex != firstChart.TemplateIndex)
                    {
                        secondChart.TemplateIndex = firstChart.TemplateIndex;
                    }
                }
                else if (setting == LightningChartSingleSymbolEnum.ZoomBar && secondChart.ZoomBarLinkColor == linkColor)
                {
                    // Zoom ranges are copied every time. When the sender still uses its default
                    // range, the target also calls DefaultMinMaxMult.
                    secondChart.MinimumDate = firstChart.MinimumDate;
                    secondChart.MaximumDate = firstChart.MaximumDate;
                    if (firstChart.IsDefaultDateTime)
                    {
                        secondChart.DefaultMinMaxMult();
                    }
                }
                else if (setting == LightningChartSingleSymbolEnum.DatabaseList && secondChart.DatabaseListLinkColor == linkColor)
                {
                    // The list actions are collected and applied after the loop, which then uses
                    // the sender's checked and unchecked item changes.
                    _secondlist.Add(secondChart);
                }
                else if (setting == LightningChartSingleSymbolEnum.XMLList && secondChart.XMLListLinkColor == linkColor)
                {
                    _secondlist.Add(secondChart);
                }
                else if (setting == LightningChartSingleSymbolEnum.DatabaseListSync && secondChart.DatabaseListLinkColor == linkColor)
                {
                    _secondlist.Add(secondChart);
                }
                else if (setting == LightningChartSingleSymbolEnum.XMLListSync && secondChart.XMLListLinkColor == linkColor)
                {
                    _secondlist.Add(secondChart);
                }
                else if(setting ==LightningChartSingleSymbolEnum.Cursor && secondChart.ZoomBarLinkColor == linkColor)
                {
                    secondChart._isFree = false;
                    // A target with no recorded mouse position always takes the sender's;
                    // otherwise it updates only when X or Y differ.
                    if(secondChart.MouseMove == null || 
                        (secondChart.MouseMove.X != firstChart.MouseMove.X || secondChart.MouseMove.Y != firstChart.MouseMove.Y))
                    {
                        secondChart.MouseMove = firstChart.MouseMove;
                        secondChart.Change_lightningChartZoomBar_MouseMove();
                    }

                    
                }
                else if (setting == LightningChartSingleSymbolEnum.ChangeToZoombar && secondChart.ZoomBarLinkColor == linkColor)
                {
                    secondChart._isFree = false;
                    // Lock marks the command as relayed so the receiving chart does not broadcast
                    // it back.
                    secondChart.Lock = true;
                    secondChart.ZoombarCommand_Click(null, null);
                    secondChart.Lock = false;
                }
                else if (setting == LightningChartSingleSymbolEnum.ChangeToCursor && secondChart.ZoomBarLinkColor == linkColor)
                {
                    secondChart._isFree = false;
                    secondChart.Lock =true;// Lock is added as a filter which we can ignore this function in the secondChart
                    secondChart.CursorCommand_Click(null, null);
                    secondChart.Lock = false;
                }
                else if (setting == LightningChartSingleSymbolEnum.MovingCursor && secondChart.ZoomBarLinkColor == linkColor)
                {
                    secondChart._isFree = false;
                    // Moving-cursor relays call the handler without setting Lock, unlike the two
                    // mode switches above.
                    secondChart.ChangeCursorCommand_Click(null, null);
                }

            }
            // Deferred list actions run in the order the charts were collected. Each branch
            // re-checks setting and link color, which every collected chart already matched.
            if (_secondlist.Count() > 0)
            {
                foreach (var secondChart in _secondlist)
                {
                    if (setting == LightningChartSingleSymbolEnum.DatabaseList && secondChart.DatabaseListLinkColor == linkColor)
                    {
                        //Pick out the items to check and uncheck if the user checked/unchecked them
                        secondChart.CheckLists.Clear();
                        secondChart.UncheckLists.Clear();
                        //Pick up checked checklist
                        secondChart.CheckLists.AddRange(firstChart.ChangedRadCheckedListDataItemList.Where(x => x.Checked).Select(x => x.Text));
                        //Pick up Unchecked checklist
                        secondChart.UncheckLists.AddRange(firstChart.ChangedRadCheckedListDataItemList.Where(x => !x.Checked).Select(x => x.Text));
                        //So by adding the list of checked and unchecked, can be sent as a check list or uncheck list
                        //result we can have bi-directional check and uncheck
                        secondChart._isFree = false;
                        // The flag picks the database variant (true) or the XML variant (false),
                        // matching the two list settings.
                        secondChart.ChangeDatabaseSyncOrXMLSync(true);
                    }
                    else if (setting == LightningChartSingleSymbolEnum.XMLList && secondChart.XMLListLinkColor == linkColor)
                    {
                        //Pick out the items to check and uncheck if the user checked/unchecked them
                        secondChart.CheckLists.Clear();
                        secondChart.UncheckLists.Clear();
                        //Pick up checked checklist
                        secondChart.CheckLists.AddRange(firstChart.ChangedRadCheckedListDataItemList.Where(x => x.Checked).Select(x => x.Text));
                        //Pick up Unchecked checklist
                        secondChart.UncheckLists.AddRange(firstChart.ChangedRadCheckedListDataItemList.Where(x => !x.Checked).Select(x => x.Text));
                        //So by adding the list of checked and unchecked, can be sent as a check list or uncheck list
                        //result we can have bi-directional check and uncheck
                        secondChart._isFree = false;
                        secondChart.ChangeDatabaseSyncOrXMLSync(false);
                    }
                    else if (setting == LightningChartSingleSymbolEnum.DatabaseListSync && secondChart.DatabaseListLinkColor == linkColor)
                    {
                        secondChart._isFree = false;
                        // Sync commands are replayed by calling the target's button handler with a
                        // null sender and null arguments.
                        secondChart.btnDatabaseSync_Click(null, null);
                    }
                    else if (setting == LightningChartSingleSymbolEnum.XMLListSync && secondChart.XMLListLinkColor == linkColor)
                    {
                        secondChart._isFree = false;
                        secondChart.btnXMLSync_Click(null, null);
                    }
                }
                // Clearing keeps the shared scratch list from carrying charts into the next call.
                _secondlist.Clear();
            }
            // This throws if no chart has id chartId, since firstChart is dereferenced.
            firstChart.IsDefaultDateTime = false;
        }

        /// <summary>
        /// Loads a chart for a symbol with a local source. A source that is not ILocalData returns
        /// at once with no status text and no callback. A loading label sits centred in the
        /// container while InitRTChartAsync runs.
        /// </summary>
        public async void LoadLocalChartAsync(ChartCreateParams param, ManagerSymbol symbol, string templatePath = null)
        {
            var source = symbol.Source as ILocalData;
            if (source == null)
                return;

            // The title uses the source's TimePeriod text instead of GetChartTitle.
            var title = symbol.Name + " " + source.TimePeriod;
            _frmMain.ShowStatus("Requesting " + title + "...");

            var chart = new ctlChart(new ChartInitParams(param.FeedKey, _frmMain, this, false), symbol, true);
            //Loading text label
            var moneyFlowLbl = new Label();
            moneyFlowLbl.AutoSize = true;
            moneyFlowLbl.Text = @"Loading Chart".ToUpper();
            moneyFlowLbl.Font = new Font(moneyFlowLbl.Font.FontFamily, 18f, FontStyle.Bold);
            var container = param.Container as DockWindow;
            if (container != null)
            {
                container.Controls.Add(moneyFlowLbl);
                Positioning.Center(moneyFlowLbl);
            }

            var error = await chart.InitRTChartAsync();
            if (string.IsNullOrWhiteSpace(error))
            {
                chart.Dock = DockStyle.Fill;
                if (container != null)
                {
                    container.Controls.Remove(moneyFlowLbl);
                }
                _frmMain.CreateChart(chart, title, param);
                _frmMain.ShowStatus("Loaded " + title + ", " + chart.StockChartX1.RecordCount + " bars");
                
                //Binding the context menu events
                chart.BindContextMenuEvents();

                await chart.LoadTemplate(templatePath);
            }
            else
            {
                // The label changes to a timeout message but stays in the container, because it is
                // removed only on success.
                moneyFlowLbl.Text = @"Failed To Load Data due to Timeout".ToUpper();
                FailedToLoadChart(title, container, error);
                param?.OnChartComplete?.Invoke(null);
            }
        }

        /// <summary>
        /// Computes a relative-strength series for an expression symbol and asks the main form to
        /// build the chart. Null data, from a non-expression symbol or from a run that found too
        /// few common dates, is reported as a failed load.
        /// </summary>
        public async void LoadCompositeChart(ChartCreateParams param, ChartSelection selection)
        {
            // This overload reads only the symbol's name for the title.
            var title = GetChartTitle(selection.Symbol, selection.Periodicity, selection.BarInterval);
            _frmMain.ShowStatus("Requesting " + title + "...");

            var data = await CalculateCompositeData(param.FeedKey, selection);
            if (data != null && data.Values != null)
            {
                // The main form gets the computed series and the ChartControl style, and picks the
                // chart type from them.
                _frmMain.CreateNewChart(param, data, selection.ChartControl);
                _frmMain.ShowStatus(string.Format("Loaded {0}, {1} bars", title, data.Values.Count));
            }
            else FailedToLoadChart(title, param.Container);
        }

        /// <summary>
        /// Produces one value per common date. It fetches each parameter's history from feedKey,
        /// keeps the dates where every parameter has exactly one bar, and evaluates the NCalc
        /// expression on the chosen price field. A retry loop widens the request while parameters
        /// return too few bars; all-data and start-date requests get a single pass. Returns null
        /// for non-expression symbols or when no pass succeeds.
        /// </summary>
        public async Task<RelativeStrengthChartData> CalculateCompositeData(string feedKey, ChartSelection exprSymbolSelection)
        {
            // chartData stays null unless a pass collects a source for every parameter symbol.
            RelativeStrengthChartData chartData = null;
            if (exprSymbolSelection.Symbol.IsExpression)
            {
                var symbolsBars = new Dictionary<ManagerSymbol, List<BarData>>();
                var sources = new List<RelativeStrengthSource>();
                // maxBars starts at the requested count and only grows between attempts; the later
                // checks still compare against the original BarsCount.
                var maxBars = exprSymbolSelection.BarsCount;
                // Lowest size accepted on the final attempt.
                var minBarsCount = 10;

                // Try getting bars for all symbols, 4 attempts for each symbol
                int attempts = exprSymbolSelection.TakeAllData || exprSymbolSelection.StartDate.HasValue ? 1 : 4;
                for (int i = 0; i < attempts; i++)
                {
                    // Each attempt refetches every parameter from scratch with the enlarged
                    // maxBars.
                    symbolsBars.Clear();
                    // If feedKey has no history provider, each parameter request shows the feed
                    // error box and returns an empty answer.
                    foreach (var param in exprSymbolSelection.Symbol.ExpressionParams)
                    {
                        // Parameter symbols are built from the name alone; a repeated parameter is
                        // fetched once when ManagerSymbol equality treats the two as the same.
                        var symbol = new ManagerSymbol(param);
                        if (!symbolsBars.ContainsKey(symbol))
                        {
                            HistoryRequestAnswer history;
                            // The end time is read again for each parameter, so requests in one
                            // pass can end at slightly different moments.
                            var endDate = DateTime.Now;
                            if (exprSymbolSelection.TakeAllData)
                            {
                                // All-data mode asks for everything from DateTimeExt.UnixStart up
                                // to now.
                                history = await GetHistory(feedKey, symbol, exprSymbolSelection.Periodicity,
                                    exprSymbolSelection.BarInterval, DateTimeExt.UnixStart,
                                    endDate);
                            }
                            else if (exprSymbolSelection.StartDate.HasValue)
                            {
                                history = await GetHistory(feedKey, symbol, exprSymbolSelection.Periodicity,
                                    exprSymbolSelection.BarInterval, exprSymbolSelection.StartDate.Value,
                                    endDate);
                            }
                            else
                            {
                                history = await GetHistory(feedKey, symbol, exprSymbolSelection.Periodicity,
                                exprSymbolSelection.BarInterval, endDate, maxBars);
                            }
                            // Bars are stored under the parameter symbol for the date intersection
                            // below.
                            symbolsBars.Add(symbol, history.Data);
                        }
                    }
                    // Keep only the dates common to all symbols
                    bool lastAttempt = i == attempts - 1;
                    var commonDates = new List<DateTime>();
                    // Example with BarsCount 100 and four attempts: parameters returning 100 and
                    // 60 bars retry on attempts one to three. On attempt four both have at least
                    // 10 bars, so the loop falls through to date matching.
                    if (!exprSymbolSelection.TakeAllData
                        && symbolsBars.Values.Count(b => b.Count >= exprSymbolSelection.BarsCount) != symbolsBars.Count
                        && (!lastAttempt || symbolsBars.Values.Count(b => b.Count >= minBarsCount) != symbolsBars.Count))
                    {
                        // Not every symbol returned the requested bar count, and this is not yet
                        // the final attempt with at least 10 bars each, so the request is widened
                        // and retried. The widening is twice the shortfall of the shortest series.
                        // Example: maxBars 100 and shortest series 70 gives 100 + (100 - 70) * 2 =
                        // 160.
                        maxBars += (maxBars - symbolsBars.Values.Min(b => b.Count)) * 2;
                        continue;
                    }
                    // A date counts as common only when every symbol has exactly one bar matching
                    // it by periodicity. The first symbol's dates are the candidate set, so a date
                    // it lacks can never be common.
                    symbolsBars.Values.First().Select(b => b.TradeDate).ToList().ForEach(date =>
                    {
                        // A parameter with two bars inside one period for a date, such as
                        // duplicate daily rows, excludes that date.
                        if (symbolsBars.Values.Count(bars => bars.Count(b => b.TradeDate.EqualsByPeriodicity(date, exprSymbolSelection.Periodicity)) == 1) ==
                            symbolsBars.Count)
                        {
                            commonDates.Add(date);
                        }
                    });
                    // All-data requests accept any overlap. Otherwise the result needs the full
                    // bar count, or on the last attempt more than 10 common dates. Exactly 10 is
                    // not enough.
                    if ((exprSymbolSelection.TakeAllData ||
                         commonDates.Count >= exprSymbolSelection.BarsCount || 
                         (lastAttempt && commonDates.Count > minBarsCount)))
                    {
                        // Sorting helps only the Contains test below; each source keeps its bars
                        // in the order its feed returned them.
                        commonDates = commonDates.OrderBy(date => date).ToList();
                        foreach (var kv in symbolsBars)
                        {
                            var source = new RelativeStrengthSource() {Key = kv.Key.Name};
                            // Contains with a comparer matches by periodicity, so a bar stamped at
                            // another time within the same period is kept.
                            kv.Value.Where(bar =>
                                commonDates.Contains(bar.TradeDate,
                                    (x, y) => x.EqualsByPeriodicity(y, exprSymbolSelection.Periodicity))).ToList().ForEach(bar =>
                            {
                                // PriceField.Calculate turns each bar into the single number fed
                                // to the expression.
                                source.Values.Add(new RelativeStrengthPrice()
                                {
                                    Date = bar.TradeDate,
                                    Value =
                                        exprSymbolSelection.PriceField.Calculate(bar)
                                });
                            });
                            sources.Add(source);
                        }
                        break;
                    }
                    else
                    {
                        // The shortfall in common dates is tripled and added to the request.
                        // Example: 100 wanted and 80 common gives maxBars + 60.
                        var deltaLength = exprSymbolSelection.BarsCount - commonDates.Count;
                        maxBars += deltaLength*3;
                    }
                }

                // Sources exist only when a pass reached the break, so this is false when every
                // attempt fell short and chartData stays null.
                if (sources.Count == symbolsBars.Count)
                {
                    // InitialCount records the originally requested count, not the widened
                    // maxBars.
                    chartData =
                        new RelativeStrengthChartData()
                        {
                            TimeFrame = new TimeFrame(exprSymbolSelection.BarInterval, exprSymbolSelection.Periodicity),
                            Values = new List<RelativeStrengthChartItem>(),
                            Expression = exprSymbolSelection.Symbol,
                            PriceField = exprSymbolSelection.PriceField,
                            InitialCount = exprSymbolSelection.BarsCount
                        };
                    var settingsExpression = exprSymbolSelection.Symbol.Expression;
                    try
                    {
                        // sources[0] drives the index. Every source was filtered to the same
                        // common dates, so all have the same length and order.
                        for (var index = 0; index < sources[0].Values.Count; index++)
                        {
                            foreach (var param in exprSymbolSelection.Symbol.ExpressionParams)
                            {
                                // Sources are keyed by ManagerSymbol.Name, so this lookup depends
                                // on that name equalling the parameter string.
                                var source = sources.FirstOrDefault(s => s.Key == param);
                                if (source != null)
                                {
                                    settingsExpression.Parameters[param] = source.Values[index].Value;
                                }
                            }
                            // NCalc reuses this expression across rows, so each row overwrites the
                            // previous parameter values before evaluating. Infinity and NaN, for
                            // example from division by zero, are stored as 0.
                            var result = (double) settingsExpression.Evaluate();
                            if (result == double.PositiveInfinity ||
                                result == double.NegativeInfinity ||
                                double.IsNaN(result))
                                result = 0;

                            // Each row takes its date from the first source.
                            chartData.Values.Add(new RelativeStrengthChartItem()
                            {
                                Date = sources[0].Values[index].Date,
                                SeriesValue = result
                            });
                        }
                    }
                    catch (Exception exc)
                    {
                        // An evaluation failure at any row stops the loop; chartData keeps the
                        // rows computed so far and is still returned.
                        _frmMain.WriteOutput(exc);
                    }
                }
            }
            return chartData;
        }

        #region Composite chart methods

        /// <summary>
        /// OHLC counterpart of CalculateCompositeData, used by the GetHistory overloads for
        /// expression symbols. It uses the same fetch, retry and date intersection, but evaluates
        /// the expression once per price field to build full bars. An empty list, never null, comes
        /// back for non-expression symbols or when no attempt succeeds.
        /// </summary>
        public async Task<List<BarData>> CalculateCompositeBarsData(string feedKey, ManagerSymbol symbol,
            ManagerPeriodicity periodicity, int interval, int barsCount, DateTime? startTime = null,
            DateTime? endTime = null)
        {
            var chartData = new List<BarData>();
            if (symbol.IsExpression)
            {
                var symbolsBars = new Dictionary<ManagerSymbol, List<BarData>>();
                var commonSymbolsBars = new Dictionary<string, List<BarData>>();
                var maxBars = barsCount;
                var minBarsCount = 10;
                // Only startTime forces a single attempt; an end time alone still allows four.
                int attempts = startTime.HasValue ? 1 : 4;
                for (int i = 0; i<attempts; i++)
                {
                    symbolsBars.Clear();
                    foreach (var param in symbol.ExpressionParams)
                    {
                        
                        var psymbol = new ManagerSymbol(param);
                        if (!symbolsBars.ContainsKey(psymbol))
                        {
                            HistoryRequestAnswer history;
                            // Without an end time, each parameter is requested up to the current
                            // time.
                            var endtime = endTime.HasValue ? endTime.Value : DateTime.Now;
                            if (startTime.HasValue)
                            {
                                history = await GetHistory(feedKey, psymbol, periodicity, 
                                interval, startTime.Value, endtime);
                            }
                            else
                            {
                                history = await GetHistory(feedKey, psymbol, periodicity, interval, endtime, maxBars);
                            }
                            symbolsBars.Add(psymbol, history.Data);
                        }
                    }
                    // Keep only the dates common to all symbols
                    bool lastAttempt = i == attempts - 1;
                    var commonDates = new List<DateTime>();
                    // This uses the same retry rule as CalculateCompositeData, except that here an
                    // explicit start time allows only one attempt.
                    if (
                        symbolsBars.Values.Count(b => b.Count >= barsCount) != symbolsBars.Count
                        && (!lastAttempt || symbolsBars.Values.Count(b => b.Count >= minBarsCount) != symbolsBars.Count))
                    {
                        maxBars += (maxBars - symbolsBars.Values.Min(b => b.Count)) * 2;
                        continue;
                    }
                    symbolsBars.Values.First().Select(b => b.TradeDate).ToList().ForEach(date =>
                    {
                        if (symbolsBars.Values.Count(bars => bars.Count(b => b.TradeDate.EqualsByPeriodicity(date, periodicity)) == 1) ==
                            symbolsBars.Count)
                        {
                            commonDates.Add(date);
                        }
                    });

                    // With barsCount 0, as the range overload passes, this test and the retry test
                    // above always pass, so any overlap is accepted, even none.
                    if ((commonDates.Count >= barsCount ||
                         (lastAttempt && commonDates.Count > minBarsCount)))
                    {
                        commonDates = commonDates.OrderBy(date => date).ToList();
                        foreach (var kv in symbolsBars)
                        {
                            var commonData = new List<BarData>();
                            kv.Value.Where(bar =>
                                commonDates.Contains(bar.TradeDate,
                                    (x, y) => x.EqualsByPeriodicity(y, periodicity))).ToList().ForEach(bar =>
                            {
                                commonData.Add(bar);
                            });
                            // This is keyed by symbol name. The evaluation below looks parameters
                            // up by name, so a parameter whose name is missing here is left unset
                            // for that row.
                            commonSymbolsBars.Add(kv.Key.Name, commonData);
                        }
                        break;
                    }
                    else
                    {
                        var deltaLength = barsCount - commonDates.Count;
                        maxBars += deltaLength * 3;
                    }
                }

                // commonSymbolsBars is filled only on a successful pass, so a failed run returns
                // the empty list.
                if (commonSymbolsBars.Count == symbolsBars.Count)
                {
                    var settingsExpression = symbol.Expression;
                    try
                    {
                        // The first entry supplies both the row count and the dates.
                        var all = commonSymbolsBars.First();
                        var count = all.Value.Count;

                        // Each composite bar evaluates the expression four times, feeding open,
                        // high, low and close in turn. Volume is left at 1 from BarFactory.Create.
                        for (var index = 0; index < count; index++)
                        {
                            // The first symbol's dates become the composite dates. This relies on
                            // every list holding the same common dates in the same order.
                            var resultBar = BarFactory.Create(all.Value[index].TradeDate, 0, 1, null);
                            // One type index picks both the input field and the output field, so
                            // open prices in produce the composite open out.
                            for (var type = 0; type < 4; type++)
                            {
                                foreach (var param in symbol.ExpressionParams)
                                {
                                    if (commonSymbolsBars.ContainsKey(param))
                                    {
                                        switch (type)
                                        {
                                            case 0:
                                                settingsExpression.Parameters[param] =
                                                    commonSymbolsBars[param][index].OpenPrice;
                                                break;
                                            case 1:
                                                settingsExpression.Parameters[param] =
                                                    commonSymbolsBars[param][index].HighPrice;
                                                break;
                                            case 2:
                                                settingsExpression.Parameters[param] =
                                                    commonSymbolsBars[param][index].LowPrice;
                                                break;
                                            case 3:
                                                settingsExpression.Parameters[param] =
                                                    commonSymbolsBars[param][index].ClosePrice;
                                                break;
                                        }

                                    }
                                }
                                var result = (double)settingsExpression.Evaluate();
                                if (result == double.PositiveInfinity ||
                                    result == double.NegativeInfinity ||
                                    double.IsNaN(result))
                                    result = 0;

                                switch (type)
                                {
                                    case 0:
                                        resultBar.OpenPrice = result;
                                        break;
                                    case 1:
                                        resultBar.HighPrice = result;
                                        break;
                                    case 2:
                                        resultBar.LowPrice = result;
                                        break;
                                    case 3:
                                        resultBar.ClosePrice = result;
                                        break;
                                }
                            }
                            chartData.Add(resultBar);
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failure at any bar stops the loop, and the bars built so far are
                        // returned.
                        _frmMain.WriteOutput(exc);
                    }
                }
            }
            return chartData;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Re-enables the first ctlChart left in the container after a failed load.
        /// </summary>
        private void FailedToLoadChart(string title, object chartContainer, string reason = "")
        {
            // The reason, when given, follows the title in the status bar.
            _frmMain.ShowStatus("Failed to load " + title + ". " + reason);
            var container = chartContainer as DockWindow;
            if (container != null && container.Controls.Count > 0 && container.Controls[0] != null)
            {
                for (int i = 0; i < container.Controls.Count; i++)
                {
                    var tChart = container.Controls[i] as ctlChart;
                    if (tChart != null)
                    {
                        tChart.Enabled = true;
                        return;
                    }
                }
            }
        }

        #endregion

        public string GetChartTitle(string title, ManagerPeriodicity barPeriodicity, int barSize)
        {
            // An interval of 0 omits the number. Example: "EURUSD 5 Min", or "EURUSD Daily" for 1
            // day.
            string size = barSize == 0 ? "" : barSize.ToString();
            switch (barPeriodicity)
            {
                // These units always include the size text, so an interval of 0 gives two spaces,
                // for example "EURUSD  Min".
                case ManagerPeriodicity.Secondly:
                    title += " " + size + " Sec";
                    break;
                case ManagerPeriodicity.Minutely:
                    title += " " + size + " Min";
                    break;
                case ManagerPeriodicity.Hourly:
                    title += " " + size + " Hour";
                    break;
                case ManagerPeriodicity.Daily:
                    // Daily and weekly use the word form for intervals of 0 or 1; 2 or more gives
                    // for example "EURUSD 2 Day".
                    if (barSize > 1)
                        title += " " + size + " Day";
                    else
                        title += " Daily";
                    break;
                case ManagerPeriodicity.Weekly:
                    if (barSize > 1)
                        title += " " + size + " Wk";
                    else
                        title += " Weekly";
                    break;
                case ManagerPeriodicity.Tick:
                    title += " " + size + " Tick";
                    break;
                case ManagerPeriodicity.Monthly:
                    title += " " + size + " Month";
                    break;
                case ManagerPeriodicity.Yearly:
                    title += " " + size + " Year";
                    break;
                default:
                    // Other periodicities use the enum member's name as the unit.
                    title += " " + size + " " + barPeriodicity;
                    break;
            }

            return title;
        }

        /// <summary>
        /// Uses only the symbol's name.
        /// </summary>
        public string GetChartTitle(ManagerSymbol symbol, ManagerPeriodicity barPeriodicity, int barSize)
        {
            return GetChartTitle(symbol.Name, barPeriodicity, barSize);
        }

        public string GetChartTitle(string title, TimeFrame timeframe)
        {
            return GetChartTitle(title, timeframe.Periodicity, timeframe.Interval);
        }

        #endregion

        #region Quotes methods

        private void _dataFeed_NewQuote(string feedKey, WrappedQuote quote)
        {
            // Only symbols that Subscribe pre-registered for a composite are cached here. Other
            // quotes pass straight through to OnNewQuote.
            var fs = new FeedSymbol(feedKey, quote.Symbol);
            WrappedQuote price;
            if (_priceUpdates.TryGetValue(fs, out price))
            {
                // A null slot is the placeholder Subscribe adds, so the first quote replaces it.
                // Later quotes update that same object in place, so the cached instance is shared
                // with earlier readers.
                if (price == null)
                {
                    _priceUpdates[fs] = quote;
                }
                else
                {
                    price.Update(quote);
                }
            }
            // Every quote is forwarded, whether or not it was cached.
            OnNewQuote(feedKey, quote);
        }

        /// <summary>
        /// Single exit for quotes: raises NewQuote, then recomputes the composites that use this
        /// symbol. Subscribe also calls it directly with the initial last-price quote.
        /// </summary>
        private void OnNewQuote(string feedKey, WrappedQuote quote)
        {
            if (quote == null)
                return;

            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            var handler = NewQuote;
            handler?.Invoke(feedKey, quote);

            // Composites are recomputed after direct subscribers have seen the parameter quote.
            UpdateCompositeRows(quote.Symbol);
        }

        /// <summary>
        /// Runs on whichever thread raised the quote. It enumerates a ConcurrentDictionary, which
        /// allows Subscribe and UnSubscribe to change it during the loop.
        /// </summary>
        private void UpdateCompositeRows(ManagerSymbol symbol)
        {
            // Every composite that uses the updated symbol is recomputed. A composite is emitted
            // only when every one of its parameters already has a cached quote.
            foreach (var fs in FeedsExpressionSymbols.Keys)
            {
                var expSymbol = fs.Symbol;
                var expression = expSymbol.Expression;
                var prices = new Dictionary<string, WrappedQuote>();
                bool exist = true;
                // The check uses the parameter name, so a quote from any feed key triggers it, but
                // prices are then read only under this composite's feed key.
                if (expSymbol.ExpressionParams.Contains(symbol.Name))
                {
                    foreach (var param in expSymbol.ExpressionParams)
                    {
                        var paramSymbol = new ManagerSymbol(param);
                        // Cached prices are looked up under this composite's feed; a null
                        // placeholder counts as missing and stops the computation.
                        var paramFeedSymbol = new FeedSymbol(fs.FeedKey, paramSymbol);
                        WrappedQuote price;
                        if (_priceUpdates.TryGetValue(paramFeedSymbol, out price) && price != null)
                        {
                            prices.Add(param, price);
                        }
                        else
                        {
                            exist = false;
                            break;
                        }
                    }
                    if (exist)
                    {
                        // The composite timestamp is the newest of its parameters' timestamps.
                        var cp = new WrappedQuote()
                        {
                            Timestamp = prices.Values.Max(v => v.Timestamp),
                            Symbol = expSymbol
                        };
                        // Three passes compute Last, Bid and Ask in turn, each setting every
                        // parameter before evaluating.
                        for (int i = 0; i < 3; i++)
                        {
                            foreach (var pPairs in prices)
                            {
                                switch (i)
                                {
                                    case 0:
                                        expression.Parameters[pPairs.Key] = pPairs.Value.Last;
                                        break;
                                    case 1:
                                        expression.Parameters[pPairs.Key] = pPairs.Value.Bid;
                                        break;
                                    case 2:
                                        expression.Parameters[pPairs.Key] = pPairs.Value.Ask;
                                        break;
                                }
                            }
                            // Any unset parameter makes the value null, and so does a value that
                            // is not a number (a divisor of zero).
                            double? value = (expression.Parameters.Any(p => p.Value == null)) ? null : (double?)expression.Evaluate();
                            // value ?? 0 only keeps IsNaN from receiving null; a null value stays
                            // null.
                            if (value == double.PositiveInfinity || value == double.NegativeInfinity || double.IsNaN(value ?? 0))
                                value = null;
                            switch (i)
                            {
                                case 0:
                                    // Last has no null: a null value gives 0, a quote without a
                                    // last price. Bid and Ask accept null.
                                    cp.Last = value ?? 0;
                                    break;
                                case 1:
                                    cp.Bid = value;
                                    break;
                                case 2:
                                    cp.Ask = value;
                                    break;
                            }
                        }
                        // The composite quote is raised directly rather than through OnNewQuote,
                        // so it never starts another composite recomputation.
                        var handler = NewQuote;
                        handler?.Invoke(fs.FeedKey, cp);

                        WrappedQuote cachedQuote;
                        // A composite is cached only if a slot exists for it. Subscribe creates
                        // slots only for parameters, so a composite slot appears once
                        // GetLastPriceAndVolume has stored one.
                        if (_priceUpdates.TryGetValue(fs, out cachedQuote))
                        {
                            if (cachedQuote == null)
                            {
                                _priceUpdates[fs] = cp;
                            }
                            else
                            {
                                cachedQuote.Update(cp);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a cached quote when one exists. Otherwise it asks the feed for a last tick, then
        /// derives a quote from recent minute bars, and for local sources reads the file. Fetched
        /// values are written with the indexer, which also creates cache entries for pairs
        /// Subscribe never registered.
        /// </summary>
        public async Task<WrappedQuote> GetLastPriceAndVolume(string feedKey, ManagerSymbol symbol)
        {
            var key = new FeedSymbol(feedKey, symbol);
            WrappedQuote price;
            if (_priceUpdates.TryGetValue(key, out price) && price != null)
            {
                // The cached quote object itself is flagged IsHistory and returned, so the flag
                // stays on the shared instance.
                price.IsHistory = true;
                return price;
            }
            // Default result when nothing better is found: no prices, the current time, marked as
            // history.
            WrappedQuote wp = new WrappedQuote()
            {
                Symbol = symbol,
                Timestamp = DateTime.Now,
                IsHistory = true
            };
            if (symbol.Source == null)
            {
                if (FeedsDictionary.ContainsKey(feedKey))
                {
                    
                    if (!symbol.IsExpression)
                    {
                        // A feed with a last-tick call returns here even when the tick is null,
                        // without trying the bar fallback.
                        var feed = FeedsDictionary[feedKey] as IGetLastTickSupported;
                        if (feed != null)
                        {
                            var tick = await feed.GetLastTick(symbol.Name);
                            if (tick != null)
                            {
                                // Volume and sizes are cast to int, dropping any fraction.
                                wp = new WrappedQuote(symbol, tick.Price, (int)tick.Volume, tick.Date,
                                    tick.Ask, (int)tick.AskSize, tick.Bid, (int)tick.BidSize, tick.AdditionalFields);
                                _priceUpdates[key] = wp;
                            }
                            return wp;
                        }
                    }
                    
                    // Feeds without a last-tick call, and all expression symbols, fall back to the
                    // close of the newest bar among up to 30 one-minute bars. Size fields are set
                    // to 1.
                    var lastbars = await GetHistory(feedKey, symbol, ManagerPeriodicity.Minutely, 1, 30);
                    // Expression symbols go through GetHistory, so their fallback is a composite
                    // built from each parameter's minute bars.
                    if (lastbars != null)
                    {
                        // Bars are sorted before the last one is taken, so the order the feed
                        // returns does not matter.
                        var lastBar = lastbars.Data.OrderBy(b => b.TradeDate).LastOrDefault();
                        if (lastBar != null)
                        {
                            wp = new WrappedQuote(symbol, lastBar.ClosePrice, 1, lastBar.TradeDate,
                                lastBar.ClosePrice, 1, lastBar.ClosePrice, 1, lastBar.AdditionalFields);
                            _priceUpdates[key] = wp;
                        }
                    }
                }
            }
            else
            {
                // Local sources read only 2 lines and take the newest date as the last price.
                var lastBar =
                    (await ReadLocalData(symbol, 2)).OrderByDescending(d => d.TradeDate).FirstOrDefault();

                if (lastBar != null)
                {
                    // Bid, ask and sizes stay unset for local sources; only last, volume, extra
                    // fields and time come from the newest row.
                    wp.Last = lastBar.ClosePrice;
                    wp.Volume = (int)lastBar.Volume;
                    wp.AdditionalFields = lastBar.AdditionalFields;
                    wp.Timestamp = lastBar.TradeDate;
                }
            }
            return wp;
        }

        /// <summary>
        /// Checks the key on the calling thread, then does all other work on a background thread.
        /// There it registers composite counts and parameter cache slots, starts an initial price
        /// fetch for each symbol, and subscribes plain symbols and composite parameters with the
        /// feed. For the local-data pseudo key nothing is sent to a feed, but initial prices are
        /// still fetched.
        /// </summary>
        public void Subscribe(string feedKey, params ManagerSymbol[] symbols)
        {
            if (!Level1Feeds.ContainsKey(feedKey) && feedKey != "No Feed (Local Data)")
            {
                ShowFeedError(feedKey);
                return;
            }

            ILevel1Provider level1 = null;
            if (feedKey != "No Feed (Local Data)")
                level1 = Level1Feeds[feedKey];

            ThreadManager.Manager.StartNewBackgroundThread(() =>
            {
                var fSymbols = new List<ManagerSymbol>();
                foreach (var symbol in symbols)
                {
                    // Null and unnamed symbols are skipped entirely, including the initial price
                    // fetch.
                    if (symbol == null || string.IsNullOrWhiteSpace(symbol.Name)) continue;

                    if (symbol.Source == null)
                    {
                        if (symbol.IsExpression)
                        {
                            var fs = new FeedSymbol(feedKey, symbol);
                            // Composite subscriptions are reference-counted per feed and symbol.
                            // UnSubscribe decrements the count and removes the entry at 0. The
                            // check-then-add is not atomic across concurrent Subscribe calls.
                            if (!FeedsExpressionSymbols.ContainsKey(fs))
                            {
                                FeedsExpressionSymbols.TryAdd(fs, 1);
                            }
                            else
                            {
                                FeedsExpressionSymbols[fs]++;
                            }
                            foreach (var param in symbol.ExpressionParams)
                            {
                                var paramSymbol = new ManagerSymbol(param);
                                var paramFeedSymbol = new FeedSymbol(feedKey, paramSymbol);
                                if (!_priceUpdates.ContainsKey(paramFeedSymbol))
                                {
                                    // A null entry marks the parameter as tracked, so
                                    // _dataFeed_NewQuote starts caching its quotes.
                                    _priceUpdates.TryAdd(paramFeedSymbol, null);
                                }
                                // Parameters are added each time they appear, so a name used by
                                // several expressions in one call is listed more than once.
                                fSymbols.Add(paramSymbol);
                            }
                        }
                        else
                        {
                            fSymbols.Add(symbol);
                        }
                    }

                    // The initial price is fetched for every symbol, including local-source
                    // symbols that are never sent to the feed.
                    ThreadManager.Manager.StartNewBackgroundThread(
                        async () =>
                        {
                            try
                            {
                                // For an expression this uses the composite fallback in
                                // GetLastPriceAndVolume. The result goes back through OnNewQuote,
                                // so it also feeds composites that use this symbol.
                                var wq = await GetLastPriceAndVolume(feedKey, symbol);
                                if (wq != null)
                                {
                                    OnNewQuote(feedKey, wq);
                                }
                            }
                            catch (ArgumentNullException)
                            {
                                //BGW will fail due to feed not connected or other errors.
                            }
                        }, TimeSpan.FromMinutes(10));
                }

                // Mass-subscribe feeds get one call with every name and raise SymbolSubscribed
                // once with a null symbol. Other feeds get one thread per symbol, each raising the
                // event with that symbol.
                var level1MassSubscribe = level1 as ILevel1MassSubscribeSupported;
                if (level1MassSubscribe != null)
                {
                    // The feed receives names only; no ManagerSymbol objects reach it here.
                    level1MassSubscribe.Subscribe(fSymbols.Select(x => x.Name).ToArray());
                    var handler = SymbolSubscribed;
                    handler?.Invoke(feedKey, null);
                }
                else if (level1 != null)
                {
                    foreach (var symbol in fSymbols)
                    {
                        ThreadManager.Manager.StartNewBackgroundThread(() =>
                        {
                            // Each symbol gets its own thread, so neither the subscribe order nor
                            // the SymbolSubscribed order is fixed.
                            level1.Subscribe(symbol.Name);
                            var handler = SymbolSubscribed;
                            handler?.Invoke(feedKey, symbol);
                        }, TimeSpan.FromMinutes(10));
                    }
                }
            }, TimeSpan.FromMinutes(10));
        }

        /// <summary>
        /// Lowers composite counts on the caller's thread and collects parameter and plain names,
        /// then unsubscribes them on a background thread. The local-data pseudo key and unknown
        /// keys are ignored without an error box, unlike in Subscribe.
        /// </summary>
        public void UnSubscribe(string feedKey, params ManagerSymbol[] symbols)
        {
            if (!Level1Feeds.ContainsKey(feedKey) || feedKey == "No Feed (Local Data)")
                return;

            ILevel1Provider level1 = null;
            if (feedKey != "No Feed (Local Data)")
                level1 = Level1Feeds[feedKey];

            var toUnsubscribe = new List<string>();
            foreach (var symbol in symbols)
            {
                // Local-source symbols are skipped. The mass unsubscribe below is also bypassed
                // whenever any symbol has a source.
                if (symbol == null || string.IsNullOrWhiteSpace(symbol.Name) || symbol.Source != null) continue;
                {
                    if (symbol.IsExpression)
                    {
                        var fs = new FeedSymbol(feedKey, symbol);
                        if (FeedsExpressionSymbols.ContainsKey(fs))
                        {
                            FeedsExpressionSymbols[fs]--;
                            if (FeedsExpressionSymbols[fs] == 0)
                            {
                                int removedCount;
                                // Once the count is removed, UpdateCompositeRows stops producing
                                // quotes for this composite; the parameters' cache slots stay in
                                // _priceUpdates.
                                FeedsExpressionSymbols.TryRemove(fs, out removedCount);
                            }
                        }
                        // The expression's parameters are unsubscribed even when other subscribed
                        // composites or direct subscriptions still use them.
                        toUnsubscribe.AddRange(symbol.ExpressionParams);
                    }
                    else
                    {
                        toUnsubscribe.Add(symbol.Name);
                    }
                }
            }
            ThreadManager.Manager.StartNewBackgroundThread(() =>
            {
                var level1MassUnSubscribe = level1 as ILevel1MassSubscribeSupported;
                // Mass-capable feeds get one call with all collected names, unless a symbol with a
                // source was passed.
                if (level1MassUnSubscribe != null && !symbols.Any(x => x.Source != null))
                {
                    level1MassUnSubscribe.UnSubscribe(toUnsubscribe.ToArray());
                }
                else
                {
                    foreach (var name in toUnsubscribe)
                    {
                        // Other feeds, and mass feeds when a sourced symbol was passed, get one
                        // call per name on this thread.
                        level1.UnSubscribe(name);
                    }
                }
                var handler = SymbolUnsubscribed;
                handler?.Invoke(feedKey, null);
            }, TimeSpan.FromMinutes(1));
        }

        #endregion

        #region Additinal data feed info

        /// <summary>
        /// Unknown keys return an empty list instead of throwing.
        /// </summary>
        public ICollection<SubscriptionInfo> GetFeedActiveSymbols(string feedKey)
        {
            if (Level1Feeds.ContainsKey(feedKey))
                return Level1Feeds[feedKey].GetActiveSymbols();
            return new List<SubscriptionInfo>();
        }

        /// <summary>
        /// Unknown keys return an empty list, the same fallback as GetFeedActiveSymbols.
        /// </summary>
        public List<string> GetFeedAdditionalFields(string feedKey)
        {
            if (Level1Feeds.ContainsKey(feedKey))
                return Level1Feeds[feedKey].AdditionalFields;
            return new List<string>();
        }

        #endregion

        #endregion

        #region Local data

        /// <summary>
        /// Runs GetLocalHistory on AsyncHelper and delivers the bars through onCompleted.
        /// </summary>
        private void GetLocalHistoryAsync(ManagerSymbol symbol, ManagerPeriodicity periodicity, int interval, Action<HistoryRequestAnswer> onCompleted, int barsCount = 0, DateTime? startTime = null, DateTime? endTime = null)
        {
            AsyncHelper.RunAsync(async asyncOp =>
            {
                var answer = new HistoryRequestAnswer { Data = await GetLocalHistory(symbol, periodicity, interval, barsCount, startTime, endTime) };
                onCompleted(answer);
            });
        }

        /// <summary>
        /// Reads the local file, filters it by the optional range, compresses it to the requested
        /// periodicity and interval when needed, then keeps the newest barsCount bars. Sources that
        /// are not ILocalData return an empty list.
        /// </summary>
        private async Task<List<BarData>> GetLocalHistory(ManagerSymbol symbol, ManagerPeriodicity periodicity, int interval, int barsCount = 0, DateTime? startTime = null, DateTime? endTime = null)
        {
            var res = new List<BarData>();
            var source = symbol.Source as ILocalData;
            if (source != null)
            {
                // The whole file is read: the range and the compression below leave fewer bars
                // than lines, and the newest barsCount of them are kept at the end.
                var result = await ReadLocalData(symbol);

                // Both bounds are inclusive.
                if (startTime.HasValue && endTime.HasValue)
                    result = result.Where(b => b.TradeDate >= startTime && b.TradeDate <= endTime).ToList();
                else if (startTime.HasValue)
                    result = result.Where(b => b.TradeDate >= startTime).ToList();
                else if (endTime.HasValue)
                    result = result.Where(b => b.TradeDate <= endTime).ToList();

                // An empty range returns before any compression.
                if (result.Count == 0) return result;

                var compress = false;
                var compressQuartely = false;
                // By default, bars are compressed only when the target periodicity is coarser than
                // the file's. Quarterly files compress only to periodicities above monthly, and
                // only when the interval is a multiple of 3.
                compress = periodicity > source.TimePeriod.ToManagerPeriodicity();
                compressQuartely = periodicity >= source.TimePeriod.ToManagerPeriodicity();

                // Example: a minute file asked for daily bars compresses; a daily file asked for
                // minute bars does not, and its bars come back unchanged.
                switch (source.TimePeriod)
                {
                    case TimePeriod.Quartely:
                        // Example: a quarterly file asked for 6-month bars compresses, while
                        // 4-month bars do not, because 4 is not a multiple of 3.
                        compress = periodicity > ManagerPeriodicity.Monthly && interval % 3 == 0;
                        compressQuartely = periodicity >= ManagerPeriodicity.Monthly;
                        break;
                    case TimePeriod.Tick:
                        break;
                    case TimePeriod.Minute:
                        break;
                    case TimePeriod.Hourly:
                        break;
                    case TimePeriod.Daily:
                        break;
                    case TimePeriod.Weekly:
                        break;
                    case TimePeriod.Monthly:
                        break;
                    case TimePeriod.Yearly:
                        break;
                }


                // Same-or-coarser targets with an interval above 1 also compress. Example: daily
                // file to a 5-day chart.
                if (source.TimePeriod != TimePeriod.Quartely && compressQuartely && interval > 1) compress = true;

                if (compress)
                {
                    // CompressBars merges the bars into groups that match interval and
                    // periodicity.
                    res = HistoricalHelper.CompressBars(result, interval, periodicity);
                }
                else
                {
                    res = result;
                }
            }
            // A barsCount of 0 or less returns every bar. Otherwise only the newest barsCount bars
            // are kept, because the list is in ascending date order.
            if (barsCount <= 0) return res;
            if (res.Count > barsCount)
            {
                // Example: 500 bars with barsCount 200 drops the first 300, leaving the newest
                // 200.
                res.RemoveRange(0, res.Count - barsCount);
            }
            return res;
        }

        /// <summary>
        /// Dispatches on the source type: a plain file, a composite of local symbols, or a
        /// downloaded portfolio file. lines limits how many rows are read where the reader accepts
        /// it; any other source gives an empty list.
        /// </summary>
        private async Task<List<BarData>> ReadLocalData(ManagerSymbol symbol, int lines = 0)
        {
            var result = new List<BarData>();

            var localSource = symbol.Source as LocalDataFile;
            if (localSource != null)
            {
                return await ReadLocalData(symbol.Name, localSource, lines);
            }

            var compositeSource = symbol.Source as CompositeLocalData;
            if (compositeSource != null)
            {
                return await ReadLocalData(compositeSource, lines);
            }

            var portfolioSource = symbol.Source as PortfolioSymbol;
            if (portfolioSource != null && !string.IsNullOrWhiteSpace(portfolioSource.FilePath))
            {
                var downloadData = await FeedsDataDownloader.LoadDownloadedData(portfolioSource.FilePath);
                if(downloadData != null)
                    result = await FeedsDataDownloader.LoadDownloadedDataBars(downloadData, lines);
            }

            return result;
        }

        /// <summary>
        /// Parses one symbol's data with the source's settings. For text and CSV files, rows are
        /// mapped column by column to the template's checked fields; for MetaStock, each record
        /// maps directly to a bar.
        /// </summary>
        private async Task<List<BarData>> ReadLocalData(string symbolName, LocalDataFile source, int lines = 0)
        {
            var result = new List<BarData>();

            if (source != null)
            {
                if (source.DataType == LocalDataType.txt || source.DataType == LocalDataType.CSV)
                {
                    // The source derives the file path from the symbol name.
                    string filePath = source.GetFilePathByNameWithoutExtension(symbolName);
                    if (File.Exists(filePath) && !string.IsNullOrWhiteSpace(filePath))
                    {
                        List<List<string>> rawData = null;
                        try
                        {
                            // A read failure is reported as a warning and leaves rawData null, so
                            // the method returns an empty list.
                            rawData = await Utils.ReadSeparatedFile(filePath, source.Separator, lines);
                        }
                        catch (Exception exc)
                        {
                            _frmMain.WriteWarningOutput(exc.Message, OutputIcon.Warning, OutputType.Alerts);
                        }

                        int i = 0;
                        // The first row is skipped when it holds the headers. Rows whose field
                        // count differs from row 0 are silently skipped.
                        if (source.Template.FirstLineTags) i = 1;

                        int errCount = 0;
                        if (rawData != null)
                            while (i < rawData.Count)
                            {
                                // Reading stops after 5 consecutive bad rows. Any good row resets
                                // the counter.
                                if (errCount >= 5) break;
                                var bar = BarFactory.Create();
                                try
                                {
                                    // Row 0 sets the expected field count; for a header row, that
                                    // is the header's column count.
                                    if (rawData[i].Count == rawData[0].Count)
                                    {
                                        var badRow = false;
                                        var column = 0;
                                        // column indexes file columns and advances only for checked
                                        // template fields, so the file's column order must match
                                        // the checked fields in order.
                                        foreach (var field in source.Template.DataStructure)
                                        {
                                            if (!field.Checked) continue;

                                            var val = rawData[i][column];
                                            double dVal;
                                            // Unparsable numbers become 0 with no error. Only date
                                            // and time failures reject a row.
                                            double.TryParse(val, out dVal);
                                            switch (field.FieldType)
                                            {
                                                case DataFieldType.Symbol: // always use symbol from external list
                                                    break;
                                                case DataFieldType.Name:
                                                    break;
                                                case DataFieldType.Periodicity:
                                                    if (i == 1)
                                                    {
                                                        var compPeriodicity = ManagerPeriodicity.Minutely.ToString() == val;
                                                        var tf = val.GetTimeFrameFromMetastockFromat();
                                                        var interval = tf.Interval;
                                                        var period = tf.Periodicity;
                                                    }
                                                    break;
                                                case DataFieldType.Date:
                                                    DateTime date;
                                                    if (DateTime.TryParseExact(val, source.Template.DateFormat,
                                                        CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                                                    {
                                                        bar.TradeDate = date;
                                                    }
                                                    else badRow = true;
                                                    break;
                                                case DataFieldType.Time:
                                                    DateTime time;
                                                    if (DateTime.TryParseExact(val, source.Template.TimeFormat,
                                                        CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                                                    {
                                                        // The time is merged into the date already parsed,
                                                        // so the Date field must come before Time in the
                                                        // template.
                                                        bar.TradeDate = new DateTime(bar.TradeDate.Year,
                                                            bar.TradeDate.Month, bar.TradeDate.Day, time.Hour,
                                                            time.Minute, time.Second, time.Millisecond);
                                                    }
                                                    else badRow = true;
                                                    break;
                                                case DataFieldType.Open:
                                                    bar.OpenPrice = dVal;
                                                    break;
                                                case DataFieldType.High:
                                                    bar.HighPrice = dVal;
                                                    break;
                                                case DataFieldType.Low:
                                                    bar.LowPrice = dVal;
                                                    break;
                                                case DataFieldType.Close:
                                                    bar.ClosePrice = dVal;
                                                    break;
                                                case DataFieldType.Volume:
                                                    bar.Volume = dVal;
                                                    break;
                                                case DataFieldType.OpenInterest:
                                                    // Open interest goes into the additional fields
                                                    // instead of a bar property.
                                                    bar.AdditionalFields.Add("OpenInterest", (decimal)dVal);
                                                    break;
                                            }
                                            column++;
                                        }
                                        // A bad row is not added, but the next row is still tried.
                                        if (!badRow)
                                        {
                                            result.Add(bar);
                                            errCount = 0;
                                        }
                                        else errCount++;
                                    }
                                }
                                catch (Exception)
                                {
                                    // Exceptions, such as a template with more checked fields than
                                    // the file has columns, count as bad rows.
                                    errCount++;
                                }
                                i++;
                            }
                    }
                    else
                    {
                        _frmMain.WriteWarningOutput("File does not exist!", OutputIcon.Warning, OutputType.Alerts);
                    }
                }
                else if (source.DataType == LocalDataType.MetaStock)
                {
                    try
                    {
                        // MetaStock data is read from the source folder by symbol name; the lines
                        // limit does not apply to this branch.
                        var msReader = new MetaStockReader();
                        msReader.Path(source.FolderPath);

                        var records = msReader.ReadSymbol(symbolName).ToList();
                        foreach (var record in records)
                        {
                            // Each record becomes one bar, with open interest kept as an
                            // additional field.
                            var bar = BarFactory.Create(record.Day, record.Open, record.High, record.Low, record.Close, record.Volume,
                                new Dictionary<string, decimal>()
                                {
                                    { "OpenInterest", (decimal)record.OpenInterest }
                                });
                            result.Add(bar);
                        }
                    }
                    catch (Exception exc)
                    {
                        // A reader failure is logged, and any bars built before it are still
                        // returned.
                        _frmMain.WriteOutput(exc);
                    }
                }
            }
            // The result is always sorted ascending, which GetLocalHistory relies on when trimming
            // to the newest bars.
            result = result.OrderBy(b => b.TradeDate).ToList(); // sort in assending order
            return result;
        }

        /// <summary>
        /// Builds bars for a composite defined on local data. It reads each member symbol's local
        /// history, keeps the dates present in all of them, and evaluates the composite expression
        /// per field. Members are keyed by their Item1 name, and those names must match the
        /// expression's parameter names.
        /// </summary>
        private async Task<List<BarData>> ReadLocalData(CompositeLocalData compositeSource, int lines = 0)
        {
            var result = new List<BarData>();
            try
            {
                var symbolsHistory = new Dictionary<string, List<BarData>>();
                foreach (var symbol in compositeSource.Symbols)
                {
                    // A repeated name is read once; the first Item2 given for it wins.
                    if (!symbolsHistory.ContainsKey(symbol.Item1))
                    {
                        // Each member is read in full, with no line limit.
                        var history = await ReadLocalData(symbol.Item2);
                        symbolsHistory.Add(symbol.Item1,history);
                    }
                }
                var settingsExpression = new Expression(compositeSource.Expression);
                // An invalid expression is reported as a warning with the NCalc error text and
                // yields an empty list.
                if (!settingsExpression.HasErrors())
                {
                    var parameters = CommonUtils.GetExpressionParameters(settingsExpression);
                    // Find the same dates for hisory of all symbols
                    var commonDates = HistoricalHelper.GetCommonDates(symbolsHistory.Values);
                    var commonSymbolsHistory = new Dictionary<string, List<BarData>>();
                    foreach (var histData in symbolsHistory)
                    {
                        commonSymbolsHistory.Add(histData.Key,
                            new List<BarData>(histData.Value.Where(bar => commonDates.Contains(bar.TradeDate))));
                    }

                    // Every expression parameter must name a composite symbol, or an empty list is
                    // returned.
                    if (commonSymbolsHistory.Count == 0 || parameters.Any(param => !commonSymbolsHistory.ContainsKey(param)))
                    {
                        return new List<BarData>();
                    }
                    // The first member in dictionary order supplies the row count and dates. Rows
                    // are paired by index, so every member must list the common dates in the same
                    // order.
                    var all = commonSymbolsHistory[commonSymbolsHistory.Keys.First()];
                    var count = all.Count;

                    for (var index = 0; index < count; index++)
                    {
                        try
                        {
                            var resultBar = BarFactory.Create(all[index].TradeDate);
                            // The first member's first bar supplies the names of the extra fields.
                            foreach (var field in all[0].AdditionalFields)
                            {
                                // Each extra field starts at 0, so fields left uncalculated below
                                // still exist on the bar.
                                resultBar.AdditionalFields.Add(field.Key, 0);
                            }
                            // Each bar is evaluated five times: close, open, high, low and volume.
                            for (var type = 0; type < 5; type++)
                            {
                                foreach (var param in parameters)
                                {
                                    var item = commonSymbolsHistory[param][index];
                                    switch (type)
                                    {
                                        case 0:
                                            settingsExpression.Parameters[param] = item.ClosePrice;
                                            break;
                                        case 1:
                                            settingsExpression.Parameters[param] = item.OpenPrice;
                                            break;
                                        case 2:
                                            settingsExpression.Parameters[param] = item.HighPrice;
                                            break;
                                        case 3:
                                            settingsExpression.Parameters[param] = item.LowPrice;
                                            break;
                                        case 4:
                                            settingsExpression.Parameters[param] = item.Volume;
                                            break;
                                    }
                                }
                                // Unlike the feed composites, infinite or NaN results are kept as
                                // they are.
                                var res = (double)settingsExpression.Evaluate();
                                switch (type)
                                {
                                    case 0:
                                        resultBar.ClosePrice = res;
                                        break;
                                    case 1:
                                        resultBar.OpenPrice = res;
                                        break;
                                    case 2:
                                        resultBar.HighPrice = res;
                                        break;
                                    case 3:
                                        resultBar.LowPrice = res;
                                        break;
                                    case 4:
                                        resultBar.Volume = res;
                                        break;
                                }
                            }
                            // Failures while computing the extra fields are ignored, so the base
                            // bar is still added.
                            try
                            {
                                var resultAdditional = true;
                                if (all[0].AdditionalFields != null)
                                {
                                    foreach (var field in all[0].AdditionalFields)
                                    {
                                        foreach (var param in parameters)
                                        {
                                            var item = commonSymbolsHistory[param][index];
                                            if (item.AdditionalFields != null && item.AdditionalFields.ContainsKey(field.Key))
                                            {
                                                settingsExpression.Parameters[param] = item.AdditionalFields[field.Key];
                                            }
                                            else
                                            {
                                                resultAdditional = false;
                                                break;
                                            }
                                        }
                                        if (!resultAdditional) break;

                                        // Extra fields are computed only while every parameter has
                                        // them. The first missing field stops the rest and leaves
                                        // them at 0.
                                        resultBar.AdditionalFields[field.Key] = (decimal)settingsExpression.Evaluate();
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            result.Add(resultBar);
                        }
                        catch (Exception)
                        {
                            // do nothing here, just do not calculate and add this row
                        }
                    }
                }
                else
                {
                    _frmMain.WriteWarningOutput(compositeSource.Name + " Expression error - " + settingsExpression.Error + " !",
                        OutputIcon.Warning, OutputType.Alerts);
                }
            }
            catch (Exception exc)
            {
                // Any other failure, such as a member read throwing, is logged, and the bars built
                // so far are returned.
                _frmMain.WriteOutput(exc);
            }
            return result;
        }

        #endregion
        #region Waiting methods

        /// <summary>
        /// Shows a modal error box on the UI thread, using Invoke when called from another thread,
        /// such as a history request's. Invoke blocks the caller until the box is closed.
        /// </summary>
        private void ShowFeedError(string feedKey)
        {
            if (_frmMain.InvokeRequired)
            {
                _frmMain.Invoke(new MethodInvoker(
                    () => RadMessageBox.Show(feedKey + " - DataFeed error!")));
            }
            else
            {
                RadMessageBox.Show(feedKey + " - DataFeed error!");
            }
        }

        /// <summary>
        /// This polls once a second, so the timeout is in seconds. It returns silently on timeout,
        /// and the caller must re-check the condition.
        /// </summary>
        public static async Task WaitForResponse(int timeout, Func<bool> predicate, CancellationToken cancellationToken = default)
        {
            // Example: a timeout of 5 waits at most about five seconds and tests the predicate
            // after each one-second delay, never before the first. A timeout of 0 or less returns
            // at once, and a cancelled token makes Task.Delay throw.
            var syncResponseWaitTime = timeout;
            while (syncResponseWaitTime > 0)
            {
                await Task.Delay(1000, cancellationToken);
                if (predicate())
                {
                    break;
                }
                syncResponseWaitTime--;
            }
        }
        #endregion

        #region Help classes

        /// <summary>
        /// Key for the quote cache and the expression counts: a feed key paired with a symbol. Both
        /// properties are set only in the constructor.
        /// </summary>
        private class FeedSymbol
        {

            #region Constructor and properties

            public FeedSymbol(string feedKey, ManagerSymbol symbol)
            {
                FeedKey = feedKey;
                Symbol = symbol;
            }
            public string FeedKey { get; }
            public ManagerSymbol Symbol { get; }

            #endregion

            #region Methods override

            /// <summary>
            /// The key combines feed and symbol. ManagerSymbol's own equality decides whether two
            /// subscriptions match.
            /// </summary>
            public override int GetHashCode()
            {
                // Equal keys give equal sums as long as ManagerSymbol's hash agrees with its
                // Equals.
                return FeedKey.GetHashCode() + Symbol.GetHashCode();
            }
            public override bool Equals(object obj)
            {
                // The two-argument Equals is the static object.Equals, so null properties compare
                // as equal to null without throwing.
                if (!(obj is FeedSymbol)) return false;
                var fs = (FeedSymbol)obj;
                return Equals(FeedKey, fs.FeedKey) && Equals(Symbol, fs.Symbol);
            }

            public override string ToString()
            {
                // The text form is the feed key and the symbol name, separated by a space;
                // equality does not use it.
                return FeedKey + " " + Symbol.Name;
            }

            #endregion

        }

        #endregion
    }
}
