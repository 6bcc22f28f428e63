// Stand-in for the chat server of M4's Chat & Media window (ctlChat, setting ChatServerAddress): a
// TCP listener on 127.0.0.1 that takes lines of text and sends each line to every other connected
// client.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace WebServices
{
    public sealed class ChatServer : IDisposable
    {
        public const int DefaultPort = 8098;

        private readonly TcpListener _listener;
        private readonly List<StreamWriter> _clients = new List<StreamWriter>();

        private ChatServer(int port) => _listener = FeedServers.WebSocketStream.Listen(port, client => _ = Serve(client));

        public static ChatServer Start(int port = DefaultPort) => new ChatServer(port);

        public void Dispose() => _listener.Stop();

        private async Task Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var writer = new StreamWriter(stream) { AutoFlush = true };
                lock (_clients) _clients.Add(writer);
                try
                {
                    var reader = new StreamReader(stream);
                    string line;
                    while ((line = await reader.ReadLineAsync()) != null)
                        lock (_clients)
                            foreach (var other in _clients)
                                if (other != writer)
                                    try { other.WriteLine(line); } catch (IOException) { }
                }
                catch (IOException) { }
                finally
                {
                    lock (_clients) _clients.Remove(writer);
                }
            }
        }
    }
}
