using System;
using System.Collections.Generic;
using M4.Forms;

namespace M4
{
    /// <summary>
    /// The style of a grid cell, row, column or group: a list of value styles, of which the first
    /// is the plain look and each further one applies when the cell's value meets its condition.
    /// Name names a saved cell template.
    /// </summary>
    [Serializable]
    public class GridElementStyle
    {
        public GridElementStyle()
        {
            GridElementValuesStyles.Add(new GridElementValueStyle());
        }

        public GridElementStyle(TextProperties textProperties, BorderStyleSelection borderStyle)
        {
            GridElementValuesStyles.Add(new GridElementValueStyle { TextProperties = textProperties, BorderStyle = borderStyle });
        }

        public string Name { get; set; }

        public List<GridElementValueStyle> GridElementValuesStyles { get; set; } = new List<GridElementValueStyle>();

        /// <summary>
        /// The plain look's text properties.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return GridElementValuesStyles.Count > 0 ? GridElementValuesStyles[0].TextProperties : null; }
        }

        /// <summary>
        /// The plain look's border.
        /// </summary>
        public BorderStyleSelection BorderStyle
        {
            get { return GridElementValuesStyles.Count > 0 ? GridElementValuesStyles[0].BorderStyle : null; }
        }

        /// <summary>
        /// The first further value style whose condition the value meets, else the plain look.
        /// </summary>
        public GridElementValueStyle GetStyleByValue(object value)
        {
            for (var i = 1; i < GridElementValuesStyles.Count; i++)
            {
                if (GridElementValuesStyles[i].Matches(value))
                    return GridElementValuesStyles[i];
            }
            return GridElementValuesStyles.Count > 0 ? GridElementValuesStyles[0] : new GridElementValueStyle();
        }
    }
}
