// Stand-in for LightningChart .NET (Arction): the points, series, event markers and annotations
// of the XY, 3D and polar views.
// Plain stand-in: a series keeps the points the code adds, in order, so what the code reads back
// (Points, PointCount, Data) is what it put in.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.EventMarkers;
using LightningChartLib.WinForms.Charting.Series3D;
using LightningChartLib.WinForms.Charting.Views.View3D;
using LightningChartLib.WinForms.Charting.Views.ViewPolar;
using LightningChartLib.WinForms.Charting.Views.ViewXY;

namespace LightningChartLib.WinForms.Charting
{
    public struct SeriesPoint
    {
        public SeriesPoint(double x, double y) { X = x; Y = y; PointColor = Color.Empty; Tag = null; }
        public SeriesPoint(double x, double y, Color pointColor) { X = x; Y = y; PointColor = pointColor; Tag = null; }
        public SeriesPoint(double x, double y, object tag) { X = x; Y = y; PointColor = Color.Empty; Tag = tag; }
        public double X;
        public double Y;
        public Color PointColor;
        public object Tag;
    }

    public struct SeriesPoint3D
    {
        public SeriesPoint3D(double x, double y, double z, Color color, float sizeFactor = 1, object tag = null)
        {
            X = x; Y = y; Z = z; Color = color; SizeFactor = sizeFactor; Tag = tag;
        }
        public double X;
        public double Y;
        public double Z;
        public Color Color;
        public float SizeFactor;
        public object Tag;
    }

    public struct PolarSeriesPoint
    {
        public PolarSeriesPoint(double angle, double amplitude) { Angle = angle; Amplitude = amplitude; }
        public double Angle;
        public double Amplitude;
    }

    public struct SurfacePoint
    {
        public double X;
        public double Y;
        public double Z;
        public double Value;
    }

    /// <summary>Chart items the user can point at; they raise the mouse events they are given.</summary>
    public abstract class UserInteractiveObject
    {
        public bool AllowUserInteraction { get; set; } = true;
        public object Tag { get; set; }
        /// <summary>
        /// Nothing in the stub raises these mouse events, and AllowUserInteraction changes nothing;
        /// in the library they fire when the user clicks or moves the mouse over the item.
        /// </summary>
        public event MouseEventHandler MouseClick;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseOverOn;
        public event MouseEventHandler MouseOverOff;
    }

    public class SeriesTitle
    {
        public string Text { get; set; } = "";
        public Color Color { get; set; } = Color.White;
    }

    public class Size3D
    {
        public double Width { get; set; } = 1;
        public double Height { get; set; } = 1;
        public double Depth { get; set; } = 1;
        public void SetValues(double width, double height, double depth) { Width = width; Height = height; Depth = depth; }
    }

    public class PointShapeStyle
    {
        public Color Color1 { get; set; }
        public double Width { get; set; } = 5;
        public double Height { get; set; } = 5;
        public GradientFillPoint GradientFill { get; set; }
        public PointShape3D Shape3D { get; set; }
        public Size3D Size3D { get; } = new Size3D();
    }

    public class TextShadow
    {
        public bool Visible { get; set; } = true;
        public TextShadowStyle Style { get; set; }
        public Color ContrastColor { get; set; }
    }

    public class FillStyle
    {
        public Color Color { get; set; }
        public Color GradientColor { get; set; }
    }

    /// <summary>Points of a series kept in an array of exactly PointCount items.</summary>
    internal static class PointStore
    {
        public static T[] Append<T>(T[] points, T[] added)
        {
            if (added == null || added.Length == 0) return points;
            var result = new T[points.Length + added.Length];
            Array.Copy(points, result, points.Length);
            Array.Copy(added, 0, result, points.Length, added.Length);
            return result;
        }
    }

    public class PaletteStep
    {
        public PaletteStep(ValueRangePalette owner, Color color, double maxValue)
        {
            Color = color;
            MaxValue = maxValue;
        }
        public Color Color { get; set; }
        public double MaxValue { get; set; }
    }

    public class ValueRangePalette
    {
        public ValueRangePalette(SeriesBase3D owner) { }
        public double MinValue { get; set; }
        public PaletteType Type { get; set; }
        public List<PaletteStep> Steps { get; } = new List<PaletteStep>();
    }
}

namespace LightningChartLib.WinForms.Charting.SeriesXY
{
    public class CustomLinePointColoringAndShapingEventArgs : EventArgs
    {
        public CustomLinePointColoringAndShapingEventArgs(int[] dataPointIndices)
        {
            DataPointIndices = dataPointIndices;
            Colors = new int[dataPointIndices?.Length ?? 0];
        }
        public bool HasDataPointIndices => DataPointIndices != null;
        public int[] DataPointIndices { get; }
        public int[] Colors { get; }
    }

    public class FreeformPointLineSeries : UserInteractiveObject
    {
        private SeriesPoint[] _points = new SeriesPoint[0];

        public FreeformPointLineSeries(ViewXY owner, AxisX axisX, AxisY axisY)
        {
            OwnerView = owner;
            AxisX = axisX;
            AxisY = axisY;
        }

        public ViewXY OwnerView { get; }
        public AxisX AxisX { get; }
        public AxisY AxisY { get; }
        public SeriesTitle Title { get; } = new SeriesTitle();
        public bool PointsVisible { get; set; }
        public bool LineVisible { get; set; } = true;
        public PointShapeStyle PointStyle { get; } = new PointShapeStyle();
        public SeriesEventMarkerList SeriesEventMarkers { get; } = new SeriesEventMarkerList();

        public event EventHandler<CustomLinePointColoringAndShapingEventArgs> CustomLinePointColoringAndShaping;

        public SeriesPoint[] Points { get => _points; set => _points = value ?? new SeriesPoint[0]; }
        public int PointCount => _points.Length;

        /// <summary>
        /// invalidateChart is ignored here, as in the 3D series below; in the library true makes
        /// the chart redraw after the points are added.
        /// </summary>
        public void AddPoints(SeriesPoint[] points, bool invalidateChart) => _points = PointStore.Append(_points, points);
        public void Clear() => _points = new SeriesPoint[0];

        /// <summary>Asks the CustomLinePointColoringAndShaping handlers for the colours of the points.</summary>
        public void InvalidateData()
        {
            CustomLinePointColoringAndShaping?.Invoke(this, new CustomLinePointColoringAndShapingEventArgs(Enumerable.Range(0, _points.Length).ToArray()));
            OwnerView?.OwnerChart?.Invalidate();
        }

        /// <summary>The point nearest to a position on the chart, taking the axes' ranges across
        /// the chart's client area; false when the series has no points.</summary>
        public bool SolveNearestDataPointByCoord(int x, int y, out double nearestX, out double nearestY, out int nearestIndex)
        {
            nearestX = nearestY = 0;
            nearestIndex = -1;
            if (_points.Length == 0)
                return false;
            var chart = OwnerView?.OwnerChart;
            double width = Math.Max(1, chart?.ClientSize.Width ?? 1);
            double xValue = AxisX.Minimum + x / width * (AxisX.Maximum - AxisX.Minimum);
            double best = double.MaxValue;
            for (int i = 0; i < _points.Length; i++)
            {
                double d = Math.Abs(_points[i].X - xValue);
                if (d < best)
                {
                    best = d;
                    nearestIndex = i;
                }
            }
            nearestX = _points[nearestIndex].X;
            nearestY = _points[nearestIndex].Y;
            return true;
        }
    }
}

namespace LightningChartLib.WinForms.Charting.EventMarkers
{
    public class EventMarkerLabel
    {
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public AlignmentHorizontal HorizontalAlign { get; set; }
        public AlignmentVertical VerticalAlign { get; set; }
        public Font Font { get; set; }
        public TextShadow Shadow { get; } = new TextShadow();
    }

    public class MarkerSymbol
    {
        public Color Color1 { get; set; }
        public double Width { get; set; } = 5;
        public double Height { get; set; } = 5;
        public SeriesMarkerPointShape Shape { get; set; }
    }

    public class SeriesEventMarker : UserInteractiveObject
    {
        /// <summary>
        /// The owner series is not kept; in the library an event marker belongs to, and can track,
        /// the series it is made for.
        /// </summary>
        public SeriesEventMarker(SeriesXY.FreeformPointLineSeries owner) { }
        public EventMarkerLabel Label { get; } = new EventMarkerLabel();
        public MarkerSymbol Symbol { get; } = new MarkerSymbol();
        public double XValue { get; set; }
        public double YValue { get; set; }
        public bool Visible { get; set; } = true;
        public bool AllowDragging { get; set; } = true;
        public SeriesEventMarkerHorizontalPosition HorizontalPosition { get; set; }
        public SeriesEventMarkerVerticalPosition VerticalPosition { get; set; }
    }

    public class SeriesEventMarkerList : List<SeriesEventMarker> { }

    public class ChartEventMarker : UserInteractiveObject
    {
    }
}

namespace LightningChartLib.WinForms.Charting.Series3D
{
    public abstract class SeriesBase3D : UserInteractiveObject
    {
        protected SeriesBase3D(View3D owner) { OwnerView = owner; }
        public View3D OwnerView { get; }
        public SeriesTitle Title { get; } = new SeriesTitle();
        public bool Visible { get; set; } = true;
    }

    public class PointLineSeries3D : SeriesBase3D
    {
        private SeriesPoint3D[] _points = new SeriesPoint3D[0];

        /// <summary>
        /// The three axis bindings are dropped, so the series is tied to no axis here; in the
        /// library they pick the primary or secondary axes the series is plotted against.
        /// </summary>
        public PointLineSeries3D(View3D owner, Axis3DBinding xAxisBinding, Axis3DBinding yAxisBinding, Axis3DBinding zAxisBinding) : base(owner) { }

        public bool IndividualPointColors { get; set; }
        public bool IndividualPointSizes { get; set; }
        public bool LineVisible { get; set; } = true;
        public bool PointsVisible { get; set; }
        public bool MultiColorLine { get; set; }
        public PointShapeStyle PointStyle { get; } = new PointShapeStyle();
        public LineStyle LineStyle { get; } = new LineStyle();
        public int LastHitTestIndex { get; set; } = -1;

        public SeriesPoint3D[] Points { get => _points; set => _points = value ?? new SeriesPoint3D[0]; }
        public int PointCount => _points.Length;
        public void AddPoints(SeriesPoint3D[] points, bool invalidateChart) => _points = PointStore.Append(_points, points);
        public void Clear() => _points = new SeriesPoint3D[0];
        public void InvalidateData() => OwnerView?.OwnerChart?.Invalidate();
    }

    /// <summary>A surface of SizeX x SizeZ points in Data.</summary>
    public abstract class SurfaceSeries3DBase : SeriesBase3D
    {
        protected SurfaceSeries3DBase(View3D owner) : base(owner) { }

        public SurfacePoint[,] Data { get; set; } = new SurfacePoint[0, 0];
        public int SizeX => Data.GetLength(0);
        public int SizeZ => Data.GetLength(1);
        public SurfaceWireframeType3D WireframeType { get; set; }
        public double InitialValue { get; set; }
        public double FadeAway { get; set; }
        public bool DrawWireframeThrough { get; set; }
        public SurfaceFillStyle Fill { get; set; }
        public ValueRangePalette ContourPalette { get; set; }

        public virtual void SetSize(int sizeX, int sizeZ)
        {
            Data = new SurfacePoint[sizeX, sizeZ];
            for (int x = 0; x < sizeX; x++)
                for (int z = 0; z < sizeZ; z++)
                    Data[x, z].Y = InitialValue;
        }

        public void InvalidateData() => OwnerView?.OwnerChart?.Invalidate();
    }

    public class SurfaceMeshSeries3D : SurfaceSeries3DBase
    {
        /// <summary>
        /// The axis bindings are dropped here as well, unlike the library, where they set the axes
        /// the surface uses.
        /// </summary>
        public SurfaceMeshSeries3D(View3D owner, Axis3DBinding xAxisBinding, Axis3DBinding yAxisBinding, Axis3DBinding zAxisBinding) : base(owner) { }
    }

    /// <summary>A surface on an even grid: SetSize places the X and Z of its points evenly
    /// between RangeMinX..RangeMaxX and RangeMinZ..RangeMaxZ.</summary>
    public class SurfaceGridSeries3D : SurfaceSeries3DBase
    {
        /// <summary>
        /// Axis bindings are ignored here too; the library binds the grid to the chosen axes.
        /// </summary>
        public SurfaceGridSeries3D(View3D owner, Axis3DBinding xAxisBinding, Axis3DBinding yAxisBinding, Axis3DBinding zAxisBinding) : base(owner) { }

        public double RangeMinX { get; set; }
        public double RangeMaxX { get; set; } = 100;
        public double RangeMinZ { get; set; }
        public double RangeMaxZ { get; set; } = 100;

        public override void SetSize(int sizeX, int sizeZ)
        {
            base.SetSize(sizeX, sizeZ);
            for (int x = 0; x < sizeX; x++)
                for (int z = 0; z < sizeZ; z++)
                {
                    Data[x, z].X = sizeX > 1 ? RangeMinX + x * (RangeMaxX - RangeMinX) / (sizeX - 1) : RangeMinX;
                    Data[x, z].Z = sizeZ > 1 ? RangeMinZ + z * (RangeMaxZ - RangeMinZ) / (sizeZ - 1) : RangeMinZ;
                }
        }
    }
}

namespace LightningChartLib.WinForms.Charting.SeriesPolar
{
    public abstract class SeriesPolarBase : UserInteractiveObject
    {
        /// <summary>
        /// The owner view and the polar axis are not kept here; in the library a polar series is
        /// drawn against the axis it is given.
        /// </summary>
        protected SeriesPolarBase(ViewPolar owner, AxisPolar axis) { }
        public SeriesTitle Title { get; } = new SeriesTitle();
        public bool PointsVisible { get; set; }
        public bool ShowInLegendBox { get; set; } = true;
        public bool ClipInsideGraph { get; set; } = true;
        public LineStyle LineStyle { get; } = new LineStyle();
        public PointShapeStyle PointStyle { get; } = new PointShapeStyle();
        public PolarSeriesPoint[] Points { get; set; } = new PolarSeriesPoint[0];
    }

    public class PointLineSeriesPolar : SeriesPolarBase
    {
        public PointLineSeriesPolar(ViewPolar owner, AxisPolar axis) : base(owner, axis) { }
    }

    public class AreaSeriesPolar : SeriesPolarBase
    {
        public AreaSeriesPolar(ViewPolar owner, AxisPolar axis) : base(owner, axis) { }
        public Color FillColor { get; set; }
    }
}

namespace LightningChartLib.WinForms.Charting.Annotations
{
    public class TargetAxisValues
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public void SetValues(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public abstract class AnnotationBase : UserInteractiveObject
    {
        public bool Visible { get; set; } = true;
        public string Text { get; set; } = "";
        public AnnotationStyle Style { get; set; }
        public AnnotationTargetCoordinates TargetCoordinateSystem { get; set; }
        public CoordinateSystem LocationCoordinateSystem { get; set; }
        public TextShadow Shadow { get; } = new TextShadow();
        public FillStyle Fill { get; } = new FillStyle();
    }

    public class AnnotationXY : AnnotationBase { }

    public class Annotation3D : AnnotationBase
    {
        /// <summary>
        /// The axis bindings are ignored; in the library they choose the axes that TargetAxisValues
        /// are read against.
        /// </summary>
        public Annotation3D(View3D owner, Axis3DBinding xAxisBinding, Axis3DBinding yAxisBinding, Axis3DBinding zAxisBinding) { }
        public TargetAxisValues TargetAxisValues { get; } = new TargetAxisValues();
    }
}
