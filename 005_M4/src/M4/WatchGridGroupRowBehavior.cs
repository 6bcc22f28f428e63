namespace M4
{
    /// <summary>
    /// The group row behaviour the quote lists register on their grid (BaseGridBehavior) for
    /// GridViewGroupRowInfo rows. The grid of this build (the Telerik stand-in) keeps registered
    /// behaviours without calling them, so group rows expand and collapse as the grid's own do.
    /// </summary>
    public class WatchGridGroupRowBehavior
    {
    }
}
