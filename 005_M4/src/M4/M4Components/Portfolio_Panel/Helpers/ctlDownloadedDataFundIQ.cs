/*
 * Shows benchmarks from the formulas service as a checkable tree, and downloads daily prices for
 * the checked ones from a feed the user picks. LoadStructure deserializes the server XML into
 * _symbolsData once. It then builds type nodes, and benchmark nodes whose data is the Benchmark
 * itself. The download button maps each symbol to a feed symbol through AddDataFeedSymbols and
 * then starts a BackgroundWorker. For each symbol the worker downloads a .dl file, reads the
 * history back through the data manager and weighs the requested dates against the stored range.
 * It then uploads prices through AddPrices, saves the widened dates and renames the node on the UI
 * thread. Search, font size and the full-name toggle change only how the tree is shown.
 */
using M4.Trading.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using M4.Forms;
using M4.Forms.Data_input_forms;
using M4.FormulasService;
using static M4.M4Components.Symbols_Panel.Helpers.UploadMissingPricesDialog;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using SearchTextBox = M4.Trading.Forms.SearchTextBox;
using M4.FormulasService;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// Panel that lists server benchmarks in a tree. Checked ones are downloaded from a chosen feed
    /// over a date range, uploaded, and their stored date ranges updated.
    /// </summary>
    public class ctlDownloadedDataFundIQ : UserControl
    {
        #region Members

        /// <summary>
        /// Raised by LoadStructure when the loaded data has no types or no benchmarks, and only
        /// while a handler is attached.
        /// </summary>
        public event Action DeletePage;

        /// <summary>
        /// Date form sent to the server, both for saved benchmark dates and for every price row
        /// built in AddPrices.
        /// </summary>
        private const string SHORT_DATE_FORMAT = "yyyy-MM-dd";

        /// <summary>
        /// Kept in step with expand and collapse by trvPortfolios_NodeExpandedChanged, and emptied
        /// each time LoadStructure rebuilds the tree.
        /// </summary>
        private readonly List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Filled and emptied by trvPortfolios_NodeCheckedChanged. The download reads
        /// trvPortfolios.CheckedNodes directly, not this list.
        /// </summary>
        private readonly List<RadTreeNode> _checkedNodes = new List<RadTreeNode>();

        /// <summary>
        /// Passed to BuildExpandHierarchy when SearchForSymbols finds a matching symbol.
        /// </summary>
        public string Id { get; private set; }
        
        /// <summary>
        /// Nodes whose Font is reset to DirectoryFont when the size spinner changes. LoadStructure
        /// empties it before rebuilding.
        /// </summary>
        private readonly List<ExxNode> directoryNodes = new List<ExxNode>();

        /// <summary>
        /// Folder under My Documents that holds the per-feed download folders. The constructor
        /// deletes it, and PathCombineWithDocumetsPath recreates the parts it needs.
        /// </summary>
        private const string DOWNLOADED_DATA_DIRECTORY = "Downloaded Data FundIQ";
        /// <summary>
        /// Extension of each per-symbol download file, whose name is a fresh GUID.
        /// </summary>
        private const string DOWNLOADED_DATA_EXTENSION = ".dl";
        /// <summary>
        /// One downloader instance, reused for every symbol of every download run.
        /// </summary>
        private readonly FeedsDataDownloader feedsDataDownloader = new FeedsDataDownloader();
        /// <summary>
        /// Read from the main form when the control is created, so frmMain.GInstance must exist
        /// before construction. The worker uses it to read back each downloaded history.
        /// </summary>
        private IDataManager _dataManager = frmMain.GInstance.DataManager;
        /// <summary>
        /// Long-lived client with a one-hour timeout, called from the worker thread for
        /// SaveBenchmarkDates and SaveBenchmarkPrices. Tree loading and the feed-symbol lookup open
        /// their own short-lived clients instead.
        /// </summary>
        private FormulasService.Service _service;
        private ExxNode _firstCheckedNode;

        /// <summary>
        /// Current search box text, compared against node text by SearchForSymbols.
        /// </summary>
        public string SearchText => txtSearch.Text;
        /// <summary>
        /// Null until LoadStructure deserializes the server reply. Once set, later LoadStructure
        /// calls return without touching the tree.
        /// </summary>
        private BenchmarksAndTypes _symbolsData;

        /// <summary>
        /// Backing field for DirectoryFont. The constructor fills it with a bold copy of the tree
        /// font.
        /// </summary>
        private Font _directoryFont;
        /// <summary>
        /// Ends a tree update from any thread. Paired with BeginTreeUpdateDelegate in
        /// SearchForSymbols.
        /// </summary>
        private ctlDownloadedDataFundIQ.OnTreeUpdate EndTreeUpdateDelegate;
        /// <summary>
        /// Bound in the constructor to the tree element's BeginUpdate and called at the start of
        /// SearchForSymbols.
        /// </summary>
        private ctlDownloadedDataFundIQ.OnTreeUpdate BeginTreeUpdateDelegate;

        /// <summary>
        /// Parameterless signature shared by the begin and end tree-update delegates.
        /// </summary>
        private delegate void OnTreeUpdate();

        /// <summary>
        /// Null is ignored; each non-null value raises DirectoryFontChanged.
        /// </summary>
        public Font DirectoryFont
        {
            get => _directoryFont;
            set
            {
                if (value != null)
                {
                    _directoryFont = value;
                    // Subscribers receive the new font itself as the argument.
                    DirectoryFontChanged?.Invoke(value);
                }
            }
        }

        public event Action<Font> DirectoryFontChanged;
        #endregion

        /// <summary>
        /// Builds the child controls, then sets fonts and the service timeout, clears old downloads
        /// and fills the search modes. It then fixes the thread culture, prepares the tree-update
        /// delegates, fills both date boxes and wires the calendar and tooltip events.
        /// </summary>
        public ctlDownloadedDataFundIQ()
        {
            // Must run first, because every later step reads or sets controls it creates.
            InitializeComponent();
            // _directoryFont has no initializer, so this test passes on every construction and the
            // bold tree font is taken.
            if (DirectoryFont == null)
            {
                DirectoryFont = new Font(trvPortfolios.Font, FontStyle.Bold);
            }
            _service = new FormulasService.Service();

            // One hour, in milliseconds.
            _service.Timeout = 3600000;

            // The download folder is deleted on every construction, so .dl files from earlier
            // sessions never remain. Per-feed folders are recreated on demand by
            // PathCombineWithDocumetsPath.
            Utils.DeletDirectoryIfExist( Path.Combine(PathConstants.MyDocuments , DOWNLOADED_DATA_DIRECTORY ) , true );

            // The drop-down is filled in SearchMode enum order and index 0 is selected.
            // btnSearch_Click and SearchForSymbols cast SelectedIndex straight back to SearchMode,
            // so the list order must match the enum order.
            var list = EnumHelper.GetEnumSources(typeof(SearchMode));
            cmbSearchMode.Items.Clear();
            cmbSearchMode.Items.AddRange(list);
            cmbSearchMode.SelectedIndex = 0;

            // Set before the date boxes are filled below, so ToShortDateString writes and
            // DateTime.Parse and TryParse read the same M/d/yyyy form on this thread.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

            // Ends the update with Resume, Reset and ResumePaint, marshalled to the UI thread when
            // called from another thread. BeginTreeUpdateDelegate has no such marshalling, so it
            // must be called on the UI thread.
            EndTreeUpdateDelegate = () => { if (InvokeRequired) { trvPortfolios.Invoke(new MethodInvoker(() => { trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.Resume | RadTreeViewElement.UpdateActions.Reset | RadTreeViewElement.UpdateActions.ResumePaint); })); } else { trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.Resume | RadTreeViewElement.UpdateActions.Reset | RadTreeViewElement.UpdateActions.ResumePaint); } };
            BeginTreeUpdateDelegate = trvPortfolios.TreeViewElement.BeginUpdate;

            // Both date boxes use their search button as a calendar button with the calendar icon.
            txtInitialDate.searchButton.Image = Resources._4_Calendar;
            txtFinalDate.searchButton.Image = Resources._4_Calendar;
           // The default start is 1 Jan 1950, the same day the download uses as its min floor for
           // stored start dates.
           txtInitialDate.Text = new DateTime(1950, 1, 1).ToShortDateString();
            txtFinalDate.Text = DateTime.Now.ToShortDateString();
            // Starts in the square state, so overlaps are asked about per symbol until the user
            // picks another state.
            chbxAll.CheckState = CheckState.Indeterminate;
            chbxAll.ToolTipTextNeeded += ChbxAll_ToolTipTextNeeded;
            // Clicking either calendar button raises Search, which opens frmCalendar for that box.
            txtInitialDate.Search += TxtInitialDate_Search;
            txtFinalDate.Search += TxtFinalDate_Search;

        }

        /// <summary>
        /// Opens the calendar on the current final date; text that is not a date leaves the
        /// calendar on its own day. The fixed sentinel day compared below means no day was picked.
        /// </summary>
        private void TxtFinalDate_Search(object sender, SearchTextBox.SearchBoxEventArgs e)
        {
            // The calendar form is disposed when the handler returns, whatever the user answered.
            using (frmCalendar instrumentOptionsForm = new frmCalendar())
            {
                if (DateTime.TryParse(txtFinalDate.Text, out DateTime selectDay))
                    instrumentOptionsForm.SelectDay = selectDay;

                // Cancel leaves the box unchanged; only OK goes on to check the picked day.
                if ((instrumentOptionsForm.ShowDialog()).IsOk())
                {
                    if (instrumentOptionsForm.SelectDay != new DateTime(1900, 1, 1))
                    {
                        // Only the date part is written, in the short form of the en-US culture
                        // set by the constructor, for example 3/7/2021.
                        txtFinalDate.Text = instrumentOptionsForm.SelectDay.Date.ToShortDateString();
                    }
                    else
                    {
                        RadMessageBox.Show("You should choose day of the calendar", "Account", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the final-date picker, for the initial date.
        /// </summary>
        private void TxtInitialDate_Search(object sender, SearchTextBox.SearchBoxEventArgs e)
        {
            // The calendar form is disposed on return, as in the final-date handler.
            using (frmCalendar instrumentOptionsForm = new frmCalendar())
            {
                if (DateTime.TryParse(txtInitialDate.Text, out DateTime selectDay))
                    instrumentOptionsForm.SelectDay = selectDay;
                // Cancel leaves the initial date unchanged.
                if ((instrumentOptionsForm.ShowDialog()).IsOk())
                {
                    if (instrumentOptionsForm.SelectDay != new DateTime(1900, 1, 1))
                    {
                        // Written in the same en-US short form that btnDownload_Click parses back.
                        txtInitialDate.Text = instrumentOptionsForm.SelectDay.Date.ToShortDateString();
                    }
                    else
                    {
                        RadMessageBox.Show("You should choose day of the calendar", "Account", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Explains the three states of chbxAll. An AutoPopDelay of 20000 ms keeps the long text up
        /// for 20 seconds.
        /// </summary>
        private void ChbxAll_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            e.ToolTipText = "Check - resave prices for the same dates and save new prices for all check symbols; \n Uncheck - save only new prices for all check symbols; \n Square - manualy check if resave prices for the same dates for each symbol separately on dialog;";
            // The tooltip text spans three lines, one per check state, and AutoPopDelay sets how
            // long it stays up.
            e.ToolTip.AutoPopDelay = 20000;
        }

        /// <summary>
        /// Builds the tree once per control: once _symbolsData is set, later calls return at once.
        /// A fetch or parse failure is logged and leaves _symbolsData null, so the next call tries
        /// again.
        /// </summary>
        public void LoadStructure()
        {
            #region UnversalDataFeedPart
            // Calls from other threads are re-run on the UI thread. An Invoke failure, such as on
            // a disposed control, is ignored.
            if (this.InvokeRequired)
            {
                try
                {
                    // The UI-thread call runs this same method from the top, so the check on
                    // _symbolsData happens there.
                    this.Invoke(new Action(LoadStructure));
                }
                catch (Exception)
                {
                }
                return;
            }

            #endregion

            if (_symbolsData != null)
            {
                return; //Already loaded
            }

            // This BeginUpdate is matched by the EndUpdate after the outer try, which runs whether
            // or not building succeeded.
            trvPortfolios.BeginUpdate();
            // The old nodes and every list tracking them are dropped together, so none of the
            // lists point at nodes from the previous tree.
            trvPortfolios.Nodes.Clear();
            trvPortfolios.ShowNodeToolTips = true;
            this.directoryNodes.Clear();
            this._expandedNodes.Clear();
            this._checkedNodes.Clear();

            try
            {



                try
                {
                    byte[] data;
                    // A short-lived client per call, disposed as soon as the bytes arrive.
                    using (FormulasService.Service service = new FormulasService.Service())
                    {
                        // The reply is XML bytes for the current user database.
                        data = service.GetBenchMarksAndTypes(frmMain.GInstance.UserDataBaseName);
                    }
                    var xml = System.Text.Encoding.ASCII.GetString(data);
                    if (data != null)
                    {
                        using (MemoryStream ms = new MemoryStream(data))
                        {

                            ms.Position = 0;
                            // The XML root must match BenchmarksAndTypes, or Deserialize throws
                            // and the catch below logs it.
                            XmlSerializer xmlSer = new XmlSerializer(typeof(BenchmarksAndTypes));
                            _symbolsData = (BenchmarksAndTypes)xmlSer.Deserialize(ms);
                        }
                    }
                    else _symbolsData = new BenchmarksAndTypes();
                }
                catch (Exception ex)
                {
                    // Only logged. _symbolsData stays null, so the build below takes the
                    // DeletePage path and adds empty roots.
                    frmMain.GInstance.WriteOutput(ex);
                }

                // FUND IQ Data holds Benchmarks, then the top-level types (ParentId 0), their
                // child types, and each child type's benchmarks by CategoryId. Only these two type
                // levels are shown: a benchmark filed directly under a top-level type, or under a
                // third level, gets no node.
                var root = new ExxNode("FUND IQ Data", InstrumentPanelEntityType.Custom)
                {
                    Font = DirectoryFont,
                    CheckType = CheckType.None,
                    Image = Resources.LiveData_DefaultLists,
                    Tag = "custom"

                };
                // The row height is the icon height plus 6 pixels. The tree allows arbitrary item
                // heights, so this row can differ from the default of 19.
                root.ItemHeight = root.Image.Height + 6;

                // STOCK IQ Data gets no children here and is added as an empty second root.
                var rootStock = new ExxNode("STOCK IQ Data", InstrumentPanelEntityType.Custom)
                {
                    Font = DirectoryFont,
                    CheckType = CheckType.None,
                    Image = Resources.LiveData_DefaultLists,
                    Tag = "custom"

                };
                // Sized from root's image, which is the same resource.
                rootStock.ItemHeight = root.Image.Height + 6;

                var rootBench = new ExxNode("Benchmarks", InstrumentPanelEntityType.Custom)
                {
                    Font = DirectoryFont,
                    CheckType = CheckType.None,
                    Image = Resources.LiveData_DefaultLists,
                    Tag = "custom"
                };
                // Benchmarks is the only child of FUND IQ Data. Every group built below hangs
                // under it.
                root.Childs.Add(rootBench);

                // With no types or no benchmarks, the owner is asked to drop the page through
                // DeletePage. The roots are still added afterwards.
                if (_symbolsData != null &&_symbolsData.Types.Count>0 && _symbolsData.Benchmarks.Count>0)
                {
                    // Each level filters the whole Types or Benchmarks list again, and nodes
                    // appear in the order of the server data.
                    foreach (BenchmarkType zeroAsset in _symbolsData.Types.Where(x => x.ParentId == 0))
                    {
                        // Group nodes show the type name with image index 0 and have no check box.
                        ExxNode zeroAssetParentNode = new ExxNode(zeroAsset.Name, InstrumentPanelEntityType.Directory)
                        {
                            Font = DirectoryFont,
                            ImageIndex = 0,
                            Tag = "group",
                            CheckType = CheckType.None

                        };
                        foreach (var asset in _symbolsData.Types.Where(x => x.ParentId == zeroAsset.Id))
                        {
                            // Subgroup nodes have no check box either, so only benchmark nodes can
                            // be checked and downloaded.
                            ExxNode assetTypeNode = new ExxNode(asset.Name, InstrumentPanelEntityType.Directory)
                            {
                                CheckType = CheckType.None,
                                Tag = "subgroup"
                            };
                            // Benchmarks are matched to the child type by CategoryId equal to the
                            // type's Id.
                            foreach (Benchmark benchmark in _symbolsData.Benchmarks.Where(x => x.CategoryId == asset.Id))
                            {
                                // The short text is "Symbol - from | to", or "Symbol from | "
                                // while there is no end date; the full text adds the name. Both
                                // use MM/dd/yyyy, and FromDate must have a value or this line
                                // throws.
                                string notFormText = benchmark.ToDate != null ? benchmark.Symbol + " - "+ benchmark.FromDate.Value.ToString("MM/dd/yyyy") + " | " + benchmark.ToDate.Value.ToString("MM/dd/yyyy")  : benchmark.Symbol +" "+ benchmark.FromDate.Value.ToString("MM/dd/yyyy")+ " | " ; 
                                string formText = benchmark.ToDate != null ? benchmark.Symbol + " - " + benchmark.Name + " - " + benchmark.FromDate.Value.ToString("MM/dd/yyyy") + " | " + benchmark.ToDate.Value.ToString("MM/dd/yyyy")  : benchmark.Symbol + " - " + benchmark.Name + " - " + benchmark.FromDate.Value.ToString("MM/dd/yyyy") + " | " ;

                                // Benchmarks without an InstrumentId are listed but disabled.
                                ExxNode benchmarkNode = new ExxNode(notFormText, InstrumentPanelEntityType.Symbol)
                                {
                                    CheckType = CheckType.CheckBox,
                                    Tag = "symbol",
                                    data = benchmark,
                                    Enabled = benchmark.InstrumentId.HasValue
                                };
                                // Both forms are kept on the node so trvPortfolios_NodeFormatting
                                // can switch Text without rebuilding the tree.
                                benchmarkNode.FormattedText = formText;
                                benchmarkNode.NotFormattedText = notFormText;
                                assetTypeNode.Childs.Add(benchmarkNode);
                            }
                            zeroAssetParentNode.Childs.Add(assetTypeNode);
                        }
                        rootBench.Childs.Add(zeroAssetParentNode);

                    }

                }
                else if(DeletePage!=null)
                {
                   DeletePage();
                }
                // Both roots are attached only after all their children, while tree updates are
                // still suspended.
                trvPortfolios.Nodes.Add(root);
                trvPortfolios.Nodes.Add(rootStock);
            }
            catch (Exception ex)
            {
                // A failure while building is logged. Because the roots are attached only at the
                // end, nodes built before the failure are not shown.
                frmMain.GInstance.WriteOutput(ex);
            }
            // If EndUpdate throws here, it is called again through the tree's Invoke.
            try
            {
                trvPortfolios.EndUpdate();
            }
            catch (Exception ex)
            {
                trvPortfolios.Invoke(new Action(bui));
            }
        }

        /// <summary>
        /// Returns MyDocuments/Downloaded Data FundIQ/&lt;feedKey&gt;/Daily, creating the folder if
        /// needed.
        /// </summary>
        private string PathCombineWithDocumetsPath(string feedKey)
        {
            // Example: feed key Interactive Brokers gives My Documents\Downloaded Data
            // FundIQ\Interactive Brokers\Daily.
            var result = Path.Combine(PathConstants.MyDocuments , DOWNLOADED_DATA_DIRECTORY , feedKey , "Daily");
            // Run for each symbol, so the folder is recreated even if it was removed during a
            // download run.
            Utils.CreateDirectoryIfNotExist(result);
            return result;
        }
        /// <summary>
        /// Downloads daily prices for the checked benchmarks, uploads them, and widens each
        /// benchmark's stored range. The dates and feed are read here; downloading and saving run
        /// in the BackgroundWorker.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Set when the stored range lies inside the requested one and is kept. The requested
            // range is then loaded in two pieces, one on each side of the stored range. The worker
            // resets it for each symbol.
            bool isBigger = false;
            // The Benchmark objects are the checked nodes' own data, so the DataFeedSymbol,
            // OffsetHours and date changes made later land in the tree's data too.
            var benchmarks = trvPortfolios.CheckedNodes
                .Where(x => (string)x.Tag == "symbol")
                .Select(x => (x as ExxNode).data as Benchmark).ToList();
            // Only nodes tagged symbol count, and at least one is needed before any dialog opens.
            if (benchmarks.Count == 0)
            {
                RadMessageBox.Show("Should be checked minimum 1 symbol", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            // Start of the single range to load, set on each path that uses it. It is shared
            // across loop passes and never carries a value from one symbol to the next.
            var initialDate = DateTime.MinValue;
            // Floor for stored start dates, equal to the default initial date in the box; see the
            // FromDate update after saving.
            var min = new DateTime(1950,1,1);

            // The two pieces used when isBigger is set: before the stored range and after it.
            var initialDate1 = DateTime.MinValue;
            var finalDate1 = DateTime.MinValue;
            var initialDate2 = DateTime.MinValue;
            var finalDate2 = DateTime.MinValue;

            // An unparsable date in either box cancels without a message. Both boxes are parsed in
            // the culture set in the constructor.
            if (!DateTime.TryParse(txtInitialDate.Text, out var initialDateUser)
                || !DateTime.TryParse(txtFinalDate.Text, out var finalDate))
            {
                return;
            }
            
            // The dialog lets the user pick a feed. Cancel ends the click with nothing downloaded.
            var frmModuleInfo = new frmModuleInfo("Import Dialog", frmMain.GInstance.DataManager);
            if (frmModuleInfo.ShowDialog() == DialogResult.OK)
            {
                // Feed keys containing "No Feed" are refused before anything is fetched.
                if (frmModuleInfo.SelectedFeedKey.Contains("No Feed"))
                {
                    RadMessageBox.Show("You can't use local dataFeed", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                string feedkey = frmModuleInfo.SelectedFeedKey;
                // The key chosen here goes to the server lookup and the download folder name, so a
                // rename changes both; ProviderName keeps the feed's own key. The IQ Feed branch
                // leaves the key as it is.
                if (feedkey == "IB")
                {
                    feedkey = "Interactive Brokers";
                }
                else if (feedkey == "IQ Feed" )
                {
                    feedkey = "IQ Feed" ;
                }
                else if (feedkey == "Friedberg Direct")
                {
                    feedkey = "Freedberg Direct";
                }
                // Fills DataFeedSymbol and OffsetHours on the selected benchmarks. The message
                // lists symbols with no mapping, and the download still goes on for the others.
                var RICs = AddDataFeedSymbols(benchmarks, feedkey);
                // A non-null text means at least one checked symbol got no feed symbol from the
                // server.
                if (RICs != null)
                {
                    RadMessageBox.Show(RICs, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
                // One PortfolioSymbol is refilled for each benchmark inside the worker.
                var symbol = new  PortfolioSymbol();
                // Kept because finalDate can be narrowed for one symbol. Each loop pass starts
                // again from this user value.
                var finalDateUser = finalDate;
                // Progress is shown by calling ctlProgressBar2 directly from the worker rather
                // than through ReportProgress.
                BackgroundWorker bw = new BackgroundWorker
                {
                    WorkerReportsProgress = true
                };
                string symbolsText = "";
                // Runs on a worker thread. Questions and node renames go through Invoke, while the
                // progress bar and the service are called directly from here.
                bw.DoWork +=  (o, args) =>
                {
                    try
                    {
                        // One step per checked benchmark, counting those later skipped for having
                        // no feed symbol.
                        ctlProgressBar2.SetStepsCount(benchmarks.Count());
                        // Opened for the whole loop and passed to each AddPrices call.
                        using (FormulasService.Service service = new FormulasService.Service())
                        {
                            service.Timeout = 3600000;
                            // Benchmarks left without a data feed symbol are skipped, and no
                            // progress step is taken for them.
                            var benchmarksWithDataFeedSymbol = benchmarks
                                .Where(x => !String.IsNullOrEmpty(x.DataFeedSymbol));
                            foreach (var RIC in benchmarksWithDataFeedSymbol)
                            {
                                isBigger = false;
                                // Restores the user's end date, which an earlier symbol may have
                                // moved back.
                                finalDate = finalDateUser;
                                // Both stay at default(DateTime) unless a resave is chosen. That
                                // default is what AddPrices receives as the removal range when
                                // nothing is to be removed.
                                DateTime initalDateRemoving = default(DateTime);
                                DateTime finalDateRemoving = default(DateTime);
                                // A benchmark with no stored end date is treated as having nothing
                                // to overlap, so the whole requested range is downloaded without
                                // asking.
                                if (!RIC.ToDate.HasValue)
                                {
                                    initialDate = initialDateUser;
                                }
                                else if (chbxAll.CheckState == CheckState.Indeterminate)
                                {
                                    // The stored range ends inside the requested range and starts
                                    // at or before its start. Example: stored days 1–20, requested
                                    // days 10–30. Yes removes stored days 10–20 and downloads
                                    // 10–30; No downloads only 21–30.
                                    if (RIC.ToDate.Value >= initialDateUser && RIC.ToDate.Value <= finalDate
                                        && RIC.FromDate <= initialDateUser)
                                    {
                                        // The question runs through Invoke, so it is shown on the
                                        // UI thread; the worker waits for the answer before the
                                        // range is chosen.
                                        if (Invoke(new Func<DialogResult>(() => { return RadMessageBox.Show("Do you want to resave data from " + initialDateUser.ToString("MM/dd/yyyy") + " to " + RIC.ToDate.Value.ToString("MM/dd/yyyy") + " ?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question); })) is DialogResult dialogResult1 && dialogResult1 == DialogResult.Yes)
                                        {
                                            initialDate = initialDateUser;
                                            initalDateRemoving = initialDate;
                                            finalDateRemoving = RIC.ToDate.Value;
                                        }
                                        else
                                        {
                                            initialDate = RIC.ToDate.Value.AddDays(1);
                                        }
                                    }
                                    else if (RIC.FromDate.Value >= initialDateUser && RIC.FromDate.Value <= finalDate
                                        && RIC.ToDate >= finalDate)
                                    {
                                        // The stored range starts inside the requested one and
                                        // ends at or after its end. Example: stored days 10–40,
                                        // requested days 1–30. Yes removes stored days 10–30 and
                                        // downloads 1–30; No downloads only 1–9.
                                        if (Invoke(new Func<DialogResult>(() => { return RadMessageBox.Show("Do you want to resave data from " + RIC.FromDate.Value.ToString("MM/dd/yyyy") + " to " + finalDate.ToString("MM/dd/yyyy") + " ?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question); })) is DialogResult dialogResult2 && dialogResult2 == DialogResult.Yes)
                                        {
                                            initialDate = initialDateUser;
                                            initalDateRemoving = RIC.FromDate.Value;
                                            finalDateRemoving = finalDate;
                                        }
                                        else
                                        {
                                            initialDate = initialDateUser;
                                        
                                                finalDate = RIC.FromDate.Value.AddDays(-1);
                                        }
                                    }
                                    else if (RIC.ToDate.Value >= initialDateUser && RIC.ToDate.Value >= finalDate
                                        && RIC.FromDate <= initialDateUser && RIC.FromDate <= finalDate)
                                    {
                                        // The stored range covers the whole requested one.
                                        // Example: stored days 1–40, requested days 10–30. Yes
                                        // removes and reloads 10–30; No skips the symbol with
                                        // continue, so it takes no progress step and keeps its
                                        // dates.
                                        if (Invoke(new Func<DialogResult>(() => { return RadMessageBox.Show("Do you want to resave data from " + initialDateUser.ToString("MM/dd/yyyy") + " to " + finalDate.ToString("MM/dd/yyyy") + " ?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question); })) is DialogResult dialogResult3 && dialogResult3 == DialogResult.Yes)
                                        {
                                            initialDate = initialDateUser;
                                            initalDateRemoving = initialDate;
                                            finalDateRemoving = finalDate;
                                        }
                                        else
                                        {

                                            continue;
                                        }
                                    }
                                    else if (RIC.FromDate.Value >= initialDateUser && RIC.ToDate.Value <= finalDate)
                                    {
                                        // The stored range lies wholly inside the requested one.
                                        // Example: stored days 10–20, requested days 1–30. Yes
                                        // removes 10–20 and downloads 1–30; No sets isBigger and
                                        // loads days 1–9 and 21–30 as two pieces.
                                        if (Invoke(new Func<DialogResult>(() => { return RadMessageBox.Show("Do you want to resave data from " + RIC.FromDate.Value.ToString("MM/dd/yyyy") + " to " + RIC.ToDate.Value.ToString("MM/dd/yyyy") + " ?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question); })) is DialogResult dialogResult4 && dialogResult4 == DialogResult.Yes)
                                        {
                                            initialDate = initialDateUser;
                                            initalDateRemoving = RIC.FromDate.Value;
                                            finalDateRemoving = RIC.ToDate.Value;
                                        }
                                        else
                                        {
                                            isBigger = true;
                                            initialDate1 = initialDateUser;
                                            finalDate1 = RIC.FromDate.Value.AddDays(-1);
                                            initialDate2 = RIC.ToDate.Value.AddDays(1);
                                            finalDate2 = finalDate;

                                        }
                                    }
                                    else
                                    {
                                        // No overlap: the whole requested range is downloaded and
                                        // nothing is removed.
                                        initialDate = initialDateUser;
                                    }
                                }
                                else
                                {
                                    // Checked or Unchecked: the same four cases in the same order,
                                    // answered by the check box instead of a dialog. Checked acts
                                    // as Yes for every symbol, Unchecked as No.
                                    if (RIC.ToDate.Value >= initialDateUser && RIC.ToDate.Value <= finalDate
                                           && RIC.FromDate <= initialDateUser)
                                    {
                                        if (chbxAll.Checked)
                                        {
                                            initialDate = initialDateUser;
                                            initalDateRemoving = initialDate;
                                            finalDateRemoving = RIC.ToDate.Value;
                                        }
                                        else
                                        {
                                            initialDate = RIC.ToDate.Value.AddDays(1);
                                        }
                                    }
                                    else if (RIC.FromDate.Value >= initialDateUser && RIC.FromDate.Value <= finalDate
                                        && RIC.ToDate >= finalDate)
                                    {
                                        if (chbxAll.Checked)
                                        {
                                            initialDate = initialDateUser;
                                            initalDateRemoving = RIC.FromDate.Value;
                                            finalDateRemoving = finalDate;
                                        }
                                        else
                                        {
                                            initialDate = initialDateUser;
                                            finalDate = RIC.FromDate.Value.AddDays(-1);
                                        }
                                    }
                                    else if (RIC.ToDate.Value >= initialDateUser && RIC.ToDate.Value >= finalDate
                                        && RIC.FromDate <= initialDateUser && RIC.FromDate <= finalDate)
                                    {
                                        if (chbxAll.Checked)
                                        {
                                            initialDate = initialDateUser;
                                            initalDateRemoving = initialDate;
                                            finalDateRemoving = finalDate;
                                        }
                                        else
                                        {
                                            // Unchecked with the stored range covering the
                                            // request: the symbol is skipped, as a No answer would
                                            // skip it.
                                            continue;
                                        }
                                    }
                                    else if (RIC.FromDate.Value >= initialDateUser && RIC.ToDate.Value <= finalDate)
                                    {
                                        if (chbxAll.Checked)
                                        {
                                            initialDate = initialDateUser;
                                            initalDateRemoving = RIC.FromDate.Value;
                                            finalDateRemoving = RIC.ToDate.Value;
                                        }
                                        else
                                        {
                                            // Unchecked with the stored range inside the request:
                                            // the same two-piece split as answering No above.
                                            isBigger = true;
                                            initialDate1 = initialDateUser;
                                            finalDate1 = RIC.FromDate.Value.AddDays(-1);
                                            initialDate2 = RIC.ToDate.Value.AddDays(1);
                                            finalDate2 = finalDate;
                                        }
                                    }
                                    else
                                    {
                                        initialDate = initialDateUser;
                                    }
                                }
                                // The progress text names the current stage and symbol; it changes
                                // to Save once the data is filtered.
                                ctlProgressBar2.SetText("Download\\" + RIC.Symbol);
                                // A new file name per symbol keeps downloads apart, even though
                                // the same PortfolioSymbol is reused for every benchmark.
                                symbol.FilePath = Path.Combine(PathCombineWithDocumetsPath(feedkey), Guid.NewGuid().ToString() + DOWNLOADED_DATA_EXTENSION);
                                // Daily bars are downloaded under the feed key as the dialog
                                // returned it, before any renaming.
                                symbol.TimePeriod = TimePeriod.Daily;
                                symbol.ProviderName = frmModuleInfo.SelectedFeedKey;
                                symbol.Decimals = "5";
                                // Trailing spaces are cut from the mapped feed symbol before it is
                                // used as the download name.
                                symbol.Name = RIC.DataFeedSymbol.TrimEnd();
                                symbol.PipFraction = "1";
                                symbol.TickSize = 0.0001.ToString();
                                symbol.PipSize = "2";


                                // Blocks the worker until the download finishes. An exception here
                                // leaves the loop through the outer catch, and later symbols are
                                // not processed.
                                feedsDataDownloader.DownloadDataForSymbol(symbol).GetAwaiter().GetResult();



                                // The history is read back through the data manager from the
                                // symbol just downloaded, with the PortfolioSymbol as its source.
                                var manSymbol = symbol.ToManagerSymbol();
                                manSymbol.Source = symbol;

                                // Also blocks the worker thread until the history is loaded.
                                var data = _dataManager.GetHistory(manSymbol).GetAwaiter().GetResult();

                                // The offset is applied before the day filter below, so a bar can
                                // move to another day. A bar at 22:00 with OffsetHours 3 becomes
                                // 01:00 of the next day and is filtered and stored under that day.
                                if (RIC.OffsetHours != 0)
                                {
                                    data.ForEach(x =>
                                    {
                                        x.TradeDate = x.TradeDate.AddHours(RIC.OffsetHours);

                                    }
                                    );
                                }
                                List<BarData> selectedData = null;
                                // Filters compare whole days and include both ends. With two
                                // pieces, the earlier one is added first, so the list stays in
                                // date order when the history does.
                                if (isBigger)
                                {
                                    selectedData= new List<BarData>();
                                    selectedData.AddRange(data.Where(x => x.TradeDate.Date >= initialDate1.Date && x.TradeDate.Date <= finalDate1.Date));
                                    selectedData.AddRange(data.Where(x => x.TradeDate.Date >= initialDate2.Date && x.TradeDate.Date <= finalDate2.Date));


                                }
                                else
                                {
                                    // Whole days, both ends included. Example: initialDate day 10
                                    // and finalDate day 30 keep every bar from day 10 00:00
                                    // through day 30 23:59.
                                    selectedData = data.Where(x => x.TradeDate.Date >= initialDate.Date && x.TradeDate.Date <= finalDate.Date).ToList();
                                }
                                ctlProgressBar2.SetText("Save\\" + RIC.Symbol);

                                // Nothing in range: the progress step still advances, but no
                                // prices are saved and the stored dates are left as they are.
                                if (selectedData.Count == 0)
                                {
                                    ctlProgressBar2.GoToNextStep();
                                    
                                    continue;
                                }
                                // Each bar becomes a BenchmarkPrice keyed by the feed symbol, with
                                // its date and close. The removal dates use the custom format
                                // yyy-MM-dd, whose year has at least three digits. A year such as
                                // 2021 prints in full, and default(DateTime) prints as 001-01-01.
                                AddPrices(selectedData.ConvertAll(x => new BenchmarkPrice() { RIC = RIC.DataFeedSymbol, Date = x.TradeDate, Close = (decimal)x.ClosePrice }),
                                    service, initalDateRemoving.ToString("yyy-MM-dd"), finalDateRemoving.ToString("yyy-MM-dd"));
                                // A stored FromDate at or before min is replaced by the first
                                // saved bar; a later one moves only if the first bar is earlier.
                                // selectedData[0] and Last() are taken as the earliest and latest
                                // bars, which holds only while the history comes back in date
                                // order.
                                if (RIC.FromDate.Value > min)
                                {

                                    RIC.FromDate = (selectedData[0].TradeDate < RIC.FromDate) ? selectedData[0].TradeDate : RIC.FromDate;
                                }
                                else
                                {
                                    RIC.FromDate = selectedData[0].TradeDate;
                                }
                                // The stored end only moves forward: a stored end of day 20 and a
                                // last bar on day 15 keep day 20. A benchmark with no end yet
                                // takes the last bar's day.
                                if (RIC.ToDate.HasValue)
                                {

                                    RIC.ToDate = (selectedData.Last().TradeDate > RIC.ToDate) ? selectedData.Last().TradeDate : RIC.ToDate;
                                }
                                else
                                {
                                    RIC.ToDate = selectedData.Last().TradeDate;
                                }
                                // Saved through the long-lived client after the prices, with both
                                // dates in yyyy-MM-dd form and the benchmark id as text.
                                _service.SaveBenchmarkDates(RIC.FromDate.Value.ToString(SHORT_DATE_FORMAT), RIC.ToDate.Value.ToString(SHORT_DATE_FORMAT), RIC.BenchmarkId.ToString());
                                // The node is looked up among checked nodes by its Name containing
                                // the symbol. Name, Text and NotFormattedText are then all
                                // rewritten to the short form, so the display matches the new
                                // stored range.
                                Invoke(new MethodInvoker(() =>
                                {
                                var NodeToModify = trvPortfolios.CheckedNodes.FirstOrDefault(x => x.Name.Contains(RIC.Symbol)) as ExxNode;
                                NodeToModify.Name = NodeToModify.NotFormattedText = NodeToModify.Text = RIC.Symbol +" - "+ RIC.FromDate.Value.ToString("MM/dd/yyyy") + " | " + RIC.ToDate.Value.ToString("MM/dd/yyyy");
                                NodeToModify.FormattedText = RIC.Symbol + " - " + RIC.Name + " - " + RIC.FromDate.Value.ToString("MM/dd/yyyy") + " | " + RIC.ToDate.Value.ToString("MM/dd/yyyy");
                                // The node's Value now holds the updated Benchmark, whose dates
                                // were just changed.
                                NodeToModify.Value = RIC;
                                }));
                                // One progress step per symbol actually saved; skipped and empty
                                // symbols take their step elsewhere or not at all.
                                ctlProgressBar2.GoToNextStep();
                                // Names of saved benchmarks are gathered into symbolsText, each
                                // led by a comma.
                                symbolsText += ", " + RIC.Name;

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one symbol stops the whole loop; it is logged, and
                        // benchmarks after it stay as they were.
                        frmMain.GInstance.WriteOutput(ex);
                    }
                    finally
                    {
                        // Progress is cleared and node texts refreshed on the UI thread, whether
                        // the loop finished or failed.
                        ctlProgressBar2.Reset();
                        Invoke(new Action(ShowFullInstrName));

                        // Drops the leading comma and the space after it left by the first append.
                        symbolsText = symbolsText.StartsWith(",")?symbolsText.Substring(1).Trim():symbolsText;
                    }

                };
                bw.RunWorkerAsync();

                bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
            }
         

        }

        /// <summary>
        /// Refreshes node texts when the worker completes, after the whole loop has run, so renamed
        /// nodes show their new ranges.
        /// </summary>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowFullInstrName();
        }

        private void btnDeleteData_Click(object sender, EventArgs e)
        {
        }

        private void btnUploadMissingPricesDialog_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A toggle needs only a repaint pass, because NodeFormatting picks each node's text from
        /// the box.
        /// </summary>
        private void chbShowFullInstrName_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            ShowFullInstrName();
        }

        /// <summary>
        /// Scrolls away and back: from 0 it goes to 10 and back to 0, otherwise to 0 and back. The
        /// position ends unchanged, and visible nodes are formatted again, so the toggled texts
        /// appear.
        /// </summary>
        void ShowFullInstrName()
        {
            // Focus and Update come first, so any pending paint has run before the scroll position
            // is read.
            trvPortfolios.Focus();

            trvPortfolios.Update();
            int scrollValue = trvPortfolios.VScrollBar.Value;
            int moveValue = 0;
            if (scrollValue == 0)
            {
                moveValue = 10;
            }
            trvPortfolios.BeginUpdate();
            trvPortfolios.VScrollBar.Value = moveValue;
            trvPortfolios.VScrollBar.Value = scrollValue;
            trvPortfolios.EndUpdate();
        }

        /// <summary>
        /// Both fonts keep their family and style; only the size changes.
        /// </summary>
        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            // Values come from numFontSize, whose designer minimum and start value are both 4.
            float newValue = (float)numFontSize.Value;
            trvPortfolios.Font = new Font(trvPortfolios.Font.FontFamily, newValue, trvPortfolios.Font.Style);
            // Assigning through the property raises DirectoryFontChanged with the resized font.
            DirectoryFont = new Font(DirectoryFont.FontFamily, newValue, DirectoryFont.Style);
            foreach (ExxNode node in this.directoryNodes)
            {
                node.Font = DirectoryFont;
            }
        }

        /// <summary>
        /// Text follows the Show Full Names box on every format pass, so a search on Text matches
        /// whichever form is showing.
        /// </summary>
        private void trvPortfolios_NodeFormatting(object sender, TreeNodeFormattingEventArgs e)
        {
            // Only ExxNode carries both texts; other node types keep their text as set.
            if (e.Node is ExxNode node)
            {
                node.Text = chbShowFullInstrName.Checked ? node.FormattedText : node.NotFormattedText;
            }
        }

        /// <summary>
        /// Collects every non-symbol node depth-first, and recursion stops at symbol nodes. Every
        /// node reached must have a non-null Tag.
        /// </summary>
        List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
        {
            // Example: for the built tree the list holds FUND IQ Data, Benchmarks, a group and its
            // subgroups, then STOCK IQ Data. The benchmark nodes are left out.
            List<ExxNode> resultList = new List<ExxNode>();
            if (nodes != null)
            {
                foreach (ExxNode node in nodes)
                {
                    if (node != null && node.Tag.ToString() != "symbol")
                    {
                        resultList.Add(node);
                        resultList.AddRange(GetAllNonFileNodes(node.Childs));
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Every symbol node, with no visibility or check filter.
        /// </summary>
        List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes)
        {
            return GetFileNodes(nodes, false, false);
        }

        List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes, Boolean onlyVisble, Boolean onlyChecked)
        {
            // Wraps the tree's collection so the ExxNode overload can walk it.
            ExxNodeList exnl = new ExxNodeList(nodes);
            return GetFileNodes(exnl, onlyVisble, onlyChecked);
        }

        /// <summary>
        /// The visibility and check filters only decide whether a symbol node is added; children
        /// are searched whatever their parent's state.
        /// </summary>
        List<ExxNode> GetFileNodes(ExxNodeList nodes, Boolean onlyVisble, Boolean onlyChecked)
        {
            List<ExxNode> resultList = new List<ExxNode>();
            if (nodes != null)
            {
                Boolean checkVisible;
                foreach (ExxNode node in nodes)
                {
                    checkVisible = true;
                    if (onlyVisble)
                    {
                        if (!node.Visible)
                        {
                            checkVisible = false;
                        }
                    }
                    if (onlyChecked)
                    {
                        if (!node.Checked)
                        {
                            checkVisible = false;
                        }
                    }
                    if (checkVisible)
                        if (node.Tag != null && node.Tag.ToString() == "symbol")
                        {
                            resultList.Add(node);
                        }

                    resultList.AddRange(GetFileNodes(node.Childs, onlyVisble, onlyChecked));

                }
            }
            return resultList;
        }

        /// <summary>
        /// All group nodes are hidden first. Each matching symbol is then shown with its ancestors,
        /// made visible and expanded from the root down. Matching ignores case, and Exact needs the
        /// whole text to match. A blank search box shows every node again.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Tree updates are suspended for all the visibility changes and resumed at the end.
            trvPortfolios.BeginUpdate();
            SearchMode sm = (SearchMode)cmbSearchMode.SelectedIndex;
            if (!string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                List<ExxNode> allNonFileNodes = GetAllNonFileNodes(new ExxNodeList(trvPortfolios.Nodes));

                foreach (ExxNode node in allNonFileNodes)
                {
                    node.Visible = false;
                }

                // Each symbol node is tested on its own; non-matches are hidden.
                List<ExxNode> fileNodes = GetFileNodes(trvPortfolios.Nodes);
                if (sm == SearchMode.Contains)
                {
                    foreach (ExxNode node in fileNodes)
                    {
                        if (!node.Text.ToLower().Contains(txtSearch.Text.ToLower()))
                        {
                            node.Visible = false;
                        }
                        else
                        {
                            node.Visible = true;
                            List<ExxNode> parentNodes = new List<ExxNode>();
                            ExxNode parent = node.ExtendedParent;

                            while (parent != null)
                            {
                                parentNodes.Add(parent);
                                parent = parent.ExtendedParent;
                            }
                            if (parentNodes.Count > 0)
                            {
                                // Example: for a benchmark, parentNodes holds subgroup, group,
                                // Benchmarks, FUND IQ Data, so this loop starts at FUND IQ Data
                                // and works down to the subgroup.
                                for (int i = parentNodes.Count - 1; i >= 0; i--)
                                {
                                    parentNodes[i].Visible = true;
                                    parentNodes[i].Expand();
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (ExxNode node in fileNodes)
                    {
                        // Exact compares the whole Text, ignoring case. With short names that text
                        // includes the date range, so a bare symbol alone does not match.
                        if (node.Text.ToLower() != txtSearch.Text.ToLower())
                        {
                            node.Visible = false;
                        }
                        else
                        {
                            node.Visible = true;
                            List<ExxNode> parentNodes = new List<ExxNode>();
                            ExxNode parent = node.ExtendedParent;

                            while (parent != null)
                            {
                                parentNodes.Add(parent);
                                parent = parent.ExtendedParent;
                            }
                            if (parentNodes.Count > 0)
                            {
                                for (int i = parentNodes.Count - 1; i >= 0; i--)
                                {
                                    parentNodes[i].Visible = true;
                                    parentNodes[i].Expand();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A blank box undoes an earlier search by showing every group and symbol again;
                // expanded nodes stay expanded.
                foreach (ExxNode node in GetAllNonFileNodes(new ExxNodeList(trvPortfolios.Nodes)))
                {
                    node.Visible = true;
                }
                foreach (ExxNode node in GetFileNodes(trvPortfolios.Nodes))
                {
                    node.Visible = true;
                }
            }
            trvPortfolios.EndUpdate();
        }

        #region Search Symbol Part

        /// <summary>
        /// Marshals to the UI thread. Passing false locks search, the tree and the display options
        /// and shows the wait cursor.
        /// </summary>
        private void EnableSearch(bool enable)
        {
            if (InvokeRequired)
            {
                try
                {
                    // Re-invoked on the UI thread; an Invoke failure, such as on a disposed
                    // control, is ignored.
                    Invoke(new Action<bool>(EnableSearch), enable);
                }
                catch (Exception)
                {
                }
                return;
            }

            btnSearch.Enabled = enable;
            txtSearch.ReadOnly = !enable;
            // Disabling the tree also blocks checking and expanding while search is locked.
            trvPortfolios.Enabled = enable;

            numFontSize.ReadOnly = !enable;
            chbShowFullInstrName.ReadOnly = !enable;

            Cursor = enable ? Cursors.Default : Cursors.WaitCursor;
        }

        /// <summary>
        /// Marks matches for expansion through BuildExpandHierarchy. The finally block always ends
        /// the tree update and re-enables search, even when nothing matched.
        /// </summary>
        void SearchForSymbols()
        {
            try
            {
                BeginTreeUpdateDelegate.Invoke();
                if (!string.IsNullOrWhiteSpace(this.SearchText))
                {
                    SearchMode sm = (SearchMode)cmbSearchMode.SelectedIndex;

                    // Walks metadata nodes rather than tree nodes, and compares only those whose
                    // Tag is a ManagerSymbol.
                    foreach (ExNodeMetaData node in GetSymbolsNodes(trvPortfolios.Nodes))
                    {
                        if (node.Tag is CommonObjects.ManagerSymbol)
                        {
                            bool toAdd = true;
                            // Compares the short text whatever the Show Full Names state, unlike
                            // btnSearch_Click, which compares the shown Text.
                            string textLower = node.NotFormattedText.ToLower();
                            if (sm == SearchMode.Exact)
                            {
                                toAdd = textLower == this.SearchText.ToLower();
                            }
                            else
                            {
                                toAdd = textLower.Contains(this.SearchText.ToLower());
                            }

                            if (toAdd)
                            {
                                node.BuildExpandHierarchy(this.Id);
                            }
                        }
                    }

                    // A full garbage collection is forced after each non-blank search.
                    GC.Collect();
                }
            }
            finally
            {
                EndTreeUpdateDelegate.Invoke();
                EnableSearch(true);
            }
        }

        /// <summary>
        /// Every symbol metadata node, with no visibility or check filter.
        /// </summary>
        List<ExNodeMetaData> GetSymbolsNodes(RadTreeNodeCollection nodes)
        {
            ExNodeMetaDataList exnl = new ExNodeMetaDataList(nodes);
            return GetSymbolsNodes(exnl, false, false);
        }

        /// <summary>
        /// Only nodes flagged Symbol with a non-null Tag are candidates. When a filter is on, a
        /// node with no attached Node is left out.
        /// </summary>
        List<ExNodeMetaData> GetSymbolsNodes(ExNodeMetaDataList nodes, Boolean onlyVisble, Boolean onlyChecked)
        {
            List<ExNodeMetaData> resultList = new List<ExNodeMetaData>();
            if (nodes != null)
            {
                Boolean checkVisible;
                foreach (ExNodeMetaData node in nodes)
                {
                    if (node.Tag != null && node.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol))
                    {
                        checkVisible = true;
                        if (onlyVisble)
                        {
                            if (node.Node == null)
                            {
                                checkVisible = false;
                            }
                            else
                            {
                                if (!node.Node.Visible)
                                {
                                    checkVisible = false;
                                }
                            }
                        }
                        if (onlyChecked)
                        {
                            if (node.Node == null)
                            {
                                checkVisible = false;
                            }
                            else
                            {
                                if (!node.Node.Checked)
                                {
                                    checkVisible = false;
                                }
                            }
                        }
                        if (checkVisible)
                        {
                            resultList.Add(node);
                        }
                    }

                    // Children are searched below every node, whether or not the node itself
                    // qualified.
                    resultList.AddRange(GetSymbolsNodes(node.Childs, onlyVisble, onlyChecked));
                }
            }
            return resultList;
        }
        #endregion Search Symbol Part

        #region Tree events handlers



        /// <summary>
        /// Expanding a node also expands a collapsed parent. _expandedNodes holds each currently
        /// expanded node once.
        /// </summary>
        private void trvPortfolios_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            var node = e.Node;
            // _expandedNodes is updated only here, from the tree's own expand and collapse events.
            if (node.Expanded)
            {
                if (!_expandedNodes.Contains(node))
                {
                    _expandedNodes.Add(node);
                }
                // A parent that is still collapsed is expanded too, so the newly expanded child
                // can be seen.
                if (node.Parent != null && !node.Parent.Expanded)
                {
                    node.Parent.Expand();
                }
            }
            else
            {
                if (_expandedNodes.Contains(node))
                {
                    _expandedNodes.Remove(node);
                }
            }
        }

        /// <summary>
        /// Only ExxNode instances are tracked in _checkedNodes.
        /// </summary>
        private void trvPortfolios_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            // Non-ExxNode nodes never enter _checkedNodes.
            if (!(e.Node is ExxNode))
                return;
            if (e.Node.Checked)
            {
                _checkedNodes.Add(e.Node);
            }
            else
            {
                _checkedNodes.Remove(e.Node);
            }
        }

        private void trvPortfolios_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {

        }

        /// <summary>
        /// Runs only when a collapsed node is about to expand.
        /// </summary>
        private void trvPortfolios_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            if (!e.Node.Expanded)
            {
                if (e.Node is ExxNode node)
                {
                    node.TryShowNodes(true);
                }
            }
        }

        #endregion
        #region DataFeedPart

        /// <summary>
        /// Sends the checked symbols to the server as an XML-serialized List&lt;string&gt;. It
        /// copies back each match's DataFeedSymbol and OffsetHours, matched by exact RIC equality.
        /// Returns null when every symbol matched or the server sent nothing; otherwise returns the
        /// header line followed by each unmatched symbol with a trailing ", ".
        /// </summary>
        string AddDataFeedSymbols(List<Benchmark> benchmarks, string feedkey)
        {
            string RICs = "RICs without dataFeed symbol \n";
            bool error = false;
            // Only the benchmark symbols are sent; the reply is matched back to them by RIC.
            var names = benchmarks.Select(x => x.Symbol).ToList();
            var xmlSerializer = new XmlSerializer(typeof(List<string>));
            // Serialized into memory; a serialization failure is caught and ignored here.
            var memoryStream = new MemoryStream();
            try
            {
                xmlSerializer.Serialize(memoryStream, names);

            }
            catch (Exception)
            {


            }
            // The stream is rewound and copied into an array of its full length for the service
            // call.
            memoryStream.Position = 0;
            var bytes = new byte[memoryStream.Length];
            memoryStream.Read(bytes, 0, (int)memoryStream.Length);
            byte[] data;
            using (FormulasService.Service service = new FormulasService.Service())
            {
                // Sent with the user database name and the feed key as renamed in
                // btnDownload_Click.
                data = service.GetRICsByDataFeedSymbols(frmMain.GInstance.UserDataBaseName, bytes,feedkey);
            }
            var xml = data != null ? System.Text.Encoding.ASCII.GetString(data) : null;
            if (data != null)
            {
                List<RICWithDataFeedName> dataFeedRICs;
                using (MemoryStream ms = new MemoryStream(data))
                {

                    ms.Position = 0;
                    XmlSerializer xmlSer = new XmlSerializer(typeof(List<RICWithDataFeedName>));
                    // Deserialize errors are not caught inside this method.
                    dataFeedRICs = (List<RICWithDataFeedName>)xmlSer.Deserialize(ms);
                }
                foreach (var benchmark in benchmarks)
                {
                    // Unmatched benchmarks keep whatever DataFeedSymbol they already had.
                    var dataFeedRIC = dataFeedRICs.FirstOrDefault(x => x.RIC == benchmark.Symbol);
                    if (dataFeedRIC != null)
                    {
                        // Writes into the Benchmark objects the tree nodes hold, so the worker
                        // sees the mapping.
                        benchmark.DataFeedSymbol = dataFeedRIC.DataFeedSymbol;
                        benchmark.OffsetHours = dataFeedRIC.OffsetHours;
                    }
                    else
                    {
                        error = true;
                        RICs += benchmark.Symbol + ", ";

                    }
                }
                if (error)
                {
                    return RICs;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds one comma-separated list of ('RIC', 'yyyy-MM-dd', close) tuples and sends it with
        /// the removal range in a single call. Example: RIC A'B with close 12.5 becomes ('A''B',
        /// '&lt;day&gt;', 12.5), with single quotes doubled and the close written with a dot
        /// through en-US. All prices must share one RIC, since only prices[0].RIC is sent as the
        /// key. The list must not be empty, because Substring(1) on an empty string throws; the
        /// caller skips empty selections.
        /// </summary>
        private void AddPrices(List<BenchmarkPrice> prices, FormulasService.Service service,string initialDateRemoving,string finalDateRemoving)
        {
            var enUsCulture = new System.Globalization.CultureInfo("en-US");
            var values = "";
            foreach (var price in prices)
            {
                // Each row is appended with a leading comma, which is cut from the first row
                // below.
                values += ",('" + (price.RIC ?? "").Replace("'", "''") + "', '" + price.Date.ToString(SHORT_DATE_FORMAT) + "', " + price.Close.ToString(enUsCulture) + ")";
            }
            values = values.Substring(1);
            var retMess = _service.SaveBenchmarkPrices(values, initialDateRemoving, finalDateRemoving, prices[0].RIC);
            // A reply made only of digits counts as success; any other text is shown to the user
            // as the error.
            if (!CommonUtils.IsDigitsOnly(retMess))
            {
                RadMessageBox.Show(retMess, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return ;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which holds imageList1, then lets the base control
        /// dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlDownloadedDataFundIQ));
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.chbShowFullInstrName = new Telerik.WinControls.UI.RadCheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            this.cmbSearchMode = new Telerik.WinControls.UI.RadDropDownList();
            this.btnUploadMissingPricesDialog = new Telerik.WinControls.UI.RadButton();
            this.btnDownload = new Telerik.WinControls.UI.RadButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ctlProgressBar2 = new CutomUI.ctlProgressBar();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.txtInitialDate = new M4.Trading.Forms.SearchTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.txtFinalDate = new M4.Trading.Forms.SearchTextBox();
            this.chbxAll = new Telerik.WinControls.UI.RadCheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            this.trvPortfolios = new CutomUI.CorrectTreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowFullInstrName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tlpSearch.SuspendLayout();
            this.tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUploadMissingPricesDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbxAll)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvPortfolios)).BeginInit();
            this.SuspendLayout();
            // 
            // numFontSize
            // 
            this.numFontSize.AutoSize = false;
            this.numFontSize.DecimalPlaces = 2;
            this.numFontSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numFontSize.Location = new System.Drawing.Point(30, 1);
            this.numFontSize.Margin = new System.Windows.Forms.Padding(0, 1, 3, 3);
            this.numFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.NullableValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numFontSize.Size = new System.Drawing.Size(58, 23);
            this.numFontSize.TabIndex = 1;
            this.numFontSize.TabStop = false;
            this.numFontSize.ThemeName = "VisualStudio2012Dark";
            this.numFontSize.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.ValueChanged += new System.EventHandler(this.numFontSize_ValueChanged);
            // 
            // chbShowFullInstrName
            // 
            this.chbShowFullInstrName.AutoSize = false;
            this.chbShowFullInstrName.Location = new System.Drawing.Point(121, 3);
            this.chbShowFullInstrName.Name = "chbShowFullInstrName";
            this.chbShowFullInstrName.Size = new System.Drawing.Size(109, 21);
            this.chbShowFullInstrName.TabIndex = 8;
            this.chbShowFullInstrName.Text = "Show Full Names";
            this.chbShowFullInstrName.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chbShowFullInstrName_ToggleStateChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::M4.Properties.Resources.FontSize;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 21);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = global::M4.Properties.Resources.ShowFullNames;
            this.pictureBox2.Location = new System.Drawing.Point(94, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(21, 21);
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 4;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 233F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSearch.Controls.Add(this.tlpFont_Etc, 0, 0);
            this.tlpSearch.Controls.Add(this.txtSearch, 1, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 3, 0);
            this.tlpSearch.Controls.Add(this.cmbSearchMode, 2, 0);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch.Location = new System.Drawing.Point(0, 3);
            this.tlpSearch.Margin = new System.Windows.Forms.Padding(0, 3, 0, 10);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 1;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.Size = new System.Drawing.Size(540, 27);
            this.tlpSearch.TabIndex = 35;
            // 
            // tlpFont_Etc
            // 
            this.tlpFont_Etc.ColumnCount = 4;
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.Controls.Add(this.numFontSize, 1, 0);
            this.tlpFont_Etc.Controls.Add(this.chbShowFullInstrName, 3, 0);
            this.tlpFont_Etc.Controls.Add(this.pictureBox1, 0, 0);
            this.tlpFont_Etc.Controls.Add(this.pictureBox2, 2, 0);
            this.tlpFont_Etc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFont_Etc.Location = new System.Drawing.Point(0, 0);
            this.tlpFont_Etc.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFont_Etc.Name = "tlpFont_Etc";
            this.tlpFont_Etc.RowCount = 1;
            this.tlpFont_Etc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.Size = new System.Drawing.Size(233, 27);
            this.tlpFont_Etc.TabIndex = 36;
            // 
            // txtSearch
            // 
            this.txtSearch.AutoSize = false;
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(236, 0);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(3, 0, 5, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.txtSearch.Size = new System.Drawing.Size(119, 24);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.Location = new System.Drawing.Point(480, 0);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(57, 27);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "     Search";
            this.btnSearch.ThemeName = "VisualStudio2012Dark";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cmbSearchMode
            // 
            this.cmbSearchMode.AutoSize = false;
            this.cmbSearchMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSearchMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSearchMode.Location = new System.Drawing.Point(363, 0);
            this.cmbSearchMode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cmbSearchMode.Name = "cmbSearchMode";
            this.cmbSearchMode.Size = new System.Drawing.Size(114, 27);
            this.cmbSearchMode.TabIndex = 10;
            // 
            // btnUploadMissingPricesDialog
            // 
            this.btnUploadMissingPricesDialog.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadMissingPricesDialog.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnUploadMissingPricesDialog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnUploadMissingPricesDialog.ForeColor = System.Drawing.Color.Black;
            this.btnUploadMissingPricesDialog.Image = global::M4.Properties.Resources._8_DownloadedData_MissingAssetPrices;
            this.btnUploadMissingPricesDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUploadMissingPricesDialog.Location = new System.Drawing.Point(301, 46);
            this.btnUploadMissingPricesDialog.Name = "btnUploadMissingPricesDialog";
            this.btnUploadMissingPricesDialog.Size = new System.Drawing.Size(28, 25);
            this.btnUploadMissingPricesDialog.TabIndex = 5;
            this.btnUploadMissingPricesDialog.Text = "Shedule";
            this.btnUploadMissingPricesDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUploadMissingPricesDialog.ThemeName = "VisualStudio2012Dark";
            this.btnUploadMissingPricesDialog.Click += new System.EventHandler(this.btnUploadMissingPricesDialog_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnDownload.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDownload.ForeColor = System.Drawing.Color.Black;
            this.btnDownload.Image = global::M4.Properties.Resources.saveTemplate;
            this.btnDownload.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDownload.Location = new System.Drawing.Point(233, 46);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(28, 25);
            this.btnDownload.TabIndex = 2;
            this.btnDownload.Text = "Download Data";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 8;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ctlProgressBar2, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnUploadMissingPricesDialog, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.radLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtInitialDate, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.radLabel2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtFinalDate, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnDownload, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.chbxAll, 5, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 43);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(534, 74);
            this.tableLayoutPanel2.TabIndex = 38;
            // 
            // ctlProgressBar2
            // 
            this.ctlProgressBar2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlProgressBar2.DoNotCenter = false;
            this.ctlProgressBar2.Location = new System.Drawing.Point(336, 5);
            this.ctlProgressBar2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ctlProgressBar2.MinimumSize = new System.Drawing.Size(0, 75);
            this.ctlProgressBar2.Name = "ctlProgressBar2";
            this.ctlProgressBar2.ProgressValue = 0;
            this.ctlProgressBar2.Size = new System.Drawing.Size(194, 75);
            this.ctlProgressBar2.TabIndex = 0;
            this.ctlProgressBar2.Title = "";
            // 
            // radLabel1
            // 
            this.radLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radLabel1.Location = new System.Drawing.Point(3, 39);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(29, 32);
            this.radLabel1.TabIndex = 18;
            this.radLabel1.Text = "<html><p>Initial</p><p>Date</p></html>";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtInitialDate
            // 
            this.txtInitialDate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtInitialDate.Location = new System.Drawing.Point(38, 47);
            this.txtInitialDate.Name = "txtInitialDate";
            this.txtInitialDate.Size = new System.Drawing.Size(74, 24);
            this.txtInitialDate.TabIndex = 19;
            this.txtInitialDate.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radLabel2.Location = new System.Drawing.Point(118, 39);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(29, 32);
            this.radLabel2.TabIndex = 20;
            this.radLabel2.Text = "<html><p>Final</p><p>Date</p></html>";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // txtFinalDate
            // 
            this.txtFinalDate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtFinalDate.Location = new System.Drawing.Point(153, 47);
            this.txtFinalDate.Name = "txtFinalDate";
            this.txtFinalDate.Size = new System.Drawing.Size(74, 24);
            this.txtFinalDate.TabIndex = 21;
            this.txtFinalDate.ThemeName = "VisualStudio2012Dark";
            // 
            // chbxAll
            // 
            this.chbxAll.AutoSize = false;
            this.chbxAll.CheckAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbxAll.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chbxAll.IsThreeState = true;
            this.chbxAll.Location = new System.Drawing.Point(267, 50);
            this.chbxAll.Name = "chbxAll";
            this.chbxAll.Size = new System.Drawing.Size(28, 21);
            this.chbxAll.TabIndex = 9;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 123);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 3, 0, 10);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(540, 27);
            this.tableLayoutPanel3.TabIndex = 39;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tlpMain.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tlpMain.Controls.Add(this.trvPortfolios, 0, 3);
            this.tlpMain.Controls.Add(this.tlpSearch, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.MinimumSize = new System.Drawing.Size(380, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(540, 338);
            this.tlpMain.TabIndex = 9;
            // 
            // trvPortfolios
            // 
            this.trvPortfolios.AllowArbitraryItemHeight = true;
            this.trvPortfolios.CheckBoxes = true;
            this.trvPortfolios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvPortfolios.EnableAnalytics = false;
            this.trvPortfolios.ItemHeight = 19;
            this.trvPortfolios.Location = new System.Drawing.Point(3, 160);
            this.trvPortfolios.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.trvPortfolios.Name = "trvPortfolios";
            this.trvPortfolios.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.trvPortfolios.ShowNodeToolTips = true;
            this.trvPortfolios.Size = new System.Drawing.Size(534, 178);
            this.trvPortfolios.SpacingBetweenNodes = -1;
            this.trvPortfolios.TabIndex = 0;
            this.trvPortfolios.NodeCheckedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvPortfolios_NodeCheckedChanging);
            this.trvPortfolios.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.trvPortfolios_NodeCheckedChanged);
            this.trvPortfolios.NodeExpandedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvPortfolios_NodeExpandedChanging);
            this.trvPortfolios.NodeExpandedChanged += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.trvPortfolios_NodeExpandedChanged);
            this.trvPortfolios.NodeFormatting += new Telerik.WinControls.UI.TreeNodeFormattingEventHandler(this.trvPortfolios_NodeFormatting);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "add_all_icon_market_lists.png");
            // 
            // ctlDownloadedDataFundIQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(450, 150);
            this.Name = "ctlDownloadedDataFundIQ";
            this.Size = new System.Drawing.Size(540, 338);
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowFullInstrName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            this.tlpFont_Etc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUploadMissingPricesDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbxAll)).EndInit();
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvPortfolios)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer container; imageList1 is the only component created in it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Font size spinner for the tree and group fonts. It starts at its minimum of 4.
        /// </summary>
        private Telerik.WinControls.UI.RadSpinEditor numFontSize;
        /// <summary>
        /// Switches node text between the short and full forms.
        /// </summary>
        private Telerik.WinControls.UI.RadCheckBox chbShowFullInstrName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private System.Windows.Forms.TableLayoutPanel tlpFont_Etc;
        /// <summary>
        /// Search text read by btnSearch_Click and through SearchText.
        /// </summary>
        private Telerik.WinControls.UI.RadTextBox txtSearch;
        private Telerik.WinControls.UI.RadButton btnSearch;
        /// <summary>
        /// Search mode list, filled from SearchMode in the constructor.
        /// </summary>
        private Telerik.WinControls.UI.RadDropDownList cmbSearchMode;
        private Telerik.WinControls.UI.RadButton btnUploadMissingPricesDialog;
        /// <summary>
        /// Starts the download through btnDownload_Click.
        /// </summary>
        private Telerik.WinControls.UI.RadButton btnDownload;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Progress bar driven directly from the download worker, one step per benchmark.
        /// </summary>
        private CutomUI.ctlProgressBar ctlProgressBar2;
        /// <summary>
        /// Initial date box, parsed with the en-US culture. It is internal, so other types in the
        /// assembly can reach it.
        /// </summary>
        internal M4.Trading.Forms.SearchTextBox txtInitialDate;
        internal Telerik.WinControls.UI.RadLabel radLabel1;
        /// <summary>
        /// Final date box, parsed the same way; the worker starts each symbol from its value.
        /// </summary>
        internal M4.Trading.Forms.SearchTextBox txtFinalDate;
        internal Telerik.WinControls.UI.RadLabel radLabel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private CutomUI.NoScrollOnFocusTableLayoutPanel tlpMain;
        /// <summary>
        /// The benchmark tree. Check boxes are on, rows default to 19 pixels, and arbitrary item
        /// heights are allowed.
        /// </summary>
        private CutomUI.CorrectTreeView trvPortfolios;
        /// <summary>
        /// Image list loaded from resources with one keyed image; black is treated as transparent.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Three-state box that decides how stored prices overlapping the request are handled, read
        /// by the download worker.
        /// </summary>
        private Telerik.WinControls.UI.RadCheckBox chbxAll;

        /// <summary>
        /// Ends the tree element's update with Resume, Reset and ResumePaint, going through the
        /// tree's Invoke when called off the UI thread. These are the same steps as
        /// EndTreeUpdateDelegate.
        /// </summary>
        void bug()
        {
            if (InvokeRequired)
            {

                trvPortfolios.Invoke(new MethodInvoker(() => { trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.Resume | RadTreeViewElement.UpdateActions.Reset | RadTreeViewElement.UpdateActions.ResumePaint); }));

            }
            else
            {
                trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.Resume | RadTreeViewElement.UpdateActions.Reset | RadTreeViewElement.UpdateActions.ResumePaint);
            }
        }
        /// <summary>
        /// Called through the tree's Invoke by LoadStructure when its direct EndUpdate throws.
        /// </summary>
        void bui()
        {
            trvPortfolios.EndUpdate();
        }
    }
}
