// Stand-in for the FormulasService web service (the program's proxy M4.FormulasService.Service).
// What a Save method is given is kept, one XML document per store in a folder (the setting
// FORMULAS_SERVICE_DATA, else FormulasServiceData beside the program), and the matching Get returns
// it. With nothing saved a Get answers as the service does for a new user: an empty list (or an
// empty document, or no result where the program expects none). Filters in a Get's arguments are
// not applied: it returns the whole store (a RIC's own links are picked out, as the peg dialogs
// list them; the custodial accounts and holdings are those saved for the date asked; a filter
// group's filters are those the group was given; a fee
// calculation's rows are those of the calculation asked; the month-end values are those of the
// date and accounts asked; the Trade Blotter's tickets are those of the PM and dates asked; a PM's
// portfolios are those added to it; the secondary accounts are those of the portfolio asked).
// Ticket files and the custodians' files are read as files.
// The tables the service holds and the program only
// reads (custodians, currencies, templates and the like) are files in the same folder, named as
// the Get without "Get" (GetCustodians: Custodians.xml); with none there the Get answers empty.
// So is the content the service publishes: the default portfolios (CurrentPortfoliosVersion.txt,
// their version; Portfolios0.xml, Portfolios1.xml, ...: one PortfoliosDirectory a category) and the
// help and store documents (the folder HelpContents, its tree and files). An empty folder is a
// service with nothing published.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace WebServices
{
    public static class FormulasService
    {
        public const string FolderSetting = "FORMULAS_SERVICE_DATA";

        // Get method, the store it reads ("-": the table named as the method) and the root element
        // of its empty answer; an argument=element pair picks the items whose element has its value.
        private static readonly Dictionary<string, string[]> Gets = Table(@"
GetAccTypes - ArrayOfAccType
GetAccountTypes - ArrayOfIdWithName
GetActiveDataFeeds - ArrayOfDatafeed
GetBenchMarksAndTypes - BenchmarksAndTypes
GetCRM2StatementDefinitions CRM2StatementDefinitions ArrayOfCRM2StatementRow
GetCRM2Statements CRM2Statements ArrayOfCRM2Statement
GetCurrencies - ArrayOfIdWithName
GetCurrenciesWithId - ArrayOfIdWithNameNumber
GetCustodialDirectories - CustodialDataDownload
GetCustodialFiltersByFilterType CustodialFilters ArrayOfCustodialFilter
GetCustodialFiltersByTemplateId CustodialFilters ArrayOfCustodialFilter
GetCustodialFiltersByTemplateIdExcel CustodialFilters ArrayOfCustodialFilter
GetCustodianPortfololioFilterssAndAllData - ArrayOfCustodialPortfolioFilter
GetCustodianPortfololiosAndAllDataWithDataFeedFromClientCode - ArrayOfCustodialTemplateWithAsset
GetCustodianPortfololiosAndAllDataWithDataFeedFromDate - ArrayOfCustodialTemplateWithAsset
GetCustodians - ArrayOfIdWithName
GetCustodiansWithAllProperties - ArrayOfCustodians
GetDataFeedSymbolsByDataFeed - ArrayOfString
GetDataFeedSymbolsByDataFeedAndRIC - ArrayOfIdWithName
GetDataFeedSymbolsByRICSymbols - ArrayOfRICWithDataFeed
GetDataFeedWebSites - ArrayOfDataFeedWebSite
GetExcelFormulasByTemplateId - ArrayOfFormulaForTemplate
GetExcelTypeWithDefinitions - ArrayOfFileTypeDefinition
GetFeeSheetOrInvoiceTemplate - ArrayOfFeeSheetOrInvoiceTemplate
GetFeeSheetOrInvoiceTemplateDefinitions - ArrayOfCsvFeeSheetOrInvoiceTemplate
GetFileImportDefinitions - ArrayOfFileTypeDefinition
GetFileStatus FileStatus ArrayOfFileStatus
GetFileTypeDefinitions - FileTypeDefinitionWithSeparator
GetFileTypes - ArrayOfFileType
GetFilterDataForFunds - DataForFunds
GetFilterGroups - ArrayOfIdWithName
GetFiltertypes - ArrayOfIdWithName
GetFormulas - ArrayOfFormulaGroupItem
GetFormulasByTemplateId - ArrayOfFormulaForTemplate
GetFundPromoters - ArrayOfString
GetGlobalCategories - ArrayOfIdWithNameNumber
GetGrRels GrRels ArrayOfGrRelRow
GetHWMByDate - ArrayOfIdWithValue
GetIBGroups IBGroups ListOfGroups
GetIBPortfolios IBProfiles ListOfAllocationProfiles
GetInformationFromTablesToRICInstrumentDialog - InformationToRICInstrumentDialog
GetInstruments - ArrayOfInstrument
GetInstrumentsToCustodiansToTradeTicketFill - ArrayOfSymbolData
GetInvestmentObjectives - ArrayOfIdWithNameNumber
GetInvestmentStyle - ArrayOfIdWithNameNumber
GetMainAndArchivePathes - ArrayOfMainAndArchivedPath
GetMasterAccounts - ArrayOfString
GetOnlyPortfolios - ArrayOfRelationShipTreeDialogRow
GetOnlyPortfoliosNamesToAccountFeeCalculationDialog - ArrayOfAccountFeeCalculationRow
GetOnlyPortfoliosNamesToFeeSplitsSetup - ArrayOfFeeSplitsRow
GetOnlyPortfoliosNamesToPerformanceFeeCalculationDialog - ArrayOfPerformanceFeeRow
GetOnlyPortfolioscalculatingByProvince - ArrayOfPortfolioCalculatingProviceRow
GetOrderFlags - ArrayOfIdWithName
GetPegSymbols - ArrayOfSymbolInfo
GetPerfFeeCalculations PerfFeeCalculations ArrayOfPerformanceFeeCalculation
GetPerfFeeCalculationsDefinitions PerfFeeCalculationsDefinitions ArrayOfPerformanceFeeRow performanceFeeCalculationID=PerformanceFeeCalculationID
GetPerfFeeCalculationsDefinitionsStatementData - ArrayOfPerformanceFeeStatementRow
GetPortfolioEomValuesDates - ArrayOfDateTime
GetPortfolioFeeCalculationDefinitions PortfolioFeeCalculationDefinitions ArrayOfAccountFeeCalculationRow feeCalculationID=FeeCalculationID
GetPortfolioFeeCalculationDefinitionsStatementData - ArrayOfAccountFeeCalculationStatementRow
GetPortfolioFeeCalculations PortfolioFeeCalculations ArrayOfAccountFeeCalculation
GetPortfolioFlags PortfolioFlags ArrayOfPortfolioFlag
GetPortfolioHoldingDatesFromName - ArrayOfDateTime
GetPortfolioHoldingsPrivateinvPrices - ArrayOfPortfolioHoldingsPrivateinvPrice
GetPortfolioHoldingsReconcoliation PortfolioHoldings ArrayOfCustodialTemplate
GetPortfolioPerffeeViewActivities PerffeeViewActivities ArrayOfViewActivity
GetPortfolioPerffeeViewActivitiesOnlyDepositsAndWithdrawals - ArrayOfViewActivity
GetPortfoliosByAccountsAndCurrencyIds - ArrayOfPortfolioWithAccountAndCurrencyId
GetRICSymbol - RICSymbolWithAllProperties
GetRICSymbolsAndAsset - RICSymbolsAndAssets
GetRICSymbolsWithISINNSINCUSIP RICSymbols ArrayOfRICSymbolWithAllProperties
GetRICsAndSTExchages Symbols ArrayOfSymbolData
GetRICsByDataFeedSymbols - ArrayOfRICWithDataFeedName
GetRelFees RelFees ArrayOfRelFee
GetRelationShipTrees RelationShipTrees FolderImport
GetSTExchanges - ArrayOfSTExchange
GetSalesTaxSetup SalesTaxSetup ArrayOfSalesTaxSetupRow
GetSettlerSetup - ArrayOfSettlerSetup
GetStakeholderSalesTaxes - ArrayOfStakeholderSalesTax
GetStakeholdersFees StakeholdersFees ArrayOfFeeSplitsRow
GetStakeholdersSetup StakeholdersSetup ArrayOfStakeholderSetupRow
GetTalnetorPropertyValues - ArrayOfTalnetorPropertyValue
GetTalnetorTypeWithDefinitions - ArrayOfFileTypeDefinition
GetTemplateDefinitions - ArrayOfTemplateDefinitionResult
GetTemplateDefinitionsExcel - ArrayOfTemplateDefinitionResult
GetTemplates - ArrayOfTemplate
GetTemplates1 - ArrayOfTemplate
GetTemplatesExcel - ArrayOfTemplate
GetTicketFiles TicketFiles ArrayOfTicketFile
GetTickets Tickets ArrayOfTicket
GetTradeAllocationDetails TradeAllocationDetails ArrayOfTradeTicketAllocationRow
GetTradeAllocations TradeAllocations ArrayOfTradeAllocation
GetTradeReconciliationDetails TradeReconciliationDetails ArrayOfReconciliationRow
GetTradeReconciliations TradeReconciliations ArrayOfReconciliationTop
GetTradersPms - ArrayOfTicketsPms
GetTradersPmsAndTradetype - TicketsPmsAndType
GetTrades Trades ArrayOfTrade
GetTradingInterfaces - ArrayOfTradingInterface
GetTransaltionSymbolsByCurrencies - ArrayOfTranslationSymbol
GetTranslationTradeTypeAllocation - ArrayOfTradeType
GetTranslations - ArrayOfTranslation
");

        // Get methods whose callers take no answer as "nothing there": they answer null.
        private static readonly HashSet<string> NoAnswer = new HashSet<string>
        {
            "GetBreakpoints", "GetSVAMetrics", "GetUserId"
        };

        // Save method, its store, and how the payload (argument data) is kept: "doc" replaces the
        // store; an element name adds the payload item to the store's list, or replaces the item
        // with the same value of that element (its id); a payload list (the new, changed or
        // deleted rows, as their callers send them) has each of its items kept so.
        private static readonly Dictionary<string, string[]> Saves = Table(@"
SaveTicket Tickets TicketId
SaveTrade Trades TradeId
SaveTradeAllocation TradeAllocations TradeAllocationId
SaveTradeReconciliation TradeReconciliations ReconciliationId
SaveCustodialFilter CustodialFilters CustodialFilterID
SavePortfolioFeeCalculations PortfolioFeeCalculations FeeCalculationID
SavePerfFeeCalculations PerfFeeCalculations PerformanceFeeCalculationID
SaveCRM2Statements CRM2Statements CRM2StatementID
EditCRM2Statements CRM2Statements CRM2StatementID
SaveFileStatus FileStatus Id
SaveRICToCustodian RICToCustodians Id
SaveRICSymbol RICSymbols Instrument_ID
UpdateRICSymbol RICSymbols Instrument_ID
SaveRelationShipTrees RelationShipTrees doc
SaveRelFees RelFees RelFeeID
SavePortfolioFlags PortfolioFlags Flag_ID
SaveSalesTaxSetup SalesTaxSetup SalesTaxID
SaveStakeholdersSetup StakeholdersSetup StakeHolderID
SaveStakeholdersFees StakeholdersFees StakeHolderFeeID
SaveGrRels GrRels GrRelID
SavePerfFeeCalculationsDefinitions PerfFeeCalculationsDefinitions PerfFeeCalculationDefinitionID
SavePortfolioFeeCalculationDefinitions PortfolioFeeCalculationDefinitions FeeCalculationDefinitionID
SavePortfolioPerffeeViewActivity PerffeeViewActivities doc
SaveCRM2StatementDefinitions CRM2StatementDefinitions CRM2StatementDefinitionID
SaveTradeReconciliationDetails TradeReconciliationDetails doc
SaveTradeAllocationDetails TradeAllocationDetails doc
SaveSymbol Symbols doc
");

        // Delete method, its store (and after commas the stores of its rows), and argument=element
        // pairs: the first argument given removes the items whose element has its value.
        private static readonly Dictionary<string, string[]> Deletes = Table(@"
DeleteTicket Tickets ticketID=TicketId
DeleteTrades Trades tradeId=TradeId ticketID=TicketId
DeleteTradeAllocations TradeAllocations tradeAllocationId=TradeAllocationId ticketID=TicketID
DeleteTradeReconciliation TradeReconciliations reconciliationId=ReconciliationId
DeleteCustodialFilter CustodialFilters custodialFilterID=CustodialFilterID
DeletePortfolioFeeCalculations PortfolioFeeCalculations,PortfolioFeeCalculationDefinitions feeCalculationID=FeeCalculationID
DeletePerfFeeCalculation PerfFeeCalculations,PerfFeeCalculationsDefinitions performanceFeeCalculationID=PerformanceFeeCalculationID
DeleteCRM2Statements CRM2Statements,CRM2StatementDefinitions cRM2StatementID=CRM2StatementID
DeleteRICToCustodian RICToCustodians id=Id
DeleteRICSymbol RICSymbols selectedNode=Instrument_ID
DeleteSecondaryAccount SecondaryAccount id=Id
");

        // Calls whose callers take an empty answer as success; the others take "1" (or a new id).
        private static readonly HashSet<string> EmptyIsSuccess = new HashSet<string>
        {
            "SaveIBGroupsOrProfiles", "DeleteRICSymbol", "CreateTemplate", "CreateTemplate1", "CreateTemplateExcel",
            "DeleteSecondaryAccount", "DeleteFilterGroup", "SaveRelationShipTrees", "DeleteTicket", "DeleteTrades", "DeleteFile",
            "DeleteTradeAllocations", "DeleteTradeAllocationDetails", "DeleteTradeReconciliation", "DeleteTradeReconciliationDetails"
        };

        // A Trade Blotter row's elements taken from its ticket (row=ticket where they are named apart).
        private const string ReportFields = "TicketID=TicketId TradeDate SettleDate Side=TradeSide OpCIStatus=OpLiq_Status Leverage=LeverageType "
            + "SingleType=SingleTradeTypeName SingleTypeRIC=InstrumentRIC ComplexType=ComplexTradeTypeName ComplexTypeRIC=ComplexInstrument";

        private static readonly object Lock = new object();

        public static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable(FolderSetting);
                return string.IsNullOrEmpty(folder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormulasServiceData") : folder;
            }
        }

        public static SoapHost Start(string url)
        {
            return new SoapHost(url, Call);
        }

        public static object Call(string operation, IDictionary<string, string> args)
        {
            lock (Lock)
            {
                string[] entry;
                switch (operation)
                {
                    case "GetUserTableName": return "M4";
                    case "GetCurrentPortfoliosVersion":
                        var version = Path.Combine(Folder, "CurrentPortfoliosVersion.txt");
                        return File.Exists(version) ? File.ReadAllText(version).Trim() : "0.0";
                    case "GetPortfolios":
                        // Category n, compressed as the service sends it; none after the last.
                        return Compressed(Path.Combine(Folder, "Portfolios" + Arg(args, "categoryNr") + ".xml"));
                    case "GetHelpContentsStructure":
                        return Directory.Exists(HelpContents) ? Encoding.UTF8.GetBytes(Tree(new DirectoryInfo(HelpContents)).ToString()) : null;
                    case "DownloadHelpContentsFile":
                        return Compressed(Path.Combine(HelpContents, (Arg(args, "filePath") ?? "").Replace('\\', Path.DirectorySeparatorChar)));
                    case "GetFirstAssetClass": return "";
                    case "GetRICNameByDataFeedName":
                        // The RIC that SaveDataFeedSymbols linked to the feed's symbol.
                        return (string)Read("DataFeedSymbols", "ArrayOfRICToDataFeed").Elements()
                            .FirstOrDefault(e => (string)e.Element("Symbol") == Arg(args, "txtSymbol"))?.Element("RIC") ?? "";
                    case "GetMultiplier":
                        // The multiplier of the RIC that the custodian's symbol is linked to.
                        var custodianId = (string)Read("Custodians", "ArrayOfIdWithName").Elements()
                            .FirstOrDefault(c => (string)c.Element("Name") == Arg(args, "custodianName"))?.Element("Id");
                        var ricId = (string)Read("RICToCustodians", "ArrayOfRICToCustodian").Elements()
                            .FirstOrDefault(l => (string)l.Element("CustodianId") == custodianId && (string)l.Element("CustodianSymbol") == Arg(args, "symbol"))?.Element("RICId");
                        return (string)Read("RICSymbols", "ArrayOfRICSymbolWithAllProperties").Elements()
                            .FirstOrDefault(r => (string)r.Element("Instrument_ID") == ricId)?.Element("Multiplier") ?? "";
                    case "GetXmlFileCustomList": return File.Exists(PathOf("XmlFileCustomList")) ? File.ReadAllText(PathOf("XmlFileCustomList")) : "";
                    case "SaveXmlFileCustomList":
                        Write("XmlFileCustomList", Encoding.UTF8.GetBytes(Arg(args, "xml") ?? ""));
                        return "1";
                    case "SaveDataFeedSymbols":
                        // The links of RICs to symbols of the feed named by the call, as the
                        // feed-symbol dialog lists them again.
                        var feedSymbols = Read("DataFeedSymbols", "ArrayOfRICToDataFeed");
                        foreach (var link in XDocument.Load(new MemoryStream(Payload(args))).Root.Elements())
                            feedSymbols.Add(new XElement("RICToDataFeed", new XElement("Id", feedSymbols.Elements().Count() + 1), link.Element("InstrumentId"), link.Element("RIC"),
                                new XElement("DataFeed", Arg(args, "selectedItem")), new XElement("Symbol", (string)link.Element("DataFeedSymbol"))));
                        Save("DataFeedSymbols", feedSymbols);
                        return "1";
                    case "GetDataFeedSymbolsByRICID":
                        var ricFeedSymbols = Read("DataFeedSymbols", "ArrayOfRICToDataFeed");
                        ricFeedSymbols.Elements().Where(e => (string)e.Element("InstrumentId") != Arg(args, "iD")).Remove();
                        return Encoding.UTF8.GetBytes(ricFeedSymbols.ToString());
                    case "GetRICToCustodianByRICID":
                        // The RIC's links, with the custodian's name as the service joins it.
                        var ricCustodians = Read("RICToCustodians", "ArrayOfRICToCustodian");
                        ricCustodians.Elements().Where(e => (string)e.Element("RICId") != Arg(args, "id")).Remove();
                        var custodians = Read("Custodians", "ArrayOfIdWithName").Elements();
                        foreach (var link in ricCustodians.Elements())
                            link.SetElementValue("Custodian", (string)custodians.FirstOrDefault(c => (string)c.Element("Id") == (string)link.Element("CustodianId"))?.Element("Name"));
                        return Encoding.UTF8.GetBytes(ricCustodians.ToString());
                    case "PutFile":
                        // A ticket's file: listed by GetTicketFiles, its contents given by GetFile.
                        var ticketFile = XDocument.Load(new MemoryStream(Payload(args))).Root;
                        var ticketFiles = Read("TicketFiles", "ArrayOfTicketFile");
                        ticketFiles.Add(ticketFile);
                        Save("TicketFiles", ticketFiles);
                        File.WriteAllBytes(TicketFilePath(ticketFile), Convert.FromBase64String(Arg(args, "attachFile") ?? ""));
                        return "1";
                    case "GetFile":
                        var path = TicketFilePath(XDocument.Load(new MemoryStream(Payload(args))).Root);
                        return File.Exists(path) ? File.ReadAllBytes(path) : null;
                    case "DeleteFile":
                        // The ticket's file named, or all its files when none is named.
                        var keptFiles = Read("TicketFiles", "ArrayOfTicketFile");
                        foreach (var gone in keptFiles.Elements().Where(f => (string)f.Element("TicketId") == Arg(args, "ticketId")
                            && (string.IsNullOrEmpty(Arg(args, "file")) || (string)f.Element("File") == Arg(args, "file"))).ToList())
                        {
                            File.Delete(TicketFilePath(gone));
                            gone.Remove();
                        }
                        Save("TicketFiles", keptFiles);
                        return "";
                    case "GetInformationOfFiles":
                        // The custodians' files at the paths given (a Main folder of
                        // GetMainAndArchivePathes and the name), read on this machine.
                        var files = new XElement("ArrayOfFileInformation");
                        foreach (var name in Paths(args))
                            files.Add(new XElement("FileInformation", new XElement("Name", Path.GetFileName(name)),
                                new XElement("Custodian", Path.GetFileName(Path.GetDirectoryName(name))), new XElement("Data", File.ReadAllText(name))));
                        return Encoding.UTF8.GetBytes(files.ToString());
                    case "GetZipFile":
                        // Those files zipped, each in its custodian's folder.
                        using (var zip = new MemoryStream())
                        {
                            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create))
                                foreach (var name in Paths(args))
                                    using (var part = archive.CreateEntry(Path.GetFileName(Path.GetDirectoryName(name)) + "/" + Path.GetFileName(name)).Open())
                                    using (var file = File.OpenRead(name))
                                        file.CopyTo(part);
                            return zip.ToArray();
                        }
                    case "UpdateTemplateDefinitionVerification":
                    case "UpdateTemplateDefinitionVerificationExcel":
                        // The template's link of a file field (its PropertyId in FileImportDefinitions, or a
                        // constant's text) with a Talnetor (or Excel) property (its PropertyId) is verified or not.
                        var excel = operation.EndsWith("Excel") ? "Excel" : "";
                        var fileField = Arg(args, "fileMas") ?? Arg(args, "fileId");
                        var field = Arg(args, "isConstant") == "true" ? "Constant - " + fileField : Definition("FileImportDefinitions", fileField);
                        var linked = Definition(excel == "" ? "TalnetorTypeWithDefinitions" : "ExcelTypeWithDefinitions", Arg(args, "talnetorId"));
                        var links = Read("TemplateDefinitions" + excel, "ArrayOfTemplateDefinitionResult");
                        foreach (var link in links.Elements().Where(l => (string)l.Element("typeName") + " - " + (string)l.Element("typeProperty") == field
                            && (string)l.Element("talnetorName") + " - " + (string)l.Element("talnetorProperty") == linked))
                            link.SetElementValue("VerificationCriteria", Arg(args, "checkBox"));
                        Save("TemplateDefinitions" + excel, links);
                        return "1";
                    case "SaveOrDeleteFilterToFilterGroup":
                        // A tick puts the filter in the group (answer "1"), an untick takes it out (answer empty).
                        var members = Read("FilterGroupFilters", "ArrayOfFilterGroupFilter");
                        members.Elements().Where(m => (string)m.Element("GroupId") == Arg(args, "groupId") && (string)m.Element("CustodialFilterID") == Arg(args, "custodialFilterID")).Remove();
                        if (Arg(args, "checkBox") == "true")
                            members.Add(new XElement("FilterGroupFilter", new XElement("GroupId", Arg(args, "groupId")), new XElement("CustodialFilterID", Arg(args, "custodialFilterID"))));
                        Save("FilterGroupFilters", members);
                        return Arg(args, "checkBox") == "true" ? "1" : "";
                    case "GetCustodialFilters":
                        // The filters of the group asked.
                        var inGroup = Read("FilterGroupFilters", "ArrayOfFilterGroupFilter").Elements().Where(m => (string)m.Element("GroupId") == Arg(args, "groupId")).Select(m => (string)m.Element("CustodialFilterID")).ToList();
                        var groupFilters = Read("CustodialFilters", "ArrayOfCustodialFilter");
                        groupFilters.Elements().Where(f => !inGroup.Contains((string)f.Element("CustodialFilterID"))).Remove();
                        return Encoding.UTF8.GetBytes(groupFilters.ToString());
                    case "SaveIBGroupsOrProfiles":
                        Write(Arg(args, "isProfiles") == "true" ? "IBProfiles" : "IBGroups", Payload(args));
                        return "";
                    case "SavePortfolioHoldings":
                        // The holdings of the dates given replace those kept for the same dates.
                        var saved = XDocument.Load(new MemoryStream(Payload(args))).Root.Elements().ToList();
                        var holdings = Read("PortfolioHoldings", "ArrayOfCustodialTemplate");
                        holdings.Elements().Where(h => saved.Any(e => (string)e.Element("Date") == (string)h.Element("Date"))).Remove();
                        holdings.Add(saved);
                        Save("PortfolioHoldings", holdings);
                        return "1";
                    case "GetCustodianPortfololiosAndAllData":
                        // The holdings kept for the date ("yyyy-MM-dd"), and each custodial account
                        // among them once.
                        var held = Read("PortfolioHoldings", "ArrayOfCustodialTemplate").Elements()
                            .Where(h => ((string)h.Element("Date") ?? "").StartsWith(Arg(args, "date") ?? "-")).ToList();
                        var accounts = held.GroupBy(h => string.Join("|", new[] { "Portfolio", "Portfolio_Name", "Portfolio_CCY", "Account_Alias", "Account_CCY", "Custodial_Account", "Custodian" }
                            .Select(n => (string)h.Element(n)))).Select(g => g.First());
                        return Encoding.UTF8.GetBytes(new XElement("CustodialTemplate2Lists", new XElement("CustodialPortfolios", accounts), new XElement("AllData", held)).ToString());
                    case "SavePortfolioEomValues":
                        // Each account's value is kept under the date given, without the "Update!"
                        // mark of a value already there, and replaces the one kept for that date.
                        var eomValues = Read("PortfolioEomValues", "ArrayOfCsvFilePortfolioEomValues");
                        foreach (var value in XDocument.Load(new MemoryStream(Payload(args))).Root.Elements().ToList())
                        {
                            var account = value.Element("CustodialAccountNumber");
                            account.Value = Regex.Replace(account.Value, "^Update!", "");
                            eomValues.Elements().Where(v => (string)v.Element("Date") == Arg(args, "pickerEntryDate") && (string)v.Element("CustodialAccountNumber") == account.Value).Remove();
                            value.Add(new XElement("Date", Arg(args, "pickerEntryDate")));
                            eomValues.Add(value);
                        }
                        Save("PortfolioEomValues", eomValues);
                        return "1";
                    case "GetPortfolioEomValues":
                        // The values of the where-clause's date and accounts: its quoted literals
                        // ("Date = 'yyyy-MM-dd' AND CustodialAccountNumber IN ('a', 'b')" or "... = 'a'").
                        var literals = Regex.Matches(Arg(args, "searchString") ?? "", "'((?:[^']|'')*)'").Cast<Match>().Select(m => m.Groups[1].Value.Replace("''", "'")).ToList();
                        var asked = Read("PortfolioEomValues", "ArrayOfCsvFilePortfolioEomValues");
                        asked.Elements().Where(v => (string)v.Element("Date") != literals.FirstOrDefault() || !literals.Skip(1).Contains((string)v.Element("CustodialAccountNumber"))).Remove();
                        return Encoding.UTF8.GetBytes(asked.ToString());
                    case "SaveOnlyPortfolioClosedAndDate":
                    case "UpdatePortfoliosPercentFee":
                        // A portfolio's Closed and its date, none when none is given (all portfolios' when
                        // asked), or its fee (the custody fee when asked), in the portfolios GetOnlyPortfolios
                        // gives; fees by code or for all portfolios are left as they are.
                        var changes = operation == "UpdatePortfoliosPercentFee" ? new[] { Arg(args, "isCustodyFee") == "true" ? "PercentCustodyFee" : "PercentFee", Arg(args, "custodyFee_NonReg") }
                            : new[] { "Closed", Arg(args, "closed"), "Date", Arg(args, "date") };
                        var portfolios = Read("OnlyPortfolios", "ArrayOfRelationShipTreeDialogRow");
                        foreach (var portfolio in portfolios.Elements().Where(p => (string)p.Element("Portfolio_ID") == (Arg(args, "portfolio_ID") ?? Arg(args, "code"))
                            || operation == "SaveOnlyPortfolioClosedAndDate" && Arg(args, "allPortfolios") == "true"))
                            for (var i = 0; i < changes.Length; i += 2)
                            {
                                portfolio.SetElementValue(changes[i], null);
                                portfolio.SetElementValue(changes[i], changes[i + 1]);
                            }
                        Save("OnlyPortfolios", portfolios);
                        return "1";
                    case "AddOrRemovePortfolioToPM":
                        // The portfolio (or all of them) added to the PM's or removed, as
                        // GetOnlyPortfoliosFilterByPM gives the PM's portfolios.
                        var pmPortfolios = Read("PMPortfolios", "PMPortfolios");
                        var ids = Arg(args, "allPortfolios") == "true" ? Read("OnlyPortfolios", "ArrayOfRelationShipTreeDialogRow").Elements().Select(p => (string)p.Element("Portfolio_ID")).ToList() : new List<string> { Arg(args, "portfolio_ID") };
                        pmPortfolios.Elements().Where(p => (string)p.Attribute("PM") == Arg(args, "pmCode") && ids.Contains(p.Value)).Remove();
                        if (Arg(args, "add") == "true")
                            pmPortfolios.Add(ids.Select(id => new XElement("int", new XAttribute("PM", Arg(args, "pmCode")), id)));
                        Save("PMPortfolios", pmPortfolios);
                        return "1";
                    case "GetSecondaryAccount":
                        // The accounts of the portfolio asked (all of them, as the accounts' export asks, for 0).
                        var secondaryAccounts = Read("SecondaryAccount", "ArrayOfPortfolioSecondaryAccount");
                        secondaryAccounts.Elements().Where(a => Arg(args, "tag") != "0" && (string)a.Element("PortfolioId") != Arg(args, "tag")).Remove();
                        return Encoding.UTF8.GetBytes(secondaryAccounts.ToString());
                    case "SaveSecondaryAccount":
                        // A new account of the portfolio, with its portfolio's name (of GetOnlyPortfolios) and its currency's name (of GetCurrenciesWithId); the answer is its Id.
                        var owner = Read("OnlyPortfolios", "ArrayOfRelationShipTreeDialogRow").Elements().FirstOrDefault(p => (string)p.Element("Portfolio_ID") == Arg(args, "portfolioId"));
                        var currency = Read("CurrenciesWithId", "ArrayOfIdWithNameNumber").Elements().FirstOrDefault(c => (string)c.Element("Id") == Arg(args, "currencyId"));
                        return Upsert("SecondaryAccount", "Id", Encoding.UTF8.GetBytes(new XElement("PortfolioSecondaryAccount", new XElement("Id", 0), new XElement("PortfolioId", Arg(args, "portfolioId")), new XElement("Portfolio", (string)owner?.Element("Portfolio")),
                            new XElement("CurrencyId", Arg(args, "currencyId")), new XElement("Currency", (string)currency?.Element("Name")), new XElement("Code", Arg(args, "code"))).ToString()));
                    case "GetOnlyPortfoliosFilterByPM":
                        return Encoding.UTF8.GetBytes(new XElement("ArrayOfInt", Read("PMPortfolios", "PMPortfolios").Elements()
                            .Where(p => (string)p.Attribute("PM") == Arg(args, "selectedItem")).Select(p => new XElement("int", p.Value))).ToString());
                    case "GetTicketsForReport":
                        // The Trade Blotter's rows: the tickets of the PM asked (its TraderPMID) traded
                        // between the dates asked (yyyy-MM-dd, both in), each with the broker and trader
                        // of its fills, the accounts of its allocations and those of its reconciliations.
                        var report = new XElement("ArrayOfTradeTicketReportRow");
                        var fills = Read("Trades", "ArrayOfTrade").Elements().ToList();
                        var allocations = Read("TradeAllocations", "ArrayOfTradeAllocation").Elements().ToList();
                        var reconciled = Details("TradeReconciliations", "ReconciliationId", "TradeReconciliationDetails", "ReconciliationId");
                        foreach (var ticket in Read("Tickets", "ArrayOfTicket").Elements())
                        {
                            var id = (string)ticket.Element("TicketId");
                            var day = ((DateTime)ticket.Element("TradeDate")).ToString("yyyy-MM-dd");
                            if ((string)ticket.Element("TraderPM_ID_AR") != Arg(args, "pmCode")
                                || string.CompareOrdinal(day, Arg(args, "pickerStartDate")) < 0 || string.CompareOrdinal(day, Arg(args, "pickerEndDate")) > 0)
                                continue;
                            var ticketFills = fills.Where(f => (string)f.Element("TicketId") == id).ToList();
                            report.Add(new XElement("TradeTicketReportRow",
                                ReportFields.Split(' ').Select(f => f.Split('=')).Where(f => ticket.Element(f.Last()) != null).Select(f => new XElement(f[0], ticket.Element(f.Last()).Value)),
                                new XElement("Broker", string.Join(", ", ticketFills.Select(f => (string)f.Element("Custodian_Name")).Distinct())),
                                new XElement("Trader", string.Join(", ", ticketFills.Select(f => (string)f.Element("Trader_Name")).Distinct())),
                                new XElement("Alloc", allocations.Where(a => (string)a.Element("TicketID") == id).Sum(a => (int)a.Element("NumberOfAccounts"))),
                                new XElement("Recon", reconciled.Count(r => (string)r.Element("TicketId") == id))));
                        }
                        return Encoding.UTF8.GetBytes(report.ToString());
                    case "GetTradeTicketUniqueAccounts":
                        // The custodial accounts allocated, and those reconciled, each once, of every
                        // ticket (the blotter's figures follow no PM or date).
                        return Encoding.UTF8.GetBytes(new XElement("TradeTicketUniqueAccounts",
                            new XElement("Alloc", Details("TradeAllocations", "TradeAllocationId", "TradeAllocationDetails", "TradeAllocationID").Select(r => (string)r.Element("CustodialAccount")).Distinct().Count()),
                            new XElement("Recon", Details("TradeReconciliations", "ReconciliationId", "TradeReconciliationDetails", "ReconciliationId").Select(r => (string)r.Element("CustodialAccount")).Distinct().Count())).ToString());
                }
                if (NoAnswer.Contains(operation))
                    return null;
                if (Gets.TryGetValue(operation, out entry))
                {
                    var store = entry[0] != "-" ? entry[0] : operation.Substring(3);
                    if (entry.Length > 2)
                    {
                        var pair = entry[2].Split('=');
                        var items = Read(store, entry[1]);
                        items.Elements().Where(e => (string)e.Element(pair[1]) != Arg(args, pair[0])).Remove();
                        return Encoding.UTF8.GetBytes(items.ToString());
                    }
                    return File.Exists(PathOf(store)) ? File.ReadAllBytes(PathOf(store)) : Encoding.UTF8.GetBytes("<" + entry[1] + " />");
                }
                if (operation.StartsWith("Get"))
                    throw new InvalidOperationException("Unknown operation " + operation);
                if (Saves.TryGetValue(operation, out entry))
                {
                    var answer = entry[1] == "doc" ? Replace(entry[0], Payload(args)) : Upsert(entry[0], entry[1], Payload(args));
                    return EmptyIsSuccess.Contains(operation) ? "" : answer;
                }
                if (Deletes.TryGetValue(operation, out entry))
                    Delete(entry, args);
                if (EmptyIsSuccess.Contains(operation)
                    || operation == "SaveFilterGroup" && Arg(args, "groupId") != null
                    || operation.StartsWith("SaveFilterGroupToTemplate") && Arg(args, "selectedItem") == null)
                    return "";
                return "1";
            }
        }

        /// <summary>
        /// The rows (accounts) of the allocations or reconciliations still stored: a delete leaves
        /// the rows of what it deletes in their store.
        /// </summary>
        private static List<XElement> Details(string store, string idElement, string rows, string rowIdElement)
        {
            var kept = Read(store, store).Elements().Select(e => (string)e.Element(idElement)).ToList();
            return Read(rows, rows).Elements().Where(r => kept.Contains((string)r.Element(rowIdElement))).ToList();
        }

        /// <summary>A file or Talnetor type's field as "Type - Property", by its PropertyId (null when there is none).</summary>
        private static string Definition(string store, string propertyId)
        {
            return Read(store, store).Elements().Where(d => (string)d.Element("PropertyId") == propertyId).Select(d => d.Element("Type").Value + " - " + d.Element("Property").Value).FirstOrDefault();
        }

        private static string Replace(string store, byte[] payload)
        {
            Write(store, payload);
            return "1";
        }

        /// <summary>
        /// Adds the item, giving it the next id when its id is 0 or missing (the answer is then
        /// that id), or replaces the stored item with the same id (the answer is "1"). A list's
        /// items are each kept so, and one marked Deleted is removed (the answer is "1").
        /// </summary>
        private static string Upsert(string store, string idElement, byte[] payload)
        {
            var item = XDocument.Load(new MemoryStream(payload)).Root;
            var isList = item.Name.LocalName.StartsWith("ArrayOf");
            var list = Read(store, isList ? item.Name.LocalName : "ArrayOf" + item.Name.LocalName);
            var answer = "1";
            foreach (var one in isList ? item.Elements().ToList() : new List<XElement> { item })
            {
                var id = (string)one.Element(idElement);
                if (string.IsNullOrEmpty(id) || id == "0")
                {
                    answer = (list.Elements().Select(e => { long n; return long.TryParse((string)e.Element(idElement), out n) ? n : 0; }).DefaultIfEmpty(0).Max() + 1).ToString();
                    one.SetElementValue(idElement, answer);
                    list.Add(one);
                    continue;
                }
                var old = list.Elements().FirstOrDefault(e => (string)e.Element(idElement) == id);
                if (isList && (bool?)one.Element("Deleted") == true) old?.Remove();
                else if (old != null) old.ReplaceWith(one);
                else list.Add(one);
            }
            Save(store, list);
            return isList ? "1" : answer;
        }

        private static void Delete(string[] entry, IDictionary<string, string> args)
        {
            foreach (var pair in entry.Skip(1).Select(p => p.Split('=')))
            {
                var value = Arg(args, pair[0]);
                if (string.IsNullOrEmpty(value)) continue;
                foreach (var store in entry[0].Split(',').Where(s => File.Exists(PathOf(s))))
                {
                    var list = Read(store, null);
                    list.Elements().Where(e => (string)e.Element(pair[1]) == value).Remove();
                    Save(store, list);
                }
                return;
            }
        }

        private static XElement Read(string store, string root)
        {
            return File.Exists(PathOf(store)) ? XDocument.Load(PathOf(store)).Root : new XElement(root);
        }

        private static void Save(string store, XElement list)
        {
            Write(store, Encoding.UTF8.GetBytes(list.ToString()));
        }

        private static void Write(string store, byte[] data)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(PathOf(store), data);
        }

        private static string PathOf(string store)
        {
            return Path.Combine(Folder, store + ".xml");
        }

        private static string HelpContents => Path.Combine(Folder, "HelpContents");

        /// <summary>A folder of the help and store documents as the program's DirectoryData.</summary>
        private static XElement Tree(DirectoryInfo folder)
        {
            return new XElement("DirectoryData", new XElement("Name", folder.Name),
                new XElement("ChildDirectories", folder.GetDirectories().OrderBy(d => d.Name).Select(Tree)),
                new XElement("Files", folder.GetFiles().OrderBy(f => f.Name).Select(f => new XElement("string", f.Name))));
        }

        /// <summary>A published file compressed as the service sends files; null when there is none.</summary>
        private static byte[] Compressed(string path)
        {
            if (!File.Exists(path)) return null;
            using (var data = new MemoryStream())
            {
                using (var gzip = new GZipStream(data, CompressionMode.Compress))
                using (var file = File.OpenRead(path))
                    file.CopyTo(gzip);
                return data.ToArray();
            }
        }

        /// <summary>The paths of custodians' files a call lists (a List&lt;string&gt;), on this machine.</summary>
        private static IEnumerable<string> Paths(IDictionary<string, string> args)
        {
            return XDocument.Load(new MemoryStream(Payload(args))).Root.Elements().Select(e => e.Value.Replace('\\', Path.DirectorySeparatorChar));
        }

        private static string TicketFilePath(XElement ticketFile)
        {
            return Path.Combine(Folder, "Ticket " + (string)ticketFile.Element("TicketId") + " " + Path.GetFileName((string)ticketFile.Element("File")));
        }

        private static byte[] Payload(IDictionary<string, string> args)
        {
            return Convert.FromBase64String(Arg(args, "data") ?? "");
        }

        private static string Arg(IDictionary<string, string> args, string name)
        {
            string value;
            return args.TryGetValue(name, out value) ? value : null;
        }

        private static Dictionary<string, string[]> Table(string text)
        {
            return text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Split(' ')).ToDictionary(f => f[0], f => f.Skip(1).ToArray());
        }
    }
}
