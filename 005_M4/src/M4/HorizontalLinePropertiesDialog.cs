/*
 * Builds and runs a dialog that edits a horizontal chart line's colour, dash style, weight (1 to 5
 * pt), value label, label position and Y-axis display, and returns them as a
 * HorizontalLinePropsSelection. The constructor fills the combo boxes, restores any previous
 * selection and sets which controls are enabled. GetLinePropsSelection either shows the form
 * modally or, when the form is embedded in another container, reads the controls at once by
 * calling the OK handler directly. cmdOK_Click copies control values into _selection, while
 * cancelling or closing without OK sets it to null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class HorizontalLinePropertiesDialog : RadForm
    {
        // This is the selection object that will be the return result
        // from the dialog.
        private HorizontalLinePropsSelection _selection;

        /// <summary>
        /// When true the form is hosted inside another control, so it is never shown modally or
        /// closed by this class.
        /// </summary>
        private readonly bool _isEmbeddedForm;

        #region --- Constructor, Dispose & OnLoad ---

        public HorizontalLinePropertiesDialog(HorizontalLinePropsSelection prevSelection = null,
            object Value = null, double? horizontalPercentage = null, bool isEmbeddedForm = false,
            DateTime? minDate = null, DateTime? maxDate = null)
        {
            #region --- CTOR ... ---
            InitializeComponent();
            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            this.Icon = IconHelper.ProgramIcon;

            // Embedded mode hides OK/Cancel, makes the form a non-top-level window so it can sit
            // inside a parent control, and removes the border.
            this.pnlOkCancel.Visible = !isEmbeddedForm;
            this.TopLevel = !isEmbeddedForm;
            this.FormBorderStyle = isEmbeddedForm ? FormBorderStyle.None : this.FormBorderStyle;

            // The date range is applied only when both bounds are supplied.
            if (minDate != null && maxDate != null)
            {
                this.dtpVerticalValue.MinDate = (DateTime)minDate;
                this.dtpVerticalValue.MaxDate = (DateTime)maxDate;
            }

            this._isEmbeddedForm = isEmbeddedForm;
            #region --- Line Options ---
            // Add the Line style options
            foreach (System.Drawing.Drawing2D.DashStyle style in Enum.GetValues(typeof(System.Drawing.Drawing2D.DashStyle)))
            {
                // Custom has no fixed pattern, so it is left out; every other DashStyle becomes an
                // item whose Tag holds the enum value read back in cmdOK_Click.
                if (style != System.Drawing.Drawing2D.DashStyle.Custom)
                {
                    CutomUI.DropDownItem item = new CutomUI.DropDownItem();
                    item.Value = style.ToString();
                    item.Tag = style;
                    item.Image = ImageManager.GetDashStyleImage(style);
                    item.ImageVerticalPosition = CutomUI.ImageVerticalPosition.MIDDLE;
                    this.cmbLStyle.Items.Add(item);
                }
            }
            // Add the Line weight options
            for (int i = 1; i <= 5; i++)
            {
                // Items are added in weight order, so index i-1 is the i pt weight that the
                // constructor and cmdOK_Click rely on.
                CutomUI.DropDownItem item = new CutomUI.DropDownItem();
                item.Value = i.ToString() + " pt";
                item.Image = ImageManager.GetDLineWeightImage(i);
                item.ImageVerticalPosition = CutomUI.ImageVerticalPosition.TOP;
                this.cmbLWeight.Items.Add(item);
            }

            // Look through the defaults for options values
            if (prevSelection != null)
            {
                // Setup the Line Style
                foreach (var item in this.cmbLStyle.Items)
                {
                    // An item matches when its ToString equals the stored style's enum name.
                    if (item.ToString() == prevSelection.LineStyle.ToString())
                    {
                        this.cmbLStyle.SelectedIndex = this.cmbLStyle.Items.IndexOf(item);
                        break;
                    }
                }
                // Setup the Line Weight
                this.cmbLWeight.SelectedIndex = prevSelection.LineWeight - 1;

                // Set the color
                this.btnLabelColor.Value = prevSelection.Color;
            }
            else
            {
                this.cmbLStyle.SelectedIndex = 0;
                this.cmbLWeight.SelectedIndex = 0;
            }
            #endregion
            // Prefixes the designer title, giving "Horizontal Line Properties".
            this.Text = "Horizontal " + Text;
            this._selection = new HorizontalLinePropsSelection();
            foreach (var pos in Enum.GetValues(typeof(STOCKCHARTXLib.LineStudyTextPositionType)))
            {
                // The first two characters of each enum name are dropped for display, and Tag
                // keeps the enum value that cmdOK_Click casts back.
                cmbValuePosition.Items.Add(new RadListDataItem() { Text = pos.ToString().Substring(2), Tag = pos });
            }

            if (prevSelection != null)
            {
                var prev = prevSelection as HorizontalLinePropsSelection;
                this.cmbValuePosition.SelectedIndex = cmbValuePosition.Items.IndexOf(prev.Position.ToString().Substring(2));
                this.chkShowValue.Checked = prev.ShowValue;
            }
            else this.cmbValuePosition.SelectedIndex = 0;

            if (Value != null && horizontalPercentage != null)
            {
                // If the text does not parse, decimal.TryParse sets value to 0, so the editor
                // shows 0 rather than the initial value.
                decimal value = decimal.MinValue;
                decimal.TryParse(Value.ToString(), out value);
                this.txtValue.Value = value;
                // Without both arguments, the value and percent editors keep their designer
                // defaults of 0 and 100.
                this.txtPercent.Value = (decimal)horizontalPercentage.Value;
            }
            foreach (FontFamily family in FontFamily.Families)
            {
                var font = GetFont(family, this.cmbFonts.Font.Size);
                if (font != null)
                {
                    var item = new CutomUI.DropDownItem() { Value = font.Name, Font = font };
                    this.cmbFonts.Items.Add(item);
                }
            }

            if (prevSelection != null)
            {
                this.btnLabelColor.Value = prevSelection.Color;
                this.chkDisplayOnYAxis.Checked = prevSelection.DisplayOnYAxis;
                // An empty stored label colour falls back to white.
                this.pnlTextColor.Value = prevSelection.LabelForegroundColor.IsEmpty ? Color.White : prevSelection.LabelForegroundColor;
            }
            // Runs after the checkboxes are restored so the enabled state matches them from the
            // start.
            UpdateEnable();
            #endregion
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ---- Control Events ----

        #region Clicks

        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            #region --- Early Exit : No style No Weight ---
            // Returning without setting DialogResult leaves a modal dialog open. In embedded mode,
            // GetLinePropsSelection then returns the blank selection created in the constructor.
            if (this.cmbLWeight.SelectedIndex == -1 || this.cmbLStyle.SelectedIndex == -1)
            {
                return;
            }
            #endregion

            #region --- Color n Line ---
            this._selection.Color = this.btnLabelColor.Value;
            this._selection.LineWeight = this.cmbLWeight.SelectedIndex + 1;
            CutomUI.DropDownItem Item = this.cmbLStyle.Items[this.cmbLStyle.SelectedIndex] as CutomUI.DropDownItem;
            if (Item != null)
            {
                this._selection.LineStyle = (System.Drawing.Drawing2D.DashStyle)Item.Tag;
            }
            #endregion
            // Colour, weight and style are already written to _selection before this check, so an
            // early return here leaves a partly filled selection.
            if (this.cmbValuePosition.SelectedIndex == -1)
            {
                return;
            }
            _selection.ShowValue = this.chkShowValue.Checked;
            _selection.Value = (double)this.txtValue.Value;
            _selection.Percentage = (double)this.txtPercent.Value;
            _selection.Position = (STOCKCHARTXLib.LineStudyTextPositionType)this.cmbValuePosition.SelectedItem.Tag;
            _selection.ShowValue = this.chkShowValue.Checked;
            _selection.SaveDefault = chbSaveAsDefault.Checked;
            _selection.DisplayOnYAxis = chkDisplayOnYAxis.Checked;
            _selection.LabelForegroundColor = this.pnlTextColor.Value;
            // Close the Dialog, using the selected Selection object
            this.DialogResult = DialogResult.OK;

            // An embedded form is left open because its parent owns it.
            if (!_isEmbeddedForm) this.Close();
        }

        /// <summary>
        /// This function creates the dialogbox and returns the selection
        /// </summary>
        /// <returns></returns>
        public LinePropsSelection GetLinePropsSelection()
        {
            #region --- CTOR line properties ---

            // ShowDialog blocks until the form closes, and _selection is null unless OK was used.
            // The embedded path fills _selection from the current control values without any user
            // action.
            if (!_isEmbeddedForm)
                this.ShowDialog();
            else cmdOK_Click(null, null);
            return this._selection;
            #endregion
        }

        /// <summary>
        /// The designer sets this button's DialogResult to Cancel, so a modal dialog closes after
        /// this handler.
        /// </summary>
        private void cmdCancel_Click(System.Object sender, System.EventArgs e)
        {
            // Return null if Cancel is clicked
            this._selection = null;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// This covers closes that skip cmdCancel_Click, such as the title-bar close button, so any
        /// exit other than OK yields null.
        /// </summary>
        private void frmTrendlineProps_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // If the user does not click on "OK"
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                // Return null as the selection result
                this._selection = null;
            }
        }


        #endregion

        /// <summary>
        /// Tries Regular, then Bold, then Italic, then Bold|Italic, and returns the first style the
        /// family supports. It returns null if none is supported, and the caller at the font loop
        /// skips those families. The family is disposed when the using block ends, after the Font
        /// has been built.
        /// </summary>
        protected Font GetFont(FontFamily family, float size)
        {
            using (family)
            {
                if (family.IsStyleAvailable(FontStyle.Regular))
                {
                    return new Font(family, size, FontStyle.Regular);
                }
                else if (family.IsStyleAvailable(FontStyle.Bold))
                {
                    return new Font(family, size, FontStyle.Bold);
                }
                else if (family.IsStyleAvailable(FontStyle.Italic))
                {
                    return new Font(family, size, FontStyle.Italic);
                }
                else if (family.IsStyleAvailable(FontStyle.Italic | FontStyle.Bold))
                {
                    return new Font(family, size, FontStyle.Italic | FontStyle.Bold);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Pulls a date earlier than MinDate back up to MinDate.
        /// </summary>
        private void dtpVerticalValue_ValueChanged(object sender, EventArgs e)
        {
            //Set Min Date if current date < Min Date
            if (dtpVerticalValue.Value < dtpVerticalValue.MinDate)
                dtpVerticalValue.Value = dtpVerticalValue.MinDate;
        }

        #endregion

        private void chkDisplayOnYAxis_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            UpdateEnable();
        }

        private void chkShowValue_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            UpdateEnable();
        }

        /// <summary>
        /// With Show Value off, the value, percent, position, Y-axis and text colour controls are
        /// all disabled. With Show Value on and Display On Y Axis on, only percent and position
        /// stay disabled.
        /// </summary>
        private void UpdateEnable()
        {
            txtPercent.Enabled = cmbValuePosition.Enabled = !chkDisplayOnYAxis.Checked && chkShowValue.Checked;
            txtValue.Enabled = chkShowValue.Checked;
            chkDisplayOnYAxis.Enabled = pnlTextColor.Enabled = chkShowValue.Checked;
        }
    }
}
