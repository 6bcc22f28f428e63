/*
 * Declares the chart operations that the chart's managers call, so they work through this
 * interface instead of the chart control itself. Series are named in two ways: by a plain series
 * name, or by a symbol paired with an OhlcType. The overloads for clearing, editing and removing
 * values follow that split.
 */
using System;
using System.Collections.Generic;
using CommonObjects;

namespace M4.Chart
{
    /// <summary>
    /// What the chart's managers do with the chart control: series, panels, values and styles.
    /// StockChartXHelper does it on a StockChartX chart.
    /// </summary>
    public interface IChartUiHelper
    {
        void AddBar(string symbol, BarData bar, bool canAddVolume);
        void AddBars(string symbol, IList<BarData> bars);
        /// <summary>
        /// Returns an int, the same kind of value that the panel parameters take and GetPanelIndex
        /// gives back.
        /// </summary>
        int AddChartPanel();
        void AddLineSeries(string seriesName, int panel = -1);
        void AddOhlcSeries(string symbol, int panel = -1);
        void AddRange(string seriesName, IEnumerable<DateTime> dates, double[] values);
        void AddValue(string seriesName, DateTime timeStamp, double value);
        void ChangeLineSeriesStyle(string seriesName, LineSeriesStyle lineStyle);
        void ClearValues(string seriesName);
        void ClearValues(string symbol, OhlcType seriesType);
        void EditValue(string seriesName, DateTime timeStamp, double newValue);
        void EditValue(string symbol, OhlcType seriesType, BarData bar);
        int GetPanelIndex(string seriesName);
        string[] GetSeries();
        SeriesStyle GetSeriesStyle(string seriesName);
        /// <summary>
        /// Reads a value by record position, while EditValue finds the point to change by its
        /// timestamp.
        /// </summary>
        double GetValue(string seriesName, int record);
        bool IsSeriesPloted(string seriesName);
        void RemoveEmptySeries();
        void RemoveSeries(string seriesName);
        void RemoveSeries(string symbol, OhlcType seriesType);
    }
}
