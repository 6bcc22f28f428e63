/*
 * Maps a JSON object of user session fields onto properties through Newtonsoft.Json. Each property
 * is bound to the lowercase key named in its JsonProperty attribute.
 */
using M4.Trading.Base;
using M4.Trading.Base.Helpers;
using Newtonsoft.Json;

namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDAUserCredentials
    {
        /// <summary>
        /// Needs a JSON integer within 64-bit range. A missing key leaves 0, and missing string
        /// keys leave null.
        /// </summary>
        [JsonProperty("userid")]
        public long UserId { get; set; }
        [JsonProperty("token")]
        public string Token { get; set; }
        [JsonProperty("company")]
        public string Company { get; set; }
        [JsonProperty("segment")]
        public string Segment { get; set; }
        [JsonProperty("cddomain")]
        public string Cddomain { get; set; }
        [JsonProperty("usergroup")]
        public string Usergroup { get; set; }
        [JsonProperty("accesslevel")]
        public string Accesslevel { get; set; }
        [JsonProperty("authorized")]
        public string Authorized { get; set; }
        /// <summary>
        /// Kept as raw text; no date parsing happens here.
        /// </summary>
        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }
        [JsonProperty("appid")]
        public string Appid { get; set; }
        [JsonProperty("acl")]
        public string Acl { get; set; }
    }
}
