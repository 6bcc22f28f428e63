/*
 * Builds script-based indicators for the chart's symbols, keeps them in a shared list, and writes
 * their first output series into the chart UI helper's value holders. Adding an indicator finds or
 * creates it by name and id, loads the symbol's data, and runs a full calculation. The result is
 * stored in a slot chosen by the chart mode and the X, Y, Z or DotSize role. After that, Update
 * recalculates only the tail of each indicator for a symbol's quotes and refreshes the same slot.
 * It uses ChartFormula.SeriesCount as the count of records already processed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using CommonObjects;
using M4.Chart.ChartComponent.Indicators;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.ChartTools.CustomIndicatorMenu;
using M4.M4Components.Chart.Base;
using M4.M4Components.Chart.ChartComponent.Base;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;

namespace M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.Custom
{
    /// <summary>
    /// Holds the indicators of one chart manager. The Chart2D3D mode given at construction stays
    /// fixed and selects where results are written.
    /// </summary>
    public class LightningChartCustomIndicatorsManager
    {
        public const string RESULT_SERIES = "RESULT";
        /// <summary>
        /// Builds per-instance series names from indicator name, id and series kind. For example,
        /// "Trend", 2 and RESULT give "Trend_#2_RESULT".
        /// </summary>
        const string SERIES_FORMAT = "{0}_#{1}_{2}";
        public const string REVERSE_RESULT_SERIES = "REVERSE_RESULT";
        public const string HISTOGRAM = "Histogram";

        private LightningChartManager _chartManager;
        private ILightningChartUIHelper _chartUiHelper;            
        private LightningChartSymbolManager _symbolsManager;
        /// <summary>
        /// Indicators added to the chart. Add and RemoveIndicators change it under a lock on the
        /// list itself, and Update and Get copy it under that lock before iterating.
        /// </summary>
        private readonly List<CustomIndicator> _indicators = new List<CustomIndicator>();
        private Chart2D3D _chart2D3D;

        /// <summary>
        /// Caches the chart helper and symbols manager from the chart manager so later calls do not
        /// go back through it.
        /// </summary>
        public LightningChartCustomIndicatorsManager(LightningChartManager chartManager, Chart2D3D chart2D3D)
        {
            _chartManager = chartManager;
            _chartUiHelper = chartManager.ChartHelper; 
            _symbolsManager = chartManager.SymbolsManager;
            _chart2D3D = chart2D3D;
        }

        /// <summary>
        /// Empties the indicator list without touching the values already written to the chart
        /// helper.
        /// </summary>
        public void Clear()
        {
            _indicators.Clear();
        }

        /// <summary>
        /// Uses the wrapper's deserialized data as the formula when it is a ChartFormula; otherwise
        /// the formula is null and a new one is built. No custom series or 3D role is passed, and
        /// the resulting series list is discarded.
        /// </summary>
        public async Task Add(string symbol, ItemWrapper itemWrapper)
        {
            var chartFormula = itemWrapper.DeserializedData as ChartFormula;
            await Add(symbol, itemWrapper, null, chartFormula);
        }


        /// <summary>
        /// Returns null when the wrapper is null, the symbol has no data, or any step throws, since
        /// errors are shown in a message box rather than rethrown. On success it returns the list
        /// from PlotIndicatorSeries, which is always empty.
        /// </summary>
        private async Task<List<string>> Add(string symbol, ItemWrapper formulaItem, List<CustomIndicatorSeries> customSeries, 
            ChartFormula chartFormula = null, Parameter3D parameter3D = Parameter3D.NotIsntall, int? prevId = null)
        {
            if (formulaItem == null)
                return null;

            // An explicit prevId reuses an existing instance. Otherwise the lowest id not yet used
            // for this name is taken.
            int id = prevId ?? GetNextIndicatorId(formulaItem.Name, RESULT_SERIES);
            // A cloned formula always gets a fresh id, even when prevId was given, so the clone
            // does not overwrite the instance it was copied from. The flag is cleared so the next
            // Add does not clone it again.
            if (chartFormula != null && chartFormula.IsClone)
            {
                id = GetNextIndicatorId(formulaItem.Name, RESULT_SERIES);
                chartFormula.IsClone = false;
            }
                

            List<string> plottedSeries = null;
            try
            {
                var data = _chartManager.GetDataBySymbol(symbol);
                if (data == null)
                {
                    NotifyError($"Can't insert custom indicator {formulaItem.Name}. Symbol {symbol} not found.");
                    return null;
                }

                var wrappedObject = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(formulaItem);
                if (wrappedObject == null) throw new ArgumentException("Can't create custom indicator.", "formula");

                CustomIndicator indicator;
                lock (_indicators)
                {
                    // Indicators are keyed by name plus id, so the same formula can be on the
                    // chart several times with different ids.
                    indicator = _indicators.Find(x => x.Name == formulaItem.Name && x.Id == id);
                }
                // The list lock is released between Find and Add. Two concurrent calls with the
                // same name and id can both miss the lookup and both add an instance.
                if (indicator == null)
                {
                    var nChartFormula = GetChartFormula(symbol, formulaItem, chartFormula, wrappedObject.AddToNewPanel, id);

                    indicator = new CustomIndicator(id, symbol, nChartFormula);
                    indicator.CustomSeries = customSeries;
                    indicator.Parameter3D = parameter3D;
                    lock (_indicators)
                    {
                        _indicators.Add(indicator);
                    }
                }
                else
                {
                    // For an existing indicator, the custom series are replaced only when new ones
                    // are supplied. Its formula and 3D role stay as they were.
                    if (customSeries != null)
                    {
                        indicator.CustomSeries = customSeries;
                    }
                }                

                // The symbol is set again even on a reused indicator, so it follows the symbol of
                // this call.
                indicator.SetSymbol(symbol);
                await indicator.Init(_chartManager.FeedName, data);               
                // Computes over the whole range from record 0 to data.Count.
                indicator.Calculate(0, data.Count);

                var seriesData = indicator.GetSeriesData();
                // An empty result is turned into an exception so the catch below reports it as a
                // script error.
                if (seriesData == null || seriesData.Count == 0)
                    throw new InvalidOperationException(indicator.Name + " calculation failed! Script generated no series."
                        + Environment.NewLine + "Probably not enough data for calculation.");

                plottedSeries = PlotIndicatorSeries(seriesData, indicator.CustomSeries, parameter3D, data.Select(x => x.TradeDate).ToList(),indicator.Symbol, indicator.Name);

           

                // Records how many records are now calculated. Update compares this watermark with
                // the symbols manager's record count to find new bars.
                indicator.ChartFormula.SeriesCount = data.Count;
            }
            catch (Exception ex)
            {
                // Any failure, including a wrapper that does not unwrap to a
                // RelativeStrengthFormula, ends here and is shown to the user.
                NotifyError("Exception, please check your script! \r\n " + ex.Message);
            }
              
            return plottedSeries;
        }

        /// <summary>
        /// Counts up from 0 until no indicator with this name has the id. If ids 0 and 1 are taken,
        /// it returns 2. If only 1 is taken, it returns 0.
        /// </summary>
        private int GetNextIndicatorId(string indicatorName, string seriesName)
        {
            int id = -1;
            string name = string.Empty;
            do
            {
                name = FormatSeries(indicatorName, seriesName, ++id);
            } while (_indicators.Any(x => x.Name == indicatorName && x.Id == id));

            return id;
        }

        private string FormatSeries(string indicatorName, string seriesName, int id)
        {
            return string.Format(SERIES_FORMAT, indicatorName, id, seriesName);
        }

        /// <summary>
        /// Reuses the given formula or creates one. In both cases it overwrites the series names,
        /// symbol and SeriesCount so they match this id and symbol.
        /// </summary>
        ChartFormula GetChartFormula(string symbol, ItemWrapper formulaItem, ChartFormula chartFormula, bool addToNewPanel, int indicatorId)
        {
            var iChartFormula = chartFormula;
            string resultSeries = FormatSeries(formulaItem.Name, RESULT_SERIES, indicatorId);
            string reverseResultSeries = FormatSeries(formulaItem.Name, REVERSE_RESULT_SERIES, indicatorId);
            if (iChartFormula == null)
            {
                iChartFormula = new ChartFormula(symbol, formulaItem, resultSeries, reverseResultSeries, 1, 1, 0);                    
            }

            iChartFormula.ResultSeria = resultSeries;
            iChartFormula.ReverseResultSeria = reverseResultSeries;
            iChartFormula.Symbol = symbol;
            // Resetting to 0 marks nothing as calculated until Add stores the real record count
            // after the first full calculation.
            iChartFormula.SeriesCount = 0;
            return iChartFormula;
        }

        /// <summary>
        /// Uses only the first series the script produced. The dates, custom series and
        /// plottedSeries list do not affect what is stored.
        /// </summary>
        private List<string> PlotIndicatorSeries(IList<SeriesData> series, List<CustomIndicatorSeries> customSeries, Parameter3D parameter3D, List<DateTime> dates, string symbol, string IndicatorName)
        {
            var plottedSeries = new List<string>();

            // An empty first series makes Last() throw below, and the caller's catch then reports
            // it as a script error.
            var lst = series[0].Data.ToList();

            // Spider mode ignores the 3D role and files the series under indicator name, then
            // symbol.
            if (_chart2D3D == Chart2D3D.SpiderChart)
            {
                if (_chartUiHelper.DictionarySpiderChart.ContainsKey(IndicatorName))
                {
                    // Element 3 of decimal.GetBits holds the scale in bits 16 to 23, so byte 2 is
                    // the number of decimal places of the last value. For example, 1.25 gives 2.
                    // Adding a symbol already present for this indicator throws, and Add reports
                    // it.
                    _chartUiHelper.DictionarySpiderChart[IndicatorName].Add(symbol, new NameWithListDoubleAndDecimals() { Name = symbol, List = lst, Decimals = BitConverter.GetBytes(decimal.GetBits((decimal)lst.Last())[3])[2] });
                }
                else
                {
                    // The first symbol for an indicator creates its inner dictionary.
                    _chartUiHelper.DictionarySpiderChart.Add(IndicatorName, new Dictionary<string, NameWithListDoubleAndDecimals>());
                    _chartUiHelper.DictionarySpiderChart[IndicatorName].Add(symbol, new NameWithListDoubleAndDecimals() { Name = symbol, List = lst, Decimals = BitConverter.GetBytes(decimal.GetBits((decimal)lst.Last())[3])[2] });
                }

                return plottedSeries;
            }

            // The role decides which slot gets the list. Any role other than X, Y, Z or DotSize
            // stores nothing.
            switch (parameter3D)
            {
                case Parameter3D.X:
                    // Single-chart modes keep one list per role. Other modes keep one list per
                    // symbol, removed first so that adding the same symbol again replaces it
                    // instead of throwing.
                    if (_chart2D3D == Chart2D3D.SingleChart ||_chart2D3D == Chart2D3D.Single3D)
                    {
                        _chartUiHelper.ListX = lst;
                    }
                    else
                    {
                        if (_chartUiHelper.DictionaryValueX.ContainsKey(symbol))
                            _chartUiHelper.DictionaryValueX.Remove(symbol);

                        _chartUiHelper.DictionaryValueX.Add(symbol, new NameWithListDouble()
                        {
                            Name = symbol,
                            List = lst
                        });
                    }
                    break;
                case Parameter3D.Y:
                    if (_chart2D3D == Chart2D3D.SingleChart || _chart2D3D == Chart2D3D.Single3D)
                    {
                        _chartUiHelper.ListY = lst;

                    }
                    else
                    {
                        if (_chartUiHelper.DictionaryValueY.ContainsKey(symbol))
                            _chartUiHelper.DictionaryValueY.Remove(symbol);

                        _chartUiHelper.DictionaryValueY.Add(symbol, new NameWithListDouble()
                        {
                            Name = symbol,
                            List = lst
                        });
                    }
                    break;
                // Z uses the single list only in Single3D. SingleChart falls through to the
                // per-symbol dictionary.
                case Parameter3D.Z:
                    if (_chart2D3D == Chart2D3D.Single3D)
                    {
                        _chartUiHelper.ListZ = lst;

                    }
                    else
                    {
                        if (_chartUiHelper.DictionaryValueZ.ContainsKey(symbol))
                            _chartUiHelper.DictionaryValueZ.Remove(symbol);

                        _chartUiHelper.DictionaryValueZ.Add(symbol, new NameWithListDouble()
                        {
                            Name = symbol,
                            List = lst
                        });
                    }
                    break;
                case Parameter3D.DotSize:
                    if (_chart2D3D == Chart2D3D.SingleChart ||_chart2D3D == Chart2D3D.Single3D)
                    {
                        _chartUiHelper.ListDotSize = lst;
                    }
                    else
                    {
                        if (_chartUiHelper.DictionaryDotSize.ContainsKey(symbol))
                            _chartUiHelper.DictionaryDotSize.Remove(symbol);

                        _chartUiHelper.DictionaryDotSize.Add(symbol, new NameWithListDouble()
                        {
                            Name = symbol,
                            List = lst
                        });
                    }
                    break;
            }
            return plottedSeries;
        }

        private int AddSeries(string seriesName, IList<double> seriesData, CustomIndicatorSeries customSeries, int panel = -1, bool isHistogram = false)
        {
            return 1;
        }

        /// <summary>
        /// Builds a TSIndicator for the symbol list and passes its three series and the chosen role
        /// to the private Add. With a symbolName, that symbol is used. Without one, the first
        /// symbol from the symbols manager is used.
        /// </summary>
        public async Task Add(ItemWrapper itemWrapper, Parameter3D parameter, string symbolName = null)
        {
            
            var indicator = GetIndicator(itemWrapper.Name, null, symbolName);

            if (indicator != null)
            {
                // Items[0] is the given symbol or the first symbol from the symbols manager, so
                // the other symbols in the list are ignored here.
                var symbol = indicator.Parameters[0].Items[0].Name;
                await Add(symbol, itemWrapper, indicator.Series, null, parameter);
            }
        }
        
        /// <summary>
        /// Returns a TSIndicator whose first parameter lists the candidate symbols. With no symbols
        /// and no symbolName, Items is empty and Items[0] throws.
        /// </summary>
        private TSIndicator GetIndicator(string name, ChartFormula chartFormula = null, string symbolName = null)
        {
            var indicator = new TSIndicator(name);
            var parameters = indicator.Parameters[0];

            if (symbolName == null)
            {
                parameters.Items = _chartManager.SymbolsManager.GetSymbols().Select(x => new ComboboxParameterItem(x.Name)).ToList();
            }
            else
            {
                parameters.Items = new List<ComboboxParameterItem>();
                parameters.Items.Add(new ComboboxParameterItem(symbolName));
            }

            // The parameter value is the formula's symbol or null, but indicator.Symbol always
            // takes the first listed item.
            parameters.Value = chartFormula == null ? null : chartFormula.Symbol;
            indicator.Symbol = parameters.Items[0].Name;

            // Defines the three series an indicator exposes: result, reverse result and histogram.
            var indicatorSeries = new CustomIndicatorSeries(RESULT_SERIES) { FontColor = Color.Crimson, PlotType = PlotType.Line, StyleIs = false, ColorIs = false };
            var reverseIndicatorSeries = new CustomIndicatorSeries(REVERSE_RESULT_SERIES) { FontColor = Color.Crimson, PlotType = PlotType.Line, StyleIs = false, ColorIs = false };
            var histogramSeries = new CustomIndicatorSeries(HISTOGRAM) { FontColor = Color.AliceBlue, PlotType = PlotType.Histogram, StyleIs = false, ColorIs = false };
            indicator.Series.Add(indicatorSeries);
            indicator.Series.Add(reverseIndicatorSeries);
            indicator.Series.Add(histogramSeries);
            return indicator;
        }

        /// <summary>
        /// Recalculates every indicator on the quote's symbol and refreshes its stored values.
        /// Errors are written to the output window for each indicator, so one failing indicator
        /// does not stop the rest.
        /// </summary>
        public void Update(QuoteUpdate update)
        {
            List<CustomIndicator> updateIndicators;
            // Copies the matching indicators under the lock, so the loop below runs without
            // holding it.
            lock (_indicators)
            {
                updateIndicators = _indicators.Where(x => x.Symbol == update.Symbol.Name).ToList();
            }
            if (updateIndicators.Count == 0)
                return;

            // All indicators are compared against one record count from the symbols manager.
            int dataCount = _symbolsManager.RecordsCount;
            foreach (var indicator in updateIndicators.Where(x => x.Symbol == update.Symbol.Name))
            {
                var chartFormula = indicator.ChartFormula;
                // This is how many records arrived since the last calculation. A negative value
                // means the data shrank below the watermark, and the indicator is skipped.
                int missingSeriesCount = dataCount - chartFormula.SeriesCount;
                if (missingSeriesCount < 0)
                    continue;

                var data = _chartManager.GetDataBySymbol(indicator.Symbol);
                try
                {
                    // A gap of more than one record, or exactly one record on a new bar, resets
                    // the indicator with the current data. A zero gap or an intra-bar tick keeps
                    // its state.
                    if (missingSeriesCount > 1 || missingSeriesCount == 1 && update.isNewBar)
                        indicator.Reset(data);
                    
                    var quoteUpdate = update;
                    // For a symbol other than the quote's, only new bars pass. They carry a bar
                    // built from the quote's trade date in place of the quote's own bar.
                    if (indicator.Symbol != update.Symbol?.Name)
                    {
                        if (update.isNewBar == false)
                            continue;

                        quoteUpdate = new QuoteUpdate() { isNewBar = true, Bar = BarFactory.Create(update.Bar.TradeDate, 0, 0, null) };
                    }
                    indicator.UpdateSeries(quoteUpdate);
                    // Recomputes from two records before the watermark up to the current count.
                    // With SeriesCount 100 and dataCount 101, it calculates from 98 to 101.
                    indicator.Calculate(chartFormula.SeriesCount - 2, dataCount);

                    var seriesDataCustomIndicator = indicator.GetSeriesData();

                    if (_chart2D3D == Chart2D3D.SpiderChart)
                    {
                        // Spider mode keeps one list per indicator and symbol, replaced in full on
                        // each quote. The watermark is stored and the loop moves on to the next
                        // indicator.
                        _chartUiHelper.DictionarySpiderChart[indicator.Name][indicator.Symbol].List = seriesDataCustomIndicator[0].Data.ToList();
                        chartFormula.SeriesCount = dataCount;
                        continue;
                    }

                    // Single-chart modes store only the newest value. Other modes replace the
                    // symbol's whole list. The dictionary entry must exist from the earlier Add,
                    // or the lookup throws and is logged below.
                    switch (indicator.Parameter3D)
                    {
                        case Parameter3D.X:
                            if (_chart2D3D == Chart2D3D.SingleChart ||_chart2D3D == Chart2D3D.Single3D)
                            {
                                _chartUiHelper.ValueX = seriesDataCustomIndicator[0].Data.Last();
                            }
                            else
                            {
                                _chartUiHelper.DictionaryValueX[indicator.Symbol].List = seriesDataCustomIndicator[0].Data.ToList();
                            }
                            break;
                        case Parameter3D.Y:
                            if (_chart2D3D == Chart2D3D.SingleChart ||_chart2D3D == Chart2D3D.Single3D)
                            {
                                _chartUiHelper.ValueY = seriesDataCustomIndicator[0].Data.Last();
                            }
                            else
                            {
                                _chartUiHelper.DictionaryValueY[indicator.Symbol].List = seriesDataCustomIndicator[0].Data.ToList();
                            }
                            break;
                        case Parameter3D.Z:
                            if (_chart2D3D == Chart2D3D.Single3D)
                            {
                                _chartUiHelper.ValueZ = seriesDataCustomIndicator[0].Data.Last();
                            }
                            else
                            {
                                _chartUiHelper.DictionaryValueZ[indicator.Symbol].List = seriesDataCustomIndicator[0].Data.ToList();
                            }
                            break;
                        case Parameter3D.DotSize:
                            if (_chart2D3D == Chart2D3D.SingleChart ||_chart2D3D == Chart2D3D.Single3D)
                            {
                                _chartUiHelper.ValueDotSize = seriesDataCustomIndicator[0].Data.Last();
                            }
                            else
                            {
                                _chartUiHelper.DictionaryDotSize[indicator.Symbol].List = seriesDataCustomIndicator[0].Data.ToList();
                            }
                            break;
                    }

                    // Advances the watermark only after a successful update. A failed indicator
                    // recalculates the same range on the next quote.
                    chartFormula.SeriesCount = dataCount;
                }
                catch (Exception ex)
                {
                    // Calculation errors go to the main window's output as warnings instead of a
                    // message box, because this runs on every quote.
                    frmMain.GInstance.WriteOutput($"Indicator \"{chartFormula.Name}\" calculation error. " + ex.Message, OutputIcon.Warning, OutputType.Messages);
                }
            }
        }

        private void UpdateSeries(string seriesName, DateTime[] times, double[] values, CustomIndicatorSeries customSeries)
        {
            
        }

        /// <summary>
        /// Shows a modal error box, so callers on the UI thread wait until the user closes it.
        /// </summary>
        private void NotifyError(string message)
        {
            RadMessageBox.Show(message, "Script Error", MessageBoxButtons.OK, RadMessageIcon.Error);
        }

        /// <summary>
        /// Returns the first indicator, in insertion order, whose current series data includes the
        /// given series name, or null when none does.
        /// </summary>
        public CustomIndicator Get(string seriesName)
        {
            CustomIndicator[] indicatorArray;
            // Takes a snapshot under the lock because GetSeriesData is called on each indicator
            // outside it.
            lock (_indicators)
            {
                indicatorArray = _indicators.ToArray();
            }
            CustomIndicator indicator = null;
            foreach (var customIndicator in indicatorArray)
            {
                if (customIndicator.GetSeriesData().Exists(x => x.SeriesName == seriesName))
                {
                    indicator = customIndicator;
                    break;
                }
            }
            return indicator;
        }

        /// <summary>
        /// Removes every indicator on the symbol and returns how many were removed. Values already
        /// written to the chart helper stay in place.
        /// </summary>
        public int RemoveIndicators(string symbol)
        {
            lock (_indicators)
            {
                return _indicators.RemoveAll(x => x.Symbol == symbol);
            }
        }
    }
}
