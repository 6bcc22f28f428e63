namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses
{
    using Newtonsoft.Json;

    /// <summary>
    /// Body of a failed request, e.g. {"error": "Not Found"}.
    /// </summary>
    public class ErrorResponse
    {
        [JsonProperty("error")]
        public string Error { get; set; }
    }
}
