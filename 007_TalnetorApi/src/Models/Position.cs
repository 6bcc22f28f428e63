/*
 * Maps one holding row from JSON by key. Every amount is a non-nullable double, so an absent
 * number reads as 0 and a JSON null fails deserialization. The type computes nothing: MarketValue,
 * LocalMarketValue and PercNav come from the payload as sent, and PercNav binds to the key
 * PercNAV.
 */
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class Position
    {
        [JsonProperty("AssetClassGroup")]
        public string AssetClassGroup { get; set; }

        [JsonProperty("Symbol")]
        public string Symbol { get; set; }

        [JsonProperty("SecurityDescription")]
        public string SecurityDescription { get; set; }

        [JsonProperty("Quantity")]
        public double Quantity { get; set; }

        [JsonProperty("CostBasis")]
        public double CostBasis { get; set; }

        [JsonProperty("MarketPrice")]
        public double MarketPrice { get; set; }

        [JsonProperty("CurrencySymbol")]
        public string CurrencySymbol { get; set; }

        [JsonProperty("LocalMarketValue")]
        public double LocalMarketValue { get; set; }

        [JsonProperty("MarketValue")]
        public double MarketValue { get; set; }

        [JsonProperty("PercNAV")]
        public double PercNav { get; set; }
    }
}
