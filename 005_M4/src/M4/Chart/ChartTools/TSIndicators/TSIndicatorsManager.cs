/*
 * Manages technical-analysis indicators calculated by the TASDK library and drawn on the chart. It
 * builds indicators from the TASDK catalogue and binds their inputs, which can be OHLC columns of
 * a symbol, other chart series or SVA lines. It then calculates them and plots each output series
 * through the chart UI helper. Indicators live in _indicators and per-symbol bar caches in
 * _records; each is guarded by a lock on itself, and most public methods copy _indicators to an
 * array under the lock before working on it. A new or edited indicator goes through
 * UpdateParameters and then AddToChart, which calculates every record and plots. Live quotes go
 * through Update, which refreshes the caches first and then either replots or edits only the
 * newest points. Chart series are tied back to indicators by the "Name id series" text that
 * FormatSeries builds and ParseSeriesName splits.
 */
using CommonObjects;
using CutomUI;
using M4.ChartTools;
using M4.ChartTools.CustomIndicatorMenu;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.TSIndicators.Forms;
using M4.Chart.ChartTools.SVAIndicators;
using TASDK;
using Telerik.WinControls;

namespace M4.Chart.ChartTools.TSIndicators
{
    using Variable = TASDK.Variable;
    public class TSIndicatorsManager
    {
        /// <summary>
        /// These four collaborators are all taken from the ChartManager in the constructor and are
        /// not reassigned anywhere else in the class.
        /// </summary>
        IChartUiHelper _chartUiHelper;
        ChartManager _chartManager;
        ChartSymbolsManager _symbolsManager;
        SVAIndicatorsManager _svaManager;
        /// <summary>
        /// Every indicator the manager knows, identified by Name plus Id. It is read and written
        /// under a lock on the list itself, and loops work on a snapshot array so that removals
        /// during the loop do not disturb them.
        /// </summary>
        private List<TSIndicator> _indicators = new List<TSIndicator>();
        /// <summary>
        /// Cached bar data per symbol, converted to DataRecord. GetRecords passes these same List
        /// instances to the source variables it creates, and the lists are refilled in place with
        /// Clear/AddRange instead of being replaced.
        /// </summary>
        private Dictionary<string, List<DataRecord>> _records = new Dictionary<string, List<DataRecord>>();

        public TSIndicatorsManager(ChartManager chartManager)
        {
            _chartManager = chartManager;
            _chartUiHelper = chartManager.ChartHelper;
            _symbolsManager = chartManager.SymbolsManager;
            _svaManager = chartManager.SVAManager;
        }

        /// <summary>
        /// Looks up the catalogue entry, fills the dropdown choices with id -1 so every visible
        /// series is offered as a source, and shows the edit dialog. The indicator is configured
        /// and plotted only when the user confirms. Returns false for an unknown name or a
        /// cancelled dialog.
        /// </summary>
        public bool AddIndicator(string indicatorName)
        {
            IndicatorItem tasdkIndicator = GetTASDKIndicatorByName(indicatorName);
            if (tasdkIndicator != null)
            {
                // The id is one above the highest id already used by this indicator name. For
                // example, existing ids 0 and 2 give 3.
                var indicator = new TSIndicator(GetNextIndicatorId(tasdkIndicator.Name), tasdkIndicator);
                InitSource(indicator, -1);
                using (var form = new UpdateIndicatorDialog(indicator, false))
                {
                    if(form.ShowDialog().IsOk())
                    {
                        UpdateParameters(indicator);
                        AddToChart(indicator);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Restores saved indicators without showing a dialog. Names missing from the TASDK
        /// catalogue are skipped silently, and a null or empty list does nothing.
        /// </summary>
        public void AddIndicators(List<TSIndicatorProperties> properties)
        {
            if(properties != null && properties.Count > 0)
            {
                foreach (var indicatorProperties in properties)
                {
                    IndicatorItem tasdkIndicator = GetTASDKIndicatorByName(indicatorProperties.IndicatorName);
                    if (tasdkIndicator != null)
                    {
                        var indicator = new TSIndicator(GetNextIndicatorId(tasdkIndicator.Name), tasdkIndicator);
                        indicator.AddToNewPanel = indicatorProperties.AddToNewPanel;
                        indicator.Symbol = indicatorProperties.Symbol;
                        // A saved symbol that the chart no longer has data for falls back to the
                        // first symbol of the symbols manager.
                        if(_chartManager.GetDataBySymbol(indicatorProperties.Symbol) == null)
                        {
                            indicator.Symbol = _symbolsManager[0].Name;
                        }
                        if(indicatorProperties.Parameters != null)
                        {
                            foreach (var currentParameter in indicator.Parameters)
                            {
                                // Saved values are matched on both name and type. Saved entries
                                // with no match are ignored, and current parameters without a
                                // saved counterpart keep their defaults.
                                var propertiesParameters = indicatorProperties.Parameters.Find((x) => x.Name == currentParameter.Name && x.Type == currentParameter.Type);
                                if(propertiesParameters != null)
                                {
                                    currentParameter.Value = propertiesParameters.Value;
                                }
                            }
                        }
                        if(indicatorProperties.Series != null)
                        {
                            foreach (var series in indicator.Series)
                            {
                                // Series styles are matched by series name only; unmatched series
                                // keep their default look.
                                var propertiesSeries = indicatorProperties.Series.Find((x) => x.Name == series.Name);
                                if(propertiesSeries != null)
                                {
                                    series.Color = propertiesSeries.Color;
                                    series.FontColor = propertiesSeries.FontColor;
                                    series.PlotType = propertiesSeries.PlotType;
                                    series.Style = propertiesSeries.Style;
                                    series.Thickness = propertiesSeries.Thickness; 
                                }
                            }
                        }
                        UpdateParameters(indicator);
                        AddToChart(indicator);
                    }
                }
            }
        }

        /// <summary>
        /// Builds an indicator from a built-in description. The given Id is used when present,
        /// otherwise the next free id. The SeriesStyle list is passed on to AddToChart so that each
        /// series can go back to its saved panel.
        /// </summary>
        public void AddIndicator(BuiltInIndicatorInfo builtInIndicator)
        {
            if (builtInIndicator == null)
                return;

            IndicatorItem tasdkIndicator = GetTASDKIndicatorByName(builtInIndicator.Name);
            if (tasdkIndicator == null)
                return;

            var indicator = new TSIndicator(builtInIndicator.Id ?? GetNextIndicatorId(tasdkIndicator.Name), tasdkIndicator);
            indicator.Symbol = builtInIndicator.Symbol; 
            if (_chartManager.GetDataBySymbol(builtInIndicator.Symbol) == null)
            {
                indicator.Symbol = _symbolsManager[0].Name;
            }

            if (builtInIndicator.Parameters != null)
            {
                foreach (var currentParameter in indicator.Parameters)
                {
                    var newParameter = builtInIndicator.Parameters.Find((x) => x.Name == currentParameter.Name && x.Type == currentParameter.Type);
                    if (newParameter != null)
                    {
                        currentParameter.Value = newParameter.Value;
                    }
                }
            }

            if (builtInIndicator.SeriesStyle != null)
            {
                foreach (var series in indicator.Series)
                {
                    var newSeriesStyle = builtInIndicator.SeriesStyle.Find((x) => x.Name == series.Name);
                    if (newSeriesStyle != null && newSeriesStyle.Style != null)
                    {
                        series.Color = newSeriesStyle.Style.LineColor;
                        series.FontColor = newSeriesStyle.Style.LabelColor;
                        series.PlotType = newSeriesStyle.Style.PlotType;
                        // Casts between the two dash-style enums by numeric value;
                        // ApplySeriesSetings casts back the other way when the style is applied to
                        // the chart.
                        series.Style = (IndicatorDashStyle)newSeriesStyle.Style.DashStyle;
                        series.Thickness = newSeriesStyle.Style.Width;
                    }
                }
            }
            UpdateParameters(indicator);
            AddToChart(indicator, indicator.Id, builtInIndicator.SeriesStyle);
        }

        /// <summary>
        /// Returns one more than the highest Id among indicators with exactly this Name, or 0 when
        /// none exist. Gaps are not reused: ids {0, 2} yield 3.
        /// </summary>
        private int GetNextIndicatorId(string indicatorName)
        {
            List<TSIndicator> indicators;
            lock (_indicators)
            {
                indicators = _indicators.FindAll((x) => x.Name == indicatorName);
            }

            // Starting at -1 makes the first indicator of a name get id 0, which FormatSeries
            // leaves out of the series name.
            int maxId = -1;
            if (indicators.Count > 0)
            {
                maxId = indicators.Max((x) => x.Id);
            }
            return ++maxId;
        }

        /// <summary>
        /// Edits an existing indicator found by one of its series names. The dialog works on the
        /// live object, and the indicator is replotted under the same id, so PlotIndicator replaces
        /// its entry in _indicators instead of adding a new one.
        /// </summary>
        public bool UpdateIndicator(string seriesName)
        {
            TSIndicator indicator = FindIndicatorInfo(seriesName);
            if (indicator != null)
            {
                int id = indicator.Id;
                // Passing the real id makes GetSeries leave this indicator's own series out of the
                // source choices.
                InitSource(indicator, id);
                using (var form = new UpdateIndicatorDialog(indicator, false))
                {
                    if(form.ShowDialog().IsOk())
                    {
                        UpdateParameters(indicator);
                        AddToChart(indicator, id);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// When the series belongs to an indicator, that indicator and its direct dependents are
        /// removed, and the named series is also removed from the chart. Otherwise every indicator
        /// that uses the series as a Source is removed, and the method still returns false.
        /// </summary>
        public bool Remove(string seriesName)
        {
            TSIndicator indicator = FindIndicator(seriesName);
            if(indicator != null)
            {
                string indicatorName = indicator.Name;
                int id = indicator.Id;
                RemoveFromChart(indicatorName, id);
                _chartUiHelper.RemoveSeries(seriesName);
                return true;
            }
            else
            {
                RemoveAll((x) => x.Parameters.Any((p) => p.Type == ParameterType.Source && Equals(p.Value, seriesName)));
            }
            return false;
        }

        /// <summary>
        /// With no predicate every indicator is removed. Removing one indicator can also remove its
        /// dependents, so a later item in the snapshot may already be gone; RemoveFromChart then
        /// finds nothing and does nothing.
        /// </summary>
        public void RemoveAll(Func<TSIndicator, bool> func = null)
        {
            TSIndicator[] indicators;
            lock (_indicators)
            {
                indicators = _indicators.ToArray();
            }

            foreach (var indicator in indicators)
            {
                if (func == null || func(indicator))
                {
                    RemoveFromChart(indicator.Name, indicator.Id);
                }
            }
        }

        /// <summary>
        /// Rebinds and fully replots every indicator whose GetSymbol equals symbol, keeping each
        /// one's id. No exception handling is done here, so an unresolved source thrown from
        /// SetIndicatorSources propagates to the caller.
        /// </summary>
        public void RecalculateIndicators(string symbol)
        {
            TSIndicator[] indicators;
            lock (_indicators)
            {
                indicators = _indicators.ToArray();
            }

            for (int i = 0; i < indicators.Length; i++)
            {
                var indicator = indicators[i];
                
                int id = indicator.Id;
                if(indicator.GetSymbol() == symbol)
                {
                    UpdateParameters(indicator);
                    AddToChart(indicator, id);
                }
            }
        }

        public void Update(QuoteUpdate update)
        {
            TSIndicator[] indicators;
            lock (_indicators)
            {
                indicators = _indicators.ToArray();
            }

            // The caches are refreshed before any counts are read, so recordCount below already
            // includes the bar carried by this update.
            UpdateRecords(update);

            foreach (var indicator in indicators)
            {
                int id = indicator.Id;
                string indicatorSymbol = indicator.GetSymbol();
                List<DataRecord> records = null;
                if (!String.IsNullOrWhiteSpace(indicatorSymbol))
                {
                    lock (_records)
                    {
                        _records.TryGetValue(indicatorSymbol, out records);
                    }
                }
                // Indicators tied to a cached symbol count that symbol's records; all others count
                // the chart's main record series.
                int recordCount = records?.Count ?? _symbolsManager.RecordsCount;

                int calclatedRecordCount = indicator.CalculatedRecordCount;
                // Number of bars not covered by the last calculation. For example, 500 records
                // with CalculatedRecordCount 499 give 1.
                int newRecordsCount = recordCount - calclatedRecordCount;          
                Dictionary<string, List<double>> indicatorValues = null;
                try
                {
                    // A full replot is needed when more than one bar is uncovered, or when one is
                    // uncovered but the update is only a tick on an existing bar. For example, 0
                    // new with a tick edits the last point, and 1 new with isNewBar appends one
                    // point.
                    bool isRecalculate = newRecordsCount > 1 || (newRecordsCount == 1 && !update.isNewBar);
                    // The start index is the first uncovered record. The result lists are read
                    // below by absolute record position, up to recordCount - 1.
                    indicatorValues = indicator.Calculate(recordCount - newRecordsCount, recordCount);
                    foreach (var series in indicator.Series)
                    {
                        string seriesName = FormatSeries(indicator.Name, series.Name, id);

                        string indicatorLabel = series.DisplayName;
                        DateTime updateDate = update.Bar.TradeDate;
                        List<double> calculated = indicatorValues[indicatorLabel];

                        if (isRecalculate)
                        {
                            // Values for symbol-cached indicators are aligned to the chart's
                            // dates. Their length then differs from recordCount, which makes
                            // PlotSeries turn every zero into NaN, not only the leading ones.
                            double[] plotValues = records != null ? ExtendIndicatorValue(records, calculated.ToArray(), _symbolsManager.Dates) : calculated.ToArray();
                            if (!PlotSeries(seriesName, _chartUiHelper.GetPanelIndex(seriesName), _symbolsManager.Dates, plotValues, plotValues.Length != recordCount))
                            {
                                throw new Exception("Invalid calculation result.");
                            }
                        }
                        else
                        {
                            double value = calculated[recordCount - 1];
                            // As in PlotSeries, a zero on a series that has values outside [-1, 1]
                            // is plotted as NaN.
                            if (CheckReplaceZero(calculated) && value == 0)
                            {
                                value = ChartManager.NaN;
                            }
                            if(records != null)
                            {
                                var lastRecordDate = records.Last().DateTime;
                                // For cached symbols the point is dated by the last cached record.
                                // It is appended only when that record is the bar this update
                                // opened; otherwise the existing point is edited.
                                UpdateSeries(seriesName, lastRecordDate, value, update.isNewBar && lastRecordDate == updateDate);
                            }
                            else
                            {
                                UpdateSeries(seriesName, updateDate, value, update.isNewBar);
                            }
                            if (update.isNewBar && records != null)
                            {
                                // When a bar opened, the newest newRecordsCount points are
                                // rewritten by date with the raw calculated values. With one new
                                // bar this is the point just added.
                                for (int i = newRecordsCount; i > 0; i--)
                                {
                                    UpdateSeries(seriesName, records[recordCount - i].DateTime, calculated[recordCount - i], false);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure, an indicator that had been calculated before is removed from the
                    // chart when the results are missing or any series length differs from
                    // recordCount. In every case a warning is written and the loop goes on to the
                    // next indicator.
                    if (indicator.CalculatedRecordCount > 0)
                    {
                        if (indicatorValues == null || indicatorValues.Values.Any((x) => x.Count != recordCount))
                        {
                            RemoveFromChart(indicator.Name, id);
                        }
                    }
                    frmMain.GInstance.WriteOutput($"Indicator \"{indicator.Name}\" calculation error. {ex.Message}", OutputIcon.Warning, OutputType.Messages);
                }
            }
        }

        /// <summary>
        /// Brings every cached symbol's records up to date. The updated symbol receives the real
        /// bar, while the other cached symbols react only to new-bar updates. Those symbols receive
        /// a bar built from the update's trade date and zeros.
        /// </summary>
        private void UpdateRecords(QuoteUpdate update)
        {
            string[] symbols;
            lock (_records)
            {
                symbols = _records.Keys.ToArray();
            }

            foreach (var symbol in symbols)
            {
                QuoteUpdate currentUpdate = update;
                if (symbol != update.Symbol?.Name)
                {
                    if (!update.isNewBar)
                        continue;

                    currentUpdate = new QuoteUpdate()
                    {
                        isNewBar = true,
                        Bar = BarFactory.Create(update.Bar.TradeDate, 0, 0, null),
                    };
                }

                List<DataRecord> records;
                lock (_records)
                {
                    if (!_records.TryGetValue(symbol, out records))
                        continue;
                }

                int recordCount = records.Count;

                List<BarData> symbolData = _chartManager.GetDataBySymbol(symbol);
                if (symbolData != null)
                {
                    // Counts chart bars newer than the last cached record by scanning from the
                    // end. For example, a cache ending at 10:05 with chart bars at 10:06 and 10:07
                    // gives 2.
                    int newDataCount = 0;
                    if (records.Any())
                    {
                        var lastDate = records.Last().DateTime;
                        
                        for (int i = symbolData.Count - 1; i >= 0; i--)
                        {
                            if (symbolData[i].TradeDate <= lastDate)
                            {
                                break;
                            }
                            newDataCount++;
                        }
                    }
                    else
                    {
                        // With an empty cache the difference in counts is used instead.
                        newDataCount = symbolData.Count - recordCount;
                    }

                    // Same rule as in Update: several new bars, or a mismatched tick, rebuild the
                    // whole cache from chart data, skipping bars whose close is ChartManager.NaN.
                    if (newDataCount > 1 || (newDataCount == 1 && !currentUpdate.isNewBar))
                    {
                        records.Clear();
                        records.AddRange(symbolData.Where((bar) => bar.ClosePrice != ChartManager.NaN).Select((item) => GetDataRecord(item)));
                    }
                    else
                    {
                        int lastRecordIndex = records.Count - 1;
                        BarData bar = currentUpdate.Bar;
                        if (currentUpdate.isNewBar)
                        {
                            // A new bar whose close is 0 is not appended.
                            if (bar.ClosePrice != 0)
                            {
                                records.Add(GetDataRecord(bar));
                            }
                        }
                        else
                        {
                            // A tick on the current bar overwrites the last cached record.
                            records[lastRecordIndex] = GetDataRecord(bar);
                        }
                    }
                }
            }
        }

        public string GetSeriesName(TSIndicator indicator, CustomIndicatorSeries series)
        {
            return FormatSeries(indicator.Name, series.Name, indicator.Id);
        }

        /// <summary>
        /// Appends a point for a new bar, otherwise overwrites the point at time.
        /// </summary>
        private void UpdateSeries(string seriesName, DateTime time, double value, bool isNewBar)
        {
            if (isNewBar)
            {
                _chartUiHelper.AddValue(seriesName, time, value);
            }
            else
            {
                _chartUiHelper.EditValue(seriesName, time, value);
            }
        }

        /// <summary>
        /// Parses the series name and matches the indicator by space-stripped name and id. Any
        /// failure is swallowed and returns null, including a null parse result or a non-numeric
        /// id.
        /// </summary>
        public TSIndicator FindIndicator(string seriesName)
        {
            TSIndicator indicator = null;
            try
            {
                var d = ParseSeriesName(seriesName);
                string indicatorName = d.Item1;
                int id = d.Item3;
                lock (_indicators)
                {
                    indicator = _indicators.Find((x) => GetIndicatorName(x.Name) == indicatorName && x.Id == id);
                }
            }
            catch
            {
            }
            return indicator;
        }

        public List<TSIndicator> FindAll(Func<TSIndicator, bool> func = null)
        {
            TSIndicator[] indicators;
            lock (_indicators)
            {
                indicators = _indicators.ToArray();
            }
            var result = new List<TSIndicator>();
            foreach (var indicator in indicators)
            {
                if (func == null || func(indicator))
                {
                    result.Add(indicator);
                }
            }
            return result;
        }

        /// <summary>
        /// Only the series part, the third field of the parsed name, is passed on to the
        /// indicator's lookup.
        /// </summary>
        public Variable GetSourceByName(TSIndicator indicator, string sourceName)
        {
            if (indicator != null)
            {
                Tuple<string, string, int> sourceData = ParseSeriesName(sourceName);
                string seriesName = sourceData.Item2;
                return indicator.GetSourceBySeriesName(seriesName);
            }
            return null;
        }

        /// <summary>
        /// Refuses to plot when the indicator names a symbol that has no chart data and writes a
        /// warning instead. An empty symbol passes and uses the chart's main data.
        /// </summary>
        private void AddToChart(TSIndicator indicator, int id = -1, List<IndicatorSeriesInfo> indicatorSeries = null)
        {
            string symbol = indicator.GetSymbol();
            if(!String.IsNullOrWhiteSpace(symbol) && _chartManager.GetDataBySymbol(symbol) == null)
            {
                frmMain.GInstance.WriteWarningOutput($"Can't insert TS indicator {indicator.Name}. Symbol {symbol} not found.", OutputIcon.Warning, OutputType.Alerts);
                return;
            }
            PlotIndicator(indicator, id, indicatorSeries);
        }

        private void PlotIndicator(TSIndicator indicator, int id = -1, List<IndicatorSeriesInfo> indicatorSeries = null)
        {
            // panel is declared outside the series loop, so the panel chosen for the first series
            // carries over to later ones unless a saved SeriesStyle entry overrides it.
            int panel = -1;
            if (id == -1)
                id = GetNextIndicatorId(indicator.Name);
            try
            {
                // Every call calculates from record 0 to the full count.
                int indicatorRecordsCount = GetIndicatorRecordCount(indicator);
                var values = indicator.Calculate(0, indicatorRecordsCount);
                foreach (var series in indicator.Series)
                {
                    if (indicatorSeries != null)
                    {
                        var seriesInfo = indicatorSeries.Find((x) => x.Name == series.Name);
                        if (seriesInfo != null)
                        {
                            panel = seriesInfo.Panel;
                        }
                    }
                    // Panel choice order: saved panel, then a new panel when requested, then the
                    // panel of the Symbol parameter's close series, then the panel of the Source
                    // series, then the panel of the indicator Symbol's close series, and finally
                    // panel 0.
                    if (panel == -1)
                    {
                        if (indicator.AddToNewPanel)
                        {
                            panel = _chartUiHelper.AddChartPanel();
                        }
                        else
                        {
                            string symbol = indicator.Parameters.Find((x) => x.Type == ParameterType.Symbol)?.Value as string;
                            if (symbol != null)
                            {
                                panel = _chartUiHelper.GetPanelIndex(StockChartXHelper.GetSeriesName(symbol, OhlcType.Close));
                            }
                            else
                            {
                                string source = indicator.Parameters.Find((x) => x.Type == ParameterType.Source)?.Value as string;
                                if (source != null)
                                {
                                    panel = _chartUiHelper.GetPanelIndex(source);
                                }
                                else if (!String.IsNullOrEmpty(indicator.Symbol))
                                {
                                    panel = _chartUiHelper.GetPanelIndex(StockChartXHelper.GetSeriesName(indicator.Symbol, OhlcType.Close));
                                }
                            }
                        }
                        if (panel < 0)
                        {
                            panel = 0;
                        }
                    }

                    string label = series.DisplayName;
                    List<DateTime> symbolDates = _symbolsManager.Dates;
                    double[] indicatorValues = values[label].ToArray();
                    // A series whose values are all zero is not plotted at all and gets no chart
                    // series.
                    if (!indicatorValues.All((x) => x == 0))
                    {
                        var indicatorDates = GetDataRecords(indicator);
                        if (indicatorDates != null)
                        {
                            indicatorValues = ExtendIndicatorValue(indicatorDates, indicatorValues, symbolDates);
                        }

                        // If values were extended to the chart's dates, their length no longer
                        // equals this count. For example, 300 symbol records on a 500-date chart
                        // make replaceZeroToNull true.
                        int recordCont = indicatorDates?.Count ?? _symbolsManager.RecordsCount;
                        string seriesName = FormatSeries(indicator.Name, series.Name, id);
                        if (!PlotSeries(seriesName, panel, symbolDates, indicatorValues, indicatorValues.Length != recordCont))
                        {
                            // A length mismatch stops plotting of the remaining series of this
                            // indicator.
                            break;
                        }
                        ApplySeriesSetings(seriesName, series);
                    }
                }
            }
            catch (Exception)
            {
            }

            // This runs after the try, so the indicator is stored with its id even when
            // calculation or plotting threw.
            indicator.SetId(id);
            lock (_indicators)
            {
                // An entry with the same Name and Id is replaced, as happens on edit or
                // recalculation; otherwise the indicator is appended.
                int index = _indicators.FindIndex((x) => x.Name == indicator.Name && x.Id == id);
                if (index >= 0)
                {
                    _indicators[index] = indicator;
                }
                else
                {
                    _indicators.Add(indicator);
                }
            }
        }

        /// <summary>
        /// Replaces a series' points, creating the line series on the given panel if it is missing.
        /// The values array is changed in place. Leading zeros become NaN, and with
        /// replaceZeroToNull every zero does. For example, [0,0,5,0,3] gives [NaN,NaN,5,0,3], or
        /// [NaN,NaN,5,NaN,3] with the flag. This only happens when CheckReplaceZero is true.
        /// </summary>
        private bool PlotSeries(string seriesName, int panel, IList<DateTime> dates, double[] values, bool replaceZeroToNull = false)
        {
            // Both callers pass the chart's dates, so the values must cover every chart date;
            // otherwise an error box is shown and nothing is drawn.
            if (values.Length != dates.Count)
            {
                RadMessageBox.Show("Indicator calculation error.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return false;
            }

            int chartPanel = _chartUiHelper.GetPanelIndex(seriesName);
            bool exists = chartPanel >= 0;
            if (exists)
            {
                _chartUiHelper.ClearValues(seriesName);
            }

            if (!exists)
            {
                _chartUiHelper.AddLineSeries(seriesName, panel);
            }

            if (CheckReplaceZero(values))
            {
                bool valueFound = false;
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] == 0 && (!valueFound || replaceZeroToNull))
                    {
                        values[i] = ChartManager.NaN;
                    }
                    else
                    {
                        valueFound = true;
                    }
                }
            }
            _chartUiHelper.AddRange(seriesName, dates, values);
            return true;
        }

        /// <summary>
        /// True when any value lies outside [-1, 1]. A series confined to that range, such as [0,
        /// 0.5, -0.3], keeps its zeros as real values. A null list gives false.
        /// </summary>
        private bool CheckReplaceZero(IList<double> values)
        {
            if (values != null)
            {
                return values.Any((v) => v > 1 || v < -1);
            }
            return false;
        }

        /// <summary>
        /// Removes the indicator plus every indicator that uses one of its series directly as a
        /// Source; dependents of those dependents are not collected here. Each collected
        /// indicator's series are removed from the chart and the indicator is dropped from
        /// _indicators.
        /// </summary>
        private void RemoveFromChart(string indicatorName, int id)
        {
            TSIndicator indicator;
            List<TSIndicator> allIndicators;
            lock (_indicators)
            {
                indicator = _indicators.Find((x) => x.Name == indicatorName && x.Id == id);
            }
            if (indicator != null)
            {
                allIndicators = new List<TSIndicator>() { indicator };

                foreach (CustomIndicatorSeries series in indicator.Series)
                {
                    string seriesName = FormatSeries(indicator.Name, series.Name, id);
                    var dependIndicators = GetDependencies(seriesName);
                    allIndicators.AddRange(dependIndicators);
                }

                foreach (var child in allIndicators)
                {
                    var childSeriesList = GetIndicatorSeries(child, child.Id);
                    foreach (var childSeries in childSeriesList)
                    {
                        _chartUiHelper.RemoveSeries(childSeries);
                    }
                    lock (_indicators)
                    {
                        _indicators.Remove(child);
                    }
                }
            }
        }

        /// <summary>
        /// Indicators whose Source parameter value equals this exact series name.
        /// </summary>
        public List<TSIndicator> GetDependencies(string seriesName)
        {
            List<TSIndicator> result;
            lock (_indicators)
            {
                result = _indicators.FindAll((x) => x.Parameters.Any((p) => p.Type == ParameterType.Source && Equals(p.Value, seriesName)));
            }
            return result;
        }

        /// <summary>
        /// Same test as GetDependencies, applied to every series of the given indicator, using its
        /// current Id.
        /// </summary>
        public List<TSIndicator> GetDependentIndicators(TSIndicator indicator)
        {
            List<TSIndicator> result = new List<TSIndicator>();
            lock (_indicators)
            {
                var series = GetIndicatorSeries(indicator, indicator.Id);
                result = _indicators.FindAll((x) => x.Parameters.Any((p) => p.Type == ParameterType.Source && series.Any((seriesName)=> Equals(p.Value, seriesName))));
            }
            return result;
        }

        /// <summary>
        /// Builds "IndicatorNameWithoutSpaces id series". Id 0 and a series named like the
        /// indicator are left blank, keeping both separators. "Moving Average" with id 0 and series
        /// "Moving Average" gives "MovingAverage  ", while id 2 and series "Upper" gives
        /// "MovingAverage 2 Upper".
        /// </summary>
        private string FormatSeries(string indicatorName, string seriesName, int id)
        {
            if (indicatorName == seriesName)
            {
                seriesName = string.Empty;
            }

            string idString = id.ToString();
            if (id == 0)
            {
                idString = string.Empty;
            }
            return GetIndicatorName(indicatorName) + " " + idString + " " + seriesName;
        }

        private string GetIndicatorName(string indicatorName)
        {
            return indicatorName.Replace(" ", ""); 
        }
        /// <summary>
        /// Splits into at most three fields, so spaces inside the series part stay intact. An empty
        /// id field means 0, and fewer than three fields returns null. A non-numeric id makes
        /// int.Parse throw FormatException. "MovingAverage  " parses to ("MovingAverage", "", 0).
        /// </summary>
        private Tuple<string, string, int> ParseSeriesName(string seriesName)
        {
            Tuple<string, string, int> result = null;
            if (!String.IsNullOrWhiteSpace(seriesName))
            {
                var parts = seriesName.Split(new char[] { ' ' }, 3);
                if (parts.Length == 3)
                {
                    string indicatorName = parts[0];
                    int id = String.IsNullOrWhiteSpace(parts[1]) ? 0 : int.Parse(parts[1]);
                    string name = parts[2];
                    result = new Tuple<string, string, int>(indicatorName, name, id);
                }
            }
            return result;
        }

        private void ApplySeriesSetings(string seriesName, M4.ChartTools.CustomIndicatorMenu.CustomIndicatorSeries series)
        {
            var seriesStyle = new LineSeriesStyle()
            {
                LineColor = series.Color,
                LabelColor = series.FontColor,
                DashStyle = (System.Drawing.Drawing2D.DashStyle)series.Style,
                PlotType = series.PlotType,
                Width = series.Thickness,
            };
            _chartUiHelper.ChangeLineSeriesStyle(seriesName, seriesStyle);
        }

        /// <summary>
        /// Fills the dropdown items of list-type parameters. Source choices come from GetSeries,
        /// symbols from the symbols manager, and SVA names only while no SVA name has been chosen
        /// yet. id -1 means the indicator has no series on the chart yet.
        /// </summary>
        private void InitSource(TSIndicator indicator, int id = -1)
        {
            foreach (var parameter in indicator.Parameters)
            {
                List<string> values = null;
                if (parameter.Type == ParameterType.MaType)
                {
                    values = Field.GetMaType();
                }
                else if (parameter.Type == ParameterType.PointOrPercent)
                {
                    values = Field.GetPersentOrPoint();
                }
                else if (parameter.Type == ParameterType.Source)
                {
                    values = GetSeries(indicator, id);
                }
                else if (parameter.Type == ParameterType.Symbol)
                {
                    values = _symbolsManager.GetSymbols().Select((x)=>x.Name).ToList();
                }
                else if (parameter.Type == ParameterType.SVAName && String.IsNullOrEmpty(parameter.Value as string))
                {
                    values = _svaManager.GetBreakpointsNames().ToList();                   
                }
                if (values != null)
                {
                    parameter.Items = new List<ComboboxParameterItem>(values.Select((x) => new ComboboxParameterItem(x)));
                }
            }
        }


        private List<string> GetIndicatorSeries(TSIndicator indicator, int id)
        {
            return indicator.Series.Select((x) => FormatSeries(indicator.Name, x.Name, id)).ToList();
        }

        /// <summary>
        /// With id -1 every visible series is offered. Otherwise the indicator's own series are
        /// left out, so it cannot be chosen as its own source.
        /// </summary>
        private List<string> GetSeries(TSIndicator indicator, int id)
        {
            var indicatorSeries = id == -1 ? null : GetIndicatorSeries(indicator, id);
            return _chartManager.GetVisibleSeries((seriesName) => id == -1 || !indicatorSeries.Any((x) => Equals(x, seriesName)));
        }

        /// <summary>
        /// Sources are bound after Rebuild and before UpdateParams and Init. SetIndicatorSources
        /// can throw ArgumentException for an unresolved source, and here that propagates to the
        /// caller.
        /// </summary>
        private void UpdateParameters(TSIndicator indicator)
        {
            indicator.Rebuild();
            SetIndicatorSources(indicator);
            indicator.UpdateParams();
            indicator.Init();
        }

        private void SetIndicatorSources(TSIndicator indicator)
        {
            if (indicator.TASDKIndicator == null)
                return;

            // An indicator without a symbol takes one from its first Source whose owner has a
            // symbol. The owner is looked up first among TS indicators and then among custom
            // indicators.
            if (String.IsNullOrEmpty(indicator.Symbol))
            {
                var sourceParameters = indicator.Parameters.Where(p => p.Type == ParameterType.Source).ToList();
                foreach (var sourceParam in sourceParameters)
                {
                    string sourceValue = sourceParam.Value?.ToString();
                    if (!string.IsNullOrEmpty(sourceValue))
                    {
                        TSIndicator sourceIndicator = _indicators.FirstOrDefault(ind =>
                            ind.Series.Any(s => FormatSeries(ind.Name, s.Name, ind.Id) == sourceValue));

                        if (!string.IsNullOrEmpty(sourceIndicator?.Symbol))
                        {
                            indicator.Symbol = sourceIndicator.Symbol;
                            break;
                        }

                        var customSourceIndicator = _chartManager.IndicatorsManager.Get(sourceValue);
                        if(!string.IsNullOrEmpty(customSourceIndicator?.Symbol))
                        {
                            indicator.Symbol = customSourceIndicator.Symbol;
                            break;
                        }
                    }
                }
            }

            // Only the TASDK parameters of type Variable or VariableSVA take an input series; the
            // other parameter types are left to UpdateParams.
            var parameters = TASDKHelper.GetIndicatorParameters(indicator.TASDKIndicator as VariableIndicator).FindAll((x) => x.Type == IndicatorParameterType.Variable || x.Type == IndicatorParameterType.VariableSVA);
            if (parameters != null && parameters.Count > 0)
            {
                foreach (var parameter in parameters)
                {
                    // There are three binding cases. SVA parameters bind an SVA line. Parameters
                    // with a DefaultSource bind that OHLC column of the Symbol parameter's data.
                    // All other parameters bind whatever series the user picked as Source.
                    if (!string.IsNullOrEmpty(parameter.DefaultSource) || parameter.Type == IndicatorParameterType.VariableSVA)
                    {                      
                        if (parameter.Type == IndicatorParameterType.VariableSVA)
                        {
                            var symbol = indicator.Parameters.Find((x) => x.Type == ParameterType.Symbol)?.Value as string;
                            var svaLines = _svaManager.GetSVALines(symbol, _chartManager.FeedName, _symbolsManager.Dates.First(), _symbolsManager.Dates.Last());
                            var svaName = indicator.Parameters.Find((x) => x.Type == ParameterType.SVAName && x.Name == parameter.Name)?.Value as string;
                            SVAStudy curentSVALine = _svaManager.Find(symbol, _chartManager.FeedName, svaName);

                            var svaIndicator = (indicator.TASDKIndicator as VariableSVAIndicator);
                            VariableSVA sva = new VariableSVA();                            
                            // When no SVA study matches the chosen name, the indicator still
                            // receives an empty VariableSVA.
                            if (curentSVALine != null)
                            {
                                List<DataRecord> dataRecords = GetRecords(symbol);

                                sva.BarsDate = new VariableDate(dataRecords);
                                sva.SVADate = curentSVALine != null ? curentSVALine.Values.Keys.ToList() : null;
                                sva.SVAValue = curentSVALine != null ? curentSVALine.Values.Values.Select((x) => (double)x).ToList() : null;
                            }
                            svaIndicator.SetSVAVariable(sva);

                        }
                        else
                        {
                            var symbol = indicator.Parameters.Find((x) => x.Type == ParameterType.Symbol)?.Value as string;
                            if (!string.IsNullOrEmpty(symbol))
                            {
                                // The default source name is lowercased and then matched by its
                                // ending in GetSourceTypeByName.
                                string value = parameter.DefaultSource.ToLower();
                                Type sourceType = GetSourceTypeByName(value);
                                List<DataRecord> dataRecords = GetRecords(symbol);
                                Variable source = Activator.CreateInstance(sourceType, new object[] { dataRecords }) as Variable;
                                indicator.SetSource(parameter.PropertyName, source);
                            }
                        }
                    }
                    else
                    {
                        string sourceName = indicator.Parameters.Find((x) => x.Type == ParameterType.Source && x.Name == parameter.Name)?.Value as string;
                        if (!string.IsNullOrEmpty(sourceName))
                        {
                            Variable source = null;
                            // For price series the text after the first '.' names the OHLC column,
                            // and the data comes from the indicator's Symbol.
                            if (StockChartXHelper.IsOHLCSeries(sourceName))
                            {
                                var items = sourceName.Split(new char[] { '.' });
                                string ohlcSource = items[1];
                                Type sourceType = GetSourceTypeByName(ohlcSource);
                                List<DataRecord> dataRecords = GetRecords(indicator.Symbol);
                                source = Activator.CreateInstance(sourceType, new object[] { dataRecords }) as Variable;
                            }
                            else
                            {
                                // Any other series, such as another indicator's output, is
                                // resolved through the chart manager.
                                source = _chartManager.GetIndicatorSource(sourceName);
                            }
                            if (source == null)
                            {
                                throw new ArgumentException("Invalid source", sourceName);
                            }
                            indicator.SetSource(parameter.PropertyName, source);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches by suffix. For example, "close" and "aapl.close" both give VariableClose, and a
        /// name with no known suffix gives null.
        /// </summary>
        private Type GetSourceTypeByName(string name)
        {
            if (name.EndsWith("open"))
                return typeof(VariableOpen);
            if (name.EndsWith("high"))
                return typeof(VariableHigh);
            if (name.EndsWith("low"))
                return typeof(VariableLow);
            if (name.EndsWith("close"))
                return typeof(VariableClose);
            if (name.EndsWith("volume"))
                return typeof(VariableVolume);
            return null;
        }

        /// <summary>
        /// Returns a Clone of the catalogue entry, not the shared entry, or null when the name is
        /// not in the catalogue.
        /// </summary>
        private IndicatorItem GetTASDKIndicatorByName(string name)
        {
            return TASDKHelper.Indicators.Find((item) => item.Name == name)?.Clone();
        }

        /// <summary>
        /// Same lookup as FindIndicator: match by space-stripped name and id, with any failure
        /// returning null.
        /// </summary>
        private TSIndicator FindIndicatorInfo(string seriesName)
        {
            TSIndicator indicator = null;
            try
            {
                var d = ParseSeriesName(seriesName);
                string indicatorName = d.Item1;
                int id = d.Item3;
                lock (_indicators)
                {
                    indicator = _indicators.Find((x) => GetIndicatorName(x.Name) == indicatorName && x.Id == id);
                }
            }
            catch
            {
            }
            return indicator;
        }

        #region for Calculation
        /// <summary>
        /// Prices equal to ChartManager.NaN are stored as 0, and volume is truncated to long.
        /// </summary>
        private DataRecord GetDataRecord(BarData bar)
        {
            return new DataRecord()
            {
                DateTime = bar.TradeDate,
                Open = GetValidValue(bar.OpenPrice),
                High = GetValidValue(bar.HighPrice),
                Low = GetValidValue(bar.LowPrice),
                Close = GetValidValue(bar.ClosePrice),
                Volume = (long)GetValidValue(bar.Volume),
            };
        }

        private double GetValidValue(double value)
        {
            return value == ChartManager.NaN ? 0 : value;
        }

        /// <summary>
        /// Returns the cached records for a symbol, creating them on first use from chart bars
        /// whose close is not ChartManager.NaN. When the count differs from the chart data, the
        /// existing list is refilled in place. Missing data writes a warning and returns null, and
        /// so does an empty symbol, without a warning.
        /// </summary>
        private List<DataRecord> GetRecords(string symbol)
        {
            List<DataRecord> records = null;
            if (!string.IsNullOrEmpty(symbol))
            {
                var symbolData = _chartManager.GetDataBySymbol(symbol)?.Where((bar) => bar.ClosePrice != ChartManager.NaN).ToList();
                if (symbolData == null)
                {
                    frmMain.GInstance.WriteWarningOutput($"No data found for symbol {symbol}.", OutputIcon.Warning, OutputType.Alerts);
                    return null;
                }

                lock (_records)
                {
                    if (!_records.TryGetValue(symbol, out records))
                    {
                        records = symbolData.Select(GetDataRecord).ToList(); ;
                        _records.Add(symbol, records);
                    }
                    else
                    {
                        if (records.Count != symbolData.Count)
                        {
                            records.Clear();
                            records.AddRange(symbolData.Select(GetDataRecord));
                        }
                    }
                }
            }
            return records;
        }

        /// <summary>
        /// Spreads values calculated on the indicator's own record dates over the chart's dates,
        /// walking both lists forward in step, so both are expected in ascending order. For
        /// example, dates [d1,d3] with values [10,30] on chart dates [d1,d2,d3] give [10,NaN,30].
        /// </summary>
        private double[] ExtendIndicatorValue(List<DataRecord> indicatorDate, double[] indicatorValue, List<DateTime> symbolDate)
        {
            if (indicatorValue.Length == symbolDate.Count)
            {
                //Not extend value if indicator calculated with symbol data.
                return indicatorValue;
            }

            // With no records, every chart date gets NaN.
            if (!indicatorDate.Any())
            {
                return Enumerable.Repeat(ChartManager.NaN, symbolDate.Count).ToArray();
            }

            int index = 0;
            DateTime currentIndicatorDate = indicatorDate[index].DateTime;
            double[] extendValue = new double[symbolDate.Count];
            for (int i = 0; i < symbolDate.Count; i++)
            {
                // Skips indicator records dated before the current chart date, stopping at the
                // last record.
                while (index < indicatorDate.Count - 1 && currentIndicatorDate < symbolDate[i])
                {
                    currentIndicatorDate = indicatorDate[++index].DateTime;
                }
                if (symbolDate[i] == currentIndicatorDate)
                {
                    extendValue[i] = indicatorValue[index];
                    if (++index < indicatorDate.Count)
                    {
                        currentIndicatorDate = indicatorDate[index].DateTime;
                    }
                }
                else
                {
                    extendValue[i] = ChartManager.NaN;
                }
            }
            return extendValue;
        }

        /// <summary>
        /// Uses the cached symbol's record count when one exists, otherwise the chart's main record
        /// count.
        /// </summary>
        private int GetIndicatorRecordCount(TSIndicator indicator)
        {
            return GetDataRecords(indicator)?.Count ?? _symbolsManager.RecordsCount;
        }

        /// <summary>
        /// Only reads the cache and never fills it; a symbol not yet cached by GetRecords yields
        /// null, as does an empty symbol.
        /// </summary>
        private List<DataRecord> GetDataRecords(TSIndicator indicator)
        {
            string symbol = indicator.GetSymbol();
            if (String.IsNullOrEmpty(symbol))
            {
                return null;
            }
            lock (_records)
            {
                return _records.TryGetValue(symbol, out List<DataRecord> records) ? records : null;
            }
        }
        #endregion
    }
}
