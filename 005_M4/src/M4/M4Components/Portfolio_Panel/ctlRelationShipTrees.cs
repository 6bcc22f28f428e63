/*
 * Shows the user's relationship trees in a checkable tree and keeps them in sync with the formulas
 * web service. The library is a graph of folders holding portfolios, which hold accounts, assets,
 * sub-assets and symbols. AddData downloads the serialized library into _import, along with a list
 * of RIC-to-feed-symbol pairs. LoadStructure then turns that graph into ExxNode nodes, and each
 * node's data points at its model object. Context menus, chosen by node Tag, edit the model, save
 * the whole library through SaveData, then patch the tree; portfolios are built from custodian
 * holdings fetched by client code or by date. DataFeedKey must be set and AddData called before
 * LoadStructure.
 */
using M4.Trading.Forms;
using CommonObjects;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Trading.Forms.TalnetorSD;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace M4.M4Components.Portfolio_Panel
{
    using CutomUI;
    using M4.Forms;
    using M4Components.Portfolio_Panel.Helpers;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Linq.Expressions;

    public partial class ctlRelationShipTrees : UserControl
    {
        /// <summary>
        /// Folder name under the documents directory that NewsLetterStoreTempPath combines and
        /// creates on demand.
        /// </summary>
        private const string TEMP_DIRECTORY = "CustodianFiles";

        public bool AllowCheckFolders;
        /// <summary>
        /// Bold variant of the tree font, used for the root and folder nodes;
        /// numFontSize_ValueChanged replaces it with a new size and keeps its family and style.
        /// </summary>
        private Font DirectoryFont;
        /// <summary>
        /// While this is non-null, LoadStructure returns without rebuilding the tree.
        /// </summary>
        private RICSymbolsAndAssets _symbolsData;
        /// <summary>
        /// Root node of the tree, tagged "custom" and holding _import as data; each LoadStructure
        /// creates a new one.
        /// </summary>
        private ExxNode _tempNode;
        /// <summary>
        /// Feeds whose status was Connected when AddData last ran; the one whose FeedKey equals
        /// DataFeedKey supplies the feed name for service calls.
        /// </summary>
        private List<IDataFeed> _feedsConnected;
        /// <summary>
        /// In-memory library that the tree mirrors. AddData copies the downloaded name, folders and
        /// portfolios into this same instance, every menu action edits its object graph, and
        /// SaveData serializes all of it.
        /// </summary>
        private FolderImport _import;
        private Action<ctlRelationShipTrees> _btnRelatonShipSymbolsClick;
        /// <summary>
        /// Set by AddPortfolio when a stored symbol had no symbol for DataFeedKey and one was
        /// filled in. LoadStructure then saves once and clears the flag, so the filled values reach
        /// the service.
        /// </summary>
        private bool _isUpdateSymbol;
        /// <summary>
        /// Feed name resolved by AddData and sent by GetPortfolios and GetPortfoliosByClientCode;
        /// only AddData assigns it, so it is null before AddData runs.
        /// </summary>
        private string _dataFeedName;
        /// <summary>
        /// RIC-to-feed-symbol pairs deserialized by AddData. When a symbol's DataFeedKey entry is
        /// empty, AddPortfolio looks up the symbol's StraderName here as the RIC; this stays null
        /// if the service returned nothing.
        /// </summary>
        private List<RICWithDataFeed> _allDataFeedsSymbols;
        /// <summary>
        /// Node whose check change started the current cascade. Its handler call opens BeginUpdate,
        /// and only the same node's call closes it, so the nested events raised while children and
        /// parents are checked all run inside one update batch.
        /// </summary>
        private ExxNode _firstCheckedNode;

        /// <summary>
        /// Raised whenever the checked state of a symbol leaf changes (no children, tag "symbol"),
        /// including changes made by a cascade.
        /// </summary>
        public event Action CheckedFilesUpdated;
        public event Action DeletePage;

        public int? MaxCheckedFileNodes = 1;
        /// <summary>
        /// Nodes currently expanded. trvStructure_NodeExpandedChanged keeps this list without
        /// duplicates, and ClearCheckedExpandedNodes drains it.
        /// </summary>
        private readonly List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Nodes currently checked, as seen by trvPortfolios_CheckedChanged. Ancestors unchecked
        /// while that handler is detached are removed by hand, so the list stays in step with the
        /// tree.
        /// </summary>
        private readonly List<RadTreeNode> _checkedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Nodes that get DirectoryFont when the font size changes; LoadStructure empties the list.
        /// </summary>
        private readonly List<ExxNode> directoryNodes = new List<ExxNode>();
        /// <summary>
        /// Taken from the main form's instance when the control is created; a field initializer
        /// runs before the constructor body.
        /// </summary>
        private IDataManager _dataManager = frmMain.GInstance.DataManager;

        /// <summary>
        /// Key of the feed this control works with. It selects the connected feed in AddData, is
        /// added to new portfolios' DataFeedNames, and is the Name of the DataFeedImport entries
        /// read and written for symbols. Set it before calling AddData.
        /// </summary>
        public string DataFeedKey { get; set; } = "";

        public ctlRelationShipTrees(Action<ctlRelationShipTrees> btnRelatonShipSymbolsClick, string FeedKey)
        {
            InitializeComponent();
            // Start with an empty library named "Folder library"; AddData later overwrites its
            // contents in place.
            _import = new FolderImport("Folder library");
            if (DirectoryFont == null)
            {
                DirectoryFont = new Font(trvStructure.Font, FontStyle.Bold);
            }

            // Index 0 of this list is the closed-folder icon that folder nodes reference through
            // ImageIndex = 0, so it has to exist before any folder node is built.
            trvStructure.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            trvStructure.ImageList.Images.Add(IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, "C:\\Windows"));

            // Fill the search modes from the SearchMode enum and select the first. btnSearch_Click
            // treats index 0 as substring matching and any other index as whole-text matching.
            List<string> searchModes = EnumHelper.GetEnumSources(typeof(SearchMode));
            cmbSearchMode.Items.Clear();
            cmbSearchMode.Items.AddRange(searchModes);
            cmbSearchMode.SelectedIndex = 0;

            if (btnRelatonShipSymbolsClick != null)
            {
                _btnRelatonShipSymbolsClick = btnRelatonShipSymbolsClick;
            }

            // These tooltips replace the ones the designer put on the buttons' child elements.
            btnOpenFlagCreatorDialog.ButtonElement.ToolTipText = "Open Flag Dialog";
            btnOpenRelationShipFeesAndReviewDateDialog.ButtonElement.ToolTipText = "Open RelationShip Fees And Review Date Dialog";
        }

        /// <summary>
        /// Each read combines the documents folder with TEMP_DIRECTORY and creates that directory
        /// if it is missing, so callers can write to the returned path straight away.
        /// </summary>
        public string NewsLetterStoreTempPath
        {
            get
            {
                string path = Path.Combine(PathConstants.MyDocuments, TEMP_DIRECTORY);
                Utils.CreateDirectoryIfNotExist(path);
                return path;
            }
        }

        /// <summary>
        /// Downloads the user's relationship trees and the feed symbol list, filling _dataFeedName,
        /// _import and _allDataFeedsSymbols, which tree building and the holdings calls read. Any
        /// exception is shown with its full text in an error box and is not rethrown. Fields
        /// assigned before a failure keep their new values.
        /// </summary>
        public void AddData()
        {
            try
            {
                _feedsConnected = _dataManager.GetFeeds().Where(feed => feed.Status == FeedStatus.Connected).ToList();
                byte[] treesData;
                byte[] symbolsData;
                // FirstOrDefault gives null when no connected feed has this key, and that null is
                // still passed on to GetDataFeedName.
                IDataFeed dataFeed = _feedsConnected.FirstOrDefault(x => x.FeedKey == DataFeedKey);
                _dataFeedName = frmMain.GetDataFeedName(dataFeed);

                using (M4.FormulasService.Service service = new M4.FormulasService.Service())
                {
                    // The timeout is in milliseconds: 600000 allows ten minutes for the two
                    // downloads that follow.
                    service.Timeout = 600000;
                    treesData = service.GetRelationShipTrees(frmMain.GInstance.UserDataBaseName, frmMain.GInstance.UserId);
                    symbolsData = service.GetDataFeedSymbolsByRICSymbols(frmMain.GInstance.UserDataBaseName, _dataFeedName, null);
                }

                if (treesData != null)
                {
                    using (MemoryStream stream = new MemoryStream(treesData))
                    {
                        stream.Position = 0;
                        XmlSerializer serializer = new XmlSerializer(typeof(FolderImport));
                        FolderImport folderImport = (FolderImport)serializer.Deserialize(stream);
                        // Fields are copied into the existing instance instead of replacing
                        // _import, so any object already holding a reference to it, such as an
                        // existing root node's data, sees the loaded library.
                        _import.Name = folderImport.Name;
                        _import.Folders = folderImport.Folders;
                        _import.Portfolios = folderImport.Portfolios;
                    }
                }

                // A null payload leaves _allDataFeedsSymbols as it was (null on first load), and
                // AddPortfolio then finds no fallback symbols.
                if (symbolsData != null)
                {
                    using (MemoryStream stream = new MemoryStream(symbolsData))
                    {
                        stream.Position = 0;
                        XmlSerializer serializer = new XmlSerializer(typeof(List<RICWithDataFeed>));
                        _allDataFeedsSymbols = (List<RICWithDataFeed>)serializer.Deserialize(stream);
                    }
                }
            }
            catch (Exception exception)
            {
                RadMessageBox.Show(exception.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Asks the service for the holding dates stored under a portfolio name and deserializes
        /// them as a list of DateTime. A null reply gives an empty list. Errors are not caught
        /// here, so they reach the caller; mnuRefreshPortfolios_Click passes null as the name.
        /// </summary>
        private List<DateTime> GetDatesFromPortfolio(string portfolio)
        {
            byte[] data;
            using (M4.FormulasService.Service service = new M4.FormulasService.Service())
            {
                data = service.GetPortfolioHoldingDatesFromName(frmMain.GInstance.UserDataBaseName, portfolio);
            }

            if (data == null)
            {
                return new List<DateTime>();
            }

            using (MemoryStream stream = new MemoryStream(data))
            {
                stream.Position = 0;
                XmlSerializer serializer = new XmlSerializer(typeof(List<DateTime>));
                return (List<DateTime>)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Fetches the custodian holdings of one portfolio for one date, using the feed name from
        /// AddData; AddPortfolioWithSave passes the date as yyyy-MM-dd. A null reply gives an empty
        /// list.
        /// </summary>
        private List<CustodialTemplateWithAsset> GetPortfolios(string date, string portfolio)
        {
            byte[] data = null;
            try
            {
                using (M4.FormulasService.Service service = new M4.FormulasService.Service())
                {
                    data = service.GetCustodianPortfololiosAndAllDataWithDataFeedFromDate(frmMain.GInstance.UserDataBaseName, frmMain.GInstance.UserId, _dataFeedName, date, portfolio);
                }

                if (data != null)
                {
                    using (MemoryStream stream = new MemoryStream(data))
                    {
                        stream.Position = 0;
                        XmlSerializer serializer = new XmlSerializer(typeof(List<CustodialTemplateWithAsset>));
                        return (List<CustodialTemplateWithAsset>)serializer.Deserialize(stream);
                    }
                }

                return new List<CustodialTemplateWithAsset>();
            }
            catch (Exception exception)
            {
                // If bytes arrived, the box shows them decoded as ASCII instead of the exception
                // message, so a reply that does not deserialize is shown as received. An empty
                // list is returned, and callers then build a portfolio with no accounts.
                RadMessageBox.Show(data != null ? Encoding.ASCII.GetString(data) : exception.Message, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return new List<CustodialTemplateWithAsset>();
            }
        }

        /// <summary>
        /// Works like GetPortfolios, but selects holdings by client code across all of its
        /// portfolios, with no date; mnuAddPortfolio_Click groups the returned rows by their
        /// Portfolio value. Errors are shown the same way and give an empty list.
        /// </summary>
        private List<CustodialTemplateWithAsset> GetPortfoliosByClientCode(string clientCode)
        {
            byte[] data = null;
            try
            {
                using (M4.FormulasService.Service service = new M4.FormulasService.Service())
                {
                    data = service.GetCustodianPortfololiosAndAllDataWithDataFeedFromClientCode(frmMain.GInstance.UserDataBaseName, frmMain.GInstance.UserId, _dataFeedName, clientCode);
                }

                if (data != null)
                {
                    using (MemoryStream stream = new MemoryStream(data))
                    {
                        stream.Position = 0;
                        XmlSerializer serializer = new XmlSerializer(typeof(List<CustodialTemplateWithAsset>));
                        return (List<CustodialTemplateWithAsset>)serializer.Deserialize(stream);
                    }
                }

                return new List<CustodialTemplateWithAsset>();
            }
            catch (Exception exception)
            {
                RadMessageBox.Show(data != null ? Encoding.ASCII.GetString(data) : exception.Message, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return new List<CustodialTemplateWithAsset>();
            }
        }

        /// <summary>
        /// Serializes and sends the whole library on every edit, not just the changed node. Errors
        /// returned by the service and failures while saving are shown to the user.
        /// </summary>
        public void SaveData()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(FolderImport));
                    serializer.Serialize(stream, _import);
                    // Serializing leaves the position at the end; rewinding lets Read copy the
                    // buffer from its start into data.
                    stream.Position = 0;
                    byte[] data = new byte[stream.Length];
                    stream.Read(data, 0, (int)stream.Length);

                    using (M4.FormulasService.Service service = new M4.FormulasService.Service())
                    {
                        // The service answers with an error string; null or empty means the save
                        // succeeded.
                        string error = service.SaveRelationShipTrees(frmMain.GInstance.UserDataBaseName, data, frmMain.GInstance.UserId);
                        if (!string.IsNullOrEmpty(error))
                        {
                            RadMessageBox.Show(error, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                    }
                }
                catch (Exception exception)
                {
                    RadMessageBox.Show(exception.Message, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from _import. A call from another thread is re-posted to the UI thread
        /// through Invoke, and an exception from that Invoke is swallowed. The tree and the
        /// expanded, checked and directory lists are cleared first, so expansion and checks are
        /// lost on every rebuild.
        /// </summary>
        public void LoadStructure()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action(LoadStructure));
                }
                catch (Exception)
                {
                }
                return;
            }

            if (_symbolsData != null)
            {
                return;
            }

            // Repainting stays suspended until the EndUpdate at the end, which runs even when
            // building failed.
            trvStructure.BeginUpdate();
            trvStructure.Nodes.Clear();
            trvStructure.ShowNodeToolTips = true;
            directoryNodes.Clear();
            _expandedNodes.Clear();
            _checkedNodes.Clear();

            try
            {
                _tempNode = new ExxNode("RelationShip Trees", InstrumentPanelEntityType.Custom)
                {
                    Font = DirectoryFont,
                    CheckType = CheckType.NoCheckBox,
                    Image = Properties.Resources.LiveData_DefaultLists,
                    Tag = "custom",
                    data = _import
                };
                // The row height follows the root image: an image 16 pixels high gives 22.
                _tempNode.ItemHeight = _tempNode.Image.Height + 6;
                // Child folders, their portfolios and everything below them are attached before
                // the root is added to the tree.
                AddFolder(_tempNode, _import);
                trvStructure.Nodes.Add(_tempNode);

                // AddPortfolio raises this flag while filling in missing feed symbols; the library
                // is saved once after the whole tree is built, not once per symbol.
                if (_isUpdateSymbol)
                {
                    _isUpdateSymbol = false;
                    SaveData();
                }
            }
            catch (Exception e)
            {
                // An exception inside AddFolder leaves the tree empty, because the root is added
                // only after AddFolder returns. An example is a currency string that Enum.Parse
                // cannot read. The exception goes to the main form's output.
                frmMain.GInstance.WriteOutput(e);
            }

            try
            {
                trvStructure.EndUpdate();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Before a collapsed node expands, TryShowNodes(true) is called on it if it is an ExxNode;
        /// collapsing does nothing here.
        /// </summary>
        private void trvStructure_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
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
        /// Keeps checks consistent through the hierarchy. Checking a node expands it, checks all
        /// its children, and checks its parent once every sibling is checked. Unchecking a node
        /// unchecks its children and every checked ancestor. Each child change made here raises
        /// this handler again, so the cascade runs recursively.
        /// </summary>
        private void trvPortfolios_CheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            ExxNode node = e.Node as ExxNode;
            if (node == null)
            {
                return;
            }

            if (e.Node.Checked)
            {
                _checkedNodes.Add(e.Node);
            }
            else
            {
                _checkedNodes.Remove(e.Node);
            }

            // A symbol leaf is a node tagged "symbol" with an empty Childs list; such nodes skip
            // the downward cascade.
            bool isFileNode = node.Childs.Count == 0 && node.Tag.ToString() == "symbol";
            if (isFileNode && CheckedFilesUpdated != null)
            {
                CheckedFilesUpdated();
            }

            // The first call of a cascade opens a single update batch, which the matching call at
            // the end closes.
            if (_firstCheckedNode == null)
            {
                _firstCheckedNode = node;
                trvStructure.BeginUpdate();
            }

            ExxNode parent = node.Parent as ExxNode;
            // Expanding shows the children that the loop below is about to check.
            if (node.Checked && node.Childs.Count > 0 && !node.Expanded)
            {
                node.Expand();
            }

            if (node.Checked)
            {
                if (!isFileNode)
                {
                    for (int i = 0; i < node.Childs.Count; i++)
                    {
                        if (!node.Childs[i].Checked)
                        {
                            node.Childs[i].Checked = true;
                        }
                    }
                }

                // Example: a sub-asset has three symbols and two are checked. Checking the third
                // finds all three checked and checks the sub-asset; that check's own handler call
                // then repeats the test one level up.
                if (parent != null && !parent.Checked)
                {
                    bool allChildrenChecked = true;
                    for (int i = 0; i < parent.Childs.Count; i++)
                    {
                        if (!parent.Childs[i].Checked)
                        {
                            allChildrenChecked = false;
                        }
                    }

                    if (allChildrenChecked)
                    {
                        parent.Checked = true;
                    }
                }
            }
            else
            {
                if (!isFileNode)
                {
                    for (int i = 0; i < node.Childs.Count; i++)
                    {
                        if (node.Childs[i].Checked)
                        {
                            node.Childs[i].Checked = false;
                        }
                    }
                }

                // This handler is detached while ancestors are unchecked; otherwise each
                // ancestor's uncheck would run the downward cascade and clear its other children
                // too. Because the handler does not run for them, they are removed from
                // _checkedNodes here.
                trvStructure.NodeCheckedChanged -= trvPortfolios_CheckedChanged;
                // Walks up until a node has no parent, and stops early if a parent is not an
                // ExxNode.
                for (ExxNode current = node; current != null && current.Parent != null; current = current.Parent as ExxNode)
                {
                    if (current.Parent.Checked)
                    {
                        current.Parent.Checked = false;
                        _checkedNodes.Remove(current.Parent);
                    }
                }
                trvStructure.NodeCheckedChanged += trvPortfolios_CheckedChanged;
            }

            if (_checkedNodes.Count == 1)
            {
                GetFileNodes(trvStructure.Nodes);
            }
            else if (_checkedNodes.Count == 0)
            {
                // With nothing checked, every symbol node's CheckType is reset to CheckBox.
                foreach (ExxNode fileNode in GetFileNodes(trvStructure.Nodes))
                {
                    fileNode.CheckType = CheckType.CheckBox;
                }
            }

            // Only the call for the node that opened the batch ends it, after all nested calls
            // have returned.
            if (node == _firstCheckedNode)
            {
                _firstCheckedNode = null;
                trvStructure.EndUpdate();
            }
        }

        private void trvStructure_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// Records expansion in _expandedNodes. Expanding a node also expands its parent, which
        /// raises this event again, so the whole chain up to the root opens. Once a node has other
        /// children, its placeholder child named "..." is removed; a node whose only child is "..."
        /// keeps it.
        /// </summary>
        private void trvStructure_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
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

                if (e.Node.Nodes.Count > 1 && e.Node.Nodes.Any(x => x.Name == "..."))
                {
                    e.Node.Nodes.Remove("...");
                }
            }
            else if (_expandedNodes.Contains(e.Node))
            {
                _expandedNodes.Remove(e.Node);
            }
        }

        /// <summary>
        /// Returns the full path of the first checked symbol node in depth-first order, or null
        /// when no symbol is checked.
        /// </summary>
        public string GetCheckedFilePath()
        {
            string path = null;
            List<ExxNode> checkedFileNodes = GetFileNodes(trvStructure.Nodes, false, true);
            if (checkedFileNodes != null && checkedFileNodes.Count > 0)
            {
                path = checkedFileNodes[0].FullPath;
            }
            return path;
        }

        /// <summary>
        /// Returns the second segment of the first checked symbol's FullPath, split on a backslash,
        /// which is the top-level folder under the root: "RelationShip Trees\A\P\..." gives "A".
        /// Returns an empty string when no symbol is checked.
        /// </summary>
        public string getCustodianName()
        {
            List<ExxNode> checkedFileNodes = GetFileNodes(trvStructure.Nodes, false, true);
            if (checkedFileNodes != null && checkedFileNodes.Count > 0)
            {
                return checkedFileNodes[0].FullPath.Split('\\')[1];
            }
            return "";
        }

        /// <summary>
        /// Wraps the tree's node collection in an ExxNodeList and walks it with the filters given.
        /// </summary>
        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes, bool onlyVisble, bool onlyChecked)
        {
            ExxNodeList exxNodes = new ExxNodeList(nodes);
            return GetFileNodes(exxNodes, onlyVisble, onlyChecked);
        }

        /// <summary>
        /// Depth-first walk over the Childs lists that collects nodes tagged "symbol" which pass
        /// the filters. The filters apply to each node alone: a hidden or unchecked parent is still
        /// descended into, so its matching descendants are still returned. Nodes with a null Tag
        /// are never collected.
        /// </summary>
        private List<ExxNode> GetFileNodes(ExxNodeList nodes, bool onlyVisble, bool onlyChecked)
        {
            List<ExxNode> fileNodes = new List<ExxNode>();
            if (nodes != null)
            {
                foreach (ExxNode node in nodes)
                {
                    bool include = true;
                    if (onlyVisble && !node.Visible)
                    {
                        include = false;
                    }
                    if (onlyChecked && !node.Checked)
                    {
                        include = false;
                    }
                    if (include && node.Tag != null && node.Tag.ToString() == "symbol")
                    {
                        fileNodes.Add(node);
                    }
                    fileNodes.AddRange(GetFileNodes(node.Childs, onlyVisble, onlyChecked));
                }
            }
            return fileNodes;
        }

        /// <summary>
        /// Returns all symbol nodes, ignoring visibility and check state.
        /// </summary>
        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes)
        {
            return GetFileNodes(nodes, false, false);
        }

        /// <summary>
        /// Collects non-symbol nodes in pre-order. Descent stops at a symbol node, which is neither
        /// added nor walked.
        /// </summary>
        private List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
        {
            List<ExxNode> result = new List<ExxNode>();
            if (nodes != null)
            {
                foreach (ExxNode node in nodes)
                {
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
        /// Returns every node in pre-order: a node, then its subtree, then its next sibling.
        /// </summary>
        private List<ExxNode> GetAllNodes(ExxNodeList nodes)
        {
            List<ExxNode> result = new List<ExxNode>();
            if (nodes != null)
            {
                foreach (ExxNode node in nodes)
                {
                    result.Add(node);
                    result.AddRange(GetAllNodes(node.Childs));
                }
            }
            return result;
        }

        /// <summary>
        /// Appends the given children and every node below them to childrenToExpand in pre-order.
        /// Nothing is expanded here; the caller makes these nodes visible.
        /// </summary>
        private void ExpandChildren(ExxNodeList children, List<ExxNode> childrenToExpand)
        {
            if (children.Count > 0)
            {
                foreach (ExxNode child in children)
                {
                    childrenToExpand.Add(child);
                    ExpandChildren(child.Childs, childrenToExpand);
                }
            }
        }

        /// <summary>
        /// Filters the tree by the search text, hiding nodes that do not match and showing matches
        /// together with their ancestors and descendants, all inside one update batch.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            List<ExxNode> childrenToShow = new List<ExxNode>();
            trvStructure.BeginUpdate();
            // Index 0 of the mode list means substring matching; any other index compares the
            // whole text.
            bool containsMode = cmbSearchMode.SelectedIndex == 0;

            if (!string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                // Both sides are lower-cased, so matching ignores case: "abc" finds "ABC Ltd" in
                // substring mode, but only "abc" or "ABC" in exact mode.
                string searchText = txtSearch.Text.ToLower();
                List<ExxNode> allNodes = GetAllNodes(new ExxNodeList(trvStructure.Nodes));
                foreach (ExxNode node in allNodes)
                {
                    string nodeText = node.Text.ToLower();
                    bool matches = containsMode ? nodeText.Contains(searchText) : nodeText == searchText;
                    // A node that does not match is hidden; if a later match is its descendant,
                    // that match makes it visible again.
                    if (!matches)
                    {
                        node.Visible = false;
                        continue;
                    }

                    node.Visible = true;
                    // Ancestors are collected nearest first through ExtendedParent, then shown and
                    // expanded from the root downward.
                    List<ExxNode> parents = new List<ExxNode>();
                    for (ExxNode parent = node.ExtendedParent; parent != null; parent = parent.ExtendedParent)
                    {
                        parents.Add(parent);
                    }

                    for (int i = parents.Count - 1; i >= 0; i--)
                    {
                        parents[i].Visible = true;
                        parents[i].Expand();
                    }

                    // Descendants of a match are gathered and shown after the loop, because the
                    // loop would hide the ones that do not match when it reaches them later.
                    // Example: "abc" matches account "ABC Ltd"; its assets fail the test and are
                    // hidden during the loop, then shown again below.
                    if (node.Childs.Count > 0)
                    {
                        ExpandChildren(node.Childs, childrenToShow);
                    }
                }

                for (int i = childrenToShow.Count - 1; i >= 0; i--)
                {
                    childrenToShow[i].Visible = true;
                }
            }
            else
            {
                // An empty or whitespace search shows every node again. GetAllNonFileNodes stops
                // at symbols, so the second walk covers the symbol nodes.
                foreach (ExxNode node in GetAllNonFileNodes(new ExxNodeList(trvStructure.Nodes)))
                {
                    node.Visible = true;
                }
                foreach (ExxNode node in GetFileNodes(trvStructure.Nodes))
                {
                    node.Visible = true;
                }
            }

            trvStructure.EndUpdate();
        }

        /// <summary>
        /// The new fonts keep their family and style and take the spinner value, whose designer
        /// minimum is 4. The tree font restyles all rows, and DirectoryFont is then given to the
        /// nodes in directoryNodes.
        /// </summary>
        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            trvStructure.Font = new Font(trvStructure.Font.FontFamily, (float)numFontSize.Value, trvStructure.Font.Style);
            DirectoryFont = new Font(DirectoryFont.FontFamily, (float)numFontSize.Value, DirectoryFont.Style);
            foreach (ExxNode node in directoryNodes)
            {
                node.Font = DirectoryFont;
            }
        }

        /// <summary>
        /// Unchecks every checked node when asked, with each uncheck running the check handler's
        /// cascade. It also collapses every tracked expanded node when asked, all within one update
        /// batch.
        /// </summary>
        public void ClearCheckedExpandedNodes(bool checkedNodes, bool expandedNodes)
        {
            trvStructure.BeginUpdate();
            if (checkedNodes)
            {
                foreach (RadTreeNode node in trvStructure.CheckedNodes)
                {
                    node.Checked = false;
                }
            }

            if (expandedNodes)
            {
                // Collapsing raises trvStructure_NodeExpandedChanged, which removes the node from
                // _expandedNodes, so the loop normally drains the list one node per pass. A node
                // whose Collapse throws is dropped by hand. The counter ends the loop if
                // collapsing stops shrinking the list: with 3 nodes, any entries left after 4
                // collapse attempts are cleared.
                int initialCount = _expandedNodes.Count;
                int attempts = 0;
                while (_expandedNodes.Count > 0)
                {
                    if (attempts > initialCount)
                    {
                        _expandedNodes.Clear();
                    }
                    else
                    {
                        try
                        {
                            _expandedNodes[0].Collapse();
                        }
                        catch (Exception)
                        {
                            _expandedNodes.RemoveAt(0);
                        }
                    }
                    attempts++;
                }
            }
            trvStructure.EndUpdate();
        }

        /// <summary>
        /// Builds a StructuredSymbol for each checked node tagged "symbol", passing its
        /// ManagerSymbol data. The first argument joins the Name values of the four ancestors,
        /// which under AddPortfolio's layout are the portfolio, account, asset and sub-asset,
        /// giving "P/Ac/As/Sub".
        /// </summary>
        public List<StructuredSymbol> GetCheckedStructuredSymbolsSymbols()
        {
            IEnumerable<ExxNode> symbolNodes = trvStructure.CheckedNodes
                .Where(n => n.Tag.ToString() == "symbol")
                .Select(n => n as ExxNode);
            List<StructuredSymbol> symbols = new List<StructuredSymbol>();
            if (symbolNodes != null)
            {
                foreach (ExxNode node in symbolNodes)
                {
                    string path = node.Parent.Parent.Parent.Parent.Name + "/" + node.Parent.Parent.Parent.Name + "/" + node.Parent.Parent.Name + "/" + node.Parent.Name;
                    symbols.Add(new StructuredSymbol(path, node.data as ManagerSymbol, node.GetFullExtendedPath(false), node.ToolTipText, null, null));
                }
            }
            return symbols;
        }

        /// <summary>
        /// Right-click handler. It selects the node under the cursor, because every menu handler
        /// acts on trvStructure.SelectedNode. It then picks a menu by the node's Tag: the root
        /// ("custom") gets ctxZeroLevel, folders ("d") get ctxFolder, and all other tags share
        /// ctxMenu.
        /// </summary>
        private void trvStructure_NodeMouseDown_1(object sender, RadTreeViewMouseEventArgs e)
        {
            if (e.OriginalEventArgs.Button != MouseButtons.Right)
            {
                return;
            }

            e.Node.Selected = true;
            // The menu is shown at the cursor's screen position, offset by this control's Left and
            // Top.
            Point location = new Point(Cursor.Position.X + this.Left, Cursor.Position.Y + this.Top);
            string tag = e.Node.Tag.ToString();

            if (tag == "custom")
            {
                ctxZeroLevel.Show(location);
                return;
            }
            if (tag == "d")
            {
                ctxFolder.Show(location);
                return;
            }

            // ctxMenu is shared and relabelled for each node kind, so Create and Refresh are made
            // visible first; an earlier right-click may have collapsed them.
            ctxMenu.Items["mnuCreate"].Visibility = ElementVisibility.Visible;
            ctxMenu.Items["mnuRefresh"].Visibility = ElementVisibility.Visible;
            if (tag == "portfolio")
            {
                // Create always makes the next level down (portfolio, account, asset, subAsset,
                // symbol), while Edit and Delete act on the node's own kind. Refresh stays visible
                // only for portfolios, and symbols get no Create.
                ctxMenu.Items["mnuCreate"].Text = "Create account";
                ctxMenu.Items["mnuEdit"].Text = "Edit portfolio";
                ctxMenu.Items["mnuDelete"].Text = "Delete portfolio";
            }
            else if (tag == "account")
            {
                ctxMenu.Items["mnuCreate"].Text = "Create asset";
                ctxMenu.Items["mnuEdit"].Text = "Edit account";
                ctxMenu.Items["mnuDelete"].Text = "Delete account";
                ctxMenu.Items["mnuRefresh"].Visibility = ElementVisibility.Collapsed;
            }
            else if (tag == "asset")
            {
                ctxMenu.Items["mnuCreate"].Text = "Create subAsset";
                ctxMenu.Items["mnuEdit"].Text = "Edit asset";
                ctxMenu.Items["mnuDelete"].Text = "Delete asset";
                ctxMenu.Items["mnuRefresh"].Visibility = ElementVisibility.Collapsed;
            }
            else if (tag == "subAsset")
            {
                ctxMenu.Items["mnuCreate"].Text = "Create symbol";
                ctxMenu.Items["mnuEdit"].Text = "Edit subAsset";
                ctxMenu.Items["mnuDelete"].Text = "Delete subAsset";
                ctxMenu.Items["mnuRefresh"].Visibility = ElementVisibility.Collapsed;
            }
            else if (tag == "symbol")
            {
                ctxMenu.Items["mnuCreate"].Visibility = ElementVisibility.Collapsed;
                ctxMenu.Items["mnuEdit"].Text = "Edit symbol";
                ctxMenu.Items["mnuDelete"].Text = "Delete symbol";
                ctxMenu.Items["mnuRefresh"].Visibility = ElementVisibility.Collapsed;
            }

            ctxMenu.Show(location);
        }

        /// <summary>
        /// Adds a child under the selected node. The kind is the second space-separated word of the
        /// clicked item's AccessibleDescription, so a description of "Create asset" gives "asset".
        /// selectedNode.data is then cast to the parent's model type for that kind. A blank name or
        /// a cancelled symbol dialog returns with nothing changed. Otherwise the model is updated
        /// first, then SaveData runs, then the tree is changed.
        /// </summary>
        private void mnuCreate_Click(object sender, EventArgs e)
        {
            ExxNode selectedNode = trvStructure.SelectedNode as ExxNode;
            if (selectedNode == null)
            {
                return;
            }

            string type = (sender as RadMenuItem).AccessibleDescription.Split(' ')[1];
            ExxNode newNode = null;
            frmInputText inputForm = new frmInputText();
            inputForm.Width += 100;

            if (type == "account")
            {
                string name = inputForm.GetText("", "Account", "Name:", false, CharacterCasing.Normal);
                if (string.IsNullOrWhiteSpace(name))
                {
                    return;
                }
                AccountImport account = new AccountImport(name);
                newNode = new ExxNode(name, InstrumentPanelEntityType.Custom) { Tag = type, CheckType = CheckType.CheckBox, data = account };
                ((PortfolioImport)selectedNode.data).Accounts.Add(account);
            }
            else if (type == "asset")
            {
                string name = inputForm.GetText("", "Asset", "Name:", false, CharacterCasing.Normal);
                if (string.IsNullOrWhiteSpace(name))
                {
                    return;
                }
                AssetImport asset = new AssetImport(name);
                newNode = new ExxNode(name, InstrumentPanelEntityType.Custom) { Tag = type, CheckType = CheckType.CheckBox, data = asset };
                ((AccountImport)selectedNode.data).Assets.Add(asset);
            }
            else if (type == "subAsset")
            {
                string name = inputForm.GetText("", "SubAsset", "Name:", false, CharacterCasing.Normal);
                if (string.IsNullOrWhiteSpace(name))
                {
                    return;
                }
                SubAssetImport subAsset = new SubAssetImport(name);
                newNode = new ExxNode(name, InstrumentPanelEntityType.Custom) { Tag = type, CheckType = CheckType.CheckBox, data = subAsset };
                ((AssetImport)selectedNode.data).SubAssets.Add(subAsset);
            }
            else if (type == "symbol")
            {
                // The symbol is entered through frmCreateOrEditSymbol; a null result means the
                // dialog was cancelled.
                ManagerSymbol managerSymbol = new frmCreateOrEditSymbol().GetManagerSymbol(null, true);
                if (managerSymbol == null)
                {
                    return;
                }
                // The stored SymbolImport copies the dialog's fields, with Currency kept as its
                // enum name so AddPortfolio can parse it back on the next load.
                SymbolImport symbolImport = new SymbolImport
                {
                    StraderName = managerSymbol.StraderName,
                    Decimals = managerSymbol.Decimals,
                    TickSize = managerSymbol.TickSize,
                    PipSize = managerSymbol.PipSize,
                    PipFraction = managerSymbol.PipFraction,
                    Entry = managerSymbol.Entry,
                    Quantity = managerSymbol.Quantity,
                    Multiplier = managerSymbol.Multiplier,
                    Currency = managerSymbol.Currency.ToString(),
                    ISIN = managerSymbol.ISIN,
                    CUSIP = managerSymbol.CUSIP,
                    Description = managerSymbol.Description,
                    Exchange = managerSymbol.Exchange,
                    CustodianName = managerSymbol.CustodianName
                };
                // The ManagerSymbol's Name is stored as this feed's symbol under DataFeedKey.
                symbolImport.DataFeedNameList.Add(new DataFeedImport(DataFeedKey, managerSymbol.Name));
                // The node's data is the ManagerSymbol, not the SymbolImport; edit and delete find
                // the SymbolImport again by StraderName in the parent's Symbols list.
                newNode = new ExxNode(symbolImport.StraderName, InstrumentPanelEntityType.Custom) { Tag = type, CheckType = CheckType.CheckBox, data = managerSymbol };
                ((SubAssetImport)selectedNode.data).Symbols.Add(symbolImport);
            }

            SaveData();
            trvStructure.BeginUpdate();
            // ExxNode keeps Childs alongside Nodes, and both must change together: the search and
            // symbol walks read Childs, while RefreshPortfolios reads Nodes.
            selectedNode.Childs.Add(newNode);
            selectedNode.Nodes.Add(newNode);
            trvStructure.EndUpdate();
        }

        /// <summary>
        /// Renames or re-edits the selected node, taking the kind from AccessibleDescription as
        /// mnuCreate_Click does. The model changes first, then SaveData runs, then the node's Name
        /// and Text are set to the new name. Blank input or a cancelled dialog changes nothing.
        /// </summary>
        private void mnuEdit_Click(object sender, EventArgs e)
        {
            ExxNode selectedNode = trvStructure.SelectedNode as ExxNode;
            if (selectedNode == null)
            {
                return;
            }

            string type = (sender as RadMenuItem).AccessibleDescription.Split(' ')[1];
            string newName = null;

            if (type == "portfolio")
            {
                newName = new frmInputText().GetText(selectedNode.Text, "Portfolio", "Name:", false, CharacterCasing.Normal);
                if (string.IsNullOrWhiteSpace(newName))
                {
                    return;
                }
                ((PortfolioImport)selectedNode.data).Name = newName;
            }

            if (type == "account")
            {
                newName = new frmInputText().GetText(selectedNode.Text, "Account", "Name:", false, CharacterCasing.Normal);
                if (string.IsNullOrWhiteSpace(newName))
                {
                    return;
                }
                ((AccountImport)selectedNode.data).Name = newName;
            }
            else if (type == "asset")
            {
                newName = new frmInputText().GetText(selectedNode.Text, "Asset", "Name:", false, CharacterCasing.Normal);
                if (string.IsNullOrWhiteSpace(newName))
                {
                    return;
                }
                ((AssetImport)selectedNode.data).Name = newName;
            }
            else if (type == "subAsset")
            {
                newName = new frmInputText().GetText(selectedNode.Text, "SubAsset", "Name:", false, CharacterCasing.Normal);
                if (string.IsNullOrWhiteSpace(newName))
                {
                    return;
                }
                ((SubAssetImport)selectedNode.data).Name = newName;
            }
            else if (type == "symbol")
            {
                // The SymbolImport is found by the old StraderName before the dialog opens,
                // because the dialog may change that name; with duplicate names, the first match
                // is edited.
                ManagerSymbol symbolManager = selectedNode.data as ManagerSymbol;
                SymbolImport symbolImport = ((selectedNode.Parent as ExxNode).data as SubAssetImport).Symbols
                    .FirstOrDefault(x => x.StraderName == symbolManager.StraderName);
                symbolManager = new frmCreateOrEditSymbol().GetManagerSymbol(symbolManager, true);
                if (symbolManager == null)
                {
                    return;
                }

                selectedNode.data = symbolManager;
                symbolImport.StraderName = symbolManager.StraderName;
                symbolImport.Decimals = symbolManager.Decimals;
                symbolImport.TickSize = symbolManager.TickSize;
                symbolImport.PipSize = symbolManager.PipSize;
                symbolImport.PipFraction = symbolManager.PipFraction;
                symbolImport.Entry = symbolManager.Entry;
                symbolImport.Quantity = symbolManager.Quantity;
                symbolImport.Multiplier = symbolManager.Multiplier;
                symbolImport.Currency = symbolManager.Currency.ToString();
                symbolImport.ISIN = symbolManager.ISIN;
                symbolImport.CUSIP = symbolManager.CUSIP;
                symbolImport.Description = symbolManager.Description;
                symbolImport.Exchange = symbolManager.Exchange;
                symbolImport.CustodianName = symbolManager.CustodianName;
                // Only the entry whose Name is DataFeedKey gets the new feed symbol; entries for
                // other feeds stay as they were.
                symbolImport.DataFeedNameList.FirstOrDefault(x => x.Name == DataFeedKey).Symbol = symbolManager.Name;
                newName = symbolImport.StraderName;
            }

            SaveData();
            trvStructure.BeginUpdate();
            selectedNode.Name = newName;
            selectedNode.Text = newName;
            trvStructure.EndUpdate();
        }

        /// <summary>
        /// Deletes the selected node after a Yes/No confirmation. The model object is removed from
        /// the parent node's data list, for example FolderImport.Portfolios for a portfolio. The
        /// library is then saved and the node is removed from both Childs and Nodes, taking its
        /// subtree with it.
        /// </summary>
        private void mnuDelete_Click(object sender, EventArgs e)
        {
            RadTreeNode selectedNode = trvStructure.SelectedNode;
            ExxNode node = selectedNode as ExxNode;
            if (node == null)
            {
                return;
            }

            string type = (sender as RadMenuItem).AccessibleDescription.Split(' ')[1];
            if (RadMessageBox.Show("Will you really want to delete " + type + " " + selectedNode.Text, "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            ExxNode parentNode = node.Parent as ExxNode;
            if (type == "portfolio")
            {
                List<PortfolioImport> portfolios = (parentNode.data as FolderImport).Portfolios;
                portfolios.Remove(node.data as PortfolioImport);
            }

            if (type == "account")
            {
                List<AccountImport> accounts = (parentNode.data as PortfolioImport).Accounts;
                accounts.Remove(node.data as AccountImport);
            }
            else if (type == "asset")
            {
                List<AssetImport> assets = (parentNode.data as AccountImport).Assets;
                assets.Remove(node.data as AssetImport);
            }
            else if (type == "subAsset")
            {
                List<SubAssetImport> subAssets = (parentNode.data as AssetImport).SubAssets;
                subAssets.Remove(node.data as SubAssetImport);
            }
            else if (type == "symbol")
            {
                List<SymbolImport> symbols = (parentNode.data as SubAssetImport).Symbols;
                ManagerSymbol symbolManager = node.data as ManagerSymbol;
                // Symbols are matched by StraderName, so only the first SymbolImport with that
                // name is removed.
                SymbolImport symbolImport = symbols.FirstOrDefault(x => x.StraderName == symbolManager.StraderName);
                symbols.Remove(symbolImport);
            }

            SaveData();
            trvStructure.BeginUpdate();
            parentNode.Childs.Remove(node);
            node.Parent.Nodes.Remove(selectedNode);
            trvStructure.EndUpdate();
        }

        /// <summary>
        /// Creates a folder under the selected root or folder node, whose data is a FolderImport,
        /// then fills it at once through mnuAddPortfolio_Click. There is no save here: that call
        /// ends with SaveData, which stores the new folder together with its portfolios.
        /// </summary>
        private void mnuCreateFolder_Click(object sender, EventArgs e)
        {
            ExxNode selectedNode = trvStructure.SelectedNode as ExxNode;
            if (selectedNode == null)
            {
                return;
            }

            string name = new frmInputText().GetText("", "Folder", "Name:", false, CharacterCasing.Normal);
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            // ImageIndex 0 is the folder icon added in the constructor.
            FolderImport folder = new FolderImport(name);
            ExxNode folderNode = new ExxNode(name, InstrumentPanelEntityType.Directory)
            {
                Font = DirectoryFont,
                ImageIndex = 0,
                Tag = "d",
                CheckType = CheckType.NoCheckBox,
                data = folder
            };
            ((FolderImport)selectedNode.data).Folders.Add(folder);

            trvStructure.BeginUpdate();
            selectedNode.Childs.Add(folderNode);
            selectedNode.Nodes.Add(folderNode);
            trvStructure.EndUpdate();

            // The new folder's text also serves as the client code query: mnuAddPortfolio_Click
            // uses the part before the first underscore.
            mnuAddPortfolio_Click(folderNode);
        }

        /// <summary>
        /// Renames a folder, first in its FolderImport and then in the tree after saving; blank
        /// input cancels.
        /// </summary>
        private void mnuEditFolder_Click(object sender, EventArgs e)
        {
            ExxNode selectedNode = trvStructure.SelectedNode as ExxNode;
            if (selectedNode == null)
            {
                return;
            }

            string name = new frmInputText().GetText(selectedNode.Text, "Folder", "Name:", false, CharacterCasing.Normal);
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            ((FolderImport)selectedNode.data).Name = name;
            SaveData();
            trvStructure.BeginUpdate();
            selectedNode.Name = name;
            selectedNode.Text = name;
            trvStructure.EndUpdate();
        }

        /// <summary>
        /// Removes a folder and everything below it from its parent's Folders list and from the
        /// tree, after a Yes/No confirmation; the parent is the root or another folder.
        /// </summary>
        private void mnuDeleteFolder_Click(object sender, EventArgs e)
        {
            RadTreeNode selectedNode = trvStructure.SelectedNode;
            ExxNode node = selectedNode as ExxNode;
            if (node == null)
            {
                return;
            }

            if (RadMessageBox.Show("Will you really want to delete folder " + selectedNode.Text, "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
            {
                ExxNode parentNode = node.Parent as ExxNode;
                List<FolderImport> folders = (parentNode.data as FolderImport).Folders;
                folders.Remove(node.data as FolderImport);
                SaveData();
                trvStructure.BeginUpdate();
                parentNode.Childs.Remove(node);
                node.Parent.Nodes.Remove(selectedNode);
                trvStructure.EndUpdate();
            }
        }

        /// <summary>
        /// Recursively turns the child folders of folderParent into folder nodes. For each folder,
        /// its portfolios are added before its subfolders, so portfolios are listed above
        /// subfolders.
        /// </summary>
        private void AddFolder(ExxNode folderNode, FolderImport folderParent)
        {
            foreach (FolderImport child in folderParent.Folders)
            {
                ExxNode childExxNode = new ExxNode(child.Name, InstrumentPanelEntityType.Directory)
                {
                    Font = DirectoryFont,
                    ImageIndex = 0,
                    Tag = "d",
                    CheckType = CheckType.NoCheckBox,
                    data = child,
                };
                folderNode.Nodes.Add(childExxNode);
                folderNode.Childs.Add(childExxNode);

                foreach (PortfolioImport portfolioImport in child.Portfolios)
                {
                    AddPortfolio(childExxNode, portfolioImport, child);
                }

                AddFolder(childExxNode, child);
            }
        }

        /// <summary>
        /// Builds a stored portfolio's subtree in stored order: portfolio, accounts, assets,
        /// sub-assets, symbols. Each symbol node holds a ManagerSymbol rebuilt from its
        /// SymbolImport.
        /// </summary>
        private void AddPortfolio(ExxNode folderNode, PortfolioImport portfolio, FolderImport folder)
        {
            ExxNode portfolioNode = new ExxNode(portfolio.Name, InstrumentPanelEntityType.Portfolio)
            {
                Tag = "portfolio",
                CheckType = CheckType.CheckBox,
                data = portfolio
            };
            folderNode.Nodes.Add(portfolioNode);
            folderNode.Childs.Add(portfolioNode);

            foreach (AccountImport account in portfolio.Accounts)
            {
                ExxNode accountNode = new ExxNode(account.Name, InstrumentPanelEntityType.Custom) { Tag = "account", CheckType = CheckType.CheckBox, data = account };
                portfolioNode.Childs.Add(accountNode);
                portfolioNode.Nodes.Add(accountNode);

                foreach (AssetImport asset in account.Assets)
                {
                    ExxNode assetNode = new ExxNode(asset.Name, InstrumentPanelEntityType.Custom) { Tag = "asset", CheckType = CheckType.CheckBox, data = asset };
                    accountNode.Childs.Add(assetNode);
                    accountNode.Nodes.Add(assetNode);

                    foreach (SubAssetImport subAsset in asset.SubAssets)
                    {
                        ExxNode subAssetNode = new ExxNode(subAsset.Name, InstrumentPanelEntityType.Custom) { Tag = "subAsset", CheckType = CheckType.CheckBox, data = subAsset };
                        assetNode.Childs.Add(subAssetNode);
                        assetNode.Nodes.Add(subAssetNode);

                        foreach (SymbolImport symbol in subAsset.Symbols)
                        {
                            // Reads the stored feed symbol for DataFeedKey; a missing entry or an
                            // empty value starts the fallback below.
                            string dataFeedSymbol = symbol.DataFeedNameList.FirstOrDefault(x => x.Name == DataFeedKey)?.Symbol;
                            if (string.IsNullOrEmpty(dataFeedSymbol))
                            {
                                _isUpdateSymbol = true;
                                // Fallback: take the feed symbol whose RIC equals this StraderName
                                // in _allDataFeedsSymbols, and write it into the existing entry or
                                // a new one. Example: StraderName "R1" with no entry for the key
                                // and a pair "R1" to "F1" stores "F1" under the key. If nothing
                                // matches, null is stored and the flag is still set.
                                dataFeedSymbol = _allDataFeedsSymbols?.FirstOrDefault(x => x.RIC == symbol.StraderName)?.DataFeedSymbol;
                                DataFeedImport dataFeedImport = symbol.DataFeedNameList.FirstOrDefault(x => x.Name == DataFeedKey);
                                if (dataFeedImport != null)
                                {
                                    dataFeedImport.Symbol = dataFeedSymbol;
                                }
                                else
                                {
                                    symbol.DataFeedNameList.Add(new DataFeedImport(DataFeedKey, dataFeedSymbol));
                                }
                            }

                            // Enum.Parse throws on a currency string that is not a CurrencyType
                            // name, which aborts the build in LoadStructure.
                            ManagerSymbol managerSymbol = new ManagerSymbol(dataFeedSymbol)
                            {
                                StraderName = symbol.StraderName,
                                Decimals = symbol.Decimals,
                                TickSize = symbol.TickSize,
                                PipSize = symbol.PipSize,
                                PipFraction = symbol.PipFraction,
                                Entry = symbol.Entry,
                                Quantity = symbol.Quantity,
                                Multiplier = symbol.Multiplier,
                                Currency = (CurrencyType)Enum.Parse(typeof(CurrencyType), symbol.Currency),
                                ISIN = symbol.ISIN,
                                CUSIP = symbol.CUSIP,
                                CustodianName = symbol.CustodianName,
                                Description = symbol.Description,
                                Exchange = symbol.Exchange
                            };
                            ExxNode symbolNode = new ExxNode(symbol.StraderName, InstrumentPanelEntityType.Symbol) { Tag = "symbol", CheckType = CheckType.CheckBox, data = managerSymbol };
                            subAssetNode.Childs.Add(symbolNode);
                            subAssetNode.Nodes.Add(symbolNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the names of portfolios in folderParent's subfolders, at any depth, whose
        /// DataFeedNames does not contain DataFeedKey. Portfolios held directly by folderParent are
        /// not read.
        /// </summary>
        public List<string> GetPortfolioNames(FolderImport folderParent)
        {
            List<string> names = new List<string>();
            foreach (FolderImport folder in folderParent.Folders)
            {
                foreach (PortfolioImport portfolio in folder.Portfolios)
                {
                    if (!portfolio.DataFeedNames.Any(x => x == DataFeedKey))
                    {
                        names.Add(portfolio.Name);
                    }
                }

                names.AddRange(GetPortfolioNames(folder));
            }
            return names;
        }

        /// <summary>
        /// Rebuilds an existing portfolio node from holdings for a date. The caller must already
        /// have removed the old PortfolioImport from the folder. Here the new one is appended to
        /// the folder's list, the node's children are replaced, and the node is renamed and pointed
        /// at the new portfolio. The library is saved last.
        /// </summary>
        private void AddPortfolioWithSave(ExxNode folderNode, ExxNode portfolioNode, string name, string date)
        {
            List<CustodialTemplateWithAsset> holdings = GetPortfolios(DateTime.Parse(date).ToString("yyyy-MM-dd"), name);
            // If the requested date has no holdings, the latest stored holding date on or before
            // it is used: with dates on days 10, 12 and 20 and day 15 requested, day 12 is chosen.
            // If no date qualifies, closestDate stays DateTime.MinValue and that date is queried.
            if (holdings.Count == 0)
            {
                List<DateTime> holdingDates = GetDatesFromPortfolio(name);
                DateTime closestDate = DateTime.MinValue;
                DateTime requestedDate = DateTime.Parse(date);
                foreach (DateTime holdingDate in holdingDates)
                {
                    if (holdingDate.Date <= requestedDate.Date && holdingDate.Date >= closestDate.Date)
                    {
                        closestDate = holdingDate;
                    }
                }
                // The date is parsed with DateTime.Parse and printed with ToShortDateString, both
                // under the current culture, so the string round-trips.
                date = closestDate.ToShortDateString();
                holdings = GetPortfolios(DateTime.Parse(date).ToString("yyyy-MM-dd"), name);
            }

            // The chosen date becomes part of the name, as "Name | date"; the refresh handlers
            // split on '|' to get the plain name back.
            name = name + " | " + date;
            // Holdings are grouped by Account_Alias, then by Asset, then by SubAsset. Each group
            // becomes one import object and one node, named by its key.
            IEnumerable<IGrouping<string, CustodialTemplateWithAsset>> accountGroups = holdings.GroupBy(x => x.Account_Alias);
            PortfolioImport portfolio = new PortfolioImport(name);
            portfolio.DataFeedNames.Add(DataFeedKey);
            (folderNode.data as FolderImport).Portfolios.Add(portfolio);
            List<ExxNode> accountNodes = new List<ExxNode>();

            foreach (IGrouping<string, CustodialTemplateWithAsset> accountGroup in accountGroups)
            {
                AccountImport account = new AccountImport(accountGroup.Key);
                ExxNode accountNode = new ExxNode(accountGroup.Key, InstrumentPanelEntityType.Custom) { Tag = "account", CheckType = CheckType.CheckBox, data = account };
                portfolio.Accounts.Add(account);
                accountNodes.Add(accountNode);

                foreach (IGrouping<string, CustodialTemplateWithAsset> assetGroup in accountGroup.GroupBy(x => x.Asset))
                {
                    AssetImport asset = new AssetImport(assetGroup.Key);
                    ExxNode assetNode = new ExxNode(assetGroup.Key, InstrumentPanelEntityType.Custom) { Tag = "asset", CheckType = CheckType.CheckBox, data = asset };
                    account.Assets.Add(asset);
                    accountNode.Childs.Add(assetNode);
                    accountNode.Nodes.Add(assetNode);

                    foreach (IGrouping<string, CustodialTemplateWithAsset> subAssetGroup in assetGroup.GroupBy(x => x.SubAsset))
                    {
                        SubAssetImport subAsset = new SubAssetImport(subAssetGroup.Key);
                        ExxNode subAssetNode = new ExxNode(subAssetGroup.Key, InstrumentPanelEntityType.Custom) { Tag = "subAsset", CheckType = CheckType.CheckBox, data = subAsset };
                        asset.SubAssets.Add(subAsset);
                        assetNode.Childs.Add(subAssetNode);
                        assetNode.Nodes.Add(subAssetNode);

                        foreach (CustodialTemplateWithAsset holding in subAssetGroup)
                        {
                            // CASH rows use "CASH" as the feed symbol; other rows use
                            // DataFeedSymbol with trailing spaces removed, and null stays null.
                            // Decimals, tick size, pip size and pip fraction take fixed values (5,
                            // 0.0001, 2, 1), while entry, quantity, multiplier and currency come
                            // from the holding.
                            string dataFeedSymbol = holding.RIC == "CASH" ? holding.RIC : holding.DataFeedSymbol?.TrimEnd();
                            ManagerSymbol managerSymbol = new ManagerSymbol(dataFeedSymbol)
                            {
                                StraderName = holding.RIC.TrimEnd(),
                                Decimals = 5,
                                TickSize = 0.0001,
                                PipSize = 2,
                                PipFraction = 1,
                                Entry = holding.Position_Cost,
                                Quantity = holding.Position_Size,
                                Multiplier = Convert.ToDouble(holding.Multiplier),
                                Currency = (CurrencyType)Enum.Parse(typeof(CurrencyType), holding.Position_CCY)
                            };
                            SymbolImport symbolImport = new SymbolImport
                            {
                                StraderName = holding.RIC.TrimEnd(),
                                Decimals = 5,
                                TickSize = 0.0001,
                                PipSize = 2,
                                PipFraction = 1,
                                Entry = holding.Position_Cost,
                                Quantity = holding.Position_Size,
                                Multiplier = Convert.ToDouble(holding.Multiplier),
                                Currency = holding.Position_CCY
                            };
                            symbolImport.DataFeedNameList.Add(new DataFeedImport(DataFeedKey, dataFeedSymbol));
                            ExxNode symbolNode = new ExxNode(holding.RIC, InstrumentPanelEntityType.Symbol) { Tag = "symbol", CheckType = CheckType.CheckBox, data = managerSymbol };
                            subAsset.Symbols.Add(symbolImport);
                            subAssetNode.Childs.Add(symbolNode);
                            subAssetNode.Nodes.Add(symbolNode);
                        }
                    }
                }
            }

            // The account nodes are attached only now, after the node's old children are cleared,
            // so the portfolio node keeps its place in the folder.
            trvStructure.BeginUpdate();
            portfolioNode.Nodes.Clear();
            portfolioNode.Childs.Clear();
            portfolioNode.Childs.AddRange(accountNodes);
            portfolioNode.Nodes.AddRange(accountNodes);
            portfolioNode.Name = name;
            portfolioNode.Text = name;
            portfolioNode.data = portfolio;
            trvStructure.EndUpdate();
            SaveData();
        }

        /// <summary>
        /// Fills a folder with holdings for one client code, the folder text up to the first '_'
        /// ("ABC_x" gives "ABC", and text without an underscore is used whole). Rows are
        /// deduplicated by Distinct using the row type's equality and grouped by Portfolio. Each
        /// group becomes a portfolio named "Portfolio | MM/dd/yyyy" from its first row's Date and
        /// is built like AddPortfolioWithSave. One SaveData runs after all portfolios, even when
        /// none were found.
        /// </summary>
        private void mnuAddPortfolio_Click(ExxNode fileNode)
        {
            string clientCode = fileNode.Text.Split('_')[0];
            IEnumerable<IGrouping<string, CustodialTemplateWithAsset>> portfolioGroups = GetPortfoliosByClientCode(clientCode)
                .Distinct()
                .ToList()
                .GroupBy(x => x.Portfolio);

            foreach (IGrouping<string, CustodialTemplateWithAsset> portfolioGroup in portfolioGroups)
            {
                string portfolioName = portfolioGroup.Key + " | " + portfolioGroup.First().Date.ToString("MM/dd/yyyy");
                PortfolioImport portfolio = new PortfolioImport(portfolioName);
                portfolio.DataFeedNames.Add(DataFeedKey);
                ExxNode portfolioNode = new ExxNode(portfolioName, InstrumentPanelEntityType.Portfolio) { Tag = "portfolio", CheckType = CheckType.CheckBox, data = portfolio };
                ((FolderImport)fileNode.data).Portfolios.Add(portfolio);

                foreach (IGrouping<string, CustodialTemplateWithAsset> accountGroup in portfolioGroup.GroupBy(x => x.Account_Alias))
                {
                    AccountImport account = new AccountImport(accountGroup.Key);
                    ExxNode accountNode = new ExxNode(accountGroup.Key, InstrumentPanelEntityType.Custom) { Tag = "account", CheckType = CheckType.CheckBox, data = account };
                    portfolio.Accounts.Add(account);
                    portfolioNode.Childs.Add(accountNode);
                    portfolioNode.Nodes.Add(accountNode);

                    foreach (IGrouping<string, CustodialTemplateWithAsset> assetGroup in accountGroup.GroupBy(x => x.Asset))
                    {
                        AssetImport asset = new AssetImport(assetGroup.Key);
                        ExxNode assetNode = new ExxNode(assetGroup.Key, InstrumentPanelEntityType.Custom) { Tag = "asset", CheckType = CheckType.CheckBox, data = asset };
                        account.Assets.Add(asset);
                        accountNode.Childs.Add(assetNode);
                        accountNode.Nodes.Add(assetNode);

                        foreach (IGrouping<string, CustodialTemplateWithAsset> subAssetGroup in assetGroup.GroupBy(x => x.SubAsset))
                        {
                            SubAssetImport subAsset = new SubAssetImport(subAssetGroup.Key);
                            ExxNode subAssetNode = new ExxNode(subAssetGroup.Key, InstrumentPanelEntityType.Custom) { Tag = "subAsset", CheckType = CheckType.CheckBox, data = subAsset };
                            asset.SubAssets.Add(subAsset);
                            assetNode.Childs.Add(subAssetNode);
                            assetNode.Nodes.Add(subAssetNode);

                            foreach (CustodialTemplateWithAsset holding in subAssetGroup)
                            {
                                string dataFeedSymbol = holding.RIC == "CASH" ? holding.RIC : holding.DataFeedSymbol?.TrimEnd();
                                ManagerSymbol managerSymbol = new ManagerSymbol(dataFeedSymbol)
                                {
                                    StraderName = holding.RIC.TrimEnd(),
                                    Decimals = 5,
                                    TickSize = 0.0001,
                                    PipSize = 2,
                                    PipFraction = 1,
                                    Entry = holding.Position_Cost,
                                    Quantity = holding.Position_Size,
                                    Multiplier = Convert.ToDouble(holding.Multiplier),
                                    Currency = (CurrencyType)Enum.Parse(typeof(CurrencyType), holding.Position_CCY)
                                };
                                SymbolImport symbolImport = new SymbolImport
                                {
                                    StraderName = holding.RIC.TrimEnd(),
                                    Decimals = 5,
                                    TickSize = 0.0001,
                                    PipSize = 2,
                                    PipFraction = 1,
                                    Entry = holding.Position_Cost,
                                    Quantity = holding.Position_Size,
                                    Multiplier = Convert.ToDouble(holding.Multiplier),
                                    Currency = holding.Position_CCY
                                };
                                symbolImport.DataFeedNameList.Add(new DataFeedImport(DataFeedKey, dataFeedSymbol));
                                ExxNode symbolNode = new ExxNode(holding.RIC, InstrumentPanelEntityType.Symbol) { Tag = "symbol", CheckType = CheckType.CheckBox, data = managerSymbol };
                                subAsset.Symbols.Add(symbolImport);
                                subAssetNode.Childs.Add(symbolNode);
                                subAssetNode.Nodes.Add(symbolNode);
                            }
                        }
                    }
                }

                // Each portfolio node is attached only after its whole subtree is built.
                trvStructure.BeginUpdate();
                fileNode.Childs.Add(portfolioNode);
                fileNode.Nodes.Add(portfolioNode);
                trvStructure.EndUpdate();
            }

            SaveData();
        }

        /// <summary>
        /// Re-imports the selected portfolio for a date the user picks from its stored holding
        /// dates, deduplicated by short date string. The plain name is the part before '|',
        /// trimmed, so "Alpha | d" gives "Alpha". Cancelling changes nothing. Otherwise the old
        /// PortfolioImport is removed from its folder, and AddPortfolioWithSave rebuilds the same
        /// node.
        /// </summary>
        private void mnuRefresh_Click(object sender, EventArgs e)
        {
            ExxNode portfolioNode = trvStructure.SelectedNode as ExxNode;
            if (portfolioNode == null)
            {
                return;
            }

            List<PortfolioImport> portfolios = ((portfolioNode.Parent as ExxNode).data as FolderImport).Portfolios;
            PortfolioImport portfolio = portfolioNode.data as PortfolioImport;
            string portfolioName = portfolio.Name.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[0].TrimEnd();

            M4.Forms.frmSelectFromComboBox dateSelector = new M4.Forms.frmSelectFromComboBox(
                GetDatesFromPortfolio(portfolioName).Select(x => x.Date.ToShortDateString()).Distinct(),
                "Select date", "Select date", false);
            dateSelector.Width = dateSelector.Width + 10;
            string date = dateSelector.GetSelectedText();
            if (date == null)
            {
                return;
            }

            portfolios.Remove(portfolio);
            ExxNode folderNode = portfolioNode.Parent as ExxNode;
            AddPortfolioWithSave(folderNode, portfolioNode, portfolioName, date);
        }

        /// <summary>
        /// Walks the Nodes under a root or folder node, recursing into folders ("d") and refreshing
        /// each portfolio to the given date the way mnuRefresh_Click does. The name comes from the
        /// node's text, and each portfolio runs its own SaveData.
        /// </summary>
        public void RefreshPortfolios(ExxNode parentNodeNode, string date)
        {
            foreach (RadTreeNode node in parentNodeNode.Nodes)
            {
                if (node.Tag.ToString() == "d")
                {
                    RefreshPortfolios(node as ExxNode, date);
                }
                else if (node.Tag.ToString() == "portfolio")
                {
                    string portfolioName = node.Text.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[0].TrimEnd();
                    List<PortfolioImport> portfolios = ((node.Parent as ExxNode).data as FolderImport).Portfolios;
                    PortfolioImport portfolio = (node as ExxNode).data as PortfolioImport;
                    portfolios.Remove(portfolio);
                    trvStructure.BeginUpdate();
                    ExxNode folderNode = node.Parent as ExxNode;
                    trvStructure.EndUpdate();
                    AddPortfolioWithSave(folderNode, node as ExxNode, portfolioName, date);
                }
            }
        }

        /// <summary>
        /// Shared by ctxFolder's refresh item and ctxZeroLevel's refresh-all item: from a folder it
        /// refreshes that folder's subtree, and from the root it refreshes the whole library. The
        /// dates offered come from GetDatesFromPortfolio(null), and cancelling the picker does
        /// nothing.
        /// </summary>
        private void mnuRefreshPortfolios_Click(object sender, EventArgs e)
        {
            ExxNode selectedNode = trvStructure.SelectedNode as ExxNode;
            if (selectedNode == null)
            {
                return;
            }

            M4.Forms.frmSelectFromComboBox dateSelector = new M4.Forms.frmSelectFromComboBox(
                GetDatesFromPortfolio(null).Select(x => x.Date.ToShortDateString()).Distinct(),
                "Select date", "Select date", false);
            dateSelector.Width = dateSelector.Width + 10;
            string date = dateSelector.GetSelectedText();
            if (date == null)
            {
                return;
            }

            RefreshPortfolios(selectedNode, date);
        }

        /// <summary>
        /// Opens the relationship tree dialog modally and disposes it on close; nothing is read
        /// back from it.
        /// </summary>
        private void mnuCreateDialog_Click(object sender, EventArgs e)
        {
            using (RelationShipTreeDialog dialog = new RelationShipTreeDialog())
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The toolbar button opens the same modal dialog as the root menu's CreateDialog item.
        /// </summary>
        private void btnTree_Click(object sender, EventArgs e)
        {
            using (RelationShipTreeDialog dialog = new RelationShipTreeDialog())
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the flag creator dialog modally and disposes it when closed.
        /// </summary>
        private void btnOpenFlagCreatorDialog_Click(object sender, EventArgs e)
        {
            using (Helpers.Billing.FlagCreatorDialog dialog = new Helpers.Billing.FlagCreatorDialog())
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the relationship fees and review date dialog modally and disposes it when closed.
        /// </summary>
        private void btnOpenRelationShipFeesAndReviewDateDialog_Click(object sender, EventArgs e)
        {
            using (Helpers.Billing.RelationShipFeesAndReviewDateDialog dialog = new Helpers.Billing.RelationShipFeesAndReviewDateDialog())
            {
                dialog.ShowDialog();
            }
        }
    }
}
