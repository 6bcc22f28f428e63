using System.Collections.Generic;
using M4.Chart.ChartTools.TSIndicators.Base;

namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
    /// <summary>
    /// A named set of indicators for the 3D and spider charts: one study (a Quant Script study or
    /// a built-in indicator) per axis and for the dot size, or a row of studies for the spider
    /// chart. Kept in TemplateIndicators.xml.
    /// </summary>
    public class TemplateIndicators
    {
        public string Name { get; set; }

        public ItemWrapper CustomIndicatorX { get; set; }
        public ItemWrapper CustomIndicatorY { get; set; }
        public ItemWrapper CustomIndicatorZ { get; set; }
        public ItemWrapper CustomIndicatorDotSize { get; set; }

        public TSIndicator BuiltInIndicatorX { get; set; }
        public TSIndicator BuiltInIndicatorY { get; set; }
        public TSIndicator BuiltInIndicatorZ { get; set; }
        public TSIndicator BuiltInIndicatorDotSize { get; set; }

        /// <summary>
        /// The spider chart's studies, one per row.
        /// </summary>
        public List<TemplateIndicatorRow> Rows { get; set; }
    }

    /// <summary>
    /// One study of a spider chart template: a Quant Script study or a built-in indicator.
    /// </summary>
    public class TemplateIndicatorRow
    {
        public ItemWrapper CustomIndicator { get; set; }
        public TSIndicator BuiltInIndicator { get; set; }
    }
}
