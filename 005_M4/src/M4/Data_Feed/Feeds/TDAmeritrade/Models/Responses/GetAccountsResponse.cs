/*
 * JSON models of one account entry: its type, id, current balances and positions, each position
 * pointing at its instrument. Nested objects fill the classes below, and numbers missing from the
 * JSON stay 0.
 */
namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses
{
    using M4.Trading.TDAmeritrade.Models.Requests;
    using M4.Trading.TDAmeritrade.Models.Responses;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// One entry of the accounts list, asked for with its positions and orders.
    /// </summary>
    public class GetAccountsResponse
    {
        [JsonProperty("securitiesAccount")]
        public SecuritiesAccount SecuritiesAccount { get; set; }
    }

    public class SecuritiesAccount
    {
        /// <summary>
        /// E.g. "CASH" or "MARGIN".
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }
        /// <summary>
        /// Read through ParseStringConverter instead of the serializer's default number reading,
        /// into a long.
        /// </summary>
        [JsonProperty("accountId")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long AccountId { get; set; }
        /// <summary>
        /// Starts as an empty list, so an account sent without a "positions" field gives an empty
        /// list rather than null.
        /// </summary>
        [JsonProperty("positions")]
        public List<TDAPosition> Positions { get; set; } = new List<TDAPosition>();
        [JsonProperty("currentBalances")]
        public CurrentBalances CurrentBalances { get; set; }
    }

    public class CurrentBalances
    {
        [JsonProperty("cashBalance")]
        public double CashBalance { get; set; }
        [JsonProperty("cashAvailableForTrading")]
        public double CashAvailableForTrading { get; set; }
        [JsonProperty("liquidationValue")]
        public double LiquidationValue { get; set; }
    }

    public class TDAPosition
    {
        /// <summary>
        /// Long and short holdings arrive as two separate fields rather than one signed quantity,
        /// so code that needs the net amount must combine them.
        /// </summary>
        [JsonProperty("shortQuantity")]
        public double ShortQuantity { get; set; }
        [JsonProperty("averagePrice")]
        public double AveragePrice { get; set; }
        [JsonProperty("currentDayProfitLoss")]
        public double CurrentDayProfitLoss { get; set; }
        [JsonProperty("longQuantity")]
        public double LongQuantity { get; set; }
        [JsonProperty("instrument")]
        public TDAInstrument Instrument { get; set; }
    }
}
