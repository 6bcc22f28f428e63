/*
 * Downloads values for a request from a WebSocket server in chunks and joins them into one result.
 * RequestJALVANEXData walks the first symbol's bars in steps of 50. For each step, TruncateRequest
 * cuts a window of up to 500 bars per symbol and hands it to Download, which opens a new
 * connection, authenticates, sends the text built by BuildRequest and waits for a single JSON
 * reply. Take and From keep only the step's bars from each reply. They append those bars, or
 * prepend the tail when _isReverse is set, so the chunks merge in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using CommonObjects;
using M4.JALVANEX.Baskets;
using Newtonsoft.Json;
using SuperSocket.ClientEngine;
using WebSocket4Net;

namespace M4.JALVANEX.Base.Helpers
{
    public class JALVANEXDataDownloader
    {
        private const string CONNECTION_URI_FORMAT = "ws://{0}:{1}/";
        private const string AUTH_REQUEST_FORMAT = "AUTH {0}|{1}";
        /// <summary>
        /// One price entry: the date as yyyyMMdd and the price with two decimals, e.g. 12.5 is
        /// written as "12.50".
        /// </summary>
        private const string DATA_DEFINITION_FORMAT = "<D dt=\"{0:yyyyMMdd}\" p=\"{1:f2}\"></D>";
        /// <summary>
        /// Placeholder {0} receives the S/D elements from BuildRequest and {1} receives the
        /// request's MaxTrailLength.
        /// </summary>
        private const string REQUEST_FORMAT = "XMLPrices <?xml version=\"1.0\" encoding=\"utf-8\"?><Jalvanex versionIn = \"1\" versionOut=\"1\"><JalvanexDataInput dub =\"false\">{0}</JalvanexDataInput><JalvanexSettings><AddBenchmarkDataToOutput>true</AddBenchmarkDataToOutput><MaxTrailLength>{1}</MaxTrailLength><UseDoubleQuotesInResult>true</UseDoubleQuotesInResult><RequestHighertfData><TimeFrame>none</TimeFrame></RequestHighertfData></JalvanexSettings></Jalvanex>";
        private const string AUTHENTIFICATED_FLAG = "AUTH_CORRECT";
        private const string AUTHENTIFICATION_REQUEST_FLAG = "AUTH_REQ";
        private const string RESULT_FLAG = "RESULT";
        /// <summary>
        /// Size of the window sent per request, counted per symbol from the step's offset.
        /// </summary>
        private const int MAX_BARS_COUNT_PER_REQUEST = 500;
        /// <summary>
        /// Both the step between requests and the number of bars kept from each reply, except the
        /// last step, which keeps only the remainder.
        /// </summary>
        private const int MIN_BARS_COUNT_PER_REQUEST = 50;

        /// <summary>
        /// Only read here: when true, bars are taken from the newest end and merged by prepending.
        /// </summary>
        private bool _isReverse;
        
        /// <summary>
        /// The JALVANEXServer setting must have the form host:port; Port parses the part after the
        /// first ':' and throws when there is no colon or the port is not a number.
        /// </summary>
        public string Host { get; set; } = Properties.Settings.Default.JALVANEXServer.Split(':')[0];
        public int Port { get; set; } = int.Parse(Properties.Settings.Default.JALVANEXServer.Split(':')[1]);
        public string UserName { get; set; } = "YOUR_USERNAME";
        public string Password { get; set; } = "YOUR_PASSWORD";

        public string Uri => string.Format(CONNECTION_URI_FORMAT, Host, Port);
        
        private string AuthRequest => string.Format(AUTH_REQUEST_FORMAT, UserName, Password);

        /// <summary>
        /// Invariant culture so numbers and dates in the JSON reply parse the same whatever the
        /// machine's locale.
        /// </summary>
        private readonly JsonSerializerSettings _serializationSettings =
            new JsonSerializerSettings
            {
                Culture = System.Globalization.CultureInfo.InvariantCulture
            };
        /// <summary>
        /// Returns null when the first symbol has no bars or when no chunk produced prices. Example
        /// with 120 bars: steps at 0, 50 and 100 keep 50, 50 and 20 bars. Each step still sends up
        /// to 500 bars from its offset, but the rest of that reply is dropped.
        /// </summary>
        public async Task<JALVANEXResult> RequestJALVANEXData(JALVANEXRequest request)
        {
            JALVANEXResult result = null;
            // Symbols must hold at least one entry; only the first symbol's count drives the
            // chunking.
            var barsCount = request.Symbols[0].Data.Count;
            for (var i = 0; i < barsCount; i += MIN_BARS_COUNT_PER_REQUEST)
            {
                var isEnd = i + MIN_BARS_COUNT_PER_REQUEST > barsCount;
                var takeRes = isEnd ? (barsCount - i) : MIN_BARS_COUNT_PER_REQUEST;
                var truncatedRequest = TruncateRequest(request, i, MAX_BARS_COUNT_PER_REQUEST);
                var downloadedResult = await Download(truncatedRequest);

                // A chunk whose download failed or came back without prices is skipped, so its
                // bars are missing from the merged result.
                if (downloadedResult?.Message?.Prices != null)
                {
                    if (result == null)
                    {
                        // The first good reply becomes the result object itself, so later chunks
                        // are merged into it.
                        result = downloadedResult;
                        result.Message.Prices.P.V = Take(downloadedResult.Message.Prices.P.V, takeRes).ToList();

                        // result and downloadedResult are the same object here, so each series
                        // matches itself by key and is cut down to its first takeRes values.
                        foreach (var jalvanexData in downloadedResult.Message.JALVANEXValues.Values)
                        {
                            for (var j = 0; j < result.Message.JALVANEXValues.Values.Count; j++)
                            {
                                var dataBase = result.Message.JALVANEXValues.Values[j];
                                
                                // A series is identified by benchmark, time frame and underlying
                                // together; all three must match before values are merged.
                                if (dataBase.Key.Benchmark != jalvanexData.Key.Benchmark)
                                {
                                    continue;
                                }

                                if (dataBase.Key.TimeFrame != jalvanexData.Key.TimeFrame)
                                {
                                    continue;
                                }

                                if (dataBase.Key.Underlying != jalvanexData.Key.Underlying)
                                {
                                    continue;
                                }

                                dataBase.Values = Take(jalvanexData.Values, takeRes).ToList();
                            }
                        }
                    }
                    else if (downloadedResult?.Message?.Prices?.P?.V != null)
                    {
                        // Later chunks add their kept prices to the end, or to the front when
                        // reversed.
                        From(result.Message.Prices.P.V, downloadedResult.Message.Prices.P.V, takeRes);

                        foreach (var jalvanexData in downloadedResult.Message.JALVANEXValues.Values)
                        {
                            for (var j = 0; j < result.Message.JALVANEXValues.Values.Count; j++)
                            {
                                var dataBase = result.Message.JALVANEXValues.Values[j];

                                if (dataBase.Key.Benchmark != jalvanexData.Key.Benchmark)
                                {
                                    continue;
                                }

                                if (dataBase.Key.TimeFrame != jalvanexData.Key.TimeFrame)
                                {
                                    continue;
                                }

                                if (dataBase.Key.Underlying != jalvanexData.Key.Underlying)
                                {
                                    continue;
                                }

                                // A series that had no values yet is started from this chunk
                                // instead of being merged.
                                if (dataBase.Values == null)
                                {
                                    dataBase.Values = Take(jalvanexData.Values, takeRes).ToList();
                                    continue;
                                }

                                // An empty or missing incoming series leaves the existing values
                                // unchanged.
                                if (jalvanexData.Values == null || jalvanexData.Values.Count <= 0)
                                {
                                    continue;
                                }

                                From(dataBase.Values, jalvanexData.Values, takeRes);
                            }
                        }
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Builds a copy of the request holding, for every symbol, at most maxBars entries starting
        /// at offset i in the dictionary's enumeration order (reversed when _isReverse is set).
        /// </summary>
        private JALVANEXRequest TruncateRequest(JALVANEXRequest request, int i, int maxBars)
        {
            var symbols = new List<JALVANEXSymbolDescription>();
            foreach (var description in request.Symbols)
            {
                var dictionary = new Dictionary<DateTime, double>();
                var data = _isReverse ? description.Data.Reverse().Skip(i): description.Data.Skip(i);
                foreach (var pair in data)
                {
                    dictionary.Add(pair.Key, pair.Value);
                    // Stops at maxBars so every window stays within MAX_BARS_COUNT_PER_REQUEST
                    // even when many bars follow the offset.
                    if (dictionary.Count >= maxBars)
                    {
                        break;
                    }
                }

                symbols.Add(new JALVANEXSymbolDescription(description.ManagerSymbol, description.IsBenchmark, description.TimeFrame, dictionary));
            }

            // The copy carries no chart selection and DataStructure.None; only the feed name, the
            // cut symbols and MaxTrailLength are kept.
            return new JALVANEXRequest(request.FeedName, symbols, null, DataStructure.None, request.MaxTrailLength);
        }
        
        /// <summary>
        /// Uses two TaskCompletionSources: connection completes on authentication, close or error,
        /// and result completes on the reply, close or error. The Try* setters let whichever event
        /// comes first win, so a Closed after the reply does not overwrite the result.
        /// </summary>
        private async Task<JALVANEXResult> Download(JALVANEXRequest request)
        {
            var result = new TaskCompletionSource<JALVANEXResult>();
            var connection = new TaskCompletionSource<bool>();
            var wsClient = new WebSocket(Uri);
            wsClient.MessageReceived += (s, e) =>
            {
                // The server's request for credentials is ignored here because the credentials are
                // already sent from Opened.
                if (e.Message.Contains(AUTHENTIFICATION_REQUEST_FLAG))
                {
                    return;
                }
                
                if (e.Message.Contains(AUTHENTIFICATED_FLAG))
                {
                    connection.TrySetResult(true);
                    return;
                }
                
                // A reply that fails to deserialize is logged and completes the result with null,
                // so the caller receives null instead of an exception.
                if (e.Message.Contains(RESULT_FLAG))
                {
                    JALVANEXResult data = null;
                    try
                    {
                        data = JsonConvert.DeserializeObject<JALVANEXResult>(e.Message, _serializationSettings);
                    }
                    catch (Exception ex)
                    {
                        frmMain.GInstance.WriteOutput(ex);
                    }
                    finally
                    {
                        result.TrySetResult(data);
                    }

                    return;
                }
                
                // Any other message ends the wait with a null result and is written to the output.
                result.TrySetResult(null);
                frmMain.GInstance.WriteOutput("Unknown message: " + e.Message + ".", OutputIcon.Info, OutputType.Messages);
            };

            // Credentials go out as soon as the socket opens, in the form "AUTH user|password".
            wsClient.Opened += (s, e) => { wsClient.Send(AuthRequest); };
            wsClient.Closed += (s, e) =>
            {
                connection.TrySetResult(false);
                result.TrySetResult(null);
            };

            wsClient.Error += (s, e) =>
            {
                connection.TrySetResult(false);
                result.TrySetResult(null);
                frmMain.GInstance.WriteOutput(e.Exception);
            };

            wsClient.Open();

            // Waits until authentication succeeds or the socket closes or errors; the request is
            // sent only when both the socket is still open and authentication succeeded.
            var isAuth = await connection.Task;
            if (wsClient.State == WebSocketState.Open && isAuth)
            {
                var message = BuildRequest(request);
                wsClient.Send(message);
            }

            // The socket is disposed after each reply, so every chunk uses its own connection.
            var res = await result.Task;
            wsClient.Dispose();
            wsClient = null;
            return res;
        }

        /// <summary>
        /// Writes one S element per symbol containing one D element per date and price, then wraps
        /// the whole block in REQUEST_FORMAT.
        /// </summary>
        private string BuildRequest(JALVANEXRequest request)
        {
            var builder = new StringBuilder();
            foreach (var description in request.Symbols)
            {
                WriteSecurityBeginTag(builder, description.Symbol, description.IsBenchmark, description.TimeFrame);
                foreach (var date in description.Data.Keys)
                {
                    var price = description.Data[date];
                    builder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, DATA_DEFINITION_FORMAT, date, price);
                }
                WriteSecurityEndTag(builder);
            }
            return string.Format(REQUEST_FORMAT, builder.ToString(), request.MaxTrailLength);
        }

        private void WriteSecurityBeginTag(StringBuilder builder, string symbol, 
            bool isBenchmark, string timeFrame)
        {
            // The flag is lowercased, so bm is written as "true" or "false".
            builder.AppendFormat("<S sym=\"{0}\" bm=\"{1}\" tf=\"{2}\">",
                symbol, isBenchmark.ToString().ToLower(), timeFrame);
        }

        private void WriteSecurityEndTag(StringBuilder builder)
        {
            builder.AppendLine("</S>");
        }

        /// <summary>
        /// Null input yields an empty sequence. Otherwise it returns the first takeFromEnd items,
        /// or the last takeFromEnd items when reversed, with a null from TakeFromEnd turned into an
        /// empty sequence.
        /// </summary>
        private IEnumerable<T> Take<T>(IEnumerable<T> values, int takeFromEnd)
        {
            if (values == null)
            {
                return Enumerable.Empty<T>();
            }

            if (_isReverse)
            {
                return CollectionsExtensions.TakeFromEnd(values, takeFromEnd) ?? Enumerable.Empty<T>();
            }

            return Enumerable.Take(values, takeFromEnd);
        }

        /// <summary>
        /// Changes source in place: it appends the first takeFromEnd items, or inserts the last
        /// takeFromEnd items at index 0 when reversed.
        /// </summary>
        private void From<T>(List<T> source, IEnumerable<T> values, int takeFromEnd)
        {
            if (_isReverse)
            {
                source.InsertRange(0, CollectionsExtensions.TakeFromEnd(values, takeFromEnd));
                return;
            }

            source.AddRange(Enumerable.Take(values, takeFromEnd));
        }
    }
}
