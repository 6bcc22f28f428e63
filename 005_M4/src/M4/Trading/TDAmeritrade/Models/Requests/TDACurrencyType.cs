/*
 * Currency codes as string-wrapped values; any string converts implicitly, and equality is by the
 * code text, so a freshly converted "USD" equals USD.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDACurrencyType: BaseTDAEnum
    {
        public TDACurrencyType(string value) : base(value)
        {

        }
        public static TDACurrencyType USD="USD";
        public static TDACurrencyType CAD = "CAD";
        public static TDACurrencyType EUR = "EUR";
        public static TDACurrencyType JPY = "JPY";

        public static implicit operator TDACurrencyType(string value)
        {
            return new TDACurrencyType(value);
        }
    }
}
