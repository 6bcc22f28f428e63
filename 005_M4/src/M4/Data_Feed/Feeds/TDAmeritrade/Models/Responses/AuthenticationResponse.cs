namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses
{
    using Newtonsoft.Json;

    /// <summary>
    /// Answer of the token endpoint. Expiries are in seconds; a refresh token grant may leave the
    /// refresh token and its expiry out.
    /// </summary>
    public class AuthenticationResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
        [JsonProperty("token_type")]
        public string TokenType { get; set; }
        [JsonProperty("expires_in")]
        public long ExpiresIn { get; set; }
        [JsonProperty("refresh_token_expires_in")]
        public long RefreshTokenExpiresIn { get; set; }
    }
}
