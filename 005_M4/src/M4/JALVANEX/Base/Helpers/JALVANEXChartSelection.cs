/*
 * Holds the bar interval, periodicity, start date and bar count that choose what a chart loads;
 * Default builds a new daily selection of 50 bars from DateTimeExt.UnixStart on every read.
 */
using System;

namespace M4.JALVANEX.Base.Helpers
{
    [Serializable]
    public class JALVANEXChartSelection
    {
        public static JALVANEXChartSelection Default => new JALVANEXChartSelection
        {
            Interval = 1,
            Periodicity = ManagerPeriodicity.Daily,
            BarsCount = 50,
            StartDate = DateTimeExt.UnixStart
        };

        public int Interval { get; set; }
        public ManagerPeriodicity Periodicity { get; set; }
        public DateTime StartDate { get; set; }
        public int BarsCount { get; set; }
        /// <summary>
        /// True only when the count is int.MaxValue and the start is UnixStart together, so Default
        /// is never an all-data selection.
        /// </summary>
        public bool TakeAllData => BarsCount == int.MaxValue
                                   && StartDate == DateTimeExt.UnixStart;
    }
}
