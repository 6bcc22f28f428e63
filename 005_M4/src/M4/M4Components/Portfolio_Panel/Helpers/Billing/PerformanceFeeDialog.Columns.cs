/*
 * Builds the instrument grid columns for the performance fee dialog, wires the grid's command-cell
 * click, turns a Transaction into a ViewActivity, and frees designer components when the form is
 * disposed. AddColumns creates each column and sets its bound field name, header text, lookup
 * name, width, editability and format. It then adds them all in one AddRange call, whose array
 * order becomes the order of the columns on screen. Each column is kept in a field of the partial
 * class. Most value columns are read-only decimals; the cells a user can edit are the checkbox
 * columns, the two statement date columns and the Basis combo box.
 */
using Newtonsoft.Json;
using Talnetor.Api.Models;
using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class PerformanceFeeDialog : RadForm
    {
        /// <summary>
        /// Call this only once per dialog. Each call subscribes CommandCellClick again and adds
        /// another complete set of columns to the master template, so after a second call one
        /// Activity click would run the handler twice.
        /// </summary>
        private void AddColumns()
        {

          // source for Basis combobox

          System.ComponentModel.BindingList<string> BasisList = new System.ComponentModel.BindingList<string>()
          {
            "",
            "MWR",
            "TWR"
          };

          // The string passed to each column constructor is the data field the column binds to,
          // while Name is the key code uses to find the column in the grid. Index is bound but
          // hidden, so its value can still be read from the row's cells without showing it.
          this._clmnIndex = new GridViewDecimalColumn("Index");
          this._clmnIndex.HeaderText = "Index";
          this._clmnIndex.Name = "clmnIndex";
          this._clmnIndex.Width = 40;
          this._clmnIndex.ReadOnly = true;
          // These three settings recur on every decimal column below. Minimum 0 stops the spin
          // editor from taking negative numbers, but read-only columns never open an editor, so
          // the limit only matters if ReadOnly is later cleared.
          this._clmnIndex.DecimalPlaces = 3;
          this._clmnIndex.ThousandsSeparator = true;
          this._clmnIndex.Minimum = 0;
          this._clmnIndex.IsVisible = false;

          // EditMode.OnValueChange writes the new value into the cell as soon as the box is
          // clicked, instead of waiting for the cell to leave edit mode. EnableHeaderCheckBox adds
          // a check-all box to the header, and ShouldCheckDataRows keeps that header box in step
          // with the row values.
          this._clmnSave = new GridViewCheckBoxColumn("Save");
          this._clmnSave.DataType = typeof(Boolean);
          this._clmnSave.ShouldCheckDataRows = true;
          this._clmnSave.EditMode = EditMode.OnValueChange;
          this._clmnSave.HeaderText = "Save";
          this._clmnSave.Name = "clmnSave";
          this._clmnSave.Width = 50;
          this._clmnSave.IsVisible = true;
          this._clmnSave.EnableHeaderCheckBox = true;
          
          // Removing a handler that is not attached has no effect in C#. AddColumns never attaches
          // this handler again, so header checkbox toggles reach it only if other code subscribes
          // it.
          this.grdInstruments.HeaderCellToggleStateChanged -= GrdInstruments_HeaderCellToggleStateChanged;

          // The identity columns from here through Currency are all read-only text, so these rows
          // show values but cannot be changed from the grid.
          this._clmnCustodian = new GridViewTextBoxColumn("Custodian");
          this._clmnCustodian.HeaderText = "Custodian";
          this._clmnCustodian.Name = "clmnCustodian";
          this._clmnCustodian.Width = 30;
          this._clmnCustodian.ReadOnly = true;

          this._clmnPortfolio = new GridViewTextBoxColumn("Portfolio");
          this._clmnPortfolio.HeaderText = "Portfolio";
          this._clmnPortfolio.Name = "clmnPortfolio";
          this._clmnPortfolio.Width = 250;
          this._clmnPortfolio.ReadOnly = true;

          this._clmnPortfolioAlias = new GridViewTextBoxColumn("Alias");
          this._clmnPortfolioAlias.HeaderText = "Alias";
          this._clmnPortfolioAlias.Name = "clmnPortfolioAlias";
          this._clmnPortfolioAlias.Width = 150;
          this._clmnPortfolioAlias.ReadOnly = true;

          // The bound field is CustodialAccount and the lookup name is "clmnCustodialAccount",
          // even though the field holding the column is named _clmnCustodianAccount. Code that
          // finds the column by name must use the Custodial spelling.
          this._clmnCustodianAccount = new GridViewTextBoxColumn("CustodialAccount");
          this._clmnCustodianAccount.HeaderText = "CustodialAccount";
          this._clmnCustodianAccount.Name = "clmnCustodialAccount";
          this._clmnCustodianAccount.Width = 70;
          this._clmnCustodianAccount.ReadOnly = true;

          this._clmnCurrency = new GridViewTextBoxColumn("Currency");
          this._clmnCurrency.HeaderText = "Currency";
          this._clmnCurrency.Name = "clmnCurrency";
          this._clmnCurrency.Width = 30;
          this._clmnCurrency.ReadOnly = true;

          // This narrow checkbox has an empty header and sits just left of Statement Date From in
          // the AddRange order. Its header checkbox sets or clears the flag on every row at once.
          this._clmnStatementDateFromSelect = new GridViewCheckBoxColumn("StatementDateFromSelect");
          this._clmnStatementDateFromSelect.DataType = typeof(Boolean);
          this._clmnStatementDateFromSelect.ShouldCheckDataRows = true;
          this._clmnStatementDateFromSelect.EditMode = EditMode.OnValueChange;
          this._clmnStatementDateFromSelect.HeaderText = "";
          this._clmnStatementDateFromSelect.Name = "clmnStatementDateFromSelect";
          this._clmnStatementDateFromSelect.Width = 30;
          this._clmnStatementDateFromSelect.IsVisible = true;
          this._clmnStatementDateFromSelect.EnableHeaderCheckBox = true;

          // This is one of the few editable non-checkbox columns, so users can type or pick a
          // start date for each row.
          this._clmnStatementDateFrom = new GridViewDateTimeColumn("StatementFrom");
          this._clmnStatementDateFrom.HeaderText = "Statement Date From";
          this._clmnStatementDateFrom.Name = "clmnStatementDateFrom";
          this._clmnStatementDateFrom.Width = 70;
          this._clmnStatementDateFrom.ReadOnly = false;

          // The "{0:d}" format shows the value in the current culture's short date pattern, so any
          // time-of-day part is hidden.
          this._clmnStatementDateFrom.FormatString = "{0:d}";

          this._clmnStatementValueSelect = new GridViewCheckBoxColumn("StatementValueSelect");
          this._clmnStatementValueSelect.DataType = typeof(Boolean);
          this._clmnStatementValueSelect.ShouldCheckDataRows = true;
          this._clmnStatementValueSelect.EditMode = EditMode.OnValueChange;
          this._clmnStatementValueSelect.HeaderText = "StatementValueSelect";
          // The lookup name is "clmnStatementValue", while the bound field and header both say
          // StatementValueSelect. Code that looks the column up by Name must use
          // "clmnStatementValue".
          this._clmnStatementValueSelect.Name = "clmnStatementValue";
          this._clmnStatementValueSelect.Width = 50;
          this._clmnStatementValueSelect.IsVisible = true;
          this._clmnStatementValueSelect.EnableHeaderCheckBox = true;

          // The bound field is HWMValueSelect but the header reads HighWaterMarkSelect, so data
          // objects must expose the HWMValueSelect name for this column to fill.
          this._clmnHighWaterMarkSelect = new GridViewCheckBoxColumn("HWMValueSelect");
          this._clmnHighWaterMarkSelect.DataType = typeof(Boolean);
          this._clmnHighWaterMarkSelect.ShouldCheckDataRows = true;
          this._clmnHighWaterMarkSelect.EditMode = EditMode.OnValueChange;
          this._clmnHighWaterMarkSelect.HeaderText = "HighWaterMarkSelect";
          this._clmnHighWaterMarkSelect.Name = "clmnHighWaterMarkSelect";
          this._clmnHighWaterMarkSelect.Width = 50;
          this._clmnHighWaterMarkSelect.IsVisible = true;
          this._clmnHighWaterMarkSelect.EnableHeaderCheckBox = true;

          this._clmnStartValue = new GridViewDecimalColumn("StartValue");
          this._clmnStartValue.HeaderText = "Start Value";
          this._clmnStartValue.Name = "clmnStartValue";
          this._clmnStartValue.Width = 40;
          this._clmnStartValue.ReadOnly = true;
          this._clmnStartValue.DecimalPlaces = 3;
          this._clmnStartValue.ThousandsSeparator = true;
          this._clmnStartValue.Minimum = 0;

          // The command column has no field name, so it is unbound. UseDefaultText with
          // DefaultText gives every cell the same "View Activity" button label whatever the row
          // holds.
          this._clmnActivity = new GridViewCommandColumn();
          this._clmnActivity.HeaderText = "Activity";
          this._clmnActivity.Name = "clmnActivity";
          this._clmnActivity.Width = 70;
          this._clmnActivity.UseDefaultText = true;
          this._clmnActivity.DefaultText = "View Activity";
          this._clmnActivity.ReadOnly = true;
          // The handler is attached to the grid, not to the column, so it gets clicks from every
          // command column in the grid. Activity is the only command column added here, so each
          // such click comes from a View Activity button.
          this.grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;

          // This mirrors the From select column and sits just left of Statement Date To, with the
          // same immediate commit and check-all header.
          this._clmnStatementDateToSelect = new GridViewCheckBoxColumn("StatementDateToSelect");
          this._clmnStatementDateToSelect.DataType = typeof(Boolean);
          this._clmnStatementDateToSelect.ShouldCheckDataRows = true;
          this._clmnStatementDateToSelect.EditMode = EditMode.OnValueChange;
          this._clmnStatementDateToSelect.HeaderText = "";
          this._clmnStatementDateToSelect.Name = "clmnStatementDateToSelect";
          this._clmnStatementDateToSelect.Width = 30;
          this._clmnStatementDateToSelect.IsVisible = true;
          this._clmnStatementDateToSelect.EnableHeaderCheckBox = true;

          // Like the From date, this column is editable and shows only the short date. Changing
          // one of these columns' format leaves the other unchanged.
          this._clmnStatementDateTo = new GridViewDateTimeColumn("StatementTo");
          this._clmnStatementDateTo.HeaderText = "Statement Date To";
          this._clmnStatementDateTo.Name = "clmnStatementDateTo";
          this._clmnStatementDateTo.Width = 70;
          this._clmnStatementDateTo.ReadOnly = false;
          this._clmnStatementDateTo.FormatString = "{0:d}";

          this._clmnEndValue = new GridViewDecimalColumn("EndValue");
          this._clmnEndValue.HeaderText = "End Value";
          this._clmnEndValue.Name = "clmnEndValue";
          this._clmnEndValue.Width = 40;
          this._clmnEndValue.ReadOnly = true;
          this._clmnEndValue.DecimalPlaces = 3;
          this._clmnEndValue.ThousandsSeparator = true;
          this._clmnEndValue.Minimum = 0;

          // MWR and TWR are read-only values. The user picks between them through the Basis combo
          // box, which is editable.
          this._clmnMWR = new GridViewDecimalColumn("MWR");
          this._clmnMWR.HeaderText = "MWR";
          this._clmnMWR.Name = "clmnMWR";
          this._clmnMWR.Width = 40;
          this._clmnMWR.ReadOnly = true;
          this._clmnMWR.DecimalPlaces = 3;
          this._clmnMWR.ThousandsSeparator = true;
          this._clmnMWR.Minimum = 0;
          
          
          this._clmnTWR = new GridViewDecimalColumn("TWR");
          this._clmnTWR.HeaderText = "TWR";
          this._clmnTWR.Name = "clmnTWR";
          this._clmnTWR.Width = 40;
          this._clmnTWR.ReadOnly = true;
          this._clmnTWR.DecimalPlaces = 3;
          this._clmnTWR.ThousandsSeparator = true;
          this._clmnTWR.Minimum = 0;


          this._clmnStartValue = new GridViewDecimalColumn("StartValue");
          this._clmnStartValue.HeaderText = "Start Value";
          this._clmnStartValue.Name = "clmnStartValue";
          this._clmnStartValue.Width = 40;
          this._clmnStartValue.ReadOnly = true;
          this._clmnStartValue.DecimalPlaces = 3;
          this._clmnStartValue.ThousandsSeparator = true;
          this._clmnStartValue.Minimum = 0;

          // The choices come from BasisList. AutoCompleteMode.Suggest shows matching entries in a
          // drop-down while the user types, rather than filling in the text inline. ReadOnly false
          // makes Basis the only editable column that is neither a date nor a checkbox.
          this._clmnBasis = new GridViewComboBoxColumn("Basis");
          this._clmnBasis.HeaderText = "Basis";
          this._clmnBasis.Name = "clmnBasis";
          this._clmnBasis.Width = 80;
          this._clmnBasis.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
          this._clmnBasis.ReadOnly = false;
          this._clmnBasis.DataSource = BasisList;

          // From Threshold through NewHWM, every column is read-only with the same decimal
          // settings, so these values are only displayed and never entered here.
          this._clmnThreshold = new GridViewDecimalColumn("Threshold");
          this._clmnThreshold.HeaderText = "Threshold";
          this._clmnThreshold.Name = "clmnThreshold";
          this._clmnThreshold.Width = 40;
          this._clmnThreshold.ReadOnly = true;
          this._clmnThreshold.DecimalPlaces = 3;
          this._clmnThreshold.ThousandsSeparator = true;
          this._clmnThreshold.Minimum = 0;

          this._clmnEligible = new GridViewDecimalColumn("Eligible");
          this._clmnEligible.HeaderText = "Eligible";
          this._clmnEligible.Name = "clmnEligible";
          this._clmnEligible.Width = 40;
          this._clmnEligible.ReadOnly = true;
          this._clmnEligible.DecimalPlaces = 3;
          this._clmnEligible.ThousandsSeparator = true;
          this._clmnEligible.Minimum = 0;

          this._clmnEligibleProportion = new GridViewDecimalColumn("EligibleProportion");
          this._clmnEligibleProportion.HeaderText = "EligibleProportion";
          this._clmnEligibleProportion.Name = "clmnEligibleProportion";
          this._clmnEligibleProportion.Width = 40;
          this._clmnEligibleProportion.ReadOnly = true;
          this._clmnEligibleProportion.DecimalPlaces = 3;
          this._clmnEligibleProportion.ThousandsSeparator = true;
          this._clmnEligibleProportion.Minimum = 0;

          this._clmnTotalReturn = new GridViewDecimalColumn("TotalReturn");
          this._clmnTotalReturn.HeaderText = "TotalReturn";
          this._clmnTotalReturn.Name = "clmnTotalReturn";
          this._clmnTotalReturn.Width = 40;
          this._clmnTotalReturn.ReadOnly = true;
          this._clmnTotalReturn.DecimalPlaces = 3;
          this._clmnTotalReturn.ThousandsSeparator = true;
          this._clmnTotalReturn.Minimum = 0;

          this._clmnEligibleAmount = new GridViewDecimalColumn("EligibleAmount");
          this._clmnEligibleAmount.HeaderText = "Eligible Amount";
          this._clmnEligibleAmount.Name = "clmnEligibleAmount";
          this._clmnEligibleAmount.Width = 40;
          this._clmnEligibleAmount.ReadOnly = true;
          this._clmnEligibleAmount.DecimalPlaces = 3;
          this._clmnEligibleAmount.ThousandsSeparator = true;
          this._clmnEligibleAmount.Minimum = 0;

          this._clmnPercent = new GridViewDecimalColumn("Percent");
          this._clmnPercent.HeaderText = "Percent";
          this._clmnPercent.Name = "clmnPercent";
          this._clmnPercent.Width = 40;
          this._clmnPercent.ReadOnly = true;
          this._clmnPercent.DecimalPlaces = 3;
          this._clmnPercent.ThousandsSeparator = true;
          this._clmnPercent.Minimum = 0;

          this._clmnFeeAmount = new GridViewDecimalColumn("FeeAmount");
          this._clmnFeeAmount.HeaderText = "Fee Amount";
          this._clmnFeeAmount.Name = "clmnFeeAmount";
          this._clmnFeeAmount.Width = 40;
          this._clmnFeeAmount.ReadOnly = true;
          this._clmnFeeAmount.DecimalPlaces = 3;
          this._clmnFeeAmount.ThousandsSeparator = true;
          this._clmnFeeAmount.Minimum = 0;

          // The tax columns bind to GSTCalculated, HSTCalculated and QSTCalculated, while their
          // headers show GST, HST and QST. Bound objects must use the Calculated names for these
          // cells to fill.
          this._clmnGST = new GridViewDecimalColumn("GSTCalculated");
          this._clmnGST.HeaderText = "GST";
          this._clmnGST.Name = "clmnGST";
          this._clmnGST.Width = 40;
          this._clmnGST.ReadOnly = true;
          this._clmnGST.DecimalPlaces = 3;
          this._clmnGST.ThousandsSeparator = true;
          this._clmnGST.Minimum = 0;

          this._clmnHST = new GridViewDecimalColumn("HSTCalculated");
          this._clmnHST.HeaderText = "HST";
          this._clmnHST.Name = "clmnHST";
          this._clmnHST.Width = 40;
          this._clmnHST.ReadOnly = true;
          this._clmnHST.DecimalPlaces = 3;
          this._clmnHST.ThousandsSeparator = true;
          this._clmnHST.Minimum = 0;

          this._clmnQST = new GridViewDecimalColumn("QSTCalculated");
          this._clmnQST.HeaderText = "QST";
          this._clmnQST.Name = "clmnQST";
          this._clmnQST.Width = 40;
          this._clmnQST.ReadOnly = true;
          this._clmnQST.DecimalPlaces = 3;
          this._clmnQST.ThousandsSeparator = true;
          this._clmnQST.Minimum = 0;

          this._clmnTotal = new GridViewDecimalColumn("Total");
          this._clmnTotal.HeaderText = "Total";
          this._clmnTotal.Name = "clmnTotal";
          this._clmnTotal.Width = 40;
          this._clmnTotal.ReadOnly = true;
          this._clmnTotal.DecimalPlaces = 3;
          this._clmnTotal.ThousandsSeparator = true;
          this._clmnTotal.Minimum = 0;

          this._clmnNewHWM = new GridViewDecimalColumn("NewHWM");
          this._clmnNewHWM.HeaderText = "New HWM";
          this._clmnNewHWM.Name = "clmnNewHWM";
          this._clmnNewHWM.Width = 40;
          this._clmnNewHWM.ReadOnly = true;
          this._clmnNewHWM.DecimalPlaces = 3;
          this._clmnNewHWM.ThousandsSeparator = true;
          this._clmnNewHWM.Minimum = 0;

          this._clmnFeeSheet = new GridViewTextBoxColumn("FeeSheet");
          this._clmnFeeSheet.HeaderText = "Fee Sheet";
          this._clmnFeeSheet.Name = "clmnFeeSheet";
          this._clmnFeeSheet.Width = 70;
          this._clmnFeeSheet.ReadOnly = true;

          // Invoice # is a decimal column bound to InvoiceNumber, so it uses the same numeric
          // editor settings as the amount columns, not text formatting.
          this._clmnInvoice = new GridViewDecimalColumn("InvoiceNumber");
          this._clmnInvoice.HeaderText = "Invoice #";
          this._clmnInvoice.Name = "clmnInvoice";
          this._clmnInvoice.Width = 70;
          this._clmnInvoice.ReadOnly = true;
          this._clmnInvoice.DecimalPlaces = 3;
          this._clmnInvoice.ThousandsSeparator = true;
          this._clmnInvoice.Minimum = 0;

          this._clmnInvoiceName = new GridViewTextBoxColumn("InvoiceName");
          this._clmnInvoiceName.HeaderText = "Invoice Name";
          this._clmnInvoiceName.Name = "clmnInvoiceName";
          this._clmnInvoiceName.Width = 70;
          this._clmnInvoiceName.ReadOnly = true;

          // This is a hidden, read-only text column. Its value stays bound to each row and can be
          // read from the row's cells even though the user never sees it.
          this._clmnPortfolioFlag = new GridViewTextBoxColumn("PortfolioFlag");
          this._clmnPortfolioFlag.HeaderText = "Portfolio Flag";
          this._clmnPortfolioFlag.Name = "clmnPortfolioFlag";
          this._clmnPortfolioFlag.Width = 70;
          this._clmnPortfolioFlag.ReadOnly = true;
          this._clmnPortfolioFlag.IsVisible = false;

          // ClosedStatus is hidden and has no header checkbox, so there is no way from the grid UI
          // to set it for all rows. Like the other checkbox columns, it never sets ReadOnly.
          this._clmnClosedStatus = new GridViewCheckBoxColumn("ClosedStatus");
          this._clmnClosedStatus.DataType = typeof(Boolean);
          this._clmnClosedStatus.ShouldCheckDataRows = true;
          this._clmnClosedStatus.EditMode = EditMode.OnValueChange;
          this._clmnClosedStatus.HeaderText = "";
          this._clmnClosedStatus.Name = "clmnClosedStatus";
          this._clmnClosedStatus.Width = 30;
          this._clmnClosedStatus.IsVisible = false;
          this._clmnClosedStatus.EnableHeaderCheckBox = false;

          // The 36 columns show in this array order, with hidden ones keeping their positions:
          // Index first, PortfolioFlag and ClosedStatus right after Currency. That leaves 33
          // visible. The command column fits this array because GridViewCommandColumn derives from
          // GridViewDataColumn. Moving an entry here moves the column on screen.
          this.grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] { this._clmnIndex, this._clmnSave, this._clmnCustodian,
                                                                                        this._clmnPortfolio, this._clmnPortfolioAlias, this._clmnCustodianAccount,
                                                                                        this._clmnCurrency, this._clmnPortfolioFlag, this._clmnClosedStatus,
                                                                                        this._clmnStatementDateFromSelect, this._clmnStatementDateFrom,
                                                                                        this._clmnStatementValueSelect, this._clmnHighWaterMarkSelect,
                                                                                        this._clmnStartValue,this._clmnActivity, this._clmnStatementDateToSelect, this._clmnStatementDateTo,
                                                                                        this._clmnEndValue, this._clmnMWR, this._clmnTWR, this._clmnBasis,
                                                                                        this._clmnThreshold, this._clmnEligible, this._clmnEligibleProportion,
                                                                                        this._clmnTotalReturn, this._clmnEligibleAmount, this._clmnPercent,
                                                                                        this._clmnFeeAmount, this._clmnGST, this._clmnHST, this._clmnQST,
                                                                                        this._clmnTotal, this._clmnNewHWM, this._clmnFeeSheet,
                                                                                        this._clmnInvoice, this._clmnInvoiceName });

        }
        /// <summary>
        /// Creates a new ViewActivity for each call and fills six properties from the transaction.
        /// The transaction itself is left unchanged. A null argument throws NullReferenceException
        /// on the first property read inside the initializer.
        /// </summary>
        private ViewActivity TransactionToViewActivity(Transaction transaction)
        {
            ViewActivity va = new ViewActivity()
            {
                InvestorAccount = transaction.InvestorAccount,
                TransactionType = transaction.TransactionType,
                TransactionDate = transaction.TransactionDate,
                SettlementDate = transaction.SettlementDate,
                Amount = transaction.Amount,
                FXRate = transaction.FXRate
            };
            return va;
        }
        
        private void PerformanceFeeDialog_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// When disposing is true, the designer's components container is disposed first, if one
        /// was created. The finalizer path passes false and skips that managed cleanup.
        /// base.Dispose runs in both cases, so the form's own controls and handle are still
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
