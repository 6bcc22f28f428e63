using System;

namespace M4.Chart
{
    /// <summary>
    /// How a chart axis shows its values: the date format of the time axis, the number of
    /// decimals of the price axis (-1 keeps the symbol's own).
    /// </summary>
    [Serializable]
    public class ScaleFormat
    {
        public string Format { get; set; }
        public int Decimals { get; set; } = -1;
    }
}
