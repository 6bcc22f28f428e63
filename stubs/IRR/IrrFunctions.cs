// Stand-in for the native IRR_DLL library (irr, xirr): the same functions in managed code.
// Newton's method from the guess; at most max_iter steps, stopping once a step is below tol.
// A zero derivative gives NaN.
using System;

namespace IRR_DLL
{
    public static class IrrFunctions
    {
        /// <summary>Rate per period at which the cash flows (one per period) sum to zero.</summary>
        public static double irr(double[] cashflows, int cashflowCount, double guess, int max_iter, double tol)
        {
            var periods = new double[cashflowCount];
            for (int i = 0; i < cashflowCount; i++)
                periods[i] = i;
            return Solve(cashflows, periods, cashflowCount, guess, max_iter, tol);
        }

        /// <summary>Annual rate at which the cash flows, dated in days, sum to zero.</summary>
        public static double xirr(double[] cashflows, int cashflowCount, double[] dateOffsets, int dateCount, double guess, int max_iter, double tol)
        {
            int count = Math.Min(cashflowCount, dateCount);
            var years = new double[count];
            for (int i = 0; i < count; i++)
                years[i] = (dateOffsets[i] - dateOffsets[0]) / 365.0;
            return Solve(cashflows, years, count, guess, max_iter, tol);
        }

        private static double Solve(double[] cashflows, double[] times, int count, double guess, int maxIter, double tol)
        {
            double rate = guess;
            for (int iter = 0; iter < maxIter; iter++)
            {
                double value = 0, derivative = 0;
                for (int i = 0; i < count; i++)
                {
                    double discount = Math.Pow(1 + rate, times[i]);
                    value += cashflows[i] / discount;
                    derivative -= times[i] * cashflows[i] / (discount * (1 + rate));
                }
                if (derivative == 0)
                    return double.NaN;
                double step = value / derivative;
                rate -= step;
                if (Math.Abs(step) < tol)
                    break;
            }
            return rate;
        }
    }
}
