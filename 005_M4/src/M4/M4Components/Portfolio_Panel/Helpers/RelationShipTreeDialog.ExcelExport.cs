/*
 * Exports the relationship tree grid to an Excel workbook, and opens the account dialogs from the
 * grid and from a button. The export handler asks for a file path, then ExportXlsx opens that
 * workbook, replaces today's two sheets, fills one with a row per entry of _results and the other
 * with the list from GetSecondaryAccount, and saves. Lookups into _currencies, _salesTaxes,
 * _portfolioFlags and _statuses turn stored ids into names and cell colors, so those lists must be
 * loaded before export. Any exception from the export reaches the click handler and is shown in a
 * message box.
 */
#pragma warning disable 67, 108, 114

using System;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.ServiceModel;
using M4.M4Components.Portfolio_Panel.Helpers.Billing;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Globalization;
using OfficeOpenXml;
using System.Drawing;
using OfficeOpenXml.Style;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public partial class RelationShipTreeDialog : RadForm
    {
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            // The first grid cell holds the row's DisplayOrder, which is the key used to find the
            // matching entry in _results; the cast assumes an int is stored there.
            var displayOrder = (int)grdInstruments.CurrentRow.Cells[0].Value;
            // The dialog gets the clicked row's portfolio name plus every portfolio in _results as
            // an Id and Name pair.
            using (var editor = new SecondaryAccountDialog(_results.FirstOrDefault(x => x.DisplayOrder == displayOrder).Portfolio,
                _results.Select(x => new IdWithNameNumber() { Id = x.Portfolio_ID, Name = x.Portfolio}).ToList()))
            {
                // Shown modally; the using block disposes the dialog once it closes, whatever the
                // result.
                editor.ShowDialog();
            }
        }

        private void radButton1_Click(object sender, EventArgs e)
        {
            // Opens the account numbers dialog modally and disposes it when it closes.
            using (var editor = new RelationShipTreeAccountNumbers())
            {
                editor.ShowDialog();
            }
        }

        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            // The overwrite prompt is off because an existing file is opened and updated, not
            // replaced: sheets for other days stay and only today's two sheets are rebuilt.
            var dialog = new SaveFileDialog
            {
                Filter = "Document (*.xlsx)|*.xlsx",
                OverwritePrompt = false
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Errors from reading, writing or color parsing land in the catch below, so
                    // the user sees the error text and never sees the "File saved" message.
                    ExportXlsx(dialog.FileName);
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        private void ExportXlsx(string fileName)
        {
            // Sheet names carry the current date as day, abbreviated month and four-digit year;
            // the invariant culture keeps the month abbreviation the same on every locale, so a
            // second export on the same day targets the same sheet names.
            var listName = "PORTFOLIOS_" + DateTime.Now.ToString("ddMMMyyyy", CultureInfo.InvariantCulture);
            var listNamePortfolios = "ACCOUNTS_" + DateTime.Now.ToString("ddMMMyyyy", CultureInfo.InvariantCulture);
            listName = listName.Replace(":", "-");

            var newFile = new FileInfo(string.Empty + fileName);

            var headerColor = Color.FromArgb(217, 217, 217);

            // When the file exists, the package loads its workbook; otherwise it starts an empty
            // one that is written on Save.
            using (var excelPackage = new ExcelPackage(newFile))
            {
                // A sheet with the same name from an earlier export today is removed first,
                // because adding a duplicate sheet name fails.
                if (excelPackage.Workbook.Worksheets.Any(x => x.Name == listName))
                {
                    excelPackage.Workbook.Worksheets.Delete(listName);
                }
                excelPackage.Workbook.Worksheets.Add(listName);

                var workSheet = excelPackage.Workbook.Worksheets[listName];

                // Header texts come from the grid minus the six columns named here, but the data
                // below is written by fixed column numbers 1 to 27, so the remaining grid columns
                // must keep that order and count for headers to line up with values.
                var headers = grdInstruments.Columns
                    .Where(x => x.Name != "clmnCheckBox"
                                && x.Name != "clmnClosed"
                                && x.Name != "clmnRelReg"
                                && x.Name != "clmnRelUnreg"
                                && x.Name != "clmnCustReg"
                                && x.Name != "clmnCustUnreg")
                    .ToList();

                for (var i = 0; i < headers.Count(); i++)
                {
                    // Cells are 1-based, so header i goes to column i + 1 in row 1.
                    workSheet.Cells[1, i + 1].Value = headers[i].HeaderText;
                    workSheet.Cells[1, i + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    workSheet.Cells[1, i + 1].Style.Fill.BackgroundColor.SetColor(headerColor);
                }

                // Entry i goes to sheet row i + 2 below the header; for example, _results[0] lands
                // in row 2.
                for (var i = 0; i < _results.Count; i++)
                {
                    workSheet.Cells[i + 2, 1].Value = _results[i].DisplayOrder;
                    workSheet.Cells[i + 2, 2].Value = _results[i].Portfolio;
                    workSheet.Cells[i + 2, 3].Value = _results[i].PortfolioAlias;
                    workSheet.Cells[i + 2, 4].Value = _results[i].CustodialAccount;
                    // Currency is stored as an id; the cell gets the matching name, or stays empty
                    // when no currency has that id.
                    workSheet.Cells[i + 2, 5].Value = _currencies.FirstOrDefault(x => x.Id == _results[i].Currency)?.Name;
                    workSheet.Cells[i + 2, 6].Value = _results[i].Date;
                    workSheet.Cells[i + 2, 7].Value = _results[i].MinimumBalance;
                    workSheet.Cells[i + 2, 8].Value = _results[i].MaximumBalance;
                    workSheet.Cells[i + 2, 9].Value = _results[i].TargetBalance;
                    workSheet.Cells[i + 2, 10].Value = _results[i].MinimumMgmtFee;
                    workSheet.Cells[i + 2, 11].Value = _results[i].MaximumMgmtFee;
                    workSheet.Cells[i + 2, 12].Value = _results[i].TargetMgmtFee;
                    workSheet.Cells[i + 2, 13].Value = _results[i].PercentFee;
                    workSheet.Cells[i + 2, 14].Value = _results[i].MinimumBalanceCust;
                    workSheet.Cells[i + 2, 15].Value = _results[i].MaximumBalanceCust;
                    workSheet.Cells[i + 2, 16].Value = _results[i].TargetBalanceCust;
                    workSheet.Cells[i + 2, 17].Value = _results[i].MinimumMgmtFeeCust;
                    workSheet.Cells[i + 2, 18].Value = _results[i].MaximumMgmtFeeCust;
                    workSheet.Cells[i + 2, 19].Value = _results[i].TargetMgmtFeeCust;
                    workSheet.Cells[i + 2, 20].Value = _results[i].PercentCustodyFee;

                    // The sales tax id is resolved to its entry; an unknown id leaves the cell
                    // empty and unstyled.
                    var salesTax = _salesTaxes.FirstOrDefault(x => x.SalesTaxID == _results[i].SalesTaxPerfFee);
                    workSheet.Cells[i + 2, 21].Value = salesTax?.Name;
                    if (salesTax != null && salesTax.ColorSelect)
                    {
                        workSheet.Cells[i + 2, 21].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        // The color string is either a comma list or a color name. Three parts are
                        // read as red, green and blue; four parts as alpha, red, green and blue; a
                        // single part goes to Color.FromName. For example, "0,128,255" splits into
                        // three numbers. Non-numeric parts make Convert.ToInt32 throw, which
                        // aborts the whole export.
                        var splited = salesTax.Color.Split(new []{','}, StringSplitOptions.RemoveEmptyEntries);
                        // White text is set whenever a custom fill is applied.
                        workSheet.Cells[i + 2, 21].Style.Font.Color.SetColor(Color.White);
                        if (splited.Length > 1)
                        {
                            if (splited.Length == 3)
                                workSheet.Cells[i + 2, 21].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(Convert.ToInt32(splited[0]), Convert.ToInt32(splited[1]), Convert.ToInt32(splited[2])));
                            else
                                workSheet.Cells[i + 2, 21].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(Convert.ToInt32(splited[0]), Convert.ToInt32(splited[1]), Convert.ToInt32(splited[2]), Convert.ToInt32(splited[3])));
                        }
                        else
                        {
                            workSheet.Cells[i + 2, 21].Style.Fill.BackgroundColor.SetColor(Color.FromName(salesTax.Color));
                        }
                    }
                    // Uses the same name lookup and coloring as the previous column, driven by the
                    // custody fee tax id.
                    var salesTaxCust = _salesTaxes.FirstOrDefault(x => x.SalesTaxID == _results[i].SalesTaxCustFee);
                    workSheet.Cells[i + 2, 22].Value = salesTaxCust?.Name;
                    if (salesTaxCust != null && salesTaxCust.ColorSelect)
                    {
                        workSheet.Cells[i + 2, 22].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        var splited = salesTaxCust.Color.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        workSheet.Cells[i + 2, 22].Style.Font.Color.SetColor(Color.White);
                        if (splited.Length > 1)
                        {
                            if (splited.Length == 3)
                                workSheet.Cells[i + 2, 22].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(Convert.ToInt32(splited[0]), Convert.ToInt32(splited[1]), Convert.ToInt32(splited[2])));
                            else
                                workSheet.Cells[i + 2, 22].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(Convert.ToInt32(splited[0]), Convert.ToInt32(splited[1]), Convert.ToInt32(splited[2]), Convert.ToInt32(splited[3])));
                        }
                        else
                        {
                            workSheet.Cells[i + 2, 22].Style.Fill.BackgroundColor.SetColor(Color.FromName(salesTaxCust.Color));
                        }
                    }

                    // Portfolio flags follow the same id lookup and color string rules as the
                    // sales tax columns.
                    var flag = _portfolioFlags.FirstOrDefault(x => x.Flag_ID == _results[i].PortfolioFlag);
                    workSheet.Cells[i + 2, 23].Value = flag?.Name;
                    if (flag != null && flag.ColorSelect)
                    {
                        workSheet.Cells[i + 2, 23].Style.Fill.PatternType = ExcelFillStyle.Solid;
                        var splited = flag.Color.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        workSheet.Cells[i + 2, 23].Style.Font.Color.SetColor(Color.White);
                        if (splited.Length > 1)
                        {
                            if (splited.Length == 3)
                                workSheet.Cells[i + 2, 23].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(Convert.ToInt32(splited[0]), Convert.ToInt32(splited[1]), Convert.ToInt32(splited[2])));
                            else
                                workSheet.Cells[i + 2, 23].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(Convert.ToInt32(splited[0]), Convert.ToInt32(splited[1]), Convert.ToInt32(splited[2]), Convert.ToInt32(splited[3])));
                        }
                        else
                        {
                            workSheet.Cells[i + 2, 23].Style.Fill.BackgroundColor.SetColor(Color.FromName(flag.Color));
                        }
                    }
                    workSheet.Cells[i + 2, 24].Value = _results[i].PortfolioFlagExplanations;
                    workSheet.Cells[i + 2, 25].Value = _results[i].DaysToRelationshipReview;
                    workSheet.Cells[i + 2, 26].Value = _results[i].ReviewOverRide;
                    
                    workSheet.Cells[i + 2, 27].Value = _results[i].PortfolioStatus;
                    // The status cell always gets a solid fill and white text. Only the first two
                    // entries of _statuses set a background, so any other status keeps the solid
                    // fill with no chosen color.
                    workSheet.Cells[i + 2, 27].Style.Fill.PatternType = ExcelFillStyle.Solid;
                    workSheet.Cells[i + 2, 27].Style.Font.Color.SetColor(Color.White);
                    if (_results[i].PortfolioStatus == _statuses[0])
                    {
                        workSheet.Cells[i + 2, 27].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(0, 176, 80));
                    }
                    else if (_results[i].PortfolioStatus == _statuses[1])
                    {
                        workSheet.Cells[i + 2, 27].Style.Fill.BackgroundColor.SetColor(Color.FromArgb(192, 0, 0));
                    }
                }

                // Widths are fitted after all rows are written, so AutoFit measures the final
                // content of columns 1 to 27.
                for (var i = 1; i < 28; i++)
                {
                    workSheet.Column(i).AutoFit();
                }

                // The accounts sheet is rebuilt the same way as the portfolio sheet, replacing any
                // sheet with the same name.
                if (excelPackage.Workbook.Worksheets.Any(x => x.Name == listNamePortfolios))
                {
                    excelPackage.Workbook.Worksheets.Delete(listNamePortfolios);
                }
                excelPackage.Workbook.Worksheets.Add(listNamePortfolios);

                workSheet = excelPackage.Workbook.Worksheets[listNamePortfolios];
                workSheet.Cells[1, 1].Value = "PORTFOLIO";
                workSheet.Cells[1, 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
                workSheet.Cells[1, 1].Style.Fill.BackgroundColor.SetColor(headerColor);

                workSheet.Cells[1, 2].Value = "CCY";
                workSheet.Cells[1, 2].Style.Fill.PatternType = ExcelFillStyle.Solid;
                workSheet.Cells[1, 2].Style.Fill.BackgroundColor.SetColor(headerColor);

                workSheet.Cells[1, 3].Value = "ACCOUNT";
                workSheet.Cells[1, 3].Style.Fill.PatternType = ExcelFillStyle.Solid;
                workSheet.Cells[1, 3].Style.Fill.BackgroundColor.SetColor(headerColor);
                // Each item from GetSecondaryAccount becomes one row, again starting at row 2
                // under the three fixed headers.
                var list = GetSecondaryAccount();
                for (var i = 0; i < list.Count; i++)
                {
                    workSheet.Cells[i + 2, 1].Value = list[i].Portfolio;
                    workSheet.Cells[i + 2, 2].Value = list[i].Currency;
                    workSheet.Cells[i + 2, 3].Value = list[i].Code;
                }

                for (var i = 1; i < 3; i++)
                {
                    workSheet.Column(i).AutoFit();
                }

                // Save writes the package to the chosen file; the confirmation appears only after
                // it returns without error.
                excelPackage.Save();
                RadMessageBox.Show("File saved", "Information dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not from a
            // finalizer, before the base form cleans up.
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
#pragma warning restore 67, 108, 114
