/*
 * Opens baskets as charts in docked tool windows and fills them with data. Add resolves the
 * basket, creates the chart in a loading state and docks it, then starts LoadData on a background
 * task. LoadData asks JALVANEXManager for data with a token that is cancelled when the chart is
 * disposed. When not cancelled, it hands the data to SetData, which builds one coloured series per
 * benchmark-underlying pair plus matching prices. UpdateSeriesPlotType then shows individual pairs
 * or per-constituent averages before EndLoadData. _colorPosition is shared by all charts of this
 * manager, so colours keep cycling across them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using M4.JALVANEX.Base.Helpers;
using M4.JALVANEX.Baskets;
using M4.JALVANEX.Baskets.Forms;

namespace M4.JALVANEX.Base
{
    public class JALVANEXChartManager
    {
        /// <summary>
        /// Index of the next colour handed out by GetNextColor; it wraps back to 0 after the last
        /// colour.
        /// </summary>
        private int _colorPosition;
        private readonly JALVANEXManager _jalvanexManager;
        private readonly BasketManager _basketManager;
        private readonly System.Drawing.Color[] _colors = new[]
        {
            System.Drawing.Color.Pink,
            System.Drawing.Color.Blue,
            System.Drawing.Color.BurlyWood,
            System.Drawing.Color.Chartreuse,
            System.Drawing.Color.Coral,
            System.Drawing.Color.Cyan,
            System.Drawing.Color.DarkOrchid,
            System.Drawing.Color.Aquamarine,
            System.Drawing.Color.ForestGreen,
            System.Drawing.Color.PaleTurquoise,
            System.Drawing.Color.PaleVioletRed,
            System.Drawing.Color.YellowGreen,
            System.Drawing.Color.Violet,
            System.Drawing.Color.MediumSlateBlue
        };

        public JALVANEXChartManager(JALVANEXManager jalvanexManager, BasketManager basketManager)
        {
            _jalvanexManager = jalvanexManager;
            _basketManager = basketManager;
        }

        /// <summary>
        /// Does nothing when no basket has that name, because the overload below returns null for a
        /// null wrapper.
        /// </summary>
        public void Add(string basketName, RadDock parent)
        {
            var wrapper = _basketManager.GetBasketByName(basketName);
            Add(wrapper, parent);
        }

        /// <summary>
        /// Returns null when the wrapper, the parent dock or the resolved basket is missing; a null
        /// selection falls back to JALVANEXChartSelection.Default.
        /// </summary>
        public JALVANEXChart Add(ItemWrapper wrapper, RadDock parent, JALVANEXChartSelection chartSelection = null)
        {
            if (wrapper == null)
            {
                return null;
            }

            if (parent == null)
            {
                return null;
            }

            var basket = _basketManager.GetBasketItem(wrapper);
            return Add(wrapper, basket, chartSelection, parent);
        }

        private JALVANEXChart Add(ItemWrapper wrapper, BasketItem basket, JALVANEXChartSelection chartSelection, RadDock parent)
        {
            if (basket == null)
            {
                return null;
            }

            if (chartSelection == null)
            {
                chartSelection = JALVANEXChartSelection.Default;
            }

            var chart = new JALVANEXChart(this, wrapper)
            {
                Dock = System.Windows.Forms.DockStyle.Fill
            };
            // The chart stays in its loading state until LoadData calls EndLoadData, which happens
            // only if the load was not cancelled.
            chart.BeginLoadData();
            var window = new ToolWindow(chart.Title);
            // Closing the window disposes the chart, and that raises the Disposed handler in
            // LoadData, which cancels a load still in progress.
            window.CloseAction = DockWindowCloseAction.CloseAndDispose;
            window.Controls.Add(chart);

            parent.AddDocument(window);
            parent.DockWindow(window, DockPosition.Right);

            // Loading runs off the UI thread, and the chart is returned before any data arrives.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                LoadData(basket, chart, chartSelection);
            });
            return chart;
        }

        /// <summary>
        /// Asks for data with no symbols, the chart's selection, the basket's data structure and a
        /// trail length of 500.
        /// </summary>
        private async void LoadData(BasketItem basket, JALVANEXChart jalvanexChart, JALVANEXChartSelection chartSelection)
        {
            frmMain.GInstance.ShowStatus("Loading JALVANEX data...");
            var tokenSource = new System.Threading.CancellationTokenSource();
            // The handler is removed after the await, so a chart disposed later no longer cancels
            // anything.
            EventHandler handler = (s, e) => { tokenSource.Cancel(); };
            jalvanexChart.Disposed += handler;
            var result = await _jalvanexManager.GetJALVANEX(
                basket, 
                new JALVANEXRequest(
                    basket.FeedName,
                    null,
                    chartSelection,
                    basket.DataStructure,
                    500
                ),
                tokenSource.Token
            );

            // An empty result only changes the status text; the chart is still finished below, and
            // SetData returns early on a null result.
            if (result == null
                || result.Data == null
                || result.Data.Count == 0
                || result.Prices == null
                || result.Prices.Count == 0)
            {
                frmMain.GInstance.ShowStatus("No data loaded for JALVANEX.");
            }

            jalvanexChart.Disposed -= handler;
            // If the chart was disposed during the load, it is left untouched.
            if (!tokenSource.IsCancellationRequested)
            {
                SetData(result, jalvanexChart);
                UpdateSeriesPlotType(jalvanexChart);
                jalvanexChart.EndLoadData();
            }
            frmMain.GInstance.ShowStatus("");
        }

        /// <summary>
        /// Series are named "Benchmark - Underlying". Pairs where benchmark and underlying are the
        /// same are skipped, and for a repeated name only the first pair is kept. Every date seen
        /// in any series is collected. Prices are then kept only on those dates, one per date,
        /// taking the first price list that has it. Example: series dates d1 and d2 with prices for
        /// d0 and d1 keep only the d1 price.
        /// </summary>
        private void SetData(JALVANEXDataSelection result, JALVANEXChart chart)
        {
            if (result == null || chart == null)
            {
                return;
            }

            var series = new List<CustomUi.JALVANEX.Helpers.SeriesData>();
            var dates = new List<DateTime>();

            var jalvanexData = result.Data;
            if (jalvanexData != null && jalvanexData.Count > 0)
            {
                foreach (var symbolSecurity in jalvanexData.Keys)
                {
                    var seriesName = symbolSecurity.Benchmark + " - "+ symbolSecurity.Underlying;
                    if (symbolSecurity.Benchmark == symbolSecurity.Underlying)
                    {
                        continue;
                    }

                    if (series.Find(s => s.Name == seriesName) != null)
                    {
                        continue;
                    }

                    var dataPoints = new List<CustomUi.JALVANEX.Helpers.DataPoint>();
                    var data = jalvanexData[symbolSecurity];
                    if (data != null)
                    {
                        for (var i = 0; i < data.Count; i++)
                        {
                            var src = data[i];
                            var date = src.DateTime;
                            if (!dates.Contains(date))
                            {
                                dates.Add(date);
                            }
                            var ratio = src.JALVANEXRatio;
                            var momentum = src.JALVANEXMomentum;
                            dataPoints.Add(new CustomUi.JALVANEX.Helpers.DataPoint(date, ratio, momentum));
                        }
                    }

                    // Points are sorted by date because the source order is not relied on.
                    dataPoints.Sort((x,y)=>x.DataDate.CompareTo(y.DataDate));
                    var color = GetNextColor();
                    series.Add(new CustomUi.JALVANEX.Helpers.SeriesData(seriesName, color, dataPoints));
                }
            }

            var barsData = new List<CustomUi.JALVANEX.Helpers.DateData>();
            var priceData = result.Prices;
            if (priceData != null)
            {
                foreach (var prices in priceData.Values)
                {
                    if (prices != null && prices.Count>0)
                    {
                        for (var i = 0; i < prices.Count; i++)
                        {
                            var dt = prices[i].Date;
                            var isContains = dates.Contains(dt);
                            if (!isContains)
                            {
                                continue;
                            }

                            if (barsData.Find(x => x.Date == dt) != null)
                            {
                                continue;
                            }

                            var price = prices[i].Price;
                            barsData.Add(new CustomUi.JALVANEX.Helpers.DateData(dt, price));
                        }
                    }
                }
            }

            // Dates and prices are sorted ascending before being handed to the chart.
            dates.Sort((x,y)=>x.CompareTo(y));
            barsData.Sort((x,y)=>x.Date.CompareTo(y.Date));

            chart.SetData(series, dates, barsData);
        }

        /// <summary>
        /// Cycles through the 14 colours, so the 15th series requested gets Pink again.
        /// </summary>
        private System.Drawing.Color GetNextColor()
        {
            if (_colorPosition < 0 || _colorPosition >= _colors.Length)
            {
                _colorPosition = 0;
            }

            var res = _colors[_colorPosition];
            _colorPosition++;
            return res;
        }

        public void EditBasket(ItemWrapper wrapper)
        {
            _basketManager.Edit(wrapper);
        }

        /// <summary>
        /// A null from the dialog means it was cancelled and the name stays. Otherwise the new name
        /// is set on both the chart and its parent tool window.
        /// </summary>
        public void EditChartName(JALVANEXChart chart)
        {
            var frmInput = new frmInputText();
            var newName = frmInput.GetText(chart.Title, "Create New JALVANEX", @"JALVANEX Name");
            if (newName == null)
            {
                return;
            }
            chart.Title = newName;
            chart.Parent.Text = newName;
        }

        public IEnumerable<ToolWindow> GetOpenedCharts(RadDock owner)
        {   
            if (owner == null)
            {
                return null;
            }

            // Returns null for a null owner. Otherwise it returns windows whose first control is a
            // chart, or holds one in its Tag.
            return owner.GetWindows<ToolWindow>().Where(d=>d.Controls.Count > 0 && (d.Controls[0] is JALVANEXChart || d.Controls[0].Tag is JALVANEXChart));
        }

        /// <summary>
        /// Adds the basket to the chart, then reloads with the chart's current selection; the chart
        /// stays in its loading state until that load ends.
        /// </summary>
        public void AddToExistingJALVANEX(JALVANEXChart jalvanexChart, ItemWrapper wrapper)
        {
            if (wrapper == null || jalvanexChart == null)
            {
                return;
            }

            jalvanexChart.BeginLoadData();
            jalvanexChart.AddBasket(wrapper);

            var chartSelection = jalvanexChart.GetChartSelection();
            var basket = _basketManager.GetBasketItem(wrapper); 
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                LoadData(basket, jalvanexChart, chartSelection);
            });
        }

        /// <summary>
        /// First drops any series named "Average". Individual hides every series, then shows only
        /// the "Benchmark - Constituent" pairs of the chart's basket. Average hides every series,
        /// removes earlier per-constituent averages, and builds one new series per constituent. Any
        /// other plot type throws.
        /// </summary>
        public void UpdateSeriesPlotType(JALVANEXChart jalvanexChart)
        {
            var allSeries = jalvanexChart.GetSeries();
            
            var averageSeriesName = "Average";
            var averageSeries = allSeries.FirstOrDefault(x => x.Name == averageSeriesName);
            if (averageSeries != null)
            {
                allSeries.Remove(averageSeries);
            }
            
            var basket = _basketManager.GetBasketItem(
                jalvanexChart.GetBasket()
            );

            var benchmarks = basket.Benchmarks;

            var plotType = jalvanexChart.GetPlotType();
            switch (plotType)
            {
                case JALVANEXPlotType.Individual:
                    foreach (var t in allSeries)
                    {
                        t.IsVisible = false;
                    }

                    foreach (var benchmark in benchmarks)
                    {
                        foreach (var constituent in basket.Constituents)
                        {
                            var seriesName = benchmark.Name + " - " + constituent.Name;
                            foreach (var series in allSeries)
                            {
                                if (series.Name == seriesName)
                                {
                                    series.IsVisible = true;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case JALVANEXPlotType.Average:
                    for (var i = 0; i < allSeries.Count; i++)
                    {
                        allSeries[i].IsVisible = false;
                        foreach (var constituent in basket.Constituents)
                        {
                            // Series named exactly after a constituent are earlier averages; they
                            // are removed, and i is stepped back so the next series, which shifts
                            // into index i, is not skipped.
                            if (allSeries[i].Name != constituent.Name)
                            {
                                continue;
                            }

                            allSeries.RemoveAt(i);
                            i--;
                            break;
                        }

                    }

                    // Nothing remains to average, so no average series are added.
                    if (allSeries.Count == 0)
                    {
                        return;
                    }

                    var plottedBenchmarks = jalvanexChart.GetPlottedBenchmarks();
                    var totalBenchmarksCount = plottedBenchmarks.Count;
                    // The longest series sets how many points each average can have.
                    var dataCount = allSeries.Max(x => x.Data.Count);

                    for (var i = 0; i < basket.Constituents.Count; i++)
                    {
                        var data = new List<CustomUi.JALVANEX.Helpers.DataPoint>(dataCount);
                        for (var j = 0; j < dataCount; j++)
                        {
                            var ratioAggregate = 0.0f;
                            var momentumAggregate = 0.0f;
                            var contributingCount = 0;
                            var currentDate = DateTime.Now;
                            // Points are paired by index j across the plotted benchmarks' series
                            // for this constituent, and series shorter than j + 1 are left out.
                            // Example: benchmarks A and B with ratios 101 and 103 and momenta 99
                            // and 101 give a point of 102 / 100.
                            for (var k = 0; k < totalBenchmarksCount; k++)
                            {
                                var seriesName = plottedBenchmarks[k].Name + " - " +
                                                 basket.Constituents[i].Name;

                                var series = allSeries.FirstOrDefault(x => x.Name == seriesName);
                                if (series == null)
                                {
                                    continue;
                                }

                                var seriesData = series.Data;
                                var totalDataCount = seriesData.Count;
                                if (totalDataCount <= 0 || totalDataCount <= j)
                                {
                                    continue;
                                }

                                ratioAggregate += seriesData[j].Ratio;
                                momentumAggregate += seriesData[j].Momentum;
                                // The date comes from the last contributing series; the
                                // DateTime.Now default is never used because indices with no
                                // contributor are skipped.
                                currentDate = seriesData[j].DataDate;
                                contributingCount++;
                            }

                            if (contributingCount == 0)
                            {
                                continue;
                            }

                            var currentRatio = ratioAggregate / contributingCount;
                            var currentMomentum = momentumAggregate / contributingCount;
                            data.Add(new CustomUi.JALVANEX.Helpers.DataPoint(currentDate, currentRatio, currentMomentum));
                        }

                        var constituentName = basket.Constituents[i].Name;
                        // Each average is named after the constituent, which is how the removal
                        // step above finds it on the next call.
                        allSeries.Add(new CustomUi.JALVANEX.Helpers.SeriesData(constituentName, GetNextColor(), data));
                    }
                    return;
                default:
                    throw new ArgumentOutOfRangeException(nameof(plotType));
            }
        }

        public BasketItem GetBasketItem(ItemWrapper wrapper)
        {
            return _basketManager.GetBasketItem(wrapper);
        }

        public void TaskToScheduler(ItemWrapper wrapper)
        {
            using (var form = new frmScheduleSetup())
            {
                form.ShowDialog();
                // A null Result means the dialog was dismissed, and nothing is scheduled.
                if (form.Result != null)
                {
                    var data = new SchedulerEventInfo
                    {
                        ComponentType = ComponentType.RelativeRotation,
                        ItemName = wrapper.Name,
                        ItemData = GetBasketItem(wrapper),
                        ScheduleInfo = form.Result
                    };
                    frmMain.GInstance.AddTaskToScheduler(data);
                }
            }
        }
    }
}
