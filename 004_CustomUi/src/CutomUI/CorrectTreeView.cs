using Telerik.WinControls.UI;

namespace CutomUI
{
    /// <summary>
    /// The tree view of the symbol, relationship, reconciliation and help trees: its callers use
    /// it as a RadTreeView (nodes, check boxes, lazy loading, node events).
    /// </summary>
    public class CorrectTreeView : RadTreeView
    {
    }
}
