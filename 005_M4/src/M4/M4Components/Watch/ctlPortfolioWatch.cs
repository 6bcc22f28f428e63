/*
 * Hosts a watch grid for one data feed, with records, currency reporting, snapshot timing and cell
 * styling. The constructor builds the designer controls, then Init wires up the menus, the columns
 * manager, the style helper and the managers passed in, and subscribes to Load. Load reads the
 * saved currency reports and the snapshot interval from XML, starts the snapshot timer and
 * rebuilds the Currency Reporting menu. That menu has one submenu per currency and ends with an
 * Add item. Each submenu's Edit, Start, Stop and Delete items change _reports, the grid columns
 * and their own enabled state. _records and _groups are shared with WatchStyleHelper, which
 * supplies the per-cell formatting applied in FormatDefaultColumn.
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
using M4.Chart.ChartTools.TSIndicators;
using M4.Chart.ChartTools.TSIndicators.Custom;
using M4.Common;
using M4.Forms;
using M4.M4Components.Watch.Helpers;
using M4.M4Components.Watch.Helpers.Currency_Repoting;
using M4.M4Components.Watch.Helpers.Snapshot_Updating;
using M4.Trading;
using M4.Trading.Base;
using M4.Trading.Base.TemplatesManagement;
using M4.Watch;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

using Telerik.WinControls.Themes;
using M4.Properties;
using Action = System.Action;

#pragma warning disable S1227 // break, continue and return statements should not be used as goto equivalents

namespace M4.M4Components.Watch {
  public partial class ctlPortfolioWatch : M4Component {
    //=================================================================
    // FIELDS
    //=================================================================

    #region Delegates & Events


    public static event Action<ctlPortfolioWatch> SymbolsChanged;

    private readonly Dictionary<string, Action> _pendingActions = new Dictionary<string, Action>();

    #endregion


    private System.Timers.Timer _skipper;
    private bool _skip;


    private readonly object _skipLocker = new object();

    #region Instance fields

    bool SuppressUpdates;

    private IDataManager _dataManager;

    private readonly List<GridViewDataColumn>     _systemColumns           = new List<GridViewDataColumn>();
    private readonly List<GridViewTextBoxColumn>  _dataFeedAdditionalFields = new List<GridViewTextBoxColumn>();
    private Telerik.WinControls.UI.Docking.RadDock _dataManagerRadDock;
    private Telerik.WinControls.UI.Docking.DockWindow _watchWindow;
    private M4.frmMain _frmMain;
    private ctlPortfolioPanel _ctlPortfolioPanel;

    private List<Tuple<ManagerSymbol, string>> _recordsToLoad = new List<Tuple<ManagerSymbol, string>>();

    /// <summary>
    /// Maps each currency to its report list. It is filled from the feed's reports XML on Load, and
    /// the Delete submenu item removes entries from it before calling SaveReports.
    /// </summary>
    Dictionary<CurrencyType, List<Report>> _reports = new Dictionary<CurrencyType, List<Report>>();
    ScriptManager _scriptManager;
    private WatchStyleHelper _styleHelper;
    /// <summary>
    /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread. Its
    /// interval comes from the saved Intervals on Load, or falls back to 5000 ms when there is
    /// none.
    /// </summary>
    private System.Timers.Timer _snapsotTimer = new System.Timers.Timer();
    private List<string> _rowsIndexes = new List<string>();
    private object _rowsIndexesLocker = new object();
    /// <summary>
    /// The currency Edit item sets this to true and the Start item sets it to false, just before
    /// each calls the same mnuCurrencyReporting_Click handler. This flag records which of the two
    /// made the call.
    /// </summary>
    private bool _edit = true;
    private string _pathReports = PathConstants.CurrencyReporting;
    private object _currencyPricesLocker = new object();
    private PegManager _pegManager;
    private TradingManager _tradingManager;
    private ExecutionProfileManager _executionProfilesManager;

    frmDataMColumnsManager _columnsManager;

    private GridViewTextBoxColumn _clmnTime;
    private GridViewTextBoxColumn _clmnSymbol;
    private GridViewTextBoxColumn _clmnLast;
    private GridViewTextBoxColumn _clmnBid;
    private GridViewTextBoxColumn _clmnBidSize;
    private GridViewTextBoxColumn _clmnAsk;
    private GridViewTextBoxColumn _clmnAskSize;
    private GridViewTextBoxColumn _clmnQuantity;
    private GridViewTextBoxColumn _clmnEntry;
    private GridViewTextBoxColumn _clmnCost;
    private GridViewTextBoxColumn _clmnPL;
    private GridViewTextBoxColumn _clmnMarketValue;
    private GridViewTextBoxColumn _clmnCurrency;
    private GridViewTextBoxColumn _clmnTotal;
    private GridViewTextBoxColumn _clmnVolume;
    private GridViewTextBoxColumn _clmnGroup;
    private GridViewComboBoxColumn _clmnAutoTradeAccount;
    private GridViewComboBoxColumn _clmnExecutionProfile;
    private GridViewTextBoxColumn _clmnExecutionSymbol;

    private SmartBindingList<DataGridRecord> _records;
    private Intervals _interval;
    private string _selectedGroup;
    private bool _groupsInitialized;
    private ImagePrimitive _colorLinkImage;
    private Color _selectionHighlightColor;
    private bool _needUpdateColumnsMinWidth;
    private GridViewSummaryRowItem _summaryItems;
    private int _selectedLoopSystemIndex;
    private bool _disposed;

    private List<int> _indexes = new List<int>();
    private string _defaultGroupIdName = WatchGroupInfo.Format(0m, "Default");
    private decimal _minimalGroupIdChange = 0.00000001m;
    /// <summary>
    /// The same instance is passed to WatchStyleHelper in Init, so the helper reads group data from
    /// this list rather than from a copy of the reference.
    /// </summary>
    private readonly WatchGroupsList _groups = new WatchGroupsList();
    private Dictionary<CurrencyType, Pair<GridViewTextBoxColumn, GridViewTextBoxColumn, GridViewTextBoxColumn>> _groupsColumn = new Dictionary<CurrencyType, Pair<GridViewTextBoxColumn, GridViewTextBoxColumn, GridViewTextBoxColumn>>();
    private object _rtLocker = new object();

    #endregion

    #region Designer fields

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
    private RadMenuItem mnuCurrencyReporting;
    private RadMenuItem mnuExportXlsx;
    private RadMenuItem mnuSnapshotUpdating;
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
    private RadScrollablePanel scrollPanel;
    private RadThemeManager radThemeManager1;
    private RadMenuItem mnuAutoTradingExecutionProfiles;
    private TableLayoutPanel tlpCopyright;
    private PictureBox pictureBox1;
    private PictureBox pictureBox2;

    #endregion
    //=================================================================
    // PROPERTIES & INDEXERS
    //=================================================================

    #region Instance properties
    public string UniqueName { get; set; }

    public string SelectedFeedKey { get; private set; }

    private List<ManagerSymbol> _symbols = new List<ManagerSymbol>();
    private object _symbolsLocker = new object();

    public bool IsIxreTia { get; private set; }

    public Font HeaderFont { get; private set; }

    /// <summary>
    /// The getter and setter both read _colorLinkImage, which Init creates, so using this property
    /// before Init throws. Assigning the current colour returns early. Otherwise the colour is
    /// painted pixel by pixel into a 6x18 bitmap (108 SetPixel calls) that becomes the menu item's
    /// swatch.
    /// </summary>
    public Color LinkColor {
      get => _colorLinkImage.BackColor;
      set {
        if (_colorLinkImage.BackColor == value) return;

        _colorLinkImage.BackColor = value;
        var customBmp = new Bitmap(6, 18);
        for (int i = 0; i < customBmp.Width; i++)
          for (int j = 0; j < customBmp.Height; j++)
            customBmp.SetPixel(i, j, value);
        _colorLinkImage.Image = customBmp;
      }
    }

    /// <summary>
    /// Returns null while no data manager is set. Otherwise it asks the data manager for the extra
    /// fields of the current feed key.
    /// </summary>
    public List<string> DataFeedAdditionalFields => _dataManager?.GetFeedAdditionalFields(SelectedFeedKey);

    /// <summary>
    /// Both this and DataColumnSelections forward to _columnsManager, which exists only after Init
    /// has run.
    /// </summary>
    public List<GridViewDataColumn>  Columns => _columnsManager.Columns;

        /// <summary>
  /// This holds information of chosen columns.  
  /// </summary>
  public Dictionary<string, DataColumnSelection> DataColumnSelections => _columnsManager.DataColumnSelections;

    #endregion
    
    //=================================================================
    // INITIALIZATION
    //=================================================================
    #region [Constructor]

    public ctlPortfolioWatch(CreateWatchParams createParams, ctlPortfolioPanel portfolioPanel) {
      // InitializeComponent must run first because Init reads designer controls such as dgvPrices,
      // txtEditSymbol and the menu items.
      InitializeComponent();
      OnInitialize();
      Init(createParams, portfolioPanel);
    }

    private void Init(CreateWatchParams createParams, ctlPortfolioPanel portfolioPanel)
    {
      // Only assigns icons to the context menu items, so it has no ordering dependency on the
      // fields set below.
      InitContextMenu();

      _dataManagerRadDock        = createParams.DataManagerRadDock;
      SelectedFeedKey = createParams.FeedKey;

      // If we have a feed that is manually loaded and supports any case, then enable it in this Watch.

      txtEditSymbol.CharacterCasing = DataFeedsHelper.IsFeedSupportsAnyCase(SelectedFeedKey) ? CharacterCasing.Normal : CharacterCasing.Upper;

      BackColor     = frmMain.WindowDefaultBackColor;
      _frmMain      = frmMain.GInstance;
      // Copies the grid's current columns into a new list, so the columns manager starts from the
      // designer's columns as they are at this point.
      var mClmns    = new List<GridViewDataColumn>(dgvPrices.Columns);
      _columnsManager = new frmDataMColumnsManager(mClmns,dgvPrices);

      _colorLinkImage = new ImagePrimitive { Alignment = ContentAlignment.MiddleRight };
      mnuColorLink.Children.Add(_colorLinkImage);
      // Must come after _colorLinkImage is created and added to mnuColorLink, because the
      // LinkColor setter paints that primitive.
      LinkColor = Color.White;
      HeaderFont = new Font(dgvPrices.Font.FontFamily, 10, FontStyle.Bold);
      _styleHelper = new WatchStyleHelper(_groups);
      _scriptManager = new ScriptManager();
      
      _dataManager = createParams.DataManager;

      _tradingManager = frmMain.GInstance.TradingManager;

      _ctlPortfolioPanel = portfolioPanel;
      _records      = new SmartBindingList<DataGridRecord>();
      dgvPrices.AutoScroll = false;

      // Reading the reports and snapshot files, and starting the timer, is deferred to the Load
      // event rather than done in the constructor.
      Load += CtlPortfolioWatchOnLoaded;
    }

    private void CtlPortfolioWatchOnLoaded(object sender, EventArgs e)
    {
      // The file name embeds the feed key, so each feed has its own reports file; for feed key "X"
      // it is reports(X).xml. The root element is "items", and the array is turned into a
      // dictionary keyed by currency, so a duplicate currency in the file makes ToDictionary throw
      // ArgumentException.
      if (File.Exists(Path.Combine(_pathReports, "reports(" + SelectedFeedKey + ").xml")))
      {
        var mSerializer = new XmlSerializer(typeof(ListOfReports[]), new XmlRootAttribute{ElementName = "items"});
        using (var mStream = new FileStream(Path.Combine(_pathReports, "reports(" + SelectedFeedKey + ").xml"), FileMode.Open)) 
          _reports = ((ListOfReports[])mSerializer.Deserialize(mStream)).ToDictionary(i => i.Currency, i => i.Reports);
        
      }

      // Unlike the reports file, this file name has no feed key, so every portfolio watch reads
      // the same snapshot interval.
      if (File.Exists(Path.Combine(PathConstants.MyDocuments, "snapshot(PortfolioWatch).xml")))
      {
        var serializer = new XmlSerializer(typeof(Intervals));
        using (var stream = new FileStream(Path.Combine(PathConstants.MyDocuments, "snapshot(PortfolioWatch).xml"), FileMode.Open))
        {
          _interval               = (Intervals)serializer.Deserialize(stream);
          _snapsotTimer.Interval = _interval.TimerInterval();
        }
      }

      // Covers both a missing snapshot file and a file that deserialized to null.
      if (_interval == null)
      {
        _snapsotTimer.Interval = 5000;
      }

      _snapsotTimer.Elapsed += _snapsotTimer_Elapsed;
      _snapsotTimer.Start();

      // Clearing first lets the menu be rebuilt as one submenu per loaded currency, followed by
      // the Add item appended at the end.
      mnuCurrencyReporting.Items.Clear();

      foreach (var report in _reports)
        AddCurrencySubmenu(report.Key);

      var addItem = new RadMenuItem
      {
        Name            = "ItemPlus",
        Image           = Resources._2_add_currency,
        Text            = "Add",
        DropDownHeaderImage = Resources._7_Add_Symbol,
        ImageAlignment  = ContentAlignment.MiddleCenter
      };

      // A null result means no currency was chosen. Existing submenus are matched by substring of
      // their Name; for example, "USD" matches "Currency_USD". A new currency is inserted with
      // lastItem set to true, so it lands before the Add item.
      addItem.Click += (s, ee) =>
                       {
                         var currency = new AddCurrency().GetSelectCurrency();
                         if (currency == null) return;

                         if (mnuCurrencyReporting.Items.FirstOrDefault(x => x.Name.Contains(currency)) == null)
                           AddCurrencySubmenu(currency.ToCurrencyType<CurrencyType>(), true);
                         else RadMessageBox.Show(currency + " already added");
                       };

      mnuCurrencyReporting.Items.Add(addItem);
    }

    /// <summary>
    /// The loop-and-switch builds the four children in a fixed order: Edit, Start, Stop, Delete.
    /// Each child's Name is the plain currency string, which the Delete handler parses back into a
    /// CurrencyType.
    /// </summary>
    private void AddCurrencySubmenu(CurrencyType currency, bool lastItem = false) {
      var radMenuItem = new RadMenuItem();
      radMenuItem.Name = $"Currency_{currency}";
      radMenuItem.Text = currency.ToString();

      for (var index = 0; index != 4; index++)
        switch (index) {
          case 0:
            var edit = new RadMenuItem();
            edit.Name = $"{currency}";
            edit.Text = "Edit";
            edit.Image = Resources._5_Edit_Backet;
            edit.Click += (s, ee) => {
              _edit = true;
              mnuCurrencyReporting_Click(s, ee);
            };
            radMenuItem.Items.Add(edit);

            break;
          case 1:
            var start = new RadMenuItem();
            start.Name = $"{currency}";
            start.Text = "Start";
            start.Image = Resources.Run_Job;
            // Runs the shared handler in non-edit mode, adds the currency's columns, then swaps
            // the enabled states so that Stop is enabled and Start is not. The siblings are found
            // by their Text, so renaming an item breaks this lookup.
            start.Click += (s, ee) => {
              _edit = false;
              mnuCurrencyReporting_Click(s, ee);
              AddCoulmns(currency);
              radMenuItem.Items.FirstOrDefault(x => x.Text == "Stop").Enabled = true;
              radMenuItem.Items.FirstOrDefault(x => x.Text == "Start").Enabled = false;
            };
            radMenuItem.Items.Add(start);
            break;
          case 2:
            var stop = new RadMenuItem();
            stop.Name = $"{currency}";
            stop.Text = "Stop";
            stop.Image = Resources._19_Red_Square_20;
            // Removes the currency's columns and restores the state before Start: Start enabled,
            // Stop disabled.
            stop.Click += (s, ee) => {
              DeleteColumns(currency);
              radMenuItem.Items.FirstOrDefault(x => x.Text == "Start").Enabled = true;
              radMenuItem.Items.FirstOrDefault(x => x.Text == "Stop").Enabled = false;
            };
            // Starts disabled because reporting for a freshly built submenu is not running.
            stop.Enabled = false;
            // Runs while the submenu is being built, not when Stop is clicked. It removes this
            // currency's stored prices from every record, while holding a lock on the _records
            // list.
            lock (_records) {
              foreach (var record in _records)
                record.CurrencyPrices.Remove(currency);
            }
            radMenuItem.Items.Add(stop);
            break;
          case 3:
            var delete = new RadMenuItem();
            delete.Name = $"{currency}";
            delete.Text = "Delete";
            delete.Image = Resources._5_Delete_Group;
            // The currency is taken from the clicked item's Name rather than from the captured
            // variable. It is removed from _reports, columns are deleted, the remaining reports
            // are saved, and the whole "Currency_<code>" submenu is removed from the menu.
            delete.Click += (s, ee) => {
              var currencyC = (s as RadMenuItem).Name.ToCurrencyType<CurrencyType>();

              _reports.TryGetValue(currencyC, out var report);

              _reports.Remove((s as RadMenuItem).Name.ToCurrencyType<CurrencyType>());

              DeleteColumns(false);

              SaveReports();

              mnuCurrencyReporting.Items.Remove(mnuCurrencyReporting.Items.FirstOrDefault(x => x.Name == $"Currency_{currency}"));
            };
            radMenuItem.Items.Add(delete);
            break;
        }

      

      // During Load the submenus are appended before the Add item exists, so plain Add is enough
      // there. With lastItem true, the items are rebuilt so that the new submenu goes just before
      // the final item; for example, [USD, Add] plus EUR becomes [USD, EUR, Add].
      if (!lastItem) 
          mnuCurrencyReporting.Items.Add(radMenuItem);
      else {
        var items = mnuCurrencyReporting.Items.ToList();
        mnuCurrencyReporting.Items.Clear();
        var lastItemm = items.Last();
        items.Remove(items.Last());
        items.Add(radMenuItem);
        items.Add(lastItemm);
        mnuCurrencyReporting.Items.AddRange(items.ToArray());
      }
    }

    private void InitContextMenu()
    {
      mnuRunSystem.Image = Resources._5_Loop_System;
      mnuAutoTradingExecutionProfiles.Image = Resources._1_Auto_Trading_Exec_Profiles;
      mnuColumnsManager.Image = Resources._3_Add_Remove_Columns;
      mnuCurrencyReporting.Image = Resources._3_Add_Remove_Columns;
      mnuColorLink.Image = Resources._2_Table_Color_Link;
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
      mnuExportXlsx.Image = Resources._2_Export_To_Excel;
      mnuSnapshotUpdating.Image = Resources._18_SnapShot_Quotes;
    }

    #endregion [Constructor]

    #region Grid style
    //---------------------------------------------------------------
    // GridStyle stuff.

    public GridStyle GetGridStyle()
    {
      // The style snapshot is built by the helper from the current records.
      return _styleHelper.GetGridStyle(_records);
    }

    public void SetGridStyle(GridStyle gridStyle)
    {
      // The style is applied through the helper to the records. UpdateView then makes the grid
      // repaint with the new style.
      _styleHelper.SetGridStyle(gridStyle, _records);
      dgvPrices.TableElement.UpdateView();
    }

    #endregion

    /// <summary>
    /// Looks up the style for this column and record, then picks the variant that matches the
    /// cell's current value. Text properties are written only when they differ from the cell's
    /// current values, which avoids redundant property sets on each format pass. When a border
    /// style is present, all four sides are set explicitly.
    /// </summary>
    private void FormatDefaultColumn(DataGridRecord record, GridCellElement cellElement)
    {
      var def       = _styleHelper.GetCellStyle(cellElement.ColumnInfo.Name, record);
      var valueFrmt = def.GetStyleByValue(cellElement.Value);
      var font = valueFrmt.TextProperties;
      if(font != null)
      {
        // A null style font leaves the cell's existing font in place.
        if(!Equals(cellElement.Font, font.Font) && font.Font != null)
          cellElement.Font = font.Font;
        if(cellElement.ForeColor != font.FontColor)
          cellElement.ForeColor = font.FontColor;
        if(cellElement.BackColor != font.BackColor)
          cellElement.BackColor = font.BackColor;

        // A solid gradient makes the cell fill with BackColor alone, so the style's background
        // colour is shown as one flat colour.
        if(cellElement.GradientStyle != GradientStyles.Solid)
          cellElement.GradientStyle = GradientStyles.Solid;
      }
      var border = valueFrmt.BorderStyle;
      if (border != null)
      {
        cellElement.DrawBorder      = border.DrawBorder;
        // FourBorders is what makes the individual side colours and widths below take effect.
        cellElement.BorderBoxStyle  = BorderBoxStyle.FourBorders;
        cellElement.BorderBottomColor = border.BotColor;
        cellElement.BorderTopColor    = border.TopColor;
        cellElement.BorderRightColor  = border.RightColor;
        cellElement.BorderLeftColor   = border.LeftColor;
        cellElement.BorderBottomWidth = border.BotWidth;
        cellElement.BorderTopWidth    = border.TopWidth;
        cellElement.BorderRightWidth  = border.RightWidth;
        cellElement.BorderLeftWidth   = border.LeftWidth;

        cellElement.BorderWidth = 2;
      }
    }
  }
}
