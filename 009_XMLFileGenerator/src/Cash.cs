/*
 * Converts an Excel workbook into portfolio XML files: each worksheet becomes a folder under
 * destinationFolder, and each portfolio block on that sheet becomes one file. Process reads the
 * rows of a sheet from the top. Each row may open a new portfolio document, then add a category to
 * it, then add one symbol to the current category, in that order. The open document, its
 * Categories element and the current Symbols element are carried from row to row in local
 * variables. A document is saved when the next portfolio row appears or when the first blank row
 * ends the sheet.
 */
using System.Xml;
using System.IO;

using OfficeOpenXml;

namespace XMLFileGenerator
{
    public static class Cash
    {
        /// <summary>
        /// The sheet folder path is built by plain string concatenation, so destinationFolder needs
        /// a trailing backslash for the sheet folders to land inside it rather than beside it.
        /// </summary>
        public static void Process(string fileLocation, string destinationFolder)
        {
            Directory.CreateDirectory(destinationFolder);
            FileInfo excelFile = new FileInfo(fileLocation);
            ExcelPackage excelPackage = new ExcelPackage(excelFile);
            ExcelWorkbook excelWorkbook = excelPackage.Workbook;
            ExcelWorksheets worksheets = excelWorkbook.Worksheets;
            foreach (ExcelWorksheet workSheet in worksheets)
            {
                #region Worksheet
                // The sheet name becomes the output folder for every portfolio found on this
                // sheet.
                string curFolder = workSheet.Name;  
                // EPPlus cells are 1-based and this sheet has no header line, so row 1 is already
                // data.
                int row = 1;
                bool endOfData = false;
                XmlDocument doc = null;
                bool folderCreated = false;
 
                // A sheet is processed only when its first row fills all of columns 1 to 4,
                // opening a portfolio, a category and a symbol at once. Otherwise folderCreated
                // stays false, the loop below never runs, and no folder is made.
                if (!string.IsNullOrEmpty(workSheet.Cells[row, 1].Text) &&
                    !string.IsNullOrEmpty(workSheet.Cells[row, 2].Text) &&
                    !string.IsNullOrEmpty(workSheet.Cells[row, 3].Text) &&
                    !string.IsNullOrEmpty(workSheet.Cells[row, 4].Text))
                {
                    Directory.CreateDirectory(destinationFolder + curFolder);
                    folderCreated = true;
                }                

                string curPath = string.Empty;
                // These point at the latest Categories and Symbols elements. Later rows append
                // into them until a new portfolio or category row replaces them.
                XmlElement symbols = null;
                XmlElement category = null;

                #region 
                // Column layout of a row: 1 portfolio name, 2 category name, 3 symbol name, 4
                // description, 5 decimals, 6 pip size, 7 pip fraction, 8 tick size.
                while (!endOfData && folderCreated)
                {
                    //new Portfolio created (Excel)
                    if (!string.IsNullOrEmpty(workSheet.Cells[row, 1].Text))
                    {
                        #region
                        string portfolioName = workSheet.Cells[row, 1].Text;
                        // Each portfolio gets its own file named after column 1. For example,
                        // portfolio Majors on sheet FX is saved as destinationFolder +
                        // FX\Majors.xml.
                        curPath = destinationFolder + curFolder + "\\" + portfolioName + ".xml";

                        doc = new XmlDocument();
                        XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                        XmlElement docElement = doc.DocumentElement;
                        // On a fresh document DocumentElement is still null. With a null reference
                        // node, InsertBefore simply adds the declaration as the only child, so it
                        // comes ahead of the root appended next.
                        doc.InsertBefore(xmldecl, docElement);

                        XmlElement portfolioElement = doc.CreateElement(string.Empty, "Portfolio", string.Empty);
                        doc.AppendChild(portfolioElement);

                        XmlElement portfolioName_field = doc.CreateElement(string.Empty, "Name", string.Empty);
                        XmlText portfolioName_value = doc.CreateTextNode(portfolioName);
                        portfolioName_field.AppendChild(portfolioName_value);
                        portfolioElement.AppendChild(portfolioName_field);

                        category = doc.CreateElement(string.Empty, "Categories", string.Empty);
                        portfolioElement.AppendChild(category);
                        #endregion
                    }

                    //new category created (Excel)
                    if (!string.IsNullOrEmpty(workSheet.Cells[row, 2].Text))
                    {
                        #region
                        string categoryName = workSheet.Cells[row, 2].Text;

                        // Here doc and category come from the most recent portfolio row, so a
                        // category row has to follow a portfolio row.
                        XmlElement portfolioCategory = doc.CreateElement(string.Empty, "PortfolioCategory", string.Empty);
                        XmlElement portfolioCategoryName_field = doc.CreateElement(string.Empty, "Name", string.Empty);
                        XmlText portfolioCategoryName_value = doc.CreateTextNode(categoryName);
                        portfolioCategoryName_field.AppendChild(portfolioCategoryName_value);
                        portfolioCategory.AppendChild(portfolioCategoryName_field);

                        symbols = doc.CreateElement(string.Empty, "Symbols", string.Empty);
                        portfolioCategory.AppendChild(symbols);

                        category.AppendChild(portfolioCategory);
                        #endregion
                    }

                    //new symbol created (Excel)
                    if (!string.IsNullOrEmpty(workSheet.Cells[row, 3].Text) || !string.IsNullOrEmpty(workSheet.Cells[row, 4].Text))
                    {
                        #region
                        // A symbol is added when either the name or the description is present.
                        // The remaining columns are copied as text, and empty cells give empty
                        // elements.
                        string symbolName = workSheet.Cells[row, 3].Text;
                        string symbolCurrency = workSheet.Cells[row, 4].Text;
                        string symbolDecimalRate = workSheet.Cells[row, 5].Text;
                        string symbolPipsize = workSheet.Cells[row, 6].Text;
                        string symbolPipFraction = workSheet.Cells[row, 7].Text;
                        // Tick size is read from the raw cell Value rather than the formatted
                        // Text, so the cell's display format is not applied. An empty cell gives
                        // null here.
                        string symbolTickSize = workSheet.Cells[row, 8].Value?.ToString();

                        XmlElement portfolioSymbol = doc.CreateElement(string.Empty, "PortfolioSymbol", string.Empty);
                        XmlElement portfolioSymbolName_field = doc.CreateElement(string.Empty, "Name", string.Empty);
                        XmlText portfolioSymbolName_value = doc.CreateTextNode(symbolName);
                        portfolioSymbolName_field.AppendChild(portfolioSymbolName_value);
                        portfolioSymbol.AppendChild(portfolioSymbolName_field);

                        XmlElement portfolioCurrency_field = doc.CreateElement(string.Empty, "Description", string.Empty);
                        XmlText portfolioCurrency_value = doc.CreateTextNode(symbolCurrency);
                        portfolioCurrency_field.AppendChild(portfolioCurrency_value);
                        portfolioSymbol.AppendChild(portfolioCurrency_field);

                        XmlElement portfolioDecimalRate_field = doc.CreateElement(string.Empty, "Decimals", string.Empty);
                        XmlText portfolioDecimalRate_value = doc.CreateTextNode(symbolDecimalRate);
                        portfolioDecimalRate_field.AppendChild(portfolioDecimalRate_value);
                        portfolioSymbol.AppendChild(portfolioDecimalRate_field);

                        XmlElement portfolioPipSize_field = doc.CreateElement(string.Empty, "PipSize", string.Empty);
                        XmlText portfolioPipSize_value = doc.CreateTextNode(symbolPipsize);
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

                        // symbols is the list of the most recent category row, so a symbol row has
                        // to follow a category row.
                        symbols.AppendChild(portfolioSymbol);
                        #endregion
                    }

                    //check if endOfData is true
                    endOfData = string.IsNullOrEmpty(workSheet.Cells[row, 1].Text) &&
                        string.IsNullOrEmpty(workSheet.Cells[row, 2].Text) &&
                        string.IsNullOrEmpty(workSheet.Cells[row, 3].Text) &&
                        string.IsNullOrEmpty(workSheet.Cells[row, 4].Text);                   

                    // A row with columns 1 to 4 all empty ends the sheet. row is not advanced in
                    // that case, so the look-ahead check below sees the same blank row and does
                    // not save a second time.
                    if (!endOfData)
                    {
                        row++;
                    }
                    else
                    {
                        if (doc != null)
                        {
                            // Writes the portfolio that is still open when the blank row is
                            // reached.
                            doc.Save(curPath);
                        }
                        
                    }

                    //new Portfolio created if blank row (Excel)
                    if (!string.IsNullOrEmpty(workSheet.Cells[row, 1].Text) && doc != null)
                    {
                        // After row++ this looks one row ahead. If that row opens a new portfolio,
                        // the finished document is written now, before the next pass replaces doc.
                        doc.Save(curPath);
                    }
                }
                #endregion

                #endregion
            }
        }
    }
}
