/*
 * Hosts the application's main window and the licence-driven setup around it. Init wires up the
 * docking manager: it blocks dragging of certain fixed panels, turns off context menus and records
 * the UI async operation that later operations are created from. CheckLicense reads the stored
 * key, validates it with a web service and unpacks the reply into a Permissions object. It then
 * sets the many feature flags, hides menus the licence does not grant, and feeds the enabled
 * provider names to the symbol and chart panels. RefreshPortfolio and UpdateLiveProviders read
 * those flags, so they only give meaningful results after CheckLicense has succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using CommonObjects;
using M4.Data_Feed.Talnetor;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Portfolio_Panel;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Portfolio_Managers.Interfaces;
using M4.JALVANEX.Base.Helpers;
using M4.Trading;

namespace M4
{
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public partial class frmMain : RadForm
    {
        /// <summary>
        /// Window text checked in Service_Starting; a dock window titled exactly this cannot be
        /// dragged.
        /// </summary>
        private const string StatusPanelName = "Status Panel";
        /// <summary>
        /// Parsed from an HTML hex string once at type load; shared by all forms through this
        /// public static field.
        /// </summary>
        public static readonly Color WindowDefaultBackColor = ColorTranslator.FromHtml("#252526");
        private static readonly Color _defaultTabColor = ColorTranslator.FromHtml("#2D2D30");
        private static readonly Color _activeTabColor = ColorTranslator.FromHtml("#007ACC");
        /// <summary>
        /// Static handle to the running main window, assigned in Init; other code (RefreshPortfolio
        /// among it) reaches shared state through it.
        /// </summary>
        public static frmMain GInstance;
        /// <summary>
        /// Filled from the LSTR setting by CheckLicense and reused there for the follow-up service
        /// calls that look up the user.
        /// </summary>
        public static string LicenseKey;
        public string RS_SCHEDULER_ITEMS = "RS_SchedulerItems.rss";
        public const string JALVANEX_TAB_TEXT = "RRGs";

        public string FirstAssetClass { get; set; }

        public delegate void AlighnChartsOut();
        public delegate void AlighnCharts2(RadDock dm);
        public delegate void UpdateGridCallback(List<ItemWrapper> list);
        public bool tweetTrades = false;
        public List<ItemWrapper> ExpertAdvisors = new List<ItemWrapper>();
        [Obsolete]
        public ctlChart ActiveChart;
        [Obsolete]
        public ctlChat ctlChat;

        /// <summary>
        /// Each of these three events carries a sender, an operation, a list of (int, entity type)
        /// pairs and one entity type; which one fires depends on which portfolio directory changed.
        /// </summary>
        public event Action<object, Operations, List<Tuple<int, InstrumentPanelEntityType>>, InstrumentPanelEntityType> CustomPortfoliosChanged;
        public event Action<object, Operations, List<Tuple<int, InstrumentPanelEntityType>>, InstrumentPanelEntityType> CustomSymbolPortfoliosChanged;
        public event Action<object, Operations, List<Tuple<int, InstrumentPanelEntityType>>, InstrumentPanelEntityType> DownloadedPortfoliosChanged;

        private string _activeDocumentName;
        [Obsolete]
        private readonly string _cmdArg;
        [Obsolete]
        private ctlPortfolio _ctlPortfolio;
        private NewsReader _newsReader;
        private M4.User_Controls.ctlDataFeedNews _dataFeedNews;
        private ctlGeneticProgramming _geneticAlgorithm;
        /// <summary>
        /// Created eagerly with the form, so it exists before any licence check runs.
        /// </summary>
        public TradingManager TradingManager = new TradingManager();

        #region Async Operation

        /// <summary>
        /// Set in Init and used by CreateUIAsyncOperation as the context through which new UI
        /// operations are made.
        /// </summary>
        private AsyncOperation _asyncOperation;

        #endregion
        #region - Chart Lines Default Selection
        public Action<Type, object> ChartLinesDefaultSelectionUpdated;
        public List<ItemWrapper> DefaultFormulas = new List<ItemWrapper>();

        private const string _chartLinesDefaultSelectionsFolder = "ChartLinesDefaultSelections.sel";
        /// <summary>
        /// Keyed by Type, one stored default selection object per type; it is readonly, so the
        /// dictionary is replaced only from a constructor.
        /// </summary>
        private readonly Dictionary<Type, object> _chartLinesDefaultSelections;

        #endregion
        /// <summary>
        /// Points at the shared singleton rather than owning a separate instance.
        /// </summary>
        public RelativeStrengthManager RsManager = RelativeStrengthManager.Instance;

        #region - JALVANEX -
        private JALVANEXManager _jalvanexManager;

        /// <summary>
        /// Lazily built on first read. It captures whatever DataManager holds at that moment, so
        /// reading it before DataManager is set passes that unset value to the manager, and later
        /// changes to DataManager do not reach an existing manager.
        /// </summary>
        public JALVANEXManager JALVANEXManager
        {
            get
            {
                if (_jalvanexManager == null)
                {
                    _jalvanexManager = new JALVANEXManager(DataManager);
                }
                return _jalvanexManager;
            }
        }
        #endregion

        public string UserDataBaseName { get; private set; }
        #region ctlOutput
        private OutputWindow _outputControl;
        private DockWindow _outputWindow;

        #endregion

        #region ctlScheduler
        private ctlScheduler _scheduler;
        private DockWindow _schedulerWindow;

        #endregion

        #region - Trade Panel -

        /// <summary>
        /// Readonly binding list, so grids bound to it see adds and removes without rebinding.
        /// </summary>
        private readonly BindingList<TradePanelData> _tradePanelData;

        #endregion

        #region - Relative Strength Windows -

        /// <summary>
        /// The window dictionaries below are keyed by string and hold one control per key, so
        /// adding a second window under a key already in use throws.
        /// </summary>
        public readonly Dictionary<string, ctlRelativeStrength> RelativeStrengthWindows = new Dictionary<string, ctlRelativeStrength>();

        #endregion
        #region - IxreTia Windows -

        public readonly Dictionary<string, ctlWatch> IxreTiaWindows = new Dictionary<string, ctlWatch>();

        #endregion
        #region - Scanner Windows -

        public readonly Dictionary<string, ctlScanner> MktScannerWindows = new Dictionary<string, ctlScanner>();

        #endregion

        private bool _loaded = false;

        #region - Waiting For Response -
        /// <summary>
        /// Filled by RefreshPortfolio according to the licence flags; it is reassigned there, so
        /// code holding the old list reference does not see the rebuilt one.
        /// </summary>
        public List<M4.Portfolio_Managers.Interfaces.IPortfolioManager> PortfolioManagers = new List<M4.Portfolio_Managers.Interfaces.IPortfolioManager>();

        public bool ChartEnabled;
        private M4.Forms.frmWaitOperation _waitForm;

        #endregion

        #region - JALVANEX Start -

        public M4.JALVANEX.Base.JALVANEXChartManager JALVANEXChartManager { get; private set; }
        #endregion
        #region - Custom Indicators -

        private readonly List<ItemWrapper> _customIndicators = new List<ItemWrapper>();

        public List<ItemWrapper> AllFormulas;

        #endregion

        #region - Trading license -
        /// <summary>
        /// The licence flags in these regions have private setters and are written only by
        /// CheckLicense; they all stay false until it has run.
        /// </summary>
        public bool DataServerAccess { get; private set; }
        public bool CustomIndicatorAcess { get; private set; }
        public bool IxreTiaAccess { get; private set; }
        #endregion

        #region - License permissions -

        public bool SVAIndicators { get; private set; }

        public bool SVAResearch { get; private set; }

        public bool JALVANEX { get; private set; }

        public bool MultipleConnectors { get; private set; }

        #region - Data Feed -
        //Data Feed.
        public bool FXCMStream { get; private set; }

        public bool FriedbergStream { get; private set; }

        public bool BarChartStream { get; private set; }
        public bool TDADataFeed { get; private set; }
        public bool ESignalStream { get; private set; }

        public bool IQFeedStream { get; private set; }

        public bool IQFeedHistorical { get; private set; }

        public bool GainCapitalStream { get; private set; }

        public bool IBDataFeed { get; private set; }
        public bool SYNEVELDataFeed { get; private set; }
        public bool QuoteMediaDataFeed { get; private set; }
        public bool RithmicDataFeed { get; private set; }

        public bool Stage5Stream { get; private set; }

        public bool EikonStream { get; private set; }

        public bool EikonMetastockStream { get; private set; }
        public bool HalifaxIBDataFeed { get; private set; }
        public bool HalifaxGainCapitalStream { get; private set; }
        #endregion

        #region - Portfolio -

        public bool IBPortfolio { get; private set; }

        public bool TalnetorPortfolio { get; private set; }

        #endregion

        #region - Brokers -

        //Brokers.
        public bool TDABroker { get; private set; }
        public bool GainCapitalBroker { get; private set; }

        public bool IBBroker { get; private set; }

        public bool FXCMBroker { get; private set; }

        public bool FriedbergBroker { get; private set; }

        public bool RithmicBroker { get; private set; }

        public bool Stage5Broker { get; private set; }

        public bool HalifaxGainCapitalBroker { get; private set; }
        public bool HalifaxIBBroker { get; private set; }
        #endregion

        #region - Interative Broker Mode -

        /// <summary>
        /// Settable from outside, unlike most flags, although CheckLicense also writes it from the
        /// licence.
        /// </summary>
        public bool IBAdvisor { get; set; }

        #endregion

        #region - LightningChart license -

        public bool LCTraderCharts { get; set; }

        public bool LC2DSingleSymbol { get; set; }

        public bool LC3DSingleSymbol { get; set; }

        public bool LC2DMultipleSymbols { get; set; }

        public bool LC3DMultipleSymbols { get; set; }



        #endregion
        #endregion
        #region - Symbols count visibility -

        /// <summary>
        /// Has a public setter; CheckLicense does not write it directly.
        /// </summary>
        public bool ShowLiveSymbolsPanel { get; set; }
        #endregion

        #region - User identification -

        public string UserId { get; private set; }

        public TalnetorApi TalnetorApi { get; set; } = new TalnetorApi();

        public string UserName { get; private set; }

        #endregion
        /// <summary>
        /// Has a private setter, so it is assigned inside this class; JALVANEXManager reads it when
        /// it is first created.
        /// </summary>
        public IDataManager DataManager { get; private set; }

        #region - Portfolio sync -

        public PortfoliosDirectory CustomPortfolios { get; set; }
        public PortfoliosDirectory CustomSymbolPortfolios { get; set; }

        public PortfoliosDirectory DownloadedPortfolios { get; set; }


        #endregion
        #region - Twitter -

        public TweetSharp.TwitterService TwitterService;
        public TweetSharp.OAuthAccessToken TwitterAccessToken;
        public TweetSharp.OAuthRequestToken TwitterRequestToken;
        public TweetSharp.TwitterUser TwitterAccountSettings;

        #endregion
        #region - Other definition -

        /// <summary>
        /// Standard Win32 window style and class style bit values, as defined in the Windows
        /// headers.
        /// </summary>
        private const int WS_CLIPCHILDREN = 0x02000000;
        private const int WS_MINIMIZEBOX = 0x20000;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_SYSMENU = 0x80000;
        private const int CS_DBLCLKS = 0x8;

        #endregion

        private IContainer components;
        private RadStatusStrip statusBar1;
        public RadLabelElement statusBarPanel1;
        private RadLabelElement statusBarPanel2;
        internal ImageList m_ImgList;
        internal ImageList m_ImgList2;
        internal ImageList m_ImgList3;
        internal ImageList m_ImgList4;
        internal BackgroundWorker BackgroundWorker1;
        private RadMenuItem mnuFile;
        private RadMenuItem mnuData;
        private RadMenuItem mnuHelp;
        private RadMenuItem mnuFileLoadWorkspace;
        public RadMenuItem mnuFileLoadChartSnapshot;
        public RadMenuItem mnuFileImportExcel;
        public RadMenuItem mnuFileSaveChart;
        public RadMenuItem mnuFileSaveImage;
        public RadMenuItem mnuFileExport;
        public RadMenuItem mnuFilePrint;
        private RadMenuItem mnuFileExit;
        private RadMenuItem mnuViewForex;
        private RadMenuItem mnuBackTest;
        private RadMenuItem mnuContents;
        private RadMenuItem mnuAbout;
        public RadMenuItem mnuFileSaveWorkspace;
        private RadMenuItem mnuScanner;
        private RadMenuItem mnuRelativeStrength;
        private RadMenuItem mnuAddNewWatch;
        private RadMenuSeparatorItem radMenuSeparatorItem1;
        private RadMenuSeparatorItem radMenuSeparatorItem2;
        private RadMenuSeparatorItem radMenuSeparatorItem3;
        internal ImageList imglst_32x32;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private RadMenuSeparatorItem radMenuSeparatorItem28;
        private RadMenuItem mnuIxreTia;
        private RadMenuSeparatorItem radMenuSeparatorItem29;
        private RadMenuSeparatorItem radMenuSeparatorItem30;
        private RadMenuItem mnuShowScheduler;
        private RadMenuItem mnuShowLsTradePanel;
        private ImageList imgLstTabsIcons;
        private RadContextMenu cntMModulesCUD;
        private RadMenuItem mnuAddModule;
        private RadMenuItem mnuEditModule;
        private RadMenuItem mnuDeleteModule;
        private ChamferedRectShape chamferedRectShape1;
        private EllipseShape ellipseShape1;
        private RoundRectShape roundRectShape1;
        private RadContextMenu cntMainMenu;
        private DocumentContainer documentContainer1;
        private ToolWindow topMenuHideWindow;
        public RadDock DockingManager;
        private ToolTabStrip toolTabStrip1;
        private RootRadElement object_cb7ed10b_4b14_42ec_88de_e5da11c55004;
        private RadMenuItem mnuCreateLiveDataChart;
        private RadMenuItem mnuCreateLocalDataCharts;
        private RadMenuItem mnuDataManagment;
        private RadMenuItem mnuDataLogin;
        private RadMenuItem mnuCustomLists;
        private RadMenuItem mnuLocalData;
        public RadMenuItem mnuDepthOfMarket;
        private RadMenuItem mnuStage5TradingAnalyzer;
        private RadMenuItem mnuTradeScriptAndAI;
        public RadMenuItem mnuCustomStudies;
        public RadMenuItem mnuExpertAdvisors;
        private RadMenuSeparatorItem radMenuSeparatorItem20;
        public RadMenuItem mnuConsensusReport;
        public RadMenuItem mnuPatternRecognition;
        public RadMenuItem mnuNN;
        private RadMenuItem mnuGeneticAlgorithm;
        private RadMenuItem mnuResearch;
        private RadMenuItem mnuNewsletterStore;
        private RadMenuItem mnuTechnicalAnalysis;
        private RadMenuItem mnuPatternAnalysis;
        private RadMenuItem mnuGlobalMarketOutlook;
        private RadMenuItem mnuMyEWI;
        private RadMenuItem mnuSVA;
        private RadMenuItem mnuUtilities;
        public RadMenuItem mnuNewsReader;
        private RadMenuItem mnuDataFeedNews;
        private RadMenuItem mnuChat;
        private RadMenuItem mnuOutputWindow;
        private RadMenuItem mnuPlatformTools;
        private RadMenuItem mnuOrganizer;
        private RadMenuItem mnuSaveBackUp;
        private RadMenuItem mnuRestoreBackUp;
        private RadMenuItem mnuBrokerManager;
        private RadMenuItem mnuPortfolioManager;
        private RadMenuItem mnuTradingAccountsManagment;
        private RadMenuItem mnuMyBlotter;
        private RadMenuItem mnuExecutionGroupsAndProfiles;
        private RadMenuItem mnuTalnetorSuitabilityDialog;
        private RadMenuItem mnuAutoTradingExecutionProfiles;
        private RadMenuItem mnuImportDialog;
        private RadLabel lblIQFeedSymbCount;
        private RadLabel lblBarChartSymbCount;
        private RadLabel lblEsignalSymbCount;
        private RadLabel lblStage5SymbolsCount;
        private RadLabel lblRithmicSymbolsCount;
        private RadLabel lblIBSymbolsCount;
        private RadLabel lblGainCapitalSymbolsCount;
        private RadLabel lblFXCMSymbCount;
        private RadLabel lblFXCMSymbCount1;
        private System.Windows.Forms.ToolTip toolTip;
        private RadMenuItem mnuJALVANEX;
        private RadMenuItem mnuLoadChart;
        private RadMenuItem mnuIBSymbolSearch;
        private RadMenuItem mnuManagedAccs;
        private RadMenuItem mnuStgam;
        private RadLabel lblEikonFeedSymbCount;
        private RadLabel lblHalifaxGainSymbolCount;
        private RadLabel radLabel1;
        private RadLabel lblHalifaxIBSymbolCount;

        #region - Methods -
        /// <summary>
        /// Must run before the form is used. InitializeComponent creates DockingManager,
        /// toolTabStrip1 and the menus that the later steps attach handlers to, so the order
        /// matters.
        /// </summary>
        private void Init()
        {
            var resources = new ComponentResourceManager(typeof(frmMain));
            InitializeComponent();


            // Makes en-US the default culture for threads that do not set their own, so number and
            // date text is formatted the same on every machine.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");

            FormElement.TitleBar.IconPrimitive.Image = Properties.Resources.STraderDesktop;
            FormElement.TitleBar.IconPrimitive.ImageScaling = ImageScaling.SizeToFit;
            FormElement.TitleBar.IconPrimitive.ScaleSize = new Size(32, 32);
            // Double-clicking the title bar icon closes the main context menu's popup.
            FormElement.TitleBar.IconPrimitive.DoubleClick += (s, e) => cntMainMenu.DropDown.ClosePopup(RadPopupCloseReason.Mouse);
            FormElement.TitleBar.IconPrimitive.Click += (object sender, EventArgs e) => OnTitlebarClick();


            // Captured here, on the thread that builds the form, so CreateUIAsyncOperation can
            // later create further operations through it.
            _asyncOperation = AsyncHelper.CreateOperation();

            // Registers ILocalData as a protobuf subtype of ISource with field number 100, so
            // values typed as ISource can serialize and restore ILocalData instances; the number
            // must stay the same or earlier serialized data will no longer deserialize.
            ProtoBuf.Meta.RuntimeTypeModel.Default.Add(typeof(ISource), true).AddSubType(100, typeof(ILocalData));

            // Published before the handler wiring below, so anything those handlers trigger can
            // already reach the form through GInstance.
            GInstance = this;

            //Handle Docking events.
            DockingManager.ActiveWindowChanged += _DocMan_OnActiveWindowChanged;
            DockingManager.DockWindowClosing += _DocMan_OnDockWindowClosing;
            //End Docking events.

            //Disable drag and drop docking for windows.
            var dragDropService = DockingManager.GetService<DragDropService>();
            // Preview mode shows the drag outline instead of moving the window live; the Starting
            // handler added next can still cancel the drag.
            DockingManager.GetService<DragDropService>().DragDropMode = DragDropMode.Preview;
            dragDropService.Starting += Service_Starting;
            //End Disable drag and drop docking for windows.
            DockingManager.FloatingWindowCreated += FloatingWindowCreated;
            DockingManager.TransactionCommitting += TransactionCommitting;

            // Subscribed through the static RadDockEvents, so it applies to tab strip items
            // created by any RadDock, not just this form's.
            RadDockEvents.TabStripItemCreating += RadDockEvents_TabStripItemCreating;

            OutputWindow.ActiveItemsChanged += OutputWindow_ActiveItemsChanged;

            var contextMenuService = DockingManager.GetService<ContextMenuService>();
            contextMenuService.AllowDocumentContextMenu = false;
            contextMenuService.AllowToolContextMenu = false;

            DockingManager.UseSplitterButtons = true;
            toolTabStrip1.TabStripElement.ItemFitMode = StripViewItemFitMode.Shrink | StripViewItemFitMode.FillHeight;
        }

        /// <summary>
        /// Cancels a docking drag when the active window is one of the fixed panels: the status
        /// panel, the two news panels or the chat panel. Other windows can still be dragged in
        /// preview mode.
        /// </summary>
        private void Service_Starting(object sender, StateServiceStartingEventArgs e)
        {
            if (DockingManager != null)
            {
                // Matches on the raw Text value; a window whose text differs in any way (case,
                // spacing, the doubled ampersand in the chat title) is not protected.
                if (DockingManager.ActiveWindow?.Text == StatusPanelName || DockingManager.ActiveWindow?.Text == "Data Feed News" || DockingManager.ActiveWindow?.Text == "News Reader"
                    || DockingManager.ActiveWindow?.Text == "Chat && Media")
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Runs the creation delegate through AsyncHelper.Send on the operation captured in Init,
        /// then reads the local it set. The result is only used if Send has run the delegate before
        /// returning; if asyncOp is still null afterwards, the method throws instead of returning
        /// null.
        /// </summary>
        public AsyncOperation CreateUIAsyncOperation()
        {
            AsyncOperation asyncOp = null;

            AsyncHelper.Send(_asyncOperation, () => { asyncOp = AsyncHelper.CreateOperation(); });

            if (asyncOp == null)
                throw new ApplicationException("Error creating async operation.");

            return asyncOp;
        }

        /// <summary>
        /// Shape of the licence reply: CheckLicense deserializes the decoded bytes into it with
        /// Json.NET, matching JSON property names to these members.
        /// </summary>
        private class Permissions
        {
            public bool IsActive;
            public bool OnlyPaperTrading;
            public DateTime ActivationDate;
            public DateTime ActiveUntil;
            public double ExpireDays;
            public Edition Edition;

            public bool DataServerAccess { get; set; }

            public bool CustomIndicatorAccess { get; set; }

            public bool LoopSystemAccess { get; set; }

            public float Version { get; set; }
        }

        /// <summary>
        /// Returns true once the licence is valid and the user details are loaded, and false only
        /// when the user cancels the activation dialog. Every failure path (invalid reply, web
        /// error, SOAP fault, any other exception) shows a message and calls itself again, so the
        /// prompt repeats until the check succeeds or the user cancels.
        /// </summary>
        public bool CheckLicense()
        {
            // Keeps message boxes above other windows during the check; it is set back to false
            // only at the end of the successful path.
            RadMessageBox.Instance.TopMost = true;
            LicenseKey = Properties.Settings.Default.LSTR;

            // Any stored key whose length is not exactly 47 sends the user to the activation
            // dialog, which is expected to write a new key into the LSTR setting.
            if (LicenseKey.Length != 47)
                {
                    using (frmActivate frmActivate = new frmActivate())
                    {
                        frmActivate.TopMost = true;
                        if (frmActivate.ShowDialog() == DialogResult.Cancel)
                        {
                            return false;
                        }

                        LicenseKey = Properties.Settings.Default.LSTR;

                        // The dialog closed without cancel but the saved key is still the wrong
                        // length, so the whole check starts again and the dialog shows once more.
                        if (LicenseKey.Length != 47)
                        {
                            return CheckLicense();
                        }
                    }
                }
                M4.modulusfe.platform.Service serv = new M4.modulusfe.platform.Service();
                try
                {
                    // The first byte of the reply is a spacing count, not data. It is removed
                    // before the loop runs.
                    List<byte> arr = serv.ValidateLicenseKey2(ClientID, ClientPassword, LicenseKey).ToList();
                    byte maxSeperates = arr[0];
                    arr.RemoveAt(0);
                    int procNum = 0;
                    // Removes every n-th remaining byte, where n is the spacing count, and steps j
                    // back so the next byte is not skipped. For n = 3 and the bytes a b c d e f g,
                    // the loop removes c and f and keeps a b d e g. If n is 0, the counter never
                    // equals it and nothing is removed.
                    for (int j = 0; j < arr.Count; j++)
                    {
                        procNum = procNum + 1;
                        if (procNum == maxSeperates)
                        {
                            arr.RemoveAt(j);
                            j = j - 1;
                            procNum = 0;
                        }
                    }
                    Permissions permissions = null;
                    // Whatever is left is read as UTF-8 JSON; a reply that decodes to JSON null
                    // gives null here and is handled as an invalid key below.
                    permissions = Newtonsoft.Json.JsonConvert.DeserializeObject<Permissions>(System.Text.Encoding.UTF8.GetString(arr.ToArray()));

                    if (permissions == null)
                    {
                        RadMessageBox.Show("Invalid license key.", "Error: ", MessageBoxButtons.OK, RadMessageIcon.Error);
                        // Clears the stored key before retrying, so the next pass goes straight to
                        // the activation dialog.
                        Properties.Settings.Default.LSTR = "";
                        Properties.Settings.Default.Save();
                        return CheckLicense();
                    }
                    try
                    {
                        if (permissions != null)
                        {
                            DataServerAccess = permissions.DataServerAccess;
                            IxreTiaAccess = permissions.LoopSystemAccess;
                            CustomIndicatorAcess = permissions.CustomIndicatorAccess;

                            // Each flag is true when its numeric id is in the edition's addon,
                            // data feed or order API collection. With no edition object, the flags
                            // keep their earlier values, which are false on a first run.
                            if (permissions.Edition != null)
                            {
                                SVAIndicators = permissions.Edition.Addons.Contains(1);
                                SVAResearch = permissions.Edition.Addons.Contains(2);

                                this.JALVANEX = permissions.Edition.Addons.Contains(4);

                                //Portfolio
                                IBPortfolio = permissions.Edition.Addons.Contains(5);
                                TalnetorPortfolio = permissions.Edition.Addons.Contains(6);

                                //Lightning cahrt access.
                                LCTraderCharts = permissions.Edition.Addons.Contains(14);
                                LC2DSingleSymbol = permissions.Edition.Addons.Contains(15);
                                LC3DSingleSymbol = permissions.Edition.Addons.Contains(16);
                                LC2DMultipleSymbols = permissions.Edition.Addons.Contains(17);
                                LC3DMultipleSymbols = permissions.Edition.Addons.Contains(18);

                                //Data feeds.
                                IQFeedHistorical = permissions.Edition.DataFeeds.Contains(2);
                                IQFeedStream = permissions.Edition.DataFeeds.Contains(3);
                                BarChartStream = permissions.Edition.DataFeeds.Contains(4);
                                TDADataFeed = permissions.Edition.DataFeeds.Contains(21);
                                ESignalStream = permissions.Edition.DataFeeds.Contains(5);
                                RithmicDataFeed = permissions.Edition.DataFeeds.Contains(7);
                                IBDataFeed = permissions.Edition.DataFeeds.Contains(8);
                                QuoteMediaDataFeed = permissions.Edition.DataFeeds.Contains(19);
                                // Always enabled, whatever the licence contains.
                                SYNEVELDataFeed = true;
                                GainCapitalStream = permissions.Edition.DataFeeds.Contains(9);
                                FXCMStream = permissions.Edition.DataFeeds.Contains(11);
                                FriedbergStream = permissions.Edition.DataFeeds.Contains(19);
                                Stage5Stream = permissions.Edition.DataFeeds.Contains(14);
                                HalifaxIBDataFeed = permissions.Edition.DataFeeds.Contains(15);
                                HalifaxGainCapitalStream = permissions.Edition.DataFeeds.Contains(16);
                                //Brokers.
                                TDABroker = false;
                                IBBroker = permissions.Edition.OrderApis.Contains(1);
                                // Reads the same addon id as IBPortfolio, so the two flags are
                                // always set together.
                                IBAdvisor = permissions.Edition.Addons.Contains(5); //(IB Advisor)
                                FXCMBroker = permissions.Edition.OrderApis.Contains(6);
                                FriedbergBroker = permissions.Edition.OrderApis.Contains(10);
                                GainCapitalBroker = permissions.Edition.OrderApis.Contains(2);
                                RithmicBroker = permissions.Edition.OrderApis.Contains(3);
                                Stage5Broker = permissions.Edition.OrderApis.Contains(4);
                                HalifaxIBBroker = permissions.Edition.OrderApis.Contains(7);
                                HalifaxGainCapitalBroker = permissions.Edition.OrderApis.Contains(8);

                                //Extras.
                                EikonStream = permissions.Edition.DataFeeds.Contains(52);
                                EikonMetastockStream = permissions.Edition.DataFeeds.Contains(58);
                            }

                            // Reached only when permissions is non-null; ExpireDays is printed as
                            // it arrives, fractions included.
                            WriteOutput("License key expires in " + permissions.ExpireDays + " days!", OutputIcon.LicenseKeyExpired, OutputType.ConnectionStatus);
                        }
                    }
                    catch (Exception)
                    {
                        RadMessageBox.Show("Failed to get access to modules!", "Error: ", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }

                    // Menu hiding runs after the try block, so it also applies when reading the
                    // permissions failed partway through.
                    if (CustomIndicatorAcess == false)
                    {
                        mnuNewsletterStore.Visibility = ElementVisibility.Collapsed;
                        mnuPatternAnalysis.Visibility = ElementVisibility.Collapsed;
                    }

                    if (this.JALVANEX == false)
                    {
                        this.mnuJALVANEX.Visibility = ElementVisibility.Collapsed;
                    }
                }
                catch (WebException webException)
                {
                    RadMessageBox.Show(string.Format("Failed to connect to web service. {0}.", webException.Status), "Error: ", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return CheckLicense();
                }
                catch (SoapException exception)
                {
                    // Clears the stored key only for these three server messages, found by
                    // substring match; any other SOAP fault keeps the key and simply retries.
                    if (exception.Message.Contains("License key expired") || exception.Message.Contains("License key not activated") || exception.Message.Contains("License key does not exist"))
                    {
                        Properties.Settings.Default.LSTR = "";
                        Properties.Settings.Default.Save();
                    }
                    RadMessageBox.Show(exception.Message, "Error: ", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return CheckLicense();
                }
                catch (Exception ex)
                {
                    // Shows the full exception text and retries with the same stored key.
                    RadMessageBox.Show("Unexpected error type occured." + Environment.NewLine + ex.ToString(), "Error: ", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return CheckLicense();
                }

                UpdateSymbolsCountVisibillity();

                // Must follow the flag assignments above, because it builds the provider list from
                // them.
                UpdateLiveProviders();

                FormulasService.Service ser = new FormulasService.Service();
                // The user's table name comes from the licence key, and the first asset class is
                // then looked up by that table name, so these two calls must stay in this order.
                UserDataBaseName = ser.GetUserTableName(LicenseKey);
                FirstAssetClass = ser.GetFirstAssetClass(UserDataBaseName);

                IdWithName res;
                // The service returns the user id as XML-serialized bytes, which are read back
                // into an IdWithName.
                using (MemoryStream mems1 = new MemoryStream(ser.GetUserId(LicenseKey)))
                {
                    mems1.Position = 0;
                    XmlSerializer xs1 = new XmlSerializer(typeof(IdWithName));
                    res = (IdWithName)xs1.Deserialize(mems1);
                }

                UserId = res.Id;
                UserName = res.Name;

            RadMessageBox.Instance.TopMost = false;

            return true;
        }

        /// <summary>
        /// Adds the portfolio managers the licence allows and then removes duplicates with
        /// Distinct, using the default equality comparer. Calling it again therefore does not leave
        /// the same instance in the list twice, but it never removes a manager whose licence flag
        /// has since turned off.
        /// </summary>
        public void RefreshPortfolio()
        {
            // Both the advisor flag and the portfolio flag must be set; since CheckLicense fills
            // them from the same addon id, in practice they are on or off together.
            if (IBAdvisor && IBPortfolio)
            {
                PortfolioManagers.Add(M4.Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed.Instance);
            }
            if (TalnetorPortfolio)
            {
                PortfolioManagers.Add(GInstance.TalnetorApi);
            }
            PortfolioManagers = PortfolioManagers.Distinct().ToList();
        }

        /// <summary>
        /// Builds one display name per enabled provider flag, in a fixed order, and appends the
        /// list to five panels. AddRange appends, so a second call adds every name again.
        /// </summary>
        private void UpdateLiveProviders()
        {
            List<string> liveProviders = new List<string>();

            // Either of the two Eikon flags gives a single shared entry.
            if (EikonStream || EikonMetastockStream)
            {
                liveProviders.Add("Eikon");
            }
            if (BarChartStream)
            {
                liveProviders.Add("BarChart");
            }
            if (ESignalStream)
            {
                liveProviders.Add("E-Signal");
            }
            if (FXCMStream)
            {
                liveProviders.Add("FXCM");
            }
            if (FriedbergStream)
            {
                liveProviders.Add("Friedberg Direct");
            }
            if (GainCapitalStream)
            {
                liveProviders.Add("GainCapital");
            }
            if (Stage5Stream)
            {
                liveProviders.Add("Stage 5 Trading");
            }
            if (IBDataFeed)
            {
                liveProviders.Add("IB");
            }
            if (SYNEVELDataFeed)
            {
                liveProviders.Add("SYNEVEL Markets");
            }
            // Controlled by the historical flag; the stream flag for the same feed is not checked
            // here.
            if (IQFeedHistorical)
            {
                liveProviders.Add("IQ Feed");
            }
            if (RithmicDataFeed)
            {
                liveProviders.Add("Rithmic");
            }
            if (TDADataFeed)
            {
                liveProviders.Add("TD Ameritrade");
            }
            if (HalifaxGainCapitalStream)
            {
                liveProviders.Add("Halifax America OEC");
            }
            if (HalifaxIBDataFeed)
            {
                liveProviders.Add("Halifax America IB");
            }

            ctlSymbolsTreePanel.LiveProviders.AddRange(liveProviders);
            ctlPortfoliosTreePanel.LiveProviders.AddRange(liveProviders);
            // The same live list also becomes the downloaded-data provider list of the symbols
            // tree panel.
            ctlSymbolsTreePanel.DownloadedDataProviders.AddRange(liveProviders);
            ctlLightningChartSingleSymbol1.LiveProviders.AddRange(liveProviders);
            ctlRICSymbols.LiveProviders.AddRange(liveProviders);
        }
        #endregion
    }
}
