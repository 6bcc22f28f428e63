/*
 * Shows a folder tree built from frmMain.GInstance.LoadNewsLetterStore() as checkable nodes, with
 * text search over file names, a font-size spinner and an optional show-PDF button. LoadStructure
 * clears the shared lists and rebuilds the nodes through DirectoryToNodes, which also records each
 * directory node so that numFontSize_ValueChanged can restyle it. The check handlers keep
 * _checkedNodes in step with the tree; NodeCheckedChanging reads that list to enforce
 * MaxCheckedFileNodes, and GetCheckedFilePath reads the first checked file node. Nodes carry the
 * Tag "d" or "file", and every filter here uses that Tag to tell files from folders.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class ctlNewsLetterStoreTreeView : UserControl
    {
        /// <summary>
        /// Raised from the CheckedChanged handler each time a file node (one with no children and
        /// Tag "file") is checked or unchecked.
        /// </summary>
        public event Action CheckedFilesUpdated;

        /// <summary>
        /// Null means no limit. When the limit is 1, checking a new file unchecks the previous one;
        /// for any other value, a check that would go past the limit is cancelled. The count
        /// compared is that of all tracked checked nodes.
        /// </summary>
        public int? MaxCheckedFileNodes = 1;

        /// <summary>
        /// Invoked by btnShowPdf_Click; when null, the second constructor hides the button.
        /// </summary>
        private readonly System.Action _btnShowPdfClick;

        /// <summary>
        /// When false, NodeCheckedChanging cancels every check-state change on a node that is not a
        /// file node.
        /// </summary>
        public bool AllowCheckFolders = false;
        /// <summary>
        /// Kept by the expand handler without duplicates and cleared on each reload.
        /// </summary>
        readonly List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Kept in checking order, so index 0 is the oldest checked node; this is the node that
        /// gets unchecked when MaxCheckedFileNodes is 1.
        /// </summary>
        readonly List<RadTreeNode> _checkedNodes = new List<RadTreeNode>();
        private Font DirectoryFont = null;
        /// <summary>
        /// Marks the node whose check change started a cascade. The tree's BeginUpdate runs when it
        /// is set and EndUpdate runs when that same node's handler finishes, so the nested handler
        /// calls for children and parents share one update batch.
        /// </summary>
        private ExxNode _firstCheckedNode = null;
        /// <summary>
        /// Every directory node that DirectoryToNodes creates, kept so a font-size change can reach
        /// nodes that carry their own Font.
        /// </summary>
        readonly List<ExxNode> directoryNodes = new List<ExxNode>();

        public ctlNewsLetterStoreTreeView()
        {
            InitializeComponent();

            // The bold directory font has to exist before the spinner value is set below, because
            // the spinner's ValueChanged handler reads DirectoryFont.
            if (DirectoryFont == null)
                DirectoryFont = new System.Drawing.Font(trvStructure.Font, FontStyle.Bold);

            numFontSize.Value = (decimal)this.trvStructure.Font.Size;
            btnShowPdf.Visible = false;

            // The list holds one folder icon at index 0, which is the ImageIndex given to
            // directory nodes.
            trvStructure.ImageList = new ImageList() { ColorDepth = ColorDepth.Depth32Bit };
            trvStructure.ImageList.Images.Add(IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, @"C:\Windows"));
        }

        public ctlNewsLetterStoreTreeView(Action btnShowPdfClick = null)
        {
            InitializeComponent();

            if (DirectoryFont == null)
                DirectoryFont = new System.Drawing.Font(trvStructure.Font, FontStyle.Bold);

            numFontSize.Value = (decimal)this.trvStructure.Font.Size;

            // Without a callback the button would do nothing, so it is hidden.
            if (btnShowPdfClick == null)
                btnShowPdf.Visible = false;

            _btnShowPdfClick = btnShowPdfClick;

            trvStructure.ImageList = new ImageList() { ColorDepth = ColorDepth.Depth32Bit };
            trvStructure.ImageList.Images.Add(IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, @"C:\Windows"));
        }


        public void LoadStructure()
        {
            // Calls from other threads are re-run on the UI thread; any exception thrown by Invoke
            // is discarded there.
            if (InvokeRequired)
            {
                try { this.Invoke(new Action(LoadStructure)); }
                catch (Exception) { }
                return;
            }

            // EndUpdate sits outside the try, so the tree leaves update mode even when loading
            // fails and the error is only written to output.
            trvStructure.BeginUpdate();
            trvStructure.Nodes.Clear();
            trvStructure.ShowNodeToolTips = true;
            this.directoryNodes.Clear();
            _expandedNodes.Clear();
            _checkedNodes.Clear();

            try
            {
                DirectoryData lettersStore = frmMain.GInstance.LoadNewsLetterStore();
                // A throwaway root node collects the top-level nodes, which are then moved into
                // the tree itself.
                ExxNode node = new ExxNode();
                DirectoryToNodes(lettersStore, node.Childs);

                foreach (ExxNode c in node.Childs)
                {
                    trvStructure.Nodes.Add(c);
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            trvStructure.EndUpdate();
        }

        
        /// <summary>
        /// Builds nodes depth-first. A directory turns its Files into nodes only when it has no
        /// child directories, so a directory holding both lists adds only its subfolders.
        /// </summary>
        void DirectoryToNodes(DirectoryData directory, ExxNodeList nodes)
        {
            if (directory == null || nodes == null)
                return;

            if (directory.ChildDirectories != null && directory.ChildDirectories.Count > 0)
            {
                foreach (DirectoryData d in directory.ChildDirectories)
                {
                    ExxNode node = new ExxNode(d.Name, InstrumentPanelEntityType.Directory)
                    {
                        Font = DirectoryFont,
                        ImageIndex = 0,
                        Tag = "d"
                    };
                    this.directoryNodes.Add(node);

                    // The subtree is filled before the node is added to its parent's list.
                    DirectoryToNodes(d, node.Childs);
                    nodes.Add(node);
                }
            }
            else if (directory.Files != null && directory.Files.Count > 0)
            {
                foreach (string f in directory.Files)
                {
                    ExxNode node = new ExxNode(f, InstrumentPanelEntityType.Symbol)
                    {
                        ImageIndex = trvStructure.ImageList.Images.Count + 2,
                        Tag = "file"
                    };
                    nodes.Add(node);
                }
            }
        }

        public string GetCheckedFilePath()
        {
            string path = null;
            List<ExxNode> nds = this.GetFileNodes(trvStructure.Nodes, false, true);

            if (nds != null && nds.Count > 0)
            {
                // Drops the two path segments just before the file name. For example,
                // "A\B\C\x.pdf" splits into [A, B, C, x.pdf]; "\B\C" is removed, giving "A\x.pdf".
                // The path needs at least three segments.
                string[] temp = nds[0].FullPath.Split('\\');
                path = nds[0].FullPath.Replace(@"\" + temp[temp.Length - 3] + @"\" + temp[temp.Length - 2], "");
            }

            return path;
        }

        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes)
        {
            return GetFileNodes(nodes, false, false);
        }

        private List<ExxNode> GetFileNodes(ExxNodeList nodes)
        {
            return GetFileNodes(nodes, false, false);
        }

        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes, bool onlyVisble, bool onlyChecked)
        {
            // Wraps the raw collection so that both overloads share one recursive walk.
            ExxNodeList treeNodes = new ExxNodeList(nodes);
            return GetFileNodes(treeNodes, onlyVisble, onlyChecked);
        }

        /// <summary>
        /// Walks depth-first, listing each node before its descendants. The visible and checked
        /// filters test only the node itself, so the walk still goes into the children of a folder
        /// that was left out.
        /// </summary>
        private List<ExxNode> GetFileNodes(ExxNodeList nodes, bool onlyVisble, bool onlyChecked)
        {
            List<ExxNode> fileNodes = new List<ExxNode>();

            if (nodes != null)
                foreach (ExxNode node in nodes)
                {
                    bool add = true;

                    if (onlyVisble && !node.Visible)
                        add = false;

                    if (onlyChecked && !node.Checked)
                        add = false;

                    if (add && node.Tag != null && node.Tag.ToString() == "file")
                        fileNodes.Add(node);

                    fileNodes.AddRange(this.GetFileNodes(node.Childs, onlyVisble, onlyChecked));
                }

            return fileNodes;
        }

        /// <summary>
        /// Does not descend below file nodes. It calls ToString on every node's Tag, so it relies
        /// on each node having a Tag, as DirectoryToNodes ensures.
        /// </summary>
        private List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
        {
            List<ExxNode> nonFileNodes = new List<ExxNode>();

            if (nodes != null)
                foreach (ExxNode node in nodes)
                    if (node != null && node.Tag.ToString() != "file")
                    {
                        nonFileNodes.Add(node);
                        nonFileNodes.AddRange(this.GetAllNonFileNodes(node.Childs));
                    }

            return nonFileNodes;
        }

        #region Events

        private void trvPortfolios_ExpandingChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            // TryShowNodes(true) runs only when a collapsed node is about to expand.
            if (!e.Node.Expanded)
            {
                ExxNode node = (e.Node as ExxNode);
                if (node != null)
                    node.TryShowNodes(true);
            }
        }
        private void trvPortfolios_CheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            ExxNode node = e.Node as ExxNode;
            if (node == null)
                return;

            if (e.Node.Checked)
                _checkedNodes.Add(e.Node);
            else
                _checkedNodes.Remove(e.Node);

            // This is the same file test used in NodeCheckedChanging.
            bool isFileNode = node.Childs.Count == 0 && node.Tag.ToString() == "file";
            if (isFileNode && CheckedFilesUpdated != null)
                CheckedFilesUpdated();

            if (_firstCheckedNode == null)
            {
                _firstCheckedNode = node;
                trvStructure.BeginUpdate();
            }

            ExxNode parentNode = node.Parent as ExxNode;

            // Expands a checked folder so its children, which are about to be checked, can be
            // seen.
            if (node.Checked && node.Childs.Count > 0 && !node.Expanded)
                node.Expand();

            if (node.Checked)
            {
                if (!isFileNode)
                {
                    // Each child's Checked setter raises this handler again, so the check spreads
                    // down the whole subtree.
                    for (int i = 0; i < node.Childs.Count; i++)
                        if (!node.Childs[i].Checked)
                            node.Childs[i].Checked = true;
                }

                // If every sibling is now checked, the parent is checked too, and that check can
                // spread further up through the same handler.
                if (parentNode != null && !parentNode.Checked)
                {
                    bool allChecked = true;
                    for (int i = 0; i < parentNode.Childs.Count; i++)
                        if (!parentNode.Childs[i].Checked)
                        {
                            allChecked = false;
                            break;
                        }

                    if (allChecked)
                        parentNode.Checked = true;
                }
            }
            else
            {
                if (!isFileNode)
                {
                    for (int i = 0; i < node.Childs.Count; i++)
                        if (node.Childs[i].Checked)
                            node.Childs[i].Checked = false;
                }

                // The handler is detached so that unchecking the ancestors does not run the
                // downward uncheck on their other children. Because the handler is skipped, each
                // ancestor is also removed from _checkedNodes by hand.
                trvStructure.NodeCheckedChanged -= trvPortfolios_CheckedChanged;
                for (ExxNode pn = node; pn != null && pn.Parent != null; pn = pn.Parent as ExxNode)
                    if (pn.Parent.Checked)
                    {
                        pn.Parent.Checked = false;
                        _checkedNodes.Remove(pn.Parent);
                    }
                trvStructure.NodeCheckedChanged += trvPortfolios_CheckedChanged;
            }

            if (node == _firstCheckedNode)
            {
                _firstCheckedNode = null;
                trvStructure.EndUpdate();
            }
        }

        private void trvPortfolios_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            ExxNode node = e.Node as ExxNode;
            if (node == null)
                return;

            bool isFileNode = node.Childs.Count == 0 && node.Tag.ToString() == "file";

            if (!isFileNode && !AllowCheckFolders)
                e.Cancel = true;

            // Only checking is limited, never unchecking. For example, with a limit of 1 and file
            // A checked, checking file B sets A.Checked to false; that removes A from
            // _checkedNodes, and then B is checked.
            if (isFileNode && MaxCheckedFileNodes != null && _checkedNodes.Count == MaxCheckedFileNodes && !e.Node.Checked)
            {
                if (MaxCheckedFileNodes == 1)
                    _checkedNodes[0].Checked = false;
                else
                    e.Cancel = true;
            }
        }

        private void trvPortfolios_ExpandingChanged(object sender, RadTreeViewEventArgs e)
        {
            // Expanding a node also expands its collapsed parent, and that parent's own event
            // repeats the step up to the root.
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

        #endregion

        private void btnShowPdf_Click(object sender, EventArgs e)
        {
            if (_btnShowPdfClick != null)
            {
                _btnShowPdfClick();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Matching is a case-insensitive substring test on file node text; for example, "rep"
            // matches "Report.pdf". Whitespace-only text shows every node.
            trvStructure.BeginUpdate();
            if (!string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                foreach (ExxNode node in this.GetAllNonFileNodes(new ExxNodeList(trvStructure.Nodes)))
                {
                    // All folders are hidden first, and each matching file then reveals its own
                    // chain of ancestors.
                    node.Visible = false;
                }
                foreach (ExxNode node in this.GetFileNodes(trvStructure.Nodes))
                {
                    if (!node.Text.ToLower().Contains(txtSearch.Text.ToLower()))
                    {
                        node.Visible = false;
                        continue;
                    }
                    node.Visible = true;
                    List<ExxNode> parents = new List<ExxNode>();
                    for (ExxNode parent = node.ExtendedParent; parent != null; parent = parent.ExtendedParent)
                    {
                        parents.Add(parent);
                    }
                    if (parents.Count > 0)
                    {
                        // The parent list runs from nearest to outermost, so it is walked in
                        // reverse to show and expand the outer folders first.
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
                foreach (ExxNode node in this.GetAllNonFileNodes(new ExxNodeList(trvStructure.Nodes)))
                {
                    node.Visible = true;
                }
                foreach (ExxNode node in this.GetFileNodes(trvStructure.Nodes))
                {
                    node.Visible = true;
                }
            }
            trvStructure.EndUpdate();
        }

        private void ctlctlNewsLetterStoreTreeView_Load(object sender, EventArgs e)
        {
            ImageList imgList = new ImageList();
            // Replaces the designer's image list on the button with one built from the project
            // resources.
            imgList.Images.Add(Properties.Resources.add_all_icon_market_lists);
            btnShowPdf.ImageList = imgList;
            btnShowPdf.ImageIndex = 0;
            btnShowPdf.ImageAlignment = ContentAlignment.MiddleCenter;
        }

        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            // Family and style are kept and only the size changes; directory nodes have their own
            // Font object, so they are updated one by one.
            this.trvStructure.Font = new Font(this.trvStructure.Font.FontFamily, (float)numFontSize.Value, this.trvStructure.Font.Style);

            this.DirectoryFont = new Font(this.DirectoryFont.FontFamily, (float)numFontSize.Value, this.DirectoryFont.Style);
            foreach (var item in this.directoryNodes)
            {
                item.Font = this.DirectoryFont;
            }
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning Point.Empty stops the control from scrolling to bring a focused child into
            // view.
            return Point.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ctlNewsLetterStoreTreeView_EnabledChanged(object sender, EventArgs e)
        {
        }
    }
}
