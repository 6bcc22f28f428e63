namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
    /// <summary>
    /// What a linked single-symbol chart passes on to the charts sharing its link color.
    /// </summary>
    public enum LightningChartSingleSymbolEnum
    {
        ColorScheme,
        Interval,
        ScatterPlote,
        Symbol,
        Template,
        ZoomBar,
        DatabaseList,
        XMLList,
        DatabaseListSync,
        XMLListSync,
        Cursor,
        ChangeToZoombar,
        ChangeToCursor,
        MovingCursor
    }
}
