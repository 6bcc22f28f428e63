/*
 * Builds the columns of the grdInstruments grid in one pass. Each column is created and given its
 * header, width, editability and number format, and then all of them are appended to the grid's
 * master template in one AddRange call whose order sets the on-screen layout. Read-only columns
 * show account values, cash, translated amounts and trade figures, while check-box, decimal, text
 * and combo-box columns take user input. The same method also subscribes the grid's command-cell,
 * value-changed and header-check-box events, so it is meant to run once per grid, since a second
 * call would add the columns and handlers again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonObjects;
using System.ComponentModel;

namespace M4.Trading.Forms
{
	using Telerik.WinControls.UI;
	using Telerik.WinControls.Enumerations;
	using Telerik.WinControls.Data;
	using Telerik.WinControls;
	using Telerik.WinControls.UI.Docking;

	public partial class ExecutionGroupsAndProfilesDialog : RadForm
    {
		/// <summary>
		/// A column built with a string argument binds to the row field of that name, while one
		/// built without it has no field name unless FieldName is set later, as is done for
		/// _clmnDecimal1.
		/// </summary>
		private void AddColumns()
		{
			_clmnSelect = new GridViewCheckBoxColumn()
			{
				HeaderText = "",
				Name = "clmnSelect",
				Width = 28,
				ReadOnly = false
			};

			_clmnAlias = new GridViewTextBoxColumn("clmnAlias")
			{
				HeaderText = "Account Alias",
				Name = "clmnAlias",
				Width = 70,
				ReadOnly = true
			};

			_clmnNumber = new GridViewTextBoxColumn("clmnNumber")
			{
				HeaderText = "Account Number",
				Name = "clmnNumber",
				Width = 70,
				ReadOnly = true
			};

			_clmnCurrency = new GridViewTextBoxColumn("clmnCurrency")
			{
				HeaderText = "Account Currency",
				Name = "clmnCurrency",
				Width = 50,
				ReadOnly = true
			};

			_clmnValue = new GridViewDecimalColumn("clmnValue")
			{
				HeaderText = "Account Value",
				Name = "clmnValue",
				Width = 70,
				ReadOnly = true
			};
			// Two decimal places with a thousands separator show, for example, 1234567.891 as
			// 1,234,567.89, and the same pairing is repeated for the other money columns.
			_clmnValue.DecimalPlaces = 2;
			_clmnValue.ThousandsSeparator = true;

			_clmnCash = new GridViewDecimalColumn("clmnCash")
			{
				HeaderText = "Available Cash",
				Name = "clmnCash",
				Width = 70,
				ReadOnly = true
			};
			_clmnCash.DecimalPlaces = 2;
			_clmnCash.ThousandsSeparator = true;

			_clmnOperatorSelect = new GridViewCheckBoxColumn()
			{
				HeaderText = null,
				Name = "clmnOpeartorSelect",
				Width = 28,
				ReadOnly = false
			};
			// EnableHeaderCheckBox puts a check box in the header that sets every row's box in
			// this column with one click, and the header text stays null so only the box shows.
			_clmnOperatorSelect.EnableHeaderCheckBox = true;
			_clmnOperatorSelect.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			_clmnOperatorSelect.HeaderTextAlignment = System.Drawing.ContentAlignment.TopCenter;

			_clmnOperatorPrice = new GridViewDecimalColumn("clmnOperatorPrice")
			{
				HeaderText = "",
				Name = "clmnOperatorPrice",
				Width = 70,
				ReadOnly = true,
			};
			_clmnOperatorPrice.DecimalPlaces = 2;
			_clmnOperatorPrice.ThousandsSeparator = true;

			_clmnOperator = new GridViewTextBoxColumn()
			{
				HeaderText = "",
				Name = "clmnOperator",
				Width = 70,
				ReadOnly = false,// can manually enter the value.
			};

			_clmnTranslatedValue = new GridViewDecimalColumn("clmnTranslatedValue")
			{
				HeaderText = "Translated Value",
				Name = "clmnTranslatedValue",
				Width = 70,
				ReadOnly = true
			};
			_clmnTranslatedValue.DecimalPlaces = 2;
			_clmnTranslatedValue.ThousandsSeparator = true;

			_clmnTranslatedCash = new GridViewDecimalColumn("clmnTranslatedCash")
			{
				HeaderText = "Translated Cash",
				Name = "clmnTranslatedCash",
				Width = 70,
				ReadOnly = true
			};
			_clmnTranslatedCash.DecimalPlaces = 2;
			_clmnTranslatedCash.ThousandsSeparator = true;

			_clmnPositions = new GridViewCommandColumn()
			{
				HeaderText = "Account Positions",
				Name = "clmnPositions",
				Width = 70,
				ReadOnly = true
			};
			// With UseDefaultText, every row's command cell shows the same DefaultText instead of
			// its own value, and the html tags make the grid render it underlined so it reads like
			// a link; clicks go to grdInstruments_CommandCellClick.
			_clmnPositions.UseDefaultText = true;
			_clmnPositions.DefaultText = "<html><u>View Positions</u></html>";
			grdInstruments.CommandCellClick += grdInstruments_CommandCellClick;
			grdInstruments.ValueChanged += GrdInstruments_ValueChanged;

			_clmnProcent = new GridViewDecimalColumn()
			{
				HeaderText = "Trade %",
				Name = "clmnProcent",
				Width = 50,
				ReadOnly = true
			};
			_clmnProcent.DecimalPlaces = 2;
			// Minimum and Maximum bound the values the editor accepts, here 0 to 100 as a
			// percentage, while Trade Ratio and the amount and unit columns below get only a lower
			// bound of zero.
			_clmnProcent.Minimum = 0m;
            _clmnProcent.Maximum = 100m;

			_clmnRatio = new GridViewDecimalColumn()
			{
				HeaderText = "Trade Ratio",
				Name = "clmnRatio",
				Width = 50,
				ReadOnly = true
			};
			_clmnRatio.DecimalPlaces = 2;
			_clmnRatio.Minimum = 0m;

			_clmnAmount = new GridViewDecimalColumn()
			{
				HeaderText = "Trade Amount",
				Name = "clmnAmount",
				Width = 50,
				ReadOnly = true
			};
			_clmnAmount.DecimalPlaces = 2;
			_clmnAmount.Minimum = 0m;
			_clmnAmount.ThousandsSeparator = true;

			_clmnUnits = new GridViewDecimalColumn()
			{
				HeaderText = "Units",
				Name = "clmnUntits",
				Width = 50,
				ReadOnly = true
			};
			_clmnUnits.DecimalPlaces = 2;
			_clmnUnits.Minimum = 0m;
			_clmnUnits.ThousandsSeparator = true;

			_clmnCheckbox1 = new GridViewCheckBoxColumn()
			{
				HeaderText = null,
				Name = "clmnCheckbox1",
				Width = 28,
				ReadOnly = false
			};
			_clmnCheckbox1.EnableHeaderCheckBox = true;
			_clmnCheckbox1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			_clmnCheckbox1.HeaderTextAlignment = System.Drawing.ContentAlignment.TopCenter;
			// This single grid-level subscription receives header toggles from all four columns
			// that enable a header check box: the operator select, Checkbox1, size select and
			// board-lot select columns.
			grdInstruments.HeaderCellToggleStateChanged += grdInstruments_HeaderCellToggleStateChanged;

			_clmnDecimal1 = new GridViewDecimalColumn()
			{
				HeaderText = null,
				Name = "clmnDecimal1",
				Width = 50,
				ReadOnly = false
			};
			_clmnDecimal1.DecimalPlaces = 2;
			_clmnDecimal1.Minimum = 0m;
            // This is the only editable decimal column, so its 0 to 100 bound limits what a user
            // can type, and FieldName fldDecimal1 gives it a field name even though it was
            // constructed without one.
            _clmnDecimal1.Maximum = 100m;
            _clmnDecimal1.FieldName = "fldDecimal1";

			_clmnAmount1 = new GridViewDecimalColumn("Amount1")
			{
				HeaderText = "Trade Amount",
				Name = "clmnAmount1",
				Width = 50,
				ReadOnly = true
			};
			_clmnAmount1.DecimalPlaces = 2;
			_clmnAmount1.ThousandsSeparator = true;

			_clmnUnits1 = new GridViewDecimalColumn()
			{
				HeaderText = "Units",
				Name = "clmnUntits1",
				Width = 50,
				ReadOnly = true
			};
			_clmnUnits1.DecimalPlaces = 2;
			_clmnUnits1.ThousandsSeparator = true;

			_clmnSize = new GridViewComboBoxColumn()
			{
				HeaderText = null,
				Name = "clmnSize",
				Width = 80,
			};
			// The cell value is the chosen string itself, one of these five rounding choices, and
			// Suggest makes typing open the list filtered to matching entries.
			_clmnSize.DataSource = new BindingList<string>()
			{
				"Unadjusted",
				"Upper integer",
				"Lower integer",
				"Upper Board Lot",
				"Lower Board Lot"
			};
			_clmnSize.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;

			_clmnTest = new GridViewComboBoxColumn()
			{
				HeaderText = null,
				Name = "clmnTest",
				Width = 100,
			};

			_clmnSizeSelect = new GridViewCheckBoxColumn()
			{
				HeaderText = null,
				Name = "clmnSizeSelect",
				Width = 28,
				ReadOnly = false
			};
			_clmnSizeSelect.EnableHeaderCheckBox = true;
			_clmnSizeSelect.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			_clmnSizeSelect.HeaderTextAlignment = System.Drawing.ContentAlignment.TopCenter;

			_clmnBoardLot = new GridViewComboBoxColumn()
			{
				HeaderText = null,
				Name = "clmnBoardLot",
				Width = 100,
			};
			// Offers only the unadjusted and board-lot subset of the size options, and unlike
			// _clmnSize it sets no auto-complete mode.
			_clmnBoardLot.DataSource = new BindingList<string>()
			{
				"Unadjusted",
				"Upper Board Lot",
				"Lower Board Lot"
			};

			_clmnBoardLotSelect = new GridViewCheckBoxColumn()
			{
				HeaderText = null,
				Name = "clmnBoardLotSelect",
				Width = 28,
				ReadOnly = false
			};
			_clmnBoardLotSelect.EnableHeaderCheckBox = true;
			_clmnBoardLotSelect.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			_clmnBoardLotSelect.HeaderTextAlignment = System.Drawing.ContentAlignment.TopCenter;

			// The AddRange order is the column order on screen and differs from the creation
			// order: _clmnOperator comes before _clmnOperatorPrice, and _clmnBoardLotSelect comes
			// before _clmnBoardLot.
			grdInstruments.MasterTemplate.Columns.AddRange(_clmnSelect, _clmnAlias, _clmnNumber, _clmnCurrency, _clmnValue, _clmnCash,
				_clmnOperatorSelect, _clmnOperator, _clmnOperatorPrice, _clmnTranslatedValue, _clmnTranslatedCash,
				_clmnPositions, _clmnProcent, _clmnRatio, _clmnAmount, _clmnUnits, _clmnCheckbox1, _clmnDecimal1,
				_clmnAmount1, _clmnUnits1, _clmnSize, _clmnSizeSelect, _clmnBoardLotSelect, _clmnBoardLot);
		}

        /// <summary>
        /// Subscribed in AddColumns; because its body is empty, cell value changes lead to no
        /// action here.
        /// </summary>
        private void GrdInstruments_ValueChanged(object sender, EventArgs e)
        {
        }
    }
}
