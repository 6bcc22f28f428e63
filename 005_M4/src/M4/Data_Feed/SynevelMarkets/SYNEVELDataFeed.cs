/*
 * Adapts a SYNEVEL FIX connection, built once by SYNEVELFixFactory, to the host's feed, quote and
 * history interfaces through one lazily created instance. Login copies the stored credentials into
 * private fields, marks the feed Connecting and hands off to LoginInternal. LoginInternal
 * reconnects, saves the credentials on success, then reports through the callback and
 * OnConnectionChanged. Subscribe and UnSubscribe keep a per-symbol count in _subscriptions and
 * forward to the FIX connection, whose ticks come back through the handler wired in the
 * constructor and are raised as NewQuote. History requests all return an empty answer.
 */
using SYNEVEL.api.Factory;
using SYNEVEL.api.Helpers;
using M4.Data_Feed.Basics.Helpers;
using M4.Data_Feed.SynevelMarkets.Helpers;
using CommonObjects;
using M4.Data_Feed.GainCapital;
using M4.Trading.Base.Helpers;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
using SYNEVEL.api.Interfaces;

namespace M4.Data_Feed.SynevelMarkets
{
    internal class SYNEVELDataFeed : IDataFeed, ILevel1Provider, IHistoryProvider
    {
        /// <summary>
        /// Set to Connecting by Login and to Connected or NotConnected when LoginInternal finishes;
        /// Status and LoggedIn read it.
        /// </summary>
        private FeedStatus _feedStatus;
        private static int _number;

        /// <summary>
        /// Created on the first read of Instance; with a private constructor this is the only way
        /// to get the feed.
        /// </summary>
        private static SYNEVELDataFeed _instance = null;
        public static SYNEVELDataFeed Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SYNEVELDataFeed();
                }
                return _instance;
            }
        }


        /// <summary>
        /// Maps a symbol to its SubscriptionInfo, whose NumberOfSubscribers counts Subscribe calls
        /// not yet matched by UnSubscribe.
        /// </summary>
        private ConcurrentDictionary<string, SubscriptionInfo> _subscriptions = new ConcurrentDictionary<string, SubscriptionInfo>();
        /// <summary>
        /// Serializes Subscribe's check-then-increment-or-add step.
        /// </summary>
        private object _subscriptionsLocker = new object();

        // login data
        private SYNEVELLoginCredentials _credentials;
        /// <summary>
        /// These three start empty and are refilled from Credentials on each Login before being
        /// passed to Connect.
        /// </summary>
        private string _userId = "";
        private string _password = "";
        private string _accountId = "";

        public string SignUpUrl { get; set; } = "";
        private ICMCFix SYNEVELFix;
        /// <summary>
        /// Reading Credentials here loads the saved settings into _credentials. The login control's
        /// height is then fixed at 150. The FIX connection's NewTick is wired once, so ticks that
        /// arrive while no NewQuote handler is attached are dropped.
        /// </summary>
        private SYNEVELDataFeed()
        {
            LoginControl = new CredentialsLoginControl(Credentials, "CMCmarkets");
            LoginControl.MinimumSize = new System.Drawing.Size(LoginControl.Size.Width, 150);
            LoginControl.MaximumSize = new System.Drawing.Size(LoginControl.Size.Width, 150);

            SYNEVELFix = SYNEVELFixFactory.Build();
            SYNEVELFix.NewTick += SYNEVELFix_NewTick;
        }

        #region IDataManager implementations
        public string FeedKey => "SYNEVEL Markets";
        public int Order => 0;
        public bool CanBeSelected { get; set; }
        public System.Drawing.Image MiniLogo => Properties.Resources.SYNEVEL;
        public UserControl LoginControl { get; }
        public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;
        public FeedStatus Status => _feedStatus;
        public bool LoggedIn => Status == FeedStatus.Connected;
        public bool Disposed { get; set; }

        public virtual ILoginCredentials Credentials
        {
            get
            {
                // Loaded from settings only once; later reads return the same object until the
                // setter replaces it.
                if (_credentials == null)
                {
                    _credentials = new SYNEVELLoginCredentials()
                    {
                        Login = Properties.SYNEVELSettings.Default.Login,
                        Password = Properties.SYNEVELSettings.Default.Password,
                        AccountId = Properties.SYNEVELSettings.Default.AccountId
                    };
                }
                return _credentials;
            }
            set
            {
                // Only a different, non-null SYNEVELLoginCredentials replaces the current one, and any
                // other value is ignored without error.
                if (value != null && _credentials != value && value is SYNEVELLoginCredentials)
                {
                    _credentials = value as SYNEVELLoginCredentials;
                }
            }
        }

        public event Action<string, bool> OnConnectionChanged;
        public Task Login(Action<string> onLogined)
        {
            // Reports a disconnect and throws before the status or credential fields change.
            if (!(LoginControl is CredentialsLoginControl))
            {
                OnConnectionChanged?.Invoke(FeedKey, false);
                throw new ArgumentException("Wrong loginControl for this DataManager");
            }

            // This cast cannot give null: the getter creates a SYNEVELLoginCredentials and the
            // setter accepts only that type.
            var credentials = Credentials as SYNEVELLoginCredentials;

            _userId = credentials.Login;
            _password = credentials.Password;
            _accountId = credentials.AccountId;

            // Set before LoginInternal starts, so callers see Connecting while Connect is pending.
            _feedStatus = FeedStatus.Connecting;
            return LoginInternal(onLogined);
        }
        async private Task LoginInternal(Action<string> onLogined)
        {
            string errorMessage = "";

            // When FirstConnect is set, the current session is closed before connecting again with
            // the new credentials.
            if (SYNEVELFix.FirstConnect)
            {
                SYNEVELFix.Disconnect();
            }

            bool isSuccesfulLogin = await SYNEVELFix.Connect(_userId, _password, _accountId);

            if (isSuccesfulLogin)
            {
                // Credentials are persisted only after a successful connect; SaveCredentials reads
                // _credentials, the same object the fields above were copied from.
                SaveCredentials();

                _feedStatus = FeedStatus.Connected;
            }
            else
            {
                errorMessage = "Data feed authentication failed!\n\rYou must sign up for a data feed account.";
                _feedStatus = FeedStatus.NotConnected;
            }

            // onLogined must not be null. It gets an empty string on success or the sign-up
            // message on failure, and runs before OnConnectionChanged.
            onLogined.Invoke(errorMessage);

            OnConnectionChanged?.Invoke(FeedKey, isSuccesfulLogin);
        }
        /// <summary>
        /// Writes the current credentials to the SYNEVEL settings and saves them, then sets
        /// Disposed to false.
        /// </summary>
        protected virtual void SaveCredentials()
        {
            Properties.SYNEVELSettings.Default.Login = _credentials.Login;
            Properties.SYNEVELSettings.Default.Password = _credentials.Password;
            Properties.SYNEVELSettings.Default.AccountId = _credentials.AccountId;

            Properties.SYNEVELSettings.Default.Save();

            _ = Properties.FXCMTradingBrokerSettings.Default;

            Disposed = false;
        }

        public void StopData()
        {
            // Uses the same FirstConnect guard as LoginInternal; entries in _subscriptions are
            // left as they are.
            if (SYNEVELFix.FirstConnect)
            {
                SYNEVELFix.Disconnect();
            }
        }
        #endregion

        #region IHistoryManager implementations
        public Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Returns a new empty HistoryRequestAnswer from a pool thread; every argument, the
            // token included, is ignored.
            return Task.Run(delegate ()
            {
                return new HistoryRequestAnswer();
            });
        }

        // The FIX feed serves no history: every form answers as the one above.
        public Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime, int barsCount, CancellationToken cancellationToken = default(CancellationToken))
            => GetHistory(feedKey, symbol, periodicity, interval, barsCount, cancellationToken);

        /// <summary>
        /// Passes barsCount 0; the start time, end time and timeout are dropped.
        /// </summary>
        public Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = 40, CancellationToken cancellationToken = default(CancellationToken))
            => GetHistory(feedKey, symbol, periodicity, interval, 0, cancellationToken);

        public Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = 40, CancellationToken cancellationToken = default(CancellationToken))
            => GetHistory(feedKey, symbol, periodicity, interval, barsCount, cancellationToken);

        /// <summary>
        /// As an async void method this returns to the caller at once; onCompleted runs only after
        /// the GetHistory task finishes.
        /// </summary>
        public async void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null, CancellationToken cancellationToken = default(CancellationToken))
            => onCompleted(await GetHistory(feedKey, symbol, periodicity, interval, barsCount, cancellationToken));
        #endregion

        #region ILevel1Provider implementations
        public event NewQuoteDelegate NewQuote;
        public List<string> AdditionalFields
        {
            get
            {
                // A new empty list on every read, so changes a caller makes to it are not kept.
                return new List<string>();
            }
        }
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            // The SubscriptionInfo objects here are the same ones whose counts Subscribe and
            // UnSubscribe change.
            return _subscriptions.Values;
        }
        public void Subscribe(string symbol)
        {
            // Example: two Subscribe("EURUSD") calls first add the entry with a count of 1, then
            // raise it to 2.
            lock (_subscriptionsLocker)
            {
                if (this._subscriptions.ContainsKey(symbol))
                {
                    this._subscriptions[symbol].NumberOfSubscribers++;
                }
                else
                {
                    this._subscriptions.TryAdd(symbol, new SubscriptionInfo(symbol, 1));
                }
            }
            // Runs outside the lock on every call, including repeat subscriptions to the same
            // symbol.
            SYNEVELFix.Subscribe(symbol);
        }
        public void UnSubscribe(string symbol)
        {
            // An unknown symbol does nothing. Following the Subscribe example, the first
            // UnSubscribe drops the count to 1 and keeps the feed. The second drops it to 0,
            // removes the entry and calls SYNEVELFix.Unsubscribe once.
            if (this._subscriptions.ContainsKey(symbol))
            {
                this._subscriptions[symbol].NumberOfSubscribers--;
                if (this._subscriptions[symbol].NumberOfSubscribers < 1)
                {
                    SubscriptionInfo si;
                    this._subscriptions.TryRemove(symbol, out si);
                    SYNEVELFix.Unsubscribe(symbol);
                }
            }
        }

        private void SYNEVELFix_NewTick(Tick obj)
        {
            // Each tick becomes a WrappedQuote built from Last as the price, with sizes of 1 on
            // ask and bid, an empty extra-field dictionary and false as the last argument; FeedKey
            // tells listeners which feed it came from.
            NewQuote?.Invoke(FeedKey, new WrappedQuote(obj.Symbol, obj.Last, obj.Volume, obj.Date, obj.Ask, 1, obj.Bid, 1, new Dictionary<string, decimal>(), false));
        }
        #endregion
    }
}
