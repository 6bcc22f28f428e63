using Newtonsoft.Json;
using System.Linq;

namespace Talnetor.Api.Models
{
    /// <summary>
    /// Plain data model filled from the service's JSON; each property maps to the field named in
    /// its JsonProperty attribute, so renaming a property does not change the wire name.
    /// </summary>
    public class PositionPortfolioHoldings
    {
        /// <summary>
        /// This represents the position at the current date, not by investor account 
        /// </summary>
        [JsonProperty("InvestorCode")]
        public string InvestorCode { get; set; }

        /// <summary>
        /// Holdings are reported per investor account, so the same investor code can appear on
        /// several rows.
        /// </summary>
        [JsonProperty("InvestorName")]
        public string InvestorName { get; set; }

        [JsonProperty("InvestorAccountDescription")]
        public string InvestorAccountDescription { get; set; }

        [JsonProperty("InvestorAccountCode")]
        public string InvestorAccountCode { get; set; }

        [JsonProperty("CurrencySymbol")]
        public string CurrencySymbol { get; set; }

        [JsonProperty("CustodianName")]
        public string CustodianName { get; set; }

        [JsonProperty("Symbol")]
        public string Symbol { get; set; }

        /// <summary>
        /// Current number shares 
        /// </summary>
        [JsonProperty("Quantity")]
        public double Quantity { get; set; }

        /// <summary>
        /// This is in the currency of the ivestment account, if you need the market value in the asset's currency, you have to multpli the Results.MarketValue the Results.CurrentFX 
        /// </summary>
        [JsonProperty("MarketValue")]
        public double MarketValue { get; set; }

        /// <summary>
        /// NET cost price, including brokerage fees, 
        /// NetCostPrice multiply by Quantity represent the remaining cost bases from the portfolio. 
        /// </summary>
        [JsonProperty("NetCostPrice")]
        public double NetCostPrice { get; set; }

    }
}
