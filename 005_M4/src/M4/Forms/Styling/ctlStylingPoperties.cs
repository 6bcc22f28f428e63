/*
 * Edits a grid element's display style: font, size, bold/italic/underline, text and back colors, a
 * color and width for each border side, and a value condition with up to two numbers. The
 * constructor fills the font list from installed families and the condition list from
 * ValueFormattingType, then loads a default GridElementValueStyle so every control starts in a
 * known state. The Set/Load methods push a style object into the controls, and the Get methods
 * build new objects from them. The condition combo's index is cast straight to
 * ValueFormattingType, so the enum's values must run 0, 1, 2 in declaration order for index and
 * value to match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using CutomUI;
using Humanizer;
using Telerik.WinControls.UI;

namespace M4.Forms.Styling {
    public partial class ctlStylingPoperties : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Hiding the border section does not clear it: GetStyle and GetBorderSelection still read
        /// the hidden controls.
        /// </summary>
        public bool ShowBorder
        {
            get {return tlpBorder.Visible;}
            set
            {
                tlpBorder.Visible = value;
            }
        }
        public bool ShowValuesFormatting
        {
            get { return tlpValueFormatting.Visible; }
            set
            {
                tlpValueFormatting.Visible = value;
            }
        }
        /// <summary>
        /// Disabling the panel disables its child controls, but GetStyle still reads their values.
        /// </summary>
        public bool ValueFormattingIsEnabled
        {
            get { return tlpValueFormatting.Enabled; }
            set
            {
                tlpValueFormatting.Enabled = value;
            }
        }
        private BorderStyleSelection _borderStyle = new BorderStyleSelection();
        public ctlStylingPoperties()
        {
            InitializeComponent();
            // BeginUpdate and EndUpdate wrap the bulk insert so the list is not redrawn after
            // every added font.
            cmbFonts.BeginUpdate();

            // A family that has none of the styles GetFont checks gives null and is left out of
            // the list.
            foreach (FontFamily fFamily in FontFamily.Families)
            {
                Font font = GetFont(fFamily, this.cmbFonts.Font.Size);
                if (font != null && !string.IsNullOrWhiteSpace(font.Name))
                {
                    cmbFonts.Items.Add(new DropDownItem { Value = font.Name, Font = font });
                }
            }
            cmbFonts.EndUpdate();
            // This selects the first font when nothing is selected; it needs at least one font in
            // the list, since index 0 on an empty list is out of range.
            if (cmbFonts.SelectedIndex < 0)
            {
                cmbFonts.SelectedIndex = 0;
            }
            foreach (var item in (ValueFormattingType[])Enum.GetValues(typeof(ValueFormattingType)))
            {
                // Humanize changes only the text shown, for example "LessThanOrEqualTo" becomes
                // "Less than or equal to". Selections are read back by index, not by this text.
                this.cmbValueFormatting.Items.Add(item.ToString().Humanize());
            }
            this.LoadStyle(new GridElementValueStyle());
        }



        public void LoadStyle(GridElementValueStyle style)
        {
            if (style == null)
            {
                return;
            }
            this.SetTextProperties(style.TextProperties);
            this.SetBorderSelection(style.BorderStyle);
            // Setting SelectedIndex raises cmbValueFormatting_SelectedIndexChanged, which shows or
            // collapses the numValue2 row.
            this.cmbValueFormatting.SelectedIndex = (int)style.ValueFormattingType;
            // Missing values leave the spinners unchanged. For example, a style with one value
            // sets numValue1 and numValue2 keeps its earlier value.
            if (style.ValueFormattingValues.Count > 0)
            {
                this.numValue1.Value = (decimal)style.ValueFormattingValues[0];
            }
            if (style.ValueFormattingValues.Count > 1)
            {
                this.numValue2.Value = (decimal)style.ValueFormattingValues[1];
            }
        }

        /// <summary>
        /// The number of values stored depends on the condition. Any stores none; EqualTo,
        /// LessThanOrEqualTo and GreaterThanOrEqualTo store numValue1; Between stores numValue1 and
        /// then numValue2.
        /// </summary>
        public GridElementValueStyle GetStyle()
        {
            GridElementValueStyle style = new GridElementValueStyle();
            style.TextProperties = this.GetTextProperties();
            style.BorderStyle = this.GetBorderSelection();
            style.ValueFormattingType = (ValueFormattingType)this.cmbValueFormatting.SelectedIndex;
            switch (style.ValueFormattingType)
            {
                case ValueFormattingType.EqualTo:
                case ValueFormattingType.LessThanOrEqualTo:
                case ValueFormattingType.GreaterThanOrEqualTo:
                    style.ValueFormattingValues.Add((double)this.numValue1.Value);
                    break;
                case ValueFormattingType.Between:
                    style.ValueFormattingValues.Add((double)this.numValue1.Value);
                    style.ValueFormattingValues.Add((double)this.numValue2.Value);
                    break;
                case ValueFormattingType.Any:
                    
                    break;
                default:
                    break;
            }

            return style;
        }

        /// <summary>
        /// A null selection leaves every border control as it was.
        /// </summary>
        public void SetBorderSelection(BorderStyleSelection selection)
        {
            if (selection != null)
            {
                this.chbDrawBorder.Checked = selection.DrawBorder;
                this.ctlColorBottom.Value = selection.BotColor;
                this.ctlColorTop.Value = selection.TopColor;
                this.ctlColorRight.Value = selection.RightColor;
                this.ctlColorLeft.Value = selection.LeftColor;
                this.numBotWidth.Value = (decimal)selection.BotWidth;
                this.numTopWidth.Value = (decimal)selection.TopWidth;
                this.numRightWidth.Value = (decimal)selection.RightWidth;
                this.numLeftWidth.Value = (decimal)selection.LeftWidth;
            }
        }
        /// <summary>
        /// Widths are converted from the spinners' decimal values to float. For example, 1.25m
        /// becomes 1.25f.
        /// </summary>
        public BorderStyleSelection GetBorderSelection()
        {
            return new BorderStyleSelection
            {
                DrawBorder = this.chbDrawBorder.Checked, 
                BotColor = this.ctlColorBottom.Value, 
                TopColor = this.ctlColorTop.Value, 
                RightColor = this.ctlColorRight.Value,
                LeftColor = this.ctlColorLeft.Value,
                BotWidth = (float)this.numBotWidth.Value,
                TopWidth = (float)this.numTopWidth.Value,
                RightWidth = (float)this.numRightWidth.Value,
                LeftWidth = (float)this.numLeftWidth.Value
            };
        }

        public void SetTextProperties(TextProperties props)
        {
            if (props == null)
            {
                return;
            }
            // This writes "Calibri" back into the caller's props object. If no list item matches
            // the name, the previous font stays selected.
            if (string.IsNullOrWhiteSpace(props.FontName))
            {
                props.FontName = "Calibri";

            }
            foreach (DropDownItem item in this.cmbFonts.Items)
            {
                if (props.FontName == item.Value)
                {
                    this.cmbFonts.SelectedItem = item;
                    break;
                }
            }
            // A size of zero or less keeps the spinner's current value, which cannot drop below
            // its minimum of 8.
            if (props.FontSize > 0)
            {
                this.txtTextSize.Value = (decimal)props.FontSize;
            }
            this.chbBold.Checked = props.Bold;
            this.chbItalic.Checked = props.Italic;
            this.chbUnderline.Checked = props.Underline;
            this.btnFontColor.Value = props.FontColor;
            this.btnBackColor.Value = props.BackColor;
        }

        /// <summary>
        /// A font must be selected, because a null SelectedItem would throw here. The size is cut
        /// to an int, so 12.9 becomes 12.
        /// </summary>
        public TextProperties GetTextProperties()
        {
            return new TextProperties(this.cmbFonts.SelectedItem.ToString(), (int)this.txtTextSize.Value,
                this.chbBold.Checked, this.chbItalic.Checked, this.chbUnderline.Checked, this.btnFontColor.Value, this.btnBackColor.Value);
        }

        /// <summary>
        /// Applies only text and border settings, and leaves the value-condition controls as they
        /// were.
        /// </summary>
        public void SetGridElementStyle(GridElementStyle style)
        {
            if (style == null)
            {
                return;
            }
            this.SetTextProperties(style.TextProperties);
            this.SetBorderSelection(style.BorderStyle);
        }
        public GridElementStyle GetGridElementStyle()
        {
            return new GridElementStyle(this.GetTextProperties(), this.GetBorderSelection());
        }
        /// <summary>
        /// Tries the styles Regular, Bold, Italic and then Bold|Italic, and returns a font at the
        /// given size in the first style the family supports. The using block disposes the passed
        /// family when the method returns.
        /// </summary>
        protected Font GetFont(FontFamily family, float size) {
            using (family) {
                if (family.IsStyleAvailable(System.Drawing.FontStyle.Regular)) {
                    // Font is writeable
                    return new Font(family, size, FontStyle.Regular);
                } else if (family.IsStyleAvailable(System.Drawing.FontStyle.Bold)) {
                    // Font is bold writeable
                    return new Font(family, size, FontStyle.Bold);
                } else if (family.IsStyleAvailable(System.Drawing.FontStyle.Italic)) {
                    // Font is italic writeable
                    return new Font(family, size, FontStyle.Italic);
                } else if (family.IsStyleAvailable(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)) {
                    // Font is bold italic writeable
                    return new Font(family, size, FontStyle.Bold | FontStyle.Italic);
                }
                // No supported format
                return null;
            }
        }

        /// <summary>
        /// Only Between shows the second number. The other listed conditions set row 1 to 0
        /// percent, so row 0, holding numValue1, gets all the height. Between gives each row 50
        /// percent.
        /// </summary>
        private void cmbValueFormatting_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            var val = (ValueFormattingType)this.cmbValueFormatting.SelectedIndex;
            switch ((ValueFormattingType)this.cmbValueFormatting.SelectedIndex)
            {
                case ValueFormattingType.Any:
                case ValueFormattingType.EqualTo:
                case ValueFormattingType.LessThanOrEqualTo:
                case ValueFormattingType.GreaterThanOrEqualTo:
                    this.tlpFormatValues.RowStyles[1].Height = 0;
                    break;
                case ValueFormattingType.Between:
                    this.tlpFormatValues.RowStyles[1].Height = 50f;
                    break;
                default:
                    break;
            }
        }
    }
}
