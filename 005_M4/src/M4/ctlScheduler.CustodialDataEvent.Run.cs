/*
 * Runs a scheduled custodial data import: it loads the given files, replaces each row's symbol
 * with its RIC, fills formulas, translates and filters rows, drops rejected rows, then passes the
 * rest to setInformationForTalnetor. CustodialDataRunAsync reads the template definitions, symbol
 * mappings, custodians, currencies and formulas that GetData stores in fields, so GetData has to
 * have run before it. Between stages the run checks the cancellation token and returns early
 * without reaching the final step. getPortfolios asks the service for portfolios matching the
 * accounts and currencies found in the loaded rows. getFileTypeId picks a file type by the date
 * found in a file name.
 */
using Entities;
using CommonObjects;
using CustomUi.Components;
using Telerik.WinControls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Serialization;
using M4.FormulasService;
using M4.M4Components.Portfolio_Panel;
using static M4.M4Components.ImportDialog.AccountPositions;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;


namespace M4
{
    public partial class ctlScheduler : M4Component
    {
        public partial class CustodialDataEvent : SchedulerEvent

        {
            /// <summary>
            /// The stages run in a fixed order: GetFile, the optional portfolio fetch, symbol
            /// resolution with formula filling, Translate, Filtering, removal of status rows,
            /// removal of Buy or Sell rows without a RIC, and finally setInformationForTalnetor.
            /// The path list must not be empty, because path.Last() throws on an empty sequence.
            /// </summary>
            private async Task CustodialDataRunAsync(List<string> path)
            {
                _logger.Info("Get files");
                GetFile(path);
                // The file name of the last path, without its extension. For example, with
                // "C:\a\b\c\d\name.csv" this is "name".
                _fileName = Path.GetFileNameWithoutExtension(path.Last());
                foreach (string x in path)
                {
                    // The file name keeps the extension, for example "name.csv".
                    _files.Add(Path.GetFileName(x));

                }
                // Portfolios are fetched only when at least one formula mentions
                // PortfolioRetrieve, because getPortfolios reads its account and currency column
                // names from that formula's text.
                if (_formulas.Any(x => x.Formula.Contains("PortfolioRetrieve")))
                {
                    getPortfolios();
                }
                // Returning here leaves whatever earlier stages already stored in fields, and
                // nothing is passed on for upload.
                if (CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                _logger.Info("Translating symbols");
                // Each template definition maps a Talnetor property to a file column in
                // typeProperty, so the row dictionaries are indexed by that column name. The
                // symbol column name is also kept in _symbolColumnName for use after this method.
                var propertySymbol = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == "Symbol");
                _symbolColumnName = propertySymbol?.typeProperty;
                var propertyTransactionType = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == "TransactionType");
                // The custodian is found by name, and its Id limits the symbol mappings to that
                // custodian's entries.
                Custodians custodian = _custodians.FirstOrDefault(x => x.Name == _custodianName);
                List<M4Components.ImportDialog.AccountPositions.SymbolData> allSymbolsSource = _RICToCustodians.Where(x => x.CustodianId == custodian.Id)
    .ToList();
                if (propertySymbol != null)
                {
                    // fillFormulas is called only inside this block. When there is no Symbol
                    // property, or both the mapping list and the currency table are empty, no row
                    // gets its formulas filled.
                    if (allSymbolsSource != null && allSymbolsSource.Count > 0 || _currenciesOfTable != null && _currenciesOfTable.Count > 0)
                    {
                        foreach (GroupFileName group in _filedata)
                        {
                            foreach (var row in group.FileDictionary)
                            {
                                if (allSymbolsSource != null && allSymbolsSource.Count > 0)
                                {
                                    // A mapping matches when the row's symbol equals its
                                    // CustodianSymbol, or equals any of ConId and Propert2 to
                                    // Propert5 that is not blank. When several mappings match, the
                                    // first one in list order is used.
                                    M4Components.ImportDialog.AccountPositions.SymbolData ricSymbol = allSymbolsSource.FirstOrDefault(x => x.CustodianSymbol == row[propertySymbol.typeProperty].Value ||
                                    (!string.IsNullOrWhiteSpace(x.ConId) && x.ConId == row[propertySymbol.typeProperty].Value) ||
                                    (!string.IsNullOrWhiteSpace(x.Propert2) && x.Propert2 == row[propertySymbol.typeProperty].Value) ||
                                    (!string.IsNullOrWhiteSpace(x.Propert3) && x.Propert3 == row[propertySymbol.typeProperty].Value) ||
                                    (!string.IsNullOrWhiteSpace(x.Propert4) && x.Propert4 == row[propertySymbol.typeProperty].Value) ||
                                    (!string.IsNullOrWhiteSpace(x.Propert5) && x.Propert5 == row[propertySymbol.typeProperty].Value));
                                    // The currency comparison ignores case, so a symbol "usd"
                                    // matches a currency whose Id is "USD".
                                    IdWithName currency = _currenciesOfTable.FirstOrDefault(x => x.Id.ToLower() == row[propertySymbol.typeProperty].Value.ToLower());
                                    // A RIC has priority, then a matching currency Id. Failing
                                    // both, the symbol keeps its value with " hasn't RIC"
                                    // appended, so "XYZ" becomes "XYZ hasn't RIC". The Buy and
                                    // Sell check further down searches for exactly that suffix.
                                    row[propertySymbol.typeProperty].Value = ricSymbol != null ? ricSymbol.RIC : (currency != null ? currency.Id : row[propertySymbol.typeProperty].Value + " hasn't RIC");
                                }
                                // Formulas are filled after the symbol is replaced, so any formula
                                // that reads the symbol column sees the RIC or currency Id.
                                fillFormulas(row);
                            }
                        }
                    }
                }
                if (CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                // Translate and Filtering work on the rows after the symbols have been replaced.
                Translate();
                if (CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                Filtering();
                if (CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                foreach (GroupFileName group in _filedata)
                {
                    // Rows that carry a "Talnetor Status" key are left out of everything that
                    // follows, including upload.
                    group.FileDictionary = group.FileDictionary.Where(x => !x.ContainsKey("Talnetor Status")).ToList();
                }
                // errorMessage collects one line for each rejected row, holding the file name, the
                // symbol value and the transaction type value.
                string errorMessage = "";
                if (propertySymbol != null && propertyTransactionType != null)
                {
                    foreach (GroupFileName group in _filedata)
                    {
                        // Only Buy and Sell rows whose symbol still carries the " hasn't RIC"
                        // suffix are rejected; rows with other transaction types keep the
                        // unresolved symbol. Every row must have both columns, because the
                        // dictionary indexer throws on a missing key. ToList takes a copy first,
                        // so removing rows from group.FileDictionary inside the loop does not
                        // change the sequence being iterated.
                        List<Dictionary<string, ValueAndTalnetorProperty>> rowsWithError = group.FileDictionary.Where(x => (x[propertyTransactionType.typeProperty].Value == "Buy" ||
                                                                                                                      x[propertyTransactionType.typeProperty].Value == "Sell") &&
                        x[propertySymbol.typeProperty].Value.Contains(" hasn't RIC")).ToList();
                        if (rowsWithError.Count > 0)
                        {
                            foreach (Dictionary<string, ValueAndTalnetorProperty> row in rowsWithError)
                            {
                                errorMessage += group.FileName + " " + row[propertySymbol.typeProperty]?.ToString() + " " + row[propertyTransactionType.typeProperty]?.ToString() + "\n";
                                // Remove deletes the first entry equal to this row; for
                                // dictionaries that means the same instance.
                                group.FileDictionary.Remove(row);
                            }
                        }
                    }
                }
                if (CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                // Reached only when no cancellation was seen after the last filtering step.
                await setInformationForTalnetor();
            }

            /// <summary>
            /// Sets _isGetPortfolios and stores the account, currency and portfolio column names
            /// for the stages after it. It then fills _portfolios from the service, or with an
            /// empty list when the reply cannot be read.
            /// </summary>
            private void getPortfolios()
            {
                _isGetPortfolios = true;
                FormulaForTemplate formulaPortfolio = _formulas.FirstOrDefault(x => x.Formula.Contains("PortfolioRetrieve"));
                // Splitting on braces with empty pieces removed puts the column names at the odd
                // positions. For example "PortfolioRetrieve({Account},{Ccy})" gives
                // "PortfolioRetrieve(", "Account", ",", "Ccy", ")", so masks[1] is "Account" and
                // masks[3] is "Ccy".
                string[] masks = formulaPortfolio.Formula.Split(new char[] { '{', '}' }, StringSplitOptions.RemoveEmptyEntries);
                _accountColumnName = masks[1];
                _currencyColumnName = masks[3];
                // The portfolio found for each row is written to the formula's destination column.
                _portfolioColumnName = formulaPortfolio.DestinationColumn;
                // Account values from all rows in all groups are quoted, deduplicated and
                // comma-joined, so rows with A1, A1 and B2 give "'A1','B2'".
                string accountNames = string.Join(",", _filedata.SelectMany(x => x.FileDictionary).Select(x => "'" + x[_accountColumnName].Value + "'").Distinct());
                // Each row's currency name is turned into an Id through _currenciesWithID. A blank
                // currency gives 0, and a name with no match gives null, which string.Join writes
                // as an empty entry. Duplicates are removed before joining.
                string currenciesIds = string.Join(",", _filedata.SelectMany(x => x.FileDictionary).Select(x =>
                {
                    if (string.IsNullOrWhiteSpace(x[_currencyColumnName].Value))
                    {
                        return 0;
                    }
                    else
                    {
                        return _currenciesWithID.FirstOrDefault(y => y.Name == x[_currencyColumnName].Value)?.Id;
                    }
                }).Distinct());
                MemoryStream portfolioStream = null;

                byte[] arrFECT; 
                // The service is disposed as soon as the call returns, and the reply bytes are
                // used after that.
                using (var service = new Service())
                {
                    arrFECT = service.GetPortfoliosByAccountsAndCurrencyIds(frmMain.GInstance.UserDataBaseName,accountNames, currenciesIds);
                }
                var buffer = System.Text.Encoding.ASCII.GetString(arrFECT);
                portfolioStream = new MemoryStream(arrFECT);
                portfolioStream.Position = 0;
                // When deserialization fails, _portfolios becomes an empty list, so later lookups
                // find no portfolio instead of throwing.
                try
                {
                    var xmlSerializer = new XmlSerializer(typeof(List<PortfolioWithAccountAndCurrencyId>));
                    _portfolios = xmlSerializer.Deserialize(portfolioStream) as List<PortfolioWithAccountAndCurrencyId>;
                }
                catch (Exception)
                { 
                    _portfolios = new List<PortfolioWithAccountAndCurrencyId>(); }
            }

            /// <summary>
            /// Fetches every lookup table through one service instance, then deserializes each
            /// reply as XML into its field. A reply that is null leaves its field unchanged.
            /// IsPerformanceFee decides whether the template definitions, filters and formulas come
            /// from the regular calls or from the Excel variants.
            /// </summary>
            private void GetData()
            {
                byte[] templateDefinitionsByteArray;
                byte[] ArrayOfInstrumentsToCustodiansToTradeTicket;
                byte[] ArrayOfCustodians;
                byte[] portfolioByteArray;
                byte[] ArrayOfCustodialFilters;
                byte[] formulasByteArray=null;
                byte[] currenciesByteArray;
                byte[] talnetorProperiesValueStream;
                byte[] masterAccountStreams;
                byte[] fileTypesStream;
                byte[] currenciesWithIdByteArray;
                using (var service = new Service())
                {
                    ArrayOfInstrumentsToCustodiansToTradeTicket = service.GetInstrumentsToCustodiansToTradeTicketFill(frmMain.GInstance.UserDataBaseName);
                    ArrayOfCustodians= service.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
                    portfolioByteArray = service.GetTranslations(frmMain.GInstance.UserDataBaseName, _custodianName);
                    currenciesByteArray = service.GetCurrencies(frmMain.GInstance.UserDataBaseName);
                    talnetorProperiesValueStream = service.GetTalnetorPropertyValues(frmMain.GInstance.UserDataBaseName);
                    masterAccountStreams = service.GetMasterAccounts(frmMain.GInstance.UserDataBaseName, _custodianName);
                    fileTypesStream = service.GetFileTypes(frmMain.GInstance.UserDataBaseName);
                    currenciesWithIdByteArray = service.GetCurrenciesWithId(frmMain.GInstance.UserDataBaseName);
                    if (IsPerformanceFee)
                    {
                        templateDefinitionsByteArray = service.GetTemplateDefinitions(frmMain.GInstance.UserDataBaseName, TemplateId.ToString());
                        ArrayOfCustodialFilters = service.GetCustodialFiltersByTemplateId(frmMain.GInstance.UserDataBaseName, TemplateId.ToString());
                        formulasByteArray = service.GetFormulasByTemplateId(frmMain.GInstance.UserDataBaseName, TemplateId);
                    }
                    else
                    {
                        templateDefinitionsByteArray = service.GetTemplateDefinitionsExcel(frmMain.GInstance.UserDataBaseName, TemplateId.ToString());
                        ArrayOfCustodialFilters = service.GetCustodialFiltersByTemplateIdExcel(frmMain.GInstance.UserDataBaseName, TemplateId.ToString());
                        formulasByteArray = service.GetExcelFormulasByTemplateId(frmMain.GInstance.UserDataBaseName, TemplateId);
                    }
             
                }


                // Template definitions whose typeName is "Constant" go to _constants, and the rest
                // go to _templateDefinitions, which the symbol and transaction type lookups
                // search.
                if (templateDefinitionsByteArray != null)
                {
                    var buffer = System.Text.Encoding.ASCII.GetString(templateDefinitionsByteArray);
                    using (var reader = new MemoryStream(templateDefinitionsByteArray))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<TemplateDefinitionResult>));
                        _templateDefinitionsFull = (List<TemplateDefinitionResult>)xmlSerializer.Deserialize(reader);
                        _constants = _templateDefinitionsFull.Where(x => x.typeName == "Constant").ToList();
                        _templateDefinitions = _templateDefinitionsFull.Where(x => x.typeName != "Constant").ToList();
                        // Holds the file column mapped to InvestorAccount, or null when the
                        // template has no such mapping.
                        _investorAccountFileProperty = _templateDefinitions.FirstOrDefault(y => y.talnetorProperty == "InvestorAccount")?.typeProperty;
                    }
                }
                if (ArrayOfInstrumentsToCustodiansToTradeTicket != null)
                {
                    using (var reader = new MemoryStream(ArrayOfInstrumentsToCustodiansToTradeTicket))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<M4Components.ImportDialog.AccountPositions.SymbolData>));
                        _RICToCustodians = (List<M4Components.ImportDialog.AccountPositions.SymbolData>)xmlSerializer.Deserialize(reader);
                    }
                }
                if (ArrayOfCustodians != null)
                {
                    using (var reader = new MemoryStream(ArrayOfCustodians))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<Custodians>));
                        _custodians = (List<Custodians>)xmlSerializer.Deserialize(reader);
                    }
                }
                // Translations are fetched for the current _custodianName only.
                if (portfolioByteArray != null)
                {
                    using (var reader = new MemoryStream(portfolioByteArray))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<Translation>));
                        var translations = (List<Translation>)xmlSerializer.Deserialize(reader);
                        foreach (string x in translations.Select(x => x.TalnetorProperty).Distinct())
                        {
                            // Translations are grouped by TalnetorProperty. If a key already exists,
                            // the earlier group is kept and the new one is not added.
                            if (!_dictionaryOfTransactions.ContainsKey(x))
                            {
                                _dictionaryOfTransactions.Add(x, translations.Where(y => y.TalnetorProperty == x).ToList());
                            }
                        }
                    }
                }
                if (ArrayOfCustodialFilters != null)
                {
                    using (var reader = new MemoryStream(ArrayOfCustodialFilters))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<CustodialFilter>));
                        var filters = (List<CustodialFilter>)xmlSerializer.Deserialize(reader);
                        // Filters are grouped by Property. When a key already exists in
                        // _dictionaryOfFilters, the existing group is kept.
                        foreach (string x in filters.Select(x => x.Property).Distinct())
                        {
                            if (!_dictionaryOfFilters.ContainsKey(x))
                            {
                                _dictionaryOfFilters.Add(x, filters.Where(y => y.Property == x).ToList());
                            }
                        }
                    }
                }
                if (currenciesByteArray != null)
                {
                    using (var reader = new MemoryStream(currenciesByteArray))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<IdWithName>));
                        _currenciesOfTable = xmlSerializer.Deserialize(reader) as List<IdWithName>;
                    }
                }
                if (formulasByteArray != null)
                {
                    using (var reader = new MemoryStream(formulasByteArray))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<FormulaForTemplate>));
                        _formulas = (List<FormulaForTemplate>)xmlSerializer.Deserialize(reader);
                        // The warning does not stop the load; formulas with a blank formula or
                        // destination column are still kept in _formulas.
                        if (_formulas.Any(x => string.IsNullOrWhiteSpace(x.Formula) || string.IsNullOrWhiteSpace(x.DestinationColumn)))
                        {
                            RadMessageBox.Show("You have translationformula without formula or destination column");
                        }
                    }
                }
                if (talnetorProperiesValueStream != null)
                {
                    using (var reader = new MemoryStream(talnetorProperiesValueStream))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<TalnetorPropertyValue>));
                        var properiesValue = (List<TalnetorPropertyValue>)xmlSerializer.Deserialize(reader);
                        // Values are collected per property in the order they arrive, and
                        // duplicate values are kept.
                        foreach (TalnetorPropertyValue x in properiesValue)
                        {
                            if (_dictionaryTalnetorPropertyValues.ContainsKey(x.Property))
                            {
                                _dictionaryTalnetorPropertyValues[x.Property].Add(x.Value);
                            }
                            else
                            {
                                _dictionaryTalnetorPropertyValues.Add(x.Property, new List<string> { x.Value });
                            }
                        }
                    }
                }
                if (masterAccountStreams != null)
                {
                    using (var reader = new MemoryStream(masterAccountStreams))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<string>));
                        _masterAccounts = (List<string>)xmlSerializer.Deserialize(reader);
                    }
                }
                if (fileTypesStream != null)
                {
                    using (var reader = new MemoryStream(fileTypesStream))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<M4.M4Components.Portfolio_Panel.FileType>));
                        _fileTypes = (List<M4.M4Components.Portfolio_Panel.FileType>)xmlSerializer.Deserialize(reader);

                        // For each file type, the first brace-delimited piece of FileNameStructure
                        // that contains yy, mm and dd in any case is added once, in lowercase. For
                        // example "Trades_{yyyymmdd}.csv" adds "yyyymmdd".
                        foreach (M4.M4Components.Portfolio_Panel.FileType x in _fileTypes)
                        {
                            foreach (string y in x.FileNameStructure.Split(new char[] { '{', '}' }))
                            {
                                if (!_dateFormats.Contains(y.ToLower()) && y.ToLower().Contains("yy") && y.ToLower().Contains("mm") && y.ToLower().Contains("dd"))
                                {
                                    _dateFormats.Add(y.ToLower());
                                    break;
                                }
                            }
                        }
                        // Every lowercase m becomes M, so "yyyymmdd" becomes the month pattern
                        // "yyyyMMdd". No minute pattern can therefore remain in the list.
                        for (int i = 0; i < _dateFormats.Count; i++)
                        {
                            _dateFormats[i] = _dateFormats[i].Replace('m', 'M');

                        }

                    }
                }
                if (currenciesWithIdByteArray != null)
                {
                    using (var reader = new MemoryStream(currenciesWithIdByteArray))
                    {
                        reader.Position = 0;
                        var xmlSerializer = new XmlSerializer(typeof(List<IdWithNameNumber>));
                        _currenciesWithID = xmlSerializer.Deserialize(reader) as List<IdWithNameNumber>;
                    }
                }
            }
            /// <summary>
            /// Returns the Id of the file type whose DateFrom to DateTo range contains the date
            /// parsed from the file name. It returns 0 when no date can be parsed or when no range
            /// contains the date.
            /// </summary>
            private int getFileTypeId(string file, M4.M4Components.Portfolio_Panel.FileType[] fileTypes)
            {
                // A single file type with no DateFrom is returned directly, without looking at the
                // file name.
                if (fileTypes.Length == 1 && !fileTypes[0].DateFrom.HasValue)
                {
                    return fileTypes[0].Id;
                }
                DateTime result = DateTime.MinValue;
                bool success = false;
                string maskedPart = null;
                // With one file type, its name is removed from the file name and the first run of
                // digits that remains is taken as the date.
                if (fileTypes != null && fileTypes.Length == 1)
                {
                    maskedPart = Regex.Match(file.Replace(fileTypes[0].Name, ""), @"\d+").Value;
                }
                else if (fileTypes != null && fileTypes.Length > 1)
                {
                    // With several file types, each type that has a known date format is tried in
                    // array order. The first type whose name matches the file name decides which
                    // digits are used.
                    foreach (M4.M4Components.Portfolio_Panel.FileType x in fileTypes)
                    {
                        string format = _dateFormats.FirstOrDefault(y => x.FileNameStructure.ToLower().Contains(y.ToLower()));
                        // This is the first run of digits in the whole file name, so it does not
                        // depend on the type being tried.
                        string dateString = Regex.Match(file, @"\d+").Value;
                        // Keeps the trailing digits the same length as the format. For example,
                        // "123420240131" with "yyyyMMdd" keeps the last 8 characters, "20240131".
                        // Types without a format, or with a digit run shorter than it, are skipped.
                        if (format == null || dateString.Length < format.Length)
                        {
                            continue;
                        }
                        int start = dateString.Length - format.Length;
                        dateString = dateString.Substring(start);
                        // With the date digits removed, the text before the first '.', '_' or
                        // space must equal the type's name. For example "Trades_20240131.csv"
                        // becomes "Trades_.csv", whose first piece is "Trades".
                        if (file.Replace(dateString, "").Split(new char[] { '.', '_', ' ' })[0] == x.Name)
                        {
                            maskedPart = Regex.Match(file.Replace(x.Name, ""), @"\d+").Value;
                            break;
                        }
                    }
                }
                else
                {
                    // With an empty array, the first run of digits in the file name is used as the
                    // date.
                    maskedPart = Regex.Match(file, @"\d+").Value;
                }
                // The formats are tried in _dateFormats order with the en-US culture, and the
                // first exact parse wins.
                foreach (string x in _dateFormats)
                {
                    if (DateTime.TryParseExact(maskedPart, x, new CultureInfo("en-US"), DateTimeStyles.None, out result))
                    {
                        success = true;
                        break;
                    }
                }
                // As a fallback, each piece of the file name between '_' and '.' is tried against
                // every format. For example "pos_20240131.csv" tries "pos", then "20240131", then
                // "csv".
                if (!success)
                {
                    foreach (string x in file.Split(new char[] { '_', '.' }))
                    {
                        foreach (string y in _dateFormats)
                        {
                            if (DateTime.TryParseExact(x, y, new CultureInfo("en-US"), DateTimeStyles.None, out result))
                            {
                                success = true;
                                break;
                            }
                        }
                        if (success)
                        {
                            break;
                        }
                    }
                }
                if (success)
                {
                    // DateFrom and DateTo are nullable, so a null bound makes the comparison false
                    // and that type never matches here. The first type in array order whose range
                    // holds the date is used.
                    M4.M4Components.Portfolio_Panel.FileType fileType = fileTypes.FirstOrDefault(x => x.DateFrom <= result && x.DateTo >= result);
                    return fileType != null ? fileType.Id : 0;
                }
                return 0;
            }
        }
    }
}
