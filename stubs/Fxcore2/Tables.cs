// Stand-in for the tables, rows, login rules and trading settings of fxcore2 (FXCM ForexConnect)
// that 005's FXCMDataFeed reads: the accounts table (one trading account), the offers table (one
// offer per local bar file, priced at its latest bar's close), order rows, and the table listeners
// that get the order rows as they are added and change.
using System;
using System.Collections.Generic;
using System.Linq;
using LocalBarFiles;

namespace fxcore2
{
    public class O2GRow
    {
        public O2GTableType TableType { get; internal set; }
    }

    public class O2GAccountRow : O2GRow
    {
        public string AccountID { get; internal set; }
        public string AccountKind { get; internal set; }
        public string MarginCallFlag { get; internal set; }
    }

    public class O2GOfferRow : O2GRow
    {
        public string OfferID { get; internal set; }
        public string Instrument { get; internal set; }
        public string SubscriptionStatus { get; internal set; }
        public double Bid { get; internal set; }
        public double Ask { get; internal set; }
        public int Volume { get; internal set; }
        public bool isVolumeValid { get; internal set; }
        /// <summary>UTC.</summary>
        public DateTime Time { get; internal set; }
        public double PointSize { get; internal set; }
        public double BuyInterest { get; internal set; }
        public double SellInterest { get; internal set; }
        public double ContractMultiplier { get; internal set; }

        internal static List<O2GOfferRow> FromBarFiles()
        {
            var rows = new List<O2GOfferRow>();
            var symbols = BarStore.Symbols();
            for (int i = 0; i < symbols.Count; i++)
            {
                var bar = BarStore.Last(symbols[i]);
                if (bar == null) continue;
                // Bid and ask are both the latest close, so there is no spread, and the point size
                // is 0.01 for every instrument, unlike ForexConnect's live quotes and
                // per-instrument point sizes.
                rows.Add(new O2GOfferRow
                {
                    TableType = O2GTableType.Offers, OfferID = (i + 1).ToString(), Instrument = symbols[i], SubscriptionStatus = "T",
                    Bid = bar.Close, Ask = bar.Close, Volume = (int)Math.Min(bar.Volume, int.MaxValue), isVolumeValid = true,
                    Time = DateTime.SpecifyKind(bar.Date, DateTimeKind.Local).ToUniversalTime(), PointSize = 0.01, ContractMultiplier = 1
                });
            }
            return rows;
        }
    }

    public class O2GOrderRow : O2GRow
    {
        public string OrderID { get; internal set; }
        public string RequestID { get; internal set; }
        /// <summary>The CustomID the order was created with.</summary>
        public string RequestTXT { get; internal set; }
        public string AccountID { get; internal set; }
        internal string OfferID;
        internal string Type;
        internal int Amount;
        /// <summary>W waiting, F filled, C cancelled, R rejected.</summary>
        public string Status { get; internal set; }
        public int FilledAmount { get; internal set; }
        public double ExecutionRate { get; internal set; }
        public DateTime StatusTime { get; internal set; }

        internal O2GOrderRow Copy() => (O2GOrderRow)MemberwiseClone();
    }

    public class O2GTradeRow : O2GRow
    {
    }

    public class O2GTable
    {
        private readonly List<Tuple<O2GTableUpdateType, IO2GTableListener>> _listeners = new List<Tuple<O2GTableUpdateType, IO2GTableListener>>();

        public void subscribeUpdate(O2GTableUpdateType updateType, IO2GTableListener listener)
        {
            lock (_listeners) _listeners.Add(Tuple.Create(updateType, listener));
        }

        internal void Raise(O2GTableUpdateType updateType, string rowId, O2GRow row)
        {
            List<IO2GTableListener> listeners;
            lock (_listeners) listeners = _listeners.Where(l => l.Item1 == updateType).Select(l => l.Item2).ToList();
            foreach (var listener in listeners)
            {
                if (updateType == O2GTableUpdateType.Insert) listener.onAdded(rowId, row);
                else if (updateType == O2GTableUpdateType.Update) listener.onChanged(rowId, row);
                else listener.onDeleted(rowId, row);
            }
        }
    }

    public class O2GAccountsTable : O2GTable
    {
        internal readonly List<O2GAccountRow> Rows = new List<O2GAccountRow>();
        public int Count => Rows.Count;
        public O2GAccountRow getRow(int index) => Rows[index];
    }

    public class O2GOffersTable : O2GTable
    {
        internal List<O2GOfferRow> Rows = new List<O2GOfferRow>();
        public int Count => Rows.Count;
        public O2GOfferRow getRow(int index) => Rows[index];
    }

    public class O2GOrdersTable : O2GTable
    {
    }

    public class O2GTableManager
    {
        private readonly Dictionary<O2GTableType, O2GTable> _tables = new Dictionary<O2GTableType, O2GTable>();

        internal O2GTableManager(string accountId)
        {
            var accounts = new O2GAccountsTable();
            accounts.Rows.Add(new O2GAccountRow { TableType = O2GTableType.Accounts, AccountID = accountId, AccountKind = "32", MarginCallFlag = "N" });
            _tables[O2GTableType.Accounts] = accounts;
            _tables[O2GTableType.Offers] = new O2GOffersTable { Rows = O2GOfferRow.FromBarFiles() };
            _tables[O2GTableType.Orders] = new O2GOrdersTable();
        }

        public O2GTable getTable(O2GTableType type) => _tables[type];
    }

    public class O2GTradingSettingsProvider
    {
        /// <summary>One unit: the bar-file instruments trade in whole units.</summary>
        public int getBaseUnitSize(string instrument, O2GAccountRow account) => 1;
        /// <summary>
        /// Both entry distances are fixed at zero for every instrument, whereas ForexConnect gives
        /// the broker's minimum distance for entry orders.
        /// </summary>
        public int getCondDistEntryLimit(string instrument) => 0;
        public int getCondDistEntryStop(string instrument) => 0;
    }

    public class O2GLoginRules
    {
        public bool isTableLoadedByDefault(O2GTableType type) => type == O2GTableType.Offers;

        /// <summary>The offers table (the only one the stand-in refreshes).</summary>
        public O2GResponse getTableRefreshResponse(O2GTableType type)
        {
            // The type argument is ignored, so even a request to refresh accounts or orders gets
            // the offers, unlike ForexConnect, which answers with the table asked for.
            return new O2GResponse(O2GResponseType.GetOffers) { Offers = O2GOfferRow.FromBarFiles() };
        }

        public O2GTradingSettingsProvider getTradingSettingsProvider() => new O2GTradingSettingsProvider();
    }
}
