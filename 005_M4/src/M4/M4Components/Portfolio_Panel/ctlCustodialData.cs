/*
 * Shows custodial data files from the formulas service as a checkable tree, lets the user mark
 * files with a processing status, and passes checked files on to import, scheduling and move
 * operations. The constructor fetches file types and statuses and derives the date formats that
 * DirectoryToNodes uses to place each file under year and month nodes. LoadStructure builds the
 * root and the current section, and LoadArchivedStructure later adds an archived section under the
 * same root. Check changes go through trvPortfolios_CheckedChanged, which cascades checks, keeps
 * _checkedNodes and sets _typeName and _fileType; btnOpenDialog_Click and mnuAddEvent_Click read
 * these values later. Server paths for checked files are rebuilt by walking each file node's
 * ancestors (section, custodian, directory, year, month) and joining the directory's entry in
 * _mainAndArchivedPathes with the node text.
 */
using M4.Trading.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CommonObjects;
using CsvHelper;
using M4;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel 
{
    /// <summary>
    /// A user control that holds the file tree trvStructure, a search row, a font size spinner and
    /// buttons for the template, import and download dialogs. Most of its state lives in the fields
    /// below. The constructor and the two Load methods fill these fields, so they must run before
    /// any checked-file query is used.
    /// </summary>
    public class ctlCustodialData : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Every file node created by DirectoryToNodes, paired with its parsed date, or with
        /// DateTime.MinValue when no date was found. The list grows with each load, and each load
        /// walks the whole list afterwards.
        /// </summary>
        public List<(DateTime, ExxNode)> _filenodeList { get; set; } = new List<(DateTime, ExxNode)>();

        /// <summary>
        /// Holds entries for dated file nodes only. Each entry is built after a load from the
        /// node's tree path and its server path.
        /// </summary>
        public List<CustodialDataPath> CustodialDataPathes { get; set; } = new List<CustodialDataPath>();
        public bool AllowCheckFolders = false;

        /// <summary>
        /// Folder name under the user's documents folder where GetPdfFile caches downloaded files.
        /// </summary>
        private const string TEMP_DIRECTORY = "CustodianFiles";
        /// <summary>
        /// Bold version of the tree font, used for directory-like nodes. numFontSize_ValueChanged
        /// replaces it and applies it again to the nodes in directoryNodes.
        /// </summary>
        private Font DirectoryFont;
        /// <summary>
        /// Raised whenever a file leaf's checked state changes.
        /// </summary>
        public event Action CheckedFilesUpdated;

        /// <summary>
        /// Nodes that are currently expanded, kept up to date by trvStructure_NodeExpandedChanged
        /// and cleared by LoadStructure.
        /// </summary>
        private List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Checked leaf nodes, meaning nodes with no child tree nodes. Its count decides whether
        /// the type filter in trvPortfolios_CheckedChanged is applied (one entry) or reset (none).
        /// GetTypeName reads the first entry.
        /// </summary>
        private List<RadTreeNode> _checkedNodes = new List<RadTreeNode>();
        public int? MaxCheckedFileNodes = 1;
        public event Action DeletePage;
        /// <summary>
        /// Tree path of the last file handed to GetPdfFile by btnShowPdf_Click, so the same file is
        /// not fetched twice in a row.
        /// </summary>
        private string _currentDocument;

        /// <summary>
        /// Directory nodes made by DirectoryToNodes, kept so a font size change can reach them.
        /// Custodian, year and month nodes are not in this list.
        /// </summary>
        private readonly List<ExxNode> directoryNodes = new List<ExxNode>();

        readonly Action _btnShowPdfClick;
        /// <summary>
        /// Current directory tree as returned by the service. Once it is non-null, LoadStructure
        /// treats its work as done.
        /// </summary>
        private CustodialDataDownload _custodialData;
        private CustodialDataDownload _archivedData;
        /// <summary>
        /// Main and archive server folders for each directory show name (ST_Show_Name). Every path
        /// builder looks up a file's directory node text in this list.
        /// </summary>
        private List<MainAndArchivedPath> _mainAndArchivedPathes;

        /// <summary>
        /// Date formats taken from the brace parts of each file type's FileNameStructure, with
        /// lower-case m changed to M.
        /// </summary>
        private List<string> _dateFormats = new List<string> { };
        /// <summary>
        /// File type definitions from the service. File names are matched against them by Name
        /// prefix.
        /// </summary>
        private List<FileType> _fileTypes;
        /// <summary>
        /// File type chosen for the single checked file in trvPortfolios_CheckedChanged.
        /// btnOpenDialog_Click requests its definitions by Id.
        /// </summary>
        FileType _fileType;
        /// <summary>
        /// Cached processing statuses; a status applies to any file whose name contains its Name.
        /// CreateOrUpdateFileStatus changes entries in place or adds new ones.
        /// </summary>
        List<FileStatus> _fileStatus;
        private Dictionary<string, string> _nameOFDirectory = new Dictionary<string, string>();
        private Dictionary<string, string> _nameOFDirectoryReverse = new Dictionary<string, string>();
        /// <summary>
        /// Type name of the first checked file, set by GetTypeName() and passed on to the import
        /// dialog and to the scheduler.
        /// </summary>
        string _typeName;

        List<RadTreeNode> _loadingNodes = new List<RadTreeNode>();
        /// <summary>
        /// Set once LoadArchivedStructure has run. mnuMoveFile_Click rearranges tree nodes only
        /// when it is true.
        /// </summary>
        bool _isArchivedData = false;
            
        private Regex _regex = new Regex(@"^\d$",RegexOptions.Compiled);
        List<FileColor> _fileColorList = new List<FileColor>();
        /// <summary>
        /// The node whose check change started the current cascade. The handler calls BeginUpdate
        /// when it sets this field, and calls EndUpdate when the handler call for that same node
        /// finishes. Nested handler calls for child and parent nodes therefore share one update
        /// batch.
        /// </summary>
        private ExxNode _firstCheckedNode;
        /// <summary>
        /// Path plus three ancestor levels for every file node. LoadStructure builds this list and
        /// the download dialog receives it.
        /// </summary>
        List<M4.M4Components.Portfolio_Panel.Helpers.CustodialDataPathWithLevel> _custodialDataPathesWithLevels = new  List<M4.M4Components.Portfolio_Panel.Helpers.CustodialDataPathWithLevel>();

        /// <summary>
        /// Sets up the tree image list and the search modes, then loads file types and statuses
        /// from the service. The download button stays disabled until LoadStructure finishes. Any
        /// load failure is only written to the output window, leaving _fileTypes or _fileStatus
        /// null.
        /// </summary>
        public ctlCustodialData()
        {
            InitializeComponent();
            btnCustodialdataDownloadDialog.Enabled = false;
            if (DirectoryFont == null)
            {
                DirectoryFont = new Font(this.trvStructure.Font, FontStyle.Bold);
            }

            // Image index 0 is the closed-folder icon, which directory nodes use through
            // ImageIndex = 0.
            this.trvStructure.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            this.trvStructure.ImageList.Images.Add(IconHelper.GetFolderIcon(size: IconHelper.IconSize.Small, folderType: IconHelper.FolderType.Closed, path: @"C:\Windows"));

            // btnSearch_Click casts the selected index straight back to SearchMode, so the order
            // of the dropdown items must match the enum's values.
            List<string> searchModes = EnumHelper.GetEnumSources(typeof(SearchMode));
            cmbSearchMode.Items.Clear();
            this.cmbSearchMode.Items.AddRange(searchModes);
            this.cmbSearchMode.SelectedIndex = 0;

            // Format Load
            try
            {
                byte[] bytesData;
                byte[] statusesBytes;

                // Both lists come from one service session and arrive as XML byte arrays, which
                // are deserialized below.
                using (var svc = new FormulasService.Service())
                {
                    bytesData = svc.GetFileTypes(frmMain.GInstance.UserDataBaseName);
                    statusesBytes = svc.GetFileStatus(frmMain.GInstance.UserDataBaseName);
                }

                var xml = System.Text.Encoding.ASCII.GetString(bytesData);
                if (bytesData != null)
                {
                    using (var stream = new MemoryStream(bytesData))
                    {
                        stream.Position = 0;
                        var xs = new XmlSerializer(typeof(List<FileType>));
                        _fileTypes = (List<FileType>)xs.Deserialize(stream);

                        // Example: a FileNameStructure of POS_{yyyymmdd}.txt splits on the braces
                        // into POS_, yyyymmdd and .txt. Only yyyymmdd contains yy, mm and dd, so
                        // it is added once. The inner loop stops at the first part added for each
                        // type.
                        foreach (var item in _fileTypes)
                        {
                            if (item.FileNameStructure is null) { continue; }
                            var sps = item.FileNameStructure.Split('{', '}');
                            foreach (var str in sps)
                            {
                                if (!_dateFormats.Contains(str.ToLower()) && str.ToLower().Contains("yy") && str.ToLower().Contains("mm") && str.ToLower().Contains("dd"))
                                {
                                    _dateFormats.Add(str.ToLower());
                                    break;
                                }
                            }
                        }
                        // In .NET format strings lower-case mm means minutes, so yyyymmdd becomes
                        // yyyyMMdd here. Lower-case y and d already mean year and day.
                        for (int i = 0; i < _dateFormats.Count; i++)
                        {
                            _dateFormats[i] = _dateFormats[i].Replace('m', 'M');
                        }
                    }
                }
                xml = System.Text.Encoding.ASCII.GetString(statusesBytes);
                if (statusesBytes != null)
                {
                    using (var stream = new MemoryStream(statusesBytes))
                    {
                        stream.Position = 0;
                        var xs = new XmlSerializer(typeof(List<FileStatus>));
                        // DirectoryToNodes reads these statuses to color file nodes and set their
                        // tooltips.
                        _fileStatus = (List<FileStatus>)xs.Deserialize(stream);
                    }
                }
            }
            catch (Exception e)
            {
                frmMain.GInstance.WriteOutput(e);
            }
        }

     
        
        /// <summary>
        /// Returns the cache folder under the user's documents folder, and creates the folder on
        /// every read if it is missing.
        /// </summary>
        public string NewsLetterStoreTempPath
        {
            get
            {
                string tmpPath = System.IO.Path.Combine(
                    PathConstants.MyDocuments, TEMP_DIRECTORY);
                Utils.CreateDirectoryIfNotExist(tmpPath);

                return tmpPath;
            }
        }

        /// <summary>
        /// Builds the root node and the current-data section from the service, then fills the path
        /// lists used by the download dialog. When called from another thread it runs itself again
        /// on the UI thread through Invoke and returns; an Invoke failure is ignored.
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

            // A second call after a successful load does nothing, so the tree is not rebuilt and
            // the lists are not filled a second time.
            if (_custodialData != null) // Data is already loaded but thread were invoked because it was not loaded
            {
                return;
            }
            // The EndUpdate for this BeginUpdate runs through Invoke after the catch below, so it
            // still runs when building the tree fails.
            trvStructure.BeginUpdate();
            this.trvStructure.Nodes.Clear();
            this.trvStructure.ShowNodeToolTips = true;
            directoryNodes.Clear();
            _expandedNodes.Clear();
            _checkedNodes.Clear();

            try
            {
                try
                {
                    byte[] structureCustodialBytes;
                    byte[] structureMainAndArchivedBytes;
                    using (var svc = new FormulasService.Service())
                    {
                        // This call passes true as the last argument, where LoadArchivedStructure
                        // passes false.
                        structureCustodialBytes = svc.GetCustodialDirectories(frmMain.GInstance.UserDataBaseName, frmMain.LicenseKey, true);
                        structureMainAndArchivedBytes = svc.GetMainAndArchivePathes(frmMain.GInstance.UserDataBaseName, frmMain.GInstance.UserId);
                    }

                    var xml = System.Text.Encoding.ASCII.GetString(structureCustodialBytes);
                    var xmlma = System.Text.Encoding.ASCII.GetString(structureMainAndArchivedBytes);
                    if (structureCustodialBytes != null)
                    {
                        using (var stream = new MemoryStream(structureCustodialBytes))
                        {
                            stream.Position = 0;
                            var xs = new XmlSerializer(typeof(CustodialDataDownload));
                            _custodialData = (CustodialDataDownload)xs.Deserialize(stream);
                        }
                    }
                    if (structureMainAndArchivedBytes != null)
                    {
                        using (var stream = new MemoryStream(structureMainAndArchivedBytes))
                        {
                            stream.Position = 0;
                            var xs = new XmlSerializer(typeof(List<MainAndArchivedPath>));
                            _mainAndArchivedPathes = (List<MainAndArchivedPath>)xs.Deserialize(stream);
                        }
                    }
                    else
                    {
                        // When the path bytes are null, _custodialData is replaced with a new
                        // download whose custodian list is empty.
                        _custodialData = new CustodialDataDownload();
                        _custodialData.Custodians = new List<string>();
                    }
                }
                catch (Exception ex)
                {
                    // After a failure _custodialData may still be null. In that case the section
                    // is added without children and DeletePage is raised.
                    frmMain.GInstance.WriteOutput(ex);
                }




                // Root node, tagged custom, so a right click on it opens the archived-data menu.
                // LoadArchivedStructure adds its own section under this node.
                ExxNode node = new ExxNode("My Custodial Feeds", InstrumentPanelEntityType.Custom)
                {
                    Font = this.DirectoryFont,
                    CheckType = CheckType.None,
                    Image = M4.Properties.Resources.LiveData_DefaultLists,
                    Tag = "custom"
                };
                // Row height follows the root image so the icon fits. AllowArbitraryItemHeight is
                // switched on in the designer.
                node.ItemHeight = node.Image.Height + 6;

                // The path builders compare their ancestor text with this section text to tell
                // current files from archived ones, so the wording must stay in step with those
                // comparisons.
                ExxNode structureNode = new ExxNode("Current custodial data", InstrumentPanelEntityType.Directory)
                {
                    Font = this.DirectoryFont,
                    ImageIndex = 0,
                    Tag = "d",
                    CheckType = CheckType.None
                };
                node.Childs.Add(structureNode);

                if (_custodialData != null && _custodialData.ShowNames.Count > 0)
                {
                    // Builds the section's ExxNode children. ShowNodes then runs on every node of
                    // the new subtree.
                    DirectoryToNodes(_custodialData.Data, structureNode.Childs, structureNode.Nodes);
                }
                else
                {
                    // A missing or empty directory set raises DeletePage instead of building
                    // children; the section node is still added.
                    DeletePage?.Invoke();
                }

                this.trvStructure.Nodes.Add(node);

                ShowNodes(node);

                // The check on the fifth ancestor separates dated files from undated ones. A dated
                // file sits below month, year, directory and custodian nodes; an undated file sits
                // directly below its directory.
                foreach (var item in _filenodeList)
                {
                    if(item.Item2.ExtendedParent.ExtendedParent.ExtendedParent.ExtendedParent.ExtendedParent != null)
                    {
                        // Name is the fourth backslash-separated part of the server path.
                        // CustodianName and Account are the custodian and directory parts of the
                        // tree path, which reads root, section, custodian, directory and so on.
                        CustodialDataPathes.Add(new CustodialDataPath()
                        {
                            Date = item.Item1,
                            Type = GetTypeName(item.Item2),
                            Path = GetCheckedFilePath(item.Item2),
                            Name = GetCheckedFilePath(item.Item2).Split('\\')[3],
                            CustodianName = item.Item2.FullPath.Split('\\')[2],
                            Account = item.Item2.FullPath.Split('\\')[3],
                        });
                    }
              
                    // A dated file has its date in data and two extra ancestors (year and month),
                    // so its level lookups skip those two. In both cases Level1 is the section,
                    // Level2 the custodian, Level3 the directory, and Name is the node text before
                    // the first '('.
                    var dated = item.Item2.data != null;
                    _custodialDataPathesWithLevels.Add(new M4.M4Components.Portfolio_Panel.Helpers.CustodialDataPathWithLevel()
                    {
                        Date = item.Item1,
                        Path = dated ? GetCheckedFilePath(item.Item2) : GetCheckedFilePathWithLevel(item.Item2),
                        Name = item.Item2.Text.Split('(')[0],
                        Level3 = dated ? item.Item2.ExtendedParent.ExtendedParent.ExtendedParent.Text : item.Item2.ExtendedParent.Text,
                        Level2 = dated ? item.Item2.ExtendedParent.ExtendedParent.ExtendedParent.ExtendedParent.Text : item.Item2.ExtendedParent.ExtendedParent.Text,
                        Level1 = dated ? item.Item2.ExtendedParent.ExtendedParent.ExtendedParent.ExtendedParent.ExtendedParent.Text : item.Item2.ExtendedParent.ExtendedParent.ExtendedParent.Text,
                    });
                }
              
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
            try
            {
                // EndUpdate and the button enabling run through Invoke. If Invoke throws, the
                // catch still enables the buttons.
                trvStructure.Invoke(new Action(() =>
                {
                    trvStructure.EndUpdate();
                    btnTemplates.Enabled = true;
                    btnCustodialdataDownloadDialog.Enabled = true;
                }));

            }
            catch (Exception)
            {
                btnTemplates.Enabled = true;
                btnCustodialdataDownloadDialog.Enabled = true;
            }
        }

        /// <summary>
        /// Adds an archived-data section under the root that LoadStructure built, so LoadStructure
        /// must have run first. Unlike LoadStructure, it neither clears the tree nor returns early
        /// when data already exists, so each call adds another section.
        /// </summary>
        public void LoadArchivedStructure()
        {
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action(LoadArchivedStructure));
                }
                catch (Exception)
                {
                }

                return;
            }
            // The EndUpdate for this BeginUpdate runs through Invoke near the end of the method.
            trvStructure.BeginUpdate();
            this.trvStructure.ShowNodeToolTips = true;
            try
            {
                try
                {
                    byte[] structureCustodialBytes;
                    using (var svc = new FormulasService.Service())
                    {
                        structureCustodialBytes = svc.GetCustodialDirectories(frmMain.GInstance.UserDataBaseName, frmMain.LicenseKey, false);
                    }

                    var xml = System.Text.Encoding.ASCII.GetString(structureCustodialBytes);
                    if (structureCustodialBytes != null)
                    {
                        using (var stream = new MemoryStream(structureCustodialBytes))
                        {
                            stream.Position = 0;
                            var xs = new XmlSerializer(typeof(CustodialDataDownload));
                            _archivedData = (CustodialDataDownload)xs.Deserialize(stream);
                        }
                    }
                    else
                    {
                        _archivedData = new CustodialDataDownload();
                        _archivedData.Custodians = new List<string>();
                    }

                }
                catch (Exception ex)
                {
                    frmMain.GInstance.WriteOutput(ex);
                }
                ExxNode structureNode = new ExxNode("Archived custodial data", InstrumentPanelEntityType.Directory)
                {
                    Font = this.DirectoryFont,
                    ImageIndex = 0,
                    Tag = "d",
                    CheckType = CheckType.None
                };

                // Null custodians and top-level directories with a null Name are removed before
                // the tree is built.
                _archivedData.Custodians.RemoveAll(x => x == null);
                _archivedData.Data.ChildDirectories.RemoveAll(x => x.Name == null);
                if (_archivedData != null && _archivedData.ShowNames.Count > 0)
                {
                    DirectoryToNodes(_archivedData.Data, structureNode.Childs, structureNode.Nodes);
                }
                else
                {
                    DeletePage?.Invoke();
                }
                // Nodes[0] is the root from LoadStructure, so the archived section becomes its
                // next child after Current custodial data.
                this.trvStructure.Nodes[0].Nodes.Add(structureNode);
                ShowNodes(structureNode);
                // This loop walks all of _filenodeList. The list still holds the file nodes added
                // during LoadStructure as well as the new archived ones.
                foreach (var item in _filenodeList)
                {
                    if (item.Item2.ExtendedParent.ExtendedParent.ExtendedParent.ExtendedParent.ExtendedParent != null)
                    {
                        CustodialDataPathes.Add(new CustodialDataPath()
                        {
                            Date = item.Item1,
                            Type = GetTypeName(item.Item2),
                            Path = GetCheckedFilePath(item.Item2),
                            Name = GetCheckedFilePath(item.Item2).Split('\\')[3],
                            CustodianName = item.Item2.FullPath.Split('\\')[2],
                            Account = item.Item2.FullPath.Split('\\')[3],
                        });
                    }
                }


            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
            try
            {
                trvStructure.Invoke(new Action(() =>
                {
                    trvStructure.EndUpdate();
                    btnTemplates.Enabled = true;
                }));

            }
            catch (Exception)
            {
                btnTemplates.Enabled = true;
            }
            // Set after the section is built; mnuMoveFile_Click reads it.
            _isArchivedData = true;
        }

        /// <summary>
        /// Calls ShowNodes on the node and then on each descendant, depth first, through the Childs
        /// lists.
        /// </summary>
        private void ShowNodes(ExxNode node)
        {
            node.ShowNodes();
            foreach (ExxNode childNode in node.Childs)
            {
                ShowNodes(childNode);
            }
        }
        /// <summary>
        /// Recursively turns a DirectoryData into ExxNode children of nodes. A directory that has
        /// child directories produces directory nodes only, and its Files list is not read. A
        /// directory without child directories has its files placed under year and month nodes when
        /// a date can be read from the name, or added directly when it cannot.
        /// </summary>
        private void DirectoryToNodes(DirectoryData directory, ExxNodeList nodes, RadTreeNodeCollection radTreeNodes)
        {
            if (directory == null || nodes == null)
            {
                return;
            }
            if (directory.ChildDirectories != null && directory.ChildDirectories.Count > 0)
            {
                foreach (var childDirectory in directory.ChildDirectories)
                {
                    var node = new ExxNode(childDirectory.ShowName, InstrumentPanelEntityType.Directory)
                    {
                        Font = this.DirectoryFont,
                        ImageIndex = 0,
                        Tag = "d",
                        CheckType = CheckType.None,
                        TextHelp = childDirectory.Custodian
                    };
                    // Only directory nodes are recorded for font changes.
                    directoryNodes.Add(node);
                    DirectoryToNodes(childDirectory, node.Childs, node.Nodes);
                    // Directories that name a custodian are grouped under a custodian node. The
                    // first node in nodes whose text equals the custodian name receives them, and
                    // the first such directory creates that node. Two directories of one custodian
                    // therefore share one custodian node.
                    if (!string.IsNullOrEmpty(childDirectory.Custodian))
                    {
                        var childNode = nodes.FirstOrDefault(x => x.Text == childDirectory.Custodian);
                        if (childNode != null)
                        {
                            childNode.Childs.Add(node);
                        }
                        else
                        {
                            var cn = new ExxNode(childDirectory.Custodian, InstrumentPanelEntityType.Directory)
                            {
                                Font = this.DirectoryFont,
                                ImageIndex = 0,
                                Tag = "d",
                                CheckType = CheckType.None
                            };
                            nodes.Add(cn);
                            cn.Childs.Add(node);
                        }
                    }
                    else
                    {
                        nodes.Add(node);
                    }
                }
            }
            else if (directory.Files != null && directory.Files.Count > 0)
            {
                // Files are sorted in place before their nodes are made, so the nodes appear in
                // string order within each level.
                directory.Files.Sort();
                foreach (var file in directory.Files)
                {
                    // The icon depends on whether the name contains txt or csv anywhere, not only
                    // in the extension. Any other name gets the default file icon.
                    var fileImage = M4.Properties.Resources._8_Compliance_Files_FLT;
                    if (file.Contains("txt"))
                    {
                        fileImage = M4.Properties.Resources._5_Compliance_Files_TXT;
                    }
                    else if (file.Contains("csv"))
                    {
                        fileImage = M4.Properties.Resources._7_Compliance_Files_CSV;
                    }

                    // A cached status whose Name occurs in the file name sets the color: orange
                    // for WIP, LightSeaGreen for Completed, white otherwise. A Commentary equal to
                    // the text null means no comment, so the tooltip stays empty.
                    var fileStat = _fileStatus.AsParallel().FirstOrDefault(x => file.Contains(x.Name));
                    Color color = Color.White;
                    string comment = null;
                    if (fileStat != null)
                    {
                        if (fileStat.Status == CommonObjects.Status.WIP.ToString())
                        {
                            color = Color.Orange;
                        }
                        else if (fileStat.Status == CommonObjects.Status.Completed.ToString())
                        {
                            color = Color.LightSeaGreen;
                        }
                        if (fileStat.Commentary != "null")
                        {
                            comment = fileStat.Commentary;
                        }
                    }
                    // File nodes are tagged file, and GetFileNodes, the search and the context
                    // menu all depend on that tag.
                    var node = new ExxNode(file, InstrumentPanelEntityType.Symbol)
                    {
                        ImageIndex = trvStructure.ImageList.Images.Count + 2,
                        Tag = "file",
                        Image = fileImage,
                        ForeColor = color,
                        ToolTipText = comment
                    };

                    // fileDate stays DateTime.MinValue when no format parses, and that value is
                    // what _filenodeList records for undated files.
                    DateTime fileDate = DateTime.MinValue;
                    var IsValid = false;

                    // Picks the digit run that should hold the date. With one type whose Name
                    // starts the file name, it is the first digit run after that name is removed.
                    // With several, each candidate keeps the last digits of the first run, as many
                    // as its date format has characters, and wins if the name with those digits
                    // removed starts with the candidate's Name. Example: types POS and POSX with
                    // file POSX_12345678.txt and an 8-character format give POSX_.txt, whose first
                    // part POSX selects POSX.
                    var filtered = _fileTypes.Where(x => file.StartsWith(x.Name)).ToArray();
                    string relativepos = null;
                    if (filtered != null && filtered.Length == 1)
                    {
                        relativepos = Regex.Match(file.Replace(filtered[0].Name, "") , @"\d+").Value;
                    }
                    else if (filtered != null && filtered.Length > 1)
                    {
                        foreach (var item in filtered)
                        {
                            var firstFormatSp = _dateFormats.FirstOrDefault(x => item.FileNameStructure.ToLower().Contains(x.ToLower())); 
                            if (firstFormatSp == null)
                                continue;
                            var reS = Regex.Match(file, @"\d+").Value;
                            var index = reS.Length - firstFormatSp.Length;
                            if (index < 0)
                                continue;
                            reS = reS.Substring(index);

                            if (file.Replace(reS, "").Split('.', '_', ' ')[0] == item.Name)
                            {
                                relativepos = Regex.Match(file.Replace(item.Name, ""), @"\d+").Value;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // When no type name starts the file name, the first digit run of the whole
                        // name is used. When several candidates exist but none matches,
                        // relativepos stays null, and only the fallback below can find a date.
                        relativepos = Regex.Match(file, @"\d+").Value;
                    }
                  
                    // The chosen digits must match one format exactly under the en-US culture. The
                    // first format that parses wins.
                    foreach (var format in _dateFormats)
                    {
                        if (DateTime.TryParseExact(relativepos, format, new CultureInfo("en-US"), DateTimeStyles.None, out fileDate))
                        {
                            IsValid = true;
                            break;
                        }
                    }
                    // Fallback: each part of the name between '_' and '.' is tried against every
                    // format, so a date that forms one whole part is still found.
                    if (!IsValid)
                    {
                        var Sp = file.Split('_', '.');
                        foreach (var spStr in Sp)
                        {
                            foreach (var format in _dateFormats)
                            {
                                if (DateTime.TryParseExact(spStr, format, new CultureInfo("en-US"), DateTimeStyles.None, out fileDate))
                                {
                                    IsValid = true;
                                    break;
                                }
                            }
                            if (IsValid) { break; }
                        }
                    }

                    // Undated files go straight under the directory node. Dated files keep their
                    // date in data, which the path builders, getMinMaxDate and the date-range
                    // filter use to tell the two kinds apart.
                    if (!IsValid) { nodes.Add(node); }
                    else
                    {
                        node.data = fileDate;
                        // A month node is built for every dated file, but it is only used when the
                        // year has no month node of that name yet.
                        var monthNode = new ExxNode(((Month)fileDate.Month).ToString(), InstrumentPanelEntityType.ConstNode)
                        {
                            CheckType = CheckType.None,
                            Tag = "month"
                        };

                        // Year nodes are found by their unformatted text among the directory's
                        // children, so files from the same year and month share one year node and
                        // one month node.
                        var yearNode = nodes.FirstOrDefault(x => x.NotFormattedText == fileDate.Year.ToString());
                        if(yearNode != null)
                        {
                            var monthChild = yearNode.Childs.FirstOrDefault(x => x.NotFormattedText == ((Month)fileDate.Month).ToString());
                            if(monthChild!=null)
                            {
                                monthChild.Childs.Add(node);
                            }
                            else
                            {
                                yearNode.Childs.Add(monthNode);
                                monthNode.Childs.Add(node);
                            }
                        }
                        else
                        {
                            yearNode = new ExxNode(fileDate.Year.ToString(), InstrumentPanelEntityType.ConstNode)
                            {
                                CheckType = CheckType.None,
                                Tag = "year"
                            };
                            nodes.Add(yearNode);
                            yearNode.Childs.Add(monthNode);
                            monthNode.Childs.Add(node);
                        }
                     
                    }
                    // Every file node is recorded, dated or not, together with its date or
                    // MinValue.
                    _filenodeList.Add((fileDate,node));

                }
            }
        }

        private void trvStructure_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// Runs for every check change, including the changes it makes itself when it sets Checked
        /// on children or parents, so one click can re-enter it many times. It keeps _checkedNodes
        /// up to date, cascades the check down to children and up to parents, and then limits which
        /// file nodes show a radio button.
        /// </summary>
        private void trvPortfolios_CheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            if (!(e.Node is ExxNode node)) return;

            // Only leaves are tracked. Unchecking a node, or any change on a node with child tree
            // nodes, removes it from the list.
            if (e.Node.Checked && e.Node.Nodes.Count == 0)
            {
                _checkedNodes.Add(e.Node);
            }
            else
            {
                _checkedNodes.Remove(e.Node);
            }

            // A file is a leaf tagged file, and only files raise CheckedFilesUpdated.
            var isFile = node.Childs.Count == 0 && node.Tag.ToString() == "file";
            if (isFile && CheckedFilesUpdated != null)
            {
                CheckedFilesUpdated();
            }
            // The outermost call of a cascade opens one update batch. Nested calls find
            // _firstCheckedNode already set and leave it alone.
            if (_firstCheckedNode is null)
            {
                _firstCheckedNode = node;
                trvStructure.BeginUpdate();
            }

            ExxNode pNode = node.Parent as ExxNode;
            if (node.Checked && node.Childs.Count > 0 && !node.Expanded)
            {
                node.Expand();
            }


            if (node.Checked)
            {
                // Checking a non-file node checks each unchecked child. Each of those changes
                // re-enters this handler and carries the check further down.
                if (!isFile)
                {
                    for (int i = 0; i < node.Childs.Count; i++)
                    {
                        if (!node.Childs[i].Checked)
                        {
                            node.Childs[i].Checked = true;
                        }
                    }
                }
                // A parent becomes checked only when all of its children are checked. Setting it
                // re-enters the handler, which repeats the test one level higher.
                if (!(pNode is null))
                {
                    if (!pNode.Checked)
                    {
                        bool AllChildrenChecked = true;

                        for (int i = 0; i < pNode.Childs.Count; i++)
                        {
                            if (!pNode.Childs[i].Checked)
                            {
                                AllChildrenChecked = false;
                            }
                        }
                        if (AllChildrenChecked)
                        {
                            pNode.Checked = true;
                        }
                    }
                }
            }
            else
            {

                // Unchecking a non-file node unchecks its checked children through the same
                // re-entry.
                if (!isFile)
                {
                    for (int i = 0; i < node.Childs.Count; i++)
                    {
                        if (node.Childs[i].Checked)
                        {
                            node.Childs[i].Checked = false;
                        }
                    }
                }

                // The handler is detached while ancestors are unchecked, so clearing a parent does
                // not cascade down and uncheck the node's siblings. The matching removal from
                // _checkedNodes is done here by hand, and the handler is attached again after the
                // loop.
                this.trvStructure.NodeCheckedChanged -= this.trvPortfolios_CheckedChanged;

                var testNode = node;
                while (testNode != null && testNode.Parent != null)
                {
                    if (testNode.Parent.Checked)
                    {
                        testNode.Parent.Checked = false;
                        _checkedNodes.Remove(testNode.Parent);
                    }
                    testNode = testNode.Parent as ExxNode;
                }

                this.trvStructure.NodeCheckedChanged += this.trvPortfolios_CheckedChanged;
            }

            // With exactly one checked leaf, its type limits which files can be chosen. If the
            // only matching type has no DateFrom, every file whose text contains the type name
            // gets a radio button and all other files lose theirs. In every other case the checked
            // file's date picks the type version whose DateFrom..DateTo range contains it.
            if (_checkedNodes.Count == 1)
            {
                GetTypeName();
                var allVisibleFileNodes = GetFileNodes(this.trvStructure.Nodes);
                var availableTypes = _fileTypes.Where(x => x.Name == _typeName).ToArray();
                if(availableTypes.Length == 1 && !availableTypes[0].DateFrom.HasValue)
                {
                    _fileType = availableTypes[0];
                    foreach (var item in allVisibleFileNodes)
                    {
                        if (item.Text.Contains(_typeName))
                        {
                            item.CheckType = CheckType.RadioButton;
                        }
                        else
                        {
                            item.CheckType = CheckType.None;
                        }
                    }
                }
                else
                {
                    // Here the checked leaf must be a dated file, because its data is cast to
                    // DateTime. If no type version covers the date, _fileType becomes null and no
                    // node changes. Files of the same type that fall outside the range keep their
                    // current CheckType.
                    var dateNodeSelected = (DateTime)(_checkedNodes[0] as ExxNode).data;
                    _fileType = availableTypes.FirstOrDefault(x => x.DateFrom <= dateNodeSelected && x.DateTo >= dateNodeSelected);
                    if (_fileType != null)
                    {
                        foreach (var item in allVisibleFileNodes)
                        {
                            if (item.Text.Contains(_typeName))
                            {
                                var itemDate = (DateTime)item.data;
                                if (_fileType.DateFrom <= itemDate && _fileType.DateTo >= itemDate)
                                {
                                    item.CheckType = CheckType.RadioButton;
                                }
                            }
                            else
                            {
                                item.CheckType = CheckType.None;
                            }
                        }
                    }
                }
            }
            else if (_checkedNodes.Count == 0)
            {
                // With nothing checked, every file node gets its radio button back.
                var allVisibleFileNodes = GetFileNodes(this.trvStructure.Nodes);
                foreach (var item in allVisibleFileNodes)
                {
                    item.CheckType = CheckType.RadioButton;
                }
            }

            // Only the call that opened the batch closes it, after all nested calls have finished.
            if (node == _firstCheckedNode)
            {
                _firstCheckedNode = null;
                trvStructure.EndUpdate();
            }
        }
        /// <summary>
        /// Sets _typeName from the text of the first checked leaf, or to an empty string when
        /// nothing matches. The matching is the same as in GetTypeName(RadTreeNode), but the result
        /// is stored in the field.
        /// </summary>
        private void GetTypeName()
        {
            _typeName = "";
            string file = null;
            var names = new List<FileType>();
            var sp = _checkedNodes[0].Text.Split('_', '.');
            foreach (var item in sp)
            {
                foreach (var type in _fileTypes)
                {
                    if (type.Name == item)
                    {
                        _typeName = type.Name;
                        return;
                    }

                    if (item.StartsWith(type.Name))
                    {
                        names.Add(type);
                        file = item;
                    }
                }
                if (names.Count > 0)
                {
                    if (names.Count == 1)
                    {
                        _typeName = names[0].Name;
                        return;
                    }
                    foreach (var candidate in names)
                    {
                        var firstFormatSp = _dateFormats.FirstOrDefault(x => candidate.FileNameStructure.ToLower().Contains(x.ToLower())); 
                        if (firstFormatSp == null)
                            continue;
                        var reS = Regex.Match(file, @"\d+").Value;
                        var index = reS.Length - firstFormatSp.Length;
                        if (index < 0)
                            continue;
                        reS = reS.Substring(index);


                        if (file.Replace(reS, "").Split('.', '_', ' ')[0] == candidate.Name)
                        {
                            _typeName = candidate.Name;
                            return;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Finds a node's file type from its text split on '_' and '.'. A part equal to a type Name
        /// wins at once. Otherwise types whose Name starts the part become candidates, and a single
        /// candidate wins. Several candidates are compared by cutting the date digits off the part
        /// and matching what is left against each Name. Example: types POS and POSX with part
        /// POSX12345678 and an 8-character format leave POSX, so POSX is returned. Candidates from
        /// earlier parts stay in the list, and an empty string means no match.
        /// </summary>
        private string GetTypeName(RadTreeNode node)
        {
            string typeName = "";
            string file = null;
            var names = new List<FileType>();
            var sp = node.Text.Split('_', '.');
            foreach (var item in sp)
            {
                foreach (var type in _fileTypes)
                {
                    if (type.Name == item)
                    {
                        typeName = type.Name;
                        return typeName;
                    }

                    if (item.StartsWith(type.Name))
                    {
                        names.Add(type);
                        file = item;
                    }
                }
                if (names.Count > 0)
                {
                    if (names.Count == 1)
                    {
                        typeName = names[0].Name;
                        return typeName;
                    }
                    foreach (var candidate in names)
                    {
                        var firstFormatSp = _dateFormats.FirstOrDefault(x => candidate.FileNameStructure.ToLower().Contains(x.ToLower())); 
                        if (firstFormatSp == null)
                            continue;
                        var reS = Regex.Match(file, @"\d+").Value;
                        var index = reS.Length - firstFormatSp.Length;
                        if (index < 0)
                            continue;
                        reS = reS.Substring(index);

                        if (file.Replace(reS, "").Split('.', '_', ' ')[0] == candidate.Name)
                        {
                            typeName = candidate.Name;
                            return typeName;
                        }
                    }
                }

            }
            return typeName;
        }
        private void trvStructure_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
      
        }



        /// <summary>
        /// Tracks expanded nodes and expands the parent of any node that is expanded. The parent's
        /// own event then climbs one more level, so every ancestor ends up expanded.
        /// </summary>
        private void trvStructure_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            if (e.Node.Expanded)
            {
                if (!_expandedNodes.Contains(e.Node)) { _expandedNodes.Add(e.Node); }
                if (e.Node.Parent != null && !e.Node.Parent.Expanded)
                {
                    e.Node.Parent.Expand();
                }
            }
            else
            {
                if (_expandedNodes.Contains(e.Node)) { _expandedNodes.Remove(e.Node); }
            }
        }

        /// <summary>
        /// Returns the tree path of the first checked file in tree order, made of node texts joined
        /// by backslashes, not its server path. Returns null when no file is checked.
        /// </summary>
        public string GetCheckedFilePath()
        {
            string fileName = null;
            var nodes = GetFileNodes(this.trvStructure.Nodes, onlyVisble: false, onlyChecked: true);
            if (nodes != null && nodes.Count > 0)
            {
               fileName = nodes[0].FullPath;
            }
            return fileName;
        }

        /// <summary>
        /// Builds server paths for all checked files. For a dated file the fifth ancestor is the
        /// section and the third is the directory, whose text is looked up as ST_Show_Name. Main is
        /// used under "Current custodial data" and Archived otherwise. An undated file's path is
        /// built by GetCheckedFilePathWithLevel.
        /// </summary>
        public List<string> GetCheckedFilePathes()
        {
            List<string> fileNames = new List<string>();
            var nodes = GetFileNodes(this.trvStructure.Nodes, onlyVisble: false, onlyChecked: true);
            if (nodes != null && nodes.Count > 0)
            {
                foreach (var node in nodes)
                {
                    if (node.data == null)
                        fileNames.Add(GetCheckedFilePathWithLevel(node));
                    else if(node.Parent.Parent.Parent.Parent.Parent.Text == "Current custodial data") 
                    {
                       // The file name is the node text before the first '(', with trailing spaces
                       // trimmed. A text of a.txt (x) gives the directory's Main folder, a
                       // backslash, then a.txt.
                       string filePath = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == node.Parent.Parent.Parent.Text).Main + "\\" + (node.Text.Split('(')[0].TrimEnd());
                        fileNames.Add(filePath);
                    }
                    else
                    {
                        string filePath = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == node.Parent.Parent.Parent.Text).Archived + "\\" + (node.Text.Split('(')[0].TrimEnd());
                        fileNames.Add(filePath);
                    }
                }
            }
            return fileNames;
        }
        /// <summary>
        /// Builds the server path of a dated file through ExtendedParent links. The section five
        /// levels up chooses Main or Archived, and the directory three levels up selects the entry
        /// in _mainAndArchivedPathes.
        /// </summary>
        public string GetCheckedFilePath(ExxNode node)
        {
            if (node.ExtendedParent.ExtendedParent.ExtendedParent.ExtendedParent.ExtendedParent.Text == "Current custodial data")
            {
                string filePath = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == node.ExtendedParent.ExtendedParent.ExtendedParent.Text).Main + "\\" + (node.Text.Split('(')[0].TrimEnd());
                return filePath;
            }
            else
            {
                string filePath = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == node.ExtendedParent.ExtendedParent.ExtendedParent.Text).Archived + "\\" + (node.Text.Split('(')[0].TrimEnd());
                return filePath;
            }
        }
        /// <summary>
        /// Does the same for an undated file, whose section is three levels up and whose directory
        /// is its direct parent.
        /// </summary>
        public string GetCheckedFilePathWithLevel(ExxNode node)
        {
            if (node.ExtendedParent.ExtendedParent.ExtendedParent.Text == "Current custodial data")
            {
                string filePath = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == node.ExtendedParent.Text).Main + "\\" + (node.Text.Split('(')[0].TrimEnd());
                return filePath;
            }
            else
            {
                string filePath = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == node.ExtendedParent.Text).Archived + "\\" + (node.Text.Split('(')[0].TrimEnd());
                return filePath;
            }
        }

        /// <summary>
        /// Builds the same path as GetCheckedFilePath(ExxNode), but reads the tree's Parent links
        /// instead of ExtendedParent.
        /// </summary>
        public string GetCheckedFilePathes(ExxNode node) 
        {
            string filePath = "";
            if (node.Parent.Parent.Parent.Parent.Parent.Text == "Current custodial data")
            {
                filePath = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == node.Parent.Parent.Parent.Text).Main + "\\" + (node.Text.Split('(')[0].TrimEnd());
            }
            else
            {
                filePath = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == node.Parent.Parent.Parent.Text).Archived + "\\" + (node.Text.Split('(')[0].TrimEnd());
            }
                return filePath;
        }
        /// <summary>
        /// A file already marked Completed (LightSeaGreen) is included only if the user confirms
        /// reprocessing. The symbol name is section/custodian/directory/year/month, or
        /// section/custodian/directory for an undated file.
        /// </summary>
        public List<StructuredSymbol> GetCheckedStructuredSymbols()
        {
            var nodes = GetFileNodes(this.trvStructure.Nodes, onlyVisble: false, onlyChecked: true);
            var symbols = new List<StructuredSymbol>();
            if (nodes != null)
            {
                foreach (var node in nodes)
                {
                    if (node.ForeColor == Color.LightSeaGreen)
                    {
                        // The question shows node.Name rather than node.Text. Answering No leaves
                        // the file out of the result.
                        var dialogResult = RadMessageBox.Show("Do you want to reprocess the file" + node.Name + "? If not, file will be ignored","Question dialog",MessageBoxButtons.YesNo,RadMessageIcon.Question);
                        if (dialogResult == DialogResult.No) { continue; }   
                    }
                    // An undated file has no year and month: its name ends with its directory.
                    string name = node.data == null ? node.Parent.Parent.Parent.Text + "/" + node.Parent.Parent.Text + "/" + node.Parent.Text : node.Parent.Parent.Parent.Parent.Parent.Text + "/"
                        + node.Parent.Parent.Parent.Parent.Text + "/" + node.Parent.Parent.Parent.Text + "/" + node.Parent.Parent.Text + "/" + node.Parent.Text;
                    // The path comes from GetCheckedFilePathWithLevel for undated files and from
                    // GetCheckedFilePathes(ExxNode) for dated ones. The full node text is passed
                    // along with it.
                    symbols.Add(new StructuredSymbol(name, new ManagerSymbol(), node.data == null ? GetCheckedFilePathWithLevel(node) : GetCheckedFilePathes(node),node.Text, null,null));
                }
            }
            return symbols;
        }

        /// <summary>
        /// Returns the earliest and latest dates among checked dated files. With none checked it
        /// returns DateTime.MinValue..DateTime.MaxValue.
        /// </summary>
        private (DateTime minDate, DateTime maxDate) getMinMaxDate()
        {
            var nodes = GetFileNodes(this.trvStructure.Nodes, onlyVisble: false, onlyChecked: true).Where(node => node.data != null).ToList();
            if (nodes != null && nodes.Count > 0)
            {
                var minDate = (DateTime)nodes[0].data;
                var maxDate = (DateTime)nodes[0].data;
                // Both bounds start at the first date, so one else-if per item is enough: no date
                // can be below the minimum and above the maximum at the same time.
                foreach (var item in nodes)
                {
                    var nodeMonth = (DateTime)item.data;
                    if(nodeMonth < minDate)
                    {
                        minDate = nodeMonth;
                    }else if(nodeMonth > maxDate)
                    {
                        maxDate = nodeMonth;
                    }
                }
                return (minDate, maxDate);
            }
            return (DateTime.MinValue, DateTime.MaxValue);
        }
        /// <summary>
        /// Builds a Main/Archived destination pair for each checked file, in tree order, for
        /// mnuMoveFile_Click. Only entries of _mainAndArchivedPathes that have an Archived folder
        /// are considered. If several entries contain the custodian name, the last one wins; if
        /// none does, the pair is added with both paths null.
        /// </summary>
        public List<MainAndArchivedPath> GetCheckedMainAndArchivedPathes()
        {
            var mainAndArchived = new List<MainAndArchivedPath>();
            var nodes = GetFileNodes(this.trvStructure.Nodes, onlyVisble: false, onlyChecked: true);
            IEnumerable <MainAndArchivedPath> mainAndArchivedPathFile = _mainAndArchivedPathes.Where(x => x.Archived != null);
            if (nodes != null && nodes.Count > 0)
            {
                foreach (var node in nodes)
                {
                    // The FullPath parts are root, section, custodian, directory, year, month and
                    // file. Removing the section leaves the custodian at index 1 and the year and
                    // month at the third and second positions from the end.
                    var FullPath = node.FullPath.Split('\\').ToList();
                    var IsCustodial = FullPath[1];
                    FullPath.RemoveAt(1);
                    var names = FullPath.Last().Split(' ');
                    // Destination is the directory and file name relative to the custodian folder.
                    // Example: My Custodial Feeds\Current custodial data\Cu\Dir\Yr\Mo\f.txt (a b)
                    // loses the root and section, then Mo\, Yr\ and Cu, then the last two
                    // space-separated words (a b), and trims to \Dir\f.txt. Each Replace removes
                    // all occurrences, and the file text needs at least one space.
                    var Destination = node.FullPath.Replace("My Custodial Feeds\\","").Replace("Current custodial data\\","").Replace("Archived custodial data\\","")
                        .Replace(FullPath[FullPath.Count-2]+"\\", "").Replace(FullPath[FullPath.Count-3]+"\\", "").Replace(FullPath[1], "").Replace(names[names.Length - 2]+" "+names[names.Length - 1],"").Trim();
                    MainAndArchivedPath pathes = new MainAndArchivedPath();


                    if (IsCustodial == "Current custodial data")
                    {
                        // The custodian name comes from the Custodians list of the current data,
                        // at the position of the file's third ancestor (its directory node) among
                        // its siblings. A path entry matches when its Main folder contains that
                        // name.
                        var nameOfCustodian = _custodialData.Custodians[node.Parent.Parent.Parent.Index];
                        foreach (var pathFile in mainAndArchivedPathFile)
                        {
                            if (pathFile.Main.Contains(nameOfCustodian))
                            {
                                pathes.Main = pathFile.Main + Destination;
                                pathes.Archived = pathFile.Archived + Destination;
                            }
                        }
                    }
                    else
                    {
                        // The archived branch does the same with _archivedData, and matches on the
                        // Archived folder instead.
                        var nameOfCustodian = _archivedData.Custodians[node.Parent.Parent.Parent.Index];
                        foreach (var pathFile in mainAndArchivedPathFile)
                        {
                            if (pathFile.Archived.Contains(nameOfCustodian))
                            {
                                pathes.Main = pathFile.Main + Destination;
                                pathes.Archived = pathFile.Archived + Destination;
                            }
                        }
                    }

                    mainAndArchived.Add(pathes);

                }


            }
            return mainAndArchived;
        }

        /// <summary>
        /// Returns the custodian of the first checked file, read as the third part of its tree
        /// path, or an empty string when nothing is checked.
        /// </summary>
        public string getCustodianName()
        {
            var nodes = GetFileNodes(this.trvStructure.Nodes, onlyVisble: false, onlyChecked: true);
            if (nodes != null && nodes.Count > 0)
            {
                return nodes[0].FullPath.Split('\\')[2];
            }
            return "";
        }

        /// <summary>
        /// Wraps a tree node collection in an ExxNodeList for the recursive overload.
        /// </summary>
        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes, bool onlyVisble, bool onlyChecked)
        {
            ExxNodeList treeNodes = new ExxNodeList(nodes);
            return GetFileNodes(treeNodes, onlyVisble, onlyChecked);

        }
        /// <summary>
        /// Collects file-tagged nodes depth first. The visible and checked filters only decide
        /// whether a node itself is taken, so the children of a hidden or unchecked node are still
        /// searched.
        /// </summary>
        private List<ExxNode> GetFileNodes(ExxNodeList nodes, bool onlyVisble, bool onlyChecked)
        {
            List<ExxNode> retval = new List<ExxNode>();
            if(nodes != null)
            {
                foreach (var item in nodes)
                {
                    bool TakeIt = true;
                    if (onlyVisble && !item.Visible)
                    {
                        TakeIt = false;
                    }

                    if (onlyChecked && !item.Checked)
                    {
                        TakeIt = false;
                    }

                    if (TakeIt && item.Tag != null && item.Tag.ToString() == "file")
                    {
                        retval.Add(item);
                    }
                    retval.AddRange(GetFileNodes(item.Childs, onlyVisble, onlyChecked));
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns a local copy of a server file, downloading it into the cache folder when it is
        /// not there yet. The local name is the server path with backslashes changed to
        /// underscores, and the cache check only looks at files ending in .pdf. A reply of 10000
        /// bytes or less is read as error text and reported, and null is returned. A longer reply
        /// is decompressed and written to disk.
        /// </summary>
        private string GetPdfFile(string filePath)
        {
            string result = null;
            string localPath = NewsLetterStoreTempPath;
            string pdfFilePath = localPath + "\\" +
                                 filePath.Replace("\\", "_");
            if (!Directory.GetFiles(localPath, "*.pdf").ToList().Contains(pdfFilePath))
            {
                using (var frmService = new FormulasService.Service())
                {
                    byte[] objFormula = frmService.DownloadHelpContentsFile(filePath);
                    if (objFormula != null)
                    {
                        if (objFormula.Length <= 10000)
                        {
                            string text = null;
                            using (StreamReader sr = new StreamReader(new MemoryStream(objFormula)))
                            {
                                text = sr.ReadToEnd();
                            }

                            frmMain.GInstance.WriteWarningOutput("Filed to load pdf file: " + text, OutputIcon.Warning,
                                OutputType.Alerts);
                        }
                        else
                        {
                            objFormula = Utils.Decompress(objFormula);
                            File.WriteAllBytes(pdfFilePath, objFormula);
                            result = pdfFilePath;
                        }
                    }
                }
            }
            else
            {
                result = pdfFilePath;
            }

            return result;
        }

        /// <summary>
        /// Returns every file node, whether hidden or shown, checked or not.
        /// </summary>
        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes)
        {
            return GetFileNodes(nodes, onlyVisble: false, onlyChecked: false);

        }

        /// <summary>
        /// Collects non-file nodes depth first without descending into file nodes. Every node it
        /// visits must have a Tag.
        /// </summary>
        private List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
        {
            List<ExxNode> retval = new List<ExxNode>();
            if (nodes != null)
            {
                foreach (var node in nodes)
                {
                    if (node != null && node.Tag.ToString() != "file")
                    {
                        retval.Add(node);
                        retval.AddRange(GetAllNonFileNodes(node.Childs));
                    }

                }
            }
            return retval;
        }


        /// <summary>
        /// Runs off the UI thread. The root text is removed from the tree path before the file is
        /// requested, and a file equal to _currentDocument is skipped.
        /// </summary>
        private void btnShowPdf_Click(object sender, EventArgs e)
        {
            AsyncHelper.RunAsync(asyncOp =>
            {
                try
                {
                    string file = GetCheckedFilePath();
                    file = file?.Replace("My Custodial Feeds\\","");
                    if (file != null && _currentDocument != file)
                    {
                        string localFile = GetPdfFile(file);
                        _currentDocument = file;
                    }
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
            var dialog = new M4.M4Components.Portfolio_Panel.Helpers.CustodialDataImportTemplateDialog();
            dialog.Show();
        }

        /// <summary>
        /// Filters the tree by file name. All non-file nodes are hidden first. Each matching file
        /// then shows itself and expands and shows every ancestor from the root down, so only
        /// branches leading to a match stay visible. Contains mode matches a substring and the
        /// other mode the whole text, both ignoring case. An empty or blank search shows every node
        /// again.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.trvStructure.BeginUpdate();
            SearchMode mode = (SearchMode)cmbSearchMode.SelectedIndex;
            if (!string.IsNullOrWhiteSpace(this.txtSearch.Text))
            {
                var nonFileNodes = GetAllNonFileNodes(new ExxNodeList(this.trvStructure.Nodes));
                foreach (var item in nonFileNodes)
                {
                    item.Visible = false;
                }
                var fileNodes = GetFileNodes(this.trvStructure.Nodes);
                if (mode == SearchMode.Contains)
                {
                    foreach (var item in fileNodes)
                    {
                        if (!item.Text.ToLower().Contains(this.txtSearch.Text.ToLower()))
                        {
                            item.Visible = false;
                        }
                        else
                        {
                            item.Visible = true;
                            var parents = new List<ExxNode>();
                            var par = item.ExtendedParent;
                            while (par != null)
                            {
                                parents.Add(par);
                                par = par.ExtendedParent;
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
                    foreach (var item in fileNodes)
                    {
                        if (item.Text.ToLower() != this.txtSearch.Text.ToLower())
                        {
                            item.Visible = false;
                        }
                        else
                        {
                            item.Visible = true;
                            var parents = new List<ExxNode>();
                            var par = item.ExtendedParent;
                            while (par != null)
                            {
                                parents.Add(par);
                                par = par.ExtendedParent;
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
                var nonFileNodes = GetAllNonFileNodes(new ExxNodeList(this.trvStructure.Nodes));
                foreach (var item in nonFileNodes)
                {
                    item.Visible = true;
                }
                var fileNodes = GetFileNodes(this.trvStructure.Nodes);
                foreach (var item in fileNodes)
                {
                    item.Visible = true;
                }
            }
            this.trvStructure.EndUpdate();
        }

        /// <summary>
        /// Both fonts are rebuilt at the spinner size. Only the tree font and the nodes listed in
        /// directoryNodes receive the new size directly.
        /// </summary>
        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            this.trvStructure.Font = new Font(this.trvStructure.Font.FontFamily, (float)numFontSize.Value, this.trvStructure.Font.Style);

            this.DirectoryFont = new Font(DirectoryFont.FontFamily, (float)numFontSize.Value, DirectoryFont.Style);
            foreach (var item in directoryNodes)
            {
                item.Font = this.DirectoryFont;
            }
        }

        /// <summary>
        /// Parses the checked files for the import dialog. The handler contains no await, so the
        /// service calls and the parsing run on the UI thread. The dialog is shown before the
        /// empty-selection check and stays open when nothing is checked. _fileType must already be
        /// set by checking a single file, because its Id selects the definitions.
        /// </summary>
        private async void btnOpenDialog_Click(object sender, EventArgs e)
        {
            string typeName = _typeName;
            M4.M4Components.Portfolio_Panel.Helpers.CustodialDataFileImportDialog importDialog = null;
            List<GroupFileName> groupFileNames = null;
            string custodianName = null;

            importDialog = new M4.M4Components.Portfolio_Panel.Helpers.CustodialDataFileImportDialog();
            importDialog.Show();

            var filePathes = GetCheckedFilePathes();
            if (filePathes.Count == 0)
            {
                RadMessageBox.Show("You should choose minimum 1 file", "Custodial Data", MessageBoxButtons.OK,
                    RadMessageIcon.Error);
                return;
            }

            (DateTime minDate, DateTime maxDate) = getMinMaxDate();
            List<FileInformation> dataInformationList;

            // The checked server paths go out as an XML string list and come back as
            // FileInformation records holding each file's name, custodian and text.
            using (var svc = new FormulasService.Service())
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    try
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(List<string>));
                        xs.Serialize(memoryStream, filePathes);
                    }
                    catch (Exception ex)
                    {
                    }
                    // The stream is rewound and its whole content copied into the request bytes.
                    memoryStream.Position = 0;
                    byte[] dataBytes = new byte[memoryStream.Length];
                    memoryStream.Read(dataBytes, 0, (int)memoryStream.Length);
                    var dataInformationBytes = svc.GetInformationOfFiles(dataBytes);
                    MemoryStream stream = new MemoryStream(dataInformationBytes);
                    stream.Position = 0;
                    XmlSerializer xss = new XmlSerializer(typeof(List<FileInformation>));
                    dataInformationList = (List<FileInformation>)xss.Deserialize(stream);
                }

                var typeDefinitionsByte = svc.GetFileTypeDefinitions(frmMain.GInstance.UserDataBaseName, _fileType.Id);

                var definitionStream = new MemoryStream(typeDefinitionsByte);
                definitionStream.Position = 0;
                XmlSerializer definitionSerializer = new XmlSerializer(typeof(FileTypeDefinitionWithSeparator));
                var fileTypeDefinitions = (FileTypeDefinitionWithSeparator)definitionSerializer.Deserialize(definitionStream);
                // A delimited type keeps its separator between double quotes, and Split('"')[1]
                // takes the text after the first quote. So Comma "," gives a comma, and the quoted
                // text must be exactly one character. FlatFile means fixed-width fields, and the
                // separator is then not used.
                char separator = '\0';
                if (fileTypeDefinitions.Separator != "FlatFile")
                    separator = Convert.ToChar(fileTypeDefinitions.Separator.Split('"')[1]);

                // Each file becomes a GroupFileName whose FileDictionary holds one dictionary per
                // row. Each dictionary has a key per defined property, plus Talnetor Status set to
                // No, CheckBox to False and Import to Leave Out.
                List<FileData> fileDataList = dataInformationList.ConvertAll<FileData>(FileInformationToFileData);
                var custodianData = new List<Dictionary<string, ValueAndTalnetorProperty>>();
                groupFileNames = new List<GroupFileName>();
                foreach (var item in fileDataList)
                {
                    GroupFileName groupFilename = null;

                    groupFilename = new GroupFileName { FileName = item.Name };
                    groupFileNames.Add(groupFilename);

                    var rows = item.Data.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // An empty file still gets one row, with every property set to an empty
                    // string.
                    if (rows.Count == 0) //Empty File
                    {
                        var rowDictionary = new Dictionary<string, ValueAndTalnetorProperty>();
                        groupFilename.FileDictionary.Add(rowDictionary);
                        foreach (var property in fileTypeDefinitions.Property)
                        {
                            rowDictionary.Add(property.Property, new ValueAndTalnetorProperty(""));
                        }

                        rowDictionary.Add("Talnetor Status", new ValueAndTalnetorProperty("No"));
                        rowDictionary.Add("CheckBox", new ValueAndTalnetorProperty("False"));
                        rowDictionary.Add("Import", new ValueAndTalnetorProperty("Leave Out"));
                    }
                    else
                    {
                        if (fileTypeDefinitions.Separator != "FlatFile")
                        {
                            // FirstData is the 1-based number of the first data row, so a
                            // FirstData of 3 drops two leading rows. It must be at least 1.
                            rows.RemoveRange(0, fileTypeDefinitions.FirstData - 1);
                            foreach (var row in rows)
                            {
                                var rowDictionary = new Dictionary<string, ValueAndTalnetorProperty>();
                                groupFilename.FileDictionary.Add(rowDictionary);
                                // Cells are mapped to properties by position. A short row leaves
                                // the missing properties as empty strings, and extra cells are
                                // ignored.
                                var cells = row.TrimEnd('\r').Split(separator);
                                for (int i = 0; i < fileTypeDefinitions.Property.Count; i++)
                                {
                                    rowDictionary.Add(fileTypeDefinitions.Property[i].Property, cells.Length > i  ? new ValueAndTalnetorProperty(cells[i]) : new ValueAndTalnetorProperty(""));
                                }

                                rowDictionary.Add("Talnetor Status", new ValueAndTalnetorProperty("No"));
                                rowDictionary.Add("CheckBox", new ValueAndTalnetorProperty("False"));
                                rowDictionary.Add("Import", new ValueAndTalnetorProperty("Leave Out"));
                            }
                        }
                        else
                        {
                            // Fixed-width rows are parsed in parallel. FileDictionary is shared,
                            // so adds are locked on groupFilename, and the rows in FileDictionary
                            // need not follow the file's order.
                            System.Threading.Tasks.Parallel.ForEach(rows, (row, state) =>
                            {

                                var rowDictionary = new Dictionary<string, ValueAndTalnetorProperty>();
                                lock (groupFilename)
                                {
                                    groupFilename.FileDictionary.Add(rowDictionary);
                                }

                                var size = row.Length;
                                for (int i = 0; i < fileTypeDefinitions.Property.Count; i++)
                                {
                                    // A field is cut at the row's end: Offset 4 and Length 5 in a
                                    // 6-character row read columns 4 to 6. A non-decimal one then
                                    // takes the rest of the row from its Offset.
                                    // Offset is 1-based, hence the Offset - 1 in every Substring.
                                    // A field starting past the row's end is stored as "".
                                    if (fileTypeDefinitions.Property[i].Offset > row.Length)
                                    {
                                        // A property name that appears twice in one row gets a
                                        // trailing space on its second key.
                                        if (rowDictionary.ContainsKey(fileTypeDefinitions.Property[i].Property))
                                        {
                                            rowDictionary.Add(fileTypeDefinitions.Property[i].Property + " ",
                                                new ValueAndTalnetorProperty(""));
                                        }
                                        else
                                        {
                                            rowDictionary.Add(fileTypeDefinitions.Property[i].Property,
                                                new ValueAndTalnetorProperty(""));
                                        }
                                    }
                                    else if (fileTypeDefinitions.Property[i].Offset - 1 + fileTypeDefinitions.Property[i].Length > row.Length && !fileTypeDefinitions.Property[i].Type.ToLower().Contains("decimal"))
                                    {
                                        if (rowDictionary.ContainsKey(fileTypeDefinitions.Property[i].Property))
                                        {
                                            rowDictionary.Add(fileTypeDefinitions.Property[i].Property + " ",
                                                new ValueAndTalnetorProperty(
                                                    row.Substring(fileTypeDefinitions.Property[i].Offset - 1).Trim()));
                                        }
                                        else
                                        {
                                            rowDictionary.Add(fileTypeDefinitions.Property[i].Property,
                                                new ValueAndTalnetorProperty(
                                                    row.Substring(fileTypeDefinitions.Property[i].Offset - 1).Trim()));
                                        }
                                    }
                                    else
                                    {
                                        // Decimal fields reach this branch even when they run past
                                        // the row's end, and Math.Min then cuts them off at the
                                        // end.
                                        var raw = row.Substring(fileTypeDefinitions.Property[i].Offset - 1,
                                            Math.Min(fileTypeDefinitions.Property[i].Length, row.Length - fileTypeDefinitions.Property[i].Offset + 1));
                                        var str = raw.Trim();
                                        var strCopy = str.DeepCopy();
                                        // A decimal field without a '.' or '?' carries an implied
                                        // decimal point, and a blank one becomes 0.
                                        if (fileTypeDefinitions.Property[i].Type.ToLower().Contains("decimal") &&
                                            !str.Contains(".") && !str.Contains("?"))
                                        {
                                            var sign = 0;
                                            if (!string.IsNullOrWhiteSpace(str))
                                            {
                                                // With a trailing sign, a '-' anywhere in the value
                                                // is moved to the front. Without a '-', sign is set
                                                // to 1 so the sign character is left out of the
                                                // point position.
                                                if ((fileTypeDefinitions.Property[i].Type.Contains("Trailing Sign")))
                                                {
                                                    if (str.Contains("-"))
                                                    {
                                                        str = str.Replace("-", "");
                                                        str = "-" + str;
                                                    }
                                                    else
                                                    {
                                                        sign = 1;
                                                    }

                                                    str = str.Trim();
                                                }
                                                // bufferBefore is the first number in the property's
                                                // Type text. The point position is the raw length
                                                // after leading spaces and '\r' are removed, minus
                                                // bufferBefore and sign. For raw 12345+ with a
                                                // trailing sign and a Type number of 2, that is 6 -
                                                // 2 - 1 = 3.
                                                var bufferBefore = Convert.ToInt32(
                                                    Regex.Match(fileTypeDefinitions.Property[i].Type, @"\d+",
                                                        RegexOptions.Compiled).Value);

                                                str = ctlScheduler.CustodialDataEvent.InsertImpliedPoint(str, raw.TrimStart().TrimEnd('\r').Length - bufferBefore - sign);
                                                // The parsed decimal is turned back into text with
                                                // ToString(), which uses the current culture.
                                                str = Convert.ToDecimal(str, new CultureInfo("en-US")).ToString();
                                            }
                                            else
                                            {
                                                str = "0";
                                            }
                                        }

                                        if (rowDictionary.ContainsKey(fileTypeDefinitions.Property[i].Property))
                                        {
                                            rowDictionary.Add(fileTypeDefinitions.Property[i].Property + " ",
                                                new ValueAndTalnetorProperty(str));
                                        }
                                        else
                                        {
                                            rowDictionary.Add(fileTypeDefinitions.Property[i].Property,
                                                new ValueAndTalnetorProperty(str));
                                        }
                                    }
                                }

                                rowDictionary.Add("Talnetor Status", new ValueAndTalnetorProperty("No"));
                                rowDictionary.Add("CheckBox", new ValueAndTalnetorProperty("False"));
                                rowDictionary.Add("Import", new ValueAndTalnetorProperty("Leave Out"));
                            });
                        }
                    }
                }

                custodianName = getCustodianName();
            }

            // The dialog receives the type name captured at the start of the handler and the date
            // range of the checked dated files.
            importDialog.InitialStructure(groupFileNames, custodianName, typeName, minDate, maxDate);
            // The full collection forced here also compacts the large object heap once, after
            // which the setting goes back to its default.
            GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            GC.Collect();
        }
    
        /// <summary>
        /// A right click selects the node, then opens the status menu for a file or the
        /// archived-data menu for the root (tag custom); other nodes get no menu. The menu position
        /// is the cursor's screen position shifted by the control's Left and Top.
        /// </summary>
        private void trvStructure_NodeMouseDown_1(object sender, RadTreeViewMouseEventArgs e)
        {
            if (e.OriginalEventArgs.Button != MouseButtons.Right) return;
            e.Node.Selected = true;
            Point position = new Point((Cursor.Position.X + this.Left), (Cursor.Position.Y + this.Top));
            if (e.Node.Tag.ToString() == "file")
            {
                ctxChartFile.Show(position);
            }
            else if (e.Node.Tag.ToString() == "custom")
            {
                ctxArchivedData.Show(position);
            }
        }
        /// <summary>
        /// Saves a status for the selected file. A cached status whose Name occurs in the node text
        /// is changed in place. Otherwise a new status, named by the text before the first space,
        /// is sent with Id -1, and it joins the cache with the id the service returns. The cached
        /// object is changed before the service is called.
        /// </summary>
        private void CreateOrUpdateFileStatus(RadTreeNode selectedNode, CommonObjects.Status statusOutSide, string commentary = "null")
        {
            var fileStatus = _fileStatus.AsParallel().FirstOrDefault(x => selectedNode.Text.Contains(x.Name));
            if (fileStatus is null)
            {
                fileStatus = new FileStatus { Name = selectedNode.Text.Split(' ')[0], Status = statusOutSide.ToString(), Id = -1, Commentary = commentary };
            }
            else
            {
                fileStatus.Status = statusOutSide.ToString();
                fileStatus.Commentary = commentary;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (var svc = new FormulasService.Service())
                {
                    try
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(FileStatus));
                        xs.Serialize(memoryStream, fileStatus);
                    }
                    catch (Exception ex)
                    {
                    }
                    memoryStream.Position = 0;
                    byte[] dataBytes = new byte[memoryStream.Length];
                    memoryStream.Read(dataBytes, 0, (int)memoryStream.Length);
                    string resultId = svc.SaveFileStatus(frmMain.GInstance.UserDataBaseName, dataBytes);
                    if (fileStatus.Id == -1)
                    {
                        fileStatus.Id = Convert.ToInt32(resultId);
                        _fileStatus.Add(fileStatus);
                    }
                }
            }
        }

        /// <summary>
        /// The status is saved on the server first, then the node turns orange, the same color
        /// DirectoryToNodes gives a WIP file on reload.
        /// </summary>
        private void mnuWIP_Click(object sender, EventArgs e)
        {
            var selectedNode = this.trvStructure.SelectedNode;
            if (!(selectedNode is ExxNode)) { return; }
            CreateOrUpdateFileStatus(selectedNode, CommonObjects.Status.WIP);
            this.trvStructure.BeginUpdate();
            selectedNode.ForeColor = Color.FromName("Orange");
            this.trvStructure.EndUpdate();
        }

        /// <summary>
        /// Completed files are shown in LightSeaGreen, and GetCheckedStructuredSymbols looks for
        /// that color to ask before reprocessing.
        /// </summary>
        private void mnuCompleted_Click(object sender, EventArgs e)
        {

            var selectedNode = this.trvStructure.SelectedNode;
            if (!(selectedNode is ExxNode)) { return; }

            CreateOrUpdateFileStatus(selectedNode, CommonObjects.Status.Completed);
            this.trvStructure.BeginUpdate();
            selectedNode.ForeColor = Color.LightSeaGreen;
            this.trvStructure.EndUpdate();
        }

        /// <summary>
        /// The Unprocesed status goes back to the default white color.
        /// </summary>
        private void mnuNotWIP_Click(object sender, EventArgs e)
        {
            var selectedNode = this.trvStructure.SelectedNode;
            if (!(selectedNode is ExxNode)) { return; }

            CreateOrUpdateFileStatus(selectedNode, CommonObjects.Status.Unprocesed);
            this.trvStructure.BeginUpdate();
            selectedNode.ForeColor = Color.White;
            this.trvStructure.EndUpdate();
        }

        /// <summary>
        /// A blank input is stored as the text null, which DirectoryToNodes and the tooltip line
        /// below treat as no comment. The status sent is Unprocesed, and the node color is left
        /// unchanged.
        /// </summary>
        private void mnuCommentary_Click(object sender, EventArgs e)
        {
            var selectedNode = this.trvStructure.SelectedNode;
            if (!(selectedNode is ExxNode)) { return; }
            var commentary = new frmInputText().GetText(selectedNode.ToolTipText, "Commentary", "Commentary", true, CharacterCasing.Normal) ;
            if (string.IsNullOrWhiteSpace(commentary)) { commentary = "null"; }
            CreateOrUpdateFileStatus(selectedNode, CommonObjects.Status.Unprocesed, commentary);
            this.trvStructure.BeginUpdate();
            selectedNode.ToolTipText = commentary == "null" ? null : commentary;
            this.trvStructure.EndUpdate();
        }

        /// <summary>
        /// Builds the archived section on a pool thread. LoadArchivedStructure moves itself back to
        /// the UI thread through Invoke.
        /// </summary>
        private async void mnuAddArchivedData_Click(object sender, EventArgs e)
        {
            await Task.Run(() => {
                LoadArchivedStructure();
            });
        }

        /// <summary>
        /// Schedules a custodial data task for the checked files. The task carries the type name
        /// from the last single check and the date range of the checked files. Closing the setup
        /// form without a result schedules nothing.
        /// </summary>
        private void mnuAddEvent_Click(object sender, EventArgs e)
        {
            var selectedSymbols = GetCheckedStructuredSymbols();
            if (selectedSymbols.Count > 0)
            {
                using (frmScheduleSetup f = new frmScheduleSetup(custodianName: getCustodianName()))
                {
                    f.ShowDialog();
                    if (f.Result != null)
                    {
                        var downloadInfoSchedule = new SchedulerEventInfo()
                        {
                            ComponentType = ComponentType.CustodialData,
                            ItemName = "Instruments",
                            ItemData = selectedSymbols,
                            ScheduleInfo = f.Result
                        };
                        downloadInfoSchedule.ScheduleInfo.TypeName = _typeName;
                        var dates = getMinMaxDate();
                        downloadInfoSchedule.ScheduleInfo.minDate = dates.minDate;
                        downloadInfoSchedule.ScheduleInfo.maxDate = dates.maxDate;
                        frmMain.GInstance.AddTaskToScheduler(downloadInfoSchedule);
                    }
                }
            }
            else
            {
                RadMessageBox.Show("No symbols selected!");
            }
        }

        /// <summary>
        /// Sends the Main/Archived pairs of the checked files to the service to be moved. An empty
        /// reply means success, and any other reply is shown as an error. The handler contains no
        /// await, so it runs on the UI thread.
        /// </summary>
        private async void mnuMoveFile_Click(object sender, EventArgs e)
        {
            var pathes = GetCheckedMainAndArchivedPathes();
            using (var svc = new FormulasService.Service())
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    try
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(List<MainAndArchivedPath>));
                        xs.Serialize(memoryStream, pathes);
                    }
                    catch (Exception ex)
                    {
                    }

                    memoryStream.Position = 0;
                    byte[] dataBytes = new byte[memoryStream.Length];
                    memoryStream.Read(dataBytes, 0, (int)memoryStream.Length);
                    string dataBytesResult = svc.MoveFiles(dataBytes);

                    if (dataBytesResult == "")
                    {
                        var fileNodes = GetFileNodes(this.trvStructure.Nodes, onlyVisble: false, onlyChecked: true);
                        trvStructure.BeginUpdate();

                        // For each checked file, the code takes the first root child whose Name
                        // differs from the file's fourth ancestor, then that child's child named
                        // like the third ancestor. Below it, it finds or creates nodes named like
                        // the file's grandparent and parent, then moves the file there.
                        if (_isArchivedData)
                        {
                            foreach (var node in fileNodes)
                            {
                                var customNode = this.trvStructure.Nodes[0].Nodes[node.Parent.Parent.Parent.Parent.Index].Nodes[node.Parent.Parent.Parent.Index].Nodes[node.Parent.Parent.Index].Nodes[node.Parent.Index];
                                var rootNode = this.trvStructure.Nodes[0] as ExxNode;
                                ExxNode parentNodeYear = rootNode.Childs.Where(x => x.Name != node.Parent.Parent.Parent.Parent.Name).FirstOrDefault()
                                        .Childs.Where(x => x.Name == node.Parent.Parent.Parent.Name).FirstOrDefault();
                                var exMonthNode = parentNodeYear.Childs.FirstOrDefault(x => x.Name == node.Parent.Parent.Name);
                                ExxNode parentNodeMonth = null;
                                if (exMonthNode != null)
                                {
                                    parentNodeMonth = exMonthNode;
                                }
                                else
                                {
                                    parentNodeMonth = new ExxNode(node.Parent.Parent.Name, InstrumentPanelEntityType.ConstNode)
                                    {
                                        CheckType = CheckType.None,
                                        Tag = "year"
                                    };
                                    parentNodeYear.Childs.Add(parentNodeMonth);
                                }

                                ExxNode parentNodeName = null;
                                var exDayNode = parentNodeMonth.Childs.FirstOrDefault(x => x.Name == node.Parent.Name);
                                if (exDayNode != null)
                                {
                                    parentNodeName = exDayNode;
                                }
                                else
                                {
                                    parentNodeName = new ExxNode(node.Parent.Name, InstrumentPanelEntityType.ConstNode)
                                    {
                                        CheckType = CheckType.None,
                                        Tag = "month"
                                    };
                                    parentNodeMonth.Childs.Add(parentNodeName);
                                }
                                // The file is removed from both its parent's Childs list and the
                                // tree collection. A parent left empty gets a '...' placeholder
                                // tagged dummy.
                                var customNodeParent = node.Parent as ExxNode;
                                (node.Parent as ExxNode).Childs.Remove(node);
                                node.Parent.Nodes.Remove(node);
                                if (customNodeParent.Childs.Count == 0)
                                {
                                    customNodeParent.Childs.Add(new ExxNode("...", InstrumentPanelEntityType.Custom) { Tag = "dummy" });
                                }
                                parentNodeName.Childs.Add(node);
                            }
                        }

                        // EndUpdate runs through Invoke, and then the tree element is told to
                        // resume updating.
                        trvStructure.Invoke(new Action(() =>
                        {
                            
                            this.trvStructure.EndUpdate();

                        }));
                        this.trvStructure.TreeViewElement.Update(RadTreeViewElement.UpdateActions.Resume);
                    }
                    else
                    {
                        RadMessageBox.Show(dataBytesResult, "Error message", MessageBoxButtons.OK,
                        RadMessageIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Copies the name, custodian and text from the service record into the FileData the parser
        /// uses.
        /// </summary>
        private FileData FileInformationToFileData(FileInformation info)
        {
            return new FileData
            {
                Name = info.Name,
                Custodian = info.Custodian,
                Data = info.Data
            };
        }

        private void btnTemplatesExcel_Click(object sender, EventArgs e)
        {
            var dialog = new M4.M4Components.Portfolio_Panel.Helpers.CustodialExcelDataImportTemplateDialog();
            dialog.Show();
        }

        /// <summary>
        /// Hands the loaded trees, paths, formats and types to the download dialog, and builds the
        /// dialog's tree on a pool thread. The button is enabled only after LoadStructure has
        /// filled these fields.
        /// </summary>
        private void btnCustodialdataDownloadDialog_Click(object sender, EventArgs e)
        {
            var newSchFrm =  new M4.M4Components.Portfolio_Panel.Helpers.CustodialDataDownloadDialog(_custodialData, _archivedData, _mainAndArchivedPathes, _dateFormats, _fileTypes, this._custodialDataPathesWithLevels);
            newSchFrm.Show();
            ThreadPool.QueueUserWorkItem(new WaitCallback(newSchFrm.LoadStructure));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a search row (font size, search text, mode, search, template buttons,
        /// import and download buttons) above the tree, plus the file and root context menus with
        /// their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCustodialData));
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            this.cmbSearchMode = new Telerik.WinControls.UI.RadDropDownList();
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnOpenDialog = new Telerik.WinControls.UI.RadButton();
            this.tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            this.trvStructure = new CutomUI.CorrectTreeView();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.btnCustodialdataDownloadDialog = new Telerik.WinControls.UI.RadButton();
            this.btnTemplatesExcel = new Telerik.WinControls.UI.RadButton();
            this.btnTemplates = new Telerik.WinControls.UI.RadButton();
            this.tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ctxChartFile = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuWIP = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCompleted = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuNotWIP = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMoveFile = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCommentary = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxArchivedData = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddArchivedData = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAddEvent = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenDialog)).BeginInit();
            this.tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).BeginInit();
            this.tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCustodialdataDownloadDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTemplatesExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTemplates)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.AutoSize = false;
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(83, 0);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(3, 0, 5, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.txtSearch.Size = new System.Drawing.Size(54, 24);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.Location = new System.Drawing.Point(214, 0);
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
            this.cmbSearchMode.Location = new System.Drawing.Point(145, 0);
            this.cmbSearchMode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cmbSearchMode.Name = "cmbSearchMode";
            this.cmbSearchMode.Size = new System.Drawing.Size(66, 27);
            this.cmbSearchMode.TabIndex = 10;
            // 
            // numFontSize
            // 
            this.numFontSize.AutoSize = false;
            this.numFontSize.DecimalPlaces = 2;
            this.numFontSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numFontSize.Location = new System.Drawing.Point(30, 1);
            this.numFontSize.Margin = new System.Windows.Forms.Padding(0, 1, 3, 3);
            this.numFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.NullableValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numFontSize.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numFontSize.Size = new System.Drawing.Size(47, 23);
            this.numFontSize.TabIndex = 1;
            this.numFontSize.TabStop = false;
            this.numFontSize.ThemeName = "VisualStudio2012Dark";
            this.numFontSize.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numFontSize.ValueChanged += new System.EventHandler(this.numFontSize_ValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = M4.Properties.Resources.FontSize;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 21);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // btnOpenDialog
            // 
            this.btnOpenDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenDialog.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenDialog.Image")));
            this.btnOpenDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenDialog.Location = new System.Drawing.Point(444, 0);
            this.btnOpenDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnOpenDialog.Name = "btnOpenDialog";
            this.btnOpenDialog.Size = new System.Drawing.Size(45, 27);
            this.btnOpenDialog.TabIndex = 9;
            this.btnOpenDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenDialog.ThemeName = "VisualStudio2012Dark";
            this.btnOpenDialog.Click += new System.EventHandler(this.btnOpenDialog_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // tlpFont_Etc
            // 
            this.tlpFont_Etc.ColumnCount = 4;
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.Controls.Add(this.numFontSize, 1, 0);
            this.tlpFont_Etc.Controls.Add(this.pictureBox1, 0, 0);
            this.tlpFont_Etc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFont_Etc.Location = new System.Drawing.Point(0, 0);
            this.tlpFont_Etc.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFont_Etc.Name = "tlpFont_Etc";
            this.tlpFont_Etc.RowCount = 1;
            this.tlpFont_Etc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.Size = new System.Drawing.Size(80, 27);
            this.tlpFont_Etc.TabIndex = 36;
            // 
            // trvStructure
            // 
            this.trvStructure.AllowArbitraryItemHeight = true;
            this.trvStructure.CheckBoxes = true;
            this.trvStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvStructure.EnableAnalytics = false;
            this.trvStructure.ItemHeight = 19;
            this.trvStructure.Location = new System.Drawing.Point(3, 40);
            this.trvStructure.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.trvStructure.Name = "trvStructure";
            this.trvStructure.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.trvStructure.ShowNodeToolTips = true;
            this.trvStructure.Size = new System.Drawing.Size(534, 167);
            this.trvStructure.SpacingBetweenNodes = -1;
            this.trvStructure.TabIndex = 0;
            this.trvStructure.NodeMouseDown += new Telerik.WinControls.UI.RadTreeView.TreeViewMouseEventHandler(this.trvStructure_NodeMouseDown_1);
            this.trvStructure.NodeCheckedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvStructure_NodeCheckedChanging);
            this.trvStructure.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.trvPortfolios_CheckedChanged);
            this.trvStructure.NodeExpandedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvStructure_NodeExpandedChanging);
            this.trvStructure.NodeExpandedChanged += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.trvStructure_NodeExpandedChanged);
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 8;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tlpSearch.Controls.Add(this.btnCustodialdataDownloadDialog, 7, 0);
            this.tlpSearch.Controls.Add(this.btnTemplatesExcel, 5, 0);
            this.tlpSearch.Controls.Add(this.btnTemplates, 4, 0);
            this.tlpSearch.Controls.Add(this.tlpFont_Etc, 0, 0);
            this.tlpSearch.Controls.Add(this.txtSearch, 1, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 3, 0);
            this.tlpSearch.Controls.Add(this.cmbSearchMode, 2, 0);
            this.tlpSearch.Controls.Add(this.btnOpenDialog, 6, 0);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch.Location = new System.Drawing.Point(0, 3);
            this.tlpSearch.Margin = new System.Windows.Forms.Padding(0, 3, 0, 10);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 1;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.Size = new System.Drawing.Size(540, 27);
            this.tlpSearch.TabIndex = 35;
            // 
            // btnCustodialdataDownloadDialog
            // 
            this.btnCustodialdataDownloadDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCustodialdataDownloadDialog.Image = M4.Properties.Resources._0_Download_CustFiles;
            this.btnCustodialdataDownloadDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCustodialdataDownloadDialog.Location = new System.Drawing.Point(492, 0);
            this.btnCustodialdataDownloadDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCustodialdataDownloadDialog.Name = "btnCustodialdataDownloadDialog";
            this.btnCustodialdataDownloadDialog.Size = new System.Drawing.Size(45, 27);
            this.btnCustodialdataDownloadDialog.TabIndex = 10;
            this.btnCustodialdataDownloadDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCustodialdataDownloadDialog.ThemeName = "VisualStudio2012Dark";
            this.btnCustodialdataDownloadDialog.Click += new System.EventHandler(this.btnCustodialdataDownloadDialog_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCustodialdataDownloadDialog.GetChildAt(0))).Image = M4.Properties.Resources._0_Download_CustFiles;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCustodialdataDownloadDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCustodialdataDownloadDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCustodialdataDownloadDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCustodialdataDownloadDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnTemplatesExcel
            // 
            this.btnTemplatesExcel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTemplatesExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnTemplatesExcel.Image")));
            this.btnTemplatesExcel.Location = new System.Drawing.Point(354, 0);
            this.btnTemplatesExcel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnTemplatesExcel.Name = "btnTemplatesExcel";
            this.btnTemplatesExcel.Size = new System.Drawing.Size(87, 27);
            this.btnTemplatesExcel.TabIndex = 2;
            this.btnTemplatesExcel.Text = "    XL Templates";
            this.btnTemplatesExcel.ThemeName = "VisualStudio2012Dark";
            this.btnTemplatesExcel.Click += new System.EventHandler(this.btnTemplatesExcel_Click);
            // 
            // btnTemplates
            // 
            this.btnTemplates.Image = ((System.Drawing.Image)(resources.GetObject("btnTemplates.Image")));
            this.btnTemplates.Location = new System.Drawing.Point(274, 0);
            this.btnTemplates.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnTemplates.Name = "btnTemplates";
            this.btnTemplates.Size = new System.Drawing.Size(77, 27);
            this.btnTemplates.TabIndex = 1;
            this.btnTemplates.Text = "     Templates";
            this.btnTemplates.ThemeName = "VisualStudio2012Dark";
            this.btnTemplates.Click += new System.EventHandler(this.btnTemplates_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.trvStructure, 0, 1);
            this.tlpMain.Controls.Add(this.tlpSearch, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.MinimumSize = new System.Drawing.Size(380, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(540, 207);
            this.tlpMain.TabIndex = 9;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "add_all_icon_market_lists.png");
            // 
            // ctxChartFile
            // 
            this.ctxChartFile.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuWIP,
            this.mnuCompleted,
            this.mnuNotWIP,
            this.mnuMoveFile,
            this.mnuCommentary});
            // 
            // mnuWIP
            // 
            this.mnuWIP.ForeColor = System.Drawing.Color.Orange;
            this.mnuWIP.Image = M4.Properties.Resources._12_File_WIP_Orange;
            this.mnuWIP.Name = "mnuWIP";
            this.mnuWIP.Text = "WIP - Work in Progress";
            this.mnuWIP.UseCompatibleTextRendering = false;
            this.mnuWIP.Click += new System.EventHandler(this.mnuWIP_Click);
            // 
            // mnuCompleted
            // 
            this.mnuCompleted.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.mnuCompleted.Image = M4.Properties.Resources._13_File_Processed_Blue;
            this.mnuCompleted.Name = "mnuCompleted";
            this.mnuCompleted.Text = "Completed";
            this.mnuCompleted.UseCompatibleTextRendering = false;
            this.mnuCompleted.Click += new System.EventHandler(this.mnuCompleted_Click);
            // 
            // mnuNotWIP
            // 
            this.mnuNotWIP.Image = M4.Properties.Resources._14_File_Original_Grey;
            this.mnuNotWIP.Name = "mnuNotWIP";
            this.mnuNotWIP.Text = "Unprocessed";
            this.mnuNotWIP.UseCompatibleTextRendering = false;
            this.mnuNotWIP.Click += new System.EventHandler(this.mnuNotWIP_Click);
            // 
            // mnuMoveFile
            // 
            this.mnuMoveFile.Name = "mnuMoveFile";
            this.mnuMoveFile.Text = "Move File";
            this.mnuMoveFile.UseCompatibleTextRendering = false;
            this.mnuMoveFile.Click += new System.EventHandler(this.mnuMoveFile_Click);
            // 
            // mnuCommentary
            // 
            this.mnuCommentary.Name = "mnuCommentary";
            this.mnuCommentary.Text = "Commentary";
            this.mnuCommentary.UseCompatibleTextRendering = false;
            this.mnuCommentary.Click += new System.EventHandler(this.mnuCommentary_Click);
            // 
            // ctxArchivedData
            // 
            this.ctxArchivedData.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuAddArchivedData,
            this.mnuAddEvent});
            // 
            // mnuAddArchivedData
            // 
            this.mnuAddArchivedData.Image = M4.Properties.Resources._14_File_Original_Grey;
            this.mnuAddArchivedData.Name = "mnuAddArchivedData";
            this.mnuAddArchivedData.Text = "Add Archived Data";
            this.mnuAddArchivedData.UseCompatibleTextRendering = false;
            this.mnuAddArchivedData.Click += new System.EventHandler(this.mnuAddArchivedData_Click);
            // 
            // mnuAddEvent
            // 
            this.mnuAddEvent.Name = "mnuAddEvent";
            this.mnuAddEvent.Text = "Add Event";
            this.mnuAddEvent.UseCompatibleTextRendering = false;
            this.mnuAddEvent.Click += new System.EventHandler(this.mnuAddEvent_Click);
            // 
            // ctlCustodialData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "ctlCustodialData";
            this.Size = new System.Drawing.Size(540, 207);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenDialog)).EndInit();
            this.tlpFont_Etc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCustodialdataDownloadDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTemplatesExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTemplates)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadTextBox txtSearch;
        private Telerik.WinControls.UI.RadButton btnSearch;
        private Telerik.WinControls.UI.RadDropDownList cmbSearchMode;
        private Telerik.WinControls.UI.RadSpinEditor numFontSize;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadButton btnOpenDialog;
        private System.Windows.Forms.TableLayoutPanel tlpFont_Etc;
        /// <summary>
        /// The tree control used throughout this class; its check, expand and mouse-down events are
        /// wired in InitializeComponent.
        /// </summary>
        private CutomUI.CorrectTreeView trvStructure;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private CutomUI.NoScrollOnFocusTableLayoutPanel tlpMain;
        private System.Windows.Forms.ImageList imageList1;
        private Telerik.WinControls.UI.RadButton btnTemplates;
        private Telerik.WinControls.UI.RadContextMenu ctxChartFile;
        private Telerik.WinControls.UI.RadMenuItem mnuWIP;
        private Telerik.WinControls.UI.RadMenuItem mnuCompleted;
        private Telerik.WinControls.UI.RadMenuItem mnuNotWIP;
        private Telerik.WinControls.UI.RadContextMenu ctxArchivedData;
        private Telerik.WinControls.UI.RadMenuItem mnuAddArchivedData;
        private Telerik.WinControls.UI.RadMenuItem mnuMoveFile;
        private Telerik.WinControls.UI.RadMenuItem mnuCommentary;
        private Telerik.WinControls.UI.RadMenuItem mnuAddEvent;
        private Telerik.WinControls.UI.RadButton btnTemplatesExcel;
        private Telerik.WinControls.UI.RadButton btnCustodialdataDownloadDialog;
    }
}
