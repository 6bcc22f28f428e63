using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// The window a module or chart floats in when it is dragged out of its dock: themed like the
    /// main window, with minimize and maximize buttons and a taskbar entry, so that it can be
    /// handled like a window of its own on another screen.
    /// </summary>
    public class CustomFloatingWindow : FloatingWindow
    {
        public CustomFloatingWindow(RadDock dock)
        {
            OwnerDock = dock;
            ThemeName = "VisualStudio2012Dark";
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = true;
            MaximizeBox = true;
            ShowInTaskbar = true;
        }

        /// <summary>
        /// The dock the floating window belongs to.
        /// </summary>
        public RadDock OwnerDock { get; }
    }
}
