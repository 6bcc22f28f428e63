/*
 * Stop types as string-wrapped values for TDAOrderStrategy.StopType; equality is by text only, so
 * TDAStopType.BID also equals TDAPriceLinkBasis.BID through the base comparison.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDAStopType: BaseTDAEnum
    {
        public TDAStopType(string value) : base(value)
        {

        }

        public static TDAStopType STANDARD = "STANDARD";
        public static TDAStopType BID = "BID";
        public static TDAStopType ASK = "ASK";
        public static TDAStopType LAST = "LAST";
        public static TDAStopType MARK = "MARK";

        public static implicit operator TDAStopType(string value)
        {
            return new TDAStopType(value);
        }
    }
}
