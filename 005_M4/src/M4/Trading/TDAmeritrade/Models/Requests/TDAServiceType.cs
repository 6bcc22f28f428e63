/*
 * Streaming service names as string-wrapped values; ToString yields the raw name, such as
 * LEVELONE_FOREX for Lvl1AndForex, and any other string converts implicitly.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDAServiceType : BaseTDAEnum
    {
        public TDAServiceType(string value) : base(value)
        {

        }

        public static TDAServiceType Lvl1AndForex = "LEVELONE_FOREX";
        public static TDAServiceType QUOTE = "QUOTE";
        public static TDAServiceType OPTION = "OPTION";
        public static TDAServiceType ACCT_ACTIVITY = "ACCT_ACTIVITY";

        public static implicit operator TDAServiceType(string value)
        {
            return new TDAServiceType(value);
        }
    }
}
