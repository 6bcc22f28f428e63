/*
 * Paints an image button on a Telerik toggle base. The image shown depends on the hover and toggle
 * state. Entering or leaving the button sets _hover and invalidates the button, so OnPaint redraws
 * it. CurrentImage picks one image, and both OnPaint and GetPreferredSize use it. A tooltip is
 * shown only when the button is built with a container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace CutomUI
{
    /// <summary>
    /// An image button that stays pressed or released: a click toggles ToggleState, and the
    /// button shows OnImage when on, OffImage when off (Image when the state's image is unset)
    /// and MouseHoverImage, when set, while the mouse is over it.
    /// </summary>
    public class ToggleButton : RadToggleButtonBase
    {
        /// <summary>
        /// Null when the parameterless constructor is used. ToolTipText is then stored but not
        /// shown.
        /// </summary>
        private readonly ToolTip _toolTip;
        private string _toolTipText;
        private bool _hover;

        public ToggleButton()
        {
        }

        public ToggleButton(IContainer container)
        {
            container?.Add(this);
            _toolTip = new ToolTip(container);
        }

        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.Image;

        public Image OnImage { get; set; }

        public Image OffImage { get; set; }

        public Image MouseHoverImage { get; set; }

        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                _toolTip?.SetToolTip(this, value);
            }
        }

        protected override void Toggle()
        {
            // Any state other than On, including Indeterminate, becomes On.
            ToggleState = ToggleState == ToggleState.On ? ToggleState.Off : ToggleState.On;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hover = true;
            // The flag is set before the repaint is requested, so the next paint picks up the
            // hover image.
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Image image = CurrentImage();
            // Only Image style sizes to the image. With a 24×24 image and a padding of 2 on each
            // side, the preferred size is 28×28. Other styles use the base size.
            if (DisplayStyle == DisplayStyle.Image && image != null)
                return new Size(image.Width + Padding.Horizontal, image.Height + Padding.Vertical);
            return base.GetPreferredSize(proposedSize);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Text and None draw no image, Image and None draw no text, and any other style draws
            // both, centred.
            Image image = DisplayStyle == DisplayStyle.Text || DisplayStyle == DisplayStyle.None ? null : CurrentImage();
            string text = DisplayStyle == DisplayStyle.Image || DisplayStyle == DisplayStyle.None ? null : Text;
            if (image != null)
            {
                Rectangle r = ClientRectangle;
                // The image is drawn at its own size, centred and not scaled. In a 40-pixel-wide
                // client, a 24-pixel image starts at an x offset of 8.
                e.Graphics.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
            }
            if (!string.IsNullOrEmpty(text))
                TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private Image CurrentImage()
        {
            // Order of choice: the hover image, then the image for the current state, then Image.
            if (_hover && MouseHoverImage != null)
                return MouseHoverImage;
            Image state = ToggleState == ToggleState.On ? OnImage : OffImage;
            return state ?? Image;
        }
    }
}
