using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using M4.Data_Feed.Basics.Forms;
using M4.User_Controls;
using Telerik.WinControls.UI;
using Xunit;
using static M4.Tests.Behind;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    // The data manager's jobs behind the licence check, over the feed stand-ins and the
    // bar files of Behind (AAPL, MSFT, news.txt).
    public class DataFeedsTests : IDisposable
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        public void Dispose()
        {
            // The next tests answer their own message boxes.
            _user?.Dispose();
            _user = null;
            WindowsFormsSynchronizationContext.AutoInstall = true;
            SynchronizationContext.SetSynchronizationContext(_context);
        }

        /// <summary>The user, who reads and answers the message boxes shown.</summary>
        private static User _user;

        /// <summary>
        /// The login dialog of the start, OK pressed: logs in to the licensed feeds (the user has
        /// turned off the data manager's own login at start, which would race the dialog here).
        /// </summary>
        private static frmMain LoggedIn(params string[] permissions)
        {
            var settings = UserSettings();
            settings["AutoLoginFeedsOnStartup"] = false;
            frmMain main;
            _user?.Dispose();
            ThisThread.Install();
            _user = new User();
            try { main = Behind.MainWindow(permissions); }
            finally { settings["AutoLoginFeedsOnStartup"] = true; }
            // Load runs with the main window's handle made; feeds Invoke on it (TD Ameritrade's browser login).
            GC.KeepAlive(main.Handle);
            LogIn(main, false);
            // Load keeps the Data Server's feeds that the server lists.
            main.DataManager.RefreshFeedKeys();
            return main;
        }

        /// <summary>The login dialog, of the start or of Data Managment > Login Settings (fromMenu), OK pressed.</summary>
        private static void LogIn(frmMain main, bool fromMenu)
        {
            var login = new frmDataManagerLogin(main.DataManager, fromMenu);
            // Shown modally, as Load does, the dialog is hidden on OK, not disposed with the feeds' login panels.
            login.FormClosing += (s, e) => login.Controls.Clear();
            login.Show();
            // The user types a name and password into the feeds' empty credential fields.
            foreach (var control in main.DataManager.GetFeeds().Select(f => f.LoginControl).Where(c => c != null))
            {
                foreach (var box in new[] { "txtUsername", "txtPassword" }.Select(n => Field<RadTextBox>(control, n)).Where(b => b?.Text == ""))
                    box.Text = "m4";
                var credentials = control.Controls.OfType<RadPropertyGrid>().SingleOrDefault()?.SelectedObject;
                foreach (var field in credentials?.GetType().GetProperties() ?? new PropertyInfo[0])
                    if (field.PropertyType == typeof(string) && field.CanWrite && string.IsNullOrEmpty((string)field.GetValue(credentials)))
                        field.SetValue(credentials, "m4");
            }
            Assert.Empty(_user.Messages);
            Field<RadButton>(login, "cmdOK").PerformClick();
            Until(() => login.DialogResult == DialogResult.OK || _user.Messages.Count > 0);
            Assert.Empty(_user.Messages);
        }

        private static IEnumerable<string> StatusPanel(frmMain main) =>
            Field<OutputWindow>(main, "_outputControl").Controls[0].Controls.Cast<TabPage>()
                .SelectMany(p => ((ListView)p.Controls[0]).Items.Cast<ListViewItem>()).Select(i => i.SubItems[1].Text);

        // The data manager, made by Load after the check, is made while the formulas service,
        // which gives the feeds' sign-up links, can't be reached: its feeds come, with no link.
        [Fact]
        public void DataManagerIsMadeWithTheFormulasServiceDown()
        {
            var settings = UserSettings();
            var url = settings["S_Trader_FormulasService_Service"];
            settings["S_Trader_FormulasService_Service"] = "http://127.0.0.1:9/Service.asmx"; // nothing answers there
            try
            {
                var main = Behind.MainWindow("IBDataFeed");
                Assert.True(string.IsNullOrEmpty(main.DataManager.GetFeeds().Single(f => f.FeedKey == "IB").SignUpUrl));
                main.DataManager.StopData();
            }
            finally { settings["S_Trader_FormulasService_Service"] = url; }
        }

        // The login dialog logs in; the status bar counts the symbols watched on the feed.
        [Fact]
        public void LoginThenStatusBarCountsWatchedSymbols()
        {
            var main = LoggedIn("IBDataFeed");
            var count = Field<RadLabel>(main, "lblIBSymbolsCount");
            try
            {
                main.DataManager.Subscribe("IB", new ManagerSymbol("AAPL"), new ManagerSymbol("MSFT"));
                Until(() => count.Text == "2");
                main.DataManager.UnSubscribe("IB", new ManagerSymbol("MSFT"));
                Until(() => count.Text == "1");
            }
            finally { main.DataManager.StopData(); }
        }

        // A composite whose last price has no value (a divisor of zero, or zero over zero) comes,
        // after its last bar's quote, from its symbols' quotes as a quote without a last price (0),
        // as its bars take such a value.
        [Fact]
        public void CompositeWithAZeroDivisorComesWithoutALastPrice()
        {
            var main = LoggedIn("IBDataFeed");
            try
            {
                var composites = new[] { "[AAPL]/([MSFT]-[MSFT])", "([AAPL]-[AAPL])/([MSFT]-[MSFT])" };
                var lasts = new System.Collections.Concurrent.ConcurrentQueue<(string, double)>();
                main.DataManager.NewQuote += (feed, quote) =>
                {
                    if (composites.Contains(quote.Symbol.Name)) lasts.Enqueue((quote.Symbol.Name, quote.Last));
                };
                main.DataManager.Subscribe("IB", composites.Select(c => new ManagerSymbol(c)).ToArray());
                Until(() => composites.All(c => lasts.Count(l => l.Item1 == c) >= 2));
                Assert.All(lasts, l => Assert.Equal(0.0, l.Item2));
            }
            finally { main.DataManager.StopData(); }
        }

        // Data Managment > IB Symbol Search lists the contracts that match.
        [Fact]
        public void IBSymbolSearchListsMatchingSymbols()
        {
            var main = LoggedIn("IBDataFeed");
            try
            {
                Call(main, "mnuIBSymbolSearch_Click", null, null);
                var dialog = Application.OpenForms.OfType<SymbolUtilityDialog>().Last();
                Field<RadTextBox>(dialog, "txtDescription").Text = "AAP";
                Field<RadButton>(dialog, "btnLookup").PerformClick();
                var grid = Field<RadGridView>(dialog, "grdInstruments");
                Until(() => grid.RowCount == 1);
                var shown = grid.Controls.OfType<DataGridView>().Single();
                Assert.Equal("AAPL", shown[grid.Columns["clmnSymbol"].Index, 0].Value);
                dialog.Close();
            }
            finally { main.DataManager.StopData(); }
        }

        // Utilities > Premium News shows the headlines of a filter.
        [Fact]
        public void PremiumNewsShowsTheHeadlines()
        {
            var main = LoggedIn("IQFeedHistorical");
            try
            {
                Call(main, "mnuDataFeedNews_Click", null, null);
                var news = Field<ctlDataFeedNews>(main, "_dataFeedNews");
                var filters = Field<RadTreeView>(news, "trvFilter");
                Until(() => filters.Nodes.Count > 0);
                var filter = filters.Nodes[0].Nodes.Count > 0 ? filters.Nodes[0].Nodes[0] : filters.Nodes[0];
                Call(news, "trvFilter_NodeMouseClick", filters, new RadTreeViewEventArgs(filter));
                var titles = Field<RadListView>(news, "lstTitles");
                Until(() => titles.Items.Count > 0);
                Assert.Equal("(AAPL) AAPL opens higher", titles.Items[0][0]);
            }
            finally { main.DataManager.StopData(); }
        }

        // History of two symbols is downloaded into the local store; an unknown symbol
        // gets its message in the Status Panel.
        [Fact]
        public void HistoryDownloadsIntoTheLocalStore()
        {
            var main = LoggedIn("IBDataFeed");
            var folder = TempFolder();
            try
            {
                var downloader = new FeedsDataDownloader();
                foreach (var name in new[] { "AAPL", "MSFT", "NOSUCH" })
                {
                    var symbol = new PortfolioSymbol { Name = name, ProviderName = "IB", TimePeriod = TimePeriod.Daily, FilePath = Path.Combine(folder, name + ".dat") };
                    var download = downloader.DownloadDataForSymbol(symbol);
                    Until(() => download.IsCompleted);
                    var stored = FeedsDataDownloader.LoadDownloadedData(symbol.FilePath);
                    Until(() => stored.IsCompleted);
                    if (name == "NOSUCH")
                    {
                        Assert.Null(stored.Result);
                        continue;
                    }
                    var bars = FeedsDataDownloader.LoadDownloadedDataBars(stored.Result, 0);
                    Until(() => bars.IsCompleted);
                    Assert.Equal(File.ReadAllLines(Path.Combine(Behind.BarFolder, name + ".csv")).Length - 1, bars.Result.Count);
                }
                Assert.Contains(StatusPanel(main), m => m.Contains("NOSUCH") && m.Contains("error"));
            }
            finally { main.DataManager.StopData(); }
        }

        // Each feed kind through 005's own feed class as the data manager creates it, logged in
        // by the login dialog: history of a bar-file symbol (SYNEVEL serves none),
        // then a level-1 quote once the symbol is watched (the Data Server's under the key of the
        // feed it serves). The SYNEVEL FIX server reads client.cfg from the working folder, the
        // program's.
        [Theory]
        [InlineData("IQFeedHistorical,IQFeedStream", "IQ Feed", true)]
        [InlineData("IBDataFeed", "IB", true)]
        [InlineData("GainCapitalStream", "GainCapital", true)]
        [InlineData("FXCMStream", "FXCM", true)]
        [InlineData("RithmicDataFeed", "Rithmic", true)]
        [InlineData("EikonStream", "Eikon", true)]
        [InlineData("BarChartStream", "BarChart", true)]
        [InlineData("SYNEVELDataFeed", "SYNEVEL Markets", false)]
        [InlineData("DataServerAccess", "Data Server IQ Feed", true)]
        [InlineData("TDADataFeed", "TD Ameritrade", true)]
        public void FeedGivesHistoryAndQuotes(string permissions, string feedKey, bool history)
        {
            GC.KeepAlive(Behind.FeedServers.Value);
            using (feedKey == "SYNEVEL Markets" ? new SynevelServer.FixServer("client.cfg") : null)
            {
                var main = LoggedIn(permissions.Split(','));
                try
                {
                    var last = LocalBarFiles.BarStore.Last("MSFT");
                    if (history)
                    {
                        var bars = main.DataManager.GetHistory(feedKey, new ManagerSymbol("MSFT"), ManagerPeriodicity.Daily, 1, 10);
                        Until(() => bars.IsCompleted);
                        Assert.Equal(last.Close, bars.Result.Data.LastOrDefault()?.ClosePrice);
                    }

                    WrappedQuote quote = null;
                    var feed = main.DataManager.GetFeeds().Single();
                    (feed as ILevel1Provider ?? ((DataServerDataFeed)feed).Level1(feedKey)).NewQuote += (k, q) => quote = quote ?? q;
                    main.DataManager.Subscribe(feedKey, new ManagerSymbol("MSFT"));
                    Until(() => quote != null);
                    Assert.Equal(last.Close, quote.Last);
                }
                finally { main.DataManager.StopData(); }
            }
        }

        // A feed's login saved by the login dialog keeps its password protected in the user's
        // settings file; the saved login, as the next start reads it, is the password typed.
        [Theory]
        [InlineData("HalifaxGainCapitalStream", "HalifaxGainCapitalSettings")]
        [InlineData("GainCapitalStream", "GainCapitalSettings")]
        [InlineData("DataServerAccess", "DataServerSettings")]
        public void SavedLoginKeepsThePasswordProtected(string permission, string settingsName)
        {
            var main = LoggedIn(permission);
            try
            {
                var settings = UserSettings(settingsName);
                Assert.NotEqual("m4", settings["Password"]);
                var feed = main.DataManager.GetFeeds().Single();
                var saved = feed.LoginControl is ctlDataServerLoginInfo
                    ? new ctlDataServerLoginInfo(settings).GetLoginData().Item2
                    : ((IGainLoginCredentials)((Trading.Base.ITradingBroker)Activator.CreateInstance(feed.GetType())).Credentials).Password;
                Assert.Equal("m4", saved);
            }
            finally { main.DataManager.StopData(); }
        }

        // The same for eSignal, its feed made directly (the data manager adds it only where eSignal's
        // own libraries are installed).
        [Fact]
        public void ESignalSavedLoginKeepsThePasswordProtected()
        {
            var feed = new ESignalDataFeed(Behind.MainWindow());
            foreach (var box in new[] { "txtUsername", "txtPassword" })
                Field<RadTextBox>(feed.LoginControl, box).Text = "m4";
            var login = feed.Login(error => Assert.Empty(error));
            Until(() => login.IsCompleted);
            feed.StopData();
            var settings = UserSettings("EsignalSettings");
            Assert.NotEqual("m4", settings["Password"]);
            Assert.Equal("m4", new ctlDataServerLoginInfo(settings).GetLoginData().Item2);
        }

        // FXCM stopped is not logged in: Login Settings logs it in again, and its history comes;
        // at 7 Min (m1 bars from the broker, as no larger bar fits) and at 5 Tick (the broker's
        // single ticks: the file's rows) as a chart asks them, the 40 bars asked, each the feed's
        // bars grouped by 7 or 5. At 30 Sec up to an end (single ticks, asked back from the end in
        // pages of 40), the 40 bars asked, each 6 rows 5 s apart: a row where two pages meet counts once.
        [Fact]
        public void FXCMStoppedLogsInAgain()
        {
            var main = LoggedIn("FXCMStream");
            var file = Path.Combine(Behind.BarFolder, "FXMIN.csv");
            var start = DateTime.Now.Date.AddHours(DateTime.Now.Hour).AddMinutes(-600);
            // The file's 600 rows, `seconds` apart, and its last 40 groups of `rows` rows, a bar each.
            void Write(int seconds) => File.WriteAllLines(file, new[] { "Date,Open,High,Low,Close,Volume" }.Concat(Enumerable.Range(0, 600).Select(i =>
                $"{start.AddSeconds(seconds * i):yyyy-MM-dd HH:mm:ss},{100 + i % 9},{110 + i % 9},{90 + i % 9},{101 + i % 9},{10 + i}")));
            IEnumerable<IGrouping<int, LocalBarFiles.Bar>> Groups(int rows) =>
                LocalBarFiles.BarStore.Read("FXMIN").Skip(600 - 40 * rows).Select((b, i) => (b, i)).GroupBy(p => p.i / rows, p => p.b);
            Write(60);
            try
            {
                main.DataManager.StopData();
                Assert.False(main.DataManager.GetFeeds().Single().LoggedIn);
                LogIn(main, true);
                var bars = main.DataManager.GetHistory("FXCM", new ManagerSymbol("MSFT"), ManagerPeriodicity.Daily, 1, 10);
                Until(() => bars.IsCompleted);
                Assert.Equal(LocalBarFiles.BarStore.Last("MSFT").Close, bars.Result.Data.LastOrDefault()?.ClosePrice);

                foreach (var (periodicity, interval) in new[] { (ManagerPeriodicity.Minutely, 7), (ManagerPeriodicity.Tick, 5) })
                {
                    bars = main.DataManager.GetHistoryAsync("FXCM", new ManagerSymbol("FXMIN"), periodicity, interval, 40);
                    Until(() => bars.IsCompleted);
                    Assert.Equal(40, bars.Result.Data.Count);
                    Assert.Equal(Groups(interval).Select(g => (g.First().Date, g.Last().Close, g.Max(b => b.High), g.Sum(b => b.Volume))),
                        bars.Result.Data.Select(b => (b.TradeDate, b.ClosePrice, b.HighPrice, b.Volume)));
                }

                Write(5);
                bars = main.DataManager.GetHistoryAsync("FXCM", new ManagerSymbol("FXMIN"), ManagerPeriodicity.Secondly, 30, 40, null, start.AddSeconds(5 * 600));
                Until(() => bars.IsCompleted);
                Assert.Equal(Groups(6).Select(g => (g.First().Date, g.Last().Close, g.Sum(b => b.Volume))),
                    bars.Result.Data.Select(b => (b.TradeDate, b.ClosePrice, b.Volume)));
            }
            finally
            {
                main.DataManager.StopData();
                File.Delete(file);
            }
        }

        // Quote Media streams a watched symbol's quotes while it is watched: a new bar in its file
        // comes as a new quote. An unknown symbol gets none and refuses nothing. A Quote List opens
        // in such a profile, with no live provider.
        [Fact]
        public void QuoteMediaStreamsWhileTheSymbolIsWatched()
        {
            GC.KeepAlive(Behind.FeedServers.Value);
            var main = LoggedIn("QuoteMediaDataFeed");
            var file = Path.Combine(Behind.BarFolder, "QRST.csv");
            File.Copy(Path.Combine(Behind.BarFolder, "MSFT.csv"), file);
            try
            {
                var quotes = new List<WrappedQuote>();
                ((ILevel1Provider)main.DataManager.GetFeeds().Single()).NewQuote += (k, q) => { lock (quotes) quotes.Add(q); };
                main.DataManager.Subscribe("Quote Media", new ManagerSymbol("NOPE9"), new ManagerSymbol("QRST"));
                Until(() => quotes.Count == 1);
                File.AppendAllText(file, DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + ",500,502,499,501,1000" + Environment.NewLine);
                Until(() => quotes.Count == 2);
                Assert.Equal(new[] { ("QRST", LocalBarFiles.BarStore.Last("MSFT").Close), ("QRST", 501.0) }, quotes.Select(q => (q.Symbol.Name, q.Ask.Value)));

                // A new profile whose only feed is Quote Media opens a Quote List from its menu.
                Call(main, "mnuAddNewWatch_Click", null, null);
                Assert.Equal("Quote List 1", ((Telerik.WinControls.UI.Docking.RadDock)main.DockingManager.DockWindows.Single(w => w.Text == "Quote Lists").Controls[0]).DockWindows.Single().Text);
            }
            finally
            {
                main.DataManager.StopData();
                File.Delete(file);
            }
        }

        // A Quote List, shown, takes quotes for its symbols on the feed's thread (FXCM's offers,
        // each second, once the symbols have bar files) while the window paints: the window
        // stays, and its rows show each symbol with its last price.
        [Fact]
        public void QuoteListTakesQuotesWhileShown()
        {
            var main = LoggedIn("FXCMStream");
            var symbols = Enumerable.Range(0, 12).Select(i => "QL" + (char)('A' + i)).ToArray();
            try
            {
                main.Visible = true;
                Call(main, "mnuAddNewWatch_Click", null, null);
                var watch = Behind.Watch(main, "Quote Lists");
                foreach (var symbol in symbols)
                    Type(watch, symbol);
                foreach (var symbol in symbols)
                    File.Copy(Path.Combine(Behind.BarFolder, "MSFT.csv"), Path.Combine(Behind.BarFolder, symbol + ".csv"));
                Until(() => main.IsDisposed || Records(watch).Count(r => r.Last > 0) == symbols.Length);

                var shown = Field<RadGridView>(watch, "dgvPrices").Controls.OfType<DataGridView>().Single();
                int symbolColumn = Field<GridViewColumn>(watch, "_clmnSymbol").Index, lastColumn = Field<GridViewColumn>(watch, "_clmnLast").Index;
                string[] Rows() => shown.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[symbolColumn].FormattedValue + " " + r.Cells[lastColumn].FormattedValue).ToArray();
                var priced = Records(watch).Where(r => r.Last > 0).Select(r => r.Symbol + " " + r.FormatValue(r.Last)).ToArray();
                Until(() => main.IsDisposed || priced.All(Rows().Contains));
                Assert.False(main.IsDisposed);
                Assert.All(priced, row => Assert.Contains(row, Rows()));
            }
            finally
            {
                main.DataManager.StopData();
                foreach (var symbol in symbols)
                    File.Delete(Path.Combine(Behind.BarFolder, symbol + ".csv"));
            }
        }

        // An unknown symbol's history, daily and weekly, ends with no bars (the IQ feed program
        // answers it with an error row, the ddfplus service with nothing), no quote comes for it,
        // and the feed goes on giving history (BarChart's answers left open held its connections).
        [Theory]
        [InlineData("IQFeedHistorical,IQFeedStream", "IQ Feed")]
        [InlineData("BarChartStream", "BarChart")]
        public void FeedGivesNothingForAnUnknownSymbol(string permissions, string feedKey)
        {
            GC.KeepAlive(Behind.FeedServers.Value);
            var main = LoggedIn(permissions.Split(','));
            try
            {
                Task<HistoryRequestAnswer> bars;
                foreach (var periodicity in new[] { ManagerPeriodicity.Daily, ManagerPeriodicity.Weekly })
                {
                    bars = main.DataManager.GetHistory(feedKey, new ManagerSymbol("NOSUCH"), periodicity, 1, 10);
                    Until(() => bars.IsCompleted);
                    Assert.Empty(bars.Result.Data);
                }

                WrappedQuote quote = null;
                ((ILevel1Provider)main.DataManager.GetFeeds().Single()).NewQuote += (k, q) => quote = q;
                main.DataManager.Subscribe(feedKey, new ManagerSymbol("NOSUCH"));
                main.DataManager.Subscribe(feedKey, new ManagerSymbol("MSFT"));
                Until(() => quote != null);
                Assert.Equal("MSFT", quote.Symbol.Name);
                bars = main.DataManager.GetHistory(feedKey, new ManagerSymbol("MSFT"), ManagerPeriodicity.Daily, 1, 10);
                Until(() => bars.IsCompleted);
                Assert.Equal(10, bars.Result.Data.Count);
            }
            finally { main.DataManager.StopData(); }
        }

        // A live quote stamped at a bar's start opens that bar (daily bars, the
        // last a Friday: a quote at Monday 00:00 opens Monday's bar, not Sunday's).
        [Fact]
        public void QuoteAtABarsStartOpensThatBar()
        {
            var friday = BarFactory.Create(new DateTime(2026, 12, 11), 10, 5);
            var update = RealtimeHelper.ProceedBar(new WrappedQuote("AAPL", 11, 5, new DateTime(2026, 12, 14)), friday, ManagerPeriodicity.Daily, 1);
            Assert.True(update.isNewBar);
            Assert.Equal(new DateTime(2026, 12, 14), update.Bar.TradeDate);
        }

        // Live tick bars of 3 quotes: six quotes make two bars, opened by the first and the fourth.
        [Fact]
        public void TickBarsTakeTheirIntervalOfQuotes()
        {
            BarData bar = null;
            var ticks = 0;
            var opens = new List<double>();
            for (var i = 1; i <= 6; i++)
            {
                var update = RealtimeHelper.ProceedTick(new WrappedQuote("AAPL", i, 5, new DateTime(2026, 12, 14, 10, 0, i)), bar, 3, ref ticks);
                if (update.isNewBar) opens.Add(update.Bar.OpenPrice);
                bar = update.Bar;
            }
            Assert.Equal(new[] { 1.0, 4.0 }, opens);
        }

        // An IB bid or ask after a trade leaves Last at the trade price; a forex quote,
        // which gets no trade tick, has its bid/ask midpoint as Last.
        [Fact]
        public void IBLastFollowsTradesAndForexMidpoint()
        {
            var wrapper = new M4.Data_Feed.InteractiveBroker.IBEWrapper();
            var stock = wrapper.AddSubscription("AAPL");
            var forex = wrapper.AddSubscription("EUR.USD");
            var quotes = new Dictionary<int, WrappedQuote>();
            wrapper.OnNewTick += (id, q) => quotes[id] = q;
            wrapper.tickPrice(stock, IBApi.TickType.LAST, 100.0, new IBApi.TickAttrib());
            wrapper.tickPrice(stock, IBApi.TickType.BID, 99.0, new IBApi.TickAttrib());
            wrapper.tickPrice(stock, IBApi.TickType.ASK, 101.5, new IBApi.TickAttrib());
            wrapper.tickPrice(forex, IBApi.TickType.BID, 1.10, new IBApi.TickAttrib());
            wrapper.tickPrice(forex, IBApi.TickType.ASK, 1.12, new IBApi.TickAttrib());
            Assert.Equal(100.0, quotes[stock].Last);
            Assert.Equal(1.11, quotes[forex].Last, 10);
        }

        // History bars merged into a larger interval open at their own first bar, also
        // after a gap.
        [Fact]
        public void CompressedBarsOpenAtTheirOwnFirstBar()
        {
            var start = new DateTime(2024, 1, 2, 10, 0, 0);
            var bars = new List<BarData>
            {
                BarFactory.Create(start, 10, 11, 9, 10.5, 100), BarFactory.Create(start.AddMinutes(1), 10.5, 11, 10, 10.8, 100),
                BarFactory.Create(start.AddMinutes(2), 20, 21, 19, 20.5, 100), BarFactory.Create(start.AddMinutes(3), 20.5, 21, 20, 20.2, 100)
            };
            var compressed = HistoricalHelper.CompressBars(bars, 2, ManagerPeriodicity.Minutely);
            Assert.Equal(new[] { 10.0, 20.0 }, compressed.Select(b => b.OpenPrice));
        }
    }
}
