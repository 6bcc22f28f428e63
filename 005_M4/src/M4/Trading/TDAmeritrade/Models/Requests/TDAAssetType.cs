/*
 * Asset types as string-wrapped values; the static members are built through the implicit string
 * conversion, and any other string also converts, giving a value that equals none of them.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    public class TDAAssetType : BaseTDAEnum
    {
        public TDAAssetType(string value) : base(value)
        {

        }
        public static TDAAssetType FOREX = "FOREX";
        public static TDAAssetType EQUITY = "EQUITY";
        public static TDAAssetType OPTION = "OPTION";
        public static TDAAssetType INDEX = "INDEX";
        public static TDAAssetType MUTUAL_FUND = "MUTUAL_FUND";
        public static TDAAssetType CASH_EQUIVALENT = "CASH_EQUIVALENT";
        public static TDAAssetType FIXED_INCOME = "FIXED_INCOME";
        public static TDAAssetType CURRENCY = "CURRENCY";

        /// <summary>
        /// Builds a new instance on each call, so matching relies on value equality, not reference.
        /// </summary>
        public static implicit operator TDAAssetType(string value)
        {
            return new TDAAssetType(value);
        }
    }
}
