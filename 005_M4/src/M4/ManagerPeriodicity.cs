namespace M4
{
    /// <summary>
    /// Bar periodicity from finest to coarsest; code compares values by order and combo boxes map
    /// to it by index (Tick = 0, Secondly = 1, Minutely = 2, ...). The short names are aliases.
    /// </summary>
    public enum ManagerPeriodicity
    {
        Tick,
        Secondly,
        Minutely,
        Hourly,
        Daily,
        Weekly,
        Monthly,
        Yearly,
        ByTicks,
        Range,

        Second = Secondly,
        Minute = Minutely,
        Hour = Hourly,
        Day = Daily,
        Week = Weekly
    }
}
