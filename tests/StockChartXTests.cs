using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;
using Xunit;

namespace M4.Tests
{
    public class StockChartXTests
    {
        [Fact]
        public void ChartShownOnAFormGivesBackTheSeriesAndValuesPutIn()
        {
            using (var form = new Form())
            {
                var chart = new AxStockChartX { Dock = DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                Application.DoEvents();

                chart.AddSeries("ABC.close", SeriesType.stLineChart, chart.AddChartPanel());
                double jDate = chart.ToJulianDate(2024, 1, 2, 0, 0, 0);
                chart.AppendValue("ABC.close", jDate, 10.5);
                chart.AppendValue("ABC.close", jDate + 1, 11.25);

                Assert.True(chart.IsHandleCreated);
                Assert.Equal(2, chart.RecordCount);
                Assert.Equal("ABC.close", chart.get_SeriesName(0));
                Assert.Equal(11.25, chart.GetValue("ABC.close", 2));
                Assert.Equal(jDate, chart.GetJDate("ABC.close", 1));
            }
        }
    }
}
