// Stand-in for QuickFIX/n (namespace QuickFix.Transport): SocketInitiator. Start creates the
// sessions of the settings (OnCreate, in the order of the file), and for each one connects over TCP
// to SocketConnectHost:SocketConnectPort, splits the byte stream into messages by BodyLength and
// reconnects after ReconnectInterval seconds (default 30) until disposed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace QuickFix.Transport
{
    public class SocketInitiator : IDisposable
    {
        private readonly IApplication _application;
        private readonly FileStoreFactory _storeFactory;
        private readonly SessionSettings _settings;
        private readonly FileLogFactory _logFactory;
        private readonly List<Session> _sessions = new List<Session>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private readonly List<Thread> _threads = new List<Thread>();
        private readonly ManualResetEvent _stop = new ManualResetEvent(false);
        private Timer _heartbeats;

        public SocketInitiator(IApplication application, IMessageStoreFactory storeFactory, SessionSettings settings, ILogFactory logFactory)
        {
            _application = application;
            // Only FileStoreFactory and FileLogFactory work here, and any other factory throws
            // InvalidCastException; QuickFIX/n accepts any IMessageStoreFactory and ILogFactory.
            _storeFactory = (FileStoreFactory)storeFactory;
            _settings = settings;
            _logFactory = (FileLogFactory)logFactory;
        }

        public void Start()
        {
            lock (_sessions)
            {
                if (_sessions.Count > 0 || _stop.WaitOne(0))
                    return;
                foreach (var settings in _settings.Sessions)
                {
                    var id = SessionSettings.IdOf(settings);
                    var session = new Session(id, settings, _application, _storeFactory.Create(id), _logFactory.Create(id));
                    _sessions.Add(session);
                    _application.OnCreate(id);
                }
                foreach (var session in _sessions)
                    _threads.Add(new Thread(() => Run(session)) { IsBackground = true, Name = "FIX " + session.Id });
                _threads.ForEach(t => t.Start());
                _heartbeats = new Timer(_ => _sessions.ForEach(s => s.CheckHeartbeat()), null, 1000, 1000);
            }
        }

        private void Run(Session session)
        {
            var host = session.Settings["SocketConnectHost"];
            var port = int.Parse(session.Settings["SocketConnectPort"], CultureInfo.InvariantCulture);
            var reconnect = session.Settings.TryGetValue("ReconnectInterval", out var seconds) ? int.Parse(seconds, CultureInfo.InvariantCulture) : 30;
            do
            {
                var client = new TcpClient();
                try
                {
                    lock (_clients)
                    {
                        if (_stop.WaitOne(0))
                            return;
                        _clients.Add(client);
                    }
                    client.Connect(host, port);
                    var stream = client.GetStream();
                    session.Connected(stream);
                    var buffer = new byte[8192];
                    var pending = "";
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        pending += Message.Latin1.GetString(buffer, 0, read);
                        string raw;
                        while ((raw = NextMessage(ref pending)) != null)
                            if (!session.Received(raw))
                                throw new OperationCanceledException("Logout");
                    }
                }
                catch (Exception e)
                {
                    session.Log.OnEvent("Connection: " + e.Message);
                }
                lock (_clients)
                    _clients.Remove(client);
                client.Close();
                session.Disconnected();
            }
            while (!_stop.WaitOne(reconnect * 1000));
        }

        /// <summary>Takes the first whole message (8=..., 9=length, body, 10=nnn) off pending.</summary>
        private static string NextMessage(ref string pending)
        {
            int start = pending.IndexOf("8=", StringComparison.Ordinal);
            var head = start < 0 ? Match.Empty : new Regex("^8=[^\u0001]*\u00019=([0-9]+)\u0001").Match(pending.Substring(start));
            if (!head.Success)
                return null;
            int end = start + head.Length + int.Parse(head.Groups[1].Value, CultureInfo.InvariantCulture) + 7;
            if (pending.Length < end)
                return null;
            var raw = pending.Substring(start, end - start);
            pending = pending.Substring(end);
            return raw;
        }

        public void Dispose()
        {
            // The sockets are closed without a Logout being sent; QuickFIX/n's initiator, whose
            // Dispose stops it, logs its sessions out first.
            _stop.Set();
            _heartbeats?.Dispose();
            lock (_clients)
                foreach (var client in _clients)
                    client.Close();
            lock (_sessions)
                _sessions.ForEach(s => s.Remove());
            // The connections end (OnLogout, last log lines) before Dispose returns, unless a
            // connection's own thread disposes.
            foreach (var thread in _threads.Where(t => t != Thread.CurrentThread))
                thread.Join(5000);
        }
    }
}
