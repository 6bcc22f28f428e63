/*
 * A tabbed panel that builds a portfolio symbol tree and several data-browsing child controls,
 * then sends panel-level symbol operations on to the portfolio trees. Init creates each child,
 * docks it in its page and starts most of their LoadStructure calls on thread-pool tasks. After
 * all of those tasks finish, Init hands the RIC symbols data to the tickets control. When a
 * ctlPanel is passed in, the downloaded-data and custodial pages are removed and the children are
 * also handed to that ctlPanel by tab index. Check changes from every tree go through
 * SymbolsTree_CheckedSymbolsUpdated, which enforces single-tree selection when MaxCheckedSymbols
 * is 1.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using CustomUi.Components;
using M4.Portfolio_Managers.Interfaces;
using M4.M4Components.Portfolio_Panel;
using M4.Portfolio_Managers;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class ctlPortfolioPanel : M4Component
    {
        #region Variables

        /// <summary>
        /// The setter copies this to the trees in _symbolTrees at the time of the set.
        /// </summary>
        private bool _allowCheckFolders;
        /// <summary>
        /// When this is 1, checking in one tree clears the checked nodes of the tree that raised
        /// the previous check change.
        /// </summary>
        private int? _maxCheckedSymbols;
        /// <summary>
        /// Tree that raised the most recent CheckedSymbolsUpdated, kept so the next change from a
        /// different tree can clear it.
        /// </summary>
        private ctlPortfoliosTreePanel _lastUpdated;
        /// <summary>
        /// Passed to each tree's LoadPortfolios call. Init seeds it from showLive, and
        /// SetShowDefaultPortfolios can change it later.
        /// </summary>
        private bool _canShowDefault;
        /// <summary>
        /// Portfolio trees that the properties and methods below fan out to. Init adds the live
        /// tree, and Dispose unsubscribes, disposes and clears them.
        /// </summary>
        private readonly List<ctlPortfoliosTreePanel> _symbolTrees = new List<ctlPortfoliosTreePanel>();
        private ctlCustodialData _liveTreeCustodialData;
        ctlRelationShipTrees liveRelationShipTrees;
        /// <summary>
        /// These four are stored by the constructor before Init runs, because Init passes them into
        /// the portfolio tree it builds.
        /// </summary>
        private bool _import;
        private RadGridView _grdInstruments;
        private IPortfolioManager _manager;
        private RadDropDownList _cmbFeeds;

        private System.ComponentModel.IContainer components;
        private RadPageView pgView;
        private RadPageViewPage pgPortfolios;
        private RadPageViewPage pgCustodialData;
        private RadPageViewPage pgDownloadedData;
        private RadPageViewPage pgSymbols;
        private RadPageViewPage pgRelationShipTrees;
        private RadPageViewPage pgTickets;
        private RadPageViewPage pgDownloadedDataFundIQ;
        private RadPageViewItemPage radPageViewItemPage1;
        private RadPageViewPage radPageViewPage1;
        #endregion


        #region Delegates
        /// <summary>
        /// Raised after every check change in any tree, once any clearing of the previous tree has
        /// been scheduled.
        /// </summary>
        public event System.Action CheckedSymbolsUpdated; 
        #endregion

        #region Properties
        public bool AllowCheckFolders
        {
            get { return _allowCheckFolders; }
            set
            {
                _allowCheckFolders = value;
                foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
                {
                    tree.AllowCheckFolders = value;
                }
            }
        }

        public int? MaxCheckedSymbols
        {
            get { return _maxCheckedSymbols; }
            set
            {
                _maxCheckedSymbols = value;
                foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
                {
                    tree.MaxCheckedSymbols = value;
                }
            }
        }

        /// <summary>
        /// The getter reads only the first tree and returns an empty string when there are no
        /// trees, while the setter writes to every tree.
        /// </summary>
        public string DataProviderName
        {
            get
            {
                string result = string.Empty;
                if (_symbolTrees.Count > 0)
                    result = _symbolTrees[0].DataProviderName;
                return result;
            }
            set
            {
                var itemValue = value;
                for (int i = 0; i < _symbolTrees.Count; i++)
                {
                    _symbolTrees[i].DataProviderName = itemValue;
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless constructor: no trees are built here, so the fan-out members act on an
        /// empty list.
        /// </summary>
        public ctlPortfolioPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields are assigned before Init because Init reads them when it constructs the
        /// portfolio tree.
        /// </summary>
        public ctlPortfolioPanel(bool showLive, bool showLocal, bool showDownloaded, bool showLocalComposites,
            List<TimePeriod> allowedTimeFrames, System.Action<ctlPortfoliosTreePanel> btnWatchSymbolsClick = null,
            System.Action<ctlRelationShipTrees> btnRelatonShipSymbolsClick = null,
            bool import = false, RadGridView grdInstruments = null,IPortfolioManager manager = null,RadDropDownList cmbFeeds = null, string FeedKey = "",ctlPanel ctlPanel = null)
        {
            _cmbFeeds = cmbFeeds;
            _import = import;
            _grdInstruments = grdInstruments;
            _manager = manager;
            InitializeComponent();

            Init(showLive, showLocal, showDownloaded, showLocalComposites, allowedTimeFrames, btnWatchSymbolsClick,
             btnRelatonShipSymbolsClick,FeedKey, ctlPanel);

           
        }

        /// <summary>
        /// This is async void, so a caller, including the constructor, regains control at the first
        /// await and cannot wait for the loads or observe their errors.
        /// </summary>
        public async void Init(bool showLive, bool showLocal, bool showDownloaded, bool showLocalComposites,
            List<TimePeriod> allowedTimeFrames, System.Action<ctlPortfoliosTreePanel> btnWatchSymbolsClick = null,
            System.Action<ctlRelationShipTrees> btnRelatonShipSymbolsClick = null,string FeedKey = "", ctlPanel ctlPanel = null)
        {
            List<Task> tasks = new List<Task>();
            // showLive only seeds the default-portfolio flag; the portfolio tree is built whatever
            // its value.
            _canShowDefault = showLive;

            // Symbols
            ctlPortfoliosTreePanel liveTree = new ctlPortfoliosTreePanel(SymbolsTreePanelMode.Portfolio,
             allowedTimeFrames, btnWatchSymbolsClick, _import, this._grdInstruments, this._manager, this._cmbFeeds);
            liveTree.CheckedSymbolsUpdated += SymbolsTree_CheckedSymbolsUpdated;
            _symbolTrees.Add(liveTree);
            pgPortfolios.Controls.Add(liveTree);
            liveTree.Dock = DockStyle.Fill;

            // Without a ctlPanel, the downloaded tree is built and its portfolios are loaded on
            // the calling thread; with one, the page is taken out of the page view instead.
            if (ctlPanel == null)
            {
                ctlSymbolsTreePanel localTreeDownloaded = new ctlSymbolsTreePanel(SymbolsTreePanelMode.Downloaded,
                   new List<TimePeriod> { TimePeriod.Daily }, null, true);
                localTreeDownloaded.LoadPortfolios(false, false,true);
                pgDownloadedData.Controls.Add(localTreeDownloaded);
                localTreeDownloaded.Dock = DockStyle.Fill;
            }
            else
            {
                this.pgView.Controls.Remove(this.pgDownloadedData);
            }

            if (ctlPanel == null)
            {
                // Custodial data
                _liveTreeCustodialData = new ctlCustodialData();
                _liveTreeCustodialData.DeletePage += LiveTreeCustodialData_DeletePage;
                pgCustodialData.Controls.Add(_liveTreeCustodialData);
                _liveTreeCustodialData.Dock = DockStyle.Fill;
                // LoadStructure runs on a thread-pool thread after the control is already in its
                // page.
                tasks.Add(Task.Run(() => _liveTreeCustodialData.LoadStructure()));
            }
            else
            {
                this.pgView.Controls.Remove(this.pgCustodialData);
            }

            // RIC symbols
            ctlRICSymbols liveTreeSymbolsData = new ctlRICSymbols(FeedKey);
            pgSymbols.Controls.Add(liveTreeSymbolsData);
            liveTreeSymbolsData.Dock = DockStyle.Fill;
            // Its load is awaited with the others, and its SymbolsData is then handed to the
            // tickets control.
            tasks.Add(Task.Run(() =>
                 liveTreeSymbolsData.LoadStructure()));

            // Relationship trees
            liveRelationShipTrees = new ctlRelationShipTrees(btnRelatonShipSymbolsClick, FeedKey);
            pgRelationShipTrees.Controls.Add(liveRelationShipTrees);
            liveRelationShipTrees.Dock = DockStyle.Fill;

            // Tickets
            ctlTickets liveTickets = new ctlTickets();
            pgTickets.Controls.Add(liveTickets);
            liveTickets.Dock = DockStyle.Fill;
            tasks.Add(Task.Run(() =>
                liveTickets.LoadStructure()));

            //datafundIQ
            var downloadDataFunIQ = new M4Components.Portfolio_Panel.Helpers.ctlDownloadedDataFundIQ();
            pgDownloadedDataFundIQ.Controls.Add(downloadDataFunIQ);
            downloadDataFunIQ.Dock = DockStyle.Fill;
            tasks.Add(Task.Run(() =>
                           downloadDataFunIQ.LoadStructure()));

            //data StockIQ
            var stockIQDownloadedData = new M4Components.Portfolio_Panel.Helpers.ctlStockIQDownloadedData();
            // This control is not added to any page of this panel, so it appears only when a
            // ctlPanel receives it below.
            stockIQDownloadedData.Dock = DockStyle.Fill;
            tasks.Add(Task.Run(() =>
                           stockIQDownloadedData.LoadStructure()));

            // Each child goes to ctlPanel.AddDataToTab with a fixed index from 5 to 10.
            if (ctlPanel != null) { 
                ctlPanel.AddDataToTab(liveTreeSymbolsData, 5);
                ctlPanel.AddDataToTab(liveTree, 6);
                ctlPanel.AddDataToTab(liveRelationShipTrees, 7);
                ctlPanel.AddDataToTab(liveTickets, 8);
                ctlPanel.AddDataToTab(downloadDataFunIQ, 9);
                ctlPanel.AddDataToTab(stockIQDownloadedData, 10);
            }

            // If any loader faults, the exception is caught and SymbolsData is still assigned. Tickets get
            // the symbol data only after every load, including the RIC symbols, has finished.
            try
            {
                await Task.WhenAll(tasks);
            }
            catch (System.Exception) { }
            liveTickets.SymbolsData = liveTreeSymbolsData.SymbolsData;
        }

        /// <summary>
        /// The feed key comes from DataProviderName, which is the first tree's value. AddData runs
        /// first on the calling thread, then LoadStructure runs on a thread-pool thread. Being
        /// async void, the method returns before that load finishes.
        /// </summary>
        public async void liveRelationShipTrees_AddData() {
            this.liveRelationShipTrees.DataFeedKey = this.DataProviderName;
            liveRelationShipTrees.AddData();
            await Task.Run(() => liveRelationShipTrees.LoadStructure());
        }

        /// <summary>
        /// Handles the custodial control's DeletePage event by dropping its page from the page
        /// view.
        /// </summary>
        private void LiveTreeCustodialData_DeletePage()
        {
            this.pgView.Pages.Remove(pgCustodialData);
        }
        #endregion

        #region Methods
        /// <summary>
        /// This only affects later LoadPortfolios calls; trees that are already loaded are not
        /// refreshed.
        /// </summary>
        public void SetShowDefaultPortfolios(bool value)
        {
            _canShowDefault = value;
        }

        /// <summary>
        /// Example with MaxCheckedSymbols = 1: a check in tree A stores A; a later check in tree B
        /// finds A differs from B, so A's checked nodes are cleared on a background thread and B is
        /// stored. A repeat check in B clears nothing. The local copy keeps the lambda bound to A
        /// even though the field is reassigned on the next statement.
        /// </summary>
        private void SymbolsTree_CheckedSymbolsUpdated(ctlPortfoliosTreePanel.CheckedSymbolsUpdatedArgs checkedSymbolsUpdatedArgs)
        {
            var lastUpdated = _lastUpdated;
            if (_lastUpdated != null && MaxCheckedSymbols != null && MaxCheckedSymbols == 1 && !_lastUpdated.Equals(checkedSymbolsUpdatedArgs.Sender))
                ThreadManager.Manager.StartNewBackgroundThread(() => lastUpdated.ClearCheckedExpandedNodes(true, false));
            _lastUpdated = checkedSymbolsUpdatedArgs.Sender;
            CheckedSymbolsUpdated?.Invoke();
        }

        /// <summary>
        /// Returning Point.Empty instead of the focused child's position stops the panel from
        /// scrolling to whichever control gets focus.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return Point.Empty;
        }

        public void LoadSymbols(List<StructuredSymbol> symbols)
        {
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                tree.LoadSymbols(symbols);
            }
        }

        /// <summary>
        /// This can be called off the UI thread. In that case it re-invokes itself on the control's
        /// thread, and any exception from Invoke is ignored before returning.
        /// </summary>
        public void ClearCheckedExpandedNodes(bool checkedNodes, bool expandedNodes)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new System.Action<bool, bool>(ClearCheckedExpandedNodes), checkedNodes, expandedNodes);
                }
                catch (System.Exception) { }
                return;
            }

            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                tree.ClearCheckedExpandedNodes(checkedNodes, expandedNodes);
            }
        }

        public void SetSymbolsToAdd(List<PortfolioAdvisorSymbol> symbols)
        {

            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                tree.SetSymbolsToAdd(symbols);
            }
        }

        /// <summary>
        /// Each tree also receives the current _canShowDefault value.
        /// </summary>
        public void LoadPortfolios(bool refresh, bool showLoadAnimation)
        {
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                tree.LoadPortfolios(refresh, showLoadAnimation, _canShowDefault);
            }
        }

        /// <summary>
        /// The result concatenates each tree's checked symbols in list order, with no merging of
        /// duplicates.
        /// </summary>
        public List<ManagerSymbol> GetCheckedSymbols()
        {
            List<ManagerSymbol> result = new List<ManagerSymbol>();
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                result.AddRange(tree.GetCheckedSymbols());
            }
            return result;
        }

        public List<StructuredSymbol> GetCheckedStructuredSymbolsSymbols()
        {
            List<StructuredSymbol> result = new List<StructuredSymbol>();
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                result.AddRange(tree.GetCheckedStructuredSymbolsSymbols());
            }
            return result;
        }

        /// <summary>
        /// Trees are searched in list order, and the first non-null hit is returned. The result is
        /// null when nothing matches or there are no trees.
        /// </summary>
        public StructuredSymbol FindSymbol(string symbol, bool includeStructure = false)
        {
           return _symbolTrees.Select(tree => tree.FindSymbol(symbol, includeStructure)).FirstOrDefault(symb => symb != null);
        }

        /// <summary>
        /// Matches from all trees are concatenated, so a symbol present in two trees appears twice.
        /// </summary>
        public List<StructuredSymbol> FindSymbols(string[] symbols)
        {
           return    _symbolTrees.SelectMany(x => x.FindSymbols(symbols)).ToList();
        }

        /// <summary>
        /// The trees are detached and disposed only when disposing and the components container
        /// exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                for (int i = 0; i < _symbolTrees.Count; i++)
                {
                    _symbolTrees[i].CheckedSymbolsUpdated -= SymbolsTree_CheckedSymbolsUpdated;
                    _symbolTrees[i].Dispose();
                }
                _symbolTrees.Clear();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
