using System.Globalization;

namespace M4
{
    /// <summary>
    /// Number formats of the grids.
    /// </summary>
    public static class Format
    {
        private static readonly CultureInfo UsCulture = CultureInfo.GetCultureInfo("en-US");

        /// <summary>
        /// The value with the given number of decimals and thousands grouped as in US amounts,
        /// e.g. 1234.5 with 2 decimals gives "1,234.50".
        /// </summary>
        public static string ToUsCurrency(double value, int decimals)
        {
            return value.ToString("N" + decimals, UsCulture);
        }
    }
}
