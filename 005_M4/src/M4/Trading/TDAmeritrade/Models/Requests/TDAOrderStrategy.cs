/*
 * Data shapes for an order as JSON: the top-level order with its legs, instrument, cancel time,
 * and activity and execution records. JsonProperty maps each property to a camelCase key, while
 * option-like fields use the string-wrapped types, so a status that has been read can be converted
 * to the shared OrderStatus enum. Orders nest, because replacing orders and child strategies are
 * themselves TDAOrderStrategy lists, giving a tree.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class TDAOrderStrategy
    {
        [JsonProperty("session")]
        public TDASession Session { get; set; }
        [JsonProperty("duration")]
        public TDAOrderDuration Duration { get; set; }
        [JsonProperty("orderType")]
        public TDAOrderType OrderType { get; set; }
        /// <summary>
        /// CancelTime is an object with a date string and a short-format flag, not a plain
        /// timestamp.
        /// </summary>
        [JsonProperty("cancelTime")]
        public CancelTime CancelTime { get; set; }
        /// <summary>
        /// Typed like OrderStrategyType, so its value can also convert to AutomatedOrderType.
        /// </summary>
        [JsonProperty("complexOrderStrategyType")]
        public TDAOrderStrategyType ComplexOrderStrategyType { get; set; }
        /// <summary>
        /// Quantities are doubles; for a value type, a key missing from the JSON leaves 0 rather
        /// than null, so zero can't be told apart from absent.
        /// </summary>
        [JsonProperty("quantity")]
        public double Quantity { get; set; }
        [JsonProperty("filledQuantity")]
        public double FilledQuantity { get; set; }
        [JsonProperty("remainingQuantity")]
        public double RemainingQuantity { get; set; }
        [JsonProperty("requestedDestination")]
        public string RequestedDestination { get; set; }
        [JsonProperty("destinationLinkName")]
        public string DestinationLinkName { get; set; }
        [JsonProperty("releaseTime")]
        public string ReleaseTime { get; set; }
        /// <summary>
        /// StopPrice, StopPriceOffset, Price and ActivationPrice likewise stay 0 when absent.
        /// </summary>
        [JsonProperty("stopPrice")]
        public double StopPrice { get; set; }
        [JsonProperty("stopPriceLinkBasis")]
        public TDAPriceLinkBasis StopPriceLinkBasis { get; set; }
        [JsonProperty("stopPriceLinkType")]
        public TDAPriceLinkType StopPriceLinkType { get; set; }
        [JsonProperty("stopPriceOffset")]
        public double StopPriceOffset { get; set; }
        [JsonProperty("stopType")]
        public TDAStopType StopType { get; set; }
        [JsonProperty("priceLinkBasis")]
        public TDAPriceLinkBasis PriceLinkBasis { get; set; }
        [JsonProperty("priceLinkType")]
        public TDAPriceLinkType PriceLinkType { get; set; }
        [JsonProperty("price")]
        public double Price { get; set; }
        [JsonProperty("taxLotMethod")]
        public string TaxLotMethod { get; set; }
        [JsonProperty("orderLegCollection")]
        public List<OrderLegCollection> OrderLegCollection { get; set; }
        [JsonProperty("activationPrice")]
        public double ActivationPrice { get; set; }
        [JsonProperty("specialInstruction")]
        public string SpecialInstruction { get; set; }
        /// <summary>
        /// Through its conversion, OCO becomes AutomatedOrderType.OCO, TRIGGER becomes OSO, and
        /// anything else Standard.
        /// </summary>
        [JsonProperty("orderStrategyType")]
        public TDAOrderStrategyType OrderStrategyType { get; set; }
        [JsonProperty("orderId")]
        public long OrderId { get; set; }
        /// <summary>
        /// cancelable and editable are read into IsCancelable and IsEditable; both stay false when
        /// absent.
        /// </summary>
        [JsonProperty("cancelable")]
        public bool IsCancelable { get; set; }
        [JsonProperty("editable")]
        public bool IsEditable { get; set; }
        [JsonProperty("status")]
        public TDAOrderStatus Status { get; set; }
        /// <summary>
        /// Times stay as strings; nothing here parses them.
        /// </summary>
        [JsonProperty("enteredTime")]
        public string EnteredTime { get; set; }
        [JsonProperty("closeTime")]
        public string CloseTime { get; set; }
        [JsonProperty("tag")]
        public string Tag { get; set; }
        /// <summary>
        /// AccountId is a long here, while TDARequestItem.Account is a string.
        /// </summary>
        [JsonProperty("accountId")]
        public long AccountId { get; set; }
        /// <summary>
        /// These recursive lists stay null when their key is absent, so walking the tree needs null
        /// checks.
        /// </summary>
        [JsonProperty("replacingOrderCollection")]
        public List<TDAOrderStrategy> ReplacingOrderCollection { get; set; }
        [JsonProperty("childOrderStrategies")]
        public List<TDAOrderStrategy> ChildOrderStrategies { get; set; }
        [JsonProperty("statusDescription")]
        public string StatusDescription { get; set; }
        [JsonProperty("orderActivityCollection")]
        public List<OrderActivityCollection> OrderActivityCollection { get; set; }
    }

    /// <summary>
    /// Each activity carries its execution legs, with a quantity, price and time for each leg.
    /// </summary>
    public class OrderActivityCollection
    {
        [JsonProperty("activityType")]
        public string ActivityType { get; set; }
        [JsonProperty("executionType")]
        public string ExecutionType { get; set; }
        [JsonProperty("quantity")]
        public double Quantity { get; set; }
        [JsonProperty("orderRemainingQuantity")]
        public double OrderRemainingQuantity { get; set; }
        [JsonProperty("executionLegs")]
        public List<ExecutionLeg> ExecutionLegs { get; set; }
    }

    public class ExecutionLeg
    {
        [JsonProperty("legId")]
        public long LegId { get; set; }
        [JsonProperty("quantity")]
        public double Quantity { get; set; }
        [JsonProperty("mismarkedQuantity")]
        public double MismarkedQuantity { get; set; }
        [JsonProperty("price")]
        public double Price { get; set; }
        [JsonProperty("time")]
        public string Time { get; set; }
    }

    public class CancelTime
    {
        [JsonProperty("date")]
        public string Date { get; set; }
        [JsonProperty("shortFormat")]
        public bool IsShortFormat { get; set; }
    }

    /// <summary>
    /// Describes one leg; TDAOrderStrategy.OrderLegCollection holds a list of them.
    /// </summary>
    public class OrderLegCollection
    {
        [JsonProperty("orderLegType")]
        public TDAAssetType OrderLegType { get; set; }
        [JsonProperty("legId")]
        public long LegId { get; set; }
        [JsonProperty("instrument")]
        public TDAInstrument Instrument { get; set; }
        /// <summary>
        /// Instruction converts to OrderSide: buy variants give Buy, sell variants give Sell, and
        /// EXCHANGE throws.
        /// </summary>
        [JsonProperty("instruction")]
        public TDAInstruction Instruction { get; set; }
        [JsonProperty("positionEffect")]
        public string PositionEffect { get; set; }
        [JsonProperty("quantity")]
        public double Quantity { get; set; }
        [JsonProperty("quantityType")]
        public TDAQuantityType QuantityType { get; set; }
    }

    /// <summary>
    /// There are no JsonProperty attributes here, so Newtonsoft matches properties by their C#
    /// names, case-insensitively when reading; e.g. assetType fills AssetType.
    /// </summary>
    public class TDAInstrument
    {
        public TDAAssetType AssetType { get; set; }
        public string CUSIP { get; set; }
        public string Symbol { get; set; }
        public string Description { get; set; }
        public string MaturityDate { get; set; }
        public long VariableRate { get; set; }
        public long Factor { get; set; }
    }
}
