/*
 * Routes order, position, account, connection and error events from the enabled trading brokers
 * and one portfolio manager to the application, keyed by the account name stored in a per-broker
 * settings map. DoWork loads that map from disk and then RefreshBrokers builds the broker list,
 * subscribes to each broker and auto-connects the ones whose settings allow it. Public operations
 * take an account name, resolve it to a broker through the settings map and the current Brokers
 * list, and forward the work, mostly on a background task or pool thread. Failures are reported
 * through NotifyError, which writes an alert and raises NewError. Dispose saves the settings map
 * before it clears it and releases the brokers.
 */
using M4.Trading.Base;
using M4.Data_Feed;
using M4.Data_Feed.Feeds.TDAmeritrade;
using M4.Data_Feed.InteractiveBroker;
using M4.Portfolio_Managers.Interfaces;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Controls;
using M4.Trading.FXCMTrading;
using M4.Trading.RithmicTrading;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;

namespace M4.Trading
{
    public class TradingManager : IDisposable
    {
        /// <summary>
        /// Passes the broker itself rather than an account name, and unlike the other forwarded
        /// events it is raised even when that broker has no account name in its settings.
        /// </summary>
        public event Action<ITradingBroker, AccountInfo> PrimaryAccountChanged;
        public event Action BrokerSettingsChanged;
        /// <summary>
        /// The string argument of this and the next four events is the AccountName from the
        /// sender's settings. Events from brokers with no non-empty account name are dropped before
        /// they get here.
        /// </summary>
        public event Action<string, OrderInfo> OrderUpdated;
        public event Action<string, PositionInfo> PositionUpdated;
        public event Action<string, AccountInfo> AccountUpdated;
        public event Action<string, string, bool?> ConnectionChanged;
        public event Action<string, string> NewError;

        /// <summary>
        /// Current set of brokers; it is replaced by RefreshBrokers and emptied by DisposeBrokers.
        /// Account-name lookups only find brokers that are in this list.
        /// </summary>
        public List<ITradingBroker> Brokers { get; private set; } = new List<ITradingBroker>();
        private ITradingBroker _currentBroker;
        /// <summary>
        /// Keyed by ITradingBroker.BrokerName or IPortfolioManager.Name. Each value holds the
        /// account name, visibility and auto-connect flag, and is the object later read and mutated
        /// by callers, so it is shared rather than copied.
        /// </summary>
        private Dictionary<string, BrokerSettings> _brokerSettings = new Dictionary<string, BrokerSettings>();
        /// <summary>
        /// Guards _brokerSettings and is also held while Brokers is scanned in the account lookups.
        /// </summary>
        private readonly object _locker = new object();

        #region Ctor
        public TradingManager()
        {
        }

        #endregion

        /// <summary>
        ///  Loads the broker settings and refreshes the brokers on a background thread.
        /// </summary>
        public void DoWork()
        {
            // Settings are reloaded before the refresh because RefreshBrokers adds default entries
            // for unknown brokers and reads AutoConnect and IsVisible. A reload afterwards would
            // replace the map and discard those entries.
            ThreadManager.Manager.StartNewBackgroundThread(() =>
            {
                ReloadBrokerSettings();
                RefreshBrokers();
            });
        }

        #region Local Events

        private void Broker_PrimaryAccountChanged(ITradingBroker sender, AccountInfo account)
        {
            PrimaryAccountChanged?.Invoke(sender, account);
        }

        private void Broker_PositionUpdated(ITradingBroker sender, PositionInfo position)
        {
            // The broker is resolved to its configured account name on every event, so renaming an
            // account in the settings takes effect for the next update.
            string accountName = GetAccountNameByBroker(sender);
            if (!string.IsNullOrEmpty(accountName))
            {
                PositionUpdated?.Invoke(accountName, position);
            }
        }

        private void Broker_OrderUpdated(ITradingBroker sender, OrderInfo order)
        {
            string accountName = GetAccountNameByBroker(sender);
            if (!string.IsNullOrEmpty(accountName))
            {
				// Only orders flagged as status-updated trigger a popup or sound; every order
				// update from a named account is still forwarded below.
				if (order.IsStatusUpdated)
				{
                    ShowConfirmation(order);
                } 

                OrderUpdated?.Invoke(accountName, order);
            }
        }

        private void ShowConfirmation(OrderInfo order)
        {
            // The confirmation switches come from the most recently used ticker template. Without
            // one, no popup or sound is produced for any status.
            TickerTemplate template = TradingLink.Manager.TickerTemplatesManager.GetLastTemplate();
            if (template == null)
            {
                return;
            }

            string body = string.Empty;
            ConfirmationInfo info = null;

            // Submitted and Working both count as placed, and Stopped is announced as a rejection.
            // Any status not listed leaves info null and ends the method quietly.
            switch (order.Status)
            {
                case OrderStatus.Submitted:
                case OrderStatus.Working:
                    body = $"Order {order.LocalOrderId} placed";
                    info = template.OrderPlacingConfirmation;
                    break;
                case OrderStatus.Cancelled:
                    body = $"Order {order.LocalOrderId} cancelled";
					info = template.OrderCancellationConfirmation;
					break;
                case OrderStatus.Filled:
					body = $"Order {order.LocalOrderId} filled";
					info = template.TradeConfirmation;
					break;
                case OrderStatus.Rejected:
                case OrderStatus.Stopped:
					body = $"Order {order.LocalOrderId} rejected";
					info = template.OrderRejectionConfirmation;
					break;
			}

            if (info == null)
            {
                return;
            }

            if (info.IsPopupEnabled)
            {
                // The popup title is the short status line, for example "Order 42 filled", and the
                // body is the order summary built by OrderToString.
                AlertManager.ShowPopup(body, OrderToString(order), true, "Arial", 9, "White");
            }

            if (info.IsSoundEnabled)
            {
                AlertManager.PlaySound(info.SoundFileName);
            }
        }

        private string OrderToString(OrderInfo order)
        {
            // Builds a one-line summary such as "Buy 2 @ LMT 101.5" for a limit order of quantity
            // 2 at 101.5. Market, MOO, MOC and MIT append StopPrice after their tag, and a type
            // not listed leaves just "Buy 2 @".
            string info = $"{order.Side} {order.Quantity} @";
            switch (order.Type)
            {
                case OrderType.Market:
                    info += $" MKT {order.StopPrice}";
                    break;
                case OrderType.MOO:
                    info += $" MOO {order.StopPrice}";
                    break;
                case OrderType.MOC:
                    info += $" MOC {order.StopPrice}";
                    break;
                case OrderType.MIT:
                    info += $" MIT {order.StopPrice}";
                    break;
                case OrderType.Stop:
                    info += $" STP {order.StopPrice}";
                    break;
                case OrderType.Limit:
                    info += $" LMT {order.LimitPrice}";
                    break;
                case OrderType.StopLimit:
                    // Stop-limit shows both prices, for example "Sell 1 @ STP 99 LMT 98.5".
                    info += $" STP {order.StopPrice} LMT {order.LimitPrice}";
                    break;
            }
            return info;
        }

        private void Broker_NewError(ITradingBroker sender, string message)
        {
            var accountName = GetAccountNameByBroker(sender);
            if (!string.IsNullOrEmpty(accountName))
            {
                NotifyError(accountName, message);
            }
        }

        /// <summary>
        /// Portfolio-manager errors are resolved to an account name through the portfolio lookup.
        /// That lookup can fall back to a broker entry whose key starts with the manager's Name.
        /// </summary>
        private void Portfolio_NewError(IPortfolioManager sender, string message)
        {
            var accountName = GetAccountNameByPortfolio(sender);
            if (!string.IsNullOrEmpty(accountName))
            {
                NotifyError(accountName, message);
            }
        }

        private void Broker_ConnectionChanged(ITradingBroker sender, string message, bool isConnected)
        {
            string accountName = GetAccountNameByBroker(sender);
            if (!string.IsNullOrEmpty(accountName))
            {
                ConnectionChanged?.Invoke(accountName, message, isConnected);
            }
        }

        private void Broker_AccountUpdated(ITradingBroker sender, AccountInfo account)
        {
            string accountName = GetAccountNameByBroker(sender);
            if (!string.IsNullOrEmpty(accountName))
            {
                AccountUpdated?.Invoke(accountName, account);
            }
        }

        #endregion

        #region Util

		/// <summary>
		/// Clear Brokers then Populate with Known brokers.
		/// </summary>
        public void RefreshBrokers()
        {
            // New lists are built first so that the swap into Brokers at the end happens in one
            // place. If an exception is thrown part way through, whatever was collected before it
            // is still swapped in.
            List<ITradingBroker> newBrokers = new List<ITradingBroker>();
            List<IPortfolioManager> newPortfolios = new List<IPortfolioManager>();
            try
            {
                if (frmMain.GInstance.RithmicBroker)
                {
                    newBrokers.Add(RithmicTradingBroker.Instance);
                }
                if (frmMain.GInstance.GainCapitalBroker)
                {
                    newBrokers.Add(GainCapitalDataFeed.Instance);
                }
                if (frmMain.GInstance.Stage5Broker)
                {
                    newBrokers.Add(Stage5TradingBroker.Instance);
                }
                // One instance serves both the broker flag and the advisor flag, so it is added
                // once even when both are set.
                if (frmMain.GInstance.IBBroker || frmMain.GInstance.IBAdvisor)
                {
                    newBrokers.Add(InteractiveBrokerDataFeed.Instance);
                }
                if (frmMain.GInstance.TDABroker)
                {
                    newBrokers.Add(TDADataFeed.Instance);
                }
                if (frmMain.GInstance.HalifaxGainCapitalBroker)
                {
                    newBrokers.Add(HalifaxGainTradingBroker.Instance);
                }
                if (frmMain.GInstance.HalifaxIBBroker)
                {
                    newBrokers.Add(HalifaxIBTradingBroker.Instance);
                }
                if (frmMain.GInstance.FXCMBroker)
                {
                    newBrokers.Add(FXCMDataFeed.Instance);
                }
                if (frmMain.GInstance.FriedbergBroker)
                {
                    newBrokers.Add(FriedbergDirect.Instance);
                }


                // The portfolio manager is always added, whatever the broker flags are.
                newPortfolios.Add(frmMain.GInstance.TalnetorApi);

                foreach (ITradingBroker broker in newBrokers)
                {
                    // Removing each handler before adding it keeps a broker that survives several
                    // refreshes from being subscribed more than once. Each event would otherwise
                    // be forwarded twice after the second refresh.
                    broker.AccountUpdated -= Broker_AccountUpdated;
                    broker.ConnectionChanged -= Broker_ConnectionChanged;
                    broker.NewError -= Broker_NewError;
                    broker.OrderUpdated -= Broker_OrderUpdated;
                    broker.PositionUpdated -= Broker_PositionUpdated;
                    broker.PrimaryAccountChanged -= Broker_PrimaryAccountChanged;
                    broker.AccountUpdated += Broker_AccountUpdated;
                    broker.ConnectionChanged += Broker_ConnectionChanged;
                    broker.NewError += Broker_NewError;
                    broker.OrderUpdated += Broker_OrderUpdated;
                    broker.PositionUpdated += Broker_PositionUpdated;
                    broker.PrimaryAccountChanged += Broker_PrimaryAccountChanged;

                    BrokerSettings settings = null;
                    // A broker seen for the first time gets a default BrokerSettings stored under
                    // its name. Later lookups and ChangeBrokerSettings then work on that same
                    // object.
                    lock (_locker)
                    {
                        string key = broker.BrokerName;
                        if (_brokerSettings.ContainsKey(key))
                        {
                            settings = _brokerSettings[key];
                        }
                        else
                        {
                            settings = new BrokerSettings();
                            _brokerSettings.Add(broker.BrokerName, settings);
                        }
                    }

                    // Only visible brokers with auto-connect enabled are connected here; the
                    // others wait for an explicit connect.
                    if (settings.IsVisible && settings.AutoConnect)
                    {
                        broker.Connect();
                    }
                }

                foreach (IPortfolioManager broker in newPortfolios)
                {
                    broker.NewErrorPortfolio += Portfolio_NewError;

                    BrokerSettings settings = null;
                    lock (_locker)
                    {
                        string key = broker.Name;
                        if (_brokerSettings.ContainsKey(key))
                        {
                            settings = _brokerSettings[key];
                        }
                        else
                        {
                            settings = new BrokerSettings();
                            _brokerSettings.Add(broker.Name, settings);
                        }
                    }

                    if (settings.IsVisible && settings.AutoConnect)
                    {
                        broker.Connect();
                    }
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            // Brokers that are also in the new set are taken out first, so DisposeBrokers only
            // unsubscribes and disposes brokers that were dropped. For example, if the old set is
            // {A, B} and the new set is {B, C}, only A is disposed and Brokers ends as {B, C}.
            Brokers.RemoveAll(newBrokers.Contains);
            DisposeBrokers();
            // DisposeBrokers has cleared the list, so the new set becomes the whole of Brokers.
            Brokers.AddRange(newBrokers);
        }

        public void ChangeBrokerSettings(ITradingBroker broker, BrokerSettings settings)
        {
            // An existing entry has its four fields overwritten in place, so anyone holding that
            // object, such as a caller of GetBrokerSettings, sees the change. An unknown key
            // stores the caller's object itself.
            lock (_locker)
            {
                string key = broker.BrokerName;
                if (_brokerSettings.ContainsKey(key))
                {
                    BrokerSettings oldSettings = _brokerSettings[key];
                    oldSettings.AccountName = settings.AccountName;
                    oldSettings.AutoConnect = settings.AutoConnect;
                    oldSettings.Comment = settings.Comment;
                    oldSettings.IsVisible = settings.IsVisible;
                }
                else
                {
                    _brokerSettings.Add(key, settings);
                }
            }

            // Raised outside the lock, so handlers can call back into the settings lookups without
            // waiting on _locker.
            BrokerSettingsChanged?.Invoke();
        }

        public void ChangeBrokerSettings(IPortfolioManager broker, BrokerSettings settings)
        {
            lock (_locker)
            {
                string key = broker.Name;
                if (_brokerSettings.ContainsKey(key))
                {
                    BrokerSettings oldSettings = _brokerSettings[key];
                    oldSettings.AccountName = settings.AccountName;
                    oldSettings.AutoConnect = settings.AutoConnect;
                    oldSettings.Comment = settings.Comment;
                    oldSettings.IsVisible = settings.IsVisible;
                }
                else
                {
                    _brokerSettings.Add(key, settings);
                }
            }

            BrokerSettingsChanged?.Invoke();
        }

        /// <summary>
        /// Only flips visibility on the shared settings object. The change reaches disk when
        /// SaveBrokerSettings runs, and nothing happens when the broker has no entry.
        /// </summary>
        public void HideAccount(ITradingBroker broker)
        {
            BrokerSettings settings = GetBrokerSettings(broker);
            if (settings != null)
            {
                settings.IsVisible = false;
                BrokerSettingsChanged?.Invoke();
            }
        }

        /// <summary>
        /// Lets callers that changed a settings object directly announce it to
        /// BrokerSettingsChanged listeners.
        /// </summary>
        public void BrokerSettingsChangedMethod()
        {
            BrokerSettingsChanged?.Invoke();
        }

        #endregion

        #region Info By Accounts

        /// <summary>
        /// Returns the stored object itself, or null when the broker has never been registered or
        /// configured.
        /// </summary>
        public BrokerSettings GetBrokerSettings(ITradingBroker broker)
        {
            BrokerSettings settings = null;
            lock (_locker)
            {
                if (_brokerSettings.ContainsKey(broker.BrokerName))
                {
                    settings = _brokerSettings[broker.BrokerName];
                }
            }

            return settings;
        }

        public BrokerSettings GetBrokerSettings(IPortfolioManager broker)
        {
            BrokerSettings settings = null;
            lock (_locker)
            {
                // The manager's own entry (ChangeBrokerSettings saves it under its Name) before a broker's
                // entry that starts with that Name (IB's "IB Trading").
                string key = _brokerSettings.ContainsKey(broker.Name) ? broker.Name : _brokerSettings.Keys.FirstOrDefault(x => x.StartsWith(broker.Name));
                if (key != null)
                {
                    settings = _brokerSettings[key];
                }
            }

            return settings;
        }

        /// <summary>
        /// Null when the broker has no settings entry. The event forwarders treat null and empty
        /// alike and drop the event.
        /// </summary>
        public string GetAccountNameByBroker(ITradingBroker broker)
        {
            BrokerSettings settings = GetBrokerSettings(broker);
            return settings?.AccountName;
        }

        public string GetAccountNameByPortfolio(IPortfolioManager broker)
        {
            BrokerSettings settings = GetBrokerSettings(broker);
            return settings?.AccountName;
        }

        public string GetBrokerNameByAccount(string accountName)
        {
            return FindBrokerByAccountName(accountName)?.BrokerName;
        }

        /// <summary>
        /// FirstOrDefault on the dictionary yields a default pair with a null Value when no entry
        /// matches, hence the Value check. Names are compared exactly, and if two entries share an
        /// account name the first one enumerated wins.
        /// </summary>
        public ITradingBroker FindBrokerByAccountName(string accountName)
        {
            lock (_locker)
            {
                KeyValuePair<string, BrokerSettings> settings = _brokerSettings.FirstOrDefault(x => x.Value.AccountName == accountName);
                if (settings.Value != null)
                {
                    // An entry whose key belongs to a portfolio manager, or to a broker not in the
                    // current list, yields null here.
                    return Brokers.Find(x => x.BrokerName == settings.Key);
                }
            }

            return null;
        }

        /// <summary>
        /// An account is listed only when its broker is connected, has a settings entry with a
        /// non-blank AccountName, and is marked visible.
        /// </summary>
        public List<string> GetLocalAccounts()
        {
            List<string> accounts = new List<string>();
            lock (_locker)
            {
                foreach (ITradingBroker broker in Brokers)
                {
                    if (broker.IsConnected && _brokerSettings.TryGetValue(broker.BrokerName, out var settings)
                           && !string.IsNullOrWhiteSpace(settings.AccountName) && settings.IsVisible)
                    {
                        accounts.Add(settings.AccountName);
                    }
                }
            }

            return accounts;
        }
        #endregion

        #region Data

        /// <summary>
        /// Gathers every account of every broker, including hidden and unnamed ones, since no
        /// settings are consulted here.
        /// </summary>
        public List<AccountInfo> GetAllAccounts()
        {
            List<AccountInfo> accounts = new List<AccountInfo>();
            foreach (ITradingBroker broker in Brokers)
            {
                accounts.AddRange(broker.Accounts);
            }

            return accounts;
        }

        /// <summary>
        /// Keyed by account name; brokers without one are skipped. If two brokers share a name, the
        /// later broker's orders overwrite the earlier ones. Each list is a ToList copy taken at
        /// call time.
        /// </summary>
        public Dictionary<string, List<OrderInfo>> GetAllOrders()
        {
            var allOrders = new Dictionary<string, List<OrderInfo>>();
            foreach (ITradingBroker broker in Brokers)
            {
                var accName = GetAccountNameByBroker(broker);
                if (!string.IsNullOrWhiteSpace(accName))
                {
                    allOrders[accName] = broker.Orders.ToList();
                }
            }
            return allOrders;
        }

        public List<PositionInfo> GetAllPositions()
        {
            List<PositionInfo> positions = new List<PositionInfo>();
            foreach (ITradingBroker broker in Brokers)
            {
                positions.AddRange(broker.Positions);
            }

            return positions;
        }

        /// <summary>
        /// The brokerName argument is resolved as an account name. An unknown name gives an empty
        /// list rather than null or an error.
        /// </summary>
        public List<PositionInfo> GetPositions(string brokerName, string symbol = null)
        {
            List<PositionInfo> result = new List<PositionInfo>();
            ITradingBroker broker = FindBrokerByAccountName(brokerName);
            if (broker != null)
            {
                if (string.IsNullOrWhiteSpace(symbol))
                {
                    result.AddRange(broker.Positions);
                }
                else
                {
                    result.AddRange(broker.Positions.Where(p => p.Symbol == symbol));
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the same lookup on a thread-pool task and returns its list.
        /// </summary>
        public Task<List<PositionInfo>> GetPositionsAsync(string brokerName, string symbol = null)
        {
            return Task.Run(() =>
            {
                return GetPositions(brokerName, symbol);
            });
        }

        /// <summary>
        /// Returns list of Orders
        /// </summary>
        /// <param name="brokerName"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        /// 
        public List<OrderInfo> GetOrders(string brokerName, string symbol = null)
        {
            List<OrderInfo> result = new List<OrderInfo>();
            ITradingBroker broker = FindBrokerByAccountName(brokerName);
            if (broker != null)
            {
                if (string.IsNullOrWhiteSpace(symbol))
                {
                    result.AddRange(broker.Orders);
                }
                else
                {
                    result.AddRange(broker.Orders.Where(o => o.Symbol == symbol));
                }
            }

            return result;
        }

        public Task<List<OrderInfo>> GetOrdersAsync(string brokerName, string symbol = null)
        {
            return Task.Run(() =>
            {
                return GetOrders(brokerName, symbol);
            });
        }

        #endregion

        #region Operation

        /// <summary>
        /// Returns Order with ID orderId
        /// </summary>
        /// <param name="brokerName"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderInfo GetOrderById(string brokerName, int orderId)
        {
            // Null when the account name does not resolve to a broker or the broker holds no order
            // with that local id.
            OrderInfo result = null;
            ITradingBroker broker = FindBrokerByAccountName(brokerName);
            if (broker != null)
            {
                result = GetOrderById(broker, orderId);
            }
            return result;
        }

        private OrderInfo GetOrderById(ITradingBroker tradingBroker, int orderId)
        {
            return tradingBroker.Orders.FirstOrDefault(x => x.LocalOrderId == orderId);
        }

        public PositionInfo GetPosition(string brokerName, string symbol)
        {
            PositionInfo result = null;
            ITradingBroker broker = FindBrokerByAccountName(brokerName);
            if (broker != null)
            {
                // Only an open position counts; closed positions for the same symbol are skipped.
                result = broker.Positions.FirstOrDefault(x => x.Symbol == symbol && !x.Closed);
            }

            return result;
        }
        public Task<int> PlaceOrderAsync(string brokerName, OrderInfo order)
        {
            return Task.Run(() =>
            {
                return PlaceOrder(brokerName, order);
            });
        }

        /// <summary>
        /// Runs synchronously and returns the local id, which is filled in from broker.NextOrderId
        /// when the caller passed zero or less. If the broker or its accounts are missing, the id
        /// is left as given, so a caller who passed 0 gets 0 back.
        /// </summary>
        public int PlaceOrder(string brokerName, OrderInfo order)
        {
            bool placed = false;
            ITradingBroker broker = FindBrokerByAccountName(brokerName);
            if (broker != null)
            {
                // The first loaded account of the broker is used as the target account.
                var accountId = broker.Accounts.FirstOrDefault()?.Id;
                if (!string.IsNullOrWhiteSpace(accountId))
                {
                    if (order.LocalOrderId <= 0)
                    {
                        order.LocalOrderId = broker.NextOrderId;
                    }

                    // AccountId is overwritten only when the broker is not "IB Trading" and
                    // advisor mode is off; otherwise the caller's AccountId is kept.
                    if (broker.BrokerName != "IB Trading" && !frmMain.GInstance.IBAdvisor)
                    {
                        order.AccountId = accountId;
                    }

                    broker.PlaceOrder(order);
                    placed = true;
                }
                else
                {
                    NotifyError(brokerName, "Can't place order. Accounts not loaded.");
                }
            }
            else
            {
                BrokerNotFound("Place Order", brokerName);
            }
            // A failed placement marks the order Stopped. When a broker was found it goes through
            // the same path as broker updates, so listeners see it and, for a status-updated
            // order, a rejection confirmation is shown.
            if (!placed)
            {
                order.Status = OrderStatus.Stopped;
                if(broker != null)
                {
                    Broker_OrderUpdated(broker, order);
                }
            }

            return order.LocalOrderId;
        }

        /// <summary>
        /// Queued on the pool and returns at once. The new order gets the broker's first account
        /// id, and nothing is sent or reported when the broker has no accounts loaded.
        /// </summary>
        public void ModifyOrder(string brokerName, int oldOrderId, OrderInfo newOrder)
        {
            ThreadManager.Manager.AddToPool(() =>
            {
                ITradingBroker broker = FindBrokerByAccountName(brokerName);
                if (broker != null)
                {
                    var accountId = broker.Accounts.FirstOrDefault()?.Id;
                    if (!string.IsNullOrWhiteSpace(accountId))
                    {
                        newOrder.AccountId = accountId;
                        broker.ModifyOrder(oldOrderId, newOrder);
                    }
                }
                else
                {
                    BrokerNotFound("Modify Order", brokerName);
                }
            });

        }

        /// <summary>
        /// Edits the broker's own order object in place and then sends it back as the modification.
        /// For example, a working limit order at 100 with newPrice 101 and newQuantity 2 ends up as
        /// LimitPrice 101, Quantity 2.
        /// </summary>
        public void ModifyOrder(string brokerName, int oldOrderId, decimal newPrice, decimal newQuantity)
        {
            ThreadManager.Manager.AddToPool(() =>
            {
                ITradingBroker broker = FindBrokerByAccountName(brokerName);
                if (broker != null)
                {
                    OrderInfo oldOrder = GetOrderById(broker, oldOrderId);
                    if (oldOrder != null && oldOrder.IsActive())
                    {
                        // A price of zero or less skips the whole change, quantity included.
                        if (newPrice > decimal.Zero)
                        {
                            // Stop and MIT move the stop price; Limit and StopLimit move the limit
                            // price. Other types keep their prices and only the quantity changes.
                            switch (oldOrder.Type)
                            {
                                case OrderType.Stop:
                                case OrderType.MIT:
                                    oldOrder.StopPrice = newPrice; break;
                                case OrderType.Limit:
                                case OrderType.StopLimit:
                                    oldOrder.LimitPrice = newPrice; break;
                            }

                            oldOrder.Quantity = newQuantity;
                            broker.ModifyOrder(oldOrderId, oldOrder);
                        }
                    }
                    else
                    {
                        OrderNotFound("Modify Order", brokerName, oldOrderId);
                    }
                }
                else
                {
                    BrokerNotFound("ModifyOrder", brokerName);
                }
            });
        }

		/// <summary>
		/// Same price rule as the price-and-quantity ModifyOrder, but the quantity is kept. A
		/// missing or inactive order is reported under the module name "Modify Order".
		/// </summary>
		public void ChangeOrderBoundaries(string brokerName, int oldOrderId, decimal price)
		{
            ThreadManager.Manager.AddToPool(() =>
            {
                ITradingBroker broker = FindBrokerByAccountName(brokerName);
                if (broker != null)
                {
                    OrderInfo oldOrder = GetOrderById(broker, oldOrderId);
                    if (oldOrder != null && oldOrder.IsActive())
                    {
                        if (price > decimal.Zero)
                        {
                            switch (oldOrder.Type)
                            {
                                case OrderType.Stop:
                                case OrderType.MIT:
                                    oldOrder.StopPrice = price; break;
                                case OrderType.Limit:
                                case OrderType.StopLimit:
                                    oldOrder.LimitPrice = price; break;
                            }
                            broker.ModifyOrder(oldOrderId, oldOrder);
                        }
                    }
                    else
                    {
                        OrderNotFound("Modify Order", brokerName, oldOrderId);
                    }
                }
                else
                {
                    BrokerNotFound("Change Order Boundaries", brokerName);
                }
            });
        }

        /// <summary>
        /// Queued on the pool. The broker is resolved on the pool thread at run time, not when the
        /// call is made.
        /// </summary>
        public void CancelOrder(string brokerName, int orderId)
        {
            ThreadManager.Manager.AddToPool(() =>
            {
                ITradingBroker broker = FindBrokerByAccountName(brokerName);
                if (broker != null)
                {
					CancelOrder(broker, orderId);
                }
                else
                {
                    BrokerNotFound("Cancel Order", brokerName);
                }
            });
        }

        /// <summary>
        /// Cancels the order by its exchange id when it is still active, then follows the link to
        /// its group. A child with a LocalParentOrderId cancels the parent recursively, for example
        /// stop 12 with parent 10 cancels 12 and then 10. Otherwise an ExchangeLinkedOrderId is
        /// cancelled directly. Any order that is found counts as cancelled, even an inactive one.
        /// </summary>
        private bool CancelOrder(ITradingBroker tradingBroker, int orderId)
        {
            bool isCanceled = false;
            OrderInfo order = GetOrderById(tradingBroker, orderId);
            if (order != null)
            {
                if (order.IsActive())
                {
                    object exchOrderId = order.ExchangeOrderId;
                    tradingBroker.CancelOrder(exchOrderId);
                }

                if (order.LocalParentOrderId != null)
                {
                    CancelOrder(tradingBroker, order.LocalParentOrderId.Value);
                }
                else if (order.ExchangeLinkedOrderId != null)
                {
                    tradingBroker.CancelOrder(order.ExchangeLinkedOrderId);
                }

                isCanceled = true;
            }

            // When the id is unknown, a placeholder order with that id and Cancelled status is
            // sent through the update path so listeners can drop it, and an error is raised.
            if (!isCanceled)
            {
                if (order != null)
                {
                    order.Status = OrderStatus.Cancelled;
                    Broker_OrderUpdated(tradingBroker, order);
                }
                else
                {
					Broker_OrderUpdated(tradingBroker, new OrderInfo()
					{
						LocalOrderId = orderId,
                        Status = OrderStatus.Cancelled,
					});
				}

                NotifyError(GetAccountNameByBroker(tradingBroker),
                    $"Can't cancel order {orderId}, because his isn't exist or already finished.");
            }

            return isCanceled;
        }

		/// <summary>
		/// Fills in the account and any missing local ids in the order entry, profit, stop. The
		/// entry is then tagged as Bracket so that UpdateOrderAutomatedType links the other two to
		/// it. Nothing is sent or reported when no account is loaded.
		/// </summary>
		public void PlaceBracketOrders(string brokerName, OrderInfo entryOrder, OrderInfo profitOrder, OrderInfo stopOrder)
        {
            ITradingBroker broker = FindBrokerByAccountName(brokerName);
            if (broker != null)
            {
                var accountId = broker.Accounts.FirstOrDefault()?.Id;
                if (!string.IsNullOrWhiteSpace(accountId))
                {
                    entryOrder.AccountId = accountId;
                    profitOrder.AccountId = accountId;
                    stopOrder.AccountId = accountId;

                    if (entryOrder.LocalOrderId <= 0)
                    {
                        entryOrder.LocalOrderId = broker.NextOrderId;
                    }

                    if (profitOrder.LocalOrderId <= 0)
                    {
                        profitOrder.LocalOrderId = broker.NextOrderId;
                    }

                    if (stopOrder.LocalOrderId <= 0)
                    {
                        stopOrder.LocalOrderId = broker.NextOrderId;
                    }

                    entryOrder.AutomatedOrderType = AutomatedOrderType.Bracket;

                    UpdateOrderAutomatedType(entryOrder, profitOrder, stopOrder);

                    broker.PlaceBracketOrders(entryOrder, profitOrder, stopOrder);
                }
            }
            else
            {
                BrokerNotFound("Place Bracket Orders", brokerName);
            }
        }

        /// <summary>
        /// Same preparation as the bracket call, with the main order first so that the other two
        /// become its children under the OSO type.
        /// </summary>
        public void PlaceOSOOrders(string brokerName, OrderInfo mainOrder, OrderInfo otherOrder, OrderInfo ocoOrder)
        {
            ITradingBroker broker = FindBrokerByAccountName(brokerName);
            if (broker != null)
            {
                var accountId = broker.Accounts.FirstOrDefault()?.Id;
                if (!string.IsNullOrWhiteSpace(accountId))
                {
                    mainOrder.AccountId = accountId;
                    otherOrder.AccountId = accountId;
                    ocoOrder.AccountId = accountId;

                    if (mainOrder.LocalOrderId <= 0)
                    {
                        mainOrder.LocalOrderId = broker.NextOrderId;
                    }

                    if (otherOrder.LocalOrderId <= 0)
                    {
                        otherOrder.LocalOrderId = broker.NextOrderId;
                    }

                    if (ocoOrder.LocalOrderId <= 0)
                    {
                        ocoOrder.LocalOrderId = broker.NextOrderId;
                    }

                    mainOrder.AutomatedOrderType = AutomatedOrderType.OSO;

                    UpdateOrderAutomatedType(mainOrder, otherOrder, ocoOrder);

                    broker.PlaceOSOOrders(mainOrder, otherOrder, ocoOrder);
                }
            }
            else
            {
				BrokerNotFound("Place OSO Orders", brokerName);
			}
        }

        /// <summary>
        /// Unlike the other group placements, advisor mode leaves the legs' AccountId as the caller
        /// set it. leg1 is the parent that names the group.
        /// </summary>
        public void PlaceOCOOrders(string brokerName, OrderInfo leg1Order, OrderInfo leg2Order)
        {
            ITradingBroker broker = FindBrokerByAccountName(brokerName);
            if (broker != null)
            {
                var accountId = broker.Accounts.FirstOrDefault()?.Id;
                if (!string.IsNullOrWhiteSpace(accountId))
                {
                    if (!frmMain.GInstance.IBAdvisor)
                    {
                        leg1Order.AccountId = accountId;
                        leg2Order.AccountId = accountId;
                    }

                    if (leg1Order.LocalOrderId <= 0)
                    {
                        leg1Order.LocalOrderId = broker.NextOrderId;
                    }

                    if (leg2Order.LocalOrderId <= 0)
                    {
                        leg2Order.LocalOrderId = broker.NextOrderId;
                    }

                    leg1Order.AutomatedOrderType = AutomatedOrderType.OCO;

                    UpdateOrderAutomatedType(leg1Order, leg2Order);

                    broker.PlaceOCOOrders(leg1Order, leg2Order);
                }
            }
            else
            {
				BrokerNotFound("Place OCO Orders", brokerName);
			}
        }

        /// <summary>
        /// The first order is the parent and its AutomatedOrderType chooses the linking. An empty
        /// array or any other type leaves every order unchanged.
        /// </summary>
        private void UpdateOrderAutomatedType(params OrderInfo[] orders)
        {
            if (orders.Length > 0)
            {
                OrderInfo parentOrder = orders[0];
                switch (parentOrder.AutomatedOrderType)
                {
                    case AutomatedOrderType.OCO:
                        {
                            // OCO legs, the parent included, share a Group label built from the
                            // parent's id, for example "OCO 57" when leg1 has LocalOrderId 57.
                            string id = "OCO " + parentOrder.LocalOrderId;

                            foreach (OrderInfo order in orders)
                            {
                                order.Group = id;
                                order.AutomatedOrderType = parentOrder.AutomatedOrderType;
                            }
                        }
                        break;
                    case AutomatedOrderType.OSO:
                    case AutomatedOrderType.Bracket:
                        {
                            // For OSO and Bracket, only the non-parent orders get the parent's id
                            // and type; the parent's own fields are left alone.
                            int? id = parentOrder.LocalOrderId;

                            foreach (OrderInfo order in orders)
                            {
                                if (parentOrder != order)
                                {
                                    order.LocalParentOrderId = id;
                                    order.AutomatedOrderType = parentOrder.AutomatedOrderType;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Kill is just a cancel, but it cancels all with that order side e.g. buy/sell
        /// </summary>
        /// <param name="brokerName"></param>
        /// <param name="symbol"></param>
        /// <param name="orderSide"></param>
        /// <returns></returns>
        public Task KillOrders(string brokerName, string symbol, OrderSide orderSide = OrderSide.Unknown)
        {
            return Task.Run(() =>
            {
                ITradingBroker broker = FindBrokerByAccountName(brokerName);
                if (broker != null)
                {
                    // OrderSide.Unknown matches both sides. ToList takes a fixed copy, so the loop
                    // is not iterating the broker's live collection while the cancels are being
                    // sent.
                    foreach (OrderInfo order in broker.Orders.Where(x => (orderSide == OrderSide.Unknown || x.Side == orderSide) && x.Symbol == symbol && x.IsActive()).ToList())
                    {
                        CancelOrder(broker, order.LocalOrderId);
                    }
                }
                else
                {
                    BrokerNotFound("Kill Orders", brokerName);
                }
            });
        }

        /// <summary>
        /// Runs on a new task and closes only the first open position for the symbol. A missing
        /// position or broker is reported as an error.
        /// </summary>
        public void ClosePosition(string brokerName, string symbol)
        {
            Task.Factory.StartNew(() =>
            {
                ITradingBroker broker = FindBrokerByAccountName(brokerName);
                if (broker != null)
                {
                    PositionInfo position = broker.Positions.FirstOrDefault(x => x.Symbol == symbol && !x.Closed);
                    if (position != null)
                    {
                        ClosePosition(broker, position);
                    }
                    else
                    {
                        PositionNotFound("Close Position", brokerName, symbol);
                    }
                }
                else
                {
                    BrokerNotFound("Close Position", brokerName);
                }
            });
        }

        /// <summary>
        /// Sends one opposite-side order for twice the open size, so that the fill flips the
        /// position. For example, a long of 5 becomes a Sell of 10, leaving a short of 5.
        /// </summary>
        public void ReversePosition(string brokerName, string symbol)
        {
            Task.Factory.StartNew(() =>
            {
                var error = string.Empty;
                ITradingBroker broker = FindBrokerByAccountName(brokerName);
                if (broker != null)
                {
                    var accountId = broker.Accounts.FirstOrDefault()?.Id;
                    PositionInfo position = broker.Positions.FirstOrDefault(x => x.Symbol == symbol && !x.Closed);
                    if (position != null && !string.IsNullOrWhiteSpace(accountId))
                    {
                        OrderInfo order = new OrderInfo()
                        {
                            Symbol = position.Symbol,
                            Open = DateTime.UtcNow,
                            Side = position.Quantity < decimal.Zero ? OrderSide.Buy : OrderSide.Sell,
                            Quantity = Math.Abs(position.Quantity) * 2,
                            TIF = Expiration.GTC,
                            AccountId = accountId,
                        };
                        broker.PlaceOrder(order);
                    }
                    else
                    {
                        error = "Position of symbol " + symbol + " for " + brokerName + " not found.";
                    }
                }
                else
                {
                    error = "Broker with name " + brokerName + " not found.";
                }

                if (!string.IsNullOrEmpty(error))
                {
                    // Reported with no broker name, so the alert reads "Can't execute Reverse
                    // Position: ..." and NewError receives null as the name.
                    NotifyError("Reverse Position", error, null);
                }
            });
        }

        /// <summary>
        /// Unlike ClosePosition, every open position whose symbol matches is closed, each with its
        /// own order, walking a copied list.
        /// </summary>
        public Task ExitAll(string brokerName, string symbol)
        {
            return Task.Run(() =>
            {
                ITradingBroker broker = FindBrokerByAccountName(brokerName);

                if (broker != null)
                {
                    var positions = broker.Positions.ToList();
                    for (var i = 0; i < positions.Count; i++)
                    {
                        PositionInfo position = positions[i];

                        if (!position.Closed && Equals(position.Symbol, symbol))
                        {
                            ClosePosition(broker, position);
                        }
                    }
                }
                else
                {
                    NotifyError("Exit All Positions", "Broker with name " + brokerName + " not found.", null);
                }
            });
        }

        #endregion

        #region Error Message

        /// <summary>
        /// For example, BrokerNotFound("Cancel Order", "Acct1") writes "Acct1 - Cancel Order:
        /// Broker with name Acct1 not found." and raises NewError("Acct1", message).
        /// </summary>
        private void BrokerNotFound(string moduleName, string brokerName)
        {
            var message = "Broker with name " + brokerName + " not found.";
            NotifyError(moduleName, message, brokerName);
        }
        private void PositionNotFound(string moduleName, string brokerName, string symbol)
        {
            var message = "Position of symbol " + symbol + " for " + brokerName + " not found.";
            NotifyError(moduleName, message, brokerName);
        }
        private void OrderNotFound(string moduleName, string brokerName, int orderId)
        {
            var message = "Order " + orderId + " not found or already finished.";
            NotifyError(moduleName, message, brokerName);
        }

        /// <summary>
        /// The first argument is used as the prefix of the alert text and as the NewError name;
        /// callers pass an account name here.
        /// </summary>
        private void NotifyError(string brokerName, string message)
        {
            // The null-conditional skips the output window when no main form exists, while
            // NewError is still raised.
            frmMain.GInstance?.WriteWarningOutput(brokerName + ": " + message, OutputIcon.Warning, OutputType.Alerts);
            NewError?.Invoke(brokerName, message);
        }

        private void NotifyError(string moduleName, string message, string brokerName)
        {
            // With a name, the text reads "name - module: message"; with null, it reads "Can't
            // execute module: message".
            frmMain.GInstance?.WriteWarningOutput(brokerName != null ? brokerName + " - " + moduleName + ": " + message : "Can't execute " + moduleName + ": " + message, OutputIcon.Warning, OutputType.Alerts);
            NewError?.Invoke(brokerName, message);
        }

        #endregion
        private void ChangeBroker(ITradingBroker broker)
        {
            if (_currentBroker != null)
            {
                _currentBroker.AccountUpdated -= Broker_AccountUpdated;
                _currentBroker.ConnectionChanged -= Broker_ConnectionChanged;
                _currentBroker.NewError -= Broker_NewError;
                _currentBroker.OrderUpdated -= Broker_OrderUpdated;
                _currentBroker.PositionUpdated -= Broker_PositionUpdated;
                _currentBroker.PrimaryAccountChanged -= Broker_PrimaryAccountChanged;
            }

            if (broker != null)
            {
                broker.AccountUpdated += Broker_AccountUpdated;
                broker.ConnectionChanged += Broker_ConnectionChanged;
                broker.NewError += Broker_NewError;
                broker.OrderUpdated += Broker_OrderUpdated;
                broker.PositionUpdated += Broker_PositionUpdated;
                broker.PrimaryAccountChanged += Broker_PrimaryAccountChanged;
            }
        }

        /// <summary>
        /// Builds a GTC order on the opposite side for the absolute position size, for example Buy
        /// 3 for a position of -3, and sets no order type or price. Nothing is sent when the broker
        /// has no account loaded.
        /// </summary>
        private void ClosePosition(ITradingBroker tradingBroker, PositionInfo position)
        {
            var accountId = tradingBroker.Accounts.FirstOrDefault()?.Id;
            if (!string.IsNullOrWhiteSpace(accountId))
            {
                OrderInfo order = new OrderInfo()
                {
                    Symbol = position.Symbol,
                    Open = DateTime.UtcNow,
                    Side = position.Quantity < decimal.Zero ? OrderSide.Buy : OrderSide.Sell,
                    Quantity = Math.Abs(position.Quantity),
                    TIF = Expiration.GTC,
                    AccountId = accountId,
                };

                tradingBroker.PlaceOrder(order);
            }
        }

        #region Persistance

        /// <summary>
        /// Replaces the whole map only after a successful read. A missing file or a failed read
        /// keeps the current settings, and the failure is written as a warning only when the main
        /// form exists.
        /// </summary>
        public void ReloadBrokerSettings()
        {
            Dictionary<string, BrokerSettings> settings = null;
            try
            {
                var path = PathConstants.BrokersSettings;
                if (File.Exists(path))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    using (FileStream file = FileManager.CreateReadStream(path))
                    {
                        // The file holds a BinaryFormatter image of the entire dictionary, so the
                        // key names and the BrokerSettings shape must match what
                        // SaveBrokerSettings wrote.
                        settings = (Dictionary<string, BrokerSettings>)formatter.Deserialize(file);
                    }
                }
            }
            catch (Exception ex)
            {
                if (frmMain.GInstance != null)
                {
                    frmMain.GInstance.WriteWarningOutput($"Failed to load broker manager settings. {ex}", OutputIcon.Warning, OutputType.Alerts);
                }
            }

            if (settings != null)
            {
                _brokerSettings = settings;
            }
        }

        public void SaveBrokerSettings()
        {
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // FileMode.Create truncates any existing file, so each save rewrites the full map.
                using (FileStream file = new FileStream(PathConstants.BrokersSettings, FileMode.Create))
                {
                    formatter.Serialize(file, _brokerSettings);
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteWarningOutput($"Can't save broker manager settings. {ex}", OutputIcon.Warning, OutputType.Alerts);
            }
        }

        #endregion

        /// <summary>
        /// Unsubscribes before disposing so a disposed broker cannot call back into this manager,
        /// then empties Brokers.
        /// </summary>
        private void DisposeBrokers()
        {
            if (Brokers != null && Brokers.Count > 0)
            {
                foreach (ITradingBroker broker in Brokers)
                {
                    broker.AccountUpdated -= Broker_AccountUpdated;
                    broker.ConnectionChanged -= Broker_ConnectionChanged;
                    broker.NewError -= Broker_NewError;
                    broker.OrderUpdated -= Broker_OrderUpdated;
                    broker.PositionUpdated -= Broker_PositionUpdated;
                    broker.PrimaryAccountChanged -= Broker_PrimaryAccountChanged;
                    broker.Dispose();
                }

                Brokers.Clear();
            }
        }

        /// <summary>
        /// Only marks each order Rejected with the message; no event is raised, so callers must
        /// publish the change themselves.
        /// </summary>
        public static void RejectOrders(string message, params OrderInfo[] orders)
        {
            foreach (OrderInfo order in orders)
            {
                order.Status = OrderStatus.Rejected;
                order.Message = message;
            }
        }

        #region IDisposable

        public void Dispose()
        {
            // Saving must come before the map is cleared; otherwise an empty map would be written
            // over the stored settings.
            SaveBrokerSettings();

            lock (_locker)
            {
                _brokerSettings.Clear();
            }

            DisposeBrokers();

            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
