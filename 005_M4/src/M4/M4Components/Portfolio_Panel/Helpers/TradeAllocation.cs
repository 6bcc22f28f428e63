/*
 * Plain data holders for trade allocations: TradeAllocation is a serializable header with ticket,
 * custodian, pricing and account-count fields, and AllocateFileRow is one row of an allocation
 * file with side, account, security, fill quantity and currency.
 */
using System;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    [Serializable]
    public class TradeAllocation
    {
        public Int32 TradeAllocationId { get; set; }
        public Int32 TicketID { get; set; }
        public String RIC { get; set; }
        public String TradeSide { get; set; }
        public String TradeType { get; set; }
        public String OrderType { get; set; }
        public Int32 Custodian_ID { get; set; }
        public String Custodian_Name { get; set; }
        public String Interface { get; set; }

        public String AllocationType { get; set; }
        public decimal AllocationPrice { get; set; }
        public string AllocationFileSelect { get; set; }
        public int NumberOfAccounts { get; set; }
    }
    /// <summary>
    /// FillQty is a decimal, so fractional fills are kept as given; there is no constructor, so
    /// every property starts null or zero.
    /// </summary>
    public class AllocateFileRow
    {
        public string BuySell { get; set; }
        public string Acct { get; set; }
        public string CusipSecurity { get; set; }
        public decimal FillQty { get; set; }
        public string Curr { get; set; }
    }



}
