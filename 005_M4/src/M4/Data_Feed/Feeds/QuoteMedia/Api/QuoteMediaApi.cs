/*
 * Talks to QuoteMedia over HTTP and over its market-data streamer. Connect picks the east or west
 * base URL, which rebuilds the HttpClient. It then posts the web master id and password for an
 * enterprise token and sets that token as the bearer header carried by later calls on the same
 * client. Subscribe opens one MarketdataStream per symbol, keyed in _streams, and its callback
 * turns incoming Quote messages into NewQuote events. _client exists only after Url is assigned,
 * so Connect or that assignment must come before TestConnection or Disconnect.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System;
using System.Threading.Tasks;
using System.Threading;
using CsvHelper;
using M4.Data_Feed.Feeds.QuoteMedia.Api.Models;
using Newtonsoft.Json;
using System.IO;
using System.Linq;
using M4.Data_Feed.Feeds.QuoteMedia.Api.Interfeces;
using System.Net.Security;
using CommonObjects;
using QuoteMedia.Streamer.Client;
using QuoteMedia.Streamer.Message.Control;
using QuoteMedia.Streamer.Message.Marketdata;
using QuoteMedia.Streamer.Client.Auth;

namespace M4.Data_Feed.Feeds.QuoteMedia.Api
{
    public class QuoteMediaApi : IQuoteMedia
    {
        /// <summary>
        /// Read once, when the type is first used, from the application settings; Connect picks
        /// between them.
        /// </summary>
        private static readonly string EastURL = Properties.QuoteMediaSettings.Default.EastUrl;
        private static readonly string WestURL = Properties.QuoteMediaSettings.Default.WestUrl;

        private const string ContentTypeJson = "application/json";
        private const string PostToken = "auth/v0/enterprise/token";
        private HttpClient _client;
        private string _urlClient;

        public event NewQuoteDelegate NewQuote;

        public string Token { get; set; }
        /// <summary>
        /// Each assignment builds a new HttpClient, so headers set on the previous client, such as
        /// the bearer token, do not carry over; every request on it is bounded by the one-hour
        /// timeout.
        /// </summary>
        public string Url 
        {
            get => _urlClient;
            set
            {
                _urlClient = value;
                _client = new HttpClient();
                _client.BaseAddress = new Uri(_urlClient);
                _client.Timeout = new TimeSpan(hours: 1, minutes: 0, seconds: 0);
            }
        }

        public QuoteMediaApi()
        {
        }

        /// <summary>
        /// PrimaryLocation 0 selects the east URL and any other value the west one. On a success
        /// status the returned token goes into Token and into the Bearer header of the new client.
        /// Any other status throws QuoteMediaException with the body, so this method returns only
        /// true or throws. WebMasterId must parse as a 64-bit integer, or Convert.ToInt64 throws
        /// before any request is sent.
        /// </summary>
        public async Task<bool> Connect(string WebMasterId, string WebServicePassword, int PrimaryLocation, string EnterpriseToken, System.Threading.CancellationToken cancellationToken)
        {
            if (PrimaryLocation == 0)
            {//US EAST
                Url = EastURL;
            }
            else
            {
                Url = WestURL;
            }
            using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, PostToken))
            {
                Credential credential = new Credential { WmID = Convert.ToInt64(WebMasterId), WebServicePassword = WebServicePassword };
                var requestObj = JsonConvert.SerializeObject(credential);
                httpRequestMessage.Content = new StringContent(requestObj, Encoding.UTF8, ContentTypeJson);
                using (var response = await _client.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                {
                    var responseStream = await response.Content.ReadAsStreamAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        var result = DeserializeJsonFromStream<CredentialResult>(responseStream);
                        Token = result.Token;
                        EnterpriseToken = this.Token;
                        _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", EnterpriseToken);
                        return true;
                    }
                    else
                    {
                        var content = await StreamToStringAsync(responseStream);
                        throw new QuoteMediaException() { StatusCode = response.StatusCode, ErrorMessage = content };
                    }
                }
            }
        }

        /// <summary>
        /// Sends a GET for splits of the fixed symbol GEO, with the web master id in the query. Any
        /// success status gives true; any other status throws QuoteMediaException with the body.
        /// </summary>
        public async Task<bool> TestConnection(string WebMasterId, System.Threading.CancellationToken cancellationToken)
        {
            using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, "data/getSplitsBySymbol.json?symbol=GEO&webmasterId=" + WebMasterId))
            using (var response = await _client.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
            {
                //print response from server side(using for debugging)
                Console.WriteLine(await response.Content.ReadAsStringAsync()); ;
                // The string read above buffers the content, so this stream still yields the full
                // body for the error message.
                var responseStream = await response.Content.ReadAsStreamAsync();
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    var content = await StreamToStringAsync(responseStream);
                    throw new QuoteMediaException() { StatusCode = response.StatusCode, ErrorMessage = content };
                }
            }
        }


        private static string SERVICE_URI = Properties.QuoteMediaSettings.Default.StreamUrl;
        private static string[] SYMBOLS = { "GOOG" };
        private static MarketdataType[] DATATYPES = { MarketdataType.TRADE, MarketdataType.QUOTE };
        /// <summary>
        /// One open stream per symbol, keyed by the symbol string exactly as given.
        /// </summary>
        private readonly ConcurrentDictionary<string, MarketdataStream> _streams = new ConcurrentDictionary<string, MarketdataStream>();

        /// <summary>
        /// Builds a new stream for the symbol, wires the callbacks before opening it, opens it with
        /// token credentials, then subscribes that one symbol. The third argument is sent as a
        /// Bearer token; QuoteMediaDataFeed passes the saved enterprise token. A non-200 response
        /// code disposes the stream and throws, leaving _streams unchanged. On success, any stream
        /// already held for the symbol is disposed and replaced.
        /// </summary>
        public void Subscribe(string symbol, string WebMasterId, string WebServicePassword)
        {
            // Adds TLS 1.2 to the enabled protocols without removing the others; this is a
            // process-wide setting.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            // Authentication goes to the configured host with a 15 s timeout; connect and response
            // timeouts are 15 s and 10 s, and the interval period is 60 s.
            var options = new StreamConfig().
                    Auth(new AuthConfig().
                        Host(Properties.QuoteMediaSettings.Default.AuthHost).
                        Path("/auth/p/authenticate/v0/").
                        TimeoutMs(15000)).
                    IntervalPeriodMs(60000).
                    ConflationMs(StreamConfig.Conflation.DEFAULT).
                    MarketdataStream(new MarketdataStreamConfig().
                        IsSynchronousMessageProcessing(false)).
                    MarketdataStream(new MarketdataStreamConfig().
                        QueueCapacity(200000)).
                    ConnectTimeoutMs(15000).
                    RejectExcessiveConnection(false).
                    ResponseTimeoutMs(10000).
                    Format("application/qmci");

            //create the streamer for the quote media
            MarketdataStream stream = StreamerAPI.Create(options);
            {
              // configure callbacks
              stream.OnMessage = HandleMessage;
              stream.OnError = HandleError;
              //Use token from the Enterprise Token Web Service
              var tokenCredentials = new TokenCredentials("Bearer " + WebServicePassword, WebMasterId);

              // open the connection with the token credentials
              stream.Open(
                  SERVICE_URI,
                  tokenCredentials);

                MarketdataStream.SubscriptionOptions subscriptionOptions = new MarketdataStream.SubscriptionOptions();
                subscriptionOptions.SkipHeavyInitialLoad = false;
                subscriptionOptions.Conflation = null;
                subscriptionOptions.IntervalPeriod = 60000;
                
                if ((((global::QuoteMedia.Streamer.Message.Control.ResponseMessage)stream.Subscribe(new string[] { symbol }, DATATYPES, subscriptionOptions)).Code != 200))
                {
                  stream.Dispose();
                  throw new Exception("Subscribe failed");
                }

                // The stream stays open while the symbol is subscribed; a new subscription replaces it.
                _streams.AddOrUpdate(symbol, stream, (key, open) => { open.Dispose(); return stream; });
            }
        }

        public void Unsubscribe(string symbol)
        {
            if (_streams.TryRemove(symbol, out var stream))
                stream.Dispose();
        }

        /// <summary>
        /// Only Quote messages become NewQuote events. Their timestamp is taken as Unix seconds,
        /// and the ask and bid sizes are converted to int. PriceData and Trade messages are only
        /// written to the console, and any other type is dropped.
        /// </summary>
        private void HandleMessage(MarketdataMessage msg)
        {
            if(msg is Quote quote)
            {
                this.NewQuote?.Invoke("Quote Media", new WrappedQuote(quote.Symbol, 0, 0, DateTimeOffset.FromUnixTimeSeconds(quote.Timestamp.Value).DateTime, quote.AskPrice, Convert.ToInt32(quote.AskSize.Value), quote.BidPrice, Convert.ToInt32(quote.BidSize), new Dictionary<string, decimal>(), false));
            } else
            if (msg is PriceData)
                Console.WriteLine("PriceData: " + msg);
            
            else if (msg is Trade)
              Console.WriteLine("Trade: " + msg);
        }

        private void HandleError(Exception e)
        {
        }

        /// <summary>
        /// Appends queryParam as key=value pairs joined by &amp;, with no escaping, then strips
        /// every double quote from the whole URI; for example, data/x.json with symbol "GEO"
        /// becomes data/x.json?symbol=GEO. A success status deserializes the body into T; any other
        /// status throws QuoteMediaException.
        /// </summary>
        private async Task<T> GetAsyncInternal<T>(string uri, Dictionary<string, string> queryParam, CancellationToken cancellationToken)
        where T : class
        {
            if (queryParam != null && queryParam.Any())
            {
                uri += "?" + string.Join("&", queryParam.Select(x => x.Key + "=" + x.Value));
            }
            uri = uri.Replace("\"", "");
            using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                // Replaces, rather than adds to, the process-wide protocol set, leaving only TLS
                // 1.2 and 1.1 enabled.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;
                
                using (var response = await _client.SendAsync(httpRequestMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                {
                    //print response from server side(using for debugging)
                    Console.WriteLine(await response.Content.ReadAsStringAsync()); ;
                    var responseStream = await response.Content.ReadAsStreamAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        return DeserializeJsonFromStream<T>(responseStream);
                    }
                    else
                    {
                        var content = await StreamToStringAsync(responseStream);
                        throw new QuoteMediaException() { StatusCode = response.StatusCode, ErrorMessage = content };
                    }
                }
            }
        }


        /// <summary>
        /// ConcurrentDictionary returns Keys as a copy, which lets Unsubscribe remove each entry
        /// while the loop runs.
        /// </summary>
        public void Disconnect()
        {
            // Closes the streams and clears the bearer header. The HttpClient stays usable.
            foreach (var symbol in _streams.Keys)
                Unsubscribe(symbol);
            _client.DefaultRequestHeaders.Authorization = null;
        }


        /// <summary>
        /// Returns default(T), which is null for the class types used here, when the stream is null
        /// or unreadable. Otherwise it reads one JSON value into T with default serializer
        /// settings, and any exception is rethrown.
        /// </summary>
        private static T DeserializeJsonFromStream<T>(Stream stream)
        {
            try
            {
                if (stream == null || stream.CanRead == false)
                {
                    return default(T);
                }
                using (StreamReader sr = new StreamReader(stream))
                using (JsonTextReader jtr = new JsonTextReader(sr))
                {
                    var jr = new JsonSerializer();
                    var searchResult = jr.Deserialize<T>(jtr);
                    return searchResult;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns null for a null stream, otherwise the whole remaining text; the reader disposes
        /// the stream.
        /// </summary>
        private static async Task<string> StreamToStringAsync(Stream stream)
        {
            string content = null;

            if (stream != null)
            {
                using (var sr = new StreamReader(stream))
                    content = await sr.ReadToEndAsync();
            }

            return content;
        }
    }

    /// <summary>
    /// Carries the HTTP status and the response body text of a failed call; the base Message stays
    /// the default one.
    /// </summary>
    public class QuoteMediaException : Exception
    {
        public HttpStatusCode StatusCode { get; set; }
        public string ErrorMessage { get; set; }
        public QuoteMediaException() { }
    }
}
