using System;
using System.Drawing;
using CommonObjects;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Chart.Base.ControlsTradingChart;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// Where a new chart goes and what runs around its creation. Without a Container the chart
    /// gets a new window: a tool window in DockPanelWatch (floating at FloatPoint with FloatSize
    /// when Float is set), or else a document of the main window.
    /// </summary>
    public class ChartCreateParams
    {
        public string FeedKey { get; set; }

        /// <summary>
        /// A window to put the chart in instead of a new one. Its first control is replaced.
        /// </summary>
        public object Container { get; set; }

        public RadDock DockPanelWatch { get; set; }

        public bool Float { get; private set; }
        public Point FloatPoint { get; private set; }
        public Size FloatSize { get; private set; }

        /// <summary>
        /// The symbol frmSelectChart starts with.
        /// </summary>
        public ManagerSymbol CustomSymbol { get; set; }

        public bool LoadDecimals { get; set; } = true;

        /// <summary>
        /// Tells the chart to load the drawn objects of the template it gets.
        /// </summary>
        public bool LoadTemplateObjects { get; set; } = true;

        /// <summary>
        /// Runs on the new chart before its bars load, e.g. to hook its symbol events.
        /// </summary>
        public Action<ctlChart> BeforeLoadData { get; set; }
        public Action<ctlTradingChart> BeforeLoadTradingData { get; set; }
        public Action<ctlLightningChartSingleSymbol1> BeforeLoadLightningData { get; set; }

        /// <summary>
        /// Runs before the chart is put into its window.
        /// </summary>
        public Action<ctlChart> BeforeTemplate { get; set; }

        /// <summary>
        /// Runs when the chart is in its window, or with null when it failed to load.
        /// </summary>
        public Action<ctlChart> OnChartComplete { get; set; }

        public ChartCreateParams(string feedKey, RadDock dockPanelWatch = null)
        {
            FeedKey = feedKey;
            DockPanelWatch = dockPanelWatch;
        }

        public void SetFloat(Point location, Size size)
        {
            Float = true;
            FloatPoint = location;
            FloatSize = size;
        }
    }
}
