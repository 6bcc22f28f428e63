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
    /// Writes one worksheet of split rows, assuming the list is already ordered by currency, then
    /// stakeholder and level. Each group gets a black stakeholder/level subtotal row, and each
    /// currency block gets a grey header row and a blue currency subtotal. The list must hold at
    /// least one row, because list[0] is read before the loop.
    /// </summary>
    private void CreateFileFull(
      string path,
      string key,
      List<StakeholderOrSettleSCV> list,
      List<string> columnsHeaders)
    {
      List<string> stringList = new List<string>();
      string str1 = "";
      string stakeholder = "";
      int num1 = 1;
      // Group keys start as the first row's stakeholder and level 1, so the first row does not
      // open a new stakeholder group unless its level differs from 1.
      string item = list[0].Stakeholder;
      // num2..num13 are the running stakeholder/level subtotals, and num14..num25 are the currency
      // subtotals. Each set covers the same twelve money columns in the same order.
      Decimal num2 = new Decimal();
      Decimal num3 = new Decimal();
      Decimal num4 = new Decimal();
      Decimal num5 = new Decimal();
      Decimal num6 = new Decimal();
      Decimal num7 = new Decimal();
      Decimal num8 = new Decimal();
      Decimal num9 = new Decimal();
      Decimal num10 = new Decimal();
      Decimal num11 = new Decimal();
      Decimal num12 = new Decimal();
      Decimal num13 = new Decimal();
      Decimal num14 = new Decimal();
      Decimal num15 = new Decimal();
      Decimal num16 = new Decimal();
      Decimal num17 = new Decimal();
      Decimal num18 = new Decimal();
      Decimal num19 = new Decimal();
      Decimal num20 = new Decimal();
      Decimal num21 = new Decimal();
      Decimal num22 = new Decimal();
      Decimal num23 = new Decimal();
      Decimal num24 = new Decimal();
      Decimal num25 = new Decimal();
      int index1 = 1;
      Color lightGray = Color.FromArgb(217, 217, 217);
      Color color1 = Color.FromArgb(0, 0, 0);
      Color blue = Color.FromArgb(0, 112, 192);
      // The sheet name depends only on the current day, so reports run twice on one day land on
      // the same sheet.
      string listName = "report_" + DateTime.Now.ToString("ddMMMyyyy", (IFormatProvider) CultureInfo.InvariantCulture);
      // Excel sheet names may not contain ':', and this replace keeps the name valid if the date
      // format ever gains a time part.
      string upper = listName.Replace(":", "-");

      // The workbook file is named path\key_ddMMMyyyy.xlsx from the picker date, not today's date.
      // An existing file is opened and updated rather than overwritten.
      using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(string.Empty + path + "\\" + key + "_" + pickerDate.Value.ToString("ddMMMyyyy", (IFormatProvider) CultureInfo.InvariantCulture) + ".xlsx"))){
        // Removing the same-named sheet first lets a rerun replace that day's sheet, because Add
        // throws on a duplicate name.
        if (excelPackage.Workbook.Worksheets.Any(x => x.Name == upper)){
          excelPackage.Workbook.Worksheets.Delete(upper);
        }
        excelPackage.Workbook.Worksheets.Add(upper);
        ExcelWorksheet worksheet = excelPackage.Workbook.Worksheets[upper];
        // Only the money columns get the currency format. The percentage, day and method columns
        // keep the default format.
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
          // A change of stakeholder or level closes the previous group. Its totals go on a black
          // row at the current position, before any currency header the same row might also
          // trigger, so the subtotal stays above the next block.
          if (!(item == stakeholderOrSettleScv.Stakeholder) || num1 != stakeholderOrSettleScv.Level || (index1 > 1 && !string.Equals(str1, stakeholderOrSettleScv.Currency)))
          {
            num1 = stakeholderOrSettleScv.Level;
            item = stakeholderOrSettleScv.Stakeholder;
            worksheet.Row(index1).Style.Fill.PatternType = ExcelFillStyle.Solid;
            worksheet.Row(index1).Style.Fill.BackgroundColor.SetColor(color1);
            worksheet.Row(index1).Style.Font.Color.SetColor(Color.White);
            worksheet.Cells[index1, 7].Value = (object) num2;
            worksheet.Cells[index1, 11].Value = (object) num3;
            worksheet.Cells[index1, 12].Value = (object) num4;
            worksheet.Cells[index1, 13].Value = (object) num5;
            worksheet.Cells[index1, 17].Value = (object) num6;
            worksheet.Cells[index1, 18].Value = (object) num7;
            worksheet.Cells[index1, 22].Value = (object) num8;
            worksheet.Cells[index1, 24].Value = (object) num9;
            worksheet.Cells[index1, 25].Value = (object) num10;
            worksheet.Cells[index1, 26].Value = (object) num11;
            worksheet.Cells[index1, 27].Value = (object) num12;
            worksheet.Cells[index1, 28].Value = (object) num13;
            // The group totals are reset only after they have been written, so the closing row
            // holds the finished group's sums.
            num2 = new Decimal();
            num3 = new Decimal();
            num4 = new Decimal();
            num5 = new Decimal();
            num6 = new Decimal();
            num7 = new Decimal();
            num8 = new Decimal();
            num9 = new Decimal();
            num10 = new Decimal();
            num11 = new Decimal();
            num12 = new Decimal();
            num13 = new Decimal();
            ++index1;
          }
          // A currency change starts a new block. This check runs after the stakeholder check, so
          // a row that changes both gets the black subtotal first, then the blue one, then the
          // headers.
          if (!string.Equals(str1, stakeholderOrSettleScv.Currency))
          {
            // The first currency block has no earlier block to total, so no blue row is written at
            // the top of the sheet.
            if (index1 > 1)
            {
              worksheet.Row(index1).Style.Fill.PatternType = ExcelFillStyle.Solid;
              worksheet.Row(index1).Style.Fill.BackgroundColor.SetColor(blue);
              worksheet.Row(index1).Style.Font.Color.SetColor(Color.White);
              worksheet.Cells[index1, 7].Value = (object) num14;
              worksheet.Cells[index1, 11].Value = (object) num15;
              worksheet.Cells[index1, 12].Value = (object) num16;
              worksheet.Cells[index1, 13].Value = (object) num17;
              worksheet.Cells[index1, 17].Value = (object) num18;
              worksheet.Cells[index1, 18].Value = (object) num19;
              worksheet.Cells[index1, 22].Value = (object) num20;
              worksheet.Cells[index1, 24].Value = (object) num21;
              worksheet.Cells[index1, 25].Value = (object) num22;
              worksheet.Cells[index1, 26].Value = (object) num23;
              worksheet.Cells[index1, 27].Value = (object) num24;
              worksheet.Cells[index1, 28].Value = (object) num25;
              // Clearing the portfolio list restarts de-duplication, so a portfolio is counted
              // once per currency block, not once per sheet.
              stringList.Clear();
              num14 = new Decimal();
              num15 = new Decimal();
              num16 = new Decimal();
              num17 = new Decimal();
              num18 = new Decimal();
              num19 = new Decimal();
              num20 = new Decimal();
              num20 = new Decimal();
              num21 = new Decimal();
              num22 = new Decimal();
              num23 = new Decimal();
              num24 = new Decimal();
              num25 = new Decimal();
              ++index1;
            }
            str1 = stakeholderOrSettleScv.Currency;
            // This overwrites the caller's first header with the currency code, so the list passed
            // in is changed for later calls too.
            columnsHeaders[0] = stakeholderOrSettleScv.Currency;
            for (int index2 = 0; index2 < columnsHeaders.Count<string>(); ++index2)
            {
              worksheet.Cells[index1, index2 + 1].Value = (object) columnsHeaders[index2];
              worksheet.Cells[index1, index2 + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
              worksheet.Cells[index1, index2 + 1].Style.Fill.BackgroundColor.SetColor(lightGray);
            }
            ++index1;
            // Clearing the remembered stakeholder after a header forces the stakeholder to be read
            // again for the first row under the new header.
            stakeholder = "";
          }
          // The level label uses num1, which already holds this row's level after the group check
          // above.
          worksheet.Cells[index1, 3].Value = (object) ("Level" + (object) num1);
          if (!string.Equals(stakeholder, stakeholderOrSettleScv.Stakeholder))
            stakeholder = stakeholderOrSettleScv.Stakeholder;
          worksheet.Cells[index1, 2].Value = (object) stakeholder;
          // The stakeholder must exist in _stakeholderSetup, because the result is used without a
          // null check.
          StakeholderSalesTax matchingStakeholder = _stakeholderSetup.FirstOrDefault<StakeholderSalesTax>(x => x.Code == stakeholder);
          Color color9 = Color.White;
          if (matchingStakeholder.ColorSelect)
          {
            // A comma list is read as colour numbers: three parts are R,G,B and four parts are
            // A,R,G,B. For example, "0,112,192" gives the same blue as the currency subtotal rows,
            // and "128,0,112,192" adds alpha 128. A single part is taken as a known colour name
            // such as "Red". Non-numeric parts make Convert throw.
            string[] strArray = matchingStakeholder.Color.Split(new char[1]
            {
              ','
            }, StringSplitOptions.RemoveEmptyEntries);
            if (strArray.Length > 1)
            {
              if (strArray.Length == 3)
                color9 = Color.FromArgb(Convert.ToInt32(strArray[0]), Convert.ToInt32(strArray[1]), Convert.ToInt32(strArray[2]));
              else
                color9 = Color.FromArgb(Convert.ToInt32(strArray[0]), Convert.ToInt32(strArray[1]), Convert.ToInt32(strArray[2]), Convert.ToInt32(strArray[3]));
            }
            else
              color9 = Color.FromName(matchingStakeholder.Color);
            // Only the stakeholder cell is tinted, with white text, so the row's other cells keep
            // their zero/non-zero font colouring.
            worksheet.Cells[index1, 2].Style.Fill.PatternType = ExcelFillStyle.Solid;
            worksheet.Cells[index1, 2].Style.Fill.BackgroundColor.SetColor(color9);
            worksheet.Cells[index1, 2].Style.Font.Color.SetColor(Color.White);
          }
          worksheet.Cells[index1, 4].Value = (object) stakeholderOrSettleScv.Portfolio;
          worksheet.Cells[index1, 5].Value = (object) stakeholderOrSettleScv.Alias;
          worksheet.Cells[index1, 6].Value = (object) stakeholderOrSettleScv.CustodialAccount;
          worksheet.Cells[index1, 7].Value = (object) stakeholderOrSettleScv.StatementValueCalculated;
          worksheet.Cells[index1, 8].Value = (object) stakeholderOrSettleScv.Days;
          worksheet.Cells[index1, 9].Value = (object) stakeholderOrSettleScv.MgmtFeeCalcMethod;
          worksheet.Cells[index1, 10].Value = (object) stakeholderOrSettleScv.ManagementFee;
          worksheet.Cells[index1, 11].Value = (object) stakeholderOrSettleScv.ManagementFeeValue;
          worksheet.Cells[index1, 12].Value = (object) stakeholderOrSettleScv.ManagementFeeValueCalculated;
          worksheet.Cells[index1, 13].Value = (object) stakeholderOrSettleScv.StatementValueCalculatedCust;
          worksheet.Cells[index1, 14].Value = (object) stakeholderOrSettleScv.Days;
          worksheet.Cells[index1, 15].Value = (object) stakeholderOrSettleScv.CustFeeCalcMethod;
          worksheet.Cells[index1, 16].Value = (object) stakeholderOrSettleScv.CustFee;
          worksheet.Cells[index1, 17].Value = (object) stakeholderOrSettleScv.CustodyFeeValue;
          worksheet.Cells[index1, 18].Value = (object) stakeholderOrSettleScv.CustodyFeeValueCalculated;
          worksheet.Cells[index1, 19].Value = (object) stakeholderOrSettleScv.ProcentMGMTFEE;
          worksheet.Cells[index1, 20].Value = (object) stakeholderOrSettleScv.Operation;
          worksheet.Cells[index1, 21].Value = (object) stakeholderOrSettleScv.ProcentCustodyFEE;
          worksheet.Cells[index1, 22].Value = (object) stakeholderOrSettleScv.ChargedFee;
          worksheet.Cells[index1, 23].Value = (object) stakeholderOrSettleScv.STKPct;
          worksheet.Cells[index1, 24].Value = (object) stakeholderOrSettleScv.Fee;
          worksheet.Cells[index1, 25].Value = (object) stakeholderOrSettleScv.GST;
          worksheet.Cells[index1, 26].Value = (object) stakeholderOrSettleScv.HST;
          worksheet.Cells[index1, 27].Value = (object) stakeholderOrSettleScv.QST;
          worksheet.Cells[index1, 28].Value = (object) stakeholderOrSettleScv.Total;
          // Zero values are greyed rather than hidden, so the cell still shows 0 but stands back
          // from real amounts.
          worksheet.Cells[index1, 7].Style.Font.Color.SetColor(stakeholderOrSettleScv.StatementValueCalculated == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 8].Style.Font.Color.SetColor(stakeholderOrSettleScv.Days == 0 ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 9].Style.Font.Color.SetColor(stakeholderOrSettleScv.MgmtFeeCalcMethod == 0 ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 10].Style.Font.Color.SetColor(stakeholderOrSettleScv.ManagementFee == 0M ? Color.LightGray : Color.Black);
          
          worksheet.Cells[index1, 11].Style.Font.Color.SetColor(stakeholderOrSettleScv.ManagementFeeValue == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 12].Style.Font.Color.SetColor(stakeholderOrSettleScv.ManagementFeeValueCalculated == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 13].Style.Font.Color.SetColor(stakeholderOrSettleScv.StatementValueCalculatedCust == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 14].Style.Font.Color.SetColor(stakeholderOrSettleScv.Days == 0 ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 15].Style.Font.Color.SetColor(stakeholderOrSettleScv.CustFeeCalcMethod == 0 ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 16].Style.Font.Color.SetColor(stakeholderOrSettleScv.CustFee == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 17].Style.Font.Color.SetColor(stakeholderOrSettleScv.CustodyFeeValue == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 18].Style.Font.Color.SetColor(stakeholderOrSettleScv.CustodyFeeValueCalculated == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 19].Style.Font.Color.SetColor(stakeholderOrSettleScv.ProcentMGMTFEE == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 21].Style.Font.Color.SetColor(stakeholderOrSettleScv.ProcentCustodyFEE == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 22].Style.Font.Color.SetColor(stakeholderOrSettleScv.ChargedFee == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 23].Style.Font.Color.SetColor(stakeholderOrSettleScv.STKPct == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 24].Style.Font.Color.SetColor(stakeholderOrSettleScv.Fee == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 25].Style.Font.Color.SetColor(stakeholderOrSettleScv.GST == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 26].Style.Font.Color.SetColor(stakeholderOrSettleScv.HST == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 27].Style.Font.Color.SetColor(stakeholderOrSettleScv.QST == 0M ? Color.LightGray : Color.Black);
          worksheet.Cells[index1, 28].Style.Font.Color.SetColor(stakeholderOrSettleScv.Total == 0M ? Color.LightGray : Color.Black);
          // Every row adds to the stakeholder/level totals, even when its portfolio has already
          // appeared in the block.
          num2 += stakeholderOrSettleScv.StatementValueCalculated;
          num3 += stakeholderOrSettleScv.ManagementFeeValue;
          num4 += stakeholderOrSettleScv.ManagementFeeValueCalculated;
          num5 += stakeholderOrSettleScv.StatementValueCalculatedCust;
          num6 += stakeholderOrSettleScv.CustodyFeeValue;
          num7 += stakeholderOrSettleScv.CustodyFeeValueCalculated;
          num8 += stakeholderOrSettleScv.ChargedFee;
          num9 += stakeholderOrSettleScv.Fee;
          num10 += stakeholderOrSettleScv.GST;
          num11 += stakeholderOrSettleScv.HST;
          num12 += stakeholderOrSettleScv.QST;
          num13 += stakeholderOrSettleScv.Total;
          ++index1;
          // Currency totals take each portfolio only once per block. For example, portfolio P
          // split 60/40 between two stakeholders adds its full statement value once to the blue
          // row, but adds it to both black rows.
          if (!stringList.Any<string>(x => string.Equals(x, stakeholderOrSettleScv.Portfolio)))
          {
            stringList.Add(stakeholderOrSettleScv.Portfolio);
            num14 += stakeholderOrSettleScv.StatementValueCalculated;
            num15 += stakeholderOrSettleScv.ManagementFeeValue;
            num16 += stakeholderOrSettleScv.ManagementFeeValueCalculated;
            num17 += stakeholderOrSettleScv.StatementValueCalculatedCust;
            num18 += stakeholderOrSettleScv.CustodyFeeValue;
            num19 += stakeholderOrSettleScv.CustodyFeeValueCalculated;
            num20 += stakeholderOrSettleScv.ChargedFee;
            num21 += stakeholderOrSettleScv.Fee;
            num22 += stakeholderOrSettleScv.GST;
            num23 += stakeholderOrSettleScv.HST;
            num24 += stakeholderOrSettleScv.QST;
            num25 += stakeholderOrSettleScv.Total;
          }
        }
        // The loop closes a group only when the next one starts, so the last group's black row and
        // the last currency's blue row are written here, in that order.
        worksheet.Row(index1).Style.Fill.PatternType = ExcelFillStyle.Solid;
        worksheet.Row(index1).Style.Fill.BackgroundColor.SetColor(color1);
        worksheet.Row(index1).Style.Font.Color.SetColor(Color.White);
        worksheet.Cells[index1, 7].Value = (object) num2;
        worksheet.Cells[index1, 11].Value = (object) num3;
        worksheet.Cells[index1, 12].Value = (object) num4;
        worksheet.Cells[index1, 13].Value = (object) num5;
        worksheet.Cells[index1, 17].Value = (object) num6;
        worksheet.Cells[index1, 18].Value = (object) num7;
        worksheet.Cells[index1, 22].Value = (object) num8;
        worksheet.Cells[index1, 24].Value = (object) num9;
        worksheet.Cells[index1, 25].Value = (object) num10;
        worksheet.Cells[index1, 26].Value = (object) num11;
        worksheet.Cells[index1, 27].Value = (object) num12;
        worksheet.Cells[index1, 28].Value = (object) num13;
        ++index1;
        worksheet.Row(index1).Style.Fill.PatternType = ExcelFillStyle.Solid;
        worksheet.Row(index1).Style.Fill.BackgroundColor.SetColor(blue);
        worksheet.Row(index1).Style.Font.Color.SetColor(Color.White);
        worksheet.Cells[index1, 7].Value = (object) num14;
        worksheet.Cells[index1, 11].Value = (object) num15;
        worksheet.Cells[index1, 12].Value = (object) num16;
        worksheet.Cells[index1, 13].Value = (object) num17;
        worksheet.Cells[index1, 17].Value = (object) num18;
        worksheet.Cells[index1, 18].Value = (object) num19;
        worksheet.Cells[index1, 22].Value = (object) num20;
        worksheet.Cells[index1, 24].Value = (object) num21;
        worksheet.Cells[index1, 25].Value = (object) num22;
        worksheet.Cells[index1, 26].Value = (object) num23;
        worksheet.Cells[index1, 27].Value = (object) num24;
        worksheet.Cells[index1, 28].Value = (object) num25;
        // AutoFit runs after all values are in place, so column widths match the final contents of
        // columns 1 to 28.
        for (int columnNum = 1; columnNum < 29; ++columnNum)
          worksheet.Column(columnNum).AutoFit();
        excelPackage.Save();
      }
    }
    
    /// <summary>
    /// Records one split of a calculated row for one stakeholder and level in three lookups: by
    /// stakeholder, by settler and by sales-tax stakeholder name. A missing key gets a new list,
    /// and a repeated key appends to the list it already has.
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
      StakeholderOrSettleSCV settleSCV1 = new StakeholderOrSettleSCV()
      {
        Level = Level,
        Portfolio = row.Portfolio,
        Alias = row.Alias,
        CustodialAccount = row.CustodialAccount,
        Currency = row.Currency,
        ChargedFee = row.СhargedFee,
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
      // built from settleSCV1, so the portfolio and fee fields match.
      StakeholderOrSettleSCV settleSCV2 = new StakeholderOrSettleSCV(settleSCV1)
      {
        GST = GSTSettle,
        HST = HSTSettle,
        QST = QSTSettle,
        Total = TotalSettle
      };
      if (!dictionaryStakeholders.ContainsKey(stakeholder))
        dictionaryStakeholders.Add(stakeholder, new List<StakeholderOrSettleSCV>());
      // The stakeholder and province lists hold the same instance, settleSCV1, so a later change
      // to an entry in one list shows in the other.
      dictionaryStakeholders[stakeholder].Add(settleSCV1);
      if (!dictionarySettles.ContainsKey(settle))
        dictionarySettles.Add(settle, new List<StakeholderOrSettleSCV>());
      dictionarySettles[settle].Add(settleSCV2);
      if (!dictionaryProvinces.ContainsKey(salesTaxStakeholderName))
        dictionaryProvinces.Add(salesTaxStakeholderName, new List<StakeholderOrSettleSCV>());
      dictionaryProvinces[salesTaxStakeholderName].Add(settleSCV1);
    }

    private void btnAccounting_Click(object sender, EventArgs e)
    {
      this.SaveRecordsOrAccounting(true);
    }
    
    private void cmbLevel_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
    {
      // Columns are rebound to the chosen level's fields by suffix. Index 0 gives STK1CodeText,
      // Fee1 and so on, and index 2 gives STK3CodeText and Fee3. The source data must expose a
      // property for every level the combo offers.
      this._clmnSTK1Code.FieldName = "STK" + (cmbLevel.SelectedIndex + 1).ToString() + "CodeText";
      this._clmnSTK1Code.HeaderText = "STK" + (cmbLevel.SelectedIndex + 1).ToString();
      // For the percentage column, the header and field name are the same text, for example
      // "STK2Pct".
      this._clmnSTK1Pct.FieldName = this._clmnSTK1Pct.HeaderText = "STK" + (cmbLevel.SelectedIndex + 1).ToString() + "Pct";
      this._clmnFee1.FieldName = "Fee" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnGST1.FieldName = "GST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnHST1.FieldName = "HST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnQST1.FieldName = "QST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnTotal1.FieldName = "Total" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSTK1Settle.FieldName = "STK" + (cmbLevel.SelectedIndex + 1).ToString() + "Settle";
      this._clmnSettlerFee1.FieldName = "SettlerFee" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSettlerGST1.FieldName = "SettlerGST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSettlerHST1.FieldName = "SettlerHST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSettlerQST1.FieldName = "SettlerQST" + (cmbLevel.SelectedIndex + 1).ToString();
      this._clmnSettlerTotal1.FieldName = "SettlerTotal" + (cmbLevel.SelectedIndex + 1).ToString();
    }
    
    /// <summary>
    /// Copies only the identity fields. All fee, tax and total values start at their defaults and
    /// are filled in later.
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
