/*
 * Reads custodial data files through a Service, splits each one into rows of named values, then
 * rewrites and narrows those rows. GetFile sends the requested paths to the service and chooses a
 * file-type definition. When exactly one type matches _typeName and that type has no DateFrom, one
 * fixed definition is used; otherwise the definition is looked up from each file's name. GetFile
 * then fills _filedata with one GroupFileName per file, cutting rows by a separator character or
 * by fixed 1-based offsets. Translate replaces cell values from the translation tables, and
 * fillFormulas computes portfolio and arithmetic columns for one row. Filtering reduces each
 * file's rows with FilterRow; it and Translate work on the rows that GetFile stored in _filedata.
 */
using CommonObjects;
using CustomUi.Components;
using M4.FormulasService;
using M4.M4Components;
using M4.M4Components.Portfolio_Panel;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class ctlScheduler : M4Component
    {
        public partial class CustodialDataEvent : ctlScheduler.SchedulerEvent
        {
            /// <summary>
            /// Fetches the XML definition for one file type id from the service, using the user
            /// database name from frmMain.GInstance, and deserializes it. GetFile takes the
            /// property list, FirstData and the separated-or-flat choice from the result.
            /// </summary>
            FileTypeDefinitionWithSeparator GetFileTypeDefinitionWithSeparator(Service service, int fileTypeId)
            {
                byte[] definitionBytes = service.GetFileTypeDefinitions(frmMain.GInstance.UserDataBaseName, fileTypeId);
                MemoryStream input = new MemoryStream(definitionBytes);
                input.Position = 0L;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(FileTypeDefinitionWithSeparator));
                return (FileTypeDefinitionWithSeparator)xmlSerializer.Deserialize(input);
            }
            /// <summary>
            /// Inserts a decimal point at index while keeping a leading minus sign in front. When
            /// index falls before the first digit, zeros are added after the sign so the point has
            /// a place to go. Example: "123" with index -2 becomes "00123" and then ".00123"; "-45"
            /// with index 0 becomes "-045" and then "-.045".
            /// </summary>
            internal static string InsertImpliedPoint(string value, int index)
            {
                // start is the first position the point may take: 1 after a leading "-", otherwise
                // 0.
                int start = value.StartsWith("-") ? 1 : 0;
                if (index < start)
                {
                    value = value.Insert(start, new string('0', start - index));
                    index = start;
                }
                return value.Insert(index, ".");
            }
            /// <summary>
            /// Builds _filedata from the files at the given paths. Each file becomes one
            /// GroupFileName whose FileDictionary holds one dictionary per row. The keys are the
            /// definition's property names, plus _rowIndexName and _rowFileName.
            /// </summary>
            void GetFile(List<string> path)
            {
                ProgressBar.SetText("Get files");
                List<string> oneDrivePath = new List<string>();
                oneDrivePath.AddRange(path);
                _ = _templateDefinitions[0].typeName;
                List<FileInformation> XMLout;
                Service Fservice = new Service();
                try
                {

                    // The path list is XML-serialized into a byte array and sent in one
                    // GetInformationOfFiles call. The reply is deserialized as a list of
                    // FileInformation, one per returned file.
                    using (MemoryStream ms = new MemoryStream())
                    {
                        try
                        {
                            XmlSerializer xsSubmit = new XmlSerializer(typeof(List<string>));
                            xsSubmit.Serialize(ms, oneDrivePath);
                        }
                        catch (Exception)
                        {

                        }
                        ms.Position = 0;
                        byte[] bytes = new byte[ms.Length];
                        ms.Read(bytes, 0, (int)ms.Length);
                        byte[] fileInfoBytes = Fservice.GetInformationOfFiles(bytes);
                        MemoryStream input;
                        input = new MemoryStream(fileInfoBytes);
                        input.Position = 0L;
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<FileInformation>));
                        XMLout = (List<FileInformation>)xmlSerializer.Deserialize(input);
                    }


                    // fromFile true means the definition is picked per file from its name. It
                    // becomes false only when exactly one file type matches _typeName and that
                    // type has no DateFrom; that single definition then serves every file.
                    bool fromFile = true;
                    FileTypeDefinitionWithSeparator fileTypeDefinitionWithSeparator = null;
                    FileType[] fileTypes = _fileTypes.Where(x => x.Name == _typeName).ToArray();
                    if (fileTypes.Length == 1)
                    {
                        if (!fileTypes[0].DateFrom.HasValue)
                        {
                            fromFile = false;
                            fileTypeDefinitionWithSeparator = GetFileTypeDefinitionWithSeparator(Fservice, fileTypes[0].Id);
                        }
                    }
                    char Separator = new char();
                    // The FileType's Separator holds the character between double quotes, so
                    // splitting on '"' and taking the second piece extracts it. A stored semicolon
                    // between two quotes gives ';'. Convert.ToChar throws unless that piece is
                    // exactly one character. For "FlatFile" the separator keeps its default '\0'.
                    if (fileTypes[0].Separator != "FlatFile")
                    {
                        Separator = Convert.ToChar(fileTypes[0].Separator.Split('"')[1]);
                    }
                    List<FileData> fileDataOut = XMLout.ConvertAll(new Converter<FileInformation, FileData>(FileInformationToFileData));
                    List<Dictionary<string, ValueAndTalnetorProperty>> fileDictionary = new List<Dictionary<string, ValueAndTalnetorProperty>>();
                    // _filedata is replaced here, so the rows of any earlier run are discarded.
                    _filedata = new List<GroupFileName>();
                    int rowIndex = 0;
                    int lastFileType = 0;
                    foreach (var singleFile in fileDataOut)
                    {
                        if (fromFile)
                        {
                            // getFileTypeId maps the file name to a type id. The definition and
                            // separator are fetched again only when the id differs from the
                            // previous file's, so consecutive files of one type share one service
                            // call.
                            int fileTypeid = getFileTypeId(singleFile.Name, fileTypes);
                            if (lastFileType != fileTypeid)
                            {
                                lastFileType = fileTypeid;
                                fileTypeDefinitionWithSeparator = GetFileTypeDefinitionWithSeparator(Fservice, fileTypeid);
                                FileType currentFileType = fileTypes.FirstOrDefault(x => x.Id == fileTypeid);
                                if (currentFileType != null && currentFileType.Separator != "FlatFile")
                                    Separator = Convert.ToChar(currentFileType.Separator.Split('"')[1]);
                            }
                        }
                        // rowIndex restarts for each file, so the numbers stored under
                        // _rowIndexName run from 1 within every file.
                        rowIndex = 0;
                        GroupFileName data = null;

                        data = new GroupFileName();
                        data.FileName = singleFile.Name;
                        // The group is added to _filedata before its rows are filled, so a file
                        // with no rows still appears in the result.
                        _filedata.Add(data);
                        // Blank lines are dropped. A "\r" from CRLF endings stays on each row; the
                        // separated path trims it, and the flat-file path counts it in the row length.
                        List<string> fileData = singleFile.Data.Split(new char[1] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        // A file with no non-blank lines gets a single row with every property set
                        // to "". That row has no row-index or file-name entries.
                        if (fileData.Count == 0 )
                        {
                            Dictionary<string, ValueAndTalnetorProperty> dictionaryValuesRow = new Dictionary<string, ValueAndTalnetorProperty>();
                            data.FileDictionary.Add(dictionaryValuesRow);
                            foreach (TypeProperty property in fileTypeDefinitionWithSeparator.Property)
                                dictionaryValuesRow.Add(property.Property, new ValueAndTalnetorProperty(""));

                        }
                        else if (fileTypeDefinitionWithSeparator.Separator != "FlatFile")
                        {
                            // Separated mode is chosen by the definition's Separator, while the
                            // split character comes from the FileType. FirstData is the 1-based
                            // line of the first data row, so FirstData - 1 header lines are
                            // dropped: FirstData 2 removes one line.
                            fileData.RemoveRange(0, fileTypeDefinitionWithSeparator.FirstData - 1);
                            foreach (string row in fileData)
                            {
                                Dictionary<string, ValueAndTalnetorProperty> dictionaryValuesRow = new Dictionary<string, ValueAndTalnetorProperty>();
                                data.FileDictionary.Add(dictionaryValuesRow);
                                // Columns map to properties by position. A row with fewer columns
                                // than properties gets "" for the missing ones, and extra columns
                                // are ignored.
                                string[] rowSeparated = row.TrimEnd('\r').Split(Separator);
                                for (int i = 0; i < fileTypeDefinitionWithSeparator.Property.Count; i++)
                                {
                                    dictionaryValuesRow.Add(fileTypeDefinitionWithSeparator.Property[i].Property, rowSeparated.Length > i ? new ValueAndTalnetorProperty(rowSeparated[i]) : new ValueAndTalnetorProperty(""));
                                }
                                rowIndex += 1;
                                // The row number and the source file name are added after the file
                                // properties, so later steps can trace each row back.
                                dictionaryValuesRow.Add(_rowIndexName, new ValueAndTalnetorProperty(rowIndex.ToString()));
                                dictionaryValuesRow.Add(_rowFileName, new ValueAndTalnetorProperty(singleFile.Name));
                            }
                        }
                        else
                        {

                            // Flat-file rows are cut by each property's 1-based Offset and Length.
                            // When a property name is already in the row, the new value is stored
                            // under the name plus one trailing space.
                            foreach (string row in fileData)
                            {
                                Dictionary<string, ValueAndTalnetorProperty> dictionaryValuesRow = new Dictionary<string, ValueAndTalnetorProperty>();
                                lock (data)
                                {
                                data.FileDictionary.Add(dictionaryValuesRow);
                                }
                                int rowLength = row.Length;
                                for (int i = 0; i < fileTypeDefinitionWithSeparator.Property.Count; i++)
                                {
                                    // A field that starts past the end of the row gets "".
                                    // Example: with row length 20 and Offset 25, the value is "".
                                    if (fileTypeDefinitionWithSeparator.Property[i].Offset> rowLength)
                                    {
                                        if (dictionaryValuesRow.ContainsKey(fileTypeDefinitionWithSeparator.Property[i].Property))
                                            dictionaryValuesRow.Add(fileTypeDefinitionWithSeparator.Property[i].Property + " ", new ValueAndTalnetorProperty(""));
                                        else
                                            dictionaryValuesRow.Add(fileTypeDefinitionWithSeparator.Property[i].Property, new ValueAndTalnetorProperty(""));

                                    }
                                    else if (fileTypeDefinitionWithSeparator.Property[i].Offset - 1 + fileTypeDefinitionWithSeparator.Property[i].Length > rowLength && !fileTypeDefinitionWithSeparator.Property[i].Type.ToLower().Contains("decimal"))
                                    {
                                        // A non-decimal field that starts inside the row but runs
                                        // past its end takes the rest of the row, trimmed. Decimal
                                        // fields skip this branch and go to the next one, which
                                        // also stops at the row's end.
                                        if (dictionaryValuesRow.ContainsKey(fileTypeDefinitionWithSeparator.Property[i].Property))
                                            dictionaryValuesRow.Add(fileTypeDefinitionWithSeparator.Property[i].Property + " ", new ValueAndTalnetorProperty(row.Substring(fileTypeDefinitionWithSeparator.Property[i].Offset - 1).Trim()));
                                        else
                                            dictionaryValuesRow.Add(fileTypeDefinitionWithSeparator.Property[i].Property, new ValueAndTalnetorProperty(row.Substring(fileTypeDefinitionWithSeparator.Property[i].Offset - 1).Trim()));
                                    }
                                    else
                                    {
                                        // rawValue takes Length characters from Offset - 1, cut
                                        // off at the row's end. Example: Offset 5, Length 10 and
                                        // row length 12 give Min(10, 8) = 8 characters, positions
                                        // 5 to 12.
                                        string rawValue = row.Substring(fileTypeDefinitionWithSeparator.Property[i].Offset - 1, Math.Min(fileTypeDefinitionWithSeparator.Property[i].Length, rowLength - fileTypeDefinitionWithSeparator.Property[i].Offset + 1));
                                        string value = rawValue.Trim();
                                        // Implied-decimal parsing applies only when the type name
                                        // contains "decimal" in any case and the text has no "."
                                        // and no "?". All other values are stored trimmed as read.
                                        if (fileTypeDefinitionWithSeparator.Property[i].Type.ToLower().Contains("decimal") && !value.Contains(".") && !value.Contains("?"))
                                        {
                                            int extraShifting = 0;
                                            // A blank decimal field is stored as "0" instead of
                                            // being parsed.
                                            if (!string.IsNullOrWhiteSpace(value))
                                            {
                                                // For a type containing "Trailing Sign"
                                                // (case-sensitive), any "-" is moved to the front,
                                                // which keeps the text length. So "12345-" with
                                                // Decimal 2 becomes "-12345" and then "-123.45".
                                                // Without "-", extraShifting moves the point one
                                                // more place left, as for a trailing sign character.
                                                // So "12345+" gets index 6 - 2 - 1 = 3 and becomes
                                                // "123.45+", which en-US decimal parsing reads as
                                                // 123.45.
                                                if (fileTypeDefinitionWithSeparator.Property[i].Type.Contains("Trailing Sign"))
                                                {
                                                    if (value.Contains("-"))
                                                    {
                                                        value = value.Replace("-", "");
                                                        value = "-" + value;
                                                    }
                                                    else
                                                        extraShifting++;
                                                    value = value.Trim();
                                                }
                                                // numberToInsert is the first run of digits in the
                                                // type name, such as 2 in "Decimal 2".
                                                // Convert.ToInt32 throws on the empty match when the
                                                // name has no digits.
                                                int numberToInsert = Convert.ToInt32(Regex.Match(fileTypeDefinitionWithSeparator.Property[i].Type, @"\d+").Value);
                                                // Implied decimal: the digit count in the type name
                                                // is the number of decimals, so the point goes that
                                                // many places from the field's right edge. Example:
                                                // Length 10, type "Decimal 2", value "0000012345"
                                                // gives "00000123.45" and then 123.45. The index
                                                // counts from the right edge of the text read,
                                                // without leading spaces or a CR, so a padded or
                                                // cut-short field keeps its decimals; missing
                                                // leading digits are filled with zeros.
                                                value = InsertImpliedPoint(value, (rawValue.TrimStart().TrimEnd('\r').Length - numberToInsert) - extraShifting);
                                                // Parsing with en-US makes "." the decimal point.
                                                // The number is written back with the thread's
                                                // current culture, and leading zeros drop out, as in
                                                // "00000123.45" becoming 123.45.
                                                value = Convert.ToDecimal(value, new CultureInfo("en-US")).ToString();
                                            }
                                            else
                                                value = "0";


                                        }
                                        // Same duplicate-name rule as the other flat-file
                                        // branches: a repeated property gets one trailing space.
                                        if (dictionaryValuesRow.ContainsKey(fileTypeDefinitionWithSeparator.Property[i].Property))
                                            dictionaryValuesRow.Add(fileTypeDefinitionWithSeparator.Property[i].Property + " ", new ValueAndTalnetorProperty(value));
                                        else
                                            dictionaryValuesRow.Add(fileTypeDefinitionWithSeparator.Property[i].Property, new ValueAndTalnetorProperty(value));
                                    }
                                }
                                rowIndex += 1;
                                dictionaryValuesRow.Add(_rowIndexName, new ValueAndTalnetorProperty(rowIndex.ToString()));
                                dictionaryValuesRow.Add(_rowFileName, new ValueAndTalnetorProperty(singleFile.Name));
                            }
                        }


                    }
                }
                finally
                {
                    // Runs even when parsing throws, because the exception still passes through
                    // finally.
                    Fservice.Dispose();
                }
            }
            /// <summary>
            /// Visits every row of every file and each key of _dictionaryOfTransactions. Each key
            /// is mapped through _templateDefinitions from a talnetor property to its file column,
            /// and keys with no mapping are skipped. Translations whose Filevalue equals the cell
            /// exactly, without trimming, are applied in list order. The matching list is built
            /// before any change, so when several pass, the last one's TalnetorValue remains.
            /// </summary>
            void Translate()
            {
                ProgressBar.SetText("Translating");
                _logger.Info("Translating");


                foreach (var singleFile in _filedata)
                    foreach (var row in singleFile.FileDictionary)
                        foreach (var key in _dictionaryOfTransactions.Keys)
                        {
                            string fileProperty = _templateDefinitions.FirstOrDefault(x => x.talnetorProperty == key)?.typeProperty;
                            if (fileProperty != null)
                            {
                                List<Translation> translations = _dictionaryOfTransactions[key].Where(x => x.Filevalue == row[fileProperty].Value).ToList();
                                if (translations.Count > 0)
                                {
                                    foreach (var single in translations)
                                    {
                                        _logger.Info("Value: " + single.TalnetorValue + "TranslationConditions: " + single.TranslationConditions);
                                        // A translation with no condition always applies.
                                        if (single.TranslationConditions == null)
                                        {
                                            row[fileProperty].Value = single.TalnetorValue;
                                        }
                                        else
                                        {
                                            bool isValid = false;

                                            double value1 = 0;
                                            double value2 = 0;
                                            // Conditions are split on braces, "|" and spaces into
                                            // triples of name, operator and operand. Example:
                                            // "{Amount > 0}{Side = B}" gives Amount, >, 0, Side,
                                            // =, B. Because spaces split tokens, an operand cannot
                                            // contain a space, and the token count must be a
                                            // multiple of three.
                                            List<string> conditions = single.TranslationConditions.Split(new char[4]
    {
        '{',
        '}',
        '|',
        ' '
    }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                            conditions.RemoveAll(x => string.IsNullOrWhiteSpace(x));
                                            // Every clause must hold. A passing clause sets
                                            // isValid and moves on; a failing one falls through to
                                            // the final else, clears isValid and stops the loop.
                                            // With "=" and "!=", the row's trimmed value is
                                            // compared case-sensitively with the literal operand
                                            // text.
                                            for (int i = 0; i < conditions.Count; i += 3)
                                            {
                                                if (conditions[i + 1].Trim() == "=" && row[conditions[i]].Value.Trim() == conditions[i + 2].Trim())
                                                    isValid = true;
                                                else if (conditions[i + 1].Trim() == "!=" && row[conditions[i]].Value.Trim() != conditions[i + 2].Trim())
                                                    isValid = true;
                                                else if (conditions[i + 1].Trim() == ">")
                                                {
                                                    if (!double.TryParse(conditions[i].Trim(), out value1))
                                                        value1 = Convert.ToDouble(row[conditions[i]].Value.Trim());
                                                    if (!double.TryParse(conditions[i + 2].Trim(), out value2))
                                                        value2 = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
                                                    if (value1 > value2)
                                                    {
                                                        isValid = true;

                                                    }
                                                    else
                                                    {
                                                        isValid = false;
                                                        break;
                                                    }
                                                }
                                                else if (conditions[i + 1].Trim() == "<")
                                                {
                                                    if (!double.TryParse(conditions[i].Trim(), out value1))
                                                        value1 = Convert.ToDouble(row[conditions[i]].Value.Trim());
                                                    if (!double.TryParse(conditions[i + 2].Trim(), out value2))
                                                        value2 = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
                                                    if (value1 < value2)
                                                    {
                                                        isValid = true;
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        isValid = false;
                                                        break;
                                                    }

                                                }
                                                else if (conditions[i + 1].Trim() == ">=")
                                                {
                                                    if (!double.TryParse(conditions[i].Trim(), out value1))
                                                        value1 = Convert.ToDouble(row[conditions[i]].Value.Trim());
                                                    if (!double.TryParse(conditions[i + 2].Trim(), out value2))
                                                        value2 = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
                                                    if (value1 >= value2)
                                                    {
                                                        isValid = true;
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        isValid = false;
                                                        break;
                                                    }

                                                }
                                                else if (conditions[i + 1].Trim() == "<=")
                                                {
                                                    if (!double.TryParse(conditions[i].Trim(), out value1))
                                                        value1 = Convert.ToDouble(row[conditions[i]].Value.Trim());
                                                    if (!double.TryParse(conditions[i + 2].Trim(), out value2))
                                                        value2 = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
                                                    if (value1 <= value2)
                                                    {
                                                        isValid = true;
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        isValid = false;
                                                        break;
                                                    }

                                                }
                                                else
                                                {
                                                    isValid = false;
                                                    break;
                                                }
                                            }
                                            // A condition that yields no clauses leaves isValid
                                            // false, so that translation is not applied.
                                            if (isValid)
                                                row[fileProperty].Value = single.TalnetorValue;
                                        }
                                    }

                                }
                            }
                        }
            }
            /// <summary>
            /// Applies each entry of _formulas to one row in list order, so a later formula can
            /// read a column written by an earlier one. The thread's culture is set to en-US first.
            /// This fixes "." as the decimal separator for the double parsing and formatting here
            /// and for later code on the same thread.
            /// </summary>
            private void fillFormulas(Dictionary<string, ValueAndTalnetorProperty> row)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                foreach (var single in _formulas)
                {
                    // A formula text containing "PortfolioRetrieve" is not evaluated. Instead, the
                    // row's currency name is looked up in _currenciesWithID, and the portfolio
                    // matching both the row's account and that currency id is written to the
                    // portfolio column. When either lookup fails, or the currency id is 0,
                    // "Portfolio Not Found" is written.
                    if (single.Formula.Contains("PortfolioRetrieve"))
                    {
                        var currenyId = _currenciesWithID.FirstOrDefault(x => x.Name == row[_currencyColumnName].Value)?.Id;
                        if (currenyId is null || currenyId == 0)
                        {
                            row[_portfolioColumnName].Value = "Portfolio Not Found";
                            continue;
                        }
                        var foundPortfolio = _portfolios.FirstOrDefault(x => x.Account == row[_accountColumnName].Value && x.CurrencyId == currenyId);
                        if (foundPortfolio != null)
                        {
                            row[_portfolioColumnName].Value = foundPortfolio.Portfolio;
                        }
                        else
                        {
                            row[_portfolioColumnName].Value = "Portfolio Not Found";
                        }
                    }
                    else
                    {
                        bool isValid = false;
                        // Any one clause is enough here, because the loop breaks on the first
                        // success; Translate requires all clauses instead. "=" ignores case and
                        // also passes when the translated form of the row's value equals the
                        // operand. "!=" compares trimmed text case-sensitively. A blank condition
                        // always passes.
                        if (!string.IsNullOrWhiteSpace(single.Condition))
                        {

                            List<string> conditions = single.Condition.Split(new char[4] {
    '{',
    '}',
    '|',
    ' '
}, StringSplitOptions.RemoveEmptyEntries).ToList();
                            conditions.RemoveAll(x => string.IsNullOrWhiteSpace(x));
                            for (int i = 0; i < conditions.Count; i += 3)
                            {
                                var firstext = conditions[i + 1].Trim() == "=";
                                var posfix = row[conditions[i]].Value.Trim().ToLower() == conditions[i + 2].Trim().ToLower();
                                string translatedValue = string.Empty;
                                // The translation is looked up under the condition's column name,
                                // and the first entry whose trimmed Filevalue matches the trimmed
                                // cell wins. translatedValue stays empty when no entry matches.
                                if (_dictionaryOfTransactions.Count > 0 && _dictionaryOfTransactions.ContainsKey(conditions[i]))
                                {
                                    var translate = _dictionaryOfTransactions[conditions[i]].FirstOrDefault(x => x.Filevalue.Trim() == row[conditions[i]].Value.Trim());
                                    if (translate != null)
                                        translatedValue = translate.TalnetorValue;
                                }

                                if (conditions[i + 1].Trim() == "=")
                                {

                                    if (row[conditions[i]].Value.Trim().ToLower() == conditions[i + 2].Trim().ToLower() || translatedValue.ToLower() == conditions[i + 2].Trim().ToLower())
                                    {
                                        isValid = true;
                                        break;
                                    }
                                }
                                if (conditions[i + 1].Trim() == "!=" && row[conditions[i]].Value.Trim() != conditions[i + 2].Trim())
                                {
                                    isValid = true;
                                    break;


                                }

                            }
                        }
                        else
                            isValid = true;
                        // When the condition fails, an empty destination gets "0" and a filled
                        // destination keeps its value.
                        if (isValid)
                        {
                            double value1 = 0;
                            double value2 = 0;

                            // Splitting on braces gives a flat list of operand, operator, operand
                            // and so on. Example: "{Quantity}*{Price}" gives Quantity, *, Price.
                            // Each operand is either a number literal or a column name.
                            string[] formulaSstring = single.Formula.Split(new char[2] {
            '{',
            '}'
        }, StringSplitOptions.RemoveEmptyEntries);
                            // A blank column operand is written back into the row as "0" before
                            // use, so evaluating a formula can change its input columns.
                            if (!double.TryParse(formulaSstring[0], out value1))
                            {
                                if (string.IsNullOrWhiteSpace(row[formulaSstring[0]].Value))
                                    row[formulaSstring[0]].Value = "0";
                                value1 = Convert.ToDouble(row[formulaSstring[0]].Value);
                            }

                            // Operators apply strictly left to right with no precedence. Example:
                            // "{A}+{B}*{C}" with A=1, B=2, C=3 gives (1+2)*3 = 9. Division by zero
                            // sets the running value to 0 and evaluation continues. An unknown
                            // operator leaves the running value unchanged.
                            for (int i = 1; i < formulaSstring.Length; i += 2)
                            {
                                if (!double.TryParse(formulaSstring[i + 1], out value2))
                                {
                                    if (string.IsNullOrWhiteSpace(row[formulaSstring[i + 1]].Value))
                                        row[formulaSstring[i + 1]].Value = "0";
                                    value2 = Convert.ToDouble(row[formulaSstring[i + 1]].Value);
                                }


                                switch (formulaSstring[i])
                                {
                                    case "+":
                                        value1 += value2;
                                        break;
                                    case "-":
                                        value1 -= value2;
                                        break;
                                    case "*":
                                        value1 *= value2;
                                        break;
                                    case "/":
                                        if (value2 == 0)
                                        {
                                            value1 = 0;
                                            break;
                                        }
                                        value1 /= value2;
                                        break;
                                }

                            }
                            // The result is rounded to 8 decimal places, so 2/3 is stored as
                            // 0.66666667.
                            row[single.DestinationColumn].Value = Math.Round(value1, 8).ToString();
                        }
                        else if (string.IsNullOrEmpty(row[single.DestinationColumn].Value))
                            row[single.DestinationColumn].Value = "0";
                    }
                }
            }

            /// <summary>
            /// For each file, each key of _dictionaryOfFilters narrows the rows in turn, so
            /// different keys combine as AND. A single filter under a key replaces the rows with
            /// FilterRow's result directly.
            /// </summary>
            void Filtering()
            {
                ProgressBar.SetText("Filtering using dataBase");
                _logger.Info("Filtering using dataBase");


                foreach (var singleFile in _filedata)
                {
                    _logger.Info("Filtering using dataBase");
                    foreach (var filterKey in _dictionaryOfFilters.Keys)
                    {

                        if (_dictionaryOfFilters[filterKey].Count > 1)
                        {
                            // Under a key with several filters, each filter runs on the same
                            // current rows. The results are joined, which makes filters of one key
                            // combine as OR.
                            List<Dictionary<string, ValueAndTalnetorProperty>> listToMerge = new List<Dictionary<string, ValueAndTalnetorProperty>>();
                            foreach (var single in _dictionaryOfFilters[filterKey])
                            {
                                _logger.Info(singleFile.FileName + " FilterType: " + single.FilterType + " Property: " + single.Property + " FilterValue: " + single.FilterValue);
                                listToMerge.AddRange(FilterRow(singleFile.FileDictionary, single));
                            }
                            // Distinct with _comparer keeps only one of any rows the comparer
                            // counts as equal, so a row matched by several filters of the key is
                            // not duplicated.
                            singleFile.FileDictionary = listToMerge.Distinct(_comparer).ToList();
                        }
                        else
                        {
                            singleFile.FileDictionary = FilterRow(singleFile.FileDictionary, _dictionaryOfFilters[filterKey][0]);
                        }
                    }
                }
            }
        }
    }
}
