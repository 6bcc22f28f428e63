using System;
using System.Globalization;

namespace M4
{
    /// <summary>
    /// Helpers over the values of grid cells.
    /// </summary>
    public static class CellValueExtensions
    {
        /// <summary>
        /// True for a missing value: null or a database null.
        /// </summary>
        public static bool IsDBNull(this object value)
        {
            return value == null || value is DBNull;
        }

        /// <summary>
        /// The value as a whole number, read in the local culture (so "1,234" is 1234 where the
        /// comma groups thousands); 0 when it is not a number.
        /// </summary>
        public static int FromLocalInteger(this object value)
        {
            if (value == null || value is DBNull)
                return 0;
            if (value is IConvertible && !(value is string))
                return Convert.ToInt32(value, CultureInfo.CurrentCulture);
            return double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out var number) ? (int)number : 0;
        }
    }
}
