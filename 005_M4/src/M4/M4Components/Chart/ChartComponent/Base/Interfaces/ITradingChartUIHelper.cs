using System;
using System.Collections.Generic;
using CommonObjects;
using M4.ChartTools.CustomIndicatorMenu;

namespace M4.M4Components.Chart.ChartComponent.Base.Interfaces
{
    /// <summary>
    /// What the trading chart's managers do with its LightningChart trading chart: bars, custom
    /// indicator lines and histograms, and the zoom bar's date range. TradingChartHelper does it.
    /// </summary>
    public interface ITradingChartUIHelper
    {
        void AddBar(string symbol, BarData bar, bool canAddVolume);
        void AddBars(string symbol, List<BarData> bars);
        void EditValue(string symbol, M4.Chart.OhlcType seriesType, BarData bar);
        void AddRange(string seriesName, IEnumerable<DateTime> dates, double[] values);
        void ClearValues(string seriesName);
        void AddCustomIndicatorLine(string seriesName, IEnumerable<long> dates, double[] values, CustomIndicatorSeries customSeries);
        void AddCustomIndicatorLineNewData(string seriesName, DateTime[] date, double[] value, CustomIndicatorSeries customSeries);
        void AddCustomIndicatorHistogram(string seriesName, IEnumerable<DateTime> dates, double[] values, CustomIndicatorSeries customSeries);
        bool ChangeMinMaxDate();
        void DefaultMinMaxDateMulti();
    }
}
