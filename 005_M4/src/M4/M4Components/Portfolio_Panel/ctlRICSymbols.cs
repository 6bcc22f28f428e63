/*
 * A user control showing a two-branch tree. The first branch is a read-only library of RIC symbols
 * downloaded from the service and grouped by asset class, asset and instrument type. The second is
 * a user-editable branch of custom folders, lists, categories and symbols. LoadStructure builds
 * both branches once; checks, searches and context-menu actions then work on the live nodes. Each
 * ExxNode keeps logical children in Childs beside the visible Nodes, so every structural change
 * touches both. Custom-branch edits are sent to frmMain as an operation plus an index path, and
 * the tree changes only in OnCustomPortfoliosChanged, the handler the constructor subscribes to
 * frmMain's change event.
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
using System.Runtime.Remoting.Messaging;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using CutomUI;
using Ionic.Zip;
using M4;
using M4.Data_Feed.InteractiveBroker;
using M4.FormulasService;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Properties;
using M4.Trading.FXCMTrading;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel
{
    public partial class ctlRICSymbols : UserControl
    {
        /// <summary>
        /// Folder name under the user's documents that holds downloaded custodian and PDF files;
        /// see NewsLetterStoreTempPath.
        /// </summary>
        private const string TEMP_DIRECTORY = "CustodianFiles";
        private readonly Action _btnShowPdfClick;


        public bool AllowCheckFolders = false;
        /// <summary>
        /// Bold copy of the tree font used for directory-style nodes; numFontSize_ValueChanged
        /// replaces it with a copy at the new size.
        /// </summary>
        private Font DirectoryFont;
        /// <summary>
        /// Document path last handled by btnShowPdf_Click; a repeated click with the same checked
        /// file does not download it again.
        /// </summary>
        private string _currentDocument;
        /// <summary>
        /// Raised from the check handler whenever a leaf node tagged "file" is checked or
        /// unchecked.
        /// </summary>
        public event Action CheckedFilesUpdated;
        /// <summary>
        /// Library data from the service; once it is non-null, LoadStructure returns without
        /// rebuilding the tree.
        /// </summary>
        private RICSymbolsAndAssets _symbolsData;
        private List<FileType> _fileTypes;
        private string _typeName;
        /// <summary>
        /// Each peg dialog has at most one open instance: the menu handlers reuse it, and its
        /// FormClosed handler sets the field back to null.
        /// </summary>
        private RICToDataFeedDialog ricToDataFeedDialog;
        private RICToCustodianDialog ricToCustodianDialog;
        /// <summary>
        /// Raised by LoadStructure when the downloaded library has no assets or no symbols, so the
        /// host can drop this page.
        /// </summary>
        public event Action DeletePage;
        /// <summary>
        /// Key matched against the data manager's feeds in btnOpenDialog_Click to choose which
        /// feed's symbols are requested.
        /// </summary>
        private string _selectedFeedKey;

        /// <summary>
        /// Root of the custom branch. Index paths sent to and received from frmMain are resolved
        /// from this node through Childs.
        /// </summary>
        private ExxNode _customPortfoliosNode = null;

        /// <summary>
        /// feedKey is kept for btnOpenDialog_Click. The tree gets a fresh 32-bit image list whose
        /// first image is the folder icon, so it sits at index 0, the value directory nodes use for
        /// ImageIndex.
        /// </summary>
        public ctlRICSymbols(string feedKey)
        {
            InitializeComponent();
            _selectedFeedKey = feedKey;
            if (DirectoryFont == null)
            {
                DirectoryFont = new Font(trvStructure.Font, FontStyle.Bold);
            }
            trvStructure.ImageList = new ImageList()
            {
                ColorDepth = ColorDepth.Depth32Bit
            };
            trvStructure.ImageList.Images.Add(IconHelper.GetFolderIcon(IconHelper.IconSize.Small,
                IconHelper.FolderType.Closed, @"C:\Windows"));

            // The combo lists the SearchMode names and starts on the first. btnSearch_Click casts
            // the selected index straight back to SearchMode, so the item order must match the
            // enum's declared order.
            List<string> sources = EnumHelper.GetEnumSources(typeof(SearchMode));
            cmbSearchMode.Items.Clear();
            cmbSearchMode.Items.AddRange(sources);
            cmbSearchMode.SelectedIndex = 0;

            // Custom-branch edits come back to this control through this subscription; see
            // OnCustomPortfoliosChanged.
            frmMain.GInstance.CustomSymbolPortfoliosChanged += OnCustomPortfoliosChanged;
        }


        /// <summary>
        /// For custodianal files and pdf data
        /// </summary>
        public string NewsLetterStoreTempPath
        {
            get
            {
                // The folder is created when missing, and this check runs on every read of the
                // property.
                string path = System.IO.Path.Combine(PathConstants.MyDocuments, TEMP_DIRECTORY);
                Utils.CreateDirectoryIfNotExist(path);
                return path;
            }
        }

 
        /// <summary>
        /// Bookkeeping lists, all cleared when LoadStructure rebuilds the tree. The first holds
        /// expanded nodes, kept without duplicates by the expand handler. The second holds checked
        /// nodes, kept by the check handler. The third holds directory nodes whose font follows the
        /// size spinner.
        /// </summary>
        private readonly List<Telerik.WinControls.UI.RadTreeNode> _expandedNodes = new List<Telerik.WinControls.UI.RadTreeNode>();
        private readonly List<Telerik.WinControls.UI.RadTreeNode> _checkedNodes = new List<Telerik.WinControls.UI.RadTreeNode>();
        private readonly List<ExxNode> directoryNodes = new List<ExxNode>();

        private List<string> _dateFormats = new List<string>();
        private Dictionary<string, string> _nameOFDirectory = new Dictionary<string, string>();
        private Dictionary<string, string> _nameOFDirectoryReverse = new Dictionary<string, string>();

       
        private List<Telerik.WinControls.UI.RadTreeNode> _loadingNodes = new List<Telerik.WinControls.UI.RadTreeNode>();
        private Regex _regex = new Regex(@"^\d$",RegexOptions.Compiled);
        /// <summary>
        /// Cleared under a lock after checked symbols have been added to a custom category.
        /// </summary>
        private List<PortfolioSymbol> _pendingSymbols = new List<PortfolioSymbol>();

        /// <summary>
        /// Max checked nodes count
        /// </summary>
        public int? MaxCheckedFileNodes = 1;

        public string CustomPortfoliosDirectoryPath
        {
            get
            {
                // Creates the folder under the user's documents if it is missing, on each read.
                return PathCombineWithDocumetsPath(SYMBOLS_DIRECTORY);
            }
        }

        public string CustomPortfoliosDirectoryPath1
        {
            get
            {
                return PathCombineWithDocumetsPath(SYMBOLS_DIRECTORY) + @"\Test.xml";
            }
        }
    
        /// <summary>
        /// Returns the folder below PathConstants.MyDocuments and creates it first when absent, so
        /// callers can write into it at once.
        /// </summary>
        private string PathCombineWithDocumetsPath(string folderToAttach)
        {
            var portfoliosPath = System.IO.Path.Combine(PathConstants.MyDocuments,
                folderToAttach);
            Utils.CreateDirectoryIfNotExist(portfoliosPath);
            return portfoliosPath;
        }


        /// <summary>
        /// Null until LoadStructure has either deserialized a reply or built an empty set.
        /// </summary>
        public RICSymbolsAndAssets SymbolsData
        {
            get { return _symbolsData; }
        }
        /// <summary>
        /// Must run on the UI thread: a call from another thread re-enters through Invoke and then
        /// returns. The tree is built only while _symbolsData is null, so after a successful load
        /// later calls do nothing. If the download or XML parse throws, the error is logged,
        /// _symbolsData stays null, and a later call tries again.
        /// </summary>
        public void LoadStructure()
        {
            if (this.InvokeRequired)
            {

                try
                {
                    this.Invoke(new Action(LoadStructure));

                }
                catch (Exception ex)
                {

                }

                return;
            }

            if (_symbolsData != null)
            {
                return;
            }
            // BeginUpdate stops repainting while the nodes are rebuilt. The matching EndUpdate
            // sits after the main try block, so it also runs when building fails.
            trvStructure.BeginUpdate();
            trvStructure.Nodes.Clear();
            trvStructure.ShowNodeToolTips = true;
            directoryNodes.Clear();
            _expandedNodes.Clear();
            _checkedNodes.Clear();

            try
            {
                try
                {
                    byte[] rics;
                    using (Service client = new Service())
                    {
                        // The service returns the library as XML bytes. A null reply means there
                        // is no library and becomes an empty object rather than an error.
                        rics = client.GetRICSymbolsAndAsset(frmMain.GInstance.UserDataBaseName);
                    }
                    if (rics != null)
                    {

                        using (MemoryStream ms = new MemoryStream(rics))
                        {
                            ms.Position = 0;
                            XmlSerializer xml = new XmlSerializer(typeof(RICSymbolsAndAssets));
                            _symbolsData = (RICSymbolsAndAssets)xml.Deserialize(ms);

                        }
                    }
                    else
                    {
                        _symbolsData = new RICSymbolsAndAssets();
                    }
                  

                }
                catch (Exception ex)
                {

                    frmMain.GInstance.WriteOutput(ex);

                }


                // Root of the read-only branch. It always becomes trvStructure.Nodes[0], which the
                // search, the checked-path helpers and the symbol-add check read by index.
                var symbolLibraryNode = new ExxNode("Symbol Library", InstrumentPanelEntityType.Custom)
                {
                    Font = DirectoryFont,
                    CheckType = CheckType.None,
                    Image = Resources.LiveData_DefaultLists,
                    Tag = "custom"
                };
                // Row height follows the icon plus 6 pixels of padding; for example, a 16-pixel
                // image gives a 22-pixel row.
                symbolLibraryNode.ItemHeight = symbolLibraryNode.Image.Height + 6;

                // Builds four levels. Assets with ParentId 0 become asset classes, their direct
                // child assets sit below them, then one node per distinct Instrument value, then
                // one checkable node per symbol. Assets nested deeper than the second level are
                // not read.
                if (_symbolsData != null && _symbolsData.Assets.Count > 0 && _symbolsData.Symbols.Count > 0)
                {
                    RICSymbolsAndAssets symbolsAndAssets = _symbolsData;
                    var zerosAssets = symbolsAndAssets.Assets.Where(x => x.ParentId == 0);
                    foreach (Asset zeroAsset in zerosAssets)
                    {
                        ExxNode assetClassNode = new ExxNode(zeroAsset.Name, InstrumentPanelEntityType.Directory)
                        {
                            Font = DirectoryFont,
                            ImageIndex = 0,
                            Tag = "d",
                            CheckType = CheckType.None
                        };
                        symbolLibraryNode.Childs.Add(assetClassNode);
                        var assets = symbolsAndAssets.Assets.Where(x => x.ParentId == zeroAsset.Id);
                        foreach (Asset asset in assets)
                        {
                            ExxNode assetNode = new ExxNode(asset.Name, InstrumentPanelEntityType.ConstNode)
                            {
                                CheckType = CheckType.None,
                                Tag = "asset"
                            };
                            var symbols = symbolsAndAssets.Symbols.Where(x => x.AssetId == asset.Id);
                            // Distinct instrument names form the third level; each symbol lands
                            // under the node whose name equals its Instrument.
                            var types = symbols.Select(x => x.Instrument).Distinct();
                            foreach (var type in types)
                            {
                                ExxNode instrumentType = new ExxNode(type, InstrumentPanelEntityType.ConstNode)
                                {
                                    CheckType = CheckType.None,
                                    Tag = "type"
                                };
                                assetNode.Childs.Add(instrumentType);
                                foreach (var symbol in symbols.Where(x => x.Instrument == type))
                                {
                                    // The text is "RIC - Name". Other handlers recover the RIC as
                                    // the part before the first '-', and Value keeps the RIC id
                                    // used by the delete and peg actions.
                                    ExxNode symbolNode = new ExxNode(symbol.RIC + " - " + symbol.Name, InstrumentPanelEntityType.ConstNode)
                                    {
                                        CheckType = CheckType.CheckBox,
                                        Tag = "symbol",
                                        Value = symbol.RICId

                                    };
                                    instrumentType.Childs.Add(symbolNode);
                                }


                            }
                            // An asset gets a node only if at least one symbol refers to it,
                            // because its type nodes come only from its symbols.
                            if (assetNode.Childs.Count > 0)
                            {
                                assetClassNode.Childs.Add(assetNode);
                            }
                        }
                    }
                }
                else
                {
                    // With no assets or no symbols, the library branch stays empty and the host is
                    // told through DeletePage; the custom branch below is still built.
                    if (DeletePage != null)
                    {
                        DeletePage();
                    }
                }

                _customPortfoliosNode = new ExxNode("Custom Symbols         ", InstrumentPanelEntityType.Directory)
                {
                    Font = DirectoryFont,
                    CheckType = CheckType.None
                };
                _customPortfoliosNode.Image = Resources.LiveData_CustomLists;
                _customPortfoliosNode.ItemHeight = _customPortfoliosNode.Image.Height + 6;

                try
                {
                    // refresh is true, so the custom lists are fetched from the service again
                    // instead of reusing frmMain's cached copy.
                    PortfoliosDirectory customPortfoliosContainer = LoadCustomPortfolios(true);
                    DirectoryToNodes(customPortfoliosContainer, _customPortfoliosNode.Childs,
                        InstrumentPanelEntityType.Custom);
                }
                catch (Exception ex)
                {
                    frmMain.GInstance.WriteOutput(ex);
                }

                trvStructure.Nodes.Add(symbolLibraryNode);
                trvStructure.Nodes.Add(_customPortfoliosNode);


            }


            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);


            }


            // EndUpdate runs outside the build try; if it throws here, it is retried through the
            // tree's Invoke.
            try
            {
                trvStructure.EndUpdate();
            }
            catch (Exception ex)
            {
                trvStructure.Invoke(new Action(delegate { trvStructure.EndUpdate(); }));
               
            }

            }


        /// <summary>
        /// Loads custom portfolios directory data
        /// </summary>
        public PortfoliosDirectory LoadCustomPortfolios(bool refresh)
        {
            string path = CustomPortfoliosDirectoryPath;

            // With refresh false, a cached copy held by frmMain is returned as is. Otherwise the
            // lists are fetched from the service and the result replaces that cache. On any
            // exception the error is logged, the cache is left alone, and null is returned.
            if (!refresh && frmMain.GInstance.CustomSymbolPortfolios != null) return frmMain.GInstance.CustomSymbolPortfolios;

            PortfoliosDirectory portfoliosDirectory = null;

            try
            {
                string xmlCategories = "";
                using (Service client = new Service())
                {
                    xmlCategories = client.GetXmlFileCustomList(frmMain.GInstance.UserDataBaseName, frmMain.GInstance.UserId);
                    // A reply containing "error" is shown to the user. The reply is not cleared,
                    // so it still goes to the XML parser below.
                    if (xmlCategories.Contains("error"))
                    {
                        RadMessageBox.Show(xmlCategories, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }

                // An empty reply means the user has no saved lists yet, so a default tree is made:
                // a container named "Custom Lists" with a single child folder named "Root folder".
                if (!string.IsNullOrEmpty(xmlCategories))
                {
                    portfoliosDirectory = PortfoliosDirectory.LoadFromXMLString(xmlCategories);
                }
                else
                {
                    portfoliosDirectory = new PortfoliosDirectory();
                    portfoliosDirectory.Name = "Custom Lists";
                    portfoliosDirectory.ChildDirectories.Add(new PortfoliosDirectory());
                    portfoliosDirectory.ChildDirectories[0].Name = "Root folder";
                }
                frmMain.GInstance.CustomSymbolPortfolios = portfoliosDirectory;

            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
          
            return portfoliosDirectory;

        }

        /// <summary>
        /// Mirrors a folder on disk recursively. A folder with subfolders records only those
        /// subfolders; only a folder without subfolders has its XML portfolios read. Any exception
        /// is swallowed and the partly filled directory is returned.
        /// </summary>
        private PortfoliosDirectory GetPortfoliosDirectory(string path)
        {
            PortfoliosDirectory directory = new PortfoliosDirectory();
            try
            {
                DirectoryInfo info = new DirectoryInfo(path);
                directory.Name = info.Name;
                var childDirectories = Directory.GetDirectories(path);
                if (childDirectories.Length > 0)
                {
                    directory.ChildDirectories = new List<PortfoliosDirectory>();
                    foreach (var childDirectory in childDirectories)
                    {
                        directory.ChildDirectories.Add(GetPortfoliosDirectory(childDirectory));
                    }
                }
                else
                {
                    directory.Portfolios = GetPortfoliosFromDirectory(path);

                }

            }
            catch
            {

            }
            return directory;

        }

        /// <summary>
        /// Deserializes each *.xml file of the folder as a Portfolio. The catch sits outside the
        /// loop, so the first file that fails ends the scan and the portfolios read before it are
        /// returned. A missing folder gives an empty list.
        /// </summary>
        private List<Portfolio> GetPortfoliosFromDirectory(string path)
        {
            List<Portfolio> Portfolios = new List<Portfolio>();
            TextReader reader = null;
            XmlSerializer serializer = new XmlSerializer(typeof(Portfolio));
            try
            {
                string directoryPath = path;
                if (Directory.Exists(directoryPath))
                {
                    string[] filePaths = Directory.GetFiles(directoryPath, "*.xml");
                    if (filePaths.Length > 0)
                    {
                        foreach (var filePath in filePaths)
                        {
                            reader = new StreamReader(filePath);
                            Portfolios.Add((Portfolio)serializer.Deserialize(reader));
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }


            }
            return Portfolios;
        }

        /// <summary>
        /// Turns a portfolio tree into nodes, depth first. Each subfolder becomes a Directory node
        /// with tagAddition added to its type and is filled before being attached; when nodes is
        /// null, the folders go to the top of the tree. A folder with subfolders shows only those,
        /// and a leaf folder's portfolios are added only when a target list exists.
        /// </summary>
        private void DirectoryToNodes(PortfoliosDirectory directory, ExxNodeList nodes, InstrumentPanelEntityType tagAddition)
        {
            if (directory == null)
                return;

            if (directory.ChildDirectories != null && directory.ChildDirectories.Count > 0)
            {
                foreach (PortfoliosDirectory cdirectory in directory.ChildDirectories)
                {
                    var node = new ExxNode(
                        cdirectory.Name,
                        InstrumentPanelEntityType.Directory | tagAddition)
                    {
                        CheckType = CheckType.None,
                        ImageIndex = 0
                    };
    
                    DirectoryToNodes(cdirectory, node.Childs, tagAddition);
                    if (nodes != null)
                    {
                        nodes.Add(node);
                    }
                    else
                    {
                        trvStructure.Nodes.Add(node);
                    }
                }
            }
            else if (nodes != null && directory.Portfolios != null && directory.Portfolios.Count > 0)
            {
                AddPortfolioNodes(nodes, directory.Portfolios, tagAddition);
            }
        }


        /// <summary>
        /// Adds one node per portfolio, each holding one node per category, each holding one node
        /// per symbol. A symbol node's Tag is a ManagerSymbol, which is how GetFileNodes and the
        /// context menu recognise custom symbols. With the Downloaded flag, the ManagerSymbol also
        /// keeps the source PortfolioSymbol.
        /// </summary>
        private void AddPortfolioNodes(ExxNodeList nodes, List<Portfolio> portfolios, InstrumentPanelEntityType typeAddition)
        {
            foreach (Portfolio portfolio in portfolios)
            {
                List<ExxNode> categories = new List<ExxNode>();

                foreach (PortfolioCategory category in portfolio.Categories)
                {
                    // The category's symbol list is copied, so the nodes are built from a
                    // snapshot, and a null list becomes an empty one.
                    PortfolioCategory categoryBufffer = new PortfolioCategory()
                    {
                        Name = category.Name,
                        Symbols = category.Symbols != null ? new List<PortfolioSymbol>(category.Symbols) : new List<PortfolioSymbol>()
                    };
                
                    List<ExxNode> symbols = new List<ExxNode>();

                    if (categoryBufffer.Symbols != null)
                    {
                        foreach (PortfolioSymbol symbol in categoryBufffer.Symbols)
                        {
                            var managerSymbol = symbol.ToManagerSymbol();
                            if (typeAddition.HasBitFlag(InstrumentPanelEntityType.Downloaded))
                            {
                                managerSymbol.Source = symbol;
                            }
                            symbols.Add(new ExxNode(
                                symbol.Name,
                                InstrumentPanelEntityType.Symbol | typeAddition)
                            {
                                ToolTipText = symbol.Description,
                                Tag = managerSymbol
                            });
                        }
                    }

                    categories.Add(new ExxNode(categoryBufffer.Name, symbols, InstrumentPanelEntityType.Category | typeAddition));
                    // Only symbol nodes keep a check box; portfolio and category nodes get none.
                    categories[categories.Count - 1].CheckType = CheckType.None;
                }

                var node = new ExxNode(portfolio.Name, categories, InstrumentPanelEntityType.Portfolio | typeAddition);
                node.CheckType = CheckType.None;

                nodes.Add(node);
            }
        }

        /// <summary>
        /// Builds nodes for a folder tree of data files. Subfolders become bold directory nodes and
        /// are recorded in directoryNodes so a font change reaches them. In a leaf folder the file
        /// names are sorted. Each file goes under a year node and a month node when a date can be
        /// parsed from its name; otherwise it is added straight to the folder's list.
        /// </summary>
        private void DirectoryToNodes(DirectoryData directory, ExxNodeList nodes)
        {
            if (directory == null || nodes == null)
                return;

            if (directory.ChildDirectories != null && directory.ChildDirectories.Count > 0)
            {
                foreach (DirectoryData cdirectory in directory.ChildDirectories)
                {
                    var node = new ExxNode(
                        cdirectory.Name,
                        InstrumentPanelEntityType.Directory)
                    {
                        Font = DirectoryFont,
                        ImageIndex = 0,
                        Tag = "d",
                        CheckType = CheckType.None
                    };
                    directoryNodes.Add(node);
                    DirectoryToNodes(cdirectory, node.Childs);
                    nodes.Add(node);
                }
            }
            else if (directory.Files != null && directory.Files.Count > 0)
            {
                directory.Files.Sort();
                foreach (string file in directory.Files)
                {
                    // The icon is chosen by a substring test on the whole name: "txt" is checked
                    // first, then "csv", and anything else gets the third icon.
                    var node = new ExxNode(file, InstrumentPanelEntityType.Symbol)
                    {
                        ImageIndex = trvStructure.ImageList.Images.Count + 2,
                        Tag = "file",
                        Image = file.Contains("txt") ? Resources._5_Compliance_Files_TXT : file.Contains("csv") ? Resources._7_Compliance_Files_CSV : Resources._8_Compliance_Files_FLT
                    };

                    var newDate = DateTime.MinValue;
                    var success = false;

                    // A file type matches when the file name starts with its Name. With exactly
                    // one match, the type name is removed and the first run of digits left is the
                    // date candidate; for example, type "Pos" and file "Pos1_77.csv" give "1".
                    // Several matches are handled by the loop below. With no match, the first
                    // digit run of the whole name is used.
                    var currentType = _fileTypes.Where(x => file.StartsWith(x.Name)).ToArray();
                    string dateString = null;
                    if (currentType != null && currentType.Length == 1)
                    {
                        dateString = Regex.Match(file.Replace(currentType[0].Name, ""), @"\d+").Value;
                    }
                    else if (currentType != null && currentType.Length > 1)
                    {
                        // The first date format found inside the type's FileNameStructure sets how
                        // many trailing digits of the first digit run are taken as the date. Those
                        // digits are removed from the name, and the first piece left, split on
                        // '.', '_' or ' ', must equal the type name. The first type that passes
                        // supplies the candidate; if none passes, it stays null.
                        foreach (var fileType in currentType)
                        {
                            var match = _dateFormats.FirstOrDefault(x => fileType.FileNameStructure.Contains(x));
                            var dateFromFile = Regex.Match(file, @"\d+").Value;
                            var index = dateFromFile.Length - match.Length;
                            dateFromFile = dateFromFile.Substring(index);
                            if (file.Replace(dateFromFile, "").Split(new char[] { '.', '_', ' ' })[0] == fileType.Name)
                            {
                                dateString = Regex.Match(file.Replace(fileType.Name, ""), @"\d+").Value;
                                break;
                            }
                        }
                    }
                    else
                    {
                        dateString = Regex.Match(file, @"\d+").Value;
                    }

                    // The candidate is tried against each format in list order with en-US culture;
                    // the first exact parse wins.
                    foreach (var dateFormat in _dateFormats)
                    {
                        if (DateTime.TryParseExact(dateString, dateFormat, new CultureInfo("en-US"), DateTimeStyles.None, out newDate))
                        {
                            success = true;
                            break;
                        }
                    }

                    // Fallback: the name is split on '_' and '.', and every piece is tried against
                    // every format, stopping at the first that parses.
                    if (!success)
                    {
                        var datesOnly = file.Split(new char[] { '_', '.' });
                        foreach (var date in datesOnly)
                        {
                            foreach (var dateFormat in _dateFormats)
                            {
                                if (DateTime.TryParseExact(date, dateFormat, new CultureInfo("en-US"), DateTimeStyles.None, out newDate))
                                {
                                    success = true;
                                    break;
                                }
                            }
                            if (success)
                            {
                                break;
                            }
                        }
                    }


                    // A parsed date files the node under a year node, matched by its unformatted
                    // text, and a month node named from the Month enum. Each is created the first
                    // time it is needed; the month node built here is used only when that month is
                    // not there yet.
                    if (success)
                    {
                        var monthName = ((Month)newDate.Month).ToString();
                        var monthNode = new ExxNode(monthName, InstrumentPanelEntityType.ConstNode)
                        {
                            CheckType = CheckType.None,
                            Tag = "month"
                        };
                        var yearNode = nodes.FirstOrDefault(x => x.NotFormattedText == newDate.Year.ToString());
                        if (yearNode != null)
                        {
                            var currentNode = yearNode.Childs.FirstOrDefault(x => x.NotFormattedText == ((Month)newDate.Month).ToString());
                            if (currentNode != null)
                            {
                                currentNode.Childs.Add(node);
                            }
                            else
                            {
                                yearNode.Childs.Add(monthNode);
                                monthNode.Childs.Add(node);
                            }
                        }
                        else
                        {
                            var yearOne = new ExxNode(newDate.Year.ToString(), InstrumentPanelEntityType.ConstNode)
                            {
                                CheckType = CheckType.None,
                                Tag = "year"
                            };
                            nodes.Add(yearOne);
                            yearOne.Childs.Add(monthNode);
                            monthNode.Childs.Add(node);
                        }
                    }
                    else
                    {
                        // Files with no usable date sit directly beside the year nodes.
                        nodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// Just before a collapsed ExxNode opens, TryShowNodes(true) is called on it, the same call
        /// this class makes after adding to Childs.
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
        /// Keeps check state consistent in both directions. Checking a node expands it, checks all
        /// its children unless it is a file, and checks the parent once every sibling is checked.
        /// Unchecking clears the children and then every checked ancestor. Setting Checked inside
        /// this handler raises it again, so one click can run it many times.
        /// </summary>
        private void trvPortfolios_CheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            ExxNode node = e.Node as ExxNode;

            if (node == null)
                return;

            if (e.Node.Checked)
            {
                // _checkedNodes mirrors the checked state. The ancestor loop below removes entries
                // itself, because it runs with this handler detached.
                _checkedNodes.Add(e.Node);
            }
            else
            {
                _checkedNodes.Remove(e.Node);
            }


            // A file is a leaf tagged "file". Only such nodes raise CheckedFilesUpdated, and the
            // cascade never touches their children.
            bool isFile = node.Childs.Count == 0 && node.Tag != null && node.Tag.ToString() == "file";
            if (isFile)
            {
                if (CheckedFilesUpdated != null)
                {
                    CheckedFilesUpdated();
                }
            }

            // The node that starts a cascade opens one BeginUpdate. Nested calls see
            // _firstCheckedNode already set and skip it, and only that same node's call ends the
            // update at the bottom, so the tree repaints once per click.
            if (_firstCheckedNode == null)
            {
                _firstCheckedNode = node;
                trvStructure.BeginUpdate();
            }
            ExxNode parent = node.Parent as ExxNode;

            if (node.Checked)
            {
                if (node.Childs.Count > 0 && !node.Expanded)
                {
                    node.Expand();
                }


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
                if (parent != null && !parent.Checked)
                {
                    // For example, with three children, checking the third while the other two are
                    // already checked leaves allChecked true. The parent is then checked, and the
                    // re-entered handler repeats the test one level higher.
                    bool allChecked = true;
                    for (int i = 0; i < parent.Childs.Count; i++)
                    {
                        if (!parent.Childs[i].Checked)
                        {
                            allChecked = false;
                        }
                    }
                    if (allChecked)
                    {
                        parent.Checked = true;
                    }
                }
            }
            else
            {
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
                // Ancestors are unchecked with the handler detached. Otherwise unchecking a parent
                // would re-enter here and clear all of its children, including siblings the user
                // left checked.
                trvStructure.NodeCheckedChanged -= trvPortfolios_CheckedChanged;
                for (ExxNode currentNode = node;
                    currentNode != null && currentNode.Parent != null; currentNode = currentNode.Parent as ExxNode)
                {
                    if (currentNode.Parent.Checked)
                    {
                        currentNode.Parent.Checked = false;
                        _checkedNodes.Remove(currentNode.Parent);

                    }
                }
                trvStructure.NodeCheckedChanged += trvPortfolios_CheckedChanged;

            }


            // Once nothing is checked, every library and custom symbol node gets its check box
            // back.
            if (_checkedNodes.Count == 0)
            {
                foreach (var fileNode in GetFileNodes(trvStructure.Nodes))
                {
                    fileNode.CheckType = CheckType.CheckBox;
                }
            }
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
        /// Expanding a node also expands its parent, which raises this handler again, so the whole
        /// chain up to the root opens. _expandedNodes keeps each expanded node once and drops it on
        /// collapse.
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
        /// Returns the full path of the first checked symbol in the library branch (Nodes[0]) in
        /// depth-first order, or null when none is checked. The tree must already hold its root
        /// nodes.
        /// </summary>
        public string GetCheckedFilePath()
        {
            string path = null;

            var portfolios = GetFileNodes(trvStructure.Nodes[0].Nodes, false, true);
            if (portfolios != null && portfolios.Count > 0)
            {
                path = portfolios[0].FullPath;
            }
            return path;
        }

        /// <summary>
        /// Returns the second segment of that path split on '\'; for example, "A\B\C" gives "B".
        /// Returns an empty string when no symbol is checked.
        /// </summary>
        public string getCustodianName()
        {
            var portfolios = GetFileNodes(trvStructure.Nodes[0].Nodes, false, true);
            if (portfolios != null && portfolios.Count > 0)
            {
                return portfolios[0].FullPath.Split('\\')[1];
            }
            return "";
        }

        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes, bool onlyVisble, bool onlyChecked)
        {
            ExxNodeList exxNodes = new ExxNodeList(nodes);
            return GetFileNodes(exxNodes, onlyVisble, onlyChecked);
        }

        /// <summary>
        /// Pre-order walk that collects nodes tagged "symbol" (library symbols) or holding a
        /// ManagerSymbol (custom symbols). The visible and checked filters apply to each node alone
        /// and children are always searched, so a checked symbol under an unchecked category is
        /// still returned.
        /// </summary>
        private List<ExxNode> GetFileNodes(ExxNodeList nodes, bool onlyVisble, bool onlyChecked)
        {
            List<ExxNode> fileNodes = new List<ExxNode>();
            if (nodes != null)
            {
                bool canAdd;
                foreach (ExxNode node in nodes)
                {
                    canAdd = true;
                    if (onlyVisble && !node.Visible)
                    {
                        canAdd = false;
                    }
                    if (onlyChecked && !node.Checked)
                    {
                        canAdd = false;
                    }
                    if (canAdd && node.Tag != null && (node.Tag.ToString() == "symbol" || node.Tag is ManagerSymbol))
                    {
                        fileNodes.Add(node);
                    }
                    fileNodes.AddRange(GetFileNodes(node.Childs, onlyVisble, onlyChecked));
                }
            }
            return fileNodes;
        }

        /// <summary>
        /// Looks first for a cached copy in the temp folder, named from the server path with each
        /// '\' turned into '_'; for example, "a\b.pdf" becomes "a_b.pdf". If there is none, it
        /// downloads the file. A reply of 10000 bytes or less is read as error text, logged as a
        /// warning, and null is returned. A larger reply is decompressed, written to the cache, and
        /// its path returned. A null reply also gives null.
        /// </summary>
        private string GetPdfFile(string filePath)
        {
            string retVal = null;
            string tempPath = this.NewsLetterStoreTempPath;
            string destFile = tempPath + "\\" + filePath.Replace("\\", "_");

            // GetFiles returns full paths, so the comparison with destFile is on the whole path
            // string.
            var pdfFiles = Directory.GetFiles(tempPath, "*.pdf").ToList();
            if (!pdfFiles.Contains(destFile))
            {
                using (M4.FormulasService.Service clientPdf = new M4.FormulasService.Service())
                {

                    var returnData = clientPdf.DownloadHelpContentsFile(filePath);

                    if (returnData != null)
                    {
                        if (returnData.Length <= 10000)
                        {
                            string errorText;
                            using (StreamReader sr = new StreamReader(new MemoryStream(returnData)))
                            {
                                errorText = sr.ReadToEnd();
                            }

                            frmMain.GInstance.WriteWarningOutput(
                                "Filed to load pdf file: " + errorText,
                                OutputIcon.Warning, OutputType.Alerts);
                        }
                        else
                        {
                            returnData = Utils.Decompress(returnData);
                            System.IO.File.WriteAllBytes(destFile, returnData);

                            retVal = destFile;
                        }
                    }

                }
            }
            else
            {
                retVal = destFile;
            }

            return retVal;
        }

        /// <summary>
        /// Returns every symbol node, whatever its visibility or check state.
        /// </summary>
        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes)
        {
            return GetFileNodes(nodes, false, false);
        }

        /// <summary>
        /// Pre-order list of every node not tagged "file", each followed by its descendants; the
        /// subtree of a file node is skipped.
        /// </summary>
        private List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
        {
            List<ExxNode> exxNodes = new List<ExxNode>();
            if (nodes != null)
            {
                foreach (ExxNode node in nodes)
                {
                    if (node != null && node.Tag.ToString() != "file")
                    {
                        exxNodes.Add(node);
                        exxNodes.AddRange(GetAllNonFileNodes(node.Childs));
                    }
                }
            }
            return exxNodes;
        }




        /// <summary>
        /// Runs on a worker through AsyncHelper. The checked path loses its "My Custodial Feeds\"
        /// prefix and is fetched only when it differs from the path handled last. Any exception,
        /// including the null path when nothing is checked, is logged.
        /// </summary>
        private void btnShowPdf_Click(object sender, EventArgs e)
        {
            AsyncHelper.RunAsync(delegate(AsyncOperation asyncOp)
           {
               try
               {

                   var currentDocument = GetCheckedFilePath();

                   currentDocument = currentDocument.Replace("My Custodial Feeds\\", "");


                   if (currentDocument != null && _currentDocument != currentDocument)
                   {
                       var filepath = GetPdfFile(currentDocument);

                       _currentDocument = currentDocument;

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

        }


        /// <summary>
        /// Filters the tree by the search text. With text, all non-file nodes of the library branch
        /// are hidden, and each symbol node in both branches is shown only if it matches. Every
        /// ancestor of a match is then shown and expanded, outermost first. Blank text shows
        /// everything again.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            trvStructure.BeginUpdate();
            // Relies on the combo holding the enum names in declared order.
            SearchMode search = (SearchMode)cmbSearchMode.SelectedIndex;
            if (!string.IsNullOrWhiteSpace(txtSearch.Text))
            {
                foreach (ExxNode node in GetAllNonFileNodes(new ExxNodeList(trvStructure.Nodes[0].Nodes)))
                {
                    node.Visible = false;
                }

                var fileNodes = GetFileNodes(trvStructure.Nodes);
                // Contains mode compares lower-cased text, so "abc" matches a node "XABC.N -
                // Name". Library node text is "RIC - Name", so the term may hit either part.
                if (search == SearchMode.Contains)
                {
                    foreach (ExxNode node in fileNodes)
                    {
                        if (!node.Text.ToLower().Contains(txtSearch.Text.ToLower()))
                        {
                            node.Visible = false;
                        }
                        else
                        {
                            node.Visible = true;
                            List<ExxNode> parents = new List<ExxNode>();

                            for (ExxNode parent = node.ExtendedParent; parent != null; parent = parent.ExtendedParent)
                            {
                                parents.Add(parent);
                            }

                            if (parents.Count > 0)
                            {
                                // Parents are collected innermost first and processed from the
                                // end, so each ancestor is visible and expanded before the nodes
                                // below it.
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
                    // Exact mode must equal the whole node text: "abc.n - name" matches "ABC.N -
                    // Name", but "ABC.N" alone does not.
                    foreach (ExxNode node in fileNodes)
                    {
                        if (node.Text.ToLower() != txtSearch.Text.ToLower())
                        {
                            node.Visible = false;
                        }
                        else
                        {
                            node.Visible = true;
                            List<ExxNode> parents = new List<ExxNode>();

                            for (ExxNode parent = node.ExtendedParent; parent != null; parent = parent.ExtendedParent)
                            {
                                parents.Add(parent);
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
                // Reset path: non-file library nodes and all symbol nodes become visible again;
                // expansion state is left as it is.
                foreach (ExxNode node in GetAllNonFileNodes(new ExxNodeList(trvStructure.Nodes[0].Nodes)))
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
        /// Family and style are kept, and only the size is taken from the spinner, whose minimum is
        /// 4. Only nodes recorded in directoryNodes are updated; nodes that were given
        /// DirectoryFont elsewhere keep the old font object.
        /// </summary>
        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            trvStructure.Font = new Font(trvStructure.Font.FontFamily, (float)numFontSize.Value, trvStructure.Font.Style);
            DirectoryFont = new Font(DirectoryFont.FontFamily, (float)numFontSize.Value, DirectoryFont.Style);
            foreach (var directoryNode in directoryNodes)
            {
                directoryNode.Font = DirectoryFont;
            }
        }

        /// <summary>
        /// With nothing checked, it opens RICInstrumentDialog to create a new symbol. Otherwise it
        /// asks the service for the selected feed's symbols matching the checked RICs and puts
        /// those found into the chart control's selection list.
        /// </summary>
        private void btnOpenDialog_Click(object sender, EventArgs e)
        {
            var checkedNodes = GetFileNodes(trvStructure.Nodes, false, true);
            if (checkedNodes.Count == 0)
            {
                RICInstrumentDialog dialog = new RICInstrumentDialog();
                dialog.InitialStructure(_symbolsData, true, trvStructure);
                dialog.Show();
                return;
            }
            var allNodesText = checkedNodes.Select(x => x.Text);
            string ricString = "";

            foreach (string nodeText in allNodesText)
            {
                // Each RIC is the node text before the first '-', trimmed, with tabs and line
                // breaks removed and single quotes doubled. For "A1 - x" and "B'2 - y" the loop
                // builds " , 'A1' , 'B''2'"; Trim and Substring(1) then drop the leading comma,
                // leaving " 'A1' , 'B''2'".
                ricString += " , '" + System.Text.RegularExpressions.Regex.Replace(nodeText.Split('-')[0].Trim(), @"\t|\n|\r", "").Replace("'", "''") + "'";
            }
            ricString = ricString.Trim().Substring(1);

            // Three known feed classes map to fixed display names sent to the service; any other
            // feed sends its own FeedKey.
            IDataFeed dataFeed = frmMain.GInstance.DataManager.GetFeeds().FirstOrDefault(x => x.FeedKey == _selectedFeedKey);
            string dataFeedName = null;
            if (dataFeed is InteractiveBrokerDataFeed)
            {
                dataFeedName = "Interactive Brokers";
            }
            else if (dataFeed is IQDataFeed)
            {
                dataFeedName = "IQ Feed";
            }
            else if (dataFeed is FriedbergDirect)
            {
                dataFeedName = "Freedberg Direct";
            }
            else
            {
                dataFeedName = dataFeed.FeedKey;
            }
            byte[] aResult;
            using (Service client = new Service())
            {
                // A synchronous call; the reply is XML for a List<IdWithName>.
                aResult = client.GetDataFeedSymbolsByDataFeedAndRIC(frmMain.GInstance.UserDataBaseName, dataFeedName, ricString);
            }
            if (aResult != null)
            {

                using (MemoryStream ms = new MemoryStream(aResult))
                {
                    ms.Position = 0;
                    XmlSerializer xml = new XmlSerializer(typeof(List<IdWithName>));
                    var symbolsWithNames = (List<IdWithName>)xml.Deserialize(ms);
                    // Entries with a Name are the feed symbols found and become list items.
                    // Entries with a null Name are RICs that have no feed symbol and are listed by
                    // Id in the message.
                    var toAdd = symbolsWithNames.Where(x => x.Name != null).ToList().ConvertAll(new Converter<IdWithName, Telerik.WinControls.UI.RadListDataItem>(stringToRadCheckedListDataItem));
                    ctlLightningChartSingleSymbol1.SymbolsSelect = toAdd;
                    string notFoundInstruments = "";
                    if (symbolsWithNames.Count > toAdd.Count)
                    {
                        notFoundInstruments = "\nThese RIC's don't have Datafeed symbol\n";
                        foreach (var nullSymbol in symbolsWithNames.Where(x => x.Name == null))
                        {
                            notFoundInstruments += nullSymbol.Id + " ";
                        }
                    }
                    // The info message appears whenever a reply arrived, even if no symbol was
                    // found.
                    RadMessageBox.Show("Added symbol to sync list" + notFoundInstruments, "Info dialog", MessageBoxButtons.OK, RadMessageIcon.Info);

                }
            }


        }

        /// <summary>
        /// Converter for ConvertAll: the item text is the feed symbol name, and the Id is not
        /// carried over.
        /// </summary>
        private RadListDataItem stringToRadCheckedListDataItem(IdWithName item)
        {
            return new RadListDataItem(item.Name);
        }



        /// <summary>
        /// Copies name, custodian and data field by field into a new FileData.
        /// </summary>
        private FileData FileInformationToFileData(FileInformation info)
        {
            return new FileData()
            {
                Name = info.Name,
                Custodian = info.Custodian,
                Data = info.Data
            };
        }



        #region Treeview Custom Folders
        private const string SYMBOLS_DIRECTORY = "SymbolsCustom";

        /// <summary>
        /// Type tags that combine the Custom flag with a role. They pick the branch in
        /// OnCustomPortfoliosChanged and are passed to frmMain with each custom edit.
        /// </summary>
        public const InstrumentPanelEntityType CustomDirectoryTag = InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory;
        public const InstrumentPanelEntityType CustomPortfolioTag = InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Portfolio;
        public const InstrumentPanelEntityType CustomCategoryTag = InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category;
        public const InstrumentPanelEntityType CustomSymbolTag = InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Symbol;

        public static readonly List<string> LiveProviders = new List<string>();
        #region Treeview Menu Opening
        /// <summary>
        /// Node whose check change started the current cascade; see trvPortfolios_CheckedChanged.
        /// </summary>
        private ExxNode _firstCheckedNode = null;
        /// <summary>
        /// Responds to the right button only. Library symbols (Tag "symbol") get the fixed menu
        /// from the designer. Other nodes get a menu built on the spot from their type flags, and
        /// an item is added only if a branch below gave it text, so nodes that match none get no
        /// menu. Every item carries the clicked node in its Tag for the handlers.
        /// </summary>
        private void trvStructure_NodeMouseDown_1(object sender, RadTreeViewMouseEventArgs e)
        {
            if (e.OriginalEventArgs.Button != MouseButtons.Right)
            {
                return;
            }
            e.Node.Selected = true;
            // Cursor.Position is in screen coordinates, and the control's Left and Top are added
            // to it before the menu is shown.
            Point point = Cursor.Position;
            point.X += this.Left;
            point.Y += this.Top;

            var parentNode = e.Node as ExxNode;
            if (e.Node.Tag != null && e.Node.Tag.ToString() == "symbol")
            {
                ctxChartFile.Show(point);
                return;
            }


            // A new menu and new items are built on every right-click, so handlers from earlier
            // clicks are not carried over.
            RadContextMenu menu = new RadContextMenu();

            RadMenuItem clearPictureItem = new RadMenuItem();

            RadMenuItem addDirectoryItem = new RadMenuItem() { Image = Resources.Add_Folder};
            RadMenuItem addItem = new RadMenuItem();
            RadMenuItem deleteItem = new RadMenuItem();
            RadMenuItem renameItem = new RadMenuItem();


            addDirectoryItem.Tag = e.Node;

            addItem.Tag = e.Node;

            deleteItem.Tag = e.Node;

            renameItem.Tag = e.Node;

            if (parentNode.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory))
            {
                var firstChild = parentNode.Childs.FirstOrDefault();
                // The first child decides what a folder may hold. An empty folder, or one whose
                // first child is not a custom folder, may get a list. An empty folder, or one
                // whose first child is a folder, may get a subfolder.
                bool isNotCustomOrDirectory =firstChild == null || !firstChild.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory);
                bool isNotDirectory = firstChild == null || firstChild.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Directory);

                if (isNotCustomOrDirectory)
                {
                    addItem.Image = Resources.Add_List;
                    addItem.Text = "Add List";
                    addItem.Click += delegate (object o, EventArgs args) { AddCustomPortfolio(o); };
                }
                if (isNotDirectory)
                {
                    addDirectoryItem.Text = "Add Folder";
                    addDirectoryItem.Click += delegate (object o, EventArgs args) { AddDeleteEditCustomFolder(o, Operations.Add); };
                }


                // Nodes whose text contains "Root Folder" (a case-sensitive match) get no delete
                // or rename entries.
                if (!parentNode.Text.Contains("Root Folder") && parentNode.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory))
                {
                    deleteItem.Image = Resources.Delete_Folder;
                    deleteItem.Text = "Delete Folder";
                    deleteItem.Click += delegate (object o, EventArgs args) { AddDeleteEditCustomFolder(o, Operations.Delete); };

                    renameItem.Image = Resources.Edit_List;
                    renameItem.Text = "Edit Folder Name";
                    renameItem.Click += delegate (object o, EventArgs args) { AddDeleteEditCustomFolder(o, Operations.Edit); };
                }
            }
            if (parentNode.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Portfolio))
            {
                addItem.Image = Resources.Add_Category;
                addItem.Text = "Add Category";
                addItem.Click += delegate (object o, EventArgs args) { AddCustomCategoryDeleteEditPortfolio(o, Operations.Add); };

                deleteItem.Image = Resources.Delete_List;
                deleteItem.Text = "Delete List";
                deleteItem.Click += delegate (object o, EventArgs args) { AddCustomCategoryDeleteEditPortfolio(o, Operations.Delete); };

                renameItem.Image = Resources.Edit_List;
                renameItem.Text = "Edit List";
                renameItem.Click += delegate (object o, EventArgs args) { AddCustomCategoryDeleteEditPortfolio(o, Operations.Edit); };
            }

            if (parentNode.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category))
            {
                addItem.Image = Resources._7_Add_Symbol;
                addItem.Text = "Add  Checked Symbol";
                addItem.Click += delegate (object o, EventArgs args) { AddCustomSymbolDeleteEditCategory(o, Operations.Add); };

                deleteItem.Image = Resources.Delete_Category;
                deleteItem.Text = "Delete Category";
                deleteItem.Click += delegate (object o, EventArgs args) { AddCustomSymbolDeleteEditCategory(o, Operations.Delete); };

                renameItem.Image = Resources.Edit_Folder_Name;
                renameItem.Text = "Edit Category";
                renameItem.Click += delegate (object o, EventArgs args) { AddCustomSymbolDeleteEditCategory(o, Operations.Edit); };
            }
            // A custom symbol is recognised by its ManagerSymbol Tag and a custom category parent,
            // and it gets only a delete entry.
            if (parentNode.Tag is ManagerSymbol && parentNode.Parent != null && (parentNode.Parent as ExxNode).InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category))
            {
                deleteItem.Image = Resources.DeleteSymbol;
                deleteItem.Text = "Delete Symbol";
                deleteItem.Click += delegate (object o, EventArgs args) { DeleteEditCustomSymbol(o, Operations.Delete); };
            }

            if (!string.IsNullOrWhiteSpace(addDirectoryItem.Text))
            {
                menu.Items.Add(addDirectoryItem);
            }
            if (!string.IsNullOrWhiteSpace(addItem.Text))
            {
                menu.Items.Add(addItem);
            }
            if (!string.IsNullOrWhiteSpace(renameItem.Text))
            {
                menu.Items.Add(renameItem);
            }
            if (!string.IsNullOrWhiteSpace(deleteItem.Text))
            {
                menu.Items.Add(deleteItem);
            }
            if (!string.IsNullOrWhiteSpace(clearPictureItem.Text))
            {
                menu.Items.Add(clearPictureItem);
            }

            if (menu.Items.Count > 0)
            {
                point = new Point();
                point.X = Cursor.Position.X + this.Left;
                point.Y = Cursor.Position.Y + this.Top;
                menu.Show(point);
            }
        }
        #region Treeview Custom Folders
        #region Trivews Menu Opening
        /// <summary>
        /// Handles add, rename and delete for a custom folder. It walks up from the clicked node
        /// through its custom-folder ancestors, recording each node's index in its parent, then
        /// reverses the list so it runs from the outermost folder down. For Add the path names the
        /// parent that gets the new folder; for Edit and Delete it names the folder itself.
        /// </summary>
        private void AddDeleteEditCustomFolder(object sender, Operations operation)
        {
            RadMenuItem item = sender as RadMenuItem;
            if (item != null)
            {
                ExxNode node = item.Tag as ExxNode;
                if (node != null)
                {
                    string fileName = node.Text;
                    var portfoliosContainerPath = CustomPortfoliosDirectoryPath;

                    List<string> paths = new List<string>();
                    List<Tuple<int, InstrumentPanelEntityType>> indexes = new List<Tuple<int, InstrumentPanelEntityType>>();
                    for (ExxNode exxNode = node; exxNode != null && exxNode
                        .InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory); exxNode = exxNode.ExtendedParent)
                    {
                        paths.Add(exxNode.NotFormattedText);
                        // For example, a folder at _customPortfoliosNode.Childs[0].Childs[2]
                        // yields index 0 then index 2 after the reverse, which
                        // OnCustomPortfoliosChanged follows through Childs.
                        indexes.Add(new Tuple<int, InstrumentPanelEntityType>(exxNode.Index, exxNode.InstrumentPanelNodeType));
                    }
                    paths.Reverse();
                    indexes.Reverse();

                    if (operation == Operations.Add || operation == Operations.Edit)
                    {
                        string previousName = "";
                        if (operation == Operations.Edit)
                        {
                            previousName = fileName;
                        }

                        frmInputText frm = new frmInputText();
                        // A blank result aborts with no report. Edit prefills the current name;
                        // Add starts empty.
                        var newName = frm.GetText(previousName, "Folder", "Name:");
                        if (!string.IsNullOrWhiteSpace(newName))
                        {
                            fileName = newName;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (RadMessageBox.Show("Delete this folder?", "", MessageBoxButtons.OKCancel).IsOk())
                    {
                    }
                    else
                    {
                        return;
                    }

                    // Reports the new or old name with CustomDirectoryTag; the tree changes only
                    // when the handler receives it.
                    frmMain.GInstance.OnCustomSymbolPortfoliosChanged(fileName, operation, indexes, CustomDirectoryTag);
                }
            }
        }
        /// <summary>
        /// Prompts for a list name and builds the folder index path as in the folder handler, plus
        /// a disk path of folder names. It reports a new Portfolio with no categories under
        /// CustomPortfolioTag, then awaits SaveCustomPortfolio with that path.
        /// </summary>
        private async void AddCustomPortfolio(object sender)
        {
            RadMenuItem item = sender as RadMenuItem;
            if (item != null)
            {
                ExxNode node = item.Tag as ExxNode;
                if (node != null)
                {
                    frmInputText frm = new frmInputText();
                    var fileName = frm.GetText("", "List", "List");
                    if (!string.IsNullOrWhiteSpace(fileName))
                    {
                        var path = CustomPortfoliosDirectoryPath;

                        List<string> paths = new List<string>();
                        List<Tuple<int, InstrumentPanelEntityType>> indexes = new List<Tuple<int, InstrumentPanelEntityType>>();
                        for (ExxNode exxNode = node; exxNode != null && exxNode
                            .InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory); exxNode = exxNode.ExtendedParent)
                        {
                            paths.Add(exxNode.NotFormattedText);
                            indexes.Add(new Tuple<int, InstrumentPanelEntityType>(exxNode.Index, exxNode.InstrumentPanelNodeType));
                        }
                        paths.Reverse();
                        indexes.Reverse();
                        // Folds the folder names onto the base path; for example, base "X" with
                        // names "Root folder" and "A" gives "X\Root folder\A".
                        path = paths.Aggregate(path, System.IO.Path.Combine);

                        Portfolio portfolio = new Portfolio { Name = fileName, Categories = new List<PortfolioCategory>() };
                        frmMain.GInstance.OnCustomSymbolPortfoliosChanged(portfolio, Operations.Add, indexes,
                            CustomPortfolioTag);

                        await SaveCustomPortfolio(path, portfolio);
                    }
                }
            }
        }


        private async Task SaveCustomPortfolio(string path, Portfolio portfolio)
        {
        }

        /// <summary>
        /// Handles a click on a custom list: Add creates a category in it, Edit renames it, and
        /// Delete removes it. The upward walk keeps every Custom-flagged node, so the index path
        /// includes the list's own step, while the disk path gets only folder names.
        /// </summary>
        private async void AddCustomCategoryDeleteEditPortfolio(object sender, Operations operation)
        {
            RadMenuItem item = sender as RadMenuItem;
            if (item != null)
            {
                ExxNode node = item.Tag as ExxNode;
                if (node != null)
                {
                    var portfoliosPath = CustomPortfoliosDirectoryPath;

                    List<string> paths = new List<string>();
                    List<Tuple<int, InstrumentPanelEntityType>> indexes = new List<Tuple<int, InstrumentPanelEntityType>>();
                    for (ExxNode exxNode = node; exxNode != null && exxNode
                        .InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom); exxNode = exxNode.ExtendedParent)
                    {
                        if (exxNode.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Directory))
                        {
                            paths.Add(exxNode.NotFormattedText);
                        }
                        indexes.Add(new Tuple<int, InstrumentPanelEntityType>(exxNode.Index, exxNode.InstrumentPanelNodeType));
                    }
                    paths.Reverse();
                    indexes.Reverse();
                    portfoliosPath = paths.Aggregate(portfoliosPath, Path.Combine);

                    // Resolved from frmMain's cached container before anything is reported, so it
                    // reflects the state before this edit.
                    Portfolio portfolio = GetPortfolioByPath(indexes, InstrumentPanelEntityType.Custom);
                    if (operation == Operations.Add || operation == Operations.Edit)
                    {
                        string type = "Category";
                        // The prompt is prefilled with the list's own text for both Add and Edit;
                        // only the title word changes to "List" when renaming.
                        string oldName = node.Text;

                        if (operation == Operations.Edit)
                        {
                            type = "List";
                        }

                        frmInputText frm = new frmInputText();
                        var name = frm.GetText(oldName, type, "Name:");

                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            if (operation == Operations.Add)
                            {
                                PortfolioCategory category = new PortfolioCategory { Name = name, Symbols = new List<PortfolioSymbol>() };
                                frmMain.GInstance.OnCustomSymbolPortfoliosChanged(category, operation, indexes,
                                    CustomCategoryTag);

                                await SaveCustomPortfolio(portfoliosPath, portfolio);
                            }
                            else if (operation == Operations.Edit)
                            {
                                // Renaming to the same name stops here without reporting anything.
                                if (oldName == name)
                                {
                                    return;
                                }
                                frmMain.GInstance.OnCustomSymbolPortfoliosChanged(name, operation, indexes, CustomPortfolioTag);
                            }
                            if (oldName != name && operation == Operations.Edit)
                            {
                                await DelRenameCustomPortfolio(portfoliosPath, oldName, name);
                            }
                        }
                    }
                    else if (RadMessageBox.Show("Delete this list?", "", MessageBoxButtons.OKCancel).IsOk())
                    {
                        // Delete reports a null object; the target is named by the index path
                        // alone.
                        frmMain.GInstance.OnCustomSymbolPortfoliosChanged(null, operation, indexes, CustomPortfolioTag);
                        await DelRenameCustomPortfolio(portfoliosPath, node.NotFormattedText);

                    }
                }
            }
        }
        /// <summary>
        /// Follows an index path from the custom or downloaded root container. Directory steps
        /// descend into ChildDirectories[index], a portfolio step picks Portfolios[index], and
        /// category or symbol steps are ignored. For example, directory step 0, portfolio step 1
        /// and category step 3 give root.ChildDirectories[0].Portfolios[1]. Any other root type, or
        /// a path with no portfolio step, returns null.
        /// </summary>
        private Portfolio GetPortfolioByPath(List<Tuple<int, InstrumentPanelEntityType>> path, InstrumentPanelEntityType customOrDownloaded)
        {
            Portfolio porfolio = null;
            if (customOrDownloaded == InstrumentPanelEntityType.Custom || customOrDownloaded == InstrumentPanelEntityType.Downloaded)
            {
                var container = customOrDownloaded == InstrumentPanelEntityType.Custom
                    ? frmMain.GInstance.CustomSymbolPortfolios
                    : frmMain.GInstance.DownloadedPortfolios;

                foreach (var pathElement in path)
                {
                    if (pathElement.Item2.HasBitFlag(customOrDownloaded | InstrumentPanelEntityType.Directory))
                    {
                        // A container without child directories becomes null, and a portfolio step
                        // after that yields null.
                        container = container.ChildDirectories != null ? container.ChildDirectories[pathElement.Item1] : null;
                    }
                    else if (pathElement.Item2.HasBitFlag(customOrDownloaded | InstrumentPanelEntityType.Portfolio))
                    {
                        porfolio = container != null ? container.Portfolios[pathElement.Item1] : null;
                    }
                }
            }

            return porfolio;
        }
        private async Task DelRenameCustomPortfolio(string path, string portfolio, string newName = null)
        {
        }

        /// <summary>
        /// Handles a click on a custom category: Add copies every checked library symbol into it,
        /// Edit renames it, and Delete removes it. Index and disk paths are built as in the list
        /// handler.
        /// </summary>
        private async void AddCustomSymbolDeleteEditCategory(object sender, Operations operation)
        {
            RadMenuItem item = sender as RadMenuItem;
            if (item != null)
            {
                ExxNode node = item.Tag as ExxNode;

                if (node != null)
                {
                    var portfoliosPath = CustomPortfoliosDirectoryPath;

                    List<string> paths = new List<string>();
                    List<Tuple<int, InstrumentPanelEntityType>> indexes = new List<Tuple<int, InstrumentPanelEntityType>>();
                    for (ExxNode exxNode = node; exxNode != null && exxNode
                        .InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom); exxNode = exxNode.ExtendedParent)
                    {
                        if (exxNode.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Directory))
                        {
                            paths.Add(exxNode.NotFormattedText);
                        }
                        indexes.Add(new Tuple<int, InstrumentPanelEntityType>(exxNode.Index, exxNode.InstrumentPanelNodeType));
                    }
                    paths.Reverse();
                    indexes.Reverse();
                    portfoliosPath = paths.Aggregate(portfoliosPath, Path.Combine);
                    Portfolio portfolio = GetPortfolioByPath(indexes, InstrumentPanelEntityType.Custom);
                    if (operation == Operations.Add)
                    {


                        // The check reads the library branch's first child directly, so that
                        // branch must not be empty here; a first child tagged "dummy" stops the
                        // add.
                        if (this.trvStructure.Nodes[0].Nodes[0].Tag.ToString() == "dummy")
                        {
                            return;
                        }
                        // Only checked library symbols are used. Each becomes a PortfolioSymbol
                        // whose Name is the full node text, "RIC - Name", with other fields at
                        // their defaults, and each is reported on its own, so each adds one node
                        // under the category.
                        foreach (var checkedNode in GetFileNodes(this.trvStructure.Nodes[0].Nodes, false, true))
                        {
                            var symbol = new PortfolioSymbol();
                            symbol.Name = checkedNode.Text;
                            frmMain.GInstance.OnCustomSymbolPortfoliosChanged(
                                symbol, operation, indexes, CustomSymbolTag);

                        }
                        // After all additions, the whole custom directory is saved through
                        // frmMain, then the per-list save runs and the pending list is cleared.
                        await frmMain.GInstance.SaveCustomPortfoliosDirectory();
                        await SaveCustomPortfolio(portfoliosPath, portfolio);
                        lock (_pendingSymbols)
                        {
                            _pendingSymbols.Clear();
                        }
                    }
                    else if (operation == Operations.Edit)
                    {
                        frmInputText frm = new frmInputText();
                        var name = frm.GetText(node.Text, "Category", "Name:");
                        if (!string.IsNullOrWhiteSpace(name) && name != node.Text)
                        {
                            frmMain.GInstance.OnCustomSymbolPortfoliosChanged(
                                name, operation,
                                indexes, CustomCategoryTag);
                            await SaveCustomPortfolio(portfoliosPath, portfolio);
                        }
                    }
                    else if (operation == Operations.Delete && RadMessageBox.Show("Delete this Category?", "", MessageBoxButtons.OKCancel).IsOk())
                    {
                        frmMain.GInstance.OnCustomSymbolPortfoliosChanged(null, operation, indexes,
                            CustomCategoryTag);
                        await SaveCustomPortfolio(portfoliosPath, portfolio);
                    }
                }
            }

        }
        /// <summary>
        /// Handles a click on a custom symbol. The walk records the category and symbol indexes
        /// along with the full index path, and the symbol object is read from the resolved
        /// portfolio; if either index is missing, nothing happens. Edit opens the symbol editor and
        /// reports only when a compared field changed. Delete asks first.
        /// </summary>
        private async void DeleteEditCustomSymbol(object sender, Operations operation)
        {
            RadMenuItem item = sender as RadMenuItem;
            if (item != null)
            {
                ExxNode node = item.Tag as ExxNode;
                if (node != null)
                {
                    var portfoliosPath = CustomPortfoliosDirectoryPath;

                    List<string> paths = new List<string>();
                    List<Tuple<int, InstrumentPanelEntityType>> indexes = new List<Tuple<int, InstrumentPanelEntityType>>();
                    ExxNode exxNode;
                    int categoryIndex = -1;
                    int symbolIndex = -1;

                    for (exxNode = node; exxNode != null && exxNode
                        .InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Custom); exxNode = exxNode.ExtendedParent)
                    {
                        if (exxNode.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Directory))
                        {
                            paths.Add(exxNode.NotFormattedText);
                        }
                        if (exxNode.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Category))
                        {
                            categoryIndex = exxNode.Index;
                        }
                        if (exxNode.InstrumentPanelNodeType.HasBitFlag(InstrumentPanelEntityType.Symbol))
                        {
                            symbolIndex = exxNode.Index;
                        }
                        indexes.Add(new Tuple<int, InstrumentPanelEntityType>(exxNode.Index, exxNode.InstrumentPanelNodeType));
                    }
                    paths.Reverse();
                    indexes.Reverse();
                    portfoliosPath = paths.Aggregate(portfoliosPath, Path.Combine);
                    Portfolio portfolio = GetPortfolioByPath(indexes, InstrumentPanelEntityType.Custom);
                    PortfolioSymbol symbol = null;
                    if (categoryIndex > -1 && symbolIndex > -1)
                    {
                        symbol = portfolio.Categories[categoryIndex].Symbols[symbolIndex];
                    }
                    if (symbol != null)
                    {
                        if (operation == Operations.Edit)
                        {
                            if (node.Tag is ManagerSymbol)
                            {
                                bool somethingChanged = false;
                                frmCreateOrEditSymbol frm = new frmCreateOrEditSymbol();
                                var modifiedSymbol = frm.GetSymbol(symbol, true);
                                if (modifiedSymbol != null)
                                {
                                    // Only description, name, decimals, pip size, pip fraction and
                                    // tick size count as a change; a null result from the editor
                                    // counts as no change.
                                    somethingChanged = symbol.Description != modifiedSymbol.Description
                                        || symbol.Name != modifiedSymbol.Name
                                        || symbol.Decimals != modifiedSymbol.Decimals
                                        || symbol.PipSize != modifiedSymbol.PipSize
                                        || symbol.PipFraction != modifiedSymbol.PipFraction
                                        || symbol.TickSize != modifiedSymbol.TickSize;

                                }

                                if (somethingChanged)
                                {
                                    frmMain.GInstance.OnCustomSymbolPortfoliosChanged(
                                        modifiedSymbol, operation,
                                        indexes,
                                        CustomSymbolTag);
                                    await SaveCustomPortfolio(portfoliosPath, portfolio);
                                }
                            }
                        }
                        else if (operation == Operations.Delete && RadMessageBox.Show("Delete this Symbol?", "", MessageBoxButtons.OKCancel).IsOk())
                        {
                            frmMain.GInstance.OnCustomSymbolPortfoliosChanged(null, operation, indexes,
                                CustomSymbolTag);
                            await SaveCustomPortfolio(portfoliosPath, portfolio);
                        }
                    }
                }
            }
        
        }
        #endregion

        /// <summary>
        /// Applies a reported custom edit to the tree. The payload is cast to each possible type,
        /// and path is followed from _customPortfoliosNode through Childs by index. For Add the
        /// resolved node is the parent that gets a new child; for Delete and Edit it is the target.
        /// Portfolio and category renames arrive as a plain string, read through directoryName.
        /// </summary>
        private void OnCustomPortfoliosChanged(object portfolioObject, Operations operation,
            List<Tuple<int, InstrumentPanelEntityType>> path, InstrumentPanelEntityType type)
        {
            Portfolio custPortfolio = portfolioObject as Portfolio;
            PortfolioCategory custCategory = portfolioObject as PortfolioCategory;
            PortfolioSymbol custSymbol = portfolioObject as PortfolioSymbol;
            string  directoryName = portfolioObject as string;
            // For example, indexes 0 then 2 resolve to _customPortfoliosNode.Childs[0].Childs[2];
            // an empty path resolves to the root itself.
            ExxNode node = path.Aggregate(_customPortfoliosNode, (current, tuple) => current.Childs[tuple.Item1]);

            trvStructure.BeginUpdate();
            switch (type)
            {
                // A plain Directory type is handled the same way as CustomDirectoryTag.
                case InstrumentPanelEntityType.Directory:
                case CustomDirectoryTag:
                    if (directoryName != null)
                    {
                        switch (operation)
                        {
                            case Operations.Add:
                                var newDirectoryNode = new ExxNode(directoryName, CustomDirectoryTag);
                                newDirectoryNode.ImageIndex = 0;
                                newDirectoryNode.CheckType = CheckType.None;

                                node.Childs.Add(newDirectoryNode);
                                // After the child is added to Childs, TryShowNodes runs. The new
                                // node goes into the visible Nodes directly only when no node
                                // tagged "dummy" is there and it is not already present, so it is
                                // never added twice.
                                node.TryShowNodes(true);
                                if (node.Nodes.FirstOrDefault(x => x.Tag != null && x.Tag.ToString() == "dummy") == null &&
                                    node.Nodes.IndexOf(newDirectoryNode) == -1)
                                {
                                    node.Nodes.Add(newDirectoryNode);
                                }
                                break;
                            case Operations.Delete:

                                // Delete removes the node from both the logical parent's Childs
                                // and the visible parent's Nodes; removing it from only one would
                                // leave the two lists out of step.
                                node.ExtendedParent.Childs.Remove(node);
                                node.Parent.Nodes.Remove(node);
                                break;
                            case Operations.Edit:
                                // A rename updates both the unformatted text, which year and
                                // folder lookups compare, and the displayed text.
                                node.NotFormattedText = directoryName;
                                node.Text = directoryName;
                                break;
                        }
                    }

                    break;
                case CustomPortfolioTag:
                    switch (operation)
                    {
                        case Operations.Add:
                            if (custPortfolio != null)
                            {
                                var newPortfolioNode = new ExxNode(custPortfolio.Name, CustomPortfolioTag);
                                newPortfolioNode.CheckType = CheckType.None;

                                node.Childs.Add(newPortfolioNode);
                                node.TryShowNodes(true);
                                if (node.Nodes.FirstOrDefault(x => x.Tag != null && x.Tag.ToString() == "dummy") == null &&
                                    node.Nodes.IndexOf(newPortfolioNode) == -1)
                                {
                                    node.Nodes.Add(newPortfolioNode);
                                }
                            }
                            break;
                        case Operations.Delete:

                            node.ExtendedParent.Childs.Remove(node);
                            node.Parent.Nodes.Remove(node);
                            break;
                        case Operations.Edit:
                            node.NotFormattedText = directoryName;
                            node.Text = directoryName;
                            break;
                    }

                    break;
                case CustomCategoryTag:
                    switch (operation)
                    {
                        case Operations.Add:
                            if (custCategory != null)
                            {
                                var newCategoryNode = new ExxNode(custCategory.Name, CustomCategoryTag);
                                newCategoryNode.CheckType = CheckType.None;

                                node.Childs.Add(newCategoryNode);
                                node.TryShowNodes(true);
                                if (node.Nodes.FirstOrDefault(x => x.Tag != null && x.Tag.ToString() == "dummy") == null &&
                                    node.Nodes.IndexOf(newCategoryNode) == -1)
                                {
                                    node.Nodes.Add(newCategoryNode);
                                }
                            }
                            break;
                        case Operations.Delete:

                            node.ExtendedParent.Childs.Remove(node);
                            node.Parent.Nodes.Remove(node);
                            break;
                        case Operations.Edit:
                            node.NotFormattedText = directoryName;
                            node.Text = directoryName;
                            break;
                    }

                    break;
                case CustomSymbolTag:
                    switch (operation)
                    {
                        case Operations.Add:
                            if (custSymbol != null)
                            {
                                // New symbol nodes hold a ManagerSymbol Tag like those built by
                                // AddPortfolioNodes, so the search and the context menu treat them
                                // alike.
                                var custManagerSymbol = custSymbol.ToManagerSymbol();
                                var symbolNode = new ExxNode(custSymbol.Name, CustomSymbolTag)
                                {
                                    ToolTipText = custSymbol.Description,
                                    Tag = custManagerSymbol
                                };

                                node.Childs.Add(symbolNode);
                                node.TryShowNodes(true);
                                if (node.Nodes.FirstOrDefault(x => x.Tag != null && x.Tag.ToString() == "dummy") == null &&
                                    node.Nodes.IndexOf(symbolNode) == -1)
                                {
                                    node.Nodes.Add(symbolNode);
                                }
                            }
                            break;
                        case Operations.Delete:

                            node.ExtendedParent.Childs.Remove(node);
                            node.Parent.Nodes.Remove(node);
                            break;
                        case Operations.Edit:
                            // A symbol edit replaces the node's ManagerSymbol, tooltip and texts
                            // from the edited PortfolioSymbol, but only on a node that already
                            // holds a ManagerSymbol.
                            if (custSymbol != null && node.Tag is ManagerSymbol)
                            {
                                var managerSymbol = custSymbol.ToManagerSymbol();
                                node.ToolTipText = custSymbol.Description;

                                node.NotFormattedText = custSymbol.Name;
                               
                                node.Tag = managerSymbol;
                                node.NotFormattedText = custSymbol.Name;
                                node.Text = custSymbol.Name;
                            }
                            break;
                    }



                    break;

            }
            trvStructure.EndUpdate();
        }
        #endregion
        #endregion

        #endregion

        /// <summary>
        /// Opens RICInstrumentDialog filled from the selected library symbol in edit mode, with
        /// false passed to both calls; the clone handler below passes true instead.
        /// </summary>
        private void mnuEditChartName_Click(object sender, EventArgs e)
        {
            var selectedNode = trvStructure.SelectedNode;
            if (!(selectedNode is ExxNode))
            {
                return;
            }

            RICInstrumentDialog ricInstrumentDialog = new RICInstrumentDialog();
            ricInstrumentDialog.InitialStructure(_symbolsData, false, trvStructure);
          
            ricInstrumentDialog.FillDialog(selectedNode, false);
            ricInstrumentDialog.Show();
            
        }

        /// <summary>
        /// Asks for confirmation, then deletes the symbol on the server by the RIC id in Value. A
        /// non-empty reply is an error message: it is shown and the tree is left as is. Only after
        /// an empty reply is the node removed, from its parent's Childs and from the visible Nodes.
        /// </summary>
        private void mnuDeleteChart_Click(object sender, EventArgs e)
        {
            var selectedNode = trvStructure.SelectedNode;
            ExxNode selectedExxNode = selectedNode as ExxNode;
            if (selectedExxNode == null)
            {
                return;
            }


            var result = RadMessageBox.Show("Will you really want to delete symbol "+ selectedNode.Text, "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question);
            if (result == DialogResult.Yes)
            {
                using (Service client = new Service())
                {
                    

                    string res = client.DeleteRICSymbol(frmMain.GInstance.UserDataBaseName, selectedNode.Value.ToString());
                    if (res != string.Empty)
                    {
                        RadMessageBox.Show(res, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                }
            }
            else
            {
                return;
            }
            
            // Both removals happen inside one BeginUpdate/EndUpdate pair, so the tree repaints
            // once.
            trvStructure.BeginUpdate();
            ((ExxNode)selectedExxNode.Parent).Childs.Remove(selectedExxNode);

            selectedNode.Parent.Nodes.Remove(selectedNode);
            
            trvStructure.EndUpdate();
        }

        /// <summary>
        /// Same as the edit handler, but with the clone flag set in both dialog calls.
        /// </summary>
        private void mnuCloneSymbol_Click(object sender, EventArgs e)
        {
            var selectedNode = trvStructure.SelectedNode;
            if (!(selectedNode is ExxNode))
            {
                return;
            }
            RICInstrumentDialog ricInstrumentDialog = new RICInstrumentDialog();
            ricInstrumentDialog.InitialStructure(_symbolsData, true, trvStructure);
            ricInstrumentDialog.FillDialog(selectedNode, true);
            ricInstrumentDialog.Show();
        }

        /// <summary>
        /// Keeps one modeless dialog. The first click opens it for the selected RIC id, and later
        /// clicks retarget it with SelectRIC. Value must hold a boxed int for the cast.
        /// </summary>
        private void mnuPegTodataFeed_Click(object sender, EventArgs e)
        {
            var selectedNode = trvStructure.SelectedNode;
            if (!(selectedNode is ExxNode))
            {
                return;
            }
            if (ricToDataFeedDialog == null)
            {
                ricToDataFeedDialog = new RICToDataFeedDialog((int)selectedNode.Value);
                ricToDataFeedDialog.FormClosed += RicToDataFeedDialog_FormClosed; ;
                ricToDataFeedDialog.Show();

            }
            else
            {
                ricToDataFeedDialog.SelectRIC((int)selectedNode.Value);
            }
        }

       

        /// <summary>
        /// Same single-dialog pattern as the data-feed peg, used for custodians.
        /// </summary>
        private void mnuPegToCustodian_Click(object sender, EventArgs e)
        {
            var selectedNode = trvStructure.SelectedNode;
            if (!(selectedNode is ExxNode))
            {
                return;
            }
            if (ricToCustodianDialog == null)
            {
                ricToCustodianDialog = new RICToCustodianDialog((int)selectedNode.Value);
                ricToCustodianDialog.FormClosed += RicToCustodianDialog_FormClosed; ;
                ricToCustodianDialog.Show();

            }
            else
            {
                ricToCustodianDialog.SelectRIC((int)selectedNode.Value);
            }
        }

        /// <summary>
        /// Unsubscribes and clears the field, so the next menu click opens a new dialog instead of
        /// retargeting a closed one.
        /// </summary>
        private void RicToCustodianDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            ricToCustodianDialog.FormClosed -= RicToCustodianDialog_FormClosed;
            ricToCustodianDialog = null;
        }

        /// <summary>
        /// Unsubscribes and clears the field, so the next data-feed peg click creates a new dialog.
        /// </summary>
        private void RicToDataFeedDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            ricToDataFeedDialog.FormClosed -= RicToDataFeedDialog_FormClosed;
            ricToDataFeedDialog = null;
        }

        /// <summary>
        /// The dialog is modal, and the using block disposes it once ShowDialog returns.
        /// </summary>
        private void btnFuturesOptionsDialog_Click(object sender, EventArgs e)
        {
            using (frmFuturesAndOptionsDialog futureOptionDialog = new frmFuturesAndOptionsDialog())
            {
                futureOptionDialog.ShowDialog();
            }
        }
    }
}
