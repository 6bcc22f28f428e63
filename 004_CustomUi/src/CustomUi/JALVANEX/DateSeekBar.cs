/*
 * Draws a date-indexed value series as a filled line chart with a movable selection band, and lets
 * the user drag that band or its edges to pick an end day and a trail of preceding days. SetData
 * normalizes each item's value and index into 0..1 chart coordinates, and OnPaint scales them to
 * pixels, recomputing the plot size, per-day width and selection edges on every paint. The mouse
 * handlers read those paint-time pixel fields, so hit testing and drag mapping follow the most
 * recent paint. A hover move classifies the pointer into a GrabType and a press captures it and
 * snapshots the current end and trail. Captured moves then update the position through
 * SetDateRange, which clamps it, raises TrailLengthChanged and repaints at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using CustomUi.JALVANEX.Helpers;

namespace CustomUi.JALVANEX
{
    public class DateSeekBar : UserControl
    {
        const float penWidth = 2.0f;         // charts graph border width
        const float datesSpacing = 2.0f;     // charts seperation between same dates from different days
        const string displayDateFormat = "yyyy-MM-dd";
        const string jsonDateFormat = "yyyyMMdd";
        const string axisFormat = "#.#";
        const string axisMaxString = "999,000"; // for font size

        #region properties

        [Description("Chart fill color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font DateFont
        {
            get => dateFont;
            set { dateFont = value; this.Invalidate(); }
        }
        Font dateFont = new Font("Sans Serif", 24.0f); // date header   

        [Description("Chart fill color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color FillColor
        {
            get => fillColor;
            set { fillColor = value; this.Invalidate(); }
        }
        Color fillColor = Color.LightGray;   // chart fill color

        [Description("Chart darken color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color DarkenColor
        {
            get => darkenColor;
            set { darkenColor = value; this.Invalidate(); }
        }
        Color darkenColor = Color.Black;     // color to draw a region above and below selection

        [Description("Chart darken color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int DarkenOpacity
        {
            get => darkenOpacity;
            // Values outside 1..255 are ignored and the old alpha is kept; this is the alpha
            // applied to ForeColor for the selection band when it is not highlighted.
            set { if (value > 0 && value <= 255) { darkenOpacity = value; this.Invalidate(); } }
        }
        int darkenOpacity = 75;              // color opacity to draw a region above and below selection

        [Description("Chart darken color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int DateOpacity
        {
            get => dateOpacity;
            // Same 1..255 rule; this alpha is applied to ForeColor for the centred current-date
            // text.
            set { if (value > 0 && value <= 255) { dateOpacity = value; this.Invalidate(); } }
        }
        int dateOpacity = 200;

        [Description("Axis values padding")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int AxisMargin
        {
            get => this.axisMargin;
            // Accepted only in 1..30; it pads both sides of the axis label column and row, so
            // changing it resizes the plot area on the next paint.
            set { if (value > 0 && value <= 30) { this.axisMargin = value; this.Invalidate(); } }
        }
        int axisMargin = 5;

        [Description("Highlight cursor")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Cursor HighlightCursor
        {
            get => dragCursor;
            // The setter does not repaint; the new cursor is applied on the next hover move that
            // classifies as a range drag.
            set { dragCursor = value; }
        }
        Cursor dragCursor = Cursors.SizeWE;  // highlight cursor

        [Description("Stretch cursor")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Cursor StretchCursoror
        {
            get => stretchCursor;
            set { stretchCursor = value; }
        }
        Cursor stretchCursor = Cursors.VSplit;  // stretch cursor

        [Description("Chart drag color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color DragColor
        {
            get => grabColor;
            set { grabColor = value; this.Invalidate(); }
        }
        Color grabColor = SystemColors.HotTrack; // handlebar grabbing color

        [Description("Chart drag color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color HighlightColor
        {
            get => highlightColor;
            set { highlightColor = value; this.Invalidate(); }
        }
        Color highlightColor = Color.FromArgb(100, SystemColors.Highlight);       // selection highlight color

        [Description("Grab width")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int GrabWidth
        {
            get => grabWidth;
            // Width in pixels of the hit zone at each selection edge, as tested in DoRespond, and
            // of the drawn handle bar; no repaint here, so it takes effect on the next mouse move
            // and paint.
            set { grabWidth = value; }
        }
        int grabWidth = 5;                  // selection mouse grab border width

        [Description("Title color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color TitleColor
        {
            get => titleColor;
            set { titleColor = value; this.Invalidate(); }
        }
        Color titleColor = SystemColors.ControlText;  // chart title color

        [Description("Title Font")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font TitleFont
        {
            get => titleFont;
            set { titleFont = value; this.Invalidate(); }
        }
        Font titleFont = new Font("Sans Serif", 20.0f);

        [Description("Title margin")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int TitleMargin
        {
            get => titleMargin;
            set { titleMargin = value; this.Invalidate(); }
        }
        int titleMargin = 10;                  // space to left for title

        [Description("Title margin")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ShowTitle
        {
            get => showTitle;
            set { showTitle = value; this.Invalidate(); }
        }
        bool showTitle = true;

        public int TrailLength
        {
            get => _trailLength;
            // Negative values become 1 rather than 0; unlike SetTrailLength this neither raises
            // TrailLengthChanged nor repaints.
            set { _trailLength = (value >= 0 ? value : 1); }
        }

        #endregion

        #region fields
        /// <summary>
        /// InvariantCulture is read-only, so a clone is taken to allow the decimal separator to be
        /// set in the constructor.
        /// </summary>
        readonly CultureInfo _cultInfo = CultureInfo.InvariantCulture.Clone() as CultureInfo;
        /// <summary>
        /// Starts at DateTime ticks zero, the earliest DateTime, so the day offset used by
        /// RangeStart and EmptyRange is negative until this is later than _firstDate.
        /// </summary>
        DateTime _firstDataDate = new DateTime(0);
        DateTime _firstDate;
        List<DateData> _items;      // imported data
        int _totalDays;          // total dates
        float _xPerDay;           // normalized x value for each day
        float _minValue;
        float _maxValue;
        float _avgValue;
        float _valueSpan;                  // max difference between value
        /// <summary>
        /// Index into _items of the last day of the selection; SetDateRange clamps it to
        /// 0..Count-1.
        /// </summary>
        int _currentDatePos;     // trail end
        /// <summary>
        /// Number of days shown before _currentDatePos; the band covers _trailLength + 1 days
        /// unless clipped at the left edge.
        /// </summary>
        int _trailLength;     // trail length
        public int CurrentDatePosition
        {
            get => _currentDatePos;
        }

        /// <summary>
        /// Set by the first non-empty SetData; until then SetDateRange stores its values but raises
        /// no event and does not repaint.
        /// </summary>
        bool isDataSet = false;

        // hit grab and stretch
        int _selLeft;             // selection left boundary in pixel
        int _selWidth;            // selection width in pixel
        int _selRight;             // selection right boundary in pixel

        // graph range
        int _yAxisWidth;          // y Axis width in pixel
        int _xAxisHeight;         // x Axis height in pixel
        /// <summary>
        /// Plot width and height, i.e. the control size minus the axis label column and row;
        /// written in OnPaint and read by the mouse handlers.
        /// </summary>
        int _fillWidth;           // chart actual width in pixel
        int _fillHeight;          // chart actual height in pixel

        bool _doHighlight = false;          // do highlight when mouse hover above and not capture

        // stretch and move
        bool _useHandlebarOnly = false;
        /// <summary>
        /// Upper bound for trail lengths set by dragging; SetData replaces this default with the
        /// item count.
        /// </summary>
        public int MaxTrailLength { get; set; } = 20;

        /// <summary>
        /// Region chosen by the last uncaptured mouse move; captured moves do not change it, so a
        /// drag keeps the mode it started in.
        /// </summary>
        GrabType _grab = GrabType.None;          // drag region
        int _grabStart;           // while capturing shows starting point for the drag

        /// <summary>
        /// Snapshots taken in OnMouseDown of the trail length and the trail start index (end minus
        /// trail), used as fixed anchors by the right-handle drag.
        /// </summary>
        int _trailGrabStart;      // trailLength while starting the drag
        int _trailEndGrabStart;

        private IContainer components;
        #endregion


        public DateSeekBar()
        {
            this.InitializeComponent();

            // Double buffering avoids flicker, since dragging repaints the whole chart on each
            // mouse move.
            this.DoubleBuffered = true;
            _cultInfo.NumberFormat.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// Raised by SetDateRange once data is set, on every call even when the trail length is
        /// unchanged, for example on each AnimateStep.
        /// </summary>
        public event Action<DateSeekBar, int> TrailLengthChanged;
        public string Title
        {
            get;
            set;
        }

        #region public functions

        /// <summary>
        /// Keeps the current end position; SetDateRange re-clamps it, raises TrailLengthChanged and
        /// repaints. The trail value itself is not bounded here.
        /// </summary>
        public void SetTrailLength(int position)
        {
            _trailLength = position;
            SetDateRange();
        }

        public void SetData(List<DateData> data)
        {
            // A null or empty list leaves isDataSet and the statistics as they were; an existing
            // list is replaced by an empty one, after which OnPaint draws nothing.
            if (data == null || data.Count == 0)
            {
                if (_items != null) _items = new List<DateData>();
                return;
            }

            _items = data;
            // Lets trail drags cover the whole series.
            MaxTrailLength = _items.Count;
            _firstDate = _items[0].Date;

            _minValue = _items.Min(x => x.Value);
            _maxValue = _items.Max(x => x.Value);
            // The midpoint of min and max, not the mean; it labels the middle of the y axis.
            _avgValue = (_maxValue + _minValue) / 2;
            _valueSpan = _maxValue - _minValue;
            // A constant series would divide by zero below; with span 1 every YPos becomes 1 and
            // the line lies along the bottom.
            if (_valueSpan == 0)
            {
                _valueSpan = 1;
            }


            _totalDays = _items.Count;
            for (int i = 0; i < _items.Count; i++)
            {
                // YPos maps max to 0 (top) and min to 1 (bottom); XPos maps index i to i/Count.
                // Example: values 10, 20, 30 give min 10 and span 20, so YPos 1, 0.5, 0 and XPos
                // 0, 1/3, 2/3; the last point sits one day short of the right edge.
                _items[i].YPos = 1 - ((_items[i].Value) - _minValue) / _valueSpan;
                _items[i].XPos = (float)i / _items.Count;
            }

            isDataSet = true;

            // Resets the end to the first day with the existing trail length; this raises
            // TrailLengthChanged and repaints.
            this.SetDateRange(0);
            this.Invalidate();
        }
        public int EndPosition()
        {
            // Before any data this is -1.
            return _totalDays - 1;
        }

        public bool IsAtEndPosition()
        {
            return _currentDatePos == EndPosition();
        }

        /// <summary>
        /// Advances the end by one day. At the last index the clamp in SetDateRange holds it there,
        /// so repeated calls keep returning true.
        /// </summary>
        public bool AnimateStep()
        {
            this.SetDateRange(_currentDatePos + 1);
            this.Invalidate();
            return IsAtEndPosition();
        }

        public void SetDateRange()
        {
            SetDateRange(_currentDatePos);
        }
        public void SetDateRange(int pos)
        {
            this.SetDateRange(pos, this._trailLength);
        }
        public void SetDateRange(int pos, int trail)
        {
            _trailLength = trail;
            // Out-of-range positions are clamped rather than rejected, and with no items the
            // position becomes 0. The trail length is stored as given.
            _currentDatePos = BoundValue(pos, 0, _items != null ? _items.Count - 1 : 0);

            if (!isDataSet)
            {
                return;
            }

            TrailLengthChanged?.Invoke(this, _trailLength);

            // Refresh paints synchronously instead of waiting for the next paint message.
            this.Refresh();
        }
        public int RangeStart()
        {
            // Whole days from _firstDate to _firstDataDate, clamped to 0, so the result is 0
            // whenever _firstDataDate is not after the first item's date.
            return Math.Max(0, (int)_firstDataDate.Subtract(_firstDate).TotalDays);
        }

        public bool EmptyRange()
        {
            // True when the trail start index (end minus trail) lies before that same day offset;
            // unlike RangeStart, the offset is not clamped here.
            return _currentDatePos - _trailLength < (int)_firstDataDate.Subtract(_firstDate).TotalDays;
        }
        #endregion

        #region private functions
        /// <summary>
        /// Maps a plot x coordinate to a day index by truncating x / _xPerDay; left of the plot
        /// gives 0 and right of it the last index. Example: _fillWidth 600 with 30 days gives
        /// _xPerDay 20, so x 45 gives day 2.
        /// </summary>
        private int GetPosFromMouse(int x)
        {
            if (x < 0)
            {
                return 0;
            }
            if (x > _fillWidth)
            {
                return _totalDays - 1;
            }
            return (int)(x / _xPerDay);
        }
        /// <summary>
        /// Hit test against the band edges from the last DrawSelectionArea; x past the plot, in the
        /// y-axis label column, is OutOfRange. The left handle is tested first, so a band narrower
        /// than grabWidth reports LeftHandle. With _useHandlebarOnly false, points outside the band
        /// fall through to Range. Example: band 100..140 and grabWidth 5 make x 103 LeftHandle, 137
        /// RightHandle and 120 Range.
        /// </summary>
        GrabType DoRespond(int x)
        {
            if (x > _fillWidth)
            {
                return GrabType.OutOfRange;
            }
            if ((x >= _selLeft && x <= _selRight) || !_useHandlebarOnly) // if mouse is inside range
            {
                if (x >= _selLeft && x <= _selLeft + grabWidth)
                {
                    return GrabType.LeftHandle;
                }
                else if (x <= _selRight && x >= _selRight - grabWidth)
                {
                    return GrabType.RightHandle;
                }
                else
                {
                    return GrabType.Range;
                }
            }
            return GrabType.None;
        }
        #endregion

        #region mouse functions
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // _grab keeps its drag value until the next uncaptured move reclassifies it.
            this.Capture = false;                // release capture
            this.Invalidate();

        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // While a drag holds capture the pointer may leave the control; the highlight is kept
            // until capture is released.
            if (this.Capture == false)
            {
                _doHighlight = false;
                this.Invalidate();
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {

            // Presses over the axis label column start no drag.
            if (DoRespond(e.X) == GrabType.OutOfRange)
            {
                return;
            }

            _doHighlight = true;
            this.Capture = true;

            // _grab was set by the preceding hover move and is not recomputed here; these
            // snapshots overwrite the _grabStart written during that hover.
            _grabStart = GetPosFromMouse(e.X);           // region range starting harizontal point
            _trailGrabStart = this._trailLength;
            _trailEndGrabStart = this._currentDatePos - this._trailLength;
            // With capture now on, this runs the captured branch, so a press alone already moves
            // the band in Range mode.
            this.OnMouseMove(e);          // morph to capturing icon
        }

        private int BoundValue(int val, int min, int max)
        {
            if (val < min)
            {
                return min;
            }
            if (val > max)
            {
                return max;
            }
            return val;
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {

            if (this.Capture)                   // if mouse range is being captured
            {
                int grab = GetPosFromMouse(e.X);

                switch (_grab)
                {
                    case GrabType.Range:
                        int oldDatePos = _currentDatePos;
                        // The end jumps to the day under the pointer rather than moving by the
                        // drag offset; SetDateRange then clamps it and raises TrailLengthChanged.
                        _currentDatePos = grab;

                        if (oldDatePos != _currentDatePos)
                        {
                            this.Invalidate();
                            SetDateRange();
                        }
                        break;

                    case GrabType.LeftHandle:
                        // Keeps the end fixed and sets the trail to the pointer's distance from
                        // it. Example: end 20 with the pointer on day 12 gives trail 8; a pointer
                        // right of the end gives 0.
                        this.SetTrailLength(BoundValue(_currentDatePos - grab, 0, MaxTrailLength));
                        break;

                    case GrabType.RightHandle:
                        // Moves the end while the trail start from the press stays fixed. Example:
                        // a press on day 20 with end 20 and trail 5 gives anchor 15; pointer on
                        // day 24 gives end 24 and trail 9, so the band stays 15..24; pointer on
                        // day 10 clamps the end to 15 and the trail to 0.
                        int index = BoundValue(grab, _trailEndGrabStart, _trailEndGrabStart + MaxTrailLength);
                        int trailGrab = grab - _grabStart;
                        int tail = BoundValue(_trailGrabStart + trailGrab, 0, MaxTrailLength);

                        this.SetDateRange(index, tail);
                        break;
                }

                this.Invalidate();
                return;
            }


            bool oldDoHighlight = _doHighlight;
            GrabType oldGrab = _grab;
            _doHighlight = true;

            // Every other result, i.e. None and OutOfRange, clears the highlight and restores the
            // default cursor.
            _grab = DoRespond(e.X);

            switch (_grab)
            {
                case GrabType.Range:
                    this.Cursor = dragCursor;
                    break;
                case GrabType.LeftHandle:
                    _grabStart = _currentDatePos;
                    this.Cursor = stretchCursor;
                    break;
                case GrabType.RightHandle:
                    _grabStart = _currentDatePos - this._trailLength;
                    this.Cursor = stretchCursor;
                    break;
                default:
                    _doHighlight = false;
                    this.Cursor = Cursors.Default;
                    break;
            }

            // Repaints only when the highlight or region changes, so plain pointer motion within
            // one region does not redraw.
            if (oldDoHighlight != _doHighlight || oldGrab != _grab)
            {
                this.Invalidate();
            }

        }
        
        protected override void OnResize(EventArgs e)  // control resize event handler
        {
            // Layout values are recomputed only in OnPaint, so a resize just requests a repaint.
            this.Invalidate();
        }

        #endregion

        #region drawings
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_items == null || _items.Count == 0)
            {
                return;
            }

            Graphics g = e.Graphics;
            g.Clear(this.BackColor);

            // The axis column and label row take this sample's width and height plus margin on
            // both sides. Example: a 50-pixel sample with margin 5 gives a 60-pixel column,
            // leaving 753 pixels of an 813-wide control, about 25.1 pixels per day for 30 days.
            SizeF axisSize = g.MeasureString(axisMaxString, this.Font);
            _yAxisWidth = (int)axisSize.Width + axisMargin * 2;
            _xAxisHeight = (int)axisSize.Height + axisMargin * 2;
            _fillWidth = this.Width - _yAxisWidth;
            _fillHeight = this.Height - _xAxisHeight;
            _xPerDay = (float)_fillWidth / _totalDays;

            // The drawing order sets the layering: the band overlays the chart, the handles
            // overlay the band, then the text is drawn on top.
            DrawFilledArea(g);
            DrawSelectionArea(g);
            DrawScretchHandles(g);
            DrawDate(g);
            DrawTitle(g);

            using (SolidBrush fBrush = new SolidBrush(this.ForeColor))
            {
                DrawYAxisLabels(g, fBrush, axisSize);
                DrawXAxisLabels(g, fBrush);
            }
        }

        private void DrawFilledArea(Graphics g)
        {
            int n = _items.Count;

            // fillArea holds the data points plus one point extending the last value to the right
            // edge; outlineArea wraps those with the bottom-left and bottom-right corners so the
            // polygon closes along the plot bottom.
            int fillAreaCount = n + 1;
            int outlineAreaCount = n + 3;
            Point[] fillArea = new Point[fillAreaCount];
            Point[] outlineArea = new Point[outlineAreaCount];
            outlineArea[0] = new Point(0, _fillHeight);

            // draw chart background
            for (int i = 0; i < n; i++)
            {
                DateData p = _items[i];

                // A 2-pixel inset at top and bottom keeps the 2-pixel line from being clipped.
                // Example: _fillHeight 100 maps YPos 0 to y 2 and YPos 1 to y 98.
                var point = new Point((int)(p.XPos * _fillWidth - 1), (int)((2 + (p.YPos * (_fillHeight - 4)))));

                fillArea[i] = point;
                outlineArea[i + 1] = point;
            }
            fillArea[fillAreaCount - 1] = new Point(_fillWidth, fillArea[_items.Count - 1].Y);

            outlineArea[outlineAreaCount - 2] = fillArea[_items.Count];
            outlineArea[outlineAreaCount - 1] = new Point(_fillWidth, _fillHeight);

            g.SmoothingMode = SmoothingMode.HighSpeed;
            using (SolidBrush fillBrush = new SolidBrush(this.fillColor))
            {
                //outline the diagram
                g.FillPolygon(fillBrush, outlineArea);
            }

            using (Pen pen1 = new Pen(ForeColor))
            {
                pen1.Width = 1.0f;
                // Draws the left, bottom and right frame edges; the left edge starts at the first
                // point's height and no top edge is drawn.
                g.DrawLines(pen1, new Point[] {
                        new Point(0, fillArea[0].Y),
                        new Point(0, _fillHeight - 1),
                        new Point(_fillWidth - 1, _fillHeight - 1),
                        new Point(_fillWidth - 1, 0)
                    });

                g.SmoothingMode = SmoothingMode.AntiAlias;
                pen1.Width = 2.0f;
                g.DrawLines(pen1, fillArea);
            }
        }

        private void DrawSelectionArea(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            // The band spans the whole end day, one day width from its left pixel, then extends
            // left by the trail, clipped at 0. Example: end 10, _xPerDay 20 and trail 3 give left
            // 140, right 220 and width 80. DoRespond and the handle drawing read these edges.
            _selLeft = (int)(_currentDatePos * _xPerDay);
            _selRight = _selLeft + (int)_xPerDay;
            if (this._trailLength > 0)
            {
                int pixelDist = (int)(this._trailLength * _xPerDay);
                _selLeft -= pixelDist;
                if (_selLeft < 0)
                {
                    _selLeft = 0;
                }
            }

            _selWidth = _selRight - _selLeft;

            // Hover or drag shows highlightColor; otherwise the band is ForeColor at darkenOpacity
            // alpha.
            using (SolidBrush sbrush = _doHighlight ? new SolidBrush(this.highlightColor) : new SolidBrush(Color.FromArgb(darkenOpacity, this.ForeColor)))
            {
                g.FillRectangle(sbrush, _selLeft, 0, _selWidth, _fillHeight);
            }
        }

        private void DrawScretchHandles(Graphics g)
        {
            using (SolidBrush grabBrush = new SolidBrush(grabColor))
            {
                // Draws a bar over whichever edge zone is hovered or dragged, the same grabWidth
                // zone that DoRespond tests.
                if (_grab == GrabType.LeftHandle)
                {
                    g.FillRectangle(grabBrush, _selLeft, 0, grabWidth, _fillHeight);
                }
                if (_grab == GrabType.RightHandle)
                {
                    g.FillRectangle(grabBrush, _selRight - grabWidth, 0, grabWidth, _fillHeight);
                }
            }
        }

        private void DrawDate(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Measures the format pattern, which has the same character count as the rendered
            // date, so the centred position stays put as the shown digits change.
            SizeF fsize = g.MeasureString(displayDateFormat, dateFont);
            var dateString = _items[_currentDatePos].Date.ToString(displayDateFormat);
            float dateX = (_fillWidth - fsize.Width) / 2;
            float dateY = (_fillHeight - fsize.Height) / 2;
            using (SolidBrush fBrush = new SolidBrush(Color.FromArgb(dateOpacity, this.ForeColor)))
            {
                g.DrawString(dateString, dateFont, fBrush, dateX, dateY);
            }
        }

        private void DrawTitle(Graphics g)
        {
            if (!showTitle)
            {
                return;
            }

            using (SolidBrush fBrush = new SolidBrush(titleColor))
            {
                // Drawn over the chart at the control's top-left corner, offset by titleMargin on
                // both axes.
                g.DrawString(Title, titleFont, fBrush, titleMargin, titleMargin);
            }
        }
        private void DrawYAxisLabels(Graphics g, SolidBrush fBrush, SizeF fsize)
        {
            // Labels sit in the column right of the plot: max at the top, the midpoint centred and
            // min at the bottom, aligned with the height of the axis sample.
            int yAxisLabelX = _fillWidth + axisMargin;

            g.DrawString(_maxValue.ToString(axisFormat),
                this.Font, fBrush, yAxisLabelX, axisMargin - 0);

            g.DrawString(_avgValue.ToString(axisFormat),
                this.Font, fBrush, yAxisLabelX, (_fillHeight / 2) - (fsize.Height / 2));

            g.DrawString(_minValue.ToString(axisFormat),
                this.Font, fBrush, yAxisLabelX, _fillHeight - axisMargin - fsize.Height);
        }

        private void DrawXAxisLabels(Graphics g, SolidBrush fBrush)
        {
            SizeF fsize = g.MeasureString(displayDateFormat, this.Font);

            // Labels are placed left to right, each at least two label widths after the last, and
            // skipped when they would overrun the plot's right edge. Example: 60-pixel labels, a
            // 753-pixel plot and 30 days put labels at x 0, 125, 251, 376, 502 and 627.
            int minSpace = (int)(fsize.Width * 2);
            int nextLabelX = 0;

            for (int i = 0; i < _items.Count; i++)
            {
                int xAxis = (int)((i / (float)(_items.Count) * _fillWidth));
                if (xAxis >= nextLabelX && xAxis < _fillWidth - fsize.Width)
                {
                    g.DrawString(
                        _items[i].Date.ToString(displayDateFormat),
                        this.Font,
                        fBrush,
                       new Point(xAxis, _fillHeight + axisMargin)
                    );
                    nextLabelX = xAxis + minSpace;
                }
            }

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default design size; AutoScaleMode None keeps the control from being rescaled
        /// for font or DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DateSeekBar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "UserControl1";
            this.Size = new Size(813, 138);
            this.ResumeLayout(false);
        }
    }
}
