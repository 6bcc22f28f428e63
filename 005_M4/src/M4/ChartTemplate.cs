using System;
using M4.Chart;

namespace M4
{
    /// <summary>
    /// A chart's studies, expert advisors and settings, put on another chart by
    /// ctlChart.LoadTemplate. Saved as a chart template file (*.sct) and in workspaces.
    /// </summary>
    [Serializable]
    public class ChartTemplate
    {
        public ChartSaveInfo ChartInfo { get; set; }

        /// <summary>
        /// Whether the drawn objects are loaded with the template.
        /// </summary>
        public bool LoadObjects { get; set; }
    }
}
