/*
 * Connects the program to an Interactive Brokers API session and serves it as symbol search,
 * historical and streaming quote feed, portfolio source and order router, usually through the
 * shared Instance. Requests go out on an EClientSocket, and replies arrive on a background reader
 * thread in an IBEWrapper. The wrapper's events become feed and trading events, or complete a
 * TaskCompletionSource that an awaiting method matches by request id or data type. Accounts,
 * positions and orders reported by the wrapper are cached in dictionaries, each with its own lock
 * object. Connect must succeed before any method that uses the socket, and Disconnect stops
 * account and position updates, closes the socket and clears every cache.
 */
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
using System.Xml.Serialization;
using CommonObjects;
using IBApi;
using M4.Common;
using M4.Data_Feed.Basics.Helpers;
using M4.Data_Feed.Basics.Interfaces;
using M4.Data_Feed.InteractiveBroker.Helpers;
using M4.Portfolio_Managers.Interfaces;
using M4.Properties;
using M4.Trading;
using M4.Trading.Base;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using M4.Trading.Base.Misc;
using M4.Trading.IBTrading.Helpers;
using Telerik.WinControls;
using IBGroups = M4.Common.ListOfGroups;
using IBGroup = M4.Common.ListOfGroupsGroup;
using IBProfiles = M4.Common.ListOfAllocationProfiles;
using IBProfile = M4.Common.ListOfAllocationProfilesAllocationProfile;
using IBAccountAliases = M4.Common.ListOfAccountAliases;
using IBAccountAlias = M4.Common.ListOfAccountAliasesAccountAlias;
using EWrapperImpl = IBApi.EWrapper;
using M4.Trading.Base.Entries;
using M4.Data_Feed.GainCapital;

namespace M4.Data_Feed.InteractiveBroker
{
    public class InteractiveBrokerDataFeed : IFindSymbolProvider, IDataFeed, ILevel1Provider, IHistoryProvider, IPortfolioManager, ITradingBroker, IDisposable
    {
        string IFindSymbolProvider.FeedKey => "IB";

        public Image Logo => BrokerLargeLogo;

        public string[] GetAvailableCurrencies()
        {
            return IBContractResolver.GetAvailableCurrencies();
        }

        public string[] GetAvailableExchanges()
        {
            return IBContractResolver.GetAvailableExchanges();
        }

        public string[] GetAvailableInstrumentTypes()
        {
            return IBContractResolver.GetAvailableSecurityTypes();
        }

        /// <summary>
        /// Translates the user's instrument type, exchange and currency choices into IB names and
        /// asks the socket for every matching contract. Each returned contract detail becomes one
        /// SymbolInfo in the same order, so an empty reply gives an empty array.
        /// </summary>
        public async Task<SymbolInfo[]> GetResults(SymbolSearchOptions options)
        {
            var securityType = IBContractResolver.GetSecurityTypeName(options.InstrumentType);
            var exchange = IBContractResolver.GetExchangeName(options.Exchange);
            var currecy = IBContractResolver.GetCurrencyName(options.Currency);
            SymbolSearchOptions searchOptions = new SymbolSearchOptions()
            {
                Symbol = options.Symbol,
                InstrumentType = securityType,
                Currency = currecy,
                Exchange = exchange,
                MatchPattern = options.MatchPattern
            };
            var res = await _clientSocket.ResolveAllContracts(searchOptions);
            var result = new SymbolInfo[res.Count];
            for (int i = 0; i < res.Count; i++)
            {
                var contractDetails = res[i];
                var contract = contractDetails.Contract;
                // LocalSymbol gets the contract id appended, so local symbol "XYZ" with id 1234
                // becomes "XYZ_1234", and two contracts sharing a local symbol still get distinct
                // keys. MinTick arrives as a double and is converted to decimal for the tick
                // increment.
                result[i] = new SymbolInfo()
                {
                    SymbolName = contract.LocalSymbol,
                    LocalSymbol = $"{contract.LocalSymbol}_{contract.ConId}",
                    ContractID = contract.ConId,
                    Currency = contract.Currency,
                    Exchange = contract.Exchange,
                    Type = IBContractResolver.GetSecurityTypeDescription(contract.SecType),
                    Description = contractDetails.LongName,
                    TickIncrement = (decimal)contractDetails.MinTick
                };
            }
            return result;
        }

        #region Private fields
        /// <summary>
        /// The MAX_* values are how many seconds, days, weeks and months GetDurationTime lets one
        /// duration string hold before it rounds the count up into the next larger unit.
        /// </summary>
        private const int MAX_SECONDS = 86400;// 3600 * 24;
        private const int MAX_DAYS = 365;
        private const int MAX_WEEKS = 52;
        private const int MAX_MONTH = 12;
        private const int REQUEST_TIMEOUT = 100000;
        /// <summary>
        /// The formatDate value sent with every historical request. In the IB API, 1 asks for bar
        /// times as "yyyyMMdd HH:mm:ss" strings rather than epoch seconds.
        /// </summary>
        private const int DATE_FORMAT_TYPE = 1;
        private const int MAXIMUM_BARS_COUNT_PER_REQUEST = 2000;
        private static int _number;
        private FeedStatus _feedStatus;
        private bool _isDisposed;
        /// <summary>
        /// Created lazily on the first read of Instance. The constructor is public as well, so
        /// other instances can also be built.
        /// </summary>
        private static InteractiveBrokerDataFeed _instance;
        /// <summary>
        /// Static counter that supplies request ids for reqPositionsMulti. It is post-incremented,
        /// so the first request uses 0.
        /// </summary>
        private static int _iterator;
        /// <summary>
        /// Request id of the account summary opened in Connect(ip, port) and cancelled in
        /// Disconnect. The other summary requests use 9001, 9009 or an id from NextOrderId, so
        /// cancelling them leaves this one running.
        /// </summary>
        private const int ACCOUNTSUMMARY_BASEREQUESTID = 500000;
        private const string ACCOUNT_SUMMARY_TAGS = "AccountType,TotalCashValue,BuyingPower";
        /// <summary>
        /// Client id sent with eConnect. The gateway tells API sessions apart by this number.
        /// </summary>
        private const int CLIENTID = 0;
        private AccountInfo _currentAccount;
        /// <summary>
        /// Receives every API callback and re-raises it as an event. It is created once in the
        /// constructor and outlives reconnects, while _clientSocket is rebuilt on each Connect(ip,
        /// port).
        /// </summary>
        private IBEWrapper _wrapper;
        /// <summary>
        /// Signal shared by the socket and the EReader. ReadMessages blocks on it until the socket
        /// has messages to process.
        /// </summary>
        private EReaderSignal _reader;
        private EClientSocket _clientSocket;
        /// <summary>
        /// Set from the nextValidId callback that reqIds triggers after connecting, set back to 0
        /// by Reset, and post-incremented by NextOrderId.
        /// </summary>
        private int _nextOrderId;
        private IBLoginCredentials _credentials;
        #endregion

        public static InteractiveBrokerDataFeed Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new InteractiveBrokerDataFeed();
                }
                return _instance;
            }
        }

        private static int Number
        {
            get
            {
                _number = _number++;
                return _number;
            }
        }

        private readonly Dictionary<int, List<BarData>> _historicalSubscribers = new Dictionary<int, List<BarData>>();

        /// <summary>
        /// Holds one SubscriptionInfo per symbol with a count of callers. Market data is requested
        /// for the first caller and cancelled once the count drops below one.
        /// </summary>
        private readonly ConcurrentDictionary<string, SubscriptionInfo> _subscribes
            = new ConcurrentDictionary<string, SubscriptionInfo>();

        private readonly object _historicalLocker = new object();
        private readonly object _realtimeLocker = new object();

        private ConcurrentDictionary<string, List<M4.Trading.Base.Entries.PositionInfo>> _positionDictionary
            = new ConcurrentDictionary<string, List<M4.Trading.Base.Entries.PositionInfo>>();
        private List<M4.Trading.Base.Entries.PositionInfo> _positionList = new List<M4.Trading.Base.Entries.PositionInfo>();

        public string SignUpUrl { get; set; } = "";

        /// <summary>
        /// Accounts are keyed by account id, positions by PositionId, and orders by exchange order
        /// id when known and local id otherwise. The Accounts, Positions and Orders properties copy
        /// them under the matching locker below.
        /// </summary>
        private Dictionary<string, AccountInfo> _accounts = new Dictionary<string, AccountInfo>();
        private Dictionary<string, PositionInfo> _positions = new Dictionary<string, PositionInfo>();
        private Dictionary<int, OrderInfo> _orders = new Dictionary<int, OrderInfo>();

        private readonly object _accLocker = new object();
        private readonly object _posLocker = new object();
        private readonly object _orderLocker = new object();

        /// <summary>
        /// Builds the login control over Credentials, which are loaded from the saved settings,
        /// then creates the wrapper and signal and attaches the handlers. No socket exists until
        /// Connect runs, so methods that use _clientSocket need it first. Subscribe just returns
        /// while there is no socket.
        /// </summary>
        public InteractiveBrokerDataFeed()
        {
            // Name is the feed key "IB", so the control gets the key "ib".
            LoginControl = new CredentialsLoginControl(Credentials, Name.Replace(" ", "").ToLower());
            _wrapper = new IBEWrapper();
            _reader = new EReaderMonitorSignal();
            SubscribeApiEvents();
        }

        #region Public properties

        /// <summary>
        /// Returns a new empty list on every read.
        /// </summary>
        public List<string> AdditionalFields => new List<string>();

        string IPortfolioManager.Name => Name;

        string IPortfolioManager.CustodianName => "Interactive Brokers Canada";

        bool IPortfolioManager.IsConnected => IsConnected;

        public int Order => 60;

        public bool CanBeSelected { get; set; }

        public System.Drawing.Image MiniLogo
        {
            get { return Resources.ib; }
        }

        public System.Windows.Forms.UserControl LoginControl { get; }

        string IDataFeed.FeedKey => "IB";
        public FeedStatus Status => _feedStatus;
        public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;

        /// <summary>
        /// True only in the Connected state. Connecting, NotConnected and Disconnected all read
        /// false.
        /// </summary>
        public bool LoggedIn => Status == FeedStatus.Connected;

        public bool Disposed => _isDisposed;

        /// <summary>
        /// The feed key "IB", used as the prefix of output messages and as the source name passed
        /// with NewQuote and OnConnectionChanged.
        /// </summary>
        private string Name => ((IDataFeed)this).FeedKey;
        #endregion

        #region Events

        /// <summary> Fires when received quote from API. </summary>
        public event NewQuoteDelegate NewQuote;

        /// <summary> Occurs when connection is changed. </summary>
        public event Action<string, bool> OnConnectionChanged;

        public event Action<IPortfolioManager, string> NewErrorPortfolio;

        #endregion

        #region Login / Start / Stop

        /// <summary>
        /// Login to Data source.
        /// </summary>
        /// <param name="onLogined">Callback that receives the error message, empty on success.</param>
        public Task Login(Action<string> onLogined)
        {
            // Login is not async, so a wrong control type throws to the caller at once instead of
            // through the returned task.
            if (!(LoginControl is CredentialsLoginControl))
            {
                throw new ArgumentException("Wrong loginControl for this DataManager");
            }

            // Connecting is set before the connection attempt starts, so callers see it as soon as
            // Login returns.
            _feedStatus = FeedStatus.Connecting;
            return LoginInternal(onLogined);
        }

        /// <summary>
        /// Connects, then polls IsConnected up to 50 times at 100 ms, about five seconds in all.
        /// onLogined gets an empty string on success, a fixed message on timeout, or the exception
        /// text if Connect throws. NotifyConnectionStatus afterwards sets the final status again
        /// from IsConnected.
        /// </summary>
        private async Task LoginInternal(Action<string> onLogined)
        {
            string errorMessage = string.Empty;
            try
            {
                Connect();
                for (int secondsToWait = 50; secondsToWait > 0; secondsToWait--)
                {
                    if (IsConnected) break;
                    await Task.Delay(100);
                }
                if (!IsConnected)
                {
                    errorMessage = "Data feed authentication failed!\n\rYou must sign up for a data feed account.";
                    _feedStatus = FeedStatus.NotConnected;
                }
            }
            catch (Exception ex)
            {
                _feedStatus = FeedStatus.NotConnected;
                errorMessage = ex.Message;
            }
            // The login callback runs before the connection-changed events are raised.
            onLogined(errorMessage);
            NotifyConnectionStatus();
        }

        public void StopData()
        {
            Disconnect();
        }
        #endregion

        #region Historical Data

        /// <summary>
        /// Feeds the request for Historical Data.
        /// </summary>
        /// <param name="symbol">Symbol Name</param>
        /// <param name="interval">Interval</param>
        /// <param name="endTime">End Date</param>
        /// <param name="barsCount">Bars Count</param>
        /// <param name="periodicity">Periodicity</param>
        /// <returns>Historical Data</returns>
        public async Task<HistoryRequestAnswer> GetHistory(
            string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            DateTime endTime, int barsCount, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Asks for barsCount bars ending at endTime. With no start time the count is used as
            // given.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, null, endTime);
        }

        public async Task<HistoryRequestAnswer> GetHistory(
            string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            int barsCount, CancellationToken cancellationToken = default(CancellationToken))
        {
            // With no end time, GetHistoryCallBack uses the current local time.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount);
        }

        public async Task<HistoryRequestAnswer> GetHistory(
            string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout=40, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A bar count of 0 is passed, because with a start time GetAdjustedCount derives the
            // count from the span between start and end.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, 0, startTime, endTime, timeout);
        }

        /// <summary>
        /// Feeds the request for Historical Data.
        /// </summary>
        /// <param name="symbol">Symbol Name</param>
        /// <param name="interval">Interval</param>
        /// <param name="startTime">Start Date</param>
        /// <param name="endTime">End Date</param>
        /// <param name="barsCount">Bars Count</param>
        /// <param name="periodicity">Periodicity</param>
        /// <param name="timeout">Timeout</param>
        /// <returns>Historical Data</returns>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(
            string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = 40, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The callback sets result from another thread while WaitForResponse checks the
            // predicate until the timeout ends. If nothing has arrived by then, a "Timed out"
            // error answer is returned, and a later reply only changes the captured variable.
            HistoryRequestAnswer result = null;
            GetHistoryCallBack(feedKey, symbol, periodicity, interval, barsCount, answer =>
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

        public void GetHistoryCallBack (
           string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
           int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The whole request runs through AsyncHelper. Exceptions from any step, including
            // contract lookup, end up in ErrorMessage, so onCompleted gets either data or an error
            // instead of the exception escaping.
            AsyncHelper.RunAsync(async (AsyncOperation asyncOp) =>
            {
                HistoryRequestAnswer answer = new HistoryRequestAnswer();
                try
                {
                    if (!endTime.HasValue)
                    {
                        // The end time is local time, formatted below as the request's end
                        // date-time.
                        endTime = DateTime.Now;
                    }
                    var contract = await _clientSocket.GetContract(symbol);
                    var whatToShow = GetWhatToShow(contract);
                    // neededBarsCount is the target number of bars: barsCount itself, or the count
                    // derived from the start-to-end span when a start time is given.
                    int neededBarsCount = GetAdjustedCount(periodicity, startTime, endTime.Value, barsCount);
                    var barSize = GetBarSize(periodicity, interval);
                    int adjustedCount = neededBarsCount;
                    int perRequest;
                    List<BarData> data;
                    do
                    {
                        // perRequest counts base time units, not output bars. For example, 300
                        // bars at interval 5 minutes give 1500 minutes, which GetDurationTime
                        // turns into 90000 seconds and then "2 D".
                        perRequest = adjustedCount * interval;

                        // IB allow only get MAXIMUM_BARS_COUNT_PER_REQUEST bars per request, so we want to resolve special cases manually.
                        if (perRequest > MAXIMUM_BARS_COUNT_PER_REQUEST)
                        {
                            perRequest = MAXIMUM_BARS_COUNT_PER_REQUEST;
                        }
                        var duration = GetDurationTime(periodicity, perRequest);
                        
                       // Each page asks for bars ending at endTime. After the first
                       // page, endTime is the oldest bar received, so the next page reaches
                       // further back from there.
                       var queryResponseData =  await RequestHistory(contract, duration, barSize, endTime.Value.ToString("yyyyMMdd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), whatToShow, 0);
                        // The page is added to the answer before the error check, so an error
                        // answer still carries any bars received up to that point.
                        data = queryResponseData.Data;
                        answer.Data.AddRange(data);
                        if (queryResponseData.HasError)
                        {
                            answer.ErrorMessage = queryResponseData.ErrorMessage;
                            break;
                        }
                        // If a page comes back empty, endTime becomes null, but the loop condition
                        // fails on data.Count > 0 before the next pass uses it.
                        endTime = data.FirstOrDefault()?.TradeDate;
                        adjustedCount -= data.Count;
                    }
                    while (data.Count >= perRequest && (data.Count > 0 && answer.Data.Count < neededBarsCount));
                    // HistoricalHelper merges the fetched base bars into bars of the requested
                    // interval. The trim below then removes from the front of the list, so 530
                    // compressed bars with 500 needed loses its first 30.
                    answer.Data = CompressHistory(answer.Data, periodicity, interval);
                    if (answer.Data.Count > neededBarsCount)
                    {
                        answer.Data.RemoveRange(0, answer.Data.Count - neededBarsCount);
                    }
                }
                catch (Exception e)
                {
                    answer.ErrorMessage = e.Message;
                }
                onCompleted(answer);
            });
        }

        #endregion

        #region Realtime Data

        /// <summary>
        /// With no socket the call is ignored and not counted. A symbol already present only gets
        /// its subscriber count raised. The first caller adds the entry with count 1, and a
        /// background task then gets a ticker id from the wrapper, resolves the contract and starts
        /// streaming market data with no generic ticks and no snapshot.
        /// </summary>
        public void Subscribe(string symbol)
        {
            if (_clientSocket == null)
            {
                return;
            }
            SubscriptionInfo subscriptionInfo;
            lock (_realtimeLocker)
            {
                _subscribes.TryGetValue(symbol, out subscriptionInfo);
            }
            if (subscriptionInfo != null)
            {
                subscriptionInfo.NumberOfSubscribers++;
                return;
            }
            subscriptionInfo = new SubscriptionInfo(symbol, 1);
            lock (_realtimeLocker)
            {
                _subscribes.TryAdd(symbol, subscriptionInfo);
            }
            Task.Run(async () =>
            {
                var tickerId = _wrapper.AddSubscription(symbol);
                var contract = await _clientSocket.GetContract(symbol);
                _clientSocket.reqMktData(tickerId, contract, string.Empty, false, false, null);
            });
        }

        /// <summary>
        /// Lowers the subscriber count. When it falls below one, the entry is removed and the
        /// wrapper's ticker id for the symbol is used to cancel market data. With no socket, only
        /// the entry is removed.
        /// </summary>
        public void UnSubscribe(string symbol)
        {
            SubscriptionInfo subscriptionInfo;
            lock (_realtimeLocker)
            {
                _subscribes.TryGetValue(symbol, out subscriptionInfo);
            }
            if (subscriptionInfo == null)
            {
                return;
            }
            subscriptionInfo.NumberOfSubscribers--;
            if (subscriptionInfo.NumberOfSubscribers < 1)
            {
                lock (_realtimeLocker)
                {
                    _subscribes.TryRemove(symbol, out SubscriptionInfo info);
                }
                if (_clientSocket == null)
                {
                    return;
                }
                var tickerId = _wrapper.RemoveSubscription(symbol);
                _clientSocket.cancelMktData(tickerId);
            }
        }

        /// <summary>
        /// ConcurrentDictionary.Values returns a snapshot, so later subscribes and unsubscribes do
        /// not change the returned collection.
        /// </summary>
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            return _subscribes.Values;
        }

        /// <summary>
        /// Non-null quotes are forwarded under the feed name. A null quote writes a warning to the
        /// main window's alerts output instead.
        /// </summary>
        private void Wrapper_OnNewTick(int tickerId, WrappedQuote quote)
        {
            if (quote != null)
            {
                NewQuote?.Invoke(Name, quote);
            }
            else
            {
                frmMain.GInstance.WriteWarningOutput(Name + " realtime update error.", OutputIcon.Warning, OutputType.Alerts);
            }
        }

        #endregion

        #region ConnectionChanged

        /// <summary>
        /// Each wrapper error reaches two handlers: this one writes it to the main window's output,
        /// and OnApiError raises NewError.
        /// </summary>
        private void Wrapper_OnError(string message)
        {
            frmMain.GInstance.WriteWarningOutput(message, OutputIcon.Warning, OutputType.Alerts);
        }

        /// <summary>
        /// A change reported by the wrapper sets IsConnected, and a lost connection becomes
        /// Disconnected rather than NotConnected. Both the trading-broker event and the data-feed
        /// event are raised, in that order.
        /// </summary>
        private void Wrapper_OnConnectionChanged(string message, bool connected)
        {
            IsConnected = connected;
            _feedStatus = connected ? FeedStatus.Connected : FeedStatus.Disconnected;
            ConnectionChanged?.Invoke(this, message, connected);
            OnConnectionChanged?.Invoke(Name, connected);
        }

        /// <summary>
        /// Status is derived from IsConnected alone, and false maps to NotConnected. So after
        /// Disconnect, which first writes Disconnected, the status reads NotConnected. The message
        /// goes only to ConnectionChanged.
        /// </summary>
        private void NotifyConnectionStatus(string message = null)
        {
            _feedStatus = IsConnected ? FeedStatus.Connected: FeedStatus.NotConnected;
            OnConnectionChanged?.Invoke(Name, IsConnected);
            ConnectionChanged?.Invoke(this, message, IsConnected);
        }

        /// <summary>
        /// Uses a null-conditional call on the main window, so errors raised before the window
        /// exists are dropped.
        /// </summary>
        protected void NotifyError(string message)
        {
            frmMain.GInstance?.WriteWarningOutput(Name + " - " + message, OutputIcon.Warning, OutputType.Alerts);
        }
        #endregion

        #region Other

        /// <summary>
        /// Runs on the background thread started by Connect(ip, port). An EReader fills the queue
        /// from the socket, and this loop waits for the signal and then dispatches the queued
        /// messages to the wrapper. An exception is written to the console and the loop continues
        /// until the socket reports it is disconnected.
        /// </summary>
        private void ReadMessages()
        {
            var reader = new EReader(_clientSocket, _reader);
            reader.Start();

            while (_clientSocket.IsConnected())
            {
                try
                {
                    _reader.waitForSignal();
                    reader.processMsgs();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Picks the largest of 30, 15, 5, 3, 2 and 1 that divides the interval, and 60 maps to "1
        /// hour". For example, 45 gives "15 mins", 120 gives "30 mins", and 7 is divisible only by
        /// 1, so it stays "1 min". Compression later builds the requested interval from these bars.
        /// </summary>
        private string GetMinuteBarSize(int BarSize)
        {
            string barSize = "1 min";
            int[] minutes = { 30, 15, 5, 3, 2, 1 };
            if (BarSize == 60)
            {
                barSize = "1 hour";
            }
            else
            {
                int m = minutes.FirstOrDefault(x => BarSize % x == 0);
                if (m > 1)
                {
                    barSize = m.ToString() + " mins";
                }
            }
            return barSize;
        }

        /// <summary>
        /// Seconds always use 30-second bars whatever the interval. Daily, weekly, monthly and
        /// yearly all fetch daily bars for compression. Tick and any other value fall back to "1
        /// min".
        /// </summary>
        private string GetBarSize(ManagerPeriodicity barType, int interval)
        {
            var result = "1 min";
            switch (barType)
            {
                case ManagerPeriodicity.Secondly:
                    result = "30 secs";
                    break;
                case ManagerPeriodicity.Minutely:
                    result = GetMinuteBarSize(interval);
                    break;
                case ManagerPeriodicity.Hourly:
                    result = "1 hour";
                    break;
                case ManagerPeriodicity.Yearly:
                case ManagerPeriodicity.Monthly:
                case ManagerPeriodicity.Daily:
                case ManagerPeriodicity.Weekly:
                    result = "1 day";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds the "&lt;count&gt; &lt;unit&gt;" duration string for a historical request. A
        /// count too large for its unit is divided up into the next unit and rounded up: seconds,
        /// minutes and hours go to days, while days, weeks and months go to years, each by a
        /// recursive call.
        /// </summary>
        private string GetDurationTime(ManagerPeriodicity barType, int count)
        {
            // This starting value is kept only for Tick and any periodicity not listed, giving at
            // most 365 days.
            int result = Math.Min(count, MAX_DAYS);

            string durationUnits = "D";
            switch (barType)
            {
                case ManagerPeriodicity.Secondly:
                    // For example, 100000 seconds is 1 day with a remainder, so it rounds up to 2
                    // and becomes "2 D".
                    if ((count) > MAX_SECONDS)
                    {
                        result = (count) / MAX_SECONDS;
                        if ((count) % MAX_SECONDS > 0)
                        {
                            result++;
                        }
                        return GetDurationTime(ManagerPeriodicity.Daily, result);
                    }
                    else
                    {
                        result = count;
                        durationUnits = "S";
                    }
                    break;
                case ManagerPeriodicity.Minutely:
                    // Minutes are turned into seconds first, so 1000 minutes is 60000 seconds and
                    // stays "60000 S".
                    count *= 60;
                    if ((count) > MAX_SECONDS)
                    {
                        result = (count) / MAX_SECONDS;
                        if ((count) % MAX_SECONDS > 0)
                        {
                            result++;
                        }
                        return GetDurationTime(ManagerPeriodicity.Daily, result);
                    }
                    else
                    {
                        result = count;
                        durationUnits = "S";
                    }
                    break;
                case ManagerPeriodicity.Hourly:
                    // For example, 30 hours is 108000 seconds, which is more than a day, so it
                    // becomes 2 days and "2 D".
                    count = count * 60 * 60;
                    if ((count) > MAX_SECONDS)
                    {
                        result = (count) / MAX_SECONDS;
                        if ((count) % MAX_SECONDS > 0)
                        {
                            result++;
                        }
                        return GetDurationTime(ManagerPeriodicity.Daily, result);
                    }
                    else
                    {
                        result = count;
                        durationUnits = "S";
                    }
                    break;
                case ManagerPeriodicity.Daily:
                    // For example, 400 days is 365 with a remainder, so it becomes 2 years and "2
                    // Y".
                    if ((count) > MAX_DAYS)
                    {
                        result = (count) / MAX_DAYS;
                        if ((count) % MAX_DAYS > 0)
                        {
                            result++;
                        }
                        return GetDurationTime(ManagerPeriodicity.Yearly, result);
                    }
                    else
                    {
                        result = count;
                        durationUnits = "D";
                    }
                    break;
                case ManagerPeriodicity.Weekly:
                    // For example, 52 weeks stays "52 W", while 60 weeks rounds up to 2 years and
                    // "2 Y".
                    if ((count) > MAX_WEEKS)
                    {
                        result = (count) / MAX_WEEKS;
                        if ((count) % MAX_WEEKS > 0)
                        {
                            result++;
                        }
                        return GetDurationTime(ManagerPeriodicity.Yearly, result);
                    }
                    else
                    {
                        result = Math.Min(count, MAX_WEEKS);
                        durationUnits = "W";
                    }
                    break;
                case ManagerPeriodicity.Monthly:
                    // For example, 13 months rounds up to 2 years and "2 Y", while 12 stays "12
                    // M".
                    if ((count) > MAX_MONTH)
                    {
                        result = (count) / MAX_MONTH;
                        if ((count) % MAX_MONTH > 0)
                        {
                            result++;
                        }
                        return GetDurationTime(ManagerPeriodicity.Yearly, result);
                    }
                    else
                    {
                        result = count;
                        durationUnits = "M";
                    }
                    break;
                case ManagerPeriodicity.Yearly:
                    durationUnits = "Y";
                    result = count;
                    break;
                case ManagerPeriodicity.Tick:
                    break;
            }
            // Any yearly duration, whether asked for directly or reached by rolling up, is capped
            // at 48 years.
            if (barType == ManagerPeriodicity.Yearly && result > 48)
            {
                result = 48;
            }
            // Math.Max turns a zero or negative count into 1 of the unit, so the string never
            // holds a count below 1.
            return String.Format("{0} {1}", Math.Max(result, 1), durationUnits);
        }
        #endregion

        #region Requests
        /// <summary>
        /// Gets a request id from the wrapper for the symbol and attaches a handler that ignores
        /// replies for other ids. The handler is attached before the request is sent, so the reply
        /// cannot arrive before anyone listens. After the reply, the handler is detached and the id
        /// released. There is no timeout here, so the caller's wait limits how long anyone waits.
        /// useRTH 0 asks for data outside regular trading hours as well.
        /// </summary>
        private async Task<IBHistoricalResponse> RequestHistory(Contract contract, string duration, string barSize, string endTime, string whatToShow, int useRTH)
        {
            var ret = new TaskCompletionSource<IBHistoricalResponse>();
            int reqId = _wrapper.AddHistorySubscription(contract.LocalSymbol);
            Action<IBHistoricalResponse> onHistoryReceived = response =>
            {
                if (response == null || reqId != response.RequestId) return;
                ret.TrySetResult(response);
            };
            _wrapper.OnHistoryReceived += onHistoryReceived;
            _clientSocket.reqHistoricalData(reqId, contract, endTime, duration, barSize, whatToShow, useRTH, DATE_FORMAT_TYPE, false, new List<TagValue>());
            var result = await ret.Task;
            _wrapper.OnHistoryReceived -= onHistoryReceived;
            _wrapper.RemoveHistorySubscription(reqId);
            return result;
        }

        /// <summary>
        /// Requests one type of advisor data and deserializes the XML reply into T, returned as
        /// object for the caller to cast. The handler stays attached until a reply of the matching
        /// type arrives.
        /// </summary>
        public async Task<object> RequestAliasAsync<T>(enumEGP name)
        {
            var ret = new TaskCompletionSource<object>();
            Action<int, object> onAccountsProfilesGroupsReceived = (faDataType, response) =>
            {
                // Every pending request sees every FA reply: only one of the type this call asks
                // for (the code below, 3 - name) is taken.
                if (response == null || faDataType != 3 - (int)name) return;
                // The reply's text is the advisor XML, so T must be the serializer class for the
                // requested type, such as IBAccountAliases for Accounts.
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                StringReader reader = new StringReader(response.ToString());
                var t = serializer.Deserialize(reader);
                reader.Close();
                ret.TrySetResult(t);
            };
            _wrapper.OnAccountsProfilesGroupsReceived += onAccountsProfilesGroupsReceived;
            // The IB advisor data codes are 3 for account aliases, 2 for profiles and 1 for
            // groups. The filter above, 3 - name, matches these codes only if Accounts, Profiles
            // and Groups have the values 0, 1 and 2. Any other value sends no request.
            switch (name)
            {
                case enumEGP.Accounts:
                    _clientSocket.requestFA(3);
                    break;
                case enumEGP.Profiles:
                    _clientSocket.requestFA(2);
                    break;
                case enumEGP.Groups:
                    _clientSocket.requestFA(1);
                    break;
            }
            var result = await ret.Task;
            _wrapper.OnAccountsProfilesGroupsReceived -= onAccountsProfilesGroupsReceived;
            return result;
        }

        /// <summary>
        /// Serializes the object to XML through a UTF-8 writer and sends it with replaceFA: code 2
        /// for profiles and 1 for groups. Any other type, including account aliases, is serialized
        /// but not sent.
        /// </summary>
        public void UpdateAccountsProfilesGroups<T>(T value)
        {
            string val;

            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (var writer = new Utf8StringWriter())
            {
                serializer.Serialize(writer, value);
                val = writer.ToString();
            }

            if (value is IBProfiles)
            {
                _clientSocket.replaceFA(2, val);
                return;
            }
            if (value is IBGroups)
            {
                _clientSocket.replaceFA(1, val);
                return;
            }
        }

        /// <summary>
        /// Gathers AccountUpdated values until exactly amount of them have arrived, and only then
        /// completes. Request id 9001 is fixed. The finally block detaches the handler and cancels
        /// the summary once the await ends. OnAccountUpdated receives the same events meanwhile.
        /// </summary>
        public async Task<List<AccountInfo>> ManagedAccounts(int amount)
        {
            var result = new List<AccountInfo>();
            var ret = new TaskCompletionSource<List<AccountInfo>>();
            Action<AccountInfo> AccountUpdated = (response) =>
            {
                if (response == null) return;
                result.Add(response);
                if (result.Count() == amount)
                {
                    ret.TrySetResult(result);
                }
            };
            _wrapper.AccountUpdated += AccountUpdated;
            try
            {
                _clientSocket.reqAccountSummary(9001, "All", "NetLiquidation");
                return await ret.Task;
            }
            finally
            {
                _wrapper.AccountUpdated -= AccountUpdated;
                _clientSocket.cancelAccountSummary(9001);
            }
        }

        /// <summary>
        /// Completes with the first list the wrapper reports for summary request 9009, which asks
        /// for the $LEDGER and NetLiquidation tags. The handler is detached and the summary
        /// cancelled afterwards.
        /// </summary>
        public async Task<List<AccountInfo>> ManagedAccountsByTag()
        {
            var ret = new TaskCompletionSource<List<AccountInfo>>();
            Action<List<AccountInfo>> AccountUpdated = (response) =>
            {
                ret.TrySetResult(response);
            };
            _wrapper.AllAccountsUpdate += AccountUpdated;
            try
            {
                _clientSocket.reqAccountSummary(9009, "All", "$LEDGER, NetLiquidation");
                return await ret.Task;
            }
            finally
            {
                _wrapper.AllAccountsUpdate -= AccountUpdated;
                _clientSocket.cancelAccountSummary(9009);
            }
        }

        /// <summary>
        /// Takes its request id from NextOrderId, which also moves the order id counter on. The
        /// account and currency are stored on the wrapper before the request is sent. Commas in the
        /// reply become dots, so "1234,56" is returned as "1234.56".
        /// </summary>
        public async Task<string> ManagedAccounts(string acountId, string currency)
        {
            var reqId = NextOrderId;
            var ret = new TaskCompletionSource<string>();
            Action<string> AccountUpdated = (response) =>
            {
                if (response == null) return;
                ret.TrySetResult(response.Replace(',', '.'));
            };
            _wrapper.ListAccountUpdated += AccountUpdated;
            try
            {
                _wrapper.AccountId = acountId;
                _wrapper.Currency = currency;
                _clientSocket.reqAccountSummary(reqId, "All", "$LEDGER:" + currency);
                return await ret.Task;
            }
            finally
            {
                _wrapper.ListAccountUpdated -= AccountUpdated;
                _clientSocket.cancelAccountSummary(reqId);
            }
        }

        /// <summary>
        /// Completes with the first non-null array of family codes. The handler is detached in
        /// finally, and no cancel request is sent.
        /// </summary>
        public async Task<FamilyCode[]> FamilyCodes()
        {
            var ret = new TaskCompletionSource<FamilyCode[]>();
            Action<FamilyCode[]> FamilyCodesReceived = (response) =>
            {
                if (response == null) return;
                ret.TrySetResult(response);
            };
            try
            {
                _wrapper.FamilyCodes += FamilyCodesReceived;
                _clientSocket.reqFamilyCodes();
                return await ret.Task;
            }
            finally
            {
                _wrapper.FamilyCodes -= FamilyCodesReceived;
            }
        }

        /// <summary>
        /// Forex, CFD, commodity and fund contracts ask for MIDPOINT data; every other security
        /// type asks for TRADES.
        /// </summary>
        private string GetWhatToShow(Contract contract)
        {
            if (contract.SecType == "CASH" 
                || contract.SecType == "CFD" 
                || contract.SecType == "CMDTY" 
                || contract.SecType == "FUND")
            {
                return "MIDPOINT";
            }
            return "TRADES";
        }

        /// <summary>
        /// Without a start time the requested count is returned as is. Otherwise the start-to-end
        /// span is counted in the periodicity's unit and truncated. For example, 20 days at Weekly
        /// is 2.86 and becomes 2. Months count as 30 days and years as 365, and Tick counts
        /// seconds.
        /// </summary>
        private int GetAdjustedCount(ManagerPeriodicity periodicity, DateTime? startTime, DateTime endTime, int barsCount)
        {
            if (!startTime.HasValue) return barsCount;
            double adjustedCount = 0;
            var timeSpan = endTime - startTime ?? new TimeSpan();
            switch (periodicity)
            {
                case ManagerPeriodicity.Tick:
                case ManagerPeriodicity.Secondly:
                    adjustedCount = timeSpan.TotalSeconds;
                    break;
                case ManagerPeriodicity.Minutely:
                    adjustedCount = timeSpan.TotalMinutes;
                    break;
                case ManagerPeriodicity.Hourly:
                    adjustedCount = timeSpan.TotalHours;
                    break;
                case ManagerPeriodicity.Daily:
                    adjustedCount = timeSpan.TotalDays;
                    break;
                case ManagerPeriodicity.Weekly:
                    adjustedCount = timeSpan.TotalDays / 7;
                    break;
                case ManagerPeriodicity.Monthly:
                    adjustedCount = timeSpan.TotalDays / 30;
                    break;
                case ManagerPeriodicity.Yearly:
                    adjustedCount = timeSpan.TotalDays / 365;
                    break;
            }
            return (int)adjustedCount;
        }

        private List<BarData> CompressHistory(List<BarData> data, ManagerPeriodicity periodicity, int interval)
        {
            return HistoricalHelper.CompressBars(data, interval, periodicity);
        }

        #endregion

        #region Portfolio Manager

        /// <summary>
        /// Gets the account aliases, then waits for as many account summaries as there are aliases
        /// and pairs them by position: alias i gets the currency of summary i. The order in which
        /// summaries arrive therefore decides which currency each alias gets.
        /// </summary>
        public async Task<List<Portfolio_Managers.Models.AccountInfo>> GetAccountsInfoAsync()
        {
            var result = new List<Portfolio_Managers.Models.AccountInfo>();
            var accounts = (IBAccountAliases)await RequestAliasAsync<IBAccountAliases>(enumEGP.Accounts);
            var accountsInfo = await ManagedAccounts(accounts.AccountAlias.Count);
            for (int i = 0; i < accounts.AccountAlias.Count; i++)
            {
                result.Add(new M4.Portfolio_Managers.Models.AccountInfo(accounts.AccountAlias[i].alias,
                    accounts.AccountAlias[i].account, accountsInfo[i].Currency));
            }
            return result;
        }

        /// <summary>
        /// Asks for the account's positions under a new id from _iterator, and the end handler
        /// takes only the list whose sender is that same int id. Each position is then filled in
        /// with contract data. Any exception shows a message box and returns an empty list, and the
        /// handler is detached in every case.
        /// </summary>
        public async Task<List<M4.Trading.Base.Entries.PositionInfo>> GetPositionInfoAsync(string accountNumber)
        {
            var ret = new TaskCompletionSource<List<M4.Trading.Base.Entries.PositionInfo>>();
            var requestId = _iterator++;
            EventHandler<List<M4.Trading.Base.Entries.PositionInfo>> positionsEnd = (sender, response) =>
            {
                if (!(sender is int int_sender)) return;
                if (!int_sender.Equals(requestId)) return;
                ret.TrySetResult(response);
            };
            try
            {
                _wrapper.PositionUpdatedMultiEnd += positionsEnd;
                _clientSocket.reqPositionsMulti(requestId, accountNumber, "");
                var result = await ret.Task;
                if (result != null)
                {
                    foreach (var item in result)
                    {
                        // Each position needs two lookups: the contract by symbol, then its
                        // details by ConId. Only the first detail returned is used.
                        var contract = await _clientSocket.GetContract(item.Symbol);
                        var contDetailsList = await _clientSocket.ResolveAllContracts(new SymbolSearchOptions()
                        {
                            Symbol = contract.Symbol,
                            Currency = contract.Currency,
                            Exchange = contract.Exchange,
                            InstrumentType = contract.SecType,
                            LocalSymbol = contract.LocalSymbol
                        }, contract.ConId);

                        TagValue val = null;

                        // The ISIN comes from the security id list when it holds an "ISIN" tag;
                        // otherwise it is set to an empty string.
                        if (contDetailsList[0].SecIdList != null
                            && contDetailsList[0].SecIdList.Any(x => x.Tag == "ISIN"))
                        {
                            val = contDetailsList[0].SecIdList.FirstOrDefault(x => x.Tag == "ISIN");
                            if (val != null) item.ISIN = val.Value;
                        }
                        else
                        {
                            item.ISIN = "";
                        }

                        // The CUSIP field on the details is used first. Failing that, a "CUSIP" or
                        // "Cusip" tag in the id list is used, and failing both, an empty string.
                        if (contDetailsList[0].Cusip != null)
                        {
                            item.CUSIP = contDetailsList[0].Cusip;
                        }
                        else
                        {
                            if (contDetailsList[0].SecIdList != null
                                && contDetailsList[0].SecIdList.Any(x => x.Tag == "CUSIP" || x.Tag == "Cusip"))
                            {
                                val = contDetailsList[0].SecIdList.FirstOrDefault(x => x.Tag == "CUSIP" || x.Tag == "Cusip");
                                if (val != null) item.CUSIP = val.Value;
                            }
                            else
                            {
                                item.CUSIP = "";
                            }
                        }

                        item.Exchange = contract.Exchange;
                        item.Description = contDetailsList[0].LongName;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // A failure on any single position discards the whole result, not just that entry.
                RadMessageBox.Show(ex.ToString(), "InteractiveBroker Brockers", MessageBoxButtons.OK, RadMessageIcon.Error);
                return new List<M4.Trading.Base.Entries.PositionInfo>();
            }
            finally
            {
                _wrapper.PositionUpdatedMultiEnd -= positionsEnd;
            }
        }

        #endregion

        #region Trading

        /// <summary>
        /// The setter ignores null and the same reference. Only ids present in _accounts are
        /// accepted, and the stored AccountInfo, not the one passed in, becomes current before
        /// PrimaryAccountChanged is raised. Unknown ids raise NewError.
        /// </summary>
        public AccountInfo CurrentAccount
        {
            get { return _currentAccount; }
            set
            {
                var account = value;
                if (account == null || _currentAccount == account) return;

                if (_accounts.ContainsKey(account.Id))
                {
                    _currentAccount = _accounts[account.Id];
                    PrimaryAccountChanged?.Invoke(this, _currentAccount);
                }
                else
                {
                    NewError?.Invoke(this, "Account \"" + account.Id + "\" not found.");
                }
            }
        }

        /// <summary>
        /// Created on first read from the saved IP and port. The setter ignores null and the same
        /// instance, accepts only IBLoginCredentials, and raises NewError for any other type.
        /// </summary>
        public virtual ILoginCredentials Credentials
        {
            get { return _credentials ?? (_credentials = new IBLoginCredentials { IP = IBSettings.Default.IP, Port = IBSettings.Default.Port }); }
            set
            {
                if (value == null || _credentials == value) return;

                var netLoginCredentials = value as IBLoginCredentials;
                if (netLoginCredentials != null)
                {
                    _credentials = netLoginCredentials;
                }
                else
                {
                    NewError?.Invoke(this, "Invalid login credentials.");
                }
            }
        }

        public decimal MinAmount => 1;

        /// <summary>
        /// Written by Connect(ip, port), by the wrapper's connection events and by Disconnect.
        /// </summary>
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Copies the values under the lock, so callers can enumerate them while wrapper callbacks
        /// keep writing.
        /// </summary>
        public IEnumerable<AccountInfo> Accounts
        {
            get
            {
                IEnumerable<AccountInfo> result;
                lock (_accLocker)
                {
                    result = new List<AccountInfo>(_accounts.Values);
                }
                return result;
            }
        }

        public IEnumerable<PositionInfo> Positions
        {
            get
            {
                IEnumerable<PositionInfo> result;
                lock (_posLocker)
                {
                    result = new List<PositionInfo>(_positions.Values);
                }
                return result;
            }
        }

        public IEnumerable<OrderInfo> Orders
        {
            get
            {
                IEnumerable<OrderInfo> result;
                lock (_orderLocker)
                {
                    result = new List<OrderInfo>(_orders.Values);
                }
                return result;
            }
        }

        public Image BrokerSmallLogo => Resources.ib;

        public Image BrokerLargeLogo => Resources.IBLargeLogo;

        /// <summary>
        /// Post-increment: a counter at 100 returns 100 and is left at 101.
        /// </summary>
        public int NextOrderId
        {
            get { return _nextOrderId++; }
        }

        string ITradingBroker.BrokerName => BrokerKeys.IB;

        public event Action<ITradingBroker, OrderInfo> OrderUpdated;

        public event Action<ITradingBroker, PositionInfo> PositionUpdated;

        public event Action<ITradingBroker, AccountInfo> AccountUpdated;

        public event Action<ITradingBroker, AccountInfo> PrimaryAccountChanged;

        public event Action<ITradingBroker, string, bool> ConnectionChanged;

        public event Action<ITradingBroker, string> NewError;

        /// <summary>
        /// Invalid credentials only raise a status notice. A connection is opened when none exists
        /// or the credentials changed: Changed is cleared, Disconnect closes any previous socket
        /// and detaches the handlers, and _isDisposed is cleared again because Disconnect sets it.
        /// If already connected with unchanged credentials, only a notice is sent.
        /// </summary>
        public void Connect()
        {
            var credentials = Credentials as IBLoginCredentials;
            if (credentials == null || !credentials.IsValid)
            {
                NotifyConnectionStatus("Invalid login credentials.");
                return;
            }
            var newCredentials = credentials.Changed;
            if (!IsConnected || newCredentials)
            {
                credentials.Changed = false;
                Disconnect();
                _isDisposed = false;
                Connect(credentials.IP, credentials.Port);
            }
            else
            {
                NotifyConnectionStatus("Already connected.");
            }
        }

        /// <summary>
        /// Handlers are detached first, so no callback lands in the caches during teardown. Reset
        /// runs while the socket is still open, so its stop and cancel requests can still be sent.
        /// Market data subscriptions are only cleared locally; no cancel is sent for each symbol.
        /// </summary>
        public void Disconnect()
        {
            _isDisposed = true;
            IsConnected = false;
            _feedStatus = FeedStatus.Disconnected;
            UnsubscribeApiEvents();
            _wrapper.ResetTradingData();

            if (_clientSocket != null)
            {
                Reset();
                _clientSocket.cancelAccountSummary(ACCOUNTSUMMARY_BASEREQUESTID);
                _clientSocket.eDisconnect(true);
                _clientSocket.Close();
            }

            lock (_realtimeLocker)
            {
                _subscribes.Clear();
            }
            lock (_historicalLocker)
            {
                _historicalSubscribers.Clear();
            }
            NotifyConnectionStatus();
            
        }

        /// <summary>
        /// async void, so callers cannot await it, and failures are reported through NewError and
        /// RejectOrders instead. The order is stored with AddOrders before it is sent, so wrapper
        /// callbacks for its id find it. The send itself runs on the ThreadManager pool.
        /// </summary>
        public async void PlaceOrder(OrderInfo order)
        {
            var sended = false;
            var errorMessage = "";

            var contract = await ResolveContract(order.Symbol);
            if (contract != null)
            {
                // An existing exchange id is reused, which is how ModifyOrder resends under the
                // same id. Otherwise the local id is used, and -1 means a new id from NextOrderId.
                var localOrderId = order.ExchangeOrderId != null ? (int)order.ExchangeOrderId : order.LocalOrderId;
                localOrderId = localOrderId == -1 ? NextOrderId : localOrderId;
                order.LocalOrderId = localOrderId;
                AddOrders(order);

                // Converted only after LocalOrderId is set, so the IB order's OrderId matches the
                // id it is placed under.
                var localOrder = ToLocalOrder(order);

                ThreadManager.Manager.AddToPool(() => { _clientSocket.placeOrder(localOrderId, contract, localOrder); });
                sended = true;
            }
            else
            {
                errorMessage = "Can`t send order. Invalid symbol";
            }
            if (!sended)
            {
                OnApiError(errorMessage);
                RejectOrders(errorMessage, order);
            }
        }

        /// <summary>
        /// Both legs share one OCA group named by the first leg's Group, with OcaType 1. In the IB
        /// API this cancels the rest of the group when one order fills. Each leg's LocalOrderId is
        /// used as given. Both contracts must resolve before either order is stored or sent,
        /// otherwise both are rejected.
        /// </summary>
        public async void PlaceOCOOrders(OrderInfo leg1Order, OrderInfo leg2Order)
        {
            var leg2OrderLocal = ToLocalOrder(leg2Order);
            var leg1OrderLocal = ToLocalOrder(leg1Order);

            var guid = leg1Order.Group;
            leg1OrderLocal.OcaGroup = guid;
            leg2OrderLocal.OcaGroup = guid;

            var ocaValue = 1;

            leg1OrderLocal.OcaType = ocaValue;
            leg2OrderLocal.OcaType = ocaValue;


            var leg1Contract = await ResolveContract(leg1Order.Symbol);
            var leg2Contract = await ResolveContract(leg2Order.Symbol);

            if (leg1Contract != null && leg2Contract != null)
            {
                AddOrders(leg1Order, leg2Order);
                ThreadManager.Manager.AddToPool(() =>
                {
                    _clientSocket.placeOrder(leg1Order.LocalOrderId, leg1Contract, leg1OrderLocal);
                    _clientSocket.placeOrder(leg2Order.LocalOrderId, leg2Contract, leg2OrderLocal);
                });
            }
            else
            {
                RejectOrders("invalid contract", leg1Order, leg2Order);
                NewError?.Invoke(this, $"An error occured when placing some OCO orders. Can't resolve contract.");
            }
        }

        /// <summary>
        /// The other and OCO orders get the main order's id as ParentId, which makes them child
        /// orders of the main order at IB. All three contracts must resolve, or all three orders
        /// are rejected.
        /// </summary>
        public async void PlaceOSOOrders(OrderInfo mainOrder, OrderInfo otherOrder, OrderInfo ocoOrder)
        {
            var mainOrderLocal = ToLocalOrder(mainOrder);
            var otherOrderLocal = ToLocalOrder(otherOrder);
            var ocoOrderLocal = ToLocalOrder(ocoOrder);

            var parentOrderId = mainOrderLocal.OrderId;
            otherOrderLocal.ParentId = parentOrderId;
            ocoOrderLocal.ParentId = parentOrderId;

            var mainContract = await ResolveContract(mainOrder.Symbol);
            var otherContract = await ResolveContract(otherOrder.Symbol);
            var ocaContract = await ResolveContract(ocoOrder.Symbol);

            if (mainContract != null && otherContract != null && ocaContract != null)
            {
                AddOrders(mainOrder, otherOrder, ocoOrder);
                ThreadManager.Manager.AddToPool(() =>
                {
                    _clientSocket.placeOrder(mainOrder.LocalOrderId, mainContract, mainOrderLocal);
                    _clientSocket.placeOrder(otherOrder.LocalOrderId, otherContract, otherOrderLocal);
                    _clientSocket.placeOrder(ocoOrder.LocalOrderId, ocaContract, ocoOrderLocal);
                });
            }
            else
            {
                RejectOrders("invalid contract", mainOrder, otherOrder, ocoOrder);
                NewError?.Invoke(this, $"An error occured when placing some OSO orders {parentOrderId}. Can't resolve contract.");
            }
        }

        /// <summary>
        /// Entry and profit orders are sent with Transmit false and the stop with Transmit true, so
        /// IB holds the first two until the stop arrives and then activates all three together. The
        /// three placeOrder calls run in this order in one pool task. If the stop were sent
        /// earlier, the orders would transmit before the profit order is attached.
        /// </summary>
        public async void PlaceBracketOrders(OrderInfo entryOrder, OrderInfo profitOrder, OrderInfo stopOrder)
        {
            var entryOrderLocal = ToLocalOrder(entryOrder);
            var profitOrderLocal = ToLocalOrder(profitOrder);
            var stopOrderLocal = ToLocalOrder(stopOrder);

            var parentOrderId = entryOrderLocal.OrderId;
            profitOrderLocal.ParentId = parentOrderId;
            stopOrderLocal.ParentId = parentOrderId;

            entryOrderLocal.Transmit = false;
            profitOrderLocal.Transmit = false;
            stopOrderLocal.Transmit = true;

            var entryContract = await ResolveContract(entryOrder.Symbol);
            var profitContract = await ResolveContract(profitOrder.Symbol);
            var stopContract = await ResolveContract(stopOrder.Symbol);

            if (entryContract != null && profitContract != null && stopContract != null)
            {
                AddOrders(entryOrder, profitOrder, stopOrder);
                ThreadManager.Manager.AddToPool(() =>
                {
                    _clientSocket.placeOrder(entryOrder.LocalOrderId, entryContract, entryOrderLocal);
                    _clientSocket.placeOrder(profitOrder.LocalOrderId, profitContract, profitOrderLocal);
                    _clientSocket.placeOrder(stopOrder.LocalOrderId, stopContract, stopOrderLocal);
                });
            }
            else
            {
                RejectOrders("invalid contract", entryOrder, profitOrder, stopOrder);
                NewError?.Invoke(this,
                    $"An error occured when placing some BRACKET orders {parentOrderId}. Can't resolve contract.");
            }
        }

        /// <summary>
        /// Finds the stored order by LocalOrderId, and only an active one can be changed. A clone
        /// of the new order keeps the old local and exchange ids and goes back through PlaceOrder.
        /// At IB, placing an order under an existing id changes that order, and AddOrders replaces
        /// the stored entry with the clone.
        /// </summary>
        public void ModifyOrder(int orderId, OrderInfo newOrder)
        {
            OrderInfo currentOrder;
            lock (_orderLocker)
            {
                currentOrder = _orders.Values.FirstOrDefault(x => x.LocalOrderId == orderId);
            }
            if (currentOrder != null && currentOrder.IsActive())
            {
                var orderInfo = newOrder.Clone();
                orderInfo.LocalOrderId = orderId;
                orderInfo.ExchangeOrderId = currentOrder.ExchangeOrderId;
                
                PlaceOrder(orderInfo);
            }
            else
            {
                NewError?.Invoke(this, $"Can't modify order, because his isn't exist or already finished.");
            }
        }

        /// <summary>
        /// Only int ids are cancelled; any other type is ignored. The cancel is sent from a
        /// background task.
        /// </summary>
        public void CancelOrder(object originalOrderId)
        {
            if (originalOrderId is int orderId)
            {
                Task.Run(() =>
                {
                    _clientSocket.cancelOrder(orderId);
                });
            }
        }

        /// <summary>
        /// Stops account updates for each known account and cancels position updates, skipping both
        /// when there is no socket. It then empties all three caches and sets the order id counter
        /// to 0 until the next nextValidId callback.
        /// </summary>
        public void Reset()
        {
            lock (_accLocker)
            {
                if (_clientSocket != null)
                {
                    foreach (var acc in _accounts.Keys)
                    {
                        _clientSocket.reqAccountUpdates(false, acc);
                    }
                }
                _accounts.Clear();
            }
            lock (_posLocker)
            {
                if (_clientSocket != null)
                {
                    _clientSocket.cancelPositions();
                }
                _positions.Clear();
            }
            lock (_orderLocker)
            {
                _orders.Clear();
                _nextOrderId = 0;
            }
        }

        /// <summary>
        /// Runs Disconnect, which already detaches handlers and resets, repeats both steps, and
        /// then forces a garbage collection.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
            UnsubscribeApiEvents();
            Reset();
            GC.Collect();
        }

        #endregion

        #region Private

        /// <summary>
        /// Only ids not seen before are added, as placeholders holding just the Id until
        /// OnAccountUpdated replaces them. Account updates for each new id are requested from a
        /// background task.
        /// </summary>
        private void OnAccountsReceived(List<string> accounts)
        {
            lock (_accLocker)
            {
                foreach (var acc in accounts)
                {
                    if (!_accounts.ContainsKey(acc))
                    {
                        _accounts.Add(acc, new AccountInfo
                        {
                            Id = acc
                        });
                        Task.Run(() =>
                        {
                            _clientSocket.reqAccountUpdates(true, acc);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the whole cached entry, then raises AccountUpdated outside the lock.
        /// </summary>
        private void OnAccountUpdated(AccountInfo acc)
        {
            lock (_accLocker)
            {
                _accounts[acc.Id] = acc;
            }
            AccountUpdated?.Invoke(this, acc);
        }

        /// <summary>
        /// Replaces the cached position by PositionId, then raises PositionUpdated outside the
        /// lock.
        /// </summary>
        private void OnPositionUpdated(PositionInfo position)
        {
            lock (_posLocker)
            {
                _positions[position.PositionId] = position;
            }
            PositionUpdated?.Invoke(this, position);
        }

        /// <summary>
        /// Orders are keyed the same way as in AddOrders: exchange id if known, otherwise local id.
        /// When a different object arrives for a stored id, its data is copied into the stored
        /// instance and that instance keeps its LocalOrderId and is the one reported. An order
        /// whose LocalOrderId is 0 or less gets a new one from NextOrderId. The event is raised
        /// outside the lock.
        /// </summary>
        private void OnOrderUpdated(OrderInfo order)
        {
            lock (_orderLocker)
            {
                var id = order.ExchangeOrderId ?? order.LocalOrderId;
                // The wrapper updates the order that AddOrders handed it, which is the stored one:
                // merged into itself, its status change would be forgotten.
                if (_orders.ContainsKey((int) id) && _orders[(int) id] != order)
                {
                    order.LocalOrderId = _orders[(int) id].LocalOrderId;
                    _orders[(int) id].SetOrder(order);
                    order = _orders[(int) id];
                }
                else
                {
                    _orders[(int)id] = order;
                }

                if (order.LocalOrderId <= 0)
                {
                    order.LocalOrderId = NextOrderId;
                }
            }
            OrderUpdated?.Invoke(this, order);
        }

        private void OnNextValidOrderId(int orderId)
        {
            // The server's value replaces the counter outright, whatever NextOrderId has handed
            // out so far.
            _nextOrderId = orderId;
        }

        private void OnApiError(string message)
        {
            NewError?.Invoke(this, message);
        }

        /// <summary>
        /// Builds a fresh socket, attaches the handlers again after Disconnect removed them, and
        /// connects. The reader thread is started whether or not the connection succeeded. On
        /// success, credentials are saved and a background thread asks for delayed market data
        /// (type 3), all open orders, the account summary, positions, and reqIds to seed the order
        /// id. IsConnected is read from the socket right after eConnect.
        /// </summary>
        private bool Connect(string ip, int port)
        {
            _clientSocket = new EClientSocket(_wrapper, _reader);
            SubscribeApiEvents();
            _clientSocket.eConnect(ip, port, CLIENTID, false);

            var thread = ThreadManager.Manager.StartNewBackgroundThread(ReadMessages, TimeSpan.MaxValue);
            var connected = _clientSocket.IsConnected();
            if (connected)
            {
                SaveCredentials();
                var initialization = ThreadManager.Manager.StartNewBackgroundThread(() =>
                {
                    _clientSocket.reqMarketDataType(3);
                    _clientSocket.reqAllOpenOrders();
                    _clientSocket.reqAccountSummary(ACCOUNTSUMMARY_BASEREQUESTID, "ALL", ACCOUNT_SUMMARY_TAGS);
                    _clientSocket.reqPositions();
                    _clientSocket.reqIds(1);
                });
            }


            IsConnected = connected;
            _feedStatus = connected ? FeedStatus.Connected : FeedStatus.NotConnected;
            return connected;
        }

        /// <summary>
        /// OnError gets two handlers: one writes to the output window and one raises NewError.
        /// </summary>
        private void SubscribeApiEvents()
        {
            // DataFeeds
            _wrapper.ConnectionChanged += Wrapper_OnConnectionChanged;
            _wrapper.OnError += Wrapper_OnError;
            _wrapper.OnNewTick += Wrapper_OnNewTick;

            // Trading
            _wrapper.ManagedAccountsReceived += OnAccountsReceived;
            _wrapper.AccountUpdated += OnAccountUpdated;
            _wrapper.NextValidOrderId += OnNextValidOrderId;
            _wrapper.OnError += OnApiError;
            _wrapper.OrderUpdated += OnOrderUpdated;
            _wrapper.PositionUpdated += OnPositionUpdated;
        }

        private void UnsubscribeApiEvents()
        {
            // DataFeeds
            _wrapper.ConnectionChanged -= Wrapper_OnConnectionChanged;
            _wrapper.OnError -= Wrapper_OnError;
            _wrapper.OnNewTick -= Wrapper_OnNewTick;

            // Trading
            _wrapper.ManagedAccountsReceived -= OnAccountsReceived;
            _wrapper.AccountUpdated -= OnAccountUpdated;
            _wrapper.NextValidOrderId -= OnNextValidOrderId;
            _wrapper.ConnectionChanged -= OnConnectionChanged;
            _wrapper.OnError -= OnApiError;
            _wrapper.OrderUpdated -= OnOrderUpdated;
            _wrapper.PositionUpdated -= OnPositionUpdated;
        }

        /// <summary>
        /// Uses the same key rule as OnOrderUpdated, so the wrapper's later updates find these
        /// entries. Each order is stored under the lock and then registered with the wrapper under
        /// the same id.
        /// </summary>
        private void AddOrders(params OrderInfo[] orders)
        {
            foreach (var order in orders)
            {
                var id = (int)(order.ExchangeOrderId ?? order.LocalOrderId);
                lock (_orderLocker)
                {
                    _orders[id] = order;
                }
                _wrapper.AddOrder(id, order);
            }
        }

        /// <summary>
        /// TradingManager marks the orders rejected. Each one then goes through OnOrderUpdated, so
        /// the cache and OrderUpdated listeners see the rejection.
        /// </summary>
        private void RejectOrders(string message, params OrderInfo[] orders)
        {
            TradingManager.RejectOrders(message, orders);
            foreach (var order in orders)
            {
                OnOrderUpdated(order);
            }
        }

        private Task<Contract> ResolveContract(string symbol)
        {
            return _clientSocket.GetContract(symbol);
        }

        /// <summary>
        /// MOO is sent as a market order and gets the OPG time in force in ToLocalOrder. Any type
        /// not listed also becomes a market order.
        /// </summary>
        private string ToLocalOrderType(OrderType type)
        {
            var localType = string.Empty;
            switch (type)
            {
                case OrderType.Market:
                    localType = "MKT";
                    break;
                case OrderType.Limit:
                    localType = "LMT";
                    break;
                case OrderType.Stop:
                    localType = "STP";
                    break;
                case OrderType.StopLimit:
                    localType = "STP LMT";
                    break;
                case OrderType.MOO:
                    localType = "MKT";
                    break;
                case OrderType.MOC:
                    localType = "MOC";
                    // on close
                    break;
                case OrderType.MIT:
                    localType = "MIT";
                    break;
                default:
                    localType = "MKT";
                    break;
            }
            return localType;
        }

        /// <summary>
        /// The limit price is set only for limit types and the stop price, as AuxPrice, only for
        /// stop types; the other stays 0. Time in force is the enum name in upper case, and orders
        /// may fill outside regular trading hours. Allocation goes to one target, checked in this
        /// order: account, then profile, then advisor group.
        /// </summary>
        private IBApi.Order ToLocalOrder(OrderInfo order)
        {
            var localOrderId = order.ExchangeOrderId != null ? (int)order.ExchangeOrderId : order.LocalOrderId;
            var localOrder = new IBApi.Order
            {
                OrderId = localOrderId,
                ParentId = order.ExchangeLinkedOrderId != null ? (int)order.ExchangeLinkedOrderId : 0,
                Action = order.Side.ToString().ToUpper(),
                OrderType = ToLocalOrderType(order.Type),
                LmtPrice = order.IsLimit ? (double)order.LimitPrice : 0,
                AuxPrice = order.IsStop ? (double)order.StopPrice : 0,
                TotalQuantity = (double)order.Quantity,
                Tif = order.TIF.ToString().ToUpper(),
                GoodTillDate = order.TIF == Expiration.GTD && order.ExpirationDate.HasValue ? order.ExpirationDate.Value.ToString("yyyyMMdd  HH:mm:ss") : "",
                OutsideRth = true
            };
            if (!string.IsNullOrEmpty(order.AccountId))
            {
                localOrder.Account = order.AccountId;
            }
            else if (!string.IsNullOrEmpty(order.Profile))
            {
                localOrder.FaProfile = order.Profile;
            }
            else if (!string.IsNullOrEmpty(order.Group))
            {
                // The group is looked up by name among the advisor groups loaded by
                // InitializerBrokerData, and its default method is copied onto the order.
                var group = InitializerBrokerData.Instance.IBGroups.Group.FirstOrDefault(x => x.name == order.Group);
                localOrder.FaGroup = order.Group;
                localOrder.FaMethod = group.defaultMethod;

                // With the PctChange method, the quantity is sent as the allocation percentage and
                // the total quantity is set to 0.
                if (group.defaultMethod == "PctChange")
                {
                    localOrder.FaPercentage = order.Quantity.ToString();
                    localOrder.TotalQuantity = 0;
                }
            }

            if (order.Type == OrderType.MOO)
            {
                // OPG overrides whatever time in force was set above, so the order runs at the
                // market open.
                localOrder.Tif = "OPG";
            }

            return localOrder;
        }

        /// <summary>
        /// Runs only after a successful connect, storing the IP and port that Credentials will load
        /// next time.
        /// </summary>
        protected virtual void SaveCredentials()
        {
            IBSettings.Default.IP = _credentials.IP;
            IBSettings.Default.Port = _credentials.Port;
            IBSettings.Default.Save();
        }
        #endregion
    }
}
