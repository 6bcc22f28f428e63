/*
 * Shows the user's trade reconciliations as a checkable tree: a "Reconciliation Library" root,
 * then year and month folders from each reconciliation's date, then one node per reconciliation.
 * LoadStructure fetches the list from the service as XML, deserializes it into _reconciliationData
 * and builds the tree on the UI thread; the cached list stops any rebuild after the first
 * successful load. Check, expand, search and font handlers then work on the same tree, keeping
 * _checkedNodes and _expandedNodes in step and walking nodes through ExxNode.Childs rather than
 * the visible Nodes collection. DirectoryToNodes builds a similar year/month layout for directory
 * and file data, reading a date from each file name with _fileTypes and _dateFormats. A
 * right-click menu on a reconciliation node can delete it on the server and in the tree.
 */
using M4.Trading.Forms;
using CefSharp;
using M4.FormulasService;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel
{
    public partial class ctlReconciliation : UserControl
    {
        public bool AllowCheckFolders = false;
        /// <summary>
        /// Bold font shared by the library root and directory nodes; numFontSize replaces it and
        /// pushes the new font to every node in directoryNodes.
        /// </summary>
        private Font DirectoryFont;
        private string _currentDocument;
        /// <summary>
        /// Cached reconciliation list; once it is non-null, LoadStructure returns without
        /// rebuilding. It stays null after a failed load, so the next call tries again.
        /// </summary>
        private List<M4.M4Components.Portfolio_Panel.Helpers.frmReconciliation.ReconciliationTop> _reconciliationData = null;
        /// <summary>
        /// File types matched by name prefix in DirectoryToNodes to find where the date digits sit
        /// in a file name.
        /// </summary>
        private List<FileType> _fileTypes;
        private string _typeName;
        /// <summary>
        /// Subfolder of MyDocuments where downloaded PDFs are cached.
        /// </summary>
        private const string TEMP_DIRECTORY = "CustodianFiles";
        private readonly List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Nodes checked at present. When the count drops to zero, ticket nodes get their check
        /// boxes back.
        /// </summary>
        private readonly List<RadTreeNode> _checkedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Directory nodes made by DirectoryToNodes, kept so a font size change can reach them.
        /// </summary>
        private readonly List<ExxNode> directoryNodes = new List<ExxNode>();
        private List<TicketAndNode> _ticketAndNodes = new List<TicketAndNode>();
        /// <summary>
        /// Date formats tried in list order; the first one that parses a file name's digits wins.
        /// </summary>
        private List<string> _dateFormats = new List<string>();

        /// <summary>
        /// Raised when a leaf node tagged "ticket" is checked or unchecked.
        /// </summary>
        public event Action CheckedFilesUpdated;
        /// <summary>
        /// Raised when the loaded reconciliation list is empty or could not be loaded.
        /// </summary>
        public event Action DeletePage;
        private readonly Action _btnShowPdfClick;
        private Helpers.RICSymbols.RICToDataFeedDialog ricToDataFeedDialog;
        private Helpers.RICSymbols.RICToCustodianDialog ricToCustodianDialog;
        private Dictionary<string, string> _nameOFDirectory = new Dictionary<string, string>();
        private Dictionary<string, string> _nameOFDirectoryReverse = new Dictionary<string, string>();
        List<M4.M4Components.Portfolio_Panel.Helpers.Trade> _trades;
        List<TradeAllocation> _allocations;
        public int? MaxCheckedFileNodes = 1;
        private List<RadTreeNode> _loadingNodes = new List<RadTreeNode>();
        /// <summary>
        /// Node whose check change started the current cascade. Only that outermost call ends the
        /// BeginUpdate it began, because child and parent check changes re-enter the handler.
        /// </summary>
        private ExxNode _firstCheckedNode;
        System.Text.RegularExpressions.Regex _regex = new System.Text.RegularExpressions.Regex("^\\d$", System.Text.RegularExpressions.RegexOptions.Compiled);
        public ctlReconciliation()
        {
            // The designer must build trvStructure before its font and image list are used below.
            InitializeComponent();

            if (DirectoryFont == null)
                DirectoryFont = new Font(trvStructure.Font, FontStyle.Bold);

            // Image index 0 is the closed-folder icon, which directory nodes use through
            // ImageIndex = 0.
            trvStructure.ImageList = new ImageList();
            trvStructure.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            trvStructure.ImageList.Images.Add(IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, @"C:\Windows"));

            // btnSearch_Click casts SelectedIndex straight back to SearchMode, so the items must
            // stay in enum order.
            List<string> modes = EnumHelper.GetEnumSources(typeof(SearchMode));
            cmbSearchMode.Items.Clear();
            cmbSearchMode.Items.AddRange(modes);
            cmbSearchMode.SelectedIndex = 0;
        }

        // PATHS
        public string NewsLetterStoreTempPath
        {
            // Makes the folder on each read if it is missing, so callers can write into the path
            // at once.
            get
            {
                var path = Path.Combine(PathConstants.MyDocuments, TEMP_DIRECTORY);
                Utils.CreateDirectoryIfNotExist(path);
                return path;
            }
        }

        public void LoadStructure()
        {
            // Marshals to the UI thread. An exception from Invoke is dropped and the call returns
            // with nothing built.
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

            // Only the first successful load builds the tree; later calls leave it as it is.
            if (_reconciliationData != null)
                return;

            // Clears the tree and the tracking lists before a rebuild, so no old node stays in the
            // expanded, checked or directory lists.
            trvStructure.BeginUpdate();
            trvStructure.Nodes.Clear();
            trvStructure.ShowNodeToolTips = true;
            directoryNodes.Clear();
            _expandedNodes.Clear();
            _checkedNodes.Clear();
            try
            {
                // load the list of reconciliations
                try
                {
                    byte[] temp;
                    using (var service = new Service())
                    {
                        // The service returns the serialized list as bytes; null means no data and
                        // gives an empty list.
                        temp = service.GetTradeReconciliations(frmMain.GInstance.UserDataBaseName);
                    }
                    if (temp != null)
                        using (var stream = new MemoryStream(temp))
                        {
                            stream.Position = 0;
                            XmlSerializer reconciliationSrl = new XmlSerializer(typeof(List<M4.M4Components.Portfolio_Panel.Helpers.frmReconciliation.ReconciliationTop>));
                            _reconciliationData = (List<M4.M4Components.Portfolio_Panel.Helpers.frmReconciliation.ReconciliationTop>)reconciliationSrl.Deserialize(stream);
                        }
                    else
                        _reconciliationData = new List<M4.M4Components.Portfolio_Panel.Helpers.frmReconciliation.ReconciliationTop>();
                }
                catch (Exception ex)
                {
                    // After a failure _reconciliationData stays null. The root is still added
                    // below, DeletePage is raised, and a later call retries the load.
                    frmMain.GInstance.WriteOutput(ex);
                }

                var customNode = new ExxNode("Reconciliation Library", InstrumentPanelEntityType.Custom)
                {
                    Font = DirectoryFont,
                    CheckType = CheckType.NoCheckBox,
                    Image = Resources.LiveData_DefaultLists,
                    Tag = "custom"
                };
                // Row height follows the root icon: a 16-pixel image gives 22.
                customNode.ItemHeight = customNode.Image.Height + 6;

                if (_reconciliationData != null && _reconciliationData.Count > 0)
                {
                    foreach (var recon in _reconciliationData)
                    {
                        // Text is RIC | date | custodian | user | post date, with both dates as
                        // en-US short dates (M/d/yyyy). The node keeps the reconciliation in data
                        // so the delete handler can read its id.
                        var node = new ExxNode(recon.RIC + " | " + recon.Date.ToString("d", CultureInfo.GetCultureInfo("en-US")) + " | " + recon.CustodianName + " | " + recon.UserName + " | " + recon.PostDate.ToString("d", CultureInfo.GetCultureInfo("en-US")), InstrumentPanelEntityType.Symbol);
                        node.ImageIndex = trvStructure.ImageList.Images.Count + 2;
                        node.Tag = "reconciliation";
                        node.CheckType = CheckType.CheckBox;
                        node.data = recon;

                        var date = recon.Date;

                        // folders after date structure
                        var month = new ExxNode(((Month)date.Month).ToString(), InstrumentPanelEntityType.ConstNode);
                        month.CheckType = CheckType.NoCheckBox;
                        month.Tag = "month";

                        // Reuses year and month folders already made for earlier reconciliations.
                        // With two reconciliations from the same month, the first makes the year
                        // and month nodes and the second finds both and is appended. Each add goes
                        // to Childs and to Nodes so the ExxNode child list and the shown tree
                        // match.
                        ExxNode childNodeYear = customNode.Childs.FirstOrDefault(x => x.Name == date.Year.ToString());
                        if (childNodeYear != null)
                        {
                            ExxNode childNodeMonth = childNodeYear.Childs.FirstOrDefault(x => x.Name == ((Month)date.Month).ToString());
                            if (childNodeMonth != null)
                            {
                                childNodeMonth.Childs.Add(node);
                                childNodeMonth.Nodes.Add(node);
                            }
                            else
                            {
                                childNodeYear.Childs.Add(month);
                                month.Childs.Add(node);
                                childNodeYear.Nodes.Add(month);
                                month.Nodes.Add(node);
                            }
                        }
                        else
                        {
                            var year = new ExxNode(date.Year.ToString(), InstrumentPanelEntityType.ConstNode);
                            year.CheckType = CheckType.NoCheckBox;
                            year.Tag = "year";
                            customNode.Childs.Add(year);
                            year.Childs.Add(month);
                            month.Childs.Add(node);
                            customNode.Nodes.Add(year);
                            year.Nodes.Add(month);
                            month.Nodes.Add(node);
                        }
                    }
                }
                else
                {
                    // An empty or failed load asks the owner to remove this page.
                    this.DeletePage?.Invoke();
                }

                // The root is attached only after all its children exist, while updates are
                // suspended.
                trvStructure.Nodes.Add(customNode);
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            try
            {
                // If EndUpdate throws here, it is retried later through BeginInvoke on the tree's
                // thread.
                trvStructure.EndUpdate();
            }
            catch (Exception)
            {
                trvStructure.BeginInvoke(new MethodInvoker(() => trvStructure.EndUpdate()));
            }
        }



        /// <summary>
        /// Recursively turns directory data into nodes under the given list. A directory with
        /// subdirectories adds only those; its files are read only when it has no subdirectories.
        /// </summary>
        private void DirectoryToNodes(DirectoryData directory, ExxNodeList nodes)
        {
            if (directory == null || nodes == null)
                return;

            if (directory.ChildDirectories != null && directory.ChildDirectories.Count > 0)
            {
                foreach (var childDirectory in directory.ChildDirectories)
                {
                    // Directory nodes are bold, use the folder icon and have no check box.
                    var childNode = new ExxNode(childDirectory.Name, InstrumentPanelEntityType.Directory)
                    {
                        Font = DirectoryFont,
                        ImageIndex = 0,
                        Tag = "d",
                        CheckType = CheckType.NoCheckBox
                    };

                    directoryNodes.Add(childNode);
                    DirectoryToNodes(childDirectory, childNode.Childs);
                    nodes.Add(childNode);
                }
            }
            else if (directory.Files != null && directory.Files.Count > 0)
            {
                // Sorts the caller's file list in place, so files come out in name order within
                // each folder.
                directory.Files.Sort();
                foreach (var file in directory.Files)
                {
                    {
                        var childNode = new ExxNode(file, InstrumentPanelEntityType.Symbol);
                        childNode.ImageIndex = trvStructure.ImageList.Images.Count + 2;
                        childNode.Tag = "file";
                        // Picks the icon by a "txt" or "csv" substring anywhere in the name; any
                        // other name gets the FLT icon.
                        childNode.Image = file.Contains("txt") ? Resources._5_Compliance_Files_TXT : file.Contains("csv") ? Resources._7_Compliance_Files_CSV : Resources._8_Compliance_Files_FLT;

                        // folders after date structure

                        // date column
                        DateTime dt = DateTime.MinValue;
                        bool parsed = false;

                        // File types whose Name begins the file name decide where to look for the
                        // date digits.
                        var childFileType = _fileTypes.Where(x => file.StartsWith(x.Name)).ToArray();
                        string targetDataString = null;
                        // With one matching type, the type name is removed and the first run of
                        // digits left over is the date candidate.
                        if (childFileType != null && childFileType.Length == 1)
                        {
                            // without tiker
                            targetDataString = Regex.Match(file.Replace(childFileType[0].Name, ""), @"\d+").Value;
                        }
                        else if (childFileType != null && childFileType.Length > 1)
                        {
                            foreach (var item in childFileType)
                            {
                                var dateformat = _dateFormats.FirstOrDefault(x => item.FileNameStructure.Contains(x));
                                if (dateformat == null)
                                    continue;
                                var data = Regex.Match(file, @"\d+").Value;
                                int pos = data.Length - dateformat.Length;
                                if (pos < 0)
                                    continue;
                                data = data.Substring(pos);
                                if (file.Replace(data, "").Split('.', '_', ' ')[0] == item.Name)
                                {
                                    targetDataString = Regex.Match(file.Replace(item.Name, ""), @"\d+").Value;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // tiker file name
                            targetDataString = Regex.Match(file, @"\d+").Value;
                        }


                        // Exact parse with en-US culture. A candidate that matches no format
                        // leaves parsed false.
                        foreach (var substr in _dateFormats)
                        {
                            if (DateTime.TryParseExact(targetDataString, substr, new CultureInfo("en-US"), DateTimeStyles.None, out dt))
                            {
                                parsed = true;
                                break;
                            }
                        }

                        // Falls back to each piece of the name split on '_' and '.', trying every
                        // format on each piece until one parses.
                        if (!parsed)
                        {
                            var items = file.Split('_', '.');
                            foreach (var str in items)
                            {
                                foreach (var substr in _dateFormats)
                                {
                                    if (DateTime.TryParseExact(str, substr, new CultureInfo("en-US"), DateTimeStyles.None, out dt))
                                    {
                                        parsed = true;
                                        break;
                                    }
                                }
                                if (parsed)
                                    break;
                            }
                        }


                        // A dated file goes under year and month folders at the current level,
                        // matched by NotFormattedText; a file with no date is added directly to
                        // the current list.
                        if (parsed == true)
                        {
                            var month = new ExxNode(((Month)dt.Month).ToString(), InstrumentPanelEntityType.ConstNode);
                            month.CheckType = CheckType.NoCheckBox;
                            month.Tag = "month";

                            ExxNode childNodeYear = nodes.FirstOrDefault(x => x.NotFormattedText == dt.Year.ToString());
                            if (childNodeYear != null)
                            {
                                ExxNode childNodeMonth = childNodeYear.Childs.FirstOrDefault(x => x.NotFormattedText == ((Month)dt.Month).ToString());
                                if (childNodeMonth != null)
                                {
                                    childNodeMonth.Childs.Add(childNode);
                                }
                                else
                                {
                                    childNodeYear.Childs.Add(month);
                                    month.Childs.Add(childNode);
                                }
                            }
                            else
                            {
                                var year = new ExxNode(dt.Year.ToString(), InstrumentPanelEntityType.ConstNode);
                                year.CheckType = CheckType.NoCheckBox;
                                year.Tag = "year";
                                nodes.Add(year);
                                year.Childs.Add(month);
                                month.Childs.Add(childNode);
                            }
                        }
                        else
                        {
                            nodes.Add(childNode);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Before a collapsed node opens, TryShowNodes(true) is called on it. Then any child named
        /// "..." is removed on every expand or collapse.
        /// </summary>
        private void trvStructure_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            // populate data
            if (!e.Node.Expanded)
            {
                var node = e.Node as ExxNode;
                if (node != null)
                    node.TryShowNodes(true);
            }

            e.Node.Nodes.Remove("...");
        }

        /// <summary>
        /// Keeps checks consistent across the tree. Checking a node checks all its children, and
        /// checks the parent once all siblings are checked. Unchecking a node unchecks its children
        /// and every checked ancestor.
        /// </summary>
        private void trvPortfolios_CheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            var node = e.Node as ExxNode;
            if (node == null) return;

            if (e.Node.Checked)
                _checkedNodes.Add(e.Node);
            else
                _checkedNodes.Remove(e.Node);
            // A ticket is a leaf tagged "ticket"; its children are never cascaded and only it
            // raises CheckedFilesUpdated.
            var nodeIsTicket = (node.Childs.Count == 0 && node.Tag.ToString() == "ticket");
            if (nodeIsTicket && this.CheckedFilesUpdated != null) this.CheckedFilesUpdated();


            // Setting Checked on other nodes below raises this handler again. Only the first call
            // suspends tree updates.
            if (_firstCheckedNode == null)
            {
                _firstCheckedNode = node;
                trvStructure.BeginUpdate();
            }
            var parentNode = node.Parent as ExxNode;
            // A checked parent is expanded so the children it is about to check can be seen.
            if (node.Checked && node.Childs.Count > 0 && !node.Expanded)
                node.Expand();

            if (node.Checked)
            {
                if (!nodeIsTicket)
                {
                    // Each child set here re-enters this handler, so the check spreads down
                    // through all levels.
                    for (int i = 0; i < node.Childs.Count; i++)
                    {
                        if (!node.Childs[i].Checked)
                            node.Childs[i].Checked = true;
                    }
                }

                // Example: a month with two reconciliations. Checking the first leaves the month
                // unchecked; checking the second makes allChecked true and checks the month, which
                // re-enters and runs the same test for the year.
                if (parentNode != null && !parentNode.Checked)
                {
                    bool allChecked = true;
                    for (int i = 0; i < parentNode.Childs.Count; i++)
                    {
                        if (!parentNode.Childs[i].Checked)
                            allChecked = false;

                    }
                    if (allChecked)
                        parentNode.Checked = true;
                }
            }
            else
            {
                if (!nodeIsTicket)
                {
                    for (int i = 0; i < node.Childs.Count; i++)
                    {
                        if (node.Childs[i].Checked)
                            node.Childs[i].Checked = false;
                    }
                }

                // The handler is detached while ancestors are unchecked, so that change does not
                // spread back down and uncheck siblings. Because of that, the ancestors are
                // removed from _checkedNodes here by hand.
                trvStructure.NodeCheckedChanged -= trvPortfolios_CheckedChanged;
                ExxNode parent;
                // Walks from the node up to the root and unchecks each checked parent. Unchecking
                // one reconciliation under a checked month and year unchecks both folders, while
                // the other reconciliations keep their checks.
                for (parent = node; parent != null; parent = parent.Parent as ExxNode)
                {
                    if (parent.Parent == null)
                        continue;
                    if (parent.Parent.Checked == true)
                    {
                        parent.Parent.Checked = false;
                        _checkedNodes.Remove(parent.Parent);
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
                // With nothing checked, every ticket node gets its check box back.
                var allFileNodes = GetFileNodes(trvStructure.Nodes);

                foreach (var file in allFileNodes)
                {
                    file.CheckType = CheckType.CheckBox;
                }
            }

            // Only the call that began the cascade ends the update, once all nested changes are
            // done.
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
        /// Records open nodes. Opening a node also opens its parent, which raises this handler
        /// again, so every ancestor ends up open.
        /// </summary>
        private void trvStructure_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            if (e.Node.Expanded)
            {
                if (!_expandedNodes.Contains(e.Node))
                    _expandedNodes.Add(e.Node);

                if (e.Node.Parent != null && !e.Node.Parent.Expanded)
                    e.Node.Parent.Expand();
            }
            else
            {
                if (_expandedNodes.Contains(e.Node))
                    _expandedNodes.Remove(e.Node);
            }
        }

        /// <summary>
        /// Returns the FullPath of the first checked ticket in depth-first order, or null if none
        /// is checked.
        /// </summary>
        public string GetCheckedFilePath()
        {
            string answer = null;
            var selectedRefreshInFile = GetFileNodes(trvStructure.Nodes, false, true);
            if (selectedRefreshInFile != null && selectedRefreshInFile.Count > 0)
                answer = selectedRefreshInFile[0].FullPath;

            return answer;
        }

        /// <summary>
        /// Returns the second backslash-separated part of the first checked ticket's FullPath: for
        /// "Root\CustX\file" it gives "CustX". Returns an empty string when nothing is checked.
        /// </summary>
        public string getCustodianName()
        {
            var nodes = GetFileNodes(trvStructure.Nodes, false, true);
            if (nodes != null && nodes.Count > 0)
            {
                return nodes[0].FullPath.Split('\\')[1];
            }
            return "";
        }

        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes, bool onlyVisble, bool onlyChecked)
        {
            var treeNodes = new ExxNodeList(nodes);
            return GetFileNodes(treeNodes, onlyVisble, onlyChecked);
        }

        /// <summary>
        /// Depth-first walk over Childs that adds each matching ticket before its descendants. It
        /// always descends, so a hidden or unchecked folder does not hide checked tickets below it.
        /// </summary>
        private List<ExxNode> GetFileNodes(ExxNodeList nodes, bool onlyVisble, bool onlyChecked)
        {
            List<ExxNode> result = new List<ExxNode>();
            if (nodes == null)
                return result;
            {
                foreach (var node in nodes)
                {
                    var add = true;
                    if (onlyVisble && !node.Visible)
                        add = false;
                    if (onlyChecked && !node.Checked)
                        add = false;
                    if (add && node.Tag != null && node.Tag.ToString() == "ticket")
                    {
                        result.Add(node);
                    }
                    result.AddRange(GetFileNodes(node.Childs, onlyVisble, onlyChecked));
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a local copy of a server file, or null. The cache name replaces backslashes with
        /// underscores, so "A\B.pdf" becomes "A_B.pdf" in the temp folder. A payload of 10000 bytes
        /// or fewer is read as error text and logged; a larger one is decompressed and written.
        /// </summary>
        private string GetPdfFile(string filePath)
        {
            string answer = null;
            var pdfLocalPath = NewsLetterStoreTempPath;
            var localPath = pdfLocalPath + "\\" + filePath.Replace("\\", "_");
            var pdfs = Directory.GetFiles(pdfLocalPath, "*.pdf").ToList();
            // Directory.GetFiles returns full paths joined from the same folder string, so a
            // cached file compares equal to localPath.
            if (!pdfs.Contains(localPath))
            {
                using (var service = new Service())
                {
                    byte[] temp = service.DownloadHelpContentsFile(filePath);
                    if (temp != null)
                    {
                        if (temp.Length <= 10000)
                        {
                            string errorMessage;
                            using (var streamReader = new StreamReader(new MemoryStream(temp)))
                                errorMessage = streamReader.ReadToEnd();
                            frmMain.GInstance.WriteWarningOutput("Filed to load pdf file: " + errorMessage, OutputIcon.Warning, OutputType.Alerts);
                        }
                        else
                        {
                            temp = Utils.Decompress(temp);
                            File.WriteAllBytes(localPath, temp);
                            answer = localPath;
                        }
                    }
                }
            }
            else
                answer = localPath;
            return answer;
        }

        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes)
        {
            return GetFileNodes(nodes, false, false);
        }

        /// <summary>
        /// Collects every node not tagged "file" together with the non-file nodes below it. The
        /// walk does not go below a file node.
        /// </summary>
        private List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
        {
            List<ExxNode> result = new List<ExxNode>();
            if (nodes == null)
                return result;
            {
                foreach (var node in nodes)
                {
                    if (node != null && node.Tag.ToString() != "file")
                    {
                        result.Add(node);
                        result.AddRange(GetAllNonFileNodes(node.Childs));
                    }
                }
            }
            return result;
        }

        private void btnShowPdf_Click(object sender, EventArgs e)
        {
            // Runs in the background. It skips the download when nothing is checked or the checked
            // path is the one fetched last time.
            AsyncHelper.RunAsync(asyncOp =>
            {
                try
                {
                    var filePath = GetCheckedFilePath();
                    // Strips the "My Custodial Feeds\" prefix from the tree path to get the server
                    // path.
                    filePath = filePath?.Replace("My Custodial Feeds\\", "");
                    if (filePath == null || _currentDocument == filePath) return;

                    GetPdfFile(filePath);
                    _currentDocument = filePath;
                }
                catch (Exception ex)
                {
                    frmMain.GInstance.WriteOutput(ex);
                }
            });
        }

        private void trvStructure_NodeMouseDown(object sender, RadTreeViewMouseEventArgs e)
        {

        }

        private void btnTemplates_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Filters the tree by the search text. All folders are hidden first, then each matching
        /// ticket and its chain of ExtendedParent ancestors are made visible again. Empty or blank
        /// text shows every node.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            trvStructure.BeginUpdate();

            // Relies on the combo items being in SearchMode order.
            var searchMode = (SearchMode)cmbSearchMode.SelectedIndex;
            if (!string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                var nonFileNodes = GetAllNonFileNodes(new ExxNodeList(trvStructure.Nodes));
                foreach (var node in nonFileNodes)
                    node.Visible = false;

                var allNodes = GetFileNodes(trvStructure.Nodes);
                // Contains mode is a case-insensitive substring test. Any other mode needs the
                // whole node text to match, ignoring case.
                if (searchMode == SearchMode.Contains)
                {
                    foreach (var node in allNodes)
                    {
                        if (!node.Text.ToLower().Contains(txtSearch.Text.ToLower()))
                        {
                            node.Visible = false;
                            continue;
                        }

                        node.Visible = true;
                        var parents = new List<ExxNode>();
                        var extendedParent = node.ExtendedParent;
                        while (extendedParent != null)
                        {
                            parents.Add(extendedParent);
                            extendedParent = extendedParent.ExtendedParent;
                        }
                        if (parents.Count > 0)
                        {
                            // Ancestors are shown and expanded from the outermost inward, so each
                            // folder opens inside an already open parent.
                            for (int i = parents.Count - 1; i >= 0; i--)
                            {
                                parents[i].Visible = true;
                                parents[i].Expand();
                            }
                        }
                    }
                }
                else
                {
                    foreach (var node in allNodes)
                    {
                        if (node.Text.ToLower() != txtSearch.Text.ToLower())
                        {
                            node.Visible = false;
                            continue;
                        }

                        node.Visible = true;
                        var parents = new List<ExxNode>();
                        var extendedParent = node.ExtendedParent;
                        while (extendedParent != null)
                        {
                            parents.Add(extendedParent);
                            extendedParent = extendedParent.ExtendedParent;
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
                var nonFileNodes = GetAllNonFileNodes(new ExxNodeList(trvStructure.Nodes));
                foreach (var node in nonFileNodes)
                    node.Visible = true;

                var fileNode = GetFileNodes(trvStructure.Nodes);
                foreach (var node in fileNode)
                    node.Visible = true;
            }

            trvStructure.EndUpdate();
        }

        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            // Builds a new font at the chosen size with the old family and style for the tree and
            // for DirectoryFont, then reapplies the latter to every recorded directory node.
            this.trvStructure.Font = new Font(this.trvStructure.Font.FontFamily, (float)numFontSize.Value, this.trvStructure.Font.Style);
            DirectoryFont = new Font(DirectoryFont.FontFamily, (float)numFontSize.Value, DirectoryFont.Style);
            foreach (var directory in directoryNodes)
                directory.Font = DirectoryFont;
        }

        private void btnOpenDialog_Click(object sender, EventArgs e)
        {
            // Shows the dialog modally and disposes it once it closes.
            using (var customForm = new AllocationDataImportTemplateDialog())
            {
                customForm.ShowDialog();
            }
        }

        private FileData FileInformationToFileData(FileInformation info)
        {
            return new FileData()
            {
                Name = info.Name,
                Custodian = info.Custodian,
                Data = info.Data
            };
        }

        /// <summary>
        /// Right-click only: the node under the mouse is selected so the menu handlers, which read
        /// SelectedNode, act on it. The menu opens only for reconciliation nodes, at the cursor
        /// position offset by this control's Left and Top.
        /// </summary>
        private void trvStructure_NodeMouseDown_1(object sender, RadTreeViewMouseEventArgs e)
        {
            if (e.OriginalEventArgs.Button != System.Windows.Forms.MouseButtons.Right)
                return;

            e.Node.Selected = true;
            var mousePosition = new Point(Cursor.Position.X + this.Left, Cursor.Position.Y + this.Top);

            if (e.Node.Tag.ToString() == "reconciliation")
            {
                ctxChartFile.Show(mousePosition);
            }
        }

        private void mnuEditChartName_Click(object sender, EventArgs e)
        {

            var nodeWithName = trvStructure.SelectedNode as ExxNode;
            if (nodeWithName == null)
                return;
        }

        /// <summary>
        /// Deletes the selected reconciliation after a yes/no prompt. The reconciliation record is
        /// deleted first, then its details, both by ReconciliationId; a non-empty error string from
        /// either call shows an error and stops before the tree is changed.
        /// </summary>
        private void mnuDeleteChart_Click(object sender, EventArgs e)
        {

            var nodeWithName = trvStructure.SelectedNode;
            var childNode = nodeWithName as ExxNode;
            if (childNode == null)
                return;

            var reply = RadMessageBox.Show("Will you really want to delete reconciliation " + nodeWithName.Text, "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question);

            if (reply == DialogResult.Yes)
            {
                using (var service = new Service())
                {
                    string errorMessage = service.DeleteTradeReconciliation(frmMain.GInstance.UserDataBaseName, ((childNode.data as M4.M4Components.Portfolio_Panel.Helpers.frmReconciliation.ReconciliationTop).ReconciliationId).ToString());
                    if (errorMessage != String.Empty)
                    {
                        RadMessageBox.Show(errorMessage, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                    errorMessage = service.DeleteTradeReconciliationDetails(frmMain.GInstance.UserDataBaseName, ((childNode.data as M4.M4Components.Portfolio_Panel.Helpers.frmReconciliation.ReconciliationTop).ReconciliationId).ToString());
                    if (errorMessage != String.Empty)
                    {
                        RadMessageBox.Show(errorMessage, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                    // On success the node is removed from its parent's Childs list and from its
                    // shown Nodes, keeping the two in step as LoadStructure built them.
                    trvStructure.BeginUpdate();
                    ((ExxNode)childNode.Parent).Childs.Remove(childNode);
                    childNode.Parent.Nodes.Remove(nodeWithName);
                    trvStructure.EndUpdate();
                }
            }
        }

        private void tlpSearch_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnCreateTicket_Click(object sender, EventArgs e)
        {

        }
    }
}
