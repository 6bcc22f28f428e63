using System.Windows.Forms;

namespace CutomUI
{
    /// <summary>
    /// A TableLayoutPanel painted through a double buffer, so rows that are added, removed or
    /// resized while the panel shows do not flicker.
    /// </summary>
    public class DBuffTableLayoutPanel : TableLayoutPanel
    {
        public DBuffTableLayoutPanel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// Whether the panel paints through the double buffer (on by default).
        /// </summary>
        public bool DBuffer
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }
    }
}
