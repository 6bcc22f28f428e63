namespace M4
{
    /// <summary>
    /// The drawn chart objects frmChartLineProperties edits.
    /// </summary>
    public enum ChartLines
    {
        TrendLine,
        HorizontalLine,
        VerticalLine,
        LevelLine,
        Rectangle,
        Ellipse,
        CallOut,
        Text
    }
}
