// Stand-in for the data classes of the IB TWS API C# client (namespace IBApi): the fields that 005's
// InteractiveBrokerDataFeed, IBEWrapper, IBContractResolver, PositionInfo and TalnetorApi read and
// write. The classes that only appear in IBEWrapper's unused callback signatures are empty.
using System.Collections.Generic;

namespace IBApi
{
    /// <summary>
    /// Carries only a few of the real Contract's fields; option and future fields such as Strike,
    /// Right and LastTradeDateOrContractMonth are absent, as is PrimaryExch.
    /// </summary>
    public class Contract
    {
        public int ConId { get; set; }
        public string Symbol { get; set; }
        public string LocalSymbol { get; set; }
        public string SecType { get; set; }
        public string Currency { get; set; }
        public string Exchange { get; set; }
        public string Multiplier { get; set; }
    }

    public class ContractDetails
    {
        public Contract Contract { get; set; }
        public string LongName { get; set; }
        public double MinTick { get; set; }
        public string Cusip { get; set; }
        public List<TagValue> SecIdList { get; set; }
    }

    public class ContractDescription
    {
        public Contract Contract { get; set; }
    }

    public class TagValue
    {
        public string Tag { get; set; }
        public string Value { get; set; }
    }

    public class Order
    {
        public int OrderId { get; set; }
        public int ParentId { get; set; }
        public string Account { get; set; }
        public string Action { get; set; }
        public string OrderType { get; set; }
        public double TotalQuantity { get; set; }
        public double LmtPrice { get; set; }
        public double AuxPrice { get; set; }
        public string Tif { get; set; }
        public string GoodTillDate { get; set; }
        public string ActiveStartTime { get; set; }
        public bool OutsideRth { get; set; }
        public bool Transmit { get; set; } = true;
        public string OcaGroup { get; set; }
        public int OcaType { get; set; }
        public string FaGroup { get; set; }
        public string FaProfile { get; set; }
        public string FaMethod { get; set; }
        public string FaPercentage { get; set; }
    }

    public class OrderState
    {
        public string Status { get; set; }
        public string WarningText { get; set; }
        /// <summary>double.MaxValue means "not reported".</summary>
        public double Commission { get; set; } = double.MaxValue;
    }

    public class Execution
    {
        public int OrderId { get; set; }
        public string AcctNumber { get; set; }
        public double CumQty { get; set; }
        public double AvgPrice { get; set; }
        /// <summary>"yyyyMMdd  HH:mm:ss".</summary>
        public string Time { get; set; }
    }

    public class Bar
    {
        public Bar(string time, double open, double high, double low, double close, long volume)
        {
            Time = time; Open = open; High = high; Low = low; Close = close; Volume = volume;
        }

        /// <summary>"yyyyMMdd" for daily bars, "yyyyMMdd  HH:mm:ss" for others.</summary>
        public string Time { get; }
        public double Open { get; }
        public double High { get; }
        public double Low { get; }
        public double Close { get; }
        public long Volume { get; }
    }

    public class FamilyCode
    {
        public string AccountID { get; set; }
        public string FamilyCodeStr { get; set; }
    }

    /// <summary>The tick type numbers of tickPrice and tickSize.</summary>
    public static class TickType
    {
        public const int BID_SIZE = 0;
        public const int BID = 1;
        public const int ASK = 2;
        public const int ASK_SIZE = 3;
        public const int LAST = 4;
        public const int LAST_SIZE = 5;
        public const int DELAYED_BID = 66;
        public const int DELAYED_ASK = 67;
        public const int DELAYED_LAST = 68;
        public const int DELAYED_BID_SIZE = 69;
        public const int DELAYED_ASK_SIZE = 70;
        public const int DELAYED_LAST_SIZE = 71;
    }

    /// <summary>
    /// Empty here, while the real TickAttrib carries flags such as CanAutoExecute, PastLimit and
    /// PreOpen.
    /// </summary>
    public class TickAttrib { }
    public class TickAttribBidAsk { }
    public class TickAttribLast { }
    public class CommissionReport { }
    public class SoftDollarTier { }
    public class PriceIncrement { }
    public class HistoricalTick { }
    public class HistoricalTickBidAsk { }
    public class HistoricalTickLast { }
    public class DeltaNeutralContract { }
    public class DepthMktDataDescription { }
    public class NewsProvider { }
    public class HistogramEntry { }
}
