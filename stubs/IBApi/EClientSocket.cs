// Stand-in for EClientSocket of the IB TWS API C# client. It answers in-process from the stand-in
// workstation (Workstation.cs: contracts and bars from stubs/LocalBarFiles, orders and positions in
// memory) instead of talking to TWS/IB Gateway over TCP. eConnect accepts only this machine
// (127.0.0.1, localhost or an empty host; the host and port come from 005's IB settings) and opens
// no socket. Answers are queued and raised on 005's reader thread through EReader.processMsgs, in the
// callbacks and shapes IBEWrapper handles: history as historicalData + historicalDataEnd, level 1 as
// tickPrice/tickSize, orders as openOrder/orderStatus, market orders filled at the latest bar's close
// with execDetails, orderStatus "Filled" and position/updatePortfolio; an unknown symbol gets
// error 200 "No security definition has been found for the request".
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using LocalBarFiles;

namespace IBApi
{
    public class EClientSocket
    {
        private const string NoSecurity = "No security definition has been found for the request";

        internal readonly ConcurrentQueue<Action<EWrapper>> Messages = new ConcurrentQueue<Action<EWrapper>>();
        private readonly EReaderSignal _signal;
        private volatile bool _connected;
        private bool _positionsSubscribed;
        private readonly HashSet<string> _accountUpdates = new HashSet<string>();

        public EClientSocket(EWrapper wrapper, EReaderSignal eReaderSignal)
        {
            Wrapper = wrapper;
            _signal = eReaderSignal;
        }

        public EWrapper Wrapper { get; }

        public bool IsConnected()
        {
            return _connected;
        }

        /// <summary>
        /// No socket is opened here, unlike the real client, which connects to TWS or IB Gateway
        /// over TCP. A host that is not this machine gets one error(Exception) call, and the client
        /// stays disconnected. clientId and extraAuth are ignored.
        /// </summary>
        public void eConnect(string host, int port, int clientId, bool extraAuth)
        {
            if (!IsThisMachine(host))
            {
                Wrapper.error(new Exception($"Connection refused: {host}:{port}. The stand-in workstation runs on this machine only (127.0.0.1)."));
                return;
            }
            _connected = true;
            Send(w => w.connectAck());
            Send(w => w.managedAccounts(string.Join(",", Workstation.Accounts)));
            int next;
            lock (Workstation.Lock) next = Workstation.NextOrderId;
            Send(w => w.nextValidId(next));
        }

        public void eDisconnect(bool resetState = true)
        {
            // resetState is ignored. connectionClosed is raised at once on the caller's thread
            // rather than queued for the reader, and only when a connection was open.
            if (!_connected) return;
            _connected = false;
            Wrapper.connectionClosed();
            _signal.issueSignal();
        }

        public void Close()
        {
            _connected = false;
            _signal.issueSignal();
        }

        #region Contracts
        public void reqContractDetails(int reqId, Contract contract)
        {
            if (!Check(reqId)) return;
            var found = Workstation.Find(contract);
            if (found == null)
            {
                Send(w => w.error(reqId, 200, NoSecurity));
                return;
            }
            var details = Workstation.DetailsOf(found);
            Send(w => w.contractDetails(reqId, details));
            Send(w => w.contractDetailsEnd(reqId));
        }

        public void reqMatchingSymbols(int reqId, string pattern)
        {
            if (!Check(reqId)) return;
            var found = BarStore.Symbols()
                .Where(s => !string.IsNullOrWhiteSpace(pattern) && s.StartsWith(pattern.Trim(), StringComparison.OrdinalIgnoreCase))
                .Take(16).Select(s => new ContractDescription { Contract = Workstation.ContractOf(s) }).ToArray();
            Send(w => w.symbolSamples(reqId, found));
        }
        #endregion

        #region Market data
        /// <summary>
        /// Ignored in this stub, while the real client asks TWS to switch between live, frozen and
        /// delayed data. Answers here always use the non-delayed tick types.
        /// </summary>
        public void reqMarketDataType(int marketDataType)
        {
        }

        public void reqHistoricalData(int tickerId, Contract contract, string endDateTime, string durationStr, string barSizeSetting,
            string whatToShow, int useRTH, int formatDate, bool keepUpToDate, List<TagValue> chartOptions)
        {
            // keepUpToDate, whatToShow, useRTH, formatDate and chartOptions are ignored. Bars come
            // from the local files as stored, dates are always sent as strings, and no updates
            // follow historicalDataEnd, unlike the real service with keepUpToDate set.
            if (!Check(tickerId)) return;
            var found = Workstation.Find(contract);
            if (found == null)
            {
                Send(w => w.error(tickerId, 200, NoSecurity));
                return;
            }
            var end = ParseTime(endDateTime);
            var barSeconds = Seconds(barSizeSetting, true);
            var count = (int)Math.Max(1, Math.Ceiling(Seconds(durationStr, false) / barSeconds));
            var bars = (BarStore.Read(found.LocalSymbol) ?? new List<LocalBarFiles.Bar>()).Where(b => b.Date <= end).ToList();
            bars = bars.Skip(Math.Max(0, bars.Count - count)).ToList();
            if (bars.Count == 0)
            {
                Send(w => w.error(tickerId, 162, "Historical Market Data Service error message:HMDS query returned no data: " + found.LocalSymbol));
                return;
            }
            var format = barSeconds >= 86400 ? "yyyyMMdd" : "yyyyMMdd  HH:mm:ss";
            foreach (var b in bars)
            {
                var bar = new Bar(b.Date.ToString(format, CultureInfo.InvariantCulture), b.Open, b.High, b.Low, b.Close, (long)b.Volume);
                Send(w => w.historicalData(tickerId, bar));
            }
            var first = bars[0].Date.ToString("yyyyMMdd  HH:mm:ss", CultureInfo.InvariantCulture);
            var last = bars[bars.Count - 1].Date.ToString("yyyyMMdd  HH:mm:ss", CultureInfo.InvariantCulture);
            Send(w => w.historicalDataEnd(tickerId, first, last));
        }

        /// <summary>One level-1 snapshot from the latest bar: bid, ask and last at its close, last size its volume.</summary>
        public void reqMktData(int tickerId, Contract contract, string genericTickList, bool snapshot, bool regulatorySnaphsot, List<TagValue> mktDataOptions)
        {
            // snapshot, genericTickList and mktDataOptions are ignored. The answer is always a
            // single snapshot with bid, ask and last equal, and no further ticks follow, while the
            // real client keeps streaming until cancelMktData.
            if (!Check(tickerId)) return;
            var found = Workstation.Find(contract);
            var bar = found == null ? null : BarStore.Last(found.LocalSymbol);
            if (bar == null)
            {
                Send(w => w.error(tickerId, 200, NoSecurity));
                return;
            }
            var attrib = new TickAttrib();
            Send(w => w.tickPrice(tickerId, TickType.BID, bar.Close, attrib));
            Send(w => w.tickPrice(tickerId, TickType.ASK, bar.Close, attrib));
            Send(w => w.tickPrice(tickerId, TickType.LAST, bar.Close, attrib));
            Send(w => w.tickSize(tickerId, TickType.LAST_SIZE, (int)Math.Min(bar.Volume, int.MaxValue)));
        }

        /// <summary>
        /// Does nothing here, since reqMktData never starts a stream that would need stopping.
        /// </summary>
        public void cancelMktData(int tickerId)
        {
        }
        #endregion

        #region Orders
        public void reqIds(int numIds)
        {
            if (!Check(-1)) return;
            int next;
            lock (Workstation.Lock) next = Workstation.NextOrderId;
            Send(w => w.nextValidId(next));
        }

        public void placeOrder(int id, Contract contract, Order order)
        {
            if (!Check(id)) return;
            var found = Workstation.Find(contract);
            if (found == null)
            {
                Send(w => w.error(id, 200, NoSecurity));
                return;
            }
            lock (Workstation.Lock)
            {
                Workstation.NextOrderId = Math.Max(Workstation.NextOrderId, id + 1);
                var account = string.IsNullOrEmpty(order.Account) ? Workstation.Account : order.Account;
                if (!Workstation.Accounts.Contains(account))
                {
                    Send(w => w.error(id, 201, "Order rejected - reason: unknown account " + account));
                    return;
                }
                if (order.TotalQuantity <= 0)
                {
                    Send(w => w.error(id, 201, "Order rejected - reason: the order quantity must be positive"));
                    return;
                }
                Workstation.Orders.TryGetValue(id, out var placed);
                if (placed != null && !placed.IsLive)
                {
                    Send(w => w.error(id, 103, "Duplicate order id"));
                    return;
                }
                if (placed == null)
                {
                    placed = new PlacedOrder { Id = id, Status = "Submitted" };
                    Workstation.Orders[id] = placed;
                }
                placed.Contract = found;
                placed.Order = order;
                placed.Account = account;
                SendOrder(placed);
                // Transmit is ignored, so an order with Transmit false is still placed here,
                // unlike in TWS, where it is held untransmitted. Only MKT and MOC orders fill; any
                // other type stays Submitted until cancelled, and no commission report is ever
                // sent.
                if (order.OrderType == "MKT" || order.OrderType == "MOC")
                    Fill(placed, Workstation.LastPrice(found));
            }
        }

        public void cancelOrder(int orderId)
        {
            if (!Check(orderId)) return;
            lock (Workstation.Lock)
            {
                if (Workstation.Orders.TryGetValue(orderId, out var placed) && placed.IsLive)
                {
                    placed.Status = "Cancelled";
                    SendStatus(placed, 0);
                }
                else
                    Send(w => w.error(orderId, 10147, $"OrderId {orderId} that needs to be cancelled is not found."));
            }
        }

        public void reqAllOpenOrders()
        {
            if (!Check(-1)) return;
            lock (Workstation.Lock)
            {
                foreach (var placed in Workstation.Orders.Values.Where(o => o.IsLive).ToList())
                    SendOrder(placed);
            }
            Send(w => w.openOrderEnd());
        }

        private void SendOrder(PlacedOrder placed)
        {
            var state = new OrderState { Status = placed.Status, WarningText = "" };
            var contract = placed.Contract;
            var order = placed.Order;
            Send(w => w.openOrder(placed.Id, contract, order, state));
            SendStatus(placed, 0);
        }

        private void SendStatus(PlacedOrder placed, double lastFillPrice)
        {
            var status = placed.Status;
            var filled = placed.Filled;
            var remaining = placed.Order.TotalQuantity - placed.Filled;
            var avg = placed.AvgPrice;
            Send(w => w.orderStatus(placed.Id, status, filled, remaining, avg, 0, placed.Order.ParentId, lastFillPrice, 0, "", 0));
        }

        /// <summary>Fills the whole order at price and reports the execution, status, position and account.</summary>
        private void Fill(PlacedOrder placed, double price)
        {
            var order = placed.Order;
            var buy = string.Equals(order.Action, "BUY", StringComparison.OrdinalIgnoreCase);
            var quantity = order.TotalQuantity;
            placed.Filled = quantity;
            placed.AvgPrice = price;
            placed.Status = "Filled";
            var holding = Workstation.HoldingOf(placed.Account, placed.Contract);
            Workstation.Book(holding, buy ? quantity : -quantity, price);

            var execution = new Execution
            {
                OrderId = placed.Id, AcctNumber = placed.Account, CumQty = quantity, AvgPrice = price, Time = DateTime.Now.ToString("yyyyMMdd  HH:mm:ss", CultureInfo.InvariantCulture)
            };
            var contract = placed.Contract;
            Send(w => w.execDetails(-1, contract, execution));
            SendStatus(placed, price);

            // One order of an OCA group filled: the others of the group are cancelled.
            if (!string.IsNullOrEmpty(order.OcaGroup))
            {
                foreach (var other in Workstation.Orders.Values.Where(o => o.IsLive && o.Order.OcaGroup == order.OcaGroup).ToList())
                {
                    other.Status = "Cancelled";
                    SendStatus(other, 0);
                }
            }
            SendHolding(holding);
            if (_accountUpdates.Contains(placed.Account))
                SendAccountValues(placed.Account);
        }

        private void SendHolding(Holding h)
        {
            var contract = h.Contract;
            double quantity = h.Quantity, avgCost = h.AvgCost, price = Workstation.LastPrice(contract);
            double unrealized = Workstation.UnrealizedPnL(h), realized = h.RealizedPnL;
            if (_positionsSubscribed)
                Send(w => w.position(h.Account, contract, quantity, avgCost));
            if (_accountUpdates.Contains(h.Account))
                Send(w => w.updatePortfolio(contract, quantity, price, quantity * price, avgCost, unrealized, realized, h.Account));
        }
        #endregion

        #region Positions and accounts
        public void reqPositions()
        {
            if (!Check(-1)) return;
            lock (Workstation.Lock)
            {
                _positionsSubscribed = true;
                foreach (var h in Workstation.Holdings.ToList())
                {
                    var contract = h.Contract;
                    double quantity = h.Quantity, avgCost = h.AvgCost;
                    Send(w => w.position(h.Account, contract, quantity, avgCost));
                }
            }
            Send(w => w.positionEnd());
        }

        public void cancelPositions()
        {
            _positionsSubscribed = false;
        }

        public void reqPositionsMulti(int requestId, string account, string modelCode)
        {
            if (!Check(requestId)) return;
            lock (Workstation.Lock)
            {
                foreach (var h in Workstation.Holdings.Where(h => string.IsNullOrEmpty(account) || account == "All" || h.Account == account).ToList())
                {
                    var contract = h.Contract;
                    double quantity = h.Quantity, avgCost = h.AvgCost;
                    Send(w => w.positionMulti(requestId, h.Account, modelCode, contract, quantity, avgCost));
                }
            }
            Send(w => w.positionMultiEnd(requestId));
        }

        public void reqAccountUpdates(bool subscribe, string acctCode)
        {
            if (!Check(-1)) return;
            lock (Workstation.Lock)
            {
                if (!subscribe)
                {
                    _accountUpdates.Remove(acctCode);
                    return;
                }
                if (!Workstation.Accounts.Contains(acctCode)) return;
                _accountUpdates.Add(acctCode);
                SendAccountValues(acctCode);
                foreach (var h in Workstation.Holdings.Where(h => h.Account == acctCode).ToList())
                    SendHolding(h);
            }
            var time = DateTime.Now.ToString("HH:mm", CultureInfo.InvariantCulture);
            Send(w => w.updateAccountTime(time));
            Send(w => w.accountDownloadEnd(acctCode));
        }

        private void SendAccountValues(string account)
        {
            var holdings = Workstation.Holdings.Where(h => h.Account == account).ToList();
            var values = new[]
            {
                new[] { "AccountType", "INDIVIDUAL", "" },
                new[] { "RealCurrency", Workstation.Currency, Workstation.Currency },
                new[] { "TotalCashValue", Workstation.Num(Workstation.Cash), Workstation.Currency },
                new[] { "BuyingPower", Workstation.Num(Workstation.Cash), Workstation.Currency },
                new[] { "RealizedPnL", Workstation.Num(holdings.Sum(h => h.RealizedPnL)), Workstation.Currency },
                new[] { "UnrealizedPnL", Workstation.Num(holdings.Sum(Workstation.UnrealizedPnL)), Workstation.Currency },
            };
            foreach (var v in values)
                Send(w => w.updateAccountValue(v[0], v[1], v[2], account));
        }

        /// <summary>Rows for the tags AccountType, TotalCashValue, BuyingPower, NetLiquidation and $LEDGER[:USD|:ALL].</summary>
        public void reqAccountSummary(int reqId, string group, string tags)
        {
            // group is ignored: rows are built for every account of the workstation.
            if (!Check(reqId)) return;
            var rows = new List<string[]>();
            lock (Workstation.Lock)
            {
                foreach (var account in Workstation.Accounts)
                {
                    var cash = Workstation.Num(Workstation.Cash);
                    var netLiq = Workstation.Num(Workstation.Cash + Workstation.MarketValue(account));
                    foreach (var tag in (tags ?? "").Split(',').Select(t => t.Trim()))
                    {
                        if (tag == "AccountType") rows.Add(new[] { account, tag, "INDIVIDUAL", "" });
                        else if (tag == "TotalCashValue" || tag == "BuyingPower") rows.Add(new[] { account, tag, cash, Workstation.Currency });
                        else if (tag == "NetLiquidation") rows.Add(new[] { account, tag, netLiq, Workstation.Currency });
                        else if (tag == "$LEDGER" || tag == "$LEDGER:ALL" || tag == "$LEDGER:" + Workstation.Currency)
                        {
                            rows.Add(new[] { account, "CashBalance", cash, Workstation.Currency });
                            rows.Add(new[] { account, "TotalCashBalance", cash, Workstation.Currency });
                            rows.Add(new[] { account, "ExchangeRate", "1.00", Workstation.Currency });
                            rows.Add(new[] { account, "NetLiquidationByCurrency", netLiq, Workstation.Currency });
                        }
                    }
                }
            }
            foreach (var r in rows)
                Send(w => w.accountSummary(reqId, r[0], r[1], r[2], r[3]));
            Send(w => w.accountSummaryEnd(reqId));
        }

        /// <summary>
        /// Does nothing here, because reqAccountSummary answers once and sends no later updates,
        /// unlike the real subscription, which TWS keeps refreshing until it is cancelled.
        /// </summary>
        public void cancelAccountSummary(int reqId)
        {
        }

        public void reqFamilyCodes()
        {
            if (!Check(-1)) return;
            var codes = Workstation.Accounts.Select(a => new FamilyCode { AccountID = a, FamilyCodeStr = "" }).ToArray();
            Send(w => w.familyCodes(codes));
        }

        /// <summary>FA data: 1 groups, 2 allocation profiles, 3 account aliases.</summary>
        public void requestFA(int faDataType)
        {
            if (!Check(-1)) return;
            string xml;
            lock (Workstation.Lock) xml = Workstation.FaXml(faDataType);
            Send(w => w.receiveFA(faDataType, xml));
        }

        public void replaceFA(int faDataType, string xml)
        {
            if (!Check(-1)) return;
            lock (Workstation.Lock) Workstation.FaData[faDataType] = xml;
        }
        #endregion

        #region Helpers
        private void Send(Action<EWrapper> message)
        {
            Messages.Enqueue(message);
            _signal.issueSignal();
        }

        /// <summary>A request without a connection gets error 504, raised at once as the client does.</summary>
        private bool Check(int id)
        {
            if (_connected) return true;
            Wrapper.error(id, 504, "Not connected");
            return false;
        }

        private static bool IsThisMachine(string host)
        {
            if (string.IsNullOrWhiteSpace(host) || string.Equals(host.Trim(), "localhost", StringComparison.OrdinalIgnoreCase))
                return true;
            return IPAddress.TryParse(host.Trim(), out var address) && IPAddress.IsLoopback(address);
        }

        /// <summary>"yyyyMMdd HH:mm:ss" (an optional time zone after it is ignored); empty means now.</summary>
        private static DateTime ParseTime(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return DateTime.Now;
            var parts = text.Trim().Split(new[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries);
            var value = parts.Length > 1 ? parts[0] + " " + parts[1] : parts[0];
            if (DateTime.TryParseExact(value, new[] { "yyyyMMdd HH:mm:ss", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
                return time;
            return DateTime.Now;
        }

        /// <summary>Seconds of a duration ("2 D", "1 Y") or a bar size ("5 mins", "1 hour", "1 day").</summary>
        private static double Seconds(string text, bool barSize)
        {
            var parts = (text ?? "").Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2 || !double.TryParse(parts[0], NumberStyles.Any, CultureInfo.InvariantCulture, out var n) || n <= 0)
                return barSize ? 86400 : 86400 * 365;
            var unit = parts[1].ToLowerInvariant();
            double seconds;
            if (unit.StartsWith("s")) seconds = 1;
            else if (unit.StartsWith("min")) seconds = 60;
            else if (unit.StartsWith("h")) seconds = 3600;
            else if (unit.StartsWith("d")) seconds = 86400;
            else if (unit.StartsWith("w")) seconds = 7 * 86400;
            else if (unit.StartsWith("m")) seconds = 30 * 86400;
            else if (unit.StartsWith("y")) seconds = 365 * 86400;
            else seconds = 86400;
            return n * seconds;
        }
        #endregion
    }
}
