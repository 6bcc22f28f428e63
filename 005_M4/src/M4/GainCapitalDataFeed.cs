/*
 * Connects one shared OECClient to a broker server and presents it to the application in three
 * roles: a live quote feed, a history provider that turns bar requests into OEC bar subscriptions,
 * and a trading broker that keeps local copies of accounts, positions and orders. The constructor
 * attaches every API handler through SubscribeApiEvents, and results return to callers through
 * this class's events (NewQuote, OrderUpdated, PositionUpdated, AccountUpdated, ConnectionChanged,
 * NewError). Pending history requests live as HistoryContext objects in _contexts until the bar
 * callback completes them. Quote subscriptions are reference-counted in _subscribes and replayed
 * after each successful login, when ReplayTrades also rebuilds the trading caches.
 */
using CommonObjects;
using M4.Data_Feed.GainCapital;
using M4.Properties;
using M4.SymbolLookup;
using M4.Trading;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using M4.Trading.GainCapitalTrading.Helpers;
using OEC.API;
using OEC.API.Custom;
using OEC.Data;
using OrderType = OEC.Data.OrderType;
using OrderSide = OEC.Data.OrderSide;
using Version = OEC.API.Version;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// Credentials contract read by Connect: IsValid decides whether a connection is attempted at
    /// all, and Changed forces a reconnect even while already connected.
    /// </summary>
    public interface IGainLoginCredentials
    {
        bool IsValid { get; }
        /// <summary>
        /// Connect sets this back to false before it opens the new connection, so a change triggers
        /// only one reconnect.
        /// </summary>
        bool Changed { get; set; }
        string Host { get; }
        int Port { get; }
        string UUID { get; }
        string Username { get; }
        string Password { get; }
    }
    /// <summary>
    /// Each IDataFeed, ILevel1Provider, IHistoryProvider and ITradingBroker member below works
    /// through the single _apiClient created in the constructor.
    /// </summary>
    public class GainCapitalDataFeed : IDataFeed, ILevel1Provider, IHistoryProvider, ITradingBroker, IDisposable
    {

        public Image MiniLogo => Resources.gaincapital;

        public UserControl LoginControl { get; }

        /// <summary>
        /// The feed key is used as the feed name in NewQuote and OnConnectionChanged, and as the
        /// prefix of warning messages.
        /// </summary>
        private string Name => ((IDataFeed)this).FeedKey;

        /// <summary>
        /// Static Instance for the purpose of singleton.
        /// </summary>
        private static GainCapitalDataFeed _instance;

        public string SignUpUrl { get; set; } = "";

        /// <summary>
        /// Public Instance to use to call class members.
        /// </summary>
        public static GainCapitalDataFeed Instance
        {
            get
            {
                // The object is created on first read and the same one is returned afterward; the
                // public constructor can still create others.
                if (_instance == null)
                {
                    _instance = new GainCapitalDataFeed();
                }
                return _instance;
            }
        }
        #region MainFunctionalityRegion

        /// <summary>
        /// Handlers are attached here, before any Connect call, so the login callbacks of the first
        /// connection reach this object.
        /// </summary>
        public GainCapitalDataFeed()
        {
            _apiClient = new OECClient();
            // Reading Credentials here loads the saved host, port, user name and unprotected
            // password, so the login control starts filled from settings; its key is the feed name
            // without spaces, lower-cased.
            LoginControl = new CredentialsLoginControl(Credentials, Name.Replace(" ", "").ToLower());
            LoginControl.MaximumSize = new Size(LoginControl.MaximumSize.Width, 150);
            LoginControl.MaximumSize = new Size(LoginControl.MaximumSize.Width, 150);
            LoginControl.Size = new Size(LoginControl.Size.Width, 150);
            SubscribeApiEvents();
        }

        /// <summary>
        /// Status becomes Connecting at once, before the returned task runs; the login control must
        /// be a CredentialsLoginControl, otherwise an ArgumentException is thrown.
        /// </summary>
        public Task Login(Action<string> onLogined)
        {
            if (!(LoginControl is CredentialsLoginControl))
                throw new ArgumentException("Wrong loginControl for this DataManager");

            Status = FeedStatus.Connecting;
            return LoginInternal(onLogined);

        }

        /// <summary>
        /// Calls Connect, then polls IsConnected until the login callbacks report a complete
        /// connection. onLogined always receives errorMessage, which stays empty on success;
        /// afterward NotifyConnectionStatus recomputes Status from IsConnected and raises the
        /// connection events.
        /// </summary>
        private async Task LoginInternal(Action<string> onLogined)
        {
            string errorMessage = string.Empty;
            try
            {
                Connect();
                // Each pass waits 100 ms, so the 50 passes cap the wait at about five seconds
                // before the attempt counts as failed.
                for (int secondsToWait = 50; secondsToWait > 0; secondsToWait--)
                {
                    if (IsConnected)
                        break;
                    await Task.Delay(100);
                }
                if (!IsConnected)
                {
                    errorMessage = "Data feed authentication failed!\n\rYou must sign up for a data feed account.";
                    Status = FeedStatus.NotConnected;
                }
            }
            catch (Exception ex)
            {
                Status = FeedStatus.NotConnected;
                errorMessage = ex.Message;
            }
            onLogined(errorMessage);
            NotifyConnectionStatus();
        }

        public void StopData()
        {
            Disconnect();
        }

        /// <summary>
        /// Requests barsCount bars ending at endTime; with no start date, GetDuration counts the
        /// bars back from endTime.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime, int barsCount, CancellationToken cancellationToken = default)
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, null, endTime);
        }

        /// <summary>
        /// No dates are given, so EndDate stays at its default and GetDuration asks for the latest
        /// barsCount bars.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, CancellationToken cancellationToken = default)
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount);
        }

        /// <summary>
        /// barsCount is passed as 0, so GetDuration takes the date branch and requests the span
        /// from startTime to endTime.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = 40, CancellationToken cancellationToken = default)
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, 0, startTime, endTime);
        }

        /// <summary>
        /// Builds the parameters, queues the request and then awaits DataManager.WaitForResponse
        /// with the timeout, polling context.HistoryReceived. Whatever context.Bars holds at that
        /// point is returned with an empty error message.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = 40, CancellationToken cancellationToken = default)
        {
            var requestParameters = GetHistoryParam(feedKey, symbol, periodicity, interval, barsCount, startTime, endTime);
            var context = SendHistoryRequest(requestParameters);
            await DataManager.WaitForResponse(timeout, () => context.HistoryReceived);
            return new HistoryRequestAnswer(context.Bars, "");
        }

        /// <summary>
        /// Does not wait: the callback is stored on the context and OnHistoryReceived calls it once
        /// the bars are complete. Range and exception errors call onCompleted directly with
        /// ErrorMessage set and no bars.
        /// </summary>
        public void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
                int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null, CancellationToken cancellationToken = default)
        {
            AsyncHelper.RunAsync(asyncOp =>
            {
                HistoryRequestAnswer result = new HistoryRequestAnswer();
                try
                {
                    // validating bar size
                    if (interval > 500 || interval < 1)
                    {
                        // For example, an interval of 0 or 501 ends here without sending any
                        // request.
                        result.ErrorMessage = "BarSize value out of range. Must be between 1..500";
                        onCompleted(result);
                        return;
                    }
                    var requestParameters = GetHistoryParam(feedKey, symbol, periodicity, interval, barsCount, startTime, endTime);
                    var context = SendHistoryRequest(requestParameters);
                    // The callback is attached after SendHistoryRequest has queued the work item
                    // that calls RequestHistory.
                    context.OnCompleted = onCompleted;
                }
                catch (Exception ex)
                {
                    result.ErrorMessage = ex.Message;
                    onCompleted(result);
                }
            });
        }

        /// <summary>
        /// Reference-counted subscription: only the first caller for a symbol adds an entry with
        /// count 1 and starts the realtime subscription; later callers just increase the count.
        /// Locking the dictionary itself serializes this with Resubscribe, which takes the same
        /// lock.
        /// </summary>
        public void Subscribe(string symbol)
        {
            lock (_subscribes)
            {
                if (_subscribes.ContainsKey(symbol))
                {
                    _subscribes[symbol].NumberOfSubscribers++;
                    return;
                }
                _subscribes.TryAdd(symbol, new SubscriptionInfo(symbol, 1));
                // SubscribeRealtime is async void, so contract resolution continues after this
                // lock is released.
                SubscribeRealtime(symbol);
            }
        }

        /// <summary>
        /// Resolves the symbol to a contract through SymbolFinder and subscribes the client to it.
        /// Resubscribe also calls this for symbols that are already counted, so it must not change
        /// their counts.
        /// </summary>
        private async void SubscribeRealtime(string symbol)
        {
            var contract = await ResolveContract(symbol);
            if (contract != null)
            {
                Subscribe(contract);
                // A symbol is tracked from its first Subscribe call. Symbols that fail to
                // resolve are removed, so Resubscribe never retries them.
                if (!_subscribes.ContainsKey(symbol))
                    _subscribes.TryAdd(symbol, new SubscriptionInfo(symbol, 1));
            }
            else
            {
                // Removing the entry drops every counted subscriber of the symbol at once, and the
                // failure is reported as a warning.
                _subscribes.TryRemove(symbol, out _);
                NotifyError("Can't subscribe on market data for " + symbol + ".");
            }
        }

        /// <summary>
        /// Decrements the count, and only when it reaches zero or below removes the entry, resolves
        /// the contract again and unsubscribes the client. A symbol that is not in the dictionary
        /// is ignored.
        /// </summary>
        public async void UnSubscribe(string symbol)
        {
            if (_subscribes.ContainsKey(symbol))
            {
                _subscribes[symbol].NumberOfSubscribers--;
                if (_subscribes[symbol].NumberOfSubscribers <= 0)
                {
                    _subscribes.TryRemove(symbol, out var value);

                    var contract = await ResolveContract(symbol);
                    if (contract != null)
                        Unsubscribe(contract);
                }
            }
        }

        /// <summary>
        /// Names of the extra values carried in each quote's dictionary; they are the same keys
        /// GetInstance fills.
        /// </summary>
        public List<string> AdditionalFields => GainChartAdditionalFields.AdditionalFields;

        /// <summary>
        /// Returns the SubscriptionInfo objects whose NumberOfSubscribers Subscribe and UnSubscribe
        /// change.
        /// </summary>
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            return _subscribes.Values;
        }

        /// <summary>
        /// The SymbolFinder is created on first use with the shared client and kept for later
        /// lookups; Dispose disposes it.
        /// </summary>
        Task<Contract> ResolveContract(string symbol)
        {
            if (_finder == null) _finder = new SymbolFinder(_apiClient);
            return _finder.Resolve(symbol);
        }

        private void Subscribe(Contract contract)
        {
            _apiClient.Subscribe(contract, false);
        }

        private void Unsubscribe(Contract contract)
        {
            _apiClient.Unsubscribe(contract);
        }

        /// <summary>
        /// Runs on a thread-pool item. The subscription that RequestBars returns is stored on the
        /// context so the bar callback can match incoming bars to this request by subscription ID.
        /// </summary>
        private async Task RequestHistory(HistoryContext historyContext)
        {
            var req = historyContext.Request;
            var contract = await ResolveContract(req.Symbol);
            if (contract == null)
            {
                // For a symbol that cannot be resolved, the request is completed with no bars, so
                // WaitForResponse and the callback both return.
                OnHistoryReceived(historyContext.Subscription, historyContext);
                return;
            }
            Duration duration = GetDuration(req);
            // GetBarDescription maps Hourly to HoursMinutes and Yearly to Months, so the interval
            // is converted first: 2 hours become 120 and 1 year becomes 12.
            int interval = AdjustInterval(req.Periodicity, req.Interval);
            BarDescription barDescription = GetBarDescription(req.Periodicity, interval);
            historyContext.Subscription = _apiClient.RequestBars(contract, duration, barDescription);
        }

        /// <summary>
        /// A default EndDate means up to now. With a positive BarsCount the request is a bar count:
        /// 300 bars and no end give Duration.Amount(300, true). Otherwise it is a date range
        /// starting at StartDate, ending at EndDate only when one is set. All dates are converted
        /// to UTC.
        /// </summary>
        Duration GetDuration(HistoryParameters req)
        {
            var isNow = req.EndDate == default(DateTime);
            if (req.BarsCount > 0)
            {
                if (isNow) return Duration.Amount(req.BarsCount, true);
                return Duration.Amount(req.BarsCount, req.EndDate.ToUniversalTime(), false);
            }
            if (isNow) return Duration.Date(req.StartDate.ToUniversalTime());
            return Duration.Date(req.StartDate.ToUniversalTime(), req.EndDate.ToUniversalTime(), false);
        }

        /// <summary>
        /// Minutely and Hourly share HoursMinutes, Monthly and Yearly share Months, and any
        /// periodicity not listed falls back to HoursMinutes.
        /// </summary>
        BarDescription GetBarDescription(ManagerPeriodicity periodicity, int interval)
        {
            switch (periodicity)
            {
                case ManagerPeriodicity.Tick:
                    return BarDescription.Ticks(interval);
                case ManagerPeriodicity.Secondly:
                    return BarDescription.Seconds(interval);
                case ManagerPeriodicity.Minutely:
                case ManagerPeriodicity.Hourly:
                    return BarDescription.HoursMinutes(interval);
                case ManagerPeriodicity.Daily:
                    return BarDescription.Days(interval);
                case ManagerPeriodicity.Weekly:
                    return BarDescription.Weeks(interval);
                case ManagerPeriodicity.Monthly:
                case ManagerPeriodicity.Yearly:
                    return BarDescription.Months(interval);
                default:
                    return BarDescription.HoursMinutes(interval);
            }
        }

        /// <summary>
        /// Only Hourly and Yearly change: interval 3 Hourly becomes 180, interval 2 Yearly becomes
        /// 24, and every other periodicity passes through unchanged.
        /// </summary>
        int AdjustInterval(ManagerPeriodicity periodicity, int interval)
        {
            switch (periodicity)
            {
                case ManagerPeriodicity.Hourly:
                    interval *= 60;
                    break;
                case ManagerPeriodicity.Yearly:
                    interval *= 12;
                    break;
            }
            return interval;
        }

        /// <summary>
        /// Dates are copied only when supplied; GetDuration compares EndDate with default(DateTime)
        /// to decide whether the range runs to now.
        /// </summary>
        HistoryParameters GetHistoryParam(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount = 0, DateTime? startTime = null, DateTime? endTime = null)
        {
            var parameters = new HistoryParameters()
            {
                Interval = interval,
                BarsCount = barsCount,
                Periodicity = periodicity,
                Symbol = symbol,
            };
            if (startTime.HasValue) parameters.StartDate = startTime.Value;
            if (endTime.HasValue) parameters.EndDate = endTime.Value;
            return parameters;
        }

        /// <summary>
        /// The context is added to _contexts before the work is queued, so the bar callback can
        /// find it however quickly bars arrive. The context is returned at once while resolution
        /// and RequestBars run on the thread pool.
        /// </summary>
        public HistoryContext SendHistoryRequest(HistoryParameters historyParameters)
        {
            var context = new HistoryContext() { Request = historyParameters };
            lock (_contexts)
            {
                _contexts.Add(context);
            }
            ThreadPool.QueueUserWorkItem(async o =>
            {
                try
                {
                    await RequestHistory(context);
                }
                catch (Exception)
                {
                    // Any failure still completes the context, so waiters and callbacks finish
                    // with the bars gathered so far; Subscription may still be null if RequestBars
                    // was not reached.
                    OnHistoryReceived(context.Subscription, context);
                }
            });
            return context;
        }

        /// <summary>
        /// Final step of a history request. It flags completion, compresses the gathered bars with
        /// the original interval and periodicity, keeps only the newest BarsCount, calls the stored
        /// callback, forgets the context and cancels the bar subscription.
        /// </summary>
        private void OnHistoryReceived(Subscription subscription, HistoryContext context)
        {
            context.HistoryReceived = true;
            context.Bars = HistoricalHelper.CompressBars(
                context.Bars, context.Request.Interval, context.Request.Periodicity);
            // Trim example: 500 bars after compression with BarsCount 300 keep GetRange(200, 300),
            // the newest 300. A BarsCount of 0 means a date range and keeps everything.
            if (context.Request.BarsCount > 0 && context.Bars.Count > context.Request.BarsCount)
            {
                context.Bars = context.Bars.GetRange(
                    context.Bars.Count - context.Request.BarsCount,
                    context.Request.BarsCount);
            }
            context.OnCompleted?.Invoke(new HistoryRequestAnswer(context.Bars, ""));
            lock (_contexts)
            {
                _contexts.Remove(context);
            }
            // Subscription is null when the contract did not resolve or the request failed before
            // RequestBars.
            if (subscription != null)
            {
                _apiClient.CancelSubscription(subscription);
            }
        }

        /// <summary>
        /// Handler for the client's bar batches. Batches for subscriptions with no pending context
        /// are ignored. Non-empty batches are appended to the context, and an empty batch is what
        /// completes it here.
        /// </summary>
        void OnHistoryReceived(Subscription subscription, OEC.API.Bar[] bars)
        {
            HistoryContext context =null;
            lock(_contexts)
                context = _contexts.FirstOrDefault(x => x.Subscription != null && x.Subscription.ID.Equals(subscription.ID));
            if (context == null)
                return;

            if (bars.Length == 0)
            {
                OnHistoryReceived(subscription, context);
                return;
            }
            // Relies on enum order: Daily and every periodicity declared after it time-stamp bars
            // at their close, shorter ones at their open.
            var priceOnClose = context.Request.Periodicity >= ManagerPeriodicity.Daily;
            var newBars = new List<BarData>();
            foreach (OEC.API.Bar b in bars)
            {
                var timestamp = priceOnClose? b.CloseTimestamp: b.Timestamp ;
                var bt = BarFactory.Create(timestamp.ToLocalTime(),
                    b.Open,
                    b.High,
                    b.Low,
                    b.Close,
                    b.Volume);
                // A bar is kept only if its TradeDate does not already exist in context.Bars; it
                // is checked only against bars from earlier batches, not against newBars.
                if (context.Bars.Count == 0 || !context.Bars.Exists(e => e.TradeDate == bt.TradeDate))
                    newBars.Add(bt);
            }
            context.Bars.AddRange(newBars);
        }

        /// <summary>
        /// Turns each client price update into a WrappedQuote for NewQuote, with time converted to
        /// local and the contract's tick size, contract size and margins added to the extra-field
        /// dictionary. Exceptions are written to the output window instead of going back to the
        /// client.
        /// </summary>
        void OnPriceChanged(Contract contract, Price price)
        {
            try
            {
                NewQuote?.Invoke(Name, new WrappedQuote(
                    contract.Symbol,
                    price.LastPrice,
                    price.LastVol,
                    price.LastDateTime.ToLocalTime(),
                    price.AskPrice,
                    price.AskVol,
                    price.BidPrice,
                    price.BidVol,
                    GainChartAdditionalFields.GetInstance((decimal)price.Change, price.TotalVol, (decimal)price.HighPrice, (decimal)price.LowPrice,
                    (decimal)price.OpenPrice, (decimal)price.Settlement, (decimal)price.OpenInterest, (decimal)contract.TickSize, (decimal)contract.ContractSize,
                    (decimal)contract.BaseContract.InitialMargin, (decimal)contract.BaseContract.MaintenanceMargin)));
            }
            catch (Exception ex)
            {
                frmMain.GInstance?.WriteWarningOutput(Name + " Realtime update exception. " + ex.Message , OutputIcon.Warning, OutputType.Alerts);
            }
        }

        public event NewQuoteDelegate NewQuote;
        public event Action<string, bool> OnConnectionChanged;



        #endregion MainFunctionalityRegion

        #region Fields
        OECClient _apiClient;
        /// <summary>
        /// Symbol to subscriber count. The dictionary object is also the lock Subscribe and
        /// Resubscribe share.
        /// </summary>
        readonly ConcurrentDictionary<string, SubscriptionInfo> _subscribes = new ConcurrentDictionary<string, SubscriptionInfo>();
        /// <summary>
        /// History requests still waiting for bars; every access locks the list itself.
        /// </summary>
        readonly List<HistoryContext> _contexts = new List<HistoryContext>();
        bool m_Disposed;
        SymbolFinder _finder;
        /// <summary>
        /// Keyed by account name, guarded by _accLocker.
        /// </summary>
        Dictionary<string, AccountInfo> _accounts = new Dictionary<string, AccountInfo>();
        /// <summary>
        /// Keyed by account name, a dot and the position ID, guarded by _posLocker.
        /// </summary>
        Dictionary<string, Stage5PositionInfo> _positions = new Dictionary<string, Stage5PositionInfo>();
        /// <summary>
        /// Keyed by the client's order ID. Client_OnOrderConfirmed re-keys entries when the client
        /// assigns a new ID, and AddOrders replaces values with the caller's OrderInfo objects.
        /// </summary>
        Dictionary<int, OrderInfo> _orders = new Dictionary<int, OrderInfo>();
        private AccountInfo _currentAccount;
        private GainCapitalLoginCredentials _credentials;

        private readonly object _accLocker = new object();
        private readonly object _posLocker = new object();
        private readonly object _orderLocker = new object();
        /// <summary>
        /// Last local order ID handed out; zero makes NextOrderId reseed from the cached orders.
        /// </summary>
        private int _nextOrderId;

        #endregion Fields

        #region TradingAPI
        public bool Disposed => m_Disposed;
        public Image BrokerSmallLogo => Resources.gaincapital;

        public Image BrokerLargeLogo => Resources.GainCapitalLargeLogo;

        /// <summary>
        /// The setter swaps in the cached AccountInfo with the same Id, not the object passed, and
        /// raises PrimaryAccountChanged. Null or the same reference is ignored, and an unknown Id
        /// raises NewError instead.
        /// </summary>
        public AccountInfo CurrentAccount
        {
            get => _currentAccount;
            set
            {
                if (value != null && _currentAccount != value)
                {
                    lock (_accLocker)
                    {
                        if (_accounts.ContainsKey(value.Id))
                        {
                            _currentAccount = _accounts[value.Id];
                            PrimaryAccountChanged?.Invoke(this, _currentAccount);
                        }
                        else
                            NewError?.Invoke(this, $"Account \"{value.Id}\" not found.");
                    }
                }
            }
        }

        /// <summary>
        /// The getter loads the saved settings once, unprotecting the stored password. The setter
        /// accepts only a different GainCapitalLoginCredentials object and reports anything else
        /// through NewError.
        /// </summary>
        public virtual ILoginCredentials Credentials
        {
            get
            {
                if (_credentials == null)
                {
                    _credentials = new GainCapitalLoginCredentials()
                    {
                        Host = GainCapitalSettings.Default.Host,
                        Port = GainCapitalSettings.Default.Port,
                        Username = GainCapitalSettings.Default.UserName,
                        Password = SettingsPassword.Unprotect(GainCapitalSettings.Default.Password)
                    };
                }
                return _credentials;
            }
            set
            {
                if (value != null && _credentials != value)
                {
                    if (value is GainCapitalLoginCredentials newCredentials)
                    {
                        _credentials = newCredentials;
                    }
                    else NewError?.Invoke(this, "Invalid login credentials.");
                }
            }
        }

        string ITradingBroker.BrokerName => BrokerKeys.GainCapital;

        public decimal MinAmount => 1;

        /// <summary>
        /// Every read increments and returns the counter. When it is zero, after Reset or on first
        /// use, it is seeded from the highest LocalOrderId in _orders: with local IDs 3 and 7
        /// cached, reads return 8, then 9. UpdateOrder calls this while holding _orderLocker, which
        /// works because Monitor locks can be re-entered by the same thread.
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

        /// <summary>
        /// Reflects the client's CompleteConnected flag, which LoginInternal polls and
        /// NotifyConnectionStatus turns into Status.
        /// </summary>
        public bool IsConnected => _apiClient.CompleteConnected;

        /// <summary>
        /// Like Positions and Orders, returns a new list copied under the lock, so callers can
        /// enumerate while API handlers change the dictionary; the AccountInfo objects themselves
        /// are shared.
        /// </summary>
        public IEnumerable<AccountInfo> Accounts
        {
            get
            {
                IEnumerable<AccountInfo> accounts = null;
                lock (_accLocker)
                {
                    accounts = new List<AccountInfo>(_accounts.Values);
                }
                return accounts;
            }
        }

        public IEnumerable<PositionInfo> Positions
        {
            get
            {
                IEnumerable<PositionInfo> positions = null;
                lock (_posLocker)
                {
                    positions = new List<PositionInfo>(_positions.Values);
                }
                return positions;
            }
        }

        public IEnumerable<OrderInfo> Orders
        {
            get
            {
                IEnumerable<OrderInfo> orders = null;
                lock (_orderLocker)
                {
                    orders = new List<OrderInfo>(_orders.Values);
                }
                return orders;
            }
        }

        public event Action<ITradingBroker, OrderInfo> OrderUpdated;
        public event Action<ITradingBroker, PositionInfo> PositionUpdated;
        public event Action<ITradingBroker, AccountInfo> AccountUpdated;
        public event Action<ITradingBroker, AccountInfo> PrimaryAccountChanged;
        public event Action<ITradingBroker, string, bool> ConnectionChanged;
        public event Action<ITradingBroker, string> NewError;

        /// <summary>
        /// Public entry used by Login and by OnError. Invalid credentials only produce a status
        /// message. A new connection is opened when the client is not connected or the credentials
        /// were marked changed; m_Disposed is cleared first.
        /// </summary>
        public void Connect()
        {
            var gainapitCredentials = Credentials as IGainLoginCredentials;
            if (gainapitCredentials == null || !gainapitCredentials.IsValid)
            {
                NotifyConnectionStatus("Invalid login credentials.");
            }
            else
            {
                m_Disposed = false;
                var credenialsWasChanged = gainapitCredentials.Changed;
                if (!IsConnected || credenialsWasChanged)
                {
                    gainapitCredentials.Changed = false;
                    Connect(gainapitCredentials.Host, gainapitCredentials.Port, gainapitCredentials.UUID, gainapitCredentials.Username, gainapitCredentials.Password);
                }
                else NotifyConnectionStatus("Already connected.");
            }
        }

        /// <summary>
        /// Clears the account, position and order caches and unsubscribes every contract the client
        /// holds before disconnecting. _subscribes is kept, so the next successful login
        /// resubscribes the same symbols.
        /// </summary>
        public void Disconnect()
        {
            m_Disposed = true;
            Reset();
            foreach (var subscription in _apiClient.Subscriptions)
            {
                _apiClient.Unsubscribe(subscription.Contract);
            }
            _apiClient.Disconnect();
            NotifyConnectionStatus();
        }

        /// <summary>
        /// Only a new order is sent: one with no exchange ID, or one whose ID the client does not
        /// know. The draft is filled after awaiting contract resolution, validated, sent, and the
        /// returned Order is tied to the caller's OrderInfo by AddOrders. Failures go through
        /// RejectOrders.
        /// </summary>
        public async void PlaceOrder(OrderInfo order)
        {
            int orderId = order.ExchangeOrderId == null ? 0 : (int)order.ExchangeOrderId;
            if (order.ExchangeOrderId == null || !_apiClient.Orders.ContainsKey(orderId))
            {
                var orderDraft = _apiClient.CreateDraft();
                await FillOrderFields(order, orderDraft);

                if (ValidateOrder(orderDraft))
                {
                    var oecorder = _apiClient.SendOrder(orderDraft);
                    AddOrders(new Order[] { oecorder }, new OrderInfo[] { order });
                }
                else RejectOrders("error validating order fields", order);
            }
            else
            {
                RejectOrders("error validating order fields", order);
                NewError?.Invoke(this, $"Can't place order {order.LocalOrderId}, because his exist.");
            }
        }

        /// <summary>
        /// Both legs must validate before SendOCOOrders is called, so one bad leg rejects both. The
        /// OrderInfo array follows the draft order, which AddOrders relies on when pairing by
        /// index.
        /// </summary>
        public async void PlaceOCOOrders(OrderInfo leg1Order, OrderInfo leg2Order)
        {
            var leg1OrderDraft = _apiClient.CreateDraft();
            var leg2OrderDraft = _apiClient.CreateDraft();
            await FillOrderFields(leg1Order, leg1OrderDraft);
            await FillOrderFields(leg2Order, leg2OrderDraft);
            if (ValidateOrder(leg1OrderDraft) && ValidateOrder(leg2OrderDraft))
            {
                var orders = _apiClient.SendOCOOrders(new OrderDraft[] { leg1OrderDraft, leg2OrderDraft });
                AddOrders(orders, new OrderInfo[] { leg1Order, leg2Order });
            }
            else RejectOrders("error validating orders fields", leg1Order, leg2Order);
        }

        /// <summary>
        /// The main draft is sent as parent and the other two as its linked children; the OrderInfo
        /// array keeps that order for AddOrders.
        /// </summary>
        public async void PlaceOSOOrders(OrderInfo mainOrder, OrderInfo otherOrder, OrderInfo ocoOrder)
        {
            var mainOrderDraft = _apiClient.CreateDraft();
            var otherOrderDraft = _apiClient.CreateDraft();
            var ocoOrderDraft = _apiClient.CreateDraft();
            await FillOrderFields(mainOrder, mainOrderDraft);
            await FillOrderFields(otherOrder, otherOrderDraft);
            await FillOrderFields(ocoOrder, ocoOrderDraft);
            if (ValidateOrder(mainOrderDraft) && ValidateOrder(otherOrderDraft) && ValidateOrder(ocoOrderDraft))
            {
                var orders = _apiClient.SendLinkedOrders(
                    mainOrderDraft,
                    new OrderDraft[] { otherOrderDraft, ocoOrderDraft });
                AddOrders(orders, new OrderInfo[] { mainOrder, otherOrder, ocoOrder });
            }
            else RejectOrders("error validating orders fields", mainOrder, otherOrder, ocoOrder);
        }

        /// <summary>
        /// Sent through the same linked-order call as PlaceOSOOrders, with entry as parent and
        /// profit and stop as children.
        /// </summary>
        public async void PlaceBracketOrders(OrderInfo entryOrder, OrderInfo profitOrder, OrderInfo stopOrder)
        {
            var entryOrderDraft = _apiClient.CreateDraft();
            var profitOrderDraft = _apiClient.CreateDraft();
            var stopOrderDraft = _apiClient.CreateDraft();
            await FillOrderFields(entryOrder, entryOrderDraft);
            await FillOrderFields(profitOrder, profitOrderDraft);
            await FillOrderFields(stopOrder, stopOrderDraft);
            if (ValidateOrder(entryOrderDraft) && ValidateOrder(profitOrderDraft) && ValidateOrder(stopOrderDraft))
            {
                var orders = _apiClient.SendLinkedOrders(
                    entryOrderDraft,
                    new OrderDraft[] { profitOrderDraft, stopOrderDraft });
                AddOrders(orders, new OrderInfo[] { entryOrder, profitOrder, stopOrder });
            }
            else RejectOrders("error validating orders fields", entryOrder, profitOrder, stopOrder);
        }

        /// <summary>
        /// orderId is the local ID. The cached OrderInfo gives the exchange ID, and only a working
        /// order that is not read-only is changed, on a draft copied from it with new prices and
        /// quantity only. A finished order is refreshed instead. Every path that sends nothing
        /// raises NewError.
        /// </summary>
        public void ModifyOrder(int orderId, OrderInfo newOrder)
        {
            bool ordersent = false;
            string errorMessage = string.Empty;
            OrderInfo xorder;
            lock (_orderLocker)
            {
                xorder = _orders.Values.FirstOrDefault(x => x.LocalOrderId == orderId);
            }
            if (xorder != null)
            {
                int exchangeOrderId = (int)xorder.ExchangeOrderId;
                if (_apiClient.Orders.ContainsKey(exchangeOrderId))
                {
                    var existOrder = _apiClient.Orders[exchangeOrderId];
                    if (!existOrder.IsFinalState && !existOrder.ReadOnly)
                    {
                        var orderDraft = _apiClient.CreateDraft(existOrder);
                        FillOrderPrice(newOrder, orderDraft);
                        orderDraft.Quantity = (int)newOrder.Quantity;
                        var invalidParts = orderDraft.GetInvalidParts();
                        if (invalidParts == OrderParts.None)
                        {
                            var order = _apiClient.ModifyOrder(orderDraft);
                            UpdateOrder(order, invoke: true, recursive: true);
                            ordersent = true;
                        }
                        else
                        {
                            errorMessage = string.Format("ERROR. Attempt to modify the order {0} failed: {1}",
                                                orderId, invalidParts);
                        }
                    }
                    else UpdateOrder(existOrder, invoke: true, recursive: true);
                }
            }

            if (!ordersent)
            {
                if (String.IsNullOrEmpty(errorMessage))
                    errorMessage = $"Can't modify order {orderId}, because his isn't exist or already finished.";
                NewError?.Invoke(this, errorMessage);
            }
        }

        /// <summary>
        /// Only int IDs are handled. When no cancel was sent, every client order is refreshed in
        /// the cache without OrderUpdated events but with their related orders.
        /// </summary>
        public void CancelOrder(object originalOrderId)
        {
            if (originalOrderId is int orderId)
            {
                if (!CancelOrder(orderId))
                {
                    foreach (var o in _apiClient.Orders)
                    {
                        UpdateOrder(o, null, false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Here orderId is the client's order ID. Returns true only when a cancel request was
        /// issued; a known order is refreshed and announced either way.
        /// </summary>
        bool CancelOrder(int orderId)
        {
            bool ordersent = false;
            if (_apiClient.Orders.ContainsKey(orderId))
            {
                var order = _apiClient.Orders[orderId];
                if (!order.IsFinalState && !order.ReadOnly)
                {
                    _apiClient.CancelOrder(order);
                    ordersent = true;
                }
                UpdateOrder(order, invoke: true, recursive: true);
            }
            return ordersent;
        }

        /// <summary>
        /// Zeroing _nextOrderId with the cache empty makes the next local ID 1.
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

        #endregion TradingAPI

        /// <summary>
        /// Handlers are detached before StopData, so the disconnect is announced only by
        /// Disconnect's own NotifyConnectionStatus call.
        /// </summary>
        public void Dispose()
        {
            _finder?.Dispose();
            UnsubscribeApiEvents();
            StopData();
        }

        #region EventHandlers
        private void Client_OnOrderStateChanged(Order order, OrderState oldOrderState)
        {
            if (oldOrderState == OrderState.Removed && order.CurrentState == OrderState.New)
                return;// Skip this state as it is not important for user

            UpdateOrder(order);
        }

        private void Client_OnOrderFilled(Order order, Fill fill)
        {
            UpdateOrder(order, fill);
        }

        /// <summary>
        /// The client reports a new ID for a confirmed order; the cached OrderInfo is moved from
        /// the old key to the new one and given the new exchange ID, so later events keyed by the
        /// new ID update the same object.
        /// </summary>
        private void Client_OnOrderConfirmed(Order order, int oldOrderID)
        {
            lock (_orderLocker)
            {
                if (_orders.ContainsKey(oldOrderID))
                {
                    var xorder = _orders[oldOrderID];
                    xorder.ExchangeOrderId = order.ID;
                    _orders.Remove(oldOrderID);
                    _orders.Add(order.ID, xorder);
                }
            }
            UpdateOrder(order);
        }

        /// <summary>
        /// For a rejected command the order is refreshed without an event, the command's result
        /// comments replace the message, and then a single OrderUpdated carries that text; NewError
        /// names the command type and order ID.
        /// </summary>
        private void Client_OnCommandUpdated(Order order, Command command)
        {
            if (command.State == CommandState.Rejected)
            {
                var xorder = UpdateOrder(order, invoke: false);
                xorder.Message = command.ResultComments;
                OnOrderUpdated(xorder);
                NewError?.Invoke(this, string.Format("Failed to {0} order {1}", command.Type, order.ID));
            }
            else UpdateOrder(order);
        }

        /// <summary>
        /// Both the average and the detailed position events of the client feed this handler.
        /// </summary>
        private void OnPositionChanged(Account account, Position contractPosition)
        {
            UpdatePosition(account, contractPosition);
        }

        /// <summary>
        /// Shared by the account summary and balance events; the currency argument is not used.
        /// </summary>
        private void OnAccountChanged(Account account, Currency currency)
        {
            UpdateAccount(account);
        }

        /// <summary>
        /// After login, symbols are resubscribed and the caches rebuilt on a task that is not
        /// awaited. The try block covers only starting the task, since exceptions inside Task.Run
        /// stay in the returned task.
        /// </summary>
        private void OnLoginSuccess()
        {
            Resubscribe();
            try
            {
                Task.Run(
                    () =>
                        {
                            ReplayTrades();
                        })
                    .ConfigureAwait(false);
            }
            catch
            {
                ;
            }
            NotifyConnectionStatus();
        }

        /// <summary>
        /// Runs on a background thread holding the _subscribes lock; each symbol is resubscribed
        /// without changing its count.
        /// </summary>
        void Resubscribe()
        {
            ThreadManager.Manager.StartNewBackgroundThread(() =>
            {
                lock (_subscribes)
                {
                    foreach (var s in _subscribes)
                        SubscribeRealtime(s.Key);
                }
            });
        }
        private void OnLoginFailed(FailReason reason)
        {
            NotifyConnectionStatus($"Login failed. Reason: {reason}");
        }

        private void OnDisconnected(bool unexpected)
        {
            NotifyConnectionStatus();
        }

        /// <summary>
        /// An error while disconnected triggers a new Connect attempt before the full exception
        /// text is reported.
        /// </summary>
        private void OnError(Exception ex)
        {
            if (!IsConnected)
                Connect();
            NewError?.Invoke(this, ex.ToString());
        }

        private void OnDisposed(object sender, EventArgs e)
        {
        }

        #endregion EventHandlers

        #region Methods

        /// <summary>
        /// UUID must be set before Connect. Credentials are saved as soon as Connect returns
        /// without throwing, before login success or failure is reported through the callbacks.
        /// </summary>
        private void Connect(string host, int port, string uuid, string username, string password)
        {
            try
            {
                _apiClient.UUID = uuid;
                _apiClient.Connect(host, port, username, password);

                SaveCredentials();
            }
            catch (Exception ex)
            {
                NotifyConnectionStatus($"Can't connect to the {Name} broker. {ex}");
            }
        }

        /// <summary>
        /// Stores the user name and the protected password; host and port are not written here.
        /// </summary>
        protected virtual void SaveCredentials()
        {
            GainCapitalSettings.Default.UserName = _credentials.Username;
            GainCapitalSettings.Default.Password = SettingsPassword.Protect(_credentials.Password);
            GainCapitalSettings.Default.Save();
        }

        /// <summary>
        /// Status, OnConnectionChanged and ConnectionChanged all come from the current IsConnected
        /// value; the message is written as a warning only when it is not empty.
        /// </summary>
        private void NotifyConnectionStatus(string message = null)
        {
            if (!string.IsNullOrEmpty(message))
                frmMain.GInstance.WriteWarningOutput(message, OutputIcon.Warning, OutputType.Alerts);
            Status = IsConnected? FeedStatus.Stable: FeedStatus.NotConnected;
            OnConnectionChanged?.Invoke(Name, IsConnected);
            ConnectionChanged?.Invoke(this, message, IsConnected);
        }

        protected void NotifyError(string message)
        {
            frmMain.GInstance?.WriteWarningOutput(Name  + " - " + message, OutputIcon.Warning, OutputType.Alerts);
        }

        #region ApiSubscription
        /// <summary>
        /// Every handler added here is removed in UnsubscribeApiEvents; both lists have to change
        /// together.
        /// </summary>
        void SubscribeApiEvents()
        {
            _apiClient.OnLoginComplete += OnLoginSuccess;
            _apiClient.OnLoginFailed += OnLoginFailed;
            _apiClient.OnDisconnected += OnDisconnected;
            _apiClient.OnError += OnError;

            _apiClient.OnBarsReceived += OnHistoryReceived;
            _apiClient.OnPriceChanged += OnPriceChanged;
            _apiClient.Disposed += OnDisposed;
            _apiClient.OnAccountSummaryChanged += OnAccountChanged;
            _apiClient.OnAvgPositionChanged += OnPositionChanged;
            _apiClient.OnBalanceChanged += OnAccountChanged;
            _apiClient.OnDetailedPositionChanged += OnPositionChanged;

            _apiClient.OnOrderConfirmed += Client_OnOrderConfirmed;
            _apiClient.OnOrderFilled += Client_OnOrderFilled;
            _apiClient.OnOrderStateChanged += Client_OnOrderStateChanged;
            _apiClient.OnCommandUpdated += Client_OnCommandUpdated;
        }

        void UnsubscribeApiEvents()
        {
            _apiClient.OnLoginComplete -= OnLoginSuccess;
            _apiClient.OnLoginFailed -= OnLoginFailed;
            _apiClient.OnDisconnected -= OnDisconnected;
            _apiClient.OnError -= OnError;

            _apiClient.OnBarsReceived -= OnHistoryReceived;
            _apiClient.OnPriceChanged -= OnPriceChanged;
            _apiClient.Disposed -= OnDisposed;
            _apiClient.OnAccountSummaryChanged -= OnAccountChanged;
            _apiClient.OnAvgPositionChanged -= OnPositionChanged;
            _apiClient.OnBalanceChanged -= OnAccountChanged;
            _apiClient.OnDetailedPositionChanged -= OnPositionChanged;

            _apiClient.OnOrderConfirmed -= Client_OnOrderConfirmed;
            _apiClient.OnOrderFilled -= Client_OnOrderFilled;
            _apiClient.OnOrderStateChanged -= Client_OnOrderStateChanged;
            _apiClient.OnCommandUpdated -= Client_OnCommandUpdated;
        }
        #endregion ApiSubscription

        /// <summary>
        /// The account is chosen by contract kind: forex contracts take the first Inventory or
        /// TrackOnly account, all others the first Customer account. No match returns null, which
        /// ValidateOrder reports.
        /// </summary>
        Account GetAccount(string accountId, Contract contract)
        {
            Account acc = null;
            if (IsForex(contract))
            {
                acc = _apiClient.Accounts.FirstOrDefault(a => a.Type == AccountType.Inventory || a.Type == AccountType.TrackOnly);
            }
            else
            {
                acc = _apiClient.Accounts.FirstOrDefault(a => a.Type == AccountType.Customer);
            }
            return acc;
        }

        /// <summary>
        /// Symbols of six or more characters that have no "/" lose "^" and "." and get a "/" after
        /// the first three characters. For example, "ABCDEF" becomes "ABC/DEF".
        /// </summary>
        string GetBrokerCompatibleSymbol(string symbol)
        {
            var brokerCompatibleSymbol = symbol;
            if (!string.IsNullOrWhiteSpace(brokerCompatibleSymbol) && brokerCompatibleSymbol.Length >= 6 &&
                        !brokerCompatibleSymbol.Contains("/"))
            {
                // Removal happens before the insert: "^ABC.DEF" becomes "ABCDEF" and then
                // "ABC/DEF".
                brokerCompatibleSymbol = brokerCompatibleSymbol.Replace("^", "").Replace(".", "")
                    .Insert(3, "/");
            }
            return brokerCompatibleSymbol;
        }

        bool IsForex(Contract contract)
        {
            return contract != null && contract.IsForex;
        }

        /// <summary>
        /// Central mapping from a client order to its cached OrderInfo, keyed by the client's order
        /// ID and created on first sight. A negative LocalOrderId is replaced with a new local ID.
        /// When no fill is given the last fill is used. recursive refreshes parent, OCO and linked
        /// orders one level deep; they are called with recursive false so the refresh does not loop
        /// back.
        /// </summary>
        OrderInfo UpdateOrder(Order order, Fill fill = null, bool invoke = true, bool recursive = true)
        {
            if (order == null) return null;
            OrderInfo xorder = null;
            lock (_orderLocker)
            {
                if (!_orders.TryGetValue(order.ID, out xorder))
                {
                    xorder = new OrderInfo();
                    _orders.Add(order.ID, xorder);
                }
                if (xorder.LocalOrderId < 0)
                {
                    xorder.LocalOrderId = NextOrderId;
                }
            }
            if (fill == null)
                fill = order.Fills.Last;
            UpdateOrderInfoFields(order, fill, xorder);

            if (invoke) OnOrderUpdated(xorder);
            if (recursive) UpdateRelatedOrders(order, invoke);
            return xorder;
        }

        void UpdateRelatedOrders(Order order, bool invoke)
        {
            if (order.Parent != null)
                UpdateOrder(order.Parent, invoke: invoke, recursive: false);
            if (order.OCO != null)
                UpdateOrder(order.OCO, invoke: invoke, recursive: false);
            if (order.Linked != null)
                UpdateOrder(order.Linked, invoke: invoke, recursive: false);
        }

        /// <summary>
        /// Quantity is updated only for detailed positions. Bought and Sold are recounted from all
        /// fills, and the averages are plain means of fill prices, not weighted by quantity: buys
        /// at 10 and 12 give AverageBuy 11 whatever their sizes. A side with no fills averages to
        /// 0.
        /// </summary>
        void UpdatePosition(Account account, Position position)
        {
            Stage5PositionInfo xposition = null;
            string key = account.Name + "." + position.ID;
            lock (_posLocker)
            {
                if (!_positions.TryGetValue(key, out xposition))
                {
                    xposition = new Stage5PositionInfo();
                    _positions.Add(key, xposition);
                }
            }

            xposition.PositionId = key;
            xposition.Symbol = position.ID.Symbol;
            xposition.AccountId = account.Name;
            xposition.LastPrice = (decimal)position.MarketPrice;
            if (position.Detailed)
                xposition.Quantity = (decimal)position.Net.Volume;
            xposition.OpenPL = (decimal)position.Gain;
            xposition.RealizedPnL = (decimal)position.NetGain;
            xposition.AvgFillPrice = (decimal)position.Net.Price;

            decimal averageSell = 0;
            decimal averageBuy = 0;

            xposition.Bought = 0;
            xposition.Sold = 0;
            int bCounter = 0;
            int sCounter = 0;
            for (int i = 0; i < position.Fills.Count; i++)
            {
                var fill = position.Fills[i];
                if (fill.Quantity > 0)
                {
                    xposition.Bought += fill.AbsQuantity;
                    averageBuy += (decimal)fill.Price;
                    bCounter++;
                }
                else
                {
                    xposition.Sold += fill.AbsQuantity;
                    averageSell += (decimal)fill.Price;
                    sCounter++;
                }
            }

            xposition.AverageSell = (sCounter.Equals(0) || (averageSell == decimal.Zero))
                ? decimal.Zero : averageSell / sCounter;
            xposition.AverageBuy = (bCounter.Equals(0) || (averageBuy == decimal.Zero))
                ? decimal.Zero : averageBuy / bCounter;

            xposition.Net = position.Net.Volume;
            xposition.NetPositionPrice = (decimal)position.Net.Price;
            xposition.Previous = position.Prev.Volume;

            PositionUpdated?.Invoke(this, xposition);
        }

        /// <summary>
        /// Keyed by account name; BuyingPower and CashValue both take the cash balance, and TotalPL
        /// is the sum of realized and open P&amp;L.
        /// </summary>
        void UpdateAccount(Account account)
        {
            AccountInfo xaccount = null;
            string key = account.Name;
            lock (_accLocker)
            {
                if (!_accounts.TryGetValue(key, out xaccount))
                {
                    xaccount = new AccountInfo();
                    _accounts.Add(key, xaccount);
                }
            }

            xaccount.Id = key;
            xaccount.AccountType = account.Type.ToString();
            xaccount.BuyingPower = (decimal)account.TotalBalance.Cash;
            xaccount.CashValue = (decimal)account.TotalBalance.Cash;
            xaccount.Currency = account.BaseCurrency.Name;
            xaccount.RealizedPL = (decimal)account.TotalBalance.RealizedPnL;
            xaccount.OpenPL = (decimal)account.TotalBalance.OpenPnL;
            xaccount.TotalPL = xaccount.RealizedPL + xaccount.OpenPL;
            if (account.Type == AccountType.Inventory)
                xaccount.NetLiq = (decimal)account.TotalBalance.NetLiq;
            else
                xaccount.NetLiq = (decimal)account.TotalBalance.NetLiq;

            AccountUpdated?.Invoke(this, xaccount);
        }

        /// <summary>
        /// The symbol is made broker-compatible before resolution, and the account is chosen from
        /// the resolved contract. ToLocalExpiration has no GTD case, so a GTD order is sent with
        /// Day flags and its End set from ExpirationDate; UpdateOrderInfoFields later reports such
        /// an order as GTD again.
        /// </summary>
        async Task FillOrderFields(OrderInfo order, OrderDraft orderDraft)
        {
            var brokerCompatibleSymbol = GetBrokerCompatibleSymbol(order.Symbol);

            orderDraft.Type = ToLocalOrderType(order.Type);
            orderDraft.Quantity = (int)order.Quantity;
            var contract = await ResolveContract(brokerCompatibleSymbol);
            orderDraft.Contract = contract;
            orderDraft.Account = GetAccount(order.AccountId, contract);

            orderDraft.Side = ToLocalOrderSide(order.Side);
            orderDraft.Flags = ToLocalExpiration(order.TIF);
            orderDraft.IsManual = order.IsManual;
            if (order.TIF == Expiration.GTD)
            {
                if (order.ExpirationDate.HasValue)
                    orderDraft.End = order.ExpirationDate.Value.ToUniversalTime();
            }

            FillOrderPrice(order, orderDraft);
        }

        /// <summary>
        /// A draft passes only with an account and no invalid parts; any error is written to the
        /// output window and raised through NewError.
        /// </summary>
        bool ValidateOrder(OrderDraft orderDraft)
        {
            string errorMessage = string.Empty;
            bool validated = false;
            if (orderDraft.Account == null)
            {
                errorMessage = "Order sending error. No account found for this symbol type.";
            }
            else
            {
                var invalidParts = orderDraft.GetInvalidParts();
                if (invalidParts == OrderParts.None)
                {
                    validated = true;
                }
                else
                {
                    errorMessage = string.Format("ERROR. Attempt to place the order. Failed: {0}", invalidParts);
                }
            }
            if (!string.IsNullOrEmpty(errorMessage))
            {
                frmMain.GInstance.WriteWarningOutput(errorMessage, OutputIcon.Warning, OutputType.Alerts);
                NewError?.Invoke(this, errorMessage);
            }
            return validated;
        }

        /// <summary>
        /// Rebuilds the caches after login. For each account, positions are updated and the orders
        /// behind each position fill refreshed, then the account itself; finally every order the
        /// client holds is refreshed with its last fill.
        /// </summary>
        private void ReplayTrades()
        {
            foreach (var account in _apiClient.Accounts)
            {
                foreach (var position in account.AvgPositions)
                {
                    UpdatePosition(account, position);
                    for (int i = 0; i < position.Fills.Count; i++)
                    {
                        var fill = position.Fills[i].SourceFill;
                        if (fill != null)
                        {
                            var origin = fill.Order;
                            UpdateOrder(origin, fill);
                        }
                    }
                }
                UpdateAccount(account);
            }

            foreach (var o in _apiClient.Orders)
            {
                UpdateOrder(o, o.Fills.Last);
            }
        }

        /// <summary>
        /// Any side other than Buy or Sell becomes the out-of-range value -1.
        /// </summary>
        OrderSide ToLocalOrderSide(Trading.Base.Enums.OrderSide side)
        {
            switch (side)
            {
                case Trading.Base.Enums.OrderSide.Buy:
                    return OrderSide.Buy;
                case Trading.Base.Enums.OrderSide.Sell:
                    return OrderSide.Sell;
                default:
                    return (OrderSide)(-1);
            }
        }

        /// <summary>
        /// Types not listed are sent as Market.
        /// </summary>
        OrderType ToLocalOrderType(Trading.Base.Enums.OrderType type)
        {
            OrderType orderType = OrderType.Market;
            switch (type)
            {
                case Trading.Base.Enums.OrderType.Market:
                    orderType = OrderType.Market;
                    break;
                case Trading.Base.Enums.OrderType.Stop:
                    orderType = OrderType.Stop;
                    break;
                case Trading.Base.Enums.OrderType.Limit:
                    orderType = OrderType.Limit;
                    break;
                case Trading.Base.Enums.OrderType.StopLimit:
                    orderType = OrderType.StopLimit;
                    break;
                case Trading.Base.Enums.OrderType.MOO:
                    orderType = OrderType.MOO;
                    break;
                case Trading.Base.Enums.OrderType.MOC:
                    orderType = OrderType.MOC;
                    break;
                case Trading.Base.Enums.OrderType.MIT:
                    orderType = OrderType.MIT;
                    break;
            }
            return orderType;
        }

        /// <summary>
        /// Client order types not listed are reported as Market.
        /// </summary>
        Trading.Base.Enums.OrderType FromLocalOrderType(OrderType type)
        {
            Trading.Base.Enums.OrderType orderType = Trading.Base.Enums.OrderType.Market;
            switch (type)
            {
                case OrderType.Market:
                    orderType = Trading.Base.Enums.OrderType.Market;
                    break;
                case OrderType.Stop:
                    orderType = Trading.Base.Enums.OrderType.Stop;
                    break;
                case OrderType.Limit:
                    orderType = Trading.Base.Enums.OrderType.Limit;
                    break;
                case OrderType.StopLimit:
                    orderType = Trading.Base.Enums.OrderType.StopLimit;
                    break;
                case OrderType.MOO:
                    orderType = Trading.Base.Enums.OrderType.MOO;
                    break;
                case OrderType.MOC:
                    orderType = Trading.Base.Enums.OrderType.MOC;
                    break;
                case OrderType.MIT:
                    orderType = Trading.Base.Enums.OrderType.MIT;
                    break;
            }
            return orderType;
        }

        /// <summary>
        /// Compares whole flag values, so any flag value not matched exactly is reported as Day.
        /// </summary>
        Expiration FromLocalExpiration(OrderFlags expiration)
        {
            Expiration tif = Expiration.Day;
            switch (expiration)
            {
                case OrderFlags.Day:
                    tif = Expiration.Day;
                    break;
                case OrderFlags.GTC:
                    tif = Expiration.GTC;
                    break;
                case OrderFlags.FOK:
                    tif = Expiration.FOK;
                    break;
                case OrderFlags.IOC:
                    tif = Expiration.IOC;
                    break;
            }
            return tif;
        }

        /// <summary>
        /// GTD and any other unlisted value become Day; FillOrderFields carries the GTD date in End
        /// instead.
        /// </summary>
        OrderFlags ToLocalExpiration(Expiration expiration)
        {
            OrderFlags tif = OrderFlags.Day;
            switch (expiration)
            {
                case Expiration.FOK:
                    tif = OrderFlags.FOK;
                    break;
                case Expiration.GTC:
                    tif = OrderFlags.GTC;
                    break;
                case Expiration.IOC:
                    tif = OrderFlags.IOC;
                    break;
                default:
                    tif = OrderFlags.Day;
                    break;
            }
            return tif;
        }

        /// <summary>
        /// Closed maps to Cancelled, WorkingOCO and New to Pending, and Removed or any unlisted
        /// state to Unknown.
        /// </summary>
        Trading.Base.Enums.OrderStatus FromLocalOrderState(OrderState state)
        {
            Trading.Base.Enums.OrderStatus status = Trading.Base.Enums.OrderStatus.Unknown;
            switch (state)
            {
                case OrderState.New:
                case OrderState.Pending:
                    status = Trading.Base.Enums.OrderStatus.Pending;
                    break;
                case OrderState.Preserved:
                    status = Trading.Base.Enums.OrderStatus.Submitted;
                    break;
                case OrderState.Working:
                    status = Trading.Base.Enums.OrderStatus.Working;
                    break;
                case OrderState.Filled:
                    status = Trading.Base.Enums.OrderStatus.Filled;
                    break;
                case OrderState.Closed:
                    status = Trading.Base.Enums.OrderStatus.Cancelled;
                    break;
                case OrderState.Rejected:
                    status = Trading.Base.Enums.OrderStatus.Rejected;
                    break;
                case OrderState.Removed:
                    status = Trading.Base.Enums.OrderStatus.Unknown;
                    break;
                case OrderState.WorkingOCO:
                    status = Trading.Base.Enums.OrderStatus.Pending;
                    break;
            }
            return status;
        }

        /// <summary>
        /// Stop and MIT carry the stop price in Price, and StopLimit carries stop in Price and
        /// limit in Price2; Market, MOO and MOC leave both prices untouched.
        /// </summary>
        void FillOrderPrice(OrderInfo order, OrderDraft orderDraft)
        {
            switch (orderDraft.Type)
            {
                case OrderType.Stop:
                case OrderType.MIT:
                    orderDraft.Price = (double)order.StopPrice;
                    break;
                case OrderType.Limit:
                    orderDraft.Price = (double)order.LimitPrice;
                    break;
                case OrderType.StopLimit:
                    orderDraft.Price = (double)order.StopPrice;
                    orderDraft.Price2 = (double)order.LimitPrice;
                    break;
            }
        }

        /// <summary>
        /// Copies a client order into an OrderInfo. The later steps can overwrite earlier ones: Day
        /// orders may become GTD, and state comments replace fill comments.
        /// </summary>
        void UpdateOrderInfoFields(Order order, Fill fill, OrderInfo target)
        {
            string key = order.Account.Name + "." + order.Contract;
            target.PositionId = key;
            target.ExchangeOrderId = order.ID;
            target.ExchangeLinkedOrderId = order.Parent?.ID;

            target.AccountId = order.Account.Name;
            target.Type = FromLocalOrderType(order.Type);
            target.Quantity = (decimal)order.Quantity;
            target.TIF = FromLocalExpiration(order.Flags);

            target.Open = order.Timestamp.ToLocalTime();
            target.Side = order.IsBuySide ? Trading.Base.Enums.OrderSide.Buy : Trading.Base.Enums.OrderSide.Sell;
            target.Status = FromLocalOrderState(order.CurrentState);
            target.Symbol = order.Contract.Symbol;
            target.AvgFillPrice = (decimal)order.Fills.AvgPrice;
            target.FilledQuantity = (decimal)order.Fills.TotalQuantity;

            // A Day order whose last version ends after today's end and before Version.MaximumEnd
            // is shown as GTD with that end date; otherwise it expires at today's end.
            if (order.Flags == OrderFlags.Day)
            {
                var endDate = order.Versions.Last.End;
                if (endDate > DayEnd && endDate < Version.MaximumEnd)
                {
                    target.TIF = Expiration.GTD;
                    target.ExpirationDate = endDate.ToLocalTime();
                }
                else
                {
                    target.ExpirationDate = DayEnd;
                }
            }
            target.Group = order.Parent == null && order.OCO != null ? order.OCO.ID.ToString() : null;

            // 1 when the order heads an OCO group, otherwise 2 when it has a parent or linked
            // order, otherwise 0; a Bracket value already set is kept.
            AutomatedOrderType automatedOrderType = (AutomatedOrderType)
                (target.Group != null ? 1 : (target.ExchangeLinkedOrderId != null || order.Linked != null ? 2 : 0));

            if (target.AutomatedOrderType != AutomatedOrderType.Bracket)
                target.AutomatedOrderType = automatedOrderType;

            if (fill != null)
            {
                target.Message = fill.Comments;
                target.Commision = (decimal)fill.Commission;
                if (order.IsFilled)
                    target.FillTime = fill.Timestamp.ToLocalTime();
            }
            // Applied after the fill, so the last state's comments win over the fill comments; a
            // Filled, Closed or Rejected state also sets ClosedTime.
            if (order.States.Last != null)
            {
                var state = order.States.Last;
                target.Message = state.Comments;
                if (state.OrderState == OrderState.Filled || state.OrderState == OrderState.Closed ||
                    state.OrderState == OrderState.Rejected)
                    target.ClosedTime = state.Timestamp.ToLocalTime();
            }

            // Reads back the layout FillOrderPrice writes: Price is the stop for Stop, StopLimit
            // and MIT and the limit for Limit, and Price2 is taken as the limit for all three stop
            // kinds.
            if (order.Type == OrderType.Stop || order.Type == OrderType.StopLimit ||
                order.Type == OrderType.MIT)
            {
                target.StopPrice = (decimal)order.Price;
                target.LimitPrice = (decimal)order.Price2;
            }
            else if (order.Type == OrderType.Limit)
            {
                target.LimitPrice = (decimal)order.Price;
            }
        }

        void OnOrderUpdated(OrderInfo orderInfo)
        {
            OrderUpdated?.Invoke(this, orderInfo);
        }

        /// <summary>
        /// The message and orders go to TradingManager.RejectOrders, then OrderUpdated is raised
        /// for each order.
        /// </summary>
        void RejectOrders(string message, params OrderInfo[] orders)
        {
            TradingManager.RejectOrders(message, orders);
            foreach (var o in orders)
            {
                OnOrderUpdated(o);
            }
        }

        /// <summary>
        /// Pairs sent orders with the caller's OrderInfo objects by index, up to the shorter array.
        /// A fresh mapping is built without an event and given the caller's local ID, copied into
        /// the caller's object, and that object then replaces the cache entry, so later API events
        /// update the caller's own OrderInfo.
        /// </summary>
        void AddOrders(Order[] orders, OrderInfo[] targetOrders)
        {
            for (int i = 0; i < orders.Length && i < targetOrders.Length; i++)
            {
                var target = targetOrders[i];
                var origin = orders[i];
                OrderInfo sourceOrderInfo = UpdateOrder(origin, invoke: false);
                sourceOrderInfo.LocalOrderId = target.LocalOrderId;
                target.SetOrder(sourceOrderInfo);
                lock (_orderLocker)
                {
                    _orders[origin.ID] = target;
                }
                OnOrderUpdated(target);
            }
        }

        /// <summary>
        /// Recomputed from the current local time on every read.
        /// </summary>
        private DateTime DayEnd => DateTime.Now.ToEndDayTime();
        #endregion
        /// <summary>
        /// GetInstance builds a new dictionary for each quote, with the same keys as the
        /// AdditionalFields list; the keys are fixed and distinct, so Dictionary.Add never meets a
        /// duplicate.
        /// </summary>
        public static class GainChartAdditionalFields
        {
            public static Dictionary<string, decimal> GetInstance(decimal Change = 0, decimal TotalVol = 0, decimal HighPrice = 0, decimal LowPrice = 0, decimal OpenPrice = 0, decimal Settle = 0, decimal OpenInterest = 0, decimal TickSize = 0, decimal PerPoint = 0, decimal InitialMargin = 0, decimal MaintenanceMargin = 0)
            {
                Dictionary<string, decimal> properties = new Dictionary<string, decimal>();
                properties.Add("Change", Change);
                properties.Add("TotalVol", TotalVol);
                properties.Add("High", HighPrice);
                properties.Add("Low", LowPrice);
                properties.Add("Open", OpenPrice);
                properties.Add("PriorSettle", Settle);
                properties.Add("OpenInterest", OpenInterest);
                properties.Add("TickSize", TickSize);
                properties.Add("PerPoint", PerPoint);
                properties.Add("InitialMargin", InitialMargin);
                properties.Add("MaintenanceMargin", MaintenanceMargin);
                return properties;
            }

            public static readonly List<string> AdditionalFields = new List<string>()
                {
                    "Change",
                    "TotalVol",
                    "High",
                    "Low",
                    "Open",
                    "PriorSettle",
                    "OpenInterest",
                    "TickSize",
                    "PerPoint",
                    "InitialMargin",
                    "MaintenanceMargin"
                };
        }

        public int Order => 70;
        public bool CanBeSelected { get; set; }


        string IDataFeed.FeedKey => "GainCapital";

        /// <summary>
        /// Set only inside this class: by Login, by LoginInternal on failure, and by
        /// NotifyConnectionStatus.
        /// </summary>
        public FeedStatus Status{get; private set;}

        public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;

        /// <summary>
        /// True for every status except NotConnected, including Connecting while a login is still
        /// running.
        /// </summary>
        public bool LoggedIn => Status != FeedStatus.NotConnected;
    }
}
