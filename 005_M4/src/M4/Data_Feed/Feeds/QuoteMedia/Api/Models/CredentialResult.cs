/*
 * JSON reply to the token request, holding a result code and the token string.
 */
using Newtonsoft.Json;

namespace M4.Data_Feed.Feeds.QuoteMedia.Api.Models
{
    public class CredentialResult
    {
        [JsonProperty("code")]
        public Code Code { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
