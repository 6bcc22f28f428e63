// Stand-in server part (see Program.cs): the TD Ameritrade web API and streamer that 005's
// TDADataFeed calls, under /tda/. One user with one account (123456789); any request but the token
// one needs a bearer token this server gave out (else 401 {"error": ...}).
//   GET auth?redirect_uri: the sign-in page; signs the user in at once, redirecting to
//     redirect_uri with a new authorization code.
//   POST v1/oauth2/token (form): grant_type authorization_code with a code, or refresh_token with a
//     refresh token this server gave out: new tokens (access 30 minutes, refresh 90 days); else 400
//     {"error": "invalid_grant"}.
//   GET v1/userprincipals: the account and the streamer (streamerSocketUrl = 127.0.0.1:port+1, so
//     the feed opens ws://127.0.0.1:port+1/ws; the streamer has its own port because this HTTP
//     listener cannot take WebSocket upgrades on Mono).
//   GET v1/marketdata/quotes?symbol=A,B: an object keyed by symbol (EQUITY; bid = ask = last = the
//     latest close); unknown symbols are left out.
//   GET v1/marketdata/SYMBOL/pricehistory?frequencyType&frequency&startDate&endDate: candles of the
//     daily bars between the dates (weekly and monthly candles join them; minute candles: none),
//     datetime in Unix milliseconds; 404 {"error": "No data for SYMBOL"} for an unknown symbol.
//   GET v1/instruments?symbol=S: {"S": {"assetType": "EQUITY", "symbol": "S", ...}}, {} if unknown.
//   GET v1/accounts: the account with its balances and no positions.
//   GET/POST v1/accounts/ID/orders, GET/PUT/DELETE v1/accounts/ID/orders/OID: orders held in memory;
//     a posted order gets an id and is FILLED at the latest close when it is a MARKET order, else
//     WORKING; PUT replaces a working order, DELETE cancels it.
//   GET v1/accounts/ID/transactions: one TRADE per filled order.
//   Streamer (WebSocket, WebSocketStream.cs): answers ADMIN LOGIN with code 0 and each SUBS of QUOTE, LEVELONE_FOREX or OPTION
//     with one data message per known key (fields numbered as the feed asks for them); other
//     services get a response with code 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using LocalBarFiles;
using Newtonsoft.Json.Linq;

namespace FeedServers
{
    public class TdaServer
    {
        private const long AccountId = 123456789;
        private readonly string _streamerHost;
        private readonly HashSet<string> _accessTokens = new HashSet<string>();
        private readonly HashSet<string> _refreshTokens = new HashSet<string>();
        private readonly List<JObject> _orders = new List<JObject>();
        private long _nextOrderId = 1000;

        public TdaServer(string streamerHost)
        {
            _streamerHost = streamerHost;
        }

        public void Handle(HttpListenerContext context, string path)
        {
            if (path == "auth")
            {
                context.Response.Redirect(context.Request.QueryString["redirect_uri"] + "/?code=" + Guid.NewGuid().ToString("N"));
                context.Response.Close();
                return;
            }
            if (path == "v1/oauth2/token")
            {
                Token(context);
                return;
            }
            var auth = context.Request.Headers["Authorization"] ?? "";
            // Access tokens are never removed here, so one stays valid for the server's whole run
            // even though the token reply states expires_in 1800. The real API refuses an access
            // token after 30 minutes.
            lock (_accessTokens)
                if (!auth.StartsWith("Bearer ") || !_accessTokens.Contains(auth.Substring(7)))
                {
                    Error(context, 401, "Not authorized");
                    return;
                }

            var q = context.Request.QueryString;
            var parts = path.Split('/');
            var method = context.Request.HttpMethod;
            if (path == "v1/userprincipals")
                Json(context, Principals());
            else if (path == "v1/marketdata/quotes")
                Json(context, Quotes(q["symbol"]));
            else if (parts.Length == 4 && parts[1] == "marketdata" && parts[3] == "pricehistory")
                PriceHistory(context, HttpUtility.UrlDecode(parts[2]), q["frequencyType"], q["startDate"], q["endDate"]);
            else if (path == "v1/instruments")
                Json(context, Instrument(q["symbol"]));
            else if (path == "v1/accounts")
                Json(context, new JArray(new JObject { ["securitiesAccount"] = Account() }));
            else if (parts.Length >= 4 && parts[1] == "accounts" && parts[2] == AccountId.ToString())
                Account(context, method, parts);
            else
                Error(context, 404, "Not found");
        }

        private void Token(HttpListenerContext context)
        {
            var form = HttpUtility.ParseQueryString(Program.Body(context.Request));
            bool valid;
            // Any non-empty code passes here, including one that auth never issued, and client_id
            // and redirect_uri are not read. The real token endpoint requires client_id and
            // accepts only a code it issued.
            lock (_refreshTokens)
                valid = form["grant_type"] == "authorization_code" && !string.IsNullOrEmpty(form["code"])
                        || form["grant_type"] == "refresh_token" && _refreshTokens.Contains(form["refresh_token"] ?? "");
            if (!valid)
            {
                Error(context, 400, "invalid_grant");
                return;
            }
            var access = Guid.NewGuid().ToString("N");
            var refresh = Guid.NewGuid().ToString("N");
            lock (_accessTokens) _accessTokens.Add(access);
            lock (_refreshTokens) _refreshTokens.Add(refresh);
            Json(context, new JObject
            {
                ["access_token"] = access, ["refresh_token"] = refresh, ["token_type"] = "Bearer",
                ["expires_in"] = 1800, ["refresh_token_expires_in"] = 7776000
            });
        }

        private JObject Principals()
        {
            return new JObject
            {
                ["streamerInfo"] = new JObject
                {
                    ["streamerSocketUrl"] = _streamerHost, ["token"] = Guid.NewGuid().ToString("N"),
                    ["tokenTimestamp"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss+00:00", CultureInfo.InvariantCulture),
                    ["userGroup"] = "ACCT", ["accessLevel"] = "ACCT", ["acl"] = "QS", ["appId"] = "LOCAL"
                },
                ["streamerSubscriptionKeys"] = new JObject { ["keys"] = new JArray(new JObject { ["key"] = "localkey" }) },
                ["accounts"] = new JArray(new JObject
                {
                    ["accountId"] = AccountId.ToString(), ["displayName"] = "Local account", ["accountCdDomainId"] = "A000000000000001",
                    ["company"] = "AMER", ["segment"] = "AMER"
                })
            };
        }

        private static JObject Quotes(string symbols)
        {
            var result = new JObject();
            foreach (var symbol in (symbols ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var bar = BarStore.Last(symbol);
                if (bar != null)
                    result[symbol] = new JObject
                    {
                        ["assetType"] = "EQUITY", ["symbol"] = symbol, ["bidPrice"] = bar.Close, ["bidSize"] = 100, ["askPrice"] = bar.Close,
                        ["askSize"] = 100, ["lastPrice"] = bar.Close, ["totalVolume"] = (long)bar.Volume, ["quoteTimeInLong"] = Millis(bar.Date.AddHours(16))
                    };
            }
            return result;
        }

        private static void PriceHistory(HttpListenerContext context, string symbol, string frequencyType, string startDate, string endDate)
        {
            var bars = BarStore.Read(symbol.Replace(".", "/")) ?? BarStore.Read(symbol);
            if (bars == null)
            {
                Error(context, 404, "No data for " + symbol);
                return;
            }
            DateTime from, till;
            // The real API takes startDate and endDate as Unix milliseconds. A bare number like
            // that does not parse as a date here, so it leaves the bars unfiltered, and only a
            // date string narrows the range.
            if (DateTime.TryParse(startDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out from))
                bars = bars.Where(b => b.Date >= from.Date).ToList();
            if (DateTime.TryParse(endDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out till))
                bars = bars.Where(b => b.Date <= till).ToList();
            if (frequencyType == "minute")
                bars = new List<Bar>();
            else if (frequencyType == "weekly" || frequencyType == "monthly")
                bars = bars.GroupBy(b => frequencyType == "weekly" ? b.Date.AddDays(-(int)b.Date.DayOfWeek).Date : new DateTime(b.Date.Year, b.Date.Month, 1))
                    .Select(g => new Bar { Date = g.First().Date, Open = g.First().Open, High = g.Max(b => b.High), Low = g.Min(b => b.Low), Close = g.Last().Close, Volume = g.Sum(b => b.Volume) })
                    .ToList();
            var candles = new JArray(bars.Select(b => new JObject
            {
                ["open"] = b.Open, ["high"] = b.High, ["low"] = b.Low, ["close"] = b.Close, ["volume"] = b.Volume, ["datetime"] = Millis(b.Date)
            }));
            Json(context, new JObject { ["candles"] = candles, ["symbol"] = symbol, ["empty"] = candles.Count == 0 });
        }

        private static JObject Instrument(string symbol)
        {
            var result = new JObject();
            if (BarStore.Exists(symbol))
                result[symbol] = new JObject { ["assetType"] = "EQUITY", ["symbol"] = symbol, ["description"] = symbol, ["cusip"] = "" };
            return result;
        }

        private JObject Account()
        {
            return new JObject
            {
                ["type"] = "CASH", ["accountId"] = AccountId.ToString(), ["positions"] = new JArray(),
                ["currentBalances"] = new JObject { ["cashBalance"] = 100000.0, ["cashAvailableForTrading"] = 100000.0, ["liquidationValue"] = 100000.0 }
            };
        }

        private void Account(HttpListenerContext context, string method, string[] parts)
        {
            if (parts[3] == "transactions")
            {
                lock (_orders)
                    Json(context, new JArray(_orders.Where(o => (string)o["status"] == "FILLED").Select(o => new JObject
                    {
                        ["type"] = "TRADE", ["orderId"] = o["orderId"].ToString(), ["settlementDate"] = ((string)o["enteredTime"]).Substring(0, 10)
                    })));
                return;
            }
            if (parts[3] != "orders")
            {
                Error(context, 404, "Not found");
                return;
            }
            lock (_orders)
            {
                if (parts.Length == 4 && method == "GET")
                {
                    Json(context, new JArray(_orders));
                    return;
                }
                if (parts.Length == 4 && method == "POST")
                {
                    _orders.Add(NewOrder(JObject.Parse(Program.Body(context.Request)), _nextOrderId++));
                    // The real API answers a placed order with a Location header that ends in the
                    // new order id. This reply has none, so a caller learns the id only by listing
                    // orders.
                    Program.Reply(context, 201, "application/json", "");
                    return;
                }
                var order = parts.Length == 5 ? _orders.FirstOrDefault(o => o["orderId"].ToString() == parts[4]) : null;
                if (order == null)
                {
                    Error(context, 404, "Order not found");
                    return;
                }
                if (method == "GET")
                    Json(context, order);
                else if ((string)order["status"] != "WORKING")
                    Error(context, 400, "Order is not working");
                else if (method == "PUT")
                {
                    // The replacement keeps the old order id. The real API's replace instead
                    // creates a new order with a new id and marks the old one REPLACED.
                    _orders[_orders.IndexOf(order)] = NewOrder(JObject.Parse(Program.Body(context.Request)), (long)order["orderId"]);
                    Program.Reply(context, 200, "application/json", "");
                }
                else if (method == "DELETE")
                {
                    order["status"] = "CANCELED";
                    order["closeTime"] = Now();
                    Program.Reply(context, 200, "application/json", "");
                }
                else
                    Error(context, 405, "Method not allowed");
            }
        }

        private static JObject NewOrder(JObject order, long orderId)
        {
            order["orderId"] = orderId;
            order["accountId"] = AccountId;
            order["enteredTime"] = Now();
            order["status"] = "WORKING";
            var leg = (order["orderLegCollection"] as JArray)?.FirstOrDefault();
            var bar = leg == null ? null : BarStore.Last((string)leg["instrument"]?["symbol"] ?? (string)leg["instrument"]?["Symbol"]);
            if ((string)order["orderType"] == "MARKET" && bar != null)
            {
                order["status"] = "FILLED";
                order["filledQuantity"] = leg["quantity"];
                order["activationPrice"] = bar.Close;
                order["closeTime"] = Now();
            }
            return order;
        }

        public static IEnumerable<JObject> Answer(JToken request)
        {
            var service = (string)request["service"];
            var command = (string)request["command"];
            yield return new JObject
            {
                ["response"] = new JArray(new JObject
                {
                    ["service"] = service, ["requestid"] = request["requestid"], ["command"] = command, ["timestamp"] = Millis(DateTime.Now),
                    ["content"] = new JObject { ["code"] = 0, ["msg"] = command }
                })
            };
            if (command != "SUBS" || (service != "QUOTE" && service != "LEVELONE_FOREX" && service != "OPTION"))
                yield break;
            foreach (var key in ((string)request["parameters"]?["keys"] ?? "").Split(','))
            {
                var bar = BarStore.Last(key);
                if (bar == null)
                    continue;
                var item = new JObject { ["key"] = key };
                if (service == "OPTION")
                {
                    item["2"] = bar.Close; item["3"] = bar.Close; item["4"] = bar.Close; item["8"] = (long)bar.Volume; item["20"] = 100; item["21"] = 100;
                }
                else
                {
                    item["1"] = bar.Close; item["2"] = bar.Close; item["3"] = bar.Close; item["4"] = 100; item["5"] = 100;
                    item[service == "QUOTE" ? "8" : "6"] = (long)bar.Volume;
                    if (service == "LEVELONE_FOREX")
                        item["8"] = Millis(bar.Date.AddHours(16));
                }
                yield return new JObject
                {
                    ["data"] = new JArray(new JObject { ["service"] = service, ["timestamp"] = Millis(DateTime.Now), ["command"] = "SUBS", ["content"] = new JArray(item) })
                };
            }
        }

        private static long Millis(DateTime local)
        {
            return (long)(local.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        private static string Now()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss+0000", CultureInfo.InvariantCulture);
        }

        private static void Json(HttpListenerContext context, JToken json)
        {
            Program.Reply(context, 200, "application/json", json.ToString(Newtonsoft.Json.Formatting.None));
        }

        private static void Error(HttpListenerContext context, int status, string error)
        {
            Program.Reply(context, status, "application/json", new JObject { ["error"] = error }.ToString(Newtonsoft.Json.Formatting.None));
        }
    }
}
