// Stand-in for the request parameter classes of Rithmic R|API+ (com.omnesys.rapi) that 005's
// RithmicTradingBroker and RithmicHistoryRequest fill: engine parameters, orders (market, limit,
// stop, stop limit), order changes, bracket tiers, bar replays and instrument searches.
using System;

namespace com.omnesys.rapi
{
    public class REngineParams
    {
        public AdmCallbacks AdmCallbacks { get; set; }
        public string AdmCnnctPt { get; set; }
        public string AppName { get; set; }
        public string AppVersion { get; set; }
        public string CertFile { get; set; }
        /// <summary>The domain servers, "host:port" entries separated by '~'.</summary>
        public string DmnSrvrAddr { get; set; }
        public string DomainName { get; set; }
        public string LicSrvrAddr { get; set; }
        public string LocBrokAddr { get; set; }
        public string LoggerAddr { get; set; }
        public string LogFilePath { get; set; }
    }

    /// <summary>
    /// This stub defines only the Prints and Best flags, while the R|API+ SubscriptionFlags enum
    /// has more, so code that asks for any other flag does not compile against this stub.
    /// </summary>
    [Flags]
    public enum SubscriptionFlags { Prints = 1, Best = 2 }

    public enum BarType { TickBar, MinuteBar, DailyBar, WeeklyBar }

    public enum SearchField { LocalCode }

    public enum SearchOperator { LikeMatch }

    public class SearchTerm
    {
        public SearchField Field { get; set; }
        public SearchOperator Operator { get; set; }
        public string Term { get; set; }
        public bool CaseSensitive { get; set; }
    }

    public class ReplayBarParams
    {
        public string Symbol { get; set; }
        public string Exchange { get; set; }
        public BarType Type { get; set; }
        public int SpecifiedTicks { get; set; }
        public int SpecifiedMinutes { get; set; }
        /// <summary>Seconds since 1970-01-01 UTC.</summary>
        public long StartSsboe { get; set; }
        public long EndSsboe { get; set; }
        public object Context { get; set; }
    }

    public class BracketExitTier
    {
        public int Qty { get; set; }
    }

    /// <summary>An order; built from one of the typed order parameter classes.</summary>
    public class OrderParams
    {
        public OrderParams()
        {
        }

        public OrderParams(OrderParams other)
        {
            Account = other.Account; BuySellType = other.BuySellType; Context = other.Context; Duration = other.Duration;
            EntryType = other.EntryType; Exchange = other.Exchange; Qty = other.Qty; Symbol = other.Symbol; Tag = other.Tag;
            TradeRoute = other.TradeRoute; UserMsg = other.UserMsg; UserTag = other.UserTag; OrderType = other.OrderType;
            Price = other.Price; TriggerPrice = other.TriggerPrice;
        }

        public AccountInfo Account { get; set; }
        public string BuySellType { get; set; }
        public object Context { get; set; }
        public string Duration { get; set; }
        public string EntryType { get; set; }
        public string Exchange { get; set; }
        public string Symbol { get; set; }
        public int Qty { get; set; }
        public string Tag { get; set; }
        public string TradeRoute { get; set; }
        public string UserMsg { get; set; }
        public string UserTag { get; set; }
        public string OrderType { get; set; }
        public double Price { get; set; } = double.NaN;
        public double TriggerPrice { get; set; } = double.NaN;
    }

    public class MarketOrderParams : OrderParams
    {
        public MarketOrderParams() { OrderType = Constants.ORDER_TYPE_MARKET; }
    }

    public class LimitOrderParams : OrderParams
    {
        public LimitOrderParams() { OrderType = Constants.ORDER_TYPE_LIMIT; }
    }

    public class StopMarketOrderParams : OrderParams
    {
        public StopMarketOrderParams() { OrderType = Constants.ORDER_TYPE_STOP_MARKET; }
    }

    public class StopLimitOrderParams : OrderParams
    {
        public StopLimitOrderParams() { OrderType = Constants.ORDER_TYPE_STOP_LIMIT; }
    }

    /// <summary>A change of a working order (OrderNum); built directly or from a typed change class.</summary>
    public class ModifyOrderParams
    {
        public ModifyOrderParams()
        {
        }

        public ModifyOrderParams(ModifyOrderParams other)
        {
            Account = other.Account; Context = other.Context; EntryType = other.EntryType; Duration = other.Duration;
            OrderNum = other.OrderNum; OrderType = other.OrderType; Qty = other.Qty; Symbol = other.Symbol; Exchange = other.Exchange;
            Price = other.Price; TriggerPrice = other.TriggerPrice;
        }

        public AccountInfo Account { get; set; }
        public object Context { get; set; }
        public string EntryType { get; set; }
        public string Duration { get; set; }
        public string OrderNum { get; set; }
        public string OrderType { get; set; }
        public int Qty { get; set; }
        public string Symbol { get; set; }
        public string Exchange { get; set; }
        public double Price { get; set; } = double.NaN;
        public double TriggerPrice { get; set; } = double.NaN;
    }

    public class ModifyLimitOrderParams : ModifyOrderParams
    {
        public ModifyLimitOrderParams() { OrderType = Constants.ORDER_TYPE_LIMIT; }
    }

    public class ModifyStopMarketOrderParams : ModifyOrderParams
    {
        public ModifyStopMarketOrderParams() { OrderType = Constants.ORDER_TYPE_STOP_MARKET; }
    }

    public class ModifyStopLimitOrderParams : ModifyOrderParams
    {
        public ModifyStopLimitOrderParams() { OrderType = Constants.ORDER_TYPE_STOP_LIMIT; }
    }
}
