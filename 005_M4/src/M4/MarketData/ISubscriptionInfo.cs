namespace M4.MarketData
{
    /// <summary>
    /// A symbol subscription kept by a feed.
    /// </summary>
    public interface ISubscriptionInfo
    {
    }
}
