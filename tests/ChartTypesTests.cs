using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonObjects;
using LightningChartLib.WinForms.Charting;
using LocalBarFiles;
using M4.Data_Feed.InteractiveBroker;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using Xunit;
using static M4.Tests.Behind;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    // The LightningChart chart types of Create Live Data Chart, opened as frmSelectChart's
    // OK hands them on, on the IB feed the data manager logs in to at start.
    public class ChartTypesTests : IDisposable
    {
        private ThisThread _thread;

        public void Dispose() => _thread?.Dispose();

        // The user's Quant Script studies, and a 2D template and colour scheme saved with the charts'
        // template dialogs: each bar plots at (close, open), sized by its volume.
        private frmMain Main(string permission)
        {
            var main = Behind.MainWindow("IBDataFeed", permission);
            _thread = ThisThread.Install();
            foreach (var (name, formula) in new[] { ("Close", "CLOSE"), ("Open", "OPEN"), ("Volume", "VOLUME") })
            {
                var study = new RelativeStrengthFormula { Name = name, Formula = formula };
                main.GetCustomIndicators().Add(new ItemWrapper(name, StoreItemType.CustomStudie, study) { SerializedData = StoreSecurity.EncryptStoreData(study.ProtoSerialize(), "") });
            }
            Save("TemplateIndicators.xml", new List<TemplateIndicators> { new TemplateIndicators { Name = "Close/Open",
                CustomIndicatorX = new ItemWrapper("Close", StoreItemType.CustomStudie), CustomIndicatorY = new ItemWrapper("Open", StoreItemType.CustomStudie),
                CustomIndicatorDotSize = new ItemWrapper("Volume", StoreItemType.CustomStudie) } });
            Save("ColorSchemes.xml", new List<ColorScheme> { new ColorScheme { Name = "Plain", Index2D3D = 0, Rows = new List<ColorSchemeRow> {
                new ColorSchemeRow { Fraction = "0", Color = System.Drawing.Color.Red, ColorPoint = System.Drawing.Color.Red },
                new ColorSchemeRow { Fraction = "1", Value = 1, Color = System.Drawing.Color.Green, ColorPoint = System.Drawing.Color.Green } } } });
            Until(() => InteractiveBrokerDataFeed.Instance.LoggedIn);
            return main;
        }

        // frmSelectChart's OK with AAPL, 30 bars (daily unless given) and the chart type; then the user
        // picks the template and colour scheme on the chart's tool bar.
        private static ctlLightningChartSingleSymbol1 Open(frmMain main, int chartControl, ManagerPeriodicity periodicity = ManagerPeriodicity.Daily, int interval = 1)
        {
            main.CreateNewChart(new ChartCreateParams("IB"), new ChartSelection { Symbol = new ManagerSymbol("AAPL"),
                Periodicity = periodicity, BarInterval = interval, BarsCount = 30, ChartControl = chartControl });
            var chart = Find(main);
            Assert.NotNull(chart);
            return chart;
        }

        private static ctlLightningChartSingleSymbol1 Find(Control parent) => parent.Controls.OfType<ctlLightningChartSingleSymbol1>().FirstOrDefault()
            ?? parent.Controls.Cast<Control>().Select(Find).FirstOrDefault(c => c != null);

        private static void Pick(ctlLightningChartSingleSymbol1 chart)
        {
            Field<Telerik.WinControls.UI.RadDropDownList>(chart, "cmbTemplate").SelectedIndex = 0;
            Field<Telerik.WinControls.UI.RadDropDownList>(chart, "cmbColorScheme").SelectedIndex = 0;
        }

        private static List<Bar> FileBars(string symbol, int bars) => BarStore.Read(symbol).Skip(BarStore.Read(symbol).Count - bars).ToList();

        // The chart's bubbles: one per bar at (close, open).
        private static IEnumerable<(double, double)> Bubbles(ctlLightningChartSingleSymbol1 chart, int series = 0) =>
            Field<LightningChart>(chart, "lightningChart1").ViewXY.FreeformPointLineSeries[series].Points.Select(p => (p.X, p.Y));

        // Chart type 1: a trading chart adds each live trade's size to its last bar, a trade at the
        // price of the one before too; a trade of the next day opens one new bar.
        [Fact]
        public void TradingChartTakesLiveTradesIntoItsBars()
        {
            var main = Main("LCTraderCharts");
            main.CreateNewChart(new ChartCreateParams("IB"), new ChartSelection { Symbol = new ManagerSymbol("AAPL"),
                Periodicity = ManagerPeriodicity.Daily, BarInterval = 1, BarsCount = 30, ChartControl = 1 });
            M4.M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart chart = null;
            Until(() => (chart = main.DockingManager.DockWindows.SelectMany(w => w.Controls.OfType<M4.M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart>()).FirstOrDefault()) != null);
            var bar = chart.SymbolsManager[0].Data.Last();
            double volume = bar.Volume, price = bar.ClosePrice + 1;

            Call(chart, "UpdateChart", (object)new[] { 5, 7 }.Select(size => new WrappedQuote("AAPL", price, size, bar.TradeDate)).ToArray());
            Assert.Equal((price, volume + 12), (bar.ClosePrice, bar.Volume));
            int bars = chart.SymbolsManager.RecordsCount;
            Call(chart, "UpdateChart", (object)new[] { new WrappedQuote("AAPL", price, 3, bar.TradeDate.AddDays(1)) });
            Assert.Equal(bars + 1, chart.SymbolsManager.RecordsCount);
        }

        // Chart type 2: a single-symbol 2D chart plots the symbol's bars by the template; at an
        // interval outside its Interval list (3 Minute: each daily bar of the feed stays a bar of
        // its own), that interval is added to the list and shown.
        [Fact]
        public void SingleSymbol2DChartPlotsTheFeedsBars()
        {
            var main = Main("LC2DSingleSymbol");
            var chart = Open(main, 2, ManagerPeriodicity.Minutely, 3);
            Pick(chart);
            Until(() => Field<LightningChart>(chart, "lightningChart1").ViewXY.FreeformPointLineSeries.Count > 0);

            Assert.Equal(Chart2D3D.Single2D, chart.Chart2D3D);
            Assert.Equal("3 Minute", Field<Telerik.WinControls.UI.RadDropDownList>(chart, "cmbInterval").Text);
            Assert.Equal(FileBars("AAPL", 30).Select(b => b.Close), chart.SymbolsManager[0].Data.Select(b => b.ClosePrice));
            Assert.Equal(FileBars("AAPL", 30).Select(b => (b.Close, b.Open)), Bubbles(chart));

            // Two live trades at one price both add their size to the last bar.
            var bar = chart.SymbolsManager[0].Data.Last();
            double volume = bar.Volume, price = bar.ClosePrice + 1;
            Call(chart, "UpdateChart", (object)new[] { 5, 7 }.Select(size => new WrappedQuote("AAPL", price, size, bar.TradeDate)).ToArray());
            Assert.Equal((price, volume + 12), (bar.ClosePrice, bar.Volume));
        }

        // A further symbol added to a single-symbol chart whose own symbol has no bars (the feed
        // has none of it) leaves the chart enabled.
        [Fact]
        public void FurtherSymbolOfAChartWithoutBarsLeavesItEnabled()
        {
            var main = Main("LC2DSingleSymbol");
            main.CreateNewChart(new ChartCreateParams("IB"), new ChartSelection { Symbol = new ManagerSymbol("NOSUCH"),
                Periodicity = ManagerPeriodicity.Daily, BarInterval = 1, BarsCount = 30, ChartControl = 2 });
            var chart = Find(main);
            using (var user = new User())
            {
                Pick(chart);
                Until(() => user.Messages.Count > 0);
                var added = chart.AddParalelSymbol(new ManagerSymbol("MSFT"), 0);
                Until(() => added.IsCompleted);
            }
            Assert.True(chart.Enabled);
        }

        // Custom on the Interval list, OKed at the interval its extra item already shows, keeps that
        // interval selected, shown once; the chart reloads at it once, taking the feed's quotes once.
        [Fact]
        public void CustomIntervalAlreadyShownStaysSelected()
        {
            var main = Main("LC2DSingleSymbol");
            var chart = Open(main, 2, ManagerPeriodicity.Minutely, 3);
            Pick(chart);
            Until(() => Field<LightningChart>(chart, "lightningChart1").ViewXY.FreeformPointLineSeries.Count > 0);
            var plotted = Field<LightningChart>(chart, "lightningChart1").ViewXY.FreeformPointLineSeries[0];
            var interval = Field<Telerik.WinControls.UI.RadDropDownList>(chart, "cmbInterval");
            int count = interval.Items.Count;
            Answer<frmChangeChartPeriodicity>(dialog =>
            {
                Field<Telerik.WinControls.UI.RadSpinEditor>(dialog, "numInterval").Value = 3;
                Field<Telerik.WinControls.UI.RadDropDownList>(dialog, "cboPeriodicity").Text = "Minute";
                Field<Telerik.WinControls.UI.RadButton>(dialog, "cmdOK").PerformClick();
            });
            interval.SelectedIndex = interval.Items.IndexOf("Custom");

            Assert.Equal("3 Minute", interval.Text);
            Assert.Equal(count, interval.Items.Count);
            var series = Field<LightningChart>(chart, "lightningChart1").ViewXY.FreeformPointLineSeries;
            Until(() => series.Count > 0 && series[0] != plotted);
            Assert.Single(Field<Delegate>(main.DataManager, "NewQuote").GetInvocationList(), d => d.Target == chart);
        }

        // A row of the charts' indicator templates, made with the text of its value, takes the built-in
        // study picked in Insert Study and OKed in its settings.
        [Fact]
        public void IndicatorRowTakesTheBuiltInStudyPicked()
        {
            var row = new IndicatorRow("X", Open(Main("LC2DSingleSymbol"), 2).Manager.TSIndicatorsManager);
            PickSimpleMA(row);

            Assert.Equal("Simple MA", row.builIndicator.Name);
        }

        // The row's study button: Simple MA picked in Insert Study and OKed in its settings.
        private static void PickSimpleMA(IndicatorRow row)
        {
            Answer<Chart.ChartTools.TSIndicators.Forms.UpdateIndicatorDialog>(settings => Field<Telerik.WinControls.UI.RadButton>(settings, "btnAdd").PerformClick());
            Answer<Chart.ChartTools.TSIndicators.Forms.InsertIndicatorDialog>(dialog =>
            {
                var list = Field<Telerik.WinControls.UI.RadListView>(dialog, "lbIndicators");
                list.SelectedItem = list.Items.Single(i => i.Text == "Simple MA");
                Call(dialog, "btnInsert_Click", null, EventArgs.Empty);
            });
            Call(row, "btnIndicator_Click", null, EventArgs.Empty);
        }

        // The chart's template dialog: a new spider template, refused while a row has no study, is
        // saved and listed once when its rows are picked; deleted, it leaves the list. A template
        // whose built-in study takes no parameters shows it as "Name ()". The colour scheme dialog
        // likewise lists a new scheme once and drops a deleted one.
        [Fact]
        public void TemplatesDialogSavesDeletesAndShowsTemplates()
        {
            var manager = Open(Main("LC2DSingleSymbol"), 2).Manager.TSIndicatorsManager;
            var flat = new Chart.ChartTools.TSIndicators.Base.TSIndicator { Name = "Flat" };
            Save("TemplateIndicators.xml", new List<TemplateIndicators> { new TemplateIndicators { Name = "Flat", BuiltInIndicatorX = flat, BuiltInIndicatorY = flat, BuiltInIndicatorDotSize = flat } });
            string[] Listed(TemplatesIndicatorsDialog d) => Field<Telerik.WinControls.UI.RadListView>(d, "lvTemplates").Items.Select(i => i.Text).ToArray();
            using (var dialog = new TemplatesIndicatorsDialog(manager))
            {
                Field<Telerik.WinControls.UI.RadTextBox>(dialog, "txtSymbol").Text = "Web";
                Field<Telerik.WinControls.UI.RadDropDownList>(dialog, "cmb2D3D").SelectedIndex = 2;
                void SaveClick() => Call(dialog, "btnSave_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "All indicators should be select" }, Answering(SaveClick));
                foreach (var row in Field<TableLayoutPanel>(dialog, "tlpOrders").Controls.OfType<IndicatorRow>().ToList())
                    PickSimpleMA(row);
                Assert.Empty(Answering(SaveClick));
                Assert.Equal(new[] { "Flat", "Web" }, Listed(dialog));
                using (var reopened = new TemplatesIndicatorsDialog(manager))
                    Assert.Equal(new[] { "Flat", "Web" }, Listed(reopened));

                var list = Field<Telerik.WinControls.UI.RadListView>(dialog, "lvTemplates");
                list.SelectedItem = list.Items.Single(i => i.Text == "Web");
                Assert.Equal(new[] { "Do you want to delete template Web?" }, Answering(() => Call(dialog, "btnDelete_Click", null, EventArgs.Empty)));
                Assert.Equal(new[] { "Flat" }, Listed(dialog));

                list.SelectedItem = list.Items.Single(i => i.Text == "Flat");
                Assert.Equal("Flat ()", Field<Telerik.WinControls.UI.RadLabel>(dialog, "lblXAxis").Text);
            }
            using (var colors = new TemplatesColorDialog())
            {
                var list = Field<Telerik.WinControls.UI.RadListView>(colors, "lvTemplates");
                Field<Telerik.WinControls.UI.RadTextBox>(colors, "txtSymbol").Text = "Warm";
                Field<Telerik.WinControls.UI.RadSpinEditor>(colors, "numOrdersCount").Value = 2;
                Assert.Empty(Answering(() => Call(colors, "btnSave_Click", null, EventArgs.Empty)));
                Assert.Equal(new[] { "Plain", "Warm" }, list.Items.Select(i => i.Text));
                list.SelectedItem = list.Items.Single(i => i.Text == "Warm");
                Assert.Equal(new[] { "Do you want to delete Color Scheme Warm?" }, Answering(() => Call(colors, "btnDelete_Click", null, EventArgs.Empty)));
                Assert.Equal(new[] { "Plain" }, list.Items.Select(i => i.Text));
            }
        }

        // Chart type 4: a multi-symbol 2D chart adds the symbol checked in its list of the feed's
        // portfolio files, each symbol's bars plotted by the template.
        [Fact]
        public void MultiSymbol2DChartPlotsEachCheckedSymbolsBars()
        {
            var main = Main("LC2DMultipleSymbols");
            Save(Path.Combine("Portfolios", "IB", "Tech.xml"), new Portfolio { Name = "Tech", Categories = new List<PortfolioCategory> {
                new PortfolioCategory { Name = "Software", Symbols = new List<PortfolioSymbol> { new PortfolioSymbol { Name = "MSFT" } } } } });
            var chart = Open(main, 4);
            Pick(chart);
            var list = Field<Telerik.WinControls.UI.RadCheckedDropDownList>(chart, "cmbXMLList");
            ((Telerik.WinControls.UI.RadCheckedListDataItem)list.Items.Single(i => i.Text == "MSFT")).Checked = true;
            chart.CmbXMLList_LostFocus(null, null);
            Until(() => Field<LightningChart>(chart, "lightningChart1").ViewXY.FreeformPointLineSeries.Count == 2);

            Assert.Equal(Chart2D3D.Multi2D, chart.Chart2D3D);
            var plotted = Field<LightningChart>(chart, "lightningChart1").ViewXY.FreeformPointLineSeries;
            Assert.Equal(new[] { "AAPL", "MSFT" }, plotted.Select(s => s.Title.Text));
            // A multi-symbol chart shows each symbol's latest bar (until All Time Stamps is enabled).
            for (int s = 0; s < 2; s++)
            {
                var bars = FileBars(plotted[s].Title.Text, 30);
                Assert.Equal(bars.Select(b => b.Close), chart.SymbolsManager[s].Data.Select(b => b.ClosePrice));
                Assert.Equal(new[] { (bars.Last().Close, bars.Last().Open) }, Bubbles(chart, s));
            }
        }
    }
}
