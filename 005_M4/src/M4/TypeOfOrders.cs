namespace M4
{
    /// <summary>
    /// The orders of an automatic trading execution profile.
    /// </summary>
    public enum TypeOfOrders
    {
        BuyLong,
        SellShort,
        ExitLong,
        ExitShort,
        StopLong,
        StopShort
    }
}
