using System.Drawing;

namespace CutomUI
{
    /// <summary>
    /// One entry of an ImageComboBox: its text (Value), an optional picture and font, and a Tag
    /// that the caller reads back after a selection.
    /// </summary>
    public class DropDownItem
    {
        public string Value { get; set; }

        public object Tag { get; set; }

        public Image Image { get; set; }

        public ImageVerticalPosition ImageVerticalPosition { get; set; }

        /// <summary>
        /// When set, the item's text is drawn in this font (a font list shows each face in itself).
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// Callers match items by their text, so the text is the item's string form.
        /// </summary>
        public override string ToString()
        {
            return Value ?? string.Empty;
        }
    }
}
