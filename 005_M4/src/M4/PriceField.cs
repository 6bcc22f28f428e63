namespace M4
{
    /// <summary>
    /// The bar value a chart or a relative strength line is built from. The order is the order
    /// of the price field combo in frmSelectChart, which casts the selected index.
    /// </summary>
    public enum PriceField
    {
        Open,
        High,
        Low,
        Close,
        HighPlusLowPer2,
        OpenPlusClosePer2,
        OHLCSumPer4
    }
}
