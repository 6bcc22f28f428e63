// Stand-in for the common types of the Thomson Reuters Eikon desktop data access SDK
// (ThomsonReuters.Desktop.SDK.DataAccess.Common) that 005's EikonDataFeed uses: the predefined and
// custom interval kinds of history requests, and the value of a realtime field.
using System;
using System.Globalization;

namespace ThomsonReuters.Desktop.SDK.DataAccess.Common
{
    public enum CommonInterval { Tick, Intraday1Minute, Intraday60Minutes, Daily, Weekly, Monthly, Yearly }

    public enum IntervalType { Second, Minute, Day, Week, Month, Year }

    /// <summary>The value of a realtime field, as text.</summary>
    public class FieldValue
    {
        private readonly string _text;

        internal FieldValue(string text) { _text = text; }

        public bool IsEmpty => string.IsNullOrEmpty(_text);

        public double ToDouble() => double.Parse(_text, CultureInfo.InvariantCulture);

        public double? ToNullableDouble() => double.TryParse(_text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : (double?)null;

        public int? ToNullableInt() => double.TryParse(_text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? (int)Math.Round(d) : (int?)null;
    }
}
