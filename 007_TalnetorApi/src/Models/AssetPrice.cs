/*
 * Holds one dated price for an asset, bound to JSON by key, and marked Serializable for
 * serializers that honour that attribute.
 */
using System;
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    [Serializable]
    public class AssetPrice
    {
        [JsonProperty("AssetId")]
        public string AssetId { get; set; }

        [JsonProperty("AssetType")]
        public string AssetType { get; set; }

        [JsonProperty("Symbol")]
        public string Symbol { get; set; }

        [JsonProperty("Date")]
        public DateTime? Date { get; set; }

        [JsonProperty("Price")]
        public double? Price { get; set; }

        [JsonProperty("AdjustedPrice")]
        public double? AdjustedPrice { get; set; }

        [JsonProperty("CustodianId")]
        public int? CustodianId { get; set; }

        /// <summary>
        /// Null values print as nothing, so a null Price gives "Price = ;". AssetType and
        /// CustodianId are left out, and Date is formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            return $"AssetId = {AssetId }; Symbol = {Symbol }; Date = {Date }; Price = {Price }; AdjustedPrice = {AdjustedPrice }";
        }
    }
}
