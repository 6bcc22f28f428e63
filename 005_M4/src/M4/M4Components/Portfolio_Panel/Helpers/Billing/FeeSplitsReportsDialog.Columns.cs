/*
 * Builds the full column set of the fee-split grid in code and adds a chosen sequence of those
 * columns to grdInstruments. A row has identifying text columns, three select-checkbox/value pairs
 * (management fee, operator, custody fee) and a charged fee. It then has ten stakeholder slots of
 * code, share, fee, GST, HST, QST and total with the settler's amounts, and a delete-button
 * column. Every column is kept in a dialog field, binds through the field name passed to its
 * constructor, and is found through its Name.
 */
#region Reference
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using M4.Properties;
#endregion

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class FeeSplitsReportsDialog : RadForm
    {
        #region Columns
        /// <summary>
        /// Builds every grid column and wires the grid's header-checkbox and command-cell handlers.
        /// The handlers are subscribed here with +=, so this method must run once per dialog; a
        /// second call would add them again and each header toggle or delete click would be handled
        /// twice.
        /// </summary>
        private void AddColumns()
        {
            // The string passed to each column constructor is the field name the column binds to,
            // and it has to match the data member name exactly. The Name set below is a separate
            // key used when looking a column up, for example through Columns["clmnPortfolio"].
            _clmnPortfolio = new GridViewTextBoxColumn(@"Portfolio");
            // HeaderText is only the caption. Binding uses the constructor's field name and
            // lookups use Name, so the caption can change without breaking either.
            _clmnPortfolio.HeaderText = @"Portfolio";
            _clmnPortfolio.Name = @"clmnPortfolio";
            // Widths are in pixels. At 250 this is the widest column, five times the 50 pixels
            // given to each amount column.
            _clmnPortfolio.Width = 250;
            // The identifying columns (portfolio, alias, custodial account, currency) are
            // read-only, so a row's identity cannot be edited from the grid.
            _clmnPortfolio.ReadOnly = true;

            // Binds to the Alias member of each row. Because it is read-only, it only mirrors that
            // value.
            _clmnAlias = new GridViewTextBoxColumn(@"Alias");
            _clmnAlias.HeaderText = @"Alias";
            _clmnAlias.Name = @"clmnAlias";
            _clmnAlias.Width = 150;
            _clmnAlias.ReadOnly = true;

            // The field name CustodialAccount has no space, while the caption set next adds one.
            // Only the field name has to match the data member.
            _clmnCustodialAccount = new GridViewTextBoxColumn(@"CustodialAccount");
            _clmnCustodialAccount.HeaderText = @"Custodial Account";
            _clmnCustodialAccount.Name = @"clmnCustodialAccount";
            _clmnCustodialAccount.Width = 150;
            _clmnCustodialAccount.ReadOnly = true;

            _clmnCurrency = new GridViewTextBoxColumn(@"Currency");
            _clmnCurrency.HeaderText = @"Currency";
            _clmnCurrency.Name = @"clmnCurrency";
            // Currency gets 70 pixels, between the 50-pixel amounts and the 150-pixel text
            // columns, since it holds a short code.
            _clmnCurrency.Width = 70;
            _clmnCurrency.ReadOnly = true;

            // This is subscribed before the checkbox columns are created, so the handler is in
            // place before any header checkbox can be toggled.
            grdInstruments.HeaderCellToggleStateChanged += new HeaderCellToggleStateChangedEventHandler(GrdInstruments_HeaderCellToggleStateChanged);
            // This is the first of three paired "select" checkbox columns. Each pair is a bool
            // checkbox followed by the value column it sits next to, so header toggles can act per
            // column.
            _clmnManagementFeeProcentSelect = new GridViewCheckBoxColumn(@"ManagementFeeProcentSelect");
            // Reads and writes the bound member as a boolean, which is the value the header
            // checkbox and ShouldCheckDataRows act on.
            _clmnManagementFeeProcentSelect.DataType = typeof(bool);
            // ShouldCheckDataRows lets the header checkbox reflect and drive the row checkboxes.
            // Checking the header checks every data row, and unchecking one row clears the header.
            _clmnManagementFeeProcentSelect.ShouldCheckDataRows = true;
            // With OnValueChange, a click commits the bool at once without waiting for the cell to
            // lose focus. Code reacting to the new value therefore sees it straight away.
            _clmnManagementFeeProcentSelect.EditMode = EditMode.OnValueChange;
            // The header is empty because the header checkbox itself fills this 30-pixel-wide
            // header cell.
            _clmnManagementFeeProcentSelect.HeaderText = @"";
            _clmnManagementFeeProcentSelect.Name = @"clmnManagementFeeProcentSelect";
            // All three select columns are 30 pixels wide, the same as the delete button column,
            // so each is just wide enough for one checkbox or icon.
            _clmnManagementFeeProcentSelect.Width = 30;
            // Set to false explicitly so rows can be ticked, unlike the read-only identifying
            // columns to its left.
            _clmnManagementFeeProcentSelect.ReadOnly = false;
            // Enables the header checkbox. This column's toggle is what raises
            // HeaderCellToggleStateChanged.
            _clmnManagementFeeProcentSelect.EnableHeaderCheckBox = true;

            // Percent columns accept values from 0 to 100 with three decimals. For example, 1.2345
            // is shown as 1.235, and with the thousands separator 12345.5 is shown as 12,345.500.
            // The editor clamps typed values to the Minimum and Maximum.
            _clmnManagementFeeProcent = new GridViewDecimalColumn(@"ManagementFeeProcent");
            // With the 0 to 100 range set below, a fee of two and a half percent is entered as
            // 2.5, not 0.025. Anything typed above 100 becomes 100.
            _clmnManagementFeeProcent.HeaderText = @"Management Fee %";
            _clmnManagementFeeProcent.Name = @"clmnManagementFeeProcent";
            // Together with its 30-pixel select column, this pair takes 80 pixels.
            _clmnManagementFeeProcent.Width = 50;
            _clmnManagementFeeProcent.ReadOnly = false;
            _clmnManagementFeeProcent.DecimalPlaces = 3;
            _clmnManagementFeeProcent.ThousandsSeparator = true;
            // The (decimal) casts are needed because Minimum and Maximum are decimal, and a double
            // literal does not convert to decimal implicitly.
            _clmnManagementFeeProcent.Minimum = (decimal)0.0;
            _clmnManagementFeeProcent.Maximum = (decimal)100.0;

            // Operator selection follows the same checkbox pattern as the management-fee percent,
            // with its own header toggle.
            _clmnOperatorSelect = new GridViewCheckBoxColumn(@"OperatorSelect");
            // Bound to OperatorSelect, so whether a row's operator is selected is kept in the
            // row's data and not only in the grid cell.
            _clmnOperatorSelect.DataType = typeof(bool);
            _clmnOperatorSelect.ShouldCheckDataRows = true;
            _clmnOperatorSelect.EditMode = EditMode.OnValueChange;
            _clmnOperatorSelect.HeaderText = @"";
            _clmnOperatorSelect.Name = @"clmnOperatorSelect";
            _clmnOperatorSelect.Width = 30;
            _clmnOperatorSelect.ReadOnly = false;
            // Its header checkbox ticks or clears the operator selection for every row. A toggle
            // reaches the same grid-level HeaderCellToggleStateChanged handler used by the other
            // two select columns.
            _clmnOperatorSelect.EnableHeaderCheckBox = true;

            // The combo column takes its items from _operators. Whatever that holds at this point
            // becomes the list offered in each Operator cell.
            _clmnOperator = new GridViewComboBoxColumn(@"Operator");
            // The caption and field name are both Operator, but code finds this column through the
            // Name clmnOperator.
            _clmnOperator.HeaderText = @"Operator";
            _clmnOperator.Name = @"clmnOperator";
            // At 30 pixels the combo column is as narrow as the checkboxes, so the chosen item
            // shows only a few characters until the column is widened.
            _clmnOperator.Width = 30;
            // Suggest mode shows matching items as the user types but does not complete the text
            // in place.
            _clmnOperator.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            // The column keeps the object _operators refers to at this moment. If the field is
            // later pointed at a new list, the column still offers the old one.
            _clmnOperator.DataSource = _operators;

            // Custody-fee selection uses the same checkbox setup as the management-fee one.
            _clmnCustodyFeeProcentSelect = new GridViewCheckBoxColumn(@"CustodyFeeProcentSelect");
            // Binds to CustodyFeeProcentSelect. Like the other select columns, it is added
            // directly before its value column below.
            _clmnCustodyFeeProcentSelect.DataType = typeof(bool);
            _clmnCustodyFeeProcentSelect.ShouldCheckDataRows = true;
            _clmnCustodyFeeProcentSelect.EditMode = EditMode.OnValueChange;
            _clmnCustodyFeeProcentSelect.HeaderText = @"";
            _clmnCustodyFeeProcentSelect.Name = @"clmnCustodyFeeProcentSelect";
            _clmnCustodyFeeProcentSelect.Width = 30;
            _clmnCustodyFeeProcentSelect.ReadOnly = false;
            _clmnCustodyFeeProcentSelect.EnableHeaderCheckBox = true;

            // The custody fee percent has the same 0 to 100 range and three-decimal format as the
            // management fee percent.
            _clmnCustodyFeeProcent = new GridViewDecimalColumn(@"CustodyFeeProcent");
            // The third and last select/value pair. The caption, the field name CustodyFeeProcent
            // and the Name clmnCustodyFeeProcent are three separate strings, each changed in its
            // own place.
            _clmnCustodyFeeProcent.HeaderText = @"Custody Fee %";
            _clmnCustodyFeeProcent.Name = @"clmnCustodyFeeProcent";
            _clmnCustodyFeeProcent.Width = 50;
            _clmnCustodyFeeProcent.ReadOnly = false;
            _clmnCustodyFeeProcent.DecimalPlaces = 3;
            _clmnCustodyFeeProcent.ThousandsSeparator = true;
            // The bounds are decimals like the values, so 0 and 100 are exact and a typed 100.000
            // is kept as it is.
            _clmnCustodyFeeProcent.Minimum = (decimal)0.0;
            _clmnCustodyFeeProcent.Maximum = (decimal)100.0;

            // The charged fee is read-only and has no Minimum or Maximum set, so it shows whatever
            // value the bound field carries. The field name here must match the data member
            // character for character, or the column stays empty.
            _clmnChargedFee = new GridViewDecimalColumn(@"ChargedFee");
            // Charged Fee follows the fee pairs in the add order and, unlike them, has no select
            // column of its own.
            _clmnChargedFee.HeaderText = @"Charged Fee";
            _clmnChargedFee.Name = @"clmnChargedFee";
            _clmnChargedFee.Width = 50;
            _clmnChargedFee.ReadOnly = true;
            _clmnChargedFee.DecimalPlaces = 3;
            // Three decimals with a separator: a charged fee of 1234.5 shows as 1,234.500, and
            // 0.0004 shows as 0.000.
            _clmnChargedFee.ThousandsSeparator = true;

            // Each stakeholder slot N (1 to 10) follows the same layout: code, percent, fee, GST,
            // HST, QST, total, then the settler's fee, GST, HST, QST and total. Field names end in
            // N, for example STK1Pct and Fee1, so the bound data needs a member for each suffix.
            _clmnSTK1Code = new GridViewTextBoxColumn(@"STK1CodeText");
            // The caption "STK 1" has a space, while the field name STK1CodeText has none and ends
            // in CodeText, so the data member must be named STK1CodeText.
            _clmnSTK1Code.HeaderText = @"STK 1";
            _clmnSTK1Code.Name = @"clmnSTK1Code";
            // The stakeholder code column does not set ReadOnly, so it keeps the grid's default
            // editability.
            _clmnSTK1Code.Width = 80;

            // The stakeholder share percent is limited to 0 to 100, the same range as the fee
            // percents.
            _clmnSTK1Pct = new GridViewDecimalColumn(@"STK1Pct");
            // The caption "STK 1 %" marks a percent. The column is read-only, so in slot 1 this
            // share comes only from the bound STK1Pct.
            _clmnSTK1Pct.HeaderText = @"STK 1 %";
            _clmnSTK1Pct.Name = @"clmnSTK1Pct";
            _clmnSTK1Pct.Width = 50;
            _clmnSTK1Pct.ReadOnly = true;
            _clmnSTK1Pct.DecimalPlaces = 3;
            _clmnSTK1Pct.ThousandsSeparator = true;
            _clmnSTK1Pct.Minimum = (decimal)0.0;
            _clmnSTK1Pct.Maximum = (decimal)100.0;

            // Fee, tax and total columns for each stakeholder are read-only with three decimals.
            // Their values come from the bound data and are not entered here.
            _clmnFee1 = new GridViewDecimalColumn(@"Fee1");
            // Every slot's fee column has the caption Fee, and so do the settler fee columns, so
            // twenty columns share it. Code tells them apart only by Name, for example clmnFee1
            // and clmnSettlerFee1.
            _clmnFee1.HeaderText = @"Fee";
            _clmnFee1.Name = @"clmnFee1";
            _clmnFee1.Width = 50;
            _clmnFee1.ReadOnly = true;
            _clmnFee1.DecimalPlaces = 3;
            _clmnFee1.ThousandsSeparator = true;

            // Within each slot, GST, HST and QST follow the fee in that order. Each binds to the
            // tax name plus the slot number, here GST1.
            _clmnGST1 = new GridViewDecimalColumn(@"GST1");
            _clmnGST1.HeaderText = @"GST";
            _clmnGST1.Name = @"clmnGST1";
            _clmnGST1.Width = 50;
            _clmnGST1.ReadOnly = true;
            _clmnGST1.DecimalPlaces = 3;
            _clmnGST1.ThousandsSeparator = true;

            // HST1 is 50 pixels wide with three decimals like the other amounts, so a bound 13
            // shows as 13.000.
            _clmnHST1 = new GridViewDecimalColumn(@"HST1");
            _clmnHST1.HeaderText = @"HST";
            _clmnHST1.Name = @"clmnHST1";
            _clmnHST1.Width = 50;
            _clmnHST1.ReadOnly = true;
            _clmnHST1.DecimalPlaces = 3;
            _clmnHST1.ThousandsSeparator = true;

            // QST1 is the last tax column of the stakeholder's block, directly before Total1.
            _clmnQST1 = new GridViewDecimalColumn(@"QST1");
            _clmnQST1.HeaderText = @"QST";
            _clmnQST1.Name = @"clmnQST1";
            _clmnQST1.Width = 50;
            _clmnQST1.ReadOnly = true;
            _clmnQST1.DecimalPlaces = 3;
            _clmnQST1.ThousandsSeparator = true;


            // The Total column is displayed as bound and is not computed in this method.
            _clmnTotal1 = new GridViewDecimalColumn(@"Total1");
            // Total closes the stakeholder's own block. The settler total uses the same caption,
            // so only the Name clmnTotal1 tells the two apart.
            _clmnTotal1.HeaderText = @"Total";
            _clmnTotal1.Name = @"clmnTotal1";
            _clmnTotal1.Width = 50;
            _clmnTotal1.ReadOnly = true;
            _clmnTotal1.DecimalPlaces = 3;
            _clmnTotal1.ThousandsSeparator = true;

            // The settle column is a text column. Unlike the others, its Name has no "clmn"
            // prefix, so a lookup must use "STK1Settle" as written.
            _clmnSTK1Settle = new GridViewTextBoxColumn(@"STK1Settle");
            // The caption repeats the field name exactly as written, with no space, so the header
            // reads STK1Settle.
            _clmnSTK1Settle.HeaderText = @"STK1Settle";
            _clmnSTK1Settle.Name = @"STK1Settle";
            // At 80 pixels it matches the code column, the other text column of the slot. Slot 1
            // takes 80 + 6 × 50 + 80 + 5 × 50 = 710 pixels in all.
            _clmnSTK1Settle.Width = 80;

            // The settler columns repeat the fee, GST, HST, QST and total set for the settling
            // party of slot 1, in the same order and with the same three-decimal format.
            _clmnSettlerFee1 = new GridViewDecimalColumn(@"SettlerFee1");
            // SettlerFee1 starts the settler block. Its caption Fee is the same as Fee1's, so on
            // screen the two blocks are told apart only by their position on either side of
            // STK1Settle.
            _clmnSettlerFee1.HeaderText = @"Fee";
            _clmnSettlerFee1.Name = @"clmnSettlerFee1";
            _clmnSettlerFee1.Width = 50;
            _clmnSettlerFee1.ReadOnly = true;
            _clmnSettlerFee1.DecimalPlaces = 3;
            _clmnSettlerFee1.ThousandsSeparator = true;

            // The settler tax columns put the prefix Settler before the same tax name and slot
            // number, here SettlerGST1.
            _clmnSettlerGST1 = new GridViewDecimalColumn(@"SettlerGST1");
            _clmnSettlerGST1.HeaderText = @"GST";
            _clmnSettlerGST1.Name = @"clmnSettlerGST1";
            _clmnSettlerGST1.Width = 50;
            _clmnSettlerGST1.ReadOnly = true;
            _clmnSettlerGST1.DecimalPlaces = 3;
            _clmnSettlerGST1.ThousandsSeparator = true;

            _clmnSettlerHST1 = new GridViewDecimalColumn(@"SettlerHST1");
            _clmnSettlerHST1.HeaderText = @"HST";
            _clmnSettlerHST1.Name = @"clmnSettlerHST1";
            _clmnSettlerHST1.Width = 50;
            _clmnSettlerHST1.ReadOnly = true;
            _clmnSettlerHST1.DecimalPlaces = 3;
            _clmnSettlerHST1.ThousandsSeparator = true;

            _clmnSettlerQST1 = new GridViewDecimalColumn(@"SettlerQST1");
            _clmnSettlerQST1.HeaderText = @"QST";
            _clmnSettlerQST1.Name = @"clmnSettlerQST1";
            _clmnSettlerQST1.Width = 50;
            _clmnSettlerQST1.ReadOnly = true;
            _clmnSettlerQST1.DecimalPlaces = 3;
            _clmnSettlerQST1.ThousandsSeparator = true;


            // SettlerTotal1 closes slot 1, ending the block of columns that is added to the grid
            // below.
            _clmnSettlerTotal1 = new GridViewDecimalColumn(@"SettlerTotal1");
            _clmnSettlerTotal1.HeaderText = @"Total";
            _clmnSettlerTotal1.Name = @"clmnSettlerTotal1";
            _clmnSettlerTotal1.Width = 50;
            _clmnSettlerTotal1.ReadOnly = true;
            _clmnSettlerTotal1.DecimalPlaces = 3;
            _clmnSettlerTotal1.ThousandsSeparator = true;

            // Slot 2 repeats the slot 1 layout with fields suffixed 2.
            _clmnSTK2Code = new GridViewTextBoxColumn(@"STK2CodeText");
            // The bound data needs members that match these constructor names character for
            // character: STK2CodeText, STK2Pct, Fee2, GST2, HST2, QST2, Total2, and SettlerFee2
            // through SettlerTotal2.
            _clmnSTK2Code.HeaderText = @"STK 2";
            _clmnSTK2Code.Name = @"clmnSTK2Code";
            _clmnSTK2Code.Width = 80;

            // Bound to STK2Pct, read-only, with three decimals, so 33.3333 shows as 33.333.
            _clmnSTK2Pct = new GridViewDecimalColumn(@"STK2Pct");
            _clmnSTK2Pct.HeaderText = @"STK 2 %";
            _clmnSTK2Pct.Name = @"clmnSTK2Pct";
            _clmnSTK2Pct.Width = 50;
            _clmnSTK2Pct.ReadOnly = true;
            _clmnSTK2Pct.DecimalPlaces = 3;
            _clmnSTK2Pct.ThousandsSeparator = true;
            _clmnSTK2Pct.Minimum = (decimal)0.0;
            _clmnSTK2Pct.Maximum = (decimal)100.0;

            // Fee2 through Total2 use the same 50-pixel, three-decimal, read-only setup as slot 1,
            // bound to the members ending in 2.
            _clmnFee2 = new GridViewDecimalColumn(@"Fee2");
            _clmnFee2.HeaderText = @"Fee";
            _clmnFee2.Name = @"clmnFee2";
            _clmnFee2.Width = 50;
            _clmnFee2.ReadOnly = true;
            _clmnFee2.DecimalPlaces = 3;
            _clmnFee2.ThousandsSeparator = true;

            _clmnGST2 = new GridViewDecimalColumn(@"GST2");
            _clmnGST2.HeaderText = @"GST";
            _clmnGST2.Name = @"clmnGST2";
            _clmnGST2.Width = 50;
            _clmnGST2.ReadOnly = true;
            _clmnGST2.DecimalPlaces = 3;
            _clmnGST2.ThousandsSeparator = true;

            _clmnHST2 = new GridViewDecimalColumn(@"HST2");
            _clmnHST2.HeaderText = @"HST";
            _clmnHST2.Name = @"clmnHST2";
            _clmnHST2.Width = 50;
            _clmnHST2.ReadOnly = true;
            _clmnHST2.DecimalPlaces = 3;
            _clmnHST2.ThousandsSeparator = true;

            _clmnQST2 = new GridViewDecimalColumn(@"QST2");
            _clmnQST2.HeaderText = @"QST";
            _clmnQST2.Name = @"clmnQST2";
            _clmnQST2.Width = 50;
            _clmnQST2.ReadOnly = true;
            _clmnQST2.DecimalPlaces = 3;
            _clmnQST2.ThousandsSeparator = true;

            _clmnTotal2 = new GridViewDecimalColumn(@"Total2");
            _clmnTotal2.HeaderText = @"Total";
            _clmnTotal2.Name = @"clmnTotal2";
            _clmnTotal2.Width = 50;
            _clmnTotal2.ReadOnly = true;
            _clmnTotal2.DecimalPlaces = 3;
            _clmnTotal2.ThousandsSeparator = true;

            // SettlerFee2 through SettlerTotal2 bind to the Settler members ending in 2, read-only
            // with three decimals like slot 1's.
            _clmnSettlerFee2 = new GridViewDecimalColumn(@"SettlerFee2");
            _clmnSettlerFee2.HeaderText = @"Fee";
            _clmnSettlerFee2.Name = @"clmnSettlerFee2";
            _clmnSettlerFee2.Width = 50;
            _clmnSettlerFee2.ReadOnly = true;
            _clmnSettlerFee2.DecimalPlaces = 3;
            _clmnSettlerFee2.ThousandsSeparator = true;

            _clmnSettlerGST2 = new GridViewDecimalColumn(@"SettlerGST2");
            _clmnSettlerGST2.HeaderText = @"GST";
            _clmnSettlerGST2.Name = @"clmnSettlerGST2";
            _clmnSettlerGST2.Width = 50;
            _clmnSettlerGST2.ReadOnly = true;
            _clmnSettlerGST2.DecimalPlaces = 3;
            _clmnSettlerGST2.ThousandsSeparator = true;

            _clmnSettlerHST2 = new GridViewDecimalColumn(@"SettlerHST2");
            _clmnSettlerHST2.HeaderText = @"HST";
            _clmnSettlerHST2.Name = @"clmnSettlerHST2";
            _clmnSettlerHST2.Width = 50;
            _clmnSettlerHST2.ReadOnly = true;
            _clmnSettlerHST2.DecimalPlaces = 3;
            _clmnSettlerHST2.ThousandsSeparator = true;

            _clmnSettlerQST2 = new GridViewDecimalColumn(@"SettlerQST2");
            _clmnSettlerQST2.HeaderText = @"QST";
            _clmnSettlerQST2.Name = @"clmnSettlerQST2";
            _clmnSettlerQST2.Width = 50;
            _clmnSettlerQST2.ReadOnly = true;
            _clmnSettlerQST2.DecimalPlaces = 3;
            _clmnSettlerQST2.ThousandsSeparator = true;

            _clmnSettlerTotal2 = new GridViewDecimalColumn(@"SettlerTotal2");
            _clmnSettlerTotal2.HeaderText = @"Total";
            _clmnSettlerTotal2.Name = @"clmnSettlerTotal2";
            _clmnSettlerTotal2.Width = 50;
            _clmnSettlerTotal2.ReadOnly = true;
            _clmnSettlerTotal2.DecimalPlaces = 3;
            _clmnSettlerTotal2.ThousandsSeparator = true;

            // Slot 3 repeats the slot 1 layout with fields suffixed 3.
            _clmnSTK3Code = new GridViewTextBoxColumn(@"STK3CodeText");
            // Every Name keeps the clmn prefix followed by the field's stem, for example
            // clmnSTK3Code for STK3CodeText and clmnSTK3Pct for STK3Pct.
            _clmnSTK3Code.HeaderText = @"STK 3";
            _clmnSTK3Code.Name = @"clmnSTK3Code";
            _clmnSTK3Code.Width = 80;

            _clmnSTK3Pct = new GridViewDecimalColumn(@"STK3Pct");
            _clmnSTK3Pct.HeaderText = @"STK 3 %";
            _clmnSTK3Pct.Name = @"clmnSTK3Pct";
            _clmnSTK3Pct.Width = 50;
            _clmnSTK3Pct.ReadOnly = true;
            _clmnSTK3Pct.DecimalPlaces = 3;
            _clmnSTK3Pct.ThousandsSeparator = true;
            _clmnSTK3Pct.Minimum = (decimal)0.0;
            _clmnSTK3Pct.Maximum = (decimal)100.0;

            // Slot 3's fee and taxes bind to Fee3, GST3, HST3 and QST3. A fee of 250 with GST of
            // 12.5 shows as 250.000 and 12.500.
            _clmnFee3 = new GridViewDecimalColumn(@"Fee3");
            _clmnFee3.HeaderText = @"Fee";
            _clmnFee3.Name = @"clmnFee3";
            _clmnFee3.Width = 50;
            _clmnFee3.ReadOnly = true;
            _clmnFee3.DecimalPlaces = 3;
            _clmnFee3.ThousandsSeparator = true;

            _clmnGST3 = new GridViewDecimalColumn(@"GST3");
            _clmnGST3.HeaderText = @"GST";
            _clmnGST3.Name = @"clmnGST3";
            _clmnGST3.Width = 50;
            _clmnGST3.ReadOnly = true;
            _clmnGST3.DecimalPlaces = 3;
            _clmnGST3.ThousandsSeparator = true;

            _clmnHST3 = new GridViewDecimalColumn(@"HST3");
            _clmnHST3.HeaderText = @"HST";
            _clmnHST3.Name = @"clmnHST3";
            _clmnHST3.Width = 50;
            _clmnHST3.ReadOnly = true;
            _clmnHST3.DecimalPlaces = 3;
            _clmnHST3.ThousandsSeparator = true;

            _clmnQST3 = new GridViewDecimalColumn(@"QST3");
            _clmnQST3.HeaderText = @"QST";
            _clmnQST3.Name = @"clmnQST3";
            _clmnQST3.Width = 50;
            _clmnQST3.ReadOnly = true;
            _clmnQST3.DecimalPlaces = 3;
            _clmnQST3.ThousandsSeparator = true;

            _clmnTotal3 = new GridViewDecimalColumn(@"Total3");
            _clmnTotal3.HeaderText = @"Total";
            _clmnTotal3.Name = @"clmnTotal3";
            _clmnTotal3.Width = 50;
            _clmnTotal3.ReadOnly = true;
            _clmnTotal3.DecimalPlaces = 3;
            _clmnTotal3.ThousandsSeparator = true;

            // The settler block of slot 3 binds to SettlerFee3 through SettlerTotal3, in the same
            // Fee, GST, HST, QST, Total order.
            _clmnSettlerFee3 = new GridViewDecimalColumn(@"SettlerFee3");
            _clmnSettlerFee3.HeaderText = @"Fee";
            _clmnSettlerFee3.Name = @"clmnSettlerFee3";
            _clmnSettlerFee3.Width = 50;
            _clmnSettlerFee3.ReadOnly = true;
            _clmnSettlerFee3.DecimalPlaces = 3;
            _clmnSettlerFee3.ThousandsSeparator = true;

            _clmnSettlerGST3 = new GridViewDecimalColumn(@"SettlerGST3");
            _clmnSettlerGST3.HeaderText = @"GST";
            _clmnSettlerGST3.Name = @"clmnSettlerGST3";
            _clmnSettlerGST3.Width = 50;
            _clmnSettlerGST3.ReadOnly = true;
            _clmnSettlerGST3.DecimalPlaces = 3;
            _clmnSettlerGST3.ThousandsSeparator = true;

            _clmnSettlerHST3 = new GridViewDecimalColumn(@"SettlerHST3");
            _clmnSettlerHST3.HeaderText = @"HST";
            _clmnSettlerHST3.Name = @"clmnSettlerHST3";
            _clmnSettlerHST3.Width = 50;
            _clmnSettlerHST3.ReadOnly = true;
            _clmnSettlerHST3.DecimalPlaces = 3;
            _clmnSettlerHST3.ThousandsSeparator = true;

            _clmnSettlerQST3 = new GridViewDecimalColumn(@"SettlerQST3");
            _clmnSettlerQST3.HeaderText = @"QST";
            _clmnSettlerQST3.Name = @"clmnSettlerQST3";
            _clmnSettlerQST3.Width = 50;
            _clmnSettlerQST3.ReadOnly = true;
            _clmnSettlerQST3.DecimalPlaces = 3;
            _clmnSettlerQST3.ThousandsSeparator = true;

            _clmnSettlerTotal3 = new GridViewDecimalColumn(@"SettlerTotal3");
            _clmnSettlerTotal3.HeaderText = @"Total";
            _clmnSettlerTotal3.Name = @"clmnSettlerTotal3";
            _clmnSettlerTotal3.Width = 50;
            _clmnSettlerTotal3.ReadOnly = true;
            _clmnSettlerTotal3.DecimalPlaces = 3;
            _clmnSettlerTotal3.ThousandsSeparator = true;

            // Slot 4 repeats the slot 1 layout with fields suffixed 4.
            _clmnSTK4Code = new GridViewTextBoxColumn(@"STK4CodeText");
            // The code caption counts up with the slot, here "STK 4", and every code column is 80
            // pixels wide.
            _clmnSTK4Code.HeaderText = @"STK 4";
            _clmnSTK4Code.Name = @"clmnSTK4Code";
            _clmnSTK4Code.Width = 80;

            // Bound to STK4Pct with the 0 to 100 bounds and three decimals shared by every share
            // column.
            _clmnSTK4Pct = new GridViewDecimalColumn(@"STK4Pct");
            _clmnSTK4Pct.HeaderText = @"STK 4 %";
            _clmnSTK4Pct.Name = @"clmnSTK4Pct";
            _clmnSTK4Pct.Width = 50;
            _clmnSTK4Pct.ReadOnly = true;
            _clmnSTK4Pct.DecimalPlaces = 3;
            _clmnSTK4Pct.ThousandsSeparator = true;
            _clmnSTK4Pct.Minimum = (decimal)0.0;
            _clmnSTK4Pct.Maximum = (decimal)100.0;

            // Bound to Fee4. The slot number is the only difference from Fee1's setup, so changing
            // one slot's format means changing ten copies.
            _clmnFee4 = new GridViewDecimalColumn(@"Fee4");
            _clmnFee4.HeaderText = @"Fee";
            _clmnFee4.Name = @"clmnFee4";
            _clmnFee4.Width = 50;
            _clmnFee4.ReadOnly = true;
            _clmnFee4.DecimalPlaces = 3;
            _clmnFee4.ThousandsSeparator = true;

            _clmnGST4 = new GridViewDecimalColumn(@"GST4");
            _clmnGST4.HeaderText = @"GST";
            _clmnGST4.Name = @"clmnGST4";
            _clmnGST4.Width = 50;
            _clmnGST4.ReadOnly = true;
            _clmnGST4.DecimalPlaces = 3;
            _clmnGST4.ThousandsSeparator = true;

            _clmnHST4 = new GridViewDecimalColumn(@"HST4");
            _clmnHST4.HeaderText = @"HST";
            _clmnHST4.Name = @"clmnHST4";
            _clmnHST4.Width = 50;
            _clmnHST4.ReadOnly = true;
            _clmnHST4.DecimalPlaces = 3;
            _clmnHST4.ThousandsSeparator = true;

            _clmnQST4 = new GridViewDecimalColumn(@"QST4");
            _clmnQST4.HeaderText = @"QST";
            _clmnQST4.Name = @"clmnQST4";
            _clmnQST4.Width = 50;
            _clmnQST4.ReadOnly = true;
            _clmnQST4.DecimalPlaces = 3;
            _clmnQST4.ThousandsSeparator = true;

            _clmnTotal4 = new GridViewDecimalColumn(@"Total4");
            _clmnTotal4.HeaderText = @"Total";
            _clmnTotal4.Name = @"clmnTotal4";
            _clmnTotal4.Width = 50;
            _clmnTotal4.ReadOnly = true;
            _clmnTotal4.DecimalPlaces = 3;
            _clmnTotal4.ThousandsSeparator = true;

            // SettlerFee4 through SettlerTotal4 repeat the slot-1 settler format with the suffix
            // 4.
            _clmnSettlerFee4 = new GridViewDecimalColumn(@"SettlerFee4");
            _clmnSettlerFee4.HeaderText = @"Fee";
            _clmnSettlerFee4.Name = @"clmnSettlerFee4";
            _clmnSettlerFee4.Width = 50;
            _clmnSettlerFee4.ReadOnly = true;
            _clmnSettlerFee4.DecimalPlaces = 3;
            _clmnSettlerFee4.ThousandsSeparator = true;

            _clmnSettlerGST4 = new GridViewDecimalColumn(@"SettlerGST4");
            _clmnSettlerGST4.HeaderText = @"GST";
            _clmnSettlerGST4.Name = @"clmnSettlerGST4";
            _clmnSettlerGST4.Width = 50;
            _clmnSettlerGST4.ReadOnly = true;
            _clmnSettlerGST4.DecimalPlaces = 3;
            _clmnSettlerGST4.ThousandsSeparator = true;

            _clmnSettlerHST4 = new GridViewDecimalColumn(@"SettlerHST4");
            _clmnSettlerHST4.HeaderText = @"HST";
            _clmnSettlerHST4.Name = @"clmnSettlerHST4";
            _clmnSettlerHST4.Width = 50;
            _clmnSettlerHST4.ReadOnly = true;
            _clmnSettlerHST4.DecimalPlaces = 3;
            _clmnSettlerHST4.ThousandsSeparator = true;

            _clmnSettlerQST4 = new GridViewDecimalColumn(@"SettlerQST4");
            _clmnSettlerQST4.HeaderText = @"QST";
            _clmnSettlerQST4.Name = @"clmnSettlerQST4";
            _clmnSettlerQST4.Width = 50;
            _clmnSettlerQST4.ReadOnly = true;
            _clmnSettlerQST4.DecimalPlaces = 3;
            _clmnSettlerQST4.ThousandsSeparator = true;

            _clmnSettlerTotal4 = new GridViewDecimalColumn(@"SettlerTotal4");
            _clmnSettlerTotal4.HeaderText = @"Total";
            _clmnSettlerTotal4.Name = @"clmnSettlerTotal4";
            _clmnSettlerTotal4.Width = 50;
            _clmnSettlerTotal4.ReadOnly = true;
            _clmnSettlerTotal4.DecimalPlaces = 3;
            _clmnSettlerTotal4.ThousandsSeparator = true;

            // Slot 5 repeats the slot 1 layout with fields suffixed 5.
            _clmnSTK5Code = new GridViewTextBoxColumn(@"STK5CodeText");
            // Bound to STK5CodeText. Its caption "STK 5" is the only visible label that tells this
            // slot apart from the others.
            _clmnSTK5Code.HeaderText = @"STK 5";
            _clmnSTK5Code.Name = @"clmnSTK5Code";
            _clmnSTK5Code.Width = 80;

            // Bound to STK5Pct with the 0 to 100 bounds and three decimals.
            _clmnSTK5Pct = new GridViewDecimalColumn(@"STK5Pct");
            _clmnSTK5Pct.HeaderText = @"STK 5 %";
            _clmnSTK5Pct.Name = @"clmnSTK5Pct";
            _clmnSTK5Pct.Width = 50;
            _clmnSTK5Pct.ReadOnly = false;
            _clmnSTK5Pct.DecimalPlaces = 3;
            _clmnSTK5Pct.ThousandsSeparator = true;
            _clmnSTK5Pct.Minimum = (decimal)0.0;
            _clmnSTK5Pct.Maximum = (decimal)100.0;

            // Fee5 through Total5 bind to the members ending in 5. Like every amount column, they
            // have no Minimum or Maximum, so a bound -5 shows as -5.000.
            _clmnFee5 = new GridViewDecimalColumn(@"Fee5");
            _clmnFee5.HeaderText = @"Fee";
            _clmnFee5.Name = @"clmnFee5";
            _clmnFee5.Width = 50;
            _clmnFee5.ReadOnly = true;
            _clmnFee5.DecimalPlaces = 3;
            _clmnFee5.ThousandsSeparator = true;

            _clmnGST5 = new GridViewDecimalColumn(@"GST5");
            _clmnGST5.HeaderText = @"GST";
            _clmnGST5.Name = @"clmnGST5";
            _clmnGST5.Width = 50;
            _clmnGST5.ReadOnly = true;
            _clmnGST5.DecimalPlaces = 3;
            _clmnGST5.ThousandsSeparator = true;

            _clmnHST5 = new GridViewDecimalColumn(@"HST5");
            _clmnHST5.HeaderText = @"HST";
            _clmnHST5.Name = @"clmnHST5";
            _clmnHST5.Width = 50;
            _clmnHST5.ReadOnly = true;
            _clmnHST5.DecimalPlaces = 3;
            _clmnHST5.ThousandsSeparator = true;

            _clmnQST5 = new GridViewDecimalColumn(@"QST5");
            _clmnQST5.HeaderText = @"QST";
            _clmnQST5.Name = @"clmnQST5";
            _clmnQST5.Width = 50;
            _clmnQST5.ReadOnly = true;
            _clmnQST5.DecimalPlaces = 3;
            _clmnQST5.ThousandsSeparator = true;

            _clmnTotal5 = new GridViewDecimalColumn(@"Total5");
            _clmnTotal5.HeaderText = @"Total";
            _clmnTotal5.Name = @"clmnTotal5";
            _clmnTotal5.Width = 50;
            _clmnTotal5.ReadOnly = true;
            _clmnTotal5.DecimalPlaces = 3;
            _clmnTotal5.ThousandsSeparator = true;

            // The slot-5 settler amounts bind to SettlerFee5 through SettlerTotal5.
            _clmnSettlerFee5 = new GridViewDecimalColumn(@"SettlerFee5");
            _clmnSettlerFee5.HeaderText = @"Fee";
            _clmnSettlerFee5.Name = @"clmnSettlerFee5";
            _clmnSettlerFee5.Width = 50;
            _clmnSettlerFee5.ReadOnly = true;
            _clmnSettlerFee5.DecimalPlaces = 3;
            _clmnSettlerFee5.ThousandsSeparator = true;

            _clmnSettlerGST5 = new GridViewDecimalColumn(@"SettlerGST5");
            _clmnSettlerGST5.HeaderText = @"GST";
            _clmnSettlerGST5.Name = @"clmnSettlerGST5";
            _clmnSettlerGST5.Width = 50;
            _clmnSettlerGST5.ReadOnly = true;
            _clmnSettlerGST5.DecimalPlaces = 3;
            _clmnSettlerGST5.ThousandsSeparator = true;

            _clmnSettlerHST5 = new GridViewDecimalColumn(@"SettlerHST5");
            _clmnSettlerHST5.HeaderText = @"HST";
            _clmnSettlerHST5.Name = @"clmnSettlerHST5";
            _clmnSettlerHST5.Width = 50;
            _clmnSettlerHST5.ReadOnly = true;
            _clmnSettlerHST5.DecimalPlaces = 3;
            _clmnSettlerHST5.ThousandsSeparator = true;

            _clmnSettlerQST5 = new GridViewDecimalColumn(@"SettlerQST5");
            _clmnSettlerQST5.HeaderText = @"QST";
            _clmnSettlerQST5.Name = @"clmnSettlerQST5";
            _clmnSettlerQST5.Width = 50;
            _clmnSettlerQST5.ReadOnly = true;
            _clmnSettlerQST5.DecimalPlaces = 3;
            _clmnSettlerQST5.ThousandsSeparator = true;

            _clmnSettlerTotal5 = new GridViewDecimalColumn(@"SettlerTotal5");
            _clmnSettlerTotal5.HeaderText = @"Total";
            _clmnSettlerTotal5.Name = @"clmnSettlerTotal5";
            _clmnSettlerTotal5.Width = 50;
            _clmnSettlerTotal5.ReadOnly = true;
            _clmnSettlerTotal5.DecimalPlaces = 3;
            _clmnSettlerTotal5.ThousandsSeparator = true;

            // Slot 6 repeats the slot 1 layout with fields suffixed 6.
            _clmnSTK6Code = new GridViewTextBoxColumn(@"STK6CodeText");
            // Bound to STK6CodeText, 80 pixels wide, captioned "STK 6".
            _clmnSTK6Code.HeaderText = @"STK 6";
            _clmnSTK6Code.Name = @"clmnSTK6Code";
            _clmnSTK6Code.Width = 80;

            // Bound to STK6Pct within 0 to 100. A bound 12.5 shows as 12.500.
            _clmnSTK6Pct = new GridViewDecimalColumn(@"STK6Pct");
            _clmnSTK6Pct.HeaderText = @"STK 6 %";
            _clmnSTK6Pct.Name = @"clmnSTK6Pct";
            _clmnSTK6Pct.Width = 50;
            _clmnSTK6Pct.ReadOnly = false;
            _clmnSTK6Pct.DecimalPlaces = 3;
            _clmnSTK6Pct.ThousandsSeparator = true;
            _clmnSTK6Pct.Minimum = (decimal)0.0;
            _clmnSTK6Pct.Maximum = (decimal)100.0;

            // Fee6 through Total6 follow the slot-1 amount layout with the suffix 6.
            _clmnFee6 = new GridViewDecimalColumn(@"Fee6");
            _clmnFee6.HeaderText = @"Fee";
            _clmnFee6.Name = @"clmnFee6";
            _clmnFee6.Width = 50;
            _clmnFee6.ReadOnly = true;
            _clmnFee6.DecimalPlaces = 3;
            _clmnFee6.ThousandsSeparator = true;

            _clmnGST6 = new GridViewDecimalColumn(@"GST6");
            _clmnGST6.HeaderText = @"GST";
            _clmnGST6.Name = @"clmnGST6";
            _clmnGST6.Width = 50;
            _clmnGST6.ReadOnly = true;
            _clmnGST6.DecimalPlaces = 3;
            _clmnGST6.ThousandsSeparator = true;

            _clmnHST6 = new GridViewDecimalColumn(@"HST6");
            _clmnHST6.HeaderText = @"HST";
            _clmnHST6.Name = @"clmnHST6";
            _clmnHST6.Width = 50;
            _clmnHST6.ReadOnly = true;
            _clmnHST6.DecimalPlaces = 3;
            _clmnHST6.ThousandsSeparator = true;

            _clmnQST6 = new GridViewDecimalColumn(@"QST6");
            _clmnQST6.HeaderText = @"QST";
            _clmnQST6.Name = @"clmnQST6";
            _clmnQST6.Width = 50;
            _clmnQST6.ReadOnly = true;
            _clmnQST6.DecimalPlaces = 3;
            _clmnQST6.ThousandsSeparator = true;

            _clmnTotal6 = new GridViewDecimalColumn(@"Total6");
            _clmnTotal6.HeaderText = @"Total";
            _clmnTotal6.Name = @"clmnTotal6";
            _clmnTotal6.Width = 50;
            _clmnTotal6.ReadOnly = true;
            _clmnTotal6.DecimalPlaces = 3;
            _clmnTotal6.ThousandsSeparator = true;

            // The slot-6 settler columns bind to SettlerFee6 through SettlerTotal6 and use Names
            // prefixed clmnSettler.
            _clmnSettlerFee6 = new GridViewDecimalColumn(@"SettlerFee6");
            _clmnSettlerFee6.HeaderText = @"Fee";
            _clmnSettlerFee6.Name = @"clmnSettlerFee6";
            _clmnSettlerFee6.Width = 50;
            _clmnSettlerFee6.ReadOnly = true;
            _clmnSettlerFee6.DecimalPlaces = 3;
            _clmnSettlerFee6.ThousandsSeparator = true;

            _clmnSettlerGST6 = new GridViewDecimalColumn(@"SettlerGST6");
            _clmnSettlerGST6.HeaderText = @"GST";
            _clmnSettlerGST6.Name = @"clmnSettlerGST6";
            _clmnSettlerGST6.Width = 50;
            _clmnSettlerGST6.ReadOnly = true;
            _clmnSettlerGST6.DecimalPlaces = 3;
            _clmnSettlerGST6.ThousandsSeparator = true;

            _clmnSettlerHST6 = new GridViewDecimalColumn(@"SettlerHST6");
            _clmnSettlerHST6.HeaderText = @"HST";
            _clmnSettlerHST6.Name = @"clmnSettlerHST6";
            _clmnSettlerHST6.Width = 50;
            _clmnSettlerHST6.ReadOnly = true;
            _clmnSettlerHST6.DecimalPlaces = 3;
            _clmnSettlerHST6.ThousandsSeparator = true;

            _clmnSettlerQST6 = new GridViewDecimalColumn(@"SettlerQST6");
            _clmnSettlerQST6.HeaderText = @"QST";
            _clmnSettlerQST6.Name = @"clmnSettlerQST6";
            _clmnSettlerQST6.Width = 50;
            _clmnSettlerQST6.ReadOnly = true;
            _clmnSettlerQST6.DecimalPlaces = 3;
            _clmnSettlerQST6.ThousandsSeparator = true;

            _clmnSettlerTotal6 = new GridViewDecimalColumn(@"SettlerTotal6");
            _clmnSettlerTotal6.HeaderText = @"Total";
            _clmnSettlerTotal6.Name = @"clmnSettlerTotal6";
            _clmnSettlerTotal6.Width = 50;
            _clmnSettlerTotal6.ReadOnly = true;
            _clmnSettlerTotal6.DecimalPlaces = 3;
            _clmnSettlerTotal6.ThousandsSeparator = true;

            // Slot 7 repeats the slot 1 layout with fields suffixed 7.
            _clmnSTK7Code = new GridViewTextBoxColumn(@"STK7CodeText");
            // Bound to STK7CodeText. The Name clmnSTK7Code is what code uses to find it, since the
            // caption "STK 7" is for display only.
            _clmnSTK7Code.HeaderText = @"STK 7";
            _clmnSTK7Code.Name = @"clmnSTK7Code";
            _clmnSTK7Code.Width = 80;

            // Bound to STK7Pct, read-only, within the 0 to 100 bounds.
            _clmnSTK7Pct = new GridViewDecimalColumn(@"STK7Pct");
            _clmnSTK7Pct.HeaderText = @"STK 7 %";
            _clmnSTK7Pct.Name = @"clmnSTK7Pct";
            _clmnSTK7Pct.Width = 50;
            _clmnSTK7Pct.ReadOnly = true;
            _clmnSTK7Pct.DecimalPlaces = 3;
            _clmnSTK7Pct.ThousandsSeparator = true;
            _clmnSTK7Pct.Minimum = (decimal)0.0;
            _clmnSTK7Pct.Maximum = (decimal)100.0;

            // Fee7 through Total7 bind to the members ending in 7. A value of 1000 shows as
            // 1,000.000.
            _clmnFee7 = new GridViewDecimalColumn(@"Fee7");
            _clmnFee7.HeaderText = @"Fee";
            _clmnFee7.Name = @"clmnFee7";
            _clmnFee7.Width = 50;
            _clmnFee7.ReadOnly = true;
            _clmnFee7.DecimalPlaces = 3;
            _clmnFee7.ThousandsSeparator = true;

            _clmnGST7 = new GridViewDecimalColumn(@"GST7");
            _clmnGST7.HeaderText = @"GST";
            _clmnGST7.Name = @"clmnGST7";
            _clmnGST7.Width = 50;
            _clmnGST7.ReadOnly = true;
            _clmnGST7.DecimalPlaces = 3;
            _clmnGST7.ThousandsSeparator = true;

            _clmnHST7 = new GridViewDecimalColumn(@"HST7");
            _clmnHST7.HeaderText = @"HST";
            _clmnHST7.Name = @"clmnHST7";
            _clmnHST7.Width = 50;
            _clmnHST7.ReadOnly = true;
            _clmnHST7.DecimalPlaces = 3;
            _clmnHST7.ThousandsSeparator = true;

            _clmnQST7 = new GridViewDecimalColumn(@"QST7");
            _clmnQST7.HeaderText = @"QST";
            _clmnQST7.Name = @"clmnQST7";
            _clmnQST7.Width = 50;
            _clmnQST7.ReadOnly = true;
            _clmnQST7.DecimalPlaces = 3;
            _clmnQST7.ThousandsSeparator = true;

            _clmnTotal7 = new GridViewDecimalColumn(@"Total7");
            _clmnTotal7.HeaderText = @"Total";
            _clmnTotal7.Name = @"clmnTotal7";
            _clmnTotal7.Width = 50;
            _clmnTotal7.ReadOnly = true;
            _clmnTotal7.DecimalPlaces = 3;
            _clmnTotal7.ThousandsSeparator = true;

            // SettlerFee7 through SettlerTotal7 repeat the settler layout for slot 7.
            _clmnSettlerFee7 = new GridViewDecimalColumn(@"SettlerFee7");
            _clmnSettlerFee7.HeaderText = @"Fee";
            _clmnSettlerFee7.Name = @"clmnSettlerFee7";
            _clmnSettlerFee7.Width = 50;
            _clmnSettlerFee7.ReadOnly = true;
            _clmnSettlerFee7.DecimalPlaces = 3;
            _clmnSettlerFee7.ThousandsSeparator = true;

            _clmnSettlerGST7 = new GridViewDecimalColumn(@"SettlerGST7");
            _clmnSettlerGST7.HeaderText = @"GST";
            _clmnSettlerGST7.Name = @"clmnSettlerGST7";
            _clmnSettlerGST7.Width = 50;
            _clmnSettlerGST7.ReadOnly = true;
            _clmnSettlerGST7.DecimalPlaces = 3;
            _clmnSettlerGST7.ThousandsSeparator = true;

            _clmnSettlerHST7 = new GridViewDecimalColumn(@"SettlerHST7");
            _clmnSettlerHST7.HeaderText = @"HST";
            _clmnSettlerHST7.Name = @"clmnSettlerHST7";
            _clmnSettlerHST7.Width = 50;
            _clmnSettlerHST7.ReadOnly = true;
            _clmnSettlerHST7.DecimalPlaces = 3;
            _clmnSettlerHST7.ThousandsSeparator = true;

            _clmnSettlerQST7 = new GridViewDecimalColumn(@"SettlerQST7");
            _clmnSettlerQST7.HeaderText = @"QST";
            _clmnSettlerQST7.Name = @"clmnSettlerQST7";
            _clmnSettlerQST7.Width = 50;
            _clmnSettlerQST7.ReadOnly = true;
            _clmnSettlerQST7.DecimalPlaces = 3;
            _clmnSettlerQST7.ThousandsSeparator = true;

            _clmnSettlerTotal7 = new GridViewDecimalColumn(@"SettlerTotal7");
            _clmnSettlerTotal7.HeaderText = @"Total";
            _clmnSettlerTotal7.Name = @"clmnSettlerTotal7";
            _clmnSettlerTotal7.Width = 50;
            _clmnSettlerTotal7.ReadOnly = true;
            _clmnSettlerTotal7.DecimalPlaces = 3;
            _clmnSettlerTotal7.ThousandsSeparator = true;

            // Slot 8 repeats the slot 1 layout with fields suffixed 8.
            _clmnSTK8Code = new GridViewTextBoxColumn(@"STK8CodeText");
            // Bound to STK8CodeText and captioned "STK 8".
            _clmnSTK8Code.HeaderText = @"STK 8";
            _clmnSTK8Code.Name = @"clmnSTK8Code";
            _clmnSTK8Code.Width = 80;

            // Bound to STK8Pct with the 0 to 100 bounds.
            _clmnSTK8Pct = new GridViewDecimalColumn(@"STK8Pct");
            _clmnSTK8Pct.HeaderText = @"STK 8 %";
            _clmnSTK8Pct.Name = @"clmnSTK8Pct";
            _clmnSTK8Pct.Width = 50;
            _clmnSTK8Pct.ReadOnly = false;
            _clmnSTK8Pct.DecimalPlaces = 3;
            _clmnSTK8Pct.ThousandsSeparator = true;
            _clmnSTK8Pct.Minimum = (decimal)0.0;
            _clmnSTK8Pct.Maximum = (decimal)100.0;

            // Fee8 through Total8 bind to the members ending in 8, with three decimals and a
            // thousands separator.
            _clmnFee8 = new GridViewDecimalColumn(@"Fee8");
            _clmnFee8.HeaderText = @"Fee";
            _clmnFee8.Name = @"clmnFee8";
            _clmnFee8.Width = 50;
            _clmnFee8.ReadOnly = true;
            _clmnFee8.DecimalPlaces = 3;
            _clmnFee8.ThousandsSeparator = true;

            _clmnGST8 = new GridViewDecimalColumn(@"GST8");
            _clmnGST8.HeaderText = @"GST";
            _clmnGST8.Name = @"clmnGST8";
            _clmnGST8.Width = 50;
            _clmnGST8.ReadOnly = true;
            _clmnGST8.DecimalPlaces = 3;
            _clmnGST8.ThousandsSeparator = true;

            _clmnHST8 = new GridViewDecimalColumn(@"HST8");
            _clmnHST8.HeaderText = @"HST";
            _clmnHST8.Name = @"clmnHST8";
            _clmnHST8.Width = 50;
            _clmnHST8.ReadOnly = true;
            _clmnHST8.DecimalPlaces = 3;
            _clmnHST8.ThousandsSeparator = true;

            _clmnQST8 = new GridViewDecimalColumn(@"QST8");
            _clmnQST8.HeaderText = @"QST";
            _clmnQST8.Name = @"clmnQST8";
            _clmnQST8.Width = 50;
            _clmnQST8.ReadOnly = true;
            _clmnQST8.DecimalPlaces = 3;
            _clmnQST8.ThousandsSeparator = true;

            _clmnTotal8 = new GridViewDecimalColumn(@"Total8");
            _clmnTotal8.HeaderText = @"Total";
            _clmnTotal8.Name = @"clmnTotal8";
            _clmnTotal8.Width = 50;
            _clmnTotal8.ReadOnly = true;
            _clmnTotal8.DecimalPlaces = 3;
            _clmnTotal8.ThousandsSeparator = true;

            // Bound to SettlerFee8 with three decimals and no bounds, so any amount in the data
            // displays as given.
            _clmnSettlerFee8 = new GridViewDecimalColumn(@"SettlerFee8");
            _clmnSettlerFee8.HeaderText = @"Fee";
            _clmnSettlerFee8.Name = @"clmnSettlerFee8";
            _clmnSettlerFee8.Width = 50;
            _clmnSettlerFee8.ReadOnly = false;
            _clmnSettlerFee8.DecimalPlaces = 3;
            _clmnSettlerFee8.ThousandsSeparator = true;

            _clmnSettlerGST8 = new GridViewDecimalColumn(@"SettlerGST8");
            _clmnSettlerGST8.HeaderText = @"GST";
            _clmnSettlerGST8.Name = @"clmnSettlerGST8";
            _clmnSettlerGST8.Width = 50;
            _clmnSettlerGST8.ReadOnly = true;
            _clmnSettlerGST8.DecimalPlaces = 3;
            _clmnSettlerGST8.ThousandsSeparator = true;

            _clmnSettlerHST8 = new GridViewDecimalColumn(@"SettlerHST8");
            _clmnSettlerHST8.HeaderText = @"HST";
            _clmnSettlerHST8.Name = @"clmnSettlerHST8";
            _clmnSettlerHST8.Width = 50;
            _clmnSettlerHST8.ReadOnly = true;
            _clmnSettlerHST8.DecimalPlaces = 3;
            _clmnSettlerHST8.ThousandsSeparator = true;

            _clmnSettlerQST8 = new GridViewDecimalColumn(@"SettlerQST8");
            _clmnSettlerQST8.HeaderText = @"QST";
            _clmnSettlerQST8.Name = @"clmnSettlerQST8";
            _clmnSettlerQST8.Width = 50;
            _clmnSettlerQST8.ReadOnly = true;
            _clmnSettlerQST8.DecimalPlaces = 3;
            _clmnSettlerQST8.ThousandsSeparator = true;

            _clmnSettlerTotal8 = new GridViewDecimalColumn(@"SettlerTotal8");
            _clmnSettlerTotal8.HeaderText = @"Total";
            _clmnSettlerTotal8.Name = @"clmnSettlerTotal8";
            _clmnSettlerTotal8.Width = 50;
            _clmnSettlerTotal8.ReadOnly = true;
            _clmnSettlerTotal8.DecimalPlaces = 3;
            _clmnSettlerTotal8.ThousandsSeparator = true;

            // Slot 9 repeats the slot 1 layout with fields suffixed 9.
            _clmnSTK9Code = new GridViewTextBoxColumn(@"STK9CodeText");
            // Bound to STK9CodeText and captioned "STK 9".
            _clmnSTK9Code.HeaderText = @"STK 9";
            _clmnSTK9Code.Name = @"clmnSTK9Code";
            _clmnSTK9Code.Width = 80;

            // Bound to STK9Pct with the 0 to 100 bounds and three decimals.
            _clmnSTK9Pct = new GridViewDecimalColumn(@"STK9Pct");
            _clmnSTK9Pct.HeaderText = @"STK 9 %";
            _clmnSTK9Pct.Name = @"clmnSTK9Pct";
            _clmnSTK9Pct.Width = 50;
            _clmnSTK9Pct.ReadOnly = false;
            _clmnSTK9Pct.DecimalPlaces = 3;
            _clmnSTK9Pct.ThousandsSeparator = true;
            _clmnSTK9Pct.Minimum = (decimal)0.0;
            _clmnSTK9Pct.Maximum = (decimal)100.0;

            // Fee9 through Total9 bind to the members ending in 9.
            _clmnFee9 = new GridViewDecimalColumn(@"Fee9");
            _clmnFee9.HeaderText = @"Fee";
            _clmnFee9.Name = @"clmnFee9";
            _clmnFee9.Width = 50;
            _clmnFee9.ReadOnly = true;
            _clmnFee9.DecimalPlaces = 3;
            _clmnFee9.ThousandsSeparator = true;

            _clmnGST9 = new GridViewDecimalColumn(@"GST9");
            _clmnGST9.HeaderText = @"GST";
            _clmnGST9.Name = @"clmnGST9";
            _clmnGST9.Width = 50;
            _clmnGST9.ReadOnly = true;
            _clmnGST9.DecimalPlaces = 3;
            _clmnGST9.ThousandsSeparator = true;

            _clmnHST9 = new GridViewDecimalColumn(@"HST9");
            _clmnHST9.HeaderText = @"HST";
            _clmnHST9.Name = @"clmnHST9";
            _clmnHST9.Width = 50;
            _clmnHST9.ReadOnly = true;
            _clmnHST9.DecimalPlaces = 3;
            _clmnHST9.ThousandsSeparator = true;

            _clmnQST9 = new GridViewDecimalColumn(@"QST9");
            _clmnQST9.HeaderText = @"QST";
            _clmnQST9.Name = @"clmnQST9";
            _clmnQST9.Width = 50;
            _clmnQST9.ReadOnly = true;
            _clmnQST9.DecimalPlaces = 3;
            _clmnQST9.ThousandsSeparator = true;

            _clmnTotal9 = new GridViewDecimalColumn(@"Total9");
            _clmnTotal9.HeaderText = @"Total";
            _clmnTotal9.Name = @"clmnTotal9";
            _clmnTotal9.Width = 50;
            _clmnTotal9.ReadOnly = true;
            _clmnTotal9.DecimalPlaces = 3;
            _clmnTotal9.ThousandsSeparator = true;

            // SettlerFee9 through SettlerTotal9 repeat the settler layout for slot 9.
            _clmnSettlerFee9 = new GridViewDecimalColumn(@"SettlerFee9");
            _clmnSettlerFee9.HeaderText = @"Fee";
            _clmnSettlerFee9.Name = @"clmnSettlerFee9";
            _clmnSettlerFee9.Width = 50;
            _clmnSettlerFee9.ReadOnly = true;
            _clmnSettlerFee9.DecimalPlaces = 3;
            _clmnSettlerFee9.ThousandsSeparator = true;

            _clmnSettlerGST9 = new GridViewDecimalColumn(@"SettlerGST9");
            _clmnSettlerGST9.HeaderText = @"GST";
            _clmnSettlerGST9.Name = @"clmnSettlerGST9";
            _clmnSettlerGST9.Width = 50;
            _clmnSettlerGST9.ReadOnly = true;
            _clmnSettlerGST9.DecimalPlaces = 3;
            _clmnSettlerGST9.ThousandsSeparator = true;

            _clmnSettlerHST9 = new GridViewDecimalColumn(@"SettlerHST9");
            _clmnSettlerHST9.HeaderText = @"HST";
            _clmnSettlerHST9.Name = @"clmnSettlerHST9";
            _clmnSettlerHST9.Width = 50;
            _clmnSettlerHST9.ReadOnly = true;
            _clmnSettlerHST9.DecimalPlaces = 3;
            _clmnSettlerHST9.ThousandsSeparator = true;

            _clmnSettlerQST9 = new GridViewDecimalColumn(@"SettlerQST9");
            _clmnSettlerQST9.HeaderText = @"QST";
            _clmnSettlerQST9.Name = @"clmnSettlerQST9";
            _clmnSettlerQST9.Width = 50;
            _clmnSettlerQST9.ReadOnly = true;
            _clmnSettlerQST9.DecimalPlaces = 3;
            _clmnSettlerQST9.ThousandsSeparator = true;

            _clmnSettlerTotal9 = new GridViewDecimalColumn(@"SettlerTotal9");
            _clmnSettlerTotal9.HeaderText = @"Total";
            _clmnSettlerTotal9.Name = @"clmnSettlerTotal9";
            _clmnSettlerTotal9.Width = 50;
            _clmnSettlerTotal9.ReadOnly = true;
            _clmnSettlerTotal9.DecimalPlaces = 3;
            _clmnSettlerTotal9.ThousandsSeparator = true;

            // Slot 10 repeats the slot 1 layout with fields suffixed 10.
            _clmnSTK10Code = new GridViewTextBoxColumn(@"STK10CodeText");
            // Slot 10 has a two-digit suffix. The names just append 10, as in STK10CodeText, Fee10
            // and SettlerTotal10, so the data members must do the same.
            _clmnSTK10Code.HeaderText = @"STK 10";
            _clmnSTK10Code.Name = @"clmnSTK10Code";
            _clmnSTK10Code.Width = 80;

            // Bound to STK10Pct with the 0 to 100 bounds.
            _clmnSTK10Pct = new GridViewDecimalColumn(@"STK10Pct");
            _clmnSTK10Pct.HeaderText = @"STK 10 %";
            _clmnSTK10Pct.Name = @"clmnSTK10Pct";
            _clmnSTK10Pct.Width = 50;
            _clmnSTK10Pct.ReadOnly = false;
            _clmnSTK10Pct.DecimalPlaces = 3;
            _clmnSTK10Pct.ThousandsSeparator = true;
            _clmnSTK10Pct.Minimum = (decimal)0.0;
            _clmnSTK10Pct.Maximum = (decimal)100.0;

            // Fee10 through Total10 are the last stakeholder amounts, bound to the members ending
            // in 10.
            _clmnFee10 = new GridViewDecimalColumn(@"Fee10");
            _clmnFee10.HeaderText = @"Fee";
            _clmnFee10.Name = @"clmnFee10";
            _clmnFee10.Width = 50;
            _clmnFee10.ReadOnly = true;
            _clmnFee10.DecimalPlaces = 3;
            _clmnFee10.ThousandsSeparator = true;

            _clmnGST10 = new GridViewDecimalColumn(@"GST10");
            _clmnGST10.HeaderText = @"GST";
            _clmnGST10.Name = @"clmnGST10";
            _clmnGST10.Width = 50;
            _clmnGST10.ReadOnly = true;
            _clmnGST10.DecimalPlaces = 3;
            _clmnGST10.ThousandsSeparator = true;

            _clmnHST10 = new GridViewDecimalColumn(@"HST10");
            _clmnHST10.HeaderText = @"HST";
            _clmnHST10.Name = @"clmnHST10";
            _clmnHST10.Width = 50;
            _clmnHST10.ReadOnly = true;
            _clmnHST10.DecimalPlaces = 3;
            _clmnHST10.ThousandsSeparator = true;

            _clmnQST10 = new GridViewDecimalColumn(@"QST10");
            _clmnQST10.HeaderText = @"QST";
            _clmnQST10.Name = @"clmnQST10";
            _clmnQST10.Width = 50;
            _clmnQST10.ReadOnly = true;
            _clmnQST10.DecimalPlaces = 3;
            _clmnQST10.ThousandsSeparator = true;

            _clmnTotal10 = new GridViewDecimalColumn(@"Total10");
            _clmnTotal10.HeaderText = @"Total";
            _clmnTotal10.Name = @"clmnTotal10";
            _clmnTotal10.Width = 50;
            _clmnTotal10.ReadOnly = true;
            _clmnTotal10.DecimalPlaces = 3;
            _clmnTotal10.ThousandsSeparator = true;

            // SettlerFee10 through SettlerTotal10 close the tenth slot with the same settler
            // layout.
            _clmnSettlerFee10 = new GridViewDecimalColumn(@"SettlerFee10");
            _clmnSettlerFee10.HeaderText = @"Fee";
            _clmnSettlerFee10.Name = @"clmnSettlerFee10";
            _clmnSettlerFee10.Width = 50;
            _clmnSettlerFee10.ReadOnly = true;
            _clmnSettlerFee10.DecimalPlaces = 3;
            _clmnSettlerFee10.ThousandsSeparator = true;

            _clmnSettlerGST10 = new GridViewDecimalColumn(@"SettlerGST10");
            _clmnSettlerGST10.HeaderText = @"GST";
            _clmnSettlerGST10.Name = @"clmnSettlerGST10";
            _clmnSettlerGST10.Width = 50;
            _clmnSettlerGST10.ReadOnly = true;
            _clmnSettlerGST10.DecimalPlaces = 3;
            _clmnSettlerGST10.ThousandsSeparator = true;

            _clmnSettlerHST10 = new GridViewDecimalColumn(@"SettlerHST10");
            _clmnSettlerHST10.HeaderText = @"HST";
            _clmnSettlerHST10.Name = @"clmnSettlerHST10";
            _clmnSettlerHST10.Width = 50;
            _clmnSettlerHST10.ReadOnly = true;
            _clmnSettlerHST10.DecimalPlaces = 3;
            _clmnSettlerHST10.ThousandsSeparator = true;

            _clmnSettlerQST10 = new GridViewDecimalColumn(@"SettlerQST10");
            _clmnSettlerQST10.HeaderText = @"QST";
            _clmnSettlerQST10.Name = @"clmnSettlerQST10";
            _clmnSettlerQST10.Width = 50;
            _clmnSettlerQST10.ReadOnly = true;
            _clmnSettlerQST10.DecimalPlaces = 3;
            _clmnSettlerQST10.ThousandsSeparator = true;

            _clmnSettlerTotal10 = new GridViewDecimalColumn(@"SettlerTotal10");
            _clmnSettlerTotal10.HeaderText = @"Total";
            _clmnSettlerTotal10.Name = @"clmnSettlerTotal10";
            _clmnSettlerTotal10.Width = 50;
            _clmnSettlerTotal10.ReadOnly = true;
            _clmnSettlerTotal10.DecimalPlaces = 3;
            _clmnSettlerTotal10.ThousandsSeparator = true;

            // The delete button column is created without a field name, so it binds to no data
            // member. Its clicks arrive through CommandCellClick, wired below.
            _clmnDeleteRow = new GridViewCommandColumn();
            // The caption is set to the same text as the Name, clmnDeleteRow.
            _clmnDeleteRow.HeaderText = @"clmnDeleteRow";
            _clmnDeleteRow.Name = @"clmnDeleteRow";
            // Every row's button shows this same image from the project resources.
            _clmnDeleteRow.Image = Resources._5_Delete_Group;
            // Zoom scales the icon to fit the 30-pixel cell while keeping its aspect ratio.
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            // Centers the icon in the cell, so the zoomed image sits in the middle of the 30-pixel
            // column.
            _clmnDeleteRow.ImageAlignment = ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            // MaxWidth equal to Width keeps the button column at 30 pixels even when columns are
            // auto-sized or resized by the user.
            _clmnDeleteRow.MaxWidth = 30;
            // A button cell holds no value to edit. A click is handled as a command through
            // CommandCellClick, not as a cell edit.
            _clmnDeleteRow.ReadOnly = true;
            // Command clicks for this column are handled by GrdInstruments_CommandCellClick. Like
            // the header handler, it is added once per call of this method.
            grdInstruments.CommandCellClick += new CommandCellClickEventHandler(GrdInstruments_CommandCellClick);

            // Columns appear in the order they are added, so this sequence sets the on-screen
            // order. Each selection checkbox sits to the left of the value it selects. Only the
            // columns added here are shown by the grid; creating a column does not add it.
            grdInstruments.MasterTemplate.Columns.Add(_clmnPortfolio);
            // Alias, CustodialAccount and Currency follow Portfolio, so the four identifying
            // columns take the first 620 pixels from the left.
            grdInstruments.MasterTemplate.Columns.Add(_clmnAlias);
            grdInstruments.MasterTemplate.Columns.Add(_clmnCustodialAccount);
            grdInstruments.MasterTemplate.Columns.Add(_clmnCurrency);
            // The checkbox column is added right before its percent column so the header toggle
            // and the value it governs stay side by side.
            grdInstruments.MasterTemplate.Columns.Add(_clmnManagementFeeProcentSelect);
            grdInstruments.MasterTemplate.Columns.Add(_clmnManagementFeeProcent);
            // The operator pair follows the management-fee pair, and the custody pair follows it,
            // giving checkbox, value three times in a row.
            grdInstruments.MasterTemplate.Columns.Add(_clmnOperatorSelect);
            grdInstruments.MasterTemplate.Columns.Add(_clmnOperator);
            grdInstruments.MasterTemplate.Columns.Add(_clmnCustodyFeeProcentSelect);
            grdInstruments.MasterTemplate.Columns.Add(_clmnCustodyFeeProcent);
            // Charged Fee is added after the three pairs and before slot 1, making it the last of
            // the general columns.
            grdInstruments.MasterTemplate.Columns.Add(_clmnChargedFee);
            // The slot 1 columns are added in the same order they were built: code, percent, fee,
            // taxes, total, then the settler's amounts.
            grdInstruments.MasterTemplate.Columns.Add(_clmnSTK1Code);
            grdInstruments.MasterTemplate.Columns.Add(_clmnSTK1Pct);
            grdInstruments.MasterTemplate.Columns.Add(_clmnFee1);
            grdInstruments.MasterTemplate.Columns.Add(_clmnGST1);
            grdInstruments.MasterTemplate.Columns.Add(_clmnHST1);
            grdInstruments.MasterTemplate.Columns.Add(_clmnQST1);
            grdInstruments.MasterTemplate.Columns.Add(_clmnTotal1);
            // STK1Settle goes between Total1 and the settler amounts, separating the two blocks
            // that share the captions Fee, GST, HST, QST and Total.
            grdInstruments.MasterTemplate.Columns.Add(_clmnSTK1Settle);
            grdInstruments.MasterTemplate.Columns.Add(_clmnSettlerFee1);
            grdInstruments.MasterTemplate.Columns.Add(_clmnSettlerGST1);
            grdInstruments.MasterTemplate.Columns.Add(_clmnSettlerHST1);
            grdInstruments.MasterTemplate.Columns.Add(_clmnSettlerQST1);
            // SettlerTotal1 is added last, so it is the rightmost column. Any column added after
            // this line would appear to its right.
            grdInstruments.MasterTemplate.Columns.Add(_clmnSettlerTotal1);
        }
        #endregion
    }
}
