using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonObjects;
using LocalBarFiles;
using M4.Data_Feed.InteractiveBroker;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Xunit;
using static M4.Tests.Behind;

namespace M4.Tests
{
    // The Market Scanner runs a scanner of the Setup Panel over the IB feed's history and
    // marks, in the scanner's column, the symbols for which the column's script holds on the newest bar.
    public class ScannerTests
    {

        /// <summary>Between AAPL's and MSFT's newest closes.</summary>
        private static double Level => (BarStore.Last("AAPL").Close + BarStore.Last("MSFT").Close) / 2;

        /// <summary>ZENO's bars (AAPL's days) close over the level, but for the newest ones, under it.</summary>
        private static void Zeno(int under)
        {
            var bars = BarStore.Read("AAPL");
            File.WriteAllLines(Path.Combine(BarFolder, "ZENO.csv"), new[] { "Date,Open,High,Low,Close,Volume" }.Concat(bars.Select((b, i) =>
                string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd},{1},{1},{1},{1},1000", b.Date, i < bars.Count - under ? Level + 1 : Level - 1))));
        }

        /// <summary>The shown Market Scanner, its scanner "Above" (column Over: CLOSE over the level, for AAPL, MSFT
        /// and ZENO) run by Run, live or up to now, once primed (what the user does while it primes, done).</summary>
        private static ctlScanner Run(frmMain main, bool live, Action<ctlScanner> priming = null)
        {
            ThisThread.Until(() => InteractiveBrokerDataFeed.Instance.LoggedIn);
            var scanner = Saved(main);
            Field<RadDropDownList>(scanner, "cmbGroups").SelectedIndex = 0; // Default
            Field<RadDropDownList>(scanner, "cmbDataItems").SelectedIndex = 0;
            Field<RadDropDownList>(scanner, "cmbPeriodicity").SelectedIndex = (int)ManagerPeriodicity.Daily;
            Field<RadRadioButton>(scanner, live ? "radioLive" : "radioHistorical").IsChecked = true;
            Field<RadDateTimePicker>(scanner, "dtpEndDate").Value = DateTime.Now;
            Call(scanner, "RunClick", null, null);
            priming?.Invoke(scanner);
            ThisThread.Until(() => Field<RadLabel>(scanner, "lblInfo").Text == ""); // done priming
            return scanner;
        }

        /// <summary>The shown Market Scanner, its scanner "Above" set up by its Setup Panel's Add New: in the dialog, the
        /// name, the feed IB, the column Over and its script, and AAPL, MSFT and ZENO ticked in the user's list "Scan list"
        /// (a custom list of the IB feed, kept as the symbols tree keeps it), then OK.</summary>
        private static ctlScanner Saved(frmMain main)
        {
            Save(Path.Combine("Portfolios", "IB", "Scan list.xml"), new Portfolio { Name = "Scan list", Categories = new List<PortfolioCategory> { new PortfolioCategory { Name = "Stocks",
                Symbols = new[] { "AAPL", "MSFT", "ZENO" }.Select(s => new PortfolioSymbol { Name = s, ProviderName = "IB" }).ToList() } } });
            main.Show();
            Call(main, "mnuScanner_Click", null, null);
            var scanner = main.MktScannerWindows.Values.Single();
            var table = (ToolWindow)scanner.Parent; // its tab picked, as the user picks it: the scanner is shown
            table.DockManager.ActiveWindow = table;
            var setup = Field<ctlScannerSetupPanel>(scanner, "_setupPanel");
            if (Field<RadListView>(setup, "lvItems").Items.Any(i => i.Text == "Above")) // saved by an earlier test of this run: deleted as the user deletes it
            {
                Click(Field<RadListView>(setup, "lvItems"), "Above");
                Assert.Equal(new[] { "Delete selected item?", "Deleted" }, ThisThread.Answering(() => Field<RadButton>(setup, "btnDelete").PerformClick()));
            }
            var shown = ThisThread.Answering(() => Field<RadButton>(setup, "btnAddNew").PerformClick(), dialog =>
            {
                Field<TextBox>(dialog, "txtName").Text = "Above";
                Field<ComboBox>(dialog, "cmbFeed").SelectedItem = "IB";
                Field<DataGridView>(dialog, "grdColumns").Rows.Add("Over", "CLOSE > " + Level.ToString(CultureInfo.InvariantCulture));
                var live = Field<List<ctlSymbolsTreePanel>>(Field<ctlSymbolsPanel>(dialog, "symbolsPanel"), "_symbolTrees")[0];
                var category = Node(Field<RadTreeView>(live, "trvPortfolios").Nodes, "Custom Lists", "IB", "Scan list", "Stocks");
                foreach (var symbol in new[] { "AAPL", "MSFT", "ZENO" })
                    Tick(Node(category.Nodes, symbol));
                dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<RadButton>().Single(b => b.Text == "OK").PerformClick();
            });
            Assert.Equal(new[] { "Added" }, shown);
            return scanner;
        }

        [Fact]
        public void RunMarksTheSymbolsItsScriptHoldsFor()
        {
            using (ThisThread.Install())
            using (var main = Loaded("IBDataFeed"))
            {
                Zeno(2); // ZENO closed over the level on its older bars only.
                var scanner = Run(main, false);
                var grid = Field<RadGridView>(scanner, "grdResults");
                Assert.Equal(new[] { "AAPL", "MSFT", "ZENO" }, grid.Rows.Select(r => r.Cells["Symbol"].Value).ToArray());
                Assert.Null(grid.Rows[0].Cells["Over"].Value);
                Assert.Equal(BarStore.Last("MSFT").Date.ToString(), grid.Rows[1].Cells["Over"].Value); // its newest bar's time
                Assert.Null(grid.Rows[2].Cells["Over"].Value);
            }
        }

        // Run again while the scanner primes, the stop confirmed once a symbol is primed and no
        // periodicity picked: the priming ends with the rows of the symbols primed before the stop.
        [Fact]
        public void StoppedWhilePrimingShowsTheSymbolsPrimed()
        {
            using (ThisThread.Install())
            using (var main = Loaded("IBDataFeed"))
            {
                var scanner = Run(main, false, priming =>
                {
                    var rows = Field<RadGridView>(priming, "grdResults").Rows;
                    bool First(Form box) { Field<Button[]>(box, "buttons")[0].PerformClick(); return true; }
                    ThisThread.Answer<Form>(box => rows.Count > 0 && First(box), "Continue?");
                    ThisThread.Answer<Form>(First, "Error");
                    Field<RadDropDownList>(priming, "cmbPeriodicity").SelectedIndex = -1;
                    Call(priming, "RunClick", null, null);
                });
                Assert.InRange(Field<RadGridView>(scanner, "grdResults").Rows.Count, 1, 2);
            }
        }

        // A live run takes each symbol's quote (IB's, one a subscription, at the newest close) as a new bar, shown in
        // its row: MSFT's, over the level, marks its cell with the bar's time, AAPL's and ZENO's don't. A click on ZENO's
        // Start cell stops its signals: its next quote, over the level now, marks nothing; a second click lets its next
        // one mark it.
        [Fact]
        public void LiveRunMarksQuotesButNotThoseOfAStoppedSymbol()
        {
            using (ThisThread.Install())
            using (var main = Loaded("IBDataFeed"))
            {
                Zeno(int.MaxValue);
                var scanner = Run(main, true);
                var grid = Field<RadGridView>(scanner, "grdResults");
                (DateTime date, double close) Taken(string symbol) // the bar its newest quote made, today's or later
                {
                    var alert = scanner.GetTSAlertObject(new ManagerSymbol(symbol))[0];
                    DateTime date = default(DateTime);
                    double open = 0, high = 0, low = 0, close = 0;
                    long volume = 0;
                    alert.GetRecordByIndex(alert.RecordCount, ref date, ref open, ref high, ref low, ref close, ref volume);
                    return (date, close);
                }
                ThisThread.Until(() => new[] { "AAPL", "MSFT", "ZENO" }.All(s => Taken(s).date > DateTime.Today));
                Assert.Equal(Taken("MSFT").date.ToString(), grid.Rows[1].Cells["Trade Time"].Value);
                Assert.Equal(new object[] { null, grid.Rows[1].Cells["Trade Time"].Value, null }, grid.Rows.Select(r => r.Cells["Over"].Value).ToArray());

                void ClickStartAndQuote(Func<bool> quoted) // clicks ZENO's Start cell, then gets ZENO a new quote: subscribed anew once unsubscribed
                {
                    var cells = grid.Controls.OfType<System.Windows.Forms.DataGridView>().Single();
                    var start = cells.GetCellDisplayRectangle(grid.Columns["Start"].Index, RowShowing(grid, "ZENO"), false);
                    Click(grid, start.Location + new System.Drawing.Size(start.Width / 2, start.Height / 2));
                    var unsubscribed = false;
                    main.DataManager.SymbolUnsubscribed += (feed, symbol) => unsubscribed = true;
                    main.DataManager.UnSubscribe("IB", new ManagerSymbol("ZENO"));
                    ThisThread.Until(() => unsubscribed);
                    main.DataManager.Subscribe("IB", new ManagerSymbol("ZENO"));
                    ThisThread.Until(quoted);
                }
                Zeno(0);
                ClickStartAndQuote(() => Taken("ZENO").close == Level + 1);
                Assert.Null(grid.Rows[2].Cells["Over"].Value);
                ClickStartAndQuote(() => grid.Rows[2].Cells["Over"].Value != null);
                Assert.Equal(Taken("ZENO").date.ToString(), grid.Rows[2].Cells["Over"].Value);
            }
        }

        // The Setup Panel's Task To Scheduler for the saved scan, its dialog answered with a name and OK,
        // puts a MarketScanner event of that scan under that name in the Scheduler.
        [Fact]
        public void TaskToSchedulerAddsTheScansEvent()
        {
            using (ThisThread.Install())
            using (var main = Loaded("IBDataFeed"))
            {
                var panel = Field<ctlScannerSetupPanel>(Saved(main), "_setupPanel");
                var list = Field<RadListView>(panel, "lvItems");
                Click(list, "Above");
                var messages = ThisThread.Answering(() => Field<RadButton>(panel, "btnSchedule").PerformClick(), dialog =>
                {
                    Field<RadTextBox>(dialog, "txbName").Text = "Above Dawn";
                    Field<RadButton>(dialog, "btnOk").PerformClick();
                });
                list.SelectedItem = null; // the panel hears the scanners' saves after its window has gone: with no selection it previews none
                var task = ctlScheduler.GInstance.GetSaveData().SingleOrDefault(t => t.ScheduleInfo.EventName == "Above Dawn");
                Assert.True(task != null, string.Join(" | ", messages));
                Assert.Equal((ComponentType.MarketScanner, "Above"), (task.ComponentType, task.ItemName));
            }
        }
    }
}
