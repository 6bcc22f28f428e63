/*
 * A Windows Forms back-office panel that shows custodial data, downloaded data and billing as
 * three tabs. The constructor that takes a host panel builds the tab layout and then runs Init.
 * Init creates the child controls, hands them to the host panel, loads the custodial and billing
 * structures in parallel on background tasks, and then passes the custodial data locations to
 * billing. Separately, the panel keeps a list of portfolio trees. Its settings and symbol queries
 * are fanned out over every tree in that list, and results are combined in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using CustomUi.Components;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Drawing;
using M4.Portfolio_Managers.Interfaces;

namespace M4
{
    public class ctlBackOfficePanel : M4Component
    {
        private bool _allowCheckFolders;
        /// <summary>
        /// Null leaves the single-selection handling in SymbolsTree_CheckedSymbolsUpdated switched
        /// off; a value of 1 clears the checks in a tree when another tree reports an update.
        /// </summary>
        private int? _maxCheckedSymbols;
        /// <summary>
        /// Every setter and query below loops over this list, and Dispose unsubscribes, disposes
        /// and clears it.
        /// </summary>
        private readonly List<ctlPortfoliosTreePanel> _symbolTrees = new List<ctlPortfoliosTreePanel>();
        /// <summary>
        /// Forwarded as the third argument of each tree's LoadPortfolios call.
        /// </summary>
        private bool _canShowDefault;
        private bool _import;
        private RadGridView _grdInstruments;
        private IPortfolioManager _manager;
        private RadDropDownList _cmbFeeds;

        /// <summary>
        /// The setter reaches only the trees already in the list when it runs; the getter returns
        /// the cached value.
        /// </summary>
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
        /// The getter returns the first tree's provider name, or an empty string when the list is
        /// empty. The setter writes the same name to every tree, so the trees normally agree.
        /// </summary>
        public string DataProviderName
        {
            get
            {
                var i = string.Empty;
                if (_symbolTrees.Count > 0)
                {
                    i = _symbolTrees[0].DataProviderName;
                }
                return i;
            }
            set
            {
                var name = value;
                for (var i = 0; i < _symbolTrees.Count; i++)
                {
                    _symbolTrees[i].DataProviderName = name;
                }
            }
        }

        /// <summary>
        /// Created in Init; its CustodialDataPathes are copied to the billing control once both
        /// loads finish.
        /// </summary>
        private M4.M4Components.Portfolio_Panel.ctlCustodialData _liveTreeCustodialData;
        private M4.M4Components.Portfolio_Panel.ctlRelationShipTrees liveRelationShipTrees;


        /// <summary>
        /// Tree that sent the latest checked-symbols update; it is compared with the next sender to
        /// decide whether to clear the earlier tree.
        /// </summary>
        ctlPortfoliosTreePanel _lastUpdated;

        /// <summary>
        /// Raised without arguments after each tree update, once any single-selection clearing has
        /// been started.
        /// </summary>
        public event Action CheckedSymbolsUpdated;


        public ctlBackOfficePanel(ctlPanel panel)
        {
            InitializeComponent();
            Init(panel);
        }

        /// <summary>
        /// Only stores the optional collaborators and builds the layout; Init is not called, so the
        /// three pages stay empty unless Init runs later.
        /// </summary>
        public ctlBackOfficePanel(bool showLive, bool showLocal, bool showDownloaded, bool showLocalComposites,
            List<TimePeriod> allowedTimeFrames,
            Action<ctlPortfoliosTreePanel> btnWatchSymbolsClick = null,
            Action<M4.M4Components.Portfolio_Panel.ctlRelationShipTrees> btnRelatonShipSymbolsClick = null,
            bool import=false,
            RadGridView grdInstruments=null,
            IPortfolioManager manager=null,
            RadDropDownList cmbFeeds=null
            )
        {
            _cmbFeeds = cmbFeeds;
            _import = import;
            _grdInstruments = grdInstruments;
            _manager = manager;
            InitializeComponent();
        }

        public async void Init(ctlPanel panel)
        {

            // Downloaded-data tree restricted to daily bars, loaded here on the calling thread
            // before it is docked into its page.
            var tree_Downloaded = new ctlSymbolsTreePanel(
                SymbolsTreePanelMode.Downloaded,
                new List<TimePeriod> { TimePeriod.Daily },
                null, true);
            tree_Downloaded.LoadPortfolios(false, false, true);
            pgDownloadedData.Controls.Add(tree_Downloaded);
            tree_Downloaded.Dock = DockStyle.Fill;

            _liveTreeCustodialData = new M4.M4Components.Portfolio_Panel.ctlCustodialData();
            _liveTreeCustodialData.DeletePage += LiveTreeCustodialData_DeletePage;
            pgCustodialData.Controls.Add(_liveTreeCustodialData);
            _liveTreeCustodialData.Dock = DockStyle.Fill;


            List<Task> tasks = new List<Task>();

            var t_billing = new M4.M4Components.Portfolio_Panel.ctlBilling();
            pgBilling.Controls.Add(t_billing);
            t_billing.Dock = DockStyle.Fill;

            // Both LoadStructure calls run on the thread pool at the same time, so neither one
            // holds up the UI thread.
            tasks.Add(Task.Run(() => _liveTreeCustodialData.LoadStructure()));
            tasks.Add(Task.Run(() => t_billing.LoadStructure()));

            // Runs before the loads finish, so the host panel receives the controls while their
            // structures are still loading.
            panel.AddDataToTab(_liveTreeCustodialData, 11);
            panel.AddDataToTab(tree_Downloaded, 12);
            panel.AddDataToTab(t_billing, 13);

            // Billing needs the custodial data locations, and those exist only after the custodial
            // LoadStructure finishes. Both loads must complete before they are handed over, so
            // this assignment has to stay after the wait. A faulted load is caught, so the
            // handover still runs.
            try
            {
                await Task.WhenAll(tasks);
            }
            catch (Exception) { }

            t_billing.CustodialDataPathes = _liveTreeCustodialData.CustodialDataPathes;
            // The performance-fee button is enabled only after billing has received the custodial
            // locations.
            t_billing.btnPerformanceFeeDialogEnabled(true);
        }

        /// <summary>
        /// Handles the custodial control's DeletePage event by removing the whole custodial tab
        /// from the page view.
        /// </summary>
        private void LiveTreeCustodialData_DeletePage()
        {
            pgView.Pages.Remove(pgCustodialData);
        }

        /// <summary>
        /// DataFeedKey comes from the first tree's provider name (empty when there are no trees).
        /// AddData runs on the caller's thread, then the structure loads in the background.
        /// </summary>
        public async void liveRelationShipTrees_AddData()
        {
            if (liveRelationShipTrees == null) return;
            liveRelationShipTrees.DataFeedKey = DataProviderName;
            liveRelationShipTrees.AddData();
            await Task.Run(() => liveRelationShipTrees.LoadStructure());
        }

        /// <summary>
        /// Takes effect only on the next LoadPortfolios call.
        /// </summary>
        public void SetShowDefaultPortfolios(bool value)
        {
            _canShowDefault = value;
        }

        /// <summary>
        /// Example with MaxCheckedSymbols set to 1: tree A reported earlier and tree B reports now,
        /// so A's checked nodes are cleared (expanded state kept), _lastUpdated becomes B and the
        /// event fires. If B reports again, nothing is cleared.
        /// </summary>
        private void SymbolsTree_CheckedSymbolsUpdated(ctlPortfoliosTreePanel.CheckedSymbolsUpdatedArgs checkedSymbolsUpdatedArgs)
        {
            if (_lastUpdated != null)
            {
                if (MaxCheckedSymbols != null)
                {
                    if (MaxCheckedSymbols == 1)
                    {
                        if (!_lastUpdated.Equals(checkedSymbolsUpdatedArgs.Sender))
                        {
                            // Captured in a local so the background lambda still targets the
                            // earlier tree after _lastUpdated is reassigned below.
                            var previous = _lastUpdated;
                            ThreadManager.Manager.StartNewBackgroundThread(() => previous.ClearCheckedExpandedNodes(true, false));
                        }
                    }
                }
            }
            _lastUpdated = checkedSymbolsUpdatedArgs.Sender;
            if (CheckedSymbolsUpdated != null) CheckedSymbolsUpdated();
        }

        /// <summary>
        /// Returning the origin means a focus change does not compute a scroll offset that brings
        /// the focused child into view.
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
        /// clears checked and expanded node from all trees
        /// </summary>
        public void ClearCheckedExpandedNodes(bool checkedNodes, bool expandedNodes)
        {
            // Calls from other threads, such as the background clear started in
            // SymbolsTree_CheckedSymbolsUpdated, are marshalled to the UI thread. If Invoke
            // throws, the call is dropped.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<bool, bool>(ClearCheckedExpandedNodes), checkedNodes, expandedNodes);
                }
                catch (Exception)
                {
                    //If the form is closing
                }
            }
            else
            {
                foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
                {
                    tree.ClearCheckedExpandedNodes(checkedNodes, expandedNodes);
                }
            }
        }

        public void SetSymbolsToAdd(List<PortfolioAdvisorSymbol> symbols)
        {
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                tree.SetSymbolsToAdd(symbols);
            }
        }

        public void LoadPortfolios(bool refresh, bool showLoadAnimation)
        {
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                tree.LoadPortfolios(refresh, showLoadAnimation, _canShowDefault);
            }
        }

        /// <summary>
        /// Concatenates the trees' results in list order; a symbol checked in two trees appears
        /// twice.
        /// </summary>
        public List<ManagerSymbol> GetCheckedSymbols()
        {
            var l = new List<ManagerSymbol>();
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                l.AddRange(tree.GetCheckedSymbols());
            }
            return l;
        }

        public List<StructuredSymbol> GetCheckedStructuredSymbolsSymbols()
        {
            var l = new List<StructuredSymbol>();
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                l.AddRange(tree.GetCheckedStructuredSymbolsSymbols());
            }
            return l;
        }

        public StructuredSymbol FindSymbol(string symbol, bool includeStructure = false)
        {
            // Select is lazy, so the search stops at the first tree that returns a match. The
            // result is null when no tree matches or the list is empty.
            return _symbolTrees.Select(tree => tree.FindSymbol(symbol, includeStructure)).FirstOrDefault(symb => symb != null);
        }

        public List<StructuredSymbol> FindSymbols(string[] symbols)
        {
            // Collects the matches from every tree, so duplicates across trees are kept.
            return _symbolTrees.SelectMany(x => x.FindSymbols(symbols)).ToList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // Each handler is removed before its tree is disposed, and the list is cleared
                // only inside this branch.
                for (int i = 0; i < _symbolTrees.Count; i++)
                {
                    _symbolTrees[i].CheckedSymbolsUpdated -= SymbolsTree_CheckedSymbolsUpdated;
                    _symbolTrees[i].Dispose();
                }
                _symbolTrees.Clear();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pgView = new Telerik.WinControls.UI.RadPageView();
            this.pgCustodialData = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgDownloadedData = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgBilling = new Telerik.WinControls.UI.RadPageViewPage();

            ((System.ComponentModel.ISupportInitialize)(this.pgView)).BeginInit();
            this.pgView.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgView
            // 
            this.pgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgView.Location = new System.Drawing.Point(0, 0);
            this.pgView.Name = "pgView";
            this.pgView.SelectedPage = this.pgCustodialData;
            this.pgView.Size = new System.Drawing.Size(380, 90);
            this.pgView.TabIndex = 0;
            this.pgView.Text = "radPageView1";


            ((RadPageViewStripElement)this.pgView.GetChildAt(0)).StripButtons = (StripViewButtons)(-1);
            ((RadPageViewStripElement)this.pgView.GetChildAt(0)).ItemFitMode = (StripViewItemFitMode)5;
            // 
            // pgCustodialData
            // 
            this.pgCustodialData.ItemSize = new System.Drawing.SizeF(89, 28);
            this.pgCustodialData.Location = new System.Drawing.Point(10, 37);
            this.pgCustodialData.Name = "pgCustodialData";
            this.pgCustodialData.Size = new System.Drawing.Size(359, 42);
            this.pgCustodialData.Text = "Custodial Data";
            // 
            // pgDownloadedData
            // 
            this.pgDownloadedData.ItemSize = new System.Drawing.SizeF(106, 28);
            this.pgDownloadedData.Location = new System.Drawing.Point(10, 37);
            this.pgDownloadedData.Name = "pgDownloadedData";
            this.pgDownloadedData.Size = new System.Drawing.Size(359, 42);
            this.pgDownloadedData.Text = "Downloaded Data";

            this.pgBilling.ItemSize = new System.Drawing.SizeF(47, 28);
            this.pgBilling.Location = new System.Drawing.Point(10, 37);
            this.pgBilling.Name = "pgBilling";
            this.pgBilling.Size = new System.Drawing.Size(359, 42);
            this.pgBilling.Text = "Billing";


            this.pgView.Controls.Add(this.pgCustodialData);
            this.pgView.Controls.Add(this.pgDownloadedData);
            this.pgView.Controls.Add(this.pgBilling);
            // 
            // ctlBackOfficePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pgView);
            this.MinimumSize = new System.Drawing.Size(380, 90);
            this.Name = "ctlBackOfficePanel";
            this.Size = new System.Drawing.Size(380, 90);
            ((System.ComponentModel.ISupportInitialize)(this.pgView)).EndInit();
            this.pgView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts the three pages; the custodial page starts selected and can be removed through
        /// DeletePage.
        /// </summary>
        private RadPageView pgView;
        private RadPageViewPage pgCustodialData;
        private RadPageViewPage pgDownloadedData;
        private RadPageViewPage pgBilling;
    }
}
