using Newtonsoft.Json;

namespace GALNOTIA.Data_Feed.Feeds.QuoteMedia.Api.Models
{
    /// <summary>
    /// Token response body. Connect reads only Token.
    /// </summary>
    public class CredentialResult
    {
        [JsonProperty("code")]
        public Code Code { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
