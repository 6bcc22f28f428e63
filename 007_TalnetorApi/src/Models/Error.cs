/*
 * Holds one entry of FileResult.Errors. ErrorType and CollectionIndex are long, so an absent key
 * reads as 0, which cannot be told apart from a real 0.
 */
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class Error
    {
        [JsonProperty("ErrorType")]
        public long ErrorType { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        [JsonProperty("Source")]
        public string Source { get; set; }

        [JsonProperty("Property")]
        public string Property { get; set; }

        [JsonProperty("CollectionIndex")]
        public long CollectionIndex { get; set; }
    }
}
