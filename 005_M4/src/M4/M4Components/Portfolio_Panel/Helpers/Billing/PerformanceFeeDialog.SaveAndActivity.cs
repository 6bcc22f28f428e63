/*
 * Saves a performance fee calculation and its rows through the FormulasService web service, and
 * keeps the dialog's calculation list, date list and year/month tree in step with it. It also
 * writes fee sheet and invoice CSV files into template folders and loads cash-flow activities into
 * the result rows. btnSave_Click serializes the header to XML and sends it synchronously, then
 * sends the rows asynchronously through the _service field, using the returned or existing ID.
 * CreateNode files the calculation under year and month nodes of _trvStructure. Activity loading
 * either reads stored activities or runs a custodial data scheduler event whose Finished callback
 * feeds WorkWithViewActivity, which recalculates matching rows and saves activities not already
 * stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using CsvHelper;
using CsvHelper.Configuration;
using CutomUI;
using M4.Forms;
using Talnetor.Api.Models;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    /// <summary>
    /// Диалоговое окно, для Perf Fee
    /// </summary>
    public partial class PerformanceFeeDialog : RadForm
    {
        #region Methods


        /// <summary>
        /// Checks the name and builds a new PerformanceFeeCalculation from the form controls, then
        /// saves the header and its rows. A new calculation gets its ID from the service reply. An
        /// update must get the reply "1". Any other reply is shown as error text, the loading state
        /// is cleared and nothing is added to the lists.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                RadMessageBox.Show("Name should be fill", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            StartLoading(true, true);

            // Takes a snapshot of _results so that the ID set later is applied to exactly the rows
            // that are serialized.
            List<PerformanceFeeRow> rows = _results.ToList();

            var id = 0;
            // A new locked calculation is stamped with the current time, and an unlocked one gets
            // DateTime.MinValue. On update the stored date replaces either value, so toggling the
            // lock while editing keeps the earlier lock date.
            var LockedStatusDate = IsLocked ? DateTime.Now : DateTime.MinValue;
            if (_isUpdate)
            {
                id = _performanceFeeCalculation.PerformanceFeeCalculationID;
                LockedStatusDate = _performanceFeeCalculation.LastLockedStatusDate;

            }

            // The field is replaced by a fresh object. The ID is 0 for a new calculation and is
            // overwritten by the service result. When unlocked, LastLockedStatusBy holds the
            // literal text "null", not a null reference.
            _performanceFeeCalculation = new PerformanceFeeCalculation
            {
                Date = pickerDate.Value,
                PostedBy = (int)cmbPostedBy.SelectedItem.Value,
                LockedStatus = IsLocked,
                LastLockedStatusBy = IsLocked ? frmMain.GInstance.UserName : "null",
                LastLockedStatusDate = LockedStatusDate,
                PerformanceFeeCalculationID = id,

                Invoice = (int)numInvoice.Value,
                PeriodFrom = PickerPeriodFrom.Value,
                PeriodTo = PickerPeriofTo.Value,
                StatementFrom = PickerStatementFrom.Value,
                StatementTo = PickerStatementTo.Value,
                Name = txtName.Text
            };
            // One stream is reused, first for the header and then for the rows, which is why it is
            // emptied with SetLength(0) before the second serialization.
            using (MemoryStream memoryStreamdef = new MemoryStream())
            {
                using (FormulasService.Service _datamanager = new FormulasService.Service())
                {
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(PerformanceFeeCalculation));
                        serializer.Serialize(memoryStreamdef, _performanceFeeCalculation);
                    }
                    catch (Exception ex)
                    {
                    }

                    // Serialize leaves the position at the end, so the stream is rewound before
                    // its whole content is copied into packData.
                    memoryStreamdef.Position = 0;
                    byte[] packData = new byte[memoryStreamdef.Length];
                    memoryStreamdef.Read(packData, 0, (int)memoryStreamdef.Length);
                    string result=null;
                    if (!_isUpdate)
                    {
                        result = _datamanager.SavePerfFeeCalculations(frmMain.GInstance.UserDataBaseName, packData);
                        // A digit-only reply is the new ID: for example "42" becomes 42. Any other
                        // text is treated as an error message.
                        if (result.All(char.IsDigit))
                        {
                            _performanceFeeCalculation.PerformanceFeeCalculationID = Convert.ToInt32(result);
                        }
                        else
                        {
                            RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            StartLoading(false, true);
                            return;
                        }

                        // Each row is stamped with the header's ID before serialization, so the
                        // rows are saved against this calculation.
                        foreach (var item in rows)
                        {
                            item.PerformanceFeeCalculationID = _performanceFeeCalculation.PerformanceFeeCalculationID;
                        }

                        try
                        {

                            memoryStreamdef.SetLength(0);

                            XmlSerializer serializer = new XmlSerializer(typeof(List<PerformanceFeeRow>));
                            serializer.Serialize(memoryStreamdef, rows);
                        }
                        catch (Exception ex)
                        {
                        }

                        memoryStreamdef.Position = 0;
                        packData = new byte[memoryStreamdef.Length];
                        memoryStreamdef.Read(packData, 0, (int)memoryStreamdef.Length);

                        // The rows go through the asynchronous _service field, not the local
                        // _datamanager, so this method continues without waiting for that save.
                        _service.SavePerfFeeCalculationsDefinitionsAsync(frmMain.GInstance.UserDataBaseName, packData, false);

                    }
                    else 
                    {
                        // This is the same service call as for a new calculation, but on update
                        // success is signalled only by the exact reply "1".
                        result = _datamanager.SavePerfFeeCalculations(frmMain.GInstance.UserDataBaseName, packData);

                        if(result!="1")
                        {
                            RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            StartLoading(false, true);
                            return;
                        }

                        // _oldDate.Value is read only when _oldDate has a value; otherwise no old
                        // name is looked up.
                        var oldName = _oldDate.HasValue ? _oldDate.Value.ToString("yyyy/MM/dd") : null;
                        // Finds statement tree nodes named after the old date in yyyy/MM/dd form,
                        // for example 2023/05/31. The query is lazy and is evaluated again each
                        // time it is counted or enumerated.
                        var node = _nodesCRM2Statements.Where(x => x.Name == oldName);

                        if (_oldDate.HasValue)
                        {
                            // The statement is renamed only when the date changed and exactly one
                            // node carries the old name. With zero or several matches, neither the
                            // server definition nor the tree is touched.
                            if (_oldDate.Value.Date != _performanceFeeCalculation.Date && node.Count() > 0 && node.Count() == 1)
                            {
                                // The matching node's data is expected to be a
                                // ctlBilling.CRM2StatementRow. Its ID is used to rename the
                                // server-side definition to the new date in the same yyyy/MM/dd
                                // format.
                                var CRM2statement = node.First().data as ctlBilling.CRM2StatementRow;
                                result = _datamanager.UpdateCRM2StatementDefinitionName(frmMain.GInstance.UserDataBaseName, CRM2statement.CRM2StatementID.ToString(),
                                        _performanceFeeCalculation.Date.ToString("yyyy/MM/dd"));

                                // The tree node is renamed between BeginUpdate and EndUpdate so
                                // the tree redraws once, and the node keeps matching the server
                                // name.
                                _trvStructure.BeginUpdate();
                                node.First().Name = _performanceFeeCalculation.Date.ToString("yyyy/MM/dd");
                                _trvStructure.EndUpdate();
                            }
                        }



                        try
                        {

                            memoryStreamdef.SetLength(0);

                            XmlSerializer serializer = new XmlSerializer(typeof(List<PerformanceFeeRow>));
                            serializer.Serialize(memoryStreamdef, rows);
                        }
                        catch (Exception ex)
                        {
                        }

                        memoryStreamdef.Position = 0;
                        packData = new byte[memoryStreamdef.Length];
                        memoryStreamdef.Read(packData, 0, (int)memoryStreamdef.Length);
                        _service.SavePerfFeeCalculationsDefinitionsAsync(frmMain.GInstance.UserDataBaseName, packData, false);
                    }
                }
            }

            // The in-memory list keeps at most one calculation per date: any entry with the same
            // date, or with the previous date on an update, is dropped before the new one is added.
            _performanceFeeCalculationList.RemoveAll(x => x.Date == pickerDate.Value || (_isUpdate && _oldDate.HasValue && x.Date == _oldDate.Value.Date));
            _performanceFeeCalculationList.Add(_performanceFeeCalculation);

            // _dates holds each date once, so saving a second calculation on the same date adds
            // nothing here.
            if (!_dates.Contains(pickerDate.Value))
            {
                _dates.Add(pickerDate.Value);
            }
        }

        /// <summary>
        /// Files the current calculation in the tree under root, then year, then month. On update
        /// with an unchanged date it only relabels _node and swaps its data. When the date changed,
        /// it detaches _node and prunes any month or year left empty, then inserts as for a new
        /// calculation. Each parent is updated in both its Nodes and its Childs list in parallel;
        /// lookups below search Childs by Name, so a node added to only one list would not be found
        /// or would not be shown.
        /// </summary>
        private void CreateNode()
        {
            _trvStructure.BeginUpdate();

            // The second top-level node is the root under which calculations are filed.
            var root = _trvStructure.Nodes[1] as ExxNode;
            if (_isUpdate)
            {
                if (_oldDate.HasValue)
                {
                    // The old date is compared by its date part with the calculation date.
                    if (_oldDate.Value.Date == _performanceFeeCalculation.Date) //Обновление
                    {
                        _node.Name = txtName.Text;
                        _node.Text = txtName.Text;


                        _node.data = _performanceFeeCalculation;
                        // EndUpdate is called before the early return so BeginUpdate stays
                        // balanced.
                        _trvStructure.EndUpdate();
                        return;
                    }
                }

                // The parent references are taken before _node is removed from them.
                var monthNode = _node.Parent as ExxNode;
                var yearNode = _node.Parent.Parent as ExxNode;

                monthNode.Nodes.Remove(_node);
                monthNode.Childs.Remove(_node);

                // A month is dropped only when no calculation remains in it. The year check runs
                // in both cases, but removes the year only when it has no months left.
                if (monthNode.Nodes.Count == 0)
                {
                    yearNode.Nodes.Remove(monthNode);
                    yearNode.Childs.Remove(monthNode);
                }

                if (yearNode.Nodes.Count == 0)
                {
                    root.Nodes.Remove(yearNode);
                    root.Childs.Remove(yearNode);
                }
            }

            // The Tag "performanceFeeCalculation" and the checkbox set calculation nodes apart
            // from the "year" and "month" group nodes, which have no checkbox.
            var node = new ExxNode(txtName.Text, InstrumentPanelEntityType.Symbol)
            {
                ImageIndex = _trvStructure.ImageList.Images.Count + 2,
                Tag = "performanceFeeCalculation",
                CheckType = CheckType.CheckBox,
                data = _performanceFeeCalculation
            };

            DateTime date = _performanceFeeCalculation.Date;

            // The month node is named with the Month enum name of date.Month. The lookup at the
            // existing year uses the same conversion, so names match. This node is built in
            // advance but attached only when no month of that name exists.
            var newMonthNode = new  ExxNode(((Month)date.Month).ToString(),
                InstrumentPanelEntityType.ConstNode)
            {
                CheckType = CheckType.None,
                Tag = "month"
            };


            // Years are matched by their four-digit text, for example "2023" for any date in that
            // year.
            var existingYearNode = root.Childs.FirstOrDefault(x => x.Name == date.Year.ToString());
            if (existingYearNode != null)
            {
                var existingMonthNode = existingYearNode.Childs.FirstOrDefault(x => x.Name == ((Month)date.Month).ToString());
                if (existingMonthNode != null)
                {
                    existingMonthNode.Childs.Add(node);
                    existingMonthNode.Nodes.Add(node);
                }
                else
                {
                    existingYearNode.Childs.Add(newMonthNode);
                    newMonthNode.Childs.Add(node);

                    existingYearNode.Nodes.Add(newMonthNode);
                    newMonthNode.Nodes.Add(node);
                }
            }
            else
            {
                // With no year node yet, a new year, a new month and the calculation are chained
                // and attached together.
                var newYearNode = new ExxNode(date.Year.ToString(), InstrumentPanelEntityType.ConstNode)
                {
                    CheckType = CheckType.None,
                    Tag = "year"
                };

                root.Childs.Add(newYearNode);
                newYearNode.Childs.Add(newMonthNode);
                newMonthNode.Childs.Add(node);

                root.Nodes.Add(newYearNode);
                newYearNode.Nodes.Add(newMonthNode);
                newMonthNode.Nodes.Add(node);
            }

            _trvStructure.EndUpdate();

        }
        

        /// <summary>
        /// Writes CSV files of _results for the selected fee sheet template, the selected invoice
        /// template, or both; index 0 in either combo means none. A first dialog sets the policy
        /// for existing files: 0 overwrite, 1 create a new file under a numbered name, 2 ignore, 3
        /// ask for each. Missing folders and templates without rows are collected and reported at
        /// the end.
        /// </summary>
        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            if (cmbFeeesheets.SelectedIndex == 0 && cmbInvoices.SelectedIndex == 0)
            {
                RadMessageBox.Show("You don't select feesheet or invoce template", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            int choise;
            int secondaryChoise;
            string showError = "";
            string showPathError = "";

            using (var choiceDialog = new frmSelectFromComboBox(new[] { "Overwrite All", "Create new file All", "Ignore all", "Ask for each" }, "File with the same name"))
            {
                // choise keeps these indexes for the whole run. A per-file answer of "All" can
                // change it for the files that follow.
                choise = choiceDialog.GetSelectedIndex();
            }

            if (cmbFeeesheets.SelectedIndex > 0)
            {
                var templateId = (int)cmbFeeesheets.SelectedItem.Value;
                // Each definition supplies a target folder and a portfolio name. A missing folder
                // is listed in showPathError and its template is skipped.
                var CSVtemplates = GetTemplateDefinitions(templateId, true);
                foreach (var template in CSVtemplates)
                {
                    if (!Directory.Exists(template.Path))
                    {
                        showPathError += template.Path + "\n";
                        continue;
                    }

                    // Fee sheet rows are those whose Portfolio equals the template name exactly.
                    // The file is named from the first row's FeeSheet value as it stands, with no
                    // extension added.
                    var rows = _results.Where(x => x.Portfolio.Equals(template.Name));
                    if (rows.Count() > 0)
                    {
                        var filePath = template.Path + "\\" + rows.First().FeeSheet;
                        // With choise 0 this block is skipped, and the StreamWriter below
                        // truncates and overwrites the existing file.
                        if (File.Exists(filePath) && choise > 0)
                        {
                            if (choise == 3)
                            {
                                using (var fileChoiceDialog = new frmSelectFromComboBox(new[] { "Overwrite", "Create new file", "Ignore", "Overwrite All", "Create new file All", "Ignore All" }, rows.First().Portfolio))
                                {
                                    fileChoiceDialog.Width += 300;
                                    secondaryChoise = fileChoiceDialog.GetSelectedIndex();
                                }
                                // Answers 0 to 2 apply to this file only. Answer 0, Overwrite,
                                // falls through: choise is still 3, so neither branch below
                                // applies and the file is overwritten.
                                if (secondaryChoise == 1)
                                {
                                    filePath = getUniguePathFull(filePath);
                                }
                                else if (secondaryChoise == 2)
                                {
                                    continue;
                                }
                                else if (secondaryChoise > 2)
                                {
                                    // The "All" answers 3 to 5 become the new policy. For example,
                                    // 4 "Create new file All" sets choise to 1 for this file and
                                    // every later one, with no further prompts.
                                    choise = secondaryChoise - 3;
                                }
                            }
                            if (choise == 1)
                            {
                                filePath = getUniguePathFull(filePath);
                            }
                            else if (choise == 2)
                            {
                                continue;
                            }
                        }
                        // The continue inside the using block skips the showError line. Only
                        // templates with no matching rows reach it and are listed.
                        using (var streamWriter = new StreamWriter(filePath))
                        using (var csvWriter = new CsvWriter(streamWriter, System.Globalization.CultureInfo.InvariantCulture, false))
                        {
                            // Columns come from PerformanceFeeRowMap. InvariantCulture keeps
                            // number formatting independent of the user's locale.
                            csvWriter.Context.RegisterClassMap<PerformanceFeeRowMap>();
                            csvWriter.WriteRecords(rows);
                            continue;
                        }
                    }
                    showError += template.Name + "\n";
                }
            }
            
            if (cmbInvoices.SelectedIndex > 0)
            {
                var templateId = (int)cmbInvoices.SelectedItem.Value;

                foreach (var template in GetTemplateDefinitions(templateId, false))
                {
                    if (!Directory.Exists(template.Path))
                    {
                        showPathError += template.Path + "\n";
                        continue;
                    }

                    // An invoice template matches on the part of its name before the first
                    // underscore: "ABC_Q1" gives "ABC". Rows then need a Portfolio containing that
                    // text and a nonzero InvoiceNumber.
                    var name = template.Name.Split('_')[0];
                    var rows = _results.Where(x => x.Portfolio != null && x.Portfolio.Contains(name) && x.InvoiceNumber != 0);
                    if (rows.Count() > 0)
                    {
                        // Invoice files are named from the first row's InvoiceName with ".csv"
                        // appended.
                        var filePath = template.Path + "\\" + rows.First().InvoiceName + ".csv";
                        if (File.Exists(filePath) && choise > 0)
                        {
                            if (choise == 3)
                            {
                                // This follows the same per-file choice rules as the fee sheet
                                // loop. The dialog is titled with the template name.
                                using (var fileChoiceDialog = new frmSelectFromComboBox(new[] { "Overwrite", "Create new file", "Ignore", "Overwrite All", "Create new file All", "Ignore All" }, template.Name))
                                {
                                    secondaryChoise = fileChoiceDialog.GetSelectedIndex();
                                }
                                if (secondaryChoise == 1)
                                {
                                    filePath = getUniguePathFull(filePath);
                                }
                                else if (secondaryChoise == 2)
                                {
                                    continue;
                                }
                                else if (secondaryChoise > 2)
                                {
                                    choise = secondaryChoise - 3;
                                }
                            }
                            if (choise == 1)
                            {
                                filePath = getUniguePathFull(filePath);
                            }
                            else if (choise == 2)
                            {
                                continue;
                            }
                        }
                        using (var streamWriter = new StreamWriter(filePath))
                        using (var csvWriter = new CsvWriter(streamWriter, System.Globalization.CultureInfo.InvariantCulture, false))
                        {
                            csvWriter.Context.RegisterClassMap<PerformanceFeeRowMap>();
                            csvWriter.WriteRecords(rows);
                            continue;
                        }
                    }
                    showError += template.Name + "\n";
                }
            }

            // Both warnings come first. "Files saved" is shown in every case, even when some
            // templates were skipped.
            if (!string.IsNullOrEmpty(showPathError))
            {
                RadMessageBox.Show("This pathes is wrong\n" + showPathError, "Warning dialog", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }

            if (!string.IsNullOrEmpty(showError))
            {
                RadMessageBox.Show("This Feesheets and invoices don't find on the table\n" + showError, "Warning dialog", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }
            RadMessageBox.Show("Files saved", "Save dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
        }

        /// <summary>
        /// Asks the service for template definitions in XML form and deserializes them into a list.
        /// isFeeSheet and its negation are passed as the two kind flags, so one call requests
        /// exactly one kind.
        /// </summary>
        private List<InvoiceFeesheetTemplateDialog.CsvFeeSheetOrInvoiceTemplate> GetTemplateDefinitions(int Id, bool isFeeSheet)
        {
            byte[] packData;
            // This local service shadows the _service field and is disposed as soon as the call
            // returns.
            using (var _service = new FormulasService.Service())
            {
                packData = _service.GetFeeSheetOrInvoiceTemplateDefinitions(frmMain.GInstance.UserDataBaseName, Id, isFeeSheet, !isFeeSheet);
            }
            var s = System.Text.Encoding.ASCII.GetString(packData);

            List<InvoiceFeesheetTemplateDialog.CsvFeeSheetOrInvoiceTemplate> resultIFTD;
            if (packData != null)
            {
                using (var ms = new MemoryStream(packData))
                {
                    ms.Position = 0; //Отматываем в начало

                    XmlSerializer serializer = new XmlSerializer(typeof(List<InvoiceFeesheetTemplateDialog.CsvFeeSheetOrInvoiceTemplate>));
                    resultIFTD = (List<InvoiceFeesheetTemplateDialog.CsvFeeSheetOrInvoiceTemplate>)serializer.Deserialize(ms);
                }
            }
            else
            {
                return null;
            }
            return resultIFTD;
        }

        /// <summary>
        /// Adds "(n)" before the last four characters, counting up from 1 until no file has that
        /// name. For example, if Fund.csv and Fund(1).csv exist, the result is Fund(2).csv. A path
        /// that does not exist is returned unchanged. The four-character cut fits a dot and three
        /// letters, as in ".csv".
        /// </summary>
        private string getUniguePathFull(string pathFullOriginal)
        {
            var counter = 0;
            var pathFull = pathFullOriginal;
            while (File.Exists(pathFull))
            {
                counter++;
                pathFull = pathFullOriginal.Insert(pathFullOriginal.Length - 4, "(" + counter + ")");
            }
            return pathFull;
        }

        /// <summary>
        /// Runs the dollar-value refresh in order: statement dates for both flag values, then start
        /// values from HWM, then the invoice values.
        /// </summary>
        private void btnDollarValues_Click(object sender, EventArgs e)
        {
            UpdateStatementDateBtn(true);
            UpdateStatementDateBtn(false);
            
            UpdateStartvalueByHWM();

            ChangeInvoive();
        }

        /// <summary>
        /// Loads flows either from stored activities or from custodial files. In the file mode,
        /// each template combo with a selection starts its own scheduler event with the file type
        /// that belongs to its template, so up to three events can run.
        /// </summary>
        private void btnPlusMinusFlows_Click(object sender, EventArgs e)
        {
            // Without file data, transactions come from the stored activities.
            if (!chkbxFilesData.Checked)
            {
                NewEvent_Start(0, null);
                return;
            }

            // In file mode at least one template must be chosen; the request is refused when all
            // three combos are at index 0.
            if (cmbTemplatesIBR.SelectedIndex == 0 && cmbTemplatesFCC.SelectedIndex == 0 && cmbTemplatesSYNEVEL.SelectedIndex == 0)
            {
                RadMessageBox.Show("If you select Files Data, you should select from 1 to 3 before click this button", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // The template lists hold no blank entry, so -1 is the only unselected index.
            if (cmbTemplatesIBR.SelectedIndex > -1)
            {
                var templateId = (int)cmbTemplatesIBR.SelectedItem.Value;
                NewEvent_Start(templateId, getFileType(templateId));
            }


            if (cmbTemplatesFCC.SelectedIndex > -1)
            {
                var templateId = (int)cmbTemplatesFCC.SelectedItem.Value;
                NewEvent_Start(templateId, getFileType(templateId));
            }

            if (cmbTemplatesSYNEVEL.SelectedIndex > -1)
            {
                var templateId = (int)cmbTemplatesSYNEVEL.SelectedItem.Value;
                NewEvent_Start(templateId, getFileType(templateId));
            }
        }

        /// <summary>
        /// Загрузка custodial data и поиск по ним.
        /// </summary>
        /// <param name="TemplateId">id шаблона custodial data</param>
        /// <param name="FileType"> тип файла custodial data</param>
        private void NewEvent_Start(int TemplateId, string FileType)
        {
            StartLoading(true, false);
            // Custodial files are filtered by file type and by a Date within the statement range,
            // both ends included.
            List<CustodialDataPath> paths = _custodialDataPathes.Where(x => x.Type == FileType && x.Date >= PickerStatementFrom.Value && x.Date <= PickerStatementTo.Value).ToList();

            if (paths.Count == 0 && chkbxFilesData.Checked)
            {
                RadMessageBox.Show("Files didn't find", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                StartLoading(false, false);
                return;
            }

            // In stored mode the activities go straight to WorkWithViewActivity, which clears the
            // loading state when it ends.
            if (!chkbxFilesData.Checked)
            {
                WorkWithViewActivity(GetTransactions());
                return;
            }

            EventSchedule evntSchedule = new EventSchedule();
            // The custodian name is taken from the first matching file only. minDate receives the
            // From date and maxDate the To date.
            evntSchedule.CustodianName = paths[0].CustodianName;
            evntSchedule.maxDate = PickerStatementTo.Value;
            evntSchedule.minDate = PickerStatementFrom.Value;
            evntSchedule.TemplateId = TemplateId;
            evntSchedule.TypeName = FileType;

            // Each matching file is passed to the event as a StructuredSymbol that carries its
            // full path.
            List<CommonObjects.StructuredSymbol> listSS = new List<CommonObjects.StructuredSymbol>();
            foreach (var path in paths)
            {
                listSS.Add(new CommonObjects.StructuredSymbol { FullPath = path.Path });
            }

            // The factory result is cast with as to a CustodialDataEvent, whose progress bar, flag
            // and Finished handler are set next.
            var eventSched = ctlScheduler.SchedulerEvent.GetInstance(new SchedulerEventInfo
            {
                ComponentType = ComponentType.CustodialData,
                ItemName = "Instruments",
                ItemData = listSS,
                ScheduleInfo = evntSchedule
            }, frmMain.GInstance.DataManager, null) as ctlScheduler.CustodialDataEvent;

            var pb = new ctlProgressBar
            {
                BorderStyle = BorderStyle.FixedSingle,
                DoNotCenter = true,
                Title = "ProgessBar",
                Width = 60
            };

            eventSched.ProgressBar = pb;
            eventSched.IsPerformanceFee = true;
            // The handler is attached before Run, so the transactions it produces reach
            // NewEvent_Finished.
            eventSched.Finished += NewEvent_Finished;
            eventSched.Run();
        }

        private void NewEvent_Finished(List<Transaction> transactions)
        {
            // Each Transaction is converted to a ViewActivity, so file data and stored activities
            // go through the same row processing.
            WorkWithViewActivity(transactions.ConvertAll(TransactionToViewActivity));
        }

        /// <summary>
        /// Matches activities to each result row by InvestorAccount against CustodialAccount. Rows
        /// with no match keep their old values. For a matched row, Dates and Cashflows are filled
        /// in the same order from Deposit and Withdrawal entries only. For example, a deposit of
        /// 1000 and a withdrawal of 200 give Cashflows {1000, 200}, Deposit 1000 and Withdrawal
        /// 200. CalculatingRow then recomputes the row.
        /// </summary>
        private void WorkWithViewActivity(List<ViewActivity> transactions)
        {
            foreach (var row in _results)
            {
                var accountActivities = transactions.Where(x => x.InvestorAccount == row.CustodialAccount).ToList();
                if (accountActivities.Count > 0)
                {
                    row.Activities = new BindingList<ViewActivity>(accountActivities);
                    // Deposit and Withdrawal entries need a TransactionDate and an Amount, because
                    // .Value is read from both.
                    row.Dates = row.Activities.Where(x => x.TransactionType == "Deposit" || x.TransactionType == "Withdrawal")
                        .Select(x => x.TransactionDate.Value).ToArray();
                    row.Cashflows = row.Activities.Where(x => x.TransactionType == "Deposit" || x.TransactionType == "Withdrawal")
                        .Select(x => x.Amount.Value).ToArray();

                    row.Deposit = (decimal)row.Activities.Where(x => x.TransactionType == "Deposit").Sum(x => x.Amount.Value);
                    row.Withdrawal = (decimal)row.Activities.Where(x => x.TransactionType == "Withdrawal").Sum(x => x.Amount.Value);

                    CalculatingRow(row);
                }
            }

            // Only file-sourced activities are saved. An activity is kept only if no stored
            // activity matches it on account, type, transaction date, settlement date, amount and
            // FX rate, so reloading the same files adds no duplicates.
            if (chkbxFilesData.Checked)
            {
                var activitys = GetTransactions();
                List<ViewActivity> listToSave = new List<ViewActivity>();
                foreach (var row in transactions)
                {
                    if (!activitys.Any(y => row.InvestorAccount == y.InvestorAccount && row.TransactionType == y.TransactionType
                         && row.TransactionDate == y.TransactionDate && row.SettlementDate == y.SettlementDate
                         && row.Amount == y.Amount && row.FXRate == y.FXRate))
                    {
                        listToSave.Add(row);
                    }
                }
                // When every activity is already stored, nothing is sent and only the loading
                // state is cleared.
                if (listToSave.Count == 0)
                {
                    StartLoading(false, false);
                    return;
                }


                using (MemoryStream memoryStreamdef = new MemoryStream())
                {
                    try
                    {

                        memoryStreamdef.SetLength(0);

                        XmlSerializer serializer = new XmlSerializer(typeof(List<ViewActivity>));
                        serializer.Serialize(memoryStreamdef, listToSave);
                    }
                    catch (Exception ex)
                    {
                    }

                    memoryStreamdef.Position = 0;
                    byte[] packData = new byte[memoryStreamdef.Length];
                    memoryStreamdef.Read(packData, 0, (int)memoryStreamdef.Length);
                    // The loading state is cleared before the asynchronous save is started, and
                    // the completion handler below clears it again.
                    StartLoading(false, false);
                    _service.SavePortfolioPerffeeViewActivityAsync(frmMain.GInstance.UserDataBaseName, packData, false);
                    return;
                }
            }

            StartLoading(false, false);
        }

        /// <summary>
        /// Runs when the asynchronous activity save finishes and only turns the loading indicator
        /// off.
        /// </summary>
        private void _service_SavePortfolioPerffeeViewActivityCompleted(object sender, FormulasService.SavePortfolioPerffeeViewActivityCompletedEventArgs e)
        {
            StartLoading(false, false);
        }
        #endregion



    }
}
