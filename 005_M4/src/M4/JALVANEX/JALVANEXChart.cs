/*
 * Hosts a relative-rotation graph (the JALVANEX control), a date seek bar and a toolbar for one
 * basket, and keeps them in step. Data arrives through BeginLoadData, SetData and EndLoadData,
 * each of which re-posts itself to the UI thread; SetData stores the ordered dates, hands the
 * series to the graph and the date items to the seek bar. Whenever the seek bar reports a trail
 * length, SeekBar_TrailLengthChanged maps its current position and that length onto the stored
 * dates to set the graph's StartDate and EndDate. Playback is a timer that calls
 * SeekBar.AnimateStep until it reports the end. Toolbar buttons either toggle graph drawing flags
 * or open dialogs and pass the result to the JALVANEXChartManager, often by calling
 * AddToExistingJALVANEX with this chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using CustomUi.JALVANEX;
using CustomUi.JALVANEX.Helpers;
using M4.JALVANEX.Base;
using M4.JALVANEX.Base.Helpers;
using M4.JALVANEX.Baskets;
using M4.JALVANEX.Baskets.Forms;

namespace M4.JALVANEX
{
    public partial class JALVANEXChart : UserControl
    {
        /// <summary>
        /// The basket shown by this chart; only the first AddBasket call derives Title from its
        /// name, and later calls replace the basket but keep the title.
        /// </summary>
        private ItemWrapper _basket;
        private JALVANEXChartManager _manager;
        /// <summary>
        /// Dates in seek-bar position order, indexed by SeekBar.CurrentDatePosition; empty until
        /// SetData, and the trail handler does nothing while it is empty.
        /// </summary>
        private List<DateTime> _dataDates = new List<DateTime>();
        /// <summary>
        /// Null until the timeframe menu or the selection dialog assigns it; GetChartSelection
        /// substitutes the default while it is null.
        /// </summary>
        private JALVANEXChartSelection _chartSelection;
        private JALVANEXPlotType _plotType;
        /// <summary>
        /// Starts as the basket item's full benchmark list in AddBasket and is replaced by
        /// SetPlotType or the plot type dialog.
        /// </summary>
        private List<CommonObjects.StructuredSymbol> _plottedBenchmarks;
        public string Title { get; set; }

        /// <summary>
        /// Setting the color also pushes it onto every direct child control through
        /// UpdateBackColor.
        /// </summary>
        [Description("Background color")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public override Color BackColor { get => base.BackColor; set { base.BackColor = value; UpdateBackColor(); } }

        /// <summary>
        /// Interval in milliseconds at full track-bar speed; slower positions divide it by the
        /// fraction of the maximum, so the real interval is never shorter than this.
        /// </summary>
        private int animationStep = 50;
        [Description("Fastest animation step time in milliseconds")]
        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public int AnimationStep { get => animationStep; set => animationStep = value; }

        private int collapseWidth = 600;
        [Description("Withd to collapse series panel")]
        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public int CollapseWidth { get => collapseWidth; set => collapseWidth = value; }

        /// <summary>
        /// When set, starting playback jumps to SeekBar.RangeStart() instead of position 0.
        /// </summary>
        private bool skipEmptyRange = true;
        [Description("Start animation where data points start")]
        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public bool SkipEmptyRange { get => skipEmptyRange; set => skipEmptyRange = value; }

        /// <summary>
        /// Chooses where SetData leaves the seek bar: its end position when set, otherwise position
        /// 0.
        /// </summary>
        private bool setToEndPositionOnLoad = true;
        [Description("Set position to last date on data load")]
        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public bool SetToEndPositionOnLoad { get => setToEndPositionOnLoad; set => setToEndPositionOnLoad = value; }

        private bool zoomToSelectionOnLoad = true;
        [Description("Zoom to selected range on data load")]
        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public bool ZoomToSelectionOnLoad { get => zoomToSelectionOnLoad; set => zoomToSelectionOnLoad = value; }

        private bool showSeekBarTitle = true;
        [Description("Show seek bar title")]
        [Category("Appearance")]
        [Browsable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public bool ShowSeekBarTitle { get => SeekBar.ShowTitle; set => SeekBar.ShowTitle = value; }

        /// <summary>
        /// Compared with KeyData, which includes modifier keys, so Shift+Escape does not match the
        /// default Escape.
        /// </summary>
        private Keys zoomToAllKey = Keys.Escape;
        [Description("Zoom to all key")]
        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public Keys ZoomToAllKey { get => zoomToAllKey; set => zoomToAllKey = value; }

        private Keys zoomToSelectionKey = Keys.Space;
        [Description("Zoom to all key")]
        [Category("Behavior")]
        [Browsable(true)]
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public Keys ZoomToSelectionKey { get => zoomToSelectionKey; set => zoomToSelectionKey = value; }

        /// <summary>
        /// _manager must be set and InitializeComponent must run before AddBasket, which both
        /// queries the manager and clears the graph's series.
        /// </summary>
        public JALVANEXChart(JALVANEXChartManager chartManager, ItemWrapper basket)
        {
            _manager = chartManager;
            InitializeComponent();
            AddBasket(basket);
            UpdateAnimationSpeed();
            UpdateBackColor();
            SetFocusPassing();
            // The designer leaves the editor at 0, so setting 5 changes the value and goes through
            // numTrailLength_ValueChanged to the seek bar.
            numTrailLength.Value = 5;
            JALVANEX.DoubleClick += JALVANEX_DoubleClick;
            btnTimeFrame.DropDownMenu.DropDownClosing += DropDownMenu_DropDownClosing;
        }

        /// <summary>
        /// By default Escape passes false to ZoomToPoints and Space passes true; other keys are
        /// ignored here.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == zoomToAllKey)
            {
                JALVANEX.ZoomToPoints(false);
            }
            else if (e.KeyData == zoomToSelectionKey)
            {
                JALVANEX.ZoomToPoints(true);
            }
        }

        /// <summary>
        /// Every size change refits the graph to all points, so a zoom to the selection does not
        /// survive a resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            JALVANEX.ZoomToPoints(false);
        }

        /// <summary>
        /// Hooks only the children present when the constructor runs; focus they receive is moved
        /// to this control so its OnKeyDown sees the zoom keys.
        /// </summary>
        private void SetFocusPassing()
        {
            foreach (Control c in Controls)
                c.GotFocus += PassFocus;
        }

        private void PassFocus(object sender, EventArgs e)
        {
            Focus();
        }

        private void UpdateBackColor()
        {
            foreach (Control c in Controls)
                c.BackColor = BackColor;
            Invalidate();
        }

        /// <summary>
        /// Example: the designer value 75 of maximum 100 gives 0.75, so 50 / 0.75 gives an interval
        /// of 66 ms; the track bar minimum of 1 gives 5000 ms and keeps the divisor above zero.
        /// </summary>
        private void UpdateAnimationSpeed()
        {
            var percentage = AnimationTrackBar.Value / (float)AnimationTrackBar.Maximum;
            animTimer.Interval = (int)(animationStep / percentage);
        }

        #region Animation

        /// <summary>
        /// Toggles playback and returns the new timer state. While playing, the seek bar is
        /// disabled so the user cannot drag it against the timer; starting from the end rewinds to
        /// the range start or to 0, and starting inside an empty range jumps forward when
        /// skipEmptyRange is set.
        /// </summary>
        private bool HandlePlayPauseAndCheckIfTimerEnabled()
        {
            if(animTimer.Enabled)
            {
                animTimer.Enabled = false;
                SeekBar.Enabled = true;
            }
            else
            {
                SeekBar.Enabled = false;
                animTimer.Enabled = true;
                if (SeekBar.IsAtEndPosition())
                    SeekBar.SetDateRange(skipEmptyRange ? SeekBar.RangeStart() : 0);
                else if (SeekBar.EmptyRange() && skipEmptyRange)
                    SeekBar.SetDateRange(SeekBar.RangeStart());

                SeekBar.Invalidate();
            }

            return animTimer.Enabled;
        }

        /// <summary>
        /// Affects every direct child, including the toolbar, so the loading label is the only
        /// thing shown while hidden.
        /// </summary>
        private void ChangeControlsVisibillity(bool visible)
        {
            foreach (Control c in Controls)
                c.Visible = visible;
        }

        /// <summary>
        /// Safe to call from a worker thread: it re-posts itself with BeginInvoke and returns
        /// before the UI changes. The label is centered from its size at creation, and Anchor None
        /// keeps it near the middle on resize.
        /// </summary>
        public void BeginLoadData()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(BeginLoadData));
                return;
            }

            ChangeControlsVisibillity(false);
            var lbl = new RadLabel()
            {
                Text = "Loading...",
                Font = new Font("Segoe UI", 12, FontStyle.Regular),
                Name = "lblLoading",
                BackColor = Color.Transparent,
                Anchor = AnchorStyles.None
            };
            lbl.Location = new Point(Width / 2 - lbl.Width / 2, Height / 2 - lbl.Height / 2);
            Controls.Add(lbl);
        }

        /// <summary>
        /// Removes the control named "lblLoading", which must match the name given in
        /// BeginLoadData; RemoveByKey takes one match, so each BeginLoadData needs its own
        /// EndLoadData.
        /// </summary>
        public void EndLoadData()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(EndLoadData));
                return;
            }

            Controls.RemoveByKey("lblLoading");
            ChangeControlsVisibillity(true);
        }

        public JALVANEXPlotType GetPlotType() => _plotType;

        /// <summary>
        /// Falls back to JALVANEXChartSelection.Default until a selection has been made.
        /// </summary>
        public JALVANEXChartSelection GetChartSelection() => _chartSelection ?? JALVANEXChartSelection.Default;

        /// <summary>
        /// Clears the graph's series but not the seek bar or _dataDates, and resets the plotted
        /// benchmarks to every benchmark of the basket item.
        /// </summary>
        public void AddBasket(ItemWrapper basket)
        {
            if (_basket == null)
            {
                Title = basket.Name + "/d";
            }
            JALVANEX.Series.Clear();

            _basket = basket;
            var item = _manager.GetBasketItem(_basket);
            _plottedBenchmarks = item.Benchmarks;
        }

        public ItemWrapper GetBasket() => _basket;

        public List<CommonObjects.StructuredSymbol> GetPlottedBenchmarks() => _plottedBenchmarks;

        public IList<SeriesData> GetSeries()
        {
            return JALVANEX.Series;
        }

        /// <summary>
        /// Re-posts to the UI thread when needed. _dataDates is stored before the seek bar is
        /// touched, because SeekBar_TrailLengthChanged indexes it by seek-bar position.
        /// </summary>
        public void SetData(List<SeriesData> series, List<DateTime> dataDates, List<DateData> items)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => SetData(series, dataDates, items)));
                return;

            }
            _dataDates = dataDates;
            JALVANEX.AddSeries(series);
            SeekBar.SetData(items);

            SeekBar.SetDateRange(setToEndPositionOnLoad ? SeekBar.EndPosition() : 0);
            JALVANEX.ZoomToPoints(false);
            JALVANEX.Focus();
        }
        #endregion

        #region grpFilter
        private void AnimationTrackBar_PositionChanged(object sender, ScrollEventArgs e)
        {
            UpdateAnimationSpeed();
        }
        #endregion

        private void btnPlayPause_Click(object sender, EventArgs e)
        {
            HandlePlayPauseAndCheckIfTimerEnabled();
        }

        /// <summary>
        /// AnimateStep returning true means the last position was reached; playback then stops and
        /// the seek bar is re-enabled, as when pausing.
        /// </summary>
        private void animTimer_Tick(object sender, EventArgs e)
        {
            if (SeekBar.AnimateStep())
            {
                // reached end
                animTimer.Enabled = false;
                SeekBar.Enabled = true;
            }
        }

        private void fillCurrentBtn_Click(object sender, EventArgs e)
        {
            JALVANEX.ZoomToPoints(true);
        }

        private void fillAllBtn_Click(object sender, EventArgs e)
        {
            JALVANEX.ZoomToPoints(false);
        }

        /// <summary>
        /// Example with 10 dates: position 7 and trail 5 give end index 7 and start index 2; trail
        /// 10 gives start -3, clamped to 0; position 12 would clamp the end to 9. Afterwards the
        /// toolbar editor's maximum and value are brought in line with the seek bar.
        /// </summary>
        private void SeekBar_TrailLengthChanged(DateSeekBar seekBar, int trailLength)
        {
            var dataDateCount = _dataDates.Count;
            if (dataDateCount == 0)
                return;

            var highlightRangeEnd = seekBar.CurrentDatePosition;
            highlightRangeEnd = BoundValue(highlightRangeEnd, 0, dataDateCount - 1);
            var highlightRangeEndDate = _dataDates[highlightRangeEnd];

            var highlightRangeStart = highlightRangeEnd - trailLength;
            highlightRangeStart = BoundValue(highlightRangeStart, 0, dataDateCount - 1);
            var highlightRangeStartDate = _dataDates[highlightRangeStart];

            JALVANEX.StartDate = highlightRangeStartDate;
            JALVANEX.EndDate = highlightRangeEndDate;

            Invalidate();

            if (numTrailLength.Maximum != SeekBar.MaxTrailLength)
                numTrailLength.Maximum = SeekBar.MaxTrailLength;
            numTrailLength.Value = trailLength;
            Refresh();
        }

        /// <summary>
        /// Inclusive clamp that assumes min is not above max; callers ensure that by returning
        /// early when no dates are stored.
        /// </summary>
        private int BoundValue(int value, int min, int max)
        {
            if (value < min)
                return min;
            else if (value > max)
                return max;
            return value;
        }

        /// <summary>
        /// Does nothing if the chart already sits directly on a Form. Otherwise it leaves a Label
        /// in the old parent whose Tag points back to this chart, moves the chart into a new
        /// frmPopoutChart and records the old parent as TrueParent. Point.Empty and Size.Empty mean
        /// use the defaults, so a location of exactly (0,0) cannot be requested.
        /// </summary>
        public void Popout(Point popoutLocation = default, Size popoutSize = default)
        {
            if (Parent is System.Windows.Forms.Form)
                return;

            var lbl = new Label();
            lbl.Parent = Parent;
            lbl.Tag = this;
            var frmPopout = new frmPopoutChart();
            var jalvanex = Parent;
            Parent = frmPopout;
            frmPopout.TrueParent = jalvanex;

            frmPopout.Text = Title;
            frmPopout.ForeColor = Color.White;
            if (popoutLocation != Point.Empty)
            {
                frmPopout.StartPosition = FormStartPosition.Manual;
                frmPopout.Location = popoutLocation;
            }
            if (popoutSize != Size.Empty)
                frmPopout.Size = popoutSize;
            frmPopout.Show();
        }

        /// <summary>
        /// Only stores the values; nothing here redraws or asks the manager to rebuild.
        /// </summary>
        public void SetPlotType(JALVANEXPlotType plotType, List<CommonObjects.StructuredSymbol> benchmarksToPlot)
        {
            _plotType = plotType;
            _plottedBenchmarks = benchmarksToPlot;
        }
        #region controls

        /// <summary>
        /// Wired in the constructor, so double-clicking the graph pops the chart out.
        /// </summary>
        private void JALVANEX_DoubleClick(object sender, EventArgs e)
        {
            Popout();
        }

        /// <summary>
        /// Expects the chart three parent levels below a RadDock; otherwise the cast yields null.
        /// The raw field is passed, so it may still be null.
        /// </summary>
        private void btnAddNewChart_Click(object sender, EventArgs e)
        {
            _manager.Add(_basket, Parent?.Parent?.Parent as RadDock, _chartSelection);
        }
        /// <summary>
        /// Only closures by a call or a mouse click apply the clicked item; setting the button text
        /// then runs btnTimeFrame_TextChanged.
        /// </summary>
        private void DropDownMenu_DropDownClosing(object sender, RadPopupClosingEventArgs args)
        {
            if (args.CloseReason == Telerik.WinControls.UI.RadPopupCloseReason.CloseCalled ||
                args.CloseReason == Telerik.WinControls.UI.RadPopupCloseReason.Mouse)
            {
                var clickedItem = btnTimeFrame.DropDownMenu.ClickedItem;
                if(clickedItem != null)
                {
                    btnTimeFrame.Text = clickedItem.Text;
                }
            }
        }
        /// <summary>
        /// The designer sets "1D" before this handler is attached, so it does not run during
        /// initialization. Text not found in CommonTimeFrames, such as "Custom", opens the
        /// periodicity dialog instead.
        /// </summary>
        private void btnTimeFrame_TextChanged(object sender, EventArgs e)
        {
            var text = btnTimeFrame.Text;
            if (string.IsNullOrWhiteSpace(text))
                return;
            if (!TimeFramesExtensions.CommonTimeFrames.TryGetValue(text, out var timeFrame))
            {
                timeFrame = new frmChangeChartPeriodicity().GetChartPeriodicity();
            }
            // Takes the current selection, or the default when none exists yet, before its
            // interval and periodicity are overwritten.
            _chartSelection = GetChartSelection();
            _chartSelection.Interval = timeFrame.Interval;
            _chartSelection.Periodicity = timeFrame.Periodicity;
            _manager.AddToExistingJALVANEX(this, _basket);
        }
        /// <summary>
        /// The dialog receives the basket item and the graph's live series list.
        /// </summary>
        private void btnShowFilterDialog_Click(object sender, EventArgs e)
        {
            using (var dlg = new JALVANEXFilterDialog(_manager.GetBasketItem(_basket), JALVANEX.Series))
            {
                dlg.ShowDialog(this);
            }
        }

        private void btnEditBasket_Click(object sender, EventArgs e)
        {
            _manager.EditBasket(_basket);
        }

        private void btnEditJALVANEXName_Click(object sender, EventArgs e)
        {
            _manager.EditChartName(this);
        }

        /// <summary>
        /// The current alpha is saved so it can be restored on cancel, while ValueChanged previews
        /// each change live; the handler is detached before the dialog is disposed.
        /// </summary>
        private void btnContrast_Click(object sender, EventArgs e)
        {
            using (var dlg = new BackgroundShadeSelector() { Value = JALVANEX.QuadrantAreaAlpha, StartPosition = FormStartPosition.Manual, DesktopLocation = Control.MousePosition })
            {
                var val = JALVANEX.QuadrantAreaAlpha;
                dlg.ValueChanged += Dlg_ValueChanged;
                if (dlg.ShowDialog(this).IsOk())
                    JALVANEX.QuadrantAreaAlpha = dlg.Value;
                else
                    JALVANEX.QuadrantAreaAlpha = val;
                dlg.ValueChanged -= Dlg_ValueChanged;

            }
        }

        private void Dlg_ValueChanged(int value)
        {
            JALVANEX.QuadrantAreaAlpha = value;
        }

        /// <summary>
        /// Changes are stored and sent to the manager only when the dialog returns OK.
        /// </summary>
        private void btnPlotType_Click(object sender, EventArgs e)
        {
            var benchmarks = _manager.GetBasketItem(_basket).Benchmarks;
            using (var dlg = new PlotTypeDialog(_plotType, benchmarks, _plottedBenchmarks) { StartPosition = FormStartPosition.Manual, DesktopLocation = Control.MousePosition })
            {
                if(dlg.ShowDialog(this).IsOk())
                {
                    this._plotType = dlg.PlotType;
                    this._plottedBenchmarks = dlg.BenchmarksToPlot;
                    _manager.UpdateSeriesPlotType(this);
                }
            }
        }

        private void btnTags_Click(object sender, EventArgs e)
        {
            JALVANEX.DrawLabels = !JALVANEX.DrawLabels;
            JALVANEX.Invalidate();
        }

        private void btnTrail_Click(object sender, EventArgs e)
        {
            JALVANEX.DrawTrails = !JALVANEX.DrawTrails;
            JALVANEX.Invalidate();
        }

        private void btnScheduler_Click(object sender, EventArgs e)
        {
            _manager.TaskToScheduler(_basket);
        }

        /// <summary>
        /// The dialog may receive a null selection; on OK the new selection replaces it and the
        /// chart is handed back to the manager.
        /// </summary>
        private void btnBarChartHistory_Click(object sender, EventArgs e)
        {
            using (var dlg = new JALVANEXSelectionDialog(_chartSelection) { StartPosition = FormStartPosition.Manual, DesktopLocation = Control.MousePosition })
            {
                if(dlg.ShowDialog(this).IsOk())
                {
                    _chartSelection = dlg.Selection;
                    _manager.AddToExistingJALVANEX(this, _basket);
                }
            }
        }


        #endregion


        /// <summary>
        /// Calls SetDateRange without an argument after setting the new trail length on the seek
        /// bar.
        /// </summary>
        private void numTrailLength_ValueChanged(object sender, EventArgs e)
        {
            SeekBar.TrailLength = (int)numTrailLength.Value;
            SeekBar.SetDateRange();
        }
    }
}
