/*
 * A data holder with no behaviour: it groups public lists of fund-related entries and string
 * groups, and every list stays null until some caller assigns it.
 */
using System.Collections.Generic;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public class DataForFunds
    {
        public List<RICSymbols.IdWithNameNumber> FundTypeList;
        public List<RICSymbols.IdWithNameNumber> RiskLevelList;
        public List<RICSymbols.IdWithNameNumber> AssetClassExposureList;

        /// <summary>
        /// These three groups hold only text, with no id stored beside each entry.
        /// </summary>
        public List<string> GlobalCategoryGroupList;
        public List<string> InvestmentObjectiveGroupList;
        public List<string> InvestmentStyleGroupList;

        public List<RICSymbols.IdWithNameNumber> MoneyMarketFundList;
        public List<RICSymbols.IdWithNameNumber> MutualFundList;
        public List<RICSymbols.IdWithNameNumber> SegregatedFundList;
        public List<RICSymbols.IdWithNameNumber> ETfFundList;

   


        public List<RICSymbols.IdWithNameNumber> MoneyMarketFundGroupsList;
        public List<RICSymbols.IdWithNameNumber> MutualFundGroupsList;
        public List<RICSymbols.IdWithNameNumber> SegregatedFundGroupsList;
        public List<RICSymbols.IdWithNameNumber> ETfFundGroupsList;

        public List<RICSymbols.IdWithNameNumber> MoneyMarketModelPortfoliosList;
        public List<RICSymbols.IdWithNameNumber> MutualModelPortfoliosList;
        public List<RICSymbols.IdWithNameNumber> SegregatedModelPortfoliosList;
        public List<RICSymbols.IdWithNameNumber> ETfModelPortfoliosList;

        public List<RICSymbols.IdWithNameNumber> BuilderTypesList;
        /// <summary>
        /// These builder lists use the type declared below, which adds a ParentId to each id and
        /// name.
        /// </summary>
        public List<IdWithNameNumberAndParentId> BuilderBranchList;
        public List<IdWithNameNumberAndParentId> BuilderGroupsList;
        public List<IdWithNameNumberAndParentId> BuilderModelPortfoliosList;

        /// <summary>
        /// The empty constructor leaves every list null, so iterating one before it is assigned
        /// throws a NullReferenceException.
        /// </summary>
        public DataForFunds()
        {

        }
    }

    public class IdWithNameNumberAndParentId
    {
        public int Id;
        public string Name;
        /// <summary>
        /// ParentId defaults to 0 when unset, so this type alone cannot tell a real parent id of 0
        /// from no parent.
        /// </summary>
        public int ParentId;           
    }
}
