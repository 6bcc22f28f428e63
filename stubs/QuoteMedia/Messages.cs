// Stand-in for the message classes of the QuoteMedia streamer client
// (QuoteMedia.Streamer.Message.Control and .Marketdata) that 005's QuoteMediaApi reads: the response
// to a subscription and the market data messages (quotes; trades and price data are only printed).
namespace QuoteMedia.Streamer.Message.Control
{
    public class ResponseMessage
    {
        public int Code { get; internal set; }
    }
}

namespace QuoteMedia.Streamer.Message.Marketdata
{
    public enum MarketdataType { QUOTE, TRADE }

    public abstract class MarketdataMessage
    {
        public string Symbol { get; internal set; }
        /// <summary>Seconds since 1970-01-01 UTC.</summary>
        public long? Timestamp { get; internal set; }
    }

    public class Quote : MarketdataMessage
    {
        public double? BidPrice { get; internal set; }
        public long? BidSize { get; internal set; }
        public double? AskPrice { get; internal set; }
        public long? AskSize { get; internal set; }
    }

    public class Trade : MarketdataMessage
    {
        public double? Price { get; internal set; }
        public long? Size { get; internal set; }

        public override string ToString() => $"{Symbol} {Size} @ {Price}";
    }

    public class PriceData : MarketdataMessage
    {
    }
}
