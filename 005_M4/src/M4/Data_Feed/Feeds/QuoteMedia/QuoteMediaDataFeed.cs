/*
 * Presents QuoteMedia as a selectable data feed with level-1 quotes and a history interface. One
 * lazily created instance owns a QuoteMediaApi and forwards its NewQuote events unchanged. It
 * keeps per-symbol subscriber counts: each Subscribe opens a stream that replaces any earlier one,
 * and the stream closes when the count falls below one. GenerateEnterpriseToken fetches a token
 * and saves it to settings, and Subscribe reads the id and token back from those settings, so a
 * token must be saved before quotes stream. Login only marks the feed connected, and every history
 * request returns an empty answer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommonObjects;
using M4.Data_Feed.Feeds.QuoteMedia.Helpers;

namespace M4.Data_Feed.Feeds.QuoteMedia
{
    public class QuoteMediaDataFeed : IDataFeed, ILevel1Provider, IHistoryProvider
    {
        private FeedStatus _feedStatus;
        private static int _number;
        private static QuoteMediaDataFeed _instance;

        /// <summary>
        /// Instance of QuoteMediaDataFeed for singleton pattern
        /// </summary>
        public static QuoteMediaDataFeed Instance => _instance ?? (_instance = new QuoteMediaDataFeed());
        private QuoteMediaLoginCredentials _credentials;
        private readonly Api.Interfeces.IQuoteMedia _QuoteMedia;
        private string _webMasterId;
        private string _webservicePassword;
        private string _enterpriseToken;
        private int _primaryLocation;
        /// <summary>
        /// Subscriber count per symbol; Subscribe changes it under _subscriptionsLocker.
        /// </summary>
        private ConcurrentDictionary<string, SubscriptionInfo> _subscriptions = new ConcurrentDictionary<string, SubscriptionInfo>();
        private object _subscriptionsLocker = new object();

        /// <summary>
        /// Reading Credentials here creates the credentials object from settings before the login
        /// control is built around it. The NewQuote handler is attached once for the instance's
        /// lifetime.
        /// </summary>
        private QuoteMediaDataFeed()
        {
            LoginControl = new GainCapital.CredentialsLoginControl(Credentials, "quotemedia");
            _QuoteMedia = new Api.QuoteMediaApi();
            _QuoteMedia.NewQuote += _QuoteMedia_NewQuote;
        }

        private void _QuoteMedia_NewQuote(string feedKey, WrappedQuote quote)
        {
            NewQuote?.Invoke(feedKey, quote);
        }

        /// <summary>
        /// Datafeed Key
        /// </summary>
        public string FeedKey => "Quote Media";

        /// <summary>
        /// Order in feed list
        /// </summary>
        public int Order => 0;

        public bool CanBeSelected { get; set; }
        public System.Drawing.Image MiniLogo => Properties.Resources.QuoteMedia;

        public System.Windows.Forms.UserControl LoginControl { get; }

        public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;

        public FeedStatus Status => _feedStatus;

        public bool LoggedIn => Status == FeedStatus.Connected;
        public bool Disposed { get; set; } = false;

        public string SignUpUrl { get; set; } = "";

        /// <summary>
        /// The CredentialsHelper associated with DataManager
        /// </summary>
        public virtual M4.Trading.Base.Helpers.ILoginCredentials Credentials
        {
            get
            {
                if (_credentials == null)
                {
                    _credentials = new QuoteMediaLoginCredentials()
                    {
                        WebMasterId = Properties.QuoteMediaSettings.Default.WebMasterId,
                        WebservicePassword = Properties.QuoteMediaSettings.Default.WebservicePassword,
                        EnterpriseToken = Properties.QuoteMediaSettings.Default.EnterpriseToken,
                        PrimaryLocation = Properties.QuoteMediaSettings.Default.PrimaryLocation
                    };
                }
                return _credentials;
            }
            // Ignores null, the instance already held, and any object that is not
            // QuoteMediaLoginCredentials, leaving the current credentials in place.
            set
            {
                if (value == null) return;
                if (_credentials == value) return;
                if (value is QuoteMediaLoginCredentials credentials)
                {
                    _credentials = credentials;
                }
            }
        }

        /// <summary>
        /// Ocurs when Connection status is changed
        /// </summary>
        public event Action<string, bool> OnConnectionChanged;

        /// <summary>
        /// Copies the credentials into fields and asks QuoteMediaApi.Connect for a token. On true,
        /// it stores the token in the credentials and saves all four settings. Connect throws
        /// QuoteMediaException on a failed status. Because this is async void, that exception and
        /// the ArgumentException go to the synchronization context, not to the caller.
        /// </summary>
        public async void GenerateEnterpriseToken()
        {
            if (!(LoginControl is GainCapital.CredentialsLoginControl))
            {
                OnConnectionChanged?.Invoke(FeedKey, false);
                throw new ArgumentException("Wrong loginControl for this DataManager");
            }

            QuoteMediaLoginCredentials helper = Credentials as QuoteMediaLoginCredentials;
            _webMasterId = helper.WebMasterId;
            _webservicePassword = helper.WebservicePassword;
            _enterpriseToken = helper.EnterpriseToken;
            _primaryLocation = helper.PrimaryLocation;

            var answer = await _QuoteMedia.Connect(_webMasterId, _webservicePassword,_primaryLocation, _enterpriseToken, System.Threading.CancellationToken.None);
            if (answer)
            {
                // Uses the field directly, since the Credentials read above has already created
                // it; the setter ignores an empty token.
                _credentials.EnterpriseToken = _QuoteMedia.Token;
                SaveCredentials();
            }
            else
            {
                //wrong webmasterId or webservicePassword
                Telerik.WinControls.RadMessageBox.Show("Wrong webmasterId or WebservicePassword", "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }
            
        }

        /// <summary>
        /// Connects to data feed
        /// </summary>
        /// <param name="onLogined"></param>
        public Task Login(Action<string> onLogined)
        {
            if (!(LoginControl is GainCapital.CredentialsLoginControl))
            {
                OnConnectionChanged?.Invoke(FeedKey, false);
                throw new ArgumentException("Wrong loginControl for this DataManager");
            }

            QuoteMediaLoginCredentials helper = Credentials as QuoteMediaLoginCredentials;
            _webMasterId = helper.WebMasterId;
            _webservicePassword = helper.WebservicePassword;
            _enterpriseToken = helper.EnterpriseToken;
            _primaryLocation = helper.PrimaryLocation;

            // LoginInternal then sets Connected at once, so Connecting is seen only during this
            // call and the returned task is already complete.
            _feedStatus = FeedStatus.Connecting;
            return LoginInternal(onLogined);
        }

        /// <summary>
        /// Has no await, so it runs to completion synchronously. The status becomes Connected,
        /// onLogined, which must not be null, receives an empty error string, and
        /// OnConnectionChanged reports true. No request goes to QuoteMedia here.
        /// </summary>
        private async Task LoginInternal(Action<string> onLogined)
        {
            string error = "";
            _feedStatus = FeedStatus.Connected;
            onLogined.Invoke(error);

            OnConnectionChanged?.Invoke(FeedKey, true);
        }

        /// <summary>
        /// Saves data feed settings for future using.
        /// </summary>
        protected virtual void SaveCredentials()
        {
            // Persists the credentials to the application settings, which the constructor, the
            // Credentials getter and Subscribe read back.
            Properties.QuoteMediaSettings.Default.WebMasterId = _credentials.WebMasterId;
            Properties.QuoteMediaSettings.Default.WebservicePassword = _credentials.WebservicePassword;
            Properties.QuoteMediaSettings.Default.EnterpriseToken = _credentials.EnterpriseToken;
            Properties.QuoteMediaSettings.Default.PrimaryLocation = _credentials.PrimaryLocation;
            Properties.QuoteMediaSettings.Default.Save();
            Disposed = false;
        }

        /// <summary>
        /// Yields a new, empty HistoryRequestAnswer on a thread-pool task; the symbol, periodicity
        /// and counts are not used.
        /// </summary>
        public Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, System.Threading.CancellationToken cancellationToken = default)
        {
            return Task.Run(() => new HistoryRequestAnswer());
        }

        // The feed serves no history: every form answers as the one above.
        public Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime, int barsCount, System.Threading.CancellationToken cancellationToken = default)
            => GetHistory(feedKey, symbol, periodicity, interval, barsCount, cancellationToken);

        /// <summary>
        /// The time range is dropped, and the bar count passed on is 0.
        /// </summary>
        public Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = 40, System.Threading.CancellationToken cancellationToken = default)
            => GetHistory(feedKey, symbol, periodicity, interval, 0, cancellationToken);

        public Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = 40, System.Threading.CancellationToken cancellationToken = default)
            => GetHistory(feedKey, symbol, periodicity, interval, barsCount, cancellationToken);

        /// <summary>
        /// As async void, this runs onCompleted after the empty answer arrives, and an exception
        /// thrown by onCompleted does not reach the caller.
        /// </summary>
        public async void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null, System.Threading.CancellationToken cancellationToken = default)
            => onCompleted(await GetHistory(feedKey, symbol, periodicity, interval, barsCount, cancellationToken));

        /// <summary>
        /// Closes every open stream and clears the bearer header; _subscriptions keeps its counts,
        /// so GetActiveSymbols still lists them.
        /// </summary>
        public void StopData()
        {
            _QuoteMedia.Disconnect();
        }

        public event NewQuoteDelegate NewQuote;

        public List<string> AdditionalFields => new List<string>();

        /// <summary>
        /// ConcurrentDictionary.Values returns a snapshot, so later subscription changes do not
        /// show in it.
        /// </summary>
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            return _subscriptions.Values;
        }

        /// <summary>
        /// Counts subscribers under the lock, then calls the API every time; the API disposes any
        /// stream already held for the symbol. For example, two calls for one symbol leave a count
        /// of 2 and one open stream. The id and token come from the saved settings.
        /// </summary>
        public void Subscribe(string symbol)
        {
            lock (_subscriptionsLocker)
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

            _QuoteMedia.Subscribe(symbol, Properties.QuoteMediaSettings.Default.WebMasterId, Properties.QuoteMediaSettings.Default.EnterpriseToken);
        }

        /// <summary>
        /// Decrements the count and, once it falls below one, removes the entry and closes the
        /// stream. For example, starting from 2, only the second call closes it. An unknown symbol
        /// does nothing.
        /// </summary>
        public void UnSubscribe(string symbol)

        {
            if (_subscriptions.ContainsKey(symbol))
            {
                _subscriptions[symbol].NumberOfSubscribers--;
                if (_subscriptions[symbol].NumberOfSubscribers < 1)
                {                    
                    _subscriptions.TryRemove(symbol, out _);
                    _QuoteMedia.Unsubscribe(symbol);
                }
            }
        }
    }
}
