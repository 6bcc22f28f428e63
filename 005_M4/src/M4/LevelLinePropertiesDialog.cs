/*
 * Collects a level line's color, weight and dash style, its font settings and its Y-axis label
 * options into a LevelLinePropsSelection. The constructor fills the three combo boxes and then
 * preloads them from a previous selection if one is given. GetLinePropsSelection either shows the
 * form modally or, when the form is embedded in another control, reads the controls at once
 * through cmdOK_Click. Cancelling, or closing without OK, sets the result to null, so callers must
 * check for null.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using CutomUI;

namespace M4
{
    public partial class LevelLinePropertiesDialog : RadForm
    {
        /// <summary>
        /// Created empty in the constructor and filled only by cmdOK_Click; reset to null by Cancel
        /// or by any close that is not OK, and returned by GetLinePropsSelection.
        /// </summary>
        private LevelLinePropsSelection _selection;
        private readonly bool _isEmbeddedForm;
        public LevelLinePropertiesDialog(LevelLinePropsSelection prevSelection = null, object Value = null, double? horizontalPercentage = null, bool isEmbeddedForm = false)
        {
            InitializeComponent();
            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            this.Icon = IconHelper.ProgramIcon;
            pnlOkCancel.Visible = !isEmbeddedForm;

            // An embedded form cannot be top-level, so it can be parented inside another control;
            // its border is dropped and the OK/Cancel panel is hidden.
            TopLevel = !isEmbeddedForm;
            FormBorderStyle = isEmbeddedForm ? FormBorderStyle.None : FormBorderStyle;
            _isEmbeddedForm = isEmbeddedForm;
            // Every DashStyle except Custom is listed; each item's Tag keeps the enum value, which
            // cmdOK_Click casts back.
            foreach (DashStyle style in Enum.GetValues(typeof(DashStyle)))
            {
                if (style != DashStyle.Custom)
                {
                    DropDownItem item = new DropDownItem
                    {
                        Value = style.ToString(),
                        Tag = style,
                        Image = ImageManager.GetDashStyleImage(style),
                        ImageVerticalPosition = ImageVerticalPosition.Center
                    };
                    cmbLStyle.Items.Add(item);
                }
            }

            // Item index is weight minus one, so 3 pt sits at index 2; cmdOK_Click adds the one
            // back.
            for (int ii = 1; ii <= 5; ii++)
            {
                cmbLWeight.Items.Add(new DropDownItem { Value = ii.ToString() + " pt", Image = ImageManager.GetDLineWeightImage(ii), ImageVerticalPosition = ImageVerticalPosition.Top });
            }

            if (prevSelection != null)
            {
                // Matches each item's text against the enum name; if nothing matches, no style
                // index is set here.
                foreach (object item in cmbLStyle.Items)
                {
                    if (item.ToString() == prevSelection.LineStyle.ToString())
                    {
                        cmbLStyle.SelectedIndex = cmbLStyle.Items.IndexOf(item);
                        break;
                    }
                }
                // Expects LineWeight in 1–5, giving index 0–4.
                cmbLWeight.SelectedIndex = prevSelection.LineWeight - 1;
                btnColor.Value = prevSelection.Color;
            }
            else
            {
                cmbLStyle.SelectedIndex = 0;
                cmbLWeight.SelectedIndex = 0;
            }
            _selection = new LevelLinePropsSelection();
            cmdOK.Visible = cmdCancel.Visible = !isEmbeddedForm;

            // GetFont disposes each family it is given; families that offer none of the four
            // styles it tries return null and are skipped.
            foreach (FontFamily family in FontFamily.Families)
            {
                Font font = GetFont(family, cmbFonts.Font.Size);
                if (font != null)
                {
                    cmbFonts.Items.Add(new DropDownItem { Value = font.Name, Font = font });
                }
            }
            if (prevSelection != null)
            {
                // A blank font name becomes Arial, and this is written back into the caller's
                // object.
                if (string.IsNullOrWhiteSpace(prevSelection.Font))
                {
                    prevSelection.Font = "Arial";
                }

                // There is no break, so the last matching item wins; with no match no font is
                // selected, and OK will stop at the font check.
                foreach (object item in cmbFonts.Items)
                {
                    if (prevSelection.Font == item.ToString())
                    {
                        cmbFonts.SelectedIndex = cmbFonts.Items.IndexOf(item);
                    }
                }
                txtTextSize.Value = prevSelection.FontSize;
                chbBold.Checked = prevSelection.Bold;
                chbItalic.Checked = prevSelection.Italic;
                chbUnderline.Checked = prevSelection.Underline;
                btnColor.Value = prevSelection.Color;
                chkDisplayLeftTipOnYAxis.Checked = prevSelection.DisplayOnYAxis;
                // An empty label color falls back to white.
                ctlDisplayLeftTipOnYAxisTextColor.Value = prevSelection.LabelForegroundColor.IsEmpty ? Color.White : prevSelection.LabelForegroundColor;
            }
        }

        /// <summary>
        /// Returns without setting DialogResult if no weight or style is selected. The line fields
        /// are written before the font check, so a missing font leaves them filled but the font
        /// fields unset, and the form stays open.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (cmbLWeight.SelectedIndex == -1 || cmbLStyle.SelectedIndex == -1) { return; }

            _selection.Color = btnColor.Value;
            _selection.LineWeight = cmbLWeight.SelectedIndex + 1;
            DropDownItem item = cmbLStyle.Items[cmbLStyle.SelectedIndex] as DropDownItem;

            if (item != null)
            {
                _selection.LineStyle = (DashStyle)item.Tag;
            }

            if (cmbFonts.SelectedIndex == -1) { return; }
            _selection.Font = cmbFonts.SelectedItem.ToString();
            // The cast truncates the spinner value, e.g. 9.5 becomes 9.
            _selection.FontSize = (int)txtTextSize.Value;
            _selection.Bold = chbBold.Checked;
            _selection.Italic = chbItalic.Checked;
            _selection.Underline = chbUnderline.Checked;
            _selection.SaveDefault = chbSaveAsDefault.Checked;
            _selection.DisplayOnYAxis = chkDisplayLeftTipOnYAxis.Checked;
            _selection.LabelForegroundColor = ctlDisplayLeftTipOnYAxisTextColor.Value;
            // With DialogResult set to OK, the FormClosing handler keeps _selection.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            if (!_isEmbeddedForm)
            {
                Close();
            }
        }

        /// <summary>
        /// Blocks until the modal form closes; an embedded form is read immediately instead.
        /// Returns null after a cancel.
        /// </summary>
        public LevelLinePropsSelection GetLinePropsSelection()
        {
            if (!_isEmbeddedForm)
            {
                ShowDialog();
            }
            else
            {
                // Passing null sender and args is fine because the handler uses neither.
                cmdOK_Click(null, null);
            }
            return _selection;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            _selection = null;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Covers closes that bypass the buttons, such as the title-bar close, so they also return
        /// null.
        /// </summary>
        private void frmTrendlineProps_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                _selection = null;
            }
        }

        /// <summary>
        /// Tries Regular, Bold, Italic, then Bold|Italic, and returns a font in the first style the
        /// family supports, or null if none apply.
        /// </summary>
        protected Font GetFont(FontFamily family, float size)
        {
            using (family)
            {
                if (family.IsStyleAvailable(FontStyle.Regular))
                {
                    return new Font(family, size, System.Drawing.FontStyle.Regular);
                }
                else if (family.IsStyleAvailable(FontStyle.Bold))
                {
                    return new Font(family, size, System.Drawing.FontStyle.Bold);
                }
                else if (family.IsStyleAvailable(FontStyle.Italic))
                {
                    return new Font(family, size, System.Drawing.FontStyle.Italic);
                }
                else if (family.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
                {
                    return new Font(family, size, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                }
            }
            return null;
        }
    }
}
