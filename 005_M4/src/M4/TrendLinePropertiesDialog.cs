/*
 * Collects trend-line drawing options into a TrendLinePropsSelection: color, weight, dash style,
 * infinite extension, end-tip arrows with optional y-axis value labels, and the label font. The
 * constructor first fills the image combos from enums and installed font families, then restores a
 * previous selection if one is passed. GetLinePropsSelection either shows the form modally or,
 * when the form is embedded in another container, runs the OK handler directly. cmdOK_Click copies
 * control values into _selection, while Cancel or any close without OK sets it to null, so a modal
 * caller gets null on cancel. UpdateEnable and the Infinite handler keep dependent controls
 * enabled only when they apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using CutomUI;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public class TrendLinePropertiesDialog : RadForm
    {
        private IContainer components;
        internal RadButton cmdCancel;
        public Line _Line1_1;
        internal RadButton cmdOK;
        private RadLabel label1;
        private RadLabel label2;
        private RadLabel label3;
        private RadLabel label4;
        private RadLabel label5;
        private RadLabel label6;
        private ctlColorSelector btnColor;
        private TableLayoutPanel tlpOptions;
        private RadCheckBox chbShowLeftTip;
        private ImageComboBox cmbLeftTip;
        private RadCheckBox chbShowRightTip;
        private ImageComboBox cmbRightTip;
        private ImageComboBox cmbLStyle;
        private ImageComboBox cmbLWeight;
        private RadCheckBox chbInfinite;
        private RadCheckBox chbSaveAsDefault;
        private Panel pnlOkCancel;
        /// <summary>
        /// Result built by cmdOK_Click and returned by GetLinePropsSelection; cmdCancel_Click and a
        /// close without OK set it to null.
        /// </summary>
        private TrendLinePropsSelection _selection;
        private RadGroupBox grpLine;
        private RadGroupBox grpFont;
        private TableLayoutPanel tlpFont;
        private RadLabel label10;
        private RadLabel label9;
        private ImageComboBox cmbFonts;
        private RadSpinEditor txtTextSize;
        private TableLayoutPanel tableLayoutPanel2;
        private RadCheckBox chbUnderline;
        private RadCheckBox chbItalic;
        private RadCheckBox chbBold;
        /// <summary>
        /// When true the form is hosted as a child control: it has no border and no OK/Cancel
        /// panel, and GetLinePropsSelection reads the controls without showing a dialog.
        /// </summary>
        private readonly bool _isEmbeddedForm;
        private Telerik.WinControls.Themes.Office2010BlackTheme office2010BlackTheme1;
        private TableLayoutPanel tlpLeftTip;
        private TableLayoutPanel tlpRigthTip;
        private RadCheckBox chkDisplayLeftTipOnYAxis;
        private RadCheckBox chkDisplayRightTipOnYAxis;
        private ctlColorSelector ctlDisplayLeftTipOnYAxisTextColor;
        private ctlColorSelector ctlDisplayRigthTipOnYAxisTextColor;

        /// <summary>
        /// The combo lists are built before prevSelection is restored, because restoring works by
        /// finding matching items in those lists.
        /// </summary>
        public TrendLinePropertiesDialog(TrendLinePropsSelection prevSelection = null, object Value = null, double? horizontalPercentage = null, bool isEmbeddedForm = false)
        {
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            Icon = IconHelper.ProgramIcon;
            pnlOkCancel.Visible = !isEmbeddedForm;
            // A Form must have TopLevel false before it can be placed inside another control's
            // Controls collection.
            TopLevel = !isEmbeddedForm;
            FormBorderStyle = isEmbeddedForm ? FormBorderStyle.None : FormBorderStyle;
            _isEmbeddedForm = isEmbeddedForm;
            foreach (var dashStyle in Enum.GetValues(typeof(System.Drawing.Drawing2D.DashStyle)))
            {
                // Custom is left out; each remaining value is kept in Tag so cmdOK_Click can cast
                // it back to a DashStyle.
                if (((System.Drawing.Drawing2D.DashStyle) dashStyle) != System.Drawing.Drawing2D.DashStyle.Custom)
                {
                    DropDownItem dropDownItem =
                        new DropDownItem
                        {
                            Value = dashStyle.ToString(),
                            Tag = dashStyle,
                            Image = ImageManager.GetDashStyleImage(((System.Drawing.Drawing2D.DashStyle)dashStyle)),
                            ImageVerticalPosition = ImageVerticalPosition.Stretch
                        };
                    cmbLStyle.Items.Add(dropDownItem);
                }
            }
            // Item k sits at index k-1, so "1 pt" is index 0 and "5 pt" is index 4; the restore
            // below and cmdOK_Click both rely on that offset.
            for (int k = 1; k <= 5; k++)
            {
                cmbLWeight.Items.Add(new DropDownItem
                                         {
                                             Value = k + " pt",
                                             Image = ImageManager.GetDLineWeightImage(k),
                                             ImageVerticalPosition = ImageVerticalPosition.Top
                                         });
            }

            if (prevSelection != null)
            {
                foreach (object o in this.cmbLStyle.Items)
                {
                    // Matches the item's text against the saved enum name; with no match the style
                    // combo keeps its unselected state.
                    if (o.ToString() == prevSelection.LineStyle.ToString())
                    {
                        this.cmbLStyle.SelectedIndex = cmbLStyle.Items.IndexOf(o);
                        break;
                    }
                }
                // For example, LineWeight 3 selects index 2, the "3 pt" item.
                this.cmbLWeight.SelectedIndex = prevSelection.LineWeight - 1;
                this.btnColor.Value = prevSelection.Color;
            }
            else
            {
                this.cmbLStyle.SelectedIndex = 0;
                this.cmbLWeight.SelectedIndex = 0;
            }

            this._selection = new TrendLinePropsSelection();
            // The handler is subscribed before chbInfinite.Checked is restored further down.
            chbInfinite.CheckStateChanged += chbInfinite_CheckedChanged;
            foreach (var arrowType in Enum.GetValues(typeof(STOCKCHARTXLib.TrendLineArrowType)))
            {
                // Substring(2) drops the first two characters of each enum name for display; the
                // same cut is applied when saved tip styles are matched below.
                cmbLeftTip.Items.Add(new DropDownItem
                {
                    Value = arrowType.ToString().Substring(2),
                    Tag = arrowType,
                    Image = ImageManager.GetArrowImage((STOCKCHARTXLib.TrendLineArrowType)arrowType),
                    ImageVerticalPosition = ImageVerticalPosition.Center
                });

                cmbRightTip.Items.Add(new DropDownItem
                {
                    Value = arrowType.ToString().Substring(2),
                    Tag = arrowType,
                    Image = ImageManager.GetArrowImage((STOCKCHARTXLib.TrendLineArrowType)arrowType),
                    ImageVerticalPosition = ImageVerticalPosition.Center
                });
            }

            if (prevSelection != null && prevSelection != null)
            {
                TrendLinePropsSelection prev = prevSelection;
                this.chbInfinite.Checked = prev.Infinite;
                // When Infinite is set, the tip combos and Show Value boxes are not restored;
                // cmdOK_Click skips tip validation in that case.
                if (!prev.Infinite)
                {
                    int index = 0;
                    try
                    {
                        foreach (var i in cmbLeftTip.Items)
                        {
                            if (prev.LeftTipStyle.ToString().Substring(2) == i.ToString())
                            {
                                index = cmbLeftTip.Items.IndexOf(i);
                                break;
                            }
                        }
                        // If nothing matches, index stays 0, so the first arrow type is selected;
                        // the empty catch below also keeps whatever index was reached.
                        if (index < 0)
                        {
                            index = 0;
                        }
                    }
                    catch
                    {
                    }
                    this.cmbLeftTip.SelectedIndex = index;
                    // index is not reset before this search, so when no right-tip item matches,
                    // the right tip takes the left tip's index; the loop has no break, so the last
                    // match wins.
                    try
                    {
                        foreach (var i in cmbRightTip.Items)
                        {
                            if (prev.RightTipStyle.ToString().Substring(2) == i.ToString())
                            {
                                index = cmbRightTip.Items.IndexOf(i);
                            }
                        }
                        if (index < 0)
                        {
                            index = 0;
                        }
                    }
                    catch
                    {
                    }
                    this.cmbRightTip.SelectedIndex = index;
                    this.chbShowLeftTip.Checked = prev.ShowLeftTip;
                    this.chbShowRightTip.Checked = prev.ShowRightTip;
                }
            }
            else
            {
                this.cmbLeftTip.SelectedIndex = 0;
                cmbRightTip.SelectedIndex = 0;
            }

            this.cmdOK.Visible = this.cmdCancel.Visible = !isEmbeddedForm;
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
                if (string.IsNullOrWhiteSpace(prevSelection.Font))
                {
                    // A blank saved font becomes Arial, and the change is written back into the
                    // caller's prevSelection object.
                    prevSelection.Font = "Arial";
                }

                // No break here, so if several items match, the last one is selected.
                foreach (object o in cmbFonts.Items)
                {
                    if (prevSelection.Font == o.ToString())
                    {
                        this.cmbFonts.SelectedIndex = cmbFonts.Items.IndexOf(o);
                    }
                }
                this.txtTextSize.Value = prevSelection.FontSize;
                this.chbBold.Checked = prevSelection.Bold;
                this.chbItalic.Checked = prevSelection.Italic;
                this.chbUnderline.Checked = prevSelection.Underline;
                this.btnColor.Value = prevSelection.Color;
                this.chkDisplayLeftTipOnYAxis.Checked = prevSelection.DisplayOnYAxis;
                this.chkDisplayRightTipOnYAxis.Checked = prevSelection.RightTipShowOnYAxis;
                // An empty label color falls back to white, the same as the designer default.
                this.ctlDisplayLeftTipOnYAxisTextColor.Value = prevSelection.LabelForegroundColor.IsEmpty ? Color.White : prevSelection.LabelForegroundColor;
                this.ctlDisplayRigthTipOnYAxisTextColor.Value = prevSelection.RightTipTextColorOnYAxis.IsEmpty ? Color.White : prevSelection.RightTipTextColorOnYAxis;
            }

            // Covers a saved font that is not installed and the case with no prevSelection: the
            // first listed font is used.
            if (cmbFonts.SelectedIndex == -1 && cmbFonts.Items.Count > 0)
            {
                cmbFonts.SelectedIndex = 0;
            }

            // Sets the enabled state of the y-axis label controls from the restored Show Value
            // boxes.
            UpdateEnable();
        }

        /// <summary>
        /// An infinite line has no tips, so the tip combos and Show Value boxes are disabled while
        /// Infinite is checked; the y-axis controls keep the state UpdateEnable gave them.
        /// </summary>
        private void chbInfinite_CheckedChanged(object sender, EventArgs e)
        {
            chbShowLeftTip.Enabled = !chbInfinite.Checked;
            chbShowRightTip.Enabled = !chbInfinite.Checked;
            cmbLeftTip.Enabled = !chbInfinite.Checked;
            cmbRightTip.Enabled = !chbInfinite.Checked;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Returning before DialogResult is set leaves a modal dialog open; values copied into
            // _selection before a later return stay in it.
            if ((this.cmbLWeight.SelectedIndex == -1) || (this.cmbLStyle.SelectedIndex == -1))
            {
                return;
            }
            _selection.Color = btnColor.Value;
            // Reverses the constructor's offset: index 0 becomes weight 1.
            _selection.LineWeight = this.cmbLWeight.SelectedIndex + 1;
            DropDownItem selectedItem = cmbLStyle.Items[cmbLStyle.SelectedIndex] as DropDownItem;
            if (selectedItem != null)
            {
                _selection.LineStyle = ((System.Drawing.Drawing2D.DashStyle)selectedItem.Tag);
            }
            // Tip selections are only required for a finite line.
            if (!this.chbInfinite.Checked)
            {
                if ((this.cmbLeftTip.SelectedIndex == -1) || (this.cmbRightTip.SelectedIndex == -1))
                {
                    return;
                }
            }
            _selection.Infinite = this.chbInfinite.Checked;
            if (!_selection.Infinite)
            {
                _selection.ShowLeftTip = this.chbShowLeftTip.Checked;
                _selection.ShowRightTip = this.chbShowRightTip.Checked;
                _selection.LeftTipStyle = (STOCKCHARTXLib.TrendLineArrowType)((DropDownItem)cmbLeftTip.Items[this.cmbLeftTip.SelectedIndex]).Tag;
                _selection.RightTipStyle = (STOCKCHARTXLib.TrendLineArrowType)((DropDownItem)cmbRightTip.Items[this.cmbRightTip.SelectedIndex]).Tag;
            }
            if (cmbFonts.SelectedIndex == -1)
            {
                return;
            }
            _selection.Font = cmbFonts.SelectedItem.ToString();
            // The decimal-to-int cast truncates, so 10.7 becomes 10; the spin editor's minimum is
            // 8.
            _selection.FontSize = (int)txtTextSize.Value;
            _selection.Bold = chbBold.Checked;
            _selection.Italic = chbItalic.Checked;
            _selection.Underline = chbUnderline.Checked;
            _selection.SaveDefault = this.chbSaveAsDefault.Checked;
            _selection.DisplayOnYAxis = chkDisplayLeftTipOnYAxis.Checked;
            _selection.RightTipShowOnYAxis = chkDisplayRightTipOnYAxis.Checked;
            _selection.LabelForegroundColor = ctlDisplayLeftTipOnYAxisTextColor.Value;
            _selection.RightTipTextColorOnYAxis = ctlDisplayRigthTipOnYAxisTextColor.Value;
            // On a modal form, setting DialogResult ends ShowDialog. Close is skipped when
            // embedded so the host keeps the form.
            DialogResult = DialogResult.OK;
            if (!this._isEmbeddedForm)
            {
                Close();
            }
        }

        /// <summary>
        /// Returns null in modal mode if the user cancels or closes the form; embedded, it returns
        /// the current control values without user interaction.
        /// </summary>
        public TrendLinePropsSelection GetLinePropsSelection()
        {
            if (!_isEmbeddedForm)
                ShowDialog();
            else
                this.cmdOK_Click(null, null);
            return this._selection;
        }

        /// <summary>
        /// cmdCancel also has DialogResult Cancel in the designer, so a modal dialog closes after
        /// this handler.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this._selection = null;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Handles closes that bypass both buttons, such as the title-bar close, so only OK leaves
        /// a non-null result.
        /// </summary>
        private void frmTrendlineProps_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                this._selection = null;
            }
        }

        /// <summary>
        /// Tries Regular, Bold, Italic, then Bold|Italic and returns the first style the family
        /// supports, or null if none is available; the constructor skips families that yield null.
        /// </summary>
        protected Font GetFont(FontFamily family, float size)
        {
            // The using disposes the family passed in, so the caller must not use it afterward;
            // the constructor passes each entry of FontFamily.Families.
            using (family)
            {
                if (family.IsStyleAvailable(FontStyle.Regular))
                {
                    return new Font(family, size, FontStyle.Regular);
                }

                if (family.IsStyleAvailable(FontStyle.Bold))
                {
                    return new Font(family, size, FontStyle.Bold);
                }

                if (family.IsStyleAvailable(FontStyle.Italic))
                {
                    return new Font(family, size, FontStyle.Italic);
                }

                if (family.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
                {
                    return new Font(family, size, FontStyle.Bold | FontStyle.Italic);
                }

                return null;
            }
        }

        /// <summary>
        /// components is disposed only when disposing is true; base.Dispose handles the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent wires this handler to both the left and right Show Value boxes.
        /// </summary>
        private void chbShowLeftTip_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            UpdateEnable();
        }

        /// <summary>
        /// Each tip's Display On Y Axis box and its label color selector are usable only while that
        /// tip's Show Value box is checked.
        /// </summary>
        private void UpdateEnable()
        {
            chkDisplayLeftTipOnYAxis.Enabled = ctlDisplayLeftTipOnYAxisTextColor.Enabled = chbShowLeftTip.Checked;
            chkDisplayRightTipOnYAxis.Enabled = ctlDisplayRigthTipOnYAxisTextColor.Enabled = chbShowRightTip.Checked;
        }

        /// <summary>
        /// Designer layout with the Line group on top, the Font group below it, and the OK/Cancel
        /// panel docked at the bottom. It sets AcceptButton to cmdOK and CancelButton to cmdCancel,
        /// and wires FormClosing and both Show Value toggles.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendLinePropertiesDialog));
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this._Line1_1 = new CutomUI.Line();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.label2 = new Telerik.WinControls.UI.RadLabel();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.label4 = new Telerik.WinControls.UI.RadLabel();
            this.label5 = new Telerik.WinControls.UI.RadLabel();
            this.label6 = new Telerik.WinControls.UI.RadLabel();
            this.btnColor = new CutomUI.ctlColorSelector();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.cmbLeftTip = new CutomUI.ImageComboBox();
            this.cmbRightTip = new CutomUI.ImageComboBox();
            this.cmbLStyle = new CutomUI.ImageComboBox();
            this.cmbLWeight = new CutomUI.ImageComboBox();
            this.chbInfinite = new Telerik.WinControls.UI.RadCheckBox();
            this.tlpLeftTip = new System.Windows.Forms.TableLayoutPanel();
            this.chkDisplayLeftTipOnYAxis = new Telerik.WinControls.UI.RadCheckBox();
            this.chbShowLeftTip = new Telerik.WinControls.UI.RadCheckBox();
            this.ctlDisplayLeftTipOnYAxisTextColor = new CutomUI.ctlColorSelector();
            this.tlpRigthTip = new System.Windows.Forms.TableLayoutPanel();
            this.ctlDisplayRigthTipOnYAxisTextColor = new CutomUI.ctlColorSelector();
            this.chkDisplayRightTipOnYAxis = new Telerik.WinControls.UI.RadCheckBox();
            this.chbShowRightTip = new Telerik.WinControls.UI.RadCheckBox();
            this.chbSaveAsDefault = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.grpLine = new Telerik.WinControls.UI.RadGroupBox();
            this.grpFont = new Telerik.WinControls.UI.RadGroupBox();
            this.tlpFont = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new Telerik.WinControls.UI.RadLabel();
            this.label9 = new Telerik.WinControls.UI.RadLabel();
            this.cmbFonts = new CutomUI.ImageComboBox();
            this.txtTextSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.chbUnderline = new Telerik.WinControls.UI.RadCheckBox();
            this.chbItalic = new Telerik.WinControls.UI.RadCheckBox();
            this.chbBold = new Telerik.WinControls.UI.RadCheckBox();
            this.office2010BlackTheme1 = new Telerik.WinControls.Themes.Office2010BlackTheme();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).BeginInit();
            this.tlpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbInfinite)).BeginInit();
            this.tlpLeftTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayLeftTipOnYAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowLeftTip)).BeginInit();
            this.tlpRigthTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayRightTipOnYAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowRightTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbSaveAsDefault)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLine)).BeginInit();
            this.grpLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFont)).BeginInit();
            this.grpFont.SuspendLayout();
            this.tlpFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTextSize)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbUnderline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbItalic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(534, 7);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(71, 23);
            this.cmdCancel.TabIndex = 34;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.ThemeName = "VisualStudio2012Dark";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // _Line1_1
            // 
            this._Line1_1.BackColor = System.Drawing.SystemColors.Window;
            this._Line1_1.BorderColor = System.Drawing.SystemColors.ControlText;
            this._Line1_1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this._Line1_1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this._Line1_1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this._Line1_1.Location = new System.Drawing.Point(-27, -1);
            this._Line1_1.Name = "_Line1_1";
            this._Line1_1.Size = new System.Drawing.Size(2000, 2);
            this._Line1_1.TabIndex = 35;
            this._Line1_1.TabStop = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(457, 7);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(71, 23);
            this.cmdOK.TabIndex = 33;
            this.cmdOK.Text = "&OK";
            this.cmdOK.ThemeName = "VisualStudio2012Dark";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 18);
            this.label1.TabIndex = 36;
            this.label1.Text = "Color:";
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(3, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 18);
            this.label2.TabIndex = 37;
            this.label2.Text = "Infinite:";
            this.label2.ThemeName = "VisualStudio2012Dark";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(3, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 18);
            this.label3.TabIndex = 38;
            this.label3.Text = "Line weight:";
            this.label3.ThemeName = "VisualStudio2012Dark";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(3, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 18);
            this.label4.TabIndex = 39;
            this.label4.Text = "Line style:";
            this.label4.ThemeName = "VisualStudio2012Dark";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(3, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 18);
            this.label5.TabIndex = 40;
            this.label5.Text = "Left tip:";
            this.label5.ThemeName = "VisualStudio2012Dark";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(3, 141);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 18);
            this.label6.TabIndex = 41;
            this.label6.Text = "Right tip:";
            this.label6.ThemeName = "VisualStudio2012Dark";
            // 
            // btnColor
            // 
            this.btnColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColor.BackColor = System.Drawing.Color.White;
            this.btnColor.Location = new System.Drawing.Point(409, 3);
            this.btnColor.Name = "btnColor";
            this.btnColor.ShowBasicColors = true;
            this.btnColor.ShowCustomColors = true;
            this.btnColor.ShowProfessionalColors = true;
            this.btnColor.ShowSystemColors = true;
            this.btnColor.ShowWebColors = true;
            this.btnColor.Size = new System.Drawing.Size(201, 24);
            this.btnColor.TabIndex = 42;
            this.btnColor.Value = System.Drawing.Color.White;
            // 
            // tlpOptions
            // 
            this.tlpOptions.ColumnCount = 3;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOptions.Controls.Add(this.label1, 0, 0);
            this.tlpOptions.Controls.Add(this.label2, 0, 1);
            this.tlpOptions.Controls.Add(this.label4, 0, 3);
            this.tlpOptions.Controls.Add(this.label3, 0, 2);
            this.tlpOptions.Controls.Add(this.label5, 0, 4);
            this.tlpOptions.Controls.Add(this.label6, 0, 5);
            this.tlpOptions.Controls.Add(this.cmbLeftTip, 2, 4);
            this.tlpOptions.Controls.Add(this.cmbRightTip, 2, 5);
            this.tlpOptions.Controls.Add(this.cmbLStyle, 2, 3);
            this.tlpOptions.Controls.Add(this.cmbLWeight, 2, 2);
            this.tlpOptions.Controls.Add(this.btnColor, 2, 0);
            this.tlpOptions.Controls.Add(this.chbInfinite, 2, 1);
            this.tlpOptions.Controls.Add(this.tlpLeftTip, 1, 4);
            this.tlpOptions.Controls.Add(this.tlpRigthTip, 1, 5);
            this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOptions.Location = new System.Drawing.Point(2, 18);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 6;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOptions.Size = new System.Drawing.Size(613, 166);
            this.tlpOptions.TabIndex = 43;
            // 
            // cmbLeftTip
            // 
            this.cmbLeftTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLeftTip.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLeftTip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLeftTip.Location = new System.Drawing.Point(409, 111);
            this.cmbLeftTip.Name = "cmbLeftTip";
            this.cmbLeftTip.Size = new System.Drawing.Size(201, 21);
            this.cmbLeftTip.TabIndex = 46;
            // 
            // cmbRightTip
            // 
            this.cmbRightTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRightTip.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRightTip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRightTip.Location = new System.Drawing.Point(409, 138);
            this.cmbRightTip.Name = "cmbRightTip";
            this.cmbRightTip.Size = new System.Drawing.Size(201, 21);
            this.cmbRightTip.TabIndex = 47;
            // 
            // cmbLStyle
            // 
            this.cmbLStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLStyle.Location = new System.Drawing.Point(409, 84);
            this.cmbLStyle.Name = "cmbLStyle";
            this.cmbLStyle.Size = new System.Drawing.Size(201, 21);
            this.cmbLStyle.TabIndex = 45;
            // 
            // cmbLWeight
            // 
            this.cmbLWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLWeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLWeight.Location = new System.Drawing.Point(409, 57);
            this.cmbLWeight.Name = "cmbLWeight";
            this.cmbLWeight.Size = new System.Drawing.Size(201, 21);
            this.cmbLWeight.TabIndex = 44;
            // 
            // chbInfinite
            // 
            this.chbInfinite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbInfinite.Location = new System.Drawing.Point(595, 33);
            this.chbInfinite.Name = "chbInfinite";
            this.chbInfinite.Size = new System.Drawing.Size(15, 15);
            this.chbInfinite.TabIndex = 43;
            this.chbInfinite.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpLeftTip
            // 
            this.tlpLeftTip.ColumnCount = 4;
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpLeftTip.Controls.Add(this.ctlDisplayLeftTipOnYAxisTextColor, 2, 0);
            this.tlpLeftTip.Controls.Add(this.chkDisplayLeftTipOnYAxis, 0, 0);
            this.tlpLeftTip.Controls.Add(this.chbShowLeftTip, 0, 0);
            this.tlpLeftTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLeftTip.Location = new System.Drawing.Point(72, 108);
            this.tlpLeftTip.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLeftTip.Name = "tlpLeftTip";
            this.tlpLeftTip.RowCount = 1;
            this.tlpLeftTip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftTip.Size = new System.Drawing.Size(334, 27);
            this.tlpLeftTip.TabIndex = 54;
            // 
            // chkDisplayLeftTipOnYAxis
            // 
            this.chkDisplayLeftTipOnYAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisplayLeftTipOnYAxis.Location = new System.Drawing.Point(95, 4);
            this.chkDisplayLeftTipOnYAxis.Name = "chkDisplayLeftTipOnYAxis";
            this.chkDisplayLeftTipOnYAxis.Size = new System.Drawing.Size(107, 18);
            this.chkDisplayLeftTipOnYAxis.TabIndex = 49;
            this.chkDisplayLeftTipOnYAxis.Text = "Display On Y Axis";
            this.chkDisplayLeftTipOnYAxis.ThemeName = "VisualStudio2012Dark";
            // 
            // chbShowLeftTip
            // 
            this.chbShowLeftTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chbShowLeftTip.Location = new System.Drawing.Point(3, 4);
            this.chbShowLeftTip.Name = "chbShowLeftTip";
            this.chbShowLeftTip.Size = new System.Drawing.Size(78, 18);
            this.chbShowLeftTip.TabIndex = 48;
            this.chbShowLeftTip.Text = "Show Value";
            this.chbShowLeftTip.ThemeName = "VisualStudio2012Dark";
            this.chbShowLeftTip.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chbShowLeftTip_ToggleStateChanged);
            // 
            // ctlDisplayLeftTipOnYAxisTextColor
            // 
            this.ctlDisplayLeftTipOnYAxisTextColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ctlDisplayLeftTipOnYAxisTextColor.BackColor = System.Drawing.Color.White;
            this.ctlDisplayLeftTipOnYAxisTextColor.Location = new System.Drawing.Point(249, 4);
            this.ctlDisplayLeftTipOnYAxisTextColor.Name = "ctlDisplayLeftTipOnYAxisTextColor";
            this.ctlDisplayLeftTipOnYAxisTextColor.ShowBasicColors = true;
            this.ctlDisplayLeftTipOnYAxisTextColor.ShowCustomColors = true;
            this.ctlDisplayLeftTipOnYAxisTextColor.ShowProfessionalColors = true;
            this.ctlDisplayLeftTipOnYAxisTextColor.ShowSystemColors = true;
            this.ctlDisplayLeftTipOnYAxisTextColor.ShowWebColors = true;
            this.ctlDisplayLeftTipOnYAxisTextColor.Size = new System.Drawing.Size(20, 19);
            this.ctlDisplayLeftTipOnYAxisTextColor.TabIndex = 50;
            this.ctlDisplayLeftTipOnYAxisTextColor.Value = System.Drawing.Color.White;
            // 
            // tlpRigthTip
            // 
            this.tlpRigthTip.ColumnCount = 4;
            this.tlpRigthTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpRigthTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpRigthTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpRigthTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpRigthTip.Controls.Add(this.ctlDisplayRigthTipOnYAxisTextColor, 2, 0);
            this.tlpRigthTip.Controls.Add(this.chkDisplayRightTipOnYAxis, 1, 0);
            this.tlpRigthTip.Controls.Add(this.chbShowRightTip, 0, 0);
            this.tlpRigthTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRigthTip.Location = new System.Drawing.Point(72, 135);
            this.tlpRigthTip.Margin = new System.Windows.Forms.Padding(0);
            this.tlpRigthTip.Name = "tlpRigthTip";
            this.tlpRigthTip.RowCount = 1;
            this.tlpRigthTip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRigthTip.Size = new System.Drawing.Size(334, 31);
            this.tlpRigthTip.TabIndex = 55;
            // 
            // ctlDisplayRigthTipOnYAxisTextColor
            // 
            this.ctlDisplayRigthTipOnYAxisTextColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ctlDisplayRigthTipOnYAxisTextColor.BackColor = System.Drawing.Color.White;
            this.ctlDisplayRigthTipOnYAxisTextColor.Location = new System.Drawing.Point(249, 6);
            this.ctlDisplayRigthTipOnYAxisTextColor.Name = "ctlDisplayRigthTipOnYAxisTextColor";
            this.ctlDisplayRigthTipOnYAxisTextColor.ShowBasicColors = true;
            this.ctlDisplayRigthTipOnYAxisTextColor.ShowCustomColors = true;
            this.ctlDisplayRigthTipOnYAxisTextColor.ShowProfessionalColors = true;
            this.ctlDisplayRigthTipOnYAxisTextColor.ShowSystemColors = true;
            this.ctlDisplayRigthTipOnYAxisTextColor.ShowWebColors = true;
            this.ctlDisplayRigthTipOnYAxisTextColor.Size = new System.Drawing.Size(20, 19);
            this.ctlDisplayRigthTipOnYAxisTextColor.TabIndex = 51;
            this.ctlDisplayRigthTipOnYAxisTextColor.Value = System.Drawing.Color.White;
            // 
            // chkDisplayRightTipOnYAxis
            // 
            this.chkDisplayRightTipOnYAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisplayRightTipOnYAxis.Location = new System.Drawing.Point(95, 6);
            this.chkDisplayRightTipOnYAxis.Name = "chkDisplayRightTipOnYAxis";
            this.chkDisplayRightTipOnYAxis.Size = new System.Drawing.Size(107, 18);
            this.chkDisplayRightTipOnYAxis.TabIndex = 50;
            this.chkDisplayRightTipOnYAxis.Text = "Display On Y Axis";
            this.chkDisplayRightTipOnYAxis.ThemeName = "VisualStudio2012Dark";
            // 
            // chbShowRightTip
            // 
            this.chbShowRightTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chbShowRightTip.Location = new System.Drawing.Point(3, 6);
            this.chbShowRightTip.Name = "chbShowRightTip";
            this.chbShowRightTip.Size = new System.Drawing.Size(78, 18);
            this.chbShowRightTip.TabIndex = 49;
            this.chbShowRightTip.Text = "Show Value";
            this.chbShowRightTip.ThemeName = "VisualStudio2012Dark";
            this.chbShowRightTip.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chbShowLeftTip_ToggleStateChanged);
            // 
            // chbSaveAsDefault
            // 
            this.chbSaveAsDefault.Location = new System.Drawing.Point(12, 9);
            this.chbSaveAsDefault.Name = "chbSaveAsDefault";
            this.chbSaveAsDefault.Size = new System.Drawing.Size(164, 18);
            this.chbSaveAsDefault.TabIndex = 44;
            this.chbSaveAsDefault.Text = "Use these settings by default";
            this.chbSaveAsDefault.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Controls.Add(this.chbSaveAsDefault);
            this.pnlOkCancel.Controls.Add(this.cmdOK);
            this.pnlOkCancel.Controls.Add(this._Line1_1);
            this.pnlOkCancel.Controls.Add(this.cmdCancel);
            this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 292);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.Size = new System.Drawing.Size(617, 34);
            this.pnlOkCancel.TabIndex = 45;
            // 
            // grpLine
            // 
            this.grpLine.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpLine.Controls.Add(this.tlpOptions);
            this.grpLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpLine.HeaderText = "Line";
            this.grpLine.Location = new System.Drawing.Point(0, 0);
            this.grpLine.Name = "grpLine";
            this.grpLine.Size = new System.Drawing.Size(617, 186);
            this.grpLine.TabIndex = 46;
            this.grpLine.TabStop = false;
            this.grpLine.Text = "Line";
            this.grpLine.ThemeName = "VisualStudio2012Dark";
            // 
            // grpFont
            // 
            this.grpFont.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpFont.Controls.Add(this.tlpFont);
            this.grpFont.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpFont.HeaderText = "Font";
            this.grpFont.Location = new System.Drawing.Point(0, 186);
            this.grpFont.Name = "grpFont";
            this.grpFont.Size = new System.Drawing.Size(617, 104);
            this.grpFont.TabIndex = 47;
            this.grpFont.TabStop = false;
            this.grpFont.Text = "Font";
            this.grpFont.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpFont
            // 
            this.tlpFont.ColumnCount = 2;
            this.tlpFont.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont.Controls.Add(this.label10, 0, 1);
            this.tlpFont.Controls.Add(this.label9, 0, 0);
            this.tlpFont.Controls.Add(this.cmbFonts, 1, 0);
            this.tlpFont.Controls.Add(this.txtTextSize, 1, 1);
            this.tlpFont.Controls.Add(this.tableLayoutPanel2, 1, 2);
            this.tlpFont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFont.Location = new System.Drawing.Point(2, 18);
            this.tlpFont.Name = "tlpFont";
            this.tlpFont.RowCount = 3;
            this.tlpFont.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFont.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFont.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFont.Size = new System.Drawing.Size(613, 84);
            this.tlpFont.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.Location = new System.Drawing.Point(3, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(52, 18);
            this.label10.TabIndex = 55;
            this.label10.Text = "Text Size:";
            this.label10.ThemeName = "VisualStudio2012Dark";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.Location = new System.Drawing.Point(3, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(52, 18);
            this.label9.TabIndex = 54;
            this.label9.Text = "Font:";
            this.label9.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbFonts
            // 
            this.cmbFonts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFonts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFonts.Location = new System.Drawing.Point(409, 3);
            this.cmbFonts.Name = "cmbFonts";
            this.cmbFonts.Size = new System.Drawing.Size(201, 21);
            this.cmbFonts.TabIndex = 57;
            // 
            // txtTextSize
            // 
            this.txtTextSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTextSize.Location = new System.Drawing.Point(490, 30);
            this.txtTextSize.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.txtTextSize.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtTextSize.Name = "txtTextSize";
            // 
            // 
            // 
            this.txtTextSize.NullableValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.txtTextSize.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtTextSize.Size = new System.Drawing.Size(120, 24);
            this.txtTextSize.TabIndex = 58;
            this.txtTextSize.TabStop = false;
            this.txtTextSize.ThemeName = "VisualStudio2012Dark";
            this.txtTextSize.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.chbUnderline, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.chbItalic, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.chbBold, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(427, 60);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(183, 24);
            this.tableLayoutPanel2.TabIndex = 59;
            // 
            // chbUnderline
            // 
            this.chbUnderline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chbUnderline.Location = new System.Drawing.Point(108, 3);
            this.chbUnderline.Name = "chbUnderline";
            this.chbUnderline.Size = new System.Drawing.Size(72, 18);
            this.chbUnderline.TabIndex = 51;
            this.chbUnderline.Text = "Underline";
            this.chbUnderline.ThemeName = "VisualStudio2012Dark";
            // 
            // chbItalic
            // 
            this.chbItalic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chbItalic.Location = new System.Drawing.Point(55, 3);
            this.chbItalic.Name = "chbItalic";
            this.chbItalic.Size = new System.Drawing.Size(47, 18);
            this.chbItalic.TabIndex = 50;
            this.chbItalic.Text = "Italic";
            this.chbItalic.ThemeName = "VisualStudio2012Dark";
            // 
            // chbBold
            // 
            this.chbBold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chbBold.Location = new System.Drawing.Point(3, 3);
            this.chbBold.Name = "chbBold";
            this.chbBold.Size = new System.Drawing.Size(46, 18);
            this.chbBold.TabIndex = 49;
            this.chbBold.Text = "Bold";
            this.chbBold.ThemeName = "VisualStudio2012Dark";
            // 
            // TrendLinePropertiesDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(617, 326);
            this.Controls.Add(this.grpFont);
            this.Controls.Add(this.grpLine);
            this.Controls.Add(this.pnlOkCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrendLinePropertiesDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Line Properties";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTrendlineProps_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).EndInit();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbInfinite)).EndInit();
            this.tlpLeftTip.ResumeLayout(false);
            this.tlpLeftTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayLeftTipOnYAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowLeftTip)).EndInit();
            this.tlpRigthTip.ResumeLayout(false);
            this.tlpRigthTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayRightTipOnYAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowRightTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbSaveAsDefault)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            this.pnlOkCancel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLine)).EndInit();
            this.grpLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFont)).EndInit();
            this.grpFont.ResumeLayout(false);
            this.tlpFont.ResumeLayout(false);
            this.tlpFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTextSize)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbUnderline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbItalic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
