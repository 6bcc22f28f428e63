/*
 * Holds the serializable settings for one chart request, and SetTimeFrame copies a TimeFrame's
 * periodicity and interval into them in one call.
 */
using System;
using CommonObjects;

namespace M4
{
    [Serializable]
    public class ChartSelection
    {
        public ManagerSymbol Symbol { get; set; }

        public int BarInterval { get; set; }
        public int BarsCount { get; set; }
        public ManagerPeriodicity Periodicity;
        public PriceField PriceField = PriceField.Close;
        public bool TakeAllData;
        public string TemplatePath { get; set; }
        public DateTime? StartDate;

        public string ChartName { get; set; }

        public int ChartControl { get; set; }

        public void SetTimeFrame(TimeFrame timeFrame)
        {
            // A null time frame throws before either field changes, so the selection is never left
            // half-updated.
            if (timeFrame == null)
                throw new ArgumentNullException("timeFrame");

            Periodicity = timeFrame.Periodicity;
            BarInterval = timeFrame.Interval;
        }
    }
}
