// Stand-in for Client of the ddfplus (Barchart) client library, used by 005's BarChartDataFeed for
// streaming quotes. Setting Symbols (comma separated) opens the Connection if needed and, on the
// client's event thread, raises NewQuote once for each symbol added, from its latest bar in the local
// bar files (stubs/LocalBarFiles: last and bid/ask at the close, the day's volume, the bar before as
// previous), with one NewTimestamp when the connection becomes active; an unknown symbol raises
// Error. Nothing is contacted over the network.
using System;
using System.Collections.Generic;
using System.Linq;
using LocalBarFiles;

namespace ddfplus
{
    public class Client
    {
        private readonly EventQueue _events = new EventQueue("ddfplus events");
        private string _symbols = "";

        public class ErrorEventArgs : EventArgs
        {
            public ErrorEventArgs(string description) { Description = description; }
            public string Description { get; }
        }

        public class NewQuoteEventArgs : EventArgs
        {
            public NewQuoteEventArgs(Quote quote) { Quote = quote; }
            public Quote Quote { get; }
        }

        public class NewTimestampEventArgs : EventArgs
        {
            public NewTimestampEventArgs(DateTime timestamp) { Timestamp = timestamp; }
            public DateTime Timestamp { get; }
        }

        public class NewMessageEventArgs : EventArgs
        {
            public byte[] Message { get; }
        }

        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler<NewQuoteEventArgs> NewQuote;
        public event EventHandler<NewTimestampEventArgs> NewTimestamp;
        public event EventHandler<NewMessageEventArgs> NewMessage;
        public event EventHandler SymbolsChanged;

        public string Symbols
        {
            get => _symbols;
            set
            {
                var old = Split(_symbols);
                _symbols = value ?? "";
                var added = Split(_symbols).Except(old, StringComparer.OrdinalIgnoreCase).ToList();
                if (Split(_symbols).SequenceEqual(old)) return;
                _events.Post(() =>
                {
                    SymbolsChanged?.Invoke(this, EventArgs.Empty);
                    if (added.Count == 0) return;
                    var wasActive = Connection.Status == Net.Status.ACTIVE;
                    if (!Connection.Open())
                    {
                        Error?.Invoke(this, new ErrorEventArgs("Cannot connect to server " + Connection.Server));
                        return;
                    }
                    if (!wasActive)
                        NewTimestamp?.Invoke(this, new NewTimestampEventArgs(DateTime.Now));
                    foreach (var symbol in added)
                        Send(symbol);
                });
            }
        }

        private void Send(string symbol)
        {
            var bars = BarStore.Read(symbol);
            if (bars == null || bars.Count == 0)
            {
                Error?.Invoke(this, new ErrorEventArgs("Symbol not found: " + symbol));
                return;
            }
            var last = bars[bars.Count - 1];
            var previous = bars.Count > 1 ? bars[bars.Count - 2].Close : last.Open;
            var quote = new Quote { Symbol = symbol, Timestamp = DateTime.SpecifyKind(last.Date, DateTimeKind.Unspecified), Bid = last.Close, Ask = last.Close };
            quote.Sessions[Sessions.Combined] = new Session
            {
                Last = (float)last.Close, Volume = (uint)Math.Min(last.Volume, uint.MaxValue), Change = last.Close - previous,
                Open1 = last.Open, Close1 = last.Close, Previous = previous
            };
            NewQuote?.Invoke(this, new NewQuoteEventArgs(quote));
        }

        private static List<string> Split(string symbols)
        {
            return (symbols ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }
    }
}
