// Stand-in for Telerik UI for WinForms: the primitives (fill, border, text, image, line) an element is
// made of, the light visual element that holds text and image, and the painter that draws a control's
// main element with GDI+.
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace Telerik.WinControls.Primitives
{
    /// <summary>The background of an element: a solid colour or a gradient of up to four colours.</summary>
    public class FillPrimitive : VisualElement
    {
        public Color BackColor2 { get; set; }
        public Color BackColor3 { get; set; }
        public Color BackColor4 { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public float GradientAngle { get; set; }
        public float GradientPercentage { get; set; }
        public float GradientPercentage2 { get; set; }
    }

    /// <summary>The outline of an element.</summary>
    public class BorderPrimitive : VisualElement
    {
        public BorderBoxStyle BoxStyle { get; set; }
        public float Width { get; set; } = 1;
        public bool PaintUsingParentShape { get; set; }
    }

    /// <summary>The text of an element.</summary>
    public class TextPrimitive : VisualElement
    {
        public bool LineLimit { get; set; } = true;
    }

    /// <summary>The picture of an element.</summary>
    public class ImagePrimitive : VisualElement
    {
        public Image Image { get; set; }
        public Telerik.WinControls.Enumerations.ImageScaling ImageScaling { get; set; }
        public Size ScaleSize { get; set; }
    }

    /// <summary>A separator line.</summary>
    public class LinePrimitive : VisualElement
    {
        public SepOrientation SeparatorOrientation { get; set; }
        public RadFitToSizeMode FitToSizeMode { get; set; }
        public float SweepAngle { get; set; }
    }
}

namespace Telerik.WinControls.Layouts
{
    /// <summary>Lays out an element's picture (child 0) beside its text (child 1).</summary>
    internal class ImageAndTextLayoutPanel : RadElement
    {
        public ImageAndTextLayoutPanel()
        {
            Children.Add(new ImagePrimitive());
            Children.Add(new TextPrimitive());
        }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// An element that shows a text and a picture over a fill, inside a border. Its children are
    /// the fill (0), the picture-and-text panel (1: picture 0, text 1) and the border (2), which is
    /// where a form's designer code finds them; a grid's cell paints itself and holds none of them.
    /// </summary>
    public class LightVisualElement : VisualElement
    {
        public static readonly RadProperty GradientStyleProperty = new RadProperty("GradientStyle", GradientStyles.Solid);
        public static readonly RadProperty DrawFillProperty = new RadProperty("DrawFill", false);
        public static readonly RadProperty DrawBorderProperty = new RadProperty("DrawBorder", false);
        public static readonly RadProperty ImageProperty = new RadProperty("Image", null);
        public static readonly RadProperty NumberOfColorsProperty = new RadProperty("NumberOfColors", 1);

        public LightVisualElement()
        {
            if (this is GridCellElement) return;
            Children.Add(new FillPrimitive());
            Children.Add(new Telerik.WinControls.Layouts.ImageAndTextLayoutPanel());
            Children.Add(new BorderPrimitive());
        }

        // Found by kind, as some elements put them in another order.
        internal FillPrimitive FillPart => Children.OfType<FillPrimitive>().FirstOrDefault();
        internal TextPrimitive TextPart => Children.OfType<Telerik.WinControls.Layouts.ImageAndTextLayoutPanel>().FirstOrDefault()?.Children[1] as TextPrimitive;
        internal ImagePrimitive ImagePart => Children.OfType<Telerik.WinControls.Layouts.ImageAndTextLayoutPanel>().FirstOrDefault()?.Children[0] as ImagePrimitive;
        internal BorderPrimitive BorderPart => Children.OfType<BorderPrimitive>().FirstOrDefault();

        public virtual string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value ?? string.Empty); }
        public Image Image { get => (Image)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }
        public int ImageIndex { get; set; } = -1;
        public string ImageKey { get; set; }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public TextImageRelation TextImageRelation { get; set; } = TextImageRelation.ImageBeforeText;
        public bool DrawFill { get => (bool)GetValue(DrawFillProperty); set => SetValue(DrawFillProperty, value); }
        public bool DrawBorder { get => (bool)GetValue(DrawBorderProperty); set => SetValue(DrawBorderProperty, value); }
        public bool DrawText { get; set; } = true;
        public bool TextWrap { get; set; }
        public GradientStyles GradientStyle { get => (GradientStyles)GetValue(GradientStyleProperty); set => SetValue(GradientStyleProperty, value); }
        public int NumberOfColors { get => (int)GetValue(NumberOfColorsProperty); set => SetValue(NumberOfColorsProperty, value); }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; } = 1;
        public BorderBoxStyle BorderBoxStyle { get; set; }
        public Color BorderLeftColor { get; set; }
        public Color BorderTopColor { get; set; }
        public Color BorderRightColor { get; set; }
        public Color BorderBottomColor { get; set; }
        public float BorderLeftWidth { get; set; }
        public float BorderTopWidth { get; set; }
        public float BorderRightWidth { get; set; }
        public float BorderBottomWidth { get; set; }
        public ImageLayout ImageLayout { get; set; }
        public bool ShowHorizontalLine { get; set; }
    }

    /// <summary>Draws the main element of a control as Telerik would: fill, picture and text, border.</summary>
    internal static class ElementPainter
    {
        public static void Paint(Graphics g, Rectangle bounds, Control control, LightVisualElement e)
        {
            if (e == null || e.Visibility != ElementVisibility.Visible) return;
            // Only a solid fill is painted in this stub. GradientStyle, NumberOfColors and the
            // fill primitive's BackColor2 to BackColor4 are never read, while Telerik paints the
            // element's gradient from them.
            Color back = FillColor(e);
            if (!back.IsEmpty && back.A > 0)
                using (var b = new SolidBrush(back)) g.FillRectangle(b, bounds);
            Rectangle content = new Rectangle(bounds.Left + e.Padding.Left, bounds.Top + e.Padding.Top,
                Math.Max(0, bounds.Width - e.Padding.Horizontal), Math.Max(0, bounds.Height - e.Padding.Vertical));
            // Only an Image set directly, on the element or on its picture part, is drawn.
            // ImageIndex and ImageKey are never read here, while Telerik also takes the picture
            // from the control's image list by them.
            Image image = e.Image ?? e.ImagePart?.Image;
            string text = e.DrawText ? e.Text : null;
            Color fore = ForeColor(e, control);
            Font font = e.TextPart != null && e.TextPart.HasLocalValue(RadElement.FontProperty) ? e.TextPart.Font : (e.HasLocalValue(RadElement.FontProperty) ? e.Font : control.Font);
            DrawImageAndText(g, content, image, text, font, fore, e.TextAlignment, e.ImageAlignment, e.TextImageRelation, e.TextWrap, control.Enabled && e.Enabled);
            if (e.DrawBorder || (e.BorderPart != null && e.BorderPart.HasLocalValue(RadElement.ForeColorProperty)))
            {
                // One colour and one width go round all four sides here. BorderBoxStyle and the
                // per-side colours and widths are never read, while Telerik's FourBorders style
                // draws each side with its own colour and width.
                Color c = e.BorderPart != null && e.BorderPart.HasLocalValue(RadElement.ForeColorProperty) ? e.BorderPart.ForeColor : e.BorderColor;
                if (!c.IsEmpty)
                    using (var p = new Pen(c, Math.Max(1, e.BorderWidth))) g.DrawRectangle(p, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
            }
        }

        public static Color FillColor(LightVisualElement e)
        {
            if (e.FillPart != null && e.FillPart.HasLocalValue(RadElement.BackColorProperty)) return e.FillPart.BackColor;
            if (e.HasLocalValue(RadElement.BackColorProperty) && (e.DrawFill || !e.BackColor.IsEmpty)) return e.BackColor;
            return Color.Empty;
        }

        public static Color ForeColor(LightVisualElement e, Control control)
        {
            if (e.TextPart != null && e.TextPart.HasLocalValue(RadElement.ForeColorProperty)) return e.TextPart.ForeColor;
            if (e.HasLocalValue(RadElement.ForeColorProperty)) return e.ForeColor;
            return control.ForeColor;
        }

        public static void DrawImageAndText(Graphics g, Rectangle r, Image image, string text, Font font, Color fore,
            ContentAlignment textAlign, ContentAlignment imageAlign, TextImageRelation relation, bool wrap, bool enabled)
        {
            // Markup is flattened to plain text before drawing, so its fonts and colours are lost,
            // while Telerik renders them.
            text = Plain(text);
            Rectangle textRect = r;
            if (image != null)
            {
                Size s = image.Size;
                if (s.Height > r.Height && r.Height > 0) s = new Size(s.Width * r.Height / s.Height, r.Height);
                Rectangle imageRect;
                bool beside = relation == TextImageRelation.ImageBeforeText || relation == TextImageRelation.TextBeforeImage;
                bool stacked = relation == TextImageRelation.ImageAboveText || relation == TextImageRelation.TextAboveImage;
                if (string.IsNullOrEmpty(text) || relation == TextImageRelation.Overlay)
                    imageRect = Align(r, s, imageAlign);
                else if (beside)
                {
                    bool first = relation == TextImageRelation.ImageBeforeText;
                    imageRect = Align(new Rectangle(first ? r.Left : r.Right - s.Width, r.Top, s.Width, r.Height), s, ContentAlignment.MiddleCenter);
                    textRect = first ? new Rectangle(r.Left + s.Width + 2, r.Top, Math.Max(0, r.Width - s.Width - 2), r.Height)
                                     : new Rectangle(r.Left, r.Top, Math.Max(0, r.Width - s.Width - 2), r.Height);
                }
                else if (stacked)
                {
                    bool above = relation == TextImageRelation.ImageAboveText;
                    imageRect = Align(new Rectangle(r.Left, above ? r.Top : r.Bottom - s.Height, r.Width, s.Height), s, ContentAlignment.MiddleCenter);
                    textRect = above ? new Rectangle(r.Left, r.Top + s.Height, r.Width, Math.Max(0, r.Height - s.Height))
                                     : new Rectangle(r.Left, r.Top, r.Width, Math.Max(0, r.Height - s.Height));
                }
                else imageRect = Align(r, s, imageAlign);
                if (enabled) g.DrawImage(image, imageRect);
                else ControlPaint.DrawImageDisabled(g, image, imageRect.X, imageRect.Y, Color.Transparent);
            }
            if (!string.IsNullOrEmpty(text))
            {
                TextFormatFlags f = Flags(textAlign) | TextFormatFlags.NoPrefix | (wrap ? TextFormatFlags.WordBreak : TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                TextRenderer.DrawText(g, text, font, textRect, enabled ? fore : SystemColors.GrayText, f);
            }
        }

        /// <summary>Text in Telerik's HTML-like markup ("&lt;html&gt;...") as plain text: tags dropped, a line break or paragraph end a space.</summary>
        public static string Plain(string text) => text != null && text.StartsWith("<html>", StringComparison.OrdinalIgnoreCase)
            ? System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(text, @"<br\s*/?>|</p>", " "), "<[^>]*>", "").Trim() : text;

        public static Rectangle Align(Rectangle r, Size s, ContentAlignment a)
        {
            int x = r.Left, y = r.Top;
            switch (a)
            {
                case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter: x = r.Left + (r.Width - s.Width) / 2; break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight: x = r.Right - s.Width; break;
            }
            switch (a)
            {
                case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight: y = r.Top + (r.Height - s.Height) / 2; break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight: y = r.Bottom - s.Height; break;
            }
            return new Rectangle(new Point(x, y), s);
        }

        public static TextFormatFlags Flags(ContentAlignment a)
        {
            TextFormatFlags f = TextFormatFlags.Left;
            switch (a)
            {
                case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter: f = TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight: f = TextFormatFlags.Right; break;
            }
            switch (a)
            {
                case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight: f |= TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight: f |= TextFormatFlags.Bottom; break;
            }
            return f;
        }
    }
}
