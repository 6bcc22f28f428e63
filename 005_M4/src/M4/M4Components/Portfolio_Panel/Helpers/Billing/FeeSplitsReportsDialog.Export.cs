/*
 * Exports fee-split results either as one accounting workbook or as a dated folder of per-settle
 * files. SaveRecordsOrAccounting passes each row's stakeholder slots, with three dictionaries, to
 * addDataToDictionaries. It then asks for a target file or folder on the UI thread and hands the
 * dictionaries to ExportXlsx on a background task. In accounting mode ExportXlsx saves a
 * per-settler currency summary sheet, then reopens the same workbook to add a province revenue
 * sheet built from data fetched from FormulasService. Otherwise it writes files through
 * CreateFileFull under a folder named after pickerDate, which also dates every sheet name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class FeeSplitsReportsDialog : RadForm
    {
        /// <summary>
        /// Fills the dictionaries before any dialog is shown, so a cancelled dialog simply discards
        /// them. isAccounting chooses both the kind of target (one .xlsx file or a folder) and the
        /// export branch taken in ExportXlsx.
        /// </summary>
        private void SaveRecordsOrAccounting(bool isAccounting)
        {
            // These three dictionaries are filled by addDataToDictionaries; only dictionarySettles
            // and dictionaryStakeholders are read by ExportXlsx when building output.
            var dictionaryStakeholders = new Dictionary<string, List<StakeholderOrSettleSCV>>();
            var dictionarySettles = new Dictionary<string, List<StakeholderOrSettleSCV>>();
            var dictionaryProvinces = new Dictionary<string, List<StakeholderOrSettleSCV>>();

            // Each result row carries up to ten stakeholder slots, numbered 1 to 10, each with its
            // own code, name, percentage, fee, tax and settler fields.
            foreach (var row in _results)
            {
                // The slots are nested, so slot n is added only when every slot before it has a
                // percentage above zero. For example, with STK1Pct 60, STK2Pct 0 and STK3Pct 40,
                // only slot 1 is added and slot 3 is never looked at.
                if (row.STK1Pct > 0)
                {
                    addDataToDictionaries(1, row, row.STK1CodeText, row.ST1Name, row.STK1Pct, row.Fee1, row.GST1,
                        row.HST1, row.QST1, row.Total1, row.SettlerGST1, row.SettlerHST1, row.SettlerQST1, row.SettlerTotal1, row.STK1Settle,
                        dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                    if (row.STK2Pct > 0)
                    {
                        addDataToDictionaries(2, row, row.STK2CodeText, row.ST2Name, row.STK2Pct, row.Fee2, row.GST2,
                            row.HST2, row.QST2, row.Total2, row.SettlerGST2, row.SettlerHST2, row.SettlerQST2, row.SettlerTotal2, row.STK2Settle,
                            dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                        if (row.STK3Pct > 0)
                        {
                            addDataToDictionaries(3, row, row.STK3CodeText, row.ST3Name, row.STK3Pct, row.Fee3, row.GST3,
                                row.HST3, row.QST3, row.Total3, row.SettlerGST3, row.SettlerHST3, row.SettlerQST3, row.SettlerTotal3, row.STK3Settle,
                                dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                            if (row.STK4Pct > 0)
                            {
                                addDataToDictionaries(4, row, row.STK4CodeText, row.ST4Name, row.STK4Pct, row.Fee4, row.GST4,
                                    row.HST4, row.QST4, row.Total4, row.SettlerGST4, row.SettlerHST4, row.SettlerQST4, row.SettlerTotal4, row.STK4Settle,
                                    dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                                if (row.STK5Pct > 0)
                                {
                                    addDataToDictionaries(5, row, row.STK5CodeText, row.ST5Name, row.STK5Pct, row.Fee5, row.GST5,
                                        row.HST5, row.QST5, row.Total5, row.SettlerGST5, row.SettlerHST5, row.SettlerQST5, row.SettlerTotal5, row.STK5Settle,
                                        dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                                    if (row.STK6Pct > 0)
                                    {
                                        addDataToDictionaries(6, row, row.STK6CodeText, row.ST6Name, row.STK6Pct, row.Fee6, row.GST6,
                                            row.HST6, row.QST6, row.Total6, row.SettlerGST6, row.SettlerHST6, row.SettlerQST6, row.SettlerTotal6, row.STK6Settle,
                                            dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                                        if (row.STK7Pct > 0)
                                        {
                                            addDataToDictionaries(7, row, row.STK7CodeText, row.ST7Name, row.STK7Pct, row.Fee7, row.GST7,
                                                row.HST7, row.QST7, row.Total7, row.SettlerGST7, row.SettlerHST7, row.SettlerQST7, row.SettlerTotal7, row.STK7Settle,
                                                dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                                            if (row.STK8Pct > 0)
                                            {
                                                addDataToDictionaries(8, row, row.STK8CodeText, row.ST8Name, row.STK8Pct, row.Fee8, row.GST8,
                                                    row.HST8, row.QST8, row.Total8, row.SettlerGST8, row.SettlerHST8, row.SettlerQST8, row.SettlerTotal8, row.STK8Settle,
                                                    dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                                                if (row.STK9Pct > 0)
                                                {
                                                    addDataToDictionaries(9, row, row.STK9CodeText, row.ST9Name, row.STK9Pct, row.Fee9, row.GST9,
                                                        row.HST9, row.QST9, row.Total9, row.SettlerGST9, row.SettlerHST9, row.SettlerQST9, row.SettlerTotal9, row.STK9Settle,
                                                        dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                                                    if (row.STK10Pct > 0)
                                                    {
                                                        addDataToDictionaries(10, row, row.STK10CodeText, row.ST10Name, row.STK10Pct, row.Fee10, row.GST10,
                                                            row.HST10, row.QST10, row.Total10, row.SettlerGST10, row.SettlerHST10, row.SettlerQST10, row.SettlerTotal10, row.STK10Settle,
                                                            dictionaryStakeholders, dictionarySettles, dictionaryProvinces);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Holds either the chosen .xlsx file path or the chosen folder path, depending on
            // isAccounting.
            var path = "";

            if (isAccounting)
            {
                // OverwritePrompt is off because an existing workbook is not replaced as a whole.
                // CreateAccounting and CreateProvinceRevenueSheet open it and replace only their
                // own dated sheets, so other sheets in it are kept.
                var dialog = new SaveFileDialog { Filter = "Document (*.xlsx)|*.xlsx", OverwritePrompt = false };

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    path = dialog.FileName;
                }
                else
                {
                    // Cancelling returns before Task.Run, so nothing is written and no message is
                    // shown.
                    return;
                }
            }
            else
            {
                // In the non-accounting branch the user picks a base folder, and ExportXlsx
                // creates a dated subfolder inside it.
                var fbd = new FolderBrowserDialog();

                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    path = fbd.SelectedPath;
                }
                else
                {
                    return;
                }
            }
            // The export runs on a thread-pool thread, so the dialog stays responsive while files
            // are written. Any exception from ExportXlsx or the methods it calls is caught here
            // and shown as a message box with the exception text.
            Task.Run(() =>
            {
                try
                {
                    ExportXlsx(path, dictionaryStakeholders, dictionarySettles, isAccounting, dictionaryProvinces);
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show(ex.Message, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            });
        }

        /// <summary>
        /// dictionaryStakeholders and dictionarySettles map a key to the entries collected for it.
        /// In accounting mode only dictionarySettles is used. In folder mode both are used, each
        /// list sorted before it is written.
        /// </summary>
        private void ExportXlsx(string path, Dictionary<string, List<StakeholderOrSettleSCV>> dictionaryStakeholders, 
            Dictionary<string, List<StakeholderOrSettleSCV>> dictionarySettles,
            bool isAccounting, Dictionary<string, List<StakeholderOrSettleSCV>> dictionaryProvinces)
        {
            // Checks the folder path only in folder mode. When the folder is missing it shows the
            // error and returns before the final "Files saved" message.
            if (!isAccounting && !Directory.Exists(path))
            {
                RadMessageBox.Show("This path is wrong \n" + path, "Error dialog", MessageBoxButtons.OK,
                    RadMessageIcon.Error);
                return;
            }
            // The accounting branch writes into the single workbook file at path; no folders are
            // created.
            if (isAccounting)
            {
                // Each of these calls opens the same file in its own package and saves it.
                // CreateAccounting must save before CreateProvinceRevenueSheet reopens the file, or the
                // second save would not include the report sheet.
                CreateAccounting(path, dictionarySettles);
                CreateProvinceRevenueSheet(path);
            }
            else
            {
                // CreateDirectory returns the existing folder if it is already there, so exporting
                // twice for the same picker date writes into the same dated folder. The name uses
                // day, abbreviated month and four-digit year in the invariant culture, so it does
                // not depend on the user's locale.
                var directory = Directory.CreateDirectory(path + "\\" + pickerDate.Value.ToString("ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture));

                // Column headings handed to CreateFileFull for every file. The first three entries
                // are blank.
                var data = new List<string>
                {
                    "", "", "", "PORTFOLIO", "ALIAS", "CUST ACC",
                    "STATEMENT_VAL_ADJ", "DAYS", "DAYS_IN_YEAR", "PCT_FEE", "MGMTFEE", "MGMTFEE_ADJUSTED",
                    "STATEMENT_VAL_ADJ_CUST", "DAYS", "DAYS_IN_YEAR", "PCT_CUST_FEE", "CUST FEE", "CUST_FEE_ADJUSTED",
                    "%MGMTFEE", "OPERATION", "%CUSTODY FEE", "FEE", "STK%", "PDFEE", "GST", "HST", "QST", "TOTAL"
                };

                // One subfolder is created per settle key, and that key's entries are written into
                // it.
                foreach (var stakeholder in dictionarySettles.Keys)
                {
                    var stakeholderDir = Directory.CreateDirectory(directory.FullName + "\\" + stakeholder);
                    // Sorting by Currency, then Level, then Stakeholder gives every file the same
                    // row order. The same order is used in CreateAccounting.
                    CreateFileFull(stakeholderDir.FullName, stakeholder, dictionarySettles[stakeholder].OrderBy(x => x.Currency).ThenBy(x => x.Level).ThenBy(x => x.Stakeholder).ToList(), data);

                }

                // Stakeholder files are written after the settle loop. Their target is derived
                // from the stakeholder's Settle value looked up in _stakeholderSetup.
                foreach (var stakeholder in dictionaryStakeholders.Keys)
                {
                    // Finds the first _stakeholderSetup entry whose Code equals the stakeholder
                    // key and takes its Settle value.
                    var settle = _stakeholderSetup.FirstOrDefault(x => x.Code == stakeholder).Settle;
                    var saveName = directory.FullName + "\\" + settle;
                    // saveName joins the dated folder with the settle value, so a stakeholder's
                    // file is aimed at the location named after its settle.
                    CreateFileFull(saveName, stakeholder, dictionaryStakeholders[stakeholder].OrderBy(x => x.Currency).ThenBy(x => x.Level).ThenBy(x => x.Stakeholder).ToList(), data);

                }
            }


            // Reached in both modes after all writes finish. Because it runs on the background
            // task, it appears only after the work is done.
            RadMessageBox.Show("Files saved", "Info text", MessageBoxButtons.OK, RadMessageIcon.Info);
        }

        /// <summary>
        /// ExportXlsx passes dictionarySettles as the argument here. The method writes one summary
        /// row for each run of equal currency within each key's sorted list.
        /// </summary>
        private void CreateAccounting(string path, Dictionary<string, List<StakeholderOrSettleSCV>> dictionaryStakeholders)
        {
            // Running totals for the current currency run. They are reset before each key and
            // after each row is written.
            var curr = "";
            var fees = 0.0M;
            var gst = 0.0M;
            var hst = 0.0M;
            var qst = 0.0M;
            var total = 0.0M;
            // Row 1 holds the header; data starts on the row after it.
            const int row = 1;

            var color_instruction = Color.FromArgb(217, 217, 217);

            // The sheet name is built from the picker date, so each date has its own sheet in the
            // workbook.
            var listName = "report_" + pickerDate.Value.Date.ToString("ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture);
            listName = listName.Replace(":", "-");

            // EPPlus opens the file when it exists and starts an empty package otherwise; Save
            // then writes the whole package to path.
            using (var xlPackage = new ExcelPackage(new FileInfo(path)))
            {
                // Deleting an existing sheet of the same name lets a rerun for the same date
                // replace its report instead of failing on a duplicate name.
                if (xlPackage.Workbook.Worksheets.Any(x => x.Name == listName))
                {
                    xlPackage.Workbook.Worksheets.Delete(listName);
                }

                xlPackage.Workbook.Worksheets.Add(listName);
                var worksheet = xlPackage.Workbook.Worksheets[listName];

                // Columns 3 to 7 hold money amounts and share one currency display format.
                worksheet.Column(3).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(4).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(5).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(6).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(7).Style.Numberformat.Format = "\"$\"# ##0.00";

                // Seven headings, matching the seven cells written for each summary row below.
                var header = new List<string> { "CURRENCY", "SETTLER NAME", "Total FEES", "TOTAL GST", "TOTAL HST", "TOTAL QST", "TOTAL AMOUNT" };
                for (int i = 0; i < header.Count(); i++)
                {
                    worksheet.Cells[row, i + 1].Value = header[i];
                    worksheet.Cells[row, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[row, i + 1].Style.Fill.BackgroundColor.SetColor(color_instruction);
                }
                // Next free row. It moves down one row for each summary row written.
                int rowIndex = row + 1;

                // Keys and Values are read by the same index w. Because the dictionary is not
                // modified during the loop, both enumerate in the same order, so the settler name
                // in column 2 matches the list being summed.
                for (int w = 0; w < dictionaryStakeholders.Count; w++)
                {
                    // Sorting by Currency first puts all entries of one currency next to each
                    // other, which the run detection below depends on.
                    var settlerList = dictionaryStakeholders.Values.ElementAtOrDefault(w).OrderBy(x => x.Currency).ThenBy(x => x.Level).ThenBy(x => x.Stakeholder).ToList();
                    // Resets the totals so each key's sums start at zero.
                    curr = "";
                    fees = 0.0M;
                    gst = 0.0M;
                    hst = 0.0M;
                    qst = 0.0M;
                    total = 0.0M;
                    for (int z = 0; z < settlerList.Count; z++)
                    {
                        // A change of currency marks the end of a run. For the first entry curr is
                        // empty, so the branch below only records the currency and writes nothing.
                        if (curr.Equals(settlerList[z].Currency) == false)
                        {
                            if (string.IsNullOrEmpty(curr))
                            {
                                curr = settlerList[z].Currency;
                            }
                            else
                            {
                                // Writes the finished run before adding the current entry. It
                                // takes the currency from the previous entry because curr already
                                // holds the new one. For example, currencies CAD, CAD, USD give a
                                // CAD row with the first two entries' sums, then the USD entry
                                // starts a new run.
                                curr = settlerList[z].Currency;
                                worksheet.Cells[rowIndex, 1].Value = settlerList[z - 1].Currency;
                                worksheet.Cells[rowIndex, 2].Value = dictionaryStakeholders.Keys.ElementAt(w);
                                worksheet.Cells[rowIndex, 3].Value = fees;
                                worksheet.Cells[rowIndex, 4].Value = gst;
                                worksheet.Cells[rowIndex, 5].Value = hst;
                                worksheet.Cells[rowIndex, 6].Value = qst;
                                worksheet.Cells[rowIndex, 7].Value = total;

                                // Zero amounts are shown in light gray and non-zero ones in black,
                                // so empty tax columns stand out less.
                                worksheet.Cells[rowIndex, 3].Style.Font.Color.SetColor(fees == 0 ? Color.LightGray : Color.Black);
                                worksheet.Cells[rowIndex, 4].Style.Font.Color.SetColor(gst == 0 ? Color.LightGray : Color.Black);
                                worksheet.Cells[rowIndex, 5].Style.Font.Color.SetColor(hst == 0 ? Color.LightGray : Color.Black);
                                worksheet.Cells[rowIndex, 6].Style.Font.Color.SetColor(qst == 0 ? Color.LightGray : Color.Black);
                                worksheet.Cells[rowIndex, 7].Style.Font.Color.SetColor(total == 0 ? Color.LightGray : Color.Black);

                                fees = 0.0M;
                                gst = 0.0M;
                                hst = 0.0M;
                                qst = 0.0M;
                                total = 0.0M;
                                rowIndex++;
                            }
                        }
                        // The entry is added after any row is written, so it counts toward the run
                        // of its own currency.
                        fees += settlerList[z].Fee;
                        gst += settlerList[z].GST;
                        hst += settlerList[z].HST;
                        qst += settlerList[z].QST;
                        total += settlerList[z].Total;
                    }
                    // The loop writes a row only when the currency changes, so the last run is
                    // written here. Last needs at least one entry in settlerList and throws on an
                    // empty list.
                    worksheet.Cells[rowIndex, 1].Value = settlerList.Last().Currency;
                    worksheet.Cells[rowIndex, 2].Value = dictionaryStakeholders.Keys.ElementAt(w);
                    worksheet.Cells[rowIndex, 3].Value = fees;
                    worksheet.Cells[rowIndex, 4].Value = gst;
                    worksheet.Cells[rowIndex, 5].Value = hst;
                    worksheet.Cells[rowIndex, 6].Value = qst;
                    worksheet.Cells[rowIndex, 7].Value = total;

                    worksheet.Cells[rowIndex, 3].Style.Font.Color.SetColor(fees == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[rowIndex, 4].Style.Font.Color.SetColor(gst == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[rowIndex, 5].Style.Font.Color.SetColor(hst == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[rowIndex, 6].Style.Font.Color.SetColor(qst == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[rowIndex, 7].Style.Font.Color.SetColor(total == 0 ? Color.LightGray : Color.Black);

                    // Resets the totals once the key's last row is written.
                    fees = 0.0M;
                    gst = 0.0M;
                    hst = 0.0M;
                    qst = 0.0M;
                    total = 0.0M;
                    rowIndex++;
                }

                // AutoFit runs after all rows are written, so column widths fit the longest
                // values.
                worksheet.Column(1).AutoFit();
                worksheet.Column(2).AutoFit();
                worksheet.Column(3).AutoFit();
                worksheet.Column(4).AutoFit();
                worksheet.Column(5).AutoFit();
                worksheet.Column(6).AutoFit();
                worksheet.Column(7).AutoFit();
                // Saving here must finish before CreateProvinceRevenueSheet opens the same file.
                xlPackage.Save();
            }
        }

        /// <summary>
        /// Fetches province revenue rows for the user's database and the picker date. The service
        /// returns them as XML bytes, which are deserialized into a list.
        /// </summary>
        private List<PortfolioCalculatingProviceRow> getPortfolioCalculatingProvinces()
        {
            byte[] result;
            using (var client = new FormulasService.Service())
            {
                // The date is sent as year-month-day, separate from the ddMMMyyyy form used in
                // sheet and folder names.
                result = client.GetOnlyPortfolioscalculatingByProvince(frmMain.GInstance.UserDataBaseName, pickerDate.Value.Date.ToString("yyyy-MM-dd"));
            }
            // A null reply is treated as no data. CreateProvinceRevenueSheet then writes only its
            // header row.
            if (result != null)
            {
                using (var stream = new MemoryStream(result) { Position = 0 })
                {
                    // The bytes must be an XML-serialized List of PortfolioCalculatingProviceRow.
                    // Other content makes Deserialize throw, and that exception reaches the catch
                    // in SaveRecordsOrAccounting.
                    var serializerFromFile = new XmlSerializer(typeof(List<PortfolioCalculatingProviceRow>));
                    return (List<PortfolioCalculatingProviceRow>)serializerFromFile.Deserialize(stream);
                }
            }
            else
            {
                return new List<PortfolioCalculatingProviceRow>();
            }
        }

        /// <summary>
        /// Reopens the workbook saved by CreateAccounting and adds or replaces a dated province
        /// revenue sheet. A source record can give up to two sheet rows, one for management fees
        /// and one for custody fees.
        /// </summary>
        private void CreateProvinceRevenueSheet(string path)
        {
            const int row = 1;
            // The service call happens before the workbook is opened, so a failing call leaves the
            // file as CreateAccounting saved it.
            var list = getPortfolioCalculatingProvinces();

            var color_instruction = Color.FromArgb(217, 217, 217);

            var listName = "ProvinceRevenue_" + pickerDate.Value.Date.ToString("ddMMMyyyy", System.Globalization.CultureInfo.InvariantCulture);
            listName = listName.Replace(":", "-");

            // This is a separate package from the one in CreateAccounting. It loads the file as
            // last saved, which already contains the report sheet.
            using (var xlPackage = new ExcelPackage(new FileInfo(path)))
            {
                // As with the report sheet, an existing sheet for the same date is deleted and
                // rebuilt.
                if (xlPackage.Workbook.Worksheets.Any(x => x.Name == listName))
                {
                    xlPackage.Workbook.Worksheets.Delete(listName);
                }

                xlPackage.Workbook.Worksheets.Add(listName);
                var worksheet = xlPackage.Workbook.Worksheets[listName];

                // Columns 5 to 9 hold the revenue, tax and total amounts, so only they get the
                // currency format.
                worksheet.Column(5).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(6).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(7).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(8).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(9).Style.Numberformat.Format = "\"$\"# ##0.00";

                // Nine headings. FEETYPE is filled with a fixed label telling whether the row is a
                // management or custody fee.
                var header = new List<string> { "CURRENCY", "BROKER", "FEETYPE", "PROVINCE", "REVENUE", "GST", "HST", "QST", "TOTAL" };

                for (int i = 0; i < header.Count(); i++)
                {
                    worksheet.Cells[row, i + 1].Value = header[i];
                    worksheet.Cells[row, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheet.Cells[row, i + 1].Style.Fill.BackgroundColor.SetColor(color_instruction);
                }

                int rowIndex = row + 1;

                // Records are written in the order the service returned them, with no sorting.
                foreach (var province in list)
                {
                    // A management row is written only when ManagementTotal is above zero. For
                    // example, a record with ManagementTotal 100 and CustodyTotal 0 yields one
                    // "Management Fee" row, and a record with both totals at zero or below yields
                    // none.
                    if (province.ManagementTotal > 0)
                    {
                        worksheet.Cells[rowIndex, 1].Value = province.Currency;
                        worksheet.Cells[rowIndex, 2].Value = province.Broker;
                        worksheet.Cells[rowIndex, 3].Value = "Management Fee";
                        worksheet.Cells[rowIndex, 4].Value = province.ManagementProvince;
                        worksheet.Cells[rowIndex, 5].Value = province.ManagementFee;
                        worksheet.Cells[rowIndex, 6].Value = province.ManagementGST;
                        worksheet.Cells[rowIndex, 7].Value = province.ManagementHST;
                        worksheet.Cells[rowIndex, 8].Value = province.ManagementQST;
                        worksheet.Cells[rowIndex, 9].Value = province.ManagementTotal;

                        worksheet.Cells[rowIndex, 5].Style.Font.Color.SetColor(province.ManagementFee == 0 ? Color.LightGray : Color.Black);
                        worksheet.Cells[rowIndex, 6].Style.Font.Color.SetColor(province.ManagementGST == 0 ? Color.LightGray : Color.Black);
                        worksheet.Cells[rowIndex, 7].Style.Font.Color.SetColor(province.ManagementHST == 0 ? Color.LightGray : Color.Black);
                        worksheet.Cells[rowIndex, 8].Style.Font.Color.SetColor(province.ManagementQST == 0 ? Color.LightGray : Color.Black);
                        worksheet.Cells[rowIndex, 9].Style.Font.Color.SetColor(province.ManagementTotal == 0 ? Color.LightGray : Color.Black);

                        rowIndex++;
                    }

                    // The custody row is checked on its own and goes on the next free row, so one
                    // record can fill two consecutive rows.
                    if (province.CustodyTotal > 0)
                    {
                        worksheet.Cells[rowIndex, 1].Value = province.Currency;
                        worksheet.Cells[rowIndex, 2].Value = province.Broker;
                        worksheet.Cells[rowIndex, 3].Value = "Custody Fee";
                        worksheet.Cells[rowIndex, 4].Value = province.CustodyProvince;
                        worksheet.Cells[rowIndex, 5].Value = province.CustodyFee;
                        worksheet.Cells[rowIndex, 6].Value = province.CustodyGST;
                        worksheet.Cells[rowIndex, 7].Value = province.CustodyHST;
                        worksheet.Cells[rowIndex, 8].Value = province.CustodyQST;
                        worksheet.Cells[rowIndex, 9].Value = province.CustodyTotal;

                        worksheet.Cells[rowIndex, 5].Style.Font.Color.SetColor(province.CustodyFee == 0 ? Color.LightGray : Color.Black);
                        worksheet.Cells[rowIndex, 6].Style.Font.Color.SetColor(province.CustodyGST == 0 ? Color.LightGray : Color.Black);
                        worksheet.Cells[rowIndex, 7].Style.Font.Color.SetColor(province.CustodyHST == 0 ? Color.LightGray : Color.Black);
                        worksheet.Cells[rowIndex, 8].Style.Font.Color.SetColor(province.CustodyQST == 0 ? Color.LightGray : Color.Black);
                        worksheet.Cells[rowIndex, 9].Style.Font.Color.SetColor(province.CustodyTotal == 0 ? Color.LightGray : Color.Black);

                        rowIndex++;
                    }
                }

                // Widths are fitted after all rows exist so every column fits its longest value.
                worksheet.Column(1).AutoFit();
                worksheet.Column(2).AutoFit();
                worksheet.Column(3).AutoFit();
                worksheet.Column(4).AutoFit();
                worksheet.Column(5).AutoFit();
                worksheet.Column(6).AutoFit();
                worksheet.Column(7).AutoFit();
                worksheet.Column(8).AutoFit();
                worksheet.Column(9).AutoFit();
                // Writes the workbook back to path, now holding both the report sheet and the
                // province revenue sheet for the picker date.
                xlPackage.Save();
            }
        }
    }
}
