/*
 * Builds a checkable symbol tree from two sources. One is the default-lists entity in the SQLite
 * instrument panel database. The other is metadata built from each connected portfolio manager's
 * accounts and positions. LoadPortfolios rebuilds the tree on the UI thread. LoadSymbols,
 * FindSymbol, DoSearch and the import-grid handler then walk the metadata under _portfoliosNode
 * rather than the nodes, and they check Node for null before using it. The check handlers enforce
 * AllowCheckFolders and MaxCheckedSymbols, cascade folder checks and raise CheckedSymbolsUpdated.
 * _expandedNodes records open nodes so ClearCheckedExpandedNodes can close them.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using M4.Portfolio_Managers.Interfaces;
using M4.Portfolio_Managers.Models;
using Newtonsoft.Json;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// The Portfolios tab of the portfolio panel. It shows the default symbol lists of the
    /// instrument panel database and, under "Portfolios", each connected portfolio manager with
    /// its accounts and the positions they hold. Checked symbols are watched through the
    /// btnWatchSymbolsClick callback. In import mode (the import dialog) only the dialog's
    /// manager is listed, the account selected in its grid is expanded, and the feed chosen in
    /// its feed list filters the symbol search.
    /// </summary>
    public class ctlPortfoliosTreePanel : UserControl
    {
        /// <summary>
        /// Names of the data providers whose default lists are shown; frmMain fills it.
        /// </summary>
        public static readonly List<string> LiveProviders = new List<string>();

        /// <summary>
        /// Text of the root node that holds the managers.
        /// </summary>
        private const string PORTFOLIOS_NODE = "Portfolios";

        #region Events

        /// <summary>
        /// Raised after every check change, carrying this panel.
        /// </summary>
        public event Action<CheckedSymbolsUpdatedArgs> CheckedSymbolsUpdated;

        /// <summary>
        /// Raised with true when a non-blank search is applied and with false when the search text
        /// is blank.
        /// </summary>
        public event Action<bool> Search;

        /// <summary>
        /// Raised each time a non-null font is assigned to DirectoryFont.
        /// </summary>
        public event Action<Font> DirectoryFontChanged;

        #endregion

        #region Fields

        private readonly SymbolsTreePanelMode _mode;
        private readonly List<TimePeriod> _allowedTimeFrames;
        private readonly Action<ctlPortfoliosTreePanel> _btnWatchSymbolsClick;
        /// <summary>
        /// True in the import dialog. GetManagers then returns only _manager.
        /// </summary>
        private readonly bool _import;
        /// <summary>
        /// These two fields are the import dialog's grid and feed list, or null. Their events are
        /// hooked in the constructor and unhooked in Dispose.
        /// </summary>
        private readonly RadGridView _grdInstruments;
        private readonly IPortfolioManager _manager;
        private readonly RadDropDownList _cmbFeeds;
        /// <summary>
        /// Replaced as a whole by SetSymbolsToAdd, under a lock on the list itself.
        /// </summary>
        private readonly List<PortfolioAdvisorSymbol> _pendingSymbols = new List<PortfolioAdvisorSymbol>();
        /// <summary>
        /// Nodes opened since the last clear. NodeExpandedChanged maintains this list so that
        /// ClearCheckedExpandedNodes can collapse the nodes.
        /// </summary>
        private readonly List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Opened on the first load that shows default lists and reopened on refresh. It is
        /// disposed with the control. FindSymbol searches the database only once it exists.
        /// </summary>
        private InstrumentPanelDBSQLite InstrumentPanelDB;
        /// <summary>
        /// Root of the portfolio managers. It is null until the first load, and until then the
        /// lookups return early.
        /// </summary>
        private PortfolioExNode _portfoliosNode;
        private Font _directoryFont;

        /// <summary>
        /// When false, only symbol nodes can be checked.
        /// </summary>
        public bool AllowCheckFolders = true;
        /// <summary>
        /// Null means there is no limit. NodeCheckedChanging applies the limit.
        /// </summary>
        public int? MaxCheckedSymbols = null;

        #endregion

        #region Properties

        /// <summary>
        /// A new GUID for each panel, passed to BuildExpandHierarchy.
        /// </summary>
        public string Id { get; private set; }

        public bool IsSearch { get; private set; }

        /// <summary>
        /// When set, symbols of the default lists are found only under this data provider.
        /// </summary>
        public string DataProviderName { get; set; }

        /// <summary>
        /// Null is ignored, so the font stays once set; directory nodes follow each change.
        /// </summary>
        public Font DirectoryFont
        {
            get { return _directoryFont; }
            set
            {
                if (value != null)
                {
                    _directoryFont = value;
                    DirectoryFontChanged?.Invoke(_directoryFont);
                }
            }
        }

        #endregion

        #region Controls

        private TableLayoutPanel tlpSearch;
        private RadTextBox txtSearch;
        private RadButton btnSearch;
        private RadButton btnWatchSymbols;
        private RadTreeView trvPortfolios;

        #endregion

        public ctlPortfoliosTreePanel(SymbolsTreePanelMode mode, List<TimePeriod> allowedTimeFrames,
            Action<ctlPortfoliosTreePanel> btnWatchSymbolsClick = null, bool import = false, RadGridView grdInstruments = null,
            IPortfolioManager manager = null, RadDropDownList cmbFeeds = null)
        {
            _mode = mode;
            _allowedTimeFrames = allowedTimeFrames;
            _btnWatchSymbolsClick = btnWatchSymbolsClick;
            _import = import;
            _grdInstruments = grdInstruments;
            _manager = manager;
            _cmbFeeds = cmbFeeds;
            Id = Guid.NewGuid().ToString();

            InitializeComponent();

            // Without a callback, the Watch Symbols button is removed and the column count drops
            // from 3 to 2, so the search box and Search button share the row.
            if (btnWatchSymbolsClick == null)
            {
                tlpSearch.Controls.Remove(btnWatchSymbols);
                --tlpSearch.ColumnCount;
            }
            // The directory font starts as the tree's own font in bold.
            DirectoryFont = new Font(trvPortfolios.Font, FontStyle.Bold);

            if (_grdInstruments != null)
                _grdInstruments.CurrentRowChanged += GrdInstruments_CurrentRowChanged;
            if (_cmbFeeds != null)
                _cmbFeeds.SelectedValueChanged += CmbFeeds_SelectedValueChanged;
        }

        #region Loading

        /// <summary>
        /// Rebuilds the tree: the default lists (when canShowDefault) and the portfolios of the
        /// portfolio managers. Calls from another thread are passed to the UI thread.
        /// </summary>
        public void LoadPortfolios(bool refresh, bool showLoadAnimation, bool canShowDefault = true)
        {
            // LoadPortfoliosTree is async void. This call returns once the rebuild reaches its
            // first await, and managers are attached to the tree later.
            LoadPortfoliosTree(refresh, canShowDefault);
        }

        private async void LoadPortfoliosTree(bool refresh, bool canShowDefault)
        {
            // Off the UI thread, the call is run again through Invoke. Any exception raised there,
            // such as from a disposed control, is swallowed.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<bool, bool>(LoadPortfoliosTree), refresh, canShowDefault);
                }
                catch (Exception)
                { }
                return;
            }

            // Starting over clears the expanded-node list too, because it would otherwise refer to
            // removed nodes.
            trvPortfolios.Nodes.Clear();
            _expandedNodes.Clear();

            if (canShowDefault)
            {
                try
                {
                    // The database is opened once and reused. A refresh disposes it and opens a
                    // new one.
                    if (InstrumentPanelDB == null || refresh)
                    {
                        InstrumentPanelDB?.Dispose();
                        InstrumentPanelDB = new InstrumentPanelDBSQLite(true);
                        // Turns off automatic change detection on the Entity Framework context,
                        // which this panel only reads from.
                        InstrumentPanelDB.Configuration.AutoDetectChangesEnabled = false;
                    }
                    // Only the entity tagged LiveData_DefaultLists becomes a root. When there is
                    // none, no default node is added.
                    var defaults = InstrumentPanelDB.Entities.FirstOrDefault(e => e.UniqueTag == InstrumentPanelEntityUniqueTag.LiveData_DefaultLists);
                    if (defaults != null)
                    {
                        // With CheckType.None, the root node has no check box.
                        trvPortfolios.Nodes.Add(new PortfolioExNode(defaults, this) { CheckType = CheckType.None });
                    }
                }
                catch (Exception ex)
                {
                    frmMain.GInstance?.WriteOutput(ex);
                }
            }

            // The Portfolios root is added even when no manager is connected.
            _portfoliosNode = new PortfolioExNode(PORTFOLIOS_NODE, InstrumentPanelEntityType.Directory, this)
            {
                CheckType = CheckType.None
            };
            trvPortfolios.Nodes.Add(_portfoliosNode);

            // Managers load one after another. A manager that throws is logged and left out, and
            // the rest still load.
            foreach (var manager in GetManagers())
            {
                try
                {
                    _portfoliosNode.MetaData.AddChild(await LoadManager(manager));
                }
                catch (Exception ex)
                {
                    frmMain.GInstance?.WriteOutput(ex);
                }
            }
            _portfoliosNode.Expand();
        }

        private IEnumerable<IPortfolioManager> GetManagers()
        {
            // In import mode the list holds only the dialog's manager, and only while it is
            // connected. Otherwise it holds every connected manager of the main form, or none when
            // there is no main form.
            if (_import)
                return _manager != null && _manager.IsConnected ? new[] { _manager } : new IPortfolioManager[0];
            var managers = frmMain.GInstance?.PortfolioManagers ?? new List<IPortfolioManager>();
            return managers.Where(m => m != null && m.IsConnected).ToList();
        }

        /// <summary>
        /// Manager, then one node per account (alias, with number and currency as tooltip), then
        /// one symbol node per position.
        /// </summary>
        private async Task<PortfolioExNodeMetaData> LoadManager(IPortfolioManager manager)
        {
            var managerMeta = new PortfolioExNodeMetaData(manager.Name, InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.ServerSide);
            List<AccountInfo> accounts = await manager.GetAccountsInfoAsync();
            foreach (var account in accounts)
            {
                var accountMeta = new PortfolioExNodeMetaData(account.Alias, InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.ServerSide)
                {
                    ToolTipText = account.Number + " " + account.Currency,
                    Tag = account
                };
                // Positions are fetched by account number, one account after another.
                var positions = await manager.GetPositionInfoAsync(account.Number);
                // Positions with a blank symbol are skipped.
                foreach (var position in positions.Where(p => !string.IsNullOrWhiteSpace(p.Symbol)))
                {
                    // The tag is a ManagerSymbol for positions and an AccountInfo for accounts.
                    // FindSymbol and the import-grid handler read these tags.
                    accountMeta.Childs.Add(new PortfolioExNodeMetaData(position.Symbol, InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.ServerSide)
                    {
                        ToolTipText = position.Description,
                        Tag = new ManagerSymbol(position.Symbol)
                    });
                }
                managerMeta.Childs.Add(accountMeta);
            }
            return managerMeta;
        }

        #endregion

        #region Checked symbols

        public List<ManagerSymbol> GetCheckedSymbols()
        {
            // Only checked nodes tagged with a ManagerSymbol count, so checked folders and
            // accounts are left out.
            return trvPortfolios.CheckedNodes.Where(n => n.Tag is ManagerSymbol).Select(n => n.Tag as ManagerSymbol).ToList();
        }

        /// <summary>
        /// The structure is "grandparent/parent" of the symbol node, e.g. "IB/U1234567".
        /// </summary>
        public List<StructuredSymbol> GetCheckedStructuredSymbolsSymbols()
        {
            var result = new List<StructuredSymbol>();
            foreach (var node in trvPortfolios.CheckedNodes.Where(n => n.Tag is ManagerSymbol).OfType<PortfolioExNode>())
            {
                string subpath = string.Empty;
                // A symbol without a PortfolioExNode parent gets an empty structure. With a parent
                // but no such grandparent, the structure is only the parent's name.
                if (node.Parent is PortfolioExNode parent)
                {
                    subpath = parent.NotFormattedText;
                    if (parent.Parent is PortfolioExNode gp)
                        subpath = gp.NotFormattedText + "/" + subpath;
                }
                result.Add(new StructuredSymbol(subpath, node.Tag as ManagerSymbol, node.GetFullExtendedPath(false), node.ToolTipText, null, null));
            }
            return result;
        }

        public void SetSymbolsToAdd(List<PortfolioAdvisorSymbol> symbols)
        {
            // Replaces the pending list. Null leaves the list empty.
            lock (_pendingSymbols)
            {
                _pendingSymbols.Clear();
                if (symbols != null)
                    _pendingSymbols.AddRange(symbols);
            }
        }

        /// <summary>
        /// Clears the checks and expansions, then checks the given symbols found in the
        /// portfolios, expanding the way to them.
        /// </summary>
        public void LoadSymbols(List<StructuredSymbol> symbols)
        {
            // Earlier checks and expansions are cleared even when there is nothing to load.
            ClearCheckedExpandedNodes(true, true);
            if (symbols == null || symbols.Count == 0 || _portfoliosNode == null)
                return;

            // Searches the metadata, so positions in branches that were never opened are found
            // too.
            var all = GetSymbolsMeta(_portfoliosNode.MetaChilds);
            foreach (var symbol in symbols)
            {
                // Matches the name, ignoring case. When the symbol has a structure, the structure
                // must also end with the parent's name. For example, structure "Broker/Main"
                // matches a position under the account shown as Main. Only the first match is
                // taken.
                var match = all.FirstOrDefault(m => m.NotFormattedText.Equals(symbol.Name, StringComparison.OrdinalIgnoreCase) &&
                                                    (string.IsNullOrWhiteSpace(symbol.Structure) || symbol.Structure.EndsWith(m.Parent?.NotFormattedText ?? string.Empty)));
                if (match == null)
                    continue;
                // Opens the branches down to the match so that its node exists and can be checked.
                match.BuildExpandHierarchy(Id);
                if (match.Node != null)
                    match.Node.Checked = true;
            }
        }

        public void ClearCheckedExpandedNodes(bool checkedNodes, bool expandedNodes)
        {
            if (checkedNodes)
            {
                // ToList is needed because unchecking changes CheckedNodes while the loop walks
                // it.
                foreach (RadTreeNode node in trvPortfolios.CheckedNodes.ToList())
                    node.Checked = false;
            }
            if (expandedNodes)
            {
                // ToList is needed because collapsing fires NodeExpandedChanged, which removes the
                // node from _expandedNodes. A node that fails to collapse is ignored so the rest
                // still close.
                foreach (RadTreeNode node in _expandedNodes.ToList())
                {
                    try
                    {
                        node.Collapse();
                    }
                    catch (Exception)
                    { }
                }
                _expandedNodes.Clear();
            }
        }

        #endregion

        #region Symbol search

        /// <summary>
        /// Looks first among the portfolio positions, then among the symbols of the default lists
        /// (of DataProviderName when set). Null when not found.
        /// </summary>
        public StructuredSymbol FindSymbol(string symbol, bool includeStructure = false)
        {
            if (string.IsNullOrWhiteSpace(symbol))
                return null;

            if (_portfoliosNode != null)
            {
                // Exact name match among positions, ignoring case. The first match wins.
                var meta = GetSymbolsMeta(_portfoliosNode.MetaChilds).FirstOrDefault(m => m.NotFormattedText.Equals(symbol, StringComparison.OrdinalIgnoreCase));
                if (meta != null)
                {
                    // With includeStructure, the path is grandparent/parent, such as
                    // manager/account. A parent that has no parent gives "/account".
                    var path = includeStructure && meta.Parent != null ? meta.Parent.Parent?.NotFormattedText + "/" + meta.Parent.NotFormattedText : string.Empty;
                    return new StructuredSymbol(path, meta.Tag as ManagerSymbol, string.Empty, meta.ToolTipText);
                }
            }

            if (InstrumentPanelDB != null)
            {
                // Both values are bound as parameters. A LIKE pattern without wildcards compares
                // the whole name, and SQLite's LIKE ignores ASCII case.
                string sql = "select * from InstrumentPanelEntities where Name Like @p0 AND Type = @p1";
                foreach (InstrumentPanelEntity entity in InstrumentPanelDB.Entities.SqlQuery(sql, new SQLiteParameter("@p0", symbol), new SQLiteParameter("@p1", (int)InstrumentPanelEntityType.ExchangeSymbol)))
                {
                    // Climbs the ancestors until it reaches a data-provider entity or one whose
                    // name ends with the provider name. The entity is skipped if that stopping
                    // point does not end with the name. For example, with provider X, a symbol
                    // under the provider FeedX is kept.
                    if (!string.IsNullOrWhiteSpace(DataProviderName))
                    {
                        var parent = entity.Parent;
                        while (parent != null && !parent.Type.HasBitFlag(InstrumentPanelEntityType.DataProvider) && !parent.Name.EndsWith(DataProviderName))
                            parent = parent.Parent;
                        if (parent == null || !parent.Name.EndsWith(DataProviderName))
                            continue;
                    }
                    // Entities with empty Data give no ManagerSymbol and are passed over. The
                    // first entity that deserializes is returned.
                    var managerSymbol = string.IsNullOrWhiteSpace(entity.Data) ? null : JsonConvert.DeserializeObject<ManagerSymbol>(entity.Data);
                    if (managerSymbol != null)
                    {
                        var path = includeStructure && entity.Parent != null ? entity.Parent.Parent?.Name + "/" + entity.Parent.Name : string.Empty;
                        return new StructuredSymbol(path, managerSymbol, string.Empty, entity.ToolTip);
                    }
                }
            }
            return null;
        }

        public List<StructuredSymbol> FindSymbols(string[] symbols)
        {
            // A null input gives an empty list. Names that are not found are dropped, so the
            // result keeps the input order but can be shorter.
            return (symbols ?? new string[0]).Select(s => FindSymbol(s, true)).Where(s => s != null).ToList();
        }

        private static List<PortfolioExNodeMetaData> GetSymbolsMeta(PortfolioExNodeMetaDataList nodes)
        {
            var result = new List<PortfolioExNodeMetaData>();
            foreach (PortfolioExNodeMetaData node in nodes)
            {
                // Depth-first: a node is added before its descendants, and the walk continues
                // below symbol nodes too.
                if (node.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol))
                    result.Add(node);
                result.AddRange(GetSymbolsMeta(node.Childs));
            }
            return result;
        }

        /// <summary>
        /// Hides every node, then shows the portfolio nodes whose name contains the text, with
        /// the way to them. An empty text shows the whole tree again.
        /// </summary>
        private void DoSearch(string text)
        {
            // A blank text ends the search. IsSearch becomes false and Search listeners receive
            // false.
            if (string.IsNullOrWhiteSpace(text))
            {
                IsSearch = false;
                Search?.Invoke(false);
                return;
            }

            IsSearch = true;
            Search?.Invoke(true);
            if (_portfoliosNode == null)
                return;

            _portfoliosNode.Visible = true;
            // Case-insensitive substring match on the trimmed text over every node, folders and
            // accounts included. For example, "usd" matches EURUSD.
            foreach (var meta in GetAllMeta(_portfoliosNode.MetaChilds).Where(m => m.NotFormattedText.IndexOf(text.Trim(), StringComparison.OrdinalIgnoreCase) >= 0))
            {
                meta.BuildExpandHierarchy(Id);
                if (meta.Node != null)
                    meta.Node.Visible = true;
            }
        }

        private static List<PortfolioExNodeMetaData> GetAllMeta(PortfolioExNodeMetaDataList nodes)
        {
            var result = new List<PortfolioExNodeMetaData>();
            foreach (PortfolioExNodeMetaData node in nodes)
            {
                // Pre-order: each node comes before its children.
                result.Add(node);
                result.AddRange(GetAllMeta(node.Childs));
            }
            return result;
        }

        #endregion

        #region Event handlers

        private void trvPortfolios_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            // Children are built just before a collapsed node opens.
            if (!e.Node.Expanded && e.Node is PortfolioExNode node)
                node.TryShowNodes(true);
        }

        private void trvPortfolios_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            // Keeps _expandedNodes in step with the tree, without duplicates.
            if (e.Node.Expanded)
            {
                if (!_expandedNodes.Contains(e.Node))
                    _expandedNodes.Add(e.Node);
            }
            else
            {
                _expandedNodes.Remove(e.Node);
            }
        }

        private void trvPortfolios_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            var node = e.Node as PortfolioExNode;
            // Only a check being added is tested. Unchecking always goes through.
            if (node == null || e.Node.Checked)
                return;

            bool isSymbol = node.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol);
            // A node counts as a symbol when its type has the Symbol flag. Everything else counts
            // as a folder.
            if (!isSymbol && !AllowCheckFolders)
            {
                e.Cancel = true;
                return;
            }
            // With a maximum of 1 the check moves to the new symbol; with another maximum a
            // further check is refused.
            if (isSymbol && MaxCheckedSymbols.HasValue && GetCheckedSymbols().Count >= MaxCheckedSymbols.Value)
            {
                if (MaxCheckedSymbols.Value == 1)
                    trvPortfolios.CheckedNodes.Where(n => n.Tag is ManagerSymbol).ToList().ForEach(n => n.Checked = false);
                else
                    e.Cancel = true;
            }
        }

        private void trvPortfolios_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            // Checking a folder checks the symbols under it.
            if (e.Node is PortfolioExNode node && !node.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol))
            {
                // Builds the folder's children first so that there are nodes to check.
                node.TryShowNodes(true);
                foreach (RadTreeNode child in node.Nodes)
                {
                    // Only children whose state differs are set, so unchanged children raise no
                    // events.
                    if (child.Checked != node.Checked)
                        child.Checked = node.Checked;
                }
            }
            // Raised after every check change, for folders and symbols alike.
            CheckedSymbolsUpdated?.Invoke(new CheckedSymbolsUpdatedArgs(this));
        }

        private void btnWatchSymbols_Click(object sender, EventArgs e)
        {
            _btnWatchSymbolsClick?.Invoke(this);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            DoSearch(txtSearch.Text);
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                DoSearch(txtSearch.Text);
        }

        /// <summary>
        /// The account chosen in the import dialog's grid is opened in the tree.
        /// </summary>
        private void GrdInstruments_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            // The account number comes from the grid's clmnNumber cell. A row without a value does
            // nothing.
            var number = e.CurrentRow?.Cells["clmnNumber"]?.Value?.ToString();
            if (string.IsNullOrWhiteSpace(number) || _portfoliosNode == null)
                return;
            // Finds the account by the Number of its AccountInfo tag across the metadata of all
            // managers. The first match is opened.
            var account = GetAllMeta(_portfoliosNode.MetaChilds).FirstOrDefault(m => (m.Tag as AccountInfo)?.Number == number);
            account?.BuildExpandHierarchy(Id);
        }

        /// <summary>
        /// The feed chosen in the import dialog becomes the provider of the symbol search.
        /// </summary>
        private void CmbFeeds_SelectedValueChanged(object sender, EventArgs e)
        {
            // An empty selection, or a value that is not an IDataFeed, gives an empty name, and
            // FindSymbol then applies no provider filter.
            DataProviderName = (_cmbFeeds.SelectedItem?.Value as IDataFeed)?.FeedKey ?? string.Empty;
        }

        #endregion

        /// <summary>
        /// Lays out a top row holding the search box, Search (60 pixels) and Watch Symbols (100
        /// pixels), with the check-box tree filling the rest. It also wires the tree, button and
        /// key handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpSearch = new TableLayoutPanel();
            this.txtSearch = new RadTextBox();
            this.btnSearch = new RadButton();
            this.btnWatchSymbols = new RadButton();
            this.trvPortfolios = new RadTreeView();
            this.tlpSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 3;
            this.tlpSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tlpSearch.Controls.Add(this.txtSearch, 0, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 1, 0);
            this.tlpSearch.Controls.Add(this.btnWatchSymbols, 2, 0);
            this.tlpSearch.Dock = DockStyle.Top;
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 1;
            this.tlpSearch.Size = new Size(300, 30);
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = DockStyle.Fill;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.NullText = "Search";
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = DockStyle.Fill;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // btnWatchSymbols
            // 
            this.btnWatchSymbols.Dock = DockStyle.Fill;
            this.btnWatchSymbols.Name = "btnWatchSymbols";
            this.btnWatchSymbols.Text = "Watch Symbols";
            this.btnWatchSymbols.Click += new EventHandler(this.btnWatchSymbols_Click);
            // 
            // trvPortfolios
            // 
            this.trvPortfolios.CheckBoxes = true;
            this.trvPortfolios.Dock = DockStyle.Fill;
            this.trvPortfolios.Name = "trvPortfolios";
            this.trvPortfolios.ShowNodeToolTips = true;
            this.trvPortfolios.NodeExpandedChanging += new RadTreeView.RadTreeViewCancelEventHandler(this.trvPortfolios_NodeExpandedChanging);
            this.trvPortfolios.NodeExpandedChanged += new RadTreeView.TreeViewEventHandler(this.trvPortfolios_NodeExpandedChanged);
            this.trvPortfolios.NodeCheckedChanging += new RadTreeView.RadTreeViewCancelEventHandler(this.trvPortfolios_NodeCheckedChanging);
            this.trvPortfolios.NodeCheckedChanged += new TreeNodeCheckedEventHandler(this.trvPortfolios_NodeCheckedChanged);
            // 
            // ctlPortfoliosTreePanel
            // 
            this.Controls.Add(this.trvPortfolios);
            this.Controls.Add(this.tlpSearch);
            this.Name = "ctlPortfoliosTreePanel";
            this.Size = new Size(300, 400);
            this.tlpSearch.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Unhooks the dialog's controls so their events no longer reference this panel, then
        /// disposes the database.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_grdInstruments != null)
                    _grdInstruments.CurrentRowChanged -= GrdInstruments_CurrentRowChanged;
                if (_cmbFeeds != null)
                    _cmbFeeds.SelectedValueChanged -= CmbFeeds_SelectedValueChanged;
                InstrumentPanelDB?.Dispose();
                InstrumentPanelDB = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Carries the panel whose checks changed, so a listener can read that panel's checked
        /// symbols.
        /// </summary>
        public class CheckedSymbolsUpdatedArgs
        {
            public CheckedSymbolsUpdatedArgs(ctlPortfoliosTreePanel sender)
            {
                Sender = sender;
            }

            public ctlPortfoliosTreePanel Sender { get; }
        }
    }
}
