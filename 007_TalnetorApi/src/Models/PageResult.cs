/*
 * Wraps one page of Results of type T, with paging counts read straight from the payload. Nothing
 * here checks that the counts match Results.Count.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class PageResult<T>
    {
        [JsonProperty("PageNumber")]
        public long PageNumber { get; set; }

        [JsonProperty("PageSize")]
        public long PageSize { get; set; }

        [JsonProperty("TotalNumberOfPages")]
        public long TotalNumberOfPages { get; set; }

        [JsonProperty("TotalNumberOfRecords")]
        public long TotalNumberOfRecords { get; set; }

        [JsonProperty("Results")]
        public List<T> Results { get; set; }
    }
}
