namespace M4.Trading.Base.Entries
{
    /// <summary>
    /// How an order is linked to others. None and Standard are a plain order (0); the brokers
    /// number OCO 1 and OSO 2, and anything above None is drawn as a group order.
    /// </summary>
    public enum AutomatedOrderType
    {
        None = 0,
        Standard = 0,
        OCO = 1,
        OSO = 2,
        Bracket = 3
    }
}
