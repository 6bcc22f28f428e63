using System;
using System.Drawing;

namespace M4.Forms
{
    /// <summary>
    /// The text look of a grid cell, row, column or group: font face, size and style, and the fore
    /// and back colours. Saved with the grid styles (binary).
    /// </summary>
    [Serializable]
    public class TextProperties
    {
        [NonSerialized]
        private Font _font;

        public TextProperties(string fontName, float fontSize, bool bold, bool italic, bool underline, Color fontColor, Color backColor)
        {
            FontName = fontName;
            FontSize = fontSize;
            Bold = bold;
            Italic = italic;
            Underline = underline;
            FontColor = fontColor;
            BackColor = backColor;
        }

        public string FontName { get; set; }

        public float FontSize { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Underline { get; set; }

        public Color FontColor { get; set; }

        public Color BackColor { get; set; }

        /// <summary>
        /// The font these properties describe, made once; null when the face can't be made.
        /// </summary>
        public Font Font
        {
            get
            {
                if (_font == null && !string.IsNullOrWhiteSpace(FontName) && FontSize > 0)
                {
                    var style = (Bold ? FontStyle.Bold : FontStyle.Regular) | (Italic ? FontStyle.Italic : FontStyle.Regular) |
                                (Underline ? FontStyle.Underline : FontStyle.Regular);
                    try
                    {
                        _font = new Font(FontName, FontSize, style);
                    }
                    catch (ArgumentException)
                    {
                        _font = null;
                    }
                }
                return _font;
            }
        }
    }
}
