/*
 * Builds an Excel fee-split report with EPPlus and gathers the entries such a report is written
 * from. CreateFileFull walks a list of StakeholderOrSettleSCV entries in order. For each entry it
 * writes one sheet row. It adds a black subtotal row when a stakeholder or level run ends, and a
 * blue subtotal row plus a fresh header when the currency changes. addDataToDictionaries turns one
 * calculated portfolio row and one level's split amounts into entries of that same type and files
 * them under stakeholder, settler and sales-tax keys. The level combo handler points the grid's
 * level columns at the chosen level's fields, and the converter starts a calculated row from a
 * plain one.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
  public partial class FeeSplitsReportsDialog : RadForm
  {
    /// <summary>
    /// Writes list to path\key_date.xlsx, with the date taken from pickerDate. Subtotals are taken
    /// over consecutive entries only, so an entry that returns to an earlier stakeholder, level or
    /// currency starts a new run with its own subtotal row. list must hold at least one entry,
    /// since list[0] is read before the loop. columnsHeaders must hold at least one item, because
    /// its first item is overwritten with each currency code, and the caller's list is left holding
    /// the last one.
    /// </summary>
    private void CreateFileFull(
      string path,
      string key,
      List<StakeholderOrSettleSCV> list,
      List<string> columnsHeaders)
    {
      // Portfolios already added to the currency subtotals in the current currency block; a
      // portfolio that appears under several stakeholders or levels is counted there once.
      List<string> blockPortfolios = new List<string>();
      // Currency of the current block; it starts empty, so the first entry always writes a header
      // row.
      string currency = "";
      string stakeholder = "";
      int groupLevel = 1;
      // With groupLevel starting at 1, a first entry at level 1 belongs to this starting run and
      // writes no subtotal row before it.
      string groupStakeholder = list[0].Stakeholder;
      // groupStatementValueCalculated..groupTotal are the running stakeholder/level subtotals,
      // and currencyStatementValueCalculated..currencyTotal are the currency subtotals. Each set
      // covers the same twelve money columns in the same order.
      Decimal groupStatementValueCalculated = new Decimal();
      Decimal groupManagementFeeValue = new Decimal();
      Decimal groupManagementFeeValueCalculated = new Decimal();
      Decimal groupStatementValueCalculatedCust = new Decimal();
      Decimal groupCustodyFeeValue = new Decimal();
      Decimal groupCustodyFeeValueCalculated = new Decimal();
      Decimal groupChargedFee = new Decimal();
      Decimal groupFee = new Decimal();
      Decimal groupGST = new Decimal();
      Decimal groupHST = new Decimal();
      Decimal groupQST = new Decimal();
      Decimal groupTotal = new Decimal();
      Decimal currencyStatementValueCalculated = new Decimal();
      Decimal currencyManagementFeeValue = new Decimal();
      Decimal currencyManagementFeeValueCalculated = new Decimal();
      Decimal currencyStatementValueCalculatedCust = new Decimal();
      Decimal currencyCustodyFeeValue = new Decimal();
      Decimal currencyCustodyFeeValueCalculated = new Decimal();
      Decimal currencyChargedFee = new Decimal();
      Decimal currencyFee = new Decimal();
      Decimal currencyGST = new Decimal();
      Decimal currencyHST = new Decimal();
      Decimal currencyQST = new Decimal();
      Decimal currencyTotal = new Decimal();
      // EPPlus rows and columns are 1-based; rowIndex is the next free row and only grows.
      int rowIndex = 1;
      // Fill colors: light gray for header cells, black for run subtotals, blue for currency
      // subtotals.
      Color lightGray = Color.FromArgb(217, 217, 217);
      Color black = Color.FromArgb(0, 0, 0);
      Color blue = Color.FromArgb(0, 112, 192);
      // The sheet name uses today's date, while the file name below uses the date picked in
      // pickerDate, so the two can differ.
      string listName = "report_" + DateTime.Now.ToString("ddMMMyyyy", CultureInfo.InvariantCulture);
      string sheetName = listName.Replace(":", "-");

      // When the file already exists EPPlus opens it, so other sheets in it are kept and only a
      // sheet with this run's name is replaced.
      using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(string.Empty + path + "\\" + key + "_" + pickerDate.Value.ToString("ddMMMyyyy", CultureInfo.InvariantCulture) + ".xlsx"))){
        if (excelPackage.Workbook.Worksheets.Any(x => x.Name == sheetName)){
          excelPackage.Workbook.Worksheets.Delete(sheetName);
        }
        excelPackage.Workbook.Worksheets.Add(sheetName);
        ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets[sheetName];
        // These column numbers must stay in step with the cells written below: 7, 11, 12, 13, 17,
        // 18, 22 and 24 to 28 are the twelve money columns that both kinds of subtotal row fill.
        worksheet.Column(4).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(5).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(6).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(7).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(11).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(12).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(13).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(17).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(18).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(22).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(24).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(25).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(26).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(27).Style.Numberformat.Format = "\"$\"# ##0.00";
        worksheet.Column(28).Style.Numberformat.Format = "\"$\"# ##0.00";
        foreach (StakeholderOrSettleSCV stakeholderOrSettleScv in list)
        {
          // A run ends when stakeholder, level or currency changes; the rowIndex > 1 guard stops
          // the first entry, whose currency differs from the empty start value, from writing an
          // empty subtotal row. Example: A/L1/CAD, A/L1/CAD, B/L1/CAD, A/L1/USD gives header row
          // 1, data rows 2 and 3, A subtotal row 4, B data row 5, B subtotal row 6, CAD subtotal
          // row 7, USD header row 8, data row 9, then final rows 10 and 11.
          if (!(groupStakeholder == stakeholderOrSettleScv.Stakeholder) || groupLevel != stakeholderOrSettleScv.Level || (rowIndex > 1 && !string.Equals(currency, stakeholderOrSettleScv.Currency)))
          {
            // The new run's keys are taken before its subtotal row is written, but that row shows
            // the totals of the run just ended.
            groupLevel = stakeholderOrSettleScv.Level;
            groupStakeholder = stakeholderOrSettleScv.Stakeholder;
            // Row styles cover the whole sheet row, not only the cells written.
            worksheet.Row(rowIndex).Style.Fill.PatternType = ExcelFillStyle.Solid;
            worksheet.Row(rowIndex).Style.Fill.BackgroundColor.SetColor(black);
            worksheet.Row(rowIndex).Style.Font.Color.SetColor(Color.White);
            worksheet.Cells[rowIndex, 7].Value = groupStatementValueCalculated;
            worksheet.Cells[rowIndex, 11].Value = groupManagementFeeValue;
            worksheet.Cells[rowIndex, 12].Value = groupManagementFeeValueCalculated;
            worksheet.Cells[rowIndex, 13].Value = groupStatementValueCalculatedCust;
            worksheet.Cells[rowIndex, 17].Value = groupCustodyFeeValue;
            worksheet.Cells[rowIndex, 18].Value = groupCustodyFeeValueCalculated;
            worksheet.Cells[rowIndex, 22].Value = groupChargedFee;
            worksheet.Cells[rowIndex, 24].Value = groupFee;
            worksheet.Cells[rowIndex, 25].Value = groupGST;
            worksheet.Cells[rowIndex, 26].Value = groupHST;
            worksheet.Cells[rowIndex, 27].Value = groupQST;
            worksheet.Cells[rowIndex, 28].Value = groupTotal;
            // Only the run totals are zeroed here; the currency totals are kept, as the new run
            // may continue the same currency.
            groupStatementValueCalculated = new Decimal();
            groupManagementFeeValue = new Decimal();
            groupManagementFeeValueCalculated = new Decimal();
            groupStatementValueCalculatedCust = new Decimal();
            groupCustodyFeeValue = new Decimal();
            groupCustodyFeeValueCalculated = new Decimal();
            groupChargedFee = new Decimal();
            groupFee = new Decimal();
            groupGST = new Decimal();
            groupHST = new Decimal();
            groupQST = new Decimal();
            groupTotal = new Decimal();
            ++rowIndex;
          }
          // This runs after the run check, so on a currency change the previous run's black
          // subtotal row comes first, then this blue currency row, then the new header.
          if (!string.Equals(currency, stakeholderOrSettleScv.Currency))
          {
            // Skipped for the first currency, where nothing has been summed yet.
            if (rowIndex > 1)
            {
              worksheet.Row(rowIndex).Style.Fill.PatternType = ExcelFillStyle.Solid;
              worksheet.Row(rowIndex).Style.Fill.BackgroundColor.SetColor(blue);
              worksheet.Row(rowIndex).Style.Font.Color.SetColor(Color.White);
              worksheet.Cells[rowIndex, 7].Value = currencyStatementValueCalculated;
              worksheet.Cells[rowIndex, 11].Value = currencyManagementFeeValue;
              worksheet.Cells[rowIndex, 12].Value = currencyManagementFeeValueCalculated;
              worksheet.Cells[rowIndex, 13].Value = currencyStatementValueCalculatedCust;
              worksheet.Cells[rowIndex, 17].Value = currencyCustodyFeeValue;
              worksheet.Cells[rowIndex, 18].Value = currencyCustodyFeeValueCalculated;
              worksheet.Cells[rowIndex, 22].Value = currencyChargedFee;
              worksheet.Cells[rowIndex, 24].Value = currencyFee;
              worksheet.Cells[rowIndex, 25].Value = currencyGST;
              worksheet.Cells[rowIndex, 26].Value = currencyHST;
              worksheet.Cells[rowIndex, 27].Value = currencyQST;
              worksheet.Cells[rowIndex, 28].Value = currencyTotal;
              // Clearing here lets a portfolio seen in the previous currency count again in the
              // next one.
              blockPortfolios.Clear();
              currencyStatementValueCalculated = new Decimal();
              currencyManagementFeeValue = new Decimal();
              currencyManagementFeeValueCalculated = new Decimal();
              currencyStatementValueCalculatedCust = new Decimal();
              currencyCustodyFeeValue = new Decimal();
              currencyCustodyFeeValueCalculated = new Decimal();
              currencyChargedFee = new Decimal();
              currencyChargedFee = new Decimal();
              currencyFee = new Decimal();
              currencyGST = new Decimal();
              currencyHST = new Decimal();
              currencyQST = new Decimal();
              currencyTotal = new Decimal();
              ++rowIndex;
            }
            // currency is set before the header so later entries of the same currency skip this
            // branch.
            currency = stakeholderOrSettleScv.Currency;
            // Header cell 1 carries the currency code; data rows leave column 1 empty, so that
            // cell labels the block.
            columnsHeaders[0] = stakeholderOrSettleScv.Currency;
            // The header row writes columnsHeaders into columns 1 onward, so their order must
            // match the column numbers used for data and subtotal cells.
            for (int columnIndex = 0; columnIndex < columnsHeaders.Count<string>(); ++columnIndex)
            {
              worksheet.Cells[rowIndex, columnIndex + 1].Value = columnsHeaders[columnIndex];
              worksheet.Cells[rowIndex, columnIndex + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
              worksheet.Cells[rowIndex, columnIndex + 1].Style.Fill.BackgroundColor.SetColor(lightGray);
            }
            ++rowIndex;
            stakeholder = "";
          }
          // The level label uses groupLevel, which already holds this row's level after the group check
          // above.
          worksheet.Cells[rowIndex, 3].Value = "Level" + groupLevel;
          // After this, stakeholder always equals the entry's stakeholder, so column 2 names it on
          // every data row and the lookup below uses it.
          if (!string.Equals(stakeholder, stakeholderOrSettleScv.Stakeholder))
            stakeholder = stakeholderOrSettleScv.Stakeholder;
          worksheet.Cells[rowIndex, 2].Value = stakeholder;
          // Every stakeholder in list needs a matching Code in _stakeholderSetup: FirstOrDefault
          // gives null otherwise, and the ColorSelect read that follows throws.
          StakeholderSalesTax matchingStakeholder = _stakeholderSetup.FirstOrDefault<StakeholderSalesTax>(x => x.Code == stakeholder);
          Color stakeholderColor = Color.White;
          // Only stakeholders with ColorSelect set get a filled name cell with white text; the
          // others keep the default style.
          if (matchingStakeholder.ColorSelect)
          {
            // Color is held either as comma-separated numbers or as a color name; empty entries
            // are dropped, so a trailing comma adds no part.
            string[] colorParts = matchingStakeholder.Color.Split(new char[1]
            {
              ','
            }, StringSplitOptions.RemoveEmptyEntries);
            if (colorParts.Length > 1)
            {
              // Three parts are red, green and blue at full opacity; otherwise four parts are read
              // as alpha, red, green and blue. Example: "0,112,192" gives the same blue used for
              // currency rows.
              if (colorParts.Length == 3)
                stakeholderColor = Color.FromArgb(Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
              else
                stakeholderColor = Color.FromArgb(Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]), Convert.ToInt32(colorParts[3]));
            }
            else
              stakeholderColor = Color.FromName(matchingStakeholder.Color);
            worksheet.Cells[rowIndex, 2].Style.Fill.PatternType = ExcelFillStyle.Solid;
            worksheet.Cells[rowIndex, 2].Style.Fill.BackgroundColor.SetColor(stakeholderColor);
            worksheet.Cells[rowIndex, 2].Style.Font.Color.SetColor(Color.White);
          }
          // Days fills both column 8 and column 14.
          worksheet.Cells[rowIndex, 4].Value = stakeholderOrSettleScv.Portfolio;
          worksheet.Cells[rowIndex, 5].Value = stakeholderOrSettleScv.Alias;
          worksheet.Cells[rowIndex, 6].Value = stakeholderOrSettleScv.CustodialAccount;
          worksheet.Cells[rowIndex, 7].Value = stakeholderOrSettleScv.StatementValueCalculated;
          worksheet.Cells[rowIndex, 8].Value = stakeholderOrSettleScv.Days;
          worksheet.Cells[rowIndex, 9].Value = stakeholderOrSettleScv.MgmtFeeCalcMethod;
          worksheet.Cells[rowIndex, 10].Value = stakeholderOrSettleScv.ManagementFee;
          worksheet.Cells[rowIndex, 11].Value = stakeholderOrSettleScv.ManagementFeeValue;
          worksheet.Cells[rowIndex, 12].Value = stakeholderOrSettleScv.ManagementFeeValueCalculated;
          worksheet.Cells[rowIndex, 13].Value = stakeholderOrSettleScv.StatementValueCalculatedCust;
          worksheet.Cells[rowIndex, 14].Value = stakeholderOrSettleScv.Days;
          worksheet.Cells[rowIndex, 15].Value = stakeholderOrSettleScv.CustFeeCalcMethod;
          worksheet.Cells[rowIndex, 16].Value = stakeholderOrSettleScv.CustFee;
          worksheet.Cells[rowIndex, 17].Value = stakeholderOrSettleScv.CustodyFeeValue;
          worksheet.Cells[rowIndex, 18].Value = stakeholderOrSettleScv.CustodyFeeValueCalculated;
          worksheet.Cells[rowIndex, 19].Value = stakeholderOrSettleScv.ProcentMGMTFEE;
          worksheet.Cells[rowIndex, 20].Value = stakeholderOrSettleScv.Operation;
          worksheet.Cells[rowIndex, 21].Value = stakeholderOrSettleScv.ProcentCustodyFEE;
          worksheet.Cells[rowIndex, 22].Value = stakeholderOrSettleScv.ChargedFee;
          worksheet.Cells[rowIndex, 23].Value = stakeholderOrSettleScv.STKPct;
          worksheet.Cells[rowIndex, 24].Value = stakeholderOrSettleScv.Fee;
          worksheet.Cells[rowIndex, 25].Value = stakeholderOrSettleScv.GST;
          worksheet.Cells[rowIndex, 26].Value = stakeholderOrSettleScv.HST;
          worksheet.Cells[rowIndex, 27].Value = stakeholderOrSettleScv.QST;
          worksheet.Cells[rowIndex, 28].Value = stakeholderOrSettleScv.Total;
          // A zero value is still written, but its font is set light gray and any other value
          // black; columns 4 to 6 and column 20, Operation, get no font color here.
          worksheet.Cells[rowIndex, 7].Style.Font.Color.SetColor(stakeholderOrSettleScv.StatementValueCalculated == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 8].Style.Font.Color.SetColor(stakeholderOrSettleScv.Days == 0 ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 9].Style.Font.Color.SetColor(stakeholderOrSettleScv.MgmtFeeCalcMethod == 0 ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 10].Style.Font.Color.SetColor(stakeholderOrSettleScv.ManagementFee == 0M ? Color.LightGray : Color.Black);
          
          worksheet.Cells[rowIndex, 11].Style.Font.Color.SetColor(stakeholderOrSettleScv.ManagementFeeValue == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 12].Style.Font.Color.SetColor(stakeholderOrSettleScv.ManagementFeeValueCalculated == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 13].Style.Font.Color.SetColor(stakeholderOrSettleScv.StatementValueCalculatedCust == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 14].Style.Font.Color.SetColor(stakeholderOrSettleScv.Days == 0 ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 15].Style.Font.Color.SetColor(stakeholderOrSettleScv.CustFeeCalcMethod == 0 ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 16].Style.Font.Color.SetColor(stakeholderOrSettleScv.CustFee == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 17].Style.Font.Color.SetColor(stakeholderOrSettleScv.CustodyFeeValue == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 18].Style.Font.Color.SetColor(stakeholderOrSettleScv.CustodyFeeValueCalculated == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 19].Style.Font.Color.SetColor(stakeholderOrSettleScv.ProcentMGMTFEE == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 21].Style.Font.Color.SetColor(stakeholderOrSettleScv.ProcentCustodyFEE == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 22].Style.Font.Color.SetColor(stakeholderOrSettleScv.ChargedFee == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 23].Style.Font.Color.SetColor(stakeholderOrSettleScv.STKPct == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 24].Style.Font.Color.SetColor(stakeholderOrSettleScv.Fee == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 25].Style.Font.Color.SetColor(stakeholderOrSettleScv.GST == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 26].Style.Font.Color.SetColor(stakeholderOrSettleScv.HST == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 27].Style.Font.Color.SetColor(stakeholderOrSettleScv.QST == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[rowIndex, 28].Style.Font.Color.SetColor(stakeholderOrSettleScv.Total == 0M ? Color.LightGray : Color.Black);
          // Run totals take every entry, including repeats of a portfolio.
          groupStatementValueCalculated += stakeholderOrSettleScv.StatementValueCalculated;
          groupManagementFeeValue += stakeholderOrSettleScv.ManagementFeeValue;
          groupManagementFeeValueCalculated += stakeholderOrSettleScv.ManagementFeeValueCalculated;
          groupStatementValueCalculatedCust += stakeholderOrSettleScv.StatementValueCalculatedCust;
          groupCustodyFeeValue += stakeholderOrSettleScv.CustodyFeeValue;
          groupCustodyFeeValueCalculated += stakeholderOrSettleScv.CustodyFeeValueCalculated;
          groupChargedFee += stakeholderOrSettleScv.ChargedFee;
          groupFee += stakeholderOrSettleScv.Fee;
          groupGST += stakeholderOrSettleScv.GST;
          groupHST += stakeholderOrSettleScv.HST;
          groupQST += stakeholderOrSettleScv.QST;
          groupTotal += stakeholderOrSettleScv.Total;
          // rowIndex moves on before the currency check, which writes nothing to the sheet.
          ++rowIndex;
          // Currency totals take only the first entry seen for each portfolio in the block, for
          // all twelve columns including Fee, taxes and Total. Example: portfolio P under
          // stakeholders A then B, each with ChargedFee 100 and with Fee 60 and 40, gives run
          // subtotals of 100 each, but the currency row shows ChargedFee 100 and Fee 60.
          if (!blockPortfolios.Any<string>(x => string.Equals(x, stakeholderOrSettleScv.Portfolio)))
          {
            blockPortfolios.Add(stakeholderOrSettleScv.Portfolio);
            currencyStatementValueCalculated += stakeholderOrSettleScv.StatementValueCalculated;
            currencyManagementFeeValue += stakeholderOrSettleScv.ManagementFeeValue;
            currencyManagementFeeValueCalculated += stakeholderOrSettleScv.ManagementFeeValueCalculated;
            currencyStatementValueCalculatedCust += stakeholderOrSettleScv.StatementValueCalculatedCust;
            currencyCustodyFeeValue += stakeholderOrSettleScv.CustodyFeeValue;
            currencyCustodyFeeValueCalculated += stakeholderOrSettleScv.CustodyFeeValueCalculated;
            currencyChargedFee += stakeholderOrSettleScv.ChargedFee;
            currencyFee += stakeholderOrSettleScv.Fee;
            currencyGST += stakeholderOrSettleScv.GST;
            currencyHST += stakeholderOrSettleScv.HST;
            currencyQST += stakeholderOrSettleScv.QST;
            currencyTotal += stakeholderOrSettleScv.Total;
          }
        }
        // After the loop the last run and the last currency block are still open, so their
        // subtotal rows are written here, black then blue, in the same order as inside the loop.
        worksheet.Row(rowIndex).Style.Fill.PatternType = ExcelFillStyle.Solid;
        worksheet.Row(rowIndex).Style.Fill.BackgroundColor.SetColor(black);
        worksheet.Row(rowIndex).Style.Font.Color.SetColor(Color.White);
        worksheet.Cells[rowIndex, 7].Value = groupStatementValueCalculated;
        worksheet.Cells[rowIndex, 11].Value = groupManagementFeeValue;
        worksheet.Cells[rowIndex, 12].Value = groupManagementFeeValueCalculated;
        worksheet.Cells[rowIndex, 13].Value = groupStatementValueCalculatedCust;
        worksheet.Cells[rowIndex, 17].Value = groupCustodyFeeValue;
        worksheet.Cells[rowIndex, 18].Value = groupCustodyFeeValueCalculated;
        worksheet.Cells[rowIndex, 22].Value = groupChargedFee;
        worksheet.Cells[rowIndex, 24].Value = groupFee;
        worksheet.Cells[rowIndex, 25].Value = groupGST;
        worksheet.Cells[rowIndex, 26].Value = groupHST;
        worksheet.Cells[rowIndex, 27].Value = groupQST;
        worksheet.Cells[rowIndex, 28].Value = groupTotal;
        ++rowIndex;
        worksheet.Row(rowIndex).Style.Fill.PatternType = ExcelFillStyle.Solid;
        worksheet.Row(rowIndex).Style.Fill.BackgroundColor.SetColor(blue);
        worksheet.Row(rowIndex).Style.Font.Color.SetColor(Color.White);
        worksheet.Cells[rowIndex, 7].Value = currencyStatementValueCalculated;
        worksheet.Cells[rowIndex, 11].Value = currencyManagementFeeValue;
        worksheet.Cells[rowIndex, 12].Value = currencyManagementFeeValueCalculated;
        worksheet.Cells[rowIndex, 13].Value = currencyStatementValueCalculatedCust;
        worksheet.Cells[rowIndex, 17].Value = currencyCustodyFeeValue;
        worksheet.Cells[rowIndex, 18].Value = currencyCustodyFeeValueCalculated;
        worksheet.Cells[rowIndex, 22].Value = currencyChargedFee;
        worksheet.Cells[rowIndex, 24].Value = currencyFee;
        worksheet.Cells[rowIndex, 25].Value = currencyGST;
        worksheet.Cells[rowIndex, 26].Value = currencyHST;
        worksheet.Cells[rowIndex, 27].Value = currencyQST;
        worksheet.Cells[rowIndex, 28].Value = currencyTotal;
        // Widths are fitted over all 28 used columns once every row is in place, so the subtotal
        // rows count toward the widths too.
        for (int columnNum = 1; columnNum < 29; ++columnNum)
          worksheet.Column(columnNum).AutoFit();
        // Writes the package to the file path given above, replacing any earlier file there.
        excelPackage.Save();
      }
    }
    
    /// <summary>
    /// Builds one level's entry for a calculated portfolio row and files it three ways. Under
    /// stakeholder and under salesTaxStakeholderName it carries the stakeholder's own taxes and
    /// total. Under settle it goes as a copy carrying the settler's taxes and total. Each key gets
    /// its list on first use, and the lists keep call order. Dictionary keys cannot be null, so all
    /// three names must be set.
    /// </summary>
    private void addDataToDictionaries(
      int Level,
      FeeSplitsCalculatedRow row,
      string stakeholder,
      string salesTaxStakeholderName,
      Decimal STKPct,
      Decimal Fee,
      Decimal GST,
      Decimal HST,
      Decimal QST,
      Decimal Total,
      Decimal GSTSettle,
      Decimal HSTSettle,
      Decimal QSTSettle,
      Decimal TotalSettle,
      string settle,
      Dictionary<string, List<StakeholderOrSettleSCV>> dictionaryStakeholders,
      Dictionary<string, List<StakeholderOrSettleSCV>> dictionarySettles,
      Dictionary<string, List<StakeholderOrSettleSCV>> dictionaryProvinces)
    {
      // Portfolio, fee-value and method fields come from row; Level, split percentage, fee, taxes
      // and total come from the arguments for this level. ManagementFee takes
      // row.ManagementFeeTrue and Operation takes row.Operator.
      StakeholderOrSettleSCV stakeholderEntry = new StakeholderOrSettleSCV()
      {
        Level = Level,
        Portfolio = row.Portfolio,
        Alias = row.Alias,
        CustodialAccount = row.CustodialAccount,
        Currency = row.Currency,
        ChargedFee = row.ChargedFee,
        Stakeholder = stakeholder,
        Settle = settle,
        STKPct = STKPct,
        Fee = Fee,
        GST = GST,
        HST = HST,
        QST = QST,
        Total = Total,
        StatementValueCalculated = row.StatementValueCalculated,
        Days = row.Days,
        MgmtFeeCalcMethod = row.MgmtFeeCalcMethod,
        ManagementFee = row.ManagementFeeTrue,
        ManagementFeeValue = row.ManagementFeeValue,
        ManagementFeeValueCalculated = row.ManagementFeeValueCalculated,
        StatementValueCalculatedCust = row.StatementValueCalculatedCust,
        CustFeeCalcMethod = row.CustFeeCalcMethod,
        CustFee = row.CustFee,
        CustodyFeeValue = row.CustodyFeeValue,
        CustodyFeeValueCalculated = row.CustodyFeeValueCalculated,
        ProcentMGMTFEE = row.ManagementFeeProcent,
        Operation = row.Operator,
        ProcentCustodyFEE = row.CustodyFeeProcent
      };
      // The settler copy differs only in its taxes and total, which use the settler amounts. It is
      // built from stakeholderEntry, so the portfolio and fee fields match.
      StakeholderOrSettleSCV settlerEntry = new StakeholderOrSettleSCV(stakeholderEntry)
      {
        GST = GSTSettle,
        HST = HSTSettle,
        QST = QSTSettle,
        Total = TotalSettle
      };
      // Repeated calls for the same key append to the existing list rather than replacing it.
      if (!dictionaryStakeholders.ContainsKey(stakeholder))
        dictionaryStakeholders.Add(stakeholder, new List<StakeholderOrSettleSCV>());
      // The stakeholder and province lists hold the same instance, stakeholderEntry, so a later change
      // to an entry in one list shows in the other.
      dictionaryStakeholders[stakeholder].Add(stakeholderEntry);
      if (!dictionarySettles.ContainsKey(settle))
        dictionarySettles.Add(settle, new List<StakeholderOrSettleSCV>());
      dictionarySettles[settle].Add(settlerEntry);
      if (!dictionaryProvinces.ContainsKey(salesTaxStakeholderName))
        dictionaryProvinces.Add(salesTaxStakeholderName, new List<StakeholderOrSettleSCV>());
      dictionaryProvinces[salesTaxStakeholderName].Add(stakeholderEntry);
    }

    private void btnAccounting_Click(object sender, EventArgs e)
    {
      this.SaveRecordsOrAccounting(true);
    }
    
    /// <summary>
    /// The grid shows one level at a time by pointing the columns named for level 1 at the selected
    /// level's fields. SelectedIndex 0 maps to suffix 1, so index 2 binds STK3CodeText, STK3Pct,
    /// Fee3 and the other level-3 fields; with no selection, index -1 gives suffix 0.
    /// </summary>
    private void cmbLevel_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
    {
      // The code column shows STKn as its heading while binding to STKnCodeText, the Pct column
      // uses its field name as its heading, and every other column keeps its existing heading.
      this._clmnSTK1Code.FieldName = "STK" + (cmbLevel.SelectedIndex + 1).ToString() + "CodeText";
      this._clmnSTK1Code.HeaderText = "STK" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSTK1Pct.FieldName = this._clmnSTK1Pct.HeaderText = "STK" + (cmbLevel.SelectedIndex + 1).ToString() + "Pct";
      this._clmnFee1.FieldName = "Fee" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnGST1.FieldName = "GST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnHST1.FieldName = "HST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnQST1.FieldName = "QST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnTotal1.FieldName = "Total" + (cmbLevel.SelectedIndex + 1).ToString();
      // Settler columns take the same suffix, so the settler and stakeholder columns show the same
      // level.
      this._clmnSTK1Settle.FieldName = "STK" + (cmbLevel.SelectedIndex + 1).ToString() + "Settle";
      this._clmnSettlerFee1.FieldName = "SettlerFee" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSettlerGST1.FieldName = "SettlerGST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSettlerHST1.FieldName = "SettlerHST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSettlerQST1.FieldName = "SettlerQST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSettlerTotal1.FieldName = "SettlerTotal" + (cmbLevel.SelectedIndex + 1).ToString();
    }
    
    /// <summary>
    /// Starts a calculated row with only the five identifying fields copied from the plain row;
    /// every other member keeps what the parameterless constructor gives it.
    /// </summary>
    private FeeSplitsCalculatedRow FeeSplitsRowToFeeSplitsCalculatedRow(
      FeeSplitsRow row)
    {
      return new FeeSplitsCalculatedRow()
      {
        PortfolioID = row.PortfolioID,
        Portfolio = row.Portfolio,
        Alias = row.Alias,
        CustodialAccount = row.CustodialAccount,
        Currency = row.Currency
      };
    }
  }
}
