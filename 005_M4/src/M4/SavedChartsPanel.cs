/*
 * Shows the saved chart files (.rtchart) under the SavedCharts folder in My Documents as a lazily
 * loaded tree: the top level holds one folder per live provider, each holding time-frame folders
 * that the constructor creates on disk. Children are read from disk only when a node asks for them
 * through NodesNeeded, with folders sorted before files. The create, rename and delete actions
 * change only the disk; a FileSystemWatcher on the base folder then clears and re-expands the
 * affected tree node, and that reload is what updates the view. Previewing raises OnPreviewChart
 * with full file paths, either for one right-clicked chart or for every checked one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class SavedChartsPanel : UserControl 
    {
        /// <summary>
        /// Inserted in front of frmLocalData.TimeFrames, so this folder comes first in the list of
        /// time-frame folders made under each provider.
        /// </summary>
        private const string MULTI_TIME_FRAME = "Multi Time Frame";
        private const string SINGLE_TIME_FRAME = "Single Time Frame";

        /// <summary>
        /// Static, so every panel shares it; the first panel built sets it to a bold copy of its
        /// tree's font.
        /// </summary>
        private static Font _directoryFont;
        /// <summary>
        /// Root of everything shown; node paths are made by joining it with the tree path of the
        /// node.
        /// </summary>
        private static string BaseFolder { get; } = Path.Combine(PathConstants.MyDocuments, "SavedCharts");
        /// <summary>
        /// Compared with FileInfo.Extension, which includes the dot; the string comparison is
        /// case-sensitive.
        /// </summary>
        private static string FileExtension { get; } = ".rtchart";
        /// <summary>
        /// Loaded once per type and shared by all directory nodes, which swap between these two
        /// images on expand and collapse.
        /// </summary>
        private static Image OpenedFolderIcon { get; } = IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Open, @"C:\Windows").ToBitmap();
        private static Image ClosedFolderIcon { get; } = IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, @"C:\Windows").ToBitmap();

        /// <summary>
        /// Reports disk changes below BaseFolder; Dispose unhooks it and disposes it.
        /// </summary>
        private FileSystemWatcher _directoryWatcher;

        /// <summary>
        /// The setter ignores null, so once the font has been set it never goes back to null.
        /// </summary>
        public static Font DirectoryFont
        {
            get => _directoryFont;
            set { if (value != null) _directoryFont = value; }
        }

        /// <summary>
        /// Raised by PreviewChart with the list of full chart paths.
        /// </summary>
        public event EventHandler<PreviewChartEventArgs> OnPreviewChart;
        public List<string> LiveProviders { get { return ctlSymbolsTreePanel.LiveProviders; } }

        public SavedChartsPanel()
        {
            InitializeComponent();


            // Only true for the first panel, because the font is static and the setter keeps it
            // once set.
            if (DirectoryFont == null)
                DirectoryFont = new Font(trvPortfolios.Font, FontStyle.Bold);

            // LazyMode makes the tree request each node's children through OnNodesNeeded, and
            // OnNodeFormatting hides expanders on nodes that have nothing loaded.
            trvPortfolios.ShowExpandCollapse = false;
            trvPortfolios.LazyMode = true;
            trvPortfolios.NodesNeeded += OnNodesNeeded;
            trvPortfolios.NodeFormatting += OnNodeFormatting;


            // The watcher constructor needs BaseFolder to exist, so it is created (with the folders
            // of the live providers, if any) before the watcher is built.
            Utils.EnsureDirectoryCreated(BaseFolder);
            EnsureDirectories();

            // Watches every file name and folder name change at any depth below BaseFolder;
            // OnDirectoryChanged filters nothing and reloads the parent folder's node.
            _directoryWatcher = new FileSystemWatcher(BaseFolder, "*.*");
            _directoryWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
            _directoryWatcher.IncludeSubdirectories = true;
            _directoryWatcher.Created += OnDirectoryChanged;
            _directoryWatcher.Changed += OnDirectoryChanged;
            _directoryWatcher.Renamed += OnDirectoryChanged;
            _directoryWatcher.Deleted += OnDirectoryChanged;
            _directoryWatcher.Error += Watcher_Error;
            _directoryWatcher.EnableRaisingEvents = true;

            components.Add(_directoryWatcher);
        }

        /// <summary>
        /// Creates BaseFolder\provider\time frame for each live provider and each entry of Multi
        /// Time Frame plus frmLocalData.TimeFrames; with 2 providers and 3 time frames that is 2 ×
        /// 4 = 8 folders. With no live providers nothing is created.
        /// </summary>
        private void EnsureDirectories()
        {
            List<string> timeFrames = new List<string>(frmLocalData.TimeFrames);
            timeFrames.Insert(0, MULTI_TIME_FRAME);

            foreach (var ProviderPath in LiveProviders)
            {
                foreach (string timeFrame in timeFrames)
                {
                    Utils.EnsureDirectoryCreated(Path.Combine(BaseFolder, ProviderPath, timeFrame));
                }
            }
        }

        /// <summary>
        /// Runs on the watcher's thread, so the tree work is marshalled with Invoke, which blocks
        /// until the UI thread has done it. For a change to BaseFolder\P\1 Min\a.rtchart the parent
        /// folder gives the relative path \P\1 Min; that node's children are cleared and Expand
        /// makes the lazy tree load them again. When no directory node matches the path (for
        /// instance its folder was never loaded), the whole tree is cleared instead.
        /// </summary>
        private void OnDirectoryChanged(object sender, FileSystemEventArgs e)
        {
            string path = Directory.GetParent(e.FullPath).FullName.Replace(BaseFolder, string.Empty);
            trvPortfolios.Invoke(new MethodInvoker(() =>
            {
                DirectoryNode node = GetNodeFromPath(path);
                if (node != null)
                {
                    node.Nodes.Clear();
                    node.Expand();
                }
                else
                    trvPortfolios.Nodes.Clear();
            }));
        }

        /// <summary>
        /// Returns null when no node has that path or the node there is a FileNode.
        /// </summary>
        private DirectoryNode GetNodeFromPath(string path)
        {
            return trvPortfolios.GetNodeByPath(path) as DirectoryNode;
        }

        /// <summary>
        /// Errors are only written to the main window's output, when one exists; the watcher is not
        /// restarted.
        /// </summary>
        private void Watcher_Error(object sender, ErrorEventArgs e)
        {
            frmMain.GInstance?.WriteOutput(e.GetException());
        }

        /// <summary>
        /// ToArray takes a snapshot first, because unchecking a node changes CheckedNodes while it
        /// is being walked.
        /// </summary>
        public void ClearCheckedNodes()
        {
            foreach (RadTreeNode node in trvPortfolios.CheckedNodes.ToArray())
            {
                node.Checked = false;
            }
        }

        /// <summary>
        /// Hooked to NodeMouseDown; only the right button is handled, and the node is selected
        /// first because every menu handler acts on SelectedNode.
        /// </summary>
        private void OnNodeMouseClick(object sender, RadTreeViewMouseEventArgs e)
        {
            if (e.OriginalEventArgs.Button != MouseButtons.Right) return;

            // Select clicked node
            e.Node.Selected = true;
            Point location = new Point(Cursor.Position.X + Left, Cursor.Position.Y + Top);

            // Level 0 provider folders get no menu. Level 1 folders get the folder menu with edit
            // and delete set from the level test, and deeper folders get them all; the visibility
            // is set on every opening because the one menu is shared by all folders.
            switch (e.Node)
            {
                case DirectoryNode directoryNode:
                    if (directoryNode.Level < 1)
                        return;

                    bool isTimeFrame = directoryNode.Level >= 2;
                    mnuDeleteFolder.Visibility = mnuEditFolder.Visibility = isTimeFrame.ToVisibility();
                    ctxFolder.Show(location);
                    break;
                case FileNode _:
                    ctxChartFile.Show(location);
                    break;
            }
        }

        /// <summary>
        /// Files never show an expander, and neither do folders whose children are not loaded yet;
        /// otherwise the local override is removed so the themed visibility applies again.
        /// </summary>
        private void OnNodeFormatting(object sender, TreeNodeFormattingEventArgs e)
        {
            if (e.Node is FileNode || e.Node.Nodes.Count == 0)
            {
                e.NodeElement.ExpanderElement.Visibility = ElementVisibility.Hidden;
            }
            else
            {
                e.NodeElement.ExpanderElement.ResetValue(RadElement.VisibilityProperty, ValueResetFlags.Local);
            }
        }

        /// <summary>
        /// A root request has no CustomNode parent, so it reads BaseFolder with the default
        /// comparer; a folder node supplies its own disk path and its SortComparer, which is
        /// non-null only for TimeFrameDirectoryNode.
        /// </summary>
        private void OnNodesNeeded(object sender, NodesNeededEventArgs e)
        {
            Comparison<string> sortComparer = null;
            string mountPath = BaseFolder;

            if (e.Parent is CustomNode node)
            {
                mountPath = node.GetNodeFullPath();
                sortComparer = node.SortComparer;
            }

            AddNodes(e.Nodes, mountPath, sortComparer);
        }

        /// <summary>
        /// Culture-sensitive string comparison of names, used when the parent node gives no
        /// comparer.
        /// </summary>
        private Comparison<string> GetDefaultComparer()
        {
            return (x, y) => x.CompareTo(y);
        }

        /// <summary>
        /// A path that does not exist yields no nodes. Files with another extension are dropped
        /// (the index steps back so the next item is not skipped), folders come before files, and
        /// names of the same kind are ordered by the comparer. For example "b.rtchart", folder
        /// "Daily", "a.rtchart" and "x.txt" give Daily, a, b.
        /// </summary>
        private void AddNodes(IList<RadTreeNode> nodes, string path, Comparison<string> sortComparer)
        {
            if (!Directory.Exists(path))
                return;

            if (sortComparer == null)
                sortComparer = GetDefaultComparer();

            DirectoryInfo dir = new DirectoryInfo(path);
            List<FileSystemInfo> children = new List<FileSystemInfo>(dir.EnumerateFileSystemInfos());

            for (int i = 0; i < children.Count; i++)
            {
                var child = children[i];
                if (child is FileInfo && child.Extension != FileExtension)
                {
                    children.RemoveAt(i);
                    i--;
                    continue;
                }
            }

            children.Sort((x, y) => x.GetType() == y.GetType() 
                ? sortComparer(x.Name, y.Name) 
                : (x is DirectoryInfo) ? -1 : 1);

            foreach (FileSystemInfo child in children)
            {
                CustomNode node = CustomNodeFactory.CreateNode(child);
                if (node != null)
                    nodes.Add(node);
            }
        }

        #region == Create Folder ==
        /// <summary>
        /// With no node passed, PreviewChart uses all checked charts.
        /// </summary>
        private void btnPreviewChart_Click(object sender, EventArgs e)
        {
            PreviewChart();
        }

        /// <summary>
        /// The new folder is made on disk only; the watcher event reloads the selected node so that
        /// it appears.
        /// </summary>
        private void mnuCreateFolder_Click(object sender, EventArgs e)
        {
            DirectoryNode parentNode = trvPortfolios.SelectedNode as DirectoryNode;
            if (parentNode == null)
                return;

            AddFolder(parentNode);
        }
        #endregion

        #region == Edit Folder ==
        private void mnuEditFolder_Click(object sender, EventArgs e)
        {
            DirectoryNode directoryNode = trvPortfolios.SelectedNode as DirectoryNode;
            if (directoryNode == null)
                return;

            EditFolder(directoryNode);
        }
        #endregion

        #region == Delete Folder ==
        private void mnuDeleteFolder_Click(object sender, EventArgs e)
        {
            DirectoryNode directoryNode = trvPortfolios.SelectedNode as DirectoryNode;
            if (directoryNode == null)
                return;

            DeleteFolder(directoryNode);
        }
        #endregion

        #region == Preview Chart ==
        private void mnuPreviewChart_Click(object sender, EventArgs e)
        {
            FileNode fileNode = trvPortfolios.SelectedNode as FileNode;
            if (fileNode == null)
                return;

            PreviewChart(fileNode);
        }
        #endregion

        #region == Edit Chart Name ==
        private void mnuEditChartName_Click(object sender, EventArgs e)
        {
            FileNode fileNode = trvPortfolios.SelectedNode as FileNode;
            if (fileNode == null)
                return;

            EditFile(fileNode);
        }
        #endregion

        #region == Delete Chart ==
        private void mnuDeleteChart_Click(object sender, EventArgs e)
        {
            FileNode fileNode = trvPortfolios.SelectedNode as FileNode;
            if (fileNode == null)
                return;

            DeleteFile(fileNode);
        }
        #endregion

        /// <summary>
        /// Unhooks the watcher before disposing it, so no late event reaches a tree that is being
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // From the finalizer (disposing false) the watcher is already gone.
            if (disposing && _directoryWatcher != null)
            {
                _directoryWatcher.EnableRaisingEvents = false;
                _directoryWatcher.Created -= OnDirectoryChanged;
                _directoryWatcher.Changed -= OnDirectoryChanged;
                _directoryWatcher.Renamed -= OnDirectoryChanged;
                _directoryWatcher.Deleted -= OnDirectoryChanged;
                _directoryWatcher.Error -= Watcher_Error;
                _directoryWatcher.Dispose();
                _directoryWatcher = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// An empty or whitespace name ends the action without a message; a name that already
        /// exists, or a failed create, shows an error box and changes nothing.
        /// </summary>
        private void AddFolder(DirectoryNode parentNode)
        {
            var inputForm = new frmInputText();

            string text = inputForm.GetText("", "Create Folder", "Name", false, CharacterCasing.Normal);
            if(string.IsNullOrWhiteSpace(text))
                return;

            string path = Path.Combine(parentNode.GetNodeFullPath(), text);
            if (Directory.Exists(path))
            {
                RadMessageBox.Show(this, "Such folder already exists.", "Create Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, "Cannot create folder. " + ex.Message, "Create Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
        }

        /// <summary>
        /// A new name equal to the old one ignoring case is treated as no change, so a case-only
        /// rename does nothing. Edit is only offered from level 2 down, so Parent is always a
        /// folder node here; the renamed folder reaches the tree through the watcher.
        /// </summary>
        private void EditFolder(DirectoryNode directoryNode)
        {
            string oldName = directoryNode.Text;

            var inputForm = new frmInputText();

            string newName = inputForm.GetText(oldName, "Edit Folder Name", "Name", false, CharacterCasing.Normal);
            if (string.IsNullOrWhiteSpace(newName))
                return;

            if (string.Equals(oldName, newName, StringComparison.OrdinalIgnoreCase))
                return;

            string oldPath = directoryNode.GetNodeFullPath();
            string newPath = Path.Combine(directoryNode.Parent.GetNodeFullPath(), newName);

            if (Directory.Exists(newPath))
            {
                RadMessageBox.Show(this, "Such folder already exists.", "Edit Folder Name", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            try
            {
                Directory.Move(oldPath, newPath);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, "Cannot rename folder. " + ex.Message, "Edit Folder Name", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
        }

        /// <summary>
        /// After confirmation the folder is deleted recursively with all its files and subfolders;
        /// failures show an error box and the tree stays as it is.
        /// </summary>
        private void DeleteFolder(DirectoryNode directoryNode)
        {
            DialogResult result = RadMessageBox.Show("Delete folder \"" + directoryNode.Text + "\", any files and subfolders in this folder?",
                "Delete Folder", MessageBoxButtons.OKCancel);
            if (!result.IsOk())
                return;

            try
            {
                Directory.Delete(directoryNode.GetNodeFullPath(), true);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, "Cannot delete folder. " + ex.Message, "Delete Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
        }

        /// <summary>
        /// A single right-clicked chart is sent alone; otherwise every checked node is sent, and
        /// with nothing checked no event is raised. Only FileNode is built with a check box, which
        /// is why checked nodes are read as FileNode.
        /// </summary>
        private void PreviewChart(FileNode fileNode = null)
        {
            List<string> fileNames = new List<string>();
            if (fileNode != null)
                fileNames.Add(fileNode.GetNodeFullPath());
            else
            {
                CheckedTreeNodeCollection checkedNodes = trvPortfolios.CheckedNodes;
                if (checkedNodes.Count == 0)
                    return;
                foreach (FileNode node in checkedNodes)
                {
                    fileNames.Add(node.GetNodeFullPath());
                }
            }

            OnPreviewChart?.Invoke(this, new PreviewChartEventArgs(fileNames));
        }


        /// <summary>
        /// The extension is added back to the typed name, so "EURUSD" becomes EURUSD.rtchart in the
        /// same folder; a case-only change is ignored as in EditFolder.
        /// </summary>
        private void EditFile(FileNode fileNode)
        {
            string oldName = fileNode.Text;

            var inputForm = new frmInputText();

            string newName = inputForm.GetText(oldName, "Edit Chart Name", "Name", false, CharacterCasing.Normal);
            if (string.IsNullOrWhiteSpace(newName))
                return;

            if (string.Equals(oldName, newName, StringComparison.OrdinalIgnoreCase))
                return;

            string oldPath = fileNode.GetNodeFullPath();
            string newPath = Path.Combine(fileNode.Parent.GetNodeFullPath(), newName + FileExtension);

            if (File.Exists(newPath))
            {
                RadMessageBox.Show(this, "Such file already exists.", "Edit Chart Name", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            try
            {
                File.Move(oldPath, newPath);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, "Cannot rename folder. " + ex.Message, "Edit Chart Name", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Deletes only after the user confirms; the node goes away when the watcher reloads its
        /// folder.
        /// </summary>
        private void DeleteFile(FileNode fileNode)
        {
            DialogResult result = RadMessageBox.Show("Delete chart \"" + fileNode.Text + "\"?", "Delete chart",
                MessageBoxButtons.OKCancel);
            if (!result.IsOk())
                return;

            try
            {
                File.Delete(fileNode.GetNodeFullPath());
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, "Cannot delete chart file. " + ex.Message, "Delete Chart", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
        }

        #region Subclasses

        /// <summary>
        /// Turns a disk entry into a tree node by its type; anything other than a folder or a chart
        /// file gives null, which AddNodes skips.
        /// </summary>
        public class CustomNodeFactory
        {
            public static CustomNode CreateNode(FileSystemInfo info)
            {
                if (info is DirectoryInfo dir)
                    return CreateDirectoryNode(dir);
                if (info is FileInfo file)
                    return CreateFileNode(file);

                return null;
            }

            /// <summary>
            /// Folders directly under BaseFolder (the provider level) become
            /// TimeFrameDirectoryNode, so their children are ordered by
            /// frmLocalData.CompareTimeFrames rather than by name.
            /// </summary>
            public static DirectoryNode CreateDirectoryNode(DirectoryInfo directory)
            {
                DirectoryNode node;

                if (directory.Parent.FullName == BaseFolder)
                    node = new TimeFrameDirectoryNode(directory.Name);
                else
                    node = new DirectoryNode(directory.Name);

                node.Font = DirectoryFont;
                node.OpenedImage = OpenedFolderIcon;
                node.ClosedImage = ClosedFolderIcon;
                node.Image = ClosedFolderIcon;

                return node;
            }

            /// <summary>
            /// The shown text drops the extension, so Daily.rtchart is shown as Daily; FileNode
            /// adds it back when building its path.
            /// </summary>
            public static FileNode CreateFileNode(FileInfo fileInfo)
            {
                if (fileInfo.Extension != FileExtension)
                    return null;

                FileNode node = new FileNode(fileInfo.Name.Replace(fileInfo.Extension, string.Empty));
                return node;
            }
        }

        /// <summary>
        /// Parent is typed as CustomNode and is null for top-level nodes. GetNodeFullPath joins
        /// BaseFolder with the tree path of the node texts, e.g. P\1 Min\Daily gives BaseFolder\P\1
        /// Min\Daily.
        /// </summary>
        public abstract class CustomNode : RadTreeNode
        {
            public new CustomNode Parent => base.Parent as CustomNode;
            public virtual Comparison<string> SortComparer { get; }

            public CustomNode(string name, CheckType checkType = CheckType.None) : base(name)
            {
                CheckType = checkType;
            }

            public virtual string GetNodeFullPath()
            {
                return Path.Combine(BaseFolder, FullPath);
            }
        }


        /// <summary>
        /// Folders carry no check box and hold the two images swapped when they expand.
        /// </summary>
        public class DirectoryNode : CustomNode
        {
            public Image OpenedImage { get; set; }
            public Image ClosedImage { get; set; }

            public DirectoryNode(string name) : base(name, CheckType.None)
            {
            }

            protected override void NotifyExpandedChanged(RadTreeNode node)
            {
                base.NotifyExpandedChanged(node);

                if (node == null)
                    return;

                node.Image = node.Expanded ? OpenedImage : ClosedImage;
                node.InvalidateOnState();
            }

            /// <summary>
            /// Lazy children exist only after expansion, so a checked folder expands everything and
            /// makes each direct child visible before the base pushes the check state down.
            /// </summary>
            protected override void UpdateChildrenCheckState()
            {
                if (Checked)
                {
                    // Hack to make Checkboxes update while using child nodes generator
                    base.ExpandAll();
                    foreach (RadTreeNode child in Nodes)
                    {
                        child.EnsureVisible();
                    }
                }
                base.UpdateChildrenCheckState();
            }
        }

        /// <summary>
        /// Has a check box for multi-chart preview, and its disk path adds the extension that its
        /// text leaves out.
        /// </summary>
        public class FileNode : CustomNode
        {
            public FileNode(string name) : base(name, CheckType.CheckBox)
            {
            }

            public override string GetNodeFullPath()
            {
                return base.GetNodeFullPath() + FileExtension;
            }
        }

        /// <summary>
        /// Only the comparer differs from DirectoryNode: its children are sorted by time-frame
        /// order.
        /// </summary>
        public class TimeFrameDirectoryNode : DirectoryNode
        {
            public override Comparison<string> SortComparer
            {
                get { return frmLocalData.CompareTimeFrames; }
            }

            public TimeFrameDirectoryNode(string name) : base(name) { }
        }

        /// <summary>
        /// Carries the full paths of the charts to preview, with one or more entries.
        /// </summary>
        public class PreviewChartEventArgs : EventArgs
        {
            public IList<string> FileNames { get; }

            public PreviewChartEventArgs(IList<string> fileNames)
            {
                FileNames = fileNames;
            }
        }

        #endregion 
    }
}
