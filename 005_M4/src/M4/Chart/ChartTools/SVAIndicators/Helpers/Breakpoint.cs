/*
 * Breakpoint record holding a name, an acronym and the factor that scales base SVA values.
 */
using System;

namespace M4.Chart.ChartTools.SVAIndicators.Helpers
{
    [Serializable]
    public class Breakpoint
    {
        public string Name { get; set; }

        public decimal Multiply { get; set; }

        public string Acronym { get; set; }
    }
}
