// Stand-in for the responses and response readers of fxcore2 (FXCM ForexConnect) that 005's
// FXCMDataFeed reads: offers (quotes), trades updates and market data snapshots (history bars).
using System;
using System.Collections.Generic;

namespace fxcore2
{
    public class O2GResponse
    {
        internal O2GResponse(O2GResponseType type)
        {
            Type = type;
        }

        public O2GResponseType Type { get; }
        internal List<O2GOfferRow> Offers = new List<O2GOfferRow>();
        internal List<LocalBarFiles.Bar> Bars = new List<LocalBarFiles.Bar>();
    }

    public class O2GOffersTableResponseReader
    {
        private readonly List<O2GOfferRow> _rows;
        internal O2GOffersTableResponseReader(List<O2GOfferRow> rows) { _rows = rows; }
        public int Count => _rows.Count;
        public O2GOfferRow getRow(int index) => _rows[index];
    }

    public class O2GTablesUpdatesReader
    {
        public int Count => 0;
        public O2GTradeRow getTradeRow(int index) => throw new ArgumentOutOfRangeException(nameof(index));
    }

    public class O2GMarketDataSnapshotResponseReader
    {
        private readonly List<LocalBarFiles.Bar> _bars;
        internal O2GMarketDataSnapshotResponseReader(List<LocalBarFiles.Bar> bars) { _bars = bars; }
        public int Count => _bars.Count;
        /// <summary>UTC.</summary>
        public DateTime getDate(int index) => DateTime.SpecifyKind(_bars[index].Date, DateTimeKind.Local).ToUniversalTime();
        public double getBidOpen(int index) => _bars[index].Open;
        public double getBidHigh(int index) => _bars[index].High;
        public double getBidLow(int index) => _bars[index].Low;
        public double getBidClose(int index) => _bars[index].Close;
        public int getVolume(int index) => (int)Math.Min(_bars[index].Volume, int.MaxValue);
    }

    public class O2GResponseReaderFactory
    {
        public O2GOffersTableResponseReader createOffersTableReader(O2GResponse response) => new O2GOffersTableResponseReader(response.Offers);
        /// <summary>
        /// The response is ignored and the reader is always empty, so no trade update is ever read,
        /// unlike fxcore2, whose reader lists the updates the response carries.
        /// </summary>
        public O2GTablesUpdatesReader createTablesUpdatesReader(O2GResponse response) => new O2GTablesUpdatesReader();
        public O2GMarketDataSnapshotResponseReader createMarketDataSnapshotReader(O2GResponse response) => new O2GMarketDataSnapshotResponseReader(response.Bars);
    }
}
