/*
 * Provides a two-pane folder browser: a tree of drives and user folders that loads subfolders on
 * demand, and a list of the files in the clicked folder. A node that can expand carries a "..."
 * placeholder child with a null Tag, and BeforeExpand swaps it for real subfolders tagged with
 * their full paths. Clicking a node shows its path and rebuilds the list, either from files
 * matching the current search patterns or, in MetaStock mode, from the folder's MetaStock
 * directory entries. The tree and list share one ImageList, with dictionaries caching image
 * indices per icon and icons per file extension.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EWP.Metastock;
using M4.Forms;
using Telerik.WinControls.UI.Chat;

namespace M4.User_Controls
{
    public partial class ctlFolderFileBrowser : UserControl
    {
        /// <summary>
        /// Maps an icon to its index in _imgList; a lookup only hits when the helper returns a key
        /// equal to one already stored, otherwise the icon is appended.
        /// </summary>
        private Dictionary<Icon, int> _iconsList = new Dictionary<Icon, int>();
        /// <summary>
        /// Caches one icon per file extension, so every file with that extension reuses the icon of
        /// the first one seen.
        /// </summary>
        private Dictionary<string, Icon> _fileTypesIconsList = new Dictionary<string, Icon>();
        private ImageList _imgList = new ImageList();
        private FilesLook _filesLook;
        /// <summary>
        /// Used until SetFilePattern supplies a non-empty list.
        /// </summary>
        private List<string> _filesSearchPattern = new List<string> { "*.*" };
        private List<string> _foundFiles = new List<string>();
        public List<string> SelectedFolderFiles => _foundFiles;

        public FilesLook FilesLook
        {
            get => _filesLook;
            set
            {
                // Columns are rebuilt only when the look actually changes. Default restores the
                // designer's four headers, and MetaStock builds five new ones. Any other value
                // throws before _filesLook is stored.
                if (_filesLook != value)
                {
                    lvFiles.Columns.Clear();
                    switch (value)
                    {
                        case FilesLook.Default:
                            lvFiles.Columns.AddRange(new[] {clmnFileName, clmnFileSize,clmnFileType,clmnLastMod });
                            break;
                        case FilesLook.MetaStock:
                            lvFiles.Columns.AddRange(new[] { 
                                new ColumnHeader {Text="Name" },
                                new ColumnHeader {Text="Symbol" },
                                new ColumnHeader {Text="Period" },
                                new ColumnHeader(){Text="First Date"},
                                new ColumnHeader(){Text="Last Date"},
                            
                            });
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(value), value, null);
                    }
                    // No items exist yet, so columns are sized to their header text.
                    lvFiles.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                    _filesLook = value;
                }
            }
        }

        public ctlFolderFileBrowser()
        {
            InitializeComponent();

            _imgList.TransparentColor = Color.Transparent;
            _imgList.ColorDepth = ColorDepth.Depth32Bit;
            // Both controls use the same ImageList, so an index cached in _iconsList is valid in
            // the tree and the list alike.
            trvDirectories.ImageList = _imgList;
            lvFiles.SmallImageList = _imgList;

            string[] drives = Environment.GetLogicalDrives();
            List<string> paths = new List<string>();
            paths.Add(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            paths.Add(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            paths.Add(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));


            foreach (var drive in drives)
            {
                var info = new DriveInfo(drive);
                // A root such as "C:\" is shown as "C:", while Tag keeps the full root string for
                // directory calls.
                TreeNode driveNode = new TreeNode(drive.Substring(0, 1)+":");

                var icon = IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, drive);
                // The starting value is overwritten in both branches below.
                int iconIndex = 10000;

                if (_iconsList.ContainsKey(icon))
                {
                    iconIndex = _iconsList[icon];
                }
                else
                {
                    _imgList.Images.Add(icon);
                    iconIndex = _imgList.Images.Count - 1;
                    _iconsList[icon] = iconIndex;
                }
                driveNode.ImageIndex = iconIndex;
                driveNode.SelectedImageIndex = iconIndex;

                driveNode.Tag = drive;

                // Only ready drives get a placeholder, so a drive that is not ready shows no
                // expand marker.
                if (info.IsReady)
                {
                    driveNode.Nodes.Add("...");
                }
                trvDirectories.Nodes.Add(driveNode);

            }

            foreach (var path in paths)
            {
                TreeNode node = new TreeNode(path);

                var icon = IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, path);
                int iconIndex = 10000;

                if (_iconsList.ContainsKey(icon))
                {
                    iconIndex = _iconsList[icon];
                }
                else
                {
                    _imgList.Images.Add(icon);
                    iconIndex = _imgList.Images.Count - 1;
                    _iconsList[icon] = iconIndex;
                }
                node.ImageIndex = iconIndex;
                node.SelectedImageIndex = iconIndex;

                node.Tag = path;
                // User folders always get a placeholder, even when they have no subfolders;
                // expanding one then just removes it.
                node.Nodes.Add("...");
                trvDirectories.Nodes.Add(node);
            }

        }

        private void dirsTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                // The placeholder is recognised by its text and null Tag. After the first
                // expansion the children carry path Tags, so later expansions skip the reload.
                if (e.Node.Nodes[0].Text == "..." && e.Node.Nodes[0].Tag == null)
                {
                    e.Node.Nodes.Clear();

                    string[] dirs = Directory.GetDirectories(e.Node.Tag.ToString());

                    foreach (string dir in dirs)
                    {
                        DirectoryInfo di = new DirectoryInfo(dir);

                        // The 0 and 1 image indices given here are replaced just below.
                        TreeNode node = new TreeNode(di.Name, 0, 1);
                        var icon = IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, dir);
                        int iconIndex = 10000;

                        if (_iconsList.ContainsKey(icon))
                        {
                            iconIndex = _iconsList[icon];
                            // An equal icon is already in the list, so the new one is disposed and
                            // the cached index reused.
                            icon.Dispose();
                        }
                        else
                        {
                            _imgList.Images.Add(icon);
                            iconIndex = _imgList.Images.Count - 1;
                            _iconsList[icon] = iconIndex;
                        }
                        node.ImageIndex = iconIndex;
                        node.SelectedImageIndex = iconIndex;

                        // Probing for subfolders can fail on protected folders. Access denial is
                        // ignored, and other errors show a message. The finally block adds the
                        // node in every case, but without a placeholder it cannot be expanded.
                        try
                        {
                            node.Tag = dir;

                            if (di.GetDirectories().Count() > 0)
                            {
                                // The null name leaves Tag null, which is what the placeholder
                                // check above expects.
                                node.Nodes.Add(null, "...", 0, 0);
                            }
                        }
                        catch (UnauthorizedAccessException)
                        {
                            //Ignored
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "DirectoryLister",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            e.Node.Nodes.Add(node);
                        }
                    }
                }
            }
        }



        private void dirsTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Tag holds the full path for drive roots, user folders and subfolders alike.
            txtPath.Text = (string)e.Node.Tag;
            ResetListView(e.Node);
        }


        private void ResetListView(TreeNode folderNode)
        {
            // Nothing is selected yet, for example when SetFilePattern is called before any click.
            if (folderNode == null)
                return;

            string folderPath = (string)folderNode.Tag;
            lvFiles.BeginUpdate();
            try
            {

                // Matching files are gathered and stored in SelectedFolderFiles in both modes,
                // even though MetaStock mode lists reader entries instead.
                var foundFiles = Utils.GetFilesFromDirectory(folderPath, _filesSearchPattern, SearchOption.TopDirectoryOnly);

                _foundFiles = foundFiles;
                lvFiles.Items.Clear();

                if (this.FilesLook == FilesLook.MetaStock)
                {
                    MetaStockReader metaReader = new MetaStockReader();
                    // The reader is pointed at the folder and its MainDir entries become the rows.
                    metaReader.Path(folderPath);

                    foreach (var item in metaReader.MainDir)
                    {
                        int imgIndex = 10000;

                        string testPeriodicity = item.timeframe.GetTimeFrameFromMetastockFromat().Periodicity.ToString();

                        ListViewItem lvi = new ListViewItem(new[] {
                            item.stockname,
                            item.symbol,
                            testPeriodicity,
                            item.StartDate.ToString(),
                            item.EndDate.ToString(),
                        }, imgIndex);
                        // Here Tag holds the entry's file name rather than a full path, so
                        // SelectedFile returns that in MetaStock mode.
                        lvi.Tag = item.filename;
                        lvFiles.Items.Add(lvi);
                    }
                    // Columns are sized to content only when there is content to measure.
                    if (lvFiles.Items.Count > 0)
                    {
                        lvFiles.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                    }

                }
                else
                {
                    foreach (var file in foundFiles)
                    {
                        int imgIndex = 10000;

                        string fileExt = Path.GetExtension(file);
                        // Path.GetExtension returns an empty string for files without an
                        // extension, so all such files share the icon of the first one met. The
                        // extension is compared case-sensitively, so ".TXT" and ".txt" are cached
                        // separately.
                        if (fileExt != null)
                        {
                            if (_fileTypesIconsList.ContainsKey(fileExt))
                            {
                                imgIndex = _iconsList[_fileTypesIconsList[fileExt]];
                            }
                            else
                            {
                                var icon = IconHelper.GetFileIcon(file,
                                    IconHelper.IconSize.Small, true);
                                _imgList.Images.Add(icon);
                                imgIndex = _imgList.Images.Count - 1;
                                _iconsList[icon] = imgIndex;
                                _fileTypesIconsList.Add(fileExt, icon);
                            }
                        }

                        // Size, shell type and last write time come from the file itself; size
                        // text comes from BytesToSizeString.
                        var lvUpperFile = new FileInfo(file);
                        ListViewItem lvi = new ListViewItem(new[] {
                            lvUpperFile.Name,
                            BytesToSizeString(lvUpperFile.Length),
                            ShellHelper.GetFileType(file),
                            lvUpperFile.LastWriteTime.ToString(),
                        }, imgIndex);
                        lvi.Tag = file;
                        lvFiles.Items.Add(lvi);
                    }


                }
            }
            catch (Exception err)
            {
                // Errors are written to the main form's output, and the list keeps whatever rows
                // were added before the failure.
                frmMain.GInstance.WriteOutput(err);
            }
            finally
            {
                // EndUpdate sits in finally so it always pairs with BeginUpdate, even after an
                // exception.
                lvFiles.EndUpdate();
            }

        }


        public void SetFilePattern(List<string> patterns)
        {
            // A null or empty list is ignored. Otherwise the patterns replace the current ones and
            // the selected folder is listed again.
            if (patterns != null && patterns.Count > 0)
            {
                _filesSearchPattern = patterns;
                ResetListView(trvDirectories.SelectedNode);
            }
        }

        /// <summary>
        /// Both require a selection: with no node selected SelectedNode is null, and with no item
        /// selected SelectedItems[0] throws.
        /// </summary>
        public string SelectedFolder => (string)trvDirectories.SelectedNode.Tag;
        public string SelectedFile => (string)lvFiles.SelectedItems[0].Tag;

        public string BytesToSizeString(long bytes)
        {
            String[] suffix = { "B", "KB", "MB", "GB" };
            int i = 0;
            double dblBytes = bytes;

            // Divides by 1024 until the value drops below 1024 or the unit reaches GB. For
            // example, 1536 gives "1.5 KB" and 500 gives "500 B". Three terabytes stays in GB as
            // "3072 GB".
            while (dblBytes >= 1024 && (i + 1) < suffix.Length)
            {
                i++;
                dblBytes /= 1024;
            }

            // The "0.##" format drops trailing zeros, so exactly 1024 bytes prints "1 KB".
            return String.Format("{0:0.##} {1}", dblBytes, suffix[i]);
        }
    }
}
