// Stand-in for LightningChart .NET (Arction): the LightningChart control and ChartTools.CalcGradient.
// Plain stand-in: a WinForms Control that keeps the views, series and points the code gives it
// (so what the code reads back is what it put in) and paints only a frame and its title.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LightningChartLib.WinForms.Charting.Titles;
using LightningChartLib.WinForms.Charting.Views;

namespace LightningChartLib.WinForms.Charting
{
    public class LightningChart : Control
    {
        private Views.ViewXY.ViewXY _viewXY;
        private Views.View3D.View3D _view3D;
        private Views.ViewPolar.ViewPolar _viewPolar;
        private Views.ViewPie3D.ViewPie3D _viewPie3D;
        private Views.ViewSmith.ViewSmith _viewSmith;
        private ChartTitle _title = new ChartTitle();
        private Fill _background = new Fill();
        private ChartOptions _options = new ChartOptions();
        private RenderOptionsCommon _renderOptions = new RenderOptionsCommon();
        private ThemeBasics _theme = new ThemeBasics();

        public LightningChart()
        {
            _viewXY = new Views.ViewXY.ViewXY(this);
            _view3D = new Views.View3D.View3D(this);
            _viewPolar = new Views.ViewPolar.ViewPolar(this);
            _viewPie3D = new Views.ViewPie3D.ViewPie3D();
            _viewSmith = new Views.ViewSmith.ViewSmith();
        }

        public ActiveView ActiveView { get; set; }
        public object ChartManager { get; set; }
        public ColorTheme ColorTheme { get; set; }
        public Stream OutputStream { get; set; }

        // The designer sets these from resources; a missing resource (null) keeps the default.
        public Fill Background { get => _background; set { if (value != null) _background = value; } }
        public ThemeBasics CustomDynamicTheme { get => _theme; set { if (value != null) _theme = value; } }
        public ChartOptions Options { get => _options; set { if (value != null) _options = value; } }
        public RenderOptionsCommon RenderOptions { get => _renderOptions; set { if (value != null) _renderOptions = value; } }
        public ChartTitle Title { get => _title; set { if (value != null) _title = value; } }
        public Views.ViewXY.ViewXY ViewXY { get => _viewXY; set { if (value != null) _viewXY = value; } }
        public Views.View3D.View3D View3D { get => _view3D; set { if (value != null) _view3D = value; } }
        public Views.ViewPolar.ViewPolar ViewPolar { get => _viewPolar; set { if (value != null) _viewPolar = value; } }
        public Views.ViewPie3D.ViewPie3D ViewPie3D { get => _viewPie3D; set { if (value != null) _viewPie3D = value; } }
        public Views.ViewSmith.ViewSmith ViewSmith { get => _viewSmith; set { if (value != null) _viewSmith = value; } }

        /// <summary>The series or marker under the mouse; this stand-in does no hit testing, so none.</summary>
        public object GetActiveUserInteractiveDeviceOverObject() => null;

        private int _updateDepth;
        public void BeginUpdate() => _updateDepth++;
        public void EndUpdate()
        {
            if (_updateDepth > 0) _updateDepth--;
            if (_updateDepth == 0) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Math.Max(0, Width - 1), Math.Max(0, Height - 1));
            if (!string.IsNullOrEmpty(_title.Text))
                TextRenderer.DrawText(e.Graphics, _title.Text, Font, new Point(4, 4), ForeColor);
        }
    }

    public class Fill
    {
        public Color Color { get; set; }
        public GradientFill GradientFill { get; set; }
        public RectFillStyle Style { get; set; }
    }

    public class ChartOptions { }
    public class ThemeBasics { }

    public static class ChartTools
    {
        /// <summary>The colour at the given percent of the way from the first colour to the second.</summary>
        public static Color CalcGradient(Color from, Color to, int percent)
        {
            Func<int, int, int> step = (a, b) => Math.Max(0, Math.Min(255, a + (b - a) * percent / 100));
            return Color.FromArgb(step(from.A, to.A), step(from.R, to.R), step(from.G, to.G), step(from.B, to.B));
        }
    }
}

namespace LightningChartLib.WinForms.Charting.Views
{
    public class RenderOptionsCommon { }
}

namespace LightningChartLib.WinForms.Charting.Titles
{
    public class ChartTitle
    {
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public System.Drawing.Color Color { get; set; } = System.Drawing.Color.White;
    }
}
