namespace M4
{
    /// <summary>
    /// The side of a loop trading system's step, leg or condition.
    /// </summary>
    public enum LoopSide
    {
        Buy,
        Sell
    }
}
