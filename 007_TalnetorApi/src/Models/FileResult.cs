/*
 * Binds an upload result from lower-case keys. Errors and Warnings stay null, not empty, when
 * their keys are absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class FileResult
    {
        [JsonProperty("errors")]
        public List<Error> Errors { get; set; }

        [JsonProperty("warnings")]
        public List<string> Warnings { get; set; }

        [JsonProperty("success")]
        public bool Success { get; set; }
    }
}
