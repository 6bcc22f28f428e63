/*
 * Shows trade tickets in a tree, grouped by trade year and month, with fills, allocations and
 * reconciliations under each ticket, and lets the user create, edit, copy and delete them.
 * LoadStructure fetches five XML-serialized lists from the service, pairs them with tickets by
 * ticket id, and builds the tree once; a non-null _ticketsData stops later calls from rebuilding
 * it. A right-click reads the node's Tag string to choose a context menu. Each menu handler then
 * reads the selected node's data or data1 payload and either opens an editor form or calls the
 * service to delete and removes the node. Checking a node spreads the check down to its children
 * and up to fully checked parents, and _checkedNodes follows the result. Toolbar buttons open
 * separate management dialogs.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Globalization;
using System.Xml.Serialization;
using M4.Properties;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using Ionic.Zip;
using static M4.M4Components.Portfolio_Panel.Helpers.frmReconciliation;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog;
using M4.Trading.Forms;
using M4.Trading.Forms.TalnetorSD;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel
{
    public partial class ctlTickets : UserControl
    {
        /// <summary>
        /// Subfolder under MyDocuments where NewsLetterStoreTempPath keeps downloaded PDF files
        /// between calls.
        /// </summary>
        private const string TEMP_DIRECTORY = "CustodianFiles";
        private readonly Action _btnShowPdfClick;

        /// <summary>
        /// Raised by the check handler only when the changed node has no Childs and its Tag is
        /// "ticket".
        /// </summary>
        public event Action CheckedFilesUpdated;
        /// <summary>
        /// Raised by LoadStructure when it has no tickets to show, either because the list is empty
        /// or because loading failed and the list is still null. The empty root node is added
        /// afterwards anyway.
        /// </summary>
        public event Action DeletePage;
        /// <summary>
        /// Passed unchanged into every TradeTicket form opened from here: edit, copy and create.
        /// </summary>
        public RICSymbolsAndAssets SymbolsData { get; set; }

        #region Variables

        public bool AllowCheckFolders;
        public int? MaxCheckedFileNodes = 1;
        /// <summary>
        /// Bold copy of the tree font used for the root and directory nodes.
        /// numFontSize_ValueChanged replaces it with a new Font at the chosen size.
        /// </summary>
        private Font DirectoryFont;
        /// <summary>
        /// Kept up to date by trvStructure_NodeExpandedChanged and cleared on every rebuild in
        /// LoadStructure.
        /// </summary>
        private readonly List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Nodes that are checked right now, in the order they were checked. The check handler adds
        /// and removes them, and also removes ancestors by hand while its own event is detached.
        /// When the count drops to zero, checkboxes are restored on all ticket nodes.
        /// </summary>
        private readonly List<RadTreeNode> _checkedNodes = new List<RadTreeNode>();
        /// <summary>
        /// Every folder node made by DirectoryToNodes, kept so a font-size change can reach them
        /// without walking the tree.
        /// </summary>
        private readonly List<ExxNode> directoryNodes = new List<ExxNode>();
        /// <summary>
        /// Path of the last file handled by btnShowPdf_Click. Clicking again with the same checked
        /// path does not download again.
        /// </summary>
        private string _currentDocument;

        /// <summary>
        /// Stays null until LoadStructure gets a result, even an empty list. Once it is non-null,
        /// LoadStructure returns at once, so the tree is only rebuilt after this is set back to
        /// null.
        /// </summary>
        private List<Ticket> _ticketsData = null;
        /// <summary>
        /// DirectoryToNodes reads this to match file-name prefixes, so it must be set before that
        /// method runs.
        /// </summary>
        private List<FileType> _fileTypes;

        /// <summary>
        /// Pairs each ticket with its tree node. LoadStructure appends to it and does not clear it,
        /// and the TradeTicket forms receive it.
        /// </summary>
        private List<TicketAndNode> _ticketAndNodes = new List<TicketAndNode>();

        /// <summary>
        /// Date formats tried in list order when a date is read from a file name; the first one
        /// that parses wins.
        /// </summary>
        private List<string> _dateFormats = new List<string>();
        private Dictionary<string, string> _nameOFDirectory = new Dictionary<string, string>();
        private Dictionary<string, string> _nameOFDirectoryReverse = new Dictionary<string, string>();
        private string _typeName;
        private RICToDataFeedDialog ricToDataFeedDialog;
        private RICToCustodianDialog ricToCustodianDialog;
        /// <summary>
        /// Node whose check change started the current chain of nested check events. It brackets
        /// the whole cascade with a single BeginUpdate/EndUpdate pair.
        /// </summary>
        private ExxNode _firstCheckedNode = null;
        /// <summary>
        /// All trades for the user's database. Fill nodes and allocation forms filter it by
        /// TicketId, and deleting a fill removes the trade from it.
        /// </summary>
        private List<Trade> _trades = new List<Trade>();
        /// <summary>
        /// Stays null when the service returns no allocation data, so every reader falls back to an
        /// empty list with ??. _reconciliationData below works the same way.
        /// </summary>
        private List<TradeAllocation> _allocations = null;
        private List<ReconciliationTop> _reconciliationData = null;

        #endregion


        private List<RadTreeNode> _loadingNodes = new List<RadTreeNode>();
        private System.Text.RegularExpressions.Regex _regex = new System.Text.RegularExpressions.Regex(@"^\d$", RegexOptions.Compiled);

        /// <summary>
        /// Sets up the designer controls first, because the font, image list and combo box
        /// configured below all belong to them.
        /// </summary>
        public ctlTickets()
        {
            InitializeComponent();
            if (this.DirectoryFont == null)
            {
                // The bold directory font is made from the tree's font as set by the designer, so
                // later changes to the tree font do not flow into it on their own.
                this.DirectoryFont = new Font(this.trvStructure.Font, FontStyle.Bold);
            }
            // 32-bit colour depth keeps the icon's alpha channel. The closed-folder icon becomes
            // image 0, which DirectoryToNodes gives to every folder node.
            this.trvStructure.ImageList = new ImageList() { ColorDepth = ColorDepth.Depth32Bit };
            this.trvStructure.ImageList.Images.Add(IconHelper.GetFolderIcon(IconHelper.IconSize.Small,
            IconHelper.FolderType.Closed, @"C:\Windows"));

            // btnSearch_Click casts SelectedIndex straight to SearchMode, so the items must keep
            // the enum's order. Index 0 is chosen by default so the cast always has a valid value.
            var searchModes = EnumHelper.GetEnumSources(typeof(SearchMode));
            this.cmbSearchMode.Items.Clear();
            this.cmbSearchMode.Items.AddRange(searchModes);
            this.cmbSearchMode.SelectedIndex = 0;

            // These run after InitializeComponent, so each button gets its own tooltip in place of
            // the shared text set on its element in the designer.
            this.btnBrokerManager.ButtonElement.ToolTipText = "Broker Manager";
            this.btnATEP.ButtonElement.ToolTipText = "ATEP";
            this.btnPortfolioMasterAccountLink.ButtonElement.ToolTipText = "Portfolio Master Account Link";
            this.btnExecutionGroupsAndProfiles.ButtonElement.ToolTipText = "Execution Groups & Profiles";
            this.btnSuitabilityAndTradeSizesDialog.ButtonElement.ToolTipText = "Suitability & Trade Sizes Dialog";
        }

        /// <summary>
        /// Makes the cache folder on each read if it is missing, so callers can write into the
        /// returned path straight away.
        /// </summary>
        public string NewsLetterStoreTempPath
        {
            get
            {
                var path = Path.Combine(PathConstants.MyDocuments, TEMP_DIRECTORY);
                Utils.CreateDirectoryIfNotExist(path);
                return path;
            }
        }

        public void LoadStructure()
        {
            // Calls from a worker thread run again on the UI thread through Invoke. If Invoke
            // throws, for example because the control has no handle yet or has been disposed, the
            // exception is swallowed and nothing loads.
            if (this.InvokeRequired == true)
            {
                try
                {
                    this.Invoke(new Action(this.LoadStructure));
                }
                catch (Exception) { }
                return;
            }

            // A later call does nothing once tickets are loaded, even when the list is empty.
            // After a failed load the field is still null, so the next call tries again.
            if (this._ticketsData != null)
            {
                return;
            }
            
            // Drawing is suspended for the whole rebuild. The EndUpdate at the end runs even when
            // building throws, because both try blocks catch everything.
            this.trvStructure.BeginUpdate();
            this.trvStructure.Nodes.Clear();
            this.trvStructure.ShowNodeToolTips = true;
            this.directoryNodes.Clear();
            this._expandedNodes.Clear();
            this._checkedNodes.Clear();

            // Stays null when the service sends no file data; the ?? later gives every ticket an
            // empty file list instead.
            List<TicketFile> ticketFiles = null;

            try
            {
                byte[] ticketsData;
                byte[] ticketFilesData;
                byte[] tradesData;
                byte[] tradeAllocationsData;
                byte[] tradeReconciliationsData;
                // All five lists come from one service instance, keyed by the current user's
                // database name. Each byte array is an XML-serialized list, and null means the
                // service sent nothing for that list.
                using (var serv = new FormulasService.Service())
                {
                    ticketsData = serv.GetTickets(frmMain.GInstance.UserDataBaseName);
                    ticketFilesData = serv.GetTicketFiles(frmMain.GInstance.UserDataBaseName);
                    tradesData = serv.GetTrades(frmMain.GInstance.UserDataBaseName);
                    tradeAllocationsData = serv.GetTradeAllocations(frmMain.GInstance.UserDataBaseName);
                    tradeReconciliationsData = serv.GetTradeReconciliations(frmMain.GInstance.UserDataBaseName);
                }

                // Only the ticket list is replaced with an empty list when null. A null trades
                // array keeps whatever _trades held before, and null allocation or reconciliation
                // data leaves those fields null.
                if (ticketsData != null)
                {
                    using (MemoryStream ms = new MemoryStream(ticketsData))
                    {
                        ms.Position = 0;
                        XmlSerializer xml = new XmlSerializer(typeof(List<Ticket>));
                        this._ticketsData = (List<Ticket>)xml.Deserialize(ms);
                    }
                }
                else
                {
                    this._ticketsData = new List<Ticket>();
                }

                if (ticketFilesData != null)
                {
                    using (MemoryStream ms = new MemoryStream(ticketFilesData))
                    {
                        ms.Position = 0;
                        XmlSerializer xml = new XmlSerializer(typeof(List<TicketFile>));
                        ticketFiles = (List<TicketFile>)xml.Deserialize(ms);
                    }
                }
                if (tradesData != null)
                {
                    using (MemoryStream ms = new MemoryStream(tradesData))
                    {
                        ms.Position = 0;
                        XmlSerializer xml = new XmlSerializer(typeof(List<Trade>));
                        this._trades = (List<Trade>)xml.Deserialize(ms);
                    }
                }
                if (tradeAllocationsData != null)
                {
                    using (MemoryStream ms = new MemoryStream(tradeAllocationsData))
                    {
                        ms.Position = 0;
                        XmlSerializer xml = new XmlSerializer(typeof(List<TradeAllocation>));
                        this._allocations = (List<TradeAllocation>)xml.Deserialize(ms);
                    }
                }
                if (tradeReconciliationsData != null)
                {
                    using (MemoryStream ms = new MemoryStream(tradeReconciliationsData))
                    {
                        ms.Position = 0;
                        XmlSerializer xml = new XmlSerializer(typeof(List<ReconciliationTop>));
                        this._reconciliationData = (List<ReconciliationTop>)xml.Deserialize(ms);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in any download or deserialization is logged and building continues.
                // Lists read before the failure are kept; the rest keep their earlier values.
                frmMain.GInstance.WriteOutput(ex);
            }


            try
            {
                if (this._ticketsData != null && this._ticketsData.Count > 0)
                {
                    // Gives each ticket the files whose TicketId matches it. A ticket with no
                    // files gets an empty list, not null.
                    foreach (var ticket in this._ticketsData)
                    {
                        ticket.Files = new List<TicketFile>((ticketFiles ?? new List<TicketFile>()).Where(x => x.TicketId == ticket.TicketId));
                    }
                }
                // Root of the tree. Tag "custom" makes a right-click open the trade blotter menu,
                // and CheckType None means it has no checkbox.
                var customTicketNode = new ExxNode("Tickets Library", InstrumentPanelEntityType.Custom)
                {
                    Font = this.DirectoryFont,
                    CheckType = CheckType.None,
                    Image = Properties.Resources.LiveData_DefaultLists,
                    Tag = "custom"
                };
                // Row height is the icon's height plus 6 pixels so the image fits; the designer
                // turns on arbitrary item heights for this.
                customTicketNode.ItemHeight = customTicketNode.Image.Height + 6;

                if (this._ticketsData != null && this._ticketsData.Count > 0)
                {
                    foreach (var ticket in this._ticketsData)
                    {
                        string nodeName = null;
                        // Only LockedStatus 1 adds the " | Locked" suffix. The context menus treat
                        // every value other than 0 as locked, so any other value hides the delete
                        // items without showing the suffix.
                        string statusLocked = ticket.LockedStatus == 1 ? " | Locked" : "";

                        // The node text is a pipe-separated summary with dates in en-US short
                        // format. A ticket with a single trade type shows that type and
                        // InstrumentRIC; any other ticket shows ComplexTradeTypeName and
                        // ComplexInstrument instead.
                        if (!string.IsNullOrEmpty(ticket.SingleTradeTypeName))
                        {
                            nodeName = ticket.TicketId + " | T-" + ticket.TradeDate.ToString("d", CultureInfo.GetCultureInfo("en-US")) + " | S-" + ticket.SettleDate.ToString("d", CultureInfo.GetCultureInfo("en-US")) + " | " + ticket.TraderPM + " | " + ticket.TradeSide + " | " + ticket.OpLiq_Status + " | " + ticket.SingleTradeTypeName + " | " + ticket.LeverageType + " | " + ticket.Status + " | " + ticket.InstrumentRIC + statusLocked;
                        }
                        else
                        {
                            nodeName = ticket.TicketId + " | T-" + ticket.TradeDate.ToString("d", CultureInfo.GetCultureInfo("en-US")) + " | S-" + ticket.SettleDate.ToString("d", CultureInfo.GetCultureInfo("en-US")) + " | " + ticket.TraderPM + " | " + ticket.TradeSide + " | " + ticket.OpLiq_Status + " | " + ticket.ComplexTradeTypeName + " | " + ticket.LeverageType + " | " + ticket.Status + " | " + ticket.ComplexInstrument + statusLocked;
                        }

                        // Tag "ticket" is the key that GetFileNodes, the right-click dispatch and
                        // the check handler all look for, and data holds the Ticket object.
                        var newNode = new ExxNode(nodeName, InstrumentPanelEntityType.Symbol)
                        {
                            ImageIndex = this.trvStructure.ImageList.Images.Count + 2,
                            Tag = "ticket",
                            CheckType = CheckType.CheckBox,
                            data = ticket
                        };

                        // The trade date, not the settle date, decides which year and month group
                        // holds this ticket.
                        var ControlDate = ticket.TradeDate;

                        this._ticketAndNodes.Add(new TicketAndNode() { Ticket = ticket, Node = newNode });
                        #region First Children


                        // Every ticket gets exactly three group nodes, each carrying the same
                        // ticket in data. The create handlers read the ticket from the selected
                        // group node, and the right-click handler reads the lock state from the
                        // group's parent.
                        var fillGroupNode = new ExxNode("Fill", InstrumentPanelEntityType.Symbol)
                        {
                            ImageIndex = this.trvStructure.ImageList.Images.Count + 2,
                            Tag = "fill group",
                            CheckType = CheckType.CheckBox,
                            data = ticket
                        };
                        // Each node is added to both Nodes (the visible tree) and Childs (the
                        // ExxNode list used by check cascades, search and GetFileNodes). The
                        // delete handlers remove from both, so the two lists must stay in step.
                        newNode.Nodes.Add(fillGroupNode);
                        newNode.Childs.Add(fillGroupNode);

                        var allocationGroupNode = new ExxNode("Allocation", InstrumentPanelEntityType.Symbol)
                        {
                            ImageIndex = this.trvStructure.ImageList.Images.Count + 2,
                            Tag = "Allocation group",
                            CheckType = CheckType.CheckBox,
                            data = ticket
                        };
                        newNode.Nodes.Add(allocationGroupNode);
                        newNode.Childs.Add(allocationGroupNode);

                        
                        var reconciliationGroupNode = new ExxNode("Reconciliation", InstrumentPanelEntityType.Symbol)
                        {
                            ImageIndex = this.trvStructure.ImageList.Images.Count + 2,
                            Tag = "Reconciliation group",
                            CheckType = CheckType.CheckBox,
                            data = ticket
                        };
                        newNode.Nodes.Add(reconciliationGroupNode);
                        newNode.Childs.Add(reconciliationGroupNode);
                        #endregion

                        #region Childs

                        // A fill node holds its Trade in data and has no data1, so handlers reach
                        // the ticket through Parent.Parent. The text lists custodian, RIC, name,
                        // side, filled size and fill price.
                        var trades = this._trades.Where(x => x.TicketId == ticket.TicketId);

                        foreach (var trade in trades)
                        {
                            var fillNode = new ExxNode(trade.Custodian_Name + " - " + trade.Instrument_RIC + " - " + trade.Instrument_Name + " | " + trade.TradeSide + " | " + trade.FilledSize.ToString() + " | " + trade.FillPrice.ToString(), InstrumentPanelEntityType.Symbol)
                            {
                                Tag = "trade",
                                CheckType = CheckType.CheckBox,
                                data = trade
                            };
                            fillGroupNode.Nodes.Add(fillNode);
                            fillGroupNode.Childs.Add(fillNode);
                        }

                        var allocations = (this._allocations ?? new List<TradeAllocation>()).Where(x => x.TicketID == ticket.TicketId);

                        foreach (var allocation in allocations)
                        {
                            // Allocation nodes keep the owning ticket in data1, so
                            // mnuEditAllocation_Click gets it without walking up through the group
                            // node.
                            var allocationNode = new ExxNode(allocation.RIC + " - " + allocation.NumberOfAccounts.ToString() + " accounts " + allocation.AllocationFileSelect, InstrumentPanelEntityType.Symbol)
                            {
                                Tag = "allocation",
                                CheckType = CheckType.CheckBox,
                                data = allocation,
                                data1 = ticket
                            };
                            allocationGroupNode.Nodes.Add(allocationNode);
                            allocationGroupNode.Childs.Add(allocationNode);
                        }
                        var reconciliations = (this._reconciliationData ?? new List<ReconciliationTop>()).Where(x => x.TicketId == ticket.TicketId);

                        foreach (var reconciliation in reconciliations)
                        {
                            // Reconciliation nodes also keep the ticket in data1, which
                            // mnuEditReconciliation_Click reads. Their text shows the
                            // reconciliation date and post date in en-US short format.
                            var reconciliationNode = new ExxNode(reconciliation.RIC + " | " + reconciliation.Date.ToString("d", CultureInfo.GetCultureInfo("en-US")) + " | " + reconciliation.CustodianName + " | " + reconciliation.UserName + " | " + reconciliation.PostDate.ToString("d", CultureInfo.GetCultureInfo("en-US")), InstrumentPanelEntityType.Symbol)
                            {
                                Tag = "Reconciliation",
                                CheckType = CheckType.CheckBox,
                                data = reconciliation,
                                data1 = ticket
                            };
                            reconciliationGroupNode.Nodes.Add(reconciliationNode);
                            reconciliationGroupNode.Childs.Add(reconciliationNode);
                        }
                        // A month node is made for every ticket but is attached only when its year
                        // has no node for that month yet. The name comes from casting the month
                        // number, 1 to 12, to Month.
                        ExxNode month = new ExxNode(((Month)ControlDate.Month).ToString(), InstrumentPanelEntityType.ConstNode) { CheckType = CheckType.None, Tag = "month" };
                        // Year and month nodes are found by Name and reused. For example, three
                        // tickets from March, May and March of one year give one year node holding
                        // March (two tickets) and May (one ticket), listed in load order with no
                        // sorting.
                        ExxNode yearNode = customTicketNode.Childs.FirstOrDefault(x => x.Name == ControlDate.Year.ToString());
                        if (yearNode != null)
                        {
                            ExxNode monthNode = yearNode.Childs.FirstOrDefault(x => x.Name == ((Month)ControlDate.Month).ToString());
                            if (monthNode != null)
                            {
                                monthNode.Childs.Add(newNode);
                                monthNode.Nodes.Add(newNode);
                            }
                            else
                            {
                                yearNode.Childs.Add(month);
                                month.Childs.Add(newNode);
                                yearNode.Nodes.Add(month);
                                month.Nodes.Add(newNode);
                            }
                        }
                        else
                        {
                            ExxNode year = new ExxNode(ControlDate.Year.ToString(), InstrumentPanelEntityType.ConstNode) { CheckType = CheckType.None, Tag = "year" };
                            customTicketNode.Childs.Add(year);
                            year.Childs.Add(month);
                            month.Childs.Add(newNode);
                            customTicketNode.Nodes.Add(year);
                            year.Nodes.Add(month);
                            month.Nodes.Add(newNode);
                        }
                        #endregion
                    }
                }
                else
                {
                    // DeletePage fires before the root is added, so the listener runs while the
                    // tree is still empty.
                    this.DeletePage?.Invoke();
                }
                // The root is added only after its whole subtree is built, so the tree receives
                // one insert.
                this.trvStructure.Nodes.Add(customTicketNode);
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
            try
            {
                // If EndUpdate throws here, it is tried again later through BeginInvoke on the
                // tree's own thread.
                this.trvStructure.EndUpdate();
            }
            catch (Exception)
            {
                this.trvStructure.BeginInvoke((MethodInvoker)delegate {
                    this.trvStructure.EndUpdate();
                });
            }
        }

        

        /// <summary>
        /// Turns a DirectoryData tree into nodes recursively. A directory that has child
        /// directories becomes bold folder nodes and its own files are not listed. A directory with
        /// no child directories lists its files, each under year and month nodes when a date can be
        /// read from its name. Only Childs lists are filled here; Nodes is never touched.
        /// </summary>
        private void DirectoryToNodes(DirectoryData directory, ExxNodeList nodes)
        {
            if (directory == null || nodes == null)
            {
                return;
            }

            if (directory.ChildDirectories != null && directory.ChildDirectories.Count > 0)
            {
                foreach (DirectoryData child in directory.ChildDirectories)
                {
                    var node = new ExxNode(child.Name, InstrumentPanelEntityType.Directory)
                    {
                        Font = DirectoryFont,
                        ImageIndex = 0,
                        Tag = "d",
                        CheckType = CheckType.None
                    };
                    this.directoryNodes.Add(node);

                    this.DirectoryToNodes(child, node.Childs);
                    nodes.Add(node);
                }
            }
            else if (directory.Files != null && directory.Files.Count > 0)
            {
                // Sorts the caller's Files list in place, so the caller sees the new order too.
                directory.Files.Sort();
                foreach (var file in directory.Files)
                {
                    var fileNode = new ExxNode(file, InstrumentPanelEntityType.Symbol)
                    {
                        ImageIndex = this.trvStructure.ImageList.Images.Count + 2,
                        Tag = "file",
                        Image = file.Contains("txt") ? Properties.Resources._5_Compliance_Files_TXT : file.Contains("csv") ? Properties.Resources._7_Compliance_Files_CSV : Properties.Resources._8_Compliance_Files_FLT,
                    };

                    DateTime ControlDate = new DateTime();
                    bool ControlBool = false;

                    // File types whose Name is a prefix of the file name. How many match decides
                    // how the date digits are picked out below.
                    var fileType = this._fileTypes.Where(x => file.StartsWith(x.Name)).ToArray<FileType>();
                    string valueOFDate = null;

                    if (fileType != null && fileType.Length == 1)
                    {
                        // With one match, the type name is removed and the first run of digits is
                        // taken. For example, type "POS" and file "POS_123456.csv" leave
                        // "_123456.csv", which gives "123456".
                        valueOFDate = Regex.Match(file.Replace(fileType[0].Name, ""), @"\d+").Value;
                    }
                    else if (fileType != null && fileType.Length > 1)
                    {
                        foreach (var type in fileType)
                        {
                            // With several prefix matches, the first date format found in the
                            // type's FileNameStructure sets how many trailing digits are treated
                            // as the date.
                            var formatValue = this._dateFormats.FirstOrDefault(x => type.FileNameStructure.Contains(x));
                            var dateValue = Regex.Match(file, @"\d+").Value;

                            dateValue = dateValue.Substring(dateValue.Length - formatValue.Length);

                            // The date digits are removed and the name is split on '.', '_' and '
                            // '; the type whose name equals the first piece wins. For example,
                            // types "AB" and "ABC" with file "ABC_12345678.txt" and an 8-character
                            // format give "ABC_.txt", whose first piece "ABC" picks "ABC". If no
                            // type matches, valueOFDate stays null and every parse below fails.
                            if (file.Replace(dateValue, "").Split(new char[] { '.', '_', ' ' })[0] == type.Name)
                            {
                                valueOFDate = Regex.Match(file.Replace(type.Name, ""), @"\d+").Value;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no matching type, the first digit run of the whole name is used.
                        valueOFDate = Regex.Match(file, @"\d+").Value;
                    }

                    foreach (var format in this._dateFormats)
                    {
                        // Parsing uses en-US culture with exact formats. ControlDate is
                        // overwritten by each failed attempt, so only ControlBool says whether it
                        // holds a real date.
                        if (DateTime.TryParseExact(valueOFDate, format, new CultureInfo("en-US"),
                                       DateTimeStyles.None, out ControlDate))
                        {
                            ControlBool = true;
                            break;
                        }
                    }

                    // Fallback: every '_' or '.' separated piece of the name is tried against
                    // every format, and the first piece that parses ends both loops.
                    if (!ControlBool)
                    {
                        var split = file.Split(new char[] { '_', '.' });
                        foreach (var value in split)
                        {
                            foreach (var format in this._dateFormats)
                            {
                                if (DateTime.TryParseExact(value, format, new CultureInfo("en-US"),
                                       DateTimeStyles.None, out ControlDate))
                                {
                                    ControlBool = true;
                                    break;
                                }
                            }
                            if (ControlBool)
                            {
                                break;
                            }
                        }
                    }

                    // A dated file goes under year and month nodes matched by NotFormattedText,
                    // created on first use. An undated file sits directly at this level, next to
                    // the year nodes.
                    if (ControlBool)
                    {
                        ExxNode month = new ExxNode(((Month)ControlDate.Month).ToString(), InstrumentPanelEntityType.ConstNode) { CheckType = CheckType.None, Tag = "month" };
                        ExxNode yearNode = nodes.FirstOrDefault(x => x.NotFormattedText == ControlDate.Year.ToString());
                        if (yearNode != null)
                        {
                            ExxNode monthNode = yearNode.Childs.FirstOrDefault(x => x.NotFormattedText == ((Month)ControlDate.Month).ToString());
                            if (monthNode != null)
                            {
                                monthNode.Childs.Add(fileNode);
                            }
                            else
                            {
                                yearNode.Childs.Add(month);
                                month.Childs.Add(fileNode);
                            }
                        }
                        else
                        {
                            ExxNode year = new ExxNode(ControlDate.Year.ToString(), InstrumentPanelEntityType.ConstNode) { CheckType = CheckType.None, Tag = "year" };
                            nodes.Add(year);
                            year.Childs.Add(month);
                            month.Childs.Add(fileNode);
                        }
                    }
                    else
                    {
                        nodes.Add(fileNode);
                    }
                }
            }
        }

        /// <summary>
        /// Just before a collapsed ExxNode opens, TryShowNodes(true) runs on it. Any child in Nodes
        /// keyed "..." is then removed, whether the node was opening or closing.
        /// </summary>
        private void trvStructure_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            if (e.Node.Expanded == false)
            {
                var node = e.Node as ExxNode;
                if (node != null)
                {
                    node.TryShowNodes(true);
                }
            }
            e.Node.Nodes.Remove("...");
        }

        private void trvPortfolios_CheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {

            // Nodes that are not ExxNode are ignored completely, so they never enter
            // _checkedNodes.
            var node = e.Node as ExxNode;
            if (node == null)
            {
                return;
            }
            if (e.Node.Checked == true)
            {
                this._checkedNodes.Add(e.Node);
            }
            else
            {
                this._checkedNodes.Remove(e.Node);
            }

            // This is true only for a "ticket"-tagged node with no Childs. Such a node does not
            // push its check down, and it is the only kind that raises CheckedFilesUpdated.
            var isTicket = node.Childs.Count == 0 && node.Tag.ToString() == "ticket";

            if (isTicket && this.CheckedFilesUpdated != null)
            {
                this.CheckedFilesUpdated();
            }

            // Setting Checked on a child or parent below calls this handler again before the
            // current call returns. Only the outermost call sees a null _firstCheckedNode, so the
            // whole cascade shares one BeginUpdate and one EndUpdate.
            if (this._firstCheckedNode == null)
            {
                this._firstCheckedNode = node;
                this.trvStructure.BeginUpdate();
            }

            var parentNode = node.Parent as ExxNode;

            // Checking a collapsed node that has children opens it, so the children being checked
            // are visible.
            if (node.Checked == true && node.Childs.Count > 0 && !node.Expanded)
            {
                node.Expand();
            }
            if (node.Checked == true)
            {
                if (!isTicket)
                {
                    // Each child that is not yet checked is set, which fires this handler for that
                    // child in turn. In this way the check reaches every descendant, not just the
                    // direct children.
                    for (int i = 0; i < node.Childs.Count; i++)
                    {
                        if (node.Childs[i].Checked == false)
                        {
                            node.Childs[i].Checked = true;
                        }
                    }
                }
                // The parent is checked only when every one of its Childs is checked, and its own
                // handler call then runs the same test one level higher. For example, checking the
                // last unchecked ticket of a month checks the month, and that may check the year.
                if (parentNode != null && parentNode.Checked == false)
                {
                    bool check = true;
                    for (int i = 0; i < parentNode.Childs.Count; i++)
                    {
                        if (parentNode.Childs[i].Checked == false)
                        {
                            check = false;
                        }
                    }
                    if (check == true)
                    {
                        parentNode.Checked = true;
                    }
                }
            }
            else
            {
                if (!isTicket)
                {
                    // Unchecking spreads down in the same recursive way as checking.
                    for (int i = 0; i < node.Childs.Count; i++)
                    {
                        if (node.Childs[i].Checked == true)
                        {
                            node.Childs[i].Checked = false;
                        }
                    }
                }

                //There are problem with uncheck parents, when you have many nodes with same child
                this.trvStructure.NodeCheckedChanged -= this.trvPortfolios_CheckedChanged;
                // The event is detached at this point, so the ancestors cleared by this loop do
                // not run the handler. Without that, clearing a month would uncheck all its other
                // tickets. For the same reason the ancestors are removed from _checkedNodes by
                // hand here.
                var nodeUncheck = node;
                while (nodeUncheck != null && nodeUncheck.Parent != null)
                {
                    if (nodeUncheck.Parent.Checked)
                    {
                        nodeUncheck.Parent.Checked = false;
                        this._checkedNodes.Remove(nodeUncheck.Parent);
                    }
                    nodeUncheck = nodeUncheck.Parent as ExxNode;
                }
                this.trvStructure.NodeCheckedChanged += this.trvPortfolios_CheckedChanged;
            }

            if (this._checkedNodes.Count == 1)
            {
                var fileNodes = this.GetFileNodes(this.trvStructure.Nodes);

            }
            else if (this._checkedNodes.Count == 0)
            {
                // When nothing is left checked, every ticket node gets a checkbox type again.
                foreach (var i in this.GetFileNodes(this.trvStructure.Nodes))
                {
                    i.CheckType = CheckType.CheckBox;
                }
            }

            // Only the call that opened the update closes it, once all nested changes have
            // finished.
            if (node == this._firstCheckedNode)
            {
                this._firstCheckedNode = null;
                this.trvStructure.EndUpdate();
            }

        }

        private void trvStructure_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
        }

        private void trvStructure_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            // Expanding a node also expands its parent if it is closed, which fires this handler
            // for the parent. The whole ancestor chain therefore opens, and every opened node is
            // recorded once.
            if (e.Node.Expanded == true)
            {
                if (!this._expandedNodes.Contains(e.Node))
                {
                    this._expandedNodes.Add(e.Node);
                }
                if (e.Node.Parent != null && e.Node.Parent.Expanded == false)
                {
                    e.Node.Parent.Expand();
                }
            }
            else
            {
                if (this._expandedNodes.Contains(e.Node))
                {
                    this._expandedNodes.Remove(e.Node);
                }
            }
        }

        /// <summary>
        /// Returns the FullPath of the first checked "ticket" node in depth-first order, or null
        /// when none is checked.
        /// </summary>
        public string GetCheckedFilePath()
        {
            string path = null;
            var fileNodes = this.GetFileNodes(this.trvStructure.Nodes, false, true);
            if (fileNodes != null && fileNodes.Count > 0)
            {
                path = fileNodes[0].FullPath;
            }

            return path;
        }

        /// <summary>
        /// Returns the second backslash-separated segment of the first checked ticket's FullPath,
        /// for example "B" from "A\B\C", or an empty string when nothing is checked.
        /// </summary>
        public string getCustodianName()
        {
            var fileNodes = this.GetFileNodes(this.trvStructure.Nodes, false, true);
            if (fileNodes != null && fileNodes.Count > 0)
            {
                return fileNodes[0].FullPath.Split(new char[] {'\\'})[1];
            }

            return "";
        }

        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes, bool onlyVisble, bool onlyChecked)
        {
            // Wraps the tree's collection in an ExxNodeList so the recursive overload can walk
            // Childs.
            var compNodes = new ExxNodeList(nodes);
            return this.GetFileNodes(compNodes, onlyVisble, onlyChecked);
        }

        /// <summary>
        /// Walks depth-first through Childs and collects "ticket"-tagged nodes that pass the
        /// filters. Children are visited even when their parent fails a filter, so a checked ticket
        /// under an unchecked month is still found.
        /// </summary>
        private List<ExxNode> GetFileNodes(ExxNodeList nodes, bool onlyVisble, bool onlyChecked)
        {
            var results = new List<ExxNode>();
            if (nodes != null)
            {
                bool add;
                foreach (var node in nodes)
                {
                    add = true;
                    if (onlyVisble && !node.Visible)
                    {
                        add = false;
                    }

                    if (onlyChecked && !node.Checked)
                    {
                        add = false;
                    }

                    if (add && node.Tag != null && node.Tag.ToString() == "ticket")
                    {
                        results.Add(node);
                    }

                    results.AddRange(this.GetFileNodes(node.Childs, onlyVisble, onlyChecked));
                }
            }
            return results;
        }

        private string GetPdfFile(string filePath)
        {
            string resultPath = null;
            var path = this.NewsLetterStoreTempPath;
            // The cache file name is the service path with backslashes turned into underscores,
            // for example "A\B\c.pdf" becomes "A_B_c.pdf" inside the temp folder. GetFiles returns
            // full paths built from the same folder, so the Contains test compares like with like.
            string temporaryPath = path + "\\" + filePath.Replace(@"\", "_");
            if (!Directory.GetFiles(path, "*.pdf").ToList().Contains(temporaryPath))
            {
                using (var serv = new FormulasService.Service())
                {
                    var contentData = serv.DownloadHelpContentsFile(filePath);
                    if (contentData != null)
                    {
                        // A reply of 10000 bytes or fewer is read as an error message and logged,
                        // and null is returned. A larger reply is decompressed and written to the
                        // cache.
                        if (contentData.Length <= 10000)
                        {
                            string data;
                            using (StreamReader read = new StreamReader(new MemoryStream(contentData)))
                            {
                                data = read.ReadToEnd();
                            }
                            frmMain.GInstance.WriteWarningOutput("Filed to load pdf file: " + data, OutputIcon.Warning, OutputType.Alerts);
                        }
                        else
                        {
                            contentData = Utils.Decompress(contentData);
                            File.WriteAllBytes(temporaryPath, contentData);
                            resultPath = temporaryPath;
                        }
                    }
                }
            }
            else
            {
                // A file already in the cache is reused without calling the service.
                resultPath = temporaryPath;
            }
            return resultPath;
        }

        private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes)
        {
            // No filters: returns every "ticket" node in the tree, visible or not, checked or not.
            return this.GetFileNodes(nodes, false, false);
        }

        /// <summary>
        /// Collects every node whose Tag is not "file", together with its descendants, and stops
        /// going down at "file" nodes. The ticket tree built by LoadStructure has no "file" tags,
        /// so there it returns every node, tickets included.
        /// </summary>
        private List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
        {
            var results = new List<ExxNode>();
            if (nodes != null)
            {
                foreach (var node in nodes)
                {
                    if (node != null && node.Tag.ToString() != "file")
                    {
                        results.Add(node);
                        results.AddRange(this.GetAllNonFileNodes(node.Childs));
                    }
                }
            }
            return results;
        }

        private void btnShowPdf_Click(object sender, EventArgs e)
        {
            // The lookup and download run through AsyncHelper instead of on the click. Errors are
            // logged, not shown to the user.
            AsyncHelper.RunAsync
                            (
                                (asyncOp) =>
                                {
                                    try
                                    {
                                        string filePath = this.GetCheckedFilePath();
                                        // The display prefix "My Custodial Feeds\" is removed
                                        // before the path is sent to the service.
                                        filePath = filePath?.Replace("My Custodial Feeds\\","");
                                        if (filePath != null && this._currentDocument != filePath)
                                        {
                                            this.GetPdfFile(filePath);
                                            this._currentDocument = filePath;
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

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // SelectedIndex is cast straight to SearchMode, which relies on the combo box holding
            // the enum values in order, as set up in the constructor.
            this.trvStructure.BeginUpdate();
            SearchMode mode = (SearchMode)this.cmbSearchMode.SelectedIndex;
            if (!string.IsNullOrWhiteSpace(this.txtSearch.Text))
            {
                // Every node, tickets included, is hidden first; only matching tickets and their
                // ancestors are then shown again.
                foreach (var node in this.GetAllNonFileNodes(new ExxNodeList(this.trvStructure.Nodes)))
                {
                    node.Visible = false;
                }

                var fileNodes = this.GetFileNodes(this.trvStructure.Nodes);
                if (mode == SearchMode.StartsWith)
                {
                    // In StartsWith mode a ticket matches when its text contains the search text,
                    // ignoring case. The other mode needs the whole text to be equal, again
                    // ignoring case.
                    foreach (var node in fileNodes)
                    {
                        if (!node.Text.ToLower().Contains(this.txtSearch.Text.ToLower()))
                        {
                            node.Visible = false;
                        }
                        else
                        {
                            node.Visible = true;
                            var extParentList = new List<ExxNode>();
                            var extParent = node.ExtendedParent;
                            while (extParent != null)
                            {
                                extParentList.Add(extParent);
                                extParent = extParent.ExtendedParent;
                            }
                            // Ancestors are collected from the ticket upward and then shown from
                            // the outermost one down. Each Expand therefore runs on a node whose
                            // own parent is already visible.
                            if (extParentList.Count > 0)
                            {
                                for (int j = extParentList.Count - 1; j >= 0; j--)
                                {
                                    extParentList[j].Visible = true;
                                    extParentList[j].Expand();
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (var node in fileNodes)
                    {
                        if (node.Text.ToLower() != this.txtSearch.Text.ToLower())
                        {
                            node.Visible = false;
                        }
                        else
                        {
                            node.Visible = true;
                            var extParentList = new List<ExxNode>();
                            var extParent = node.ExtendedParent;
                            while (extParent != null)
                            {
                                extParentList.Add(extParent);
                                extParent = extParent.ExtendedParent;
                            }
                            if (extParentList.Count > 0)
                            {
                                for (int j = extParentList.Count - 1; j >= 0; j--)
                                {
                                    extParentList[j].Visible = true;
                                    extParentList[j].Expand();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty or blank search makes every node visible again, but leaves nodes
                // expanded as they were.
                foreach (var node in this.GetAllNonFileNodes(new ExxNodeList(this.trvStructure.Nodes)))
                {
                    node.Visible = true;
                }

                var fileNodes = this.GetFileNodes(this.trvStructure.Nodes);
                foreach (var node in fileNodes)
                {
                    node.Visible = true;
                }
            }
            this.trvStructure.EndUpdate();
        }

        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            // New Font objects are built from the spinner value, which the designer limits to at
            // least 4 with two decimals. Family and style are kept for both the tree font and the
            // bold font.
            this.trvStructure.Font = new Font(this.trvStructure.Font.FontFamily, (float)this.numFontSize.Value, this.trvStructure.Font.Style);
            this.DirectoryFont = new Font(this.DirectoryFont.FontFamily, (float)this.numFontSize.Value, this.DirectoryFont.Style);
            // Only nodes listed in directoryNodes get the resized bold font. The Tickets Library
            // root keeps the font it was given at load time.
            foreach (var node in this.directoryNodes)
            {
                node.Font = this.DirectoryFont;
            }
        }

        private void btnOpenDialog_Click(object sender, EventArgs e)
        {
            // Modal dialog, disposed when it closes; nothing in this control changes afterwards.
            using (AllocationDataImportTemplateDialog EditorForm = new AllocationDataImportTemplateDialog())
            {
                EditorForm.ShowDialog();
            }
        }

        private FileData FileInformationToFileData(FileInformation info)
        {
            return new FileData() { Name = info.Name, Custodian = info.Custodian, Data = info.Data };
        }

        #region Ticket

        private void trvStructure_NodeMouseDown_1(object sender, RadTreeViewMouseEventArgs e)
        {
            // Only the right button opens a menu; all other buttons are left to the tree's normal
            // handling.
            if (e.OriginalEventArgs.Button != MouseButtons.Right)
            {
                return;
            }
            else
            {
                // The node is selected first because every menu handler reads
                // trvStructure.SelectedNode rather than the clicked node. The menu position adds
                // this control's Left and Top to the cursor's screen position.
                e.Node.Selected = true;
                var pt = new Point(Cursor.Position.X + this.Left, Cursor.Position.Y + this.Top);
                if (e.Node.Tag.ToString() == "custom")
                {
                    this.ctxViewTradeBlotter.Show(pt);
                }
                //TICKET
                else if (e.Node.Tag.ToString() == "ticket")
                {
                    var ticket = (e.Node as ExxNode).data as Ticket;

                    if (ticket.LockedStatus == 0)
                    {
                        // Items[2] is "Delete Ticket" in the designer's Edit, Copy, Delete order.
                        // It shows only when LockedStatus is 0, and Edit and Copy stay visible for
                        // locked tickets.
                        this.ctxChartFile.Items[2].Visibility = Telerik.WinControls.ElementVisibility.Visible;
                    }
                    else
                    {
                        this.ctxChartFile.Items[2].Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    }
                    this.ctxChartFile.Show(pt);
                }

                //TRADE

                else if (e.Node.Tag.ToString() == "fill group")
                {
                    // The group's parent is the ticket node. For a locked ticket no menu opens at
                    // all, so nothing can be created there.
                    if (((e.Node.Parent as ExxNode).data as Ticket).LockedStatus == 0)
                    {
                        this.ctxFillGroup.Show(pt);
                    }
                }
                else if (e.Node.Tag.ToString() == "trade")
                {
                    // A fill node's grandparent is the ticket node (fill, then Fill group, then
                    // ticket). Items[1] is "Delete Fill", shown only for unlocked tickets, while
                    // Edit stays available.
                    var ticket = (e.Node.Parent.Parent as ExxNode).data as Ticket;

                    if (ticket.LockedStatus == 0)
                    {
                        this.ctxFill.Items[1].Visibility = Telerik.WinControls.ElementVisibility.Visible;
                    }
                    else
                    {
                        this.ctxFill.Items[1].Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    }

                    this.ctxFill.Show(pt);
                }

                //ALLOCATION
                else if (e.Node.Tag.ToString() == "Allocation group")
                {
                    if (((e.Node.Parent as ExxNode).data as Ticket).LockedStatus == 0)
                    {
                        this.ctxAllocationGroup.Show(pt);
                    }
                }
                else if (e.Node.Tag.ToString() == "allocation")
                {
                    // Same pattern for allocations: the grandparent is the ticket, and Items[1]
                    // ("Delete Allocation") is hidden when the ticket is locked.
                    var ticket = (e.Node.Parent.Parent as ExxNode).data as Ticket;

                    if (ticket.LockedStatus == 0)
                    {
                        this.ctxAllocation.Items[1].Visibility = Telerik.WinControls.ElementVisibility.Visible;
                    }
                    else
                    {
                        this.ctxAllocation.Items[1].Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    }
                    this.ctxAllocation.Show(pt);
                }

                //RECONCILIATION
                else if (e.Node.Tag.ToString() == "Reconciliation group")
                {
                    if (((e.Node.Parent as ExxNode).data as Ticket).LockedStatus == 0)
                    {
                        this.ctxReconciliationGroup.Show(pt);
                    }
                }
                else if (e.Node.Tag.ToString() == "Reconciliation")
                {
                    // Same pattern for reconciliations; Items[1] is "Delete Reconciliation".
                    var ticket = (e.Node.Parent.Parent as ExxNode).data as Ticket;

                    if (ticket.LockedStatus == 0)
                    {
                        this.ctxReconciliation.Items[1].Visibility = Telerik.WinControls.ElementVisibility.Visible;
                    }
                    else
                    {
                        this.ctxReconciliation.Items[1].Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                    }
                    this.ctxReconciliation.Show(pt);
                }
            }
        }

        private void mnuEditChartName_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode as ExxNode;
            if (node == null)
            {
                return;
            }

            // control becomes true when any of the ticket's three group nodes has children,
            // meaning the ticket already has fills, allocations or reconciliations. The flag is
            // passed to the TradeTicket form.
            bool control = false;
            foreach (RadTreeNode n in node.Nodes)
            {
                if (n.Nodes.Count > 0)
                {
                    control = true; 
                    break;
                }
            }


            using (TradeTicket Trade = new TradeTicket(this.trvStructure, node, node.data as Ticket, false, this._ticketAndNodes, control, this.SymbolsData))
            {
                Trade.ShowDialog();
            }
        }
        private void mnuCopyTicket_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode as ExxNode;
            if (node == null)
            {
                return;
            }


            // Copying opens TradeTicket on the root node with the selected ticket as source. It
            // passes the same true flag that btnCreateTicket_Click uses with a null ticket.
            using (TradeTicket Trade = new TradeTicket(this.trvStructure, this.trvStructure.Nodes[0] as ExxNode, node.data as Ticket, true, this._ticketAndNodes, false, this.SymbolsData))
            {
                Trade.ShowDialog();
            }
        }
        private void mnuDeleteChart_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode;
            var xxNode = node as ExxNode;
            if (xxNode == null)
            {
                return;
            }
            // A ticket whose groups contain any fill, allocation or reconciliation cannot be
            // deleted; the user is told and nothing is sent to the service.
            foreach (RadTreeNode n in xxNode.Nodes)
            {
                if (n.Nodes.Count > 0)
                {
                    RadMessageBox.Show("This ticket has fills, allocations or reconciliations", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
            }

            if (RadMessageBox.Show("Will you really want to delete ticket " + node.Text + "?", "Question dialog",
                MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
            {
                string ticketID = (xxNode.data as Ticket).TicketId.ToString();

                using (var serv = new FormulasService.Service())
                {
                    // Each service call returns an empty string on success and an error message
                    // otherwise. On the first error the message is shown and the method stops, so
                    // deletions already done stay done and the node stays in the tree.
                    string ControlString = serv.DeleteTicket(frmMain.GInstance.UserDataBaseName, 
                                             ticketID);
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    ControlString = serv.DeleteTrades(frmMain.GInstance.UserDataBaseName, null, ticketID);
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    ControlString = serv.DeleteFile(frmMain.GInstance.UserDataBaseName, ticketID, null);
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    ControlString = serv.DeleteTrades(frmMain.GInstance.UserDataBaseName, null, ticketID);
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    ControlString = serv.DeleteTradeAllocations(frmMain.GInstance.UserDataBaseName, null, ticketID);
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    ControlString = serv.DeleteTradeAllocationDetails(frmMain.GInstance.UserDataBaseName, null, ticketID);
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    // The ticket is removed from its month node's Childs and Nodes. The month node
                    // stays even if it is now empty, and _ticketsData and _ticketAndNodes still
                    // hold the ticket.
                    this.trvStructure.BeginUpdate();
                    (xxNode.Parent as ExxNode).Childs.Remove(xxNode);
                    xxNode.Parent.Nodes.Remove(node);
                    this.trvStructure.EndUpdate();
                }
            }
        }
        #endregion
        #region Fill

        private void mnuCreateFill_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode as ExxNode;

            if (node == null)
            {
                return;
            }

      
            // The selected node is the Fill group. The shared _trades list is passed so the fill
            // form can work on the same list the tree was built from.
            using (TradeTicketFill tradeFill = new TradeTicketFill(this.trvStructure, node, this._trades, null, false, true))
            {
                tradeFill.ShowDialog();
            }
        }

        private void mnuEditFill_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode as ExxNode;
            if (node == null)
            {
                return;
            }

            var Trade = node.data as Trade;

            // The parent of a fill node is the Fill group, whose data is the ticket. control is
            // true only when that ticket is unlocked.
            bool control = ((node.Parent as ExxNode).data as Ticket).LockedStatus == 0;

            using (TradeTicketFill tradeFill = new TradeTicketFill(this.trvStructure, node, this._trades, Trade, true, control))
            {
                tradeFill.ShowDialog();
            }

        }

        private void mnuDeleteFill_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode;
            var xxNode = node as ExxNode;
            if (xxNode == null)
            {
                return;
            }

            if (RadMessageBox.Show("Will you really want to delete fill " + node.Text, "Question dialog", 
                MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
            {
                using (var serv = new FormulasService.Service())
                {
                    // The trade is deleted by its TradeId, with a null ticket id, so only this one
                    // fill is affected.
                    string ControlString = serv.DeleteTrades(frmMain.GInstance.UserDataBaseName, 
                                                             (xxNode.data as Trade).TradeId.ToString(), null);
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    // The trade is also removed from _trades, so allocation forms opened later do
                    // not offer it.
                    this._trades.Remove(xxNode.data as Trade);

                    this.trvStructure.BeginUpdate();
                    (xxNode.Parent as ExxNode).Childs.Remove(xxNode);
                    xxNode.Parent.Nodes.Remove(node);
                    this.trvStructure.EndUpdate();
                }
            }
        }

        #endregion
        #region Allocation

        /// <summary>
        /// async void, so an exception after the await goes to the UI thread's synchronization
        /// context, not to a caller. The form is shown without blocking only after ChangeData has
        /// finished, and it is never disposed here.
        /// </summary>
        private async void mnuCreateAllocation_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode as ExxNode;

            if (node == null)
            {
                return;
            }

            // The selected node is the Allocation group, whose data is the ticket. The trades
            // passed in are a new list filtered to this ticket.
            var ticket = node.data as Ticket;
            var trades = this._trades.Where(x => x.TicketId == ticket.TicketId).ToList();
            var tradeFill = new TradeTicketAllocation(this.trvStructure, node, ticket, trades, null, false, true);
            await tradeFill.ChangeData();
            tradeFill.Show();
        }

        private async void mnuEditAllocation_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode as ExxNode;
            if (node == null)
            {
                return;
            }
            // The ticket comes from data1 on the allocation node. Editing is allowed only when the
            // ticket's LockedStatus is 0.
            var ticket = node.data1 as Ticket;
            var trades = this._trades.Where(x => x.TicketId == ticket.TicketId).ToList();
            var allocation = node.data as TradeAllocation;

            var tradeFill = new TradeTicketAllocation(this.trvStructure, node, ticket, trades, allocation, true, ticket.LockedStatus == 0);
            await tradeFill.ChangeData();
            tradeFill.Show();

        }

        private void mnuDeleteAllocation_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode;
            var xxNode = node as ExxNode;
            if (xxNode == null)
            {
                return;
            }

            if (RadMessageBox.Show("Will you really want to delete allocation " + node.Text, "Question dialog", 
                MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
            {
                using (var serv = new FormulasService.Service())
                {
                    // The allocation header is deleted before its details. If the details call
                    // fails, the header is already gone while the node stays in the tree.
                    string ControlString = serv.DeleteTradeAllocations(frmMain.GInstance.UserDataBaseName, (xxNode.data as TradeAllocation).TradeAllocationId.ToString(), null);
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                    ControlString = serv.DeleteTradeAllocationDetails(frmMain.GInstance.UserDataBaseName, (xxNode.data as TradeAllocation).TradeAllocationId.ToString(), null);
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    this.trvStructure.BeginUpdate();
                    (xxNode.Parent as ExxNode).Childs.Remove(xxNode);
                    xxNode.Parent.Nodes.Remove(node);
                    this.trvStructure.EndUpdate();
                }
            }
        }

        #endregion
        #region Reconciliation

        private void mnuCreateReconciliation_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode as ExxNode;

            if (node == null)
            {
                return;
            }

            var ticket = node.data as Ticket;
            // The selected node is the Reconciliation group, whose data is the ticket. The form is
            // shown without blocking and is not disposed here.
            var tradeFill = new frmReconciliation(this.trvStructure, node, ticket, null, true);
            tradeFill.Show();
        }

        private void mnuEditReconciliation_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode as ExxNode;
            if (node == null)
            {
                return;
            }
            var ticket = node.data1 as Ticket;

            // Opens modally with the ticket from data1 and the reconciliation from data. Even for
            // unlocked tickets this menu item is labelled "Read Reconciliation".
            using (var tradeFill = new frmReconciliation(this.trvStructure, node, ticket, node.data as ReconciliationTop, false))
            {
                tradeFill.ShowDialog();
            }


        }

        private void mnuDeleteReconcoliation_Click(object sender, EventArgs e)
        {
            var node = this.trvStructure.SelectedNode;
            var xxNode = node as ExxNode;
            if (xxNode == null)
            {
                return;
            }

            if (RadMessageBox.Show("Will you really want to delete reconciliation " + node.Text, "Question dialog", 
                MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
            {
                using (var serv = new FormulasService.Service())
                {
                    // The header is deleted first, then the details. An error in either step stops
                    // the method with the node still in the tree.
                    string ControlString = serv.DeleteTradeReconciliation(
                        frmMain.GInstance.UserDataBaseName, 
                        (xxNode.data as ReconciliationTop).ReconciliationId.ToString());
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    ControlString = serv.DeleteTradeReconciliationDetails(
                        frmMain.GInstance.UserDataBaseName, 
                        (xxNode.data as ReconciliationTop).ReconciliationId.ToString());
                    if (ControlString != string.Empty)
                    {
                        RadMessageBox.Show(ControlString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }

                    this.trvStructure.BeginUpdate();
                    (xxNode.Parent as ExxNode).Childs.Remove(xxNode);
                    xxNode.Parent.Nodes.Remove(node);
                    this.trvStructure.EndUpdate();
                }
            }
        }

        private void mnuViewTradeBlotter_Click(object sender, EventArgs e)
        {
            // Non-modal report window, not owned by this control and not disposed here.
            var trade = new TradeTicketReport();
            trade.Show();
        }

        private void tlpSearch_Paint(object sender, PaintEventArgs e)
        {

        }
        #endregion

        private void btnCreateTicket_Click(object sender, EventArgs e)
        {
            // Creating a new ticket passes the root node and a null ticket, with the same true
            // flag that copying uses.
            using (TradeTicket Trade = new TradeTicket(this.trvStructure, this.trvStructure.Nodes[0] as ExxNode, null, true, this._ticketAndNodes, false, this.SymbolsData))
            {
                Trade.ShowDialog();
            }
        }

        private void btnBrokerManager_Click(object sender, EventArgs e)
        {
            // Modal with this control as owner, built on the main form's trading manager.
            using (var brokerManagerForm = new BrokerManagerDialog(frmMain.GInstance.TradingManager))
            {
                brokerManagerForm.ShowDialog(this);
            }
        }

        private void btnATEP_Click(object sender, EventArgs e)
        {
            var dataOrders = new Dictionary<string, OrdersATEP>();
            // If orders.xml exists under PathConstants.IxreTia, it is read as an array under an
            // "items" root and mapped from Name to Orders. A repeated Name makes ToDictionary
            // throw, and a missing file leaves an empty dictionary.
            if (File.Exists(Path.Combine(PathConstants.IxreTia, "orders.xml")))
            {
                var serializer = new XmlSerializer(typeof(ListOfOrdersATEP[]), new XmlRootAttribute { ElementName = "items" });
                using (var fs = new FileStream(Path.Combine(PathConstants.IxreTia, "orders.xml"), FileMode.Open))
                {
                    var ser = (ListOfOrdersATEP[])serializer.Deserialize(fs);
                    dataOrders = ser.ToDictionary(i => i.Name, i => i.Orders);
                }
            }

            // The dialog opens modally with a null first argument and an empty string; it is
            // disposed when it closes.
            using (var AutoTradeExecutionProfilesDialogForm = new AutoTradeExecutionProfilesDialog(null, dataOrders, ""))
            {
                AutoTradeExecutionProfilesDialogForm.ShowDialog().IsOk();
            }
        }

        private void btnPortfolioMasterAccountLink_Click(object sender, EventArgs e)
        {
            // Modal with this control as owner, built on the main form's trading manager.
            using (var portfolioManagerForm = new PortfolioManager(frmMain.GInstance.TradingManager))
            {
                portfolioManagerForm.ShowDialog(this);
            }
        }

        private void btnExecutionGroupsAndProfiles_Click(object sender, EventArgs e)
        {
            // Non-modal, owned by this control, and not disposed here.
            var executionGroupsAndProfilesForm = new ExecutionGroupsAndProfilesDialog();
            executionGroupsAndProfilesForm.Show(this);
        }

        private void btnSuitabilityAndTradeSizesDialog_Click(object sender, EventArgs e)
        {
            // Non-modal, owned by this control, and not disposed here.
            var talnetor = new TalnetorSuitabilityDialog();
            talnetor.Show(this);
        }
    }
}
