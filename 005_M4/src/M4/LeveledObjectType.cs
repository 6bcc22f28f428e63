namespace M4
{
    /// <summary>
    /// The drawn chart objects with levels that frmChartLeveledObjectProperties edits.
    /// </summary>
    public enum LeveledObjectType
    {
        FibonacciRetracements,
        FibonacciExtensions,
        GanFans,
        SpeedLines
    }
}
