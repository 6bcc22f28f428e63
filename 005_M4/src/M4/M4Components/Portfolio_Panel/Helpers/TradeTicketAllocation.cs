/*
 * Builds the allocation of one trade ticket across accounts and posts it. The constructor stores
 * its inputs and loads custodians, interfaces, symbols, saved details and file settings from the
 * service. The caller then awaits ChangeData, which fills the remaining lists, loads Talnetor
 * lookups, restores a saved allocation and binds _results to the grid. Header controls push their
 * values into every row of _results, and the allocation price, amounts and total size are
 * recomputed from the ticket's trades and the RIC multiplier. Rows come from a CSV allocation file
 * attached to the ticket, and commissions can come from a custodial file that is parsed by
 * template definitions, mapped to RICs and translated. BtnAllocate_Click saves to the database,
 * uploads a CSV file and posts orders to Talnetor, each only when its checkbox is set.
 */
using CommonObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using CsvHelper;
using CsvHelper.Configuration;
using M4.FormulasService;
using static M4.M4Components.ImportDialog.AccountPositions;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Trading.Forms.TalnetorSD;
using M4.Data_Feed.Talnetor;
using M4.M4Components;
using Talnetor.Api.Models;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    using SymbolData = M4.M4Components.ImportDialog.AccountPositions.SymbolData;
    public partial class TradeTicketAllocation : RadForm
    {
        #region Members
        /// <summary>
        /// Tree node that receives the allocation. A new allocation is added beneath it, while an
        /// update renames this node itself and points it at the new object, so on update it must be
        /// the allocation node.
        /// </summary>
        private ExxNode _node;
        private List<TradingInterface> _tradingInterfaceList;
        /// <summary>
        /// Tree that owns _node; CreateNode wraps its changes in BeginUpdate and EndUpdate on it.
        /// </summary>
        private CutomUI.CorrectTreeView _trvStructure;
        private Ticket _ticket;
        /// <summary>
        /// Symbol records per custodian from the service. The RIC handler looks up the selected RIC
        /// here, and the custodial file handler matches file symbols against the records of the
        /// selected broker.
        /// </summary>
        private List<SymbolData> _RICToCustodians;
        /// <summary>
        /// Record for the selected RIC, or null when the RIC has none. The allocation file step
        /// reads its Currency, and a null here disables the file checkboxes.
        /// </summary>
        private SymbolData _RicToCustodian;
        /// <summary>
        /// Trades of the ticket. They limit which RICs are offered and feed the average price
        /// calculations.
        /// </summary>
        private List<Trade> _trades;
        /// <summary>
        /// Allocation being edited, null for a new one. Saving replaces it with a fresh object
        /// built from the header controls and keeps only its id.
        /// </summary>
        private TradeAllocation _tradeAllocation;
        /// <summary>
        /// Chooses between insert and update when saving, and between adding and renaming a tree
        /// node. It is cleared once a database save succeeds.
        /// </summary>
        private bool _isUpdate;
        /// <summary>
        /// Rows shown in the grid. AddData may replace this instance with saved details before
        /// ChangeData binds it, so the grid binds the final instance. Later handlers clear and
        /// refill it in place rather than replacing it, which keeps the binding intact.
        /// </summary>
        private BindingList<TradeTicketAllocationRow> _results = new BindingList<TradeTicketAllocationRow>();
        /// <summary>
        /// Rows removed with the delete column. On update their detail ids go to the service as the
        /// ids to drop.
        /// </summary>
        private BindingList<TradeTicketAllocationRow> _resultsDelete = new BindingList<TradeTicketAllocationRow>();
        /// <summary>
        /// Custodian id with "Code | Name" text for each broker, used to reach the Talnetor broker
        /// list by name. It differs from _Brokers below, which holds Talnetor ids and names.
        /// </summary>
        private List<(int, string)> _brokers = new List<(int, string)>();
        /// <summary>
        /// Shared Talnetor client, taken from the main form when the field is initialized, which
        /// happens before the constructor body runs.
        /// </summary>
        private TalnetorApi _talnetor = frmMain.GInstance.TalnetorApi;
        /// <summary>
        /// Talnetor orders for the ticket trade date. It stays null when Talnetor is disconnected;
        /// the note-only check reads it through a null-conditional operator.
        /// </summary>
        private List<Talnetor.Api.Models.AssetOrder> _assetOrders;
        /// <summary>
        /// Talnetor investor accounts, matched to rows by description and code.
        /// </summary>
        private List<Talnetor.Api.Models.InvestorAccount> _investors;
        /// <summary>
        /// Talnetor lookup lists of id and name, filled by addTalnetorData and searched by exact
        /// name when orders are built or checked.
        /// </summary>
        private List<IdNumberWithName> _assetTypes = new List<IdNumberWithName>();
        private List<IdNumberWithName> _Brokers = new List<IdNumberWithName>();
        private List<IdNumberWithName> _Types = new List<IdNumberWithName>();
        private List<IdNumberWithName> _TransmissionTypes = new List<IdNumberWithName>();
        private List<IdNumberWithName> _LimitTypes = new List<IdNumberWithName>();
        private List<IdNumberWithName> _ServiceTypes = new List<IdNumberWithName>();
        /// <summary>
        /// Custodial directory tree from the service. After AddData, Custodians holds the directory
        /// names and each child directory's Name holds the matching custodian entry, because the
        /// two are swapped position by position.
        /// </summary>
        private CustodialDataDownload _custodialData;
        /// <summary>
        /// Maps each custodian entry, after the swap, to its directory name. The template handler
        /// uses it to find the index of the custodian's directory.
        /// </summary>
        private Dictionary<string, string> _nameOFDirectory = new Dictionary<string, string>();
        private List<Custodians> _custodians;
        /// <summary>
        /// Translations for the selected broker, keyed by Talnetor property. AddTranslations
        /// rebuilds it on each broker change.
        /// </summary>
        private Dictionary<string, List<Translation>> _dictionaryOfTransactions = new Dictionary<string, List<Translation>>();
        /// <summary>
        /// Definitions of the chosen template. Each maps a Talnetor property to a file column in
        /// typeProperty, and the first entry's typeName names the file type.
        /// </summary>
        private List<TemplateDefinitionResult> _templateDefinitions;
        /// <summary>
        /// Parsed custodial files, one entry per file, each holding one dictionary per line keyed
        /// by column property.
        /// </summary>
        private List<GroupFileName> _filedata;
        /// <summary>
        /// Per-custodian trade type texts, used to match the buy or sell side of lines in a
        /// custodial file.
        /// </summary>
        private List<TradeType> _tradeTypes;
        private List<FileType> _fileTypes;
        private List<MainAndArchivedPath> _mainAndArchivedPathes;
        /// <summary>
        /// Date patterns found in file name structures, stored with month letters upper-cased so
        /// they parse as .NET date formats.
        /// </summary>
        private List<string> _dateFormats = new List<string>();
        private List<Talnetor.Api.Models.CurrencyOfTalnetor> _currencies;
        /// <summary>
        /// Currency ids from the database, used as a fallback when a file symbol has no RIC.
        /// </summary>
        private List<IdWithName> _currenciesOfTable;
        /// <summary>
        /// Stores the inputs, builds the grid columns and loads service data, but neither fills the
        /// allocation file list nor restores a saved allocation; ChangeData must be awaited after
        /// construction for that. isEnabled only governs the Allocate button.
        /// </summary>
        public TradeTicketAllocation(CutomUI.CorrectTreeView trvStructure, ExxNode Node, Ticket ticket, List<Trade> trades, TradeAllocation allocation = null, bool isUpdate = false, bool isEnabled = true)
        {
            _trvStructure = trvStructure;
            _node = Node;
            _ticket = ticket;
            _trades = trades;
            _isUpdate = isUpdate;
            _tradeAllocation = allocation;

            // Creates the controls; every line below that touches a control depends on this
            // running first.
            InitializeComponent();
            btnAllocate.Enabled = isEnabled;

            // When Talnetor is disconnected the lookup lists are never filled, so posting to it is
            // blocked.
            if(!_talnetor.IsConnected)
            {
                chkbxPMSAPI.Enabled = false;
            }
            this.Icon = IconHelper.ProgramIcon;
            // The spin editors are widened so computed prices and totals can be shown at any size;
            // the total also allows negative sums.
            numAllocationPrice.Maximum = decimal.MaxValue;
            numTotalSize.Maximum = decimal.MaxValue;
            numTotalSize.Minimum = decimal.MinValue;

            // AddColumns sets up the fixed grid columns and the delete command; AddData loads the
            // lookup data and may replace _results with saved details.
            AddColumns();
            AddData();
            // The Allocate and template buttons are wired here rather than in the designer code.
            btnAllocate.Click += (sender, args) => BtnAllocate_Click(sender, args);
            btnAllocationTemplates.Click += BtnAllocationTemplates_Click;
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Opens the template import dialog modally. Nothing it returns is read, and the template
        /// list is not reloaded afterwards.
        /// </summary>
        private void BtnAllocationTemplates_Click(object sender, EventArgs e)
        {
            using (var form = new AllocationDataImportTemplateDialog())
            {
                form.ShowDialog();
            }
        }


        /// <summary>
        /// Reflects the saved allocation in the tree. It runs only after both database saves have
        /// succeeded.
        /// </summary>
        private void CreateNode()
        {
            // The label is RIC, account count and allocation file, for example "ABC.N - 3 accounts
            // Allocation_A.csv".
            string RICWitnAllocation = _tradeAllocation.RIC + " - " + _tradeAllocation.NumberOfAccounts.ToString() + " accounts " + _tradeAllocation.AllocationFileSelect;
            if (!_isUpdate)
            {
                // The new node carries the allocation in data and the ticket in data1, and is
                // tagged "allocation" with a checkbox.
                ExxNode node = new ExxNode(RICWitnAllocation, InstrumentPanelEntityType.Symbol)
                { Tag = "allocation", CheckType = CheckType.CheckBox, data = _tradeAllocation, data1 = _ticket};

                _trvStructure.BeginUpdate();

                // The node is added to both the tree's Nodes collection and the ExxNode Childs
                // list, which are kept separately.
                _node.Nodes.Add(node);
                _node.Childs.Add(node);


                _trvStructure.EndUpdate();
            }
            else
            {
                _trvStructure.BeginUpdate();
                // On update the existing node is relabelled and given the new allocation object,
                // because saving replaced _tradeAllocation.
                _node.Name = RICWitnAllocation;
                _node.Text = RICWitnAllocation;
                _node.data = _tradeAllocation;
                _trvStructure.EndUpdate();
            }
        }
        /// <summary>
        /// As an async void handler it returns control to the UI at its first await, and the
        /// Talnetor part continues afterwards on the UI thread.
        /// </summary>
        private async void BtnAllocate_Click(object sender, EventArgs e)
        {
            // Each checked post method runs in turn: database, then allocation file, then Talnetor.
            // A failure in one returns before the later ones run.
            if (chkbxDataBase.Checked)
            {
                // Every header selection is required for a database save. If one is missing, the
                // whole handler returns without a message and no later step runs.
                if (cmbRIC.SelectedIndex == -1 || cmbTradeType.SelectedIndex == -1 || cmbOrderType.SelectedIndex == -1 || cmbBroker.SelectedIndex == -1 || cmbInterface.SelectedIndex == -1 || cmbAllocationPriceType.SelectedIndex == -1 || cmbAllocationFileSelect.SelectedIndex == -1)
                    return;

                // The old id is kept because the object is rebuilt below. A new allocation carries
                // 0 until the service returns its id.
                int oldId = 0;

                if (_isUpdate)
                {
                    oldId = _tradeAllocation.TradeAllocationId;
                }
                // NumberOfAccounts is the current row count, so rows removed with the delete
                // column are not counted.
                _tradeAllocation = new TradeAllocation
                {
                    TicketID = _ticket.TicketId,
                    RIC = cmbRIC.SelectedItem.Text,
                    TradeSide = IsBuyOrder ? "Buy" : "Sell",
                    TradeType = cmbTradeType.SelectedItem.Text,
                    OrderType = cmbOrderType.SelectedItem.Text,
                    Custodian_ID = (int)cmbBroker.SelectedItem.Value,
                    Custodian_Name = cmbBroker.SelectedItem.Text,
                    Interface = cmbInterface.SelectedItem.Text,
                    AllocationType = cmbAllocationPriceType.SelectedItem.Text,
                    AllocationPrice = numAllocationPrice.Value,
                    AllocationFileSelect = cmbAllocationFileSelect.SelectedItem.Text,
                    NumberOfAccounts = _results.Count
                };

                _tradeAllocation.TradeAllocationId = oldId;
                // One stream carries the header payload and then the detail payload; each is
                // rewound and copied into a byte array before sending.
                using (MemoryStream serializedData = new MemoryStream())
                using (Service _service = new Service())
                {
                    try
                    {
                        XmlSerializer formatter = new XmlSerializer(typeof(TradeAllocation));
                        formatter.Serialize(serializedData, _tradeAllocation);
                    }
                    catch (Exception)
                    {
                    }

                    serializedData.Position = 0;
                    byte[] data = new byte[serializedData.Length];
                    serializedData.Read(data, 0, (int)serializedData.Length);
                    string result = null;
                    if (!_isUpdate)
                    {
                        // A reply made only of digits is the new allocation id; any other reply is
                        // shown as the error text and stops the handler.
                        result = _service.SaveTradeAllocation(frmMain.GInstance.UserDataBaseName, data, _isUpdate);

                        if (result.All(char.IsDigit))
                        {
                            _tradeAllocation.TradeAllocationId = Convert.ToInt32(result);
                        }
                        else
                        {
                            RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        // Each row is stamped with the new header id, the ticket and the broker
                        // before the details are serialized, so the service can link them.
                        foreach (TradeTicketAllocationRow allocationDetail in _results)
                        {
                            allocationDetail.TradeAllocationID = _tradeAllocation.TradeAllocationId;
                            allocationDetail.TicketID = _ticket.TicketId;
                            allocationDetail.CustodianId = _tradeAllocation.Custodian_ID;
                        }

                        try
                        {
                            // SetLength(0) empties the stream so the detail list does not follow
                            // the header XML.
                            serializedData.SetLength(0);
                            XmlSerializer collectionSerializer = new XmlSerializer(typeof(List<TradeTicketAllocationRow>));
                            collectionSerializer.Serialize(serializedData, _results.ToList());
                        }
                        catch (Exception ex)
                        {
                            RadMessageBox.Show(ex.Message, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        serializedData.Position = 0;
                        data = new byte[serializedData.Length];
                        serializedData.Read(data, 0, (int)serializedData.Length);
                        // Inserts pass null as the ids to delete, and the reply must again be all
                        // digits.
                        result = _service.SaveTradeAllocationDetails(frmMain.GInstance.UserDataBaseName, data, _isUpdate, null);

                        if (!result.All(char.IsDigit))
                        {
                            RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }
                        CreateNode();
                    }

                    else
                    {
                        // On update the service is expected to answer "1", and the id taken from
                        // the old allocation is reused.
                        result = _service.SaveTradeAllocation(frmMain.GInstance.UserDataBaseName, data, _isUpdate);

                        if (result != "1")
                        {
                            RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        foreach (TradeTicketAllocationRow allocationDetail in _results)
                        {
                            allocationDetail.TradeAllocationID = _tradeAllocation.TradeAllocationId;
                            allocationDetail.TicketID = _ticket.TicketId;
                            allocationDetail.CustodianId = _tradeAllocation.Custodian_ID;
                        }

                        try
                        {
                            serializedData.SetLength(0);
                            XmlSerializer collectionSerializer = new XmlSerializer(typeof(List<TradeTicketAllocationRow>));
                            collectionSerializer.Serialize(serializedData, _results.ToList());
                        }
                        catch (Exception ex)
                        {
                            RadMessageBox.Show(ex.Message, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        serializedData.Position = 0;
                        data = new byte[serializedData.Length];
                        serializedData.Read(data, 0, (int)serializedData.Length);

                        // Deleted rows are sent as one text list that starts with 0. Deleting
                        // detail ids 57 and 58 gives "0 ,57 ,58"; with nothing deleted it is "0".
                        string oldIds = "0";
                        foreach (TradeTicketAllocationRow allocationDetail in _resultsDelete)
                        {
                            oldIds += " ," + allocationDetail.AllocationDetailID.ToString();
                        }
                        result = _service.SaveTradeAllocationDetails(frmMain.GInstance.UserDataBaseName, data, _isUpdate, oldIds);

   

                        if (!result.All(char.IsDigit))
                        {
                            RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }
                        CreateNode();
                    }

                    // After a successful database save the form is closed, and the handler then
                    // goes on to the file and Talnetor steps if they are checked.
                    _isUpdate = false;
                    Close();

                }
            }
       
            // Builds a CSV with one line per row, using the identifier chosen in cmbAllocateFile
            // as the security column, and uploads it with a ticket file record.
            if(chkbxAllocateFile.Checked)
            {
                if(cmbAllocateFile.SelectedIndex == -1)
                {
                    RadMessageBox.Show("You should select item in dropdownList  before save file", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }

                var allocateFileRows = new List<AllocateFileRow>();
                foreach (TradeTicketAllocationRow allocationDetail in _results)
                {
                    var allocateFiles = new AllocateFileRow()
                    {
                        BuySell = allocationDetail.TradeType,
                        Acct = allocationDetail.CustodialAccount,
                        CusipSecurity = cmbAllocateFile.SelectedItem.Text,
                        FillQty = (decimal)allocationDetail.Quantity,
                        Curr = _RicToCustodian.Currency.First().ToString()
                    };
                    allocateFileRows.Add(allocateFiles);
                }

                // The name is the current month number, day, month abbreviation, year and time,
                // then the first letter of the month abbreviation and the chosen identifier; month
                // text follows the current culture.
                string newpath = DateTime.Now.ToString("MM_ddMMMyyyy_HHmmss_") + DateTime.Now.ToString("MMM")[0] + "_" + cmbAllocateFile.SelectedItem.Text + ".csv";
                // The file is written locally first, read back as bytes and then deleted, so only
                // the upload keeps it.
                string path = Path.Combine(PathConstants.AllocationSuitabilityFiles, newpath);
                var cfg = new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    Delimiter = ",",
                };
                // CsvHelper writes a header line from the AllocateFileRow properties and then one
                // record per row.
                using (var writer = new StreamWriter(path))
                using (var csv = new CsvWriter(writer, cfg))
                {
                    csv.WriteRecords(allocateFileRows);
                }

                // The record stores only the file name, not the local path, with the current user
                // as uploader.
                var file = new TicketFile()
                {
                     TicketId = _ticket.TicketId,
                     File = newpath,
                     Date = DateTime.Now,
                     UploadedBy = frmMain.GInstance.UserName
                };

                using (MemoryStream serializedData = new MemoryStream())
                {
                    try
                    {
                        XmlSerializer formatter = new XmlSerializer(typeof(TicketFile));
                        formatter.Serialize(serializedData, file);
                    }
                    catch (Exception)
                    {
                    }
                    serializedData.Position = 0;
                    var data = new byte[serializedData.Length];
                    serializedData.Read(data, 0, (int)serializedData.Length);

                    System.IO.BinaryReader B = new System.IO.BinaryReader(File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Read));
                    B.BaseStream.Position = 0;
                    byte[] AttachFile = B.ReadBytes(Convert.ToInt32(B.BaseStream.Length));
                    B.Close();
                    File.Delete(path);

                    using (Service _service = new Service())
                    {
                        // PutFile sends the file bytes together with the XML record. A reply other
                        // than "1" is shown and stops the handler.
                        var result = _service.PutFile(AttachFile, data, frmMain.GInstance.UserDataBaseName);
                        if (result != "1")
                        {
                            RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }
                    }
                }
            }

            if (chkbxPMSAPI.Checked)
            {
                // Only the first asset returned for the RIC text is used, for both the asset id
                // and the asset type.
                var assets = await _talnetor.GetAssets(cmbRIC.SelectedItem.Text);
                // The asset type stays null when its name is missing from the Talnetor list; its
                // Value is read when the order is built.
                var assetType = _assetTypes.FirstOrDefault(x => x.Name == assets[0].AssetType)?.Id;

                // Every non-digit is removed from the Talnetor asset id before parsing, so "A-1234"
                // becomes 1234.
                int assetId = Convert.ToInt32(Regex.Replace(assets[0].AssetId, @"[^\d]+", ""));
                int tableBrokerId = (int)cmbBroker.SelectedItem.Value;
                // The table broker id is mapped to its "Code | Name" text, and the Talnetor broker
                // is found by that exact text. Talnetor broker names must therefore read "Code |
                // Name" for brokerId to be found.
                var brokerText = _brokers.FirstOrDefault(x => x.Item1 == tableBrokerId);
                var brokerId = _Brokers.FirstOrDefault(x => x.Name == brokerText.Item2)?.Id;

                // The Talnetor type is found by the exact trade type text in the combo, such as
                // "Sell Short".
                var type = _Types.FirstOrDefault(x => x.Name == cmbTradeType.SelectedItem.Text);
                // The Talnetor transmission type is derived from the interface text: text containing
                // "Called In" becomes "Phone", text containing "Email" becomes "Email", and
                // anything else becomes "-".
                string transmissionTypeName = cmbInterface.SelectedItem.Text.Contains("Called In") ? "Phone" : cmbInterface.SelectedItem.Text.Contains("Email") ? "Email" : "-";
                var transmissionType = _TransmissionTypes.FirstOrDefault(x => x.Name == transmissionTypeName);
                // The limit type is matched by the order type text, one of Market, Limit or Stop,
                // and the service type is always "Advisory".
                var limitType = _LimitTypes.FirstOrDefault(x => x.Name == cmbOrderType.SelectedItem.Text);
                var serviceType = _ServiceTypes.FirstOrDefault(x => x.Name == "Advisory");

                // Collects one line per row whose investor is missing. Those rows are skipped, the
                // rest are still sent, and the lines are shown together at the end.
                var errorMessage = "";

                // Only rows marked NONCHECK are sent, so rows already found in Talnetor are not
                // posted again. This relies on a TalnetorCheck having run after the rows were
                // loaded; a row with no mark is skipped.
                foreach (var item in _results.Where(x => x.ImageText == "NONCHECK"))
                {
                    // Investor matching trims both sides here, while the full Talnetor check
                    // compares the texts untrimmed.
                    var investor = _investors.FirstOrDefault(x => x.Description.Trim() == item.Account.Trim() && x.Code.Trim() == item.CustodialAccount.Trim());
                    if (investor == null)
                    {
                        errorMessage += "Talnetor doesn't have investor with this parameters -  Description: " + item.Account + ", Code: " + item.CustodialAccount + "\n";
                        continue;
                    }

                    // The note format "detailId | ticketId | allocation file" is the key that
                    // TalnetorCheck(true) looks for in Talnetor orders. For example, "57 | 812 |
                    // Allocation_A.csv". Changing the format here without changing it there makes
                    // every sent row show as unchecked.
                    var note = item.AllocationDetailID.ToString() + " | " + _ticket.TicketId.ToString() + " | " + cmbAllocationFileSelect.SelectedItem.Text;

                    // The currency is found by the investor's currency description, not by
                    // anything on the row.
                    var currencyId = _currencies.FirstOrDefault(x => x.Description == investor.Currency);
                    // Dates go out as yyyy-MM-dd text, and quantity, price and amount are read
                    // from the row's nullable values.
                    var assetOrder = new Talnetor.Api.Models.AssetOrder
                    {
                        TradeDate = _ticket.TradeDate.ToString("yyyy-MM-dd"),
                        AssetId = assetId,
                        AssetType = assetType.Value,
                        Symbol = item.RIC,
                        BrokerId = brokerId.Value,
                        InvestorId = investor.InvestorId,
                        InvestorAccountId = investor.InvestorAccountId,
                        CurrencyId = currencyId.CurrencyId,
                        Type = type.Id,
                        SettlementDate = _ticket.SettleDate.ToString("yyyy-MM-dd"),
                        Quantity = item.Quantity.Value,
                        Price = item.Price.Value,
                        TransmissionType = transmissionType.Id,
                        Note = note,
                        LimitType = limitType.Id,
                        Amount = item.Amount.Value,
                        ServiceType = serviceType.Id,
                        Commission = item.Comission
                    };

                    // Orders are sent one at a time; the loop waits for each one before the next.
                    await _talnetor.CreateAssetOrderAsync(assetOrder);
                }

                if (errorMessage != string.Empty)
                {
                    RadMessageBox.Show(errorMessage, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }

            // This is reached whether or not any step ran, so the form also closes when no
            // checkbox is set.
            Close();
        }

        /// <summary>
        /// Flipping the side rebuilds the trade type list through the IsBuyOrder setter, which
        /// drops any chosen trade type.
        /// </summary>
        private void picSide_Click(object sender, EventArgs e)
        {
            IsBuyOrder = !IsBuyOrder;
        }


        /// <summary>
        /// Each Talnetor combo entry is a pair of integer id and name. Asset orders are fetched for
        /// the ticket trade date only. When Talnetor is disconnected, the method returns before
        /// anything is fetched, leaving the lists empty or null.
        /// </summary>
        private async Task addTalnetorData()
        {
            if (!_talnetor.IsConnected)
                return;
            _currencies = await _talnetor.GetCurrencies();
            var metaData = await _talnetor.GetMetaData();

            foreach (var item in metaData.Combos.AssetType)
            {
                _assetTypes.Add(new IdNumberWithName { Id = (int)item[0].Integer.Value, Name = item[1].String });
            }
            foreach (var item in metaData.Combos.BrokerId)
            {
                _Brokers.Add(new IdNumberWithName { Id = (int)item[0].Integer.Value, Name = item[1].String });
            }
            foreach (var item in metaData.Combos.Type)
            {
                _Types.Add(new IdNumberWithName { Id = (int)item[0].Integer.Value, Name = item[1].String });
            }
            foreach (var item in metaData.Combos.TransmissionType)
            {
                _TransmissionTypes.Add(new IdNumberWithName { Id = (int)item[0].Integer.Value, Name = item[1].String });
            }
            foreach (var item in metaData.Combos.LimitType)
            {
                _LimitTypes.Add(new IdNumberWithName { Id = (int)item[0].Integer.Value, Name = item[1].String });
            }
            foreach (var item in metaData.Combos.ServiceType)
            {
                _ServiceTypes.Add(new IdNumberWithName { Id = (int)item[0].Integer.Value, Name = item[1].String });
            }

            _assetOrders = await _talnetor.GetAssetOrders(_ticket.TradeDate, _ticket.TradeDate);
            // Investor accounts are loaded in full, not filtered by the ticket.
            _investors = await _talnetor.GetInvestorAccountsInfoAsync();
        }

        /// <summary>
        /// Marks each row CHECK or NONCHECK. With CheckOnlyNote true a row is found in Talnetor by
        /// its note alone; with false, the order must also match asset, broker, types, investor,
        /// currency and the row's figures. As async void it cannot be awaited, so callers go on
        /// before a full check finishes.
        /// </summary>
        private async void TalnetorCheck(bool CheckOnlyNote)
        {
            if(CheckOnlyNote == true)
            {
                foreach (TradeTicketAllocationRow item in _results)
                {
                    // Built the same way as the note BtnAllocate_Click sends, from the detail id,
                    // the ticket id and the selected allocation file.
                    var note = item.AllocationDetailID.ToString() + " | " + _ticket.TicketId.ToString() + " | " + cmbAllocationFileSelect.SelectedItem.Text;

                    // The null-conditional read leaves every row NONCHECK when no orders were
                    // loaded.
                    if (_assetOrders?.AsParallel().FirstOrDefault(x => x.Note == note) != null)
                    {
                        item.Image = global::M4.Properties.Resources.CHECK;
                        item.ImageText = "CHECK";
                    }
                    else
                    {
                        item.Image = global::M4.Properties.Resources.NONCHECK;
                        item.ImageText = "NONCHECK";
                    }

                    // If any row is found in Talnetor, the header fields are locked so the
                    // allocation cannot be changed under orders that already exist. The check
                    // covers all of _results, so the last pass decides.
                    if (_results.Any(x => x.ImageText == "CHECK"))
                    {
                        EnableUserControls(false);
                    }
                    else
                    {
                        EnableUserControls(true);
                    }
                }

                return;
            }

            // The full check rebuilds the same lookups as the Talnetor step of BtnAllocate_Click,
            // so both must change together.
            var assets = await _talnetor.GetAssets(cmbRIC.SelectedItem.Text);
            var assetType = _assetTypes.FirstOrDefault(x => x.Name == assets[0].AssetType)?.Id;

            int assetId = Convert.ToInt32(Regex.Replace(assets[0].AssetId, @"[^\d]+", ""));
            int tableBrokerId = (int)cmbBroker.SelectedItem.Value;
            var brokerText = _brokers.FirstOrDefault(x => x.Item1 == tableBrokerId);
            var brokerId = _Brokers.FirstOrDefault(x => x.Name == brokerText.Item2)?.Id;

            var type = _Types.FirstOrDefault(x => x.Name == cmbTradeType.SelectedItem.Text);
            string transmissionTypeName = cmbInterface.SelectedItem.Text.Contains("Called In") ? "Phone" : cmbInterface.SelectedItem.Text.Contains("Email") ? "Email" : "-";
            IdNumberWithName transmissionType = _TransmissionTypes.FirstOrDefault(x => x.Name == transmissionTypeName);
            var limitType = _LimitTypes.FirstOrDefault(x => x.Name == cmbOrderType.SelectedItem.Text);
            var serviceType = _ServiceTypes.FirstOrDefault(x => x.Name == "Advisory");

            // The query is deferred, so it is evaluated again for each row inside the loop below.
            var matchingOrders = _assetOrders.AsParallel().Where(x => x.AssetType == assetType && x.AssetId == assetId && x.BrokerId == brokerId &&
                    x.Type == type.Id && x.TransmissionType == transmissionType.Id
                    && x.LimitType == limitType.Id && x.ServiceType == serviceType.Id);
            foreach (TradeTicketAllocationRow item in _results)
            {
                // Investor fields are compared untrimmed here, and a row with no investor is left
                // NONCHECK.
                var investor = _investors.FirstOrDefault(x => x.Description == item.Account && x.Code == item.CustodialAccount);
                var note = item.AllocationDetailID.ToString() + " | " + _ticket.TicketId.ToString() + " | " + cmbAllocationFileSelect.SelectedItem.Text;
                var currencyId = _currencies.FirstOrDefault(x => x.Description == investor?.Currency);

                // Quantity, price and amount must equal the Talnetor order exactly. Any rounding
                // difference leaves the row unchecked.
                if (investor != null && matchingOrders.AsParallel().FirstOrDefault(x => x.InvestorId == investor.InvestorId && x.InvestorAccountId == investor.InvestorAccountId && x.Note == note && x.CurrencyId == currencyId.CurrencyId &&
                                  x.Quantity == item.Quantity && x.Price == item.Price && x.Amount == item.Amount) != null)
                {
                    item.Image = global::M4.Properties.Resources.CHECK;
                    item.ImageText = "CHECK";
                }
                else
                {
                    item.Image = global::M4.Properties.Resources.NONCHECK;
                    item.ImageText = "NONCHECK";
                }

                if (_results.Any(x => x.ImageText == "CHECK"))
                {
                    EnableUserControls(false);
                }
                else
                {
                    EnableUserControls(true);
                }
            }
        }

        /// <summary>
        /// Only the header fields are locked. The file choice, the Talnetor checkbox and the allocate
        /// button stay usable.
        /// </summary>
        private void EnableUserControls(bool enabled)
        {
            cmbRIC.Enabled = enabled;
            picSide.Enabled = enabled;
            cmbTradeType.Enabled = enabled;
            cmbOrderType.Enabled = enabled;
            cmbBroker.Enabled = enabled;
            cmbInterface.Enabled = enabled;
            cmbAllocationPriceType.Enabled = enabled;
            numAllocationPrice.Enabled = enabled;
            // The database checkbox is disabled too. Disabling keeps its checked state, so a save
            // still runs if it was checked before the lock.
            chkbxDataBase.Enabled = enabled;

        }

        /// <summary>
        /// Fetches every lookup in one service session, then deserializes each reply that is not
        /// null. A null reply leaves that list null or empty.
        /// </summary>
        private void AddData()
        {
            byte[] custodians;
            byte[] TradingInterfaces;
            byte[] RicToCustodians;
            byte[] CustodialToSide;
            byte[] dtfill = null;
            byte[] custodialDirectories;
            byte[] tradeTypes;
            byte[] fileTypes;
            byte[] mainAndArchivePathes;

            using (Service _service = new Service())
            {
                custodians = _service.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
                TradingInterfaces = _service.GetTradingInterfaces(frmMain.GInstance.UserDataBaseName);
                RicToCustodians = _service.GetRICSymbolsWithISINNSINCUSIP(frmMain.GInstance.UserDataBaseName);
                CustodialToSide = _service.GetInstrumentsToCustodiansToTradeTicketFill(frmMain.GInstance.UserDataBaseName);
                // Saved details are fetched only when an existing allocation was passed in.
                if (_tradeAllocation != null)
                {
                    dtfill = _service.GetTradeAllocationDetails(frmMain.GInstance.UserDataBaseName, _tradeAllocation.TradeAllocationId.ToString());
                }
                custodialDirectories = _service.GetCustodialDirectories(frmMain.GInstance.UserDataBaseName, frmMain.LicenseKey, true);
                tradeTypes = _service.GetTranslationTradeTypeAllocation(frmMain.GInstance.UserDataBaseName);
                fileTypes = _service.GetFileTypes(frmMain.GInstance.UserDataBaseName);
                mainAndArchivePathes = _service.GetMainAndArchivePathes(frmMain.GInstance.UserDataBaseName, frmMain.GInstance.UserId);
            }

            if (custodians != null)
            {
            using (MemoryStream stream = new MemoryStream(custodians))
                {
                stream.Position = 0;
                XmlSerializer formatter = new XmlSerializer(typeof(List<Custodians>));
                _custodians = (List<Custodians>)formatter.Deserialize(stream);
                // Only custodians flagged as brokers are offered. The combo shows the code with
                // the id as its value, and _brokers keeps "Code | Name" for the Talnetor mapping.
                foreach (Custodians custodian in _custodians.Where(x => x.IsBroker == 1))
                {
                    _brokers.Add((custodian.Id, custodian.Code + " | " + custodian.Name));
                    // The combo shows the custodian code and keeps the id as its value; the
                    // Custodian_ID saved later is this value.
                    cmbBroker.Items.Add(new RadListDataItem(custodian.Code, custodian.Id));
                }
            }
            }

          
            if (TradingInterfaces != null)
            {
            using (MemoryStream stream = new MemoryStream(TradingInterfaces))
                {
                stream.Position = 0;
                    XmlSerializer formatter = new XmlSerializer(typeof(List<TradingInterface>));
                // Kept whole; the broker handler filters it by custodian id.
                _tradingInterfaceList =  (List<TradingInterface>)formatter.Deserialize(stream);

            }
            }

            if (RicToCustodians != null)
            {
                using (MemoryStream stream = new MemoryStream(RicToCustodians))
                {
                    stream.Position = 0;
                    XmlSerializer formatter = new XmlSerializer(typeof(List<RICSymbolWithAllProperties>));

                    // Only symbols that appear in the ticket's trades are offered. The join yields
                    // a symbol once per matching trade and Distinct drops the repeats. The whole
                    // symbol object is the item value, which ChangeAmount reads for its
                    // multiplier.
                    foreach (RICSymbolWithAllProperties symbol in ((List<RICSymbolWithAllProperties>)formatter.Deserialize(stream)).Join(_trades, r => r.Instrument_RIC, m => m.Instrument_RIC, (r, m) => r).Distinct())
                    {
                        cmbRIC.Items.Add(new RadListDataItem(symbol.Instrument_RIC, symbol));
                    }
                }
            }

            if (CustodialToSide != null)
            {
            using (MemoryStream stream = new MemoryStream(CustodialToSide))
                {
                stream.Position = 0;
                XmlSerializer formatter = new XmlSerializer(typeof(List<SymbolData>));
                _RICToCustodians = (List<SymbolData>)formatter.Deserialize(stream);
            }
            }

            // Saved details start as unchecked until a Talnetor check marks them.
            if (dtfill != null)
            {
                using (MemoryStream stream = new MemoryStream(dtfill))
            {
                    stream.Position = 0;
                    XmlSerializer formatter = new XmlSerializer(typeof(BindingList<TradeTicketAllocationRow>));
                    // This replaces the empty list created with the field, before ChangeData binds
                    // the grid.
                    _results = (BindingList<TradeTicketAllocationRow>)formatter.Deserialize(stream);
                    foreach (var item in _results)
                    {
                        item.Image = global::M4.Properties.Resources.NONCHECK;
                        item.ImageText = "NONCHECK";
                    }
                }
            }

            if (custodialDirectories != null)
            {
            using (MemoryStream stream = new MemoryStream(custodialDirectories))
                {
                stream.Position = 0;
                XmlSerializer formatter = new XmlSerializer(typeof(CustodialDataDownload));
                _custodialData = (CustodialDataDownload)formatter.Deserialize(stream);
                }
            // Swaps each custodian entry with the child directory name at the same position and
            // records the pair. For example, directory name D and custodian entry C at position 0
            // become Name C and Custodians[0] D, with _nameOFDirectory[C] = D. A repeated entry
            // keeps its first pair.
            if (_custodialData != null && _custodialData.Custodians.Count > 0)
            {
                for (int i = 0; i < _custodialData.Custodians.Count; i++)
                {
                    string temp = _custodialData.Data.ChildDirectories[i].Name;
                    _custodialData.Data.ChildDirectories[i].Name = _custodialData.Custodians[i];
                    _custodialData.Custodians[i] = temp;

                    if (!_nameOFDirectory.ContainsKey(_custodialData.Data.ChildDirectories[i].Name))
                        _nameOFDirectory.Add(_custodialData.Data.ChildDirectories[i].Name, temp);
                }
            }
            }

            if (tradeTypes != null)
            {
            using (MemoryStream stream = new MemoryStream(tradeTypes))
                {
                stream.Position = 0;
                XmlSerializer formatter = new XmlSerializer(typeof(List<TradeType>));
                _tradeTypes = (List<TradeType>)formatter.Deserialize(stream);
                }
            }

            if (fileTypes != null)
            {
            using (MemoryStream stream = new MemoryStream(fileTypes))
                {
                stream.Position = 0;
                XmlSerializer formatter = new XmlSerializer(typeof(List<FileType>));
                _fileTypes = (List<FileType>)formatter.Deserialize(stream);
                // Each file name structure is split on braces, and the first piece holding yy, mm
                // and dd is kept once, in lower case; "Trades_{yyyymmdd}.csv" gives "yyyymmdd".
                foreach (var fileType in _fileTypes)
                {
                    var array = fileType.FileNameStructure.Split('{', '}');
                    foreach (var item in array)
                    {
                        if (!_dateFormats.Contains(item.ToLower()) && (item.ToLower().Contains("yy") && item.ToLower().Contains("mm") && item.ToLower().Contains("dd")))
                        {
                            _dateFormats.Add(item.ToLower());
                            break;
                        }
                    }

                }
                // Every m becomes M, turning "yyyymmdd" into "yyyyMMdd", so a pattern cannot
                // express minutes.
                for (int i = 0; i < _dateFormats.Count; i++)
                {
                    _dateFormats[i] = _dateFormats[i].Replace('m', 'M');
                }
            }
            }

            if (mainAndArchivePathes != null)
            {
            using (MemoryStream stream = new MemoryStream(mainAndArchivePathes))
                {
                stream.Position = 0;
                XmlSerializer formatter = new XmlSerializer(typeof(List<MainAndArchivedPath>));
                _mainAndArchivedPathes = (List<MainAndArchivedPath>)formatter.Deserialize(stream);
            }
            }
        }

        /// <summary>
        /// Sum skips null quantities, and an empty list gives 0.
        /// </summary>
        private void ChangeTotalSize()
        {
            numTotalSize.Value = (decimal)_results.Sum(x => x.Quantity);  
        }

        /// <summary>
        /// Must be awaited by the caller once after construction. It fills the file and trade type
        /// lists, loads Talnetor data, restores a saved allocation and finally binds the grid.
        /// </summary>
        public async Task ChangeData()
        {
            // Only ticket files whose names end in "csv" and contain "Allocation" are offered.
            cmbAllocationFileSelect.Items.AddRange(_ticket.Files.Where(x => x.File.EndsWith("csv") && x.File.Contains("Allocation")).Select(x => x.File));

            // The buy-side list is added directly because IsBuyOrder starts true and its setter
            // only rebuilds the list when the value changes.
            cmbTradeType.Items.Add("Buy");
            cmbTradeType.Items.Add("Buy To Close");

            grdInstruments.VirtualMode = false;
            // The dates are appended to the label text in ddMMMyyyy form.
            lblSettleDate.Text += " " + _ticket.SettleDate.ToString("ddMMMyyyy");
            lblTradeDate.Text += " " + _ticket.TradeDate.ToString("ddMMMyyyy");
            cmbTicketId.Items.Add(_ticket.TicketId.ToString());
            cmbTicketId.SelectedIndex = 0;

         
            // This is awaited before the restore below, because TalnetorCheck needs the asset
            // orders.
            await addTalnetorData();

            if (_tradeAllocation != null)
            {
                // Restoring in this order matters because each selection fires its handler. The
                // side is set before the trade type is looked up, since the setter rebuilds that
                // list. The broker is set before the interface, since the broker handler refills
                // the interface list.
                cmbRIC.SelectedItem = cmbRIC.FindItemExact(_tradeAllocation.RIC, false);
                IsBuyOrder = _tradeAllocation.TradeSide == "Buy" ? true : false;
                cmbTradeType.SelectedItem = cmbTradeType.FindItemExact(_tradeAllocation.TradeType, false);
                cmbOrderType.SelectedItem = cmbOrderType.FindItemExact(_tradeAllocation.OrderType, false);
                cmbBroker.SelectedItem = cmbBroker.FindItemExact(_tradeAllocation.Custodian_Name, false);
                cmbInterface.SelectedItem = cmbInterface.FindItemExact(_tradeAllocation.Interface, false);
                cmbAllocationPriceType.SelectedItem = cmbAllocationPriceType.FindItemExact(_tradeAllocation.AllocationType, false);
                // Setting the price fires ValueChanged, which rewrites each row's price and amount
                // from this value.
                numAllocationPrice.Value = _tradeAllocation.AllocationPrice;

                // The handler is detached because it would clear _results and reload rows from the
                // CSV, replacing the saved details.
                cmbAllocationFileSelect.SelectedIndexChanged -= cmbAllocationFileSelect_SelectedIndexChanged;
                cmbAllocationFileSelect.SelectedItem = cmbAllocationFileSelect.FindItemExact(_tradeAllocation.AllocationFileSelect, false);
                cmbAllocationFileSelect.SelectedIndexChanged += cmbAllocationFileSelect_SelectedIndexChanged;

                ChangeTotalSize();
                // Not awaited. The note check needs the asset orders loaded above and the
                // allocation file restored just before.
                TalnetorCheck(true);

                // If the first row's settle date differs from the ticket's, every row takes the
                // ticket's settle date.
                if (_results.Count > 0 && _results[0].SettleDate.Date != _ticket.SettleDate.Date)
                {
                    foreach (var item in _results)
                    {
                        item.SettleDate = _ticket.SettleDate;
                    }
                }
            }

            grdInstruments.DataSource = _results;
            grdInstruments.EnableFiltering = true;
        }

        /// <summary>
        /// Uses the ticket trades for the selected RIC and broker whose side text is contained in
        /// the trade type, so "Sell Short" takes Sell trades. Index 0 gives a size-weighted
        /// average, index 1 a plain average of fill prices, and index 2 leaves the price editable
        /// and unchanged.
        /// </summary>
        private void ChangeAllocationPrice()
        {
            if (cmbRIC.SelectedIndex > -1 && cmbBroker.SelectedIndex > -1 && cmbTradeType.SelectedIndex > -1 && cmbAllocationPriceType.SelectedIndex > -1)
            {
                _ = (int)cmbBroker.SelectedItem.Value;
                List<Trade> trades = _trades.Where(x => x.Instrument_RIC == cmbRIC.SelectedItem.Text && x.Custodian_Name == cmbBroker.SelectedItem.Text
                                   && cmbTradeType.SelectedItem.Text.Contains(x.TradeSide)).ToList();
                decimal averagePrice = 0;

                if (cmbAllocationPriceType.SelectedIndex == 0)
                {
                    // Weighted average: fills of 100 at 10 and 300 at 12 give (1000 + 3600) / 400
                    // = 11.5. With no filled size the price is 0.
                    decimal count = trades.Sum(x => x.FilledSize);
                    averagePrice = count == 0 ? 0 : trades.Sum(x => x.FilledSize * x.FillPrice) / count;

                    numAllocationPrice.ReadOnly = true;
                }
                else if (cmbAllocationPriceType.SelectedIndex == 1)
                {
                    // Plain average: the same fills give (10 + 12) / 2 = 11, and 0 when no trade
                    // matches.
                    averagePrice = trades.Count == 0 ? 0 : trades.Average(x => x.FillPrice);

                    numAllocationPrice.ReadOnly = true;
                }
                else
                {
                    numAllocationPrice.ReadOnly = false;
                    return;
                }

                // Setting the value fires ValueChanged, which recomputes every row's amount and
                // price.
                numAllocationPrice.Value = averagePrice;
            }
        }

        /// <summary>
        /// Reloads the template list for the selected broker by its custodian name, and clears the
        /// file list because the files depend on the template.
        /// </summary>
        private void AddTemplates()
        {
            cmbTemplates.Items.Clear();
            cmbFiles.Items.Clear();

            Custodians custodian = GetCustodian();

            byte[] templates;
            using (Service _service = new Service())
            {
                templates = _service.GetTemplates(frmMain.GInstance.UserDataBaseName, custodian.Name, true);
            }

            if (templates != null)
            {
                using (MemoryStream stream = new MemoryStream(templates))
                {
                    stream.Position = 0;
                    XmlSerializer formatter = new XmlSerializer(typeof(List<Template>));
                    foreach (Template template in (List<Template>)formatter.Deserialize(stream))
                    {
                        // The item text is the template name and the value is its id, which the
                        // template handler passes back to the service.
                        cmbTemplates.Items.Add(new RadListDataItem(template.Name, template.Id));
                    }
                }
            }
        }

        /// <summary>
        /// Amount is quantity times allocation price times the RIC multiplier, so 200 at 11.5 with
        /// multiplier 100 gives 230000. A null quantity gives a null amount, and nothing changes
        /// while no RIC is selected.
        /// </summary>
        private void ChangeAmount()
        {
            if (cmbRIC.SelectedIndex > -1)
            {
                decimal multiplier = Convert.ToDecimal(((RICSymbolWithAllProperties)cmbRIC.SelectedItem.Value).Multiplier);
                foreach (TradeTicketAllocationRow item in _results)
                {
                    decimal? total = item.Quantity * numAllocationPrice.Value;
                    decimal multiplierValue = multiplier;

                    item.Amount = total * multiplierValue;
                }
            }
        }

        /// <summary>
        /// Returns null when no broker is selected or when its id is not in _custodians.
        /// </summary>
        private Custodians GetCustodian()
        {
            if (cmbBroker.SelectedItem != null)
            {
                int custodianId = (int)cmbBroker.SelectedItem.Value;
                return _custodians.FirstOrDefault(x => x.Id == custodianId);
            }

            return null;
        }

        /// <summary>
        /// Loads the template definitions, applies a constant commission if the template has one,
        /// then lists the broker's custodial files of the template's file type.
        /// </summary>
        private void cmbTemplates_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            Custodians custodian = GetCustodian();
            if(cmbTemplates.SelectedItem == null)
            {
                return;
            }

            byte[] definitions;
            using (Service _service = new Service())
            {
                definitions = _service.GetTemplateDefinitions(frmMain.GInstance.UserDataBaseName, cmbTemplates.SelectedItem.Value.ToString());
            }

            if (definitions != null)
            {
                using (MemoryStream stream = new MemoryStream(definitions))
                {
                    stream.Position = 0;
                    XmlSerializer formatter = new XmlSerializer(typeof(List<TemplateDefinitionResult>));
                    _templateDefinitions = (List<TemplateDefinitionResult>)formatter.Deserialize(stream);

                    cmbFiles.Items.Clear();

                    // A Commission definition of type Constant keeps its number in typeProperty,
                    // which becomes every row's commission; the number must be an integer.
                    var commission = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == "Commission" && x.typeName == "Constant");
                    if(commission != null)
                    {
                        int comission = Convert.ToInt32(commission.typeProperty);
                        foreach (var item in _results)
                        {
                            item.Comission = comission;
                        }
                    }

                    if (_templateDefinitions.Count > 0)
                    {
                        // The first definition's typeName is the file type, and files are kept
                        // when their names contain it.
                        string type = _templateDefinitions[0].typeName;

                        // The custodian name leads to its directory name, and that name's position
                        // in the swapped Custodians list is the index of its child directory.
                        string custodialName = _nameOFDirectory[custodian.Name];
                        int custodianIndex = _custodialData.Custodians.FindIndex(x => x == custodialName);

                        // The main path comes from the path entry whose show name equals the
                        // directory's ShowName.
                        string mainPropertyOfDirectory = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == _custodialData.Data.ChildDirectories[custodianIndex].ShowName).Main;
                        foreach (string file in _custodialData.Data.ChildDirectories[custodianIndex].Files.Where(x => x.Contains(type)))
                        {
                            // The listed name is the text before the first '(' with trailing
                            // spaces removed, and the value is that name under the main path.
                            string name = file.Split('(')[0].TrimEnd();

                            cmbFiles.Items.Add(new RadListDataItem(name, mainPropertyOfDirectory + @"\" + name));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the id of the file type the named file belongs to, or 0 when none is found,
        /// which the file handler reports as an error.
        /// </summary>
        private int getFileTypeId(string file)
        {
            // The candidates are all file types whose name equals the template's file type.
            var fileTypeResults = _fileTypes.Where(x => x.Name == _templateDefinitions[0].typeName).ToArray();
            // A single candidate with no start date is taken without reading any date.
            if (fileTypeResults.Length == 1 && fileTypeResults[0].DateFrom == null)
            {
                return fileTypeResults[0].Id;
            }

            DateTime date = DateTime.MinValue;
            bool status = false;
            string dateFileTypeFromDate = null;

            if (fileTypeResults != null && fileTypeResults.Length == 1)
            {
                // With one dated candidate, the date text is the first digit run left after the
                // type name is removed.
                dateFileTypeFromDate = Regex.Match(file.Replace(fileTypeResults[0].Name, ""), @"\d+").Value;
            }
            else if (fileTypeResults != null && fileTypeResults.Length > 1)
            {
                // With several candidates, each one that has a known date pattern takes the last
                // digits of the file's first digit run, as many as the pattern has letters. If the
                // name without those digits starts with the candidate's name before '.', '_' or '
                // ', the date text is read from the name with that type name removed.
                foreach (var fileType in fileTypeResults)
                {
                    string format = _dateFormats.FirstOrDefault(x => fileType.FileNameStructure.ToLower().Contains(x.ToLower()));
                    if (format == null)
                        continue;
                    string fileData = Regex.Match(file, @"\d+").Value;
                    int index = fileData.Length - format.Length;
                    if (index < 0)
                        continue;
                    fileData = fileData.Substring(index);
                    if (file.Replace(fileData, "").Split('.', '_', ' ')[0] == fileType.Name)
                    {
                        dateFileTypeFromDate = Regex.Match(file.Replace(fileType.Name, ""), @"\d+").Value;
                        break;
                    }
                }
            }
            else
            {
                // With no candidate, the first digit run of the whole name is used.
                dateFileTypeFromDate = Regex.Match(file, @"\d+").Value;
            }

            // The date text is tried against every pattern with the en-US culture, and the first
            // pattern that parses wins.
            foreach (string format in _dateFormats)
            {
                if (DateTime.TryParseExact(dateFileTypeFromDate, format, new CultureInfo("en-US"), DateTimeStyles.None, out date))
                {
                    status = true;
                    break;
                }
            }

            if (!status)
            {
                // Failing that, each piece of the name split on '_' and '.' is tried against every
                // pattern.
                foreach (var item in file.Split('_', '.'))
                {
                    foreach (string format in _dateFormats)
                    {
                        if (DateTime.TryParseExact(item, format, new CultureInfo("en-US"), DateTimeStyles.None, out date))
                        {
                            status = true;
                            break;
                        }
                    }
                    if (status)
                        break;
                }
            }

            if (status)
            {
                // The parsed date picks the candidate whose DateFrom to DateTo range contains it,
                // ends included. An unparsed date, or no such range, gives 0.
                FileType fileTypeResult = fileTypeResults.FirstOrDefault(x => x.DateFrom != null && x.DateFrom <= date && x.DateTo != null && x.DateTo >= date);

                if (fileTypeResult != null)
                {
                    return fileTypeResult.Id;
                }
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Fetches the selected file through the service and parses it into _filedata by the file
        /// type's definitions: delimited files are split by the separator, and flat files are cut
        /// at fixed offsets.
        /// </summary>
        private void GetFile(int fileTypeId)
        {
            List<FileInformation> fileInformations;
            List<string> newFilenames = new List<string>();

            // The item value is the full path built by the template handler.
            newFilenames.Add((string)cmbFiles.SelectedItem.Value);

            using (Service _service = new Service())
            {
            using (MemoryStream serializedData = new MemoryStream())
                {
                    try
                    {
                        XmlSerializer formatter = new XmlSerializer(typeof(List<string>));
                        formatter.Serialize(serializedData, newFilenames);
                    }
                    catch (Exception)
                    {
                    }

                    serializedData.Position = 0;
                    byte[] dataDefinition = new byte[serializedData.Length];
                    serializedData.Read(dataDefinition, 0, (int)serializedData.Length);

                    var filesInformation = _service.GetInformationOfFiles(dataDefinition);
                    MemoryStream stream = new MemoryStream(filesInformation);
                    stream.Position = 0;
                    XmlSerializer filesSerializer = new XmlSerializer(typeof(List<FileInformation>));
                    fileInformations = (List<FileInformation>)filesSerializer.Deserialize(stream);
                }

                var fileTypeDefinitionsData = _service.GetFileTypeDefinitions(frmMain.GInstance.UserDataBaseName, fileTypeId);
                MemoryStream definitionStream = new MemoryStream(fileTypeDefinitionsData);
                definitionStream.Position = 0;
                XmlSerializer definitionSerializer = new XmlSerializer(typeof(FileTypeDefinitionWithSeparator));
                FileTypeDefinitionWithSeparator fileTypeDefinitions = (FileTypeDefinitionWithSeparator)definitionSerializer.Deserialize(definitionStream);

                // A '\0' separator stands for a flat file. Otherwise the separator is the
                // character between the first pair of double quotes in the setting, so Comma ","
                // gives ','.
                char separator = '\0';

                if (fileTypeDefinitions.Separator != "FlatFile")
                {
                    separator = Convert.ToChar(fileTypeDefinitions.Separator.Split('"')[1]);

                }

                var files = fileInformations.ConvertAll<FileData>(FileInformationToFileData);

                // Replaced on each call, so earlier parsed files are dropped.
                _filedata = new List<GroupFileName>();

                foreach (var file in files)
                {
                    GroupFileName groupFilename = null;
                    groupFilename = new GroupFileName
                    {
                        FileName = file.Name,
                    };
                    _filedata.Add(groupFilename);

                    // Lines are split on '\n' with empty ones dropped; a trailing '\r' is removed
                    // when fields are read.
                    List<string> splt = file.Data.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // An empty file still gets one row with every property blank, so later lookups
                    // by property name find empty text rather than a missing key.
                    if (splt.Count == 0)
                    {
                        var rowValues = new Dictionary<string, ValueAndTalnetorProperty>();
                            groupFilename.FileDictionary.Add(rowValues);

                        foreach (var item in fileTypeDefinitions.Property)
                        {
                            rowValues.Add(item.Property, new ValueAndTalnetorProperty(""));
                        }


                        continue;
                    }
                    if (fileTypeDefinitions.Separator != "FlatFile")
                    {
                        // FirstData is the 1-based line of the first data row, so FirstData 2
                        // drops one header line and FirstData 1 drops none.
                        splt.RemoveRange(0, fileTypeDefinitions.FirstData - 1);

                        foreach (var row in splt)
                        {
                            Dictionary<string, ValueAndTalnetorProperty> rowValues = new Dictionary<string, ValueAndTalnetorProperty>();
                                groupFilename.FileDictionary.Add(rowValues);

                            var values = row.TrimEnd('\r').Split(separator);

                            for (int i = 0; i < fileTypeDefinitions.Property.Count; i++)
                            {
                                // A line with fewer fields than definitions gets empty text for
                                // the missing ones.
                                rowValues.Add(fileTypeDefinitions.Property[i].Property, values.Length > i ? new ValueAndTalnetorProperty(values[i]) : new ValueAndTalnetorProperty(""));
                            }

                        }
                        continue;

                    }

                    // Flat-file lines are parsed in parallel, so rows are added in no fixed order;
                    // the lock guards the shared row list.
                    Parallel.ForEach(splt, (row, state) =>
                    {
                        Dictionary<string, ValueAndTalnetorProperty> rowValues = new Dictionary<string, ValueAndTalnetorProperty>();

                            lock (groupFilename)
                            {
                                groupFilename.FileDictionary.Add(rowValues);
                            }

                        // A field ends at Offset - 1 + Length, because Offset is 1-based. With
                        // Offset 6 and Length 3 it ends at 8, so a 7-character row takes a
                        // non-decimal field from its offset to the end of the line.
                        for (int i = 0; i < fileTypeDefinitions.Property.Count; i++)
                        {
                            // A field that starts past the end of the line is empty. Here and
                            // below, a second field with the same property name is stored under
                            // that name plus a space.
                            if (fileTypeDefinitions.Property[i].Offset > row.Length)
                            {
                                if (rowValues.ContainsKey(fileTypeDefinitions.Property[i].Property))
                                {
                                    rowValues.Add(fileTypeDefinitions.Property[i].Property + " ", new ValueAndTalnetorProperty(""));
                                    continue;
                                }
                                rowValues.Add(fileTypeDefinitions.Property[i].Property, new ValueAndTalnetorProperty(""));
                                continue;
                            }

                            if (fileTypeDefinitions.Property[i].Offset - 1 + fileTypeDefinitions.Property[i].Length > row.Length && !fileTypeDefinitions.Property[i].Type.ToLower().Contains("decimal"))
                            {
                                if (rowValues.ContainsKey(fileTypeDefinitions.Property[i].Property))
                                {
                                    rowValues.Add(fileTypeDefinitions.Property[i].Property + " ", new ValueAndTalnetorProperty(row.Substring(fileTypeDefinitions.Property[i].Offset - 1).Trim()));
                                    continue;
                                }
                                rowValues.Add(fileTypeDefinitions.Property[i].Property, new ValueAndTalnetorProperty(row.Substring(fileTypeDefinitions.Property[i].Offset - 1).Trim()));
                                continue;
                            }

                            // The length is cut at the end of the line so that Substring stays in
                            // range.
                            string raw = row.Substring(fileTypeDefinitions.Property[i].Offset - 1, Math.Min(fileTypeDefinitions.Property[i].Length, row.Length - fileTypeDefinitions.Property[i].Offset + 1));
                            string data = raw.Trim();

                            data.DeepCopy();

                            // Implied-decimal fields (the type contains "decimal" and the text has
                            // no '.' or '?') get a point inserted. The place count is counted from
                            // the right edge of the text read, leaving out leading spaces and a CR
                            // (missing leading digits become zeros), and the first number in the
                            // type text gives the number of places. A 10-wide field with 2 places
                            // turns "0000012345" into "00000123.45", which becomes 123.45. For a
                            // trailing-sign field, "0000012345-" becomes "-0000012345" and then
                            // -123.45. An unsigned value in a trailing-sign field takes signOffset
                            // 1, which moves the point one place left to allow for the empty sign
                            // column. A blank field becomes "0".
                            if (fileTypeDefinitions.Property[i].Type.ToLower().Contains("decimal") && !data.Contains(".") && !data.Contains("?"))
                            {
                                int signOffset = 0;
                                if (!String.IsNullOrWhiteSpace(data))
                                {
                                    if (fileTypeDefinitions.Property[i].Type.Contains("Trailing Sign"))
                                    {
                                        if (data.Contains("-"))
                                        {
                                            data = data.Replace("-", "");
                                            data = "-" + data;
                                        }
                                        else
                                        {
                                            signOffset++;
                                        }

                                        data = data.Trim();
                                    }

                                    int decimalPlaces = Convert.ToInt32(Regex.Match(fileTypeDefinitions.Property[i].Type, @"\d+", RegexOptions.Compiled).Value); data = ctlScheduler.CustodialDataEvent.InsertImpliedPoint(data, raw.TrimStart().TrimEnd('\r').Length - decimalPlaces - signOffset); data = Convert.ToDecimal(data, new System.Globalization.CultureInfo("en-US")).ToString();
                                }
                                else
                                {
                                    data = "0";
                                }
                            }
                            if (rowValues.ContainsKey(fileTypeDefinitions.Property[i].Property))
                            {
                                rowValues.Add(fileTypeDefinitions.Property[i].Property + " ", new ValueAndTalnetorProperty(data));
                            }
                            else
                            {
                                rowValues.Add(fileTypeDefinitions.Property[i].Property, new ValueAndTalnetorProperty(data));
                            }


                        }

                    });

                }
            }
        }

        /// <summary>
        /// Replaces file values with Talnetor values for each property that has translations and a
        /// column mapped in the template.
        /// </summary>
        public void Translate()
        {
            foreach (var groupFilename in _filedata)
            {
                foreach (var row in groupFilename.FileDictionary)
                {
                    foreach (var key in _dictionaryOfTransactions.Keys)
                    {
                        string fileProperty = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == key)?.typeProperty;

                        if (fileProperty != null)
                        {
                            // Translations are chosen by the cell's value as it stands before this
                            // property is translated.
                            var translations = _dictionaryOfTransactions[key].Where(x => x.Filevalue == row[fileProperty].Value).ToList();
                            if (translations.Count > 0)
                            {
                                foreach (var translation in translations)
                                {
                                    if (translation.TranslationConditions == null)
                                    {
                                        row[fileProperty].Value = translation.TalnetorValue;
                                        continue;
                                    }

                                    bool status = false;
                                    double left = 0, right = 0;
                                    // Conditions split on braces, pipes and spaces into triples of
                                    // column, operator and value, so "{Side} = {B}" gives Side, =,
                                    // B. Because spaces split too, a compared value cannot contain
                                    // a space.
                                    var conditions = translation.TranslationConditions.Split(new char[] { '{', '}', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                    conditions.RemoveAll(x => string.IsNullOrWhiteSpace(x));
                                    // Every triple must hold: any failed test reaches a branch
                                    // that sets status false and stops the loop. Equality tests
                                    // compare the trimmed text of the named column with the
                                    // literal.
                                    for (int i = 0; i < conditions.Count; i += 3)
                                    {
                                        if (conditions[i + 1].Trim() == "=" && row[conditions[i]].Value.Trim() == conditions[i + 2].Trim())
                                        {
                                            status = true;
                                        }
                                        else if (conditions[i + 1].Trim() == "!=" && row[conditions[i]].Value.Trim() != conditions[i + 2].Trim())
                                        {
                                            status = true;
                                        }
                                        else if (conditions[i + 1].Trim() == ">")
                                        {
                                            // For ordering tests each side is a number if it
                                            // parses; otherwise it is the value of the column of
                                            // that name, converted to double.
                                            if (!double.TryParse(conditions[i].Trim(), out left))
                                            {
                                                left = Convert.ToDouble(row[conditions[i]].Value.Trim());
                                            }

                                            if (!double.TryParse(conditions[i + 2].Trim(), out right))
                                            {
                                                right = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
                                            }

                                            if (left > right)
                                            {
                                                status = true;
                                                continue;
                                            }

                                            status = false;
                                            break;
                                        }
                                        else if (conditions[i + 1].Trim() == "<")
                                        {
                                            if (!double.TryParse(conditions[i].Trim(), out left))
                                            {
                                                left = Convert.ToDouble(row[conditions[i]].Value.Trim());
                                            }

                                            if (!double.TryParse(conditions[i + 2].Trim(), out right))
                                            {
                                                right = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
                                            }

                                            if (left < right)
                                            {
                                                status = true;
                                                continue;
                                            }

                                            status = false;
                                            break;
                                        }
                                        else if (conditions[i + 1].Trim() == ">=")
                                        {
                                            if (!double.TryParse(conditions[i].Trim(), out left))
                                            {
                                                left = Convert.ToDouble(row[conditions[i]].Value.Trim());
                                            }

                                            if (!double.TryParse(conditions[i + 2].Trim(), out right))
                                            {
                                                right = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
                                            }

                                            if (left >= right)
                                            {
                                                status = true;
                                                continue;
                                            }

                                            status = false;
                                            break;
                                        }
                                        else if (conditions[i + 1].Trim() == "<=")
                                        {
                                            if (!double.TryParse(conditions[i].Trim(), out left))
                                            {
                                                left = Convert.ToDouble(row[conditions[i]].Value.Trim());
                                            }

                                            if (!double.TryParse(conditions[i + 2].Trim(), out right))
                                            {
                                                right = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
                                            }

                                            if (left <= right)
                                            {
                                                status = true;
                                                continue;
                                            }

                                            status = false;
                                            break;
                                        }
                                        else
                                        {
                                            status = false;
                                            break;
                                        }
                                    }

                                    if (status)
                                    {
                                        row[fileProperty].Value = translation.TalnetorValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fills commissions from a custodial file: finds its file type, parses it, maps symbols to
        /// RICs and translates values, then gives each row the commission of the matching file
        /// line.
        /// </summary>
        private void cmbFiles_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            int fileTypeId = getFileTypeId(cmbFiles.SelectedItem.Text);

            if (fileTypeId == 0)
            {
                RadMessageBox.Show("can't find FileType", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);

                return;
            }
            GetFile(fileTypeId);

            // _filedata holds one entry per returned file, so this fires only when the service
            // returns no file.
            if (_filedata.Count == 0)
            {
                RadMessageBox.Show("File is empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);

                return;
            }
            GetCurrencies();
            var property = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == "RIC");
            var custodian = GetCustodian();
                // Symbol records of the selected broker; file symbols are matched only against
                // these.
                var currenctCustodian = _RICToCustodians.Where(x => x.CustodianId == custodian.Id).ToList();
            if ((currenctCustodian != null && currenctCustodian.Count > 0) || (_currenciesOfTable != null && _currenciesOfTable.Count > 0))
            {
                foreach (var groupFilename in _filedata)
                {
                    // Each row's RIC cell becomes the matched symbol's RIC, or else a currency id
                    // matched without case, or else the value followed by " hasn't RIC", which
                    // then matches no allocation row.
                    Parallel.ForEach(groupFilename.FileDictionary, row =>
                    {
                    if (currenctCustodian != null && currenctCustodian.Count > 0)
                    {
                        var symbol = currenctCustodian.FirstOrDefault(x =>
                        (x.CustodianSymbol == row[property.typeProperty].Value) ||
                        (!string.IsNullOrWhiteSpace(x.ConId) && x.ConId == row[property.typeProperty].Value) ||
                        (!string.IsNullOrWhiteSpace(x.Propert2) && x.Propert2 == row[property.typeProperty].Value) ||
                        (!string.IsNullOrWhiteSpace(x.Propert3) && x.Propert3 == row[property.typeProperty].Value) ||
                        (!string.IsNullOrWhiteSpace(x.Propert4) && x.Propert4 == row[property.typeProperty].Value) ||
                        (!string.IsNullOrWhiteSpace(x.Propert5) && x.Propert5 == row[property.typeProperty].Value));

                        var currency = _currenciesOfTable.FirstOrDefault(x => x.Id.ToLower() == row[property.typeProperty].Value.ToLower());

                        row[property.typeProperty].Value = (symbol != null ? symbol.RIC : currency != null ? currency.Id : row[property.typeProperty].Value + " hasn't RIC");
                    }
                });
                }
            }

            // Translation runs after RIC mapping, so translation values and conditions on that
            // column see the RIC.
            Translate();

            List<TradeTicketAllocationRow> fileData = new List<TradeTicketAllocationRow>();
            CultureInfo provider = CultureInfo.InvariantCulture;

            // Only the first parsed file is read into rows.
            foreach (var row in _filedata[0].FileDictionary)
            {
                TradeTicketAllocationRow fileRow = new TradeTicketAllocationRow();

                foreach (var definition in _templateDefinitions)
                {
                    switch (definition.talnetorProperty)
                    {
                        case "CustodialAccount":
                            fileRow.CustodialAccount = row[definition.typeProperty].Value;
                            break;
                        case "RIC":
                            fileRow.RIC = row[definition.typeProperty].Value;
                            break;
                        case "TradeType":
                            fileRow.TradeType = row[definition.typeProperty].Value;
                            break;
                        case "TradeDate":
                            // Dates are parsed with the definition's template minus its "DateTime
                            // - " prefix, so "DateTime - yyyyMMdd" uses yyyyMMdd. An empty cell
                            // becomes DateTime.MinValue, and empty numbers become 0.
                            fileRow.TradeDate = string.IsNullOrEmpty(row[definition.typeProperty].Value) == true ? DateTime.MinValue : DateTime.ParseExact(row[definition.typeProperty].Value, definition.TypeDateTemplate.Replace("DateTime - ", ""), provider);
                            break;
                        case "SettleDate":
                            fileRow.SettleDate = string.IsNullOrEmpty(row[definition.typeProperty].Value) == true ? DateTime.MinValue : DateTime.ParseExact(row[definition.typeProperty].Value, definition.TypeDateTemplate.Replace("DateTime - ", ""), provider);
                            break;
                        case "Quantity":
                            fileRow.Quantity = string.IsNullOrEmpty(row[definition.typeProperty].Value) == true ? 0 : Convert.ToDecimal(row[definition.typeProperty].Value);
                            break;
                        case "Price":
                            fileRow.Price = string.IsNullOrEmpty(row[definition.typeProperty].Value) == true ? 0 : Convert.ToDecimal(row[definition.typeProperty].Value);
                            break;
                        case "Commission":
                            fileRow.Comission = string.IsNullOrEmpty(row[definition.typeProperty].Value) == true ? 0 : Convert.ToDecimal(row[definition.typeProperty].Value);
                            break;
                    }
                }

                fileData.Add(fileRow);
            }

            // The custodian's buy or sell text for the current side, trimmed and lower-cased, is
            // what file trade types must equal.
            TradeType type = _tradeTypes.FirstOrDefault(x => x.Custodian_ID == custodian.Id);
            string tradeType = IsBuyOrder ? type.BuySide.Trim().ToLower() : type.SellSide.Trim().ToLower();
            // For each allocation row the file rows are filtered by every mapped property.
            // Quantities compare by absolute value, so a file line of -200 matches a row of 200.
            // The first match's absolute commission is used, and no match sets the commission to
            // null.
            foreach (var item in _results)
            {
                IEnumerable<TradeTicketAllocationRow> rows = fileData.DeepCopy();
                foreach (var definition in _templateDefinitions)
                {
                    switch (definition.talnetorProperty)
                    {
                        case "CustodialAccount":
                            rows = rows.Where(x => x.CustodialAccount.Trim() == item.CustodialAccount.Trim());
                            break;
                        case "RIC":
                            rows = rows.Where(x => x.RIC.Trim() == item.RIC.Trim());
                            break;
                        case "TradeType":
                            rows = rows.Where(x => x.TradeType.Trim().ToLower() == tradeType);
                            break;
                        case "TradeDate":
                            rows = rows.Where(x => x.TradeDate.Date == item.TradeDate.Date);
                            break;
                        case "SettleDate":
                            rows = rows.Where(x => x.SettleDate.Date == item.SettleDate.Date);
                            break;
                        case "Quantity":
                            rows = rows.Where(x => Math.Abs((decimal)x.Quantity) == item.Quantity);
                            break;
                        case "Price":
                            rows = rows.Where(x => x.Price == item.Price);
                            break;
                    }
                }
                item.Comission = rows.Count() > 0 ? (decimal?)Math.Abs(rows.First().Comission.Value) : null;
            }
        }

        /// <summary>
        /// Reads the currency ids from the database; if the reply cannot be deserialized, the list
        /// is left empty rather than null.
        /// </summary>
        public void GetCurrencies()
        {
            using (Service _service = new Service())
            {
                MemoryStream stream = null;
                var result = _service.GetCurrencies(frmMain.GInstance.UserDataBaseName);

                stream = new MemoryStream(result);
                stream.Position = 0;
                try
                {
                    XmlSerializer formatter = new XmlSerializer(typeof(List<IdWithName>));
                    _currenciesOfTable = formatter.Deserialize(stream) as List<IdWithName>;
                }
                catch (Exception)
                {
                    _currenciesOfTable = new List<IdWithName>();
                }
            }
        }

        private FileData FileInformationToFileData(FileInformation info)
        {
            FileData file = new FileData
            {
                Name = info.Name,
                Custodian = info.Custodian,
                Data = info.Data
            };

            return file;
        }

        /// <summary>
        /// Translations are grouped by Talnetor property. The previous broker's groups are cleared
        /// only when a new reply arrives.
        /// </summary>
        private void AddTranslations(string custodianName)
        {
            byte[] translations;
            using (Service _service = new Service())
            {
                translations = _service.GetTranslations(frmMain.GInstance.UserDataBaseName, custodianName);
            }

            if (translations != null)
            {
                using (MemoryStream stream = new MemoryStream(translations))
                {
                    stream.Position = 0;
                    XmlSerializer formatter = new XmlSerializer(typeof(List<Translation>));
                    List<Translation> datas = (List<Translation>)formatter.Deserialize(stream);
                    var dictionaryNames = datas.Select(x => x.TalnetorProperty).Distinct();
                    _dictionaryOfTransactions.Clear();
                    foreach (var item in dictionaryNames)
                    {
                        _dictionaryOfTransactions.Add(item, datas.Where(x => x.TalnetorProperty == item).ToList());
                    }
                }
            }
        }
        #endregion


        #region event handlers
        /// <summary>
        /// Reloads everything that depends on the broker: its interfaces, each row's broker text,
        /// the allocation price, the template list and the translations.
        /// </summary>
        private void cmbBroker_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            int custodianId = Convert.ToInt32(cmbBroker.SelectedItem.Value);

                Custodians custodian = GetCustodian();

                List<TradingInterface> currentInterface = _tradingInterfaceList.Where(x => x.CustodianId == custodianId).ToList();
                // Clearing the interface list drops the chosen interface, so it has to be picked
                // again after a broker change.
                cmbInterface.Items.Clear();
                foreach (var item in currentInterface)
                {
                    cmbInterface.Items.Add(new RadListDataItem(item.Name, item));
                }

            foreach (var item in _results)
            {
                // Rows show the broker code, which is the combo's text.
                item.Broker = cmbBroker.SelectedItem.Text;
            }

            ChangeAllocationPrice();
            AddTemplates();
            AddTranslations(custodian.Name);
        }

        private void cmbInterface_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            foreach (var item in _results)
            {
                // The selection can be empty after the broker handler clears the list, and rows
                // then get null.
                item.Interface = cmbInterface.SelectedItem?.Text;
            }
        }

        /// <summary>
        /// Finds the symbol record of the selected RIC, offers its non-empty alternative
        /// identifiers in both file lists, writes the RIC into each row and recalculates the price
        /// and amounts.
        /// </summary>
        private void cmbRIC_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            string RIC = (cmbRIC.SelectedItem.Value as RICSymbolWithAllProperties).Instrument_RIC;
            SymbolData symbol = _RICToCustodians.FirstOrDefault(x => x.RIC == RIC);

            _RicToCustodian = null;
            _RicToCustodian = symbol;
            if (symbol != null)
            {
                var properties = new List<string>();
                properties.Add(symbol.ConId);
                properties.Add(symbol.Propert2);
                properties.Add(symbol.Propert3);
                properties.Add(symbol.Propert4);
                properties.Add(symbol.Propert5);
                // Blank identifiers are dropped so that only real choices appear.
                properties.RemoveAll(x => string.IsNullOrEmpty(x));
                cmbAllocateFile.Items.Clear();
                cmbTradeDeskFile.Items.Clear();

                cmbAllocateFile.Items.AddRange(properties);
                cmbTradeDeskFile.Items.AddRange(properties);

                cmbAllocateFile.Enabled = true;
                cmbTradeDeskFile.Enabled = true;
                chkbxAllocateFile.Enabled = true;
                chkbxTradeDeskFile.Enabled = true;
                
            }
            else
            {
                // Without a symbol record the file options are disabled and emptied;
                // BtnAllocate_Click reads that record when writing the allocation file.
                cmbAllocateFile.Enabled = false;
                cmbTradeDeskFile.Enabled = false;
                chkbxAllocateFile.Enabled = false;
                chkbxTradeDeskFile.Enabled = false;
                cmbAllocateFile.Items.Clear();
                cmbTradeDeskFile.Items.Clear();
            }

            foreach (var item in _results)
            {
                item.RIC = RIC;
            }
            ChangeAllocationPrice();
            ChangeAmount();
        }

        private void cmbTradeType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            foreach (var item in _results)
            {
                // The text is copied into every row; rows are display only and change through
                // handlers like this one.
                item.TradeType = cmbTradeType.SelectedItem.Text;
            }
        }

        private void cmbOrderType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            foreach (var item in _results)
            {
                item.OrderType = cmbOrderType.SelectedItem.Text;
            }
        }

        private void cmbAllocationPriceType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            ChangeAllocationPrice();
        }

        private void numAllocationPrice_ValueChanged(object sender, EventArgs e)
        {
            // The amount uses the spin editor value directly, so it does not depend on the row
            // prices updated just after.
            ChangeAmount();

            foreach (var item in _results)
            {
                item.Price = numAllocationPrice.Value;
            }
        }

        /// <summary>
        /// Reloads the rows from the chosen CSV, replacing any current rows. Each account line
        /// becomes a row with the current header values, the current allocation price and no
        /// commission, and then totals, amounts and the note check are refreshed.
        /// </summary>
        private void cmbAllocationFileSelect_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            _results.Clear();

            // The ticket file is found by its name and sent back to the service as XML to fetch
            // its content.
            TicketFile file = _ticket.Files.FirstOrDefault(x => x.File == cmbAllocationFileSelect.SelectedItem.Text);

            using (MemoryStream serializedData = new MemoryStream())
            {
                try
                {
                    XmlSerializer formatter = new XmlSerializer(typeof(TicketFile));
                    formatter.Serialize(serializedData, file);
                }
                catch (Exception)
                {
                }
                serializedData.Position = 0;
                var data = new byte[serializedData.Length];
                serializedData.Read(data, 0, (int)serializedData.Length);

                List<AccountCSV> accounts;
                try
                {
                    using (Service _service = new Service())
                    {
                        using (MemoryStream stream = new MemoryStream(_service.GetFile(data)))
                        {
                            using (StreamReader reader = new StreamReader(stream, true))
                            {
                                var cfg = new CsvConfiguration(CultureInfo.InvariantCulture)
                                {
                                    Delimiter = ",",
                                };
                                // CsvHelper maps columns to AccountCSV by header. A missing header
                                // raises HeaderValidationException, which leaves the rows empty
                                // after the message.
                                using (var streamcsv = new CsvReader(reader, cfg))
                                {
                                    stream.Seek(0, SeekOrigin.Begin);
                                    accounts = streamcsv.GetRecords<AccountCSV>().ToList();
                                }
                            }
                        }
                    }
                }
                catch (HeaderValidationException)
                {
                    RadMessageBox.Show("This file doesn't have the right headers");
                    return;
                }

                var ric = cmbRIC.SelectedItem?.Text;
                var tradetype = cmbTradeType.SelectedItem?.Text;
                var broker = cmbBroker.SelectedItem?.Text;
                var ordertype = cmbOrderType.SelectedItem?.Text;
                var _interface = cmbInterface.SelectedItem?.Text;
                foreach (var account in accounts)
                {
                    // Size is cast to decimal and becomes the row quantity.
                    _results.Add(new TradeTicketAllocationRow(account.PortfolioName, account.AccountAlias, account.CustodialAccount, ric, tradetype, broker, ordertype,
                        _ticket.TradeDate, _interface, (decimal)account.Size, numAllocationPrice.Value, null, _ticket.SettleDate));
                }

                ChangeTotalSize();
                ChangeAmount();
                TalnetorCheck(true);
            }
        }

        /// <summary>
        /// Moves the clicked row to _resultsDelete so an update save sends its id for deletion,
        /// then recomputes the total; the other rows' amounts are unaffected.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            var clickedRow = e.Row?.DataBoundItem as TradeTicketAllocationRow;
            if (clickedRow == null)
                return;
            _resultsDelete.Add(clickedRow);
            _results.Remove(clickedRow);
            ChangeTotalSize();
        }

        /// <summary>
        /// Runs the full match rather than the note-only one. It reads the selected RIC, broker,
        /// trade type, interface, order type and allocation file, and the loaded Talnetor data.
        /// </summary>
        private void btnFullTalnetorCheck_Click(object sender, EventArgs e)
        {
            TalnetorCheck(false);
        }

        private void chkbxPMSAPI_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {

        }
        #endregion

        #region column
        /// <summary>
        /// Builds the fixed grid columns. Each field name must equal a TradeTicketAllocationRow
        /// property, including the "Comission" spelling. Every column is read-only because rows
        /// change only through the header controls and handlers.
        /// </summary>
        private void AddColumns()
        {
            _clmnImage = new GridViewImageColumn("Image");
            _clmnImage.HeaderText = "Image";
            _clmnImage.Name = "clmnImage";
            _clmnImage.Width = 30;
            _clmnImage.ReadOnly = true;

            _clmnPortfolio = new GridViewTextBoxColumn("Portfolio");
            _clmnPortfolio.HeaderText = "Portfolio";
            _clmnPortfolio.Name = "clmnPortfolio";
            _clmnPortfolio.Width = 70;
            _clmnPortfolio.ReadOnly = true;

            _clmnAccount = new GridViewTextBoxColumn("Account");
            _clmnAccount.HeaderText = "Account";
            _clmnAccount.Name = "clmnAccount";
            _clmnAccount.Width = 70;
            _clmnAccount.ReadOnly = true;

            _clmnCustodialAccount = new GridViewTextBoxColumn("CustodialAccount");
            _clmnCustodialAccount.HeaderText = "CustodialAccount";
            _clmnCustodialAccount.Name = "clmnCustodialAccount";
            _clmnCustodialAccount.Width = 70;
            _clmnCustodialAccount.ReadOnly = true;

            _clmnRIC = new GridViewTextBoxColumn("RIC");
            _clmnRIC.HeaderText = "RIC";
            _clmnRIC.Name = "clmnRIC";
            _clmnRIC.Width = 70;
            _clmnRIC.ReadOnly = true;


            _clmnTradeType = new GridViewTextBoxColumn("TradeType");
            _clmnTradeType.HeaderText = "TradeType";
            _clmnTradeType.Name = "clmnTradeType";
            _clmnTradeType.Width = 70;
            _clmnTradeType.ReadOnly = true;

            _clmnBroker = new GridViewTextBoxColumn("Broker");
            _clmnBroker.HeaderText = "Broker";
            _clmnBroker.Name = "clmnBroker";
            _clmnBroker.Width = 70;
            _clmnBroker.ReadOnly = true;

            _clmnOrderType = new GridViewTextBoxColumn("OrderType");
            _clmnOrderType.HeaderText = "OrderType";
            _clmnOrderType.Name = "clmnOrderType";
            _clmnOrderType.Width = 70;
            _clmnOrderType.ReadOnly = true;

            _clmnTradeDate = new GridViewDateTimeColumn("TradeDate");
            _clmnTradeDate.HeaderText = "TradeDate";
            _clmnTradeDate.Name = "clmnTradeDate";
            _clmnTradeDate.Width = 70;
            _clmnTradeDate.ReadOnly = true;
            _clmnTradeDate.FormatString = "{0:d}";


            _clmnSettleDate = new GridViewDateTimeColumn("SettleDate");
            _clmnSettleDate.HeaderText = "SettleDate";
            _clmnSettleDate.Name = "clmnSettleDate";
            _clmnSettleDate.Width = 70;
            _clmnSettleDate.ReadOnly = true;
            _clmnSettleDate.FormatString = "{0:d}";


            _clmnInterface = new GridViewTextBoxColumn("Interface");
            _clmnInterface.HeaderText = "Interface";
            _clmnInterface.Name = "clmnInterface";
            _clmnInterface.Width = 70;
            _clmnInterface.ReadOnly = true;

            _clmnQuantity = new GridViewDecimalColumn("Quantity");
            _clmnQuantity.HeaderText = "Quantity";
            _clmnQuantity.Name = "clmnQuantity";
            _clmnQuantity.Width = 70;
            _clmnQuantity.ReadOnly = true;
            _clmnQuantity.DecimalPlaces = 3;
            _clmnQuantity.ThousandsSeparator = true;

            _clmnPrice = new GridViewDecimalColumn("Price");
            _clmnPrice.HeaderText = "Price";
            _clmnPrice.Name = "clmnPrice";
            _clmnPrice.Width = 70;
            _clmnPrice.ReadOnly = true;
            _clmnPrice.DecimalPlaces = 3;
            _clmnPrice.ThousandsSeparator = true;

            _clmnAmount = new GridViewDecimalColumn("Amount");
            _clmnAmount.HeaderText = "Amount";
            _clmnAmount.Name = "clmnAmount";
            _clmnAmount.Width = 70;
            _clmnAmount.ReadOnly = true;
            _clmnAmount.DecimalPlaces = 3;
            _clmnAmount.ThousandsSeparator = true;

            _clmnCommission = new GridViewDecimalColumn("Comission");
            _clmnCommission.HeaderText = "Comission";
            _clmnCommission.Name = "clmnComission";
            _clmnCommission.Width = 70;
            _clmnCommission.ReadOnly = true;
            _clmnCommission.DecimalPlaces = 3;
            _clmnCommission.ThousandsSeparator = true;

            // The command column has no field; its clicks reach GrdInstruments_CommandCellClick,
            // which is subscribed below.
            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "";
            _clmnDeleteRow.Name = "clmnDeleteRow";
            _clmnDeleteRow.Image = global::M4.Properties.Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;
            _clmnDeleteRow.ReadOnly = true;


            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;
            // The order here is the display order, with the check image first and the delete
            // button last.
            grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] { _clmnImage,_clmnPortfolio,_clmnAccount,_clmnCustodialAccount,_clmnRIC,
                _clmnTradeType,_clmnBroker,_clmnOrderType, _clmnTradeDate,_clmnSettleDate,_clmnInterface,_clmnQuantity,_clmnPrice,_clmnAmount,_clmnCommission,_clmnDeleteRow
            });
        }
        #endregion
    }
}
