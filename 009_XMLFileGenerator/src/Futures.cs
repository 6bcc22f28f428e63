/*
 * Turns a futures workbook into up to three portfolio XML files per instrument row: continuation
 * contracts, contracts with one-digit years and contracts with two-digit years. Process reads
 * every worksheet from row 2. For each row that has a symbol and a symbol name, it builds
 * documents through GenerateContinuation and GenerateSingleDoubleDigitYear and saves each into the
 * matching subfolder. Both generators turn a build template from the sheet into a symbol name
 * through ExpressionParser, which rewrites SYM and EXCH into string.Format placeholders. Process
 * calls Initialize first to fill the shared month-code table that the year generator reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

using OfficeOpenXml;

namespace XMLFileGenerator
{
    /// <summary>
    /// Names of the three subfolders created under each sheet folder, one per kind of generated
    /// file.
    /// </summary>
    internal sealed class FuturesSubfolders
    {
        public static readonly string ContinuationContracts = "ContinuationContracts";
        public static readonly string OneDigitYearContracts = "OneDigitYearContracts";
        public static readonly string TwoDigitYearContracts = "TwoDigitYearContracts";
    }

    public static class Futures
    {
        /// <summary>
        /// 1-based sheet column numbers of each field in an instrument row. Columns before 13 are
        /// not read by this class.
        /// </summary>
        private const int COL_SYMBOL = 13;
        private const int COL_SYMBOL_NAME = 14;
        private const int COL_EXCHANGE = 15;
        private const int COL_MONTHS = 16;
        private const int COL_CONTINUATION_DEFINITION = 17;
        private const int COL_CONTINUATION_BUILD = 18;
        private const int COL_SINGLEYEAR = 19;
        private const int COL_SINGLEYEAR_BUILD = 20;
        private const int COL_DOUBLEYEAR = 21;
        private const int COL_DOUBLEYEAR_BUILD = 22;
        private const int COL_DECIMALS = 23;
        private const int COL_PIP_SIZE = 24;
        private const int COL_PIP_FRACTION = 25;
        private const int COL_TICK_SIZE = 26;

        /// <summary>
        /// Maps month codes, in the braced form used in the months column, to three-letter month
        /// names. It is shared across calls and filled only by Initialize.
        /// </summary>
        private static Dictionary<string, string> monthsDic;

        /// <summary>
        /// A new dictionary is created on every call, so a second Process run does not fail with
        /// duplicate keys on Add.
        /// </summary>
        public static void Initialize()
        {
            monthsDic = new Dictionary<string, string>();
            monthsDic.Add("{F}", "JAN");
            monthsDic.Add("{G}", "FEB");
            monthsDic.Add("{H}", "MAR");
            monthsDic.Add("{J}", "APR"); 
            monthsDic.Add("{K}", "MAY");
            monthsDic.Add("{M}", "JUN");
            monthsDic.Add("{N}", "JUL");
            monthsDic.Add("{Q}", "AUG");
            monthsDic.Add("{U}", "SEP");
            monthsDic.Add("{V}", "OCT");
            monthsDic.Add("{X}", "NOV");
            monthsDic.Add("{Z}", "DEC");
         }

        /// <summary>
        /// Folder paths are built by plain string concatenation, so destinationFolder needs a
        /// trailing backslash for the sheet folders to land inside it.
        /// </summary>
        public static void Process(string fileLocation, string destinationFolder)
        {
            Initialize();
            Directory.CreateDirectory(destinationFolder);
            FileInfo excelFile = new FileInfo(fileLocation);
            ExcelPackage excelPackage = new ExcelPackage(excelFile);
            ExcelWorkbook excelWorkbook = excelPackage.Workbook;
            ExcelWorksheets worksheets = excelWorkbook.Worksheets;
            foreach (ExcelWorksheet workSheet in worksheets)
            {
                #region Worksheet
                string curFolder = workSheet.Name;
                int row = 2; //header line = 1
                bool endOfData = false;
                XmlDocument doc = null;

                bool dataExist = true; // data exist
                // The sheet folder and all three subfolders are created for every sheet, even one
                // with no instrument rows.
                Directory.CreateDirectory(destinationFolder + curFolder);
                Directory.CreateDirectory(destinationFolder + curFolder + "\\" + FuturesSubfolders.ContinuationContracts);
                Directory.CreateDirectory(destinationFolder + curFolder + "\\" + FuturesSubfolders.OneDigitYearContracts);
                Directory.CreateDirectory(destinationFolder + curFolder + "\\" + FuturesSubfolders.TwoDigitYearContracts);
                string curPath = string.Empty;

                #region 
                // Runs until the first row whose symbol and symbol name are both empty. A row with
                // only one of the two filled is skipped but does not stop the loop.
                while (!endOfData && dataExist)
                {
                    //new Portfolio created (Excel)
                    if (!string.IsNullOrEmpty(workSheet.Cells[row, COL_SYMBOL].Text) && !string.IsNullOrEmpty(workSheet.Cells[row, COL_SYMBOL_NAME].Text))
                    {
                        #region
                        doc = new XmlDocument();
                        XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                        XmlElement docElement = doc.DocumentElement;
                        doc.InsertBefore(xmldecl, docElement);
                        XmlElement portfolioElement = doc.CreateElement(string.Empty, "Portfolio", string.Empty);
                        doc.AppendChild(portfolioElement);
                        XmlElement portfolioName_field = doc.CreateElement(string.Empty, "Name", string.Empty);
                        // The portfolio name joins the two cells; for example, AB and Sample give
                        // AB - Sample.
                        XmlText portfolioName_value = doc.CreateTextNode(workSheet.Cells[row, COL_SYMBOL].Text + " - " + workSheet.Cells[row, COL_SYMBOL_NAME].Text);
                        portfolioName_field.AppendChild(portfolioName_value);
                        portfolioElement.AppendChild(portfolioName_field);

                        XmlElement category = doc.CreateElement(string.Empty, "Categories", string.Empty);
                        portfolioElement.AppendChild(category);

                        XmlElement portfolioCategory = doc.CreateElement(string.Empty, "PortfolioCategory", string.Empty);
                        category.AppendChild(portfolioCategory);

                        XmlElement portfolioCategoryName_field = doc.CreateElement(string.Empty, "Name", string.Empty);
                        portfolioName_value = doc.CreateTextNode("ActiveContinuation");
                        portfolioCategoryName_field.AppendChild(portfolioName_value);

                        portfolioCategory.AppendChild(portfolioCategoryName_field);

                        XmlElement symbols = doc.CreateElement(string.Empty, "Symbols", string.Empty);
                        portfolioCategoryName_field.AppendChild(symbols);

                        // Without a continuation definition the file is still saved, with an empty
                        // Symbols list.
                        if (!string.IsNullOrEmpty(workSheet.Cells[row, COL_CONTINUATION_DEFINITION].Text))
                        {
                            GenerateContinuation(ref doc, ref symbols, workSheet.Cells[row, COL_SYMBOL].Text, workSheet.Cells[row, COL_SYMBOL_NAME].Text, workSheet.Cells[row, COL_EXCHANGE].Text,
                            workSheet.Cells[row, COL_CONTINUATION_DEFINITION].Text, workSheet.Cells[row, COL_CONTINUATION_BUILD].Text,
                            workSheet.Cells[row, COL_DECIMALS].Text,
                            workSheet.Cells[row, COL_PIP_SIZE].Text,
                            workSheet.Cells[row, COL_PIP_FRACTION].Text,
                            workSheet.Cells[row, COL_TICK_SIZE].Value?.ToString());
                        }

                        // A node has only one parent, so appending symbols here moves it out of
                        // the Name element it was attached to above. The saved file therefore has
                        // Name followed by Symbols inside PortfolioCategory.
                        portfolioCategory.AppendChild(symbols);

                        // The same file name, for example AB_Sample.xml, is used in all three
                        // subfolders.
                        string fileName = string.Format("{0}_{1}.xml", workSheet.Cells[row, COL_SYMBOL].Text, workSheet.Cells[row, COL_SYMBOL_NAME].Text);
                        curPath = destinationFolder + curFolder + "\\" + FuturesSubfolders.ContinuationContracts + "\\" + fileName;
                        doc.Save(curPath);
                        #endregion

                        // With "NO" the fresh document stays empty and is not saved: XmlDocument
                        // refuses to save a document without a root element.
                        doc = new XmlDocument();
                        #region
                        // Any value other than the exact text NO, including an empty cell, builds
                        // the one-digit file. Years 0 to 9 produce the categories Year 20X0 to
                        // Year 20X9.
                        if (workSheet.Cells[row, COL_SINGLEYEAR].Text != "NO")
                        {
                            GenerateSingleDoubleDigitYear(ref doc, workSheet.Cells[row, COL_SYMBOL].Text, workSheet.Cells[row, COL_SYMBOL_NAME].Text, workSheet.Cells[row, COL_EXCHANGE].Text,
                                workSheet.Cells[row, COL_MONTHS].Text, workSheet.Cells[row, COL_SINGLEYEAR_BUILD].Text,
                                workSheet.Cells[row, COL_DECIMALS].Text,
                                workSheet.Cells[row, COL_PIP_SIZE].Text,
                                workSheet.Cells[row, COL_PIP_FRACTION].Text,
                                workSheet.Cells[row, COL_TICK_SIZE].Text,
                                0, 9);
                        }
                        curPath = destinationFolder + curFolder + "\\" + FuturesSubfolders.OneDigitYearContracts + "\\" + fileName;
                        if (doc.DocumentElement != null)
                            doc.Save(curPath);
                        #endregion

                        // Another fresh document, so the two-digit file shares no nodes with the
                        // one-digit file.
                        doc = new XmlDocument();
                        #region
                        // The start year passed is the value of COL_MONTHS, 16, and the end year
                        // is 50, giving the categories Year 2016 to Year 2050.
                        if (workSheet.Cells[row, COL_DOUBLEYEAR].Text != "NO")
                        {
                            GenerateSingleDoubleDigitYear(ref doc, workSheet.Cells[row, COL_SYMBOL].Text, workSheet.Cells[row, COL_SYMBOL_NAME].Text, workSheet.Cells[row, COL_EXCHANGE].Text,
                                    workSheet.Cells[row, COL_MONTHS].Text, workSheet.Cells[row, COL_DOUBLEYEAR_BUILD].Text,
                                    workSheet.Cells[row, COL_DECIMALS].Text,
                                    workSheet.Cells[row, COL_PIP_SIZE].Text,
                                    workSheet.Cells[row, COL_PIP_FRACTION].Text,
                                    workSheet.Cells[row, COL_TICK_SIZE].Text,
                                    COL_MONTHS, 50);
                        }
                        curPath = destinationFolder + curFolder + "\\" + FuturesSubfolders.TwoDigitYearContracts + "\\" + fileName;
                        if (doc.DocumentElement != null)
                            doc.Save(curPath);
                        #endregion
                    }

                    //check if endOfData is true
                    endOfData = string.IsNullOrEmpty(workSheet.Cells[row, COL_SYMBOL].Text) && string.IsNullOrEmpty(workSheet.Cells[row, COL_SYMBOL_NAME].Text);

                    // row advances after the end check, so the loop leaves as soon as it has
                    // checked the blank row.
                    row++;
                }
                #endregion

                #endregion
            }
        }

        /// <summary>
        /// Fills an empty document with a Portfolio root holding one PortfolioCategory per year,
        /// from startYear to lastYear inclusive. Each category holds one PortfolioSymbol per month
        /// code found in months. doc must not have a root yet, because XmlDocument rejects a second
        /// element at document level.
        /// </summary>
        private static void GenerateSingleDoubleDigitYear(ref XmlDocument doc, string symbol, string symbolName, string exchange, string months, string yearBuild,
            string decimals,
            string symbolPipSize,
            string symbolPipFraction,
            string symbolTickSize,
            int startYear, int lastYear)
        {
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement docElement = doc.DocumentElement;
            doc.InsertBefore(xmldecl, docElement);
            XmlElement portfolioElement = doc.CreateElement(string.Empty, "Portfolio", string.Empty);
            doc.AppendChild(portfolioElement);
            XmlElement portfolioName_field = doc.CreateElement(string.Empty, "Name", string.Empty);
            XmlText portfolioName_value = doc.CreateTextNode(symbol + " - " + symbolName);
            portfolioName_field.AppendChild(portfolioName_value);
            portfolioElement.AppendChild(portfolioName_field);

            XmlElement category = doc.CreateElement(string.Empty, "Categories", string.Empty);
            portfolioElement.AppendChild(category);

            // The template is parsed once, outside the loops. Only the {Y}, {YY} and {MONTH}
            // substitutions change per year and month.
            string expressionBuild = ExpressionParser(yearBuild);

            for (int year = startYear; year <= lastYear; year++)
            {
                XmlElement portfolioCategory = doc.CreateElement(string.Empty, "PortfolioCategory", string.Empty);
                category.AppendChild(portfolioCategory);
                XmlElement portfolioCategoryName_field = doc.CreateElement(string.Empty, "Name", string.Empty);

                // Years up to 9 are shown as 20X plus the digit, for example Year 20X3. Larger
                // years are 20 plus the number, so 16 gives Year 2016.
                if (year <= 9)
                {
                    portfolioName_value = doc.CreateTextNode(string.Format("Year 20X{0}", year));
                }
                else
                {
                    portfolioName_value = doc.CreateTextNode(string.Format("Year 20{0}", year));
                }
                portfolioCategoryName_field.AppendChild(portfolioName_value);

                portfolioCategory.AppendChild(portfolioCategoryName_field);

                XmlElement symbols = doc.CreateElement(string.Empty, "Symbols", string.Empty);
                portfolioCategory.AppendChild(symbols);

                // Each month code whose braced form appears in months adds one symbol to this
                // year's category. For example, a months cell of {H}{M}{U}{Z} adds four symbols
                // per year, while a cell without braced codes leaves every category empty.
                foreach (KeyValuePair<string, string> kvpMonth in monthsDic)
                {
                    if(months.Contains(kvpMonth.Key))
                    {
                        #region
                        string symbolNameMonth = string.Empty;
                        if (year <= 9)
                        {
                            symbolNameMonth = string.Format("{0} {1} 20X{2}", symbolName, kvpMonth.Value, year);
                        }
                        else
                        {
                            symbolNameMonth = string.Format("{0} {1} 20{2}", symbolName, kvpMonth.Value, year);
                        }

                        string symbolNameTwsBuild = string.Empty;
                        // Without a build template the name is symbol, month letter and year run
                        // together; for example, AB, H and 5 give ABH5, and year 16 gives ABH16.
                        if (string.IsNullOrEmpty(yearBuild))
                        {
                            symbolNameTwsBuild = string.Format("{0}{1}{2}", symbol, kvpMonth.Key.Replace("{", "").Replace("}", ""), year);
                        }
                        else
                        {
                            // {Y} and {YY} both receive the plain year number, so a one-digit year
                            // gets no leading zero. {MONTH} receives the bare month letter without
                            // braces.
                            symbolNameTwsBuild = expressionBuild.Replace("{Y}", year.ToString());
                            symbolNameTwsBuild = symbolNameTwsBuild.Replace("{YY}", year.ToString());
                            symbolNameTwsBuild = symbolNameTwsBuild.Replace("{MONTH}", kvpMonth.Key.Replace("{", "").Replace("}", ""));
                            // After the substitutions only {0} and {1} may remain, since any other
                            // brace text makes string.Format throw a FormatException. {0} takes
                            // the symbol and {1} the exchange.
                            symbolNameTwsBuild = string.Format(symbolNameTwsBuild, symbol, exchange);                            
                        }

                        XmlElement portfolioSymbol = doc.CreateElement(string.Empty, "PortfolioSymbol", string.Empty);
                        XmlElement portfolioSymbolName_field = doc.CreateElement(string.Empty, "Name", string.Empty);
                        portfolioName_value = doc.CreateTextNode(symbolNameTwsBuild);
                        portfolioSymbolName_field.AppendChild(portfolioName_value);
                        portfolioSymbol.AppendChild(portfolioSymbolName_field);

                        XmlElement portfolioSymbolForward_field = doc.CreateElement(string.Empty, "Description", string.Empty);
                        // The description is the readable form, for example Sample MAR 20X5 or
                        // Sample MAR 2016.
                        XmlText portfolioSymbolForward_value = doc.CreateTextNode(symbolNameMonth);
                        portfolioSymbolForward_field.AppendChild(portfolioSymbolForward_value);
                        portfolioSymbol.AppendChild(portfolioSymbolForward_field);

                        XmlElement portfolioDecimalRate_field = doc.CreateElement(string.Empty, "Decimals", string.Empty);
                        XmlText portfolioDecimalRate_value = doc.CreateTextNode(decimals);
                        portfolioDecimalRate_field.AppendChild(portfolioDecimalRate_value);
                        portfolioSymbol.AppendChild(portfolioDecimalRate_field);

                        XmlElement portfolioPipSize_field = doc.CreateElement(string.Empty, "PipSize", string.Empty);
                        XmlText portfolioPipSize_value = doc.CreateTextNode(symbolPipSize);
                        portfolioPipSize_field.AppendChild(portfolioPipSize_value);
                        portfolioSymbol.AppendChild(portfolioPipSize_field);

                        XmlElement portfolioPipFraction_field = doc.CreateElement(string.Empty, "PipFraction", string.Empty);
                        XmlText portfolioPipFraction_value = doc.CreateTextNode(symbolPipFraction);
                        portfolioPipFraction_field.AppendChild(portfolioPipFraction_value);
                        portfolioSymbol.AppendChild(portfolioPipFraction_field);

                        XmlElement portfolioTickSize_field = doc.CreateElement(string.Empty, "TickSize", string.Empty);
                        XmlText portfolioTickSize_value = doc.CreateTextNode(symbolTickSize);
                        portfolioTickSize_field.AppendChild(portfolioTickSize_value);
                        portfolioSymbol.AppendChild(portfolioTickSize_field);

                        symbols.AppendChild(portfolioSymbol);
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Appends continuation symbols to parent, which must belong to doc. It adds one symbol per
        /// entry listed in continuationDefinition, or a single symbol when the definition yields no
        /// entries.
        /// </summary>
        private static void GenerateContinuation(ref XmlDocument doc, ref XmlElement parent, string symbol, string symbolName, string exchange, string continuationDefinition, string continuationBuild,
            string decimals,
            string symbolPipSize,
            string symbolPipFraction,
            string symbolTickSize)
        {
            string expressionBuild = ExpressionParser(continuationBuild);

            string[] continuations = new string[0];
            // A range such as 1-3 expands to 1, 2 and 3. Both ends go through int.Parse, so a
            // non-numeric end throws a FormatException, and a range whose start exceeds its end
            // yields no entries.
            if (continuationDefinition.Contains("-"))
            {
                string rangeStart = continuationDefinition.Substring(0, continuationDefinition.IndexOf('-'));
                string rangeEnd = continuationDefinition.Substring(continuationDefinition.IndexOf('-') + 1);
                List<string> cts = new List<string>();
                for (int i = int.Parse(rangeStart); i <= int.Parse(rangeEnd); i++)
                {
                    cts.Add(i.ToString());
                }
                continuations = cts.ToArray();
            }
            // A comma list such as 1,2,5 is split as written, without trimming. When the
            // definition holds both a dash and a comma, this split replaces the range result.
            if (continuationDefinition.Contains(","))
            {
                continuations = continuationDefinition.Split(',');
            }
            
            // With no entries, as from a plain value or a reversed range, the else branch builds
            // one symbol. Its {CONT} gets the whole definition text and its description ends in
            // Continuous.
            if (continuations.Count() != 0)
            {
                foreach (string ct in continuations)
                {
                    // For entry 2 and the name Sample, the description is Sample 2, and {CONT} in
                    // the template becomes 2.
                    string symbolNameContinuous = string.Format("{0} {1}", symbolName, ct);
                    string symbolNameTwsBuild = expressionBuild.Replace("{CONT}", ct);
                    symbolNameTwsBuild = string.Format(symbolNameTwsBuild, symbol, exchange);

                    XmlElement portfolioSymbol = doc.CreateElement(string.Empty, "PortfolioSymbol", string.Empty);
                    XmlElement portfolioSymbolName_field = doc.CreateElement(string.Empty, "Name", string.Empty);
                    XmlText portfolioSymbolName_value = doc.CreateTextNode(symbolNameTwsBuild);
                    portfolioSymbolName_field.AppendChild(portfolioSymbolName_value);
                    portfolioSymbol.AppendChild(portfolioSymbolName_field);

                    XmlElement portfolioSymbolContinuous_field = doc.CreateElement(string.Empty, "Description", string.Empty);
                    XmlText portfolioSymbolContinuous_value = doc.CreateTextNode(symbolNameContinuous);
                    portfolioSymbolContinuous_field.AppendChild(portfolioSymbolContinuous_value);
                    portfolioSymbol.AppendChild(portfolioSymbolContinuous_field);

                    XmlElement portfolioDecimalRate_field = doc.CreateElement(string.Empty, "Decimals", string.Empty);
                    XmlText portfolioDecimalRate_value = doc.CreateTextNode(decimals);
                    portfolioDecimalRate_field.AppendChild(portfolioDecimalRate_value);
                    portfolioSymbol.AppendChild(portfolioDecimalRate_field);

                    XmlElement portfolioPipSize_field = doc.CreateElement(string.Empty, "PipSize", string.Empty);
                    XmlText portfolioPipSize_value = doc.CreateTextNode(symbolPipSize);
                    portfolioPipSize_field.AppendChild(portfolioPipSize_value);
                    portfolioSymbol.AppendChild(portfolioPipSize_field);

                    XmlElement portfolioPipFraction_field = doc.CreateElement(string.Empty, "PipFraction", string.Empty);
                    XmlText portfolioPipFraction_value = doc.CreateTextNode(symbolPipFraction);
                    portfolioPipFraction_field.AppendChild(portfolioPipFraction_value);
                    portfolioSymbol.AppendChild(portfolioPipFraction_field);

                    XmlElement portfolioTickSize_field = doc.CreateElement(string.Empty, "TickSize", string.Empty);
                    XmlText portfolioTickSize_value = doc.CreateTextNode(symbolTickSize);
                    portfolioTickSize_field.AppendChild(portfolioTickSize_value);
                    portfolioSymbol.AppendChild(portfolioTickSize_field);

                    parent.AppendChild(portfolioSymbol);
                }
            }
            else
            {
                string symbolNameContinuous = string.Format("{0} {1}", symbolName, "Continuous");
                string symbolNameTwsBuild = expressionBuild.Replace("{CONT}", continuationDefinition);
                symbolNameTwsBuild = string.Format(symbolNameTwsBuild, symbol, exchange);

                XmlElement portfolioSymbol = doc.CreateElement(string.Empty, "PortfolioSymbol", string.Empty);
                XmlElement portfolioSymbolName_field = doc.CreateElement(string.Empty, "Name", string.Empty);
                XmlText portfolioSymbolName_value = doc.CreateTextNode(symbolNameTwsBuild);
                portfolioSymbolName_field.AppendChild(portfolioSymbolName_value);
                portfolioSymbol.AppendChild(portfolioSymbolName_field);

                XmlElement portfolioSymbolContinuous_field = doc.CreateElement(string.Empty, "Description", string.Empty);
                XmlText portfolioSymbolContinuous_value = doc.CreateTextNode(symbolNameContinuous);
                portfolioSymbolContinuous_field.AppendChild(portfolioSymbolContinuous_value);
                portfolioSymbol.AppendChild(portfolioSymbolContinuous_field);

                XmlElement portfolioDecimalRate_field = doc.CreateElement(string.Empty, "Decimals", string.Empty);
                XmlText portfolioDecimalRate_value = doc.CreateTextNode(decimals);
                portfolioDecimalRate_field.AppendChild(portfolioDecimalRate_value);
                portfolioSymbol.AppendChild(portfolioDecimalRate_field);

                XmlElement portfolioPipSize_field = doc.CreateElement(string.Empty, "PipSize", string.Empty);
                XmlText portfolioPipSize_value = doc.CreateTextNode(symbolPipSize);
                portfolioPipSize_field.AppendChild(portfolioPipSize_value);
                portfolioSymbol.AppendChild(portfolioPipSize_field);

                XmlElement portfolioPipFraction_field = doc.CreateElement(string.Empty, "PipFraction", string.Empty);
                XmlText portfolioPipFraction_value = doc.CreateTextNode(symbolPipFraction);
                portfolioPipFraction_field.AppendChild(portfolioPipFraction_value);
                portfolioSymbol.AppendChild(portfolioPipFraction_field);

                XmlElement portfolioTickSize_field = doc.CreateElement(string.Empty, "TickSize", string.Empty);
                XmlText portfolioTickSize_value = doc.CreateTextNode(symbolTickSize);
                portfolioTickSize_field.AppendChild(portfolioTickSize_value);
                portfolioSymbol.AppendChild(portfolioTickSize_field);

                parent.AppendChild(portfolioSymbol);
            }
        }

        /// <summary>
        /// Replaces the tokens SYM and EXCH in a build template with numbers by order of first
        /// appearance. For example, {SYM}{MONTH}{Y} becomes {0}{MONTH}{Y}, and {SYM} {EXCH} becomes
        /// {0} {1}, ready for string.Format. Every occurrence of a token gets the same number, and
        /// a template with neither token comes back unchanged.
        /// </summary>
        private static string ExpressionParser(string expressionBuild)
        {
            Dictionary<int, string> dicIndex = new Dictionary<int, string>();
            var indexSym = expressionBuild.IndexOf("SYM");
            if (indexSym >= 0)
            {
                dicIndex.Add(indexSym, "SYM");
            }
            var indexExch = expressionBuild.IndexOf("EXCH");
            if (indexExch >= 0)
            {
                dicIndex.Add(indexExch, "EXCH");
            }

            List<int> index = dicIndex.Keys.ToList();
            // Sorting by position decides the numbering: whichever token appears earlier in the
            // template gets 0.
            index.Sort();

            for (int i = 0; i < index.Count; i++)
            {
                expressionBuild = expressionBuild.Replace(dicIndex[index[i]], i.ToString());
            }

            return expressionBuild;
        }
    }
}
