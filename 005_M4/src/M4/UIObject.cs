namespace M4
{
    /// <summary>
    /// What a main window tab or module window holds; it is the window's Tag. DefaultCharts is 4,
    /// the index of the saved charts page of a ctlPanel (AddDataToTab).
    /// </summary>
    public enum UIObject
    {
        QuoteListsTab,
        BackTestsTab,
        IxreTiaTab,
        WatchesTab,
        DefaultCharts,
        RelativeStrenghtsTab,
        MarketScanersTab,
        JALVANEXListsTab,
        WebBrowsersTab
    }
}
