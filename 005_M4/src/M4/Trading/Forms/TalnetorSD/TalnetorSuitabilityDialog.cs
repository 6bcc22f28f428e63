/*
 * The partial class holds the fields and setup code of a Telerik form that shows accounts and
 * portfolio holdings in two grids: the main grid, grdInstruments, and grdSearch. The constructor
 * builds the columns of both grids and puts grdInstruments in virtual mode. It subscribes to live
 * quotes, a snapshot timer and several static header-element events, fills the feed list with the
 * feeds connected at that moment, loads currencies from the formulas web service and creates the
 * working folders. Unsubscribe must be called before the form is discarded, because the static
 * events and the data manager keep references to this instance until their handlers are removed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System;
using CommonObjects;
using System.Text;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Globalization;
using Telerik.WinControls.Data;
using System.Threading;
using System.IO.Compression;
using Ionic.Zip;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.Data_Feed.Talnetor;
using System.Reflection;
using M4.FormulasService;
using CefSharp;
using CefSharp.WinForms;
using Humanizer;
using M4.Common;
using M4.Trading;
using M4.M4Components.Watch.Helpers.Snapshot_Updating;

namespace M4.Trading.Forms.TalnetorSD
{
    public partial class TalnetorSuitabilityDialog : RadForm
    {
        #region Variables
        
        #region Controls Variables
        //_numbersOnly important to check if the text from tbCalendarRunOn or tbCalendarRunOn contains only numbers and '.'
        private List<string> _numbersOnly = new List<string>() { "clmnAccountValue", "clmnAccountCash", "clmnPortfolioValue", "clmnPortfolioCash", "clmnOperatorPrice", "clmnTranslatedValue", "clmnTranslatedCash", "clmnDecimal1", "clmnAmount1", "clmnUnits1", "clmnExistingAlloc", "clmnNeeded", "clmnAdjSize", "clmnActualAlloc"};
        /// <summary>
        /// Folder path for RIC error output; the constructor creates it when it does not exist.
        /// </summary>
        private string _RICErrors = PathConstants.RICErrors;
        private BindingList<AccountSearch> _resultsSearch = new BindingList<AccountSearch>();
        /// <summary>
        /// Column objects of grdInstruments; their names, without the leading underscore, match the
        /// entries of _numbersOnly, which marks which of them hold numeric text.
        /// </summary>
        private GridViewTextBoxColumn _clmnPortfolioCode;
        private GridViewTextBoxColumn _clmnName;
        private GridViewTextBoxColumn _clmnPortfolioCCY;
        private GridViewTextBoxColumn _clmnAccountAlias;
        private GridViewTextBoxColumn _clmnAccountCCY;
        private GridViewTextBoxColumn _clmnCustodialAccount;
        private GridViewTextBoxColumn _clmnCustodian;
        private GridViewCommandColumn _clmnPositions;
        private GridViewCommandColumn _clmnCashes;
        private GridViewDecimalColumn _clmnAccountValue;
        private GridViewDecimalColumn _clmnAccountCash;
        private GridViewDecimalColumn _clmnPortfolioValue;
        private GridViewDecimalColumn _clmnPortfolioCash;
        private GridViewCheckBoxColumn _clmnOperatorSelect;
        private GridViewTextBoxColumn _clmnOperator;
        private GridViewDecimalColumn _clmnOperatorPrice;
        private GridViewDecimalColumn _clmnTranslatedValue;
        private GridViewDecimalColumn _clmnTranslatedCash;
        private GridViewCheckBoxColumn _clmnCheckbox1;
        private GridViewDecimalColumn _clmnDecimal1;
        private GridViewDecimalColumn _clmnAmount1;
        private GridViewDecimalColumn _clmnUnits1;
        private GridViewCheckBoxColumn _clmnExistingAllocSelect;
        private GridViewDecimalColumn _clmnExistingAlloc;
        private GridViewDecimalColumn _clmnNeeded;
        private GridViewCheckBoxColumn _clmnSizeSelect;
        private GridViewComboBoxColumn _clmnSize;
        private GridViewDecimalColumn _clmnAdjSize;
        private GridViewDecimalColumn _clmnActualAlloc;
        private GridViewComboBoxColumn _clmnAccountSettle;

        /// <summary>
        /// Columns of grdSearch mirroring the main grid's columns; all are text box columns except
        /// the check box ones, so values here are shown as text rather than edited as numbers.
        /// </summary>
        private GridViewTextBoxColumn _SearchclmnPortfolioCode;
        private GridViewTextBoxColumn _SearchclmnName;
        private GridViewTextBoxColumn _SearchclmnPortfolioCCY;
        private GridViewTextBoxColumn _SearchclmnAccountAlias;
        private GridViewTextBoxColumn _SearchclmnAccountCCY;
        private GridViewTextBoxColumn _SearchclmnCustodialAccount;
        private GridViewTextBoxColumn _SearchclmnCustodian;
        private GridViewTextBoxColumn _SearchclmnPositions;
        private GridViewTextBoxColumn _SearchclmnCashes;
        private GridViewTextBoxColumn _SearchclmnAccountValue;
        private GridViewTextBoxColumn _SearchclmnAccountCash;
        private GridViewTextBoxColumn _SearchclmnPortfolioValue;
        private GridViewTextBoxColumn _SearchclmnPortfolioCash;
        private GridViewCheckBoxColumn _SearchclmnOperatorSelect;
        private GridViewTextBoxColumn _SearchclmnOperator;
        private GridViewTextBoxColumn _SearchclmnOperatorPrice;
        private GridViewTextBoxColumn _SearchclmnTranslatedValue;
        private GridViewTextBoxColumn _SearchclmnTranslatedCash;
        private GridViewCheckBoxColumn _SearchclmnCheckbox1;
        private GridViewTextBoxColumn _SearchclmnDecimal1;
        private GridViewTextBoxColumn _SearchclmnAmount1;
        private GridViewTextBoxColumn _SearchclmnUnits1;
        private GridViewCheckBoxColumn _SearchclmnExistingAllocSelect;
        private GridViewTextBoxColumn _SearchclmnExistingAlloc;
        private GridViewTextBoxColumn _SearchclmnNeeded;
        private GridViewCheckBoxColumn _SearchclmnSizeSelect;
        private GridViewTextBoxColumn _SearchclmnSize;
        private GridViewTextBoxColumn _SearchclmnAdjSize;
        private GridViewTextBoxColumn _SearchclmnActualAlloc;
        private GridViewTextBoxColumn _SearchclmnAccountSettle;

        //downloading data from feeds variable
        private M4.Data_Feed.Talnetor.TalnetorApi _talnetor = frmMain.GInstance.TalnetorApi;
        private readonly FeedsDataDownloader feedsDataDownloader = new FeedsDataDownloader();
        /// <summary>
        /// Subfolder of My Documents that the constructor deletes each time the form is created, so
        /// downloaded missing-price data never survives from one opening of the dialog to the next.
        /// </summary>
        private string DOWNLOADED_DATA_DIRECTORY = "Downloaded Data Missing Price";
        /// <summary>
        /// File extension for the files kept in DOWNLOADED_DATA_DIRECTORY.
        /// </summary>
        private const string DOWNLOADED_DATA_EXTENSION = ".dl";
        #endregion

        #region Form controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picLogoSymbol;
        private RadDropDownList cmbFeeds;
        private RadDropDownList ddlGroup;
        private RadSpinEditor numSeconds;
        private RadLabel radLabel2;
        private RadScrollablePanel pnlOrders;
        private RadGridView grdInstruments;
        private RadLabel lblSymbol;
        private RadCheckBox chkbxSymbolLast;
        private RadCheckBox chkbxMultiplier;
        private RadLabel radLabel1;
        private RadDropDownList cmbCurrency;
        private RadSpinEditor numSymbolLast;
        private RadCheckBox chkbxTranslation;
        private RadLabel radLabel3;
        private RadDropDownList ddlRICName;
        private RadLabel lblProfile;
        private RadButton btnProfile;
        private RadButton btnAllocation;
        private RadLabel lblAllocation;
        private RadGridView grdSearch;
        private RadButton btnExportExcel;
        private RadDropDownList cmbFilter;
        private RadButton btnRefreshHoldings;
        private RadWaitingBar radWaitingBar1;
        private SegmentedRingWaitingBarIndicatorElement segmentedRingWaitingBarIndicatorElement2;
        private RadButton btnRunOn;
        /// <summary>
        /// Internal so other code in the assembly can read it; the constructor sets its search
        /// button image to the calendar icon.
        /// </summary>
        internal SearchTextBox txtCalendarRunOn;
        private RadCheckBox chkbxPriceSync;
        private RadLabel radLabel4;
        internal SearchTextBox txtCalendarRefreshHoldings;
        private RadLabel radLabel5;
        private RadButton btnSYNEVEL;
        private RadLabel lblSYNEVEL;
        private RadButton btnIBR;
        private RadButton btnFullXLExport;
        #endregion

        #region Updating table rows variables
        private ManagerSymbol _symbol;

        //3 modes of updating rows
        private Intervals _interval;

        /// <summary>
        /// Its Elapsed handler is attached in the constructor and removed and stopped in
        /// Unsubscribe; a System.Timers.Timer raises Elapsed on a thread-pool thread unless a
        /// SynchronizingObject is set, so code reached from it must not touch controls directly.
        /// </summary>
        private System.Timers.Timer _snapsotTimer = new System.Timers.Timer();
        private int _countUpdateAccountValues;
        private List<int> _updateIndexesOfRows = new List<int>();
        private bool isChkbxPriceSyncChanged = false;
        #endregion

        #region List variables 
        /// <summary>
        /// Data lists for the grids; _resultsOriginal stays null until data is loaded, and the feed
        /// selector refuses changes while it is null.
        /// </summary>
        private M4.Portfolio_Managers.Interfaces.IPortfolioManager _manager;
        private IDataManager _dataManager;
        private List<IDataFeed> _feedsConnected;
        private List<Account> _results;
        private List<IGrouping<string, Account>> _resultsGroup;
        private List<Account> _resultsOriginal;
        private List<Account> _resultsOriginalCopy;

        private List<string> _allRICs;
        private List<RICWithDataFeed> _allDataFeedsSymbolsByRICs;
        private List<RICWithDataFeed> _allDataFeedsSymbols;

        private List<TranslationSymbol> _translationSymbols;
        private List<TranslationSymbol> _translationSymbolsOriginal;

        /// <summary>
        /// These three selection lists start empty rather than null, so code can add to them
        /// without a null check.
        /// </summary>
        private List<Account> _IBRSelectedAccountList = new List<Account>();
        private List<Account> _FCCSelectedAccountList = new List<Account>();
        private List<Account> _SYNEVELSelectedAccountList = new List<Account>();

        private List<Symbol> _SymbolsSubscribed = new List<Symbol>();

        private List<CustodialPortfolioFilter> _filters;

        private List<PortfolioHoldingsPrivateinvPrice> _privatePriceList;
        #endregion

        #region Other Variables
        CustodialDataCollectionLoader _loader = CustodialDataCollectionLoader.GInstance;
        private LastPriceClass _lastPrice = new LastPriceClass();
        private int CountOfErrorRows;
        /// <summary>
        /// Web service proxy owned by the form; the constructor enlarges its timeout and handles
        /// its SavePortfolioHoldingsCompleted event.
        /// </summary>
        private M4.FormulasService.Service _service = new FormulasService.Service();
        private AccountPositionsRIC _dialog;
        private TalnetorExecutionProfile _talnetorDiaog;
        private RICWithDataFeed _RICName;
        private string _custodianSymbolName;
        private double _previousPrice;
        private List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithName> _currencies;
        /// <summary>
        /// Static, so its value is shared by every open instance of this dialog.
        /// </summary>
        private static string _existingAlloc;
        #endregion

        #endregion

        public TalnetorSuitabilityDialog()
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();

            // Multiplies the proxy's existing timeout by ten; for example, 100000 ms would become
            // 1000000 ms.
            _service.Timeout = _service.Timeout * 10;
            _service.SavePortfolioHoldingsCompleted += new SavePortfolioHoldingsCompletedEventHandler(Service_SavePortfolioHoldingsCompleted);

            this.Icon = IconHelper.ProgramIcon;

            // Price sync and translation both start switched on.
            chkbxPriceSync.Checked = true;
            chkbxTranslation.Checked = true;

            //Deleting downloaded data directory from From. It is better than write boolean in App.config file
            Utils.DeletDirectoryIfExist(Path.Combine(PathConstants.MyDocuments, DOWNLOADED_DATA_DIRECTORY), true);

            #region Controls empty
            // Both calendar text boxes use the same calendar icon on their buttons.
            txtCalendarRunOn.searchButton.Image = M4.Properties.Resources._4_Calendar;
            txtCalendarRefreshHoldings.searchButton.Image = M4.Properties.Resources._4_Calendar;
            lblSymbol.Text = "";
            #endregion // Controls empty

            // Setting the full decimal range means the spin editor never clamps a typed symbol
            // value.
            numSymbolLast.Minimum = decimal.MinValue;
            numSymbolLast.Maximum = decimal.MaxValue;

            // Snapshot timer and grid cell events are wired before any data reaches the grid.
            _snapsotTimer.Elapsed += _snapsotTimer_Elapsed;
            grdInstruments.CreateCell += GrdInstruments_CreateCell;
            grdInstruments.CellEditorInitialized += GrdInstruments_CellEditorInitialized;
            #region ddlGroup (Account / Security) set the first select
            // The first entry is selected before the handler is attached, so
            // DdlGroup_SelectedIndexChanged does not run for this initial selection.
            ddlGroup.SelectedIndex = 0;
            ddlGroup.SelectedIndexChanged += DdlGroup_SelectedIndexChanged;
            #endregion ddlGroup (Account / Security) set the first select

            //Create columns in grdInstruments and grdSearch
            Addcolumns();
            // Search grid columns are built right after the main grid's, before either grid is
            // configured further.
            AddColumnsSearch();
            //For numbers
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            #region Configure grdInstruments
            // Fill mode stretches the columns to the grid's width instead of sizing them to their
            // content.
            grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            // In virtual mode the grid stores no cell values: it asks CellValueNeeded for each
            // value it draws and reports edits through CellValuePushed, so both handlers are
            // needed for the grid to show or change data.
            grdInstruments.VirtualMode = true;
            grdInstruments.CellValueNeeded += GrdInstruments_CellValueNeeded;
            grdInstruments.CellValuePushed += GrdInstruments_CellValuePushed;

            //Initialize grdInstruments
            grdInstruments.ColumnCount++;
            // Raising and then lowering ColumnCount leaves the count as it was after the columns
            // were added.
            grdInstruments.ColumnCount--;
            #endregion Configure grdInstruments

            //Initialize grdSearch
            grdSearch.ColumnCount++;
            // Same round trip for the search grid, again leaving its column count unchanged.
            grdSearch.ColumnCount--;

            // Quotes come from the main form's data manager; the OnNewQuote subscription is
            // removed again in Unsubscribe.
            _dataManager = frmMain.GInstance.DataManager;
            _dataManager.NewQuote += OnNewQuote;

            //Take only feeds wich are connected
            _feedsConnected = _dataManager.GetFeeds().Where(feed => feed.Status == FeedStatus.Connected).ToList();
            //Add feeds in dropdown menu 
            foreach (var item in _feedsConnected)
            {
                // Each item shows the feed key and carries the feed object as its value; only
                // feeds connected at construction are listed, so a feed that connects later does
                // not appear.
                cmbFeeds.Items.Add(new RadListDataItem(item.FeedKey, item));
            }
            // Attached after the list is filled, so adding the items cannot trigger the handler.
            cmbFeeds.SelectedIndexChanged += CmbFeeds_SelectedIndexChanged;
            // Runs a synchronous service call, so the constructor waits for the currency list.
            GetCurrencies();

            //Event handlers for title custom columns 
            OperatorHeaderElement.OperatorValueChanged += OperatorHeaderElement_OperatorValueChanged;
            // These header elements are reached through their type names, so the events are static
            // and outlive the form unless Unsubscribe removes the handlers.
            OperatorPriceHeaderElement.OperatorPriceValueChanged += OperatorPriceHeaderElement_OperatorPriceValueChanged;
            NumericUpDownElement.NumericValueChanged += NumericUpDownElement_NumericValueChanged;
            ExistingAllocHeaderElement.ExistingAllocValueChanged += ExistingAllocHeaderElement_ExistingAllocValueChanged;
            ComboBoxHeaderElement.RadDropDownListValueChanged += ComboBoxHeaderElement_RadDropDownListValueChanged;

            // The RIC error folder and the allocation suitability folder are both created on
            // demand, so writing into them later needs no existence check.
            if (!Directory.Exists(_RICErrors))
            {
                Directory.CreateDirectory(_RICErrors);
            }
            // Attached last, after the feed items exist, so the guard applies only to changes the
            // user makes.
            cmbFeeds.SelectedIndexChanging += this.CmbFeeds_SelectedIndexChanging;

            if (!Directory.Exists(PathConstants.AllocationSuitabilityFiles))
            {
                Directory.CreateDirectory(PathConstants.AllocationSuitabilityFiles);
            }
        }

        /// <summary>
        /// Cancels any feed change while no data has been loaded (_resultsOriginal is null) and
        /// tells the user why, so the selected feed stays as it was.
        /// </summary>
        private void CmbFeeds_SelectedIndexChanging(object sender, PositionChangingCancelEventArgs e)
        {
            if (_resultsOriginal == null)
            {
                RadMessageBox.Show("Table doesn't have information", "Error dialog");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The Run On button only delegates to AddDataToTable.
        /// </summary>
        private void btnRunOn_Click(object sender, EventArgs e)
        {
            AddDataToTable();
        }

        /// <summary>
        /// Spin editors of the decimal columns take the column's decimal places.
        /// </summary>
        private void GrdInstruments_CellEditorInitialized(object sender, GridViewCellEventArgs e)
        {
            // Runs only when the editor is a spin editor and the column is a decimal column, so
            // the editor shows as many decimal places as the column is set to; other editors are
            // left unchanged.
            if (e.ActiveEditor is GridSpinEditor spin && e.Column is GridViewDecimalColumn column)
                spin.DecimalPlaces = column.DecimalPlaces;
        }

        /// <summary>
        /// Undo subscription to all events
        /// </summary>
        public void Unsubscribe()
        {
            // Removes each handler added in the constructor; static events keep a reference to
            // this form until their handlers are removed.
            OperatorHeaderElement.OperatorValueChanged -= OperatorHeaderElement_OperatorValueChanged;
            OperatorPriceHeaderElement.OperatorPriceValueChanged -= OperatorPriceHeaderElement_OperatorPriceValueChanged;
            NumericUpDownElement.NumericValueChanged -= NumericUpDownElement_NumericValueChanged;
            ExistingAllocHeaderElement.ExistingAllocValueChanged -= ExistingAllocHeaderElement_ExistingAllocValueChanged;
            ComboBoxHeaderElement.RadDropDownListValueChanged -= ComboBoxHeaderElement_RadDropDownListValueChanged;
            _dataManager.NewQuote -= OnNewQuote;                              //when updating the prices
            _snapsotTimer.Elapsed -= _snapsotTimer_Elapsed;
            _snapsotTimer.Stop();                               //When updating other columns except prices
        }
        /// <summary>
        /// Fills _currencies from the formulas service for the current user's database.
        /// </summary>
        public void GetCurrencies()
        {
            // The using block disposes this separate proxy when the method ends; the form's own
            // _service is not used here.
            using (var service = new FormulasService.Service())
            {
                MemoryStream xmlStream = null;

                // The service returns the currency list as serialized XML bytes.
                var result = service.GetCurrencies(frmMain.GInstance.UserDataBaseName);
                var resultString = Encoding.ASCII.GetString(result);
                // The stream wraps the returned bytes so XmlSerializer can read them.
                xmlStream = new MemoryStream(result);
                xmlStream.Position = 0;

                try
                {
                    // Reads the bytes as a list of IdWithName entries.
                    var xmlSerializer = new XmlSerializer(typeof(List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithName>));

                    _currencies = new List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithName>();

                    _currencies = xmlSerializer.Deserialize(xmlStream) as List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithName>;
                }
                catch (Exception)
                {
                    // Any deserialization error leaves an empty list, so later code sees no
                    // currencies rather than an exception; errors from the service call itself
                    // happen outside this try and reach the constructor.
                    _currencies = new List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithName>();
                }
            }
        }
    }
}
