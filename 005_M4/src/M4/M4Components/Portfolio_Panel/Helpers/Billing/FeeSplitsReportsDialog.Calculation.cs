/*
 * Loads fee-split data from the web service and computes each row's charged fee and its ten
 * stakeholder shares with their sales taxes. AddData fetches three XML payloads. It turns the
 * portfolio list into calculated rows in _results and keeps the sales-tax setup in
 * _stakeholderSetup. It then merges each portfolio's stakeholder codes and percentages into the
 * matching row and copies that stakeholder's tax rates into row.Procents. CalculateRow reads those
 * merged fields, so its results depend on AddData having filled the row first. Any failure in
 * AddData is shown in a message box instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using M4.FormulasService;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class FeeSplitsReportsDialog : RadForm
    {
        /// <summary>
        /// Fills every fee, tax and total field of one row from its management and custody values,
        /// their percentages, the ten STK percentages and the Procents rate table. Each amount is
        /// rounded to two decimals as soon as it is computed, and later amounts use the rounded
        /// value. Math.Round defaults to round-half-to-even, so a midpoint such as 0.125 becomes
        /// 0.12, not 0.13.
        /// </summary>
        private void CalculateRow(FeeSplitsCalculatedRow row)
        {
            // Only a row whose Operator equals the first entry of _operators adds the custody fee.
            // Every other operator value subtracts it. For example, management 1000 at 1% and
            // custody 500 at 0.2% give 10 + 1 = 11.00 in the first case.
            if (row.Operator == _operators[0])
            {
                row.ChargedFee = Math.Round((row.ManagementFeeValueCalculated) * row.ManagementFeeProcent / 100 +
                                            (row.CustodyFeeValueCalculated) * row.CustodyFeeProcent / 100, 2);
            }
            else
            {
                // With the same numbers this branch gives 10 - 1 = 9.00. If custody exceeds
                // management, ChargedFee goes negative, and every slot fee, tax and total below
                // becomes negative too.
                row.ChargedFee = Math.Round((row.ManagementFeeValueCalculated) * row.ManagementFeeProcent / 100 -
                                            (row.CustodyFeeValueCalculated) * row.CustodyFeeProcent / 100, 2);
            }

            // 1
            row.Fee1 = row.SettlerFee1 = Math.Round(row.ChargedFee * row.STK1Pct / 100, 2);
            // Fee1 and SettlerFee1 start equal, so the two tax sets for a slot share one base.
            // Procents rows are already fractions because AddData divides by 100 when loading, so
            // no /100 is applied here. For example, ChargedFee 11.00 at STK1Pct 40 gives 4.40, and
            // a GST rate of 0.05 gives 0.22.
            row.GST1 = Math.Round(row.Fee1 * row.Procents[0, 0], 2);
            row.HST1 = Math.Round(row.Fee1 * row.Procents[0, 1], 2);
            row.QST1 = Math.Round(row.Fee1 * row.Procents[0, 2], 2);
            // The total adds the already rounded parts, so it always equals the sum of the shown
            // fee and tax amounts. Adding unrounded products could put it one cent away.
            row.Total1 = Math.Round(row.Fee1 + row.GST1 + row.HST1 + row.QST1, 2);
            // Settler taxes use columns 3 to 5 of the slot's Procents row, while the fee taxes
            // above use columns 0 to 2. The two totals can therefore differ even though they start
            // from the same fee.
            row.SettlerGST1 = Math.Round(row.SettlerFee1 * row.Procents[0, 3], 2);
            row.SettlerHST1 = Math.Round(row.SettlerFee1 * row.Procents[0, 4], 2);
            row.SettlerQST1 = Math.Round(row.SettlerFee1 * row.Procents[0, 5], 2);
            row.SettlerTotal1 = Math.Round(
                row.SettlerFee1 + row.SettlerGST1 + row.SettlerHST1 + row.SettlerQST1, 2);

            // 2
            row.Fee2 = row.SettlerFee2 = Math.Round(row.ChargedFee * row.STK2Pct / 100, 2);
            // Slot n always uses Procents row n-1, so slot 2 reads row 1. A slot whose percentage
            // is zero gets zero for every amount.
            row.GST2 = Math.Round(row.Fee2 * row.Procents[1, 0], 2);
            row.HST2 = Math.Round(row.Fee2 * row.Procents[1, 1], 2);
            row.QST2 = Math.Round(row.Fee2 * row.Procents[1, 2], 2);
            row.Total2 = Math.Round(row.Fee2 + row.GST2 + row.HST2 + row.QST2, 2);
            row.SettlerGST2 = Math.Round(row.SettlerFee2 * row.Procents[1, 3], 2);
            row.SettlerHST2 = Math.Round(row.SettlerFee2 * row.Procents[1, 4], 2);
            row.SettlerQST2 = Math.Round(row.SettlerFee2 * row.Procents[1, 5], 2);
            row.SettlerTotal2 = Math.Round(
                row.SettlerFee2 + row.SettlerGST2 + row.SettlerHST2 + row.SettlerQST2, 2);

            // 3
            row.Fee3 = row.SettlerFee3 = Math.Round(row.ChargedFee * row.STK3Pct / 100, 2);
            // Each slot is computed from ChargedFee on its own and rounded on its own. The ten
            // fees can therefore sum to a few cents more or less than ChargedFee even when the
            // percentages total 100. For example, 10.00 split 33.33/33.33/33.34 gives 3.33, 3.33
            // and 3.33, which is 9.99.
            row.GST3 = Math.Round(row.Fee3 * row.Procents[2, 0], 2);
            row.HST3 = Math.Round(row.Fee3 * row.Procents[2, 1], 2);
            row.QST3 = Math.Round(row.Fee3 * row.Procents[2, 2], 2);
            row.Total3 = Math.Round(row.Fee3 + row.GST3 + row.HST3 + row.QST3, 2);
            row.SettlerGST3 = Math.Round(row.SettlerFee3 * row.Procents[2, 3], 2);
            row.SettlerHST3 = Math.Round(row.SettlerFee3 * row.Procents[2, 4], 2);
            row.SettlerQST3 = Math.Round(row.SettlerFee3 * row.Procents[2, 5], 2);
            row.SettlerTotal3 = Math.Round(
                row.SettlerFee3 + row.SettlerGST3 + row.SettlerHST3 + row.SettlerQST3, 2);

            // 4
            row.Fee4 = row.SettlerFee4 = Math.Round(row.ChargedFee * row.STK4Pct / 100, 2);
            // Slot 4 follows the same steps and reads Procents row 3.
            row.GST4 = Math.Round(row.Fee4 * row.Procents[3, 0], 2);
            row.HST4 = Math.Round(row.Fee4 * row.Procents[3, 1], 2);
            row.QST4 = Math.Round(row.Fee4 * row.Procents[3, 2], 2);
            row.Total4 = Math.Round(row.Fee4 + row.GST4 + row.HST4 + row.QST4, 2);
            row.SettlerGST4 = Math.Round(row.SettlerFee4 * row.Procents[3, 3], 2);
            row.SettlerHST4 = Math.Round(row.SettlerFee4 * row.Procents[3, 4], 2);
            row.SettlerQST4 = Math.Round(row.SettlerFee4 * row.Procents[3, 5], 2);
            row.SettlerTotal4 = Math.Round(
                row.SettlerFee4 + row.SettlerGST4 + row.SettlerHST4 + row.SettlerQST4, 2);

            // 5
            row.Fee5 = row.SettlerFee5 = Math.Round(row.ChargedFee * row.STK5Pct / 100, 2);
            // Slot 5 reads Procents row 4. Nothing here checks that the ten percentages add up to
            // 100, so any part of ChargedFee that no slot covers is not placed in any field.
            row.GST5 = Math.Round(row.Fee5 * row.Procents[4, 0], 2);
            row.HST5 = Math.Round(row.Fee5 * row.Procents[4, 1], 2);
            row.QST5 = Math.Round(row.Fee5 * row.Procents[4, 2], 2);
            row.Total5 = Math.Round(row.Fee5 + row.GST5 + row.HST5 + row.QST5, 2);
            row.SettlerGST5 = Math.Round(row.SettlerFee5 * row.Procents[4, 3], 2);
            row.SettlerHST5 = Math.Round(row.SettlerFee5 * row.Procents[4, 4], 2);
            row.SettlerQST5 = Math.Round(row.SettlerFee5 * row.Procents[4, 5], 2);
            row.SettlerTotal5 = Math.Round(
                row.SettlerFee5 + row.SettlerGST5 + row.SettlerHST5 + row.SettlerQST5, 2);

            // 6
            row.Fee6 = row.SettlerFee6 = Math.Round(row.ChargedFee * row.STK6Pct / 100, 2);
            // Slot 6 reads Procents row 5.
            row.GST6 = Math.Round(row.Fee6 * row.Procents[5, 0], 2);
            row.HST6 = Math.Round(row.Fee6 * row.Procents[5, 1], 2);
            row.QST6 = Math.Round(row.Fee6 * row.Procents[5, 2], 2);
            row.Total6 = Math.Round(row.Fee6 + row.GST6 + row.HST6 + row.QST6, 2);
            row.SettlerGST6 = Math.Round(row.SettlerFee6 * row.Procents[5, 3], 2);
            row.SettlerHST6 = Math.Round(row.SettlerFee6 * row.Procents[5, 4], 2);
            row.SettlerQST6 = Math.Round(row.SettlerFee6 * row.Procents[5, 5], 2);
            row.SettlerTotal6 = Math.Round(
                row.SettlerFee6 + row.SettlerGST6 + row.SettlerHST6 + row.SettlerQST6, 2);

            // 7
            row.Fee7 = row.SettlerFee7 = Math.Round(row.ChargedFee * row.STK7Pct / 100, 2);
            // Slot 7 reads Procents row 6.
            row.GST7 = Math.Round(row.Fee7 * row.Procents[6, 0], 2);
            row.HST7 = Math.Round(row.Fee7 * row.Procents[6, 1], 2);
            row.QST7 = Math.Round(row.Fee7 * row.Procents[6, 2], 2);
            row.Total7 = Math.Round(row.Fee7 + row.GST7 + row.HST7 + row.QST7, 2);
            row.SettlerGST7 = Math.Round(row.SettlerFee7 * row.Procents[6, 3], 2);
            row.SettlerHST7 = Math.Round(row.SettlerFee7 * row.Procents[6, 4], 2);
            row.SettlerQST7 = Math.Round(row.SettlerFee7 * row.Procents[6, 5], 2);
            row.SettlerTotal7 = Math.Round(
                row.SettlerFee7 + row.SettlerGST7 + row.SettlerHST7 + row.SettlerQST7, 2);

            // 8
            row.Fee8 = row.SettlerFee8 = Math.Round(row.ChargedFee * row.STK8Pct / 100, 2);
            // Slot 8 reads Procents row 7.
            row.GST8 = Math.Round(row.Fee8 * row.Procents[7, 0], 2);
            row.HST8 = Math.Round(row.Fee8 * row.Procents[7, 1], 2);
            row.QST8 = Math.Round(row.Fee8 * row.Procents[7, 2], 2);
            row.Total8 = Math.Round(row.Fee8 + row.GST8 + row.HST8 + row.QST8, 2);
            row.SettlerGST8 = Math.Round(row.SettlerFee8 * row.Procents[7, 3], 2);
            row.SettlerHST8 = Math.Round(row.SettlerFee8 * row.Procents[7, 4], 2);
            row.SettlerQST8 = Math.Round(row.SettlerFee8 * row.Procents[7, 5], 2);
            row.SettlerTotal8 = Math.Round(
                row.SettlerFee8 + row.SettlerGST8 + row.SettlerHST8 + row.SettlerQST8, 2);

            // 9
            row.Fee9 = row.SettlerFee9 = Math.Round(row.ChargedFee * row.STK9Pct / 100, 2);
            // Slot 9 reads Procents row 8.
            row.GST9 = Math.Round(row.Fee9 * row.Procents[8, 0], 2);
            row.HST9 = Math.Round(row.Fee9 * row.Procents[8, 1], 2);
            row.QST9 = Math.Round(row.Fee9 * row.Procents[8, 2], 2);
            row.Total9 = Math.Round(row.Fee9 + row.GST9 + row.HST9 + row.QST9, 2);
            row.SettlerGST9 = Math.Round(row.SettlerFee9 * row.Procents[8, 3], 2);
            row.SettlerHST9 = Math.Round(row.SettlerFee9 * row.Procents[8, 4], 2);
            row.SettlerQST9 = Math.Round(row.SettlerFee9 * row.Procents[8, 5], 2);
            row.SettlerTotal9 = Math.Round(
                row.SettlerFee9 + row.SettlerGST9 + row.SettlerHST9 + row.SettlerQST9, 2);

            // 10
            row.Fee10 = row.SettlerFee10 = Math.Round(row.ChargedFee * row.STK10Pct / 100, 2);
            // Slot 10 reads the last Procents row, index 9. AddData fills this row first, but the
            // order of filling does not affect the result here.
            row.GST10 = Math.Round(row.Fee10 * row.Procents[9, 0], 2);
            row.HST10 = Math.Round(row.Fee10 * row.Procents[9, 1], 2);
            row.QST10 = Math.Round(row.Fee10 * row.Procents[9, 2], 2);
            row.Total10 = Math.Round(row.Fee10 + row.GST10 + row.HST10 + row.QST10, 2);
            row.SettlerGST10 = Math.Round(row.SettlerFee10 * row.Procents[9, 3], 2);
            row.SettlerHST10 = Math.Round(row.SettlerFee10 * row.Procents[9, 4], 2);
            row.SettlerQST10 = Math.Round(row.SettlerFee10 * row.Procents[9, 5], 2);
            row.SettlerTotal10 = Math.Round(
                row.SettlerFee10 + row.SettlerGST10 + row.SettlerHST10 + row.SettlerQST10, 2);
        }

        /// <summary>
        /// Rebuilds _results and _stakeholderSetup from the service and merges the stakeholder fee
        /// setup into the rows. It computes no fees itself. It only prepares the percentages, codes
        /// and rates that CalculateRow reads.
        /// </summary>
        private void AddData()
        {
            try
            {
                // The payloads are declared outside the using block so the service is disposed
                // right after the three calls, before any deserialization begins.
                byte[] portfoliosNamesByteArray;
                byte[] stakeHolders;
                byte[] salesTaxStakeholdersSetup;
                using (var ws = new Service())
                {
                    // All three requests pass the current user's database name, so the portfolios,
                    // fees and tax setup all come from the same database.
                    portfoliosNamesByteArray = ws.GetOnlyPortfoliosNamesToFeeSplitsSetup(frmMain.GInstance.UserDataBaseName);
                    stakeHolders = ws.GetStakeholdersFees(frmMain.GInstance.UserDataBaseName);
                    salesTaxStakeholdersSetup = ws.GetStakeholderSalesTaxes(frmMain.GInstance.UserDataBaseName);
                }

                // A null payload skips this step, and _results keeps whatever it held before. The
                // stakeholder merge further down still searches that older list.
                if (portfoliosNamesByteArray != null)
                    using (var memoryStream = new MemoryStream(portfoliosNamesByteArray))
                    {
                        memoryStream.Position = 0;

                        // The payload must deserialize as a BindingList of FeeSplitsRow. If it
                        // does not, Deserialize throws, and the catch below reports the error.
                        var serializer = new XmlSerializer(typeof(BindingList<FeeSplitsRow>));
                        var convertedToList = (BindingList<FeeSplitsRow>)serializer.Deserialize(memoryStream);
                        // Each FeeSplitsRow is converted one by one. The result replaces _results
                        // as a whole new list, so rows from an earlier load are dropped and not
                        // merged.
                        _results = new BindingList<FeeSplitsCalculatedRow>(convertedToList.ToList().ConvertAll(FeeSplitsRowToFeeSplitsCalculatedRow));
                    }

                // The tax setup is loaded before the stakeholder fees because the merge below
                // looks up stakeholders in _stakeholderSetup. If this payload is null, the lookups
                // use whatever list the field already held.
                if (salesTaxStakeholdersSetup != null)
                    using (var memoryStream = new MemoryStream(salesTaxStakeholdersSetup))
                    {
                        memoryStream.Position = 0;

                        var serializer = new XmlSerializer(typeof(BindingList<StakeholderSalesTax>));
                        _stakeholderSetup = (BindingList<StakeholderSalesTax>)serializer.Deserialize(memoryStream);
                    }

                // The fee setup is merged into existing rows and never adds rows. Items with no
                // matching portfolio in _results are ignored.
                if (stakeHolders != null)
                    using (var memoryStream = new MemoryStream(stakeHolders))
                    {
                        memoryStream.Position = 0;

                        var serializer = new XmlSerializer(typeof(BindingList<FeeSplitsRow>));
                        var convertedToList = (BindingList<FeeSplitsRow>)serializer.Deserialize(memoryStream);

                        // If two items share a PortfolioID, the later item overwrites the earlier
                        // item's values on the same row.
                        foreach (var item in convertedToList)
                        {
                            // Only the first row with this PortfolioID is updated. Any duplicate
                            // rows for the same portfolio keep their old stakeholder data.
                            var row = _results.FirstOrDefault(x => x.PortfolioID == item.PortfolioID);
                            if (row != null)
                            {
                                // The fee ID and the code and percentage for all ten slots are
                                // copied as they are. The percentages stay as whole numbers, and
                                // CalculateRow divides them by 100.
                                row.StakeHolderFeeID = item.StakeHolderFeeID;
                                row.STK10Code = item.STK10Code;
                                row.STK10Pct = item.STK10Pct;
                                row.STK1Code = item.STK1Code;
                                row.STK1Pct = item.STK1Pct;
                                row.STK2Code = item.STK2Code;
                                row.STK2Pct = item.STK2Pct;
                                row.STK3Code = item.STK3Code;
                                row.STK3Pct = item.STK3Pct;
                                row.STK4Code = item.STK4Code;
                                row.STK4Pct = item.STK4Pct;
                                row.STK5Code = item.STK5Code;
                                row.STK5Pct = item.STK5Pct;
                                row.STK6Code = item.STK6Code;
                                row.STK6Pct = item.STK6Pct;
                                row.STK7Code = item.STK7Code;
                                row.STK7Pct = item.STK7Pct;
                                row.STK8Code = item.STK8Code;
                                row.STK8Pct = item.STK8Pct;
                                row.STK9Code = item.STK9Code;
                                row.STK9Pct = item.STK9Pct;

                                // The slot code is matched against StakeHolderID, and the first
                                // match wins. When no setup entry matches, the slot's name, code
                                // text, settle flag and Procents row keep their previous values,
                                // so a rate from earlier data can stay in place.
                                var saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK10Code);
                                if (saleRow != null)
                                {
                                    row.ST10Name = saleRow.SalesTaxStakeholderName;
                                    row.STK10CodeText = saleRow.Code;
                                    row.STK10Settle = saleRow.Settle;
                                    // Rates are stored as fractions, so a GST of 5 becomes 0.05.
                                    // Columns 0 to 2 hold the fee tax rates and columns 3 to 5
                                    // hold the settler rates, matching the columns CalculateRow
                                    // reads.
                                    row.Procents[9, 0] = saleRow.GST / 100m;
                                    row.Procents[9, 1] = saleRow.HST / 100m;
                                    row.Procents[9, 2] = saleRow.QST / 100m;
                                    row.Procents[9, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[9, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[9, 5] = saleRow.QSTSettler / 100m;
                                }

                                // Slot 1 is stored in Procents row 0. Each later slot n is stored
                                // in row n-1, the same index CalculateRow uses.
                                saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK1Code);
                                if (saleRow != null)
                                {
                                    row.ST1Name = saleRow.SalesTaxStakeholderName;
                                    row.STK1CodeText = saleRow.Code;
                                    row.STK1Settle = saleRow.Settle;
                                    row.Procents[0, 0] = saleRow.GST / 100m;
                                    row.Procents[0, 1] = saleRow.HST / 100m;
                                    row.Procents[0, 2] = saleRow.QST / 100m;
                                    row.Procents[0, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[0, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[0, 5] = saleRow.QSTSettler / 100m;
                                }

                                // Slot 2 fills Procents row 1.
                                saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK2Code);
                                if (saleRow != null)
                                {
                                    row.ST2Name = saleRow.SalesTaxStakeholderName;
                                    row.STK2CodeText = saleRow.Code;
                                    row.STK2Settle = saleRow.Settle;
                                    row.Procents[1, 0] = saleRow.GST / 100m;
                                    row.Procents[1, 1] = saleRow.HST / 100m;
                                    row.Procents[1, 2] = saleRow.QST / 100m;
                                    row.Procents[1, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[1, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[1, 5] = saleRow.QSTSettler / 100m;
                                }

                                // Slot 3 fills Procents row 2.
                                saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK3Code);
                                if (saleRow != null)
                                {
                                    row.ST3Name = saleRow.SalesTaxStakeholderName;
                                    row.STK3CodeText = saleRow.Code;
                                    row.STK3Settle = saleRow.Settle;
                                    row.Procents[2, 0] = saleRow.GST / 100m;
                                    row.Procents[2, 1] = saleRow.HST / 100m;
                                    row.Procents[2, 2] = saleRow.QST / 100m;
                                    row.Procents[2, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[2, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[2, 5] = saleRow.QSTSettler / 100m;
                                }

                                // Slot 4 fills Procents row 3.
                                saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK4Code);
                                if (saleRow != null)
                                {
                                    row.ST4Name = saleRow.SalesTaxStakeholderName;
                                    row.STK4CodeText = saleRow.Code;
                                    row.STK4Settle = saleRow.Settle;
                                    row.Procents[3, 0] = saleRow.GST / 100m;
                                    row.Procents[3, 1] = saleRow.HST / 100m;
                                    row.Procents[3, 2] = saleRow.QST / 100m;
                                    row.Procents[3, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[3, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[3, 5] = saleRow.QSTSettler / 100m;
                                }

                                // Slot 5 fills Procents row 4.
                                saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK5Code);
                                if (saleRow != null)
                                {
                                    row.ST5Name = saleRow.SalesTaxStakeholderName;
                                    row.STK5CodeText = saleRow.Code;
                                    row.STK5Settle = saleRow.Settle;
                                    row.Procents[4, 0] = saleRow.GST / 100m;
                                    row.Procents[4, 1] = saleRow.HST / 100m;
                                    row.Procents[4, 2] = saleRow.QST / 100m;
                                    row.Procents[4, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[4, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[4, 5] = saleRow.QSTSettler / 100m;
                                }

                                // Slot 6 fills Procents row 5.
                                saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK6Code);
                                if (saleRow != null)
                                {
                                    row.ST6Name = saleRow.SalesTaxStakeholderName;
                                    row.STK6CodeText = saleRow.Code;
                                    row.STK6Settle = saleRow.Settle;
                                    row.Procents[5, 0] = saleRow.GST / 100m;
                                    row.Procents[5, 1] = saleRow.HST / 100m;
                                    row.Procents[5, 2] = saleRow.QST / 100m;
                                    row.Procents[5, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[5, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[5, 5] = saleRow.QSTSettler / 100m;
                                }

                                // Slot 7 fills Procents row 6.
                                saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK7Code);
                                if (saleRow != null)
                                {
                                    row.ST7Name = saleRow.SalesTaxStakeholderName;
                                    row.STK7CodeText = saleRow.Code;
                                    row.STK7Settle = saleRow.Settle;
                                    row.Procents[6, 0] = saleRow.GST / 100m;
                                    row.Procents[6, 1] = saleRow.HST / 100m;
                                    row.Procents[6, 2] = saleRow.QST / 100m;
                                    row.Procents[6, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[6, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[6, 5] = saleRow.QSTSettler / 100m;
                                }

                                // Slot 8 fills Procents row 7.
                                saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK8Code);
                                if (saleRow != null)
                                {
                                    row.ST8Name = saleRow.SalesTaxStakeholderName;
                                    row.STK8CodeText = saleRow.Code;
                                    row.STK8Settle = saleRow.Settle;
                                    row.Procents[7, 0] = saleRow.GST / 100m;
                                    row.Procents[7, 1] = saleRow.HST / 100m;
                                    row.Procents[7, 2] = saleRow.QST / 100m;
                                    row.Procents[7, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[7, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[7, 5] = saleRow.QSTSettler / 100m;
                                }

                                // Slot 9 fills Procents row 8, which completes all ten rows of the
                                // rate table.
                                saleRow = _stakeholderSetup.FirstOrDefault(x => x.StakeHolderID == item.STK9Code);
                                if (saleRow != null)
                                {
                                    row.ST9Name = saleRow.SalesTaxStakeholderName;
                                    row.STK9CodeText = saleRow.Code;
                                    row.STK9Settle = saleRow.Settle;
                                    row.Procents[8, 0] = saleRow.GST / 100m;
                                    row.Procents[8, 1] = saleRow.HST / 100m;
                                    row.Procents[8, 2] = saleRow.QST / 100m;
                                    row.Procents[8, 3] = saleRow.GSTSettler / 100m;
                                    row.Procents[8, 4] = saleRow.HSTSettler / 100m;
                                    row.Procents[8, 5] = saleRow.QSTSettler / 100m;
                                }
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                // Any failure, whether from the service, deserialization or the merge, shows the
                // full exception text and then returns normally. Anything assigned before the
                // failure stays in place. For example, if the fee payload fails after _results is
                // replaced, the rows are left with only part of their stakeholder data.
                RadMessageBox.Show(ex.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }
    }
}
