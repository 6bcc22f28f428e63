namespace M4
{
    /// <summary>
    /// The data row behaviour the quote lists register on their grid (BaseGridBehavior) for
    /// GridViewDataRowInfo rows. The grid of this build (the Telerik stand-in) keeps registered
    /// behaviours without calling them, so the rows behave as plain data rows; the grid's own
    /// drag-and-drop service does the row moves (Service_PreviewDragDrop).
    /// </summary>
    public class WatchRowSelectionGridBehavior
    {
    }
}
