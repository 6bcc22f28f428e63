namespace M4
{
    /// <summary>
    /// The timeframe of local or downloaded data. The values follow the order of
    /// frmLocalData.TimeFrames (Tick Data ... Yearly Data), whose index is cast to this enum.
    /// </summary>
    public enum TimePeriod
    {
        Tick,
        Minute,
        Hourly,
        Daily,
        Weekly,
        Monthly,
        Quartely,
        Yearly
    }
}
