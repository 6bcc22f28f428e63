/*
 * Feeds OHLC bars to a trading chart and keeps a zoom-bar preview chart that draws each bar's
 * close as a line. AddBars must run first: it stores the bar list and symbol, draws only the bars
 * inside the stored date window, and fills the preview on its first call. AddBar and EditValue
 * then extend or replace the last bar, drawing it only while it lies inside the window.
 * ChangeMinMaxDate copies the preview's X-axis range into that window and redraws, and
 * DefaultMinMaxDateMulti clears the window. Other methods add close-only series and custom
 * indicator lines and histograms.
 */
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.CustomControls;
using LightningChartLib.WinForms.Charting.SeriesXY;
using LightningChartLib.WinForms.Trader;
using LightningChartLib.WinForms.Trader.TechnicalIndicators;
using M4.ChartTools.CustomIndicatorMenu;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using LightningChartLib.WinForms.Charting;
using CommonObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace M4.M4Components.Chart.ChartComponent.Base
{
    public class TradingChartHelper : ITradingChartUIHelper
    {
        public const string RESULT_SERIES = "_RESULT";
        public const string REVERSE_RESULT_SERIES = "_REVERSE_RESULT";

        LightningChartLib.WinForms.Trader.TradingChart _tradingChart;
        LightningChartLib.WinForms.Charting.CustomControls.ZoomBar _zoomBar;
        DateTime[] dates1;

        /// <summary>
        /// With _minDate at MinValue, AddBars draws every bar; with _maxDate at MinValue, AddBar
        /// and EditValue draw any bar.
        /// </summary>
        DateTime _minDate, _maxDate;
        LightningChartLib.WinForms.Charting.LightningChart _lightningChartZoomBar;
        LightningChartLib.WinForms.Charting.SeriesXY.FreeformPointLineSeries _lineSeries2DZoomBar;
        List<BarData> _bars;
        int _minI, _maxI;
        string _symbol;
        /// <summary>
        /// Set by the first AddBars call; after it, AddBars leaves the preview chart unchanged.
        /// </summary>
        bool _isLightningChartZoomBarFit = false;

        public TradingChartHelper(TradingChart tradingChart, ZoomBar zoomBar, LightningChartLib.WinForms.Charting.LightningChart lightningChartZoomBar)
        {
            _tradingChart = tradingChart;
            _zoomBar = zoomBar;

            _minDate = _maxDate = DateTime.MinValue;
            _lightningChartZoomBar = lightningChartZoomBar;

            AxisX _axisXZoomBar;
            _axisXZoomBar = _lightningChartZoomBar.ViewXY.XAxes[0];
            _axisXZoomBar.ValueType = AxisValueType.DateTime;
            // AddBars reaches the preview line as FreeformPointLineSeries[0], which is this series
            // only if the preview chart starts with no freeform series.
            _lineSeries2DZoomBar = new FreeformPointLineSeries(_lightningChartZoomBar.ViewXY, _axisXZoomBar, _lightningChartZoomBar.ViewXY.YAxes[0]);
            _lightningChartZoomBar.ViewXY.FreeformPointLineSeries.Add(_lineSeries2DZoomBar);
        }

        public bool ChangeMinMaxDate()
        {
            var axisX = _lightningChartZoomBar.ViewXY.XAxes[0];

            // Returns false when the preview axis range is unchanged, so callers can skip work;
            // otherwise that range becomes the window and the bars are redrawn.
            if (_minDate == axisX.MinimumDateTime && _maxDate == axisX.MaximumDateTime)
                return false;

            _minDate = axisX.MinimumDateTime;
            _maxDate = axisX.MaximumDateTime;

            AddBars(_symbol, _bars);

            return true;
        }
        public void DefaultMinMaxDateMulti()
        {
            _minDate = _maxDate = DateTime.MinValue;
            AddBars(_symbol, _bars);
        }
        public void AddBar(string symbol, BarData bar, bool canAddVolume)
        {
            // The bar is appended to the very list passed to AddBars, so AddBars must have run
            // first and the caller's list grows too.
            _bars.Add(bar);

            var newBar = BarDataToOhlcData(bar);

            _lightningChartZoomBar.BeginUpdate();

            // A bar whose close is the special value -987654321 repeats the last preview point's
            // Y, so the preview must already hold a point.
            if (bar.ClosePrice != -987654321d)
                _lineSeries2DZoomBar.AddPoints(new SeriesPoint[] {
                    new SeriesPoint(_lightningChartZoomBar.ViewXY.XAxes[0].DateTimeToAxisValue(bar.TradeDate), bar.ClosePrice) }, true);
            else
                _lineSeries2DZoomBar.AddPoints(new SeriesPoint[] {
                    new SeriesPoint(_lightningChartZoomBar.ViewXY.XAxes[0].DateTimeToAxisValue(bar.TradeDate),
                    _lineSeries2DZoomBar.Points[_lineSeries2DZoomBar.Points.Length - 1].Y) }, true);

            _lightningChartZoomBar.EndUpdate();

            _zoomBar.BeginUpdate();
            _zoomBar.Invalidate(InvalidateSeries.Preview);
            _zoomBar.EndUpdate();

            // Past the window's end the bar stays in _bars and in the preview but is kept off the
            // trading chart.
            if (_maxDate != DateTime.MinValue && _bars.Last().TradeDate > _maxDate)
                return;

            _tradingChart.AddData(new LightningChartLib.WinForms.Trader.OhlcData[] { newBar }, "", symbol, true);
            _tradingChart.ZoomToFit();
        }

        public void EditValue(string symbol, M4.Chart.OhlcType seriesType, BarData bar)
        {
            // Replaces the last bar in _bars, which must not be empty, and updates the trading
            // chart's last point only while that bar is inside the window.
            _bars[_bars.Count - 1] = bar;

            if (_maxDate != DateTime.MinValue && _bars.Last().TradeDate > _maxDate)
                return;

            var ohlc = BarDataToOhlcData(bar);

            _tradingChart.UpdateLastDataPoint(ohlc);
        }

        public void AddBars(string symbol, List<BarData> bars)
        {
            _bars = bars;

            _symbol = symbol;

            _minI = 0;

            _maxI = bars.Count;

            // Worked example: bars dated days 1 to 5 with a window of days 2 to 4 give _minI 1 and
            // _maxI 4, so the bars at indexes 1, 2 and 3 are drawn.
            if (_minDate != DateTime.MinValue)
            {
                // If no bar falls inside the window, FirstOrDefault gives null and IndexOf returns
                // -1, and the range then starts after the last bar.
                _minI = bars.IndexOf(bars.FirstOrDefault(x => x.TradeDate >= _minDate));
                if (_minI < 0) _minI = bars.Count;
                // The +1 turns the index of the last bar inside the window into an exclusive end.
                _maxI = bars.IndexOf(bars.LastOrDefault(x => x.TradeDate <= _maxDate)) + 1;
            }

            var ohlc = new LightningChartLib.WinForms.Trader.OhlcData[_maxI - _minI];

            for (int i = _minI; i < _maxI; i++)
            {
                ohlc[i - _minI] = BarDataToOhlcData(_bars[i]);
            }

            // The trading chart is cleared before the windowed bars go in, so each call replaces
            // what was drawn before.
            _tradingChart.ClearData(true, true);
            _tradingChart.AddData(ohlc, "", symbol, true);

            if (_isLightningChartZoomBarFit)
                return;

            _isLightningChartZoomBarFit = true;

            _lightningChartZoomBar.BeginUpdate();

            AxisX _axisXZoomBar;
            _axisXZoomBar = _lightningChartZoomBar.ViewXY.XAxes[0];

            // The preview spans the full bar list rather than the window, so the zoom bar shows
            // the whole history.
            var minDate = bars.Select(x => x.TradeDate).Min();
            var maxDate = bars.Select(x => x.TradeDate).Max();

            // Add lightning data
            var points = new List<SeriesPoint>();
            for (int i = 0; i < bars.Count; i++)
            {
                // A missing close is drawn as 0 on the first bar and as the previous point's value
                // otherwise.
                if (bars[i].ClosePrice != -987654321d)
                    points.Add(new SeriesPoint(_axisXZoomBar.DateTimeToAxisValue(bars[i].TradeDate), bars[i].ClosePrice));
                else if (i == 0)
                    points.Add(new SeriesPoint(_axisXZoomBar.DateTimeToAxisValue(bars[i].TradeDate), 0));
                else
                    points.Add(new SeriesPoint(_axisXZoomBar.DateTimeToAxisValue(bars[i].TradeDate), points[i - 1].Y));
            }

            _lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0].Clear();
            _lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0].AddPoints(points.ToArray(), true);
            _axisXZoomBar.SetDateTimeRange(minDate, maxDate);

            // The Y range uses the preview points, so a missing-close marker takes no part in it.
            _lightningChartZoomBar.ViewXY.YAxes[0].SetRange(points.Select(p => p.Y).Min(),
                points.Select(p => p.Y).Max());

            _lightningChartZoomBar.Invalidate();
            _lightningChartZoomBar.EndUpdate();

            _zoomBar.BeginUpdate();
            _zoomBar.Invalidate(InvalidateSeries.Preview);
            _zoomBar.EndUpdate();
        }

        LightningChartLib.WinForms.Trader.OhlcData BarDataToOhlcData(BarData bar)
        {
            return new LightningChartLib.WinForms.Trader.OhlcData
            {
                Close = bar.ClosePrice,
                DateTime = bar.TradeDate,
                High = bar.HighPrice,
                Low = bar.LowPrice,
                Open = bar.OpenPrice,
                Volume = (ulong)bar.Volume
            };
        }

        /// <summary>
        /// Every series name leads to the same ClearData(false, false) call.
        /// </summary>
        public void ClearValues(string seriesName)
        {
            _tradingChart.ClearData(false, false);
        }

        public void AddRange(string seriesName, IEnumerable<DateTime> dates, double[] values)
        {
            AddRange(seriesName, dates.ToArray(), values);
        }

        /// <summary>
        /// Builds close-only OhlcData by pairing values[i] with Dates[i], so Dates needs at least
        /// as many entries as values; e.g. values [1.5, 2] with two dates give two points.
        /// </summary>
        public void AddRange(string seriesName, DateTime[] Dates, double[] values)
        {
            List<LightningChartLib.WinForms.Trader.OhlcData> ohlcData = new List<LightningChartLib.WinForms.Trader.OhlcData>();

            for (int i = 0; i < values.Length; i++)
            {
                LightningChartLib.WinForms.Trader.OhlcData data = new LightningChartLib.WinForms.Trader.OhlcData();
                data.Close = values[i];
                data.DateTime = Dates[i];
                ohlcData.Add(data);
            }

            _tradingChart.AddData(ohlcData.ToArray(), "", seriesName, true);
            _tradingChart.ZoomToFit();
        }

        /// <summary>
        /// Each call adds another TwoHistogramsAndLine titled seriesName, so two calls with one
        /// name leave two indicators, and the title lookups below find the first.
        /// </summary>
        public void AddCustomIndicatorLine(string seriesName, IEnumerable<long> dates, double[] values, CustomIndicatorSeries customSeries)
        {
            TwoHistogramsAndLine TechIndLine = new TwoHistogramsAndLine();
            TechIndLine.Title = seriesName;
            _tradingChart.Indicators.Add(TechIndLine);
            // The tick-based dates are kept in dates1.
            dates1 = dates.Select(x => new DateTime(x)).ToArray();
            TechIndLine.AddLine(dates1, values, customSeries.Thickness, customSeries.FontColor);
            _tradingChart.ZoomToFit();
        }

        public void AddCustomIndicatorHistogram(string seriesName, IEnumerable<DateTime> dates, double[] values, CustomIndicatorSeries customSeries)
        {
            // If no indicator has this title, or the match is not a TwoHistogramsAndLine, the
            // histogram is not added and nothing is reported.
            var indicator = _tradingChart.Indicators.FirstOrDefault(x => x.Title == seriesName) as TwoHistogramsAndLine;
            indicator?.AddHistogram(dates.ToArray(), values, customSeries.Thickness, customSeries.FontColor, 1);
        }

        public void AddCustomIndicatorLineNewData(string seriesName, DateTime[] date, double[] value, CustomIndicatorSeries customSeries)
        {
            // Uses the same title lookup and appends another line to the indicator it finds.
            var indicator = _tradingChart.Indicators.FirstOrDefault(x => x.Title == seriesName) as TwoHistogramsAndLine;
            indicator?.AddLine(date, value, customSeries.Thickness, customSeries.FontColor);
        }
    }
}
