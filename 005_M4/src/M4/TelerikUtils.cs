using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Small helpers for the Telerik controls: a visibility from a flag, and a drop-down list
    /// cleared of its selection.
    /// </summary>
    public static class TelerikUtils
    {
        /// <summary>
        /// Visible for true, Collapsed (takes no room) for false.
        /// </summary>
        public static ElementVisibility ToVisibility(this bool visible)
        {
            return visible ? ElementVisibility.Visible : ElementVisibility.Collapsed;
        }

        /// <summary>
        /// Leaves the list with no item selected, so it shows its NullText.
        /// </summary>
        public static void ResetDropDownListSelectedItem(RadDropDownList list)
        {
            list.SelectedIndex = -1;
            list.SelectedItem = null;
        }
    }
}
