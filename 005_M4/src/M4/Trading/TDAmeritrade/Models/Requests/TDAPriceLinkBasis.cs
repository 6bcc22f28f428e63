/*
 * Price-link bases as string-wrapped values, used by TDAOrderStrategy for both PriceLinkBasis and
 * StopPriceLinkBasis; they convert only from string, not to a shared enum, and equality compares
 * the text.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDAPriceLinkBasis : BaseTDAEnum
    {
        public TDAPriceLinkBasis(string value) : base(value)
        {

        }

        public static TDAPriceLinkBasis MANUAL= "MANUAL";
        public static TDAPriceLinkBasis BASE = "BASE";
        public static TDAPriceLinkBasis TRIGGER = "TRIGGER";
        public static TDAPriceLinkBasis LAST = "LAST";
        public static TDAPriceLinkBasis BID = "BID";
        public static TDAPriceLinkBasis ASK= "ASK";
        public static TDAPriceLinkBasis ASK_BID= "ASK_BID";
        public static TDAPriceLinkBasis MARK= "MARK";
        public static TDAPriceLinkBasis AVERAGE = "AVERAGE";

        /// <summary>
        /// Each conversion makes a new instance, including those for the static members.
        /// </summary>
        public static implicit operator TDAPriceLinkBasis(string value)
        {
            return new TDAPriceLinkBasis(value);
        }
    }
}
