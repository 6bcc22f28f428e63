using System.Drawing;
using System.Windows.Forms;

namespace CutomUI
{
    /// <summary>
    /// A scrollable TableLayoutPanel that keeps its scroll position when a child control gets the
    /// focus, instead of scrolling that control into view.
    /// </summary>
    public class NoScrollOnFocusTableLayoutPanel : TableLayoutPanel
    {
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
    }
}
