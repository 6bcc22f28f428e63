/*
 * Serializable display settings for one custom indicator series: name, dash style, thickness,
 * colors and plot type. Both constructors set StyleIs and ColorIs to true and then apply the
 * defaults: solid, 1 pixel, blue line, black font.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace M4.ChartTools.CustomIndicatorMenu
{
    [Serializable]
    public class CustomIndicatorSeries
    {
        public string Name { get; set; }
        public IndicatorDashStyle Style { get; set; }
        public Int32 Thickness { get; set; }
        public Color Color { get; set; }
        public Color FontColor { get; set; }
        public bool StyleIs { get; set; }
        public bool ColorIs { get; set; }
        public PlotType PlotType { get; set; }
        public bool isSerieNeed { get; set; }

        /// <summary>
        /// A null or empty name is shown as "Main"; any other name is trimmed. A name of only
        /// spaces is not empty, so it trims to an empty string.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (!String.IsNullOrEmpty(Name))
                {
                    return Name.Trim();
                }
                return "Main";
            }
        }
            
        /// <summary>
        /// Delegates with an empty name, so DisplayName reports "Main".
        /// </summary>
        public CustomIndicatorSeries() : this("")
        {
            
        }

        public CustomIndicatorSeries(string aName)
        {
            this.Name = aName;
            StyleIs = true;
            ColorIs = true;
            Init();
        }

        void Init()
        {
            this.Style = IndicatorDashStyle.Solid;
            this.Thickness = 1;
            this.Color = Color.Blue;
            this.FontColor = Color.Black;
            
        }
    }
}
