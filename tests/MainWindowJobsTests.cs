using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using LocalBarFiles;
using M4.Chart;
using M4.Data_Feed.InteractiveBroker;
using M4.Forms;
using M4.User_Controls;
using Modulus.TradeScript;
using OfficeOpenXml;
using Telerik.WinControls.UI;
using Xunit;
using static M4.Tests.Behind;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    // Jobs that run as the user runs them: the start with a chart file, the Quote Panel, My Local
    // Data, Scripted Alert and the RSS reader, from the main window as it is after a passed licence check.
    public class MainWindowJobsTests
    {

        private static void Click(object form, string button) => Field<RadButton>(form, button).PerformClick();

        // The Quote Panel lists its currency pairs, once each, and watches them on the first
        // feed logged in; a pair with a bar file shows its last price.
        [Fact]
        public void QuotePanelWatchesItsPairsOnTheFeed()
        {
            File.WriteAllLines(Path.Combine(BarFolder, "EURUSD.csv"), new[] { "Date,Open,High,Low,Close,Volume", "2024-01-02,1.09,1.1,1.08,1.0812,500", "2024-01-03,1.08,1.1,1.08,1.0925,700" });
            using (var main = Loaded("IBDataFeed"))
            {
                Until(() => InteractiveBrokerDataFeed.Instance.LoggedIn);
                Call(main, "mnuViewForex_Click", null, null);
                Call(main, "mnuViewForex_Click", null, null); // one Quote Panel at a time

                var board = (ListView)main.DockingManager.DockWindows.Single(w => w.Text == "Forex").Controls[0].Controls[0];
                var pairs = board.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                Assert.Equal(9, pairs.Count); // EUR/USD stands twice in the menu's list
                Until(() => main.DataManager.GetFeedActiveSymbols("IB").Count == pairs.Count);
                Assert.Equal(pairs.OrderBy(p => p), main.DataManager.GetFeedActiveSymbols("IB").Select(s => s.Name).OrderBy(p => p));
                var last = board.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[3]);
                Until(() => last["EUR/USD"].Text != "");
                Assert.Equal(1.0925.ToString(), last["EUR/USD"].Text);
            }
        }

        // The RSS reader logs a feed it could not read, searches its stories and opens its settings,
        // which show that log.
        [Fact]
        public void NewsReaderLogsAFailedFeedSearchesAndOpensItsSettings()
        {
            var settings = UserSettings();
            settings["ActiveFeeds"] = "http://127.0.0.1:9/news.rss"; // nothing answers there
            using (var main = MainWindow())
            {
                Call(main, "mnuNewsReader_Click", null, null);
                var window = main.DockingManager.DockWindows.Single(w => w.Text == "News Reader");
                var reader = (NewsReader)window.Controls[0];
                main.Size = new System.Drawing.Size(1200, 900);
                main.Visible = true;
                main.DockingManager.ActiveWindow = window;
                var story = Field<Label>(reader, "lblStory");
                // The reader's last step gives the cursor back; the window is closed only after it.
                Until(() => story.Text == "" && (string)settings["ErrorLog"] != "" && !Application.UseWaitCursor);

                Field<ToolStripTextBox>(reader, "txtSearch").Text = "Markets";
                Call(reader, "cmdSearch_Click", null, null);
                Assert.Equal("0 search results found", story.Text);

                string title = null, log = null;
                Answer<frmNewsSettings>(dialog =>
                {
                    (title, log) = (dialog.Text, Field<RadTextBoxControl>(dialog, "txtErrorLog").Text);
                    dialog.Close();
                });
                Call(reader, "cmdSettings_Click", null, null);
                Assert.Equal("News Reader Settings", title);
                Assert.Equal("Could not read http://127.0.0.1:9/news.rss\r\n", log);
            }
        }

        // The program started with a saved chart file as its argument opens it at the end of Load.
        [Fact]
        public void ChartFileOnTheCommandLineOpensAtTheStart()
        {
            var folder = TempFolder();
            var sheet = Path.Combine(folder, "bars.xlsx");
            var closes = new[] { 10.0, 12, 11, 13 };
            using (var package = new ExcelPackage(new FileInfo(sheet)))
            {
                var cells = package.Workbook.Worksheets.Add("TEST").Cells;
                for (int i = 0; i < closes.Length; i++)
                {
                    object[] row = { new DateTime(2024, 1, 2).AddDays(i), closes[i], closes[i] + 1, closes[i] - 1, closes[i], 1000 };
                    for (int c = 0; c < row.Length; c++) cells[i + 2, c + 1].Value = row[c];
                }
                package.Save();
            }
            var file = Path.Combine(folder, "test.chart");
            using (var main = MainWindow())
            {
                main.ImportChartFromExcel(sheet, new ChartCreateParams(""));
                main.ActiveChart.SaveChart(file);
            }

            Services();
            using (var main = Loaded(MainWindow(new frmMain(file)))) // as Program.Main creates it for "M4.exe test.chart"
            {
                Started(main);
                Call(main, "OpenCommandLineChart");

                var chart = (ctlChart)main.DockingManager.DockWindows.Single(w => w.Text == "TEST").Controls[0];
                Assert.Equal(closes, Enumerable.Range(1, closes.Length).Select(r => chart.StockChartX1.GetValue(StockChartXHelper.GetSeriesName("TEST", OhlcType.Close), r)));
            }
        }

        // My Local Data registers a folder of CSV files, with a template the user adds, as a
        // daily series; its files are listed as the series' instruments.
        [Fact]
        public void MyLocalDataRegistersAFolderOfCsvFiles()
        {
            var folder = TempFolder();
            foreach (var symbol in new[] { "AAPL", "MSFT" })
                File.Copy(Path.Combine(BarFolder, symbol + ".csv"), Path.Combine(folder, symbol + ".csv"));
            string[] listed = null;
            using (var main = MainWindow())
            {
                Answer<frmLocalData>(dialog =>
                {
                    Answer<frmDataTemplateAddEdit>(template =>
                    {
                        Field<RadTextBox>(template, "txtTemplateName").Text = "Bars";
                        Click(template, "btnSave");
                        template.Close();
                    });
                    Click(dialog, "btnAddTemplate");
                    Field<RadDropDownList>(dialog, "cmbDataType").SelectedIndex = (int)LocalDataType.CSV;
                    Field<RadDropDownList>(dialog, "cmbTimeFrame").SelectedIndex = frmLocalData.TimeFrames.IndexOf("Daily Data");
                    Field<RadDropDownList>(dialog, "cmbDataTemplate").SelectedIndex = 0;
                    Field<RadTextBox>(dialog, "txtSeriesName").Text = "Bars";
                    // The folder, picked in the dialog's folder tree.
                    var browser = Field<ctlFolderFileBrowser>(dialog, "fileBrowser");
                    var tree = Field<TreeView>(browser, "trvDirectories");
                    var node = tree.Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "/");
                    foreach (var part in folder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        node.Expand();
                        node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == part);
                    }
                    tree.SelectedNode = node;
                    Call(browser, "dirsTreeView_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                    var structure = Field<RadTreeView>(dialog, "trvLocalDataStructure");
                    structure.SelectedNode = structure.GetNodeByPath("CSV Data" + structure.PathSeparator + "Daily Data");
                    Click(dialog, "btnAddLocalData");
                    listed = structure.SelectedNode.Nodes.Single(n => n.Text == "Bars").Nodes.Select(n => n.Text).OrderBy(t => t).ToArray();
                    Click(dialog, "btnOk");
                });
                Call(main, "mnuLocalData_Click", null, null);
            }

            Assert.Equal(new[] { "AAPL", "MSFT" }, listed);
            var series = (LocalDataFile)frmLocalData.LoadLocalData().Childs[frmLocalData.Primary].Childs["CSV Data"].Childs["Daily Data"].Childs["Bars"].Value;
            Assert.Equal((folder, LocalDataType.CSV, "Bars"), (series.FolderPath, series.DataType, series.Template.Name));
        }

        // The composite local data dialog (Add new Composite, on a time frame of the Control panel's
        // local composite data) lists a local symbol ticked in its tree; a name typed in the grid's Name
        // column is upper-cased as typed, as the expression box is, so the composite of it is made.
        [Fact]
        public void CompositeLocalDataUpperCasesANameTypedInItsGrid()
        {
            var folder = TempFolder();
            File.Copy(Path.Combine(BarFolder, "AAPL.csv"), Path.Combine(folder, "AAPL.csv"));
            OwnSeries(folder);
            using (MainWindow())
            using (var dialog = new frmCreateCompositeLocalData("Daily Data", TimePeriod.Daily, new List<string>()))
            {
                Assert.Empty(Answering(() => dialog.ShowDialog(), form =>
                {
                    var local = Field<Control>(Field<ctlSymbolsPanel>(form, "symbolsTree"), "pgLocal").Controls.OfType<ctlSymbolsTreePanel>().Single();
                    var nodes = Field<RadTreeView>(local, "trvPortfolios").Nodes;
                    // The series joins its time frame's folder once its files are read; a folder expanded before shows none.
                    Until(() => nodes.OfType<ExNode>().Any(n => n.Text == "CSV Data" && n.MetaChilds.Any(d => d.NotFormattedText == "Daily Data" && d.Childs.Any(c => c.NotFormattedText == "Own"))));
                    foreach (var text in new[] { "CSV Data", "Daily Data", "Own", "AAPL" })
                    {
                        Until(() => nodes.Any(n => n.Text == text));
                        var node = nodes.Single(n => n.Text == text);
                        node.Expand();
                        nodes = node.Nodes;
                        node.Checked = text == "AAPL";
                    }
                    Click(local, "btnWatchSymbols");
                    var cells = Field<RadGridView>(form, "gridSymbols").Controls.OfType<DataGridView>().Single();
                    cells.CurrentCell = cells[2, 0];
                    cells.BeginEdit(true);
                    TypeKeys(cells.EditingControl, "apple");
                    cells.CurrentCell = cells[1, 0];
                    Field<RadTextBoxControl>(form, "txtInstrument").Text = "[APPLE]*2";
                    Field<RadTextBoxControl>(form, "txtInstrumentName").Text = "AAPL2";
                    Click(form, "cmdOK");
                }));
                Assert.Equal("APPLE", dialog.Instrument.Symbols.Single().Item1);
            }
        }

        // A Scheduler event set up with Auto Refresh's interval ticked, then switched to Simple Run,
        // is saved with no refresh interval.
        [Fact]
        public void ScheduleSetupSavesNoIntervalForSimpleRun()
        {
            using (Loaded())
            using (var setup = new frmScheduleSetup())
            {
                Field<RadTextBox>(setup, "txbName").Text = "Nightly";
                foreach (var box in new[] { "chbAutoRefresh", "chbInterval", "chbSimpleRun" })
                    Field<RadCheckBox>(setup, box).Checked = true;

                Assert.Null(setup.GetCurrentSelection().Interval);
            }
        }

        // An event's schedule edited and OK pressed, then the save declined, is left as it was.
        [Fact]
        public void ScheduleSetupLeavesTheEditedScheduleUntilSaved()
        {
            var schedule = new EventSchedule { EventName = "Nightly", Interval = 5, Periodicity = ManagerPeriodicity.Minutely, TimeFrame = new TimeFrame(1, ManagerPeriodicity.Daily) };
            using (Loaded())
            using (var setup = new frmScheduleSetup(schedule))
            {
                Field<RadCheckBox>(setup, "chbSimpleRun").Checked = true;
                Answer<Form>(box => box.DialogResult = DialogResult.Cancel, "Confirmation");
                Call(setup, "btnOk_Click", null, null);

                Assert.Null(setup.Result);
                Assert.Equal((5, ManagerPeriodicity.Minutely), (schedule.Interval, schedule.Periodicity));
            }
        }

        // Scripted Alert opens a module on the feed picked in its dialog; Run puts the
        // script on each symbol's history from the feed, then on its live quotes, and lists an
        // alert for each bar on which it holds.
        [Fact]
        public void ScriptedAlertRunsItsScriptOnTheSymbolsHistory()
        {
            using (var main = Loaded("IBDataFeed"))
            {
                Until(() => InteractiveBrokerDataFeed.Instance.LoggedIn);
                Started(main);
                Answer<frmModuleInfo>(dialog => Click(dialog, "btnOk"));
                Call(main, "mnuBackTest_Click", null, null);

                var alerts = main.DockingManager.DockWindows.Single(w => w.Text == "Scripted Alerts").Controls.Cast<Control>()
                    .SelectMany(c => c.Controls.Find("ctlBacktest", true)).Cast<ctlBacktest>().Single();
                var bars = BarStore.Read("AAPL");
                var middle = bars[bars.Count / 2].Close;
                Field<RadTextBoxControl>(Field<ctlBackTestScript>(alerts, "_script"), "txtScript").Text = "CLOSE > " + middle.ToString(System.Globalization.CultureInfo.InvariantCulture);
                Field<TextBox>(alerts, "txtSymbols").Text = "AAPL";
                main.Visible = true;
                Click(alerts, "btnRun");
                var alert = Field<Dictionary<string, Alert>>(alerts, "_alerts")["AAPL"];
                Until(() => alert.RecordCount > bars.Count); // the history, then live quotes

                Assert.Equal("IB", alerts.SelectedFeedKey);
                var history = Enumerable.Range(1, bars.Count).Select(r =>
                {
                    DateTime date = default; double open = 0, high = 0, low = 0, close = 0; long volume = 0;
                    alert.GetRecordByIndex(r, ref date, ref open, ref high, ref low, ref close, ref volume);
                    return new { Time = date.ToString("G"), Close = close };
                }).ToList();
                Assert.Equal(bars.Select(b => b.Close), history.Select(h => h.Close));
                var listed = alerts.AlertItems.Select(i => i.SubItems[0].Text).ToList();
                Assert.Equal(history.Where(h => h.Close > middle).Select(h => h.Time), history.Select(h => h.Time).Where(listed.Contains));
                Assert.Equal("AAPL", main.DataManager.GetFeedActiveSymbols("IB").Single().Name);
            }
        }
    }
}
