// Stand-in for LightningChart .NET Trader (Arction): the trading chart, its OHLC data and
// technical-indicator panels.
// Plain stand-in: a WinForms Control that keeps the OHLC bars and indicators the code adds, so
// GetOhlcData and Indicators give back what the code put in; it paints only a frame.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LightningChartLib.WinForms.Trader.TechnicalIndicators;

namespace LightningChartLib.WinForms.Trader
{
    public class OhlcData
    {
        public DateTime DateTime { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public ulong Volume { get; set; }
    }

    public class TradingChart : Control
    {
        private readonly List<OhlcData> _data = new List<OhlcData>();

        public DataProvider DataProvider { get; set; }
        public PriceChartType PriceChartType { get; set; }
        public bool ShowTimeRangeSelection { get; set; } = true;
        public bool ShowSearchBar { get; set; } = true;
        public bool TrackOhlcData { get; set; }
        public string Symbol { get; set; }
        public ObservableCollection<Indicator> Indicators { get; set; } = new ObservableCollection<Indicator>();

        /// <summary>Appends bars (for the given symbol) to the chart's data.</summary>
        public void AddData(OhlcData[] data, string dataSource, string symbol, bool updateChart)
        {
            if (!string.IsNullOrEmpty(symbol))
                Symbol = symbol;
            if (data != null)
                _data.AddRange(data);
            if (updateChart)
                Invalidate();
        }

        public void ClearData(bool clearIndicators, bool clearDrawings)
        {
            _data.Clear();
            if (clearIndicators)
                Indicators.Clear();
            Invalidate();
        }

        /// <summary>Replaces the newest bar; with no bars yet it becomes the first one.</summary>
        public void UpdateLastDataPoint(OhlcData data)
        {
            if (_data.Count == 0)
                _data.Add(data);
            else
                _data[_data.Count - 1] = data;
            Invalidate();
        }

        /// <summary>The bars on the chart, oldest first; null when it has none.</summary>
        public OhlcData[] GetOhlcData() => _data.Count == 0 ? null : _data.ToArray();

        /// <summary>The chart that draws the bars: this control itself.</summary>
        public TradingChart GetInternalChart() => this;

        public void ZoomToFit() => Invalidate();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Math.Max(0, Width - 1), Math.Max(0, Height - 1));
            if (!string.IsNullOrEmpty(Symbol))
                TextRenderer.DrawText(e.Graphics, Symbol + " (" + _data.Count + " bars)", Font, new Point(4, 4), ForeColor);
        }
    }
}

namespace LightningChartLib.WinForms.Trader.TechnicalIndicators
{
    public abstract class Indicator
    {
        public string Title { get; set; }
    }

    public class IndicatorSeriesData
    {
        public DateTime[] Dates { get; set; }
        public double[] Values { get; set; }
        public double Thickness { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>An indicator panel with one line and up to two histograms.</summary>
    public class TwoHistogramsAndLine : Indicator
    {
        public IndicatorSeriesData Line { get; private set; }
        public List<IndicatorSeriesData> Histograms { get; } = new List<IndicatorSeriesData>();

        public void AddLine(DateTime[] dates, double[] values, double thickness, Color color)
        {
            Line = new IndicatorSeriesData { Dates = dates, Values = values, Thickness = thickness, Color = color };
        }

        public void AddHistogram(DateTime[] dates, double[] values, double thickness, Color color, int histogramNumber)
        {
            var histogram = new IndicatorSeriesData { Dates = dates, Values = values, Thickness = thickness, Color = color };
            int index = Math.Max(0, histogramNumber - 1);
            while (Histograms.Count <= index)
                Histograms.Add(null);
            Histograms[index] = histogram;
        }
    }
}
