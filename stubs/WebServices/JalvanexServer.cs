// Stand-in for the relative rotation graph (RRG) calculation service that M4's RRGs module calls
// (JALVANEXDataDownloader, a WebSocket client): a plain TCP listener on 127.0.0.1 that takes the
// RFC 6455 upgrade itself (FeedServers.WebSocketStream; Mono's HttpListener does not). Any "AUTH user|password" is accepted
// ("AUTH_CORRECT"); an "XMLPrices <xml>" request, with one benchmark series and its constituents'
// series (<S sym bm tf><D dt p/>...</S>), is answered with one "RESULT" message in the JSON the
// client reads: the benchmark's prices, and for each constituent its RS-Ratio and RS-Momentum per
// date, worked out in plain arithmetic (not the vendor's formula):
//   relative strength RS = 100 * constituent / benchmark,
//   RS-Ratio    = 100 * RS / average of RS over the last 10 dates (fewer at the start),
//   RS-Momentum = 100 * RS-Ratio / average of RS-Ratio over the last 10 dates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using FeedServers;

namespace WebServices
{
    public sealed class JalvanexServer : IDisposable
    {
        /// <summary>Where the program looks for it by default (setting JALVANEXServer).</summary>
        public const int DefaultPort = 8097;
        private const int Window = 10;

        private readonly TcpListener _listener;

        private JalvanexServer(int port) => _listener = WebSocketStream.Listen(port, Serve);

        public static JalvanexServer Start(int port = DefaultPort) => new JalvanexServer(port);

        public void Dispose() => _listener.Stop();

        private static void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                if (!WebSocketStream.Upgrade(stream))
                    return;
                Send(stream, "AUTH_REQ");
                string message;
                while ((message = Receive(stream)) != null)
                {
                    if (message.StartsWith("AUTH "))
                        Send(stream, "AUTH_CORRECT");
                    else if (message.StartsWith("XMLPrices "))
                        Send(stream, Answer(message.Substring("XMLPrices ".Length)));
                }
            }
        }

        /// <summary>The RESULT message for one request.</summary>
        public static string Answer(string xml)
        {
            var securities = XDocument.Parse(xml).Descendants("S").Select(s => new
            {
                Symbol = (string)s.Attribute("sym"),
                IsBenchmark = (string)s.Attribute("bm") == "true",
                TimeFrame = (string)s.Attribute("tf"),
                Prices = s.Elements("D").ToDictionary(d => (string)d.Attribute("dt"), d => double.Parse((string)d.Attribute("p"), CultureInfo.InvariantCulture))
            }).ToList();
            var benchmark = securities.First(s => s.IsBenchmark);
            var dates = benchmark.Prices.Keys.OrderBy(d => d).ToList();
            string N(double v) => v.ToString("R", CultureInfo.InvariantCulture);
            var series = securities.Where(s => !s.IsBenchmark).Select(s =>
            {
                var common = dates.Where(d => s.Prices.ContainsKey(d) && benchmark.Prices[d] != 0).ToList();
                var ratio = Normalized(common.Select(d => 100 * s.Prices[d] / benchmark.Prices[d]).ToList());
                var momentum = Normalized(ratio);
                return $"{{\"K\":{{\"B\":\"{benchmark.Symbol}\",\"U\":\"{s.Symbol}\",\"TF\":\"{s.TimeFrame}\"}},\"V\":[" +
                       string.Join(",", common.Select((d, i) => $"{{\"DT\":\"{d}\",\"R\":{N(ratio[i])},\"M\":{N(momentum[i])}}}")) + "]}";
            });
            var prices = string.Join(",", dates.Select(d => $"{{\"DT\":\"{d}\",\"P\":{N(benchmark.Prices[d])}}}"));
            return "{\"MessageType\":\"RESULT\",\"Message\":{\"ArrayOfD\":{\"D\":[" + string.Join(",", series) + "]}," +
                   $"\"ArrayOfP\":{{\"P\":{{\"K\":{{\"S\":\"{benchmark.Symbol}\",\"TF\":\"{benchmark.TimeFrame}\"}},\"V\":[{prices}]}}}}}}}}";
        }

        /// <summary>100 times each value over the average of the last Window values up to it.</summary>
        private static List<double> Normalized(List<double> values)
        {
            return values.Select((v, i) =>
            {
                var last = values.Skip(Math.Max(0, i - Window + 1)).Take(Math.Min(Window, i + 1)).Average();
                return last == 0 ? 100 : 100 * v / last;
            }).ToList();
        }

        /// <summary>One message, pings answered; null when the connection ends.</summary>
        private static string Receive(Stream stream)
        {
            while (true)
            {
                var payload = WebSocketStream.ReadFrame(stream, out var opcode);
                if (payload == null || opcode == 8)
                    return null;
                if (opcode != 9)
                    return Encoding.UTF8.GetString(payload);
                WebSocketStream.WriteFrame(stream, 10, payload);
            }
        }

        private static void Send(Stream stream, string text) => WebSocketStream.WriteFrame(stream, 1, Encoding.UTF8.GetBytes(text));
    }
}
