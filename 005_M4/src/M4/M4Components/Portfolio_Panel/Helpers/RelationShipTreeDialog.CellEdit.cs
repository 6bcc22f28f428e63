/*
 * Writes one edited cell of the portfolio relationship grid back to the user database through the
 * formulas service when the edit ends. The handler finds the row's data object in _results by the
 * display order in the grid's first cell. It then picks a service call by the edited column:
 * dedicated calls for date, display order, the two percent fees, the three sales taxes and the
 * flag, and one generic field update for everything else. It relies on _changed being set, and for
 * display order on _oldDisplayOrder being captured, before the edit ends. Service errors are shown
 * in a message box, and the edited value stays in the row.
 */
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using M4.FormulasService;
using CommonObjects;
using Telerik.WinControls.UI.Docking;
using System.ServiceModel;
using System.Linq;
using System.Windows.Forms;



namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public partial class RelationShipTreeDialog : RadForm
    {
        /// <summary>
        /// Each branch opens and disposes its own Service for one call. It sends the new value
        /// keyed by the row's Portfolio_ID and reads the reply as a status text.
        /// </summary>
        private void grdInstruments_CellEndEdit(object sender, GridViewCellEventArgs e)
        {

            // Row index -1 is not a data row, so it has no portfolio to save.
            if (grdInstruments.CurrentCell.RowIndex == -1)
                return;

            // Edits that changed nothing are not sent.
            if (!_changed)
                return;
            // The flag is cleared before any save, so the next edit starts unflagged even when
            // this one returns early below.
            _changed = false;

            // Cell 0 must hold the row's DisplayOrder as a boxed int, because the cast throws on
            // anything else.
            int displayOrder = (int)grdInstruments.CurrentRow.Cells[0].Value;

            // The grid row is matched to its data object by display order, not by position. row2
            // is the first entry with that order, or null if there is none.
            RelationShipTreeDialogRow row2 = _results.FirstOrDefault(x => x.DisplayOrder == displayOrder);

            if (grdInstruments.CurrentCell.ColumnInfo == _clmnDate)

            {
                using (Service formulaService = new Service())
                {
                    // The date is sent as yyyy-MM-dd, or null when cleared, together with the
                    // row's Closed value, so both are written on every date edit.
                    string msg = formulaService.SaveOnlyPortfolioClosedAndDate(frmMain.GInstance.UserDataBaseName,
                                                                                row2.Closed,
                                                                                row2.Date.HasValue ? row2.Date.Value.ToString("yyyy-MM-dd") : null,
                                                            row2.Portfolio_ID.ToString(),
                                                            false);

                    // These dedicated calls report success with the exact string "1". Any other
                    // reply is shown as the error text.
                    if (msg != "1")
                    {
                        RadMessageBox.Show(msg, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }

            else if (grdInstruments.CurrentCell.ColumnInfo == _clmnDisplayOrder && _oldDisplayOrder != _results[e.RowIndex].DisplayOrder)
            {
                using (Service formulaService = new Service())
                {
                    // This branch runs only when the new order differs from _oldDisplayOrder. It
                    // reads _results by the grid's e.RowIndex rather than through row2, so it
                    // expects grid rows and _results to share the same order. The new and old
                    // orders are both sent.
                    string msg = formulaService.UpdateOnlyPortfolioDisplayOrder(frmMain.GInstance.UserDataBaseName,
                                                                                              _results[e.RowIndex].DisplayOrder,
                                                                                              _oldDisplayOrder,
                                                                                              _results[e.RowIndex].Portfolio_ID);

                    if (msg != "1")
                    {
                        RadMessageBox.Show(msg, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    // Called after every display-order save attempt, whether it succeeded or
                    // failed.
                    UpdatePortfolios();
                }
            }

            else if (grdInstruments.CurrentCell.ColumnInfo == _clmnPercentFee)
            {
                using (Service formulaService = new Service())
                {
                    // A missing fee is sent as a real null rather than the empty string that
                    // ToString gives for an empty nullable. The first flag is false for the
                    // management fee.
                    string msg = formulaService.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName,
                                                            row2.PercentFee.HasValue ? row2.PercentFee.ToString() : null,
                                                            row2.Portfolio_ID.ToString(),
                                                            false, false, false);

                    if (msg != "1")
                    {
                        RadMessageBox.Show(msg, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
            else if (grdInstruments.CurrentCell.ColumnInfo == _clmnCustodyPercentFee)
            {
                using (Service formulaService = new Service())
                {
                    // This is the same call for the custody fee, with the first flag true.
                    string msg = formulaService.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName,
                                                            row2.PercentCustodyFee.HasValue ? row2.PercentCustodyFee.ToString() : null,
                                                            row2.Portfolio_ID.ToString(),
                                                            true, false, false);

                    if (msg != "1")
                    {
                        RadMessageBox.Show(msg, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }

            else if (grdInstruments.CurrentCell.ColumnInfo == _clmnSalesTaxPerfFee)
            {
                using (Service formulaService = new Service())
                {
                    // The two flags choose which sales tax is written: false,false here,
                    // true,false for the custody fee and false,true for the per-fee column. Unlike
                    // the fee branches, no null check is made, so an empty nullable is sent as an
                    // empty string.
                    string msg = formulaService.UpdatePortfoliosSalesTax(frmMain.GInstance.UserDataBaseName,
                                                            row2.SalesTaxPerfFee.ToString(),
                                                            row2.Portfolio_ID.ToString(),
                                                            false, false);

                    if (msg != "1")
                    {
                        RadMessageBox.Show(msg, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
            else if (grdInstruments.CurrentCell.ColumnInfo == _clmnSalesTaxCustFee)
            {
                using (Service formulaService = new Service())
                {
                    string msg = formulaService.UpdatePortfoliosSalesTax(frmMain.GInstance.UserDataBaseName,
                                                            row2.SalesTaxCustFee.ToString(),
                                                            row2.Portfolio_ID.ToString(),
                                                            true, false);

                    if (msg != "1")
                    {
                        RadMessageBox.Show(msg, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }

            else if (grdInstruments.CurrentCell.ColumnInfo == _clmnSalesTaxPerFee)
            {
                using (Service formulaService = new Service())
                {
                    string msg = formulaService.UpdatePortfoliosSalesTax(frmMain.GInstance.UserDataBaseName,
                                                            row2.SalesTaxPerFee.ToString(),
                                                            row2.Portfolio_ID.ToString(),
                                                            false, true);

                    if (msg != "1")
                    {
                        RadMessageBox.Show(msg, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }

            else if (grdInstruments.CurrentCell.ColumnInfo == _clmnPortfolioFlag)
            {
                using (Service formulaService = new Service())
                {
                    // getStatus must run before the save, because it sets PortfolioStatus on row2
                    // from the new flag. Only the flag reaches the service, and the status
                    // argument is null.
                    getStatus(row2);
                    string msg = formulaService.UpdateOnlyPortfolioFlagAndStatus(frmMain.GInstance.UserDataBaseName,
                                                                                  row2.Portfolio_ID,
                                                                                  row2.PortfolioFlag,
                                                                                  null);


                    // This call and the generic update below count as failed only when the reply
                    // contains "exception", not when it differs from "1".
                    if (msg.Contains("exception"))
                    {
                        RadMessageBox.Show(msg, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
            else
            {
                // This is the fallback for the remaining columns: each branch sets the database
                // column name and the value text, and one UpdateOnlyPortfolioValue call writes
                // them. A column that matches none of the branches leaves both null and still
                // reaches that call.
                string value = null;
                string custom_field_name = null;
                bool writeCommasToQuotes = false;
                if (grdInstruments.CurrentCell.ColumnInfo == _clmnMinimumBalance)
                {
                    // A comparison between nullables is false when either side is null, so a
                    // missing bound never blocks the save. For example, a new minimum of 500
                    // against a maximum of 300 clears the minimum in the row and makes no service
                    // call.
                    if (row2.MinimumBalance > row2.MaximumBalance)
                    {
                        {
                            RadMessageBox.Show("MinimumBalance > MaximumBalance", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                            row2.MinimumBalance = null;
                            return;
                        }
                    }
                    // A null balance becomes an empty string here, which is later sent as the text
                    // null.
                    value = row2.MinimumBalance.ToString();
                    custom_field_name = "Minimum_Balance";
                }

                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnMaximumBalance)
                {
                    if (row2.MaximumBalance < row2.MinimumBalance)
                    {
                        {
                            RadMessageBox.Show("MaximumBalance > MinimumBalance", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                            row2.MaximumBalance = null;
                            return;
                        }
                    }
                    value = row2.MaximumBalance.ToString();
                    custom_field_name = "Maximum_Balance";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnTargetBalance)
                {

                    // Target values have no bounds check against their minimum or maximum.
                    value = row2.TargetBalance.ToString();
                    custom_field_name = "Target_Balance";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnMinimumMgmtFee)
                {
                    if (row2.MinimumMgmtFee > row2.MaximumMgmtFee)
                    {
                        RadMessageBox.Show("MaximumMgmtFee > MinimumMgmtFee", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                        row2.MinimumMgmtFee = null;
                        return;
                    }
                    value = row2.MinimumMgmtFee.ToString();
                    custom_field_name = "Minimum_MgmtFee";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnMaximumMgmtFee)
                {
                    // The maximum side of the same rule: a maximum below the minimum is cleared
                    // and not saved.
                    if (row2.MaximumMgmtFee < row2.MinimumMgmtFee)
                    {
                        RadMessageBox.Show("MaximumMgmtFee > MinimumMgmtFee", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                        row2.MaximumMgmtFee = null;
                        return;
                    }
                    value = row2.MaximumMgmtFee.ToString();
                    custom_field_name = "Maximum_MgmtFee";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnTargetMgmtFee)
                {

                    value = row2.TargetMgmtFee.ToString();
                    custom_field_name = "Target_MgmtFee";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnMinimumBalanceCust)
                {
                    // The custody balance pair follows the same rule.
                    if (row2.MinimumBalanceCust > row2.MaximumBalanceCust)
                    {
                        RadMessageBox.Show("MinimumBalanceCust > MaximumBalanceCust", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                        row2.MinimumBalanceCust = null;
                        return;
                    }
                    value = row2.MinimumBalanceCust.ToString();
                    custom_field_name = "Minimum_Balance_Cust";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnMaximumBalanceCust)
                {
                    if (row2.MaximumBalanceCust < row2.MinimumBalanceCust)
                    {
                        RadMessageBox.Show("MaximumBalanceCust > MinimumBalanceCust", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                        row2.MaximumBalanceCust = null;
                        return;
                    }

                    value = row2.MaximumBalanceCust.ToString();
                    custom_field_name = "Maximum_Balance_Cust";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnTargetBalanceCust)
                {

                    value = row2.TargetBalanceCust.ToString();
                    custom_field_name = "Target_Balance_Cust";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnMinimumMgmtFeeCust)
                {
                    if (row2.MinimumMgmtFeeCust > row2.MaximumMgmtFeeCust)
                    {
                        RadMessageBox.Show("MaximumMgmtFeeCust > MinimumMgmtFeeCust", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                        row2.MinimumMgmtFeeCust = null;
                        return;
                    }
                    value = row2.MinimumMgmtFeeCust.ToString();
                    custom_field_name = "Minimum_Cust_Fee";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnMaximumMgmtFeeCust)
                {
                    if (row2.MaximumMgmtFeeCust < row2.MinimumMgmtFeeCust)
                    {
                        RadMessageBox.Show("MaximumMgmtFeeCust > MinimumMgmtFeeCust", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                        row2.MaximumMgmtFeeCust = null;
                        return;
                    }
                    value = row2.MaximumMgmtFeeCust.ToString();
                    custom_field_name = "Maximum_Cust_Fee";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnTargetMgmtFeeCust)
                {

                    value = row2.TargetMgmtFeeCust.ToString();
                    custom_field_name = "Target_Cust_Fee";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnPortfolioFlagExplanations)
                {
                    // Free text goes as a single-quoted literal with each inner quote doubled, so
                    // it's becomes 'it''s'. An empty or null text becomes '', which skips the null
                    // conversion below.
                    value = "\'" + (row2.PortfolioFlagExplanations ?? "").Replace("\'", "\'\'") + "\'";
                    custom_field_name = "Port_Flag_Explanations";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnCurrency)
                {
                    value = row2.Currency.ToString();
                    custom_field_name = "CurrencyID";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnPerfFeeFrequency)
                {
                    value = row2.PerfFeeFrequency;
                    custom_field_name = "PerfFeeFrequency";
                    // Raw text columns pass writeCommasToQuotes as true with the unquoted text,
                    // while the explanations column quotes its value itself and passes false.
                    writeCommasToQuotes = true;
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnPerfFee)
                {
                    value = row2.PerfFee.ToString();
                    custom_field_name = "PerfFee";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnPerfFeeThreshold)
                {
                    value = row2.PerfFeeThreshold.ToString();
                    custom_field_name = "PerfFeeThreshold";
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnPerfFeeType)
                {
                    value = row2.PerfFeeType;
                    custom_field_name = "PerfFeeType";
                    writeCommasToQuotes = true;
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnPortfolioAlias)
                {
                    value = row2.PortfolioAlias;
                    custom_field_name = "Portfolio_Alias";
                    writeCommasToQuotes = true;
                }
                else if (grdInstruments.CurrentCell.ColumnInfo == _clmnCustodialAccount)
                {
                    value = row2.CustodialAccount;
                    custom_field_name = "Main_Custodial_Acc";
                    writeCommasToQuotes = true;
                }
                using (Service formulaService = new Service())
                {
                    // An empty value, such as a cleared number, is sent as the text null with the
                    // quote flag off.
                    if (value == "")
                    {
                        value = "null";
                        writeCommasToQuotes = false;
                    }
                    string msg = formulaService.UpdateOnlyPortfolioValue(frmMain.GInstance.UserDataBaseName,
                                                            row2.Portfolio_ID,
                                                            custom_field_name,
                                                            value, writeCommasToQuotes);



                    if (msg.Contains("exception"))
                    {
                        RadMessageBox.Show(msg, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Sets PortfolioStatus from the flag. Only flag 1, together with DaysToRelationshipReview
        /// above 0 or ReviewOverRide set, gives Clear. For example, flag 1 with 0 days and no
        /// override gives Lock, and any other flag gives Lock.
        /// </summary>
        private void getStatus(RelationShipTreeDialogRow row)
        {
            if (row.PortfolioFlag == 1)
            {
                if (row.DaysToRelationshipReview > 0 || row.ReviewOverRide)
                {
                    row.PortfolioStatus = "Clear";
                }
                else
                {
                    row.PortfolioStatus = "Lock";
                }
            }
            else
            {
                row.PortfolioStatus = "Lock";
            }
        }
    }
}
