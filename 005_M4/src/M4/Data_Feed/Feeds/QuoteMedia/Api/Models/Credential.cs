/*
 * JSON body sent to request an enterprise token: a numeric wmId and a webservicePassword.
 */
using Newtonsoft.Json;

namespace M4.Data_Feed.Feeds.QuoteMedia.Api.Models
{
    public class Credential
    {
        [JsonProperty("wmId")]
        public long WmID { get; set; }

        [JsonProperty("webservicePassword")]
        public string WebServicePassword { get; set; }
    }
}
