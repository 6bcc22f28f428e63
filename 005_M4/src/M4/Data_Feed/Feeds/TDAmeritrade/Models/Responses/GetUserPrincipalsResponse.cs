namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses
{
    using M4.Trading.TDAmeritrade.Models.Responses;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// The user's accounts and what the streamer login needs: the streamer host and token, and the
    /// keys of the account activity subscription.
    /// </summary>
    public class GetUserPrincipalsResponse
    {
        [JsonProperty("streamerInfo")]
        public StreamerInfo StreamerInfo { get; set; }
        [JsonProperty("streamerSubscriptionKeys")]
        public StreamerSubscriptionKeys StreamerSubscriptionKeys { get; set; }
        [JsonProperty("accounts")]
        public List<Account> Accounts { get; set; }
    }

    public class StreamerInfo
    {
        /// <summary>
        /// Host (and port) of the streaming socket, without scheme or path.
        /// </summary>
        [JsonProperty("streamerSocketUrl")]
        public string StreamerSocketUrl { get; set; }
        [JsonProperty("token")]
        public string Token { get; set; }
        /// <summary>
        /// Kept as text, e.g. "2021-03-01T10:00:00+0000"; the login sends it as Unix milliseconds.
        /// </summary>
        [JsonProperty("tokenTimestamp")]
        public string TokenTimestamp { get; set; }
        [JsonProperty("userGroup")]
        public string UserGroup { get; set; }
        [JsonProperty("accessLevel")]
        public string AccessLevel { get; set; }
        [JsonProperty("acl")]
        public string Acl { get; set; }
        [JsonProperty("appId")]
        public string AppId { get; set; }
    }

    public class StreamerSubscriptionKeys
    {
        [JsonProperty("keys")]
        public List<Key> Keys { get; set; }
    }

    public class Key
    {
        [JsonProperty("key")]
        public string KeyKey { get; set; }
    }

    public class Account
    {
        [JsonProperty("accountId")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long AccountId { get; set; }
        [JsonProperty("displayName")]
        public string DisplayName { get; set; }
        [JsonProperty("accountCdDomainId")]
        public string AccountCdDomainId { get; set; }
        [JsonProperty("company")]
        public string Company { get; set; }
        [JsonProperty("segment")]
        public string Segment { get; set; }
    }
}
