/*
 * Describes one instrument as Newtonsoft reads and writes it. Each property is bound to the JSON
 * key in its JsonProperty attribute, so renaming a C# property leaves the wire format unchanged,
 * while editing an attribute string changes it. The class holds only data and no logic.
 * Identifiers, classification, settlement, fixed-income and option fields all sit on one flat
 * type.
 */
using System;
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class Asset
    {
        [JsonProperty("AssetId")]
        public string AssetId { get; set; }

        [JsonProperty("Symbol")]
        public string Symbol { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        [JsonProperty("AssetType")]
        public string AssetType { get; set; }

        [JsonProperty("SubType")]
        public string SubType { get; set; }

        [JsonProperty("CalendarCode")]
        public string CalendarCode { get; set; }

        [JsonProperty("Country")]
        public string Country { get; set; }

        [JsonProperty("CountryCode")]
        public string CountryCode { get; set; }

        [JsonProperty("RoundType")]
        public string RoundType { get; set; }

        /// <summary>
        /// LotSize, like Nominal and ExpiryDate, is a non-nullable value type. A missing key leaves
        /// 0 or the default value, and an explicit JSON null makes Newtonsoft fail deserialization
        /// instead of yielding null.
        /// </summary>
        [JsonProperty("LotSize")]
        public long LotSize { get; set; }

        /// <summary>
        /// The C# names Cusip, Isin and MtmType differ in case from their keys CUSIP, ISIN and
        /// MTMType, and the attribute keeps the upper-case keys on the wire.
        /// </summary>
        [JsonProperty("CUSIP")]
        public string Cusip { get; set; }

        [JsonProperty("ISIN")]
        public string Isin { get; set; }

        [JsonProperty("Bloomberg")]
        public string Bloomberg { get; set; }

        [JsonProperty("Currency")]
        public string Currency { get; set; }

        [JsonProperty("Exchange")]
        public string Exchange { get; set; }

        [JsonProperty("Sector")]
        public string Sector { get; set; }

        [JsonProperty("Industry")]
        public string Industry { get; set; }

        [JsonProperty("AssetClass")]
        public string AssetClass { get; set; }

        [JsonProperty("SubAssetClass")]
        public string SubAssetClass { get; set; }

        [JsonProperty("SettlementDays")]
        public double? SettlementDays { get; set; }

        [JsonProperty("PriceFactor")]
        public double? PriceFactor { get; set; }

        [JsonProperty("RiskLevel")]
        public string RiskLevel { get; set; }

        [JsonProperty("FixedRate")]
        public string FixedRate { get; set; }

        /// <summary>
        /// MaturityDate and IssueDate stay raw strings with no parsing, unlike ExpiryDate, which
        /// Newtonsoft parses into a DateTime.
        /// </summary>
        [JsonProperty("MaturityDate")]
        public string MaturityDate { get; set; }

        [JsonProperty("IssueDate")]
        public string IssueDate { get; set; }

        [JsonProperty("Nominal")]
        public double Nominal { get; set; }

        [JsonProperty("CompoundingMethod")]
        public string CompoundingMethod { get; set; }

        [JsonProperty("DayCount")]
        public string DayCount { get; set; }

        [JsonProperty("MTMType")]
        public string MtmType { get; set; }

        [JsonProperty("OptionStyle")]
        public string OptionStyle { get; set; }

        [JsonProperty("ContractSize")]
        public double? ContractSize { get; set; }

        [JsonProperty("StrikePrice")]
        public double? StrikePrice { get; set; }

        [JsonProperty("ExpiryDate")]
        public DateTime ExpiryDate { get; set; }

        [JsonProperty("UnderlyingAsset")]
        public string UnderlyingAsset { get; set; }

        [JsonProperty("Price")]
        public double? Price { get; set; }
    }
}
