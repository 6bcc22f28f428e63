/*
 * JSON models of a price history answer: the symbol, its candles and an Empty flag. Each candle
 * holds open, high, low and close, a volume kept as a double, and its time.
 */
namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// Candles of a price history request, oldest first.
    /// </summary>
    public class GetPriceHistoryResponse
    {
        /// <summary>
        /// No default list is set here, unlike the positions list, so an answer without a "candles"
        /// field leaves this null.
        /// </summary>
        [JsonProperty("candles")]
        public List<Candle> Candles { get; set; }
        [JsonProperty("symbol")]
        public string Symbol { get; set; }
        [JsonProperty("empty")]
        public bool Empty { get; set; }
    }

    public class Candle
    {
        [JsonProperty("open")]
        public double Open { get; set; }
        [JsonProperty("high")]
        public double High { get; set; }
        [JsonProperty("low")]
        public double Low { get; set; }
        [JsonProperty("close")]
        public double Close { get; set; }
        [JsonProperty("volume")]
        public double Volume { get; set; }
        /// <summary>
        /// Unix milliseconds.
        /// </summary>
        [JsonProperty("datetime")]
        public long Datetime { get; set; }
    }
}
