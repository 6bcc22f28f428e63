namespace M4.Data_Feed.Feeds.TDAmeritrade.Helpers
{
    /// <summary>
    /// Values of the price history query's frequencyType: the size of one candle.
    /// </summary>
    public static class TDAFrequencyType
    {
        public const string Minute = "minute";
        public const string Daily = "daily";
        public const string Weekly = "weekly";
        public const string Monthly = "monthly";
    }
}
