/*
 * Runs a market scanner over a list of symbols and shows the results in a grid. The user picks a
 * scanner by group and name, then a periodicity, an interval and either Live mode or a Historical
 * end date, and presses Run. A background thread fetches each symbol's bar history and writes the
 * row's price, volume and trade time on the UI thread. It then either copies stored signal dates
 * into the row or feeds the bars into one TradeScript alert per indicator column. When an alert
 * fires it stamps its cell with the row's trade time and the style chosen in the setup panel, and
 * in Live mode feed quotes extend the alerts' bars. Rows are mirrored by DataGridRecord entries
 * that handlers index by grid row, and they sit in named groups keyed by a decimal id and a name,
 * which drag and drop and the context menu reorder, rename and delete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using M4.M4Components.IxreTia.Basics;
using M4.M4Components.IxreTia.Basics.Helpers;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI.Docking;
using Button = System.Windows.Forms.Button;
using Cursors = System.Windows.Forms.Cursors;
using Image = System.Drawing.Image;
using M4.Chart.ChartTools.TSIndicators.Custom;
using M4.Watch;
namespace M4
{
    public class ctlScanner : CustomUi.Components.M4Component, IGridLoadSupportive
    {
        /// <summary>
        /// The shared scanner manager. It supplies the group-to-scanner relations that fill the
        /// combo boxes and the wrapped scanner objects by name.
        /// </summary>
        private readonly MktScannerManager _manager = MktScannerManager.Instance;
        /// <summary>
        /// Group ids, names and styles. Grid group keys are built from an id, GroupIdSplitChar and
        /// a name, and the styles here paint group rows and row headers. Later accesses take
        /// lock(_groups).
        /// </summary>
        private readonly WatchGroupsList _groups = new WatchGroupsList();

        /// <summary>
        /// One alert per indicator column for each scanned symbol, added in IndicatorColumns order.
        /// BeginLoadSymbols resets it with an empty list for every symbol before any alert exists.
        /// Quotes, Start clicks and script errors act on a symbol's whole list.
        /// </summary>
        private readonly Dictionary<ManagerSymbol, List<Modulus.TradeScript.Alert>> _SymbolAlerts = new Dictionary<ManagerSymbol, List<Modulus.TradeScript.Alert>>();
        /// <summary>
        /// The grid row made for each scanned symbol. BeginLoadSymbols fills it with the same keys
        /// as _SymbolAlerts, so a symbol found in one is found in the other. Dictionary.Add throws
        /// if a scanner lists a symbol twice.
        /// </summary>
        private readonly Dictionary<ManagerSymbol, GridViewRowInfo> _SymbolRows = new Dictionary<ManagerSymbol, GridViewRowInfo>();
        /// <summary>
        /// Records parallel to the grid rows. Handlers read _records[row.Index], so any insert,
        /// move or removal must be made at the same index in both the grid and this list. Writers
        /// lock on the list.
        /// </summary>
        private readonly List<DataGridRecord> _records = new List<DataGridRecord>();
        private readonly List<GridViewTextBoxColumn> _dataFeedAdditionalFields = new List<GridViewTextBoxColumn>();
        /// <summary>
        /// Cell style per alert name, filled by the setup panel. OnAlert applies the entry whose
        /// key equals the name of the alert that fired.
        /// </summary>
        private Dictionary<string, GridElementStyle> _scannerCellProperties = new Dictionary<string, GridElementStyle>();
        private const decimal _minimalGroupIdChange = 0.00000001M;
        public string UniqueName;
        private ScriptManager _scriptManager = new ScriptManager();
        private readonly frmMain _frmMain;
        private readonly IDataManager _dataManager;
        private readonly Telerik.WinControls.UI.Docking.DockWindow _chartDockWindow;
        #region Record Loading
        /// <summary>
        /// Symbols and group keys handed to LoadRecordsSymbols before the groups exist.
        /// InitializeGroups replays them once grouping is set up.
        /// </summary>
        private List<Tuple<ManagerSymbol, string>> _recordsToLoad = new List<Tuple<ManagerSymbol, string>>();
        /// <summary>
        /// Key of the Default group: an id, GroupIdSplitChar, then Default. It starts at id 0 and
        /// is rewritten whenever Default gets a new id, from a loaded layout or a group drag. Menu
        /// checks compare against it by exact string.
        /// </summary>
        private string _defaultGroupIdName = "0" + WatchGroupComparer.GroupIdSplitChar + "Default";
        private readonly ImagePrimitive _colorLinkImage;
        #endregion Record Loading

        #region ColumnsManager
        private readonly frmDataMColumnsManager _columnsManager;
        #endregion ColumnsManager

        /// <summary>
        /// Scanner last loaded by LoadScanner. The order of its Symbols list defines the symbol
        /// indexes used by rows, alerts and click handlers. StopScanner does not clear it.
        /// </summary>
        private MarketScanner _currentScanner;

        /// <summary>
        /// Start column button cells, one per row added by AddNewRow. Click and error handlers find
        /// a row's button by matching element names.
        /// </summary>
        private readonly List<GridViewImageButtonCell> imageButtons = new List<GridViewImageButtonCell>();
        private ctlScannerSetupPanel _setupPanel;
        private GridViewTextBoxColumn _tradeTimeColumn;
        private GridViewTextBoxColumn _symbolColumn;
        private GridViewTextBoxColumn _lastColumn;
        private DataGridViewBarGraphColumn _volumeColumn;
        private GridViewImageColumn _startColumn;
        /// <summary>
        /// Thread running LoadAllSymbolsIntoMemory. StopScanner aborts it, which is why the thread
        /// body swallows ThreadAbortException.
        /// </summary>
        private Thread _loadScannerThread;
        /// <summary>
        /// Set by StopScanner and cleared by LoadScanner. While it is set, the load loop breaks and
        /// alert and quote handlers return early.
        /// </summary>
        private bool isStoped = false;
        /// <summary>
        /// Lets only the first script error of a load show a dialog. OnDataLoaded clears it when a
        /// load finishes.
        /// </summary>
        private bool m_dialogShown;
        /// <summary>
        /// Quotes counted since the last new tick bar. There is one counter for the whole control,
        /// not one per symbol, and only tick periodicity reads it.
        /// </summary>
        private int _ticksAfterLastUpdate;

        public Dictionary<string, DataColumnSelection> DataColumnSelections
        {
            get { return _columnsManager.DataColumnSelections; }
        }
        public List<string> DataFeedAdditionalFields { get; set; }

        public Font HeaderFont { get; private set; }

        /// <summary>
        /// Stores the main form, the data manager and the dock window that will host charts opened
        /// from the grid. It fills the supplied setupWindow with a new setup panel whose style
        /// changes go into _scannerCellProperties. It also adds the five fixed columns and loads
        /// the scanner groups. Grid grouping is set up later, in the Load handler.
        /// </summary>
        public ctlScanner(frmMain main, IDataManager oData, DockWindow chartWindow, DockWindow setupWindow)
        {
            _frmMain = main;
            _chartDockWindow = chartWindow;
            _dataManager = oData;

            InitializeComponent();
            
            // Quotes arrive here for the life of the control. OnNewQuote drops quotes from other
            // feeds, from historical runs and from stopped scans.
            _dataManager.NewQuote += OnNewQuote;

            _setupPanel = new ctlScannerSetupPanel(oData);
            _setupPanel.Dock = DockStyle.Fill;
            _setupPanel.AutoScroll = false;
            _setupPanel.CellPropertiesChanged += SetupPanel_CellPropertiesChanged;
            _setupPanel.BackColor = Color.Transparent;

            setupWindow.Name = "SetupPanel";
            setupWindow.Text = "Setup Panel";
            setupWindow.BackColor = Color.Gray;
            setupWindow.AutoScroll = false;
            setupWindow.CloseAction = DockWindowCloseAction.CloseAndDispose;
            setupWindow.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
            setupWindow.DocumentButtons = DocumentStripButtons.None;
            setupWindow.Controls.Add(_setupPanel);

            
            grdResults.ShowItemToolTips = false;
            grdResults.BackColor = Color.Black;
            
            grdResults.ForeColor = Color.White;
            grdResults.Top = Top;
            grdResults.Height = Height;

            // The five fixed columns come first. Indicator columns are appended after them on each
            // run and removed by name in StopScanner, so the fixed column indexes stay stable.
            _tradeTimeColumn = new GridViewTextBoxColumn
            {
                HeaderText = "Trade Time",
                Name = "Trade Time",
                FieldName = "Trade Time",
                ReadOnly = true,
                Width = 150,
                MinWidth = 100,
                AutoSizeMode = BestFitColumnMode.DisplayedCells
            };
            _symbolColumn = new GridViewTextBoxColumn
            {
                HeaderText = ("Symbol"),
                Name = ("Symbol"),
                FieldName = ("Symbol"),
                ReadOnly = true,
                Width = 100,
                MinWidth = 100,
                AutoSizeMode = BestFitColumnMode.DisplayedCells
            };
            _lastColumn = new GridViewTextBoxColumn
            {
                HeaderText = ("Last"),
                Name = ("Last"),
                FieldName = ("Last"),
                ReadOnly = true,
                TextAlignment = ContentAlignment.MiddleRight,
                AutoSizeMode = BestFitColumnMode.DisplayedCells
            };
            _volumeColumn = new DataGridViewBarGraphColumn(grdResults)
            {
                HeaderText = ("Volume"),
                Name = ("Volume"),
                FieldName = ("Volume"),
                AutoSizeMode = BestFitColumnMode.DisplayedCells,
                ReadOnly = true,
                TextAlignment = ContentAlignment.MiddleRight,
                MaxValue = 0
            };
            _startColumn = new GridViewImageColumn
            {
                HeaderText = ("Start"),
                Name = ("Start"),
                FieldName = ("Start"),
                MinWidth = 50
            };

            // BeginUpdate and EndUpdate bracket the batch, so the grid lays out once for all five
            // columns.
            grdResults.Columns.BeginUpdate();
            grdResults.Columns.AddRange(new GridViewDataColumn[]
            {
                _tradeTimeColumn , _symbolColumn, _lastColumn, _volumeColumn, _startColumn
            });
            grdResults.Columns.EndUpdate();
            #region Color link image
            // The color swatch sits at the right of the Table Color Link menu item. The LinkColor
            // setter paints its image.
            _colorLinkImage = new ImagePrimitive();
            _colorLinkImage.Alignment = ContentAlignment.MiddleRight;
            mnuColorLink.Children.Add(_colorLinkImage);
            #endregion Color link image
            // Group names from the manager's relations fill the group combo. Choosing one fills
            // the scanner combo through RefreshDataItemsCombobox.
            _manager.LoadGroupsRelations();
            if (_manager.GroupsRelations != null)
            {
                cmbGroups.BeginUpdate();
                foreach (var group in _manager.GroupsRelations.Keys)
                {
                    cmbGroups.Items.Add(group);
                }
                cmbGroups.EndUpdate();
            }
            // Bold 10-point font in the grid's font family, applied to header cells in
            // grdResults_ViewCellFormatting.
            HeaderFont = new Font(grdResults.Font.FontFamily, 10.0f, FontStyle.Bold);
        }
        
       /// <summary>
       /// Grouping runs at Load rather than in the constructor because it needs the grid's services
       /// and may replay records queued by LoadRecordsSymbols.
       /// </summary>
       private void ctlScanner_Load(object sender, EventArgs e)
        {
            InitializeGroups();
        }
        /// <summary>
        /// Replaces any earlier style for the same name, so the latest change wins. The Remove
        /// before Add avoids the duplicate-key exception that Dictionary.Add throws.
        /// </summary>
        private void SetupPanel_CellPropertiesChanged(string name, GridElementStyle props)
        {
            if (_scannerCellProperties.ContainsKey(name))
            {
                _scannerCellProperties.Remove(name);
            }
            _scannerCellProperties.Add(name, props);
        }

        /// <summary>
        /// Returns null, not an empty list, when the symbol is not part of the current scan.
        /// OnNewQuote treats null and empty the same way.
        /// </summary>
        public List<Modulus.TradeScript.Alert> GetTSAlertObject(ManagerSymbol symbol)
        {
            // The scan's symbol (a StructuredSymbol, hashed otherwise) that equals the one asked for, as a feed's quote carries it.
            symbol = _SymbolAlerts.Keys.FirstOrDefault(s => s.Equals(symbol)) ?? symbol;
            if (!_SymbolAlerts.ContainsKey(symbol))
            {
                return null;
            }
            return _SymbolAlerts[symbol];
        }
        /// <summary>
        /// Runs the scanner chosen in the combos. With no scanner loaded yet it loads at once. With
        /// one loaded, StopScanner asks first, and only a Yes sets isStoped so the new load goes
        /// ahead; a No leaves the running scan as it was.
        /// </summary>
        private void RunClick(object sender, EventArgs e)
        {
            if (_selectedItem == null)
            {
                return;
            }
            var scanner = StoreSecurity.GetWrappedObject<MarketScanner>(_selectedItem);
            if (scanner == null)
            {
                return;
            }

            StopScanner();
            // Evaluated after StopScanner, which never resets _currentScanner, so this is true
            // only on the control's first run.
            var isNewScanner = _currentScanner == null;

            if (isStoped | isNewScanner)
            {
                LoadScanner(scanner);
            }
        }
        /// <summary>
        /// Checks the feed and the periodicity, fixes the scan's time frame and its mode, then
        /// builds the empty rows before the background thread fills them. Either failed check shows
        /// an error and leaves the previous scan's state untouched.
        /// </summary>
        private void LoadScanner(MarketScanner scanner)
        {
            var feedKey = scanner.SelectedFeed;
            if (string.IsNullOrEmpty(feedKey))
            {
                RadMessageBox.Show("DataFeed error, please check selected data feed!", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            if (cmbPeriodicity.SelectedIndex < 0)
            {
                RadMessageBox.Show("Please select a periodicity!", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            _currentScanner = scanner;
            // The combo index is cast straight to ManagerPeriodicity, so the order of the combo
            // items (Tick, Second, Minutely, Hourly, Daily, Weekly) must match the enum's order.
            _currentScanner.TimeFrame = new TimeFrame((int)spinInterval.Value, (ManagerPeriodicity)cmbPeriodicity.SelectedIndex);

            // A null end date means Live mode, because _isLive is derived from this field. The
            // history request, alert setup, subscriptions and quote handling all branch on it.
            _historicalEndDate = radioHistorical.IsChecked
            ? dtpEndDate.Value
            : (DateTime?)null;

            selectedFeedKey = feedKey;
            UpdateName(scanner.Name);
            isStoped = false;
            // Run clicks reach here on the UI thread, so BeginLoadSymbols runs inline. The rows
            // and both symbol dictionaries are therefore ready before the loader thread below
            // reads _SymbolRows.
            BeginLoadSymbols();
            // The loader awaits a history call for each symbol. StopScanner's abort raises
            // ThreadAbortException inside it, and swallowing it lets the thread end quietly.
            _loadScannerThread = ThreadManager.Manager.StartNewBackgroundThread(async () =>
            {
                try
                {
                    await LoadAllSymbolsIntoMemory();
                }
                catch (ThreadAbortException) { }
            });
        }

        /// <summary>
        /// Stops the running scan after a Yes; No is the default button. It sets isStoped so loops
        /// and handlers bail out, aborts the loader, removes the indicator columns by name and, for
        /// a live scan, unsubscribes every symbol from the feed it started on.
        /// </summary>
        private void StopScanner()
        {
            if (_currentScanner == null)
            {
                return;
            }
            if (RadMessageBox.Show("Stopping current scanner will require a complete re-priming of data if you wish to restart the scanner", "Continue?", MessageBoxButtons.YesNo, RadMessageIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            isStoped = true;

            if (_loadScannerThread != null)
            {
                _loadScannerThread.Abort();
                _loadScannerThread = null;
            }

            if (_currentScanner != null)
            {
                foreach (var columnHeader in _currentScanner.IndicatorColumns)
                {
                    // Indicator columns were added with the indicator name as the column name, so
                    // removing by key finds them.
                    grdResults.Columns.Remove(columnHeader.Key);
                }

                if (_isLive)
                {
                    foreach (StructuredSymbol symbol in _currentScanner.Symbols)
                    {
                        _dataManager.UnSubscribe(selectedFeedKey, symbol);
                    }
                }
            }
        }
        private void cmbGroups_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            RefreshDataItemsCombobox();            
        }
        private ItemWrapper _selectedItem;
        private List<ItemWrapper> _formulas;
        /// <summary>
        /// Refills the scanner combo for the selected group and keeps the previous choice where it
        /// can: by name first, otherwise by the old index when the list length is unchanged.
        /// Example: with B at index 1 of 3 items, a new list of 3 without B keeps index 1; a new
        /// list of 4 gives -1, no selection. Setting SelectedIndex raises
        /// cmbDataItems_SelectedIndexChanged, which updates _selectedItem.
        /// </summary>
        private void RefreshDataItemsCombobox()
        {
            if (cmbGroups.SelectedItem != null)
            {
                var selectedGroup = cmbGroups.SelectedItem.Text;

                if (!string.IsNullOrWhiteSpace(selectedGroup))
                {
                    var selectedScanner = cmbDataItems.SelectedItem?.Text;
                    int index = cmbDataItems.SelectedIndex;
                    int itemsCount = cmbDataItems.Items.Count;

                    cmbDataItems.Items.Clear();
                    var scannerList = _manager.GroupsRelations[selectedGroup].ToList();
                    foreach (var scanner in scannerList)
                    {
                        cmbDataItems.Items.Add(scanner);
                        // Each item's Tag holds the manager's wrapper for that scanner name.
                        // RunClick and LoadDataIntoGrid unwrap it into a MarketScanner.
                        cmbDataItems.Items.Last().Tag = _manager.ComponentsByName[scanner];
                    }

                    int newIndex = -1;
                    newIndex = scannerList.IndexOf(selectedScanner);
                    if (newIndex < 0 && scannerList.Count == itemsCount)
                    {
                        newIndex = index;
                    }
                    cmbDataItems.SelectedIndex = newIndex;
                }
            }
        }

        /// <summary>
        /// Keeps _selectedItem equal to the chosen item's wrapper, or null when nothing is chosen,
        /// so Run with no selection does nothing.
        /// </summary>
        private void cmbDataItems_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            ItemWrapper wrapper = null;
            if (cmbDataItems.SelectedItem != null)
            {
                wrapper = cmbDataItems.SelectedItem.Tag as ItemWrapper;
            }

            _selectedItem = wrapper;
        }

        private bool _groupsInitialized = false;
        /// <summary>
        /// Runs once per control. It adds the Default group with id 0 and a Group column that the
        /// grid groups by, in descending order, and hooks drag and drop. It swaps in watch-list row
        /// behaviors and the group comparer, then replays queued records. As async void, any
        /// exception from the replay is not seen by the Load event.
        /// </summary>
        private async void InitializeGroups()
        {
            if (!_groupsInitialized)
            {
                var style = GetDefaultElementStyle(true, false);
                _groups.Add(new WatchGroupInfo(0, "Default", style));
                // Each row's value in this column is its group key (id, GroupIdSplitChar, name).
                // Drag and drop, row-header formatting and the group summary read it back.
                grdResults.MasterTemplate.Columns.Add(new GridViewTextBoxColumn("Group"));
                GroupDescriptor descriptor = new GroupDescriptor();
                descriptor.GroupNames.Add("Group", System.ComponentModel.ListSortDirection.Descending);
                grdResults.GroupDescriptors.Add(descriptor);

                //drag drop functionality
                var dragDropService = grdResults.GridViewElement.GetService<RadDragDropService>();
                dragDropService.PreviewDragDrop += Service_PreviewDragDrop;
                dragDropService.PreviewDragOver += Service_PreviewDragOver;
                dragDropService.PreviewDragStart += Service_PreviewDragStart;

                //drag settings
                var b = grdResults.GridBehavior as BaseGridBehavior;
                b.UnregisterBehavior(typeof(GridViewDataRowInfo));
                b.RegisterBehavior(typeof(GridViewDataRowInfo), new WatchRowSelectionGridBehavior());
                b.UnregisterBehavior(typeof(GridViewGroupRowInfo));
                b.RegisterBehavior(typeof(GridViewGroupRowInfo), new WatchGridGroupRowBehavior());

                // Group order comes from WatchGroupComparer rather than plain string order of the
                // keys.
                grdResults.MasterTemplate.GroupComparer = new WatchGroupComparer();

                _groupsInitialized = true;
                // The flag is set first so that LoadRecordsSymbols adds the parked records to the
                // grid instead of parking them again.
                await LoadRecordsSymbols(_recordsToLoad);
            }        
        }
        /// <summary>
        /// Prepares the grid for a run on the UI thread. It shows the progress panel, clears the
        /// records, buttons and both symbol dictionaries, adds this scan's indicator columns, and
        /// creates one detached row per symbol. AddNewRow later adds those rows to the grid one by
        /// one, in symbol order.
        /// </summary>
        private void BeginLoadSymbols()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(BeginLoadSymbols));
                return;
            }

            radScrollablePanel1.SuspendUpdate();
            pnlProgress.Cursor = Cursors.WaitCursor;
            pnlProgress.Visible = true;

            // The maximum is set only when there is more than one symbol. ShowProgress clamps
            // values into the bar's range either way.
            if (_currentScanner.Symbols.Count > 1)
            {
                ProgressBar1.Maximum = _currentScanner.Symbols.Count;
            }

            lblInfo.Text = "Priming scanner, please wait...";

            _records.Clear();
            imageButtons.Clear();
            grdResults.SuspendUpdate();
            AddColumns(_currentScanner.IndicatorColumns.Keys);
            _SymbolAlerts.Clear();
            _SymbolRows.Clear();

            // Rows are created but not yet added to the grid. _SymbolRows maps each symbol to the
            // row that AddNewRow will add once its history arrives.
            for (int i = 0; i < _currentScanner.Symbols.Count; i++)
            {
                var symbol = _currentScanner.Symbols[i];
                var row = grdResults.Rows.NewRow();
                row.Height = 25;
                _SymbolRows.Add(symbol, row);
                _SymbolAlerts.Add(symbol, new List<Modulus.TradeScript.Alert>());
            }

            // Clears the previous run's rows. The new detached rows are not in the collection, so
            // they are unaffected.
            grdResults.Rows.Clear();
            // Indicator cells that have a scanner color cell element are set to highlight only,
            // with a 5000 interval. Rows that return no such element are skipped by the null
            // check.
            foreach (var row in _SymbolRows.Values)
            {
                foreach (var item in _currentScanner.IndicatorColumns)
                {
                    var cell = grdResults.TableElement.GetCellElement(row, grdResults.Columns[item.Key]) as DataGridViewTextBoxScannerColorCell;
                    if (cell != null)
                    {
                        cell.HighlightOnly = true;
                        cell.Interval = 5000;
                    }
                }
            }

            grdResults.ResumeUpdate(false);
            radScrollablePanel1.ResumeUpdate(false);
            radScrollablePanel1.Invalidate();
        }

        /// <summary>
        /// Adds one scanner color column per indicator name, using the name for both caption and
        /// column name. This lets cells be addressed by alert name and lets StopScanner remove the
        /// columns.
        /// </summary>
        private void AddColumns(IEnumerable<string> columns)
        {
            grdResults.Columns.BeginUpdate();
            foreach (var item in columns)
            {
                var column = new DataGridViewTextBoxScannerColorColumn(grdResults);

                column.HeaderText = item;
                column.Name = item;
                column.MinWidth = 100;
                column.Width = 150;
                column.AllowResize = true;
                column.AutoSizeMode = BestFitColumnMode.DisplayedCells;
                grdResults.Columns.Add(column);
            }
            grdResults.Columns.EndUpdate();
        }

        /// <summary>
        /// Background loader. It validates every script first, which also fills _formulas for
        /// GetScriptFromText. Then, for each symbol in order, it fetches history, adds the row on
        /// the UI thread, and either copies stored signal dates or builds the alerts, subscribing
        /// live symbols to the feed. It returns false without loading when a script fails or there
        /// is no data manager. A stop breaks the loop, but the load still finishes through
        /// OnDataLoaded.
        /// </summary>
        public async Task<bool> LoadAllSymbolsIntoMemory()
        {
            if (_dataManager == null || 
                !await TestScripts())
            {
                return false;
            }
            // Bars requested per symbol: 300 normally, 25 when stored signals cover the end date.
            // In that case the indicator cells come from the stored dates, and the bars only
            // supply price, volume and trade time.
            int historyCount = 300;

            // When no stored time frame matches, FirstOrDefault returns a default KeyValuePair
            // whose Value is null. The check below reads that as no stored data and stops before
            // touching Key.
            var scannerTime = _currentScanner.DataFilesByTimeFrame.FirstOrDefault(k => k.Key.Equals(_currentScanner.TimeFrame));
            List<MarketScannerSignals> exData = null;

            // Stored signals are reused only for a historical run whose saved results were
            // calculated up to or past the chosen end date. Example: results saved through day 10
            // with end date day 8 are reused; end date day 12 recomputes with alerts.
            if (scannerTime.Value != null && !_isLive && scannerTime.Key.LastCalculatedDate.Value >= _historicalEndDate.Value)
            {
                exData = MktScannerCalculator.LoadExistingSignalsData(_currentScanner, _currentScanner.TimeFrame);

                if (exData != null)
                {
                    historyCount = 25;
                }
            }
            for (int i = 0; i < _currentScanner.Symbols.Count; i++)
            {
                if (isStoped)
                {
                    break;
                }
                var symbol = _currentScanner.Symbols[i];
                ShowProgress(symbol.Name, i);
                var row = _SymbolRows[symbol];
                // Live mode asks for the latest historyCount bars. Historical mode asks for
                // historyCount bars ending at the chosen end date.
                var histResults = _isLive ? 
                    await _dataManager.GetHistory(
                        selectedFeedKey, 
                        symbol, 
                        _currentScanner.TimeFrame.Periodicity, 
                        _currentScanner.TimeFrame.Interval, 
                        historyCount) 
                    : 
                    await _dataManager.GetHistory(
                        selectedFeedKey,
                        symbol, 
                        _currentScanner.TimeFrame.Periodicity, 
                        _currentScanner.TimeFrame.Interval,
                        _historicalEndDate.Value,
                        historyCount);

                // AddNewRow blocks until the UI thread has added the row, so the row holds its
                // Trade Time before any alert compares against it.
                AddNewRow(symbol, row, histResults.Data);

                // With stored data no alerts are created for the symbol. Its alert list stays
                // empty, so quotes, Start clicks and script errors do nothing for it.
                if (exData != null && !_isLive)
                {
                    var exSymbolData = exData.Where(d => d.Symbol.Equals(symbol));

                    InsertExistingData(row, exSymbolData);
                }
                else
                {
                    // Not awaited, because InsertDataIntoAlert is async void. A symbol's alerts
                    // may join its list after the loop has moved on to the next symbol.
                    InsertDataIntoAlert(i, symbol, histResults.Data);
                }
                if (_isLive)
                {
                    // Until the symbol's alerts are in its list, OnNewQuote finds the list empty
                    // and ignores its quotes.
                    _dataManager.Subscribe(selectedFeedKey, symbol);
                }
            }
            // Also runs after a stop breaks the loop, so the progress panel is hidden and the rows
            // added so far get records.
            OnDataLoaded();
            return true;
        }

        /// <summary>
        /// Finishes a load on the UI thread. AddRowsToGroup creates records for the rows added so
        /// far, the progress panel is hidden and the script-error dialog is rearmed for the next
        /// run.
        /// </summary>
        private void OnDataLoaded()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnDataLoaded));
                return;
            }
            radScrollablePanel1.SuspendUpdate();

            AddRowsToGroup();
            
            lblInfo.Text = String.Empty;

            pnlProgress.Visible = false;
            pnlProgress.Cursor = Cursors.Arrow;

            radScrollablePanel1.ResumeUpdate(false);
            radScrollablePanel1.Invalidate();

            m_dialogShown = false;
        }

        /// <summary>
        /// Shows the current symbol's name and position. It posts to the UI thread with BeginInvoke
        /// so the loader is not held up. Values are clamped: with a maximum of 10, index 12 shows
        /// 10, and a negative index shows the minimum.
        /// </summary>
        private void ShowProgress(string title, int value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => ShowProgress(title, value)));
                return;
            }

            ProgressBar1.Value1 = value > ProgressBar1.Maximum ? 
                ProgressBar1.Maximum : 
                value < ProgressBar1.Minimum ? 
                    ProgressBar1.Minimum : 
                    value;

            this.lblSymbol.Text = title;
        }

        /// <summary>
        /// Fills a symbol's row from its newest bar and adds the row to the grid. Fewer than three
        /// bars leave zero price and volume and the text No Data; for a historical row, OnAlert's
        /// bar-time match can then never succeed. Price uses the symbol's decimals: 12.3456 with 2
        /// decimals becomes 12.35.
        /// </summary>
        private void AddNewRow(StructuredSymbol symbol, GridViewRowInfo row, List<BarData> bars)
        {
            if (this.InvokeRequired)
            {
                // Waits for the UI thread: the row holds its Trade Time before its alerts run.
                this.Invoke(new MethodInvoker(() => AddNewRow(symbol, row, bars)));
                return;
            }

            double volume = 0;
            double price = 0;
            string lastCalculatedTime = "No Data";

            // grab just the very end since we are determining what the
            // last MA/EVM/TICK value should be.
            if (bars != null &&
                bars.Count >= 3)
            {
                var lastBar = bars[bars.Count - 1];
                volume = lastBar.Volume;
                price = lastBar.ClosePrice;
                // Trade Time holds DateTime.ToString() in the current culture. OnAlert and
                // OnNewQuote write and compare the same format, so the cell text acts as the bar's
                // key.
                lastCalculatedTime = lastBar.TradeDate.ToString();
            }

            // Rows join the grid in loader order, which is symbol order. AddRowsToGroup and
            // grdResults_CellClick rely on grid row i being Symbols[i].
            grdResults.Rows.Add(row);

            grdResults.SuspendUpdate();

            row.Cells[_symbolColumn.Index].Value = symbol.Name; //name
            row.Cells[_volumeColumn.Index].Value = volume; //volume
            row.Cells[_lastColumn.Index].Value = price.ToString($"F{symbol.Decimals}"); //last
            row.Cells[_tradeTimeColumn.Index].Value = lastCalculatedTime; // trade time

            // The Start cell's element is wrapped in an image button and kept in imageButtons,
            // where the click and error handlers look it up by name.
            var cell = grdResults.TableElement.GetCellElement(row, _startColumn);

            imageButtons.Add(new GridViewImageButtonCell(cell));

            grdResults.ResumeUpdate(false);

            row.InvalidateRow();
        }

        /// <summary>
        /// Writes stored signals for a historical run. Each indicator cell gets the latest signal
        /// date on or before the end date, or null when the symbol has no signal for that column or
        /// none that early. Example: signals on days 3, 7 and 12 with end day 10 give day 7.
        /// </summary>
        private void InsertExistingData(GridViewRowInfo row, IEnumerable<MarketScannerSignals> exSymbolData)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => InsertExistingData(row, exSymbolData)));
                return;
            }

            foreach (var column in _currentScanner.IndicatorColumns)
            {
                var signal = exSymbolData.FirstOrDefault(d => d.IndicatorColumn == column.Key);
                var cell = row.Cells[column.Key];
                cell.Value = signal?.SignalDates?.LastOrDefault(d => d <= _historicalEndDate.Value);
            }
        }
        /// <summary>
        /// Builds one alert per indicator column for a symbol and feeds it the history. The alert's
        /// Symbol holds the symbol's index in Symbols as text; OnAlert and oScript_ScriptError
        /// parse it back to find the row.
        /// </summary>
        private async void InsertDataIntoAlert(int symbolIndex, StructuredSymbol symbol, List<BarData> bars)
        {
            foreach (var column in _currentScanner.IndicatorColumns)
            {
                var oAlert = new Modulus.TradeScript.Alert
                {
                    License = "YOUR-TRADESCRIPT-LICENSE-KEY",
                    AlertName = column.Key,
                    Symbol = symbolIndex.ToString()
                };
                oAlert.OnScriptError += oScript_ScriptError;
                oAlert.OnAlert += OnAlert;

                // In a historical run the script is set before the bars are appended, which lets
                // the alert fire on the history and OnAlert mark a signal on the newest bar. In
                // Live mode the bars go in first and the script is set afterwards.
                if (!_isLive)
                {
                    oAlert.AlertScript = await GetScriptFromText(column.Value);
                }

                foreach (BarData bar in bars)
                {
                    oAlert.AppendBar(bar);
                }

                if (_isLive)
                {
                    oAlert.AlertScript = await GetScriptFromText(column.Value);
                }

                // The list was created in BeginLoadSymbols. OnNewQuote reads the current bar from
                // the first alert in it.
                _SymbolAlerts[symbol].Add(oAlert);
            }
        }

        public string selectedFeedKey { get; private set; }

        /// <summary>
        /// True when no historical end date is set, that is, when Live was chosen at the last Run
        /// or no run has happened yet.
        /// </summary>
        private bool _isLive
        {
            get
            {
                return _historicalEndDate == null;
            }
        }
        private DateTime? _historicalEndDate;

        /// <summary>
        /// Entry point for scheduler results. It rejects non-scanner tasks, time frames without a
        /// last calculation date and data objects that are not scanners, each with its own message.
        /// Otherwise it sets the controls for a historical run at that date and time frame,
        /// triggers Run and loads the stored signals. A null result means success.
        /// </summary>
        public string LoadDataToGrid(ISchedulerDataEvent task)
        {
            string result = null;
            if (task.ComponentType == ComponentType.MarketScanner)
            {
                var downTf = (task.TimeFrame as DownloadedTimeFrame);
                if (downTf != null &&
                    downTf.LastCalculatedDate != null)
                {
                    var scanner = (task.DataObject as MarketScanner);
                    if (scanner != null)
                    {
                        _selectedItem = _manager.ComponentsByName[scanner.Name];

                        // These controls feed LoadScanner, which RunClick calls: end date,
                        // Historical mode, periodicity index and interval.
                        dtpEndDate.Value = downTf.LastCalculatedDate.Value;
                        radioHistorical.IsChecked = true;
                        cmbPeriodicity.SelectedIndex = (int)downTf.Periodicity;
                        spinInterval.Value = downTf.Interval;

                        // No event data is passed because RunClick reads only _selectedItem, set
                        // just above. If a scan is running, the stop confirmation appears first.
                        RunClick(null, null);

                        List<MarketScannerSignals> exData = MktScannerCalculator.LoadExistingSignalsData(scanner, task.TimeFrame);

                        if (exData != null)
                        {
                            LoadDataIntoGrid(exData, scanner.Name);
                        }
                        else
                        {
                            result = "There is no data to show.";
                        }
                    }
                    else
                    {
                        result = "There is no data to show, data error.";
                    }
                }
                else
                {
                    result = "There is no data to show, Time Frame error.";
                }
            }
            else
            {
                result = "There is no data to show, wrong data type.";
            }
            return result;
        }
        /// <summary>
        /// Steps through the group combo one index at a time; each change refills cmbDataItems. The
        /// first group that lists a scanner with the given name selects it and makes it
        /// _currentScanner. When no name matches, the last group stays selected.
        /// </summary>
        public void LoadDataIntoGrid(List<MarketScannerSignals> data, string selectionName)
        {
            for (int i = 0; i < cmbGroups.Items.Count; i++)
            {
                cmbGroups.SelectedIndex = i;

                var cmbItem = cmbDataItems.Items.FirstOrDefault(it => it.Text == selectionName);

                if (cmbItem != null)
                {
                    cmbDataItems.SelectedItem = cmbItem;

                    var selectedScanner = StoreSecurity.GetWrappedObject<MarketScanner>(cmbItem.Tag as ItemWrapper);

                    _currentScanner = selectedScanner;

                    return;
                }
            }
        }

        private void AddRowsToGroup()
        {
            // Grid row i is taken to be Symbols[i]. AddNewRow adds the rows in symbol order; a load
            // stopped while priming has rows only for the symbols primed before the stop.
            for (int i = 0; i < _currentScanner.Symbols.Count && i < grdResults.Rows.Count; i++)
            {
                var symbol = _currentScanner.Symbols[i];

                // Price and volume are passed as the cells' text; InitializeRows parses them back
                // into the record.
                InitializeRows(
                    grdResults.Rows[i],
                    _currentScanner.Symbols[i],
                    _currentScanner.IndicatorColumns,
                    grdResults.Rows[i].Cells[_lastColumn.Index].Value?.ToString(),
                    grdResults.Rows[i].Cells[_volumeColumn.Index].Value?.ToString(),
                    $"C{symbol.Decimals}",
                    "N0");
            }
        }

        /// <summary>
        /// Reacts to an alert firing. It finds the row from the index carried in the alert's
        /// Symbol, keeps historical firings only for the row's own bar, styles that indicator's
        /// cell and writes the row's trade time into it. Stopped scans, a disposed control and
        /// indexes past the symbol list are ignored.
        /// </summary>
        private void OnAlert(object sender, Modulus.TradeScript.AlertEventArgs alertEventArgs)
        {
            if (this.isStoped || this.IsDisposed || _currentScanner == null)
            {
                return;
            }

            var symbolIndex = int.Parse(alertEventArgs.Symbol);
            if (symbolIndex >= _currentScanner.Symbols.Count)
            {
                return;
            }

            // The indexer throws if the symbol has no row, which BeginLoadSymbols rules out for
            // the current scan's symbols.
            var row = _SymbolRows[_currentScanner.Symbols[symbolIndex]];

            if (row == null)
            {
                return;
            }
            // While a historical run's history goes in, the alert also fires for older bars: only
            // its signal on the row's bar (the newest, its Trade Time) marks the cell.
            var alert = (Modulus.TradeScript.Alert)sender;
            DateTime barTime = default(DateTime);
            double open = 0, high = 0, low = 0, close = 0;
            long volume = 0;
            // The record at index RecordCount is taken as the newest bar. String equality with the
            // Trade Time cell works because both sides come from DateTime.ToString().
            if (!_isLive && (!alert.GetRecordByIndex(alert.RecordCount, ref barTime, ref open, ref high, ref low, ref close, ref volume)
                || barTime.ToString() != row.Cells[_tradeTimeColumn.Index].Value as string))
            {
                return;
            }
            // With no setup-panel styles yet, a Default entry keeps the dictionary from being
            // empty. It styles only an alert whose name is Default.
            if (_scannerCellProperties.Count == 0)
            {
                _scannerCellProperties.Add("Default", M4.Watch.WatchStyleHelper.DefaultCellStyle);
            }
            foreach (var item in _scannerCellProperties)
            {
                if (alertEventArgs.AlertName == item.Key)
                {
                    if (item.Value.BorderStyle != null)
                    {
                        row.Cells[alertEventArgs.AlertName].Style.BorderBottomColor = item.Value.BorderStyle.BotColor;
                        row.Cells[alertEventArgs.AlertName].Style.BorderBottomWidth = item.Value.BorderStyle.BotWidth;
                        row.Cells[alertEventArgs.AlertName].Style.BorderLeftColor = item.Value.BorderStyle.LeftColor;
                        row.Cells[alertEventArgs.AlertName].Style.BorderLeftWidth = item.Value.BorderStyle.LeftWidth;
                        row.Cells[alertEventArgs.AlertName].Style.BorderRightColor = item.Value.BorderStyle.RightColor;
                        row.Cells[alertEventArgs.AlertName].Style.BorderRightWidth = item.Value.BorderStyle.RightWidth;
                        row.Cells[alertEventArgs.AlertName].Style.BorderTopColor = item.Value.BorderStyle.TopColor;
                        row.Cells[alertEventArgs.AlertName].Style.BorderTopWidth = item.Value.BorderStyle.TopWidth;
                    }
                    row.Cells[alertEventArgs.AlertName].Style.Font = item.Value.TextProperties.Font;
                    row.Cells[alertEventArgs.AlertName].Style.ForeColor = item.Value.TextProperties.FontColor;
                    row.Cells[alertEventArgs.AlertName].Style.BackColor = item.Value.TextProperties.BackColor;
                }
            }
            // The mark is the bar's time, not a flag, so the indicator cell shows when the signal
            // happened.
            row.Cells[alertEventArgs.AlertName].Value = row.Cells[_tradeTimeColumn.Index].Value;
        }
        /// <summary>
        /// Handles a script error once per load. It checks the symbol's Start button, clears the
        /// scripts of all that symbol's alerts, and shows the error, offering the alert's script
        /// help when there is any. The flag is set before the early returns, so an error that
        /// returns early still suppresses later dialogs in the same load.
        /// </summary>
        private void oScript_ScriptError(object sender, Modulus.TradeScript.ScriptErrorEventArgs scriptErrorEventArgs)
        {
            if (m_dialogShown)
            {
                return;
            }
            m_dialogShown = true;
            // The alert's Symbol carries the symbol index set in InsertDataIntoAlert.
            var symbolIndex = int.Parse(scriptErrorEventArgs.Symbol);
            var symbol = _currentScanner.Symbols[symbolIndex];
            var allAlerts = _SymbolAlerts[symbol];

            if (allAlerts == null || allAlerts.Count == 0)
            {
                return;
            }

            var row = _SymbolRows[symbol];
            var cells = grdResults.TableElement.GetCellElement(row, _startColumn).Children;
            if (cells == null)
            {
                return;
            }
            GridViewImageButtonCell btn = null;
            // Each child overwrites btn, so the match for the last child wins; if the last child
            // has no match, btn is null and the handler returns.
            foreach (var cell in cells)
            {
                btn = imageButtons.FirstOrDefault(f => f.Name == cell.Name);
            }
            if (btn == null)
            {
                return;
            }

            btn.Checked = true;
            btn.IsChecked();

            // Clearing the scripts matches the checked Start button, which grdResults_CellClick
            // also maps to empty scripts.
            foreach (var scan in allAlerts)
            {
                scan.AlertScript = string.Empty;
            }

            var alert = allAlerts.FirstOrDefault(a => a.AlertName == scriptErrorEventArgs.AlertName);
            if (alert != null && !string.IsNullOrEmpty(alert.ScriptHelp))
            {
                if (RadMessageBox.Show(
                    $"Your script generated an error: {Environment.NewLine}" +
                    $"{scriptErrorEventArgs.Description}{Environment.NewLine}" +
                    "Would you like to view help regarding this error?", "Error:", MessageBoxButtons.YesNo, RadMessageIcon.Error) == DialogResult.Yes)
                {
                    RadMessageBox.Show(alert.ScriptHelp, scriptErrorEventArgs.Symbol, MessageBoxButtons.OK, RadMessageIcon.Info);
                }
            }
            else
            {
                RadMessageBox.Show($"Your script generated an error:{Environment.NewLine}{scriptErrorEventArgs.Description}",
                    scriptErrorEventArgs.Symbol, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }
        }        

        /// <summary>
        /// Builds _formulas, the named formulas that GetScriptFromText substitutes, then expands
        /// and validates each non-empty indicator script. The first invalid script shows an error,
        /// with help on request, and returns false to stop the run. With no current scanner it
        /// returns false; an empty script counts as valid.
        /// </summary>
        private async Task<bool> TestScripts()
        {
            _formulas = new List<ItemWrapper>();
            _formulas.AddRange(frmMain.GInstance.DefaultFormulas);
            _formulas.AddRange(frmMain.GInstance.GetCustomIndicators());
            var script = new Modulus.TradeScript.Validator
            {
                License = "YOUR-TRADESCRIPT-LICENSE-KEY"
            };

            if (_currentScanner != null)
            {
                foreach (var alert in _currentScanner.IndicatorColumns)
                {
                    // Validate returns non-empty text for an invalid script and empty text for a
                    // valid one.
                    var valid = "";
                    if (!string.IsNullOrEmpty(alert.Value))
                    {
                        valid = script.Validate(await GetScriptFromText(alert.Value));
                    }
                    if (!string.IsNullOrEmpty(valid))
                    {
                        if (!string.IsNullOrEmpty(script.ScriptHelp))
                        {
                            if (RadMessageBox.Show("Your script generated an error. Would you like to view help regarding this error?", "Confirm", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
                            {
                                RadMessageBox.Show(script.ScriptHelp, "Help:", MessageBoxButtons.OK, RadMessageIcon.Error);
                            }
                        }
                        else
                        {
                            RadMessageBox.Show("Your script generated an error.", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces each {Name} token with the normalized text of that item's formula, for items
        /// that unwrap to a RelativeStrengthFormula. Example: with a formula named X, the {X} in
        /// "{X} &gt; 0" is replaced by X's formula. It needs _formulas from TestScripts; before
        /// that, the foreach over null throws.
        /// </summary>
        private async Task<string> GetScriptFromText(string textScript)
        {
            string result = textScript;
            foreach (ItemWrapper item in _formulas)
            {
                if (item != null)
                {
                    // The bare name is tested, but only the braced form is replaced, so a name
                    // written without braces is left as it is.
                    if (result.Contains(item.Name))
                    {
                        var rsObj = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(item);
                        if (rsObj != null)
                        {
                            string s = ScriptHelper.Normalize(await rsObj.GetFormula());
                            result = result.Replace("{" + item.Name + "}", s);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Chart request for a clicked symbol: the scan's periodicity and interval with 2000 bars.
        /// </summary>
        private ChartSelection GetSelection(ManagerSymbol symbol)
        {
            return new ChartSelection()
            {
                Periodicity = _currentScanner.TimeFrame.Periodicity,
                BarInterval = _currentScanner.TimeFrame.Interval,
                BarsCount = 2000,
                Symbol = symbol,
            };
        }

        /// <summary>
        /// Captions the hosting window, so Parent must be set when a scan loads.
        /// </summary>
        public void UpdateName(string name)
        {
            Parent.Text = "Scanner: " + name;
        }

        /// <summary>
        /// Live quote handler. It drops other feeds, stopped scans and historical runs, then moves
        /// to the UI thread. There it updates the row's Last and Trade Time and either appends a
        /// new bar to each of the symbol's alerts or folds the quote into their current bar. Invoke
        /// failures, such as on a disposed control, are swallowed.
        /// </summary>
        private void OnNewQuote(string feedKey, CommonObjects.WrappedQuote e)
        {
            if (feedKey != selectedFeedKey)
            {
                return;
            }

            if (isStoped ||
                !_isLive)
            {
                return;
            }

            if (InvokeRequired)
            {
                try
                {
                    Invoke(new NewQuoteDelegate(OnNewQuote), feedKey, e);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Alerts are looked up by equality, not by reference, since the quote carries its
                // own symbol instance.
                var symbolsAlerts = GetTSAlertObject(e.Symbol);
                if (symbolsAlerts == null || symbolsAlerts.Count == 0)
                {
                    return;
                }

                DateTime recordDate = default(DateTime);
                double open = 0;
                double high = 0;
                double low = 0;
                double close = 0;
                long volume = 0;

                // The first alert's newest record stands for all of the symbol's alerts; they all
                // received the same bars.
                if (!symbolsAlerts[0].GetRecordByIndex(symbolsAlerts[0].RecordCount, ref recordDate, ref open, ref high, ref low, ref close, ref volume))
                {
                    return;
                }
                
                // Incremented for every handled quote, whatever the periodicity; only the tick
                // branch reads it.
                _ticksAfterLastUpdate++;

                bool isNewRecord;
                DateTime currentRecordDate = recordDate;
                var quoteDate = e.Timestamp;

                DateTime tfDate = currentRecordDate;
                // For time bars, tfDate steps forward one time frame from the current bar until it
                // reaches the quote time. Example with 5-minute bars and the current bar at 10:00:
                // a 10:03 quote makes tfDate 10:05, is newer than 10:00, and appends a 10:05 bar.
                // A 10:04 quote then finds the 10:05 bar, keeps tfDate at 10:05 and edits that
                // bar.
                if (_currentScanner.TimeFrame.Periodicity != ManagerPeriodicity.Tick)
                {
                    while (tfDate < e.Timestamp)
                    {
                        tfDate = tfDate.AddTimeFrame(_currentScanner.TimeFrame);
                    }

                    // this is to create a new bar
                    isNewRecord = quoteDate > currentRecordDate;
                }
                else
                {
                    // For tick bars, the first quote after a reset opens a bar and the counter
                    // wraps at Interval. Example with Interval 3: quotes 1, 2 and 3 give new,
                    // edit, edit-and-reset, so quote 4 opens the next bar. With Interval 1 every
                    // quote opens a bar.
                    isNewRecord = _ticksAfterLastUpdate == 1;
                    tfDate = e.Timestamp;
                    if (_ticksAfterLastUpdate == _currentScanner.TimeFrame.Interval)
                    {
                        _ticksAfterLastUpdate = 0;
                    }
                }

                var currentTime = tfDate;

                // The row shows the quote's price and its bar's time, as AddNewRow writes them,
                // before the alerts run: a mark reads the time of the bar that made it.
                var symbolRow = _SymbolRows.First(r => r.Key.Equals(e.Symbol));
                var row = symbolRow.Value;
                row.Cells[_lastColumn.Index].Value = e.Last.ToString($"F{symbolRow.Key.Decimals}");
                // A new bar shows its computed time and an edit keeps the current bar's time.
                // OnAlert copies this cell into the marked indicator cell.
                row.Cells[_tradeTimeColumn.Index].Value = (isNewRecord ? currentTime : recordDate).ToString();

                foreach (var alert in symbolsAlerts)
                {
                    if (isNewRecord)
                    {
                        // The new bar opens with the quote price as open, high, low and close,
                        // plus the quote's volume.
                        alert.AppendRecord(currentTime, e.Last, e.Last, e.Last, e.Last, e.Volume);
                    }
                    else
                    {
                        // Every alert gets the same edited bar, built from the first alert's
                        // record. The range widens to take in the quote, open and time stay, close
                        // becomes the quote price and the volume is replaced by the quote's.
                        if (e.Last > high)
                        {
                            high = e.Last;
                        }
                        if (e.Last < low)
                        {
                            low = e.Last;
                        }

                        alert.EditRecord(recordDate, open, high, low, e.Last, e.Volume);
                    }
                }
                // The record at the same index gets the quote time and price; rows without a
                // record are skipped.
                if (row != null && row.Index >= 0 && row.Index < _records.Count)
                {
                    var record = _records[row.Index];
                    try
                    {
                        record.Time = e.Timestamp;
                        record.Last = e.Last;
                    }
                    catch (Exception) { }
                }
            }
        }
        /// <summary>
        /// Loads the embedded green gradient bitmap, scales it to the given size and returns a
        /// fresh copy. Returns null when the resource is missing.
        /// </summary>
        public static Image GradientBar(int Width, int Height)
        {
            Stream zippedStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("M4.Images.gradient_green.bmp");
            if (zippedStream != null)
            {
                var resized = ResizeImage(new Bitmap(zippedStream), Width, Height);
                Bitmap bmp = new Bitmap(resized.Width, resized.Height);
                Graphics.FromImage(bmp).DrawImage(resized, 0, 0, resized.Width, resized.Height);
                return bmp;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Scales into a new bitmap with high-quality settings. Sizes below 1 become 1, because
        /// Bitmap rejects zero or negative sizes.
        /// </summary>
        private static Image ResizeImage(Image originalImage, int width, int height)
        {
            if (width < 1)
            {
                width = 1;
            }
            if (height < 1)
            {
                height = 1;
            }
            var destImage = new Bitmap(width, height);
            var graphics = Graphics.FromImage(destImage);
            graphics.CompositingQuality = CompositingQuality.HighQuality;
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            var rect = new Rectangle(0, 0, width, height);
            graphics.DrawImage(originalImage, rect);
            return destImage;
        }
        private static readonly Color DefaultBorderColor = ColorTranslator.FromHtml("#333333");
        private static readonly Color DefaultHeaderForeColor = ColorTranslator.FromHtml("#999999");
        private static readonly Color DefaultTextForeColor = ColorTranslator.FromHtml("#FFFFFF");
        private static readonly Color DefaultTextBackColor = ColorTranslator.FromHtml("#252526");
        private static readonly Color DefaultGroupForeColor = ColorTranslator.FromHtml("#888888");
        private static readonly Color DefaultGroupBackColor = ColorTranslator.FromHtml("#000000");

        /// <summary>
        /// Group rows take the group colors; otherwise the last-row variant changes only the text
        /// color.
        /// </summary>
        private M4.Forms.TextProperties GetDefaultTextProperties(bool isGroup, bool isLast)
        {
            var foreColor = DefaultTextForeColor;
            var backColor = DefaultTextBackColor;

            if (isGroup)
            {
                foreColor = DefaultGroupForeColor;
                backColor = DefaultGroupBackColor;
            }
            else if (isLast)
            {
                foreColor = DefaultGroupBackColor;
            }

            return new M4.Forms.TextProperties("Segoe UI", 12, true, false, false, foreColor, backColor);
        }
        /// <summary>
        /// A one-pixel border on all four sides in the default border color, created fresh on each
        /// read.
        /// </summary>
        private BorderStyleSelection GetDefaultBorderStyle
        {
            get
            {
                return new BorderStyleSelection()
                {
                    DrawBorder = true,
                    RightColor = DefaultBorderColor,
                    LeftColor = DefaultBorderColor,
                    BotColor = DefaultBorderColor,
                    TopColor = DefaultBorderColor,
                    RightWidth = 1,
                    LeftWidth = 1,
                    BotWidth = 1,
                    TopWidth = 1,
                };
            }
        }

        /// <summary>
        /// Returns the shared default style from WatchStyleHelper: the group style when isGroup is
        /// set, otherwise the cell style.
        /// </summary>
        private GridElementStyle GetDefaultElementStyle(bool isGroup, bool isLast)
        {
            GridElementStyle style = null;
            if (isGroup)
            {
                style = M4.Watch.WatchStyleHelper.DefaultGroupStyle;
            }
            else
            {
                style = M4.Watch.WatchStyleHelper.DefaultCellStyle;
            }
            return style;
        }
        /// <summary>
        /// Callback handed to each LoopSystemManager. It moves to the UI thread, stamps the source
        /// and forwards the data to the main form's trade panel. Invoke failures go to the output
        /// window.
        /// </summary>
        private void PostData(TradePanelData data)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<TradePanelData>(PostData), data);
                }
                catch (Exception ex)
                {
                    _frmMain.WriteOutput(ex);
                }
            }
            else
            {
                data.SystemSource = "Loop Trading System ";
                _frmMain.PostTradePanelData(data);
            }
        }

        /// <summary>
        /// Formula errors are reported as warnings in the alerts output and anything else goes to
        /// the output window. Being async void, it must catch its own exceptions.
        /// </summary>
        private async void CalculateFormulasColumnsData(ManagerSymbol symbol)
        {
            try
            {
                if (_columnsManager.DataColumnSelections.Count > 0)
                {
                    foreach (var selection in _columnsManager.DataColumnSelections)
                    {
                        var column = _columnsManager.Columns.FirstOrDefault(c => c.Name == selection.Key);

                        if (column != null && column.IsVisible)
                        {
                            for (int i = 0; i < _records.Count; i++)
                            {
                                var record = _records[i];
                                if (record.ManagerSymbol.Equals(symbol))
                                {
                                    var values = new List<BarData>();
                                    if (values.Count == 0)
                                    {
                                        continue;
                                    }

                                    var strFormula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(selection.Value.Formula);
                                    if (strFormula != null)
                                    {
                                        var sc = await strFormula.GetFormula();
                                        try
                                        {
                                            var result = _scriptManager.GetSeries(sc, symbol.Name, selectedFeedKey, values).GetResultSeries();
                                            if (result != null)
                                            {
                                                var cellValue = result.Last();
                                                var cell = grdResults.Rows[i].Cells[column.Index];
                                                var format = record.PriceFormat;

                                                cell.Value = cellValue.ToString(format);
                                                cell.Tag = cellValue;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            _frmMain.WriteWarningOutput(ex.Message, OutputIcon.Warning, OutputType.Alerts);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
        }

        /// <summary>
        /// Keeps each record's ExtraFields in step with an added or removed data column. On add, a
        /// record without the key gets an empty value, and the cell in the grid row at the same
        /// index gets the default style. On removal, the key is dropped.
        /// </summary>
        private void OnColumnAddedDeleted(string columnHeader, bool added)
        {
            lock (_records)
            {
                var cellStyle = M4.Watch.WatchStyleHelper.DefaultCellStyle;
                for (int i = 0; i < _records.Count; i++)
                {
                    var elem = _records[i];
                    if (!elem.ExtraFields.ContainsKey(columnHeader) & added)
                    {
                        elem.ExtraFields.Add(columnHeader, "");
                        UpdateCellStyle(grdResults.Rows[i].Cells[columnHeader], cellStyle, true);
                    }
                    else if (elem.ExtraFields.ContainsKey(columnHeader) && !added)
                    {
                        elem.ExtraFields.Remove(columnHeader);
                    }
                }
            }
            if (Parent is DockWindow)
            {
                int width = 10;
                for (int i = 0; i < grdResults.ColumnCount; i++)
                    width += grdResults.Columns[i].IsVisible ?
                        grdResults.Columns[i].MinWidth : 0;
            }
        }
        /// <summary>
        /// Creates the record for a scanned row once groups exist. It goes in the Default group
        /// with its own loop-system manager and is appended to _records; appending in row order
        /// keeps _records[i] with grid row i. Before InitializeGroups has run, nothing is created.
        /// </summary>
        private void InitializeRows(GridViewRowInfo row, StructuredSymbol symbol, Dictionary<string, string> indicatorColumns, string price, string volume, string formatNumberDouble, string formatNumberInt)
        {
            if (_groupsInitialized)
            {
                ManagerSymbol manSym = new ManagerSymbol(symbol.Name);
                LoopSystemManager loopMan = new LoopSystemManager(selectedFeedKey, _dataManager, manSym, PostData);
                DataGridRecord record = new DataGridRecord(manSym, _defaultGroupIdName,  loopMan);
                lock (_records)
                {
                    // A copy of the indicator map, so record edits do not change the scanner's
                    // columns.
                    record.ExtraFields = new Dictionary<string, string>(indicatorColumns);
                    record.PriceFormatInt = formatNumberInt;
                    record.Description = symbol.FullName;
                    record.Decimals = symbol.Decimals;

                    double val;
                    // A whole-number volume goes to Volume: the text 1500 gives 1500.
                    if (double.TryParse(volume, out val))
                    {
                        if (val % 1 == 0)
                        {
                            record.Volume = (int)val;
                        }
                        else
                        {
                            record.Last = val;
                        }
                    }

                    // A dollar sign is blanked before the decimal parse; text that does not parse
                    // leaves Last unchanged.
                    price = price?.Replace('$', ' ');
                    decimal newLast;
                    if (decimal.TryParse(price, out newLast))
                    {
                        record.Last = (double)newLast;
                    }
                    record.PriceColor = Color.Black;
                    _records.Add(record);
                }
            }
        }
        /// <summary>
        /// Adds a symbol at the top of both the grid and _records, in the named group. A plain name
        /// without GroupIdSplitChar is first made a group if needed and turned into its full key. A
        /// symbol already present is ignored. The record gets the menu's loop system, the current
        /// description setting and an empty value for every data column, and the symbol is
        /// subscribed to the feed.
        /// </summary>
        private void AddSymbolToGrid(ManagerSymbol symbol, string group, string description)
        {
            if (!group.Contains(WatchGroupComparer.GroupIdSplitChar))
            {
                AddNewGroup(group, null);
                lock (_groups)
                {
                    if (_groups.ContainsName(group))
                    {
                        var selectedGroup = _groups[group];
                        group = selectedGroup.Id + WatchGroupComparer.GroupIdSplitChar + selectedGroup.Name;
                    }
                    else
                    {
                        throw new ArgumentException("Invalid group name", nameof(group));
                    }
                }
            }
            DataGridRecord record;
            lock (_records)
            {
                if (_records.Any(row => row.ManagerSymbol.Equals(symbol)))
                {
                    return;
                }
                var newRow = grdResults.Rows.NewRow();
                // Inserting at index 0 in both the grid and _records keeps row and record indexes
                // equal.
                grdResults.Rows.Insert(0, newRow);
                var lsMan = new LoopSystemManager(selectedFeedKey, _dataManager, symbol, PostData);
                record = new DataGridRecord(symbol, group, lsMan);
                record.Group = group;
                _records.Insert(0, record);
                Watch(symbol);
                var system = mnuRunSystem.Tag as ItemWrapper;
                if (system != null && record.LoopSystemData != null)
                {
                    record.LoopSystemData.SetSystem(system);
                }
            }
            record.Description = description;
            record.ShowDescription = mnuAddInstrumentName.IsChecked;
            foreach (var elem in DataColumnSelections)
            {
                record.ExtraFields.Add(elem.Key, "");
            }
            ExpandGroup(group);
            grdResults.TableElement.Update(GridUINotifyAction.DataChanged);
            GetHistoryForFormulaSelections(symbol);
        }
        /// <summary>
        /// Expands the first group whose header equals the given text; with no match, nothing
        /// changes.
        /// </summary>
        private void ExpandGroup(string group)
        {
            for (int i = 0; i < grdResults.Groups.Count; i++)
            {
                if (grdResults.Groups[i].Header == group)
                {
                    if (!grdResults.Groups[i].IsExpanded)
                    {
                        grdResults.Groups[i].Expand();
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Symbols with a blank name get no formula data; the others have their formula columns
        /// computed.
        /// </summary>
        private void GetHistoryForFormulaSelections(ManagerSymbol symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol.Name))
            {
                return; //Cant recieve history for error name.
            }
            foreach (var columnSelection in _columnsManager.DataColumnSelections.Values)
            {
            }
            CalculateFormulasColumnsData(symbol);
        }

        private void Watch(ManagerSymbol symbol)
        {
            _dataManager.Subscribe(selectedFeedKey, symbol);
            GetHistoryForFormulaSelections(symbol);
        }

        /// <summary>
        /// Before InitializeGroups, the list is parked in _recordsToLoad and replayed later.
        /// Afterwards each entry's group key is split on GroupIdSplitChar. A non-default name
        /// creates its group with that id if it is missing; for Default, the group takes the id and
        /// its records are renamed. Entries with a symbol name are then added to the grid, so blank
        /// symbols only set up groups. decimal.Parse throws on a non-numeric id.
        /// </summary>
        public async Task LoadRecordsSymbols(List<Tuple<ManagerSymbol, string>> records)
        {
            if (_groupsInitialized == true)
            {
                foreach (var item in records)
                {
                    var split = item.Item2.Split(new string[] { WatchGroupComparer.GroupIdSplitChar }, StringSplitOptions.None);
                    decimal id = decimal.Parse(split[0]);
                    if (split[1] != "Default")
                    {
                        AddNewGroup(split[1], id);
                    }
                    else
                    {
                        // Example: a key made of 5, GroupIdSplitChar and Default sets Default's id
                        // to 5, moves records keyed with the old default key to the id-5 key, and
                        // updates _defaultGroupIdName to match.
                        lock (_groups)
                        {
                            _groups["Default"].Id = id;
                        }
                        lock (_records)
                        {
                            var newDefaultGroupIdName = id + WatchGroupComparer.GroupIdSplitChar + "Default";
                            foreach (var record in _records.Where(r => r.Group == _defaultGroupIdName))
                            {
                                record.Group = id + WatchGroupComparer.GroupIdSplitChar + "Default";
                            }
                            _defaultGroupIdName = newDefaultGroupIdName;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(item.Item1.Name))
                    {
                        AddSymbolToGrid(item.Item1, item.Item2, string.Empty);
                        // DoEvents lets the grid repaint between symbols of a long list, which
                        // also lets other handlers run in the middle of the loop.
                        Application.DoEvents();
                    }
                }
                await Task.Delay(1000);
            }
            else
            {
                _recordsToLoad = records;
            }
        }

        /// <summary>
        /// Any drag may start; PreviewDragOver decides where it can drop.
        /// </summary>
        private void Service_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            e.CanStart = true;
        }

        /// <summary>
        /// Group headers drop only on group headers. Data rows drop only on data rows and only when
        /// they hold a symbol, so the placeholder rows of groups cannot be dragged.
        /// </summary>
        private void Service_PreviewDragOver(object sender, RadDragOverEventArgs e)
        {
            if (e.DragInstance is GridGroupHeaderRowElement)
            {
                e.CanDrop = e.HitTarget is GridGroupHeaderRowElement;
            }
            if (e.DragInstance is GridDataRowElement)
            {
                var row = e.DragInstance as GridDataRowElement;

                e.CanDrop = row.RowInfo.Cells[_symbolColumn.Index].Value != null &&
                            row.RowInfo.Cells[_symbolColumn.Index].Value.ToString() != "" &&
                            e.HitTarget is GridDataRowElement;
            }
        }

        /// <summary>
        /// Dropping a group header on another gives the source group a new id between the target
        /// and its neighbour in the direction of travel. Dropping a row on a row of the same group
        /// reorders it; dropping it on a row of another group moves it into that group.
        /// </summary>
        private void Service_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            var source = e.DragInstance as GridGroupHeaderRowElement;
            if (source != null)
            {
                var s = source;
                var t = e.HitTarget as GridGroupHeaderRowElement;
                if (t != null)
                {
                    decimal parsedTaqrgetId;
                    var target = t.RowInfo as GridViewGroupRowInfo;
                    var sourceInfo = s.RowInfo as GridViewGroupRowInfo;

                    // The first element of a group key holds the id, GroupIdSplitChar and name
                    // text; the id part is parsed as a decimal.
                    var targetKey = target.Group.Key as object[];
                    var sourceKey = sourceInfo.Group.Key as object[];

                    var targetSplitValues = targetKey[0].ToString().Split(new string[] { WatchGroupComparer.GroupIdSplitChar }, StringSplitOptions.None);
                    var sourceValues = sourceKey[0].ToString().Split(new string[] { WatchGroupComparer.GroupIdSplitChar }, StringSplitOptions.None);

                    var intTargetIds = _groups.Ids;

                    if (decimal.TryParse(targetSplitValues[0], out parsedTaqrgetId) &&
                        decimal.TryParse(sourceValues[0], out decimal intSourceId))
                    {
                        decimal newId = parsedTaqrgetId;
                        lock (_groups)
                        {
                            var sourceGroup = _groups[intSourceId];
                            // The source comes out before the new id is computed and goes back in
                            // with that id.
                            _groups.Remove(intSourceId); //temporarely removing it to avoid collision
                            // Moving toward larger ids, with ids 0, 100 and 200: dropping 0 on 100
                            // gives 100 - (100 - 200) / 2 = 150, between the target and the next
                            // larger id. Dropping on the largest id, 200, gives 300.
                            if (parsedTaqrgetId > intSourceId)
                            {
                                intTargetIds = intTargetIds.OrderBy(id => id).ToList();
                                if (parsedTaqrgetId != intTargetIds[intTargetIds.Count - 1])
                                {
                                    var nextValue = intTargetIds.FirstOrDefault(i => i > parsedTaqrgetId);
                                    newId = parsedTaqrgetId - (((parsedTaqrgetId - nextValue) / 2));
                                }
                                else
                                {
                                    newId = newId + 100;
                                }
                            }
                            else
                            {
                                // Otherwise the group moves toward smaller ids: dropping 200 on
                                // 100 gives 100 - (100 - 0) / 2 = 50, and dropping on the smallest
                                // id gives that id minus 100. A drop on the group itself also
                                // takes this branch.
                                intTargetIds = intTargetIds.OrderByDescending(id => id).ToList();
                                if (parsedTaqrgetId != intTargetIds[intTargetIds.Count - 1])
                                {
                                    var nextValue = intTargetIds.FirstOrDefault(i => i < parsedTaqrgetId);
                                    newId = parsedTaqrgetId - (((parsedTaqrgetId - nextValue) / 2));
                                }
                                else
                                {
                                    newId = newId - 100;
                                }
                            }
                            sourceGroup.Id = newId;
                            _groups.Add(sourceGroup);
                        }

                        // The group keeps its name under the new id. If it is Default,
                        // _defaultGroupIdName follows, so the menu checks still recognize it.
                        var sourceNewGroupName = newId + WatchGroupComparer.GroupIdSplitChar + sourceValues[1];

                        if (sourceValues[1] == "Default")
                        {
                            _defaultGroupIdName = sourceNewGroupName;
                        }
                        //move elements between string groups
                        lock (_records)
                        {
                            // Rows follow the group because their records' keys are renamed; the
                            // old key string comes from the source header.
                            foreach (var record in _records.Where(r => r.Group == sourceKey[0].ToString()))
                            {
                                record.Group = sourceNewGroupName;
                            }
                        }
                    }
                }
            }
            else
            {
                var dragInstance = e.DragInstance as GridDataRowElement;
                if (dragInstance != null)
                {
                    var sourceRow = dragInstance;
                    var target = e.HitTarget as GridDataRowElement;

                    // Rows without a Group value, or drops outside a data row, leave everything as
                    // it was.
                    var sourceInfo = sourceRow.RowInfo?.Cells["Group"]?.Value as string;
                    var targetInfo = target?.RowInfo?.Cells["Group"]?.Value as string;

                    if (sourceInfo == null ||
                        targetInfo == null)
                    {
                        return;
                    }

                    if (sourceInfo == targetInfo)
                    {
                        var template = sourceRow.Data.ViewTemplate;
                        int targetIndex = grdResults.Rows.IndexOf(target.RowInfo);
                        int sourceIndex = grdResults.Rows.IndexOf(sourceRow.RowInfo);
                        lock (_records)
                        {
                            //the rows in the _records are sorted just like the grids rows,
                            //so just move the row in the _records.
                            var ss = _records[sourceIndex];
                            _records.RemoveAt(sourceIndex);
                            _records.Insert(targetIndex, ss);
                        }
                        template.Rows.Move(sourceIndex, targetIndex);
                        return;
                    }

                    // Across groups only the record's key changes; the row keeps its index.
                    var indexOfRow = grdResults.Rows.IndexOf(sourceRow.RowInfo);
                    lock (_records)
                    {
                        _records[indexOfRow].Group = targetInfo;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the style dialog for whatever the right-click handler stored in mnuEditCell.Tag: a
        /// group row or a cell. The result goes to that group or to all groups, or to the cell, its
        /// row, its column or every cell, and it can be saved as the default style.
        /// </summary>
        private void mnuEditCell_Click(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action<object, EventArgs>(mnuEditCell_Click), sender, e);
                }
                catch (Exception ex)
                {
                    _frmMain.WriteOutput(ex);
                }
                return;
            }
            if (this.mnuEditCell.Tag is GridViewGroupRowInfo)
            {
                var info = this.mnuEditCell.Tag as GridViewGroupRowInfo;
                if (info != null)
                {
                    GridElementStyle startStyle;
                    lock (_groups)
                    {
                        // The indexer looks the group up by the header text.
                        startStyle = _groups[info.HeaderText].Style;
                    }
                    M4.Forms.frmTextProperties form = new M4.Forms.frmTextProperties(startStyle);
                    form.Text = "Cell Properties";
                    form.ShowApplyGroups = true;
                    form.ShowApplyColumn = false;
                    form.ShowApplyRow = false;
                    form.ShowTemplates = false;
                    var result = form.GetGridElementStyleDialog();
                    if (result == null)
                    {
                        return;
                    }
                    if (form.IsSaveDefault)
                    {
                        M4.Watch.WatchStyleHelper.SaveDefaultStyle(result, true);
                    }
                    if (form.IsApplyList)
                    {
                        foreach (GridViewRowInfo row in grdResults.Rows)
                        {
                            for (int c = 0; c < row.Cells.Count; c++)
                            {
                                var cell = row.Cells[c];
                                UpdateCellStyle(cell, result, true);
                            }
                        }
                    }
                    lock (_groups)
                    {
                        if (form.IsApplyGroups)
                        {
                            foreach (var gr in _groups)
                            {
                                gr.Style = result;
                            }
                        }
                        else
                            _groups[info.HeaderText].Style = result;
                    }
                    info.InvalidateRow();
                    grdResults.TableElement.Update(GridUINotifyAction.DataChanged);
                }
            }
            else if (mnuEditCell.Tag is GridViewCellInfo)
            {
                GridViewCellInfo info = this.mnuEditCell.Tag as GridViewCellInfo;
                if (info != null)
                {
                    var defaultStyle = GetDefaultElementStyle(false, false);
                    // A cell without its own font starts from the default cell style; otherwise
                    // its text and border settings start from its current style.
                    M4.Forms.TextProperties startText = info.Style.Font != null ?
                        new M4.Forms.TextProperties(info.Style.Font.FontFamily.Name, (int)info.Style.Font.Size, info.Style.Font.Bold, info.Style.Font.Italic, info.Style.Font.Underline, info.Style.ForeColor, info.Style.BackColor) :
                        defaultStyle.TextProperties;
                    BorderStyleSelection startBorder = info.Style.Font != null ?
                        new BorderStyleSelection()
                        {
                            DrawBorder = info.Style.DrawBorder,
                            BotColor = info.Style.BorderBottomColor,
                            TopColor = info.Style.BorderTopColor,
                            RightColor = info.Style.BorderRightColor,
                            LeftColor = info.Style.BorderLeftColor,
                            BotWidth = info.Style.BorderBottomWidth,
                            TopWidth = info.Style.BorderTopWidth,
                            RightWidth = info.Style.BorderRightWidth,
                            LeftWidth = info.Style.BorderLeftWidth
                        } :
                        defaultStyle.BorderStyle;
                    var startValue = new GridElementStyle(startText, startBorder);
                    var form = new M4.Forms.frmTextProperties(startValue);
                    form.Text = "Cell Properties";
                    form.ShowTemplates = false;
                    var result = form.GetGridElementStyleDialog();
                    if (result == null)
                    {
                        return;
                    }
                    if (form.IsSaveDefault)
                    {
                        M4.Watch.WatchStyleHelper.SaveDefaultStyle(result, false);
                    }
                    if (form.IsApplyList)
                    {
                        foreach (GridViewRowInfo row in grdResults.Rows)
                        {
                            for (int c = 0; c < row.Cells.Count; c++)
                            {
                                info = row.Cells[c];
                                UpdateCellStyle(info, result, true);
                            }
                        }
                    }
                    else
                    {
                        if (!form.IsApplyRow && !form.IsApplyColumn)
                        {
                            UpdateCellStyle(info, result, true);
                        }

                        if (form.IsApplyRow)
                        {
                            for (int c = 0; c < info.RowInfo.Cells.Count; c++)
                            {
                                info = info.RowInfo.Cells[c];
                                UpdateCellStyle(info, result, true);
                            }
                        }
                        if (form.IsApplyColumn)
                        {
                            foreach (GridViewRowInfo row in grdResults.Rows)
                            {
                                info = row.Cells[info.ColumnInfo.Index];
                                UpdateCellStyle(info, result, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a style's font and text color. With customizeFill it also turns on custom fill
        /// and border and sets a solid back color and four borders from the style. A null cell or
        /// style does nothing.
        /// </summary>
        private void UpdateCellStyle(GridViewCellInfo info, GridElementStyle style, bool customizeFill)
        {
            if (info == null ||
                style == null)
            {
                return;
            }
            var text = style.TextProperties;
            var border = style.BorderStyle;
            info.Style.Font = text.Font;
            info.Style.ForeColor = text.FontColor;
            if (customizeFill)
            {
                if (!info.Style.CustomizeFill)
                {
                    info.Style.CustomizeFill = true;
                    info.Style.CustomizeBorder = true;
                }
                info.Style.BackColor = text.BackColor;
                // The same color in all four back-color slots keeps the solid fill uniform.
                info.Style.BackColor2 = text.BackColor;
                info.Style.BackColor3 = text.BackColor;
                info.Style.BackColor4 = text.BackColor;
                info.Style.GradientStyle = GradientStyles.Solid;
                info.Style.DrawBorder = border.DrawBorder;
                info.Style.BorderBoxStyle = BorderBoxStyle.FourBorders;
                info.Style.BorderBottomColor = border.BotColor;
                info.Style.BorderTopColor = border.TopColor;
                info.Style.BorderRightColor = border.RightColor;
                info.Style.BorderLeftColor = border.LeftColor;
                info.Style.BorderBottomWidth = border.BotWidth;
                info.Style.BorderTopWidth = border.TopWidth;
                info.Style.BorderRightWidth = border.RightWidth;
                info.Style.BorderLeftWidth = border.LeftWidth;
                info.Style.BorderWidth = 2;
            }
        }

        /// <summary>
        /// Renames the right-clicked group, except Default. Separators are stripped from the new
        /// name, and a name already in use is refused. The group is re-added under the new name
        /// with its id nudged by 1E-10 to a free value, and its records move to the new key.
        /// </summary>
        private void mnuEditGroup_Click(object sender, EventArgs e)
        {
            if (_selectedGroup == null ||
                object.Equals(_selectedGroup, _defaultGroupIdName))
            {
                return;
            }
            var split = _selectedGroup.Split(new string[] { WatchGroupComparer.GroupIdSplitChar }, StringSplitOptions.None);
            var inp = new frmInputText();
            var text = inp.GetText(split[1], "Group Name", "Name", false, CharacterCasing.Normal);
            Application.DoEvents();
            if (text == null)
            {
                return;
            }
            text = text.Replace(WatchGroupComparer.GroupIdSplitChar, "");
            string newGroup = null;
            lock (_groups)
            {
                if (_groups.ContainsName(text))
                {
                    RadMessageBox.Show("Such group already exists!");
                    return;
                }
                var thId = decimal.Parse(split[0]);
                var info = _groups[thId];
                _groups.Remove(thId);
                var sign = "+";
                bool loop = true;
                // Example: id 100 with 100.0000000001 already taken. The step flips to minus and
                // comes back to 100, which equals the old id and so keeps the loop going; it ends
                // at 99.9999999999 if that id is free.
                while (loop)
                {
                    if (sign == "+")
                    {
                        thId += 0.0000000001M;
                    }
                    else
                    {
                        thId -= 0.0000000001M;
                    }
                    if (_groups.ContainsId(thId))
                    {
                        sign = "-";
                    }
                    else
                    {
                        loop = false;
                    }
                    if (thId == info.Id)
                    {
                        loop = true;
                    }
                }
                newGroup = thId + WatchGroupComparer.GroupIdSplitChar + text;
                _groups.Add(new WatchGroupInfo(thId, text, info.Style));
            }
            if (newGroup != null)
            {
                lock (_records)
                {
                    foreach (var r in _records.Where(r => r.Group == _selectedGroup))
                    {
                        r.Group = newGroup;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the right-clicked group, except Default. Its symbol records move to Default, and
        /// the last blank-named record found, the placeholder from AddNewGroup, is removed.
        /// </summary>
        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            if (_selectedGroup == null ||
                object.Equals(_selectedGroup, _defaultGroupIdName))
            {
                return;
            }
            var split = _selectedGroup.Split(new string[] { WatchGroupComparer.GroupIdSplitChar }, StringSplitOptions.None);
            decimal id = decimal.Parse(split[0]);
            lock (_groups)
            {
                if (_groups.ContainsName(split[1]))
                {
                    _groups.Remove(id);
                }
            }
            lock (_records)
            {
                DataGridRecord blankRecord = null;
                foreach (var r in _records.Where(r => r.Group == _selectedGroup))
                {
                    if (r.ManagerSymbol.Name != "")
                    {
                        r.Group = _defaultGroupIdName;
                    }
                    else
                    {
                        blankRecord = r;
                    }
                }
                if (blankRecord != null)
                {
                    _records.Remove(blankRecord);
                }
            }
        }

        /// <summary>
        /// Prompts for a name, strips separators and creates the group. AddNewGroup returns true
        /// when the name already exists, which only shows a message.
        /// </summary>
        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            var inp = new frmInputText();
            var text = inp.GetText("Group", "Group Name", "Name", false, CharacterCasing.Normal);
            Application.DoEvents();
            if (text == null)
            {
                return;
            }
            text = text.Replace(WatchGroupComparer.GroupIdSplitChar, "");
            if (AddNewGroup(text, null))
            {
                RadMessageBox.Show("Such group already exists!");
                return;
            }
        }

        private void mnuColorLink_Click(object sender, EventArgs e)
        {
            LinkColor = ColorSelector.GetNewColor(LinkColor, true, null);
        }

        /// <summary>
        /// Toggles showing instrument names in the records. Tooltips are on only while names are
        /// hidden, and grdResults_ToolTipTextNeeded returns early otherwise.
        /// </summary>
        private void mnuAddInstrumentName_Click(object sender, EventArgs e)
        {
            mnuAddInstrumentName.IsChecked = !mnuAddInstrumentName.IsChecked;
            grdResults.ShowItemToolTips = !mnuAddInstrumentName.IsChecked;
            foreach (var record in _records)
            {
                record.ShowDescription = mnuAddInstrumentName.IsChecked;
            }
        }

        /// <summary>
        /// Sets the decimals of the selected row's record and reformats every non-whole numeric
        /// cell in that row as US currency with that many places. Whole numbers, such as volumes,
        /// are left alone, and a negative result from the picker changes nothing.
        /// </summary>
        private void mnuDecimalPlaces_Click(object sender, EventArgs e)
        {
            if (grdResults.SelectedRows.Count > 0)
            {
                DataGridRecord record = null;
                var row = grdResults.SelectedRows[0];
                try
                {
                    record = _records[row.Index];
                }
                catch (Exception ex)
                {
                    _frmMain.WriteOutput(ex);
                }
                if (record != null)
                {
                    var g = new frmSelectNumber("Decimals", 15, 0, record.Decimals, 0);
                    var gdgh = g.GetNumber();
                    if (gdgh >= 0)
                    {
                        record.Decimals = gdgh;

                        for (int i = 0; i < row.Cells.Count; i++)
                        {
                            double val;
                            if (row.Cells[i].Value != null &&
                                double.TryParse(row.Cells[i].Value.ToString(), out val))
                            {
                                if (val % 1 != 0)
                                {
                                    row.Cells[i].Value = Format.ToUsCurrency(val, gdgh);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the 32nds menu item's checked state to the selected row's record.
        /// </summary>
        private void mnuFormat32_Click(object sender, EventArgs e)
        {
            if (grdResults.SelectedRows.Count > 0)
            {
                DataGridRecord record = null;
                var row = grdResults.SelectedRows[0];
                try
                {
                    record = _records[row.Index];
                }
                catch (Exception ex)
                {
                    _frmMain.WriteOutput(ex);
                }
                if (record != null)
                {
                    record.FormatOf32 = mnuFormat32.IsChecked;
                }
            }
        }

        /// <summary>
        /// Adds a group unless the name exists, and returns whether it already existed. A new group
        /// gets the given id or the largest id plus 100 (ids 0 and 100 give 200), the default group
        /// style, and a placeholder record with a blank symbol that carries its key. Ids.Max needs
        /// at least one group, which Default provides after InitializeGroups. Names containing the
        /// separator throw.
        /// </summary>
        private bool AddNewGroup(string name, decimal? newId)
        {
            if (name.Contains(WatchGroupComparer.GroupIdSplitChar))
            {
                throw new ArgumentException($"Name of group cant contain separator value", nameof(name));
            }
            var style = GetDefaultElementStyle(true, false);
            decimal id;
            bool contains;
            lock (_groups)
            {
                var seed = _groups.Ids.Max();
                seed += 100;
                id = newId == null ? seed : newId.Value;
                contains = _groups.ContainsName(name);
                if (!contains)
                {
                    _groups.Add(new WatchGroupInfo(id, name, style));
                }
            }
            if (!contains)
            {
                var strId = WatchGroupInfo.Format(id, name);
                var mSymbol = ManagerSymbol.Blank;
                LoopSystemManager loopMan = new LoopSystemManager(selectedFeedKey, _dataManager, mSymbol, PostData);
                DataGridRecord record = new DataGridRecord(mSymbol, strId, loopMan);
                lock (_records)
                {
                    _records.Add(record);
                }
            }
            return contains;
        }

        /// <summary>
        /// The link color is the swatch's back color. Setting a new color also paints a solid 6x18
        /// bitmap into the menu item; setting the current color does nothing.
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
                Color c = value;
                var temp = new Bitmap(6, 18);
                for (int i = 0; i < temp.Width; i++)
                {
                    for (int j = 0; j < temp.Height; j++)
                    {
                        temp.SetPixel(i, j, c);
                    }
                }
                _colorLinkImage.Image = temp;
            }
        }

        private bool _isRightClick = false;
        private string _selectedGroup;

        /// <summary>
        /// Right click shows the context menu: group items on a group row, with Delete and Edit
        /// hidden for Default, or row items on a data row that holds a symbol. mnuEditCell.Tag
        /// keeps the row or cell for mnuEditCell_Click. Left click on a row with a symbol selects
        /// it and, in a column whose Tag is a string, starts or stops that record's loop system.
        /// _selectedGroup is cleared on every click and set only for group rows.
        /// </summary>
        private void grdResults_MouseClick(object sender, MouseEventArgs e)
        {
            _isRightClick = e.Button == MouseButtons.Right;
            var cell = grdResults.CurrentCell;
            try
            {
                _selectedGroup = null;
                if (_isRightClick)
                {
                    if (grdResults.CurrentRow is GridViewGroupRowInfo)
                    {
                        mnuEditCell.Visibility = ElementVisibility.Visible;
                        mnuAddGroup.Visibility = ElementVisibility.Visible;
                        _selectedGroup = (grdResults.CurrentRow as GridViewGroupRowInfo).Group.Header;
                        mnuDeleteGroup.Visibility = TelerikUtils.ToVisibility(!Object.Equals(_selectedGroup, _defaultGroupIdName));
                        mnuEditGroup.Visibility = TelerikUtils.ToVisibility(!Object.Equals(_selectedGroup, _defaultGroupIdName));
                        mnuDecimalPlaces.Visibility = ElementVisibility.Collapsed;
                        mnuFormat32.Visibility = ElementVisibility.Collapsed;
                        ctmGroups.Show(MousePosition.X, MousePosition.Y);
                        mnuEditCell.Tag = grdResults.CurrentRow;
                    }
                    else if (cell != null)
                    {
                        // Edit Cell is offered only on data rows and only in columns without a
                        // Tag, which leaves out loop-system and string-tagged columns.
                        mnuEditCell.Visibility = TelerikUtils.ToVisibility((cell.RowInfo.Index > -1) && (cell.ColumnInfo.Tag == null));
                        if (cell.RowInfo.Index > -1)
                        {
                            if (grdResults.SelectedRows.Count > 0)
                            {
                                if (grdResults.SelectedRows[0].Cells[_symbolColumn.Index].Value != null &&
                                    grdResults.SelectedRows[0].Cells[_symbolColumn.Index].Value.ToString() != "")
                                {
                                    mnuAddGroup.Visibility = ElementVisibility.Visible;
                                    mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
                                    mnuEditGroup.Visibility = ElementVisibility.Collapsed;
                                    mnuDecimalPlaces.Visibility = ElementVisibility.Visible;
                                    mnuFormat32.Visibility = ElementVisibility.Visible;
                                    ctmGroups.Show(MousePosition.X, MousePosition.Y);
                                }
                            }
                        }
                        if (cell.ColumnInfo.Index > -1)
                        {
                            mnuEditCell.Tag = cell.RowInfo.Cells[cell.ColumnInfo.Index];
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
            finally
            {
                _isRightClick = false;
            }
            // The record lookup below uses the row index, so rows with no record or no symbol are
            // skipped.
            if (cell == null || cell.RowInfo.Index == -1 || cell.RowInfo.Index > _records.Count ||
                string.IsNullOrEmpty(grdResults.Rows[cell.RowInfo.Index].Cells[_symbolColumn.Index].Value.ToString()))
            {
                return;
            }

            try
            {
                grdResults.Rows[cell.RowInfo.Index].IsSelected = true;
                var record = _records[cell.RowInfo.Index];
                var currSymbol = record.ManagerSymbol;
                if (cell.ColumnInfo.Tag is string)
                {
                    if (!currSymbol.IsExpression && cell.RowInfo.Index < _records.Count)
                    {
                        if (record.LoopSystemData.IsRunning)
                        {
                            record.LoopSystemData.Stop();
                        }
                        else
                        {
                            record.LoopSystemData.Run();
                        }
                        grdResults.TableElement.InvalidateCell(cell.RowInfo, cell.ColumnInfo);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Paints cells from data: group rows by their group's style, the header row with the
        /// header font and borders, Last cells by the record's price color, and loop-system cells
        /// by condition results. Placeholder rows are hidden except their symbol cell, and
        /// row-header cells take their group's style. An exception only skips the rest of that
        /// cell's formatting.
        /// </summary>
        private void grdResults_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            try
            {
                int lastTickBorderWidth = 1;
                if (e.CellElement.RowInfo is GridViewGroupRowInfo)
                {
                    var groupRow = (GridViewGroupRowInfo)e.CellElement.RowInfo;
                    lock (_groups)
                    {
                        if (_groups.ContainsName(groupRow.HeaderText))
                        {
                            var style = _groups[groupRow.HeaderText].Style;
                            if (style != null)
                            {
                                var text = style.TextProperties;
                                if (text != null)
                                {
                                    e.CellElement.DrawFill = true;
                                    e.CellElement.BackColor = text.BackColor;
                                    e.CellElement.ForeColor = text.FontColor;
                                    e.CellElement.Font = text.Font;
                                }
                                var border = style.BorderStyle;
                                if (border != null)
                                {
                                    e.CellElement.DrawBorder = border.DrawBorder;
                                    e.CellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
                                    e.CellElement.GradientStyle = GradientStyles.Solid;
                                    e.CellElement.BorderBottomColor = border.BotColor;
                                    e.CellElement.BorderTopColor = border.TopColor;
                                    e.CellElement.BorderRightColor = border.RightColor;
                                    e.CellElement.BorderLeftColor = border.LeftColor;
                                    e.CellElement.BorderBottomWidth = border.BotWidth;
                                    e.CellElement.BorderTopWidth = border.TopWidth;
                                    e.CellElement.BorderRightWidth = border.RightWidth;
                                    e.CellElement.BorderLeftWidth = border.LeftWidth;
                                }
                            }
                        }
                    }
                }

                var defaultBorderSelect = GetDefaultElementStyle(false, true);
                var borderColor = DefaultBorderColor;
                if (e.CellElement.RowInfo is GridViewTableHeaderRowInfo)
                {
                    e.CellElement.Font = HeaderFont;
                    e.CellElement.ForeColor = DefaultHeaderForeColor;
                    e.CellElement.DrawBorder = defaultBorderSelect.BorderStyle.DrawBorder;
                    e.CellElement.GradientStyle = GradientStyles.Solid;
                    e.CellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
                    e.CellElement.BorderDrawMode = BorderDrawModes.HorizontalOverVertical;
                    e.CellElement.BorderBottomColor = borderColor;
                    e.CellElement.BorderTopColor = borderColor;
                    e.CellElement.BorderRightColor = borderColor;
                    e.CellElement.BorderLeftColor = borderColor;
                    e.CellElement.BorderWidth = 2;
                    e.CellElement.BorderLeftWidth = 1;
                    e.CellElement.BorderBottomWidth = 1;
                    e.CellElement.BorderRightWidth = 1;
                    e.CellElement.BorderTopWidth = 1;
                }

                if ((e.RowIndex >= 0) &&
                    e.RowIndex < _records.Count &&
                    e.Column.Index >= 0)
                {
                    DataGridRecord record = _records[e.RowIndex];
                    if (!string.IsNullOrEmpty(record.Symbol))
                    {
                        if (_lastColumn != null)
                        {
                            if (e.ColumnIndex == _lastColumn.Index && e.Column.Tag == null)
                            {
                                var color = record.PriceColor;
                                if (!color.IsEmpty)
                                {
                                    e.CellElement.BackColor = color;
                                }
                            }
                        }
                        LoopSystemColumnInfo lsInfo = e.Column.Tag as LoopSystemColumnInfo;
                        if (lsInfo != null)
                        {
                            lastTickBorderWidth = 3;
                            // Loop-system values exist only while the system runs, and the step
                            // and leg must both be present. The cell style is customized once,
                            // while CustomizeFill is still false.
                            if (record.LoopSystemData.IsRunning && record.LoopSystemData.Values.ContainsKey(lsInfo.StepIndex) && lsInfo.LegIndex < record.LoopSystemData.Values[lsInfo.StepIndex].Count)
                            {
                                var cell = grdResults.Rows[e.RowIndex].Cells[e.ColumnIndex];
                                if (!cell.Style.CustomizeFill)
                                {
                                    cell.Style.CustomizeFill = true;
                                    cell.Style.CustomizeBorder = true;
                                    cell.Style.DrawBorder = true;
                                    cell.Style.BorderGradientStyle = GradientStyles.Linear;
                                    cell.Style.GradientStyle = GradientStyles.Solid;
                                    cell.Style.BorderBoxStyle = BorderBoxStyle.FourBorders;
                                    cell.Style.BorderColor = borderColor;
                                    cell.Style.BorderColor2 = borderColor;
                                    cell.Style.BorderColor3 = borderColor;
                                    cell.Style.BorderColor4 = borderColor;
                                    cell.Style.BorderBottomColor = borderColor;
                                    cell.Style.BorderTopColor = borderColor;
                                    cell.Style.BorderRightColor = borderColor;
                                    cell.Style.BorderLeftColor = borderColor;
                                    cell.Style.BorderInnerColor = borderColor;
                                    cell.Style.BorderInnerColor2 = borderColor;
                                    cell.Style.BorderInnerColor3 = borderColor;
                                    cell.Style.BorderInnerColor4 = borderColor;
                                    cell.Style.BorderWidth = lastTickBorderWidth;
                                    cell.Style.BorderLeftWidth = lastTickBorderWidth;
                                    cell.Style.BorderBottomWidth = lastTickBorderWidth;
                                    cell.Style.BorderRightWidth = lastTickBorderWidth;
                                    cell.Style.BorderTopWidth = 0;
                                }

                                var lsResult = record.LoopSystemData.Values[lsInfo.StepIndex][lsInfo.LegIndex][lsInfo.ConditionIndex];
                                bool isCurrentStep = lsInfo.StepIndex == record.LoopSystemData.RunnigStepIndex;
                                Color color = lsResult.ToColor(isCurrentStep);
                                // The first condition of a leg gets a left border 5 wider, which
                                // sets legs apart visually.
                                if (lsInfo.ConditionIndex == 0)
                                {
                                    cell.Style.BorderLeftWidth += 5;
                                }
                                if (cell.Style.BackColor != color)
                                {
                                    cell.Style.BackColor = color;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A record without a symbol is a group placeholder; all its cells except
                        // Symbol collapse, so the row shows no data.
                        e.CellElement.DrawBorder = false;
                        if (e.ColumnIndex != _symbolColumn.Index)
                        {
                            if (e.CellElement.Visibility != ElementVisibility.Collapsed)
                            {
                                e.CellElement.Visibility = ElementVisibility.Collapsed;
                            }
                        }
                    }
                }
                // Row-header cells (column index below 0) take the style of the row's group, found
                // by the name after GroupIdSplitChar, or the default group style for unknown
                // names.
                if ((e.ColumnIndex < 0) &&
                    (e.RowIndex > -1) && e.RowIndex < _records.Count)
                {
                    try
                    {
                        string group = grdResults.Rows[e.RowIndex].Cells["Group"].Value as string;
                        GridElementStyle style = null;
                        if (!string.IsNullOrWhiteSpace(group))
                        {
                            group = group.Split(new string[] { WatchGroupComparer.GroupIdSplitChar }, StringSplitOptions.None)[1];
                            lock (_groups)
                            {
                                style = _groups.ContainsName(group) ? _groups[group].Style : GetDefaultElementStyle(true, false);
                            }
                            if (style != null)
                            {
                                var text = style.TextProperties;
                                if (text != null)
                                {
                                    e.CellElement.DrawFill = true;
                                    e.CellElement.BackColor = text.BackColor;
                                    e.CellElement.ForeColor = text.FontColor;
                                    e.CellElement.Font = text.Font;
                                }
                                var border = style.BorderStyle;
                                if (border != null)
                                {
                                    e.CellElement.DrawBorder = border.DrawBorder;
                                    e.CellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
                                    e.CellElement.GradientStyle = GradientStyles.Solid;
                                    e.CellElement.BorderBottomColor = border.BotColor;
                                    e.CellElement.BorderTopColor = border.TopColor;
                                    e.CellElement.BorderRightColor = border.RightColor;
                                    e.CellElement.BorderLeftColor = border.LeftColor;
                                    e.CellElement.BorderBottomWidth = border.BotWidth;
                                    e.CellElement.BorderTopWidth = border.TopWidth;
                                    e.CellElement.BorderRightWidth = border.RightWidth;
                                    e.CellElement.BorderLeftWidth = border.LeftWidth;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// New data rows get the default cell style on every cell; other collection changes are
        /// ignored.
        /// </summary>
        private void grdResults_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Add)
            {
                return;
            }
            try
            {
                var defaultStyle = M4.Watch.WatchStyleHelper.DefaultCellStyle;
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    GridViewDataRowInfo dataRow = e.NewItems[i] as GridViewDataRowInfo;
                    if (dataRow != null)
                    {
                        for (int j = 0; j < dataRow.Cells.Count; j++)
                        {
                            var cell = dataRow.Cells[j];
                            UpdateCellStyle(cell, defaultStyle, true);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows only the name part of a group key: a key made of 200, GroupIdSplitChar and Tech
        /// shows as Tech. Empty keys show nothing.
        /// </summary>
        private void grdResults_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
            if (e.SummaryItem.Name == "Group")
            {
                if (e.Value != null && !string.IsNullOrWhiteSpace(e.Value.ToString()))
                {
                    e.FormatString = e.Value.ToString().Split(new string[] { WatchGroupComparer.GroupIdSplitChar }, StringSplitOptions.None)[1];
                }
                else
                {
                    e.FormatString = "";
                }
            }
        }

        /// <summary>
        /// While names are hidden, a data cell's tooltip is its record's description. An index past
        /// _records throws and is swallowed.
        /// </summary>
        private void grdResults_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            if (mnuAddInstrumentName.IsChecked)
            {
                return;
            }
            try
            {
                var cell = sender as GridDataCellElement;
                if (cell != null)
                {
                    e.ToolTipText = _records[cell.RowIndex].Description;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A click in the Symbol column opens a chart of that symbol in the chart dock window. A
        /// click in the Start column turns the symbol's alerts off (blank scripts) when its button
        /// is checked, and back on with freshly expanded scripts otherwise. The row index selects
        /// Symbols[e.RowIndex], and errors, such as no scan being loaded, are swallowed.
        /// </summary>
        private async void grdResults_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }
            try
            {
                var scanner = _currentScanner.Symbols[e.RowIndex];
                if (e.ColumnIndex == _symbolColumn.Index)
                {
                    if (_chartDockWindow != null)
                    {
                        grdResults.Cursor = Cursors.WaitCursor;
                        grdResults.Rows[e.RowIndex].IsSelected = true;

                        var selection = GetSelection(scanner);
                        var createParams = new ChartCreateParams(selectedFeedKey, null) { Container = _chartDockWindow };
                        _frmMain.CreateNewChart(createParams, selection);

                        grdResults.Cursor = Cursors.Arrow;
                    }
                }
                else if (e.ColumnIndex == _startColumn.Index)
                {
                    // The button is found as in oScript_ScriptError: by element name, with the
                    // last child's match winning.
                    var cells = grdResults.TableElement.GetCellElement(e.Row, e.Column).Children;
                    if (cells == null)
                    {
                        return;
                    }
                    GridViewImageButtonCell btn = null;
                    foreach (var cell in cells)
                    {
                        btn = imageButtons.FirstOrDefault(f => f.Name == cell.Name);
                    }
                    if (btn == null)
                    {
                        return;
                    }

                    var allAlerts = _SymbolAlerts[scanner];
                    if (allAlerts == null || allAlerts.Count == 0)
                    {
                        return;
                    }
                    foreach (var scan in allAlerts)
                    {
                        scan.AlertScript = btn.Checked ? string.Empty : await GetScriptFromText(_currentScanner.IndicatorColumns[scan.AlertName]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fill is drawn only on unselected rows. The five fixed columns get a black background, a
        /// single border and white text, yellow on the selected row, unless the cell is a scanner
        /// color cell that is currently highlighting. Their border color is set in either case.
        /// </summary>
        private void grdResults_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            bool isSelected = !e.Row.IsSelected;

            if (e.CellElement.DrawFill != isSelected)
            {
                e.CellElement.DrawFill = isSelected;
            }

            if (e.ColumnIndex == _tradeTimeColumn.Index)
            {
                e.CellElement.DrawFill = true;
                e.CellElement.NumberOfColors = 1;
                e.CellElement.BackColor = Color.Beige;
            }

            var borderColor = Color.White;
            var cell = e.CellElement as DataGridViewTextBoxScannerColorCell;
            int columnIndex = e.ColumnIndex;

            if (columnIndex == _tradeTimeColumn.Index ||
                columnIndex == _volumeColumn.Index ||
                columnIndex == _symbolColumn.Index ||
                columnIndex == _startColumn.Index ||
                columnIndex == _lastColumn.Index)
            {
                if (cell == null || !cell.Highlighting)
                {
                    GridCommandCellElement commandCell = null;
                    if (cell == null)
                    {
                        commandCell = e.CellElement as GridCommandCellElement;
                    }
                    e.CellElement.DrawFill = true;
                    e.CellElement.BackColor = Color.Black;
                    e.CellElement.GradientStyle = GradientStyles.Solid;
                    e.CellElement.BorderBoxStyle = BorderBoxStyle.SingleBorder;
                    e.CellElement.DrawBorder = true;
                    if (e.CellElement.RowInfo.IsSelected)
                    {
                        borderColor = Color.Yellow;
                    }

                    if (commandCell != null)
                    {
                        commandCell.CommandButton.ForeColor = borderColor;
                    }
                    e.CellElement.ForeColor = borderColor;
                }
                e.CellElement.BorderColor = borderColor;
            }
        }

        /// <summary>
        /// The grid reuses row elements, so locally set back color and gradient are reset before
        /// each row is formatted.
        /// </summary>
        private void grdResults_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            e.RowElement.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
            e.RowElement.ResetValue(LightVisualElement.GradientStyleProperty, ValueResetFlags.Local);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the progress panel, then the run bar (group, scanner, mode, end date,
        /// interval, periodicity and Run), then the results grid, stacked in a one-column table
        /// inside a scrollable panel. Editing, adding and deleting grid rows are disabled, and the
        /// columns are built in code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlScanner));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.lblInfo = new Telerik.WinControls.UI.RadLabel();
            this.ProgressBar1 = new Telerik.WinControls.UI.RadProgressBar();
            this.lblSymbol = new Telerik.WinControls.UI.RadLabel();
            this.m_ImgList = new System.Windows.Forms.ImageList(this.components);
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.grdResults = new Telerik.WinControls.UI.RadGridView();
            this.ctmGroups = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditCell = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAddGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuColorLink = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDecimalPlaces = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFormat32 = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAddInstrumentName = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRunSystem = new Telerik.WinControls.UI.RadMenuItem();
            this.pnlRun = new Telerik.WinControls.UI.RadPanel();
            this.spinInterval = new Telerik.WinControls.UI.RadSpinEditor();
            this.cmbPeriodicity = new Telerik.WinControls.UI.RadDropDownList();
            this.cmdRun = new Telerik.WinControls.UI.RadButton();
            this.cmbDataItems = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbGroups = new Telerik.WinControls.UI.RadDropDownList();
            this.radioLive = new Telerik.WinControls.UI.RadRadioButton();
            this.dtpEndDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radioHistorical = new Telerik.WinControls.UI.RadRadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRun)).BeginInit();
            this.pnlRun.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriodicity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioLive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEndDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioHistorical)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
            this.radScrollablePanel1.PanelContainer.SuspendLayout();
            this.radScrollablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProgress
            // 
            this.pnlProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProgress.Controls.Add(this.lblInfo);
            this.pnlProgress.Controls.Add(this.ProgressBar1);
            this.pnlProgress.Controls.Add(this.lblSymbol);
            this.pnlProgress.Location = new System.Drawing.Point(2, 2);
            this.pnlProgress.Margin = new System.Windows.Forms.Padding(2);
            this.pnlProgress.MaximumSize = new System.Drawing.Size(100000, 110);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(812, 109);
            this.pnlProgress.TabIndex = 156;
            this.pnlProgress.Visible = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblInfo.Location = new System.Drawing.Point(242, 7);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(2, 2);
            this.lblInfo.TabIndex = 3;
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBar1.Location = new System.Drawing.Point(22, 34);
            this.ProgressBar1.Margin = new System.Windows.Forms.Padding(2);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(765, 29);
            this.ProgressBar1.TabIndex = 2;
            this.ProgressBar1.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSymbol
            // 
            this.lblSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lblSymbol.Location = new System.Drawing.Point(361, 74);
            this.lblSymbol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(2, 2);
            this.lblSymbol.TabIndex = 1;
            // 
            // m_ImgList
            // 
            this.m_ImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImgList.ImageStream")));
            this.m_ImgList.TransparentColor = System.Drawing.Color.Fuchsia;
            this.m_ImgList.Images.SetKeyName(0, "");
            this.m_ImgList.Images.SetKeyName(1, "");
            this.m_ImgList.Images.SetKeyName(2, "");
            this.m_ImgList.Images.SetKeyName(3, "");
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 500;
            // 
            // grdResults
            // 
            this.grdResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdResults.AutoScroll = true;
            this.grdResults.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.grdResults.Location = new System.Drawing.Point(3, 157);
            // 
            // 
            // 
            this.grdResults.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.grdResults.MasterTemplate.AllowAddNewRow = false;
            this.grdResults.MasterTemplate.AllowCellContextMenu = false;
            this.grdResults.MasterTemplate.AllowDeleteRow = false;
            this.grdResults.MasterTemplate.AllowEditRow = false;
            this.grdResults.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.grdResults.MasterTemplate.AllowRowResize = false;
            this.grdResults.MasterTemplate.AutoGenerateColumns = false;
            this.grdResults.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdResults.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdResults.Name = "grdResults";
            this.grdResults.ReadOnly = true;
            this.grdResults.ShowGroupPanel = false;
            this.grdResults.Size = new System.Drawing.Size(810, 432);
            this.grdResults.TabIndex = 155;
            this.grdResults.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.grdResults_RowFormatting);
            this.grdResults.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdResults_CellFormatting);
            this.grdResults.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdResults_ViewCellFormatting);
            this.grdResults.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.grdResults_RowsChanged);
            this.grdResults.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.grdResults_CellClick);
            this.grdResults.GroupSummaryEvaluate += new Telerik.WinControls.UI.GroupSummaryEvaluateEventHandler(this.grdResults_GroupSummaryEvaluate);
            this.grdResults.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.grdResults_ToolTipTextNeeded);
            this.grdResults.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdResults_MouseClick);
            // 
            // ctmGroups
            // 
            this.ctmGroups.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditCell,
            this.mnuAddGroup,
            this.mnuEditGroup,
            this.mnuDeleteGroup,
            this.mnuColorLink,
            this.mnuDecimalPlaces,
            this.mnuFormat32,
            this.mnuAddInstrumentName,
            this.mnuRunSystem});
            // 
            // mnuEditCell
            // 
            this.mnuEditCell.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditCell.Image")));
            this.mnuEditCell.Name = "mnuEditCell";
            this.mnuEditCell.Text = "Edit Cell";
            this.mnuEditCell.Click += new System.EventHandler(this.mnuEditCell_Click);
            // 
            // mnuAddGroup
            // 
            this.mnuAddGroup.Name = "mnuAddGroup";
            this.mnuAddGroup.RightToLeft = false;
            this.mnuAddGroup.Text = "Add Group";
            this.mnuAddGroup.Click += new System.EventHandler(this.mnuAddGroup_Click);
            // 
            // mnuEditGroup
            // 
            this.mnuEditGroup.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditGroup.Image")));
            this.mnuEditGroup.Name = "mnuEditGroup";
            this.mnuEditGroup.Text = "Edit Group";
            this.mnuEditGroup.Click += new System.EventHandler(this.mnuEditGroup_Click);
            // 
            // mnuDeleteGroup
            // 
            this.mnuDeleteGroup.Image = ((System.Drawing.Image)(resources.GetObject("mnuDeleteGroup.Image")));
            this.mnuDeleteGroup.Name = "mnuDeleteGroup";
            this.mnuDeleteGroup.Text = "Delete Group";
            this.mnuDeleteGroup.Click += new System.EventHandler(this.mnuDeleteGroup_Click);
            // 
            // mnuColorLink
            // 
            this.mnuColorLink.Image = ((System.Drawing.Image)(resources.GetObject("mnuColorLink.Image")));
            this.mnuColorLink.Name = "mnuColorLink";
            this.mnuColorLink.Text = "Table Color Link";
            this.mnuColorLink.Click += new System.EventHandler(this.mnuColorLink_Click);
            // 
            // mnuDecimalPlaces
            // 
            this.mnuDecimalPlaces.Image = ((System.Drawing.Image)(resources.GetObject("mnuDecimalPlaces.Image")));
            this.mnuDecimalPlaces.Name = "mnuDecimalPlaces";
            this.mnuDecimalPlaces.Text = "Set Decimal Places Count";
            this.mnuDecimalPlaces.Click += new System.EventHandler(this.mnuDecimalPlaces_Click);
            // 
            // mnuFormat32
            // 
            this.mnuFormat32.Name = "mnuFormat32";
            this.mnuFormat32.Text = "32nds Format";
            this.mnuFormat32.Click += new System.EventHandler(this.mnuFormat32_Click);
            // 
            // mnuAddInstrumentName
            // 
            this.mnuAddInstrumentName.Image = ((System.Drawing.Image)(resources.GetObject("mnuAddInstrumentName.Image")));
            this.mnuAddInstrumentName.Name = "mnuAddInstrumentName";
            this.mnuAddInstrumentName.Text = "Show / Hide Instrument Name";
            this.mnuAddInstrumentName.Click += new System.EventHandler(this.mnuAddInstrumentName_Click);
            // 
            // mnuRunSystem
            // 
            this.mnuRunSystem.Name = "mnuRunSystem";
            this.mnuRunSystem.Text = "Run System";
            // 
            // pnlRun
            // 
            this.pnlRun.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlRun.Controls.Add(this.spinInterval);
            this.pnlRun.Controls.Add(this.cmbPeriodicity);
            this.pnlRun.Controls.Add(this.cmdRun);
            this.pnlRun.Controls.Add(this.cmbDataItems);
            this.pnlRun.Controls.Add(this.cmbGroups);
            this.pnlRun.Controls.Add(this.radioLive);
            this.pnlRun.Controls.Add(this.dtpEndDate);
            this.pnlRun.Controls.Add(this.radioHistorical);
            this.pnlRun.Location = new System.Drawing.Point(3, 116);
            this.pnlRun.Name = "pnlRun";
            // 
            // 
            // 
            this.pnlRun.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.pnlRun.Size = new System.Drawing.Size(810, 35);
            this.pnlRun.TabIndex = 157;
            // 
            // spinInterval
            // 
            this.spinInterval.Location = new System.Drawing.Point(526, 5);
            this.spinInterval.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.spinInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinInterval.Name = "spinInterval";
            this.spinInterval.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinInterval.Size = new System.Drawing.Size(72, 20);
            this.spinInterval.TabIndex = 30;
            this.spinInterval.TabStop = false;
            this.spinInterval.ThemeName = "VisualStudio2012Dark";
            this.spinInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbPeriodicity
            // 
            this.cmbPeriodicity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Tick";
            radListDataItem2.Text = "Second";
            radListDataItem3.Text = "Minutely";
            radListDataItem4.Text = "Hourly";
            radListDataItem5.Text = "Daily";
            radListDataItem6.Text = "Weekly";
            this.cmbPeriodicity.Items.Add(radListDataItem1);
            this.cmbPeriodicity.Items.Add(radListDataItem2);
            this.cmbPeriodicity.Items.Add(radListDataItem3);
            this.cmbPeriodicity.Items.Add(radListDataItem4);
            this.cmbPeriodicity.Items.Add(radListDataItem5);
            this.cmbPeriodicity.Items.Add(radListDataItem6);
            this.cmbPeriodicity.Location = new System.Drawing.Point(604, 5);
            this.cmbPeriodicity.Name = "cmbPeriodicity";
            this.cmbPeriodicity.NullText = "Periodicity";
            this.cmbPeriodicity.Size = new System.Drawing.Size(124, 20);
            this.cmbPeriodicity.TabIndex = 29;
            this.cmbPeriodicity.ThemeName = "VisualStudio2012Dark";
            // 
            // cmdRun
            // 
            this.cmdRun.Location = new System.Drawing.Point(734, 5);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(75, 24);
            this.cmdRun.TabIndex = 4;
            this.cmdRun.Text = "Run";
            this.cmdRun.ThemeName = "VisualStudio2012Dark";
            this.cmdRun.Click += new System.EventHandler(this.RunClick);
            // 
            // cmbDataItems
            // 
            this.cmbDataItems.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbDataItems.Location = new System.Drawing.Point(134, 6);
            this.cmbDataItems.Name = "cmbDataItems";
            this.cmbDataItems.Size = new System.Drawing.Size(125, 20);
            this.cmbDataItems.TabIndex = 8;
            this.cmbDataItems.Text = "Select Portfolio";
            this.cmbDataItems.ThemeName = "VisualStudio2012Dark";
            this.cmbDataItems.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbDataItems_SelectedIndexChanged);
            // 
            // cmbGroups
            // 
            this.cmbGroups.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbGroups.Location = new System.Drawing.Point(3, 6);
            this.cmbGroups.Name = "cmbGroups";
            this.cmbGroups.Size = new System.Drawing.Size(125, 20);
            this.cmbGroups.TabIndex = 7;
            this.cmbGroups.Text = "Select Group";
            this.cmbGroups.ThemeName = "VisualStudio2012Dark";
            this.cmbGroups.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbGroups_SelectedIndexChanged);
            // 
            // radioLive
            // 
            this.radioLive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioLive.Location = new System.Drawing.Point(265, 9);
            this.radioLive.Name = "radioLive";
            this.radioLive.Size = new System.Drawing.Size(40, 18);
            this.radioLive.TabIndex = 6;
            this.radioLive.Text = "Live";
            this.radioLive.ThemeName = "VisualStudio2012Dark";
            this.radioLive.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.CustomFormat = "yyyy/MM/dd hh:mm:ss ";
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(390, 5);
            this.dtpEndDate.MinimumSize = new System.Drawing.Size(0, 24);
            this.dtpEndDate.Name = "dtpEndDate";
            // 
            // 
            // 
            this.dtpEndDate.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.dtpEndDate.Size = new System.Drawing.Size(130, 24);
            this.dtpEndDate.TabIndex = 3;
            this.dtpEndDate.TabStop = false;
            this.dtpEndDate.Text = "2016-06-27 12:17:06 ";
            this.dtpEndDate.ThemeName = "VisualStudio2012Dark";
            this.dtpEndDate.Value = new System.DateTime(2016, 6, 27, 12, 17, 6, 431);
            // 
            // radioHistorical
            // 
            this.radioHistorical.Location = new System.Drawing.Point(314, 9);
            this.radioHistorical.Name = "radioHistorical";
            this.radioHistorical.Size = new System.Drawing.Size(67, 18);
            this.radioHistorical.TabIndex = 5;
            this.radioHistorical.TabStop = false;
            this.radioHistorical.Text = "Historical";
            this.radioHistorical.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlProgress, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlRun, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grdResults, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(816, 592);
            this.tableLayoutPanel1.TabIndex = 158;
            // 
            // radScrollablePanel1
            // 
            this.radScrollablePanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radScrollablePanel1.AutoScrollMinSize = new System.Drawing.Size(815, 0);
            this.radScrollablePanel1.Location = new System.Drawing.Point(3, 3);
            this.radScrollablePanel1.Name = "radScrollablePanel1";
            // 
            // radScrollablePanel1.PanelContainer
            // 
            this.radScrollablePanel1.PanelContainer.AutoScrollMinSize = new System.Drawing.Size(815, 0);
            this.radScrollablePanel1.PanelContainer.Controls.Add(this.tableLayoutPanel1);
            this.radScrollablePanel1.PanelContainer.Size = new System.Drawing.Size(816, 592);
            this.radScrollablePanel1.Size = new System.Drawing.Size(818, 594);
            this.radScrollablePanel1.TabIndex = 159;
            this.radScrollablePanel1.Text = "radScrollablePanel1";
            // 
            // ctlScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.radScrollablePanel1);
            this.Name = "ctlScanner";
            this.Size = new System.Drawing.Size(824, 600);
            this.Load += new System.EventHandler(this.ctlScanner_Load);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRun)).EndInit();
            this.pnlRun.ResumeLayout(false);
            this.pnlRun.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriodicity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioLive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioHistorical)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
            this.radScrollablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        internal Telerik.WinControls.UI.RadGridView grdResults;
        internal System.Windows.Forms.Panel pnlProgress;
        internal Telerik.WinControls.UI.RadLabel lblInfo;
        internal Telerik.WinControls.UI.RadProgressBar ProgressBar1;
        internal Telerik.WinControls.UI.RadLabel lblSymbol;
        internal System.Windows.Forms.ImageList m_ImgList;
        internal System.Windows.Forms.Timer tmrUpdate;
        private Telerik.WinControls.UI.RadContextMenu ctmGroups;
        private Telerik.WinControls.UI.RadMenuItem mnuEditCell;
        private Telerik.WinControls.UI.RadMenuItem mnuAddGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuEditGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuColorLink;
        private Telerik.WinControls.UI.RadMenuItem mnuDecimalPlaces;
        private Telerik.WinControls.UI.RadMenuItem mnuFormat32;
        private Telerik.WinControls.UI.RadMenuItem mnuAddInstrumentName;
        private Telerik.WinControls.UI.RadMenuItem mnuRunSystem;
        private Telerik.WinControls.UI.RadPanel pnlRun;
        private Telerik.WinControls.UI.RadSpinEditor spinInterval;
        private Telerik.WinControls.UI.RadDropDownList cmbPeriodicity;
        private Telerik.WinControls.UI.RadButton cmdRun;
        private Telerik.WinControls.UI.RadDropDownList cmbDataItems;
        private Telerik.WinControls.UI.RadDropDownList cmbGroups;
        private Telerik.WinControls.UI.RadRadioButton radioLive;
        private Telerik.WinControls.UI.RadDateTimePicker dtpEndDate;
        private Telerik.WinControls.UI.RadRadioButton radioHistorical;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;
    }
}
