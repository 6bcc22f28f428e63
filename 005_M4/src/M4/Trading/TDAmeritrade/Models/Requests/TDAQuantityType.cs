/*
 * Leg quantity kinds as string-wrapped values, read into OrderLegCollection.QuantityType; any
 * string converts implicitly and compares by its text.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDAQuantityType : BaseTDAEnum
    {
        public TDAQuantityType(string value) : base(value)
        {

        }

        public static TDAQuantityType ALL_SHARES = "ALL_SHARES";
        public static TDAQuantityType DOLLARS = "DOLLARS";
        public static TDAQuantityType SHARES = "SHARES";

        public static implicit operator TDAQuantityType(string value)
        {
            return new TDAQuantityType(value);
        }
    }
}
