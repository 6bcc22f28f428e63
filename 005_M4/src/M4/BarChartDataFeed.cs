/*
 * Connects the application to a streaming market-data feed. Login asks a web service for a
 * streaming server, checks the credentials with a one-record history query and wires the ddfplus
 * Client and Connection events; StopData unhooks them again. Level-1 subscriptions are reference
 * counted in _subscribes, and the client's comma-separated Symbols string is edited or rebuilt
 * when a symbol gains its first subscriber or loses its last. Streaming quotes become per-quote
 * volume deltas raised through NewQuote on a pool thread. Last ticks come from an XML quote
 * request, and history comes from CSV pages parsed into bars in local time, then compressed and
 * trimmed. Login must run first, because every request carries the credentials it stores.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using CommonObjects;
using ddfplus;
using M4.DataServer;
using M4.Properties;

namespace M4
{
    public class BarChartDataFeed: IDataFeed, ILevel1Provider, IHistoryProvider, ILevel1MassSubscribeSupported, IGetLastTickSupported
    {
        /// <summary>
        /// Default wait passed by every GetHistory overload to DataManager.WaitForResponse; its
        /// unit is whatever that method uses.
        /// </summary>
        private const int HistoryTicksTimeOut = 40;
        /// <summary>
        /// Streaming client created by Login and set to null by StopData; AddSymbol, RemoveSymbol
        /// and the array Subscribe do nothing while it is null.
        /// </summary>
        protected Client m_ddfClient;
        /// <summary>
        /// Stored by Login and sent URL-encoded in every history and quote URL, so requests made
        /// before Login carry empty values.
        /// </summary>
        private string _userName;
        private string _password;
        /// <summary>
        /// Kind reported by TryParse: symbols starting with a caret are Forex, all others Equity.
        /// </summary>
        private enum Instrument
        {
            Unknown,
            Equity,
            Option,
            Forex
        }

        /// <summary>
        /// Layout of timestamps in the XML quote attributes and in the start and end parameters of
        /// history URLs: four-digit year through seconds, with no separators.
        /// </summary>
        private const string DateTimeFormat = "yyyyMMddHHmmss";
        /// <summary>
        /// Both URLs are built once, when the type is first used, so later changes to WebUrl don't
        /// reach them, though Login reads WebUrl directly for the server lookup.
        /// </summary>
        private static readonly string HistoryBaseUrl = BarChartSettings.Default.WebUrl + "historical/";
        private static readonly string QuotesBaseUrl = BarChartSettings.Default.WebUrl + "stream/quotes.jsx";

        /// <summary>
        /// Maps each symbol to its subscriber count. The Subscribe overloads and the array
        /// UnSubscribe also lock it, so a check and its increment or removal happen together; its
        /// keys are what the array overloads write into the client's Symbols.
        /// </summary>
        readonly ConcurrentDictionary<string, SubscriptionInfo> _subscribes = new ConcurrentDictionary<string, SubscriptionInfo>();
        private frmMain _frmMain;

        /// <summary>
        /// Fixed culture for parsing feed dates and numbers, so decimal points and day/month order
        /// don't follow the machine's regional settings.
        /// </summary>
        readonly System.Globalization.CultureInfo usCulture = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Feed times are US Eastern, except symbols containing a caret, which use Central time;
        /// FindSystemTimeZoneById throws during construction if either Windows zone id is missing.
        /// </summary>
        private readonly TimeZoneInfo _estZone = TimeZoneInfo.FindSystemTimeZoneById("Eastern Standard Time");
        private readonly TimeZoneInfo _cstZone = TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time");


        /// <summary>
        /// Builds the login control over the saved settings and keeps the main form for status-bar
        /// and output-window messages.
        /// </summary>
        public BarChartDataFeed(frmMain frmMain)
        {
            LoginControl = new ctlDataServerLoginInfo(BarChartSettings.Default);
            _frmMain = frmMain;
        }

        #region IDataFeed implementation
        public string SignUpUrl { get; set; }
        public int Order => 20;
        public string FeedKey => "BarChart";

        public bool CanBeSelected { get; set; }
        public Image MiniLogo => Resources.barchart;

        public System.Windows.Forms.UserControl LoginControl { get; }

        public FeedStatus Status { get; private set; }
        public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;
        /// <summary>
        /// True while Connecting, Connected or Disconnected; only NotConnected, which StopData
        /// sets, counts as logged out.
        /// </summary>
        public bool LoggedIn => Status != FeedStatus.NotConnected;

        /// <summary>
        /// Set by StopData; every event handler below returns at once while it is true.
        /// </summary>
        public bool Disposed { get; private set; }

        /// <summary>
        /// Tears down any earlier session, then hooks client events, looks up a streaming server,
        /// falls back to the saved server on a short reply and runs a one-record end-of-day query
        /// to test the credentials. onLoginedAction receives an empty string on success or the
        /// failure text, and OnConnectionChanged reports the outcome. Throws ArgumentException when
        /// the login control is of another type.
        /// </summary>
        public async Task Login(Action<string> onLoginedAction)
        {
            if (LoginControl is ctlDataServerLoginInfo ctl)
            {
                // Runs first so a repeated login doesn't leave the previous client's handlers
                // attached to the static Connection.
                StopData();

                (_userName, _password) = ctl.GetLoginData();

                // Makes LoggedIn true while the rest of the login is in progress.
                Status = FeedStatus.Connecting;

                m_ddfClient = new Client();
                // Hook up some events
                m_ddfClient.Error += m_ddfClient_Error;
                m_ddfClient.NewTimestamp += m_ddfClient_NewTimestamp;
                m_ddfClient.NewQuote += m_ddfClient_NewQuote;
                m_ddfClient.NewMessage += m_ddfClient_NewMessage;
                m_ddfClient.SymbolsChanged += m_ddfClient_SymbolsChanged;

                // Set this symbol
                Connection.StatusChange += Connection_StatusChange;
                // Connection is used through its type, so these settings are process-wide;
                // StopData clears the server and credentials again.
                Connection.Properties["streamingversion"] = "3";
                Connection.Mode = ConnectionMode.TCP;
                Connection.Username = _userName;
                Connection.Password = _password;

                // Get server
                Connection.Server = await OpenURL($"{BarChartSettings.Default.WebUrl}getdataserver.htx?username={HttpUtility.UrlEncode(_userName)}&password={HttpUtility.UrlEncode(_password)}");

                // A reply of fewer than five characters is treated as no answer, and the server
                // saved in settings is used.
                if (Connection.Server.Length < 5)
                {
                    Connection.Server = BarChartSettings.Default.Server; // fallback, if can't get server name from above service
                }
                else
                {
                    // The first 17 characters of the reply are dropped, and only the text up to
                    // the first CRLF is kept as the server name.
                    Connection.Server = Connection.Server.Substring(17);
                    var index = Connection.Server.IndexOf("\r\n");
                    if (index > -1)
                    {
                        Connection.Server = Connection.Server.Substring(0, index);
                    }
                }
                // Login Quick and easy check
                var reply = await OpenURL(HistoryBaseUrl + "queryeod.ashx?username=" + HttpUtility.UrlEncode(_userName) + "&password=" + HttpUtility.UrlEncode(_password) + "&symbol=MSFT&maxrecords=1");
                reply = reply.Replace("\r\n", "");
                string testreply = reply.ToLower();
                if (testreply.Contains("login failed") || testreply.Contains("invalid"))
                {
                    // On failure the saved credentials are cleared and the new client is torn down
                    // again, so Status ends as NotConnected and OnConnectionChanged below reports
                    // false.
                    BarChartSettings.Default.UserName = "";
                    BarChartSettings.Default.Password = "";
                    reply = "Data feed authentication failed!\n\rYou must sign up for a data feed account.";
                    StopData();
                }
                else
                {
                    // Only credentials that passed the check are saved. Status becomes Connected
                    // here, before the streaming Connection reports ACTIVE.
                    BarChartSettings.Default.UserName = _userName;
                    BarChartSettings.Default.Password = _password;
                    reply = "";
                    Status = FeedStatus.Connected;
                }

                // Saved on both paths, persisting either the new credentials or the cleared ones.
                BarChartSettings.Default.Save();


                onLoginedAction(reply);
                OnConnectionChanged?.Invoke(FeedKey, Status == FeedStatus.Connected);
            }
            else
            {
                throw new ArgumentException("Wrong loginControl for this DataManager");
            }
        }

        /// <summary>
        /// Does nothing when no client exists, so repeated calls only repeat the null check.
        /// Otherwise it marks the feed NotConnected and Disposed, detaches every handler Login
        /// attached, clears the Connection settings and the symbol list, drops the client and
        /// reports a disconnect. _subscribes is left as it is, and exceptions are written to the
        /// console instead of being thrown.
        /// </summary>
        public void StopData()
        {
            try
            {
                if (m_ddfClient != null)
                {
                    Status = FeedStatus.NotConnected;
                    this.Disposed = true;
                    // Unhook events
                    Connection.StatusChange -= Connection_StatusChange;
                    Connection.Server = "";
                    Connection.Username = "";
                    Connection.Password = "";

                    m_ddfClient.Error -= m_ddfClient_Error;
                    m_ddfClient.NewTimestamp -= m_ddfClient_NewTimestamp;
                    m_ddfClient.NewQuote -= m_ddfClient_NewQuote;
                    m_ddfClient.NewMessage -= m_ddfClient_NewMessage;
                    m_ddfClient.SymbolsChanged -= m_ddfClient_SymbolsChanged;

                    m_ddfClient.Symbols = "";
                    m_ddfClient = null;
                    OnConnectionChanged?.Invoke(FeedKey, false);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }
        /// <summary>
        /// Raised with FeedKey for the snapshot quote sent by the single-symbol Subscribe and for
        /// every streaming quote.
        /// </summary>
        public event NewQuoteDelegate NewQuote;
        

        /// <summary>
        /// Raised with FeedKey and a connected flag by Login, StopData and streaming status
        /// changes.
        /// </summary>
        public event Action<string, bool> OnConnectionChanged;

        public List<string> AdditionalFields => BarChartAdditionalFields.AdditionalFields;

        #endregion

        #region ILevel1Provider implementation
        /// <summary>
        /// Returns the subscription entries themselves, whose counts and last volumes keep changing
        /// as quotes and subscriptions arrive.
        /// </summary>
        public ICollection<SubscriptionInfo> GetActiveSymbols()
        {
            return _subscribes.Values;
        }

        /// <summary>
        /// First sends a snapshot quote from GetLastTick so listeners have a price before streaming
        /// starts, then counts the subscriber; only a symbol's first subscriber adds it to the
        /// streaming client. Callers regain control at the first await, before the symbol is
        /// counted.
        /// </summary>
        public async void Subscribe(string symbol)
        {
            var tick = await GetLastTick(symbol);
            if (tick != null)
            {
                // The snapshot's additional fields are all zero, and its volume is the
                // combined-session volume read by DownloadXml, truncated to int.
                WrappedQuote quote = new WrappedQuote(
                    symbol,
                    tick.Price,
                    (int) tick.Volume,
                    tick.Date,
                    tick.Ask,
                    (int) tick.AskSize,
                    tick.Bid,
                    (int) tick.BidSize, BarChartAdditionalFields.GetInstance(0, 0, 0, 0, 0, 0, 0, 0 ), false);
                NewQuote?.Invoke(FeedKey, quote);
            }

            // Stays false for a repeat subscriber, so the symbol is not appended to Symbols a
            // second time.
            bool subscribed = false;
            lock (_subscribes)
            {
                if (_subscribes.ContainsKey(symbol))
                {
                    _subscribes[symbol].NumberOfSubscribers += 1;
                }
                else
                {
                    _subscribes.TryAdd(symbol, new SubscriptionInfo(symbol, 1));
                    subscribed = true;
                }
            }

            if (subscribed)
            {
                AddSymbol(symbol);
            }
        }

        /// <summary>
        /// Decrements the count; at zero or below the entry is removed and the symbol leaves the
        /// streaming client. Two Subscribe calls and one UnSubscribe leave a count of 1, and
        /// streaming continues. Unknown symbols are ignored.
        /// </summary>
        public void UnSubscribe(string symbol)
        {
            if (_subscribes.ContainsKey(symbol))
            {
                _subscribes[symbol].NumberOfSubscribers -= 1;
                if (_subscribes[symbol].NumberOfSubscribers <= 0)
                {
                    _subscribes.TryRemove(symbol, out var _);
                    RemoveSymbol(symbol);
                }
            }
        }

        /// <summary>
        /// Sets Symbols when it is empty or blank and otherwise appends with a comma, so S1 then S2
        /// gives "S1,S2". It then blocks the calling thread for half a second.
        /// </summary>
        private void AddSymbol(string symbol)
        {
            if (m_ddfClient == null || String.IsNullOrEmpty(symbol))
                return;

            if (String.IsNullOrEmpty(m_ddfClient.Symbols) || m_ddfClient.Symbols.Trim().Length == 0)
                m_ddfClient.Symbols = symbol;
            else
                m_ddfClient.Symbols += "," + symbol;

            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Splits Symbols on commas and rejoins every entry not exactly equal to the symbol, so
        /// removing S2 from "S1,S2,S3" gives "S1,S3". The comparison is case-sensitive and doesn't
        /// trim spaces.
        /// </summary>
        private void RemoveSymbol(string symbol)
        {
            if (m_ddfClient == null || String.IsNullOrEmpty(m_ddfClient.Symbols) || String.IsNullOrEmpty(symbol))
                return;

            m_ddfClient.Symbols = String.Join(",", m_ddfClient.Symbols.Split(',').Where(s => s != symbol));

        }
        #endregion

        /// <summary>
        /// Requests the quote XML for one symbol, with the symbol put into the query without
        /// encoding, and hands the session-time zone to DownloadXml: Central for caret symbols,
        /// Eastern otherwise. Any failure is written to the output window, and null is returned, so
        /// callers must handle null.
        /// </summary>
        public async Task<Tick> GetLastTick(string symbol)
        {
            string industrialSymbol = symbol;
            string url = $"{QuotesBaseUrl}?username={HttpUtility.UrlEncode(_userName)}&password={HttpUtility.UrlEncode(_password)}&symbols={industrialSymbol}";
            Tick result = null;
            try
            {
                result = await DownloadXml(url, symbol.Contains("^") ? _cstZone : _estZone);
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput("Failed to get last price for " + symbol + ". " + ex.Message, OutputIcon.Info, OutputType.Messages);
            }
            return result;
        }

        /// <summary>
        /// Reads the XML in one pass. A QUOTE element creates the tick, with its lastupdate time
        /// converted to local time, bid, ask and sizes scaled by basecode, and Price set to the
        /// bid/ask midpoint. A later SESSION element with id "combined" overrides Date with
        /// tradetime and Price with last and sets Volume, each only when the attribute is present.
        /// Exceptions are printed per element, so a bad attribute leaves earlier values in place.
        /// Without a QUOTE, null is returned.
        /// </summary>
        private async Task<Tick> DownloadXml(string url, TimeZoneInfo timeZoneInfo)
        {
            Tick result = null;
            using (XmlReader reader = XmlReader.Create(url, new XmlReaderSettings() { Async = true }))
            {
                // Carried from the QUOTE element to the following SESSION, whose prices are scaled
                // with the quote's code.
                string baseCode = "";
                while (await reader.ReadAsync())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        try
                        {
                            if (reader.Name.Equals("QUOTE"))
                            {
                                if (!TryParse(reader.GetAttribute("symbol"), out string symbol, out var type))
                                {
                                    return null;
                                }

                                // Parsed as a wall-clock time in the feed zone chosen from the
                                // parsed symbol, converted to UTC, then to machine-local time by
                                // GetCorrectDate; a missing attribute throws and is caught below.
                                DateTime lastDate = DateTime.ParseExact(reader.GetAttribute("lastupdate"), DateTimeFormat, usCulture);
                                var sourceTimeZone = symbol.Contains("^") ? this._cstZone : _estZone;
                                DateTime dateTime = TimeZoneInfo.ConvertTimeToUtc(lastDate, sourceTimeZone);
                                lastDate = GetCorrectDate(dateTime);

                                // Sets the decimal scaling for every value in this QUOTE and its
                                // session: with "A", a raw bid of 12345 becomes 123.45, while
                                // codes "2" to "8" and "*" leave values unscaled.
                                baseCode = reader.GetAttribute("basecode");

                                // bid
                                double bid = FromString(reader.GetAttribute("bid"), baseCode);
                                // ask
                                double ask = FromString(reader.GetAttribute("ask"), baseCode);

                                // bidsize
                                double bidSize = FromString(reader.GetAttribute("bidsize"), baseCode);
                                // asksize
                                double askSize = FromString(reader.GetAttribute("asksize"), baseCode);

                                // Volume starts at zero; only a combined SESSION element supplies
                                // it.
                                result = new Tick
                                {
                                    Date = lastDate,
                                    Price = (ask + bid) / 2,
                                    Volume = 0,
                                    Bid = bid,
                                    BidSize = bidSize,
                                    Ask = ask,
                                    AskSize = askSize
                                };
                            }
                            else if (reader.Name.Equals("SESSION") && reader.GetAttribute("id")=="combined" && result!=null)
                            {
                                // Trade time uses the zone passed by the caller; a bad value is
                                // printed, and the quote's own time is kept.
                                string tradeTimeStr = reader.GetAttribute("tradetime");
                                if (tradeTimeStr != null)
                                {
                                    try
                                    {
                                        DateTime tradeTime = DateTime.ParseExact(tradeTimeStr, DateTimeFormat, usCulture);
                                        DateTime dateTime = TimeZoneInfo.ConvertTimeToUtc(tradeTime, timeZoneInfo);
                                        tradeTime = GetCorrectDate(dateTime);
                                        
                                        result.Date = tradeTime;                                        
                                    }
                                    catch (Exception e)
                                    {
                                        Console.WriteLine(e);
                                    }
                                }

                                // last and volume are integers scaled by the same base code as the
                                // quote's prices, volume included.
                                string lastStr = reader.GetAttribute("last");
                                if (lastStr != null)
                                {
                                    var lastPrice = FromString(lastStr, baseCode);
                                    result.Price = lastPrice;
                                }

                                string volumeStr = reader.GetAttribute("volume");
                                if (volumeStr != null)
                                {
                                    var lastVol = FromString(volumeStr, baseCode);
                                    result.Volume = lastVol;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// A caret symbol becomes a slash pair from characters 1–3 and 4–6, so "^ABCDEF" becomes
        /// "ABC/DEF"; Substring throws for a caret symbol shorter than seven characters, and an
        /// empty string throws at the index. Anything else passes through unchanged as Equity.
        /// </summary>
        private bool TryParse(string aSymbol, out string aStandardName, out Instrument aType)
        {
            if (aSymbol[0] == '^')
            {
                aStandardName = aSymbol.Substring(1, 3) + "/" + aSymbol.Substring(4, 3);
                aType = Instrument.Forex;
            }
            else
            {
                aStandardName = aSymbol;
                aType = Instrument.Equity;
            }

            return true;
        }

        /// <summary>
        /// Returns 0 for null, blank or non-integer text, since long.Parse failures are swallowed;
        /// a decimal string such as "1.5" therefore also gives 0. Otherwise the integer is scaled
        /// by FromBaseCode.
        /// </summary>
        public  static double FromString(string strValue, string baseCode)
        {
            double result = 0;
            if (!String.IsNullOrWhiteSpace(strValue))
            {
                try
                {
                    result = FromBaseCode(long.Parse(strValue), baseCode);
                }
                catch (Exception)
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Codes "9" and "A" to "F" divide by 10 up to 10,000,000, one power of ten per step: "C"
        /// turns 1234567 into 123.4567. Every other code, listed or not, returns the value
        /// unchanged.
        /// </summary>
        public static double FromBaseCode(long origin, string baseCode)
        {
            double result = origin;

            switch (baseCode)
            {
                case "9":
                    result /= 10;
                    break;
                case "A":
                    result /= 100;
                    break;
                case "B":
                    result /= 1000;
                    break;
                case "C":
                    result /= 10000;
                    break;
                case "D":
                    result /= 100000;
                    break;
                case "E":
                    result /= 1000000;
                    break;
                case "F":
                    result /= 10000000;
                    break;
                case "2":
                    break;
                case "3":
                    break;
                case "4":
                    break;
                case "5":
                    break;
                case "6":
                    break;
                case "7":
                    break;
                case "8":
                    break;
                case "*":
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds the query for the page GetHistorySync picks. start is sent only together with
        /// end, and maxrecords only when start is null. A range request therefore has no record
        /// limit, a count request has one, and a start with no end sends neither dates nor
        /// maxrecords. Rows come back as CSV in ascending time order.
        /// </summary>
        public string HistoryUrl(string symbol, string page, string period, int interval, int maxrecord, DateTime? start, DateTime? end)
        {
            string url = $"{HistoryBaseUrl}{page}.ashx?" +
                         $"username={HttpUtility.UrlEncode(_userName)}&" +
                         $"password={HttpUtility.UrlEncode(_password)}&" +
                         $"symbol={symbol}&" +
                         $"data={period}&" +
                         $"interval={interval}";
            if (end != null)
            {
                if (start != null)
                {
                    url += $"&start={start.Value.ToString(DateTimeFormat)}";
                }

                url += $"&end={end.Value.ToString(DateTimeFormat)}";
            }
            if (start == null)
            {
                url += $"&maxrecords={maxrecord}";
            }

            url += @"&format=csv&order=asc";// order=asc or desc
            return url;
        }

        /// <summary>
        /// Counts every symbol as the single overload does, but sends no snapshot quotes and
        /// rewrites Symbols from all keys at once. Before login it returns without counting
        /// anything. A symbol repeated in the array adds one count per entry.
        /// </summary>
        public void Subscribe(string[] symbols)
        {
            if ( m_ddfClient == null || symbols == null || symbols.Length == 0)
                return;

            lock (_subscribes)
            {
                for (int i = 0; i < symbols.Length; i++)
                {
                    var symbol = symbols[i];
                    if (_subscribes.ContainsKey(symbol))
                    {
                        _subscribes[symbol].NumberOfSubscribers += 1;
                    }
                    else
                    {
                        _subscribes.TryAdd(symbol, new SubscriptionInfo(symbol, 1));
                    }
                }
            }

            // Rebuilt from the dictionary keys, so key order, not subscription order, decides the
            // Symbols string.
            m_ddfClient.Symbols = String.Join(",", _subscribes.Keys);
        }

        /// <summary>
        /// Decrements each symbol, drops entries that reach zero and rewrites Symbols from the
        /// remaining keys; counts change even when no client exists.
        /// </summary>
        public void UnSubscribe(string[] symbols)
        {
            if (symbols == null || symbols.Length == 0)
                return;

            lock (_subscribes)
            {
                for (int i = 0; i < symbols.Length; i++)
                {
                    var symbol = symbols[i];
                    if (_subscribes.ContainsKey(symbol))
                    {
                        _subscribes[symbol].NumberOfSubscribers -= 1;
                        if (_subscribes[symbol].NumberOfSubscribers <= 0)
                        {
                            _subscribes.TryRemove(symbol, out var _);
                        }
                    }
                }
            }

            if (m_ddfClient!=null)
            {
                m_ddfClient.Symbols = String.Join(",", _subscribes.Keys);
            }
        }

        #region IHistoryProvider implementation
        /// <summary>
        /// Count request with no dates, which yields the latest barCount records.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barCount, CancellationToken cancellationToken = default)
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barCount, null, null, HistoryTicksTimeOut);
        }

        /// <summary>
        /// Sends an end time with maxrecords but no start.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime, int barsCount, CancellationToken cancellationToken = default)
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, null, endTime, HistoryTicksTimeOut);
        }

        /// <summary>
        /// Range request with a bar count of 0; GetHistorySync keeps all bars when the count is
        /// under 10.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistory(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime, DateTime endTime, int timeout = HistoryTicksTimeOut, CancellationToken cancellationToken = default)
        {
            return await GetHistoryAsync(feedKey, symbol, periodicity, interval, 0, startTime, endTime, timeout);
        }


        /// <summary>
        /// Runs GetHistorySync through AsyncHelper.RunAsync and hands the answer to onCompleted
        /// from that work, always with the default timeout.
        /// </summary>
        public void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity, int barInterval, int barsCount,
            Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null, DateTime? endTime = null, CancellationToken cancellationToken = default)
        {
            AsyncHelper.RunAsync((asyncOp) =>
            {
                var reply = GetHistorySync(symbol, periodicity, barInterval, barsCount, startTime, endTime, HistoryTicksTimeOut);
                onCompleted(reply);
            });
        }


        /// <summary>
        /// Starts the callback version and waits until the callback has stored an answer or the
        /// timeout passes. An answer arriving after the timeout is discarded, and a "Timed out"
        /// error item is returned instead.
        /// </summary>
        public async Task<HistoryRequestAnswer> GetHistoryAsync(string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount,
            DateTime? startTime = null, DateTime? endTime = null, int timeout = HistoryTicksTimeOut, CancellationToken cancellationToken = default)
        {
            HistoryRequestAnswer answer = null;

            this.GetHistoryCallBack(feedKey, symbol, periodicity, interval, barsCount, response => { answer = response; }, startTime, endTime);
            await DataManager.WaitForResponse(timeout, () => answer != null);

            if (answer == null)
            {
                answer = HistoryRequestAnswer.GetErrorItem("Timed out");
            }

            return answer;
        }

        /// <summary>
        /// Lazy iterator: the request is sent only when the caller starts enumerating, and lines
        /// are read as they are consumed, so request failures surface inside the caller's foreach.
        /// </summary>
        private static IEnumerable<string> OpenUrlEx(string url)
        {
            var webClient = new WebClient {Proxy = null};
            var stream = webClient.OpenRead(url);

            // Closed when read, or when the caller stops early (at an error row): an answer left open
            // holds one of the few connections to the server, and later requests wait for one.
            using (StreamReader reader = new StreamReader(stream))
            while (!reader.EndOfStream)
            {
                yield return reader.ReadLine();
            }
        }

        /// <summary>
        /// Returns the whole body, or an empty string when there is no stream or a WebException
        /// such as a 404 occurs; other exceptions propagate. Opening the stream is synchronous, and
        /// only the read is awaited.
        /// </summary>
        private static async Task<string> OpenURL(string url)
        {
            using (WebClient webClient = new WebClient { Proxy = null })
            {
                var ret = "";
                try
                {
                    var stream = webClient.OpenRead(url);
                    if (stream == null)
                    {
                        return "";
                    }
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        ret = await reader.ReadToEndAsync();
                    }
                }
                catch (WebException)
                {
                    // dealing with 404
                    return ret;
                }

                return ret;
            }
        }


        /// <summary>
        /// Maps the periodicity to a page, data type and record count, converts the requested times
        /// to the feed zone and reads CSV rows into bars. It compresses them when the server can't
        /// deliver the interval directly, then sorts, drops flat runs and keeps the newest
        /// barsCount bars. Errors, including a first row containing "Error", go into ErrorMessage
        /// alongside any bars already read.
        /// </summary>
        private HistoryRequestAnswer GetHistorySync(string symbol, ManagerPeriodicity periodicity, int barInterval, int barsCount, DateTime? startTime = null, DateTime? endTime = null, int timeout = HistoryTicksTimeOut)
        {
            HistoryRequestAnswer answer = new HistoryRequestAnswer();

            try
            {
                // Intervals outside 1 to 500 are rejected before any request is made.
                if (barInterval > 500 || barInterval < 1)
                {
                    answer.ErrorMessage = "BarSize value out of range. Must be between 1..500";
                    return answer;
                }

                string page = "queryeod";
                string period = "daily";
                bool needsCompress = false;
                // Starts as the bar count and grows when raw records must be compressed into
                // larger bars.
                int maxRecord = barsCount;

                //request option
                switch (periodicity)
                {
                    // End defaults to now. Secondly always compresses, and ticks compress when the
                    // interval isn't 1. A secondly request without a start reaches back barsCount
                    // × barInterval seconds: 100 bars of 5 seconds reach back 500 seconds.
                    case ManagerPeriodicity.Tick:
                    case ManagerPeriodicity.Secondly:
                        page = "queryticks";
                        period = "tick";
                        if (endTime == null)
                        {
                            endTime = System.DateTime.Now;
                        }
                        needsCompress = barInterval != 1 && periodicity == ManagerPeriodicity.Tick || periodicity == ManagerPeriodicity.Secondly;
                        if (periodicity == ManagerPeriodicity.Secondly && startTime == null)
                        {
                            startTime = endTime.Value.AddSeconds(-1 * barsCount * barInterval);
                        }
                        break;
                    // Hourly becomes minute data with the interval in minutes, so 2 hours is sent
                    // as interval 120; no local compression.
                    case ManagerPeriodicity.Minutely:
                    case ManagerPeriodicity.Hourly:
                        page = "queryminutes";
                        period = "minute";
                        if (periodicity == ManagerPeriodicity.Hourly)
                        {
                            barInterval *= 60;
                        }
                        break;
                    // Requested as "daily" or "weekly" and compressed locally when the interval
                    // isn't 1.
                    case ManagerPeriodicity.Daily:
                    case ManagerPeriodicity.Weekly:
                        period = periodicity.ToString().ToLower();
                        needsCompress = barInterval != 1;
                        break;
                    // Both fetch monthly records and always compress; yearly first multiplies the
                    // count by 12, so 5 yearly bars need 60 monthly records before the interval
                    // factor below.
                    case ManagerPeriodicity.Monthly:
                    case ManagerPeriodicity.Yearly:
                        period = "monthly";
                        needsCompress = true;
                        if (periodicity == ManagerPeriodicity.Yearly)
                        {
                            maxRecord *= 12;
                        }
                        break;
                }

                // Example: 50 daily bars of interval 3 request 150 records, which CompressBars
                // later merges into 3-day bars.
                if (needsCompress)
                {
                    maxRecord *= barInterval;
                }

                symbol = symbol.ToUpper();

                // Chosen after upper-casing: Central time for caret symbols, Eastern otherwise.
                var usedZone = symbol.Contains("^") ? _cstZone : _estZone;

                // convert dates from to us timezone
                if (endTime != null)
                {
                    // ConvertTimeToUtc treats an Unspecified time as local, so caller times are
                    // read as machine-local times and then shifted to the feed zone.
                    var tmp = TimeZoneInfo.ConvertTimeToUtc(endTime.Value);
                    endTime = TimeZoneInfo.ConvertTimeFromUtc(tmp, usedZone);
                }

                if (startTime != null)
                {
                    var tmp = TimeZoneInfo.ConvertTimeToUtc(startTime.Value);
                    startTime = TimeZoneInfo.ConvertTimeFromUtc(tmp, usedZone);
                }


                string url = HistoryUrl(symbol, page, period, barInterval, maxRecord, startTime, endTime);

                // Only the first line is checked for "Error"; on a match it becomes the error
                // message, and the break ends the iterator, which disposes its reader.
                bool firstRow = true;
                foreach (var line in OpenUrlEx(url))
                {
                    if (firstRow)
                    {
                        firstRow = false;
                        if (line.IndexOf("Error") > -1)
                        {
                            answer.ErrorMessage = line;
                            break;
                        }
                    }
                    if (!String.IsNullOrWhiteSpace(line))
                    {
                        BarData b = BarFactory.Create();
                        string[] row = line.Split(',');

                        // Periodicities at or after Daily in the enum order carry the date in
                        // column 1, earlier ones in column 0; dashes become spaces before parsing,
                        // and the time is read in the feed zone and converted to local time.
                        int _dateIndex = periodicity >= ManagerPeriodicity.Daily ? 1 : 0;

                        if (row.Length > 1)
                        {
                            DateTime _date = System.DateTime.Parse(row[_dateIndex].Replace("-", " "), usCulture);

                            DateTime dateUtc = TimeZoneInfo.ConvertTimeToUtc(_date, usedZone);

                            b.TradeDate = GetCorrectDate(dateUtc);
                        }

                        // Columns 2 to 5 hold open, high, low and close, and column 6 holds the
                        // volume.
                        if (row.Length > 5)
                        {
                            b.OpenPrice = ParsePrice(row[2]);
                            b.HighPrice = ParsePrice(row[3]);
                            b.LowPrice = ParsePrice(row[4]);
                            b.ClosePrice = ParsePrice(row[5]);
                        }

                        if (row.Length > 6)
                        {
                            b.Volume = long.Parse(row[6], usCulture.NumberFormat);
                        }
                        // For periodicities before Minutely in the enum order, column 3 is used as
                        // the single price for all four fields, and each row counts as volume 1,
                        // replacing any column 6 value.
                        if (periodicity < ManagerPeriodicity.Minutely && row.Length > 4)
                        {
                            double price = double.Parse(row[3], usCulture.NumberFormat);
                            b.OpenPrice = b.HighPrice = b.LowPrice = b.ClosePrice = price;
                            b.Volume = 1;
                        }

                        answer.Data.Add(b);
                    }
                }

                if (needsCompress)
                {
                    // Merges the raw rows into bars of the requested interval, using the scaled
                    // record count fetched above.
                    answer.Data = HistoricalHelper.CompressBars(answer.Data, barInterval, periodicity);
                }
            }
            catch (Exception ex)
            {
                answer.ErrorMessage = ex.Message;
            }

            // Runs even after an error, so partial data still comes back in time order.
            answer.Data = answer.Data.OrderBy(b => b.TradeDate).ToList();
            float ParsePrice(string value)
            {
                var result = float.Parse(value, usCulture.NumberFormat);
                return result;
            }

            // From the fourth bar on, a bar whose high equals its low is dropped when the last two
            // kept bars are also flat, unless the periodicity is at or below Tick with interval 1.
            // Five flat bars in a row keep only the first three.
            List<BarData> data = new List<BarData>();
            for (var index = 0; index < answer.Data.Count; index++)
            {
                BarData bar = answer.Data[index];
                var addActual = true;
                if (index > 2)
                {
                    // when 3 consequent are equal - remove actual rows
                    BarData lastBar = data[data.Count - 1];
                    BarData previousBar = data[data.Count - 2];

                    if (bar.HighPrice == bar.LowPrice && lastBar.HighPrice == lastBar.LowPrice && previousBar.HighPrice == previousBar.LowPrice)
                    {
                        addActual = periodicity <= ManagerPeriodicity.Tick && barInterval <= 1;
                    }
                }

                if (addActual)
                {
                    data.Add(bar);
                }
            }

            // A count under 10, including the 0 from range requests, keeps every bar. Otherwise
            // the newest barsCount bars are kept by reversing, taking and reversing back, which
            // leaves ascending order.
            if (barsCount < 10)
                barsCount = data.Count;

            data.Reverse();
            answer.Data = data.Take(barsCount).ToList();
            answer.Data.Reverse();
            return answer;
        }
        
        #endregion

        /// <summary>
        /// Any value whose kind isn't Local is treated as UTC and shifted to the machine's zone;
        /// callers pass results of ConvertTimeToUtc. Local values pass through unchanged.
        /// </summary>
        private DateTime GetCorrectDate(DateTime date)
        {
            if (date.Kind != DateTimeKind.Local)
                return TimeZoneInfo.ConvertTimeFromUtc(date, TimeZoneInfo.Local);

            return date;
        }

        #region Events
        /// <summary>
        /// Shows the streaming server's clock in the status bar; display errors are ignored.
        /// </summary>
        private void m_ddfClient_NewTimestamp(object sender, Client.NewTimestampEventArgs e)
        {
            if (Disposed)
                return;

            try
            {
                _frmMain.ShowStatus("Server time: " + e.Timestamp.ToString());
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Reads the combined session and ignores unsubscribed symbols and last prices of zero or
        /// below. Session volume is cumulative, so each quote reports the difference from the
        /// previous one: the first reports 0, and 1000 followed by 1250 reports 250. Listeners run
        /// on a ThreadManager pool thread, not on the client's event thread.
        /// </summary>
        private void m_ddfClient_NewQuote(object sender, Client.NewQuoteEventArgs e)
        {
            if (Disposed)
                return;

            try
            {
                Session session = e.Quote.Sessions[Sessions.Combined];
                float lastPrice = session.Last;
                int delta = 0;
                lock (_subscribes)
                {
                    if (!_subscribes.ContainsKey(e.Quote.Symbol) || lastPrice <= 0)
                        return;

                    var subscription = _subscribes[e.Quote.Symbol];
                    // Truncated to int; a session volume lower than the previous one gives a
                    // negative delta.
                    delta = subscription.LastQuoteVolume == null ? 0 : (int) (session.Volume - subscription.LastQuoteVolume.Value);
                    subscription.LastQuoteVolume = session.Volume;
                }


                if (lastPrice > 0)
                {
                    var sourceTimeZone = e.Quote.Symbol.Contains("^") ? this._cstZone : _estZone;
                    DateTime dateTime =
                        TimeZoneInfo.ConvertTimeToUtc(e.Quote.Timestamp, sourceTimeZone);
                    DateTime lastDate = GetCorrectDate(dateTime);
                    var quote = new WrappedQuote(e.Quote.Symbol, lastPrice, delta, lastDate, e.Quote.Ask, (int) e.Quote.AskSize, e.Quote.Bid, (int) e.Quote.BidSize, BarChartAdditionalFields.GetInstance(session), false);
                    ThreadManager.Manager.AddToPool(() => { NewQuote?.Invoke(FeedKey, quote); });
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteWarningOutput(FeedKey +" Realtime update exception. " + ex.Message, OutputIcon.Warning, OutputType.Alerts);
            }
        }

        /// <summary>
        /// ACTIVE maps to Connected, CONNECTING and UNKNOWN to Connecting, and DISCONNECTED,
        /// INACTIVE and OVERQUOTA to Disconnected. Only Connected and Disconnected are reported
        /// through OnConnectionChanged, repeats of the same status included.
        /// </summary>
        private void Connection_StatusChange(object sender, ddfplus.Net.StatusChangeEventArgs e)
        {
            if (Disposed)
                return;

            try
            {
                switch (e.NewStatus)
                {
                    case ddfplus.Net.Status.ACTIVE:
                        Status = FeedStatus.Connected;
                        break;
                    case ddfplus.Net.Status.CONNECTING:
                        Status = FeedStatus.Connecting;
                        break;
                    case ddfplus.Net.Status.DISCONNECTED:
                    case ddfplus.Net.Status.INACTIVE:
                    case ddfplus.Net.Status.OVERQUOTA:
                        Status = FeedStatus.Disconnected;
                        break;
                    case ddfplus.Net.Status.UNKNOWN:
                        Status = FeedStatus.Connecting;
                        break;
                }

                if (Status == FeedStatus.Connected || Status == FeedStatus.Disconnected)
                {
                    OnConnectionChanged?.Invoke(FeedKey, Status == FeedStatus.Connected);
                }
            }
            catch (Exception)
            {
                // This prevents threaded exceptions from killing m_frmMain
            }
        }

        /// <summary>
        /// Writes the client's error description to the alerts output; display errors are ignored.
        /// </summary>
        private void m_ddfClient_Error(object sender, Client.ErrorEventArgs e)
        {
            if (Disposed)
                return;

            try
            {
                _frmMain.WriteWarningOutput(FeedKey + " API Error Code " + e.Description, OutputIcon.Warning, OutputType.Alerts);
            }
            catch (Exception) { }
        }


        /// <summary>
        /// The message bytes are decoded as UTF-16 (Encoding.Unicode) before being written to the
        /// messages output.
        /// </summary>
        private void m_ddfClient_NewMessage(object sender, Client.NewMessageEventArgs e)
        {
            if (Disposed)
                return;

            try
            {
                string strReply = System.Text.Encoding.Unicode.GetString(e.Message);
                _frmMain.WriteOutput(FeedKey + " - " + strReply, OutputIcon.Info, OutputType.Messages);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Logs only that the client's symbol list changed, without the new list.
        /// </summary>
        private void m_ddfClient_SymbolsChanged(object sender, EventArgs e)
        {
            if (Disposed)
                return;

            try
            {
                _frmMain.WriteOutput(FeedKey + " Symbols have changed", OutputIcon.Info, OutputType.Messages);
            }
            catch (Exception) { }
        }
        #endregion
    }
}
