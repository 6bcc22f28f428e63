/*
 * Connects to eSignal through ESignalWrapper on a background task, then streams live quotes and
 * answers history requests. Each quote arrives through OnNewQuote and is kept only if its symbol
 * is subscribed. Its cumulative volume becomes a per-tick difference, zero session fields are
 * filled from a per-symbol cache, and it is raised through NewQuote with a local timestamp. Each
 * history request gets a numeric id and a stored callback. OnHistoryResponse matches the id,
 * reverses the bars, converts their dates and calls back, and GetHistoryAsync wraps this in an
 * awaitable with a timeout. Subscribe and UnSubscribe count subscribers per symbol and call the
 * wrapper with no null check, so they need a completed Login.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;

namespace M4
{
    public class IQHistoricalDataContext
    {
        public string ID;
        public string Symbol;
        public ManagerPeriodicity Periodicity;
        public DateTime StartTime;
        public DateTime EndTime;
        public List<BarData> Bars;
        public Action<HistoryRequestAnswer> Callback;
        public int Interval;
        public int BarsCount;
    }

    public class ESignalDataFeed : IDataFeed, ILevel1Provider, IHistoryProvider
    {
        private string _userName;
        private string _password;
        private bool _disposed;

        public string SignUpUrl { get; set; } = "";

        private ESignalWrapper _wrapper;
        private long _lastHistoryId;

        /// <summary>
        /// Keyed by symbol; each value holds the subscriber count and the last cumulative volume.
        /// Code also takes lock() on it, so check-then-update steps in Subscribe, UnSubscribe and
        /// OnNewQuote run as one.
        /// </summary>
        private readonly ConcurrentDictionary<string, SubscriptionInfo> _subscribes =
         new ConcurrentDictionary<string, SubscriptionInfo>();

        /// <summary>
        /// Pending history callbacks by request id, guarded by locking the dictionary itself. An
        /// entry is removed only when its answer arrives.
        /// </summary>
        private Dictionary<long, Action<HistoryRequestAnswer>> _historyRequests =
            new Dictionary<long, Action<HistoryRequestAnswer>>();

        private List<string> _additionalFields = new List<string> { "High", "Low", "Open", "TradeSize", "Prev", "Change", "MidPrice", "Ticks" };
        private readonly frmMain _frmMain;

        /// <summary>
        /// One cache per subscribed symbol, added and removed together with the symbol's
        /// _subscribes entry.
        /// </summary>
        private readonly Dictionary<string, TickCache> _tickAdditionalData = new Dictionary<string, TickCache>();

        /// <summary>
        /// Keeps the last nonzero session values of a symbol; every setter ignores 0. Example: High
        /// is set to 10.5, then a tick brings High 0, and High stays 10.5.
        /// </summary>
        class TickCache
        {
            private decimal _open;
            private decimal _high;
            private decimal _low;
            private decimal _prev;
            private decimal _mid;

            public decimal Open
            {
                get => _open;
                set
                {
                    if (value != 0)
                    {
                        _open = value;
                    }
                }
            }
            public decimal High
            {
                get => _high;
                set
                {
                    if (value != 0)
                    {
                        _high = value;
                    }
                }
            }
            public decimal Low
            {
                get => _low;
                set
                {
                    if (value != 0)
                    {
                        _low = value;
                    }
                }
            }
            public decimal Prev
            {
                get => _prev;
                set
                {
                    if (value != 0)
                    {
                        _prev = value;
                    }
                }
            }
            public decimal Mid
            {
                get => _mid;
                set
                {
                    if (value != 0)
                    {
                        _mid = value;
                    }
                }
            }

            public TickCache()
            {

            }

            /// <summary>
            /// Assigns through the setters, so zero arguments leave those fields at their default
            /// of 0.
            /// </summary>
            public TickCache(decimal open, decimal high, decimal low, decimal prev, decimal mid)
            {
                Open = open;
                High = high;
                Low = low;
                Prev = prev;
                Mid = mid;
            }

        }

        public ESignalDataFeed(frmMain frmMain)
        {
            _frmMain = frmMain;
            LoginControl = new ctlDataServerLoginInfo(M4.Properties.EsignalSettings.Default);
        }

        public int Order => 30;

        public bool CanBeSelected { get; set; }

        public Image MiniLogo => M4.Properties.Resources.e_signal;

        public UserControl LoginControl { get; }
        public string FeedKey => "E-Signal";

        /// <summary>
        /// Gets Login Status
        /// </summary>
        public FeedStatus Status { get; private set; }

        public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;

        /// <summary>
        /// Also true while Status is Connecting, not only after a successful connection.
        /// </summary>
        public bool LoggedIn => Status != FeedStatus.NotConnected;

        public bool Disposed => _disposed;

        public event Action<string, bool> OnConnectionChanged;

        public List<string> AdditionalFields => _additionalFields;

        public Task Login(Action<string> onLogined)
        {
            // When the login control is the wrong type, listeners hear false before the exception
            // is thrown.
            if (!(LoginControl is ctlDataServerLoginInfo loginControl))
            {
                OnConnectionChanged?.Invoke(FeedKey, false);
                throw new ArgumentException("Wrong loginControl for this DataManager");
            }

            // Any earlier connection is stopped before the new credentials are read.
            StopData();
            var loginData = loginControl.GetLoginData();
            _userName = loginData.Item1;
            _password = loginData.Item2;
            // Status is set before the task starts, so LoggedIn is true at once and a StopData
            // call during connecting takes effect.
            Status = FeedStatus.Connecting;

            // The task ends when LoginInternal returns; success or failure is reported only
            // through onLogined.
            return Task.Run(() =>
            {
                LoginInternal(onLogined);
            });
        }

        /// <summary>
        /// Builds a new wrapper on each login and hands it the quote and history handlers.
        /// onLogined is called once on every path, with an empty string on success and a message
        /// otherwise. On failure, StopData's Disconnect raises OnConnectionChanged(false) and the
        /// handler line raises it again.
        /// </summary>
        private void LoginInternal(Action<string> onLogined)
        {
            var result = "";
            try
            {
                _wrapper = new ESignalWrapper();
                var loginned = _wrapper.Start(_userName, _password, "`APP_ID_PLACEHOLDER", OnNewQuote, OnHistoryResponse);
                if (loginned)
                {
                    Status = FeedStatus.Connected;
                    M4.Properties.EsignalSettings.Default.UserName = _userName;
                    // Runs only after a successful start; the password is saved only after passing
                    // through SettingsPassword.Protect.
                    M4.Properties.EsignalSettings.Default.Password = M4.Properties.SettingsPassword.Protect(_password);
                    M4.Properties.EsignalSettings.Default.Save();
                    result = string.Empty;
                }
                else
                {
                    result = "Data feed authentication failed!\n\rYou must sign up for a data feed account.";
                    StopData();
                }
                OnConnectionChanged?.Invoke(FeedKey, loginned);
            }
            catch (Exception ex)
            {
                result = ex.Message;
                OnConnectionChanged?.Invoke(FeedKey, false);
                StopData();
            }
            onLogined(result);
        }

        /// <summary>
        /// Stops all data Actions
        /// </summary>
        public void StopData()
        {
            // Repeat calls do nothing once Status is NotConnected. Setting _disposed makes
            // OnNewQuote drop every later quote.
            if (Status != FeedStatus.NotConnected)
            {
                _disposed = true;
                Status = FeedStatus.NotConnected;
                Disconnect();
            }
        }

        private void Disconnect()
        {
            // A failing Stop is written to the console and swallowed, so listeners always receive
            // the disconnected event.
            try
            {
                _wrapper?.Stop();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            OnConnectionChanged?.Invoke(FeedKey, false);
        }

        #region Histories

        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, System.Threading.CancellationToken cancellationToken = default)
        {
            // Passes no start or end time, so GetHistoryCallBack uses its default ranges.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount);
        }

        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = 40, System.Threading.CancellationToken cancellationToken = default)
        {
            // Estimates a bar count from the span, then divides by interval. For example,
            // Minutely over 2 hours with interval 5 gives 120 / 5 = 24. Weekly and Monthly
            // truncate the days first and use 7- and 30-day periods, so 20.5 days Weekly gives 20
            // / 7 = 2. Yearly counts calendar-year changes. Tick and Secondly stay 0.
            int cntBars = 0;

            switch (periodicity)
            {
                case ManagerPeriodicity.Minutely:
                    cntBars = (int)(endTime - startTime).TotalMinutes;
                    break;
                case ManagerPeriodicity.Hourly:
                    cntBars = (int)(endTime - startTime).TotalHours;
                    break;
                case ManagerPeriodicity.Daily:
                    cntBars = (int)(endTime - startTime).TotalDays;
                    break;
                case ManagerPeriodicity.Weekly:
                    cntBars = (int)(endTime - startTime).TotalDays / 7;
                    break;
                case ManagerPeriodicity.Monthly:
                    cntBars = (int)(endTime - startTime).TotalDays / 30;
                    break;
                case ManagerPeriodicity.Yearly:
                    cntBars = endTime.Year - startTime.Year;
                    break;
            }
            // An interval of 0 or less leaves the estimate undivided.
            if (interval > 0)
            {
                cntBars /= interval;
            }
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, cntBars, startTime, endTime, timeout);
        }

        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime, int barsCount, System.Threading.CancellationToken cancellationToken = default)
        {
            // Only the end time is given; the start falls back to the defaults in
            // GetHistoryCallBack and ToWrapperTime.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, endTime: endTime);
        }

        /// <summary>
        /// Turns the callback request into an awaitable result. DataManager.WaitForResponse waits
        /// until the callback has set result or the timeout passes. A timed-out request returns an
        /// error answer, and its callback may still run later.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = 40, System.Threading.CancellationToken cancellationToken = default)
        {
            HistoryRequestAnswer result = null;
            GetHistoryCallBack(feedKey, symbol, periodicity, interval, barsCount, (answer) =>
            {
                result = answer;
            }, startTime, endTime);
            await DataManager.WaitForResponse(timeout, () => result != null);
            if (result == null)
            {
                result = HistoryRequestAnswer.GetErrorItem("Timed out");
            }
            return result;
        }

        public void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null, System.Threading.CancellationToken cancellationToken = default)
        {
            long requestId;
            lock (_historyRequests)
            {
                // The id and callback are registered under the lock before anything is sent, so
                // even a fast response finds its entry. With no wrapper nothing is sent, so the
                // async caller ends with the timed-out answer.
                requestId = _lastHistoryId++;
                _historyRequests.Add(requestId, onCompleted);
            }
            if (_wrapper != null)
            {
                _lastHistoryId++;
                switch (periodicity)
                {
                    case ManagerPeriodicity.Tick:
                        interval = 0;
                        break;

                    case ManagerPeriodicity.Secondly:
                        // With interval 30 and no times given, the window is the 30 seconds before
                        // now; interval then becomes 0 for the wrapper call.
                        if (endTime == null)
                        {
                            endTime = DateTime.Now;
                        }
                        if (startTime == null)
                        {
                            startTime = endTime.Value.AddSeconds(-1 * interval);
                        }
                        interval = 0;
                        break;
                }
                // These yyyyMMdd integers are used only by the branch for periodicities above
                // Hourly.
                var startDate = ToWrapperTime(startTime, endTime).Item1;
                var endDate = ToWrapperTime(startTime, endTime).Item2;
                // Periodicities that compare at or below Hourly use the tick/minute call, with
                // date strings in place of integers.
                if (periodicity <= ManagerPeriodicity.Hourly)
                {
                    // Formatting with the invariant culture keeps "/" and ":" as written.
                    var format = "yyyy/MM/dd HH:mm:ss";
                    // With no start time the request uses a fixed early default; with no end time
                    // it runs until now.
                    var from = new DateTime(1970, 1, 2).ToString(format, CultureInfo.InvariantCulture);
                    if (startTime != null)
                    {
                        from = startTime.Value.ToString(format, CultureInfo.InvariantCulture);
                    }
                    var till = DateTime.Now.ToString(format, CultureInfo.InvariantCulture);
                    if (endTime != null)
                    {
                        till = endTime.Value.ToString(format, CultureInfo.InvariantCulture);
                    }
                    _wrapper.GetTickMinuteHistory(symbol, from, till, ToWrapperMinutePeriodicity(periodicity, interval), barsCount, requestId);
                }
                else
                {
                    _wrapper.GetHistory(symbol, startDate, endDate, ToWrapperPeriodicity(periodicity, interval), barsCount, requestId);
                }
            }
        }
        #endregion

        #region DataFeed

        public event NewQuoteDelegate NewQuote;

        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            return _subscribes.Values;
        }

        public void Subscribe(string symbol)
        {
            // Only the first subscriber of a symbol creates its cache and asks the wrapper to
            // stream it; later ones only raise the count.
            lock (_subscribes)
            {
                if (_subscribes.ContainsKey(symbol))
                {
                    _subscribes[symbol].NumberOfSubscribers++;
                }
                else
                {
                    _subscribes.TryAdd(symbol, new SubscriptionInfo(symbol, 1));
                    lock (_tickAdditionalData)
                    {
                        _tickAdditionalData.Add(symbol, new TickCache());
                    }

                    _wrapper.Subscribe(symbol);
                }
            }
        }

        public void UnSubscribe(string symbol)
        {
            lock (_subscribes)
            {
                // Unknown symbols are ignored. Example: after two Subscribe calls, the first
                // UnSubscribe takes the count to 1 and keeps the stream. The second takes it to 0
                // and removes the entry, the wrapper subscription and the cache.
                if (_subscribes.ContainsKey(symbol))
                {
                    _subscribes[symbol].NumberOfSubscribers--;
                    if (_subscribes[symbol].NumberOfSubscribers <= 0)
                    {
                        _subscribes.TryRemove(symbol, out var _);
                        _wrapper.Unsubscribe(symbol);
                        lock (_tickAdditionalData)
                        {
                            _tickAdditionalData.Remove(symbol);
                        }
                    }
                }
            }
        }

        #endregion
        #region Events
        private void OnNewQuote(WrappedQuote tick)
        {
            // Set by StopData; from then on incoming quotes are ignored.
            if (_disposed)
                return;

            try
            {
                double? volume = null;
                lock (_subscribes)
                {
                    if (!_subscribes.ContainsKey(tick.Symbol.Name))
                    {
                        return;
                    }
                    // The feed sends cumulative volume, and it is turned into a per-tick volume.
                    // Example: the last stored value is 1000 and the tick brings 1250, so the tick
                    // is sent with 250. The first such tick has no stored value and keeps its raw
                    // volume. Volumes of 1 or less neither update the stored value nor change the
                    // tick.
                    if (tick.Volume > 1)
                    {
                        if (_subscribes[tick.Symbol.Name].LastQuoteVolume is uint lastVolume)
                        {
                            volume = tick.Volume - lastVolume;
                        }
                        _subscribes[tick.Symbol.Name].LastQuoteVolume = (uint)tick.Volume;
                    }
                }
                // Ticks whose Last is 0 or below are not forwarded, but their volume has already
                // been tracked above.
                if (tick.Last > 0)
                {
                    lock (_tickAdditionalData)
                    {
                        // Nonzero incoming values update the cache, and the cache values are then
                        // written back into the tick. A field that arrives as 0 is sent with the
                        // last known nonzero value.
                        var cache = _tickAdditionalData[tick.Symbol.Name];
                        cache.High = tick.AdditionalFields["High"];
                        cache.Low = tick.AdditionalFields["Low"];
                        cache.Open = tick.AdditionalFields["Open"];
                        cache.Prev = tick.AdditionalFields["Prev"];
                        cache.Mid = tick.AdditionalFields["MidPrice"];

                        tick.AdditionalFields["High"] = cache.High;
                        tick.AdditionalFields["Low"] = cache.Low;
                        tick.AdditionalFields["Open"] = cache.Open;
                        tick.AdditionalFields["Prev"] = cache.Prev;
                        tick.AdditionalFields["MidPrice"] = cache.Mid;
                    }

                    if (volume != null)
                    {
                        tick.Volume = (int)volume;
                    }
                    if (NewQuote != null)
                    {
                        // The quote is forwarded with its timestamp converted to local time.
                        var wTick = new WrappedQuote(tick.Symbol, tick.Last, tick.Volume, GetCorrectDate(tick.Timestamp), tick.Ask, tick.AskSize, tick.Bid, tick.BidSize, tick.AdditionalFields, false);
                        NewQuote(FeedKey, wTick);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void OnHistoryResponse(Tuple<List<BarData>, long> response)
        {
            // Responses with an unknown id are dropped. The callback runs while the lock is held,
            // and its entry is removed afterwards.
            lock (_historyRequests)
            {
                if (_historyRequests.ContainsKey(response.Item2))
                {
                    var result = new HistoryRequestAnswer();
                    // Reverses the wrapper's list in place before handing it over, so bars reach
                    // the caller in the opposite order.
                    response.Item1.Reverse();
                    result.Data = response.Item1;
                    foreach (var item in result.Data)
                    {
                        item.TradeDate = GetCorrectDate(item.TradeDate);
                    }
                    _historyRequests[response.Item2](result);
                    _historyRequests.Remove(response.Item2);
                }
            }
        }
        #endregion

        #region Convertors

        /// <summary>
        /// Formats each date as an eight-digit yyyyMMdd integer, that is year × 10000 + month × 100
        /// + day. A missing start becomes a fixed early default, and a missing end becomes today.
        /// </summary>
        public Tuple<int, int> ToWrapperTime(DateTime? startTime, DateTime? endTime)
        {
            int sTime = 0;
            int eTime = 0;
            if (startTime != null)
            {
                sTime = int.Parse(startTime.Value.ToString("yyyyMMdd"), CultureInfo.InvariantCulture);
            }
            else
            {
                sTime = 19900101;
            }

            if (endTime != null)
            {
                eTime = int.Parse(endTime.Value.ToString("yyyyMMdd"), CultureInfo.InvariantCulture);
            }
            else
            {
                eTime = int.Parse(DateTime.Now.ToString("yyyyMMdd"), CultureInfo.InvariantCulture);
            }
            return new Tuple<int, int>(sTime, eTime);
        }

        /// <summary>
        /// With interval above 1, Daily 3 gives "3D" and Weekly 2 gives "2W". With interval 1 or
        /// less, Daily gives "DAILY" and Weekly gives "WEEKLY". Every other periodicity gives the
        /// bare interval, so Monthly 3 gives "3".
        /// </summary>
        public string ToWrapperPeriodicity(ManagerPeriodicity periodicity, int interval)
        {
            var result = interval.ToString();
            if (interval > 1)
            {
                switch (periodicity)
                {
                    case ManagerPeriodicity.Daily:
                        result += "D";
                        break;
                    case ManagerPeriodicity.Weekly:
                        result += "W";
                        break;
                }
            }
            else
            {
                switch (periodicity)
                {
                    case ManagerPeriodicity.Daily:
                        result = "DAILY";
                        break;
                    case ManagerPeriodicity.Weekly:
                        result = "WEEKLY";
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Hourly becomes minutes in both branches, so Hourly 4 gives 240. Any other periodicity
        /// returns the interval unchanged, so Minutely 15 gives 15, and Tick and Secondly arrive
        /// here with 0.
        /// </summary>
        public int ToWrapperMinutePeriodicity(ManagerPeriodicity periodicity, int interval)
        {
            var result = interval;
            if (interval > 1)
            {
                switch (periodicity)
                {
                    case ManagerPeriodicity.Hourly:
                        result = result * 60;
                        break;
                }
            }
            else
            {
                switch (periodicity)
                {
                    case ManagerPeriodicity.Hourly:
                        result = result * 60;
                        break;
                }
            }
            return result;
        }

        private DateTime GetCorrectDate(DateTime date)
        {
            // Both Utc and Unspecified kinds are treated as UTC and converted to local time; Local
            // values are returned unchanged.
            if (date.Kind != DateTimeKind.Local)
            {
                return TimeZoneInfo.ConvertTimeFromUtc(date, TimeZoneInfo.Local);
            }
            else
            {
                return date;
            }
        }
        #endregion
    }
}
