/*
 * Holds the optional parameters of a streaming request; with NullValueHandling.Ignore, a property
 * left null is left out of the serialized JSON, so only the set ones are sent.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    using Newtonsoft.Json;

    public class Parameters
    {
        [JsonProperty("keys", NullValueHandling = NullValueHandling.Ignore)]
        public string Keys { get; set; }
        [JsonProperty("fields", NullValueHandling = NullValueHandling.Ignore)]
        public string Fields { get; set; }
        /// <summary>
        /// Serialized under the singular key credential, though the property name is plural.
        /// </summary>
        [JsonProperty("credential", NullValueHandling = NullValueHandling.Ignore)]
        public string Credentials { get; set; }
        [JsonProperty("token", NullValueHandling = NullValueHandling.Ignore)]
        public string Token { get; set; }
        [JsonProperty("version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }
        [JsonProperty("symbol", NullValueHandling = NullValueHandling.Ignore)]
        public string Symbol { get; set; }
    }
}
