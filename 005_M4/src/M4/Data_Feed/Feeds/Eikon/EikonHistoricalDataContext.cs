using System;
using System.Collections.Generic;
using CommonObjects;
using ThomsonReuters.Desktop.SDK.DataAccess.TimeSeries;

namespace M4.Data_Feed.Feeds.Eikon
{
    /// <summary>
    /// One pending history request: what was asked, the bars gathered from its chunks so far and
    /// the callback that gets them after the last chunk.
    /// </summary>
    public class EikonHistoricalDataContext
    {
        public string ID;
        public string Symbol;
        public ManagerPeriodicity Periodicity;
        public DateTime StartTime;
        public DateTime EndTime;
        public List<BarData> Bars;
        public Action<HistoryRequestAnswer> Callback;
        public int Interval;
        public int BarsCount;
        public TimeSeriesDataRequest Request;
    }
}
