// Stand-in for QuickFIX/n (namespace QuickFix): IApplication, SessionID, MessageCracker and Session.
// A session sends Logon on connect, answers TestRequest, sends a Heartbeat when nothing was sent
// for HeartBtInt seconds, answers Logout, numbers what it sends (MsgSeqNum, kept in its store) and
// passes received messages to the application (FromAdmin/FromApp, OnLogon/OnLogout).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using QuickFix.Fields;

namespace QuickFix
{
    public interface IApplication
    {
        void FromAdmin(Message message, SessionID sessionID);
        void FromApp(Message message, SessionID sessionID);
        void OnCreate(SessionID sessionID);
        void OnLogon(SessionID sessionID);
        void OnLogout(SessionID sessionID);
        void ToAdmin(Message message, SessionID sessionID);
        void ToApp(Message message, SessionID sessionID);
    }

    public class SessionID
    {
        internal readonly string BeginString, SenderCompID, TargetCompID;

        /// <summary>
        /// The constructor and the three parts are internal here, so only the stub can create ids;
        /// QuickFIX/n's SessionID has a public constructor and public BeginString, SenderCompID and
        /// TargetCompID properties.
        /// </summary>
        internal SessionID(string beginString, string senderCompID, string targetCompID)
        {
            BeginString = beginString;
            SenderCompID = senderCompID;
            TargetCompID = targetCompID;
        }

        internal string FileName => BeginString + "-" + SenderCompID + "-" + TargetCompID;

        public override string ToString() => BeginString + ":" + SenderCompID + "->" + TargetCompID;

        public override bool Equals(object obj) => obj is SessionID && obj.ToString() == ToString();

        public override int GetHashCode() => ToString().GetHashCode();
    }

    /// <summary>Calls the public OnMessage(T, SessionID) of the derived class whose T is the
    /// message's type; throws UnsupportedMessageType when there is none.</summary>
    public class MessageCracker
    {
        public void Crack(Message message, SessionID sessionID)
        {
            var handler = GetType().GetMethod("OnMessage", new[] { message.GetType(), typeof(SessionID) });
            if (handler == null)
                throw new UnsupportedMessageType(message.MsgType);
            try
            {
                handler.Invoke(this, new object[] { message, sessionID });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class Session
    {
        private static readonly Dictionary<SessionID, Session> Sessions = new Dictionary<SessionID, Session>();

        internal readonly SessionID Id;
        internal readonly Dictionary<string, string> Settings;
        internal readonly FileLog Log;
        private readonly IApplication _application;
        private readonly FileStore _store;
        private readonly object _sendLocker = new object();
        private Stream _stream;
        private bool _logonSent, _loggedOn, _logoutSent;
        private int _heartBtInt;
        private DateTime _lastSent;

        internal Session(SessionID id, Dictionary<string, string> settings, IApplication application, FileStore store, FileLog log)
        {
            Id = id;
            Settings = settings;
            _application = application;
            _store = store;
            Log = log;
            lock (Sessions)
                Sessions[id] = this;
        }

        public static Session LookupSession(SessionID sessionID)
        {
            lock (Sessions)
            {
                Session session;
                return Sessions.TryGetValue(sessionID, out session) ? session : null;
            }
        }

        /// <summary>Sends an application message; false when the session is not logged on.</summary>
        public bool Send(Message message)
        {
            return _loggedOn && Send(message, false);
        }

        /// <summary>Sends Logout when logged on; the counterparty answers and closes.</summary>
        public void Logout()
        {
            if (!_loggedOn)
                return;
            _logoutSent = true;
            Send(new Message(Id.BeginString, "5"), true);
        }

        internal void Remove()
        {
            lock (Sessions)
                if (Sessions.TryGetValue(Id, out var session) && session == this)
                    Sessions.Remove(Id);
        }

        internal void Connected(Stream stream)
        {
            _stream = stream;
            Log.OnEvent("Connected");
            var logon = new FIX44.Logon();
            logon.Set(Tags.EncryptMethod, "0");
            logon.Set(Tags.HeartBtInt, Settings.TryGetValue("HeartBtInt", out var heartBtInt) ? heartBtInt : "30");
            _logonSent = Send(logon, true);
        }

        internal void Disconnected()
        {
            var notify = _logonSent;
            _stream = null;
            _logonSent = _loggedOn = _logoutSent = false;
            Log.OnEvent("Disconnected");
            if (notify)
                _application.OnLogout(Id);
        }

        internal void CheckHeartbeat()
        {
            // Only outgoing silence is watched here; QuickFIX/n also sends a TestRequest when
            // nothing has arrived for longer than the interval, and disconnects if that goes
            // unanswered.
            if (_loggedOn && (DateTime.UtcNow - _lastSent).TotalSeconds >= _heartBtInt)
                Send(new Message(Id.BeginString, "0"), true);
        }

        /// <summary>Handles one received message; returns false when the connection is to be closed.</summary>
        internal bool Received(string raw)
        {
            Log.OnIncoming(raw);
            var message = Message.Parse(raw);
            if (message == null)
            {
                Log.OnEvent("Dropped, bad CheckSum: " + raw);
                return true;
            }
            // The number is only recorded; unlike QuickFIX/n, which compares it with the expected
            // number and sends a ResendRequest on a gap, this stub checks for no gap or duplicate.
            if (message.Header.Has(Tags.MsgSeqNum))
                _store.Received(int.Parse(message.Header.GetField(Tags.MsgSeqNum), CultureInfo.InvariantCulture));
            try
            {
                switch (message.MsgType)
                {
                    case "0":
                    case "2":
                    case "3":
                    case "4":
                        _application.FromAdmin(message, Id);
                        return true;
                    case "1":
                        _application.FromAdmin(message, Id);
                        var heartbeat = new Message(Id.BeginString, "0");
                        heartbeat.Set(Tags.TestReqID, message.Has(Tags.TestReqID) ? message.GetField(Tags.TestReqID) : "");
                        Send(heartbeat, true);
                        return true;
                    case "A":
                        _application.FromAdmin(message, Id);
                        _loggedOn = true;
                        Log.OnEvent("Logon");
                        _application.OnLogon(Id);
                        return true;
                    case "5":
                        _application.FromAdmin(message, Id);
                        if (!_logoutSent)
                            Send(new Message(Id.BeginString, "5"), true);
                        Log.OnEvent("Logout");
                        return false;
                    default:
                        _application.FromApp(message, Id);
                        return true;
                }
            }
            catch (Exception e)
            {
                // Every application exception is only logged here; QuickFIX/n answers an
                // UnsupportedMessageType thrown from FromApp with a BusinessMessageReject.
                Log.OnEvent("Application error on " + message.MsgType + ": " + e.Message);
                return true;
            }
        }

        private bool Send(Message message, bool admin)
        {
            lock (_sendLocker)
            {
                var stream = _stream;
                if (stream == null)
                    return false;
                message.Header.Set(Tags.SenderCompID, Id.SenderCompID);
                message.Header.Set(Tags.TargetCompID, Id.TargetCompID);
                message.Header.Set(Tags.MsgSeqNum, StringField.Text(_store.NextSenderMsgSeqNum));
                message.Header.Set(Tags.SendingTime, DateTime.UtcNow.ToString("yyyyMMdd-HH:mm:ss.fff", CultureInfo.InvariantCulture));
                // Exceptions from ToAdmin and ToApp are not caught and leave Send; QuickFIX/n
                // catches DoNotSend from ToApp and drops the message, with Send returning false.
                if (admin)
                    _application.ToAdmin(message, Id);
                else
                    _application.ToApp(message, Id);
                if (message.Has(Tags.HeartBtInt))
                    _heartBtInt = int.Parse(message.GetField(Tags.HeartBtInt), CultureInfo.InvariantCulture);
                var raw = message.ToString();
                _store.Sent(raw);
                Log.OnOutgoing(raw);
                try
                {
                    var bytes = Message.Latin1.GetBytes(raw);
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e)
                {
                    Log.OnEvent("Send failed: " + e.Message);
                    return false;
                }
                _lastSent = DateTime.UtcNow;
                return true;
            }
        }
    }
}
