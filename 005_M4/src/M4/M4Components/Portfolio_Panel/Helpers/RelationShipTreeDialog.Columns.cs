/*
 * Builds the full column set of the grdInstruments grid for the relationship tree dialog. Each
 * column is bound by the field name given to its constructor, configured for width, editing,
 * number format or item list, and stored in a _clmn field shared with the rest of the partial
 * class. All 40 columns are then added to the grid's master template in one AddRange call. Two
 * grid-level event handlers are also attached along the way. The columns must be fully configured
 * before that final call, and the order inside AddRange, not the order of creation, decides where
 * each column sits.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Compression;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using TASDK;
using System.Xml.Serialization;
using Telerik.WinControls.Primitives;
using System.Windows.Forms;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public partial class RelationShipTreeDialog
    {
        /// <summary>
        /// Takes no input and returns nothing; its whole effect is on grdInstruments and the _clmn
        /// fields. Each call subscribes both event handlers again and adds a further 40 columns, so
        /// the grid's state after a second call differs from the state after the first.
        /// </summary>
        public void AddColumns()
        {

            // Item list for the PerfFeeFrequency combo column. The leading empty string gives the
            // user a blank choice, so a row can be left without a frequency. A BindingList lets
            // the combo see items added to or removed from the list later.
            BindingList<string> lstFrequency = new BindingList<string>() { "", "Monthly", "Quarterly", "Yearly" };
            // Item list for the PerfFeeType combo column, with the same leading blank entry as the
            // frequency list.
            BindingList<string> lstType = new BindingList<string>() { "", "MWR", "TWR" };


            // Combo column for DisplayOrder. No DataSource, ValueMember or DisplayMember is set
            // for it in this method, so its drop-down has no items from here.
            _clmnDisplayOrder = new GridViewComboBoxColumn("DisplayOrder");
            _clmnDisplayOrder.HeaderText = "DisplayOrder";
            _clmnDisplayOrder.Name = "clmnDisplayOrder";
            _clmnDisplayOrder.Width = 80;
            // Suggest mode opens a list of items that match the typed text but does not fill the
            // rest of the text into the cell.
            _clmnDisplayOrder.AutoCompleteMode = AutoCompleteMode.Suggest;



            // Portfolio name column, read-only so the row's identity cannot be edited in the grid.
            _clmnPortfolio = new CustomGridViewTextBoxColumn("Portfolio");
            _clmnPortfolio.HeaderText = "Portfolio";
            _clmnPortfolio.Name = "clmnPortfolio";
            _clmnPortfolio.Width = 150;
            _clmnPortfolio.ReadOnly = true;
            // Routes the grid's CommandCellClick to GrdInstruments_CommandCellClick. The event
            // belongs to the grid and not to this column, so it is raised for command cells in any
            // column.
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;


            // Editable free-text alias for the portfolio, bound to the PortfolioAlias field.
            _clmnPortfolioAlias = new GridViewTextBoxColumn("PortfolioAlias");
            _clmnPortfolioAlias.HeaderText = "PortfolioAlias";
            _clmnPortfolioAlias.Name = "clmnPortfolioAlias";
            _clmnPortfolioAlias.Width = 150;
            _clmnPortfolioAlias.ReadOnly = false;



            // Editable free-text custodial account, bound to the CustodialAccount field.
            _clmnCustodialAccount = new GridViewTextBoxColumn("CustodialAccount");
            _clmnCustodialAccount.HeaderText = "CustodialAccount";
            _clmnCustodialAccount.Name = "clmnCustodialAccount";
            _clmnCustodialAccount.Width = 150;
            _clmnCustodialAccount.ReadOnly = false;



            // Currency combo. The cell stores the item's Id and shows its Name. Any list assigned
            // as its DataSource must expose both properties, or the cell cannot map a value to
            // display text.
            _clmnCurrency = new GridViewComboBoxColumn("Currency");
            _clmnCurrency.HeaderText = "Currency";
            _clmnCurrency.Name = "clmnCurrency";
            _clmnCurrency.Width = 80;
            _clmnCurrency.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnCurrency.ValueMember = "Id";
            _clmnCurrency.DisplayMember = "Name";



            // Boolean column shown under the header "PM". ShouldCheckDataRows with
            // EnableHeaderCheckBox makes the header check box toggle every data row in the column.
            // OnValueChange commits a click straight away instead of waiting for the cell to lose
            // focus.
            _clmnCheckBox = new GridViewCheckBoxColumn("CheckBox");
            _clmnCheckBox.DataType = typeof(bool);
            _clmnCheckBox.ShouldCheckDataRows = true;
            _clmnCheckBox.EditMode = Telerik.WinControls.UI.EditMode.OnValueChange;
            _clmnCheckBox.HeaderText = "PM";
            _clmnCheckBox.Name = "clmnCheckBox";
            _clmnCheckBox.Width = 30;
            _clmnCheckBox.ReadOnly = false;
            _clmnCheckBox.EnableHeaderCheckBox = true;
            // HeaderCellToggleStateChanged is a grid-level event. It is raised by every column
            // here that enables a header check box: Closed, the Inherit columns and ReviewOverRide
            // as well as this one. The handler therefore has to tell the columns apart itself.
            grdInstruments.HeaderCellToggleStateChanged += GrdInstruments_HeaderCellToggleStateChanged;

            // Closed flag, with the same header-toggle and immediate-commit behaviour as the PM
            // column.
            _clmnClosed = new GridViewCheckBoxColumn("Closed");
            _clmnClosed.DataType = typeof(bool);
            _clmnClosed.ShouldCheckDataRows = true;
            _clmnClosed.EditMode = Telerik.WinControls.UI.EditMode.OnValueChange;
            _clmnClosed.HeaderText = "Closed";
            _clmnClosed.Name = "clmnClosed";
            _clmnClosed.Width = 30;
            _clmnClosed.ReadOnly = false;
            _clmnClosed.EnableHeaderCheckBox = true;



            // "{0:d}" formats the value with the current culture's short date pattern. The time
            // part is held in the value but not shown.
            _clmnDate = new GridViewDateTimeColumn("Date");
            _clmnDate.HeaderText = "Date";
            _clmnDate.Name = "clmnDate";
            _clmnDate.Width = 70;
            _clmnDate.ReadOnly = false;
            _clmnDate.FormatString = "{0:d}";


            // Fee percentage editor. DecimalPlaces 3 shows a value such as 1234.5 as 1,234.500
            // with the thousands separator. Minimum 0 keeps the spin editor from going below zero.
            // No Maximum is set here, unlike PerfFee.
            _clmnPercentFee = new GridViewDecimalColumn("PercentFee");
            _clmnPercentFee.HeaderText = "Percent Fee";
            _clmnPercentFee.Name = "clmnPercentFee";
            _clmnPercentFee.Width = 70;
            _clmnPercentFee.ReadOnly = false;
            _clmnPercentFee.DecimalPlaces = 3;
            _clmnPercentFee.ThousandsSeparator = true;
            _clmnPercentFee.Minimum = 0;


            // Inherit flags for RelReg. Together with RelUnreg it is one of several Reg/Unreg
            // pairs, each with a header check box for the whole column.
            _clmnRelReg = new GridViewCheckBoxColumn("RelReg");
            _clmnRelReg.DataType = typeof(bool);
            _clmnRelReg.ShouldCheckDataRows = true;
            _clmnRelReg.EditMode = Telerik.WinControls.UI.EditMode.OnValueChange;
            _clmnRelReg.HeaderText = "Inherit  RelReg";
            _clmnRelReg.Name = "clmnRelReg";
            _clmnRelReg.Width = 50;
            _clmnRelReg.ReadOnly = false;
            _clmnRelReg.EnableHeaderCheckBox = true;


            // Partner flag to RelReg, configured the same way.
            _clmnRelUnreg = new GridViewCheckBoxColumn("RelUnreg");
            _clmnRelUnreg.DataType = typeof(bool);
            _clmnRelUnreg.ShouldCheckDataRows = true;
            _clmnRelUnreg.EditMode = Telerik.WinControls.UI.EditMode.OnValueChange;
            _clmnRelUnreg.HeaderText = "Inherit RelUnreg";
            _clmnRelUnreg.Name = "clmnRelUnreg";
            _clmnRelUnreg.Width = 50;
            _clmnRelUnreg.ReadOnly = false;
            _clmnRelUnreg.EnableHeaderCheckBox = true;


            // The Cust balance and fee columns repeat the editor settings of the plain balance and
            // fee columns (3 decimals, separator, floor of 0) but bind to separate fields ending
            // in Cust.
            _clmnMinimumBalanceCust = new GridViewDecimalColumn("MinimumBalanceCust");
            _clmnMinimumBalanceCust.HeaderText = "Minimum Balance Cust";
            _clmnMinimumBalanceCust.Name = "clmnMinimumBalanceCust";
            _clmnMinimumBalanceCust.Width = 70;
            _clmnMinimumBalanceCust.ReadOnly = false;
            _clmnMinimumBalanceCust.DecimalPlaces = 3;
            _clmnMinimumBalanceCust.ThousandsSeparator = true;
            _clmnMinimumBalanceCust.Minimum = 0;


            // Upper balance for the Cust group. Nothing in this method checks that it is greater
            // than the minimum or target values.
            _clmnMaximumBalanceCust = new GridViewDecimalColumn("MaximumBalanceCust");
            _clmnMaximumBalanceCust.HeaderText = "MaximumBalanceCust";
            _clmnMaximumBalanceCust.Name = "clmnMaximumBalanceCust";
            _clmnMaximumBalanceCust.Width = 70;
            _clmnMaximumBalanceCust.ReadOnly = false;
            _clmnMaximumBalanceCust.DecimalPlaces = 3;
            _clmnMaximumBalanceCust.ThousandsSeparator = true;
            _clmnMaximumBalanceCust.Minimum = 0;


            // Target balance for the Cust group, with the same 0 floor and three decimal places.
            _clmnTargetBalanceCust = new GridViewDecimalColumn("TargetBalanceCust");
            _clmnTargetBalanceCust.HeaderText = "TargetBalanceCust";
            _clmnTargetBalanceCust.Name = "clmnTargetBalanceCust";
            _clmnTargetBalanceCust.Width = 70;
            _clmnTargetBalanceCust.ReadOnly = false;
            _clmnTargetBalanceCust.DecimalPlaces = 3;
            _clmnTargetBalanceCust.ThousandsSeparator = true;
            _clmnTargetBalanceCust.Minimum = 0;


            // Minimum management fee for the Cust group.
            _clmnMinimumMgmtFeeCust = new GridViewDecimalColumn("MinimumMgmtFeeCust");
            _clmnMinimumMgmtFeeCust.HeaderText = "Minimum MgmtFeeCust";
            _clmnMinimumMgmtFeeCust.Name = "clmnMinimumMgmtFeeCust";
            _clmnMinimumMgmtFeeCust.Width = 70;
            _clmnMinimumMgmtFeeCust.ReadOnly = false;
            _clmnMinimumMgmtFeeCust.DecimalPlaces = 3;
            _clmnMinimumMgmtFeeCust.ThousandsSeparator = true;
            _clmnMinimumMgmtFeeCust.Minimum = 0;


            // Maximum management fee for the Cust group.
            _clmnMaximumMgmtFeeCust = new GridViewDecimalColumn("MaximumMgmtFeeCust");
            _clmnMaximumMgmtFeeCust.HeaderText = "Maximum MgmtFeeCust";
            _clmnMaximumMgmtFeeCust.Name = "clmnMaximumMgmtFeeCust";
            _clmnMaximumMgmtFeeCust.Width = 70;
            _clmnMaximumMgmtFeeCust.ReadOnly = false;
            _clmnMaximumMgmtFeeCust.DecimalPlaces = 3;
            _clmnMaximumMgmtFeeCust.ThousandsSeparator = true;
            _clmnMaximumMgmtFeeCust.Minimum = 0;

            // Target management fee for the Cust group.
            _clmnTargetMgmtFeeCust = new GridViewDecimalColumn("TargetMgmtFeeCust");
            _clmnTargetMgmtFeeCust.HeaderText = "Target MgmtFeeCust";
            _clmnTargetMgmtFeeCust.Name = "clmnTargetMgmtFeeCust";
            _clmnTargetMgmtFeeCust.Width = 70;
            _clmnTargetMgmtFeeCust.ReadOnly = false;
            _clmnTargetMgmtFeeCust.DecimalPlaces = 3;
            _clmnTargetMgmtFeeCust.ThousandsSeparator = true;
            _clmnTargetMgmtFeeCust.Minimum = 0;

            // The bound field is PercentCustodyFee, while the column's Name is
            // clmnCustodyPercentFee. Code that reads the value through Columns by name must use
            // the Name, and the data source must supply the field name.
            _clmnCustodyPercentFee = new GridViewDecimalColumn("PercentCustodyFee");
            _clmnCustodyPercentFee.HeaderText = "Custody Percent Fee";
            _clmnCustodyPercentFee.Name = "clmnCustodyPercentFee";
            _clmnCustodyPercentFee.Width = 70;
            _clmnCustodyPercentFee.ReadOnly = false;
            _clmnCustodyPercentFee.DecimalPlaces = 3;
            _clmnCustodyPercentFee.ThousandsSeparator = true;
            _clmnCustodyPercentFee.Minimum = 0;

            // Inherit flag pair for the custody settings, configured like RelReg and RelUnreg.
            _clmnCustReg = new GridViewCheckBoxColumn("CustReg");
            _clmnCustReg.DataType = typeof(bool);
            _clmnCustReg.ShouldCheckDataRows = true;
            _clmnCustReg.EditMode = Telerik.WinControls.UI.EditMode.OnValueChange;
            _clmnCustReg.HeaderText = "Inherit  CustReg";
            _clmnCustReg.Name = "clmnCustReg";
            _clmnCustReg.Width = 50;
            _clmnCustReg.ReadOnly = false;
            _clmnCustReg.EnableHeaderCheckBox = true;


            // Partner flag to CustReg.
            _clmnCustUnreg = new GridViewCheckBoxColumn("CustUnreg");
            _clmnCustUnreg.DataType = typeof(bool);
            _clmnCustUnreg.ShouldCheckDataRows = true;
            _clmnCustUnreg.EditMode = Telerik.WinControls.UI.EditMode.OnValueChange;
            _clmnCustUnreg.HeaderText = "Inherit CustUnreg";
            _clmnCustUnreg.Name = "clmnCustUnreg";
            _clmnCustUnreg.Width = 50;
            _clmnCustUnreg.ReadOnly = false;
            _clmnCustUnreg.EnableHeaderCheckBox = true;

            // Frequency combo fed by lstFrequency. With no ValueMember set, the stored value is
            // the string itself, so a cell holds "Monthly", "Quarterly", "Yearly" or "" for the
            // blank entry.
            _clmnPerfFeeFrequency = new GridViewComboBoxColumn("PerfFeeFrequency");
            _clmnPerfFeeFrequency.HeaderText = "PerfFeeFrequency";
            _clmnPerfFeeFrequency.Name = "clmnPerfFeeFrequency";
            _clmnPerfFeeFrequency.Width = 80;
            _clmnPerfFeeFrequency.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnPerfFeeFrequency.DataSource = lstFrequency;

            // Performance fee editor limited to 0 through 100. A typed value of 150 is held inside
            // that range by the editor rather than stored as entered.
            _clmnPerfFee = new GridViewDecimalColumn("PerfFee");
            _clmnPerfFee.HeaderText = "PerfFee";
            _clmnPerfFee.Name = "clmnPerfFee";
            _clmnPerfFee.Width = 70;
            _clmnPerfFee.ReadOnly = false;
            _clmnPerfFee.DecimalPlaces = 3;
            _clmnPerfFee.ThousandsSeparator = true;
            _clmnPerfFee.Minimum = 0;
            _clmnPerfFee.Maximum = 100;

            // Threshold editor with the same 0 to 100 range and three decimals as PerfFee.
            _clmnPerfFeeThreshold = new GridViewDecimalColumn("PerfFeeThreshold");
            _clmnPerfFeeThreshold.HeaderText = "PerfFeeThreshold";
            _clmnPerfFeeThreshold.Name = "clmnPerfFeeThreshold";
            _clmnPerfFeeThreshold.Width = 70;
            _clmnPerfFeeThreshold.ReadOnly = false;
            _clmnPerfFeeThreshold.DecimalPlaces = 3;
            _clmnPerfFeeThreshold.ThousandsSeparator = true;
            _clmnPerfFeeThreshold.Minimum = 0;
            _clmnPerfFeeThreshold.Maximum = 100;


            // Type combo fed by lstType. As with frequency, the stored value is the string "MWR",
            // "TWR" or "" for blank.
            _clmnPerfFeeType = new GridViewComboBoxColumn("PerfFeeType");
            _clmnPerfFeeType.HeaderText = "PerfFeeType";
            _clmnPerfFeeType.Name = "clmnPerfFeeType";
            _clmnPerfFeeType.Width = 80;
            _clmnPerfFeeType.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnPerfFeeType.DataSource = lstType;


            // Inherit flag pair for the performance-fee settings.
            _clmnFeeReg = new GridViewCheckBoxColumn("FeeReg");
            _clmnFeeReg.DataType = typeof(bool);
            _clmnFeeReg.ShouldCheckDataRows = true;
            _clmnFeeReg.EditMode = Telerik.WinControls.UI.EditMode.OnValueChange;
            _clmnFeeReg.HeaderText = "Inherit  PerfFeeReg";
            _clmnFeeReg.Name = "clmnFeeReg";
            _clmnFeeReg.Width = 50;
            _clmnFeeReg.ReadOnly = false;
            _clmnFeeReg.EnableHeaderCheckBox = true;


            // Partner flag to FeeReg, with the same header toggle.
            _clmnFeeUnreg = new GridViewCheckBoxColumn("FeeUnreg");
            _clmnFeeUnreg.DataType = typeof(bool);
            _clmnFeeUnreg.ShouldCheckDataRows = true;
            _clmnFeeUnreg.EditMode = Telerik.WinControls.UI.EditMode.OnValueChange;
            _clmnFeeUnreg.HeaderText = "Inherit  PerfFeeUnreg";
            _clmnFeeUnreg.Name = "clmnFeeUnreg";
            _clmnFeeUnreg.Width = 50;
            _clmnFeeUnreg.ReadOnly = false;
            _clmnFeeUnreg.EnableHeaderCheckBox = true;

            // Sales-tax combo that stores SalesTaxID and shows Code. Its header reads
            // SalesTaxMgmtFee while it binds the SalesTaxPerfFee field, so look it up by its Name,
            // clmnSalesTaxPerfFee, not by its header text.
            _clmnSalesTaxPerfFee = new GridViewComboBoxColumn("SalesTaxPerfFee");
            _clmnSalesTaxPerfFee.HeaderText = "SalesTaxMgmtFee";
            _clmnSalesTaxPerfFee.Name = "clmnSalesTaxPerfFee";
            _clmnSalesTaxPerfFee.Width = 80;
            _clmnSalesTaxPerfFee.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnSalesTaxPerfFee.ValueMember = "SalesTaxID";
            _clmnSalesTaxPerfFee.DisplayMember = "Code";





            // Sales-tax combo for custody fees, with the same SalesTaxID/Code mapping.
            _clmnSalesTaxCustFee = new GridViewComboBoxColumn("SalesTaxCustFee");
            _clmnSalesTaxCustFee.HeaderText = "SalesTaxCustFee";
            _clmnSalesTaxCustFee.Name = "clmnSalesTaxCustFee";
            _clmnSalesTaxCustFee.Width = 80;
            _clmnSalesTaxCustFee.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnSalesTaxCustFee.ValueMember = "SalesTaxID";
            _clmnSalesTaxCustFee.DisplayMember = "Code";


            // Third sales-tax combo, bound to the SalesTaxPerFee field, with the same value and
            // display members as the two above.
            _clmnSalesTaxPerFee = new GridViewComboBoxColumn("SalesTaxPerFee");
            _clmnSalesTaxPerFee.HeaderText = "SalesTaxPerFee";
            _clmnSalesTaxPerFee.Name = "clmnSalesTaxPerFee";
            _clmnSalesTaxPerFee.Width = 80;
            _clmnSalesTaxPerFee.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnSalesTaxPerFee.ValueMember = "SalesTaxID";
            _clmnSalesTaxPerFee.DisplayMember = "Code";


            // The plain balance and fee columns are created here, after the sales-tax columns. In
            // AddRange they are placed straight after Date, as columns 9 to 14.
            _clmnMinimumBalance = new GridViewDecimalColumn("MinimumBalance");
            _clmnMinimumBalance.HeaderText = "Minimum Balance";
            _clmnMinimumBalance.Name = "clmnMinimumBalance";
            _clmnMinimumBalance.Width = 70;
            _clmnMinimumBalance.ReadOnly = false;
            _clmnMinimumBalance.DecimalPlaces = 3;
            _clmnMinimumBalance.ThousandsSeparator = true;
            _clmnMinimumBalance.Minimum = 0;


            // Upper balance limit with the same 0 floor and formatting as the minimum.
            _clmnMaximumBalance = new GridViewDecimalColumn("MaximumBalance");
            _clmnMaximumBalance.HeaderText = "MaximumBalance";
            _clmnMaximumBalance.Name = "clmnMaximumBalance";
            _clmnMaximumBalance.Width = 70;
            _clmnMaximumBalance.ReadOnly = false;
            _clmnMaximumBalance.DecimalPlaces = 3;
            _clmnMaximumBalance.ThousandsSeparator = true;
            _clmnMaximumBalance.Minimum = 0;

            // Target balance with the same editor settings.
            _clmnTargetBalance = new GridViewDecimalColumn("TargetBalance");
            _clmnTargetBalance.HeaderText = "TargetBalance";
            _clmnTargetBalance.Name = "clmnTargetBalance";
            _clmnTargetBalance.Width = 70;
            _clmnTargetBalance.ReadOnly = false;
            _clmnTargetBalance.DecimalPlaces = 3;
            _clmnTargetBalance.ThousandsSeparator = true;
            _clmnTargetBalance.Minimum = 0;

            // Minimum management fee editor.
            _clmnMinimumMgmtFee = new GridViewDecimalColumn("MinimumMgmtFee");
            _clmnMinimumMgmtFee.HeaderText = "Minimum MgmtFee";
            _clmnMinimumMgmtFee.Name = "clmnMinimumMgmtFee";
            _clmnMinimumMgmtFee.Width = 70;
            _clmnMinimumMgmtFee.ReadOnly = false;
            _clmnMinimumMgmtFee.DecimalPlaces = 3;
            _clmnMinimumMgmtFee.ThousandsSeparator = true;
            _clmnMinimumMgmtFee.Minimum = 0;

            // Maximum management fee editor.
            _clmnMaximumMgmtFee = new GridViewDecimalColumn("MaximumMgmtFee");
            _clmnMaximumMgmtFee.HeaderText = "Maximum MgmtFee";
            _clmnMaximumMgmtFee.Name = "clmnMaximumMgmtFee";
            _clmnMaximumMgmtFee.Width = 70;
            _clmnMaximumMgmtFee.ReadOnly = false;
            _clmnMaximumMgmtFee.DecimalPlaces = 3;
            _clmnMaximumMgmtFee.ThousandsSeparator = true;
            _clmnMaximumMgmtFee.Minimum = 0;


            // Target management fee editor. It closes the plain group, which AddRange places
            // before PercentFee.
            _clmnTargetMgmtFee = new GridViewDecimalColumn("TargetMgmtFee");
            _clmnTargetMgmtFee.HeaderText = "Target MgmtFee";
            _clmnTargetMgmtFee.Name = "clmnTargetMgmtFee";
            _clmnTargetMgmtFee.Width = 70;
            _clmnTargetMgmtFee.ReadOnly = false;
            _clmnTargetMgmtFee.DecimalPlaces = 3;
            _clmnTargetMgmtFee.ThousandsSeparator = true;
            _clmnTargetMgmtFee.Minimum = 0;

            // Flag combo that stores Flag_ID and shows Name. Its item list is not set in this
            // method.
            _clmnPortfolioFlag = new GridViewComboBoxColumn("PortfolioFlag");
            _clmnPortfolioFlag.HeaderText = "Portfolio Flag";
            _clmnPortfolioFlag.Name = "clmnPortfolioFlag";
            _clmnPortfolioFlag.Width = 80;
            _clmnPortfolioFlag.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnPortfolioFlag.ValueMember = "Flag_ID";
            _clmnPortfolioFlag.DisplayMember = "Name";

            // Editable free text that goes with the portfolio flag.
            _clmnPortfolioFlagExplanations = new GridViewTextBoxColumn("PortfolioFlagExplanations");
            _clmnPortfolioFlagExplanations.HeaderText = "Portfolio Flag Explanations";
            _clmnPortfolioFlagExplanations.Name = "clmnPortfolioFlagExplanations";
            _clmnPortfolioFlagExplanations.Width = 80;
            _clmnPortfolioFlagExplanations.ReadOnly = false;




            // Decimal editor for a day count. It uses the same 3-decimal, separator and 0-floor
            // settings as the money columns, so a whole number such as 30 is shown as 30.000.
            _clmnDaysToRelationshipReview = new GridViewDecimalColumn("DaysToRelationshipReview");
            _clmnDaysToRelationshipReview.HeaderText = "Days To Relationship Review";
            _clmnDaysToRelationshipReview.Name = "clmnDaysToRelationshipReview";
            _clmnDaysToRelationshipReview.Width = 70;
            _clmnDaysToRelationshipReview.ReadOnly = false;
            _clmnDaysToRelationshipReview.DecimalPlaces = 3;
            _clmnDaysToRelationshipReview.ThousandsSeparator = true;
            _clmnDaysToRelationshipReview.Minimum = 0;


            // Review override flag. Its header check box toggles all rows and is reported through
            // the same HeaderCellToggleStateChanged handler.
            _clmnReviewOverRide = new GridViewCheckBoxColumn("ReviewOverRide");
            _clmnReviewOverRide.DataType = typeof(bool);
            _clmnReviewOverRide.ShouldCheckDataRows = true;
            _clmnReviewOverRide.EditMode = Telerik.WinControls.UI.EditMode.OnValueChange;
            _clmnReviewOverRide.HeaderText = "ReviewOverRide";
            _clmnReviewOverRide.Name = "clmnReviewOverRide";
            _clmnReviewOverRide.Width = 30;
            _clmnReviewOverRide.ReadOnly = false;
            _clmnReviewOverRide.EnableHeaderCheckBox = true;


            // Read-only status text, so users can see it but not change it from the grid.
            _clmnPortfolioStatus = new GridViewTextBoxColumn("PortfolioStatus");
            _clmnPortfolioStatus.HeaderText = "PortfolioStatus";
            _clmnPortfolioStatus.Name = "clmnPortfolioStatus";
            _clmnPortfolioStatus.Width = 150;
            _clmnPortfolioStatus.ReadOnly = true;



            // One AddRange call attaches every configured column. The argument order sets
            // left-to-right position, from DisplayOrder first to PortfolioStatus fortieth. A new
            // column must be configured above and also listed here, or it will not appear in the
            // grid.
            grdInstruments.MasterTemplate.Columns.AddRange(
                _clmnDisplayOrder,
                _clmnPortfolio,
                _clmnPortfolioAlias,
                _clmnCustodialAccount,
                _clmnCurrency,
                _clmnCheckBox,
                _clmnClosed,
                _clmnDate,
                _clmnMinimumBalance,
                _clmnMaximumBalance,
                _clmnTargetBalance,
                _clmnMinimumMgmtFee,
                _clmnMaximumMgmtFee,
                _clmnTargetMgmtFee,
                _clmnPercentFee,
                _clmnRelReg,
                _clmnRelUnreg,
                _clmnMinimumBalanceCust,
                _clmnMaximumBalanceCust,
                _clmnTargetBalanceCust,
                _clmnMinimumMgmtFeeCust,
                _clmnMaximumMgmtFeeCust,
                _clmnTargetMgmtFeeCust,
                _clmnCustodyPercentFee,
                _clmnCustReg,
                _clmnCustUnreg,
                _clmnPerfFeeFrequency,
                _clmnPerfFee,
                _clmnPerfFeeThreshold,
                _clmnPerfFeeType,
                _clmnFeeReg,
                _clmnFeeUnreg,
                _clmnSalesTaxPerfFee,
                _clmnSalesTaxCustFee,
                _clmnSalesTaxPerFee,
                _clmnPortfolioFlag,
                _clmnPortfolioFlagExplanations,
                _clmnDaysToRelationshipReview,
                _clmnReviewOverRide,
                _clmnPortfolioStatus);

        }
    }
}
