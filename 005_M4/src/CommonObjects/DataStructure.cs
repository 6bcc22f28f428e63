namespace CommonObjects
{
    /// <summary>
    /// How the bars of several symbols are lined up for a calculation: as they came (Original or
    /// None), with the gaps filled, or cut to the dates common to all.
    /// </summary>
    public enum DataStructure
    {
        None,
        Original,
        FillGaps,
        SeekCommonDates
    }
}
