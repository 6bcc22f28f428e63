// Stand-in for the Talnetor HTTP API that 007_TalnetorApi (Talnetor.Api) calls: an HttpListener on
// this machine (the program's Talnetor URL setting points at it). What is posted to a resource is
// kept (in memory, while the server runs), with the id the service gives it, and returned by the
// resource's get, paged the way Talnetor.GetAsync reads pages. Every request must carry HTTP Basic
// credentials of the configured user: TALNETOR_USER / TALNETOR_PASSWORD (environment), else m4 / m4.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalnetorServer
{
    /// <summary>
    /// Serves HTTP on the authority of the given URL, keeping posted JSON items in memory per
    /// resource path until disposed. A background thread accepts each request and hands it to the
    /// thread pool, where Answer compares the Authorization header with the Basic credentials built
    /// at construction, replying 401 on a mismatch and 500 with the exception message on any
    /// failure. Under one lock on the item store, POST appends an item, numbering an empty or zero
    /// id property named after the resource (AssetId for api/asset). On a path ending in /delete,
    /// POST instead removes the items that match every given property, and any other method goes to
    /// Get. Get filters by query keys, which an item lacking the key passes, and by
    /// InitialDate/FinalDate on the item's first date property, then returns one page, 50 items by
    /// default.
    /// </summary>
    public sealed class TalnetorServer : IDisposable
    {
        public const string DefaultUrl = "http://127.0.0.1:8092/";
        private static readonly CultureInfo Us = new CultureInfo("en-US");
        // Query keys that are not filters.
        private static readonly string[] NotFilters = { "Pagesize", "PageNumber", "PropertiesToReturn", "InitialDate", "FinalDate", "Date" };
        // The item dates that InitialDate/FinalDate select on, the first one an item has.
        private static readonly string[] DateProperties = { "Date", "TradeDate", "TransactionDate" };
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, List<JObject>> _resources = new Dictionary<string, List<JObject>>();
        private readonly string _authorization;
        private int _lastId;

        public TalnetorServer(string url)
        {
            var user = Environment.GetEnvironmentVariable("TALNETOR_USER") ?? "m4";
            var password = Environment.GetEnvironmentVariable("TALNETOR_PASSWORD") ?? "m4";
            _authorization = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(user + ":" + password));
            _listener.Prefixes.Add(new Uri(url).GetLeftPart(UriPartial.Authority) + "/");
            _listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            using (new TalnetorServer(args.Length > 0 ? args[0] : DefaultUrl))
            {
                Console.WriteLine("Talnetor API stand-in is running at " + (args.Length > 0 ? args[0] : DefaultUrl));
                if (Console.IsInputRedirected) Thread.Sleep(Timeout.Infinite);
                Console.ReadLine();
            }
        }

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var status = 200;
            object answer;
            try
            {
                if (context.Request.Headers["Authorization"] != _authorization)
                {
                    status = 401;
                    answer = new { Message = "Authorization has been denied for this request." };
                }
                else
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    lock (_resources)
                        answer = context.Request.HttpMethod == "POST" ? Post(context.Request, body) : Get(context.Request);
                }
            }
            catch (Exception e)
            {
                status = 500;
                answer = new { Message = e.Message };
            }
            var data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        private object Post(HttpListenerRequest request, string body)
        {
            var path = Path(request);
            if (path == "api/fileimport/upload")
            {
                Items("api/fileimport").Add(new JObject { ["ContentType"] = request.ContentType, ["Length"] = body.Length });
                return new { success = true, errors = new object[0], warnings = new string[0] };
            }
            var item = JObject.Parse(body);
            if (path.EndsWith("/delete"))
            {
                var removed = Items(Resource(path.Substring(0, path.Length - "/delete".Length)))
                    .RemoveAll(i => item.Properties().All(p => Same(i[p.Name], p.Value)));
                return new { success = removed > 0, errorMessage = removed > 0 ? null : "Nothing to delete.", data = removed.ToString() };
            }
            var resource = Resource(path);
            // The service numbers what it creates (an asset's AssetId, a transaction's TransactionId),
            // and keeps what names a symbol but no asset under that symbol's asset.
            var id = item.Properties().FirstOrDefault(p => p.Name.Equals(resource.Substring(resource.LastIndexOf('/') + 1) + "Id", StringComparison.OrdinalIgnoreCase));
            if (id != null && (string.IsNullOrEmpty((string)id.Value) || (string)id.Value == "0"))
                id.Value = ++_lastId;
            else if (item.Property("AssetId") != null && string.IsNullOrEmpty((string)item["AssetId"]) && (string)item["Symbol"] != null)
                item["AssetId"] = Items("api/asset").Where(a => Same(a["Symbol"], item["Symbol"])).Select(a => a["AssetId"]).FirstOrDefault();
            Items(resource).Add(item);
            return item;
        }

        private object Get(HttpListenerRequest request)
        {
            var path = Path(request);
            var items = Items(Resource(path)).AsEnumerable();
            if (path == "api/assetorder/getmetadata")
                return items.LastOrDefault() ?? new JObject();
            var query = request.QueryString;
            foreach (var key in query.AllKeys.Where(k => k != null && !NotFilters.Contains(k, StringComparer.OrdinalIgnoreCase)))
                items = items.Where(i => i[key] == null || string.Equals((string)i[key], query[key], StringComparison.OrdinalIgnoreCase));
            DateTime from, to;
            if (DateTime.TryParse(query["InitialDate"], Us, DateTimeStyles.None, out from))
                items = items.Where(i => DateOf(i) == null || DateOf(i) >= from.Date);
            if (DateTime.TryParse(query["FinalDate"], Us, DateTimeStyles.None, out to))
                items = items.Where(i => DateOf(i) == null || DateOf(i) <= to.Date);
            var all = items.ToList();
            int size, page;
            if (!int.TryParse(query["Pagesize"], out size) || size <= 0) size = 50;
            if (!int.TryParse(query["PageNumber"], out page) || page <= 0) page = 1;
            return new
            {
                PageNumber = page,
                PageSize = size,
                TotalNumberOfPages = (all.Count + size - 1) / size,
                TotalNumberOfRecords = all.Count,
                Results = all.Skip((page - 1) * size).Take(size).ToList()
            };
        }

        private List<JObject> Items(string resource)
        {
            List<JObject> items;
            if (!_resources.TryGetValue(resource, out items))
                _resources[resource] = items = new List<JObject>();
            return items;
        }

        private static string Path(HttpListenerRequest request)
        {
            return request.Url.AbsolutePath.Trim('/').ToLowerInvariant();
        }

        /// <summary>"api/asset/get" and "api/asset/create" are one resource, "api/asset".</summary>
        private static string Resource(string path)
        {
            foreach (var verb in new[] { "/get", "/create" })
                if (path.EndsWith(verb)) return path.Substring(0, path.Length - verb.Length);
            return path;
        }

        private static DateTime? DateOf(JObject item)
        {
            var token = DateProperties.Select(p => item[p]).FirstOrDefault(t => t != null && t.Type != JTokenType.Null);
            DateTime date;
            return token != null && DateTime.TryParse((string)token, Us, DateTimeStyles.None, out date) ? date.Date : (DateTime?)null;
        }

        /// <summary>Equal as text, or as dates when both read as dates.</summary>
        private static bool Same(JToken stored, JToken given)
        {
            if (stored == null) return false;
            DateTime a, b;
            return string.Equals((string)stored, (string)given, StringComparison.OrdinalIgnoreCase)
                || DateTime.TryParse((string)stored, Us, DateTimeStyles.None, out a) && DateTime.TryParse((string)given, Us, DateTimeStyles.None, out b) && a.Date == b.Date;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
