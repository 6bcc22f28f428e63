/*
 * Holds a grid's styling as one serializable bundle: a base element style plus row, column and
 * group styles, each looked up by a string key.
 */
using System;
using System.Collections.Generic;

namespace M4
{
    [Serializable]
    public class GridStyle
    {
        public GridElementStyle Style { get; }
        public Dictionary<string, Watch.RowInfoStyle> RowStyles { get; }
        public Dictionary<string, GridElementStyle> ColumnStyles { get; }
        public Dictionary<string, GridElementStyle> GroupStyles { get; }
        /// <summary>
        /// Keeps the given dictionaries by reference with no copy or null check, so later changes
        /// made by the caller show through here.
        /// </summary>
        public GridStyle(GridElementStyle style,Dictionary<string,Watch.RowInfoStyle>  rowStyles, Dictionary<string, GridElementStyle> columnStyles, Dictionary<string, GridElementStyle> groupStyles)
        {
            Style = style;
            RowStyles = rowStyles;
            ColumnStyles = columnStyles;
            GroupStyles = groupStyles;
        }
    }
}
