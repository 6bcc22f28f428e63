/*
 * Shows a borderless, centred start-up window with one status line, and closes it when start-up
 * ends. BootTimeInformer creates the window on the first SetStatus and reuses it after that; Hide
 * closes it through the shared static instance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// The start-up splash window: shows what the start is doing until the main window is ready.
    /// </summary>
    internal static class SplashScreenHelper
    {
        public static readonly BootTimeInformer BootTimeInformer = new BootTimeInformer();

        public static void Hide()
        {
            BootTimeInformer.Close();
        }
    }

    internal class BootTimeInformer
    {
        private Form _form;
        private Label _label;

        public string Status { get; private set; }

        public void SetStatus(string status)
        {
            Status = status;
            // The form and label are created only on the first status call; later calls just
            // change the text.
            if (_form == null)
            {
                _label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
                _form = new Form
                {
                    FormBorderStyle = FormBorderStyle.None,
                    StartPosition = FormStartPosition.CenterScreen,
                    Size = new Size(360, 120),
                    ShowInTaskbar = false
                };
                _form.Controls.Add(_label);
                _form.Show();
            }
            _label.Text = status;
            // Refresh repaints at once, so the new text shows even while start-up work blocks the
            // message loop.
            _form.Refresh();
        }

        public void Close()
        {
            if (_form == null) return;
            _form.Close();
            // Clearing the field means a later SetStatus builds a new window rather than using the
            // closed one.
            _form = null;
        }
    }
}
