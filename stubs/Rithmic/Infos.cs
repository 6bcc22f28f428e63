// Stand-in for the callback data classes of Rithmic R|API+ (com.omnesys.rapi): the fields that
// 005's TradingCallback reads from quotes, bars, alerts, exchange and instrument lists, accounts,
// trade routes, PnL, order lines and order reports. The classes that only appear in TradingCallback's
// overrides that just return are empty.
using System.Collections.Generic;

namespace com.omnesys.rapi
{
    public enum AlertType { ConnectionOpened, ConnectionClosed, ConnectionBroken, ForcedLogout, LoginComplete, LoginFailed, QuietHeartbeat }

    public class AlertInfo
    {
        public AlertType AlertType { get; internal set; }
    }

    public class RmsInfo
    {
        public string Currency { get; internal set; }
    }

    public class AccountInfo
    {
        public string AccountId { get; internal set; }
        public RmsInfo RmsInfo { get; internal set; }
    }

    public class AskInfo
    {
        public string Symbol { get; internal set; }
        public double Price { get; internal set; }
        public int Size { get; internal set; }
        /// <summary>Seconds since 1970-01-01 UTC.</summary>
        public int Ssboe { get; internal set; }
    }

    public class BidInfo
    {
        public string Symbol { get; internal set; }
        public double Price { get; internal set; }
        public int Size { get; internal set; }
        /// <summary>Seconds since 1970-01-01 UTC.</summary>
        public int Ssboe { get; internal set; }
    }

    public class BarInfo
    {
        public object Context { get; internal set; }
        /// <summary>Bar start, seconds since 1970-01-01 UTC.</summary>
        public int StartSsboe { get; internal set; }
        /// <summary>"yyyyMMdd" trade date of daily bars; empty here, the start time is exact.</summary>
        public string SpecifiedDate { get; internal set; }
        public double OpenPrice { get; internal set; }
        public double HighPrice { get; internal set; }
        public double LowPrice { get; internal set; }
        public double ClosePrice { get; internal set; }
        public long Volume { get; internal set; }
    }

    public class BarReplayInfo
    {
        public object Context { get; internal set; }
        /// <summary>0 when the replay succeeded; see OMErrors.OMgetErrorDesc otherwise.</summary>
        public int RpCode { get; internal set; }
    }

    public class ExchangeListInfo
    {
        public List<string> Exchanges { get; internal set; } = new List<string>();
    }

    public class RefDataInfo
    {
        public string Symbol { get; internal set; }
    }

    public class InstrumentSearchInfo
    {
        public string Exchange { get; internal set; }
        public List<RefDataInfo> Instruments { get; internal set; } = new List<RefDataInfo>();
    }

    public class AccountListInfo
    {
        public List<AccountInfo> Accounts { get; internal set; } = new List<AccountInfo>();
    }

    public class AccountUpdateInfo
    {
        public AccountInfo Account { get; internal set; }
    }

    public class TradeRouteInfo
    {
        public string Exchange { get; internal set; }
        public string TradeRoute { get; internal set; }
        public string Status { get; internal set; }
    }

    public class TradeRouteListInfo
    {
        public List<TradeRouteInfo> TradeRoutes { get; internal set; } = new List<TradeRouteInfo>();
    }

    /// <summary>A PnL value and whether it is set.</summary>
    public class PnlValue
    {
        public bool Use { get; internal set; }
        public double Value { get; internal set; }

        internal static PnlValue Of(double value) => new PnlValue { Use = true, Value = value };
    }

    /// <summary>PnL of a position (Symbol set) or of the account (Symbol null).</summary>
    public class PnlInfo
    {
        public AccountInfo Account { get; internal set; }
        public string Symbol { get; internal set; }
        public PnlValue Position { get; internal set; } = new PnlValue();
        public PnlValue AvgOpenFillPrice { get; internal set; } = new PnlValue();
        public PnlValue OpenPnl { get; internal set; } = new PnlValue();
        public PnlValue AvailableBuyingPower { get; internal set; } = new PnlValue();
        public PnlValue AccountBalance { get; internal set; } = new PnlValue();
    }

    public class PnlReplayInfo
    {
        public List<PnlInfo> PnlInfoList { get; internal set; } = new List<PnlInfo>();
    }

    /// <summary>The state of an order.</summary>
    public class LineInfo
    {
        public AccountInfo Account { get; internal set; }
        public object Context { get; internal set; }
        public string OrderNum { get; internal set; }
        public string OriginalOrderNum { get; internal set; }
        public string Symbol { get; internal set; }
        public string BuySellType { get; internal set; }
        public string OrderType { get; internal set; }
        public string OrderDuration { get; internal set; }
        public int QuantityToFill { get; internal set; }
        public int Filled { get; internal set; }
        /// <summary>NaN when not set, as the other prices.</summary>
        public double PriceToFill { get; internal set; } = double.NaN;
        public double TriggerPrice { get; internal set; } = double.NaN;
        public double AvgFillPrice { get; internal set; } = double.NaN;
        public string Status { get; internal set; }
        public string CompletionReason { get; internal set; }

        internal LineInfo Copy() => (LineInfo)MemberwiseClone();
    }

    public class OrderReplayInfo
    {
        public List<LineInfo> Orders { get; internal set; } = new List<LineInfo>();
    }

    public class OrderReport
    {
        public AccountInfo Account { get; internal set; }
        public object Context { get; internal set; }
        public string OrderNum { get; internal set; }
        public string OriginalOrderNum { get; internal set; }
        public string Symbol { get; internal set; }
        public string BuySellType { get; internal set; }
        public string OrderType { get; internal set; }
        public string OrderDuration { get; internal set; }
        public string Status { get; internal set; }
        public string ReportType { get; internal set; }
        public string Text { get; internal set; }
        public int FillSize { get; internal set; }
        public double AvgFillPrice { get; internal set; } = double.NaN;
        /// <summary>"yyyyMMdd".</summary>
        public string TradeDate { get; internal set; }
        /// <summary>Seconds since 1970-01-01 UTC.</summary>
        public int Ssboe { get; internal set; }
    }

    public class OrderFillReport : OrderReport { }
    public class OrderBustReport : OrderReport { }
    public class OrderCancelReport : OrderReport { }
    public class OrderFailureReport : OrderReport { }
    public class OrderModifyReport : OrderReport { public int NewSize { get; internal set; } }
    public class OrderNotCancelledReport : OrderReport { }
    public class OrderNotModifiedReport : OrderReport { }
    public class OrderRejectReport : OrderReport { }
    public class OrderStatusReport : OrderReport { }
    public class OrderTradeCorrectReport : OrderReport { }
    public class OrderTriggerPulledReport : OrderReport { }
    public class OrderTriggerReport : OrderReport { }

    public class ExecutionReplayInfo
    {
        public List<OrderFillReport> Executions { get; internal set; } = new List<OrderFillReport>();
    }

    /// <summary>
    /// These classes have no members in this stub, so an override that receives one can read
    /// nothing from it; the R|API+ classes of the same names carry the data of their callbacks.
    /// </summary>
    public class TradeInfo { }
    public class QuoteInfo { }
    public class QuoteReport { }
    public class QuoteReplayInfo { }
    public class TradeVolumeInfo { }
    public class TradeReplayInfo { }
    public class OrderBookInfo { }
    public class ClosePriceInfo { }
    public class ClosingIndicatorInfo { }
    public class EndQuoteInfo { }
    public class HighPriceInfo { }
    public class LowPriceInfo { }
    public class OpenPriceInfo { }
    public class OpeningIndicatorInfo { }
    public class OpenInterestInfo { }
    public class SettlementPriceInfo { }
    public class MarketModeInfo { }
    public class PriceIncrInfo { }
    public class OptionListInfo { }
    public class BinaryContractListInfo { }
    public class EquityOptionStrategyListInfo { }
    public class StrategyInfo { }
    public class StrategyListInfo { }
    public class OrderHistoryDatesInfo { }
    public class SingleOrderReplayInfo { }
    public class PasswordChangeInfo { }
    public class ProductRmsListInfo { }
    public class SodReport { }
}
