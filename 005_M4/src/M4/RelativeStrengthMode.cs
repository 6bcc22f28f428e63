namespace M4
{
    /// <summary>
    /// What a relative strength run does with its results: rank them (RS), show them in the grid,
    /// save them, save and show them, or chart them.
    /// </summary>
    public enum RelativeStrengthMode
    {
        RS,
        Grid,
        Save,
        SaveAndGrid,
        Chart
    }
}
