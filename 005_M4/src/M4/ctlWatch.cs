/*
 * Sets up a quote grid control that docks its side panels, subscribes to quote, broker and profile
 * events, and starts a periodic snapshot timer. The constructor runs the designer setup first and
 * then Init, which reads the creation parameters and builds each panel in a fixed order. The
 * symbols panel goes first, then the portfolio, portfolio-watch and compliance panels, and each
 * later panel is placed by looking up the window name an earlier step left in the shared RadDock.
 * The loops panel and the execution-profile and peg managers are attached only in IxreTia mode,
 * and the portfolio-side panels only outside it. The shared _ctlPanel collects content from
 * several of these panels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using CustomUi.Components;
using M4.Chart.ChartTools.TSIndicators.Custom;
using M4.IxreTia;
using M4.IxreTia.AutoTrading;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog;
using M4.M4Components.Portfolio_Panel;
using M4.M4Components.Watch.Helpers;
using M4.M4Components.Watch.Helpers.Snapshot_Updating;
using M4.Properties;
using M4.Trading;
using M4.Trading.Base;
using M4.Trading.Base.TemplatesManagement;
using M4.Watch;
using Newtonsoft.Json;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    public partial class ctlWatch : M4Component
    {
        #region Events

        /// <summary>
        /// Static, so every subscriber hears about symbol changes from all instances; the sender
        /// arrives as the argument.
        /// </summary>
        public static event Action<ctlWatch> SymbolsChanged;

        #endregion

        #region Locker

        private object _skipLocker = new object();        
        private Dictionary<string, Action> _pendingActions = new Dictionary<string, Action>();
        private System.Timers.Timer _skipper;
        private bool _skip;

        #endregion

        #region Panels

        private ctlPanel _ctlPanel = new ctlPanel();

        #endregion

        #region Fields

        /// <summary>
        /// Keyed by string; holds one OrdersATEP entry per key.
        /// </summary>
        private Dictionary<string, M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models.OrdersATEP>
            _ordersSetup =
            new Dictionary<string, M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models.OrdersATEP>();

        private bool _disposed;

        private bool SuppressUpdates;
        private IDataManager _dataManager;
        private RadDock _dataManagerRadDock;
        private Telerik.WinControls.UI.Docking.DockWindow _watchWindow;
        private frmMain _frmMain;
        private ctlSymbolsPanel _symbolsPanel;
        private ctlPortfolioPanel _ctlPortfolioPanel;
        private M4Components.Watch.ctlPortfolioWatch _ctlPortfolioWatchPanel;
        private M4Components.Compilance_Panel.ctlCompilancePanel _ctlCompilancePanel;
        private ctlIxreTiaSetupPanel _loopsSystemSetup;
        private ScriptManager _scriptManager;
        private WatchStyleHelper _styleHelper;
        private PegManager _pegManager;
        private TradingManager _tradingManager;
        private ExecutionProfileManager _executionProfilesManager;
        private frmDataMColumnsManager _columnsManager;
        private GridViewTextBoxColumn _clmnTime;
        private GridViewTextBoxColumn _clmnSymbol;
        private GridViewTextBoxColumn _clmnLast;
        private GridViewTextBoxColumn _clmnBid;
        private GridViewTextBoxColumn _clmnBidSize;
        private GridViewTextBoxColumn _clmnAsk;
        private GridViewTextBoxColumn _clmnAskSize;
        private GridViewTextBoxColumn _clmnVolume;
        private GridViewTextBoxColumn _clmnGroup;
        private GridViewComboBoxColumn _clmnAutoTradeAccount;
        private GridViewComboBoxColumn _clmnExecutionProfile;
        private GridViewComboBoxColumn _clmnATEPProfile;
        private GridViewTextBoxColumn _clmnExecutionSymbol;
        private GridViewComboBoxColumn _clmnAccounts;
        private Telerik.WinControls.UI.Docking.DockWindow _tlpLoopsPanelContainer;
        private Telerik.WinControls.UI.Docking.DockWindow _loopsWindow;

        private string _pathIxreTia = PathConstants.IxreTia;
        private readonly List<GridViewDataColumn> _systemColumns = new List<GridViewDataColumn>();

        private readonly List<GridViewTextBoxColumn> _dataFeedAdditionalFields =
            new List<GridViewTextBoxColumn>();

        private List<Tuple<ManagerSymbol, string>> _recordsToLoad = new List<Tuple<ManagerSymbol, string>>();

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject is
        /// set, and the shown code never sets it.
        /// </summary>
        private System.Timers.Timer _snapsotTimer = new System.Timers.Timer();
        private List<int> _rowsIndexes = new List<int>();
        private object _rowsIndexesLocker = new object();
        private List<int> _indexes = new List<int>();
        private List<string> _localAccounts = new List<string>();

        /// <summary>
        /// The name of group id 0, in the string form built by WatchGroupInfo.Format.
        /// </summary>
        private string _defaultGroupIdName = WatchGroupInfo.Format(0, "Default");

        //8 digits is a maximum allowed in the string with groupdId
        private decimal _minimalGroupIdChange = 0.00000001m;

        private readonly WatchGroupsList _groups = new WatchGroupsList();

        private object _rtLocker = new object();

        private int _selectedLoopSystemIndex = 0;
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        public ToolTip ToolTip1;
        internal RadGridView dgvPrices;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private RadContextMenu ctmGroups;
        private RadMenuItem mnuAddGroup;
        private RadMenuItem mnuDeleteGroup;
        private RadMenuItem mnuEditGroup;
        private RadTextBox txtEditSymbol;
        private RadMenuSeparatorItem radMenuSeparatorItem1;
        private RadMenuItem mnuEditCell;
        private RadMenuSeparatorItem radMenuSeparatorItem2;
        private RadMenuItem mnuDecimalPlaces;
        private RadMenuItem mnuRunSystem;
        private RadMenuItem mnuColumnsManager;
        private RadMenuSeparatorItem radMenuSeparatorItem3;
        private RadMenuItem mnuWatchSymbol;
        private RadMenuItem mnuRemoveSymbol;
        private RadMenuSeparatorItem radMenuSeparatorItem4;
        private RadMenuItem mnuCreateChart;
        private RadMenuItem mnuCreateLocalChart;
        private RadMenuSeparatorItem radMenuSeparatorItem5;
        private RadMenuItem mnuLoadWorkspace;
        private RadMenuItem mnuSaveWorkspace;
        private RadMenuItem mnuColorLink;
        private RadMenuItem mnuSelectionColor;
        private RadMenuItem mnuFormat32;
        private RadMenuItem mnuAddInstrumentName;
        private RadMenuItem mnuSnapshotUpdating;
        private RadScrollablePanel scrollPanel;
        private RadThemeManager radThemeManager1;
        private RadMenuItem mnuAutoTradingExecutionProfiles;
        private TableLayoutPanel tlpCopyright;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;

        #endregion

        #region Properties

        public string UniqueName
        {
            get; set;
        }
        
        public string SelectedFeedKey { get; private set; }

        public bool IsIxreTia { get; private set; }

        public Font HeaderFont { get; private set; }

        /// <summary>
        /// The color is kept as the BackColor of the image primitive placed in the color-link menu
        /// item, so reading it needs Init to have created that primitive.
        /// </summary>
        public Color LinkColor
        {
            get
            {
                return _colorLinkImage.BackColor;
            }
            set
            {
                // Assigning the current color again skips rebuilding the bitmap.
                if (_colorLinkImage.BackColor == value)
                    return;
                _colorLinkImage.BackColor = value;
                Color c = value;
                // Builds a 6x18 swatch filled pixel by pixel with the new color, to show as the
                // menu item's image.
                Bitmap b = new Bitmap(6, 18);
                for (int x = 0; x < b.Width; x++)
                    for (int y = 0; y < b.Height; y++)
                        b.SetPixel(x, y, c);

                _colorLinkImage.Image = b;
            }
        }

        /// <summary>
        /// Returns null while no data manager is set; otherwise it returns the extra field names
        /// for the selected feed.
        /// </summary>
        public List<string> DataFeedAdditionalFields
        {
            get
            {
                return _dataManager?.GetFeedAdditionalFields(SelectedFeedKey);
            }
        }

        /// <summary>
        /// Forwards to the columns manager, which Init creates, so this property and
        /// DataColumnSelections need Init to have run.
        /// </summary>
        public List<GridViewDataColumn> Columns
        {
            get
            {
                return _columnsManager.Columns;
            }
        }

        public Dictionary<string, DataColumnSelection> DataColumnSelections
        {
            get
            {
                return _columnsManager.DataColumnSelections;
            }
        }

        #endregion
        #region Control
        private Font _originalColumnHeaderFont;
        /// <summary>
        /// private list
        /// </summary>
        private SmartBindingList<DataGridRecord> _records;
        private M4.M4Components.Watch.Helpers.Snapshot_Updating.Intervals _interval;
        private InitializerBrokerData _brokerData;
        private string _selectedGroup;
        private bool _groupsInitialized;
        private ImagePrimitive _colorLinkImage;
        private Color _selectionHighlightColor;
        private bool _needUpdateColumnsMinWidth;
        private Telerik.WinControls.UI.Docking.DockWindow tlpPortfolioWatchPanelContainer;
        private Telerik.WinControls.UI.Docking.DockWindow tlpSymbolsPanelContainer;
        private TabStripPanel TSPtlpSymbolsPanelContainer;
        #endregion
        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because Init reads designer controls such as
        /// dgvPrices, txtEditSymbol and tlpCopyright.
        /// </summary>
        public ctlWatch(CreateWatchParams createParams)
        {
            InitializeComponent();
            OnInitialize();
            Init(createParams);
        }

        /// <summary>
        /// Order matters here: SelectedFeedKey is set before the symbols and portfolio panels read
        /// it, and _watchWindow and _dataManagerRadDock are set before AddSymbolsPanel docks into
        /// them.
        /// </summary>
        private void Init(CreateWatchParams createParams)
        {
            InitContextMenu();
            _brokerData = InitializerBrokerData.Instance;
            _brokerData.UpdateData += _brokerData_UpdateData;

            _loopsWindow = createParams.LoopsWindow;
            SelectedFeedKey = createParams.FeedKey;
            // Symbol input is forced to upper case unless the feed accepts any case.
            txtEditSymbol.CharacterCasing = DataFeedsHelper.IsFeedSupportsAnyCase(SelectedFeedKey) ? CharacterCasing.Normal : CharacterCasing.Upper;
            BackColor = frmMain.WindowDefaultBackColor;
            if (!frmMain.SetFeedCopyright(SelectedFeedKey, tlpCopyright))
            {
                Controls.Remove(tlpCopyright);
                scrollPanel.Dock = DockStyle.Fill;
            }
            _frmMain = frmMain.GInstance;
            _dataManagerRadDock = createParams.DataManagerRadDock;
            _watchWindow = createParams.WatchWindow;

            // The columns manager gets its own copy of the grid's current column list, together
            // with the grid itself.
            var dgvCols = new List<GridViewDataColumn>(dgvPrices.Columns);
            _columnsManager = new frmDataMColumnsManager(dgvCols, dgvPrices);

            AddSymbolsPanel(createParams.SymbolsWindow);

            // IsIxreTia is not assigned until after this block, so these panels are chosen from
            // createParams directly.
            if (!createParams.IsIxreTia)
            {
                AddPortfolioPanel(createParams.PortfolioWindow);
                AddPortfolioAWatchPanel(createParams, _ctlPortfolioPanel);
                AddCompilancepanel(createParams.CompilanceWindow);
            }

            IsIxreTia = createParams.IsIxreTia;
            // Both menu items follow the mode flag, so they show only in IxreTia mode.
            mnuAutoTradingExecutionProfiles.Visibility = mnuRunSystem.Visibility = IsIxreTia.ToVisibility();
            // Only IxreTia mode subscribes to template and peg changes and builds the loops panel,
            // so those managers stay null in the other mode.
            if (IsIxreTia)
            {
                _executionProfilesManager = TradingLink.Manager.ExecutionProfileManager;
                _executionProfilesManager.TemplateChanged += ProfilesManager_TemplateChanged;

                _pegManager = TradingLink.Manager.PegManager;
                _pegManager.PegChanged += PegManager_PegChanged;

                AddLoopsPanel(createParams.LoopsWindow);
            }
            // The primitive must exist before LinkColor is assigned on the next lines, because the
            // setter reads and writes its BackColor.
            _colorLinkImage = new ImagePrimitive();
            _colorLinkImage.Alignment = ContentAlignment.MiddleRight;
            mnuColorLink.Children.Add(_colorLinkImage);
            LinkColor = Color.White;

            // A bold 10-point font in the grid's own font family.
            HeaderFont = new Font(dgvPrices.Font.FontFamily, 10, FontStyle.Bold);

            _styleHelper = new WatchStyleHelper(_groups);
            _scriptManager = new ScriptManager();
            _dataManager = createParams.DataManager;

            _tradingManager = frmMain.GInstance.TradingManager;
            _tradingManager.BrokerSettingsChanged += _tradingManager_BrokerSettingsChanged;

            _records = new SmartBindingList<DataGridRecord>();
            // Quotes are taken from here on, not from Load: a loaded list subscribes before it is
            // added to its window, and the quotes answering that would come before the handler.
            _dataManager.NewQuote += OnNewQuote;
            AutoTradeExecutionProfilesDialog.NameChanged += AutoTradeExecutionProfilesDialog_NameChanged;
            // A saved snapshot interval in My Documents sets the timer period. If Deserialize
            // throws on a malformed file, the exception leaves Init and the constructor fails.
            if (File.Exists(Path.Combine(PathConstants.MyDocuments, "snapshot(Watch).xml")))
            {
                XmlSerializer deserializerInterval = new XmlSerializer(typeof(M4.M4Components.Watch.Helpers.Snapshot_Updating.Intervals));
                using (FileStream streamInterval = new FileStream(Path.Combine(PathConstants.MyDocuments, "snapshot(Watch).xml"), FileMode.Open))
                {

                    _interval = (M4.M4Components.Watch.Helpers.Snapshot_Updating.Intervals)deserializerInterval.Deserialize(streamInterval);
                    _snapsotTimer.Interval = _interval.TimerInterval();
                }
            }

            // Falls back to 5000 ms when there is no file, or when the file deserialized to null.
            if (_interval == null)
            {
                _snapsotTimer.Interval = 5000;
            }
            // The timer starts at once and keeps running for the life of the control.
            _snapsotTimer.Elapsed += _snapsotTimer_Elapsed;
            _snapsotTimer.Start();
        }

        private void InitContextMenu()
        {
            mnuRunSystem.Image = Resources._5_Loop_System;
            mnuAutoTradingExecutionProfiles.Image = Resources._1_Auto_Trading_Exec_Profiles;
            mnuColorLink.Image = Resources._2_Table_Color_Link;
            mnuColumnsManager.Image = Resources._3_Add_Remove_Columns;
            mnuAddGroup.Image = Resources._4_Add_Group;
            mnuDeleteGroup.Image = Resources._5_Delete_Group;
            mnuEditGroup.Image = Resources._6_Edit_Group;
            mnuWatchSymbol.Image = Resources._7_Add_Symbol;
            mnuRemoveSymbol.Image = Resources._8_Remove_Symbol;
            mnuAddInstrumentName.Image = Resources._9_Show_Hide_Instrument_Name;
            mnuCreateChart.Image = Resources._10_Create_Live_Data_Chart;
            mnuCreateLocalChart.Image = Resources._11_Create_Local_Data_Chart;
            mnuDecimalPlaces.Image = Resources._17_Set_Decimal_Places_Count;
            mnuFormat32.Image = Resources._16_Format_32nds;
            mnuEditCell.Image = Resources._12_Edit_Cell;
            mnuSelectionColor.Image = Resources._13_Active_Row_Color;
            mnuLoadWorkspace.Image = Resources._14_Load_Workspace;
            mnuSaveWorkspace.Image = Resources._15_Save_Workspace;
            mnuSnapshotUpdating.Image = Resources._18_SnapShot_Quotes;
        }

        /// <summary>
        /// Uses the supplied dock window, or creates a tool window that hides instead of closing.
        /// The window is named "InstrumentsPanel" and given the shared _ctlPanel as content.
        /// </summary>
        private void AddSymbolsPanel(Telerik.WinControls.UI.Docking.DockWindow symbolsWindow)
        {
            tlpSymbolsPanelContainer = symbolsWindow ?? new Telerik.WinControls.UI.Docking.ToolWindow
            {
                AutoScaleMode = AutoScaleMode.None,
                CloseAction = DockWindowCloseAction.Hide
            };

            _symbolsPanel = new ctlSymbolsPanel(_frmMain.ShowLiveSymbolsPanel, true, true, true, null, btnWatchSymbols_Click, _ctlPanel);
            _symbolsPanel.LoadPortfolios(false, true);
            _symbolsPanel.DataProviderName = SelectedFeedKey;
            tlpSymbolsPanelContainer.Name = "InstrumentsPanel";
            tlpSymbolsPanelContainer.Text = "Control panel";
            tlpSymbolsPanelContainer.BackColor = Color.Gray;
            tlpSymbolsPanelContainer.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu | ToolStripCaptionButtons.AutoHide;
            tlpSymbolsPanelContainer.DocumentButtons = DocumentStripButtons.SystemMenu;
            // The container holds the shared _ctlPanel, not _symbolsPanel itself.
            tlpSymbolsPanelContainer.Controls.Add(_ctlPanel);
            _symbolsPanel.Dock = DockStyle.Fill;

            // Docking happens only for a window created here; a supplied window keeps the place it
            // already has.
            if (symbolsWindow == null)
            {
                if (_watchWindow != null)
                {
                    // A temporary window named "Dock" is docked left of the watch window with an
                    // absolute width of 550. It serves as the anchor for the container.
                    ToolWindow tool = new ToolWindow();
                    tool.Name = "Dock";
                    tool.DockTo(_watchWindow, DockPosition.Left);
                    tool.TabStrip.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
                    tool.TabStrip.SizeInfo.AbsoluteSize = new Size(550, 0);
                    // Looks the anchor up by name, first in the watch window's control tree and
                    // then in the dock manager's window list. If more than one window is named
                    // "Dock", the first match found is used.
                    ToolWindow tool1 = _watchWindow.Controls.Find("Dock", true).Find<ToolWindow>(null);
                    if (tool1 == null)
                    {
                        tool1 = _watchWindow.DockManager.DockWindows.FirstOrDefault(x => x.Name == "Dock") as Telerik.WinControls.UI.Docking.ToolWindow;
                    }
                    // The container goes below the anchor, and its tab strip is kept in
                    // TSPtlpSymbolsPanelContainer.
                    tlpSymbolsPanelContainer.DockTo(tool1, DockPosition.Bottom);
                    TSPtlpSymbolsPanelContainer = tlpSymbolsPanelContainer.TabStrip;
                    // The placeholder is closed once the container has been docked next to it.
                    tool.Close();
                }
                else
                {
                    // With no watch window, the container is docked on the left of the data
                    // manager's RadDock instead.
                    _dataManagerRadDock.DockWindow(tlpSymbolsPanelContainer, DockPosition.Left);
                }
            }
                // Despite the indentation, these lines run in every case, whether the window was
                // supplied or created.
                if (tlpSymbolsPanelContainer.TabStrip != null)
                {
                    ((ToolTabStrip)tlpSymbolsPanelContainer.TabStrip).AutoHidePosition = AutoHidePosition.Top;
                }
                ((ToolTabStrip)tlpSymbolsPanelContainer.TabStrip).AutoHideButton.Click += new EventHandler(AutoHideButton_Click);
                tlpSymbolsPanelContainer.TabStrip.DockChanged += new EventHandler(AutoHideButton_Click);

            // Hands the dock, the container and the shared panel to the main form's charts-panel
            // setup.
            _frmMain.AddChartsPanel(_dataManagerRadDock, tlpSymbolsPanelContainer, _ctlPanel);
        }

        private void AutoHideButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Init passes the compliance window here, despite the parameter name. When it is null, a
        /// tool window that hides on close is created in its place.
        /// </summary>
        private void AddCompilancepanel(Telerik.WinControls.UI.Docking.DockWindow portfolioWindow)
        {
            var tlpCompilanceContainer = portfolioWindow ?? new ToolWindow
            {
                AutoScaleMode = AutoScaleMode.None,
                CloseAction = DockWindowCloseAction.Hide,
            };
            _ctlCompilancePanel = new M4Components.Compilance_Panel.ctlCompilancePanel();
            tlpCompilanceContainer.Name = "Compilancepanel";
            tlpCompilanceContainer.Text = "Compilance Panel";
            tlpCompilanceContainer.BackColor = Color.Gray;
            tlpCompilanceContainer.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu | ToolStripCaptionButtons.AutoHide;
            tlpCompilanceContainer.DocumentButtons = DocumentStripButtons.SystemMenu;
            tlpCompilanceContainer.Controls.Add(_ctlCompilancePanel);
            // Registers the compliance panel with the shared _ctlPanel under tab index 14.
            _ctlPanel.AddDataToTab(_ctlCompilancePanel, 14);
            _ctlCompilancePanel.Dock = DockStyle.Fill;

            // Looks for the window named "PortfolioPanel", which AddPortfolioPanel sets up earlier
            // in Init. It searches the control tree first and then the dock's window list.
            RadDock dock = _dataManagerRadDock;
            var tool = dock.Controls.Find("PortfolioPanel", true).Find<ToolWindow>(null);
            if (tool == null)
            {
                tool = dock.DockWindows.FirstOrDefault(x => x.Name == "PortfolioPanel") as Telerik.WinControls.UI.Docking.ToolWindow;
            }

            // Only a newly created container is docked, and only when the anchor was found;
            // otherwise the container is left undocked.
            if (portfolioWindow == null && tool != null && tlpCompilanceContainer != null)
            {
                tlpCompilanceContainer.DockTo(tool, DockPosition.Bottom);
            }

            if (tlpCompilanceContainer.TabStrip != null)
            {
                ((ToolTabStrip)tlpCompilanceContainer.TabStrip).AutoHidePosition = AutoHidePosition.Top;
            }

            // Closed right after setup. A window created here uses CloseAction Hide, so it is
            // hidden rather than disposed.
            tlpCompilanceContainer.Close();
        }

        /// <summary>
        /// Builds the portfolio panel for the selected feed and wires its two button callbacks. It
        /// then loads the portfolios and relationship trees, and names its container
        /// "PortfolioPanel" so that AddCompilancepanel can find it.
        /// </summary>
        private void AddPortfolioPanel(Telerik.WinControls.UI.Docking.DockWindow portfolioWindow)
        {
            var tlpPortfolioContainer = portfolioWindow ?? new ToolWindow
            {
                AutoScaleMode = AutoScaleMode.None,
                CloseAction = DockWindowCloseAction.Hide,
            };
            _ctlPortfolioPanel = new ctlPortfolioPanel(_frmMain.ShowLiveSymbolsPanel, true, true, true, null, btnPortfolioWatchSymbols_Click, btnRelatonShipSymbols_Click, false, null, null, null, SelectedFeedKey, _ctlPanel);
            _ctlPortfolioPanel.LoadPortfolios(false, true);
            _ctlPortfolioPanel.DataProviderName = SelectedFeedKey;
            _ctlPortfolioPanel.liveRelationShipTrees_AddData();
            tlpPortfolioContainer.Name = "PortfolioPanel";
            tlpPortfolioContainer.Text = "Portfolio Panel";
            tlpPortfolioContainer.BackColor = Color.Gray;
            tlpPortfolioContainer.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu | ToolStripCaptionButtons.AutoHide;
            tlpPortfolioContainer.DocumentButtons = DocumentStripButtons.SystemMenu;
            _ctlPanel.Dock = DockStyle.Fill;
            _ctlPortfolioPanel.Dock = DockStyle.Fill;

            // Anchors under the window named "ChartsPanel". AddSymbolsPanel runs before this in
            // Init and passes the same dock to frmMain.AddChartsPanel.
            RadDock dock = _dataManagerRadDock;
            var tool = dock.Controls.Find("ChartsPanel", true).Find<ToolWindow>(null);
            if (tool == null)
            {
                tool = dock.DockWindows.FirstOrDefault(x => x.Name == "ChartsPanel") as Telerik.WinControls.UI.Docking.ToolWindow;
            }

            // As with the compliance panel, a supplied window is left where it is, and a new one
            // is docked only if the anchor exists.
            if (portfolioWindow == null && tool != null && tlpPortfolioContainer != null)
            {
                tlpPortfolioContainer.DockTo(tool, DockPosition.Bottom);
            }

            if (tlpPortfolioContainer.TabStrip != null)
            {
                ((ToolTabStrip)tlpPortfolioContainer.TabStrip).AutoHidePosition = AutoHidePosition.Top;
            }

            // The container starts closed as well; a newly created one is hidden on close rather
            // than disposed.
            tlpPortfolioContainer.Close();
        }
        #endregion
    }
}
