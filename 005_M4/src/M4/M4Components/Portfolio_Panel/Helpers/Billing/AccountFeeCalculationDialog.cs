/*
 * Loads every portfolio's fee-calculation row from the formulas web service and lets the user pick
 * a billing date and adjust statement values, periods and day-count bases, either per row or for
 * all rows through header checkboxes, while CalculateRow derives management and custody fees with
 * GST, HST and QST. The constructor runs AddColumns, then AdData to fetch rows, accountants,
 * templates and value dates (plus GetTable when editing a saved calculation), then
 * ChangeTemplates, Changedata or today's date, grid binding, ChangeInvoive and filter setup.
 * _results is the bound list; _resultsOriginal keeps every loaded row so the custodian checkboxes
 * can put rows back. Saving writes the header synchronously, then the rows asynchronously; the
 * completion handler adds the tree node and closes the dialog. Exports write CSV files with
 * CsvHelper.
 */
using Telerik.WinControls;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Forms;
using CutomUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using CsvHelper;
using System.Drawing;
using CsvHelper.Configuration;
using static M4.M4Components.Portfolio_Panel.ctlBilling;
using System.Globalization;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing {
    public partial class AccountFeeCalculationDialog : RadForm {        
        /// <summary>
        /// The setter swaps the lock image only when the value actually changes and does not enable
        /// or disable anything itself, so callers follow it with LockedComponents, as
        /// picUnLocked_Click and Changedata do.
        /// </summary>
        public bool IsLocked {
            get => _isLocked;
            set {
                if (_isLocked != value) {
                    _isLocked = value;
                    picUnLocked.Image = _isLocked ? M4.Properties.Resources._20_Locked : M4.Properties.Resources._20_Unlocked;
                }
            }
        }
        /// <summary>
        /// Hidden, but grdInstruments_ValueChanged reads this cell to find the edited row in
        /// _results by its Index, so the column must stay in the grid even though it is never
        /// shown.
        /// </summary>
        private GridViewDecimalColumn _clmnIndex = new GridViewDecimalColumn("Index") { HeaderText = "Index", Name = "clmnIndex", Width = 40, ReadOnly = true, IsVisible = false, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        /// <summary>
        /// Only rows with Save ticked are written by btnExportSCV_Click and btnExportExcel_Click;
        /// the header checkbox ticks or clears every row.
        /// </summary>
        private GridViewCheckBoxColumn _clmnSave = new GridViewCheckBoxColumn("Save") { DataType = typeof(bool), ShouldCheckDataRows = true, EditMode = EditMode.OnValueChange, HeaderText = "Save", Name = "clmnSave", Width = 50, EnableHeaderCheckBox = true, IsVisible = true };
        /// <summary>
        /// Filled in AdData from the last three characters of Portfolio; the custodian checkboxes
        /// and the custodian upload export compare against this value.
        /// </summary>
        private GridViewTextBoxColumn _clmnCustodian = new GridViewTextBoxColumn("Custodian") { HeaderText = "Custodian", Name = "clmnCustodian", Width = 30, ReadOnly = true };
        private GridViewTextBoxColumn _clmnPortfolio = new GridViewTextBoxColumn("Portfolio") { HeaderText = "Portfolio", Name = "clmnPortfolio", Width = 250, ReadOnly = true };
        private GridViewTextBoxColumn _clmnPortfolioAlias = new GridViewTextBoxColumn("Alias") { HeaderText = "Alias", Name = "clmnPortfolioAlias", Width = 150, ReadOnly = true };
        private GridViewTextBoxColumn _clmnCustodianAccount = new GridViewTextBoxColumn("CustodialAccount") { HeaderText = "CustodialAccount", Name = "clmnCustodialAccount", Width = 70, ReadOnly = true };
        /// <summary>
        /// The blank-headed Select columns are action triggers, not data: ticking one in a row runs
        /// the matching refresh in grdInstruments_ValueChanged, and ticking its header applies it
        /// to every row in GrdInstruments_HeaderCellToggleStateChanged.
        /// </summary>
        private GridViewCheckBoxColumn _clmnStatementDateSelect = new GridViewCheckBoxColumn("StatementDateSelect") { DataType = typeof(bool), ShouldCheckDataRows = true, EditMode = EditMode.OnValueChange, HeaderText = "", Name = "clmnStatementDateSelect", Width = 30, IsVisible = true, EnableHeaderCheckBox = true };
        /// <summary>
        /// Editable; when the edit is validated, grdInstruments_CellValidated calls
        /// UpdateStatementDate to fetch the portfolio value for the new date and recompute both
        /// fees.
        /// </summary>
        private GridViewDateTimeColumn _clmnStatementDate = new GridViewDateTimeColumn("StatementDate") { HeaderText = "Statement Date", Name = "clmnStatementDate", Width = 70, ReadOnly = false, FormatString = "{0:d}" };
        private GridViewDecimalColumn _clmnStatementValue = new GridViewDecimalColumn("StatementValue") { HeaderText = "Statement Value", Name = "clmnStatementValue", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        /// <summary>
        /// Holds the statement value after the target, minimum and maximum balance rules of
        /// UpdateStatementValue; CalculateRow bases the management fee on this, not on the raw
        /// Statement Value.
        /// </summary>
        private GridViewDecimalColumn _clmnStatementValueCalculated = new GridViewDecimalColumn("StatementValueCalculated") { HeaderText = "Statement Value Adjusted", Name = "clmnStatementValueCalculated", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        /// <summary>
        /// Custody counterpart of the adjusted value, produced by UpdateStatementValueCust with the
        /// custody balance bounds and used only for the custody fee.
        /// </summary>
        private GridViewDecimalColumn _clmnStatementValueCalculatedCust = new GridViewDecimalColumn("StatementValueCalculatedCust") { HeaderText = "Statement Value Adjusted Cust", Name = "clmnStatementValueCalculatedCust", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewCheckBoxColumn _clmnPeriodFromSelect = new GridViewCheckBoxColumn("PeriodFromSelect") { DataType = typeof(bool), ShouldCheckDataRows = true, EditMode = EditMode.OnValueChange, HeaderText = "", Name = "clmnPeriodFromSelect", Width = 30, IsVisible = true, EnableHeaderCheckBox = true };
        private GridViewDateTimeColumn _clmnPeriodFrom = new GridViewDateTimeColumn("PeriodFrom") { HeaderText = "Period From", Name = "clmnPeriodFrom", Width = 40, ReadOnly = false, FormatString = "{0:d}" };
        /// <summary>
        /// The handlers find this column by object and by Index, never by its Name, so the name
        /// does not take part in the row or header actions.
        /// </summary>
        private GridViewCheckBoxColumn _clmnPeriodToSelect = new GridViewCheckBoxColumn("PeriodToSelect") { DataType = typeof(bool), ShouldCheckDataRows = true, EditMode = EditMode.OnValueChange, HeaderText = "", Name = "_clmnPeriodToSelect", Width = 30, IsVisible = true, EnableHeaderCheckBox = true };
        private GridViewDateTimeColumn _clmnPeriodTo = new GridViewDateTimeColumn("PeriodTo") { HeaderText = "Period To", Name = "clmnPeriodTo", Width = 40, ReadOnly = false, FormatString = "{0:d}" };
        /// <summary>
        /// Inclusive day count between Period From and Period To, recomputed by ChangeDate and
        /// grdInstruments_CellValidated and multiplied into both fee formulas.
        /// </summary>
        private GridViewDecimalColumn _clmnDays = new GridViewDecimalColumn("Days") { HeaderText = "Days", Name = "clmnDays", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnManagementFee = new GridViewDecimalColumn("ManagementFee") { HeaderText = "Mgmt Fee", Name = "clmnManagementFee", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewCheckBoxColumn _clmnMgmtFeeCalcMethodSelect = new GridViewCheckBoxColumn("MgmtFeeCalcMethodSelect") { DataType = typeof(bool), ShouldCheckDataRows = true, EditMode = EditMode.OnValueChange, HeaderText = "", Name = "clmnMgmtFeeCalcMethodSelect", Width = 30, IsVisible = true, EnableHeaderCheckBox = true };
        /// <summary>
        /// Offers 365 or 360 (set in AddColumns); the chosen number is the divisor of the day-count
        /// fraction in CalculateRow.
        /// </summary>
        private GridViewComboBoxColumn _clmnMgmtFeeCalcMethod = new GridViewComboBoxColumn("MgmtFeeCalcMethod") { HeaderText = "Mgmt Fee Calc", Name = "clmnMgmtFeeCalcMethod", Width = 80, AutoCompleteMode = AutoCompleteMode.Suggest };
        private GridViewDecimalColumn _clmnManagementFeeValue = new GridViewDecimalColumn("ManagementFeeValue") { HeaderText = "Mgmt fee Val", Name = "clmnManagementFeeValue", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnManagementFeeValueCalculated = new GridViewDecimalColumn("ManagementFeeValueCalculated") { HeaderText = "Management Fee Value Adjusted", Name = "clmnManagementFeeValueCalculated", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        /// <summary>
        /// The three tax columns bind to the computed tax amounts, not to the tax rates that
        /// CalculateRow multiplies by.
        /// </summary>
        private GridViewDecimalColumn _clmnMgmtFeeGST = new GridViewDecimalColumn("MgmtFeeGSTCalculated") { HeaderText = "GST", Name = "clmnMgmtFeeGST", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnMgmtFeeHST = new GridViewDecimalColumn("MgmtFeeHSTCalculated") { HeaderText = "HST", Name = "clmnMgmtFeeHST", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnMgmtFeeQST = new GridViewDecimalColumn("MgmtFeeQSTCalculated") { HeaderText = "QST", Name = "clmnMgmtFeeQST", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnMgmtFeeTotal = new GridViewDecimalColumn("MgmtFeeTotal") { HeaderText = "Total", Name = "clmnMgmtFeeTotal", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnCustFee = new GridViewDecimalColumn("CustFee") { HeaderText = "Cust Fee", Name = "clmnCustFee", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewCheckBoxColumn _clmnCustFeeCalcMethodSelect = new GridViewCheckBoxColumn("CustFeeCalcMethodSelect") { DataType = typeof(bool), ShouldCheckDataRows = true, EditMode = EditMode.OnValueChange, HeaderText = "", Name = "clmnCustFeeCalcMethodSelect", Width = 30, IsVisible = true, EnableHeaderCheckBox = true };
        private GridViewComboBoxColumn _clmnCustFeeCalcMethod = new GridViewComboBoxColumn("CustFeeCalcMethod") { HeaderText = "Cust Fee Calc", Name = "clmnCustFeeCalcMethod", Width = 80, AutoCompleteMode = AutoCompleteMode.Suggest };
        private GridViewDecimalColumn _clmnCustodyFeeValue = new GridViewDecimalColumn("CustodyFeeValue") { HeaderText = "Custody Fee Value", Name = "clmnCustodyFeeValue", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnCustodyFeeValueCalculated = new GridViewDecimalColumn("CustodyFeeValueCalculated") { HeaderText = "Custody Fee Value Adjusted", Name = "clmnCustodyFeeValueCalculated", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnCustFeeGST = new GridViewDecimalColumn("CustFeeGSTCalculated") { HeaderText = "GST", Name = "clmnCustFeeGST", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnCustFeeHST = new GridViewDecimalColumn("CustFeeHSTCalculated") { HeaderText = "HST", Name = "clmnCustFeeHST", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnCustFeeQST = new GridViewDecimalColumn("CustFeeQSTCalculated") { HeaderText = "QST", Name = "clmnCustFeeQST", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewDecimalColumn _clmnCustFeeTotal = new GridViewDecimalColumn("CustFeeTotal") { HeaderText = "Total", Name = "clmnCustFeeTotal", Width = 40, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewTextBoxColumn _clmnFeeSheet = new GridViewTextBoxColumn("FeeSheet") { HeaderText = "Fee Sheet", Name = "clmnFeeSheet", Width = 70, ReadOnly = true };
        /// <summary>
        /// Whole invoice numbers from ChangeInvoive; 0 means the row got no invoice because its
        /// code has no value or its portfolio name has fewer than four dash parts.
        /// </summary>
        private GridViewDecimalColumn _clmnInvoice = new GridViewDecimalColumn("InvoiceNumber") { HeaderText = "Invoice #", Name = "clmnInvoice", Width = 70, ReadOnly = true, ThousandsSeparator = true, DecimalPlaces = 3, Minimum = 0 };
        private GridViewTextBoxColumn _clmnInvoiceName = new GridViewTextBoxColumn("InvoiceName") { HeaderText = "Invoice Name", Name = "clmnInvoiceName", Width = 70, ReadOnly = true };
        /// <summary>
        /// Hidden, yet it is the field the Active, Dormant, Flagged and Closed filters match their
        /// text against.
        /// </summary>
        private GridViewTextBoxColumn _clmnPortfolioFlag = new GridViewTextBoxColumn("PortfolioFlag") { HeaderText = "Portfolio Flag", Name = "clmnPortfolioFlag", Width = 70, ReadOnly = true, IsVisible = false };
        /// <summary>
        /// Hidden, and the target of the Open Portfolios Only filter.
        /// </summary>
        private GridViewCheckBoxColumn _clmnClosedStatus = new GridViewCheckBoxColumn("ClosedStatus") { DataType = typeof(bool), ShouldCheckDataRows = true, EditMode = EditMode.OnValueChange, HeaderText = "", Name = "clmnClosedStatus", Width = 30, IsVisible = false, EnableHeaderCheckBox = false };

        private bool _isLocked = false;
        /// <summary>
        /// Bound list behind the grid; AddOrRemoveItemsOnTheResults replaces it with a new instance
        /// and rebinds, so code must read the field afresh rather than hold on to an earlier
        /// instance.
        /// </summary>
        private BindingList<AccountFeeCalculationRow> _results = new BindingList<AccountFeeCalculationRow>();
        private static string BaseFolder { get; } = Path.Combine(PathConstants.MyDocuments, "Fee Upload");
        /// <summary>
        /// Every row AdData loaded; it shares the same row objects with _results, so rows hidden by
        /// a custodian checkbox come back with the edits made before they were hidden.
        /// </summary>
        private BindingList<AccountFeeCalculationRow> _resultsOriginal;
        /// <summary>
        /// True while the dialog edits a saved calculation; pickerDate_ValueChanged sets it when
        /// the chosen date already has one and restores _isOldUpdate otherwise.
        /// </summary>
        private bool _isUpdate;
        private bool _isOldUpdate;
        /// <summary>
        /// Header being edited; btnSave_Click replaces it with a new object that CreateNode then
        /// stores on the tree node.
        /// </summary>
        private AccountFeeCalculation _accountFeeCalculation;
        /// <summary>
        /// The calculation passed in, restored by pickerDate_ValueChanged when the user moves to a
        /// date with no saved calculation.
        /// </summary>
        private AccountFeeCalculation _oldAccountFeeCalculation;

        /// <summary>
        /// Tree the saved calculation is added to by CreateNode; _node is the tree entry being
        /// edited and _oldNode the one passed in, restored like _oldAccountFeeCalculation.
        /// </summary>
        private CorrectTreeView _trvStructure;
        private ExxNode _node;
        private ExxNode _oldNode;
        /// <summary>
        /// Accountants only, used as the Posted By data source and searched by Id in Changedata.
        /// </summary>
        private BindingList<IdWithNameNumber> _ticketsTradeTypes;
        /// <summary>
        /// Date of the calculation passed in; btnSave_Click and CreateNode compare it with the
        /// saved date to see whether the calculation moved.
        /// </summary>
        private DateTime? _oldDate;
        /// <summary>
        /// Dates that already have a calculation; the caller's list, painted red by
        /// Calendar_ElementRender and extended by btnSave_Click.
        /// </summary>
        private List<DateTime> _dates;
        /// <summary>
        /// Dates that have portfolio end-of-month values, painted green in the calendar unless the
        /// date is already red.
        /// </summary>
        private List<DateTime> _datesValues;
        /// <summary>
        /// The caller's list of saved calculations, searched by exact date in
        /// pickerDate_ValueChanged and updated in btnSave_Click.
        /// </summary>
        private List<AccountFeeCalculation> _accountFeeCalculationList;
        /// <summary>
        /// Long-lived service used only for the asynchronous row save; its completion event drives
        /// CreateNode and Close, unlike the short-lived services created per call elsewhere.
        /// </summary>
        private FormulasService.Service _service;
        /// <summary>
        /// Tree nodes searched by display name in pickerDate_ValueChanged to find the node of an
        /// already saved date.
        /// </summary>
        private List<ExxNode> _nodesFile;

        /// <summary>
        /// Checked by pickerDate_ValueChanged and ChangeInvoive before they do any work.
        /// </summary>
        private bool _enable = true;

        /// <summary>
        /// Templates offered in the fee sheet and invoice combos, reloaded after the templates
        /// dialog closes.
        /// </summary>
        private BindingList<InvoiceFeesheetTemplateDialog.FeeSheetOrInvoiceTemplate> _templates;

        /// <summary>
        /// Positive Balances and Open Portfolios filters are added straight to the grid, where they
        /// combine with AND; the four flag filters go inside _compositeFilter.
        /// </summary>
        private FilterDescriptor _filterPositiveBalances = new FilterDescriptor();
        private FilterDescriptor _filterOpenPortfolios = new FilterDescriptor();
        private FilterDescriptor _filterActive = new FilterDescriptor();
        private FilterDescriptor _filterDormant = new FilterDescriptor();
        private FilterDescriptor _filterFlagged = new FilterDescriptor();
        private FilterDescriptor _filterClosed = new FilterDescriptor();
        /// <summary>
        /// Joined with OR, so ticking Active and Dormant shows rows flagged with either word; the
        /// grid holds it from the start, empty until a flag box is ticked.
        /// </summary>
        private CompositeFilterDescriptor _compositeFilter = new CompositeFilterDescriptor();

        /// <summary>
        /// Statement nodes renamed in btnSave_Click when an edited calculation moves to another
        /// date.
        /// </summary>
        private List<ExxNode> _nodesCRM2Statements;

        /// <summary>
        /// Order matters here: controls must exist before numInvoice and AddColumns touch them,
        /// _accountFeeCalculation must be set before AdData because GetTable reads its
        /// FeeCalculationID, and AdData must load _templates and _ticketsTradeTypes before
        /// ChangeTemplates and Changedata use them.
        /// </summary>
        public AccountFeeCalculationDialog(CorrectTreeView trvStructure, ExxNode Node, List<DateTime> Dates, List<AccountFeeCalculation> accountFeeCalculation, List<ExxNode> nodesFile, List<ExxNode> nodesCRM2Statements, bool isUpdate = false, AccountFeeCalculation AccountFeeCalculation = null, bool isCRM2 = false) {

            _nodesCRM2Statements = nodesCRM2Statements;

            _isUpdate = isUpdate;
            _isOldUpdate = isUpdate;
            _trvStructure = trvStructure;
            _node = Node;
            _oldNode = Node;
            _dates = Dates;
            _accountFeeCalculationList = accountFeeCalculation;
            _service = new FormulasService.Service();
            // Subscribed before any save can start, since the completion event is the only path
            // that adds the tree node and closes the dialog after saving.
            _service.SavePortfolioFeeCalculationDefinitionsCompleted += _service_SavePortfolioFeeCalculationDefinitionsCompleted;

            // Ten times the service's starting timeout, applied to the asynchronous row save only.
            _service.Timeout *= 10;

            _nodesFile = nodesFile;

            InitializeComponent();

            // Raised to decimal.MaxValue so the spinner accepts any starting invoice number;
            // ChangeInvoive casts it to int, and a value beyond int range throws OverflowException
            // there.
            numInvoice.Maximum = decimal.MaxValue;

            AddColumns();

            // Remembering the passed calculation and its date lets pickerDate_ValueChanged restore
            // them and lets the save detect a moved date.
            if (AccountFeeCalculation != null) {
                _accountFeeCalculation = AccountFeeCalculation;
                _oldDate = AccountFeeCalculation.Date;
                _oldAccountFeeCalculation = _accountFeeCalculation;
            }

            AdData();

            ChangeTemplates();

            // Changedata fills the controls first so pickerDate holds the saved date before fee
            // sheet names are derived from it.
            if (_isUpdate) {
                Changedata();
                // Rows the saved definitions left without a fee sheet get one built from the date:
                // month, first two dash parts of Portfolio, account, day, abbreviated month, year.
                // Portfolio "ABC-123-x-Y", account "A1", month 3, day 5 gives "3_ABC_123_A1_5Mar"
                // plus the year and ".csv". Month and day have no leading zero and MMM follows the
                // current culture; names with fewer than two dash parts are skipped.
                foreach (var row in _results.Where(x => string.IsNullOrWhiteSpace(x.FeeSheet))) {
                    var data = row.Portfolio.Split('-');
                    if (data.Length < 2) {
                        continue;
                    }
                    row.FeeSheet = pickerDate.Value.Month + "_" + data[0] + "_" + data[1] + "_" + row.CustodialAccount + "_" + pickerDate.Value.Day + pickerDate.Value.ToString("MMM") + pickerDate.Value.Year + ".csv";
                }
            }
            else {
                // A new calculation starts on today's date at midnight; this fires
                // pickerDate_ValueChanged, which sets fee sheet names for that date.
                pickerDate.Value = DateTime.Today;
            }

            // Bound only after AdData and GetTable filled the rows, so the grid shows the merged
            // values from the start.
            grdInstruments.DataSource = _results;
            grdInstruments.AllowColumnReorder = true;



            // Attached after Changedata set numInvoice.Value, so loading the saved invoice number
            // does not renumber; the explicit call below does that once.
            numInvoice.ValueChanged += NumInvoice_ValueChanged;



            ChangeInvoive();


            (pickerDate.DateTimePickerElement.GetCurrentBehavior() as RadDateTimePickerCalendar).Calendar.ElementRender += Calendar_ElementRender;



            // Filters

            radLabel6.Visible = true;
            // Filter controls are shown here, and filtering is enabled on the grid and its
            // template so the filter descriptors take effect.
            radLabel7.Visible = true;
            chkbxOpenPortfolios.Visible = true;
            chkbxPositiveBalances.Visible = true;

            grdInstruments.EnableFiltering = true;
            grdInstruments.ShowFilteringRow = true;
            grdInstruments.MasterTemplate.ShowFilteringRow = true;



            // Target the hidden ClosedStatus column; chkbxOpenPortfolios_ToggleStateChanged adds
            // or removes this descriptor.
            _filterOpenPortfolios.PropertyName = _clmnClosedStatus.Name;
            _filterOpenPortfolios.Operator = FilterOperator.Contains;
            _filterOpenPortfolios.Value = false;

            _filterOpenPortfolios.IsFilterEditor = true;


            // Keeps rows whose raw Statement Value is above zero, so rows with no value fetched
            // for the date are hidden.
            _filterPositiveBalances.PropertyName = _clmnStatementValue.Name;
            _filterPositiveBalances.Operator = FilterOperator.IsGreaterThan;
            _filterPositiveBalances.Value = 0;

            _filterPositiveBalances.IsFilterEditor = true;



            // The four flag filters match a word inside PortfolioFlag; each is inert until its
            // checkbox puts it into _compositeFilter.
            _filterActive.PropertyName = _clmnPortfolioFlag.Name;
            _filterActive.Operator = FilterOperator.Contains;
            _filterActive.Value = "Active";

            _filterActive.IsFilterEditor = true;


            _filterDormant.PropertyName = _clmnPortfolioFlag.Name;
            _filterDormant.Operator = FilterOperator.Contains;
            _filterDormant.Value = "Dormant";

            _filterDormant.IsFilterEditor = true;



            _filterFlagged.PropertyName =_clmnPortfolioFlag.Name;
            _filterFlagged.Operator = FilterOperator.Contains;
            _filterFlagged.Value = "Flagged";

            _filterFlagged.IsFilterEditor = true;


            _filterClosed.PropertyName = _clmnPortfolioFlag.Name;
            _filterClosed.Operator = FilterOperator.Contains;
            _filterClosed.Value = "Closed";

            _filterClosed.IsFilterEditor = true;

            // OR makes each ticked flag widen the result; with no flag ticked the composite is
            // empty.
            _compositeFilter.LogicalOperator = FilterLogicalOperator.Or;
            grdInstruments.FilterDescriptors.Add(_compositeFilter);



            grdInstruments.EnableSorting = true;


            // A CRM2 caller gets a dialog whose Save starts disabled.
            if (isCRM2) {
                btnSave.Enabled = false;
            }

        }

        /// <summary>
        /// Runs when the asynchronous row save ends. An error or cancellation shows a message and
        /// leaves the dialog open for another try. The service returns text that must be all digits
        /// to mean success, anything else is shown as the error; an empty string also passes, as
        /// All is true on an empty sequence. On success the tree node is created before closing.
        /// </summary>
        private void _service_SavePortfolioFeeCalculationDefinitionsCompleted(object sender, FormulasService.SavePortfolioFeeCalculationDefinitionsCompletedEventArgs e) {
            if (e.Error != null || e.Cancelled) {
                RadMessageBox.Show(e.Error != null ? e.Error.Message : "Operation cancelled", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                StartLoading(false);
                return;
            }
            if (!e.Result.All(char.IsDigit)) {
                RadMessageBox.Show(e.Result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                StartLoading(false);
                return;
            }
            CreateNode();
            StartLoading(false);
            Close();
        }

        /// <summary>
        /// Completion events can arrive off the UI thread, so the call is marshalled with Invoke;
        /// any exception from Invoke is ignored. True shows the spinner and disables the editing
        /// controls, false hides it and enables them again.
        /// </summary>
        private void StartLoading(bool startEnd) {
            if (InvokeRequired) {
                try {
                    Invoke(new Action<bool>(StartLoading), startEnd);
                }
                catch (Exception) {

                }
            }
            else {
                radLabel1.Visible = startEnd;
                if (startEnd) {
                    radWaitingBar1.StartWaiting();
                    radWaitingBar1.Visible = true;
                    radWaitingBar1.BringToFront();
                    enabledComponents(false);
                }
                else {
                    radWaitingBar1.StopWaiting();
                    radWaitingBar1.Visible = false;
                    enabledComponents(true);
                }
            }
        }
        /// <summary>
        /// The calendar element is reset when neither list holds the day, so a cell colored for one
        /// day does not keep that color when it shows another. Red for an existing calculation wins
        /// over green for available values.
        /// </summary>
        private void Calendar_ElementRender(object sender, RenderElementEventArgs e) {
            if (_dates.Contains(e.Day.Date)) {
                e.Element.BackColor = Color.Red;
            } else if (_datesValues.Contains(e.Day.Date)) {
                e.Element.BackColor = Color.Green;
            } else {
                e.Element.ResetValue(Telerik.WinControls.VisualElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }
        }

        /// <summary>
        /// Any change of the starting number renumbers every invoice.
        /// </summary>
        private void NumInvoice_ValueChanged(object sender, EventArgs e) {
            ChangeInvoive();
        }

        /// <summary>
        /// Stamps the lock label with the current user and time when locking; unlocking clears it
        /// and enables the controls again.
        /// </summary>
        private void picUnLocked_Click(object sender, EventArgs e) {
            IsLocked = !IsLocked;
            LockedComponents(DateTime.Now);
        }

        /// <summary>
        /// A null name means the current user. Locked shows "By name | time"; unlocked sets the
        /// label to a single space.
        /// </summary>
        private void LockedComponents(DateTime lockedDate, string name = null) {
            if (IsLocked) {
                if (name == null) {
                    name = frmMain.GInstance.UserName;
                }
                enabledComponents(false);
                lblUnLocked.Text = "By " + name + " | " + lockedDate.ToString();
            }
            else {
                enabledComponents(true);
                lblUnLocked.Text = " ";
            }
        }

        /// <summary>
        /// Only these controls follow the lock; exports, templates, the invoice number and the
        /// filter checkboxes stay usable while locked or saving.
        /// </summary>
        private void enabledComponents(bool enable) {
            cmbPostedBy.Enabled = enable;
            btnSave.Enabled = enable;


            pickerDate.Enabled = enable;
            chkbxIBR.Enabled = enable;
            chkbxSYNEVEL.Enabled = enable;
            chkbxFCC.Enabled = enable;

            grdInstruments.Enabled = enable;
        }

        /// <summary>
        /// Copies the saved header into the controls. Setting pickerDate.Value raises
        /// pickerDate_ValueChanged when the value differs, which can reload the rows for that date.
        /// </summary>
        private void Changedata() {
            if (_accountFeeCalculation == null) {
                return;
            }
            // Matched by Id, then selected by exact display name; with no match the current
            // selection stays.
            var postedBy = _ticketsTradeTypes.FirstOrDefault(x => x.Id == _accountFeeCalculation.PostedBy);
            if (postedBy != null) {
                cmbPostedBy.SelectedItem = cmbPostedBy.FindItemExact(postedBy.Name, false);
            }
            pickerDate.Value = _accountFeeCalculation.Date;
            numInvoice.Value = _accountFeeCalculation.Invoice;
            IsLocked = _accountFeeCalculation.LockedStatus;
            // The name in the form "yyyy/MM/dd Management Fees" uses the invariant culture; it
            // becomes the tree node text and is the name pickerDate_ValueChanged searches
            // _nodesFile for.
            txtName.Text = pickerDate.Value.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + " Management Fees";
            // The label shows the time of opening, not LastLockedStatusDate, and the stored user
            // name.
            LockedComponents(DateTime.Now, _accountFeeCalculation.LastLockedStatusBy);
        }

        /// <summary>
        /// Merges the saved definitions of the current calculation into _results by PortfolioID.
        /// Saved rows whose portfolio is not loaded are skipped, loaded rows with no saved row keep
        /// their values, and only the fields copied below are overwritten, so everything else on a
        /// row keeps what AdData loaded.
        /// </summary>
        private void GetTable() {
            byte[] packet;
            using (FormulasService.Service service = new FormulasService.Service()) {
                packet = service.GetPortfolioFeeCalculationDefinitions(frmMain.GInstance.UserDataBaseName, _accountFeeCalculation.FeeCalculationID);
            }
            string str = packet != null ? System.Text.Encoding.ASCII.GetString(packet) : null;
            if (packet != null) {
                using (MemoryStream mem = new MemoryStream(packet)) {
                    mem.Position = 0;
                    XmlSerializer xml = new XmlSerializer(typeof(List<AccountFeeCalculationRow>));
                    foreach (AccountFeeCalculationRow row in (List<AccountFeeCalculationRow>)xml.Deserialize(mem)) {
                        var res = _results.FirstOrDefault(x => x.PortfolioID == row.PortfolioID);
                        if (res == null) {
                            continue;
                        }
                        res.FeeCalculationDefinitionID = row.FeeCalculationDefinitionID;
                        res.FeeCalculationID = row.FeeCalculationID;
                        res.StatementDate = row.StatementDate;
                        res.StatementValue = row.StatementValue;
                        res.StatementValueCalculated = row.StatementValueCalculated;
                        res.StatementValueCalculatedCust = row.StatementValueCalculatedCust;
                        res.PeriodFrom = row.PeriodFrom;
                        res.PeriodTo = row.PeriodTo;
                        res.Days = row.Days;
                        res.MgmtFeeCalcMethod = row.MgmtFeeCalcMethod;
                        res.ManagementFeeValue = row.ManagementFeeValue;
                        res.ManagementFeeValueCalculated = row.ManagementFeeValueCalculated;
                        res.MgmtFeeGSTCalculated = row.MgmtFeeGSTCalculated;
                        res.MgmtFeeHSTCalculated = row.MgmtFeeHSTCalculated;
                        res.MgmtFeeQSTCalculated = row.MgmtFeeQSTCalculated;
                        res.MgmtFeeTotal = row.MgmtFeeTotal;
                        res.CustFeeCalcMethod = row.CustFeeCalcMethod;
                        res.CustodyFeeValue = row.CustodyFeeValue;
                        res.CustFeeGSTCalculated = row.CustFeeGSTCalculated;
                        res.CustFeeHSTCalculated = row.CustFeeHSTCalculated;
                        res.CustFeeQSTCalculated = row.CustFeeQSTCalculated;
                        res.CustFeeTotal = row.CustFeeTotal;
                        res.FeeSheet = row.FeeSheet;
                    }
                }
            }
        }

        /// <summary>
        /// Makes four service calls in one session and deserializes each XML reply; a null reply
        /// leaves the matching field as it was.
        /// </summary>
        private void AdData() {
            byte[] packet;
            byte[] packetTraderPm;
            byte[] packetTemplates;
            byte[] packetCalculationdate;
            using (FormulasService.Service service = new FormulasService.Service()) {
                packet = service.GetOnlyPortfoliosNamesToAccountFeeCalculationDialog(frmMain.GInstance.UserDataBaseName);
                packetTraderPm = service.GetTradersPms(frmMain.GInstance.UserDataBaseName);
                packetTemplates = service.GetFeeSheetOrInvoiceTemplate(frmMain.GInstance.UserDataBaseName, true, true);
                packetCalculationdate = service.GetPortfolioEomValuesDates(frmMain.GInstance.UserDataBaseName);
            }

            string str = packet != null ? System.Text.Encoding.ASCII.GetString(packet) : null;
            if (packet != null) {
                using (MemoryStream mem = new MemoryStream(packet)) {
                    mem.Position = 0;

                    XmlSerializer xml = new XmlSerializer(typeof(BindingList<AccountFeeCalculationRow>));
                    _results = (BindingList<AccountFeeCalculationRow>)xml.Deserialize(mem);

                    // Custodian is the last three characters of Portfolio, so a name ending "-FCC"
                    // gives "FCC"; Portfolio must be at least three characters long or Substring
                    // throws.
                    Parallel.ForEach(_results, (row) => {
                        row.Custodian = row.Portfolio.Substring(row.Portfolio.Length - 3);
                    }
                    );

                    // A separate list holding the same row objects, so later removals from
                    // _results do not touch it.
                    List<AccountFeeCalculationRow> NewList = new List<AccountFeeCalculationRow>();
                    NewList.AddRange(_results);
                    _resultsOriginal = new BindingList<AccountFeeCalculationRow>(NewList);
                }
            }

            if (packetTraderPm != null) {
                using (MemoryStream mem = new MemoryStream(packetTraderPm)) {
                    mem.Position = 0;

                    XmlSerializer cxml = new XmlSerializer(typeof(List<TicketsPms>));
                    List<TicketsPms> tickets = (List<TicketsPms>)cxml.Deserialize(mem);

                    // Only accountants are offered, each shown as "code - name" with the trader id
                    // as value.
                    _ticketsTradeTypes = new BindingList<IdWithNameNumber>(tickets.Where(x => x.IsAccountant).Select(x => new IdWithNameNumber() { Id = x.TraderPMID, Name = x.AccountantCode + " - " + x.TraderPMName }).ToList());
                    cmbPostedBy.DataSource = _ticketsTradeTypes;
                    cmbPostedBy.DisplayMember = "Name";
                    cmbPostedBy.ValueMember = "Id";
                }
            }

            if (packetTemplates != null) {
                using (MemoryStream mem = new MemoryStream(packetTemplates)) {
                    mem.Position = 0;
                    XmlSerializer cxml = new XmlSerializer(typeof(BindingList<InvoiceFeesheetTemplateDialog.FeeSheetOrInvoiceTemplate>));
                    _templates = (BindingList<InvoiceFeesheetTemplateDialog.FeeSheetOrInvoiceTemplate>)cxml.Deserialize(mem);
                }
            }

            if (packetCalculationdate != null) {
                using (MemoryStream mem = new MemoryStream(packetCalculationdate)) {
                    mem.Position = 0;
                    XmlSerializer xml = new XmlSerializer(typeof(List<DateTime>));
                    _datesValues = (List<DateTime>)xml.Deserialize(mem);
                }
            }

            // Saved row values are merged only when editing, after the rows they merge into exist.
            if (_isUpdate) {
                GetTable();
            }
        }

        /// <summary>
        /// Index 0 in both combos is an empty placeholder that btnSaveTemplate_Click reads as "none
        /// chosen". Types are matched by substring, so a type containing both words lands in both
        /// combos; each item's value is the template Id, read back as int.
        /// </summary>
        private void ChangeTemplates() {
            cmbFeeesheets.Items.Clear();
            cmbFeeesheets.Items.Add("");
            cmbFeeesheets.SelectedIndex = 0;

            cmbInvoices.Items.Clear();
            cmbInvoices.Items.Add("");
            cmbInvoices.SelectedIndex = 0;

            var Feesheet = "Feesheet";
            var Invoice = "Invoice";


            foreach (var row in _templates.Where(x => x.Type.Contains(Feesheet))) {
                cmbFeeesheets.Items.Add(new RadListDataItem(row.Name, row.Id));
            }

            foreach (var row in _templates.Where(x => x.Type.Contains(Invoice))) {
                cmbInvoices.Items.Add(new RadListDataItem(row.Name, row.Id));
            }
        }

        /// <summary>
        /// Adds or removes every loaded row of one custodian, then sorts by DisplayOrder so
        /// re-added rows, which Add appends at the end, return to their places. A new BindingList
        /// is bound each time.
        /// </summary>
        private void AddOrRemoveItemsOnTheResults(RadCheckBox checkbox, string custodian) {
            if (checkbox.Checked) {
                foreach (var row in _resultsOriginal.Where(x => x.Custodian == custodian)) {
                    _results.Add(row);
                }
            }
            else {
                foreach (var row in _resultsOriginal.Where(x => x.Custodian == custodian)) {
                    _results.Remove(row);
                }
            }

            List<AccountFeeCalculationRow> NewList = _results.ToList();
            NewList.Sort((x, y) => x.DisplayOrder.CompareTo(y.DisplayOrder));

            _results = new BindingList<AccountFeeCalculationRow>(NewList);
            grdInstruments.DataSource = _results;
        }

        /// <summary>
        /// Fee = round(adjusted value × rate × days / basis / 100, 2). Value 1,000,000, rate 1, 31
        /// days, basis 365: 31,000,000 / 365 / 100 = 849.3150… → 849.32. A target overrides the
        /// result; otherwise the minimum, then the maximum, clamp it. Each tax is the adjusted fee
        /// × rate / 100, so 5 on 849.32 gives 42.466 → 42.47, and the total adds all four.
        /// Math.Round rounds midpoints to even; a basis of 0 throws DivideByZeroException.
        /// </summary>
        private void CalculateRow(AccountFeeCalculationRow row, bool isMgmt, bool isCust) {
            decimal value;
            if (isMgmt) {
                row.ManagementFeeValue = value = Math.Round((row.StatementValueCalculated * row.ManagementFee * row.Days) / row.MgmtFeeCalcMethod / 100, 2);

                if (row.TargetMgmtFee != null) {
                    row.ManagementFeeValueCalculated = (decimal)row.TargetMgmtFee;
                }
                else if ((row.MinimumMgmtFee != null) && (value < row.MinimumMgmtFee)) {
                    row.ManagementFeeValueCalculated = (decimal)row.MinimumMgmtFee;
                }
                else if ((row.MaximumMgmtFee != null) && (value > row.MaximumMgmtFee)) {
                    row.ManagementFeeValueCalculated = (decimal)row.MaximumMgmtFee;
                }
                else {
                    row.ManagementFeeValueCalculated = value;
                }

                row.MgmtFeeGSTCalculated = Math.Round(row.ManagementFeeValueCalculated * row.MgmtFeeGST / 100, 2);
                row.MgmtFeeHSTCalculated = Math.Round(row.ManagementFeeValueCalculated * row.MgmtFeeHST / 100, 2);
                row.MgmtFeeQSTCalculated = Math.Round(row.ManagementFeeValueCalculated * row.MgmtFeeQST / 100, 2);
                row.MgmtFeeTotal = row.ManagementFeeValueCalculated + row.MgmtFeeGSTCalculated + row.MgmtFeeHSTCalculated + row.MgmtFeeQSTCalculated;
            }

            // Same steps for custody, using the custody-adjusted value, the custody rate and
            // basis, and the *Cust target and bounds.
            if (isCust) {
                decimal custodyValue = Math.Round((row.StatementValueCalculatedCust * row.CustFee * row.Days) / row.CustFeeCalcMethod / 100, 2);
                row.CustodyFeeValue = custodyValue;

                if (row.TargetMgmtFeeCust != null) {
                    row.CustodyFeeValueCalculated = (decimal)row.TargetMgmtFeeCust;
                }
                else if ((row.MinimumMgmtFeeCust != null) && (custodyValue < row.MinimumMgmtFeeCust)) {
                    row.CustodyFeeValueCalculated = (decimal)row.MinimumMgmtFeeCust;
                }
                else if ((row.MaximumMgmtFeeCust != null) && (custodyValue > row.MaximumMgmtFeeCust)) {
                    row.CustodyFeeValueCalculated = (decimal)row.MaximumMgmtFeeCust;
                }
                else {
                    row.CustodyFeeValueCalculated = custodyValue;
                }

                row.CustFeeGSTCalculated = Math.Round(row.CustodyFeeValueCalculated * row.CustFeeGST / 100, 2);
                row.CustFeeHSTCalculated = Math.Round(row.CustodyFeeValueCalculated * row.CustFeeHST / 100, 2);
                row.CustFeeQSTCalculated = Math.Round(row.CustodyFeeValueCalculated * row.CustFeeQST / 100, 2);
                row.CustFeeTotal = row.CustodyFeeValueCalculated + row.CustFeeGSTCalculated + row.CustFeeHSTCalculated + row.CustFeeQSTCalculated;
            }
        }

        /// <summary>
        /// Each custodian checkbox shows or hides that custodian's rows by the three-letter code
        /// compared in AddOrRemoveItemsOnTheResults.
        /// </summary>
        private void chkbxIBR_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            AddOrRemoveItemsOnTheResults(chkbxIBR, "IBR");
        }
        private void chkbxFCC_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            AddOrRemoveItemsOnTheResults(chkbxFCC, "FCC");
        }
        private void chkbxSYNEVEL_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            AddOrRemoveItemsOnTheResults(chkbxSYNEVEL, "SYNEVEL");
        }
        /// <summary>
        /// Choosing a date that has a saved calculation switches the dialog to editing it; the
        /// match needs the exact DateTime, time of day included.
        /// </summary>
        private void pickerDate_ValueChanged(object sender, EventArgs e) {
            if (!_enable) {
                return;
            }
            if (_dates.Contains(pickerDate.Value)) {

                _isUpdate = true;

                // Loads the saved rows and header for that date, then finds its tree node by the
                // name Changedata just wrote and renumbers invoices.
                _accountFeeCalculation = _accountFeeCalculationList.FirstOrDefault(x => x.Date == pickerDate.Value);
                GetTable();
                Changedata();

                _node = _nodesFile.FirstOrDefault(x => x.Name == txtName.Text);
                ChangeInvoive();
            }
            else {
                // Back to the state passed in; zeroing both ids makes the next save store these
                // rows as new definitions rather than update those of another date.
                _isUpdate = _isOldUpdate;

                txtName.Text = pickerDate.Value.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + " Management Fees";
                _node = _oldNode;
                _accountFeeCalculation = _oldAccountFeeCalculation;

                foreach (var row in _results) {
                    row.FeeCalculationDefinitionID = 0;
                    row.FeeCalculationID = 0;

                    // Fee sheet names are rebuilt for the new date in the same form as in the
                    // constructor; names with fewer than two dash parts get an empty name.
                    var data = row.Portfolio.Split('-');
                    if (data.Length < 2) {
                        row.FeeSheet = "";
                        continue;
                    }
                    row.FeeSheet = pickerDate.Value.Month + "_" + data[0] + "_" + data[1] + "_" + row.CustodialAccount + "_" + pickerDate.Value.Day + pickerDate.Value.ToString("MMM") + pickerDate.Value.Year + ".csv";
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside a quoted literal, "a'b" becoming
        /// "a''b"; null becomes an empty string.
        /// </summary>
        private static string EscapeSqlValue(string value) {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Builds the condition text GetPortfolioEomValues receives. For all rows it uses the
        /// picker date, flips each row's StatementDateSelect and stamps StatementDate; accounts A1
        /// and B2 give "Date = 'yyyy-MM-dd' AND CustodialAccountNumber IN ('A1', 'B2')" after the
        /// trailing ", " is cut. A single row uses its own StatementDate.
        /// </summary>
        private void UpdateStatementDate(bool isAll, AccountFeeCalculationRow item) {
            string custodialAccount = null;
            if (isAll) {
                StringBuilder whereClause = new StringBuilder("Date = '" + pickerDate.Value.ToString("yyyy-MM-dd") + "' AND CustodialAccountNumber IN (");
                foreach (var row in _results) {
                    whereClause.Append("'" + EscapeSqlValue(row.CustodialAccount) + "', ");

                    row.StatementDateSelect = !row.StatementDateSelect;
                    row.StatementDate = pickerDate.Value;
                }
                custodialAccount = whereClause.ToString().Substring(0, whereClause.Length - 2) + ")";
            }
            else {
                custodialAccount = "Date = '" + item.StatementDate.ToString("yyyy-MM-dd") + "' AND CustodialAccountNumber = '" + EscapeSqlValue(item.CustodialAccount) + "'";
            }

            byte[] packet;
            using (FormulasService.Service service = new FormulasService.Service()) {
                packet = service.GetPortfolioEomValues(frmMain.GInstance.UserDataBaseName, custodialAccount);

                string str = System.Text.Encoding.ASCII.GetString(packet);
                if (packet != null) {
                    using (MemoryStream mem = new MemoryStream(packet)) {
                        mem.Position = 0;
                        XmlSerializer xml = new XmlSerializer(typeof(List<UploadDataDialog.CsvFilePortfolioEomValues>));
                        List<UploadDataDialog.CsvFilePortfolioEomValues> csvFilePortfolioEomValues = (List<UploadDataDialog.CsvFilePortfolioEomValues>)xml.Deserialize(mem);

                        // Rows with no value returned get 0; every row then has both adjusted
                        // values and both fees recomputed from the fetched figure.
                        if (isAll) {
                            foreach (var row in _results) {
                                var result = csvFilePortfolioEomValues.FirstOrDefault(x => x.CustodialAccountNumber == row.CustodialAccount);
                                if (result != null) {
                                    row.StatementValue = result.PortfolioValue;
                                }
                                else {
                                    row.StatementValue = 0;
                                }

                                UpdateStatementValue(row, row.StatementValue);
                                UpdateStatementValueCust(row, row.StatementValue);
                                CalculateRow(row, true, true);
                            }
                        }
                        else {
                            // A single-row reply is matched back by account number, so the updated
                            // row is the one whose account matches the first returned value.
                            if (csvFilePortfolioEomValues.Count > 0) {
                                var result = _results.FirstOrDefault(x => x.CustodialAccount == csvFilePortfolioEomValues[0].CustodialAccountNumber);
                                result.StatementValue = csvFilePortfolioEomValues[0].PortfolioValue;

                                UpdateStatementValue(result, csvFilePortfolioEomValues[0].PortfolioValue);
                                UpdateStatementValueCust(result, csvFilePortfolioEomValues[0].PortfolioValue);
                                CalculateRow(result, true, true);
                            }
                            else {
                                // No value for that date sets the row's statement value to 0 and
                                // recomputes, so its fees follow the minimum or target rules.
                                if (item != null) {
                                    item.StatementValue = 0;

                                    UpdateStatementValue(item, item.StatementValue);
                                    UpdateStatementValueCust(item, item.StatementValue);
                                    CalculateRow(item, true, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Target wins over the bounds, then the minimum, then the maximum: with minimum 100,000 a
        /// value of 40,000 becomes 100,000, and with maximum 5,000,000 a value of 6,000,000 becomes
        /// 5,000,000.
        /// </summary>
        private void UpdateStatementValue(AccountFeeCalculationRow row, decimal value) {
            if (row.TargetBalance != null) {
                row.StatementValueCalculated = (decimal)row.TargetBalance;
            }
            else if ((row.MinimumBalance != null) && (value < row.MinimumBalance)) {
                row.StatementValueCalculated = (decimal)row.MinimumBalance;
            }
            else if ((row.MaximumBalance != null) && (value > row.MaximumBalance)) {
                row.StatementValueCalculated = (decimal)row.MaximumBalance;
            }
            else {
                row.StatementValueCalculated = value;
            }
        }
        /// <summary>
        /// Same rule with the custody bounds; callers pass the same raw value to both methods, so
        /// the two adjusted values differ only through their bounds.
        /// </summary>
        private void UpdateStatementValueCust(AccountFeeCalculationRow row, decimal value) {
            if (row.TargetBalanceCust != null) {
                row.StatementValueCalculatedCust = (decimal)row.TargetBalanceCust;
            }
            else if ((row.MinimumBalanceCust != null) && (value < row.MinimumBalanceCust)) {
                row.StatementValueCalculatedCust = (decimal)row.MinimumBalanceCust;
            }
            else if ((row.MaximumBalanceCust != null) && (value > row.MaximumBalanceCust)) {
                row.StatementValueCalculatedCust = (decimal)row.MaximumBalanceCust;
            }
            else {
                row.StatementValueCalculatedCust = value;
            }
        }


        /// <summary>
        /// From becomes the first of the picker's month, To the picker's date at midnight. Days
        /// counts both ends: the 1st to the 31st is 30 days apart, plus one gives 31. To before
        /// From yields zero or negative days and so negative fees.
        /// </summary>
        private void ChangeDate(AccountFeeCalculationRow item, bool isFrom) {
            if (isFrom) {
                item.PeriodFrom = new DateTime(pickerDate.Value.Year, pickerDate.Value.Month, 1);
            }
            else {
                item.PeriodTo = pickerDate.Value.Date;
            }

            item.Days = Convert.ToInt32((item.PeriodTo - item.PeriodFrom).TotalDays) + 1;
            CalculateRow(item, true, true);
        }
        /// <summary>
        /// Applies the basis picked in cmbFeeCalculation (365 or 360, an int) and recomputes only
        /// the fee it belongs to.
        /// </summary>
        private void ChangeFeeCalculation(AccountFeeCalculationRow item, bool isCust) {
            if (isCust) {
                item.CustFeeCalcMethod = (int)cmbFeeCalculation.SelectedItem.Value;
                CalculateRow(item, false, true);
            }
            else {
                item.MgmtFeeCalcMethod = (int)cmbFeeCalculation.SelectedItem.Value;
                CalculateRow(item, true, false);
            }
        }
        /// <summary>
        /// Numbers invoices by portfolio code, the fourth dash part. New codes take the next number
        /// after numInvoice; a code counts as zero when its first row's value is 0 and no later row
        /// is above 0. Zero codes get no invoice and later numbers close the gap: start 100 with
        /// codes X (0), Y, Z gives Y 100 and Z 101. Names are MM + "_Inv" + eight-digit number +
        /// "_" + code + "_" + ddMMMyyyy.
        /// </summary>
        private void ChangeInvoive() {
            if (!_enable) {
                return;
            }

            int invoice = (int)numInvoice.Value - 1;

            var dictionary = new Dictionary<string, (int, decimal)>();

            var previousCode = _results.Select(x => x.Portfolio.Split('-')).Where(x => x.Length >= 4).Select(x => x[3]).FirstOrDefault();
            int currentInvoice = 0;

            // First pass hands out provisional numbers in row order and records each code's value.
            foreach (var item in _results) {
                var data = item.Portfolio.Split('-');
                if (data.Length < 4) {
                    item.InvoiceNumber = 0;
                    item.InvoiceName = "";
                }
                else {
                    var code = data[3];
                    if (!dictionary.ContainsKey(code)) {
                        invoice++;

                        dictionary.Add(code, (invoice, item.StatementValue));
                        currentInvoice = invoice;
                    }
                    else {
                        currentInvoice = dictionary[code].Item1;
                        if (item.StatementValue > 0) {
                            dictionary[code] = (currentInvoice, item.StatementValue);
                        }
                    }
                }
            }

            int zeroValues = 0;
            List<string> zeroValuesCodes = new List<string>();
            // Second pass subtracts the zero-value codes numbered before this one, so the final
            // numbers run without gaps.
            foreach (var item in _results) {
                var data = item.Portfolio.Split('-');
                if (data.Length >= 4) {
                    var code = data[3];
                    if (dictionary[code].Item2 == 0) {
                        item.InvoiceNumber = 0;
                        item.InvoiceName = "";
                        if (!zeroValuesCodes.Any(x => x == code)) {
                            zeroValuesCodes.Add(code);
                            zeroValues++;
                        }
                    }
                    else {
                        currentInvoice = dictionary[code].Item1 - dictionary.Values.Count(v => v.Item2 == 0 && v.Item1 < dictionary[code].Item1);
                        item.InvoiceNumber = currentInvoice;
                        item.InvoiceName = pickerDate.Value.ToString("MM") + "_Inv" + currentInvoice.ToString("D8") + "_" + code + "_" + pickerDate.Value.ToString("ddMMMyyyy");
                    }
                }
            }
        }

        /// <summary>
        /// Row checkboxes commit on each click, so this runs on every tick or untick. The row is
        /// found by the hidden Index value rather than grid position, which filtering and sorting
        /// change. The header handler is detached meanwhile, so a header state change caused by
        /// this edit does not apply the all-rows action.
        /// </summary>
        private void grdInstruments_ValueChanged(object sender, EventArgs e) {
            if (grdInstruments.CurrentCell.RowIndex == -1) {
                return;
            }
            grdInstruments.HeaderCellToggleStateChanged -= GrdInstruments_HeaderCellToggleStateChanged;
            int selectIndex = Convert.ToInt32(grdInstruments.CurrentRow.Cells[_clmnIndex.Name].Value);
            AccountFeeCalculationRow item = _results.FirstOrDefault(x => x.Index == selectIndex);

            if (grdInstruments.CurrentCell.ColumnIndex == _clmnStatementDateSelect.Index) {
                item.StatementDate = pickerDate.Value;
                UpdateStatementDate(false, item);
            }
            else if (grdInstruments.CurrentCell.ColumnIndex == _clmnPeriodFromSelect.Index) {
                ChangeDate(item, true);
            }
            else if (grdInstruments.CurrentCell.ColumnIndex == _clmnPeriodToSelect.Index) {
                ChangeDate(item, false);
            }
            else if (grdInstruments.CurrentCell.ColumnIndex == _clmnMgmtFeeCalcMethodSelect.Index) {
                ChangeFeeCalculation(item, false);
            }
            else if (grdInstruments.CurrentCell.ColumnIndex == _clmnCustFeeCalcMethodSelect.Index) {
                ChangeFeeCalculation(item, true);
            }
            grdInstruments.HeaderCellToggleStateChanged += GrdInstruments_HeaderCellToggleStateChanged;
        }

        /// <summary>
        /// The per-row handler is detached during the bulk action so flipping each row's flag does
        /// not run that row's action a second time. Ticking a header flips every row's flag and
        /// applies the action; unticking only flips the flags. The statement date action goes
        /// through one combined fetch in UpdateStatementDate.
        /// </summary>
        private void GrdInstruments_HeaderCellToggleStateChanged(object sender, GridViewHeaderCellEventArgs e) {
            grdInstruments.ValueChanged -= grdInstruments_ValueChanged;

            if (e.Column == _clmnStatementDateSelect) {
                if (e.State == Telerik.WinControls.Enumerations.ToggleState.On) {
                    UpdateStatementDate(true, null);
                }
                else {
                    foreach (var row in _results) {
                        row.StatementDateSelect = !row.StatementDateSelect;
                    }
                }
            }
            else if (e.Column == _clmnPeriodFromSelect) {
                if (e.State == Telerik.WinControls.Enumerations.ToggleState.On) {
                    foreach (var row in _results) {
                        row.PeriodFromSelect = !row.PeriodFromSelect;
                        ChangeDate(row, true);
                    }
                }
                else {
                    foreach (var row in _results) {
                        row.PeriodFromSelect = !row.PeriodFromSelect;
                    }
                }
            }
            else if (e.Column == _clmnPeriodToSelect) {
                if (e.State == Telerik.WinControls.Enumerations.ToggleState.On) {
                    foreach (var row in _results) {
                        row.PeriodToSelect = !row.PeriodToSelect;
                        ChangeDate(row, false);
                    }
                }
                else {
                    foreach (var row in _results) {
                        row.PeriodToSelect = !row.PeriodToSelect;
                    }
                }
            }
            else if (e.Column == _clmnMgmtFeeCalcMethodSelect) {
                if (e.State == Telerik.WinControls.Enumerations.ToggleState.On) {
                    foreach (var row in _results) {
                        row.MgmtFeeCalcMethodSelect = !row.MgmtFeeCalcMethodSelect;
                        ChangeFeeCalculation(row, false);
                    }
                }
                else {
                    foreach (var row in _results) {
                        row.MgmtFeeCalcMethodSelect = !row.MgmtFeeCalcMethodSelect;
                    }
                }
            }
            else if (e.Column == _clmnCustFeeCalcMethodSelect) {
                if (e.State == Telerik.WinControls.Enumerations.ToggleState.On) {
                    foreach (var row in _results) {
                        row.CustFeeCalcMethodSelect = !row.CustFeeCalcMethodSelect;
                        ChangeFeeCalculation(row, true);
                    }
                }
                else {
                    foreach (var row in _results) {
                        row.CustFeeCalcMethodSelect = !row.CustFeeCalcMethodSelect;
                    }
                }
            }
            grdInstruments.ValueChanged += grdInstruments_ValueChanged;
        }
        /// <summary>
        /// Runs after a typed edit is accepted: a new statement date refetches that row's value, a
        /// new period date recounts Days and recomputes both fees, and a new basis recomputes only
        /// its own fee.
        /// </summary>
        private void grdInstruments_CellValidated(object sender, CellValidatedEventArgs e) {
            if (e.RowIndex == -1) {
                return;
            }
            var item = e.Row.DataBoundItem as AccountFeeCalculationRow;
            if (e.Column == _clmnStatementDate) {
                UpdateStatementDate(false, item);
            }
            else if (e.Column == _clmnPeriodFrom || e.Column == _clmnPeriodTo) {
                item.Days = Convert.ToInt32((item.PeriodTo - item.PeriodFrom).TotalDays) + 1;
                CalculateRow(item, true, true);
            }
            else if (e.Column == _clmnMgmtFeeCalcMethod) {
                CalculateRow(item, true, false);
            }
            else if (e.Column == _clmnCustFeeCalcMethod) {
                CalculateRow(item, false, true);
            }
        }

        /// <summary>
        /// The spinner stays until the asynchronous save completes or an error returns. Editing
        /// reuses the saved id and its lock date; a new calculation takes the current time when
        /// locked and DateTime.MinValue otherwise. PostedBy needs a selection, as its value is cast
        /// to int.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            StartLoading(true);

            var results = _results.ToList();

            int id = 0;
            var lastLockedDate = IsLocked ? DateTime.Now : DateTime.MinValue;

            if (_isUpdate) {
                id = _accountFeeCalculation.FeeCalculationID;
                lastLockedDate = _accountFeeCalculation.LastLockedStatusDate;
            }
            // A new header object replaces the edited one; the unlocked state stores the text
            // "null" as LastLockedStatusBy.
            _accountFeeCalculation = new AccountFeeCalculation() {
                Date = pickerDate.Value,
                PostedBy = (int)cmbPostedBy.SelectedItem.Value,
                LockedStatus = IsLocked,
                LastLockedStatusBy = IsLocked ? frmMain.GInstance.UserName : "null",
                LastLockedStatusDate = lastLockedDate,
                FeeCalculationID = id,
                Invoice = (int)numInvoice.Value,
            };

            using (MemoryStream ms = new MemoryStream()) {
                using (FormulasService.Service service = new FormulasService.Service()) {
                    try {
                        XmlSerializer serializer = new XmlSerializer(typeof(AccountFeeCalculation));
                        serializer.Serialize(ms, _accountFeeCalculation);
                    }
                    catch (Exception) {
                    }
                    ms.Position = 0;
                    byte[] buffer = new byte[ms.Length];
                    ms.Read(buffer, 0, (int)ms.Length);

                    string result = null;

                    // A new header save returns its id as digits; every row is stamped with it
                    // before the rows are serialized, so the definitions attach to the new
                    // calculation.
                    if (!_isUpdate) {
                        result = service.SavePortfolioFeeCalculations(frmMain.GInstance.UserDataBaseName, buffer);

                        if (result.All(char.IsDigit)) {
                            _accountFeeCalculation.FeeCalculationID = Convert.ToInt32(result);
                        }
                        else {
                            RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            StartLoading(false);
                            return;
                        }

                        foreach (var row in results) {
                            row.FeeCalculationID = _accountFeeCalculation.FeeCalculationID;
                        }

                        try {
                            ms.SetLength(0);
                            XmlSerializer xml = new XmlSerializer(typeof(List<AccountFeeCalculationRow>));
                            xml.Serialize(ms, results);
                        }
                        catch (Exception) {
                        }
                        ms.Position = 0;
                        buffer = new byte[ms.Length];
                        ms.Read(buffer, 0, (int)ms.Length);

                        // Rows are saved through the long-lived service; the completion handler
                        // closes the dialog.
                        _service.SavePortfolioFeeCalculationDefinitionsAsync(frmMain.GInstance.UserDataBaseName, buffer, false);
                    }
                    else {
                        // An update of an existing header reports success only as "1".
                        result = service.SavePortfolioFeeCalculations(frmMain.GInstance.UserDataBaseName, buffer);
                        if (result != "1") {
                            RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            StartLoading(false);
                            return;
                        }

                        // A CRM2 statement is renamed, on the server and in the tree, only when
                        // the date moved and exactly one statement node carries the old date's
                        // name.
                        var oldName = _oldDate?.ToString("yyyy/MM/dd");
                        var CRM2Node = _nodesCRM2Statements.Where(x => x.Name == oldName);

                        if (_oldDate != null) {
                            if (_oldDate.Value.Date != _accountFeeCalculation.Date) {
                                if (CRM2Node.Count() > 0 && CRM2Node.Count() == 1) {
                                    var CRM2Statement = CRM2Node.First().data as CRM2StatementRow;

                                    result = service.UpdateCRM2StatementDefinitionName(frmMain.GInstance.UserDataBaseName, CRM2Statement.CRM2StatementID.ToString(), _accountFeeCalculation.Date.ToString("yyyy/MM/dd"));

                                    // BeginUpdate and EndUpdate around the rename keep the tree
                                    // from redrawing halfway through.
                                    _trvStructure.BeginUpdate();

                                    CRM2Node.First().Name = _accountFeeCalculation.Date.ToString("yyyy/MM/dd");

                                    _trvStructure.EndUpdate();
                                }
                            }
                        }

                        try {
                            ms.SetLength(0);
                            XmlSerializer xml = new XmlSerializer(typeof(List<AccountFeeCalculationRow>));
                            xml.Serialize(ms, results);
                        }
                        catch (Exception) {
                        }
                        ms.Position = 0;
                        buffer = new byte[ms.Length];
                        ms.Read(buffer, 0, (int)ms.Length);

                        _service.SavePortfolioFeeCalculationDefinitionsAsync(frmMain.GInstance.UserDataBaseName, buffer, false);
                    }
                }
            }

            // The list changes only after the server took the save; an update whose date moved
            // drops its entry and date under the old date.
            var moved = _isUpdate ? _accountFeeCalculationList.FirstOrDefault(x => x.FeeCalculationID == id && x.Date != pickerDate.Value) : null;
            if (moved != null) {
                _accountFeeCalculationList.Remove(moved);
                _dates.Remove(moved.Date);
            }
            // Any other entry on the saved date is replaced, so the shared list holds one
            // calculation per exact date.
            _accountFeeCalculationList.RemoveAll(x => x.Date == pickerDate.Value);
            _accountFeeCalculationList.Add(_accountFeeCalculation);
            if (!_dates.Contains(pickerDate.Value)) {
                _dates.Add(pickerDate.Value);
            }
        }

        /// <summary>
        /// Keeps the tree as account root, then year, then month, then calculation. Each add or
        /// remove touches both Nodes, the shown collection, and Childs, the nodes' own list, which
        /// later lookups search, so the two stay in step. An edit on an unchanged date only renames
        /// the node and swaps its data.
        /// </summary>
        private void CreateNode() {
            this._trvStructure.BeginUpdate();

            ExxNode nodeAccount = (ExxNode)this._trvStructure.Nodes[0];
            if (_isUpdate) {

                if (_oldDate != null) {
                    if (_oldDate.Value.Date == _accountFeeCalculation.Date) {
                        _node.Name = txtName.Text;
                        _node.Text = txtName.Text;
                        _node.data = _accountFeeCalculation;
                        this._trvStructure.EndUpdate();
                        return;
                    }
                }
                // A moved calculation leaves its old place first; a level left with no nodes is
                // removed, walking up toward the account root.
                var parent = (ExxNode)_node.Parent;          //day
                var parentParent = (ExxNode)_node.Parent.Parent;          //month

                parent.Nodes.Remove(_node);
                parent.Childs.Remove(_node);

                if (parent.Nodes.Count == 0) {                                  //if day is empty remove
                    parentParent.Nodes.Remove(parent);
                    parentParent.Childs.Remove(parent);
                }


                if (parentParent.Nodes.Count == 0) {                                    //if month is empty  remove
                    nodeAccount.Nodes.Remove(parentParent);
                    nodeAccount.Childs.Remove(parentParent);
                }
            }


            // The new node carries the saved header as data and the tag "accountFeeCalculation".
            ExxNode node = new ExxNode(txtName.Text, InstrumentPanelEntityType.Symbol) { ImageIndex = _trvStructure.ImageList.Images.Count + 2, Tag = "accountFeeCalculation", CheckType = CheckType.CheckBox, data = _accountFeeCalculation };

            var Date = _accountFeeCalculation.Date;

            ExxNode monthNode = new ExxNode(((Month)Date.Month).ToString(), InstrumentPanelEntityType.ConstNode) { CheckType = CheckType.NoCheckBox, Tag = "month" };

            // Year and month nodes are found by name and created only when missing, so
            // calculations of one month share a single month node.
            var parentNode = nodeAccount.Childs.FirstOrDefault(x => x.Name == Date.Year.ToString());   //year
            if (parentNode != null) {
                var parentParent = parentNode.Childs.FirstOrDefault(x => x.Name == ((Month)Date.Month).ToString());   //month
                if (parentParent != null) {
                    parentParent.Childs.Add(node);
                    parentParent.Nodes.Add(node);
                }
                else {
                    parentNode.Childs.Add(monthNode);
                    monthNode.Childs.Add(node);

                    parentNode.Nodes.Add(monthNode);
                    monthNode.Nodes.Add(node);
                }
            }
            else {
                ExxNode yearNode = new ExxNode(Date.Year.ToString(), InstrumentPanelEntityType.ConstNode) { CheckType = CheckType.NoCheckBox, Tag = "year" };

                nodeAccount.Childs.Add(yearNode);
                yearNode.Childs.Add(monthNode);
                monthNode.Childs.Add(node);

                nodeAccount.Nodes.Add(yearNode);
                yearNode.Nodes.Add(monthNode);
                monthNode.Nodes.Add(node);
            }


            this._trvStructure.EndUpdate();

        }

        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Marks only rows that already have saved definitions, and only when the text of the value
        /// changed.
        /// </summary>
        private void grdInstruments_CellValidating(object sender, CellValidatingEventArgs e) {
            if (e.Value == null || e.RowIndex == -1) {
                return;
            }

            var item = e.Row.DataBoundItem as AccountFeeCalculationRow;
            if (item.FeeCalculationDefinitionID > 0 && e.Value.ToString() != e.OldValue.ToString()) {
                item.Changed = true;
            }
        }
        /// <summary>
        /// One 365/360 list serves the basis combo and both basis columns. The order of the array
        /// is the grid's column order, and the header handler is attached once here.
        /// </summary>
        private void AddColumns() {
            var listItems = new BindingList<int>() { 365, 360 };
            cmbFeeCalculation.DataSource = listItems;
            _clmnMgmtFeeCalcMethod.DataSource = listItems;
            _clmnCustFeeCalcMethod.DataSource = listItems;

            grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
                _clmnIndex,
                _clmnSave,
                _clmnCustodian,
                _clmnPortfolio,
                _clmnPortfolioAlias,
                _clmnCustodianAccount,
                _clmnPortfolioFlag,
                _clmnClosedStatus,
                _clmnStatementDateSelect,
                _clmnStatementDate,
                _clmnStatementValue,
                _clmnStatementValueCalculated,
                _clmnStatementValueCalculatedCust,
                _clmnPeriodFromSelect,
                _clmnPeriodFrom,
                _clmnPeriodToSelect,
                _clmnPeriodTo,
                _clmnDays,
                _clmnManagementFee,
                _clmnMgmtFeeCalcMethodSelect,
                _clmnMgmtFeeCalcMethod,
                _clmnManagementFeeValue,
                _clmnManagementFeeValueCalculated,
                _clmnMgmtFeeGST,
                _clmnMgmtFeeHST,
                _clmnMgmtFeeQST,
                _clmnMgmtFeeTotal,
                _clmnCustFee,
                _clmnCustFeeCalcMethodSelect,
                _clmnCustFeeCalcMethod,
                _clmnCustodyFeeValue,
                _clmnCustodyFeeValueCalculated,
                _clmnCustFeeGST,
                _clmnCustFeeHST,
                _clmnCustFeeQST,
                _clmnCustFeeTotal,
                _clmnFeeSheet,
                _clmnInvoice,
                _clmnInvoiceName
    });

            grdInstruments.HeaderCellToggleStateChanged += GrdInstruments_HeaderCellToggleStateChanged;
        }


        /// <summary>
        /// After the templates dialog closes, its templates replace the loaded ones and both combos
        /// go back to the empty choice.
        /// </summary>
        private void btnInvoiceFeesheetTemplateDialog_Click(object sender, EventArgs e) {
            using (InvoiceFeesheetTemplateDialog res = new InvoiceFeesheetTemplateDialog()) {
                res.ShowDialog();
                _templates = res.Templates;
                ChangeTemplates();
            }
        }

        /// <summary>
        /// Needs a fee sheet or an invoice template. The first choice sets the policy for existing
        /// files: 0 overwrite, 1 new name, 2 skip, 3 ask each time. Each template definition gives
        /// a folder and a name; missing folders and names with no rows are listed in warnings at
        /// the end.
        /// </summary>
        private void btnSaveTemplate_Click(object sender, EventArgs e) {
            if (cmbFeeesheets.SelectedIndex == 0 && cmbInvoices.SelectedIndex == 0) {
                RadMessageBox.Show("You don't select feesheet or invoce template", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            int method;
            int method2;
            string missingPaths = "";
            string missingTamplate = "";

            using (frmSelectFromComboBox res = new frmSelectFromComboBox(new string[] { "Overwrite All", "Create new file All", "Ignore all", "Ask for each" }, "File with the same name")) {
                method = res.GetSelectedIndex();
            }

            if (cmbFeeesheets.SelectedIndex > 0) {
                int id = (int)cmbFeeesheets.SelectedItem.Value;
                var templateDef = GetTemplateDefinitions(id, true);


                foreach (var item in templateDef) {
                    if (!Directory.Exists(item.Path)) {
                        missingPaths += item.Path + "\n";
                        continue;
                    }


                    // Fee sheet definitions match portfolios by exact name; all matching rows go
                    // to the file named by the first row's FeeSheet.
                    var rows = _results.Where(x => x.Portfolio.Equals(item.Name));
                    if (rows.Any()) {
                        var PathFile = item.Path + "\\" + rows.First().FeeSheet;

                        // With method 0, or no file present, the file is overwritten or created.
                        // When asking, answers 0 to 2 apply to this file only, and 3 to 5 become
                        // the policy minus 3 and apply here too: "Ignore All" (5) sets 2, skipping
                        // this file and every later existing one in both loops, since method is
                        // shared.
                        if (File.Exists(PathFile) && method > 0) {
                            if (method == 3) {
                                using (frmSelectFromComboBox res = new frmSelectFromComboBox(new string[] { "Overwrite", "Create new file", "Ignore", "Overwrite All", "Create new file All", "Ignore All" }, rows.First().Portfolio)) {
                                    res.Width += 300;
                                    method2 = res.GetSelectedIndex();
                                }
                                if (method2 == 1) {
                                    PathFile = getUniguePathFull(PathFile);
                                }
                                else if (method2 == 2) {
                                    continue;
                                }
                                else if (method2 > 2) {
                                    method = method2 - 3;
                                    if (method == 1) {
                                        PathFile = getUniguePathFull(PathFile);
                                    }
                                    else if (method == 2) {
                                        continue;
                                    }
                                }
                            }
                            else if (method == 1) {
                                PathFile = getUniguePathFull(PathFile);
                            }
                            else if (method == 2) {
                                continue;
                            }
                        }

                        // StreamWriter truncates an existing file, so reaching this line with the
                        // original path overwrites it.
                        using (var writer = new StreamWriter(PathFile)) {
                            using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture, false)) {
                                csv.Context.RegisterClassMap<AccountFeeCalculation.AccountFeeCalculationRowMap>();
                                csv.WriteRecords(rows);
                            }
                        }
                    }
                    else {
                        missingTamplate += item.Name + "\n";
                    }
                }
            }


            if (cmbInvoices.SelectedIndex > 0) {
                int id = (int)cmbInvoices.SelectedItem.Value;
                var templateDef = GetTemplateDefinitions(id, false);

                foreach (var item in templateDef) {
                    if (!Directory.Exists(item.Path)) {
                        missingPaths += item.Path + "\n";
                        continue;
                    }

                    // Invoice definitions use the text before the first underscore as a code and
                    // take every row whose Portfolio contains it, so a short code can match
                    // several portfolios.
                    var code = item.Name.Split('_')[0];

                    var rows = _results.Where(x => x.Portfolio != null && x.Portfolio.Contains(code));
                    if (rows.Count() > 0) {
                        // The file is named after the first matching row's InvoiceName.
                        var PathFile = item.Path + "\\" + rows.First().InvoiceName + ".csv";

                        if (File.Exists(PathFile) && method > 0) {
                            if (method == 3) {
                                using (frmSelectFromComboBox res = new frmSelectFromComboBox(new string[] { "Overwrite", "Create new file", "Ignore", "Overwrite All", "Create new file All", "Ignore All" }, item.Name)) {
                                    method2 = res.GetSelectedIndex();
                                }
                                if (method2 == 1) {
                                    PathFile = getUniguePathFull(PathFile);
                                }
                                else if (method2 == 2) {
                                    continue;
                                }
                                else if (method2 > 2) {
                                    method = method2 - 3;
                                    if (method == 1) {
                                        PathFile = getUniguePathFull(PathFile);
                                    }
                                    else if (method == 2) {
                                        continue;
                                    }
                                }
                            }
                            else if (method == 1) {
                                PathFile = getUniguePathFull(PathFile);
                            }
                            else if (method == 2) {
                                continue;
                            }
                        }


                        using (var writer = new StreamWriter(PathFile)) {
                            using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture, false)) {
                                csv.Context.RegisterClassMap<AccountFeeCalculation.AccountFeeCalculationRowMap>();
                                csv.WriteRecords(rows);
                            }
                        }
                    }
                    else {
                        missingTamplate += item.Name + "\n";
                    }
                }

            }

            if (!string.IsNullOrEmpty(missingPaths)) {
                RadMessageBox.Show("This pathes is wrong\n" + missingPaths, "Warning dialog", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }

            if (!string.IsNullOrEmpty(missingTamplate)) {
                RadMessageBox.Show("This Feesheets and invoices don't find on the table\n" + missingTamplate, "Warning dialog", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }

            // Shown after the warnings whether or not any file was written.
            RadMessageBox.Show("Files saved" , "Save dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
        }

        /// <summary>
        /// Inserts "(n)" four characters from the end, which sits before a ".csv" extension; with
        /// "x.csv" and "x(1).csv" present it returns "x(2).csv". Each try inserts into the original
        /// path, so numbers do not pile up.
        /// </summary>
        private string getUniguePathFull(string pathFullOriginal) {
            int version = 0;
            string path = pathFullOriginal;
            while (File.Exists(path)) {
                version++;
                path = pathFullOriginal.Insert(pathFullOriginal.Length - 4, "(" + version.ToString() + ")");
            }

            return path;
        }

        /// <summary>
        /// The flag asks for fee sheet definitions when true and invoice definitions when false;
        /// the reply is deserialized into folder and name pairs.
        /// </summary>
        private List<InvoiceFeesheetTemplateDialog.CsvFeeSheetOrInvoiceTemplate> GetTemplateDefinitions(int Id, bool isFeeSheet) {
            byte[] packet;
            using (FormulasService.Service service = new FormulasService.Service()) {
                packet = service.GetFeeSheetOrInvoiceTemplateDefinitions(frmMain.GInstance.UserDataBaseName, Id, isFeeSheet, !isFeeSheet);
            }

            string str = System.Text.Encoding.ASCII.GetString(packet);
            if (packet != null) {
                using (MemoryStream mem = new MemoryStream(packet)) {
                    mem.Position = 0;
                    XmlSerializer xml = new XmlSerializer(typeof(List<InvoiceFeesheetTemplateDialog.CsvFeeSheetOrInvoiceTemplate>));
                    return (List<InvoiceFeesheetTemplateDialog.CsvFeeSheetOrInvoiceTemplate>)xml.Deserialize(mem);
                }
            }else
                return null;
        }

        /// <summary>
        /// These two filters sit directly on the grid, so ticking both keeps only open portfolios
        /// with a positive balance.
        /// </summary>
        private void chkbxOpenPortfolios_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (chkbxOpenPortfolios.Checked)
                grdInstruments.FilterDescriptors.Add(_filterOpenPortfolios);
            else
                grdInstruments.FilterDescriptors.Remove(_filterOpenPortfolios);

        }
        private void chkbxPositiveBalances_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (chkbxPositiveBalances.Checked)
                grdInstruments.FilterDescriptors.Add(_filterPositiveBalances);
            else
                grdInstruments.FilterDescriptors.Remove(_filterPositiveBalances);
        }

        /// <summary>
        /// The flag filters go into the OR group, so each ticked flag adds matching rows.
        /// </summary>
        private void chkbxActive_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (chkbxActive.Checked)
                _compositeFilter.FilterDescriptors.Add(_filterActive);
            else
                _compositeFilter.FilterDescriptors.Remove(_filterActive);
        }

        private void chkbxDormant_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (chkbxDormant.Checked)
                _compositeFilter.FilterDescriptors.Add(_filterDormant);
            else
                _compositeFilter.FilterDescriptors.Remove(_filterDormant);
        }

        private void chkbxFlagged_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (chkbxFlagged.Checked) 
                _compositeFilter.FilterDescriptors.Add(_filterFlagged);
            else
                _compositeFilter.FilterDescriptors.Remove(_filterFlagged);

        }

        private void chkbxClosed_ToggleStateChanged(object sender, StateChangedEventArgs args) {
            if (chkbxClosed.Checked)
                _compositeFilter.FilterDescriptors.Add(_filterClosed);
            else
                _compositeFilter.FilterDescriptors.Remove(_filterClosed);
        }

        /// <summary>
        /// One IBR upload line per row: account, fee, the calculation name, then a fixed account
        /// text and "Account Model". AutoMap takes the columns from these properties, so their
        /// order here is the order in the file.
        /// </summary>
        public class IBRSCV {
            public string CustodialAccount { get; set; }
            public decimal FeeValue { get; set; }
            public string ManagementFees { get; set; }
            public string CustodialAccountConstant { get; set; }
            public string AccountModel { get; set; }

            public IBRSCV(string CustodialAccount, decimal FeeValue, string ManagementFees) {
                this.CustodialAccount = CustodialAccount;
                this.FeeValue = FeeValue;
                this.ManagementFees = ManagementFees;
                this.CustodialAccountConstant = "F3002776";
                this.AccountModel = "Account Model";
            }
        }



        /// <summary>
        /// The fee is written with two decimals, so 849.3 comes out as "849.30".
        /// </summary>
        public class IBRSCVRowMap : ClassMap<IBRSCV> {
            public IBRSCVRowMap() {
                AutoMap(CultureInfo.InvariantCulture);
                Map(m => m.FeeValue, true).TypeConverterOption.Format("0.00");
            }
        }

        /// <summary>
        /// One FCC upload line: "FID", date, account, an empty field, amount, 0, description, code,
        /// another empty field, "C" and 0. Empty1 and Empty2 are never set and come out as empty
        /// fields.
        /// </summary>
        public class FCCSCV {
            public string FID { get; set; }
            public string Date { get; set; }
            public string CustodialAccount { get; set; }
            public string Empty1 { get; set; }
            public decimal FeeValueOrTax { get; set; }
            public int Zero1 { get; set; }
            public string ManagementFeeOrTax { get; set; }
            public string MFEOrPMT { get; set; }
            public string Empty2 { get; set; }
            public string C { get; set; }
            public int Zero2 { get; set; }
           
            public FCCSCV(string Date, string CustodialAccount, decimal FeeValueOrTax, string ManagementFeeOrTax, string MFEOrPMT) {
                this.FID = "FID";
                this.Date = Date;
                this.CustodialAccount = CustodialAccount;
                this.FeeValueOrTax = FeeValueOrTax;
                this.ManagementFeeOrTax = ManagementFeeOrTax;
                this.MFEOrPMT = MFEOrPMT;
                this.C = "C";
                this.Zero1 = this.Zero2 = 0;
            }
        }

        public class FCCSCVRowMap : ClassMap<FCCSCV> {
            public FCCSCVRowMap() {
                AutoMap(CultureInfo.InvariantCulture);
                Map(m => m.FeeValueOrTax, true).TypeConverterOption.Format("0.00");
            }
        }

        /// <summary>
        /// Exports only Save-ticked IBR and FCC rows into a folder the user picks; cancelling the
        /// picker stops without writing. Both files are named by the picker date and replace any
        /// existing file; each is written even when its list is empty.
        /// </summary>
        private void btnExportSCV_Click(object sender, EventArgs e) {
            var results = _results.Where(x => x.Save && (x.Custodian == "IBR" || x.Custodian == "FCC"));

            if (results.Count() == 0) {
                RadMessageBox.Show("Table is empty or without check rows", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;

            }

            string result = null;

            using (FolderBrowserDialog fbd = new FolderBrowserDialog()) {
                if (fbd.ShowDialog() == DialogResult.OK) {
                    result = fbd.SelectedPath;
                }
                else {
                    return;
                }
            }

            var recordsIBR = new List<IBRSCV>();
            var recordsFCC = new List<FCCSCV>();

            foreach (var item in results) {
                if (item.Custodian == "IBR") {
                    // IBR gets one line per row carrying the adjusted management fee without tax.
                    recordsIBR.Add(new IBRSCV(item.CustodialAccount, item.ManagementFeeValueCalculated, txtName.Text));
                }
                else {
                    // FCC gets three lines per row: the fee, the sum of the three taxes, and a
                    // balancing line to a fixed account with the negated total. Fee 849.32 and tax
                    // 42.47 give 849.32, 42.47 and -891.79.
                    var TaxValue = item.MgmtFeeGSTCalculated + item.MgmtFeeHSTCalculated + item.MgmtFeeQSTCalculated;
                    recordsFCC.Add(new FCCSCV(pickerDate.Value.ToString("yyyyMMdd"), item.CustodialAccount, item.ManagementFeeValueCalculated, "Management Fee", "MFE"));
                    recordsFCC.Add(new FCCSCV(pickerDate.Value.ToString("yyyyMMdd"), item.CustodialAccount, TaxValue, "Management Fee Tax", "PMT"));
                    recordsFCC.Add(new FCCSCV(pickerDate.Value.ToString("yyyyMMdd"), "F3UMGMTA", (item.ManagementFeeValueCalculated + TaxValue) * -1, "Management Fee", "MFE"));

                }
            }

            // No header line, comma separated, invariant number format.
            var csvConfig = new CsvConfiguration(CultureInfo.InvariantCulture) {
                Delimiter = ",",
                HasHeaderRecord = false
            };


            using (var writer = new StreamWriter(System.IO.Path.Combine(result, "IBR Fees" + pickerDate.Value.ToString("yyyyMMdd") + ".csv"))) {
                using (var csv = new CsvWriter(writer, csvConfig)) {
                        csv.Context.RegisterClassMap<IBRSCVRowMap>();
                        csv.WriteRecords(recordsIBR);
                }
            }

            using (var writer = new StreamWriter(System.IO.Path.Combine(result, "FCC Fees" + pickerDate.Value.ToString("yyyyMMdd") + ".csv"))) {
                using (var csv = new CsvWriter(writer, csvConfig)) {
                    csv.Context.RegisterClassMap<FCCSCVRowMap>();
                    csv.WriteRecords(recordsFCC);
                }
            }
            RadMessageBox.Show("Files saved", "Save dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
        }
        /// <summary>
        /// Writes every Save-ticked row with the full column map and a header. The dialog's result
        /// is not checked, only its file name, so cancelling leads to the error message;
        /// OverwritePrompt is off, so an existing file is replaced without asking.
        /// </summary>
        private void btnExportExcel_Click(object sender, EventArgs e) {

            var results = _results.Where(x => x.Save);

            if (results.Count() == 0) {
                RadMessageBox.Show("Table is empty or without check rows", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;

            }

            string result = null;

            using (SaveFileDialog sfd = new SaveFileDialog()) {
                sfd.Filter = "Document (*.csv)|*.csv";
                sfd.OverwritePrompt = false;
                sfd.ShowDialog();
                if (!string.IsNullOrEmpty(sfd.FileName)) {
                    result = sfd.FileName;
                }
                else {
                    RadMessageBox.Show("path is wrong or empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }

            if (result != null) {
                using (var writer = new StreamWriter(result)) {
                    using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture, false)) {
                        csv.Context.RegisterClassMap<AccountFeeCalculation.AccountFeeCalculationFullRowMap>();
                        csv.WriteRecords(results);
                    }
                }

                RadMessageBox.Show("File saved", "Save dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }
    }
}
