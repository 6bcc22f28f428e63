using System;
using System.Collections.Generic;
using M4.ChartTools.CustomIndicatorMenu;

namespace M4.Chart.ChartTools.TSIndicators.Base
{
    /// <summary>
    /// A built-in indicator as it is stored: its name, symbol, panel, parameter values and series
    /// styles. TSIndicatorsManager.AddIndicators puts it back on a chart.
    /// </summary>
    [Serializable]
    public class TSIndicatorProperties
    {
        public string IndicatorName { get; set; }
        public string Symbol { get; set; }
        public bool AddToNewPanel { get; set; }
        public List<IndicatorParameters> Parameters { get; set; }
        public List<CustomIndicatorSeries> Series { get; set; }
    }
}
