/*
 * Ties one chart control to the managers for its symbols and its built-in, custom, SVA and
 * independent indicators, and turns the chart's state into a serializable ChartSaveInfo and back.
 * Saving walks the symbols in SymbolsManager and gathers each symbol's indicators with their
 * panels and styles. It adds the control's layout, written through a temp file, and
 * binary-serializes the result. Loading is static: it asks the main form for a new chart and hooks
 * its BeforeLoadData, so each symbol's saved colors, indicators and advisors are applied as that
 * symbol initializes. Changing the time frame or the main symbol reuses this same save-then-load
 * path.
 */
using CommonObjects;
using M4.Chart.ChartComponent.Indicators;
using M4.Chart.ChartTools;
using M4.Chart.ChartTools.SVAIndicators;
using M4.Chart.ChartTools.TSIndicators;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.TSIndicators.Custom;
using M4.ChartTools.CustomIndicatorMenu;
using M4.Trading.Base;
using M4.Trading.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TASDK;
using Telerik.WinControls;
using Telerik.WinControls.UI.Docking;

namespace M4.Chart
{
    using Variable = TASDK.Variable;
    /// <summary>
    /// Owns one ctlChart plus the shared and per-chart managers that the indicator and save logic
    /// need.
    /// </summary>
    public class ChartManager
    {
        /// <summary>
        /// The chart's "no value", which it leaves undrawn.
        /// </summary>
        public const double NaN = -987654321d;

        /// <summary>
        /// Assigned as the constructor's last step, so it is still null while the two indicator
        /// managers below are being constructed with this instance.
        /// </summary>
        private ctlChart _chart;

        public M4.Trading.Base.PegManager PegManager { get; }
        public SVAIndicatorsManager SVAManager { get; }
        public ChartSymbolsManager SymbolsManager { get; }
        public CustomIndicatorsManager IndicatorsManager { get; }
        public TSIndicatorsManager TSIndicatorsManager { get; }
        public ScriptManager ScriptManager { get; }
        public DefaultSettingsManager DefaultSettingsManager { get; }
        public IChartUiHelper ChartHelper { get; }
        public string FeedName { get; }

        public ChartSelection ChartSelection
        {
            get { return _chart.ChartSelection; }
        }

        public ChartManager(ctlChart chart, IChartUiHelper chartHelper)
        {
            // PegManager and DefaultSettingsManager come from TradingLink.Manager and SVAManager
            // from SVAIndicatorsManager.Manager, so every chart holds the same instances; only
            // ScriptManager and the two indicator managers are created per chart.
            PegManager = TradingLink.Manager.PegManager;
            SVAManager = SVAIndicatorsManager.Manager;
            SymbolsManager = chart.SymbolsManager;
            ChartHelper = chartHelper;
            DefaultSettingsManager = TradingLink.Manager.DefaultSettingsManager;
            // FeedName is a get-only value read once here, whereas GetChartSaveInfo reads
            // SelectedFeedKey afresh on every save.
            FeedName = chart.SelectedFeedKey;
            ScriptManager = new ScriptManager();

            IndicatorsManager = new CustomIndicatorsManager(this);
            TSIndicatorsManager = new TSIndicatorsManager(this);
            _chart = chart;
        }

        /// <summary>
        /// Maps each non-OHLC series on the chart that belongs to symbol to its values from
        /// GetSeriesValues. A series counts for the main symbol unless a custom or built-in
        /// indicator claims it. When both managers know the name, the built-in indicator's symbol
        /// decides, because it is checked second. Example: with main symbol A, a series neither
        /// manager knows counts only for A, and a custom indicator bound to B counts only for B.
        /// </summary>
        public Dictionary<string, double[]> GetIndicatorSeries(string symbol)
        {
            var result = new Dictionary<string, double[]>();
            var seriesOnChart = ChartHelper.GetSeries().ToList();
            // SymbolsManager[0] is treated as the main symbol, so at least one symbol must be
            // loaded.
            var mainChartSymbol = symbol == SymbolsManager[0].Name;
            for (var i = 0; i < seriesOnChart.Count; i++)
            {
                var seriesName = seriesOnChart[i];
                if (StockChartXHelper.IsOHLCSeries(seriesName)) continue;
                var is_symbol = mainChartSymbol;
                var customIndicator = IndicatorsManager.Get(seriesName);

                if (customIndicator != null)
                {
                    is_symbol = customIndicator.Symbol == symbol;
                }

                var builtInIndicator = TSIndicatorsManager.FindIndicator(seriesName);

                if (builtInIndicator != null)
                {
                    is_symbol = builtInIndicator.GetSymbol() == symbol;
                }

                if (is_symbol)
                {
                    result[seriesName] = GetSeriesValues(seriesName);
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the same ownership rule as GetIndicatorSeries but returns only the names, in
        /// chart order, without reading any values.
        /// </summary>
        public List<string> GetIndicatorSeriesNames(string symbol)
        {
            var result = new List<string>();
            var seriesOnChart = ChartHelper.GetSeries();
            var mainChartSymbol = symbol == SymbolsManager[0].Name;
            for (var i = 0; i < seriesOnChart.Length; i++)
            {
                var seriesName = seriesOnChart[i];
                if (StockChartXHelper.IsOHLCSeries(seriesName)) continue;
                var is_symbol = mainChartSymbol;
                var customIndicator = IndicatorsManager.Get(seriesName);

                if (customIndicator != null)
                {
                    is_symbol = customIndicator.Symbol == symbol;
                }

                var builtInIndicator = TSIndicatorsManager.FindIndicator(seriesName);

                if (builtInIndicator != null)
                {
                    is_symbol = builtInIndicator.GetSymbol() == symbol;
                }

                if (is_symbol)
                {
                    result.Add(seriesName);
                }
            }

            return result;
        }

        /// <summary>
        /// Finds the data source for a series by asking the built-in indicators first, then the
        /// custom indicators, then the chart's SVA lines matched by Tag. The first one that knows
        /// the name decides, and null comes back if none does. A blank or whitespace name throws
        /// ArgumentNullException instead of returning null.
        /// </summary>
        public Variable GetIndicatorSource(string seriesName)
        {
            if (string.IsNullOrWhiteSpace(seriesName)) throw new ArgumentNullException(nameof(seriesName));
            Variable result = null;
            var builtInIndicator = TSIndicatorsManager.FindIndicator(seriesName);

            if (builtInIndicator != null)
            {
                result = TSIndicatorsManager.GetSourceByName(builtInIndicator, seriesName);
            }
            else
            {
                var customIndicator = IndicatorsManager.Get(seriesName);

                if (customIndicator != null)
                {
                    result = customIndicator.GetSourceBySeriesName(seriesName);
                }
                else
                {
                    // SVA lines have no indicator object behind them, so their Values are wrapped
                    // in a new SVAVariable, and this branch returns at once instead of going
                    // through result.
                    var svaStudy = _chart.GetSVALines().Find(x => x.Tag == seriesName);

                    if (svaStudy != null)
                    {
                        return new SVAVariable(svaStudy.Values);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads one value per record, asking the chart helper with a 1-based index, so array slot
        /// i holds record i + 1. Example: with 3 records, slots 0, 1 and 2 get the values at
        /// indices 1, 2 and 3. With zero records an empty array is returned.
        /// </summary>
        public double[] GetSeriesValues(string seriesName)
        {
            var count = SymbolsManager.RecordsCount;
            var result = new double[count];

            for (var i = 0; i < count; i++)
            {
                result[i] = ChartHelper.GetValue(seriesName, i + 1);
            }

            return result;
        }

        /// <summary>
        /// Returns the bar data of the first symbol whose name matches exactly, or null when no
        /// symbol matches.
        /// </summary>
        public List<BarData> GetDataBySymbol(string symbol)
        {
            List<BarData> result = null;
            for (var i = 0; i < SymbolsManager.Count; i++)
            {
                if (SymbolsManager[i].Symbol.Name != symbol) continue;
                result = SymbolsManager[i].Data;
                break;
            }

            return result;
        }

        /// <summary>
        /// Walks the control's series by index and keeps, in the control's order, those that are
        /// visible and pass predicate. Because &amp;&amp; short-circuits, the predicate only runs
        /// on visible series.
        /// </summary>
        public List<string> GetVisibleSeries(Predicate<string> predicate)
        {
            var result = new List<string>();

            var cnt = _chart.StockChartX1.SeriesCount;
            for (var i = 0; i < cnt; i++)
            {
                var name = _chart.StockChartX1.get_SeriesName(i);

                if (_chart.StockChartX1.get_SeriesVisible(name) && predicate(name))
                {
                    result.Add(name);
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the save info, binary-serializes it and writes the bytes to fileName. When
        /// GetChartSaveInfo returns null because the user declined to save without templates,
        /// nothing is written.
        /// </summary>
        public void SaveChart(string fileName)
        {
            var chartInfo = GetChartSaveInfo();
            if (chartInfo == null) return;
            var bytes = SerializationManager<ChartSaveInfo>.SerializeBinary(chartInfo);
            var fileManager = new FileManager(fileName);
            fileManager.SaveBytes(bytes);
        }

        /// <summary>
        /// Snapshots the chart-wide settings, the main symbol with its selection and SVA
        /// indicators, and each further symbol with its indicators and expert advisors. The advisor
        /// dictionary is read once and shared across all symbols. Returns null only when capturing
        /// the template throws and the user answers No; on Yes the info is returned without
        /// ChartTemplate being set.
        /// </summary>
        internal ChartSaveInfo GetChartSaveInfo()
        {
            var chartInfo = new ChartSaveInfo();
            chartInfo.FeedName = _chart.SelectedFeedKey;
            chartInfo.Title = _chart.Title;
            chartInfo.XAxisScaleFormat = _chart.XAxisScaleFormat;
            chartInfo.YAxisScaleFormat = _chart.YAxisScaleFormat;
            chartInfo.ObjectsStyles = _chart.GetPropertyDrawnings();
            chartInfo.IsVolumeVisible = _chart.IsVolumeVisible();
            chartInfo.TradingPanelTemplate = _chart.GetTradingPanelTemplate();
            chartInfo.IsConsensusReportVisible = _chart.ConsensusIsVisible;
            chartInfo.LinkColor = _chart.LinkColor;
            var advisors = _chart.GetAppliedExpertAdvisors();
            var symbols = SymbolsManager.GetSymbols();
            // symbols[0] is the main symbol, and indices 1 and up become AdditionalSymbols.
            // Example: with 3 symbols the array has 2 slots, filled from indices 1 and 2; with one
            // symbol it is empty.
            var mainSymbol = symbols[0];
            chartInfo.MainSymbol = GetChartSymbolInfo(advisors, mainSymbol);
            chartInfo.MainSymbol.ChartSelection = _chart.ChartSelection;
            var svaIndicators = GetSvaIndicatorsInfo();
            // SVA indicators are saved only with the main symbol, as one SVAIndicatorsInfo entry
            // among its indicators. On load, AddChartIndicators routes that entry to AddSva.
            chartInfo.MainSymbol.ChartIndicators.Add(svaIndicators);
            var additionalSymbols = new ChartSymbolInfo[symbols.Count - 1];
            for (var i = 1; i < symbols.Count; i++)
            {
                var symbol = symbols[i];
                additionalSymbols[i - 1] = GetChartSymbolInfo(advisors, symbol);
            }

            chartInfo.AdditionalSymbols = additionalSymbols;

            try
            {
                chartInfo.ChartTemplate = GetChartTemplates();
            }
            catch (Exception)
            {
                if (RadMessageBox.Show(frmMain.GInstance, "Can't save chart template.\r\n Do you want to save this chart without templates?", "Error saving chart", MessageBoxButtons.YesNo, RadMessageIcon.Exclamation) == DialogResult.No)
                {
                    return null;
                }
            }

            return chartInfo;
        }

        /// <summary>
        /// Captures the control's layout without data by saving it to a fresh temp file and reading
        /// the file back as bytes. The finally block deletes the file and swallows any delete
        /// error, so a failed delete never replaces the result or the exception. An exception from
        /// saving or reading still reaches GetChartSaveInfo, which asks the user what to do.
        /// </summary>
        private byte[] GetChartTemplates()
        {
            var tempPath = string.Empty;

            try
            {
                tempPath = Path.GetTempFileName();
                _chart.StockChartX1.SaveFileWithoutData(tempPath);
                return File.ReadAllBytes(tempPath);
            }
            finally
            {
                try
                {
                    if (File.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Turns the last SVA template, keyed by series name, into an SVAIndicatorsInfo with one
        /// line style and the current panel per series. A null or empty template still yields an
        /// info object, just with no series styles.
        /// </summary>
        private SVAIndicatorsInfo GetSvaIndicatorsInfo()
        {
            var props = _chart.GetLastSvaTemplate();
            var result = new SVAIndicatorsInfo(props);

            if (props != null && props.Count > 0)
            {
                foreach (var item in props)
                {
                    var seriesName = item.Key;
                    var style = item.Value;

                    result.SeriesStyle.Add(new IndicatorSeriesInfo
                    {
                        Name = seriesName,
                        Panel = ChartHelper.GetPanelIndex(seriesName),
                        Style = new LineSeriesStyle
                        {
                            DashStyle = style.DashStyle,
                            PlotType = style.PlotStyle,
                            LineColor = style.LineColor,
                            LabelColor = style.LabelColor,
                            Width = style.Thickness
                        }
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Packs one symbol: its color settings read from the control, its indicators, and the
        /// panel of its Close series, which stands for the symbol's panel. ExpertAdvisers is set
        /// only when the dictionary has an entry under the symbol's name.
        /// </summary>
        private ChartSymbolInfo GetChartSymbolInfo(Dictionary<string, List<string>> expertAdvisers, ManagerSymbol symbol)
        {
            var result = new ChartSymbolInfo
            {
                Symbol = symbol,
                ColorSettings = ChartSerieColorSettings.FromChartSymbolSerie(this._chart.StockChartX1, symbol.Name),
                ChartIndicators = GetChartIndicators(symbol),
                Panel = ChartHelper.GetPanelIndex(StockChartXHelper.GetSeriesName(symbol.Name, OhlcType.Close))
            };

            List<string> symbolsAdvisers;
            if (expertAdvisers.TryGetValue(symbol.Name, out symbolsAdvisers))
            {
                result.ExpertAdvisers = symbolsAdvisers;
            }

            return result;
        }

        /// <summary>
        /// Collects the symbol's indicators in a fixed order. Built-in indicators bound to the
        /// symbol come first, with their dependency trees. Next come custom indicators bound to it,
        /// each with styles for its result and reverse result series and the built-in indicators
        /// those series depend on. The chart's independent indicators come last, and only for the
        /// main symbol.
        /// </summary>
        private List<ChartIndicatorInfo> GetChartIndicators(ManagerSymbol symbol)
        {
            var result = new List<ChartIndicatorInfo>();
            var builtInIndicators = TSIndicatorsManager.FindAll(x => x.GetSymbol() == symbol.Name);
            result.AddRange(GetBuiltInIndicators(builtInIndicators));
            var customIndicators = IndicatorsManager.FindAll(x => x.Symbol == symbol.Name);

            foreach (var indicator in customIndicators)
            {
                // The list returned for the result series is extended in place with the reverse
                // series' dependencies; the combined list becomes the custom indicator's saved
                // Dependencies.
                var dependencies = TSIndicatorsManager.GetDependencies(indicator.ResultSeria);
                dependencies.AddRange(TSIndicatorsManager.GetDependencies(indicator.ReverseResultSeria));

                var indicatorInfo = new CustomIndicatorInfo(indicator)
                {
                    Dependencies = GetBuiltInIndicators(dependencies),
                    SeriesStyle = new List<IndicatorSeriesInfo>
                    {
                        new IndicatorSeriesInfo
                        {
                            // The as cast yields null for a style that is not a LineSeriesStyle,
                            // so such a series is saved with a null Style.
                            Name = indicator.ResultSeria,
                            Panel = ChartHelper.GetPanelIndex(indicator.ResultSeria),
                            Style = ChartHelper.GetSeriesStyle(indicator.ResultSeria) as LineSeriesStyle
                        },
                        new IndicatorSeriesInfo
                        {
                            Name = indicator.ReverseResultSeria,
                            Panel = ChartHelper.GetPanelIndex(indicator.ReverseResultSeria),
                            Style = ChartHelper.GetSeriesStyle(indicator.ReverseResultSeria) as LineSeriesStyle
                        }
                    }
                };

                result.Add(indicatorInfo);
            }

            var indpendentIndicators = this._chart.IndependentIndicators;

            // The main-symbol check sits in the loop condition. For any symbol other than
            // SymbolsManager[0] the body never runs, so independent indicators are saved only
            // once, with the main symbol.
            for (var i = 0; i < indpendentIndicators.Count && symbol.Name == SymbolsManager[0].Name; i++)
            {
                var indicator = indpendentIndicators[i];
                var indicatorInfo = new IndependentIndicatorInfo(indicator);
                indicatorInfo.SeriesStyle = new List<IndicatorSeriesInfo>
                {
                    new IndicatorSeriesInfo
                    {
                        Name = indicator.Name,
                        Panel = ChartHelper.GetPanelIndex(indicator.Name),
                        Style = ChartHelper.GetSeriesStyle(indicator.Name) as LineSeriesStyle
                    }
                };

                result.Add(indicatorInfo);
            }

            return result;
        }

        /// <summary>
        /// Converts each built-in indicator to its info in list order; GetBuiltInIndicatorInfo
        /// nests each indicator's dependencies inside its entry.
        /// </summary>
        private List<ChartIndicatorInfo> GetBuiltInIndicators(List<TSIndicator> builtInIndicators)
        {
            var result = new List<ChartIndicatorInfo>();

            for (int i = 0; i < builtInIndicators.Count; i++)
            {
                var indicator = builtInIndicators[i];
                var indicatorInfo = GetBuiltInIndicatorInfo(indicator);
                result.Add(indicatorInfo);
            }

            return result;
        }

        /// <summary>
        /// Recursively builds the info for an indicator and nests, under Dependencies, the infos of
        /// the indicators GetDependentIndicators returns for it. A chain of three is saved as the
        /// first with the second inside and the third inside the second. Dependencies stays unset
        /// when there are none, and the recursion stops there.
        /// </summary>
        private BuiltInIndicatorInfo GetBuiltInIndicatorInfo(TSIndicator indicator)
        {
            var info = new BuiltInIndicatorInfo(indicator);
            var dependencies = TSIndicatorsManager.GetDependentIndicators(indicator);

            if (dependencies != null && dependencies.Count > 0)
            {
                info.Dependencies = new List<ChartIndicatorInfo>();

                for (int j = 0; j < dependencies.Count; j++)
                {
                    var dependency = dependencies[j];
                    info.Dependencies.Add(GetBuiltInIndicatorInfo(dependency));
                }
            }

            var seriesInfo = new List<IndicatorSeriesInfo>();

            for (int j = 0; j < indicator.Series.Count; j++)
            {
                var series = indicator.Series[j];
                // The chart-level name from GetSeriesName is used to look up the panel and style,
                // while only series.Name is saved.
                var styleName = TSIndicatorsManager.GetSeriesName(indicator, series);

                seriesInfo.Add(new IndicatorSeriesInfo
                {
                    Name = series.Name,
                    Panel = ChartHelper.GetPanelIndex(styleName),
                    Style = ChartHelper.GetSeriesStyle(styleName) as LineSeriesStyle
                });
            }

            info.SeriesStyle = seriesInfo;

            return info;
        }

        /// <summary>
        /// Reads and deserializes a saved chart, then opens it as a new chart on the saved feed,
        /// optionally inside radDock. A null deserialization result logs a warning to the main
        /// form's output and opens nothing. Exceptions from reading or deserializing are not caught
        /// here.
        /// </summary>
        public static void LoadChart(string fileName, RadDock radDock = null)
        {
            var fileManager = new FileManager(fileName);
            var bytes = fileManager.LoadBytes();
            var chartInfo = SerializationManager<ChartSaveInfo>.DeserializeBinary(bytes);

            if (chartInfo == null)
            {
                frmMain.GInstance?.WriteWarningOutput($"Failed to load chart from \"{fileName}\"", OutputIcon.Warning, OutputType.Alerts);
                return;
            }

            var createParams = new ChartCreateParams(chartInfo.FeedName, radDock);
            LoadChart(chartInfo, createParams);
        }

        /// <summary>
        /// Moves all restoring into the new chart's BeforeLoadData hook. The hook freezes drawing,
        /// stops real-time updates, attaches a SymbolChanged handler and then applies the
        /// chart-wide settings through InitChart. Per-symbol settings are applied only in that
        /// handler, when a symbol reports Init, so they depend on the handler being attached before
        /// the symbols initialize.
        /// </summary>
        private static void LoadChart(ChartSaveInfo saveInfo, ChartCreateParams createParams)
        {
            createParams.BeforeLoadData = chart =>
            {
                if (chart == null) return;

                chart.StockChartX1.Freeze(freeze: true);
                chart.RealTimeUpdates = false;

                // The async handler hands control back to the event raiser at its first pending
                // await, so the Init handlers of several symbols can interleave. That is why the
                // unfreeze check below looks at the whole symbol set rather than at this one
                // symbol.
                chart.SymbolsManager.SymbolChanged += async (symbol, action) =>
                {
                    if (action != ActionType.Init || saveInfo == null) return;

                    // When the main symbol initializes, the saved parallel symbols are added to
                    // their saved panels and volume visibility is restored.
                    if (symbol.Name == saveInfo.MainSymbol.Symbol.Name)
                    {
                        if (saveInfo.AdditionalSymbols != null && saveInfo.AdditionalSymbols.Length > 0)
                        {
                            foreach (var additionalSymbol in saveInfo.AdditionalSymbols)
                            {
                                chart.AddParalelSymbol(additionalSymbol.Symbol, additionalSymbol.Panel);
                            }
                        }

                        chart.SetVolumeVisibility(saveInfo.IsVolumeVisible);
                    }

                    try
                    {
                        // Saved settings are looked up by symbol name. A symbol with no saved
                        // settings returns here, but the finally block below still runs for it.
                        var symbolInfo = saveInfo.GetSymbolInfo(symbol.Name);
                        if (symbolInfo == null) return;

                        if (symbolInfo.ColorSettings != null)
                        {
                            symbolInfo.ColorSettings.ApplyToChartSymbolSerie(chart.StockChartX1, symbol.Name, false);
                        }

                        if (symbolInfo.ChartIndicators != null)
                        {
                            await chart.Manager.AddChartIndicators(symbolInfo.ChartIndicators);
                        }

                        if (symbolInfo.ExpertAdvisers != null)
                        {
                            chart.LoadExpertAdvisors(symbol.Name, symbolInfo.ExpertAdvisers);
                        }
                    }
                    catch (Exception ex)
                    {
                        RadMessageBox.Show(chart, $"An error occured while loading chart indicators and/or expert advisers for symbol {symbol.Name}: {ex}");
                    }
                    finally
                    {
                        // Drawing resumes only when the chart holds as many symbols as the save
                        // counts without duplicates and all of them are initialized. So whichever
                        // handler sees that state last does the cleanup: it removes empty series,
                        // lifts the freeze, restores real-time updates and redraws the control.
                        if (chart.SymbolsManager.Count == saveInfo.GetSymbolCountWitoutDuplicate() && chart.SymbolsManager.AllSymbolsInited)
                        {
                            chart.Manager.ChartHelper.RemoveEmptySeries();
                            chart.StockChartX1.Freeze(freeze: false);
                            chart.RealTimeUpdates = true;
                            chart.StockChartX1.UpdateEx();
                        }
                    }
                };

                // Chart-wide settings are applied once per chart here, while the handler above
                // runs once per symbol.
                InitChart(chart, saveInfo);
            };

            // The saved selection carries the main symbol and the time frame, which
            // SetChartTimeFrame and SetChartMainSymbol edit before they call into this path.
            frmMain.GInstance.CreateNewChart(createParams, saveInfo.MainSymbol.ChartSelection);
        }

        /// <summary>
        /// Applies the title, link color, control layout, scale formats, annotations, consensus
        /// report and trading panel, in that order. An annotation error is only logged as a
        /// notification, so loading goes on. Any other error skips the remaining steps and is shown
        /// in an error box owned by the chart.
        /// </summary>
        private static void InitChart(ctlChart chart, ChartSaveInfo template)
        {
            if (template == null) return;

            try
            {
                chart.ChartName = template.Title;
                chart.LinkColor = template.LinkColor;
                // LoadChartTemplate does nothing for a null or empty template and logs its own
                // failures, so its errors never reach the catch below.
                chart.Manager.LoadChartTemplate(template.ChartTemplate);
                chart.ApplyScaleFormats(template.XAxisScaleFormat, template.YAxisScaleFormat);

                try
                {
                    chart.LoadAnnotations(template.ObjectsStyles);
                }
                catch (Exception ex)
                {
                    ShowErrorMessage(chart, $"An error occured while loading annotations for chart {template.Title}: {ex}", notification: true);
                }

                if (template.IsConsensusReportVisible)
                {
                    chart.ShowConsensus();
                }

                if (template.TradingPanelTemplate != null && template.TradingPanelTemplate.IsVisible)
                {
                    chart.ShowOrderRouting(template.TradingPanelTemplate);
                }
            }
            catch (Exception ex)
            {
                ShowErrorMessage(chart, $"An error occured while loading chart: {ex}");
            }
        }

        /// <summary>
        /// Sends a message either to the main form's output as a warning, when notification is set,
        /// or to a modal error box owned by owner. When no main form exists, the null-conditional
        /// call drops the notification.
        /// </summary>
        private static void ShowErrorMessage(IWin32Window owner, string message, bool notification = false)
        {
            if (notification)
            {
                frmMain.GInstance?.WriteWarningOutput(message, OutputIcon.Warning, OutputType.Alerts);
            }
            else
            {
                RadMessageBox.Show(owner, message, caption: "Error", buttons: MessageBoxButtons.OK, icon: RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Restores the control's layout from bytes by writing them to a temp file, loading that
        /// file and deleting it afterwards. Null or empty input is ignored. Any failure is logged
        /// to the main form's output instead of being thrown, and a failed delete is swallowed.
        /// </summary>
        public void LoadChartTemplate(byte[] chartTemplate)
        {
            if (chartTemplate == null || chartTemplate.Length == 0) return;
            var tempPath = string.Empty;

            try
            {
                tempPath = Path.GetTempFileName();
                File.WriteAllBytes(tempPath, chartTemplate);
                _chart.StockChartX1.LoadFileWithoutData(tempPath);
            }
            catch (Exception ex)
            {
                frmMain.GInstance?.WriteWarningOutput($"Failed to load chart template. {ex}", OutputIcon.Warning, OutputType.Alerts);
            }
            finally
            {
                try
                {
                    if (File.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Restores saved indicators in list order, passing each one to the matching manager by its
        /// concrete info type, then recurses into that entry's Dependencies. So each indicator is
        /// added before the ones nested under it. Custom indicators are awaited, so later entries
        /// wait for them. An entry of any other type is skipped, but its dependencies are still
        /// restored, and a null or empty list ends the recursion.
        /// </summary>
        internal async Task AddChartIndicators(List<ChartIndicatorInfo> chartIndicators)
        {
            if (chartIndicators == null || chartIndicators.Count == 0) return;

            for (int i = 0; i < chartIndicators.Count; i++)
            {
                var indicator = chartIndicators[i];

                if (indicator is BuiltInIndicatorInfo tsInfo)
                {
                    TSIndicatorsManager.AddIndicator(tsInfo);
                }
                else if (indicator is CustomIndicatorInfo formulaInfo)
                {
                    await IndicatorsManager.Add(formulaInfo);
                }
                else if (indicator is IndependentIndicatorInfo independentInfo)
                {
                    _chart.LoadIndependentIndicators(new List<IndependentIndicatorBase> { independentInfo.IndicatorProperties });
                }
                else if (indicator is SVAIndicatorsInfo svaInfo)
                {
                    _chart.AddSva(svaInfo);
                }

                await AddChartIndicators(indicator.Dependencies);
            }
        }

        /// <summary>
        /// Rebuilds the chart with a new time frame. It snapshots the current state, calls
        /// InitComponent on the control's parent, changes the time frame in the saved selection and
        /// reloads the snapshot into chartContainer. Nothing happens when an argument is null or
        /// when the snapshot comes back null.
        /// </summary>
        public void SetChartTimeFrame(object chartContainer, TimeFrame tf)
        {
            if (chartContainer == null || tf == null) return;
            var chartInfo = GetChartSaveInfo();
            if (chartInfo == null) return;
            this._chart.InitComponent(_chart.Parent);
            chartInfo.MainSymbol.ChartSelection.SetTimeFrame(tf);
            var createParams = new ChartCreateParams(chartInfo.FeedName) { Container = chartContainer };
            LoadChart(chartInfo, createParams);
        }

        /// <summary>
        /// Does the same rebuild as SetChartTimeFrame, but swaps the main symbol in both the symbol
        /// info and the selection, and rebinds the main symbol's built-in indicators to the new
        /// symbol. Only BuiltInIndicatorInfo entries are rewritten; custom, independent and SVA
        /// entries keep their saved values.
        /// </summary>
        public void SetChartMainSymbol(object chartContainer, ManagerSymbol newSymbol)
        {
            if (chartContainer == null || newSymbol == null) return;
            var chartInfo = GetChartSaveInfo();
            if (chartInfo == null) return;
            this._chart.InitComponent(_chart.Parent);
            chartInfo.MainSymbol.Symbol = newSymbol;
            chartInfo.MainSymbol.ChartSelection.Symbol = newSymbol;

            foreach (var item in chartInfo.MainSymbol.ChartIndicators)
            {
                if (item is BuiltInIndicatorInfo builtInIndicatorInfo)
                {
                    builtInIndicatorInfo.Symbol = newSymbol.Name;

                    foreach (var propertyInfo in builtInIndicatorInfo.Parameters)
                    {
                        // Symbol parameters take the new name outright. Source parameters that
                        // hold a string series name have their symbol part replaced, so a source
                        // built on one of the old symbol's OHLC series points at the same series
                        // of the new symbol. Sources that are not strings are left unchanged.
                        if (propertyInfo.Type == ParameterType.Symbol)
                        {
                            propertyInfo.Value = newSymbol.Name;
                            continue;
                        }

                        if (propertyInfo.Type == ParameterType.Source)
                        {
                            if (propertyInfo.Value is string sourceName)
                            {
                                propertyInfo.Value = StockChartXHelper.ReplaceOhlcSeriesSymbol(sourceName, newSymbol.Name);
                            }
                        }
                    }
                }
            }

            var createParams = new ChartCreateParams(chartInfo.FeedName) { Container = chartContainer };
            LoadChart(chartInfo, createParams);
        }
    }

    /// <summary>
    /// Candle colors for OHLC series: body and outline colors for up and down bars, plus the upper
    /// and lower shadow colors.
    /// </summary>
    public class OhlcSeriesStyle : SeriesStyle
    {
        public Color UpColor { get; set; }
        public Color DownColor { get; set; }
        public Color OutlineUpColor { get; set; }
        public Color OutlineDownColor { get; set; }
        public Color UpperShadowColor { get; set; }
        public Color LowerShadowColor { get; set; }
    }

    /// <summary>
    /// Marked Serializable because instances are stored inside the saved chart info that SaveChart
    /// serializes.
    /// </summary>
    [Serializable]
    public class LineSeriesStyle : SeriesStyle
    {
        /// <summary>
        /// Hides the base Default and builds a new instance on every read, so a caller can change
        /// the one it gets without affecting others. Colors come from SeriesStyle.Default, with
        /// width 1, a solid dash and a line plot.
        /// </summary>
        public static new LineSeriesStyle Default => new LineSeriesStyle
        {
            LineColor = SeriesStyle.Default.LineColor,
            LabelColor = SeriesStyle.Default.LabelColor,
            Width = 1,
            DashStyle = System.Drawing.Drawing2D.DashStyle.Solid,
            PlotType = PlotType.Line
        };

        public int Width { get; set; }
        public System.Drawing.Drawing2D.DashStyle DashStyle { get; set; }
        public PlotType PlotType { get; set; }
    }

    /// <summary>
    /// ToOle returns the OLE color value as an int. ToUint casts that same int to uint, and in the
    /// default unchecked context the cast keeps the bit pattern.
    /// </summary>
    public static class ColorExtensions
    {
        public static int ToOle(this Color color)
        {
            return ColorTranslator.ToOle(color);
        }

        public static UInt32 ToUint(this Color color)
        {
            return (uint)ColorTranslator.ToOle(color);
        }
    }
}
