/*
 * Envelope for a streaming request: a JSON object whose requests array holds request items, each
 * naming a service, command, account, source and parameters. The constructor starts the list with
 * a single item, and FromJson reads a request back using the response models' shared serializer
 * settings.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class TDABaseWsRequest
    {
        [JsonProperty("requests")]
        public List<TDARequestItem> Requests { get; set; }

        public TDABaseWsRequest(TDARequestItem requestItem)
        {
            Requests = new List<TDARequestItem>();
            Requests.Add(requestItem);
        }

        public static TDABaseWsRequest FromJson(string json) => JsonConvert.DeserializeObject<TDABaseWsRequest>(json, Data_Feed.Feeds.TDAmeritrade.Models.Responses.Converter.Settings);
    }

    public class TDARequestItem
    {
        [JsonProperty("service")]
        public string Service { get; set; }
        /// <summary>
        /// requestid goes through ParseStringConverter from the response models rather than plain
        /// long handling.
        /// </summary>
        [JsonProperty("requestid")]
        [JsonConverter(typeof(Responses.ParseStringConverter))]
        public long RequestId { get; set; }
        [JsonProperty("command")]
        public string Command { get; set; }
        [JsonProperty("account")]
        public string Account { get; set; }
        [JsonProperty("source")]
        public string Source { get; set; }
        [JsonProperty("parameters")]
        public Parameters Parameters { get; set; }
    }
}
