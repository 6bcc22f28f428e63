using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using M4.Chart;
using Xunit;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    // The StockChartX engine, 001's AxStockChartX over 008's interface, as 005's chart uses it.
    public class StockChartXTests
    {
        // The colours of one chart's engine go with its template onto another chart's engine.
        [Fact]
        public void ChartColoursGoWithItsTemplateToAnotherChart()
        {
            var main = Behind.MainWindow();
            using (ThisThread.Install())
            using (var form = new Form())
            {
                form.Show();
                ctlChart Chart()
                {
                    var chart = new ctlChart(new ChartInitParams("", main, main.DataManager)) { Dock = DockStyle.Fill };
                    form.Controls.Add(chart);
                    chart.SymbolsManager.AddSymbol(new ManagerSymbol("QRX"));
                    chart.SymbolsManager.InsertSymbolData(chart.Symbol, Enumerable.Range(0, 5).Select(i => BarFactory.Create(new DateTime(2024, 1, 2).AddDays(i), 10 + i, 1000)).ToList());
                    return chart;
                }
                // Each colour its own, red and blue apart (OLE colours keep them the other way round).
                var colours = new ChartSerieColorSettings();
                var fields = typeof(ChartSerieColorSettings).GetFields();
                for (int i = 0; i < fields.Length; i++)
                    fields[i].SetValue(colours, Color.FromArgb(200 - i, 10 * i, 3 + i));
                var first = Chart();
                colours.ApplyToChartSymbolSerie(first.StockChartX1, "QRX");

                var second = Chart();
                var loaded = second.LoadTemplate(first.ChartTemplate);
                Until(() => loaded.IsCompleted);

                var kept = ChartSerieColorSettings.FromChartSymbolSerie(second.StockChartX1, "QRX");
                foreach (var field in fields)
                    Assert.Equal(((Color)field.GetValue(colours)).ToArgb(), ((Color)field.GetValue(kept)).ToArgb());
            }
        }
    }
}
