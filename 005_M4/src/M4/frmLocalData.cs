/*
 * Keeps a saved tree of local data sources and provides a dialog for editing it. The tree has a
 * root with Primary and Composite branches, data-type and time-frame folders under them, and
 * series leaves that carry a LocalDataFile or CompositeLocalData. LoadLocalData reads the tree
 * once from a binary file into a shared static cache, and builds a default skeleton when the file
 * is missing or unreadable. The dialog edits a deep copy shown in a tree view; only OK replaces
 * the cache, saves it and raises LocalDataChanged. The static folder and composite helpers instead
 * change the cache directly, raise their own event and save at once.
 */
namespace M4
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using EWP.Metastock;
    using M4.User_Controls;
    using Telerik.WinControls;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Dialog for attaching folders of price files to the local data tree as named series, choosing
    /// data type, time frame, template and separator for each.
    /// </summary>
    public class frmLocalData : RadForm
    {
        #region Public Fields

        /// <summary>
        /// File name of the binary-serialized tree inside LocalDataFolderPath; SaveLocalData
        /// overwrites it whole on every save.
        /// </summary>
        public const string   LOCAL_DATA_FILENAME = "LocalData.lcl";
        /// <summary>
        /// The position in this list is cast to TimePeriod when a series is added, so the order
        /// must match that enum's values. The list also orders the time-frame folders in both the
        /// tree view and the default tree.
        /// </summary>
        public static readonly List<string> TimeFrames = new List<string>{"Tick Data", "Minute Data","Hourly Data", "Daily Data", "Weekly Data", "Monthly Data", "Quarterly Data", "Yearly Data"};
        /// <summary>
        /// Sorts time-frame names by their position in TimeFrames, e.g. "Daily Data" (3) against
        /// "Hourly Data" (2) gives a positive result. A name not in the list has index -1 and sorts
        /// before "Tick Data".
        /// </summary>
        public static          Comparison<string> CompareTimeFrames { get; } = (x,y) => TimeFrames.IndexOf(x).CompareTo(TimeFrames.IndexOf(y));
        /// <summary>
        /// File patterns per data type, used for the file browser filter and for listing symbol
        /// files. The position of each entry is cast back to LocalDataType from the data type
        /// combo, so the entry order must follow the enum's values.
        /// </summary>
        public static readonly Dictionary<LocalDataType, List<string>> DataTypesExtensions = new Dictionary<LocalDataType, List<string>>{{LocalDataType.ASCII, new List<string>{"*.txt"}}, {LocalDataType.CSV, new List<string>{"*.txt", "*.csv"}}, {LocalDataType.MetaStock, new List<string>{"*.*"}}};
        /// <summary>
        /// Key of the root branch that holds data-type folders and series; the add and delete walks
        /// in the form start here.
        /// </summary>
        public const           string Primary   = "Primary Instruments";
        /// <summary>
        /// Key of the root branch that holds time-frame folders for composite series.
        /// </summary>
        public const           string Composite = "Composite Instruments";

        public static string LocalDataFolderPath => Path.Combine(PathConstants.MyDocuments, "LocalData");
        #endregion

        #region Static Fields

        /// <summary>
        /// Shared cache of the whole tree. It is filled lazily by LoadLocalData, replaced by
        /// btnOk_Click and written by SaveLocalData.
        /// </summary>
        private static UniqueChildsNode _localData;

        #endregion

        /// <summary>
        /// Loads the tree on first use of the type, so the static helpers and events always find a
        /// non-null cache.
        /// </summary>
        static frmLocalData()
        {
            LoadLocalData();
        }
                
        public frmLocalData()
        {
            this.InitializeComponent();
            // Note Must be set here, can't be set in Designer!!! Don't know why? 
            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            this.Icon = IconHelper.ProgramIcon;
            // Selects the first separator item (","). btnAddLocalData_Click converts the selected
            // text to a char.
            cmbSeparator.SelectedIndex = 0;
            // The cache is already filled by the static constructor, so this returns the existing
            // instance.
            LoadLocalData();
            // Adds one combo item per data type, e.g. "CSV (*.txt,*.csv)", and one disabled
            // top-level tree node named like "CSV Data". Combo index and node index therefore
            // match, which SelectionParamsChanged relies on.
            foreach (var key in DataTypesExtensions)
            {
                cmbDataType.Items.Add(key.Key + " (" + string.Join(",",key.Value.ToArray()) + ")");
                var node = new RadTreeNode(key.Key+" Data") {ImageIndex = 0, Enabled = false};
                trvLocalDataStructure.Nodes.Add(node);
            }
            // A single folder icon at index 0, which every folder node refers to through
            // ImageIndex = 0.
            trvLocalDataStructure.ImageList = new ImageList() {ColorDepth = ColorDepth.Depth32Bit};
            Icon icon = IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed,
                                                                @"C:\Windows");
            trvLocalDataStructure.ImageList.Images.Add(icon);
            // Puts every time frame under every data-type node, so the tree mirrors the default
            // Primary skeleton before saved series are merged in.
            foreach (string timeFrame in TimeFrames)
            {
                cmbTimeFrame.Items.Add(timeFrame);
                for (int i = 0; i < trvLocalDataStructure.Nodes.Count; i++)
                {
                    var node = new RadTreeNode(timeFrame) { ImageIndex = 0, Enabled = false };
                    trvLocalDataStructure.Nodes[i].Nodes.Add(node);
                }        
            }
            // Setting the indexes fires the change handlers, which index into the tree nodes built
            // above, so the nodes must exist first. The time-frame sub-node is only touched when
            // the time-frame index is not negative.
            cmbDataType.SelectedIndex = 0;
            cmbTimeFrame.SelectedIndex = 0;
            LoadTemplates();
            // Merges the saved series onto the skeleton built above; LoadNode matches existing
            // nodes by text instead of duplicating them.
            LoadTreeView();       
        }

        #region Delegates and Events

        /// <summary>
        /// Raised by btnOk_Click with the committed tree.
        /// </summary>
        public static event Action<UniqueChildsNode> LocalDataChanged;
        /// <summary>
        /// Raised by AddEditDeleteFolder with its arguments, after the change and before the save.
        /// </summary>
        public static event Action<string, Operations, string> LocalDataFolderChanged;
        /// <summary>
        /// Raised by AddEditDeleteComposite with its arguments, after the change and before the
        /// save.
        /// </summary>
        public static event Action<string, Operations, CompositeLocalData> LocalDataCompositeChanged;
        #endregion

        #region Properties

        /// <summary>
        /// Working copy of the cached tree for this dialog. Add and delete change only this copy
        /// until OK assigns it to the cache.
        /// </summary>
        private UniqueChildsNode _localDataTemp { get; set; }
        #endregion

        #region Methods

        private void btnAddTemplate_Click(object sender, EventArgs e)
        {
            // Replaces the template list with what the add/edit dialog returns; a null or empty
            // result makes LoadTemplates reload everything from disk instead.
            var newTemplates = new frmDataTemplateAddEdit().GetChanges();
            LoadTemplates(newTemplates);
        }

        /// <summary>
        /// With no templates passed in, copies the three bundled template files from the resource
        /// folder into the templates folder when absent, then deserializes every *.xml there. A
        /// file that fails to deserialize is skipped, and a failure of the folder or copy step
        /// leaves whatever was read so far. Each combo item keeps its DataTemplate in Tag for
        /// btnAddLocalData_Click.
        /// </summary>
        private void LoadTemplates(List<DataTemplate> templates = null)
        {
            if (templates == null || templates.Count == 0)
            {
                var list = new List<string>{"ASCII_10_Columns_MetaStock.xml", "METASTOCK_7_Column_EOD.xml", "ASCII_8_Columns_EOD_Proprietary.xml"};
                string resPath = PathConstants.Res;
                templates = new List<DataTemplate>();
                string folderPath = PathConstants.DataTemplates;
                TextReader textReader = null;
                var ser = new XmlSerializer(typeof(DataTemplate));
                try
                {
                    Utils.CreateDirectoryIfNotExist(folderPath);
                    templates.Clear();
                    var allFiles = Directory.GetFiles(folderPath, "*.xml").ToList();
                    foreach (var file in list)
                    {
                        var init = Path.Combine(folderPath, file);
                        // Compares full paths, so a default is copied only when no file of that
                        // exact name is already in the folder.
                        if(!allFiles.Contains(init))
                        {
                            File.Copy(Path.Combine(resPath, file), init);
                            allFiles.Add(init);
                        }
                    }
                    foreach (var file in allFiles)
                    {
                        try
                        {                    
                            textReader = new StreamReader(file);
                            var templ = (DataTemplate)ser.Deserialize(textReader);
                            templates.Add(templ);
                        }
                        catch (Exception)
                        {
                            //ignore
                        }
                    }
                }
                catch
                {
                    //ignore
                }
                finally
                {
                    if (textReader != null)
                        textReader.Close();
                }
            }
            cmbDataTemplate.Items.Clear();
            foreach (var template in templates)
            {
                cmbDataTemplate.Items.Add(new RadListDataItem { Text = template.Name, Tag = template});
            }
        }

        /// <summary>
        /// Indexes of the last enabled data-type node and time-frame sub-node (-1 for no time
        /// frame), so the next selection change can collapse and disable them again.
        /// </summary>
        Tuple<int, int> lastSelected;
        /// <summary>
        /// Keeps only the branch that matches the two combos enabled and expanded. For example,
        /// data type 1 with time frame 3 enables Nodes[1] and Nodes[1].Nodes[3] and disables the
        /// pair stored before. Any tree selection is cleared first, so a new series cannot go into
        /// a folder that no longer matches the combos.
        /// </summary>
        private void SelectionParamsChanged()
        {
            if (trvLocalDataStructure.SelectedNode != null)
            {
                trvLocalDataStructure.SelectedNode.Selected = false;
            }
            if (lastSelected != null)
            {
                var oldNode = trvLocalDataStructure.Nodes[lastSelected.Item1];
                if (oldNode.Expanded)
                    oldNode.Collapse();
                oldNode.Enabled = false;
                if (lastSelected.Item2 >=0)
                {
                    var oldSubNode = oldNode.Nodes[lastSelected.Item2];
                    if (oldSubNode.Expanded)
                        oldSubNode.Collapse();
                    oldSubNode.Enabled = false;
                }
            }
            var currNode = trvLocalDataStructure.Nodes[cmbDataType.SelectedIndex];
            currNode.Enabled = true;
            if (!currNode.Expanded)
                currNode.Expand();
            if (cmbTimeFrame.SelectedIndex >= 0)
            {
                var currSubNode = currNode.Nodes[cmbTimeFrame.SelectedIndex];
                currSubNode.Enabled = true;
                if (!currSubNode.Expanded)
                    currSubNode.Expand();
            }
            lastSelected = new Tuple<int, int>(cmbDataType.SelectedIndex, cmbTimeFrame.SelectedIndex);
        }

        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectionParamsChanged();
            // Relies on the combo items following DataTypesExtensions order, which must equal the
            // LocalDataType values.
            var dataType = (LocalDataType)cmbDataType.SelectedIndex;
            var filterList = DataTypesExtensions[dataType];
            fileBrowser.FilesLook = dataType == LocalDataType.MetaStock ? FilesLook.MetaStock : FilesLook.Default;
            fileBrowser.SetFilePattern(filterList);
        }

        private void cmbTimeFrame_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            SelectionParamsChanged();
        }

        /// <summary>
        /// Validates the inputs, then adds the new series both to the working tree and as a
        /// tree-view node whose children are the symbols found in the folder.
        /// </summary>
        private void btnAddLocalData_Click(object sender, EventArgs e)
        {
            // Stops only when there is neither a selected index nor a selected item.
            if (cmbDataTemplate.SelectedIndex < 0 && cmbDataTemplate.SelectedItem == null)
            {
                RadMessageBox.Show("You must select data template!");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtSeriesName.Text))
            {
                RadMessageBox.Show("Series name cannot be empty!");
                return;
            }
            if (fileBrowser.SelectedFolderFiles.Count == 0)
            {
                RadMessageBox.Show("Selected folder does not contain any files!");
                return;
            }
            if (trvLocalDataStructure.SelectedNode == null )
            {
                RadMessageBox.Show("Select Folder from tree please!");
                return;
            }
            // A node whose children are folders (such as a data-type node holding time frames) is
            // rejected; an empty node or one that already holds series passes.
            if (trvLocalDataStructure.SelectedNode.Nodes.Count > 0 && !(trvLocalDataStructure.SelectedNode.Nodes[0].Tag is LocalDataFile))
            {
                RadMessageBox.Show("Selected Folder cannot contain symbols!");
                return;
            }
            // Duplicate names are checked against the tree-view children of the selected node,
            // which must stay in step with the working tree keys.
            if (trvLocalDataStructure.SelectedNode.Nodes.FirstOrDefault(n=>n.Text == txtSeriesName.Text) != null)
            {
                RadMessageBox.Show("Serie with such name already exists in that folder!");
                return;
            }
            var localData = new LocalDataFile
            {
                DataType = ((LocalDataType)cmbDataType.SelectedIndex),
                TimePeriod = ((TimePeriod)cmbTimeFrame.SelectedIndex),
                Template = (DataTemplate)cmbDataTemplate.SelectedItem.Tag,
                SeriesName = txtSeriesName.Text,
                FolderPath = fileBrowser.SelectedFolder,
                Separator = Convert.ToChar(cmbSeparator.SelectedItem.Text)
            };
            // The tree path is mapped onto the model under Primary. For example, "Daily Data"
            // under "CSV Data" splits into "CSV Data" then "Daily Data", the same keys the default
            // tree uses.
            List<string> Paths = trvLocalDataStructure.SelectedNode.FullPath.Split(new []{trvLocalDataStructure.PathSeparator}, StringSplitOptions.None).ToList();

            if (_localDataTemp.Childs.ContainsKey(Primary))
            {
                var currentDir = _localDataTemp.Childs[Primary];
                foreach (var path in Paths)
                {
                    if (currentDir.Childs.ContainsKey(path))
                    {
                        currentDir = currentDir.Childs[path];
                        // The series is stored only at a level that is empty or already holds
                        // series; a level of time-frame folders does not match, so in the usual
                        // path the series lands in the time-frame folder.
                        if (currentDir.Childs.Count==0 || currentDir.Childs.First().Value.Value is LocalDataFile)
                        {
                            currentDir.Childs.Add(localData.SeriesName, new UniqueChildsNode(localData.SeriesName, localData));    
                        }
                    }
                    else
                    {
                        // Any path segment missing from the model aborts before the tree view is
                        // changed.
                        RadMessageBox.Show("Selected Folder not found!");
                        return;
                    }
                }
            }

            // Tag keeps the LocalDataFile that later enables Delete List and marks the node as a
            // series; the tooltip shows the source folder.
            var treeNode = new RadTreeNode(localData.SeriesName) {ImageIndex = trvLocalDataStructure.ImageList.Images.Count+2, ToolTipText = localData.FolderPath, Tag = localData};
            var symbols = Utils.GetFilesFromDirectory(localData.FolderPath, DataTypesExtensions[localData.DataType], SearchOption.TopDirectoryOnly);
            // MetaStock folders list their symbols from the reader's directory entries; read
            // errors are written to the main output and leave the series without children.
            if (localData.DataType == LocalDataType.MetaStock)
            {
                try
                {
                    MetaStockReader metaStockReader = new MetaStockReader();
                    metaStockReader.Path(localData.FolderPath);
                    foreach (var instrumantFile in metaStockReader.MainDir)
                    {
                        var subTreeNode = new RadTreeNode(instrumantFile.symbol) { ImageIndex = trvLocalDataStructure.ImageList.Images.Count + 2 };
                        treeNode.Nodes.Add(subTreeNode);
                    }
                }
                catch (Exception exception)
                {
                    frmMain.GInstance.WriteOutput(exception);
                }
            }
            else
            {
                // For other types, each matching file in the top folder becomes one symbol named
                // by its file name without extension.
                foreach (var symbolTrad in symbols)
                {
                    var subTreeNode = new RadTreeNode(Path.GetFileNameWithoutExtension(symbolTrad)) { ImageIndex = trvLocalDataStructure.ImageList.Images.Count + 2 };
                    treeNode.Nodes.Add(subTreeNode);
                }
            }
            trvLocalDataStructure.SelectedNode.Nodes.Add(treeNode);
        }

        /// <summary>
        /// Returns the cached tree and reads it from disk only the first time. If the file is
        /// absent, unreadable or not a UniqueChildsNode, it builds a default: Primary with
        /// "&lt;type&gt; Data" folders that each hold all eight time frames, and Composite with the
        /// eight time frames directly.
        /// </summary>
        public static UniqueChildsNode LoadLocalData()
        {
            if(_localData == null)
            {
                string folderPath = LocalDataFolderPath;
                UniqueChildsNode uniqueChildsNode_ = null;
                var ser = new BinaryFormatter();
                try
                {
                    Utils.CreateDirectoryIfNotExist(folderPath);
                    var path = Path.Combine(folderPath, LOCAL_DATA_FILENAME);
                    if (File.Exists(path))
                    {
                        Stream stream = null;

                        try
                        {
                            stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                            // Any deserialization failure leaves the result null, which selects
                            // the default tree below instead of throwing.
                            uniqueChildsNode_ = (UniqueChildsNode) ser.Deserialize(stream);
                        }
                        catch (Exception)
                        {                            
                            //ignore
                        }
                        finally
                        {
                            if (stream != null)
                                stream.Close();
                        }
                    }
                }
                catch
                {
                }
                if (uniqueChildsNode_ != null)
                {
                    _localData = uniqueChildsNode_;
                }
                else
                {
                    _localData = new UniqueChildsNode();
                    _localData.Childs.Add(Primary, new UniqueChildsNode(Primary));
                    _localData.Childs.Add(Composite, new UniqueChildsNode(Composite));
                    foreach (var key in DataTypesExtensions)
                    {
                        // Folder keys use the enum name plus " Data", the same text the
                        // constructor gives the tree-view nodes, so LoadNode can match them.
                        _localData.Childs[Primary].Childs.Add(key.Key+" Data", new UniqueChildsNode(key.Key+" Data"));
                    }
                    foreach (var timeframe in TimeFrames)
                    {
                        _localData.Childs[Composite].Childs.Add(timeframe, new UniqueChildsNode(timeframe));
                        foreach (var uniqueChild in _localData.Childs[Primary].Childs.Values)
                        {
                            uniqueChild.Childs.Add(timeframe, new UniqueChildsNode(timeframe));
                        }      
                    }
                }
            }
            return _localData;
        }

        /// <summary>
        /// Rebuilds the working copy from the cache so edits in this dialog do not touch the cache
        /// until OK, then merges every Primary folder into the tree view.
        /// </summary>
        private void LoadTreeView()
        {
            var localData = LoadLocalData();
            if (localData != null)
            {
                _localDataTemp = localData.DeepCopy();
            }
            if (_localDataTemp.Childs.ContainsKey(Primary))
            {
                foreach (var child in _localDataTemp.Childs[Primary].Childs)
                {
                    LoadNode(trvLocalDataStructure.Nodes, child.Value);
                }                
            }
        }

        /// <summary>
        /// Recursively mirrors a model node into the tree view, reusing a tree node with the same
        /// text or adding one. A child whose Value is a LocalDataFile becomes a series node with
        /// its symbols; any other child is treated as a folder and recursed into.
        /// </summary>
        private void LoadNode(RadTreeNodeCollection parent, UniqueChildsNode node)
        {
            var nodeInTree = parent.FirstOrDefault(n => n.Text == node.Name);
            if (nodeInTree == null)
            {
                nodeInTree = new RadTreeNode(node.Name) { ImageIndex = 0 };
                parent.Add(nodeInTree);
            }            
            foreach (var child in node.Childs)
            {
                var instrumentInfo = child.Value.Value as LocalDataFile;
                if(instrumentInfo != null)
                {
                    var treeNode = new RadTreeNode(instrumentInfo.SeriesName) { ImageIndex = trvLocalDataStructure.ImageList.Images.Count + 2, ToolTipText = instrumentInfo.FolderPath, Tag = instrumentInfo };
                    // A series whose folder no longer exists is still shown, but with no symbol
                    // children.
                    if (Directory.Exists(instrumentInfo.FolderPath))
                    {
                        var symbols = Utils.GetFilesFromDirectory(instrumentInfo.FolderPath, DataTypesExtensions[instrumentInfo.DataType], SearchOption.TopDirectoryOnly);

                        if (instrumentInfo.DataType == LocalDataType.MetaStock)
                        {
                            try
                            {
                                MetaStockReader metaStockReader = new MetaStockReader();
                                metaStockReader.Path(instrumentInfo.FolderPath);
                                foreach (var instrumantFile in metaStockReader.MainDir)
                                {
                                    var subTreeNode = new RadTreeNode(instrumantFile.symbol) { ImageIndex = trvLocalDataStructure.ImageList.Images.Count + 2 };
                                    treeNode.Nodes.Add(subTreeNode);
                                }
                            }
                            catch (Exception e)
                            {
                                frmMain.GInstance.WriteOutput(e);
                            }
                        }
                        else
                        {
                            foreach (var symbolTrad in symbols)
                            {
                                var subTreeNode = new RadTreeNode(Path.GetFileNameWithoutExtension(symbolTrad)) { ImageIndex = trvLocalDataStructure.ImageList.Images.Count + 2 };
                                treeNode.Nodes.Add(subTreeNode);
                            }
                        }                        
                    }
                    nodeInTree.Nodes.Add(treeNode);
                }
                else
                {
                    LoadNode(nodeInTree.Nodes, child.Value);
                } 
            }
        }

        /// <summary>
        /// Always writes the static cache, not a form's working copy, replacing the file through
        /// FileMode.Create.
        /// </summary>
        private static void SaveLocalData()
        {
            string folderPath = LocalDataFolderPath;
            Utils.CreateDirectoryIfNotExist(folderPath);
            var path = Path.Combine(folderPath, LOCAL_DATA_FILENAME);
            var ser = new BinaryFormatter();
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                ser.Serialize(fs, _localData);
            }

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The working copy must become the cache before saving, because SaveLocalData
            // serializes the cache.
            _localData = _localDataTemp;
            //Serialize to the files
            SaveLocalData();
            LocalDataChanged?.Invoke(_localDataTemp);

            DialogResult = DialogResult.OK;
            Close();
        }
       
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Removes the selected series from the working tree and the tree view; the change is saved
        /// only if OK is pressed later.
        /// </summary>
        private void btnDeleteList_Click(object sender, EventArgs e)
        {
            if (!RadMessageBox.Show("Delete selected list? \r\n " + trvLocalDataStructure.SelectedNode.Text, "", MessageBoxButtons.OKCancel).IsOk())
                return;
            List<string> Paths = trvLocalDataStructure.SelectedNode.FullPath.Split(new[] { trvLocalDataStructure.PathSeparator }, StringSplitOptions.None).ToList();

            if (_localDataTemp.Childs.ContainsKey(Primary))
            {
                var currentDir = _localDataTemp.Childs[Primary];
                foreach (var path in Paths)
                {
                    // Walks folders by key; when a path segment names a series (its Value is a
                    // LocalDataFile) that entry is removed instead of descended into.
                    if (currentDir.Childs.ContainsKey(path))
                    {
                        if (currentDir.Childs[path].Value is LocalDataFile) //Serie with files
                        {
                            currentDir.Childs.Remove(path);
                        }
                        else
                        {
                            currentDir = currentDir.Childs[path];
                        }
                    }
                }
            }
            trvLocalDataStructure.SelectedNode.Parent.Nodes.Remove(trvLocalDataStructure.SelectedNode);
        }

        /// <summary>
        /// Delete List is enabled only for nodes that carry a LocalDataFile, so folders cannot be
        /// deleted here.
        /// </summary>
        private void trvLocalDataStructure_AfterSelect(object sender, RadTreeViewEventArgs e)
        {
            if (e.Node != null)
                btnDeleteList.Enabled = e.Node.Tag is LocalDataFile;
        }

        /// <summary>
        /// Adds, renames or deletes a folder in the shared cache, given a backslash path from the
        /// root such as "Composite Instruments\Daily Data". Segments not found are skipped without
        /// descending. The event and the save happen after the walk, whether or not anything
        /// changed.
        /// </summary>
        public static void AddEditDeleteFolder(string path, Operations operation, string folder)
        {
            if (string.IsNullOrWhiteSpace(path)) return;
            if (operation == Operations.Add || operation == Operations.Edit)
            {
                if (string.IsNullOrWhiteSpace(folder)) return;
            }
            var Paths = path.Split(new[] { "\\" }, StringSplitOptions.None).ToList();
            var currentDir = _localData;
            foreach (var pathNode in Paths)
            {
                if (currentDir.Childs.ContainsKey(pathNode))
                {
                    if (pathNode == Paths.Last())
                    {
                        switch (operation)
                        {
                            // Add creates the folder under the last path node and does nothing if
                            // a child of that name exists.
                            case Operations.Add:
                                currentDir = currentDir.Childs[pathNode];
                                if (currentDir.Childs.ContainsKey(folder)) return;
                                currentDir.Childs[folder] = new UniqueChildsNode(folder);
                                break;
                            // Delete removes the last path node, with everything under it, from
                            // its parent.
                            case Operations.Delete:
                                currentDir.Childs.Remove(pathNode);
                                break;
                            // Edit renames the last path node to folder unless a sibling already
                            // has that name. The dictionary is rebuilt from the listed nodes so
                            // each key matches its new Name; e.g. renaming "Old" to "New" leaves
                            // the node under key "New".
                            case Operations.Edit:
                                if (currentDir.Childs.ContainsKey(folder)) return;
                                var currentDirList = currentDir.Childs.Values.ToList();
                                var deleted = currentDirList.FirstOrDefault(c => c.Name == pathNode);
                                if (deleted != null) deleted.Name = folder;
                                currentDir.Childs.Clear();
                                foreach (var item in currentDirList)
                                {
                                    currentDir.Childs.Add(item.Name, item);
                                }
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("operation", operation, null);
                        }
                    }
                    else
                    {
                        currentDir = currentDir.Childs[pathNode];
                    }
                }
            }
            LocalDataFolderChanged?.Invoke(path,operation, folder);
            SaveLocalData();
        }

        /// <summary>
        /// Adds, replaces or deletes a composite series in the shared cache along a backslash path
        /// from the root, with the same walk, event and save as AddEditDeleteFolder.
        /// </summary>
        public static void AddEditDeleteComposite(string path, Operations operation, CompositeLocalData composite)
        {
            if (string.IsNullOrWhiteSpace(path)) return;
            if (operation == Operations.Add || operation == Operations.Edit)
            {
                if (composite == null) return;
            }
            var Paths = path.Split(new[] { "\\" }, StringSplitOptions.None).ToList();
            var currentDir = _localData;
            foreach (var pathNode in Paths)
            {
                if (currentDir.Childs.ContainsKey(pathNode))
                {
                    if (pathNode == Paths.Last())
                    {
                        switch (operation)
                        {
                            // Add stores the composite under the last path node keyed by its Name,
                            // replacing any entry with that name.
                            case Operations.Add:
                                currentDir = currentDir.Childs[pathNode];
                                currentDir.Childs[composite.Name] = new UniqueChildsNode(composite.Name, composite);
                                break;
                            case Operations.Edit:
                                // Edit treats the last path segment as the old composite name,
                                // dropping it when the name changed, then stores the composite
                                // under its current name beside it.
                                if (pathNode != composite.Name) currentDir.Childs.Remove(pathNode);
                                currentDir.Childs[composite.Name] = new UniqueChildsNode(composite.Name, composite);
                                break;
                            case Operations.Delete:
                                currentDir.Childs.Remove(pathNode);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException("operation", operation, null);
                        }
                    }
                    else
                    {
                        currentDir = currentDir.Childs[pathNode];
                    }
                }
            }
            LocalDataCompositeChanged?.Invoke(path, operation, composite);
            SaveLocalData();
        }


        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-created controls follow; the form's behaviour depends on cmbDataType,
        /// cmbTimeFrame, cmbDataTemplate, cmbSeparator, txtSeriesName, fileBrowser and
        /// trvLocalDataStructure.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private M4.User_Controls.ctlFolderFileBrowser fileBrowser;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpBrowserAndOptions;
        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private Telerik.WinControls.UI.RadLabel tlpSeriesName;
        private System.Windows.Forms.TableLayoutPanel TlpDataTemplate;
        private Telerik.WinControls.UI.RadLabel label2;
        private System.Windows.Forms.TableLayoutPanel tlpDataType;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadLabel label3;
        private Telerik.WinControls.UI.RadDropDownList cmbDataType;
        private Telerik.WinControls.UI.RadDropDownList cmbTimeFrame;
        private Telerik.WinControls.UI.RadButton btnAddLocalData;
        private Telerik.WinControls.UI.RadTreeView trvLocalDataStructure;
        private Telerik.WinControls.UI.RadDropDownList cmbDataTemplate;
        private Telerik.WinControls.UI.RadButton btnAddTemplate;
        private Telerik.WinControls.UI.RadLabel label4;
        private Telerik.WinControls.UI.RadTextBox txtSeriesName;
        private System.Windows.Forms.TableLayoutPanel tlpDataStruct;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadButton btnDeleteList;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.Themes.Office2010BlackTheme office2010BlackTheme1;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadDropDownList cmbSeparator;

        /// <summary>
        /// Disposes designer components when disposing, then lets the base form release the rest.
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
        /// Lays out the file browser and option rows on the left and the tree with buttons on the
        /// right. It fills the separator combo with ",", "." and ";" and wires the combo, add,
        /// template, OK, Delete List and Cancel handlers. Delete List starts disabled until a
        /// series node is selected.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBrowserAndOptions = new System.Windows.Forms.TableLayoutPanel();
            this.fileBrowser = new M4.User_Controls.ctlFolderFileBrowser();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.tlpDataType = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.cmbDataType = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbTimeFrame = new Telerik.WinControls.UI.RadDropDownList();
            this.btnAddLocalData = new Telerik.WinControls.UI.RadButton();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbSeparator = new Telerik.WinControls.UI.RadDropDownList();
            this.tlpSeriesName = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.txtSeriesName = new Telerik.WinControls.UI.RadTextBox();
            this.TlpDataTemplate = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new Telerik.WinControls.UI.RadLabel();
            this.cmbDataTemplate = new Telerik.WinControls.UI.RadDropDownList();
            this.btnAddTemplate = new Telerik.WinControls.UI.RadButton();
            this.label4 = new Telerik.WinControls.UI.RadLabel();
            this.tlpDataStruct = new System.Windows.Forms.TableLayoutPanel();
            this.trvLocalDataStructure = new Telerik.WinControls.UI.RadTreeView();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnDeleteList = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.office2010BlackTheme1 = new Telerik.WinControls.Themes.Office2010BlackTheme();
            this.tlpMain.SuspendLayout();
            this.tlpBrowserAndOptions.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            this.tlpDataType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLocalData)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlpSeriesName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeriesName)).BeginInit();
            this.TlpDataTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            this.tlpDataStruct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvLocalDataStructure)).BeginInit();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55.67867F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 44.32133F));
            this.tlpMain.Controls.Add(this.tlpBrowserAndOptions, 0, 0);
            this.tlpMain.Controls.Add(this.tlpDataStruct, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(1187, 735);
            this.tlpMain.TabIndex = 1;
            // 
            // tlpBrowserAndOptions
            // 
            this.tlpBrowserAndOptions.ColumnCount = 1;
            this.tlpBrowserAndOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBrowserAndOptions.Controls.Add(this.fileBrowser, 0, 1);
            this.tlpBrowserAndOptions.Controls.Add(this.tlpOptions, 0, 0);
            this.tlpBrowserAndOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBrowserAndOptions.Location = new System.Drawing.Point(3, 3);
            this.tlpBrowserAndOptions.Name = "tlpBrowserAndOptions";
            this.tlpBrowserAndOptions.RowCount = 2;
            this.tlpBrowserAndOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.97222F));
            this.tlpBrowserAndOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 84.02778F));
            this.tlpBrowserAndOptions.Size = new System.Drawing.Size(654, 729);
            this.tlpBrowserAndOptions.TabIndex = 0;
            // 
            // fileBrowser
            // 
            this.fileBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileBrowser.FilesLook = M4.User_Controls.FilesLook.Default;
            this.fileBrowser.Location = new System.Drawing.Point(3, 119);
            this.fileBrowser.Name = "fileBrowser";
            this.fileBrowser.Size = new System.Drawing.Size(648, 607);
            this.fileBrowser.TabIndex = 0;
            // 
            // tlpOptions
            // 
            this.tlpOptions.ColumnCount = 1;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOptions.Controls.Add(this.tlpDataType, 0, 0);
            this.tlpOptions.Controls.Add(this.tableLayoutPanel6, 0, 2);
            this.tlpOptions.Controls.Add(this.TlpDataTemplate, 0, 1);
            this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOptions.Location = new System.Drawing.Point(3, 3);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 3;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpOptions.Size = new System.Drawing.Size(648, 110);
            this.tlpOptions.TabIndex = 1;
            // 
            // tlpDataType
            // 
            this.tlpDataType.ColumnCount = 5;
            this.tlpDataType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpDataType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDataType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 123F));
            this.tlpDataType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 155F));
            this.tlpDataType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpDataType.Controls.Add(this.label3, 2, 0);
            this.tlpDataType.Controls.Add(this.label1, 0, 0);
            this.tlpDataType.Controls.Add(this.cmbDataType, 1, 0);
            this.tlpDataType.Controls.Add(this.cmbTimeFrame, 3, 0);
            this.tlpDataType.Controls.Add(this.btnAddLocalData, 4, 0);
            this.tlpDataType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDataType.Location = new System.Drawing.Point(3, 3);
            this.tlpDataType.Name = "tlpDataType";
            this.tlpDataType.RowCount = 1;
            this.tlpDataType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDataType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDataType.Size = new System.Drawing.Size(642, 30);
            this.tlpDataType.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(297, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 24);
            this.label3.TabIndex = 2;
            this.label3.Text = "Time Frame";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Type";
            // 
            // cmbDataType
            // 
            this.cmbDataType.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmbDataType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbDataType.Location = new System.Drawing.Point(143, 7);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(148, 20);
            this.cmbDataType.TabIndex = 1;
            this.cmbDataType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // cmbTimeFrame
            // 
            this.cmbTimeFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbTimeFrame.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTimeFrame.Location = new System.Drawing.Point(420, 7);
            this.cmbTimeFrame.Name = "cmbTimeFrame";
            this.cmbTimeFrame.Size = new System.Drawing.Size(127, 20);
            this.cmbTimeFrame.TabIndex = 3;
            this.cmbTimeFrame.ThemeName = "Office2010Black";
            this.cmbTimeFrame.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbTimeFrame_SelectedIndexChanged);
            // 
            // btnAddLocalData
            // 
            this.btnAddLocalData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddLocalData.Location = new System.Drawing.Point(572, 0);
            this.btnAddLocalData.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddLocalData.Name = "btnAddLocalData";
            this.btnAddLocalData.Size = new System.Drawing.Size(70, 30);
            this.btnAddLocalData.TabIndex = 4;
            this.btnAddLocalData.Text = ">>";
            this.btnAddLocalData.Click += new System.EventHandler(this.btnAddLocalData_Click);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 4;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel6.Controls.Add(this.cmbSeparator, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.tlpSeriesName, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.radLabel1, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtSeriesName, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 75);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(642, 32);
            this.tableLayoutPanel6.TabIndex = 2;
            // 
            // cmbSeparator
            // 
            this.cmbSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbSeparator.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            radListDataItem1.Text = ",";
            radListDataItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            radListDataItem2.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            radListDataItem2.Text = ".";
            radListDataItem2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            radListDataItem3.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            radListDataItem3.Text = ";";
            radListDataItem3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmbSeparator.Items.Add(radListDataItem1);
            this.cmbSeparator.Items.Add(radListDataItem2);
            this.cmbSeparator.Items.Add(radListDataItem3);
            this.cmbSeparator.Location = new System.Drawing.Point(595, 9);
            this.cmbSeparator.Name = "cmbSeparator";
            this.cmbSeparator.Size = new System.Drawing.Size(44, 20);
            this.cmbSeparator.TabIndex = 4;
            this.cmbSeparator.ThemeName = "Office2010Black";
            // 
            // tlpSeriesName
            // 
            this.tlpSeriesName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tlpSeriesName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tlpSeriesName.Location = new System.Drawing.Point(3, 4);
            this.tlpSeriesName.Name = "tlpSeriesName";
            this.tlpSeriesName.Size = new System.Drawing.Size(120, 25);
            this.tlpSeriesName.TabIndex = 0;
            this.tlpSeriesName.Text = "Series Name";
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radLabel1.Location = new System.Drawing.Point(475, 4);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(93, 25);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "Separator";
            // 
            // txtSeriesName
            // 
            this.txtSeriesName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtSeriesName.Location = new System.Drawing.Point(143, 9);
            this.txtSeriesName.Name = "txtSeriesName";
            this.txtSeriesName.Size = new System.Drawing.Size(326, 20);
            this.txtSeriesName.TabIndex = 1;
            // 
            // TlpDataTemplate
            // 
            this.TlpDataTemplate.ColumnCount = 4;
            this.TlpDataTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.TlpDataTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpDataTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TlpDataTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 195F));
            this.TlpDataTemplate.Controls.Add(this.label2, 0, 0);
            this.TlpDataTemplate.Controls.Add(this.cmbDataTemplate, 1, 0);
            this.TlpDataTemplate.Controls.Add(this.btnAddTemplate, 2, 0);
            this.TlpDataTemplate.Controls.Add(this.label4, 3, 0);
            this.TlpDataTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TlpDataTemplate.Location = new System.Drawing.Point(3, 39);
            this.TlpDataTemplate.Name = "TlpDataTemplate";
            this.TlpDataTemplate.RowCount = 1;
            this.TlpDataTemplate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpDataTemplate.Size = new System.Drawing.Size(642, 30);
            this.TlpDataTemplate.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 24);
            this.label2.TabIndex = 0;
            this.label2.Text = "Data Template";
            // 
            // cmbDataTemplate
            // 
            this.cmbDataTemplate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmbDataTemplate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbDataTemplate.Location = new System.Drawing.Point(143, 7);
            this.cmbDataTemplate.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.cmbDataTemplate.Name = "cmbDataTemplate";
            this.cmbDataTemplate.Size = new System.Drawing.Size(269, 20);
            this.cmbDataTemplate.TabIndex = 1;
            this.cmbDataTemplate.ThemeName = "Office2010Black";
            // 
            // btnAddTemplate
            // 
            this.btnAddTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddTemplate.Location = new System.Drawing.Point(417, 0);
            this.btnAddTemplate.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddTemplate.Name = "btnAddTemplate";
            this.btnAddTemplate.Size = new System.Drawing.Size(30, 30);
            this.btnAddTemplate.TabIndex = 2;
            this.btnAddTemplate.Text = "+";
            this.btnAddTemplate.Click += new System.EventHandler(this.btnAddTemplate_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(450, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(189, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Add Data Template";
            // 
            // tlpDataStruct
            // 
            this.tlpDataStruct.ColumnCount = 1;
            this.tlpDataStruct.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDataStruct.Controls.Add(this.trvLocalDataStructure, 0, 0);
            this.tlpDataStruct.Controls.Add(this.tlpButtons, 0, 1);
            this.tlpDataStruct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDataStruct.Location = new System.Drawing.Point(663, 3);
            this.tlpDataStruct.Name = "tlpDataStruct";
            this.tlpDataStruct.RowCount = 2;
            this.tlpDataStruct.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDataStruct.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpDataStruct.Size = new System.Drawing.Size(521, 729);
            this.tlpDataStruct.TabIndex = 1;
            // 
            // trvLocalDataStructure
            // 
            this.trvLocalDataStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvLocalDataStructure.EnableTheming = false;
            this.trvLocalDataStructure.Location = new System.Drawing.Point(3, 3);
            this.trvLocalDataStructure.Name = "trvLocalDataStructure";
            this.trvLocalDataStructure.ShowNodeToolTips = true;
            this.trvLocalDataStructure.Size = new System.Drawing.Size(515, 683);
            this.trvLocalDataStructure.SpacingBetweenNodes = -1;
            this.trvLocalDataStructure.TabIndex = 1;
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 3;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.Controls.Add(this.btnOk, 0, 0);
            this.tlpButtons.Controls.Add(this.btnDeleteList, 0, 0);
            this.tlpButtons.Controls.Add(this.btnCancel, 2, 0);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(3, 692);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 1;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Size = new System.Drawing.Size(515, 34);
            this.tlpButtons.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(329, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 25);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDeleteList
            // 
            this.btnDeleteList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteList.Enabled = false;
            this.btnDeleteList.Location = new System.Drawing.Point(3, 6);
            this.btnDeleteList.Name = "btnDeleteList";
            this.btnDeleteList.Size = new System.Drawing.Size(80, 25);
            this.btnDeleteList.TabIndex = 5;
            this.btnDeleteList.Text = "Delete List";
            this.btnDeleteList.Click += new System.EventHandler(this.btnDeleteList_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(432, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmLocalData
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1187, 735);
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(1195, 765);
            this.Name = "frmLocalData";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Local Data";
            this.ThemeName = "Office2010Black";
            this.tlpMain.ResumeLayout(false);
            this.tlpBrowserAndOptions.ResumeLayout(false);
            this.tlpOptions.ResumeLayout(false);
            this.tlpDataType.ResumeLayout(false);
            this.tlpDataType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTimeFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLocalData)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlpSeriesName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeriesName)).EndInit();
            this.TlpDataTemplate.ResumeLayout(false);
            this.TlpDataTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            this.tlpDataStruct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvLocalDataStructure)).EndInit();
            this.tlpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
