// Stand-in for the market data classes of the OEC (OpenECry / GAIN Capital) API that 005's
// GainCapitalDataFeed and SymbolFinder read: contracts (one per local bar file), symbol lookups,
// subscriptions, bars and prices.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace OEC.API
{
    public class BaseContract
    {
        /// <summary>
        /// Nothing in the stub sets these margins, so they stay 0; the live API supplies them with
        /// each contract.
        /// </summary>
        public double InitialMargin { get; internal set; }
        public double MaintenanceMargin { get; internal set; }
    }

    public class Contract
    {
        public string Symbol { get; internal set; }
        /// <summary>
        /// Every contract keeps this tick size, a contract size of 1 and IsForex false, since
        /// nothing sets them; in the live API these differ per contract.
        /// </summary>
        public double TickSize { get; internal set; } = 0.01;
        public double ContractSize { get; internal set; } = 1;
        public bool IsForex { get; internal set; }
        public BaseContract BaseContract { get; } = new BaseContract();

        public override string ToString() => Symbol;
    }

    public class ContractList : IEnumerable<Contract>
    {
        private readonly List<Contract> _items;

        internal ContractList(IEnumerable<Contract> items)
        {
            _items = new List<Contract>(items);
        }

        public IEnumerator<Contract> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Contracts the client knows (looked up before); the indexer gives null for others.</summary>
    public class Contracts
    {
        private readonly Dictionary<string, Contract> _items = new Dictionary<string, Contract>(StringComparer.OrdinalIgnoreCase);

        public Contract this[string symbol]
        {
            get
            {
                lock (_items) return symbol != null && _items.TryGetValue(symbol, out var c) ? c : null;
            }
        }

        internal Contract Add(string symbol)
        {
            lock (_items)
            {
                if (!_items.TryGetValue(symbol, out var c))
                    _items[symbol] = c = new Contract { Symbol = symbol };
                return c;
            }
        }
    }

    public class SymbolLookupCriteria
    {
        private static int _lastId;

        public SymbolLookupCriteria()
        {
            ID = Interlocked.Increment(ref _lastId);
        }

        public int ID { get; }
        public string SearchText { get; set; }
    }

    public class Subscription
    {
        private static int _lastId;

        internal Subscription(Contract contract)
        {
            ID = Interlocked.Increment(ref _lastId);
            Contract = contract;
        }

        public int ID { get; }
        public Contract Contract { get; }
    }

    public class Bar
    {
        /// <summary>Open time, UTC.</summary>
        public DateTime Timestamp { get; internal set; }
        /// <summary>Close time, UTC.</summary>
        public DateTime CloseTimestamp { get; internal set; }
        public double Open { get; internal set; }
        public double High { get; internal set; }
        public double Low { get; internal set; }
        public double Close { get; internal set; }
        public long Volume { get; internal set; }
    }

    public class Price
    {
        public double LastPrice { get; internal set; }
        public int LastVol { get; internal set; }
        /// <summary>UTC.</summary>
        public DateTime LastDateTime { get; internal set; }
        public double AskPrice { get; internal set; }
        public int AskVol { get; internal set; }
        public double BidPrice { get; internal set; }
        public int BidVol { get; internal set; }
        public double Change { get; internal set; }
        public int TotalVol { get; internal set; }
        public double HighPrice { get; internal set; }
        public double LowPrice { get; internal set; }
        public double OpenPrice { get; internal set; }
        public double Settlement { get; internal set; }
        public double OpenInterest { get; internal set; }
    }
}
