namespace M4.FormulasService {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://tempuri.org/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback UpdatePortfoliosSalesTaxOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserTableNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFirstAssetClassOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMultiplierOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAssetClassesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataFeedSymbolsByRICSymbolsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTransaltionSymbolsByCurrenciesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRICAnddataFeedSymbolsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataFeedSymbolsByDataFeedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataFeedSymbolsByDataFeedAndRICOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRICsAndSTExchagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveSymbolOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodiansOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTranslationTradeTypeAllocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetXmlFileCustomListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveXmlFileCustomListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrenciesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrenciesWithIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveRICToCustodianOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteRICToCustodianOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRICToCustodianByRICIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataFeedWebSitesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTranslationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodialFiltersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodialFiltersByFilterTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodialFiltersByTemplateIdExcelOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodialFiltersByTemplateIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveCustodialFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCustodialFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFiltertypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFilterGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFilterGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFilterGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFilterGroupToTemplateExcelOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFilterGroupToTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveOrDeleteFilterToFilterGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstrumentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSTExchangesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormulasByTemplateIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExcelFormulasByTemplateIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfoliosByAccountsAndCurrencyIdsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTalnetorPropertyValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSecondaryAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveSecondaryAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSecondaryAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExcelTypeWithDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveTemplateDefinitionExcelOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTemplateDefinitionVerificationExcelOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTemplateExcdelOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTemplateDefinitionExcelOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTalnetorTypeWithDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveTemplateDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTemplateDefinitionVerificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTemplateDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileTypeDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileImportDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInformationOfFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMainAndArchivePathesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRICNameByDataFeedNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFileStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFileStatusByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIBPortfoliosOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIBGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveIBGroupsOrProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRelationShipTreesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveRelationShipTreesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfoliosOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrentPortfoliosVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOnlyNameOfPortfoliosOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZipFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBenchMarksAndTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveBenchmarkDatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveAllBenchmarkDatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveBenchmarkPricesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRICSymbolsAndAssetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInformationFromTablesToRICInstrumentDialogOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRICSymbolOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveRICSymbolOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateRICSymbolOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteRICSymbolOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodialDirectoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHelpContentsStructureOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownloadHelpContentsFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckSVAAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSVAMetricsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBreakpointsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRithmicConnectPointsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRithmicConnectPointOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFormulasOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPegSymbolsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveDataFeedSymbolsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataFeedSymbolsByRICIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteDataFeedSymbolOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRICsByDataFeedSymbolsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTradersPmsAndTradetypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTicketsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTicketsForReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTradeTicketUniqueAccountsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFilterDataForFundsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFundPromotersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGlobalCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInvestmentObjectivesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInvestmentStyleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTicketFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveTicketOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTicketOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTradesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveTradeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTradesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTradeAllocationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveTradeAllocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTradeAllocationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTradeAllocationDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveTradeAllocationDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTradeAllocationDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTradeReconciliationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveTradeReconciliationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTradeReconciliationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTradeReconciliationDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveTradeReconciliationDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTradeReconciliationDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PutFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodiansWithAllPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTradersPmsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTradingInterfacesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRICSymbolsWithISINNSINCUSIPOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstrumentsToCustodiansToTradeTicketFillOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetActiveDataFeedsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateTemplateExcelOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplatesExcelOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateDefinitionsExcelOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplateDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMasterAccountsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodianPortfololiosAndAllDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodianPortfololioFilterssAndAllDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioHoldingsPrivateinvPricesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePortfolioHoldingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioHoldingsReconcoliationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodianPortfololiosAndAllDataWithDataFeedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodianPortfololiosAndAllDataWithDataFeedFromDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioHoldingNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustodianPortfololiosAndAllDataWithDataFeedFromClientCodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioHoldingDatesFromNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOnlyPortfoliosOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOnlyPortfolioscalculatingByProvinceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOnlyPortfoliosNamesToFeeSplitsSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOnlyPortfoliosNamesToAccountFeeCalculationDialogOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOnlyPortfoliosNamesToPerformanceFeeCalculationDialogOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOnlyPortfoliosFilterByPMOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveOnlyPortfolioOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOnlyPortfolioValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOnlyPortfolioFlagAndStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOnlyPortfolioOverideAndStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveOnlyPortfolioClosedAndDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOnlyPortfolioDisplayOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrRemovePortfolioToPMOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddPortfolioWithRelIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGrRelsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveGrRelsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPerfFeeCalculationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePerfFeeCalculationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePerfFeeCalculationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPerfFeeCalculationsDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePerfFeeCalculationsDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioPerffeeViewActivitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioPerffeeViewActivitiesOnlyDepositsAndWithdrawalsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePortfolioPerffeeViewActivityOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePortfolioPerffeeViewActivitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCRM2StatementsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveCRM2StatementsOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditCRM2StatementsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCRM2StatementsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCRM2StatementDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveCRM2StatementDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCRM2StatementDefinitionNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioFeeCalculationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePortfolioFeeCalculationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePortfolioFeeCalculationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioFeeCalculationDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioFeeCalculationDefinitionsStatementDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPerfFeeCalculationsDefinitionsStatementDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioFeesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePortfolioFeeCalculationDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStakeholdersSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStakeholderSalesTaxesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveStakeholdersSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStakeholdersFeesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveStakeholdersFeesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHWMByDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioEomValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioEomValuesDatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePortfolioEomValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFeeSheetOrInvoiceTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFeeSheetOrInvoiceTemplateDefinitionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveFeeSheetOrInvoiceTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFeeSheetOrInvoiceTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSettlerSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveSettlerSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSalesTaxSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveSalesTaxSetupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPortfolioFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SavePortfolioFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRelFeesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveRelFeesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePortfoliosPercentFeeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePortfoliosPerFeeOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public Service() {
            this.Url = global::M4.Properties.Settings.Default.S_Trader_FormulasService_Service;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event UpdatePortfoliosSalesTaxCompletedEventHandler UpdatePortfoliosSalesTaxCompleted;
        
        public event GetUserTableNameCompletedEventHandler GetUserTableNameCompleted;
        
        public event GetFirstAssetClassCompletedEventHandler GetFirstAssetClassCompleted;
        
        public event GetMultiplierCompletedEventHandler GetMultiplierCompleted;
        
        public event GetAssetClassesCompletedEventHandler GetAssetClassesCompleted;
        
        public event GetDataFeedSymbolsByRICSymbolsCompletedEventHandler GetDataFeedSymbolsByRICSymbolsCompleted;
        
        public event GetTransaltionSymbolsByCurrenciesCompletedEventHandler GetTransaltionSymbolsByCurrenciesCompleted;
        
        public event GetRICAnddataFeedSymbolsCompletedEventHandler GetRICAnddataFeedSymbolsCompleted;
        
        public event GetDataFeedSymbolsByDataFeedCompletedEventHandler GetDataFeedSymbolsByDataFeedCompleted;
        
        public event GetDataFeedSymbolsByDataFeedAndRICCompletedEventHandler GetDataFeedSymbolsByDataFeedAndRICCompleted;
        
        public event GetRICsAndSTExchagesCompletedEventHandler GetRICsAndSTExchagesCompleted;
        
        public event SaveSymbolCompletedEventHandler SaveSymbolCompleted;
        
        public event GetCustodiansCompletedEventHandler GetCustodiansCompleted;
        
        public event GetTranslationTradeTypeAllocationCompletedEventHandler GetTranslationTradeTypeAllocationCompleted;
        
        public event GetXmlFileCustomListCompletedEventHandler GetXmlFileCustomListCompleted;
        
        public event SaveXmlFileCustomListCompletedEventHandler SaveXmlFileCustomListCompleted;
        
        public event GetCurrenciesCompletedEventHandler GetCurrenciesCompleted;
        
        public event GetCurrenciesWithIdCompletedEventHandler GetCurrenciesWithIdCompleted;
        
        public event SaveRICToCustodianCompletedEventHandler SaveRICToCustodianCompleted;
        
        public event DeleteRICToCustodianCompletedEventHandler DeleteRICToCustodianCompleted;
        
        public event GetRICToCustodianByRICIDCompletedEventHandler GetRICToCustodianByRICIDCompleted;
        
        public event GetDataFeedWebSitesCompletedEventHandler GetDataFeedWebSitesCompleted;
        
        public event GetTranslationsCompletedEventHandler GetTranslationsCompleted;
        
        public event GetCustodialFiltersCompletedEventHandler GetCustodialFiltersCompleted;
        
        public event GetCustodialFiltersByFilterTypeCompletedEventHandler GetCustodialFiltersByFilterTypeCompleted;
        
        public event GetCustodialFiltersByTemplateIdExcelCompletedEventHandler GetCustodialFiltersByTemplateIdExcelCompleted;
        
        public event GetCustodialFiltersByTemplateIdCompletedEventHandler GetCustodialFiltersByTemplateIdCompleted;
        
        public event SaveCustodialFilterCompletedEventHandler SaveCustodialFilterCompleted;
        
        public event DeleteCustodialFilterCompletedEventHandler DeleteCustodialFilterCompleted;
        
        public event GetFiltertypesCompletedEventHandler GetFiltertypesCompleted;
        
        public event GetFilterGroupsCompletedEventHandler GetFilterGroupsCompleted;
        
        public event SaveFilterGroupCompletedEventHandler SaveFilterGroupCompleted;
        
        public event DeleteFilterGroupCompletedEventHandler DeleteFilterGroupCompleted;
        
        public event SaveFilterGroupToTemplateExcelCompletedEventHandler SaveFilterGroupToTemplateExcelCompleted;
        
        public event SaveFilterGroupToTemplateCompletedEventHandler SaveFilterGroupToTemplateCompleted;
        
        public event SaveOrDeleteFilterToFilterGroupCompletedEventHandler SaveOrDeleteFilterToFilterGroupCompleted;
        
        public event GetInstrumentsCompletedEventHandler GetInstrumentsCompleted;
        
        public event GetSTExchangesCompletedEventHandler GetSTExchangesCompleted;
        
        public event GetFormulasByTemplateIdCompletedEventHandler GetFormulasByTemplateIdCompleted;
        
        public event GetExcelFormulasByTemplateIdCompletedEventHandler GetExcelFormulasByTemplateIdCompleted;
        
        public event GetPortfoliosByAccountsAndCurrencyIdsCompletedEventHandler GetPortfoliosByAccountsAndCurrencyIdsCompleted;
        
        public event GetTalnetorPropertyValuesCompletedEventHandler GetTalnetorPropertyValuesCompleted;
        
        public event GetSecondaryAccountCompletedEventHandler GetSecondaryAccountCompleted;
        
        public event SaveSecondaryAccountCompletedEventHandler SaveSecondaryAccountCompleted;
        
        public event DeleteSecondaryAccountCompletedEventHandler DeleteSecondaryAccountCompleted;
        
        public event GetExcelTypeWithDefinitionsCompletedEventHandler GetExcelTypeWithDefinitionsCompleted;
        
        public event SaveTemplateDefinitionExcelCompletedEventHandler SaveTemplateDefinitionExcelCompleted;
        
        public event UpdateTemplateDefinitionVerificationExcelCompletedEventHandler UpdateTemplateDefinitionVerificationExcelCompleted;
        
        public event DeleteTemplateExcdelCompletedEventHandler DeleteTemplateExcdelCompleted;
        
        public event DeleteTemplateDefinitionExcelCompletedEventHandler DeleteTemplateDefinitionExcelCompleted;
        
        public event GetTalnetorTypeWithDefinitionsCompletedEventHandler GetTalnetorTypeWithDefinitionsCompleted;
        
        public event SaveTemplateDefinitionCompletedEventHandler SaveTemplateDefinitionCompleted;
        
        public event UpdateTemplateDefinitionVerificationCompletedEventHandler UpdateTemplateDefinitionVerificationCompleted;
        
        public event DeleteTemplateCompletedEventHandler DeleteTemplateCompleted;
        
        public event DeleteTemplateDefinitionCompletedEventHandler DeleteTemplateDefinitionCompleted;
        
        public event GetFileTypeDefinitionsCompletedEventHandler GetFileTypeDefinitionsCompleted;
        
        public event GetFileImportDefinitionsCompletedEventHandler GetFileImportDefinitionsCompleted;
        
        public event GetInformationOfFilesCompletedEventHandler GetInformationOfFilesCompleted;
        
        public event GetFileStatusCompletedEventHandler GetFileStatusCompleted;
        
        public event MoveFilesCompletedEventHandler MoveFilesCompleted;
        
        public event GetMainAndArchivePathesCompletedEventHandler GetMainAndArchivePathesCompleted;
        
        public event GetRICNameByDataFeedNameCompletedEventHandler GetRICNameByDataFeedNameCompleted;
        
        public event SaveFileStatusCompletedEventHandler SaveFileStatusCompleted;
        
        public event SaveFileStatusByNameCompletedEventHandler SaveFileStatusByNameCompleted;
        
        public event GetIBPortfoliosCompletedEventHandler GetIBPortfoliosCompleted;
        
        public event GetIBGroupsCompletedEventHandler GetIBGroupsCompleted;
        
        public event SaveIBGroupsOrProfilesCompletedEventHandler SaveIBGroupsOrProfilesCompleted;
        
        public event GetRelationShipTreesCompletedEventHandler GetRelationShipTreesCompleted;
        
        public event SaveRelationShipTreesCompletedEventHandler SaveRelationShipTreesCompleted;
        
        public event GetPortfoliosCompletedEventHandler GetPortfoliosCompleted;
        
        public event GetCurrentPortfoliosVersionCompletedEventHandler GetCurrentPortfoliosVersionCompleted;
        
        public event GetOnlyNameOfPortfoliosCompletedEventHandler GetOnlyNameOfPortfoliosCompleted;
        
        public event GetAccTypesCompletedEventHandler GetAccTypesCompleted;
        
        public event GetFileTypesCompletedEventHandler GetFileTypesCompleted;
        
        public event GetZipFileCompletedEventHandler GetZipFileCompleted;
        
        public event GetBenchMarksAndTypesCompletedEventHandler GetBenchMarksAndTypesCompleted;
        
        public event SaveBenchmarkDatesCompletedEventHandler SaveBenchmarkDatesCompleted;
        
        public event SaveAllBenchmarkDatesCompletedEventHandler SaveAllBenchmarkDatesCompleted;
        
        public event SaveBenchmarkPricesCompletedEventHandler SaveBenchmarkPricesCompleted;
        
        public event GetRICSymbolsAndAssetCompletedEventHandler GetRICSymbolsAndAssetCompleted;
        
        public event GetInformationFromTablesToRICInstrumentDialogCompletedEventHandler GetInformationFromTablesToRICInstrumentDialogCompleted;
        
        public event GetRICSymbolCompletedEventHandler GetRICSymbolCompleted;
        
        public event SaveRICSymbolCompletedEventHandler SaveRICSymbolCompleted;
        
        public event UpdateRICSymbolCompletedEventHandler UpdateRICSymbolCompleted;
        
        public event DeleteRICSymbolCompletedEventHandler DeleteRICSymbolCompleted;
        
        public event GetCustodialDirectoriesCompletedEventHandler GetCustodialDirectoriesCompleted;
        
        public event GetHelpContentsStructureCompletedEventHandler GetHelpContentsStructureCompleted;
        
        public event DownloadHelpContentsFileCompletedEventHandler DownloadHelpContentsFileCompleted;
        
        public event CheckSVAAccessCompletedEventHandler CheckSVAAccessCompleted;
        
        public event GetSVAMetricsCompletedEventHandler GetSVAMetricsCompleted;
        
        public event GetBreakpointsCompletedEventHandler GetBreakpointsCompleted;
        
        public event GetRithmicConnectPointsCompletedEventHandler GetRithmicConnectPointsCompleted;
        
        public event GetRithmicConnectPointCompletedEventHandler GetRithmicConnectPointCompleted;
        
        public event GetFormulasCompletedEventHandler GetFormulasCompleted;
        
        public event GetPegSymbolsCompletedEventHandler GetPegSymbolsCompleted;
        
        public event SaveDataFeedSymbolsCompletedEventHandler SaveDataFeedSymbolsCompleted;
        
        public event GetDataFeedSymbolsByRICIDCompletedEventHandler GetDataFeedSymbolsByRICIDCompleted;
        
        public event DeleteDataFeedSymbolCompletedEventHandler DeleteDataFeedSymbolCompleted;
        
        /// <remarks/>
        public event SavePerfFeeCalculationsDefinitionsCompletedEventHandler SavePerfFeeCalculationsDefinitionsCompleted;
        
        /// <remarks/>
        public event SavePortfolioFeeCalculationDefinitionsCompletedEventHandler SavePortfolioFeeCalculationDefinitionsCompleted;
        
        /// <remarks/>
        public event SavePortfolioHoldingsCompletedEventHandler SavePortfolioHoldingsCompleted;
        
        /// <remarks/>
        public event SavePortfolioPerffeeViewActivityCompletedEventHandler SavePortfolioPerffeeViewActivityCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddOrRemovePortfolioToPM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddOrRemovePortfolioToPM(string userDataBaseName, string portfolio_ID, string pmCode, bool add, bool allPortfolios) {
            object[] results = this.Invoke("AddOrRemovePortfolioToPM", new object[] {
                        userDataBaseName, portfolio_ID, pmCode, add, allPortfolios});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddPortfolioWithRelID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AddPortfolioWithRelID(string userDataBaseName, int displayOrder, string portfolio, string custodialAccount, string aRAccount, string grRelID) {
            object[] results = this.Invoke("AddPortfolioWithRelID", new object[] {
                        userDataBaseName, displayOrder, portfolio, custodialAccount, aRAccount, grRelID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateTemplate(string userDataBaseName, string templateName, string custodianName, bool isNew, string oldTemplateName, bool isAllocation) {
            object[] results = this.Invoke("CreateTemplate", new object[] {
                        userDataBaseName, templateName, custodianName, isNew, oldTemplateName, isAllocation});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="CreateTemplate1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateTemplate1", RequestElementName="CreateTemplate1", RequestNamespace="http://tempuri.org/", ResponseElementName="CreateTemplate1Response", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("CreateTemplate1Result")]
        public string CreateTemplate(string userDataBaseName, string templateName, string custodianName, bool isNew, string oldTemplateName) {
            object[] results = this.Invoke("CreateTemplate1", new object[] {
                        userDataBaseName, templateName, custodianName, isNew, oldTemplateName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateTemplateExcel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CreateTemplateExcel(string userDataBaseName, string templateName, string custodianName, bool isNew, string oldTemplateName, bool isAllocation) {
            object[] results = this.Invoke("CreateTemplateExcel", new object[] {
                        userDataBaseName, templateName, custodianName, isNew, oldTemplateName, isAllocation});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteCRM2Statements", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteCRM2Statements(string userDataBaseName, string cRM2StatementID) {
            object[] results = this.Invoke("DeleteCRM2Statements", new object[] {
                        userDataBaseName, cRM2StatementID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteCustodialFilter", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteCustodialFilter(string userDataBaseName, string custodialFilterID) {
            object[] results = this.Invoke("DeleteCustodialFilter", new object[] {
                        userDataBaseName, custodialFilterID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteDataFeedSymbol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteDataFeedSymbol(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("DeleteDataFeedSymbol", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteFeeSheetOrInvoiceTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteFeeSheetOrInvoiceTemplate(string userDataBaseName, string id, bool isFeesheet) {
            object[] results = this.Invoke("DeleteFeeSheetOrInvoiceTemplate", new object[] {
                        userDataBaseName, id, isFeesheet});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteFile(string userDataBaseName, string ticketId, string file) {
            object[] results = this.Invoke("DeleteFile", new object[] {
                        userDataBaseName, ticketId, file});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteFilterGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteFilterGroup(string userDataBaseName, string groupId) {
            object[] results = this.Invoke("DeleteFilterGroup", new object[] {
                        userDataBaseName, groupId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePerfFeeCalculation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeletePerfFeeCalculation(string userDataBaseName, string performanceFeeCalculationID) {
            object[] results = this.Invoke("DeletePerfFeeCalculation", new object[] {
                        userDataBaseName, performanceFeeCalculationID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePortfolioFeeCalculations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeletePortfolioFeeCalculations(string userDataBaseName, string feeCalculationID) {
            object[] results = this.Invoke("DeletePortfolioFeeCalculations", new object[] {
                        userDataBaseName, feeCalculationID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteRICSymbol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteRICSymbol(string userDataBaseName, string selectedNode) {
            object[] results = this.Invoke("DeleteRICSymbol", new object[] {
                        userDataBaseName, selectedNode});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteRICToCustodian", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteRICToCustodian(string userDataBaseName, string id) {
            object[] results = this.Invoke("DeleteRICToCustodian", new object[] {
                        userDataBaseName, id});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSecondaryAccount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteSecondaryAccount(string userDataBaseName, int id) {
            object[] results = this.Invoke("DeleteSecondaryAccount", new object[] {
                        userDataBaseName, id});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTemplate(string userDataBaseName, string templateId) {
            object[] results = this.Invoke("DeleteTemplate", new object[] {
                        userDataBaseName, templateId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTemplateDefinition", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTemplateDefinition(string userDataBaseName, string templateId, string fileId, string talnetorId, bool isConstant) {
            object[] results = this.Invoke("DeleteTemplateDefinition", new object[] {
                        userDataBaseName, templateId, fileId, talnetorId, isConstant});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTemplateDefinitionExcel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTemplateDefinitionExcel(string userDataBaseName, string templateId, string fileId, string talnetorId, bool isConstant) {
            object[] results = this.Invoke("DeleteTemplateDefinitionExcel", new object[] {
                        userDataBaseName, templateId, fileId, talnetorId, isConstant});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTemplateExcdel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTemplateExcdel(string userDataBaseName, string templateId) {
            object[] results = this.Invoke("DeleteTemplateExcdel", new object[] {
                        userDataBaseName, templateId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTicket", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTicket(string userDataBaseName, string ticketID) {
            object[] results = this.Invoke("DeleteTicket", new object[] {
                        userDataBaseName, ticketID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTradeAllocationDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTradeAllocationDetails(string userDataBaseName, string tradeAllocationId, string ticketID) {
            object[] results = this.Invoke("DeleteTradeAllocationDetails", new object[] {
                        userDataBaseName, tradeAllocationId, ticketID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTradeAllocations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTradeAllocations(string userDataBaseName, string tradeAllocationId, string ticketID) {
            object[] results = this.Invoke("DeleteTradeAllocations", new object[] {
                        userDataBaseName, tradeAllocationId, ticketID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTradeReconciliation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTradeReconciliation(string userDataBaseName, string reconciliationId) {
            object[] results = this.Invoke("DeleteTradeReconciliation", new object[] {
                        userDataBaseName, reconciliationId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTradeReconciliationDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTradeReconciliationDetails(string userDataBaseName, string reconciliationId) {
            object[] results = this.Invoke("DeleteTradeReconciliationDetails", new object[] {
                        userDataBaseName, reconciliationId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTrades", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DeleteTrades(string userDataBaseName, string tradeId, string ticketID) {
            object[] results = this.Invoke("DeleteTrades", new object[] {
                        userDataBaseName, tradeId, ticketID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadHelpContentsFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DownloadHelpContentsFile(string filePath) {
            object[] results = this.Invoke("DownloadHelpContentsFile", new object[] {
                        filePath});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EditCRM2Statements", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string EditCRM2Statements(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("EditCRM2Statements", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAccTypes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetAccTypes(string userDataBaseName) {
            object[] results = this.Invoke("GetAccTypes", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAccountTypes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetAccountTypes(string userDataBaseName) {
            object[] results = this.Invoke("GetAccountTypes", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetActiveDataFeeds", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetActiveDataFeeds() {
            object[] results = this.Invoke("GetActiveDataFeeds", new object[] {
                        });
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBenchMarksAndTypes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetBenchMarksAndTypes(string userDataBaseName) {
            object[] results = this.Invoke("GetBenchMarksAndTypes", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBreakpoints", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetBreakpoints() {
            object[] results = this.Invoke("GetBreakpoints", new object[] {
                        });
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCRM2StatementDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCRM2StatementDefinitions(string userDataBaseName) {
            object[] results = this.Invoke("GetCRM2StatementDefinitions", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCRM2Statements", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCRM2Statements(string userDataBaseName) {
            object[] results = this.Invoke("GetCRM2Statements", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCurrencies", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCurrencies(string userDataBaseName) {
            object[] results = this.Invoke("GetCurrencies", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCurrenciesWithId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCurrenciesWithId(string userDataBaseName) {
            object[] results = this.Invoke("GetCurrenciesWithId", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCurrentPortfoliosVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCurrentPortfoliosVersion() {
            object[] results = this.Invoke("GetCurrentPortfoliosVersion", new object[] {
                        });
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodialDirectories", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodialDirectories(string userDataBaseName, string licenseKey, bool isCurrent) {
            object[] results = this.Invoke("GetCustodialDirectories", new object[] {
                        userDataBaseName, licenseKey, isCurrent});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodialFilters", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodialFilters(string userDataBaseName, string groupId) {
            object[] results = this.Invoke("GetCustodialFilters", new object[] {
                        userDataBaseName, groupId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodialFiltersByFilterType", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodialFiltersByFilterType(string userDataBaseName, string type) {
            object[] results = this.Invoke("GetCustodialFiltersByFilterType", new object[] {
                        userDataBaseName, type});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodialFiltersByTemplateId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodialFiltersByTemplateId(string userDataBaseName, string selectedItem) {
            object[] results = this.Invoke("GetCustodialFiltersByTemplateId", new object[] {
                        userDataBaseName, selectedItem});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodialFiltersByTemplateIdExcel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodialFiltersByTemplateIdExcel(string userDataBaseName, string templateId) {
            object[] results = this.Invoke("GetCustodialFiltersByTemplateIdExcel", new object[] {
                        userDataBaseName, templateId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodianPortfololioFilterssAndAllData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodianPortfololioFilterssAndAllData(string userDataBaseName, string date) {
            object[] results = this.Invoke("GetCustodianPortfololioFilterssAndAllData", new object[] {
                        userDataBaseName, date});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodianPortfololiosAndAllData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodianPortfololiosAndAllData(string userDataBaseName, string licenseKey, string date) {
            object[] results = this.Invoke("GetCustodianPortfololiosAndAllData", new object[] {
                        userDataBaseName, licenseKey, date});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodianPortfololiosAndAllDataWithDataFeedFromClientCode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodianPortfololiosAndAllDataWithDataFeedFromClientCode(string userDataBaseName, string userId, string dataFeedName, string clientCode) {
            object[] results = this.Invoke("GetCustodianPortfololiosAndAllDataWithDataFeedFromClientCode", new object[] {
                        userDataBaseName, userId, dataFeedName, clientCode});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodianPortfololiosAndAllDataWithDataFeedFromDate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodianPortfololiosAndAllDataWithDataFeedFromDate(string userDataBaseName, string userId, string dataFeedName, string date, string portfolio) {
            object[] results = this.Invoke("GetCustodianPortfololiosAndAllDataWithDataFeedFromDate", new object[] {
                        userDataBaseName, userId, dataFeedName, date, portfolio});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodians", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodians(string userDataBaseName) {
            object[] results = this.Invoke("GetCustodians", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustodiansWithAllProperties", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetCustodiansWithAllProperties(string userDataBaseName) {
            object[] results = this.Invoke("GetCustodiansWithAllProperties", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataFeedSymbolsByDataFeed", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDataFeedSymbolsByDataFeed(string userDataBaseName, string feedName) {
            object[] results = this.Invoke("GetDataFeedSymbolsByDataFeed", new object[] {
                        userDataBaseName, feedName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataFeedSymbolsByDataFeedAndRIC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDataFeedSymbolsByDataFeedAndRIC(string userDataBaseName, string dataFeedName, string ricString) {
            object[] results = this.Invoke("GetDataFeedSymbolsByDataFeedAndRIC", new object[] {
                        userDataBaseName, dataFeedName, ricString});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataFeedSymbolsByRICID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDataFeedSymbolsByRICID(string userDataBaseName, int iD) {
            object[] results = this.Invoke("GetDataFeedSymbolsByRICID", new object[] {
                        userDataBaseName, iD});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataFeedSymbolsByRICSymbols", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDataFeedSymbolsByRICSymbols(string userDataBaseName, string feedName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("GetDataFeedSymbolsByRICSymbols", new object[] {
                        userDataBaseName, feedName, data});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataFeedWebSites", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetDataFeedWebSites() {
            object[] results = this.Invoke("GetDataFeedWebSites", new object[] {
                        });
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetExcelFormulasByTemplateId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetExcelFormulasByTemplateId(string userDataBaseName, int templateId) {
            object[] results = this.Invoke("GetExcelFormulasByTemplateId", new object[] {
                        userDataBaseName, templateId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetExcelTypeWithDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetExcelTypeWithDefinitions(string userDataBaseName) {
            object[] results = this.Invoke("GetExcelTypeWithDefinitions", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFeeSheetOrInvoiceTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFeeSheetOrInvoiceTemplate(string userDataBaseName, bool isFeeSheet, bool isInvoice) {
            object[] results = this.Invoke("GetFeeSheetOrInvoiceTemplate", new object[] {
                        userDataBaseName, isFeeSheet, isInvoice});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFeeSheetOrInvoiceTemplateDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFeeSheetOrInvoiceTemplateDefinitions(string userDataBaseName, int id, bool isFeeSheet, bool isInvoice) {
            object[] results = this.Invoke("GetFeeSheetOrInvoiceTemplateDefinitions", new object[] {
                        userDataBaseName, id, isFeeSheet, isInvoice});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFile([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("GetFile", new object[] {
                        data});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileImportDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFileImportDefinitions(string userDataBaseName, string cmbSelectedItem) {
            object[] results = this.Invoke("GetFileImportDefinitions", new object[] {
                        userDataBaseName, cmbSelectedItem});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFileStatus(string userDataBaseName) {
            object[] results = this.Invoke("GetFileStatus", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileTypeDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFileTypeDefinitions(string userDataBaseName, int fileTypeId) {
            object[] results = this.Invoke("GetFileTypeDefinitions", new object[] {
                        userDataBaseName, fileTypeId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFileTypes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFileTypes(string userDataBaseName) {
            object[] results = this.Invoke("GetFileTypes", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFilterDataForFunds", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFilterDataForFunds() {
            object[] results = this.Invoke("GetFilterDataForFunds", new object[] {
                        });
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFilterGroups", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFilterGroups(string userDataBaseName, string type) {
            object[] results = this.Invoke("GetFilterGroups", new object[] {
                        userDataBaseName, type});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFiltertypes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFiltertypes(string userDataBaseName) {
            object[] results = this.Invoke("GetFiltertypes", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFirstAssetClass", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetFirstAssetClass(string userDataBaseName) {
            object[] results = this.Invoke("GetFirstAssetClass", new object[] {
                        userDataBaseName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFormulas", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFormulas() {
            object[] results = this.Invoke("GetFormulas", new object[] {
                        });
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFormulasByTemplateId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFormulasByTemplateId(string userDataBaseName, int selectedItem) {
            object[] results = this.Invoke("GetFormulasByTemplateId", new object[] {
                        userDataBaseName, selectedItem});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFundPromoters", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetFundPromoters(string stringItemsChecked) {
            object[] results = this.Invoke("GetFundPromoters", new object[] {
                        stringItemsChecked});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetGlobalCategories", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetGlobalCategories(string stringItemsChecked) {
            object[] results = this.Invoke("GetGlobalCategories", new object[] {
                        stringItemsChecked});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetGrRels", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetGrRels(string userDataBaseName, string selectedItem) {
            object[] results = this.Invoke("GetGrRels", new object[] {
                        userDataBaseName, selectedItem});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHWMByDate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetHWMByDate(string userDataBaseName, string dt, string where) {
            object[] results = this.Invoke("GetHWMByDate", new object[] {
                        userDataBaseName, dt, where});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHelpContentsStructure", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetHelpContentsStructure() {
            object[] results = this.Invoke("GetHelpContentsStructure", new object[] {
                        });
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetIBGroups", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetIBGroups(string userDataBaseName) {
            object[] results = this.Invoke("GetIBGroups", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetIBPortfolios", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetIBPortfolios(string userDataBaseName) {
            object[] results = this.Invoke("GetIBPortfolios", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetInformationFromTablesToRICInstrumentDialog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetInformationFromTablesToRICInstrumentDialog(string userDataBaseName) {
            object[] results = this.Invoke("GetInformationFromTablesToRICInstrumentDialog", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetInformationOfFiles", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetInformationOfFiles([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("GetInformationOfFiles", new object[] {
                        data});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetInstruments", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetInstruments(string userDataBaseName) {
            object[] results = this.Invoke("GetInstruments", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetInstrumentsToCustodiansToTradeTicketFill", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetInstrumentsToCustodiansToTradeTicketFill(string userDataBaseName) {
            object[] results = this.Invoke("GetInstrumentsToCustodiansToTradeTicketFill", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetInvestmentObjectives", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetInvestmentObjectives(string stringItemsChecked) {
            object[] results = this.Invoke("GetInvestmentObjectives", new object[] {
                        stringItemsChecked});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetInvestmentStyle", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetInvestmentStyle(string stringItemsChecked) {
            object[] results = this.Invoke("GetInvestmentStyle", new object[] {
                        stringItemsChecked});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMainAndArchivePathes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetMainAndArchivePathes(string userDataBaseName, string userId) {
            object[] results = this.Invoke("GetMainAndArchivePathes", new object[] {
                        userDataBaseName, userId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMasterAccounts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetMasterAccounts(string userDataBaseName, string custodianName) {
            object[] results = this.Invoke("GetMasterAccounts", new object[] {
                        userDataBaseName, custodianName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMultiplier", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMultiplier(string userDataBaseName, string custodianName, string symbol) {
            object[] results = this.Invoke("GetMultiplier", new object[] {
                        userDataBaseName, custodianName, symbol});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOnlyPortfolios", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetOnlyPortfolios(string userDataBaseName) {
            object[] results = this.Invoke("GetOnlyPortfolios", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOnlyPortfoliosFilterByPM", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetOnlyPortfoliosFilterByPM(string userDataBaseName, string selectedItem) {
            object[] results = this.Invoke("GetOnlyPortfoliosFilterByPM", new object[] {
                        userDataBaseName, selectedItem});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOnlyPortfoliosNamesToAccountFeeCalculationDialog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetOnlyPortfoliosNamesToAccountFeeCalculationDialog(string userDataBaseName) {
            object[] results = this.Invoke("GetOnlyPortfoliosNamesToAccountFeeCalculationDialog", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOnlyPortfoliosNamesToFeeSplitsSetup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetOnlyPortfoliosNamesToFeeSplitsSetup(string userDataBaseName) {
            object[] results = this.Invoke("GetOnlyPortfoliosNamesToFeeSplitsSetup", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOnlyPortfoliosNamesToPerformanceFeeCalculationDialog", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetOnlyPortfoliosNamesToPerformanceFeeCalculationDialog(string userDataBaseName) {
            object[] results = this.Invoke("GetOnlyPortfoliosNamesToPerformanceFeeCalculationDialog", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOnlyPortfolioscalculatingByProvince", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetOnlyPortfolioscalculatingByProvince(string userDataBaseName, string date) {
            object[] results = this.Invoke("GetOnlyPortfolioscalculatingByProvince", new object[] {
                        userDataBaseName, date});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOrderFlags", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetOrderFlags(string userDataBaseName) {
            object[] results = this.Invoke("GetOrderFlags", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPegSymbols", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPegSymbols() {
            object[] results = this.Invoke("GetPegSymbols", new object[] {
                        });
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPerfFeeCalculations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPerfFeeCalculations(string userDataBaseName) {
            object[] results = this.Invoke("GetPerfFeeCalculations", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPerfFeeCalculationsDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPerfFeeCalculationsDefinitions(string userDataBaseName, int performanceFeeCalculationID) {
            object[] results = this.Invoke("GetPerfFeeCalculationsDefinitions", new object[] {
                        userDataBaseName, performanceFeeCalculationID});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPerfFeeCalculationsDefinitionsStatementData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPerfFeeCalculationsDefinitionsStatementData(string userDataBaseName, int performanceFeeCalculationID) {
            object[] results = this.Invoke("GetPerfFeeCalculationsDefinitionsStatementData", new object[] {
                        userDataBaseName, performanceFeeCalculationID});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioEomValues", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioEomValues(string userDataBaseName, string searchString) {
            object[] results = this.Invoke("GetPortfolioEomValues", new object[] {
                        userDataBaseName, searchString});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioEomValuesDates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioEomValuesDates(string userDataBaseName) {
            object[] results = this.Invoke("GetPortfolioEomValuesDates", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioFeeCalculationDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioFeeCalculationDefinitions(string userDataBaseName, int feeCalculationID) {
            object[] results = this.Invoke("GetPortfolioFeeCalculationDefinitions", new object[] {
                        userDataBaseName, feeCalculationID});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioFeeCalculationDefinitionsStatementData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioFeeCalculationDefinitionsStatementData(string userDataBaseName, string feeIdList) {
            object[] results = this.Invoke("GetPortfolioFeeCalculationDefinitionsStatementData", new object[] {
                        userDataBaseName, feeIdList});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioFeeCalculations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioFeeCalculations(string userDataBaseName) {
            object[] results = this.Invoke("GetPortfolioFeeCalculations", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioFlags", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioFlags(string userDataBaseName) {
            object[] results = this.Invoke("GetPortfolioFlags", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioHoldingDatesFromName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioHoldingDatesFromName(string userDataBaseName, string portfolio) {
            object[] results = this.Invoke("GetPortfolioHoldingDatesFromName", new object[] {
                        userDataBaseName, portfolio});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioHoldingsPrivateinvPrices", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioHoldingsPrivateinvPrices(string userDataBaseName) {
            object[] results = this.Invoke("GetPortfolioHoldingsPrivateinvPrices", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioHoldingsReconcoliation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioHoldingsReconcoliation(string userId, string userDataBaseName, string pickerDate, string selectedItem) {
            object[] results = this.Invoke("GetPortfolioHoldingsReconcoliation", new object[] {
                        userId, userDataBaseName, pickerDate, selectedItem});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioPerffeeViewActivities", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioPerffeeViewActivities(string userDataBaseName, string pickerStatementFrom, string pickerStatementTo) {
            object[] results = this.Invoke("GetPortfolioPerffeeViewActivities", new object[] {
                        userDataBaseName, pickerStatementFrom, pickerStatementTo});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolioPerffeeViewActivitiesOnlyDepositsAndWithdrawals", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolioPerffeeViewActivitiesOnlyDepositsAndWithdrawals(string userDataBaseName, string statementFrom, string statementTo) {
            object[] results = this.Invoke("GetPortfolioPerffeeViewActivitiesOnlyDepositsAndWithdrawals", new object[] {
                        userDataBaseName, statementFrom, statementTo});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfolios", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfolios(int categoryNr) {
            object[] results = this.Invoke("GetPortfolios", new object[] {
                        categoryNr});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPortfoliosByAccountsAndCurrencyIds", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetPortfoliosByAccountsAndCurrencyIds(string userDataBaseName, string accountNames, string currenciesIds) {
            object[] results = this.Invoke("GetPortfoliosByAccountsAndCurrencyIds", new object[] {
                        userDataBaseName, accountNames, currenciesIds});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRICNameByDataFeedName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetRICNameByDataFeedName(string userDataBaseName, string txtSymbol) {
            object[] results = this.Invoke("GetRICNameByDataFeedName", new object[] {
                        userDataBaseName, txtSymbol});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRICSymbol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetRICSymbol(string userDataBaseName, int symbolNode) {
            object[] results = this.Invoke("GetRICSymbol", new object[] {
                        userDataBaseName, symbolNode});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRICSymbolsAndAsset", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetRICSymbolsAndAsset(string userDataBaseName) {
            object[] results = this.Invoke("GetRICSymbolsAndAsset", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRICSymbolsWithISINNSINCUSIP", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetRICSymbolsWithISINNSINCUSIP(string userDataBaseName) {
            object[] results = this.Invoke("GetRICSymbolsWithISINNSINCUSIP", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRICToCustodianByRICID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetRICToCustodianByRICID(string userDataBaseName, string id) {
            object[] results = this.Invoke("GetRICToCustodianByRICID", new object[] {
                        userDataBaseName, id});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRICsAndSTExchages", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetRICsAndSTExchages(string userDataBaseName, string custodian, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, string bySymbols) {
            object[] results = this.Invoke("GetRICsAndSTExchages", new object[] {
                        userDataBaseName, custodian, data, bySymbols});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRICsByDataFeedSymbols", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetRICsByDataFeedSymbols(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, string feedkey) {
            object[] results = this.Invoke("GetRICsByDataFeedSymbols", new object[] {
                        userDataBaseName, data, feedkey});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRelFees", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetRelFees(string userDataBaseName) {
            object[] results = this.Invoke("GetRelFees", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRelationShipTrees", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetRelationShipTrees(string userDataBaseName, string userId) {
            object[] results = this.Invoke("GetRelationShipTrees", new object[] {
                        userDataBaseName, userId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSTExchanges", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSTExchanges(string userDataBaseName) {
            object[] results = this.Invoke("GetSTExchanges", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSVAMetrics", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSVAMetrics(string symbol, string dataProvider, System.DateTime startDate, System.DateTime endDate) {
            object[] results = this.Invoke("GetSVAMetrics", new object[] {
                        symbol, dataProvider, startDate, endDate});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSalesTaxSetup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSalesTaxSetup(string userDataBaseName) {
            object[] results = this.Invoke("GetSalesTaxSetup", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSecondaryAccount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSecondaryAccount(string userDataBaseName, int tag) {
            object[] results = this.Invoke("GetSecondaryAccount", new object[] {
                        userDataBaseName, tag});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSettlerSetup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetSettlerSetup(string userDataBaseName) {
            object[] results = this.Invoke("GetSettlerSetup", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStakeholderSalesTaxes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetStakeholderSalesTaxes(string userDataBaseName) {
            object[] results = this.Invoke("GetStakeholderSalesTaxes", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStakeholdersFees", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetStakeholdersFees(string userDataBaseName) {
            object[] results = this.Invoke("GetStakeholdersFees", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStakeholdersSetup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetStakeholdersSetup(string userDataBaseName) {
            object[] results = this.Invoke("GetStakeholdersSetup", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTalnetorPropertyValues", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTalnetorPropertyValues(string userDataBaseName) {
            object[] results = this.Invoke("GetTalnetorPropertyValues", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTalnetorTypeWithDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTalnetorTypeWithDefinitions(string userDataBaseName) {
            object[] results = this.Invoke("GetTalnetorTypeWithDefinitions", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTemplateDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTemplateDefinitions(string userDataBaseName, string selectedItem) {
            object[] results = this.Invoke("GetTemplateDefinitions", new object[] {
                        userDataBaseName, selectedItem});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTemplateDefinitionsExcel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTemplateDefinitionsExcel(string userDataBaseName, string templateId) {
            object[] results = this.Invoke("GetTemplateDefinitionsExcel", new object[] {
                        userDataBaseName, templateId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTemplates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTemplates(string userDataBaseName, string custodianName, bool isAllocation) {
            object[] results = this.Invoke("GetTemplates", new object[] {
                        userDataBaseName, custodianName, isAllocation});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="GetTemplates1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTemplates1", RequestElementName="GetTemplates1", RequestNamespace="http://tempuri.org/", ResponseElementName="GetTemplates1Response", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetTemplates1Result", DataType="base64Binary")]
        public byte[] GetTemplates(string userDataBaseName, string custodianName) {
            object[] results = this.Invoke("GetTemplates1", new object[] {
                        userDataBaseName, custodianName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTemplatesExcel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTemplatesExcel(string userDataBaseName, string custodianName, bool isAllocation) {
            object[] results = this.Invoke("GetTemplatesExcel", new object[] {
                        userDataBaseName, custodianName, isAllocation});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTicketFiles", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTicketFiles(string userDataBaseName) {
            object[] results = this.Invoke("GetTicketFiles", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTickets", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTickets(string userDataBaseName) {
            object[] results = this.Invoke("GetTickets", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTicketsForReport", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTicketsForReport(string userDataBaseName, string pickerStartDate, string pickerEndDate, string pmCode) {
            object[] results = this.Invoke("GetTicketsForReport", new object[] {
                        userDataBaseName, pickerStartDate, pickerEndDate, pmCode});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTradeAllocationDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTradeAllocationDetails(string userDataBaseName, string tradeAllocationId) {
            object[] results = this.Invoke("GetTradeAllocationDetails", new object[] {
                        userDataBaseName, tradeAllocationId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTradeAllocations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTradeAllocations(string userDataBaseName) {
            object[] results = this.Invoke("GetTradeAllocations", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTradeReconciliationDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTradeReconciliationDetails(string userDataBaseName, string reconciliationId) {
            object[] results = this.Invoke("GetTradeReconciliationDetails", new object[] {
                        userDataBaseName, reconciliationId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTradeReconciliations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTradeReconciliations(string userDataBaseName) {
            object[] results = this.Invoke("GetTradeReconciliations", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTradeTicketUniqueAccounts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTradeTicketUniqueAccounts(string userDataBaseName) {
            object[] results = this.Invoke("GetTradeTicketUniqueAccounts", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTradersPms", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTradersPms(string userDataBaseName) {
            object[] results = this.Invoke("GetTradersPms", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTradersPmsAndTradetype", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTradersPmsAndTradetype(string userDataBaseName) {
            object[] results = this.Invoke("GetTradersPmsAndTradetype", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTrades", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTrades(string userDataBaseName) {
            object[] results = this.Invoke("GetTrades", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTradingInterfaces", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTradingInterfaces(string userDataBaseName) {
            object[] results = this.Invoke("GetTradingInterfaces", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTransaltionSymbolsByCurrencies", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTransaltionSymbolsByCurrencies(string userDataBaseName, string feedName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("GetTransaltionSymbolsByCurrencies", new object[] {
                        userDataBaseName, feedName, data});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTranslationTradeTypeAllocation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTranslationTradeTypeAllocation(string userDataBaseName) {
            object[] results = this.Invoke("GetTranslationTradeTypeAllocation", new object[] {
                        userDataBaseName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTranslations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetTranslations(string userDataBaseName, string custodianName) {
            object[] results = this.Invoke("GetTranslations", new object[] {
                        userDataBaseName, custodianName});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetUserId(string licenseKey) {
            object[] results = this.Invoke("GetUserId", new object[] {
                        licenseKey});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserTableName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetUserTableName(string licenseKey) {
            object[] results = this.Invoke("GetUserTableName", new object[] {
                        licenseKey});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetXmlFileCustomList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetXmlFileCustomList(string userDataBaseName, string userId) {
            object[] results = this.Invoke("GetXmlFileCustomList", new object[] {
                        userDataBaseName, userId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetZipFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetZipFile([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("GetZipFile", new object[] {
                        data});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetZipFileAsync(byte[] data) {
            this.GetZipFileAsync(data, null);
        }
        
        /// <remarks/>
        public void GetZipFileAsync(byte[] data, object userState) {
            if ((this.GetZipFileOperationCompleted == null)) {
                this.GetZipFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetZipFileOperationCompleted);
            }
            this.InvokeAsync("GetZipFile", new object[] {
                        data}, this.GetZipFileOperationCompleted, userState);
        }
        
        private void OnGetZipFileOperationCompleted(object arg) {
            if ((this.GetZipFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetZipFileCompleted(this, new GetZipFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MoveFiles", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string MoveFiles([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] dataBytes) {
            object[] results = this.Invoke("MoveFiles", new object[] {
                        dataBytes});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PutFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PutFile([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] attachFile, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, string userDataBaseName) {
            object[] results = this.Invoke("PutFile", new object[] {
                        attachFile, data, userDataBaseName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveBenchmarkDates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveBenchmarkDates(string fromDate, string toDate, string benchmarkId) {
            object[] results = this.Invoke("SaveBenchmarkDates", new object[] {
                        fromDate, toDate, benchmarkId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveBenchmarkPrices", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveBenchmarkPrices(string prices, string initialDateRemoving, string finalDateRemoving, string rIC) {
            object[] results = this.Invoke("SaveBenchmarkPrices", new object[] {
                        prices, initialDateRemoving, finalDateRemoving, rIC});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveCRM2StatementDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveCRM2StatementDefinitions(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveCRM2StatementDefinitions", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveCRM2Statements", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveCRM2Statements(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveCRM2Statements", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveCustodialFilter", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveCustodialFilter(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveCustodialFilter", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveDataFeedSymbols", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveDataFeedSymbols(string userDataBaseName, string selectedItem, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveDataFeedSymbols", new object[] {
                        userDataBaseName, selectedItem, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveFeeSheetOrInvoiceTemplates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveFeeSheetOrInvoiceTemplates(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, string txtName, bool isFeesheet) {
            object[] results = this.Invoke("SaveFeeSheetOrInvoiceTemplates", new object[] {
                        userDataBaseName, data, txtName, isFeesheet});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveFileStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveFileStatus(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveFileStatus", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveFileStatusByName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveFileStatusByName(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveFileStatusByName", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveFilterGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveFilterGroup(string userDataBaseName, string txtGroupName, bool adding, string groupId) {
            object[] results = this.Invoke("SaveFilterGroup", new object[] {
                        userDataBaseName, txtGroupName, adding, groupId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveFilterGroupToTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveFilterGroupToTemplate(string userDataBaseName, string selectedItem, string templateId) {
            object[] results = this.Invoke("SaveFilterGroupToTemplate", new object[] {
                        userDataBaseName, selectedItem, templateId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveFilterGroupToTemplateExcel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveFilterGroupToTemplateExcel(string userDataBaseName, string selectedItem, string templateId) {
            object[] results = this.Invoke("SaveFilterGroupToTemplateExcel", new object[] {
                        userDataBaseName, selectedItem, templateId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveGrRels", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveGrRels(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveGrRels", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveIBGroupsOrProfiles", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveIBGroupsOrProfiles(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool isProfiles) {
            object[] results = this.Invoke("SaveIBGroupsOrProfiles", new object[] {
                        userDataBaseName, data, isProfiles});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveOnlyPortfolioClosedAndDate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveOnlyPortfolioClosedAndDate(string userDataBaseName, bool closed, string date, string portfolio_ID, bool allPortfolios) {
            object[] results = this.Invoke("SaveOnlyPortfolioClosedAndDate", new object[] {
                        userDataBaseName, closed, date, portfolio_ID, allPortfolios});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveOrDeleteFilterToFilterGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveOrDeleteFilterToFilterGroup(string userDataBaseName, string groupId, string custodialFilterID, bool checkBox) {
            object[] results = this.Invoke("SaveOrDeleteFilterToFilterGroup", new object[] {
                        userDataBaseName, groupId, custodialFilterID, checkBox});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SavePerfFeeCalculations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SavePerfFeeCalculations(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SavePerfFeeCalculations", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SavePerfFeeCalculationsDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SavePerfFeeCalculationsDefinitions(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool isUpdate) {
            object[] results = this.Invoke("SavePerfFeeCalculationsDefinitions", new object[] {
                        userDataBaseName, data, isUpdate});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SavePerfFeeCalculationsDefinitionsAsync(string userDataBaseName, byte[] data, bool isUpdate) {
            this.SavePerfFeeCalculationsDefinitionsAsync(userDataBaseName, data, isUpdate, null);
        }
        
        /// <remarks/>
        public void SavePerfFeeCalculationsDefinitionsAsync(string userDataBaseName, byte[] data, bool isUpdate, object userState) {
            if ((this.SavePerfFeeCalculationsDefinitionsOperationCompleted == null)) {
                this.SavePerfFeeCalculationsDefinitionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSavePerfFeeCalculationsDefinitionsOperationCompleted);
            }
            this.InvokeAsync("SavePerfFeeCalculationsDefinitions", new object[] {
                        userDataBaseName, data, isUpdate}, this.SavePerfFeeCalculationsDefinitionsOperationCompleted, userState);
        }
        
        private void OnSavePerfFeeCalculationsDefinitionsOperationCompleted(object arg) {
            if ((this.SavePerfFeeCalculationsDefinitionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SavePerfFeeCalculationsDefinitionsCompleted(this, new SavePerfFeeCalculationsDefinitionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SavePortfolioEomValues", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SavePortfolioEomValues(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, string pickerEntryDate) {
            object[] results = this.Invoke("SavePortfolioEomValues", new object[] {
                        userDataBaseName, data, pickerEntryDate});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SavePortfolioFeeCalculationDefinitions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SavePortfolioFeeCalculationDefinitions(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool isUpdate) {
            object[] results = this.Invoke("SavePortfolioFeeCalculationDefinitions", new object[] {
                        userDataBaseName, data, isUpdate});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SavePortfolioFeeCalculationDefinitionsAsync(string userDataBaseName, byte[] data, bool isUpdate) {
            this.SavePortfolioFeeCalculationDefinitionsAsync(userDataBaseName, data, isUpdate, null);
        }
        
        /// <remarks/>
        public void SavePortfolioFeeCalculationDefinitionsAsync(string userDataBaseName, byte[] data, bool isUpdate, object userState) {
            if ((this.SavePortfolioFeeCalculationDefinitionsOperationCompleted == null)) {
                this.SavePortfolioFeeCalculationDefinitionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSavePortfolioFeeCalculationDefinitionsOperationCompleted);
            }
            this.InvokeAsync("SavePortfolioFeeCalculationDefinitions", new object[] {
                        userDataBaseName, data, isUpdate}, this.SavePortfolioFeeCalculationDefinitionsOperationCompleted, userState);
        }
        
        private void OnSavePortfolioFeeCalculationDefinitionsOperationCompleted(object arg) {
            if ((this.SavePortfolioFeeCalculationDefinitionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SavePortfolioFeeCalculationDefinitionsCompleted(this, new SavePortfolioFeeCalculationDefinitionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SavePortfolioFeeCalculations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SavePortfolioFeeCalculations(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SavePortfolioFeeCalculations", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SavePortfolioFlags", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SavePortfolioFlags(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SavePortfolioFlags", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SavePortfolioHoldings", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SavePortfolioHoldings(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SavePortfolioHoldings", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SavePortfolioHoldingsAsync(string userDataBaseName, byte[] data) {
            this.SavePortfolioHoldingsAsync(userDataBaseName, data, null);
        }
        
        /// <remarks/>
        public void SavePortfolioHoldingsAsync(string userDataBaseName, byte[] data, object userState) {
            if ((this.SavePortfolioHoldingsOperationCompleted == null)) {
                this.SavePortfolioHoldingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSavePortfolioHoldingsOperationCompleted);
            }
            this.InvokeAsync("SavePortfolioHoldings", new object[] {
                        userDataBaseName, data}, this.SavePortfolioHoldingsOperationCompleted, userState);
        }
        
        private void OnSavePortfolioHoldingsOperationCompleted(object arg) {
            if ((this.SavePortfolioHoldingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SavePortfolioHoldingsCompleted(this, new SavePortfolioHoldingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SavePortfolioPerffeeViewActivity", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SavePortfolioPerffeeViewActivity(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool isUpdate) {
            object[] results = this.Invoke("SavePortfolioPerffeeViewActivity", new object[] {
                        userDataBaseName, data, isUpdate});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SavePortfolioPerffeeViewActivityAsync(string userDataBaseName, byte[] data, bool isUpdate) {
            this.SavePortfolioPerffeeViewActivityAsync(userDataBaseName, data, isUpdate, null);
        }
        
        /// <remarks/>
        public void SavePortfolioPerffeeViewActivityAsync(string userDataBaseName, byte[] data, bool isUpdate, object userState) {
            if ((this.SavePortfolioPerffeeViewActivityOperationCompleted == null)) {
                this.SavePortfolioPerffeeViewActivityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSavePortfolioPerffeeViewActivityOperationCompleted);
            }
            this.InvokeAsync("SavePortfolioPerffeeViewActivity", new object[] {
                        userDataBaseName, data, isUpdate}, this.SavePortfolioPerffeeViewActivityOperationCompleted, userState);
        }
        
        private void OnSavePortfolioPerffeeViewActivityOperationCompleted(object arg) {
            if ((this.SavePortfolioPerffeeViewActivityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SavePortfolioPerffeeViewActivityCompleted(this, new SavePortfolioPerffeeViewActivityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveRICSymbol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveRICSymbol(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool isNew, bool needToReload) {
            object[] results = this.Invoke("SaveRICSymbol", new object[] {
                        userDataBaseName, data, isNew, needToReload});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveRICToCustodian", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveRICToCustodian(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveRICToCustodian", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveRelFees", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveRelFees(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveRelFees", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveRelationShipTrees", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveRelationShipTrees(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, string userId) {
            object[] results = this.Invoke("SaveRelationShipTrees", new object[] {
                        userDataBaseName, data, userId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveSalesTaxSetup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveSalesTaxSetup(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveSalesTaxSetup", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveSecondaryAccount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveSecondaryAccount(string userDataBaseName, string portfolioId, string currencyId, string code) {
            object[] results = this.Invoke("SaveSecondaryAccount", new object[] {
                        userDataBaseName, portfolioId, currencyId, code});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveStakeholdersFees", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveStakeholdersFees(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveStakeholdersFees", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveStakeholdersSetup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveStakeholdersSetup(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveStakeholdersSetup", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveSymbol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveSymbol(string userDataBaseName, string custodian, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveSymbol", new object[] {
                        userDataBaseName, custodian, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTemplateDefinition", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveTemplateDefinition(string userDataBaseName, string templateId, string typeId, string propertyId, string talnetorTypeId, string talnetorPropertyId) {
            object[] results = this.Invoke("SaveTemplateDefinition", new object[] {
                        userDataBaseName, templateId, typeId, propertyId, talnetorTypeId, talnetorPropertyId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTemplateDefinitionExcel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveTemplateDefinitionExcel(string userDataBaseName, string templateId, string typeId, string propertyId, string talnetorTypeId, string talnetorPropertyId) {
            object[] results = this.Invoke("SaveTemplateDefinitionExcel", new object[] {
                        userDataBaseName, templateId, typeId, propertyId, talnetorTypeId, talnetorPropertyId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTicket", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveTicket(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool isNew) {
            object[] results = this.Invoke("SaveTicket", new object[] {
                        userDataBaseName, data, isNew});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTrade", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveTrade(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool isUpdate) {
            object[] results = this.Invoke("SaveTrade", new object[] {
                        userDataBaseName, data, isUpdate});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTradeAllocation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveTradeAllocation(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool isUpdate) {
            object[] results = this.Invoke("SaveTradeAllocation", new object[] {
                        userDataBaseName, data, isUpdate});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTradeAllocationDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveTradeAllocationDetails(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool isUpdate, string oldIds) {
            object[] results = this.Invoke("SaveTradeAllocationDetails", new object[] {
                        userDataBaseName, data, isUpdate, oldIds});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTradeReconciliation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveTradeReconciliation(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveTradeReconciliation", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveTradeReconciliationDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveTradeReconciliationDetails(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data) {
            object[] results = this.Invoke("SaveTradeReconciliationDetails", new object[] {
                        userDataBaseName, data});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveXmlFileCustomList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SaveXmlFileCustomList(string userDataBaseName, string xml, string userId) {
            object[] results = this.Invoke("SaveXmlFileCustomList", new object[] {
                        userDataBaseName, xml, userId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateCRM2StatementDefinitionName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateCRM2StatementDefinitionName(string userDataBaseName, string cRM2StatementID, string date) {
            object[] results = this.Invoke("UpdateCRM2StatementDefinitionName", new object[] {
                        userDataBaseName, cRM2StatementID, date});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateOnlyPortfolioDisplayOrder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateOnlyPortfolioDisplayOrder(string userDataBaseName, int displayOrder, int oldDisplayOrder, int portfolio_ID) {
            object[] results = this.Invoke("UpdateOnlyPortfolioDisplayOrder", new object[] {
                        userDataBaseName, displayOrder, oldDisplayOrder, portfolio_ID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateOnlyPortfolioFlagAndStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateOnlyPortfolioFlagAndStatus(string userDataBaseName, int portfolio_ID, int portfolioFlag, string status) {
            object[] results = this.Invoke("UpdateOnlyPortfolioFlagAndStatus", new object[] {
                        userDataBaseName, portfolio_ID, portfolioFlag, status});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateOnlyPortfolioOverideAndStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateOnlyPortfolioOverideAndStatus(string userDataBaseName, int portfolio_ID, bool newVal, bool allPortfolios) {
            object[] results = this.Invoke("UpdateOnlyPortfolioOverideAndStatus", new object[] {
                        userDataBaseName, portfolio_ID, newVal, allPortfolios});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateOnlyPortfolioValue", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateOnlyPortfolioValue(string userDataBaseName, int portfolio_ID, string custom_field_name, string value, bool writeCommasToQuotes) {
            object[] results = this.Invoke("UpdateOnlyPortfolioValue", new object[] {
                        userDataBaseName, portfolio_ID, custom_field_name, value, writeCommasToQuotes});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePortfoliosPerFee", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdatePortfoliosPerFee(string userDataBaseName, string nonRegPerfFrequency, string nonRegPerformanceFee, string nonRegThreshold, string nonRegThresholdType, string code, bool byCode, bool allPortfolios) {
            object[] results = this.Invoke("UpdatePortfoliosPerFee", new object[] {
                        userDataBaseName, nonRegPerfFrequency, nonRegPerformanceFee, nonRegThreshold, nonRegThresholdType, code, byCode, allPortfolios});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePortfoliosPercentFee", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdatePortfoliosPercentFee(string userDataBaseName, string custodyFee_NonReg, string code, bool isCustodyFee, bool byCode, bool allPortfolios) {
            object[] results = this.Invoke("UpdatePortfoliosPercentFee", new object[] {
                        userDataBaseName, custodyFee_NonReg, code, isCustodyFee, byCode, allPortfolios});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePortfoliosSalesTax", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdatePortfoliosSalesTax(string userDataBaseName, string salesTaxCustFee, string portfolio_ID, bool isCustFee, bool isPerFee) {
            object[] results = this.Invoke("UpdatePortfoliosSalesTax", new object[] {
                        userDataBaseName, salesTaxCustFee, portfolio_ID, isCustFee, isPerFee});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateRICSymbol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateRICSymbol(string userDataBaseName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] data, bool needToReload, int oldDisplayOrder) {
            object[] results = this.Invoke("UpdateRICSymbol", new object[] {
                        userDataBaseName, data, needToReload, oldDisplayOrder});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTemplateDefinitionVerification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateTemplateDefinitionVerification(string userDataBaseName, string templateId, string fileMas, string talnetorId, bool checkBox, bool isConstant) {
            object[] results = this.Invoke("UpdateTemplateDefinitionVerification", new object[] {
                        userDataBaseName, templateId, fileMas, talnetorId, checkBox, isConstant});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTemplateDefinitionVerificationExcel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UpdateTemplateDefinitionVerificationExcel(string userDataBaseName, string templateId, string fileId, string talnetorId, bool checkBox, bool isConstant) {
            object[] results = this.Invoke("UpdateTemplateDefinitionVerificationExcel", new object[] {
                        userDataBaseName, templateId, fileId, talnetorId, checkBox, isConstant});
            return ((string)(results[0]));
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void UpdatePortfoliosSalesTaxCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetUserTableNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetFirstAssetClassCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMultiplierCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetAssetClassesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetDataFeedSymbolsByRICSymbolsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetTransaltionSymbolsByCurrenciesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRICAnddataFeedSymbolsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetDataFeedSymbolsByDataFeedCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetDataFeedSymbolsByDataFeedAndRICCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRICsAndSTExchagesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveSymbolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCustodiansCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetTranslationTradeTypeAllocationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetXmlFileCustomListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveXmlFileCustomListCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCurrenciesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCurrenciesWithIdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveRICToCustodianCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteRICToCustodianCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRICToCustodianByRICIDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetDataFeedWebSitesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetTranslationsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCustodialFiltersCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCustodialFiltersByFilterTypeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCustodialFiltersByTemplateIdExcelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCustodialFiltersByTemplateIdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveCustodialFilterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteCustodialFilterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetFiltertypesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetFilterGroupsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveFilterGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteFilterGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveFilterGroupToTemplateExcelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveFilterGroupToTemplateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveOrDeleteFilterToFilterGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetInstrumentsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetSTExchangesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetFormulasByTemplateIdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetExcelFormulasByTemplateIdCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetPortfoliosByAccountsAndCurrencyIdsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetTalnetorPropertyValuesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetSecondaryAccountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveSecondaryAccountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteSecondaryAccountCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetExcelTypeWithDefinitionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveTemplateDefinitionExcelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void UpdateTemplateDefinitionVerificationExcelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteTemplateExcdelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteTemplateDefinitionExcelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetTalnetorTypeWithDefinitionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveTemplateDefinitionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void UpdateTemplateDefinitionVerificationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteTemplateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteTemplateDefinitionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetFileTypeDefinitionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetFileImportDefinitionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetInformationOfFilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetFileStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void MoveFilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMainAndArchivePathesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRICNameByDataFeedNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveFileStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveFileStatusByNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetIBPortfoliosCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetIBGroupsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveIBGroupsOrProfilesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRelationShipTreesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveRelationShipTreesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetPortfoliosCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCurrentPortfoliosVersionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetOnlyNameOfPortfoliosCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetAccTypesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetFileTypesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetZipFileCompletedEventHandler(object sender, GetZipFileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetZipFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetZipFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetBenchMarksAndTypesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveBenchmarkDatesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveAllBenchmarkDatesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveBenchmarkPricesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRICSymbolsAndAssetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetInformationFromTablesToRICInstrumentDialogCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRICSymbolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveRICSymbolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void UpdateRICSymbolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteRICSymbolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCustodialDirectoriesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetHelpContentsStructureCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DownloadHelpContentsFileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void CheckSVAAccessCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetSVAMetricsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetBreakpointsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRithmicConnectPointsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetRithmicConnectPointCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetFormulasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetPegSymbolsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SaveDataFeedSymbolsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetDataFeedSymbolsByRICIDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void DeleteDataFeedSymbolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SavePerfFeeCalculationsDefinitionsCompletedEventHandler(object sender, SavePerfFeeCalculationsDefinitionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SavePerfFeeCalculationsDefinitionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SavePerfFeeCalculationsDefinitionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SavePortfolioFeeCalculationDefinitionsCompletedEventHandler(object sender, SavePortfolioFeeCalculationDefinitionsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SavePortfolioFeeCalculationDefinitionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SavePortfolioFeeCalculationDefinitionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SavePortfolioHoldingsCompletedEventHandler(object sender, SavePortfolioHoldingsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SavePortfolioHoldingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SavePortfolioHoldingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void SavePortfolioPerffeeViewActivityCompletedEventHandler(object sender, SavePortfolioPerffeeViewActivityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SavePortfolioPerffeeViewActivityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SavePortfolioPerffeeViewActivityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
