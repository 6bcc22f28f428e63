// Stand-in server part (see Program.cs): the TD Ameritrade streamer's WebSocket, a plain TCP listener
// on 127.0.0.1 that takes the RFC 6455 upgrade itself (Mono's HttpListener does not). Each text
// message received goes to the answer function (TdaServer.Answer) request by request, and its
// answers are sent back as text messages. Pings are answered, a close ends the connection. Its
// upgrade and frames serve the RRG service stand-in too (stubs/WebServices/JalvanexServer.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace FeedServers
{
    public static class WebSocketStream
    {
        /// <summary>
        /// Upgrade accepts any request that carries a Sec-WebSocket-Key header and checks neither
        /// the request method, the Upgrade header nor Sec-WebSocket-Version, which an RFC 6455
        /// server must check; when it refuses, it sends no error reply and just closes the
        /// connection.
        /// </summary>
        public static void Start(int port, Func<JToken, IEnumerable<JObject>> answer) => Listen(port, client => Serve(client, answer));

        /// <summary>Listens on 127.0.0.1 at port and serves each client on a task of its own, until
        /// the listener is stopped (the chat and RRG service stand-ins listen the same way).</summary>
        public static TcpListener Listen(int port, Action<TcpClient> serve)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = await listener.AcceptTcpClientAsync(); }
                    catch (Exception) { return; }
                    var _ = Task.Run(() => serve(client));
                }
            });
            return listener;
        }

        private static void Serve(TcpClient client, Func<JToken, IEnumerable<JObject>> answer)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                if (!Upgrade(stream))
                    return;
                while (true)
                {
                    int opcode;
                    var payload = ReadFrame(stream, out opcode);
                    // A close frame drops the connection at once, without the close frame that RFC
                    // 6455 expects the server to send back.
                    if (payload == null || opcode == 8)
                        return;
                    if (opcode == 9)
                    {
                        WriteFrame(stream, 10, payload);
                        continue;
                    }
                    if (opcode != 1)
                        continue;
                    foreach (var request in JObject.Parse(Encoding.UTF8.GetString(payload))["requests"] ?? new JArray())
                        foreach (var message in answer(request))
                            WriteFrame(stream, 1, Encoding.UTF8.GetBytes(message.ToString(Newtonsoft.Json.Formatting.None)));
                }
            }
        }

        public static bool Upgrade(Stream stream)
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

        /// <summary>One whole message (continuation frames joined); null when the connection ends.</summary>
        public static byte[] ReadFrame(Stream stream, out int opcode)
        {
            opcode = 0;
            var message = new MemoryStream();
            bool final;
            do
            {
                var head = ReadBytes(stream, 2);
                if (head == null)
                    return null;
                final = (head[0] & 0x80) != 0;
                if ((head[0] & 0x0F) != 0)
                    opcode = head[0] & 0x0F;
                long length = head[1] & 0x7F;
                if (length == 126)
                    length = (ReadBytes(stream, 2) ?? new byte[2]).Aggregate(0L, (a, x) => (a << 8) | x);
                else if (length == 127)
                    length = (ReadBytes(stream, 8) ?? new byte[8]).Aggregate(0L, (a, x) => (a << 8) | x);
                // Unmasked client frames are read like masked ones, although RFC 6455 requires a
                // server to close the connection when a client frame is not masked.
                var mask = (head[1] & 0x80) != 0 ? ReadBytes(stream, 4) : null;
                var data = ReadBytes(stream, (int)length);
                if (data == null)
                    return null;
                for (int i = 0; mask != null && i < data.Length; i++)
                    data[i] ^= mask[i % 4];
                message.Write(data, 0, data.Length);
            } while (!final);
            return message.ToArray();
        }

        private static byte[] ReadBytes(Stream stream, int count)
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

        public static void WriteFrame(Stream stream, int opcode, byte[] payload)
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
