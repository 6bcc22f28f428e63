namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Requests
{
    using Newtonsoft.Json;

    /// <summary>
    /// Form fields of a token request: an authorization code grant after the browser login, or a
    /// refresh token grant later on.
    /// </summary>
    public class AuthenticationRequest
    {
        [JsonProperty("grant_type")]
        public string GrantType { get; set; }
        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
        [JsonProperty("access_type")]
        public string AccessType { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("client_id")]
        public string ClientId { get; set; }
        [JsonProperty("redirect_uri")]
        public string RedirectUri { get; set; }
    }
}
