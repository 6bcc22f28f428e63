// Stand-in for O2GTransport and O2GSession of fxcore2 (FXCM ForexConnect), used by 005's
// FXCMDataFeed and FXCMHistoryRequest (and FriedbergDirect). The session answers in-process, on its
// own event thread, instead of talking to the FXCM servers: login accepts any user when the hosts
// URL names this machine (127.0.0.1, localhost; the URL comes from 005), with one trading account;
// the offers table has one offer per local bar file (stubs/LocalBarFiles) at its latest bar's close
// and is pushed as a table update every second while connected; market data snapshots return the
// bars of the requested UTC range (the newest, up to the request's count, oldest first), an unknown
// instrument's request fails (onRequestFailed); orders are held in memory as order rows reported
// to the Orders table listeners: added as waiting ("W"), market orders ("OM") then changed to filled
// ("F") at the latest bar's close, deleted orders to cancelled ("C"). Creating the session, login,
// the listener subscriptions and the table manager are here for FXCMDataFeed's login, whose code is
// not in 005.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using LocalBarFiles;

namespace fxcore2
{
    public static class O2GTransport
    {
        public static O2GSession createSession() => new O2GSession();
    }

    public class O2GSession : IDisposable
    {
        private const string AccountId = "FXDEMO01";
        private readonly EventQueue _events = new EventQueue("fxcore2 events");
        private readonly object _lock = new object();
        private readonly List<IO2GSessionStatus> _statusListeners = new List<IO2GSessionStatus>();
        private readonly List<IO2GResponseListener> _responseListeners = new List<IO2GResponseListener>();
        private readonly List<O2GOrderRow> _orders = new List<O2GOrderRow>();
        private readonly List<List<O2GOrderRow>> _ocoGroups = new List<List<O2GOrderRow>>();
        private readonly O2GRequestFactory _requestFactory = new O2GRequestFactory();
        private O2GTableManager _tableManager;
        private Timer _quotes;
        private int _nextOrderId = 1;

        public void subscribeSessionStatus(IO2GSessionStatus listener) { lock (_lock) _statusListeners.Add(listener); }
        public void unsubscribeSessionStatus(IO2GSessionStatus listener) { lock (_lock) _statusListeners.Remove(listener); }
        public void subscribeResponse(IO2GResponseListener listener) { lock (_lock) _responseListeners.Add(listener); }
        public void unsubscribeResponse(IO2GResponseListener listener) { lock (_lock) _responseListeners.Remove(listener); }

        public O2GRequestFactory getRequestFactory() => _requestFactory;
        public O2GResponseReaderFactory getResponseReaderFactory() => new O2GResponseReaderFactory();
        public O2GLoginRules getLoginRules() => _tableManager == null ? null : new O2GLoginRules();
        /// <summary>Null before the login.</summary>
        public O2GTableManager getTableManager() => _tableManager;

        /// <summary>
        /// Any password and any non-empty user name are accepted when the hosts URL is empty or
        /// names this machine, whereas ForexConnect checks the credentials with the FXCM servers.
        /// TradingSessionRequested is never reported, so the trading-session step of a real login
        /// does not occur.
        /// </summary>
        public void login(string user, string password, string url, string connection)
        {
            Status(O2GSessionStatusCode.Connecting);
            _events.Post(() =>
            {
                string error = null;
                if (!IsThisMachine(url)) error = "Cannot connect to " + url + ": the stand-in FXCM server runs on this machine only (127.0.0.1).";
                else if (string.IsNullOrEmpty(user)) error = "Incorrect user name or password.";
                if (error != null)
                {
                    foreach (var l in StatusListeners()) l.onLoginFailed(error);
                    foreach (var l in StatusListeners()) l.onSessionStatusChanged(O2GSessionStatusCode.Disconnected);
                    return;
                }
                _tableManager = new O2GTableManager(AccountId);
                foreach (var l in StatusListeners()) l.onSessionStatusChanged(O2GSessionStatusCode.Connected);
                // Prices change only when the bar files change: each second the offers are rebuilt
                // from each file's latest bar, whereas ForexConnect pushes offer updates as the
                // market quotes arrive.
                _quotes = new Timer(_ => _events.Post(PushOffers), null, 1000, 1000);
            });
        }

        public void setTradingSession(string sessionId, string pin)
        {
            // The session ID and PIN are ignored and Connected is just reported again, whereas
            // ForexConnect uses them to pick the trading session it was asked to choose.
            Status(O2GSessionStatusCode.Connected);
        }

        public void logout()
        {
            _quotes?.Dispose();
            _quotes = null;
            Status(O2GSessionStatusCode.Disconnecting);
            Status(O2GSessionStatusCode.Disconnected);
        }

        public void Dispose()
        {
            _quotes?.Dispose();
            _quotes = null;
            _events.Close();
        }

        public void sendRequest(O2GRequest request)
        {
            if (request == null) return;
            _events.Post(() =>
            {
                if (request.RefreshTable.HasValue)
                    Completed(request.RequestID, new O2GLoginRules().getTableRefreshResponse(request.RefreshTable.Value));
                else if (request.Instrument != null)
                    Snapshot(request);
                else if (request.Map != null)
                    Order(request);
            });
        }

        private void Snapshot(O2GRequest request)
        {
            var bars = BarStore.Read(request.Instrument);
            if (bars == null)
            {
                Failed(request.RequestID, $"The instrument '{request.Instrument}' is not available.");
                return;
            }
            // The range ends before To: the feed asks its next page up to the earliest bar it holds.
            bars = bars.Where(b =>
            {
                var utc = DateTime.SpecifyKind(b.Date, DateTimeKind.Local).ToUniversalTime();
                return utc >= request.From && utc < request.To;
            }).ToList();
            if (request.MaxBars > 0) bars = bars.Skip(Math.Max(0, bars.Count - request.MaxBars)).ToList();
            Completed(request.RequestID, new O2GResponse(O2GResponseType.MarketDataSnapshot) { Bars = bars });
        }

        private void Order(O2GRequest request)
        {
            var map = request.Map;
            var command = map.String(O2GRequestParamsEnum.Command);
            if (command == "DeleteOrder" || command == "EditOrder")
            {
                O2GOrderRow row;
                lock (_lock) row = _orders.FirstOrDefault(o => o.OrderID == map.String(O2GRequestParamsEnum.OrderID) && o.Status == "W");
                if (row == null)
                {
                    Failed(request.RequestID, "The order is not found or not waiting.");
                    return;
                }
                if (command == "DeleteOrder")
                    Change(row, "C");
                else
                {
                    // Only the amount is changed; rates and the other parameters of an EditOrder
                    // map are ignored, whereas an FXCM EditOrder can also move the order's rate.
                    row.Amount = map.Int(O2GRequestParamsEnum.Amount);
                    Change(row, "W");
                }
                return;
            }

            var requests = request.ChildrenCount == 0 ? new List<O2GRequest> { request } : request.Children.ToList();
            var rows = new List<O2GOrderRow>();
            var rowOf = new Dictionary<O2GValueMap, O2GOrderRow>();
            foreach (var r in requests)
            {
                var leaf = r.Map;
                var offer = _tableManager?.getTable(O2GTableType.Offers) is O2GOffersTable offers
                    ? offers.Rows.FirstOrDefault(o => o.OfferID == leaf.String(O2GRequestParamsEnum.OfferID)) : null;
                var row = new O2GOrderRow
                {
                    TableType = O2GTableType.Orders, RequestID = r.RequestID, RequestTXT = leaf.String(O2GRequestParamsEnum.CustomID),
                    AccountID = leaf.String(O2GRequestParamsEnum.AccountID), OfferID = offer?.Instrument,
                    Type = leaf.String(O2GRequestParamsEnum.OrderType), Amount = leaf.Int(O2GRequestParamsEnum.Amount),
                    Status = "W", StatusTime = DateTime.Now
                };
                lock (_lock)
                {
                    row.OrderID = (_nextOrderId++).ToString();
                    _orders.Add(row);
                }
                rows.Add(row);
                rowOf[leaf] = row;
                Table(O2GTableUpdateType.Insert, row);
                if (offer == null || row.AccountID != AccountId || row.Amount <= 0)
                    Change(row, "R");
            }
            // The order maps under each CreateOCO map cancel each other.
            foreach (var group in OcoGroups(map))
                lock (_lock) _ocoGroups.Add(group.Where(rowOf.ContainsKey).Select(leaf => rowOf[leaf]).ToList());
            foreach (var row in rows.Where(row => row.Status == "W" && row.Type == "OM"))
                Fill(row);
        }

        private static IEnumerable<List<O2GValueMap>> OcoGroups(O2GValueMap map)
        {
            if (map.String(O2GRequestParamsEnum.Command) == "CreateOCO" && map.Children.Count > 0)
                yield return map.Leaves().ToList();
            foreach (var child in map.Children)
                foreach (var group in OcoGroups(child))
                    yield return group;
        }

        /// <summary>
        /// A market order fills at once for its whole amount at the latest bar's close (0 when the
        /// file has no bar). No trade row or trade update follows, unlike an FXCM account, where a
        /// filled open order creates a trade.
        /// </summary>
        private void Fill(O2GOrderRow row)
        {
            var bar = BarStore.Last(row.OfferID);
            row.FilledAmount = row.Amount;
            row.ExecutionRate = bar?.Close ?? 0;
            Change(row, "F");
            List<O2GOrderRow> others;
            lock (_lock) others = _ocoGroups.Where(g => g.Contains(row)).SelectMany(g => g).Where(o => o != row && o.Status == "W").ToList();
            foreach (var other in others)
                Change(other, "C");
        }

        private void Change(O2GOrderRow row, string status)
        {
            row.Status = status;
            row.StatusTime = DateTime.Now;
            Table(O2GTableUpdateType.Update, row);
        }

        private void Table(O2GTableUpdateType type, O2GOrderRow row)
        {
            _tableManager?.getTable(O2GTableType.Orders).Raise(type, row.OrderID, row.Copy());
        }

        private void PushOffers()
        {
            if (_tableManager == null) return;
            var response = new O2GResponse(O2GResponseType.TablesUpdates) { Offers = O2GOfferRow.FromBarFiles() };
            foreach (var l in ResponseListeners()) l.onTablesUpdates(response);
        }

        private void Status(O2GSessionStatusCode code)
        {
            _events.Post(() =>
            {
                foreach (var l in StatusListeners()) l.onSessionStatusChanged(code);
            });
        }

        private void Completed(string requestId, O2GResponse response)
        {
            foreach (var l in ResponseListeners()) l.onRequestCompleted(requestId, response);
        }

        private void Failed(string requestId, string error)
        {
            foreach (var l in ResponseListeners()) l.onRequestFailed(requestId, error);
        }

        private List<IO2GSessionStatus> StatusListeners() { lock (_lock) return _statusListeners.ToList(); }
        private List<IO2GResponseListener> ResponseListeners() { lock (_lock) return _responseListeners.ToList(); }

        private static bool IsThisMachine(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return true;
            var host = Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Host : url.Trim();
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)) return true;
            return IPAddress.TryParse(host.Trim('[', ']'), out var address) && IPAddress.IsLoopback(address);
        }
    }
}
