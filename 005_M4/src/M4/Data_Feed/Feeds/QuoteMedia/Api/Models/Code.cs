/*
 * JSON shape of a numeric code with its name, read from API responses.
 */
using Newtonsoft.Json;

namespace M4.Data_Feed.Feeds.QuoteMedia.Api.Models
{
    public class Code
    {
        [JsonProperty("value")]
        public int Value { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}
