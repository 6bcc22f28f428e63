/*
 * Holds a serializable set of per-side border colors and widths, with a flag for whether to draw
 * the border at all.
 */
using System.Drawing;
using System;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.Paint;
using Telerik.WinControls.Themes;


namespace M4
{
    [Serializable]
    public class BorderStyleSelection : ICloneable
    {
        public Boolean DrawBorder = false;
        public Color BotColor;
        public Color TopColor;
        public Color RightColor;
        public Color LeftColor;

        public float BotWidth;
        public float TopWidth;
        public float RightWidth;
        public float LeftWidth;

        public object Clone()
        {
            // A shallow copy is enough because every field is a value type, so the clone shares
            // nothing with the original.
            return this.MemberwiseClone();
        }
    }
}
