using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using M4.AsyncOperations;
using M4.Chart;
using M4.ChartTools.ChartNameForm;
using M4.Chart.ChartTools.SVAIndicators;
using M4.Chart.ChartTools.SVAIndicators.Helpers;
using M4.Chart.ChartTools.TSIndicators.Forms;
using M4.Trading.Base;
using M4.Trading.Base.Helpers;
using M4.Trading.Controls;
using OfficeOpenXml;
using STOCKCHARTXLib;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// The main chart control: one StockChartX chart with its symbols, indicators, expert
    /// advisors, consensus report and trading panel. Its bars come from the data manager (live
    /// or local data), from a saved chart file, from an Excel sheet or from relative strength
    /// data.
    /// </summary>
    public partial class ctlChart : CustomUi.Components.M4Component, IEAMultiplySymbolsClient
    {
        private const string NoFeed = "No Feed (Local Data)";

        private System.ComponentModel.AsyncOperation _asyncOp;
        private frmMain _frmMain;
        private IDataManager _dataManager;
        private StockChartXHelper _chartUiHelper;
        private bool _volumeVisible = true;
        private bool _localData;
        private bool _hasChanges;
        private bool _logScale;
        private bool disposed;

        private ImagePrimitive _colorLinkImage;
        private Color _linkColor;
        private TradingAndOrderRouting _orderRouting;

        /// <summary>
        /// Properties of the drawn objects, keyed by object key. Saved with the chart.
        /// </summary>
        private readonly Dictionary<string, object> _drawingsProperties = new Dictionary<string, object>();
        private readonly List<SVAStudy> _svaLines = new List<SVAStudy>();
        private Dictionary<string, SVAProperties> _svaTemplate;

        private readonly Dictionary<string, List<ExpertAdvisorAlert>> _expertAdvisors = new Dictionary<string, List<ExpertAdvisorAlert>>();
        private readonly Dictionary<ExpertAdvisorAlert, List<string>> _EAObjects = new Dictionary<ExpertAdvisorAlert, List<string>>();

        public string SelectedFeedKey { get; private set; }
        public ManagerPeriodicity Periodicity { get; private set; } = ManagerPeriodicity.Daily;
        public int BarInterval { get; private set; } = 1;
        public int BarsCount { get; private set; }
        public bool AllData { get; private set; }
        public DateTime? TakeStartDate { get; private set; }
        public PriceField PriceField { get; private set; } = PriceField.Close;

        public ChartSymbolsManager SymbolsManager { get; private set; }
        public ChartManager Manager { get; private set; }

        /// <summary>
        /// Indicators computed outside the chart's own series, e.g. the correlation indicator.
        /// </summary>
        public List<IndependentIndicatorBase> IndependentIndicators { get; } = new List<IndependentIndicatorBase>();

        public RelativeStrengthChartData RelativeStrengthRSData { get; private set; }

        /// <summary>
        /// The Excel file the chart was imported from, or null.
        /// </summary>
        public string XLFilePath { get; private set; }

        /// <summary>
        /// The chart file the chart was loaded from or saved to, or null.
        /// </summary>
        public string ChartFilePath { get; private set; }

        /// <summary>
        /// The title the chart gets when it is put into a window.
        /// </summary>
        public string Title { get; private set; }

        public bool IsClosing { get; private set; }

        /// <summary>
        /// While false, quotes are not drawn.
        /// </summary>
        public bool RealTimeUpdates = true;

        /// <summary>
        /// Number of users of this chart. The main window doesn't close a chart still in use.
        /// </summary>
        public int Subscribers { get; set; }

        public ScaleFormat XAxisScaleFormat { get; private set; } = new ScaleFormat();
        public ScaleFormat YAxisScaleFormat { get; private set; } = new ScaleFormat();

        /// <summary>
        /// Entry 0 is the main symbol. The result is null until a symbol is added.
        /// </summary>
        public ManagerSymbol Symbol
        {
            get
            {
                if (SymbolsManager != null && SymbolsManager.Count > 0)
                {
                    return SymbolsManager[0].Symbol;
                }
                return null;
            }
        }

        public bool IsPopout => Parent is frmPopoutChart;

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

                return Title;
            }
            set
            {
                if (Parent is DockWindow dockWindow)
                {
                    dockWindow.Text = value;
                }

                if (Parent is frmPopoutChart popout)
                {
                    // Set on the original container too, so the name survives when the chart goes
                    // back.
                    popout.Text = popout.TrueParent.Text = value;
                }

                Title = value;
            }
        }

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
                    ChartControl = 0
                };
            }
        }

        public Color LinkColor
        {
            get
            {
                return _linkColor;
            }
            set
            {
                if (_linkColor == value)
                {
                    return;
                }

                _linkColor = value;
                if (_colorLinkImage != null)
                {
                    // A solid 6×18 swatch in the link color is shown beside the menu item.
                    var bitmap = new Bitmap(6, 18);
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(value);
                    }

                    _colorLinkImage.BackColor = value;
                    _colorLinkImage.Image = bitmap;
                }
            }
        }

        /// <summary>
        /// The chart's studies, expert advisors and settings, to put on another chart through
        /// LoadTemplate.
        /// </summary>
        public ChartTemplate ChartTemplate
        {
            get
            {
                return new ChartTemplate { ChartInfo = Manager.GetChartSaveInfo() };
            }
        }

        public bool ConsensusIsVisible
        {
            get
            {
                return this.pnlConsensus.Visible;
            }
        }

        public bool OrderRoutingIsVisible { get { return (_orderRouting != null) && this._orderRouting.Visible; } }

        #region Constructors

        /// <summary>
        /// This constructor skips Init, so SymbolsManager and Manager stay null until Init is called.
        /// </summary>
        public ctlChart()
        {
            InitializeComponent();
            _linkColor = TradingLink.UnlinkedColor;
        }

        /// <summary>
        /// A chart without bars. LoadChartFile or LoadRSData fill it.
        /// </summary>
        public ctlChart(ChartInitParams param) : this()
        {
            Init(param);
            PrepareAdditionalChartElements(false);
        }

        /// <summary>
        /// A chart of a saved chart file, or with isExcel of an Excel sheet. An empty path asks for
        /// the Excel file.
        /// </summary>
        public ctlChart(ChartInitParams param, string filePath, bool isExcel = false) : this(param)
        {
            RealTimeUpdates = false;
            if (isExcel)
            {
                LoadExcel(filePath);
            }
            else
            {
                LoadChartFile(filePath);
            }
        }

        /// <summary>
        /// A chart of a symbol from the local data files. InitRTChartAsync loads its bars.
        /// </summary>
        public ctlChart(ChartInitParams param, ManagerSymbol symbol, bool async) : this(param)
        {
            _localData = true;
            AllData = true;
            Title = symbol.Name;
            SymbolsManager.AddSymbol(symbol);
        }

        /// <summary>
        /// A chart of a symbol of the feed. InitRTChartAsync loads its bars, and quotes update it
        /// from then on.
        /// </summary>
        public ctlChart(ChartInitParams param, ManagerSymbol symbol, ManagerPeriodicity barPeriodicity, int barSize, int bars,
            bool takeAllData, DateTime? startDate, bool async) : this(param)
        {
            Periodicity = barPeriodicity;
            BarInterval = barSize;
            BarsCount = bars;
            AllData = takeAllData;
            TakeStartDate = startDate;
            Title = _dataManager != null ? _dataManager.GetChartTitle(symbol.Name, barPeriodicity, barSize) : symbol.Name;

            // The symbol must be added before SubscribeForSymbol, which returns early when no
            // symbol exists.
            SymbolsManager.AddSymbol(symbol);
            SubscribeForSymbol();
        }

        /// <summary>
        /// Creates a feed chart and loads its bars. A failed load gives a chart without bars, and
        /// the reason is shown in the status bar.
        /// </summary>
        public static async Task<ctlChart> CreateAsync(ChartInitParams param, ManagerSymbol symbol, ManagerPeriodicity barPeriodicity,
            int barSize, int bars, bool takeAllData, DateTime? startDate)
        {
            var chart = new ctlChart(param, symbol, barPeriodicity, barSize, bars, takeAllData, startDate, true);
            var error = await chart.InitRTChartAsync();
            if (!string.IsNullOrWhiteSpace(error))
            {
                chart.FailedToLoad(symbol.Name, error);
            }
            return chart;
        }

        #endregion

        /// <summary>
        /// must be first
        /// </summary>
        public void Init(ChartInitParams param)
        {
            SelectedFeedKey = param.FeedKey;
            _dataManager = param.DataManager;
            _volumeVisible = param.VolumeVisible;
            _frmMain = param.MainForm ?? frmMain.GInstance;

            // The helper is created first because both SymbolsManager and Manager take it.
            _chartUiHelper = new StockChartXHelper(StockChartX1) { IsVolumeVisible = _volumeVisible };
            SymbolsManager = new ChartSymbolsManager(StockChartX1, _chartUiHelper);
            SymbolsManager.SymbolChanged += OnSymbolChanged;

            _asyncOp = AsyncHelper.CreateOperation();

            Manager = new ChartManager(this, _chartUiHelper);
        }

        /// <summary>
        /// Adds the link color swatch and the interval items to the context menu. With
        /// bindMenus the menu items get their handlers too.
        /// </summary>
        public void PrepareAdditionalChartElements(bool bindMenus)
        {
            if (_colorLinkImage == null)
            {
                _colorLinkImage = new ImagePrimitive();
                _colorLinkImage.Alignment = ContentAlignment.MiddleRight;
                mnuChartColorLink.Children.Add(_colorLinkImage);
                var color = _linkColor;
                _linkColor = Color.Empty;
                LinkColor = color;

                // The menu text is the lookup key in CommonTimeFrames. "Custom" is not a key, so
                // it opens the periodicity dialog instead.
                foreach (var interval in TimeFramesExtensions.CommonTimeFrames.Keys)
                {
                    var item = new RadMenuItem() { Text = interval };
                    item.Click += this.mnuChartInterval_Click;
                    mnuChartInterval.Items.Add(item);
                }

                var custom = new RadMenuItem() { Text = "Custom" };
                custom.Click += this.mnuChartInterval_Click;
                mnuChartInterval.Items.Add(custom);
            }

            if (bindMenus)
            {
                BindContextMenuEvents();
            }
        }

        public void BindContextMenuEvents()
        {
            // Handlers are removed first, so binding twice doesn't run them twice.
            UnbindContextMenuEvents();

            StockChartX1.OnRButtonUp += StockChartX1_OnRButtonUp;
            mnuChartColorLink.Click += mnuChartColorLink_Click;
            mnuInsertIndicator.Click += mnuInsertIndicator_Click;
            mnuInsertCustomIndicator.Click += mnuInsertCustomIndicator_Click;
            mnuShowHideVolume.Click += mnuShowHideVolume_Click;
            mnuExpertAdvisors.Click += mnuExpertAdvisors_Click;
            mnuConsensusReport.Click += mnuConsensusReport_Click;
            mnuPatternRecognition.Click += mnuPatternRecognition_Click;
            mnuTradingAndOrderRouting.Click += mnuTradingAndOrderRouting_Click;
            mnuViewScaleType.Click += mnuViewScaleType_Click;
            mnuEditChartName.Click += mnuEditChartName_Click;
            mnuPopoutChart.Click += mnuPopoutChart_Click;
            mnuSaveChartAsTemplate.Click += mnuSaveChartAsTemplate_Click;
            mnuSaveChart.Click += mnuSaveChart_Click;
            mnuSaveChartImage.Click += mnuSaveChartImage_Click;
            mnuExportToExcel.Click += mnuExportToExcel_Click;
            mnuPrintChart.Click += mnuPrintChart_Click;

            btnConsensuGo.Click += btnConsensuGo_Click;
            cmdHide.Click += cmdHide_Click;
            cmdRefresh.Click += cmdRefresh_Click;
        }

        private void UnbindContextMenuEvents()
        {
            StockChartX1.OnRButtonUp -= StockChartX1_OnRButtonUp;
            mnuChartColorLink.Click -= mnuChartColorLink_Click;
            mnuInsertIndicator.Click -= mnuInsertIndicator_Click;
            mnuInsertCustomIndicator.Click -= mnuInsertCustomIndicator_Click;
            mnuShowHideVolume.Click -= mnuShowHideVolume_Click;
            mnuExpertAdvisors.Click -= mnuExpertAdvisors_Click;
            mnuConsensusReport.Click -= mnuConsensusReport_Click;
            mnuPatternRecognition.Click -= mnuPatternRecognition_Click;
            mnuTradingAndOrderRouting.Click -= mnuTradingAndOrderRouting_Click;
            mnuViewScaleType.Click -= mnuViewScaleType_Click;
            mnuEditChartName.Click -= mnuEditChartName_Click;
            mnuPopoutChart.Click -= mnuPopoutChart_Click;
            mnuSaveChartAsTemplate.Click -= mnuSaveChartAsTemplate_Click;
            mnuSaveChart.Click -= mnuSaveChart_Click;
            mnuSaveChartImage.Click -= mnuSaveChartImage_Click;
            mnuExportToExcel.Click -= mnuExportToExcel_Click;
            mnuPrintChart.Click -= mnuPrintChart_Click;

            btnConsensuGo.Click -= btnConsensuGo_Click;
            cmdHide.Click -= cmdHide_Click;
            cmdRefresh.Click -= cmdRefresh_Click;
        }

        /// <summary>
        /// Checks the context menu items that show a state.
        /// </summary>
        public void UpdateMenus()
        {
            mnuShowHideVolume.IsChecked = IsVolumeVisible();
            mnuConsensusReport.IsChecked = ConsensusIsVisible;
            mnuTradingAndOrderRouting.IsChecked = OrderRoutingIsVisible;
            mnuViewScaleType.IsChecked = _logScale;
        }

        /// <summary>
        /// Turns the main window's chart menus (save, image, print, export, consensus report,
        /// pattern recognition) on or off.
        /// </summary>
        public void EnableControls(bool enable)
        {
            _frmMain?.EnableControls(enable);
        }

        #region Loading bars

        public async Task<string> InitRTChartAsync()
        {
            if (_dataManager == null || Symbol == null)
            {
                return "No data manager for " + SelectedFeedKey;
            }

            List<BarData> bars;
            if (_localData)
            {
                bars = await _dataManager.GetHistory(Symbol);
                if (bars == null || bars.Count == 0)
                {
                    return "No records loaded for symbol " + Symbol.Name;
                }
            }
            else
            {
                DateTime? start = null;
                DateTime? end = null;
                if (AllData)
                {
                    start = DateTimeExt.UnixStart;
                    end = DateTime.Now;
                }

                // A start date overrides the all-data range. Without either, only BarsCount
                // applies.
                if (TakeStartDate.HasValue)
                {
                    start = TakeStartDate.Value;
                    end = DateTime.Now;
                }

                var answer = await _dataManager.GetHistoryAsync(SelectedFeedKey, Symbol, Periodicity, BarInterval, BarsCount, start, end);
                if (answer.HasError)
                {
                    return answer.ErrorMessage;
                }
                bars = answer.Data;
            }

            SymbolsManager.InsertSymbolData(Symbol, bars.ToList());
            return string.Empty;
        }

        /// <summary>
        /// Plots relative strength data as the main symbol's bars. Its formula is added as a
        /// custom indicator.
        /// </summary>
        public async void LoadRSData(RelativeStrengthChartData data)
        {
            if (data == null || data.Values == null)
            {
                return;
            }

            Periodicity = data.TimeFrame.Periodicity;
            BarInterval = data.TimeFrame.Interval;
            Title = _dataManager != null ? _dataManager.GetChartTitle(data.SymbolCombo ?? Symbol.Name, data.TimeFrame) : Symbol.Name;
            // Without InitialCount, the number of supplied values becomes the bar count.
            BarsCount = data.InitialCount ?? data.Values.Count;
            this.PriceField = data.PriceField;

            var bars = new List<BarData>();
            foreach (var item in data.Values)
            {
                bars.Add(BarFactory.Create(item.Date, item.SeriesValue, 1, null));
            }

            // RelativeStrengthRSData is set only for data without an Expression.
            if (data.Expression == null)
            {
                RelativeStrengthRSData = data;
            }

            SymbolsManager.InsertSymbolData(Symbol, bars);

            if (data.Formula != null)
            {
                await Manager.IndicatorsManager.Add(Symbol.Name, data.Formula);
            }
            SubscribeForSymbol();
        }

        /// <summary>
        /// Loads a chart file saved by SaveChart: its series with their bars. The main symbol's
        /// bars are read back from the chart.
        /// </summary>
        public void LoadChartFile(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
            {
                return;
            }

            StockChartX1.LoadFile(filePath);
            ChartFilePath = filePath;
            Title = Path.GetFileNameWithoutExtension(filePath);
            RealTimeUpdates = false;

            var symbolName = StockChartXHelper.GetSymbolFromChartSymbol(StockChartX1.Symbol ?? string.Empty);
            if (string.IsNullOrEmpty(symbolName))
            {
                return;
            }

            var bars = new List<BarData>();
            var count = StockChartX1.RecordCount;
            for (int record = 1; record <= count; record++)
            {
                bars.Add(_chartUiHelper.GetBar(symbolName, record));
            }

            var symbol = new ManagerSymbol(symbolName);
            SymbolsManager.AddSymbol(symbol);
            SymbolsManager.InsertSymbolData(symbol, bars);
        }

        /// <summary>
        /// Imports bars from the first sheet of an Excel file: a header row, then Date, Open,
        /// High, Low, Close and Volume per row. The sheet's name is the symbol. An empty path asks
        /// for the file.
        /// </summary>
        private void LoadExcel(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                using (var dialog = new OpenFileDialog { Filter = @"Excel Files|*.xlsx", Title = @"Open" })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    filePath = dialog.FileName;
                }
            }

            if (!File.Exists(filePath))
            {
                return;
            }

            XLFilePath = filePath;
            Title = Path.GetFileNameWithoutExtension(filePath);

            string symbolName;
            var bars = new List<BarData>();
            using (var package = new ExcelPackage(new FileInfo(filePath)))
            {
                var sheet = package.Workbook.Worksheets.FirstOrDefault();
                if (sheet == null || sheet.Dimension == null)
                {
                    return;
                }

                symbolName = sheet.Name;
                for (int row = 2; row <= sheet.Dimension.End.Row; row++)
                {
                    var date = ReadDate(sheet.Cells[row, 1].Value);
                    if (date == null)
                    {
                        continue;
                    }

                    var values = new double[5];
                    for (int column = 2; column <= 6; column++)
                    {
                        values[column - 2] = Convert.ToDouble(sheet.Cells[row, column].Value ?? 0d);
                    }
                    bars.Add(BarFactory.Create(date.Value, values[0], values[1], values[2], values[3], values[4]));
                }
            }

            if (bars.Count == 0)
            {
                return;
            }

            var symbol = new ManagerSymbol(symbolName);
            SymbolsManager.AddSymbol(symbol);
            SymbolsManager.InsertSymbolData(symbol, bars.OrderBy(b => b.TradeDate).ToList());
        }

        private static DateTime? ReadDate(object value)
        {
            switch (value)
            {
                case DateTime date:
                    return date;
                case double oaDate:
                    return DateTime.FromOADate(oaDate);
                case string text when DateTime.TryParse(text, out var parsed):
                    return parsed;
                default:
                    return null;
            }
        }

        private void FailedToLoad(string symbolName, string errorMessage)
        {
            _frmMain?.ShowStatus("Failed to load data for " + symbolName + ". " + errorMessage);
        }

        /// <summary>
        /// Called when a chart of a workspace has its data and template; lets the chart draw
        /// again.
        /// </summary>
        public void OnDataLoaded()
        {
            StockChartX1.Freeze(false);
            RealTimeUpdates = true;
            StockChartX1.UpdateEx();
        }

        /// <summary>
        /// Main symbol's volume in a panel of its own, or none.
        /// </summary>
        public void SetVolumeVisibility(bool visible)
        {
            _volumeVisible = visible;
            _chartUiHelper.IsVolumeVisible = visible;
            if (Symbol == null)
            {
                return;
            }

            var volumeSeries = StockChartXHelper.GetSeriesName(Symbol.Name, OhlcType.Volume);
            if (visible && !_chartUiHelper.IsSeriesPloted(volumeSeries))
            {
                _chartUiHelper.AddCandleSeries(Symbol.Name, OhlcType.Volume, -1);
                if (SymbolsManager.Count > 0)
                {
                    _chartUiHelper.AddRange(Symbol.Name, OhlcType.Volume, SymbolsManager[0].Data);
                }
            }
            else if (!visible && _chartUiHelper.IsSeriesPloted(volumeSeries))
            {
                _chartUiHelper.RemoveSeries(Symbol.Name, OhlcType.Volume);
            }

            mnuShowHideVolume.IsChecked = visible;
            StockChartX1.UpdateEx();
        }

        public bool IsVolumeVisible()
        {
            return Symbol != null && _chartUiHelper.IsSeriesPloted(StockChartXHelper.GetSeriesName(Symbol.Name, OhlcType.Volume));
        }

        /// <summary>
        /// Adds a symbol to the chart, in the given panel (a new one for -1). Its bars are requested
        /// for the main symbol's dates.
        /// </summary>
        public void AddParalelSymbol(ManagerSymbol symbol, int panel)
        {
            if (symbol == null || SymbolsManager.Contains(symbol) || _dataManager == null || SymbolsManager.RecordsCount == 0)
            {
                return;
            }

            DateTime firstDate = DateTime.MinValue;
            try
            {
                // The control stays disabled until Done runs on the UI thread.
                Enabled = false;
                SymbolsManager.AddSymbol(symbol);
                int count = SymbolsManager.RecordsCount;
                firstDate = SymbolsManager[decimal.Zero].DateTime;
                DateTime endDate = SymbolsManager[count - decimal.One].DateTime.AddTimeFrame(Periodicity, BarInterval);

                _dataManager.GetHistoryAsync(SelectedFeedKey, symbol, Periodicity, BarInterval, 0,
                    answer => BeginInvoke(new Action(() => Done(answer))), firstDate, endDate);
            }
            catch (Exception ex)
            {
                Enabled = true;
                _frmMain?.WriteOutput(ex);
            }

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

                    // Bars older than the main symbol's first record are dropped so the new
                    // symbol starts where the chart starts.
                    var data = answer.Data.Where(b => b.TradeDate >= firstDate).ToList();
                    SymbolsManager.InsertSymbolData(symbol, data, panel);

                    if (RealTimeUpdates)
                    {
                        _dataManager.Subscribe(SelectedFeedKey, symbol);
                    }
                }
                catch (Exception ex)
                {
                    _frmMain?.WriteOutput(ex);
                }
                finally
                {
                    Enabled = true;
                }
            }
        }

        private async void OnSymbolChanged(ManagerSymbol symbol, ActionType action)
        {
            try
            {
                if (action == ActionType.Init && Symbol != null && symbol.Equals(Symbol))
                {
                    // The volume series can only be added once the price panel exists.
                    if (_volumeVisible)
                    {
                        SetVolumeVisibility(true);
                    }
                }
                else if (action == ActionType.Insert || action == ActionType.Update)
                {
                    // Older bars were inserted: the symbol's indicators are calculated again.
                    Manager.TSIndicatorsManager.RecalculateIndicators(symbol.Name);
                    await Manager.IndicatorsManager.Recalculate(symbol.Name);
                }
            }
            catch (Exception ex)
            {
                _frmMain?.WriteOutput(ex);
            }
        }

        #endregion

        #region Realtime

        private readonly List<WrappedQuote> _quoteCache = new List<WrappedQuote>();
        private bool _drainPending;

        /// <summary>
        /// Returns without action when realtime is off, no symbol exists or there is no data
        /// manager. Only the main symbol is subscribed or unsubscribed here.
        /// </summary>
        private void SubscribeForSymbol(bool unSubscribe = false)
        {
            if (!RealTimeUpdates || Symbol == null || _dataManager == null)
            {
                return;
            }

            if (unSubscribe)
            {
                _dataManager.NewQuote -= OnNewQuote;
                _dataManager.UnSubscribe(SelectedFeedKey, SymbolsManager.GetSymbols().ToArray());
                return;
            }

            _dataManager.NewQuote += OnNewQuote;
            _dataManager.Subscribe(SelectedFeedKey, Symbol);
        }

        private void OnNewQuote(string feedKey, WrappedQuote e)
        {
            // The quote is dropped if it is history, from another feed, for a symbol not on the
            // chart or has a zero last price.
            if (e == null || e.IsHistory || SelectedFeedKey != feedKey || !RealTimeUpdates || e.Last == 0.0 ||
                IsDisposed || disposed || IsClosing || !SymbolsManager.Contains(e.Symbol))
            {
                return;
            }

            // Quotes that arrive while bars load are kept and drawn with the next drain.
            lock (_quoteCache)
            {
                _quoteCache.Add(e);
                if (_drainPending || SymbolsManager.LoadingBars || SymbolsManager.RecordsCount == 0 || !IsHandleCreated)
                {
                    return;
                }
                _drainPending = true;
            }

            // One drain on the UI thread draws every quote cached so far.
            BeginInvoke(new MethodInvoker(DrainQuotes));
        }

        private void DrainQuotes()
        {
            WrappedQuote[] quotes;
            lock (_quoteCache)
            {
                quotes = _quoteCache.ToArray();
                _quoteCache.Clear();
                _drainPending = false;
            }

            try
            {
                foreach (var quote in quotes)
                {
                    if (disposed || IsClosing)
                    {
                        return;
                    }

                    var update = SymbolsManager.ProceedQuote(quote, Periodicity, BarInterval);
                    if (update != null)
                    {
                        UpdateIndicators(update);
                    }
                }

                TryUpdateChart();
            }
            catch (Exception ex)
            {
                _frmMain?.WriteOutput(ex);
            }
        }

        private void UpdateIndicators(QuoteUpdate update)
        {
            Manager.IndicatorsManager.Update(update);
            Manager.TSIndicatorsManager.Update(update);

            if (update.isNewBar)
            {
                foreach (var indicator in IndependentIndicators)
                {
                    indicator.UpdateDates(new List<DateTime> { update.NewBarTime });
                }
            }

            UpdateExpertAdvisors(update);
        }

        /// <summary>
        /// Redraws unless the chart is closing or the user is drawing on it.
        /// </summary>
        public void TryUpdateChart()
        {
            if (disposed || IsClosing || StockChartX1.IsDisposed || StockChartX1.UserEditing)
            {
                return;
            }

            StockChartX1.UpdateEx();
        }

        #endregion

        #region Templates, scales and drawings

        /// <summary>
        /// Applies a chart template file (*.sct). A missing or empty path does nothing.
        /// </summary>
        public async Task LoadTemplate(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return;
            }

            var template = SerializationManager<ChartTemplate>.DeserializeBinary(File.ReadAllBytes(path));
            await LoadTemplate(template);
        }

        /// <summary>
        /// Puts a template's studies, expert advisors, colors, scales and (with LoadObjects) its
        /// drawn objects on this chart's main symbol.
        /// </summary>
        public async Task LoadTemplate(ChartTemplate template)
        {
            var info = template?.ChartInfo;
            if (info == null || Symbol == null)
            {
                return;
            }

            var symbol = Symbol.Name;
            ApplyScaleFormats(info.XAxisScaleFormat, info.YAxisScaleFormat);
            if (template.LoadObjects)
            {
                LoadAnnotations(info.ObjectsStyles);
            }

            SetVolumeVisibility(info.IsVolumeVisible);

            var main = info.MainSymbol;
            if (main != null)
            {
                main.ColorSettings?.ApplyToChartSymbolSerie(StockChartX1, symbol, false);
                if (main.ChartIndicators != null)
                {
                    foreach (var indicator in main.ChartIndicators)
                    {
                        SetIndicatorSymbol(indicator, symbol);
                    }
                    await Manager.AddChartIndicators(main.ChartIndicators);
                }

                LoadExpertAdvisors(symbol, main.ExpertAdvisers);
            }

            if (info.IsConsensusReportVisible)
            {
                ShowConsensus();
            }

            _hasChanges = true;
            TryUpdateChart();
        }

        /// <summary>
        /// Points a template's indicator and its dependencies at the given symbol.
        /// </summary>
        private static void SetIndicatorSymbol(ChartIndicatorInfo indicator, string symbol)
        {
            if (indicator is BuiltInIndicatorInfo builtIn)
            {
                builtIn.Symbol = symbol;
                foreach (var parameter in builtIn.Parameters ?? new List<Chart.ChartTools.TSIndicators.Base.IndicatorParameters>())
                {
                    if (parameter.Type == TASDK.ParameterType.Symbol)
                    {
                        parameter.Value = symbol;
                    }
                    else if (parameter.Type == TASDK.ParameterType.Source && parameter.Value is string sourceName)
                    {
                        parameter.Value = StockChartXHelper.ReplaceOhlcSeriesSymbol(sourceName, symbol);
                    }
                }
            }
            else if (indicator is CustomIndicatorInfo custom)
            {
                custom.Symbol = symbol;
            }

            foreach (var dependency in indicator.Dependencies ?? new List<ChartIndicatorInfo>())
            {
                SetIndicatorSymbol(dependency, symbol);
            }
        }

        /// <summary>
        /// Saves the chart's template to the chart templates folder, under a name the user gives.
        /// </summary>
        public void SaveChartAsTemplate(string path)
        {
            var template = ChartTemplate;
            template.LoadObjects = false;
            var fileManager = new FileManager(path);
            fileManager.SaveBytes(SerializationManager<ChartTemplate>.SerializeBinary(template));
        }

        public void ApplyScaleFormats(ScaleFormat xAxisScaleFormat, ScaleFormat yAxisScaleFormat)
        {
            if (xAxisScaleFormat != null)
            {
                XAxisScaleFormat = xAxisScaleFormat;
            }

            if (yAxisScaleFormat != null)
            {
                YAxisScaleFormat = yAxisScaleFormat;
                // A negative count keeps the symbol's own precision.
                if (yAxisScaleFormat.Decimals >= 0)
                {
                    StockChartX1.ScalePrecision = yAxisScaleFormat.Decimals;
                }
            }
        }

        /// <summary>
        /// Switches the price scale between semi-log and linear.
        /// </summary>
        public void TogleLogScale(bool logScale)
        {
            _logScale = logScale;
            mnuViewScaleType.IsChecked = logScale;
            StockChartX1.ScaleType = logScale ? ScaleType.stSemiLogScale : ScaleType.stLinearScale;
            TryUpdateChart();
        }

        public Dictionary<string, object> GetPropertyDrawnings()
        {
            return new Dictionary<string, object>(_drawingsProperties);
        }

        public void LoadAnnotations(Dictionary<string, object> objectsStyles)
        {
            if (objectsStyles == null)
            {
                return;
            }

            foreach (var item in objectsStyles)
            {
                _drawingsProperties[item.Key] = item.Value;
            }
        }

        #endregion

        #region Indicators

        public void AddTSIndicator(string indicatorName)
        {
            if (Manager.TSIndicatorsManager.AddIndicator(indicatorName))
            {
                _hasChanges = true;
            }
        }

        /// <summary>
        /// Adds a correlation of the main symbol's close with the second symbol's close (the main
        /// symbol's own when the chart has one symbol) over 20 bars.
        /// </summary>
        public void AddCorrelationIndicator()
        {
            if (Symbol == null)
            {
                return;
            }

            var symbols = SymbolsManager.GetSymbols();
            var indicator = new CorrelationIndicator
            {
                Symbol1 = symbols[0].Name,
                Symbol2 = symbols.Count > 1 ? symbols[1].Name : symbols[0].Name,
                Source1 = "close",
                Source2 = "close",
                Periods = 20,
                Thickness = 1,
                Color = Color.Blue,
                LabelColor = Color.Black
            };

            LoadIndependentIndicators(new List<IndependentIndicatorBase> { indicator });
            _hasChanges = true;
        }

        /// <summary>
        /// Puts copies of the given indicators on the chart and calculates them.
        /// </summary>
        public void LoadIndependentIndicators(List<IndependentIndicatorBase> indicators)
        {
            if (indicators == null)
            {
                return;
            }

            foreach (var item in indicators)
            {
                // A copy has its bar caches, which a deserialized indicator lacks.
                var indicator = item.Clone();
                indicator.ChartManager = Manager;
                indicator.DataManager = _dataManager;
                IndependentIndicators.Add(indicator);
                indicator.UpdateParams();
            }
        }

        public List<SVAStudy> GetSVALines()
        {
            return _svaLines;
        }

        public Dictionary<string, SVAProperties> GetLastSvaTemplate()
        {
            return _svaTemplate;
        }

        /// <summary>
        /// Plots the volume analysis studies of the template that are marked ShowOnChart, for the
        /// main symbol's dates.
        /// </summary>
        public void AddSva(SVAIndicatorsInfo svaInfo)
        {
            _svaTemplate = svaInfo?.Template;
            if (_svaTemplate == null || _svaTemplate.Count == 0 || Symbol == null || SymbolsManager.RecordsCount == 0)
            {
                return;
            }

            var dates = SymbolsManager.Dates;
            var studies = SVAIndicatorsManager.Manager.GetSVALines(Symbol.Name, SelectedFeedKey, dates.First(), dates.Last());
            foreach (var item in studies.Values)
            {
                if (!_svaTemplate.TryGetValue(item.Tag, out var properties) || properties == null || !properties.ShowOnChart)
                {
                    continue;
                }

                var study = item.Clone();
                study.Properties = properties;
                SVAIndicatorsManager.Manager.CompressDates(study, dates);

                _svaLines.RemoveAll(x => x.Tag == study.Tag);
                if (!_chartUiHelper.IsSeriesPloted(study.Tag))
                {
                    _chartUiHelper.AddLineSeries(study.Tag, study.PanelIndex);
                }

                _chartUiHelper.ClearValues(study.Tag);
                _chartUiHelper.AddRange(study.Tag, study.Values.Keys, study.Values.Values.Select(x => (double)x).ToArray());
                _chartUiHelper.ChangeLineSeriesStyle(study.Tag, new LineSeriesStyle
                {
                    LineColor = properties.LineColor,
                    LabelColor = properties.LabelColor,
                    DashStyle = properties.DashStyle,
                    PlotType = properties.PlotStyle,
                    Width = properties.Thickness
                });
                _svaLines.Add(study);
            }

            _hasChanges = true;
            TryUpdateChart();
        }

        #endregion

        #region Save, image, print, Excel

        /// <summary>
        /// Saves the chart. A chart snapshot (*.chart) keeps the chart with its bars; a saved chart
        /// (*.rtchart, listed in the Saved Charts panel) keeps its symbols, studies and settings and
        /// gets its bars from the feed again when loaded. An empty path asks for one.
        /// </summary>
        public void SaveChart(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                path = AskSavePath(@"Saved Charts|*.rtchart|Chart Snapshots|*.chart", Path.Combine(PathConstants.MyDocuments, "SavedCharts"), Title);
                if (path == null)
                {
                    return;
                }
            }

            var folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }

            if (string.Equals(Path.GetExtension(path), ".chart", StringComparison.OrdinalIgnoreCase))
            {
                StockChartX1.SaveFile(path);
                ChartFilePath = path;
            }
            else
            {
                Manager.SaveChart(path);
            }

            _hasChanges = false;
        }

        public void SaveChartImage()
        {
            var path = AskSavePath(@"PNG Image|*.png|Bitmap Image|*.bmp", PathConstants.Exported, Title);
            if (path != null)
            {
                StockChartX1.SaveChartBitmap(path);
            }
        }

        /// <summary>
        /// Writes the main symbol's bars to an Excel file the user picks.
        /// </summary>
        public void ExportToExcel()
        {
            var path = AskSavePath(@"Excel Files|*.xlsx", PathConstants.Exported, Title);
            if (path != null)
            {
                ExportToExcel(path);
            }
        }

        /// <summary>
        /// One sheet named by the main symbol: a header row, then Date, Open, High, Low, Close
        /// and Volume per bar, the layout the Excel import reads.
        /// </summary>
        public void ExportToExcel(string path)
        {
            if (Symbol == null)
            {
                return;
            }

            var file = new FileInfo(path);
            if (file.Exists)
            {
                file.Delete();
            }

            using (var package = new ExcelPackage(file))
            {
                var sheet = package.Workbook.Worksheets.Add(Symbol.Name);
                var header = new[] { "Date", "Open", "High", "Low", "Close", "Volume" };
                for (int i = 0; i < header.Length; i++)
                {
                    sheet.Cells[1, i + 1].Value = header[i];
                }

                var bars = SymbolsManager[0].Data;
                for (int i = 0; i < bars.Count; i++)
                {
                    var bar = bars[i];
                    sheet.Cells[i + 2, 1].Value = bar.TradeDate;
                    sheet.Cells[i + 2, 1].Style.Numberformat.Format = "yyyy-mm-dd hh:mm:ss";
                    sheet.Cells[i + 2, 2].Value = bar.OpenPrice;
                    sheet.Cells[i + 2, 3].Value = bar.HighPrice;
                    sheet.Cells[i + 2, 4].Value = bar.LowPrice;
                    sheet.Cells[i + 2, 5].Value = bar.ClosePrice;
                    sheet.Cells[i + 2, 6].Value = bar.Volume;
                }

                package.Save();
            }
        }

        private static string AskSavePath(string filter, string folder, string name)
        {
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }

            using (var dialog = new SaveFileDialog { Filter = filter, InitialDirectory = folder, FileName = name, Title = @"Save" })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Asks whether to save a changed chart before it closes. False means the user cancelled,
        /// here or in the Save dialog, and the chart stays open.
        /// </summary>
        public bool QuerySaveChanges()
        {
            if (!_hasChanges)
            {
                return true;
            }

            var result = RadMessageBox.Show(this, "Save changes to chart " + ChartName + "?", "Save chart",
                MessageBoxButtons.YesNoCancel, RadMessageIcon.Question);
            if (result == DialogResult.Cancel)
            {
                return false;
            }

            if (result == DialogResult.Yes)
            {
                SaveChart(ChartFilePath);
                return !_hasChanges;
            }

            return true;
        }

        #endregion

        #region Pop-out, trading panel

        /// <summary>
        /// Empty location and size mean the window's default position is used.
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

            // A chart that is already popped out is not popped out again.
            if (this.Parent is frmPopoutChart)
            {
                return;
            }

            // A Label takes the chart's place in its current container before the chart moves.
            // Its Tag points back to this chart, and TrueParent records that container.
            Label mockHost = new Label();
            frmPopoutChart popOut = new frmPopoutChart();
            popOut.Text = this.ChartName;
            mockHost.Parent = this.Parent;
            this.Parent = popOut;
            mockHost.Tag = this;
            popOut.TrueParent = mockHost.Parent;
            if (!location.IsEmpty)
            {
                popOut.StartPosition = FormStartPosition.Manual;
                popOut.Location = location;
            }

            popOut.Size = !size.IsEmpty ? size : mockHost.Parent != null ? mockHost.Parent.Size : popOut.Size;
            popOut.Show();
        }

        public TradingPanelTemplate GetTradingPanelTemplate()
        {
            if (_orderRouting == null)
            {
                return null;
            }

            return new TradingPanelTemplate()
            {
                IsVisible = OrderRoutingIsVisible,
                FeedName = _orderRouting.DataFeedName,
                FeedSymbol = _orderRouting.FeedSymbol,
                BrokerName = _orderRouting.BrokerName,
                BrokerSymbol = _orderRouting.BrokerSymbol
            };
        }

        public TradingAndOrderRouting ShowOrderRouting(TradingPanelTemplate template)
        {
            if (template == null)
            {
                return null;
            }

            return ShowOrderRouting(template.FeedName, template.FeedSymbol, template.BrokerName, template.BrokerSymbol);
        }

        public TradingAndOrderRouting ShowOrderRouting()
        {
            return ShowOrderRouting(SelectedFeedKey, Symbol?.Name);
        }

        /// <summary>
        /// The panel is created once, to the right of the chart. Later calls show it again and
        /// ignore the broker arguments.
        /// </summary>
        private TradingAndOrderRouting ShowOrderRouting(string feedKey, string feedSymbol, string brokerName = null, string brokerSymbol = null)
        {
            if (_orderRouting == null)
            {
                _orderRouting = TradingLink.Manager.AddTradablePanel(feedKey, feedSymbol, _dataManager, _frmMain?.TradingManager, this);
                _orderRouting.Dock = DockStyle.Fill;

                if (!string.IsNullOrEmpty(brokerName))
                {
                    _orderRouting.BrokerName = brokerName;
                }

                if (!string.IsNullOrEmpty(brokerSymbol))
                {
                    _orderRouting.SetBrokerSymbol(brokerSymbol);
                }

                this.tlpChart.Controls.Add(_orderRouting, this.tlpChart.ColumnCount - 1, 0);
            }

            _orderRouting.Visible = true;
            mnuTradingAndOrderRouting.IsChecked = true;
            return _orderRouting;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Stops the quotes, the indicators and the trade panel of a chart that is being closed,
        /// then disposes it.
        /// </summary>
        public void DisposeEx()
        {
            if (disposed)
            {
                return;
            }

            IsClosing = true;
            try
            {
                SubscribeForSymbol(true);
                foreach (var indicator in IndependentIndicators)
                {
                    indicator.Dispose();
                }
                IndependentIndicators.Clear();
                ClearExpertAdvisors();
                SymbolsManager?.Dispose();
                if (_orderRouting != null)
                {
                    // The trading link finds the panel by its parent: the chart's table, not the chart.
                    ((IDisposable)_orderRouting).Dispose();
                    TradingLink.Manager.RemoveTradablePanel(_orderRouting.Parent);
                }
            }
            catch (Exception ex)
            {
                _frmMain?.WriteOutput(ex);
            }

            disposed = true;
            Dispose();
        }

        #endregion
    }
}
