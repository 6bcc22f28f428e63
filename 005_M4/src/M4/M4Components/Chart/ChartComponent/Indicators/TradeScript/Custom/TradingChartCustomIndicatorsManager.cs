/*
 * Manages custom script indicators on a trading chart: it creates them from a stored formula item,
 * calculates their series over the chart's bar data, draws them, and recalculates them as quotes
 * arrive. Add picks an id, builds or reuses a CustomIndicator, runs Init and Calculate over the
 * symbol's bars, and hands the output to PlotIndicatorSeries, which sends each series through
 * AddSeries to the chart UI helper. Update later walks a copy of the same indicator list. For each
 * indicator it compares the chart's record count with the formula's SeriesCount to choose between
 * an incremental step and a full reset. When both a result and a reverse-result series exist,
 * their difference is drawn as a histogram.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using M4.Chart.ChartComponent.Indicators;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.TSIndicators.Forms;
using M4.ChartTools.CustomIndicatorMenu;
using M4.M4Components.Chart.Base;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;
using Telerik.WinControls;

namespace M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.Custom
{
    /// <summary>
    /// One instance serves one TradingChartManager and draws through that manager's UI helper and
    /// symbol manager.
    /// </summary>
    public class TradingChartCustomIndicatorsManager
    {
        /// <summary>
        /// Suffixes are matched with EndsWith against generated names. Because "REVERSE_RESULT"
        /// itself ends with "RESULT", a test for RESULT alone also matches reverse series.
        /// </summary>
        public const string RESULT_SERIES = "RESULT";
        /// <summary>
        /// Indicator name, id and series suffix: "MyInd", 2, RESULT gives "MyInd_#2_RESULT". The
        /// '#' is what AddSeries checks to draw a series as an indicator line.
        /// </summary>
        private const string SERIES_FORMAT = "{0}_#{1}_{2}";
        public const string REVERSE_RESULT_SERIES = "REVERSE_RESULT";
        /// <summary>
        /// Name of the style entry used for the histogram, kept apart from line styles by name.
        /// </summary>
        public const string HISTOGRAM = "Histogram";

        private readonly TradingChartManager _chartManager;
        /// <summary>
        /// Indicators keyed by name plus id. Add locks it to search and extend it, and Update locks
        /// it to copy it.
        /// </summary>
        private readonly List<CustomIndicator> _indicators = new List<CustomIndicator>();
        private readonly ITradingChartUIHelper _chartUiHelper;
        private readonly TradingChartSymbolManager _symbolsManager;

        public TradingChartCustomIndicatorsManager(TradingChartManager chartManager)
        {
            // The helper and symbol manager references are read once here, so the fields keep
            // whatever objects the chart manager held at construction.
            _chartManager = chartManager;
            _chartUiHelper = chartManager.ChartHelper;
            _symbolsManager = chartManager.SymbolsManager;
        }
        /// <summary>
        /// Restores an indicator from a wrapper whose deserialized data, if it is a ChartFormula,
        /// carries the saved settings. No style list is passed, so a new indicator gets the default
        /// styles.
        /// </summary>
        public async Task Add(string symbol, ItemWrapper itemWrapper)
        {
            ChartFormula chartFormula = itemWrapper.DeserializedData as ChartFormula;
            await Add(symbol, itemWrapper, null, chartFormula);
        }
        /// <summary>
        /// Returns the names of the plotted series, or null when the item is null, the symbol has
        /// no data, or any step fails. Every failure inside the try is reported in a message box
        /// rather than thrown to the caller.
        /// </summary>
        private async Task<List<string>> Add(string symbol,
                                             ItemWrapper formulaItem,
                                             List<CustomIndicatorSeries> customSeries,
                                             ChartFormula chartFormula = null,
                                             int? prevId = null)
        {
            if (formulaItem == null)
                return null;

            // Without a previous id, the lowest id not yet used for this name is taken, so a
            // second copy of "X" gets id 1 when id 0 exists.
            int id = prevId ?? GetNextIndicatorId(formulaItem.Name, RESULT_SERIES);
            // A cloned formula always gets a fresh id, even if a previous id was given. Its flag
            // is cleared so it is not treated as a clone again.
            if (chartFormula != null && chartFormula.IsClone)
            {
                id = GetNextIndicatorId(formulaItem.Name, RESULT_SERIES);
                chartFormula.IsClone = false;
            }           
            
            List<string> plottedSeries = null;
            try
            {
                List<BarData> data = _chartManager.GetDataBySymbol(symbol);
                // The symbol may not be loaded on this chart. The user is told and nothing is
                // added.
                if (data == null)
                {
                    NotifyError("Can't insert custom indicator " + formulaItem.Name + ". Symbol " + symbol +
                                    " not found.");
                    return null;
                }
                RelativeStrengthFormula formula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(formulaItem);
                if (formula == null)
                {
                    throw new ArgumentException("Can't create custom indicator.", nameof(formula));
                }
                List<SeriesData> seriesData;
                CustomIndicator indicator;
                // An existing indicator with the same name and id is reused, so repeated adds
                // recalculate it instead of duplicating it.
                lock (_indicators) indicator = _indicators.Find(x => x.Name == formulaItem.Name && x.Id == id);
                if (indicator == null)
                {
                    ChartFormula indicatorFormula = GetChartFormula(symbol, formulaItem, chartFormula,
                                                                    formula.AddToNewPanel, id);

                    // Without given styles the indicator gets the default styles of GetIndicator,
                    // which the plotting and update steps read.
                    indicator = new CustomIndicator(id, symbol, indicatorFormula)
                    {
                        CustomSeries = customSeries ?? new List<CustomIndicatorSeries>
                        {
                            new CustomIndicatorSeries(RESULT_SERIES) { FontColor = Color.Crimson, PlotType = PlotType.Line },
                            new CustomIndicatorSeries(REVERSE_RESULT_SERIES) { FontColor = Color.Crimson, PlotType = PlotType.Line },
                            new CustomIndicatorSeries(HISTOGRAM) { FontColor = Color.AliceBlue, PlotType = PlotType.Histogram }
                        }
                    };
                    // The indicator is stored before Init and Calculate run, so Update can see it
                    // from this point on.
                    lock (_indicators) _indicators.Add(indicator);
                }
                else if (customSeries != null)
                {
                    // New styles replace the old ones only when the caller supplied some.
                    indicator.CustomSeries = customSeries;
                }
                // Calculation always covers the full bar range 0 to data.Count of the symbol's
                // current data.
                indicator.SetSymbol(symbol);
                await indicator.Init(_chartManager.FeedName, data);
                indicator.Calculate(0, data.Count);
                seriesData = indicator.GetSeriesData();
                if (seriesData == null || seriesData.Count == 0)
                {
                    throw new InvalidOperationException(indicator.Name + " calculation failed! Script generated no series." +
                        Environment.NewLine + "Probably not enough data for calculation.");
                }
                // Empty script output and a plot that draws nothing both become exceptions, so
                // they reach the same error message below.
                plottedSeries = PlotIndicatorSeries(seriesData, indicator.CustomSeries);
                if (plottedSeries == null || plottedSeries.Count == 0)
                {
                    throw new InvalidOperationException(indicator.Name + " calculation failed! Plotting error.");
                }
                // Recording the bar count gives Update its baseline. Without it, the first quote
                // would look like a multi-bar gap and force a reset.
                indicator.ChartFormula.SeriesCount = data.Count;
            }
            catch (Exception ex)
            {
                // Exception text from the script, symbol lookup or plotting is shown to the user
                // in a modal error box.
                NotifyError("Exception, please check your script! \r\n " + ex.Message);
            }
            return plottedSeries;
        }

        /// <summary>
        /// Counts up from 0 and returns the first id that no indicator with this name uses. With
        /// ids 0 and 2 taken, it returns 1.
        /// </summary>
        private int GetNextIndicatorId(string indicatorName, string seriesName)
        {
            int id = -1;
            string seriesFullName = string.Empty;
            do
            {
                seriesFullName = FormatSeries(indicatorName, seriesName, ++id);
            }
            while (_indicators.Any(x => x.Name == indicatorName && x.Id == id));
            return id;
        }

        private string FormatSeries(string indicatorName, string seriesName, int id)
        {
            return string.Format(SERIES_FORMAT, indicatorName, id, seriesName);
        }

        /// <summary>
        /// Reuses the given formula or builds a new one. In both cases the series names are
        /// rewritten for this id, the symbol is set, and SeriesCount is reset to 0, so a restored
        /// formula matches its new id.
        /// </summary>
        private ChartFormula GetChartFormula(string symbol, ItemWrapper formulaItem, ChartFormula chartFormula, 
                                             bool addToNewPanel, int indicatorId)
        {
            ChartFormula formula = chartFormula;
            string resultSeria = FormatSeries(formulaItem.Name, RESULT_SERIES, indicatorId);
            string reverseResultSeria = FormatSeries(formulaItem.Name, REVERSE_RESULT_SERIES, indicatorId);
            if (formula == null)
            {
                formula = new ChartFormula(symbol, formulaItem, resultSeria, reverseResultSeria,
                                                1, 1, 0);
            }
            formula.ResultSeria = resultSeria;
            formula.ReverseResultSeria = reverseResultSeria;

            formula.Symbol = symbol;
            formula.SeriesCount = 0;
            return formula;
        }
        /// <summary>
        /// Method plots custom indicator series.
        /// </summary>
        /// <param name="series">Calculated indicator series</param>
        /// <param name="customSeries">Style settings for the indicator series</param>
        private List<string> PlotIndicatorSeries(IList<SeriesData> series, List<CustomIndicatorSeries> customSeries)
        {
            // histogramResult keeps the first result-type series, and histogramReverseResult
            // becomes that series minus the next one.
            double[] histogramResult = null;
            double[] histogramReverseResult = null;
            // True whenever a reverse-result series is present, since that series also satisfies
            // the RESULT test.
            var histogram = series.Any(x => x.SeriesName.EndsWith(RESULT_SERIES))
                            && series.Any(x => x.SeriesName.EndsWith(REVERSE_RESULT_SERIES));
            var plottedSeries = new List<string>();
            for (var i = 0; i < series.Count; i++)
            {
                var ser = series[i];
                if (ser == null) continue;
                // Null series and series whose values are all zero, including empty ones, are
                // skipped and not reported as plotted.
                if (!ser.Data.Any(x => x != 0.0)) continue;
                // Reverse series take the REVERSE_RESULT style. Every other series takes the first
                // style that is neither reverse nor histogram.
                var customSerie = ser.SeriesName.EndsWith(REVERSE_RESULT_SERIES)
                                      ? customSeries.FirstOrDefault(x => x.Name == REVERSE_RESULT_SERIES)
                                      : customSeries.FirstOrDefault(
                                          x => x.Name != REVERSE_RESULT_SERIES && x.Name != HISTOGRAM);
                AddSeries(ser.SeriesName, ser.Data, customSerie, ser.PanelIndex);
                plottedSeries.Add(ser.SeriesName);
                if (!histogram) continue;
                if (!ser.SeriesName.EndsWith(RESULT_SERIES) && !ser.SeriesName.EndsWith(REVERSE_RESULT_SERIES)) continue;
                // The first matching series is only kept. The difference is taken when the second
                // one arrives.
                if (histogramResult == null)
                {
                    histogramResult = ser.Data;
                    continue;
                }
                // Zip stops at the shorter array. With RESULT [5, 7] and REVERSE_RESULT [2, 3],
                // the histogram gets [3, 4].
                histogramReverseResult = histogramResult.Zip(ser.Data, (a, b) => a - b).ToArray();
                histogramResult.Zip(ser.Data, (a, b) => a + b).ToArray();
            }
            // The histogram is drawn on panel 0 under the name of the second input series, using
            // the HISTOGRAM style.
            if (histogram)
            {
                AddSeries(series[1].SeriesName, histogramReverseResult,
                          customSeries.FirstOrDefault(x => x.Name == HISTOGRAM), 0, isHistogram: true);
            }
            return plottedSeries;
        }

        /// <summary>
        /// An empty name draws nothing. Always returns 1.
        /// </summary>
        private int AddSeries(string seriesName, IList<double> seriesData, 
                              CustomIndicatorSeries customSeries, int panel = -1,
                              bool isHistogram = false)
        {
            if (!string.IsNullOrEmpty(seriesName))
            {
                if (isHistogram)
                {
                    // Histograms are drawn against the symbol manager's dates.
                    _chartUiHelper.AddCustomIndicatorHistogram(seriesName, _symbolsManager.Dates, 
                                                                seriesData.ToArray(), customSeries);
                }
                else if (seriesName.Contains("#"))
                {
                    _chartUiHelper.AddCustomIndicatorLine(seriesName, _symbolsManager.Tics, 
                                                            seriesData.ToArray(), customSeries);
                }
                else
                {
                    // Any other series has its old values cleared and is refilled against the
                    // dates.
                    _chartUiHelper.ClearValues(seriesName);
                    _chartUiHelper.AddRange(seriesName, _symbolsManager.Dates, seriesData.ToArray());                    
                }
            }
            return 1;
        }

        /// <summary>
        /// Interactive add. The dialog result gives the symbol, from parameter 0, and the chosen
        /// styles. Cancelling adds nothing.
        /// </summary>
        public async Task Add(ItemWrapper itemWrapper)
        {
            var indicator = GetIndicator(itemWrapper.Name);
            if (indicator != null)
            {
                string symbol = indicator.Parameters[0].Value as string;
                await Add(symbol, itemWrapper, indicator.Series);
            }
        }
        /// <summary>
        /// Builds a TSIndicator whose first parameter lists the chart's symbols, preselects the
        /// formula's symbol when one is given, and adds the three default styles. It returns the
        /// indicator only if the modal dialog ends with OK.
        /// </summary>
        private TSIndicator GetIndicator(string name, ChartFormula chartFormula = null)
        {
            var indicator = new TSIndicator(name);
            // Parameter 0 is the symbol parameter; the public Add reads its Value back as the
            // symbol string.
            var symbolParameter = indicator.Parameters[0];
            symbolParameter.Items = _chartManager.SymbolsManager.GetSymbols()
                                                .Select(x => new ComboboxParameterItem(x.Name)).ToList();
            symbolParameter.Value = chartFormula != null ? chartFormula.Symbol : null;
            var result = new CustomIndicatorSeries(RESULT_SERIES)
            {
                FontColor = Color.Crimson,
                PlotType = PlotType.Line,
                StyleIs = false,
                ColorIs = false
            };
            var reverseResult = new CustomIndicatorSeries(REVERSE_RESULT_SERIES)
            {
                FontColor = Color.Crimson,
                PlotType = PlotType.Line,
                StyleIs = false,
                ColorIs = false
            };
            var histogram = new CustomIndicatorSeries(HISTOGRAM)
            {
                FontColor = Color.AliceBlue,
                PlotType = PlotType.Histogram,
                StyleIs = false,
                ColorIs = false
            };
            indicator.Series.Add(result);
            indicator.Series.Add(reverseResult);
            indicator.Series.Add(histogram);
            using (var dlg = new UpdateIndicatorDialog(indicator, false))
            {
                return dlg.ShowDialog().IsOk() ? indicator : null;
            }
        }

        /// <summary>
        /// Brings every indicator up to the current record count. A failure in one indicator is
        /// written to the main output window, and the loop goes on to the next.
        /// </summary>
        public void Update(QuoteUpdate update)
        {
            double[] result = null;
            double[] reverseResult = null;

            List<CustomIndicator> indicators;
            string histogramSeries = null;
            // A copy is taken under the lock so the loop can call into indicators and the chart
            // without holding it.
            lock (_indicators) indicators = _indicators.ToList();
            if (indicators.Count == 0) return;

            var count = _symbolsManager.RecordsCount;            
            foreach (var indicator in indicators)
            {
                var chartFormula = indicator.ChartFormula;
                // step is the number of records added since the last calculation. A negative step
                // means the chart holds fewer records than before, and the indicator is left as it
                // is.
                var step = count - chartFormula.SeriesCount;
                if (step < 0) continue;
                var data = _chartManager.GetDataBySymbol(indicator.Symbol);
                try
                {
                    // More than one new record, or one record that the quote does not mark as a
                    // new bar, cannot be handled incrementally, so the indicator is rebuilt from
                    // the full data.
                    if (step > 1 || (step == 1 && !update.isNewBar)) indicator.Reset(data);
                    var newUpdate = update;
                    // An indicator on another symbol only moves on new bars. It gets an empty bar
                    // at the same trade date so its series stay aligned in time.
                    if (indicator.Symbol != update.Symbol?.Name)
                    {
                        if (update.isNewBar == false)
                            continue;

                        newUpdate = new QuoteUpdate()
                        {
                            Bar = BarFactory.Create(update.Bar.TradeDate, 0, 0),
                            isNewBar = true
                        };
                    }
                    indicator.UpdateSeries(newUpdate);
                    // Recalculation starts two records before the previous count. With SeriesCount
                    // 100 and count 101, it covers 98 to 101.
                    indicator.Calculate(chartFormula.SeriesCount - 2, count);
                    var results = indicator.GetSeriesData();

                    var histogram = results.Any(x => x.SeriesName.EndsWith(RESULT_SERIES))
                                  && results.Any(x => x.SeriesName.EndsWith(REVERSE_RESULT_SERIES));
                    foreach (var res in results)
                    {
                        var resultSeriesName = res.SeriesName;
                        var customSerie = res.SeriesName.EndsWith(REVERSE_RESULT_SERIES)
                                        ? indicator.CustomSeries.FirstOrDefault(x => x.Name == REVERSE_RESULT_SERIES)
                                        : indicator.CustomSeries.FirstOrDefault(
                                            x => x.Name != REVERSE_RESULT_SERIES && x.Name != HISTOGRAM);
                        if (step + 2 > step)
                            UpdateSeries(resultSeriesName, data.Select(x => x.TradeDate).ToArray(),
                                         res.Data, customSerie);
                        if (!histogram) continue;
                        // For the histogram, the reverse series provides both the subtrahend and
                        // the name the histogram is drawn under.
                        if (res.SeriesName.EndsWith(REVERSE_RESULT_SERIES))
                        {
                            reverseResult = res.Data;
                            histogramSeries = res.SeriesName;
                            continue;
                        }
                        if (res.SeriesName.EndsWith(RESULT_SERIES)) result = res.Data;
                    }
                    if (histogram)
                    {
                        // Elementwise result minus reverse result, drawn against all trade dates
                        // of the symbol's data.
                        var histogramResults = result.Zip(reverseResult, (a, b) => a - b).ToArray();
                        _chartUiHelper.AddCustomIndicatorHistogram(histogramSeries, data.Select(x => x.TradeDate).ToArray(),
                                                            histogramResults, indicator.CustomSeries.FirstOrDefault(x => x.Name == HISTOGRAM));
                    }
                    // Stored only after success. After an exception, the next quote sees a larger
                    // step and resets the indicator.
                    chartFormula.SeriesCount = count;
                }
                catch (Exception ex)
                {
                    frmMain.GInstance.WriteOutput("Indicator \"" + chartFormula.Name +
                                                  "\" calculation error. " + ex.Message, OutputIcon.Warning,
                                                  OutputType.Messages);
                }
            }
        }

        private void UpdateSeries(string seriesName, DateTime[] times, double[] values, CustomIndicatorSeries customSeries)
        {
            // Passes the new values to the helper's update path for indicator lines.
            _chartUiHelper.AddCustomIndicatorLineNewData(seriesName, times, values, customSeries);
        }

        void NotifyError(string message)
        {
            // Shows a modal error box with an OK button and the title "Script Error".
            RadMessageBox.Show(message, "Script Error", MessageBoxButtons.OK, RadMessageIcon.Error);
        }
    }
}
