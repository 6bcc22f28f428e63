using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace M4
{
    /// <summary>
    /// The look of a drawn chart line as frmChartLineProperties edits it: color, weight, dash
    /// style and its label on the price axis. SaveDefault makes it the default of its kind.
    /// </summary>
    [Serializable]
    public class LinePropsSelection : ICloneable
    {
        public Color Color { get; set; }
        public int LineWeight { get; set; } = 1;
        public DashStyle LineStyle { get; set; }
        public bool SaveDefault { get; set; }
        public bool DisplayOnYAxis { get; set; }
        public Color LabelForegroundColor { get; set; }

        /// <summary>
        /// A copy of the same kind of selection; its values are copied one by one.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
