/*
 * Carries one order as a flat set of JSON-bound properties, nearly all nullable, so a key the
 * payload omits or sets to null stays null instead of turning into 0. Identifiers such as AssetId,
 * ExchangeId and InvestorId are int? here, while Asset holds AssetId as a string, so mapping
 * between the two types needs a conversion. Dates travel as unparsed strings, and amounts use
 * decimal rather than the double used in Asset and Position.
 */
using System;
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class AssetOrder
    {
        [JsonProperty("AssetOrderId")]
        public int? AssetOrderId { get; set; }

        [JsonProperty("TradeDate")]
        public string TradeDate { get; set; }

        [JsonProperty("AssetId")]
        public int? AssetId { get; set; }

        [JsonProperty("AssetType")]
        public int? AssetType { get; set; }

        [JsonProperty("Symbol")]
        public string Symbol { get; set; }

        [JsonProperty("ExchangeId")]
        public int? ExchangeId { get; set; }

        [JsonProperty("BrokerId")]
        public int? BrokerId { get; set; }

        [JsonProperty("InvestorId")]
        public int? InvestorId { get; set; }

        [JsonProperty("InvestorAccountId")]
        public int? InvestorAccountId { get; set; }

        [JsonProperty("CurrencyId")]
        public int? CurrencyId { get; set; }

        [JsonProperty("Source")]
        public int? Source { get; set; }

        [JsonProperty("InternalSource")]
        public int? InternalSource { get; set; }

        [JsonProperty("InterfaceCode")]
        public string InterfaceCode { get; set; }

        /// <summary>
        /// TradeFxRate and the two gain properties below keep the upper-case keys TradeFXRate,
        /// RealizedGL and FxRealizedGL through their attributes.
        /// </summary>
        [JsonProperty("TradeFXRate")]
        public decimal? TradeFxRate { get; set; }

        [JsonProperty("Type")]
        public int? Type { get; set; }

        [JsonProperty("SettlementDate")]
        public string SettlementDate { get; set; }

        /// <summary>
        /// Quantity, FilledQuantity, Price and the amounts are decimal?, so they keep exact decimal
        /// digits from the JSON number. Nothing here derives NetAmount from Amount, Commission and
        /// OtherFees, so each one arrives or is set on its own.
        /// </summary>
        [JsonProperty("Quantity")]
        public decimal? Quantity { get; set; }

        [JsonProperty("FilledQuantity")]
        public decimal? FilledQuantity { get; set; }

        [JsonProperty("Price")]
        public decimal? Price { get; set; }

        [JsonProperty("Amount")]
        public decimal? Amount { get; set; }

        [JsonProperty("Commission")]
        public decimal? Commission { get; set; }

        [JsonProperty("OtherFees")]
        public decimal? OtherFees { get; set; }

        [JsonProperty("NetAmount")]
        public decimal? NetAmount { get; set; }

        /// <summary>
        /// FeeMethod and ClosedTradeId are decimal? rather than int?, so a fractional JSON number
        /// deserializes into them without error.
        /// </summary>
        [JsonProperty("FeeMethod")]
        public decimal? FeeMethod { get; set; }

        [JsonProperty("CostBasis")]
        public decimal? CostBasis { get; set; }

        [JsonProperty("ClosedTradeId")]
        public decimal? ClosedTradeId { get; set; }

        [JsonProperty("RealizedGL")]
        public decimal? RealizedGl { get; set; }

        [JsonProperty("FxRealizedGL")]
        public decimal? FxRealizedGl { get; set; }

        [JsonProperty("CostMethod")]
        public int? CostMethod { get; set; }

        /// <summary>
        /// IsDrip is the only non-nullable property here. A missing key leaves false, and a JSON
        /// null fails deserialization.
        /// </summary>
        [JsonProperty("IsDRIP")]
        public bool IsDrip { get; set; }

        [JsonProperty("Status")]
        public int? Status { get; set; }

        [JsonProperty("RecordDate")]
        public string RecordDate { get; set; }

        [JsonProperty("LimitType")]
        public int? LimitType { get; set; }

        [JsonProperty("TransmissionType")]
        public int? TransmissionType { get; set; }

        [JsonProperty("ServiceType")]
        public int? ServiceType { get; set; }

        [JsonProperty("InterfaceSequence")]
        public int? InterfaceSequence { get; set; }

        [JsonProperty("ExpireDate")]
        public string ExpireDate { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }

        [JsonProperty("Dimension1")]
        public int? Dimension1 { get; set; }

        [JsonProperty("Dimension2")]
        public int? Dimension2 { get; set; }

        [JsonProperty("Dimension3")]
        public int? Dimension3 { get; set; }

        [JsonProperty("Dimension4")]
        public int? Dimension4 { get; set; }
    }
}
