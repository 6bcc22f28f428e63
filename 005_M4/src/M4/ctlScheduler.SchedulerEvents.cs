/*
 * Defines the scheduler control's layout and the jobs it runs: a panel of progress bars takes the
 * top 30% and the scheduler grid the bottom 70%. SchedulerEvent.GetInstance turns a
 * SchedulerEventInfo into a concrete event by its ComponentType; it returns null when no factory
 * matches or the item data does not fit. Each event's Run starts StartUpdatingCache on a
 * background thread, but only after ProgressBar has been set. That method reports progress through
 * the shared callback as (event name, text, column): first the start time in the last-run column,
 * then the start and end times, then the error text in the result column. IsRunning stops a second
 * Run from starting while one is active, and AbortRunning stops the thread.
 */
using Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommonObjects;
using CustomUi.Components;
using CutomUI;
using M4.Data_Feed;
using Telerik.WinControls.UI;
using Talnetor.Api;
using Talnetor.Api.Models;
using NLog;
using static M4.M4Components.ImportDialog.AccountPositions;
using M4.M4Components.Portfolio_Panel.Helpers;
using System.Globalization;
using Telerik.WinControls.Data;
using System.Data;
using System.Windows.Forms;
using Telerik.WinControls;

namespace M4
{
    public partial class ctlScheduler : M4Component
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlScheduler));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.imgLstManageButtons = new System.Windows.Forms.ImageList(this.components);
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grdScheduler = new M4.RsSchedulerGridView();
            this.radPanel = new Telerik.WinControls.UI.RadPanel();
            this.flpProgressBars = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdScheduler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdScheduler.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // imgLstManageButtons
            // 
            this.imgLstManageButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstManageButtons.ImageStream")));
            this.imgLstManageButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstManageButtons.Images.SetKeyName(0, "abort_blue_18x18.png");
            this.imgLstManageButtons.Images.SetKeyName(1, "check_green_18x18.png");
            this.imgLstManageButtons.Images.SetKeyName(2, "delete_red_18x18.png");
            this.imgLstManageButtons.Images.SetKeyName(3, "failure_18x18.png");
            this.imgLstManageButtons.Images.SetKeyName(4, "manualruntask_18x18.png");
            this.imgLstManageButtons.Images.SetKeyName(5, "useraborted_18x18.png");
            this.imgLstManageButtons.Images.SetKeyName(6, "viewgrid_18x18.png");
            // 
            // radPanel
            // 
            this.radPanel.Controls.Add(this.tableLayoutPanel1);
            this.radPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel.Location = new System.Drawing.Point(0, 0);
            this.radPanel.Name = "radPanel";
            this.radPanel.Size = new System.Drawing.Size(818, 419);
            this.radPanel.TabIndex = 1;
            this.radPanel.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.grdScheduler, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flpProgressBars, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(818, 419);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // grdScheduler
            // 
            this.grdScheduler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdScheduler.Location = new System.Drawing.Point(3, 128);
            // 
            // grdScheduler
            // 
            this.grdScheduler.MasterTemplate.AllowAddNewRow = false;
            this.grdScheduler.MasterTemplate.AllowCellContextMenu = false;
            this.grdScheduler.MasterTemplate.AllowDeleteRow = false;
            this.grdScheduler.MasterTemplate.AllowEditRow = false;
            this.grdScheduler.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdScheduler.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdScheduler.Name = "grdScheduler";
            this.grdScheduler.Size = new System.Drawing.Size(812, 288);
            this.grdScheduler.TabIndex = 0;
            this.grdScheduler.Text = "radGridView1";
            this.grdScheduler.ThemeName = "VisualStudio2012Dark";
            this.grdScheduler.ManageCellButtonClick += new M4.RsSchedulerGridView.ManageCellButtonClickDelegate(this.grdScheduler_ManageCellButtonClick);
            this.grdScheduler.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdScheduler_CellFormatting);
            this.grdScheduler.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.grdScheduler_CellClick);
            // 
            // flpProgressBars
            // 
            this.flpProgressBars.AutoScroll = true;
            this.flpProgressBars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpProgressBars.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpProgressBars.Location = new System.Drawing.Point(3, 3);
            this.flpProgressBars.Name = "flpProgressBars";
            this.flpProgressBars.Size = new System.Drawing.Size(812, 119);
            this.flpProgressBars.TabIndex = 3;
            this.flpProgressBars.WrapContents = false;
            // 
            // ctlScheduler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.radPanel);
            this.Name = "ctlRsScheduler";
            this.Size = new System.Drawing.Size(818, 419);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdScheduler.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdScheduler)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Private SchedulerEvents Class

        /// <summary>
        /// Base for one scheduled job row. EventName, Name and TimeFrame all read through
        /// ScheduleEventInfo, so they throw NullReferenceException until it is assigned; each
        /// factory in this file assigns it straight after construction for that reason.
        /// </summary>
        public abstract class SchedulerEvent : ISchedulerDataEvent
        {
            /// <summary>
            /// Among the events in this file, only CustodialDataEvent assigns and cancels this
            /// source; RsSchedulerEvent leaves it null.
            /// </summary>
            protected CancellationTokenSource CancellationTokenSource;
            public GridViewRowInfo Row;
            public string EventName => ScheduleEventInfo.EventName;
            public string Name => ScheduleEventInfo.ItemName;
            /// <summary>
            /// Run sets this to true after starting the worker thread. The worker's finally block
            /// or AbortRunning sets it back to false. While it is true, further Run calls are
            /// ignored.
            /// </summary>
            public bool IsRunning { get; protected set; }            

            /// <summary>
            /// Must be assigned before Run, which silently does nothing while it is null; the
            /// relative-strength event hands it to its calculator on each run.
            /// </summary>
            public ctlProgressBar ProgressBar { get; set; }
            public TimeFrame TimeFrame => ScheduleEventInfo.ScheduleInfo.TimeFrame;

            public abstract string FeedKey { get; }
            public abstract object DataObject { get; }
            public abstract IComponentManager Manager { get; }
            public abstract List<StructuredSymbol> Symbols { get; }
            public abstract ComponentType ComponentType { get; }
            public abstract SchedulerEventInfo ScheduleEventInfo { get; protected set; }

            public abstract void Run();
            public abstract void AbortRunning();

            /// <summary>
            /// Chooses the subclass factory by info.ComponentType, and any other type gives null.
            /// Each subclass factory can also give null when the item data does not match, e.g. a
            /// CustodialData info whose ItemData is not a List&lt;StructuredSymbol&gt;, so callers
            /// must null-check the result.
            /// </summary>
            public static SchedulerEvent GetInstance( SchedulerEventInfo info,  IDataManager dataManager,  Action<string, string, SchedulerColumns> UpdateGridData  )
            {
                SchedulerEvent result = null;
                
                switch ( info.ComponentType )
                {
                    case ComponentType.RelativeStrength:
                        result = RsSchedulerEvent.GetInstance( info, dataManager, UpdateGridData );
                        break;
                    case ComponentType.RelativeRotation:
                        // This factory is called without the data manager, unlike the other cases.
                        result = JALVANEXSchedulerEvent.GetInstance( info, UpdateGridData );
                        break;
                    case ComponentType.SymbolsDownload:
                        result = FeedDownloadDataEvent.GetInstance(info, dataManager, UpdateGridData);
                        break;
                    case ComponentType.MarketScanner:
                        result = MarketScannerEvent.GetInstance(info, dataManager, UpdateGridData);
                        break;
                    case ComponentType.CustodialData:
                        result = CustodialDataEvent.GetInstance(info, dataManager, UpdateGridData);
                        break;
                }

                return result;
            }
        }

        #region SchedulerCustodialDataEvents

        /// <summary>
        /// For SchedulerCustodialData Update
        /// </summary>
        public partial class CustodialDataEvent : SchedulerEvent
        {
            #region Fields

            /// <summary>
            /// Thread for running method CustodialDataRunAsync
            /// </summary>
            private Thread _thread;

            /// <summary>
            /// Object for the talnetor API 
            /// </summary>
            private M4.Data_Feed.Talnetor.TalnetorApi _talnetor = frmMain.GInstance.TalnetorApi;
                                   

            /// <summary>
            /// Event for the Finished CustodialData.
            /// </summary>
            public event Action<List<Transaction>> Finished;

            /// <summary>
            /// Object of the that contain data manager
            /// </summary>
            private readonly IDataManager _dataManager;

            /// <summary>
            /// Method that update the grid with the scheduler data
            /// </summary>
            private readonly Action<string, string, SchedulerColumns> _updateGridData;

            /// <summary>
            /// Dictionary of the expression and values of the properties name
            /// </summary>
            private Dictionary<string, List<string>> _dictionaryTalnetorPropertyValues = new Dictionary<string, List<string>>();

            /// <summary>
            /// Dictionary of the transactions from custodians file
            /// </summary>
            private Dictionary<string, List<Translation>> _dictionaryOfTransactions = new Dictionary<string, List<Translation>>();

            /// <summary>
            /// Dictionary of the filters, in the key is name of file and name of the column, value is value of filters on specific file
            /// </summary>
            private Dictionary<string, List<CustodialFilter>> _dictionaryOfFilters = new Dictionary<string, List<CustodialFilter>>();

            /// <summary>
            /// List of the templates definitions
            /// </summary>
            private List<TemplateDefinitionResult> _templateDefinitions;

            /// <summary>
            /// List of the full templates definition in the NAV representative
            /// </summary>
            private List<TemplateDefinitionResult> _templateDefinitionsFull;

            /// <summary>
            /// List of the templates definition where type of the symbol is constant
            /// </summary>
            private List<TemplateDefinitionResult> _constants;

            /// <summary>
            /// List of the file properties
            /// </summary>
            private List<M4Components.Portfolio_Panel.GroupFileName> _filedata;

            /// <summary>
            /// List of the currencies from the NAV representative table
            /// </summary>
            private List<M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithName> _currenciesOfTable;

            /// <summary>
            /// List of the symbols that is the not correct
            /// </summary>
            private string _notCorrectSymbols = "";

            /// <summary>
            /// List of the RIC in the global parameters and connected account with this RIC
            /// </summary>
            private List<M4Components.ImportDialog.AccountPositions.SymbolData> _RICToCustodians;

            /// <summary>
            /// Name of the Custodian
            /// </summary>
            private string _custodianName;

            /// <summary>
            /// Name of the Type
            /// </summary>
            private string _typeName;

            /// <summary>
            /// List of the formulas for the template
            /// </summary>
            private List<FormulaForTemplate> _formulas = new List<FormulaForTemplate>();

            /// <summary>
            /// List of the master accounts for exclude sub accounts from function that calculate custodial
            /// </summary>
            private List<string> _masterAccounts = new List<string>();

            /// <summary>
            /// List of the custodians
            /// </summary>
            private List<Custodians> _custodians;

            /// <summary>
            /// Name of the row index in NAV representative data
            /// </summary>
            private string _rowIndexName = "RowIndex";

            /// <summary>
            /// Name of the row file in the NAV representative data
            /// </summary>
            private string _rowFileName = "RowFile";

            /// <summary>
            /// Minimum date for start execute NAV representative
            /// </summary>
            private DateTime _minDate;

            /// <summary>
            /// Maximum date for finish execute NAV representative
            /// </summary>
            private DateTime _maxDate;

            /// <summary>
            /// List of the date formats for check date in the file
            /// </summary>
            private List<string> _dateFormats = new List<string>();

            /// <summary>
            /// Number of format for NumberDecimalSeparator
            /// </summary>
            private NumberFormatInfo _nfi = new NumberFormatInfo();

            /// <summary>
            /// Count of the transactions that will be save
            /// </summary>
            private int _countOfSaveTransactions;

            /// <summary>
            /// List of all transaction that runs with NAV representative
            /// </summary>
            private List<Transaction> _transactions;

            /// <summary>
            /// Name of the file property that showing account
            /// </summary>
            private string _investorAccountFileProperty;

            /// <summary>
            /// List of the file types for read the template
            /// </summary>
            private List<M4Components.Portfolio_Panel.FileType> _fileTypes;

            /// <summary>
            /// List of the portfolios from the DB
            /// </summary>
            private List<PortfolioWithAccountAndCurrencyId> _portfolios;

            /// <summary>
            /// List of all files from global parameters
            /// </summary>
            private List<string> _files = new List<string>();

            /// <summary>
            /// Account column name in the template
            /// </summary>
            private string _accountColumnName;

            /// <summary>
            /// Currency column name in the the template
            /// </summary>
            private string _currencyColumnName;

            /// <summary>
            /// Portfolio column name in the the template
            /// </summary>
            private string _portfolioColumnName;

            /// <summary>
            /// Symbol column name in the template
            /// </summary>
            private string _symbolColumnName;

            /// <summary>
            /// Comparer for equal dictionary keys
            /// </summary>
            private FileDictionaryComparer _comparer = new FileDictionaryComparer();

            /// <summary>
            /// Check for run method GetPortfolios
            /// </summary>
            private bool _isGetPortfolios;

            /// <summary>
            /// List of the currencies with ID from the DB
            /// </summary>
            private List<M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber> _currenciesWithID;

            /// <summary>
            /// Name of the file name
            /// </summary>
            private string _fileName;            

            #endregion

            /// <summary>
            /// Starting time when CustodialDataRunAsync is started
            /// </summary>
            public DateTime? LastRunBegin;

            /// <summary>
            /// Ending time when CustodialDataRunAsync is Finished
            /// </summary>
            public DateTime? LastRunEnd;

            /// <summary>
            /// Id of the template
            /// </summary>
            public int TemplateId { get; set; }

            /// <summary>
            /// Check for executinh the PerfomanceFee
            /// </summary>
            public bool IsPerformanceFee { get; set; }

            /// <summary>
            /// Fixed, so the base factory and this type's own factory agree on which infos build a
            /// custodial event.
            /// </summary>
            public override ComponentType ComponentType => ComponentType.CustodialData;

            /// <summary>
            /// Custodial events have no component manager, so callers must accept a null here.
            /// </summary>
            public override IComponentManager Manager
            {
                get
                {
                    return null;
                }
            }

            /// <summary>
            /// Get-only and set once in the constructor from the info's ItemData list.
            /// </summary>
            public override List<StructuredSymbol> Symbols { get; }

            /// <summary>
            /// Returns the raw ItemData, which for a successfully built event is the same list held
            /// in Symbols.
            /// </summary>
            public override object DataObject => ScheduleEventInfo.ItemData;

            /// <summary>
            /// Get-only and not assigned by the constructor, so it is always null for this event
            /// type.
            /// </summary>
            public override string FeedKey { get; }

            public override SchedulerEventInfo ScheduleEventInfo { get; protected set; }

            /// <summary>
            /// Builds an event only for ComponentType.CustodialData infos whose ItemData is a
            /// List&lt;StructuredSymbol&gt;; otherwise it returns null. The template id, custodian,
            /// type name and date range are copied from info.ScheduleInfo into the new instance.
            /// </summary>
            public static CustodialDataEvent GetInstance(SchedulerEventInfo info, IDataManager dataManager, Action<string, string, SchedulerColumns> UpdateGridData)
            {
                CustodialDataEvent result = null;

                switch (info.ComponentType)
                {
                    case ComponentType.CustodialData:
                        if (info.ItemData is List<StructuredSymbol> symbols)
                        {
                            result = new CustodialDataEvent(symbols, dataManager, UpdateGridData, info.ScheduleInfo.TemplateId.Value, info.ScheduleInfo.CustodianName, info.ScheduleInfo.TypeName, info.ScheduleInfo.minDate, info.ScheduleInfo.maxDate);
                            // Assigned here rather than in the constructor, so Name, EventName and
                            // DataObject only work after this line.
                            result.ScheduleEventInfo = info;
                        }
                        break;
                }

                return result;
            }

            /// <summary>
            /// Stores the run inputs. The date range bounds the run and the template id selects the
            /// template it uses.
            /// </summary>
            private CustodialDataEvent(List<StructuredSymbol> symbols, IDataManager dataManager, Action<string, string, SchedulerColumns> UpdateGridData, int TemplateId, string CustodianName, string typeName, DateTime MinDate, DateTime Maxdate)
            {
                Symbols = symbols;
                _dataManager = dataManager;
                _updateGridData = UpdateGridData;
                this.TemplateId = TemplateId;
                _custodianName = CustodianName;
                _typeName = typeName;
                _minDate = MinDate;
                _maxDate = Maxdate;
                // Sets a dot as the decimal separator, so values parsed or formatted with _nfi
                // read like 1234.56 whatever the machine's culture is.
                _nfi.NumberDecimalSeparator = ".";
            }

            /// <summary>
            /// Method for run CustodialDataRunAsync in the thread
            /// </summary>
            public override void Run()
            {
                // Does nothing when a run is already active or no progress bar has been attached.
                if (!IsRunning && ProgressBar != null)
                {
                    // A fresh source is made for each run because a cancelled source cannot be
                    // reset for reuse.
                    CancellationTokenSource = new CancellationTokenSource();

                    _thread = ThreadManager.Manager.StartNewBackgroundThread(StartUpdatingCache, TimeSpan.MaxValue);
                    IsRunning = true;
                }
            }

            /// <summary>
            /// Method for cancellation and interrupt the thread that running CustodialDataRunAsync 
            /// </summary>
            public override void AbortRunning()
            {
                // Cancels the token first so token-aware work can stop, then aborts the thread.
                // _thread is cleared even when nothing was running.
                if (IsRunning)
                {
                    CancellationTokenSource.Cancel();
                    _thread.Abort();
                    IsRunning = false;
                }

                _thread = null;
            }

            /// <summary>
            /// Execute custodial data and update grid into view
            /// </summary>
            private async void StartUpdatingCache()
            {
                // Returns before the try block, so no grid update is made and the finally block
                // that clears IsRunning and raises Finished does not run.
                if (string.IsNullOrWhiteSpace(Name)) return;

                if (!IsPerformanceFee)
                {
                    // Performance-fee runs skip the Talnetor login check. Every other run stops
                    // here, before LastRunBegin is set, and the grid shows "Error".
                    if (_talnetor == null || !_talnetor.IsConnected)
                    {
                        // The user sees a modal error box; the result column is then set to
                        // "Error" and the run is torn down through AbortRunning.
                        RadMessageBox.Show("You should login to the Talnetor", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        _updateGridData?.Invoke(EventName, "Error", SchedulerColumns.ResultColumn);
                        AbortRunning();
                        return;
                    }
                }

                // Stays empty on success, so the result column is then written with an empty
                // string. Inner failures append their message on a new line each.
                var error = "";

                try
                {
                    // While the run is active, the last-run column shows the start time followed
                    // by " - ...". That text is replaced by "start - end" once the run completes.
                    LastRunBegin = DateTime.Now;
                    ScheduleEventInfo.LastRun = LastRunBegin + " - ...";
                    _updateGridData?.Invoke(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);

                    // Runs outside the inner try. An exception here reaches the outer catch, which
                    // replaces error with the full exception text and skips the LastRunEnd update.
                    GetData();

                    // Redirects the NLog "logfile" target to a per-run file under basedir/logs,
                    // named from the event name and a yyyy-MM-dd HH-mm-ss timestamp. Colons would
                    // not be valid in a Windows file name. Assigning the configuration back makes
                    // NLog apply the new file name.
                    NLog.Config.LoggingConfiguration config = NLog.LogManager.Configuration;
                    (config.FindTargetByName("logfile") as NLog.Targets.FileTarget).FileName = $@"${{basedir}}/logs/" + EventName + " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".txt";
                    NLog.LogManager.Configuration = config;

                    try
                    {
                        // Passes the FullPath of each scheduled symbol. A failure here is written
                        // to the main output and the log, its message is kept for the result
                        // column, and the end time is still recorded.
                        await CustodialDataRunAsync(Symbols.Select(x => x.FullPath).ToList());
                    }
                    catch (Exception e)
                    {
                        frmMain.GInstance.WriteOutput(e);
                        error += e.Message + Environment.NewLine;
                        _logger.Error(e);
                    }

                    LastRunEnd = DateTime.Now;
                    ScheduleEventInfo.LastRun = LastRunBegin + " - " + LastRunEnd;
                    _updateGridData?.Invoke(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);
                }
                catch (ThreadAbortException e)
                {
                    // Raised when AbortRunning aborts this thread. The finally block still runs,
                    // so the result column shows "Abort".
                    error = "Abort";
                    _logger.Error(e);
                }
                catch (Exception e)
                {
                    error = e.ToString();
                    _logger.Error(e);
                }
                finally
                {
                    // Always reports the result, clears IsRunning and raises Finished with the
                    // transactions gathered by the run. This happens on success, on error and on
                    // abort alike.
                    _updateGridData?.Invoke(EventName, error, SchedulerColumns.ResultColumn);
                    IsRunning = false;
                    Finished?.Invoke(_transactions);
                }
            }
        }

        #endregion
        
        #region Scheduler RS Events

        /// <summary>
        /// Scheduler Event For Relative Strength
        /// </summary>
        private class RsSchedulerEvent : SchedulerEvent
        {            
            /// <summary>
            /// Background thread running StartUpdatingCache; it is cleared by AbortRunning.
            /// </summary>
            private Thread _thread;
            /// <summary>
            /// Recreated on every Run with the current ProgressBar, so a progress bar replaced
            /// between runs is picked up.
            /// </summary>
            private RelativeStrengthCalculator _rsCalculator;

            public DateTime? LastRunBegin;
            public DateTime? LastRunEnd;

            /// <summary>
            /// The relative-strength selection unwrapped from the component store; it supplies
            /// Symbols, FeedKey and DataObject.
            /// </summary>
            public readonly RelativeStrengthSelection Selection;

            private readonly IDataManager _dataManager;
           
            /// <summary>
            /// Looked up once in the constructor and cast with as, so it is null if the manager for
            /// this type is not a RelativeStrengthManager.
            /// </summary>
            private readonly RelativeStrengthManager _rsManager;
      

            public override ComponentType ComponentType => ComponentType.RelativeStrength;
            public override IComponentManager Manager => _rsManager;
            public override List<StructuredSymbol> Symbols => Selection.Symbols;
            public override object DataObject => Selection;
            public override string FeedKey => Selection.FeedKey;
            public override SchedulerEventInfo ScheduleEventInfo { get; protected set; }
            readonly Action<string, string, SchedulerColumns> _updateGridData;



            /// <summary>
            /// Builds an event only when the relative-strength manager holds a component under
            /// info.ItemName, the stored wrapper is non-null and it unwraps to a
            /// RelativeStrengthSelection. Every miss returns null.
            /// </summary>
            public static RsSchedulerEvent GetInstance( SchedulerEventInfo info,  IDataManager dataManager, Action<string, string, SchedulerColumns> UpdateGridData  )
            {
                RsSchedulerEvent result = null;
                
                switch ( info.ComponentType )
                {
                    case ComponentType.RelativeStrength:
                        var manager = ComponentHelper.ToComponentManager( info.ComponentType );

                        if ( manager.ComponentsByName.ContainsKey( info.ItemName ) )
                        {
                            var wrapper = manager.ComponentsByName[ info.ItemName ];

                            if ( wrapper != null )
                            {
                                // A null unwrap result also leaves the factory returning null.
                                var rs = StoreSecurity.GetWrappedObject<RelativeStrengthSelection>( wrapper );

                                if ( rs != null )
                                {
                                    result = new RsSchedulerEvent( rs, dataManager, UpdateGridData );
                                    // Assigned after construction because the base members Name
                                    // and TimeFrame read from it.
                                    result.ScheduleEventInfo = info;
                                }
                            }
                        }
                        break;
                }

                return result;
            }

            /// <summary>
            /// The manager is resolved from this.ComponentType, which is fixed to RelativeStrength,
            /// so it matches the manager used by the factory.
            /// </summary>
            private RsSchedulerEvent( RelativeStrengthSelection selection, IDataManager dataManager, Action<string, string, SchedulerColumns> UpdateGridData )
            {
                this.Selection = selection;
                this._dataManager = dataManager;
                this._rsManager = ComponentHelper.ToComponentManager( this.ComponentType ) as RelativeStrengthManager;
                this._updateGridData = UpdateGridData;
            }

            public override void Run()
            {
                // Same guard as the custodial event: an active run or a missing progress bar makes
                // Run a no-op.
                if ( ! IsRunning && ProgressBar != null )
                {
                    _rsCalculator = new RelativeStrengthCalculator(ProgressBar, _dataManager);
                    _thread = ThreadManager.Manager.StartNewBackgroundThread(StartUpdatingCache, TimeSpan.MaxValue);
                    IsRunning = true;
                }
            }

            public override void AbortRunning()
            {
                // This event has no cancellation token, so stopping relies on aborting the thread
                // alone.
                if ( IsRunning )
                {
                    _thread.Abort();
                    IsRunning = false;
                }

                _thread = null;
            }

            private async void StartUpdatingCache()
            {
                // Returns before the try block, so no grid update is made and the finally block
                // that clears IsRunning does not run.
                if ( string.IsNullOrWhiteSpace( Name ) )
                    return;

                var error = "";
                
                try
                {
                    LastRunBegin = DateTime.Now;
                    ScheduleEventInfo.LastRun = LastRunBegin + " - ...";
                    // Called without a null check, unlike the custodial event, so the callback
                    // must be supplied.
                    _updateGridData.Invoke(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);
                    // Refreshes the cache for this selection's name and time frame. Item1 of the
                    // returned tuple carries error text and is blank on success.
                    var result = await _rsCalculator.AddUpdateCache( this.Name, this.TimeFrame );
                    LastRunEnd = DateTime.Now;
                    ScheduleEventInfo.LastRun = LastRunBegin + " - " + LastRunEnd;
                    _updateGridData.Invoke(EventName, ScheduleEventInfo.LastRun, SchedulerColumns.LastRunColumn);
                    error = result.Item1;

                    // Blank or whitespace error text, e.g. " ", is turned into null, so a
                    // successful run writes null rather than text to the result column.
                    if ( string.IsNullOrWhiteSpace( result.Item1 ) )
                        error = null;
                }
                catch ( ThreadAbortException )
                {
                    // Set when AbortRunning aborts the thread mid-run; the finally block still
                    // reports it.
                    error =  "Abort";
                }
                catch ( Exception ex )
                {
                    error =  ex.ToString();
                }
                finally
                {
                    // Always writes the outcome to the result column and clears IsRunning, whether
                    // the run succeeded, failed or was aborted.
                    _updateGridData.Invoke( EventName, error, SchedulerColumns.ResultColumn );
                    IsRunning = false;
                }
            }
        }

        #endregion
        
        #endregion
    }
}
