using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonObjects;
using M4.Data_Feed.Basics.Forms;
using M4.User_Controls;
using Telerik.WinControls.UI;
using Xunit;

namespace M4.Tests
{
    // The data manager's jobs behind the licence check (issue 12), over the feed stand-ins and the
    // bar files of Behind (AAPL, MSFT, news.txt).
    public class DataFeedsTests
    {
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        private static void Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);

        /// <summary>Pumps the UI thread until done() holds (the feeds answer on their own threads).</summary>
        private static void Until(Func<bool> done, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        /// <summary>
        /// The login dialog of the start, OK pressed: logs in to the licensed feeds (the user has
        /// turned off the data manager's own login at start, which would race the dialog here).
        /// </summary>
        private static frmMain LoggedIn(params string[] permissions)
        {
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("M4.Properties.Settings")
                .GetProperty("Default").GetValue(null);
            settings["AutoLoginFeedsOnStartup"] = false;
            frmMain main;
            try { main = Behind.MainWindow(permissions); }
            finally { settings["AutoLoginFeedsOnStartup"] = true; }
            var login = new frmDataManagerLogin(main.DataManager, false);
            login.Show();
            Field<RadButton>(login, "cmdOK").PerformClick();
            Until(() => login.DialogResult == DialogResult.OK);
            return main;
        }

        private static IEnumerable<string> StatusPanel(frmMain main) =>
            Field<OutputWindow>(main, "_outputControl").Controls[0].Controls.Cast<TabPage>()
                .SelectMany(p => ((ListView)p.Controls[0]).Items.Cast<ListViewItem>()).Select(i => i.SubItems[1].Text);

        // Job 2: the login dialog logs in; the status bar counts the symbols watched on the feed.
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

        // Job 16: Data Managment > IB Symbol Search lists the contracts that match.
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

        // Job 45: Utilities > Premium News shows the headlines of a filter.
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

        // Job 51: history of two symbols is downloaded into the local store; an unknown symbol
        // gets its message in the Status Panel.
        [Fact]
        public void HistoryDownloadsIntoTheLocalStore()
        {
            var main = LoggedIn("IBDataFeed");
            var folder = Path.Combine(Path.GetTempPath(), "m4-store-" + Guid.NewGuid().ToString("N"));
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
    }
}
