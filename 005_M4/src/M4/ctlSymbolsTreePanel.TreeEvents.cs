/*
 * Handles the events of the portfolio tree in the symbols panel. A right-click builds a context
 * menu that depends on the kind of node clicked. Checking a node spreads down to its children and
 * up to its parents. The NodeCheckedChanging handler can refuse a check before it happens, based
 * on folder rules, a maximum count and matching provider and time period. Expanding a node fills
 * in its children first and records it in _expandedNodes. The full-name checkbox switches each
 * node's text between FormattedText and NotFormattedText. The check cascade uses _firstCheckedNode
 * so that Begin/EndTreeUpdateDelegate run once per user action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using CommonObjects;
using M4.Properties;
using Telerik.WinControls;

namespace M4
{
    public partial class ctlSymbolsTreePanel : UserControl
    {
        /// <summary>
        /// Only right-clicks on ExNode items that carry MetaData get a menu. Five menu items are
        /// created empty. Each type block below that matches the node's IPNType fills in some of
        /// them, and only items that end up with text are added at the bottom. A later matching
        /// block overwrites the Text and Image set by an earlier one. Click handlers are attached
        /// with +=, so a handler added by each matching block stays attached to that item.
        /// </summary>
        void trvPortfolios_NodeMouseClick(object sender, Telerik.WinControls.UI.RadTreeViewMouseEventArgs e)
        {
            var node = e.Node as ExNode;
            if (e.OriginalEventArgs.Button == MouseButtons.Right && node != null)
            {
                if (node.MetaData != null)
                {
                    var metaNode = node.MetaData;
                    RadContextMenu contextMenu = new RadContextMenu();
                    var radButtonItem = new RadMenuItem();
                    var radButtonItemAddFolder = new RadMenuItem();
                    radButtonItemAddFolder.Image = Resources.Add_Folder;//folder with plus

                    RadMenuItem radButtonItemAddList = new RadMenuItem();
                    RadMenuItem radButtonDeleteFolder = new RadMenuItem();
                    RadMenuItem radButtonItemCreateUpFolder = new RadMenuItem();
                    // The handlers get the menu item as the sender o, and the Tag set here carries
                    // the clicked tree node along with it.
                    radButtonItemAddFolder.Tag = e.Node;
                    radButtonItemAddList.Tag = e.Node;
                    radButtonDeleteFolder.Tag = e.Node;
                    radButtonItemCreateUpFolder.Tag = e.Node;

                    // This covers downloaded folders. Folders named after a downloaded data
                    // provider are excluded, so provider roots get none of these folder actions.
                    if (metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Downloaded) &&
                        !DownloadedDataProviders.Contains(metaNode.NotFormattedText))
                    {
                        var firstChild = metaNode.Childs.FirstOrDefault();
                        // A folder holds either folders or lists, judged by its first child. An
                        // empty folder allows both. A folder whose first child is a downloaded
                        // list gets Add List but not Add Folder, and one whose first child is a
                        // folder gets only Add Folder.
                        bool canAddList = firstChild == null || !firstChild.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Downloaded);
                        bool canAddFolder = firstChild == null || firstChild.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory);

                        if (canAddList)
                        {
                            radButtonItemAddList.Image = Resources.Add_List;
                            radButtonItemAddList.Text = "Add List";
                            radButtonItemAddList.Click += (o, args) => AddDownloadedPortfolio(o);
                        }

                        if (canAddFolder)
                        {
                            radButtonItemAddFolder.Text = "Add Folder";
                            radButtonItemAddFolder.Click += (o, args) => AddDeleteEditDownloadedFolder(o, Operations.Add);
                        }

                        // Folders named after a time frame are kept from being deleted or renamed,
                        // even though they may still allow adding.
                        if (!frmLocalData.TimeFrames.Contains(metaNode.NotFormattedText) && //need to quite make sure it is folder and not timeframe but it is extremely unlikely that someone would make a folder with timeframe names
                            metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Downloaded))
                        {
                            radButtonDeleteFolder.Image = Resources.Delete_Folder;
                            radButtonDeleteFolder.Text = "Delete Folder";
                            radButtonDeleteFolder.Click += (o, args) => AddDeleteEditDownloadedFolder(o, Operations.Delete);

                            radButtonItemCreateUpFolder.Image = Resources.Edit_Folder_Name;
                            radButtonItemCreateUpFolder.Text = "Edit Folder Name";
                            radButtonItemCreateUpFolder.Click += (o, args) => AddDeleteEditDownloadedFolder(o, Operations.Edit);
                        }
                    }

                    if (metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Downloaded))
                    {
                        radButtonItemAddList.Image = Resources.Add_Category;
                        radButtonItemAddList.Text = "Add Category";
                        radButtonItemAddList.Click += (o, args) => AddDownloadedCategoryDeleteEditPortfolio(o, Operations.Add);

                        radButtonDeleteFolder.Image = Resources.Delete_List;
                        radButtonDeleteFolder.Text = "Delete List";
                        radButtonDeleteFolder.Click += (o, args) => AddDownloadedCategoryDeleteEditPortfolio(o, Operations.Delete);

                        radButtonItemCreateUpFolder.Image = Resources.Edit_List;
                        radButtonItemCreateUpFolder.Text = "Edit List";
                        radButtonItemCreateUpFolder.Click += (o, args) => AddDownloadedCategoryDeleteEditPortfolio(o, Operations.Edit);
                    }

                    if (metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Downloaded))
                    {
                        radButtonItemAddList.Image = Resources._7_Add_Symbol;
                        radButtonItemAddList.Text = "Add Symbol";
                        radButtonItemAddList.Click += (o, args) => AddDownloadedSymbolDeleteEditCategory(o, Operations.Add);

                        radButtonDeleteFolder.Image = Resources.Delete_Category;
                        radButtonDeleteFolder.Text = "Delete Category";
                        radButtonDeleteFolder.Click += (o, args) => AddDownloadedSymbolDeleteEditCategory(o, Operations.Delete);

                        radButtonItemCreateUpFolder.Image = Resources.Edit_Category;
                        radButtonItemCreateUpFolder.Text = "Edit Category";
                        radButtonItemCreateUpFolder.Click += (o, args) => AddDownloadedSymbolDeleteEditCategory(o, Operations.Edit);
                    }

                    // A symbol is recognised by a ManagerSymbol in its Tag. It only gets delete
                    // and edit actions when its parent is a downloaded category.
                    if (metaNode.Tag is ManagerSymbol && metaNode.Parent != null &&
                        metaNode.Parent.IPNType.HasBitFlag(InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Downloaded))
                    {
                        radButtonDeleteFolder.Image = Resources.DeleteSymbol;
                        radButtonDeleteFolder.Text = "Delete Symbol";
                        radButtonDeleteFolder.Click += (o, args) => DeleteEditDownloadedSymbol(o, Operations.Delete);

                        radButtonItemCreateUpFolder.Image = Resources.Edit_Job;
                        radButtonItemCreateUpFolder.Text = "Edit Symbol";
                        radButtonItemCreateUpFolder.Click += (o, args) => DeleteEditDownloadedSymbol(o, Operations.Edit);
                    }

                    // Custom folders follow the same first-child rule as downloaded folders. Here
                    // the protected names are the live providers instead of the downloaded ones.
                    if (metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory))
                    {
                        var firstChild = metaNode.Childs.FirstOrDefault();
                        bool canAddList = firstChild == null || !firstChild.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory);
                        bool canAddFolder = firstChild == null || firstChild.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory);

                        if (canAddList)
                        {
                            radButtonItemAddList.Image = Resources.Add_List;
                            radButtonItemAddList.Text = "Add List";
                            radButtonItemAddList.Click += (o, args) => AddCustomPortfolio(o);
                        }

                        if (canAddFolder)
                        {
                            radButtonItemAddFolder.Text = "Add Folder";
                            radButtonItemAddFolder.Click += (o, args) => AddDeleteEditCustomFolder(o, Operations.Add);
                        }

                        if (!LiveProviders.Contains(metaNode.NotFormattedText) && metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory))
                        {
                            radButtonDeleteFolder.Image = Resources.Delete_Folder;
                            radButtonDeleteFolder.Text = "Delete Folder";
                            radButtonDeleteFolder.Click += (o, args) => AddDeleteEditCustomFolder(o, Operations.Delete);

                            radButtonItemCreateUpFolder.Image = Resources.Edit_List;
                            radButtonItemCreateUpFolder.Text = "Edit Folder Name";
                            radButtonItemCreateUpFolder.Click += (o, args) => AddDeleteEditCustomFolder(o, Operations.Edit);
                        }
                        else
                        {
                            // The enclosing block already tested the same Custom | Directory flag.
                            // So this branch is reached for folders named after a live provider,
                            // which get the utility action instead of delete and rename.
                            radButtonItem.Image = Resources.LiveData;
                            radButtonItem.Text = "Run Utility";
                            radButtonItem.Click += (o, args) => new frmXMLGenerator().ShowDialog();
                        }
                    }

                    if (metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Portfolio))
                    {
                        radButtonItemAddList.Image = Resources.Add_Category;
                        radButtonItemAddList.Text = "Add Category";
                        radButtonItemAddList.Click += (o, args) => AddCustomCategoryDeleteEditPortfolio(o, Operations.Add);

                        radButtonDeleteFolder.Image = Resources.Delete_List;
                        radButtonDeleteFolder.Text = "Delete List";
                        radButtonDeleteFolder.Click += (o, args) => AddCustomCategoryDeleteEditPortfolio(o, Operations.Delete);

                        radButtonItemCreateUpFolder.Image = Resources.Edit_List;
                        radButtonItemCreateUpFolder.Text = "Edit List";
                        radButtonItemCreateUpFolder.Click += (o, args) => AddCustomCategoryDeleteEditPortfolio(o, Operations.Edit);
                    }

                    if (metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category))
                    {
                        radButtonItemAddList.Image = Resources._7_Add_Symbol;
                        radButtonItemAddList.Text = "Add Symbol";
                        radButtonItemAddList.Click += (o, args) => AddCustomSymbolDeleteEditCategory(o, Operations.Add);

                        radButtonDeleteFolder.Image = Resources.Delete_Category;
                        radButtonDeleteFolder.Text = "Delete Category";
                        radButtonDeleteFolder.Click += (o, args) => AddCustomSymbolDeleteEditCategory(o, Operations.Delete);

                        radButtonItemCreateUpFolder.Image = Resources.Edit_Folder_Name;
                        radButtonItemCreateUpFolder.Text = "Edit Category";
                        radButtonItemCreateUpFolder.Click += (o, args) => AddCustomSymbolDeleteEditCategory(o, Operations.Edit);
                    }

                    // A symbol under a custom category can be deleted or edited, but there is no
                    // add action on the symbol itself.
                    if (metaNode.Tag is ManagerSymbol && metaNode.Parent != null &&
                        metaNode.Parent.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category))
                    {
                        radButtonDeleteFolder.Image = Resources.DeleteSymbol;
                        radButtonDeleteFolder.Text = "Delete Symbol";
                        radButtonDeleteFolder.Click += (o, args) => DeleteEditCustomSymbol(o, Operations.Delete);

                        radButtonItemCreateUpFolder.Image = Resources.Edit_Job;
                        radButtonItemCreateUpFolder.Text = "Edit Symbol";
                        radButtonItemCreateUpFolder.Click += (o, args) => DeleteEditCustomSymbol(o, Operations.Edit);
                    }

                    // Primary local nodes only offer the local data dialog, through the shared
                    // frmMain instance.
                    if (metaNode.IPNType.HasBitFlag(
                        InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Primary))
                    {
                        radButtonItem.Image = Resources.LocalData;
                        radButtonItem.Text = "Run Local Data Utility";
                        radButtonItem.Click += (o, args) => frmMain.GInstance.ShowLocalDataDialog();
                    }

                    // A composite container can take a new composite only while it is empty or its
                    // first child is not a folder. This keeps composites and subfolders from being
                    // mixed at one level.
                    if (metaNode.IPNType.HasBitFlag(
                        InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Composite | InstrumentPanelEntityType.FolderContainer))
                    {
                        var firstChild = metaNode.Childs.FirstOrDefault();
                        bool canAddNode = firstChild == null || !firstChild.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory);

                        if (canAddNode)
                        {
                            radButtonItem.Image = Resources.Add_New_Composite;
                            radButtonItem.Text = "Add new Composite";
                            radButtonItem.Click += (o, args) =>
                            {
                                // The dialog gets the node's extended path, its time frame and the
                                // names of its existing children, presumably so it can check the
                                // new name against them.
                                var cnt = new frmCreateCompositeLocalData(
                                    metaNode.GetFullExtendedPath(true),
                                    metaNode.TimeFrame,
                                    metaNode.Childs.Select(c => c.NotFormattedText).ToList());
                                // The composite is stored only when the dialog returns OK and
                                // actually produced an instrument. Cancelling leaves the local
                                // data untouched.
                                if (cnt.ShowDialog().IsOk() && cnt.Instrument != null)
                                {
                                    frmLocalData.AddEditDeleteComposite(
                                        GetLocalNodePath(metaNode),
                                        Operations.Add,
                                        cnt.Instrument);
                                }
                            };
                        }
                    }

                    if (metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Local | InstrumentPanelEntityType.FolderContainer))
                    {
                        var firstChild = metaNode.Childs.FirstOrDefault();
                        // The third term tests the clicked node itself rather than its first
                        // child. So any node passing that flag test can always create a folder,
                        // whatever its children are.
                        bool canAddNode = firstChild == null || 
                                          firstChild.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory) ||
                                          metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.FolderContainer); //locally deeffer from ver above

                        if (canAddNode)
                        {
                            radButtonItemAddFolder.Image = Resources.Create_Folder;
                            radButtonItemAddFolder.Text = "Create Folder";
                            radButtonItemAddFolder.Click += (o, args) => AddDeleteEditLocalFolder(o, Operations.Add);

                            // Only a node that is itself a directory can be deleted or renamed. A
                            // container root that is not a directory gets only Create Folder.
                            if (metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))
                            {
                                radButtonDeleteFolder.Image = Resources.Delete_Folder;
                                radButtonDeleteFolder.Text = "Delete Folder";
                                radButtonDeleteFolder.Click += (o, args) =>
                                                                   AddDeleteEditLocalFolder(o, Operations.Delete);

                                radButtonItemCreateUpFolder.Image = Resources.Edit_Folder_Name;
                                radButtonItemCreateUpFolder.Text = "Edit Folder";
                                radButtonItemCreateUpFolder.Click += (o, args) =>
                                                                         AddDeleteEditLocalFolder(o, Operations.Edit);
                            }
                        }
                    }

                    // Composite instrument nodes can be deleted, after an OK/Cancel confirmation,
                    // or edited.
                    if (metaNode.IPNType.HasBitFlag(InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Composite))
                    {
                        radButtonDeleteFolder.Image = Resources.Delete_Folder;
                        radButtonDeleteFolder.Text = "Delete Composite";
                        radButtonDeleteFolder.Click += (o, args) =>
                        {
                            // Only OK deletes; Cancel or closing the box leaves the composite in
                            // place. Delete passes null because no instrument data is needed to
                            // remove it.
                            if (RadMessageBox.Show("Delete this composite instrument?", "Delete", MessageBoxButtons.OKCancel,
                                    RadMessageIcon.Question).IsOk())
                            {
                                frmLocalData.AddEditDeleteComposite(GetLocalNodePath(metaNode), Operations.Delete, null);
                            }
                        };

                        radButtonItemCreateUpFolder.Image = Resources.Edit_Folder_Name;
                        radButtonItemCreateUpFolder.Text = "Edit Composite";
                        radButtonItemCreateUpFolder.Click += (o, args) =>
                        {
                            // Editing needs both a ManagerSymbol in the Tag and a
                            // CompositeLocalData as its Source. If either is missing, the click
                            // does nothing.
                            var cnt = metaNode.Tag as ManagerSymbol;
                            if (cnt != null)
                            {
                                var androidSymbol = cnt.Source as CompositeLocalData;
                                if (androidSymbol != null)
                                {
                                    var path = metaNode.GetFullExtendedPath(true);
                                    var paths = metaNode.Childs.Select(c => c.NotFormattedText).ToList();
                                    var dialog =
                                        new frmCreateCompositeLocalData(
                                            path,
                                            androidSymbol,
                                            paths);
                                    if (dialog.ShowDialog().IsOk() && dialog.Instrument != null)
                                    {
                                        frmLocalData.AddEditDeleteComposite(
                                            GetLocalNodePath(metaNode),
                                            Operations.Edit,
                                            dialog.Instrument);
                                    }
                                }
                            }
                        };
                    }

                    // Menu order is fixed: add folder, add list/category/symbol, edit, delete,
                    // then the extra action. Items whose text was never set in any block are left
                    // out.
                    if (!string.IsNullOrWhiteSpace(radButtonItemAddFolder.Text))
                        contextMenu.Items.Add(radButtonItemAddFolder);
                    if (!string.IsNullOrWhiteSpace(radButtonItemAddList.Text))
                        contextMenu.Items.Add(radButtonItemAddList);
                    if (!string.IsNullOrWhiteSpace(radButtonItemCreateUpFolder.Text))
                        contextMenu.Items.Add(radButtonItemCreateUpFolder);
                    if (!string.IsNullOrWhiteSpace(radButtonDeleteFolder.Text))
                        contextMenu.Items.Add(radButtonDeleteFolder);
                    if (!string.IsNullOrWhiteSpace(radButtonItem.Text))
                        contextMenu.Items.Add(radButtonItem);
                    // A node type that matched no block gives an empty menu, and then nothing is
                    // shown.
                    if (contextMenu.Items.Count > 0)
                    {
                        // The cursor's screen position is shifted by this control's Left and Top.
                        // For example, a cursor at (500, 300) with Left 20 and Top 40 shows the
                        // menu at (520, 340).
                        Point showPoint = new Point
                        {
                            X = Cursor.Position.X + this.Left,
                            Y = Cursor.Position.Y + this.Top
                        };
                        contextMenu.Show(showPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Setting a child's or parent's Checked inside this handler raises the handler again, so
        /// one user click can run it many times. Only the outermost call finds _firstCheckedNode
        /// null. That call claims it, calls BeginTreeUpdateDelegate, and later releases it with
        /// EndTreeUpdateDelegate, while the nested calls skip both.
        /// </summary>
        private void trvPortfolios_CheckedChanged(object sender, Telerik.WinControls.UI.TreeNodeCheckedEventArgs e)
        {
            var node = e.Node as ExNode;
            if (node == null)
                return;

            bool isSymbol = node.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol);

            // This is raised on every call for a symbol node, including the nested calls of a
            // cascade. Checking a category of ten symbols raises it ten times, plus once for each
            // symbol that was already checked.
            if (isSymbol && CheckedSymbolsUpdated != null)
                CheckedSymbolsUpdated(new CheckedSymbolsUpdatedArgs(this));

            if (_firstCheckedNode == null)
            {
                _firstCheckedNode = node;
                if (BeginTreeUpdateDelegate != null) BeginTreeUpdateDelegate();
            }

            var parent = node.Parent as ExNode;

            // Expanding a collapsed node goes through the ExpandingChanging handler, which calls
            // TryShowNodes. That fills in the children so the loop below can check them.
            if (node.Checked && !node.Expanded)
                node.Expand();

            if (node.Checked)
            {
                if (!isSymbol)
                {
                    // Checking a folder checks every child, and each child's own call checks its
                    // children in turn. Symbol nodes have no children to spread to.
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        if (!node.Nodes[i].Checked)
                            node.Nodes[i].Checked = true;
                    }
                }
                // The parent becomes checked only once all of its children are checked. Its own
                // call then repeats this test one level higher. For example, checking the last
                // unchecked symbol B in category C, where A is already checked, checks C.
                if (parent != null && !parent.Checked)
                {
                    bool parentFullyChecked = true;
                    for (int i = 0; i < parent.Nodes.Count; i++)
                    {
                        if (!parent.Nodes[i].Checked)
                        {
                            parentFullyChecked = false;
                            break;
                        }
                    }
                    if (parentFullyChecked)
                        parent.Checked = true;
                }
            }
            else
            {
                // Unchecking a folder unchecks every child, and each child's call spreads further
                // down.
                if (!isSymbol)
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        if (node.Nodes[i].Checked)
                            node.Nodes[i].Checked = false;
                    }
                }
                // The handler is detached while ancestors are unchecked. Otherwise each ancestor's
                // own call would uncheck all of its children, clearing the siblings of the node
                // the user unchecked. For example, unchecking symbol A in a fully checked category
                // C unchecks C and its parents, but B stays checked.
                trvPortfolios.NodeCheckedChanged -= trvPortfolios_CheckedChanged;
                for (ExNode topParent = node; topParent != null && topParent.Parent != null; topParent = topParent.Parent as ExNode)
                {
                    if (topParent.Parent.Checked)
                        topParent.Parent.Checked = false;
                }
                trvPortfolios.NodeCheckedChanged += trvPortfolios_CheckedChanged;
            }

            // Only the call that started the cascade gets here with a match. Nested calls leave
            // the shared marker and the end notification to that call.
            if (node == _firstCheckedNode)
            {
                _firstCheckedNode = null;
                if (EndTreeUpdateDelegate != null) EndTreeUpdateDelegate();
            }
        }

        /// <summary>
        /// Runs before a check state changes and can refuse the change through e.Cancel. Some rules
        /// only set Cancel and keep going, so later rules can still cancel or return early.
        /// </summary>
        private void trvPortfolios_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            var node = e.Node as ExNode;

            if (node == null)
                return;

            bool isSymbol = node.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol);

            // Folders cannot be checked unless AllowCheckFolders is set. This applies to
            // unchecking a folder too.
            if (!isSymbol && !AllowCheckFolders)
                e.Cancel = true;

            // The limit counts every checked node and applies only when a symbol is being checked,
            // not unchecked. With a limit of 1, the checked node is unchecked first, so the new
            // symbol replaces it. With a limit of 3 and three nodes checked, the new check is
            // refused.
            if (isSymbol && MaxCheckedSymbols.HasValue && trvPortfolios.CheckedNodes.Count == MaxCheckedSymbols.Value &&
                !e.Node.Checked)
            {
                if (MaxCheckedSymbols.Value == 1)
                {
                    trvPortfolios.CheckedNodes[0].Checked = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }

            // The provider and time-period rules below apply only while downloaded data is shown.
            if (!_showDownloaded)
                return;

            // The first checked symbol sets the reference provider and time period. For example,
            // with a daily symbol from one provider already checked, trying to check an hourly
            // symbol, or one from another provider, is refused.
            PortfolioSymbol checkedParent = null;
            List<ManagerSymbol> checkedSymbols = GetCheckedSymbols();
            if (checkedSymbols.Count > 0)
            {
                checkedParent = checkedSymbols[0].Source as PortfolioSymbol;
                if (checkedParent != null)
                {
                    var currMeta = node.Tag as ManagerSymbol;
                    if (currMeta != null)
                    {
                        var pSym = currMeta.Source as PortfolioSymbol;
                        if (pSym != null)
                        {
                            if (checkedParent.ProviderName != pSym.ProviderName ||
                                checkedParent.TimePeriod != pSym.TimePeriod)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                }
            }

            // Symbol nodes are done at this point. The rest applies only to folder-like nodes,
            // whose symbols must all pass.
            if ((node.Tag as ManagerSymbol) != null) //do not check symbols
                return;

            // The children are filled in first, so that GetSymbolsNodes can see the symbols under
            // a folder that was never expanded.
            node.TryShowNodes(true);

            var nodes = GetSymbolsNodes(node.Nodes);

            // A folder with no symbols under it cannot be checked.
            if (nodes.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            // With nothing checked yet, or a first checked symbol that is not a PortfolioSymbol,
            // there is no reference and any folder is allowed.
            if (checkedParent == null)
                return;

            // A single symbol with a different provider or time period refuses the whole folder.
            // The check does not only take the matching ones.
            foreach (var n in nodes)
            {
                var currMeta = n.Tag as ManagerSymbol;
                if (currMeta != null)
                {
                    var pSym = currMeta.Source as PortfolioSymbol;
                    if (pSym != null)
                    {
                        if (checkedParent.ProviderName != pSym.ProviderName ||
                            checkedParent.TimePeriod != pSym.TimePeriod)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps _expandedNodes in step with the tree, with no duplicates. Expanding a node also
        /// expands its parent, which raises this handler for the parent in turn, so the whole chain
        /// of ancestors opens up to the root.
        /// </summary>
        private void trvPortfolios_ExpandingChanged(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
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
        /// Children are filled in lazily, only when a collapsed node is about to open, so nodes
        /// that are never expanded never load their children.
        /// </summary>
        private void trvPortfolios_ExpandingChanging(object sender, Telerik.WinControls.UI.RadTreeViewCancelEventArgs e)
        {
            if (!e.Node.Expanded)
            {
                var node = e.Node as ExNode;
                if (node != null)
                {
                    node.TryShowNodes(true);
                }
            }
        }

        /// <summary>
        /// The text is chosen each time a node is formatted, so toggling the checkbox only takes
        /// effect once nodes are formatted again.
        /// </summary>
        private void trvPortfolios_NodeFormatting(object sender, Telerik.WinControls.UI.TreeNodeFormattingEventArgs e)
        {
            var node = e.Node as ExNode;
            if (node != null)
            {
                node.Text = chbShowFullInstrName.Checked ? node.FormattedText : node.NotFormattedText;
            }
        }

        /// <summary>
        /// Nodes are only formatted again when they are redrawn, so the scroll bar is moved away
        /// and back to force that. From position 0 it goes to 10 and back to 0. From any other
        /// position it goes to 0 and back, so the user's scroll position is kept.
        /// </summary>
        private void chbShowFullInstrName_CheckedChanged(object sender, EventArgs e)
        {
            trvPortfolios.Focus();
            trvPortfolios.Update();
            var scrollValue = trvPortfolios.VScrollBar.Value;
            var tempValue = 0;
            if (scrollValue == 0) tempValue = 10;
            trvPortfolios.VScrollBar.Value = tempValue;
            trvPortfolios.VScrollBar.Value = scrollValue;
        }
    }
}
