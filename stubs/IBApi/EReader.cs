// Stand-in for EReader, EReaderSignal and EReaderMonitorSignal of the IB TWS API C# client. The
// stand-in EClientSocket queues its answers as messages and signals; 005's reader loop
// (InteractiveBrokerDataFeed.ReadMessages) waits for the signal and calls processMsgs, which raises
// the queued EWrapper callbacks on that reader thread, as with a real TWS connection.
using System;
using System.Threading;

namespace IBApi
{
    public interface EReaderSignal
    {
        void issueSignal();
        void waitForSignal();
    }

    /// <summary>waitForSignal blocks until issueSignal is called.</summary>
    public class EReaderMonitorSignal : EReaderSignal
    {
        private readonly object _lock = new object();
        private bool _open;

        public void issueSignal()
        {
            lock (_lock)
            {
                _open = true;
                Monitor.PulseAll(_lock);
            }
        }

        public void waitForSignal()
        {
            lock (_lock)
            {
                while (!_open)
                    Monitor.Wait(_lock);
                _open = false;
            }
        }
    }

    public class EReader
    {
        private readonly EClientSocket _client;
        private readonly EReaderSignal _signal;

        public EReader(EClientSocket clientSocket, EReaderSignal signal)
        {
            _client = clientSocket;
            _signal = signal;
        }

        /// <summary>Nothing to read from a socket: the answers are queued by the client itself.</summary>
        public void Start()
        {
        }

        /// <summary>Raises the queued callbacks, oldest first. A callback that throws stops the round; the rest stay signalled.</summary>
        public void processMsgs()
        {
            try
            {
                Action<EWrapper> message;
                while (_client.Messages.TryDequeue(out message))
                    message(_client.Wrapper);
            }
            finally
            {
                if (!_client.Messages.IsEmpty)
                    _signal.issueSignal();
            }
        }
    }
}
