namespace M4.M4Components.Portfolio_Panel
{
    /// <summary>
    /// Month names for the year/month/day folders of the panel trees: (Month)date.Month gives the
    /// name of a DateTime's month.
    /// </summary>
    public enum Month
    {
        January = 1,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }
}
