// Stand-in for QuickFIX/n (namespace QuickFix): FileStoreFactory and FileLogFactory. Per session, in
// the folders the settings FileStorePath and FileLogPath name: <session>.seqnums (next sender and
// target sequence numbers), <session>.body (messages sent), <session>.messages.log and
// <session>.event.log.
using System;
using System.Globalization;
using System.IO;

namespace QuickFix
{
    /// <summary>
    /// Empty here, while QuickFIX/n's IMessageStoreFactory and ILogFactory declare
    /// Create(SessionID); the factories below offer Create only internally.
    /// </summary>
    public interface IMessageStoreFactory
    {
    }

    public interface ILogFactory
    {
    }

    public class FileStoreFactory : IMessageStoreFactory
    {
        private readonly SessionSettings _settings;

        public FileStoreFactory(SessionSettings settings)
        {
            _settings = settings;
        }

        internal FileStore Create(SessionID id)
        {
            return new FileStore(Path.Combine(_settings.Get(id)["FileStorePath"], id.FileName));
        }
    }

    public class FileLogFactory : ILogFactory
    {
        private readonly SessionSettings _settings;

        public FileLogFactory(SessionSettings settings)
        {
            _settings = settings;
        }

        internal FileLog Create(SessionID id)
        {
            return new FileLog(Path.Combine(_settings.Get(id)["FileLogPath"], id.FileName));
        }
    }

    internal class FileStore
    {
        private readonly string _prefix;
        internal int NextSenderMsgSeqNum { get; private set; } = 1;
        internal int NextTargetMsgSeqNum { get; private set; } = 1;

        internal FileStore(string prefix)
        {
            _prefix = prefix = Path.GetFullPath(prefix);
            Directory.CreateDirectory(Path.GetDirectoryName(prefix));
            if (File.Exists(prefix + ".seqnums"))
            {
                var seqnums = File.ReadAllText(prefix + ".seqnums").Split(':');
                NextSenderMsgSeqNum = int.Parse(seqnums[0].Trim(), CultureInfo.InvariantCulture);
                NextTargetMsgSeqNum = int.Parse(seqnums[1].Trim(), CultureInfo.InvariantCulture);
            }
        }

        // The sending and the receiving thread both update the files: one at a time.
        internal void Sent(string message)
        {
            lock (this)
            {
                // QuickFIX/n's FileStore also keeps a .header index of body offsets and a .session
                // file; this stub writes one line per message, prefixed by its sequence number.
                File.AppendAllText(_prefix + ".body", NextSenderMsgSeqNum + " " + message + Environment.NewLine);
                NextSenderMsgSeqNum++;
                Save();
            }
        }

        internal void Received(int msgSeqNum)
        {
            lock (this)
            {
                NextTargetMsgSeqNum = msgSeqNum + 1;
                Save();
            }
        }

        private void Save()
        {
            File.WriteAllText(_prefix + ".seqnums", NextSenderMsgSeqNum + " : " + NextTargetMsgSeqNum);
        }
    }

    internal class FileLog
    {
        private readonly string _prefix;

        internal FileLog(string prefix)
        {
            _prefix = Path.GetFullPath(prefix);
            Directory.CreateDirectory(Path.GetDirectoryName(_prefix));
        }

        internal void OnIncoming(string message) { Write(".messages.log", "<- " + message); }

        internal void OnOutgoing(string message) { Write(".messages.log", "-> " + message); }

        internal void OnEvent(string text) { Write(".event.log", text); }

        private void Write(string suffix, string text)
        {
            lock (this)
                File.AppendAllText(_prefix + suffix, DateTime.UtcNow.ToString("yyyyMMdd-HH:mm:ss.fff", CultureInfo.InvariantCulture) + " : " + text + Environment.NewLine);
        }
    }
}
