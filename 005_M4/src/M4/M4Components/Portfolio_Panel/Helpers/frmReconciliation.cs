/*
 * Compares server-side portfolio holdings for one instrument and date with positions read from a
 * custodian's file, and stores the result as a reconciliation record. The constructor loads the
 * reference lists once through the Service in AddData. After that the dropdown handlers run in a
 * chain: broker loads templates, template loads its definitions and lists matching files, and RIC
 * or date reloads the server rows into _results. Choosing a file works out its file type,
 * downloads and parses it, maps custodian symbols to RICs, builds _fileList and marks each server
 * row through VerifyTable. Saving posts a header and then the detail rows, and adds a node to the
 * tree. When opened with an existing ReconciliationTop, the inputs are locked and the saved detail
 * rows are shown.
 */
using CommonObjects;
using M4.Common;
using M4.FormulasService;
using static M4.M4Components.ImportDialog.AccountPositions;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Properties;
using M4.Trading.Forms.TalnetorSD;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using CutomUI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    using SymbolData = M4.M4Components.ImportDialog.AccountPositions.SymbolData;
    /// <summary>
    /// Dialog state is shared across handlers. The lists loaded in AddData stay fixed for the life
    /// of the form, while _templateDefinitions, _filedata, _fileList and _results are replaced as
    /// the user changes template, file, RIC or date.
    /// </summary>
    public class frmReconciliation : RadForm
    {
        private CorrectTreeView _trvStructure;
        /// <summary>
        /// Parent tree node under which CreateNode adds the saved reconciliation.
        /// </summary>
        private ExxNode _node;
        bool _isUpdate;
        /// <summary>
        /// Every custodian returned by the server, brokers or not; GetCustodian resolves the broker
        /// dropdown's Id against this list.
        /// </summary>
        List<Custodians> _custodians;
        /// <summary>
        /// Symbol mapping rows for all custodians. The file handler filters them by the selected
        /// custodian's Id and uses them to turn file symbols into RICs.
        /// </summary>
        List<SymbolData> _RICToCustodians;
        /// <summary>
        /// Custodial directory tree. After AddData's swap loop, ChildDirectories[i].Name holds the
        /// former Custodians[i] entry, and Custodians[i] holds the former directory name.
        /// </summary>
        CustodialDataDownload _custodialData;
        /// <summary>
        /// Definitions of the selected template. Entry 0 supplies typeName (the file type) and
        /// talnetorName. Each entry maps a talnetorProperty to the file column named in
        /// typeProperty.
        /// </summary>
        List<TemplateDefinitionResult> _templateDefinitions;
        /// <summary>
        /// Parsed file content: one GroupFileName per file returned by the server, each row being a
        /// dictionary keyed by file property name.
        /// </summary>
        List<GroupFileName> _filedata;
        List<TradeType> _tradeTypes;
        /// <summary>
        /// Filled in AddData with (Id, "Code | Name") for each broker.
        /// </summary>
        List<(int, string)> _brokers = new List<(int, string)>();
        /// <summary>
        /// Maps a swapped directory Name (the former Custodians entry) back to the former directory
        /// name. The template handler looks up the custodian's Name here and then finds that
        /// value's index in Custodians.
        /// </summary>
        Dictionary<string, string> _nameOFDirectory = new Dictionary<string, string>();
        /// <summary>
        /// Translation lists keyed by talnetor property; Translate matches each list against the
        /// file column that the template maps to that key.
        /// </summary>
        Dictionary<string, List<Translation>> _dictionaryOfTransactions = new Dictionary<string, List<Translation>>();
        /// <summary>
        /// Server rows shown in the grid. AddData replaces this instance when an existing
        /// reconciliation is opened, so the grid is bound only after AddData has run.
        /// </summary>
        BindingList<ReconciliationRow> _results = new BindingList<ReconciliationRow>();
        /// <summary>
        /// Currency list reloaded by GetCurrencies on every file choice; file values equal to a
        /// currency Id, ignoring case, are mapped to that Id.
        /// </summary>
        List<IdWithName> _currenciesOfTable;
        /// <summary>
        /// Null for a new reconciliation. When set, Changedata locks the inputs and selects the
        /// saved values. btnSave replaces it with a freshly built header.
        /// </summary>
        ReconciliationTop _reconciliation;
        Ticket _ticket;
        /// <summary>
        /// All file types, with Name, FileNameStructure and optional DateFrom/DateTo; getFileTypeId
        /// picks among types that share a name by the date found in the file name.
        /// </summary>
        List<FileType> _fileTypes;
        /// <summary>
        /// One row per run of the same custodial account among the selected RIC's file rows;
        /// VerifyTable searches it for each server row.
        /// </summary>
        List<ReconciliationRow> _fileList = new List<ReconciliationRow>();
        /// <summary>
        /// Main and archive paths per directory ShowName; the template handler prefixes the listed
        /// file names with the Main path.
        /// </summary>
        List<MainAndArchivedPath> _mainAndArchivedPathes;
        /// <summary>
        /// Date patterns taken from the braces in FileNameStructure, lowercased for de-duplication
        /// and then turned into .NET patterns by upper-casing m.
        /// </summary>
        List<string> _dateFormats = new List<string>();

        private GridViewTextBoxColumn _clmnPortfolio;
        private GridViewTextBoxColumn _clmnAccount;
        private GridViewTextBoxColumn _clmnCustodialAccount;
        private GridViewDecimalColumn _clmnQuantityServer;
        private GridViewDecimalColumn _clmnCostServer;
        private GridViewDecimalColumn _clmnQuantityFile;
        private GridViewDecimalColumn _clmnCostFile;
        private GridViewImageColumn _clmnImage;

        private IContainer components;
        private RadGridView grdInstruments;
        private RadDateTimePicker pickerDate;
        private RadDropDownList cmbRIC;
        private RadDropDownList cmbBroker;
        private RadDropDownList cmbDecimals;
        private RadLabel radLabel9;
        private RadLabel radLabel10;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadButton btnAllocationTemplates;
        private RadLabel radLabel13;
        private RadDropDownList cmbFiles;
        private RadLabel radLabel12;
        private RadDropDownList cmbTemplates;
        private RadButton btnSave;
        private RadDropDownList cmbCurrency;
        private RadLabel radLabel3;

        /// <summary>
        /// The order of these calls matters. Controls must exist before AddColumns and AddData fill
        /// them. Changedata relies on the lists AddData has loaded. Binding comes last because
        /// AddData may replace _results with saved rows.
        /// </summary>
        public frmReconciliation(CorrectTreeView trvStructure, ExxNode Node, Ticket ticket, ReconciliationTop reconciliation = null, bool isUpdate = false)
        {
            _trvStructure = trvStructure;
            _node = Node;
            _isUpdate = isUpdate;
            _reconciliation = reconciliation;
            _ticket = ticket;
            InitializeComponent();
            AddColumns();
            AddData();
            Changedata();
            grdInstruments.DataSource = _results;
            grdInstruments.EnableFiltering = true;
            if (_reconciliation == null)
                pickerDate.Value = new DateTime(2021, 12, 31);
            // Index 5 is the item "5", so comparisons default to five decimal places. The handler
            // is attached only afterwards, so setting this default does not run VerifyTable before
            // any file is loaded.
            cmbDecimals.SelectedIndex = 5;
            cmbDecimals.SelectedIndexChanged += CmbDecimals_SelectedIndexChanged;
            // This runs after Changedata, so Save ends up enabled exactly when the ticket's
            // LockedStatus is 0, whatever Changedata set.
            btnSave.Enabled = ticket.LockedStatus == 0;
        }

        /// <summary>
        /// Re-runs the comparison so that every row is checked again with the newly chosen
        /// rounding.
        /// </summary>
        private void CmbDecimals_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            VerifyTable();
        }

        /// <summary>
        /// Restores an opened reconciliation into the dropdowns. A new reconciliation (null) leaves
        /// them unset.
        /// </summary>
        private void Changedata()
        {
            if(_reconciliation == null)
            {
                return;
            }
            // Detaching these handlers keeps the selections below from reloading server holdings
            // over the saved rows, or from parsing the file again. They are not attached again, so
            // these controls stay inert for this form.
            cmbRIC.SelectedIndexChanged -= cmbRIC_SelectedIndexChanged;
            pickerDate.ValueChanged -= pickerDate_ValueChanged;
            cmbFiles.SelectedIndexChanged -= cmbFiles_SelectedIndexChanged;
            cmbRIC.Enabled = false;
            pickerDate.Enabled = false;
            cmbTemplates.Enabled = false;
            cmbFiles.Enabled = false;
            cmbCurrency.Enabled = false;
            btnSave.Enabled = false;
            // Each value is found by exact item text. The order of the following steps is needed
            // because the broker and template handlers are still attached and fill the lists the
            // later steps search.
            cmbRIC.SelectedItem = cmbRIC.FindItemExact(_reconciliation.RIC, false);
            pickerDate.Value = _reconciliation.Date;
            // The broker items' text is the custodian Code, so CustodianName must match a Code.
            // Selecting the broker runs AddTemplates, which fills cmbTemplates in time for the
            // template lookup below.
            cmbBroker.SelectedItem = cmbBroker.FindItemExact(_reconciliation.CustodianName, false);
            cmbCurrency.SelectedItem = cmbCurrency.FindItemExact(_reconciliation.Currency, false);
            cmbDecimals.SelectedItem = cmbDecimals.FindItemExact(_reconciliation.Decimals.ToString(),false);
            // Selecting the template runs its handler, which loads the definitions and fills
            // cmbFiles, so the following FindItemExact can find FileUsed.
            cmbTemplates.SelectedItem = cmbTemplates.FindItemExact(_reconciliation.TemplateUsed, false);
            cmbFiles.SelectedItem = cmbFiles.FindItemExact(_reconciliation.FileUsed,false);

        }

        /// <summary>
        /// Fetches all reference data in a single Service session and then XML-deserializes each
        /// reply that is not null. A null reply leaves the matching list unset, or its dropdown
        /// empty.
        /// </summary>
        void AddData()
        {
            byte[] custodiand;
            byte[] instrumentsToCustodians;
            byte[] transactions;
            byte[] custodialFiles;
            byte[] currencies;
            byte[] custodiandDetails = null;
            byte[] fileTypes;
            byte[] mainPath;
            using (Service service = new Service())
            {
                custodiand = service.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
                instrumentsToCustodians = service.GetInstrumentsToCustodiansToTradeTicketFill(frmMain.GInstance.UserDataBaseName);
                custodialFiles = service.GetCustodialDirectories(frmMain.GInstance.UserDataBaseName, frmMain.LicenseKey,true);
                transactions = service.GetTranslationTradeTypeAllocation(frmMain.GInstance.UserDataBaseName);
                currencies = service.GetCurrencies(frmMain.GInstance.UserDataBaseName);
                fileTypes = service.GetFileTypes(frmMain.GInstance.UserDataBaseName);
                mainPath = service.GetMainAndArchivePathes(frmMain.GInstance.UserDataBaseName, frmMain.GInstance.UserId);
                
                // Detail rows are requested only when an existing reconciliation is opened, by its
                // ReconciliationId.
                if (_reconciliation != null)
                    custodiandDetails = service.GetTradeReconciliationDetails(frmMain.GInstance.UserDataBaseName, _reconciliation.ReconciliationId.ToString());
            }

            XmlSerializer serializer;
            if (custodiand != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(custodiand))
                {
                    memoryStream.Position = 0;
                    serializer = new XmlSerializer(typeof(List<Custodians>));
                    _custodians = (List<Custodians>)serializer.Deserialize(memoryStream);
                    // Only custodians with IsBroker equal to 1 go into the broker dropdown. Each
                    // item shows the Code and carries the Id, which GetCustodian casts back to
                    // int.
                    foreach (var item in _custodians.Where(x => x.IsBroker == 1))
                    {
                        _brokers.Add((item.Id, item.Code + " | " + item.Name));
                        cmbBroker.Items.Add(new RadListDataItem(item.Code, item.Id));
                    }
                }
            }

            List<string> instruments = new List<string>();
            // A single-instrument ticket offers only its InstrumentRIC. Otherwise the RICs are
            // pulled out of ComplexInstrument.
            if (string.IsNullOrEmpty(_ticket.SingleTradeTypeName))
                instruments.Add(_ticket.InstrumentRIC);
            else
            {
                // Parentheses and the characters + - * / are removed, then the text is split on
                // the brackets. For example, "([AAA]+[BBB])-[AAA]" becomes "[AAA][BBB][AAA]", then
                // AAA, BBB, AAA, and after Distinct, AAA and BBB.
                var arr = _ticket.ComplexInstrument.Replace("(", "").Replace(")", "").Replace("+", "").Replace("-", "").Replace("*", "").Replace("/", "")
                    .Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                instruments.AddRange(arr);
                instruments = instruments.Distinct().ToList();
            }
            cmbRIC.Items.AddRange(instruments);

            if (instrumentsToCustodians != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(instrumentsToCustodians))
                {
                    memoryStream.Position = 0;
                    serializer = new XmlSerializer(typeof(List<SymbolData>));
                    _RICToCustodians = ((List<SymbolData>)serializer.Deserialize(memoryStream)).ToList();
                }
            }

            if (custodialFiles != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(custodialFiles))
                {
                    memoryStream.Position = 0;
                    serializer = new XmlSerializer(typeof(CustodialDataDownload));
                    _custodialData = (CustodialDataDownload)serializer.Deserialize(memoryStream);
                }
                // Swaps names pairwise by index, so ChildDirectories needs at least
                // Custodians.Count entries. For example, Custodians[0] "X" and
                // ChildDirectories[0].Name "D" become "D" and "X", and _nameOFDirectory["X"] =
                // "D".
                if (_custodialData != null && _custodialData.Custodians.Count > 0)
                {
                    for (int i = 0; i < _custodialData.Custodians.Count; i++)
                    {
                        string tempCustodianName = _custodialData.Data.ChildDirectories[i].Name;
                        _custodialData.Data.ChildDirectories[i].Name = _custodialData.Custodians[i];
                        _custodialData.Custodians[i] = tempCustodianName;
                        // When names repeat, the first mapping is kept.
                        if (!_nameOFDirectory.ContainsKey(_custodialData.Data.ChildDirectories[i].Name))
                        {
                            _nameOFDirectory.Add(_custodialData.Data.ChildDirectories[i].Name, tempCustodianName);
                        }
                    }
                }
            }
            if (transactions != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(transactions))
                {
                    memoryStream.Position = 0;
                    serializer = new XmlSerializer(typeof(List<TradeType>));
                    _tradeTypes = (List<TradeType>)serializer.Deserialize(memoryStream);
                }
            }

            if (currencies != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(currencies))
                {
                    memoryStream.Position = 0;
                    serializer = new XmlSerializer(typeof(List<IdWithName>));
                    // The currency items use Id as both text and value; btnSave reads the value
                    // back as a string.
                    foreach (var item in (List<IdWithName>)serializer.Deserialize(memoryStream))
                    {
                        cmbCurrency.Items.Add(new RadListDataItem(item.Id, item.Id));
                    }
                }
            }
            if (custodiandDetails != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(custodiandDetails))
                {
                    memoryStream.Position = 0;
                    serializer = new XmlSerializer(typeof(BindingList<ReconciliationRow>));
                    // Saved detail rows replace the server query result. The Image is rebuilt from
                    // ImageText: "NONCHECK" shows the cross image, and any other text shows the
                    // check.
                    _results = (BindingList<ReconciliationRow>)serializer.Deserialize(memoryStream);
                    foreach (var item in _results)
                    { 
                        if (item.ImageText == "NONCHECK")
                        {
                            item.Image = Resources.NONCHECK;
                        }
                        else
                        {
                            item.Image = Resources.CHECK;
                        }
                    }
                }
            }
            if (fileTypes != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(fileTypes))
                {
                    memoryStream.Position = 0;
                    serializer = new XmlSerializer(typeof(List<FileType>));
                    _fileTypes = (List<FileType>)serializer.Deserialize(memoryStream);
                    foreach (var row in _fileTypes)
                    {
                        // Takes at most one date part per file type: the first brace-delimited
                        // part containing yy, mm and dd. For example, "Pos_{yyyymmdd}.csv" splits
                        // into "Pos_", "yyyymmdd" and ".csv", and "yyyymmdd" is added once.
                        foreach (var part in row.FileNameStructure.Split(new char[]{'{', '}'}))
                        {
                            if (!_dateFormats.Contains(part.ToLower()) && part.ToLower().Contains("yy") && part.ToLower().Contains("mm") && part.ToLower().Contains("dd"))
                            {
                                _dateFormats.Add(part.ToLower());
                                
                                break;
                            }
                        }

                    }
                    // Upper-casing m is needed because lowercase mm means minutes in .NET format
                    // strings. For example, "yyyymmdd" becomes "yyyyMMdd".
                    for(int i = 0; i < _dateFormats.Count; i++)
                    {
                        _dateFormats[i] = _dateFormats[i].Replace('m','M');
                    }
                }
            }
            if (mainPath != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(mainPath))
                {
                    memoryStream.Position = 0;
                    serializer = new XmlSerializer(typeof(List<MainAndArchivedPath>));
                    _mainAndArchivedPathes = (List<MainAndArchivedPath>)serializer.Deserialize(memoryStream);
                }
            }
        }
        /// <summary>
        /// Columns bind by field name to ReconciliationRow properties. The first Quantity/Cost pair
        /// shows server values and the second pair shows file values. DecimalPlaces only affects
        /// display; the match uses the cmbDecimals setting.
        /// </summary>
        void AddColumns()
        {
            //A. Portfolio
            //B. Account
            //C. Custodial Account
            //D. Quantity
            //E. Cost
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

            _clmnQuantityServer = new GridViewDecimalColumn("QuantityServer");
            _clmnQuantityServer.HeaderText = "Quantity";
            _clmnQuantityServer.Name = "clmnQuantityServer";
            _clmnQuantityServer.Width = 70;
            _clmnQuantityServer.ReadOnly = true;
            _clmnQuantityServer.DecimalPlaces = 3;
            _clmnQuantityServer.ThousandsSeparator = true;
            
            _clmnCostServer = new GridViewDecimalColumn("CostServer");
            _clmnCostServer.HeaderText = "Cost";
            _clmnCostServer.Name = "clmnCostServer";
            _clmnCostServer.Width = 70;
            _clmnCostServer.ReadOnly = true;
            _clmnCostServer.DecimalPlaces = 3;
            _clmnCostServer.ThousandsSeparator = true;

            _clmnQuantityFile = new GridViewDecimalColumn("QuantityFile");
            _clmnQuantityFile.HeaderText = "Quantity";
            _clmnQuantityFile.Name = "clmnQuantityFile";
            _clmnQuantityFile.Width = 70;
            _clmnQuantityFile.ReadOnly = true;
            _clmnQuantityFile.DecimalPlaces = 3;
            _clmnQuantityFile.ThousandsSeparator = true;

            _clmnCostFile = new GridViewDecimalColumn("CostFile");
            _clmnCostFile.HeaderText = "Cost";
            _clmnCostFile.Name = "clmnCostFile";
            _clmnCostFile.Width = 70;
            _clmnCostFile.ReadOnly = true;
            _clmnCostFile.DecimalPlaces = 3;
            _clmnCostFile.ThousandsSeparator = true;

            _clmnImage = new GridViewImageColumn("Image");
            _clmnImage.HeaderText = "Image";
            _clmnImage.Name = "clmnImage";
            _clmnImage.Width = 30;
            _clmnImage.ReadOnly = true;  

            // Server columns come before file columns, so the two pairs with the same headers are
            // told apart by their position.
            grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] { _clmnPortfolio, _clmnAccount, _clmnCustodialAccount,
                _clmnQuantityServer, _clmnCostServer, _clmnQuantityFile, _clmnCostFile, _clmnImage});
        }

        /// <summary>
        /// Reloads the templates for the selected custodian's Name and empties the file list, since
        /// the files depend on the template. Each item shows Name and carries Id, which the
        /// template handler passes on as a string.
        /// </summary>
        void AddTemplates()
        {
            cmbTemplates.Items.Clear();
            cmbFiles.Items.Clear();
            var custodian = GetCustodian();
            byte[] allocationTemplates;
            using (Service service = new Service())
            {
                allocationTemplates = service.GetTemplates(frmMain.GInstance.UserDataBaseName, custodian.Name, true);
            }
            if (allocationTemplates != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(allocationTemplates))
                {
                    memoryStream.Position = 0;
                    var serializer = new XmlSerializer(typeof(List<Template>));
                    foreach (var item in (List<Template>)serializer.Deserialize(memoryStream))
                    {
                        cmbTemplates.Items.Add(new RadListDataItem(item.Name, item.Id));
                    }
                }
            }
        }

        /// <summary>
        /// Reloads server holdings for the selected RIC on the picked date, sent as yyyy-MM-dd.
        /// Without a RIC, nothing changes.
        /// </summary>
        private void ChangeTable()
        {
            if (cmbRIC.SelectedIndex == -1)
                return;
            byte[] data;
            using (Service service = new Service())
            {
                data = service.GetPortfolioHoldingsReconcoliation(frmMain.GInstance.UserId, frmMain.GInstance.UserDataBaseName, pickerDate.Value.ToString("yyyy-MM-dd"), cmbRIC.SelectedItem.Text);
                
            }
            string str = Encoding.ASCII.GetString(data);
            if (data != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(data))
                {
                    memoryStream.Position = 0;
                    var serializer = new XmlSerializer(typeof(List<CustodialTemplate>));
                    var returnedData = (List<CustodialTemplate>)serializer.Deserialize(memoryStream);
                    // The list is cleared and refilled in place rather than replaced, so the grid
                    // binding stays valid. New rows start with empty file columns and NONCHECK
                    // until a file is chosen again or the decimals change.
                    _results.Clear();
                    foreach (var item in returnedData)
                    {
                        _results.Add(new ReconciliationRow(item.Portfolio,item.Account_Alias,item.Custodial_Account,(decimal)item.Position_Size,(decimal)item.Position_Cost));
                    }
                }
            }
        }
        private void cmbBroker_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            AddTemplates();
        }

        private void cmbRIC_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            ChangeTable();
        }

        private void pickerDate_ValueChanged(object sender, EventArgs e)
        {
            ChangeTable();
        }

        /// <summary>
        /// Returns null when no broker is selected or its Id is not in _custodians.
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
        /// Loads the chosen template's definitions and lists this custodian's files of the
        /// template's file type.
        /// </summary>
        private void cmbTemplates_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbTemplates.SelectedIndex == -1)
            {
                return;
            }
            var custodian = GetCustodian();
            if(cmbTemplates.SelectedItem == null)
            {
                return;
            }
            byte[] templatedefinitions;
            using (Service service = new Service())
            {
                templatedefinitions = service.GetTemplateDefinitions(frmMain.GInstance.UserDataBaseName, cmbTemplates.SelectedItem.Value.ToString());
            }
            if (templatedefinitions != null)
            {
                using (MemoryStream memoryStream = new MemoryStream(templatedefinitions))
                {
                    memoryStream.Position = 0;
                    var serializer = new XmlSerializer(typeof(List<TemplateDefinitionResult>));
                    var templateDefinitions = ((List<TemplateDefinitionResult>)serializer.Deserialize(memoryStream));
                    // Only templates whose first definition's talnetorName is
                    // "ReconciliationDialog" are accepted. On rejection the method returns before
                    // _templateDefinitions or cmbFiles change, so the previous template's state
                    // stays in place.
                    if(templateDefinitions.Count > 0 && templateDefinitions[0].talnetorName != "ReconciliationDialog")
                    {
                        RadMessageBox.Show("This template can't work with Reconciliation","ErrorDialog", MessageBoxButtons.OK,RadMessageIcon.Error);
                        return;
                    }
                    _templateDefinitions = templateDefinitions;
                    cmbFiles.Items.Clear();
                    if (_templateDefinitions.Count > 0)
                    {
                        // Only files whose listed name contains the file type name are offered.
                        var type = _templateDefinitions[0].typeName;
                        // Resolves the custodian's directory in two steps: Name to the former
                        // directory name through _nameOFDirectory, then that name's index in
                        // Custodians. That index selects the directory in ChildDirectories.
                        string custodianName = _nameOFDirectory[custodian.Name];
                        int id = _custodialData.Custodians.FindIndex(x => x == custodianName);
                        // The Main path comes from the entry whose ST_Show_Name equals the
                        // directory's ShowName.
                        string path = _mainAndArchivedPathes.FirstOrDefault(x => x.ST_Show_Name == _custodialData.Data.ChildDirectories[id].ShowName).Main;
                        foreach (var item in _custodialData.Data.ChildDirectories[id].Files.Where(x => x.Contains(type)))
                        {
                            {
                                // Listed names carry a suffix starting at '('. For example,
                                // "Pos.csv (12 KB)" is shown as "Pos.csv", and its value is Main +
                                // "\" + "Pos.csv", which GetFile sends to the server.
                                string temp = item.Split('(')[0].TrimEnd();
                                cmbFiles.Items.Add(new RadListDataItem(temp, path+ "\\"+temp));
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Reloads currencies. If deserialization fails, the list is left empty, and symbol mapping
        /// then relies on the custodian's symbol rows alone.
        /// </summary>
        public void GetCurrencies()
        {
            using (Service service = new Service())
            {
                MemoryStream ms = null;
                var b = service.GetCurrencies(frmMain.GInstance.UserDataBaseName);
                ms = new MemoryStream(b);
                ms.Position = 0;
                try
                {
                    var serializer = new XmlSerializer(typeof(List<IdWithName>));
                    _currenciesOfTable = serializer.Deserialize(ms) as List<IdWithName>;
                }
                catch (Exception)
                {
                    _currenciesOfTable = new List<IdWithName>();
                }
            }
        }
        /// <summary>
        /// Field-by-field copy used with ConvertAll in GetFile.
        /// </summary>
        private FileData FileInformationToFileData(FileInformation info)
        {
            return new FileData() { Name = info.Name, Custodian = info.Custodian, Data = info.Data };
        }
        /// <summary>
        /// Finds the file type Id for a file name. The candidates are the types whose Name equals
        /// the template's typeName. A date is extracted from the file name and matched against each
        /// candidate's DateFrom/DateTo range. Returns 0 when no candidate fits; the caller treats 0
        /// as not found.
        /// </summary>
        int getFileTypeId(string file)
        {
            var fileTypesWithTheSameName = _fileTypes.Where(x => x.Name == _templateDefinitions[0].typeName).ToArray();
            // A single candidate without DateFrom needs no date, so its Id is returned at once.
            if(fileTypesWithTheSameName.Length == 1 && !fileTypesWithTheSameName[0].DateFrom.HasValue)
            {
                return fileTypesWithTheSameName[0].Id;
            }
            string dateText = null;
            if (fileTypesWithTheSameName != null && fileTypesWithTheSameName.Length == 1)
            {
                // With one candidate, its name is removed first, so digits inside the type name
                // are not mistaken for the date; the first remaining digit run is taken.
                dateText = Regex.Match(file.Replace(fileTypesWithTheSameName[0].Name,""), @"\d+").Value;
            }
            else if (fileTypesWithTheSameName != null && fileTypesWithTheSameName.Length > 1)
            {
                // With several candidates, each one is tried with the first date pattern found in
                // its structure. The last pattern-length digits of the file name's first digit run
                // are cut out, and the candidate is taken when the leading token (before '.', '_'
                // or ' ') equals its name.
                foreach (var item in fileTypesWithTheSameName)
                {
                    string temp = _dateFormats.FirstOrDefault(x => item.FileNameStructure.ToLower().Contains(x.ToLower()));
                    if (temp == null)
                        continue;
                    string stringdate = Regex.Match(file, @"\d+").Value;
                    // For example, a 10-digit run with the 8-character pattern yyyyMMdd gives
                    // start 2, keeping the last 8 digits. A run shorter than the pattern gives a
                    // negative start, and that candidate is skipped.
                    int start = stringdate.Length - temp.Length;
                    if (start < 0)
                        continue;
                    stringdate = stringdate.Substring(start);
                    if (file.Replace(stringdate, "").Split('.','_',' ')[0] == item.Name)
                    {
                        dateText = Regex.Match(file.Replace(item.Name,""), @"\d+").Value;
                        break;
                    }
                }
            }
            else
            {
                // With no candidates, the first digit run of the whole name is used. The range
                // lookup below then finds nothing and returns 0.
                dateText = Regex.Match(file, @"\d+").Value;
            }
            DateTime date = DateTime.MinValue;
            bool isParced = false;
            foreach (var item in _dateFormats)
            {
                // Each pattern is tried in turn with exact en-US parsing; the first one that
                // succeeds wins.
                if (DateTime.TryParseExact(dateText, item, new CultureInfo("en-US"), DateTimeStyles.None, out date))
                {
                    isParced = true;
                    break;
                }
            }
            if(!isParced)
            {
                // Fallback: each piece split on '_' and '.' is tried against every pattern, so a
                // date separated from other digits can still be found.
                foreach (var piece in file.Split('_','.'))
                {
                    foreach (var format in _dateFormats)
                    {
                        if (DateTime.TryParseExact(piece, format, new CultureInfo("en-US"), DateTimeStyles.None, out date))
                        {
                            isParced = true;
                            break;
                        }
                    }
                    if (isParced)
                    {
                        break;
                    }
                }
            }
            if (isParced)
            {
                // With lifted comparisons, a null DateFrom or DateTo compares as false, so a
                // candidate with an open range never matches here.
                var fileType = fileTypesWithTheSameName.FirstOrDefault(x => x.DateFrom <= date && x.DateTo >= date);
                if (fileType != null)
                {
                    return fileType.Id;
                }
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// Downloads the selected file by full path and parses it into _filedata, using the column
        /// layout of fileTypeId. The path goes out as an XML List&lt;string&gt;, and the reply is a
        /// List&lt;FileInformation&gt; whose Data holds the file text.
        /// </summary>
        void GetFile(int fileTypeId)
        {
            List<string> files = new List<string>();
            files.Add((string)cmbFiles.SelectedItem.Value);
            List<FileInformation> fileInformation;
            using (Service service = new Service())
            using (MemoryStream stream = new MemoryStream())
            {
                try
                {
                    XmlSerializer formatter = new XmlSerializer(typeof(List<string>));
                    formatter.Serialize(stream, files);
                }
                catch (Exception ex)
                {
                }
                stream.Position = 0;
                byte[] dataBinary = new byte[stream.Length];
                stream.Read(dataBinary, 0, (int)stream.Length);
                byte[] fileInformationBytes = service.GetInformationOfFiles(dataBinary);

                using (MemoryStream st = new MemoryStream(fileInformationBytes))
                {
                    st.Position = 0;
                    var serializer = new XmlSerializer(typeof(List<FileInformation>));
                    fileInformation = (List<FileInformation>)serializer.Deserialize(st);
                }

                var fileTypesBytes = service.GetFileTypeDefinitions(frmMain.GInstance.UserDataBaseName, fileTypeId);
                MemoryStream newStream;
                newStream = new MemoryStream(fileTypesBytes);
                newStream.Position = 0;
                var definitionSerializer = new XmlSerializer(typeof(FileTypeDefinitionWithSeparator));
                var fileTypeDefinitions = (FileTypeDefinitionWithSeparator)definitionSerializer.Deserialize(newStream);
                // "FlatFile" means fixed-width columns. Otherwise the separator is the character
                // after the first double quote. For example, the text Comma "," splits into "Comma
                // ", "," and "", which gives ','.
                char separator = '\0';
                if (fileTypeDefinitions.Separator != "FlatFile")
                {
                    separator = Convert.ToChar(fileTypeDefinitions.Separator.Split('"')[1]);
                }
                var converted = fileInformation.ConvertAll(FileInformationToFileData);
                _filedata = new List<GroupFileName>();
                foreach (var fileInfo in converted)
                {
                    GroupFileName groupFilename = null;
                    groupFilename = new GroupFileName() { FileName = fileInfo.Name };
                    _filedata.Add(groupFilename);
                    // Lines split on '\n' with empty ones dropped. A trailing '\r' stays on each
                    // row and is trimmed later where it matters.
                    List<string> rows = fileInfo.Data.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // A file with no lines still gets one row, with every property set to "", so
                    // that lookups by property name find their keys.
                    if (rows.Count == 0)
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
                        // FirstData is the 1-based number of the first data line. For example,
                        // FirstData 3 removes 2 header lines.
                        rows.RemoveRange(0, fileTypeDefinitions.FirstData - 1);
                        foreach (var row in rows)
                        {
                            var rowValues = new Dictionary<string, ValueAndTalnetorProperty>();
                            groupFilename.FileDictionary.Add(rowValues);
                            var arr = row.TrimEnd('\r').Split(separator);
                            for (int i = 0; i < fileTypeDefinitions.Property.Count; i++)
                            {
                                // Missing trailing fields are stored as "", so each row has one
                                // key per defined property.
                                rowValues.Add(fileTypeDefinitions.Property[i].Property, arr.Length > i ? new ValueAndTalnetorProperty(arr[i]) : new ValueAndTalnetorProperty(""));
                            }
                        }
                    }
                    else
                    {
                        // Fixed-width rows are parsed in parallel. Adding to FileDictionary is
                        // locked, so the order of rows in FileDictionary need not follow the file.
                        Parallel.ForEach(rows,(row, state) => {
                            var rowValues = new Dictionary<string, ValueAndTalnetorProperty>();
                            lock (groupFilename)
                            {
                                groupFilename.FileDictionary.Add(rowValues);
                            }
                            for (int i = 0; i < fileTypeDefinitions.Property.Count; i++)
                            {
                                // A field ends at Offset - 1 + Length, as Offset is 1-based.
                                // Example: Offset 4 and Length 5 end at column 8.
                                // A field that starts beyond the row end is empty. One that starts
                                // inside but would end past it takes the rest of the row.
                                if (fileTypeDefinitions.Property[i].Offset > row.Length)
                                {
                                    // When a property name repeats in the definitions, its second
                                    // value is stored under the name plus a trailing space, so
                                    // both values are kept.
                                    if (rowValues.ContainsKey(fileTypeDefinitions.Property[i].Property))
                                    {
                                        rowValues.Add(fileTypeDefinitions.Property[i].Property+" ", new ValueAndTalnetorProperty(""));
                                    }
                                    else
                                    {
                                        rowValues.Add(fileTypeDefinitions.Property[i].Property, new ValueAndTalnetorProperty(""));
                                    }
                                }
                                else if (fileTypeDefinitions.Property[i].Offset - 1 + fileTypeDefinitions.Property[i].Length > row.Length && !fileTypeDefinitions.Property[i].Type.ToLower().Contains("decimal"))
                                {
                                    if (rowValues.ContainsKey(fileTypeDefinitions.Property[i].Property))
                                    {
                                        rowValues.Add(fileTypeDefinitions.Property[i].Property + " ", new ValueAndTalnetorProperty(row.Substring(fileTypeDefinitions.Property[i].Offset - 1).Trim()));
                                    }
                                    else
                                    {
                                        rowValues.Add(fileTypeDefinitions.Property[i].Property, new ValueAndTalnetorProperty(row.Substring(fileTypeDefinitions.Property[i].Offset - 1).Trim()));
                                    }
                                }
                                else
                                {
                                    // The length read is capped at what the row holds. For
                                    // example, row length 10, Offset 8 and Length 5 give Min(5, 3)
                                    // = 3 characters, columns 8 to 10.
                                    var raw = row.Substring(fileTypeDefinitions.Property[i].Offset - 1, Math.Min(fileTypeDefinitions.Property[i].Length, row.Length - fileTypeDefinitions.Property[i].Offset + 1));
                                    var val = raw.Trim();
                                    val.DeepCopy();
                                    // Implied-decimal conversion applies only to decimal fields
                                    // written without '.' and without '?'.
                                    if (fileTypeDefinitions.Property[i].Type.ToLower().Contains("decimal") && !val.Contains(".") && !val.Contains("?"))
                                    {
                                        int toEnd = 0;
                                        if (!string.IsNullOrWhiteSpace(val))
                                        {
                                            // For a "Trailing Sign" type, a '-' anywhere is moved
                                            // to the front. Otherwise toEnd becomes 1, leaving one
                                            // trailing character out of the digits counted for the
                                            // insert index.
                                            if (fileTypeDefinitions.Property[i].Type.Contains("Trailing Sign"))
                                            {
                                                if (val.Contains('-'))
                                                {
                                                    val = val.Replace("-", "");
                                                    val = '-' + val;
                                                }
                                                else
                                                {
                                                    toEnd++;
                                                }
                                                val = val.Trim();
                                            }
                                            // The implied decimal count is the first digit run in
                                            // Type; for example, a type naming 2 decimals gives
                                            // decimalCount 2.
                                            int decimalCount = Convert.ToInt32(Regex.Match(fileTypeDefinitions.Property[i].Type, @"\d+", RegexOptions.Compiled).Value);
                                            // The insert index is counted from the right edge of
                                            // the text read, without leading spaces or a CR, so a
                                            // space-padded or cut-short field keeps its decimals;
                                            // missing leading digits are filled with zeros.
                                            val = ctlScheduler.CustodialDataEvent.InsertImpliedPoint(val, raw.TrimStart().TrimEnd('\r').Length - decimalCount - toEnd);
                                            // Parsed with en-US rules and written back with the
                                            // current culture, which matches the Convert.ToDecimal
                                            // call the file handler later applies to Quantity and
                                            // Cost.
                                            val = Convert.ToDecimal(val, CultureInfo.CreateSpecificCulture("en-US")).ToString();
                                        }
                                        else
                                        {
                                            // A blank decimal field becomes "0".
                                            val = "0";
                                        }
                                    }
                                    if (rowValues.ContainsKey(fileTypeDefinitions.Property[i].Property))
                                    {
                                        rowValues.Add(fileTypeDefinitions.Property[i].Property+" ", new ValueAndTalnetorProperty(val));
                                    }
                                    else
                                    {
                                        rowValues.Add(fileTypeDefinitions.Property[i].Property, new ValueAndTalnetorProperty(val));
                                    }
                                }
                            }
                        });
                    }
                }
            }
        }
        /// <summary>
        /// Rewrites file cell values in place using the translation lists. Every row of every file
        /// is checked against every key the template maps to a column. The items whose Filevalue
        /// equals the cell are collected before any of them is applied.
        /// </summary>
        public void Translate()
        {
            foreach (var file in _filedata)
            {
                foreach (var row in file.FileDictionary)
                {
                    foreach (var key in _dictionaryOfTransactions.Keys)
                    {
                        // Each key is a talnetor property and is applied only if the template maps
                        // it to a file column.
                        var fileProperty = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == key)?.typeProperty;
                        if (fileProperty != null)
                        {
                            var correctItems = _dictionaryOfTransactions[key].Where(x => x.Filevalue == row[fileProperty].Value).ToList();
                            if (correctItems.Count > 0)
                            {
                                // Every matching item is applied in turn, so when several pass,
                                // the last one's TalnetorValue stays.
                                foreach (var item in correctItems)
                                {
                                    if (item.TranslationConditions == null)
                                    {
                                        row[fileProperty].Value = item.TalnetorValue;
                                    }
                                    else
                                    {
                                        bool isSetTransaction = false;
                                        double temp1 = 0, temp2 = 0;
                                        // Conditions are read as triplets of left operand,
                                        // operator and right operand, and all of them must pass.
                                        // For example, "{Side} = {B}|{Qty} > {0}" becomes Side,=,B
                                        // and Qty,>,0.
                                        var tempArr = item.TranslationConditions.Split(new char[] { '{', '}', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                        tempArr.RemoveAll(x => string.IsNullOrWhiteSpace(x));
                                        for (int i = 0; i < tempArr.Count; i += 3)
                                        {
                                            // = and != compare the trimmed text of the named row
                                            // column with the literal right operand.
                                            if (tempArr[i + 1].Trim() == "=")
                                            {
                                                if (row[tempArr[i]].Value.Trim() == tempArr[i + 2].Trim())
                                                {
                                                    isSetTransaction = true;
                                                }
                                                else
                                                {
                                                    isSetTransaction = false;
                                                    break;
                                                }
                                            }
                                            else if (tempArr[i + 1].Trim() == "!=")
                                            {
                                                if (row[tempArr[i]].Value.Trim() != tempArr[i + 2].Trim())
                                                {
                                                    isSetTransaction = true;
                                                }
                                                else
                                                {
                                                    isSetTransaction = false;
                                                    break;
                                                }
                                            }
                                            else if (tempArr[i + 1].Trim() == ">")
                                            {
                                                // For the ordering operators, each side is a number
                                                // if it parses as one, and otherwise the value of
                                                // the row column with that name.
                                                if (!double.TryParse(tempArr[i].Trim(), out temp1))
                                                {
                                                    temp1 = Convert.ToDouble(row[tempArr[i]].Value.Trim());
                                                }
                                                if (!double.TryParse(tempArr[i + 2].Trim(), out temp2))
                                                {
                                                    temp2 = Convert.ToDouble(row[tempArr[i + 2]].Value.Trim());
                                                }
                                                if (temp1 > temp2)
                                                {
                                                    isSetTransaction = true;
                                                    continue;
                                                }
                                                else
                                                {
                                                    isSetTransaction = false;
                                                    break;
                                                }
                                            }
                                            else if (tempArr[i + 1].Trim() == "<")
                                            {
                                                if (!double.TryParse(tempArr[i].Trim(), out temp1))
                                                {
                                                    temp1 = Convert.ToDouble(row[tempArr[i]].Value.Trim());
                                                }
                                                if (!double.TryParse(tempArr[i + 2].Trim(), out temp2))
                                                {
                                                    temp2 = Convert.ToDouble(row[tempArr[i + 2]].Value.Trim());
                                                }
                                                if (temp1 < temp2)
                                                {
                                                    isSetTransaction = true;
                                                    continue;
                                                }
                                                else
                                                {
                                                    isSetTransaction = false;
                                                    break;
                                                }
                                            }
                                            else if (tempArr[i + 1].Trim() == ">=")
                                            {
                                                if (!double.TryParse(tempArr[i].Trim(), out temp1))
                                                {
                                                    temp1 = Convert.ToDouble(row[tempArr[i]].Value.Trim());
                                                }
                                                if (!double.TryParse(tempArr[i + 2].Trim(), out temp2))
                                                {
                                                    temp2 = Convert.ToDouble(row[tempArr[i + 2]].Value.Trim());
                                                }
                                                if (temp1 >= temp2)
                                                {
                                                    isSetTransaction = true;
                                                    continue;
                                                }
                                                else
                                                {
                                                    isSetTransaction = false;
                                                    break;
                                                }
                                            }
                                            else if (tempArr[i + 1].Trim() == "<=")
                                            {
                                                if (!double.TryParse(tempArr[i].Trim(), out temp1))
                                                {
                                                    temp1 = Convert.ToDouble(row[tempArr[i]].Value.Trim());
                                                }
                                                if (!double.TryParse(tempArr[i + 2].Trim(), out temp2))
                                                {
                                                    temp2 = Convert.ToDouble(row[tempArr[i + 2]].Value.Trim());
                                                }
                                                if (temp1 <= temp2)
                                                {
                                                    isSetTransaction = true;
                                                    continue;
                                                }
                                                else
                                                {
                                                    isSetTransaction = false;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // An unknown operator fails the whole condition.
                                                isSetTransaction = false;
                                                break;
                                            }

                                        }
                                        if (isSetTransaction)
                                        {
                                            row[fileProperty].Value = item.TalnetorValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the file values first means that a failed or empty load leaves no stale file
        /// numbers in the grid.
        /// </summary>
        private void cmbFiles_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            foreach(var item in _results)
            {
                item.QuantityFile = null;
                item.CostFile = null;
            }
            if (cmbFiles.SelectedItem == null)
            {
                return;
            }
            
            // The file type is resolved from the shown name, without the path.
            var fileTypeId = getFileTypeId(cmbFiles.SelectedItem.Text);
            if(fileTypeId == 0)
            {
                RadMessageBox.Show("can't find FileType", "Error dialog",MessageBoxButtons.OK, RadMessageIcon.Error);
                return; 
            }
            GetFile(fileTypeId);
            // The count is of files, not rows. A file with no lines still counts, because GetFile
            // gives it one blank row.
            if (_filedata.Count == 0)
            {
                RadMessageBox.Show("File is empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            GetCurrencies();
            // The template's RIC mapping names the file column that holds the custodian's symbol.
            var ricproperty = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == "RIC");
            var custodian = GetCustodian();
            var rictoCustodians = _RICToCustodians.Where(x => x.CustodianId == custodian.Id).ToList();
            // Symbols are rewritten only when this custodian has symbol rows. Each row's own
            // dictionary is written in parallel, so no lock is needed.
            if ((rictoCustodians != null && rictoCustodians.Count > 0) || (_currenciesOfTable != null && _currenciesOfTable.Count > 0))
            {
                foreach (var file in _filedata)
                {
                    Parallel.ForEach(file.FileDictionary, row => {
                        if (rictoCustodians != null && rictoCustodians.Count > 0)
                        {
                            // Matches the file symbol against CustodianSymbol, or against a
                            // non-blank ConId or Propert2 to Propert5; the first matching row
                            // wins.
                            var corRictoCustodian = rictoCustodians.FirstOrDefault(x => (x.CustodianSymbol == row[ricproperty.typeProperty].Value) || (!string.IsNullOrWhiteSpace(x.ConId) && x.ConId == row[ricproperty.typeProperty].Value) ||
                               (!string.IsNullOrWhiteSpace(x.Propert2) && x.Propert2 == row[ricproperty.typeProperty].Value) || (!string.IsNullOrWhiteSpace(x.Propert3) && x.Propert3 == row[ricproperty.typeProperty].Value) ||
                               (!string.IsNullOrWhiteSpace(x.Propert4) && x.Propert4 == row[ricproperty.typeProperty].Value) || (!string.IsNullOrWhiteSpace(x.Propert5) && x.Propert5 == row[ricproperty.typeProperty].Value));
                            var currency = _currenciesOfTable.FirstOrDefault(x => x.Id.ToLower() == row[ricproperty.typeProperty].Value.ToLower());
                            // The priority is the mapped RIC, then the currency Id when the value
                            // equals a currency ignoring case (for example, "usd" becomes "USD"),
                            // and otherwise the value with " hasn't RIC" appended.
                            row[ricproperty.typeProperty].Value = corRictoCustodian != null? corRictoCustodian.RIC : currency != null? currency.Id : row[ricproperty.typeProperty].Value + " hasn't RIC";
                        }
                    });
                }
            }
            _fileList.Clear();
            // Only "Position" templates produce file rows. For other types _fileList stays empty,
            // so VerifyTable marks every row NONCHECK.
            if (_templateDefinitions[0].typeName == "Position" && cmbRIC.SelectedItem != null)
            {
                string talnetorPropertyForRIC = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == "RIC").typeProperty;
                string tempCustodialAccount = "";
                string custodialAccountPropertyName = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == "CustodialAccount").typeProperty;

                // Only the first file is read, keeping rows whose mapped RIC equals the selected
                // RIC text.
                foreach (var fileRow in _filedata[0].FileDictionary.Where(x => x[talnetorPropertyForRIC].Value == cmbRIC.SelectedItem.Text))
                {
                    // A row is taken only when its custodial account differs from the last taken
                    // one. For example, accounts A, A, B, A give entries A, B, A. Rows with an
                    // empty account before any non-empty one are skipped.
                    if (!(tempCustodialAccount == fileRow[custodialAccountPropertyName].Value))
                    {
                        tempCustodialAccount = fileRow[custodialAccountPropertyName].Value;
                        var row = new ReconciliationRow();
                        foreach (var definition in _templateDefinitions)
                        {
                            switch (definition.talnetorProperty)
                            {
                                case "Portfolio":
                                    row.Portfolio = fileRow[definition.typeProperty].Value;
                                    break;
                                case "Account":
                                    row.Account = fileRow[definition.typeProperty].Value;
                                    break;
                                case "CustodialAccount":
                                    row.CustodialAccount = fileRow[definition.typeProperty].Value;
                                    break;
                                case "Quantity":
                                    // Convert.ToDecimal uses the current culture here, consistent
                                    // with how GetFile writes implied-decimal values.
                                    row.QuantityFile = Convert.ToDecimal(fileRow[definition.typeProperty].Value);
                                    break;
                                case "Cost":
                                    row.CostFile = Convert.ToDecimal(fileRow[definition.typeProperty].Value);
                                    break;
                                default:
                                    break;
                            }
                        }
                        _fileList.Add(row);
                    }
                }
            }
            // The decimals dropdown stays disabled until a file has been compared once.
            VerifyTable();
            cmbDecimals.Enabled = true;
        }
        /// <summary>
        /// For each server row, narrows the file rows by every key the template maps among
        /// Portfolio, Account and CustodialAccount, comparing trimmed text. The first match fills
        /// the file columns. If the template maps none of these keys, every server row matches the
        /// first file row.
        /// </summary>
        void VerifyTable()
        {
            foreach (var row in _results)
            {
                var tempList = _fileList.DeepCopy();
                foreach (var item in _templateDefinitions)
                {
                    switch (item.talnetorProperty)
                    {
                        case "Portfolio":
                            tempList = tempList.Where(x => x.Portfolio.Trim() == row.Portfolio.Trim()).ToList();
                            break;
                        case "Account":
                            tempList = tempList.Where(x => x.Account.Trim() == row.Account.Trim()).ToList();
                            break;
                        case "CustodialAccount":
                            tempList = tempList.Where(x => x.CustodialAccount.Trim() == row.CustodialAccount.Trim()).ToList();
                            break;
                        default:
                            break;
                    }
                }
                if (tempList.Count() > 0)
                {
                    var temp = tempList.First();
                    row.QuantityFile = temp.QuantityFile;
                    row.CostFile = temp.CostFile;
                    int rounding = Convert.ToInt32(cmbDecimals.SelectedItem.Text);
                    // Uses banker's rounding to the chosen number of places. For example, with 2
                    // places, 10.005 becomes 10.00 and 10.015 becomes 10.02, so server 10.005 and
                    // file 10.004 match.
                    decimal quantityServer = Math.Round(row.QuantityServer.Value, rounding, MidpointRounding.ToEven), quantityFile = Math.Round(row.QuantityFile.Value, rounding, MidpointRounding.ToEven), costServer = Math.Round(row.CostServer.Value, rounding, MidpointRounding.ToEven), costFile = Math.Round(row.CostFile.Value, rounding, MidpointRounding.ToEven);

                    // CHECK requires both quantity and cost to match after rounding.
                    if (quantityServer ==quantityFile && costServer == costFile)
                    {
                        row.Image = Resources.CHECK;
                        row.ImageText = "CHECK";
                    }
                    else
                    {
                        row.Image = Resources.NONCHECK;
                        row.ImageText = "NONCHECK";
                    }
                }
                else
                {
                    // A server row with no file counterpart shows empty file values and is marked
                    // NONCHECK.
                    row.QuantityFile = null;
                    row.CostFile = null;
                    row.Image = Resources.NONCHECK;
                    row.ImageText = "NONCHECK";
                }
            }
        }
        /// <summary>
        /// Opens the template editor modally. cmbTemplates is reloaded only when the broker
        /// selection changes.
        /// </summary>
        private void btnAllocationTemplates_Click(object sender, EventArgs e)
        {
            using (var templateForm = new AllocationDataImportTemplateDialog())
            {
                templateForm.ShowDialog();
            }
        }

        /// <summary>
        /// Grid row model. Setters skip equal values and raise PropertyChanged, so the bound grid
        /// refreshes cells when VerifyTable or the file handler changes a row.
        /// </summary>
        [Serializable]
        public class ReconciliationRow : INotifyPropertyChanged
        {
            private string _portfolio;
            private string _account;
            private string _custodialAccount;
            private decimal? _quantityServer;
            private decimal? _costServer;
            private decimal? _quantityFile;
            private decimal? _costFile;
            private Bitmap _image;
            /// <summary>
            /// Text form of the status, "CHECK" or "NONCHECK". It is what the saved details carry,
            /// and what AddData uses to rebuild Image and btnSave uses for its warning.
            /// </summary>
            public string ImageText { get; set; }

            /// <summary>
            /// Set by btnSave from the server's reply just before the details are sent.
            /// </summary>
            public int ReconciliationId { get; set; }
            public int TicketId { get; set; }
            public int UserId { get; set; }
            public Bitmap Image
            {
                get
                {
                    return _image;
                }
                set
                {
                    if (Equals(Image, value))
                        return;
                    _image = value;
                    OnPropertyChanged("Image", true);
                }
            }
            public string Portfolio
            {
                get
                {
                    return _portfolio;
                }
                set
                {
                    if (Equals(this.Portfolio, value))
                        return;
                    _portfolio = value;
                    OnPropertyChanged("Portfolio", true);
                }
            }
            public string Account
            {
                get
                {
                    return _account;
                }
                set
                {
                    if (Equals(this.Account, value))
                        return;
                    _account = value;
                    OnPropertyChanged("Account", true);
                }
            }
            public string CustodialAccount
            {
                get
                {
                    return _custodialAccount;
                }
                set
                {
                    if (Equals(this.CustodialAccount, value))
                        return;
                    _custodialAccount = value;
                    OnPropertyChanged("CustodialAccount", true);
                }
            }
            public decimal? QuantityServer
            {
                get
                {
                    return _quantityServer;
                }
                set
                {
                    if (Equals(this.QuantityServer, value))
                        return;
                    _quantityServer = value;
                    OnPropertyChanged("QuantityServer", true);
                }
            }
            public decimal? CostServer
            {
                get
                {
                    return _costServer;
                }
                set
                {
                    if (Equals(this.CostServer, value))
                        return;
                    _costServer = value;
                    OnPropertyChanged("CostServer", true);
                }
            }
            public decimal? QuantityFile
            {
                get
                {
                    return _quantityFile;
                }
                set
                {
                    if (Equals(_quantityFile, value))
                        return;
                    _quantityFile = value;
                    OnPropertyChanged("QuantityFile", true);
                }
            }
            public decimal? CostFile
            {
                get
                {
                    return _costFile;
                }
                set
                {
                    if (Equals(_costFile, value))
                        return;
                    _costFile = value;
                    OnPropertyChanged("CostFile", true);
                }
            }

            /// <summary>
            /// XmlSerializer needs a public parameterless constructor to read saved rows back.
            /// </summary>
            public ReconciliationRow()
            {

            }
            /// <summary>
            /// New rows start as NONCHECK, so a row counts as matched only after VerifyTable
            /// confirms it.
            /// </summary>
            public ReconciliationRow(string Portfolio, string Account, string CustodialAccount, decimal? QuantityServer, decimal? CostServer, decimal? QuantityFile = null, decimal? CostFile = null)
            {
                this.Portfolio = Portfolio;
                this.Account = Account;
                this.CustodialAccount = CustodialAccount;
                this.QuantityServer = QuantityServer;
                this.CostServer = CostServer;
                this.QuantityFile = QuantityFile;
                this.CostFile = CostFile;
                Image = Resources.NONCHECK;
                ImageText = "NONCHECK";
            }
            #region INotifyPropertyChanged Members
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Raised for every accepted change with the property's name, which is how the bound
            /// grid learns of updates.
            /// </summary>
            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }       
            }
            #endregion
        }
        /// <summary>
        /// Saves in two calls: first the header, whose reply must be the new id in digits, then the
        /// detail rows stamped with that id. The node is added and the form closes only when both
        /// replies are digits.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The warning comes before the dropdown check, so confirming it can still be followed
            // by the missing-selection error.
            if (_results.Any(x => x.ImageText == "NONCHECK"))
            {
                if (RadMessageBox.Show("Do you want to save reconciliation without all lines checked?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            if (cmbRIC.SelectedIndex == -1 || cmbBroker.SelectedIndex == -1 || cmbCurrency.SelectedIndex == -1 || cmbTemplates.SelectedIndex == -1 || cmbFiles.SelectedIndex == -1)
            {
                RadMessageBox.Show("You should select all dropdownlist before saving", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            // CustodianName is not set here; CreateNode takes the broker text from the dropdown
            // instead.
            _reconciliation = new ReconciliationTop() { RIC = cmbRIC.SelectedItem.Text, Date = pickerDate.Value.Date, CustodianId = (int)cmbBroker.SelectedItem.Value,
                Currency = (string)cmbCurrency.SelectedItem.Value, Decimals = Convert.ToInt32(cmbDecimals.SelectedItem.Text),
                TemplateUsed = cmbTemplates.SelectedItem.Text, FileUsed = cmbFiles.SelectedItem.Text, UserId = frmMain.GInstance.UserId, PostDate = DateTime.Now,
                TicketId = _ticket.TicketId
            };

            using (MemoryStream memoryStream = new MemoryStream())
            using (Service service = new Service())
            {
                try
                {
                    XmlSerializer formatter = new XmlSerializer(typeof(ReconciliationTop));
                    formatter.Serialize(memoryStream, _reconciliation);
                }
                catch (Exception ex)
                {
                }
                memoryStream.Position = 0;
                byte[] b = new byte[(int)memoryStream.Length];
                memoryStream.Read(b, 0, (int)memoryStream.Length);
                string testString;
                testString = service.SaveTradeReconciliation(frmMain.GInstance.UserDataBaseName, b);
                // A reply made only of digits is read as the new id. Any other reply is shown as
                // error text, and saving stops before the details are sent.
                if (testString.All(char.IsDigit))
                {
                    _reconciliation.ReconciliationId = Convert.ToInt32(testString); 
                    foreach (var item in _results)
                    {
                        item.ReconciliationId = _reconciliation.ReconciliationId;
                        item.TicketId = _ticket.TicketId;
                    }
                }
                else
                {
                    RadMessageBox.Show(testString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                try
                {
                    // The same stream is reused by truncating it before the rows are serialized.
                    memoryStream.SetLength(0);
                    XmlSerializer formatter = new XmlSerializer(typeof(List<ReconciliationRow>));
                    formatter.Serialize(memoryStream, _results.ToList());
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show(ex.Message, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                memoryStream.Position = 0;
                b = new byte[(int)memoryStream.Length];
                memoryStream.Read(b, 0, (int)memoryStream.Length);
                testString = service.SaveTradeReconciliationDetails(frmMain.GInstance.UserDataBaseName, b);
                // If the details reply is not digits, the header has already been saved, and the
                // form stays open showing the error.
                if (!testString.All(char.IsDigit)) 
                {
                    RadMessageBox.Show(testString, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                CreateNode();
                this.Close();
            }
        }

        /// <summary>
        /// The node label reads "RIC | date | broker code | user name | post date", with both dates
        /// in en-US short format. The node keeps the header in data and is added to both Childs and
        /// Nodes, inside one batched tree update.
        /// </summary>
        void CreateNode()
        {
            var text = _reconciliation.RIC + " | " + _reconciliation.Date.ToString("d", CultureInfo.GetCultureInfo("en-US")) + " | " + cmbBroker.SelectedItem.Text + " | " + frmMain.GInstance.UserName + " | " + _reconciliation.PostDate.ToString("d", CultureInfo.GetCultureInfo("en-US"));
            _trvStructure.BeginUpdate();
            ExxNode parentNode = _node;
            ExxNode newNode = new ExxNode(text, InstrumentPanelEntityType.Symbol);
            newNode.ImageIndex = _trvStructure.ImageList.Images.Count + 2;
            newNode.Tag = "Reconciliation";
            newNode.CheckType = CheckType.CheckBox;
            newNode.data = _reconciliation;
            parentNode.Childs.Add(newNode);
            parentNode.Nodes.Add(newNode);
            _trvStructure.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// cmbDecimals items are the texts 0 to 10, so each index equals its decimal count, and
        /// VerifyTable parses the text back to int.
        /// </summary>
        private void InitializeComponent()
        {
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            RadListDataItem radListDataItem1 = new RadListDataItem();
            RadListDataItem radListDataItem2 = new RadListDataItem();
            RadListDataItem radListDataItem3 = new RadListDataItem();
            RadListDataItem radListDataItem4 = new RadListDataItem();
            RadListDataItem radListDataItem5 = new RadListDataItem();
            RadListDataItem radListDataItem6 = new RadListDataItem();
            RadListDataItem radListDataItem7 = new RadListDataItem();
            RadListDataItem radListDataItem8 = new RadListDataItem();
            RadListDataItem radListDataItem9 = new RadListDataItem();
            RadListDataItem radListDataItem10 = new RadListDataItem();
            RadListDataItem radListDataItem11 = new RadListDataItem();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmReconciliation));
            this.grdInstruments = new RadGridView();
            this.pickerDate = new RadDateTimePicker();
            this.cmbRIC = new RadDropDownList();
            this.cmbBroker = new RadDropDownList();
            this.cmbDecimals = new RadDropDownList();
            this.radLabel9 = new RadLabel();
            this.radLabel10 = new RadLabel();
            this.radLabel1 = new RadLabel();
            this.radLabel2 = new RadLabel();
            this.btnAllocationTemplates = new RadButton();
            this.radLabel13 = new RadLabel();
            this.cmbFiles = new RadDropDownList();
            this.radLabel12 = new RadLabel();
            this.cmbTemplates = new RadDropDownList();
            this.btnSave = new RadButton();
            this.cmbCurrency = new RadDropDownList();
            this.radLabel3 = new RadLabel();
            ((ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((ISupportInitialize)(this.pickerDate)).BeginInit();
            ((ISupportInitialize)(this.cmbRIC)).BeginInit();
            ((ISupportInitialize)(this.cmbBroker)).BeginInit();
            ((ISupportInitialize)(this.cmbDecimals)).BeginInit();
            ((ISupportInitialize)(this.radLabel9)).BeginInit();
            ((ISupportInitialize)(this.radLabel10)).BeginInit();
            ((ISupportInitialize)(this.radLabel1)).BeginInit();
            ((ISupportInitialize)(this.radLabel2)).BeginInit();
            ((ISupportInitialize)(this.btnAllocationTemplates)).BeginInit();
            ((ISupportInitialize)(this.radLabel13)).BeginInit();
            ((ISupportInitialize)(this.cmbFiles)).BeginInit();
            ((ISupportInitialize)(this.radLabel12)).BeginInit();
            ((ISupportInitialize)(this.cmbTemplates)).BeginInit();
            ((ISupportInitialize)(this.btnSave)).BeginInit();
            ((ISupportInitialize)(this.cmbCurrency)).BeginInit();
            ((ISupportInitialize)(this.radLabel3)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdInstruments.Location = new Point(12, 79);
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new Size(1170, 297);
            this.grdInstruments.TabIndex = 2;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // pickerDate
            // 
            this.pickerDate.Culture = new CultureInfo("en-US");
            this.pickerDate.Format = DateTimePickerFormat.Short;
            this.pickerDate.Location = new Point(161, 40);
            this.pickerDate.Name = "pickerDate";
            this.pickerDate.Size = new Size(135, 20);
            this.pickerDate.TabIndex = 145;
            this.pickerDate.TabStop = false;
            this.pickerDate.Text = "7/19/2022";
            this.pickerDate.ThemeName = "VisualStudio2012Dark";
            this.pickerDate.Value = new DateTime(2022, 7, 19, 13, 41, 54, 836);
            this.pickerDate.ValueChanged += new EventHandler(this.pickerDate_ValueChanged);
            // 
            // cmbRIC
            // 
            this.cmbRIC.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbRIC.AutoSize = false;
            this.cmbRIC.DropDownSizingMode = SizingMode.RightBottom;
            this.cmbRIC.Location = new Point(12, 36);
            this.cmbRIC.Name = "cmbRIC";
            this.cmbRIC.Size = new Size(143, 24);
            this.cmbRIC.TabIndex = 146;
            this.cmbRIC.ThemeName = "VisualStudio2012Dark";
            this.cmbRIC.SelectedIndexChanged += new PositionChangedEventHandler(this.cmbRIC_SelectedIndexChanged);
            // 
            // cmbBroker
            // 
            this.cmbBroker.AutoSize = false;
            this.cmbBroker.DropDownStyle = RadDropDownStyle.DropDownList;
            this.cmbBroker.Location = new Point(302, 36);
            this.cmbBroker.Name = "cmbBroker";
            this.cmbBroker.NullText = "All Currencies";
            this.cmbBroker.Size = new Size(143, 24);
            this.cmbBroker.TabIndex = 147;
            this.cmbBroker.ThemeName = "VisualStudio2012Dark";
            this.cmbBroker.SelectedIndexChanged += new PositionChangedEventHandler(this.cmbBroker_SelectedIndexChanged);
            // 
            // cmbDecimals
            // 
            this.cmbDecimals.AutoSize = false;
            this.cmbDecimals.DropDownStyle = RadDropDownStyle.DropDownList;
            this.cmbDecimals.Enabled = false;
            radListDataItem1.Text = "0";
            radListDataItem2.Text = "1";
            radListDataItem3.Text = "2";
            radListDataItem4.Text = "3";
            radListDataItem5.Text = "4";
            radListDataItem6.Text = "5";
            radListDataItem7.Text = "6";
            radListDataItem8.Text = "7";
            radListDataItem9.Text = "8";
            radListDataItem10.Text = "9";
            radListDataItem11.Text = "10";
            this.cmbDecimals.Items.Add(radListDataItem1);
            this.cmbDecimals.Items.Add(radListDataItem2);
            this.cmbDecimals.Items.Add(radListDataItem3);
            this.cmbDecimals.Items.Add(radListDataItem4);
            this.cmbDecimals.Items.Add(radListDataItem5);
            this.cmbDecimals.Items.Add(radListDataItem6);
            this.cmbDecimals.Items.Add(radListDataItem7);
            this.cmbDecimals.Items.Add(radListDataItem8);
            this.cmbDecimals.Items.Add(radListDataItem9);
            this.cmbDecimals.Items.Add(radListDataItem10);
            this.cmbDecimals.Items.Add(radListDataItem11);
            this.cmbDecimals.Location = new Point(519, 36);
            this.cmbDecimals.Name = "cmbDecimals";
            this.cmbDecimals.NullText = "All Currencies";
            this.cmbDecimals.Size = new Size(62, 24);
            this.cmbDecimals.TabIndex = 148;
            this.cmbDecimals.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new Point(12, 12);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new Size(23, 18);
            this.radLabel9.TabIndex = 149;
            this.radLabel9.Text = "RIC";
            this.radLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new Point(519, 9);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new Size(51, 18);
            this.radLabel10.TabIndex = 150;
            this.radLabel10.Text = "Decimals";
            this.radLabel10.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new Point(161, 16);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new Size(30, 18);
            this.radLabel1.TabIndex = 151;
            this.radLabel1.Text = "Date";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new Point(305, 16);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new Size(39, 18);
            this.radLabel2.TabIndex = 152;
            this.radLabel2.Text = "Broker";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // btnAllocationTemplates
            // 
            this.btnAllocationTemplates.Image = ((Image)(resources.GetObject("btnAllocationTemplates.Image")));
            this.btnAllocationTemplates.ImageAlignment = ContentAlignment.MiddleCenter;
            this.btnAllocationTemplates.Location = new Point(584, 33);
            this.btnAllocationTemplates.Margin = new Padding(0, 0, 3, 0);
            this.btnAllocationTemplates.Name = "btnAllocationTemplates";
            this.btnAllocationTemplates.Size = new Size(49, 27);
            this.btnAllocationTemplates.TabIndex = 157;
            this.btnAllocationTemplates.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btnAllocationTemplates.ThemeName = "VisualStudio2012Dark";
            this.btnAllocationTemplates.Click += new EventHandler(this.btnAllocationTemplates_Click);
            ((RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).Image = ((Image)(resources.GetObject("resource.Image")));
            ((RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).ImageIndex = -1;
            ((RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).TextImageRelation = TextImageRelation.ImageAboveText;
            ((RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // radLabel13
            // 
            this.radLabel13.Location = new Point(782, 12);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.Size = new Size(23, 18);
            this.radLabel13.TabIndex = 156;
            this.radLabel13.Text = "File";
            this.radLabel13.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbFiles
            // 
            this.cmbFiles.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.cmbFiles.AutoSize = false;
            this.cmbFiles.DropDownSizingMode = SizingMode.RightBottom;
            this.cmbFiles.Location = new Point(782, 36);
            this.cmbFiles.Name = "cmbFiles";
            this.cmbFiles.Size = new Size(299, 24);
            this.cmbFiles.TabIndex = 155;
            this.cmbFiles.ThemeName = "VisualStudio2012Dark";
            this.cmbFiles.SelectedIndexChanged += new PositionChangedEventHandler(this.cmbFiles_SelectedIndexChanged);
            // 
            // radLabel12
            // 
            this.radLabel12.Location = new Point(638, 12);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.Size = new Size(53, 18);
            this.radLabel12.TabIndex = 154;
            this.radLabel12.Text = "Template";
            this.radLabel12.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbTemplates
            // 
            this.cmbTemplates.AutoSize = false;
            this.cmbTemplates.DropDownStyle = RadDropDownStyle.DropDownList;
            this.cmbTemplates.Location = new Point(638, 36);
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.NullText = "All Currencies";
            this.cmbTemplates.Size = new Size(140, 24);
            this.cmbTemplates.TabIndex = 153;
            this.cmbTemplates.ThemeName = "VisualStudio2012Dark";
            this.cmbTemplates.SelectedIndexChanged += new PositionChangedEventHandler(this.cmbTemplates_SelectedIndexChanged);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = DisplayStyle.Image;
            this.btnSave.ImageAlignment = ContentAlignment.MiddleCenter;
            this.btnSave.Location = new Point(1088, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(71, 24);
            this.btnSave.TabIndex = 158;
            this.btnSave.Text = "Save";
            this.btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.AutoSize = false;
            this.cmbCurrency.DropDownStyle = RadDropDownStyle.DropDownList;
            this.cmbCurrency.Location = new Point(451, 36);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.NullText = "All Currencies";
            this.cmbCurrency.Size = new Size(62, 24);
            this.cmbCurrency.TabIndex = 159;
            this.cmbCurrency.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new Point(451, 12);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new Size(51, 18);
            this.radLabel3.TabIndex = 160;
            this.radLabel3.Text = "Currency";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // frmReconciliation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1186, 391);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.cmbCurrency);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnAllocationTemplates);
            this.Controls.Add(this.radLabel13);
            this.Controls.Add(this.cmbFiles);
            this.Controls.Add(this.radLabel12);
            this.Controls.Add(this.cmbTemplates);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.radLabel10);
            this.Controls.Add(this.radLabel9);
            this.Controls.Add(this.cmbDecimals);
            this.Controls.Add(this.cmbBroker);
            this.Controls.Add(this.cmbRIC);
            this.Controls.Add(this.pickerDate);
            this.Controls.Add(this.grdInstruments);
            this.Name = "frmReconciliation";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "frmReconciliation";
            this.ThemeName = "VisualStudio2012Dark";
            ((ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.grdInstruments)).EndInit();
            ((ISupportInitialize)(this.pickerDate)).EndInit();
            ((ISupportInitialize)(this.cmbRIC)).EndInit();
            ((ISupportInitialize)(this.cmbBroker)).EndInit();
            ((ISupportInitialize)(this.cmbDecimals)).EndInit();
            ((ISupportInitialize)(this.radLabel9)).EndInit();
            ((ISupportInitialize)(this.radLabel10)).EndInit();
            ((ISupportInitialize)(this.radLabel1)).EndInit();
            ((ISupportInitialize)(this.radLabel2)).EndInit();
            ((ISupportInitialize)(this.btnAllocationTemplates)).EndInit();
            ((ISupportInitialize)(this.radLabel13)).EndInit();
            ((ISupportInitialize)(this.cmbFiles)).EndInit();
            ((ISupportInitialize)(this.radLabel12)).EndInit();
            ((ISupportInitialize)(this.cmbTemplates)).EndInit();
            ((ISupportInitialize)(this.btnSave)).EndInit();
            ((ISupportInitialize)(this.cmbCurrency)).EndInit();
            ((ISupportInitialize)(this.radLabel3)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Header record of a reconciliation. btnSave fills and posts it, and the constructor
        /// receives it when an existing reconciliation is reopened.
        /// </summary>
        [Serializable]
        public class ReconciliationTop
        {
            /// <summary>
            /// Assigned from the server's reply on save; AddData uses it to fetch the saved detail
            /// rows.
            /// </summary>
            public int ReconciliationId { get; set; }
            public int TicketId { get; set; }
            public string RIC { get; set; }
            public DateTime Date { get; set; }
            public int CustodianId { get; set; }
            /// <summary>
            /// Read by Changedata to select the broker by item text, which is the custodian Code.
            /// </summary>
            public string CustodianName { get; set; }
            public string Currency { get; set; }
            public int Decimals { get; set; }
            public string TemplateUsed { get; set; }
            public string FileUsed { get; set; }
            /// <summary>
            /// Filled from GInstance.UserId when saving.
            /// </summary>
            public string UserId { get; set; }
            public string UserName { get; set; }
            /// <summary>
            /// Local time at the moment of saving; CreateNode shows its date part.
            /// </summary>
            public DateTime PostDate { get; set; }
        }
    }
}
