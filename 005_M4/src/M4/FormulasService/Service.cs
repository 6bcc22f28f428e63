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
    }
}
