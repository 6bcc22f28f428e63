// Stand-in server, not part of M4: the web services 005's feeds reach over HTTP that no client
// library stand-in answers, all on one listener at http://127.0.0.1:8095/ (another port as the first
// argument). The feeds find it through their settings (BarChartSettings.WebUrl and Server,
// QuoteMediaSettings.EastUrl/WestUrl, TDASettings.ServerUrl and StreamerScheme):
//   /ddf/  ddfplus (Barchart): data server lookup, history, last quote, instrument lookup
//          (BarChartServer.cs);
//   /qm/   QuoteMedia: the enterprise token service (QuoteMediaServer.cs);
//   /tda/  TD Ameritrade: the web API (tokens, user principals, quotes, price history,
//          instruments, accounts, orders, transactions) (TdaServer.cs), and its streamer, a
//          WebSocket at ws://127.0.0.1:<port + 1>/ws (WebSocketStream.cs).
// Market data comes from the local bar files (stubs/LocalBarFiles). Start it with
//   mono bin/Debug/FeedServers.exe [port]
// and stop it with Ctrl+C.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace FeedServers
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8095;
            var listener = Start(port);
            Console.WriteLine($"Feed servers listening on http://127.0.0.1:{port}/ (ddf/, qm/, tda/) and ws://127.0.0.1:{port + 1}/ws; bar files: {LocalBarFiles.BarStore.Folder}");
            Console.CancelKeyPress += (s, e) => listener.Stop();
            while (listener.IsListening)
                System.Threading.Thread.Sleep(500);
        }

        /// <summary>Starts answering on 127.0.0.1 at the port; returns the running listener.</summary>
        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var tda = new TdaServer($"127.0.0.1:{port + 1}");
            WebSocketStream.Start(port + 1, TdaServer.Answer);
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { break; }
                    var _ = Task.Run(() => Handle(context, tda));
                }
            });
            return listener;
        }

        private static void Handle(HttpListenerContext context, TdaServer tda)
        {
            var path = context.Request.Url.AbsolutePath;
            try
            {
                if (path.StartsWith("/ddf/"))
                    BarChartServer.Handle(context, path.Substring(5));
                else if (path.StartsWith("/qm/"))
                    QuoteMediaServer.Handle(context, path.Substring(4));
                else if (path.StartsWith("/tda/"))
                    tda.Handle(context, path.Substring(5));
                else
                    Reply(context, 404, "text/plain", "Not found");
            }
            catch (Exception ex)
            {
                Reply(context, 500, "text/plain", ex.Message);
            }
        }

        public static string Body(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
                return reader.ReadToEnd();
        }

        public static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
