/*
 * Holds how a ticker draws its quote: four text parts, each a TickerPartFormat, plus a background
 * colour, in a shape that both XmlSerializer and a property grid can use. Font and Color are not
 * written by XmlSerializer, so each has a hidden twin property (FontText, BackColorArgb,
 * ForeColorArgb) that carries it to and from XML. The property grid edits the real Font and Color
 * properties instead. Clone makes a separate copy with its own fonts, while CopyTo overwrites the
 * parts of an existing format in place.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CutomUI
{
    /// <summary>
    /// How a Ticker draws its quote: the volume line and the three parts of the price (big
    /// figure, pips, pip fraction), each with its own font, colour and alignment, on BackColor.
    /// Saved with the ticker templates (XML) and edited in a property grid.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TickerFormat
    {
        /// <summary>
        /// These are expression-bodied properties, so each read builds a new part format with a new
        /// Font; two formats made from the defaults never share a Font object.
        /// </summary>
        public static TickerPartFormat DefaultVolumeFormat => new TickerPartFormat(new Font("Segoe UI", 10F), Color.White, HorizontalAlignment.Left);

        public static TickerPartFormat DefaultBigFigureFormat => new TickerPartFormat(new Font("Segoe UI", 14F), Color.White, HorizontalAlignment.Center);

        public static TickerPartFormat DefaultPipSizeFormat => new TickerPartFormat(new Font("Segoe UI", 28F, FontStyle.Bold), Color.White, HorizontalAlignment.Center);

        public static TickerPartFormat DefaultPipFractionFormat => new TickerPartFormat(new Font("Segoe UI", 14F), Color.White, HorizontalAlignment.Center);

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. Through it, a format read
        /// from XML starts from the defaults before the saved values are applied.
        /// </summary>
        public TickerFormat()
            : this(DefaultVolumeFormat, DefaultBigFigureFormat, DefaultPipSizeFormat, DefaultPipFractionFormat, Color.FromArgb(128, 0, 64))
        {
        }

        public TickerFormat(TickerPartFormat volumeFormat, TickerPartFormat bigFigureFormat, TickerPartFormat pipSizeFormat, TickerPartFormat pipFractionFormat, Color backColor)
        {
            VolumeFormat = volumeFormat;
            BigFigureFormat = bigFigureFormat;
            PipSizeFormat = pipSizeFormat;
            PipFractionFormat = pipFractionFormat;
            BackColor = backColor;
        }

        [DisplayName("Volume")]
        public TickerPartFormat VolumeFormat { get; set; }

        [DisplayName("Big Figure")]
        public TickerPartFormat BigFigureFormat { get; set; }

        [DisplayName("Pip Size")]
        public TickerPartFormat PipSizeFormat { get; set; }

        [DisplayName("Pip Fraction")]
        public TickerPartFormat PipFractionFormat { get; set; }

        [XmlIgnore]
        [DisplayName("Back Color")]
        public Color BackColor { get; set; }

        [Browsable(false)]
        public int BackColorArgb { get { return BackColor.ToArgb(); } set { BackColor = Color.FromArgb(value); } }

        public TickerFormat Clone()
        {
            // Every part must be non-null, or this throws.
            return new TickerFormat(VolumeFormat.Clone(), BigFigureFormat.Clone(), PipSizeFormat.Clone(), PipFractionFormat.Clone(), BackColor);
        }

        /// <summary>
        /// Copies into the destination's own part instances, so references to them stay valid.
        /// </summary>
        public void CopyTo(TickerFormat destination)
        {
            // The destination's four parts must already exist, because this writes into them
            // rather than replacing them.
            VolumeFormat.CopyTo(destination.VolumeFormat);
            BigFigureFormat.CopyTo(destination.BigFigureFormat);
            PipSizeFormat.CopyTo(destination.PipSizeFormat);
            PipFractionFormat.CopyTo(destination.PipFractionFormat);
            destination.BackColor = BackColor;
        }

        public override string ToString()
        {
            // The collapsed row of this expandable property in the grid shows no text.
            return string.Empty;
        }
    }

    /// <summary>
    /// The font, colour and alignment of one part of a ticker's text.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TickerPartFormat
    {
        /// <summary>
        /// One converter, shared by FontText's getter and setter on every instance.
        /// </summary>
        private static readonly FontConverter FontConverter = new FontConverter();

        public TickerPartFormat()
            : this(new Font("Segoe UI", 12F), Color.White, HorizontalAlignment.Center)
        {
        }

        public TickerPartFormat(Font font, Color foreColor, HorizontalAlignment horizontalAlignment)
        {
            Font = font;
            ForeColor = foreColor;
            HorizontalAlignment = horizontalAlignment;
        }

        [XmlIgnore]
        public Font Font { get; set; }

        [Browsable(false)]
        public string FontText
        {
            // The invariant string makes a saved font read back the same whatever the current
            // culture.
            get { return FontConverter.ConvertToInvariantString(Font); }
            set { Font = (Font)FontConverter.ConvertFromInvariantString(value); }
        }

        [XmlIgnore]
        [DisplayName("Fore Color")]
        public Color ForeColor { get; set; }

        [Browsable(false)]
        public int ForeColorArgb { get { return ForeColor.ToArgb(); } set { ForeColor = Color.FromArgb(value); } }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public TickerPartFormat Clone()
        {
            // The copy gets its own Font, so disposing one format's font leaves the other's
            // intact.
            return new TickerPartFormat((Font)Font.Clone(), ForeColor, HorizontalAlignment);
        }

        public void CopyTo(TickerPartFormat destination)
        {
            // The destination's Font is replaced with a clone, not shared.
            destination.Font = (Font)Font.Clone();
            destination.ForeColor = ForeColor;
            destination.HorizontalAlignment = HorizontalAlignment;
        }

        public override string ToString()
        {
            // The collapsed part row in the grid shows this font's description.
            return FontText;
        }
    }
}
