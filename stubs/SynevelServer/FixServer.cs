// Stand-in for the SYNEVEL FIX 4.4 market-data server (plain, not the real service; the real one
// can't be had). Listens on 127.0.0.1 at the SocketConnectPort of client.cfg, accepts any Logon,
// answers TestRequest and Logout, answers a SecurityListRequest with the symbols of the local bar
// files (LocalBarFiles.BarStore) and a MarketDataRequest with one MarketDataSnapshotFullRefresh per
// symbol from its latest bar (entry 1 bid, entry 2 ask: both the close; sizes: the volume), and
// answers an unknown symbol with MarketDataRequestReject (281=0, unknown symbol).
// Start: mono bin/Debug/SynevelServer.exe [path of client.cfg, default: the one beside it].
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using LocalBarFiles;

namespace SynevelServer
{
    public class FixServer : IDisposable
    {
        private const char Soh = '\u0001';
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private readonly TcpListener _listener;
        private readonly List<TcpClient> _clients = new List<TcpClient>();

        public FixServer(string cfgFile)
        {
            var port = File.ReadAllLines(cfgFile).Select(l => l.Split('=')).First(kv => kv[0].Trim() == "SocketConnectPort")[1].Trim();
            _listener = new TcpListener(IPAddress.Loopback, int.Parse(port, CultureInfo.InvariantCulture));
            _listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            var cfg = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "client.cfg");
            using (var server = new FixServer(cfg))
            {
                Console.WriteLine("SYNEVEL FIX stand-in on " + server._listener.LocalEndpoint + ", bar files in " + BarStore.Folder);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            lock (_clients)
                _clients.ForEach(c => c.Close());
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    lock (_clients)
                        _clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private void Serve(TcpClient client)
        {
            // The outgoing MsgSeqNum counts from 1 for each connection, and the incoming tag 34 is
            // never read. So no gap check or ResendRequest happens here, unlike a FIX 4.4 session,
            // which checks every inbound sequence number.
            var seq = 0;
            var pending = "";
            var buffer = new byte[8192];
            try
            {
                var stream = client.GetStream();
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending += Latin1.GetString(buffer, 0, read);
                    Match head;
                    while ((head = Regex.Match(pending, "^8=FIX\\.4\\.4\u00019=([0-9]+)\u0001")).Success
                        && pending.Length >= head.Length + int.Parse(head.Groups[1].Value) + 7)
                    {
                        var raw = pending.Substring(0, head.Length + int.Parse(head.Groups[1].Value) + 7);
                        pending = pending.Substring(raw.Length);
                        if (raw.Substring(raw.Length - 7, 3) != "10=" || raw.Substring(raw.Length - 4, 3) != CheckSum(raw.Substring(0, raw.Length - 7)))
                            continue;
                        var request = raw.Split(new[] { Soh }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(f => new KeyValuePair<string, string>(f.Substring(0, f.IndexOf('=')), f.Substring(f.IndexOf('=') + 1))).ToList();
                        foreach (var answer in Answers(request))
                        {
                            var bytes = Latin1.GetBytes(Wire(answer, request, ++seq));
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        if (Get(request, "35") == "5")
                            return;
                    }
                    if (pending.Length > 0 && !pending.StartsWith("8"))
                        pending = "";
                }
            }
            catch (Exception)
            {
                // The client went away.
            }
            finally
            {
                lock (_clients)
                    _clients.Remove(client);
                client.Close();
            }
        }

        private static string Get(List<KeyValuePair<string, string>> message, string tag)
        {
            return message.FirstOrDefault(f => f.Key == tag).Value;
        }

        /// <summary>The answers (body fields, 35 first) to one request.</summary>
        private static IEnumerable<string[]> Answers(List<KeyValuePair<string, string>> request)
        {
            switch (Get(request, "35"))
            {
                case "A":
                    yield return new[] { "35", "A", "98", "0", "108", Get(request, "108") ?? "30" };
                    break;
                // Heartbeats go out only in answer to a TestRequest. The interval echoed at Logon
                // never drives a timed Heartbeat, as it does in a FIX 4.4 session when the line is
                // idle.
                case "1":
                    yield return new[] { "35", "0", "112", Get(request, "112") ?? "" };
                    break;
                case "5":
                    yield return new[] { "35", "5" };
                    break;
                case "x":
                    var symbols = BarStore.Symbols();
                    var list = new List<string> { "35", "y", "320", Get(request, "320"), "322", Get(request, "320"), "560", "0", "146", symbols.Count.ToString() };
                    foreach (var symbol in symbols)
                        list.AddRange(new[] { "55", symbol, "48", symbol, "22", "A" });
                    yield return list.ToArray();
                    break;
                case "V":
                    // Each symbol gets one snapshot only. In FIX 4.4 a subscription (263=1) is
                    // followed by further updates, which this stub never sends, and an unsubscribe
                    // (263=2) gets no answer here.
                    if (Get(request, "263") == "2")
                        break;
                    foreach (var symbol in request.Where(f => f.Key == "55").Select(f => f.Value))
                    {
                        var bar = BarStore.Last(symbol);
                        if (bar == null)
                        {
                            yield return new[] { "35", "Y", "262", Get(request, "262"), "281", "0", "58", "Unknown symbol " + symbol };
                            continue;
                        }
                        var price = bar.Close.ToString(CultureInfo.InvariantCulture);
                        var size = ((long)Math.Min(bar.Volume, int.MaxValue)).ToString(CultureInfo.InvariantCulture);
                        yield return new[] { "35", "W", "262", Get(request, "262"), "55", symbol, "268", "2",
                            "269", "0", "270", price, "271", size, "269", "1", "270", price, "271", size };
                    }
                    break;
            }
        }

        /// <summary>The answer on the wire, addressed back to the sender of the request.</summary>
        private static string Wire(string[] answer, List<KeyValuePair<string, string>> request, int seq)
        {
            var body = new StringBuilder();
            var fields = new List<string> { answer[0], answer[1], "49", Get(request, "56"), "56", Get(request, "49"), "34", seq.ToString(),
                "52", DateTime.UtcNow.ToString("yyyyMMdd-HH:mm:ss.fff", CultureInfo.InvariantCulture) };
            fields.AddRange(answer.Skip(2));
            for (int i = 0; i < fields.Count; i += 2)
                body.Append(fields[i]).Append('=').Append(fields[i + 1]).Append(Soh);
            var text = "8=FIX.4.4" + Soh + "9=" + body.Length + Soh + body;
            return text + "10=" + CheckSum(text) + Soh;
        }

        private static string CheckSum(string text)
        {
            return (Latin1.GetBytes(text).Sum(b => (int)b) % 256).ToString("000");
        }
    }
}
