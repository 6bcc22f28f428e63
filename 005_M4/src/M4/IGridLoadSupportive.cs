namespace M4
{
    /// <summary>
    /// A module window that can show the stored results of a scheduled run. LoadDataToGrid returns
    /// null or empty when the results were shown, otherwise the reason they were not.
    /// </summary>
    public interface IGridLoadSupportive
    {
        string LoadDataToGrid(ISchedulerDataEvent task);
    }
}
