/*
 * Wraps a QuickFIX socket initiator around a FixService application to log on to a FIX session,
 * pass on ticks and manage symbol subscriptions. Connect puts the credentials on the service,
 * builds the initiator from "client.cfg" once under a lock, starts it and awaits the service's
 * OnLogined callback; a failed logon goes through Disconnect. Ticks raised by the service are
 * raised again through this class's NewTick event. Disconnect and Dispose both log out and dispose
 * the initiator, and Dispose also drops the service, which Connect then rebuilds.
 */
using System;
using System.Threading.Tasks;
using SYNEVEL.api.Helpers;
using SYNEVEL.api.Interfaces;
using QuickFix;
using QuickFix.Transport;

namespace SYNEVEL.api
{
    /// <summary>
    /// SYNEVELFix
    /// </summary>
    public class SYNEVELFix : IDisposable, ICMCFix
    {
        private FixService _application;
        public bool FirstConnect { get; set; }

        public SYNEVELFix()
        {
            _application = new FixService();
            _application.NewTick += _application_NewTick;
        }

        private object _initiatorLocker = new object();
        /// <summary>
        /// Connect
        /// </summary>
        public async Task<bool> Connect(string username, string password, string accountId)
        {
            if (_application == null)
            {
                _application = new FixService();
                _application.NewTick += _application_NewTick;
            }

            _application.Username = username;
            _application.Password = password;
            _application.AccountId = accountId;

            // The logon result arrives through the OnLogined callback, so a TaskCompletionSource
            // turns it into an awaitable task; TrySetResult ignores any callback after the first.
            var logonResult = new TaskCompletionSource<bool>();

            lock (_initiatorLocker)
            {
                // A fresh initiator, and FirstConnect = true, happen only when none exists, so a
                // repeat Connect reuses the running one.
                if (_initiator == null)
                {
                    FirstConnect = true;
                    SessionSettings settings = new SessionSettings("client.cfg");
                    IMessageStoreFactory storeFactory = new FileStoreFactory(settings);
                    ILogFactory logFactory = new FileLogFactory(settings);
                    _initiator = new SocketInitiator(_application, storeFactory, settings, logFactory);
                }
            }

            Action<bool> onLogined = response =>
            {
                logonResult.TrySetResult(response);
            };

            _application.FirstSession = true;
            _application.FirstLogon = true;
            // The handler is attached before Start so a logon finishing during Start is still
            // seen, and it is removed after the await.
            _application.OnLogined += onLogined;

            _initiator?.Start();

            // There is no timeout: Connect returns only once OnLogined fires.
            var connected = await logonResult.Task;
            if (!connected)
            {
                Disconnect();
            }

            if (_application != null)
            {
                _application.OnLogined -= onLogined;
            }

            // Success needs both a true logon result and a non-blank AccountId on the service.
            return connected && !string.IsNullOrWhiteSpace(_application.AccountId);
        }

        private void _application_NewTick(Tick tick)
        {
            NewTick?.Invoke(tick);
        }

        public event Action<Tick> NewTick;


        /// <summary>
        /// Disconnect
        /// </summary>
        public void Disconnect()
        {
            lock (_initiatorLocker)
            {
                if (_initiator != null)
                {
                    // Logout is requested before the initiator is disposed and cleared; clearing
                    // it lets the next Connect build a new one.
                    _application?.SessionLogout();
                    _initiator?.Dispose();
                    _initiator = null;
                }
            }
        }

        // Flag: Has Dispose already been called?
        bool _disposed;

        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            // Managed members are released only on an explicit Dispose; the finalizer path only
            // marks the object disposed.
            if (disposing)
            {
                _application.SessionLogout();
                _application = null;

                _initiator?.Dispose();
                _initiator = null;
            }

            _disposed = true;
        }

        ~SYNEVELFix()
        {
            Dispose(false);
        }

        private SocketInitiator _initiator;

        public void Subscribe(string symbol)
        {
            _application.Subscribe(symbol);
        }

        public void Unsubscribe(string symbol)
        {
            _application.Unsubscribe(symbol);
        }
    }
}
