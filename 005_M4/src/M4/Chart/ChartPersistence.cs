/*
 * Describes a saved chart as a tree of serializable objects. ChartSaveInfo holds the chart-level
 * settings and one ChartSymbolInfo for the main symbol plus an array for any additional symbols.
 * Each symbol entry carries its panel, colors, zoom options and a list of ChartIndicatorInfo
 * records. The indicator subclasses fill themselves in their constructors by copying fields from a
 * live indicator object, so a record is built at save time from the chart's current indicators.
 * The lookup and count helpers on ChartSaveInfo read the main symbol first and then the additional
 * ones, and treat either part as optional when it is null.
 */
using CommonObjects;
using M4.Chart.ChartComponent.Indicators;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.SVAIndicators.Helpers;
using M4.Forms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace M4.Chart
{
    [Serializable]
    public class ChartSaveInfo
    {

        public string Title { get; set; }
        public string FeedName { get; set; }
        public ChartSymbolInfo MainSymbol { get; set; }
        public ChartSymbolInfo[] AdditionalSymbols { get; set; }


        public ScaleFormat XAxisScaleFormat { get; set; }
        public ScaleFormat YAxisScaleFormat { get; set; }

        public bool IsVolumeVisible { get; set; }
        public TradingPanelTemplate TradingPanelTemplate { get; set; }
        public bool IsConsensusReportVisible { get; set; }
        public byte[] ChartTemplate { get; set; }
        public Dictionary<string, Object> ObjectsStyles { get; set; }
        public System.Drawing.Color LinkColor { get; set; }


        /// <summary>
        /// Returns null for a blank name or when nothing matches. The main symbol is checked first,
        /// so a name used both as main and as additional resolves to the main entry; among the
        /// additional entries Array.Find returns the first match. MainSymbol.Symbol and every
        /// additional entry and its Symbol must be non-null, or the comparison throws.
        /// </summary>
        public ChartSymbolInfo GetSymbolInfo(string symbolName)
        {
            if (String.IsNullOrWhiteSpace(symbolName))
            {
                return null;
            }

            if (MainSymbol != null && MainSymbol.Symbol.Name == symbolName)
            {
                return MainSymbol;
            }

            if (AdditionalSymbols != null)
            {
                return Array.Find(AdditionalSymbols, x => x.Symbol.Name == symbolName);
            }

            return null;
        }

        /// <summary>
        /// Counts entries, not distinct symbols: a main symbol plus two additional entries gives 3,
        /// even if one of them repeats the main symbol.
        /// </summary>
        public int GetSymbolsCount()
        {
            int count = 0;
            if (MainSymbol != null)
            {
                count++;
            }
            if (AdditionalSymbols != null)
            {
                count += AdditionalSymbols.Length;
            }
            return count;
        }

        /// <summary>
        /// Distinct count built by adding each symbol only if List.Contains does not already find
        /// it, so what counts as a duplicate follows ManagerSymbol's Equals. Example: main A with
        /// additional [A, B] yields 2 when the two A entries compare equal.
        /// </summary>
        public int GetSymbolCountWitoutDuplicate()
        {
            var allSymbols = new List<ManagerSymbol>();
            if (MainSymbol != null)
            {
                allSymbols.Add(MainSymbol.Symbol);
            }
            if (AdditionalSymbols != null)
            {
                foreach (var symbolInfo in AdditionalSymbols)
                {
                    // The check runs against everything added so far, including the main symbol.
                    if (!allSymbols.Contains(symbolInfo.Symbol))
                    {
                        allSymbols.Add(symbolInfo.Symbol);
                    }
                }
            }
            return allSymbols.Count;
        }
    }

    [Serializable]
    public class ChartSymbolInfo
    {
        public ManagerSymbol Symbol { get; set; }

        public ChartSelection ChartSelection { get; set; }
        public int Panel { get; set; }
        public List<string> ExpertAdvisers { get; set; }
        public ChartSerieColorSettings ColorSettings { get; set; }
        public List<ChartIndicatorInfo> ChartIndicators { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<LightningChartLib.WinForms.Trader.TechnicalIndicators.Indicator> TradingChartIndicators { get; set; }

        public LightningChartLib.WinForms.Charting.CustomControls.ZoomBarOptions ZoomBarOptions { get; set; }
    }

    /// <summary>
    /// Base record for a saved indicator; Dependencies holds further ChartIndicatorInfo records, so
    /// a saved indicator can form a tree.
    /// </summary>
    [Serializable]
    public class ChartIndicatorInfo
    {
        /// <summary>
        /// Name of Indicator.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// series style
        /// </summary>
        public List<IndicatorSeriesInfo> SeriesStyle { get; set; }
        /// <summary>
        /// Depended indicators.
        /// </summary>
        public List<ChartIndicatorInfo> Dependencies { get; set; }
    }

    [Serializable]
    public class SVAIndicatorsInfo : ChartIndicatorInfo
    {
        /// <summary>
        /// Template for applied indicators.
        /// </summary>
        public Dictionary<string, SVAProperties> Template { get; set; }

        /// <summary>
        /// The only constructor, so an SVA record always gets a template at creation; the
        /// dictionary reference is stored as passed.
        /// </summary>
        public SVAIndicatorsInfo(Dictionary<string, SVAProperties> template)
        {
            Template = template;
        }
    }

    /// <summary>
    /// Feed and broker names with their symbols, kept alongside a visibility flag.
    /// </summary>
    [Serializable]
    public class TradingPanelTemplate
    {
        public bool IsVisible { get; set; }
        public string FeedName { get; set; }
        public string FeedSymbol { get; set; }
        public string BrokerName { get; set; }
        public string BrokerSymbol { get; set; }
    }

    [Serializable]
    public class BuiltInIndicatorInfo : ChartIndicatorInfo
    {
        public int? Id { get; set; }
        public string Symbol { get; set; }
        public List<IndicatorParameters> Parameters { get; set; }

        /// <summary>
        /// Copies the id, name, symbol and parameter list from the live indicator when the record
        /// is created.
        /// </summary>
        public BuiltInIndicatorInfo(TSIndicator indicator)
        {
            Id = indicator.Id;
            Name = indicator.Name;
            Symbol = indicator.Symbol;
            Parameters = indicator.Parameters;
        }
    }

    [Serializable]
    public class CustomIndicatorInfo : ChartIndicatorInfo
    {
        public string Symbol { get; set; }
        /// <summary>
        /// A public field rather than a property, unlike the other members.
        /// </summary>
        public ItemWrapper Formula;
        public CustomIndicatorInfo(ChartFormula indicator)
        {
            this.Name = indicator.Name;
            this.Symbol = indicator.Symbol;
            this.Formula = indicator.Formula;
        }
    }

    [Serializable]
    public class IndependentIndicatorInfo : ChartIndicatorInfo
    {
        public IndependentIndicatorBase IndicatorProperties { get; set; }
        /// <summary>
        /// Stores the result of the indicator's Clone instead of the indicator object itself.
        /// </summary>
        public IndependentIndicatorInfo(IndependentIndicatorBase indicator)
        {
            this.Name = indicator.Name;
            IndicatorProperties = indicator.Clone();
        }
    }

    /// <summary>
    /// Style of one output series of an indicator, with the panel it is drawn in.
    /// </summary>
    [Serializable]
    public class IndicatorSeriesInfo
    {
        public string Name { get; set; }
        public int Panel { get; set; }
        public LineSeriesStyle Style { get; set; }
    }
}
