/*
 * Wraps a paged JSON web service in async methods that list, create and delete records, plus two
 * lookups read from local JSON files. The Url setter builds the shared HttpClient and Connect then
 * attaches Basic credentials to it, so both must run, in that order, before any other call. List
 * methods fill a query dictionary and pass it to GetAsync, which calls GetAsyncInternal repeatedly
 * with a rising PageNumber and concatenates each page's Results. Create and delete methods post a
 * JSON body and deserialize the reply. Non-success statuses become a TalnetorException, apart from
 * one body text that GetAsyncInternal maps to an empty page.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Talnetor.Api.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Talnetor.Api.Models;

namespace Talnetor.Api
{
    internal class Talnetor : ITalnetor, IDisposable
    {
        private const string GlobalUri = "http://api.service.example/";
        private const string _url = @"https://api.service.example/";
        private const string ContactUri = @"api/contact/get";
        private const string AdvisorUri = @"api/advisor/get";
        private const string MissingPriceUri = @"api/CheckMissingPrices";
        private const string FileImportUri = @"api/FileImport/Upload";
        private const string AssetUri = @"api/asset/get";
        private const string AssetPriceUri = @"api/AssetPrice/Get";
        private const string AssetPriceUriCreate = @"api/assetprice/create";
        private const string AssetPriceUriDelete = @"api/assetprice/delete";
        private const string AssetOrderUri = @"api/AssetOrder/Get";
        private const string AssetOrderUriCreate = @"api/AssetOrder/Create";
        private const string CurrencyUri = @"api/Currency/Get";
        private const string MetaDataUri = @"api/AssetOrder/GetMetadata";
        private const string TransactionUri = @"api/transaction/get";
        private const string AssetPositionUri = @"api/assetposition/get";
        private const string InvestorUri = @"api/investor/get";
        private const string InvestorUriCreate = @"api/investor/create";
        private const string transactionUriCreate = @"api/transaction/create";
        private const string transactionUriDelete = @"api/transaction/delete";
        private const string AssetUriCreate = @"api/asset/create";
        private const string InvestorAccount = @"api/investoraccount/get";
        private const string PortfolioPositions = @"api/portfolioposition";
        private const string PortfolioEvolution = @"api/portfolioevolution";
        private const string ContentType = @"application/x-www-form-urlencoded";
        private const string ContentTypeJson = @"application/json";
        private const string CountriesToken = @"countries";
        private const string CalendarCodesToken = @"calendarCodes";
        private const string PageNumberToken = @"PageNumber";

        /// <summary>
        /// Stays null until Url is assigned; every request method and Dispose go through it.
        /// </summary>
        private HttpClient _client;
        private string _urlClient;
        public string Url
        {
            get
            {
                return _urlClient;
            }
            // Each assignment builds a new HttpClient, so an Authorization header set by Connect
            // is lost and Connect must be called again. The relative paths below resolve against
            // BaseAddress by standard Uri rules, so the base should end with '/' or its last
            // segment is replaced. The one-hour timeout applies to each request on its own, so a
            // multi-page listing can take longer in total.
            set
            {
                _urlClient = value;
                _client = new HttpClient();
                _client.BaseAddress = new Uri(_urlClient);
                _client.Timeout = new TimeSpan(1, 0, 0); // 1 hour
            }
        }
        private bool _disposed;

        public Talnetor()
        {
        }

        public async Task<bool> Connect(string username, string password, CancellationToken cancellationToken)
        {
            // Follows the Basic scheme: "username:password" is encoded as ASCII and then as
            // Base64. Encoding.ASCII turns any non-ASCII character into '?', so such credentials
            // are sent altered. Putting the header in DefaultRequestHeaders makes every later
            // request on this client carry it.
            var base64Authorization = Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + password));
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", base64Authorization);
            // The advisor list only serves as a probe. GetAsync never returns null, so this is
            // true on success, and a rejected login surfaces as a TalnetorException, never as
            // false.
            return (await GetAdvisorsAsync(cancellationToken)) is object;
        }

        public void Disconnect()
        {
            // Only the credentials are removed; the client stays usable until it is disposed or
            // Url is set again.
            _client.DefaultRequestHeaders.Authorization = null;
        }

        #region "Asset"

        public async Task<FileResult> SendFileAsync(string filePath, string fileName, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, AssetUriCreate))
            using (MultipartFormDataContent multipartFormContent = new MultipartFormDataContent())
            {
                // The file stream is owned by the StreamContent and is released when the multipart
                // content is disposed at the end of the using block.
                var fileToUpload = new StreamContent(File.OpenRead(filePath));
                // The form part is named "file" and ".xlsx" is appended, so pass the name without
                // an extension: "prices" is sent as "prices.xlsx".
                multipartFormContent.Add(fileToUpload, "file", fileName + ".xlsx");
                fileToUpload.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
                using (var response = await _client.PostAsync(FileImportUri, multipartFormContent, cancellationToken))
                {
                    // Reading the body as text buffers it and echoes it to the console. The stream
                    // fetched next reads that same buffered body, which lets the reply be both
                    // logged and deserialized. Every request method below does the same.
                    var responseText = await response.Content.ReadAsStringAsync();
                    Console.WriteLine(responseText);
                    var stream = await response.Content.ReadAsStreamAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        return DeserializeJsonFromStream<FileResult>(stream);
                    }else
                    {
                        var errorResponse = await StreamToStringAsync(stream);
                        // Any non-success status becomes a TalnetorException carrying the status
                        // code and the raw response body; the calls below follow the same pattern.
                        throw new TalnetorException()
                        {
                            StatusCode = response.StatusCode,
                            ErrorMessage = errorResponse
                        };
                    }
                }
            }
        }

        public async Task<List<MissingPrice>> GetMissingPricesAsync(CancellationToken cancellationToken)
        {
            var query = new Dictionary<string, string>();
            // Pagesize 5000 asks for large pages so that most listings need few round trips;
            // GetAsync still follows any further pages.
            query.Add("Pagesize", "5000");
            return await GetAsync<MissingPrice>(MissingPriceUri, query, cancellationToken);
        }

        public async Task<List<Contact>> GetContactsAsync(CancellationToken cancellationToken)
        {
            return await GetAsync<Contact>(ContactUri, null, cancellationToken);
        }

        public async Task<List<Advisor>> GetAdvisorsAsync(CancellationToken cancellationToken)
        {
            return await GetAsync<Advisor>(AdvisorUri, null, cancellationToken);
        }

        public async Task<List<Asset>> GetAssetsAsync(string symbol, CancellationToken cancellationToken)
        {
            var query = new Dictionary<string, string>();
            // The symbol filter is optional: a null or blank value sends no Symbol key, and the
            // listing covers all assets.
            if (!string.IsNullOrWhiteSpace(symbol))
                query.Add("Symbol", symbol);
            query.Add("Pagesize", "5000");
            return await GetAsync<Asset>(AssetUri, query, cancellationToken);
        }

        public async Task<Asset> CreateAssetAsync(Asset asset, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, AssetUriCreate))
            {
                // Default serializer settings are used, so the JSON field names come from the
                // model's own attributes.
                var serializedAsset = JsonConvert.SerializeObject(asset);
                using (var content = new StringContent(serializedAsset, Encoding.UTF8, ContentTypeJson))
                {
                    request.Content = content;
                    // ResponseHeadersRead lets SendAsync return once the headers arrive; the body
                    // is read afterwards, inside the using block, before the response is disposed.
                    using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        var responseText = await response.Content.ReadAsStringAsync();
                        Console.WriteLine(responseText);
                        var stream = await response.Content.ReadAsStreamAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            return DeserializeJsonFromStream<Asset>(stream);
                        }
                        else
                        {
                            var errorResponse = await StreamToStringAsync(stream);
                            throw new TalnetorException()
                            {
                                StatusCode = response.StatusCode,
                                ErrorMessage = errorResponse
                            };
                        }
                    }

                }
            }
        }


        #endregion "Asset"

        #region "Asset Price"

        public async Task<List<AssetPrice>> GetAssetPricesAsync(DateTime startDate, DateTime endDate, string assetId, CancellationToken cancellationToken)
        {
            var query = new Dictionary<string, string>();
            // The asset id is sent under the Symbol key, and only when it is not blank.
            if (!string.IsNullOrWhiteSpace(assetId))
                query.Add("Symbol", assetId);
            // Dates are sent as year-month-day digits, and the time of day is dropped.
            query.Add("InitialDate", startDate.ToString("yyyy'-'MM'-'dd"));
            query.Add("FinalDate", endDate.ToString("yyyy'-'MM'-'dd"));
            query.Add("Pagesize", "5000");
            return await GetAsync<AssetPrice>(AssetPriceUri, query, cancellationToken);
        }

        public async Task<AssetPrice> CreateAssePricetAsync(AssetPrice assetPrice, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, AssetPriceUriCreate))
            {
                var serializedAssetPrice = JsonConvert.SerializeObject(assetPrice);
                using (var content = new StringContent(serializedAssetPrice, Encoding.UTF8, ContentTypeJson))
                {
                    request.Content = content;
                    using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        var responseText = await response.Content.ReadAsStringAsync();
                        Console.WriteLine(responseText);
                        var stream = await response.Content.ReadAsStreamAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            return DeserializeJsonFromStream<AssetPrice>(stream);
                        }
                        else
                        {
                            var errorResponse = await StreamToStringAsync(stream);
                            throw new TalnetorException()
                            {
                                StatusCode = response.StatusCode,
                                ErrorMessage = errorResponse
                            };
                        }
                    }

                }
            }
        }

        public async Task<DeleteResult> DeleteAssetPriceAsync(string AssetId, string date, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, AssetPriceUriDelete))
            {
                // The body is assembled by string concatenation: AssetId and date are placed
                // between quotes exactly as given. The caller must pass the date already in the
                // format the service expects, because no formatting happens here.
                var json = "{ \"AssetId\": \""+ AssetId + "\", \"Date\": \"" + date + "\"}";
                using (var content = new StringContent(json, Encoding.UTF8, ContentTypeJson))
                {
                    request.Content = content;
                    using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        var responseText = await response.Content.ReadAsStringAsync();
                        Console.WriteLine(responseText);
                        var stream = await response.Content.ReadAsStreamAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            return DeserializeJsonFromStream<DeleteResult>(stream);
                        }
                        else
                        {
                            var errorResponse = await StreamToStringAsync(stream);
                            throw new TalnetorException()
                            {
                                StatusCode = response.StatusCode,
                                ErrorMessage = errorResponse
                            };
                        }
                    }
                }
            }
        }
        #endregion "Asset Price"

        #region "Asset Order"
        public async Task<AssetOrder> CreateAsseOrderAsync(AssetOrder assetOrder, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, AssetOrderUriCreate))
            {
                var serializedAssetOrder = JsonConvert.SerializeObject(assetOrder);
                using (var content = new StringContent(serializedAssetOrder, Encoding.UTF8, ContentTypeJson))
                {
                    request.Content = content;
                    using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        var responseText = await response.Content.ReadAsStringAsync();
                        Console.WriteLine(responseText);
                        var stream = await response.Content.ReadAsStreamAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            return DeserializeJsonFromStream<AssetOrder>(stream);
                        }
                        else
                        {
                            var errorResponse = await StreamToStringAsync(stream);
                            throw new TalnetorException()
                            {
                                StatusCode = response.StatusCode,
                                ErrorMessage = errorResponse
                            };
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Both bounds are sent as year-month-day. No symbol filter exists here, so every order in
        /// the range is listed.
        /// </summary>
        public async Task<List<AssetOrder>> GetAssetOrdersAsync(DateTime startDate, DateTime endDate, CancellationToken cancellationToken)
        {
            var query = new Dictionary<string, string>();
            query.Add("InitialDate", startDate.ToString("yyyy'-'MM'-'dd"));
            query.Add("FinalDate", endDate.ToString("yyyy'-'MM'-'dd"));
            query.Add("Pagesize", "5000");
            return await GetAsync<AssetOrder>(AssetOrderUri, query, cancellationToken);
        }
        #endregion "Asset Order"

        #region "Currency"
        public async Task<List<CurrencyOfTalnetor>> GetCurrenciesAsync(CancellationToken cancellationToken)
        {
            var query = new Dictionary<string, string>();
            query.Add("Pagesize", "5000");
            return await GetAsync<CurrencyOfTalnetor>(CurrencyUri, query, cancellationToken);
        }

        #endregion "Currency"

        #region "MetaData"

        public async Task<MetaData> GetMetaData(CancellationToken cancellationToken )
        {

            var metaDataUri = MetaDataUri.Replace("\"", "");
            using (var request = new HttpRequestMessage(HttpMethod.Get, metaDataUri))
            {
                // This setting is process-wide and affects every connection opened through
                // ServicePointManager, not just this client.
                ServicePointManager.SecurityProtocol =  SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                {
                    var responseText = await response.Content.ReadAsStringAsync();
                    Console.WriteLine(responseText);
                    var stream = await response.Content.ReadAsStreamAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        return DeserializeJsonFromStream<MetaData>(stream);
                    }
                    else
                    {
                        var errorResponse = await StreamToStringAsync(stream);
                        throw new TalnetorException()
                        {
                            StatusCode = response.StatusCode,
                            ErrorMessage = errorResponse
                        };
                    }
                }
            }
        }
        #endregion "MetaData"

        #region "Transaction"
        public async Task<Transaction> CreateTransactionAsync(Transaction transaction, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, transactionUriCreate))
            {
                var serializedTransaction = JsonConvert.SerializeObject(transaction);
                using (var content = new StringContent(serializedTransaction, Encoding.UTF8, ContentTypeJson))
                {
                    request.Content = content;
                    using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        var responseText = await response.Content.ReadAsStringAsync();
                        Console.WriteLine(responseText);
                        var stream = await response.Content.ReadAsStreamAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            return DeserializeJsonFromStream<Transaction>(stream);
                        }
                        else
                        {
                            var errorResponse = await StreamToStringAsync(stream);
                            throw new TalnetorException()
                            {
                                StatusCode = response.StatusCode,
                                ErrorMessage = errorResponse
                            };
                        }
                    }

                }
            }
        }


        public async Task<List<Transaction>> GetTransactionsAsync(DateTime startDate, DateTime endDate, CancellationToken cancellationToken)        {
            // Forcing en-US makes ToShortDateString give month/day/year. The culture stays set on
            // the calling thread after this method returns and affects later culture-dependent
            // formatting on that thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            var query = new Dictionary<string, string>();
            // SerializeObject wraps the date text in double quotes. GetAsyncInternal strips every
            // '"' from the final URI, so the value reaches the server unquoted.
            query.Add("InitialDate", JsonConvert.SerializeObject(startDate.ToShortDateString().Replace("\"", "")));
            query.Add("FinalDate", JsonConvert.SerializeObject(endDate.ToShortDateString().Replace("\"", "")));
            query.Add("Pagesize", "5000");
            return await GetAsync<Transaction>(TransactionUri, query, cancellationToken);
        }

        public async Task<DeleteResult> DeleteTransactionAsync(string TransactionId, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, transactionUriDelete))
            {
                // Builds the body {"TransactionId": "<id>"} by concatenation, with the id inserted
                // as given.
                var json = "{ \"TransactionId\": \"" + TransactionId + "\"}";
                using (var content = new StringContent(json, Encoding.UTF8, ContentTypeJson))
                {
                    request.Content = content;
                    using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        var responseText = await response.Content.ReadAsStringAsync();
                        Console.WriteLine(responseText);
                        var stream = await response.Content.ReadAsStreamAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            return DeserializeJsonFromStream<DeleteResult>(stream);
                        }
                        else
                        {
                            var errorResponse = await StreamToStringAsync(stream);
                            throw new TalnetorException()
                            {
                                StatusCode = response.StatusCode,
                                ErrorMessage = errorResponse
                            };
                        }
                    }
                }
            }
        }
        #endregion "Transaction"

        #region "Asset Position"

        public async Task<List<object>> GetAssetPositionsAsync(DateTime date, string investorId, CancellationToken cancellationToken)
        {
            var query = new Dictionary<string, string>();
            // ToLongDateString uses the calling thread's current culture, which is not set here.
            // After GetTransactionsAsync has run on the same thread, for example, it yields the
            // en-US long form with weekday and month names.
            query.Add("Date", date.ToLongDateString());
            if (!string.IsNullOrWhiteSpace(investorId))
                query.Add("InvestorId", investorId);
            query.Add("Pagesize", "5000");
            // Deserializing into object yields Newtonsoft JSON objects rather than typed models,
            // so callers must read fields by name.
            return await GetAsync<object>(AssetPositionUri, query, cancellationToken);
        }
        #endregion "Asset Position"

        #region "Investor"
        public async Task<List<Investor>> GetInvestorsAsync(string investorId, CancellationToken cancellationToken)
        {
            var query = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(investorId))
                query.Add("InvestorId", investorId);
            // An optional InvestorId narrows the listing to one investor; without it, every
            // investor is returned.
            query.Add("Pagesize", "5000");
            return await GetAsync<Investor>(InvestorUri, query, cancellationToken);
        }

        public async Task<Investor> CreateInvestorAsync(Investor investor, CancellationToken cancellationToken)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, InvestorUriCreate))
            {
                var serializedInvestor = JsonConvert.SerializeObject(investor);
                using (var content = new StringContent(serializedInvestor, Encoding.UTF8, ContentTypeJson))
                {
                    request.Content = content;
                    using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancellationToken))
                    {
                        var responseText = await response.Content.ReadAsStringAsync();
                        Console.WriteLine(responseText);
                        var stream = await response.Content.ReadAsStreamAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            return DeserializeJsonFromStream<Investor>(stream);
                        }
                        else
                        {
                            var errorResponse = await StreamToStringAsync(stream);
                            throw new TalnetorException()
                            {
                                StatusCode = response.StatusCode,
                                ErrorMessage = errorResponse
                            };
                        }
                    }

                }
            }
        }
        #endregion "Investor"

        #region "Investor Account"
        public async Task<List<InvestorAccount>> GetInvestorAccountsAsync(string investorId, string investorAccountCode, CancellationToken cancellationToken)
        {
            var query = new Dictionary<string, string>();
            // Both filters are optional and independent: either, both or neither may be sent.
            if (!string.IsNullOrWhiteSpace(investorId))
                query.Add("InvestorId", investorId);
            if (!string.IsNullOrWhiteSpace(investorAccountCode))
                query.Add("InvestorAccountCode", investorAccountCode);
            query.Add("Pagesize", "5000");
            // This is the endpoint string constant of the same name, not the model type.
            return await GetAsync<InvestorAccount>(InvestorAccount, query, cancellationToken);
        }
        #endregion "Investor Account"

        #region "Portfolio Position"
        public async Task<List<Position>> GetPortfolioPositionsAsync(DateTime startDate, DateTime endDate, string investorId, CancellationToken cancellationToken)
        {
            // Same en-US forcing as GetTransactionsAsync, so both dates go out as month/day/year,
            // with the same lasting effect on the thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            var query = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(investorId))
                query.Add("InvestorId", investorId);
            query.Add("InitialDate", startDate.ToShortDateString());
            query.Add("FinalDate", endDate.ToShortDateString());
            query.Add("Pagesize", "5000");
            return await GetAsync<Position>(PortfolioPositions, query, cancellationToken);
        }

        public async Task<List<PositionPortfolioHoldings>> GetPortfolioPositionsHoldingsAsync(DateTime startDate, DateTime endDate, string investorId, CancellationToken cancellationToken)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            var query = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(investorId))
                query.Add("InvestorId", investorId);
            // Only FinalDate is sent, with no InitialDate or Pagesize, so the server's default
            // page size applies; GetAsync still follows every page.
            query.Add("FinalDate", endDate.ToShortDateString());
            // Limits the reply to these comma-separated columns; model properties without a
            // matching column keep their default values.
            query.Add("PropertiesToReturn", "InvestorCode,InvestorName,InvestorAccountDescription,InvestorAccountCode,CurrencySymbol,CustodianName,Symbol,Quantity,MarketValue,NetCostPrice");
            return await GetAsync<PositionPortfolioHoldings>(PortfolioPositions, query, cancellationToken);
        }
        #endregion "Portfolio Position"

        #region "Portfolio Evolution"
        public async Task<List<object>> GetPortfolioEvolutionsAsync(DateTime startDate, DateTime endDate, string investorId, CancellationToken cancellationToken)
        {
            var query = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(investorId))
                query.Add("InvestorId", investorId);
            // Long date strings follow the calling thread's culture, as in GetAssetPositionsAsync,
            // and no Pagesize is sent.
            query.Add("InitialDate", startDate.ToLongDateString());
            query.Add("FinalDate", endDate.ToLongDateString());
            return await GetAsync<object>(PortfolioEvolution, query, cancellationToken);
        }
        #endregion "Portfolio Evolution"

        #region "Other Resources"


        public List<string> GetCountries()
        {
            // The relative path resolves against the process's current directory, and a missing
            // file throws. If the "countries" key is absent, SelectToken returns null and the
            // ToObject call throws NullReferenceException.
            var content = File.ReadAllText("countries.json");
            var countries = JObject.Parse(content).SelectToken(CountriesToken).ToObject<List<string>>();
            return countries;
        }

        public List<string> GetCalendarCodes()
        {
            // Same lookup as GetCountries, but over the "calendarCodes" key of a separate local
            // file, with the same failure cases.
            var content = File.ReadAllText("calendarCodes.json");
            var codes = JObject.Parse(content).SelectToken(CalendarCodesToken).ToObject<List<string>>();
            return codes;
        }

        #endregion "Other Resources"

        #region "Private Methods"
        /// <summary>
        /// Collects every page of a listing. The first request carries whatever the caller put in
        /// queryParam; each later request overwrites PageNumber with the page just received plus
        /// one.
        /// </summary>
        private async Task<List<T>> GetAsync<T>(string uri, Dictionary<string, string> queryParam, CancellationToken cancellationToken) where T : class
        {
            var result = new List<T>();
            PageResult<T> response;
            do
            {
                response = await GetAsyncInternal<T>(uri, queryParam, cancellationToken);
                // The next page number is written into queryParam, which is the caller's own
                // dictionary. That is why every caller builds a fresh one per call. A null
                // argument is replaced with a new dictionary after the first page, so the first
                // request never carries PageNumber and the server picks the starting page.
                var pageNumber = (response.PageNumber + 1).ToString();
                if (queryParam == null)
                    queryParam = new Dictionary<string, string>();
                if (queryParam.ContainsKey(PageNumberToken))
                    queryParam[PageNumberToken] = pageNumber;
                else
                    queryParam.Add(PageNumberToken, pageNumber);
                // A page whose Results is null makes AddRange throw ArgumentNullException.
                result.AddRange(response.Results);
            } while (response.TotalNumberOfPages >= response.PageNumber);
            return result;
        }

        private async Task<PageResult<T>> GetAsyncInternal<T>(string uri, Dictionary<string, string> queryParam,
            CancellationToken cancellationToken) where T : class
        {
            // Builds "uri?key=value&key=value" in dictionary order, with keys and values inserted
            // as given; a null or empty dictionary adds no '?'.
            if (queryParam != null && queryParam.Any())
                uri = string.Concat(uri, "?", string.Join("&", queryParam.Select(x => x.Key + "=" + x.Value)));
                // Although indented under the if, this line runs for every uri. It removes all
                // double quotes, which GetTransactionsAsync relies on.
                uri = uri.Replace("\"", "");
            using (var request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                using (var response = await _client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead,
                    cancellationToken))
                {
                    var responseText = await response.Content.ReadAsStringAsync();
                    Console.WriteLine(responseText);
                    var stream = await response.Content.ReadAsStreamAsync();
                    if (response.IsSuccessStatusCode)
                    {
                        return DeserializeJsonFromStream<PageResult<T>>(stream);
                    }
                    else if (responseText.Contains(@"Sequence contains no elements"))
                    {
                        return new PageResult<T>()
                        {
                            PageNumber = 2,
                            PageSize = 1,
                            TotalNumberOfPages = 1,
                            TotalNumberOfRecords = 1,
                            Results = new List<T>()
                        };
                    }
                    else
                    {
                        var errorResponse = await StreamToStringAsync(stream);
                        throw new TalnetorException()
                        {
                            StatusCode = response.StatusCode,
                            ErrorMessage = errorResponse
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns default (null for classes) when the stream is null or unreadable. An empty body
        /// also deserializes to null. Disposing the reader closes the stream, and JSON errors
        /// propagate to the caller.
        /// </summary>
        private static T DeserializeJsonFromStream<T>(Stream stream)
        {
            if (stream == null || stream.CanRead == false)
                return default(T);

            T searchResult;
            try { 
            using (var sr = new StreamReader(stream))
            using (var jtr = new JsonTextReader(sr))
            {
                var js = new JsonSerializer();
                searchResult = js.Deserialize<T>(jtr);
            }
            }
            catch(Exception e)
            {
                throw e;
            }
            return searchResult;
        }

        /// <summary>
        /// Returns null for a null stream; otherwise reads to the end and closes the stream by
        /// disposing the reader.
        /// </summary>
        private static async Task<string> StreamToStringAsync(Stream stream)
        {
            string content = null;

            if (stream != null)
                using (var reader = new StreamReader(stream))
                    content = await reader.ReadToEndAsync();

            return content;
        }
        #endregion "Private Methods"

        #region "Destructor"

        public void Dispose()
        {
            Dispose(true);
            // The finalizer has nothing left to do once Dispose has run, so it is skipped.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless.
            if (!_disposed)
            {
                if (disposing)
                {
                    // In-flight requests are cancelled before the client is disposed, so pending
                    // awaits fail with a cancellation rather than against a disposed client.
                    _client.CancelPendingRequests();
                    _client.Dispose();
                }

                _disposed = true;
            }
        }

        ~Talnetor()
        {
            // Called with false, which only marks the instance disposed; the HttpClient is left to
            // its own finalization.
            Dispose(false);
        }

        #endregion "Destructor"
    }
}
