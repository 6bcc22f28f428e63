using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using M4.M4Components.Portfolio_Panel;
using Xunit;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    /// <summary>The web services the program calls, each through 005's own caller over its stand-in on this machine.</summary>
    public class WebServicesTests
    {
        [Fact]
        public async Task CustomListsSavedByTheMainWindowAreWhatThePanelLoadsBack()
        {
            var main = Behind.MainWindow();
            main.CustomSymbolPortfolios = new PortfoliosDirectory { Name = "Custom Lists" };
            main.CustomSymbolPortfolios.Portfolios.Add(new Portfolio { Name = "Tech", Categories = new List<PortfolioCategory>
                { new PortfolioCategory { Name = "US", Symbols = new List<PortfolioSymbol> { new PortfolioSymbol { Name = "AAPL" } } } } });

            await main.SaveCustomPortfoliosDirectory();
            main.CustomSymbolPortfolios = null;

            using (var panel = new ctlRICSymbols(null))
                Assert.Equal("AAPL", panel.LoadCustomPortfolios(true).Portfolios.Single().Categories.Single().Symbols.Single().Name);
        }

        [Fact]
        public void LicenceCheckRefusesAKeyAndAsksForAnotherOne()
        {
            var main = Behind.MainWindow();
            var settings = (ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("M4.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["LSTR"] = new string('A', 47);
            var shown = new List<string>();
            // The user answers the dialogs: OK on the message box (Mono's, its text in msgbox_text), Cancel on the key dialog.
            using (var user = new System.Windows.Forms.Timer { Interval = 100 })
            {
                user.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        shown.Add(form is frmActivate ? form.Text : (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        (form is frmActivate ? form.CancelButton : form.AcceptButton).PerformClick();
                    }
                };
                user.Start();

                Assert.False(main.CheckLicense());
            }
            Assert.Contains("License key does not exist", shown[0]);
            Assert.Equal(new[] { "Activate M4" }, shown.Skip(1));
            Assert.Equal("", settings["LSTR"]);
        }

        /// <summary>
        /// Runs the call off the UI context and waits for its result: Mono's WinForms context posts
        /// to the thread of the run's first control (an earlier test's), which nothing pumps.
        /// </summary>
        private static T Result<T>(Func<Task<T>> call)
        {
            var task = Task.Run(call);
            Until(() => task.IsCompleted);
            return task.Result;
        }

        [Fact]
        public void DataServerFeedLogsInAtStartAndAnswersHistoryFromTheBarFiles()
        {
            var main = Behind.MainWindow("DataServerAccess");
            var feed = (DataServerDataFeed)main.DataManager.GetFeeds().Single();
            Until(() => feed.Feeds.Count > 0);
            main.DataManager.RefreshFeedKeys(); // as Load does after the login
            var feedKey = main.DataManager.GetFeedsKeys().First().Item1;

            var history = Result(() => feed.GetHistory(feedKey, "AAPL", ManagerPeriodicity.Daily, 1, 5));

            Assert.Equal(5, history.Data.Count);
            Assert.Equal(LocalBarFiles.BarStore.Last("AAPL").Close, history.Data.Last().ClosePrice);

            // A new profile whose only feed is the Data Server opens a Quote List from its menu.
            Behind.Call(main, "mnuAddNewWatch_Click", null, null);
            Assert.Equal("Quote List 1", ((Telerik.WinControls.UI.Docking.RadDock)main.DockingManager.DockWindows.Single(w => w.Text == "Quote Lists").Controls[0]).DockWindows.Single().Text);
        }
    }
}
