/*
 * Connects to FXCM through the fxcore2 session and serves as both a quote and history feed and a
 * trading broker. Login creates the shared session, registers this object as its status and
 * response listener, and waits for the status code that onSessionStatusChanged stores; that code
 * drives Status, IsConnected and every later request. Offer responses become quotes for symbols
 * counted in _subscriptions. History requests are kept by request ID and paged backwards until
 * done, then compressed, trimmed and handed to their callbacks. Orders are built as value maps,
 * tracked in several dictionaries keyed by request, custom and exchange IDs, and updated from
 * Orders table rows into order statuses and positions.
 */
using System;
using fxcore2;
using System.Threading;
using CommonObjects;
using Telerik.WinControls;
using System.IO;
using M4.Trading;
using System.Windows.Forms;
using M4.Common;
using M4.Data_Feed.GainCapital;
using SuperSocket.ClientEngine;
using System.Drawing;
using System.Threading.Tasks;
using M4.Trading.FXCMTrading;
using M4.Trading.FXCMTrading.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Xml.Linq;
using System.Resources;
using M4.Properties;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using DateTime = System.DateTime;
using Exception = System.Exception;
using Timer = System.Timers.Timer;

namespace M4
{
    /// <summary>
    /// Класс фида FXCM
    /// </summary>
    public partial class FXCMDataFeed : IDataFeed, ILevel1Provider, IHistoryProvider, IO2GSessionStatus, IO2GResponseListener, ITradingBroker, IDisposable, IO2GTableListener
    {
        /// <summary>
        /// Адрес сервера FXCM
        /// </summary>
        private static readonly string _connectionUrl = FXCMSettings.Default.HostsUrl;

        /// <summary>
        /// Менеджер таблиц FXCM
        /// </summary>
        private O2GTableManager _tableManager;

        /// <summary>
        /// Сессия для взаимодействия с FXCM
        /// </summary>
        private static O2GSession _session;

        /// <summary>
        /// Идентификатор последнего локального запроса истории
        /// </summary>
        private int lastLocalId = 0;

        /// <summary>
        /// Ссылка на главную форму
        /// </summary>
        private readonly frmMain _frmMain;

        /// <summary>
        /// Ссылка на текущий экземпляр фида
        /// </summary>
        private static FXCMDataFeed _instance;

        /// <summary>
        /// Флаг наличия ошибки при попытке авторизации
        /// </summary>
        private bool _loginError = false;

        /// <summary>
        /// The first read creates the feed and later reads return that same object; the session
        /// field is static, so any derived instance shares it as well.
        /// </summary>
        public static FXCMDataFeed Instance =>
            _instance ?? (_instance = new FXCMDataFeed());

        #region Session Data

        /// <summary>
        /// Имя пользователя
        /// </summary>
        private string _userId = "";

        /// <summary>
        /// Пароль пользователя
        /// </summary>
        private string _password = "";

        /// <summary>
        /// Тип подключения (Demo или Real)
        /// </summary>
        private readonly string _connectionType = "Demo";

        /// <summary>
        /// Идентификатор сессии
        /// </summary>
        private readonly string _sessionId = "";

        /// <summary>
        /// Пин-код
        /// </summary>
        private readonly string _pin = "";

        /// <summary>
        /// Количество попыток переподключения
        /// </summary>
        private int reconectFailed;

        /// <summary>
        /// Список дополнительных полей, которые возвращает FXCM
        /// </summary>
        private List<string> _additionalFields = new List<string>
        {
            "BuyInterest",
            "SellInterest",
            "ContractMultiplier",
            "PointSize"
        };

        /// <summary>
        /// Ссылка для регистрации аккаунта
        /// </summary>
        public virtual string SignUpUrl { get; set; } = "";

        #endregion

        #region Subscriptions

        /// <summary>
        /// Запросы истории (по идентификатору запроса)
        /// </summary>
        private Dictionary<string, FXCMHistoryRequest> _historyRequests = new Dictionary<string, FXCMHistoryRequest>();

        /// <summary>
        /// Потокобезопасный словарь текущих подписок на котировки.
        /// </summary>
        private ConcurrentDictionary<string, SubscriptionInfo> _subscriptions = new ConcurrentDictionary<string, SubscriptionInfo>();

        #endregion

        #region Events

        /// <summary>
        /// Событие, запускаемое при изменении статуса соединения с сервером FXCM.
        /// </summary>
        public event Action<string, bool> OnConnectionChanged;

        /// <summary>
        /// Событие получения новой котировки.
        /// </summary>
        public event NewQuoteDelegate NewQuote;
        #endregion

        private EventWaitHandle mSyncResponseEvent = new EventWaitHandle(false, EventResetMode.AutoReset);

        /// <summary>
        /// Список всех счетов, в котором ключом является его ID.
        /// </summary>
        private Dictionary<string, AccountInfo> _accounts = new Dictionary<string, AccountInfo>();

        /// <summary>
        /// Список всех позиций, в котором ключом является PositionId.
        /// </summary>
        private Dictionary<string, PositionInfo> _positions = new Dictionary<string, PositionInfo>();

        /// <summary>
        /// Список всех ордеров, в котором ключом является идентификатор запроса.
        /// </summary>
        private Dictionary<string, OrderInfo> _ordersRequest = new Dictionary<string, OrderInfo>();

        /// <summary>
        /// Список всех ордеров, в котором ключом является идентификатор ордера.
        /// </summary>
        private Dictionary<string, OrderInfo> _orders = new Dictionary<string, OrderInfo>();

        /// <summary>
        /// Keyed by exchange order ID and filled by CancelOrder before the delete request goes out,
        /// so OnOrderResponse can still find the OrderInfo when the row's final update arrives.
        /// </summary>
        private Dictionary<string, OrderInfo> _ordersDeleted = new Dictionary<string, OrderInfo>();

        /// <summary>
        /// Список всех ордеров, в котором ключом является пользовательский идентификатор ордера.
        /// </summary>
        private ConcurrentDictionary<string, OrderInfo> _ordersCustomId = new ConcurrentDictionary<string, OrderInfo>();

        /// <summary>
        /// Список инструментов ордеров, в котором ключом является пользовательский идентификатор ордера.
        /// </summary>
        private ConcurrentDictionary<string, OfferData> _offers = new ConcurrentDictionary<string, OfferData>();

        /// <summary>
        /// Список статусов всех ордеров, в котором ключом является идентификатор запроса.
        /// </summary>
        private Dictionary<string, List<string>> _ordersStatus = new Dictionary<string, List<string>>();

        /// <summary>
        /// Информация о текущем счете.
        /// </summary>
        private AccountInfo _currentAccount;

        /// <summary>
        /// Объект lock для работы со списком счетов.
        /// </summary>
        private readonly object _accLocker = new object();

        /// <summary>
        /// Объект lock для работы со списком позиций.
        /// </summary>
        private readonly object _posLocker = new object();

        /// <summary>
        /// Объект lock для работы со списком ордеров.
        /// </summary>
        private readonly object _orderLocker = new object();

        /// <summary>
        /// Список идентификаторов ордеров.
        /// </summary>
        private List<string> _ordersId = new List<string>();

        /// <summary>
        /// Учетные данные
        /// </summary>
        private FXCMLoginCredentials _credentials;

        /// <summary>
        /// Статус сессии
        /// </summary>
        private O2GSessionStatusCode _sessionStatusCode = O2GSessionStatusCode.Unknown;

        /// <summary>
        /// Последовательность для генерации номеров идентификаторов ордеров.
        /// </summary>
        private int _nextOrderId = 0;

        /// <summary>
        /// Идентификатор ордера.
        /// </summary>
        private int _orderId = 0;

        /// <summary>
        /// The virtual FeedKey and Credentials are read here, so overrides in a derived class run
        /// before that class's own constructor body; with the base key "FXCM" the control gets
        /// "fxcm".
        /// </summary>
        protected FXCMDataFeed()
        {
            LoginControl = new CredentialsLoginControl(Credentials, FeedKey.Replace(" ", "").ToLower());
        }

        public virtual int Order => 80;

        public bool CanBeSelected { get; set; }

        public virtual Image MiniLogo
        {
            get
            {
                return Resources.fxcm;
            }
        }

        public UserControl LoginControl { get; }

        public virtual string FeedKey => "FXCM";

        /// <summary>
        /// Maps the stored session code onto the feed status; Unknown, the code before any login
        /// and after StopData, leaves NotConnected.
        /// </summary>
        public FeedStatus Status
        {
            get
            {
                var status = FeedStatus.NotConnected;

                // Any code not listed in the switch throws ArgumentOutOfRangeException, so a new
                // session code must be added here and in IsConnected.
                switch (FXStatus)
                {
                    case O2GSessionStatusCode.Disconnected:
                    case O2GSessionStatusCode.Disconnecting:
                    case O2GSessionStatusCode.SessionLost:
                        status = FeedStatus.Disconnected;
                        break;
                    case O2GSessionStatusCode.Connecting:
                    case O2GSessionStatusCode.Reconnecting:
                    case O2GSessionStatusCode.PriceSessionReconnecting:
                        status = FeedStatus.Connecting;
                        break;
                    case O2GSessionStatusCode.TradingSessionRequested:
                    case O2GSessionStatusCode.Connected:
                        status = FeedStatus.Connected;
                        break;
                    case O2GSessionStatusCode.Unknown:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                return status;
            }
        }

        public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;
        /// <summary>
        /// Only NotConnected counts as logged out, so a feed whose session is lost or reconnecting
        /// still reports LoggedIn as true.
        /// </summary>
        public bool LoggedIn => Status != FeedStatus.NotConnected;
        public bool Disposed { get; set; }

        /// <summary>
        /// Выполняет подключение к FXCM
        /// </summary>
        /// <param name="onLogined">Коллбэк</param>
        /// <returns></returns>
        public Task Login(Action<string> onLogined)
        {
            // Check whether this DataManager works with CredentialsLoginControl
            if (!(LoginControl is CredentialsLoginControl))
            {
                // Listeners hear of the failed attempt before the exception leaves the method.
                OnConnectionChanged?.Invoke(FeedKey, false);
                throw new ArgumentException("Wrong loginControl for this DataManager");
            }

            // Any earlier session is logged out and disposed first, so a repeated Login never
            // leaves two sessions subscribed to this listener; StopData also sets Disposed, which
            // SaveCredentials clears once the new login succeeds.
            StopData();

            var credentials = Credentials as FXCMLoginCredentials;

            _userId = credentials.Login;
            _password = credentials.Password;

            // Cleared so that a failure flag left by an earlier attempt cannot end the wait in
            // LoginInternal at once.
            _loginError = false;

            return LoginInternal(onLogined);
        }

        /// <summary>
        /// Opens a new session, logs in and waits until it is connected or the login failed. Once
        /// connected, the Orders table reports its rows to this feed and the credentials are saved.
        /// onLogined gets an empty string on success, the error text otherwise.
        /// </summary>
        private async Task LoginInternal(Action<string> onLogined)
        {
            // Status and response listeners are attached before login is called, so the status
            // changes raised during login reach onSessionStatusChanged.
            _session = O2GTransport.createSession();
            _session.subscribeSessionStatus(this);
            _session.subscribeResponse(this);
            _session.login(_userId, _password, _connectionUrl, _connectionType);

            // Polls until onLoginFailed raises _loginError or onSessionStatusChanged stores
            // Connected or TradingSessionRequested, giving up after the timeout of 40 passed to
            // WaitForResponse.
            await DataManager.WaitForResponse(40, () => _loginError || IsConnected);

            // Reached on a failed login and on a timeout alike; the session created above is left
            // in place and the callback gets the error text.
            if (!IsConnected)
            {
                NotifyConnectionStatus("Invalid login credentials.");
                onLogined("Data feed authentication failed!\n\rYou must sign up for a data feed account.");
                return;
            }

            // The table manager is read only after the session is connected; Insert, Update and
            // Delete on the Orders table are routed to onAdded, onChanged and onDeleted, which all
            // feed OnOrderResponse.
            _tableManager = _session.getTableManager();
            var ordersTable = _tableManager.getTable(O2GTableType.Orders);
            ordersTable.subscribeUpdate(O2GTableUpdateType.Insert, this);
            ordersTable.subscribeUpdate(O2GTableUpdateType.Update, this);
            ordersTable.subscribeUpdate(O2GTableUpdateType.Delete, this);
            // Only the account chosen by GetAccount is recorded in _accounts and announced through
            // AccountUpdated; CurrentAccount is not set here.
            var accountRow = GetAccount(_tableManager);
            if (accountRow != null)
                OnAccountUpdated(new AccountInfo(accountRow.AccountID));

            // Credentials are saved only after a successful connection, and SaveCredentials also
            // marks the feed as no longer disposed.
            SaveCredentials();
            NotifyConnectionStatus();
            onLogined(string.Empty);
        }

        /// <summary>
        /// Останавливает работу фида и закрывает сессию
        /// </summary>
        public void StopData()
        {
            try
            {
                // A session is closed only if it has reported a status; a feed still at Unknown
                // skips this block and just raises the disconnected event.
                if (Status != FeedStatus.NotConnected && _session != null)
                {
                    _session.logout();
                    _session.unsubscribeSessionStatus(this);
                    _session.unsubscribeResponse(this);
                    _session.Dispose();
                    _session = null;
                    // The logout is reported after the status is unsubscribed: a feed stopped is
                    // not logged in (NotConnected), as before its first login.
                    _sessionStatusCode = O2GSessionStatusCode.Unknown;
                }

                // Marks the feed stopped; SaveCredentials sets this back to false after the next
                // successful login.
                Disposed = true;

                // Raised even when there was no session to close, so listeners always see a
                // disconnected state after StopData.
                OnConnectionChanged?.Invoke(FeedKey, false);
            }
            catch (Exception ex)
            {
                // Errors are written to the console and not rethrown, so Disconnect and Dispose
                // still go on to their later steps.
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Получает историю по символу, который запрашивает фид
        /// </summary>
        /// <param name="feedKey">Ключ фида</param>
        /// <param name="symbol">Символ</param>
        /// <param name="periodicity">Периодичность</param>
        /// <param name="interval">Интервал</param>
        /// <param name="barsCount">Количество баров</param>
        /// <param name="onCompleted">Коллбэк</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="cancellationToken"></param>
        public void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval,
            int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // A localId of -1 marks callback requests; the timeout lookup in the awaitable
            // overload only searches for IDs counted from 0, so these requests are never removed
            // by it.
            GetHistoryAsync(-1, symbol, periodicity, interval, barsCount, onCompleted, startTime,
            endTime, default(CancellationToken));
        }

        /// <summary>
        /// Создаёт асинхронный запрос на получения истории
        /// </summary>
        /// <param name="localId"></param>
        /// <param name="symbol">Символ</param>
        /// <param name="periodicity">Периодичность</param>
        /// <param name="interval">Интервал</param>
        /// <param name="barsCount">Количество баров</param>
        /// <param name="onCompleted">Коллбэк</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="cancellationToken"></param>
        private void GetHistoryAsync(int localId, string symbol, ManagerPeriodicity periodicity, int interval,
                          int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null,
                          CancellationToken cancellationToken = default(CancellationToken))
        {
            // While disconnected or after a lost session the status is replayed, which raises
            // OnConnectionChanged with false; onCompleted is never called, so an awaiting caller
            // ends on its timeout.
            if (FXStatus == O2GSessionStatusCode.Disconnected || FXStatus == O2GSessionStatusCode.SessionLost)
            {
                onSessionStatusChanged(FXStatus);
                return;
            }

            // Connecting, reconnecting, TradingSessionRequested and Unknown also return without
            // sending anything or calling onCompleted.
            if (FXStatus != O2GSessionStatusCode.Connected)
                return;

            // The end defaults to the current local time when no endTime is given.
            var end = endTime ?? DateTime.Now;
            DateTime start;

            // An explicit start wins; for seconds it reaches back barsCount × interval seconds,
            // for example 500 bars of 5 seconds give a start 2500 seconds before end; every other
            // case reaches back ten years from now and relies on paging and the MaxBars trim.
            if (startTime != null)
                start = startTime.Value;

            else if (periodicity == ManagerPeriodicity.Secondly)
                start = end.AddSeconds(-1 * barsCount * interval);

            else
                start = DateTime.Now.AddYears(-10);

            var timeframe = new TimeFrame(interval, periodicity);

            FXCMHistoryRequest request = new FXCMHistoryRequest(symbol, start, end, timeframe,
                onCompleted, barsCount, localId);

            request.CancellationToken = cancellationToken;

            // Init is called with the session before RequestID is used as the dictionary key and
            // before Send.
            request.Init(_session);

            // The request is registered before Send so that a response arriving on the listener
            // thread finds it in OnHistoryResponse.
            lock(_historyRequests)
                _historyRequests.Add(request.RequestID, request);

            request.Send();
        }

        /// <summary>
        /// Создаёт асинхронный запрос на получения истории
        /// </summary>
        /// <param name="feedKey">Ключ фида</param>
        /// <param name="symbol">Символ</param>
        /// <param name="periodicity">Периодичность</param>
        /// <param name="interval">Интервал</param>
        /// <param name="barsCount">Количество баров</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="timeout"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount,
            DateTime? startTime = null, DateTime? endTime = null, int timeout = 40, CancellationToken cancellationToken = default(CancellationToken))
        {
            HistoryRequestAnswer result = null;
            // Each call takes the next local ID starting at 0, which the timeout branch uses to
            // find this call's request.
            var localId = lastLocalId++;
            // The callback only stores the answer; the wait below watches that captured variable.
            GetHistoryAsync(localId, symbol, periodicity, interval, barsCount, (answer) =>
            {
                result = answer;
            }, startTime, endTime, cancellationToken);

            // Polls until the callback has stored an answer or the timeout passes.
            await
                DataManager.WaitForResponse(timeout, () =>
                {
                    return result != null;
                });

            // On a timeout the pending request is removed, so later pages for it are ignored by
            // OnHistoryResponse, and the raw, uncompressed bars gathered so far are returned with
            // the "Timed out" error.
            if (result == null)
            {
                result = HistoryRequestAnswer.GetErrorItem("Timed out", null);

                lock (_historyRequests)
                {
                    var pair = _historyRequests.FirstOrDefault(r => r.Value.LocalId == localId);

                    if (pair.Key != null)
                    {
                        _historyRequests.Remove(pair.Key);

                        result.Data = pair.Value.Data;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Создаёт асинхронный запрос на получения истории
        /// </summary>
        /// <param name="feedKey">Ключ фида</param>
        /// <param name="symbol">Символ</param>
        /// <param name="periodicity">Периодичность</param>
        /// <param name="interval">Интервал</param>
        /// <param name="endTime">Время последней свечи</param>
        /// <param name="barsCount">Количество баров</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity,
            int interval, DateTime endTime, int barsCount, CancellationToken cancellationToken = default(CancellationToken))
        {
            // With no start time the start follows the periodicity rule in the private
            // GetHistoryAsync.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, null, endTime, 40, cancellationToken);
        }

        /// <summary>
        /// Создаёт асинхронный запрос на получения истории
        /// </summary>
        /// <param name="feedKey">Ключ фида</param>
        /// <param name="symbol">Символ</param>
        /// <param name="periodicity">Периодичность</param>
        /// <param name="interval">Интервал</param>
        /// <param name="barsCount">Количество баров</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity,
            int interval, int barsCount, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Neither bound is given, so the end is the current time and the start follows the
            // periodicity rule.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, null, null, 40, cancellationToken);
        }

        /// <summary>
        /// Создаёт асинхронный запрос на получения истории
        /// </summary>
        /// <param name="feedKey">Ключ фида</param>
        /// <param name="symbol">Символ</param>
        /// <param name="periodicity">Периодичность</param>
        /// <param name="interval">Интервал</param>
        /// <param name="startTime">Время первой свечи</param>
        /// <param name="endTime">Время последней свечи</param>
        /// <param name="timeout">Время ожидания ответа (в секундах)</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity,
            int interval, DateTime startTime, DateTime endTime, int timeout = 40, CancellationToken cancellationToken = default(CancellationToken))
        {
            // A bar count of 0 keeps MaxBars at or below 10, so SendHistoryResponse returns every
            // bar in the range without trimming.
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, 0, startTime, endTime, timeout, cancellationToken);
        }

        /// <summary>
        /// Получает список дополнительных полей, возвращаемых фидом
        /// </summary>
        public List<string> AdditionalFields => _additionalFields;

        /// <summary>
        /// Возвращает все подписки м значениями
        /// </summary>
        /// <returns></returns>
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            // Returns the dictionary's Values collection; callers get the SubscriptionInfo objects
            // that PrintOffers updates.
            return _subscriptions.Values;
        }

        /// <summary>
        /// Создаёт подписку на символ котировку по нему
        /// </summary>
        /// <param name="symbol"></param>
        public void Subscribe(string symbol)
        {
            // The lock makes the check and the counter change one step together with UnSubscribe
            // and PrintOffers, which take the same lock.
            lock (_subscriptions)
            {
                if (_subscriptions.ContainsKey(symbol))
                {
                    _subscriptions[symbol].NumberOfSubscribers++;
                }
                else
                {
                    _subscriptions.TryAdd(symbol, new SubscriptionInfo(symbol, 1));
                }
            }

            // No request is sent for the symbol; quotes arrive through offer updates filtered by
            // this dictionary, and a subscription made while disconnected only replays the
            // disconnected status.
            if (FXStatus == O2GSessionStatusCode.Disconnected || FXStatus == O2GSessionStatusCode.SessionLost)
            {
                onSessionStatusChanged(FXStatus);
            }
        }

        /// <summary>
        /// Удаляет подписку на символ котировку по нему
        /// </summary>
        /// <param name="symbol"></param>
        public void UnSubscribe(string symbol)
        {
            lock (_subscriptions)
            {
                if (_subscriptions.ContainsKey(symbol))
                {
                    // Each Subscribe raises the count by one; at zero the entry is dropped so
                    // PrintOffers stops emitting quotes, and an UnSubscribe for an unknown symbol
                    // does nothing.
                    _subscriptions[symbol].NumberOfSubscribers--;
                    if (_subscriptions[symbol].NumberOfSubscribers < 1)
                    {
                        _subscriptions.TryRemove(symbol, out _);
                    }
                }
            }
        }

        /// <summary>
        /// Уведомляет о смене статуса подключения
        /// </summary>
        /// <param name="message"></param>
        private void NotifyConnectionStatus(string message = null)
        {
            // Raises both the feed event, keyed by FeedKey, and the broker event, which also
            // carries the message.
            OnConnectionChanged?.Invoke(FeedKey, IsConnected);
            ConnectionChanged?.Invoke(this, message, IsConnected);
        }

        /// <summary>
        /// Обрабатывает таблицу предложений и рассылает котировки по подпискам
        /// </summary>
        /// <param name="response"></param>
        private void PrintOffers(O2GResponse response)
        {
            // Without a reader factory the response is dropped and no quotes are raised.
            var factory = _session.getResponseReaderFactory();
            if (null != factory)
            {
                var reader = factory.createOffersTableReader(response);
                for (var i = 0; i < reader.Count; i++)
                {
                    var offer = reader.getRow(i);
                    int vol = 0;

                    bool containsKey;

                    lock (_subscriptions)
                    {
                        // Only instruments with at least one subscriber produce quotes.
                        containsKey = _subscriptions.ContainsKey(offer.Instrument) && _subscriptions[offer.Instrument].NumberOfSubscribers > 0;

                        // Volume is the change since the last quote: the first quote after
                        // subscribing records the baseline and reports 0; a baseline of 1200
                        // followed by 1250 reports 50.
                        if (containsKey && offer.isVolumeValid)
                        {
                            if (_subscriptions[offer.Instrument].LastQuoteVolume.HasValue)
                                vol = offer.Volume - (int)_subscriptions[offer.Instrument].LastQuoteVolume.Value;

                            _subscriptions[offer.Instrument].LastQuoteVolume = (uint)offer.Volume;
                        }
                    }

                    if (containsKey)
                    {
                        // The offer time is rebuilt as UTC to the second, dropping milliseconds,
                        // and then converted to local time by GetCorrectDate.
                        var time = new DateTime(offer.Time.Year, offer.Time.Month, offer.Time.Day,
                                  offer.Time.Hour, offer.Time.Minute, offer.Time.Second, DateTimeKind.Utc);

                        // The price is the bid/ask midpoint, so bid 1.1000 and ask 1.1002 give
                        // 1.1001; sizes are 1 and the extra values use the same names as
                        // _additionalFields.
                        var quote = new WrappedQuote(offer.Instrument, (offer.Bid + offer.Ask) / 2, vol,
                            GetCorrectDate(time), offer.Ask, 1, offer.Bid, 1,
                            new Dictionary<string, decimal>
                            {
                                {"BuyInterest", (decimal)offer.BuyInterest},
                                {"SellInterest", (decimal)offer.SellInterest},
                                {"ContractMultiplier", (decimal)offer.ContractMultiplier},
                                {"PointSize", (decimal)offer.PointSize},
                            },
                            false
                            );

                        // Raised outside the subscriptions lock, so handlers do not hold it.
                        NewQuote?.Invoke(FeedKey, quote);
                    }
                }

            }
        }

        /// <summary>
        /// Читает строки сделок из ответа
        /// </summary>
        /// <param name="response"></param>
        private void PrintTrades(O2GResponse response)
        {
            O2GResponseReaderFactory factory = _session.getResponseReaderFactory();
            if ((factory != null) && (response != null))
            {
                O2GTablesUpdatesReader reader = factory.createTablesUpdatesReader(response);
                for (int i = 0; i < reader.Count; i++)
                {
                    reader.getTradeRow(i);
                }
            }
        }


        /// <summary>
        /// Метод, вызываемый после запроса истории
        /// </summary>
        /// <param name="requestId">Идентификатор запроса</param>
        /// <param name="response">Ответ</param>
        private void OnHistoryResponse(string requestId, O2GResponse response)
        {
            FXCMHistoryRequest req;
            // Requests already answered or removed after a timeout are no longer in the
            // dictionary, so their late pages are ignored.
            if (!_historyRequests.TryGetValue(requestId, out req))
                return;

            var factory = _session.getResponseReaderFactory();

            if (factory == null) return;

            List<BarData> data = new List<BarData>();

            var reader = factory.createMarketDataSnapshotReader(response);

            for (int i = 0; i < reader.Count; i++)
            {
                // A cancelled request stops reading mid-page; the check below then skips merging
                // and SendHistoryResponse reports the cancellation.
                if (req.CancellationToken.IsCancellationRequested)
                    break;

                // Snapshot dates are marked UTC so GetCorrectDate converts them to local time.
                var dt = DateTime.SpecifyKind(reader.getDate(i), DateTimeKind.Utc);

                var correctDate = GetCorrectDate(dt);
                double close = reader.getBidClose(i);
                int volume = reader.getVolume(i);

                // Second bars are built from the bid close alone, all other periodicities from bid
                // open, high, low and close.
                var bar =
                    req.Periodicity == ManagerPeriodicity.Secondly ?
                        BarFactory.Create(correctDate, close, volume, null) :
                        BarFactory.Create(correctDate
                            , reader.getBidOpen(i)
                            , reader.getBidHigh(i)
                            , reader.getBidLow(i)
                            , close
                            , volume
                            , null);
                data.Add(bar);
            }

            if (!req.CancellationToken.IsCancellationRequested && data.Count > 0)
            {
                // Holds the earliest bar time of this page; only a page that reaches before
                // req.End is prepended and moves End back, so a page with no older bars ends the
                // paging instead of repeating it.
                var maxTime = data.Min(b => b.TradeDate);
                if (maxTime < req.End)
                {
                    // Pages arrive newest first, so each older page goes to the front; for example
                    // End 12:00 and a page from 10:00 to 12:00 prepend those bars and set End to
                    // 10:00 before the next Send.
                    req.Data.InsertRange(0, data);
                    req.End = maxTime;

                    if (req.HasMore)
                    {
                        req.Send();
                        return;
                    }
                }
            }

            // Reached when the request is cancelled, the page is empty, no older bars came back,
            // or HasMore is false.
            SendHistoryResponse(req);
        }

        /// <summary>
        /// Finishes a history request: adjusts weekly dates, compresses, trims to MaxBars, calls
        /// the callback and then removes the request; onRequestFailed uses it with the error text.
        /// </summary>
        private void SendHistoryResponse(FXCMHistoryRequest req, string error = null)
        {
            if (!req.CancellationToken.IsCancellationRequested)
            {
                List<BarData> data;
                if (req.Periodicity == ManagerPeriodicity.Weekly)
                {
                    // Weekly bars are moved seven days forward and rounded to the weekly boundary
                    // before compression.
                    for (int i = 0; i < req.Data.Count; i++)
                        req.Data[i].TradeDate = HistoricalHelper.RoundTime(req.Data[i].TradeDate.AddDays(7), ManagerPeriodicity.Weekly);
                }

                // Raw bars are combined into bars of the requested interval, such as 5-minute bars
                // from 1-minute data.
                data = HistoricalHelper.CompressBars(req.Data, req.Interval, req.Periodicity);

                // Keeps only the newest MaxBars bars: 1500 bars with MaxBars 1000 drop the first
                // 500; a MaxBars of 10 or less, including the 0 from the range overload, keeps
                // everything.
                if (req.MaxBars > 10 && data.Count > req.MaxBars)
                {
                    data.RemoveRange(0, data.Count - req.MaxBars);
                }
     
                req.Callback(new HistoryRequestAnswer(data, error));
            }
            else
                req.Callback(new HistoryRequestAnswer(null, "Task is Cancelled"));

            // The request is removed after the callback, under the same lock used when it was
            // added.
            lock (_historyRequests)
                _historyRequests.Remove(req.RequestID);
        }

        private bool IsDatesEquals(DateTime currentDate, DateTime previewDate)
        {
            return (currentDate.Date == previewDate.Date &&
                currentDate.Hour == previewDate.Hour &&
                currentDate.Minute == previewDate.Minute &&
                currentDate.Second == previewDate.Second);
        }

        /// <summary>
        /// Конвертирует дату в нужную для терминала
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private DateTime GetCorrectDate(DateTime date)
        {
            // ConvertTimeFromUtc throws for a Local kind, so such dates are returned unchanged;
            // Utc and Unspecified dates are converted from UTC.
            if (date.Kind == DateTimeKind.Local)
                return date;

            return TimeZoneInfo.ConvertTimeFromUtc(date, TimeZoneInfo.Local);
        }

        /// <summary>
        /// Получает текущий статус сессии
        /// </summary>
        public O2GSessionStatusCode FXStatus => _sessionStatusCode;

        /// <summary>
        /// Обрабатывает смену статуса сессии
        /// </summary>
        /// <param name="code"></param>
        public void onSessionStatusChanged(O2GSessionStatusCode code)
        {
            // Stored before any event fires, so Status, IsConnected and the wait in LoginInternal
            // see the new code.
            _sessionStatusCode = code;

            if (code == O2GSessionStatusCode.Connected)
            {
                // If the login already loaded the Offers table its refresh response is published
                // at once; otherwise a refresh is requested and the answer comes back through
                // onRequestCompleted as GetOffers.
                var loginRules = _session.getLoginRules();

                if (loginRules.isTableLoadedByDefault(O2GTableType.Offers))
                {
                    var offersResponse = loginRules.getTableRefreshResponse(O2GTableType.Offers);
                    PrintOffers(offersResponse);
                }
                else
                {
                    var requestFactory = _session.getRequestFactory();
                    if (requestFactory != null)
                    {
                        var offersRequest = requestFactory.createRefreshTableRequest(O2GTableType.Offers);
                        _session.sendRequest(offersRequest);
                    }
                }

                // The reconnect counter is reset whenever the session reaches Connected.
                reconectFailed = 0;

                OnConnectionChanged?.Invoke(FeedKey, true);
            }
            else if (code == O2GSessionStatusCode.TradingSessionRequested)
            {
                if (_sessionId == "")
                {
                    Console.WriteLine("Argument for trading session ID is missing");
                    return;
                }
                _session.setTradingSession(_sessionId, _pin);
            }
            else if (code == O2GSessionStatusCode.Disconnected || code == O2GSessionStatusCode.SessionLost)
            {
                // Other codes, such as Connecting or Reconnecting, are only stored and raise no
                // event.
                OnConnectionChanged?.Invoke(FeedKey, false);
            }
        }

        public void onLoginFailed(string error)
        {
            // The flag ends the wait in LoginInternal early; the error text itself is not kept.
            _loginError = true;
            OnConnectionChanged?.Invoke(FeedKey, false);
        }

        /// <summary>
        /// Обрабатывает получение ответа на один из запросов
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="response"></param>
        public void onRequestCompleted(string requestId, O2GResponse response)
        {
            // Responses are dispatched by type; market data snapshots are history pages and are
            // matched by request ID.
            if (response.Type == O2GResponseType.GetTrades)
            {
                PrintTrades(response);
            }
            else if (response.Type == O2GResponseType.GetOffers)
            {
                PrintOffers(response);
            }
            else if (response.Type == O2GResponseType.MarketDataSnapshot)
            {
                OnHistoryResponse(requestId, response);
            }
        }

        /// <summary>
        /// Обрабатывает ошибку одного из запросов
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="error"></param>
        public void onRequestFailed(string requestId, string error)
        {
            // Only history requests are completed here: the error text is passed on together with
            // any bars gathered by earlier pages; failures of order requests raise nothing.
            FXCMHistoryRequest req;
            lock (_historyRequests)
                _historyRequests.TryGetValue(requestId, out req);

            if (req != null)
                SendHistoryResponse(req, error);
        }

        /// <summary>
        /// Обрабатывает обновление таблиц
        /// </summary>
        /// <param name="response"></param>
        public void onTablesUpdates(O2GResponse response)
        {
            // Table updates go through the same offers reader as a GetOffers response, so live
            // offer changes become quotes.
            if (response.Type == O2GResponseType.GetOffers || response.Type == O2GResponseType.TablesUpdates)
            {
                PrintOffers(response);
            }

            if (response.Type == O2GResponseType.GetTrades)
            {
                PrintTrades(response);
            }
        }

        #region ITradingBroker

        /// <summary>
        /// Implemented explicitly, so the broker name is visible only through the ITradingBroker
        /// interface.
        /// </summary>
        string ITradingBroker.BrokerName => BrokerKeys.FXCM;

        public virtual Image BrokerSmallLogo
        {
            get
            {
                return Resources.fxcm;
            }

        }

        public virtual Image BrokerLargeLogo
        {
            get
            {
                return Resources.FXCMLargeLogo;
            }

        }

        /// <summary>
        /// Активный аккаунт
        /// </summary>
        public AccountInfo CurrentAccount
        {
            get
            {
                return _currentAccount;
            }
            set
            {
                var account = value;

                // Null or the same reference is ignored; an account is accepted only if its ID is
                // already in _accounts, and the stored instance, not the one passed in, becomes
                // current.
                if (account != null && _currentAccount != account)
                {
                    if (_accounts.ContainsKey(account.Id))
                    {
                        _currentAccount = _accounts[account.Id];
                        PrimaryAccountChanged?.Invoke(this, _currentAccount);
                    }
                    else
                    {
                        NewError?.Invoke(this, $"Account \"{account.Id}\" not found.");
                    }
                }
            }
        }

        public virtual ILoginCredentials Credentials
        {
            get
            {
                // Built on first read from the saved settings, so a fresh feed starts with the
                // last successful login.
                if (_credentials == null)
                {
                    _credentials = new FXCMLoginCredentials { Login = FXCMSettings.Default.UserName, Password = FXCMSettings.Default.Password };
                }

                return _credentials;
            }
            set
            {
                // Values of any other credentials type are ignored without an error.
                if ((value is FXCMLoginCredentials) && _credentials != value)
                {
                    _credentials = value as FXCMLoginCredentials;
                }
            }
        }

        /// <summary>
        /// Является ли фид подключенным.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                var isConnected = false;

                // Only Connected and TradingSessionRequested count as connected; every other
                // listed code, including Unknown, gives false.
                switch (FXStatus)
                {
                    case O2GSessionStatusCode.TradingSessionRequested:
                    case O2GSessionStatusCode.Connected:
                        isConnected = true;
                        break;
                    case O2GSessionStatusCode.Disconnected:
                    case O2GSessionStatusCode.Connecting:
                    case O2GSessionStatusCode.Reconnecting:
                    case O2GSessionStatusCode.Disconnecting:
                    case O2GSessionStatusCode.SessionLost:
                    case O2GSessionStatusCode.PriceSessionReconnecting:
                    case O2GSessionStatusCode.Unknown:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                return isConnected;
            }
        }

        /// <summary>
        /// Минимальный размер сделки.
        /// </summary>
        public decimal MinAmount => 1;

        /// <summary>
        /// Atomic increment, so the first value is 1 and concurrent callers never get the same
        /// number until Reset sets the counter back to 0.
        /// </summary>
        public int NextOrderId => Interlocked.Increment(ref _nextOrderId);

        /// <summary>
        /// Возвращает список всех счетов, с которыми работает фид.
        /// </summary>
        public IEnumerable<AccountInfo> Accounts
        {
            get
            {
                IEnumerable<AccountInfo> result = null;

                lock (_accLocker)
                {
                    // A copy is taken under the lock so callers can enumerate without holding it.
                    result = new List<AccountInfo>(_accounts.Values);
                }

                return result;
            }
        }

        /// <summary>
        /// Возвращает список всех позиций, с которыми работает фид.
        /// </summary>
        public IEnumerable<PositionInfo> Positions
        {
            get
            {
                IEnumerable<PositionInfo> result = null;

                lock (_posLocker)
                {
                    result = new List<PositionInfo>(_positions.Values);
                }

                return result;
            }
        }

        /// <summary>
        /// Возвращает список всех ордеров, с которыми работает фид.
        /// </summary>
        public IEnumerable<OrderInfo> Orders
        {
            get
            {
                IEnumerable<OrderInfo> result = null;

                lock (_orderLocker)
                {
                    // Lists the orders placed through this feed, keyed by request ID, not those
                    // known only by exchange ID.
                    result = new List<OrderInfo>(_ordersRequest.Values);
                }

                return result;
            }
        }

        /// <summary>
        /// Событие обновления ордера.
        /// </summary>
        public event Action<ITradingBroker, OrderInfo> OrderUpdated;

        /// <summary>
        /// Событие обновления позиции.
        /// </summary>
        public event Action<ITradingBroker, PositionInfo> PositionUpdated;

        /// <summary>
        /// Событие обновления аккаунта.
        /// </summary>
        public event Action<ITradingBroker, AccountInfo> AccountUpdated;

        /// <summary>
        /// Событие изменения активного аккаунта.
        /// </summary>
        public event Action<ITradingBroker, AccountInfo> PrimaryAccountChanged;

        /// <summary>
        /// Событие изменения статуса подключения фида.
        /// </summary>
        public event Action<ITradingBroker, string, bool> ConnectionChanged;

        /// <summary>
        /// Событие возникновения ошибки.
        /// </summary>
        public event Action<ITradingBroker, string> NewError;

        /// <summary>
        /// Connect needs a callback for Login but ignores its result text.
        /// </summary>
        private void OnLoginCompleted(string error)
        {

        }

        public async void Connect()
        {
            // Starts a login with the stored credentials; the returned task is not awaited.
            Login(OnLoginCompleted);
        }

        protected virtual void SaveCredentials()
        {
            FXCMSettings.Default.UserName = _credentials.Login;
            FXCMSettings.Default.Password = _credentials.Password;
            FXCMSettings.Default.Save();
            var userNameProp = FXCMTradingBrokerSettings.Default;

            // Marks the feed as running again after the StopData call made at the start of Login.
            Disposed = false;
        }

        /// <summary>
        /// Отключает фид от торгового сервера.
        /// </summary>
        public void Disconnect()
        {
            StopData();
        }

        /// <summary>
        /// Создает массив связанных ордеров.
        /// </summary>
        /// <param name="entryOrder">Ордер на вход в рынок.</param>
        /// <param name="profitOrder">Ордер на уровень тейк-профита.</param>
        /// <param name="stopOrder">Ордер на уровень стоп-лосса.</param>
        public void PlaceBracketOrders(OrderInfo entryOrder, OrderInfo profitOrder, OrderInfo stopOrder)
        {
            // The first order becomes the parent of the CreateOTO request, and the profit and stop
            // orders are placed together under a CreateOCO child, so the argument order matters.
            PlaceOrders(AutomatedOrderType.Bracket, "CreateOTO", entryOrder, profitOrder, stopOrder);
        }

        public void PlaceOCOOrders(OrderInfo leg1Order, OrderInfo leg2Order)
        {
            // Both legs are appended directly under a CreateOCO request.
            PlaceOrders(AutomatedOrderType.OCO, "CreateOCO", leg1Order, leg2Order);
        }

        /// <summary>
        /// Размещает в системе торговый ордер.
        /// </summary>
        /// <param name="order">Ордер для размещения.</param>
        public void PlaceOrder(OrderInfo order)
        {
            PlaceOrders(AutomatedOrderType.Standard, "CreateOrder", order);
        }

        /// <summary>
        /// Размещает в системе торговые ордера.
        /// </summary>
        /// <param name="mainOrder">Основной ордер.</param>
        /// <param name="otherOrder">Связанный ордер.</param>
        /// <param name="ocoOrder">Связанный ордер.</param>
        public void PlaceOSOOrders(OrderInfo mainOrder, OrderInfo otherOrder, OrderInfo ocoOrder)
        {
            // All three orders go directly under a CreateOTO request, with no CreateOCO child.
            PlaceOrders(AutomatedOrderType.OSO, "CreateOTO", mainOrder, otherOrder, ocoOrder);
        }

        /// <summary>
        /// Изменяет параметры ордера.
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="newOrder">Ордер на изменения.</param>
        public void ModifyOrder(int orderId, OrderInfo newOrder)
        {
            #region newversion
            // The amount is the instrument's base unit size times the whole part of the quantity:
            // base unit 1000 and quantity 5.7 give 5000.
            O2GAccountRow accountRow = GetAccount(_tableManager);
            if (accountRow == null)
            {
                NewError?.Invoke(this, "No valid accounts");
                return;
            }

            O2GLoginRules loginRules = _session.getLoginRules();
            if (loginRules == null)
            {
                NewError?.Invoke(this, "Cannot get login rules");
                return;
            }

            O2GTradingSettingsProvider settingsProvider = loginRules.getTradingSettingsProvider();
            var iBaseUnitSize = settingsProvider.getBaseUnitSize(newOrder.Symbol, accountRow);
            var iAmount = iBaseUnitSize * (int)newOrder.Quantity;

            var request = ModifyOrderRequest(_session, accountRow.AccountID, newOrder, iAmount);
            // Sent on the calling thread, unlike PlaceOrders, which sends from the thread pool.
            _session.sendRequest(request);
            #endregion
        }

        /// <summary>
        /// Отменяет ордер.
        /// </summary>
        /// <param name="originalOrderId">Идентификатор ордера для отмены.</param>
        public void CancelOrder(object originalOrderId)
        {
            O2GAccountRow accountRow = GetAccount(_tableManager);
            if (accountRow == null)
            {
                NewError?.Invoke(this, "No valid accounts");
                return;
            }
            // Only orders placed through this feed and already given an exchange ID can be found;
            // an unknown ID does nothing.
            var order = _ordersRequest.FirstOrDefault(x => x.Value.ExchangeOrderId == originalOrderId);
            if (order.Value != null)
            {
                // Recorded before the delete request so the final row update can still be matched;
                // cancelling the same order twice makes Dictionary.Add throw on the existing key.
                _ordersDeleted.Add(order.Value.ExchangeOrderId.ToString(), order.Value);
                var request = RemoveOrderRequest(_session, accountRow.AccountID, order.Value.ExchangeOrderId.ToString());
                _session.sendRequest(request);
            }
        }

        #endregion

        #region IResettable

        /// <summary>
        /// Clears accounts, positions and the request-keyed orders and restarts the order counter;
        /// the other order maps keep their entries.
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
                _ordersRequest.Clear();
            }
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Disconnects first so no session callbacks arrive while the collections are cleared, then
        /// forces a garbage collection.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
            Reset();

            GC.Collect();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Выполняет обновление информации о аккаунте.
        /// </summary>
        private void OnAccountUpdated(AccountInfo acc)
        {
            lock (_accLocker)
            {
                // The indexer replaces an existing account with the same ID instead of throwing.
                _accounts[acc.Id] = acc;
            }

            AccountUpdated?.Invoke(this, acc);
        }

        private void PlaceOrders(AutomatedOrderType type, string command, params OrderInfo[] orders)
        {
            // The status history is cleared on every placement, so it only covers orders since the
            // last PlaceOrders call.
            _ordersStatus.Clear();
            O2GAccountRow accountRow = GetAccount(_tableManager);
            if (accountRow == null)
            {
                NewError?.Invoke(this, "No valid accounts");
                return;
            }

            O2GRequest request = null;
            O2GRequestFactory factory = _session.getRequestFactory();
            // This top-level map carries the command given by the caller (CreateOrder, CreateOTO
            // or CreateOCO); standard orders build their own requests and do not use it.
            O2GValueMap valuemapOCO = factory.createValueMap();
            valuemapOCO.setString(O2GRequestParamsEnum.Command, command);

            O2GValueMap child = factory.createValueMap();
            // Gathers the profit and stop legs of a bracket; no other order type uses it.
            child.setString(O2GRequestParamsEnum.Command, "CreateOCO");

            bool isFirst = false;

            if (factory == null)
            {
                NewError?.Invoke(this, "Cannot create request factory");
                return;
            }

            foreach (var order in orders)
            {
                // Uses the same account:symbol key format that OnOrderResponse uses for
                // _positions.
                order.PositionId = order.AccountId + ":" + order.Symbol;

                var offer = GetOffer(_tableManager, order.Symbol);
                // Returning here leaves earlier legs of the same call in _ordersCustomId and
                // _offers, but no request is sent.
                if (offer == null)
                {
                    NewError?.Invoke(this, $"The instrument '{order.Symbol}' is not valid");
                    return;
                }

                O2GLoginRules loginRules = _session.getLoginRules();
                if (loginRules == null)
                {
                    NewError?.Invoke(this, "Cannot get login rules");
                    return;
                }

                O2GTradingSettingsProvider settingsProvider = loginRules.getTradingSettingsProvider();
                var iBaseUnitSize = settingsProvider.getBaseUnitSize(order.Symbol, accountRow);
                // The order quantity is turned into base units: base unit 1000 and quantity 3 give
                // an amount of 3000.
                var iAmount = iBaseUnitSize * (int)order.Quantity;
                int iCondDistLimit = settingsProvider.getCondDistEntryLimit(order.Symbol);
                int iCondDistStop = settingsProvider.getCondDistEntryStop(order.Symbol);
                // The price checked is the limit price for limit orders and the stop price
                // otherwise; market orders skip the check.
                var rate = Convert.ToDouble(order.IsLimit ? order.LimitPrice : order.StopPrice);
                var sOrderType = GetEntryOrderType(order.Type, offer.PointSize, iCondDistLimit, iCondDistLimit, rate);

                // An empty type means the price check failed and NewError has already been raised.
                if (sOrderType == string.Empty)
                {
                    return;
                }
                O2GValueMap valuemap = null;

                // CreateEntryOrder reads _orderId for the CustomID, so it must be assigned before
                // any Create call; each leg gets its own number.
                _orderId = NextOrderId;

                if (order.Type == OrderType.Market)
                {
                    valuemap = CreateMarketOrder(offer, accountRow.AccountID, iAmount, order.Side, sOrderType, factory);
                    // The custom ID links the order and its base unit size to later table rows,
                    // where the fill is divided back: 5000 filled with base unit 1000 gives 5.
                    _ordersCustomId.TryAdd(_orderId.ToString(), order);
                    _offers.TryAdd(_orderId.ToString(), new OfferData(iBaseUnitSize, offer.Instrument));
                }
                else if (order.Type == OrderType.Limit)
                {
                    valuemap = CreateLimitOrder(offer, accountRow.AccountID, iAmount, order.Side, sOrderType, order, factory);
                    _ordersCustomId.TryAdd(_orderId.ToString(), order);
                    _offers.TryAdd(_orderId.ToString(), new OfferData(iBaseUnitSize, offer.Instrument));
                }
                else if (order.Type == OrderType.Stop)
                {
                    valuemap = CreateStopOrder(offer, accountRow.AccountID, iAmount, order.Side, sOrderType, order, factory);
                    _ordersCustomId.TryAdd(_orderId.ToString(), order);
                    _offers.TryAdd(_orderId.ToString(), new OfferData(iBaseUnitSize, offer.Instrument));
                }
                else if (order.Type == OrderType.StopLimit)
                {
                    valuemap = CreateStopLimitOrder(offer, accountRow.AccountID, iAmount, order.Side, sOrderType, order, factory);
                    _ordersCustomId.TryAdd(_orderId.ToString(), order);
                    _offers.TryAdd(_orderId.ToString(), new OfferData(iBaseUnitSize, offer.Instrument));
                }

                // Standard orders get their own request now, and its request ID becomes the key
                // under which AddOrders tracks the order.
                if (type == AutomatedOrderType.Standard)
                {
                    request = factory.createOrderRequest(valuemap);

                    if (request == null)
                    {
                        NewError?.Invoke(this, factory.getLastError());
                        return;
                    }

                    order.ExchangeLinkedOrderId = request.RequestID;

                    AddOrders(order);
                }
                else
                {
                    if (type == AutomatedOrderType.Bracket)
                    {
                        // The first leg goes straight under the top map; every later leg of a
                        // bracket goes into the CreateOCO child.
                        if (isFirst)
                        {
                            child.appendChild(valuemap);
                        }
                        else
                        {
                            isFirst = true;
                            valuemapOCO.appendChild(valuemap);
                        }
                    }
                    else
                    {
                        valuemapOCO.appendChild(valuemap);
                    }
                }
            }

            if (type != AutomatedOrderType.Standard)
            {
                if (type == AutomatedOrderType.Bracket)
                {
                    valuemapOCO.appendChild(child);
                }

                request = factory.createOrderRequest(valuemapOCO);

                if (request == null)
                {
                    NewError?.Invoke(this, factory.getLastError());
                    return;
                }

                // Child requests are paired with orders by position, so child x gets the request
                // ID of orders[x].
                for (int x = 0; x < request.ChildrenCount; x++)
                {
                    orders[x].ExchangeLinkedOrderId = request.getChildRequest(x).RequestID;

                    AddOrders(orders[x]);
                }
            }
            // Sent from the pool so the caller does not wait; for standard orders this is the
            // request built for the last order in the loop.
            ThreadManager.Manager.AddToPool(() =>
            {
                _session.sendRequest(request);
            });
        }

        /// <summary>
        /// Gets an account to trade on.
        /// First account of kind 32 or 36 whose margin call flag is not set.
        /// </summary>
        /// <param name="tableManager">Table manager</param>
        /// <returns>Account or null if no valid account was found</returns>
        private O2GAccountRow GetAccount(O2GTableManager tableManager)
        {
            // The loop leaves accountRow on the last row even when no account fits, so the flag
            // decides whether it is returned.
            bool bFoundAccount = false;
            O2GAccountRow accountRow = null;
            O2GAccountsTable accounts = (O2GAccountsTable)tableManager.getTable(O2GTableType.Accounts);

            for (int i = 0; i < accounts.Count; ++i)
            {
                accountRow = accounts.getRow(i);
                string sAccountKind = accountRow.AccountKind;

                // Only accounts whose kind is "32" or "36" and whose margin call flag is "N" are
                // accepted; the first such row wins.
                if (sAccountKind.Equals("32") || sAccountKind.Equals("36"))
                {
                    if (accountRow.MarginCallFlag.Equals("N"))
                    {
                        bFoundAccount = true;
                        break;
                    }
                }
            }

            if (!bFoundAccount)
            {
                return null;
            }

            return accountRow;
        }

        /// <summary>
        /// Get Offer
        /// </summary>
        /// <param name="tableManager">Table manager</param>
        /// <param name="sInstrument">Instrument</param>
        /// <returns>Offer or null if no valid offer was found</returns>
        private O2GOfferRow GetOffer(O2GTableManager tableManager, string sInstrument)
        {
            bool bFoundOffer = false;
            O2GOfferRow offerRow = null;
            O2GOffersTable offers = (O2GOffersTable)tableManager.getTable(O2GTableType.Offers);

            for (int i = 0; i < offers.Count; ++i)
            {
                offerRow = offers.getRow(i);

                // Only a row whose instrument name matches exactly and whose subscription status
                // is "T" is returned; otherwise null.
                if (offerRow.Instrument.Equals(sInstrument) && offerRow.SubscriptionStatus.Equals("T"))
                {
                    bFoundOffer = true;
                    break;
                }
            }

            if (!bFoundOffer)
            {
                return null;
            }

            return offerRow;
        }

        private string GetEntryOrderType(OrderType type, double dPointSize, int iCondDistLimit, int iCondDistStop, double rate)
        {
            if (type != OrderType.Market)
            {
                // The price is turned into points by dividing by the point size and rounding; a
                // value of zero or more is checked against iCondDistStop and a negative one
                // against iCondDistLimit.
                int iRate = (int)(Math.Round(rate / dPointSize));
                if (iRate >= 0)
                {
                    if (iRate <= iCondDistStop)
                    {
                        NewError?.Invoke(this, "Price is too close to market.");
                        return string.Empty;
                    }
                }
                else
                {
                    if (-iRate <= iCondDistLimit)
                    {
                        NewError?.Invoke(this, "Price is too close to market.");
                        return string.Empty;
                    }
                }
            }

            // Limit and stop-limit orders map to "LE", stop orders to "SE", and market orders to
            // "OM".
            if (type == OrderType.Limit || type == OrderType.StopLimit)
            {
                return "LE";
            }
            else if (type == OrderType.Stop)
            {
                return "SE";
            }

            return "OM";
        }

        /// <summary>
        ///  Creates a market, limit, or stop entry order. Amount is always defined in base units. The order is used to open position.
        /// </summary>
        /// <param name="offer">Trading instrument offer row</param>
        /// <param name="sAccountID">valid account ID</param>
        /// <param name="iAmount">order amount in base units</param>
        /// <param name="sBuySell">buy or sell order type</param>
        /// <param name="sOrderType">possible values: "OM", "LE", "SE"</param>
        /// <param name="requestFactory">request factory </param>
        /// <returns>returns value map with order parameters</returns>
        private O2GValueMap CreateEntryOrder(O2GOfferRow offer, string sAccountID, int iAmount,
            OrderSide sBuySell, string sOrderType, O2GRequestFactory requestFactory)
        {
            // Fields shared by every entry order; side becomes "B" or "S" and the CustomID comes
            // from _orderId, which PlaceOrders sets just before.
            O2GValueMap valuemap = requestFactory.createValueMap();
            valuemap.setString(O2GRequestParamsEnum.Command, "CreateOrder");
            valuemap.setString(O2GRequestParamsEnum.OrderType, sOrderType);
            valuemap.setString(O2GRequestParamsEnum.AccountID, sAccountID);
            valuemap.setString(O2GRequestParamsEnum.OfferID, offer.OfferID);
            valuemap.setString(O2GRequestParamsEnum.BuySell, sBuySell == OrderSide.Buy ? "B" : "S");
            valuemap.setInt(O2GRequestParamsEnum.Amount, iAmount);
            valuemap.setString(O2GRequestParamsEnum.CustomID, _orderId.ToString());

            return valuemap; ;
        }

        private O2GValueMap CreateMarketOrder(O2GOfferRow offer, string sAccountID, int iAmount,
            OrderSide sBuySell, string sOrderType, O2GRequestFactory requestFactory)
        {
            return CreateEntryOrder(offer, sAccountID, iAmount, sBuySell, sOrderType, requestFactory);
        }

        private O2GValueMap CreateStopOrder(O2GOfferRow offer, string sAccountID, int iAmount,
            OrderSide sBuySell, string sOrderType, OrderInfo order, O2GRequestFactory requestFactory)
        {
            var valuemap = CreateEntryOrder(offer, sAccountID, iAmount, sBuySell, sOrderType, requestFactory);
            // Stop orders carry the stop price as their rate.
            valuemap.setDouble(O2GRequestParamsEnum.Rate, Convert.ToDouble(order.StopPrice));

            return valuemap; ;
        }

        private O2GValueMap CreateLimitOrder(O2GOfferRow offer, string sAccountID,
                                     int iAmount, OrderSide sBuySell,
                                                  string sOrderType, OrderInfo order, O2GRequestFactory requestFactory)
        {
            var valuemap = CreateEntryOrder(offer, sAccountID, iAmount, sBuySell, sOrderType, requestFactory);
            // Limit orders carry the limit price as their rate.
            valuemap.setDouble(O2GRequestParamsEnum.Rate, Convert.ToDouble(order.LimitPrice));

            return valuemap;
        }

        /// <summary>
        /// Create stop limit order
        /// </summary>
        /// <param name="offer">offer instrument</param>
        /// <param name="sAccountID">AccountID</param>
        /// <param name="iAmount">Amount</param>
        /// <param name="sBuySell">buy or sell order type</param>
        /// <param name="sOrderType">order type</param>
        /// <param name="order"></param>
        /// <param name="requestFactory"></param>
        /// <returns></returns>
        private O2GValueMap CreateStopLimitOrder(O2GOfferRow offer, string sAccountID,
                                                     int iAmount, OrderSide sBuySell, string sOrderType, OrderInfo order, O2GRequestFactory requestFactory)
        {
            var valuemap = CreateEntryOrder(offer, sAccountID, iAmount, sBuySell, sOrderType, requestFactory);
            // The base rate is the current bid/ask midpoint of the offer, with the stop and limit
            // prices sent as separate rates.
            valuemap.setDouble(O2GRequestParamsEnum.Rate, (offer.Bid + offer.Ask) / 2);
            valuemap.setDouble(O2GRequestParamsEnum.RateStop, Convert.ToDouble(order.StopPrice));
            valuemap.setDouble(O2GRequestParamsEnum.RateLimit, Convert.ToDouble(order.LimitPrice));

            return valuemap;
        }

        private void OnOrderResponse(O2GRow rowData)
        {
            // Only rows from the Orders table are processed; other table rows are ignored.
            if (rowData.TableType == O2GTableType.Orders)
            {
                O2GOrderRow order = (O2GOrderRow)rowData;
                OrderInfo orderInfo = null;
                if (order != null)
                {
                    // Tried in order: custom ID from placement, request ID, exchange order ID,
                    // then orders marked for deletion; rows matching none, such as orders placed
                    // elsewhere, are ignored.
                    if (
                        _ordersCustomId.TryGetValue(order.RequestTXT, out orderInfo) ||
                        _ordersRequest.TryGetValue(order.RequestID, out orderInfo) ||
                        _orders.TryGetValue(order.OrderID, out orderInfo) ||
                        _ordersDeleted.TryGetValue(order.OrderID, out orderInfo)
                    )
                    {
                        lock (_orderLocker)
                        {
                            // The base unit size is found only for rows matched by custom ID, so
                            // only those get FilledQuantity converted back from base units.
                            _offers.TryGetValue(order.RequestTXT, out OfferData offer);
                            if (offer != null)
                            {
                                orderInfo.FilledQuantity =
                                    Convert.ToDecimal(order.FilledAmount / offer.BaseUnitSize);
                            }
                            orderInfo.AvgFillPrice =  Convert.ToDecimal(order.ExecutionRate);
                            orderInfo.FillTime = order.StatusTime;

                            // Status letters are mapped as listed; "E" and "F" both mean Filled,
                            // but only "F" changes the position and unknown letters become
                            // Unknown.
                            switch (order.Status)
                            {
                                case "G":
                                    orderInfo.Status = OrderStatus.Unknown;
                                    break;
                                case "Q":
                                case "W":
                                    orderInfo.Status = OrderStatus.Submitted;
                                    break;
                                case "C":
                                    orderInfo.Status = OrderStatus.Cancelled;
                                    break;
                                case "S":
                                    orderInfo.Status = OrderStatus.Stopped;
                                    break;
                                case "E":
                                    orderInfo.Status = OrderStatus.Filled;
                                    break;
                                case "F":
                                    orderInfo.Status = OrderStatus.Filled;
                                    PositionInfo position;
                                    // A new position starts at zero and then takes the signed
                                    // fill: buy 5 then sell 2 leaves 3; LastPrice takes the
                                    // previous AvgFillPrice, zero for a new position, and
                                    // AvgFillPrice is replaced by this fill price rather than
                                    // averaged.
                                    _positions.TryGetValue(orderInfo.AccountId + ":" + orderInfo.Symbol, out position);
                                    if (position == null)
                                    {
                                        position = new PositionInfo();
                                        position.PositionId = orderInfo.AccountId + ":" + orderInfo.Symbol;
                                        position.AccountId = order.AccountID;
                                        position.Symbol = orderInfo.Symbol;
                                        if (orderInfo.Side == OrderSide.Buy)
                                            position.Quantity += orderInfo.FilledQuantity;
                                        else
                                            position.Quantity -= orderInfo.FilledQuantity;
                                        position.LastPrice = position.AvgFillPrice;
                                        position.AvgFillPrice = orderInfo.AvgFillPrice;
                                        _positions.Add(position.PositionId, position);
                                    }
                                    else
                                    {
                                        if (orderInfo.Side == OrderSide.Buy)
                                            position.Quantity += orderInfo.FilledQuantity;
                                        else
                                            position.Quantity -= orderInfo.FilledQuantity;
                                        position.LastPrice = position.AvgFillPrice;
                                        position.AvgFillPrice = orderInfo.AvgFillPrice;
                                    }
                                    PositionUpdated?.Invoke(this, position);

                                    break;
                                case "T":
                                    orderInfo.Status = OrderStatus.Expired;
                                    break;
                                case "R":
                                    orderInfo.Status = OrderStatus.Rejected;
                                    break;
                                case "P":
                                    orderInfo.Status = OrderStatus.Working;
                                    break;
                                default:
                                    orderInfo.Status = OrderStatus.Unknown;
                                    break;
                            }

                            // The exchange ID is assigned and indexed on the first matched update
                            // only, so later rows can be found by order ID.
                            if (orderInfo.ExchangeOrderId == null)
                            {
                                orderInfo.ExchangeOrderId = order.OrderID;
                                _orders.Add(order.OrderID, orderInfo);
                            }
                            OrderUpdated?.Invoke(this, orderInfo);

                            // Each update appends its status letter to the list for its request
                            // ID, building a status history per request.
                            _ordersStatus.TryGetValue(order.RequestID, out var stats);

                            if (stats == null)
                            {
                                stats = new List<string>();
                                _ordersStatus.Add(order.RequestID, stats);
                            }

                            stats.Add(order.Status);
                        }
                    }
                }
            }
        }

        private void AddOrders(params OrderInfo[] orders)
        {
            foreach (var order in orders)
            {
                // The key is the request ID stored in ExchangeLinkedOrderId; adding the same key
                // again replaces the tracked order.
                var key = order.ExchangeLinkedOrderId.ToString();

                lock (_orderLocker)
                {
                    if (_ordersRequest.ContainsKey(key))
                    {
                        _ordersRequest[key] = order;
                    }
                    else
                    {
                        _ordersRequest.Add(key, order);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a request for removing orders.
        /// </summary>
        /// <param name="session">Session</param>
        /// <param name="accountID">Account Id</param>
        /// <param name="orderID">Order Id</param>
        /// <returns>request object</returns>
        private static O2GRequest RemoveOrderRequest(O2GSession session, string accountID, string orderID)
        {
            // A missing factory throws; a failed request creation prints the factory error and
            // returns null.
            O2GRequestFactory requestFactory = session.getRequestFactory();
            if (requestFactory == null)
            {
                throw new Exception("Cannot create request factory");
            }
            O2GValueMap valuemap = requestFactory.createValueMap();
            valuemap.setString(O2GRequestParamsEnum.Command, "DeleteOrder");
            valuemap.setString(O2GRequestParamsEnum.AccountID, accountID);
            valuemap.setString(O2GRequestParamsEnum.OrderID, orderID);
            // The fixed custom ID does not match any key in _ordersCustomId, so the resulting rows
            // are matched by request or order ID, including the entry in _ordersDeleted.
            valuemap.setString(O2GRequestParamsEnum.CustomID, "RemoveEntryOrder");
            O2GRequest orderRequest = requestFactory.createOrderRequest(valuemap);
            if (orderRequest == null)
            {
                Console.WriteLine(requestFactory.getLastError());
            }

            return orderRequest;
        }

        /// <summary>
        /// Creates a request for modifying orders.
        /// </summary>
        /// <param name="session">Session</param>
        /// <param name="accountID">Account Id</param>
        /// <param name="iAmount">Amount in units</param>
        /// <returns>request object</returns>
        /// <param name="order"></param>
        private static O2GRequest ModifyOrderRequest(O2GSession session, string accountID, OrderInfo order, int iAmount)
        {
            O2GRequestFactory requestFactory = session.getRequestFactory();

            if (requestFactory == null)
            {
                throw new Exception("Cannot create request factory");
            }

            O2GValueMap valuemap = requestFactory.createValueMap();
            valuemap.setString(O2GRequestParamsEnum.Command, "EditOrder");
            // The order to change is named by the ExchangeOrderId of the order passed in, so it
            // must already hold the exchange ID.
            valuemap.setString(O2GRequestParamsEnum.OrderID, order.ExchangeOrderId.ToString());
            valuemap.setString(O2GRequestParamsEnum.AccountID, accountID);
            // Stop orders send their stop price and all others their limit price.
            valuemap.setDouble(O2GRequestParamsEnum.Rate, order.IsStop ? Convert.ToDouble(order.StopPrice) : Convert.ToDouble(order.LimitPrice));
            valuemap.setInt(O2GRequestParamsEnum.Amount, iAmount);
            valuemap.setString(O2GRequestParamsEnum.CustomID, "EditOrder");
            O2GRequest orderRequest = requestFactory.createOrderRequest(valuemap);

            if (orderRequest == null)
            {
                Console.WriteLine(requestFactory.getLastError());
            }

            return orderRequest;
        }

        #endregion

        #region Listeners

        /// <summary>
        /// Insert, update and delete rows all go to OnOrderResponse, so a deleted row applies its
        /// final status like any other update.
        /// </summary>
        public void onAdded(string rowID, O2GRow rowData)
        {
            OnOrderResponse(rowData);
        }

        public void onChanged(string rowID, O2GRow rowData)
        {
            OnOrderResponse(rowData);
        }

        public void onDeleted(string rowID, O2GRow rowData)
        {
            OnOrderResponse(rowData);
        }

        public void onStatusChanged(O2GTableStatus status)
        {
        }

        #endregion
    }
}
