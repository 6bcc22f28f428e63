// Stand-in for Quote, Session and Sessions of the ddfplus (Barchart) client library: the fields that
// 005's BarChartDataFeed and BarChartAdditionalFields read from a streamed quote.
using System;
using System.Collections.Generic;

namespace ddfplus
{
    public enum Sessions { Combined }

    public class Session
    {
        public float Last { get; internal set; }
        public uint Volume { get; internal set; }
        public int OpenInterest { get; internal set; }
        public double Change { get; internal set; }
        public double Open1 { get; internal set; }
        public double Open2 { get; internal set; }
        public double Close1 { get; internal set; }
        public double Close2 { get; internal set; }
        public double LastSize { get; internal set; }
        public double Previous { get; internal set; }
    }

    public class Quote
    {
        public string Symbol { get; internal set; }
        /// <summary>Exchange time, unspecified kind.</summary>
        public DateTime Timestamp { get; internal set; }
        public double Bid { get; internal set; }
        public double BidSize { get; internal set; }
        public double Ask { get; internal set; }
        public double AskSize { get; internal set; }
        public Dictionary<Sessions, Session> Sessions { get; } = new Dictionary<Sessions, Session>();
    }
}
