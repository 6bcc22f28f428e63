/*
 * Holds the header fields of a fee calculation and defines two CsvHelper class maps that control
 * how AccountFeeCalculationRow objects become CSV columns. Both maps start from an automatic
 * mapping of every public member, drop the selection, limit and bookkeeping members, and write
 * each calculated tax and value member under the column name of its plain counterpart. The two
 * maps are identical except that the full map keeps the FeeSheet, InvoiceNumber and InvoiceName
 * columns, which the shorter map drops.
 */
using System;
using M4.M4Components.Portfolio_Panel.Helpers.Billing;
using System.Globalization;

using CsvHelper;
using CsvHelper.Configuration;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    /// <summary>
    /// Plain data holder for one fee calculation run. Its properties are independent of the nested
    /// maps, which describe AccountFeeCalculationRow instead.
    /// </summary>
    public class AccountFeeCalculation
    {

        public int FeeCalculationID { get; set; }
        public DateTime Date { get; set; }
        public int PostedBy { get; set; }
        public Boolean LockedStatus { get; set; }
        public DateTime LastLockedStatusDate { get; set; }
        public String LastLockedStatusBy { get; set; }
        public int Invoice { get; set; }

        /// <summary>
        /// Compact export layout: it ignores everything the full map ignores, plus the fee sheet
        /// and invoice columns.
        /// </summary>
        public class AccountFeeCalculationRowMap : ClassMap<AccountFeeCalculationRow>
        {
            public AccountFeeCalculationRowMap()
            {
                // AutoMap must run first, because it creates a member map for each public member;
                // the Map calls below then look up and adjust those existing entries.
                AutoMap(CultureInfo.InvariantCulture);

                // Disable Unneeded Mapping.
                Map(m => m.Save).Ignore();
                Map(m => m.StatementDateSelect).Ignore();
                Map(m => m.PeriodFromSelect).Ignore();
                Map(m => m.PeriodToSelect).Ignore();
                Map(m => m.MgmtFeeCalcMethodSelect).Ignore();
                Map(m => m.MgmtFeeGST).Ignore();
                Map(m => m.MgmtFeeHST).Ignore();
                Map(m => m.MgmtFeeQST).Ignore();
                Map(m => m.CustFeeGST).Ignore();
                Map(m => m.CustFeeHST).Ignore();
                Map(m => m.CustFeeQST).Ignore();
                Map(m => m.CustFeeCalcMethodSelect).Ignore();

                // These three columns are what separate this map from
                // AccountFeeCalculationFullRowMap, so a change here changes the difference between
                // the two layouts.
                Map(m => m.FeeSheet).Ignore();
                Map(m => m.InvoiceNumber).Ignore();
                Map(m => m.InvoiceName).Ignore();
                Map(m => m.FeeCalculationDefinitionID).Ignore();
                Map(m => m.FeeCalculationID).Ignore();
                Map(m => m.PortfolioID).Ignore();
                Map(m => m.DisplayOrder).Ignore();
                Map(m => m.Changed).Ignore();
                Map(m => m.Deleted).Ignore();

                Map(m => m.MinimumBalance).Ignore();
                Map(m => m.MaximumBalance).Ignore();
                Map(m => m.TargetBalance).Ignore();
                Map(m => m.MinimumMgmtFee).Ignore();
                Map(m => m.MaximumMgmtFee).Ignore();
                Map(m => m.TargetMgmtFee).Ignore();

                Map(m => m.MinimumBalanceCust).Ignore();
                Map(m => m.MaximumBalanceCust).Ignore();
                Map(m => m.TargetBalanceCust).Ignore();
                Map(m => m.MinimumMgmtFeeCust).Ignore();
                Map(m => m.MaximumMgmtFeeCust).Ignore();
                Map(m => m.TargetMgmtFeeCust).Ignore();

                Map(m => m.ClosedStatus).Ignore();
                Map(m => m.PortfolioFlag).Ignore();


                // The calculated tax members take the header names of the plain tax members
                // ignored above, so a column headed MgmtFeeGST holds MgmtFeeGSTCalculated. If the
                // plain members were not ignored, two columns would share one header name.
                Map(m => m.MgmtFeeGSTCalculated).Name("MgmtFeeGST");
                Map(m => m.MgmtFeeHSTCalculated).Name("MgmtFeeHST");
                Map(m => m.MgmtFeeQSTCalculated).Name("MgmtFeeQST");

                Map(m => m.CustFeeGSTCalculated).Name("CustFeeGST");
                Map(m => m.CustFeeHSTCalculated).Name("CustFeeHST");
                Map(m => m.CustFeeQSTCalculated).Name("CustFeeQST");

                // Calculated values are written under "Adjusted" headers, for example
                // StatementValueCalculated appears as StatementValueAdjusted. No member named with
                // Adjusted is mapped here, so these renames do not collide with other columns.
                Map(m => m.StatementValueCalculated).Name("StatementValueAdjusted");
                Map(m => m.StatementValueCalculatedCust).Name("StatementValueAdjustedCust");
                Map(m => m.ManagementFeeValueCalculated).Name("ManagementFeeValueAdjusted");
                Map(m => m.CustodyFeeValueCalculated).Name("CustodyFeeValueAdjusted");

            }

        }



        /// <summary>
        /// Fuller export layout for the same row type, which keeps FeeSheet, InvoiceNumber and
        /// InvoiceName. Any ignore or rename added to one map must be mirrored in the other if the
        /// two layouts are meant to differ only in those columns.
        /// </summary>
        public class AccountFeeCalculationFullRowMap : ClassMap<AccountFeeCalculationRow>
        {
            public AccountFeeCalculationFullRowMap()
            {
                // Same starting point as the compact map: all public members are mapped
                // automatically before the adjustments below.
                AutoMap(CultureInfo.InvariantCulture);

                // Disable Unneeded Mapping.
                Map(m => m.Save).Ignore();
                Map(m => m.StatementDateSelect).Ignore();
                Map(m => m.PeriodFromSelect).Ignore();
                Map(m => m.PeriodToSelect).Ignore();
                Map(m => m.MgmtFeeCalcMethodSelect).Ignore();
                Map(m => m.MgmtFeeGST).Ignore();
                Map(m => m.MgmtFeeHST).Ignore();
                Map(m => m.MgmtFeeQST).Ignore();
                Map(m => m.CustFeeGST).Ignore();
                Map(m => m.CustFeeHST).Ignore();
                Map(m => m.CustFeeQST).Ignore();
                Map(m => m.CustFeeCalcMethodSelect).Ignore();

                // Unlike the compact map, FeeSheet, InvoiceNumber and InvoiceName are not ignored
                // here, so they stay in the automatic mapping under their own names.
                Map(m => m.FeeCalculationDefinitionID).Ignore();
                Map(m => m.FeeCalculationID).Ignore();
                Map(m => m.PortfolioID).Ignore();
                Map(m => m.DisplayOrder).Ignore();
                Map(m => m.Changed).Ignore();
                Map(m => m.Deleted).Ignore();

                Map(m => m.MinimumBalance).Ignore();
                Map(m => m.MaximumBalance).Ignore();
                Map(m => m.TargetBalance).Ignore();
                Map(m => m.MinimumMgmtFee).Ignore();
                Map(m => m.MaximumMgmtFee).Ignore();
                Map(m => m.TargetMgmtFee).Ignore();

                Map(m => m.MinimumBalanceCust).Ignore();
                Map(m => m.MaximumBalanceCust).Ignore();
                Map(m => m.TargetBalanceCust).Ignore();
                Map(m => m.MinimumMgmtFeeCust).Ignore();
                Map(m => m.MaximumMgmtFeeCust).Ignore();
                Map(m => m.TargetMgmtFeeCust).Ignore();

                Map(m => m.ClosedStatus).Ignore();
                Map(m => m.PortfolioFlag).Ignore();


                // The tax renames match the compact map, so both layouts report the calculated
                // taxes under the same headers.
                Map(m => m.MgmtFeeGSTCalculated).Name("MgmtFeeGST");
                Map(m => m.MgmtFeeHSTCalculated).Name("MgmtFeeHST");
                Map(m => m.MgmtFeeQSTCalculated).Name("MgmtFeeQST");

                Map(m => m.CustFeeGSTCalculated).Name("CustFeeGST");
                Map(m => m.CustFeeHSTCalculated).Name("CustFeeHST");
                Map(m => m.CustFeeQSTCalculated).Name("CustFeeQST");

                // The value renames also match the compact map, so a reader of either export finds
                // the calculated values under the same "Adjusted" column names.
                Map(m => m.StatementValueCalculated).Name("StatementValueAdjusted");
                Map(m => m.StatementValueCalculatedCust).Name("StatementValueAdjustedCust");
                Map(m => m.ManagementFeeValueCalculated).Name("ManagementFeeValueAdjusted");
                Map(m => m.CustodyFeeValueCalculated).Name("CustodyFeeValueAdjusted");
   
            }

        }
    }
}
