/*
 * Shows a lazily loaded tree of the PDF files and folders under the user's Documents\Compilance
 * folder, and lets the user create, rename, delete, zip, import and refresh them from context
 * menus. Nodes are built on demand: OnNodesNeeded passes a node's full disk path to AddNodes,
 * which lists that directory and asks CustomNodeFactory for a DirectoryNode or FileNode per entry.
 * A FileSystemWatcher on the base folder reports name changes back, and OnDirectoryChanged reloads
 * nodes, so the file operations here only touch the disk. Folders copied from a source directory
 * are recorded in _pathesFile and saved to RefreshFile.xml, and the refresh and CSV import
 * commands read that list to recopy PDFs from the same source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Xml.Serialization;
using System.Security.AccessControl;
using ZetaLongPaths;
using o = M4.Properties.Resources;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using M4.M4Components.Compilance_Panel;

namespace M4
{
    public partial class ctlCompilanceTreepanelLocal1 : UserControl
    {
        #region Hepler class

        /// <summary>
        /// Pairs a copied folder (Folder, its full path under BaseFolder) with the source directory
        /// (Path) its PDFs came from. A list of these is serialized with XmlSerializer to
        /// RefreshFile.xml.
        /// </summary>
        public class PathesFile
        {
            public string Folder { get; set; }
            public string Path { get; set; }
        }

        public class CustomNodeFactory
        {
            /// <summary>
            /// Turns one file system entry into a tree node. A directory always gives a node, and a
            /// file gives one only when its extension is exactly FileExtension. Anything else gives
            /// null, which AddNodes skips.
            /// </summary>
            public static CustomNode CreateNode(IZlpFileSystemInfo info)
            {
                var directoryInfo = info as ZlpDirectoryInfo;
                if (directoryInfo != null)
                {
                    return CreateDirectoryNode(directoryInfo);
                }
                else
                {
                    var fileInfo = info as ZlpFileInfo;
                    if (fileInfo != null)
                    {
                        return CreateFileNode(fileInfo);
                    }

                    return null;
                }
            }

            /// <summary>
            /// A directory whose parent's FullName equals BaseFolder by plain string comparison is
            /// a top-level folder such as Compliance Documents, and it gets a
            /// TimeFrameDirectoryNode. Deeper folders get a plain DirectoryNode. Both kinds share
            /// the static bold font and folder icons.
            /// </summary>
            public static DirectoryNode CreateDirectoryNode(ZlpDirectoryInfo directory)
            {
                DirectoryNode node;

                if (directory.Parent.FullName == BaseFolder)
                {
                    node = new TimeFrameDirectoryNode(directory.Name);
                }
                else
                {
                    node = new DirectoryNode(directory.Name);
                }

                node.Font = DirectoryFont;
                node.OpenedImage = OpenedFolderIcon;
                node.ClosedImage = ClosedFolderIcon;
                node.Image = ClosedFolderIcon;

                return node;
            }

            public static FileNode CreateFileNode(ZlpFileInfo fileInfo)
            {
                // The comparison is case-sensitive, so a file ending in .PDF yields null and is
                // left out of the tree.
                if (fileInfo.Extension != FileExtension)
                {
                    return null;
                }

                return new FileNode(fileInfo.Name);
            }
        }

        /// <summary>
        /// Base for every node this control creates. It maps a node back to its disk path and lets
        /// a node choose how its own children are sorted.
        /// </summary>
        public abstract class CustomNode : RadTreeNode
        {
            /// <summary>
            /// Hides RadTreeNode.Parent and returns null when the parent is absent or is not a
            /// CustomNode.
            /// </summary>
            public CustomNode Parent
            {
                get
                {
                    return base.Parent as CustomNode;
                }
            }

            /// <summary>
            /// Null unless overridden, in which case AddNodes falls back to GetDefaultComparer.
            /// </summary>
            public virtual Comparison<string> SortComparer { get; }

            public CustomNode(string name, CheckType checkType = CheckType.None) : base(name)
            {
                CheckType = checkType;
            }

            /// <summary>
            /// Joins BaseFolder with the node's FullPath, which is the node texts from the root
            /// down joined by the tree's path separator. A file node A.pdf inside Compliance
            /// Documents\Policies maps to BaseFolder\Compliance Documents\Policies\A.pdf.
            /// </summary>
            public virtual string GetNodeFullPath()
            {
                return Path.Combine(BaseFolder, this.FullPath);
            }
        }

        /// <summary>
        /// Folder node without a checkbox. It swaps between the open and the closed folder image as
        /// it expands or collapses.
        /// </summary>
        public class DirectoryNode : CustomNode
        {
            public Image OpenedImage { get; set; }

            public Image ClosedImage { get; set; }

            public DirectoryNode(string name) : base(name, CheckType.None)
            {
            }

            /// <summary>
            /// The image is set again on every expand-state change, and the element is invalidated
            /// so the new icon is drawn at once.
            /// </summary>
            protected override void NotifyExpandedChanged(RadTreeNode node)
            {
                base.NotifyExpandedChanged(node);

                if (node == null)
                {
                    return;
                }

                node.Image = node.Expanded ? OpenedImage : ClosedImage;
                node.InvalidateOnState();
            }

            /// <summary>
            /// When this node is checked, its whole subtree is expanded first. In lazy mode that
            /// loads the children, so the base method finds them when it passes the check state
            /// down.
            /// </summary>
            protected override void UpdateChildrenCheckState()
            {
                if (this.Checked)
                {
                    this.ExpandAll();

                    foreach (RadTreeNode child in this.Nodes)
                    {
                        child.EnsureVisible();
                    }
                }

                base.UpdateChildrenCheckState();
            }
        }

        /// <summary>
        /// Leaf node for one PDF file. It carries a checkbox so the preview button can collect the
        /// checked files.
        /// </summary>
        public class FileNode : CustomNode
        {
            public FileNode(string name) : base(name, CheckType.CheckBox)
            {
            }

            public override string GetNodeFullPath()
            {
                return base.GetNodeFullPath();
            }
        }

        /// <summary>
        /// Used for folders directly under BaseFolder. Its SortComparer makes AddNodes order their
        /// children with frmLocalData.CompareTimeFrames instead of plain string order.
        /// </summary>
        public class TimeFrameDirectoryNode : DirectoryNode
        {
            public override Comparison<string> SortComparer
            {
                get
                {
                    return frmLocalData.CompareTimeFrames;
                }
            }

            public TimeFrameDirectoryNode(string name) : base(name)
            {
            }
        }
        #endregion

        #region Class Data
        /// <summary>
        /// Event data holding a list of file names for a chart preview.
        /// </summary>
        public class PreviewChartEventArgs : EventArgs
        {
            public IList<string> FileNames { get; }

            public PreviewChartEventArgs(IList<string> fileNames)
            {
                this.FileNames = fileNames;
            }
        }

        private const string MULTI_TIME_FRAME = "Multi Time Frame";
        private const string SINGLE_TIME_FRAME = "Single Time Frame";
        #endregion

        /// <summary>
        /// Folder-to-source mappings loaded in the constructor from RefreshFile.xml. AddFolder adds
        /// to the list and DeleteFolder removes from it, and both write the whole list back to the
        /// file. The refresh menu, RefreshFolder, RefreshAllFolders and the CSV import read it.
        /// </summary>
        private List<PathesFile> _pathesFile;

        /// <summary>
        /// Root of everything shown in the tree. Node paths, the watcher and RefreshFile.xml are
        /// all placed relative to it.
        /// </summary>
        private static string BaseFolder { get; } = Path.Combine(PathConstants.MyDocuments, "Compilance");

        /// <summary>
        /// Only files with this exact extension are listed, copied or refreshed.
        /// </summary>
        private static string FileExtension { get; } = ".pdf";

        /// <summary>
        /// Created once per process as static bitmaps and shared by every DirectoryNode, one for
        /// the open state and one for the closed state.
        /// </summary>
        private static Image OpenedFolderIcon { get; } = IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Open, @"C:\Windows").ToBitmap();

        private static Image ClosedFolderIcon { get; } = IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, @"C:\Windows").ToBitmap();

        private static Font _directoryFont;

        private FileSystemWatcher _directoryWatcher;

        /// <summary>
        /// Static and shared by all instances. The setter ignores null, so once a font is set it
        /// cannot be cleared.
        /// </summary>
        public static Font DirectoryFont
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
                }
            }
        }

        /// <summary>
        /// Passes through the static LiveProviders list of ctlSymbolsTreePanel.
        /// </summary>
        public List<string> LiveProviders
        {
            get
            {
                return ctlSymbolsTreePanel.LiveProviders;
            }
        }

        /// <summary>
        /// The order matters. InitializeComponent creates the tree before it is configured, and the
        /// mappings are read before any menu can use them. The folder setup also runs before the
        /// FileSystemWatcher is created, because the watcher's constructor throws when BaseFolder
        /// does not exist.
        /// </summary>
        public ctlCompilanceTreepanelLocal1()
        {
            this.InitializeComponent();
            GetFileWithPathes();

            // Only the first instance builds the bold font from the tree's font; later instances
            // reuse it.
            if (DirectoryFont == null)
            {
                DirectoryFont = new Font(this.trvPortfolios.Font, FontStyle.Bold);
            }

            this.trvPortfolios.ShowExpandCollapse = false;
            // In lazy mode no nodes exist until the tree raises NodesNeeded, which OnNodesNeeded
            // answers from disk.
            this.trvPortfolios.LazyMode = true;
            this.trvPortfolios.NodesNeeded += OnNodesNeeded;
            this.trvPortfolios.NodeFormatting += OnNodeFormatting;

            this.EnsureDirectories();

            _directoryWatcher = new FileSystemWatcher(BaseFolder, "*.*");
            // Only name events are wanted: creations, deletions and renames of files and folders
            // in all subfolders.
            _directoryWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
            _directoryWatcher.IncludeSubdirectories = true;
            _directoryWatcher.Created += OnDirectoryChanged;
            _directoryWatcher.Changed += OnDirectoryChanged;
            _directoryWatcher.Renamed += OnDirectoryChanged;
            _directoryWatcher.Deleted += OnDirectoryChanged;
            _directoryWatcher.Error += Watcher_Error;
            // 64 KB is the largest buffer the watcher accepts, and it holds the bursts of events
            // from bulk copies. An overflow is reported through Watcher_Error.
            _directoryWatcher.InternalBufferSize = 65536;
            _directoryWatcher.EnableRaisingEvents = true;
            // Registers the watcher in the components container alongside the designer-created
            // components.
            this.components.Add(_directoryWatcher);
        }

        /// <summary>
        /// Creates the Compliance Documents folder under BaseFolder. That top-level folder's
        /// context menu offers Refresh All Folders.
        /// </summary>
        private void EnsureDirectories()
        {
            Utils.EnsureDirectoryCreated(Path.Combine(BaseFolder, @"Compliance Documents"));
        }


        #region AAADD
        /// <summary>
        /// FileMode.OpenOrCreate creates an empty RefreshFile.xml on first run. Deserializing that
        /// empty stream throws, and the catch then leaves an empty list, as it does for any file
        /// that cannot be read.
        /// </summary>
        private void GetFileWithPathes()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<PathesFile>));
                using (FileStream stream = new FileStream(Path.Combine(BaseFolder, "RefreshFile.xml"), FileMode.OpenOrCreate))
                {
                    _pathesFile = (List<PathesFile>)serializer.Deserialize(stream);
                }
            }
            catch (Exception)
            {
                if (_pathesFile == null)
                {
                    _pathesFile = new List<PathesFile>();
                }
            }
        }

        #region FileWatcherCode

        /// <summary>
        /// Raised on a thread-pool thread, so the tree is only touched through Invoke on the UI
        /// thread. BaseFolder is cut out of the path and the rest is looked up as a tree path. For
        /// example, BaseFolder\Compliance Documents\A\x.pdf becomes \Compliance Documents\A\x.pdf.
        /// </summary>
        private void OnDirectoryChanged(object sender, FileSystemEventArgs e)
        {
            var path = e.FullPath.Replace(BaseFolder, string.Empty);
            this.trvPortfolios.Invoke(new MethodInvoker(() =>
            {
                // If the path names a loaded DirectoryNode, its children are dropped and it is
                // expanded again so lazy mode can request its content anew. For any other path,
                // such as a file or a node not yet loaded, every node of the tree is cleared.
                var directory = this.GetNodeFromPath(path);
                if (directory != null)
                {
                    directory.Nodes.Clear();
                    directory.Expand();
                }
                else
                {
                    this.trvPortfolios.Nodes.Clear();
                }
            }));
        }

        /// <summary>
        /// Returns null when no node has that path or when the node found is a file.
        /// </summary>
        private DirectoryNode GetNodeFromPath(string path)
        {
            return this.trvPortfolios.GetNodeByPath(path) as DirectoryNode;
        }

        /// <summary>
        /// Watcher failures such as a buffer overflow are only written to the main window's output,
        /// and only when that window exists.
        /// </summary>
        private void Watcher_Error(object sender, ErrorEventArgs e)
        {
            frmMain.GInstance?.WriteOutput(e.GetException());
        }

        #endregion

        /// <summary>
        /// CheckedNodes is copied to an array first, so unchecking a node cannot change the
        /// sequence while it is being enumerated.
        /// </summary>
        public void ClearCheckedNodes()
        {
            foreach (var node in this.trvPortfolios.CheckedNodes.ToArray())
            {
                node.Checked = false;
            }
        }

        /// <summary>
        /// Reacts to the right mouse button only. It selects the node, because every menu handler
        /// reads SelectedNode, and then shows the folder or file menu at the cursor's screen
        /// position shifted by this control's Left and Top.
        /// </summary>
        private void OnNodeMouseClick(object sender, RadTreeViewMouseEventArgs e)
        {
            if (e.OriginalEventArgs.Button != MouseButtons.Right)
            {
                return;
            }

            e.Node.Selected = true;

            var location = new Point(Cursor.Position.X + this.Left, Cursor.Position.Y + this.Top);
            if (e.Node is DirectoryNode)
            {
                var directory = e.Node as DirectoryNode;
                // Level 0 is a folder directly under BaseFolder. Edit and Delete are shown only
                // for level 1 and deeper, which also guarantees EditFolder a non-null Parent.
                var isDirectory = directory.Level >= 1;

                this.mnuDeleteFolder.Visibility = this.mnuEditFolder.Visibility = isDirectory.ToVisibility();

                // On the Compliance Documents node the refresh item refreshes every mapped folder.
                // Any other folder shows the item only when its exact full path is registered in
                // _pathesFile.
                if (e.Node.Text == "Compliance Documents")
                {
                    this.mnuRefreshFolder.Visibility = ElementVisibility.Visible;
                    this.mnuRefreshFolder.Text = "Refresh All Folders";
                }
                else
                {
                    string path = directory.GetNodeFullPath();
                    this.mnuRefreshFolder.Visibility = _pathesFile.Any(x => x.Folder == path).ToVisibility();
                    this.mnuRefreshFolder.Text = "Refresh Folder";
                }
                
                this.ctxFolder.Show(location);
            }
            else if (e.Node is FileNode)
            {
                this.ctxChartFile.Show(location);
            }
        }

        #region FolderExplorerCode

        /// <summary>
        /// Hides the expander for file nodes and for folders with no loaded children. Otherwise it
        /// removes the local override so the theme's visibility applies again.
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
        /// The root request comes with no CustomNode parent and lists BaseFolder itself. A node
        /// request lists that node's disk path using the node's own sort rule.
        /// </summary>
        private void OnNodesNeeded(object sender, NodesNeededEventArgs e)
        {
            Comparison<string> sortComparer = null;
            var path = BaseFolder;

            var node = e.Parent as CustomNode;
            if (node != null)
            {
                path = node.GetNodeFullPath();
                sortComparer = node.SortComparer;
            }

            this.AddNodes(e.Nodes, path, sortComparer);
        }

        /// <summary>
        /// Culture-sensitive comparison of names, used when a node sets no SortComparer.
        /// </summary>
        private Comparison<string> GetDefaultComparer()
        {
            return new Comparison<string>((x, y) => x.CompareTo(y));
        }

        /// <summary>
        /// A missing directory adds nothing. Files with other extensions are dropped, then folders
        /// go before files and each group is ordered by sortComparer. For B.pdf, Z, a.txt and A the
        /// result is A, Z, B.pdf.
        /// </summary>
        private void AddNodes(IList<RadTreeNode> nodes, string path, Comparison<string> sortComparer)
        {
            if (!ZlpIOHelper.DirectoryExists(path))
            {
                return;
            }

            if (sortComparer == null)
            {
                sortComparer = this.GetDefaultComparer();
            }

            var entries = new List<IZlpFileSystemInfo>(new ZlpDirectoryInfo(path).GetFileSystemInfos());
            entries.RemoveAll(x => x is ZlpFileInfo && x.Extension != FileExtension);

            // Entries of the same kind compare by name; when the kinds differ, the directory comes
            // first.
            entries.Sort((x, y) => x.GetType() == y.GetType()
                ? sortComparer(x.Name, y.Name)
                : (x is ZlpDirectoryInfo ? -1 : 1));

            foreach (var entry in entries)
            {
                var node = CustomNodeFactory.CreateNode(entry);
                if (node != null)
                {
                    nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Copies the PDFs of a source folder into a new subfolder of parentNode, and asks the user
        /// for a name and source path when either argument is missing. It is async void, so callers
        /// do not wait for it, and copy errors are reported here in message boxes. The awaits
        /// resume on the UI thread, so the message boxes and the XML write run there.
        /// </summary>
        private async void AddFolder(DirectoryNode parentNode, string sourcepath = null, string folderName = null)
        {
            if (string.IsNullOrWhiteSpace(sourcepath) || string.IsNullOrWhiteSpace(folderName))
            {
                var form = new frmInputTextWithFolderSource();
                folderName = form.GetText("", "Create Folder", "Name");
                sourcepath = form.Sourcepath;
            }
            
            var path = ZlpPathHelper.Combine(parentNode.GetNodeFullPath(), folderName);
            ZlpDirectoryInfo sourseDirectory = null;
            // With no source the folder is only created, empty, and is not recorded in
            // _pathesFile, so it never gets a Refresh Folder item.
            if (string.IsNullOrWhiteSpace(sourcepath))
            {
                ZlpDirectoryInfo directory = new ZlpDirectoryInfo(path);
                if (!directory.Exists)
                    directory.Create();

                return;
            }

            try
            {
                sourseDirectory = new ZlpDirectoryInfo(sourcepath);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Create Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(folderName))
            {
                return;
            }

            // An existing destination is refused rather than merged, because CopyDirectory never
            // overwrites files.
            if (Directory.Exists(path))
            {
                RadMessageBox.Show(this, "Such folder already exists.", "Create Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            try
            {
                // Copying runs off the UI thread. CopyDirectory creates every subfolder even when
                // it holds no PDF, so DeleteEmptyDirectory prunes them afterwards. If the source
                // held no PDF at any depth, the new folder itself is removed.
                await Task.Run(() => this.CopyDirectory(sourseDirectory, new ZlpDirectoryInfo(path)));
                await Task.Run(() => DeleteEmptyDirectory(path));
                // Creating and removing a Test1 subfolder raises directory events on the watcher
                // under this path, which makes OnDirectoryChanged update the tree after the copy.
                ZlpIOHelper.CreateDirectory(path + "\\Test1");
                ZlpIOHelper.DeleteDirectory(path + "\\Test1", false);
                
                // The mapping is added once per destination path. The whole list is then
                // rewritten, with FileMode.Create truncating the old file.
                if (_pathesFile.Any(x => x.Folder == path)==false)
                {
                    _pathesFile.Add(new PathesFile() {Folder = path, Path = sourcepath});
                }

                XmlSerializer serializer = new XmlSerializer(typeof(List<PathesFile>));
                using (FileStream stream = new FileStream(Path.Combine(BaseFolder, "RefreshFile.xml"), FileMode.Create))
                {
                    serializer.Serialize(stream, _pathesFile);
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, "Cannot create folder. " + ex.Message, "Create Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Recopies a mapped folder from its recorded source. The CSV import passes folderName to
        /// address a child of parentNode, while the menu passes none and uses the node's own path.
        /// The resulting path must match a _pathesFile entry exactly; without a match the first try
        /// fails and only a message box results.
        /// </summary>
        private async void RefreshFolder(DirectoryNode parentNode, string folderName = null)
        {
            var path = parentNode.GetNodeFullPath();
            if (!string.IsNullOrEmpty(folderName))
            {
                path = ZlpPathHelper.Combine(path, folderName);
            }

            var pathFile = _pathesFile.FirstOrDefault(x => x.Folder == path);
            ZlpDirectoryInfo sourseDirectory = null;

            try
            {
                sourseDirectory = new ZlpDirectoryInfo(pathFile.Path);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Refresh Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(pathFile.Folder))
            {
                return;
            }

            string f = pathFile.Folder;
            try
            {
                // The source is checked before anything is deleted, so a missing source leaves the
                // current copy intact. Only after that check is the destination removed with all
                // its content.
                await Task.Run(() =>
                {
                    if (!sourseDirectory.Exists)
                        throw new DirectoryNotFoundException(pathFile.Path);
                    ZlpIOHelper.DeleteDirectory(f, true);
                });
                // Because the destination was just deleted, RefreshDirectory finds nothing there
                // and copies every PDF. The same pruning and Test1 step as in AddFolder follow.
                await Task.Run(() => RefreshDirectory(sourseDirectory, new ZlpDirectoryInfo(f)));
                await Task.Run(() => DeleteEmptyDirectory(f));
                ZlpIOHelper.CreateDirectory(f + "\\Test1");
                ZlpIOHelper.DeleteDirectory(f + "\\Test1", false);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, "Cannot create folder. " + ex.Message, "Create Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Refreshes every mapped folder in turn, awaiting each one before starting the next. A
        /// source path that cannot be parsed, or an entry with a blank Folder, ends the loop and
        /// leaves later entries unrefreshed. A failed copy only shows a message and the loop moves
        /// on.
        /// </summary>
        private async void RefreshAllFolders(DirectoryNode parentNode)
        {
            for (int i = 0; i < _pathesFile.Count; i++)
            {
                var pathFile = _pathesFile[i];
                ZlpDirectoryInfo sourseDirectory = null;

                try
                {
                    sourseDirectory = new ZlpDirectoryInfo(pathFile.Path);
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show(ex.ToString(), "Create Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }

                if (string.IsNullOrWhiteSpace(pathFile.Folder))
                {
                    return;
                }

                string f = pathFile.Folder;
                try
                {
                    await Task.Run(() =>
                    {
                        if (!sourseDirectory.Exists)
                            throw new DirectoryNotFoundException(pathFile.Path);
                        ZlpIOHelper.DeleteDirectory(f, true);
                    });
                    await Task.Run(() => RefreshDirectory(sourseDirectory, new ZlpDirectoryInfo(f)));
                    await Task.Run(() => DeleteEmptyDirectory(f));
                    ZlpIOHelper.CreateDirectory(f + "\\Test1");
                    ZlpIOHelper.DeleteDirectory(f + "\\Test1", false);
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show(this, "Cannot create folder. " + ex.Message, "Create Folder", MessageBoxButtons.OK,
                        RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// Collects the directory nodes whose trimmed text equals name, descending only into nodes
        /// that matched. For A containing A containing B and the name A, the result is both A
        /// nodes.
        /// </summary>
        List<RadTreeNode> GetPath(string name, RadTreeNodeCollection nodes)
        {
            List<RadTreeNode> _nodes = new List<RadTreeNode>();
            if (nodes != null)
            {
                foreach (RadTreeNode n in nodes)
                {
                    if (n != null)
                    {
                        if (n is DirectoryNode && n.Text.Trim() == name.Trim())
                        {
                            _nodes.Add(n);
                            _nodes.AddRange(GetPath(name, n.Nodes));
                        }
                    }
                }
            }

            return _nodes;
        }

        /// <summary>
        /// Depth-first search for the first node of any kind whose trimmed text equals name. Each
        /// node is checked before its children, and null is returned when none matches.
        /// </summary>
        RadTreeNode GetPath1(string name, RadTreeNodeCollection nodes)
        {
            RadTreeNode _node = null;
            if ((nodes != null))
            {
                foreach (RadTreeNode n in nodes)
                {

                    if ((_node == null) && (n != null))
                    {
                        if (n.Text.Trim() == name.Trim())
                        {
                            _node = n;
                            break;
                        }
                    }

                    RadTreeNode rn = GetPath1(name, n.Nodes);

                    if ((_node == null) && (rn != null))
                    {
                        _node = rn;
                        break;
                    }
                }
            }

            return _node;
        }

        /// <summary>
        /// Flattens in pre-order every node whose Tag text is not file, together with the non-file
        /// descendants of those nodes. A file node's subtree is skipped entirely.
        /// </summary>
        List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
        {
            List<ExxNode> _nodes = new List<ExxNode>();
            if (nodes != null)
            {
                foreach (ExxNode n in nodes)
                {
                    if (n != null)
                    {
                        if (n.Tag.ToString() != "file")
                        {

                            _nodes.Add(n);
                            _nodes.AddRange(GetAllNonFileNodes(n.Childs));

                        }
                    }
                }
            }

            return _nodes;
        }

        #region Folder Utilities

        /// <summary>
        /// Creates the destination first, then copies only the PDFs at each level and recurses into
        /// every subfolder. CopyTo with overwrite false throws when the name is already present,
        /// and the exception reaches the caller's catch.
        /// </summary>
        private void CopyDirectory(ZlpDirectoryInfo source, ZlpDirectoryInfo destination)
        {
            if (!destination.Exists)
                destination.Create();
            
            if (source == null)
            {
                return;
            }

            foreach (var pdf in source.GetFiles("*" + FileExtension))
                pdf.CopyTo(ZlpPathHelper.Combine(destination.FullName, pdf.Name), false);

            foreach (var directory in source.GetDirectories())
            {
                string dest = ZlpPathHelper.Combine(destination.FullName, directory.Name);
                this.CopyDirectory(directory, new ZlpDirectoryInfo(dest));
            }
        }

        /// <summary>
        /// Works like CopyDirectory, except that a PDF whose name already exists in the destination
        /// is skipped rather than replaced. Destination files missing from the source are kept.
        /// </summary>
        private void RefreshDirectory(ZlpDirectoryInfo source, ZlpDirectoryInfo destination)
        {
            if (!destination.Exists)
                destination.Create();
            
            if (source == null)
            {
                return;
            }

            var source_files = source.GetFiles("*" + FileExtension);
            var dest_files = destination.GetFiles("*" + FileExtension);
            foreach (var file in source_files)
                if (!dest_files.Any(x => x.Name == file.Name))
                    file.CopyTo(ZlpPathHelper.Combine(destination.FullName, file.Name), false);

            foreach (var directory in source.GetDirectories())
            {
                string dest = ZlpPathHelper.Combine(destination.FullName, directory.Name);
                this.RefreshDirectory(directory, new ZlpDirectoryInfo(dest));
            }
        }

        /// <summary>
        /// Works bottom-up: children are pruned first, then dir is deleted if no file remains
        /// beneath it at any depth. For X holding an empty Y and a.pdf, Y is deleted and X stays.
        /// Access-denied and not-found errors are ignored, so one locked folder does not stop the
        /// others.
        /// </summary>
        void DeleteEmptyDirectory(string dir)
        {
            try
            {
                foreach (var directory in ZlpIOHelper.GetDirectories(dir, "*"))
                    DeleteEmptyDirectory(directory.FullName);

                bool isEmpty = !ZlpIOHelper.GetFiles(dir, SearchOption.AllDirectories).Any();
                if (isEmpty)
                {
                    try
                    {
                        ZlpIOHelper.DeleteDirectory(dir, true);
                    }
                    catch (UnauthorizedAccessException)
                    {

                    }
                    catch (DirectoryNotFoundException)
                    {

                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Renames the folder on disk only, and the watcher's rename event updates the tree. A
        /// blank name, or one that differs only in letter case, is ignored, so case-only renames do
        /// nothing.
        /// </summary>
        private void EditFolder(DirectoryNode directoryNode)
        {
            var oldText = directoryNode.Text;
            var newText = new frmInputText().GetText(oldText, "Edit Folder Name", "Name");
            if (string.IsNullOrWhiteSpace(newText))
            {
                return;
            }

            if (string.Equals(oldText, newText, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var oldPath = directoryNode.GetNodeFullPath();
            var newPath = Path.Combine(directoryNode.Parent.GetNodeFullPath(), newText);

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
            }
        }

        /// <summary>
        /// After confirmation the folder is deleted recursively. Every mapping whose Folder
        /// contains this path is then dropped, which covers the folder itself and any mapped
        /// subfolder, and RefreshFile.xml is rewritten. If the deletion throws, the mappings stay.
        /// </summary>
        private void DeleteFolder(DirectoryNode directoryNode)
        {
            var answer = RadMessageBox.Show("Delete folder \"" + directoryNode.Text + "\", any files and subfolders in this folder?", "Delete Folder", MessageBoxButtons.OKCancel);
            if (!answer.IsOk())
            {
                return;
            }

            try
            {
                var path = directoryNode.GetNodeFullPath();
                Directory.Delete(path, recursive: true);
                _pathesFile.RemoveAll(x => x.Folder.Contains(path));
                XmlSerializer serializer = new XmlSerializer(typeof(List<PathesFile>));
                using (FileStream stream = new FileStream(Path.Combine(BaseFolder, "RefreshFile.xml"), FileMode.Create))
                {
                    serializer.Serialize(stream, _pathesFile);
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, "Cannot delete folder. " + ex.Message, "Delete Folder", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Asks for a target file and zips the folder's contents with DotNetZip. Only access denial
        /// is caught here, and it is reported with a hint to use an administrator account.
        /// </summary>
        private void CreateZipFolder(DirectoryNode directoryNode)
        {
            try
            {
                string nodePath = directoryNode.GetNodeFullPath();
                SaveFileDialog directoryToZip = new SaveFileDialog();
                directoryToZip.Filter = "Zip file |*.zip";
                if (directoryToZip.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                    {
                        zip.AddDirectory(nodePath);
                        zip.Save(directoryToZip.FileName);
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                RadMessageBox.Show(ex.Message + " Try to use admin account");
            }
        }

        /// <summary>
        /// Previews from the checked file nodes, not from the selection.
        /// </summary>
        private void btnPreviewChart_Click(object sender, EventArgs e)
        {
            this.ShowPdf();
        }

        /// <summary>
        /// Creates the new folder inside the selected one, which the right-click handler selected
        /// before showing the menu.
        /// </summary>
        private void mnuCreateFolder_Click(object sender, EventArgs e)
        {
            var parentNode = this.trvPortfolios.SelectedNode as DirectoryNode;
            if (parentNode == null)
            {
                return;
            }
            this.AddFolder(parentNode);
        }

        private void mnuEditFolder_Click(object sender, EventArgs e)
        {
            var directoryNode = this.trvPortfolios.SelectedNode as DirectoryNode;
            if (directoryNode == null)
            {
                return;
            }

            this.EditFolder(directoryNode);
        }

        private void mnuRefreshFolder_Click(object sender, EventArgs e)
        {
            var directoryNode = this.trvPortfolios.SelectedNode as DirectoryNode;
            if (directoryNode == null)
            {
                return;
            }

            // The Compliance Documents node refreshes every mapping; any other folder refreshes
            // only its own.
            if (directoryNode.Text == "Compliance Documents")
            {
                this.RefreshAllFolders(directoryNode);
            }
            else
            {
                this.RefreshFolder(directoryNode);
            }
        }

        /// <summary>
        /// Reads a CSV whose lines have the form name,source, for example
        /// Policies,D:\Docs\Policies. For each line it either refreshes an existing mapping or
        /// copies a new folder under the selected folder. The split drops empty fields, and lines
        /// without exactly two fields are skipped, so a line whose path contains a comma is
        /// ignored.
        /// </summary>
        private void mnuImportScv_Click(object sender, EventArgs e)
        {
            var dir = this.trvPortfolios.SelectedNode as DirectoryNode;
            if (dir == null)
            {
                return;
            }
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "*.csv|*.csv";
                if (dialog.ShowDialog()==DialogResult.OK)
                {
                    var pathes =File.ReadAllLines(dialog.FileName);
                    foreach (var path in pathes)
                    {
                        var data = path.Split(new[] {',',}, StringSplitOptions.RemoveEmptyEntries);
                        if (data.Count() ==2)
                        {
                            // A line counts as known when some mapping has the same source and a
                            // Folder that contains the name. Both calls are async void, so each
                            // line starts its copy without waiting for the others.
                            if (_pathesFile.Any(x => x.Path == data[1] && x.Folder.Contains(data[0])))
                            {
                                RefreshFolder(dir, data[0]);
                            }
                            else
                            {
                                AddFolder(dir, data[1], data[0]);
                            }
                            
                        }
                    }
                }
            }
        }

        private void mnuDeleteFolder_Click(object sender, EventArgs e)
        {
            var directoryNode = this.trvPortfolios.SelectedNode as DirectoryNode;
            if (directoryNode == null)
            {
                return;
            }

            this.DeleteFolder(directoryNode);
        }

        #endregion

        #region Chart Utilities

        private void ShowPdf(FileNode fileNode = null)
        {
            var fileNames = new List<string>();
            if (fileNode != null)
            {
                // A single file node is opened directly, without looking at the checked nodes.
                fileNames.Add(fileNode.GetNodeFullPath());
                new mfPDFViewer(fileNames[0]).ShowDialog();
                return;
            }

            // With no file node given, the checked nodes are used. Nothing happens when none are
            // checked, and only the first collected path is opened in the viewer.
            var nodes = this.trvPortfolios.CheckedNodes;
            if (nodes.Count == 0)
            {
                return;
            }

            foreach (FileNode node in nodes)
            {
                fileNames.Add(node.GetNodeFullPath());
            }

            M4.M4Components.Compilance_Panel.mfPDFViewer mf = new mfPDFViewer(fileNames[0]);
            mf.ShowDialog();
        }

        /// <summary>
        /// Opens the selected file directly in the viewer and ignores the checked nodes.
        /// </summary>
        private void mnuPreviewChart_Click(object sender, EventArgs e)
        {
            var fileNode = this.trvPortfolios.SelectedNode as FileNode;
            if (fileNode == null)
            {
                return;
            }
            this.ShowPdf(fileNode);
        }

        private void mnuEditChartName_Click(object sender, EventArgs e)
        {
            var fileNode = this.trvPortfolios.SelectedNode as FileNode;
            if (fileNode == null)
            {
                return;
            }

            this.EditFile(fileNode);
        }

        private void mnuDeleteChart_Click(object sender, EventArgs e)
        {
            var fileNode = this.trvPortfolios.SelectedNode as FileNode;
            if (fileNode == null)
            {
                return;
            }

            this.DeleteFile(fileNode);
        }

        private void mnuCreateZipFolder_Click(object sender, EventArgs e)
        {
            var directoryNode = this.trvPortfolios.SelectedNode as DirectoryNode;
            if (directoryNode == null)
            {
                return;
            }

            this.CreateZipFolder(directoryNode);
        }

        /// <summary>
        /// Renames the file within its folder and, like EditFolder, ignores blank and case-only
        /// changes. A new name without .pdf takes the file out of what the tree lists.
        /// </summary>
        private void EditFile(FileNode fileNode)
        {
            var oldText = fileNode.Text;
            var newText = new frmInputText().GetText(oldText, "Edit File Name", "Name");
            if (string.IsNullOrWhiteSpace(newText))
            {
                return;
            }

            if (string.Equals(oldText, newText, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var oldPath = fileNode.GetNodeFullPath();
            var newPath = Path.Combine(fileNode.Parent.GetNodeFullPath(), newText ?? "");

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
            }
        }

        /// <summary>
        /// Deletes the file after confirmation, and the watcher's delete event removes it from the
        /// tree.
        /// </summary>
        private void DeleteFile(FileNode fileNode)
        {
            var answer = RadMessageBox.Show("Delete chart \"" + fileNode.Text + "\"?", "Delete chart", MessageBoxButtons.OKCancel);
            if (!answer.IsOk())
            {
                return;
            }

            try
            {
                File.Delete(fileNode.GetNodeFullPath());
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, "Cannot delete chart file. " + ex.Message, "Delete Chart", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // From the finalizer (disposing false) the watcher is already gone.
            if (disposing && _directoryWatcher != null)
            {
                // Events are turned off and the handlers detached before disposal, so no late
                // watcher callback tries to Invoke on a tree that is being torn down.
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
        #endregion

    }
}
