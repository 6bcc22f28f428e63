/*
 * Counts the decimal places of a decimal and maps that count to a pip fraction.
 */
namespace M4
{
    public static class NumberHelper
    {
        public static int GetDecimals(this decimal n)
        {
            return GetDecimals(n, 0);
        }
        /// <summary>
        /// Multiplies by 10 until no fraction remains. 1.2345 takes four steps and gives 4;
        /// trailing zeros, as in 1.50, are not counted.
        /// </summary>
        static int GetDecimals(decimal n, int decimalsCount)
        {
            return n % 1 == 0 ? decimalsCount : GetDecimals(n * 10, decimalsCount + 1);
        }

        /// <summary>
        /// 0 to 2, 4 and 6 give 2; 3 and 5 give 1; 7 gives 3; 8 and above give the count minus 4,
        /// so 9 gives 5.
        /// </summary>
        public static int GetPipFraction(int decimalsCount)
        {
            if (decimalsCount <= 2 || decimalsCount == 4 || decimalsCount == 6)
                return 2;
            if (decimalsCount == 3 || decimalsCount == 5)
                return 1;
            if (decimalsCount==7)
                return 3;
            return decimalsCount - 4;
        }
    }
}
