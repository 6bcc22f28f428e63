namespace M4
{
    /// <summary>
    /// A scheduled run whose results a module window can show: what kind of component it ran, its
    /// component (DataObject) and the timeframe it ran on.
    /// </summary>
    public interface ISchedulerDataEvent
    {
        ComponentType ComponentType { get; }

        object DataObject { get; }

        TimeFrame TimeFrame { get; }
    }
}
