/*
 * Acts as both a market-data feed and a trading broker over one brokerage's REST and streaming
 * API. Login gets OAuth tokens, either by renewing a stored refresh token or by running a
 * minimized Chromium sign-in window that fills the form and reads the authorization code from the
 * failed redirect. The tokens are stored in TDASettings, and the access token becomes the
 * HttpClient's Authorization header. Login then loads accounts, positions and orders when broker
 * mode is on, and opens a WebSocket that logs in, subscribes to account activity and symbol
 * quotes, and turns streamed quotes into NewQuote events. History goes through TDAHistoryRequest,
 * and orders are converted to and from TDAOrderStrategy, with the account's orders reloaded after
 * each change.
 */
using CefSharp;
using CefSharp.WinForms;
using CommonObjects;
using M4.Data_Feed;
using M4.Data_Feed.Feeds.TDAmeritrade.Helpers;
using M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses;
using M4.Data_Feed.GainCapital;
using M4.Properties;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using M4.Trading.TDAmeritrade.Models.Requests;
using M4.Trading.TDAmeritrade.Models.Responses;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using M4.Data_Feed.Feeds.TDAmeritrade.Models.Requests;
using WebSocket4Net;
using Telerik.WinControls.UI;

namespace M4.Data_Feed.Feeds.TDAmeritrade
{
    public partial class TDADataFeed : IDataFeed, ILevel1MassSubscribeSupported, ILevel1Provider, IHistoryProvider, ITradingBroker
    {
        #region Constants

        /// <summary>
        /// The sign-in page redirects here with the authorization code in the query string. Nothing
        /// answers at this address, so the browser's load fails, and GetAuthorizationCode reads the
        /// code from the failed URL. The same value is sent as redirect_uri in the authorization
        /// URL and in both token grants.
        /// </summary>
        private const string REDIRECT_URL = "https://127.0.0.1";
        /// <summary>
        /// Sent as client_id in both token grants, and URL-encoded in the authorization URL.
        /// </summary>
        private const string CONSUMER_KEY = "YOUR_CLIENT_ID@AMER.OAUTHAP";
        /// <summary>
        /// Runs in every frame of the sign-in browser once it loads. If the page shows an error
        /// banner, the script throws its text, which fails the sign-in task. Otherwise it fills the
        /// username and password fields and clicks the accept button. Format fills the placeholders
        /// with JavaScript-escaped values.
        /// </summary>
        private const string SUBMIT_FORM_SCRIPT = @"
function CheckForError()
{
    if (document.body.getElementsByClassName(""messaging_top"").length > 0)
    {
        var userErrorElement = document.body.getElementsByClassName(""messaging_top"")[0];
        var errorMessage = userErrorElement.innerText;
        return errorMessage;
    }
}

var errorMessage = CheckForError();
if (errorMessage)
    throw errorMessage;

var userName = document.getElementById(""username"");
var password = document.getElementById(""password"");
var submit = document.getElementById(""accept"");

if (userName || password)
{{
  if (userName)
    userName.value = ""{username}"";

  if (password)
    password.value = ""{password}"";

  updateForm();
  //validate();
}}

if (submit)
  submit.click();";

        /// <summary>
        /// All endpoint strings are built once, when the type is initialized, by appending paths
        /// directly to the configured server URL. That URL therefore needs a trailing slash, and
        /// changing it later does not affect these fields.
        /// </summary>
        private static readonly string BASE_URL = TDASettings.Default.ServerUrl;
        private static readonly string POST_ACCESS_TOKEN_URL = BASE_URL + "v1/oauth2/token";
        private static readonly string MARKET_DATA_BASE_URL = BASE_URL + "v1/marketdata/";
        /// <summary>
        /// The brace placeholders are filled by Format, which is a plain string replace. Callers
        /// must URL-encode any value that needs it.
        /// </summary>
        private static readonly string GET_QUOTES_URL = BASE_URL + "v1/marketdata/quotes?symbol={symbol}";
        private static readonly string GET_PRICE_HISTORY_URL = BASE_URL + "v1/marketdata/{symbol}/pricehistory?periodType={periodType}&frequencyType={frequencyType}&frequency={frequency}&startDate={startDate}&endDate={endDate}";
        private static readonly string GET_USER_PRINCIPALS_URL = BASE_URL + "v1/userprincipals?fields=streamerSubscriptionKeys%2CstreamerConnectionInfo";

        private static readonly string TRADING_BASE_URL = BASE_URL + "v1/accounts";
        private static readonly string ACCOUNTS_BASE_URL = BASE_URL + "v1/accounts?fields=positions%2Corders";
        private static readonly string ORDERS_BASE_URL = BASE_URL + "v1/accounts/{accountId}/orders";
        private static readonly string ORDER_URL = BASE_URL + "v1/accounts/{accountId}/orders/{orderId}";
        /// <summary>
        /// Lists trade transactions from startDate onward. UpdateTrades passes the current time
        /// rounded with yearly periodicity.
        /// </summary>
        private static readonly string TRANSACTIONS_BASE_URL = BASE_URL + "v1/accounts/{accountId}/transactions?type=TRADE&startDate={startDate}";

        /// <summary>
        /// HTTP 429. When the quote polling loop receives it, the loop ends instead of retrying.
        /// </summary>
        private const int TOO_MANY_REQUESTS = 429;

        #endregion

        #region data feed

        private static readonly string _encodedConsumerKey = HttpUtility.UrlEncode(CONSUMER_KEY);

        /// <summary>
        /// Keyed by symbol. Each entry counts its subscribers, so only the first Subscribe and the
        /// last UnSubscribe send anything to the stream. The entry's Tag holds the instrument's
        /// asset type, which selects the stream service.
        /// </summary>
        private readonly ConcurrentDictionary<string, SubscriptionInfo> _subscribedSymbols = new ConcurrentDictionary<string, SubscriptionInfo>();
        /// <summary>
        /// Holds the last streamed quote per symbol. A partial update takes the ask, bid or last
        /// price it lacks from here.
        /// </summary>
        private readonly ConcurrentDictionary<string, WrappedQuote> _lastQuote = new ConcurrentDictionary<string, WrappedQuote>();

        private WebSocket _wsClient;
        private StreamerInfo _streamerInfo;
        /// <summary>
        /// Created in Login and disposed in StopData. Every REST call shares it and its
        /// Authorization header, so REST calls need to happen between those two points.
        /// </summary>
        private HttpClient _httpClient;
        /// <summary>
        /// StopData cancels it, which aborts pending requests and ends the polling loop at its next
        /// request or delay.
        /// </summary>
        private CancellationTokenSource _cancellationToken;
        /// <summary>
        /// Created lazily by the Credentials getter from the saved settings. Login reads the field
        /// directly, and the constructor's read of Credentials makes sure it exists first.
        /// </summary>
        private TDALoginCredentials _credentials;
        public FeedStatus _connectionStatus;
        /// <summary>
        /// The REST quotes URL used by the polling loop. RefreshRequestQuotesUrl rebuilds it from
        /// the currently subscribed symbols.
        /// </summary>
        private string _requestUri;
        public string SignUpUrl { get; set; } = "";

        /// <summary>
        /// The persisted settings hold the username, password, both tokens and their expiry times,
        /// so a session can resume without a new browser sign-in.
        /// </summary>
        private TDASettings Settings { get { return TDASettings.Default; } }

        public TDADataFeed()
        {
            // Reading Credentials here creates _credentials from the saved settings before any
            // Login call can use it.
            LoginControl = new CredentialsLoginControl(Credentials, Settings.Logo);
        }

        public string FeedKey
        {
            get { return "TD Ameritrade"; }
        }

        public int Order
        {
            get { return 110; }
        }

        public bool CanBeSelected { get; set; }

        public Image MiniLogo
        {
            get { return Resources.TDAmeritrade; }
        }

        public UserControl LoginControl { get; }

        public FeedModuleStatus ModuleStatus
        {
            get { return FeedModuleStatus.Stable; }
        }

        public FeedStatus Status
        {
            get { return _connectionStatus; }
            // OnConnectionChanged fires only on a real change, so assigning the same status twice
            // raises nothing.
            private set
            {
                if (_connectionStatus != value)
                {
                    _connectionStatus = value;
                    OnConnectionChanged?.Invoke(FeedKey, Status == FeedStatus.Connected);
                }
            }
        }

        public bool LoggedIn
        {
            get { return Status == FeedStatus.Connected; }
        }

        public bool Disposed { get; private set; }

        public event Action<string, bool> OnConnectionChanged;

        /// <summary>
        /// Order of steps: tear down the old session, create a fresh HttpClient and cancellation
        /// source, then get tokens. A full browser sign-in runs when the refresh token is missing
        /// or expired or the credentials changed; otherwise the refresh token renews the access
        /// token. Accounts are loaded next, then the stream. Token failures throw out of this
        /// method, and only an access token that is still invalid afterwards is reported through
        /// onLogined.
        /// </summary>
        public async Task Login(Action<string> onLogined)
        {
            // When already connected with unchanged credentials, the callback still receives an
            // empty message, which callers treat as success.
            if (Status == FeedStatus.Connected && !_credentials.Changed)
            {
                onLogined(string.Empty);
                NotifyConnectionStatus("Already connected.");
                return;
            }

            // Closes any previous client, token source and socket so repeated logins do not leave
            // them running. It also sets the status to NotConnected before Connecting.
            StopData();

            // Invalid credentials return without a message: the status stays NotConnected and
            // onLogined is not called.
            if (!_credentials.Validate())
                return;

            Status = FeedStatus.Connecting;

            _httpClient = new HttpClient(new HttpClientHandler()
            {
                AllowAutoRedirect = true
            });
            _cancellationToken = new CancellationTokenSource();

            // Changed credentials force a full sign-in even while the stored refresh token is
            // still valid.
            if (!IsRefreshTokenValid() || _credentials.Changed)
            {
                await RefreshTokens();
            }

            // After a fresh sign-in the token is already valid, so this returns immediately.
            // Otherwise it renews the access token with the refresh token.
            await EnsureValidAccessToken();
            _credentials.Changed = false;

            if (!IsValidAccessToken())
            {
                Status = FeedStatus.NotConnected;
                onLogined("Data feed authentication failed!\n\rYou must sign up for a data feed account.");
                NotifyConnectionStatus("Invalid login credentials.");
                return;
            }
            // SaveSettings stores the whole header value, scheme plus token, so it parses straight
            // into the Authorization header.
            _httpClient.DefaultRequestHeaders.Authorization = System.Net.Http.Headers.AuthenticationHeaderValue.Parse(Settings.AccessToken);

            // Symbols subscribed before this login restart the REST polling loop, which runs
            // alongside the streaming socket until it is cancelled.
            RefreshRequestQuotesUrl();
            if (_subscribedSymbols.Count > 0)
                ProcessRealtime();

            // Balances, positions and orders load only when the main form has broker mode on.
            // ConnectToStream still registers accounts by id either way, which Subscribe needs.
            if (frmMain.GInstance.TDABroker)
            {
                await UpdateAccounts();
            }
            await ConnectToStream();

            Status = FeedStatus.Connected;
            onLogined(string.Empty);
        }

        /// <summary>
        /// Cancelling the token source makes any awaiting request or delay throw, and the loops
        /// catch that. Subscriptions and cached quotes are kept, so the next socket open
        /// resubscribes them.
        /// </summary>
        public void StopData()
        {
            if (_httpClient != null)
            {
                _httpClient.CancelPendingRequests();
                _httpClient.Dispose();
                _httpClient = null;
            }

            if (_cancellationToken != null)
            {
                _cancellationToken.Cancel();
                _cancellationToken.Dispose();
                _cancellationToken = null;
            }

            if (_wsClient != null)
            {
                _wsClient.Close();
                _wsClient = null;
            }
            Status = FeedStatus.NotConnected;
        }

        /// <summary>
        /// Returns the streamer connection data and subscription keys that the socket login needs.
        /// A failed request raises NewError and then throws, which aborts Login before the stream
        /// starts.
        /// </summary>
        private async Task<GetUserPrincipalsResponse> GetUserPrincipals()
        {
            var response = await _httpClient.GetAsync(GET_USER_PRINCIPALS_URL, _cancellationToken.Token);
            if (!response.IsSuccessStatusCode)
            {
                await SendError(response);
                throw new AccessViolationException(await GetErrorText(response));
            }

            var responseAsString = await response.Content.ReadAsStringAsync();
            var userPrincipalsResponse = JsonConvert.DeserializeObject<GetUserPrincipalsResponse>(responseAsString, Converter.Settings);
            return userPrincipalsResponse;
        }

        /// <summary>
        /// The first account in the response is used for the socket login and for every
        /// subscription. Every account is also registered in _accounts by id; existing entries keep
        /// their loaded balances and only get their display name updated.
        /// </summary>
        private async Task ConnectToStream()
        {
            var userPrincipalsResponse = await GetUserPrincipals();
            _streamerInfo = userPrincipalsResponse.StreamerInfo;
            // The streamer's token timestamp is parsed, converted to UTC and sent as a Unix time
            // inside the login credentials.
            var tokenTimestamp = DateTimeExt.ToLongUnixTime(DateTime.Parse(_streamerInfo.TokenTimestamp).ToUniversalTime());
            // Needs at least one account in the response; an empty list throws here and aborts
            // Login.
            var account = userPrincipalsResponse.Accounts[0];

            foreach (var userAccount in userPrincipalsResponse.Accounts)
            {
                AccountInfo accountInfo;
                lock (_accounts)
                {
                    _accounts.TryGetValue(userAccount.AccountId, out accountInfo);
                }

                // A new account is created with its id as text. Balances are filled later by
                // UpdateAccounts if broker mode is on.
                if (accountInfo == null)
                    accountInfo = new AccountInfo(userAccount.AccountId.ToString());

                accountInfo.Name = userAccount.DisplayName;

                lock (_accounts)
                {
                    _accounts[userAccount.AccountId] = accountInfo;
                }
            }

            // BuildQuery sends these as one URL-encoded query string inside the LOGIN request,
            // using each property's JSON name as its key.
            var userCredentials = new TDAUserCredentials
            {
                UserId = account.AccountId,
                Token = _streamerInfo.Token,
                Company = account.Company,
                Segment = account.Segment,
                Cddomain = account.AccountCdDomainId,
                Usergroup = _streamerInfo.UserGroup,
                Accesslevel = _streamerInfo.AccessLevel,
                Authorized = "Y",
                Timestamp = tokenTimestamp.ToString(),
                Appid = _streamerInfo.AppId,
                Acl = _streamerInfo.Acl
            };

            // RequestId 0 marks the login. Symbol subscriptions use 2, and the account-activity
            // subscription uses 3.
            var loginRequest = new TDABaseWsRequest(new TDARequestItem
            {
                Service = "ADMIN",
                Command = "LOGIN",
                RequestId = 0,
                Account = account.AccountId.ToString(),
                Source = _streamerInfo.AppId,
                Parameters = new Parameters
                {
                    Credentials = BuildQuery(userCredentials),
                    Token = _streamerInfo.Token,
                    Version = "1.0"
                }
            });
            var loginMessage = JsonConvert.SerializeObject(loginRequest, Converter.Settings);

            // The socket address comes from the user-principals response, with the configured
            // scheme in front and "/ws" appended.
            _wsClient = new WebSocket(Settings.StreamerScheme + _streamerInfo.StreamerSocketUrl + "/ws", "", null, null, "", "", WebSocketVersion.None, null, SslProtocols.None, 0);
            // The login must be the first message on the socket. The account activity subscription
            // is queued right behind it. The handler runs again on every reopen, so both, and the
            // symbol subscriptions, are resent after SendToWS reopens a closed socket.
            _wsClient.Opened += (s, e) =>
            {
                Console.WriteLine("OPENED");
                SendToWS(loginMessage);
                SubscribeAccountActivity(userPrincipalsResponse, account);
                ResubscribeSymbols(account.AccountId.ToString());
            };
            // Open returns before the connection is up. Login goes on to report Connected without
            // waiting for the socket's login.
            _wsClient.Open();
            _wsClient.Error += (s, e) => Console.WriteLine("ERROR " + e.Exception.ToString());
            _wsClient.MessageReceived += _wsClient_MessageReceived;
            _wsClient.Closed += (s, e) => Console.WriteLine("CLOSED");
        }

        /// <summary>
        /// Subscribes to account events using the first streamer subscription key.
        /// _wsClient_MessageReceived skips messages from this service, so they raise no quotes.
        /// </summary>
        private void SubscribeAccountActivity(GetUserPrincipalsResponse userPrincipalsResponse, Account account)
        {
            var request = new TDABaseWsRequest(new TDARequestItem
            {
                Service = TDAServiceType.ACCT_ACTIVITY.ToString(),
                Command = TDACommandType.SUB.ToString(),
                RequestId = 3,
                Account = account.AccountId.ToString(),
                Source = _streamerInfo.AppId,
                Parameters = new Parameters
                {
                    Keys = userPrincipalsResponse.StreamerSubscriptionKeys.Keys[0].KeyKey,
                    Fields = "0,1,2,3"
                }
            });
            SendToWS(JsonConvert.SerializeObject(request, Converter.Settings));
        }

        /// <summary>
        /// Sends SUB again for each tracked symbol whose asset type is known. Symbols whose
        /// instrument lookup failed, or whose type has no stream service, are skipped.
        /// </summary>
        private void ResubscribeSymbols(string accountId)
        {
            foreach (var pair in _subscribedSymbols)
            {
                var assetType = pair.Value.Tag as TDAAssetType;
                if (assetType == null)
                    continue;

                var service = GetServiceType(assetType);
                if (string.IsNullOrWhiteSpace(service))
                    continue;

                SubscribeSymbol(service, accountId, pair.Key);
            }
        }

        /// <summary>
        /// The field list is chosen per service, because GetRequestQuoteFields takes the service
        /// name.
        /// </summary>
        private void SubscribeSymbol(string service, string accountId, string symbol)
        {
            var request = new TDABaseWsRequest(new TDARequestItem
            {
                Service = service,
                Command = TDACommandType.SUB.ToString(),
                RequestId = 2,
                Account = accountId,
                Source = _streamerInfo.AppId,
                Parameters = new Parameters
                {
                    Keys = symbol,
                    Fields = WsQuotesResponse.GetRequestQuoteFields(service)
                }
            });
            SendToWS(JsonConvert.SerializeObject(request, Converter.Settings));
        }

        /// <summary>
        /// Sends only when the socket is open. A closed socket is reopened instead, and the message
        /// is not sent; the Opened handler then logs in and resubscribes every tracked symbol.
        /// Messages during connecting or closing, or with no socket at all (before Login or after
        /// StopData), are not sent.
        /// </summary>
        private void SendToWS(string message)
        {
            switch (_wsClient?.State)
            {
                case WebSocketState.Open:
                    _wsClient.Send(message);
                    break;
                case WebSocketState.Closed:
                    _wsClient.Open();
                    break;
            }
        }

        #endregion

        #region Level1Provider members

        public List<string> AdditionalFields { get; }

        public event NewQuoteDelegate NewQuote;

        public void Subscribe(string symbol)
        {
            Subscribe(new[] { symbol });
        }

        public void UnSubscribe(string symbol)
        {
            UnSubscribe(new[] { symbol });
        }

        /// <summary>
        /// ConcurrentDictionary.Values returns a snapshot, so later subscriptions are not
        /// reflected, though the SubscriptionInfo objects in it are the live ones.
        /// </summary>
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            return _subscribedSymbols.Values;
        }

        /// <summary>
        /// Forex, currency and cash-equivalent instruments use the combined level-one/forex
        /// service. Options use the option service, and equities, indexes and mutual funds use the
        /// quote service. An empty result means the asset type cannot be streamed, and every caller
        /// then skips the request.
        /// </summary>
        private static string GetServiceType(TDAAssetType assetType)
        {
            if (assetType == TDAAssetType.FOREX || assetType == TDAAssetType.CURRENCY || assetType == TDAAssetType.CASH_EQUIVALENT)
                return TDAServiceType.Lvl1AndForex.ToString();

            if (assetType == TDAAssetType.OPTION)
                return TDAServiceType.OPTION.ToString();

            if (assetType == TDAAssetType.EQUITY || assetType == TDAAssetType.INDEX || assetType == TDAAssetType.MUTUAL_FUND)
                return TDAServiceType.QUOTE.ToString();

            return string.Empty;
        }

        /// <summary>
        /// Async void: it runs synchronously until the first await, and later exceptions never
        /// reach the caller. Only the first subscriber of a symbol triggers the instrument lookup
        /// and the SUB request. Nothing is subscribed when no account has been loaded.
        /// </summary>
        public async void Subscribe(string[] symbols)
        {
            if (symbols == null || symbols.Length == 0)
                return;

            var account = _accounts.Values.FirstOrDefault();
            if (account == null)
                return;
            foreach (var symbol in symbols)
            {
                // AddOrUpdate returns the stored entry. A new symbol starts at 1, and an existing
                // one is incremented in place, so a second chart on the same symbol sees a count
                // of 2 and skips the lookup below.
                var sInfo = _subscribedSymbols.AddOrUpdate(symbol, new SubscriptionInfo(symbol, 1), (key, value) =>
                {
                    value.NumberOfSubscribers++;
                    return value;
                });

                if (sInfo.NumberOfSubscribers > 1)
                    continue;

                // If the lookup fails, the entry stays counted but has no Tag, so it is never
                // streamed, and ResubscribeSymbols and UnSubscribe skip it as well.
                var instrument = await GetInstrument(symbol);
                if (instrument == null)
                    continue;

                // The asset type is stored before the service check, so UnSubscribe and
                // ResubscribeSymbols can choose the same service later.
                sInfo.Tag = instrument.AssetType;
                var service = GetServiceType(instrument.AssetType);
                if (string.IsNullOrWhiteSpace(service))
                    continue;

                SubscribeSymbol(service, account.Id, symbol);
            }
        }

        /// <summary>
        /// Mirrors Subscribe: each call decrements the count, and only the last subscriber removes
        /// the entry and sends UNSUB with the same service and fields used for SUB. Symbols that
        /// are not tracked are ignored.
        /// </summary>
        public void UnSubscribe(string[] symbols)
        {
            if (symbols == null || symbols.Length == 0) return;
            var account = _accounts.Values.First();

            foreach (var symbol in symbols)
            {
                SubscriptionInfo sInfo;

                if (_subscribedSymbols.TryGetValue(symbol, out sInfo))
                {
                    if (sInfo.NumberOfSubscribers == 1)
                    {
                        // Removed before the asset-type checks, so a symbol that was never
                        // streamed still leaves tracking.
                        _subscribedSymbols.TryRemove(symbol, out sInfo);

                        var assetType = sInfo.Tag as TDAAssetType;
                        if (assetType == null)
                            continue;

                        var service = GetServiceType(assetType);
                        if (string.IsNullOrWhiteSpace(service))
                            continue;

                        var request = new TDABaseWsRequest(new TDARequestItem
                        {
                            Service = service,
                            Command = TDACommandType.UNSUB.ToString(),
                            RequestId = 2,
                            Account = account.Id,
                            Source = _streamerInfo.AppId,
                            Parameters = new Parameters
                            {
                                Keys = symbol,
                                Fields = WsQuotesResponse.GetRequestQuoteFields(service)
                            }
                        });
                        SendToWS(JsonConvert.SerializeObject(request, Converter.Settings));
                    }
                    else
                    {
                        sInfo.NumberOfSubscribers--;
                    }
                }
            }
        }

        /// <summary>
        /// The first overload counts bars back from endTime, the second counts them back from the
        /// current time, and the third takes an explicit range with no bar limit. All three
        /// delegate to GetHistoryAsync.
        /// </summary>
        public Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime, int barsCount, CancellationToken cancellationToken = default(CancellationToken))
        {
            return GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, null, endTime);
        }

        public Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, CancellationToken cancellationToken = default(CancellationToken))
        {
            return GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount);
        }

        public Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = 40, CancellationToken cancellationToken = default(CancellationToken))
        {
            return GetHistoryAsync(feedKey, symbol, periodicity, interval, 0, startTime, endTime, timeout);
        }

        /// <summary>
        /// Renews the token if needed, builds and validates a TDAHistoryRequest, fetches candles,
        /// drops those with a zero open, compresses the rest and trims to the request. HTTP errors
        /// and exceptions inside the try come back as error answers. Token failures and a null
        /// symbol throw before the try.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = 40, CancellationToken cancellationToken = default(CancellationToken))
        {
            await EnsureValidAccessToken();

            // Slashes become dots before encoding, so "EUR/USD" is sent as "EUR.USD" and stays a
            // single path segment.
            symbol = HttpUtility.UrlEncode(symbol.Replace("/", "."));
            // With no end given, the end is two minutes past the current UTC time. The start is
            // then derived from it when it is missing too.
            endTime = endTime ?? DateTime.UtcNow.AddMinutes(2);
            if (!startTime.HasValue)
            {
                // HistoricalHelper works the start back from the end using the periodicity,
                // interval and bar count.
                startTime = HistoricalHelper.GetStartTime(periodicity, interval, barsCount, endTime.Value);
            }
            var request = new TDAHistoryRequest(symbol, periodicity, interval, startTime.Value, endTime.Value);
            try
            {
                request.Validate();
                var url = GetHistoryUrl(request);
                var result = await _httpClient.GetAsync(url, _cancellationToken.Token);
                if (!result.IsSuccessStatusCode)
                {
                    return HistoryRequestAnswer.GetErrorItem(await GetErrorText(result));
                }
                var json = await result.Content.ReadAsStringAsync();
                var response = JsonConvert.DeserializeObject<GetPriceHistoryResponse>(json);
                var bars = new List<BarData>();
                for (int i = 0; i < response.Candles.Count; i++)
                {
                    var candle = response.Candles[i];
                    if (candle.Open == 0)
                        continue;

                    var bar = BarFactory.Create(candle.Datetime.FromUnixTime(), candle.Open, candle.High, candle.Low, candle.Close, candle.Volume);
                    bars.Add(bar);
                }

                // TDAHistoryRequest chose the candle frequency (30-minute candles for Hour).
                // CompressBars receives them together with the requested interval and periodicity.
                var output = HistoricalHelper.CompressBars(bars, interval, periodicity);
                // With a bar count, the oldest bars are removed from the front. For example, 120
                // bars with a barsCount of 100 drops the first 20.
                if (barsCount > 0 && output.Count > barsCount)
                    output.RemoveRange(0, output.Count - barsCount);

                // A range request (barsCount of 0 or less) keeps only bars whose TradeDate falls
                // within the start and end, both ends inclusive.
                if (barsCount <= 0)
                {
                    output = output.FindAll(x =>
                    {
                        if (x.TradeDate >= startTime && x.TradeDate <= endTime)
                            return true;
                        return false;
                    });
                }
                return new HistoryRequestAnswer(output, string.Empty);
            }
            catch (Exception ex)
            {
                return HistoryRequestAnswer.GetErrorItem(ex.Message);
            }
        }

        /// <summary>
        /// For callers that cannot await. Any exception, including a token failure, becomes an
        /// error answer, and onCompleted receives exactly one answer either way.
        /// </summary>
        public async void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            HistoryRequestAnswer answer;
            try
            {
                answer = await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, startTime, endTime);
            }
            catch (Exception ex)
            {
                answer = HistoryRequestAnswer.GetErrorItem(ex.Message);
            }
            onCompleted(answer);
        }

        private async Task EnsureValidAccessToken()
        {
            if (IsValidAccessToken()) return;

            await RefreshAccessToken();
        }

        /// <summary>
        /// Valid only when a token is stored, its expiry is still after local now, and it parses as
        /// an Authorization header value.
        /// </summary>
        private bool IsValidAccessToken()
        {
            bool valid1 = !string.IsNullOrWhiteSpace(Settings.AccessToken);
            bool valid2 = Settings.AccessTokenNextRefreshTime > DateTime.Now;
            return valid1 && valid2 && System.Net.Http.Headers.AuthenticationHeaderValue.TryParse(Settings.AccessToken, out var _);
        }

        /// <summary>
        /// Needs valid credentials, because an expired refresh token falls back to a full browser
        /// sign-in. Otherwise a single refresh_token grant renews the access token.
        /// </summary>
        private async Task RefreshAccessToken()
        {
            if (!_credentials.IsValid)
                throw new UnauthorizedAccessException();

            if (!IsRefreshTokenValid())
            {
                await RefreshTokens();
                return;
            }

            var accessRequest = GetAccessTokenRequest();
            await SendAuthRequest(accessRequest);
        }

        private AuthenticationRequest GetAccessTokenRequest()
        {
            return new AuthenticationRequest
            {
                GrantType = "refresh_token",
                RefreshToken = Settings.RefreshToken,
                ClientId = CONSUMER_KEY,
                RedirectUri = REDIRECT_URL
            };
        }

        private async Task SendAuthRequest(AuthenticationRequest authRequest)
        {
            // Cleared so the token request carries only the form fields. SaveSettings sets the
            // header again on success, while a failed response throws with the server's error
            // text.
            _httpClient.DefaultRequestHeaders.Authorization = null;
            var request = BuildRequest(authRequest);
            var response = await _httpClient.PostAsync(POST_ACCESS_TOKEN_URL, request, _cancellationToken.Token);

            if (!response.IsSuccessStatusCode)
                throw new AccessViolationException(await GetErrorText(response));

            var content = await response.Content.ReadAsStringAsync();
            var authResponse = JsonConvert.DeserializeObject<AuthenticationResponse>(content);
            SaveSettings(authResponse);
        }

        private FormUrlEncodedContent BuildRequest(AuthenticationRequest request)
        {
            return new FormUrlEncodedContent(GetUrlParameters(request));
        }

        /// <summary>
        /// Keys and values are URL-encoded and joined with "&amp;". For example, properties a = "x
        /// y" and b = "1" give "a=x+y&amp;b=1".
        /// </summary>
        private string BuildQuery(object request)
        {
            var properties = GetUrlParameters(request);
            return string.Join("&", properties.Select(kvp => $"{HttpUtility.UrlEncode(kvp.Key)}={HttpUtility.UrlEncode(kvp.Value)}"));
        }

        /// <summary>
        /// Reads the public properties by reflection. Properties marked JsonIgnore are skipped,
        /// JsonProperty names replace the C# names, and null values become empty strings, so the
        /// form fields match the JSON names. Two properties that map to the same name make Add
        /// throw.
        /// </summary>
        private static Dictionary<string, string> GetUrlParameters(object request)
        {
            var items = new Dictionary<string, string>();
            var properties = request.GetType().GetProperties();
            foreach (var prop in properties)
            {
                var propertyName = prop.Name;

                var jsonIgnore = prop.GetCustomAttribute<JsonIgnoreAttribute>();
                if (jsonIgnore != null)
                    continue;

                var jsonProperty = prop.GetCustomAttribute<JsonPropertyAttribute>();
                if (jsonProperty != null && !string.IsNullOrWhiteSpace(jsonProperty.PropertyName))
                    propertyName = jsonProperty.PropertyName;

                var propertyValue = prop.GetValue(request)?.ToString();
                items.Add(propertyName, propertyValue ?? string.Empty);
            }

            return items;
        }

        /// <summary>
        /// With no response, it wipes both tokens and their expiry times, so the validity checks
        /// fail until a new sign-in. With a response, expiry times count from local now in seconds;
        /// for example, an ExpiresIn of 1800 puts the access expiry 30 minutes ahead. The refresh
        /// token and its expiry are kept when the response leaves them empty or zero.
        /// </summary>
        private void SaveSettings(AuthenticationResponse authResponse = null)
        {
            if (authResponse == null)
            {
                Settings.AccessToken = string.Empty;
                Settings.RefreshToken = string.Empty;
                Settings.AccessTokenNextRefreshTime = new DateTime();
                Settings.RefreshTokenNextRefreshTime = new DateTime();
                Settings.Save();
                return;
            }

            Settings.UserName = _credentials.Username;
            Settings.Password = _credentials.Password;
            // Stored as the full header value (type and token) so IsValidAccessToken and Login can
            // parse it back directly.
            Settings.AccessToken = new System.Net.Http.Headers.AuthenticationHeaderValue(authResponse.TokenType, authResponse.AccessToken).ToString();
            if (!string.IsNullOrWhiteSpace(authResponse.RefreshToken))
                Settings.RefreshToken = authResponse.RefreshToken;
            var refreshTime = DateTime.Now;
            Settings.AccessTokenNextRefreshTime = refreshTime.AddSeconds(authResponse.ExpiresIn);
            if (authResponse.RefreshTokenExpiresIn > 0)
                Settings.RefreshTokenNextRefreshTime = refreshTime.AddSeconds(authResponse.RefreshTokenExpiresIn);
            Settings.Save();
            _httpClient.DefaultRequestHeaders.Authorization = System.Net.Http.Headers.AuthenticationHeaderValue.Parse(Settings.AccessToken);
        }

        /// <summary>
        /// Compares against local time, matching how SaveSettings computes the expiry.
        /// </summary>
        private bool IsRefreshTokenValid()
        {
            bool valid1 = !string.IsNullOrWhiteSpace(Settings.RefreshToken);
            bool valid2 = Settings.RefreshTokenNextRefreshTime > DateTime.Now;
            return valid1 && valid2;
        }

        /// <summary>
        /// Clears the stored tokens first, so a failed sign-in leaves none behind. It then
        /// exchanges the browser's authorization code for both tokens.
        /// </summary>
        private async Task RefreshTokens()
        {
            SaveSettings();
            string username = _credentials.Username;
            string password = _credentials.Password;

            var authCode = await GetAuthCode(username, password);
            if (string.IsNullOrWhiteSpace(authCode))
                throw new AccessViolationException("Invalid authorization code.");

            var authRequest = GetRefreshTokenRequest(authCode);
            await SendAuthRequest(authRequest);
        }

        /// <summary>
        /// GetAuthorizationCode creates WinForms and Chromium controls, so it runs through Invoke
        /// on the main form's thread. Invoke returns the task, which is awaited here.
        /// </summary>
        private static async Task<string> GetAuthCode(string username, string password)
        {
            return await (frmMain.GInstance.Invoke(new AsyncMethodInvoker(() => GetAuthorizationCode(username, password))) as Task<string>);
        }

        /// <summary>
        /// Shows a minimized window, hidden from the taskbar, that hosts a Chromium browser on the
        /// authorization page. The result comes from LoadError: a refused connection to the
        /// redirect host carries the code, and any other load error fails the task. Once the task
        /// completes, either way, the window closes and the browser is disposed.
        /// </summary>
        private static Task<string> GetAuthorizationCode(string username, string password)
        {
            var resultTask = new TaskCompletionSource<string>();

            if (!Cef.IsInitialized)
            {
                // Chromium is initialized once per process, on the first sign-in that needs it.
                Cef.Initialize(new CefSettings());
            }

            var script = Format(SUBMIT_FORM_SCRIPT,
                ("username", HttpUtility.JavaScriptStringEncode(username)),
                ("password", HttpUtility.JavaScriptStringEncode(password)));
            var url = GetAuthorizationUrl();
            var webBrowser = new ChromiumWebBrowser(url)
            {
                Dock = DockStyle.Fill,
            };

            webBrowser.LoadError += (sender, e) =>
            {
                var uri = new Uri(e.FailedUrl);
                // Success depends on this failure: the redirect host refuses the connection, and
                // the failed URL still carries the code in its query string.
                if (e.ErrorCode == CefErrorCode.ConnectionRefused && IsRedirectUri(uri))
                {
                    // ParseQueryString decodes the value. A missing code gives null, which
                    // RefreshTokens rejects.
                    var code = HttpUtility.ParseQueryString(uri.Query)["code"];

                    // The TrySet calls make later events harmless once the task has completed.
                    resultTask.TrySetResult(code);
                }
                else
                {
                    resultTask.TrySetException(new Exception($"{e.ErrorCode} - {e.ErrorText}"));
                }
            };

            // A script that throws (the error-banner text) or fails to evaluate fails the task. A
            // successful run leaves the task pending until the redirect arrives.
            webBrowser.FrameLoadEnd += async (sender, e) =>
            {
                if (e.Frame.IsDisposed || e.Browser.IsDisposed)
                    return;

                var error = string.Empty;
                try
                {
                    // Runs for every frame that finishes loading, so each page of the sign-in flow
                    // gets its fields filled and its accept button clicked.
                    var response = await e.Frame.EvaluateScriptAsync(script, "about:blank", 1);
                    if (response.Success)
                        return;

                    error = response.Message;
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }

                if (string.IsNullOrWhiteSpace(error))
                    return;

                resultTask.TrySetException(new Exception(error));
            };

            var dlg = new RadForm()
            {
                Text = "TD Ameritrade Authorization",
                Icon = IconHelper.ProgramIcon,
                WindowState = FormWindowState.Minimized,
                ShowInTaskbar = false,
            };

            dlg.Controls.Add(webBrowser);

            // The continuation runs off the UI thread, so disposing the browser and closing the
            // window go back to the dialog's thread through Invoke.
            resultTask.Task.ContinueWith(x =>
            {
                return dlg.Invoke(new MethodInvoker(() =>
                {
                    webBrowser.Dispose();
                    dlg.Close();
                }));
            });
            dlg.Show();

            return resultTask.Task;
        }

        internal static bool IsRedirectUri(Uri uri)
        {
            // Only the host is compared, so any path or query on the redirect host counts.
            return uri.Host == new Uri(REDIRECT_URL).Host;
        }

        private static string GetAuthorizationUrl()
        {
            var redirectEncoded = HttpUtility.UrlEncode(REDIRECT_URL);

            return $"{BASE_URL}auth?response_type=code&redirect_uri={redirectEncoded}&client_id={_encodedConsumerKey}";
        }

        private static AuthenticationRequest GetRefreshTokenRequest(string authorizationCode)
        {
            return new AuthenticationRequest
            {
                GrantType = "authorization_code",
                AccessType = "offline",
                Code = authorizationCode,
                ClientId = CONSUMER_KEY,
                RedirectUri = REDIRECT_URL
            };
        }

        /// <summary>
        /// Frames with a data array carry service updates. Each item with content goes to
        /// ProcessRealtime with its service and timestamp, except account-activity items. Frames
        /// without data, such as login replies, are only written to the console.
        /// </summary>
        private void _wsClient_MessageReceived(object sender, WebSocket4Net.MessageReceivedEventArgs e)
        {
            var msgContainer = JsonConvert.DeserializeObject<JObject>(e.Message, Converter.Settings);
            var messages = msgContainer["data"];
            if (messages != null)
            {
                foreach (var message in messages)
                {
                    var content = message["content"];
                    if (content != null)
                    {
                        var service = message.Value<string>("service");
                        // This message timestamp becomes the time of any quote that arrives
                        // without one.
                        var date = message.Value<long>("timestamp").FromUnixTime();
                        if (!string.IsNullOrWhiteSpace(service) && service != TDAServiceType.ACCT_ACTIVITY)
                        {
                            ProcessRealtime(service, content.ToString(), date);
                        }
                    }
                }
            }
            else
            {
                Console.WriteLine("MESSAGE " + e.Message);
            }
        }

        /// <summary>
        /// Each element is deserialized into the service's WsQuotesResponse subtype and converted
        /// to a WrappedQuote. A partial update is completed from the previous quote: a missing or
        /// zero ask or bid is copied over, and a zero last becomes the mid price (ask 10.2 and bid
        /// 10.0 give 10.1). An exception stops the rest of the frame and is reported as a warning.
        /// </summary>
        private void ProcessRealtime(string service, string message, DateTime date)
        {
            try
            {
                var array = JsonConvert.DeserializeObject<JArray>(message, Converter.Settings);
                var type = WsQuotesResponse.GetTypeByService(service);

                foreach (var item in array)
                {
                    var wsq = item.ToObject(type) as WsQuotesResponse;
                    var wq = wsq.ToWrappedQuote();
                    // A quote without a time of its own converts to the Unix epoch, so the epoch
                    // value is replaced with the message time.
                    if (wq.Timestamp == DateTimeExt.UnixStart)
                        wq.Timestamp = date;

                    if (_lastQuote.TryGetValue(wq.Symbol.Name, out var lastQuote))
                    {
                        if (wq.Ask == null || wq.Ask == 0)
                            wq.Ask = lastQuote.Ask;

                        if (wq.Bid == null || wq.Bid == 0)
                            wq.Bid = lastQuote.Bid;

                        if (wq.Last == 0 && wq.Ask != null && wq.Bid != null && wq.Ask != 0 && wq.Bid != 0)
                            wq.Last = (wq.Ask.Value + wq.Bid.Value) / 2;
                    }

                    // The completed quote is stored, so the next partial update builds on the
                    // filled-in values.
                    _lastQuote[wq.Symbol.Name] = wq;
                    NewQuote?.Invoke(FeedKey, wq);
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteWarningOutput(FeedKey + " realtime error: " + ex.Message, OutputIcon.Warning, OutputType.Alerts);
            }
        }

        /// <summary>
        /// Polls quotes for all subscribed symbols in one REST request every 300 ms and raises
        /// NewQuote per symbol. It stops when cancelled or when no symbols remain. A failed request
        /// is reported, the token is renewed if needed, and the request is retried after the delay,
        /// except status 429, which ends the loop. It is async void, so every exception is caught
        /// here and shown as a warning.
        /// </summary>
        private async void ProcessRealtime()
        {
            try
            {
                while (IsRealtimeEnabled())
                {
                    var response = await _httpClient.GetAsync(_requestUri, _cancellationToken.Token);
                    if (!response.IsSuccessStatusCode)
                    {
                        var error = await GetErrorText(response);
                        frmMain.GInstance.WriteWarningOutput(FeedKey + " realtime error: " + error, OutputIcon.Warning, OutputType.Alerts);
                        await EnsureValidAccessToken();
                        await Task.Delay(300, _cancellationToken.Token);
                        if ((int)response.StatusCode == TOO_MANY_REQUESTS)
                            return;
                        continue;
                    }

                    var responseAsString = await response.Content.ReadAsStringAsync();
                    var token = (JToken)JsonConvert.DeserializeObject<JObject>(responseAsString, Converter.Settings);
                    var children = token.Children();
                    foreach (var child in children)
                    {
                        // Each value is read twice: first as the base type to learn its asset
                        // type, then as the matching subtype.
                        var baseResponse = child.First.ToObject<GetQuotesResponseBase>();
                        var quotesResponse = child.First.ToObject(baseResponse.GetTypeByAsset()) as GetQuotesResponseBase;
                        NewQuote?.Invoke(FeedKey, quotesResponse.ToWrappedQuote());
                    }

                    await Task.Delay(300, _cancellationToken.Token);
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteWarningOutput(FeedKey + " realtime error: " + ex.Message, OutputIcon.Warning, OutputType.Alerts);
            }
        }

        /// <summary>
        /// Joins every subscribed symbol with commas and encodes the list as one query value. For
        /// example, AAA and BBB become "AAA%2cBBB".
        /// </summary>
        private void RefreshRequestQuotesUrl()
        {
            var symbols = string.Join(",", _subscribedSymbols.Keys);
            _requestUri = Format(GET_QUOTES_URL, ("symbol", HttpUtility.UrlEncode(symbols)));
        }

        private static string GetHistoryUrl(TDAHistoryRequest request)
        {
            return Format(GET_PRICE_HISTORY_URL,
                ("symbol", request.Symbol),
                ("periodType", request.PeriodType),
                ("frequencyType", request.FrequencyType),
                ("frequency", request.Frequency),
                ("startDate", request.From),
                ("endDate", request.To));
        }

        /// <summary>
        /// Uses the error field of a JSON body, and falls back to the HTTP reason phrase when that
        /// field is missing or the body is JSON null.
        /// </summary>
        private static async Task<string> GetErrorText(HttpResponseMessage response)
        {
            var responseAsString = await response.Content.ReadAsStringAsync();
            var error = JsonConvert.DeserializeObject<ErrorResponse>(responseAsString)?.Error;
            return error ?? response.ReasonPhrase;
        }

        #endregion

        #region ITradingBroker members

        /// <summary>
        /// Created on first access and shared from then on.
        /// </summary>
        public static TDADataFeed Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new TDADataFeed();
                return _instance;
            }
        }

        private static TDADataFeed _instance;

        private AccountInfo _currentAccount;
        /// <summary>
        /// The local order counter. A value of 0 makes NextOrderId re-seed it from the highest
        /// LocalOrderId in _orders on its next read.
        /// </summary>
        private int _nextOrderId;

        /// <summary>
        /// _accounts, _positions and _orders are each guarded by locking the dictionary itself. The
        /// public getters return copies taken under that lock.
        /// </summary>
        private Dictionary<long, AccountInfo> _accounts = new Dictionary<long, AccountInfo>();
        private Dictionary<string, PositionInfo> _positions = new Dictionary<string, PositionInfo>();
        private Dictionary<long, OrderInfo> _orders = new Dictionary<long, OrderInfo>();

        public string BrokerName
        {
            get { return BrokerKeys.TDAmeritrade; }
        }

        public Image BrokerSmallLogo
        {
            get { return Resources.TDAmeritrade; }
        }

        public Image BrokerLargeLogo
        {
            get { return Resources.TDAmeritrade_LargeLogo; }
        }

        public AccountInfo CurrentAccount
        {
            get { return _currentAccount; }
            set
            {
                // Accepts only accounts that are already loaded, matched by numeric id, and stores
                // the loaded instance rather than the one passed in. A non-numeric id throws from
                // long.Parse.
                if (value == null || _currentAccount == value)
                    return;

                AccountInfo result;
                lock (_accounts)
                {
                    _accounts.TryGetValue(long.Parse(value.Id), out result);
                }
                if (result == null)
                {
                    NewError?.Invoke(this, $"Account \"{value.Id}\" not found.");
                    return;
                }

                _currentAccount = result;
                PrimaryAccountChanged?.Invoke(this, _currentAccount);
            }
        }

        public ILoginCredentials Credentials
        {
            get
            {
                if (_credentials == null)
                {
                    _credentials = new TDALoginCredentials
                    {
                        Username = Settings.UserName,
                        Password = Settings.Password,
                        Changed = false
                    };
                }
                return _credentials;
            }
            // Only TDALoginCredentials are accepted. Any other type raises NewError and keeps the
            // previous credentials.
            set
            {
                if (value == null || _credentials == value)
                {
                    return;
                }

                var inputCredentials = value as TDALoginCredentials;
                if (inputCredentials != null)
                {
                    _credentials = inputCredentials;
                }
                else
                {
                    NewError?.Invoke(this, "Invalid login credentials.");
                }
            }
        }

        public decimal MinAmount { get { return 1; } }

        /// <summary>
        /// Each read increments the counter and returns the new value. For example, with stored
        /// local ids 3 and 7, the first read after Reset returns 8 and the next returns 9. Only the
        /// re-seed runs under the lock.
        /// </summary>
        public int NextOrderId
        {
            get
            {
                if (_nextOrderId <= 0)
                {
                    lock (_orders)
                    {
                        _nextOrderId = _orders.Count != 0 ? _orders.Values.Max(x => x.LocalOrderId) : 0;
                    }
                }
                _nextOrderId++;
                return _nextOrderId;
            }
        }

        public bool IsConnected { get { return LoggedIn; } }

        public IEnumerable<AccountInfo> Accounts
        {
            get
            {
                IEnumerable<AccountInfo> result = null;
                lock (_accounts)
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
                IEnumerable<PositionInfo> result = null;
                lock (_positions)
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
                IEnumerable<OrderInfo> result = null;
                lock (_orders)
                {
                    result = new List<OrderInfo>(_orders.Values);
                }

                return result;
            }
        }

        public event Action<ITradingBroker, OrderInfo> OrderUpdated;
        public event Action<ITradingBroker, PositionInfo> PositionUpdated;
        public event Action<ITradingBroker, AccountInfo> AccountUpdated;
        public event Action<ITradingBroker, AccountInfo> PrimaryAccountChanged;
        public event Action<ITradingBroker, string, bool> ConnectionChanged;
        public event Action<ITradingBroker, string> NewError;

        /// <summary>
        /// The broker entry point. It runs Login with an empty callback and turns any exception,
        /// such as a failed sign-in, into a connection-status notification.
        /// </summary>
        public async void Connect()
        {
            try
            {
                await Login(x => { });
            }
            catch (Exception ex)
            {
                NotifyConnectionStatus(ex.Message);
            }
        }

        /// <summary>
        /// For each securities account, it updates the balances and stores its positions, then
        /// loads its orders and recent trades in turn. A failed request raises NewError and leaves
        /// the cached data as it was.
        /// </summary>
        private async Task UpdateAccounts()
        {
            var response = await _httpClient.GetAsync(ACCOUNTS_BASE_URL, _cancellationToken.Token);
            if (!response.IsSuccessStatusCode)
            {
                await SendError(response);
                return;
            }

            var respAsString = await response.Content.ReadAsStringAsync();
            var accountResponses = JsonConvert.DeserializeObject<List<GetAccountsResponse>>(respAsString, Converter.Settings);
            foreach (var accountResponse in accountResponses)
            {
                var secAcc = accountResponse.SecuritiesAccount;
                AddOrUpdateAccount(secAcc);
                var accountId = secAcc.AccountId;

                foreach (var pos in secAcc.Positions)
                {
                    AddOrUpdatePosition(accountId, pos);
                }
                await UpdateOrders(accountId);
                await UpdateTrades(accountId);
            }
        }

        /// <summary>
        /// Quantity is the absolute net of the long and short quantities, so long 0 and short 100
        /// gives 100. OpenPL is the current day's profit and loss.
        /// </summary>
        private void AddOrUpdatePosition(long accountId, TDAPosition pos)
        {
            var positionInfo = new PositionInfo
            {
                PositionId = FormatPositionId(accountId, pos.Instrument.Symbol),
                AccountId = accountId.ToString(),
                Symbol = pos.Instrument.Symbol,
                Quantity = Math.Abs((decimal)(pos.LongQuantity - pos.ShortQuantity)),
                AvgFillPrice = (decimal)pos.AveragePrice,
                OpenPL = (decimal)pos.CurrentDayProfitLoss,
            };

            lock (_positions)
            {
                _positions[positionInfo.PositionId] = positionInfo;
            }
            PositionUpdated?.Invoke(this, positionInfo);
        }

        /// <summary>
        /// Symbol XYZ in account 123 gives "XYZ (123)". ToOrderInfo builds the same id, which links
        /// orders to their positions.
        /// </summary>
        private static string FormatPositionId(long accountId, string symbol)
        {
            return $"{symbol} ({accountId})";
        }

        /// <summary>
        /// An existing entry is updated in place and keeps the display name set by ConnectToStream.
        /// A new entry is named after its id.
        /// </summary>
        private void AddOrUpdateAccount(SecuritiesAccount acc)
        {
            var accBalances = acc.CurrentBalances;
            var accountId = acc.AccountId;

            AccountInfo accountInfo;
            lock (_accounts)
            {
                _accounts.TryGetValue(accountId, out accountInfo);
            }

            if (accountInfo == null)
            {
                accountInfo = new AccountInfo();
                accountInfo.Name = accountId.ToString();
            }

            accountInfo.Id = accountId.ToString();
            accountInfo.AccountType = acc.Type;
            accountInfo.CashValue = (decimal)accBalances.CashBalance;
            accountInfo.BuyingPower = (decimal)accBalances.CashAvailableForTrading;
            accountInfo.NetLiq = (decimal)accBalances.LiquidationValue;

            lock (_accounts)
            {
                _accounts[accountId] = accountInfo;
            }
            AccountUpdated?.Invoke(this, accountInfo);
        }

        /// <summary>
        /// Takes the 50 trade transactions with the latest settlement dates and reloads the order
        /// behind each one into _orders. Every "T" character is removed from an order id before
        /// parsing, and ids that still fail to parse are skipped.
        /// </summary>
        private async Task UpdateTrades(long accountId)
        {
            var endTime = HistoricalHelper.RoundTime(DateTime.Now, ManagerPeriodicity.Yearly);
            string url = Format(TRANSACTIONS_BASE_URL, ("accountId", accountId), ("startDate", endTime.ToString("yyyy-MM-dd")));
            var response = await _httpClient.GetAsync(url, _cancellationToken.Token);
            if (!response.IsSuccessStatusCode)
            {
                await SendError(response);
                return;
            }

            var respAsString = await response.Content.ReadAsStringAsync();
            var tradesResponse = GetTransactionsResponse.FromJson(respAsString);
            tradesResponse = tradesResponse.OrderBy(x => x.SettlementDate).TakeFromEnd(50).ToList();
            foreach (var tradesRespItem in tradesResponse)
            {
                if (string.IsNullOrWhiteSpace(tradesRespItem.OrderId))
                    continue;

                if (!long.TryParse(tradesRespItem.OrderId.Replace("T", string.Empty), out var orderId))
                    continue;

                var orderStrategy = await GetOrder(accountId, orderId);
                if (orderStrategy != null)
                    UpdateOrders(orderStrategy);
            }
        }

        private async Task SendError(HttpResponseMessage result)
        {
            var error = await GetErrorText(result);
            NewError?.Invoke(this, error);
        }

        /// <summary>
        /// Flattens one strategy into OrderInfo entries keyed by exchange order id, overwriting
        /// earlier copies. A conversion error drops the whole strategy and is reported as a
        /// warning.
        /// </summary>
        private void UpdateOrders(TDAOrderStrategy orderStrategy)
        {
            try
            {
                var orders = ToOrderInfo(orderStrategy);
                foreach (var order in orders)
                {
                    lock (_orders)
                    {
                        _orders[(long)order.ExchangeOrderId] = order;
                    }
                    OrderUpdated?.Invoke(this, order);
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteWarningOutput(BrokerName + " UpdateOrders error: " + ex.Message, OutputIcon.Warning, OutputType.Alerts);
            }
        }

        private async Task UpdateOrders(long accountId)
        {
            var orderStrategies = await GetOrders(accountId);
            foreach (var orderStrategy in orderStrategies)
            {
                UpdateOrders(orderStrategy);
            }
        }

        /// <summary>
        /// A failed request raises NewError and returns an empty list, so the caller's loop simply
        /// does nothing.
        /// </summary>
        private async Task<List<TDAOrderStrategy>> GetOrders(long accountId)
        {
            var response = await _httpClient.GetAsync(Format(ORDERS_BASE_URL, ("accountId", accountId)), _cancellationToken.Token);
            if (!response.IsSuccessStatusCode)
            {
                await SendError(response);
                return new List<TDAOrderStrategy>();
            }

            var respAsString = await response.Content.ReadAsStringAsync();
            var orderResponses = JsonConvert.DeserializeObject<List<TDAOrderStrategy>>(respAsString, Converter.Settings);
            return orderResponses;
        }

        private async Task<TDAOrderStrategy> GetOrder(long accountId, long orderId)
        {
            var response = await _httpClient.GetAsync(Format(ORDER_URL, ("accountId", accountId), ("orderId", orderId)), _cancellationToken.Token);
            if (!response.IsSuccessStatusCode)
            {
                await SendError(response);
                return null;
            }

            var respAsString = await response.Content.ReadAsStringAsync();
            var orderResponse = JsonConvert.DeserializeObject<TDAOrderStrategy>(respAsString, Converter.Settings);
            return orderResponse;
        }

        /// <summary>
        /// Replaces each {key} with the value's text, one pair after another. Null values become
        /// empty, and unmatched placeholders stay as they are. For example, ORDER_URL with
        /// accountId 5 and orderId 9 ends in "accounts/5/orders/9".
        /// </summary>
        private static string Format(string format, params (string Key, object Value)[] values)
        {
            if (values == null || values.Length == 0)
                return format;

            var result = format;
            foreach (var value in values)
            {
                var replacement = value.Value?.ToString() ?? string.Empty;
                result = result.Replace("{" + value.Key + "}", replacement);
            }
            return result;
        }

        /// <summary>
        /// Clears cached accounts, positions and orders first, then closes the HTTP client, the
        /// token source and the socket.
        /// </summary>
        public void Disconnect()
        {
            Reset();
            StopData();
        }

        /// <summary>
        /// Async void, so exceptions thrown after the first await do not reach the caller. Refused
        /// orders are reported through NewError inside SendOrder.
        /// </summary>
        public async void PlaceOrder(OrderInfo order)
        {
            var localOrder = ToLocalOrder(order);
            await SendOrder(order.AccountId, localOrder);
        }

        /// <summary>
        /// Posts the order to the account and reloads the account's orders, so the new entries get
        /// listed. A refused order raises NewError.
        /// </summary>
        private async Task SendOrder(string accountId, TDAOrderStrategy order)
        {
            var content = new StringContent(JsonConvert.SerializeObject(order, Converter.Settings), System.Text.Encoding.UTF8, "application/json");
            var response = await _httpClient.PostAsync(Format(ORDERS_BASE_URL, ("accountId", accountId)), content, _cancellationToken.Token);
            if (!response.IsSuccessStatusCode)
            {
                await SendError(response);
                return;
            }
            await UpdateOrders(long.Parse(accountId));
        }

        /// <summary>
        /// Replaces the order found by its local id with the new one (PUT on the order) and reloads
        /// the account's orders.
        /// </summary>
        public async void ModifyOrder(int orderId, OrderInfo newOrder)
        {
            OrderInfo order;
            lock (_orders)
            {
                // The order is found by its local id, but the PUT below addresses it by the
                // exchange order id stored with it.
                order = _orders.Values.FirstOrDefault(x => x.LocalOrderId == orderId);
            }
            if (order == null)
            {
                NewError?.Invoke(this, $"Order \"{orderId}\" not found.");
                return;
            }

            var content = new StringContent(JsonConvert.SerializeObject(ToLocalOrder(newOrder), Converter.Settings), System.Text.Encoding.UTF8, "application/json");
            var response = await _httpClient.PutAsync(Format(ORDER_URL, ("accountId", order.AccountId), ("orderId", order.ExchangeOrderId)), content, _cancellationToken.Token);
            if (!response.IsSuccessStatusCode)
            {
                await SendError(response);
                return;
            }
            await UpdateOrders(long.Parse(order.AccountId));
        }

        /// <summary>
        /// Cancels the order with this exchange id (DELETE on the order) and reloads the account's
        /// orders. Unknown ids are ignored.
        /// </summary>
        public async void CancelOrder(object originalOrderId)
        {
            OrderInfo order;
            lock (_orders)
            {
                // Convert.ToInt64 accepts a boxed integer or a numeric string.
                _orders.TryGetValue(Convert.ToInt64(originalOrderId), out order);
            }
            if (order == null)
                return;

            var response = await _httpClient.DeleteAsync(Format(ORDER_URL, ("accountId", order.AccountId), ("orderId", originalOrderId)), _cancellationToken.Token);
            if (!response.IsSuccessStatusCode)
            {
                await SendError(response);
                return;
            }
            await UpdateOrders(long.Parse(order.AccountId));
        }

        /// <summary>
        /// Builds a single-leg order by casting the local enums straight to the broker's enums, so
        /// the two enum sets must keep matching underlying values. Price and stop price are set
        /// only for limit and stop orders, and the session is always normal.
        /// </summary>
        private static TDAOrderStrategy ToLocalOrder(OrderInfo order)
        {
            TDAOrderStrategy localOrder = new TDAOrderStrategy();
            localOrder.OrderType = (TDAOrderType)order.Type;
            localOrder.Duration = (TDAOrderDuration)order.TIF;
            localOrder.OrderStrategyType = TDAOrderStrategyType.SINGLE;
            localOrder.OrderLegCollection = new List<OrderLegCollection>
            {
                new OrderLegCollection()
                {
                    Instruction = (TDAInstruction)order.Side,
                    Quantity = (double)order.Quantity,
                    Instrument = new TDAInstrument()
                    {
                        Symbol = order.Symbol
                    }
                }
            };
            localOrder.ComplexOrderStrategyType = TDAOrderStrategyType.NONE;
            localOrder.Session = TDASession.Normal;

            if (order.IsLimit)
                localOrder.Price = (double)order.LimitPrice;

            if (order.IsStop)
                localOrder.StopPrice = (double)order.StopPrice;

            return localOrder;
        }

        /// <summary>
        /// Converts a broker strategy back into local orders and recurses into child strategies.
        /// Only the first leg of each strategy is read. A strategy with exactly one OCO child is
        /// labelled Bracket. When the group's type converts to OCO, the parent's own entry is
        /// dropped and only its children are returned. Every entry returned for a group gets the
        /// group's automated type.
        /// </summary>
        private static List<OrderInfo> ToOrderInfo(TDAOrderStrategy order)
        {
            var info = new OrderInfo();

            info.AccountId = order.AccountId.ToString();
            info.Type = (OrderType)order.OrderType;
            info.TIF = (Expiration)order.Duration;

            var leg = order.OrderLegCollection[0];
            info.Symbol = leg.Instrument.Symbol;
            info.PositionId = FormatPositionId(order.AccountId, leg.Instrument.Symbol);
            info.Side = (OrderSide)leg.Instruction;
            info.Quantity = (decimal)leg.Quantity;
            info.LimitPrice = (decimal)order.Price;
            info.StopPrice = (decimal)order.StopPrice;
            info.AutomatedOrderType = (AutomatedOrderType)order.OrderStrategyType;

            info.Status = (OrderStatus)order.Status;
            info.FilledQuantity = (decimal)order.FilledQuantity;
            if (!string.IsNullOrWhiteSpace(order.EnteredTime))
                info.Open = DateTime.Parse(order.EnteredTime);

            if (!string.IsNullOrWhiteSpace(order.ReleaseTime))
                info.FillTime = DateTime.Parse(order.ReleaseTime);

            if (!string.IsNullOrWhiteSpace(order.CancelTime?.Date))
                info.ExpirationDate = DateTime.Parse(order.CancelTime.Date);

            if (!string.IsNullOrWhiteSpace(order.CloseTime))
                info.ClosedTime = DateTime.Parse(order.CloseTime);

            info.ExchangeOrderId = order.OrderId;
            info.AvgFillPrice = (decimal)order.ActivationPrice;

            var items = new List<OrderInfo>() { info };

            if (order.ChildOrderStrategies != null && order.ChildOrderStrategies.Count > 0)
            {
                var automatedOrderType = info.AutomatedOrderType;
                if (order.ChildOrderStrategies.Count == 1 && order.ChildOrderStrategies[0].OrderStrategyType == TDAOrderStrategyType.OCO)
                {
                    automatedOrderType = AutomatedOrderType.Bracket;
                }
                if (automatedOrderType == AutomatedOrderType.OCO)
                {
                    items.Clear();
                }
                foreach (var orderStrategy in order.ChildOrderStrategies)
                {
                    items.AddRange(ToOrderInfo(orderStrategy));
                }
                items.ForEach(o => o.AutomatedOrderType = automatedOrderType);
            }

            return items;
        }

        /// <summary>
        /// Sends one OCO container that holds both legs as child strategies, posted to the first
        /// leg's account.
        /// </summary>
        public async void PlaceOCOOrders(OrderInfo leg1Order, OrderInfo leg2Order)
        {
            var localOrder1 = ToLocalOrder(leg1Order);
            var localOrder2 = ToLocalOrder(leg2Order);

            var order = new TDAOrderStrategy();
            order.OrderStrategyType = TDAOrderStrategyType.OCO;
            order.ChildOrderStrategies = new List<TDAOrderStrategy>(new TDAOrderStrategy[] { localOrder1, localOrder2 });

            await SendOrder(leg1Order.AccountId, order);
        }

        /// <summary>
        /// Both child orders are attached directly to the trigger order, not wrapped in an OCO
        /// container as PlaceBracketOrders does.
        /// </summary>
        public async void PlaceOSOOrders(OrderInfo mainOrder, OrderInfo otherOrder, OrderInfo ocoOrder)
        {
            var localOrder = ToLocalOrder(mainOrder);
            var localOrder1 = ToLocalOrder(otherOrder);
            var localOrder2 = ToLocalOrder(ocoOrder);

            localOrder.OrderStrategyType = TDAOrderStrategyType.TRIGGER;
            localOrder.ChildOrderStrategies = new List<TDAOrderStrategy>(new TDAOrderStrategy[] { localOrder1, localOrder2 });

            await SendOrder(mainOrder.AccountId, localOrder);
        }

        /// <summary>
        /// Nests entry (TRIGGER), then an OCO container, then profit and stop. This is the shape
        /// ToOrderInfo labels as Bracket when orders are read back.
        /// </summary>
        public async void PlaceBracketOrders(OrderInfo entryOrder, OrderInfo profitOrder, OrderInfo stopOrder)
        {
            var localOrder = ToLocalOrder(entryOrder);
            var localOrder1 = ToLocalOrder(profitOrder);
            var localOrder2 = ToLocalOrder(stopOrder);

            localOrder.OrderStrategyType = TDAOrderStrategyType.TRIGGER;

            var ocoOrder = new TDAOrderStrategy();
            ocoOrder.OrderStrategyType = TDAOrderStrategyType.OCO;
            ocoOrder.ChildOrderStrategies = new List<TDAOrderStrategy>(new TDAOrderStrategy[] { localOrder1, localOrder2 });

            localOrder.ChildOrderStrategies = new List<TDAOrderStrategy>(new TDAOrderStrategy[] { ocoOrder });

            await SendOrder(entryOrder.AccountId, localOrder);
        }

        /// <summary>
        /// Setting _nextOrderId to 0 makes NextOrderId re-seed from whatever orders are loaded
        /// next.
        /// </summary>
        public void Reset()
        {
            lock (_accounts)
            {
                _accounts.Clear();
            }
            lock (_positions)
            {
                _positions.Clear();
            }
            lock (_orders)
            {
                _nextOrderId = 0;
                _orders.Clear();
            }
        }

        /// <summary>
        /// Uses the instrument search and returns the value of the first property in the response
        /// object. An empty object yields null, and so does a failed request after NewError is
        /// raised.
        /// </summary>
        private async Task<TDAInstrument> GetInstrument(string symbol)
        {
            var url = Format(BASE_URL + "v1/instruments?symbol={symbol}&projection=symbol-search", ("symbol", HttpUtility.UrlEncode(symbol)));
            var response = await _httpClient.GetAsync(url);
            if (!response.IsSuccessStatusCode)
            {
                await SendError(response);
                return null;
            }

            var respAsString = await response.Content.ReadAsStringAsync();
            var resp = JsonConvert.DeserializeObject<JObject>(respAsString, Converter.Settings);
            var instruments = resp.Children();
            return resp.HasValues ? instruments.First().First.ToObject<TDAInstrument>() : null;
        }
        #endregion

        #region IDisposable members

        public void Dispose()
        {
            Disconnect();
        }
        #endregion

        /// <summary>
        /// Raises both connection events with the current state, whether or not it changed. Only
        /// the broker event receives the message.
        /// </summary>
        private void NotifyConnectionStatus(string message = null)
        {
            Status = IsConnected ? FeedStatus.Connected : FeedStatus.NotConnected;
            OnConnectionChanged?.Invoke(FeedKey, IsConnected);
            ConnectionChanged?.Invoke(this, message, IsConnected);
        }

        /// <summary>
        /// The polling loop keeps running while the session is not cancelled, a quotes URL exists
        /// and at least one symbol is subscribed.
        /// </summary>
        private bool IsRealtimeEnabled()
        {
            return !_cancellationToken.IsCancellationRequested
                && !string.IsNullOrWhiteSpace(_requestUri)
                && _subscribedSymbols.Count > 0;
        }

        /// <summary>
        /// Its Task return type lets Control.Invoke hand back the task created on the UI thread so
        /// the caller can await it.
        /// </summary>
        private delegate Task<string> AsyncMethodInvoker();
    }
}
