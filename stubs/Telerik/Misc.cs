// Stand-in for Telerik UI for WinForms: drag-and-drop service and its event arguments, the graphics
// wrapper custom cells paint with, the cell editors a grid reports as ActiveEditor, a shape, and the
// zip reader (over System.IO.Compression).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>
    /// Drag and drop inside a control: PreviewDragStart may refuse the start, PreviewDragOver tells
    /// whether the place under the mouse takes the drop, PreviewDragDrop does the drop.
    /// </summary>
    public class RadDragDropService
    {
        /// <summary>
        /// Nothing in this stub raises these events, so their handlers never run; Telerik's service
        /// raises them while a drag is under way.
        /// </summary>
        public event EventHandler<PreviewDragStartEventArgs> PreviewDragStart;
        public event EventHandler<RadDragOverEventArgs> PreviewDragOver;
        public event EventHandler<RadDropEventArgs> PreviewDragDrop;
        public event EventHandler<RadServiceStartingEventArgs> Starting;
    }

    public class PreviewDragStartEventArgs : EventArgs
    {
        public object DragInstance { get; }
        public bool CanStart { get; set; } = true;
    }

    public class RadDragOverEventArgs : EventArgs
    {
        public object DragInstance { get; }
        public object HitTarget { get; }
        public bool CanDrop { get; set; } = true;
    }

    public class RadDropEventArgs : EventArgs
    {
        public object DragInstance { get; }
        public object HitTarget { get; }
        public Point DropLocation { get; }
        public bool Handled { get; set; }
    }

    /// <summary>A ring shape: an ellipse with a hole.</summary>
    public class DonutShapeBase : ElementShape
    {
    }
}

namespace Telerik.WinControls.Tests
{
    public class DonutShape : DonutShapeBase
    {
        public DonutShape() { }
    }
}

namespace Telerik.WinControls.Paint
{
    /// <summary>The graphics a custom cell paints on.</summary>
    public interface IGraphics
    {
        void DrawImage(Rectangle rectangle, Image image, ContentAlignment alignment, bool enabled);
        void DrawString(string s, RectangleF layoutRectangle, Font font, Color color, StringFormat stringFormat, ShadowSettings shadow, TextRenderingHint textRendering);
        void DrawString(string s, RectangleF layoutRectangle, Font font, Color color, StringFormat stringFormat, Orientation orientation, bool flipText);
        SizeF MeasureString(string text, Font font, StringFormat stringFormat);
    }

    public class ShadowSettings { }
    public enum TextRenderingHint { SystemDefault, AntiAlias, ClearTypeGridFit }

    /// <summary>IGraphics over a GDI+ Graphics.</summary>
    public class RadGdiGraphics : IGraphics
    {
        /// <summary>
        /// Nothing here sets this, so it stays null and the drawing calls below fail on it;
        /// Telerik's RadGdiGraphics wraps the Graphics passed to its constructor.
        /// </summary>
        public Graphics UnderlayGraphics { get; }

        public void DrawImage(Rectangle rectangle, Image image, ContentAlignment alignment, bool enabled)
        {
            if (image == null) return;
            var r = Telerik.WinControls.UI.ElementPainter.Align(rectangle, image.Size, alignment);
            if (enabled) UnderlayGraphics.DrawImage(image, r);
            else ControlPaint.DrawImageDisabled(UnderlayGraphics, image, r.X, r.Y, Color.Transparent);
        }

        public void DrawString(string s, RectangleF layoutRectangle, Font font, Color color, StringFormat stringFormat, ShadowSettings shadow, TextRenderingHint textRendering)
        {
            // The shadow and textRendering arguments are ignored here, whereas Telerik's
            // RadGdiGraphics applies them to the text it draws.
            using (var b = new SolidBrush(color)) UnderlayGraphics.DrawString(s, font, b, layoutRectangle, stringFormat);
        }

        public void DrawString(string s, RectangleF layoutRectangle, Font font, Color color, StringFormat stringFormat, Orientation orientation, bool flipText)
        {
            using (var f = new StringFormat(stringFormat))
            {
                if (orientation == Orientation.Vertical) f.FormatFlags |= StringFormatFlags.DirectionVertical;
                using (var b = new SolidBrush(color)) UnderlayGraphics.DrawString(s, font, b, layoutRectangle, f);
            }
        }

        public SizeF MeasureString(string text, Font font, StringFormat stringFormat) => UnderlayGraphics.MeasureString(text, font, PointF.Empty, stringFormat);
    }
}

namespace Telerik.WinControls.Zip
{
    /// <summary>Reads a zip archive from a stream (System.IO.Compression does the work).</summary>
    public class ZipArchive : IDisposable
    {
        private readonly System.IO.Compression.ZipArchive _zip;

        public ZipArchive(Stream stream)
        {
            _zip = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Read, true);
        }

        public IEnumerable<ZipArchiveEntry> Entries => _zip.Entries.Select(e => new ZipArchiveEntry(e)).ToList();

        public void Dispose() => _zip.Dispose();
    }

    public class ZipArchiveEntry
    {
        private readonly System.IO.Compression.ZipArchiveEntry _entry;
        internal ZipArchiveEntry(System.IO.Compression.ZipArchiveEntry entry) { _entry = entry; }
        public string FullName => _entry.FullName;
        public long Length => _entry.Length;
        public Stream Open() => _entry.Open();
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>Base of the editors a grid cell opens.</summary>
    public class BaseInputEditor : IInputEditor
    {
    }

    public class RadTextBoxEditor : BaseInputEditor
    {
        public CharacterCasing CharacterCasing { get; set; }
    }

    public class GridSpinEditor : BaseInputEditor
    {
        public int DecimalPlaces { get; set; }
    }

    public class RadCheckBoxEditor : BaseInputEditor { }

    public class RadDateTimeEditor : BaseInputEditor
    {
    }

    public class RadDropDownListEditor : BaseInputEditor
    {
    }
}
