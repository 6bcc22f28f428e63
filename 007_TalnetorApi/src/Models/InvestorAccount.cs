/*
 * Maps one investor account from JSON by key, linking it to an investor through InvestorId.
 * Per-asset-class settings are carried as separate flat properties rather than a collection. Cost
 * methods and cash accounts are plain strings, so their allowed values are not checked here. Every
 * int and bool is non-nullable, so an absent key reads as 0 or false.
 */
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    public class InvestorAccount
    {
        /// <summary>
        /// InvestorId and InvestorAccountId are int, while Investor.Id is long. An id above
        /// int.MaxValue (2147483647) in the payload fails deserialization here.
        /// </summary>
        [JsonProperty("InvestorId")]
        public int InvestorId { get; set; }

        [JsonProperty("InvestorAccountId")]
        public int InvestorAccountId { get; set; }

        [JsonProperty("IsPrimary")]
        public bool IsPrimary { get; set; }

        [JsonProperty("Code")]
        public string Code { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        [JsonProperty("Institution")]
        public string Institution { get; set; }

        [JsonProperty("Country")]
        public string Country { get; set; }

        [JsonProperty("Currency")]
        public string Currency { get; set; }

        [JsonProperty("AccountType")]
        public string AccountType { get; set; }

        [JsonProperty("CashAssetClass")]
        public string CashAssetClass { get; set; }

        [JsonProperty("CashSubAssetClass")]
        public string CashSubAssetClass { get; set; }

        /// <summary>
        /// Cost methods come one per asset group, six in all. Adding a group means adding a
        /// property and its key, as the cash-account set below also requires.
        /// </summary>
        [JsonProperty("CostMethodEquities")]
        public string CostMethodEquities { get; set; }

        [JsonProperty("CostMethodFutures")]
        public string CostMethodFutures { get; set; }

        [JsonProperty("CostMethodFunds")]
        public string CostMethodFunds { get; set; }

        [JsonProperty("CostMethodFIncome")]
        public string CostMethodFIncome { get; set; }

        [JsonProperty("CostMethodOptions")]
        public string CostMethodOptions { get; set; }

        [JsonProperty("CostMethodUserAssets")]
        public string CostMethodUserAssets { get; set; }

        [JsonProperty("IsCashAutoAdjusted")]
        public bool IsCashAutoAdjusted { get; set; }

        /// <summary>
        /// InvertPosition flags cover only four groups, with none for funds or user assets, so
        /// those two groups have no such setting in this type.
        /// </summary>
        [JsonProperty("InvertPositionEquities")]
        public bool InvertPositionEquities { get; set; }

        [JsonProperty("InvertPositionFutures")]
        public bool InvertPositionFutures { get; set; }

        [JsonProperty("InvertPositionFIncome")]
        public bool InvertPositionFIncome { get; set; }

        [JsonProperty("InvertPositionOptions")]
        public bool InvertPositionOptions { get; set; }

        [JsonProperty("EquitiesCashAccount")]
        public string EquitiesCashAccount { get; set; }

        [JsonProperty("FIncomeCashAccount")]
        public string FIncomeCashAccount { get; set; }

        [JsonProperty("FundsCashAccount")]
        public string FundsCashAccount { get; set; }

        [JsonProperty("FuturesCashAccount")]
        public string FuturesCashAccount { get; set; }

        [JsonProperty("OptionsCashAccount")]
        public string OptionsCashAccount { get; set; }

        [JsonProperty("UserAssetsCashAccount")]
        public string UserAssetsCashAccount { get; set; }
    }

}
