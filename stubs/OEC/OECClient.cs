// Stand-in for OECClient of the OEC (OpenECry / GAIN Capital) API, used by 005's GainCapitalDataFeed
// (and Stage5TradingBroker, HalifaxGainTradingBroker) and SymbolFinder. It answers in-process, on its
// own event thread, instead of talking to the OEC servers: Connect accepts any user on this machine
// (host 127.0.0.1, localhost or empty; the host comes from 005's settings) and raises OnLoginComplete
// with one customer account; symbol lookups, bars (RequestBars, then an empty batch to end) and
// prices (Subscribe) come from the local bar files (stubs/LocalBarFiles), an unknown symbol's lookup
// returns no contract; orders are held in memory, confirmed under a server ID and market orders
// filled at the latest bar's close (OnOrderConfirmed, OnOrderStateChanged, OnOrderFilled, then the
// position and balance events).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using LocalBarFiles;
using OEC.API.Custom;
using OEC.Data;

namespace OEC.API
{
    public class OECClient
    {
        private readonly EventQueue _events = new EventQueue("OEC events");
        private readonly object _lock = new object();
        private readonly List<Subscription> _subscriptions = new List<Subscription>();
        private readonly List<Account> _accounts = new List<Account>();
        private bool _connecting;
        private int _nextTemporaryId = -1;
        private int _nextOrderId = 1;

        public event Action OnLoginComplete;
        public event Action<FailReason> OnLoginFailed;
        public event Action<bool> OnDisconnected;
        /// <summary>
        /// OnError, Disposed and OnAccountSummaryChanged are never raised by this stub, whereas the
        /// live client reports errors and account summary updates through them.
        /// </summary>
        public event Action<Exception> OnError;
        public event EventHandler Disposed;
        public event Action<SymbolLookupCriteria, ContractList> OnSymbolLookupReceived;
        public event Action<Subscription, Bar[]> OnBarsReceived;
        public event Action<Contract, Price> OnPriceChanged;
        public event Action<Account, Currency> OnAccountSummaryChanged;
        public event Action<Account, Currency> OnBalanceChanged;
        public event Action<Account, Position> OnAvgPositionChanged;
        public event Action<Account, Position> OnDetailedPositionChanged;
        public event Action<Order, int> OnOrderConfirmed;
        public event Action<Order, OrderState> OnOrderStateChanged;
        public event Action<Order, Fill> OnOrderFilled;
        public event Action<Order, Command> OnCommandUpdated;

        public string UUID { get; set; }
        public bool CompleteConnected { get; private set; }
        public bool ConnectionClosed => !CompleteConnected && !_connecting;
        public Contracts Contracts { get; } = new Contracts();
        public Orders Orders { get; } = new Orders();

        public IEnumerable<Account> Accounts
        {
            get { lock (_lock) return _accounts.ToList(); }
        }

        /// <summary>The price subscriptions.</summary>
        public IEnumerable<Subscription> Subscriptions
        {
            get { lock (_lock) return _subscriptions.ToList(); }
        }

        #region Connection
        /// <summary>
        /// port, password and UUID play no part here; the live client sends them to the OEC
        /// servers, which refuse a wrong password.
        /// </summary>
        public void Connect(string host, int port, string userName, string password)
        {
            _connecting = true;
            _events.Post(() =>
            {
                _connecting = false;
                if (!IsThisMachine(host))
                {
                    OnLoginFailed?.Invoke(FailReason.ConnectionFailed);
                    return;
                }
                if (string.IsNullOrEmpty(userName))
                {
                    OnLoginFailed?.Invoke(FailReason.InvalidUserOrPassword);
                    return;
                }
                lock (_lock)
                {
                    if (_accounts.Count == 0)
                    {
                        var account = new Account { Name = "DEMO001", Type = AccountType.Customer };
                        account.TotalBalance.Cash = account.TotalBalance.NetLiq = 100000;
                        _accounts.Add(account);
                    }
                }
                CompleteConnected = true;
                OnLoginComplete?.Invoke();
            });
        }

        public void Disconnect()
        {
            if (!CompleteConnected) return;
            CompleteConnected = false;
            _events.Post(() => OnDisconnected?.Invoke(false));
        }
        #endregion

        #region Market data
        /// <summary>Finds the bar-file symbol equal to SearchText (any case); an unknown symbol gives an empty list.</summary>
        public void SymbolLookup(SymbolLookupCriteria criteria)
        {
            if (!CompleteConnected) throw new InvalidOperationException("Not connected.");
            var text = criteria.SearchText?.Trim();
            var name = BarStore.Symbols().FirstOrDefault(s => string.Equals(s, text, StringComparison.OrdinalIgnoreCase));
            var contracts = new ContractList(name == null ? new Contract[0] : new[] { Contracts.Add(name) });
            _events.Post(() => OnSymbolLookupReceived?.Invoke(criteria, contracts));
        }

        /// <summary>One price from the latest bar.</summary>
        public Subscription Subscribe(Contract contract, bool conflated)
        {
            var subscription = new Subscription(contract);
            lock (_lock) _subscriptions.Add(subscription);
            var bars = BarStore.Read(contract.Symbol);
            if (bars != null && bars.Count > 0)
            {
                var last = bars[bars.Count - 1];
                var previous = bars.Count > 1 ? bars[bars.Count - 2].Close : last.Open;
                var price = new Price
                {
                    LastPrice = last.Close, LastVol = (int)Math.Min(last.Volume, int.MaxValue), LastDateTime = ToUtc(last.Date),
                    AskPrice = last.Close, BidPrice = last.Close, Change = last.Close - previous,
                    TotalVol = (int)Math.Min(last.Volume, int.MaxValue), HighPrice = last.High, LowPrice = last.Low,
                    OpenPrice = last.Open, Settlement = previous
                };
                _events.Post(() => OnPriceChanged?.Invoke(contract, price));
            }
            return subscription;
        }

        public void Unsubscribe(Contract contract)
        {
            lock (_lock) _subscriptions.RemoveAll(s => s.Contract == contract);
        }

        /// <summary>The bars in the duration (end, start, newest count), then an empty batch that ends the request.</summary>
        public Subscription RequestBars(Contract contract, Duration duration, BarDescription description)
        {
            var subscription = new Subscription(contract);
            var bars = (BarStore.Read(contract.Symbol) ?? new List<LocalBarFiles.Bar>()).AsEnumerable();
            if (duration.End.HasValue) bars = bars.Where(b => ToUtc(b.Date) <= duration.End.Value);
            if (duration.Start.HasValue) bars = bars.Where(b => ToUtc(b.Date) >= duration.Start.Value);
            var list = bars.ToList();
            if (duration.Count > 0) list = list.Skip(Math.Max(0, list.Count - duration.Count)).ToList();
            // CloseTimestamp is set to the bar's open time here, while in live bars it is the
            // close time.
            var batch = list.Select(b => new Bar
            {
                Timestamp = ToUtc(b.Date), CloseTimestamp = ToUtc(b.Date), Open = b.Open, High = b.High, Low = b.Low, Close = b.Close,
                Volume = (long)b.Volume
            }).ToArray();
            if (batch.Length > 0)
                _events.Post(() => OnBarsReceived?.Invoke(subscription, batch));
            _events.Post(() => OnBarsReceived?.Invoke(subscription, new Bar[0]));
            return subscription;
        }

        public void CancelSubscription(Subscription subscription)
        {
            lock (_lock) _subscriptions.Remove(subscription);
        }
        #endregion

        #region Orders
        public OrderDraft CreateDraft()
        {
            return new OrderDraft();
        }

        public OrderDraft CreateDraft(Order order)
        {
            return new OrderDraft
            {
                Source = order, Account = order.Account, Contract = order.Contract, Type = order.Type, Side = order.Side,
                Quantity = order.Quantity, Price = order.Price, Price2 = order.Price2, Flags = order.Flags, End = order.Versions.Last.End
            };
        }

        public Order SendOrder(OrderDraft draft)
        {
            var order = NewOrder(draft);
            _events.Post(() => Process(order));
            return order;
        }

        /// <summary>Orders that cancel each other: the first to fill closes the others.</summary>
        public Order[] SendOCOOrders(OrderDraft[] drafts)
        {
            var orders = drafts.Select(NewOrder).ToArray();
            for (int i = 0; i < orders.Length; i++)
                orders[i].OCO = orders[(i + 1) % orders.Length] == orders[i] ? null : orders[(i + 1) % orders.Length];
            foreach (var order in orders)
                _events.Post(() => Process(order));
            return orders;
        }

        /// <summary>A main order and its children; two children cancel each other. Children work once the main order is filled.</summary>
        public Order[] SendLinkedOrders(OrderDraft main, OrderDraft[] others)
        {
            var parent = NewOrder(main);
            var children = others.Select(NewOrder).ToArray();
            foreach (var child in children)
                child.Parent = parent;
            if (children.Length == 2)
            {
                children[0].OCO = children[1];
                children[1].OCO = children[0];
            }
            var orders = new[] { parent }.Concat(children).ToArray();
            foreach (var order in orders)
                _events.Post(() => Process(order));
            return orders;
        }

        /// <summary>Changes quantity and prices of a working order.</summary>
        public Order ModifyOrder(OrderDraft draft)
        {
            var order = draft.Source;
            lock (_lock)
            {
                order.Quantity = draft.Quantity;
                order.Price = draft.Price;
                order.Price2 = draft.Price2;
                order.Versions.Add(new Version { End = draft.End });
            }
            _events.Post(() => OnCommandUpdated?.Invoke(order, new Command { Type = CommandType.Modify, State = CommandState.Executed }));
            return order;
        }

        public void CancelOrder(Order order)
        {
            _events.Post(() =>
            {
                if (!order.IsFinalState)
                    SetState(order, OrderState.Closed, "Cancelled");
            });
        }

        private Order NewOrder(OrderDraft draft)
        {
            var order = new Order
            {
                Account = draft.Account, Contract = draft.Contract, Type = draft.Type, Side = draft.Side, Quantity = draft.Quantity,
                Price = draft.Price, Price2 = draft.Price2, Flags = draft.Flags, Timestamp = DateTime.UtcNow
            };
            lock (_lock) order.ID = _nextTemporaryId--;
            order.Versions.Add(new Version { End = draft.End });
            order.States.Add(new State { OrderState = OrderState.New, Timestamp = DateTime.UtcNow });
            Orders.Add(order);
            return order;
        }

        /// <summary>On the event thread: confirm under a server ID, then work (or wait for the parent's fill).</summary>
        private void Process(Order order)
        {
            int oldId;
            lock (_lock)
            {
                oldId = order.ID;
                order.ID = _nextOrderId++;
            }
            OnOrderConfirmed?.Invoke(order, oldId);
            if (order.Parent != null && !order.Parent.IsFilled)
                SetState(order, OrderState.Pending, "Waiting for the main order");
            else
                Work(order);
        }

        private void Work(Order order)
        {
            SetState(order, OrderState.Working);
            // Only market, MOO and MOC orders fill in this stub; limit and stop orders stay
            // Working for good, where the live servers fill them once the market reaches their
            // price.
            if (order.Type == OrderType.Market || order.Type == OrderType.MOO || order.Type == OrderType.MOC)
                FillOrder(order);
        }

        private void SetState(Order order, OrderState state, string comments = "")
        {
            var old = order.CurrentState;
            order.States.Add(new State { OrderState = state, Comments = comments, Timestamp = DateTime.UtcNow });
            OnOrderStateChanged?.Invoke(order, old);
        }

        /// <summary>Fills the whole order at the latest bar's close and books it.</summary>
        private void FillOrder(Order order)
        {
            var last = BarStore.Last(order.Contract.Symbol);
            if (last == null)
            {
                SetState(order, OrderState.Rejected, "No price for " + order.Contract.Symbol);
                return;
            }
            var fill = new Fill
            {
                Order = order, Quantity = order.IsBuySide ? order.Quantity : -order.Quantity, Price = last.Close, Timestamp = DateTime.UtcNow
            };
            var old = order.CurrentState;
            order.Fills.Add(fill);
            order.States.Add(new State { OrderState = OrderState.Filled, Comments = "Filled", Timestamp = fill.Timestamp });
            OnOrderFilled?.Invoke(order, fill);
            OnOrderStateChanged?.Invoke(order, old);

            Position average, detailed;
            lock (_lock)
            {
                average = Book(order.Account.AvgPositions, order.Account, order.Contract, fill, false);
                detailed = Book(order.Account.DetailedPositions, order.Account, order.Contract, fill, true);
                var balance = order.Account.TotalBalance;
                balance.Cash -= fill.Quantity * fill.Price;
                balance.RealizedPnL = order.Account.AvgPositions.Sum(p => p.NetGain);
                balance.OpenPnL = order.Account.AvgPositions.Sum(p => p.Gain);
                balance.NetLiq = balance.Cash + order.Account.AvgPositions.Sum(p => p.Net.Volume * p.MarketPrice);
            }
            OnAvgPositionChanged?.Invoke(order.Account, average);
            OnDetailedPositionChanged?.Invoke(order.Account, detailed);
            OnBalanceChanged?.Invoke(order.Account, order.Account.BaseCurrency);

            if (order.OCO != null && !order.OCO.IsFinalState)
                SetState(order.OCO, OrderState.Closed, "OCO order filled");
            foreach (var child in Orders.Where(o => o.Parent == order && o.CurrentState == OrderState.Pending).ToList())
                Work(child);
        }

        private static Position Book(List<Position> positions, Account account, Contract contract, Fill fill, bool detailed)
        {
            var position = positions.FirstOrDefault(p => p.ID == contract);
            if (position == null)
            {
                position = new Position { ID = contract, Detailed = detailed };
                positions.Add(position);
            }
            position.Fills.Add(fill);
            int old = position.Net.Volume, now = old + fill.Quantity;
            if (old == 0 || Math.Sign(old) == Math.Sign(fill.Quantity))
                position.Net.Price = (old * position.Net.Price + fill.Quantity * fill.Price) / now;
            else
            {
                var closed = Math.Min(Math.Abs(old), Math.Abs(fill.Quantity));
                position.NetGain += closed * (fill.Price - position.Net.Price) * Math.Sign(old);
                if (now == 0) position.Net.Price = 0;
                else if (Math.Sign(now) != Math.Sign(old)) position.Net.Price = fill.Price;
            }
            position.Net.Volume = now;
            position.MarketPrice = fill.Price;
            position.Gain = now * (position.MarketPrice - position.Net.Price);
            return position;
        }
        #endregion

        private static DateTime ToUtc(DateTime local)
        {
            return DateTime.SpecifyKind(local, DateTimeKind.Local).ToUniversalTime();
        }

        private static bool IsThisMachine(string host)
        {
            if (string.IsNullOrWhiteSpace(host) || string.Equals(host.Trim(), "localhost", StringComparison.OrdinalIgnoreCase))
                return true;
            return IPAddress.TryParse(host.Trim(), out var address) && IPAddress.IsLoopback(address);
        }
    }
}
