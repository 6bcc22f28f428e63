using System;

namespace M4.Chart.ChartComponent.Indicators
{
    /// <summary>
    /// A Quant Script study as it is plotted on a chart: the formula, the symbol it runs on, the
    /// names and panels of its RESULT and REVERSE_RESULT series, and how many bars are plotted.
    /// </summary>
    [Serializable]
    public class ChartFormula
    {
        public ItemWrapper Formula { get; set; }
        public string Symbol { get; set; }
        public string ResultSeria { get; set; }
        public string ReverseResultSeria { get; set; }
        public int ResultSeriaPanel { get; set; }
        public int ReverseResultSeriaPanel { get; set; }

        /// <summary>
        /// Bars plotted so far. Zero until the first full calculation.
        /// </summary>
        public int SeriesCount { get; set; }

        /// <summary>
        /// Set on a copy of a plotted formula, so it gets series names of its own.
        /// </summary>
        public bool IsClone { get; set; }

        public string Name => Formula?.Name;

        public ChartFormula(string symbol, ItemWrapper formula, string resultSeria, string reverseResultSeria,
            int resultSeriaPanel = -1, int reverseResultSeriaPanel = -1, int seriesCount = 0)
        {
            Symbol = symbol;
            Formula = formula;
            ResultSeria = resultSeria;
            ReverseResultSeria = reverseResultSeria;
            ResultSeriaPanel = resultSeriaPanel;
            ReverseResultSeriaPanel = reverseResultSeriaPanel;
            SeriesCount = seriesCount;
        }
    }
}
