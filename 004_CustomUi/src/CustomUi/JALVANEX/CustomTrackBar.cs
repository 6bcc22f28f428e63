/*
 * Draws and drives a horizontal slider control that maps an integer Position between Start and End
 * onto a handle moving across the control's width. Property setters, mouse handlers and resizes
 * feed into UpdatePositions, which turns the value into a target pixel offset, and into
 * Recalculate, which derives the handle, track and bar geometry from the drawn offset and
 * invalidates. OnPaint then draws background, track, handle and bars from those cached fields.
 * When Animate is on, a 20 ms timer moves the drawn offset toward the target in steps instead of
 * jumping. Dragging works through mouse capture: a press in the responsive area captures, moves
 * map x back to a Position, and release drops capture.
 */
namespace CustomUi.JALVANEX
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Keeps two layers of derived state: the value mapping (span, spanX, pos, posX), refreshed by
    /// UpdatePositions, and the pixel layout (xPos, xLeft, xRight, xStart, xEnd, yTrack, trHeight,
    /// barLeft, barRight), refreshed by Recalculate; both depend on Width and Height, so a resize
    /// refreshes them.
    /// </summary>
    public class CustomTrackBar : UserControl
    {
        #region Private

        #region Constants

        /// <summary>
        /// Upper bounds applied by the HandleBars, HandleBarHeight and HandleBarSpacing setters;
        /// none of those setters applies a lower bound.
        /// </summary>
        private const int maxHandleBars = 10;
        private const int maxHandleBarSize = 10;
        private const int maxHandleBarSpacing = 10;
        /// <summary>
        /// Caps TrackHeight, and is also reused as the 100 percent ceiling in the HandleBarsWidth
        /// setter.
        /// </summary>
        private const int maxTrackHeight = 100;
        private const int maxAnimationStep = 5;
        /// <summary>
        /// Serves both as the lowest allowed AnimationStep and as the pixel distance under which an
        /// animation jumps straight to its target.
        /// </summary>
        private const int animationSnap = 2;

        #endregion Constants

        #region General and Behavior

        /// <summary>
        /// Divisor used on each animation tick: the drawn offset moves 1/animationStep of its
        /// remaining distance, so 2 halves the gap every tick.
        /// </summary>
        private int animationStep = 2;
        private Cursor highlightCursor = Cursors.Hand;
        /// <summary>
        /// Defaults give a range of 10 to 20 with the handle in the middle; the Start and End
        /// setters keep start no greater than end, but they do not move position.
        /// </summary>
        private int start = 10;
        private int end = 20;
        private int position = 15;
        /// <summary>
        /// Holds the value as a fraction of the range, 0 at start and 1 at end; posX scales it to
        /// pixels.
        /// </summary>
        private float pos;                          // Position in pixels along track
        /// <summary>
        /// Offset in pixels that is actually drawn; equals posX when not animating, otherwise
        /// trails it until the timer catches up.
        /// </summary>
        private float currentPosX;

        #endregion General and Behavior

        #region Components

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer animationTimer;

        #endregion Components

        #region Position

        /// <summary>
        /// Kept equal to handleWidth / 2 by SetHandleSize; the handle centre travels from
        /// halfHandle to Width - halfHandle.
        /// </summary>
        private int halfHandle;			// Half the handle width
        /// <summary>
        /// span is the value range end - start and spanX the pixel travel Width - handleWidth;
        /// UpdatePositions and SetPosFromMouse use their ratio to convert in opposite directions.
        /// </summary>
        private int span;					// Span between start and end by scaling
        private int spanX;					// Span between start and end by scaling
        private int handleWidth = 20;			// The width of the handle
        private bool drawHandleBars = true;	// Draw handle bars or not
        private bool drawTrack = true;			// Draw track line or not
        private bool roundTrack = true;		// Round the ends
        /// <summary>
        /// Horizontal extent of the handle bars, derived in Recalculate from xLeft and
        /// handleBarsWidth.
        /// </summary>
        private int barLeft;
        private int barRight;

        #endregion Position

        #region Size

        private int trackHeight = 10;		// Height of track in pixels
        /// <summary>
        /// Height actually drawn: trackHeight itself, or trackHeight percent of Height when
        /// trackHeightRelative is set.
        /// </summary>
        private int trHeight;
        private int handleBars = 3;			// Number of handle bars
        private int handleBarHeight = 3;		// Height of handle bar
        private int handleBarSpacing = 2;		// Spacing between bars
        /// <summary>
        /// Bars run from (100 - handleBarsWidth)% to handleBarsWidth% of the handle width, so 75
        /// covers the middle half.
        /// </summary>
        private int handleBarsWidth = 75;		// Percentage of handle width

        #endregion Size

        #region Colors

        private Color backColor = SystemColors.Control;		// Background color
        private Color tbColor = SystemColors.ControlLight;			// Color of handle
        private Color tbColorLight = SystemColors.ControlLight;	// Color of handle highlights
        private Color tbColorDark = SystemColors.ControlDarkDark;		// Color of handle shadows
        private Color tbColorHighlight = SystemColors.ActiveCaption;		// Color of handle icons when highlighted
        private Color trackHighlightColor = SystemColors.HotTrack;	// Color of track when mouse over
        private Color trackActiveColor = SystemColors.Highlight;		// Color of track to the left of the handle
        private Color trackInactiveColor = SystemColors.ControlDark;		// Color of track to the right of the handle

        #endregion Colors

        #region Positions and Highlight

        private bool useHandlebarOnly;		// Respond only to mouse if on handle
        /// <summary>
        /// posX is the target offset of the handle's left edge from the control's left; xPos is the
        /// drawn handle centre, and xLeft and xRight are its inclusive edges.
        /// </summary>
        private int posX, xPos, xLeft, xRight;
        /// <summary>
        /// xStart and xEnd are the x ends of the track and yTrack is its top.
        /// </summary>
        private int xStart, xEnd, yTrack;   // track
        /// <summary>
        /// Set while the pointer is over the responsive area or while dragging; switches the handle
        /// and active-track colours.
        /// </summary>
        private bool doHighlight;			// Show highlight state
        private bool animate = false;           // Animate moves or snap to new position

        private bool trackHeightRelative = false;

        /// <summary>
        /// Graphics of the paint in progress, stored by OnPaint so the draw helpers can share it;
        /// it is only meaningful during OnPaint.
        /// </summary>
        private Graphics g;

        #endregion Positions and Highlight

        #endregion Private

        #region Events

        /// <summary>
        /// Raised by the Position setter only when the stored value changes, before the layout is
        /// recomputed.
        /// </summary>
        public event EventHandler PositionChanged;

        #endregion Events

        #region Constructor

        public CustomTrackBar()
        {
            // Sets halfHandle before InitializeComponent, whose Size assignment raises OnResize
            // and lays the control out with it.
            SetHandleSize(handleWidth);
            InitializeComponent();
            // Double buffering, together with OnPaint filling the whole background itself, keeps
            // repaints during drags and animation free of flicker.
            this.DoubleBuffered = true;
        }

        #endregion Constructor

        #region Public

        #region Behavior

        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Animation step")]
        public int AnimationStep
        {
            get
            {
                return this.animationStep;
            }
            set
            {
                // Clamps the step to the range 2 to 5; for example 9 is stored as 5 and 1 as 2.
                if (value < animationSnap)
                {
                    this.animationStep = animationSnap;
                }
                else
                    if (value > maxAnimationStep)
                {
                    this.animationStep = maxAnimationStep;
                }
                else
                {
                    this.animationStep = value;
                }
            }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Highlight cursor")]
        public Cursor HighlightCursor
        {
            get
            {
                return this.highlightCursor;
            }
            set
            {
                this.highlightCursor = value;
            }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Respond only to handlebar or the entire control")]
        public bool UseHandlebarOnly
        {
            get
            {
                return this.useHandlebarOnly;
            }
            set
            {
                // When true, hover and presses count only over the handle, and a press starts a
                // drag without first jumping the handle to the pointer.
                this.useHandlebarOnly = value;
            }
        }

        #endregion Behavior

        #region General

        [Category("General")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Start position")]
        public int Start
        {
            get
            {
                return start;
            }
            set
            {
                // Never lets start pass end: with end 20, setting 25 stores 20; position is left
                // as is even if it now lies outside the range.
                start = value < end ? value : end;

                UpdatePositions();
            }
        }

        [Category("General")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("End position")]
        public int End
        {
            get
            {
                return end;
            }
            set
            {
                // Mirror of Start: with start 10, setting 5 stores 10.
                end = value > start ? value : start;

                UpdatePositions();
            }
        }

        [Category("General")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Current position")]
        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                // Out-of-range values are ignored rather than clamped; SetPosFromMouse maps its
                // edge cases to exactly start or end so drags still reach them.
                if (value < this.start || value > this.end)
                {
                    return;
                }
                var oldPosition = this.position;
                this.position = value;
                if (oldPosition != this.position)
                {
                    this.PositionChanged?.Invoke(this, new EventArgs());
                }

                // Recomputes the target offset on every accepted set, whether or not the value
                // changed.
                UpdatePositions();
            }
        }

        #endregion General

        #region Appearance

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Handle width")]
        public int HandleWidth
        {
            get { return handleWidth; }
            // Updates only handleWidth and halfHandle; spanX and the drawn layout keep using the
            // old width until the next UpdatePositions or Recalculate, such as a resize or
            // Position change.
            set { SetHandleSize(value); }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Draw handle bars")]
        public bool DrawHandleBars
        {
            get
            {
                return drawHandleBars;
            }
            set
            {
                drawHandleBars = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Draw track")]
        public bool DrawTrack
        {
            get
            {
                return drawTrack;
            }
            set
            {
                drawTrack = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Draw track rounded")]
        public bool RoundTrack
        {
            get
            {
                return roundTrack;
            }
            set
            {
                roundTrack = value;
                // Goes through the full update because rounding moves xStart and xEnd inward by
                // half the track height.
                UpdatePositions();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Draw track rounded")]
        public bool Animate
        {
            get
            {
                return this.animate;
            }
            set
            {
                this.animate = value;
                // Only repaints; the new setting takes effect at the next UpdatePositions.
                this.Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Track height in pixels or relative")]
        public int TrackHeight
        {
            get
            {
                return trackHeight;
            }
            set
            {
                // Caps at 100 with no lower bound; in relative mode the value is read as a
                // percentage of the control height.
                trackHeight = value > maxTrackHeight ? maxTrackHeight : value;
                UpdatePositions();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Track height relative to control height")]
        public bool TrackHeightRelative
        {
            get
            {
                return trackHeightRelative;
            }
            set
            {
                trackHeightRelative = value;
                UpdatePositions();
            }
        }


        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Number of handle bars")]
        public int HandleBars
        {
            get { return handleBars; }
            set
            {
                // Bar settings change only the drawn layout, so Recalculate is enough and the
                // position mapping is not redone.
                handleBars = value > maxHandleBars ? maxHandleBars : value;
                Recalculate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Height of handle bars in pixels")]
        public int HandleBarHeight
        {
            get
            {
                return handleBarHeight;
            }
            set
            {
                handleBarHeight = value > maxHandleBarSize ? maxHandleBarSize : value;
                Recalculate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Handle bars spacing")]
        public int HandleBarSpacing
        {
            get
            {
                return handleBarSpacing;
            }
            set
            {
                handleBarSpacing = value > maxHandleBarSpacing ? maxHandleBarSpacing : value;
                Recalculate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Width of handle bars as percent of handle width")]
        public int HandleBarsWidth
        {
            get
            {
                return handleBarsWidth;
            }
            set
            {
                // Uses maxTrackHeight, which is 100, as the percentage ceiling and clamps below at
                // 0.
                if (value > maxTrackHeight)
                {
                    handleBarsWidth = maxTrackHeight;
                }
                else
                    if (value < 0)
                {
                    handleBarsWidth = 0;
                }
                else
                {
                    handleBarsWidth = value;
                }
                Recalculate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Background color")]
        public override Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                // Stored in a private field read by DrawBackground rather than passed to the base
                // control.
                backColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Handle color")]
        public Color HandleColor
        {
            get
            {
                return tbColor;
            }
            set
            {
                tbColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Handle light color")]
        public Color HandleColorLight
        {
            get
            {
                return tbColorLight;
            }
            set
            {
                tbColorLight = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Handle dark color")]
        public Color HandleDarkColor
        {
            get
            {
                return tbColorDark;
            }
            set
            {
                tbColorDark = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Handle highlight color")]
        public Color HandleHighlightColor
        {
            get
            {
                return tbColorHighlight;
            }
            set
            {
                tbColorHighlight = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Track highlight color")]
        public Color TrackHighlightColor
        {
            get
            {
                return trackHighlightColor;
            }
            set
            {
                // Replaces trackActiveColor for the left part of the track while doHighlight is
                // set.
                trackHighlightColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Track highlight color")]
        public Color TrackActiveColor
        {
            get
            {
                return trackActiveColor;
            }
            set
            {
                trackActiveColor = value;
                Invalidate();
            }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Track highlight color")]
        public Color TrackInactiveColor
        {
            get
            {
                return trackInactiveColor;
            }
            set
            {
                // Used for the part of the track right of the handle and for the right end cap.
                trackInactiveColor = value;
                Invalidate();
            }
        }

        #endregion Appearance
        #endregion Public

        #region Event handlers

        //=====================================================================
        // OWNER DRAWING OF CONTROL, MOUSE AND TIMER METHODS

        // Determine if x position is inside the handle by testing handle width
        private bool doRespond(int x)
        {
            // && binds before ||, so with useHandlebarOnly false every x responds; otherwise x
            // must lie within xLeft to xRight inclusive.
            return x >= xLeft && x <= xRight || !useHandlebarOnly;
        }

        // On mouse up, release mouse capture and update display 
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ends the drag; doHighlight stays set until a later move or leave clears it.
            this.Capture = false;
            Invalidate();
        }

        // On mouse leave, stop highlighting if not captured
        protected override void OnMouseLeave(EventArgs e)
        {
            // While captured a drag may carry the pointer outside, so the highlight is kept until
            // release.
            if (!this.Capture)
            {
                doHighlight = false;
                Invalidate();
            }
        }

        // On mouse down, check if response is needed and update display
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only a press in the responsive area highlights and captures the mouse, so later
            // moves arrive even outside the control.
            if (doRespond(e.X))
            {
                doHighlight = true;
                this.Capture = true;
                if (!useHandlebarOnly)
                {	// Update position if needed
                    // Jumps the handle centre to the click at once; in handlebar-only mode the
                    // press is already on the handle, which stays put until the mouse moves.
                    SetPosFromMouse(e.X);
                }
                Invalidate();
            }
        }

        // On mouse move, check if captured or if response is needed but not while captured
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (this.Capture)
            {	// We have captured the mouse
                // While dragging, each move maps x to a value; beyond either end SetPosFromMouse
                // returns start or end.
                SetPosFromMouse(e.X);
            }
            else
            {	// We are not captured
                if (doRespond(e.X))
                {	// We are over the handle, show it with highlight
                    bool wasDoHigh = doHighlight;
                    doHighlight = true;
                    // Repaint and cursor change happen only on the transition into highlight, not
                    // on every move.
                    if (!wasDoHigh)
                    {	// Update display
                        Invalidate();
                        Cursor = highlightCursor;
                    }
                }
                else
                {	// Not over handle show it in regular color
                    bool wasDoHigh = doHighlight;
                    doHighlight = false;
                    if (wasDoHigh)
                    {	// Update display
                        Invalidate();
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of the mapping in UpdatePositions, with the pointer x taken as the handle
        /// centre. With Width 538, handleWidth 20 and range 10 to 20, x = 269 gives (259 / 518) *
        /// 10 = 5, so Position 15; the cast truncates, so x = 268 gives 4.98 and Position 14.
        /// </summary>
        private void SetPosFromMouse(int x)
        {
            if (x < halfHandle)
            {	// At far left
                this.Position = start;
            }
            else if (x > Width - halfHandle)
            {	// At far right
                Position = end;
            }
            else
            {	// Calculate position in range
                Position = Start + (int)(((x - halfHandle) / (float)spanX) * span);
            }
        }

        private void SetHandleSize(int value)
        {
            handleWidth = value;
            // Integer halving: an odd width such as 21 gives 10, and Recalculate lays the handle
            // out from xPos - 10 to xPos + 9, as for a width of 20.
            halfHandle = handleWidth / 2;
        }

        /// <summary>
        /// Eases currentPosX toward posX by a fixed fraction of the remaining gap each tick. With
        /// posX 259 from 0 and step 2 it goes 129.5, 194.25, 226.6 and so on; once less than 2
        /// pixels remain it takes the exact target and the timer is switched off, after which
        /// UpdatePositions recomputes layout and, while animate is set, enables the timer again.
        /// </summary>
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            currentPosX += (posX - currentPosX) / animationStep;

            if (Math.Abs(posX - currentPosX) < animationSnap)
            {
                currentPosX = posX;
                animationTimer.Enabled = false;
            }
            UpdatePositions();
        }

        /// <summary>
        /// Turns the value into a target pixel offset, then lays out from the drawn offset.
        /// Defaults with Width 538: span 10, spanX 518, pos 0.5, posX 259.
        /// </summary>
        private void UpdatePositions()
        {
            // Update size and positions
            span = end - start;
            spanX = Width - handleWidth;
            pos = (position - start) / (float)span;
            posX = (int)(pos * spanX);

            // With animation the drawn offset is left for the timer to move; without it the target
            // is adopted at once.
            if (animate)
            {
                animationTimer.Enabled = true;
            }
            else
            {
                currentPosX = posX;
            }

            // Runs even while animating, so size-dependent geometry such as the track ends is
            // refreshed right away.
            Recalculate();
        }

        /// <summary>
        /// Derives all pixel geometry from currentPosX and the size settings, then repaints. With
        /// currentPosX 259 and halfHandle 10: xPos 269, xLeft 259, xRight 278; with a 10-pixel
        /// round track on a 538-pixel control, xStart 15 and xEnd 523.
        /// </summary>
        private void Recalculate()
        {
            xPos = halfHandle + (int)(currentPosX);
            xLeft = xPos - halfHandle;
            xRight = xPos + halfHandle - 1;

            xStart = halfHandle;
            xEnd = Width - halfHandle;
            // Relative mode reads trackHeight as a percentage: 10 on a 150-pixel control gives 15.
            trHeight = trackHeightRelative ? (int)(0.01f * trackHeight * Height) : trackHeight;
            if (roundTrack)
            {
                // Pulls the ends in by the cap radius so the round caps drawn around xStart and
                // xEnd stay within the handle's travel.
                xStart += trHeight / 2;
                xEnd -= trHeight / 2;
            }

            // Top of a vertically centred track.
            yTrack = (Height / 2) - (trHeight / 2);

            // Handle bar width and position
            barLeft = xLeft + (int)(handleWidth * (maxTrackHeight - handleBarsWidth) / 100f);
            // With handleWidth 20 and 75%, barLeft is xLeft + 5 and barRight xLeft + 15; the two
            // offsets always add up to handleWidth, up to truncation, so the bars sit centred on
            // the handle.
            barRight = xLeft + (int)(handleWidth * handleBarsWidth / 100f);

            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Resizing refreshes span, spanX, the target offset and the pixel layout.
            this.UpdatePositions();
        }

        #region Draw

        protected override void OnPaint(PaintEventArgs e)
        {
            g = e.Graphics;

            DrawBackground();
            // Order matters: background, then track, then handle and bars, each painting over the
            // previous.
            DrawTrackButton();
            // Handle and bars are axis-aligned rectangles and lines, drawn without the
            // anti-aliasing the track uses.
            g.SmoothingMode = SmoothingMode.HighSpeed;

            using (Pen tbLighPen = new Pen(tbColorLight))
            {
                using (Pen tbDarkPen = new Pen(tbColorDark))
                {
                    // Highlight swaps the face colour of both handle and bars.
                    using (SolidBrush brush = new SolidBrush(doHighlight ? tbColorHighlight : tbColor))
                    {
                        // Draw button
                        DrawBevelRect(xLeft, 0, xRight, this.Height - 1, brush,
                            tbLighPen, tbDarkPen, false);

                        // The handle is a raised bevel, light at top-left and dark at
                        // bottom-right, over the full height; the bars pass invert to look sunken.
                        if (drawHandleBars)
                        {	// Draw bars on top of right side
                            DrawHandleBar(tbLighPen, tbDarkPen, brush);
                        }
                    }
                }
            }
        }

        #region Handlebars

        private void DrawHandleBar(Pen tbLighPen, Pen tbDarkPen, SolidBrush brush)
        {
            // Stack height excludes trailing spacing: 3 bars of 3 with spacing 2 give 13, and on a
            // 150-pixel control barY starts at 75 - 6 = 69, placing bars at 69, 74 and 79.
            var barsTotalHeight = handleBars * (handleBarHeight + handleBarSpacing) - handleBarSpacing;
            var barY = (Height / 2) - (barsTotalHeight / 2);
            for (int i = 0; i < handleBars; i++)
            {
                DrawBevelRect(barLeft, barY, barRight, barY + handleBarHeight, brush, tbLighPen, tbDarkPen, true);
                barY += handleBarHeight + handleBarSpacing;
            }
        }

        #endregion Handlebars

        private void DrawBackground()
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;
            using (SolidBrush backBrush = new SolidBrush(backColor))
            {
                g.FillRectangle(backBrush, ClientRectangle);
            }
        }

        #region Track
        
        private void DrawTrackButton()
        {
            // With no track only background and handle are drawn.
            if (!drawTrack )
            {
                return;
            }

            // Anti-aliasing smooths the round end caps.
            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (SolidBrush activeBrush = new SolidBrush(doHighlight ? trackHighlightColor : trackActiveColor))
            {
                using (SolidBrush inactiveBrush = new SolidBrush(trackInactiveColor))
                {
                    if (roundTrack)
                    {
                        // Caps are circles of diameter trHeight centred on xStart and xEnd, the
                        // left in the active colour and the right in the inactive one; the
                        // rectangles then cover their inner halves.
                        g.FillEllipse(activeBrush, xStart - trHeight / 2, yTrack, trHeight, trHeight);
                        g.FillEllipse(inactiveBrush, xEnd - trHeight / 2, yTrack, trHeight, trHeight);
                    }
                    // Active part runs from xStart to the handle centre.
                    g.FillRectangle(activeBrush, xStart, yTrack, xPos - xStart, trHeight);
                    // Starts at xPos; its width Width - xPos - xStart equals xEnd - xPos because
                    // both ends are inset equally. Defaults: active from 15 to 269, inactive from
                    // 269 to 523.
                    g.FillRectangle(inactiveBrush,  xStart + xPos - xStart, yTrack, Width - xPos - xStart, trHeight);
                }
            }
        }
        #endregion Track

        private void DrawBevelRect(int x1, int y1, int x2, int y2, SolidBrush brush, Pen penLight, Pen penDark, bool invert)
        {
            // The fill is one pixel short on the right and bottom; the bevel lines drawn along x2
            // and y2 cover that edge.
            g.FillRectangle(brush, new Rectangle(x1, y1, x2 - x1, y2 - y1)); // Face
            g.DrawLines(invert ? penDark : penLight, new[] {	// Upper left bevel
                new Point { X = x1, Y = y2 }, new Point { X = x1, Y = y1 }, new Point { X = x2, Y = y1 } });
            g.DrawLines(invert ? penLight : penDark, new[] {	// Lower right bevel
                new Point { X = x2, Y = y1 }, new Point { X = x2, Y = y2 }, new Point { X = x1, Y = y2 } });
        }

        #endregion Draw

        #endregion Event handlers

        #region Boilerplate code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the animation timer, which was created with it, so disposing the
            // container disposes the timer too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The timer ticks every 20 ms; setting Size raises OnResize, which performs the first
        /// layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.animationTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // animationTimer
            // 
            this.animationTimer.Interval = 20;
            this.animationTimer.Tick += new System.EventHandler(this.AnimationTimer_Tick);
            // 
            // CustomTrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CustomTrackBar";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(538, 150);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #endregion Boilerplate code

    }
}
