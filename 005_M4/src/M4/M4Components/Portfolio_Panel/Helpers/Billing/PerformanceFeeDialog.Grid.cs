/*
 * Loads saved per-portfolio fee calculation rows from the formulas web service, locks or unlocks
 * the dialog's editing controls, fills the fee-sheet and invoice template lists, and keeps each
 * row's start and end values in step with its statement dates. Every service call returns a byte
 * array that is XML-deserialized into a list, and the list is matched against the in-memory
 * PerformanceFeeRow list _results by portfolio ID, custodial account or the grid's hidden
 * clmnIndex value. Grid cell edits, header check-box toggles and button paths change dates and
 * flags on _results. They then call UpdateStatementDate, UpdateStatementDateBtn or
 * UpdateStartvalueByHWM, which build a filter string, fetch values and write StartValue or
 * EndValue. The header toggle handler detaches the grid's ValueChanged handler while it flips
 * flags in bulk and reattaches it at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.ExportSettings;
using static M4.M4Components.Portfolio_Panel.Helpers.Billing.InvoiceFeesheetTemplateDialog;
using static M4.M4Components.Portfolio_Panel.Helpers.Billing.UploadDataDialog;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class PerformanceFeeDialog : RadForm
    {
        /// <summary>
        /// Copies the saved results for the current calculation ID onto the rows already in
        /// _results, matched by PortfolioID. Saved rows with no matching portfolio are skipped, and
        /// a null reply leaves every row unchanged. Fields not listed here, such as Index,
        /// CustodialAccount or Activities, keep their current values.
        /// </summary>
        private void GetTable()
        {
            byte[] ser;
            using (M4.FormulasService.Service service = new M4.FormulasService.Service())
                ser = service.GetPerfFeeCalculationsDefinitions(frmMain.GInstance.UserDataBaseName, _performanceFeeCalculation.PerformanceFeeCalculationID);
            if (ser != null)
            {
                using (var memStream = new MemoryStream(ser))
                {
                    memStream.Position = 0;
                    var serializer = new XmlSerializer(typeof(List<PerformanceFeeRow>));
                    foreach (var row in (List<PerformanceFeeRow>)serializer.Deserialize(memStream))
                    {
                        // FirstOrDefault means that if two rows share a PortfolioID, only the
                        // first one in the list receives the saved values.
                        var cur = _results.FirstOrDefault(x => x.PortfolioID == row.PortfolioID);
                        if (cur == null) continue;
                        cur.StatementFrom = row.StatementFrom;
                        cur.StatementValueSelect = row.StatementValueSelect;
                        cur.HWMValueSelect = row.HWMValueSelect;
                        cur.StartValue = row.StartValue;
                        cur.StatementTo = row.StatementTo;
                        cur.EndValue = row.EndValue;
                        cur.MWR = row.MWR;
                        cur.TWR = row.TWR;
                        cur.Basis = row.Basis;
                        cur.Threshold = row.Threshold;
                        cur.Eligible = row.Eligible;
                        cur.EligibleProportion = row.EligibleProportion;
                        cur.TotalReturn = row.TotalReturn;
                        cur.EligibleAmount = row.EligibleAmount;
                        cur.FeeAmount = row.FeeAmount;
                        cur.GSTCalculated = row.GSTCalculated;
                        cur.HSTCalculated = row.HSTCalculated;
                        cur.QSTCalculated = row.QSTCalculated;
                        cur.NewHWM = row.NewHWM;
                        cur.FeeSheet = row.FeeSheet;
                        cur.InvoiceNumber = row.InvoiceNumber;
                        cur.InvoiceName = row.InvoiceName;
                    }
                }
            }
        }
        /// <summary>
        /// When IsLocked is true, every editing control is disabled and the label reads "By
        /// &lt;name&gt; | &lt;lockedDate&gt;", with the name defaulting to the signed-in user. When
        /// the form is not locked, lockedDate and name are ignored, the controls are enabled and
        /// the label is set to a single space.
        /// </summary>
        private void LockedComponents(DateTime lockedDate, string name = null)
        {
            if (IsLocked == true)
            {
                // The default is applied only when locking, so an explicit name passed by the
                // caller is shown as given.
                if (name == null) name = frmMain.GInstance.UserName;
                enabledComponents(false);
                lblUnLocked.Text = "By " + name + " | " + lockedDate.ToString();
            }
            else
            {
                enabledComponents(true);
                lblUnLocked.Text = " ";
            }
        }
        /// <summary>
        /// Sets one enabled state on all of the dialog's input controls, buttons and template lists
        /// at once; lblUnLocked is left to the caller.
        /// </summary>
        private void enabledComponents(bool enable)
        {
            cmbPostedBy.Enabled = enable;
            btnSave.Enabled = enable;
            pickerDate.Enabled = enable ;
            chkbxIBR.Enabled = enable;
            chkbxSYNEVEL.Enabled = enable;
            chkbxFCC.Enabled = enable;
            grdInstruments.Enabled = enable;
            btnSave.Enabled = enable;
            numInvoice.Enabled = enable;
            cmbFeeesheets.Enabled = enable;
            cmbInvoices.Enabled = enable;
            btnSaveTemplate.Enabled = enable;
            PickerPeriodFrom.Enabled = enable;
            PickerPeriofTo.Enabled = enable;
            PickerStatementFrom.Enabled = enable;
            PickerStatementTo.Enabled = enable;
            btnDollarValues.Enabled = enable;
            btnPlusMinusFlows.Enabled = enable;
            btnProcentReturns.Enabled = enable;
            btnExportExcel.Enabled = enable;
            btnLookup.Enabled = enable;
            cmbTemplatesIBR.Enabled = enable;
            cmbTemplatesFCC.Enabled = enable;
            cmbTemplatesSYNEVEL.Enabled = enable;
            btnCustodialDataSetup.Enabled = enable;
        }

        /// <summary>
        /// Fetches the definitions stored for one template ID and returns the typeName of the first
        /// entry in the deserialized list. Null is returned only when the service replies with no
        /// bytes.
        /// </summary>
        private string getFileType(int TemplateId)
        {
            byte[] ser;
            using (M4.FormulasService.Service service = new M4.FormulasService.Service())
                ser = service.GetTemplateDefinitions(frmMain.GInstance.UserDataBaseName, TemplateId.ToString());
            if (ser != null)
            {
                using (var memStream = new MemoryStream(ser))
                {
                    memStream.Position = 0;
                    var serializer = new XmlSerializer(typeof(List<TemplateDefinitionResult>));
                    return ((List<TemplateDefinitionResult>)serializer.Deserialize(memStream))[0].typeName;
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds both template combo boxes, each starting with a blank item that is selected, so
        /// index 0 means no template is chosen.
        /// </summary>
        private void ChangeTemplates()
        {
            cmbFeeesheets.Items.Clear();
            cmbFeeesheets.Items.Add("");
            cmbFeeesheets.SelectedIndex = 0;
            cmbInvoices.Items.Clear();
            cmbInvoices.Items.Add("");
            cmbInvoices.SelectedIndex = 0;

            var invTyp = "Invoice";
            var feeTyp = "Feesheet";
            // Contains is a case-sensitive substring test, so a template whose Type holds both
            // words appears in both lists. Each item shows the template Name and carries its Id as
            // the item value.
            foreach (var template in _templates.Where(x => x.Type.Contains(feeTyp)))
                cmbFeeesheets.Items.Add(new RadListDataItem(template.Name, template.Id));
            foreach (var template in _templates.Where(x => x.Type.Contains(invTyp)))
                cmbInvoices.Items.Add(new RadListDataItem(template.Name, template.Id));
        }
        /// <summary>
        /// Opens the activity list for the clicked row's result as a modal dialog and disposes of
        /// it on close. The result is found through the hidden clmnIndex value, not the grid row
        /// position.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            var selectIndex = Convert.ToInt32(grdInstruments.Rows[e.RowIndex].Cells["clmnIndex"].Value);
            var activitys = _results.FirstOrDefault(x => x.Index == selectIndex).Activities;
            using (PerformanceFeeActivityDialog dialog = new PerformanceFeeActivityDialog(activitys))
                dialog.ShowDialog();
        }
        /// <summary>
        /// Returns the result whose Index equals the hidden clmnIndex value of the grid's current
        /// row, or null when no result has that index.
        /// </summary>
        private PerformanceFeeRow CurrentResult()
        {
            var selectIndex = Convert.ToInt32(grdInstruments.CurrentRow.Cells["clmnIndex"].Value);
            return _results.FirstOrDefault(x => x.Index == selectIndex);
        }
        /// <summary>
        /// Dispatches on the column of the current cell. The from-date select column copies the
        /// From picker date and reloads the start value only for rows flagged StatementValueSelect.
        /// The to-date select column copies the To picker date and always reloads the end value.
        /// The value select column reloads the start value, and the high-water-mark select column
        /// copies NewHWM into StartValue.
        /// </summary>
        private void grdInstruments_ValueChanged(object sender, EventArgs e)
        {
            if (grdInstruments.CurrentCell.ColumnIndex == _clmnStatementDateFromSelect.Index)
            {
                // This branch finds the result through the hidden index column, so it does not
                // rely on grid row order matching the list order.
                var selectData = CurrentResult();
                selectData.StatementFrom = PickerStatementFrom.Value;
                if (selectData.StatementValueSelect == true)
                    UpdateStatementDate(false,selectData,true);
            }
            else if (grdInstruments.CurrentCell.ColumnIndex == _clmnStatementDateToSelect.Index)
            {
                var selectData = CurrentResult();
                selectData.StatementTo = PickerStatementTo.Value;
                // This call reads selectData.StatementTo, so the assignment above must come first
                // or the old date would be queried.
                UpdateStatementDate(false,selectData,IsPeriodFrom:false);
            }
            else if (grdInstruments.CurrentCell.ColumnIndex == _clmnStatementValueSelect.Index)
            {
                var selectData = CurrentResult();
                UpdateStatementDate(false,selectData, IsPeriodFrom: true);
            }
            else if (grdInstruments.CurrentCell.ColumnIndex == _clmnHighWaterMarkSelect.Index)
            {
                var selectData = CurrentResult();
                // Uses the row's own NewHWM with no service call, unlike UpdateStartvalueByHWM,
                // which fetches values by date.
                selectData.StartValue = selectData.NewHWM;
            }
        }
        private void GrdInstruments_CellValueChanged(object sender, GridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Each branch negates every row's flag instead of setting it to the header state. For
        /// example, rows flagged [true, false] become [false, true] on either toggle direction.
        /// </summary>
        private void GrdInstruments_HeaderCellToggleStateChanged(object sender, GridViewHeaderCellEventArgs e)
        {
            // Detached so that the bulk changes below do not fire the per-row ValueChanged logic;
            // it is reattached as the last step.
            grdInstruments.ValueChanged -= new EventHandler(grdInstruments_ValueChanged);
            if (e.Column == _clmnStatementDateFromSelect)
            {
                if (e.State == Telerik.WinControls.Enumerations.ToggleState.On)
                {
                    // Toggling on also stamps the From picker date onto every row. Toggling off
                    // only flips the flags and leaves the dates as they are.
                    foreach (var row in _results)
                    {
                        row.StatementDateFromSelect = !row.StatementDateFromSelect;
                        row.StatementFrom = PickerStatementFrom.Value;
                    }
                }
                else
                    foreach (var row in _results)
                        row.StatementDateFromSelect = !row.StatementDateFromSelect;
            }
            else if (e.Column == _clmnStatementDateToSelect)
            {
                if (e.State == Telerik.WinControls.Enumerations.ToggleState.On)
                    UpdateStatementDate(true, null, false);
                else   
                    foreach (var row in _results)
                        row.StatementDateToSelect = !row.StatementDateToSelect;
            }
            else if (e.Column == _clmnStatementValueSelect)
            {
                if (e.State == Telerik.WinControls.Enumerations.ToggleState.On)
                {
                    // The flags are flipped before the call, but UpdateStatementDate with isAll
                    // set reloads start values for every row at the From picker date, whatever its
                    // flag.
                    foreach (var row in _results)
                        row.StatementValueSelect = !row.StatementValueSelect;
                    UpdateStatementDate(true, null, true);
                }
                else
                    foreach (var row in _results)
                        row.StatementValueSelect = !row.StatementValueSelect;
            }
            else if (e.Column == _clmnHighWaterMarkSelect)
            {
                if (e.State == Telerik.WinControls.Enumerations.ToggleState.On)
                {
                    // Both directions only flip HWMValueSelect; no high-water-mark values are
                    // fetched here.
                    foreach (var row in _results)
                        row.HWMValueSelect = !row.HWMValueSelect;
                }
                else
                    foreach (var row in _results)
                        row.HWMValueSelect = !row.HWMValueSelect;
            }
            grdInstruments.ValueChanged += new EventHandler(grdInstruments_ValueChanged);
        }
        private void grdInstruments_CellValidated(object sender, CellValidatedEventArgs e)
        {
            // Row index -1 is not a data row, so it returns before DataBoundItem is read.
            if (e.RowIndex == -1) return;

            // The row's own item is used, so a sorted or filtered grid edits the right result.
            var item = e.Row.DataBoundItem as PerformanceFeeRow;
            if (e.Column == _clmnStatementDateFrom)
            {
                // After the from date is edited, the start value is refreshed only for rows
                // flagged to take it from the statement.
                if (item.StatementValueSelect == true) 
                    UpdateStatementDate(false, item, true);
            }
            else if (e.Column == _clmnStatementDateTo)
                UpdateStatementDate(false, item, false);
        }
        private void grdInstruments_CellValidating(object sender, CellValidatingEventArgs e)
        {
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted literal of the filter string;
        /// null becomes an empty string. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        /// <summary>
        /// Builds a filter for the end-of-month values service and writes the returned portfolio
        /// values into StartValue when IsPeriodFrom is true, otherwise into EndValue. With isAll,
        /// every row in _results is queried at the matching picker date. Without it, only item is
        /// queried, at its own StatementFrom or StatementTo.
        /// </summary>
        private void UpdateStatementDate(bool isAll, PerformanceFeeRow item, bool IsPeriodFrom)
        {
            string where = null;
            if (isAll)
            {
                // The To picker is used when loading end values and the From picker when loading
                // start values.
                var InDate = IsPeriodFrom == false ? PickerStatementTo.Value.ToString("yyyy-MM-dd") : PickerStatementFrom.Value.ToString("yyyy-MM-dd");
                var sb = new StringBuilder("Date = '" + InDate + "' AND CustodialAccountNumber IN (");
                foreach (var row in _results)
                {
                    sb.Append("'" + SqlQuote(row.CustodialAccount) + "', ");
                    // For the end-value bulk path, this loop also flips each row's to-date flag
                    // and sets its StatementTo to the picker date.
                    if(IsPeriodFrom == false)
                    {
                        row.StatementDateToSelect = !row.StatementDateToSelect;
                        row.StatementTo = PickerStatementTo.Value;
                    }
                }
                where = sb.ToString().Substring(0, sb.Length - 2) + ")";
            }else
                if(IsPeriodFrom == true)
                    where = "Date = '" + item.StatementFrom.ToString("yyyy-MM-dd") + "' AND CustodialAccountNumber = '" + SqlQuote(item.CustodialAccount) + "'";
                else
                    where = "Date = '" + item.StatementTo.ToString("yyyy-MM-dd") + "' AND CustodialAccountNumber = '" + SqlQuote(item.CustodialAccount) + "'";
            
            byte[] ser;
            using (M4.FormulasService.Service service = new M4.FormulasService.Service())
                ser = service.GetPortfolioEomValues(frmMain.GInstance.UserDataBaseName, where);
            var result = Encoding.ASCII.GetString(ser);
            List<CsvFilePortfolioEomValues> results = null;
            using (var memStream = new MemoryStream(ser))
            {
                memStream.Position = 0;
                var serializer = new XmlSerializer(typeof(List<CsvFilePortfolioEomValues>));
                results = (List<CsvFilePortfolioEomValues>)serializer.Deserialize(memStream);
            }
            // Rows are matched by custodial account, and a row with no returned value is set to 0
            // rather than keeping its old value.
            if(isAll == true)
            {
                if(IsPeriodFrom == true)
                {
                    foreach (var row in _results)
                    {
                        var value = results.FirstOrDefault(x => x.CustodialAccountNumber == row.CustodialAccount);
                        if (value != null)
                            row.StartValue = value.PortfolioValue;
                        else
                            row.StartValue = 0;
                    }
                }else
                {
                    foreach (var row in _results)
                    {
                        var value = results.FirstOrDefault(x => x.CustodialAccountNumber == row.CustodialAccount);
                        if (value != null)
                            row.EndValue = value.PortfolioValue;
                        else
                            row.EndValue = 0;
                    }
                }
            }
            
            else
            {
                // The first returned value is applied to the first row in _results with that
                // custodial account, found again by account rather than taken from item.
                if (results.Count > 0)
                {
                    var row = _results.FirstOrDefault(x => x.CustodialAccount == results[0].CustodialAccountNumber);
                    if(IsPeriodFrom == true)
                        row.StartValue= results[0].PortfolioValue;
                    else
                        row.EndValue = results[0].PortfolioValue;
                }
                else
                {
                    // With no value returned for the date, item's start or end value is reset to
                    // 0.
                    if(item != null)
                        if (IsPeriodFrom == true)
                            item.StartValue = 0;
                        else 
                            item.EndValue = 0;
                }
            }
        }
       
        /// <summary>
        /// Reloads StartValue from stored high-water marks for rows flagged HWMValueSelect, with
        /// one service call per distinct StatementFrom date. Each call receives the date and a
        /// comma-separated list of portfolio IDs closed with a parenthesis. Returned values are
        /// matched by Id, and rows with no match get 0.
        /// </summary>
        private void UpdateStartvalueByHWM()
        {
            string where = null;
            var sb = new StringBuilder("");
      
            // The grouping key is the exact StatementFrom value, so rows whose dates differ only
            // in time of day fall into separate groups.
            var grp = _results
    .Where(x => x.HWMValueSelect == true)
    .GroupBy(element => element.StatementFrom)
    .ToDictionary(
        group => group.Key,
        group => group.ToList());

            foreach (var dt in grp.Keys)
            {
                var items = grp[dt];
                foreach (var item in items)
                {
                    // Appends this group's portfolio IDs to sb, which is created once before the
                    // loop.
                    sb.Append(string.Format("{0}, ", item.PortfolioID));
                }

                where = sb.ToString().Substring(0, sb.Length - 2) + ")";

                byte[] ser;
            using (M4.FormulasService.Service service = new M4.FormulasService.Service())
                ser = service.GetHWMByDate(frmMain.GInstance.UserDataBaseName, dt.ToString("yyyy-MM-dd"), where);
            var result = Encoding.ASCII.GetString(ser);
            List<RICSymbols.IdWithValue> results = null;
            using (var memStream = new MemoryStream(ser))
            {
                memStream.Position = 0;
                var serializer = new XmlSerializer(typeof(List<RICSymbols.IdWithValue>));
                results = (List<RICSymbols.IdWithValue>)serializer.Deserialize(memStream);
            }
            // Only the rows of the current date group are updated from this reply.
            foreach (var row in items)
            {
                var value = results.FirstOrDefault(x => x.Id == row.PortfolioID);
                if (value != null)
                    row.StartValue = value.Value;
                else
                    row.StartValue = 0;
            }
        }
        }

        /// <summary>
        /// Bulk variant driven by the row flags rather than by a single row. For start values it
        /// first stamps the From picker date on rows flagged StatementDateFromSelect and then
        /// queries rows flagged StatementValueSelect. For end values it sets StatementTo on rows
        /// flagged StatementDateToSelect and queries them. The query always uses the picker date,
        /// not each row's own date.
        /// </summary>
        private void UpdateStatementDateBtn( bool IsPeriodFrom)
        {
            string where = null;

            var InDate = IsPeriodFrom == false ? PickerStatementTo.Value.ToString("yyyy-MM-dd") : PickerStatementFrom.Value.ToString("yyyy-MM-dd");
            var sb = new StringBuilder("Date = '" + InDate + "' AND CustodialAccountNumber IN (");

            // updateRow is a deferred query, so it is re-evaluated by Count and by each loop. It
            // stays consistent here because no selection flag changes in between.
            var updateRow = IsPeriodFrom == true ? _results.Where(x => x.StatementValueSelect == true) : _results.Where(x => x.StatementDateToSelect == true);
            if (IsPeriodFrom == true)
                foreach (var row in _results.Where(x => x.StatementDateFromSelect == true))
                    row.StatementFrom = PickerStatementFrom.Value;
            
            // Returns before any service call when no row is selected.
            if (updateRow.Count() == 0) return;

            foreach (var row in updateRow)
            {
                sb.Append("'" + SqlQuote(row.CustodialAccount) + "', ");
                if (IsPeriodFrom == false)
                    row.StatementTo = PickerStatementTo.Value;
            }
            where = sb.ToString().Substring(0, sb.Length - 2) + ")";

            byte[] ser;
            using (M4.FormulasService.Service service = new M4.FormulasService.Service())
                ser = service.GetPortfolioEomValues(frmMain.GInstance.UserDataBaseName, where);
            var result = Encoding.ASCII.GetString(ser);
            List<CsvFilePortfolioEomValues> results = null;
            using (var memStream = new MemoryStream(ser))
            {
                memStream.Position = 0;
                var serializer = new XmlSerializer(typeof(List<CsvFilePortfolioEomValues>));
                results = (List<CsvFilePortfolioEomValues>)serializer.Deserialize(memStream);
            }
            // Rows with no returned value for their custodial account are set to 0.
            if (IsPeriodFrom == true)
            {
                foreach (var row in updateRow)
                {
                    var value = results.FirstOrDefault(x => x.CustodialAccountNumber == row.CustodialAccount);
                    if (value != null)
                        row.StartValue = value.PortfolioValue;
                    else
                        row.StartValue = 0;
                }
            }
            else
            {
                foreach (var row in updateRow)
                {
                    var value = results.FirstOrDefault(x => x.CustodialAccountNumber == row.CustodialAccount);
                    if (value != null)
                        row.EndValue = value.PortfolioValue;
                    else
                        row.EndValue = 0;
                }
            }
        }
    }
}
