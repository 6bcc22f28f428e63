/*
 * Two tests drive the main window and the portfolio panel through their real calls. One saves a
 * custom list from the main window and reads it back through ctlRICSymbols. The other gives
 * CheckLicense a key it refuses, then checks the dialogs it raised and the setting it left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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
            // Clearing the in-memory directory after saving makes the check depend on the saved
            // copy rather than on this object.
            main.CustomSymbolPortfolios = null;

            using (var panel = new ctlRICSymbols(null))
                Assert.Equal("AAPL", panel.LoadCustomPortfolios(true).Portfolios.Single().Categories.Single().Symbols.Single().Name);
        }

        [Fact]
        public void LicenceCheckRefusesAKeyAndAsksForAnotherOne()
        {
            var main = Behind.MainWindow();
            var settings = Behind.UserSettings();
            // A 47-character key that the test expects CheckLicense to refuse.
            settings["LSTR"] = new string('A', 47);
            var asked = new List<string>();
            // The user answers the dialogs: OK on the message box, Cancel on the key dialog.
            var shown = Answering(() => Assert.False(main.CheckLicense()), form => { asked.Add(form.Text); form.CancelButton.PerformClick(); });
            Assert.Contains("License key does not exist", shown.Single());
            Assert.Equal(new[] { "Activate M4" }, asked);
            // After the key is refused and the activation dialog is cancelled, the stored key is
            // emptied rather than left at the refused value.
            Assert.Equal("", settings["LSTR"]);
        }
    }
}
