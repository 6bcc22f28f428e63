// Stand-in for Constants of Rithmic R|API+ (com.omnesys.rapi): the string codes of sides, order
// types, durations, entry types, line statuses, completion reasons and report types that 005's
// RithmicTradingBroker sends and TradingCallback compares.
namespace com.omnesys.rapi
{
    public static class Constants
    {
        public const string BUY_SELL_TYPE_BUY = "B";
        public const string BUY_SELL_TYPE_SELL = "S";

        public const string ORDER_TYPE_MARKET = "MKT";
        public const string ORDER_TYPE_LIMIT = "LMT";
        public const string ORDER_TYPE_STOP_MARKET = "STP MKT";
        public const string ORDER_TYPE_STOP_LIMIT = "STP LMT";
        public const string ORDER_TYPE_MKT_IF_TOUCHED = "MIT";

        public const string ORDER_DURATION_DAY = "DAY";
        public const string ORDER_DURATION_GTC = "GTC";
        public const string ORDER_DURATION_IOC = "IOC";
        public const string ORDER_DURATION_FOK = "FOK";

        public const string ORDER_ENTRY_TYPE_MANUAL = "Manual";
        public const string ORDER_ENTRY_TYPE_AUTO = "Auto";

        public const string BRACKET_TYPE_TARGET_AND_STOP = "TargetAndStop";
        public const string ORDER_OPERATION_TYPE_AFOCCA = "AFOCCA";
        public const string PRICE_ID_TRADE = "Trade";

        public const string TRADE_ROUTE_STATUS_UP = "UP";

        public const string LINE_STATUS_OPEN_PENDING = "open pending";
        public const string LINE_STATUS_OPEN = "open";
        public const string LINE_STATUS_ORDER_RECEIVED = "order received";
        public const string LINE_STATUS_ORDER_SENT_TO_EXCH = "order sent to exch";
        public const string LINE_STATUS_ORDER_RCVD_BY_EXCH_GWAY = "order rcvd by exch gway";
        public const string LINE_STATUS_PARTIAL = "partial";
        public const string LINE_STATUS_COMPLETE = "complete";
        public const string LINE_STATUS_TRIGGER_PENDING = "trigger pending";
        public const string LINE_STATUS_MODIFY_PENDING = "modify pending";
        public const string LINE_STATUS_MOD_TRIGGER_PENDING = "mod trigger pending";
        public const string LINE_STATUS_MODIFIED = "modified";
        public const string LINE_STATUS_MODIFY_RECEIVED = "modify received";
        public const string LINE_STATUS_MODIFY_SENT_TO_EXCH = "modify sent to exch";
        public const string LINE_STATUS_MODIFY_RCVD_BY_EXCH_GWAY = "modify rcvd by exch gway";
        public const string LINE_STATUS_MODIFY_FAILED = "modify failed";
        public const string LINE_STATUS_CANCEL_PENDING = "cancel pending";
        public const string LINE_STATUS_CANCEL_RECEIVED = "cancel received";
        public const string LINE_STATUS_CANCEL_SENT_TO_EXCH = "cancel sent to exch";
        public const string LINE_STATUS_CANCEL_RCVD_BY_EXCH_GWAY = "cancel rcvd by exch gway";
        public const string LINE_STATUS_CANCEL_FAILED = "cancel failed";

        public const string COMPLETION_REASON_FILL = "Fill";
        public const string COMPLETION_REASON_CANCEL = "Cancel";
        public const string COMPLETION_REASON_REJECT = "Reject";
        public const string COMPLETION_REASON_FAILURE = "Failure";

        public const string REPORT_TYPE_FAILURE = "failure";
    }
}
