/*
 * Hosts a LightningChart that plots indicator values against each other (X, Y, dot size and an
 * optional Z) for one symbol in the Single2D/Single3D modes, or for a main symbol plus symbols
 * checked in the database and portfolio lists in the Multi2D, Multi3D and SpiderChart modes. Every
 * user change to symbol, interval, template, color scheme, lists or zoom range goes through
 * StartOrUpdateWorkDialog or StartOrUpdateWorkDialogMulti. These resubscribe the symbols, load
 * history through _dataManager, rebuild the indicators of the selected template, and leave the
 * drawing to _chartUiHelper. Each change also raises UpdateValue so linked charts can mirror it;
 * property setters clear _isFree first, so a change applied from outside is not broadcast back.
 * Live quotes are cached in OnNewQuote and drained in batches by the 50 ms _skipper timer, while
 * the multi modes also redraw on _snapsotTimer.
 */
using CommonObjects;
using CustomUi;
using CustomUi.Components;
using CutomUI;
using ddfplus;
using EWP.Metastock;
using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Annotations;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.CustomControls;
using LightningChartLib.WinForms.Charting.EventMarkers;
using LightningChartLib.WinForms.Charting.Series3D;
using LightningChartLib.WinForms.Charting.SeriesXY;
using LightningChartLib.WinForms.Charting.Titles;
using LightningChartLib.WinForms.Trader;
using M4.Chart.ChartTools.SVAIndicators;
using M4.Chart.ChartTools.SVAIndicators.Helpers;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Data_Feed.InteractiveBroker;
using M4.FormulasService;
using M4.M4Components.Chart.Base;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Chart.ChartComponent.Base;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.BuiltIn;
using M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.Custom;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;
using M4.M4Components.Watch.Helpers.Snapshot_Updating;
using M4.Properties;
using M4.Trading.FXCMTrading;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime;
using System.Security.Policy;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using TASDK;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.RadDock;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Docking.PropertyGrid;
using Telerik.WinControls.UI.Localization;
using Telerik.WinControls.UI.TabStrip;
using Attachment = System.Net.Mail.Attachment;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using DateTime = System.DateTime;
using Label = System.Windows.Forms.Label;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Panel = System.Windows.Forms.Panel;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
    public class ctlLightningChartSingleSymbol1 : M4Component
    {
        #region Private Members

        #region Fields
        /// <summary>
        /// Created by CreateAsyncOp during Init; LoadMoreMainSymbolData uses it to post failure
        /// messages from history callbacks back to the context it was created on.
        /// </summary>
        private AsyncOperation _asyncOp;
        private IDataManager _dataManager;
        private frmMain _frmMain;
        private bool _volumeVisible;
        /// <summary>
        /// _zoomBar is built by AddZoombar around _lightningChartZoomBar and handed to
        /// _chartUiHelper; only the single modes place it in panelZoomBar at start.
        /// </summary>
        private ZoomBar _zoomBar, _zoomBarCursor;
        private readonly Dictionary<string, string> _drawingsNames = new Dictionary<string, string>();
        /// <summary>
        /// Toggled by MnuChangeStack_Click; true selects the Matrix legend layout of the polar
        /// view, false the single horizontal row.
        /// </summary>
        private bool _isVertical = true;
        /// <summary>
        /// Time frame last chosen in the interval combo (or built in the constructor for a period
        /// missing from the list); the rebuild methods copy it into Periodicity and BarInterval
        /// when the interval changes.
        /// </summary>
        private TimeFrame _timeFrame;
        private ILightningChartUIHelper _chartUiHelper;
        private LightningChartCustomIndicatorsManager _customIndicatorsManager;
        private LightningChartTSIndicatorsManager _TSIndicatorsManager;
        /// <summary>
        /// Time stamp of the last quote that updated the main symbol, set in Update.
        /// </summary>
        private DateTime? _timeStamp;
        private String _oldSymbolName;
        /// <summary>
        /// Symbol names collected from portfolio files by GetPortfoliosFromDirectory;
        /// AddPortfoliosSymbols clears it, refills it and copies it into cmbXMLList, duplicates
        /// included.
        /// </summary>
        private readonly List<string> _symbols = new List<string>();
        private string _pathTemplateIndicatorsFile => Path.Combine(PathConstants.MyDocuments, "TemplateIndicators.xml");
        private string _pathColorScheme => Path.Combine(PathConstants.MyDocuments, "ColorSchemes.xml");
        /// <summary>
        /// Symbols whose indicators StartOrUpdateWorkDialogMulti builds in its current pass;
        /// SetToDefaultMulti empties it at the end of every pass and on every early exit.
        /// </summary>
        private readonly List<string> _symbolsToAdd = new List<string>();
        private readonly List<string> _symbolsToDelete = new List<string>();
        private TradingChart _tradingChart;
        private LightningChart _lightningChartZoomBar, _lightningChartCursor;
        /// <summary>
        /// Multi-mode refresh timer; GetTemplateIndicators sets its interval from the saved
        /// snapshot settings or 5000 ms, and StartOrUpdateWorkDialogMulti stops it while rebuilding
        /// and starts it again once drawing is done.
        /// </summary>
        private System.Timers.Timer _snapsotTimer = new System.Timers.Timer();
        /// <summary>
        /// Cursor state flipped by ChangeCursorCommand_Click; starts true to match the MouseMove
        /// handler the constructor attaches to the cursor chart.
        /// </summary>
        private bool _activate = true;
        /// <summary>
        /// Snapshot refresh settings read from snapshot(Multi2D3D).xml or returned by the
        /// SnapshotTimeouts dialog; stays null when no file exists, which selects the 5000 ms
        /// fallback.
        /// </summary>
        private Intervals _interval;
        /// <summary>
        /// Set by _zoomBar_LostFocus when the zoom bar applied a new range, cleared by
        /// RemoveZoombarFilterCommand_Click; ZoombarCommand_Click uses it to decide whether to
        /// redraw the default range.
        /// </summary>
        private bool _isZoomed;
        /// <summary>
        /// List of chart controls handed in by the creator; this control removes itself from it
        /// when disposed.
        /// </summary>
        public List<ctlLightningChartSingleSymbol1> _listCharts;
        /// <summary>
        /// Zoom bar range saved by CursorCommand_Click and restored by ZoombarCommand_Click;
        /// DateTime.MinValue means no range is saved, and RemoveZoombarFilterCommand_Click resets
        /// both to it.
        /// </summary>
        private DateTime _minDateSave = DateTime.MinValue,
            _maxDateSave = DateTime.MinValue;
        /// <summary>
        /// True when the next change comes from the user. Public setters set it false so the event
        /// handler they trigger skips UpdateValue, and every handler sets it back to true, so one
        /// programmatic change suppresses exactly one broadcast.
        /// </summary>
        public bool _isFree = true;
        /// <summary>
        /// 50 ms timer created once by InitSkipper after the first history load; until then
        /// UpdateSkipper queues actions without starting anything.
        /// </summary>
        private System.Timers.Timer _skipper;
        /// <summary>
        /// Set whenever UpdateSkipper queues an action; OnSkipper_Elapsed reads it to run one more
        /// tick for actions queued while it was busy.
        /// </summary>
        private bool _skip;
        private bool _chartIsBusy;
        /// <summary>
        /// True while UpdateChart runs on the UI thread, guarded by _realtimeLocker; while it or
        /// _chartIsBusy is set, OnNewQuote only caches quotes and schedules no new drain.
        /// </summary>
        private bool _processingNewQuote;
        /// <summary>
        /// Pending actions keyed by name: queuing the same key again replaces the earlier action,
        /// so only the latest one runs on the next tick.
        /// </summary>
        private Dictionary<string, Action> _pendingActions = new Dictionary<string, Action>();
        private object _skipLocker = new object();
        /// <summary>
        /// Quotes received on the feed thread and waiting for the next UpdateChart; every access
        /// locks the list itself.
        /// </summary>
        private readonly List<WrappedQuote> _quoteCache = new List<WrappedQuote>();
        private object _realtimeLocker = new object();
        /// <summary>
        /// When false, SubscribeForSymbol does nothing, OnNewQuote drops every quote and
        /// AddParalelSymbol skips its live subscription.
        /// </summary>
        public bool RealTimeUpdates = true;
        #endregion
        #region Properties

        /// <summary>
        /// Root of the portfolio tree walked by GetPortfoliosDirectory.
        /// </summary>
        public string CustomPortfoliosDirectoryPath
        {
            get
            {
                return System.IO.Path.Combine(
                    PathConstants.MyDocuments,
                    "Portfolios"
                );
            }
        }

        /// <summary>
        /// While true, the list LostFocus handlers, _zoomBar_LostFocus and the zoom/cursor switch
        /// commands do not raise UpdateValue; the sync buttons set it around their call so they
        /// raise their own Sync event instead.
        /// </summary>
        public bool Lock { get; set; }

        public bool LoadingBars { get; private set; }

        public string SelectedFeedKey { get; private set; }

        public ManagerPeriodicity Periodicity { get; private set; }

        public int BarInterval { get; private set; }

        public int BarsCount { get; private set; }

        public bool AllData { get; }

        public DateTime? TakeStartDate { get; }

        public PriceField PriceField { get; private set; }

        public bool IsClosing { get; private set; }

        public LightningChartManager Manager { get; private set; }

        public LightningChartSymbolManager SymbolsManager { get; private set; }

        /// <summary>
        /// The first entry in SymbolsManager is treated as the main symbol; null while no symbol
        /// has been added.
        /// </summary>
        public ManagerSymbol Symbol => SymbolsManager.Count == 0 ? null : SymbolsManager[0].Symbol;

        /// <summary>
        /// The link color selectors above each input; their values travel with UpdateValue so a
        /// listener can tell which link group a change belongs to.
        /// </summary>
        public Color ZoomBarLinkColor => pnlZoomBarLinkColor.Value;

        public Color ColorSchemeLinkColor => pnlColorSchemeLinkColor.Value;

        public Color ScatterPloteLinkColor => pnlScatterPloteLinkColor.Value;

        public Color TemplateLinkColor => pnlTemplateLinkColor.Value;

        public Color IntervalLinkColor => pnlIntervalLinkColor.Value;

        public Color SymbolLinkColor => pnlSymbolLinkColor.Value;

        public Color DatabaseListLinkColor => pnlDatabaseListLinkColor.Value;

        public Color XMLListLinkColor => pnlXmlListLinkColor.Value;

        public static readonly List<string> LiveProviders = new List<string>();

        #region Controls Properties
        /// <summary>
        /// Items whose check state changed since the last multi rebuild. Assigning the whole list
        /// from outside also marks the next change as programmatic.
        /// </summary>
        public List<RadCheckedListDataItem> ChangedRadCheckedListDataItemList
        {
            get
            {
                return _changedRadCheckedListDataItemList;
            }
            set
            {
                _changedRadCheckedListDataItemList = value;
                _isFree = false;
            }
        }
        private List<RadCheckedListDataItem> _changedRadCheckedListDataItemList = new List<RadCheckedListDataItem>();
        /// <summary>
        /// Item texts to check or uncheck, applied by changeDDLSync when a linked chart mirrors a
        /// sync.
        /// </summary>
        public List<string> CheckLists { get; set; } = new List<string>();
        public List<string> UncheckLists { get; set; } = new List<string>();

        /// <summary>
        /// Static lists shared by all chart instances; the sync buttons check the items of their
        /// own list that ProductComparer matches against these.
        /// </summary>
        public static List<RadListDataItem> SymbolsSelect { get; set; } = new List<RadListDataItem>();
        public static List<RadListDataItem> XMLSymbolsSelect { get; set; } = new List<RadListDataItem>();

        /// <summary>
        /// Setting the text runs TxtSymbol_LostFocus directly so the new symbol is looked up and
        /// loaded without the box losing focus, and without broadcasting it again.
        /// </summary>
        public string SymbolText
        {
            get
            {
                return txtSymbol.Text;
            }
            set
            {
                txtSymbol.Text = value;
                _isFree = false;
                TxtSymbol_LostFocus(null, null);
            }
        }

        /// <summary>
        /// Assigning the index fires cmbColorScheme_SelectedIndexChanged, which sees _isFree false
        /// and therefore rebuilds without raising UpdateValue.
        /// </summary>
        public int ColorSchemeIndex
        {
            get => cmbColorScheme.SelectedIndex;
            set
            {
                _isFree = false;
                cmbColorScheme.SelectedIndex = value;
            }
        }

        public int TemplateIndex
        {
            get => cmbTemplate.SelectedIndex;
            set
            {
                _isFree = false;
                cmbTemplate.SelectedIndex = value;
            }
        }

        public int IntervalIndex
        {
            get => cmbInterval.SelectedIndex;
            set
            {
                _isFree = false;
                cmbInterval.SelectedIndex = value;
            }
        }

        public int ScatterPlotIndex
        {
            get => cmbScatterPlot.SelectedIndex;
            set
            {
                _isFree = false;
                cmbScatterPlot.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Same backing combo and behaviour as ColorSchemeIndex.
        /// </summary>
        public int ColorScheme
        {
            get => cmbColorScheme.SelectedIndex;
            set
            {
                _isFree = false;
                cmbColorScheme.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Reads the first XY X axis when ViewXY exists and the primary 3D X axis otherwise; the
        /// other three limits below follow the same rule for their axes.
        /// </summary>
        public double MinimumX
        {
            get
            {
                if (lightningChart1.ViewXY == null)
                    return lightningChart1.View3D.XAxisPrimary3D.Minimum;
                return lightningChart1.ViewXY.XAxes[0].Minimum;
            }
            set
            {
                if (lightningChart1.ViewXY != null)
                    lightningChart1.ViewXY.XAxes[0].Minimum = value;
                else
                    lightningChart1.View3D.XAxisPrimary3D.Minimum = value;
            }
        }

        public double MinimumY
        {
            get
            {
                if (lightningChart1.ViewXY == null)
                    return lightningChart1.View3D.YAxisPrimary3D.Minimum;
                return lightningChart1.ViewXY.YAxes[0].Minimum;
            }
            set
            {
                if (lightningChart1.ViewXY != null)
                    lightningChart1.ViewXY.YAxes[0].Minimum = value;
                else
                    lightningChart1.View3D.YAxisPrimary3D.Minimum = value;
            }
        }

        public double MaximumX
        {
            get
            {
                if (lightningChart1.ViewXY == null)
                    return lightningChart1.View3D.XAxisPrimary3D.Maximum;
                return lightningChart1.ViewXY.XAxes[0].Maximum;
            }
            set
            {
                if (lightningChart1.ViewXY != null)
                    lightningChart1.ViewXY.XAxes[0].Maximum = value;
                else
                    lightningChart1.View3D.XAxisPrimary3D.Maximum = value;
            }
        }

        public double MaximumY
        {
            get
            {
                if (lightningChart1.ViewXY == null)
                    return lightningChart1.View3D.YAxisPrimary3D.Maximum;
                return lightningChart1.ViewXY.YAxes[0].Maximum;
            }
            set
            {
                if (lightningChart1.ViewXY != null)
                    lightningChart1.ViewXY.YAxes[0].Maximum = value;
                else
                    lightningChart1.View3D.YAxisPrimary3D.Maximum = value;
            }
        }

        /// <summary>
        /// Reads and writes the zoom bar chart's X axis. Setting it alone applies nothing; the
        /// MaximumDate setter runs _zoomBar_LostFocus, so set the minimum before the maximum.
        /// </summary>
        public DateTime MinimumDate
        {
            get
            {
                return _lightningChartZoomBar.ViewXY.XAxes[0].MinimumDateTime;
            }
            set
            {
                _isFree = false;
                _lightningChartZoomBar.ViewXY.XAxes[0].MinimumDateTime = value;
            }
        }

        public DateTime MaximumDate
        {
            get
            {
                return _lightningChartZoomBar.ViewXY.XAxes[0].MaximumDateTime;
            }
            set
            {
                _isFree = false;
                _lightningChartZoomBar.ViewXY.XAxes[0].MaximumDateTime = value;
                _zoomBar_LostFocus(null, null);
            }
        }

        public Chart2D3D Chart2D3D { get; set; }

        public event Action<int, Color, LightningChartSingleSymbolEnum, Chart2D3D> UpdateValue;

        public int Id { get; set; }

        public bool IsGettingData { get; set; }

        public bool IsDefaultDateTime { get; set; } = false;

        public MouseEventArgs MouseMove { get; set; } = null;

        /// <summary>
        /// New snapshot of the current settings on each read; ChartName comes from the hosting
        /// window.
        /// </summary>
        public ChartSelection ChartSelection
        {
            get
            {
                return new ChartSelection
                {
                    Symbol = Symbol,
                    Periodicity = Periodicity,
                    BarsCount = BarsCount,
                    BarInterval = BarInterval,
                    TakeAllData = AllData,
                    PriceField = PriceField,
                    StartDate = TakeStartDate,
                    ChartName = ChartName,
                    ChartControl = 2
                };
            }
        }

        /// <summary>
        /// Title of the hosting dock window or popout form, null inside any other parent; on a
        /// popout the setter also renames the window in TrueParent so the name survives the chart's
        /// return.
        /// </summary>
        public string ChartName
        {
            get
            {
                if (Parent is DockWindow dockWindow)
                    return dockWindow.Text;

                if (Parent is frmPopoutChart popoutChart)
                    return popoutChart.Text;

                return null;
            }
            set
            {
                if (Parent is DockWindow dockWindow)
                    dockWindow.Text = value;

                if (Parent is frmPopoutChart popoutChart)
                    popoutChart.Text = popoutChart.TrueParent.Text = value;
            }
        }
        #endregion
        #endregion
        #endregion

        #region ctor
        /// <summary>
        /// Builds the UI, the auxiliary charts and the managers, then selects the initial interval
        /// and loads templates and schemes. The order matters because several assignments below
        /// fire event handlers that read state set just before them.
        /// </summary>
        public ctlLightningChartSingleSymbol1(ChartInitParams param, ManagerSymbol symbol, ManagerPeriodicity barPeriodicity, int barSize, int bars, bool TakeAllData, DateTime? StartDate, bool async, List<ctlLightningChartSingleSymbol1> list, Chart2D3D chart2D3D)
        {
            InitializeComponent();

            cmbDatabaseList.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbDatabaseList.CheckedDropDownListElement.SelectionMode = SelectionMode.MultiExtended;

            _listCharts = list;

            this.Chart2D3D = chart2D3D;

            // Created before AddZoombar and Init, which pass it to LightningChartHelper.
            _tradingChart = new TradingChart();
            _tradingChart.DataProvider = DataProvider.None;
            _tradingChart.PriceChartType = PriceChartType.CandleStick;

            // The zoom bar chart and the cursor chart share one date axis type and one right-click
            // handler; only the cursor chart forwards mouse moves for linked cursors.
            _lightningChartZoomBar = new LightningChart();
            _lightningChartZoomBar.ViewXY.XAxes[0].ValueType = AxisValueType.DateTime_UTC_NoGaps;
            _lightningChartZoomBar.MouseDown += _lightningChartZoomBar_MouseDown;
            _lightningChartZoomBar.Dock = DockStyle.Fill;
            _lightningChartCursor = new LightningChart();
            _lightningChartCursor.ViewXY.XAxes[0].ValueType = AxisValueType.DateTime_UTC_NoGaps;
            _lightningChartCursor.MouseDown += _lightningChartZoomBar_MouseDown;
            _lightningChartCursor.Dock = DockStyle.Fill;
            _lightningChartCursor.Title.Visible = false;
            _lightningChartCursor.MouseMove += _lightningChartZoomBar_MouseMove;
            // Multi and spider modes start with the cursor chart in panelZoomBar and a 200-pixel
            // row; the single modes get the zoom bar there from AddZoombar instead.
            if (chart2D3D == Chart2D3D.Multi2D || chart2D3D == Chart2D3D.Multi3D || chart2D3D == Chart2D3D.SpiderChart)
            {
                _lightningChartCursor.Parent = panelZoomBar;
                tlpPanel.RowStyles[4].Height = 200;
            }

            // Runs before Init so the helper constructor receives the finished zoom bar.
            AddZoombar();
            // Fires cmbScatterPlot_SelectedIndexChanged while _chartUiHelper is still null, so no
            // point style is applied here.
            cmbScatterPlot.SelectedIndex = 0;
            txtSymbol.LostFocus += TxtSymbol_LostFocus;
            txtSymbol.GotFocus += TxtSymbol_GotFocus;

            // Set before Init, but the lookup in TxtSymbol_LostFocus is run only after Init
            // because it needs SymbolsManager and _chartUiHelper. The rebuild it starts returns
            // early because the template and scheme combos are still empty.
            txtSymbol.Text = symbol.Name;

            Init(param);
            TxtSymbol_LostFocus(null, null);
            Periodicity = barPeriodicity;
            BarInterval = barSize;
            BarsCount = bars;
            AllData = TakeAllData;
            TakeStartDate = StartDate;
            // Builds the interval label for the combo. For a periodicity whose numeric value is
            // above 2, an interval of 1 gives just the name, while 3 with a name like Weekly gives
            // "3 Weeks" and with Daily gives "3 Days" ("ily" becomes "ys"); for values up to 2 the
            // "ly" is dropped, so 5 with Minutely would give "5 Minute".
            string period = barSize == 1 && (int)barPeriodicity > 2 ? barPeriodicity.ToString() : (int)barPeriodicity > 2 ? barSize.ToString() + " " + barPeriodicity.ToString().Replace("ily", "ys").Replace("ly", "s") : barSize.ToString() + " " + barPeriodicity.ToString().Replace("ly", "");

            AddLinkPrimitives();
            // Selecting a listed label fires cmbInterval_SelectedIndexChanged, which sets
            // _timeFrame itself; a missing label returns -1 and that handler ignores index -1.
            cmbInterval.SelectedIndex = cmbInterval.Items.IndexOf(period);
            if (cmbInterval.SelectedIndex == -1)
            {
                // _timeFrame must exist before the item is selected, because the handler finds no
                // common time frame for this label and falls through to read _timeFrame.
                _timeFrame = new TimeFrame(barSize, barPeriodicity);
                RadListDataItem r = new RadListDataItem(period);
                cmbInterval.Items.Add(r);
                cmbInterval.SelectedItem = r;
            }

            // Loaded after the interval so the template and scheme selections that later trigger a
            // data load see the final Periodicity and BarInterval.
            GetTemplateIndicators();
            GetColorSchemes();

            // Cleanup of timers, subscriptions and the shared chart list happens in the Disposed
            // event rather than in Dispose.
            Disposed += CtlLightningChartSingleSymbol1_Disposed;
            if (chart2D3D == Chart2D3D.Single3D || chart2D3D == Chart2D3D.Multi3D)
            {
                cmbScatterPlot.Items[0].Text = "3D scatter plot";
                cmbScatterPlot.Items[1].Text = "3D surface";
            }

            // The single modes shrink the database and XML list columns to zero width; only the
            // multi modes fill those lists.
            if (chart2D3D != Chart2D3D.Multi2D && chart2D3D != Chart2D3D.Multi3D && chart2D3D != Chart2D3D.SpiderChart)
            {
                tlpButtons.ColumnStyles[1].SizeType = tlpButtons.ColumnStyles[2].SizeType = SizeType.Absolute;
                tlpButtons.ColumnStyles[1].Width = tlpButtons.ColumnStyles[2].Width = 0;
            }
            else
            {
                AddDataFeedSymbols();
                AddPortfoliosSymbols();
            }

            cmbDatabaseList.ItemCheckedChanged += CmbDatabaseList_ItemCheckedChanged;
            cmbDatabaseList.LostFocus += CmbDatabaseList_LostFocus;
            cmbXMLList.ItemCheckedChanged += CmbXMLList_ItemCheckedChanged;
            cmbXMLList.LostFocus += CmbXMLList_LostFocus;
            ZoombarCommand.Click += ZoombarCommand_Click;
            CursorCommand.Click += CursorCommand_Click;
            ChangeCursorCommand.Click += ChangeCursorCommand_Click;
            lightningChart1.MouseDown += LightningChart1_MouseDown;
            mnuSnapshotUpdating.Click += MnuSnapshotUpdating_Click;
            mnuSnapshotUpdating.Image = global::M4.Properties.Resources._18_SnapShot_Quotes;
            mnuShowOnlyMainSymbol.Click += MnuShowOnlyMainSymbol_Click;
            mnuShowOnlyLastData.Click += MnuShowOnlyLastData_Click;
            RemoveZoombarFilterCommand.Click += RemoveZoombarFilterCommand_Click;

            ZoombarCommand.Image = Resources.Zoombar;
            CursorCommand.Image = Resources.Cursor;
            ChangeCursorCommand.Image = Resources.Cursor2;
            mnuShowOnlyMainSymbol.Image = Resources.ShowOnlyMainSymbol;
            mnuShowOnlyLastData.Image = Resources.AllTimeStamps;
            RemoveZoombarFilterCommand.Image = Resources.RemoveZoombarFilter;

            grdInstruments.AllowAddNewRow = false;
            // The value table row starts hidden; MnuShowTableWithValues_Click toggles it.
            tlpPanel.RowStyles[2].Height = 0;
            // Prunes the snapshot menu per mode: the value table only exists for the spider chart,
            // which in turn drops the main-symbol and time-stamp toggles.
            if (Chart2D3D != Chart2D3D.SpiderChart)
                this.ctxSnapshotMenu.Items.Remove(mnuShowTableWithValues);
            else
            {
                this.ctxSnapshotMenu.Items.Remove(mnuShowOnlyLastData);
                this.ctxSnapshotMenu.Items.Remove(mnuShowOnlyMainSymbol);
            }
            mnuShowTableWithValues.Click += MnuShowTableWithValues_Click;
            if (Chart2D3D == Chart2D3D.SpiderChart)
            {
                // The spider chart offers only the first plot style.
                cmbScatterPlot.Items[1].Enabled = false;
            }
            mnuPopoutChart.Click += MnuPopoutChart_Click;
            mnuPopoutFullChart.Click += MnuPopoutFullChart_Click;

            mnuChangeStack.Click += MnuChangeStack_Click;
            lightningChart1.ViewPolar.LegendBox.Layout = LegendBoxLayout.Matrix;
        }
        #endregion
        /// <summary>
        /// Switches the spider chart legend between matrix and single-row layout.
        /// </summary>
        private void MnuChangeStack_Click(object sender, EventArgs e)
        {
            _isVertical = !_isVertical;
            if (_isVertical)
                lightningChart1.ViewPolar.LegendBox.Layout = LegendBoxLayout.Matrix;
            else
                lightningChart1.ViewPolar.LegendBox.Layout = LegendBoxLayout.HorizontalSinglerow;
        }

        private void MnuPopoutFullChart_Click(object sender, EventArgs e)
        {
            PopoutChart(isFull: true);
        }

        private void MnuPopoutChart_Click(object sender, EventArgs e)
        {
            PopoutChart(isFull: false);
        }
        /// <summary>
        /// Moves the whole control (isFull) or only the chart into a new frmPopoutChart. A
        /// placeholder Label takes the vacated slot, is tagged with this control and becomes
        /// TrueParent. Returns at once when already inside a popout.
        /// </summary>
        public void PopoutChart(Point location = default, Size size = default, bool isFull = true)
        {
            // Calls from other threads are re-run on the UI thread; a failing Invoke, for example
            // on a disposed control, is swallowed.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        PopoutChart(location, size, isFull);
                    }));
                }
                catch (Exception)
                {

                }
                return;
            }
            if (Parent != null && Parent is frmPopoutChart)
            {
                return;
            }
            Label l = new Label();
            frmPopoutChart popupControl = new frmPopoutChart();
            popupControl.Text = ChartName;
            if (isFull)
            {
                l.Parent = Parent;
                Parent = popupControl;
            }
            else
            {
                l.Parent = lightningChart1.Parent;
                lightningChart1.Parent = popupControl;
            }
            l.Tag = this;
            popupControl.TrueParent = l.Parent;
            // A default location keeps the form's own start position; a default size takes the
            // size of the current Parent.
            if (!location.IsEmpty)
            {
                popupControl.StartPosition = FormStartPosition.Manual;
                popupControl.Location = location;
            }
            if (!size.IsEmpty)
            {
                popupControl.Size = size;
            }
            else
            {
                popupControl.Size = Parent.Size;
            }
            popupControl.Show();
        }
        /// <summary>
        /// Toggles the value table row between 0 and 100 pixels.
        /// </summary>
        private void MnuShowTableWithValues_Click(object sender, EventArgs e)
        {
            if (tlpPanel.RowStyles[2].Height == 0)
                tlpPanel.RowStyles[2].Height = 100;
            else
                tlpPanel.RowStyles[2].Height = 0;
        }
        /// <summary>
        /// Stores the move so linked charts can replay it through
        /// Change_lightningChartZoomBar_MouseMove, and broadcasts a Cursor change unless this move
        /// was replayed.
        /// </summary>
        private void _lightningChartZoomBar_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMove = e;

            if (_isFree)
                UpdateValue?.Invoke(Id, ZoomBarLinkColor, LightningChartSingleSymbolEnum.Cursor, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// Replays the last stored mouse position through the helper; MouseMove is null until the
        /// cursor chart has reported a move.
        /// </summary>
        public void Change_lightningChartZoomBar_MouseMove()
        {
            _chartUiHelper._chart_MouseMove(null, MouseMove);
        }

        /// <summary>
        /// Resets the zoom range to the first and last points of the zoom bar's first freeform
        /// series, so that series must exist and hold points. It clears the saved range, shows all
        /// time stamps again and redraws the default range.
        /// </summary>
        private void RemoveZoombarFilterCommand_Click(object sender, EventArgs e)
        {
            MinimumDate = _lightningChartZoomBar.ViewXY.XAxes[0].AxisValueToDateTime(_lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0].Points[0].X);
            MaximumDate = _lightningChartZoomBar.ViewXY.XAxes[0].AxisValueToDateTime(_lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0].Points[_lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0].PointCount - 1].X);
            IsDefaultDateTime = true;
            _isZoomed = false;
            _minDateSave = _maxDateSave = DateTime.MinValue;

            _chartUiHelper.ShowingOnlyLastData = false;
            mnuShowOnlyLastData.Text = "ENABLE / Disable All Time Stamps";
            _zoomBar_LostFocus(null, null);
            DefaultMinMaxMult();
            _isFree = true;
        }

        /// <summary>
        /// Flips the helper flag; the capitalised word in the menu text shows the current state.
        /// </summary>
        private void MnuShowOnlyLastData_Click(object sender, EventArgs e)
        {
            _chartUiHelper.ShowingOnlyLastData = !_chartUiHelper.ShowingOnlyLastData;
            if (!_chartUiHelper.ShowingOnlyLastData)
                mnuShowOnlyLastData.Text = "ENABLE / Disable All Time Stamps";
            else
                mnuShowOnlyLastData.Text = "Enable / DISABLE All Time Stamps";
        }

        private void MnuShowOnlyMainSymbol_Click(object sender, EventArgs e)
        {
            _chartUiHelper.ShowingOnlyMainSymbol = !_chartUiHelper.ShowingOnlyMainSymbol;
            if (_chartUiHelper.ShowingOnlyMainSymbol)
                mnuShowOnlyMainSymbol.Text = "ENABLE / Disable Show Only Main Symbol";
            else
                mnuShowOnlyMainSymbol.Text = "Enable / DISABLE Show Only Main Symbol";
        }
        /// <summary>
        /// A left click closes the zoom menu; a right click shows the snapshot menu at the cursor
        /// position offset by the control's own position. The indexes below refer to the menu after
        /// the constructor removed its mode-specific items.
        /// </summary>
        private void LightningChart1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                contextMenu.DropDown.ClosePopup(RadPopupCloseReason.CloseCalled);
                return;
            }

            if (Chart2D3D == Chart2D3D.Single2D || Chart2D3D == Chart2D3D.Single3D)
                for (int i = 0; i < 3; i++)
                    ctxSnapshotMenu.Items[i].Visibility = ElementVisibility.Collapsed;
            else
                for (int i = 0; i < 4; i++)
                    ctxSnapshotMenu.Items[i].Visibility = ElementVisibility.Visible;

            if (Chart2D3D == Chart2D3D.SpiderChart)
            {
                mnuChangeStack.Visibility = ElementVisibility.Visible;
            }
            else
            {
                mnuChangeStack.Visibility = ElementVisibility.Collapsed;
            }
            var location = new Point(
                Cursor.Position.X + Left,
                Cursor.Position.Y + Top
                );

            ctxSnapshotMenu.Show(location);
        }

        /// <summary>
        /// Drops changed items that are checked and already loaded, since they need no work, then
        /// rebuilds the symbol set. Because StartOrUpdateWorkDialogMulti is async void, UpdateValue
        /// is raised before that rebuild has finished.
        /// </summary>
        public void CmbXMLList_LostFocus(object sender, EventArgs e)
        {
            _changedRadCheckedListDataItemList.RemoveAll(x => x.Checked && SymbolsManager.Any(y => y.Name == x.Text));
            StartOrUpdateWorkDialogMulti(false, false, false, true, false);
            if (_isFree && !Lock)
                UpdateValue?.Invoke(Id, XMLListLinkColor, LightningChartSingleSymbolEnum.XMLList, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// Keeps only the latest change per item text, so toggling an item twice leaves one entry
        /// with its final state.
        /// </summary>
        private void CmbXMLList_ItemCheckedChanged(object sender, RadCheckedListDataItemEventArgs e)
        {
            _changedRadCheckedListDataItemList.RemoveAll(x => x.Text == e.Item.Text);
            _changedRadCheckedListDataItemList.Add(e.Item);
        }

        /// <summary>
        /// Same flow as CmbXMLList_LostFocus for the database list.
        /// </summary>
        public void CmbDatabaseList_LostFocus(object sender, EventArgs e)
        {
            _changedRadCheckedListDataItemList.RemoveAll(x => x.Checked && SymbolsManager.Any(y => y.Name == x.Text));
            StartOrUpdateWorkDialogMulti(false, false, false, true, false);
            if (_isFree && !Lock)
                UpdateValue?.Invoke(Id, DatabaseListLinkColor, LightningChartSingleSymbolEnum.DatabaseList, Chart2D3D);
            _isFree = true;
        }

        private void CmbDatabaseList_ItemCheckedChanged(object sender, RadCheckedListDataItemEventArgs e)
        {
            _changedRadCheckedListDataItemList.RemoveAll(x => x.Text == e.Item.Text);
            _changedRadCheckedListDataItemList.Add(e.Item);
        }

        /// <summary>
        /// Fills the database list with the symbols stored for the selected feed. The feed type
        /// selects the name used in the database lookup, the reply is an XML-serialised
        /// List&lt;string&gt;, and a missing feed or a null reply leaves the list empty.
        /// </summary>
        private void AddDataFeedSymbols()
        {
            IDataFeed feed = _dataManager.GetFeeds().FirstOrDefault(x => x.FeedKey == SelectedFeedKey);
            if (feed == null)
                return;
            string feedName = null;
            if (feed is InteractiveBrokerDataFeed)
                feedName = "Interactive Brokers";
            else if (feed is IQDataFeed)
                feedName = "IQ Feed";
            else if (feed is FriedbergDirect)
                feedName = "Freedberg Direct";
            else
                feedName = feed.FeedKey;

            byte[] symbols;
            using (Service db = new Service())
            {
                symbols = db.GetDataFeedSymbolsByDataFeed(frmMain.GInstance.UserDataBaseName, feedName);
            }
            if (symbols == null)
                return;
            using (MemoryStream mem = new MemoryStream(symbols))
            {
                mem.Position = 0;
                var serializer = new XmlSerializer(typeof(List<string>));
                var symbolNames = (List<string>)serializer.Deserialize(mem);
                foreach (var item in symbolNames)
                {
                    cmbDatabaseList.Items.Add(new RadCheckedListDataItem(item));
                }
            }
        }

        /// <summary>
        /// LoadCustomPortfolios fills _symbols as a side effect; its returned tree is not used
        /// here.
        /// </summary>
        private void AddPortfoliosSymbols()
        {
            _symbols.Clear();
            LoadCustomPortfolios();

            cmbXMLList.Items.AddRange(_symbols);
        }

        private void CtlLightningChartSingleSymbol1_RangeChangedY(object sender, RangeChangedEventArgs e)
        {

        }

        private void CtlLightningChartSingleSymbol1_RangeChangedX(object sender, RangeChangedEventArgs e)
        {

        }

        /// <summary>
        /// Stops both helper and snapshot timers, leaves the shared list and unsubscribes the main
        /// symbol. It then unsubscribes each symbol in turn and waits for its unsubscription event
        /// before compacting the large object heap once and forcing a collection.
        /// </summary>
        private async void CtlLightningChartSingleSymbol1_Disposed(object sender, EventArgs e)
        {
            _chartUiHelper.Timer?.Stop();

            _zoomBar.Dispose();
            _listCharts.Remove(this);
            if (_snapsotTimer != null)
            {
                _snapsotTimer.Elapsed -= _snapsotTimer_Elapsed;
                _snapsotTimer.Stop();
                _snapsotTimer.Dispose();
                _snapsotTimer = null;
            }
            SubscribeForSymbol(true);
            for (int i = 0; i < SymbolsManager.Count; i++)
            {
                await WaitWhenSymbolUnSubscribe(i);
            }
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect();
        }

        /// <summary>
        /// Reloads the template combo from TemplateIndicators.xml, filtered by mode: 2D modes take
        /// templates without a Z indicator, 3D modes those with one, and the spider chart those
        /// with rows. The multi modes also read the snapshot interval here and hook the refresh
        /// timer.
        /// </summary>
        private void GetTemplateIndicators()
        {
            List<TemplateIndicators> list = null;
            cmbTemplate.Items.Clear();
            if (File.Exists(_pathTemplateIndicatorsFile))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(List<TemplateIndicators>));
                using (FileStream fs = new FileStream(_pathTemplateIndicatorsFile, FileMode.OpenOrCreate))
                {
                    list = (List<TemplateIndicators>)deserializer.Deserialize(fs);
                }
            }
            if (list != null && list.Count > 0)
            {
                if (Chart2D3D == Chart2D3D.Single2D || Chart2D3D == Chart2D3D.Multi2D)
                {
                    cmbTemplate.Items.AddRange(list.Where(x => x.CustomIndicatorZ == null && x.BuiltInIndicatorZ == null).ToList().ConvertAll(new Converter<TemplateIndicators, RadListDataItem>(TemplateIndicatorsToRadListDataItem)));
                }
                else if (Chart2D3D == Chart2D3D.Single3D || Chart2D3D == Chart2D3D.Multi3D)
                {
                    cmbTemplate.Items.AddRange(list.Where(x => x.CustomIndicatorZ != null || x.BuiltInIndicatorZ != null).ToList().ConvertAll(new Converter<TemplateIndicators, RadListDataItem>(TemplateIndicatorsToRadListDataItem)));
                }
                else if (Chart2D3D == Chart2D3D.SpiderChart)
                {
                    cmbTemplate.Items.AddRange(list.Where(x => x.Rows != null && x.Rows.Count > 0).ToList().ConvertAll(new Converter<TemplateIndicators, RadListDataItem>(TemplateIndicatorsToRadListDataItem)));
                }
            }
            if(Chart2D3D == Chart2D3D.Multi2D || Chart2D3D == Chart2D3D.Multi3D || Chart2D3D == Chart2D3D.SpiderChart)
            {
                if (File.Exists(Path.Combine(PathConstants.MyDocuments, "snapshot(Multi2D3D).xml")))
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(Intervals));
                    using (FileStream fs = new FileStream(Path.Combine(PathConstants.MyDocuments, "snapshot(Multi2D3D).xml"), FileMode.Open))
                    {
                        _interval = (Intervals)deserializer.Deserialize(fs);
                        _snapsotTimer.Interval = _interval.TimerInterval();
                    }
                }
                if(_interval == null)
                {
                    _snapsotTimer.Interval = 5000;
                }
                _snapsotTimer.Elapsed += _snapsotTimer_Elapsed;
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a pool thread, so the call is queued to the UI
        /// thread with BeginInvoke before the mode-specific redraw.
        /// </summary>
        private void _snapsotTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    _snapsotTimer_Elapsed(sender, e);
                }));
                return;
            }
            if (Chart2D3D == Chart2D3D.Multi2D)
            {
                _chartUiHelper.UpdateMultiData2D();
            }
            else if (Chart2D3D == Chart2D3D.Multi3D)
            {
                _chartUiHelper.UpdateMultiData3D();
            }
            else if (Chart2D3D == Chart2D3D.SpiderChart)
            {
                _chartUiHelper.AddSpiderChart(false);
            }
        }

        /// <summary>
        /// On OK the timer is stopped, given the new interval and started again; cancelling keeps
        /// the old settings.
        /// </summary>
        private void MnuSnapshotUpdating_Click(object sender, EventArgs e)
        {
            using (SnapshotTimeouts frm = new SnapshotTimeouts(_interval, "Multi2D3D"))
            {
                var dialogResult = frm.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    _interval = frm.Interval;
                    _snapsotTimer.Stop();
                    _snapsotTimer.Interval = _interval.TimerInterval();
                    _snapsotTimer.Start();
                }
            }
        }

        /// <summary>
        /// Reloads the scheme combo from ColorSchemes.xml; Index2D3D 0 marks 2D schemes, 1 marks 3D
        /// schemes and 2 marks spider chart schemes.
        /// </summary>
        private void GetColorSchemes()
        {
            List<ColorScheme> list = null;
            cmbColorScheme.Items.Clear();
            if (File.Exists(_pathColorScheme))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(List<ColorScheme>));
                using (FileStream fs = new FileStream(_pathColorScheme, FileMode.OpenOrCreate))
                {
                    list = (List<ColorScheme>)deserializer.Deserialize(fs);
                }
            }
            if (list != null && list.Count > 0)
            {
                if (Chart2D3D == Chart2D3D.Single2D || Chart2D3D == Chart2D3D.Multi2D)
                {
                    cmbColorScheme.Items.AddRange(list.Where(x => x.Index2D3D == 0).ToList().ConvertAll(new Converter<ColorScheme, RadListDataItem>(ColorSchemeToRadListDataItem)));
                }
                else if (Chart2D3D == Chart2D3D.Single3D || Chart2D3D == Chart2D3D.Multi3D)
                {
                    cmbColorScheme.Items.AddRange(list.Where(x => x.Index2D3D == 1).ToList().ConvertAll(new Converter<ColorScheme, RadListDataItem>(ColorSchemeToRadListDataItem)));
                }
                else if (Chart2D3D == Chart2D3D.SpiderChart)
                {
                    cmbColorScheme.Items.AddRange(list.Where(x => x.Index2D3D == 2).ToList().ConvertAll(new Converter<ColorScheme, RadListDataItem>(ColorSchemeToRadListDataItem)));
                }
            }
        }

        private RadListDataItem TemplateIndicatorsToRadListDataItem(TemplateIndicators template)
        {

            return new RadListDataItem(template.Name, template);
        }

        /// <summary>
        /// Moves the second row to the end of the scheme's row list, so rows [A, B, C] become [A,
        /// C, B]; the scheme needs at least two rows. GetColorSchemes deserialises fresh objects,
        /// so each reload moves it only once.
        /// </summary>
        private RadListDataItem ColorSchemeToRadListDataItem(ColorScheme template)
        {
            ColorSchemeRow csr = template.Rows[1];
            template.Rows.Remove(csr);
            template.Rows.Insert(template.Rows.Count, csr);
            return new RadListDataItem(template.Name, template);
        }

        /// <summary>
        /// Ignores text equal to the current main symbol. Otherwise it asks the service for the
        /// symbol's details; a reply containing "Exception" is shown as an error and nothing
        /// changes.
        /// </summary>
        private void TxtSymbol_LostFocus(object sender, EventArgs e)
        {
            if (txtSymbol.Text == SymbolsManager.MainSymbol)
                return;
            using (Service firebase = new Service())
            {
                var s = firebase.GetRICNameByDataFeedName(frmMain.GInstance.UserDataBaseName, txtSymbol.Text);
                if (!s.Contains("Exception"))
                {
                    lblSymbolName.Visible = false;
                    // The second ';'-separated field is a decimal count turned into a string of
                    // zeros, so a reply "X;3" sets Decimals to "000" and the tooltip to "X3";
                    // without ';' five zeros are used.
                    if (s.Contains(";"))
                    {
                        int deceimals = Convert.ToInt32(s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries)[1]);
                        string dec = "";
                        for (int i = 0; i < deceimals; i++)
                        {
                            dec += "0";
                        }
                        _chartUiHelper.Decimals = dec;
                    }
                    else
                        _chartUiHelper.Decimals = "00000";

                    txtSymbol.TextBoxElement.ToolTipText = s.Replace(";", "");
                    // The single modes and the multi modes have separate rebuild paths;
                    // UpdateValue follows unless the text came from the SymbolText setter.
                    if (Chart2D3D == Chart2D3D.Single2D || Chart2D3D == Chart2D3D.Single3D)
                        StartOrUpdateWorkDialog();
                    else
                        StartOrUpdateWorkDialogMulti();
                    if (_isFree)
                        UpdateValue?.Invoke(Id, SymbolLinkColor, LightningChartSingleSymbolEnum.Symbol, Chart2D3D);
                    _isFree = true;
                }
                else
                {
                    RadMessageBox.Show(s, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        private void TxtSymbol_GotFocus(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Order matters: the helper needs the charts and the zoom bar, the symbol manager needs
        /// the helper and is then linked back into it, and the chart manager, built last, supplies
        /// both indicator managers.
        /// </summary>
        private void Init(ChartInitParams param)
        {
            SelectedFeedKey = param.FeedKey;

            _dataManager = param.DataManager;
            _volumeVisible = param.VolumeVisible;
            _frmMain = param.MainForm;

            _chartUiHelper = new LightningChartHelper(lightningChart1, _zoomBar, _tradingChart, _lightningChartZoomBar, Chart2D3D, _lightningChartCursor, _zoomBar_LostFocus, grdInstruments);

            SymbolsManager = new LightningChartSymbolManager(lightningChart1, _chartUiHelper);
            _chartUiHelper.SymbolsManager = SymbolsManager;

            CreateAsyncOp();

            Manager = new LightningChartManager(this, _chartUiHelper, Chart2D3D);
            _customIndicatorsManager = Manager.IndicatorsManager;
            _TSIndicatorsManager = Manager.TSIndicatorsManager;
        }

        private void CreateAsyncOp()
        {
            _asyncOp = AsyncHelper.CreateOperation();
        }
        /// <summary>
        /// Wraps the zoom bar chart in a ZoomBar and applies the range whenever one of its two
        /// event markers or three annotations is released. It assumes the inner chart provides
        /// those markers and annotations.
        /// </summary>
        public void AddZoombar()
        {
            var chart = _tradingChart.GetInternalChart();
            _zoomBar = new ZoomBar(ref _lightningChartZoomBar);
            _zoomBar.ZoomBarOptions.AutoScaleForDataAdding = true;
            _zoomBar.ZoomBarOptions.AutoFitForAllData = true;
            if (Chart2D3D == Chart2D3D.Single2D || Chart2D3D == Chart2D3D.Single3D)
            {
                _zoomBar.Parent = panelZoomBar;
            }
            _zoomBar.Dock = DockStyle.Fill;
            _zoomBar.GetInnerChart().MouseDown += _zoomBar_MouseDown;
            _zoomBar.GetInnerChart().ViewXY.ChartEventMarkers[0].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
            _zoomBar.GetInnerChart().ViewXY.ChartEventMarkers[1].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
            _zoomBar.GetInnerChart().ViewXY.Annotations[0].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
            _zoomBar.GetInnerChart().ViewXY.Annotations[1].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
            _zoomBar.GetInnerChart().ViewXY.Annotations[2].MouseUp += CtlLightningChartSingleSymbol1_MouseDown;
            var zoomBarChart = _zoomBar.GetInnerChart();
            zoomBarChart.Title.Visible = false;
            if (_chartUiHelper != null)
                _chartUiHelper.Zoombar = _zoomBar;
        }


        private void CtlLightningChartSingleSymbol1_MouseDown(object sender, MouseEventArgs e)
        {
            _zoomBar_LostFocus(null, null);
        }

        private void CtlLightningChartSingleSymbol1_DraggedByUser(object sender, MouseEventArgs e)
        {
            _zoomBar_LostFocus(null, null);
        }

        /// <summary>
        /// ChangeMinMaxDate returns false when there is nothing to apply; in that case the chart is
        /// not marked zoomed, nothing is broadcast and _isFree keeps its value.
        /// </summary>
        private void _zoomBar_LostFocus(object sender, EventArgs e)
        {
            if (!_chartUiHelper.ChangeMinMaxDate())
                return;
            _isZoomed = true;
            if (_isFree && !Lock)
                UpdateValue?.Invoke(Id, ZoomBarLinkColor, LightningChartSingleSymbolEnum.ZoomBar, Chart2D3D);
            _isFree = true;
        }
        /// <summary>
        /// "Custom" is always added after the common time frames, so at most one custom label ever
        /// follows it at the end of the list.
        /// </summary>
        private void AddLinkPrimitives()
        {
            foreach (string key in TimeFramesExtensions.CommonTimeFrames.Keys)
                cmbInterval.Items.Add(key);
            cmbInterval.Items.Add("Custom");
        }

        /// <summary>
        /// Rebuilds the single-symbol chart. A first call adds and subscribes the main symbol; a
        /// new symbol or interval unsubscribes, waits one second and swaps the symbol or the bar
        /// settings. Any other call continues only for a template or scheme change. It then reloads
        /// history, recreates the X, Y, dot size and optional Z indicators, resets the date range
        /// unless only the scheme changed, and redraws.
        /// </summary>
        private async void StartOrUpdateWorkDialog(bool isChangePeriodicity = false, bool isChangeTemplate = false, bool isColorScheme = false)
        {
            if (String.IsNullOrWhiteSpace(txtSymbol.Text) ||
                cmbTemplate.SelectedIndex == -1 ||
                cmbColorScheme.SelectedIndex == -1)
            {
                return;
            }

            if (SymbolsManager.MainSymbol == null)
            {
                SymbolsManager.AddSymbol(new ManagerSymbol(txtSymbol.Text));
                SubscribeForSymbol();
                _chartUiHelper.Dates = SymbolsManager.Dates;
            }
            if (txtSymbol.Text != SymbolsManager.MainSymbol)
            {
                SubscribeForSymbol(true);
                await Task.Delay(1000);
                SymbolsManager.RemoveSymbol(SymbolsManager[0].Symbol);
                SymbolsManager.AddSymbol(new ManagerSymbol(txtSymbol.Text));
                SubscribeForSymbol();
            }
            else if (isChangePeriodicity)
            {
                SubscribeForSymbol(true);
                await Task.Delay(1000);
                Periodicity = _timeFrame.Periodicity;
                BarInterval = _timeFrame.Interval;
                Manager.RemoveDataBySymbol(SymbolText);
                SubscribeForSymbol();
            }
            else if (!isChangeTemplate && !isColorScheme)
                return;

            _customIndicatorsManager.Clear();
            _TSIndicatorsManager.Clear();

            // The selected template must have a non-null Value; any of its axes uses either a
            // custom indicator, when one is set, or a built-in one.
            var template = (TemplateIndicators)cmbTemplate.SelectedItem.Value;

            var list = frmMain.GInstance.GetCustomIndicators();

            // History is loaded before the indicators are added, and an error message ends the
            // rebuild with the indicator managers already cleared.
            string s = await InitRTChartAsync();
            if (s != String.Empty)
            {
                RadMessageBox.Show(s, "Error merssage", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            if (template.CustomIndicatorX != null)
            {
                // Custom indicators are looked up by name in the global list and deep-copied so
                // each chart computes on its own instance.
                await _customIndicatorsManager.Add(list.FirstOrDefault(x => x.Name == template.CustomIndicatorX.Name).DeepCopy(), Parameter3D.X, txtSymbol.Text);
                lightningChart1.ViewXY.XAxes[0].Title.Text = template.CustomIndicatorX.Name;
                lightningChart1.View3D.XAxisPrimary3D.Title.Text = template.CustomIndicatorX.Name;
            }
            else
            {
                // The symbol is written into the shared template object before DeepCopy so the
                // copy carries it.
                template.BuiltInIndicatorX.Symbol = txtSymbol.Text;
                _TSIndicatorsManager.AddIndicator(template.BuiltInIndicatorX.DeepCopy(), Parameter3D.X, txtSymbol.Text);
                lightningChart1.ViewXY.XAxes[0].Title.Text = WriteLabel(template.BuiltInIndicatorX);
                lightningChart1.View3D.XAxisPrimary3D.Title.Text = WriteLabel(template.BuiltInIndicatorX);
            }
            if (template.CustomIndicatorY != null)
            {
                await _customIndicatorsManager.Add(list.FirstOrDefault(x => x.Name == template.CustomIndicatorY.Name).DeepCopy(), Parameter3D.Y, txtSymbol.Text);
                lightningChart1.ViewXY.YAxes[0].Title.Text = template.CustomIndicatorY.Name;
                lightningChart1.View3D.YAxisPrimary3D.Title.Text = template.CustomIndicatorY.Name;
            }
            else
            {
                template.BuiltInIndicatorY.Symbol = txtSymbol.Text;
                _TSIndicatorsManager.AddIndicator(template.BuiltInIndicatorY.DeepCopy(), Parameter3D.Y, txtSymbol.Text);
                lightningChart1.ViewXY.YAxes[0].Title.Text = WriteLabel(template.BuiltInIndicatorY);
                lightningChart1.View3D.YAxisPrimary3D.Title.Text = WriteLabel(template.BuiltInIndicatorY);
            }
            if (template.CustomIndicatorDotSize != null)
            {
                await _customIndicatorsManager.Add(list.FirstOrDefault(x => x.Name == template.CustomIndicatorDotSize.Name).DeepCopy(), Parameter3D.DotSize, txtSymbol.Text);
            }
            else
            {
                template.BuiltInIndicatorDotSize.Symbol = txtSymbol.Text;
                _TSIndicatorsManager.AddIndicator(template.BuiltInIndicatorDotSize.DeepCopy(), Parameter3D.DotSize, txtSymbol.Text);
            }

            if (template.CustomIndicatorZ != null || template.BuiltInIndicatorZ != null)
            {
                if (template.CustomIndicatorZ != null)
                {
                    await _customIndicatorsManager.Add(list.FirstOrDefault(x => x.Name == template.CustomIndicatorZ.Name).DeepCopy(), Parameter3D.Z, txtSymbol.Text);
                    lightningChart1.View3D.ZAxisPrimary3D.Title.Text = template.CustomIndicatorZ.Name;
                }
                else
                {
                    template.BuiltInIndicatorZ.Symbol = txtSymbol.Text;
                    _TSIndicatorsManager.AddIndicator(template.BuiltInIndicatorZ.DeepCopy(), Parameter3D.Z, txtSymbol.Text);
                    lightningChart1.View3D.ZAxisPrimary3D.Title.Text = WriteLabel(template.BuiltInIndicatorZ);
                }
            }

            if (!isColorScheme)
            {
                _chartUiHelper.DefaultMinMaxDate();
            }

            if (Chart2D3D == Chart2D3D.Single2D)
                _chartUiHelper.AddData2D();
            else if (Chart2D3D == Chart2D3D.Single3D)
                _chartUiHelper.AddData3D();
        }
        /// <summary>
        /// Unsubscribes one symbol and completes when the data manager reports an unsubscription.
        /// The handler ignores its arguments, so any SymbolUnsubscribed event completes the wait,
        /// and it is attached before UnSubscribe so an event raised during that call is not missed.
        /// The result is always 0.
        /// </summary>
        private async Task<int> WaitWhenSymbolUnSubscribe(int i)
        {
            var task = new TaskCompletionSource<int>();
            SymbolSubscriptionDelegate onAccountsProfilesGroupsReceived = delegate (
                string feedKey,
                ManagerSymbol quote)
            {
                task.TrySetResult(0);
            };
            _dataManager.SymbolUnsubscribed += onAccountsProfilesGroupsReceived;
            _dataManager.UnSubscribe(SelectedFeedKey, new ManagerSymbol[] { SymbolsManager[i].Symbol });

            int res = await task.Task;

            _dataManager.SymbolUnsubscribed -= onAccountsProfilesGroupsReceived;


            return res;
        }
        /// <summary>
        /// Same wait as the index overload, for a symbol passed directly.
        /// </summary>
        private async Task<int> WaitWhenSymbolUnSubscribe(ManagerSymbol symbol)
        {
            var task = new TaskCompletionSource<int>();
            SymbolSubscriptionDelegate onAccountsProfilesGroupsReceived = delegate (
                string feedKey,
                ManagerSymbol quote)
            {
                task.TrySetResult(0);
            };
            _dataManager.SymbolUnsubscribed += onAccountsProfilesGroupsReceived;
            _dataManager.UnSubscribe(SelectedFeedKey, new ManagerSymbol[] { symbol });

            int res = await task.Task;

            _dataManager.SymbolUnsubscribed -= onAccountsProfilesGroupsReceived;
            return res;
        }
        /// <summary>
        /// Rebuilds the multi-symbol chart with the snapshot timer stopped. Early exits reset the
        /// queues but do not restart that timer. A new main symbol or interval reloads everything,
        /// a template change only requeues the checked symbols, and pending list changes remove or
        /// load single symbols. Afterwards indicators are built for every queued symbol and the
        /// chart is redrawn.
        /// </summary>
        private async void StartOrUpdateWorkDialogMulti(bool isChangePeriodicity = false, bool isChangeTemplate = false, bool isColorScheme = false, bool isMultiSymbols = false, bool isXMLSymbols = false)
        {
            _snapsotTimer.Stop();
            bool changedColorScheme = false;
            // Any pending list change forces the list-change branch even when the caller did not
            // ask for it.
            if (_changedRadCheckedListDataItemList.Count > 0)
                isMultiSymbols = true;
            if (String.IsNullOrWhiteSpace(txtSymbol.Text) ||
                cmbTemplate.SelectedIndex == -1 ||
                cmbColorScheme.SelectedIndex == -1)
            {
                SetToDefaultMulti();
                return;
            }
            // A scheme change is ignored while the helper holds at most one X series.
            if (isColorScheme && _chartUiHelper.DictionaryValueX.Count <= 1)
            {
                SetToDefaultMulti();
                return;
            }
            if (cmbDatabaseList.CheckedItems.Count == 0 && cmbXMLList.CheckedItems.Count == 0 && _changedRadCheckedListDataItemList.Count == 0)
            {
                SetToDefaultMulti();
                return;
            }
            _snapsotTimer.Stop();

            if (SymbolsManager.MainSymbol == null)
            {
                SymbolsManager.AddSymbol(new ManagerSymbol(txtSymbol.Text));
                SubscribeForSymbol();
                _symbolsToAdd.Add(txtSymbol.Text);
                await StartMaInSymbol();
            }
            // A changed main symbol is handled like an interval change, which reloads every
            // symbol.
            if (txtSymbol.Text != SymbolsManager.MainSymbol)
            {
                isChangePeriodicity = true;
            }
            if(isChangePeriodicity)
            {
                SubscribeForSymbol(true);
                await Task.Delay(1000);
                Periodicity = _timeFrame.Periodicity;
                BarInterval = _timeFrame.Interval;
                // Each symbol's unsubscription is awaited in turn before the manager is emptied.
                for (int i = 0; i < SymbolsManager.Count; i++)
                {
                    await WaitWhenSymbolUnSubscribe(i);
                }
                SymbolsManager.RemoveAllSymbols();
                SymbolsManager.AddSymbol(new ManagerSymbol(txtSymbol.Text));
                _symbolsToAdd.Add(txtSymbol.Text);
                SubscribeForSymbol();
                await StartMaInSymbol();

                // Checked symbols from both lists load in parallel; a newline in an item text is
                // removed before use.
                List<Task> tasks = new List<Task>();
                foreach (var item in cmbDatabaseList.CheckedItems)
                {
                    string text = item.Text.Replace("\n", "");
                    tasks.Add(AddParalelSymbol(new ManagerSymbol(text), 0));
                    _symbolsToAdd.Add(text);
                }
                foreach (var item in cmbXMLList.CheckedItems)
                {
                    string text = item.Text.Replace("\n", "");
                    tasks.Add(AddParalelSymbol(new ManagerSymbol(text), 0));
                    _symbolsToAdd.Add(text);
                }
                await Task.WhenAll(tasks);
                changedColorScheme = true;
                tasks = null;
            }
            else if (isChangeTemplate)
            {
                IsGettingData = false;
                _symbolsToAdd.Add(Symbol.Name);

                foreach (RadCheckedListDataItem item in cmbDatabaseList.CheckedItems)
                {
                    string text = item.Text.Replace("\n", "");

                    _symbolsToAdd.Add(text);
                }
                foreach (RadCheckedListDataItem item in cmbXMLList.CheckedItems)
                {
                    string text = item.Text.Replace("\n", "");

                    _symbolsToAdd.Add(text);
                }
                changedColorScheme = true;
            }

            if (isMultiSymbols)
            {
                var list = _changedRadCheckedListDataItemList.Where(x => !x.Checked).ToList();
                // Unchecked items other than the main symbol are unsubscribed, and their
                // indicators and helper values are removed.
                foreach (RadCheckedListDataItem item in list)
                {
                    string txt = item.Text.Replace("\n", "");
                    if (txt != Symbol.Name)
                    {
                        ManagerSymbol s = SymbolsManager.FirstOrDefault(x => x.Name == txt);
                        SymbolsManager.RemoveSymbol(s);
                        await WaitWhenSymbolUnSubscribe(s);
                        _customIndicatorsManager.RemoveIndicators(txt);
                        _TSIndicatorsManager.RemoveIndicators(txt);
                        _chartUiHelper.DictionaryValueX.Remove(txt);
                        _chartUiHelper.DictionaryValueY.Remove(txt);
                        _chartUiHelper.DictionaryDotSize.Remove(txt);
                        _chartUiHelper.DictionaryDateTime.Remove(txt);
                        foreach (var linkId in _chartUiHelper.DictionarySpiderChart.Keys)
                            _chartUiHelper.DictionarySpiderChart[linkId].Remove(txt);
                    }
                }
                List<Task> tasks = new List<Task>();
                var itemsToSync = _changedRadCheckedListDataItemList.Where(x => x.Checked).ToList();
                foreach (RadCheckedListDataItem item in itemsToSync)
                {
                    string text = item.Text.Replace("\n", "");
                    tasks.Add(AddParalelSymbol(new ManagerSymbol(text), 0));
                    _symbolsToAdd.Add(text);
                }
                await Task.WhenAll(tasks);
            }

            var template = (TemplateIndicators)cmbTemplate.SelectedItem.Value;

            // A full rebuild clears both indicator managers and the helper's value dictionaries
            // (not DictionaryDateTime), so indicators are rebuilt for every queued symbol.
            if (changedColorScheme)
            {
                _customIndicatorsManager.Clear();
                _TSIndicatorsManager.Clear();
                _chartUiHelper.DictionaryValueX.Clear();
                _chartUiHelper.DictionaryValueY.Clear();
                _chartUiHelper.DictionaryDotSize.Clear();
                _chartUiHelper.DictionarySpiderChart.Clear();
            }

            var customIndicators = frmMain.GInstance.GetCustomIndicators();

            foreach (var symbol in _symbolsToAdd)
            {
                if (Chart2D3D == Chart2D3D.SpiderChart)
                {
                    // For the spider chart every template row becomes one indicator on the X
                    // parameter for the symbol; the axis steps below are skipped.
                    foreach (var row in template.Rows)
                    {
                        if (row.CustomIndicator != null)
                        {
                            await _customIndicatorsManager.Add(customIndicators.FirstOrDefault(x => x.Name == row.CustomIndicator.Name).DeepCopy(), Parameter3D.X, symbol);
                        }
                        else
                        {
                            row.BuiltInIndicator.Symbol = symbol;
                            _TSIndicatorsManager.AddIndicator(row.BuiltInIndicator.DeepCopy(), Parameter3D.X, symbol);
                        }
                    }
                    continue;
                }
                if (template.CustomIndicatorX != null)
                {
                    await _customIndicatorsManager.Add(customIndicators.FirstOrDefault(x => x.Name == template.CustomIndicatorX.Name).DeepCopy(), Parameter3D.X, symbol);
                    lightningChart1.ViewXY.XAxes[0].Title.Text = template.CustomIndicatorX.Name;
                    lightningChart1.View3D.XAxisPrimary3D.Title.Text = template.CustomIndicatorX.Name;
                }
                else
                {
                    template.BuiltInIndicatorX.Symbol = symbol;
                    _TSIndicatorsManager.AddIndicator(template.BuiltInIndicatorX.DeepCopy(), Parameter3D.X, symbol);
                    lightningChart1.ViewXY.XAxes[0].Title.Text = WriteLabel(template.BuiltInIndicatorX);
                    lightningChart1.View3D.XAxisPrimary3D.Title.Text = WriteLabel(template.BuiltInIndicatorX);
                }
                if (template.CustomIndicatorY != null)
                {
                    await _customIndicatorsManager.Add(customIndicators.FirstOrDefault(x => x.Name == template.CustomIndicatorY.Name).DeepCopy(), Parameter3D.Y, symbol);
                    lightningChart1.ViewXY.YAxes[0].Title.Text = template.CustomIndicatorY.Name;
                    lightningChart1.View3D.YAxisPrimary3D.Title.Text = template.CustomIndicatorY.Name;
                }
                else
                {
                    template.BuiltInIndicatorY.Symbol = symbol;
                    _TSIndicatorsManager.AddIndicator(template.BuiltInIndicatorY.DeepCopy(), Parameter3D.Y, symbol);
                    lightningChart1.ViewXY.YAxes[0].Title.Text = WriteLabel(template.BuiltInIndicatorY);
                    lightningChart1.View3D.YAxisPrimary3D.Title.Text = WriteLabel(template.BuiltInIndicatorY);
                }
                if (template.CustomIndicatorDotSize != null)
                {
                    await _customIndicatorsManager.Add(customIndicators.FirstOrDefault(x => x.Name == template.CustomIndicatorDotSize.Name).DeepCopy(), Parameter3D.DotSize, symbol);
                }
                else
                {
                    template.BuiltInIndicatorDotSize.Symbol = symbol;
                    _TSIndicatorsManager.AddIndicator(template.BuiltInIndicatorDotSize.DeepCopy(), Parameter3D.DotSize, symbol);
                }

                if (template.CustomIndicatorZ != null || template.BuiltInIndicatorZ != null)
                {
                    if (template.CustomIndicatorZ != null)
                    {
                        await _customIndicatorsManager.Add(customIndicators.FirstOrDefault(x => x.Name == template.CustomIndicatorZ.Name).DeepCopy(), Parameter3D.Z, symbol);
                        lightningChart1.View3D.ZAxisPrimary3D.Title.Text = template.CustomIndicatorZ.Name;
                    }
                    else
                    {
                        template.BuiltInIndicatorZ.Symbol = symbol;
                        _TSIndicatorsManager.AddIndicator(template.BuiltInIndicatorZ.DeepCopy(), Parameter3D.Z, symbol);
                        lightningChart1.View3D.ZAxisPrimary3D.Title.Text = WriteLabel(template.BuiltInIndicatorZ);
                    }
                }
            }

            // A scheme-only change keeps the current date range.
            if (!isColorScheme)
            {
                _chartUiHelper.DefaultMinMaxDateMulti(_lightningChartCursor.Parent != null, Symbol.Name);
            }
            if (Chart2D3D == Chart2D3D.Multi2D)
                _chartUiHelper.AddMultiData2D();
            else if (Chart2D3D == Chart2D3D.Multi3D)
                _chartUiHelper.AddMultiData3D();
            else if (Chart2D3D == Chart2D3D.SpiderChart)
                _chartUiHelper.AddSpiderChart(isChangeTemplate || isColorScheme || isMultiSymbols);

            SetToDefaultMulti();
            _changedRadCheckedListDataItemList.Clear();

            _snapsotTimer.Start();
        }

        /// <summary>
        /// Loads the main symbol's history; an error is only shown, and the caller carries on.
        /// </summary>
        private async Task StartMaInSymbol()
        {
            string s = await InitRTChartAsync();
            if (s != String.Empty)
            {
                RadMessageBox.Show(s, "Error merssage", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Empties both symbol queues and clears IsGettingData; called at the end of every multi
        /// pass and on its early exits.
        /// </summary>
        private void SetToDefaultMulti()
        {
            _symbolsToDelete.Clear();
            _symbolsToAdd.Clear();
            IsGettingData = false;
        }

        /// <summary>
        /// Passes the scheme to the helper. The single modes rebuild only while no freeform XY or
        /// 3D point series exists yet; the multi modes always run the scheme path.
        /// </summary>
        private void cmbColorScheme_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (cmbColorScheme.SelectedIndex == -1)
                return;
            _chartUiHelper.ColorScheme = cmbColorScheme.SelectedItem.Value as ColorScheme;
            if (Chart2D3D == Chart2D3D.Single2D || Chart2D3D == Chart2D3D.Single3D)
            {
                if (lightningChart1.ViewXY.FreeformPointLineSeries.Count == 0 && lightningChart1.View3D.PointLineSeries3D.Count == 0)
                    StartOrUpdateWorkDialog(false, false, true);
            }
            else
                StartOrUpdateWorkDialogMulti(false, false, true);
            if (_isFree)
                UpdateValue?.Invoke(Id, ColorSchemeLinkColor, LightningChartSingleSymbolEnum.ColorScheme, Chart2D3D);
            _isFree = true;
        }

        private void cmbTemplate_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (Chart2D3D == Chart2D3D.Single2D || Chart2D3D == Chart2D3D.Single3D)
                StartOrUpdateWorkDialog(isChangeTemplate: true);
            else
                StartOrUpdateWorkDialogMulti(false, true, false);
            if (_isFree)
                UpdateValue?.Invoke(Id, TemplateLinkColor, LightningChartSingleSymbolEnum.Template, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// Maps the label to a common time frame. "Custom" asks the user for one, and a cancelled
        /// dialog returns null and changes nothing. A label that is neither falls through and uses
        /// the _timeFrame set before it was selected.
        /// </summary>
        private void cmbInterval_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (cmbInterval.SelectedIndex == -1)
                return;
            if (!TimeFramesExtensions.CommonTimeFrames.TryGetValue(cmbInterval.SelectedItem.Text, out var timeFrame))
            {
                if (cmbInterval.SelectedItem.Text == "Custom")
                {
                    timeFrame = new frmChangeChartPeriodicity().GetChartPeriodicity();
                    if (timeFrame == null)
                        return;
                    _timeFrame = timeFrame;
                    // Label for the chosen custom frame, built like the constructor's label but
                    // replacing only "ly" with "s" for periodicities above 2.
                    string s = _timeFrame.Interval == 1 && (int)_timeFrame.Periodicity > 2 ? _timeFrame.Periodicity.ToString() : (int)_timeFrame.Periodicity > 2 ? _timeFrame.Interval.ToString() + " " + _timeFrame.Periodicity.ToString().Replace("ly", "s") : _timeFrame.Interval.ToString() + " " + _timeFrame.Periodicity.ToString().Replace("ly", "");
                    // The previous custom label, if any, sits after "Custom" and is removed before
                    // another is added.
                    if (cmbInterval.Items.Last.Text != "Custom")
                        cmbInterval.Items.Remove(cmbInterval.Items.Last);
                    int i = cmbInterval.Items.IndexOf(s);
                    if (i > -1)
                    {
                        // Selecting an existing label, or the new one below, re-enters this
                        // handler, and that nested call applies the time frame and broadcasts; the
                        // outer call returns.
                        cmbInterval.SelectedIndex = i;
                        return;
                    }
                    RadListDataItem r = new RadListDataItem(s);
                    cmbInterval.Items.Add(r);
                    cmbInterval.SelectedItem = r;
                    return;
                }
            }
            else
            {
                _timeFrame = timeFrame;
                // Choosing a common frame also removes a leftover custom label.
                if (cmbInterval.Items.Last.Text != "Custom")
                    cmbInterval.Items.Remove(cmbInterval.Items.Last);
            }
            Periodicity = _timeFrame.Periodicity;
            BarInterval = _timeFrame.Interval;
            if (Chart2D3D == Chart2D3D.Single2D || Chart2D3D == Chart2D3D.Single3D)
                StartOrUpdateWorkDialog(isChangePeriodicity: true);
            else
                StartOrUpdateWorkDialogMulti(isChangePeriodicity: true);
            if (_isFree)
                UpdateValue?.Invoke(Id, IntervalLinkColor, LightningChartSingleSymbolEnum.Interval, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// Index 0 (points) sets ShowPoints to true and index 1 (lines) to false through
        /// Convert.ToBoolean; the spider chart changes no helper setting here.
        /// </summary>
        private void cmbScatterPlot_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (_chartUiHelper != null)
            {
                if (Chart2D3D == Chart2D3D.Single2D || Chart2D3D == Chart2D3D.Multi2D)
                    _chartUiHelper.ShowPoints2D = !Convert.ToBoolean(cmbScatterPlot.SelectedIndex);
                else if (Chart2D3D == Chart2D3D.Single3D || Chart2D3D == Chart2D3D.Multi3D)
                    _chartUiHelper.ShowPoints3D = !Convert.ToBoolean(cmbScatterPlot.SelectedIndex);
            }
            if (_isFree)
                UpdateValue?.Invoke(Id, ScatterPloteLinkColor, LightningChartSingleSymbolEnum.ScatterPlote, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// The dialog may edit the template file, so the combo is reloaded afterwards, which also
        /// clears its selection.
        /// </summary>
        private void lblViewTemplates_Click(object sender, EventArgs e)
        {
            using (TemplatesIndicatorsDialog dlg = new TemplatesIndicatorsDialog(this._TSIndicatorsManager))
            {
                dlg.ShowDialog();
            }
            GetTemplateIndicators();
        }

        /// <summary>
        /// Same reload for the color schemes after their dialog closes.
        /// </summary>
        private void lblViewScheme_Click(object sender, EventArgs e)
        {
            using (TemplatesColorDialog dlg = new TemplatesColorDialog())
            {
                dlg.ShowDialog();
            }
            GetColorSchemes();
        }

        /// <summary>
        /// Exceptions are logged and the method then returns null.
        /// </summary>
        public PortfoliosDirectory LoadCustomPortfolios()
        {
            string p = CustomPortfoliosDirectoryPath;
            PortfoliosDirectory list = null;
            try
            {
                list = GetPortfoliosDirectory(p);
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
            return list;
        }

        /// <summary>
        /// Builds the directory tree for the portfolio root. A directory without subdirectories
        /// reads its XML portfolios. Since every call from the else branch passes right as true,
        /// the descent follows one subdirectory per level: the first whose full path contains
        /// SelectedFeedKey.
        /// </summary>
        private PortfoliosDirectory GetPortfoliosDirectory(string path, int i = 0, bool right = false)
        {
            PortfoliosDirectory d = new PortfoliosDirectory();

            try
            {
                var di = new DirectoryInfo(path);
                d.Name = di.Name;
                string[] directoers = Directory.GetDirectories(path);
                if (directoers.Length != 0)
                {
                    d.ChildDirectories = new List<PortfoliosDirectory>();
                    if (i > 0 && !right)
                    {
                        foreach (string directory in directoers)
                        {
                            d.ChildDirectories.Add(GetPortfoliosDirectory(directory, ++i));
                        }
                    }
                    else
                    {
                        // When no subdirectory matches, the nested call gets a null path, fails
                        // inside its own try and returns an empty entry.
                        d.ChildDirectories.Add(GetPortfoliosDirectory(directoers.FirstOrDefault(x => x.Contains(SelectedFeedKey)), ++i, true));
                    }
                }
                else
                {
                    d.Portfolios = GetPortfoliosFromDirectory(path);
                }

                return d;
            }
            catch
            {
            }
            return d;
        }

        /// <summary>
        /// Also appends every symbol name of each portfolio to _symbols, duplicates included. An
        /// unreadable file is logged and skipped, and the other files are still read.
        /// </summary>
        private List<Portfolio> GetPortfoliosFromDirectory(string path)
        {
            var l = new List<Portfolio>();
            TextReader reader = null;
            XmlSerializer xs = new XmlSerializer(typeof(Portfolio));
            try
            {
                string xmlPath = path;
                if (Directory.Exists(xmlPath))
                {
                    string[] files = Directory.GetFiles(xmlPath, "*.xml");
                    if (files.Length != 0)
                    {
                        foreach (string p in files)
                        {
                            try
                            {
                                reader = new StreamReader(p);
                                var x = (Portfolio)xs.Deserialize(reader);
                                reader.Close();
                                reader = null;
                                l.Add(x);

                                // Every symbol of every category is appended, so the XML list can
                                // show a name once per portfolio that holds it.
                                foreach (var s in x.Categories.SelectMany(y => y.Symbols))
                                    _symbols.Add(s.Name);
                            }
                            catch (Exception ex)
                            {
                                frmMain.GInstance.WriteOutput(ex);
                            }
                            finally
                            {
                                // Closing in finally keeps a file that fails to deserialise from
                                // staying open while the loop moves on.
                                if (reader != null)
                                    reader.Close();
                                reader = null;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return l;
        }

        /// <summary>
        /// Replaces the database list's checks with the items matched in SymbolsSelect. Each check
        /// change is recorded through ItemCheckedChanged, and the short delay lets those handlers
        /// run first. _isFree is read before LostFocus resets it, and Lock suppresses the
        /// DatabaseList event so only DatabaseListSync is broadcast.
        /// </summary>
        public async void btnDatabaseSync_Click(object sender, EventArgs e)
        {
            if (SymbolsSelect.Count == 0)
            {
                RadMessageBox.Show("Sync List is empty", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            var listCheck = cmbDatabaseList.CheckedItems.ToList();
            foreach (RadCheckedListDataItem item in listCheck)
            {
                item.Checked = false;
            }

            foreach (var item in cmbDatabaseList.Items.Intersect(SymbolsSelect, new ProductComparer()))
            {
                (item as RadCheckedListDataItem).Checked = true;
            }
            await Task.Delay(100);
            bool temp = _isFree;
            Lock = true;
            IsGettingData = true;
            CmbDatabaseList_LostFocus(null, null);
            Lock = false;
            if (temp)
                UpdateValue?.Invoke(Id, DatabaseListLinkColor, LightningChartSingleSymbolEnum.DatabaseListSync, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// Same as the database sync for the portfolio list, broadcasting XMLListSync.
        /// </summary>
        public async void btnXMLSync_Click(object sender, EventArgs e)
        {
            if (XMLSymbolsSelect.Count == 0)
            {
                RadMessageBox.Show("Sync List is empty", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            var listCheck = cmbXMLList.CheckedItems.ToList();
            foreach (RadCheckedListDataItem item in listCheck)
            {
                item.Checked = false;
            }

            foreach (var item in cmbXMLList.Items.Intersect(XMLSymbolsSelect, new ProductComparer()))
            {
                (item as RadCheckedListDataItem).Checked = true;
            }
            await Task.Delay(100);
            Lock = true;
            bool temp = _isFree;
            CmbXMLList_LostFocus(null, null);
            Lock = false;
            if (temp)
                UpdateValue?.Invoke(Id, XMLListLinkColor, LightningChartSingleSymbolEnum.XMLListSync, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// Mirrors a linked chart's sync: applies CheckLists and UncheckLists to one list and runs
        /// its LostFocus path; with both lists empty nothing happens.
        /// </summary>
        public void ChangeDatabaseSyncOrXMLSync(bool isDatabaseSync)
        {
            if (CheckLists.Count == 0 && UncheckLists.Count == 0)
                return;
            if (isDatabaseSync)
            {
                changeDDLSync(cmbDatabaseList);
                CmbDatabaseList_LostFocus(null, null);
            }
            else
            {
                changeDDLSync(cmbXMLList);
                CmbXMLList_LostFocus(null, null);
            }

        }

        /// <summary>
        /// Unchecks the listed texts that are checked, then checks the listed texts found in the
        /// items; texts with no matching item are skipped.
        /// </summary>
        private void changeDDLSync(RadCheckedDropDownList ddl)
        {
            foreach (var text in UncheckLists)
            {
                var r = ddl.CheckedItems.FirstOrDefault(x => x.Text == text);
                if (r != null)
                    r.Checked = false;
            }
            var temp = ChangedRadCheckedListDataItemList.Where(x => x.Checked).Select(x => x.Text).ToList();
            var list = new List<RadCheckedListDataItem>();
            foreach (var text in CheckLists)
            {
                list.Add(ddl.Items.FirstOrDefault(x => x.Text == text) as RadCheckedListDataItem);
            }
            list.RemoveAll(x => x == null);
            foreach (var e in list)
                e.Checked = true;
        }

        /// <summary>
        /// Joins the parameter values with ", " after the name; an indicator "RSI" with values 14
        /// and 9 gives "RSI (14, 9)", no parameters give "RSI ()", and a null value leaves an empty
        /// slot between commas.
        /// </summary>
        private string WriteLabel(TSIndicator indicator)
        {
            string Params = "";
            foreach (IndicatorParameters ip in indicator.Parameters)
            {
                Params += ", " + ip.Value?.ToString();
            }
            if (Params.Length >= 2)
                Params = Params.Substring(2);
            return indicator.Name + " (" + Params + ")";
        }

        /// <summary>
        /// Resets the date range to the default for the main symbol, passing whether the cursor
        /// chart is shown, and redraws for the current mode; without a main symbol it does nothing.
        /// </summary>
        public void DefaultMinMaxMult()
        {
            if (Symbol == null)
                return;
            _chartUiHelper.DefaultMinMaxDateMulti(_lightningChartCursor.Parent != null, Symbol.Name);

            if (Chart2D3D == Chart2D3D.Single2D)
                _chartUiHelper.AddData2D();
            else if (Chart2D3D == Chart2D3D.Single3D)
                _chartUiHelper.AddData3D();
            else if (Chart2D3D == Chart2D3D.Multi2D)
                _chartUiHelper.AddMultiData2D();
            else
                _chartUiHelper.AddMultiData3D();

        }

        /// <summary>
        /// Swaps the cursor chart out and the zoom bar in, with a 100-pixel row. A saved range is
        /// restored through the date setters.
        /// </summary>
        public void ZoombarCommand_Click(object sender, EventArgs e)
        {
            _lightningChartCursor.BeginUpdate();
            _lightningChartCursor.Parent = null;
            _lightningChartCursor.EndUpdate();
            _zoomBar.BeginUpdate();
            _zoomBar.Parent = panelZoomBar;
            _zoomBar.EndUpdate();
            tlpPanel.RowStyles[4].Height = 100;
            IsDefaultDateTime = !_isZoomed;
            // _zoomBar_LostFocus sets _isZoomed whenever it applies a range, so the previous value
            // is kept and restored to decide whether the default range must be redrawn.
            var isZoomed = _isZoomed;
            if (_minDateSave != DateTime.MinValue)
            {
                MinimumDate = _minDateSave;
                MaximumDate = _maxDateSave;
            }
            _chartUiHelper.ShowingOnlyLastData = false;
            mnuShowOnlyLastData.Text = "Enable / DISABLE All Time Stamps";
            _zoomBar_LostFocus(null, null);
            _isZoomed = isZoomed;
            if (!_isZoomed)
                DefaultMinMaxMult();
            if (_isFree && !Lock)
                UpdateValue?.Invoke(Id, ZoomBarLinkColor, LightningChartSingleSymbolEnum.ChangeToZoombar, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// Saves the current zoom range, swaps the zoom bar out and the cursor chart in with a
        /// 200-pixel row, and redraws the default range.
        /// </summary>
        public void CursorCommand_Click(object sender, EventArgs e)
        {
            _minDateSave = MinimumDate;
            _maxDateSave = MaximumDate;
            _zoomBar.BeginUpdate();
            _zoomBar.Parent = null;
            _zoomBar.EndUpdate();
            _lightningChartCursor.BeginUpdate();
            _lightningChartCursor.Parent = panelZoomBar;
            _lightningChartCursor.EndUpdate();
            tlpPanel.RowStyles[4].Height = 200;
            DefaultMinMaxMult();
            if (_isFree && !Lock)
                UpdateValue?.Invoke(Id, ZoomBarLinkColor, LightningChartSingleSymbolEnum.ChangeToCursor, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// Attaches or detaches the MouseMove handler in step with the flag, so the cursor chart
        /// holds at most one subscription.
        /// </summary>
        public void ChangeCursorCommand_Click(object sender, EventArgs e)
        {
            _activate = !_activate;
            _chartUiHelper.ChangeCursor(_activate);
            if (_activate)
                _lightningChartCursor.MouseMove += _lightningChartZoomBar_MouseMove;
            else
                _lightningChartCursor.MouseMove -= _lightningChartZoomBar_MouseMove;
            if (_isFree)
                UpdateValue?.Invoke(Id, ZoomBarLinkColor, LightningChartSingleSymbolEnum.MovingCursor, Chart2D3D);
            _isFree = true;
        }

        /// <summary>
        /// Right-click menu of the zoom bar and cursor charts: the cursor toggle, plus the switch
        /// back to the zoom bar outside the spider chart; a left click closes the menu.
        /// </summary>
        private void _lightningChartZoomBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                contextMenu.DropDown.ClosePopup(RadPopupCloseReason.CloseCalled);
                return;
            }

            var location = new Point(
                Cursor.Position.X + Left,
                Cursor.Position.Y + Top
                );
            contextMenu.Items.Clear();
            if (Chart2D3D == Chart2D3D.SpiderChart)
                contextMenu.Items.AddRange(new RadItem[] { ChangeCursorCommand });
            else
                contextMenu.Items.AddRange(new RadItem[] { ChangeCursorCommand, ZoombarCommand });
            contextMenu.Show(location);
        }

        /// <summary>
        /// Right-click menu of the zoom bar itself: remove the range filter or switch to the cursor
        /// chart.
        /// </summary>
        private void _zoomBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                contextMenu.DropDown.ClosePopup(RadPopupCloseReason.CloseCalled);
                return;
            }

            var location = new Point(
                Cursor.Position.X + Left,
                Cursor.Position.Y + Top
                );
            contextMenu.Items.Clear();
            contextMenu.Items.AddRange(new RadItem[] { RemoveZoombarFilterCommand, CursorCommand });
            contextMenu.Show(location);
        }

        #region WinForms Generated Code
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        /// <summary>
        /// Row 0 holds the toolbar, row 1 the main chart, row 2 the value grid, row 3 the zoom bar
        /// link color strip and row 4 panelZoomBar; code resizes rows 2 and 4 at run time.
        /// </summary>
        private TableLayoutPanel tlpPanel;
        private Panel panelZoomBar;
        private ctlColorSelector pnlZoomBarLinkColor;
        /// <summary>
        /// Columns hold, from left: symbol, database list, portfolio list, interval, template,
        /// color scheme and plot style, each with a link color selector in the top row.
        /// </summary>
        private TableLayoutPanel tlpButtons;
        private RadDropDownList cmbColorScheme;
        private RadDropDownList cmbTemplate;
        private RadDropDownList cmbInterval;
        private RadDropDownList cmbScatterPlot;
        private ctlColorSelector pnlTemplateLinkColor;
        private ctlColorSelector pnlScatterPloteLinkColor;
        private ctlColorSelector pnlColorSchemeLinkColor;
        private ctlColorSelector pnlIntervalLinkColor;
        private ctlColorSelector pnlSymbolLinkColor;
        private RadTextBox txtSymbol;
        private TableLayoutPanel tlpColorScheme;
        private RadLabel lblViewScheme;
        private RadLabel lblViewTemplates;
        private LightningChart lightningChart1;
        private ctlColorSelector pnlDatabaseListLinkColor;
        private ctlColorSelector pnlXmlListLinkColor;
        private RadButton btnDatabaseSync;
        private RadCheckedDropDownList cmbDatabaseList;
        private RadCheckedDropDownList cmbXMLList;
        private RadLabel lblSymbolName;
        private RadContextMenu contextMenu;
        private RadMenuItem ZoombarCommand;
        private RadMenuItem CursorCommand;
        private RadContextMenu ctxSnapshotMenu;
        private RadMenuItem mnuSnapshotUpdating;
        private RadMenuItem ChangeCursorCommand;
        private RadButton btnXMLSync;
        private RadMenuItem mnuShowOnlyMainSymbol;
        private RadMenuItem mnuShowOnlyLastData;
        private RadMenuItem RemoveZoombarFilterCommand;
        private RadGridView grdInstruments;
        private RadMenuItem mnuShowTableWithValues;
        private RadMenuItem mnuPopoutChart;
        private RadMenuItem mnuChangeStack;
        private RadMenuItem mnuPopoutFullChart;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            RadListDataItem radListDataItem1 = new RadListDataItem();
            RadListDataItem radListDataItem2 = new RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlLightningChartSingleSymbol1));
            visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            tlpPanel = new TableLayoutPanel();
            grdInstruments = new RadGridView();
            tlpButtons = new TableLayoutPanel();
            pnlSymbolLinkColor = new ctlColorSelector();
            txtSymbol = new RadTextBox();
            lblSymbolName = new RadLabel();
            cmbScatterPlot = new Telerik.WinControls.UI.RadDropDownList();
            pnlScatterPloteLinkColor = new ctlColorSelector();
            cmbColorScheme = new RadDropDownList();
            pnlColorSchemeLinkColor = new ctlColorSelector();
            cmbTemplate = new RadDropDownList();
            pnlIntervalLinkColor = new ctlColorSelector();
            tlpColorScheme = new TableLayoutPanel();
            lblViewScheme = new RadLabel();
            lblViewTemplates = new RadLabel();
            cmbInterval = new RadDropDownList();
            pnlTemplateLinkColor = new ctlColorSelector();
            pnlDatabaseListLinkColor = new ctlColorSelector();
            pnlXmlListLinkColor = new ctlColorSelector();
            btnDatabaseSync = new RadButton();
            cmbDatabaseList = new Telerik.WinControls.UI.RadCheckedDropDownList();
            cmbXMLList = new Telerik.WinControls.UI.RadCheckedDropDownList();
            btnXMLSync = new RadButton();
            lightningChart1 = new LightningChart();
            panelZoomBar = new Panel();
            pnlZoomBarLinkColor = new ctlColorSelector();
            contextMenu = new RadContextMenu(components);
            ZoombarCommand = new RadMenuItem();
            RemoveZoombarFilterCommand = new RadMenuItem();
            CursorCommand = new RadMenuItem();
            ChangeCursorCommand = new RadMenuItem();
            ctxSnapshotMenu = new RadContextMenu(components);
            mnuShowOnlyMainSymbol = new RadMenuItem();
            mnuShowOnlyLastData = new RadMenuItem();
            mnuSnapshotUpdating = new RadMenuItem();
            mnuShowTableWithValues = new RadMenuItem();
            mnuPopoutChart = new RadMenuItem();
            mnuPopoutFullChart = new RadMenuItem();
            mnuChangeStack = new RadMenuItem();
            tlpPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdInstruments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdInstruments.MasterTemplate).BeginInit();
            tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtSymbol).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblSymbolName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbScatterPlot).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbColorScheme).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbTemplate).BeginInit();
            tlpColorScheme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lblViewScheme).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblViewTemplates).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbInterval).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnDatabaseSync).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbDatabaseList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbXMLList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnXMLSync).BeginInit();
            SuspendLayout();
            // 
            // tlpPanel
            // 
            tlpPanel.BackColor = SystemColors.ControlText;
            tlpPanel.ColumnCount = 1;
            tlpPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpPanel.Controls.Add(grdInstruments, 0, 2);
            tlpPanel.Controls.Add(tlpButtons, 0, 0);
            tlpPanel.Controls.Add(lightningChart1, 0, 1);
            tlpPanel.Controls.Add(panelZoomBar, 0, 4);
            tlpPanel.Controls.Add(pnlZoomBarLinkColor, 0, 3);
            tlpPanel.Dock = DockStyle.Fill;
            tlpPanel.Location = new Point(0, 0);
            tlpPanel.Name = "tlpPanel";
            tlpPanel.RowCount = 5;
            tlpPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 75F));
            tlpPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            tlpPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tlpPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            tlpPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlpPanel.Size = new Size(514, 371);
            tlpPanel.TabIndex = 1;
            // 
            // grdInstruments
            // 
            grdInstruments.Dock = DockStyle.Fill;
            grdInstruments.Location = new Point(3, 164);
            // 
            // 
            // 
            grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            grdInstruments.MasterTemplate.AllowColumnChooser = false;
            grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            grdInstruments.MasterTemplate.AllowDeleteRow = false;
            grdInstruments.MasterTemplate.AllowDragToGroup = false;
            grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            grdInstruments.MasterTemplate.EnableGrouping = false;
            grdInstruments.MasterTemplate.EnableSorting = false;
            grdInstruments.MasterTemplate.ShowFilteringRow = false;
            grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            grdInstruments.Name = "grdInstruments";
            grdInstruments.ShowCellErrors = false;
            grdInstruments.ShowGroupPanel = false;
            grdInstruments.ShowGroupPanelScrollbars = false;
            grdInstruments.ShowRowErrors = false;
            grdInstruments.Size = new Size(508, 94);
            grdInstruments.TabIndex = 151;
            grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpButtons
            // 
            tlpButtons.ColumnCount = 7;
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
            tlpButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 14.28571F));
            tlpButtons.Controls.Add(pnlSymbolLinkColor, 0, 0);
            tlpButtons.Controls.Add(txtSymbol, 0, 1);
            tlpButtons.Controls.Add(lblSymbolName, 0, 2);
            tlpButtons.Controls.Add(cmbScatterPlot, 6, 1);
            tlpButtons.Controls.Add(pnlScatterPloteLinkColor, 6, 0);
            tlpButtons.Controls.Add(cmbColorScheme, 5, 1);
            tlpButtons.Controls.Add(pnlColorSchemeLinkColor, 5, 0);
            tlpButtons.Controls.Add(cmbTemplate, 4, 1);
            tlpButtons.Controls.Add(pnlIntervalLinkColor, 4, 0);
            tlpButtons.Controls.Add(tlpColorScheme, 5, 2);
            tlpButtons.Controls.Add(lblViewTemplates, 4, 2);
            tlpButtons.Controls.Add(cmbInterval, 3, 1);
            tlpButtons.Controls.Add(pnlTemplateLinkColor, 3, 0);
            tlpButtons.Controls.Add(pnlDatabaseListLinkColor, 1, 0);
            tlpButtons.Controls.Add(pnlXmlListLinkColor, 2, 0);
            tlpButtons.Controls.Add(btnDatabaseSync, 1, 2);
            tlpButtons.Controls.Add(cmbDatabaseList, 1, 1);
            tlpButtons.Controls.Add(cmbXMLList, 2, 1);
            tlpButtons.Controls.Add(btnXMLSync, 2, 2);
            tlpButtons.Dock = DockStyle.Fill;
            tlpButtons.Location = new Point(3, 3);
            tlpButtons.Name = "tlpButtons";
            tlpButtons.RowCount = 3;
            tlpButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tlpButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpButtons.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tlpButtons.Size = new Size(508, 69);
            tlpButtons.TabIndex = 0;
            // 
            // pnlSymbolLinkColor
            // 
            pnlSymbolLinkColor.BackColor = Color.White;
            pnlSymbolLinkColor.Dock = DockStyle.Fill;
            pnlSymbolLinkColor.Location = new Point(3, 3);
            pnlSymbolLinkColor.Name = "pnlSymbolLinkColor";
            pnlSymbolLinkColor.ShowBasicColors = true;
            pnlSymbolLinkColor.ShowCustomColors = true;
            pnlSymbolLinkColor.ShowProfessionalColors = true;
            pnlSymbolLinkColor.ShowSystemColors = true;
            pnlSymbolLinkColor.ShowWebColors = true;
            pnlSymbolLinkColor.Size = new Size(66, 4);
            pnlSymbolLinkColor.TabIndex = 23;
            pnlSymbolLinkColor.Value = Color.White;
            // 
            // txtSymbol
            // 
            txtSymbol.Dock = DockStyle.Fill;
            txtSymbol.Location = new Point(3, 13);
            txtSymbol.Name = "txtSymbol";
            txtSymbol.NullText = "Symbol";
            txtSymbol.Size = new Size(66, 28);
            txtSymbol.TabIndex = 27;
            txtSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSymbolName
            // 
            lblSymbolName.Dock = DockStyle.Fill;
            lblSymbolName.Location = new Point(3, 47);
            lblSymbolName.Name = "lblSymbolName";
            // 
            // 
            // 
            lblSymbolName.RootElement.FitToSizeMode = Telerik.WinControls.RadFitToSizeMode.FitToParentContent;
            lblSymbolName.Size = new Size(66, 19);
            lblSymbolName.TabIndex = 34;
            lblSymbolName.Text = "Line";
            lblSymbolName.TextImageRelation = TextImageRelation.ImageAboveText;
            lblSymbolName.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbScatterPlot
            // 
            cmbScatterPlot.Dock = DockStyle.Fill;
            radListDataItem1.Text = "Scatter Plot";
            radListDataItem2.Text = "Scatter Line";
            cmbScatterPlot.Items.Add(radListDataItem1);
            cmbScatterPlot.Items.Add(radListDataItem2);
            cmbScatterPlot.Location = new Point(435, 13);
            cmbScatterPlot.Name = "cmbScatterPlot";
            cmbScatterPlot.Size = new Size(70, 28);
            cmbScatterPlot.TabIndex = 28;
            cmbScatterPlot.ThemeName = "VisualStudio2012Dark";
            cmbScatterPlot.SelectedIndexChanged += cmbScatterPlot_SelectedIndexChanged;
            // 
            // pnlScatterPloteLinkColor
            // 
            pnlScatterPloteLinkColor.BackColor = Color.White;
            pnlScatterPloteLinkColor.Dock = DockStyle.Fill;
            pnlScatterPloteLinkColor.Location = new Point(435, 3);
            pnlScatterPloteLinkColor.Name = "pnlScatterPloteLinkColor";
            pnlScatterPloteLinkColor.ShowBasicColors = true;
            pnlScatterPloteLinkColor.ShowCustomColors = true;
            pnlScatterPloteLinkColor.ShowProfessionalColors = true;
            pnlScatterPloteLinkColor.ShowSystemColors = true;
            pnlScatterPloteLinkColor.ShowWebColors = true;
            pnlScatterPloteLinkColor.Size = new Size(70, 4);
            pnlScatterPloteLinkColor.TabIndex = 25;
            pnlScatterPloteLinkColor.Value = Color.White;
            // 
            // cmbColorScheme
            // 
            cmbColorScheme.Dock = DockStyle.Fill;
            cmbColorScheme.Location = new Point(363, 13);
            cmbColorScheme.Name = "cmbColorScheme";
            cmbColorScheme.Size = new Size(66, 28);
            cmbColorScheme.TabIndex = 31;
            cmbColorScheme.ThemeName = "VisualStudio2012Dark";
            cmbColorScheme.SelectedIndexChanged += cmbColorScheme_SelectedIndexChanged;
            // 
            // pnlColorSchemeLinkColor
            // 
            pnlColorSchemeLinkColor.BackColor = Color.White;
            pnlColorSchemeLinkColor.Dock = DockStyle.Fill;
            pnlColorSchemeLinkColor.Location = new Point(363, 3);
            pnlColorSchemeLinkColor.Name = "pnlColorSchemeLinkColor";
            pnlColorSchemeLinkColor.ShowBasicColors = true;
            pnlColorSchemeLinkColor.ShowCustomColors = true;
            pnlColorSchemeLinkColor.ShowProfessionalColors = true;
            pnlColorSchemeLinkColor.ShowSystemColors = true;
            pnlColorSchemeLinkColor.ShowWebColors = true;
            pnlColorSchemeLinkColor.Size = new Size(66, 4);
            pnlColorSchemeLinkColor.TabIndex = 24;
            pnlColorSchemeLinkColor.Value = Color.White;
            // 
            // cmbTemplate
            // 
            cmbTemplate.Dock = DockStyle.Fill;
            cmbTemplate.Location = new Point(291, 13);
            cmbTemplate.Name = "cmbTemplate";
            cmbTemplate.Size = new Size(66, 28);
            cmbTemplate.TabIndex = 30;
            cmbTemplate.ThemeName = "VisualStudio2012Dark";
            cmbTemplate.SelectedIndexChanged += cmbTemplate_SelectedIndexChanged;
            // 
            // pnlIntervalLinkColor
            // 
            pnlIntervalLinkColor.BackColor = Color.White;
            pnlIntervalLinkColor.Dock = DockStyle.Fill;
            pnlIntervalLinkColor.Location = new Point(291, 3);
            pnlIntervalLinkColor.Name = "pnlIntervalLinkColor";
            pnlIntervalLinkColor.ShowBasicColors = true;
            pnlIntervalLinkColor.ShowCustomColors = true;
            pnlIntervalLinkColor.ShowProfessionalColors = true;
            pnlIntervalLinkColor.ShowSystemColors = true;
            pnlIntervalLinkColor.ShowWebColors = true;
            pnlIntervalLinkColor.Size = new Size(66, 4);
            pnlIntervalLinkColor.TabIndex = 22;
            pnlIntervalLinkColor.Value = Color.White;
            // 
            // tlpColorScheme
            // 
            tlpColorScheme.ColumnCount = 2;
            tlpColorScheme.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpColorScheme.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpColorScheme.Controls.Add(lblViewScheme, 0, 0);
            tlpColorScheme.Dock = DockStyle.Fill;
            tlpColorScheme.Location = new Point(363, 47);
            tlpColorScheme.Name = "tlpColorScheme";
            tlpColorScheme.RowCount = 1;
            tlpColorScheme.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpColorScheme.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpColorScheme.Size = new Size(66, 19);
            tlpColorScheme.TabIndex = 33;
            // 
            // lblViewScheme
            // 
            lblViewScheme.Cursor = Cursors.Hand;
            lblViewScheme.Location = new Point(3, 3);
            lblViewScheme.Name = "lblViewScheme";
            lblViewScheme.Size = new Size(27, 13);
            lblViewScheme.TabIndex = 33;
            lblViewScheme.Text = "<html><u>View Scheme</u></html>";
            lblViewScheme.ThemeName = "VisualStudio2012Dark";
            lblViewScheme.Click += lblViewScheme_Click;
            // 
            // lblViewTemplates
            // 
            lblViewTemplates.Cursor = Cursors.Hand;
            lblViewTemplates.Location = new Point(291, 47);
            lblViewTemplates.Name = "lblViewTemplates";
            lblViewTemplates.Size = new Size(66, 17);
            lblViewTemplates.TabIndex = 32;
            lblViewTemplates.Text = "<html><u>View Templates</u></html>";
            lblViewTemplates.ThemeName = "VisualStudio2012Dark";
            lblViewTemplates.Click += lblViewTemplates_Click;
            // 
            // cmbInterval
            // 
            cmbInterval.Dock = DockStyle.Fill;
            cmbInterval.Location = new Point(219, 13);
            cmbInterval.Name = "cmbInterval";
            cmbInterval.Size = new Size(66, 28);
            cmbInterval.TabIndex = 29;
            cmbInterval.ThemeName = "VisualStudio2012Dark";
            cmbInterval.SelectedIndexChanged += cmbInterval_SelectedIndexChanged;
            // 
            // pnlTemplateLinkColor
            // 
            pnlTemplateLinkColor.BackColor = Color.White;
            pnlTemplateLinkColor.Dock = DockStyle.Fill;
            pnlTemplateLinkColor.Location = new Point(219, 3);
            pnlTemplateLinkColor.Name = "pnlTemplateLinkColor";
            pnlTemplateLinkColor.ShowBasicColors = true;
            pnlTemplateLinkColor.ShowCustomColors = true;
            pnlTemplateLinkColor.ShowProfessionalColors = true;
            pnlTemplateLinkColor.ShowSystemColors = true;
            pnlTemplateLinkColor.ShowWebColors = true;
            pnlTemplateLinkColor.Size = new Size(66, 4);
            pnlTemplateLinkColor.TabIndex = 26;
            pnlTemplateLinkColor.Value = Color.White;
            // 
            // pnlDatabaseListLinkColor
            // 
            pnlDatabaseListLinkColor.BackColor = Color.White;
            pnlDatabaseListLinkColor.Dock = DockStyle.Fill;
            pnlDatabaseListLinkColor.Location = new Point(75, 3);
            pnlDatabaseListLinkColor.Name = "pnlDatabaseListLinkColor";
            pnlDatabaseListLinkColor.ShowBasicColors = true;
            pnlDatabaseListLinkColor.ShowCustomColors = true;
            pnlDatabaseListLinkColor.ShowProfessionalColors = true;
            pnlDatabaseListLinkColor.ShowSystemColors = true;
            pnlDatabaseListLinkColor.ShowWebColors = true;
            pnlDatabaseListLinkColor.Size = new Size(66, 4);
            pnlDatabaseListLinkColor.TabIndex = 37;
            pnlDatabaseListLinkColor.Value = Color.White;
            // 
            // pnlXmlListLinkColor
            // 
            pnlXmlListLinkColor.BackColor = Color.White;
            pnlXmlListLinkColor.Dock = DockStyle.Fill;
            pnlXmlListLinkColor.Location = new Point(147, 3);
            pnlXmlListLinkColor.Name = "pnlXmlListLinkColor";
            pnlXmlListLinkColor.ShowBasicColors = true;
            pnlXmlListLinkColor.ShowCustomColors = true;
            pnlXmlListLinkColor.ShowProfessionalColors = true;
            pnlXmlListLinkColor.ShowSystemColors = true;
            pnlXmlListLinkColor.ShowWebColors = true;
            pnlXmlListLinkColor.Size = new Size(66, 4);
            pnlXmlListLinkColor.TabIndex = 38;
            pnlXmlListLinkColor.Value = Color.White;
            // 
            // btnDatabaseSync
            // 
            btnDatabaseSync.Dock = DockStyle.Fill;
            btnDatabaseSync.Location = new Point(75, 47);
            btnDatabaseSync.Name = "btnDatabaseSync";
            btnDatabaseSync.Size = new Size(66, 19);
            btnDatabaseSync.TabIndex = 39;
            btnDatabaseSync.Text = "Sync";
            btnDatabaseSync.ThemeName = "VisualStudio2012Dark";
            btnDatabaseSync.Click += btnDatabaseSync_Click;
            // 
            // cmbDatabaseList
            // 
            cmbDatabaseList.Dock = DockStyle.Fill;
            cmbDatabaseList.Location = new Point(75, 13);
            cmbDatabaseList.Name = "cmbDatabaseList";
            cmbDatabaseList.Size = new Size(66, 28);
            cmbDatabaseList.TabIndex = 40;
            cmbDatabaseList.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbXMLList
            // 
            cmbXMLList.Dock = DockStyle.Fill;
            cmbXMLList.Location = new Point(147, 13);
            cmbXMLList.Name = "cmbXMLList";
            cmbXMLList.Size = new Size(66, 28);
            cmbXMLList.TabIndex = 41;
            cmbXMLList.ThemeName = "VisualStudio2012Dark";
            // 
            // btnXMLSync
            // 
            btnXMLSync.Dock = DockStyle.Fill;
            btnXMLSync.Location = new Point(147, 47);
            btnXMLSync.Name = "btnXMLSync";
            btnXMLSync.Size = new Size(66, 19);
            btnXMLSync.TabIndex = 42;
            btnXMLSync.Text = "Sync";
            btnXMLSync.ThemeName = "VisualStudio2012Dark";
            btnXMLSync.Click += btnXMLSync_Click;
            // 
            // lightningChart1
            // 
            lightningChart1.ActiveView = LightningChartLib.WinForms.Charting.ActiveView.XY;
            lightningChart1.Background = (LightningChartLib.WinForms.Charting.Fill)resources.GetObject("lightningChart1.Background");
            lightningChart1.ChartManager = null;
            lightningChart1.ColorTheme = LightningChartLib.WinForms.Charting.ColorTheme.Light;
            lightningChart1.CustomDynamicTheme = (LightningChartLib.WinForms.Charting.ThemeBasics)resources.GetObject("lightningChart1.CustomDynamicTheme");
            lightningChart1.Dock = DockStyle.Fill;
            lightningChart1.Location = new Point(3, 78);
            lightningChart1.MinimumSize = new Size(110, 90);
            lightningChart1.Name = "lightningChart1";
            lightningChart1.Options = (LightningChartLib.WinForms.Charting.ChartOptions)resources.GetObject("lightningChart1.Options");
            lightningChart1.OutputStream = null;
            lightningChart1.RenderOptions = (LightningChartLib.WinForms.Charting.Views.RenderOptionsCommon)resources.GetObject("lightningChart1.RenderOptions");
            lightningChart1.Size = new Size(508, 90);
            lightningChart1.TabIndex = 27;
            lightningChart1.Title = (LightningChartLib.WinForms.Charting.Titles.ChartTitle)resources.GetObject("lightningChart1.Title");
            lightningChart1.View3D = (LightningChartLib.WinForms.Charting.Views.View3D.View3D)resources.GetObject("lightningChart1.View3D");
            lightningChart1.ViewPie3D = (LightningChartLib.WinForms.Charting.Views.ViewPie3D.ViewPie3D)resources.GetObject("lightningChart1.ViewPie3D");
            lightningChart1.ViewPolar = (LightningChartLib.WinForms.Charting.Views.ViewPolar.ViewPolar)resources.GetObject("lightningChart1.ViewPolar");
            lightningChart1.ViewSmith = (LightningChartLib.WinForms.Charting.Views.ViewSmith.ViewSmith)resources.GetObject("lightningChart1.ViewSmith");
            lightningChart1.ViewXY = (LightningChartLib.WinForms.Charting.Views.ViewXY.ViewXY)resources.GetObject("lightningChart1.ViewXY");
            // 
            // panelZoomBar
            // 
            panelZoomBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelZoomBar.Dock = DockStyle.Fill;
            panelZoomBar.Location = new Point(3, 274);
            panelZoomBar.Name = "panelZoomBar";
            panelZoomBar.Size = new Size(508, 94);
            panelZoomBar.TabIndex = 2;
            // 
            // pnlZoomBarLinkColor
            // 
            pnlZoomBarLinkColor.BackColor = Color.White;
            pnlZoomBarLinkColor.Dock = DockStyle.Top;
            pnlZoomBarLinkColor.Location = new Point(3, 264);
            pnlZoomBarLinkColor.Name = "pnlZoomBarLinkColor";
            pnlZoomBarLinkColor.ShowBasicColors = true;
            pnlZoomBarLinkColor.ShowCustomColors = true;
            pnlZoomBarLinkColor.ShowProfessionalColors = true;
            pnlZoomBarLinkColor.ShowSystemColors = true;
            pnlZoomBarLinkColor.ShowWebColors = true;
            pnlZoomBarLinkColor.Size = new Size(508, 4);
            pnlZoomBarLinkColor.TabIndex = 26;
            pnlZoomBarLinkColor.Value = Color.White;
            // 
            // contextMenu
            // 
            contextMenu.Items.AddRange(new RadItem[] { ZoombarCommand, RemoveZoombarFilterCommand, CursorCommand, ChangeCursorCommand });
            // 
            // ZoombarCommand
            // 
            ZoombarCommand.Name = "ZoombarCommand";
            ZoombarCommand.Text = "Zoombar";
            // 
            // RemoveZoombarFilterCommand
            // 
            RemoveZoombarFilterCommand.Name = "RemoveZoombarFilterCommand";
            RemoveZoombarFilterCommand.Text = "Remove Zoombar Filter";
            // 
            // CursorCommand
            // 
            CursorCommand.Name = "CursorCommand";
            CursorCommand.Text = "Cursor";
            // 
            // ChangeCursorCommand
            // 
            ChangeCursorCommand.Name = "ChangeCursorCommand";
            ChangeCursorCommand.Text = "Activate/disactivate Cursor";
            // 
            // ctxSnapshotMenu
            // 
            ctxSnapshotMenu.Items.AddRange(new RadItem[] { mnuShowOnlyMainSymbol, mnuShowOnlyLastData, mnuSnapshotUpdating, mnuShowTableWithValues, mnuPopoutChart, mnuPopoutFullChart, mnuChangeStack });
            // 
            // mnuShowOnlyMainSymbol
            // 
            mnuShowOnlyMainSymbol.Name = "mnuShowOnlyMainSymbol";
            mnuShowOnlyMainSymbol.Text = "Enable / DISABLE Show Only Main Symbol";
            // 
            // mnuShowOnlyLastData
            // 
            mnuShowOnlyLastData.AccessibleRole = AccessibleRole.Text;
            mnuShowOnlyLastData.Name = "mnuShowOnlyLastData";
            mnuShowOnlyLastData.Text = "ENABLE / Disable All Time Stamps";
            // 
            // mnuSnapshotUpdating
            // 
            mnuSnapshotUpdating.Name = "mnuSnapshotUpdating";
            mnuSnapshotUpdating.Text = "Snapshot Updating";
            mnuSnapshotUpdating.UseCompatibleTextRendering = false;
            // 
            // mnuShowTableWithValues
            // 
            mnuShowTableWithValues.Name = "mnuShowTableWithValues";
            mnuShowTableWithValues.Text = "Show / Hide Table With Values";
            // 
            // mnuPopoutChart
            // 
            mnuPopoutChart.Name = "mnuPopoutChart";
            mnuPopoutChart.Text = "Pop Up Chart";
            // 
            // mnuPopoutFullChart
            // 
            mnuPopoutFullChart.Name = "mnuPopoutFullChart";
            mnuPopoutFullChart.Text = "Pop Up Full Chart";
            // 
            // mnuChangeStack
            // 
            mnuChangeStack.Name = "mnuChangeStack";
            mnuChangeStack.Text = "horizontal vs vertical stack";
            // 
            // ctlLightningChartSingleSymbol1
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpPanel);
            Name = "ctlLightningChartSingleSymbol1";
            Size = new Size(514, 371);
            tlpPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdInstruments.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdInstruments).EndInit();
            tlpButtons.ResumeLayout(false);
            tlpButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtSymbol).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblSymbolName).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbScatterPlot).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbColorScheme).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbTemplate).EndInit();
            tlpColorScheme.ResumeLayout(false);
            tlpColorScheme.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lblViewScheme).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblViewTemplates).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbInterval).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnDatabaseSync).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbDatabaseList).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbXMLList).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnXMLSync).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Subscribes or unsubscribes only the main symbol, together with the NewQuote handler. It
        /// does nothing while live updates are off, no main symbol exists or no data manager is
        /// set, so calls must stay paired to avoid attaching the handler twice.
        /// </summary>
        private void SubscribeForSymbol(bool unSubscribe = false)
        {
            if (RealTimeUpdates && Symbol != null && _dataManager != null)
            {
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
                    _dataManager.UnSubscribe(SelectedFeedKey, new ManagerSymbol[] { Symbol });
                    return;
                }
                _dataManager.NewQuote += OnNewQuote;
                _dataManager.Subscribe(SelectedFeedKey, new[] { Symbol });
            }
        }

        /// <summary>
        /// Runs on the feed's thread. Quotes for other feeds, history, zero prices, unknown symbols
        /// or a closing control are dropped; accepted quotes are cached first.
        /// </summary>
        private void OnNewQuote(string feedKey, WrappedQuote e)
        {
            if (e == null || e.IsHistory || SelectedFeedKey != feedKey || !RealTimeUpdates || BarInterval == 0 || e.Last == 0 ||
                IsDisposed || Disposing || IsClosing || !SymbolsManager.Contains(e.Symbol) || lightningChart1 == null)
            {
                return;
            }
            lock (_quoteCache)
            {
                _quoteCache.Add(e);
            }

            // During a bar load, before any records exist, or while hidden or detached, quotes
            // stay cached and no drain is scheduled; a later quote schedules one that drains them
            // all.
            if (LoadingBars || SymbolsManager.LoadingBars || SymbolsManager.RecordsCount == 0 || !Visible || Parent == null)
                return;

            lock (_realtimeLocker)
            {
                if (_processingNewQuote || _chartIsBusy)
                    return;
            }
            // The fixed key means any number of quotes within one skipper tick schedule a single
            // drain. The cache is snapshotted and emptied under its lock, and the batch runs
            // synchronously on the UI thread.
            UpdateSkipper("UpdateChart", (() =>
            {
                WrappedQuote[] quotes;
                lock (_quoteCache)
                {
                    quotes = _quoteCache.ToArray();
                    _quoteCache.Clear();
                }
                if (quotes.Length != 0)
                    Invoke(new MethodInvoker(() => UpdateChart(quotes)));
            }));
        }

        /// <summary>
        /// Applies a batch in arrival order with _processingNewQuote set, so OnNewQuote queues no
        /// further drain meanwhile; errors are logged and the flag is cleared in finally.
        /// </summary>
        private void UpdateChart(WrappedQuote[] quotes)
        {
            try
            {
                if (lightningChart1 == null)
                    return;
                lock (_realtimeLocker)
                {
                    _processingNewQuote = true;
                }
                for (int i = 0; i < quotes.Length; i++)
                {
                    if (lightningChart1 == null)
                        return;
                    WrappedQuote quote = quotes[i];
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
                    int cnt = _quoteCache.Count;
                }
            }
        }

        /// <summary>
        /// Refresh last bar  or add new bar by received quote price.
        /// </summary>
        private void Update(WrappedQuote quote)
        {
            // A null result means the quote changed no bar and nothing is updated.
            QuoteUpdate update = SymbolsManager.ProceedQuote(quote, Periodicity, BarInterval);

            if (update == null)
                return;
            if (update.isMain)
                _timeStamp = quote.Timestamp;

            UpdateIndicators(update);
        }

        /// <summary>
        /// Indicators are updated before the new bar's time is added to the helper's dates and the
        /// chart is redrawn; only the single modes redraw per quote, the multi modes rely on the
        /// snapshot timer.
        /// </summary>
        private void UpdateIndicators(QuoteUpdate update)
        {
            _customIndicatorsManager.Update(update);
            _TSIndicatorsManager.Update(update);
            if (update.isNewBar)
                _chartUiHelper.Dates.Add(update.NewBarTime);
            if (Chart2D3D == Chart2D3D.Single2D)
                _chartUiHelper.UpdateData2D(update.isNewBar);
            else if (Chart2D3D == Chart2D3D.Single3D)
                _chartUiHelper.UpdateData3D(update.isNewBar);
        }
        /// <summary>
        /// Loads main symbol history and returns the feed's error message, or an empty string on
        /// success. Without AllData or TakeStartDate both bounds stay null and BarsCount alone
        /// limits the request; TakeStartDate overrides the start that AllData would set.
        /// </summary>
        public async Task<string> InitRTChartAsync()
        {
            DateTime? start = null,
                end = null;

            if (AllData)
            {
                start = DateTimeExt.UnixStart;
                end = DateTime.Now;
            }

            if (TakeStartDate.HasValue)
            {
                start = TakeStartDate.Value;
                end = DateTime.Now;
            }

            var result = await _dataManager.GetHistoryAsync(SelectedFeedKey, Symbol, Periodicity, BarInterval, BarsCount, start, end);
            if (result.HasError)
                return result.ErrorMessage;

            LoadMoreMainSymbolData(result.Data);
            return string.Empty;
        }

        /// <summary>
        /// Inserts history for the main symbol. With fewer than 3 records everything is inserted;
        /// otherwise only bars older than the first loaded record are kept and every other symbol
        /// is fetched for that same earlier window. The skipper starts afterwards, so live quote
        /// draining begins only after a first load.
        /// </summary>
        private void LoadMoreMainSymbolData(IList<BarData> bars)
        {
            try
            {
                LoadingBars = true;

                var isFirstRequest = (SymbolsManager.RecordsCount < 3);

                if (isFirstRequest)
                    SymbolsManager.InsertSymbolData(SymbolsManager[0].Symbol, bars.ToList(), false);

                if (!isFirstRequest)
                {

                    // The decimal-typed indexer SymbolsManager[0m] gives the first stored record,
                    // whose time marks the left edge of the data already loaded.
                    DateTime from = SymbolsManager[0m].DateTime;
                    bars = bars.Where(x => x.TradeDate < from).ToArray();

                    var mainSymbol = SymbolsManager[0].Symbol;

                    SymbolsManager.InsertSymbolData(mainSymbol, bars.ToList(), false);

                    // If the filter leaves no bars, this index throws and the empty catch ends the
                    // load silently, which also skips InitSkipper.
                    var leftDate = bars[0].TradeDate;

                    for (int i = 1; i < SymbolsManager.Count; i++)
                    {
                        var symbol = SymbolsManager[i];
                        // Each extra symbol is fetched asynchronously with a callback; failures
                        // are reported through _asyncOp, and successful data is trimmed to
                        // [leftDate, from] and inserted on the UI thread via BeginInvoke.
                        _dataManager.GetHistoryAsync(SelectedFeedKey, symbol.Symbol, Periodicity, BarInterval, 0, a =>
                        {
                            if (a.HasError)
                            {
                                _asyncOp.Post(() =>
                                {
                                    _frmMain.ShowStatus("Failed to load more data for " + symbol.Name + " " + a.ErrorMessage);
                                });
                                return;
                            }

                            var act = new Action(() =>
                            {
                                while (a.Data[0].TradeDate < leftDate)
                                    a.Data.RemoveAt(0);

                                while (a.Data[a.Data.Count - 1].TradeDate > from)
                                    a.Data.RemoveAt(a.Data.Count - 1);
                                SymbolsManager.InsertSymbolData(symbol.Symbol, a.Data, false);
                            }
                            );
                            BeginInvoke(act);
                        }, bars[0].TradeDate, from);
                    }
                }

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
        /// Creates and starts the 50 ms skipper only once; later calls do nothing.
        /// </summary>
        private void InitSkipper()
        {
            if (_skipper == null)
            {
                _skipper = new System.Timers.Timer(50);
                _skipper.Elapsed += OnSkipper_Elapsed;
                _skipper.Start();
            }
        }

        /// <summary>
        /// Queues the action under its key, flags that work is pending and starts the timer if it
        /// exists.
        /// </summary>
        private void UpdateSkipper(string key, Action action)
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
        /// Runs on a pool thread. Queued actions are taken and cleared under the lock but run
        /// outside it, so an action may queue new ones; while the handle does not exist yet they
        /// stay queued.
        /// </summary>
        private void OnSkipper_Elapsed(object sender, ElapsedEventArgs e)
        {
            _skipper.Stop();
            if (!IsDisposed && IsHandleCreated)
            {
                List<Action> actions = null;
                lock (_skipLocker)
                {
                    actions = _pendingActions.Values.ToList();
                    _pendingActions.Clear();
                }
                foreach (var action in actions)
                    action();
            }
            // When _skip is set it is cleared and one more tick is scheduled, picking up actions
            // queued meanwhile; a tick that finds it clear leaves the timer stopped until
            // UpdateSkipper starts it again.
            if (_skip)
            {
                _skip = false;
                _skipper.Start();
            }
        }

        /// <summary>
        /// Returns a new list of the studies held in _breakpoints.
        /// </summary>
        public List<SVAStudy> GetSVALines()
        {
            return _breakpoints.Values.ToList();
        }

        /// <summary>
        /// Adds a secondary symbol and loads bars from the main symbol's first record time to its
        /// last record time moved forward by one interval. The control stays disabled while
        /// loading, and null or already present symbols are ignored.
        /// </summary>
        public async Task AddParalelSymbol(ManagerSymbol symbol, int panel)
        {
            if (symbol == null || SymbolsManager.Contains(symbol))
                return;

            try
            {
                Enabled = false;

                SymbolsManager.AddSymbol(symbol);
                int recordCount = SymbolsManager.RecordsCount;
                DateTime mainFirstDate = SymbolsManager[0m].DateTime;
                DateTime mainLastDate = TimeFramesExtensions.AddTimeFrame(SymbolsManager[recordCount - 1m].DateTime, Periodicity, BarInterval);
                var answer = await _dataManager.GetHistoryAsync(SelectedFeedKey, symbol, Periodicity, BarInterval, 0, mainFirstDate, mainLastDate);

                try
                {
                    // Marked as downloaded before the error check, so a failed load counts as
                    // downloaded with InitDataDownloadFailed set.
                    SymbolsManager[symbol].InitDataDownloaded = true;

                    if (answer.HasError)
                    {
                        SymbolsManager[symbol].InitDataDownloadFailed = true;
                        FailedToLoad(symbol.Name, answer.ErrorMessage);
                        return;
                    }

                    _frmMain.ShowStatus(string.Format("Loaded data for {0} - {1} bars", symbol.Name, answer.Data.Count));
                    while (answer.Data[0].TradeDate < mainFirstDate) answer.Data.RemoveAt(0);
                    SymbolsManager.InsertSymbolData(symbol, answer.Data, panel);
                    // Live quotes for this symbol reach OnNewQuote through the handler already
                    // attached for the main symbol, which accepts any symbol the manager contains.
                    if (RealTimeUpdates && _dataManager != null)
                    {
                        _dataManager.Subscribe(SelectedFeedKey, new[] { symbol });
                    }

                }
                catch (Exception ex)
                {
                    _frmMain.WriteOutput(ex);
                }
                finally
                {
                    // Runs also after the early return on a load error, so the control is
                    // re-enabled in every case handled by the inner try.
                    Enabled = true;
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
                Enabled = true;
            }
        }

        private void FailedToLoad(string symbolName, string errorMessage)
        {
            _frmMain.ShowStatus("Failed to load data for " + symbolName + ". " + errorMessage);
        }
        #endregion

        /// <summary>
        /// Studies keyed by breakpoint, read by GetSVALines.
        /// </summary>
        private System.Collections.Generic.Dictionary<M4.Chart.ChartTools.SVAIndicators.Helpers.Breakpoint, M4.Chart.ChartTools.SVAIndicators.SVAStudy> _breakpoints = new Dictionary<Breakpoint, M4.Chart.ChartTools.SVAIndicators.SVAStudy>();
    }
}
