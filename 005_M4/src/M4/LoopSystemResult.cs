namespace M4
{
    /// <summary>
    /// The state of one condition or order of a loop trading system: its buy or sell condition
    /// true or false, the order filled, not (yet) filled or failed, or removed. Idle is the state
    /// before the system runs.
    /// </summary>
    public enum LoopSystemResult
    {
        Idle,
        BuyTrue,
        BuyFalse,
        SellTrue,
        SellFalse,
        BuyFill,
        SellFill,
        BuyNoFill,
        SellNoFill,
        BuyError,
        SellError,
        RemovedToBeInvalidated,
        RemovedToBeCanceled,
        RemovedToBeCanceled2,
        RemovedTimedOut
    }
}
