/*
 * Supplies option lists for the parameter pickers: fixed source, mode and unit choices, plus
 * moving-average names taken from the indicator catalogue. Each call returns a new list, so
 * callers can append to it, as the math control does.
 */
namespace M4
{
    using System.Collections.Generic;
    using System.Linq;

    public static class Field
    {
        public static List<string> GetMaType()
        {
            // Keeps only moving-average indicators and strips " MA", so "Simple MA" would become
            // "Simple".
            var data = TASDK.TASDKHelper.Indicators.FindAll(i => i.Category == TASDK.CategoryType.MovingAverage).Select(i => i.Name.Replace(" MA", string.Empty)).ToList();
            data.Sort((x, y) => Equals(x, y) ? 0 : string.Compare(x, y));
            data.Remove("Volume Weighted");
            return data;
        }

        public static List<string> GetPersentOrPoint()
        {
            return new List<string>
            {
                "POINTS",
                "PERCENT"
            };
        }

        public static List<string> GetSourceParam()
        {
            return new List<string>
            {
                "OPEN",
                "HIGH",
                "LOW",
                "CLOSE",
                "VOLUME"
            };
        }

        public static List<string> GetRadioParam()
        {
            return new List<string>
            {
                "Source",
                "Number"
            };
        }
    }
}
