/*
 * Owner-draws every entry of a drop-down list: the background first, then, for a DropDownItem with
 * an image, the image scaled to fit and placed vertically by GetImageTop, then the text after it
 * in the item's font or the control's, and last the focus rectangle. Entries of any other type are
 * drawn as their ToString text alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CutomUI
{
    /// <summary>
    /// A combo box that draws each DropDownItem with its picture before its text.
    /// </summary>
    public class ImageComboBox : ComboBox
    {
        private const int ImageMargin = 2;

        public ImageComboBox()
        {
            // OwnerDrawFixed makes the control call OnDrawItem for each entry at one shared
            // height, and DropDownList keeps the user from typing text that matches no entry.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The index can be -1 when nothing is selected, and then only the background and focus
            // rectangle are drawn.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object entry = Items[e.Index];
                DropDownItem item = entry as DropDownItem;
                Rectangle bounds = e.Bounds;
                int textLeft = bounds.Left + ImageMargin;
                if (item != null && item.Image != null)
                {
                    Image image = item.Image;
                    // The width is capped at half the item's width, at least 1 pixel: a 32 pixel
                    // image in a 40 pixel wide item gets min(32, 20) = 20, and DrawImage scales it
                    // into that rectangle.
                    int width = Math.Min(image.Width, Math.Max(bounds.Width / 2, 1));
                    int height = Math.Min(image.Height, bounds.Height);
                    e.Graphics.DrawImage(image, new Rectangle(textLeft, GetImageTop(bounds, height, item.ImageVerticalPosition), width, height));
                    textLeft += width + ImageMargin;
                }
                Font font = item != null && item.Font != null ? item.Font : e.Font;
                Rectangle textBounds = new Rectangle(textLeft, bounds.Top, Math.Max(bounds.Right - textLeft, 0), bounds.Height);
                // NoPrefix shows an ampersand as itself instead of underlining the next letter.
                TextRenderer.DrawText(e.Graphics, entry.ToString(), font, textBounds, e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            // The base call still raises the DrawItem event for any handlers.
            base.OnDrawItem(e);
        }

        /// <summary>
        /// Top places the picture at the item's top; the HalfValue ones place it against half of
        /// the item's height, one pixel above, centred on it, or one pixel below; the centring
        /// values centre it and Bottom puts it at the bottom.
        /// </summary>
        private static int GetImageTop(Rectangle bounds, int imageHeight, ImageVerticalPosition position)
        {
            // With Top 10 and Height 20, half is 20; an 8 pixel image then starts at 11 for
            // HalfValueMinus1, 16 for HalfValueMinusHalfImage and 21 for HalfValuePlus1.
            int half = bounds.Top + bounds.Height / 2;
            switch (position)
            {
                case ImageVerticalPosition.HalfValueMinus1:
                    return Math.Max(bounds.Top, half - imageHeight - 1);
                case ImageVerticalPosition.HalfValueMinusHalfImage:
                    return half - imageHeight / 2;
                case ImageVerticalPosition.HalfValuePlus1:
                    return Math.Min(half + 1, bounds.Bottom - imageHeight);
                case ImageVerticalPosition.Center:
                case ImageVerticalPosition.Middle:
                case ImageVerticalPosition.MIDDLE:
                case ImageVerticalPosition.ImageCentered:
                case ImageVerticalPosition.CenterRight:
                    return half - imageHeight / 2;
                case ImageVerticalPosition.Bottom:
                    return bounds.Bottom - imageHeight;
                default:
                    return bounds.Top;
            }
        }
    }
}
