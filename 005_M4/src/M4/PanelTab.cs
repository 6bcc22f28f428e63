namespace M4
{
    /// <summary>
    /// The pages of a ctlPanel a symbol tree goes to; the values are the page indexes of
    /// ctlPanel.AddDataToTab.
    /// </summary>
    public enum PanelTab
    {
        LiveData = 0,
        LocalData = 1,
        DownloadedData = 2,
        LocalCompositesData = 3
    }
}
