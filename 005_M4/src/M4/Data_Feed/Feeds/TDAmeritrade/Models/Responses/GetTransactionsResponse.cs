namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// One transaction of an account; trades carry the id of the order that made them.
    /// </summary>
    public class GetTransactionsResponse
    {
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("orderId")]
        public string OrderId { get; set; }
        /// <summary>
        /// Date text, e.g. "2021-03-02"; its form sorts in date order.
        /// </summary>
        [JsonProperty("settlementDate")]
        public string SettlementDate { get; set; }

        public static List<GetTransactionsResponse> FromJson(string json) => JsonConvert.DeserializeObject<List<GetTransactionsResponse>>(json, Converter.Settings);
    }
}
