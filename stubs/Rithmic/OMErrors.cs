// Stand-in for OMErrors of Rithmic R|API+ (com.omnesys.omne.om): the text of a request's result
// code, which 005's TradingCallback shows when a bar replay fails.
namespace com.omnesys.omne.om
{
    public static class OMErrors
    {
        internal const int NoData = 7;
        internal const int BadSymbol = 8;

        public static string OMgetErrorDesc(int code)
        {
            switch (code)
            {
                case 0: return "ok";
                case NoData: return "no data";
                case BadSymbol: return "symbol not found";
                default: return "error " + code;
            }
        }
    }
}
