using System;
using System.Drawing;

namespace M4
{
    /// <summary>
    /// A vertical line at a date, with or without its date label shown in the label colors.
    /// </summary>
    [Serializable]
    public class VerticalLinePropsSelection : LinePropsSelection
    {
        public bool ShowValue { get; set; }
        public DateTime DateTime { get; set; }
        public Color LabelBackgroundColor { get; set; }
    }
}
