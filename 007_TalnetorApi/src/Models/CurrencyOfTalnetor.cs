/*
 * Maps one currency row from JSON by key. CurrencyId and Order are non-nullable, so a missing key
 * leaves 0.
 */
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class CurrencyOfTalnetor
    {
        [JsonProperty("CurrencyId")]
        public int CurrencyId { get; set; }

        [JsonProperty("Symbol")]
        public string Symbol { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        [JsonProperty("Order")]
        public int Order { get; set; }
    }
}
