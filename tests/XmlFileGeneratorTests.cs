/*
 * Builds small Excel workbooks with EPPlus, feeds them to the Cash and Futures generators, and
 * reads back the XML portfolio files they write. Cells are placed by column number, so each test
 * row spells out which column holds which field. The sheet name becomes the first output folder.
 * Output paths are read with backslash joins, matching how the generator names its files.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using OfficeOpenXml;
using XMLFileGenerator;
using Xunit;

namespace M4.Tests
{
    public class XmlFileGeneratorTests
    {
        // Writes a one-sheet workbook; each row is { column, value, column, value, ... }.
        private static string Workbook(string sheet, params object[][] rows)
        {
            // Each call gets a fresh temporary folder, and the tests put their output folder
            // beneath it as out.
            var folder = Behind.TempFolder() + Path.DirectorySeparatorChar;
            var file = folder + "in.xlsx";
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                var ws = package.Workbook.Worksheets.Add(sheet);
                for (int r = 0; r < rows.Length; r++)
                    for (int i = 0; i < rows[r].Length; i += 2)
                        ws.Cells[r + 1, (int)rows[r][i]].Value = rows[r][i + 1];
                package.Save();
            }
            return file;
        }

        // The generator joins folders with "\\" (Mono maps it to "/" under MONO_IOMAP=all), so the
        // file is opened by the same join.
        private static XDocument Read(string folder, string relative)
        {
            using (var stream = File.OpenRead(folder + relative))
                return XDocument.Load(stream);
        }

        [Fact]
        public void CashWritesOnePortfolioFilePerPortfolioRow()
        {
            // Row two leaves columns 1 and 2 empty, yet its symbol lands in the Majors file beside
            // EURUSD, so an empty portfolio cell continues the row above. Row three names a new
            // portfolio and so gets its own file.
            var file = Workbook("FX",
                new object[] { 1, "Majors", 2, "Europe", 3, "EURUSD", 4, "EUR", 5, 5, 6, 4, 7, 1, 8, 0.0001 },
                new object[] { 3, "GBPUSD", 4, "GBP", 5, 5 },
                new object[] { 1, "Minors", 2, "Asia", 3, "USDJPY", 4, "JPY", 5, 3 });
            var outFolder = Path.GetDirectoryName(file) + Path.DirectorySeparatorChar + "out" + Path.DirectorySeparatorChar;

            Cash.Process(file, outFolder);

            var majors = Read(outFolder, "FX\\Majors.xml").Root;
            Assert.Equal("Majors", (string)majors.Element("Name"));
            var symbols = majors.Descendants("PortfolioSymbol").ToList();
            Assert.Equal(new[] { "EURUSD", "GBPUSD" }, symbols.Select(s => (string)s.Element("Name")));
            Assert.Equal(new[] { "EUR", "5", "4", "1", "0.0001" },
                new[] { "Description", "Decimals", "PipSize", "PipFraction", "TickSize" }.Select(n => (string)symbols[0].Element(n)));
            var minors = Read(outFolder, "FX\\Minors.xml").Root;
            Assert.Equal("Asia", (string)minors.Descendants("PortfolioCategory").Single().Element("Name"));
            Assert.Equal("USDJPY", (string)minors.Descendants("PortfolioSymbol").Single().Element("Name"));
        }

        [Fact]
        public void FuturesWritesContinuationAndYearContracts()
        {
            var file = Workbook("CME",
                new object[] { 13, "Symbol" },
                new object[] { 13, "ES", 14, "E-mini", 15, "GLOBEX", 16, "{H}{Z}", 17, "1-2", 18, "{SYM}{CONT}.{EXCH}",
                               21, "YES", 22, "{SYM}{MONTH}{YY}", 23, 2, 24, 1, 25, 4, 26, 0.25 });
            var outFolder = Path.GetDirectoryName(file) + Path.DirectorySeparatorChar + "out" + Path.DirectorySeparatorChar;

            Futures.Process(file, outFolder);

            var continuation = Read(outFolder, "CME\\ContinuationContracts\\ES_E-mini.xml").Root;
            Assert.Equal("ES - E-mini", (string)continuation.Element("Name"));
            Assert.Equal(new[] { "ES1.GLOBEX|E-mini 1|0.25", "ES2.GLOBEX|E-mini 2|0.25" },
                continuation.Descendants("PortfolioSymbol").Select(s => s.Element("Name").Value + "|" + s.Element("Description").Value + "|" + s.Element("TickSize").Value));
            var oneDigit = Read(outFolder, "CME\\OneDigitYearContracts\\ES_E-mini.xml").Root;
            // Ten categories, one per final year digit, each with the year written as 20X plus
            // that digit, as in Year 20X5.
            Assert.Equal(10, oneDigit.Descendants("PortfolioCategory").Count());
            var year5 = oneDigit.Descendants("PortfolioCategory").Single(c => c.Element("Name").Value == "Year 20X5");
            Assert.Equal(new[] { "ESH5|E-mini MAR 20X5", "ESZ5|E-mini DEC 20X5" },
                year5.Descendants("PortfolioSymbol").Select(s => s.Element("Name").Value + "|" + s.Element("Description").Value));
            var twoDigit = Read(outFolder, "CME\\TwoDigitYearContracts\\ES_E-mini.xml").Root;
            Assert.Contains("ESZ25", twoDigit.Descendants("PortfolioSymbol").Select(s => s.Element("Name").Value));
        }

        [Fact]
        public void FuturesSkipsYearContractsMarkedNo()
        {
            var file = Workbook("CME",
                new object[] { 13, "Symbol" },
                new object[] { 13, "NQ", 14, "Nasdaq", 16, "{H}", 17, "1", 18, "{SYM}{CONT}", 19, "NO", 21, "NO" },
                new object[] { 13, "ES", 14, "E-mini", 16, "{H}", 17, "1", 18, "{SYM}{CONT}" });
            var outFolder = Path.GetDirectoryName(file) + Path.DirectorySeparatorChar + "out" + Path.DirectorySeparatorChar;

            Futures.Process(file, outFolder);

            Assert.Equal("NQ1", Read(outFolder, "CME\\ContinuationContracts\\NQ_Nasdaq.xml").Root.Descendants("PortfolioSymbol").Single().Element("Name").Value);
            Assert.False(File.Exists(outFolder + "CME\\OneDigitYearContracts\\NQ_Nasdaq.xml"));
            Assert.True(File.Exists(outFolder + "CME\\TwoDigitYearContracts\\ES_E-mini.xml"));
        }
    }
}
