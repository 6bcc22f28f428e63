// Stand-in for LightningChart .NET (Arction): the ZoomBar custom control.
// Plain stand-in: a Control that hosts the chart it is given (the preview), which gets the two
// range event markers, the three annotations and the band the callers reach through
// GetInnerChart().
using System.Windows.Forms;
using LightningChartLib.WinForms.Charting.Annotations;
using LightningChartLib.WinForms.Charting.EventMarkers;
using LightningChartLib.WinForms.Charting.Views.ViewXY;

namespace LightningChartLib.WinForms.Charting.CustomControls
{
    // Saved with a chart (ChartSymbolInfo) by the binary formatter.
    [System.Serializable]
    public class ZoomBarOptions
    {
        public bool AutoScaleForDataAdding { get; set; }
        public bool AutoFitForAllData { get; set; }
    }

    public class ZoomBar : UserControl
    {
        public enum ForcedTheme { Dark, Light }

        private LightningChart _chart;

        public ZoomBar(ref LightningChart chart)
        {
            UpdateReference(ref chart, new ZoomBarOptions());
        }

        public ZoomBarOptions ZoomBarOptions { get; private set; }
        public bool overrideThemeChanges { get; set; }
        public ForcedTheme ThemeForced { get; set; }

        public LightningChart GetInnerChart() => _chart;

        /// <summary>Hosts the given chart and adds its range markers (start, end), annotations
        /// (start, end, range) and band when it has none yet.</summary>
        public void UpdateReference(ref LightningChart chart, ZoomBarOptions options)
        {
            if (chart == null)
                chart = new LightningChart();
            if (_chart != null && _chart != chart)
                Controls.Remove(_chart);
            _chart = chart;
            ZoomBarOptions = options ?? new ZoomBarOptions();
            ViewXY view = _chart.ViewXY;
            while (view.ChartEventMarkers.Count < 2)
                view.ChartEventMarkers.Add(new ChartEventMarker());
            while (view.Annotations.Count < 3)
                view.Annotations.Add(new AnnotationXY());
            if (view.Bands.Count == 0)
                view.Bands.Add(new Band());
            if (_chart.Parent != this)
            {
                _chart.Dock = DockStyle.Fill;
                Controls.Add(_chart);
            }
        }

        private int _updateDepth;
        public void BeginUpdate() => _updateDepth++;
        public void EndUpdate()
        {
            if (_updateDepth > 0) _updateDepth--;
        }

        public void Invalidate(InvalidateSeries series) => _chart?.Invalidate();

        /// <summary>Fits the preview's Y axis to its data.</summary>
        public void InvalidateYAxis()
        {
            foreach (var y in _chart.ViewXY.YAxes)
                y.Fit(0, out _, false, false);
        }
    }
}
