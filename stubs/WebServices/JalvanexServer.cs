// Stand-in for the relative rotation graph (RRG) calculation service that M4's RRGs module calls
// (JALVANEXDataDownloader, a WebSocket client): a plain TCP listener on 127.0.0.1 that takes the
// RFC 6455 upgrade itself (Mono's HttpListener does not). Any "AUTH user|password" is accepted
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
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace WebServices
{
    public sealed class JalvanexServer : IDisposable
    {
        /// <summary>Where the program looks for it by default (setting JALVANEXServer).</summary>
        public const int DefaultPort = 8097;
        private const int Window = 10;

        private readonly TcpListener _listener;

        private JalvanexServer(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = await _listener.AcceptTcpClientAsync(); }
                    catch (Exception) { return; }
                    var _ = Task.Run(() => Serve(client));
                }
            });
        }

        public static JalvanexServer Start(int port = DefaultPort) => new JalvanexServer(port);

        public void Dispose() => _listener.Stop();

        private static void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                if (!Upgrade(stream))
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

        private static bool Upgrade(Stream stream)
        {
            var header = new StringBuilder();
            while (!header.ToString().EndsWith("\r\n\r\n"))
            {
                var b = stream.ReadByte();
                if (b < 0)
                    return false;
                header.Append((char)b);
            }
            var key = header.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None)
                .Where(l => l.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase))
                .Select(l => l.Substring(18).Trim()).FirstOrDefault();
            if (key == null)
                return false;
            string accept;
            using (var sha1 = SHA1.Create())
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            var reply = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            stream.Write(reply, 0, reply.Length);
            return true;
        }

        /// <summary>One text message (continuation frames joined, pings answered); null when the connection ends.</summary>
        private static string Receive(Stream stream)
        {
            var message = new MemoryStream();
            while (true)
            {
                var head = Read(stream, 2);
                if (head == null)
                    return null;
                long length = head[1] & 0x7F;
                if (length >= 126)
                    length = (Read(stream, length == 126 ? 2 : 8) ?? new byte[0]).Aggregate(0L, (a, x) => (a << 8) | x);
                var mask = (head[1] & 0x80) != 0 ? Read(stream, 4) : null;
                var data = Read(stream, (int)length);
                var opcode = head[0] & 0x0F;
                if (data == null || opcode == 8)
                    return null;
                for (int i = 0; mask != null && i < data.Length; i++)
                    data[i] ^= mask[i % 4];
                if (opcode == 9)
                {
                    Frame(stream, 10, data);
                    continue;
                }
                message.Write(data, 0, data.Length);
                if ((head[0] & 0x80) != 0)
                    return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        private static byte[] Read(Stream stream, int count)
        {
            var data = new byte[count];
            for (int read = 0; read < count;)
            {
                var n = stream.Read(data, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return data;
        }

        private static void Send(Stream stream, string text) => Frame(stream, 1, Encoding.UTF8.GetBytes(text));

        private static void Frame(Stream stream, int opcode, byte[] payload)
        {
            var frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126)
                frame.WriteByte((byte)payload.Length);
            else if (payload.Length <= ushort.MaxValue)
            {
                frame.WriteByte(126);
                frame.WriteByte((byte)(payload.Length >> 8));
                frame.WriteByte((byte)payload.Length);
            }
            else
            {
                frame.WriteByte(127);
                for (int i = 7; i >= 0; i--)
                    frame.WriteByte((byte)((long)payload.Length >> (8 * i)));
            }
            frame.Write(payload, 0, payload.Length);
            stream.Write(frame.ToArray(), 0, (int)frame.Length);
        }
    }
}
