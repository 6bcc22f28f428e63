// Stand-in for LightningChart .NET (Arction) and its Trader add-on: the enums the M4 code names.
// Plain stand-in: written from the callers in 005_M4, not from the vendor's library.
namespace LightningChartLib.WinForms.Charting
{
    public enum ActiveView { ViewXY, View3D, ViewPolar, ViewPie3D, ViewSmith, XY = ViewXY }
    public enum AxisValueType { Number, Time, DateTime, DateTime_UTC_NoGaps }
    public enum Axis3DBinding { Primary, Secondary }
    public enum LineOptimization { Normal, NormalWithShapes, Quality }
    /// <summary>
    /// Only Box and Sphere are listed here; the library's PointShape3D has more shapes, such as
    /// cylinders and cones.
    /// </summary>
    public enum PointShape3D { Box, Sphere }
    public enum SurfaceFillStyle { None, Toned, FromSurfacePoints, PalettedByY, PalettedByValue }
    public enum SurfaceWireframeType3D { None, Wireframe, WireframeSourcePointColored }
    public enum AlignmentHorizontal { Left, Center, Right }
    public enum AlignmentVertical { Center, Bottom, Top }
    public enum TextShadowStyle { Off, Sharp, HighContrast }
    public enum SeriesEventMarkerHorizontalPosition { AtXValue, SnapToPoints }
    public enum SeriesEventMarkerVerticalPosition { AtYValue, TrackSeries }
    public enum SeriesMarkerPointShape { Circle, Rectangle, Triangle }
    public enum LegendBoxLayout { Vertical, Matrix, HorizontalSinglerow }
    public enum LinePattern { Solid, Dash, Dot }
    public enum PaletteType { Uniform, Gradient }
    public enum AnnotationStyle { Rectangle, RoundedCallout }
    public enum AnnotationTargetCoordinates { AxisValues, ScreenCoordinates }
    public enum CoordinateSystem { AxisValues, ScreenCoordinates, RelativeCoordinatesToTarget }
    public enum GradientFillPoint { Solid, Edge, Cylindrical }
    public enum GradientFill { Solid, Linear, Radial, Cylindrical }
    public enum RectFillStyle { None, ColorOnly, Bitmap }
    public enum XAxisAutoPlacement { AllBottom, AllTop, TopThenBottom }
    public enum YAxisAutoPlacement { AllLeft, AllRight, LeftThenRight }
    public enum ColorTheme { Dark, Light }
    public enum Alignment { Near, Center, Far }
}

namespace LightningChartLib.WinForms.Charting.CustomControls
{
    public enum InvalidateSeries { All, Preview }
}

namespace LightningChartLib.WinForms.Trader
{
    public enum DataProvider { None, ExternalSource }
    public enum PriceChartType { CandleStick, Line }
}
