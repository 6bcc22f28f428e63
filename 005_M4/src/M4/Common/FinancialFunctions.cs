/*
 * Exposes two static methods that forward their arguments unchanged to IRR_DLL.IrrFunctions and
 * return its result.
 */
using System.Runtime.InteropServices;

namespace M4.Common
{
    public class FinancialFunctions
    {
        #region IRR_DLL

        public static double irr([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] double[] cashflows, int cashflowCount, double guess, int max_iter, double tol)
            => IRR_DLL.IrrFunctions.irr(cashflows, cashflowCount, guess, max_iter, tol);

        /// <summary>
        /// dateOffsets pairs with dateCount as cashflows pairs with cashflowCount; SizeParamIndex
        /// names the parameter that holds each array's length.
        /// </summary>
        public static double xirr([MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] double[] cashflows, int cashflowCount, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] double[] dateOffsets, int dateCount, double guess, int max_iter, double tol)
            => IRR_DLL.IrrFunctions.xirr(cashflows, cashflowCount, dateOffsets, dateCount, guess, max_iter, tol);

        #endregion IRR_DLL

    }
}
