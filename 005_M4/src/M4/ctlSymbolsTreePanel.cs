/*
 * Hosts a tree of instruments for picking symbols, built from up to three sources: live default
 * and custom lists backed by a SQLite entity store, local data, and downloaded-data folders under
 * the user's Documents folder. The constructor fixes the mode flags, trims the toolbar, hooks
 * change events raised by the main form and the local-data form, and creates the database context
 * only in Live mode. LoadPortfolios rebuilds the whole tree on the UI thread. LoadSymbols then
 * checks nodes that match a given symbol list, by path, by "portfolio/category" structure, or by a
 * database query. Every bulk tree change is wrapped in BeginTreeUpdateDelegate and
 * EndTreeUpdateDelegate, with the end call in a finally block so the tree never stays frozen.
 */
using M4.Trading.Forms;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.IO;
using System.Xml.Serialization;
using ZetaLongPaths;
using Telerik.WinControls.UI;
using System.Threading;
using System.Data.Entity;
using System.Globalization;
using CommonObjects;

namespace M4
{
    public partial class ctlSymbolsTreePanel : UserControl
    {
        /// <summary>
        /// Created only when the constructor's mode is Live and left null otherwise. LoadSymbols
        /// uses that null to skip its database fallback, and LoadPortfoliosTree queries it for the
        /// default list when the live branch is shown.
        /// </summary>
        private InstrumentPanelDBSQLite InstrumentPanelDB = null;
        #region Events

        public event Action<CheckedSymbolsUpdatedArgs> CheckedSymbolsUpdated;

        /// <summary>
        /// Stored only when the constructor receives a callback; when none is given, the watch
        /// button is removed from the search row instead.
        /// </summary>
        private Action<ctlSymbolsTreePanel> _btnWatchSymbolsClick = null;

        public event Action<bool> Search;

        #endregion

        #region Properties
        private IDataManager _dataManager;

        private const string PORTFOLIOS_DIRECTORY = "Portfolios";

        /// <summary>
        /// Folder name relative to Documents; it is resolved through DownloadedListsDirectoryPath,
        /// which also creates the folder on first use.
        /// </summary>
        private string DOWNLOADED_DIRECTORY = "Downloaded Data Lists";

        private string DOWNLOADED_DATA_DIRECTORY = "Downloaded Data";

        private const string DOWNLOADED_DATA_EXTENSION = ".dl";

        public bool _isTalnetor = false;

        private List<PortfolioSymbol> _pendingSymbols = new List<PortfolioSymbol>();

        /// <summary>
        /// Static, so one map keyed by symbol name is shared by every panel instance.
        /// LoadSymbolsDescriptions adds an entry only if the name is absent, so a name found in the
        /// default file keeps that description even when the user file repeats it.
        /// </summary>
        public static Dictionary<string, string> SymbolsDescriptions { get; private set; }

        /// <summary>
        /// Root "Custom Lists" node, replaced with a fresh instance on every live-mode tree reload.
        /// </summary>
        private ExNode _customPortfoliosNode;

        public bool AllowCheckFolders = true;
        public int? MaxCheckedSymbols = null;

        /// <summary>
        /// ClearCheckedExpandedNodes works through this list from the front and expects it to
        /// shrink as nodes collapse. LoadPortfoliosTree empties it, because the nodes it held are
        /// discarded when the tree is rebuilt.
        /// </summary>
        List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Each read of these path properties touches the filesystem, because
        /// PathCombineWithDocumetsPath creates the folder if it is missing.
        /// </summary>
        public string CustomPortfoliosDirectoryPath { get { return PathCombineWithDocumetsPath(PORTFOLIOS_DIRECTORY); } }

        public string DownloadedListsDirectoryPath { get { return PathCombineWithDocumetsPath(DOWNLOADED_DIRECTORY); } }

        public string DownloadedDataDirectoryPath { get { return PathCombineWithDocumetsPath(DOWNLOADED_DATA_DIRECTORY); } }

        /// <summary>
        /// Joins a folder name to the Documents path and ensures the folder exists before returning
        /// it, e.g. "Portfolios" becomes MyDocuments\Portfolios.
        /// </summary>
        private string PathCombineWithDocumetsPath(string folderToAttach)
        {
            string result = Path.Combine(PathConstants.MyDocuments, folderToAttach);
            Utils.CreateDirectoryIfNotExist(result);
            return result;
        }

        public string DataProviderName { get; set; }

        private System.Drawing.Font _directoryFont;
        public event Action<System.Drawing.Font> DirectoryFontChanged;

        public System.Drawing.Font DirectoryFont
        {
            get
            {
                return _directoryFont;
            }
            // Null assignments are ignored, so once set the font stays non-null. Every non-null
            // assignment raises DirectoryFontChanged, even when the new font equals the old one.
            set
            {
                if (value != null)
                {
                    _directoryFont = value;
                    DirectoryFontChanged?.Invoke(this.DirectoryFont);
                }
            }
        }

        public bool IsSearch { get; private set; }

        public string SearchText { get { return txtSearch.Text; } }
        #endregion

        #region Delegates

        /// <summary>
        /// The end delegate marshals to the UI thread and finishes with a ViewReset. The begin
        /// delegate is bound straight to TreeViewElement.BeginUpdate and runs on whatever thread
        /// calls it.
        /// </summary>
        private OnTreeUpdate EndTreeUpdateDelegate;
        private OnTreeUpdate BeginTreeUpdateDelegate;

        #endregion

        /// <summary>
        /// Mode flags are computed once in the constructor and decide which branches
        /// LoadPortfoliosTree builds.
        /// </summary>
        private readonly SymbolsTreePanelMode _mode;
        private readonly bool _showLive;
        private readonly bool _showLocal;
        private readonly bool _showLocalComposites;
        private readonly bool _showDownloaded;
        private readonly List<TimePeriod> _allowedTimeFrames;
        public string Id { get; private set; }

        private readonly FeedsDataDownloader feedsDataDownloader = new FeedsDataDownloader();

        /// <summary>
        /// Case-insensitive suffix test against LiveProviders, e.g. an entry "abc" matches a
        /// provider named "x_ABC". A null name throws on ToLower.
        /// </summary>
        public static bool IsLiveDataProvider(string providerName)
        {
            providerName = providerName.ToLower();
            foreach (string provider in LiveProviders)
            {
                if (providerName.EndsWith(provider.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same suffix rule as IsLiveDataProvider, applied to FeedKeys.AvailableFeeds.
        /// </summary>
        public static bool IsDataFeed(string feedName)
        {
            feedName = feedName.ToLower();
            foreach (string feed in FeedKeys.AvailableFeeds)
            {
                if (feedName.EndsWith(feed.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        public ctlSymbolsTreePanel(SymbolsTreePanelMode mode, List<TimePeriod> allowedTimeFrames, Action<ctlSymbolsTreePanel> btnWatchSymbolsClick = null, bool isTalnetor = false)
        {
            // Reads the data manager from the main form's static instance, so that instance must
            // exist before this control is constructed.
            _dataManager = frmMain.GInstance.DataManager;
            _isTalnetor = isTalnetor;
            this.Id = Guid.NewGuid().ToString();
            InitializeComponent();

            btnDeleteData.ButtonElement.ToolTipText = "Delete local data";
            btnDeleteDataOnTalnetor.ButtonElement.ToolTipText = "Delete data on Talnetor";
            btnTalnetorDownload.ButtonElement.ToolTipText = "Download data on Talnetor";
            btnDownload.ButtonElement.ToolTipText = "Download local data";
            btnShowTableWithDates.ButtonElement.ToolTipText = "Show table with last dates";
            btnUploadmissingPricesDialog.ButtonElement.ToolTipText = "Show table with mising data";
            btnWatchSymbols.ButtonElement.ToolTipText = "Delete local data";
            btnDeleteData.ButtonElement.ToolTipText = "Delete local data";


            // The schedule-download and last-dates buttons stay visible only in Talnetor mode.
            if (!isTalnetor)
            {
                btnScheduleDownload.Visible = false;
                btnShowTableWithDates.Visible = false;
            }

            // Ending the update may be triggered from a background thread, so the call is
            // marshaled to the tree's thread through Invoke when needed.
            this.EndTreeUpdateDelegate = delegate
            {
                if (this.InvokeRequired)
                {
                    this.trvPortfolios.Invoke(new MethodInvoker(delegate
                    {
                        trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.ViewReset);
                    }));
                }
                else
                {
                    trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.ViewReset);
                }
            };
            this.BeginTreeUpdateDelegate = new OnTreeUpdate(this.trvPortfolios.TreeViewElement.BeginUpdate);

            // In Entity Framework, turning off automatic change detection makes queries cheaper;
            // changes to tracked entities are then not picked up automatically.
            if (mode == SymbolsTreePanelMode.Live)
            {
                InstrumentPanelDB = new InstrumentPanelDBSQLite(true);
                InstrumentPanelDB.Configuration.AutoDetectChangesEnabled = false;
            }
            // These are static events on frmLocalData, and they keep references to this instance's
            // handlers, which keeps the control reachable while subscribed.
            frmLocalData.LocalDataChanged += this.OnLocalDataChanged;
            frmLocalData.LocalDataFolderChanged += this.OnLocalDataFolderChanged;
            frmLocalData.LocalDataCompositeChanged += this.OnLocalDataCompositeChanged;
            frmMain.GInstance.CustomPortfoliosChanged += OnCustomPortfoliosChanged;
            frmMain.GInstance.DownloadedPortfoliosChanged += OnDownloadedPortfoliosChanged;


            // The backing field is always null at this point, so the tree font in bold is always
            // assigned here and DirectoryFontChanged fires once.
            if (this.DirectoryFont == null)
            {
                this.DirectoryFont = new System.Drawing.Font(this.trvPortfolios.Font, FontStyle.Bold);
            }
            numFontSize.Value = (decimal)trvPortfolios.Font.Size;
            
            // Each removed button also decrements ColumnCount so the search row keeps no empty
            // column. Both removals can happen, taking two columns away.
            if (mode != SymbolsTreePanelMode.Live)
            {
                tlpSearch.Controls.Remove(this.btnXMLSync);
                --tlpSearch.ColumnCount;
            }
            if (btnWatchSymbolsClick == null)
            {
                tlpSearch.Controls.Remove(btnWatchSymbols);
                --tlpSearch.ColumnCount;
            }
            else
            {
                this._btnWatchSymbolsClick = btnWatchSymbolsClick;
            }

            // The folder icon is added as the first image in a 32-bit list so its alpha channel is
            // kept.
            trvPortfolios.ImageList = new ImageList() { ColorDepth = ColorDepth.Depth32Bit };
            var icon = IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, @"C:\Windows");
            trvPortfolios.ImageList.Images.Add(icon);

            _mode = mode;
            _showLive = mode.IsLive();
            _showLocalComposites = mode.IsLocalComposites();
            _allowedTimeFrames = allowedTimeFrames;
            _showLocal = mode.IsLocal();
            _showDownloaded = mode.IsDownloaded();

            // The search-mode combo is filled from the SearchMode enum's sources, and the first
            // entry is preselected.
            List<string> sources = EnumHelper.GetEnumSources(typeof(SearchMode));
            cmbSearchMode.Items.Clear();
            cmbSearchMode.Items.AddRange(sources);
            cmbSearchMode.SelectedIndex = 0;

            // Sets the culture of the constructing thread. Later culture-dependent formatting on
            // that thread, such as the ToShortDateString calls in LoadPortfoliosTree, uses en-US.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        /// <summary>
        /// Each tag combines a source flag with an entity kind, so a node's tag can be tested for
        /// both, e.g. CustomSymbolTag is Custom | Symbol.
        /// </summary>
        public const InstrumentPanelEntityType CustomDirectoryTag = InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory;
        public const InstrumentPanelEntityType CustomPortfolioTag = InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Portfolio;
        public const InstrumentPanelEntityType CustomCategoryTag = InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category;
        public const InstrumentPanelEntityType CustomSymbolTag = InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Symbol;

        public const InstrumentPanelEntityType DownloadedDirectoryTag = InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Downloaded;
        public const InstrumentPanelEntityType DownloadedPortfolioTag = InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Downloaded;
        public const InstrumentPanelEntityType DownloadedCategoryTag = InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Downloaded;
        public const InstrumentPanelEntityType DownloadedSymbolTag = InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Downloaded;

        public const InstrumentPanelEntityType ServerSideSymbolTag = InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.ServerSide;

        public const InstrumentPanelEntityType LocalPrimaryTag = InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Primary;
        public const InstrumentPanelEntityType LocalCompositeTag = InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Composite;

        /// <summary>
        /// Walks a backslash-separated path: the first segment is matched against the root nodes'
        /// NotFormattedText, and each later segment against the current node's Childs. For "A\B\C"
        /// with root A, child B and grandchild C, the result is C. If B is missing, currentNode
        /// becomes null and the loop stops with null. A single-segment path always returns null,
        /// even when the root matches, because a result is set only on a later segment.
        /// </summary>
        private ExNodeMetaData GetNodeFromPath(string path)
        {
            ExNodeMetaData foundNode = null;
            var pathNodes = path.Split(new string[] { "\\" }, StringSplitOptions.None).ToList();
            ExNodeMetaData currentNode = null;
            for (int i = 0; i < pathNodes.Count; ++i)
            {
                string pathNode = pathNodes[i];
                if (i == 0)
                {
                    if (trvPortfolios.Nodes.FirstOrDefault(n => ((ExNode)n).NotFormattedText == pathNode) is ExNode node)
                    {
                        currentNode = node.MetaData;
                    }
                    continue;
                }
                else
                {
                    if (currentNode == null)
                        break;
                    currentNode = currentNode.Childs.FirstOrDefault(n => n.NotFormattedText == pathNode);
                    if (i == pathNodes.Count - 1 && currentNode != null)
                    {
                        foundNode = currentNode;
                    }
                }
            }
            return foundNode;
        }

        private ExNode _firstCheckedNode;

        /// <summary>
        /// Clears every check and expansion first, so an empty or null list leaves the tree fully
        /// unchecked. For each symbol it tries the path lookup, then the structure match against
        /// existing symbol nodes, then a database query. Matched tree nodes are checked only after
        /// all symbols are processed.
        /// </summary>
        public void LoadSymbols(List<StructuredSymbol> symbols)
        {
            this.ClearCheckedExpandedNodes(true, true);
            if (symbols == null || symbols.Count == 0)
            {
                return;
            }
            try
            {
                this.BeginTreeUpdateDelegate();
                var allSymbolsNodes = GetSymbolsNodes(trvPortfolios.Nodes);
                var resultNodes = new List<ExNodeMetaData>();
                foreach (var symbol in symbols)
                {
                    ExNodeMetaData foundMatchNode = null;

                    if (!string.IsNullOrWhiteSpace(symbol.FullPath))
                        foundMatchNode = GetNodeFromPath(symbol.FullPath + symbol.Name);
                    if (foundMatchNode == null)
                    {
                        if (!string.IsNullOrWhiteSpace(symbol.Structure))
                        {
                            // "Stocks/Tech" gives portfolio "Stocks" and category "Tech". A single
                            // segment "Tech" gives only a category. Segments after the second are
                            // ignored. The string is non-blank, so the split always yields a
                            // category.
                            var structure = symbol.Structure.Split(new string[] { "/" }, StringSplitOptions.None);
                            string category = null;
                            string portfolio = null;
                            if (structure.Length == 1)
                            {
                                category = structure[0];
                            }
                            else if (structure.Length > 1)
                            {
                                category = structure[1];
                                portfolio = structure[0];
                            }

                            foreach (var match in allSymbolsNodes)
                            {
                                // Candidate symbol nodes are compared by the Equals of their tags
                                // against the requested symbol.
                                if (match.Tag.Equals(symbol))
                                {
                                    // A node with no parent counts as a category match. Otherwise
                                    // the parent's text must equal the category exactly, including
                                    // case.
                                    bool categoryMatches = match.Parent == null;
                                    if (category != null && !categoryMatches)
                                    {
                                        categoryMatches = match.Parent.NotFormattedText == category;
                                    }
                                    if (categoryMatches)
                                    {
                                        // If the symbol node has no parent, categoryMatches is true only
                                        // through the null case above, and match.Parent.Parent
                                        // would then throw. This line relies on symbol nodes
                                        // always sitting under a parent.
                                        bool portfolioMatches = match.Parent.Parent == null;
                                        // With no portfolio, which is the single-segment case,
                                        // only a node whose category sits at the root qualifies.
                                        // With a portfolio, the grandparent's text must equal it.
                                        if (portfolio != null && !portfolioMatches)
                                        {
                                            portfolioMatches = match.Parent.Parent != null && match.Parent.Parent.NotFormattedText == portfolio;
                                        }
                                        if (portfolioMatches)
                                        {
                                            foundMatchNode = match;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (foundMatchNode != null)
                            {
                                foundMatchNode.BuildExpandHierarchy(this.Id);
                                resultNodes.Add(foundMatchNode);
                                continue;
                            }
                            else
                            {
                                // The database fallback runs only when the entity store exists
                                // (Live mode) and both portfolio and category are known.
                                if (InstrumentPanelDB == null)
                                {
                                    continue;
                                }
                                if (structure.Length < 2)
                                {
                                    continue;
                                }

                                // SQLite's LIKE is case-insensitive for ASCII, so the lowercased
                                // name matches stored names in any case. Without wildcards it
                                // behaves like equality, though a "_" or "%" in the name would act
                                // as a wildcard. The parent and grandparent name checks below are
                                // exact and case-sensitive.
                                string name = symbol.Name.ToLower();
                                InstrumentPanelEntity symbolNode = null;
                                string sql = "select * from InstrumentPanelEntities where Type = 2052 AND Name Like @name";
                                foreach (var symbolEntity in InstrumentPanelDB.Entities.SqlQuery(sql, new SQLiteParameter("@name", name)))
                                {
                                    if (symbolEntity.Parent != null && symbolEntity.Parent.Name == category)
                                    {
                                        if (symbolEntity.Parent.Parent != null && symbolEntity.Parent.Parent.Name == portfolio)
                                        {
                                            symbolNode = symbolEntity;
                                            break;
                                        }
                                    }
                                }
                                // Database hits are expanded and checked through the entity itself
                                // and are not added to resultNodes.
                                if (symbolNode != null)
                                {
                                    symbolNode.BuildExpandHierarchy(this.Id);
                                    symbolNode.Check(this.Id);
                                }

                            }
                        }
                    }
                    else
                    {
                        foundMatchNode.BuildExpandHierarchy(this.Id);
                        resultNodes.Add(foundMatchNode);
                    }
                }
                // Only matches whose Node is already created get the check; a null Node is
                // skipped.
                foreach (var match in resultNodes)
                {
                    if (match.Node != null)
                    {
                        match.Node.Checked = true;
                    }
                }
            }
            finally
            {
                this.EndTreeUpdateDelegate();
            }
            GC.Collect();

        }

        /// <summary>
        /// Both parts run inside the begin/end update pair, so the tree redraws once at the end.
        /// </summary>
        public void ClearCheckedExpandedNodes(bool checkedNodes, bool expandedNodes)
        {
			try
			{
				this.BeginTreeUpdateDelegate();
				if (checkedNodes)
				{
					foreach (RadTreeNode node in trvPortfolios.CheckedNodes)
					{
						node.Checked = false;
					}
				}
				if (expandedNodes)
				{
					// Bounds the collapse loop. If collapsing does not shrink the list, the list
					// is cleared once i exceeds the starting count. For example, with 3 nodes, the
					// clear happens at i = 4 after four attempts. A node whose Collapse throws is
					// dropped right away.
					var maxAttempts = _expandedNodes.Count;
					int i = 0;
					while (_expandedNodes.Count > 0)
					{
						if (i > maxAttempts)
						{
							_expandedNodes.Clear();
						}
						else
						{
							try
							{
								_expandedNodes[0].Collapse();
							}
							catch (Exception ex)
							{
								_expandedNodes.RemoveAt(0);
							}
						}
						++i;
					}
				}
			}
			finally
			{
				this.EndTreeUpdateDelegate();
			}
		}

        /// <summary>
        /// Fills the shared map from two XML lists of PortfolioSymbol. The first is
        /// Res\DefaultSymbolsDescription.xml, relative to the current directory, and any failure
        /// reading it is silently ignored. The second is UserSymbolsDescription.xml in Documents.
        /// Errors on the user file reach the outer catch and are written to the main form's output.
        /// </summary>
        private async Task LoadSymbolsDescriptions()
        {
            if (SymbolsDescriptions == null)
            {
                SymbolsDescriptions = new Dictionary<string, string>();
            }
            try
            {
                SymbolsDescriptions.Clear();
                List<PortfolioSymbol> symbols = null;
                var filename = "DefaultSymbolsDescription.xml";
                var path = Directory.GetFiles("Res", filename).FirstOrDefault();
                TextReader reader = null;
                XmlSerializer serializer = new XmlSerializer(typeof(List<PortfolioSymbol>));
                if (path != null)
                {
                    try
                    {
                        reader = new StreamReader(path);
                        symbols = (List<PortfolioSymbol>)serializer.Deserialize(reader);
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
                    if (symbols != null)
                    {
                        foreach (var symbol in symbols)
                        {
                            if (!SymbolsDescriptions.ContainsKey(symbol.Name))
                            {
                                SymbolsDescriptions.Add(symbol.Name, symbol.Description);
                            }
                        }
                    }
                }
                // Awaiting here hands control back to the caller before the user file is read.
                await Task.Delay(100);
                filename = "UserSymbolsDescription.xml";
                // The user file is looked at only when CreateDirectoryIfNotExist returns false for
                // the Documents folder. When it is looked at but not found, a sample file is
                // written in its place.
                if (!Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments))
                {
                    path = Directory.GetFiles(PathConstants.MyDocuments, filename).FirstOrDefault();
                    if (path != null)
                    {
                        try
                        {
                            reader = new StreamReader(path);
                            symbols = (List<PortfolioSymbol>)serializer.Deserialize(reader);
                        }
                        finally
                        {
                            if (reader != null)
                            {
                                reader.Close();
                            }
                        }
                        if (symbols != null)
                        {
                            foreach (var symbol in symbols)
                            {
                                if (!SymbolsDescriptions.ContainsKey(symbol.Name))
                                {
                                    SymbolsDescriptions.Add(symbol.Name, symbol.Description);
                                }
                            }
                        }
                    }
                    else
                    {
                        SaveSymbolsDescriptionsSample(PathConstants.MyDocuments, filename);
                    }
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
        }

        /// <summary>
        /// With no arguments, it writes DefaultSymbolsDescription.xml into a "Portfolios" folder
        /// relative to the current directory. LoadSymbolsDescriptions calls it with the Documents
        /// path and the user file name. The file holds two sample entries.
        /// </summary>
        private void SaveSymbolsDescriptionsSample(string path = null, string name = null)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<PortfolioSymbol>));
            var symbols = new List<PortfolioSymbol>
            {
                new PortfolioSymbol{ Name = "AA", Description = "description of AA" },
                new PortfolioSymbol{ Name = "MSFT", Description = "description of MSFT" }
            };
            TextWriter writer = null;
            if (path == null)
                path = PORTFOLIOS_DIRECTORY;
            if (name == null)
                name = "DefaultSymbolsDescription.xml";
            writer = new StreamWriter(Path.Combine(path, name));
            serializer.Serialize(writer, symbols);
        }

        private void SavePortfoliosSample()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Portfolio));
            var portfolios = new List<Portfolio>
            {
                new Portfolio
                {
                    Name = "PortfolioOfObjects",
                    Categories = new List<PortfolioCategory>
                    {
                        new PortfolioCategory
                        {
                            Name = "Category1",
                            Symbols = new List<PortfolioSymbol>
                            {
                                new PortfolioSymbol{ Name = "AA", Description = "description of AA" },
                                new PortfolioSymbol{ Name = "MSFT", Description = "description of MSFT" }
                            }
                        },
                        new PortfolioCategory
                        {
                            Name = "Category2",
                            Symbols = new List<PortfolioSymbol>
                            {
                                new PortfolioSymbol{ Name = "AAPL", Description = "description of AAPL" }
                            }
                        }
                    }
                }
            };

            TextWriter writer = null;
            foreach (var portfolio in portfolios)
            {
                writer = new StreamWriter(Path.Combine("ru-RU", portfolio.Name + ".xml"));
                serializer.Serialize(writer, portfolio);
            }
        }

        /// <summary>
        /// Forwards to LoadPortfoliosTree, which is async void, so this returns once that method
        /// reaches its first await. showLoadAnimation is not passed on.
        /// </summary>
        public void LoadPortfolios(bool refresh, bool showLoadAnimation, bool canShowDefault = true)
        {
            LoadPortfoliosTree(refresh, canShowDefault);
        }

        /// <summary>
        /// When called off the UI thread, it re-invokes itself there through Invoke, and any
        /// exception from that call, such as one on a disposed handle, is swallowed. The tree is
        /// suspended, rebuilt from scratch per the mode flags, then resumed and repainted.
        /// </summary>
        private async void LoadPortfoliosTree(bool refresh, bool canShowDefault)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action<bool, bool>(LoadPortfoliosTree), refresh, canShowDefault);
                }
                catch (Exception)
                { }
            }
            else
            {
                trvPortfolios.SuspendUpdate();
                trvPortfolios.Nodes.Clear();
                trvPortfolios.ShowNodeToolTips = true;
                _expandedNodes.Clear();
                if (_showLive)
                {
                    if (canShowDefault)
                    {
                        // The default list's entity is the first row matching the UniqueTag
                        // filter, passed to the node constructor even when FirstOrDefault finds
                        // none.
                        string sql = "select * from InstrumentPanelEntities where UniqueTag  = 1 LIMIT 1";
                        var defaultPortfolioNode = new ExNode(InstrumentPanelDB.Entities.SqlQuery(sql).FirstOrDefault(), this)
                        {
                            Font = DirectoryFont,
                            CheckType = CheckType.None
                        };
                        defaultPortfolioNode.Image = M4.Properties.Resources.LiveData_DefaultLists;
                        // Row height is the image height plus 6 pixels of padding, e.g. a 32-pixel
                        // image gives a 38-pixel row.
                        defaultPortfolioNode.ItemHeight = defaultPortfolioNode.Image.Height + 6;
                        trvPortfolios.Nodes.Add(defaultPortfolioNode);
                    }

                    _customPortfoliosNode = new ExNode("Custom Lists         ", InstrumentPanelEntityType.Directory, this)
                    {
                        Font = DirectoryFont,
                        CheckType = CheckType.None
                    };
                    _customPortfoliosNode.Image = M4.Properties.Resources.LiveData_CustomLists;
                    _customPortfoliosNode.ItemHeight = _customPortfoliosNode.Image.Height + 6;

                    try
                    {
                        // A failure loading custom portfolios is logged, and the "Custom Lists"
                        // node is still added, possibly with no children.
                        PortfoliosDirectory dir = LoadCustomPortfolios(refresh);
                        DirectoryToNodes(dir, _customPortfoliosNode.MetaChilds, InstrumentPanelEntityType.Custom);
                    }
                    catch (Exception ex)
                    {
                        frmMain.GInstance.WriteOutput(ex);
                    }
                    trvPortfolios.Nodes.Add(_customPortfoliosNode);
                    // When the default list is hidden, the custom lists are expanded so they
                    // remain the visible content.
                    if (!canShowDefault)
                    {
                        _customPortfoliosNode.Expand();
                    }
                }

                if (_showLocal || _showLocalComposites)
                {
                    // Awaiting local data means the downloaded-data branch and ResumeUpdate run
                    // only after local loading completes, back on the UI thread through the
                    // WinForms synchronization context.
                    await LoadLocalData(null);
                }

                if (_showDownloaded)
                {
                    txtInitialDate.searchButton.Image = M4.Properties.Resources._4_Calendar;
                    txtFinalDate.searchButton.Image = M4.Properties.Resources._4_Calendar;
                    // The downloaded-data date range defaults to 1962-01-01 through today,
                    // formatted with the thread's short date pattern.
                    txtInitialDate.Text = new DateTime(1962, 01, 01).ToShortDateString();
                    txtFinalDate.Text = DateTime.Now.ToShortDateString();
                    LoadDownloadedData();
                }
                // When downloaded data is not shown, rows 1–3 of the main layout collapse to zero
                // height.
                if (!_showDownloaded)
                {
                    tlpMain.RowStyles[1].Height = 0;
                    tlpMain.RowStyles[2].Height = 0;
                    tlpMain.RowStyles[3].Height = 0;
                }
                // ResumeUpdate(false) is followed by an explicit Invalidate so the rebuilt tree is
                // repainted.
                trvPortfolios.ResumeUpdate(false);
                trvPortfolios.Invalidate();
            }

        }

        /// <summary>
        /// Brings the downloaded-lists folder tree into line with the providers and time frames,
        /// builds or reuses a PortfoliosDirectory model, and turns it into tree nodes. Folder
        /// deletions are recursive, so anything stored in a removed provider or time-frame folder
        /// is lost.
        /// </summary>
        private void LoadDownloadedData()
        {
            string downloadedDataDirectory = DownloadedListsDirectoryPath;
            foreach (var provider in DownloadedDataProviders)
            {
                string path = Path.Combine(downloadedDataDirectory, provider);
                Utils.CreateDirectoryIfNotExist(path);
                for (int i = 0, l = frmLocalData.TimeFrames.Count; i < l; i++)
                {
                    // Casting the index to TimePeriod requires frmLocalData.TimeFrames[i] to
                    // describe the TimePeriod whose value is i.
                    TimePeriod timePeriod = (TimePeriod)i;
                    // A time-frame folder is kept when the feed supports that periodicity and the
                    // time frame is allowed. A null or empty _allowedTimeFrames allows every time
                    // frame.
                    bool create = frmMain.GInstance.DataManager.IsFeedSupportPeriodicity(provider, timePeriod.ToManagerPeriodicity()) &&
                            (_allowedTimeFrames.IsNullOrEmpty() || _allowedTimeFrames.Contains(timePeriod));
                    var tag = frmLocalData.TimeFrames[i];
                    var tagpath = Path.Combine(path, tag);
                    if (create)
                    {
                        Utils.CreateDirectoryIfNotExist(tagpath);
                    }
                    else
                    {
                        Utils.DeletDirectoryIfExist(tagpath, true);
                    }
                }
            }

            // Second pass: removes provider folders not in DownloadedDataProviders and, inside
            // kept ones, time-frame folders not in frmLocalData.TimeFrames.
            foreach (var path in Directory.GetDirectories(downloadedDataDirectory))
            {
                var di = new DirectoryInfo(path);
                if (!DownloadedDataProviders.Contains(di.Name))
                {
                    Directory.Delete(path, true);
                    continue;
                }
                foreach (var timeFramePath in Directory.GetDirectories(path))
                {
                    di = new DirectoryInfo(timeFramePath);
                    if (!frmLocalData.TimeFrames.Contains(di.Name))
                    {
                        Directory.Delete(timeFramePath, true);
                        continue;
                    }
                }
            }

            PortfoliosDirectory portfolioDirectory = null;
            try
            {
                // A cached model on the main form is deep-copied for use here. Otherwise the model
                // is read from disk, with providers ordered by their index in
                // DownloadedDataProviders and time frames by CompareTimeFrames, and the uncopied
                // instance is cached for later loads.
                if (frmMain.GInstance.DownloadedPortfolios != null)
                {
                    portfolioDirectory = frmMain.GInstance.DownloadedPortfolios.DeepCopy();
                }
                else
                {
                    portfolioDirectory = GetPortfoliosDirectory(downloadedDataDirectory);
                    portfolioDirectory.ChildDirectories.Sort((x, y) => DownloadedDataProviders.IndexOf(x.Name).CompareTo(DownloadedDataProviders.IndexOf(y.Name)));
                    foreach (var pd in portfolioDirectory.ChildDirectories)
                    {
                        pd.ChildDirectories.Sort((x, y) => frmLocalData.CompareTimeFrames(x.Name, y.Name));
                    }
                    frmMain.GInstance.DownloadedPortfolios = portfolioDirectory;
                }

                // Any exception while building or converting the model is logged rather than
                // thrown, leaving the downloaded branch partly built or absent.
                DirectoryToNodes(portfolioDirectory, null, InstrumentPanelEntityType.Downloaded);
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
        }

        #region Controls

        /// <summary>
        /// Controls created and laid out by InitializeComponent. The constructor later removes some
        /// buttons from tlpSearch and LoadPortfoliosTree resizes rows of tlpMain.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CutomUI.NoScrollOnFocusTableLayoutPanel tlpMain;
        private Telerik.WinControls.UI.RadCheckBox chbShowFullInstrName;
        private Telerik.WinControls.UI.RadButton btnWatchSymbols;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private Telerik.WinControls.UI.RadButton btnSearch;
        private Telerik.WinControls.UI.RadTextBox txtSearch;
        private System.Windows.Forms.ImageList imageList1;
        private CutomUI.CorrectTreeView trvPortfolios;
        private System.Windows.Forms.TableLayoutPanel tlpFont_Etc;
        private Telerik.WinControls.UI.RadSpinEditor numFontSize;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CutomUI.ctlProgressBar ctlProgressBar1;
        private Telerik.WinControls.UI.RadButton btnDeleteData;
        private Telerik.WinControls.UI.RadButton btnDownload;
        private Telerik.WinControls.UI.RadDropDownList cmbSearchMode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Telerik.WinControls.UI.RadButton btnTalnetorDownload;
        private CutomUI.ctlProgressBar ctlProgressBar2;
        private Telerik.WinControls.UI.RadButton btnDeleteDataOnTalnetor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        internal Telerik.WinControls.UI.RadLabel radLabel1;
        internal Telerik.WinControls.UI.RadLabel radLabel2;
        internal M4.Trading.Forms.SearchTextBox txtInitialDate;
        internal M4.Trading.Forms.SearchTextBox txtFinalDate;
        private Telerik.WinControls.UI.RadButton btnScheduleDownload;
        private Telerik.WinControls.UI.RadButton btnShowTableWithDates;
        private Telerik.WinControls.UI.RadButton btnUploadmissingPricesDialog;
        private Telerik.WinControls.UI.RadButton btnXMLSync;
        private System.Windows.Forms.RichTextBox rtfOutput = new System.Windows.Forms.RichTextBox();

        #endregion

    }
}
