/*
 * Draws a four-quadrant scatter chart in which each visible series is plotted as a trail of
 * points, with Ratio on the horizontal axis and Momentum on the vertical, both centered on the
 * value 100. OnPaint recomputes the plot area from the control size. It then fills the quadrants
 * split at the pixel position of 100 and draws, in order, the grid, series, axis highlights,
 * titles, tick labels, quadrant names and a centered caption. The mouse handlers and the two zoom
 * methods only change XScale, YScale, _xOffset and _yOffset and then invalidate, so every view
 * change reaches the screen through the next paint. Changes to the Series list also trigger a
 * repaint through its ListChanged event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using CustomUi.JALVANEX.Helpers;

namespace CustomUi.JALVANEX
{
    /// <summary>
    /// Represents a Relative Rotation Graph
    /// </summary>
    public partial class RelativeRotationGraph : UserControl
    {
        /// <summary>
        /// Width in pixels of the curve drawn through a series trail.
        /// </summary>
        private const float penWidth = 2.0f;
        /// <summary>
        /// Inset in pixels for quadrant titles placed against the right, top and bottom edges of
        /// the plot.
        /// </summary>
        private const int quadrantMargin = 10;
        /// <summary>
        /// Diameter of the last (current) point of each series; it also serves as the inset for
        /// left-side quadrant titles and the caption, and as padding in their fit tests.
        /// </summary>
        private const float currentPointRadius = 10;
        /// <summary>
        /// Diameter of every earlier point in a trail.
        /// </summary>
        private const float trailPointRadius = 4;
        /// <summary>
        /// Zoom factor change per unit of wheel delta, 0.001; a wheel delta of 120 gives 0.12, so
        /// the scale grows to 112% or, for -120, shrinks to 88%.
        /// </summary>
        private const float zoomStep = 0.1f / 100;
        /// <summary>
        /// Lower bound for XScale and YScale, in pixels per unit, applied after wheel zoom and when
        /// a scale turns infinite.
        /// </summary>
        private const float minScale = 2.0f;
        /// <summary>
        /// Smallest grid spacing in pixels that GetStep accepts; also the upper limit of
        /// QuadrantTitleMargin.
        /// </summary>
        private const int minGridSize = 50;
        private const int maxZoomStep = 200;
        /// <summary>
        /// Pixels left free on each side of the plot when ZoomToPoints or ZoomToCenter fit the
        /// data.
        /// </summary>
        private const int zoomMargin = 20;
        private const string jsonDateFormat = "yyyyMMdd";
        /// <summary>
        /// Sample string measured with Font to reserve room for tick labels: its width sets the
        /// strip right of the plot and its height the strip below it.
        /// </summary>
        private const string axisFormat = "99,000";

        /// <summary>
        /// Instantiates the Relative Rotation Graph class.
        /// </summary>
        public RelativeRotationGraph()
        {
            InitializeComponent();
            DoubleBuffered = true;
            // ListChanged must be raised so that adding, removing or changing series repaints the
            // control through OnSeriesChanged.
            Series.RaiseListChangedEvents = true;
            Series.ListChanged += OnSeriesChanged;
        }

        /// <summary>
        /// Candidate grid steps in data units, ascending; GetStep picks the first whose pixel size
        /// exceeds minGridSize.
        /// </summary>
        float[] _steps = new float[] { 0.01f, 0.02f, 0.05f, 0.1f, 0.2f, 0.5f, 1, 2, 5, 10, 20, 100, 200, 500, 1000, 2000, 5000, 10000 };
        /// <summary>
        /// Read once at construction; true while the control is hosted by the forms designer, where
        /// the first paint centers value 100 instead of zooming to data.
        /// </summary>
        bool _isDesignMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        /// <summary>
        /// The first date.
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// The graph width.
        /// </summary>
        public int GraphWidth { get; set; }

        /// <summary>
        /// The graph height.
        /// </summary>
        public int GraphHeight { get; set; }

        /// <summary>
        /// The last date.
        /// </summary>
        public DateTime EndDate { get; set; }

        private int quadrantTitleMargin = 5;
        /// <summary>
        /// Sets the quadrant title padding.
        /// </summary>
        [Description("Quadrant title padding")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int QuadrantTitleMargin
        {
            get { return quadrantTitleMargin; }
            set
            {
                // Values outside 1 to 50 are dropped without error and the old margin stays.
                if (value > 0 && value <= minGridSize)
                {
                    quadrantTitleMargin = value;
                    Invalidate();
                }
            }
        }

        private int axisMargin = 5;
        /// <summary>
        /// Sets the axis values padding.
        /// </summary>
        [Description("Axis values padding")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int AxisMargin
        {
            get { return axisMargin; }
            set
            {
                // Only 1 to 30 pixels are accepted; this padding separates the plot edge from the
                // tick labels on both axes and also shrinks the plot, since OnPaint subtracts it
                // twice from each dimension.
                if (value > 0 && value <= 30)
                {
                    axisMargin = value;
                    Invalidate();
                }
            }
        }

        private int quadrantAreaAlpha = 100;
        /// <summary>
        /// Sets the alpha effect for the quadrant area.
        /// </summary>
        [Description("Quadrant area alpha")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int QuadrantAreaAlpha
        {
            get { return quadrantAreaAlpha; }
            set
            {
                // Alpha must be 1 to 255; zero and larger values are ignored. DrawBackground
                // combines it with each quadrant color.
                if (value > 0 && value <= 255)
                {
                    quadrantAreaAlpha = value;
                    Invalidate();
                }
            }
        }

        private int gridAlpha = 100;
        /// <summary>
        /// Sets the alpha effect for the graph grid.
        /// </summary>
        [Description("Graph grid alpha")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int GridAlpha
        {
            get { return gridAlpha; }
            set
            {
                // Accepted range 1 to 255. Used for the origin grid lines and also as the alpha of
                // the caption drawn by DrawWaterMark.
                if (value > 0 && value <= 255)
                {
                    gridAlpha = value;
                    Invalidate();
                }
            }
        }

        private int gridAlphaLight = 80;
        /// <summary>
        /// Sets the alpha effect for the graph grid lines.
        /// </summary>
        [Description("Graph grid alpha light")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int GridAlphaLight
        {
            get { return gridAlphaLight; }
            set
            {
                // Accepted range 1 to 255; applies to the lighter grid lines between the origin
                // lines.
                if (value > 0 && value <= 255)
                {
                    gridAlphaLight = value;
                    Invalidate();
                }
            }
        }

        private bool drawDottedGrid = true;
        /// <summary>
        /// Sets if the grid lines will be drow using dots or with continous lines.
        /// </summary>
        [Description("Draw dotted grid")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool DrawDottedGrid
        {
            get { return drawDottedGrid; }
            set
            {
                // DrawGrid reads this when choosing a 1-on, 5-off dot pattern; this setter does
                // not call Invalidate, so the change shows at the next repaint.
                drawDottedGrid = value;
            }
        }

        private Font quadrantFont = new Font("Sans Serif", 24f);
        /// <summary>
        /// Sets the font for the quadrant names.
        /// </summary>
        [Description("Quadrant Names Font")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font QuadrantNamesFont
        {
            get { return quadrantFont; }
            set
            {
                // Used both to measure and to draw the four quadrant titles, so a larger font can
                // hide titles that no longer fit their quadrant.
                quadrantFont = value;
                Invalidate();
            }
        }

        private Font titleFont = new Font("Sans Serif", 12f);
        /// <summary>
        /// Sets the font for the main title.
        /// </summary>
        [Description("Title Font")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font TitleFont
        {
            get { return titleFont; }
            set
            {
                // Used by DrawWaterMark to measure and draw the centered caption.
                titleFont = value;
                Invalidate();
            }
        }

        private Font labelsFont = new Font("Sans Serif", 12f);
        /// <summary>
        /// Sets the font for the labels.
        /// </summary>
        [Description("Labels font color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font LabelsFont
        {
            get { return labelsFont; }
            set
            {
                // Font of the series name drawn beside each series' current point.
                labelsFont = value;
                Invalidate();
            }
        }

        private Color topLeftQuadrantColor = Color.Purple;
        /// <summary>
        /// Sets the color of the top left quandrant.
        /// </summary>
        [Description("Top left quadrant fill color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color TopLeftQuadrantColor
        {
            get { return topLeftQuadrantColor; }
            set
            {
                // Drawn at quadrantAreaAlpha as the fill left of and above the origin, and at full
                // opacity for that quadrant's title.
                topLeftQuadrantColor = value;
                Invalidate();
            }
        }

        private string topLeftQuadrantTitle = "Top left";
        /// <summary>
        /// Sets the title of the top left quadrant.
        /// </summary>
        [Description("Top left quadrant title")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string TopLeftQuadrantTitle
        {
            get { return topLeftQuadrantTitle; }
            set
            {
                topLeftQuadrantTitle = value;
                Invalidate();
            }
        }

        private Color topRightQuadrantColor = Color.LawnGreen;
        /// <summary>
        /// Sets the color of the top right quadrant.
        /// </summary>
        [Description("Top right quadrant fill color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color TopRightQuadrantColor
        {
            get { return topRightQuadrantColor; }
            set
            {
                topRightQuadrantColor = value;
                Invalidate();
            }
        }

        private string topRightQuadrantTitle = "Top right";
        /// <summary>
        /// Sets the title of the top right quadrant.
        /// </summary>
        [Description("Top right quadrant title")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string TopRightQuadrantTitle
        {
            get { return topRightQuadrantTitle; }
            set
            {
                topRightQuadrantTitle = value;
                Invalidate();
            }
        }

        private Color bottomLeftQuadrantColor = Color.OrangeRed;
        /// <summary>
        /// Sets the color of the bottom left quandrant.
        /// </summary>
        [Description("Bottom left quadrant fill color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BottomLeftQuadrantColor
        {
            get { return bottomLeftQuadrantColor; }
            set
            {
                bottomLeftQuadrantColor = value;
                Invalidate();
            }
        }

        private Color titleColor = Color.LightBlue;
        /// <summary>
        /// Sets the color of the title.
        /// </summary>
        [Description("Title color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color TitleColor
        {
            get { return titleColor; }
            set
            {
                titleColor = value;
                Invalidate();
            }
        }

        private string bottomLeftQuadrantTitle = "Bottom left";
        /// <summary>
        /// Sets the title of the bottom left quandrant
        /// </summary>
        [Description("Bottom left quadrant title")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string BottomLeftQuadrantTitle
        {
            get { return bottomLeftQuadrantTitle; }
            set
            {
                bottomLeftQuadrantTitle = value;
                Invalidate();
            }
        }

        private Color bottomRightQuadrantColor = Color.Yellow;
        /// <summary>
        /// Sets the color of the bottom right quandrant.
        /// </summary>
        [Description("Bottom right quadrant fill color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BottomRightQuadrantColor
        {
            get { return bottomRightQuadrantColor; }
            set
            {
                bottomRightQuadrantColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Filled over the right or bottom axis strip while the pointer hovers there, marking which
        /// axis a drag or wheel acts on.
        /// </summary>
        private Color axisHighlightColor = Color.FromArgb(100, Color.LightSteelBlue);
        /// <summary>
        /// Sets the color of the axis when hover in the area.
        /// </summary>
        [Description("Axis highlight color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color AxisHighlightColor
        {
            get { return axisHighlightColor; }
            set
            {
                axisHighlightColor = value;
                Invalidate();
            }
        }

        private string bottomRightQuadrantTitle = "Bottom right";
        /// <summary>
        /// Sets the title of the bottom right quandrant
        /// </summary>
        [Description("Bottom right quadrant title")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string BottomRightQuadrantTitle
        {
            get { return bottomRightQuadrantTitle; }
            set
            {
                bottomRightQuadrantTitle = value;
                Invalidate();
            }
        }

        private string axisYTitle = "JdK RS-Momentum";
        /// <summary>
        /// Sets the Y axis title.
        /// </summary>
        [Description("Y axis title")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string AxisYTitle
        {
            get { return axisYTitle; }
            set
            {
                axisYTitle = value;
                Invalidate();
            }
        }

        private string axisXTitle = "JdK RS-Ratio";
        /// <summary>
        /// Sets the X axis title.
        /// </summary>
        [Description("X axis title")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string AxisXTitle
        {
            get { return axisXTitle; }
            set
            {
                axisXTitle = value;
                Invalidate();
            }
        }

        private Font axisTitleFont = new Font("Sans Serif", 12f);
        /// <summary>
        /// Sets the axis titles font.
        /// </summary>
        [Description("Axis titles font")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font AxisTitleFont
        {
            get { return axisTitleFont; }
            set
            {
                axisTitleFont = value;
                Invalidate();
            }
        }

        private int axisTitleMargin = 10;
        /// <summary>
        /// Sets the axis titles margin.
        /// </summary>
        [Description("Axis titles margin")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int AxisTitleMargin
        {
            get { return axisTitleMargin; }
            set
            {
                // Distance of the rotated Y title from the left edge and of the X title from the
                // bottom of the plot; unlike the other margins it is not range checked.
                axisTitleMargin = value;
                Invalidate();
            }
        }

        private Color axisTitlesColor = Color.FromArgb(150, Color.Black);
        /// <summary>
        /// Sets the color of the axis titles.
        /// </summary>
        [Description("Axis titles color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color AxisTitlesColor
        {
            get { return axisTitlesColor; }
            set
            {
                axisTitlesColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Hidden from designer serialization, so series are supplied at run time; ListChanged on
        /// this list drives repaints.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<SeriesData> Series { get; set; } = new BindingList<SeriesData>();
        /// <summary>
        /// Pixels per data unit on the horizontal axis; with _xOffset it maps Ratio r to x = (r -
        /// 100) * XScale + _xOffset.
        /// </summary>
        public float XScale { get; set; } = 100;
        /// <summary>
        /// Pixels per data unit vertically; Momentum m maps to y = (100 - m) * YScale + _yOffset,
        /// so larger values are drawn higher.
        /// </summary>
        public float YScale { get; set; } = 100;
        /// <summary>
        /// When false, only the last point of each series is drawn and no curve connects the trail.
        /// </summary>
        public bool DrawTrails { get; set; } = true;
        public bool DrawLabels { get; set; } = true;
        /// <summary>
        /// Checked on the first non-design paint to fit the view to the dated points through
        /// ZoomToPoints(true).
        /// </summary>
        public bool ZoomToSelectionOnLoad { get; set; }
        /// <summary>
        /// Hover state of the bottom (X) and right (Y) axis strips, set by OnMouseMove and painted
        /// by DrawAxis.
        /// </summary>
        bool _doHighlightX = false;
        bool _doHighlightY = false;
        /// <summary>
        /// False until the first paint has set the initial scale and offsets.
        /// </summary>
        bool _init = false;
        /// <summary>
        /// Which axes the current drag or wheel affects, derived from the pointer position against
        /// the plot size of the last paint.
        /// </summary>
        bool _useX;
        bool _useY;
        /// <summary>
        /// Pixel positions of the value 100 on each axis; they may fall outside the plot when the
        /// view is panned.
        /// </summary>
        int _xOffset;
        int _yOffset;
        /// <summary>
        /// Offsets and pointer position captured at mouse down; a drag sets each offset to its
        /// start value plus the pointer's travel.
        /// </summary>
        int _xOffsetStart;
        int _yOffsetStart;
        int _dragStartX;
        int _dragStartY;

        /// <summary>
        /// Event handler for resize control.
        /// </summary>
        /// <param name="e">The event handler.</param>
        protected override void OnResize(EventArgs e)
        {
            // Only repaints; OnPaint recomputes the plot size from the new control size, while the
            // offsets keep their pixel values.
            Invalidate();
        }

        /// <summary>
        /// Event handler for mouse up.
        /// </summary>
        /// <param name="e">The event handler.</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ends the drag started in OnMouseDown; later moves only update hover highlights.
            Capture = false;
        }

        /// <summary>
        /// Event handler for mouse leaves control.
        /// </summary>
        /// <param name="e">The event handler.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // While a drag holds capture, the pointer may leave the control without clearing the
            // highlight.
            if (!Capture)
            {
                _doHighlightX = false;
                _doHighlightY = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Event handler for mouse wheel change.
        /// </summary>
        /// <param name="e">The event handler.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Wheel zoom is ignored during a drag so scale and offsets don't change beneath it.
            if (Capture) return;
            float step = zoomStep * e.Delta;
            if (_useX)
            {
                // Zooms around the pointer: the data distance under the cursor is kept and the
                // offset is solved so it stays at e.X. Example: e.X 300, _xOffset 200, XScale 100
                // gives 1 unit; a +120 delta makes XScale 112 and _xOffset 300 - 112 = 188, so
                // Ratio 101 remains at pixel 300.
                float cursorUnitsX = (e.X - _xOffset) / XScale;
                XScale *= 1 + step;
                // Clamped after multiplying, so repeated zoom-out stops at 2 pixels per unit;
                // there is no upper bound.
                if (XScale < minScale) XScale = minScale;
                _xOffset = (int)(-(cursorUnitsX * XScale) + e.X);
            }
            if (_useY)
            {
                // Same anchoring for the vertical axis, using e.Y and YScale.
                float cursorUnitsY = (e.Y - _yOffset) / YScale;
                YScale *= 1 + step;
                if (YScale < minScale) YScale = minScale;
                _yOffset = (int)(-(cursorUnitsY * YScale) + e.Y);
            }
            // Over the bottom-right corner neither axis is active and nothing repaints.
            if (_useX || _useY)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Event handler for mouse down.
        /// </summary>
        /// <param name="e">The event handler.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press in the corner beyond both the plot's right and bottom edges starts no drag.
            if (e.X > GraphWidth && e.Y > GraphHeight) return;
            Capture = true;
            // Pressing inside the plot pans both axes; in the right strip only Y, in the bottom
            // strip only X.
            _useY = e.Y < GraphHeight;
            _useX = e.X < GraphWidth;
            _dragStartX = e.X;
            _dragStartY = e.Y;
            _xOffsetStart = _xOffset;
            _yOffsetStart = _yOffset;
        }

        /// <summary>
        /// Event handler for mouse move.
        /// </summary>
        /// <param name="e">The event handler.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Axis flags are refreshed on every move, so the axes a drag moves can change as the
            // pointer crosses the plot edges.
            _useY = e.Y < GraphHeight;
            _useX = e.X < GraphWidth;
            if (Capture)
            {
                // Offsets come from the start values plus the total travel since the press, not
                // from per-move deltas.
                if (_useX) _xOffset = _xOffsetStart + e.X - _dragStartX;
                if (_useY) _yOffset = _yOffsetStart + e.Y - _dragStartY;
                Invalidate();
            }
            else if (e.X > GraphWidth && e.Y < GraphHeight)
            {
                // Right axis strip: highlight it; repaint and set the vertical-resize cursor only
                // when entering, not on every move inside.
                bool invalidate = _doHighlightY;
                _doHighlightY = true;
                _doHighlightX = false;
                if (!invalidate)
                {
                    Invalidate();
                    Cursor = Cursors.SizeNS;
                }
            }
            else if (e.X < GraphWidth && e.Y > GraphHeight)
            {
                // Bottom axis strip: same handling with the horizontal-resize cursor.
                var invalidate = _doHighlightX;
                _doHighlightX = true;
                _doHighlightY = false;
                if (!invalidate)
                {
                    Invalidate();
                    Cursor = Cursors.SizeWE;
                }
            }
            else
            {
                // Inside the plot or in the corner: clear both highlights, repainting only if one
                // was shown.
                var invalidate = _doHighlightX || _doHighlightY;
                _doHighlightX = false;
                _doHighlightY = false;
                Cursor = Cursors.Default;
                if (invalidate)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Clamps val into the range min to max.
        /// </summary>
        private int BoundValue(int val, int min, int max)
        {
            if (val < min) return min;
            return val > max ? max : val;
        }

        /// <summary>
        /// Get the adjusted value of the width of the graph.
        /// </summary>
        /// <param name="value">The canvas width.</param>
        /// <returns>The bounded value.</returns>
        public int AdjustedWidth(int value)
        {
            // Pins the origin's x pixel to the plot so the quadrant split stays visible: _xOffset
            // -50 gives 0 (the whole plot is right quadrants), and 900 with a 500-wide plot gives
            // 500.
            return BoundValue(value, 0, GraphWidth);
        }

        /// <summary>
        /// Get the adjusted value of the height of the graph.
        /// </summary>
        /// <param name="value">The canvas height.</param>
        /// <returns>The bounded value.</returns>
        public int AdjustedHeight(int value)
        {
            // Vertical counterpart, bounding _yOffset to 0..GraphHeight.
            return BoundValue(value, 0, GraphHeight);
        }

        /// <summary>
        /// Event handler for redraw the graph.
        /// </summary>
        /// <param name="e">The event handler.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            try
            {
                // Tick labels get a strip sized by the sample string plus twice axisMargin on the
                // right and below; the plot fills the rest. Example: control 551 wide, sample 40
                // wide, margin 5 gives GraphWidth 501.
                SizeF fontSize = g.MeasureString(axisFormat, Font);
                GraphWidth = Width - (int)fontSize.Width - axisMargin * 2;
                GraphHeight = Height - (int)fontSize.Height - axisMargin * 2;
                // First paint only: GraphWidth and GraphHeight must already be set here, because
                // ZoomToPoints and centering both use them.
                if (!_init)
                {
                    if (!_isDesignMode && this.ZoomToSelectionOnLoad)
                    {
                        ZoomToPoints(true);
                    }
                    else
                    {
                        // The default view puts value 100 at the plot center.
                        _xOffset = GraphWidth / 2;
                        _yOffset = GraphHeight / 2;
                    }
                    _init = true;
                }
                // Offsets bounded to the plot give the positions of the quadrant split and the
                // origin grid lines.
                int adjustedWidth = AdjustedWidth(_xOffset);
                int adjustedHeigth = AdjustedHeight(_yOffset);
                // Drawing order matters: fills first, then border and grid, series, axis highlight
                // and labels, then quadrant titles and caption on top.
                DrawBackground(g, adjustedWidth, adjustedHeigth);
                using (Pen fPen = new Pen(ForeColor))
                {
                    DrawBorders(g, fPen);
                    DrawGraph(g, fPen, fontSize, adjustedWidth, adjustedHeigth);
                }
                DrawQuadrantNames(g, adjustedWidth, adjustedHeigth);
                DrawWaterMark(g, adjustedHeigth);
            }
            catch (Exception) { }
        }

        private void DrawBackground(Graphics g, int cgx, int cgy)
        {
            // The clip covers the plot plus one pixel so the fills reach the border line drawn
            // later at GraphWidth and GraphHeight.
            g.Clip = new Region(new RectangleF(0, 0, GraphWidth + 1, GraphHeight + 1));
            g.SmoothingMode = SmoothingMode.HighSpeed;
            // Each quadrant is split at (cgx, cgy); a split bounded to 0 or to the plot edge gives
            // zero-size rectangles for the quadrants that are off screen.
            using (SolidBrush br = new SolidBrush(Color.FromArgb(quadrantAreaAlpha, topLeftQuadrantColor)))
                g.FillRectangle(br, 0, 0, cgx, cgy);
            using (SolidBrush br = new SolidBrush(Color.FromArgb(quadrantAreaAlpha, topRightQuadrantColor)))
                g.FillRectangle(br, cgx, 0, GraphWidth - cgx, cgy);
            using (SolidBrush br = new SolidBrush(Color.FromArgb(quadrantAreaAlpha, bottomLeftQuadrantColor)))
                g.FillRectangle(br, 0, cgy, cgx, GraphHeight - cgy);
            using (SolidBrush br = new SolidBrush(Color.FromArgb(quadrantAreaAlpha, bottomRightQuadrantColor)))
                g.FillRectangle(br, cgx, cgy, GraphWidth - cgx, GraphHeight - cgy);
        }

        private void PlotSeries(Graphics g, SolidBrush fBrush, SizeF fontSize)
        {
            if (Series == null) return;
            // Clipped one pixel inside the border so points and curves never paint over it or into
            // the axis strips.
            g.Clip = new Region(new RectangleF(1, 1, GraphWidth - 1, GraphHeight - 1));
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // A scale that became infinite, as dividing by a zero spread in ZoomToCenter does, is
            // replaced by minScale before points are placed.
            if (double.IsInfinity(YScale)) YScale = minScale;
            if (double.IsInfinity(XScale)) XScale = minScale;
            foreach (var item in Series)
            {
                if (!item.IsVisible) continue;
                using (SolidBrush pBrush = new SolidBrush(item.LineColor))
                {
                    using (Pen pen = new Pen(item.LineColor))
                    {
                        pen.Width = penWidth;
                        // Only points dated between StartDate and EndDate inclusive are kept, in
                        // their order in Data; the last of them counts as the current point.
                        var data = item.Data.Where(x => x.DataDate.Ticks >= StartDate.Ticks && x.DataDate.Ticks <= EndDate.Ticks).ToList();
                        PointF[] points = new PointF[data.Count];
                        for (int i = 0; i < data.Count; i++)
                        {
                            // Value 100 lands on the offset pixel; Momentum is subtracted from 100
                            // because screen y grows downward. Example: Ratio 102, XScale 100,
                            // _xOffset 250 gives x 450.
                            float x = (data[i].Ratio - 100) * XScale + _xOffset;
                            float y = (100 - data[i].Momentum) * YScale + _yOffset;
                            points[i] = new PointF(x, y);
                        }
                        // A series with no point in range draws nothing, not even a label.
                        if (points.Length == 0) continue;
                        for (int pointIndex = 0; pointIndex < points.Length; pointIndex++)
                        {
                            bool isCurrent = pointIndex == points.Length - 1;
                            float pointRadius = isCurrent ? currentPointRadius : trailPointRadius;
                            float radius = pointRadius / 2;
                            // Ellipses are centered by offsetting half the diameter: 10 px for the
                            // current point, 4 px for trail points.
                            if (DrawTrails || isCurrent)
                                g.FillEllipse(pBrush, points[pointIndex].X - radius, points[pointIndex].Y - radius, pointRadius, pointRadius);
                            // The name starts at the point's right edge and is vertically centered
                            // using the height of the axis sample string.
                            if (isCurrent && DrawLabels)
                                g.DrawString(item.Name, labelsFont, fBrush, points[pointIndex].X + pointRadius / 2, points[pointIndex].Y - fontSize.Height / 2);
                        }
                        // DrawCurve draws a smooth spline through all points, so it needs at least
                        // two.
                        if (points.Length <= 1 || !DrawTrails) continue;
                        try
                        {
                            g.DrawCurve(pen, points);
                        }
                        catch (Exception) { }
                    }
                }
            }
        }

        private void DrawAxis(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            using (SolidBrush br = new SolidBrush(axisHighlightColor))
            {
                if (_doHighlightY)
                {
                    // Covers the strip right of the plot down to its bottom edge, behind the Y
                    // tick labels drawn later.
                    g.FillRectangle(br, GraphWidth + 1, 0, Width - GraphWidth, GraphHeight);
                }
                if (_doHighlightX)
                {
                    // Covers the strip below the plot, behind the X tick labels.
                    g.FillRectangle(br, 0, GraphHeight + 1, GraphWidth, Height - GraphHeight);
                }
            }
        }

        private void DrawAxisTitles(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Axis title                
            SizeF fontYSize = g.MeasureString(axisYTitle, axisTitleFont);
            SizeF fontXSize = g.MeasureString(axisXTitle, axisTitleFont);
            // State is saved so the rotation can be undone before the X title is drawn.
            var gState = g.Save();
            g.ResetTransform();
            // Rotation, then an appended translation, makes text drawn at the origin run upward
            // from half its width below the plot's vertical center, so the Y title is centered
            // along the left edge, axisTitleMargin from it.
            g.RotateTransform(-90);
            g.TranslateTransform(axisTitleMargin, GraphHeight / 2 + fontYSize.Width / 2, MatrixOrder.Append);
            using (SolidBrush t = new SolidBrush(axisTitlesColor))
            {
                g.DrawString(axisYTitle, axisTitleFont, t, 0, 0);
                // Restoring comes before the X title so it is drawn unrotated.
                g.Restore(gState);
                // The X title is centered horizontally inside the plot, axisTitleMargin above its
                // bottom edge.
                float x = GraphWidth / 2 - fontXSize.Width / 2;
                float y = GraphHeight - axisTitleMargin - fontXSize.Height;
                g.DrawString(axisXTitle, axisTitleFont, t, x, y);
            }
        }

        private void DrawValues(Graphics g, SolidBrush fBrush, SizeF fontSize, float gx, float gy, float gxOff, float gyOff)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // X labels sit on the same pixels as the vertical grid lines; each value inverts the
            // Ratio mapping. Example: x 450, _xOffset 250, XScale 100 gives 102.
            for (float x = gxOff; x < GraphWidth; x += gx)
            {
                float xval = Round((x - _xOffset) / XScale + 100);
                int sizeComp = (int)g.MeasureString(xval.ToString(), Font).Width / 2;
                // Labels are centered on their line; one whose right half would cross the plot's
                // right edge is skipped.
                if ((x + sizeComp) < GraphWidth) // Avoid to draw partial string on X axis
                    g.DrawString(xval.ToString(), Font, fBrush, x - sizeComp, GraphHeight + axisMargin);
            }
            // The loop stops half a label height above the bottom so the last Y label stays beside
            // the plot.
            for (float y = gyOff; y < GraphHeight - fontSize.Height / 2; y += gy)
            {
                // Inverse of the Momentum mapping; rows above the offset give values above 100.
                float yval = Round((-(y - _yOffset) / YScale + 100));
                g.DrawString(yval.ToString(), Font, fBrush, GraphWidth + axisMargin, y - fontSize.Height / 2);
            }
        }

        private void DrawGrid(Graphics g, int adjustedWidth, int adjustedHeigth, float gx, float gy, float gxOff, float gyOff)
        {
            // Same inner clip as the series, so lines don't cross the border.
            g.Clip = new Region(new RectangleF(1, 1, GraphWidth - 1, GraphHeight - 1));
            // Origin grid
            using (Pen gPen = new Pen(Color.FromArgb(gridAlpha, ForeColor)))
            {
                // Origin lines, at the bounded split position, drawn stronger with gridAlpha.
                g.DrawLine(gPen, adjustedWidth, 0, adjustedWidth, GraphHeight);
                g.DrawLine(gPen, 0, adjustedHeigth, GraphWidth, adjustedHeigth);
            }
            // Smaller grid
            using (Pen gPen = new Pen(Color.FromArgb(gridAlphaLight, ForeColor)))
            {
                if (drawDottedGrid)
                {
                    gPen.DashStyle = DashStyle.Dot;
                    gPen.DashCap = DashCap.Flat;
                    gPen.DashPattern = new float[] { 1, 5 };
                }
                // Lines start at gxOff, the offset modulo the spacing, so one falls on the origin
                // and the rest on whole steps from 100; the origin line is skipped because it is
                // already drawn. A negative offset gives a negative start, which only places the
                // first lines off screen.
                for (float x = gxOff; x < GraphWidth; x += gx)
                {
                    if (x != adjustedWidth)
                        g.DrawLine(gPen, x, 0, x, GraphHeight);
                }
                for (float y = gyOff; y < GraphHeight; y += gy)
                {
                    if (y != adjustedHeigth)
                        g.DrawLine(gPen, 0, y, GraphWidth, y);
                }
            }
        }

        private void DrawGraph(Graphics g, Pen fPen, SizeF fontSize, int adjustedWidth, int adjustedHeigth)
        {            
            // Grid steps in data units, chosen so lines are more than minGridSize pixels apart.
            float gx = GetStep(XScale, GraphWidth);
            float gy = GetStep(YScale, GraphHeight);
            if (XScale == double.PositiveInfinity) XScale = 1;
            if (_xOffset == int.MinValue) _xOffset = 0;
            if (_yOffset == int.MinValue) _yOffset = 0;
            using (SolidBrush fBrush = new SolidBrush(ForeColor))
            {
                fPen.Width = 1;
                // Step converted to pixels. Example: XScale 100 gives step 1 and spacing 100 px;
                // _xOffset 250 then gives gxOff 50, so lines fall at 50, 150, 250 and so on.
                float gxSize = gx * XScale;
                float gySize = gy * YScale;
                float gxOff = _xOffset % gxSize;
                float gyOff = _yOffset % gySize;
                // Grid and series are clipped to the plot; the clip is reset to the whole control
                // before the titles and tick labels, which lie partly outside it.
                DrawGrid(g, adjustedWidth, adjustedHeigth, gxSize, gySize, gxOff, gyOff);
                PlotSeries(g, fBrush, fontSize);
                DrawAxis(g);
                g.Clip = new Region(ClientRectangle);
                DrawAxisTitles(g);
                DrawValues(g, fBrush, fontSize, gxSize, gySize, gxOff, gyOff);
            }
        }

        private void DrawBorders(Graphics g, Pen fPen)
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            g.DrawRectangle(fPen, 0, 0, GraphWidth, GraphHeight);
        }

        private void DrawQuadrantNames(Graphics g, int adjustedWidth, int adjustedHeigth)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Adjust position for title in bottom quadrants
            int quadrantTitleY = GraphHeight - quadrantMargin - (int)g.MeasureString("Ag", quadrantFont).Height;

            // Top Left
            SizeF fontSize = g.MeasureString(topLeftQuadrantTitle, quadrantFont);
            // A title is drawn only if its size plus currentPointRadius fits inside the visible
            // part of its quadrant; quadrants shrunk by panning lose their title.
            if (currentPointRadius + fontSize.Width < adjustedWidth && currentPointRadius + fontSize.Height < adjustedHeigth)
            {
                using (SolidBrush tlqBrush = new SolidBrush(topLeftQuadrantColor))
                    g.DrawString(topLeftQuadrantTitle, quadrantFont, tlqBrush, currentPointRadius, currentPointRadius);
            }
            // Bottom Left
            fontSize = g.MeasureString(bottomLeftQuadrantTitle, quadrantFont);
            if (currentPointRadius + fontSize.Width < adjustedWidth && currentPointRadius + fontSize.Height < GraphHeight - adjustedHeigth)
            {
                using (SolidBrush blqBrush = new SolidBrush(bottomLeftQuadrantColor))
                    g.DrawString(bottomLeftQuadrantTitle, quadrantFont, blqBrush, currentPointRadius, quadrantTitleY);
            }
            // Top Right
            fontSize = g.MeasureString(topRightQuadrantTitle, quadrantFont);
            if (currentPointRadius + fontSize.Width < GraphWidth - adjustedWidth && currentPointRadius + fontSize.Height < adjustedHeigth)
            {
                // Right-side titles are right-aligned, quadrantMargin from the plot edge.
                float x = GraphWidth - quadrantMargin - fontSize.Width;
                float y = quadrantMargin;
                using (SolidBrush trqBrush = new SolidBrush(topRightQuadrantColor))
                    g.DrawString(topRightQuadrantTitle, quadrantFont, trqBrush, x, y);
            }
            // Bottom Right
            fontSize = g.MeasureString(bottomRightQuadrantTitle, quadrantFont);
            if (currentPointRadius + fontSize.Width < GraphWidth - adjustedWidth && currentPointRadius + fontSize.Height < GraphHeight - adjustedHeigth)
            {
                float x = GraphWidth - quadrantMargin - fontSize.Width;
                using (SolidBrush brqBrush = new SolidBrush(bottomRightQuadrantColor))
                    g.DrawString(bottomRightQuadrantTitle, quadrantFont, brqBrush, x, quadrantTitleY);
            }
        }

        private void DrawWaterMark(Graphics g, int adjustedHeigth)
        {
            SizeF fontSize = g.MeasureString("(©) Relative Rotation Graphs (®) - by JALVANEX-Research", TitleFont);
            // Drawn centered at the top only when it fits within GraphWidth and its height is less
            // than the span from the origin line to the plot bottom; it uses GridAlpha as its
            // alpha.
            if (currentPointRadius + fontSize.Width < GraphWidth && currentPointRadius + fontSize.Height < GraphHeight - adjustedHeigth)
            {
                int x = (int)(GraphWidth - fontSize.Width) / 2;
                using (SolidBrush t = new SolidBrush(Color.FromArgb(GridAlpha, titleColor)))
                    g.DrawString("(©) Relative Rotation Graphs (®) - by JALVANEX-Research", TitleFont, t, x, currentPointRadius);
            }
        }

        private float GetStep(float scale, int size)
        {
            // Fallback when no table step is large enough: the exact step for minGridSize pixels.
            // Example: scale 0.001 gives 50000.
            var gx = minGridSize / scale;
            for (var i = 0; i < _steps.Length; i++)
            {
                // The first table step wider than 50 px wins. Example: scale 100 gives 1, because
                // 0.5 gives exactly 50 px and fails; scale 2 gives 100.
                if (_steps[i] * scale > minGridSize)
                {
                    gx = _steps[i];
                    break;
                }
            }
            return gx;
        }

        private float Round(float value)
        {
            // Rounds to three decimals through decimal so labels such as 101.2 print without float
            // noise.
            return (float)Math.Round((decimal)value, 3);
        }

        private void OnSeriesChanged(object sender, ListChangedEventArgs e)
        {
            // Any add, remove or item change in Series repaints.
            Invalidate();
        }

        /// <summary>
        /// Allow add new series to the current one.
        /// </summary>
        /// <param name="series">A list of series data.</param>
        public void AddSeries(IList<SeriesData> series)
        {
            if (series == null) return;
            foreach (var item in series)
            {
                // Series are keyed by Name: an item whose name is already present is skipped,
                // including a repeat within the same list; each accepted item triggers a repaint.
                if (Series.FirstOrDefault(s => s.Name == item.Name) == null)
                {
                    Series.Add(item);
                }
            }
        }

        /// <summary>
        /// Zoom to the defined points.
        /// </summary>
        /// <param name="current">True to zoom only points were in scope, false for all data contained in objects.</param>
        public void ZoomToPoints(bool current)
        {
            // Bounds start at the first qualifying point rather than at fixed extremes, tracked by
            // hasValue.
            float left = 0;
            float right = 0;
            float top = 0;
            float bottom = 0;
            bool hasValue = false;
            bool hasData = false;
            foreach (var item in Series)
            {
                if (!item.IsVisible) continue;
                foreach (var data in item.Data)
                {
                    // With current true, only points within StartDate..EndDate count; false uses
                    // every point of every visible series.
                    if (current)
                    {
                        if (data.DataDate.Ticks < StartDate.Ticks) continue;
                        if (data.DataDate.Ticks > EndDate.Ticks) continue;
                    }
                    hasData = true;
                    if (!hasValue)
                    {
                        left = data.Ratio;
                        right = left;
                        bottom = data.Momentum;
                        top = bottom;
                        hasValue = true;
                    }
                    if (data.Ratio > right)
                    {
                        right = data.Ratio;
                    }
                    if (data.Momentum > top)
                    {
                        top = data.Momentum;
                    }
                    if (data.Ratio < left)
                    {
                        left = data.Ratio;
                    }
                    if (data.Momentum < bottom)
                    {
                        bottom = data.Momentum;
                    }
                }
            }
            // With no qualifying data the view is left unchanged.
            if (hasData)
            {
                // A zero span becomes 1 to avoid division by zero. Example: left 95, right 105,
                // GraphWidth 440 gives XScale 400/10 = 40 and _xOffset 5*40+20 = 220, placing 95
                // at 20 px and 105 at 420 px.
                float selWidth = right == left ? 1 : right - left;
                XScale = (GraphWidth - zoomMargin * 2) / selWidth;
                _xOffset = (int)((100 - left) * XScale) + zoomMargin;
                // The vertical fit maps bottom to GraphHeight - zoomMargin. Example: bottom 98,
                // top 104, GraphHeight 340 gives YScale 300/6 = 50 and _yOffset -100 - 20 + 340 =
                // 220, so 98 is at 320 px and 104 at 20 px.
                float selHeight = top == bottom ? 1 : top - bottom;
                YScale = (GraphHeight - zoomMargin * 2) / selHeight;
                _yOffset = (int)((-100 + bottom) * YScale) - zoomMargin + GraphHeight;
                Invalidate();
            }
        }

        /// <summary>
        /// Zoom to center. Centers the points in the middle of the screen.
        /// </summary>
        /// <param name="current">True to center only the points were in scope, false for all data contained in objects.</param>
        public void ZoomToCenter(bool current)
        {
            bool hasData = false;
            float minLeft = float.MaxValue;
            float maxRight = float.MinValue;
            float minBottom = float.MaxValue;
            float maxTop = float.MinValue;
            foreach (var item in Series)
            {
                if (!item.IsVisible) continue;
                // current selects the date-filtered points, as in ZoomToPoints.
                var data = current ? item.Data.Where(x => x.DataDate.Ticks >= StartDate.Ticks && x.DataDate.Ticks <= EndDate.Ticks) : item.Data;
                if (!hasData) hasData = data.Count() > 0;
                var nullData = data.Count() == 0;
                if (nullData) continue;
                float right = nullData ? 0 : data.Max(row => row.Ratio);
                float left = nullData ? 0 : data.Min(row => row.Ratio);
                minLeft = left < minLeft ? left : minLeft;
                maxRight = right > maxRight ? right : maxRight;
                float top = nullData ? 0 : data.Max(row => row.Momentum);
                float bottom = nullData ? 0 : data.Min(row => row.Momentum);
                minBottom = bottom < minBottom ? bottom : minBottom;
                maxTop = top > maxTop ? top : maxTop;
            }

            // Each half-span is the farthest distance of any point from 100, so the view stays
            // centered and symmetric around 100. Example: Ratio from 96 to 103 gives 4.
            float selWidth = Math.Max(maxRight - 100, 100 - minLeft);
            float selHeight = Math.Max(maxTop - 100, 100 - minBottom);
            // Without data the extremes stay at float.MaxValue and float.MinValue and are not
            // used.
            if (hasData)
            {
                // The full span is twice the half-span. Example: half-span 4 and GraphWidth 440
                // give XScale 400/8 = 50 and value 100 at 220, so 96 lands at 20 px and 104 at 420
                // px.
                XScale = (GraphWidth - zoomMargin * 2) / (selWidth * 2);
                _xOffset = GraphWidth / 2;
                YScale = (GraphHeight - zoomMargin * 2) / (selHeight * 2);
                _yOffset = GraphHeight / 2;
                Invalidate();
            }
        }
    }
}
