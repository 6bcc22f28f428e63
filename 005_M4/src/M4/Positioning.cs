using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// Places controls within their parent.
    /// </summary>
    public static class Positioning
    {
        /// <summary>
        /// Centers the control in its parent's client area; it stays centered as the parent resizes.
        /// </summary>
        public static void Center(Control control)
        {
            control.Anchor = AnchorStyles.None;
            control.Left = (control.Parent.ClientSize.Width - control.Width) / 2;
            control.Top = (control.Parent.ClientSize.Height - control.Height) / 2;
        }
    }
}
