/*
 * Drives the main window's start-up loading against content written into the web service's data
 * folder, then inspects the results. One test writes a version file and a serialized symbols tree
 * and runs the start steps by reflection. It then checks the instrument database before and after
 * two default-portfolio loads, with the dialogs answered by a timer. The other test publishes a
 * PDF under HelpContents and walks the Help Contents tree to show it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace M4.Tests
{
    /// <summary>The default content Load syncs at start, behind the licence check.</summary>
    public class StartContentTests
    {
        // Content the service publishes: files in its data folder.
        private static string Published(string name)
        {
            // Runs first, then the folder is read from the environment variable that FolderSetting
            // names. Missing subfolders are created so nested names such as the HelpContents path
            // can be written.
            Behind.Services();
            var path = Path.Combine(Environment.GetEnvironmentVariable(WebServices.FormulasService.FolderSetting), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        [Fact]
        public void DefaultContentLoadsAndTheInstrumentDatabaseIsCreatedAndRead()
        {
            // The default symbols tree the service publishes: version 2.1, one category.
            File.WriteAllText(Published("CurrentPortfoliosVersion.txt"), "2.1");
            // One directory, IB, holding Stocks, then portfolio Tech, then category US, then
            // symbol KXR. After the load, KXR must sit under US.
            var category = new PortfoliosDirectory { Name = "IB", ChildDirectories = { new PortfoliosDirectory { Name = "Stocks", Portfolios = { new Portfolio { Name = "Tech",
                Categories = new List<PortfolioCategory> { new PortfolioCategory { Name = "US", Symbols = new List<PortfolioSymbol> { new PortfolioSymbol { Name = "KXR" } } } } } } } } };
            using (var file = File.Create(Published("Portfolios0.xml")))
                new XmlSerializer(typeof(PortfoliosDirectory)).Serialize(file, category);
            {
                var main = Behind.MainWindow("CustomIndicatorAcess");
                // Invokes these start steps by reflection, public or not, in this order, before
                // the database is created.
                foreach (var step in new[] { "LoadDefaultIndicators", "LoadCustomIndicators", "LoadChartLinesDefaultSelections", "LoadNewsLetterStore" })
                    typeof(frmMain).GetMethod(step, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(main, null);
                M4.Watch.WatchStyleHelper.LoadWatchStyles();
                InstrumentPanelDBSQLite.CreateIfNotExists();

                using (var db = new InstrumentPanelDBSQLite(readOnly: true))
                    Assert.Equal(2, db.Entities.Count(e => e.ParentId == null));
                Assert.NotNull(main.GetCustomIndicators());

                // The new tree is asked about and taken at one start (Yes), and not asked about at the next.
                var asked = 0;
                // A 50 ms WinForms timer plays the user. Each tick answers every open modal form
                // titled Symbols Tree with Yes and counts it. The tick is delivered through the
                // message loop, so it can fire while a dialog's modal loop runs.
                using (var user = new Timer { Interval = 50 })
                {
                    user.Tick += (s, e) =>
                    {
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Text == "Symbols Tree").ToList())
                        {
                            asked++;
                            box.DialogResult = DialogResult.Yes;
                        }
                    };
                    user.Start();
                    main.LoadDefaultPortfolios(false);
                    main.LoadDefaultPortfolios(false);
                }
                Assert.Equal(1, asked);
                using (var db = new InstrumentPanelDBSQLite(readOnly: true))
                {
                    var symbol = db.Entities.Single(e => e.Name == "KXR");
                    Assert.Equal("US", db.Entities.Single(e => e.Id == symbol.ParentId).Name);
                    // HasFlag with the combined value is true only when the symbol carries both
                    // Symbol and ServerSide.
                    Assert.True(symbol.Type.HasFlag(InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.ServerSide));
                }
            }
        }

        // Help Contents lists the documents the service publishes; the one checked is
        // downloaded and shown.
        [Fact]
        public void HelpContentsListsThePublishedDocumentsAndShowsTheOneChecked()
        {
            File.WriteAllText(Published(Path.Combine("HelpContents", "Guides", "Charts", "Indicators.pdf")), "%PDF-1.4 indicators");
            var main = Behind.MainWindow("CustomIndicatorAcess");
            main.LoadNewsLetterStore(); // at the start
            Behind.Call(main, "mnuContents_Click", null, null);

            // The Help Contents dock window's first control is the store. Its private _tree, and
            // that object's trvStructure, are read by field name.
            var store = (User_Controls.ctlNewsLetterStore)main.DockingManager.DockWindows.Single(w => w.Text == "Help Contents").Controls[0];
            var browse = Behind.Field<object>(store, "_tree");
            var tree = Behind.Field<Telerik.WinControls.UI.RadTreeView>(browse, "trvStructure");
            var node = tree.Nodes.Single(n => n.Text == "Guides");
            // Each level is expanded before its children are searched: Guides, then Charts, then
            // Indicators.pdf.
            foreach (var name in new[] { "Charts", "Indicators.pdf" })
            {
                node.Expand();
                node = node.Nodes.Single(n => n.Text == name);
            }
            node.Checked = true;
            Behind.Call(browse, "btnShowPdf_Click", null, null);

            // The download lands under NewsLetterStore with the path parts joined by underscores,
            // so Guides/Charts/Indicators.pdf becomes Guides_Charts_Indicators.pdf.
            Assert.Equal("%PDF-1.4 indicators", File.ReadAllText(Path.Combine(Behind.Documents, "NewsLetterStore", "Guides_Charts_Indicators.pdf")));
            Assert.Contains(((Telerik.WinControls.UI.Docking.RadDock)store.Controls[0]).DockWindows, w => w.Text == "Indicators.pdf");
        }
    }
}
