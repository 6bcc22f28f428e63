namespace M4.ChartTools.CustomIndicatorMenu
{
    /// <summary>
    /// Line style of an indicator series. The values match System.Drawing.Drawing2D.DashStyle
    /// from Solid to DashDotDot, so the two are cast into each other.
    /// </summary>
    public enum IndicatorDashStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4
    }
}
