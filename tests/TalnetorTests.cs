using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Talnetor.Api;
using Talnetor.Api.Factory;
using Talnetor.Api.Interfaces;
using Talnetor.Api.Models;
using Xunit;

namespace M4.Tests
{
    /// <summary>
    /// A small Talnetor API on 127.0.0.1 for the client tests: checks Basic auth, pages JSON arrays
    /// (PageNumber from 1, Pagesize default 2, a page past the end answers "Sequence contains no
    /// elements" as an error) and sends any other answer as it is.
    /// </summary>
    internal sealed class FakeTalnetorServer : IDisposable
    {
        public const string User = "advisor";
        public const string Password = "secret";
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<string, JObject, JToken> _answer;
        public readonly List<string> Requests = new List<string>();
        public string Url { get; }

        public FakeTalnetorServer(Func<string, JObject, JToken> answer)
        {
            _answer = answer;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); } catch { return; }
                var request = context.Request;
                var body = new StreamReader(request.InputStream).ReadToEnd();
                lock (Requests) Requests.Add(request.HttpMethod + " " + request.Url.PathAndQuery);
                int status = 200;
                string text;
                if (request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(User + ":" + Password)))
                {
                    status = 401;
                    text = "{\"Message\":\"Authorization has been denied for this request.\"}";
                }
                else
                {
                    var answer = _answer(request.Url.AbsolutePath.ToLowerInvariant(), body.Length > 0 ? JObject.Parse(body) : null);
                    text = answer.ToString();
                    if (answer is JArray all)
                    {
                        int size = int.Parse(request.QueryString["Pagesize"] ?? "2"), page = int.Parse(request.QueryString["PageNumber"] ?? "1");
                        int pages = (all.Count + size - 1) / size;
                        status = page > pages ? 500 : 200;
                        text = page > pages ? "{\"Message\":\"Sequence contains no elements\"}" : new JObject { ["PageNumber"] = page, ["PageSize"] = size,
                            ["TotalNumberOfPages"] = pages, ["TotalNumberOfRecords"] = all.Count, ["Results"] = new JArray(all.Skip((page - 1) * size).Take(size)) }.ToString();
                    }
                }
                var bytes = Encoding.UTF8.GetBytes(text);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }

    public class TalnetorTests
    {
        private static async Task<ITalnetor> Connected(FakeTalnetorServer server)
        {
            var talnetor = TalnetorFactory.Build();
            talnetor.Url = server.Url;
            Assert.True(await talnetor.Connect(FakeTalnetorServer.User, FakeTalnetorServer.Password, CancellationToken.None));
            return talnetor;
        }

        [Fact]
        public async Task ConnectLogsInWithBasicAuthAndDisconnectDropsIt()
        {
            using (var server = new FakeTalnetorServer((path, body) => new JArray(new JObject { ["AdvisorId"] = 1, ["Name"] = "Ann" })))
            {
                var talnetor = TalnetorFactory.Build();
                talnetor.Url = server.Url;
                var refused = await Assert.ThrowsAsync<TalnetorException>(() => talnetor.Connect(FakeTalnetorServer.User, "wrong", CancellationToken.None));
                Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
                Assert.Contains("denied", refused.ErrorMessage);

                Assert.True(await talnetor.Connect(FakeTalnetorServer.User, FakeTalnetorServer.Password, CancellationToken.None));
                Assert.Equal("GET /api/advisor/get", server.Requests.Last(r => !r.Contains("PageNumber")));
                talnetor.Disconnect();
                await Assert.ThrowsAsync<TalnetorException>(() => talnetor.GetAdvisorsAsync(CancellationToken.None));
            }
        }

        [Fact]
        public async Task GetContactsCollectsEveryPage()
        {
            using (var server = new FakeTalnetorServer((path, body) => path == "/api/contact/get"
                ? new JArray(Enumerable.Range(1, 5).Select(i => new JObject { ["ContactId"] = i }))
                : new JArray(new JObject())))
            {
                var talnetor = await Connected(server);
                Assert.Equal(5, (await talnetor.GetContactsAsync(CancellationToken.None)).Count);
                Assert.Contains("GET /api/contact/get?PageNumber=3", server.Requests);
            }
        }

        [Fact]
        public async Task CreatedAssetIsFoundBySymbol()
        {
            var assets = new JArray();
            using (var server = new FakeTalnetorServer((path, body) =>
            {
                if (path == "/api/asset/create") { body["AssetId"] = "A1"; assets.Add(body); return body; }
                return path == "/api/asset/get" ? assets : new JArray(new JObject());
            }))
            {
                var talnetor = await Connected(server);
                var created = await talnetor.CreateAssetAsync(new Asset { Symbol = "AAPL", Currency = "USD", LotSize = 1 }, CancellationToken.None);
                Assert.Equal("A1", created.AssetId);
                var found = (await talnetor.GetAssetsAsync("AAPL", CancellationToken.None)).Single();
                Assert.Equal(new[] { "A1", "AAPL", "USD" }, new[] { found.AssetId, found.Symbol, found.Currency });
                Assert.Contains("GET /api/asset/get?Symbol=AAPL&Pagesize=5000", server.Requests);
            }
        }

        [Fact]
        public async Task CreateTransactionPostsTheTransaction()
        {
            using (var server = new FakeTalnetorServer((path, body) =>
            {
                if (path == "/api/transaction/create") body["TransactionId"] = "T9";
                return body ?? (JToken)new JArray(new JObject());
            }))
            {
                var talnetor = await Connected(server);
                var booked = await talnetor.CreateTransactionAsync(new Transaction { Symbol = "MSFT", Quantity = 10, Price = 250.5, TransactionDate = new DateTime(2024, 3, 1) }, CancellationToken.None);
                Assert.Equal("T9", booked.TransactionId);
                Assert.Equal(new object[] { "MSFT", 10.0, 250.5, new DateTime(2024, 3, 1) }, new object[] { booked.Symbol, booked.Quantity, booked.Price, booked.TransactionDate });
                Assert.Contains("POST /api/transaction/create", server.Requests);
            }
        }

        [Fact]
        public async Task GetInvestorsAsksForTheInvestor()
        {
            using (var server = new FakeTalnetorServer((path, body) => path == "/api/investor/get"
                ? new JArray(new JObject { ["InvestorId"] = 7, ["FirstName"] = "Ann", ["Currency"] = "EUR" })
                : new JArray(new JObject())))
            {
                var talnetor = await Connected(server);
                var investor = (await talnetor.GetInvestorsAsync("7", CancellationToken.None)).Single();
                Assert.Equal(7, investor.Id);
                Assert.Equal("Ann", investor.FirstName);
                Assert.Contains("GET /api/investor/get?InvestorId=7&Pagesize=5000", server.Requests);
            }
        }
    }
}
