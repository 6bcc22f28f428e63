namespace M4.Trading.Base.Enums
{
    /// <summary>
    /// Where the order control takes its price from. ActualPrice is the price typed in the
    /// control.
    /// </summary>
    public enum PriceSource
    {
        MyLatestTrade,
        BidPrice,
        AskPrice,
        MidPrice,
        LastPrice,
        ActualPrice
    }
}
