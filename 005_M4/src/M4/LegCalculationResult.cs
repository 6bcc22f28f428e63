using System;
using M4.Chart.ChartTools.TSIndicators.Base;

namespace M4
{
    /// <summary>
    /// The outcome of one leg of a loop trading system: whether its conditions were met (Value:
    /// Result 1 for a buy fill, ReverseResult -1 for a sell fill), the price and date it was met
    /// at, the high and low seen while waiting, and the risk level computed on a fill.
    /// </summary>
    public class LegCalculationResult
    {
        public TSIndicatorResult Value { get; set; } = new TSIndicatorResult();

        public double FulFillmentPrice { get; set; }

        public DateTime FulFillmentDate { get; set; }

        public double High { get; set; } = double.MinValue;

        public double Low { get; set; } = double.MaxValue;

        public double RiskLevel { get; set; }
    }
}
