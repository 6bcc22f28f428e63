/*
 * Holds the state and setup for one LightningChart view in several modes (single or multi 2D,
 * single or multi 3D, spider), along with a linked cursor chart and zoom bar chart. The
 * constructor configures the cursor chart and the zoom bar chart. Property setters then rebuild or
 * re-show series by calling the add and update methods that match _chart2D3D. Per-symbol value
 * lists sit in dictionaries keyed by symbol. Before each 3D surface update, the ShowPoints3D
 * setter points the shared ListX/ListY/ListZ/ListDotSize at one symbol's lists. UpdateNumberColors
 * and GetTrueColor read those same working lists to turn data into color thresholds and per-point
 * colors.
 */
using LightningChartLib.WinForms.Charting.EventMarkers;
using LightningChartLib.WinForms.Charting.SeriesXY;
using LightningChartLib.WinForms.Charting.Views.ViewXY;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.Annotations;
using LightningChartLib.WinForms.Charting.Series3D;
using LightningChartLib.WinForms.Charting.Views.View3D;
using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Views.ViewPolar;
using LightningChartLib.WinForms.Charting.Views;
using LightningChartLib.WinForms.Trader;
using LightningChartLib.WinForms.Charting.CustomControls;
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Linq;
using System.Windows.Forms;
using System.Timers;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using LightningChartLib.WinForms.Charting.Titles;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;

using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Chart.ChartComponent.Base;
using NCalc;
using Telerik.WinControls.UI;

namespace M4.M4Components.Chart.ChartComponent.Base
{
    public partial class LightningChartHelper : ILightningChartUIHelper
    {
        public const string RESULT_SERIES = "_RESULT";
        public const string REVERSE_RESULT_SERIES = "_REVERSE_RESULT";

        private LightningChartLib.WinForms.Charting.LightningChart _lightningChart;
        private LightningChartLib.WinForms.Trader.TradingChart _tradingChart;
        private LightningChartLib.WinForms.Charting.LightningChart _lightningChartZoomBar;
        private LightningChartLib.WinForms.Charting.LightningChart _lightningChartCursor;
        private RadGridView _grdInstruments;

        private LightningChartLib.WinForms.Charting.SeriesXY.FreeformPointLineSeries _lineSeries2D;
        private LightningChartLib.WinForms.Charting.SeriesXY.FreeformPointLineSeries _lineSeries2DZoomBar;
        private LightningChartLib.WinForms.Charting.Series3D.PointLineSeries3D _lineSeries3DLine;
        private LightningChartLib.WinForms.Charting.Series3D.PointLineSeries3D _lineSeries3DPoints;
        private SurfaceMeshSeries3D _mesh;
        private SurfaceGridSeries3D _grid;
        private SurfaceGridSeries3D _surfaceGridSeries3D;
        private List<SeriesPoint> _points;
        private SeriesEventMarkerList _markers;
        public ZoomBar Zoombar { get; set; }
        public System.Timers.Timer Timer { get; set; }


        /// <summary>
        /// Working color rows whose Value1 holds a data threshold computed by UpdateNumberColors.
        /// Assigning ColorScheme clears this list, so the next update rebuilds it from the scheme.
        /// </summary>
        private List<ColorSchemeRow> _numberColors = new List<ColorSchemeRow>();

        /// <summary>
        /// Same rows as _numberColors, but with thresholds spread over the ListDotSize range
        /// instead of the colored value's range.
        /// </summary>
        private List<ColorSchemeRow> _numberColorsDotSize = new List<ColorSchemeRow>();


        /// <summary>
        /// Extremes of the colored value from the last recalculation. UpdateNumberColors returns
        /// early when the current list has the same minimum and maximum, so the threshold loop is
        /// skipped.
        /// </summary>
        private double _minColor;
        private double _maxColor;

        /// <summary>
        /// Extremes of ListDotSize, refreshed on every recalculation that gets past the
        /// early-return checks.
        /// </summary>
        private double _minColorDotSize;
        private double _minDotSize;
        private double _maxColorDotSize;


        private ColorScheme _colorScheme;

        /// <summary>
        /// Offset added to the point index in GetTrueColor when withoutMin is false. For example,
        /// with _minI = 100, index 5 reads element 105 of the lists.
        /// </summary>
        private int _minI;
        private int _maxI;

        private int _numberI;

        private int _maxMinusMin;


        private double _numericDigit = 1;
        private bool _showPoints2D = true;
        private bool _showPoints3D = true;

        private double[] ArrayCopy;

        private Chart2D3D _chart2D3D;

        public string Decimals { get; set; }

        private Action<object, EventArgs> _zoombarLostFocus;

        private LightningChartLib.WinForms.Charting.PointLineSeries3DList _pointLinesList;
        private LightningChartLib.WinForms.Charting.SurfaceMeshSeries3DList _surfaceMeshesList;

        /// <summary>
        /// Per-symbol value lists keyed by symbol name. The ShowPoints3D setter looks up each key
        /// of DictionaryValueX in the Y, Z and DotSize dictionaries too, so every key must exist in
        /// all four.
        /// </summary>
        public Dictionary<string, NameWithListDouble> DictionaryValueX { get; set; } = new Dictionary<string, NameWithListDouble>();
        public Dictionary<string, NameWithListDouble> DictionaryValueY { get; set; } = new Dictionary<string, NameWithListDouble>();
        public Dictionary<string, NameWithListDouble> DictionaryValueZ { get; set; } = new Dictionary<string, NameWithListDouble>();
        public Dictionary<string, NameWithListDouble> DictionaryDotSize { get; set; } = new Dictionary<string, NameWithListDouble>();



        public Dictionary<string, List<DateTime>> DictionaryDateTime { get; set; } = new Dictionary<string, List<DateTime>>();

        public Dictionary<string, Dictionary<string, NameWithListDoubleAndDecimals>> DictionarySpiderChart { get; set; } = new Dictionary<string, Dictionary<string, NameWithListDoubleAndDecimals>>();


        public LightningChartSymbolManager SymbolsManager { get; set; }

        private bool _showingOnlyMainSymbol;

        public List<DateTime> Dates { get; set; }

        private List<int> _SPIndexes;



        /// <summary>
        /// Shared working lists read by UpdateNumberColors and GetTrueColor. The ShowPoints3D
        /// setter reassigns them to a symbol's lists by reference.
        /// </summary>
        public List<double> ListX { get; set; } = new List<double>();
        public List<double> ListY { get; set; } = new List<double>();
        public List<double> ListZ { get; set; } = new List<double>();
        public List<double> ListDotSize { get; set; } = new List<double>();

        public double ValueX { get; set; }
        public double ValueY { get; set; }
        public double ValueZ { get; set; }
        public double ValueDotSize { get; set; }

        /// <summary>
        /// The flag is stored before rebuilding. Multi2D redraws through AddMultiData2D, and every
        /// other mode, single ones included, goes through AddMultiData3D.
        /// </summary>
        public bool ShowingOnlyLastData
        {
            get => _showingOnlyLastData;
            set
            {
                _showingOnlyLastData = value;
                if (_chart2D3D == Chart2D3D.Multi2D)
                {
                    AddMultiData2D();
                    return;
                }

                AddMultiData3D();
            }
        }
        /// <summary>
        /// Same rebuild path as ShowingOnlyLastData. In the surface branch of ShowPoints3D, this
        /// flag limits drawing to the key equal to SymbolsManager.MainSymbol.
        /// </summary>
        public bool ShowingOnlyMainSymbol
        {
            get => _showingOnlyMainSymbol;
            set
            {
                _showingOnlyMainSymbol = value;
                if (_chart2D3D == Chart2D3D.Multi2D)
                {
                    AddMultiData2D();
                    return;
                }

                AddMultiData3D();
            }
        }
        /// <summary>
        /// Assigning a scheme empties both color row lists and zeroes the stored extremes.
        /// UpdateNumberColors therefore takes its list-rebuilding branch again on the next pass.
        /// The series are then removed and re-added.
        /// </summary>
        public ColorScheme ColorScheme
        {
            get => _colorScheme;
            set
            {
                _colorScheme = value;


                _numberColors.Clear();
                _numberColorsDotSize.Clear();

                _minColor = 0;
                _maxColor = 0;
                // The 2D series is checked first, so when it exists the 3D series are left
                // untouched.
                if (_lineSeries2D != null)
                {
                    _lightningChart.BeginUpdate();
                    _lineSeries2D.Clear();

                    // The gradient handler is detached and every freeform series is removed
                    // between BeginUpdate and EndUpdate, so the chart redraws once for the whole
                    // clear.
                    _lineSeries2D.CustomLinePointColoringAndShaping -= lineSeriesGradient_CustomLinePointColoringAndShaping;

                    _lightningChart.ViewXY.FreeformPointLineSeries.Clear();

                    _lightningChart.EndUpdate();
                    // Single2D re-adds one series; any other mode with a 2D series goes through
                    // the multi-symbol path.
                    if (_chart2D3D == Chart2D3D.Single2D)
                        AddData2D();
                    else
                        AddMultiData2D();

                }
                else if (_lineSeries3DLine != null)
                {
                    _lightningChart.BeginUpdate();
                    _lineSeries3DLine.Clear();
                    _lineSeries3DPoints.Clear();
                    _lightningChart.View3D.PointLineSeries3D.Clear();
                    _lightningChart.View3D.Annotations.Clear();
                    _lightningChart.EndUpdate();

                    // Single3D rebuilds one symbol; every other mode uses the multi-symbol 3D
                    // path.
                    if (_chart2D3D == Chart2D3D.Single3D)
                        AddData3D();

                    else
                        AddMultiData3D();
                }
            }
        }

        /// <summary>
        /// Toggles event-marker visibility. In Single2D only the markers of _lineSeries2D change,
        /// so that series must already exist; in other modes every freeform series in the view is
        /// updated.
        /// </summary>
        public bool ShowPoints2D { 
            get => _showPoints2D;
            set
            {
                _showPoints2D = value;
                if (_chart2D3D == Chart2D3D.Single2D)
                {
                    foreach(LightningChartLib.WinForms.Charting.EventMarkers.SeriesEventMarker marker in _lineSeries2D.SeriesEventMarkers)
                    {
                        marker.Visible = value;
                    }
                }
                else
                {
                    foreach(var serier in _lightningChart.ViewXY.FreeformPointLineSeries)
                    {
                        foreach (LightningChartLib.WinForms.Charting.EventMarkers.SeriesEventMarker marker in serier.SeriesEventMarkers)
                        {
                            marker.Visible = value;
                        }
                    }
                }
            } 
        }
        public bool ShowPoints3D
        {
            get => _showPoints3D;
            set
            {
                _showPoints3D = value;

                // The flag is always stored, but nothing is redrawn until a 3D line series or a
                // mesh exists.
                if (_lineSeries3DLine != null || _mesh != null)
                {
                    _lightningChart.BeginUpdate();

                    // True shows the point-line series and hides the surfaces; false does the
                    // reverse. Each branch then refreshes the data for the view it made visible.
                    if (_showPoints3D)
                    {
                        foreach (var surface in _lightningChart.View3D.SurfaceMeshSeries3D)
                        {
                            surface.Visible = false;
                        }

                        foreach (var line in _lightningChart.View3D.PointLineSeries3D)
                        {
                            line.Visible = true;
                        }



                        if (_chart2D3D == Chart2D3D.Single3D)
                            UpdatePrimary3D();
                        else
                            UpdatePrimaryMulti3D();
                    }
                    else
                    {
                        foreach (var surface in _lightningChart.View3D.SurfaceMeshSeries3D)
                        {
                            surface.Visible = true;
                        }
                        foreach (var line in _lightningChart.View3D.PointLineSeries3D)
                        {
                            line.Visible = false;
                        }




                        // The camera's X rotation is reset to a fixed 38 every time surfaces are
                        // switched on.
                        _lightningChart.View3D.Camera.RotationX = 38;

                        if (_chart2D3D == Chart2D3D.Single3D)
                        {
                            UpdatePrimary3DSurface();

                        }
                        else
                        {

                            // The Y axis starts with Minimum at double.MaxValue and Maximum at
                            // double.MinValue, an empty range for the per-symbol surface updates
                            // below to work from.
                            _lightningChart.View3D.YAxisPrimary3D.Minimum = double.MaxValue;
                            _lightningChart.View3D.YAxisPrimary3D.Maximum = double.MinValue;
                            foreach (var key in DictionaryValueX.Keys)
                            {
                                // Symbols with no X values are skipped. With ShowingOnlyMainSymbol
                                // set, only the main symbol's key passes.
                                if (DictionaryValueX[key].List.Count != 0)
                                {
                                    if (ShowingOnlyMainSymbol)
                                    {
                                        if (key != SymbolsManager.MainSymbol)
                                            continue;
                                    }

                                    // These are reference assignments, so after the loop the
                                    // shared lists point at the last symbol processed, not at the
                                    // earlier working data.
                                    ListX = DictionaryValueX[key].List;
                                    ListY = DictionaryValueY[key].List;
                                    ListZ = DictionaryValueZ[key].List;
                                    ListDotSize = DictionaryDotSize[key].List;

                                    UpdatePrimary3DSurfaceMulti();

                                }

                            }
                        }



                    }


                    // EndUpdate closes the batch opened above, and Invalidate then requests a
                    // repaint.
                    _lightningChart.EndUpdate();


                    // Force redraw
                    _lightningChart.Invalidate();
                }
            }
        }



        private DateTime _minDate = DateTime.MinValue;
        private DateTime _maxDate = DateTime.MinValue;
        private DateTime _trueDate = DateTime.MinValue;

        private object _lightningChartLock = new object();

        private bool _showingOnlyLastData = true;

        /// <summary>
        /// Running extremes start at opposite ends of the double range, so any finite value is
        /// below each minimum and above each maximum.
        /// </summary>
        private double _minX = double.MaxValue;
        private double _minY = double.MaxValue;
        private double _minZ = double.MaxValue;

        private double _maxX = double.MinValue;
        private double _maxY = double.MinValue;
        private double _maxZ = double.MinValue;

        private double _minSurface = double.MaxValue;
        private double _maxSurface = double.MinValue;




        /// <summary>
        /// Stores the controls, configures the cursor chart, then sets the zoom bar chart's first X
        /// axis to DateTime and binds one freeform series to its first X and Y axes. Both charts
        /// need at least one X and one Y axis. _SPIndexes is created only in SpiderChart mode and
        /// stays null otherwise.
        /// </summary>
        public LightningChartHelper(LightningChartLib.WinForms.Charting.LightningChart lightningChart, LightningChartLib.WinForms.Charting.CustomControls.ZoomBar zoombar, LightningChartLib.WinForms.Trader.TradingChart tradingChart, LightningChartLib.WinForms.Charting.LightningChart lightningChartZoomBar, Chart2D3D Chart2D3D, LightningChartLib.WinForms.Charting.LightningChart lightningChartCursor, Action<object,EventArgs> zoombarLostFocus, RadGridView grdInstruments)
        {
            _lightningChart = lightningChart;
            Zoombar = zoombar;
            _tradingChart = tradingChart;
            _lightningChartZoomBar = lightningChartZoomBar;
            _lightningChartCursor = lightningChartCursor;
            _chart2D3D = Chart2D3D;
            _zoombarLostFocus = zoombarLostFocus;
            _grdInstruments = grdInstruments;



            // This runs after the field assignments because it works on _lightningChartCursor.
            FirstChangelightningChartZoomBar();
            var xAxis = _lightningChartZoomBar.ViewXY.XAxes[0];
            xAxis.ValueType = AxisValueType.DateTime;

            _lineSeries2DZoomBar = new FreeformPointLineSeries(_lightningChartZoomBar.ViewXY, xAxis, _lightningChartZoomBar.ViewXY.YAxes[0]);
            _lightningChartZoomBar.ViewXY.FreeformPointLineSeries.Add(_lineSeries2DZoomBar);

            _lightningChart.View3D.LegendBox.Visible = false;


            if(_chart2D3D == Chart2D3D.SpiderChart)
                _SPIndexes = new List<int>();

        }

        /// <summary>
        /// Brackets the zoom bar refresh in BeginUpdate/EndUpdate and does nothing when Zoombar is
        /// null.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            if (Zoombar != null)
            {
                Zoombar.BeginUpdate();
                UpdateZoombar();
                Zoombar.EndUpdate();
            }
        }

        private void UpdateZoombar()
        {
            Zoombar.InvalidateYAxis();
        }

        /// <summary>
        /// Sets the cursor chart's first X axis to DateTime with automatic spacing off and a fixed
        /// MajorDiv of 0.001, and adds an empty freeform series. It then adds a second X and Y axis
        /// with custom ticks, a transparent axis line and a dotted grid in the title color, and
        /// blocks scaling and interaction on both. The primary axes' range changes are mirrored
        /// onto these secondary axes.
        /// </summary>
        private void FirstChangelightningChartZoomBar()
        {
            _lightningChartCursor.BeginUpdate();
            var xAxis = _lightningChartCursor.ViewXY.XAxes[0];
            xAxis.ValueType = AxisValueType.DateTime;
            xAxis.AutoDivSpacing = false;
            xAxis.MajorDiv = 0.001;
            xAxis.KeepDivCountOnRangeChange = false;
            _lightningChartCursor.ViewXY.FreeformPointLineSeries.Add(new FreeformPointLineSeries(_lightningChartCursor.ViewXY, xAxis, _lightningChartCursor.ViewXY.YAxes[0]));

            var view = _lightningChartCursor.ViewXY;
            var yaxis = view.YAxes[0];

            view.AxisLayout.YAxisAutoPlacement = YAxisAutoPlacement.LeftThenRight;
            view.AxisLayout.XAxisAutoPlacement = XAxisAutoPlacement.TopThenBottom;
            var xAxis2 = new AxisX(view);
            xAxis2.AllowUserInteraction = false;
            xAxis2.AutoFormatLabels = false;
            xAxis2.CustomTicksEnabled = true;
            xAxis2.AxisColor = Color.Transparent;
            xAxis2.MajorGrid.Color = _lightningChartCursor.Title.Color;
            xAxis2.MajorGrid.Pattern = LinePattern.Dot;
            xAxis2.LabelsColor = _lightningChartCursor.Title.Color;
            xAxis2.Title.Visible = false;
            xAxis2.MajorDivTickStyle.Color = _lightningChartCursor.Title.Color;
            xAxis2.LabelsFont = new Font("Segoe UI", 10, FontStyle.Bold);
            xAxis2.AllowScaling = false;
            view.XAxes.Add(xAxis2);
            AxisY yAxis = new AxisY(view);
            yAxis.AllowUserInteraction = false;
            yAxis.AutoFormatLabels = false;
            yAxis.CustomTicksEnabled = true;
            yAxis.AxisColor = Color.Transparent;
            yAxis.MajorGrid.Color = _lightningChartCursor.Title.Color;
            yAxis.MajorGrid.Pattern = LinePattern.Dot;
            yAxis.LabelsColor = _lightningChartCursor.Title.Color;
            yAxis.Title.Visible = false;
            yAxis.MajorDivTickStyle.Color = _lightningChartCursor.Title.Color;
            yAxis.LabelsFont = new Font("Segoe UI", 10, FontStyle.Bold);
            yAxis.AllowScaling = false;
            view.YAxes.Add(yAxis);

            // The handlers write to XAxes[1] and YAxes[1], so the secondary axes are added before
            // Fit and ZoomToFit can change any range.
            xAxis.RangeChanged += XAxis_RangeChanged;
            yaxis.RangeChanged += YAxis_RangeChanged;

            yaxis.Fit(10, out bool valueRangeSetSuccessfully, true, false);
            view.ZoomToFit();

            // The cursor mouse handler is subscribed here once already. A later ChangeCursor(true)
            // without a prior ChangeCursor(false) adds a second subscription, and the handler then
            // runs twice per move.
            _lightningChartCursor.MouseMove += _chart_MouseMove;
            _lightningChartCursor.EndUpdate();
        }
        
        public void ChangeCursor(bool Activate)
        {
            if (Activate)
                _lightningChartCursor.MouseMove += _chart_MouseMove;
            else
                _lightningChartCursor.MouseMove -= _chart_MouseMove;
        }

        /// <summary>
        /// Rendering of the primary change is cancelled and its new range is copied onto the
        /// secondary Y axis. The secondary axis therefore tracks the primary one with a single
        /// redraw.
        /// </summary>
        private void YAxis_RangeChanged(object sender, LightningChartLib.WinForms.Charting.Axes.RangeChangedEventArgs e)
        {
            e.CancelRendering = true;
            _lightningChartCursor.ViewXY.YAxes[1].SetRange(e.NewMin, e.NewMax);
        }

        /// <summary>
        /// Same mirroring as YAxis_RangeChanged, applied to the second X axis.
        /// </summary>
        private void XAxis_RangeChanged(object sender, LightningChartLib.WinForms.Charting.Axes.RangeChangedEventArgs e)
        {
            e.CancelRendering = true;
            _lightningChartCursor.ViewXY.XAxes[1].SetRange(e.NewMin, e.NewMax);
        }


        /// <summary>
        /// Returns true only when thresholds were recalculated. For Scale 2 it keeps the scheme's
        /// inner rows once and always returns false until ColorScheme is reassigned. For other
        /// scales it refreshes thresholds whenever the colored value's minimum or maximum changes.
        /// The lists read here must be non-empty, because Enumerable.Max and Min throw on an empty
        /// sequence.
        /// </summary>
        private bool UpdateNumberColors()
        {
            if (_numberColors.Count != 0 && ColorScheme.Scale == 2)
            {
                return false;
            }

            // Only rows 1 to Count-2 are kept, so index 0 of _numberColors is scheme row 1. Both
            // lists hold the scheme's own row objects, and Value1 is set to the raw Value.
            if (_numberColors.Count == 0 && ColorScheme.Scale == 2)
            {
                for (int i = 1; i < ColorScheme.Rows.Count - 1; i++)
                {
                    ColorScheme.Rows[i].Value1 = (double)ColorScheme.Rows[i].Value;
                    _numberColors.Add(ColorScheme.Rows[i]);
                    _numberColorsDotSize.Add(ColorScheme.Rows[i]);
                }

                return false;
            }
            else if (_numberColors.Count == 0 && ColorScheme.Scale != 2)
            {
                // For the other scales, both lists are replaced with DeepCopy of all the scheme's
                // rows, so their indexes match the scheme's.
                _numberColors = ColorScheme.Rows.DeepCopy();
                _numberColorsDotSize = ColorScheme.Rows.DeepCopy();

            }

            // IF MAX IS SAME AS OLD ONE, NO NEED TO CALCULATE THE COLORS
            if (ColorScheme.ColorObject == "X")
            {
                if (ListX.Max() != _maxColor || ListX.Min() != _minColor)
                {
                    _maxColor = ListX.Max();
                    _minColor = ListX.Min();
                }
                else
                    return false;
            }
            else if (ColorScheme.ColorObject == "Y")
            {
                if (ListY.Max() != _maxColor || ListY.Min() != _minColor)
                {
                    _maxColor = ListY.Max();
                    _minColor = ListY.Min();
                }
                else
                    return false;
            }
            else if (ColorScheme.ColorObject == "Z")
            {
                if (ListZ.Max() != _maxColor || ListZ.Min() != _minColor)
                {
                    _maxColor = ListZ.Max();
                    _minColor = ListZ.Min();
                }
                else
                    return false;
            }
            else if (ColorScheme.ColorObject == "DotSize")
            {
                if (ListX.Max() != _maxColor || ListX.Min() != _minColor)
                {
                    _maxColor = ListDotSize.Max();
                    _minColor = ListDotSize.Min();
                }
                else
                    return false;
            }

            // A ColorObject outside X, Y, Z and DotSize reaches this point with the previous
            // extremes unchanged.
            var maxMinusMin = _maxColor - _minColor;

            _maxColorDotSize = ListDotSize.Max();
            _minColorDotSize = ListDotSize.Min();

            var maxMinusMinDotSize = _maxColorDotSize - _minColorDotSize;

            // Each inner row's Value is used as a fraction of the range. For example, with a
            // minimum of 10, a maximum of 50 and a row Value of 0.25, the threshold is 40 × 0.25 +
            // 10 = 20.
            for (int i = 1; i < ColorScheme.Rows.Count - 1; i++)
            {
                _numberColors[i].Value1 = (maxMinusMin * (double)ColorScheme.Rows[i].Value) + _minColor;
                _numberColorsDotSize[i].Value1 = (maxMinusMinDotSize * (double)ColorScheme.Rows[i].Value) + _minColorDotSize;
            }

            // Below scale 2, the first and last rows are pinned to the exact data minimum and
            // maximum instead of being scaled.
            if (ColorScheme.Scale < 2)
            {
                _numberColors[0].Value1 = _minColor;
                _numberColors[_numberColors.Count - 1].Value1 = _maxColor;

                _numberColorsDotSize[0].Value1 = _minColorDotSize;
                _numberColorsDotSize[_numberColorsDotSize.Count - 1].Value1 = _maxColorDotSize;
            }


            return true;
        }

        /// <summary>
        /// Picks the value that drives the color of point i and passes it, with the matching dot
        /// size, to GetColor. In 2D the value is X when ColorObject is "X" and Y otherwise. In 3D
        /// it is X, then Y, with Z for anything else. A negative i selects the last element of each
        /// list. When withoutMin is true, i is used as an absolute index; otherwise _minI is added
        /// to it.
        /// </summary>
        private (Color color, Color borderColor) GetTrueColor(int i, bool withoutMin = false)
        {
            if (_lineSeries2D != null)
            {
                if (i >= 0)
                {
                    if (!withoutMin)
                        return GetColor(ColorScheme.ColorObject == "X" ? ListX[i + _minI] : ListY[i + _minI], ListDotSize[i + _minI]);
                    else
                        return GetColor(ColorScheme.ColorObject == "X" ? ListX[i] : ListY[i], ListDotSize[i]);
                }
                else
                    return GetColor(ColorScheme.ColorObject == "X" ? ListX[(ListX.Count - 1)] : ListY[(ListY.Count - 1)], ListDotSize[(ListDotSize.Count - 1)]);
            }
            else
            {
                if (i >= 0)
                {
                    if (!withoutMin)
                        return GetColor(ColorScheme.ColorObject == "X" ? ListX[i + _minI] :
                                         ColorScheme.ColorObject == "Y" ? ListY[i + _minI] :
                                         ListZ[i + _minI], ListDotSize[i + _minI]);
                    else
                        return GetColor(ColorScheme.ColorObject == "X" ? ListX[i] :
                                        ColorScheme.ColorObject == "Y" ? ListY[i] :
                                        ListZ[i], ListDotSize[i]);

                }
                else
                    return GetColor(ColorScheme.ColorObject == "X" ? ListX[(ListX.Count - 1)] :
                                    ColorScheme.ColorObject == "Y" ? ListY[(ListY.Count - 1)] :
                                    ListZ[(ListZ.Count - 1)], ListDotSize[(ListDotSize.Count - 1)]);
            }
        }


    }
}
