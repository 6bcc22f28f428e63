/*
 * Builds a dialog for defining or editing a performance fee calculation over a grid of portfolio
 * rows. The constructor stores the caller's tree, node, known dates and saved calculations.
 * AddData then loads portfolios, accountants, templates, value dates and custodian templates from
 * the data service, and in edit mode Changedata copies the saved calculation into the controls
 * before the rows are bound to grdInstruments. Choosing a date in pickerDate either loads the
 * calculation saved for that date or resets the rows for a new one. Saving completes
 * asynchronously through FormulasService.Service, whose completion handler reports errors or
 * creates the node and closes the form.
 */
using M4.FormulasService;
using M4.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using System.Threading.Tasks;
using CutomUI;
using System.Data;
using Telerik.WinControls;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class PerformanceFeeDialog : RadForm
    {
        /// <summary>
        /// Column objects for grdInstruments. Code elsewhere in this class reaches cells by string
        /// names such as "clmnIndex", and the filters use "clmnPortfolioFlag" and
        /// "clmnClosedStatus", so those names must stay in step with the columns.
        /// </summary>
        private GridViewDecimalColumn _clmnIndex;
        private GridViewCheckBoxColumn _clmnSave;
        private GridViewTextBoxColumn _clmnCustodian;
        private GridViewTextBoxColumn _clmnPortfolio;
        private GridViewTextBoxColumn _clmnPortfolioAlias;
        private GridViewTextBoxColumn _clmnCustodianAccount;
        private GridViewTextBoxColumn _clmnCurrency;
        private GridViewCheckBoxColumn _clmnStatementDateFromSelect;
        private GridViewDateTimeColumn _clmnStatementDateFrom;
        private GridViewCheckBoxColumn _clmnStatementValueSelect;
        private GridViewCheckBoxColumn _clmnHighWaterMarkSelect;
        private GridViewDecimalColumn _clmnStartValue;
        private GridViewCommandColumn _clmnActivity;
        private GridViewCheckBoxColumn _clmnStatementDateToSelect;
        private GridViewDateTimeColumn _clmnStatementDateTo;
        private GridViewDecimalColumn _clmnEndValue;
        private GridViewDecimalColumn _clmnMWR;
        private GridViewDecimalColumn _clmnTWR;
        private GridViewComboBoxColumn _clmnBasis;
        private GridViewDecimalColumn _clmnThreshold;
        private GridViewDecimalColumn _clmnEligible;
        private GridViewDecimalColumn _clmnEligibleProportion;
        private GridViewDecimalColumn _clmnTotalReturn;
        private GridViewDecimalColumn _clmnEligibleAmount;
        private GridViewDecimalColumn _clmnPercent;
        private GridViewDecimalColumn _clmnFeeAmount;
        private GridViewDecimalColumn _clmnGST;
        private GridViewDecimalColumn _clmnHST;
        private GridViewDecimalColumn _clmnQST;
        private GridViewDecimalColumn _clmnTotal;
        private GridViewDecimalColumn _clmnNewHWM;
        private GridViewTextBoxColumn _clmnFeeSheet;
        private GridViewDecimalColumn _clmnInvoice;
        private GridViewTextBoxColumn _clmnInvoiceName;
        private GridViewTextBoxColumn _clmnPortfolioFlag;
        private GridViewCheckBoxColumn _clmnClosedStatus;

        /// <summary>
        /// Backing flag for IsLocked; the setter keeps picUnLocked's icon in step with it.
        /// </summary>
        private bool _isLocked;
        public bool IsLocked
        {
            get
            {
                return _isLocked;
            }
            set
            {
                // Only a real change swaps the lock image, so setting the same value again does
                // nothing.
                if (_isLocked != value)
                {
                    _isLocked = value;
                    picUnLocked.Image = _isLocked ? Resources._20_Locked : Resources._20_Unlocked;
                }
            }
        }


        /// <summary>
        /// Rows bound to grdInstruments as its DataSource; AddData fills this list from the
        /// portfolio payload.
        /// </summary>
        private BindingList<PerformanceFeeRow> _results;
        /// <summary>
        /// Separate list built in AddData from the same rows, so adding or removing items in
        /// _results does not change it.
        /// </summary>
        private BindingList<PerformanceFeeRow> _resultsOriginal;

        /// <summary>
        /// Accountants only, shown in cmbPostedBy as "AccountantCode - TraderPMName" and keyed by
        /// TraderPMID; Changedata looks up PostedBy here.
        /// </summary>
        private BindingList<IdWithNameNumber> _ticketsTradeTypes;
        private BindingList<InvoiceFeesheetTemplateDialog.FeeSheetOrInvoiceTemplate> _templates;

        private List<CustodialDataPath> _custodialDataPathes;
        /// <summary>
        /// Dates from GetPortfolioEomValuesDates; _calendar_ElementRender paints these days green
        /// in the statement date pickers.
        /// </summary>
        private List<System.DateTime> _datesValues;

        private CorrectTreeView _trvStructure;

        /// <summary>
        /// _node is the current target node. _oldNode keeps the constructor's node so that
        /// PickerDate_ValueChanged can go back to it when a date with no saved calculation is
        /// picked.
        /// </summary>
        private ExxNode _node;
        private ExxNode _oldNode;
        private bool _isUpdate;
        private bool _isOldUpdate;


        /// <summary>
        /// Each descriptor matches one grid column with Contains. The composite joins whatever
        /// descriptors it holds with OR, so a row passes if any of them matches.
        /// </summary>
        private FilterDescriptor _filterOpenPortfolios = new FilterDescriptor();
        private FilterDescriptor _filterActive = new FilterDescriptor();
        private FilterDescriptor _filterDormant = new FilterDescriptor();
        private FilterDescriptor _filterFlagged = new FilterDescriptor();
        private FilterDescriptor _filterClosed = new FilterDescriptor();
        private CompositeFilterDescriptor _compositeFilter = new CompositeFilterDescriptor();


        /// <summary>
        /// Calculation being edited; _oldPerformanceFeeCalculation keeps the one passed to the
        /// constructor so that choosing an unsaved date can restore it.
        /// </summary>
        private PerformanceFeeCalculation _performanceFeeCalculation;
        private PerformanceFeeCalculation _oldPerformanceFeeCalculation;
        private System.DateTime? _oldDate;

        private FormulasService.Service _service;

        private List<PerformanceFeeCalculation> _performanceFeeCalculationList;
        private List<ExxNode>  _nodesFile;
        /// <summary>
        /// Dates of the existing calculations, passed in by the caller; pickerDate values found
        /// here switch the dialog into edit mode for that date.
        /// </summary>
        private List<DateTime>  _dates;
        private List<ExxNode>  _nodesCRM2Statements;

        private IContainer components;
        private RadDateTimePicker pickerDate;
        private RadTextBox txtName;
        private RadButton btnSave;
        internal RadLabel radLabel5;
        private RadDropDownList cmbInvoices;
        private RadButton btnSaveTemplate;
        internal RadLabel radLabel4;
        private RadDropDownList cmbFeeesheets;
        private RadSpinEditor numInvoice;
        internal RadLabel radLabel17;
        private RadDropDownList cmbPostedBy;
        private RadDateTimePicker PickerPeriodFrom;
        internal RadLabel radLabel1;
        private RadDateTimePicker PickerStatementTo;
        internal RadLabel radLabel2;
        private RadDateTimePicker PickerPeriofTo;
        internal RadLabel radLabel3;
        internal RadLabel radLabel6;
        private RadDateTimePicker PickerStatementFrom;
        private RadButton btnExportExcel;
        private RadButton btnLookup;
        internal RadLabel radLabel7;
        private RadCheckBox chkbxSYNEVEL;
        internal RadLabel radLabel8;
        private RadCheckBox chkbxFCC;
        internal RadLabel radLabel9;
        private RadCheckBox chkbxIBR;
        private RadDropDownList cmbTemplatesSYNEVEL;
        private RadButton btnCustodialDataSetup;
        internal RadLabel radLabel11;
        internal RadLabel radLabel10;
        private RadCheckBox chkbxActive;
        private RadCheckBox chkbxDormant;
        private RadCheckBox chkbxClosed;
        internal RadLabel radLabel13;
        private RadCheckBox chkbxOpenPortfolios;
        private RadCheckBox chkbxFlagged;
        internal RadLabel radLabel14;
        internal RadLabel radLabel15;
        private RadGridView grdInstruments;
        private RadButton btnDollarValues;
        private RadButton btnPlusMinusFlows;
        private RadButton btnProcentReturns;
        private RadWaitingBar radWaitingBar1;
        private SegmentedRingWaitingBarIndicatorElement segmentedRingWaitingBarIndicatorElement2;
        private RadDropDownList cmbTemplatesFCC;
        internal RadLabel radLabel12;
        internal RadLabel radLabel16;
        internal RadLabel radLabel18;
        private RadDropDownList cmbTemplatesIBR;
        internal RadLabel lblUnLocked;
        private PictureBox picUnLocked;
        private RadCheckBox radCheckBox1;
        private RadCheckBox chkbxFilesData;

        /// <summary>
        /// Order matters here. _performanceFeeCalculation and _isUpdate must be set before AddData,
        /// because in edit mode AddData calls GetTable. AddData must run before Changedata, which
        /// reads _ticketsTradeTypes that AddData fills. Columns are added before the rows are bound
        /// as the DataSource.
        /// </summary>
        public PerformanceFeeDialog(CorrectTreeView trvStructure, ExxNode Node, List<DateTime> Dates, List<PerformanceFeeCalculation> performanceFeeCalculationList, List<ExxNode> nodesFile, List<CustodialDataPath> CustodialDataPathes, List<ExxNode> nodesCRM2Statements, bool isPerformanceFeeDataEnabled, 
            PerformanceFeeCalculation performanceFeeCalculation = null, bool isUpdate = false, bool isCRM2 = false)
        {
            _nodesCRM2Statements = nodesCRM2Statements;

            _trvStructure = trvStructure;
            _node = Node;
            _oldNode = Node;
            _isUpdate = isUpdate;

            _custodialDataPathes = CustodialDataPathes;


            _performanceFeeCalculationList = performanceFeeCalculationList;
            _nodesFile = nodesFile;
            _dates = Dates;


            // Subscribes to the completion events before any save can start, so the handlers see
            // every result.
            _service = new FormulasService.Service();
            _service.SavePerfFeeCalculationsDefinitionsCompleted += _service_SavePerfFeeCalculationsDefinitionsCompleted;
            _service.SavePortfolioPerffeeViewActivityCompleted += _service_SavePortfolioPerffeeViewActivityCompleted;

            // With no calculation passed in, _performanceFeeCalculation stays null and Changedata
            // does nothing.
            if (performanceFeeCalculation != null)
            {
                _performanceFeeCalculation = performanceFeeCalculation;
                _oldDate = _performanceFeeCalculation.Date;

                _oldPerformanceFeeCalculation = _performanceFeeCalculation;
            }

            InitializeComponent();
            // Detaches the grid's ValueChanged handler before the columns and data are loaded, so
            // that populating cells does not run it.
            grdInstruments.ValueChanged -= grdInstruments_ValueChanged;

            
            AddColumns();
            AddData();
            ChangeTemplates();

            if (_isUpdate)
            {
                Changedata();
            }



            grdInstruments.DataSource = _results;

            grdInstruments.EnableFiltering = true;
            grdInstruments.ShowFilteringRow = true;
            grdInstruments.EnableSorting = true;

            // clmnClosedStatus is matched against false, so this filter keeps rows that are not
            // closed; the other four match a status word in clmnPortfolioFlag.
            _filterOpenPortfolios.PropertyName = "clmnClosedStatus";
            _filterOpenPortfolios.Operator = FilterOperator.Contains;
            _filterOpenPortfolios.Value = false;
            _filterOpenPortfolios.IsFilterEditor = true;

            _filterActive.PropertyName = "clmnPortfolioFlag";
            _filterActive.Operator = FilterOperator.Contains;
            _filterActive.Value = "Active";
            _filterActive.IsFilterEditor = true;

            _filterDormant.PropertyName = "clmnPortfolioFlag";
            _filterDormant.Operator = FilterOperator.Contains;
            _filterDormant.Value = "Dormant";
            _filterDormant.IsFilterEditor = true;

            _filterFlagged.PropertyName = "clmnPortfolioFlag";
            _filterFlagged.Operator = FilterOperator.Contains;
            _filterFlagged.Value = "Flagged";
            _filterFlagged.IsFilterEditor = true;

            _filterClosed.PropertyName = "clmnPortfolioFlag";
            _filterClosed.Operator = FilterOperator.Contains;
            _filterClosed.Value = "Closed";
            _filterClosed.IsFilterEditor = true;

            // The composite is added to the grid with no member filters yet. Only descriptors
            // later placed in it restrict the rows, and any one match is enough.
            _compositeFilter.LogicalOperator = FilterLogicalOperator.Or;
            grdInstruments.FilterDescriptors.Add(_compositeFilter);



            (PickerStatementFrom.DateTimePickerElement.GetCurrentBehavior() as RadDateTimePickerCalendar).Calendar.ElementRender += _calendar_ElementRender;
            (PickerStatementTo.DateTimePickerElement.GetCurrentBehavior() as RadDateTimePickerCalendar).Calendar.ElementRender += _calendar_ElementRender;

            numInvoice.ValueChanged += NumInvoice_ValueChanged;

            // In edit mode Changedata has already set pickerDate to the saved date, so today's
            // date is used only for a new calculation.
            if (!_isUpdate)
            {
                pickerDate.Value = System.DateTime.Today;
            }

            grdInstruments.ValueChanged -= grdInstruments_ValueChanged;
            pickerDate.ValueChanged -= pickerDate_ValueChanged;

            // Save is enabled unconditionally first; the isCRM2 check below then turns it off
            // again for CRM2 calculations.
            btnSave.Enabled = true;
            txtName.ReadOnly = false;

            grdInstruments.ClipboardCopyMode = GridViewClipboardCopyMode.EnableWithoutHeaderText;
            grdInstruments.MultiSelect = true;

            if (isCRM2)
            {
                btnSave.Enabled = false;
            }

            if (!isPerformanceFeeDataEnabled)
            {
                chkbxFilesData.Enabled = false;
            }
        }

        /// <summary>
        /// Exact DateTime equality is used, including the time of day. A match loads that date's
        /// saved calculation: GetTable runs, then Changedata, which sets txtName, and only after
        /// that is the node looked up by name, so the lookup sees the loaded name. Otherwise the
        /// constructor's state is restored and every row is prepared for a new calculation.
        /// </summary>
        private void PickerDate_ValueChanged(object sender, System.EventArgs e)
        {
            if (_dates.Contains(pickerDate.Value))
            {
                _isUpdate = true;
                _performanceFeeCalculation = _performanceFeeCalculationList.FirstOrDefault(x => x.Date == pickerDate.Value);

                GetTable();
                Changedata();

                _node = _nodesFile.FirstOrDefault(x => x.Name == txtName.Text);

                ChangeInvoive();
            }
            else
            {

                _isUpdate = _isOldUpdate;
                _node = _oldNode;
                _performanceFeeCalculation = _oldPerformanceFeeCalculation;

                // Zeroing both IDs marks each row as not yet saved under any calculation.
                foreach (var row in _results)
                {
                    row.PerfFeeCalculationDefinitionID = 0;
                    row.PerformanceFeeCalculationID = 0;

                    // Portfolio must contain at least one hyphen; its first two segments go into
                    // the fee sheet name.
                    var portfolioDetailInformation = row.Portfolio.Split('-');

                    // The name is month, first segment, second segment, custodial account, then
                    // day, short month name and year, joined by underscores and ending in ".csv".
                    // For example, Portfolio "AB-CD-X" with account "123" on month 3, day 5 gives
                    // "3_AB_CD_123_5Mar" followed by the year and ".csv".
                    row.FeeSheet = pickerDate.Value.Month.ToString() +  "_" + portfolioDetailInformation[0] + "_" + portfolioDetailInformation[1]  + "_" + row.CustodialAccount + "_" + pickerDate.Value.Day.ToString() + pickerDate.Value.ToString("MMM") + pickerDate.Value.Year.ToString() + ".csv";
                }
            }
        }

        /// <summary>
        /// Reads the row's own Index from the clmnIndex cell rather than its grid position, so it
        /// still points to the right PerformanceFeeRow after sorting or filtering.
        /// </summary>
        private int GetIndex(GridViewCellEventArgs e)
        {
            return Convert.ToInt32(grdInstruments.Rows[e.RowIndex].Cells["clmnIndex"].Value);
        }

        /// <summary>
        /// Three outcomes. A transport error shows its message. A result that is not all digits is
        /// itself shown as the error text. Otherwise the node is created and the dialog closes. An
        /// empty result counts as all digits and so takes the success path. Each branch stops the
        /// waiting indicator.
        /// </summary>
        void _service_SavePerfFeeCalculationsDefinitionsCompleted(object sender, SavePerfFeeCalculationsDefinitionsCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                RadMessageBox.Show(e.Error.Message, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                StartLoading(false, true);
            }
            else if (!e.Result.All(char.IsDigit))
            {
                RadMessageBox.Show(e.Result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                StartLoading(false, true);
            }
            else
            {   CreateNode();
                StartLoading(false, true);
                this.Close();
            }
        }
        /// <summary>
        /// The else branch clears the local back color, so a calendar cell reused for another day
        /// does not keep a green color from earlier. Relies on _datesValues having been loaded by
        /// AddData.
        /// </summary>
        private void _calendar_ElementRender(object sender, RenderElementEventArgs e)
        {
            if(_datesValues.Contains(e.Day.Date))
            {
                e.Element.BackColor = Color.Green;
            }
            else
            {
                e.Element.ResetValue(VisualElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }
        }

        /// <summary>
        /// Same pattern as _calendar_ElementRender, but paints the days in _dates, the dates of
        /// saved calculations, blue.
        /// </summary>
        private void _calendar_ElementRender1(object sender, RenderElementEventArgs e)
        {
            if (_dates.Contains(e.Day.Date))
            {
                e.Element.BackColor = Color.Blue;
            }
            else
            {
                e.Element.ResetValue(VisualElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }
        }

        /// <summary>
        /// Makes two rounds of service calls. The first fetches five XML payloads; each is
        /// deserialized only when it is not null. The second fetches templates for the IBR, FCC and
        /// SYNEVEL custodians, which needs the custodian list from the first round. A null payload
        /// leaves its field or combo unfilled.
        /// </summary>
        private void AddData()
        {
            byte[] receivedPortfolios = null;
            byte[] receivedTraderPMs = null;
            byte[] receivedTemplates = null;
            byte[] receivedFEDatesData = null;
            byte[] receivedCustodians = null;

            byte[] receivedTemplatesIBR = null;
            byte[] receivedTemplatesFCC = null;
            byte[] receivedTemplatesSYNEVEL = null;

            List<Custodians> custodians = null;

            using (Service dataService = new Service())
            {
                receivedPortfolios = dataService.GetOnlyPortfoliosNamesToPerformanceFeeCalculationDialog(frmMain.GInstance.UserDataBaseName);
                receivedTraderPMs = dataService.GetTradersPms(frmMain.GInstance.UserDataBaseName);
                receivedTemplates = dataService.GetFeeSheetOrInvoiceTemplate(frmMain.GInstance.UserDataBaseName, true, true);
                receivedFEDatesData = dataService.GetPortfolioEomValuesDates(frmMain.GInstance.UserDataBaseName);
                receivedCustodians = dataService.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
            }

            if (receivedPortfolios != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(receivedPortfolios))
                {
                    stream.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(BindingList<PerformanceFeeRow>));

                    _results = ((BindingList<PerformanceFeeRow>)serializer.Deserialize(stream));

                    int index = 0;

                    // Custodian is taken as the last three characters of Portfolio, so Portfolio
                    // needs at least three characters. Interlocked.Increment gives each row a
                    // distinct Index from 0 to count minus 1, but because the loop runs in
                    // parallel the value need not equal the row's position in the list.
                    Parallel.ForEach(_results, row =>
                    {
                        row.Custodian = row.Portfolio.Substring(row.Portfolio.Length - 3);
                        row.Index = System.Threading.Interlocked.Increment(ref index) - 1;
                    });

                    var newResults = new List<PerformanceFeeRow>();
                    newResults.AddRange(_results);

                    _resultsOriginal = new BindingList<PerformanceFeeRow>(newResults);
                }
            }

            if (receivedTraderPMs != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(receivedTraderPMs))
                {
                    stream.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(List<TicketsPms>));

                    var deserialize = (List<TicketsPms>)serializer.Deserialize(stream);

                    // Keeps only entries flagged IsAccountant; for example, code "AC" with name
                    // "Smith" shows as "AC - Smith" and selects Id TraderPMID.
                    _ticketsTradeTypes = new BindingList<IdWithNameNumber>(deserialize.Where(x => x.IsAccountant).Select(x => new IdWithNameNumber()
                    {
                        Id = x.TraderPMID,
                        Name = x.AccountantCode + " - " + x.TraderPMName

                    }).ToList());

                    cmbPostedBy.DataSource = _ticketsTradeTypes;
                    cmbPostedBy.DisplayMember = "Name";
                    cmbPostedBy.ValueMember = "Id";

                }
            }

            if (receivedTemplates != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(receivedTemplates))
                {
                    stream.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(BindingList<InvoiceFeesheetTemplateDialog.FeeSheetOrInvoiceTemplate>));

                    _templates = ((BindingList<InvoiceFeesheetTemplateDialog.FeeSheetOrInvoiceTemplate>)serializer.Deserialize(stream));
                }
            }

            if (receivedFEDatesData != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(receivedFEDatesData))
                {
                    stream.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(List<DateTime>));

                    _datesValues = ((List<DateTime>)serializer.Deserialize(stream));
                }
            }

            if (receivedCustodians != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(receivedCustodians))
                {
                    stream.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(List<Custodians>));

                    custodians = ((List<Custodians>)serializer.Deserialize(stream));
                }
            }

            using (Service dataService = new Service())
            {
                // A custodian code with no match, or with an empty name, skips its template
                // request, and its combo stays empty.
                var custodianNameIBR = custodians.FirstOrDefault(x => x.Code == "IBR")?.Name;
                receivedTemplatesIBR = !string.IsNullOrEmpty(custodianNameIBR) ? dataService.GetTemplates(frmMain.GInstance.UserDataBaseName, custodianNameIBR, false) : null;

                var custodianNameFCC = custodians.FirstOrDefault(x => x.Code == "FCC")?.Name;
                receivedTemplatesFCC = !string.IsNullOrEmpty(custodianNameFCC) ? dataService.GetTemplates(frmMain.GInstance.UserDataBaseName, custodianNameFCC, false) : null;

                var custodianNameSYNEVEL = custodians.FirstOrDefault(x => x.Code == "SYNEVEL")?.Name;
                receivedTemplatesSYNEVEL = !string.IsNullOrEmpty(custodianNameSYNEVEL) ? dataService.GetTemplates(frmMain.GInstance.UserDataBaseName, custodianNameSYNEVEL, false) : null;
            }

            if (receivedTemplatesIBR != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(receivedTemplatesIBR))
                {
                    stream.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(List<Template>));

                    var templates = (List<Template>)serializer.Deserialize(stream);

                    // Each combo item shows the template Name and carries its Id as the value.
                    cmbTemplatesIBR.Items.AddRange(templates.Select(x => new RadListDataItem(x.Name, x.Id)));
                }
            }

            if (receivedTemplatesFCC != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(receivedTemplatesFCC))
                {
                    stream.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(List<Template>));

                    var templates = (List<Template>)serializer.Deserialize(stream);

                    cmbTemplatesFCC.Items.AddRange(templates.Select(x => new RadListDataItem(x.Name, x.Id)));
                }
            }


            if (receivedTemplatesSYNEVEL != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(receivedTemplatesSYNEVEL))
                {
                    stream.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(List<Template>));

                    var templates = (List<Template>)serializer.Deserialize(stream);

                    cmbTemplatesSYNEVEL.Items.AddRange(templates.Select(x => new RadListDataItem(x.Name, x.Id)));
                }
            }

            // In edit mode the table for the saved calculation is loaded here, after all lookups
            // are filled.
            if (_isUpdate)
            {
                GetTable();
            }
        }

        /// <summary>
        /// Copies the saved calculation into the header controls. The posted-by item is matched by
        /// the accountant's display name, because the combo items are found by text.
        /// LockedComponents receives the current time together with the user who last changed the
        /// lock.
        /// </summary>
        private void Changedata()
        {
            if (_performanceFeeCalculation == null)
            {
                return;
            }

            // If PostedBy is not the Id of an accountant in _ticketsTradeTypes, no item is
            // selected.
            var postedBy = _ticketsTradeTypes.FirstOrDefault(x => x.Id == _performanceFeeCalculation.PostedBy);
            cmbPostedBy.SelectedItem = postedBy != null ? cmbPostedBy.FindItemExact(postedBy.Name, false) : null;
            pickerDate.Value = _performanceFeeCalculation.Date;
            numInvoice.Value = _performanceFeeCalculation.Invoice;
            IsLocked = _performanceFeeCalculation.LockedStatus;
            txtName.Text = _performanceFeeCalculation.Name;
            LockedComponents(DateTime.Now, _performanceFeeCalculation.LastLockedStatusBy);

            PickerPeriodFrom.Value = _performanceFeeCalculation.PeriodFrom;
            PickerPeriofTo.Value = _performanceFeeCalculation.PeriodTo;

            PickerStatementFrom.Value = _performanceFeeCalculation.StatementFrom;
            PickerStatementTo.Value = _performanceFeeCalculation.StatementTo;
        }


        /// <summary>
        /// Asks the service for view activities between the two statement pickers, sent as
        /// "yyyy-MM-dd" strings with no time of day. Returns null when the service sends no
        /// payload, so callers must check for null.
        /// </summary>
        private List<ViewActivity> GetTransactions()
        {
            byte[] recived;

            using (Service service = new Service())
            {
                recived = service.GetPortfolioPerffeeViewActivities(frmMain.GInstance.UserDataBaseName, PickerStatementFrom.Value.ToString("yyyy-MM-dd"), PickerStatementTo.Value.ToString("yyyy-MM-dd"));
            }

            List<ViewActivity> viewActivities;

            if (recived != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(recived))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(List<ViewActivity>));

                    viewActivities = ((List<ViewActivity>)serializer.Deserialize(stream));
                }
            }
            else
            {
                return null;
            }

            return viewActivities;
        }
    }
}
