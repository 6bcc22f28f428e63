namespace M4.Trading.Base.Enums
{
    /// <summary>
    /// Side of an order. Unknown stands for "any side" where orders are killed by side.
    /// </summary>
    public enum OrderSide
    {
        Buy,
        Sell,
        Unknown
    }
}
