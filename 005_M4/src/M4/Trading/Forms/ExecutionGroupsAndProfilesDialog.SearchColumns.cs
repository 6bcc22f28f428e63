/*
 * Builds the column set of the dialog's search grid, grdSearch, in code. One method creates each
 * column object and stores it in a dialog field whose name starts with _Search. It sets the
 * column's header, Name, width, editability and the placeholder shown for empty cells, then
 * appends all of them to the grid's master template in one AddRange call. The columns are
 * three-state check boxes, text boxes and two drop-downs fed from fixed string lists. The display
 * order is the AddRange order, which differs in places from the order the columns are created.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls;



namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog : RadForm
    {

        /// <summary>
        /// Every call creates new column objects and appends them without clearing grdSearch's
        /// existing columns, so the grid gets one more set of columns per call. The Name values are
        /// fixed strings, so any lookup by name, such as "clmnAlias", depends on these exact
        /// spellings, including "clmnOpeartorSelect", "clmnUntits" and "clmnUntits1". In the final
        /// AddRange, Operator comes before OperatorPrice and BoardLotSelect before BoardLot, while
        /// SizeSelect follows Size, so the on-screen order is not the creation order.
        /// </summary>
        private void AddColumnsSearch()
        {
            // Leading selection check box with an empty header. ThreeState lets a cell be checked,
            // unchecked or indeterminate. Its 28-pixel width is the width used for every check-box
            // column in this method.
            _SearchclmnSelect = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            this._SearchclmnSelect.HeaderText = "";
            this._SearchclmnSelect.Name = "clmnSelect";
            this._SearchclmnSelect.Width = 28;
            this._SearchclmnSelect.ReadOnly = false;
            this._SearchclmnSelect.ThreeState = true;

            // For these text columns, NullValue is what the grid shows in a cell whose value is
            // null. An empty cell therefore shows its column's caption, here "Account Alias",
            // instead of a blank. ReadOnly is set to false on every column in this method, so all
            // of them accept edits.
            _SearchclmnAlias = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnAlias.HeaderText = "Account Alias";
            this._SearchclmnAlias.Name = "clmnAlias";
            this._SearchclmnAlias.Width = 70;
            this._SearchclmnAlias.ReadOnly = false;
            this._SearchclmnAlias.NullValue = "Account Alias";

            _SearchclmnNumber = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnNumber.HeaderText = "Account Number";
            this._SearchclmnNumber.Name = "clmnNumber";
            this._SearchclmnNumber.Width = 70;
            this._SearchclmnNumber.ReadOnly = false;
            this._SearchclmnNumber.NullValue = "Account Number";

            // Currency gets 50 pixels instead of the 70 used by the other account text columns.
            _SearchclmnCurrency = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnCurrency.HeaderText = "Account Currency";
            this._SearchclmnCurrency.Name = "clmnCurrency";
            this._SearchclmnCurrency.Width = 50;
            this._SearchclmnCurrency.ReadOnly = false;
            this._SearchclmnCurrency.NullValue = "Account Currency";

            _SearchclmnValue = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnValue.HeaderText = "Account Value";
            this._SearchclmnValue.Name = "clmnValue";
            this._SearchclmnValue.Width = 70;
            this._SearchclmnValue.ReadOnly = false;
            this._SearchclmnValue.NullValue = "Account Value";

            _SearchclmnCash = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnCash.HeaderText = "Available Cash";
            this._SearchclmnCash.Name = "clmnCash";
            this._SearchclmnCash.Width = 70;
            this._SearchclmnCash.ReadOnly = false;
            this._SearchclmnCash.NullValue = "Available Cash";

            // Operator check box: HeaderText is null rather than the empty string used on the
            // first check box, and TextAlignment centres the cell content.
            _SearchclmnOperatorSelect = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            this._SearchclmnOperatorSelect.HeaderText = null;
            this._SearchclmnOperatorSelect.Name = "clmnOpeartorSelect";
            this._SearchclmnOperatorSelect.Width = 28;
            this._SearchclmnOperatorSelect.TextAlignment = ContentAlignment.MiddleCenter;
            this._SearchclmnOperatorSelect.ThreeState = true;
            this._SearchclmnOperatorSelect.ReadOnly = false;

            // OperatorPrice and Operator have empty headers, so on screen they are identified only
            // by their placeholders, "Operator Price" and "Operator", in empty cells.
            _SearchclmnOperatorPrice = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnOperatorPrice.HeaderText = "";
            this._SearchclmnOperatorPrice.Name = "clmnOperatorPrice";
            this._SearchclmnOperatorPrice.Width = 70;
            this._SearchclmnOperatorPrice.ReadOnly = false;
            this._SearchclmnOperatorPrice.NullValue = "Operator Price";

            _SearchclmnOperator = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnOperator.HeaderText = "";
            this._SearchclmnOperator.Name = "clmnOperator";
            this._SearchclmnOperator.Width = 70;
            this._SearchclmnOperator.ReadOnly = false;
            this._SearchclmnOperator.NullValue = "Operator";

            _SearchclmnTranslatedValue = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnTranslatedValue.HeaderText = "Translated Value";
            this._SearchclmnTranslatedValue.Name = "clmnTranslatedValue";
            this._SearchclmnTranslatedValue.Width = 70;
            this._SearchclmnTranslatedValue.ReadOnly = false;
            this._SearchclmnTranslatedValue.NullValue = "Translated Value";

            _SearchclmnTranslatedCash = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnTranslatedCash.HeaderText = "Translated Cash";
            this._SearchclmnTranslatedCash.Name = "clmnTranslatedCash";
            this._SearchclmnTranslatedCash.Width = 70;
            this._SearchclmnTranslatedCash.ReadOnly = false;
            this._SearchclmnTranslatedCash.NullValue = "Translated Cash";

            _SearchclmnPositions = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnPositions.HeaderText = "Account Positions";
            this._SearchclmnPositions.Name = "clmnPositions";
            this._SearchclmnPositions.Width = 70;
            this._SearchclmnPositions.ReadOnly = false;
            this._SearchclmnPositions.NullValue = "Account Positions";

            // Trade %, Ratio, Amount and Units form a group of 50-pixel columns. Amount and Units
            // appear again below as Amount1 and Units1, with the same header text but different
            // names.
            _SearchclmnProcent = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnProcent.HeaderText = "Trade %";
            this._SearchclmnProcent.Name = "clmnProcent";
            this._SearchclmnProcent.Width = 50;
            this._SearchclmnProcent.ReadOnly = false;
            this._SearchclmnProcent.NullValue = "Trade %";

            _SearchclmnRatio = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnRatio.HeaderText = "Trade Ratio";
            this._SearchclmnRatio.Name = "clmnRatio";
            this._SearchclmnRatio.Width = 50;
            this._SearchclmnRatio.ReadOnly = false;
            this._SearchclmnRatio.NullValue = "Trade Ratio";

            _SearchclmnAmount = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnAmount.HeaderText = "Trade Amount";
            this._SearchclmnAmount.Name = "clmnAmount";
            this._SearchclmnAmount.Width = 50;
            this._SearchclmnAmount.ReadOnly = false;
            this._SearchclmnAmount.NullValue = "Trade Amount";

            _SearchclmnUnits = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnUnits.HeaderText = "Units";
            this._SearchclmnUnits.Name = "clmnUntits";
            this._SearchclmnUnits.Width = 50;
            this._SearchclmnUnits.ReadOnly = false;
            this._SearchclmnUnits.NullValue = "Units";

            // Check box placed directly before the Decimal1 column in the grid. Like the other
            // check boxes, it is three-state, 28 pixels wide and has a null header.
            _SearchclmnCheckbox1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            this._SearchclmnCheckbox1.HeaderText = null;
            this._SearchclmnCheckbox1.Name = "clmnCheckbox1";
            this._SearchclmnCheckbox1.Width = 28;
            this._SearchclmnCheckbox1.ReadOnly = false;
            this._SearchclmnCheckbox1.ThreeState = true;
            this._clmnCheckbox1.TextAlignment = ContentAlignment.MiddleCenter;

            // Decimal1 is the only column in this method given a FieldName, "fldDecimal1", which
            // ties its cells to that field of the grid's data rather than to its Name. Its header
            // is null and empty cells show "Alloc".
            _SearchclmnDecimal1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnDecimal1.HeaderText = null;
            this._SearchclmnDecimal1.Name = "clmnDecimal1";
            this._SearchclmnDecimal1.Width = 50;
            this._SearchclmnDecimal1.ReadOnly = false;
            this._SearchclmnDecimal1.FieldName = "fldDecimal1";
            this._SearchclmnDecimal1.NullValue = "Alloc";

            // Second Trade Amount and Units pair. Their headers match the earlier pair, so in code
            // the two pairs are told apart only by Name ("clmnAmount1", "clmnUntits1").
            _SearchclmnAmount1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnAmount1.HeaderText = "Trade Amount";
            this._SearchclmnAmount1.Name = "clmnAmount1";
            this._SearchclmnAmount1.Width = 50;
            this._SearchclmnAmount1.ReadOnly = false;
            this._SearchclmnAmount1.NullValue = "Trade Amount";

            _SearchclmnUnits1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            this._SearchclmnUnits1.HeaderText = "Units";
            this._SearchclmnUnits1.Name = "clmnUntits1";
            this._SearchclmnUnits1.Width = 50;
            this._SearchclmnUnits1.ReadOnly = false;
            this._SearchclmnUnits1.NullValue = "Units";

            // Drop-down whose six choices come from a BindingList<string>. The first entry is the
            // empty string, so a blank choice is offered alongside the named methods. "AdjMethod"
            // is shown while the cell value is null.
            _SearchclmnSize = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            this._SearchclmnSize.HeaderText = null;
            this._SearchclmnSize.Name = "clmnSize";
            this._SearchclmnSize.Width = 70;
            this._SearchclmnSize.ReadOnly = false;
            this._SearchclmnSize.DataSource = new BindingList<string>()
            {
                 "","Unadjusted","Upper integer","Lower integer","Upper Board Lot","Lower Board Lot"
            };

            this._SearchclmnSize.NullValue = "AdjMethod";

            // Check box added directly after the Size drop-down, so it appears to the right of it.
            _SearchclmnSizeSelect = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            this._SearchclmnSizeSelect.HeaderText = null;
            this._SearchclmnSizeSelect.Name = "clmnSizeSelect";
            this._SearchclmnSizeSelect.Width = 28;
            this._SearchclmnSizeSelect.ReadOnly = false;
            this._SearchclmnSizeSelect.ThreeState = true;
            this._SearchclmnSizeSelect.TextAlignment = ContentAlignment.MiddleCenter;

            // Board Lot drop-down, at 100 pixels the widest column here. Its list holds four
            // entries, the same as the first four of the Size list, without the two board-lot
            // entries.
            _SearchclmnBoardLot = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            this._SearchclmnBoardLot.HeaderText = null;
            this._SearchclmnBoardLot.Name = "clmnBoardLot";
            this._SearchclmnBoardLot.Width = 100;
            this._SearchclmnBoardLot.ReadOnly = false;
            this._SearchclmnBoardLot.DataSource = new BindingList<string>()
            {
                 "", "Unadjusted",   "Upper integer","Lower integer"
            };

            this._SearchclmnBoardLot.NullValue = "Board Lot";

            // Check box for Board Lot. Unlike the Size pair, it comes before its drop-down in the
            // AddRange list, so it appears to the left of Board Lot.
            _SearchclmnBoardLotSelect = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            this._SearchclmnBoardLotSelect.HeaderText = null;
            this._SearchclmnBoardLotSelect.Name = "clmnBoardLotSelect";
            this._SearchclmnBoardLotSelect.Width = 28;
            this._SearchclmnBoardLotSelect.ReadOnly = false;
            this._SearchclmnBoardLotSelect.ThreeState = true;
            this._SearchclmnBoardLotSelect.TextAlignment = ContentAlignment.MiddleCenter;

            // Add columns to the grid
            this.grdSearch.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            this._SearchclmnSelect ,
            this._SearchclmnAlias,
            this._SearchclmnNumber,
            this._SearchclmnCurrency,
            this._SearchclmnValue,
            this._SearchclmnCash,
            this._SearchclmnOperatorSelect,
            this._SearchclmnOperator,
            this._SearchclmnOperatorPrice,
            this._SearchclmnTranslatedValue,
            this._SearchclmnTranslatedCash,
            this._SearchclmnPositions,
            this._SearchclmnProcent,
            this._SearchclmnRatio,
            this._SearchclmnAmount,
            this._SearchclmnUnits,
            this._SearchclmnCheckbox1,
            this._SearchclmnDecimal1,
            this._SearchclmnAmount1,
            this._SearchclmnUnits1,
            this._SearchclmnSize,
            this._SearchclmnSizeSelect,
            this._SearchclmnBoardLotSelect,
            this._SearchclmnBoardLot,
            });
        }
    }
}
