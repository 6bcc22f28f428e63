using System;
using System.Collections.Generic;
using M4.Forms.Styling;

namespace M4.Forms
{
    /// <summary>
    /// One look of a grid cell (text and border) and the condition on the cell's value under which
    /// it applies (ValueFormattingType with one or two numbers in ValueFormattingValues).
    /// </summary>
    [Serializable]
    public class GridElementValueStyle
    {
        public TextProperties TextProperties { get; set; }

        public BorderStyleSelection BorderStyle { get; set; }

        public ValueFormattingType ValueFormattingType { get; set; }

        public List<double> ValueFormattingValues { get; set; } = new List<double>();

        /// <summary>
        /// True when the value, read as a number, meets the condition; Any takes every value.
        /// </summary>
        public bool Matches(object value)
        {
            if (ValueFormattingType == ValueFormattingType.Any)
                return true;
            if (value == null || !double.TryParse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                    System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var number))
                return false;
            switch (ValueFormattingType)
            {
                case ValueFormattingType.EqualTo:
                    return ValueFormattingValues.Count > 0 && number == ValueFormattingValues[0];
                case ValueFormattingType.LessThanOrEqualTo:
                    return ValueFormattingValues.Count > 0 && number <= ValueFormattingValues[0];
                case ValueFormattingType.GreaterThanOrEqualTo:
                    return ValueFormattingValues.Count > 0 && number >= ValueFormattingValues[0];
                case ValueFormattingType.Between:
                    return ValueFormattingValues.Count > 1 && number >= ValueFormattingValues[0] && number <= ValueFormattingValues[1];
                default:
                    return false;
            }
        }
    }
}
