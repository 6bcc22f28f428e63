namespace M4.Trading.Base.Enums
{
    /// <summary>
    /// Order states. The active ones come before Done, the finished ones after it, so
    /// "Status >= Done" means the order is finished.
    /// </summary>
    public enum OrderStatus
    {
        Unknown,
        Pending,
        Submitted,
        Working,
        PartialFill,
        Done,
        Filled,
        Cancelled,
        Rejected,
        Expired,
        Stopped
    }
}
