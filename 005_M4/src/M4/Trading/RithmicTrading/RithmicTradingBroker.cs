/*
 * Connects the application to the REngine API and exposes it both as a market-data feed (live
 * quotes and bar history) and as a trading broker (accounts, positions and orders). A single
 * lazily created instance owns one REngine and one TradingCallback. The callback's events are
 * wired in the constructor to handlers here, which update lock-guarded caches and re-raise the
 * public broker events. A session starts with Login or Connect, which run ConnectSync: it tears
 * down any previous session, logs the engine in, and lets OnApiConnectionChanged request accounts,
 * subscriptions and replays on the callback thread. History requests wait in a keyed callback
 * table until bars arrive. Symbols are mapped to exchanges by instrument searches and cached.
 */
using com.omnesys.rapi;
using CommonObjects;
using M4.Data_Feed.Feeds.Rithmic;
using M4.Properties;
using M4.Trading;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using M4.Trading.RithmicTrading.Helpers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AccountInfo = M4.Trading.Base.Entries.AccountInfo;
using OrderInfo = M4.Trading.Base.Entries.OrderInfo;
using PositionInfo = M4.Trading.Base.Entries.PositionInfo;

namespace M4.Trading.RithmicTrading
{
    /// <summary>
    /// One object serves as data feed, level-1 and history provider, and trading broker, so
    /// market-data and trading state share one engine session. Disconnecting therefore clears both
    /// at once.
    /// </summary>
    public class RithmicTradingBroker : IDataFeed, ILevel1Provider, IHistoryProvider, ITradeMarksRequired, ITradingBroker, IDisposable
    {
        /// <summary>
        /// Pending history requests mapped to every callback waiting on them, guarded by
        /// _historicalLocker. Requests that compare equal share one list, so one answer from the
        /// engine completes all of them.
        /// </summary>
        private readonly Dictionary<RithmicHistoryRequest, List<Action<HistoryRequestAnswer>>> _historicalSubscribers;
        /// <summary>
        /// Live-quote subscriptions keyed by symbol, each with a subscriber count. The dictionary
        /// is concurrent, but Subscribe and UnSubscribe also run their check-then-update steps
        /// under _realtimeLocker so a count and its engine call stay consistent.
        /// </summary>
        private readonly ConcurrentDictionary<string, SubscriptionInfo> _subscribes;

        private bool _isDisposed;
        private readonly object _historicalLocker;
        private readonly object _realtimeLocker;

        #region Singleton
        
        /// <summary>
        /// Created on the first read of Instance. After that, every caller gets the same object,
        /// with the same engine and caches.
        /// </summary>
        private static RithmicTradingBroker _instance;
        public static RithmicTradingBroker Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new RithmicTradingBroker();
                return _instance;
            }
        }

        /// <summary>
        /// Collections and lockers are built before SubscribeEvents, because the event wiring needs
        /// _tradingCallback to exist. The handlers it attaches write into these dictionaries.
        /// </summary>
        private RithmicTradingBroker()
        {
            _historicalSubscribers = new Dictionary<RithmicHistoryRequest, List<Action<HistoryRequestAnswer>>>();
            _subscribes = new ConcurrentDictionary<string, SubscriptionInfo>();
            _historicalLocker = new object();
            _realtimeLocker = new object();
            _accounts = new Dictionary<string, AccountInfo>();
            _positions = new Dictionary<string, PositionInfo>();
            _orders = new Dictionary<string, OrderInfo>();
            _accLocker = new object();
            _posLocker = new object();
            _orderLocker = new object();
            SymbolExchanges = new Dictionary<string, string>();
            TradeMarks = new Image[] { Resources.Logo_Rithmic };
            LoginControl = new ctlRithmicLoginInfo();
            _tradingCallback = new TradingCallback();
            SubscribeEvents();
        }
        #endregion Singleton

        #region Consts
        private const string ADMIN_CONNECTION_POINT = "dd_admin_sslc";

        private const string APP_VERSION = "1.0.0.0";

        private const string CERTIFICATE_FILE = "RithmicCertificate.pk12";

        /// <summary>
        /// Static readonly values are computed once, when the type is first initialised, from the
        /// configured host joined with a fixed port. A later change to the host setting does not
        /// reach them until the process restarts.
        /// </summary>
        private static readonly string DOMAIN_SERVER_ADDRESS = RithmicSettings.Default.Host + ":65000";

        private const string DOMAIN_NAME = "rithmic_uat_dmz_domain";

        private static readonly string LICENSE_SERVER_ADDRESS = RithmicSettings.Default.Host + ":56000";

        private static readonly string LOCAL_BROKER_ADDRESS = RithmicSettings.Default.Host + ":64100";

        /// <summary>
        /// Passed to the engine as LoggerAddr in ConnectSync.
        /// </summary>
        private static readonly string LOGGER_ADDRESS = RithmicSettings.Default.Host + ":45454";

        private const string MdCnnctPt = "login_agent_tpc";

        private const string IhCnnctPt = "login_agent_historyc";

        private const string TsCnnctPt = "login_agent_opc";

        private const string PnLCnnctPt = "login_agent_pnlc";

        #endregion Consts

        #region Trading Fields
        private Dictionary<string, AccountInfo> _accounts;
        private Dictionary<string, PositionInfo> _positions;
        private Dictionary<string, OrderInfo> _orders;

        private readonly object _accLocker;
        private readonly object _posLocker;
        private readonly object _orderLocker;

        /// <summary>
        /// Always refers to an instance stored in _accounts, because the CurrentAccount setter
        /// stores the dictionary entry rather than the object it was given.
        /// </summary>
        private AccountInfo _currentAccount;
        private RithmicLoginCredentials _credentials;
        /// <summary>
        /// Last local order id handed out. Zero or less means NextOrderId must reseed from the
        /// cached orders before counting on.
        /// </summary>
        private int _nextOrderId;
        #endregion Trading Fields

        /// <summary>
        /// Callback for one login attempt. NotifyConnectionStatus calls it once and then clears it.
        /// </summary>
        private Action<string> _onLogined;
        private REngine _engine;
        private TradingCallback _tradingCallback;
        /// <summary>
        /// Cache of symbol to exchange filled by GetExchangeBySymbol. The dictionary is also used
        /// as its own lock object.
        /// </summary>
        private Dictionary<string, string> SymbolExchanges;
        /// <summary>
        /// While true, NotifyConnectionStatus reports Connecting and holds back ConnectionChanged
        /// and the login callback. This keeps the Disconnect done inside ConnectSync from looking
        /// like the end of the login attempt.
        /// </summary>
        private bool _skip;

        #region Images
        public Image[] TradeMarks
        {
            get;
        }

        #endregion Images

        #region IDataFeed
        /// <summary>
        /// This key also becomes Name, which prefixes quotes and warning messages.
        /// </summary>
        string IDataFeed.FeedKey => "Rithmic";
        public int Order => 55;
        public bool CanBeSelected
        {
            get;
            set;
        }

        public Image MiniLogo => Resources.rithmic;

        public UserControl LoginControl
        {
            get;
        }

        public FeedStatus Status
        {
            get;
            private set;
        }

        /// <summary>
        /// Derived from Status, so it is false while the status is Connecting, even if the engine
        /// has already reported a connection.
        /// </summary>
        public bool LoggedIn => Status == FeedStatus.Connected;
        public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;
        public bool Disposed => _isDisposed;

        private string Name => (this as IDataFeed).FeedKey;

        public string SignUpUrl
        {
            get; set;
        }

        public event NewQuoteDelegate NewQuote;
        public event Action<string, bool> OnConnectionChanged;

        /// <summary>
        /// Returns at once with Status set to Connecting. The actual connect runs on the thread
        /// pool, and the result reaches the caller through onLogined: an empty string on success,
        /// otherwise a message.
        /// </summary>
        public Task Login(Action<string> onLogined)
        {
            _onLogined = onLogined;
            Status = FeedStatus.Connecting;
            return Task.Run(() => LoginInternal());
        }

        /// <summary>
        /// Any exception thrown by ConnectSync lands here. It clears _skip first so the failure is
        /// reported to the login callback instead of being held back as Connecting.
        /// </summary>
        private void LoginInternal()
        {

            try
            {
                ConnectSync();
            }
            catch (Exception ex)
            {
                Status = FeedStatus.NotConnected;
                _skip = false;
                NotifyConnectionStatus(ex.Message);
            }
        }

        /// <summary>
        /// Stops all data by ending the whole session. Live subscriptions, pending history
        /// callbacks and the trading caches are all cleared along with it.
        /// </summary>
        public void StopData()
        {
            Disconnect();
        }

        /// <summary>
        /// No start time is passed, so GetHistoryCallBack later defaults the start to
        /// DateTimeExt.UnixStart and the bar count limits the range.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime, int barsCount, CancellationToken cancellationToken = default)
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, null, endTime);
        }

        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, CancellationToken cancellationToken = default)
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount);
        }

        /// <summary>
        /// Range form: barsCount is 0 and both ends are given, so the request is bounded by time
        /// alone.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = 40, CancellationToken cancellationToken = default)
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, 0, startTime, endTime, timeout);
        }

        /// <summary>
        /// Turns the callback API into an awaitable. The lambda captures the answer, and
        /// DataManager.WaitForResponse polls until it is set or the timeout passes. If no answer
        /// came in time, an error answer reading "Timed out" is returned instead.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = 40, CancellationToken cancellationToken = default)
        {
            HistoryRequestAnswer result = null;
            GetHistoryCallBack(feedKey, symbol, periodicity, interval, barsCount, (answer) => result = answer, startTime, endTime);
            // If the answer arrives after the wait ends, the lambda still assigns it, but nothing
            // reads it any more.
            await DataManager.WaitForResponse(timeout, () => result != null);

            if (result == null)
            {
                result = HistoryRequestAnswer.GetErrorItem("Timed out");
            }
            return result;
        }

        /// <summary>
        /// Runs the request through AsyncHelper so the caller never blocks. Every failure,
        /// including an out-of-range interval or an exception from RequestHistory, is delivered
        /// through onCompleted rather than thrown.
        /// </summary>
        public void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null, CancellationToken cancellationToken = default)
        {
            AsyncHelper.RunAsync(new Action<AsyncOperation>(_ =>
                {
                    var result = new HistoryRequestAnswer();
                    try
                    {
                        // Accepts 1 to 500 inclusive. For example, 0 and 501 are both answered at
                        // once with this error, and no request reaches the engine.
                        if (interval > 500 || interval < 1)
                        {
                            result.ErrorMessage = "BarSize value out of range. Must be between 1..500";
                            onCompleted(result);
                            return;
                        }
                        // Symbols are upper-cased before lookup, so the exchange cache and the
                        // history request key always see the same spelling.
                        symbol = symbol.ToUpper();
                        // A missing end defaults to now and a missing start to the Unix epoch
                        // start. RequestHistory converts both to UTC.
                        endTime ??= DateTime.Now;
                        startTime ??= DateTimeExt.UnixStart;

                        RequestHistory(symbol, periodicity, interval, barsCount, startTime.Value, endTime.Value, onCompleted);
                    }
                    catch (Exception ex)
                    {
                        result.ErrorMessage = ex.Message;
                        onCompleted(result);
                    }
                }));
        }

        /// <summary>
        /// Reference-counted. Only the first subscriber for a symbol resolves its exchange and asks
        /// the engine for prints and best bid/offer; later subscribers only raise the count.
        /// </summary>
        public void Subscribe(string symbol)
        {
            lock (_realtimeLocker)
            {
                if (_subscribes.ContainsKey(symbol))
                {
                    // A second Subscribe for the same symbol makes the count 2, and the engine is
                    // not called again.
                    _subscribes[symbol].NumberOfSubscribers++;
                }
                else
                {
                    try
                    {
                        var exchange = GetExchangeBySymbol(symbol);
                        var subscriptionFlags = SubscriptionFlags.Prints | SubscriptionFlags.Best;
                        _engine.subscribe(exchange, symbol, subscriptionFlags, null);
                        // The entry is added only after the engine call succeeds. If resolving or
                        // subscribing throws, no entry is kept and the next Subscribe tries again.
                        _subscribes.TryAdd(symbol, new SubscriptionInfo(symbol, 1));
                    }
                    catch (Exception ex)
                    {
                        NotifyError("Can't subscribe for market data. " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of Subscribe. With two subscribers, the first call only lowers the count to 1;
        /// the second removes the entry and unsubscribes from the engine. Symbols never subscribed
        /// are ignored.
        /// </summary>
        public void UnSubscribe(string symbol)
        {
            lock (_realtimeLocker)
            {
                if (_subscribes.ContainsKey(symbol))
                {
                    if (_subscribes[symbol].NumberOfSubscribers > 1)
                        _subscribes[symbol].NumberOfSubscribers--;
                    else
                    {
                        // The entry is removed before the engine call, so it is gone locally even
                        // if the engine unsubscribe throws.
                        _subscribes.TryRemove(symbol, out _);
                        try
                        {
                            var exchange = GetExchangeBySymbol(symbol);
                            _engine.unsubscribe(exchange, symbol);
                        }
                        catch (Exception ex)
                        {
                            NotifyError("Can't unsubscribe for market data. " + ex.Message);
                        }
                    }
                }
            }
        }

        public List<string> AdditionalFields => new List<string>();

        /// <summary>
        /// Returns the live value collection of the concurrent dictionary, not a snapshot.
        /// </summary>
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            return _subscribes.Values;
        }

        /// <summary>
        /// Passes each quote from the callback straight on, tagged with the feed name.
        /// </summary>
        private void OnNewTick(WrappedQuote quote)
        {
            NewQuote?.Invoke(Name, quote);
        }

        /// <summary>
        /// Called by the callback when bars arrive, and directly by RequestHistory on failure. It
        /// takes and removes all waiters for the request under the lock, then sorts, compresses and
        /// dispatches outside the lock, so a callback can start a new request without deadlocking.
        /// </summary>
        private void OnHistoryReceived(RithmicHistoryRequest request, HistoryRequestAnswer answer)
        {
            List<Action<HistoryRequestAnswer>> callbacks = null;
            lock (_historicalLocker)
            {
                if (_historicalSubscribers.ContainsKey(request))
                {
                    // The list is copied before removal so the loop below runs on a stable list
                    // that no other thread can change.
                    callbacks = new List<Action<HistoryRequestAnswer>>(_historicalSubscribers[request]);
                    _historicalSubscribers.Remove(request);
                }
            }
            if (callbacks != null && callbacks.Count > 0)
            {
                var data = answer.Data;
                if (data != null && data.Count > 0)
                {
                    // Sorts bars by TradeDate, oldest first, which the compression step relies on
                    // to group consecutive bars.
                    data.Sort((x, y) => { return x.TradeDate == y.TradeDate ? 0 : (x.TradeDate > y.TradeDate ? 1 : -1); });
                    // An empty or null data list skips sorting and compression, and the answer
                    // goes out as it came in.
                    answer.Data = CompressHistory(data, request.Periodicity, request.Interval);
                }

                // Each waiter receives the same answer object, so a change made by one callback is
                // seen by the callbacks after it.
                foreach (var callback in callbacks)
                {
                    callback(answer);
                }
            }
        }

        /// <summary>
        /// Registers the callback before sending anything, so a reply that comes back quickly still
        /// finds its waiter.
        /// </summary>
        private void RequestHistory(string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, DateTime startTime, DateTime endTime, Action<HistoryRequestAnswer> callback)
        {
            var exchange = GetExchangeBySymbol(symbol);
            // Start and end are converted to UTC here. Two calls with equal parameters build equal
            // keys and therefore share one pending entry.
            var historyRequest = new RithmicHistoryRequest(symbol, exchange, periodicity, interval, barsCount, startTime.ToUniversalTime(), endTime.ToUniversalTime());
            var param = historyRequest.BuildRequest();
            lock (_historicalLocker)
            {
                if (!_historicalSubscribers.ContainsKey(historyRequest))
                {
                    _historicalSubscribers.Add(historyRequest, new List<Action<HistoryRequestAnswer>>());
                }
                _historicalSubscribers[historyRequest].Add(callback);
            }
            var error = string.Empty;
            // A null exchange only adds text to the error message. On its own it does not stop the
            // send below.
            var isError = param.Exchange == null;
            if (isError)
            {
                error = "Exchange for this symbol not found or you have connection problems.";
            }

            // When SubscribeHistory returns true, replayBars is sent below. When it returns false,
            // nothing new is sent, and the callback waits in _historicalSubscribers for the reply
            // to an earlier request.
            var isSent = !_tradingCallback.SubscribeHistory(historyRequest);
            if (!isSent)
            {
                try
                {
                    // The reply does not come back here. It arrives later through
                    // TradingCallback.OnHistoryReceived.
                    _engine.replayBars(param);
                    isSent = true;
                }
                catch (Exception ex)
                {
                    isSent = false;
                    isError = true;
                    error += ex.Message;
                }
            }
            // Runs only when replayBars threw, since that is the only path that leaves isSent
            // false with isError true. The request is then dropped from the callback, and every
            // waiter for this key gets the error answer through OnHistoryReceived.
            if (isError && !isSent)
            {
                _tradingCallback.UnsubscribeHistory(historyRequest);
                NotifyError(error);
                OnHistoryReceived(historyRequest, HistoryRequestAnswer.GetErrorItem(error));
            }
        }

        /// <summary>
        /// Returns a new list in all cases. Hourly, Monthly and Yearly bars are always merged by
        /// interval. Daily and Weekly bars are merged only when the interval is not 1: Daily with
        /// interval 3 goes through CompressBars, Daily with interval 1 comes back as a plain copy.
        /// Every other periodicity is returned uncompressed.
        /// </summary>
        private List<BarData> CompressHistory(List<BarData> data, ManagerPeriodicity periodicity, int interval)
        {
            var result = new List<BarData>(data);
            if (periodicity == ManagerPeriodicity.Hourly || periodicity == ManagerPeriodicity.Monthly
                || periodicity == ManagerPeriodicity.Yearly
                || ((periodicity == ManagerPeriodicity.Daily || periodicity == ManagerPeriodicity.Weekly) && interval != 1))
            {
                result = HistoricalHelper.CompressBars(data, interval, periodicity);
            }
            return result;
        }

        /// <summary>
        /// Warnings go to the main form's alert output. If there is no main form, the message is
        /// dropped.
        /// </summary>
        private void NotifyError(string message)
        {
            frmMain.GInstance?.WriteWarningOutput(Name + " - " + message, OutputIcon.Warning, OutputType.Alerts);
        }

        /// <summary>
        /// OnConnectionChanged fires on every call. ConnectionChanged and the one-shot login
        /// callback fire only when _skip is false.
        /// </summary>
        private void NotifyConnectionStatus(string message = null)
        {
            // While _skip is set, the status stays Connecting whatever IsConnected says, so the
            // teardown at the start of ConnectSync never shows as NotConnected.
            Status = _skip ? FeedStatus.Connecting :
                        IsConnected ? FeedStatus.Connected : FeedStatus.NotConnected;
            OnConnectionChanged?.Invoke(Name, IsConnected);

            if (!_skip)
            {
                ConnectionChanged?.Invoke(this, message, IsConnected);
                // On success the login callback gets an empty string. On failure it gets the
                // message, which is null when none was passed.
                _onLogined?.Invoke(IsConnected ? "" : message);
                _onLogined = null;
            }
        }

        /// <summary>
        /// The log path sits in a Rithmic folder under My Documents. The folder is created, if
        /// missing, on every read of this property.
        /// </summary>
        static private string LOGGER_FILE_PATH
        {
            get
            {
                var logDir = Path.Combine(PathConstants.MyDocuments, "Rithmic");
                var result = Path.Combine(logDir, "so.log");

                Utils.CreateDirectoryIfNotExist(logDir);

                return result;
            }
        }

        #endregion IDataFeed

        #region ITradingBroker
        string ITradingBroker.BrokerName => BrokerKeys.Rithmic;
        public Image BrokerSmallLogo => Resources.rithmic;
        public Image BrokerLargeLogo => Resources.RithmicLargeLogo;

        /// <summary>
        /// Setting the current account only takes effect for a non-null value that is a different
        /// instance. The Id must exist in _accounts; otherwise NewError is raised and the current
        /// account stays as it was.
        /// </summary>
        public AccountInfo CurrentAccount
        {
            get => _currentAccount;

            set
            {
                if (value != null && (_currentAccount != value))
                {
                    if (_accounts.ContainsKey(value.Id))
                    {
                        // Stores the cached instance rather than the given one, so later account
                        // updates, which call Set on the cached object, are reflected in
                        // CurrentAccount.
                        _currentAccount = _accounts[value.Id];
                        PrimaryAccountChanged?.Invoke(this, _currentAccount);
                    }
                    else
                        NewError?.Invoke(this, "Account \"" + value.Id + "\" not found.");
                }
            }
        }

        /// <summary>
        /// The getter lazily builds credentials from saved settings on first read. The setter
        /// accepts only RithmicLoginCredentials and reports NewError for any other type.
        /// </summary>
        public ILoginCredentials Credentials
        {
            get
            {
                if (_credentials == null)
                {
                    _credentials = new RithmicLoginCredentials
                    {
                        User = RithmicSettings.Default.UserName,
                        Password = RithmicSettings.Default.Password,
                        ConnectPointId = RithmicSettings.Default.ConnectionPointId
                    };
                }
                return _credentials;
            }

            set
            {
                if (value != null && (_credentials != value))
                {
                    if (value is RithmicLoginCredentials rc)
                        _credentials = rc;
                    else
                        NewError?.Invoke(this, "Invalid login credentials.");
                }
            }
        }

        public decimal MinAmount => decimal.One;

        /// <summary>
        /// Reading this property consumes an id. When the counter is zero or less, it is seeded
        /// from the highest LocalOrderId among cached orders, then incremented. With cached ids 3
        /// and 7, the first read returns 8 and the next 9; with no orders, the first read returns
        /// 1.
        /// </summary>
        public int NextOrderId
        {
            get
            {
                if (_nextOrderId <= 0)
                {
                    lock (_orderLocker)
                    {
                        _nextOrderId = _orders.Count == 0 ? 0 : _orders.Values.Max(x => x.LocalOrderId);
                    }
                }
                _nextOrderId++;
                return _nextOrderId;
            }
        }

        public bool IsConnected
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns a snapshot copied under the lock, so callers can enumerate it while callback
        /// threads change the dictionary. Positions and Orders below work the same way.
        /// </summary>
        public IEnumerable<AccountInfo> Accounts
        {
            get
            {
                IEnumerable<AccountInfo> res = null;
                lock (_accLocker)
                {
                    res = new List<AccountInfo>(_accounts.Values);
                }
                return res;
            }
        }

        public IEnumerable<PositionInfo> Positions
        {
            get
            {
                IEnumerable<PositionInfo> res = null;
                lock (_posLocker)
                {
                    res = new List<PositionInfo>(_positions.Values);
                }
                return res;
            }
        }

        public IEnumerable<OrderInfo> Orders
        {
            get
            {
                IEnumerable<OrderInfo> res = null;
                lock (_orderLocker)
                {
                    res = new List<OrderInfo>(_orders.Values);
                }
                return res;
            }
        }

        public event Action<ITradingBroker, OrderInfo> OrderUpdated;
        public event Action<ITradingBroker, PositionInfo> PositionUpdated;
        public event Action<ITradingBroker, AccountInfo> AccountUpdated;
        public event Action<ITradingBroker, AccountInfo> PrimaryAccountChanged;
        public event Action<ITradingBroker, string, bool> ConnectionChanged;
        public event Action<ITradingBroker, string> NewError;

        /// <summary>
        /// Fire-and-forget. Unlike Login, no login callback is stored, so results arrive only
        /// through the connection events.
        /// </summary>
        public void Connect()
        {
            Task.Factory.StartNew(() => ConnectSync());
        }

        /// <summary>
        /// A full reconnect: report and return early if already connected with unchanged
        /// credentials; otherwise tear down the old session, read and validate the login form,
        /// create and log in the engine, wait for the connection alert, report the result, and save
        /// the credentials.
        /// </summary>
        private void ConnectSync()
        {
            // Returns early only when the engine is connected and the stored credentials have not
            // been changed.
            if (IsConnected && !_credentials.Changed)
            {
                NotifyConnectionStatus("Already connected.");
                return;
            }
            // _skip is set before Disconnect so the teardown reports Connecting and does not use
            // up the pending login callback.
            _skip = true;
            Disconnect();
            var connectionControl = LoginControl as ctlRithmicLoginInfo;
            if (connectionControl == null)
                throw new ArgumentException("Wrong Login Control for this DataManager");
            // The credentials come from the login control, not from _credentials, so whatever the
            // form currently holds is what gets used.
            var credentials = connectionControl.GetLoginData();
            var connectionPoint = credentials.ConnectPointId.HasValue
                                        ? RithmicConnectionPointsManager.GetPointById(credentials.ConnectPointId.Value)
                                        : null;
            // An invalid form or an unknown connection point id ends the attempt before any engine
            // is created.
            if (credentials == null || !credentials.IsValid || connectionPoint == null)
            {
                _skip = false;
                NotifyConnectionStatus("Invalid login credentials.");
                return;
            }
            // Cleared before connecting, so a later ConnectSync with the same credentials hits the
            // already-connected early return.
            credentials.Changed = false;
            var loggerAddress = LOGGER_ADDRESS;

            // Connection-point fields supply the admin, domain, license and local broker
            // addresses. The logger address, the certificate file name, the domain name and the
            // log path come from this class.
            var initParams = new REngineParams
            {
                AdmCallbacks = new AdminCallbacks()
                {
                },
                AdmCnnctPt = connectionPoint.AdmCnnctPt,
                AppName = PathConstants.AppName,
                AppVersion = APP_VERSION,
                CertFile = CERTIFICATE_FILE,
                DmnSrvrAddr = connectionPoint.DmnSrvrAddr,
                DomainName = DOMAIN_NAME,
                LicSrvrAddr = connectionPoint.LicSrvrAddr,
                LocBrokAddr = connectionPoint.LocBrokAddr,
                LoggerAddr = loggerAddress,
                LogFilePath = $"{LOGGER_FILE_PATH}"
            };
            try
            {
                // A new REngine is created for every connect. Disconnect above has already shut
                // down and released the previous one.
                _engine = new REngine(initParams);
                // The same user and password are passed for each login the engine takes, each
                // paired with one of the connection point's names. _tradingCallback receives all
                // resulting events.
                _engine.login(_tradingCallback, credentials.User, credentials.Password, connectionPoint.sMdCnnctPt, credentials.User, credentials.Password, connectionPoint.sTsCnnctPt, connectionPoint.sPnLCnnctPt, credentials.User, credentials.Password, connectionPoint.sIhCnnctPt);
                _skip = false;
                // The login alert comes on the engine's callback thread after login returns: about
                // 5 seconds are given for OnApiConnectionChanged to mark the connection.
                for (var i = 0; i < 50 && !IsConnected; i++)
                    Thread.Sleep(100);
                // If no connection was reported within the wait, the attempt counts as an
                // authentication failure.
                var message = IsConnected ? "" :
                    "Data feed authentication failed!\n\rYou must sign up for a data feed account.";
                NotifyConnectionStatus(message);
            }
            catch (Exception ex)
            {
                _skip = false;
                NotifyConnectionStatus("Connection error.");
                NotifyError("Connection error: " + ex.Message);
            }
            // Saving happens after success, after a timed-out login and after an exception alike,
            // so the last attempted login is what gets stored in the settings.
            SaveCredentials(credentials);
        }

        /// <summary>
        /// A missing connection point id is saved as 0, the default value of GetValueOrDefault.
        /// </summary>
        private void SaveCredentials(RithmicLoginCredentials credentials)
        {
            RithmicSettings.Default.UserName = credentials.User;
            RithmicSettings.Default.Password = credentials.Password;
            RithmicSettings.Default.ConnectionPointId = credentials.ConnectPointId.GetValueOrDefault();
            RithmicSettings.Default.Save();
        }

        /// <summary>
        /// Ends the session in a fixed order: drop subscriptions and pending history waiters, clear
        /// the caches, unsubscribe each account's orders, reset the callback, log out and shut
        /// down. Every engine call swallows its own exceptions, so teardown always reaches the
        /// final status report.
        /// </summary>
        public void Disconnect()
        {
            _isDisposed = true;
            _subscribes.Clear();
            // Waiters removed here are never called back, so GetHistoryAsync callers still waiting
            // end with a "Timed out" answer.
            _historicalSubscribers.Clear();
            Reset();

            if (_engine != null)
            {
                if (_tradingCallback != null)
                {
                    // Order unsubscription uses the callback's account list, so it must run before
                    // _tradingCallback.Reset clears it.
                    try
                    {
                        foreach (var acc in _tradingCallback.Accounts)
                            _engine.unsubscribeOrder(acc);
                    }
                    catch
                    { }
                    _tradingCallback.Reset();
                }
                // Logout and shutdown are tried separately, so a failed logout still shuts the
                // engine down.
                try
                {
                    _engine.logout();
                }
                catch
                { }

                try
                {
                    _engine.shutdown();
                }
                catch
                { }

                _engine = null;
            }
            // Marked disconnected directly, without waiting for an engine alert, because the
            // engine has already been released.
            IsConnected = false;
            NotifyConnectionStatus();
        }

        /// <summary>
        /// A successful send changes nothing locally. The order appears in Orders only when the
        /// engine reports it through OnOrderUpdated. A failure rejects the order locally and raises
        /// OrderUpdated with it.
        /// </summary>
        public void PlaceOrder(OrderInfo order)
        {
            var success = false;
            string error = string.Empty;
            var rithmicOrder = GetOrderParams(order);
            if (rithmicOrder != null)
            {
                try
                {
                    // The engine takes a read-only list, so a single order is wrapped in a
                    // one-element list.
                    _engine.sendOrderList(new List<OrderParams> { rithmicOrder }.AsReadOnly());
                    success = true;
                }
                catch (Exception ex)
                {
                    error = "Can't send order. " + ex.Message;
                }
            }
            else
            {
                error = "Can't send order. Invalid symbol or connection problems.";
            }

            if (!success)
            {
                NotifyError(error);
                RejectOrders(error, order);
            }
        }

        /// <summary>
        /// Looks the order up by its local id, while the cache is keyed by exchange id, so this is
        /// a linear scan. Only active orders are modified. The engine call is made while holding
        /// _orderLocker.
        /// </summary>
        public void ModifyOrder(int orderId, OrderInfo newOrder)
        {
            lock (_orderLocker)
            {
                // Type and identity come from the old order. Only quantity, duration and prices
                // are taken from newOrder.
                var oldOrder = _orders.Values.FirstOrDefault(x => x.LocalOrderId == orderId);
                if (oldOrder != null && oldOrder.IsActive())
                {
                    var rithmicOrder = GetModifyOrderParams(oldOrder, newOrder);
                    try
                    {
                        _engine.modifyOrder(rithmicOrder);
                    }
                    catch (Exception ex)
                    {
                        NotifyError($"Can't modify order {orderId}. {ex.Message}");
                    }
                }
                else
                {
                    NotifyError($"Can't modify order {orderId}, because his isn't exist or already finished.");
                }
            }
        }

        /// <summary>
        /// Takes the exchange order id, which is the cache key. A non-string or empty id, an
        /// unknown order, or an order no longer active is ignored without any message.
        /// </summary>
        public void CancelOrder(object originalOrderId)
        {
            var orderId = originalOrderId as string;
            if (orderId != null && !string.IsNullOrEmpty(orderId))
            {
                OrderInfo order;
                lock (_orderLocker)
                {
                    // Only the lookup is locked. The engine call runs outside the lock, using the
                    // order found here.
                    _orders.TryGetValue(orderId, out order);
                }
                if (order != null && order.IsActive())
                {
                    var account = GetAccountById(order.AccountId);
                    if (account != null)
                        try
                        {
                            _engine.cancelOrder(account, orderId, Constants.ORDER_ENTRY_TYPE_MANUAL, null, null, order);
                        }
                        catch (Exception ex)
                        {
                            NotifyError("Can't cancel order " + orderId + ". " + ex.Message);
                        }
                    else
                    {
                        NotifyError("Can't cancel order " + orderId + ". Account not found.");
                    }
                }
            }
        }

        /// <summary>
        /// Sends one engine bracket order built from the entry order with one profit tier and one
        /// stop tier. If it fails, all three orders are rejected together.
        /// </summary>
        public void PlaceBracketOrders(OrderInfo entryOrder, OrderInfo profitOrder, OrderInfo stopOrder)
        {
            var success = false;
            string error = string.Empty;
            var rithmicOrder = GetOrderParams(entryOrder);
            if (rithmicOrder != null)
            {
                rithmicOrder.UserTag = "Bracket";
                // The target limit price and the stop trigger price replace whatever Price and
                // TriggerPrice GetOrderParams took from the entry order itself.
                rithmicOrder.Price = (double)profitOrder.LimitPrice;
                rithmicOrder.TriggerPrice = (double)stopOrder.StopPrice;
                // Quantities are truncated to int by the cast: a quantity of 2.7 becomes 2.
                var profitOrders = new BracketExitTier[] { new BracketExitTier { Qty = (int)profitOrder.Quantity } };
                var stopOrders = new BracketExitTier[] { new BracketExitTier { Qty = (int)stopOrder.Quantity } };
                try
                {
                    _engine.sendBracketOrder(rithmicOrder, Constants.BRACKET_TYPE_TARGET_AND_STOP, Constants.ORDER_OPERATION_TYPE_AFOCCA, false, Constants.PRICE_ID_TRADE, profitOrders, stopOrders);
                    success = true;
                }
                catch (Exception ex)
                {
                    error = "Can't send Bracket orders. " + ex.Message;
                }
            }
            else
            {
                error = "Can't send Bracket order. Invalid symbol or connection problems.";
            }

            if (!success)
            {
                NotifyError(error);
                RejectOrders(error, entryOrder, profitOrder, stopOrder);
            }
        }

        /// <summary>
        /// Both legs must convert. If either leg's symbol or account cannot be resolved, neither is
        /// sent and both are rejected.
        /// </summary>
        public void PlaceOCOOrders(OrderInfo leg1Order, OrderInfo leg2Order)
        {
            var success = false;
            string error = string.Empty;
            var rithmicLeg1Order = GetOrderParams(leg1Order);
            var rithmicLeg2Order = GetOrderParams(leg2Order);
            if (rithmicLeg1Order != null && rithmicLeg2Order != null)
            {
                rithmicLeg1Order.EntryType = Constants.ORDER_ENTRY_TYPE_AUTO;
                rithmicLeg1Order.UserTag = leg1Order.Group;
                rithmicLeg2Order.EntryType = Constants.ORDER_ENTRY_TYPE_AUTO;
                // Both legs are tagged with the first leg's Group.
                rithmicLeg2Order.UserTag = leg1Order.Group;
                try
                {
                    // Both legs go to the engine together in one list call.
                    _engine.sendOcaList(Constants.ORDER_OPERATION_TYPE_AFOCCA, new List<OrderParams> { rithmicLeg1Order, rithmicLeg2Order }.AsReadOnly());
                    success = true;
                }
                catch (Exception ex)
                {
                    error = "Can't send OCO order. " + ex.Message;
                }
            }
            else
            {
                error = "Can't send OCO order. Invalid symbol or connection problems.";
            }

            if (!success)
            {
                NotifyError(error);
                RejectOrders(error, leg1Order, leg2Order);
            }
        }

        /// <summary>
        /// OSO orders are never sent. All three orders are rejected at once with a warning.
        /// </summary>
        public void PlaceOSOOrders(OrderInfo mainOrder, OrderInfo otherOrder, OrderInfo ocoOrder)
        {
            var error = "Can't send OSO order.";
            NotifyError(error);
            RejectOrders(error, mainOrder, otherOrder, ocoOrder);
        }

        /// <summary>
        /// Each cache is cleared under its own lock. Resetting _nextOrderId to 0 makes the next
        /// NextOrderId read reseed from the now empty order cache, so it returns 1.
        /// </summary>
        public void Reset()
        {
            lock (_accLocker)
            {
                _accounts.Clear();
            }
            lock (_posLocker)
            {
                _positions.Clear();
            }
            lock (_orderLocker)
            {
                _nextOrderId = 0;
                _orders.Clear();
            }
        }

        /// <summary>
        /// Unhooks the callback events first, so no update arriving during teardown refills the
        /// caches that Reset and Disconnect clear.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeEvents();
            Reset();
            Disconnect();
        }

        #region Order Requests

        /// <summary>
        /// Maps the order type to engine parameters. MIT is built as a market order and then
        /// retyped as market-if-touched. Any other type returns null, which the callers report as a
        /// send failure.
        /// </summary>
        private OrderParams GetOrderParams(OrderInfo order)
        {
            OrderParams orderParams = null;
            switch (order.Type)
            {
                case OrderType.Market:
                    orderParams = ToMarketOrder(order);
                    break;

                case OrderType.Stop:
                    orderParams = ToStopOrder(order);
                    break;

                case OrderType.Limit:
                    orderParams = ToLimitOrder(order);
                    break;

                case OrderType.StopLimit:
                    orderParams = ToStopLimitOrder(order);
                    break;

                case OrderType.MIT:
                    orderParams = ToMarketOrder(order);
                    if (orderParams != null)
                        orderParams.OrderType = Constants.ORDER_TYPE_MKT_IF_TOUCHED;
                    break;
            }
            // Context holds the original OrderInfo, so engine callbacks can be matched back to the
            // order that produced them.
            if (orderParams != null)
                orderParams.Context = order;
            return orderParams;
        }

        /// <summary>
        /// Returns null unless the symbol resolves to an exchange and the order's account is among
        /// the accounts the callback received. The trade route is looked up by that exchange.
        /// </summary>
        private OrderParams ToMarketOrder(OrderInfo order)
        {
            var exchange = GetExchangeBySymbol(order.Symbol);
            var account = _tradingCallback.Accounts.Find(x => x.AccountId == order.AccountId);
            if (!string.IsNullOrEmpty(exchange) && account != null)
            {
                // Quantity is cast to int, which truncates the decimal toward zero.
                return new OrderParams(new MarketOrderParams
                {
                    Account = account,
                    BuySellType = GetOrderSide(order.Side),
                    Context = null,
                    Duration = GetOrderDuration(order.TIF),
                    EntryType = Constants.ORDER_ENTRY_TYPE_MANUAL,
                    Exchange = exchange,
                    Qty = (int)order.Quantity,
                    Symbol = order.Symbol,
                    Tag = null,
                    TradeRoute = _tradingCallback.GetTradeRouteByExchange(exchange),
                    UserMsg = null
                });
            }
            return null;
        }

        /// <summary>
        /// Same checks as ToMarketOrder, plus the stop price sent as the trigger price.
        /// </summary>
        private OrderParams ToStopOrder(OrderInfo order)
        {
            var exchange = GetExchangeBySymbol(order.Symbol);
            var account = _tradingCallback.Accounts.Find(x => x.AccountId == order.AccountId);
            if (!string.IsNullOrEmpty(exchange) && account != null)
            {
                return new OrderParams(new StopMarketOrderParams
                {
                    Account = _tradingCallback.Accounts.Find(x => x.AccountId == order.AccountId),
                    BuySellType = GetOrderSide(order.Side),
                    Context = null,
                    Duration = GetOrderDuration(order.TIF),
                    EntryType = Constants.ORDER_ENTRY_TYPE_MANUAL,
                    Exchange = exchange,
                    Qty = (int)order.Quantity,
                    Symbol = order.Symbol,
                    Tag = null,
                    TradeRoute = _tradingCallback.GetTradeRouteByExchange(exchange),
                    UserMsg = null,
                    TriggerPrice = (double)order.StopPrice
                });
            }
            return null;
        }

        /// <summary>
        /// Same checks as ToMarketOrder, plus the limit price.
        /// </summary>
        private OrderParams ToLimitOrder(OrderInfo order)
        {
            var exchange = GetExchangeBySymbol(order.Symbol);
            var account = _tradingCallback.Accounts.Find(x => x.AccountId == order.AccountId);
            if (!string.IsNullOrEmpty(exchange) && account != null)
            {
                return new OrderParams(new LimitOrderParams
                {
                    Account = _tradingCallback.Accounts.Find(x => x.AccountId == order.AccountId),
                    BuySellType = GetOrderSide(order.Side),
                    Context = null,
                    Duration = GetOrderDuration(order.TIF),
                    EntryType = Constants.ORDER_ENTRY_TYPE_MANUAL,
                    Exchange = exchange,
                    Qty = (int)order.Quantity,
                    Symbol = order.Symbol,
                    Tag = null,
                    TradeRoute = _tradingCallback.GetTradeRouteByExchange(exchange),
                    UserMsg = null,
                    Price = (double)order.LimitPrice
                });
            }
            return null;
        }

        /// <summary>
        /// Same checks as ToMarketOrder, carrying both the trigger price and the limit price.
        /// </summary>
        private OrderParams ToStopLimitOrder(OrderInfo order)
        {
            var exchange = GetExchangeBySymbol(order.Symbol);
            var account = _tradingCallback.Accounts.Find(x => x.AccountId == order.AccountId);
            if (!string.IsNullOrEmpty(exchange) && account != null)
            {
                return new OrderParams(new StopLimitOrderParams
                {
                    Account = _tradingCallback.Accounts.Find(x => x.AccountId == order.AccountId),
                    BuySellType = GetOrderSide(order.Side),
                    Context = null,
                    Duration = GetOrderDuration(order.TIF),
                    EntryType = Constants.ORDER_ENTRY_TYPE_MANUAL,
                    Exchange = exchange,
                    Qty = (int)order.Quantity,
                    Symbol = order.Symbol,
                    Tag = null,
                    TradeRoute = _tradingCallback.GetTradeRouteByExchange(exchange),
                    UserMsg = null,
                    TriggerPrice = (double)order.StopPrice,
                    Price = (double)order.LimitPrice
                });
            }
            return null;
        }

        /// <summary>
        /// Dispatches on the old order's type. MIT and any type not listed here yield null.
        /// </summary>
        private ModifyOrderParams GetModifyOrderParams(OrderInfo oldOrder, OrderInfo newOrder)
        {
            ModifyOrderParams res = null;
            switch (oldOrder.Type)
            {
                case OrderType.Market:
                    res = ToModifyMarketOrder(oldOrder, newOrder);
                    break;
                case OrderType.Stop:
                    res = ToModifyStopOrder(oldOrder, newOrder);
                    break;
                case OrderType.Limit:
                    res = ToModifyLimitOrder(oldOrder, newOrder);
                    break;
                case OrderType.StopLimit:
                    res = ToModifyStopLimitOrder(oldOrder, newOrder);
                    break;
            }
            if (res != null)
                res.Context = oldOrder;
            return res;
        }

        /// <summary>
        /// The market variant is the only one that sets an order type and a duration, taking the
        /// duration from the new order's TIF. OrderNum is the exchange order id of the existing
        /// order.
        /// </summary>
        private ModifyOrderParams ToModifyMarketOrder(OrderInfo oldOrder, OrderInfo newOrder)
        {
            return new ModifyOrderParams
            {
                Account = GetAccountById(oldOrder.AccountId),
                Context = null,
                EntryType = Constants.ORDER_ENTRY_TYPE_MANUAL,
                Duration = GetOrderDuration(newOrder.TIF),
                OrderNum = oldOrder.ExchangeOrderId as string,
                OrderType = Constants.ORDER_TYPE_MARKET,
                Qty = (int)newOrder.Quantity,
                Symbol = oldOrder.Symbol,
                Exchange = GetExchangeBySymbol(oldOrder.Symbol)
            };
        }

        /// <summary>
        /// Account, order number, symbol and exchange come from the existing order. The new
        /// quantity and stop price come from newOrder.
        /// </summary>
        private ModifyOrderParams ToModifyStopOrder(OrderInfo oldOrder, OrderInfo newOrder)
        {
            return new ModifyOrderParams(new ModifyStopMarketOrderParams()
            {
                Account = GetAccountById(oldOrder.AccountId),
                Context = null,
                EntryType = Constants.ORDER_ENTRY_TYPE_MANUAL,
                OrderNum = oldOrder.ExchangeOrderId as string,
                Qty = (int)newOrder.Quantity,
                Symbol = oldOrder.Symbol,
                Exchange = GetExchangeBySymbol(oldOrder.Symbol),
                TriggerPrice = (double)newOrder.StopPrice
            });
        }

        private ModifyOrderParams ToModifyLimitOrder(OrderInfo oldOrder, OrderInfo newOrder)
        {
            return new ModifyOrderParams(new ModifyLimitOrderParams()
            {
                Account = GetAccountById(oldOrder.AccountId),
                Context = null,
                EntryType = Constants.ORDER_ENTRY_TYPE_MANUAL,
                OrderNum = oldOrder.ExchangeOrderId as string,
                Qty = (int)newOrder.Quantity,
                Symbol = oldOrder.Symbol,
                Exchange = GetExchangeBySymbol(oldOrder.Symbol),
                Price = (double)newOrder.LimitPrice
            });
        }

        private ModifyOrderParams ToModifyStopLimitOrder(OrderInfo oldOrder, OrderInfo newOrder)
        {
            return new ModifyOrderParams(
                new ModifyStopLimitOrderParams()
                {
                    Account = GetAccountById(oldOrder.AccountId),
                    Context = null,
                    EntryType = Constants.ORDER_ENTRY_TYPE_MANUAL,
                    OrderNum = oldOrder.ExchangeOrderId as string,
                    Qty = (int)newOrder.Quantity,
                    Symbol = oldOrder.Symbol,
                    Exchange = GetExchangeBySymbol(oldOrder.Symbol),
                    Price = (double)newOrder.LimitPrice,
                    TriggerPrice = (double)newOrder.StopPrice
                });
        }

        /// <summary>
        /// Day and any value not listed map to the engine's day duration.
        /// </summary>
        private string GetOrderDuration(Expiration expiration)
        {
            switch (expiration)
            {
                case Expiration.FOK: return Constants.ORDER_DURATION_FOK;
                case Expiration.GTC: return Constants.ORDER_DURATION_GTC;
                case Expiration.IOC: return Constants.ORDER_DURATION_IOC;
                case Expiration.Day:
                default: return Constants.ORDER_DURATION_DAY;
            }
        }

        /// <summary>
        /// Any side other than Buy maps to sell.
        /// </summary>
        private string GetOrderSide(OrderSide side)
        {
            switch (side)
            {
                case OrderSide.Buy: return Constants.BUY_SELL_TYPE_BUY;
                case OrderSide.Sell:
                default: return Constants.BUY_SELL_TYPE_SELL;
            }
        }
        #endregion Order Requests

        #region Events
        /// <summary>
        /// Called once, from the constructor. Quotes and history use the same callback as the
        /// trading events.
        /// </summary>
        private void SubscribeEvents()
        {
            _tradingCallback.AccountUpdated += OnAccountUpdated;
            _tradingCallback.ConnectionChanged += OnApiConnectionChanged;
            _tradingCallback.OnError += OnApiError;
            _tradingCallback.OrderUpdated += OnOrderUpdated;
            _tradingCallback.PositionUpdated += OnPositionUpdated;
            // Market Data
            _tradingCallback.OnNewTick += OnNewTick;
            _tradingCallback.OnHistoryReceived += OnHistoryReceived;
        }

        /// <summary>
        /// Detaches exactly the handlers that SubscribeEvents attached.
        /// </summary>
        private void UnsubscribeEvents()
        {
            _tradingCallback.AccountUpdated -= OnAccountUpdated;
            _tradingCallback.ConnectionChanged -= OnApiConnectionChanged;
            _tradingCallback.OnError -= OnApiError;
            _tradingCallback.OrderUpdated -= OnOrderUpdated;
            _tradingCallback.PositionUpdated -= OnPositionUpdated;
            // Market Data
            _tradingCallback.OnNewTick -= OnNewTick;
            _tradingCallback.OnHistoryReceived -= OnHistoryReceived;
        }

        #endregion Events

        #region Rithmic
        /// <summary>
        /// Returns a cached exchange when there is one. Otherwise it makes sure the exchange list
        /// is loaded, searches every exchange for the symbol, and waits for a search result whose
        /// symbol matches exactly. Only a found exchange is cached, so a miss searches again on the
        /// next call. A lookup can block for about 10 seconds: up to 5 for the exchange list and 5
        /// for the search.
        /// </summary>
        private string GetExchangeBySymbol(string symbol)
        {
            string ret = null;
            lock (SymbolExchanges)
            {
                if (SymbolExchanges.TryGetValue(symbol, out ret))
                {
                    return ret;
                }
            }
            // The event is created signalled. The Reset before each wait clears that initial
            // state, so each wait really lasts up to 500 ms unless a match arrives.
            using (var resetter = new AutoResetEvent(true))
            {
                // Search results for other symbols are ignored. The IsClosed check keeps a late
                // result from signalling the handle once it has been disposed.
                Action<string, string> func = (exch, smb) =>
                {
                    if (smb == symbol && !resetter.SafeWaitHandle.IsClosed)
                    {
                        ret = exch;
                        resetter.Set();
                    }
                };
                _tradingCallback.InstrumentSearchCompleted += func;
                // The exchange list is requested only when the callback has none yet. Up to 10
                // polls of 500 ms give it about 5 seconds to arrive.
                if (_tradingCallback.Exchanges.Count == 0)
                {
                    try
                    {
                        _engine.listExchanges(null);
                        for (var i = 0; i < 10 && _tradingCallback.Exchanges.Count == 0; i++)
                            Thread.Sleep(500);
                    }
                    catch { }
                }
                // One search is sent for each known exchange. Engine failures are swallowed, so
                // with no engine or no exchanges the lookup just waits out the loop below and
                // returns null.
                foreach (var exch in _tradingCallback.Exchanges)
                {
                    var search = new List<SearchTerm>
                {
                    new SearchTerm { Field = SearchField.LocalCode, Operator = SearchOperator.LikeMatch, Term = symbol, CaseSensitive = true }
                };
                    try
                    {
                        _engine.searchInstrument(exch, search.AsReadOnly(), null);
                    }
                    catch { }
                }
                // ret is checked after every wait, so a match that arrives between waits is still
                // picked up on the next check.
                for (var i = 0; i < 10; i++)
                {
                    resetter.Reset();
                    resetter.WaitOne(500);
                    if (ret != null)
                        break;
                }
                _tradingCallback.InstrumentSearchCompleted -= func;
            }
            if (ret != null)
            {
                lock (SymbolExchanges)
                {
                    SymbolExchanges[symbol] = ret;
                }
            }
            return ret;
        }

        private com.omnesys.rapi.AccountInfo GetAccountById(string id)
        {
            return _tradingCallback?.GetAccountById(id);
        }

        /// <summary>
        /// TradingManager marks the orders as rejected. Each one is then passed through
        /// OnOrderUpdated, which raises OrderUpdated so listeners see the rejection.
        /// </summary>
        private void RejectOrders(string message, params OrderInfo[] orders)
        {
            TradingManager.RejectOrders(message, orders);
            foreach (var order in orders)
            {
                OnOrderUpdated(order);
            }
        }

        /// <summary>
        /// The first update for an Id stores the incoming object itself. Every update, including
        /// that first one, is then copied into the stored instance with Set. The event carries the
        /// incoming object, not the cached one.
        /// </summary>
        private void OnAccountUpdated(AccountInfo acc)
        {
            lock (_accLocker)
            {
                var id = acc.Id;
                if (!_accounts.ContainsKey(id))
                {
                    _accounts.Add(id, acc);
                }
                _accounts[id].Set(acc);
            }
            AccountUpdated?.Invoke(this, acc);
        }

        /// <summary>
        /// Runs on the callback thread and acts only when the state actually changes. On connect it
        /// sets IsConnected first, which ends ConnectSync's wait loop, and then loads the trading
        /// state.
        /// </summary>
        private void OnApiConnectionChanged(bool connected)
        {
            if (connected != IsConnected)
            {
                IsConnected = connected;
                if (connected)
                {
                    try
                    {
                        // The account list arrives through the callback. The loop below polls the
                        // callback's account list for it.
                        _engine.getAccounts();
                    }
                    catch { }
                    // Order and PnL subscriptions need the account list, so this waits up to about
                    // 5 seconds for the callback to report at least one account.
                    for (var i = 0; i < 10 && _tradingCallback.Accounts.Count == 0; i++)
                        Thread.Sleep(500);
                    // For each account: subscribe to orders and PnL, then replay PnL, all orders,
                    // executions, open orders and historical orders. Each request has its own try,
                    // so one failure does not stop the others.
                    try
                    {
                        foreach (var acc in _tradingCallback.Accounts)
                        {
                            try
                            {
                                _engine.subscribeOrder(acc);
                            }
                            catch
                            { }

                            try
                            {
                                _engine.subscribePnl(acc);
                            }
                            catch
                            { }

                            try
                            {
                                _engine.replayPnl(acc, null);
                            }
                            catch
                            { }

                            try
                            {
                                _engine.replayAllOrders(acc, 0, 0, null);
                            }
                            catch
                            { }

                            try
                            {
                                _engine.replayExecutions(acc, 0, 0, null);
                            }
                            catch
                            { }

                            try
                            {
                                _engine.replayOpenOrders(acc, null);
                            }
                            catch
                            { }

                            try
                            {
                                _engine.replayHistoricalOrders(acc, "20000101", null);
                            }
                            catch
                            { }
                        }
                    }
                    catch
                    { }
                    // Trade routes and exchanges are listed last. Order building and
                    // GetExchangeBySymbol read these lists from the callback.
                    try
                    {
                        _engine.listTradeRoutes(null);
                    }
                    catch
                    { }

                    try
                    {
                        _engine.listExchanges(null);
                    }
                    catch
                    { }
                }
                // Status is reported only when the state changed. A repeated alert with the same
                // value does nothing.
                NotifyConnectionStatus();
            }
        }

        private void OnApiError(string message)
        {
            NotifyError(message);
        }

        /// <summary>
        /// Gives orders with a negative LocalOrderId a fresh local id, then caches them by exchange
        /// order id. NextOrderId takes _orderLocker again; Monitor locks are re-entrant, so this
        /// does not deadlock.
        /// </summary>
        private void OnOrderUpdated(OrderInfo order)
        {
            lock (_orderLocker)
            {
                if (order.LocalOrderId < 0)
                {
                    order.LocalOrderId = NextOrderId;
                }
                // Orders without an exchange id, such as ones rejected locally, are not cached,
                // but OrderUpdated is still raised for them below.
                var exchOrderId = order.ExchangeOrderId as string;
                if (!string.IsNullOrEmpty(exchOrderId))
                {
                    if (_orders.ContainsKey(exchOrderId))
                    {
                        // An order already cached keeps its stored instance and copies the new
                        // data into it. The event that follows carries the incoming object.
                        _orders[exchOrderId].SetOrder(order);
                    }
                    else
                    {
                        _orders.Add(exchOrderId, order);
                    }
                }
            }
            OrderUpdated?.Invoke(this, order);
        }

        /// <summary>
        /// Positions with a null PositionId are not cached but are still passed on through
        /// PositionUpdated. The others are inserted on first sight and then updated with Set, as
        /// accounts are.
        /// </summary>
        private void OnPositionUpdated(PositionInfo position)
        {
            if (position.PositionId != null)
            {
                lock (_posLocker)
                {
                    var id = position.PositionId;
                    if (!_positions.ContainsKey(id))
                    {
                        _positions.Add(id, position);
                    }
                    _positions[id].Set(position);
                }
            }
            PositionUpdated?.Invoke(this, position);
        }

        #endregion Rithmic

        #endregion ITradingBroker
    }
}
