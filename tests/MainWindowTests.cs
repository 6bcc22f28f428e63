using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Text;
using System.Xml.Linq;
using CommonObjects;
using M4.Forms;
using M4.Forms.Styling;
using OfficeOpenXml;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Xunit;

namespace M4.Tests
{
    // Jobs of the main window's modules and tools (issue 15), run through 005's own classes as
    // frmMain creates them after a passed licence check.
    public class MainWindowTests
    {
        private static string TempFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "m4-main-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void MyCustomListsBuildsSymbolListsFromAWorkbook()
        {
            var folder = TempFolder();
            var file = Path.Combine(folder, "lists.xlsx");
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                var sheet = package.Workbook.Worksheets.Add("FX");
                object[] row = { "Majors", "Europe", "EURUSD", "EUR", 5 };
                for (int i = 0; i < row.Length; i++)
                    sheet.Cells[1, i + 1].Value = row[i];
                package.Save();
            }

            frmXMLGenerator.Generate(file, Path.Combine(folder, "Portfolios"), futures: false);

            var list = Directory.GetFiles(folder, "*Majors.xml", SearchOption.AllDirectories).Single();
            using (var stream = File.OpenRead(list))
                Assert.Equal("EURUSD", XDocument.Load(stream).Descendants("PortfolioSymbol").Single().Element("Name").Value);
        }

        [Fact]
        public void SaveBackupZipsTheDocumentsFolderAsRestoreReadsIt()
        {
            var documents = (string)typeof(frmMain).Assembly.GetType("M4.PathConstants").GetField("MyDocuments").GetValue(null);
            Directory.CreateDirectory(Path.Combine(documents, "WorkSpaces"));
            File.WriteAllText(Path.Combine(documents, "WorkSpaces", "backup-test.work"), "layout");
            var zip = Path.Combine(TempFolder(), "backup.zip");

            frmSaveBackup.SaveBackup(zip);

            using (var archive = ZipFile.OpenRead(zip))
            {
                var names = archive.Entries.Select(e => e.FullName).ToList();
                Assert.Contains("WorkSpaces/backup-test.work", names);
                Assert.Contains(frmSaveBackup.SettingsBackupFile, names);
            }
        }

        [Fact]
        public void TradePanelDataTakesSideAndSizeFromTheFulfilledLeg()
        {
            var leg = new LoopSystemLeg { TradeSize = 3 };
            var data = new TradePanelData("System 1", new ManagerSymbol("MSFT"), null, 101.5, 0, 0, 0.5, DateTime.Now,
                LoopSide.Buy, new IxreTiatep(LoopSide.Buy), false, 0, leg, true);

            Assert.Equal(TradeSide.LONG, data.Side);
            Assert.Equal(TradeSide.EXEC_BUY, data.Side);
            Assert.Equal(3, data.TradeSize);
            Assert.Equal("MSFT", data.Symbol);
            Assert.True(data.IsFirstStep);
        }

        [Fact]
        public void QuoteListGroupMovedAheadOfAnotherIsListedBeforeIt()
        {
            var groups = new WatchGroupsList { new WatchGroupInfo(1000000m, "Default"), new WatchGroupInfo(1m, "Tech"), new WatchGroupInfo(2m, "Banks") };

            groups.Move(1m, 2m);

            var rows = groups.Select(g => new Group<GridViewRowInfo>(g.ToString())).ToList();
            rows.Sort(new WatchGroupComparer());
            Assert.Equal(new[] { "Default", "Tech", "Banks" }, rows.Select(r => { WatchGroupInfo.TryParse((string)r.Key, out var g); return g.Name; }));
        }

        [Fact]
        public void CellStyleFollowsTheValueCondition()
        {
            var style = new GridElementStyle(new TextProperties("Arial", 10, false, false, false, System.Drawing.Color.White, System.Drawing.Color.Black), null);
            var between = new GridElementValueStyle { ValueFormattingType = ValueFormattingType.Between };
            between.ValueFormattingValues.AddRange(new[] { 1.0, 2.0 });
            style.GridElementValuesStyles.Add(between);

            Assert.Same(between, style.GetStyleByValue("1.5"));
            Assert.Same(style.GridElementValuesStyles[0], style.GetStyleByValue(3.0));
        }

        [Fact]
        public void StatusPanelCountsItsMessages()
        {
            long count = -1;
            Action<long> handler = c => count = c;
            OutputWindow.ActiveItemsChanged += handler;
            try
            {
                var output = new OutputWindow();
                output.DisplayConnectionStatus("IQ Feed connected", OutputIcon.Established);
                output.DisplayMessage("Loading...");

                Assert.Equal(2, count);
            }
            finally
            {
                OutputWindow.ActiveItemsChanged -= handler;
            }
        }

        [Fact]
        public void NewsReaderReadsAFeedWithAnInformalDate()
        {
            const string rss = "<rss version=\"2.0\"><channel><title>T</title><item><title>Markets rise</title>" +
                               "<description>Stocks closed higher.</description><pubDate>2024-01-02 10:00:00</pubDate></item></channel></rss>";

            var feed = SyndicationFeed.Load(new ExtXmlReader(new MemoryStream(Encoding.UTF8.GetBytes(rss))));

            Assert.Equal(new DateTime(2024, 1, 2, 10, 0, 0), feed.Items.Single().PublishDate.UtcDateTime);
        }

        [Fact]
        public void NeuralNetworkLearnsARisingSeries()
        {
            var closes = Enumerable.Range(0, 120).Select(i => 100 + i + (i % 3 == 0 ? 0.5 : 0)).ToList();

            var result = frmNN.Run(closes);

            Assert.Contains("Next day: up", result);
        }
    }
}
