/*
 * Loads the portfolio rows shown in the relationship-tree grid from the formulas service, and
 * handles header checkbox toggles that apply one column's state to every row and save it. The
 * service returns XML as byte arrays, which are read with XmlSerializer. UpdatePortfolios fills
 * the shared _results list that the grid binds to. The header handler then reads and edits that
 * list, so it needs _results to be loaded first. For fee columns, the handler keeps each
 * registered/unregistered pair exclusive, copies default values from _relFees or _custodians into
 * each matching row, and saves through the service, treating any reply that is not all digits as
 * an error text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using CommonObjects;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using M4.FormulasService;
using Telerik.WinControls.Data;
using Telerik.WinControls.Design;
using Telerik.WinControls.UI.Commands;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Export.ExcelML;
using Telerik.WinControls.UI.Export.ExcelML.Abstractions;
using Telerik.WinControls.UI.Export.ExcelML.Abstractions.SheetParts;
using Telerik.WinControls.UI.JsonSerialization;
using Telerik.WinControls.UI.TouchVisualization;
using System.Xml.Serialization;
using M4.M4Components.Portfolio_Panel.Helpers.Billing;

namespace M4.M4Components.Portfolio_Panel.Helpers
{

    public partial class RelationShipTreeDialog : RadForm
    {
        /// <summary>
        /// Replaces _results with a fresh list of portfolio rows for the user's database. It binds
        /// that list to the grid and offers the rows' DisplayOrder values as the choices of the
        /// display-order column.
        /// </summary>
        public void UpdatePortfolios()
        {
            // Any exception from the service call, deserialization or binding is caught and
            // dropped, so the caller gets no signal and the grid keeps its previous data unless
            // the binding step had already run.
            try
            {
                byte[] bResult;
                using (FormulasService.Service formSvc = new FormulasService.Service())
                {
                    bResult = formSvc.GetOnlyPortfolios(frmMain.GInstance.UserDataBaseName);
                }

                // A null reply ends the method before anything changes, so the grid keeps the rows
                // it already had.
                if (bResult == null)
                    return;

                using (MemoryStream streamMemory = new MemoryStream(bResult))
                {
                    // The stream is rewound to the start before the serializer reads it from the
                    // first byte.
                    streamMemory.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(BindingList<RelationShipTreeDialogRow>));
                    _results = (BindingList<RelationShipTreeDialogRow>)serializer.Deserialize(streamMemory);
                    grdInstruments.DataSource = _results;

                    // The dropdown choices are copied from the loaded rows in list order, and
                    // duplicates are kept, so a list where two rows share order 3 offers 3 twice.
                    BindingList<int> list = new BindingList<int>(_results.Select(x => x.DisplayOrder).ToList());
                    _clmnDisplayOrder.DataSource = list;
                }

            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Fetches the secondary accounts for the user's database, passing 0 as the second
        /// argument. A null reply gives an empty list rather than null, and exceptions from the
        /// service or the serializer reach the caller.
        /// </summary>
        public List<PortfolioSecondaryAccount> GetSecondaryAccount()
        {
            byte[] bResult;
            using (FormulasService.Service formSvc = new FormulasService.Service())
            {
                bResult = formSvc.GetSecondaryAccount(frmMain.GInstance.UserDataBaseName, 0);
            }

            List<PortfolioSecondaryAccount> list;
            if (bResult != null)
            {
                using (MemoryStream streamMemory = new MemoryStream(bResult))
                {
                    streamMemory.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(List<PortfolioSecondaryAccount>));
                    list = (List<PortfolioSecondaryAccount>)serializer.Deserialize(streamMemory);
                }
            }
            else
                return new List<PortfolioSecondaryAccount>();

            return list;
        }

        #region Checkers

        /// <summary>
        /// Runs when a header checkbox is toggled. It updates every row in _results for the toggled
        /// column and, for most columns, saves the change through one service instance that is
        /// disposed when the work ends.
        /// </summary>
        private void GrdInstruments_HeaderCellToggleStateChanged(object sender, GridViewHeaderCellEventArgs e)
        {
            // The per-cell ValueChanged handler is detached so that the bulk row edits below do
            // not raise it once for each row. The finally block reattaches it even on the early
            // returns.
            grdInstruments.ValueChanged -= new EventHandler(this.GrdInstruments_ValueChanged);
            try
            {
                // These two checks are independent ifs. For each row, they set one relationship
                // flag to the opposite of the other, so after a registered toggle a row with
                // RelReg true ends with RelUnreg false.
                if (e.ColumnIndex == _clmnRelReg.Index)
                {
                    foreach (RelationShipTreeDialogRow row in _results)
                        row.RelUnreg = !row.RelReg;
                }

                if (e.ColumnIndex == _clmnRelUnreg.Index)
                {
                    foreach (RelationShipTreeDialogRow row in _results)
                        row.RelReg = !row.RelUnreg;
                }

                // For the custody pair, toggling either header clears the other column on every
                // row, whatever the new state is.
                if (e.ColumnIndex == _clmnCustReg.Index)
                {
                    foreach (RelationShipTreeDialogRow row in _results)
                        row.CustUnreg = false;
                }
                else if (e.ColumnIndex == _clmnCustUnreg.Index)
                {
                    foreach (RelationShipTreeDialogRow row in _results)
                        row.CustReg = false;
                }

                List<RelFee> relFees = new List<RelFee>();
                List<Custodians> custodians = new List<Custodians>();
                using (FormulasService.Service formSvc = new FormulasService.Service())
                {
                    // The select-all header sends one add-or-remove call for the PM code chosen in
                    // the combo box, passing null in place of a single portfolio. The call adds
                    // only when the state is On and some row is still unchecked. In every other
                    // case, including On with all rows already checked, it sends the remove form.
                    if (e.ColumnIndex == _clmnCheckBox.Index)
                    {
                        String result;
                        if (e.State == Telerik.WinControls.Enumerations.ToggleState.On && !_results.All(x => x.CheckBox))
                        {
                            result = formSvc.AddOrRemovePortfolioToPM(frmMain.GInstance.UserDataBaseName, null, ((int)(cmbPMCodeTable.SelectedItem.Value)).ToString(), true, true);
                            // Success is a reply made only of digits. Any other text is shown as
                            // the error and stops the handler.
                            if (!CommonUtils.IsDigitsOnly(result))
                            {
                                RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                                return;
                            }
                        }
                        else
                        {
                            result = formSvc.AddOrRemovePortfolioToPM(frmMain.GInstance.UserDataBaseName, null, ((int)(cmbPMCodeTable.SelectedItem.Value)).ToString(), false, true);
                            if (!CommonUtils.IsDigitsOnly(result))
                            {
                                RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                                return;
                            }
                        }
                    }

                    // Turning the Closed header on does nothing here. Turning it off sends one
                    // bulk save and then clears Date on every row, and the handler ends without
                    // reaching the fee saves.
                    if (e.ColumnIndex == _clmnClosed.Index)
                    {
                        if (e.State == Telerik.WinControls.Enumerations.ToggleState.On)
                            return;

                        formSvc.SaveOnlyPortfolioClosedAndDate(frmMain.GInstance.UserDataBaseName, false, null, null, true);
                        foreach (RelationShipTreeDialogRow item in _results)
                            item.Date = null;
                        return;
                    }
                    // For the six fee columns, each row is matched to a default record and its fee
                    // fields are filled. The matched records are gathered into relFees or
                    // custodians for the save step that follows.
                    if (e.ColumnIndex == _clmnRelReg.Index || e.ColumnIndex == _clmnRelUnreg.Index ||
                        e.ColumnIndex == _clmnCustReg.Index || e.ColumnIndex == _clmnCustUnreg.Index ||
                        e.ColumnIndex == _clmnFeeReg.Index || e.ColumnIndex == _clmnFeeUnreg.Index)
                    {
                        foreach (RelationShipTreeDialogRow row in _results)
                        {
                            if (e.ColumnIndex == _clmnRelReg.Index || e.ColumnIndex == _clmnRelUnreg.Index)
                            {
                                // When the header is turned off, the handler returns on the first
                                // row, before any save. This return happens only if _results has
                                // rows. With an empty list the loop is skipped and only the reset
                                // save below runs.
                                if (e.State == Telerik.WinControls.Enumerations.ToggleState.Off)
                                    return;

                                // A fee matches when the row's Portfolio contains the part of
                                // Rel_Code before its first underscore. With Rel_Code "AB_2", the
                                // key "AB" matches the portfolio "XAB9". The first match in
                                // _relFees order wins.
                                RelFee fee = _relFees.FirstOrDefault(x => row.Portfolio.Contains(x.Rel_Code.Split('_')[0]));
                                if (fee != null)
                                {
                                    if (e.ColumnIndex == _clmnRelReg.Index)
                                    {
                                        row.RelUnreg = false;
                                        row.PercentFee = fee.RegisteredAccFee;
                                    }
                                    else
                                    {
                                        row.RelReg = false;
                                        row.PercentFee = fee.NonRegisteredAccFee;
                                    }

                                    // The Contains check keeps each matched fee record in relFees
                                    // only once, however many rows share it, so it is saved only
                                    // once.
                                    if (!relFees.Contains(fee))
                                        relFees.Add(fee);
                                }
                                else
                                {
                                    // A row with no matching record still has the opposite flag
                                    // cleared, and its percentage fee is set to 0.
                                    if (e.ColumnIndex == _clmnRelReg.Index)
                                        row.RelUnreg = false;
                                    else
                                        row.RelReg = false;

                                    row.PercentFee = 0;
                                }
                                // The continue skips the custody and performance checks, which
                                // cannot match once a relationship column has been handled.
                                continue;
                            }
                            if (e.ColumnIndex == _clmnCustReg.Index || e.ColumnIndex == _clmnCustUnreg.Index)
                            {
                                if (e.State == Telerik.WinControls.Enumerations.ToggleState.Off)
                                    return;

                                // Custody rows match by Code containment. The registered or
                                // non-registered branch is picked from the toggled header's
                                // column, the same one the save below uses.
                                var cust = _custodians.FirstOrDefault(x => row.Portfolio.Contains(x.Code));
                                if (cust != null)
                                {
                                    if (e.ColumnIndex == _clmnCustReg.Index)
                                    {
                                        row.CustUnreg = false;
                                        row.PercentCustodyFee = cust.CustodyFee_Reg;
                                    }
                                    else
                                    {
                                        row.CustReg = false;
                                        row.PercentCustodyFee = cust.CustodyFee_NonReg;
                                    }
                                    if (!custodians.Contains(cust))
                                        custodians.Add(cust);
                                }
                                else
                                {
                                    if (e.ColumnIndex == _clmnCustReg.Index)
                                        row.CustUnreg = false;
                                    else
                                        row.CustReg = false;

                                    row.PercentCustodyFee = 0;
                                }
                                continue;
                            }
                            if (e.ColumnIndex == _clmnFeeReg.Index || e.ColumnIndex == _clmnFeeUnreg.Index)
                            {
                                if (e.State == Telerik.WinControls.Enumerations.ToggleState.Off)
                                    return;
                                // Performance fee defaults copy frequency, threshold, fee and
                                // threshold type together from the registered or non-registered
                                // set, chosen again by the toggled header's column.
                                RelFee fee = _relFees.FirstOrDefault(x => row.Portfolio.Contains(x.Rel_Code.Split('_')[0]));
                                if (fee != null)
                                {
                                    if (e.ColumnIndex == _clmnFeeReg.Index)
                                    {
                                        row.FeeUnreg = false;
                                        row.PerfFeeFrequency = fee.RegPerfFrequency;
                                        row.PerfFeeThreshold = fee.RegThreshold;
                                        row.PerfFee = fee.RegPerformanceFee;
                                        row.PerfFeeType = fee.RegThresholdType;
                                    }
                                    else
                                    {
                                        row.FeeReg = false;
                                        row.PerfFeeFrequency = fee.NonRegPerfFrequency;
                                        row.PerfFeeThreshold = fee.NonRegThreshold;
                                        row.PerfFee = fee.NonRegPerformanceFee;
                                        row.PerfFeeType = fee.NonRegThresholdType;
                                    }
                                    if (!relFees.Contains(fee))
                                        relFees.Add(fee);
                                }
                                else
                                {
                                    // Unmatched rows lose only PerfFee and PerfFeeThreshold. Their
                                    // frequency and threshold type keep their earlier values.
                                    if (e.ColumnIndex == _clmnFeeReg.Index)
                                        row.FeeUnreg = false;
                                    else
                                        row.FeeReg = false;

                                    row.PerfFee = null;
                                    row.PerfFeeThreshold = null;
                                }
                            }
                        }
                    }

                    // Each fee column saves in two steps: first a reset call with no value and no
                    // code, then one call per collected fee code. Each reply is checked, and the
                    // first failure is shown and ends the save.
                    if (e.ColumnIndex == _clmnRelReg.Index)
                    {
                        // Relationship-fee saves pass false as the fourth argument. The reset call
                        // is marked by null value and code and a true last argument, while the
                        // per-code calls pass true, false instead.
                        var result = formSvc.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, null, null, false, false, true);
                        if (!CommonUtils.IsDigitsOnly(result))
                        {
                            RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        foreach (var fee in relFees)
                        {
                            // Each code sent is the Rel_Code prefix before the first underscore,
                            // the same key used in matching. The value sent is the registered fee,
                            // converted with ToString.
                            result = formSvc.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, fee.RegisteredAccFee.ToString(),
                                                                        fee.Rel_Code.Split('_')[0], false, true, false);
                            if (!CommonUtils.IsDigitsOnly(result))
                            {
                                RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                                return;
                            }
                        }
                    }
                    else if (e.ColumnIndex == _clmnRelUnreg.Index)
                    {
                        var result = formSvc.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, null, null, false, false, true);
                        if (!CommonUtils.IsDigitsOnly(result))
                        {
                            RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        foreach (var fee in relFees)
                        {
                            // This matches the registered branch except that it sends each
                            // record's non-registered fee.
                            result = formSvc.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, fee.NonRegisteredAccFee.ToString(),
                                                                        fee.Rel_Code.Split('_')[0], false, true, false);
                            if (!CommonUtils.IsDigitsOnly(result))
                            {
                                RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                                return;
                            }
                        }
                    }
                    else if (e.ColumnIndex == _clmnCustReg.Index)
                    {
                        // Custody saves pass true as the fourth argument. They send the
                        // custodian's full Code as the key, not a prefix.
                        var result = formSvc.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, null, null, true, false, true);
                        if (!CommonUtils.IsDigitsOnly(result))
                        {
                            RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        foreach (var fee in custodians)
                        {
                            result = formSvc.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, fee.CustodyFee_Reg.ToString(),
                                                                        fee.Code, true, true, false);
                            if (!CommonUtils.IsDigitsOnly(result))
                            {
                                RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                                return;
                            }
                        }
                    }
                    else if (e.ColumnIndex == _clmnCustUnreg.Index)
                    {
                        var result = formSvc.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, null, null, true, false, true);
                        if (!CommonUtils.IsDigitsOnly(result))
                        {
                            RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        foreach (var fee in custodians)
                        {
                            result = formSvc.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, fee.CustodyFee_NonReg.ToString(),
                                                                        fee.Code, true, true, false);
                            if (!CommonUtils.IsDigitsOnly(result))
                            {
                                RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                                return;
                            }
                        }
                    }
                    else if (e.ColumnIndex == _clmnFeeReg.Index)
                    {
                        // Performance-fee saves use a separate service call. Its reset form passes
                        // null for all five values, and the per-code form sends frequency, fee,
                        // threshold, threshold type and the code prefix together.
                        var result = formSvc.UpdatePortfoliosPerFee(frmMain.GInstance.UserDataBaseName, null, null, null, null, null, false, true);
                        if (!CommonUtils.IsDigitsOnly(result))
                        {
                            RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        foreach (var fee in relFees)
                        {
                            result = formSvc.UpdatePortfoliosPerFee(frmMain.GInstance.UserDataBaseName, fee.RegPerfFrequency, fee.RegPerformanceFee.ToString(),
                                                                    fee.RegThreshold.ToString(), fee.RegThresholdType, fee.Rel_Code.Split('_')[0], true, false);
                            if (!CommonUtils.IsDigitsOnly(result))
                            {
                                RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                                return;
                            }
                        }
                    }
                    else if (e.ColumnIndex == _clmnFeeUnreg.Index)
                    {
                        var result = formSvc.UpdatePortfoliosPerFee(frmMain.GInstance.UserDataBaseName, null, null, null, null, null, false, true);
                        if (!CommonUtils.IsDigitsOnly(result))
                        {
                            RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        foreach (var fee in relFees)
                        {
                            // The non-registered branch sends the NonReg set of frequency, fee,
                            // threshold and type for each collected fee.
                            result = formSvc.UpdatePortfoliosPerFee(frmMain.GInstance.UserDataBaseName, fee.NonRegPerfFrequency, fee.NonRegPerformanceFee.ToString(),
                                                                    fee.NonRegThreshold.ToString(), fee.NonRegThresholdType, fee.Rel_Code.Split('_')[0], true, false);
                            if (!CommonUtils.IsDigitsOnly(result))
                            {
                                RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                                return;
                            }
                        }
                    }
                    else if (e.ColumnIndex == _clmnReviewOverRide.Index)
                    {
                        // The override value follows the header state: On gives true and every
                        // other state gives false.
                        bool newVal = false;
                        if (e.State == Telerik.WinControls.Enumerations.ToggleState.On)
                            newVal = true;
                        var result = formSvc.UpdateOnlyPortfolioOverideAndStatus(frmMain.GInstance.UserDataBaseName, 0, newVal, true);
                        // This reply is judged by whether it contains "Exception" rather than by
                        // the digits-only test. After showing the error, the code still sets every
                        // row's ReviewOverRide to the new value.
                        if (result.Contains("Exception"))
                        {
                            RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }

                        foreach (var row in _results)
                        {
                            row.ReviewOverRide = newVal;
                            // getStatus is called after each row's override flag changes, so it
                            // sees the new value.
                            getStatus(row);
                        }
                    }
                }
            }
            finally
            {
                // Reattaching here balances the removal at the start, so the handler is attached
                // exactly once, including after returns and exceptions.
                grdInstruments.ValueChanged += new EventHandler(this.GrdInstruments_ValueChanged);
            }
        }

        #endregion Checkers
    }
}
