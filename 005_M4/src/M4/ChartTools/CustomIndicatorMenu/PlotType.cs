namespace M4.ChartTools.CustomIndicatorMenu
{
    /// <summary>
    /// How an indicator series is drawn. The values are the chart's series plot type codes, and
    /// combo boxes list them in this order.
    /// </summary>
    public enum PlotType
    {
        Line = 0,
        Histogram = 1
    }
}
