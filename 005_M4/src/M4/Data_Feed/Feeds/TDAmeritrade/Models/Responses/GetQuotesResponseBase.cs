namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses
{
    using CommonObjects;
    using M4.Trading.TDAmeritrade.Models.Requests;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One entry of the quotes answer (an object keyed by symbol). It is read first as this type to
    /// learn the asset type, then as the type GetTypeByAsset names, whose fields differ.
    /// </summary>
    public class GetQuotesResponseBase
    {
        [JsonProperty("assetType")]
        public TDAAssetType AssetType { get; set; }
        [JsonProperty("symbol")]
        public string Symbol { get; set; }

        /// <summary>
        /// Forex quotes carry their prices in the "...InDouble" fields; all other assets in the
        /// plain ones.
        /// </summary>
        public Type GetTypeByAsset()
        {
            if (AssetType == TDAAssetType.FOREX)
                return typeof(GetForexQuotesResponse);

            return typeof(GetEquityQuotesResponse);
        }

        public virtual WrappedQuote ToWrappedQuote()
        {
            return new WrappedQuote(Symbol, 0, 0, DateTime.Now, null, null, null, null, new Dictionary<string, decimal>());
        }

        /// <summary>
        /// Quote times are Unix milliseconds; 0 (not sent) gives the current time.
        /// </summary>
        protected static DateTime ToLocalTime(long milliseconds)
        {
            return milliseconds == 0 ? DateTime.Now : milliseconds.FromUnixTime().ToLocalTime();
        }
    }

    public class GetEquityQuotesResponse : GetQuotesResponseBase
    {
        [JsonProperty("bidPrice")]
        public double BidPrice { get; set; }
        [JsonProperty("bidSize")]
        public int BidSize { get; set; }
        [JsonProperty("askPrice")]
        public double AskPrice { get; set; }
        [JsonProperty("askSize")]
        public int AskSize { get; set; }
        [JsonProperty("lastPrice")]
        public double LastPrice { get; set; }
        [JsonProperty("totalVolume")]
        public long TotalVolume { get; set; }
        [JsonProperty("quoteTimeInLong")]
        public long QuoteTimeInLong { get; set; }

        public override WrappedQuote ToWrappedQuote()
        {
            return new WrappedQuote(Symbol, LastPrice, (int)TotalVolume, ToLocalTime(QuoteTimeInLong), AskPrice, AskSize, BidPrice, BidSize, new Dictionary<string, decimal>());
        }
    }

    public class GetForexQuotesResponse : GetQuotesResponseBase
    {
        [JsonProperty("bidPriceInDouble")]
        public double BidPriceInDouble { get; set; }
        [JsonProperty("bidSize")]
        public int BidSize { get; set; }
        [JsonProperty("askPriceInDouble")]
        public double AskPriceInDouble { get; set; }
        [JsonProperty("askSize")]
        public int AskSize { get; set; }
        [JsonProperty("lastPriceInDouble")]
        public double LastPriceInDouble { get; set; }
        [JsonProperty("totalVolume")]
        public long TotalVolume { get; set; }
        [JsonProperty("quoteTimeInLong")]
        public long QuoteTimeInLong { get; set; }

        public override WrappedQuote ToWrappedQuote()
        {
            return new WrappedQuote(Symbol, LastPriceInDouble, (int)TotalVolume, ToLocalTime(QuoteTimeInLong), AskPriceInDouble, AskSize, BidPriceInDouble, BidSize, new Dictionary<string, decimal>());
        }
    }
}
