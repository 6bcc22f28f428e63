using System;
using System.Drawing;
using STOCKCHARTXLib;

namespace M4
{
    /// <summary>
    /// A trend line: infinite, or with a tip at either end in the given arrow styles. The left
    /// tip's label on the price axis is DisplayOnYAxis, the right tip's RightTipShowOnYAxis.
    /// </summary>
    [Serializable]
    public class TrendLinePropsSelection : LevelLinePropsSelection
    {
        public bool Infinite { get; set; }
        public bool ShowLeftTip { get; set; }
        public bool ShowRightTip { get; set; }
        public TrendLineArrowType LeftTipStyle { get; set; }
        public TrendLineArrowType RightTipStyle { get; set; }
        public bool RightTipShowOnYAxis { get; set; }
        public Color RightTipTextColorOnYAxis { get; set; }
    }
}
