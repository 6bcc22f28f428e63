/*
 * Shows a grid of per-portfolio fee split rows, one for each FeeSplitsCalculatedRow in _results,
 * with ten stakeholder column groups holding fee, sales tax, total and settler amounts. Edits
 * reach CalculateRow through grid events: committing a percent or operator cell, ticking a row's
 * select box, or toggling a select header copies the toolbar value into rows and recalculates
 * them. The date picker paints the days in _dates red. Picking one of those days fetches that
 * calculation's saved definitions from the service and copies them onto matching rows, while any
 * other date zeroes the calculated fees before recalculating. Deleted rows move from _results into
 * _resultsRemove.
 */
using M4.FormulasService;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class FeeSplitsReportsDialog : RadForm
    {
        private GridViewTextBoxColumn _clmnPortfolio;
        private GridViewTextBoxColumn _clmnAlias;
        private GridViewTextBoxColumn _clmnCustodialAccount;
        private GridViewTextBoxColumn _clmnCurrency;
        /// <summary>
        /// Each Select checkbox column is paired with the value column after it; ticking it copies
        /// the matching toolbar control (numManagementFeeProcent, cmbOperator or
        /// numCustodyFeeProcent) into that row's value.
        /// </summary>
        private GridViewCheckBoxColumn _clmnManagementFeeProcentSelect;
        private GridViewDecimalColumn _clmnManagementFeeProcent;
        private GridViewCheckBoxColumn _clmnOperatorSelect;
        private GridViewComboBoxColumn _clmnOperator;
        private GridViewCheckBoxColumn _clmnCustodyFeeProcentSelect;
        private GridViewDecimalColumn _clmnCustodyFeeProcent;
        private GridViewDecimalColumn _clmnChargedFee;
        /// <summary>
        /// Only columns whose FieldName contains "Code" get the stakeholder back colour in
        /// GrdInstruments_CellFormatting; every other cell has its local colour reset.
        /// </summary>
        private GridViewTextBoxColumn _clmnSTK1Code; 
        private GridViewDecimalColumn _clmnSTK1Pct; 
        private GridViewDecimalColumn _clmnFee1;
        private GridViewDecimalColumn _clmnGST1;
        private GridViewDecimalColumn _clmnHST1;
        private GridViewDecimalColumn _clmnQST1; 
        private GridViewDecimalColumn _clmnTotal1;
        /// <summary>
        /// Group 1 has this extra settle column; groups 2 to 10 hold the same eleven kinds of
        /// column without it.
        /// </summary>
        private GridViewTextBoxColumn _clmnSTK1Settle;
        private GridViewDecimalColumn _clmnSettlerFee1;
        private GridViewDecimalColumn _clmnSettlerGST1;
        private GridViewDecimalColumn _clmnSettlerHST1;
        private GridViewDecimalColumn _clmnSettlerQST1;
        private GridViewDecimalColumn _clmnSettlerTotal1;


        private GridViewTextBoxColumn _clmnSTK2Code;
        private GridViewDecimalColumn _clmnSTK2Pct;
        private GridViewDecimalColumn _clmnFee2;
        private GridViewDecimalColumn _clmnGST2;
        private GridViewDecimalColumn _clmnHST2;
        private GridViewDecimalColumn _clmnQST2;
        private GridViewDecimalColumn _clmnTotal2;
        private GridViewDecimalColumn _clmnSettlerFee2;
        private GridViewDecimalColumn _clmnSettlerGST2;
        private GridViewDecimalColumn _clmnSettlerHST2;
        private GridViewDecimalColumn _clmnSettlerQST2;
        private GridViewDecimalColumn _clmnSettlerTotal2;

        private GridViewTextBoxColumn _clmnSTK3Code; 
        private GridViewDecimalColumn _clmnSTK3Pct;
        private GridViewDecimalColumn _clmnFee3;
        private GridViewDecimalColumn _clmnGST3;
        private GridViewDecimalColumn _clmnHST3;
        private GridViewDecimalColumn _clmnQST3;
        private GridViewDecimalColumn _clmnTotal3;
        private GridViewDecimalColumn _clmnSettlerFee3;
        private GridViewDecimalColumn _clmnSettlerGST3;
        private GridViewDecimalColumn _clmnSettlerHST3;
        private GridViewDecimalColumn _clmnSettlerQST3;
        private GridViewDecimalColumn _clmnSettlerTotal3;

        private GridViewTextBoxColumn _clmnSTK4Code;
        private GridViewDecimalColumn _clmnSTK4Pct;
        private GridViewDecimalColumn _clmnFee4;
        private GridViewDecimalColumn _clmnGST4;
        private GridViewDecimalColumn _clmnHST4;
        private GridViewDecimalColumn _clmnQST4;
        private GridViewDecimalColumn _clmnTotal4;
        private GridViewDecimalColumn _clmnSettlerFee4;
        private GridViewDecimalColumn _clmnSettlerGST4;
        private GridViewDecimalColumn _clmnSettlerHST4;
        private GridViewDecimalColumn _clmnSettlerQST4;
        private GridViewDecimalColumn _clmnSettlerTotal4;

        private GridViewTextBoxColumn _clmnSTK5Code;
        private GridViewDecimalColumn _clmnSTK5Pct;
        private GridViewDecimalColumn _clmnFee5;
        private GridViewDecimalColumn _clmnGST5;
        private GridViewDecimalColumn _clmnHST5;
        private GridViewDecimalColumn _clmnQST5;
        private GridViewDecimalColumn _clmnTotal5;
        private GridViewDecimalColumn _clmnSettlerFee5;
        private GridViewDecimalColumn _clmnSettlerGST5;
        private GridViewDecimalColumn _clmnSettlerHST5;
        private GridViewDecimalColumn _clmnSettlerQST5;
        private GridViewDecimalColumn _clmnSettlerTotal5;

        private GridViewTextBoxColumn _clmnSTK6Code;
        private GridViewDecimalColumn _clmnSTK6Pct;
        private GridViewDecimalColumn _clmnFee6;
        private GridViewDecimalColumn _clmnGST6;
        private GridViewDecimalColumn _clmnHST6;
        private GridViewDecimalColumn _clmnQST6;
        private GridViewDecimalColumn _clmnTotal6;
        private GridViewDecimalColumn _clmnSettlerFee6;
        private GridViewDecimalColumn _clmnSettlerGST6;
        private GridViewDecimalColumn _clmnSettlerHST6;
        private GridViewDecimalColumn _clmnSettlerQST6;
        private GridViewDecimalColumn _clmnSettlerTotal6;

        private GridViewTextBoxColumn _clmnSTK7Code;
        private GridViewDecimalColumn _clmnSTK7Pct;
        private GridViewDecimalColumn _clmnFee7;
        private GridViewDecimalColumn _clmnGST7;
        private GridViewDecimalColumn _clmnHST7;
        private GridViewDecimalColumn _clmnQST7;
        private GridViewDecimalColumn _clmnTotal7;
        private GridViewDecimalColumn _clmnSettlerFee7;
        private GridViewDecimalColumn _clmnSettlerGST7;
        private GridViewDecimalColumn _clmnSettlerHST7;
        private GridViewDecimalColumn _clmnSettlerQST7;
        private GridViewDecimalColumn _clmnSettlerTotal7;

        private GridViewTextBoxColumn _clmnSTK8Code;
        private GridViewDecimalColumn _clmnSTK8Pct;
        private GridViewDecimalColumn _clmnFee8;
        private GridViewDecimalColumn _clmnGST8;
        private GridViewDecimalColumn _clmnHST8;
        private GridViewDecimalColumn _clmnQST8;
        private GridViewDecimalColumn _clmnTotal8;
        private GridViewDecimalColumn _clmnSettlerFee8;
        private GridViewDecimalColumn _clmnSettlerGST8;
        private GridViewDecimalColumn _clmnSettlerHST8;
        private GridViewDecimalColumn _clmnSettlerQST8;
        private GridViewDecimalColumn _clmnSettlerTotal8;

        private GridViewTextBoxColumn _clmnSTK9Code;
        private GridViewDecimalColumn _clmnSTK9Pct;
        private GridViewDecimalColumn _clmnFee9;
        private GridViewDecimalColumn _clmnGST9;
        private GridViewDecimalColumn _clmnHST9;
        private GridViewDecimalColumn _clmnQST9;
        private GridViewDecimalColumn _clmnTotal9;
        private GridViewDecimalColumn _clmnSettlerFee9;
        private GridViewDecimalColumn _clmnSettlerGST9;
        private GridViewDecimalColumn _clmnSettlerHST9;
        private GridViewDecimalColumn _clmnSettlerQST9;
        private GridViewDecimalColumn _clmnSettlerTotal9;

        private GridViewTextBoxColumn _clmnSTK10Code;
        private GridViewDecimalColumn _clmnSTK10Pct;
        private GridViewDecimalColumn _clmnFee10;
        private GridViewDecimalColumn _clmnGST10;
        private GridViewDecimalColumn _clmnHST10;
        private GridViewDecimalColumn _clmnQST10;
        private GridViewDecimalColumn _clmnTotal10;
        private GridViewDecimalColumn _clmnSettlerFee10;
        private GridViewDecimalColumn _clmnSettlerGST10;
        private GridViewDecimalColumn _clmnSettlerHST10;
        private GridViewDecimalColumn _clmnSettlerQST10;
        private GridViewDecimalColumn _clmnSettlerTotal10;

        /// <summary>
        /// Clicking this command cell runs GrdInstruments_CommandCellClick, which removes the row
        /// from the grid.
        /// </summary>
        private GridViewCommandColumn _clmnDeleteRow;
        /// <summary>
        /// Holds rows the user deleted, already flagged Deleted; it can take FeeSplitsCalculatedRow
        /// items, so that type derives from FeeSplitsRow.
        /// </summary>
        private List<FeeSplitsRow> _resultsRemove = new List<FeeSplitsRow>();
        /// <summary>
        /// The grid's DataSource, so adding to or removing from this BindingList adds or removes
        /// grid rows; handlers index it by the grid's current row index.
        /// </summary>
        private BindingList<FeeSplitsCalculatedRow> _results;
        /// <summary>
        /// Searched by Code, then by StakeHolderID, to colour the stakeholder code cells.
        /// </summary>
        private BindingList<StakeholderSalesTax> _stakeholderSetup;
        string zeroNumber = "0";
        private BindingList<string> _operators = new BindingList<string> { "+", "-" };
        /// <summary>
        /// Dates that have a saved fee calculation; they are painted red in the calendar and, when
        /// picked, trigger loading that calculation.
        /// </summary>
        private List<DateTime> _dates;
        /// <summary>
        /// Searched by Date to find the FeeCalculationID for a picked date.
        /// </summary>
        private List<AccountFeeCalculation> _accountFeeCalculationList;


        public FeeSplitsReportsDialog(List<DateTime> Dates,List<AccountFeeCalculation> accountFeeCalculation)
        {
            // The date list and the calculation list are stored before anything else runs, because
            // the calendar render and ValueChanged handlers read them.
            _dates = Dates;
            _accountFeeCalculationList = accountFeeCalculation;
            InitializeComponent();
            // Columns are added and data loaded before _results is bound as the DataSource.
            AddColumns();
            AddData();
            grdInstruments.EnableFiltering = true;
            grdInstruments.DataSource = _results;

            // These two handlers are attached in code after binding; the other grid handlers here
            // are not attached in this constructor.
            this.grdInstruments.CellBeginEdit += new Telerik.WinControls.UI.GridViewCellCancelEventHandler(this.GrdInstruments_CellBeginEdit);
            this.grdInstruments.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.GrdInstruments_CellFormatting);

            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);

            pickerDate.Value = new DateTime(2023, 03, 13);
            ((RadDateTimePickerCalendar)pickerDate.DateTimePickerElement.GetCurrentBehavior()).Calendar.ElementRender += _calendar_ElementRender;
            cmbOperator.SelectedIndex = 0;
            cmbLevel.SelectedIndex = 0;
            // Starts the management percent at 100, so ticking a management select without
            // changing it writes 100 into the row.
            numManagementFeeProcent.Value = 100;
        }


        private void _calendar_ElementRender(object sender, RenderElementEventArgs e)
        {
            // The Date part of each rendered day is compared with the list, so a stored value with
            // a time part other than midnight never matches.
            if (_dates.Contains(e.Day.Date))
            {
                e.Element.BackColor = Color.Red;
            }
            else
            {
                // Clearing only the local value removes a red set on an earlier render and leaves
                // the themed colour.
                e.Element.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
            }
        }


        private void GrdInstruments_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // The null check skips empty code cells; for those, as for non-code columns, the else
            // branch clears any colour left on the reused cell element.
            if (e.CellElement.ColumnInfo.FieldName.Contains("Code") && grdInstruments.Rows[e.RowIndex].Cells[e.Column.Name].Value != null)
            {
                var code = grdInstruments.Rows[e.RowIndex].Cells[e.Column.Name].Value.ToString();
                // Resolves the cell's code to a StakeHolderID, then looks the stakeholder up again
                // by that ID.
                var id = _stakeholderSetup.Where(x => x.Code == code).FirstOrDefault().StakeHolderID;

                var Stakeholder = _stakeholderSetup.Where(x => x.StakeHolderID == id).FirstOrDefault();

                if (Stakeholder.ColorSelect)
                {
                    
                    // The Color text is either a colour name or a comma list of numbers; empty
                    // entries are dropped, so "255,,0,0" splits into three parts.
                    var colorStr = Stakeholder.Color.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    // Example: "0,128,255" gives three parts and an RGB colour, "128,255,0,0"
                    // gives four parts read as alpha, red, green, blue, and "Red" gives one part
                    // and goes to Color.FromName.
                    if (colorStr.Length > 1)
                    {
                        if(colorStr.Length == 3)
                            e.CellElement.BackColor = Color.FromArgb(Convert.ToInt32(colorStr[0]), Convert.ToInt32(colorStr[1]), Convert.ToInt32(colorStr[2]));
                        else
                            e.CellElement.BackColor = Color.FromArgb(Convert.ToInt32(colorStr[0]), Convert.ToInt32(colorStr[1]), Convert.ToInt32(colorStr[2]), Convert.ToInt32(colorStr[3]));
                    }
                    else
                        e.CellElement.BackColor = Color.FromName(Stakeholder.Color);
                }
                else
                {
                    // A stakeholder with ColorSelect off gets the themed colour, even when a
                    // colour string is stored.
                    e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
                }
            }
            else
            {
                e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
            }
        }

        private void GrdInstruments_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
        }

        private void pickerDate_ValueChanged(object sender, EventArgs e)
        {
            // Exact DateTime equality, so the picker value must match a stored date including its
            // time part.
            if (_dates.Contains(pickerDate.Value))
            {
                // Takes the first calculation whose Date equals the picked value, and its ID
                // selects which saved definitions to load.
                var AccountFeeCalculation = _accountFeeCalculationList.Where(x => x.Date == pickerDate.Value).FirstOrDefault();

                getFees(AccountFeeCalculation.FeeCalculationID);

                // Returning here skips the zeroing below, so the loaded values replace the current
                // ones instead.
                return;
            }

            // For a date with no saved calculation, both calculated fee values are cleared to 0 on
            // every row and each row is recalculated from that starting point.
            foreach (var row in _results)
            {
                row.ManagementFeeValueCalculated = 0;
                row.CustodyFeeValueCalculated = 0;

                CalculateRow(row);

            }
        }

        private void getFees(int FeeCalculationID)
        {
            byte[] accountFeeCalculation;
            // The service is disposed once the byte array has been returned; everything after
            // works on the local copy.
            using (var portfolioService = (new Service()))
            {
                accountFeeCalculation = portfolioService.GetPortfolioFeeCalculationDefinitions(frmMain.GInstance.UserDataBaseName, FeeCalculationID);
             
            }

            // A null result leaves every row unchanged.
            if (accountFeeCalculation != null)
            {
                using (MemoryStream memorystream = new MemoryStream(accountFeeCalculation))
                {
                    memorystream.Position = 0;
                    // The bytes hold an XML-serialized List<AccountFeeCalculationRow>;
                    // deserializing with any other root type throws an InvalidOperationException.
                    var xmlSerializer = new XmlSerializer(typeof(List<AccountFeeCalculationRow>));
                    var rows = (List<AccountFeeCalculationRow>)xmlSerializer.Deserialize(memorystream);


                    foreach (var row in rows)
                    {
                        // Saved rows are matched to grid rows by PortfolioID; a saved row with no
                        // matching portfolio is skipped, and grid rows missing from the saved list
                        // keep their current values.
                        var resultRow = _results.Where(x => x.PortfolioID == row.PortfolioID).FirstOrDefault();

                        if (resultRow != null)
                        {
                            //Managemnet Fee
                            resultRow.StatementValueCalculated = row.StatementValueCalculated;
                            resultRow.Days = row.Days;
                            resultRow.MgmtFeeCalcMethod = row.MgmtFeeCalcMethod;

                            // The saved ManagementFee goes into ManagementFeeTrue, not into a
                            // property of the same name.
                            resultRow.ManagementFeeTrue = row.ManagementFee;
                            resultRow.ManagementFeeValue  = row.ManagementFeeValue ;
                            resultRow.ManagementFeeValueCalculated = row.ManagementFeeValueCalculated;

                            //Custody Fee
                            resultRow.StatementValueCalculatedCust = row.StatementValueCalculatedCust;
                            resultRow.CustFeeCalcMethod = row.CustFeeCalcMethod;

                            resultRow.CustFee = row.CustFee;
                            resultRow.CustodyFeeValue  = row.CustodyFeeValue ;
                            resultRow.CustodyFeeValueCalculated = row.CustodyFeeValueCalculated;

                            // Each row is recalculated only after all of its management and
                            // custody inputs have been copied, so the calculation sees one
                            // consistent set.
                            CalculateRow(resultRow);

                        }
                    }

                }
            }
        }

        private void grdInstruments_CellValidating(object sender, CellValidatingEventArgs e)
        {

        }

        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            // The row is read before Remove runs, because after removal e.RowIndex points at the
            // next row.
            _resultsRemove.Add(_results[e.RowIndex]);
            _results[e.RowIndex].Deleted = true;
            // Removing from the bound list also removes the grid row.
            _results.Remove(_results[e.RowIndex]);
        }

        private void grdInstruments_CellEndEdit(object sender, GridViewCellEventArgs e)
        {

        }

        private void grdInstruments_Validated(object sender, EventArgs e)
        {

        }

        private void grdInstruments_CellValidated(object sender, CellValidatedEventArgs e)
        {
            // A null current cell, or row index -1 for a non-data row, has no entry in _results
            // and returns early.
            if (grdInstruments.CurrentCell == null || grdInstruments.CurrentCell.RowIndex == -1)
                return;

            var row = _results[grdInstruments.CurrentCell.RowIndex];

            // Only the percent and operator value columns trigger a recalculation; other validated
            // columns leave the row as it is.
            if (e.Column == _clmnManagementFeeProcent || e.Column == _clmnOperator || e.Column == _clmnCustodyFeeProcent )
            {
                CalculateRow(row);
            }
        }

        /// <summary>
        /// A ticked select box is committed at once, so CellValueChanged applies it without
        /// waiting for the cell to lose focus.
        /// </summary>
        private void grdInstruments_ValueChanged(object sender, EventArgs e)
        {
            if (grdInstruments.ActiveEditor is RadCheckBoxEditor)
                grdInstruments.EndEdit();
        }

        private void grdInstruments_CellValueChanged(object sender, GridViewCellEventArgs e)
        {
            // Uses the current cell, not the event's cell, to find both the row and the column
            // that changed.
            var row = _results[grdInstruments.CurrentCell.RowIndex];


            // Only ticking applies the toolbar value; unticking a select box leaves the row's
            // value and totals as they are.
            if (grdInstruments.CurrentCell.ColumnIndex == _clmnOperatorSelect.Index && row.OperatorSelect)
            {
                UpdateOperator(row);
            }

            else if (grdInstruments.CurrentCell.ColumnIndex == _clmnManagementFeeProcentSelect.Index && row.ManagementFeeProcentSelect)
            {
                UpdateManagementFeeProcent(row);
            }

            else if (grdInstruments.CurrentCell.ColumnIndex == _clmnCustodyFeeProcentSelect.Index && row.CustodyFeeProcentSelect)
            {
                UpdateCustodyFeeProcent(row);
            }
        }

        private void GrdInstruments_HeaderCellToggleStateChanged(object sender, GridViewHeaderCellEventArgs e)
        {
            // The three row handlers are detached while rows are changed in bulk, so setting each
            // flag does not fire CellValueChanged and apply and recalculate the same row a second
            // time; they are reattached at the end.
            grdInstruments.CellValidated -= new CellValidatedEventHandler(grdInstruments_CellValidated);
            grdInstruments.ValueChanged -= new EventHandler(grdInstruments_ValueChanged);
            grdInstruments.CellValueChanged -= grdInstruments_CellValueChanged;
            if (e.Column.Index == _clmnOperatorSelect.Index)
            {
                if (e.State == ToggleState.On)
                {
                    foreach (var row in _results)
                    {
                        // Each row's flag is inverted rather than set, and then the operator is
                        // applied to every row whatever its flag was; for example flags true and
                        // false become false and true, and both rows get the toolbar operator.
                        row.OperatorSelect = !row.OperatorSelect;
                        UpdateOperator(row);
                    }
                }
                else
                    foreach (var row in _results)
                    {
                        // Turning the header off inverts each flag again, without changing any
                        // values.
                        row.OperatorSelect = !row.OperatorSelect;
                    }
            }
            else if (e.Column.Index == _clmnManagementFeeProcentSelect.Index)
            {
                if (e.State == ToggleState.On)
                {
                    foreach (var row in _results)
                    {
                        // Same rule as the operator header: the flag is inverted, and every row
                        // receives numManagementFeeProcent and is recalculated.
                        row.ManagementFeeProcentSelect =! row.ManagementFeeProcentSelect;
                        UpdateManagementFeeProcent(row);
                    }
                }
                else
                    foreach (var row in _results)
                    {
                        row.ManagementFeeProcentSelect = !row.ManagementFeeProcentSelect;
                    }
            }
            else if (e.Column.Index == _clmnCustodyFeeProcentSelect.Index)
            {
                if (e.State == ToggleState.On)
                {
                    foreach (var row in _results)
                    {
                        // The flag is inverted and every row receives numCustodyFeeProcent, as for
                        // the other two headers.
                        row.CustodyFeeProcentSelect = !row.CustodyFeeProcentSelect;

                        UpdateCustodyFeeProcent(row);
                    }
                }
                else
                    foreach (var row in _results)
                    {
                        // Unlike the other two headers, turning this one off sets every custody
                        // flag to false instead of inverting it.
                        row.CustodyFeeProcentSelect = false;
                    }
            }
            grdInstruments.CellValidated += new CellValidatedEventHandler(grdInstruments_CellValidated);
            grdInstruments.ValueChanged += new EventHandler(grdInstruments_ValueChanged);
            grdInstruments.CellValueChanged += grdInstruments_CellValueChanged;
        }

        private void UpdateOperator(FeeSplitsCalculatedRow row)
        {
            // Copies the text of the selected toolbar operator item into the row; SelectedItem
            // must not be null here, and the constructor selects index 0.
            row.Operator = cmbOperator.SelectedItem.Text;
            CalculateRow(row);
        }
        private void UpdateManagementFeeProcent(FeeSplitsCalculatedRow row)
        {
            // Each Update method copies one toolbar value into the row and then recalculates it,
            // so CalculateRow always sees the new input.
            row.ManagementFeeProcent = numManagementFeeProcent.Value ;
            CalculateRow(row);
        }

        private void UpdateCustodyFeeProcent(FeeSplitsCalculatedRow row)
        {
            row.CustodyFeeProcent = numCustodyFeeProcent.Value ;
            CalculateRow(row);
        }

        private void btnSaveReports_Click(object sender, EventArgs e)
        {
            // Save runs with false; the same call with true is not made from this handler.
            SaveRecordsOrAccounting(false);
        }

    }
}
