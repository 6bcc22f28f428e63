using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using CommonObjects;
using LocalBarFiles;
using M4.Data_Feed.InteractiveBroker;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Xunit;
using static M4.Tests.Behind;

namespace M4.Tests
{
    // Job 32: the Market Scanner runs a scanner of the Setup Panel over the IB feed's history and
    // marks, in the scanner's column, the symbols for which the column's script holds on the newest bar.
    public class ScannerTests
    {

        [Fact]
        public void RunMarksTheSymbolsItsScriptHoldsFor()
        {
            using (ThisThread.Install())
            using (var main = Loaded("IBDataFeed"))
            {
                ThisThread.Until(() => InteractiveBrokerDataFeed.Instance.LoggedIn);
                main.Show();
                Call(main, "mnuScanner_Click", null, null);
                var scanner = main.MktScannerWindows.Values.Single();
                var table = (ToolWindow)scanner.Parent; // its tab picked, as the user picks it: the scanner is shown
                table.DockManager.ActiveWindow = table;
                var level = (BarStore.Last("AAPL").Close + BarStore.Last("MSFT").Close) / 2;
                // ZENO closed over the level on its older bars only.
                var bars = BarStore.Read("AAPL");
                File.WriteAllLines(Path.Combine(BarFolder, "ZENO.csv"), new[] { "Date,Open,High,Low,Close,Volume" }.Concat(bars.Select((b, i) =>
                    string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd},{1},{1},{1},{1},1000", b.Date, i < bars.Count - 2 ? level + 1 : level - 1))));
                var setup = new MarketScanner
                {
                    Name = "Above", SelectedFeed = "IB",
                    Symbols = new[] { "AAPL", "MSFT", "ZENO" }.Select(s => new StructuredSymbol("IB/Stocks", new ManagerSymbol(s), "IB/Stocks", s)).ToList(),
                    IndicatorColumns = new Dictionary<string, string> { { "Over", "CLOSE > " + level.ToString(System.Globalization.CultureInfo.InvariantCulture) } }
                };
                // What the Setup Panel's Add New does with the scanner its dialog sets up.
                Call(Field<ctlScannerSetupPanel>(scanner, "_setupPanel"), "SaveItem", new ItemWrapper(setup.Name, StoreItemType.Scanner, setup), setup.Name);

                Field<RadDropDownList>(scanner, "cmbGroups").SelectedIndex = 0; // Default
                Field<RadDropDownList>(scanner, "cmbDataItems").SelectedIndex = 0;
                Field<RadDropDownList>(scanner, "cmbPeriodicity").SelectedIndex = (int)ManagerPeriodicity.Daily;
                Field<RadRadioButton>(scanner, "radioHistorical").IsChecked = true;
                Field<RadDateTimePicker>(scanner, "dtpEndDate").Value = DateTime.Now;
                Call(scanner, "RunClick", null, null);

                var grid = Field<RadGridView>(scanner, "grdResults");
                ThisThread.Until(() => Field<RadLabel>(scanner, "lblInfo").Text == ""); // done priming
                Assert.Equal(new[] { "AAPL", "MSFT", "ZENO" }, grid.Rows.Select(r => r.Cells["Symbol"].Value).ToArray());
                Assert.Null(grid.Rows[0].Cells["Over"].Value);
                Assert.Equal(BarStore.Last("MSFT").Date.ToString(), grid.Rows[1].Cells["Over"].Value); // its newest bar's time
                Assert.Null(grid.Rows[2].Cells["Over"].Value);
            }
        }
    }
}
