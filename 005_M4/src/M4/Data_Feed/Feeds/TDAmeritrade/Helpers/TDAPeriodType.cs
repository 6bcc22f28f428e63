namespace M4.Data_Feed.Feeds.TDAmeritrade.Helpers
{
    /// <summary>
    /// Values of the price history query's periodType.
    /// </summary>
    public static class TDAPeriodType
    {
        public const string Day = "day";
        public const string Month = "month";
        public const string Year = "year";
    }
}
