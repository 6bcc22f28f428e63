using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using M4.IxreTia.AutoTrading;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog;
using M4.Trading;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.TemplatesManagement;
using M4.Trading.Controls;
using M4.Trading.Forms;
using M4.Trading.Forms.TalnetorSD;
using Telerik.WinControls.UI;
using Newtonsoft.Json.Linq;
using Xunit;
using static M4.Tests.Behind;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    // Trading classes as frmMain creates them after a passed licence check.
    public class TradingTests : IDisposable
    {
        // The test's thread is the program's UI thread: what the program's awaits post back runs in Until.
        private readonly ThisThread _thread = ThisThread.Install(formsMayReplace: true);

        public void Dispose() => _thread.Dispose();

        // frmMain as the program shows it: its window is up (it has a handle), so what the feeds' and
        // brokers' threads report (Status Panel, alerts) is posted to it, as in the program.
        private static frmMain MainWindow(params string[] permissions)
        {
            var main = Behind.MainWindow(permissions);
            GC.KeepAlive(main.Handle);
            return main;
        }

        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        private static void Handler(object target, string name) =>
            target.GetType().GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(target, new object[] { null, EventArgs.Empty });

        // An account added for a broker typed in the Broker Manager, then connected.
        [Fact]
        public void BrokerManagerAddsAnAccountAndConnectsIt()
        {
            var main = MainWindow("IBBroker");
            main.TradingManager.RefreshBrokers();
            // The IB stand-in outlives a test: start from a closed connection.
            var broker = main.TradingManager.Brokers.Single();
            broker.Disconnect();
            Until(() => !broker.IsConnected);
            Answering(() => Handler(main, "mnuBrokerManagerConnector_Click"), dialog =>
            {
                // The broker's name typed in its list, as the keys reach the list's text box.
                Behind.TypeKeys(Field<TextBox>(Find<RadDropDownList>(dialog, "cmbSelectBroker").HostedControl, "textbox_ctrl"), "IB Trading");
                Find<RadTextBox>(dialog, "txtAccountName").Text = "Main";
                Find<RadButton>(dialog, "btnAddAccount").PerformClick();

                var row = dialog.Controls.Find("tlpConnectionInfo", true).Single().Controls.OfType<AccountRow>().Single();
                Assert.Equal("Main", row.AccountName);
                Find<RadButton>(row, "btnConnect").PerformClick();
                Until(() => row.IsConnected);
            });
            Assert.Equal(new[] { "Main" }, main.TradingManager.GetLocalAccounts());
        }

        // An order placed from the order dialog shows in My Blotter as filled; a limit
        // order under the market stays working, and the blotter's Modify changes its price and quantity.
        [Fact]
        public void OrderFromTheOrderDialogShowsInMyBlotterAsFilled()
        {
            // The data manager logs in to the IB feed, the chart's feed, on its own.
            var main = MainWindow("IBDataFeed", "IBBroker");
            main.TradingManager.RefreshBrokers();
            var broker = main.TradingManager.Brokers.Single();
            main.TradingManager.ChangeBrokerSettings(broker, new Trading.Base.BrokerSettings { AccountName = "Main" });
            Until(() => broker.IsConnected && broker.Accounts.Any());
            typeof(frmMain).GetMethod("MnuMyBlotter_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, new object[] { null, null });
            var blotter = main.DockingManager.DocumentManager.DocumentArray.Single(d => d.Text == "My Blotter").Controls.OfType<Trading.Controls.OrderEntry.MyBlotter>().Single();
            blotter.Parent = null;
            blotter.Size = new System.Drawing.Size(1200, 400);
            blotter.CreateControl();
            var tabs = Find<RadPageView>(blotter, "tabCtrl");
            tabs.SelectedPage = tabs.Pages.Single(p => p.Name == "tabOrders");

            // The trading chart's context menu "Order Dialog".
            using (var chart = new M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart(new ChartInitParams(main.DataManager.GetFeeds().Single().FeedKey, main, main.DataManager, false),
                new CommonObjects.ManagerSymbol("AAPL"), ManagerPeriodicity.Daily, 1, 50, false, null, false))
                Handler(chart, "MnuOrderDialog_Click");
            var ticket = Application.OpenForms.OfType<OrderDialog>().Last().Controls.Find("tabStandard", true).Single().Controls[0];
            Find<RadTextBox>(ticket, "txtLinkSymbol").Text = "AAPL";
            Find<RadTextBox>(ticket, "txtLinkBroker").Text = "Main";
            Find<RadSpinEditor>(ticket, "numQuantity").Value = 10;
            Find<RadButton>(ticket, "btnSubmitOrders").PerformClick();

            var orders = (RadGridView)blotter.Controls.Find("grdOrders", true).First();
            Until(() => orders.Rows.Select(r => r.DataBoundItem).OfType<Trading.Base.Helpers.ParentOrder>().Any(o => o.Symbol == "AAPL" && o.Status == OrderStatus.Filled
                && o.AvgFillPrice == (decimal)LocalBarFiles.BarStore.Last("AAPL").Close));

            Until(() => Find<RadButton>(ticket, "btnSubmitOrders").Enabled);
            var type = Find<RadDropDownList>(ticket, "cmbOrderType");
            type.SelectedItem = type.FindItemExact("Limit", false);
            Find<RadSpinEditor>(ticket, "numLimit").Value = 100;
            Find<RadButton>(ticket, "btnSubmitOrders").PerformClick();
            Func<GridViewRowInfo, bool> working = r => r.DataBoundItem is Trading.Base.Helpers.ParentOrder o && o.Type == OrderType.Limit && o.IsActive();
            Until(() => orders.Rows.Any(working));
            // A left click on a column header sorts by its column; a right click then leaves the order as it is.
            var bounds = orders.Controls.OfType<DataGridView>().Single().GetCellDisplayRectangle(0, -1, false);
            var header = new System.Drawing.Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
            Click(orders, header);
            Click(orders, header, true);
            Assert.Equal(("AccountId", System.ComponentModel.ListSortDirection.Ascending), orders.SortDescriptors.Select(d => (d.PropertyName, d.Direction)).Single());
            // A click on the working order, a right click, then Modify: 35 at 95.5.
            foreach (var row in orders.Rows)
                row.IsSelected = working(row);
            Call(orders.Parent, "grdOrders_MouseClick", orders, new MouseEventArgs(MouseButtons.Right, 1, 10, 30, 0));
            Answering(() => Field<RadMenuItem>(orders.Parent, "mnuModifyOrder").PerformClick(), dialog =>
            {
                Field<RadSpinEditor>(dialog, "numPrice").Value = 95.5m;
                Field<RadSpinEditor>(dialog, "numQuantity").Value = 35;
                dialog.AcceptButton.PerformClick();
            });
            Until(() => orders.Rows.Where(working).Select(r => (Trading.Base.Helpers.ParentOrder)r.DataBoundItem).Any(o => o.LimitPrice == 95.5m && o.Quantity == 35));
        }
    
        // An order without an account is refused with the order dialog's message.
        [Fact]
        public void OrderWithoutAccountGetsItsMessage()
        {
            var main = MainWindow();
            string error = null;
            main.TradingManager.NewError += (account, message) => error = message;
            using (var dialog = new OrderDialog(main.TradingManager))
            {
                dialog.Show();
                var ticket = dialog.Controls.Find("tabStandard", true).Single().Controls[0];
                Find<RadTextBox>(ticket, "txtLinkSymbol").Text = "AAPL";

                Assert.Equal(new[] { "Enter account name." }, Answering(() => Find<RadButton>(ticket, "btnSubmitOrders").PerformClick()));
                Assert.Null(error);
            }
        }

        // An IB advisor's order dialog, opened from the trading chart, lists the workstation's account aliases.
        [Fact]
        public void AdvisorsOrderDialogListsTheAccountAliases()
        {
            var main = MainWindow("IBDataFeed", "IBBroker", "IBAdvisor");
            // The data manager logs in to the IB feed on its own at start.
            Until(() => main.DataManager.GetFeeds().Single().Status == FeedStatus.Connected);
            // As in a program run, the IB data holder is first made after the login (by Load's quote lists), so it
            // reads the connected feed; another test of this process may have made it before.
            typeof(Trading.Base.InitializerBrokerData).GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            using (var chart = new M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart(new ChartInitParams(main.DataManager.GetFeeds().Single().FeedKey, main, main.DataManager, false),
                new CommonObjects.ManagerSymbol("AAPL"), ManagerPeriodicity.Daily, 1, 50, false, null, false))
                Handler(chart, "MnuOrderDialog_Click");
            var dialog = Application.OpenForms.OfType<OrderDialog>().Last();
            var aliases = Find<RadDropDownList>(dialog.Controls.Find("tabStandard", true).Single().Controls[0], "cmbSubAccount").Items;
            Until(() => aliases.Select(i => i.Text).SequenceEqual(new[] { "-", "DU0000001" }));
            dialog.Close();
        }

        // The trade panel's template setup lists the shipped sounds; an order placing sound picked there is the template's after OK, and is shown and kept when the setup is opened again.
        [Fact]
        public void TradePanelTemplateSetupTakesAConfirmationSound()
        {
            PlaceSounds();
            var main = MainWindow("IBDataFeed");
            using (var chart = new M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart(new ChartInitParams(main.DataManager.GetFeeds().Single().FeedKey, main, main.DataManager, false),
                new CommonObjects.ManagerSymbol("AAPL"), ManagerPeriodicity.Daily, 1, 50, false, null, false))
            {
                Handler(chart, "MnuTradingAndOrderRouting_Click");
                var panel = chart.Controls.Find("tlpChart", true).Single().Controls.OfType<TradingAndOrderRouting>().Single();
                Answering(() => Handler(panel, "mnuEditTickerProperties_Click"), dialog =>
                {
                    var sound = Find<ConfirmationControl>(dialog, "OrderPlacingConfirmationControl");
                    var folders = Find<RadDropDownList>(sound, "cmbSoundFolders");
                    folders.SelectedItem = folders.FindItemExact("Default_M4", true);
                    var files = Find<RadDropDownList>(sound, "cmbSoundFiles");
                    Assert.Equal(new[] { "ExpertAdvisorBuyAlert", "multiple" }, files.Items.Select(i => i.Text).OrderBy(t => t, StringComparer.Ordinal));
                    files.SelectedItem = files.FindItemExact("multiple", true);
                    Find<RadButton>(dialog, "btnOk").PerformClick();
                });
                // Opened again, the setup shows the template's sound, and OK keeps it.
                Answering(() => Handler(panel, "mnuEditTickerProperties_Click"), dialog =>
                {
                    var sound = Find<ConfirmationControl>(dialog, "OrderPlacingConfirmationControl");
                    Assert.Equal(new[] { "Default_M4", "multiple" }, new[] { "cmbSoundFolders", "cmbSoundFiles" }.Select(n => Find<RadDropDownList>(sound, n).SelectedItem?.Text));
                    Find<RadButton>(dialog, "btnOk").PerformClick();
                });
            }
            Assert.Equal(Path.Combine(AlertManager.SoundsFolder, "Default_M4", "multiple"),
                Trading.Base.TradingLink.Manager.TickerTemplatesManager.GetLastTemplate().OrderPlacingConfirmation.SoundFileName);
        }

        // A trading chart's trade panel (it draws no orders on the chart) takes the decimals of the
        // broker's symbol: MSFT kept with 2 decimals under IB's folder prices orders to 2 places.
        [Fact]
        public void TradePanelOfATradingChartTakesTheBrokerSymbolsDecimals()
        {
            var main = MainWindow("IBDataFeed", "IBBroker");
            InstrumentPanelDBSQLite.CreateIfNotExists();
            using (var db = new InstrumentPanelDBSQLite())
            {
                var folder = new InstrumentPanelEntity { Name = Trading.Base.BrokerKeys.IB, Type = InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.ServerSide };
                db.Insert(folder);
                db.Insert(new InstrumentPanelEntity { Name = "MSFT", Type = InstrumentPanelEntityType.ExchangeSymbol, ParentId = folder.Id,
                    Data = Newtonsoft.Json.JsonConvert.SerializeObject(new CommonObjects.ManagerSymbol("MSFT") { Decimals = 2 }) });
            }
            main.TradingManager.RefreshBrokers();
            var broker = main.TradingManager.Brokers.Single();
            main.TradingManager.ChangeBrokerSettings(broker, new Trading.Base.BrokerSettings { AccountName = "Main" });
            Until(() => broker.IsConnected && broker.Accounts.Any());
            using (var chart = new M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart(new ChartInitParams(main.DataManager.GetFeeds().Single().FeedKey, main, main.DataManager, false),
                new CommonObjects.ManagerSymbol("MSFT"), ManagerPeriodicity.Daily, 1, 50, false, null, false))
            {
                Handler(chart, "MnuTradingAndOrderRouting_Click");
                var panel = chart.Controls.Find("tlpChart", true).Single().Controls.OfType<TradingAndOrderRouting>().Single();
                var brokers = Find<RadDropDownList>(panel, "cmbBrokers");
                brokers.SelectedItem = brokers.FindItemExact("Main", true);
                // MSFT typed as the trade symbol and entered.
                var symbol = Find<RadTextBox>(panel, "txtTradeSymbol");
                symbol.Text = "MSFT";
                Call(panel, "txtTradeSymbol_PreviewKeyDown", symbol, new PreviewKeyDownEventArgs(Keys.Enter));
                Assert.Equal(2, Find<RadSpinEditor>(panel, "numActualPrice").DecimalPlaces);
            }
        }

        // A template deleted in the trade panel's template setup, then OK: the setup closes and the
        // templates are saved without it.
        [Fact]
        public void TradePanelTemplateDeletedInTheSetupStaysDeletedAfterOk()
        {
            PlaceSounds();
            var main = MainWindow("IBDataFeed");
            var templates = Trading.Base.TradingLink.Manager.TickerTemplatesManager;
            var name = "Deleted " + Guid.NewGuid().ToString("N");
            using (var chart = new M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart(new ChartInitParams(main.DataManager.GetFeeds().Single().FeedKey, main, main.DataManager, false),
                new CommonObjects.ManagerSymbol("AAPL"), ManagerPeriodicity.Daily, 1, 50, false, null, false))
            {
                Handler(chart, "MnuTradingAndOrderRouting_Click");
                var panel = chart.Controls.Find("tlpChart", true).Single().Controls.OfType<TradingAndOrderRouting>().Single();
                // A template saved under a new name; OK saves the templates.
                Answering(() => Handler(panel, "mnuEditTickerProperties_Click"), dialog =>
                {
                    Find<RadTextBox>(dialog, "txtTemplateName").Text = name;
                    Find<RadButton>(dialog, "btnSaveTemplate").PerformClick();
                    Find<RadButton>(dialog, "btnOk").PerformClick();
                });
                templates.Load();
                Assert.Contains(name, templates.TemplatesKeys);
                // Opened again on that template: deleted, then OK.
                Answering(() => Handler(panel, "mnuEditTickerProperties_Click"), dialog =>
                {
                    Assert.Equal(name, Find<RadDropDownList>(dialog, "cmbTemplates").SelectedItem?.Text);
                    Find<RadButton>(dialog, "btnDeleteTemplate").PerformClick();
                    Find<RadButton>(dialog, "btnOk").PerformClick();
                });
            }
            templates.Load();
            Assert.DoesNotContain(name, templates.TemplatesKeys);
        }

        // Two profiles made one after the other in the AutoTrading Execution Profiles dialog are listed when the menu opens it again.
        [Fact]
        public void AutoTradingProfilesAreSavedAndListedAgain()
        {
            var main = MainWindow();
            var names = new[] { "Scalp " + Guid.NewGuid().ToString("N"), "Swing " + Guid.NewGuid().ToString("N") };
            Assert.Empty(Answering(() => Handler(main, "mnuAutoTradingExecutionProfiles_Click"), dialog => Array.ForEach(names, name => NewProfile(dialog, name))));

            decimal unit = 0;
            List<object> listed = null;
            Answering(() => Handler(main, "mnuAutoTradingExecutionProfiles_Click"), dialog =>
            {
                var profiles = Field<ListBox>(dialog, "lstProfiles");
                listed = profiles.Items.Cast<object>().ToList();
                profiles.SelectedItem = names[0];
                unit = Field<RadSpinEditor>(dialog, "numUnit").Value;
            });
            Assert.Equal(names, listed.Intersect(names));
            Assert.Equal(5, unit);
        }

        /// <summary>A profile made in the ATEP dialog: every order on AAPL, a unit of 5.</summary>
        private static void NewProfile(Form dialog, string name)
        {
            Field<RadButton>(dialog, "btnNew").PerformClick();
            Field<RadTextBox>(dialog, "txtName").Text = name;
            foreach (var symbol in dialog.Controls.Find("txtSymbol", true))
                symbol.Text = "AAPL";
            Field<RadSpinEditor>(dialog, "numUnit").Value = 5;
            Field<RadButton>(dialog, "btnSave").PerformClick();
        }

        // A loop system's entry signal sends the orders of its ATEP profile to the broker, sized by unit and trade size.
        [Fact]
        public void LoopSystemEntrySendsItsProfilesOrders()
        {
            var main = MainWindow("IBBroker");
            main.TradingManager.RefreshBrokers();
            var broker = main.TradingManager.Brokers.Single();
            main.TradingManager.ChangeBrokerSettings(broker, new Trading.Base.BrokerSettings { AccountName = "Loop" });
            broker.Connect();
            Until(() => broker.IsConnected && broker.Accounts.Any());
            Handler(main, "mnuIxreTia_Click");
            var loops = main.IxreTiaWindows.Values.Last();
            var name = "Loop " + Guid.NewGuid().ToString("N");
            Answering(() => Handler(loops, "mnuAutoTradingExecutionProfiles_Click"), dialog => NewProfile(dialog, name));
            // A row as the window makes it, with its own loop system manager.
            var aapl = new CommonObjects.ManagerSymbol("AAPL");
            Field<System.Collections.IList>(loops, "_records").Add(new Watch.DataGridRecord(aapl, "Default", new LoopSystemManager(loops.SelectedFeedKey, main.DataManager, aapl, null)) { BrokerName = "Loop", ATEPProfile = name });
            var sent = broker.Orders.Count();

            var entry = new TradePanelData("System 1", new CommonObjects.ManagerSymbol("AAPL"), null, 101.5, 0, 0, 0.5, DateTime.Now,
                LoopSide.Buy, new IxreTiaStep(LoopSide.Buy), false, 0, new LoopSystemLeg { TradeSize = 2 }, true);
            loops.GetType().GetMethod("PostData", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(loops, new object[] { entry });

            Until(() => broker.Orders.Skip(sent).Count(o => o.Status == OrderStatus.Filled) == 3);
            Assert.All(broker.Orders.Skip(sent), o => Assert.Equal(10, o.Quantity));
        }

        // Run System in the Loop Trading System window, on a symbol typed into its grid and started
        // from the row: the buy loop's condition is worked out bar by bar on the feed's history, and its
        // entry is posted to the Trade Panel at the first close over 50.
        [Fact]
        public void LoopSystemRunsOnTheFeedsBarsAndPostsItsEntry()
        {
            var days = Enumerable.Range(0, 10).Select(i => DateTime.Today.AddDays(-9 + i)).Where(d => d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday).ToList();
            var closes = new[] { 48.0, 49.5, 52.05, 51, 53 };
            File.WriteAllLines(Path.Combine(Behind.BarFolder, "KRNL.csv"), new[] { "Date,Open,High,Low,Close,Volume" }.Concat(closes.Select((c, i) =>
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-dd},{1},{2},{3},{1},1000", days[days.Count - closes.Length + i], c, c + 1, c - 1))));
            var main = MainWindow("IBDataFeed");
            var posted = new List<TradePanelData>();
            main.TradePanelDataPost += posted.Add;
            Until(() => main.DataManager.GetFeeds().Single().Status == FeedStatus.Connected);
            Handler(main, "mnuIxreTia_Click");
            var loops = main.IxreTiaWindows.Values.Last();
            loops.Parent = null;
            loops.CreateControl();

            // The system as the Setup Panel saves it: one buy step whose leg holds when the daily close is over 50.
            var name = "Loop " + Guid.NewGuid().ToString("N");
            var formula = new RelativeStrengthFormula { Name = "Over 50", Formula = "CLOSE > 50" };
            var leg = new LoopSystemLeg { TradeSize = 2 };
            leg.Conditions.Add(new LoopSystemLegCondition { Periodicity = ManagerPeriodicity.Daily, Interval = 1, PriceField = PriceField.Close, ValidationBasis = ConditionValidationBasis.Close,
                Formula = new ItemWrapper(formula.Name, StoreItemType.CustomStudie) { SerializedData = StoreSecurity.EncryptStoreData(formula.ProtoSerialize(), "") } });
            var system = new LoopSystem { Name = name, IsBuyLoop = true };
            system.BuySteps.Add(new IxreTiaStep(LoopSide.Buy) { Legs = { leg } });
            typeof(ctlIxreTiaSetupPanel).GetMethod("SaveLoopSystem", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { null,
                new ItemWrapper(name, StoreItemType.LoopSystem, system) { SerializedData = StoreSecurity.EncryptStoreData(system.ProtoSerialize(), "") }, name });

            // KRNL typed into the blank row and entered.
            var records = Field<System.Collections.IList>(loops, "_records");
            var edit = Field<Control>(loops, "txtEditSymbol");
            edit.Tag = records.Cast<Watch.DataGridRecord>().Last();
            edit.Text = "KRNL";
            loops.GetType().GetMethod("txtEditSymbol_PreviewKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(loops, new object[] { edit, new PreviewKeyDownEventArgs(Keys.Enter) });
            Until(() => records.Cast<Watch.DataGridRecord>().Any(r => r.Symbol == "KRNL"));
            ((RadMenuItem)Field<RadMenuItem>(loops, "mnuRunSystem").Items.Single(i => i.Text == name)).PerformClick();
            var row = records.Cast<Watch.DataGridRecord>().ToList().FindIndex(r => r.Symbol == "KRNL");
            // The row's running-system cell.
            loops.StartSystem(row);

            Until(() => posted.Any(), 60);
            var entry = posted.First();
            Assert.Equal(new object[] { name, "KRNL", 52.05, days[days.Count - 3], TradeSide.LONG, 2 },
                new object[] { entry.SystemName, entry.Symbol, entry.FulFillmentPrice, entry.DateTime.Date, entry.Side, entry.TradeSize });
        }

        // A Talnetor account added in the Portfolio Master Account Link dialog, then connected, and
        // an IB account added; both are listed when the menu opens the dialog again.
        [Fact]
        public void PortfolioManagerAddsAccountsAndListsThemAgain()
        {
            var main = MainWindow("TalnetorPortfolio", "IBAdvisor", "IBPortfolio");
            main.TradingManager.RefreshBrokers();
            Answering(() => Handler(main, "mnuPortfolioManagerConnector_Click"), dialog =>
            {
                var portfolios = Find<RadDropDownList>(dialog, "cmbSelectPortfolio");
                portfolios.SelectedItem = portfolios.FindItemExact("Talnetor", true);
                TalnetorLogin(main);
                Find<RadTextBox>(dialog, "txtAccountName").Text = "Office";
                Find<RadButton>(dialog, "btnAddAccount").PerformClick();
                var row = dialog.Controls.Find("tlpConnectionInfo", true).Single().Controls.OfType<PortfolioAccountRow>().Single();
                Find<RadButton>(row, "btnConnect").PerformClick();
                Until(() => main.TalnetorApi.IsConnected);

                portfolios.SelectedItem = portfolios.FindItemExact("IB", true);
                Find<RadTextBox>(dialog, "txtAccountName").Text = "Advisor";
                Find<RadButton>(dialog, "btnAddAccount").PerformClick();
            });
            Assert.Equal("Office", main.TradingManager.GetAccountNameByPortfolio(main.TalnetorApi));

            List<string> listed = null;
            Answering(() => Handler(main, "mnuPortfolioManagerConnector_Click"), dialog =>
                listed = dialog.Controls.Find("tlpConnectionInfo", true).Single().Controls.OfType<PortfolioAccountRow>().Select(r => r.AccountName).OrderBy(n => n).ToList());
            Assert.Equal(new[] { "Advisor", "Office" }, listed);
        }

        // The Talnetor login typed is saved with its password protected in the user's settings file,
        // and the saved login connects again (as at the next start).
        [Fact]
        public void TalnetorLoginSavedProtectedConnectsAgain()
        {
            TalnetorLogin(MainWindow("TalnetorPortfolio"));
            var settings = UserSettings("TalnetorSettings");
            Assert.NotEqual("m4", settings["Password"]);
            var saved = new Data_Feed.Talnetor.TalnetorApi();
            saved.NewErrorPortfolio += (portfolio, message) => { };
            saved.Connect();
            Until(() => saved.IsConnected);
        }

        // The Account Import Utility lists the accounts of the connected IB stand-in.
        [Fact]
        public void AccountImportUtilityListsTheBrokersAccounts()
        {
            var main = MainWindow("IBBroker");
            var ib = Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed.Instance;
            ((Trading.Base.ITradingBroker)ib).Connect();
            Until(() => ((Trading.Base.ITradingBroker)ib).IsConnected);
            List<object> numbers = null;
            Answering(() => Handler(main, "mnuImportDialog_Click"), dialog =>
            {
                var grid = Find<RadGridView>(dialog, "grdInstruments");
                Until(() => grid.Rows.Count > 0);
                numbers = grid.Rows.Select(r => r.Cells["clmnNumber"].Value).ToList();
            });
            Assert.Equal(new object[] { "DU0000001" }, numbers);
        }
    
        // An execution group and a ratio profile saved at the broker are listed when the dialog opens again.
        // Closed, as the user closes it, the dialog takes no more quotes: the next one reaches the handlers after it.
        [Fact]
        public void ExecutionGroupAndProfileAreSavedAndListedAgain()
        {
            var main = MainWindow("IBDataFeed", "IBBroker", "IBAdvisor");
            // The data manager logs in to the IB feed on its own at start.
            var ib = (Trading.Base.ITradingBroker)Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed.Instance;
            Until(() => ib.IsConnected);
            var names = new[] { "Group " + Guid.NewGuid().ToString("N"), "Profile " + Guid.NewGuid().ToString("N") };

            var dialog = ExecutionGroupsAndProfiles(main);
            var pages = Field<RadPageView>(dialog, "rpwTabs");
            var grid = Field<RadGridView>(dialog, "grdInstruments");
            var cells = grid.Controls.OfType<DataGridView>().Single();
            // View Positions opens the positions of the row's account, which has no alias set.
            var opened = new List<string>();
            Answering(() => Click(grid, cells.GetCellDisplayRectangle(grid.Columns["clmnPositions"].Index, 0, false).Location + new System.Drawing.Size(5, 5)),
                positions => opened.Add(Field<string>(positions, "_accountId")));
            Assert.Equal(new[] { "DU0000001" }, opened);
            // The account holds a position: "No" searched with Account Positions picked hides its row, "Yes" shows it.
            ib.PlaceOrder(new OrderInfo { Symbol = "AAPL", Quantity = 10, Side = OrderSide.Buy, Type = OrderType.Market });
            Until(() => ib.Positions.Any(p => p.Quantity != 0));
            var search = Field<RadDropDownList>(dialog, "cmbSearch");
            search.SelectedItem = search.FindItemExact("Account Positions", true);
            var box = Field<SearchTextBox>(dialog, "txtSearch").HostedControl;
            foreach (var (text, shown) in new[] { ("No", false), ("Yes", true) })
            {
                box.Text = text;
                Call(box, "WndProc", Message.Create(box.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero));
                Until(() => grid.Rows[0].IsVisible == shown);
            }
            cells[grid.Columns["clmnSelect"].Index, 0].Value = true;
            pages.SelectedPage = pages.Pages.Single(p => p.Name == "Groups");
            Field<RadTextBox>(dialog, "txtName").Text = names[0];
            Field<RadButton>(dialog, "btnSave").PerformClick();
            pages.SelectedPage = pages.Pages.Single(p => p.Name == "Profiles");
            Field<RadCheckBox>(dialog, "radioCheckbox").Checked = true;
            Field<RadTextBox>(dialog, "txtName").Text = names[1];
            Field<RadButton>(dialog, "btnSave").PerformClick();
            dialog.Close();

            dialog = ExecutionGroupsAndProfiles(main);
            var listed = new[] { "gpaManagerGroups", "gpaManagerProfiles" }.Select(manager =>
                Field<ListView>(Field<object>(dialog, manager), "lvSelectedItems").Items.Cast<ListViewItem>().Select(i => i.Text).ToList()).ToList();
            dialog.Close();
            Assert.Contains(names[0], listed[0]);
            Assert.Contains(names[1], listed[1]);

            // The quote comes on a feed thread: a closed dialog's handler that took it there would end the program.
            var quoted = false;
            main.DataManager.NewQuote += (feed, quote) => quoted = true;
            main.DataManager.Subscribe(main.DataManager.GetFeeds().Single().FeedKey, new CommonObjects.ManagerSymbol("AAPL"));
            Until(() => quoted);
        }

        private static Form ExecutionGroupsAndProfiles(frmMain main)
        {
            Handler(main, "mnuExecutionGroupsAndProfiles_Click");
            var dialog = Application.OpenForms.OfType<ExecutionGroupsAndProfilesDialog>().Last();
            Until(() => Field<RadGridView>(dialog, "grdInstruments").Rows.Count > 0);
            return dialog;
        }
    
        // Refresh Holdings in the Suitability and Trade Sizes dialog saves the positions of the
        // Talnetor user's investors for its date, Run On lists their custodial accounts of that date, and
        // the trade sizes set in the grid's headers are worked out for each account.
        [Fact]
        public void SuitabilityDialogSizesTradesForTheAccountsOfTheRefreshedHoldings()
        {
            var main = MainWindow("TalnetorPortfolio", "IBDataFeed");
            Until(() => main.DataManager.GetFeeds().Single().Status == FeedStatus.Connected);
            // Tables the service holds: the currencies, and the prices of the holdings (private investments).
            var folder = Environment.GetEnvironmentVariable(WebServices.FormulasService.FolderSetting);
            File.WriteAllText(Path.Combine(folder, "Currencies.xml"), "<ArrayOfIdWithName><IdWithName><Id>USD</Id><Name>USD</Name></IdWithName></ArrayOfIdWithName>");
            File.WriteAllText(Path.Combine(folder, "PortfolioHoldingsPrivateinvPrices.xml"), "<ArrayOfPortfolioHoldingsPrivateinvPrice>" + string.Concat(new[] { ("VLTA", "17.55"), ("KRNL", "52.05") }.Select(p =>
                $"<PortfolioHoldingsPrivateinvPrice><Date>2024-06-03T00:00:00</Date><RIC>{p.Item1}</RIC><Price>{p.Item2}</Price></PortfolioHoldingsPrivateinvPrice>")) + "</ArrayOfPortfolioHoldingsPrivateinvPrice>");
            main.TradingManager.RefreshBrokers();
            TalnetorLogin(main);
            main.TalnetorApi.Connect();
            Until(() => main.TalnetorApi.IsConnected);
            // The back office: two investors, each an account with cash and one holding.
            foreach (var (id, code, name, cash, symbol, quantity) in new[] { (1, "P1", "Ann Lee", 10000, "VLTA", 100), (2, "P2", "Bob Roy", 5000, "KRNL", 20) })
            {
                Post("api/investor", new { InvestorId = id, Currency = "USD" });
                var account = JObject.FromObject(new { InvestorId = id, Date = "2024-06-03", InvestorCode = code, InvestorName = name, InvestorAccountDescription = name + " cash",
                    InvestorAccountCode = "C" + id, CurrencySymbol = "USD", CustodianName = "RBC Dominion" });
                Post("api/portfolioposition", new JObject(account) { ["Symbol"] = "C" + id, ["MarketValue"] = cash });
                Post("api/portfolioposition", new JObject(account) { ["Symbol"] = symbol, ["Quantity"] = quantity });
            }

            Handler(main, "mnuTalnetorSuitabilityDialog_Click");
            var dialog = Application.OpenForms.OfType<TalnetorSuitabilityDialog>().Last();
            Field<Control>(dialog, "txtCalendarRefreshHoldings").Text = "2024-06-03";
            Handler(dialog, "btnRefreshHoldings_Click");
            Until(() => Field<RadButton>(dialog, "btnRefreshHoldings").Enabled);
            Assert.Equal(new[] { "You didn't select Date" }, Answering(() => Handler(dialog, "btnRunOn_Click")));
            Field<Control>(dialog, "txtCalendarRunOn").Text = "2024-06-03";
            Handler(dialog, "btnRunOn_Click");
            var grid = Field<RadGridView>(dialog, "grdInstruments");
            Assert.Equal(new object[] { "Ann Lee cash", "Bob Roy cash" }, grid.Rows.Select(r => r.Cells["clmnAccountAlias"].Value).OrderBy(a => a));

            // 10% of each account (cash and holdings at their prices) in KRNL at 52.05, less the KRNL it
            // holds, rounded down: 22 for Ann (11,755), a sale of 9 for Bob (6,041, 20 KRNL held).
            // The figures are worked out at each refresh, every second.
            Field<RadSpinEditor>(dialog, "numSeconds").Value = 1;
            Field<RadDropDownList>(dialog, "cmbFeeds").SelectedIndex = 0;
            Field<RadDropDownList>(dialog, "cmbCurrency").SelectedIndex = 0;
            Field<RadSpinEditor>(dialog, "numSymbolLast").Value = 52.05m;
            var cells = grid.Controls.OfType<DataGridView>().Single();
            for (var row = 0; row < grid.Rows.Count; row++)
                foreach (var tick in new[] { "clmnCheckbox1", "clmnExistingAllocSelect", "clmnSizeSelect" })
                    cells[grid.Columns[tick].Index, row].Value = true;
            Control Header(string column) => cells.Controls.Cast<Control>().Single(c => (c.Tag as GridViewColumn)?.Name == column);
            ((NumericUpDown)Header("clmnDecimal1")).Value = 10;
            Header("clmnExistingAlloc").Text = "KRNL";
            typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Header("clmnExistingAlloc"), new object[] { new KeyEventArgs(Keys.L) });
            ((RadDropDownList)Header("clmnSize")).SelectedIndex = 2;
            Until(() => grid.Rows.Select(r => $"{r.Cells["clmnAccountAlias"].Value} {r.Cells["clmnAdjSize"].Value}").OrderBy(r => r).SequenceEqual(new[] { "Ann Lee cash 22", "Bob Roy cash -9" }));
            // A % typed in an account's cell is kept within its column's 0 to 100, as the spin editor keeps it,
            // and the trade size follows: 140 is Ann's 100% (225 KRNL), 50 is Bob's (58, less the 20 held).
            Assert.True(Edit(grid, "clmnDecimal1", RowShowing(grid, "Ann Lee cash"), "140"));
            Assert.True(Edit(grid, "clmnDecimal1", RowShowing(grid, "Bob Roy cash"), "50"));
            Until(() => grid.Rows.Select(r => $"{r.Cells["clmnAccountAlias"].Value} {r.Cells["clmnDecimal1"].Value} {r.Cells["clmnAdjSize"].Value}").OrderBy(r => r).SequenceEqual(new[] { "Ann Lee cash 100 225", "Bob Roy cash 50 38" }));
            dialog.Close();
        }

        // A Size cell cleared in the Suitability and Trade Sizes dialog's grid leaves its account
        // without a size rule.
        [Fact]
        public void SuitabilityDialogSizeClearedLeavesNoSizeRule()
        {
            MainWindow();
            using (var dialog = new TalnetorSuitabilityDialog())
            {
                var account = new TalnetorSuitabilityDialog.Account("P1", "Ann Lee", Size: "Upper integer");
                typeof(TalnetorSuitabilityDialog).GetField("_results", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(dialog, new List<TalnetorSuitabilityDialog.Account> { account });
                var grid = Field<RadGridView>(dialog, "grdInstruments");
                grid.RowCount = 1;
                grid.Controls.OfType<DataGridView>().Single()[grid.Columns["clmnSize"].Index, 0].Value = null;
                Assert.Null(account.Size);
            }
        }

        // The brokers refreshed again, as the trading panel does, keep a connected broker connected and listed once.
        [Fact]
        public void RefreshingTheBrokersAgainKeepsTheConnectedBroker()
        {
            var main = MainWindow("IBBroker");
            main.TradingManager.RefreshBrokers();
            var broker = main.TradingManager.Brokers.Single();
            broker.Connect();
            Until(() => broker.IsConnected);
            main.TradingManager.RefreshBrokers();
            Assert.Same(broker, main.TradingManager.Brokers.Single());
            Assert.True(broker.IsConnected);
        }

        // An order update that carries no local id (a new OrderInfo's -1) keeps the order's own id.
        [Fact]
        public void OrderUpdateWithoutALocalIdKeepsTheOrdersId()
        {
            var order = new OrderInfo { LocalOrderId = 7, Symbol = "AAPL", Status = OrderStatus.Submitted };
            order.SetOrder(new OrderInfo { Symbol = "AAPL", Status = OrderStatus.Filled });
            Assert.Equal((7, OrderStatus.Filled), (order.LocalOrderId, order.Status));
        }

        // Watch lists' Execution Symbol: the broker's symbol pegged to a watched symbol on one feed, then
        // another on a second feed; each peg is found again, as the trading panel and the chart's orders
        // look it up, and the first stays.
        [Fact]
        public void PegsChangedOnTwoFeedsAreFoundAgain()
        {
            var pegs = new Trading.Base.PegManager(new FileManager(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml")));
            // As ctlWatch's Execution Symbol cell passes them: broker, feed, watched symbol, broker's symbol.
            pegs.ChangePegSymbol("IB", "IQ Feed", "AAPL", "AAPL.O");
            Assert.Equal("AAPL.O", pegs.GetPegSymbol("IB", "IQ Feed", "AAPL"));
            pegs.ChangePegSymbol("IB", "Rithmic", "MSFT", "MSFT.O");
            Assert.Equal("MSFT.O", pegs.GetPegSymbol("IB", "Rithmic", "MSFT"));
            Assert.Equal("AAPL.O", pegs.GetPegSymbol("IB", "IQ Feed", "AAPL"));
        }
    }
}
