using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonObjects;
using LocalBarFiles;
using M4.Chart;
using M4.Data_Feed.InteractiveBroker;
using OfficeOpenXml;
using Xunit;
using static M4.Tests.Behind;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    // The chart jobs run from the main window as it is after a passed licence check
    // (Behind), over the IB feed stand-in and the bar files, or over Excel sheets the tests write.
    public class ChartsTests : IDisposable
    {
        private const string NoFeed = "No Feed (Local Data)";

        private ThisThread _thread;

        public void Dispose() => _thread?.Dispose();

        // The program's awaits continue on the test's thread while Until waits.
        private frmMain Main(params string[] permissions)
        {
            var main = Behind.MainWindow(permissions);
            _thread = ThisThread.Install();
            OwnBars(Behind.BarFolder);
            return main;
        }

        // The user's own symbols, 40 week days of bars each up to yesterday, for the feeds (the bar
        // files) or for a local data folder.
        private static readonly string[] Own = { "QRX", "ZEN" };

        private static string OwnBars(string folder)
        {
            Directory.CreateDirectory(folder);
            var days = Enumerable.Range(0, 70).Select(i => DateTime.Today.AddDays(i - 70)).Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday).ToList();
            foreach (var (symbol, start) in new[] { (Own[0], 20.0), (Own[1], 5.0) })
                File.WriteAllLines(Path.Combine(folder, symbol + ".csv"), new[] { "Date,Open,High,Low,Close,Volume" }.Concat(days.Skip(days.Count - 40).Select((d, i) =>
                    string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd},{1},{2},{3},{4},{5}", d, start + i, start + i + 2, start + i - 1, start + i * 1.5, 500 + i))));
            return folder;
        }

        private static IEnumerable<ctlChart> Charts(frmMain main) => main.DockingManager.DockWindows.SelectMany(w => w.Controls.OfType<ctlChart>());

        // Bar 4 opens under bar 3's close and closes over its open: a bullish engulfing bar.
        private static readonly double[] Opens = { 10, 11, 11.5, 10.5, 14, 15 }, Closes = { 10, 12, 11, 12, 18, 20 };

        private static string Temp(string extension) => Path.Combine(TempFolder(), "chart" + extension);

        private static string Sheet(int rows)
        {
            var path = Temp(".xlsx");
            using (var package = new ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.Add("TEST");
                sheet.Cells[1, 1].Value = "Date";
                for (int i = 0; i < rows; i++)
                {
                    double open = Opens[i], close = Closes[i];
                    var row = new object[] { new DateTime(2024, 1, 2).AddDays(i), open, Math.Max(open, close) + 1, Math.Min(open, close) - 1, close, 1000 + i };
                    for (int c = 0; c < row.Length; c++) sheet.Cells[i + 2, c + 1].Value = row[c];
                }
                package.Save();
            }
            return path;
        }

        private static void Menu(object owner, string handler) =>
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });

        // Answers the next dialog the code opens as the user would, with the button of that name.
        private static void Press(string button)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (!(form?.Controls.Find(button, true).FirstOrDefault() is Telerik.WinControls.UI.RadButton pressed)) return;
                timer.Dispose();
                pressed.PerformClick();
            };
            timer.Start();
        }

        // File > Import Excel, after the file dialog.
        private static ctlChart Excel(frmMain main, int rows)
        {
            main.ImportChartFromExcel(Sheet(rows), new ChartCreateParams(""));
            return main.ActiveChart;
        }

        // A live chart as Create Live Data Chart opens it once the symbol is picked (no symbol: as the
        // user picks it in the dialog; daily unless asked otherwise), on the IB feed the data manager logs in to at start; null when none opens.
        internal static ctlChart Live(frmMain main, int bars, string symbol = "AAPL", ManagerPeriodicity periodicity = ManagerPeriodicity.Daily, int interval = 1)
        {
            Until(() => InteractiveBrokerDataFeed.Instance.LoggedIn);
            ctlChart chart = null;
            bool done = false;
            main.CreateNewChart(new ChartCreateParams("IB") { OnChartComplete = c => (chart, done) = (c, true) }, symbol == null ? null :
                new ChartSelection { Symbol = new ManagerSymbol(symbol), Periodicity = periodicity, BarInterval = interval, BarsCount = bars });
            Until(() => done);
            return chart;
        }

        // The closes of the chart's first records (a live chart may have gained today's bar since).
        private static double[] ChartCloses(ctlChart chart, int records) => Enumerable.Range(1, records)
            .Select(r => chart.StockChartX1.GetValue(StockChartXHelper.GetSeriesName(chart.Symbol.Name, OhlcType.Close), r)).ToArray();

        private static double[] FileCloses(int bars, string symbol = "AAPL") => BarStore.Read(symbol).Select(b => b.Close).Reverse().Take(bars).Reverse().ToArray();

        // A live chart of a symbol of the bar files opens with its bars; a chart of an
        // expression of two opens with its values, in a tab named by it; one of a symbol the feed
        // does not know opens none and says why. In Create Live Data Chart, Symbol, Interval and Bars each
        // clicked in their text and typed there, key by key, give the chart's symbol, interval and bars.
        [Fact]
        public void LiveChartOpensWithTheFeedsBars()
        {
            var main = Main("IBDataFeed");
            var chart = Live(main, 30, "QRX");
            Assert.Same(chart, main.ActiveChart);
            Assert.Equal(FileCloses(30, "QRX"), ChartCloses(chart, 30));
            // The feed's first quotes of the symbol, which may come after its bars, make today's bar; its trade size comes last.
            Until(() => { Call(chart, "DrainQuotes"); return chart.SymbolsManager[0].Data.Count > 30 && chart.SymbolsManager[0].Data.Last().Volume > 0; });
            // Two live trades at one price, on a day after the feed's quotes, both go into that day's bar.
            foreach (var size in new[] { 5, 7 }) Call(chart, "OnNewQuote", "IB", new WrappedQuote("QRX", 80, size, DateTime.Today.AddDays(7)));
            Call(chart, "DrainQuotes");
            Assert.Equal((80.0, 12.0), (chart.SymbolsManager[0].Data.Last().ClosePrice, chart.SymbolsManager[0].Data.Last().Volume));

            InstrumentPanelDBSQLite.CreateIfNotExists(); // as Load leaves it: OK looks the symbol up there
            Control Focused(Control c) => c.Controls.Cast<Control>().Select(Focused).FirstOrDefault(f => f != null) ?? (c.Focused ? c : null);
            // The control a click at a point lands on, as the mouse finds it.
            Control At(Control c, System.Drawing.Point p) => c.GetChildAtPoint(p) is Control child ? At(child, child.PointToClient(c.PointToScreen(p))) : c;
            Answer<frmSelectChart>(form =>
            {
                foreach (var (box, typed) in new[] { ("txtSymbol", "QRX"), ("numInterval", "3"), ("numBars", "25") })
                {
                    var text = (TextBox)At(form, Field<Control>(form, box).Location + new System.Drawing.Size(5, 5));
                    text.SelectAll();
                    text.Focus();
                    TypeKeys(Focused(form), typed);
                }
                Field<Telerik.WinControls.UI.RadButton>(form, "cmdOK").PerformClick();
            });
            var picked = Live(main, 0, null);
            Assert.Equal("QRX 3 Min", ((Telerik.WinControls.UI.Docking.DockWindow)picked.Parent).Text);
            Assert.Equal(FileCloses(25, "QRX"), ChartCloses(picked, 25));

            var composite = Live(main, 30, "[QRX]/[ZEN]");
            Assert.Equal(FileCloses(30, "QRX").Zip(FileCloses(30, "ZEN"), (q, z) => q / z), ChartCloses(composite, 30));
            Assert.Equal("[QRX]/[ZEN] Daily", ((Telerik.WinControls.UI.Docking.DockWindow)composite.Parent).Text);

            Assert.Null(Live(main, 30, "NOSUCHX"));
            Assert.Equal("Failed to load NOSUCHX Daily. No security definition has been found for the request (200)", Field<Telerik.WinControls.UI.RadStatusStrip>(main, "statusBar1").Items[0].Text);
        }

        // A live chart at 3 Tick counts its quotes into bars, a new bar at each third. It takes
        // them on its window's thread, here not the test's, so that a quote it never ends fails the test.
        [Fact]
        public void LiveTickChartCountsQuotesIntoBars()
        {
            var run = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                using (ThisThread.Install())
                using (var main = Behind.MainWindow("IBDataFeed"))
                {
                    main.Visible = true;
                    var chart = Live(main, 20, "AAPL", ManagerPeriodicity.Tick, 3);
                    double price = 300;
                    // A quote, once the chart has drawn it (the last close its price): the chart's bars.
                    int Quote()
                    {
                        Call(chart, "OnNewQuote", "IB", new WrappedQuote("AAPL", ++price, 5, DateTime.Now));
                        Until(() => ChartCloses(chart, chart.SymbolsManager.RecordsCount).Last() == price);
                        return chart.SymbolsManager.RecordsCount;
                    }
                    // The feed's first quotes, come with the bars, count too: quotes up to a new bar, then 6 more.
                    for (int bars = chart.SymbolsManager.RecordsCount, i = 0; i < 3 && Quote() == bars; i++) { }
                    int start = chart.SymbolsManager.RecordsCount;
                    Assert.Equal(new[] { 0, 0, 1, 1, 1, 2 }, Enumerable.Range(0, 6).Select(i => Quote() - start));
                }
            }, System.Threading.Tasks.TaskCreationOptions.LongRunning);
            Assert.True(run.Wait(TimeSpan.FromSeconds(60)), "The Tick chart hung at a quote");
        }

        // Create Local Data Charts lists the files of a CSV folder registered in My Local
        // Data; a chart opens for each file ticked in it, and File > Save Chart is on for it.
        [Fact]
        public void LocalDataChartsOpenForTheTickedFiles()
        {
            var main = Main();
            var source = OwnSeries(OwnBars(Temp("")));
            Answer<frmCreateLocalDataCharts>(dialog =>
            {
                var series = Node(dialog.Controls.Find("trvPortfolios", true).OfType<Telerik.WinControls.UI.RadTreeView>().FirstOrDefault()?.Nodes, "CSV Data", "Daily Data", "Own");
                if (series == null) return false;
                foreach (var symbol in Own) Node(series.Nodes, symbol).Checked = true;
                Press("btnOk");
                return true;
            });
            Menu(main, "mnuCreateLocalDataCharts_Click");

            Until(() => Charts(main).Count() == 2);
            foreach (var chart in Charts(main))
                Assert.Equal(BarStore.Read(chart.Symbol.Name).Select(b => b.Close), ChartCloses(chart, chart.StockChartX1.RecordCount));
            Assert.Equal(Own, Charts(main).Select(c => c.Symbol.Name).OrderBy(n => n));
            // One of them is the active chart, and File > Save Chart is on for it.
            Assert.Contains(main.ActiveChart, Charts(main));
            Assert.True(main.mnuFileSaveChart.Enabled);
        }

        // A local series of daily bars asked for its newest weeks, as a chart of it at 1 Week asks,
        // gives as many weeks as asked, the last one up to its newest day.
        [Fact]
        public void LocalDailySeriesGivesTheNewestWeeksAsked()
        {
            var main = Main();
            var source = OwnSeries(OwnBars(Temp("")));
            var weeks = main.DataManager.GetHistory("No Feed (Local Data)", new ManagerSymbol(Own[0], source), ManagerPeriodicity.Weekly, 1, 3);
            Until(() => weeks.IsCompleted);
            Assert.Equal(3, weeks.Result.Data.Count);
            Assert.Equal(BarStore.Read(Own[0]).Last().Close, weeks.Result.Data.Last().ClosePrice);
        }

        // An Excel sheet opens as a local-data chart; one with fewer than 3 records is refused.
        [Fact]
        public void ExcelSheetOpensAsAChart()
        {
            var main = Main();
            var chart = Excel(main, 5);
            Assert.Equal("TEST", chart.Symbol.Name);
            Assert.Equal(Closes.Take(5), ChartCloses(chart, chart.StockChartX1.RecordCount));
            Assert.Same(chart, Excel(main, 2));
        }

        // A right-button release on the chart's drawing, where a user's click lands, opens the chart's
        // menu once, also when its menus were bound again; a left one opens nothing.
        [Fact]
        public void RightClickOnTheChartOpensItsMenu()
        {
            var chart = Excel(Main(), 5);
            chart.BindContextMenuEvents();
            int opened = 0;
            Field<Telerik.WinControls.UI.RadContextMenu>(chart, "ctmLines").DropDownOpened += (s, e) => opened++;
            var surface = chart.StockChartX1.Controls[0];
            foreach (var button in new[] { MouseButtons.Left, MouseButtons.Right })
                Call(surface, "OnMouseUp", new MouseEventArgs(button, 1, 40, 40, 0));
            Assert.Equal(1, opened);
        }

        // The chart menu's Semi-Log Scale puts the chart control on the semi-log scale; clicked again, on the linear one.
        [Fact]
        public void SemiLogScaleSwitchesTheChartsScale()
        {
            var chart = Excel(Main(), 5);
            Menu(chart, "mnuViewScaleType_Click");
            Assert.Equal(STOCKCHARTXLib.ScaleType.stSemiLogScale, chart.StockChartX1.ScaleType);
            Menu(chart, "mnuViewScaleType_Click");
            Assert.Equal(STOCKCHARTXLib.ScaleType.stLinearScale, chart.StockChartX1.ScaleType);
        }

        // The chart menu's Popout Chart shows the chart in a window of its own; closing the window gives
        // the chart back to its tab, in place of the label that kept its place.
        [Fact]
        public void PopoutChartShowsTheChartAndClosingGivesItBack()
        {
            var chart = Excel(Main(), 5);
            var tab = chart.Parent;
            Menu(chart, "mnuPopoutChart_Click");
            var popout = Application.OpenForms.OfType<frmPopoutChart>().Single();
            Assert.True(popout.Visible);
            Assert.Same(popout, chart.Parent);
            popout.Close();
            Assert.Equal(new Control[] { chart }, tab.Controls.Cast<Control>());
        }

        // With a chart and the Quote List on one link colour, a click on another symbol's row, in
        // its Bid cell, moves the chart to that symbol.
        [Fact]
        public void QuoteListRowClickMovesTheLinkedChart()
        {
            var main = Main("IBDataFeed");
            main.Visible = true;
            Call(main, "AddNewWatch", false);
            var watch = Behind.Watch(main, "Quote Lists");
            foreach (var symbol in new[] { "AAPL", "MSFT" })
                Type(watch, symbol);
            // Create Live Data Chart on the first row, the symbol and bars picked in its dialog.
            var dock = Field<Telerik.WinControls.UI.Docking.RadDock>(watch, "_dataManagerRadDock");
            Call(watch, "CreateChart", dock, null, null, true, new ChartSelection { Symbol = new ManagerSymbol("AAPL"), Periodicity = ManagerPeriodicity.Daily, BarInterval = 1, BarsCount = 20 });
            ctlChart Chart() => dock.DockWindows.SelectMany(w => w.Controls.OfType<ctlChart>()).SingleOrDefault();
            Until(() => Chart() != null);
            var chart = Chart();
            chart.LinkColor = watch.LinkColor = System.Drawing.Color.FromArgb(255, 128, 128);
            var grid = Field<Telerik.WinControls.UI.RadGridView>(watch, "dgvPrices");
            var rows = grid.Controls.OfType<DataGridView>().Single();
            Click(grid, rows.GetCellDisplayRectangle(rows.Columns["Bid"].Index, RowShowing(grid, "MSFT"), false).Location + new System.Drawing.Size(5, 5));
            Until(() => Chart()?.Symbol.Name == "MSFT");
        }

        // A chart saved as a snapshot, closed and loaded from disk again has the same bars; it is
        // the active chart again once another chart's tab is closed.
        [Fact]
        public void SavedChartLoadsAgainWithItsBars()
        {
            var main = Main("IBDataFeed");
            var chart = Live(main, 20);
            var file = Temp(".chart");
            chart.SaveChart(file);
            ((Telerik.WinControls.UI.Docking.DockWindow)chart.Parent).Close();

            main.LoadChartFileFromDisk(new ChartCreateParams(NoFeed), file);

            Assert.NotSame(chart, main.ActiveChart);
            Assert.Equal("AAPL", main.ActiveChart.Symbol.Name);
            Assert.Equal(FileCloses(20), ChartCloses(main.ActiveChart, 20));

            // Another chart opens and its tab is closed: the loaded chart, shown again, is the active
            // one, and File > Save Chart as Image saves it.
            var loaded = main.ActiveChart;
            ((Telerik.WinControls.UI.Docking.DockWindow)Live(main, 20).Parent).Close();
            Assert.Same(loaded, main.ActiveChart);
            Assert.True(main.mnuFileSaveImage.Enabled);
            var png = Temp(".png");
            Answer<Form>(picker =>
            {
                IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));
                All(picker).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = png;
                All(picker).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            }, "Save");
            Menu(main, "mnuFileSaveImage_Click");
            Assert.True(File.Exists(png));
        }

        // A changed chart closed by its strip's button asks to save; Cancel,
        // or Yes and Cancel in the Save dialog, keep it open, File > Save Chart enabled, and No closes it; its symbol leaves the feed, and its
        // trade panel's handlers go with it.
        [Fact]
        public void ChangedChartAsksToSaveAndLeavesTheFeedWhenClosed()
        {
            // Loaded: the trade panel finds its symbol in the instrument database that Load makes.
            var main = Loaded(Main("IBDataFeed"));
            // The feed's count of QRX's subscribers (charts of other tests of this process may hold some).
            int Subscribers() => InteractiveBrokerDataFeed.Instance.GetActiveSymbols().SingleOrDefault(s => s.Name == "QRX")?.NumberOfSubscribers ?? 0;
            var before = Subscribers();
            var chart = Live(main, 20, "QRX");
            Menu(chart, "mnuTradingAndOrderRouting_Click");
            var panel = chart.Controls.Find("tlpChart", true).Single().Controls.OfType<Trading.Controls.TradingAndOrderRouting>().Single();
            IEnumerable<object> Hooked() => new[] { Field<Delegate>(main.DataManager, "NewQuote") }
                .Concat(new[] { "PositionUpdated", "OrderUpdated", "ConnectionChanged", "BrokerSettingsChanged" }.Select(e => Field<Delegate>(main.TradingManager, e)))
                .SelectMany(d => d?.GetInvocationList() ?? new Delegate[0]).Select(d => d.Target)
                .Concat(Field<IEnumerable<object>>(Trading.Base.TradingLink.Manager, "_tradingPanels"));
            Until(() => Subscribers() == before + 2);
            Assert.Contains(panel, Hooked());
            // The user inserts a simple moving average, its settings as they come: the chart has changes.
            Answer<Chart.ChartTools.TSIndicators.Forms.InsertIndicatorDialog>(dialog =>
            {
                var list = Field<Telerik.WinControls.UI.RadListView>(dialog, "lbIndicators");
                list.SelectedItem = list.Items.Single(i => i.Text == "Simple MA");
                Press("btnAdd");
                Menu(dialog, "btnInsert_Click");
                dialog.Close();
            });
            Menu(chart, "mnuInsertIndicator_Click");

            string asked = null;
            void Close(string button)
            {
                Answer<Form>(box =>
                {
                    asked = Field<string>(box, "msgbox_text");
                    Field<Button[]>(box, "buttons").Single(b => b?.Text == button).PerformClick();
                }, "Save chart");
                StripButtons((Telerik.WinControls.UI.Docking.DockWindow)chart.Parent).Single().PerformClick();
            }
            // Closed by the close button of its strip, as the user closes it; Cancel first keeps it, savable.
            main.Visible = true;
            Close("Cancel");
            Assert.Equal(new[] { chart }, Charts(main));
            Assert.True(Field<Telerik.WinControls.UI.RadMenuItem>(main, "mnuFileSaveChart").Enabled);
            // Yes, then Cancel in the Save dialog: nothing is written, and the chart stays.
            Answer<Form>(picker => picker.Close(), "Save");
            Close("Yes");
            Assert.Equal(new[] { chart }, Charts(main));
            Close("No");

            Assert.Equal("Save changes to chart QRX Daily?", asked);
            Assert.True(chart.IsDisposed);
            Assert.Empty(Charts(main));
            Until(() => Subscribers() == before);
            Assert.DoesNotContain(panel, Hooked());
            Assert.DoesNotContain(chart, Hooked());
        }

        // Insert Study lists its studies folded in their groups, a click on a group
        // unfolding it; a study's settings show their Source and MA Type drop-downs beside their labels,
        // and the source, MA type and Periods (one key typed over the number shown) picked there are
        // drawn: Bollinger Bands of the highs weighted over 8 (the highs rise by a constant step, where a
        // simple and a triangular average agree).
        [Fact]
        public void StudySettingsSourceAndMATypePickedAreDrawn()
        {
            var main = Main("IBDataFeed");
            var chart = Live(main, 30, "QRX");
            List<string> folded = null, unfolded = null;
            Answer<Chart.ChartTools.TSIndicators.Forms.InsertIndicatorDialog>(dialog =>
            {
                var list = Field<Telerik.WinControls.UI.RadListView>(dialog, "lbIndicators");
                List<string> Lines() => list.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                folded = Lines();
                Click(list, "\u25B8 Volatility");
                unfolded = Lines();
                Click(list, "Bollinger Bands");
                Answer<Chart.ChartTools.TSIndicators.Forms.UpdateIndicatorDialog>(settings =>
                {
                    var panel = settings.Controls.Find("IndicatorParamsPanel", true).Single();
                    foreach (var (name, pick) in new[] { ("Source", "QRX.high"), ("MA Type", "Weighted") })
                    {
                        var label = panel.Controls.OfType<Telerik.WinControls.UI.RadLabel>().Single(l => l.Text == name);
                        var box = (Telerik.WinControls.UI.RadDropDownList)panel.Controls[name];
                        Assert.Same(box, panel.GetChildAtPoint(new System.Drawing.Point(box.Left + 5, label.Top + label.Height / 2)));
                        box.HostedControl.SelectedIndex = box.Items.IndexOf(box.Items.Single(i => i.Text == pick));
                    }
                    var periods = ((Telerik.WinControls.UI.RadSpinEditor)panel.Controls["Periods"]).HostedControl.Controls.OfType<TextBox>().Single();
                    periods.SelectAll();
                    TypeKeys(periods, "8");
                    Press("btnAdd");
                });
                Menu(dialog, "btnInsert_Click");
                dialog.Close();
            });
            Menu(chart, "mnuInsertIndicator_Click");

            Assert.Equal(new[] { "\u25B8 Moving Averages", "\u25B8 Oscillators", "\u25B8 Momentum", "\u25B8 Volatility", "\u25B8 Volume", "\u25BE Chart-Only Studies", "Correlation Analysis ST" }, folded);
            Assert.Equal(new[] { "\u25BE Volatility", "Average True Range", "Bollinger Bands", "\u25B8 Volume" }, unfolded.Skip(3).Take(4));
            var x = chart.StockChartX1;
            var median = Enumerable.Range(0, x.SeriesCount).Select(i => x.get_SeriesName(i)).Single(n => n.EndsWith("Median"));
            Assert.Equal(Enumerable.Range(0, 8).Sum(j => x.GetValue("QRX.high", 30 - j) * (8 - j)) / 36, x.GetValue(median, 30), 6);
        }

        // The active chart is saved for the Saved Charts panel, which previews it; it is
        // exported to Excel and printed.
        [Fact]
        public void ActiveChartIsSavedExportedAndPrinted()
        {
            var main = Main("IBDataFeed");
            // The panel as the program docks it, its previews opening in the main window.
            main.AddChartsPanel(main.DockingManager);
            main.Visible = true;
            var chart = Live(main, 25);
            var saved = Path.Combine(Documents, "SavedCharts", "IB", "Daily Data", "Trend.rtchart");
            var xlsx = Temp(".xlsx");
            using (var panel = main.DockingManager.DockWindows.Single(w => w.Name == "ChartsPanel").Controls.OfType<SavedChartsPanel>().Single())
            {
                // The panel, its IB daily folder open, reads its folders again when the chart appears in one.
                panel.CreateControl();
                var tree = Field<Telerik.WinControls.UI.RadTreeView>(panel, "trvPortfolios");
                var ib = Node(tree.Nodes, "IB", "Daily Data").Parent;
                main.ActiveChart.SaveChart(saved);
                Until(() => ib.TreeView == null);
                // The user opens the new IB folder and its daily one by double-clicks: the chart is there.
                var folder = tree.Nodes.Single(n => n.Text == "IB");
                DoubleClick(folder);
                DoubleClick(folder = folder.Nodes.Single(n => n.Text == "Daily Data"));
                Assert.Contains(folder.Nodes, n => n.Text == "Trend");
                // Clicks on the folder's box and the chart's, then Preview: a folder takes no tick, the chart opens.
                Tick(folder);
                Tick(folder.Nodes.Single(n => n.Text == "Trend"));
                Field<Telerik.WinControls.UI.RadButton>(panel, "btnPreviewChart").PerformClick();
                Until(() => Charts(main).Count() == 2);
                Assert.Equal(new[] { "AAPL", "AAPL" }, Charts(main).Select(c => c.Symbol.Name));
            }
            main.ActiveChart.ExportToExcel(xlsx);
            Menu(main, "mnuFilePrint_Click");

            main.ImportChartFromExcel(xlsx, new ChartCreateParams(""));
            Assert.Equal(FileCloses(25), ChartCloses(main.ActiveChart, 25));
            var info = Trading.Base.Helpers.SerializationManager<ChartSaveInfo>.DeserializeBinary(File.ReadAllBytes(saved));
            Assert.Equal("AAPL", info.MainSymbol.Symbol.Name);
            Assert.Equal(25, info.MainSymbol.ChartSelection.BarsCount);
        }

        // An Excel chart of 5 bars, and a user study as LoadCustomIndicators reads it from the studies file,
        // in group Shorebirds, as New Study files it in the group picked for it.
        private static ctlChart Studied(frmMain main, string name, string formula)
        {
            var chart = Excel(main, 5);
            main.GetCustomIndicators().Add(new ItemWrapper(name, StoreItemType.CustomStudie, new RelativeStrengthFormula { Name = name, Formula = formula }));
            frmCustomIndicators.GroupRelationManager.Add("Shorebirds", name);
            return chart;
        }

        // A study of the Quant Script Studies list, its script changed through Edit Study (the study
        // kept in its group), inserted in the active chart, plots the new script's result.
        [Fact]
        public void QuantScriptStudyAppliesToTheActiveChart()
        {
            var main = Main();
            var chart = Studied(main, "Span", "HIGH - LOW");
            var studies = new frmCustomIndicators(main, chart.Manager.IndicatorsManager, chart);
            var list = Field<Telerik.WinControls.UI.RadListView>(studies, "lbIndicators");
            list.SelectedItem = list.Items.Single(i => i.Text == "Span");
            Assert.Empty(Answering(() => Menu(studies, "btnEdit_Click"), editor =>
            {
                Field<TextBox>(editor, "txtScript").Text = "(CLOSE - LOW) * 3";
                Field<Telerik.WinControls.UI.RadButton>(editor, "btnOK").PerformClick();
            }));
            list.SelectedItem = list.Items.Single(i => i.Text == "Span");
            Assert.Equal("Shorebirds", list.SelectedItem.Group.Text);
            Press("btnAdd");
            Menu(studies, "btnInsert_Click");

            Until(() => chart.StockChartX1.GetPanelBySeriesName("Span_#0_RESULT") > 0);
            Assert.Equal(Opens.Zip(Closes, (o, c) => (c - Math.Min(o, c) + 1) * 3).Take(5), Enumerable.Range(1, 5).Select(r => chart.StockChartX1.GetValue("Span_#0_RESULT", r)));
        }

        // A wizard study of Default, edited, is filed in Shorebirds picked with the keys (Down, then
        // Return) on the wizard's group box; its first and only variable, added in the wizard, is renamed through
        // Edit Selected Variable after a click on its row. Saved with Add To New Panel unticked, it stays unticked
        // in the main window's studies. A right click on a study group's line opens the group menu with
        // Edit Group and Delete Group (the group left open); Edit Group refuses a taken name, the group keeping
        // its own, and Delete Group moves the group's studies to Default.
        [Fact]
        public void QuantScriptStudyGroupIsDeletedFromItsMenu()
        {
            var main = Main();
            var chart = Studied(main, "Median", "(HIGH + LOW) / 2");
            main.GetCustomIndicators().Add(new ItemWrapper("Dunlin", StoreItemType.CustomWizardStudie, new RelativeStrengthFormula { Name = "Dunlin", CustomVariables = new List<Variable>() }));
            string[] menu = null, open = null, deleted = null;
            string script = null;
            int renamed = -1;
            var named = new List<string>();
            List<string> said = null, wizardSaid = null;
            Answer<frmCustomIndicators>(dialog =>
            {
                var list = Field<Telerik.WinControls.UI.RadListView>(dialog, "lbIndicators");
                list.SelectedItem = list.Items.Single(i => i.Text == "Wizard Study - Dunlin");
                Answer<frmIndicatorWizard>(wizard =>
                {
                    var grid = Field<Telerik.WinControls.UI.RadGridView>(wizard, "dgvVariables");
                    // A button of the wizard opens AddVarible (the name it shows kept), where the variable is named (a Momentum, when added) and OKed.
                    void Named(string button, string name)
                    {
                        Answer<AddVarible>(dialog =>
                        {
                            var functions = Field<Telerik.WinControls.UI.RadTreeView>(dialog, "trvFunctions");
                            functions.SelectedNode = functions.SelectedNode ?? functions.Nodes.SelectMany(n => n.Nodes).First(n => n.Text == "Momentum");
                            var box = Field<Telerik.WinControls.UI.RadTextBox>(dialog, "txbName");
                            named.Add(box.Text);
                            box.Text = name;
                            Field<Telerik.WinControls.UI.RadButton>(dialog, "btnOk").PerformClick();
                        });
                        Field<Telerik.WinControls.UI.RadButton>(wizard, button).PerformClick();
                    }
                    Named("btnAdd", "Knot");
                    Click(grid, grid.Controls.OfType<DataGridView>().Single().GetCellDisplayRectangle(0, 0, false).Location + new System.Drawing.Size(5, 5));
                    Named("btnEdit", "Tern");
                    renamed = RowShowing(grid, "Tern");
                    var keys = Field<Telerik.WinControls.UI.RadDropDownList>(wizard, "cmbGroupSave").HostedControl;
                    foreach (var (message, key) in new[] { (0x100, Keys.Down), (0x100, Keys.Return), (0x102, (Keys)'\r') })
                        Call(keys, "WndProc", Message.Create(keys.Handle, message, (IntPtr)key, IntPtr.Zero));
                    Field<Telerik.WinControls.UI.RadCheckBox>(wizard, "chkAddToNewPanel").Checked = false;
                    Field<Telerik.WinControls.UI.RadButton>(wizard, "btnOK").PerformClick();
                    script = wizard.RelativeStrengthFormula?.Formula;
                    if (wizard.DialogResult == DialogResult.None) wizard.Close();
                });
                wizardSaid = Answering(() => Menu(dialog, "btnEdit_Click"));
                string[] Lines() => list.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Click(list, "\u25BE Shorebirds", right: true);
                open = Lines();
                ToolStripItem[] Shown() => Field<ContextMenuStrip>(Field<Telerik.WinControls.UI.RadContextMenu>(dialog, "groupsMenu").DropDown, "_strip").Items.Cast<ToolStripItem>().ToArray();
                menu = Shown().Select(i => i.Text).ToArray();
                Answer<frmInputText>(d => { d.Controls.Find("txtText", true).Single().Text = "Default"; d.DialogResult = DialogResult.OK; });
                said = Answering(() => Shown().First(i => i.Text == "Edit Group").PerformClick());
                Click(list, "\u25BE Shorebirds", right: true);
                Shown().FirstOrDefault(i => i.Text == "Delete Group")?.PerformClick();
                deleted = Lines();
                dialog.Close();
            });
            Menu(chart, "mnuInsertCustomIndicator_Click");

            Assert.Empty(wizardSaid);
            Assert.Equal(new[] { "", "Knot" }, named);
            Assert.Equal(0, renamed);
            Assert.StartsWith("set Tern = Momentum(CLOSE, ", script);
            Assert.Equal(new[] { "\u25BE Default", "\u25BE Shorebirds", "Wizard Study - Dunlin", "Median" }, open);
            Assert.Equal(new[] { "Edit Group", "Delete Group", "Clone Study" }, menu);
            Assert.Equal(new[] { "Such group already exists!" }, said);
            Assert.Equal(new[] { "\u25BE Default", "Wizard Study - Dunlin", "Median" }, deleted);
            Assert.False(StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(main.GetCustomIndicators().Single(i => i.Name == "Dunlin")).AddToNewPanel);
        }

        // An expert advisor as its editor saves it, the alert messages left empty.
        private static ExpertAdvisor Advisor() => new ExpertAdvisor { Name = "Cross", BuyScript = "CLOSE > 11", SellScript = "CLOSE < 11", BuyAlertMessage = "", SellAlertMessage = "" };

        // An expert advisor ticked in the Expert Advisors dialog applies to the active chart; deleted in
        // the dialog, it comes off the chart.
        [Fact]
        public void ExpertAdvisorAppliesToTheActiveChart()
        {
            var main = Main();
            var chart = Excel(main, 5);
            var ea = Advisor();
            var dialog = new frmExpertAdvisors(new List<ItemWrapper> { new ItemWrapper(ea.Name, StoreItemType.ExpertAdviser, ea) }, main.ActiveChart);
            var list = Field<Telerik.WinControls.UI.RadCheckedListBox>(dialog, "lstEAs");
            list.Items[0].CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
            Menu(dialog, "cmdApply_Click");

            Assert.Equal(new[] { "Cross" }, chart.GetAppliedExpertAdvisors()["TEST"]);
            // Its signals are listed in the Status Panel, each with its side: the sheet's closes
            // are 10, 12, 11, 12, 18.
            var alerts = Field<OutputWindow>(main, "_outputControl").Controls[0].Controls.Cast<TabPage>()
                .SelectMany(p => ((ListView)p.Controls[0]).Items.Cast<ListViewItem>()).Select(i => i.SubItems[1].Text).Where(t => t.StartsWith("Cross"));
            Assert.Equal(new[] { "Cross (TEST): Buy", "Cross (TEST): Buy", "Cross (TEST): Buy", "Cross (TEST): Sell" }, alerts.OrderBy(t => t));

            Assert.Equal(new[] { "Are you sure you want to delete 'Cross' ?" }, Answering(() => Call(dialog, "DeleteExpertAdvisor", list.Items[0])));
            Assert.DoesNotContain("Cross", chart.GetAppliedExpertAdvisors().SelectMany(s => s.Value));
        }

        // Show Consensus Report shows the report panel of the active chart; Go there reports
        // the signals of the expert advisor picked over the chart's last bars.
        [Fact]
        public void ConsensusReportShowsTheAdvisorsSignals()
        {
            var main = Main();
            var chart = Excel(main, 5);
            main.ExpertAdvisors.Add(new ItemWrapper("Cross", StoreItemType.ExpertAdviser, Advisor()));
            using (var screen = new Form())
            {
                // On screen: the main window itself would run Load and its licence check.
                screen.Controls.Add(chart);
                screen.Show();
                Menu(main, "mnuConsensusReport_Click");
                Assert.True(chart.ConsensusIsVisible);
                Field<Telerik.WinControls.UI.RadDropDownList>(chart, "cmbConcensuEA").SelectedIndex = 1;
                Menu(chart, "btnConsensuGo_Click");

                var report = Field<RichTextBox>(chart, "rtbConsensus");
                Until(() => report.Text != "");
                Assert.StartsWith("The 'Cross' expert advisor generated 3 bullish signals and 1 bearish signal within the previous 10 bars:", report.Text);
            }
        }

        // Pattern recognition marks the engulfing bar.
        [Fact]
        public void PatternRecognitionMarksTheEngulfingBar()
        {
            var main = Main();
            Assert.Equal(1, Excel(main, 5).RunPatternRecognition());
        }

        // An alert message whose first ']' comes before its '[' still gets its [buy|sell] choice.
        [Fact]
        public void AlertMessageWithAnEarlierClosingBracketIsParsed()
        {
            var ea = new ExpertAdvisor { Name = "Cross", BuyAlertMessage = "a] [up|down]", SellAlertMessage = "a] [up|down]" };

            Assert.Equal("a] up", ea.ParseMessage(AlertSide.Buy));
            Assert.Equal("a] down", ea.ParseMessage(AlertSide.Sell));
        }
    }
}
