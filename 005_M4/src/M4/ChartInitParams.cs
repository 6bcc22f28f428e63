namespace M4
{
    /// <summary>
    /// What a chart control needs from its creator: the feed its data comes from, the main
    /// window, the data manager (null for a chart of a saved file) and whether volume is shown.
    /// </summary>
    public class ChartInitParams
    {
        public string FeedKey { get; }
        public frmMain MainForm { get; }
        public IDataManager DataManager { get; }
        public bool VolumeVisible { get; }

        public ChartInitParams(string feedKey, frmMain mainForm, IDataManager dataManager = null, bool volumeVisible = true)
        {
            FeedKey = feedKey;
            MainForm = mainForm;
            DataManager = dataManager;
            VolumeVisible = volumeVisible;
        }
    }
}
