namespace M4
{
    /// <summary>
    /// The side of an expert advisor's signal: its buy script or its sell script.
    /// </summary>
    public enum AlertSide
    {
        Buy,
        Sell
    }
}
