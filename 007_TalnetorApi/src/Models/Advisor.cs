/*
 * Data model for one advisor record, filled from JSON by Newtonsoft attributes: "AdvisorId" sets
 * Id, and the object-typed fields accept any JSON value, including null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Talnetor.Api.Models
{
    public class Advisor
    {
        [JsonProperty("AdvisorId")]
        public long Id { get; set; }

        [JsonProperty("Email")]
        public object Email { get; set; }

        [JsonProperty("Extension")]
        public object Extension { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Number")]
        public object Number { get; set; }
    }
}
