/*
 * Hosts a LightningChart trading chart with a zoom-bar chart under it. It also holds a right-click
 * context menu, a hidden expert-advisor consensus panel and an optional order-routing panel that
 * is created on demand. Setup order matters: InitializeComponent, then AddZoombar, then Init
 * (which builds the UI helper, SymbolsManager and Manager from the zoom bar), then symbol
 * subscription and menu wiring. History bars reach SymbolsManager through InitRTChartAsync,
 * LoadRSData or AddParalelSymbol. Live quotes go from OnNewQuote into a cache, are batched by a 50
 * ms timer and applied on the UI thread through UpdateChart, Update and the custom indicators
 * manager. Expert advisors are kept per symbol as buy/sell alert pairs fed with that symbol's
 * bars.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Annotations;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.CustomControls;
using LightningChartLib.WinForms.Charting.EventMarkers;
using LightningChartLib.WinForms.Charting.SeriesXY;
using LightningChartLib.WinForms.Trader;
using LightningChartLib.WinForms.Trader.TechnicalIndicators;

using M4.AsyncOperations;
using M4.Chart;
using M4.Chart.ChartTools.TSIndicators;
using M4.Chart.ChartTools.TSIndicators.Custom;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.Properties;
using M4.Trading.Base;
using M4.Trading.Controls;

using Modulus.TradeScript;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;


namespace M4.M4Components.Chart.Base.ControlsTradingChart
{
    public partial class ctlTradingChart : CustomUi.Components.M4Component
    {
        /// <summary>
        /// Set only by Init through CreateAsyncOp. AsyncHelper.Send and Post use it to push UI
        /// changes from the consensus worker, so the parameterless constructor leaves it null.
        /// </summary>
        private System.ComponentModel.AsyncOperation _asyncOp;

        /// <summary>
        /// True only while LoadMoreMainSymbolData runs. OnNewQuote still caches quotes during that
        /// time but does not schedule a chart update.
        /// </summary>
        public bool LoadingBars { get; private set; }
        public string SelectedFeedKey { get; private set; }
        public ManagerPeriodicity Periodicity { get; private set; }
        public int BarInterval { get; private set; }
        public int BarsCount { get; private set; }
        /// <summary>
        /// AllData and TakeStartDate are assigned only in the full constructor. InitRTChartAsync
        /// reads them to choose the history date range.
        /// </summary>
        public bool AllData { get; }
        public DateTime? TakeStartDate { get; }

        private readonly string _cmdArg;
        /// <summary>
        /// Source of history requests and live quotes. While it is null, SubscribeForSymbol does
        /// nothing.
        /// </summary>
        private IDataManager _dataManager;

        /// <summary>
        /// The main symbol is always the first entry in SymbolsManager. The property returns null
        /// before any symbol is added.
        /// </summary>
        public CommonObjects.ManagerSymbol Symbol
        {
            get
            {
                if (SymbolsManager.Count > 0)
                {
                    return SymbolsManager[0].Symbol;
                }
                return null;
            }
        }

        public PriceField PriceField { get; private set; }

        private frmMain _frmMain;
        private bool _volumeVisible;

        public bool IsClosing { get; private set; }

        /// <summary>
        /// Set only by LoadRSData, and only when the loaded data carries no Expression.
        /// </summary>
        public RelativeStrengthChartData RelativeStrengthRSData { get; private set; }
        public TradingChartManager Manager { get; private set; }
        private ITradingChartUIHelper _chartUiHelper = null;

        private bool disposed;

        /// <summary>
        /// Returns the chart's live collection itself, so changes through it act directly on
        /// tradingChart1.
        /// </summary>
        public ObservableCollection<Indicator> Indicators => tradingChart1.Indicators;
        /// <summary>
        /// The setter passes the zoom-bar chart field by ref, so UpdateReference may put a
        /// different LightningChart instance into _lightningChartZoomBar.
        /// </summary>
        public ZoomBarOptions ZoomBarOptions
        {
            get
            {
                return _zoomBar.ZoomBarOptions;
            }

            set
            {
                _zoomBar.UpdateReference(ref _lightningChartZoomBar, value);
            }
        }

        private readonly Dictionary<string, string> _drawingsNames = new Dictionary<string, string>();

        public M4.M4Components.Chart.ChartComponent.MultiSymbol.TradingChartSymbolManager SymbolsManager { get; private set; }
        /// <summary>
        /// Link to indicators manager (local)
        /// </summary>
        private M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.Custom.TradingChartCustomIndicatorsManager _customIndicatorsManager;

        private bool _dialogShown;

        private DateTime? _timeStamp;

        private ZoomBar _zoomBar;
        private LightningChartLib.WinForms.Charting.LightningChart _lightningChartZoomBar;

        private ImagePrimitive _colorLinkImage;
        private TradingAndOrderRouting _orderRouting;

        /// <summary>
        /// While true, incoming quotes keep accumulating in _quoteCache, but OnNewQuote schedules
        /// no redraw.
        /// </summary>
        public bool IsUserEditing;

        /// <summary>
        /// False until ShowOrderRouting has created the panel. After that it is true if the panel
        /// is visible or the menu item is checked.
        /// </summary>
        public bool OrderRoutingIsVisible { get { return (_orderRouting != null) && (this._orderRouting.Visible || mnuTradingAndOrderRouting.IsChecked); } }

        /// <summary>
        /// The name lives on the host's title: a DockWindow or a popout form. The getter returns
        /// null for any other parent, and the setter then does nothing. For a popout, the setter
        /// also renames TrueParent, the original host the chart was moved out of.
        /// </summary>
        public string ChartName
        {
            get
            {
                if (Parent is DockWindow dockWindow)
                {
                    return dockWindow.Text;
                }

                if (Parent is frmPopoutChart popout)
                {
                    return popout.Text;
                }

                return null;
            }
            set
            {
                if (Parent is DockWindow dockWindow)
                {
                    dockWindow.Text = value;
                }

                if (Parent is frmPopoutChart popout)
                {
                    popout.Text = popout.TrueParent.Text = value;
                }
            }
        }

        /// <summary>
        /// Builds a new snapshot on each read. A snapshot taken earlier does not follow later
        /// changes to Periodicity, BarsCount or the name.
        /// </summary>
        public ChartSelection ChartSelection
        {
            get
            {
                return new ChartSelection()
                {
                    Symbol = Symbol,
                    Periodicity = Periodicity,
                    BarsCount = BarsCount,
                    BarInterval = BarInterval,
                    TakeAllData = AllData,
                    PriceField = this.PriceField,
                    StartDate = TakeStartDate,
                    ChartName = ChartName,
                    ChartControl = 1
                };
            }
        }

        /// <summary>
        /// The getter reads _colorLinkImage, so AddLinkPrimitives must run before any access.
        /// Setting the same color returns early. Setting a new color paints a solid 6 by 18 pixel
        /// bitmap as the swatch beside the Chart Color Link menu item.
        /// </summary>
        public Color LinkColor
        {
            get
            {
                return _colorLinkImage.BackColor;
            }
            set
            {
                if (_colorLinkImage.BackColor == value)
                {
                    return;
                }

                _colorLinkImage.BackColor = value;
                var color = value;
                var bitmap = new Bitmap(6, 18);
                for (int x = 0; x < bitmap.Width; x++)
                {
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        bitmap.SetPixel(x, y, color);
                    }
                }

                _colorLinkImage.Image = bitmap;
            }
        }

        /// <summary>
        /// Maps a symbol name to the alert pairs attached by AddExpertAdvisor.
        /// GetAppliedExpertAdvisors reads it back as names.
        /// </summary>
        private readonly Dictionary<string, List<ctlChart.ExpertAdvisorAlert>> _expertAdvisors = new Dictionary<string, List<ctlChart.ExpertAdvisorAlert>>();
        private readonly Dictionary<ctlChart.ExpertAdvisorAlert, List<string>> _EAObjects = new Dictionary<ctlChart.ExpertAdvisorAlert, List<string>>();
        #region init not compever use

        /// <summary>
        /// This constructor skips Init. SymbolsManager, Manager, _dataManager, _frmMain and
        /// _asyncOp stay null until Init is called.
        /// </summary>
        public ctlTradingChart()
        {
            InitializeComponent();
            AddZoombar();
            AddLinkPrimitives();
            BindContextMenuEvents();
        }

        /// <summary>
        /// Default constructor - use this
        /// </summary>
        /// <param name="param"></param>
        /// <param name="symbol"></param>
        /// <param name="barPeriodicity"></param>
        /// <param name="barSize"></param>
        /// <param name="bars"></param>
        public ctlTradingChart(ChartInitParams param, CommonObjects.ManagerSymbol symbol,
            ManagerPeriodicity barPeriodicity, int barSize, int bars,
            bool TakeAllData, DateTime? StartDate, bool async)
        {
            // AddZoombar must precede Init, because Init passes _zoomBar and
            // _lightningChartZoomBar to the helper. Init must precede AddSymbol, because it
            // creates SymbolsManager.
            InitializeComponent();
            AddZoombar();
            Init(param);

            Periodicity = barPeriodicity;
            BarInterval = barSize;
            BarsCount = bars;
            AllData = TakeAllData;
            TakeStartDate = StartDate;

            // Bars are pushed in from outside rather than loaded by the chart. Right clicks on the
            // inner chart open ctmLines.
            tradingChart1.DataProvider = DataProvider.ExternalSource;
            tradingChart1.ShowTimeRangeSelection = false;
            tradingChart1.ShowSearchBar = false;
            tradingChart1.GetInternalChart().MouseClick += CtlTradingChart_MouseClick;

            // The first symbol added becomes index 0, the main symbol that Symbol returns and that
            // SubscribeForSymbol subscribes.
            SymbolsManager.AddSymbol(symbol);
            SubscribeForSymbol();

            AddLinkPrimitives();
            BindContextMenuEvents();

        }
        #endregion
        /// <summary>
        /// Only the right button opens the menu. The cursor's screen position is shifted by the
        /// control's Left and Top: a cursor at (500, 300) on a control at Left 10, Top 20 shows the
        /// menu at (510, 320).
        /// </summary>
        private void CtlTradingChart_MouseClick(Object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right) { return; }
            var pt = new Point
            {
                X = Cursor.Position.X + base.Left,
                Y = Cursor.Position.Y + base.Top
            };

            ctmLines.Show(pt);
        }

        /// <summary>
        /// Add all Link Primitives
        /// </summary>
        private void AddLinkPrimitives()
        {
            // The primitive must exist before LinkColor is set, because the setter reads and
            // writes _colorLinkImage.
            _colorLinkImage = new ImagePrimitive();
            _colorLinkImage.Alignment = ContentAlignment.MiddleRight;
            LinkColor = TradingLink.UnlinkedColor;
            mnuChartColorLink.Children.Add(_colorLinkImage);

            // Each item's Text is a CommonTimeFrames key. The click handler looks the frame up by
            // that same text, so the text must match the key exactly.
            foreach (var interval in TimeFramesExtensions.CommonTimeFrames.Keys)
            {
                var item = new RadMenuItem() { Text = interval };
                item.Click += this._mnuChartInterval_SelectedIndexChanged;
                mnuChartInterval.Items.Add(item);
            }

            // The Custom item works because its text is looked up in CommonTimeFrames; when no
            // frame is found there, the handler opens the periodicity dialog instead.
            mnuChartInterval.Items.Add(new RadMenuSeparatorItem());
            var custom = new RadMenuItem() { Text = "Custom" };
            custom.Click += this._mnuChartInterval_SelectedIndexChanged;
            mnuChartInterval.Items.Add(custom);

            mnuChartInterval.ToolTipText = "Change periodicity";
        }

        /// <summary>
        /// must be first
        /// </summary>
        /// <param name="param"></param>
        public void Init(ChartInitParams param)
        {
            // Stores the feed, data manager and main form. It then builds the UI helper before
            // SymbolsManager and Manager, since both receive that helper. The custom indicators
            // manager is taken from Manager, so it exists only after this call.
            SelectedFeedKey = param.FeedKey;
            _dataManager = param.DataManager;
            _volumeVisible = param.VolumeVisible;
            _frmMain = param.MainForm;

            _chartUiHelper = new M4.M4Components.Chart.ChartComponent.Base.TradingChartHelper(this.tradingChart1, this._zoomBar, this._lightningChartZoomBar);
            SymbolsManager = new M4.M4Components.Chart.ChartComponent.MultiSymbol.TradingChartSymbolManager(tradingChart1, this._chartUiHelper);

            // The operation is created inside Init. Later Send and Post calls from ShowConsensus,
            // RunConsensusReport and the history callbacks depend on it existing.
            CreateAsyncOp();

            Manager = new TradingChartManager(this, this._chartUiHelper);

            _customIndicatorsManager = Manager.IndicatorsManager;
        }
        /// <summary>
        /// Faster way to create Async operation on the main thread
        /// </summary>
        private void CreateAsyncOp()
        {
            _asyncOp = AsyncHelper.CreateOperation();
        }

        /// <summary>
        /// Builds a separate LightningChart with a DateTime X axis, wraps it in a ZoomBar and docks
        /// it in panelZoomBar, the bottom row of tlpChart. Mouse-up handlers are attached to event
        /// markers 0 and 1 and annotations 0 to 2, so the ZoomBar's inner chart must already hold
        /// at least those.
        /// </summary>
        public void AddZoombar()
        {
            _lightningChartZoomBar = new LightningChartLib.WinForms.Charting.LightningChart();
            _lightningChartZoomBar.ViewXY.XAxes[0].ValueType = AxisValueType.DateTime;

            _lightningChartZoomBar.Dock = DockStyle.Fill;

            LightningChartLib.WinForms.Trader.TradingChart internalTrCh = tradingChart1.GetInternalChart();

            _zoomBar = new ZoomBar(ref _lightningChartZoomBar);
            _zoomBar.Parent = panelZoomBar;
            _zoomBar.Dock = DockStyle.Fill;



            // The zoom bar's own context menu, holding Remove Zoombar Filter, opens from this
            // handler.
            _zoomBar.GetInnerChart().MouseDown += _zoomBar_MouseDown;
            _zoomBar.ZoomBarOptions.AutoScaleForDataAdding = true;
            _zoomBar.ZoomBarOptions.AutoFitForAllData = true;

            // Releasing a dragged range marker or annotation re-applies the zoom bar's range to
            // the main chart.
            _zoomBar.GetInnerChart().ViewXY.ChartEventMarkers[0].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
            _zoomBar.GetInnerChart().ViewXY.ChartEventMarkers[1].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
            _zoomBar.GetInnerChart().ViewXY.Annotations[0].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
            _zoomBar.GetInnerChart().ViewXY.Annotations[1].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
            _zoomBar.GetInnerChart().ViewXY.Annotations[2].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
        }

        /// <summary>
        /// Any button other than the right one closes the zoom-bar menu if it is open and stops. A
        /// right press shows the menu at the cursor, shifted by the control's Left and Top.
        /// </summary>
        private void _zoomBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right)
            {
                this.contextMenu.DropDown.ClosePopup(RadPopupCloseReason.CloseCalled);
                return;
            }
            var pt = new Point(Cursor.Position.X + Left, Cursor.Position.Y + Top);
            this.contextMenu.Show(pt);
        }

        /// <summary>
        /// Attached to MouseUp despite its name. It forwards to _zoomBar_LostFocus, whose
        /// ChangeMinMaxDate call applies the zoom-bar range.
        /// </summary>
        private void CtlLightningChartSingleSymbol1_MouseDown(object sender, MouseEventArgs e)
        {
            this._zoomBar_LostFocus(null, null);
        }

        private void _zoomBar_LostFocus(object sender, EventArgs e)
        {
            _chartUiHelper.ChangeMinMaxDate();
        }

        /// <summary>
        /// Shows a relative-strength series as a line chart. Each value becomes a bar with the same
        /// date and value. Null data or null Values changes nothing.
        /// </summary>
        public void LoadRSData(RelativeStrengthChartData data)
        {
            if (data == null || data.Values == null)
            {
                return;
            }

            tradingChart1.PriceChartType = PriceChartType.Line;
            Periodicity = data.TimeFrame.Periodicity;
            BarInterval = data.TimeFrame.Interval;
            // InitialCount wins when present. For 250 values and no InitialCount, BarsCount is
            // 250.
            BarsCount = data.InitialCount ?? data.Values.Count;
            this.PriceField = data.PriceField;

            // swap the security
            var loop = new List<CommonObjects.BarData>();
            // Each value goes to BarFactory.Create with its date, SeriesValue and the arguments 1
            // and null.
            foreach (var item in data.Values)
            {
                loop.Add(CommonObjects.BarFactory.Create(item.Date, item.SeriesValue, 1, null));
            }

            if (data.Expression == null)
            {
                RelativeStrengthRSData = data;
            }

            // SymbolsManager must already hold a main symbol, because LoadMoreMainSymbolData reads
            // SymbolsManager[0].
            LoadMoreMainSymbolData(loop);

            // A formula is added as a custom indicator on the main symbol's name, after the bars
            // are in place.
            if (data.Formula != null)
            {
                _customIndicatorsManager.Add(Symbol.Name, data.Formula);
            }
            SubscribeForSymbol();

            InitSkipper();
        }

        /// <summary>
        /// Called once by each constructor. Every += adds another subscription, so a second call
        /// would make each menu action run twice.
        /// </summary>
        public void BindContextMenuEvents()
        {


            mnuConsensusReport.Click += mnuConsensusReport_Click;

            mnuChartColorLink.Click += MnuChartColorLink_Click;

            mnuInsertCustomIndicator.Click += MnuInsertCustomIndicator_Click;

            mnuShowHideCursor.Click += MnuShowHideCursor_Click;

            mnuPopoutChart.Click += MnuPopoutChart_Click;

            mnuTradingAndOrderRouting.Click += MnuTradingAndOrderRouting_Click;
            RemoveZoombarFilterCommand.Click += RemoveZoombarFilterCommand_Click;
            RemoveZoombarFilterCommand.Image = Resources.RemoveZoombarFilter;

            mnuOrderDialog.Click += MnuOrderDialog_Click;

            btnConsensuGo.Click += btnConsensuGo_Click;
            cmdHide.Click += cmdHide_Click;
            cmdRefresh.Click += cmdRefresh_Click;
        }

        /// <summary>
        /// Needs _frmMain, which only Init sets.
        /// </summary>
        private void MnuOrderDialog_Click(object sender, EventArgs e)
        {
            TradingLink.Manager.ShowOrderDialog(_frmMain.TradingManager, null);
        }

        /// <summary>
        /// Resets the zoom-bar X axis to span the first and last point of its first
        /// FreeformPointLineSeries. It then re-syncs the main chart and restores the helper's
        /// default dates. The series needs at least one point, since the last index is PointCount -
        /// 1.
        /// </summary>
        private void RemoveZoombarFilterCommand_Click(object sender, EventArgs e)
        {
            _lightningChartZoomBar.ViewXY.XAxes[0].MinimumDateTime =
            _lightningChartZoomBar.ViewXY.XAxes[0]
                    .AxisValueToDateTime(_lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0].Points[0].X);

            _lightningChartZoomBar.ViewXY.XAxes[0].MaximumDateTime =
            _lightningChartZoomBar.ViewXY.XAxes[0]
                    .AxisValueToDateTime(
                _lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0]
                            .Points[_lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0].PointCount - 1].X);
            this._zoomBar_LostFocus(null, null);

            this._chartUiHelper.DefaultMinMaxDateMulti();
        }

        /// <summary>
        /// On the first click _orderRouting is null, so no toggle happens and ShowOrderRouting
        /// creates the panel and checks the item. On later clicks the visibility is flipped, and
        /// ShowOrderRouting just returns the existing panel.
        /// </summary>
        private void MnuTradingAndOrderRouting_Click(object sender, EventArgs e)
        {
            if (_orderRouting != null)
            {
                bool isVisible = !OrderRoutingIsVisible;
                _orderRouting.Visible = isVisible;
                mnuTradingAndOrderRouting.IsChecked = isVisible;
            }

            this.ShowOrderRouting();
        }

        /// <summary>
        /// Uses the main symbol's name, so a symbol must already be loaded.
        /// </summary>
        public TradingAndOrderRouting ShowOrderRouting()
        {
            return ShowOrderRouting(SelectedFeedKey, Symbol.Name);
        }

        private void MnuPopoutChart_Click(object sender, EventArgs e)
        {
            PopoutChart();
        }

        /// <summary>
        /// Marshals to the UI thread when needed. An exception from Invoke is caught and dropped.
        /// </summary>
        public void PopoutChart(Point location = new Point(), Size size = new Size())
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new MethodInvoker(() => this.PopoutChart(location, size)));
                }
                catch (Exception) { }

                return;
            }

            // A chart already in a popout is left where it is.
            if (this.Parent is frmPopoutChart)
            {
                return;
            }
            // A placeholder Label takes the chart's place in the old parent and keeps a reference
            // to the chart in Tag. TrueParent records the old parent, which the ChartName setter
            // later renames. An empty Point or Size argument means the caller gave none.
            Label mockHost = new Label();
            frmPopoutChart popOut = new frmPopoutChart();
            popOut.Text = this.ChartName;

            mockHost.Parent = this.Parent;
            this.Parent = popOut;

            mockHost.Tag = this;
            popOut.TrueParent = mockHost.Parent;
            // A given location needs StartPosition set to Manual, otherwise the form picks its own
            // position.
            if (!location.IsEmpty)
            {
                popOut.StartPosition = FormStartPosition.Manual;
                popOut.Location = location;
            }
            if (!size.IsEmpty)
            {
                popOut.Size = size;
            }
            else
            {
                popOut.Size = this.Parent.Size;
            }

            popOut.Show();
        }

        /// <summary>
        /// Toggles TrackOhlcData, the chart's tracking cursor, on each click.
        /// </summary>
        private void MnuShowHideCursor_Click(object sender, EventArgs e)
        {
            tradingChart1.TrackOhlcData = !tradingChart1.TrackOhlcData;
        }

        /// <summary>
        /// Opens the custom indicator dialog modally on this chart's indicators manager.
        /// </summary>
        private void MnuInsertCustomIndicator_Click(object sender, EventArgs e)
        {
            new frmCustomIndicators(_frmMain, null, null, _customIndicatorsManager, false).ShowDialog();
        }

        /// <summary>
        /// The context menu is closed first. The color picker is then seeded with the current link
        /// color, and its result goes through LinkColor, which repaints the swatch.
        /// </summary>
        private void MnuChartColorLink_Click(object sender, EventArgs e)
        {
            OnMenuItemClicked();
            LinkColor = ColorSelector.GetNewColor(LinkColor, true);
        }

        private void OnMenuItemClicked()
        {
            this.ctmLines.DropDown.ClosePopup(RadPopupCloseReason.CloseCalled);
        }

        /// <summary>
        /// Runs for every interval item and for Custom. It acts only when the chart sits in a
        /// DockWindow or popout, since GetParent returns null otherwise.
        /// </summary>
        private void _mnuChartInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            var mnu = sender as RadMenuItem;
            if (mnu == null)
            {
                return;
            }

            var parent = GetParent();
            if (parent == null)
            {
                return;
            }

            TimeFrame timeFrame;
            // Text missing from CommonTimeFrames, such as Custom, falls back to the periodicity
            // dialog.
            if (!TimeFramesExtensions.CommonTimeFrames.TryGetValue(mnu.Text, out timeFrame))
            {
                var frmTimeFrame = new frmChangeChartPeriodicity();
                timeFrame = frmTimeFrame.GetChartPeriodicity();
            }

            // A null frame or the current one changes nothing. With the chart on Minute and
            // interval 5, choosing Minute 5 returns here.
            if (timeFrame == null || (timeFrame.Periodicity == Periodicity && timeFrame.Interval == BarInterval))
            {
                return;
            }

            // Only a DockWindow host gets InitComponent before the time frame is switched; a
            // popout host goes straight to SetChartTimeFrame.
            var dockWindow = parent as DockWindow;
            if (dockWindow != null)
            {
                this.InitComponent(dockWindow);
            }

            Manager.SetChartTimeFrame(parent, timeFrame);
        }

        /// <summary>
        /// Returns Parent only when it is a DockWindow or frmPopoutChart, and null for any other
        /// host.
        /// </summary>
        private object GetParent()
        {
            object parent = null;
            if (Parent is DockWindow || Parent is frmPopoutChart)
            {
                parent = Parent;
            }

            return parent;
        }

        /// <summary>
        /// Returns null if the panel was never created. Otherwise it captures visibility and the
        /// feed and broker names, so ShowOrderRouting(template) can rebuild the panel.
        /// </summary>
        public M4.Chart.TradingPanelTemplate GetTradingPanelTemplate()
        {
            if (_orderRouting == null)
            {
                return null;
            }

            return new M4.Chart.TradingPanelTemplate()
            {
                IsVisible = OrderRoutingIsVisible,
                FeedName = _orderRouting.DataFeedName,
                FeedSymbol = _orderRouting.FeedSymbol,
                BrokerName = _orderRouting.BrokerName,
                BrokerSymbol = _orderRouting.BrokerSymbol
            };
        }

        /// <summary>
        /// A null template creates nothing and returns null.
        /// </summary>
        public TradingAndOrderRouting ShowOrderRouting(M4.Chart.TradingPanelTemplate template)
        {
            if (template == null)
            {
                return null;
            }

            return ShowOrderRouting(template.FeedName, template.FeedSymbol, template.BrokerName, template.BrokerSymbol);
        }

        /// <summary>
        /// The panel is created once. Later calls return the existing panel and ignore their
        /// arguments. Broker name and symbol are applied only when non-empty.
        /// </summary>
        private TradingAndOrderRouting ShowOrderRouting(string feedKey, string feedSymbol, string brokerName = null, string brokerSymbol = null)
        {
            if (_orderRouting == null)
            {
                _orderRouting = TradingLink.Manager.AddTradablePanel(feedKey, feedSymbol, _dataManager,
                    _frmMain.TradingManager, this);
                _orderRouting.Height = base.Height;
                _orderRouting.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;

                if (!string.IsNullOrEmpty(brokerName))
                {
                    _orderRouting.BrokerName = brokerName;
                }

                if (!string.IsNullOrEmpty(brokerSymbol))
                {
                    _orderRouting.SetBrokerSymbol(brokerSymbol);
                }

                // The last column of tlpChart is column 2, next to the consensus panel in column
                // 1. The panel spans both rows, chart and zoom bar.
                int columnNumber = this.tlpChart.ColumnCount - 1;
                this.tlpChart.Controls.Add(_orderRouting, columnNumber, 0);
                this.tlpChart.SetRowSpan(_orderRouting, 2);

                mnuTradingAndOrderRouting.IsChecked = true;
            }
            return _orderRouting;
        }

        private void tradingChart1_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void cmdHide_Click(object sender, EventArgs e)
        {
            HideConsensus();
        }

        /// <summary>
        /// Reloads advisors and rebuilds the list. Index 0 is a prompt, followed by one item per
        /// advisor tagged with it. Periods reset to 10 and the report text is cleared. The prompt
        /// at index 0 is why btnConsensuGo_Click requires SelectedIndex &gt; 0.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            _frmMain.LoadExpertAdvisors();
            cmbConcensuEA.Items.Clear();
            cmbConcensuEA.Items.Add("Select Exxpert Advisor");
            foreach (var exa in _frmMain.ExpertAdvisors)
            {
                RadListDataItem l = new RadListDataItem() { Text = exa.Name, Tag = exa };
                cmbConcensuEA.Items.Add(l);

            }
            cmbConcensuEA.SelectedIndex = 0;
            numConsensusPeriods.Value = 10;
            rtbConsensus.Clear();
        }

        public bool ConsensusIsVisible
        {
            get
            {
                return this.pnlConsensus.Visible;
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed. An Invoke failure is written to the output and
        /// the method stops.
        /// </summary>
        public void ShowConsensus()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action(this.ShowConsensus));
                }
                catch (Exception ex) { _frmMain.WriteOutput(ex); }

                return;
            }

            // Advisors are loaded on demand, the first time the panel is shown.
            if (_frmMain.ExpertAdvisors == null)
            {
                _frmMain.LoadExpertAdvisors();
            }

            var eas = _frmMain.ExpertAdvisors;
            // The list is rebuilt with the prompt at index 0 and then one item per advisor. The
            // comparison counts the prompt too, so the list holds N + 1 items for N advisors.
            if (cmbConcensuEA.Items.Count != eas.Count)
            {
                cmbConcensuEA.Items.Clear();
                cmbConcensuEA.Items.Add("Select Expert Advisor");
                foreach (var exa in eas)
                {
                    RadListDataItem l = new RadListDataItem() { Text = exa.Name, Tag = exa };
                    cmbConcensuEA.Items.Add(l);
                }
                cmbConcensuEA.SelectedIndex = 0;
            }
            // Only a hidden panel is recolored to the main form's back color, made read-only and
            // shown. Calling this while the panel is visible changes nothing.
            if (!ConsensusIsVisible)
            {
                AsyncHelper.Send(_asyncOp, () => pnlConsensus.BackColor = frmMain.GInstance.BackColor);
                AsyncHelper.Send(_asyncOp, () => guage1.BackColor = frmMain.GInstance.BackColor);
                AsyncHelper.Send(_asyncOp, () => rtbConsensus.ReadOnly = true);
                AsyncHelper.Send(_asyncOp, () => pnlConsensus.Visible = true);
                mnuConsensusReport.IsChecked = true;
            }

        }

        /// <summary>
        /// Hides the panel and unchecks the menu item, so both stay in step.
        /// </summary>
        private void HideConsensus()
        {
            this.pnlConsensus.Visible = false;
            mnuConsensusReport.IsChecked = false;
        }

        /// <summary>
        /// Index 0 is the prompt, so the report runs only when a real advisor is chosen.
        /// </summary>
        private void btnConsensuGo_Click(object sender, EventArgs e)
        {
            if (cmbConcensuEA.SelectedIndex > 0)
            {
                RunConsensusReport();
            }
        }

        /// <summary>
        /// The check is flipped first, and the new state decides whether to show or hide.
        /// </summary>
        private void mnuConsensusReport_Click(object sender, EventArgs e)
        {
            mnuConsensusReport.IsChecked = !mnuConsensusReport.IsChecked;
            if (mnuConsensusReport.IsChecked)
            {
                ShowConsensus();
            }
            else
            {
                HideConsensus();
            }
        }

        /// <summary>
        /// Does nothing when realtime updates are off, no symbol is loaded or there is no data
        /// manager. Only the main symbol is handled here; AddParalelSymbol subscribes the other
        /// symbols.
        /// </summary>
        private void SubscribeForSymbol(bool unSubscribe = false)
        {
            if (!RealTimeUpdates || SymbolsManager.Count == 0 || _dataManager == null)
            {
                return;
            }

            // The unsubscribe path detaches OnNewQuote, logging any error, then unsubscribes the
            // main symbol from the feed.
            if (unSubscribe)
            {
                try
                {
                    _dataManager.NewQuote -= OnNewQuote;
                }
                catch (Exception ex)
                {
                    _frmMain.WriteOutput(ex);
                }

                _dataManager.UnSubscribe(SelectedFeedKey, Symbol);
                return;
            }

            _dataManager.NewQuote += OnNewQuote;
            _dataManager.Subscribe(SelectedFeedKey, Symbol);
        }

        /// <summary>
        /// Runs one consensus report for the advisor selected in the panel and shows the result as
        /// RTF text plus a gauge reading.
        /// </summary>
        public void RunConsensusReport()
        {
            // A report is refused while _consensusReportRunning is set. The worker clears the flag
            // in finally.
            if (_consensusReportRunning)
            {
                RadMessageBox.Show($"Consensus report in progress. Wait until done.",
                    "Already running", MessageBoxButtons.OK, RadMessageIcon.Info);
                return;
            }

            // A new ConsensusReport is created for each run, so advisors added in earlier runs do
            // not carry over.
            cr = new ConsensusReport();
            if (_frmMain.ExpertAdvisors == null)
            {
                _frmMain.LoadExpertAdvisors();
            }

            // When the panel is hidden, the list is rebuilt and left at the prompt, so the next
            // check adds no advisor.
            if (!ConsensusIsVisible)
            {
                cmbConcensuEA.Items.Clear();
                cmbConcensuEA.Items.Add("Select Exxpert Advisor");
                foreach (var exa in _frmMain.ExpertAdvisors)
                {
                    RadListDataItem l = new RadListDataItem() { Text = exa.Name, Tag = exa };
                    cmbConcensuEA.Items.Add(l);

                }
                cmbConcensuEA.SelectedIndex = 0;
            }

            // The list item's Tag holds an ItemWrapper, which is unwrapped into an ExpertAdvisor
            // before it is added.
            if (cmbConcensuEA.SelectedIndex > 0)
            {
                var ea = StoreSecurity.GetWrappedObject<ExpertAdvisor>(cmbConcensuEA.Items[cmbConcensuEA.SelectedIndex].Tag as ItemWrapper);
                cr.AddExpertAdvisor(ea);
            }
            // Runs the work through ProgressWorker.RunSTA with a modal, cancellable progress
            // display anchored to this control. The second lambda is an empty completion callback.
            ProgressWorker.RunSTA(
                new ProgressWorkerParams
                {
                    ControlAnchor = this,
                    Modal = true,
                    AllowCancel = true,
                    Alignment = ContentAlignment.BottomLeft
                },
                visualizer =>
                {
                    try
                    {

                        bool first = true;
                        // On the first callback the progress range is reset to the record count
                        // the report supplies. Each callback reports the current record and sets
                        // stop when the user has asked to cancel.
                        cr.ProgressCallback += (object o, int records, int record, ref bool stop) =>
                        {
                            if (first)
                            {
                                first = false;
                                visualizer.InitProgress(0, records);
                            }

                            visualizer.ReportProgress(record);
                            stop = visualizer.CancelReqested;
                        };

                        visualizer.SetProgressTitle("Consensus Report");
                        visualizer.SetProgressAction("Generating report...");
                        visualizer.InitProgress(0, cr.ResultCount);

                        // The spinner's decimal value is cast to int, 10 by default.
                        var results = cr.RunConsensusReport(null, (int)numConsensusPeriods.Value, this);
                        // The gauge runs from -100 to 100, red below 0 and green above. A ranking
                        // of 0.35 shows as 35, and -0.5 shows as -50.
                        AsyncHelper.Send(_asyncOp, () => rtbConsensus.Rtf = results.Report);
                        AsyncHelper.Send(_asyncOp, () => guage1.Value = (float)(results.Ranking * 100.0));
                    }
                    catch (Exception ex)
                    {
                        AsyncHelper.Post(_asyncOp, () => MessageBox.Show(
                            $"An error occured while running the consensus report. Error :{Environment.NewLine}{ex.Message}",
                            "Consensus Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error));
                    }
                    finally
                    {
                        _consensusReportRunning = false;
                    }
                },
                () =>
                {
                }
            );
        }

        /// <summary>
        /// Reports a failed symbol load on the main form's status line.
        /// </summary>
        private void FailedToLoad(string symbolName, string errorMessage)
        {
            _frmMain.ShowStatus("Failed to load data for " + symbolName + ". " + errorMessage);
        }

        /// <summary>
        /// Requests the main symbol's history and loads it. It returns the error message on failure
        /// and an empty string on success.
        /// </summary>
        public async Task<string> InitRTChartAsync()
        {
            DateTime? start = null;
            DateTime? end = null;
            if (AllData)
            {
                start = DateTimeExt.UnixStart;
                end = DateTime.Now;
            }

            // A start date overrides AllData's start. With neither set, start and end stay null
            // and only BarsCount bounds the request.
            if (TakeStartDate.HasValue)
            {
                start = TakeStartDate.Value;
                end = DateTime.Now;
            }
            var answer = await
                _dataManager.GetHistoryAsync(SelectedFeedKey, Symbol, Periodicity, BarInterval, BarsCount, start, end);

            // Nothing is loaded when the answer carries an error.
            if (answer.HasError)
            {
                return answer.ErrorMessage;
            }

            LoadMoreMainSymbolData(answer.Data);
            return string.Empty;
        }

        /// <summary>
        /// Inserts history for the main symbol. Exceptions are swallowed, and LoadingBars is always
        /// reset in finally.
        /// </summary>
        private void LoadMoreMainSymbolData(IList<CommonObjects.BarData> bars)
        {
            try
            {
                LoadingBars = true;
                var ohlcData = tradingChart1.GetOhlcData();

                // Fewer than 3 OHLC points counts as a first load, and every bar is inserted as
                // is.
                bool _isCacheLoad = ohlcData == null || (ohlcData.Length < 3);
                if (_isCacheLoad)
                {
                    SymbolsManager.InsertSymbolData(SymbolsManager[0].Symbol, bars.ToList(), false);

                }
                // already got some realtime data, have to insert underneath
                if (!_isCacheLoad)
                {
                    // The decimal index selects a chart record with a DateTime, the earliest one
                    // here. The int index selects a symbol entry.
                    var start = SymbolsManager[decimal.Zero].DateTime;
                    // Keeps only bars older than the chart's first record, so they go underneath
                    // the live data. With the chart starting at 10:00 and bars from 9:00 to 10:30,
                    // only 9:00 to 9:59 remain.
                    bars = bars.Where(x => x.TradeDate < start).ToArray();

                    var symbol = SymbolsManager[0].Symbol;
                    SymbolsManager.InsertSymbolData(symbol, bars.ToList(), false);
                    var firstDate = bars[0].TradeDate;


                    // Each parallel symbol, from index 1 on, is fetched for the same gap, from the
                    // first kept bar to the old start.
                    for (int i = 1; i < SymbolsManager.Count; i++)
                    {
                        var symbolData = SymbolsManager[i];
                        _dataManager.GetHistoryAsync(SelectedFeedKey, symbolData.Symbol, Periodicity, BarInterval, 0,
                            answer =>
                            {
                                if (answer.HasError)
                                {
                                    AsyncHelper.Post(_asyncOp, () =>
                                    {
                                        _frmMain.ShowStatus($"Failed to load more data for " +
                                                            $"{symbolData.Name} {answer.ErrorMessage}");
                                    });
                                    return;
                                }

                                // Trims the answer to the gap: leading bars before firstDate and
                                // trailing bars after start are removed. A bar exactly at start is
                                // kept. BeginInvoke queues the insertion onto the control's
                                // thread.
                                Action swap = () =>
                                {
                                    while (answer.Data.Count > 0 && answer.Data[0].TradeDate < firstDate)
                                    {
                                        answer.Data.RemoveAt(0);
                                    }

                                    while (answer.Data.Count > 0 && answer.Data[answer.Data.Count - 1].TradeDate > start)
                                    {
                                        answer.Data.RemoveAt(answer.Data.Count - 1);
                                    }

                                    SymbolsManager.InsertSymbolData(symbolData.Symbol, answer.Data, false);
                                };
                                BeginInvoke(swap);
                            },
                            bars[0].TradeDate, start);
                    }
                }

                // Starts the batching timer if it is not running yet.
                InitSkipper();
            }
            catch (Exception)
            {
            }
            finally
            {
                LoadingBars = false;
            }
        }

        /// <summary>
        /// Holds at most one pending action per key. A newer action for a key replaces the older
        /// one before the timer fires.
        /// </summary>
        private readonly Dictionary<string, System.Action> _pendingActions = new Dictionary<string, System.Action>();
        private object _skipLocker = new object();

        /// <summary>
        /// Creates the 50 ms timer once. System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, so actions must marshal to the UI thread themselves.
        /// </summary>
        private void InitSkipper()
        {
            if (_skipper == null)
            {
                // Only the first call creates and starts the timer; later calls find it already
                // set and do nothing.
                _skipper = new System.Timers.Timer(50);
                _skipper.Elapsed += OnSkipper_Elapsed;
                _skipper.Start();
            }
        }

        /// <summary>
        /// Several quotes within 50 ms each store a lambda under the same key, so only the last one
        /// runs. Each lambda drains the whole _quoteCache, so no quote is dropped.
        /// </summary>
        private void UpdateSkipper(string key, System.Action action)
        {
            lock (_skipLocker)
            {
                _pendingActions[key] = action;
            }

            _skip = true;
            if (_skipper != null)
            {
                _skipper.Start();
            }
        }

        /// <summary>
        /// Stops the timer, then runs a snapshot of pending actions outside the lock. Actions run
        /// only while the control is alive and has a handle; otherwise they stay queued.
        /// </summary>
        private void OnSkipper_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _skipper.Stop();

            // Actions are copied and cleared under the lock, so ones added while they run wait for
            // the next tick.
            if (!IsDisposed && IsHandleCreated)
            {
                List<System.Action> actions = null;
                lock (_skipLocker)
                {
                    actions = _pendingActions.Values.ToList();
                    _pendingActions.Clear();
                }

                foreach (var action in actions)
                {
                    action();
                }
            }

            // restart if requested
            if (_skip)
            {
                // A request that arrived since the last start gets exactly one more tick.
                _skip = false;
                _skipper.Start();
            }
        }

        /// <summary>
        /// Guards _processingNewQuote and _chartIsBusy, which OnNewQuote reads and UpdateChart
        /// writes from different threads.
        /// </summary>
        private object _realtimeLocker = new object();
        private bool _chartIsBusy;

        // realtime message cache
        private readonly List<CommonObjects.WrappedQuote> _quoteCache = new List<CommonObjects.WrappedQuote>();
        private bool _processingNewQuote;

        /// <summary>
        /// When false, quotes are dropped and SubscribeForSymbol does nothing.
        /// </summary>
        public bool RealTimeUpdates = true;

        /// <summary>
        /// Drops quotes that are null or history, from another feed, with Last of 0, for a symbol
        /// not on the chart, or that arrive while BarInterval is 0 or the control is closing or
        /// disposed.
        /// </summary>
        private void OnNewQuote(string feedKey, CommonObjects.WrappedQuote e)
        {
            if (e == null || e.IsHistory || SelectedFeedKey != feedKey ||
                !RealTimeUpdates || BarInterval == 0 || e.Last == 0.0 ||
                IsDisposed || Disposing || this.disposed || IsClosing ||
                !SymbolsManager.Contains(e.Symbol) || tradingChart1 == null)
            {
                return;
            }

            // Accepted quotes are always cached, even when the redraw is deferred below, and are
            // applied with a later batch.
            lock (_quoteCache)
            {
                _quoteCache.Add(e);
            }

            // Loading, editing, an open dialog, a hidden control or a missing parent defers the
            // redraw. The quotes stay cached.
            if (LoadingBars || SymbolsManager.LoadingBars || SymbolsManager.RecordsCount == 0 ||
                IsUserEditing || _dialogShown || !Visible || Parent == null)
            {
                return;
            }

            // Scheduling is skipped while a batch is being applied. Quotes arriving then wait for
            // the next scheduled update.
            lock (_realtimeLocker)
            {
                if (_processingNewQuote || _chartIsBusy)
                {
                    return;
                }
            }


            // The key nameof(UpdateChart) collapses all quote-driven redraws into one pending
            // action.
            UpdateSkipper(nameof(UpdateChart),
                () =>
                {
                    CommonObjects.WrappedQuote[] quotes;

                    lock (_quoteCache)
                    {
                        quotes = _quoteCache.ToArray();
                        _quoteCache.Clear();
                    }
                    if (quotes.Length > 0 && !disposed)
                    {
                        // Invoke blocks the timer thread until the batch has been applied on the
                        // UI thread.
                        this.Invoke(new MethodInvoker(() => UpdateChart(quotes)));
                    }
                });
        }

        /// <summary>
        /// Applies cached quotes in arrival order on the UI thread. _processingNewQuote is set for
        /// the duration so OnNewQuote schedules nothing meanwhile. Exceptions are logged, and the
        /// flag is always cleared.
        /// </summary>
        private void UpdateChart(CommonObjects.WrappedQuote[] quotes)
        {
            try
            {
                if (tradingChart1 == null)
                {
                    return;
                }

                // The flag is set under _realtimeLocker, the same lock OnNewQuote checks it under.
                lock (_realtimeLocker)
                {
                    _processingNewQuote = true;
                }
                // Stops mid-batch if the control is disposed; the remaining quotes are discarded.
                for (int index = 0; index < quotes.Length; index++)
                {
                    if (tradingChart1 == null || disposed)
                    {
                        return;
                    }

                    var quote = quotes[index];
                    Update(quote);
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
            finally
            {
                lock (_realtimeLocker)
                {
                    _processingNewQuote = false;
                }
                lock (_quoteCache)
                {
                    var count = _quoteCache.Count;
                }
            }
        }

        /// <summary>
        /// A null result from ProceedQuote means the quote yields no update, and the indicators are
        /// left as they are.
        /// </summary>
        private void Update(CommonObjects.WrappedQuote quote)
        {
            var pk = SymbolsManager.ProceedQuote(quote, Periodicity, BarInterval);
            if (pk == null)
            {
                return;
            }

            // Only main-symbol updates move the stored timestamp.
            if (pk.isMain)
            {
                _timeStamp = quote.Timestamp;
            }

            UpdateIndicators(pk);
        }

        /// <summary>
        /// Passes the update on to the custom indicators manager.
        /// </summary>
        private void UpdateIndicators(QuoteUpdate update)
        {
            _customIndicatorsManager.Update(update);
        }

        /// <summary>
        /// Returns symbol to advisor names, the form LoadExpertAdvisors accepts, so the set can be
        /// stored and restored.
        /// </summary>
        public Dictionary<string, List<string>> GetAppliedExpertAdvisors()
        {
            var ret = new Dictionary<string, List<string>>();
            foreach (var key in _expertAdvisors.Keys)
            {
                ret.Add(key, _expertAdvisors[key].Select(x => x.ea.Name).ToList());
            }

            return ret;
        }

        /// <summary>
        /// Does nothing when the name list is empty or no advisors are loaded in the main form.
        /// </summary>
        public void LoadExpertAdvisors(string symbol, List<string> expertAdvisers)
        {
            var advisors = frmMain.GInstance.ExpertAdvisors;
            if (expertAdvisers == null || expertAdvisers.Count == 0 ||
                advisors == null || advisors.Count == 0)
            {
                return;
            }

            // A symbol no longer on the chart falls back to the main symbol.
            if (!GetSymbols().Exists(x => x.Name == symbol))
            {
                symbol = Symbol.Name;
            }

            // Unknown names are skipped. A name listed twice is added twice.
            for (int i = 0; i < expertAdvisers.Count; i++)
            {
                string eaName = expertAdvisers[i];
                var wrapper = advisors.Find(x => x.Name == eaName);
                if (wrapper != null)
                {
                    var ea = StoreSecurity.GetWrappedObject<ExpertAdvisor>(wrapper);
                    if (ea != null)
                    {
                        AddExpertAdvisor(ea, symbol);
                    }
                }
            }
        }

        public List<CommonObjects.ManagerSymbol> GetSymbols() => SymbolsManager.GetSymbols();

        /// <summary>
        /// Builds a buy and a sell alert from the advisor's scripts for one symbol. Both start with
        /// last-alert times of DateTime.MinValue.
        /// </summary>
        public void AddExpertAdvisor(ExpertAdvisor ea, string symbol)
        {
            var exp = new ctlChart.ExpertAdvisorAlert();
            exp.lastBuyAlert = DateTime.MinValue;
            exp.lastSellAlert = DateTime.MinValue;
            exp.buyAlert = new Alert
            {
                AlertName = ea.Name,
                AlertScript = ea.BuyScript,
                Symbol = symbol,
                License = "YOUR_TRADESCRIPT_LICENSE"
            };
            exp.sellAlert = new Alert
            {
                AlertName = ea.Name,
                AlertScript = ea.SellScript,
                Symbol = symbol,
                License = "YOUR_TRADESCRIPT_LICENSE"
            };
            exp.ea = ea;
            // An advisor added again for the same symbol gets a second entry; entries are not
            // merged.
            if (_expertAdvisors.ContainsKey(symbol))
            {
                _expertAdvisors[symbol].Add(exp);
            }
            else
            {
                _expertAdvisors.Add(symbol, new List<ctlChart.ExpertAdvisorAlert>() { exp });
            }

            List<CommonObjects.BarData> dataBySymbol = Manager.GetDataBySymbol(symbol);

            // Bars at empty indexes are left out of the alerts, and their count becomes
            // startRecord. With 100 bars of which 3 are empty, startRecord is 3 and 97 bars are
            // appended.
            var emptyIndexes = ScriptManager.GetEmptyIndexes(dataBySymbol);

            exp.startRecord = emptyIndexes.Count;

            // The same bars go to both alerts in index order, so both see the same series.
            for (int i = 0; i < dataBySymbol.Count; i++)
            {
                if (!emptyIndexes.ContainsKey(i))
                {
                    var barData = dataBySymbol[i];
                    exp.buyAlert.AppendBar(barData);
                    exp.sellAlert.AppendBar(barData);
                }
            }
        }

        /// <summary>
        /// Adds a symbol and loads its history over the chart's current span. A null symbol or one
        /// already on the chart is ignored. The control stays disabled until the answer is handled.
        /// </summary>
        public void AddParalelSymbol(CommonObjects.ManagerSymbol symbol, int panel)
        {
            if (symbol == null || SymbolsManager.Contains(symbol))
            {
                return;
            }

            // Captured before the try so Done can compare against it.
            DateTime firstDate = DateTime.MinValue;
            try
            {
                Enabled = false;
                SymbolsManager.AddSymbol(symbol);
                int count = SymbolsManager.RecordsCount;
                firstDate = SymbolsManager[decimal.Zero].DateTime;
                // The end reaches one time frame past the last record. With the last bar at 15:00
                // on Minute 5, endDate is 15:05.
                DateTime endDate = SymbolsManager[count - decimal.One].DateTime.AddTimeFrame(Periodicity, BarInterval);

                // The answer is handed to Done through BeginInvoke, on the control's thread.
                _dataManager.GetHistoryAsync(
                    SelectedFeedKey,
                    symbol,
                    Periodicity,
                    BarInterval,
                    0,
                    answer => BeginInvoke(new Action(() => Done(answer))),
                    firstDate,
                    endDate);
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
                Enabled = true;
            }

            // Marks the download as done, or as failed with a status message. On success it
            // inserts into the given panel and subscribes the symbol when realtime is on. The
            // control is always re-enabled.
            void Done(HistoryRequestAnswer answer)
            {
                try
                {
                    SymbolsManager[symbol].InitDataDownloaded = true;

                    if (answer.HasError)
                    {
                        SymbolsManager[symbol].InitDataDownloadFailed = true;
                        FailedToLoad(symbol.Name, answer.ErrorMessage);
                        return;
                    }

                    _frmMain.ShowStatus($"Loaded data for {symbol.Name} - {answer.Data.Count} bars");

                    // Drops leading bars older than the chart's first record, so the new series
                    // starts with it. With firstDate at 9:00 and data starting at 8:55, the 8:55
                    // bar is removed.
                    while (answer.Data[0].TradeDate < firstDate)
                    {
                        answer.Data.RemoveAt(0);
                    }

                    SymbolsManager.InsertSymbolData(symbol, answer.Data, panel);

                    // Parallel symbols are subscribed here, since SubscribeForSymbol covers only
                    // the main one.
                    if (RealTimeUpdates && _dataManager != null)
                    {
                        _dataManager.Subscribe(SelectedFeedKey, symbol);
                    }
                }
                catch (Exception ex)
                {
                    _frmMain.WriteOutput(ex);
                }
                finally
                {
                    Enabled = true;
                }
            }
        }
    }
}
