/*
 * Reads lookup tables keyed under "combos". Each table is a list of rows whose cells are
 * Appropriateness values holding either a whole number or a string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class MetaData
    {
        [JsonProperty("combos")]
        public Combos Combos { get; set; }
    }

    public class Combos
    {
        /// <summary>
        /// Every combo uses List&lt;List&lt;Appropriateness&gt;&gt;, not only the Appropriateness
        /// key. The outer list holds the rows, and each inner list holds the cells of one row.
        /// </summary>
        [JsonProperty("Status")]
        public List<List<Appropriateness>> Status { get; set; }

        [JsonProperty("LimitType")]
        public List<List<Appropriateness>> LimitType { get; set; }

        [JsonProperty("TransmissionType")]
        public List<List<Appropriateness>> TransmissionType { get; set; }

        [JsonProperty("ServiceType")]
        public List<List<Appropriateness>> ServiceType { get; set; }

        [JsonProperty("Appropriateness")]
        public List<List<Appropriateness>> Appropriateness { get; set; }

        [JsonProperty("FeeMethod")]
        public List<List<Appropriateness>> FeeMethod { get; set; }

        [JsonProperty("AssetType")]
        public List<List<Appropriateness>> AssetType { get; set; }

        [JsonProperty("Type")]
        public List<List<Appropriateness>> Type { get; set; }

        [JsonProperty("BrokerId")]
        public List<List<Appropriateness>> BrokerId { get; set; }
    }

    /// <summary>
    /// A value built by either implicit operator sets exactly one field and leaves the other null.
    /// Readers test Integer.HasValue, or String against null, to find which kind of value it holds.
    /// </summary>
    public struct Appropriateness
    {
        public long? Integer;
        public string String;

        public static implicit operator Appropriateness(long Integer) => new Appropriateness { Integer = Integer };
        public static implicit operator Appropriateness(string String) => new Appropriateness { String = String };
    }
}
