using Newtonsoft.Json;
using Talnetor.Api.Enums;
using System;

namespace Talnetor.Api.Models
{
    /// <summary>
    /// Marked Serializable so instances can also go through binary or runtime serialization, not
    /// only JSON.
    /// </summary>
    [Serializable]
    public class Transaction
    {
        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        [JsonProperty("TransactionId")]
        public string TransactionId { get; set; }

        /// <summary>
        /// Id of the account
        /// </summary>
        [JsonProperty("InvestorId")]
        public string InvestorId { get; set; }

        /// <summary>
        /// Code of the account
        /// </summary>
        [JsonProperty("InvestorAccount")]
        public string InvestorAccount { get; set; }

        /// <summary>
        /// Currency of the asset
        /// </summary>
        [JsonProperty("Currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Symbol of the asset
        /// </summary>
        [JsonProperty("Symbol")]
        public string Symbol { get; set; }

        /// <summary>
        /// FX rate at the transaction date
        /// </summary>
        [JsonProperty("FXRate")]
        public double? FXRate { get; set; }

        /// <summary>
        /// Transaction date
        /// </summary>
        [JsonProperty("TransactionDate")]
        public DateTime? TransactionDate { get; set; }

        /// <summary>
        /// Settlement Date
        /// </summary>
        [JsonProperty("SettlementDate")]
        public DateTime? SettlementDate { get; set; }

        /// <summary>
        /// OriginalTradeDate
        /// </summary>
        [JsonProperty("OriginalTradeDate")]
        public DateTime? OriginalTradeDate { get; set; }

        /// <summary>
        /// Commission
        /// </summary>
        [JsonProperty("Commission")]
        public double? Commission { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        [JsonProperty("Quantity")]
        public double? Quantity { get; set; }

        /// <summary>
        /// Price
        /// </summary>
        [JsonProperty("Price")]
        public double? Price { get; set; }

        /// <summary>
        /// Amount
        /// </summary>
        [JsonProperty("Amount")]
        public double? Amount { get; set; }

        /// <summary>
        /// OtherFees
        /// </summary>
        [JsonProperty("OtherFees")]
        public double? OtherFees { get; set; }

        /// <summary>
        /// CostBasis
        /// </summary>
        [JsonProperty("CostBasis")]
        public double? CostBasis { get; set; }

        /// <summary>
        /// NetTradePrice
        /// </summary>
        [JsonProperty("NetTradePrice")]
        public double? NetTradePrice { get; set; }

        /// <summary>
        /// AccruedInterest
        /// </summary>
        [JsonProperty("AccruedInterest")]
        public double? AccruedInterest { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// TransactionType
        /// </summary>
        [JsonProperty("TransactionType")]
        public string TransactionType { get; set; }

        /// <summary>
        /// InstrumentType
        /// </summary>
        [JsonProperty("InstrumentType")]
        public string InstrumentType { get; set; }

        /// <summary>
        /// Broker
        /// </summary>
        [JsonProperty("Broker")]
        public string Broker { get; set; }

        /// <summary>
        /// Exchange
        /// </summary>
        [JsonProperty("Exchange")]
        public string Exchange { get; set; }

        /// <summary>
        /// Note
        /// </summary>
        [JsonProperty("Note")]
        public string Note { get; set; }

        /// <summary>
        /// FromPrincipal
        /// </summary>
        [JsonProperty("FromPrincipal")]
        public double? FromPrincipal { get; set; }

        /// <summary>
        /// ToPrincipal
        /// </summary>
        [JsonProperty("ToPrincipal")]
        public double? ToPrincipal { get; set; }

        /// <summary>
        /// Code of the other account if it is a transfer transaction
        /// </summary>
        [JsonProperty("ToInvestorAccount")]
        public string ToInvestorAccount { get; set; }

        /// <summary>
        /// For transfers: if set as True to have also FX transaction
        /// </summary>
        [JsonProperty("GenerateFXTrade")]
        public string GenerateFXTrade { get; set; }

        /// <summary>
        /// Builds a one-line text dump of the transaction; null strings and null nullable values
        /// print as empty text.
        /// </summary>
        public override string ToString()
        {
            // GenerateFXTrade is not included in this output, so two transactions differing only
            // in that field print the same.
            return 
                "TransactionId: " + TransactionId +
                ", InvestorId: " + InvestorId +
                ", InvestorAccount: " + InvestorAccount +
                ", Currency: " + Currency +
                ", Symbol: " + Symbol +
                ", FXRate: " + FXRate.ToString() +
                ", TransactionDate: " + TransactionDate.ToString() +
                ", SettlementDate: " + SettlementDate.ToString() +
                ", OriginalTradeDate: " + OriginalTradeDate.ToString() +
                ", Commission: " + Commission.ToString() +
                ", Quantity: " + Quantity.ToString() +
                ", Price: " + Price.ToString() +
                ", Amount: " + Amount.ToString() +
                ", OtherFees: " + OtherFees.ToString() +
                ", CostBasis: " + CostBasis.ToString() +
                ", NetTradePrice: " + NetTradePrice.ToString() +
                ", AccruedInterest: " + AccruedInterest.ToString() +
                ", Description: " + Description +
                ", TransactionType: " + TransactionType +
                ", InstrumentType: " + InstrumentType +
                ", Broker: " + Broker +
                ", Exchange: " + Exchange +
                ", Note: " + Note +
                ", FromPrincipal: " + FromPrincipal.ToString() +
                ", ToPrincipal: " + ToPrincipal.ToString() +
                ", ToInvestorAccount: " + ToInvestorAccount
                ;
        }

    }
}
