using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Asks the user for a color, e.g. a chart's or a list's link color.
    /// </summary>
    public static class ColorSelector
    {
        /// <summary>
        /// Returns the chosen color, or the current one when the dialog is cancelled. With
        /// basicColorsOnly the dialog offers the basic colors without custom ones.
        /// </summary>
        public static Color GetNewColor(Color current, bool basicColorsOnly = false, string title = null)
        {
            var dialog = new RadColorDialog();
            dialog.SelectedColor = current;
            dialog.ColorDialogForm.OldColor = current;
            dialog.ColorDialogForm.ShowCustomColors = !basicColorsOnly;
            if (!string.IsNullOrEmpty(title))
            {
                dialog.ColorDialogForm.Text = title;
            }

            return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedColor : current;
        }
    }
}
