/*
 * Builds fee split reports as Excel workbooks through EPPlus. CreateFile writes a detail sheet
 * into the file named by key under path. A grey header row opens each currency group and a black
 * total row closes it. CreateProvinces writes one summary sheet into the workbook at a given path,
 * with one row per province key and currency. Both replace any sheet with the same day-stamped
 * name, so a second run on the same day overwrites that sheet and leaves other sheets in the
 * workbook alone. Stakeholder cell colours come from the dialog's _stakeholderSetup list.
 */
using M4.M4Components.Portfolio_Panel.Helpers.Billing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class FeeSplitsReportsDialog : Telerik.WinControls.UI.RadForm

    {
        #region
        /// <summary>
        /// A new group starts whenever an item's currency differs from the previous item's, so list
        /// should already be ordered by currency; a currency that reappears later gets a second
        /// header and total. columnsHeaders is modified in place, because its first entry is
        /// overwritten with each group's currency. An empty list still produces a sheet holding one
        /// all-zero total row at row 1.
        /// </summary>
        private void CreateFile(string path, string key, List<StakeholderOrSettleSCV> list, List<string> columnsHeaders)
        {
            // Starts empty so the first item opens a header, unless that item's currency is itself
            // an empty string.
            var currency = "";
            var stakeholder = "";
            int level = 0;
            // Running sums for the current currency group, written into its total row and then
            // reset to zero.
            decimal charget_fee = 0.0m;
            decimal fee = 0.0m;
            decimal gst = 0.0m;
            decimal hst = 0.0m;
            decimal qst = 0.0m;
            decimal total = 0.0m;

            // One-based EPPlus row index of the next row to write.
            int row = 1;
            Color colorBackground = Color.FromArgb(217, 217, 217);
            Color colorTotalBackground = Color.FromArgb(0, 0, 0);

            // Sheet name is the prefix plus day, abbreviated month and four-digit year, formatted
            // with the invariant culture so the month text does not depend on the machine's
            // locale.
            string listName = "report_" + DateTime.Now.ToString("ddMMMyyyy", CultureInfo.InvariantCulture);
            listName = listName.Replace(":", "-");


            // Opens the workbook at path\key.xlsx if it exists, otherwise starts a new one;
            // nothing reaches disk until Save at the end.
            using (ExcelPackage excel = new ExcelPackage(new FileInfo(string.Empty + path + "\\" + key + ".xlsx")))
            {

                // Removing a sheet with the same name first keeps the Add below from colliding
                // with an earlier run on the same day.
                if (excel.Workbook.Worksheets.Any(x => x.Name == listName))
                {
                    excel.Workbook.Worksheets.Delete(listName);
                }

                excel.Workbook.Worksheets.Add(listName);
                var worksheet = excel.Workbook.Worksheets[listName];

                // Columns 4–7 and 9–13 get a dollar format with a space as the thousands
                // separator. Column 8 receives STKPct and keeps the general format.
                worksheet.Column(4).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(5).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(6).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(7).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(9).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(10).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(11).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(12).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheet.Column(13).Style.Numberformat.Format = "\"$\"# ##0.00";

                foreach (var item in list)
                {
                    if (!String.Equals(currency, item.Currency))
                    {
                        // If there's a previous currency, add a "Total" row before moving to the next currency
                        if (row > 1)
                        {
                            // After the first header, row is at least 2, so this branch runs only
                            // when a later currency begins. It closes the previous group by
                            // filling the whole row black with white text.
                            worksheet.Row(row).Style.Fill.PatternType = ExcelFillStyle.Solid;
                            worksheet.Row(row).Style.Fill.BackgroundColor.SetColor(colorTotalBackground);
                            worksheet.Row(row).Style.Font.Color.SetColor(Color.White);

                            // Only the amount columns get totals; column 8 is left blank because
                            // the percentages are not summed.
                            worksheet.Cells[row, 7].Value = charget_fee;
                            worksheet.Cells[row, 9].Value = fee;
                            worksheet.Cells[row, 10].Value = gst;
                            worksheet.Cells[row, 11].Value = hst;
                            worksheet.Cells[row, 12].Value = qst;
                            worksheet.Cells[row, 13].Value = total;

                            charget_fee = 0.0m;
                            fee = 0.0m;
                            gst = 0.0m;
                            hst = 0.0m;
                            qst = 0.0m;
                            total = 0.0m;
                            row++;
                        }

                        currency = item.Currency;
                        // The currency replaces the first header label, so each header row also
                        // names its group's currency.
                        columnsHeaders[0] = item.Currency;
                        for (int i = 0; i < columnsHeaders.Count(); i++)
                        {
                            worksheet.Cells[row, i + 1].Value = columnsHeaders[i];

                            worksheet.Cells[row, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                            worksheet.Cells[row, i + 1].Style.Fill.BackgroundColor.SetColor(colorBackground);
                        }
                        row++;
                        // Cleared so the checks below compare against the new group's first item.
                        level = 0;
                        stakeholder = "";


                    }

                    // Both this check and the stakeholder check end with the local equal to the
                    // item's value, so every detail row is labelled. For example, Level 2 becomes
                    // "Level2", with no space.
                    if (level != item.Level)
                    {
                        level = item.Level;
                    }
                    worksheet.Cells[row, 3].Value = "Level" + level.ToString();

                    if (!String.Equals(stakeholder, item.Stakeholder))
                    {
                        stakeholder = item.Stakeholder;
                    }
                    worksheet.Cells[row, 2].Value = stakeholder;

                    // Matches the row's stakeholder against setup entries by Code and takes the
                    // first match; with no match the cell keeps its default style.
                    var stakeholerOrConsultant = _stakeholderSetup.FirstOrDefault(x => x.Code == stakeholder);

                    var stakeholderColor = Color.White;
                    if (stakeholerOrConsultant != null && stakeholerOrConsultant.ColorSelect)
                    {
                        // The colour is stored as comma-separated numbers or as a single name.
                        // Three parts are read as red, green and blue and give an opaque colour.
                        // With four parts, the first is alpha, because FromArgb's four-argument
                        // form takes alpha, red, green, blue.
                        string[] rgba = stakeholerOrConsultant.Color.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (rgba.Length > 1)

                        {
                            if (rgba.Length == 3)
                            {
                                stakeholderColor = Color.FromArgb(Convert.ToInt32(rgba[0]), Convert.ToInt32(rgba[1]), Convert.ToInt32(rgba[2]));
                            }
                            else
                            {
                                stakeholderColor = Color.FromArgb(Convert.ToInt32(rgba[0]), Convert.ToInt32(rgba[1]), Convert.ToInt32(rgba[2]), Convert.ToInt32(rgba[3]));
                            }
                        }
                        else
                        {
                            // A single value is treated as a known colour name such as "Red". An
                            // unrecognised name yields a colour whose ARGB components are all
                            // zero.
                            stakeholderColor = Color.FromName(stakeholerOrConsultant.Color);
                        }
                        worksheet.Cells[row, 2].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        worksheet.Cells[row, 2].Style.Fill.BackgroundColor.SetColor(stakeholderColor);
                        // White text is set for every coloured stakeholder cell, whatever the
                        // chosen fill.
                        worksheet.Cells[row, 2].Style.Font.Color.SetColor(Color.White);

                    }

                    worksheet.Cells[row, 4].Value = item.Portfolio;
                    worksheet.Cells[row, 5].Value = item.Alias;
                    worksheet.Cells[row, 6].Value = item.CustodialAccount;
                    worksheet.Cells[row, 7].Value = item.ChargedFee;
                    worksheet.Cells[row, 8].Value = item.STKPct;
                    worksheet.Cells[row, 9].Value = item.Fee;
                    worksheet.Cells[row, 10].Value = item.GST;
                    worksheet.Cells[row, 11].Value = item.HST;
                    worksheet.Cells[row, 12].Value = item.QST;
                    worksheet.Cells[row, 13].Value = item.Total;

                    // Zero amounts are shown in light grey, so rows with nonzero values stand out.
                    worksheet.Cells[row, 7].Style.Font.Color.SetColor(item.ChargedFee == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[row, 8].Style.Font.Color.SetColor(item.STKPct == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[row, 9].Style.Font.Color.SetColor(item.Fee == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[row, 10].Style.Font.Color.SetColor(item.GST == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[row, 11].Style.Font.Color.SetColor(item.HST == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[row, 12].Style.Font.Color.SetColor(item.QST == 0 ? Color.LightGray : Color.Black);
                    worksheet.Cells[row, 13].Style.Font.Color.SetColor(item.Total == 0 ? Color.LightGray : Color.Black);

                    // Sums are added after the row is written and feed the next total row for this
                    // currency.
                    charget_fee += item.ChargedFee;
                    fee += item.Fee;
                    gst += item.GST;
                    hst += item.HST;
                    qst += item.QST;
                    total += item.Total;

                    row++;
                }

                // Add "Total" row at the end
                worksheet.Row(row).Style.Fill.PatternType = ExcelFillStyle.Solid;
                // The last group has no following currency change to close it, so its total row is
                // written here; this row is formatted like the others inside the loop.
                worksheet.Row(row).Style.Fill.BackgroundColor.SetColor(colorTotalBackground);
                worksheet.Row(row).Style.Font.Color.SetColor(Color.White);

                worksheet.Cells[row, 7].Value = charget_fee;
                worksheet.Cells[row, 9].Value = fee;
                worksheet.Cells[row, 10].Value = gst;
                worksheet.Cells[row, 11].Value = hst;
                worksheet.Cells[row, 12].Value = qst;
                worksheet.Cells[row, 13].Value = total;

                // Autofit runs on columns 1 through 17, while data reaches column 13.
                worksheet.Column(1).AutoFit();
                worksheet.Column(2).AutoFit();
                worksheet.Column(3).AutoFit();
                worksheet.Column(4).AutoFit();
                worksheet.Column(5).AutoFit();
                worksheet.Column(6).AutoFit();
                worksheet.Column(7).AutoFit();
                worksheet.Column(8).AutoFit();
                worksheet.Column(9).AutoFit();
                worksheet.Column(10).AutoFit();
                worksheet.Column(11).AutoFit();
                worksheet.Column(12).AutoFit();
                worksheet.Column(13).AutoFit();
                worksheet.Column(14).AutoFit();
                worksheet.Column(15).AutoFit();
                worksheet.Column(16).AutoFit();
                worksheet.Column(17).AutoFit();

                // Writes the package back to the file it was opened from, keeping any other sheets
                // already there.
                excel.Save();
            }
        }
        #endregion
        #region
        /// <summary>
        /// path is the full workbook file path. Each dictionary key labels a province. Its entries
        /// are summed per currency into one row of currency, province, revenue, GST, HST, QST and
        /// total, where revenue is the sum of Fee. For example, a key with CAD fees 100 and 50 and
        /// a USD fee 20 gives a CAD row with revenue 150 and a USD row with revenue 20.
        /// </summary>
        private void CreateProvinces(string path, Dictionary<string, List<StakeholderOrSettleSCV>> dictionaryProvinces)
        {
            var currency = "";
            decimal revenue = 0.0m;
            decimal gst = 0.0m;
            decimal hst = 0.0m;
            decimal qst = 0.0m;
            decimal total = 0.0m;

            int row = 1;
            Color colorBackground = Color.FromArgb(217, 217, 217);

            string listName = "province_" + DateTime.Now.ToString("ddMMMyyyy", CultureInfo.InvariantCulture);
            listName = listName.Replace(":", "-");


            // Opens the file at path if it exists, otherwise creates a new workbook there on Save.
            using (ExcelPackage excelProvinceSummary = new ExcelPackage(new FileInfo(path)))
            {
                // Same-day reruns replace the earlier province sheet rather than adding a
                // duplicate name.
                if (excelProvinceSummary.Workbook.Worksheets.Any(x => x.Name == listName))
                {
                    excelProvinceSummary.Workbook.Worksheets.Delete(listName);
                }
                excelProvinceSummary.Workbook.Worksheets.Add(listName);
                var worksheetProvinceSummary = excelProvinceSummary.Workbook.Worksheets[listName];

                // Columns 3–7 hold amounts and get the same dollar format as the detail report.
                worksheetProvinceSummary.Column(3).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheetProvinceSummary.Column(4).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheetProvinceSummary.Column(5).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheetProvinceSummary.Column(6).Style.Numberformat.Format = "\"$\"# ##0.00";
                worksheetProvinceSummary.Column(7).Style.Numberformat.Format = "\"$\"# ##0.00";

                // This sheet has a single header row, unlike the per-currency headers in
                // CreateFile.
                List<string> columnsHeadersProvinceSummary = new List<string>() { "CURRENCY", "PROVINCE", "REVENUE", "GST", "HST", "QST", "TOTAL" };
                for (int j = 0; j < columnsHeadersProvinceSummary.Count(); j++)
                {
                    worksheetProvinceSummary.Cells[row, j + 1].Value = columnsHeadersProvinceSummary[j];

                    worksheetProvinceSummary.Cells[row, j + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    worksheetProvinceSummary.Cells[row, j + 1].Style.Fill.BackgroundColor.SetColor(colorBackground);
                }
                row++;

                foreach (string key in dictionaryProvinces.Keys)
                {
                    // Sorting by currency first keeps each currency contiguous, so each currency
                    // in a key yields exactly one summary row.
                    var orderedList = dictionaryProvinces[key].OrderBy(x => x.Currency).ThenBy(x => x.Level).ThenBy(x => x.Stakeholder).ToList();

                    // Sums and the current currency restart for each province key.
                    currency = "";
                    revenue = 0.0m;
                    gst = 0.0m;
                    hst = 0.0m;
                    qst = 0.0m;
                    total = 0.0m;

                    for (int i = 0; i < orderedList.Count(); i++)
                    {
                        if (!String.Equals(currency, orderedList[i].Currency))
                        {
                            // If there's a previous currency, add a summary row before moving to the next currency
                            if (!string.IsNullOrEmpty(currency))
                            {
                                currency = orderedList[i].Currency;

                                worksheetProvinceSummary.Cells[row, 1].Value = orderedList[i - 1].Currency;
                                worksheetProvinceSummary.Cells[row, 2].Value = key;
                                worksheetProvinceSummary.Cells[row, 3].Value = revenue;
                                worksheetProvinceSummary.Cells[row, 4].Value = gst;
                                worksheetProvinceSummary.Cells[row, 5].Value = hst;
                                worksheetProvinceSummary.Cells[row, 6].Value = qst;
                                worksheetProvinceSummary.Cells[row, 7].Value = total;

                                revenue = 0.0m;
                                gst = 0.0m;
                                hst = 0.0m;
                                qst = 0.0m;
                                total = 0.0m;

                                row++;
                            }
                            else
                            {
                                // The first item of a key only records its currency; nothing is
                                // written yet.
                                currency = orderedList[i].Currency;
                            }
                        }

                        // Accumulation happens after any flush, so the item that triggered a new
                        // currency counts toward the new group.
                        revenue += orderedList[i].Fee;
                        gst += orderedList[i].GST;
                        hst += orderedList[i].HST;
                        qst += orderedList[i].QST;
                        total += orderedList[i].Total;
                    }

                    // Writes the final currency group of this key. Last throws on an empty list,
                    // so every key must have at least one entry.
                    worksheetProvinceSummary.Cells[row, 1].Value = orderedList.Last().Currency;
                    worksheetProvinceSummary.Cells[row, 2].Value = key;
                    worksheetProvinceSummary.Cells[row, 3].Value = revenue;
                    worksheetProvinceSummary.Cells[row, 4].Value = gst;
                    worksheetProvinceSummary.Cells[row, 5].Value = hst;
                    worksheetProvinceSummary.Cells[row, 6].Value = qst;
                    worksheetProvinceSummary.Cells[row, 7].Value = total;

                    revenue = 0.0m;
                    gst = 0.0m;
                    hst = 0.0m;
                    qst = 0.0m;
                    total = 0.0m;

                    row++;
                }

                // Keys.Last() throws when the dictionary is empty, so this method requires at
                // least one province key.
                var last = dictionaryProvinces[dictionaryProvinces.Keys.Last()];

                worksheetProvinceSummary.Column(1).AutoFit();
                worksheetProvinceSummary.Column(2).AutoFit();
                worksheetProvinceSummary.Column(3).AutoFit();
                worksheetProvinceSummary.Column(4).AutoFit();
                worksheetProvinceSummary.Column(5).AutoFit();
                worksheetProvinceSummary.Column(6).AutoFit();
                worksheetProvinceSummary.Column(7).AutoFit();

                // Saves the summary sheet into the workbook at path, leaving its other sheets in
                // place.
                excelProvinceSummary.Save();
            }
        }
        #endregion
    }
}
