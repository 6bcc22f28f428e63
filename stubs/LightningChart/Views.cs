// Stand-in for LightningChart .NET (Arction): the XY, 3D, polar, pie and Smith views of a chart.
// Plain stand-in: each view keeps the axes, series, markers and annotations the code adds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LightningChartLib.WinForms.Charting.Annotations;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.EventMarkers;
using LightningChartLib.WinForms.Charting.Series3D;
using LightningChartLib.WinForms.Charting.SeriesPolar;
using LightningChartLib.WinForms.Charting.SeriesXY;

namespace LightningChartLib.WinForms.Charting
{
    public class PointLineSeries3DList : List<PointLineSeries3D> { }
    public class SurfaceMeshSeries3DList : List<SurfaceMeshSeries3D> { }

    public class LegendBox
    {
        public bool Visible { get; set; } = true;
        public LegendBoxLayout Layout { get; set; }
    }
}

namespace LightningChartLib.WinForms.Charting.Views
{
    /// <summary>What the views share: the chart that owns them.</summary>
    public abstract class ViewBase
    {
        protected ViewBase(LightningChart owner) { OwnerChart = owner; }
        public LightningChart OwnerChart { get; }
    }
}

namespace LightningChartLib.WinForms.Charting.Views.ViewXY
{
    public class AxisLayout
    {
        public XAxisAutoPlacement XAxisAutoPlacement { get; set; }
        public YAxisAutoPlacement YAxisAutoPlacement { get; set; }
    }

    public class DataCursor
    {
        public bool Visible { get; set; } = true;
    }

    public class Band
    {
        public Fill Fill { get; set; } = new Fill();
    }

    public class ViewXY : ViewBase
    {
        public ViewXY(LightningChart owner) : base(owner)
        {
            XAxes.Add(new AxisX(this));
            YAxes.Add(new AxisY(this));
        }

        public List<AxisX> XAxes { get; } = new List<AxisX>();
        public List<AxisY> YAxes { get; } = new List<AxisY>();
        public List<FreeformPointLineSeries> FreeformPointLineSeries { get; } = new List<FreeformPointLineSeries>();
        public List<AnnotationXY> Annotations { get; } = new List<AnnotationXY>();
        public List<ChartEventMarker> ChartEventMarkers { get; } = new List<ChartEventMarker>();
        public List<Band> Bands { get; } = new List<Band>();
        public Fill GraphBackground { get; set; } = new Fill();
        public DataCursor DataCursor { get; } = new DataCursor();
        public AxisLayout AxisLayout { get; } = new AxisLayout();

        /// <summary>Sets every axis to the range of the points of the series bound to it.</summary>
        public void ZoomToFit()
        {
            foreach (var x in XAxes)
                x.Fit(0, out _, false, false);
            foreach (var y in YAxes)
                y.Fit(0, out _, false, false);
        }
    }
}

namespace LightningChartLib.WinForms.Charting.Views.View3D
{
    public class Camera3D
    {
        public double RotationX { get; set; }
    }

    public class View3D : ViewBase
    {
        public View3D(LightningChart owner) : base(owner)
        {
            XAxisPrimary3D = new Axis3D();
            YAxisPrimary3D = new Axis3D();
            ZAxisPrimary3D = new Axis3D();
        }

        public Axis3D XAxisPrimary3D { get; }
        public Axis3D YAxisPrimary3D { get; }
        public Axis3D ZAxisPrimary3D { get; }
        public PointLineSeries3DList PointLineSeries3D { get; } = new PointLineSeries3DList();
        public SurfaceMeshSeries3DList SurfaceMeshSeries3D { get; } = new SurfaceMeshSeries3DList();
        public List<SurfaceGridSeries3D> SurfaceGridSeries3D { get; } = new List<SurfaceGridSeries3D>();
        public List<Annotation3D> Annotations { get; } = new List<Annotation3D>();
        public Camera3D Camera { get; } = new Camera3D();
        public LegendBox LegendBox { get; } = new LegendBox();
    }
}

namespace LightningChartLib.WinForms.Charting.Views.ViewPolar
{
    public class ViewPolar : ViewBase
    {
        public ViewPolar(LightningChart owner) : base(owner)
        {
            Axes.Add(new AxisPolar(this));
        }

        public List<AxisPolar> Axes { get; } = new List<AxisPolar>();
        public List<AreaSeriesPolar> AreaSeries { get; } = new List<AreaSeriesPolar>();
        public List<PointLineSeriesPolar> PointLineSeries { get; } = new List<PointLineSeriesPolar>();
        public LegendBox LegendBox { get; } = new LegendBox();
        public Fill GraphBackground { get; set; } = new Fill();
        public double ZoomScale { get; set; } = 1;
    }
}

namespace LightningChartLib.WinForms.Charting.Views.ViewPie3D
{
    /// <summary>
    /// Empty in this stub; the library's pie view carries its own series, legend and settings.
    /// </summary>
    public class ViewPie3D { }
}

namespace LightningChartLib.WinForms.Charting.Views.ViewSmith
{
    /// <summary>
    /// Empty as well; the library's Smith view has its own axis and series.
    /// </summary>
    public class ViewSmith { }
}
