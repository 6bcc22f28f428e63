namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses
{
    using CommonObjects;
    using M4.Trading.TDAmeritrade.Models.Requests;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One item of a streamed quote update. Fields are named by number and each service numbers
    /// them its own way; an update carries only the fields that changed, so missing prices are null.
    /// </summary>
    public class WsQuotesResponse
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        /// <summary>
        /// The field numbers a SUB request of the service asks for (the ones its type reads).
        /// </summary>
        public static string GetRequestQuoteFields(string service)
        {
            if (service == TDAServiceType.Lvl1AndForex)
                return "0,1,2,3,4,5,6,8";

            if (service == TDAServiceType.OPTION)
                return "0,2,3,4,8,20,21";

            return "0,1,2,3,4,5,8";
        }

        public static Type GetTypeByService(string service)
        {
            if (service == TDAServiceType.Lvl1AndForex)
                return typeof(WsForexQuotesResponse);

            if (service == TDAServiceType.OPTION)
                return typeof(WsOptionQuotesResponse);

            if (service == TDAServiceType.QUOTE)
                return typeof(WsEquityQuotesResponse);

            return typeof(WsQuotesResponse);
        }

        /// <summary>
        /// Timestamp is UnixStart when the update carries no time; the caller then uses the
        /// message time.
        /// </summary>
        public virtual WrappedQuote ToWrappedQuote()
        {
            return new WrappedQuote(Key, 0, 0, DateTimeExt.UnixStart, null, null, null, null, new Dictionary<string, decimal>());
        }
    }

    /// <summary>
    /// QUOTE service: 1 bid, 2 ask, 3 last, 4 bid size, 5 ask size, 8 total volume.
    /// </summary>
    public class WsEquityQuotesResponse : WsQuotesResponse
    {
        [JsonProperty("1")]
        public double? BidPrice { get; set; }
        [JsonProperty("2")]
        public double? AskPrice { get; set; }
        [JsonProperty("3")]
        public double? LastPrice { get; set; }
        [JsonProperty("4")]
        public int? BidSize { get; set; }
        [JsonProperty("5")]
        public int? AskSize { get; set; }
        [JsonProperty("8")]
        public long? TotalVolume { get; set; }

        public override WrappedQuote ToWrappedQuote()
        {
            return new WrappedQuote(Key, LastPrice ?? 0, (int)(TotalVolume ?? 0), DateTimeExt.UnixStart, AskPrice, AskSize, BidPrice, BidSize, new Dictionary<string, decimal>());
        }
    }

    /// <summary>
    /// LEVELONE_FOREX service: 1 bid, 2 ask, 3 last, 4 bid size, 5 ask size, 6 total volume,
    /// 8 quote time (Unix milliseconds).
    /// </summary>
    public class WsForexQuotesResponse : WsQuotesResponse
    {
        [JsonProperty("1")]
        public double? BidPrice { get; set; }
        [JsonProperty("2")]
        public double? AskPrice { get; set; }
        [JsonProperty("3")]
        public double? LastPrice { get; set; }
        [JsonProperty("4")]
        public int? BidSize { get; set; }
        [JsonProperty("5")]
        public int? AskSize { get; set; }
        [JsonProperty("6")]
        public long? TotalVolume { get; set; }
        [JsonProperty("8")]
        public long? QuoteTime { get; set; }

        public override WrappedQuote ToWrappedQuote()
        {
            var timestamp = QuoteTime.HasValue ? QuoteTime.Value.FromUnixTime().ToLocalTime() : DateTimeExt.UnixStart;
            return new WrappedQuote(Key, LastPrice ?? 0, (int)(TotalVolume ?? 0), timestamp, AskPrice, AskSize, BidPrice, BidSize, new Dictionary<string, decimal>());
        }
    }

    /// <summary>
    /// OPTION service: 2 bid, 3 ask, 4 last, 8 total volume, 20 bid size, 21 ask size.
    /// </summary>
    public class WsOptionQuotesResponse : WsQuotesResponse
    {
        [JsonProperty("2")]
        public double? BidPrice { get; set; }
        [JsonProperty("3")]
        public double? AskPrice { get; set; }
        [JsonProperty("4")]
        public double? LastPrice { get; set; }
        [JsonProperty("8")]
        public long? TotalVolume { get; set; }
        [JsonProperty("20")]
        public int? BidSize { get; set; }
        [JsonProperty("21")]
        public int? AskSize { get; set; }

        public override WrappedQuote ToWrappedQuote()
        {
            return new WrappedQuote(Key, LastPrice ?? 0, (int)(TotalVolume ?? 0), DateTimeExt.UnixStart, AskPrice, AskSize, BidPrice, BidSize, new Dictionary<string, decimal>());
        }
    }
}
