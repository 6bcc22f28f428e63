namespace M4
{
    /// <summary>
    /// The side of a signal posted to the Trade Panel. The quote lists read it as a position
    /// (LONG, SHORT) and the portfolio watch as an execution (EXEC_BUY, EXEC_SELL); both names of a
    /// side are the same value.
    /// </summary>
    public enum TradeSide
    {
        LONG,
        SHORT,
        EXEC_BUY = LONG,
        EXEC_SELL = SHORT
    }
}
