namespace M4.Trading.Base.Enums
{
    /// <summary>
    /// Order types offered in the order rows. The last three are bracket-style types with no
    /// single broker order type.
    /// </summary>
    public enum OrderType
    {
        Market,
        Limit,
        Stop,
        StopLimit,
        MIT,
        MOO,
        MOC,
        WithProtection,
        WithStopLoss,
        WithProfitTarget
    }
}
