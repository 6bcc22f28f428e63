/*
 * Converts a DateTime to the chart control's Julian date by passing its year through second;
 * milliseconds and Kind are not passed.
 */
using AxSTOCKCHARTXLib;

namespace M4
{
    public static class StockChartX_Ext
    {
        public static double ToJulianDate(this AxStockChartX chartX, System.DateTime dateTime)
        {
            double julianDate = chartX.ToJulianDate(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour,
                dateTime.Minute,
                dateTime.Second);

            return julianDate;
        }
    }
}
