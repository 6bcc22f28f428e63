/*
 * Connects the application to the Eikon desktop SDK as a data feed for realtime level-1 quotes,
 * historical bars and connection status. Login initializes the SDK's DataServices and polls until
 * the static state-change handler sets Status to Connected, and each real Status change is
 * reported through OnConnectionChanged. Realtime subscriptions are counted per symbol in
 * _subscribes, and SDK updates flow through DataReceivedCallback, which builds a WrappedQuote and
 * raises NewQuote. Every history request ends in GetHistoryCallBack, which registers a context in
 * _historicalContexts under a GUID; OnDataReceived gathers chunks into that context and, on the
 * last chunk, sorts the bars, invokes the callback and drops the context. One shared instance is
 * exposed through Instance, and the static SDK handler updates that instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using M4.Data_Feed.Feeds.Eikon;
using M4.Properties;
using Microsoft.Win32;
using ThomsonReuters.Desktop.SDK.DataAccess;
using ThomsonReuters.Desktop.SDK.DataAccess.Common;
using ThomsonReuters.Desktop.SDK.DataAccess.Realtime;
using ThomsonReuters.Desktop.SDK.DataAccess.TimeSeries;
using global::CommonObjects;

namespace M4
{

    /// <summary>
    /// Provides access to data from Thomson Reuters Eikon Desktop data sources.
    /// </summary>
    public class EikonDataFeed : IDataFeed, ILevel1Provider, IHistoryProvider,ILevel1MassSubscribeSupported
    {


        /// <summary>
        /// Registry key whose EXEDIR value ValidateInstallation looks for; a missing key or value
        /// means no installation was found.
        /// </summary>
        private const string UserSettingsRegPath = @"HKEY_CURRENT_USER\Software\Thomson Reuters";
        private const string UserSettingsReg32Path = @"HKEY_CURRENT_USER\Software\Wow6432Node\DTN\IQFeed\Startup";
        /// <summary>
        /// Passed as the timeout argument to DataManager.WaitForResponse by the GetHistory
        /// overloads, in whatever unit that method uses.
        /// </summary>
        private const int HistoryTicksTimeOut = 40;
        /// <summary>
        /// Used as the Login polling delay in milliseconds, so with MaxRetryCount the wait for the
        /// SDK lasts about 60 seconds (60 × 1000 ms).
        /// </summary>
        private const int HistoryTicksTimeOutValue = 1000;
        private const int MaxRetryCount = 60;
        private const string DateTimeFormat = "yyyyMMddHHmmss";
        

        private readonly System.Globalization.CultureInfo usCulture = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Live realtime subscriptions keyed by symbol, each with a subscriber count; although the
        /// dictionary is concurrent, every check-then-modify sequence on it is also wrapped in
        /// lock(_subscribes), so counting and SDK subscription setup happen as one step.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentDictionary<string, global::M4.Data_Feed.Feeds.Eikon.EikonSubscriptionInfo> _subscribes = new System.Collections.Concurrent.ConcurrentDictionary<string, global::M4.Data_Feed.Feeds.Eikon.EikonSubscriptionInfo>();
        /// <summary>
        /// Pending history requests, guarded by a lock on the list itself; OnDataReceived finds a
        /// request here by its GUID and removes it once the final chunk has been delivered.
        /// </summary>
        private readonly System.Collections.Generic.List<global::M4.Data_Feed.Feeds.Eikon.EikonHistoricalDataContext> _historicalContexts = new System.Collections.Generic.List<global::M4.Data_Feed.Feeds.Eikon.EikonHistoricalDataContext>();

        /// <summary>
        /// Lazily created shared instance returned by Instance; the static SDK state handler writes
        /// its Status through it.
        /// </summary>
        private static EikonDataFeed _instance;
        /// <summary>
        /// Backing field for Status; written only through the property setter so change
        /// notifications fire.
        /// </summary>
        private FeedStatus _status;


        /// <summary>
        /// Branding flags set by SetBranding; IsRefinitv decides which logo MiniLogo returns.
        /// </summary>
        public bool IsRefinitv { get; private set; }
        public bool IsMetastock { get; private set; }

        public string SignUpUrl { get; set; } = "";


        /// <summary>
        /// Protected so callers obtain the feed through Instance; the Eikon login control is
        /// created once here and exposed through LoginControl.
        /// </summary>
        protected EikonDataFeed()
        {
            LoginControl = new ctlEikonLoginInfo();
        }

        /// <summary>
        /// Stores the branding flags and passes them on to the login control, which is the
        /// ctlEikonLoginInfo created in the constructor.
        /// </summary>
        public void SetBranding(bool isRefinitive, bool isMetastock)
        {
            IsRefinitv = isRefinitive;
            IsMetastock = isMetastock;
            (LoginControl as ctlEikonLoginInfo).SetBranding(isRefinitive, isMetastock);
        }

        /// <summary>
        /// Sets data feed Services.
        /// </summary>
        private static ThomsonReuters.Desktop.SDK.DataAccess.IDataServices Services { get; set; }

        #region Singleton

        /// <summary>
        /// Gets singleton instance of EikonDataFeed.
        /// </summary>
        public static EikonDataFeed Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EikonDataFeed();
                }
                return _instance;
            }
        }

        #endregion

        #region IDataFeed

        /// <summary>
        /// Gets order.
        /// </summary>
        public int Order => 20;

        /// <summary>
        /// Get Key
        /// </summary>
        public string FeedKey => "Eikon";

        public bool CanBeSelected { get; set; } = false;

        public Image MiniLogo
        {
            get
            {
                // Any branding other than Refinitiv, including Metastock, gets the same logo;
                // IsMetastock is not consulted here.
                if (!IsRefinitv)
                    return Resources.eikon_metastock_xenithLogin;
                else
                    return Resources.eikon_refinitivLogin;
            }
        }

        public System.Windows.Forms.UserControl LoginControl { get; }

        /// <summary>
        /// Gets or sets current connection status.
        /// </summary>
        public FeedStatus Status
        {
            get { return _status; }
            private set
            {
                // Assigning the current value does nothing, so OnConnectionChanged fires only on
                // real transitions and reports true only for Connected.
                if (_status == value) return;

                _status = value;

                OnConnectionChanged?.Invoke(FeedKey, Status == FeedStatus.Connected);

            }
        }

        /// <summary>
        /// Gets current feed module status.
        /// </summary>
        public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;

        /// <summary>
        /// Gets if feed is connected and working properly.
        /// </summary>
        public bool LoggedIn => Status != FeedStatus.NotConnected;

        /// <summary>
        /// Set by StopData and cleared by a successful Login; while true, history requests fail at
        /// once with "Stopped" and realtime updates are ignored.
        /// </summary>
        public bool Disposed { get; private set; }

        /// <summary>
        /// Occurs when feed status is changed.
        /// </summary>
        public event Action<string, bool> OnConnectionChanged;

        /// <summary>
        /// Starts feed.
        /// </summary>
        public async Task Login(Action<string> onLogined)
        {
            // An empty string tells onLogined that login succeeded; any other text is the failure
            // message for the caller.
            var error = "";
            try
            {
                // A call made while already Connected or Connecting skips the whole start-up; if
                // the state is still Connecting, the check after the try reports the sign-up
                // failure message for that call.
                if (Status != FeedStatus.Connected && Status != FeedStatus.Connecting)
                {
                    // Setting Connecting first makes a second Login that starts before this one
                    // finishes take the skip path above.
                    Status = FeedStatus.Connecting;

                    //initialize Services for .NET Sync APIs
                    InitializeDataServices("S-Trader");

                    //adding a wait since we cannot know when the service will be ready as this is using .NET Async.Await. 
                    //we use a max time to wait which if elapsed will tell the service is not ready.
                    int retryCount = 0;
                    bool canProceed = false;
                    do
                    {
                        // Status is driven by ServicesOnStateChanged from the SDK's state events;
                        // this loop only observes it. After Connected is seen the loop still waits
                        // one more second before it exits, so even a service that is already ready
                        // costs one delay.
                        if (Status == FeedStatus.Connected)
                        {
                            //the under component is ready
                            //inform the user we are ready to proceed
                            canProceed = true;
                        }
                        await Task.Delay(HistoryTicksTimeOutValue); //lets wait a second and repeat the loop
                        ++retryCount;
                    } while (!canProceed && retryCount < MaxRetryCount);

                    //finally this is where we will determine if we are ready if not we leave the method and inform the user as well to start the proper application.
                    if (canProceed)
                    {
                        // Clears the stopped flag left by an earlier StopData so the history and
                        // realtime paths work again.
                        Disposed = false;
                        Status = FeedStatus.Connected;
                    }
                    else
                    {
                        error = "Data feed authentication failed!\n\rYou must sign up for a data feed account.";
                        // After 60 tries without the Ok state the attempt ends; NotConnected also
                        // makes LoggedIn false.
                        Status = FeedStatus.NotConnected;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during start-up is returned as its full text, and the feed is
                // stopped, which marks it Disposed.
                error = e.ToString();
                StopData();
            }

            // Covers the case where nothing threw but the feed is not connected, such as a call
            // that found Status already Connecting.
            if (error.Equals("") && Status != FeedStatus.Connected)
            {
                error = "Data feed authentication failed!\n\rYou must sign up for a data feed account.";
            }
            // Invoked once per Login call, on success and on failure alike.
            onLogined(error);
        }




        /// <summary>
        /// Stops feed.
        /// </summary>
        public void StopData()
        {
            try
            {
                // Setting NotConnected raises OnConnectionChanged(false) only if the status
                // changed, while the explicit invoke below raises false whether or not it changed.
                Status = FeedStatus.NotConnected;
                Disposed = true;
                OnConnectionChanged?.Invoke(FeedKey, false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        #endregion


        /// <summary>
        /// Gets list of additional level1 fields.
        /// </summary>
        public List<string> AdditionalFields => new List<string>();

        /// <summary>
        /// Returns a new list of the current subscriptions, so later subscribe or unsubscribe calls
        /// do not change which entries the returned collection holds.
        /// </summary>
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            return _subscribes.Values.Select(s => (SubscriptionInfo)s).ToList();
        }


        /// <summary>
        /// The first request for a symbol opens an SDK subscription for ASK, BID, BIDSIZE, ASKSIZE
        /// and LAST, routed to DataReceivedCallback, and each repeat only increments
        /// NumberOfSubscribers. For example, two Subscribe("X") calls give a count of 2, and two
        /// UnSubscribe("X") calls are needed to stop it.
        /// </summary>
        public async void Subscribe(string symbol)
        {
            lock (_subscribes)
            {
                if (_subscribes.ContainsKey(symbol))
                {
                    _subscribes[symbol].NumberOfSubscribers++;
                    return;
                }
                var subscription = DataServices.Instance.Realtime.SetupDataSubscription()
                .WithRics(symbol)
                .WithFields("ASK", "BID", "BIDSIZE", "ASKSIZE","LAST")
                .OnDataUpdated(new Action<IRealtimeUpdateDictionary>(DataReceivedCallback))
                .CreateAndStart();


                _subscribes.TryAdd(symbol, new EikonSubscriptionInfo(subscription, symbol, 1));
            }


        }

        /// <summary>
        /// Decrements the count and stops the SDK subscription only when the count reaches zero;
        /// unknown symbols are ignored.
        /// </summary>
        public void UnSubscribe(string symbol)
        {
            lock (_subscribes)
            {
            if (_subscribes.ContainsKey(symbol))
            {
                _subscribes[symbol].NumberOfSubscribers--;
                if (_subscribes[symbol].NumberOfSubscribers <= 0)
                {
                    // The entry is removed before stopping, so DataReceivedCallback, which checks
                    // membership under the same lock, drops any updates that still arrive for it.
                    _subscribes.TryRemove(symbol, out EikonSubscriptionInfo val);
                    val.Subscription.Stop();
                }
            }
            }



        }

        public event NewQuoteDelegate NewQuote;

        /// <summary>
        /// Batch form of Subscribe that holds the lock once for the whole array; a symbol repeated
        /// in the array counts as repeated subscriptions, so ["A","A"] opens one SDK subscription
        /// with a count of 2. Null or empty input does nothing.
        /// </summary>
        public void Subscribe(string[] symbols)
        {
            if (symbols == null || symbols.Length == 0) return;
            lock (_subscribes)
            {
                for (int i = 0; i < symbols.Length; i++)
                {
                    var symbol = symbols[i];
                    if (_subscribes.ContainsKey(symbol))
                    {
                        _subscribes[symbol].NumberOfSubscribers++;
                        continue;
                    }
                    var subscription = DataServices.Instance.Realtime.SetupDataSubscription()
                    .WithRics(symbol)
                    .WithFields("ASK", "BID", "BIDSIZE", "ASKSIZE", "LAST")
                    .OnDataUpdated(new Action<IRealtimeUpdateDictionary>(DataReceivedCallback))
                    .CreateAndStart();


                    _subscribes.TryAdd(symbol, new EikonSubscriptionInfo(subscription, symbol, 1));
                }

            }
        }

        /// <summary>
        /// Batch counterpart of UnSubscribe, applying the same decrement-and-stop-at-zero rule to
        /// each element; null or empty input does nothing.
        /// </summary>
        public void UnSubscribe(string[] symbols)
        {
            if (symbols == null || symbols.Length == 0) return;
            lock (_subscribes)
            {
                for (int i = 0; i < symbols.Length; i++)
                {
                    var symbol = symbols[i];
                    if (_subscribes.ContainsKey(symbol))
                    {
                        _subscribes[symbol].NumberOfSubscribers--;
                        if (_subscribes[symbol].NumberOfSubscribers <= 0)
                        {
                            _subscribes.TryRemove(symbol, out EikonSubscriptionInfo val);
                            val.Subscription.Stop();
                        }
                    }
                }
            }

        }


        /* Historical data API */
        /// <summary>
        /// Requests historical Ticks for the current symbol.
        /// </summary>
        /// <param name="symbol">Symbol</param>
        /// <param name="periodicity">Bar types for which to return data.  (Ticks, Secondly, Minutely, Hourly, Daily, Weekly, Monthy, Yearly)</param>
        /// <param name="interval">Output bar interval</param>
        /// <param name="barCount">Number of bars to return</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barCount, CancellationToken cancellationToken = new CancellationToken())
        {
            // Count-based request ending at the latest data: no start or end time is sent, only
            // the number of points.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barCount, null, null, HistoryTicksTimeOut, new CancellationToken());
        }

        /// <summary>
        /// Requests historical Ticks for the current symbol
        /// </summary>
        /// <param name="symbol">Symbol</param>
        /// <param name="periodicity">Bar types for which to return data.  (Ticks, Secondly, Minutely, Hourly, Daily, Weekly, Monthy, Yearly)</param>
        /// <param name="interval">Output bar interval</param>
        /// <param name="endTime">Last bar to get</param>
        /// <param name="barsCount">Number of bars to return</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime, int barsCount, CancellationToken cancellationToken = new CancellationToken())
        {
            // Bounded at endTime, with barsCount still limiting how many points come back.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, null, endTime, HistoryTicksTimeOut, new CancellationToken());
        }

        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = HistoryTicksTimeOut, CancellationToken cancellationToken = new CancellationToken())
        {
            // Passes a count of zero so no point limit is set and the range is defined only by
            // startTime and endTime.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, 0, startTime, endTime, timeout);
        }

        /// <summary>
        /// Every history overload ends here. The request is registered under a fresh GUID before it
        /// is sent, so OnDataReceived can match incoming chunks to it, and onCompleted receives
        /// either the finished bars or an error answer. Missing start or end times are stored in
        /// the context as DateTime.MinValue and MaxValue but are not sent to the SDK.
        /// </summary>
        public void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null, CancellationToken cancellationToken = new CancellationToken())
        {
            if (Disposed)
            {
                onCompleted(HistoryRequestAnswer.GetErrorItem("Stopped"));
                return;
            }

            // The context keeps the caller's original interval and count; the switch below may
            // rewrite the local copies that go into the SDK request.
            var context = new EikonHistoricalDataContext()
            {
                ID = Guid.NewGuid().ToString(),
                Symbol = symbol,
                StartTime = startTime != null ? startTime.Value : DateTime.MinValue,
                EndTime = endTime != null ? endTime.Value : DateTime.MaxValue,
                Bars = new List<BarData>(),
                Callback = onCompleted,
                Periodicity = periodicity,
                Interval = interval,
                BarsCount = barsCount,
            };
            var id = context.ID;
            lock (_historicalContexts)
            {
                _historicalContexts.Add(context);
            }

            CommonInterval commonInterval;
            IntervalType intervalType;


            switch (periodicity)
            {
                // Ticks and seconds are fetched as raw ticks and compressed later using the
                // context's original interval. The count is scaled so that enough ticks come back:
                // for interval 5 and 100 bars, 500 points are requested, and interval becomes 1 so
                // the predefined Tick interval is used.
                case ManagerPeriodicity.Tick:
                    commonInterval = CommonInterval.Tick;
                    intervalType = IntervalType.Second;
                    if (barsCount > 1)
                    {
                        barsCount = interval * barsCount;
                    }

                    interval = 1;
                    break;
                case ManagerPeriodicity.Secondly:
                    commonInterval = CommonInterval.Tick;
                    intervalType = IntervalType.Second;
                    if (barsCount > 1)
                    {
                        barsCount = interval * barsCount;
                    }
                    interval = 1;
                    break;
                case ManagerPeriodicity.Minutely:
                    commonInterval = CommonInterval.Intraday1Minute;
                    intervalType = IntervalType.Minute;
                    break;
                // Hours are expressed as minutes, so interval 2 becomes 120 and is requested as
                // Interval(Minute, 120). For a positive interval the result is never 1, so hourly
                // requests take the custom-interval branch below rather than Intraday60Minutes.
                case ManagerPeriodicity.Hourly:
                    commonInterval = CommonInterval.Intraday60Minutes;
                    intervalType = IntervalType.Minute;
                    interval *= 60;
                    break;
                case ManagerPeriodicity.Daily:
                    commonInterval = CommonInterval.Daily;
                    intervalType = IntervalType.Day;
                    break;
                case ManagerPeriodicity.Weekly:
                    commonInterval = CommonInterval.Weekly;
                    intervalType = IntervalType.Week;
                    break;
                case ManagerPeriodicity.Monthly:
                    commonInterval = CommonInterval.Monthly;
                    intervalType = IntervalType.Month;
                    break;
                case ManagerPeriodicity.Yearly:
                    commonInterval = CommonInterval.Yearly;
                    intervalType = IntervalType.Year;
                    break;
                // Any other periodicity gets an error answer, and no SDK request is made.
                default:
                    onCompleted(HistoryRequestAnswer.GetErrorItem("Unsupported periodicity."));
                    return;
            }

            try
            {
                // The request id is captured in the closure so that each chunk is routed back to
                // this request's context.
                var request = DataServices.Instance.TimeSeries.SetupDataRequest(symbol).WithAllFields().OnDataReceived((chunk) => OnDataReceived(id, chunk));

                // An interval of 1 uses the SDK's predefined interval for the periodicity;
                // anything else builds a custom interval of intervalType units, so Minutely with
                // interval 15 becomes Interval(Minute, 15).
                if (interval == 1)
                {
                    request = request.WithInterval(commonInterval);
                }
                else
                {
                    request = request.WithInterval(new ThomsonReuters.Desktop.SDK.DataAccess.TimeSeries.Interval(intervalType, interval));
                }

                // A count of zero or less sends no point limit, which is how the start/end
                // overload asks for a full range.
                if (barsCount > 0)
                {
                    request = request.WithNumberOfPoints(barsCount);
                }

                if (startTime != null) { request = request.From(startTime); }
                if (endTime != null) { request = request.To(endTime); }

                var timeSeriesDataRequest = request.CreateAndSend();
                // Stored on the context; the data arrives later through OnDataReceived, not from
                // this method.
                context.Request = timeSeriesDataRequest;
            }
            catch (Exception ex)
            {
                // Failures while building or sending the request are reported through the same
                // callback as an error answer.
                onCompleted(HistoryRequestAnswer.GetErrorItem("Error during history request: " + ex.Message + "."));
                return;
            }
        }

        /// <summary>
        /// Turns the callback API into an awaitable call: the callback stores the answer in result,
        /// and DataManager.WaitForResponse waits up to timeout for it to appear. When
        /// GetHistoryCallBack fails at once (stopped feed, unsupported periodicity, send error),
        /// the answer is already set before the wait. If no answer has arrived by the timeout, the
        /// caller gets a "Timed out" error answer.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = 40, CancellationToken cancellationToken = new CancellationToken())
        {

            HistoryRequestAnswer result = null;


            GetHistoryCallBack(feedKey, symbol, periodicity, interval, barsCount, (HistoryRequestAnswer answer) => { result = answer; }, startTime, endTime);

            await DataManager.WaitForResponse(timeout, () =>
            {
                return result != null;
            });

            if (result == null) result = HistoryRequestAnswer.GetErrorItem("Timed out");

            return result;
        }

        /// <summary>
        /// Treats every timestamp not marked Local, including Unspecified ones, as UTC and converts
        /// it to the machine's local time; Local values are returned unchanged.
        /// </summary>
        private DateTime GetCorrectDate(DateTime date)
        {
            return date.Kind != DateTimeKind.Local ? TimeZoneInfo.ConvertTimeFromUtc(date, TimeZoneInfo.Local) : date;
        }

        /// <summary>
        /// Called by the SDK for each data chunk of a history request. Each chunk is turned into
        /// bars, ordered oldest first and prepended to the context's list; when the last chunk
        /// arrives the bars are finalized, passed to the callback and the context is discarded.
        /// Chunks whose id is no longer in the list are ignored.
        /// </summary>
        private void OnDataReceived(string requestId, DataChunk chunk)
        {
            EikonHistoricalDataContext context;
            lock (_historicalContexts)
            {
                context = _historicalContexts.FirstOrDefault(c => c.ID == requestId);
            }
            if (context == null)
            {
                return;
            }


            var bars = new List<BarData>();

            switch (context.Periodicity)
            {
                // Tick records become single-price bars; records without a value or timestamp are
                // skipped, and a missing count defaults to 1.
                case ManagerPeriodicity.Tick:
                case ManagerPeriodicity.Secondly:
                    foreach (var record in chunk.Records.ToTickRecords())
                    {
                        if (record.Value != null && record.Timestamp != null)
                        {
                            var barData = BarFactory.Create(GetCorrectDate(record.Timestamp.Value), record.Value.Value, record.Count ?? 1);
                            bars.Add(barData);
                        }
                    }
                    break;
                case ManagerPeriodicity.Minutely:
                case ManagerPeriodicity.Hourly:
                case ManagerPeriodicity.Daily:
                case ManagerPeriodicity.Weekly:
                case ManagerPeriodicity.Monthly:
                case ManagerPeriodicity.Yearly:
                    // Bar records are kept only when open, high, low, close and timestamp are all
                    // present.
                    foreach (var record in chunk.Records.ToBarRecords())
                    {
                        if (record.Open != null && record.High != null && record.Low != null && record.Close != null && record.Timestamp != null)
                        {
                            var barData = BarFactory.Create(GetCorrectDate(record.Timestamp.Value), record.Open.Value, record.High.Value, record.Low.Value, record.Close.Value, record.Count ?? 1);
                            bars.Add(barData);
                        }
                    }
                    break;
            }
            // A chunk that arrives newest first is reversed, so 10:03, 10:02, 10:01 becomes 10:01,
            // 10:02, 10:03; only the first and last bars are compared to decide.
            if (bars.Count > 0)
            {
                if (bars[0].TradeDate > bars.Last().TradeDate)
                {
                    bars.Reverse();
                }
            }
            // Each chunk is inserted ahead of the bars already collected.
            context.Bars.InsertRange(0, bars);

            if (chunk.IsLast)
            {
                // Raw ticks are grouped into bars of the caller's original interval and
                // periodicity, which the context kept before GetHistoryCallBack rewrote its own
                // interval to 1.
                if (context.Periodicity == ManagerPeriodicity.Tick || context.Periodicity == ManagerPeriodicity.Secondly)
                {
                    context.Bars = HistoricalHelper.CompressBars(context.Bars, context.Interval, context.Periodicity);
                }
                // A final sort by TradeDate makes the answer ascending, whatever order the chunks
                // arrived in.
                context.Bars = context.Bars.OrderBy(b => b.TradeDate).ToList();
                context.Callback(new HistoryRequestAnswer(context.Bars));

                // Removed after the callback, so any later chunk with this id finds no context and
                // is dropped.
                lock (_historicalContexts)
                {
                    _historicalContexts.Remove(context);
                }
            }
        }

        /// <summary>
        /// Realtime handler registered with every SDK subscription. Each entry in the update
        /// dictionary becomes a WrappedQuote raised through NewQuote. A stopped feed or a symbol
        /// that is no longer subscribed ends the loop with return, so the remaining entries in that
        /// dictionary are not processed.
        /// </summary>
        private void DataReceivedCallback(IRealtimeUpdateDictionary updates)
        {
            foreach (var update in updates)
            {
                if (Disposed) return;
                try
                {
                    lock (_subscribes)
                    {
                        if (!_subscribes.ContainsKey(update.Key))
                            return;
                    }

                    var symbol = update.Key;
                    double last = 0;
                    int NumOfTick = 1;
                    DateTime Date = DateTime.Now;

                    // The quote starts with last 0, one tick and the current local time; the steps
                    // below fill in what the update carries.
                    var quote = new CommonObjects.WrappedQuote(symbol, last, NumOfTick, Date);

                    // Ask and Bid are set from the update only when their fields are present,
                    // while the sizes fall back to 0 when absent or empty.
                    if (update.Value.TryGetValue("ASK", out FieldUpdate askFieldUpdate))
                    {
                        quote.Ask = askFieldUpdate.Value.ToNullableDouble();
                    }
                    if (update.Value.TryGetValue("BID", out FieldUpdate bidFieldUpdate))
                    {
                        quote.Bid = bidFieldUpdate.Value.ToNullableDouble();
                    }
                    if (update.Value.TryGetValue("ASKSIZE", out FieldUpdate askSizeFieldUpdate))
                    {
                        quote.AskSize = askSizeFieldUpdate.Value.ToNullableInt() ?? 0;
                    }
                    else
                    {
                        quote.AskSize = 0;
                    }
                    if (update.Value.TryGetValue("BIDSIZE", out FieldUpdate bidSizeFieldUpdate))
                    {
                        quote.BidSize = bidSizeFieldUpdate.Value.ToNullableInt() ?? 0;
                    }
                    else
                    {
                        quote.BidSize = 0;
                    }
                    // The last price comes from a non-empty LAST field, otherwise from Ask,
                    // otherwise from Bid. For example, no LAST and ASK 10.5 gives Last = 10.5.
                    // When neither Ask nor Bid has a value, no quote is raised and the loop ends.
                    if (update.Value.TryGetValue("LAST", out FieldUpdate lastFieldUpdate) && !lastFieldUpdate.Value.IsEmpty)
                    {
                        quote.Last = lastFieldUpdate.Value.ToDouble();
                    }
                    else
                    {
                        var askOrBid = quote.Ask ?? quote.Bid;
                        if (askOrBid != null)
                        {
                            quote.Last = askOrBid.Value;
                        }
                        else
                        {
                            return;
                        }
                    }

                    // Raising NewQuote is queued through ThreadManager.Manager.AddToPool rather
                    // than invoked inside the SDK callback.
                    ThreadManager.Manager.AddToPool(() =>
                    {

                        NewQuote?.Invoke(FeedKey, quote);


                    });

                }
                catch (Exception ex)
                {
                    // A failure on one entry is reported as a warning in the main window's alert
                    // output, and the loop goes on with the next entry.
                    frmMain.GInstance.WriteWarningOutput(FeedKey + " Realtime update exception. " + ex.Message, OutputIcon.Warning, OutputType.Alerts);
                }
            }
        }


        /// <summary>
        /// Returns true when the EXEDIR value exists under the Thomson Reuters user key; with a
        /// null default, Registry.GetValue gives null both when the key is missing and when the
        /// value is missing.
        /// </summary>
        private bool ValidateInstallation()
        {
            object GetRegistryAt(string path)
            {
                return Registry.GetValue(path, "EXEDIR", null);
            }

            return GetRegistryAt(UserSettingsRegPath) != null;
        }


        /// <summary>
        /// The state handler is attached before Initialize so that state changes raised during
        /// start-up reach ServicesOnStateChanged.
        /// </summary>
        private static void InitializeDataServices(string appName)
        {
            Services = DataServices.Instance;
            Services.StateChanged += ServicesOnStateChanged;
            Services.Initialize(appName);

        }
        /// <summary>
        /// Maps SDK states onto the shared instance's Status: Ok becomes Connected, Failure and
        /// NotInitialized become Disconnected, and transitional states leave it unchanged.
        /// Disconnected is not NotConnected, so LoggedIn stays true after a failure and the Login
        /// loop keeps waiting. An unrecognized state throws.
        /// </summary>
        private static void ServicesOnStateChanged(object sender, DataServicesStateChangedEventArgs dataServicesStateChangedEventArgs)
        {
            switch (dataServicesStateChangedEventArgs.State)
            {
                case DataServicesState.Failure:
                    Instance.Status = FeedStatus.Disconnected;
                    break;
                case DataServicesState.Ok:
                    Instance.Status = FeedStatus.Connected;
                    break;
                case DataServicesState.NotInitialized:
                    Instance.Status = FeedStatus.Disconnected;
                    break;
                case DataServicesState.Initializing:
                case DataServicesState.BipListUpdating:
                case DataServicesState.BipListUpdated:
                case DataServicesState.ShuttingDown:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
