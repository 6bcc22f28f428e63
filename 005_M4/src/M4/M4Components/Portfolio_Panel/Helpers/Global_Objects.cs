/*
 * Defines three serializable data holders with no behavior: a trading interface tied to a
 * custodian by id, a custodian record with fee and broker fields, and a trade record carrying both
 * ids and names for custodian, trader and interface. Nothing here validates or links the objects,
 * so callers fill and read them directly.
 */
using System;

namespace M4.M4Components.Portfolio_Panel.Helpers
{

	#region TradingInterface

	[Serializable]
	public class TradingInterface
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public int CustodianId { get; set;}

    }

    #endregion TradingInterface

    #region Custodians

    /// <summary>
    /// Unlike the other two classes, this one exposes public fields instead of properties, so
    /// tooling that reflects only over properties will not see them.
    /// </summary>
    [Serializable]
	public class Custodians
	{
		public int Id;
		public int DisplayOrder;
		public string Code;
		public string Name;
		public string Website;
		public byte IsBroker;
		public decimal CustodyFee_Reg;
		public decimal CustodyFee_NonReg;
	}
    #endregion Custodians

    #region Trade
    /// <summary>
    /// Each id sits beside a name stored separately, and nothing here keeps the pair in sync.
    /// </summary>
    [Serializable]
    public class Trade
    {
        public int TradeId { get; set; }

        public int TicketId { get; set; }

        public int Custodian_ID { get; set; }

        public string Custodian_Name { get; set; }

        public int Trader_ID { get; set; }

        public string Trader_Name { get; set; }

        public int TradingInterface_ID { get; set; }

        public string TradingInterface_Name { get; set; }

        public string TradeSide { get; set; }

        public decimal Quantity { get; set; }

        public string Instrument_RIC { get; set; }

        public string Instrument_Name { get; set; }

        public string Currency_Code { get; set; }

        public string ISIN { get; set; }

        public string NSIN { get; set; }

        public string CUSIP { get; set; }

        public string Broker_Property { get; set; }

        public string Broker_Ticket_ID { get; set; }

        /// <summary>
        /// Unset dates stay DateTime.MinValue.
        /// </summary>
        public DateTime Date_Entered { get; set; }

        public DateTime Date_Traded { get; set; }

        public string Order_Type { get; set; }

        public string OrderFlag { get; set; }

        /// <summary>
        /// Unset decimals stay zero, so a missing price cannot be told apart from a price of zero.
        /// </summary>
        public decimal LimitPrice { get; set; }

        public decimal StopLimitPrice { get; set; }

        public decimal PercentageFill { get; set; }

        public decimal FillPrice { get; set; }

        public decimal TicketCost { get; set; }

        public decimal FilledSize { get; set; }
    }
    #endregion Trade
}
