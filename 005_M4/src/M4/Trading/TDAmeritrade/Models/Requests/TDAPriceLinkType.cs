/*
 * Price-link types VALUE, PERCENT and TICK as string-wrapped values, used by TDAOrderStrategy for
 * PriceLinkType and StopPriceLinkType; any string converts implicitly.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDAPriceLinkType : BaseTDAEnum
    {
        public TDAPriceLinkType(string value) : base(value)
        {

        }

        public static TDAPriceLinkType VALUE = "VALUE";
        public static TDAPriceLinkType PERCENT= "PERCENT";
        public static TDAPriceLinkType TICK = "TICK";

        public static implicit operator TDAPriceLinkType(string value)
        {
            return new TDAPriceLinkType(value);
        }
    }
}
