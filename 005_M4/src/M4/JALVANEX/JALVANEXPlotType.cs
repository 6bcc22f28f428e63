namespace M4.JALVANEX
{
    /// <summary>
    /// How a JALVANEX chart plots the chosen benchmarks: one line each, or their average.
    /// </summary>
    public enum JALVANEXPlotType
    {
        Individual,
        Average
    }
}
