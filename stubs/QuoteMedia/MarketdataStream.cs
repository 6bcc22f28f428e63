// Stand-in for StreamerAPI and MarketdataStream of the QuoteMedia streamer client, used by 005's
// QuoteMediaApi for live quotes. Nothing is contacted over the network: Open succeeds when the
// service URI names this machine (127.0.0.1 or localhost; the URI comes from 005), otherwise OnError
// gets the failure and the stream stays closed. Subscribe answers 200 and raises one Quote (and one
// Trade when asked for) per symbol from its latest bar in the local bar files (stubs/LocalBarFiles:
// bid and ask at the close, sizes 0), during the call or, when the stream is configured for
// asynchronous message processing, on the stream's message thread; while the stream is open, a new
// latest bar of a subscribed symbol is raised so too (its file is read every second). A symbol
// without a bar file gets nothing; a closed stream answers 503.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using LocalBarFiles;
using QuoteMedia.Streamer.Client.Auth;
using QuoteMedia.Streamer.Message.Control;
using QuoteMedia.Streamer.Message.Marketdata;

namespace QuoteMedia.Streamer.Client
{
    public static class StreamerAPI
    {
        public static MarketdataStream Create(StreamConfig config) => new MarketdataStream(config);
    }

    public class MarketdataStream : IDisposable
    {
        private readonly EventQueue _events;
        private readonly bool _synchronous;
        private bool _open;
        /// <summary>The subscribed symbols, with the latest bar raised for each and the types asked for.</summary>
        private readonly Dictionary<string, Tuple<Bar, MarketdataType[]>> _subscribed = new Dictionary<string, Tuple<Bar, MarketdataType[]>>();
        private Timer _reader;

        public class SubscriptionOptions
        {
            public bool SkipHeavyInitialLoad { get; set; }
            public StreamConfig.Conflation? Conflation { get; set; }
            public int IntervalPeriod { get; set; }
        }

        internal MarketdataStream(StreamConfig config)
        {
            _synchronous = config.MarketdataSettings.Synchronous;
            if (!_synchronous) _events = new EventQueue("QuoteMedia stream");
        }

        public Action<MarketdataMessage> OnMessage { get; set; }
        public Action<Exception> OnError { get; set; }

        public void Open(string uri, TokenCredentials credentials)
        {
            var host = Uri.TryCreate(uri, UriKind.Absolute, out var parsed) ? parsed.Host : uri;
            _open = string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) ||
                    IPAddress.TryParse((host ?? "").Trim('[', ']'), out var ip) && IPAddress.IsLoopback(ip);
            if (!_open)
                OnError?.Invoke(new Exception($"Cannot connect to {uri}: the stand-in QuoteMedia stream runs on this machine only (127.0.0.1)."));
        }

        public ResponseMessage Subscribe(string[] symbols, MarketdataType[] types, SubscriptionOptions options)
        {
            if (!_open)
                return new ResponseMessage { Code = 503 };
            lock (_subscribed)
                foreach (var symbol in symbols)
                    _subscribed[symbol] = Tuple.Create((Bar)null, types);
            RaiseNewBars();
            _reader = _reader ?? new Timer(ReadAgain, null, 1000, 1000);
            return new ResponseMessage { Code = 200 };
        }

        private void ReadAgain(object state)
        {
            try
            {
                if (_open) RaiseNewBars();
            }
            catch (System.IO.IOException)
            {
                // A bar file being written is read the next time.
            }
        }

        /// <summary>Raises the latest bar of each subscribed symbol that has a bar not raised yet.</summary>
        private void RaiseNewBars()
        {
            lock (_subscribed)
            {
                foreach (var symbol in _subscribed.Keys.ToList())
                {
                    var bar = BarStore.Last(symbol);
                    var raised = _subscribed[symbol].Item1;
                    var types = _subscribed[symbol].Item2;
                    if (bar == null || raised != null && raised.Date == bar.Date && raised.Close == bar.Close && raised.Volume == bar.Volume)
                        continue;
                    _subscribed[symbol] = Tuple.Create(bar, types);
                    var time = new DateTimeOffset(DateTime.SpecifyKind(bar.Date, DateTimeKind.Local)).ToUnixTimeSeconds();
                    if (types.Contains(MarketdataType.TRADE))
                    {
                        Raise(new Trade { Symbol = symbol, Timestamp = time, Price = bar.Close, Size = (long)bar.Volume });
                    }
                    if (types.Contains(MarketdataType.QUOTE))
                    {
                        Raise(new Quote { Symbol = symbol, Timestamp = time, BidPrice = bar.Close, BidSize = 0, AskPrice = bar.Close, AskSize = 0 });
                    }
                }
            }
        }

        /// <summary>At once with synchronous message processing, else on the stream's message thread.</summary>
        private void Raise(MarketdataMessage message)
        {
            if (_synchronous)
                OnMessage?.Invoke(message);
            else
                _events.Post(() => { if (_open) OnMessage?.Invoke(message); });
        }

        public void Dispose()
        {
            _open = false;
            _reader?.Dispose();
            _events?.Close();
        }
    }
}
