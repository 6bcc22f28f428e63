/*
 * Names an asset type, a symbol and a date. Date is non-nullable, so an absent key reads as
 * DateTime.MinValue.
 */
using System;
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class MissingPrice
    {
        [JsonProperty("AssetType")]
        public string AssetType { get; set; }

        [JsonProperty("Symbol")]
        public string Symbol { get; set; }

        [JsonProperty("Date")]
        public DateTime Date { get; set; }
    }
}
