namespace M4
{
    /// <summary>
    /// How an expert advisor's signal shows on the chart: the bar's banner colored, the bar
    /// colored, or a symbol drawn at the bar.
    /// </summary>
    public enum EADisplayType
    {
        Symbol,
        BarColor,
        BannerColor
    }
}
