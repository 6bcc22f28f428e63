using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using CommonObjects;
using M4.Forms;
using M4.Forms.Styling;
using M4.Watch;
using OfficeOpenXml;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Xunit;
using static M4.Tests.Behind;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    // Jobs of the main window's modules and tools, run through 005's own classes as
    // frmMain creates them after a passed licence check.
    public class MainWindowTests
    {

        // Answers the next message box with this caption.
        private static void AnswerMessage(string caption, DialogResult result) =>
            Answer<Form>(box => box.DialogResult = result, caption);

        private static void Click(Control form, string button) => ((IButtonControl)form.Controls.Find(button, true).Single()).PerformClick();

        private static System.Configuration.ApplicationSettingsBase Settings => UserSettings();

        // Closing asks whether to save the workspace; Cancel keeps the window, No stops the
        // feeds and saves the settings and the scheduler items. A chart with changes, its tab
        // after Chat & Media's, asks to save them: its Cancel keeps the window too.
        [Fact]
        public void ClosingAsksThenStopsTheFeedsOrStaysOpen()
        {
            var key = Settings["LSTR"];
            Settings["LSTR"] = new string('K', 47); // the key the passed check read
            try
            {
                using (var main = Behind.Loaded("IBDataFeed"))
                {
                    Started(main);
                    var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    Answer<frmMainCloseDialog>(d => Click(d, "btnCancel"));
                    Call(main, "frmMain_FormClosing", main, closing);
                    Assert.True(closing.Cancel);
                    Assert.NotNull(main.DataManager);

                    var chart = ChartsTests.Live(main, 20);
                    Answer<frmCustomIndicators>(d => d.Close()); // Insert Custom Indicator, closed: the chart has changes
                    Call(chart, "mnuInsertCustomIndicator_Click", null, null);
                    Settings["ChatServerAddress"] = "127.0.0.1:" + WebServices.ChatServer.DefaultPort;
                    Call(main, "mnuChat_Click", null, null); // its tab comes first, before the chart's
                    Assert.Equal(new[] { "ctlChat", "ctlChart" }, main.DockingManager.DockWindows.Select(w => w.Controls[0]).Where(c => c is ctlChat || c is ctlChart).Select(c => c.GetType().Name));
                    void AnswerSaveChart(string button) => Answer<Form>(box => Field<Button[]>(box, "buttons").Single(b => b?.Text == button).PerformClick(), "Save chart");
                    closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    Answer<frmMainCloseDialog>(d => Click(d, "btnNo"));
                    AnswerSaveChart("Cancel");
                    Call(main, "frmMain_FormClosing", main, closing);
                    Assert.True(closing.Cancel);
                    Assert.NotNull(main.DataManager);

                    closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    Answer<frmMainCloseDialog>(d => Click(d, "btnNo"));
                    AnswerSaveChart("No");
                    Call(main, "frmMain_FormClosing", main, closing);
                    Assert.False(closing.Cancel);
                    Assert.Null(main.DataManager);
                    Assert.True(File.Exists(Path.Combine(Documents, main.RS_SCHEDULER_ITEMS)));
                }
            }
            finally
            {
                Settings["LSTR"] = key;
                Settings.Save();
            }
        }

        // The Status Panel's lines (connection status, messages, alerts).
        private static string[] Status(frmMain main) =>
            ((Control)typeof(frmMain).GetField("_outputControl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(main))
                .Controls[0].Controls.Cast<Control>().SelectMany(p => p.Controls.OfType<ListView>()).SelectMany(l => l.Items.Cast<ListViewItem>()).Select(i => i.SubItems[1].Text).ToArray();

        // What Load does with no workspace from the login: the default tabs and modules.
        private static frmMain DefaultLayout()
        {
            var main = Behind.Loaded("IBDataFeed", "JALVANEX");
            Call(main, "MnuMyBlotter_Click", null, null);
            Call(main, "mnuShowScheduler_Click", null, null);
            Call(main, "AddNewWatch", false);
            main.BacktestRun();
            Call(main, "AddNewWatch", true);
            Call(main, "mnuShowLsTradePanel_Click", null, null);
            Call(main, "MnuMyBlotter_Click", null, null);
            Call(main, "mnuRelativeStrength_Click", null, null);
            main.OpenJALVANEX(null, null);
            foreach (var window in main.DockingManager.DockWindows)
                main.DockingManager.ActiveWindow = window;
            Started(main);
            main.Visible = true;
            return main;
        }

        private static readonly string[] DefaultTabs = { "Loop Trading Systems", "My Blotter", "Portfolio Trading Systems", "Quote Lists", "RRGs", "Scheduler", "Scripted Alerts", "Status Panel", "Trade Panel" };

        private static string[] Tabs(frmMain main) => main.DockingManager.DockWindows.Select(w => w.Text.Split(' ')[0] == "Status" ? "Status Panel" : w.Text).ToArray();

        private static string Module(frmMain main, string tab) => ((RadDock)main.DockingManager.DockWindows.Single(w => w.Text == tab).Controls[0]).DockWindows.Single().Text;

        // Load lays out the default tabs, each with its module, and none fails.
        [Fact]
        public void LoadLaysOutTheDefaultTabs()
        {
            using (var main = DefaultLayout())
            {
                Assert.Equal(DefaultTabs, Tabs(main).OrderBy(t => t));
                Assert.Equal("Quote List 1", Module(main, "Quote Lists"));
                Assert.Equal("Loop Trading System 1", Module(main, "Loop Trading Systems"));
                Assert.DoesNotContain(Status(main), line => line.StartsWith("Failed"));
                // The selected tab shows its page alone, at start and on each module's tab, and the module's own
                // window, with its panels docked beside it, fills the page.
                Assert.Equal(new[] { main.DockingManager.ActiveWindow }, main.DockingManager.DockWindows.Where(w => w.Visible));
                foreach (var (tab, own) in new[] { ("Quote Lists", "Watch"), ("Loop Trading Systems", "Watch"), ("Portfolio Trading Systems", "Portfolio Matrix"), ("RRGs", "Watch") })
                {
                    var page = ModuleDock(main, tab);
                    Assert.Equal(new[] { main.DockingManager.ActiveWindow }, main.DockingManager.DockWindows.Where(w => w.Visible));
                    var shown = page.DockWindows.Where(w => w.Visible).ToList();
                    Assert.Contains(shown, w => w.Text == own);
                    Assert.True(shown.Sum(w => w.Width * w.Height) > page.Width * page.Height * 3 / 4, tab);
                }
            }
        }

        // A workspace saved from one window is laid out again in another, symbols and all, and
        // again in that same window while its quotes come.
        [Fact]
        public void WorkspaceSavedIsLoadedBack()
        {
            var file = Path.Combine(TempFolder(), "layout.work");
            string[] saved;
            using (var main = DefaultLayout())
            {
                Type(Behind.Watch(main, "Quote Lists"), "MSFT");
                main.WriteOutput("IQ Feed connected", OutputIcon.Established, OutputType.ConnectionStatus);
                saved = Tabs(main);
                WorkSpaceSaveLoadHandler.SaveWorkspace(file, main.DockingManager);
            }
            using (var main = Behind.Loaded("IBDataFeed", "JALVANEX"))
            {
                main.Visible = true;
                Call(main, "LoadWorkspace", file);

                Assert.Equal(saved, Tabs(main));
                Assert.Equal(new[] { main.DockingManager.ActiveWindow }, main.DockingManager.DockWindows.Where(w => w.Visible));
                Assert.Equal("Quote List 1", Module(main, "Quote Lists"));
                Until(() => Records(Behind.Watch(main, "Quote Lists")).Any(r => r.Symbol == "MSFT"));
                Assert.Contains("MSFT", Records(Behind.Watch(main, "Quote Lists")).Select(r => r.Symbol));
                Assert.DoesNotContain(Status(main), line => line.StartsWith("Failed"));
                // The Status Panel's title carries its count: it gets its lines back all the same.
                var panel = main.DockingManager.DockWindows.Single(w => w.Text.StartsWith("Status Panel"));
                Assert.Same(Field<Control>(main, "_outputControl"), panel.Controls.Cast<Control>().Single());

                // Loaded again into the same window while a symbol just typed waits for its last price (the
                // newest bar's, a second away): the closed Quote List, still subscribed, gets it and changes
                // its row. This handler comes after the closed list's: when it sees the quote, so has the list.
                var quoted = false;
                main.DataManager.NewQuote += (feed, quote) => quoted |= quote.Symbol.Name == "AAPL" && quote.Timestamp < DateTime.Today;
                Type(Behind.Watch(main, "Quote Lists"), "AAPL");
                Call(main, "LoadWorkspace", file);
                Until(() => quoted);
                Assert.DoesNotContain(Status(main), line => line.Contains("Exception"));
                // The reloaded list shows the last price, though its subscription's quotes come before it is in its window.
                Until(() => Records(Behind.Watch(main, "Quote Lists")).Single(r => r.Symbol == "MSFT").Last > 0);
                Assert.Equal(LocalBarFiles.BarStore.Last("MSFT").Close, Records(Behind.Watch(main, "Quote Lists")).Single(r => r.Symbol == "MSFT").Last);
            }
        }

        // A workspace file holding a type that a workspace never holds (here as a window's tag) is refused
        // on load, as an unreadable file is.
        [Fact]
        public void WorkspaceHoldingAForeignTypeIsRefused()
        {
            var file = Path.Combine(TempFolder(), "foreign.work");
            var item = new WorkspaceItem();
            item.ObjectInfos.Add(Guid.NewGuid(), new ObjectInfo("Quote Lists", new Version(1, 0), DockState.TabbedDocument, "Quote Lists"));
            item.Save(file);
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => new WorkspaceItem().Load(file));
        }

        // Symbols typed into a Quote List show the feed's last prices; an unknown one gets none.
        // A double-click on the blank row's Symbol cell shows the edit box over that cell. A clicked
        // row stays selected through a quote that changes more than three of its fields.
        [Fact]
        public void QuoteListShowsTheFeedsQuotesAndNoneForAnUnknownSymbol()
        {
            using (var main = DefaultLayout())
            {
                var watch = Behind.Watch(main, "Quote Lists");
                foreach (var symbol in new[] { "AAPL", "NOSUCH" })
                    Type(watch, symbol);

                var grid = Field<RadGridView>(watch, "dgvPrices");
                var rows = grid.Controls.OfType<DataGridView>().Single();
                var cell = rows.GetCellDisplayRectangle(rows.Columns["Symbol"].Index, rows.RowCount - 1, false);
                var at = cell.Location + new System.Drawing.Size(5, 5);
                // The pointer on the cell, then the button pressed twice (the grid finds the cell under the pointer).
                Mouse(rows, at, 0x201, 0x202, 0x203, 0x202);
                var box = Field<RadTextBox>(watch, "txtEditSymbol");
                Assert.Same(box, grid.GetChildAtPoint(at));
                Assert.Equal(cell, box.Bounds);
                Assert.Same(Records(watch).Single(r => r.IsBlank()), box.Tag);
                box.Text = "MSFT";
                Call(watch, "txtEditSymbol_PreviewKeyDown", box, new PreviewKeyDownEventArgs(Keys.Enter));
                Until(() => Records(watch).Count(r => r.Last > 0) == 2);
                Assert.DoesNotContain(Status(main), line => line.Contains("Exception"));

                Assert.Equal(LocalBarFiles.BarStore.Last("AAPL").Close, Records(watch).Single(r => r.Symbol == "AAPL").Last);
                Assert.Equal(LocalBarFiles.BarStore.Last("MSFT").Close, Records(watch).Single(r => r.Symbol == "MSFT").Last);
                Assert.Equal(0, Records(watch).Single(r => r.Symbol == "NOSUCH").Last);

                // A row clicked, then a quote that changes more than three of its fields (one notice
                // of all its fields): the row stays selected and shows the new price.
                int symbolColumn = Field<GridViewColumn>(watch, "_clmnSymbol").Index, lastColumn = Field<GridViewColumn>(watch, "_clmnLast").Index;
                var row = rows.Rows.Cast<DataGridViewRow>().Single(r => "AAPL".Equals(r.Cells[symbolColumn].FormattedValue)).Index;
                Behind.Click(grid, rows.GetCellDisplayRectangle(lastColumn, row, false).Location + new System.Drawing.Size(5, 5));
                var selected = grid.SelectedRows.Single();
                Assert.True(rows.Rows[row].Selected);
                Call(watch, "OnNewQuote", watch.SelectedFeedKey, new WrappedQuote("AAPL", 99.5, 7, DateTime.Now, 99.75, 3, 99.25, 4));
                Assert.Equal(new[] { selected }, grid.SelectedRows);
                Assert.Same(selected, grid.CurrentRow);
                Assert.Equal(Records(watch).Single(r => r.Symbol == "AAPL").FormatValue(99.5), rows.Rows[row].Cells[lastColumn].FormattedValue);
            }
        }

        // A Scheduler task runs when the timer finds its time has come, and not before; its row's Manage
        // cell clicked at Run's place runs it, at Delete's place removes it.
        [Fact]
        public void ScheduledTaskRunsAtItsTime()
        {
            using (var main = Behind.Loaded("IBDataFeed"))
            {
                // The program's window is shown: the download's thread writes to its Status Panel and Scheduler through Invoke.
                main.Show();
                var folder = TempFolder();
                SchedulerEventInfo Download(string name, DateTime time) => new SchedulerEventInfo
                {
                    ComponentType = ComponentType.SymbolsDownload, ItemName = "Instruments",
                    ScheduleInfo = new EventSchedule { EventName = name, Time = time, TimeFrame = new TimeFrame(1, ManagerPeriodicity.Daily) },
                    ItemData = new List<StructuredSymbol> { new StructuredSymbol("IB", new ManagerSymbol("AAPL")
                        { Source = new PortfolioSymbol { Name = "AAPL", ProviderName = "IB", TimePeriod = TimePeriod.Daily, FilePath = Path.Combine(folder, name, "AAPL.idx") } }, "IB", "AAPL") }
                };
                main.AddTaskToScheduler(Download("Now", DateTime.Now));
                main.AddTaskToScheduler(Download("Later", DateTime.Now.AddHours(2)));

                Call(ctlScheduler.GInstance, "checkForTime_Elapsed", null, null);

                Until(() => File.Exists(Path.Combine(folder, "Now", "AAPL.idx")));
                Assert.True(File.Exists(Path.Combine(folder, "Now", "AAPL.idx")));
                Assert.False(Directory.Exists(Path.Combine(folder, "Later")));

                var grid = Field<RadGridView>(ctlScheduler.GInstance, "grdScheduler");
                void ClickManage(int x) // Run is placed at x 75, Delete at 27 (and View, at 5, is hidden on a download's row)
                {
                    var cell = grid.Controls.OfType<DataGridView>().Single().GetCellDisplayRectangle(0, RowShowing(grid, "Later"), false);
                    Assert.Empty(Answering(() => Behind.Click(grid, new System.Drawing.Point(cell.Left + x, cell.Top + 8))));
                }
                ClickManage(80);
                Until(() => File.Exists(Path.Combine(folder, "Later", "AAPL.idx")));
                Assert.True(File.Exists(Path.Combine(folder, "Later", "AAPL.idx")));
                ClickManage(32);
                Assert.Equal(new[] { "Now" }, grid.Rows.Select(r => r.Cells["Event Name"].Value));
            }
        }

        // Scheduler items holding a type that they never hold (here as an item's data) are refused at start, as
        // an unreadable file is: no item is added, and the Status Panel tells why.
        [Fact]
        public void SchedulerItemsHoldingAForeignTypeAreRefused()
        {
            var main = Behind.MainWindow("IBDataFeed");
            var file = Path.Combine(Documents, main.RS_SCHEDULER_ITEMS);
            SchedulerEventInfo Item(string name, object data) => new SchedulerEventInfo
            {
                ComponentType = ComponentType.SymbolsDownload, ItemName = "Instruments", ItemData = data,
                ScheduleInfo = new EventSchedule { EventName = name, TimeFrame = new TimeFrame(1, ManagerPeriodicity.Daily) }
            };
            using (var stream = File.Create(file))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new List<SchedulerEventInfo>
                {
                    Item("Download", new List<StructuredSymbol> { new StructuredSymbol("IB", new ManagerSymbol("AAPL") { Source = new PortfolioSymbol { Name = "AAPL", ProviderName = "IB" } }, "IB", "AAPL") }),
                    Item("Foreign", new Version(1, 0))
                });
            try
            {
                using (Behind.Loaded(main))
                {
                    Assert.Empty(Field<ctlScheduler>(main, "_scheduler").GetSaveData());
                    Assert.Contains(Status(main), line => line.Contains("SerializationException"));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        // A line typed in Chat & Media reaches the other people on the chat server.
        [Fact]
        public void ChatSendsATypedLineToTheOthers()
        {
            using (var main = Behind.MainWindow())
            using (var other = new System.Net.Sockets.TcpClient("127.0.0.1", WebServices.ChatServer.DefaultPort))
            {
                Settings["ChatServerAddress"] = "127.0.0.1:" + WebServices.ChatServer.DefaultPort; // whatever an older run saved
                Call(main, "mnuChat_Click", null, null);
                var chat = main.DockingManager.DockWindows.Single(w => w.Text == "Chat && Media").Controls[0];
                All(chat).OfType<TextBox>().Single().Text = "Buy the dip?";
                Call(chat, "Send"); // as its Send button or Enter does

                other.ReceiveTimeout = 5000;
                Assert.Equal("Buy the dip?", new StreamReader(other.GetStream()).ReadLine());
            }
        }

        // A module tab's right-click menu adds a module (named in its dialog), renames it and deletes it.
        [Fact]
        public void ModuleTabMenuAddsRenamesAndDeletesAModule()
        {
            using (var main = DefaultLayout())
            {
                var modules = (RadDock)main.DockingManager.DockWindows.Single(w => w.Text == "Quote Lists").Controls[0];
                var loops = (RadDock)main.DockingManager.DockWindows.Single(w => w.Text == "Loop Trading Systems").Controls[0];
                void RightClick(string module) => Call(main, "TabStripItem_Click", modules.DockWindows.Concat(loops.DockWindows).Single(w => w.Text == module).TabStripItem, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));

                RightClick("Quote List 1");
                Answer<M4.Forms.frmModuleInfo>(d => Click(d, "btnOk"));
                Call(main, "mnuAddModule_Click", null, null);
                Assert.Equal(new[] { "Quote List 2", "Quote List 1" }, modules.DockWindows.Select(w => w.Text));
                Assert.True(modules.DockWindows.First().Visible); // the new module is the page shown

                RightClick("Quote List 2");
                Answer<frmInputText>(d => { d.Controls.Find("txtText", true).Single().Text = "Tech"; Click(d, "btnOk"); });
                Call(main, "mnuEditModule_Click", null, null);
                Assert.Equal(new[] { "Tech", "Quote List 1" }, modules.DockWindows.Select(w => w.Text));

                Call(main, "mnuDeleteModule_Click", null, null);
                Assert.Equal(new[] { "Quote List 1" }, modules.DockWindows.Select(w => w.Text));
                Assert.True(modules.DockWindows.Single().Visible); // the list left is the page shown

                // A Loop Trading System deleted and added again under its name opens its tab, and is listed once.
                RightClick("Loop Trading System 1");
                Call(main, "mnuDeleteModule_Click", null, null);
                Answer<M4.Forms.frmModuleInfo>(d => Click(d, "btnOk"));
                Call(main, "mnuAddModule_Click", null, null);
                Assert.Equal(new[] { "Loop Trading System 1" }, loops.DockWindows.Select(w => w.Text));
                Assert.Same(((RadDock)loops.DockWindows.Single().Controls[0]).DockWindows.Single(w => w.Text == "Watch").Controls[0], main.IxreTiaWindows.Values.Single());
            }
        }

        // A Portfolio Trading System set up in its Add New dialog, the bar files' symbols ticked in a list of the
        // user's in its symbols tree, ranks them by relative strength.
        [Fact]
        public void PortfolioTradingSystemRanksTheSymbolsByRelativeStrength()
        {
            var list = TechList();
            using (var main = DefaultLayout())
            {
                var rs = main.RelativeStrengthWindows.Values.Single();
                var system = "Tech " + Guid.NewGuid().ToString("N"); // the user's systems outlive the test
                Assert.Equal(new[] { "Saved" }, AddNewSystem(main, system, null, "Custom Lists", "IB", list, "US"));
                var groups = Field<RadDropDownList>(rs, "cmbGroups");
                groups.SelectedIndex = -1;
                groups.SelectedItem = groups.Items.Single(i => i.Text == "Default");
                var systems = Field<RadDropDownList>(rs, "cmbPortfolios");
                systems.SelectedItem = systems.Items.Single(i => i.Text == system);

                Call(rs, "cmdRun_Click", null, null);

                var grid = Field<DataGridView>(rs, "dgvResults");
                object Cell(int row, string column) => grid.Rows[row].Cells[column].Value;
                Until(() => grid.RowCount == 2 && Cell(0, "clmnOverallRSRank")?.ToString() != "");
                double Close(string symbol) => LocalBarFiles.BarStore.Last(symbol).Close;
                Assert.Equal(Math.Round(Close("MSFT") / Close("AAPL"), 2), Convert.ToDouble(Cell(1, "clmnRS")), 2);
                Assert.Equal(new[] { "2", "1" }, new[] { Cell(0, "clmnOverallRSRank"), Cell(1, "clmnOverallRSRank") }.Select(Convert.ToString));
            }
        }

        // A system picked in the Setup Panel's list shows its saved Fill Gaps and Seek Common Dates in the
        // Portfolio Structure view, whose boxes are read-only to the user.
        [Fact]
        public void PortfolioStructureShowsThePickedSystemsSettings()
        {
            var list = TechList();
            using (var main = Loaded("IBDataFeed"))
            {
                main.Show();
                Call(main, "mnuRelativeStrength_Click", null, null);
                var system = "Tech " + Guid.NewGuid().ToString("N");
                Assert.Equal(new[] { "Saved" }, AddNewSystem(main, system, dialog =>
                {
                    Field<CheckBox>(dialog, "chbFillGaps").Checked = true;
                    Field<CheckBox>(dialog, "chbSeekCommonDates").Checked = false;
                }, "Custom Lists", "IB", list, "US"));
                var rs = main.RelativeStrengthWindows.Values.Single();
                var systems = Field<RadListView>(rs, "lvPortfolios");
                systems.SelectedItem = systems.Items.Single(i => i.Text == system);
                Assert.Equal(new[] { true, false }, new[] { "chbFillGaps", "chbSeekCommonDates" }.Select(box => Field<RadCheckBox>(rs, box).Checked));
            }
        }

        // A list of the user's, AAPL and MSFT in its category US, where the Live tree's Custom Lists keep theirs: its name.
        private static string TechList()
        {
            var list = "Tech " + Guid.NewGuid().ToString("N");
            Save(Path.Combine("Portfolios", "IB", list + ".xml"), new Portfolio { Name = list, Categories = new List<PortfolioCategory> {
                new PortfolioCategory { Name = "US", Symbols = new List<PortfolioSymbol> { new PortfolioSymbol { Name = "AAPL" }, new PortfolioSymbol { Name = "MSFT" } } } } });
            return list;
        }

        // A basket (benchmark MSFT, constituent AAPL) set up in the RRGs tab is plotted on a new RRG.
        [Fact]
        public void RrgPlotsABasket()
        {
            using (var main = DefaultLayout())
            {
                StructuredSymbol Symbol(string name) => new StructuredSymbol("IB/Stocks", new ManagerSymbol(name), "IB/Stocks", name);
                var basket = new M4.JALVANEX.Baskets.BasketItem { BasketName = "Tech", FeedName = "IB", DataStructure = DataStructure.SeekCommonDates,
                    Benchmarks = new List<StructuredSymbol> { Symbol("MSFT") }, Constituents = new List<StructuredSymbol> { Symbol("AAPL") } };
                var wrapper = new ItemWrapper("Tech", StoreItemType.Basket, basket) { SerializedData = StoreSecurity.EncryptStoreData(basket.ProtoSerialize(), "") };
                M4.JALVANEX.Baskets.BasketManager.Manager.Add(wrapper); // as Add's dialog does on OK

                var group = main.DockingManager.DockWindows.Single(w => w.Text == "RRGs");
                main.DockingManager.ActiveWindow = group;
                var list = (RadDock)((RadDock)group.Controls[0]).DockWindows.Single().Controls[0];
                var setup = list.DockWindows.Select(w => w.Controls[0]).OfType<M4.JALVANEX.Baskets.Controls.BasketSetupPanel>().Single();
                Until(() => Field<RadListView>(setup, "lvBaskets").Items.Any(i => i.Text == "Tech"));
                var baskets = Field<RadListView>(setup, "lvBaskets");
                baskets.SelectedItem = baskets.Items.Single(i => i.Text == "Tech");
                Call(setup, "mnuAddToNewJALVANEX_Click", null, null);

                var chart = list.DockWindows.Select(w => w.Controls[0]).OfType<M4.JALVANEX.JALVANEXChart>().Single();
                Until(() => chart.GetSeries()?.Any(s => s.Data?.Count > 0) == true);
                Assert.Contains(chart.GetSeries(), s => s.Name == "MSFT - AAPL" && s.Data.Count > 0);
            }
        }

        // Editing a protected basket: renamed, the password box changed, then No to the new password
        // saves the new name under the old password.
        [Fact]
        public void BasketEditKeepsTheOldPasswordOnNo()
        {
            using (var main = Behind.Loaded("IBDataFeed", "JALVANEX"))
            {
                main.OpenJALVANEX(null, null);
                var basket = new M4.JALVANEX.Baskets.BasketItem { BasketName = "Energy", FeedName = "IB", Benchmarks = new List<StructuredSymbol>(), Constituents = new List<StructuredSymbol>() };
                var wrapper = new ItemWrapper("Energy", StoreItemType.Basket, basket) { SerializedData = StoreSecurity.EncryptStoreData(basket.ProtoSerialize(), "pw") };
                M4.JALVANEX.Baskets.BasketManager.Manager.Add(wrapper);
                Answer<frmFormulaPassword>(d => { d.Controls.Find("txtPassword", true).Single().Text = "pw"; Click(d, "btnOk"); });
                Answer<M4.JALVANEX.Baskets.Forms.BasketSetupDialog>(d =>
                {
                    Field<RadTextBox>(d, "txtBasketName").Text = "Oil";
                    Field<RadTextBox>(d, "txtPassword").Text = "new";
                    Click(d, "btnOk");
                });
                AnswerMessage("Password protection", DialogResult.No);
                AnswerMessage("Success", DialogResult.OK);
                var edited = M4.JALVANEX.Baskets.BasketManager.Manager.Edit(wrapper);
                Assert.Equal("Oil", M4.JALVANEX.Baskets.BasketManager.Manager.GetBasketItem("Oil")?.BasketName);
                Assert.True(StoreSecurity.CheckPassword(edited.SerializedData, "pw"));
            }
        }

        // The menus that open a tool tab (Genetic Algorithm, a partner page in the
        // Web Browser tab, Newsletter Store), and the About box.
        [Fact]
        public void ToolMenusOpenTheirTabs()
        {
            using (var main = Behind.Loaded("IBDataFeed", "CustomIndicatorAcess"))
            {
                foreach (var menu in new[] { "mnuGeneticAlgorithm_Click", "mnuNewsletterStore_Click" })
                    Call(main, menu, null, null);
                Answer<frmInputText>(d => Click(d, "btnOk"));
                Call(main, "mnuGlobalMarketOutlook_Click", null, null);
                string about = null;
                Answer<frmHelp>(d => { about = d.Controls.Find("lblVersion", true).Single().Text; Click(d, "btnOk"); });
                Call(main, "mnuAbout_Click", null, null);
                Assert.StartsWith("Version ", about);

                Assert.Equal(new[] { "ctlGeneticProgramming", "ctlNewsLetterStore", "RadDock" },
                    new[] { "Genetic Algorithm", "Newsletter Store", "Web Browser" }.Select(t => main.DockingManager.DockWindows.Single(w => w.Text == t).Controls[0].GetType().Name));
                main.Visible = true;
                main.DockingManager.ActiveWindow = main.DockingManager.DockWindows.Single(w => w.Text == "Newsletter Store");
                var store = main.DockingManager.ActiveWindow.Controls[0];
                var panel = Field<Control>(store, "_webHost");
                var show = store.Controls.Find("btnShowPdf", true).Single();
                Assert.InRange(panel.RectangleToClient(show.RectangleToScreen(show.ClientRectangle)).Right, 0, panel.ClientSize.Width); // Show lies inside the Browse Panel
                Assert.Equal("Harborview Market Outlook", Module(main, "Web Browser"));
            }
        }

        // The Organizer exports a workspace ticked in its opened list to a package and imports it
        // back, ticked by item and by a header's Select All; Save with no package name warns and keeps it open.
        [Fact]
        public void OrganizerExportsAWorkspaceAndImportsItBack()
        {
            var workspaces = Path.Combine(Documents, "WorkSpaces");
            Directory.CreateDirectory(workspaces);
            var workspace = Path.Combine(workspaces, "organizer-test.work");
            File.WriteAllText(workspace, "layout");
            var folder = TempFolder();
            var seen = new List<string>();
            using (var main = Behind.MainWindow())
            {
                void Organize(bool import)
                {
                    Answer<frmOrganizer>(organizer =>
                    {
                        organizer.FormClosed += (s, e) => seen.Add("closed");
                        Field<RadRadioButton>(organizer, "radImport").IsChecked = import;
                        Field<RadTextBox>(organizer, "txtFilePath").Text = folder;
                        if (!import)
                        {
                            Answer<Form>(box => { seen.Add(Field<string>(box, "msgbox_text")); box.DialogResult = DialogResult.OK; }, "Warning");
                            Click(organizer, "btnSave");
                        }
                        Field<RadTextBox>(organizer, "txtFileName").Text = import ? "package.org" : "package";
                        if (import)
                            Call(organizer, "LoadImportData"); // as Browse does with the file picked
                        var panel = Field<RadCollapsiblePanel>(organizer, "radCollapsPnlChooseWorkspaces");
                        var header = panel.Controls.OfType<Button>().Single();
                        header.PerformClick(); // a click on its header
                        if (import)
                            header.Controls.OfType<CheckBox>().Single().Checked = true; // its Select All box
                        else
                            Field<RadListView>(organizer, "lstWorkspaces").Items.Single(i => i.Text == "organizer-test").CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
                        seen.AddRange(header.Controls.OfType<CheckBox>().Select(c => panel.Height + " " + header.Text + " " + c.Text + " " + c.Checked));
                        if (!import)
                            AnswerMessage("Success", DialogResult.OK);
                        Click(organizer, "btnSave");
                    });
                    Call(main, "mnuOrganizer_Click", null, null);
                }

                Organize(import: false);
                File.Delete(workspace);
                Organize(import: true);

                Assert.Equal("layout", File.ReadAllText(workspace));
                Assert.Equal(new[] { "Please provide package name!", "270 \u25B2 Choose Workspaces Select All True", "closed", "270 \u25B2 Choose Workspaces Select All True", "closed" }, seen);
            }
        }

        // My Custom Lists builds the symbol lists of a workbook into a folder.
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

            using (var main = Behind.MainWindow())
            {
                Answer<frmXMLGenerator>(dialog =>
                {
                    dialog.Controls.Find("txtWorkbook", true).Single().Text = file;
                    dialog.Controls.Find("txtFolder", true).Single().Text = Path.Combine(folder, "Portfolios");
                    AnswerMessage(dialog.Text, DialogResult.OK);
                    Click(dialog, "btnGenerate");
                    Click(dialog, "btnClose");
                });
                Call(main, "mnuCustomLists_Click", null, null);
            }

            var list = Directory.GetFiles(folder, "*Majors.xml", SearchOption.AllDirectories).Single();
            using (var stream = File.OpenRead(list))
                Assert.Equal("EURUSD", XDocument.Load(stream).Descendants("PortfolioSymbol").Single().Element("Name").Value);
        }

        // A backup saved from Platform Tools is restored into the documents folder, folders
        // deleted since the backup included; so is one zipped by a tool that lists the folders too.
        [Fact]
        public void BackupSavedIsRestored()
        {
            var workspace = Path.Combine(Documents, "WorkSpaces", "backup-test.work");
            Directory.CreateDirectory(Path.GetDirectoryName(workspace));
            var layout = string.Concat(Enumerable.Range(0, 20000).Select(i => i.ToString()));
            File.WriteAllText(workspace, layout);
            var zip = Path.Combine(TempFolder(), "backup.zip");
            var zipped = Path.Combine(TempFolder(), "zipped.zip");
            using (var archive = ZipFile.Open(zipped, ZipArchiveMode.Create))
            {
                archive.CreateEntry("WorkSpaces/");
                using (var writer = new StreamWriter(archive.CreateEntry("WorkSpaces/backup-test.work").Open()))
                    writer.Write(layout);
            }
            using (var main = Behind.MainWindow())
            {
                Answer<frmSaveBackup>(dialog =>
                {
                    dialog.Controls.Find("txtFile", true).Single().Text = zip;
                    Click(dialog, "btnSave");
                });
                Call(main, "mnuSaveBackUp_Click", null, null);

                foreach (var backup in new[] { zip, zipped })
                {
                    Directory.Delete(Path.GetDirectoryName(workspace), true);
                    Answer<Form>(picker =>
                    {
                        All(picker).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = backup;
                        All(picker).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                    }, "Open");
                    Call(main, "mnuRestoreBackUp_Click", null, null); // then restarts through cmd.exe, which Mono lacks

                    Assert.Equal(layout, File.ReadAllText(workspace));
                }
            }
        }

        private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        // A window set to have no close button (a Quote List's Control panel)
        // shows none on its strip (the chart's, which asks for one, is closed by it in ChartsTests).
        [Fact]
        public void WindowWithoutCloseShowsNoCloseButton()
        {
            using (ThisThread.Install())
            using (var main = Behind.Loaded("IBDataFeed"))
            {
                Call(main, "AddNewWatch", false);
                main.Visible = true;
                var dock = ModuleDock(main, "Quote Lists");
                var panel = dock.DockWindows.Single(w => w.Text == "Control panel");
                dock.ActiveWindow = panel;
                Assert.Empty(StripButtons(panel));
            }
        }

        // A signal a loop system posts shows in the Trade Panel, with side and size from its fulfilled leg.
        [Fact]
        public void TradePanelShowsAPostedSignal()
        {
            using (var main = DefaultLayout())
            {
                var leg = new LoopSystemLeg { TradeSize = 3 };
                main.PostTradePanelData(new TradePanelData("System 1", new ManagerSymbol("MSFT"), null, 101.5, 0, 0, 0.5, DateTime.Now,
                    LoopSide.Buy, new IxreTiaStep(LoopSide.Buy), false, 0, leg, true) { SystemSource = "Loop Trading System 1" });

                var row = ((RadGridView)main.DockingManager.DockWindows.Single(w => w.Text == "Trade Panel").Controls[0]).Rows.Single();
                Assert.Equal(("MSFT", TradeSide.EXEC_BUY, 3), ((string)row.Cells["Symbol"].Value, (TradeSide)row.Cells["Side"].Value, Convert.ToInt32(row.Cells["TradeSize"].Value)));
                Assert.True((bool)row.Cells["IsFirstStep"].Value);
            }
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

            // Its dialog shows each border's width box whole, right of that border's colour box.
            var widthsShowWhole = new List<bool>();
            Answer<frmTextProperties>(d =>
            {
                foreach (var row in All(d).OfType<ctlStylingPoperties>())
                    foreach (var (box, colourBox) in new[] { ("numLeftWidth", "ctlColorLeft"), ("numTopWidth", "ctlColorTop"), ("numBotWidth", "ctlColorBottom"), ("numRightWidth", "ctlColorRight") })
                    {
                        Control width = row.Controls.Find(box, true).Single(), colour = row.Controls.Find(colourBox, true).Single();
                        var text = All(width).OfType<TextBox>().Single();
                        widthsShowWhole.Add(TextRenderer.MeasureText(text.Text, text.Font).Width < text.Width && width.Left >= colour.Right);
                    }
                d.Close();
            });
            new frmTextProperties(style) { Text = @"Cell Properties" }.GetGridElementStyleDialog();
            Assert.Equal(Enumerable.Repeat(true, 8), widthsShowWhole);
        }

        // The Broker Manager and the Portfolio Master Account Link list each account
        // set up on a row of its own, whose Connect button is wide enough to show its text.
        [Fact]
        public void AccountDialogsListEachAccountOnARowOfItsOwn()
        {
            using (var main = Behind.MainWindow("GainCapitalBroker", "FXCMBroker", "IBAdvisor", "IBPortfolio", "TalnetorPortfolio"))
            {
                main.TradingManager.RefreshBrokers();
                foreach (var broker in main.TradingManager.Brokers)
                    main.TradingManager.ChangeBrokerSettings(broker, new Trading.Base.BrokerSettings { AccountName = broker.BrokerName });
                main.RefreshPortfolio();
                foreach (var portfolio in main.PortfolioManagers)
                    main.TradingManager.ChangeBrokerSettings(portfolio, new Trading.Base.BrokerSettings { AccountName = portfolio.Name });

                var connectsShowTheirText = new List<bool>();
                System.Drawing.Rectangle[] Rows<TDialog, TRow>(string menu) where TDialog : Form
                {
                    System.Drawing.Rectangle[] rows = null;
                    Answer<TDialog>(d =>
                    {
                        var shown = All(d).OfType<TRow>().Cast<Control>().ToList();
                        rows = shown.Select(r => r.Bounds).ToArray();
                        connectsShowTheirText.AddRange(shown.SelectMany(All).Where(c => c.Name == "btnConnect").Select(b => TextRenderer.MeasureText(b.Text, b.Font).Width < b.Width));
                        d.Close();
                    });
                    Call(main, menu, null, null);
                    return rows;
                }
                foreach (var (accounts, rows) in new[] { (main.TradingManager.Brokers.Count, Rows<Trading.Forms.BrokerManagerDialog, Trading.Controls.AccountRow>("mnuBrokerManagerConnector_Click")),
                    (main.PortfolioManagers.Count, Rows<Trading.Forms.PortfolioManager, Trading.Controls.PortfolioAccountRow>("mnuPortfolioManagerConnector_Click")) })
                {
                    Assert.Equal(accounts, rows.Length);
                    Assert.All(rows, row => Assert.Single(rows, other => other.IntersectsWith(row)));
                }
                Assert.Equal(Enumerable.Repeat(true, main.TradingManager.Brokers.Count + main.PortfolioManagers.Count), connectsShowTheirText);
            }
        }

        // The AutoTrading Execution Profiles dialog's buttons are large enough to show their text.
        [Fact]
        public void AutoTradingProfilesButtonsShowTheirText()
        {
            using (var main = Behind.MainWindow())
            {
                (string, bool)[] buttons = null;
                Answer<M4Components.Auto_Trade_Execution_Profiles_Dialog.AutoTradeExecutionProfilesDialog>(d =>
                {
                    buttons = All(d).OfType<RadButton>().Select(b => (b.Text, TextRenderer.MeasureText(b.Text, b.Font).Width < b.Width && b.Height > b.Font.Height)).ToArray();
                    d.Close();
                });
                Call(main, "mnuAutoTradingExecutionProfiles_Click", null, null);
                Assert.Equal(new[] { ("New", true), ("Delete", true), ("Save", true) }, buttons);
            }
        }

        // What the program reports goes to the one Status Panel, whose tab counts the lines.
        [Fact]
        public void StatusPanelListsAndCountsWhatIsReported()
        {
            using (var main = Behind.MainWindow())
            {
                main.WriteOutput("IQ Feed connected", OutputIcon.Established, OutputType.ConnectionStatus);
                main.ShowStatus("Loading...");
                main.WriteOutput(new InvalidOperationException("No history"));
                Call(main, "mnuOutputWindow_Click", null, null); // the menu again: the same panel

                Assert.Equal(new[] { "IQ Feed connected", "Loading..." }, Status(main).Take(2));
                Assert.Contains("No history", Status(main)[2]);
                Assert.Equal("Status Panel (3)", main.DockingManager.DockWindows.Single(w => w.Text.StartsWith("Status Panel")).Text);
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

        // Run Neural Network trains on a symbol's history from the feed and tells the next day.
        [Fact]
        public void NeuralNetworkLearnsARisingSeries()
        {
            using (var main = Behind.MainWindow("IBDataFeed"))
            {
                string result = null;
                Answer<frmNN>(dialog =>
                {
                    All(dialog).OfType<TextBox>().Single(t => !t.ReadOnly).Text = "AAPL"; // rising closes
                    All(dialog).OfType<RadButton>().Single(b => b.Text == "Run").PerformClick();
                    var output = All(dialog).OfType<TextBox>().Single(t => t.ReadOnly);
                    Until(() => output.Text != "");
                    result = output.Text;
                    dialog.Close();
                });
                Call(main, "mnuNN_Click", null, null);

                Assert.Contains("Next day: up", result);
            }
        }

        /// <summary>The Portfolio Trading System's Add New, and in its dialog the name, a study the user wrote (Close), AAPL
        /// and MSFT ticked in the category at the path of one of its symbols trees, the rest as the dialog starts but for
        /// what change sets, OK: the messages shown.</summary>
        internal static List<string> AddNewSystem(frmMain main, string system, Action<Form> change, params string[] category)
        {
            var study = new RelativeStrengthFormula { Name = "Close", Formula = "CLOSE" };
            main.GetCustomIndicators().Add(new ItemWrapper("Close", StoreItemType.CustomStudie, study) { SerializedData = StoreSecurity.EncryptStoreData(study.ProtoSerialize(), "") });
            var rs = main.RelativeStrengthWindows.Values.Single();
            ModuleDock(main, "Portfolio Trading Systems");
            var setup = (DockWindow)Field<Control>(rs, "pnlOptions").Parent; // the module's Setup Panel tab, shown
            setup.DockManager.ActiveWindow = setup;
            return Answering(() => Field<RadButton>(rs, "btnAddNewPortfolio").PerformClick(), dialog =>
            {
                Field<TextBox>(dialog, "txtName").Text = system;
                var studies = Field<ComboBox>(dialog, "cmbFormula");
                studies.SelectedItem = studies.Items.Cast<object>().Single(i => i.ToString() == "Close");
                var trees = Field<List<ctlSymbolsTreePanel>>(Field<ctlSymbolsPanel>(dialog, "symbolsPanel"), "_symbolTrees");
                RadTreeNode node = null; // the local trees fill once the local data has loaded
                Until(() => (node = trees.Select(t => Node(Field<RadTreeView>(t, "trvPortfolios").Nodes, category)).FirstOrDefault(n => n != null)) != null);
                foreach (var symbol in new[] { "AAPL", "MSFT" })
                    Tick(Node(node.Nodes, symbol));
                change?.Invoke(dialog);
                dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<RadButton>().Single(b => b.Text == "OK").PerformClick();
            });
        }

        // A store item kept with a password holding a letter outside ASCII opens with that password, its data
        // as it was.
        [Fact]
        public void StoreItemWithANonAsciiPasswordOpensWithIt()
        {
            var data = new RelativeStrengthFormula { Name = "Knot", Formula = "CLOSE" }.ProtoSerialize();
            var stored = StoreSecurity.EncryptStoreData(data, "P\u00e4sswort");
            Assert.True(StoreSecurity.CheckPassword(stored, "P\u00e4sswort"));
            Assert.Equal(data, StoreSecurity.DecryptStoreItemData(stored));
        }

        // A study imported through the Organizer, while the local studies hold two of one name
        // (Clone Study used twice on Plover names both copies "Plover Clone"), is stored beside every local study.
        [Fact]
        public void OrganizerImportKeepsTheLocalStudies()
        {
            ItemWrapper Study(string name) => new ItemWrapper(name, StoreItemType.CustomStudie)
            {
                SerializedData = StoreSecurity.EncryptStoreData(new RelativeStrengthFormula { Name = name, Formula = "CLOSE" }.ProtoSerialize(), "")
            };
            var studiesFile = Path.Combine(Documents, "RelativeStrengthFormulaItems.frm");
            var before = File.Exists(studiesFile) ? File.ReadAllBytes(studiesFile) : null;
            var folder = TempFolder();
            var package = new StorePackage();
            foreach (var key in package.DataKeys)
                package.PackageInfo.Add(key, new GroupsAndItemsHolder());
            package.PackageInfo[StorePackage.CustomStudiesKey].Items.Add("Sanderling", Study("Sanderling"));
            package.PackageInfo[StorePackage.CustomStudiesKey].GroupsRelations.Add("Shorebirds", new List<string> { "Sanderling" });
            File.WriteAllBytes(Path.Combine(folder, "package.org"), StoreSecurity.EncryptStorePackage(package, ""));
            string[] names = null;
            try
            {
                Directory.CreateDirectory(Documents);
                File.WriteAllBytes(studiesFile, new List<ItemWrapper> { Study("Plover"), Study("Plover Clone"), Study("Plover Clone") }.ProtoSerialize());
                using (var main = Behind.MainWindow())
                {
                    main.LoadCustomIndicators(); // as Load reads the studies file
                    Answer<frmOrganizer>(organizer =>
                    {
                        Field<RadRadioButton>(organizer, "radImport").IsChecked = true;
                        Field<RadTextBox>(organizer, "txtFilePath").Text = folder;
                        Field<RadTextBox>(organizer, "txtFileName").Text = "package.org";
                        Call(organizer, "LoadImportData"); // as Browse does with the file picked
                        Field<RadListView>(organizer, "lstCustomStudies").Items.Single(i => i.Text == "Sanderling").CheckState = Telerik.WinControls.Enumerations.ToggleState.On;
                        Click(organizer, "btnSave");
                    });
                    Call(main, "mnuOrganizer_Click", null, null);
                    names = main.GetCustomIndicators().Select(s => s.Name).OrderBy(n => n).ToArray();
                }
            }
            finally
            {
                if (before != null) File.WriteAllBytes(studiesFile, before);
                else if (File.Exists(studiesFile)) File.Delete(studiesFile);
            }

            Assert.Equal(new[] { "Plover", "Plover Clone", "Plover Clone", "Sanderling" }, names);
        }
    }

    // Its own process (test.sh runs one test class a process): each main window registers ISource's subtype again, as
    // the program builds one main window a process, and a saved local source fixes ISource's serializer.
    public class PortfolioTradingSystemTests
    {
        // A Portfolio Trading System whose symbols are a local data series' files, ticked in the Local Data
        // tree of its Add New dialog, is saved: its symbols' sources, local data files, are stored with it.
        [Fact]
        public void LocalDataFilesTickedInAddNewAreSaved()
        {
            var folder = TempFolder();
            foreach (var symbol in new[] { "AAPL", "MSFT" })
                File.Copy(Path.Combine(BarFolder, symbol + ".csv"), Path.Combine(folder, symbol + ".csv"));
            OwnSeries(folder);
            using (var main = Loaded("IBDataFeed"))
            {
                main.Show();
                Call(main, "mnuRelativeStrength_Click", null, null);
                var system = "Own " + Guid.NewGuid().ToString("N");
                Assert.Equal(new[] { "Saved" }, MainWindowTests.AddNewSystem(main, system, null, "CSV Data", "Daily Data", "Own"));
                var saved = RelativeStrengthManager.Instance.ComponentsByName.Values.Single(i => i.Name == system).GetWrappedObject<RelativeStrengthSelection>();
                Assert.Equal(new[] { folder, folder }, saved.Symbols.Select(s => ((LocalDataFile)s.Source).FolderPath));
            }
        }
    }
}
