/*
 * Connects the application to a market-data feed through three DordaDor service objects, one each
 * for level-one quotes, history lookups and news lookups, and turns their raw comma-separated or
 * XML text into quotes, bars and news items. Login creates these objects and starts a launcher
 * process, then waits until system or error messages move Status to Connected or NotConnected;
 * StopData and the launcher's exit drop the objects again. Quote subscriptions are
 * reference-counted in _subscribedSymbols, and incoming quotes are forwarded through NewQuote only
 * for symbols held there. Each history request is registered as a context under a fresh GUID,
 * which comes back as the first field of the response so ProcessHistoryResponse can collect bars
 * until an end, no-data or error marker arrives and then answer the context's callback. Only one
 * news request may be open at a time, guarded by requesingNewsInfo, and each reply is buffered
 * until its end marker before it is parsed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using CommonObjects;

namespace M4
{
    public partial class IQDataFeed : IDataFeed, ILevel1Provider, IHistoryProvider, INewsSupported
    {
        #region Fields

        /// <summary>
        /// Keys that ValidateInstallation checks for an install directory value; the second key is
        /// the 32-bit registry view and is read only when the first gives nothing.
        /// </summary>
        private const string GlobalSettingsRegPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\DTN\IQFeed";
        private const string GlobalSettingsReg32Path = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\DTN\IQFeed";

        /// <summary>
        /// Per-user startup key that PimpIQConnectToSettingsConfig writes the protocol version into
        /// before the launcher starts.
        /// </summary>
        private const string UserSettingsRegPath = @"HKEY_CURRENT_USER\Software\DTN\IQFeed\Startup";
        private const string UserSettingsReg32Path = @"HKEY_CURRENT_USER\Software\Wow6432Node\DTN\IQFeed\Startup";

        /// <summary>
        /// Default wait, in the units DataManager.WaitForResponse takes, that the GetHistory
        /// overloads pass to GetHistoryAsync before it answers "Timed out".
        /// </summary>
        private const int HistoryTicksTimeOut = 40;

        private const int HistoryTicksTimeOutValue = 1000;

        /// <summary>
        ///     Version of protocol used for connection to IQFeed.
        /// </summary>
        private const string ProtocolVersion = "6.0";

        private const int MaxRetryCount = 5;

        /// <summary>
        ///     The symbol used to separate items in the QUOTE_COLUMN and TRADE_COLUMN fields.
        /// </summary>
        private const char DataSeparator = ',';

        /// <summary>
        ///     Constant means that the application will receives this number of data points
        ///     per events.
        /// </summary>
        private const int DatapointsPerSend = 2500;

        /// <summary>
        /// Passed unchanged as the direction argument of every history request.
        /// </summary>
        private const byte BarsDirection = 1;

        /// <summary>
        ///     Seconds interval mark.
        /// </summary>
        private const string SecondsIntervalMarker = @"s";

        /// <summary>
        ///     The string sent to the application when there is no more historical data
        ///     for the ReqHistoryInterval, ReqHistoryDays, ReqHistoryWeeks, or ReqHistoryMonths.
        /// </summary>
        private const string EndHistoryMarker = "!ENDMSG!";

        /// <summary>
        ///     Request for data failes.
        /// </summary>
        private const string NoDataMarker = "!NO_DATA!";

        /// <summary>
        ///     Filter begin time value.
        /// </summary>
        private const string BeginFilterTime = "000101";

        /// <summary>
        ///     Filter end time value.
        /// </summary>
        private const string EndFilterTime = "235959";

        /// <summary>
        /// Start and end times of history requests use the date-only format for daily and longer
        /// periodicities and the date-with-time format for shorter ones.
        /// </summary>
        private const string DateFormat = "yyyyMMdd";
        private const string TimeFormat = "HHmmss";
        private const string DateTimeFormat = "yyyyMMdd HHmmss";

        /// <summary>
        /// Error text which, when it appears as a field in a history response, ends the request and
        /// becomes the error of the returned answer.
        /// </summary>
        private const string UnauthorizedUserId = "Unauthorized user ID.";

        /// <summary>
        /// Created in Login and set to null by Close, so methods that run after a stop find no
        /// service object.
        /// </summary>
        private DordaDor.NewsLookup2 _newsLookup;
        private DordaDor.HistoryLookup4 _historyLookup;

        /// <summary>
        ///     Level 1 service that provides data for quotes.
        /// </summary>
        private DordaDor.LevelOne2 _levelOne;

        /// <summary>
        ///     Current connection process.
        /// </summary>
        private System.Diagnostics.Process _launcherProcess;

        /// <summary>
        /// Field order of a level-one quote message after its leading field; OnRawQuoteRecieved
        /// looks up each value by the position of its name here plus one, so reordering this array
        /// changes which fields are read.
        /// </summary>
        private readonly string[] _quoteStructure =
        {
            "Symbol",
            "Last Date",
            "Last Time",
            "Total Volume",
            "Last Size",
            "Bid",
            "Bid Size",
            "Ask",
            "Ask Size",
            "Open",
            "High",
            "Low",
            "Close",
            "Last",
            "Change",
            "Range",
            "Open Interest",
            "Spread",
            "Tick",
            "Percent Change",
            "Settle",
            "Extended Trading Change"
        };

        /// <summary>
        /// Names of the extra quote values exposed through AdditionalFields; they match the
        /// dictionary keys OnRawQuoteRecieved attaches to each WrappedQuote.
        /// </summary>
        private readonly List<string> _additionalFields = new List<string>
        {
            "LastSize",
            "Open",
            "High",
            "Low",
            "Close",
            "Change",
            "Range",
            "OpenInterest",
            "Spread",
            "Tick",
            "PercentChange",
            "Settle",
            "ExtendedTradingChange"
        };

        /// <summary>
        ///     Quotes for watched symbols.
        /// </summary>
        private readonly ConcurrentDictionary<string,SubscriptionInfo> _subscribedSymbols = new ConcurrentDictionary<string, SubscriptionInfo>();

        /// <summary>
        /// Time zone the feed's timestamps are read in: request times are converted into it, and
        /// incoming quote and bar times are converted out of it.
        /// </summary>
        private System.TimeZoneInfo _timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById("Eastern Standard Time");

        /// <summary>
        /// Culture for parsing the feed's numbers and dates, so a local decimal separator cannot
        /// change how a value such as "12.5" is read.
        /// </summary>
        private CultureInfo _enUsCulture = new CultureInfo("en-US");

        private readonly frmMain _frmMain;

        /// <summary>
        /// Backing field of Status; the setter raises OnConnectionChanged only when the value
        /// actually changes.
        /// </summary>
        private FeedStatus _status;

        /// <summary>
        /// Pending history requests, matched to responses by ID; each is removed once its callback
        /// has run, and ClearHistoryContexts fails and removes them all. Accesses lock the list
        /// itself.
        /// </summary>
        private readonly List<IQHistoricalDataContext> _historicalContexts = new List<IQHistoricalDataContext>();
        /// <summary>
        /// Serialises only the bar-compression step of ProcessHistoryResponse.
        /// </summary>
        private readonly object historyLock = new object();

        /// <summary>
        /// Set when a news request is sent and cleared when its reply has been parsed or a news
        /// error arrives; while set, further news requests return without sending anything.
        /// </summary>
        private bool requesingNewsInfo = false;

        /// <summary>
        /// These buffers collect news reply chunks until the end marker arrives; each request
        /// method empties its buffer before sending.
        /// </summary>
        private string storyData;

        private string newsHeadLinesData;
        private string newsConfigData;
        /// <summary>
        /// Makes _newsLookup_OnNewsConfigMsg drop the first chunk of each config reply; reset to
        /// true after each complete reply.
        /// </summary>
        private bool newsFirstLine = true;

        public string SignUpUrl { get; set; } = "";

        #endregion

        #region Constructor

        /// <summary>
        ///     Constructor of IQFeed data feed.
        /// </summary>
        /// <param name="frmMain">The MainForm instance.</param>
        public IQDataFeed(frmMain frmMain)
        {
            // The main form's IQFeedStream flag gates subscriptions and incoming quotes, and the
            // form receives subscription warnings.
            _frmMain = frmMain;

            LoginControl = new ctlIQLoginInfo(Properties.IQSettings.Default);
        }

        #endregion

        #region Properties

        public int Order
        {
            get { return 10; }
        }

        public string FeedKey
        {
            get { return "IQ Feed"; }
        }

        public bool CanBeSelected { set; get; }

        public UserControl LoginControl { get; }

        public Image MiniLogo
        {
            get { return Properties.Resources.iqfeed; }
        }

        /// <summary>
        /// A Connected status with no level-one object is corrected to NotConnected on read, so a
        /// closed feed never reports itself connected.
        /// </summary>
        public FeedStatus Status
        {
            get
            {
                if (_status == FeedStatus.Connected && _levelOne == null)
                    _status = FeedStatus.NotConnected;

                return _status;
            }
            // Assigning the current value does nothing, so repeated system messages raise no
            // repeated events.
            private set
            {
                if (_status == value)
                    return;

                _status = value;
                // The event passes true only for Connected; ConnectInProcess, Disconnected and
                // NotConnected all report false.
                if (OnConnectionChanged != null)
                    OnConnectionChanged(FeedKey, Status == FeedStatus.Connected);
            }
        }

        public FeedModuleStatus ModuleStatus
        {
            get
            {
                return FeedModuleStatus.Stable;
            }
        }

        /// <summary>
        /// True also while connecting and after a server disconnect; only NotConnected counts as
        /// logged out.
        /// </summary>
        public bool LoggedIn { get { return Status != FeedStatus.NotConnected; } }

        public bool Disposed { get; private set; }

        public event Action<string, bool> OnConnectionChanged;

        #endregion

        #region Imports 

        public event NewQuoteDelegate NewQuote;

        #endregion


        #region News Support

        public event Action<string> NewsTextResponse;
        public event Action<string> NewsErrorResponse;
        public event Action<List<NodeStructure>> NewsFiltersResponse;
        public event Action<List<NewsHeader>> NewsHeadersResponse;

        #endregion

        #region Methods

        #region News Support

        /// <summary>
        /// Sends a news configuration request; the reply arrives in chunks through
        /// _newsLookup_OnNewsConfigMsg and is delivered as a tree by NewsFiltersResponse.
        /// </summary>
        public void GetNewsFilters()
        {
            if (requesingNewsInfo)
                return;

            requesingNewsInfo = true;
            newsConfigData = "";
            _newsLookup.ReqNewsConfig("x", "");
        }

        /// <summary>
        /// Requests up to 10000 headlines for the filter; the reply is assembled by
        /// _newsLookup_OnNewsHeadlinesMsg and delivered through NewsHeadersResponse.
        /// </summary>
        public void GetNewsHeaders(string filter)
        {
            if (requesingNewsInfo)
                return;

            requesingNewsInfo = true;
            newsHeadLinesData = "";
            _newsLookup.ReqNewsHeadlines(filter, "", "x", 10000, "", "");
        }

        /// <summary>
        /// The story is requested by the id that ParseHeadlines stored at index 1 of FullItem; the
        /// text comes back through NewsTextResponse.
        /// </summary>
        public void GetNewsText(NewsHeader header)
        {
            if (requesingNewsInfo)
                return;

            requesingNewsInfo = true;

            if (header.FullItem.Count > 1 && !header.FullItem[1].ToString().Equals(""))
            {
                storyData = "";
                _newsLookup.ReqNewsStory(header.FullItem[1].ToString(), "x", "", "");
            }
        }

        #endregion

        #region FeedControl Methods

        /// <summary>
        /// Creates the three service objects, checks the install, writes the protocol setting,
        /// starts the launcher and waits up to 60 for Status to settle. onLogined receives an empty
        /// string on success and a message prefixed with FeedKey otherwise.
        /// </summary>
        public async Task Login(Action<string> onLogined)
        {
            // Setting ConnectInProcess first lets the wait below tell when a system or error
            // message has moved Status on.
            Status = FeedStatus.ConnectInProcess;

            SetSettings();

            _levelOne = new DordaDor.LevelOne2();
            _levelOne.OnErrorMsg += _levelOne_OnErrorMsg;
            _levelOne.OnFundamentalMsg += _levelOne_OnFundamentalMsg;
            // Summary and update messages share one handler and are parsed with the same field
            // layout.
            _levelOne.OnSummaryMsg += OnRawQuoteRecieved;
            _levelOne.OnUpdateMsg += OnRawQuoteRecieved;
            _levelOne.OnOtherMsg += _levelOne_OnOtherMsg;
            _levelOne.OnSystemMsg += _levelOne_OnSystemMsg;

            _historyLookup = new DordaDor.HistoryLookup4();
            _historyLookup.OnHistoryReceived += OnHistoryReceived;
            _historyLookup.OnErrorMsg += _historyLookup_OnErrorMsg;

            _newsLookup = new DordaDor.NewsLookup2();
            _newsLookup.OnError += _newsLookup_OnError;
            _newsLookup.OnOtherMsg += _newsLookup_OnOtherMsg;
            _newsLookup.OnNewsStoryMsg += _newsLookup_OnNewsStoryMsg;
            _newsLookup.OnNewsHeadlinesMsg += _newsLookup_OnNewsHeadlinesMsg;
            _newsLookup.OnNewsConfigMsg += _newsLookup_OnNewsConfigMsg;

            try
            {
                // Without an install directory value in either registry view, the login ends
                // before any process is started.
                if (!ValidateInstallation())
                {
                    onLogined?.Invoke(FeedKey + ": An IQFeed installation was not detected");
                    Status = FeedStatus.NotConnected;
                    return;
                }

                PimpIQConnectToSettingsConfig();
                // The launcher's exit calls StopData, so closing it ends the session and fails any
                // pending history requests.
                _launcherProcess = System.Diagnostics.Process.Start(Application.StartupPath + @"\RunIQFeed.exe");
                _launcherProcess.EnableRaisingEvents = true;
                _launcherProcess.Exited += _launcherProcess_Exited;

                var cancellationTokenSource = new CancellationTokenSource();

                // Returns true once Status is Connected or NotConnected; otherwise blocks 100 ms
                // and returns false, which paces the polling.
                bool TimeOut()
                {
                    if (Status == FeedStatus.Connected || Status == FeedStatus.NotConnected)
                        return true;
                    Task.Delay(100, cancellationTokenSource.Token).Wait();
                    return false;
                }

                const int timeout = 60;
                await DataManager.WaitForResponse(timeout, TimeOut, cancellationTokenSource.Token);

                // Checked once more after the wait: still in progress means the time ran out, so
                // the objects are dropped and Status becomes NotConnected.
                if (!TimeOut())
                {
                    cancellationTokenSource.Cancel(true);
                    Close();
                    onLogined?.Invoke(FeedKey + ": Connection aborted by timeout");
                    return;
                }

                // NotConnected here comes from a level-one or history error message containing
                // "not connected".
                if (Status == FeedStatus.NotConnected)
                {
                    onLogined?.Invoke(FeedKey + ": Connection failed");
                    return;
                }

                onLogined?.Invoke(string.Empty);
            }
            catch (Exception ex)
            {
                onLogined?.Invoke($"{FeedKey}: An exception occurred while attempting to connect. {ex.Message}.");
            }
        }

        /// <summary>
        /// Registers a context for the request under a new GUID and sends the matching history
        /// call; the answer reaches onCompleted later from ProcessHistoryResponse, or at once on a
        /// stop, an unsupported periodicity or a thrown exception.
        /// </summary>
        public void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null,
            CancellationToken cancellationToken = new CancellationToken())
        {
            if (Disposed || _historyLookup == null)
            {
                onCompleted(HistoryRequestAnswer.GetErrorItem("Stopped"));
                return;
            }

            // Times are read by their Kind (unspecified counts as local), taken to UTC, then to
            // Eastern time; for example 10:00 local at UTC+1 becomes 09:00 UTC and then 04:00
            // Eastern in winter.
            if (endTime.HasValue)
            {
                var endUtc = TimeZoneInfo.ConvertTimeToUtc(endTime.Value);
                endTime = TimeZoneInfo.ConvertTimeFromUtc(endUtc, _timeZoneInfo);
            }
            if (startTime.HasValue)
            {
                var startUtc = TimeZoneInfo.ConvertTimeToUtc(startTime.Value);
                startTime = TimeZoneInfo.ConvertTimeFromUtc(startUtc, _timeZoneInfo);
            }

            var timeout = 1;
            var dateFormat = DateFormat;

            // Tick, secondly, minutely and hourly come before Daily in the enum, so they get date
            // and time in the request strings.
            if (periodicity < ManagerPeriodicity.Daily)
                dateFormat = DateTimeFormat;

            var startDateString = startTime.HasValue ? startTime.Value.ToString(dateFormat) : string.Empty;
            var endDateString = endTime.HasValue ? endTime.Value.ToString(dateFormat) : string.Empty;

            switch (periodicity)
            {
                case ManagerPeriodicity.Tick:
                    break;

                case ManagerPeriodicity.Secondly:
                case ManagerPeriodicity.Minutely:
                case ManagerPeriodicity.Hourly:
                    timeout = (int) TimeFramesExtensions.ToSeconds(periodicity) * interval;
                    break;

                case ManagerPeriodicity.Daily:
                    break;

                case ManagerPeriodicity.Weekly:
                    break;

                case ManagerPeriodicity.Monthly:
                    break;

                case ManagerPeriodicity.Yearly:
                    break;
            }

            // Tick requests without an end time are bounded at the current Eastern time.
            if (periodicity == ManagerPeriodicity.Tick && !endTime.HasValue)
                endDateString = TimeZoneInfo.ConvertTime(DateTime.Now, _timeZoneInfo).ToString(DateTimeFormat);

            // The history service echoes this ID as the first field of each response line, which
            // is how ProcessHistoryResponse finds the context.
            var requestId = Guid.NewGuid().ToString();

            // A missing start or end is stored as DateTime.MinValue or MaxValue, which the weekly
            // and monthly trimming later reads as no bound.
            var context = new IQHistoricalDataContext
            {
                ID = requestId,
                Symbol = symbol,
                StartTime = startTime ?? DateTime.MinValue,
                EndTime = endTime ?? DateTime.MaxValue,
                Bars = new List<BarData>(),
                Callback = onCompleted,
                Periodicity = periodicity,
                Interval = interval,
                BarsCount = barsCount
            };

            lock (_historicalContexts)
                _historicalContexts.Add(context);

            try
            {
                // When not connected, the level-one object is asked to connect before the request
                // is sent.
                if (Status != FeedStatus.Connected)
                    _levelOne.ReqServerConnect();

                //request 10% more to compensate for closed ranges and missing data
                var size = barsCount < 10 ? 0 : barsCount + (int) (barsCount * 0.1);

                // Worked example: barsCount 100 gives size 110; any count under 10, including the
                // 0 passed by the range overload, gives size 0.
                switch (periodicity)
                {
                    case ManagerPeriodicity.Tick:
                        _historyLookup.ReqHistoryTickTimeframe(symbol, startDateString, endDateString,
                            size, BeginFilterTime, EndFilterTime, BarsDirection, requestId,
                            DatapointsPerSend);
                        break;

                    case ManagerPeriodicity.Secondly:
                    case ManagerPeriodicity.Minutely:
                    case ManagerPeriodicity.Hourly:
                    {
                        // The interval is sent in seconds, marked by SecondsIntervalMarker; if
                        // ToSeconds gives 60 for Minutely, interval 5 becomes 300.
                        var intervalValue = (int) TimeFramesExtensions.ToSeconds(periodicity) * interval;
                        _historyLookup.ReqHistoryIntervalTimeframe(symbol, intervalValue,
                            startDateString, endDateString,
                            size, BeginFilterTime, EndFilterTime, BarsDirection, requestId,
                            DatapointsPerSend, SecondsIntervalMarker);
                    }
                        break;

                    case ManagerPeriodicity.Daily:
                        _historyLookup.ReqHistoryDailyTimeframe(symbol, startDateString, endDateString,
                            size, BarsDirection,
                            requestId, DatapointsPerSend);
                        break;

                    // Weekly and monthly requests send only a count, not the dates; their result
                    // is trimmed to StartTime and EndTime in ProcessHistoryResponse.
                    case ManagerPeriodicity.Weekly:
                        _historyLookup.ReqHistoryWeeklyDatapoints(symbol,
                            size, BarsDirection, requestId, DatapointsPerSend);
                        break;

                    case ManagerPeriodicity.Monthly:
                        _historyLookup.ReqHistoryMonthlyDatapoints(symbol,
                            size, BarsDirection, requestId, DatapointsPerSend);
                        break;

                    // Yearly bars are built from daily data, so the count is scaled by 365:
                    // barsCount 10 gives size 11 and then 4015 days, compressed to years when the
                    // response completes.
                    case ManagerPeriodicity.Yearly:
                        size = size * 365;
                        _historyLookup.ReqHistoryDailyTimeframe(symbol, startDateString, endDateString,
                            size, BarsDirection,
                            requestId, DatapointsPerSend);
                        break;

                    default:
                        onCompleted.Invoke(HistoryRequestAnswer.GetErrorItem("Unsupported periodicity."));
                        break;
                }
            }
            catch (Exception ex)
            {
                onCompleted.Invoke(HistoryRequestAnswer.GetErrorItem("Error during history request: " + ex.Message + "."));
            }
        }

        /// <summary>
        /// Each GetHistory overload delegates to GetHistoryAsync; this one and the next keep
        /// barsCount, while the range overload passes 0, so its result is never trimmed by count.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime, int barsCount, CancellationToken cancellationToken = new CancellationToken())
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, endTime: endTime, timeout: HistoryTicksTimeOut);
        }
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, CancellationToken cancellationToken = new CancellationToken())
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, timeout: HistoryTicksTimeOut);
        }

        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = HistoryTicksTimeOut, CancellationToken cancellationToken = new CancellationToken())
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, 0, startTime: startTime, endTime: endTime, timeout: timeout);
        }
        /// <summary>
        /// Turns the callback form into a task by polling until the callback has stored an answer
        /// or the timeout passes; an answer that arrives after the timeout is stored only in the
        /// local variable.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = HistoryTicksTimeOut, CancellationToken cancellationToken = new CancellationToken())
        {
            HistoryRequestAnswer result = null;

            GetHistoryCallBack(feedKey, symbol, periodicity, interval, barsCount,
                (answer) =>
                {
                    result = answer;
                },
                startTime: startTime, endTime: endTime);


            await DataManager.WaitForResponse(timeout, () => result != null);

            if (result == null)
                result = HistoryRequestAnswer.GetErrorItem("Timed out");

            return result;
        }

        /// <summary>
        /// Does nothing unless streaming is on, a level-one object exists and the feed is not
        /// stopped. The first subscriber of a symbol sends the watch request; later ones only raise
        /// its count.
        /// </summary>
        public void Subscribe(string symbol)
        {
            if (!_frmMain.IQFeedStream || _levelOne == null || Disposed)
                return;
            if (!_subscribedSymbols.ContainsKey(symbol))
            {
                _subscribedSymbols.TryAdd(symbol, new SubscriptionInfo(symbol, 1));
                try
                {
                    // A COM error is reported as a warning, but the symbol stays counted as
                    // subscribed.
                    _levelOne.ReqWatch(symbol);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    _frmMain.WriteWarningOutput($"{FeedKey} subscribe symbol ({symbol}) error: {ex.Message}", OutputIcon.Warning, OutputType.Alerts);
                }
            }
            else
                _subscribedSymbols[symbol].NumberOfSubscribers++;
        }

        /// <summary>
        /// Lowers the symbol's count and, at zero or below, removes it and sends an unwatch;
        /// symbols not held are ignored.
        /// </summary>
        public void UnSubscribe(string symbol)
        {
            if (Disposed)
                return;
            if (_subscribedSymbols.ContainsKey(symbol))
            {
                _subscribedSymbols[symbol].NumberOfSubscribers--;
                if (_subscribedSymbols[symbol].NumberOfSubscribers <= 0)
                {
                    SubscriptionInfo removed;
                    _subscribedSymbols.TryRemove(symbol, out removed);
                    try
                    {
                        _levelOne?.ReqUnwatch(symbol);
                    }
                    catch (System.Runtime.InteropServices.COMException ex)
                    {
                        _frmMain.WriteWarningOutput($"{FeedKey} unsubscribe symbol ({symbol}) error: {ex.Message}", OutputIcon.Warning, OutputType.Alerts);
                    }
                }
            }
        }

        public List<string> AdditionalFields
        {
            get
            {
                return _additionalFields;
            }
        }

        /// <summary>
        /// Counts are updated at once; watch requests then go out on background tasks, one per
        /// symbol, with errors dropped. Every symbol in the array is sent a watch request,
        /// including those already counted.
        /// </summary>
        public void Subscribe(string[] symbols)
        {
            if (Disposed || !_frmMain.IQFeedStream || _levelOne == null || !LoggedIn)
                return;
            foreach (var symbol in symbols)
                _subscribedSymbols.AddOrUpdate(symbol, new SubscriptionInfo(symbol, 1), (string key, SubscriptionInfo value) => { value.NumberOfSubscribers++; return value; });
            Task.Run(() =>
            {
                for (int i = 0; i < symbols.Length; i++)
                {
                    var symbol = symbols[i];
                    Task.Run(() =>
                    {
                        try { _levelOne.ReqWatch(symbol); }
                        catch (Exception) { }
                    }).ConfigureAwait(false);
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// When the number of given symbols that are currently held equals the dictionary's size,
        /// every entry is cleared whatever its count and a single unwatch-all is sent. For example,
        /// with A held by 2 and B by 1, UnSubscribe of A and B clears both. Otherwise each held
        /// symbol's count falls by one and those reaching zero are unwatched.
        /// </summary>
        public void UnSubscribe(string[] symbols)
        {
            if (Disposed)
                return;
            bool unwatchAll;
            List<string> symbolsToUnwarch = new List<string>();
            // The lock orders this method only against other code that locks the same dictionary.
            lock (_subscribedSymbols)
            {
                // The query is lazy, so Count and the loop below each re-test the given symbols
                // against the dictionary as it is at that moment.
                var symbolsContains = symbols.Where((string x) => { return _subscribedSymbols.ContainsKey(x); });
                unwatchAll = symbolsContains.Count() == _subscribedSymbols.Count;
                if (unwatchAll)
                {
                    _subscribedSymbols.Clear();
                }
                else
                {
                    foreach (string symbol in symbolsContains)
                    {
                        _subscribedSymbols[symbol].NumberOfSubscribers--;
                        if (_subscribedSymbols[symbol].NumberOfSubscribers <= 0)
                        {
                            _subscribedSymbols.TryRemove(symbol, out _);
                            symbolsToUnwarch.Add(symbol);
                        }
                    }
                }
            }
            // Without a level-one object the counts are still updated, but no unwatch is sent.
            if (_levelOne == null)
                return;
            if (unwatchAll)
            {
                Task.Run(() =>
                {
                    _levelOne.ReqUnwatchAll();
                }).ConfigureAwait(false);
            }
            else
            {
                foreach (string symbol in symbolsToUnwarch)
                {
                    Task.Run(() =>
                    {
                        _levelOne.ReqUnwatch(symbol);
                    }).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// ConcurrentDictionary.Values returns a snapshot collection, but the SubscriptionInfo
        /// entries are shared, so their counts and last prices keep changing.
        /// </summary>
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            return _subscribedSymbols.Values;
        }

        #endregion

        #region iqFeedConntorol Methods

        /// <summary>
        /// Stops the feed: pending history requests fail with "Stopped", and requests made after
        /// this are refused until the next Login.
        /// </summary>
        public void StopData()
        {
            // Disposed is set first so history and subscription calls made during the teardown are
            // already refused.
            Disposed = true;
            ClearHistoryContexts("Stopped");
            Close();
        }

        /// <summary>
        /// Drops the feed's service objects, so the feed counts as not connected.
        /// </summary>
        private void Close()
        {
            // Subscriptions in _subscribedSymbols are kept; the Status change raises
            // OnConnectionChanged with false if the feed was connected.
            _levelOne = null;
            _historyLookup = null;
            _newsLookup = null;
            Status = FeedStatus.NotConnected;
        }

        /// <summary>
        /// A new login takes the feed back from a stop.
        /// </summary>
        private void SetSettings()
        {
            // Clears the stopped flag so history and subscription calls are accepted again after a
            // new login.
            Disposed = false;
        }

        /// <summary>
        /// Writes the protocol version this feed speaks to the IQ Connect startup settings of the
        /// user, which the launcher reads.
        /// </summary>
        private void PimpIQConnectToSettingsConfig()
        {
            // Written to the per-user key only; the 32-bit user path is not used here.
            Microsoft.Win32.Registry.SetValue(UserSettingsRegPath, "Protocol", ProtocolVersion);
        }

        private void _launcherProcess_Exited(object sender, EventArgs e)
        {
            StopData();
        }

        /// <summary>
        /// An install counts as present when either registry view has an EXEDIR value under the
        /// global key.
        /// </summary>
        private bool ValidateInstallation()
        {
            object GetRegistryAt(string path)
            {
                return Microsoft.Win32.Registry.GetValue(path, "EXEDIR", null);
            }
            return (GetRegistryAt(GlobalSettingsRegPath) ?? GetRegistryAt(GlobalSettingsReg32Path)) != null;
        }

        #region Quote response handling

        /// <summary>
        ///     Processes raw quote that came from IQFeed servers.
        /// </summary>
        /// <param name="rawQute">Raw quote string with separated values with spaces.</param>
        private void OnRawQuoteRecieved(ref string rawQute)
        {
            if (!_frmMain.IQFeedStream)
                return;

            // The message is split on commas only, so a field containing a comma would shift every
            // later index.
            var splitQuote = rawQute.Split(DataSeparator);

            // Each raw message has one leading field before the symbol, so the fields sit one
            // place to the right of _quoteStructure. That is why every lookup below adds 1 to the
            // index. A message without a field for every structure entry after its leading field
            // is dropped, which keeps those indexes in range.
            if (splitQuote.Length <= _quoteStructure.Length)
                return;
            // After the leading field come symbol, last date and last time, as in the first three
            // entries of _quoteStructure.
            var queteDate = splitQuote[2];
            var quoteTime = splitQuote[3];
            var symbolName = splitQuote[1];

            if (string.IsNullOrEmpty(symbolName) || string.IsNullOrEmpty(queteDate) || string.IsNullOrEmpty(quoteTime))
                return;

            // Quotes for symbols not held in _subscribedSymbols are dropped.
            if (!_subscribedSymbols.TryGetValue(symbolName, out var subInfo))
                return;

            // A quote whose last price equals the previous one for this symbol is dropped, so
            // updates that change only bid, ask or sizes produce no NewQuote event.
            double last = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Last") + 1]);
            if (subInfo.LastQuotePrice == last)
                return;
            subInfo.LastQuotePrice = last;

            // Date and time are joined and parsed with microseconds, read as Eastern time, taken
            // to UTC and then to local time by GetCorrectDate; for example 09:30:00.000000 Eastern
            // in winter becomes 14:30 UTC.
            DateTime lastTime = GetCorrectDate(TimeZoneInfo.ConvertTimeToUtc(DateTime.ParseExact($"{queteDate} {quoteTime}", "MM/dd/yyyy HH:mm:ss.ffffff", _enUsCulture), _timeZoneInfo));
            
            double bidPrice = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Bid") + 1]);
            int bidSize = (int)GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Bid Size") + 1]);
            double askPrice = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Ask") + 1]);
            int askSize = (int)GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Ask Size") + 1]);
            // The feed sends a running total, which is turned into the amount traded since the
            // previous quote: a stored 1000 followed by 1250 gives 250. The first quote for a
            // symbol reports 1, and the absolute value keeps a falling total positive.
            int volume = (int)GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Total Volume") + 1]);
            if (subInfo.LastQuoteVolume.HasValue)
            {
                long newValue = Math.Abs(volume - subInfo.LastQuoteVolume.Value);
                subInfo.LastQuoteVolume = (uint)volume;
                volume = (int)newValue;
            }
            else
            {
                subInfo.LastQuoteVolume = (uint)volume;
                volume = 1;
            }
           
            double lastSize = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Last Size") + 1]);
            double open = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Open") + 1]);
            double high = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "High") + 1]);
            double low = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Low") + 1]);
            double close = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Close") + 1]);
            double change = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Change") + 1]);
            double range = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Range") + 1]);
            double openInterest = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Open Interest") + 1]);
            double spread = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Spread") + 1]);
            double tick = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Tick") + 1]);
            double percentChange = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Percent Change") + 1]);
            double settle = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Settle") + 1]);
            double extendedTradingChange = GetValidValue(splitQuote[Array.IndexOf(_quoteStructure, "Extended Trading Change") + 1]);
                
            // The extra values are keyed by the names in _additionalFields, so a consumer can look
            // them up through AdditionalFields.
            var quote = new WrappedQuote(symbolName, last, volume, lastTime, askPrice, askSize, bidPrice, bidSize,
                                           new Dictionary<string, decimal>
                                           {
                                                {"LastSize", (decimal)lastSize},
                                                {"Open", (decimal)open},
                                                {"High", (decimal)high},
                                                {"Low", (decimal)low},
                                                {"Close", (decimal)close},
                                                {"Change", (decimal)change},
                                                {"Range", (decimal)range},
                                                {"OpenInterest", (decimal)openInterest},
                                                {"Spread", (decimal)spread},
                                                {"Tick", (decimal)tick},
                                                {"PercentChange", (decimal)percentChange},
                                                {"Settle", (decimal)settle},
                                                {"ExtendedTradingChange", (decimal)extendedTradingChange},
                                           });

            NewQuote?.Invoke(FeedKey, quote);
        }

        /// <summary>
        /// An empty field reads as 0; a non-numeric one throws a FormatException out of the quote
        /// handler.
        /// </summary>
        private double GetValidValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return 0;
            return Convert.ToDouble(value, _enUsCulture);
        }

        /// <summary>
        /// A level-one error containing "not connected" sets NotConnected, which also ends a
        /// pending Login wait as a failure.
        /// </summary>
        private void _levelOne_OnErrorMsg(ref string pbstrErrorMessages)
        {
            if (pbstrErrorMessages.Contains("not connected"))
                Status = FeedStatus.NotConnected;
        }

        /// <summary>
        /// System messages drive Status: SERVER CONNECTED ends the Login wait with success, and
        /// SERVER DISCONNECTED sets Disconnected, which still counts as logged in.
        /// </summary>
        private void _levelOne_OnSystemMsg(ref string pbstrSystemMessages)
        {
            if (pbstrSystemMessages.Contains("SERVER CONNECTED"))
                Status = FeedStatus.Connected;
            else if (pbstrSystemMessages.Contains("SERVER DISCONNECTED"))
                Status = FeedStatus.Disconnected;
        }

        private void _levelOne_OnOtherMsg(ref string pbstrOtherMessages)
        {
        }

        private void _levelOne_OnFundamentalMsg(ref string pbstrFundamentalMessages)
        {
        }

        #endregion


        #region History response handling

        /// <summary>
        /// Passes the text on to the async handler, which runs synchronously until its first await.
        /// </summary>
        private void OnHistoryReceived(ref string rawMessage)
        {
            ProcessHistoryResponse(rawMessage);
        }

        /// <summary>
        /// Collects bars from one response chunk for every context whose ID matches its first
        /// field, and once a marker line arrives, extends, compresses, trims and delivers them
        /// before removing the context.
        /// </summary>
        private async void ProcessHistoryResponse(string rawMessage)
        {
            // A chunk may hold several lines; the request ID is the first field of its first line.
            var rawRecords = rawMessage.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();

            if (rawRecords.Count == 0)
                return;
            var ticksInfo = rawRecords[0].Split(new char[] { ',' });

            if (ticksInfo.Length == 0)
                return;
            var requestId = ticksInfo[0];

            List<IQHistoricalDataContext> contexts;
            lock (_historicalContexts)
                contexts = _historicalContexts.Where(c => c.ID == requestId).ToList();

            if (!contexts.Any())
                return;

            foreach (IQHistoricalDataContext context in contexts)
            {
                var endMarkerReceived = false;
                var noData = false;
                var hasError = false;

                // Each line is checked for the end, no-data and unauthorized markers before being
                // parsed, and the first marker found stops reading that chunk.
                for (var i = 0; i < rawRecords.Count; i++)
                {
                    try
                    {
                        // Empty fields are dropped, so the indexes below count only non-empty
                        // fields.
                        var rowData = rawRecords[i].Split(new[] { DataSeparator }, StringSplitOptions.RemoveEmptyEntries);

                        if (!endMarkerReceived)
                            endMarkerReceived = rowData.Contains(EndHistoryMarker);

                        if (!noData)
                            noData = rowData.Contains(NoDataMarker);

                        if (!hasError)
                            hasError = rowData.Contains(UnauthorizedUserId);

                        if (endMarkerReceived || noData || hasError)
                            break;

                        double GetParseParam(string param)
                        {
                            return double.Parse(param, _enUsCulture);
                        }

                        BarData bar;
                        // Field 1 is the timestamp, read as Eastern time and converted to local
                        // time like quote times.
                        DateTime tradeDate = GetCorrectDate(TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(rowData[1], _enUsCulture), _timeZoneInfo));
                        // Tick rows give fields 2 and 3 to BarFactory.Create; other rows give
                        // fields 4, 2, 3, 5 and 7, in that order.
                        if (context.Periodicity == ManagerPeriodicity.Tick)
                            bar = BarFactory.Create(tradeDate, GetParseParam(rowData[2]), double.Parse(rowData[3]));
                        else
                            bar = BarFactory.Create(tradeDate, GetParseParam(rowData[4]),
                                GetParseParam(rowData[2]),
                                GetParseParam(rowData[3]), GetParseParam(rowData[5]), GetParseParam(rowData[7]));

                        // A row that fails to parse is skipped by the empty catch, so one bad row
                        // does not lose the rest of the chunk.
                        context.Bars.Add(bar);
                    }
                    catch
                    {
                    }
                }

                // Without a marker the request stays open, and bars from later chunks keep adding
                // to the same context.
                if (endMarkerReceived || noData || hasError)
                {
                    // Bars of one-hour requests are moved one hour later before compression.
                    if (context.Periodicity == ManagerPeriodicity.Hourly && context.Interval == 1)
                        foreach (BarData bar in context.Bars)
                            bar.TradeDate = bar.TradeDate.AddHours(1);

                    // For daily and longer periodicities with data, hourly bars from the next
                    // daily bar time after the newest bar up to now are fetched and compressed
                    // into daily bars, then appended so days after the last returned bar appear.
                    // The hourly request cannot take this branch, which keeps it from recursing.
                    if (context.Periodicity >= ManagerPeriodicity.Daily && !hasError && !noData && context.Bars.Count > 0) {
                      
                        TimeFrame timeFrame = new TimeFrame(1, ManagerPeriodicity.Daily);
                        DateTime endDateBar = HistoricalHelper.GetNextBarTime(context.Bars.Max(x => x.TradeDate), timeFrame.Periodicity, timeFrame.Interval);
                        HistoryRequestAnswer answer = await GetHistoryAsync(FeedKey, context.Symbol, ManagerPeriodicity.Hourly, 1, 0, startTime: endDateBar, endTime: DateTime.Now);
                        if (answer != null)
                        {
                            if (!answer.HasError || answer.Data.Count > 0)
                            {
                                List<BarData> uncompressedBars = HistoricalHelper.CompressBars(answer.Data, timeFrame.Interval, timeFrame.Periodicity);
                                context.Bars.AddRange(uncompressedBars);
                            }
                        }
                    }
                    List<BarData> compressedBars;
                    lock (historyLock)
                        compressedBars = HistoricalHelper.CompressBars(context.Bars, context.Interval, context.Periodicity);

                    // Compressed bars are cut from the front down to BarsCount: with BarsCount 100
                    // and 110 compressed bars, the first 10 are removed.
                    if (context.BarsCount > 0 && compressedBars.Count > context.BarsCount)
                        compressedBars.RemoveRange(0, compressedBars.Count - context.BarsCount);
                    else if (context.Periodicity == ManagerPeriodicity.Weekly || context.Periodicity == ManagerPeriodicity.Monthly)
                    {
                        if (context.StartTime != DateTime.MinValue)
                            for (int i = 0; i < compressedBars.Count; i--, i++)
                            {
                                if (!(compressedBars[0].TradeDate < context.StartTime)) break;
                                compressedBars.RemoveAt(0);
                            }

                        if (context.EndTime != DateTime.MaxValue)
                            for (int i = compressedBars.Count - 1; i > 0; i--)
                            {
                                if (!(compressedBars[i].TradeDate > context.EndTime)) break;
                                compressedBars.RemoveAt(i);
                            }
                    }

                    // Only the unauthorized marker sets an error text; a no-data reply yields an
                    // answer with no bars and no error.
                    context.Callback.Invoke(new HistoryRequestAnswer(compressedBars, hasError ? UnauthorizedUserId : string.Empty));
                    lock (_historicalContexts)
                        _historicalContexts.Remove(context);
                }
            }
        }

        /// <summary>
        /// A history error containing "not connected" fails every pending request with
        /// "Disconnected" and marks the feed NotConnected.
        /// </summary>
        private void _historyLookup_OnErrorMsg(ref string pbstrErrorMessages)
        {
            if (pbstrErrorMessages.Contains("not connected"))
            {
                ClearHistoryContexts("Disconnected");
                Status = FeedStatus.NotConnected;
            }
        }

        /// <summary>
        /// Each pending callback receives the error message with the bars gathered so far, sorted
        /// by time, and then all contexts are dropped; the callbacks run while the list is locked.
        /// </summary>
        private void ClearHistoryContexts(string message)
        {
            lock (_historicalContexts)
            {
                foreach (var context in _historicalContexts)
                {
                    var bars = context.Bars.OrderBy(b => b.TradeDate).ToList();
                    context.Callback(HistoryRequestAnswer.GetErrorItem(message, bars));
                }

                _historicalContexts.Clear();
            }
        }

        #endregion
        #region News Response Handling
        /// <summary>
        /// Any news error is forwarded and clears the busy flag, so a new news request can be sent.
        /// </summary>
        private void _newsLookup_OnError(ref string pbstrErrorMessages)
        {
            if (NewsErrorResponse != null)
                NewsErrorResponse(pbstrErrorMessages);
            requesingNewsInfo = false;
        }

        private void _newsLookup_OnOtherMsg(ref string bstrOtherMessages)
        {
        }

        /// <summary>
        /// Chunks are appended until the buffer ends with the end marker, a comma and CRLF;
        /// everything from the marker on is cut off and the rest is parsed as XML.
        /// </summary>
        private void _newsLookup_OnNewsStoryMsg(ref string pbstrReqNewsStoryMessages)
        {
            storyData += pbstrReqNewsStoryMessages;
            if (storyData.EndsWith("!ENDMSG!,\r\n"))
            {
                storyData = storyData.Substring(0, storyData.IndexOf("!ENDMSG!,"));
                ParseStory();
            }
        }

        /// <summary>
        /// Reads the first story_text element of the reply; an empty buffer sends no text but still
        /// clears the busy flag.
        /// </summary>
        private void ParseStory()
        {
            if (storyData.Length > 0)
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(storyData);

                System.Xml.XmlNode node = doc.SelectSingleNode("/news_stories/news_story/story_text");

                if (NewsTextResponse != null)
                    NewsTextResponse(node.InnerText);
            }
            requesingNewsInfo = false;
        }





        /// <summary>
        /// Assembled like the story buffer: appended until the end marker, then cut at the marker
        /// and parsed.
        /// </summary>
        private void _newsLookup_OnNewsHeadlinesMsg(ref string pbstrReqNewsHeadlinesMessages)
        {
            newsHeadLinesData += pbstrReqNewsHeadlinesMessages;
            if (newsHeadLinesData.EndsWith("!ENDMSG!,\r\n"))
            {
                newsHeadLinesData = newsHeadLinesData.Substring(0, newsHeadLinesData.IndexOf("!ENDMSG!,"));
                ParseHeadlines();
            }
        }

        /// <summary>
        /// Turns each news_headline element into a NewsHeader with a display form and a full form,
        /// then raises NewsHeadersResponse with the whole list.
        /// </summary>
        private void ParseHeadlines()
        {
            List<NewsHeader> headers = new List<NewsHeader>();

            if (newsHeadLinesData.Length > 0)
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(newsHeadLinesData);

                System.Xml.XmlNodeList nodeList = doc.SelectNodes("/news_headlines/news_headline");
                foreach (System.Xml.XmlNode node in nodeList)
                {
                    NewsHeader header = new NewsHeader();

                    string id = "";
                    string source = "";
                    string text = "";
                    string timeStamp = "";
                    foreach (System.Xml.XmlNode childnode in node.ChildNodes)
                    {
                        if (childnode.LocalName.Equals("id"))
                            id = childnode.InnerText;
                        else if (childnode.LocalName.Equals("source"))
                            source = childnode.InnerText;
                        else if (childnode.LocalName.Equals("text"))
                            text = childnode.InnerText;
                        else if (childnode.LocalName.Equals("timestamp"))
                            timeStamp = childnode.InnerText;
                    }

                    // The timestamp is read by position: characters 0-3 year, 4-5 month, 6-7 day,
                    // 8-9 hour, 10-11 minute, 12-13 second, shown as "HH:mm:ss yyyy-MM-dd"; a
                    // timestamp shorter than 14 characters throws.
                    string time = "";
                    time += timeStamp.Substring(8, 2) + ":";
                    time += timeStamp.Substring(10, 2) + ":";
                    time += timeStamp.Substring(12, 2) + " ";
                    time += timeStamp.Substring(0, 4) + "-";
                    time += timeStamp.Substring(4, 2) + "-";
                    time += timeStamp.Substring(6, 2);

                    // ViewItem holds the display columns; FullItem keeps source, id, text and
                    // timestamp in that order, and GetNewsText depends on the id being at index 1.
                    header.ViewItem.Add("(" + source + ") " + text);
                    header.ViewItem.Add(time);

                    header.FullItem.Add(source);
                    header.FullItem.Add(id);
                    header.FullItem.Add(text);
                    header.FullItem.Add(timeStamp);

                    headers.Add(header);
                }

                // The event is raised only when the reply had content, but the busy flag is
                // cleared either way.
                if (NewsHeadersResponse != null)
                    NewsHeadersResponse(headers);
            }
            requesingNewsInfo = false;
        }

        /// <summary>
        /// The first chunk of each reply is dropped, and the end test runs on what is kept; after a
        /// complete reply newsFirstLine is reset for the next one.
        /// </summary>
        private void _newsLookup_OnNewsConfigMsg(ref string pbstrReqNewsConfigMessages)
        {
            if (!newsFirstLine)
                newsConfigData += pbstrReqNewsConfigMessages;
            newsFirstLine = false;
            if (newsConfigData.EndsWith("!ENDMSG!,\r\n"))
            {
                newsConfigData = newsConfigData.Substring(0, newsConfigData.IndexOf("!ENDMSG!,"));
                ParseNewsConfig();
                newsFirstLine = true;
            }
        }

        /// <summary>
        /// Builds a three-level tree from the config XML: categories, their major types and the
        /// minor types under each, matching children to parents by the name attribute and storing
        /// each type attribute in Tag.
        /// </summary>
        private void ParseNewsConfig()
        {

            List<NodeStructure> nodes = new List<NodeStructure>();

            if (newsConfigData.Length > 0)
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(newsConfigData);

                System.Xml.XmlNodeList categories = doc.SelectNodes("/DynamicNewsConf/category");

                System.Xml.XmlNodeList majors = doc.SelectNodes("/DynamicNewsConf/category/major_type");
                System.Xml.XmlNodeList minors = doc.SelectNodes("/DynamicNewsConf/category/major_type/minor_type");
                string nameKey = "name";
                string typeKey = "type";
                foreach (System.Xml.XmlNode categoryNode in categories)
                {
                    string catName = categoryNode.Attributes.GetNamedItem(nameKey).Value;
                    NodeStructure nodeCategory = new NodeStructure(catName);

                    foreach (System.Xml.XmlNode majorNode in majors)
                    {
                        System.Xml.XmlNode categoryParentNode = majorNode.ParentNode;
                        string catNode = categoryParentNode.Attributes.GetNamedItem(nameKey).Value;
                        if (catNode.Equals(catName))
                        {
                            string majorName = majorNode.Attributes.GetNamedItem(nameKey).Value;
                            string type = majorNode.Attributes.GetNamedItem(typeKey).Value;
                            NodeStructure nodeMajor = new NodeStructure(majorName);
                            nodeMajor.Tag = type;

                            foreach (System.Xml.XmlNode minorNode in minors)
                            {

                                System.Xml.XmlNode parentNode = minorNode.ParentNode;

                                string parentName = parentNode.Attributes.GetNamedItem(nameKey).Value;

                                if (parentName.Equals(majorName))
                                {
                                    string minorName = minorNode.Attributes.GetNamedItem(nameKey).Value;
                                    string minorType = minorNode.Attributes.GetNamedItem(typeKey).Value;

                                    NodeStructure nodeMinor = new NodeStructure(minorName);
                                    nodeMinor.Tag = minorType;

                                    nodeMajor.Childs.Add(nodeMinor);
                                }
                            }

                            // Majors and categories with an empty name attribute are left out of
                            // the tree.
                            if (!nodeMajor.Name.Equals(""))
                                nodeCategory.Childs.Add(nodeMajor);
                        }

                    }
                    if (!nodeCategory.Name.Equals(""))
                        nodes.Add(nodeCategory);
                }
            }

            // Unlike the headline parser, the filter event is raised even when the reply was
            // empty, with an empty list.
            if (NewsFiltersResponse != null)
                NewsFiltersResponse(nodes);


            requesingNewsInfo = false;

        }
        #endregion

        #endregion

        #region Helper functions

        /// <summary>
        /// Local times are returned unchanged; any other Kind is treated as UTC and converted to
        /// local time, which fits the UTC values ConvertTimeToUtc produces for quotes and bars.
        /// </summary>
        private DateTime GetCorrectDate(DateTime date)
        {
            if (date.Kind == DateTimeKind.Local)
                return date;

            return TimeZoneInfo.ConvertTimeFromUtc(date, TimeZoneInfo.Local);
        }

        #endregion

        #endregion
    }
}
