/*
 * Hosts a WinForms panel that loads a hierarchy of Canadian funds, fund groups and model
 * portfolios from the FormulasService web service into a checkable tree. It also lets the user
 * filter that tree by text and pick values in cascading checked drop-downs. LoadStructure makes
 * one web call, deserializes the XML reply into DataForFunds, fills the top-level drop-downs and
 * builds the tree from it. When a "group" drop-down loses focus, the service is queried for its
 * child drop-down's items, passing the group's checked texts as a quoted SQL list. Tree nodes are
 * told apart only by their Tag string, "custom" for folders and "symbol" for leaves, and both
 * search routines and the node collectors rely on that. Tree event handlers keep the expanded and
 * checked lists in step with the UI, and work from other threads is marshalled back with Invoke
 * before any control is touched.
 */
using M4.Forms.Data_input_forms;
using M4.FormulasService;
using M4.M4Components.Symbols_Panel.Helpers;
using static M4.M4Components.Symbols_Panel.Helpers.UploadMissingPricesDialog;
using M4.Trading.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// The drop-down handlers and LoadStructure each open a short-lived Service per call, while the
    /// long-timeout _service field is kept for the whole life of the control and used by AddPrices.
    /// </summary>
    public class ctlStockIQDownloadedData : UserControl
    {
        /// <summary>
        /// Passed to ExNodeMetaData.BuildExpandHierarchy in SearchForSymbols, so every node
        /// expanded by that search is tied to this value.
        /// </summary>
        public string Id { get; private set; }
        /// <summary>
        /// Read live from the search box, so SearchForSymbols always sees the current text rather
        /// than a snapshot.
        /// </summary>
        public string SearchText { get { return txtSearch.Text; } }
        /// <summary>
        /// Used in AddPrices so that dates in the SQL value list have a fixed year-month-day shape,
        /// whatever the thread culture is.
        /// </summary>
        private const string SHORT_DATE_FORMAT = "yyyy-MM-dd";
        
        /// <summary>
        /// Kept in step by trvPortfolios_NodeExpandedChanged: a node is added when it expands and
        /// removed when it collapses, with a Contains check so it is never listed twice.
        /// </summary>
        private readonly List<RadTreeNode> _expandedNodes;
        /// <summary>
        /// Kept in step by trvPortfolios_NodeCheckedChanged; only ExxNode instances are ever added
        /// or removed.
        /// </summary>
        private readonly List<RadTreeNode> _checkedNodes;
        /// <summary>
        /// numFontSize_ValueChanged walks this list to reapply DirectoryFont, so only nodes placed
        /// here follow font-size changes; LoadStructure empties it on every rebuild.
        /// </summary>
        private readonly List<ExxNode> directoryNodes;
        /// <summary>
        /// Acts as LoadStructure's "already loaded" marker: once it is non-null, later calls to
        /// LoadStructure return at once. It is assigned only when the service returns null data.
        /// </summary>
        private BenchmarksAndTypes _symbolsData;
        private Font _directoryFont;
        /// <summary>
        /// Font used for folder nodes; the setter ignores null, so the stored font is never cleared
        /// once set.
        /// </summary>
        public Font DirectoryFont
        {
            get
            {
                return _directoryFont;
            }
            set
            {
                if (value != null)
                {
                    _directoryFont = value;
                    // Subscribers hear about every non-null assignment, including the bold default
                    // set by the constructor, although nothing can have subscribed that early.
                    if(DirectoryFontChanged != null)
                        DirectoryFontChanged(value);
                }
            }
        }

        /// <summary>
        /// Holds a closure that ends a tree batch update on the UI thread whichever thread calls
        /// it, resetting the layout and replaying expanded-state changes that were held back during
        /// the batch.
        /// </summary>
        private OnTreeUpdate EndTreeUpdateDelegate;

        /// <summary>
        /// Bound straight to TreeViewElement.BeginUpdate with no Invoke wrapper, so whoever calls
        /// it must already be on the UI thread.
        /// </summary>
        private OnTreeUpdate BeginTreeUpdateDelegate;
        /// <summary>
        /// Folder name under My Documents. The constructor deletes it, and
        /// PathCombineWithDocumetsPath recreates it with a per-feed Daily subfolder.
        /// </summary>
        private const string DOWNLOADED_DATA_DIRECTORY = "Downloaded Data FundIQ";
        private const string DOWNLOADED_DATA_EXTENSION = ".dl";

        public event Action DeletePage;
        public event Action<Font> DirectoryFontChanged;

        /// <summary>
        /// Parameterless callback type shared by the begin and end tree-update delegates so they
        /// can be stored and called the same way.
        /// </summary>
        private delegate void OnTreeUpdate();

        private readonly FeedsDataDownloader feedsDataDownloader;

        private IDataManager _dataManager;

        /// <summary>
        /// Long-lived proxy that the constructor gives a large Timeout; AddPrices sends its price
        /// batches through this instance.
        /// </summary>
        private M4.FormulasService.Service _service;

        /// <summary>
        /// Created with the control and reused by every click of the download button.
        /// </summary>
        private FundDownload _fundDownload = new FundDownload();

        private ExxNode _firstCheckedNode;

        /// <summary>
        /// Sets up the lists, fonts, search modes, date boxes and the placeholder root node in a
        /// fixed order: InitializeComponent must run before any control is touched, and the thread
        /// culture is switched before the date boxes are filled.
        /// </summary>
        public ctlStockIQDownloadedData()
        {
            _expandedNodes = new List<RadTreeNode>();
            _checkedNodes = new List<RadTreeNode>();
            directoryNodes = new List<ExxNode>();
            feedsDataDownloader = new FeedsDataDownloader();

            // Read from the main form's singleton, so the main form must already exist before this
            // control is constructed.
            _dataManager = frmMain.GInstance.DataManager;

            InitializeComponent();
            // On a new instance the backing field is still null, so this branch always runs and
            // sets a bold copy of the tree's font.
            if (DirectoryFont == null)
            {
                DirectoryFont = new Font(trvPortfolios.Font, FontStyle.Bold);
            }
            // Only this instance gets the long timeout; the Service objects created in the
            // handlers keep their own defaults.
            _service = new M4.FormulasService.Service();
            _service.Timeout = 3600000;
            // Clears out any data left in the download folder from earlier sessions each time the
            // control is built.
            Utils.DeletDirectoryIfExist(Path.Combine(PathConstants.MyDocuments, DOWNLOADED_DATA_DIRECTORY), true);
            // The combo gets the enum names in order, and btnSearch_Click and SearchForSymbols
            // later cast SelectedIndex back to SearchMode, so item order must match the enum
            // order.
            List<String> search = EnumHelper.GetEnumSources(typeof(M4.Trading.Forms.SearchMode));
            cmbSearchMode.Items.Clear();
            cmbSearchMode.Items.AddRange(search);
            cmbSearchMode.SelectedIndex = 0;
            // Switches the UI thread to en-US. The ToShortDateString calls below then give
            // month/day/year text, and the calendar handlers' DateTime.TryParse reads that text
            // back in the same culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            // When called from a worker thread it forwards the same EndUpdate call through
            // trvPortfolios.Invoke and blocks until the UI thread has run it; on the UI thread it
            // calls EndUpdate directly.
            EndTreeUpdateDelegate = delegate
            {
                if (this.InvokeRequired)
                {
                    trvPortfolios.Invoke((MethodInvoker)delegate
                    {
                        trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.Reset | RadTreeViewElement.UpdateActions.Resume | RadTreeViewElement.UpdateActions.ExpandedChanged);
                    });
                }
                else
                {
                    trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.Reset | RadTreeViewElement.UpdateActions.Resume | RadTreeViewElement.UpdateActions.ExpandedChanged);
                }
            };
            BeginTreeUpdateDelegate = trvPortfolios.TreeViewElement.BeginUpdate;
            txtInitialDate.searchButton.Image = M4.Properties.Resources._4_Calendar;
            txtFinalDate.searchButton.Image = M4.Properties.Resources._4_Calendar;
            // The initial date box starts far in the past and the final date box starts at today,
            // so by default the download range covers all history.
            txtInitialDate.Text = new DateTime(1950, 1, 1).ToShortDateString();
            txtFinalDate.Text = DateTime.Now.ToShortDateString();
            txtInitialDate.Search += TxtInitialDate_Search;
            txtFinalDate.Search += TxtFinalDate_Search;
            // Placeholder root so the tree is not empty before LoadStructure runs; LoadStructure
            // clears the tree and adds a freshly built root with the same text.
            ExxNode node = new ExxNode("FUND IQ Data", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Image = M4.Properties.Resources.LiveData_DefaultLists, Tag = "custom" };
            trvPortfolios.Nodes.Add(node);
            // Each group drop-down refreshes its child drop-down when it loses focus, so the child
            // list only changes after the user leaves the group list.
            cmbFundPromotesrsGroups.LostFocus += CmbFundPromoters_LostFocus;
            cmbGlobalCategoryGroup.LostFocus += CmbGlobalCategory_LostFocus;
            cmbInvestmentObjectiveGroup.LostFocus += CmbInvestmentObjective_LostFocus;
            cmbInvestmentStyleGroup.LostFocus += CmbInvestmentStyle_LostFocus;
        }

        /// <summary>
        /// Refills cmbInvestmentStyle with the styles that belong to the checked investment-style
        /// groups. Any previous checks in the child list are dropped, since its items are replaced
        /// entirely.
        /// </summary>
        private void CmbInvestmentStyle_LostFocus(object sender, EventArgs e)
        {
            // The early return also protects GetCheckedItemsString, which needs at least one
            // checked item to trim its trailing separator.
            if (RemoveChildDDLIfEmptyFatherDDL(cmbInvestmentStyleGroup, cmbInvestmentStyle)) //if the father DDL is empty, remove all the items of the child DDL and leave (no need to do nothing else
                return;

            try
            {
                byte[] data;
                using (var service = new Service())
                {
                    var stringItemsChecked = GetCheckedItemsString(cmbInvestmentStyleGroup);
                    // The reply is an XML-serialized list of IdWithNameNumber. Each entry becomes
                    // an item whose text is Name and whose value is Id.
                    data = service.GetInvestmentStyle(stringItemsChecked);
                }
                var result = Encoding.ASCII.GetString(data);
                if (data != null)
                {
                    using (MemoryStream stream = new MemoryStream(data))
                    {
                        stream.Position = 0;
                        XmlSerializer serializer = new XmlSerializer(typeof(List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber>));
                        List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber> list =
                                            (List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber>)serializer.Deserialize(stream);
                        // Checked items are cleared before the items themselves so no check can
                        // refer to an item that has been removed.
                        cmbInvestmentStyle.CheckedItems.Clear();
                        cmbInvestmentStyle.Items.Clear();
                        foreach (var item in list)
                        {
                            cmbInvestmentStyle.Items.Add(new RadListDataItem(item.Name, item.Id));
                        }
                    }
                }
                else
                {
                    cmbInvestmentStyle.CheckedItems.Clear();
                    cmbInvestmentStyle.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
        }

        /// <summary>
        /// Same flow as the style handler: it refills cmbInvestmentObjective from the objectives
        /// that match the checked objective groups.
        /// </summary>
        private void CmbInvestmentObjective_LostFocus(object sender, EventArgs e)
        {
            if (RemoveChildDDLIfEmptyFatherDDL(cmbInvestmentObjectiveGroup, cmbInvestmentObjective)) //if the father DDL is empty, remove all the items of the child DDL and leave (no need to do nothing else
                return;
            try
            {
                byte[] data;
                using (var service = new Service())
                {
                    var stringItemsChecked = GetCheckedItemsString(cmbInvestmentObjectiveGroup);
                    // Receives the same IdWithNameNumber XML list shape as the style and category
                    // queries, so the same deserializer type is used.
                    data = service.GetInvestmentObjectives(stringItemsChecked);
                }
                var result = Encoding.ASCII.GetString(data);
                if (data != null)
                {
                    using (MemoryStream stream = new MemoryStream(data))
                    {
                        stream.Position = 0;
                        XmlSerializer serializer = new XmlSerializer(typeof(List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber>));
                        List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber> list =
                                            (List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber>)serializer.Deserialize(stream);
                        cmbInvestmentObjective.CheckedItems.Clear();
                        cmbInvestmentObjective.Items.Clear();
                        foreach (var item in list)
                        {
                            cmbInvestmentObjective.Items.Add(new RadListDataItem(item.Name, item.Id));
                        }
                    }
                }
                else
                {
                    cmbInvestmentObjective.CheckedItems.Clear();
                    cmbInvestmentObjective.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
        }

        /// <summary>
        /// Refills cmbGlobalCategory from the categories that belong to the checked global-category
        /// groups, replacing all earlier items and checks.
        /// </summary>
        private void CmbGlobalCategory_LostFocus(object sender, EventArgs e)
        {
            if (RemoveChildDDLIfEmptyFatherDDL(cmbGlobalCategoryGroup, cmbGlobalCategory)) //if the father DDL is empty, remove all the items of the child DDL and leave (no need to do nothing else
                return;
            try
            {
                byte[] data;
                using (var service = new Service())
                {
                    var stringItemsChecked = GetCheckedItemsString(cmbGlobalCategoryGroup);
                    // The checked group names go to the service as one quoted, comma-separated
                    // string built by GetCheckedItemsString.
                    data = service.GetGlobalCategories(stringItemsChecked);
                }
                var result = Encoding.ASCII.GetString(data);
                if (data != null)
                {
                    using (MemoryStream stream = new MemoryStream(data))
                    {
                        stream.Position = 0;
                        XmlSerializer serializer = new XmlSerializer(typeof(List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber>));
                        List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber> list =
                                            (List<M4.M4Components.Portfolio_Panel.Helpers.RICSymbols.IdWithNameNumber>)serializer.Deserialize(stream);
                        cmbGlobalCategory.CheckedItems.Clear();
                        cmbGlobalCategory.Items.Clear();
                        foreach (var item in list)
                        {
                            cmbGlobalCategory.Items.Add(new RadListDataItem(item.Name, item.Id));
                        }
                    }
                }
                else
                {
                    cmbGlobalCategory.CheckedItems.Clear();
                    cmbGlobalCategory.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
        }

        /// <summary>
        /// Refills cmbFundPromoters from the checked promoter groups, which the designer seeds with
        /// the two fixed items Major and Minor.
        /// </summary>
        private void CmbFundPromoters_LostFocus(object sender, EventArgs e)
        {
            if (RemoveChildDDLIfEmptyFatherDDL(cmbFundPromotesrsGroups, cmbFundPromoters)) //if the father DDL is empty, remove all the items of the child DDL and leave (no need to do nothing else
                return;

            try
            {
                byte[] data;
                using (var service = new Service())
                {
                    // Worked example: with both groups checked the string "'Major', 'Minor'"
                    // becomes "'Major', 'All'" before it is sent. String.Replace changes every
                    // occurrence of Minor, not just a whole item.
                    var stringItemsChecked = GetCheckedItemsString(cmbFundPromotesrsGroups).Replace("Minor", "All"); //This is the way to filtrate on FundIQ database
                    data = service.GetFundPromoters(stringItemsChecked);
                }
                var result = Encoding.ASCII.GetString(data);
                if(data != null)
                {
                    using (MemoryStream stream = new MemoryStream(data))
                    {
                        stream.Position = 0;
                        // Unlike the other three child lists, this reply is a plain list of
                        // strings, so items are added by text alone with no Id value.
                        XmlSerializer serializer = new XmlSerializer(typeof(List<String>));
                        List<String> list = (List<String>)serializer.Deserialize(stream);
                        cmbFundPromoters.CheckedItems.Clear();
                        cmbFundPromoters.Items.Clear();
                        foreach (var item in list)
                        {
                            cmbFundPromoters.Items.Add(item);
                        }
                    }
                }
                else
                {
                    cmbFundPromoters.CheckedItems.Clear();
                    cmbFundPromoters.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
        }

        /// <summary>
        /// Turns the checked texts into a quoted SQL list. Example: checked items Major and O'Neil
        /// give "'Major', 'O''Neil', " and the trim leaves "'Major', 'O''Neil'".
        /// </summary>
        private string GetCheckedItemsString(RadCheckedDropDownList DDL)
        {
            StringBuilder sb = new StringBuilder();
            // Any single quote inside a text is doubled before wrapping, so a quote in an item
            // name does not end the literal early.
            foreach (var item in DDL.CheckedItems)
            {
                sb.Append("'" + item.Text.Replace("'", "''") + "', "); //I need the items between commas '...' and each separated with them (it's because is a sql filtration)
            }
            // With no checked items the builder is empty and Substring(0, -2) throws
            // ArgumentOutOfRangeException, so callers must check first, as
            // RemoveChildDDLIfEmptyFatherDDL does.
            return sb.ToString().Substring(0, sb.Length - 2); //Avoid the last 2 characters (, )
        }

        /// <summary>
        /// Returns true, after emptying the child list and its checks, when the parent has no
        /// checked items; returns false and leaves the child alone otherwise.
        /// </summary>
        private bool RemoveChildDDLIfEmptyFatherDDL(RadCheckedDropDownList DDL, RadCheckedDropDownList ChildDDL)
        {
            if (DDL.CheckedItems.Count == 0)
            { //if the father DDL is empty, remove all the items of the child DDL and leave (no need to do nothing else
                ChildDDL.CheckedItems.Clear();
                ChildDDL.Items.Clear();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Opens the calendar at the date already typed when that text parses, and writes the
        /// chosen day back in short-date form under the current culture.
        /// </summary>
        private void TxtFinalDate_Search(object sender, M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs e)
        {
            using (frmCalendar dialog = new frmCalendar())
            {
                if (DateTime.TryParse(txtFinalDate.Text, out DateTime selectDay))
                    dialog.SelectDay = selectDay;
                if (dialog.ShowDialog().IsOk())
                {
                    // A selection equal to 1 January 1900 is treated as "no day picked" and
                    // answered with an error box instead of overwriting the text.
                    if (dialog.SelectDay != new DateTime(1900, 1, 1))
                        txtFinalDate.Text = dialog.SelectDay.Date.ToShortDateString();
                    else
                        RadMessageBox.Show("You should choose day of the calendar", "Account", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// Mirrors TxtFinalDate_Search for the initial date box, with the same parse-then-prefill
        /// step and the same check for 1 January 1900.
        /// </summary>
        private void TxtInitialDate_Search(object sender, M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs e)
        {
            using (frmCalendar dialog = new frmCalendar())
            {
                if (DateTime.TryParse(txtInitialDate.Text, out DateTime selectDay))
                    dialog.SelectDay = selectDay;
                if (dialog.ShowDialog().IsOk())
                {
                    if (dialog.SelectDay != new DateTime(1900, 1, 1))
                        txtInitialDate.Text = dialog.SelectDay.Date.ToShortDateString();
                    else
                        RadMessageBox.Show("You should choose day of the calendar", "Account", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// Fetches the fund filter data once, fills the first-level drop-downs and rebuilds the
        /// whole tree inside a BeginUpdate/EndUpdate pair so it is drawn only once at the end.
        /// </summary>
        public void LoadStructure()
        {
            // When called from another thread it re-enters itself on the UI thread through Invoke;
            // any exception from Invoke is swallowed, and the caller's copy returns either way.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action(LoadStructure));
                }
                catch(Exception)
                { }
                return;
            }

            // Later calls do nothing once _symbolsData has been set.
            if (_symbolsData != null)
                return;

            // Clearing the tree also drops every node held in the expanded, checked and directory
            // lists, so those lists are emptied alongside it to keep them in step.
            trvPortfolios.BeginUpdate();
            trvPortfolios.Nodes.Clear();
            trvPortfolios.ShowNodeToolTips = true;
            directoryNodes.Clear();
            _expandedNodes.Clear();
            _checkedNodes.Clear();
            DataForFunds DFS = null;
            try
            {
                try
                {
                    byte[] data;
                    using (var service = new Service())
                    {
                        // One call returns every list used below: drop-down sources, fund lists,
                        // group lists, model portfolio lists and the builder hierarchy.
                        data = service.GetFilterDataForFunds(); //WS call
                    }
                    var result = Encoding.ASCII.GetString(data);
                    if (data != null)
                    {
                        using (MemoryStream stream = new MemoryStream(data))
                        {
                            stream.Position = 0;
                            XmlSerializer serializer = new XmlSerializer(typeof(DataForFunds));
                            DFS = (DataForFunds)serializer.Deserialize(stream);
                        }
                    }
                    else
                    {
                        _symbolsData = new BenchmarksAndTypes();
                    }
                }
                catch (Exception ex)
                {
                    // An error in the fetch or deserialization is written to the main form's
                    // output here, and the code then goes on to the building steps with whatever
                    // DFS holds.
                    frmMain.GInstance.WriteOutput(ex);
                }
                // Fund types, risk levels and asset class exposures are stored with both name and
                // Id; the three group drop-downs below get the raw items, because their checked
                // texts are later sent back to the service.
                foreach(var item in DFS.FundTypeList)
                {
                    cmbFundTypes.Items.Add(new RadListDataItem(item.Name, item.Id));
                }
                foreach (var item in DFS.RiskLevelList)
                {
                    cmbRiskLevel.Items.Add(new RadListDataItem(item.Name, item.Id));
                }
                foreach (var item in DFS.AssetClassExposureList)
                {
                    cmbAssetClassExposure.Items.Add(new RadListDataItem(item.Name, item.Id));
                }
                foreach (var item in DFS.GlobalCategoryGroupList)
                {
                    cmbGlobalCategoryGroup.Items.Add(item);
                }
                foreach (var item in DFS.InvestmentObjectiveGroupList)
                {
                    cmbInvestmentObjectiveGroup.Items.Add(item);
                }
                foreach (var item in DFS.InvestmentStyleGroupList)
                {
                    cmbInvestmentStyleGroup.Items.Add(item);
                }
                // New root built to replace the placeholder the constructor added; every folder
                // node uses DirectoryFont and has no checkbox, so only leaves can be checked.
                ExxNode custom = new ExxNode("FUND IQ Data", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Image = M4.Properties.Resources.LiveData_DefaultLists, Tag = "custom" };
                // Makes the root row six pixels taller than its icon so the image fits;
                // trvPortfolios allows arbitrary item heights, so this row alone grows.
                custom.ItemHeight = custom.Image.Height + 6;

                #region Canada Data
                // First branch: Canadian Funds, holding Money Market, Mutual, Segregated and ETF
                // folders with one checkable leaf per fund.
                ExxNode canadaData = new ExxNode("Canadian Funds", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                custom.Childs.Add(canadaData);

                ExxNode moneyMarket = new ExxNode("Money Market Funds", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadaData.Childs.Add(moneyMarket);
                foreach (var data in DFS.MoneyMarketFundList)
                {
                    // Leaves are tagged "symbol" and keep the fund's Id in data. GetFileNodes and
                    // GetAllNonFileNodes tell leaves from folders by this Tag string.
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    moneyMarket.Childs.Add(item);
                }

                ExxNode mutualFund = new ExxNode("Mutual Funds", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadaData.Childs.Add(mutualFund);
                foreach (var data in DFS.MutualFundList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    mutualFund.Childs.Add(item);
                }

                ExxNode segregatedFund = new ExxNode("Segregated Funds", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadaData.Childs.Add(segregatedFund);
                foreach (var data in DFS.SegregatedFundList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    segregatedFund.Childs.Add(item);
                }
                #endregion

                #region ETFs Data
                ExxNode ETFs = new ExxNode("ETFs", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadaData.Childs.Add(ETFs);
                foreach (var data in DFS.ETfFundList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    ETFs.Childs.Add(item);
                }
                #endregion

                #region Canada Fund group data
                // Second branch: the four fund-group folders, built the same way as the fund
                // folders but from the *GroupsList collections.
                ExxNode canadianFunds = new ExxNode("Canadian Fund Groups", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                custom.Childs.Add(canadianFunds);

                #region MMF & MF Groups
                ExxNode MMGFunds = new ExxNode("Money Market Fund Groups", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadianFunds.Childs.Add(MMGFunds);

                foreach (var data in DFS.MoneyMarketFundGroupsList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    MMGFunds.Childs.Add(item);
                }

                ExxNode MGFunds = new ExxNode("Mutual Fund Groups", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadianFunds.Childs.Add(MGFunds);

                foreach (var data in DFS.MutualFundGroupsList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    MGFunds.Childs.Add(item);
                }

                ExxNode SFunds = new ExxNode("Segregated Fund Groups", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadianFunds.Childs.Add(SFunds);

                foreach (var data in DFS.SegregatedFundGroupsList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    SFunds.Childs.Add(item);
                }
                #endregion

                ExxNode EFunds = new ExxNode("ETF Fund Groups", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadianFunds.Childs.Add(EFunds);

                foreach (var data in DFS.ETfFundGroupsList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    EFunds.Childs.Add(item);
                }
                #endregion

                #region Canada Model Portfolios data

                // Third branch: model portfolios split by fund type, again four folders of
                // checkable leaves.
                ExxNode canadianPortfolios = new ExxNode("Canadian Model Portfolios BY Fund Types", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                custom.Childs.Add(canadianPortfolios);

                #region MMF & MF Groups
                ExxNode MMP = new ExxNode("Money Market Model Portfolios", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadianPortfolios.Childs.Add(MMP);

                foreach (var data in DFS.MoneyMarketModelPortfoliosList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    MMP.Childs.Add(item);
                }

                ExxNode MF = new ExxNode("Mutual Model Portfolios", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadianPortfolios.Childs.Add(MF);

                foreach (var data in DFS.MutualModelPortfoliosList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    MF.Childs.Add(item);
                }

                ExxNode SMP = new ExxNode("Segregated Model Portfolios", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadianPortfolios.Childs.Add(SMP);

                foreach (var data in DFS.SegregatedModelPortfoliosList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    SMP.Childs.Add(item);
                }
                #endregion

                ExxNode EMP = new ExxNode("ETF Model Portfolios", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                canadianPortfolios.Childs.Add(EMP);

                foreach (var data in DFS.ETfModelPortfoliosList)
                {
                    ExxNode item = new ExxNode(data.Name, InstrumentPanelEntityType.Symbol) 
                    { CheckType = CheckType.CheckBox, Tag = "symbol", data = data.Id };
                    EMP.Childs.Add(item);
                }
                #endregion

                #region Canada Model Portfolio By Builder Type data
                // Fourth branch is four levels deep: builder type, branch, group, model. Each
                // level keeps its Id in Value, and a child is picked when its ParentId equals that
                // Id.
                ExxNode canadianPortfoliosByType = new ExxNode("Canadian Model Portfolios BY Builder Type", InstrumentPanelEntityType.Custom)
                { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom" };
                custom.Childs.Add(canadianPortfoliosByType);
                foreach (var type in DFS.BuilderTypesList)
                {
                    ExxNode TypeNode = new ExxNode(type.Name, InstrumentPanelEntityType.Custom)
                    { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom", Value = type.Id };
                    canadianPortfoliosByType.Childs.Add(TypeNode);

                    // Each Where scans the whole list again for every parent, so the cost is
                    // parents times children at each level; an Id with no children just gets an
                    // empty folder.
                    var branches = DFS.BuilderBranchList.Where(x => x.ParentId == type.Id);
                    foreach (var branch in branches)
                    {
                        ExxNode branchNode = new ExxNode(branch.Name, InstrumentPanelEntityType.Custom)
                        { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom", Value = branch.Id };
                        TypeNode.Childs.Add(branchNode);

                        var groups = DFS.BuilderGroupsList.Where(x => x.ParentId == branch.Id);
                        foreach (var group in groups)
                        {
                            ExxNode groupNode = new ExxNode(group.Name, InstrumentPanelEntityType.Custom)
                            { Font = DirectoryFont, CheckType = CheckType.None, Tag = "custom", Value = group.Id };
                            branchNode.Childs.Add(groupNode);

                            var models = DFS.BuilderModelPortfoliosList.Where(x => x.ParentId == group.Id);
                            foreach (var model in models)
                            {
                                // Unlike the other leaves, builder model leaves keep their Id in
                                // Value rather than data.
                                ExxNode modelNode = new ExxNode(model.Name, InstrumentPanelEntityType.Symbol)
                                { CheckType = CheckType.CheckBox, Tag = "symbol", Value = model.Id };
                                groupNode.Childs.Add(modelNode);
                            }
                        }
                    }
                }

                #endregion


                // The root is attached only after its whole subtree has been built, so the tree
                // gets the finished hierarchy in one add.
                trvPortfolios.Nodes.Add(custom);
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
            //End of the try 
            try
            {
                // If EndUpdate throws here, such as when called off the UI thread, the call is
                // retried through trvPortfolios.Invoke so the batch update is always closed.
                trvPortfolios.EndUpdate();
            }
            catch (Exception)
            {
                trvPortfolios.Invoke(new Action(() =>
                {
                    trvPortfolios.EndUpdate();
                }));
            }
        }

        /// <summary>
        /// Builds the path My Documents / download folder / feedKey / Daily and makes sure that
        /// directory exists before returning it.
        /// </summary>
        private string PathCombineWithDocumetsPath(string feedKey)
        {
            string path = Path.Combine(PathConstants.MyDocuments, DOWNLOADED_DATA_DIRECTORY, feedKey, "Daily");
            Utils.CreateDirectoryIfNotExist(path);
            return path;
        }

        /// <summary>
        /// Needs Prices or Dividends to be ticked, then starts a FundDownload over the typed date
        /// range. Only the Prices flag is passed on; the other flag is always false and the scope
        /// is always "all".
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (!chbPrices.Checked && !chbDividends.Checked)
            {
                RadMessageBox.Show("Need to check only Prices or Dividends");
                return;
            }
            // Slashes become dashes, so the en-US short date text M/d/yyyy is sent as M-d-yyyy.
            _fundDownload.Run(null, txtInitialDate.Text.Replace("/", "-"), txtFinalDate.Text.Replace("/", "-"),
                chbPrices.Checked, false, "all");
        }

        /// <summary>
        /// When the background work ends, ShowFullInstrName forces the tree to redraw so node texts
        /// are formatted again.
        /// </summary>
        void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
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
        /// The checkbox state is read in trvPortfolios_NodeFormatting, so toggling it only needs a
        /// forced redraw, not a rebuild of the tree.
        /// </summary>
        private void chbShowFullInstrName_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            ShowFullInstrName();
        }

        /// <summary>
        /// Forces every visible row to be formatted again by moving the scroll bar away and back
        /// inside one update. Example: at 0 it jumps to 10 and back to 0; at 35 it jumps to 0 and
        /// back to 35, so the value always really changes.
        /// </summary>
        private void ShowFullInstrName()
        {
            trvPortfolios.Focus();
            trvPortfolios.Update();
            int oldValue = trvPortfolios.VScrollBar.Value;
            int tempValue = 0;
            if (oldValue == 0)
            {
                tempValue = 10;
            }
            trvPortfolios.BeginUpdate();
            trvPortfolios.VScrollBar.Value = tempValue;
            trvPortfolios.VScrollBar.Value = oldValue;
            trvPortfolios.EndUpdate();
        }

        /// <summary>
        /// Font objects cannot be changed, so new ones are built with the chosen size while the
        /// family and style are kept. Example: a bold 8-point DirectoryFont becomes a bold font at
        /// the new size.
        /// </summary>
        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            float newValue = (float)numFontSize.Value;
            trvPortfolios.Font = new Font(trvPortfolios.Font.FontFamily, newValue, trvPortfolios.Font.Style);
            DirectoryFont = new Font(DirectoryFont.FontFamily, newValue, DirectoryFont.Style);
            // Only nodes listed in directoryNodes receive the resized directory font; other nodes
            // keep whatever font they were given.
            foreach (ExxNode node in directoryNodes)
            {
                node.Font = DirectoryFont;
            }
        }

        /// <summary>
        /// Runs on every formatting pass, so a node shows FormattedText or NotFormattedText
        /// depending on the checkbox at the moment it is drawn.
        /// </summary>
        private void trvPortfolios_NodeFormatting(object sender, TreeNodeFormattingEventArgs e)
        {
            ExxNode node = e.Node as ExxNode;
            if (node != null)
            {
                node.Text = chbShowFullInstrName.Checked ? node.FormattedText : node.NotFormattedText;
            }
        }

        /// <summary>
        /// Collects folder nodes depth first, parent before children. It stops at a "symbol" node
        /// and does not look inside it.
        /// </summary>
        private List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
        {
            List<ExxNode> result = new List<ExxNode>();
            if (nodes != null)
            {
                foreach (var node in nodes)
                {
                    // node.Tag.ToString() needs a non-null Tag; every node built in this control
                    // gets one.
                    if (node != null && node.Tag.ToString() != "symbol")
                    {
                        result.Add(node);
                        result.AddRange(GetAllNonFileNodes(node.Childs));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Shortcut that collects every "symbol" node with no visibility or check filter.
        /// </summary>
        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes)
        {
            return GetFileNodes(nodes, false, false);
        }

        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes, bool onlyVisble, bool onlyChecked)
        {
            ExxNodeList list = new ExxNodeList(nodes);
            return GetFileNodes(list, onlyVisble, onlyChecked);
        }

        /// <summary>
        /// Collects leaves depth first. The visible and checked filters decide only whether this
        /// node is added; its children are always searched, so a hidden folder's checked leaves are
        /// still found.
        /// </summary>
        private List<ExxNode> GetFileNodes(ExxNodeList nodes, bool onlyVisble, bool onlyChecked)
        {
            List<ExxNode> result = new List<ExxNode>();
            if (nodes != null)
            {
                bool add;
                foreach (var node in nodes)
                {
                    add = true;
                    if (onlyVisble && node.Visible == false)
                    {
                        add = false;
                    }
                    if (onlyChecked && node.Checked == false)
                    {
                        add = false;
                    }
                    if (add)
                    {
                        // Example: with onlyChecked set, an unchecked folder is skipped, but its
                        // checked leaf below is still added when the recursion reaches it.
                        if (node.Tag != null && node.Tag.ToString() == "symbol")
                        {
                            result.Add(node);
                        }
                    }
                    result.AddRange(GetFileNodes(node.Childs, onlyVisble, onlyChecked));
                }
            }
            return result;
        }

        /// <summary>
        /// Filters the tree by hiding every folder and then showing only matching leaves with their
        /// whole chain of ancestors. An empty or blank search makes every node visible again.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            trvPortfolios.BeginUpdate();
            // Relies on the combo items following the SearchMode enum order, as filled in the
            // constructor.
            SearchMode mode = (SearchMode)cmbSearchMode.SelectedIndex;
            if (!string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                // Folders are hidden first so that only ancestors of a match become visible again
                // below.
                var nonFileNodes = GetAllNonFileNodes(new ExxNodeList(trvPortfolios.Nodes));
                foreach (var n in nonFileNodes)
                {
                    n.Visible = false;
                }

                var fileNodes = GetFileNodes(trvPortfolios.Nodes);
                if (mode == SearchMode.Contains)
                {
                    foreach (var f in fileNodes)
                    {
                        // Contains mode compares lower-cased texts, so "bond" matches a leaf named
                        // "Global Bond Fund".
                        if (!f.Text.ToLower().Contains(txtSearch.Text.ToLower()))
                        {
                            f.Visible = false;
                        }
                        else
                        {
                            f.Visible = true;

                            // Ancestors are gathered from the leaf upward, then shown and expanded
                            // from the top down, so each parent is expanded before its child.
                            List<ExxNode> parents = new List<ExxNode>();
                            var parent = f.ExtendedParent;
                            while (parent != null)
                            {
                                parents.Add(parent);
                                parent = parent.ExtendedParent;
                            }
                            if (parents.Count > 0)
                            {
                                for (int i = parents.Count - 1; i >= 0; i--)
                                {
                                    parents[i].Visible = true;
                                    parents[i].Expand();
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (var f in fileNodes)
                    {
                        // Exact mode needs the whole lower-cased text to be equal, so "bond" does
                        // not match "Global Bond Fund".
                        if (f.Text.ToLower() != txtSearch.Text.ToLower())
                        {
                            f.Visible = false;
                        }
                        else
                        {
                            f.Visible = true;

                            List<ExxNode> parents = new List<ExxNode>();
                            var parent = f.ExtendedParent;
                            while (parent != null)
                            {
                                parents.Add(parent);
                                parent = parent.ExtendedParent;
                            }
                            if (parents.Count > 0)
                            {
                                for (int i = parents.Count - 1; i >= 0; i--)
                                {
                                    parents[i].Visible = true;
                                    parents[i].Expand();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                var nodes = GetAllNonFileNodes(new ExxNodeList(trvPortfolios.Nodes));
                foreach (var n in nodes)
                {
                    n.Visible = true;
                }
                var fileNodes = GetFileNodes(trvPortfolios.Nodes);
                foreach (var f in fileNodes)
                {
                    f.Visible = true;
                }
            }
            // Ends the batch begun at the top of the method; no try/finally wraps it, so an
            // exception in between leaves the tree in update mode.
            trvPortfolios.EndUpdate();
        }

        /// <summary>
        /// Locks or unlocks the search controls and the tree together and shows the wait cursor
        /// while locked. Calls from other threads are sent to the UI thread through Invoke, and any
        /// Invoke exception is swallowed.
        /// </summary>
        private void EnableSearch(bool enable)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action<bool>(EnableSearch), new object[] { enable });
                }
                catch (Exception)
                { }
                return;
            }
            btnSearch.Enabled = enable;
            txtSearch.ReadOnly = !enable;
            trvPortfolios.Enabled = enable;
            numFontSize.ReadOnly = !enable;
            chbShowFullInstrName.ReadOnly = !enable;
            this.Cursor = enable ? Cursors.Default : Cursors.WaitCursor;
        }

        /// <summary>
        /// Meta-data search: each symbol whose NotFormattedText matches is given to
        /// BuildExpandHierarchy, which works on it using this control's Id.
        /// </summary>
        private void SearchForSymbols()
        {
            try
            {
                // Opened through the stored delegates, so the finally block always ends the update
                // and turns search back on, even when matching throws.
                BeginTreeUpdateDelegate();
                if (!string.IsNullOrWhiteSpace(SearchText))
                {
                    SearchMode mode = (SearchMode)cmbSearchMode.SelectedIndex;
                    var allSymbolsNodes = GetSymbolsNodes(trvPortfolios.Nodes);

                    foreach (var node in allSymbolsNodes)
                    {
                        // Only entries whose Tag is a ManagerSymbol are compared; other symbol
                        // entries are passed over.
                        if (node.Tag is CommonObjects.ManagerSymbol)
                        {
                            bool result = true;
                            string value = node.NotFormattedText.ToLower();
                            // Exact needs full equality of lower-cased text; any other mode does a
                            // substring test, so "abc" matches "xabcx" there but not in Exact.
                            if (mode == SearchMode.Exact)
                            {
                                result = value == SearchText.ToLower();
                            }
                            else
                            {
                                result = value.Contains(SearchText.ToLower());
                            }

                            if (result)
                            {
                                node.BuildExpandHierarchy(this.Id, null);
                            }
                        }
                    }
                    GC.Collect();
                }
            }
            finally
            {
                EndTreeUpdateDelegate();
                EnableSearch(true);
            }
        }

        /// <summary>
        /// Wraps the tree's root collection in an ExNodeMetaDataList and collects symbol entries
        /// with no visibility or check filter.
        /// </summary>
        private List<ExNodeMetaData> GetSymbolsNodes(RadTreeNodeCollection nodes)
        {
            ExNodeMetaDataList list = new ExNodeMetaDataList(nodes);
            return GetSymbolsNodes(list, false, false);
        }

        /// <summary>
        /// An entry counts as a symbol when its IPNType has the Symbol flag bit set, not by its Tag
        /// string. Filters that need a real tree node reject entries whose Node is null.
        /// </summary>
        private List<ExNodeMetaData> GetSymbolsNodes(ExNodeMetaDataList nodes, bool onlyVisble, bool onlyChecked)
        {
            List<ExNodeMetaData> result = new List<ExNodeMetaData>();
            if (nodes != null)
            {
                bool add;
                foreach (var node in nodes)
                {
                    if (node.Tag != null && node.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol))
                    {
                        add = true;
                        if (onlyVisble)
                        {
                            if (node.Node == null || node.Node.Visible == false)
                            {
                                add = false;
                            }
                        }
                        if (onlyChecked)
                        {
                            if (node.Node == null || node.Node.Checked == false)
                            {
                                add = false;
                            }
                        }
                        if (add)
                        {
                            result.Add(node);
                        }
                    }
                    // Children are always searched, so a filtered-out parent never hides its
                    // matching descendants.
                    result.AddRange(GetSymbolsNodes(node.Childs, onlyVisble, onlyChecked));
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps _expandedNodes in step with the tree. Expanding a node also expands its parent,
        /// and that parent's own event expands the grandparent, so the chain runs up to the root.
        /// </summary>
        private void trvPortfolios_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            if (e.Node.Expanded)
            {

                if (!_expandedNodes.Contains(e.Node))
                {
                    _expandedNodes.Add(e.Node);
                }
                if (e.Node.Parent != null && !e.Node.Parent.Expanded)
                {
                    e.Node.Parent.Expand();
                }
            }
            else
            {
                if (_expandedNodes.Contains(e.Node))
                {
                    _expandedNodes.Remove(e.Node);
                }
            }
        }

        /// <summary>
        /// Only ExxNode instances are tracked; other node types change check state without
        /// affecting _checkedNodes.
        /// </summary>
        private void trvPortfolios_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            ExxNode node = e.Node as ExxNode;
            if (node == null)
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
        /// Runs before a collapsed ExxNode opens and calls TryShowNodes(true) on it, so this
        /// happens before its children are shown.
        /// </summary>
        private void trvPortfolios_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            if (!e.Node.Expanded)
            {
                ExxNode node = e.Node as ExxNode;
                if (node != null)
                {
                    node.TryShowNodes(true);
                }
            }
        }

        /// <summary>
        /// Sends the benchmarks' symbols to the service as an XML list of strings and copies the
        /// returned DataFeedSymbol and OffsetHours onto each benchmark whose symbol matches.
        /// </summary>
        private string AddDataFeedSymbols(List<Benchmark> benchmarks, string feedkey)
        {
            string noRicsFound = "RICs without dataFeed symbol \n";
            bool thereIsSomeResult = false;
            // The service request and the match below both use Symbol, so matching is exact and
            // case-sensitive.
            var rics = benchmarks.Select(x => x.Symbol).ToList();
            MemoryStream stream = new MemoryStream();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<String>));
                serializer.Serialize(stream, rics);
            }
            catch (Exception)
            {
            }

            // The serialized XML is copied into a byte array from the start of the stream, because
            // the service takes raw bytes rather than a stream.
            stream.Position = 0;
            byte[] res = new byte[stream.Length];
            stream.Read(res, 0, (int)stream.Length);
            byte[] data;
            using (var service = new Service())
            {
                data = service.GetRICsByDataFeedSymbols(frmMain.GInstance.UserDataBaseName, res, feedkey);
            }
            var result = Encoding.ASCII.GetString(data);
            if (data != null)
            {
                List<RICWithDataFeedName> list;
                using (MemoryStream dataStream = new MemoryStream(data))
                {
                    dataStream.Position = 0;
                    XmlSerializer serializer = new XmlSerializer(typeof(List<RICWithDataFeedName>));
                    list = (List<RICWithDataFeedName>)serializer.Deserialize(dataStream);
                }
                // Example: benchmarks A and B with a reply that holds only A; A gets its feed
                // symbol and offset, and the method returns "RICs without dataFeed symbol \nB, ".
                foreach (var benchmark in benchmarks)
                {
                    var item = list.FirstOrDefault(x => x.RIC == benchmark.Symbol);
                    if (item != null)
                    {
                        benchmark.DataFeedSymbol = item.DataFeedSymbol;
                        benchmark.OffsetHours = item.OffsetHours;
                    }
                    else
                    {
                        thereIsSomeResult = true;
                        noRicsFound += benchmark.Symbol + ", ";
                    }
                }
                // Returns null when every benchmark was matched, so a non-null result always names
                // at least one unmatched symbol.
                if (thereIsSomeResult)
                    return noRicsFound;
                else
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Joins all prices into one SQL VALUES text and saves it with a single service call.
        /// prices must hold at least one item, because Substring(1) and prices[0] both fail on an
        /// empty list.
        /// </summary>
        private void AddPrices(List<BenchmarkPrice> prices, Service service, string initialDateRemoving, string finalDateRemoving)
        {
            CultureInfo invariantDecimal = new CultureInfo("en-US"); //Is required because in spanish, it uses "," instead of ".", and with the "es" culture, generates errors in the SQL server
            String cadenaDeConsulta = "";
            foreach (var item in prices)
            {
                // Each price becomes ",('RIC', 'yyyy-MM-dd', close)", with quotes in the RIC
                // doubled and a null RIC written as empty. Example: RIC X at close 10.5 adds
                // ",('X', '<date>', 10.5)".
                cadenaDeConsulta += ",('" + (item.RIC ?? string.Empty).Replace("'", "''") + "', '" + item.Date.ToString(SHORT_DATE_FORMAT) + "', " + item.Close.ToString(invariantDecimal) + ")";
            }
            // Removes the leading comma of the first tuple, so the text starts with "(".
            cadenaDeConsulta = cadenaDeConsulta.Substring(1);
            // The first item's RIC is sent as the symbol for the whole batch, with the two date
            // strings passed through unchanged.
            var result = _service.SaveBenchmarkPrices(cadenaDeConsulta, initialDateRemoving, finalDateRemoving, prices[0].RIC);
            // Any reply that is not made only of digits is taken as an error message and shown to
            // the user.
            if (!CommonObjects.CommonUtils.IsDigitsOnly(result))
            {
                RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadSpinEditor numFontSize;
        private Telerik.WinControls.UI.RadCheckBox chbShowFullInstrName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private System.Windows.Forms.TableLayoutPanel tlpFont_Etc;
        private Telerik.WinControls.UI.RadTextBox txtSearch;
        private Telerik.WinControls.UI.RadButton btnSearch;
        private Telerik.WinControls.UI.RadDropDownList cmbSearchMode;
        /// <summary>
        /// This "Download Data" button is the one whose Click is wired to btnDownload_Click in
        /// InitializeComponent.
        /// </summary>
        private Telerik.WinControls.UI.RadButton btnRun;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CutomUI.ctlProgressBar ctlProgressBar2;
        internal M4.Trading.Forms.SearchTextBox txtInitialDate1;
        internal Telerik.WinControls.UI.RadLabel radLabel1;
        internal M4.Trading.Forms.SearchTextBox txtFinalDate1;
        internal Telerik.WinControls.UI.RadLabel radLabel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private CutomUI.NoScrollOnFocusTableLayoutPanel tlpMain;
        /// <summary>
        /// Tree with checkboxes whose checked, expanded and formatting events are wired to the
        /// handlers above in InitializeComponent.
        /// </summary>
        private CutomUI.CorrectTreeView trvPortfolios;
        private System.Windows.Forms.ImageList imageList1;
        private Telerik.WinControls.UI.RadButton btnCalculateRations;
        private Telerik.WinControls.UI.RadButton btnProcess;
        /// <summary>
        /// InitializeComponent gives this DOWNLOAD button no Click handler; downloads are started
        /// through btnRun.
        /// </summary>
        private Telerik.WinControls.UI.RadButton btnDownload;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Telerik.WinControls.UI.RadDropDownList cmbList;
        private Telerik.WinControls.UI.RadButton btnSaveAs;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private Telerik.WinControls.UI.RadCheckBox chbModels;
        private Telerik.WinControls.UI.RadCheckBox chbGroups;
        private Telerik.WinControls.UI.RadCheckBox chbFunds;
        private Telerik.WinControls.UI.RadCheckBox chbModelPrices;
        private Telerik.WinControls.UI.RadCheckBox chbGroupsPrices;
        private Telerik.WinControls.UI.RadCheckBox chbFundGroups;
        private Telerik.WinControls.UI.RadCheckBox chbDividends;
        private Telerik.WinControls.UI.RadCheckBox chbPrices;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbFundPromoters;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbRiskLevel;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbFundTypes;
        /// <summary>
        /// The designer seeds this list with the fixed items Major and Minor, which
        /// CmbFundPromoters_LostFocus turns into the promoter query.
        /// </summary>
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbFundPromotesrsGroups;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbGlobalCategory;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbInvestmentObjectiveGroup;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbAssetClassExposure;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbGlobalCategoryGroup;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbInvestmentStyle;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbInvestmentStyleGroup;
        private Telerik.WinControls.UI.RadCheckedDropDownList cmbInvestmentObjective;
        /// <summary>
        /// These two date boxes sit in tableLayoutPanel2 and are the ones the constructor, the
        /// calendar handlers and btnDownload_Click read and write.
        /// </summary>
        internal M4.Trading.Forms.SearchTextBox txtInitialDate;
        internal M4.Trading.Forms.SearchTextBox txtFinalDate;

        /// <summary>
        /// Releases the designer's component container, which owns imageList1, then lets the base
        /// class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all child controls, nests the layout panels into the nine rows of tlpMain, seeds
        /// the promoter-group items and wires the button, checkbox and tree events to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStockIQDownloadedData));
            Telerik.WinControls.UI.RadCheckedListDataItem radCheckedListDataItem1 = new Telerik.WinControls.UI.RadCheckedListDataItem();
            Telerik.WinControls.UI.RadCheckedListDataItem radCheckedListDataItem2 = new Telerik.WinControls.UI.RadCheckedListDataItem();
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.chbShowFullInstrName = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            this.cmbSearchMode = new Telerik.WinControls.UI.RadDropDownList();
            this.btnRun = new Telerik.WinControls.UI.RadButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ctlProgressBar2 = new CutomUI.ctlProgressBar();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCalculateRations = new Telerik.WinControls.UI.RadButton();
            this.btnProcess = new Telerik.WinControls.UI.RadButton();
            this.btnDownload = new Telerik.WinControls.UI.RadButton();
            this.tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnSaveAs = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.cmbList = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.trvPortfolios = new CutomUI.CorrectTreeView();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.chbModels = new Telerik.WinControls.UI.RadCheckBox();
            this.chbGroups = new Telerik.WinControls.UI.RadCheckBox();
            this.chbFunds = new Telerik.WinControls.UI.RadCheckBox();
            this.chbModelPrices = new Telerik.WinControls.UI.RadCheckBox();
            this.chbGroupsPrices = new Telerik.WinControls.UI.RadCheckBox();
            this.chbFundGroups = new Telerik.WinControls.UI.RadCheckBox();
            this.chbDividends = new Telerik.WinControls.UI.RadCheckBox();
            this.chbPrices = new Telerik.WinControls.UI.RadCheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbFundPromoters = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cmbRiskLevel = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cmbFundTypes = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cmbFundPromotesrsGroups = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbGlobalCategory = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cmbInvestmentObjectiveGroup = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cmbAssetClassExposure = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cmbGlobalCategoryGroup = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbInvestmentStyle = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cmbInvestmentStyleGroup = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cmbInvestmentObjective = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtInitialDate1 = new M4.Trading.Forms.SearchTextBox();
            this.txtFinalDate1 = new M4.Trading.Forms.SearchTextBox();
            this.txtInitialDate = new M4.Trading.Forms.SearchTextBox();
            this.txtFinalDate = new M4.Trading.Forms.SearchTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowFullInstrName)).BeginInit();
            this.chbShowFullInstrName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tlpSearch.SuspendLayout();
            this.tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRun)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalculateRations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProcess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveAs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvPortfolios)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbModels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbFunds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbModelPrices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbGroupsPrices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbFundGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbDividends)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbPrices)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFundPromoters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRiskLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFundTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFundPromotesrsGroups)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGlobalCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvestmentObjectiveGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAssetClassExposure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGlobalCategoryGroup)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvestmentStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvestmentStyleGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvestmentObjective)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate)).BeginInit();
            this.SuspendLayout();
            // 
            // numFontSize
            // 
            this.numFontSize.AutoSize = false;
            this.numFontSize.DecimalPlaces = 2;
            this.numFontSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numFontSize.Location = new System.Drawing.Point(30, 1);
            this.numFontSize.Margin = new System.Windows.Forms.Padding(0, 1, 3, 3);
            this.numFontSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.NullableValue = new decimal(new int[] { 4, 0, 0, 0 });
            this.numFontSize.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numFontSize.Size = new System.Drawing.Size(58, 23);
            this.numFontSize.TabIndex = 1;
            this.numFontSize.TabStop = false;
            this.numFontSize.ThemeName = "VisualStudio2012Dark";
            this.numFontSize.Value = new decimal(new int[] { 4, 0, 0, 0 });
            this.numFontSize.ValueChanged += new System.EventHandler(this.numFontSize_ValueChanged);
            // 
            // chbShowFullInstrName
            // 
            this.chbShowFullInstrName.AutoSize = false;
            this.chbShowFullInstrName.Controls.Add(this.radLabel4);
            this.chbShowFullInstrName.Location = new System.Drawing.Point(121, 3);
            this.chbShowFullInstrName.Name = "chbShowFullInstrName";
            this.chbShowFullInstrName.Size = new System.Drawing.Size(109, 21);
            this.chbShowFullInstrName.TabIndex = 8;
            this.chbShowFullInstrName.Text = "Show Full Names";
            this.chbShowFullInstrName.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chbShowFullInstrName_ToggleStateChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(37, 17);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(55, 18);
            this.radLabel4.TabIndex = 0;
            this.radLabel4.Text = "radLabel4";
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
            this.cmbSearchMode.ThemeName = "VisualStudio2012Dark";
            // 
            // btnRun
            // 
            this.btnRun.BackColor = System.Drawing.Color.Transparent;
            this.btnRun.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnRun.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnRun.ForeColor = System.Drawing.Color.Black;
            this.btnRun.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRun.Location = new System.Drawing.Point(233, 46);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(28, 25);
            this.btnRun.TabIndex = 2;
            this.btnRun.Text = "Download Data";
            this.btnRun.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.txtInitialDate, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.ctlProgressBar2, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.radLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.radLabel2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnRun, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtFinalDate, 3, 0);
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
            this.ctlProgressBar2.Location = new System.Drawing.Point(268, 5);
            this.ctlProgressBar2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ctlProgressBar2.MinimumSize = new System.Drawing.Size(0, 75);
            this.ctlProgressBar2.Name = "ctlProgressBar2";
            this.ctlProgressBar2.ProgressValue = 0;
            this.ctlProgressBar2.Size = new System.Drawing.Size(262, 75);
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
            // radLabel2
            // 
            this.radLabel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radLabel2.Location = new System.Drawing.Point(118, 39);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(26, 32);
            this.radLabel2.TabIndex = 20;
            this.radLabel2.Text = "<html><p>Final</p><p>Date</p></html>";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel3.Controls.Add(this.btnCalculateRations, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnProcess, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnDownload, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 123);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(534, 34);
            this.tableLayoutPanel3.TabIndex = 39;
            // 
            // btnCalculateRations
            // 
            this.btnCalculateRations.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(19)))), ((int)(((byte)(53)))));
            this.btnCalculateRations.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnCalculateRations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCalculateRations.ForeColor = System.Drawing.Color.White;
            this.btnCalculateRations.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCalculateRations.Location = new System.Drawing.Point(376, 3);
            this.btnCalculateRations.Name = "btnCalculateRations";
            this.btnCalculateRations.Size = new System.Drawing.Size(155, 28);
            this.btnCalculateRations.TabIndex = 5;
            this.btnCalculateRations.Text = "CALCULATE RATIONS";
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnProcess.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnProcess.ForeColor = System.Drawing.Color.White;
            this.btnProcess.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnProcess.Location = new System.Drawing.Point(109, 3);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(261, 28);
            this.btnProcess.TabIndex = 4;
            this.btnProcess.Text = "PROCESS";
            // 
            // btnDownload
            // 
            this.btnDownload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(15)))), ((int)(((byte)(101)))));
            this.btnDownload.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDownload.ForeColor = System.Drawing.Color.White;
            this.btnDownload.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDownload.Location = new System.Drawing.Point(3, 3);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(100, 28);
            this.btnDownload.TabIndex = 3;
            this.btnDownload.Text = "DOWNLOAD";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tableLayoutPanel4, 0, 4);
            this.tlpMain.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tlpMain.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tlpMain.Controls.Add(this.trvPortfolios, 0, 8);
            this.tlpMain.Controls.Add(this.tlpSearch, 0, 0);
            this.tlpMain.Controls.Add(this.tableLayoutPanel7, 0, 3);
            this.tlpMain.Controls.Add(this.tableLayoutPanel1, 0, 5);
            this.tlpMain.Controls.Add(this.tableLayoutPanel5, 0, 6);
            this.tlpMain.Controls.Add(this.tableLayoutPanel6, 0, 7);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.MinimumSize = new System.Drawing.Size(400, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 9;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(540, 546);
            this.tlpMain.TabIndex = 9;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.btnSaveAs, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnSave, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.cmbList, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.radLabel3, 3, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 203);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(534, 34);
            this.tableLayoutPanel4.TabIndex = 41;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveAs.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnSaveAs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaveAs.ForeColor = System.Drawing.Color.Black;
            this.btnSaveAs.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveAs.Location = new System.Drawing.Point(270, 3);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(29, 28);
            this.btnSaveAs.TabIndex = 13;
            this.btnSaveAs.Text = "Download Data";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Image = global::M4.Properties.Resources.saveTemplate;
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Location = new System.Drawing.Point(235, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(29, 28);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Download Data";
            // 
            // cmbList
            // 
            this.cmbList.AutoSize = false;
            this.cmbList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbList.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbList.Location = new System.Drawing.Point(3, 0);
            this.cmbList.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cmbList.Name = "cmbList";
            this.cmbList.Size = new System.Drawing.Size(226, 34);
            this.cmbList.TabIndex = 11;
            this.cmbList.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel3
            // 
            this.radLabel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.radLabel3.Location = new System.Drawing.Point(305, 13);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(226, 18);
            this.radLabel3.TabIndex = 14;
            this.radLabel3.Text = "Save / Save As (New List)";
            this.radLabel3.ThemeName = "ControlDefault";
            // 
            // trvPortfolios
            // 
            this.trvPortfolios.AllowArbitraryItemHeight = true;
            this.trvPortfolios.CheckBoxes = true;
            this.trvPortfolios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvPortfolios.EnableAnalytics = false;
            this.trvPortfolios.ItemHeight = 19;
            this.trvPortfolios.Location = new System.Drawing.Point(3, 360);
            this.trvPortfolios.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.trvPortfolios.Name = "trvPortfolios";
            this.trvPortfolios.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.trvPortfolios.ShowNodeToolTips = true;
            this.trvPortfolios.Size = new System.Drawing.Size(534, 186);
            this.trvPortfolios.SpacingBetweenNodes = -1;
            this.trvPortfolios.TabIndex = 0;
            this.trvPortfolios.NodeCheckedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvPortfolios_NodeCheckedChanging);
            this.trvPortfolios.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.trvPortfolios_NodeCheckedChanged);
            this.trvPortfolios.NodeExpandedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvPortfolios_NodeExpandedChanging);
            this.trvPortfolios.NodeExpandedChanged += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.trvPortfolios_NodeExpandedChanged);
            this.trvPortfolios.NodeFormatting += new Telerik.WinControls.UI.TreeNodeFormattingEventHandler(this.trvPortfolios_NodeFormatting);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 8;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel7.Controls.Add(this.chbModels, 7, 0);
            this.tableLayoutPanel7.Controls.Add(this.chbGroups, 6, 0);
            this.tableLayoutPanel7.Controls.Add(this.chbFunds, 5, 0);
            this.tableLayoutPanel7.Controls.Add(this.chbModelPrices, 4, 0);
            this.tableLayoutPanel7.Controls.Add(this.chbGroupsPrices, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.chbFundGroups, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.chbDividends, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.chbPrices, 0, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 163);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(534, 34);
            this.tableLayoutPanel7.TabIndex = 42;
            // 
            // chbModels
            // 
            this.chbModels.AutoSize = false;
            this.chbModels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbModels.Location = new System.Drawing.Point(481, 3);
            this.chbModels.Name = "chbModels";
            this.chbModels.Size = new System.Drawing.Size(50, 28);
            this.chbModels.TabIndex = 17;
            this.chbModels.Text = "<html><span style=\"font-size:7pt\">Models</span></html>";
            this.chbModels.ThemeName = "VisualStudio2012Dark";
            // 
            // chbGroups
            // 
            this.chbGroups.AutoSize = false;
            this.chbGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGroups.Location = new System.Drawing.Point(428, 3);
            this.chbGroups.Name = "chbGroups";
            this.chbGroups.Size = new System.Drawing.Size(47, 28);
            this.chbGroups.TabIndex = 16;
            this.chbGroups.Text = "<html><span style=\"font-size: 7pt\">Groups</span></html>";
            this.chbGroups.ThemeName = "VisualStudio2012Dark";
            // 
            // chbFunds
            // 
            this.chbFunds.AutoSize = false;
            this.chbFunds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbFunds.Location = new System.Drawing.Point(375, 3);
            this.chbFunds.Name = "chbFunds";
            this.chbFunds.Size = new System.Drawing.Size(47, 28);
            this.chbFunds.TabIndex = 15;
            this.chbFunds.Text = "<html><span style=\"font-size: 7pt\">Funds</span></html>";
            this.chbFunds.ThemeName = "VisualStudio2012Dark";
            // 
            // chbModelPrices
            // 
            this.chbModelPrices.AutoSize = false;
            this.chbModelPrices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbModelPrices.Location = new System.Drawing.Point(290, 3);
            this.chbModelPrices.Name = "chbModelPrices";
            this.chbModelPrices.Size = new System.Drawing.Size(79, 28);
            this.chbModelPrices.TabIndex = 14;
            this.chbModelPrices.Text = "<html><span style=\"font-size: 7pt\">Model Prices</span></html>";
            this.chbModelPrices.ThemeName = "VisualStudio2012Dark";
            // 
            // chbGroupsPrices
            // 
            this.chbGroupsPrices.AutoSize = false;
            this.chbGroupsPrices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGroupsPrices.Location = new System.Drawing.Point(205, 3);
            this.chbGroupsPrices.Name = "chbGroupsPrices";
            this.chbGroupsPrices.Size = new System.Drawing.Size(79, 28);
            this.chbGroupsPrices.TabIndex = 13;
            this.chbGroupsPrices.Text = "<html><span style=\"font-size: 7pt\">Groups Prices</span></html>";
            this.chbGroupsPrices.ThemeName = "VisualStudio2012Dark";
            // 
            // chbFundGroups
            // 
            this.chbFundGroups.AutoSize = false;
            this.chbFundGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbFundGroups.Location = new System.Drawing.Point(120, 3);
            this.chbFundGroups.Name = "chbFundGroups";
            this.chbFundGroups.Size = new System.Drawing.Size(79, 28);
            this.chbFundGroups.TabIndex = 12;
            this.chbFundGroups.Text = "<html><span style=\"font-size: 7pt\">Fund Groups</span></html>";
            this.chbFundGroups.ThemeName = "VisualStudio2012Dark";
            // 
            // chbDividends
            // 
            this.chbDividends.AutoSize = false;
            this.chbDividends.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDividends.Location = new System.Drawing.Point(56, 3);
            this.chbDividends.Name = "chbDividends";
            this.chbDividends.Size = new System.Drawing.Size(58, 28);
            this.chbDividends.TabIndex = 11;
            this.chbDividends.Text = "<html><span style=\"font-size: 7pt\">Dividends</span></html>";
            this.chbDividends.ThemeName = "VisualStudio2012Dark";
            // 
            // chbPrices
            // 
            this.chbPrices.AutoSize = false;
            this.chbPrices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbPrices.Location = new System.Drawing.Point(3, 3);
            this.chbPrices.Name = "chbPrices";
            this.chbPrices.Size = new System.Drawing.Size(47, 28);
            this.chbPrices.TabIndex = 10;
            this.chbPrices.Text = "<html><span style=\"font-size: 7pt\">Prices</span></html>";
            this.chbPrices.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.cmbFundPromoters, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbRiskLevel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbFundTypes, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbFundPromotesrsGroups, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 243);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(534, 34);
            this.tableLayoutPanel1.TabIndex = 43;
            // 
            // cmbFundPromoters
            // 
            this.cmbFundPromoters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbFundPromoters.Location = new System.Drawing.Point(269, 3);
            this.cmbFundPromoters.Name = "cmbFundPromoters";
            this.cmbFundPromoters.NullText = "Fund promoters";
            this.cmbFundPromoters.Size = new System.Drawing.Size(127, 28);
            this.cmbFundPromoters.TabIndex = 44;
            this.cmbFundPromoters.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbRiskLevel
            // 
            this.cmbRiskLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbRiskLevel.Location = new System.Drawing.Point(402, 3);
            this.cmbRiskLevel.Name = "cmbRiskLevel";
            this.cmbRiskLevel.NullText = "Risk Level";
            this.cmbRiskLevel.Size = new System.Drawing.Size(129, 28);
            this.cmbRiskLevel.TabIndex = 43;
            this.cmbRiskLevel.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbFundTypes
            // 
            this.cmbFundTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbFundTypes.Location = new System.Drawing.Point(3, 3);
            this.cmbFundTypes.Name = "cmbFundTypes";
            this.cmbFundTypes.NullText = "Fund Type";
            this.cmbFundTypes.Size = new System.Drawing.Size(127, 28);
            this.cmbFundTypes.TabIndex = 42;
            this.cmbFundTypes.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbFundPromotesrsGroups
            // 
            this.cmbFundPromotesrsGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            radCheckedListDataItem1.Text = "Major";
            radCheckedListDataItem2.Text = "Minor";
            this.cmbFundPromotesrsGroups.Items.Add(radCheckedListDataItem1);
            this.cmbFundPromotesrsGroups.Items.Add(radCheckedListDataItem2);
            this.cmbFundPromotesrsGroups.Location = new System.Drawing.Point(136, 3);
            this.cmbFundPromotesrsGroups.Name = "cmbFundPromotesrsGroups";
            this.cmbFundPromotesrsGroups.NullText = "Fund promoters group";
            this.cmbFundPromotesrsGroups.Size = new System.Drawing.Size(127, 28);
            this.cmbFundPromotesrsGroups.TabIndex = 41;
            this.cmbFundPromotesrsGroups.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 4;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.Controls.Add(this.cmbGlobalCategory, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cmbInvestmentObjectiveGroup, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cmbAssetClassExposure, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.cmbGlobalCategoryGroup, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 283);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(534, 34);
            this.tableLayoutPanel5.TabIndex = 44;
            // 
            // cmbGlobalCategory
            // 
            this.cmbGlobalCategory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGlobalCategory.Location = new System.Drawing.Point(269, 3);
            this.cmbGlobalCategory.Name = "cmbGlobalCategory";
            this.cmbGlobalCategory.NullText = "Global category";
            this.cmbGlobalCategory.Size = new System.Drawing.Size(127, 28);
            this.cmbGlobalCategory.TabIndex = 44;
            this.cmbGlobalCategory.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbInvestmentObjectiveGroup
            // 
            this.cmbInvestmentObjectiveGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbInvestmentObjectiveGroup.Location = new System.Drawing.Point(402, 3);
            this.cmbInvestmentObjectiveGroup.Name = "cmbInvestmentObjectiveGroup";
            this.cmbInvestmentObjectiveGroup.NullText = "Investment objective group";
            this.cmbInvestmentObjectiveGroup.Size = new System.Drawing.Size(129, 28);
            this.cmbInvestmentObjectiveGroup.TabIndex = 43;
            this.cmbInvestmentObjectiveGroup.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbAssetClassExposure
            // 
            this.cmbAssetClassExposure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbAssetClassExposure.Location = new System.Drawing.Point(3, 3);
            this.cmbAssetClassExposure.Name = "cmbAssetClassExposure";
            this.cmbAssetClassExposure.NullText = "Asset Class exposure";
            this.cmbAssetClassExposure.Size = new System.Drawing.Size(127, 28);
            this.cmbAssetClassExposure.TabIndex = 42;
            this.cmbAssetClassExposure.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbGlobalCategoryGroup
            // 
            this.cmbGlobalCategoryGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGlobalCategoryGroup.Location = new System.Drawing.Point(136, 3);
            this.cmbGlobalCategoryGroup.Name = "cmbGlobalCategoryGroup";
            this.cmbGlobalCategoryGroup.NullText = "Global Category group";
            this.cmbGlobalCategoryGroup.Size = new System.Drawing.Size(127, 28);
            this.cmbGlobalCategoryGroup.TabIndex = 41;
            this.cmbGlobalCategoryGroup.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel6.Controls.Add(this.cmbInvestmentStyle, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cmbInvestmentStyleGroup, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cmbInvestmentObjective, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 323);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(534, 34);
            this.tableLayoutPanel6.TabIndex = 45;
            // 
            // cmbInvestmentStyle
            // 
            this.cmbInvestmentStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbInvestmentStyle.Location = new System.Drawing.Point(359, 3);
            this.cmbInvestmentStyle.Name = "cmbInvestmentStyle";
            this.cmbInvestmentStyle.NullText = "Investment Style";
            this.cmbInvestmentStyle.Size = new System.Drawing.Size(172, 28);
            this.cmbInvestmentStyle.TabIndex = 43;
            this.cmbInvestmentStyle.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbInvestmentStyleGroup
            // 
            this.cmbInvestmentStyleGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbInvestmentStyleGroup.Location = new System.Drawing.Point(181, 3);
            this.cmbInvestmentStyleGroup.Name = "cmbInvestmentStyleGroup";
            this.cmbInvestmentStyleGroup.NullText = "Investment style group ";
            this.cmbInvestmentStyleGroup.Size = new System.Drawing.Size(172, 28);
            this.cmbInvestmentStyleGroup.TabIndex = 42;
            this.cmbInvestmentStyleGroup.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbInvestmentObjective
            // 
            this.cmbInvestmentObjective.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbInvestmentObjective.Location = new System.Drawing.Point(3, 3);
            this.cmbInvestmentObjective.Name = "cmbInvestmentObjective";
            this.cmbInvestmentObjective.NullText = "Investment objective";
            this.cmbInvestmentObjective.Size = new System.Drawing.Size(172, 28);
            this.cmbInvestmentObjective.TabIndex = 41;
            this.cmbInvestmentObjective.ThemeName = "VisualStudio2012Dark";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "add_all_icon_market_lists.png");
            // 
            // txtInitialDate1
            // 
            this.txtInitialDate1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtInitialDate1.Location = new System.Drawing.Point(38, 47);
            this.txtInitialDate1.Name = "txtInitialDate1";
            this.txtInitialDate1.Size = new System.Drawing.Size(74, 24);
            this.txtInitialDate1.TabIndex = 19;
            this.txtInitialDate1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtFinalDate1
            // 
            this.txtFinalDate1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtFinalDate1.Location = new System.Drawing.Point(153, 47);
            this.txtFinalDate1.Name = "txtFinalDate1";
            this.txtFinalDate1.Size = new System.Drawing.Size(74, 24);
            this.txtFinalDate1.TabIndex = 21;
            this.txtFinalDate1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtInitialDate
            // 
            this.txtInitialDate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtInitialDate.Location = new System.Drawing.Point(38, 47);
            this.txtInitialDate.Name = "txtInitialDate";
            this.txtInitialDate.Size = new System.Drawing.Size(74, 24);
            this.txtInitialDate.TabIndex = 21;
            this.txtInitialDate.ThemeName = "VisualStudio2012Dark";
            // 
            // txtFinalDate
            // 
            this.txtFinalDate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtFinalDate.Location = new System.Drawing.Point(153, 47);
            this.txtFinalDate.Name = "txtFinalDate";
            this.txtFinalDate.Size = new System.Drawing.Size(74, 24);
            this.txtFinalDate.TabIndex = 22;
            this.txtFinalDate.ThemeName = "VisualStudio2012Dark";
            // 
            // ctlStockIQDownloadedData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(450, 150);
            this.Name = "ctlStockIQDownloadedData";
            this.Size = new System.Drawing.Size(540, 546);
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowFullInstrName)).EndInit();
            this.chbShowFullInstrName.ResumeLayout(false);
            this.chbShowFullInstrName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            this.tlpFont_Etc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRun)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCalculateRations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProcess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownload)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveAs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvPortfolios)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chbModels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbFunds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbModelPrices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbGroupsPrices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbFundGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbDividends)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbPrices)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFundPromoters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRiskLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFundTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFundPromotesrsGroups)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGlobalCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvestmentObjectiveGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAssetClassExposure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGlobalCategoryGroup)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvestmentStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvestmentStyleGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvestmentObjective)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
