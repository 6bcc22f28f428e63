/*
 * Binds a delete outcome to the lower-case keys errorMessage, success and data. Success defaults
 * to false when its key is absent.
 */
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class DeleteResult
    {
        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("data")]
        public string Data { get; set; }
    }
}
