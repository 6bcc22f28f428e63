/*
 * Rebuilds a trading chart after its time frame or main symbol changes. The current chart's state
 * is first captured into a ChartSaveInfo, the chart is re-initialised, and the main form is asked
 * to create a chart from that snapshot. GetChartSaveInfo and GetChartSymbolInfo collect the feed,
 * title, trading panel, link color, indicators, zoom options and each symbol's applied expert
 * advisers. LoadChart hooks the new chart's BeforeLoadTradingData callback so that additional
 * symbols, indicators and advisers are restored as symbols are replaced. Real-time updates are
 * switched off there and are turned back on only once the symbol set is complete and initialised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonObjects;
using M4;
using M4.Chart;
using M4.M4Components.Chart.Base.ControlsTradingChart;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.Custom;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;
using Telerik.WinControls;

namespace M4.M4Components.Chart.Base
{
    public class TradingChartManager
    {
        /// <summary>
        /// Source of every snapshot; GetChartSaveInfo reads its feed key and settings fresh on each
        /// call rather than using FeedName.
        /// </summary>
        private ctlTradingChart _chart;

        public ITradingChartUIHelper ChartHelper { get; }
        public TradingChartCustomIndicatorsManager IndicatorsManager { get; }
        public TradingChartSymbolManager SymbolsManager { get; }
        public string FeedName { get; }

        public TradingChartManager(ctlTradingChart chart, ITradingChartUIHelper chartHelper)
        {
            _chart = chart;
            ChartHelper = chartHelper;
            FeedName = chart.SelectedFeedKey;
            SymbolsManager = chart.SymbolsManager;

            // The indicators manager receives this instance, so it can reach ChartHelper,
            // SymbolsManager and GetDataBySymbol.
            IndicatorsManager = new TradingChartCustomIndicatorsManager(this);
        }

        /// <summary>
        /// Linear scan by exact, case-sensitive name; the first match wins, and null is returned
        /// when no symbol matches.
        /// </summary>
        public List<BarData> GetDataBySymbol(string symbol)
        {
            List<BarData> data = null;
            for (int i = 0; i < SymbolsManager.Count; ++i)
            {
                if (SymbolsManager[i].Symbol.Name == symbol)
                {
                    data = SymbolsManager[i].Data;
                    break;
                }
            }

            return data;
        }

        public void SetChartTimeFrame(object chartContainer, TimeFrame tf)
        {
            if (chartContainer == null || tf == null)
            {
                return;
            }

            // The snapshot is taken before InitComponent runs, so it reflects the chart as it was
            // before re-initialisation.
            ChartSaveInfo saveInfo = GetChartSaveInfo();
            if (saveInfo == null)
            {
                return;
            }

            _chart.InitComponent(_chart.Parent);
            // Only the time frame changes; symbols, indicators and advisers are carried over from
            // the snapshot unchanged.
            saveInfo.MainSymbol.ChartSelection.SetTimeFrame(tf);

            ChartCreateParams createParams = new ChartCreateParams(saveInfo.FeedName, null)
            {
                Container = chartContainer
            };

            TradingChartManager.LoadChart(saveInfo, createParams);
        }

        public void SetChartMainSymbol(object chartContainer, ManagerSymbol newSymbol)
        {
            if (chartContainer == null || newSymbol == null)
            {
                return;
            }

            ChartSaveInfo saveInfo = GetChartSaveInfo();
            if (saveInfo == null)
            {
                return;
            }

            _chart.InitComponent(_chart.Parent);
            // Both the symbol info and the chart selection get the new symbol, so the name lookup
            // in LoadChart's handler matches the replaced symbol. The old main symbol's advisers
            // and indicators stay on this entry.
            saveInfo.MainSymbol.Symbol = newSymbol;
            saveInfo.MainSymbol.ChartSelection.Symbol = newSymbol;

            ChartCreateParams createParams = new ChartCreateParams(saveInfo.FeedName, null)
            {
                Container = chartContainer
            };

            TradingChartManager.LoadChart(saveInfo, createParams);
        }

        private ChartSaveInfo GetChartSaveInfo()
        {
            var saveInfo = new ChartSaveInfo();
            saveInfo.FeedName = _chart.SelectedFeedKey;
            saveInfo.Title = _chart.Name;
            saveInfo.TradingPanelTemplate = _chart.GetTradingPanelTemplate();
            saveInfo.LinkColor = _chart.LinkColor;

            var experts = _chart.GetAppliedExpertAdvisors();

            var symbols = SymbolsManager.GetSymbols();
            // The first symbol is taken as the main one; an empty symbol list would fail here.
            ManagerSymbol mainSymbol = symbols[0];
            saveInfo.MainSymbol = GetChartSymbolInfo(experts, mainSymbol);
            saveInfo.MainSymbol.ChartSelection = _chart.ChartSelection;

            // Sized Count - 1; with a single symbol this is an empty array, and the loop adds
            // nothing.
            ChartSymbolInfo[] additionalSymbols = new ChartSymbolInfo[symbols.Count - 1];
            for (int i = 1; i < symbols.Count; ++i)
            {
                ManagerSymbol symbol = symbols[i];
                additionalSymbols[i - 1] = GetChartSymbolInfo(experts, symbol);
            }
            saveInfo.AdditionalSymbols = additionalSymbols;

            return saveInfo;
        }

        private ChartSymbolInfo GetChartSymbolInfo(Dictionary<string, List<string>> expertAdvisers, ManagerSymbol symbol)
        {
            // Every symbol receives the same chart-wide Indicators and ZoomBarOptions values.
            var symbolInfo = new ChartSymbolInfo
            {
                Symbol = symbol,
                TradingChartIndicators = _chart.Indicators,
                ZoomBarOptions = _chart.ZoomBarOptions
            };

            List<string> advisers;
            // ExpertAdvisers is set only when the dictionary has an entry under the symbol's name;
            // otherwise it keeps its default.
            if (expertAdvisers.TryGetValue(symbol.Name, out advisers))
            {
                symbolInfo.ExpertAdvisers = advisers;
            }

            return symbolInfo;
        }

        private static void LoadChart(ChartSaveInfo saveInfo, ChartCreateParams createParams)
        {
            // Runs on the newly created chart before its trading data loads, so the handler below
            // is attached before any symbol is replaced.
            createParams.BeforeLoadTradingData  = (chart) =>
            {
                if (chart == null)
                {
                    return;
                }
                chart.RealTimeUpdates = false;

                chart.SymbolsManager.SymbolChanged += (symbol, action) =>
                {
                    // Only Replace actions restore state; other actions are ignored.
                    if (action != ActionType.Replace || saveInfo == null)
                    {
                        return;
                    }

                    // Replacing the main symbol is the trigger for adding every additional symbol
                    // as a parallel symbol.
                    if (symbol.Name == saveInfo.MainSymbol.Symbol.Name)
                    {
                        if (saveInfo.AdditionalSymbols != null && saveInfo.AdditionalSymbols.Length > 0)
                        {
                            foreach (var symbolInfo in saveInfo.AdditionalSymbols)
                            {
                                chart.AddParalelSymbol(symbolInfo.Symbol, symbolInfo.Panel);
                            }
                        }
                    }

                    // A failure for one symbol is reported in a message box and does not stop the
                    // others from loading.
                    try
                    {
                        var symbolInfo = saveInfo.GetSymbolInfo(symbol.Name);
                        if (symbolInfo == null)
                        {
                            return;
                        }

                        if (symbolInfo.TradingChartIndicators != null)
                        {
                            chart.tradingChart1.Indicators = symbolInfo.TradingChartIndicators;
                        }

                        if (symbolInfo.ExpertAdvisers != null)
                        {
                            chart.LoadExpertAdvisors(symbol.Name, symbolInfo.ExpertAdvisers);
                        }
                    }
                    catch (Exception e)
                    {
                        RadMessageBox.Show(chart, string.Format("An error occured while loading chart indicators and/or expert advisers for symbol {0}: {1}", symbol.Name, e));
                    }
                    finally
                    {
                        // This runs even after the early return above. Real-time updates resume
                        // only when the manager's symbol count equals the save info's count
                        // without duplicates and every symbol is initialised.
                        if (chart.SymbolsManager.Count == saveInfo.GetSymbolCountWitoutDuplicate() && chart.SymbolsManager.AllSymbolsInited)
                        {//this is currently last symbol on add
                            chart.RealTimeUpdates = true;
                        }
                    }
                };

                InitChart(chart, saveInfo);
            };

            // The chart is created with the snapshot's ChartSelection, which carries the new time
            // frame or symbol.
            frmMain.GInstance.CreateNewChart(createParams, saveInfo.MainSymbol.ChartSelection);
        }

        /// <summary>
        /// Applies the title, link color and a visible trading panel; any exception is shown as an
        /// error box rather than thrown.
        /// </summary>
        private static void InitChart(ctlTradingChart chart, ChartSaveInfo template)
        {
            if (template == null)
            {
                return;
            }

            try
            {
                chart.ChartName = template.Title;
                chart.LinkColor = template.LinkColor;
                if (template.TradingPanelTemplate != null && template.TradingPanelTemplate.IsVisible)
                {
                    chart.ShowOrderRouting(template.TradingPanelTemplate);
                }
            }
            catch (Exception e)
            {
                ShowErrorMessage(chart, string.Format("An error occured while loading chart: {0}", e));
            }
        }

        /// <summary>
        /// With notification set, the message goes to the main form's alerts output (skipped if
        /// there is no main form instance); otherwise a modal error box is shown.
        /// </summary>
        private static void ShowErrorMessage(IWin32Window owner, string message, bool notification = false)
        {
            if (notification)
            {
                frmMain.GInstance?.WriteWarningOutput(message, OutputIcon.Warning, OutputType.Alerts);
            }
            else
            {
                RadMessageBox.Show(owner, message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }
    }
}
