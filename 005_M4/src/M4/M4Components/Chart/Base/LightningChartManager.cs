/*
 * Links one single-symbol lightning chart to its shared SymbolsManager and two indicator managers,
 * and rebuilds the chart when its time frame or main symbol changes. For a rebuild, the chart's
 * feed, title, symbols and selection are captured into a ChartSaveInfo, the chart is reinitialised
 * and the snapshot is edited. LoadChart then asks the main form for a new chart and re-adds the
 * other symbols once the main one arrives. GetIndicatorSource resolves a series name against TS
 * indicators, then custom indicators, then SVA lines.
 */
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.Custom;
using M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.BuiltIn;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;
using Telerik.WinControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.Chart;
using M4.Chart.ChartComponent.Indicators;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.SVAIndicators;
using CommonObjects;
using TASDK;

namespace M4.M4Components.Chart.Base
{
    using Variable = TASDK.Variable;
    public class LightningChartManager
    {
        ctlLightningChartSingleSymbol1 _chart;
        Chart2D3D _chart2D3D;

        public ILightningChartUIHelper ChartHelper { get; }
        public LightningChartCustomIndicatorsManager IndicatorsManager { get; }
        public LightningChartTSIndicatorsManager TSIndicatorsManager { get; }
        public LightningChartSymbolManager SymbolsManager { get; }
        /// <summary>
        /// Read from the chart's SelectedFeedKey once, in the constructor; GetChartSaveInfo reads
        /// the chart's current key instead.
        /// </summary>
        public string FeedName { get; }

        public LightningChartManager(ctlLightningChartSingleSymbol1 chart, ILightningChartUIHelper chartHelper, Chart2D3D chart2D3D)
        {
            _chart = chart;
            _chart2D3D = chart2D3D;
            ChartHelper = chartHelper;
            FeedName = chart.SelectedFeedKey;
            SymbolsManager = chart.SymbolsManager;
            IndicatorsManager = new LightningChartCustomIndicatorsManager(this, chart2D3D);
            TSIndicatorsManager = new LightningChartTSIndicatorsManager(this, chart2D3D);
        }

        /// <summary>
        /// Returns the Data of the first symbol whose name equals symbol, or null when no symbol
        /// matches.
        /// </summary>
        public List<BarData> GetDataBySymbol(string symbol)
        {
            List<BarData> bars = null;

            for (int i = 0; i < SymbolsManager.Count; i++)
            {
                if (SymbolsManager[i].Symbol.Name == symbol)
                {
                    bars = SymbolsManager[i].Data;
                    break;
                }
            }

            return bars;
        }

        /// <summary>
        /// Clears the data of the first matching symbol only; the symbol stays in SymbolsManager,
        /// and an unknown name changes nothing.
        /// </summary>
        public void RemoveDataBySymbol(string symbol)
        {
            for (int i = 0; i < SymbolsManager.Count; i++)
            {
                if (SymbolsManager[i].Symbol.Name == symbol)
                {
                    SymbolsManager[i].Data.Clear();
                    return;
                }
            }
        }

        public void SetChartTimeFrame(object chartContainer, TimeFrame tf)
        {
            if (chartContainer == null || tf == null)
                return;

            // The snapshot is taken before InitComponent runs, so it holds the chart's symbols and
            // selection as they were; the new time frame is then set on the snapshot's selection
            // and a fresh chart is loaded into chartContainer.
            var chartInfo = GetChartSaveInfo();
            if (chartInfo == null)
                return;

            _chart.InitComponent(_chart.Parent);
            chartInfo.MainSymbol.ChartSelection.SetTimeFrame(tf);
            var createParams = new ChartCreateParams(chartInfo.FeedName, null)
            {
                Container = chartContainer
            };
            LoadChart(chartInfo, createParams);
        }

        public void SetChartMainSymbol(object chartContainer, CommonObjects.ManagerSymbol newSymbol)
        {
            if (chartContainer == null || newSymbol == null)
                return;

            var chartInfo = GetChartSaveInfo();

            if (chartInfo == null)
                return;

            _chart.InitComponent(_chart.Parent);

            // The saved main symbol and its selection both get the new symbol, while the
            // snapshot's additional symbols are kept, so the rebuilt chart shows the new main
            // symbol alongside the old parallel ones.
            chartInfo.MainSymbol.Symbol = newSymbol;
            chartInfo.MainSymbol.ChartSelection.Symbol = newSymbol;

            var createParams = new ChartCreateParams(chartInfo.FeedName, null)
            {
                Container = chartContainer
            };

            LoadChart(chartInfo, createParams);
        }

        /// <summary>
        /// The first symbol becomes the main one and the rest become AdditionalSymbols in order,
        /// e.g. symbols [A, B, C] give MainSymbol A and AdditionalSymbols [B, C]. At least one
        /// symbol must be present for symbols[0], and a single symbol gives an empty array.
        /// </summary>
        ChartSaveInfo GetChartSaveInfo()
        {
            var chartInfo = new ChartSaveInfo();

            chartInfo.FeedName = _chart.SelectedFeedKey;
            chartInfo.Title = _chart.Name;

            var symbols = SymbolsManager.GetSymbols();
            CommonObjects.ManagerSymbol mainSymbol = symbols[0];
            chartInfo.MainSymbol = GetChartSymbolInfo(mainSymbol);
            chartInfo.MainSymbol.ChartSelection = _chart.ChartSelection;

            var additionalSymbols = new ChartSymbolInfo[symbols.Count - 1];
            for (int i = 1; i < symbols.Count; i++)
            {
                var symbol = symbols[i];
                additionalSymbols[i - 1] = GetChartSymbolInfo(symbol);
            }
            chartInfo.AdditionalSymbols = additionalSymbols;

            return chartInfo;
        }

        /// <summary>
        /// Only Symbol is set, so Panel, which LoadChart passes to AddParalelSymbol, keeps its
        /// default.
        /// </summary>
        ChartSymbolInfo GetChartSymbolInfo(CommonObjects.ManagerSymbol symbol)
        {
            var symbolInfo = new ChartSymbolInfo
            {
                Symbol = symbol
            };

            return symbolInfo;
        }

        /// <summary>
        /// Static, so it acts on the chart handed to the BeforeLoadLightningData callback, not on
        /// this manager's _chart.
        /// </summary>
        static void LoadChart(ChartSaveInfo saveInfo, ChartCreateParams createParams)
        {
            createParams.BeforeLoadLightningData = chart =>
            {
                if (chart == null)
                    return;

                // Runs on every Add; when the added symbol has the saved main symbol's name, every
                // saved additional symbol is added to the new chart as a parallel symbol, and
                // other symbols skip that step.
                chart.SymbolsManager.SymbolChanged += (symbol, action) =>
                {
                    if (action != ActionType.Add || saveInfo == null)
                        return;

                    if (symbol.Name == saveInfo.MainSymbol.Symbol.Name && saveInfo.AdditionalSymbols != null && saveInfo.AdditionalSymbols.Length != 0)
                    {
                        foreach (var symbolInfo in saveInfo.AdditionalSymbols)
                        {
                            chart.AddParalelSymbol(symbolInfo.Symbol, symbolInfo.Panel);
                        }
                    }

                    // GetSymbolInfo's result is discarded; an exception it throws for this symbol
                    // is shown in a message box over the new chart instead of stopping the
                    // handler.
                    try
                    {
                        saveInfo.GetSymbolInfo(symbol.Name);
                    }
                    catch (Exception e)
                    {
                        RadMessageBox.Show(chart, $"An error occured while loading chart indicators and/or expert advisers for symbol {symbol.Name}: {e}");
                    }
                    finally
                    {
                        // Because this is in finally, the count check happens even after an error,
                        // and AllSymbolsInited is read once the chart holds as many symbols as the
                        // snapshot counts without duplicates.
                        if (chart.SymbolsManager.Count == saveInfo.GetSymbolCountWitoutDuplicate())
                        {
                            _ = chart.SymbolsManager.AllSymbolsInited;
                        }
                    }
                };
                InitChart(chart, saveInfo);
            };

            frmMain.GInstance.CreateNewChart(createParams, saveInfo.MainSymbol.ChartSelection);
        }

        static void InitChart(ctlLightningChartSingleSymbol1 chart, ChartSaveInfo template)
        {
        }

        /// <summary>
        /// With notification set, the message goes to the main form's alert output as a warning,
        /// and nothing happens if there is no main form instance; otherwise a modal error box opens
        /// over owner.
        /// </summary>
        static void ShowErrorMessage(IWin32Window owner, string message, bool notification = false)
        {
            if (notification)
            {
                frmMain.GInstance?.WriteWarningOutput(message, OutputIcon.Warning, OutputType.Alerts);
            }
            else
            {
                RadMessageBox.Show(owner, message, "Error", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }
        }

        /// <summary>
        /// The first kind that knows the name decides, so a found TS indicator whose source lookup
        /// gives null returns null without trying the others. Unknown names return null, while a
        /// null, empty or whitespace name throws.
        /// </summary>
        public Variable GetIndicatorSource(string seriesName)
        {
            if (string.IsNullOrWhiteSpace(seriesName))
                throw new ArgumentNullException(nameof(seriesName));

            Variable result = null;

            var chartTSIndicator = TSIndicatorsManager.FindIndicator(seriesName);

            if (chartTSIndicator != null)
            {
                result = TSIndicatorsManager.GetSourceByName(chartTSIndicator, seriesName);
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
                    var line = _chart.GetSVALines().Find(x => x.Tag == seriesName);
                    // A matching SVA line yields a new SVAVariable over its Values on every call.
                    if (line != null)
                        return new SVAVariable(line.Values);
                }
            }

            return result;
        }
    }
}
