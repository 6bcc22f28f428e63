/*
 * Hosts a tabbed Telerik page view whose fifteen icon-only pages receive content by index through
 * AddDataToTab, and passes symbol and portfolio operations on to a list of portfolio tree panels.
 * Settings such as AllowCheckFolders, MaxCheckedSymbols and DataProviderName are pushed to every
 * tree in that list. Queries such as GetCheckedSymbols and FindSymbols merge the trees' answers in
 * list order. When a tree reports a check change, the panel enforces single selection across trees
 * if MaxCheckedSymbols is 1, then raises its own CheckedSymbolsUpdated. Clear requests made from
 * other threads are moved onto the UI thread before they reach the trees.
 */
using CommonObjects;
using M4.M4Components.Portfolio_Panel;
using M4.Portfolio_Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CutomUI;
using CustomUi.Components;

namespace M4
{
    public class ctlPanel : M4Component
    {
        private bool _allowCheckFolders;
        private int? _maxCheckedSymbols;
        private bool _import;
        private Telerik.WinControls.UI.RadGridView _grdInstruments;
        private IPortfolioManager _manager;
        private Telerik.WinControls.UI.RadDropDownList _cmbFeeds;
        private ctlCustodialData _liveTreeCustodialData;
        private ctlRelationShipTrees liveRelationShipTrees;
        /// <summary>
        /// Tree that raised the most recent check change; SymbolsTree_CheckedSymbolsUpdated
        /// compares each new sender against it to decide whether the previous tree's check marks
        /// must be cleared.
        /// </summary>
        private ctlPortfoliosTreePanel _lastUpdated;

        /// <summary>
        /// Gets or sets a value indicating whether the folders' children can be checked and checked/expanded nodes cleared.
        /// </summary>
        /// <value>
        /// <c>true</c> if allow check folders; otherwise, <c>false</c>.
        /// </value>
        public bool AllowCheckFolders
        {
            get => _allowCheckFolders;
            // Stores the value and pushes it to each tree currently in _symbolTrees, so all trees
            // share one folder-checking rule.
            set
            {
                _allowCheckFolders = value;
                foreach(var tree in _symbolTrees)
                    tree.AllowCheckFolders = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum number of <see cref="CommonObjects.ManagerSymbol"/>s that are allowed to be checked in the panel.
        /// </summary>
        /// <value>
        /// The maximum checked symbols.
        /// </value>
        public int? MaxCheckedSymbols
        {
            get => _maxCheckedSymbols;
            // A value of 1 also switches on the cross-tree single-selection rule in
            // SymbolsTree_CheckedSymbolsUpdated; null is passed through unchanged to each tree.
            set
            {
                _maxCheckedSymbols = value;
                foreach (var tree in _symbolTrees)
                    tree.MaxCheckedSymbols = value;
            }
        }

        public string DataProviderName
        {
            // Reads only the first tree and treats it as representative of all of them, because
            // the setter writes the same value to every tree; with no trees the result is an empty
            // string.
            get
            {
                var dataProviderName = string.Empty;
                if (_symbolTrees.Count > 0)
                    dataProviderName = _symbolTrees[0].DataProviderName;

                return dataProviderName;
            }

            set
            {
                var provider = value;
                for (var i = 0; i < _symbolTrees.Count; i++)
                    _symbolTrees[i].DataProviderName = provider;
            }
        }

        /// <summary>
        /// Carries no arguments, so subscribers re-query GetCheckedSymbols or
        /// GetCheckedStructuredSymbolsSymbols to learn the new selection.
        /// </summary>
        public event Action CheckedSymbolsUpdated;

        /// <summary>
        /// Trees that every fan-out method iterates; list order decides which tree wins in
        /// FindSymbol and DataProviderName and the order of merged results.
        /// </summary>
        private readonly List<ctlPortfoliosTreePanel> _symbolTrees = new List<ctlPortfoliosTreePanel>();

        public ctlPanel()
        {
            InitializeComponent();

            var bop = new ctlBackOfficePanel(this)
            {
                Dock = DockStyle.Fill,
            };

            // The designer gives every page a blank Text (" ") and an image, so these tooltips are
            // the only text labels shown for the tabs.
            pgXMLSymbolFiles.ToolTipText = "XML Symbol Files";
            pgLocalDataFiles.ToolTipText = "Local Data Files";
            pgDownloadedDataFiles.ToolTipText = "Downloaded Data Files";
            pgLocalCompositeDataFiles.ToolTipText = "Local Composite Data Files";
            pgSavedChartsFiles.ToolTipText = "Saved Charts Files";
            pgDatabaseSymbols.ToolTipText = "Database Symbols";
            pgPortfolios.ToolTipText = "Portfolios";
            pgRelationshipTrees.ToolTipText = "Relationship Trees";
            pgTradingTickets.ToolTipText = "Trading Tickets";
            pgFundIQDownloadedData.ToolTipText = "Fund IQ Downloaded Data";
            pgStockIQDownloadedDate.ToolTipText = "Stock IQ Downloaded Date";
            pgCustodialData.ToolTipText = "Custodial Data";
            pgBackOfficeDownloadedData.ToolTipText = "Back Office Downloaded Data";
            pgBilling.ToolTipText = "Billing";
            pgComplianceDocuments.ToolTipText = "Compliance Documents";

            // this is a big hack to make the page view contents display
            pgStockIQDownloadedDate.Width += 20;
        }

        /// <summary>
        /// Stores the optional collaborators and builds the designer controls, but does not run the
        /// tooltip setup that the parameterless constructor performs.
        /// </summary>
        public ctlPanel(bool showLive, bool showLocal, bool showDownloaded, bool showLocalComposites, 
                        List<TimePeriod> allowedTimeFrames, Action<ctlPortfoliosTreePanel> btnWatchSymbolsClick = null, 
                        Action<ctlRelationShipTrees> btnRelatonShipSymbolsClick = null, bool import = false, 
                        Telerik.WinControls.UI.RadGridView grdInstruments = null, IPortfolioManager manager = null, 
                        Telerik.WinControls.UI.RadDropDownList cmbFeeds = null)
        {
            _cmbFeeds = cmbFeeds;
            _import = import;
            _grdInstruments = grdInstruments;

            _manager = manager;

            InitializeComponent();
        }

        /// <summary>
        /// Maps tab 0 to 14 onto the pages in their declared order; for example, tab 6 adds the
        /// control to the Portfolios page and tab 11 to Custodial Data. Any other index matches no
        /// case and the control is not added anywhere.
        /// </summary>
        public void AddDataToTab(M4Component control, int tab)
        {
            switch (tab) {
                case 0:
                    pgXMLSymbolFiles.Controls.Add(control); break;
                case 1:
                    pgLocalDataFiles.Controls.Add(control); break;
                case 2:
                    pgDownloadedDataFiles.Controls.Add(control); break;
                case 3:
                    pgLocalCompositeDataFiles.Controls.Add(control); break;
                case 4:
                    pgSavedChartsFiles.Controls.Add(control); break;
                case 5:
                    pgDatabaseSymbols.Controls.Add(control); break;
                case 6:
                    pgPortfolios.Controls.Add(control); break;
                case 7:
                    pgRelationshipTrees.Controls.Add(control); break;
                case 8:
                    pgTradingTickets.Controls.Add(control); break;
                case 9:
                    pgFundIQDownloadedData.Controls.Add(control); break;
                case 10:
                    pgStockIQDownloadedDate.Controls.Add(control); break;
                case 11:
                    pgCustodialData.Controls.Add(control); break;
                case 12:
                    pgBackOfficeDownloadedData.Controls.Add(control); break;
                case 13:
                    pgBilling.Controls.Add(control); break;
                case 14:
                    pgComplianceDocuments.Controls.Add(control); break;
            }
        }

        /// <summary>
        /// Same index-to-page mapping as the M4Component overload, accepting any UserControl;
        /// out-of-range indexes are likewise ignored.
        /// </summary>
        public void AddDataToTab(UserControl control, int tab)
        {
            switch (tab)
            {
                case 0:
                    pgXMLSymbolFiles.Controls.Add(control); break;
                case 1:
                    pgLocalDataFiles.Controls.Add(control); break;
                case 2:
                    pgDownloadedDataFiles.Controls.Add(control); break;
                case 3:
                    pgLocalCompositeDataFiles.Controls.Add(control); break;
                case 4:
                    pgSavedChartsFiles.Controls.Add(control); break;
                case 5:
                    pgDatabaseSymbols.Controls.Add(control); break;
                case 6:
                    pgPortfolios.Controls.Add(control); break;
                case 7:
                    pgRelationshipTrees.Controls.Add(control); break;
                case 8:
                    pgTradingTickets.Controls.Add(control); break;
                case 9:
                    pgFundIQDownloadedData.Controls.Add(control); break;
                case 10:
                    pgStockIQDownloadedDate.Controls.Add(control); break;
                case 11:
                    pgCustodialData.Controls.Add(control); break;
                case 12:
                    pgBackOfficeDownloadedData.Controls.Add(control); break;
                case 13:
                    pgBilling.Controls.Add(control); break;
                case 14:
                    pgComplianceDocuments.Controls.Add(control); break;
            }
        }

        /// <summary>
        /// Being async void, callers cannot await the structure load; the method returns to them as
        /// soon as the background work starts. The feed key and AddData run on the calling thread,
        /// and only LoadStructure moves to the thread pool.
        /// </summary>
        public async void liveRelationShipTrees_AddData()
        {
            if (liveRelationShipTrees == null) return;
            // Takes the first tree's provider name, or an empty string when no trees exist.
            liveRelationShipTrees.DataFeedKey = DataProviderName;
            liveRelationShipTrees.AddData();

            await Task.Run(() =>
            {
                liveRelationShipTrees.LoadStructure();
            });
        }

        /// <summary>
        /// Kept here and passed to every tree on each LoadPortfolios call; it stays false until
        /// SetShowDefaultPortfolios changes it.
        /// </summary>
        private bool _canShowDefault = false;
        public void SetShowDefaultPortfolios(bool value) => _canShowDefault = value;

        private void SymbolsTree_CheckedSymbolsUpdated(ctlPortfoliosTreePanel.CheckedSymbolsUpdatedArgs checkedSymbolsUpdatedArgs)
        {
            // The previous tree is copied to a local before _lastUpdated is overwritten below, so
            // the background lambda clears the old tree and not the new sender. Example: with
            // MaxCheckedSymbols 1, checking in tree A then tree B clears A's marks, and
            // _lastUpdated becomes B.
            var lastUpdated = _lastUpdated;
            if (_lastUpdated != null && MaxCheckedSymbols == 1)

                //Only one portfolio can be checked, if the last updated tree is not this one clear the check mark icon.
                if (!_lastUpdated.Equals(checkedSymbolsUpdatedArgs.Sender))
                    ThreadManager.Manager.StartNewBackgroundThread(() =>
                    {
                        //Clears the check mark not the symbols.
                        lastUpdated.ClearCheckedExpandedNodes(true, false);
                    });

            // Recorded even when no clearing happened, so the next change from a different tree is
            // compared against this sender.
            _lastUpdated = checkedSymbolsUpdatedArgs.Sender;

            CheckedSymbolsUpdated?.Invoke();
        }

        /// <summary>
        /// Returning Point.Empty replaces the offset WinForms would compute to bring a newly
        /// focused child into view.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl) => Point.Empty;

        public void LoadSymbols(List<StructuredSymbol> symbols)
        {
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
                tree.LoadSymbols(symbols);
        }

        public void ClearCheckedExpandedNodes(bool checkedNodes, bool expandedNodes)
        {
            // When called from a non-UI thread, the call re-enters itself through Invoke on the UI
            // thread; any exception from that marshalled call is discarded, and the early return
            // keeps the loop from also running on the calling thread.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<bool, bool>(ClearCheckedExpandedNodes), checkedNodes, expandedNodes);
                }
                catch (Exception e) { }
                return;
            }

            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
                tree.ClearCheckedExpandedNodes(checkedNodes, expandedNodes);
        }

        public void SetSymbolsToAdd(List<PortfolioAdvisorSymbol> symbols)
        {
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
                tree.SetSymbolsToAdd(symbols);
        }

        public void LoadPortfolios(bool refresh, bool showLoadAnimation)
        {
            foreach (ctlPortfoliosTreePanel tree in _symbolTrees)
            {
                tree.LoadPortfolios(refresh, showLoadAnimation, _canShowDefault);
            }
        }

        /// <summary>
        /// Concatenates each tree's checked symbols in list order; a symbol checked in two trees
        /// appears twice, and with no trees the list is empty.
        /// </summary>
        public List<ManagerSymbol> GetCheckedSymbols()
        {
            var symbols = new List<ManagerSymbol>();
            foreach (var portfoliosTreePanel in _symbolTrees)
                symbols.AddRange(portfoliosTreePanel.GetCheckedSymbols());
            return symbols;
        }

        public List<StructuredSymbol> GetCheckedStructuredSymbolsSymbols()
        {
            var symbols = new List<StructuredSymbol>();
            foreach (var portfoliosTreePanel in _symbolTrees)
                symbols.AddRange(portfoliosTreePanel.GetCheckedStructuredSymbolsSymbols());
            return symbols;
        }

        public StructuredSymbol FindSymbol(string symbol, bool includeStructure = false)
        {
            // Select is lazy, so trees are searched in order and the search stops at the first
            // non-null match; the result is null when no tree finds the symbol.
            return _symbolTrees.Select(tree => tree.FindSymbol(symbol, includeStructure))
                               .FirstOrDefault(symb => symb != null);
        }

        public List<StructuredSymbol> FindSymbols(string[] symbols)
        {
            // Results from all trees are concatenated without removing duplicates.
            return _symbolTrees.SelectMany(x => x.FindSymbols(symbols)).ToList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                // Each handler is detached before its tree is disposed, so a tree cannot call back
                // into this panel during or after disposal; clearing the list afterwards leaves
                // later fan-out calls with no trees.
                for (var i = 0; i < _symbolTrees.Count; i++)
                {
                    _symbolTrees[i].CheckedSymbolsUpdated -= SymbolsTree_CheckedSymbolsUpdated;
                    _symbolTrees[i].Dispose();
                }
                _symbolTrees.Clear();
            }
            base.Dispose(disposing);
        }

        #region GENERATED CODE

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pgView = new Telerik.WinControls.UI.RadPageView();
            this.pgXMLSymbolFiles = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgLocalDataFiles = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgDownloadedDataFiles = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgLocalCompositeDataFiles = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgSavedChartsFiles = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgDatabaseSymbols = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgPortfolios = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgRelationshipTrees = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgTradingTickets = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgFundIQDownloadedData = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgStockIQDownloadedDate = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgCustodialData = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgBackOfficeDownloadedData = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgBilling = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgComplianceDocuments = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPageViewItemPage1 = new Telerik.WinControls.UI.RadPageViewItemPage();
            this.radPageViewItemPage2 = new Telerik.WinControls.UI.RadPageViewItemPage();
            this.radPageViewItemPage3 = new Telerik.WinControls.UI.RadPageViewItemPage();
            ((System.ComponentModel.ISupportInitialize)(this.pgView)).BeginInit();
            this.pgView.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgView
            // 
            this.pgView.Controls.Add(this.pgXMLSymbolFiles);
            this.pgView.Controls.Add(this.pgLocalDataFiles);
            this.pgView.Controls.Add(this.pgDownloadedDataFiles);
            this.pgView.Controls.Add(this.pgLocalCompositeDataFiles);
            this.pgView.Controls.Add(this.pgSavedChartsFiles);
            this.pgView.Controls.Add(this.radPageViewItemPage1);
            this.pgView.Controls.Add(this.pgDatabaseSymbols);
            this.pgView.Controls.Add(this.pgPortfolios);
            this.pgView.Controls.Add(this.pgRelationshipTrees);
            this.pgView.Controls.Add(this.pgTradingTickets);
            this.pgView.Controls.Add(this.pgFundIQDownloadedData);
            this.pgView.Controls.Add(this.pgStockIQDownloadedDate);
            this.pgView.Controls.Add(this.radPageViewItemPage2);
            this.pgView.Controls.Add(this.pgCustodialData);
            this.pgView.Controls.Add(this.pgBackOfficeDownloadedData);
            this.pgView.Controls.Add(this.pgBilling);
            this.pgView.Controls.Add(this.pgComplianceDocuments);
            this.pgView.Controls.Add(this.radPageViewItemPage3);
            this.pgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgView.Location = new System.Drawing.Point(0, 0);
            this.pgView.Name = "pgView";
            this.pgView.SelectedPage = this.pgXMLSymbolFiles;
            this.pgView.Size = new System.Drawing.Size(380, 90);
            this.pgView.TabIndex = 0;
            this.pgView.Text = "radPageView1";
            this.pgView.ViewMode = Telerik.WinControls.UI.PageViewMode.Backstage;
            ((Telerik.WinControls.UI.StripViewItemContainer)( ((Telerik.WinControls.RadControl)this.pgView).GetChildAt( 0 ).GetChildAt( 0 ) )).MinSize = new System.Drawing.Size(30, 0);
            // 
            // pgXMLSymbolFiles
            // 
            this.pgXMLSymbolFiles.Image = global::M4.Properties.Resources._1_XML_Symbol_Files;
            this.pgXMLSymbolFiles.ItemSize = new System.Drawing.SizeF(34F, 45F);
            this.pgXMLSymbolFiles.Location = new System.Drawing.Point(64, 4);
            this.pgXMLSymbolFiles.Name = "pgXMLSymbolFiles";
            this.pgXMLSymbolFiles.Size = new System.Drawing.Size(312, 82);
            this.pgXMLSymbolFiles.Text = " ";
            // 
            // pgLocalDataFiles
            // 
            this.pgLocalDataFiles.Image = global::M4.Properties.Resources._2_Local_Data;
            this.pgLocalDataFiles.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgLocalDataFiles.Location = new System.Drawing.Point(0, 0);
            this.pgLocalDataFiles.Name = "pgLocalDataFiles";
            this.pgLocalDataFiles.Size = new System.Drawing.Size(200, 100);
            this.pgLocalDataFiles.Text = " ";
            // 
            // pgDownloadedDataFiles
            // 
            this.pgDownloadedDataFiles.Image = global::M4.Properties.Resources._3_Downloaded_Data;
            this.pgDownloadedDataFiles.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgDownloadedDataFiles.Location = new System.Drawing.Point(0, 0);
            this.pgDownloadedDataFiles.Name = "pgDownloadedDataFiles";
            this.pgDownloadedDataFiles.Size = new System.Drawing.Size(200, 100);
            this.pgDownloadedDataFiles.Text = " ";
            // 
            // pgLocalCompositeDataFiles
            // 
            this.pgLocalCompositeDataFiles.Image = global::M4.Properties.Resources._4_Local_Composite_Data;
            this.pgLocalCompositeDataFiles.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgLocalCompositeDataFiles.Location = new System.Drawing.Point(0, 0);
            this.pgLocalCompositeDataFiles.Name = "pgLocalCompositeDataFiles";
            this.pgLocalCompositeDataFiles.Size = new System.Drawing.Size(200, 100);
            this.pgLocalCompositeDataFiles.Text = " ";
            // 
            // pgSavedChartsFiles
            // 
            this.pgSavedChartsFiles.Image = global::M4.Properties.Resources._5_Saved_Charts;
            this.pgSavedChartsFiles.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgSavedChartsFiles.Location = new System.Drawing.Point(10, 233);
            this.pgSavedChartsFiles.Name = "pgSavedChartsFiles";
            this.pgSavedChartsFiles.Size = new System.Drawing.Size(359, 0);
            this.pgSavedChartsFiles.Text = " ";
            // 
            // pgDatabaseSymbols
            // 
            this.pgDatabaseSymbols.Image = global::M4.Properties.Resources._6_Database_Symbols;
            this.pgDatabaseSymbols.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgDatabaseSymbols.Location = new System.Drawing.Point(0, 0);
            this.pgDatabaseSymbols.Name = "pgDatabaseSymbols";
            this.pgDatabaseSymbols.Size = new System.Drawing.Size(200, 100);
            this.pgDatabaseSymbols.Text = " ";
            // 
            // pgPortfolios
            // 
            this.pgPortfolios.Image = global::M4.Properties.Resources._7_Portfolios;
            this.pgPortfolios.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgPortfolios.Location = new System.Drawing.Point(0, 0);
            this.pgPortfolios.Name = "pgPortfolios";
            this.pgPortfolios.Size = new System.Drawing.Size(200, 100);
            this.pgPortfolios.Text = " ";
            // 
            // pgRelationshipTrees
            // 
            this.pgRelationshipTrees.Image = global::M4.Properties.Resources._8_Relationship_Trees;
            this.pgRelationshipTrees.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgRelationshipTrees.Location = new System.Drawing.Point(0, 0);
            this.pgRelationshipTrees.Name = "pgRelationshipTrees";
            this.pgRelationshipTrees.Size = new System.Drawing.Size(200, 100);
            this.pgRelationshipTrees.Text = " ";
            // 
            // pgTradingTickets
            // 
            this.pgTradingTickets.Image = global::M4.Properties.Resources._9_Trading_Tickets;
            this.pgTradingTickets.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgTradingTickets.Location = new System.Drawing.Point(10, 233);
            this.pgTradingTickets.Name = "pgTradingTickets";
            this.pgTradingTickets.Size = new System.Drawing.Size(359, 0);
            this.pgTradingTickets.Text = " ";
            // 
            // pgFundIQDownloadedData
            // 
            this.pgFundIQDownloadedData.Image = global::M4.Properties.Resources._10_FundIQDownload;
            this.pgFundIQDownloadedData.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgFundIQDownloadedData.Location = new System.Drawing.Point(0, 0);
            this.pgFundIQDownloadedData.Name = "pgFundIQDownloadedData";
            this.pgFundIQDownloadedData.Size = new System.Drawing.Size(200, 100);
            this.pgFundIQDownloadedData.Text = " ";
            // 
            // pgStockIQDownloadedDate
            // 
            this.pgStockIQDownloadedDate.Image = global::M4.Properties.Resources._11_StockIQDownload;
            this.pgStockIQDownloadedDate.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgStockIQDownloadedDate.Location = new System.Drawing.Point(0, 0);
            this.pgStockIQDownloadedDate.Name = "pgStockIQDownloadedDate";
            this.pgStockIQDownloadedDate.Size = new System.Drawing.Size(200, 100);
            this.pgStockIQDownloadedDate.Text = " ";
            // 
            // pgCustodialData
            // 
            this.pgCustodialData.Image = global::M4.Properties.Resources._12_CustodialData;
            this.pgCustodialData.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgCustodialData.Location = new System.Drawing.Point(10, 233);
            this.pgCustodialData.Name = "pgCustodialData";
            this.pgCustodialData.Size = new System.Drawing.Size(359, 0);
            this.pgCustodialData.Text = " ";
            // 
            // pgBackOfficeDownloadedData
            // 
            this.pgBackOfficeDownloadedData.Image = global::M4.Properties.Resources._13_BODownloadData;
            this.pgBackOfficeDownloadedData.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgBackOfficeDownloadedData.Location = new System.Drawing.Point(0, 0);
            this.pgBackOfficeDownloadedData.Name = "pgBackOfficeDownloadedData";
            this.pgBackOfficeDownloadedData.Size = new System.Drawing.Size(200, 100);
            this.pgBackOfficeDownloadedData.Text = " ";
            // 
            // pgBilling
            // 
            this.pgBilling.Image = global::M4.Properties.Resources._14_Billing;
            this.pgBilling.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgBilling.Location = new System.Drawing.Point(10, 233);
            this.pgBilling.Name = "pgBilling";
            this.pgBilling.Size = new System.Drawing.Size(359, 0);
            this.pgBilling.Text = " ";
            // 
            // pgComplianceDocuments
            // 
            this.pgComplianceDocuments.Image = global::M4.Properties.Resources._15_Compliance;
            this.pgComplianceDocuments.ItemSize = new System.Drawing.SizeF(167F, 45F);
            this.pgComplianceDocuments.Location = new System.Drawing.Point(0, 0);
            this.pgComplianceDocuments.Name = "pgComplianceDocuments";
            this.pgComplianceDocuments.Size = new System.Drawing.Size(200, 100);
            this.pgComplianceDocuments.Text = " ";
            // 
            // radPageViewItemPage1
            // 
            this.radPageViewItemPage1.ItemSize = new System.Drawing.SizeF(34F, 40F);
            this.radPageViewItemPage1.ItemType = default(Telerik.WinControls.UI.PageViewItemType);
            this.radPageViewItemPage1.Location = new System.Drawing.Point(0, 0);
            this.radPageViewItemPage1.Name = "radPageViewItemPage1";
            this.radPageViewItemPage1.Size = new System.Drawing.Size(200, 100);
            this.radPageViewItemPage1.Text = " ";
            // 
            // radPageViewItemPage2
            // 
            this.radPageViewItemPage2.ItemSize = new System.Drawing.SizeF(34F, 40F);
            this.radPageViewItemPage2.ItemType = default(Telerik.WinControls.UI.PageViewItemType);
            this.radPageViewItemPage2.Location = new System.Drawing.Point(0, 0);
            this.radPageViewItemPage2.Name = "radPageViewItemPage2";
            this.radPageViewItemPage2.Size = new System.Drawing.Size(200, 100);
            this.radPageViewItemPage2.Text = " ";
            // 
            // radPageViewItemPage3
            // 
            this.radPageViewItemPage3.ItemSize = new System.Drawing.SizeF(34F, 40F);
            this.radPageViewItemPage3.ItemType = default(Telerik.WinControls.UI.PageViewItemType);
            this.radPageViewItemPage3.Location = new System.Drawing.Point(0, 0);
            this.radPageViewItemPage3.Name = "radPageViewItemPage3";
            this.radPageViewItemPage3.Size = new System.Drawing.Size(200, 100);
            this.radPageViewItemPage3.Text = " ";
            // 
            // ctlPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pgView);
            this.MinimumSize = new System.Drawing.Size(380, 90);
            this.Name = "ctlPanel";
            this.Size = new System.Drawing.Size(380, 90);
            ((System.ComponentModel.ISupportInitialize)(this.pgView)).EndInit();
            this.pgView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Hosts the fifteen content pages in Backstage mode; its children's order sets the tab
        /// order that AddDataToTab's indexes follow.
        /// </summary>
        private Telerik.WinControls.UI.RadPageView pgView;
        private Telerik.WinControls.UI.RadPageViewPage pgXMLSymbolFiles;
        private Telerik.WinControls.UI.RadPageViewPage pgLocalDataFiles;
        private Telerik.WinControls.UI.RadPageViewPage pgDownloadedDataFiles;
        private Telerik.WinControls.UI.RadPageViewPage pgLocalCompositeDataFiles;
        private Telerik.WinControls.UI.RadPageViewPage pgSavedChartsFiles;
        private Telerik.WinControls.UI.RadPageViewPage pgDatabaseSymbols;
        private Telerik.WinControls.UI.RadPageViewPage pgPortfolios;
        private Telerik.WinControls.UI.RadPageViewPage pgRelationshipTrees;
        private Telerik.WinControls.UI.RadPageViewPage pgTradingTickets;
        private Telerik.WinControls.UI.RadPageViewPage pgFundIQDownloadedData;
        private Telerik.WinControls.UI.RadPageViewPage pgStockIQDownloadedDate;
        private Telerik.WinControls.UI.RadPageViewPage pgCustodialData;
        private Telerik.WinControls.UI.RadPageViewPage pgBackOfficeDownloadedData;
        private Telerik.WinControls.UI.RadPageViewPage pgBilling;
        private Telerik.WinControls.UI.RadPageViewPage pgComplianceDocuments;
        /// <summary>
        /// These three item pages sit between the page groups, after Saved Charts, after Stock IQ
        /// and after Compliance. They have no tooltip and are not reachable through AddDataToTab.
        /// </summary>
        private Telerik.WinControls.UI.RadPageViewItemPage radPageViewItemPage1;
        private Telerik.WinControls.UI.RadPageViewItemPage radPageViewItemPage2;
        private Telerik.WinControls.UI.RadPageViewItemPage radPageViewItemPage3;
    }
}
