/*
 * Holds the display settings for one plotted indicator line: plot style, dash style, thickness,
 * line and label colours, and whether it shows on the chart. New instances start at thickness 1, a
 * blue line and black labels.
 */
using System;
using System.Xml.Serialization;
using M4.ChartTools.CustomIndicatorMenu;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace M4.Chart.ChartTools.SVAIndicators.Helpers
{
    [Serializable]
    public class SVAProperties
    {
        public PlotType PlotStyle { get; set; }
        public DashStyle DashStyle { get; set; }
        public int Thickness { get; set; } = 1;
        public Color LineColor { get; set; } = Color.Blue;
        public Color LabelColor { get; set; } = Color.Black;
        public bool ShowOnChart { get; set; }

        /// <summary>
        /// Returns a separate instance with each of the six properties copied over, so later setter
        /// calls on the copy do not touch this one.
        /// </summary>
        public SVAProperties Clone()
        {
            return new SVAProperties
            {
                PlotStyle = this.PlotStyle,
                DashStyle = this.DashStyle,
                Thickness = this.Thickness,
                LineColor = this.LineColor,
                LabelColor = this.LabelColor,
                ShowOnChart = this.ShowOnChart
            };
        }
    }
}
