// Stand-in for LightningChart .NET (Arction): the axes of the XY, 3D and polar views.
// Plain stand-in: an axis keeps its range and settings; SetRange and Fit raise RangeChanged,
// and date-time values map to axis values as seconds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LightningChartLib.WinForms.Charting.Views.ViewPolar;
using LightningChartLib.WinForms.Charting.Views.ViewXY;

namespace LightningChartLib.WinForms.Charting
{
    public class LineStyle
    {
        public Color Color { get; set; }
        public double Width { get; set; } = 1;
        public LinePattern Pattern { get; set; }
        public LineOptimization LineOptimization { get; set; }
    }

    public class GridOptions
    {
        public bool Visible { get; set; } = true;
        public Color Color { get; set; }
        public LinePattern Pattern { get; set; }
    }

    public class AxisTickStyle
    {
        public bool Visible { get; set; } = true;
        public Color Color { get; set; }
        public Alignment Alignment { get; set; }
    }

    public class AxisTitle
    {
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public Font Font { get; set; }
        public double Angle { get; set; }
        public double RadialOffsetPercentage { get; set; }
        public int RadialOffsetPixels { get; set; }
    }
}

namespace LightningChartLib.WinForms.Charting.Axes
{
    public class RangeChangedEventArgs : EventArgs
    {
        public RangeChangedEventArgs(double newMin, double newMax)
        {
            NewMin = newMin;
            NewMax = newMax;
        }
        public double NewMin { get; }
        public double NewMax { get; }
        public bool CancelRendering { get; set; }
    }

    public class RangeChangedPolarEventArgs : EventArgs { }

    public abstract class AxisBase
    {
        private double _minimum;
        private double _maximum = 10;

        public double Minimum { get => _minimum; set => SetRange(value, _maximum); }
        public double Maximum { get => _maximum; set => SetRange(_minimum, value); }
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisValueType ValueType { get; set; }
        public bool AllowUserInteraction { get; set; } = true;
        public bool AllowScaling { get; set; } = true;
        public bool AutoFormatLabels { get; set; } = true;
        public Color AxisColor { get; set; }
        public Color LabelsColor { get; set; }
        public Font LabelsFont { get; set; }
        public GridOptions MajorGrid { get; } = new GridOptions();
        public AxisTickStyle MajorDivTickStyle { get; } = new AxisTickStyle();
        public double MajorDiv { get; set; } = 1;
        public bool AutoDivSpacing { get; set; } = true;
        public bool KeepDivCountOnRangeChange { get; set; }

        public event EventHandler<RangeChangedEventArgs> RangeChanged;

        /// <summary>Sets both ends of the range and raises RangeChanged when it moved.</summary>
        public bool SetRange(double minimum, double maximum)
        {
            if (minimum == _minimum && maximum == _maximum)
                return false;
            _minimum = minimum;
            _maximum = maximum;
            RangeChanged?.Invoke(this, new RangeChangedEventArgs(minimum, maximum));
            return true;
        }

        // Date-time axis values are seconds counted from DateTime.MinValue.
        public double DateTimeToAxisValue(DateTime value) => value.Ticks / (double)TimeSpan.TicksPerSecond;
        public DateTime AxisValueToDateTime(double value)
        {
            var ticks = value * TimeSpan.TicksPerSecond;
            if (double.IsNaN(ticks) || ticks <= 0) return DateTime.MinValue;
            if (ticks >= DateTime.MaxValue.Ticks) return DateTime.MaxValue;
            return new DateTime((long)ticks);
        }

        public DateTime MinimumDateTime { get => AxisValueToDateTime(Minimum); set => Minimum = DateTimeToAxisValue(value); }
        public DateTime MaximumDateTime { get => AxisValueToDateTime(Maximum); set => Maximum = DateTimeToAxisValue(value); }
        public void SetDateTimeRange(DateTime minimum, DateTime maximum) => SetRange(DateTimeToAxisValue(minimum), DateTimeToAxisValue(maximum));
    }

    public class Axis3D : AxisBase { }

    public class CustomAxisTick
    {
        public CustomAxisTick(AxisBase owner, double axisValue, string labelText)
        {
            AxisValue = axisValue;
            LabelText = labelText;
        }
        public double AxisValue { get; set; }
        public string LabelText { get; set; }
    }

    public abstract class AxisXYBase : AxisBase
    {
        protected AxisXYBase(ViewXY owner) { OwnerView = owner; }
        public ViewXY OwnerView { get; }
        public List<CustomAxisTick> CustomTicks { get; } = new List<CustomAxisTick>();
        public bool CustomTicksEnabled { get; set; }
        /// <summary>
        /// Does nothing here, as this stub draws nothing that would need refreshing.
        /// </summary>
        public void InvalidateCustomTicks() { }

        protected abstract IEnumerable<double> DataValues();

        /// <summary>Sets the range to the values of the series bound to this axis (plus a margin
        /// in percent); false when no series has points.</summary>
        public void Fit(double marginPercents, out bool valueRangeSetSuccessfully, bool logScaleTo, bool zoomOut)
        {
            // Only the FreeformPointLineSeries bound to this axis are read, so other series types
            // of the view do not count toward the fit, and logScaleTo and zoomOut are ignored.
            var values = DataValues().ToList();
            valueRangeSetSuccessfully = values.Count > 0;
            if (!valueRangeSetSuccessfully)
                return;
            double min = values.Min(), max = values.Max();
            double margin = (max - min) * marginPercents / 100.0;
            SetRange(min - margin, max + margin);
        }
    }

    public class AxisX : AxisXYBase
    {
        public AxisX(ViewXY owner) : base(owner) { }

        protected override IEnumerable<double> DataValues() =>
            OwnerView.FreeformPointLineSeries.Where(s => s.AxisX == this).SelectMany(s => s.Points.Take(s.PointCount)).Select(p => p.X);
    }

    public class AxisY : AxisXYBase
    {
        public AxisY(ViewXY owner) : base(owner) { }

        protected override IEnumerable<double> DataValues() =>
            OwnerView.FreeformPointLineSeries.Where(s => s.AxisY == this).SelectMany(s => s.Points.Take(s.PointCount)).Select(p => p.Y);
    }

    public abstract class AxisPolarBase
    {
        public delegate void RangeChangedEventHandler(object sender, RangeChangedPolarEventArgs e);

        private double _minAmplitude;
        private double _maxAmplitude = 10;

        public double MinAmplitude { get => _minAmplitude; set { _minAmplitude = value; OnRangeChanged(); } }
        public double MaxAmplitude { get => _maxAmplitude; set { _maxAmplitude = value; OnRangeChanged(); } }

        public event RangeChangedEventHandler RangeChanged;

        public void SetRange(double minAmplitude, double maxAmplitude)
        {
            _minAmplitude = minAmplitude;
            _maxAmplitude = maxAmplitude;
            OnRangeChanged();
        }

        private void OnRangeChanged() => RangeChanged?.Invoke(this, new RangeChangedPolarEventArgs());
    }

    public class AxisPolar : AxisPolarBase
    {
        /// <summary>
        /// owner is ignored in this stub.
        /// </summary>
        public AxisPolar(ViewPolar owner) { }

        public double AngleOrigin { get; set; }
        public bool AllowScaling { get; set; } = true;
        public GridOptions GridAngular { get; } = new GridOptions();
        public GridOptions MajorGrid { get; } = new GridOptions();
        public bool AngularLabelsVisible { get; set; } = true;
        public bool AngularAxisCircleVisible { get; set; } = true;
        public bool AngularTicksVisible { get; set; } = true;
        public bool UsePreviousAxisDiameter { get; set; }
        public int AxisThickness { get; set; } = 1;
        public AxisTickStyle MajorDivTickStyle { get; } = new AxisTickStyle();
        public AxisTickStyle MinorDivTickStyle { get; } = new AxisTickStyle();
        public double MajorDiv { get; set; } = 2;
        public int MajorDivCount { get; set; } = 5;
        public int MinorDivCount { get; set; } = 5;
        public Color AxisColor { get; set; }
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisTitle Units { get; } = new AxisTitle();
        public double AmplitudeLabelsAngle { get; set; }

        /// <summary>The place of (angle, amplitude) on this axis, as the share of the axis radius
        /// in the direction of the angle (a unit-circle coordinate).</summary>
        public PointDoubleXY ValueToCoordDouble(double angle, double amplitude, bool useDips)
        {
            double span = MaxAmplitude - MinAmplitude;
            double r = span == 0 ? 0 : (amplitude - MinAmplitude) / span;
            double a = (angle + AngleOrigin) * Math.PI / 180.0;
            return new PointDoubleXY(r * Math.Cos(a), r * Math.Sin(a));
        }

        /// <summary>The (angle, amplitude) on this axis of a coordinate from ValueToCoordDouble.</summary>
        public PointPolar CoordToValue(PointDoubleXY coord, bool useDips)
        {
            double r = Math.Sqrt(coord.X * coord.X + coord.Y * coord.Y);
            double angle = Math.Atan2(coord.Y, coord.X) * 180.0 / Math.PI - AngleOrigin;
            angle = ((angle % 360) + 360) % 360;
            return new PointPolar(angle, MinAmplitude + r * (MaxAmplitude - MinAmplitude));
        }
    }
}

namespace LightningChartLib.WinForms.Charting
{
    public struct PointDoubleXY
    {
        public PointDoubleXY(double x, double y) { X = x; Y = y; }
        public double X;
        public double Y;
    }

    public struct PointPolar
    {
        public PointPolar(double angle, double amplitude) { Angle = angle; Amplitude = amplitude; }
        public double Angle;
        public double Amplitude;
    }

    public static class DpiHelper
    {
        /// <summary>
        /// Returns the value unchanged, as on a 96 DPI screen, while LightningChart scales it by
        /// the screen's DPI.
        /// </summary>
        public static float PxToDip(float value, bool horizontal) => value;
    }
}
