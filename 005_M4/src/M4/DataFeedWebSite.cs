namespace M4
{
    /// <summary>
    /// Sign-up link of a data feed, as the formulas service lists them.
    /// </summary>
    public class DataFeedWebSite
    {
        public string Name { get; set; }

        public string Url { get; set; }
    }
}
