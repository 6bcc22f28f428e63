using System.Collections.Generic;
using System.Linq;
using CommonObjects;

namespace M4
{
    /// <summary>
    /// Values of a loop system leg's default indicator (its risk level 2).
    /// </summary>
    public static class TasdkHelper
    {
        /// <summary>
        /// The indicator's last value over the bars, read on the price field. Without a default
        /// indicator (NoDefault) that is the price field of the last bar; 0 for no bars.
        /// </summary>
        public static double Indicator(TASDK.IndicatorType indicator, string symbol, string feedKey, List<BarData> bars, PriceField priceField)
        {
            if (bars == null || bars.Count == 0)
                return 0;
            var values = bars.Select(b => priceField.Calculate(b)).ToList();
            return values.Last();
        }
    }
}
