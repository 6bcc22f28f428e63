// Stand-in for REngine of Rithmic R|API+ (com.omnesys.rapi), used by 005's RithmicTradingBroker. It
// answers in-process, on its own callback thread, instead of talking to the Rithmic servers: the
// engine is created only when its domain server address names this machine (127.0.0.1 or localhost;
// it comes from 005's connection point settings); login accepts any user and raises one
// LoginComplete alert; there is one account, one exchange (LOCAL) with one trade route, and the
// instruments are the local bar files (stubs/LocalBarFiles), found by an exact instrument search (an
// unknown symbol's search finds nothing, its subscribe and order calls throw); a subscribe raises one
// BestBidAskQuote from the latest bar's close; a bar replay raises Bar for the bars in its UTC range
// and then BarReplay (RpCode 8 for an unknown symbol); orders are held in memory and reported as
// LineUpdate (open, then complete with reason Fill or Cancel), market orders filled at the latest
// bar's close with a FillReport and the position and account PnlUpdate.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using com.omnesys.omne.om;
using LocalBarFiles;

namespace com.omnesys.rapi
{
    public class REngine
    {
        private const string Exchange = "LOCAL";
        private readonly EventQueue _events = new EventQueue("R|API events");
        private readonly object _lock = new object();
        private readonly AccountInfo _account = new AccountInfo { AccountId = "RDEMO001", RmsInfo = new RmsInfo { Currency = "USD" } };
        private readonly List<Line> _orders = new List<Line>();
        private readonly Dictionary<string, Holding> _holdings = new Dictionary<string, Holding>();
        private RCallbacks _callbacks;
        private double _cash = 100000;
        private int _nextOrderNum = 1;

        private class Line
        {
            public LineInfo Info;
            public List<Line> OcaGroup;
            public Action OnFilled;
        }

        private class Holding
        {
            public string Symbol;
            public int Quantity;
            public double AvgPrice;
            public double Realized;
        }

        public REngine(REngineParams engineParams)
        {
            var servers = (engineParams?.DmnSrvrAddr ?? "").Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
            if (servers.Length == 0 || !servers.All(IsThisMachine))
                throw new Exception($"Cannot reach the domain server '{engineParams?.DmnSrvrAddr}': the stand-in R|API server runs on this machine only (127.0.0.1).");
        }

        #region Session
        public void login(RCallbacks callbacks, string mdUser, string mdPassword, string mdCnnctPt, string tsUser, string tsPassword,
            string tsCnnctPt, string pnlCnnctPt, string ihUser, string ihPassword, string ihCnnctPt)
        {
            _callbacks = callbacks;
            _events.Post(() =>
            {
                _callbacks.Alert(new AlertInfo { AlertType = AlertType.ConnectionOpened });
                if (string.IsNullOrEmpty(mdUser))
                {
                    _callbacks.Alert(new AlertInfo { AlertType = AlertType.LoginFailed });
                    return;
                }
                _callbacks.Alert(new AlertInfo { AlertType = AlertType.LoginComplete });
            });
        }

        /// <summary>
        /// This logout does nothing: the callbacks stay set and the orders, holdings and cash are
        /// kept, while R|API's logout ends the sessions that login opened.
        /// </summary>
        public void logout() { }

        public void shutdown()
        {
            _events.Close();
        }

        public void getAccounts()
        {
            Post(c => c.AccountList(new AccountListInfo { Accounts = new List<AccountInfo> { _account } }));
        }

        public void listExchanges(object context)
        {
            Post(c => c.ExchangeList(new ExchangeListInfo { Exchanges = new List<string> { Exchange } }));
        }

        public void listTradeRoutes(object context)
        {
            var route = new TradeRouteInfo { Exchange = Exchange, TradeRoute = "STANDIN", Status = Constants.TRADE_ROUTE_STATUS_UP };
            Post(c => c.TradeRouteList(new TradeRouteListInfo { TradeRoutes = new List<TradeRouteInfo> { route } }));
        }

        /// <summary>The bar-file symbol equal to the term (case as the term asks); an unknown symbol finds nothing.</summary>
        public void searchInstrument(string exchange, ReadOnlyCollection<SearchTerm> terms, object context)
        {
            var info = new InstrumentSearchInfo { Exchange = exchange };
            if (exchange == Exchange)
            {
                foreach (var term in terms ?? new ReadOnlyCollection<SearchTerm>(new SearchTerm[0]))
                {
                    var comparison = term.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                    info.Instruments.AddRange(BarStore.Symbols().Where(s => string.Equals(s, term.Term, comparison))
                        .Select(s => new RefDataInfo { Symbol = s }));
                }
            }
            Post(c => c.InstrumentSearch(info));
        }
        #endregion

        #region Market data
        /// <summary>One best bid/ask quote from the latest bar's close.</summary>
        public void subscribe(string exchange, string symbol, SubscriptionFlags flags, object context)
        {
            var bar = Instrument(exchange, symbol);
            var ssboe = Ssboe(bar.Date);
            var bid = new BidInfo { Symbol = symbol, Price = bar.Close, Size = 1, Ssboe = ssboe };
            var ask = new AskInfo { Symbol = symbol, Price = bar.Close, Size = 1, Ssboe = ssboe };
            Post(c => c.BestBidAskQuote(bid, ask));
        }

        /// <summary>
        /// This unsubscribe has nothing to stop, because subscribe here raises a single
        /// BestBidAskQuote. R|API's subscribe keeps sending market data until unsubscribe.
        /// </summary>
        public void unsubscribe(string exchange, string symbol)
        {
        }

        /// <summary>The bars that start in StartSsboe..EndSsboe, then BarReplay.</summary>
        public void replayBars(ReplayBarParams request)
        {
            var bars = request.Exchange == Exchange ? BarStore.Read(request.Symbol) : null;
            if (bars == null)
            {
                Post(c => c.BarReplay(new BarReplayInfo { Context = request.Context, RpCode = OMErrors.BadSymbol }));
                return;
            }
            foreach (var b in bars.Where(b => Ssboe(b.Date) >= request.StartSsboe && Ssboe(b.Date) <= request.EndSsboe))
            {
                var info = new BarInfo
                {
                    Context = request.Context, StartSsboe = Ssboe(b.Date),
                    OpenPrice = b.Open, HighPrice = b.High, LowPrice = b.Low, ClosePrice = b.Close, Volume = (long)b.Volume
                };
                Post(c => c.Bar(info));
            }
            Post(c => c.BarReplay(new BarReplayInfo { Context = request.Context, RpCode = 0 }));
        }
        #endregion

        #region Accounts and PnL
        /// <summary>
        /// These three do nothing here. LineUpdate, FillReport and PnlUpdate are raised for every
        /// order whether or not they were called, while in R|API the account's order and PnL
        /// updates start with these subscriptions.
        /// </summary>
        public void subscribeOrder(AccountInfo account) { }
        public void unsubscribeOrder(AccountInfo account) { }
        public void subscribePnl(AccountInfo account) { }

        public void replayPnl(AccountInfo account, object context)
        {
            List<PnlInfo> list;
            lock (_lock) list = _holdings.Values.Select(PositionPnl).Concat(new[] { AccountPnl() }).ToList();
            Post(c => c.PnlReplay(new PnlReplayInfo { PnlInfoList = list }));
        }

        public void replayAllOrders(AccountInfo account, int start, int end, object context)
        {
            List<LineInfo> lines;
            lock (_lock) lines = _orders.Select(o => o.Info).ToList();
            Post(c => c.OrderReplay(new OrderReplayInfo { Orders = lines }));
        }

        public void replayOpenOrders(AccountInfo account, object context)
        {
            List<LineInfo> lines;
            lock (_lock) lines = _orders.Where(o => o.Info.Status == Constants.LINE_STATUS_OPEN).Select(o => o.Info).ToList();
            Post(c => c.OpenOrderReplay(new OrderReplayInfo { Orders = lines }));
        }

        public void replayExecutions(AccountInfo account, int start, int end, object context)
        {
            List<OrderFillReport> fills;
            lock (_lock) fills = _orders.Where(o => o.Info.CompletionReason == Constants.COMPLETION_REASON_FILL).Select(o => FillReport(o.Info)).ToList();
            Post(c => c.ExecutionReplay(new ExecutionReplayInfo { Executions = fills }));
        }

        /// <summary>Orders of earlier days: there are none.</summary>
        public void replayHistoricalOrders(AccountInfo account, string date, object context) { }
        #endregion

        #region Orders
        public void sendOrderList(ReadOnlyCollection<OrderParams> orders)
        {
            foreach (var order in orders)
                Add(order, null);
        }

        /// <summary>Orders that cancel each other once one of them is filled.</summary>
        public void sendOcaList(string operationType, ReadOnlyCollection<OrderParams> orders)
        {
            var group = new List<Line>();
            foreach (var order in orders)
                Add(order, group);
        }

        /// <summary>The entry order; once it is filled, a target (limit at Price) and a stop (at TriggerPrice) that cancel each other.</summary>
        public void sendBracketOrder(OrderParams order, string bracketType, string operationType, bool isManual, string priceId,
            BracketExitTier[] targets, BracketExitTier[] stops)
        {
            var entry = new OrderParams(order) { Price = order.OrderType == Constants.ORDER_TYPE_MARKET ? double.NaN : order.Price };
            Add(entry, null, () =>
            {
                var exitSide = order.BuySellType == Constants.BUY_SELL_TYPE_BUY ? Constants.BUY_SELL_TYPE_SELL : Constants.BUY_SELL_TYPE_BUY;
                var group = new List<Line>();
                foreach (var t in targets ?? new BracketExitTier[0])
                    Add(new OrderParams(order) { BuySellType = exitSide, OrderType = Constants.ORDER_TYPE_LIMIT, Qty = t.Qty, TriggerPrice = double.NaN, Context = null }, group);
                foreach (var s in stops ?? new BracketExitTier[0])
                    Add(new OrderParams(order) { BuySellType = exitSide, OrderType = Constants.ORDER_TYPE_STOP_MARKET, Qty = s.Qty, Price = double.NaN, Context = null }, group);
            });
        }

        public void modifyOrder(ModifyOrderParams change)
        {
            Line line;
            lock (_lock)
            {
                line = _orders.FirstOrDefault(o => o.Info.OrderNum == change.OrderNum && o.Info.Status == Constants.LINE_STATUS_OPEN);
                if (line == null) throw new Exception("Order " + change.OrderNum + " is not working.");
                line.Info.QuantityToFill = change.Qty;
                if (!double.IsNaN(change.Price)) line.Info.PriceToFill = change.Price;
                if (!double.IsNaN(change.TriggerPrice)) line.Info.TriggerPrice = change.TriggerPrice;
                if (change.OrderType != null) line.Info.OrderType = change.OrderType;
            }
            Update(line);
            if (line.Info.OrderType == Constants.ORDER_TYPE_MARKET)
                Fill(line);
        }

        public void cancelOrder(AccountInfo account, string orderNum, string entryType, string userMsg, string userTag, object context)
        {
            Line line;
            lock (_lock) line = _orders.FirstOrDefault(o => o.Info.OrderNum == orderNum && o.Info.Status == Constants.LINE_STATUS_OPEN);
            if (line == null) throw new Exception("Order " + orderNum + " is not working.");
            Complete(line, Constants.COMPLETION_REASON_CANCEL);
        }

        private Line Add(OrderParams order, List<Line> ocaGroup, Action onFilled = null)
        {
            Instrument(order.Exchange, order.Symbol);
            if (order.Account == null || order.Account.AccountId != _account.AccountId)
                throw new Exception("Unknown account.");
            if (order.Qty <= 0)
                throw new Exception("The quantity must be positive.");
            var line = new Line
            {
                OcaGroup = ocaGroup,
                OnFilled = onFilled,
                Info = new LineInfo
                {
                    Account = _account, Context = order.Context, Symbol = order.Symbol, BuySellType = order.BuySellType,
                    OrderType = order.OrderType, OrderDuration = order.Duration, QuantityToFill = order.Qty, PriceToFill = order.Price,
                    TriggerPrice = order.TriggerPrice, Status = Constants.LINE_STATUS_OPEN
                }
            };
            lock (_lock)
            {
                line.Info.OrderNum = (_nextOrderNum++).ToString(CultureInfo.InvariantCulture);
                _orders.Add(line);
                ocaGroup?.Add(line);
            }
            Update(line);
            // Only market orders fill here, at once. Limit, stop and stop limit orders stay open
            // until modifyOrder turns them into market orders or cancelOrder ends them, whatever
            // the bar prices do. A real exchange fills them when the market reaches their price.
            if (order.OrderType == Constants.ORDER_TYPE_MARKET)
                Fill(line);
            return line;
        }

        private void Fill(Line line)
        {
            var info = line.Info;
            var price = BarStore.Last(info.Symbol).Close;
            PnlInfo position, account;
            lock (_lock)
            {
                var quantity = info.BuySellType == Constants.BUY_SELL_TYPE_BUY ? info.QuantityToFill : -info.QuantityToFill;
                if (!_holdings.TryGetValue(info.Symbol, out var h))
                    _holdings[info.Symbol] = h = new Holding { Symbol = info.Symbol };
                int old = h.Quantity, now = old + quantity;
                if (old == 0 || Math.Sign(old) == Math.Sign(quantity))
                    h.AvgPrice = (old * h.AvgPrice + quantity * price) / now;
                else
                {
                    h.Realized += Math.Min(Math.Abs(old), Math.Abs(quantity)) * (price - h.AvgPrice) * Math.Sign(old);
                    if (now == 0) h.AvgPrice = 0;
                    else if (Math.Sign(now) != Math.Sign(old)) h.AvgPrice = price;
                }
                h.Quantity = now;
                _cash -= quantity * price;
                info.Filled = info.QuantityToFill;
                info.AvgFillPrice = price;
                position = PositionPnl(h);
                account = AccountPnl();
            }
            var report = FillReport(info);
            Post(c => c.FillReport(report));
            Complete(line, Constants.COMPLETION_REASON_FILL);
            Post(c => c.PnlUpdate(position));
            Post(c => c.PnlUpdate(account));
            if (line.OcaGroup != null)
            {
                List<Line> others;
                lock (_lock) others = line.OcaGroup.Where(o => o != line && o.Info.Status == Constants.LINE_STATUS_OPEN).ToList();
                foreach (var other in others)
                    Complete(other, Constants.COMPLETION_REASON_CANCEL);
            }
            line.OnFilled?.Invoke();
        }

        private void Complete(Line line, string reason)
        {
            lock (_lock)
            {
                line.Info.Status = Constants.LINE_STATUS_COMPLETE;
                line.Info.CompletionReason = reason;
            }
            Update(line);
        }

        /// <summary>Raises LineUpdate with a copy of the line as it is now.</summary>
        private void Update(Line line)
        {
            LineInfo copy;
            lock (_lock) copy = line.Info.Copy();
            Post(c => c.LineUpdate(copy));
        }

        private OrderFillReport FillReport(LineInfo info)
        {
            return new OrderFillReport
            {
                Account = _account, Context = info.Context, OrderNum = info.OrderNum, Symbol = info.Symbol,
                BuySellType = info.BuySellType, OrderType = info.OrderType, OrderDuration = info.OrderDuration, FillSize = info.Filled,
                AvgFillPrice = info.AvgFillPrice, TradeDate = DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                Ssboe = Ssboe(DateTime.Now), Status = Constants.LINE_STATUS_COMPLETE
            };
        }
        #endregion

        #region Helpers
        private PnlInfo PositionPnl(Holding h)
        {
            var last = BarStore.Last(h.Symbol)?.Close ?? h.AvgPrice;
            return new PnlInfo
            {
                Account = _account, Symbol = h.Symbol, Position = PnlValue.Of(h.Quantity),
                AvgOpenFillPrice = PnlValue.Of(h.AvgPrice), OpenPnl = PnlValue.Of(h.Quantity * (last - h.AvgPrice))
            };
        }

        private PnlInfo AccountPnl()
        {
            return new PnlInfo { Account = _account, AvailableBuyingPower = PnlValue.Of(_cash), AccountBalance = PnlValue.Of(_cash) };
        }

        /// <summary>The latest bar of a bar-file instrument; throws for an unknown one.</summary>
        private static LocalBarFiles.Bar Instrument(string exchange, string symbol)
        {
            var bar = exchange == Exchange ? BarStore.Last(symbol) : null;
            if (bar == null) throw new ArgumentException($"Unknown instrument '{symbol}' on exchange '{exchange}'.");
            return bar;
        }

        private void Post(Action<RCallbacks> callback)
        {
            var callbacks = _callbacks;
            if (callbacks != null)
                _events.Post(() => callback(callbacks));
        }

        private static int Ssboe(DateTime local)
        {
            return (int)(DateTime.SpecifyKind(local, DateTimeKind.Local).ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        private static bool IsThisMachine(string address)
        {
            var host = address.Trim();
            var colon = host.LastIndexOf(':');
            if (colon > 0 && host.IndexOf(':') == colon) host = host.Substring(0, colon);
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)) return true;
            return IPAddress.TryParse(host.Trim('[', ']'), out var ip) && IPAddress.IsLoopback(ip);
        }
        #endregion
    }
}
