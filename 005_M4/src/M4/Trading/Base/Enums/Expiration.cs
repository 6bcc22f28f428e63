namespace M4.Trading.Base.Enums
{
    /// <summary>
    /// Time in force of an order. GTD takes an expiration date.
    /// </summary>
    public enum Expiration
    {
        Day,
        GTC,
        GTD,
        IOC,
        FOK
    }
}
