/*
 * Carries a tag with a list of date strings and a list of decimal values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace M4.Chart.ChartTools.SVAIndicators.Helpers
{
    [Serializable]
    public class SVAStudyParams
    {
        private const string SHORT_DATE_FORMAT = "yyyy-MM-dd";

        public string Tag { get; set; }
        public List<string> Dates { get; set; }
        public List<decimal> Values { get; set; }
        /// <summary>
        /// Parses with the invariant culture, so the result does not depend on the machine's
        /// locale. Throws FormatException unless the text has exactly a four-digit year, a
        /// two-digit month and a two-digit day, separated by hyphens.
        /// </summary>
        public DateTime ToDate(string date) {
            return DateTime.ParseExact(date, SHORT_DATE_FORMAT, CultureInfo.InvariantCulture);
        }
    }
}
