/*
 * Lets the user edit the drawing properties of one chart object (vertical, horizontal, level or
 * trend line, rectangle, ellipse, callout or text) and hands them back as a LinePropsSelection
 * subclass chosen by the object kind. The constructor fills the shared line controls, removes the
 * ones that do not apply to the kind through RemoveControls, restores any previous selection and
 * sizes the form to what is left. GetLinePropsSelection either shows the form modally or, when
 * embedded, runs the OK logic at once. cmdOK_Click copies the control values into _selection,
 * while Cancel and any close without OK set it to null.
 */
#region using
using CutomUI;
using System;
using System.Collections.Generic; using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;   
using System.Windows.Forms; 
#endregion

namespace M4
{
    public partial class frmChartLineProperties : Telerik.WinControls.UI.RadForm
    {
        #region Readonly/constants
        /// <summary>
        /// Object kind fixed at construction; it picks the controls RemoveControls strips, the
        /// selection subclass and the branches taken in cmdOK_Click.
        /// </summary>
        readonly ChartLines _lineType;

        /// <summary>
        /// Result object created in the constructor's switch, filled by cmdOK_Click and returned by
        /// GetLinePropsSelection; null after Cancel or a close without OK.
        /// </summary>
        LinePropsSelection _selection;
        /// <summary>
        /// An embedded form has no OK/Cancel panel, so GetLinePropsSelection calls cmdOK_Click
        /// directly instead of showing a dialog.
        /// </summary>
        readonly bool _isEmbeddedForm;
        #endregion

        /// <summary>
        /// prevSelection restores earlier choices, Value carries the vertical line's date or the
        /// horizontal line's price as an object parsed from its string form, and
        /// horizontalPercentage goes with Value for horizontal lines only.
        /// </summary>
        public frmChartLineProperties(ChartLines line, LinePropsSelection prevSelection = null, object Value = null, double? horizontalPercentage = null, bool isEmbeddedForm = false,DateTime? minDate=null, DateTime? maxDate=null)
        {
            InitializeComponent();

            ((Telerik.WinControls.UI.RadTitleBarElement)this.FormElement.TitleBar).TitlePrimitive.ForeColor = Color.White;

            this.Icon = IconHelper.ProgramIcon;

            // An embedded form is hosted inside another control, so it drops its buttons, its
            // top-level status and its border.
            this.pnlOkCancel.Visible = !isEmbeddedForm;

            this.TopLevel = !isEmbeddedForm;
            this.FormBorderStyle = isEmbeddedForm ? FormBorderStyle.None : this.FormBorderStyle;

            // The date range is applied only when both ends are given; with one or none the picker
            // keeps its own limits.
            if (minDate != null && maxDate != null)
            {
                dtpVerticalValue.MinDate = (DateTime)minDate;
                dtpVerticalValue.MaxDate =(DateTime) maxDate;
            }

            _lineType = line;
            _isEmbeddedForm = isEmbeddedForm;
            
            // Each DashStyle except Custom becomes one item carrying the enum value in Tag, which
            // cmdOK_Click casts back to set LineStyle.
            foreach (DashStyle ds in Enum.GetValues(typeof(DashStyle)))
            {
                if (ds == DashStyle.Custom)
                    continue;

                DropDownItem item = new DropDownItem()
                {
                    Value = ds.ToString(),
                    Tag = ds,
                    Image = ImageManager.GetDashStyleImage(ds),
                    ImageVerticalPosition = ImageVerticalPosition.Center,
                };
                cmbLStyle.Items.Add(item);
            }

            // Weights 1 to 5 pt sit at indexes 0 to 4, so a weight maps to index weight - 1 here
            // and back to index + 1 in cmdOK_Click; a stored weight of 3 selects index 2.
            for (int i = 1; i <= 5; i++)
            {
                cmbLWeight.Items.Add(new DropDownItem()
                {
                    Value = i + " pt",
                    Image = ImageManager.GetDLineWeightImage(i),
                    ImageVerticalPosition = ImageVerticalPosition.Top
                });
            }

            // Only style, weight, color and the left Y-axis options are restored here; the
            // kind-specific fields are restored inside the switch below.
            if (prevSelection != null)
            {
                // line type
                foreach (var ds in cmbLStyle.Items)
                {
                    if (ds.ToString() == prevSelection.LineStyle.ToString())
                    {
                        cmbLStyle.SelectedIndex = cmbLStyle.Items.IndexOf(ds);
                        break;
                    }
                }
                
                // line weight
                cmbLWeight.SelectedIndex = prevSelection.LineWeight - 1;

                // color
                btnColor.Value = prevSelection.Color;
                this.chkDisplayLeftTipOnYAxis.Checked = prevSelection.DisplayOnYAxis;
                this.ctlDisplayLeftTipOnYAxisTextColor.Value = prevSelection.LabelForegroundColor;
            }
            else
            {
                // Without a previous selection the first style and the 1 pt weight are chosen, so
                // cmdOK_Click's check that both have a selection passes.
                cmbLStyle.SelectedIndex = 0;
                cmbLWeight.SelectedIndex = 0;
            }

            // Must run before the switch and before the height calculation at the end: it disposes
            // grpFont and txtText for some kinds and sets them to null, and the sizing code
            // measures only the controls left in tlpOptions.
            this.RemoveControls();

            // Each case builds the matching selection subclass and restores its own fields from
            // prevSelection only when prevSelection is of that subclass.
            switch (_lineType)
            {
                case ChartLines.VerticalLine:
                    this.Text = "Vertical " + this.Text;

                    // Vertical lines keep no font group and no text box; RemoveControls has
                    // already disposed both.
                    _selection = new VerticalLinePropsSelection();

                    if (prevSelection != null && prevSelection is VerticalLinePropsSelection) 
                    {
                        var pr = prevSelection as VerticalLinePropsSelection;
                        this.chbShowHorizontalValue.Checked = pr.ShowValue;
                    }

                    // If parsing fails, t stays DateTime.MinValue; dtpVerticalValue_ValueChanged
                    // then raises any value below MinDate to MinDate.
                    if (Value != null)
                    {
                        DateTime t;
                        DateTime.TryParse(Value.ToString(), out t);
                        dtpVerticalValue.Value = t;
                    }
                    // The handler is attached after Checked was restored, so the restore did not
                    // fire it; the direct call syncs the value panel's visibility with the
                    // checkbox.
                    chbShowHorizontalValue.CheckStateChanged += chbShowHorizontalValue_CheckedChanged;
                    chbShowHorizontalValue_CheckedChanged(null, null);
                    break;
                case ChartLines.Rectangle:
                case ChartLines.Ellipse:
                    switch (_lineType)
                    {
                        case ChartLines.Rectangle:                            
                            Text = "Rectangle Properties";                            
                            break;
                        case ChartLines.Ellipse:                            
                            Text = "Ellipse Properties";                            
                            break;
                    }

                    // Rectangle and ellipse use the base selection, so only color, weight, style
                    // and the shared Y-axis fields are filled on OK.
                    _selection = new LinePropsSelection();
                   
                    break;
                case ChartLines.TrendLine:
                case ChartLines.HorizontalLine:
                case ChartLines.LevelLine:
                case ChartLines.CallOut:
                case ChartLines.Text:
                    switch (_lineType)
                    {
                        case ChartLines.HorizontalLine:
                            this.Text = "Horizontal " + this.Text;

                            _selection = new HorizontalLinePropsSelection();

                            // Each position's display text is its enum name without the first two
                            // characters; the enum value itself travels in Tag and is read back in
                            // cmdOK_Click.
                            foreach (STOCKCHARTXLib.LineStudyTextPositionType lt in Enum.GetValues(typeof(STOCKCHARTXLib.LineStudyTextPositionType)))
                            {
                                cmbValuePosition.Items.Add(new Telerik.WinControls.UI.RadListDataItem()
                                {
                                    Text = lt.ToString().Substring(2),
                                    Tag = lt,
                                });
                            }

                            if (prevSelection != null && prevSelection is HorizontalLinePropsSelection)
                            {

                                var pre = prevSelection as HorizontalLinePropsSelection;

                                cmbValuePosition.SelectedIndex = cmbValuePosition.Items.IndexOf(pre.Position.ToString().Substring(2));
                                this.chbShowHorizontalValue.Checked = pre.ShowValue;
                            }
                            else
                            {
                                // Without a usable previous selection the first position is
                                // chosen, because cmdOK_Click refuses to finish while no position
                                // is selected.
                                cmbValuePosition.SelectedIndex = 0;
                            }

                            // The price and the percentage are restored together; if either
                            // argument is missing the spin editors keep their designer values,
                            // with 100 for the percentage.
                            if (Value != null && horizontalPercentage != null)
                            {
                                Decimal val;
                                Decimal.TryParse(Value.ToString(), out val);
                                txtValue.Value = val;

                                // The spin editor allows one decimal place, as set in the
                                // designer.
                                txtPercent.Value = (decimal)horizontalPercentage;
                            }

                            chbShowHorizontalValue.CheckStateChanged += chbShowHorizontalValue_CheckedChanged;
                            chbShowHorizontalValue_CheckedChanged(null, null);
                            break;                            
                        case ChartLines.TrendLine:
                            _selection = new TrendLinePropsSelection();

                            // Attached before Checked is restored below, so restoring Infinite =
                            // true fires the handler and disables the tip controls.
                            chbInfinite.CheckStateChanged += chbInfinite_CheckedChanged;

                            // Left and right lists get the same arrow types in the same order, so
                            // one index means the same arrow in both.
                            foreach (STOCKCHARTXLib.TrendLineArrowType ds in Enum.GetValues(typeof(STOCKCHARTXLib.TrendLineArrowType)))
                            {
                                cmbLeftTip.Items.Add(new DropDownItem()
                                {
                                    Value = ds.ToString().Substring(2),
                                    Tag = ds,
                                    Image = ImageManager.GetArrowImage(ds),
                                    ImageVerticalPosition = ImageVerticalPosition.Bottom
                                });

                                cmbRightTip.Items.Add(new DropDownItem()
                                {
                                    Value = ds.ToString().Substring(2),
                                    Tag = ds,
                                    Image = ImageManager.GetArrowImage(ds),
                                    ImageVerticalPosition = ImageVerticalPosition.Bottom
                                });
                            }

                            if (prevSelection != null && prevSelection is TrendLinePropsSelection)
                            {
                                var pre = prevSelection as TrendLinePropsSelection;

                                this.chbInfinite.Checked = pre.Infinite;

                                // For an infinite line the tip lists keep no selection;
                                // cmdOK_Click only requires tip selections when Infinite is
                                // unchecked.
                                if (!pre.Infinite)
                                {
                                    // Starts at 0 so that when no item text matches the stored
                                    // arrow name, the first arrow is selected.
                                    int sel = 0;

                                    try
                                    {
                                        foreach (var ds in cmbLeftTip.Items)
                                        {
                                            if (pre.LeftTipStyle.ToString().Substring(2) == ds.ToString())
                                            {
                                                sel = cmbLeftTip.Items.IndexOf(ds);
                                                break;
                                            }
                                        }

                                        if (sel < 0)
                                            sel = 0;
                                    }
                                    catch { }

                                    cmbLeftTip.SelectedIndex = sel;

                                    try
                                    {
                                        foreach (var ds in cmbRightTip.Items)
                                        {
                                            if (pre.RightTipStyle.ToString().Substring(2) == ds.ToString())
                                            {
                                                sel = cmbRightTip.Items.IndexOf(ds);
                                            }
                                        }

                                        if (sel < 0)
                                            sel = 0;
                                    }
                                    catch { }

                                    cmbRightTip.SelectedIndex = sel;
                                    // Show-tip flags are restored only for finite lines, in line
                                    // with cmdOK_Click, which writes them only when Infinite is
                                    // off.
                                    this.chbShowLeftTip.Checked = pre.ShowLeftTip;
                                    this.chbShowRightTip.Checked = pre.ShowRightTip;
                                }
                            }
                            else
                            {
                                // A new trend line starts with the first arrow type at both ends.
                                cmbLeftTip.SelectedIndex = 0;
                                cmbRightTip.SelectedIndex = 0;
                            }
                            break;
                        case ChartLines.LevelLine:
                            _selection = new LevelLinePropsSelection();
                            // Level lines hide the save-as-default option, so chbSaveAsDefault
                            // stays unchecked and cmdOK_Click stores SaveDefault as false unless
                            // it was set elsewhere.
                            this.chbSaveAsDefault.Visible = false;
                            break;
                        case ChartLines.CallOut:
                            this.Text = "Call Out Properties ";
                            _selection = new CallOutPropsSelection();
                            break;
                        case ChartLines.Text:
                            this.Text = "Text Properties ";
                            _selection = new TextPropsSelection();
                            break;
                    }

                    
                    // Lists every installed family for which GetFont finds a usable style, each
                    // item drawn in its own font at the combo's current font size.
                    foreach (var family in System.Drawing.FontFamily.Families)
                    {
                        // GetFont returns null when the family has none of its four tried styles;
                        // such families are left out of the list.
                        Font font = GetFont(family, this.cmbFonts.Font.Size);

                        if (font == null)
                            continue;

                        cmbFonts.Items.Add(new DropDownItem() { Value = font.Name, Font = font });
                    }

                    if (prevSelection != null)
                    {
                        if (prevSelection is LevelLinePropsSelection pp)
                        {

                            // A blank stored font name is replaced with Arial on the previous
                            // selection object itself, before the list is searched.
                            if (string.IsNullOrWhiteSpace(pp.Font))
                                pp.Font = "Arial";


                            // If no installed font matches, the first font in the list is
                            // selected below.
                            foreach (var ds in cmbFonts.Items)
                            {
                                if (pp.Font == ds.ToString())
                                {
                                    cmbFonts.SelectedIndex = cmbFonts.Items.IndexOf(ds);
                                }
                            }

                            // Assigning the stored size to a spin editor whose minimum is 8 relies
                            // on that editor's handling of values below the minimum.
                            this.txtTextSize.Value = pp.FontSize;
                            this.chbBold.Checked = pp.Bold;
                            this.chbItalic.Checked = pp.Italic;
                            this.chbUnderline.Checked = pp.Underline;
                        }

                        // Checked on its own, separately from the font block above, so any
                        // selection implementing ITextContainer gets its text restored.
                        if (prevSelection is ITextContainer pre)
                        {
                            txtText.Text = pre.Text;
                        }
                    }

                    // Falls back to the first listed font when no stored name matched, so
                    // cmdOK_Click's font check passes.
                    if (cmbFonts.SelectedIndex == -1 && cmbFonts.Items.Count > 0)
                    {
                        cmbFonts.SelectedIndex = 0;
                    }
                    
                    break;
            }

            
            // + Line height
            grpLine.Height = tlpOptions.PreferredSize.Height + 30;
            // grpFont is null for vertical lines, rectangles and ellipses because RemoveControls
            // disposed it. Example: tlpOptions preferred height 204 gives grpLine 234; with
            // grpFont 114 and the 34 px button panel the form is 234 + 114 + 34 + 25 = 407 plus
            // the caption height.
            if (grpFont != null)
            {
                grpFont.Height = tlpFont.PreferredSize.Height + 30;
                Height = grpLine.Height + grpFont.Height + pnlOkCancel.Height + 25 + System.Windows.Forms.SystemInformation.CaptionHeight;
            }
            else
            {
                Height = grpLine.Height + pnlOkCancel.Height + 25 + System.Windows.Forms.SystemInformation.CaptionHeight;
            }
            
            // + TextBox height
            if (txtText != null)
                Height = Height + txtText.Height + 10;
        }

        /// <summary>
        /// Strips the controls that do not apply to _lineType in several overlapping passes; a kind
        /// may be touched by more than one. Removing a control that is no longer a child of that
        /// collection does nothing, so the passes can repeat removals. Only grpFont and txtText are
        /// disposed and set to null; every other removed control stays alive, so cmdOK_Click can
        /// still read it.
        /// </summary>
        void RemoveControls()
        {
            // These kinds have no left/right tips and no infinite option.
            if (_lineType == ChartLines.HorizontalLine || _lineType == ChartLines.LevelLine
                || _lineType == ChartLines.CallOut || _lineType == ChartLines.Text 
                || _lineType == ChartLines.VerticalLine)
            {
                tlpOptions.Controls.Remove(label5);
                tlpOptions.Controls.Remove(label6);
                tlpOptions.Controls.Remove(label2);
                tlpOptions.Controls.Remove(cmbLeftTip);
                tlpOptions.Controls.Remove(cmbRightTip);
                tlpOptions.Controls.Remove(chbShowRightTip);
                tlpOptions.Controls.Remove(chbShowLeftTip);
                tlpOptions.Controls.Remove(chbInfinite);
                tlpOptions.Controls.Remove(tlpRigthTip);
            }
            // These kinds have no value position, show-value checkbox or value panel.
            if (_lineType == ChartLines.TrendLine || _lineType == ChartLines.LevelLine
                || _lineType == ChartLines.CallOut || _lineType == ChartLines.Text )
            {
                tableLayoutPanel1.Controls.Remove(dtpVerticalValue);
                tlpOptions.Controls.Remove(label8);
                tlpOptions.Controls.Remove(cmbValuePosition);
                tlpOptions.Controls.Remove(chbShowHorizontalValue);
                tlpOptions.Controls.Remove(tableLayoutPanel1);
                tlpOptions.Controls.Remove(tlpLeftTip);
                tlpOptions.Controls.Remove(tlpRigthTip);
            }
			
			// Vertical lines keep only the date picker in the value panel and carry no font
			// settings or text.
			if (_lineType == ChartLines.VerticalLine)
            {
				tlpOptions.Controls.Remove(label8);
				tlpOptions.Controls.Remove(cmbValuePosition);				
                tableLayoutPanel1.Controls.Remove(label7);
                tableLayoutPanel1.Controls.Remove(txtValue);
                tableLayoutPanel1.Controls.Remove(txtPercent);
                                
                // Disposed and set to null; the constructor's sizing code and later passes test
                // for null before using it.
                this.Controls.Remove(grpFont);
                grpFont.Dispose();
                grpFont = null;

                this.Controls.Remove(chbUseForAllLines);

                this.Controls.Remove(txtText);
                txtText.Dispose();
                txtText = null;
            }

            // Text objects hide style and weight instead of removing them; the combos keep their
            // default index 0, so cmdOK_Click still reads valid values.
            if (_lineType == ChartLines.Text)
            {
                label3.Visible = false;
                label4.Visible = false;
                cmbLStyle.Visible = false;
                cmbLWeight.Visible = false;
            }

            // After this pass only level lines keep the use-for-all checkbox on screen.
            if (_lineType == ChartLines.HorizontalLine || _lineType == ChartLines.TrendLine
                || _lineType == ChartLines.CallOut || _lineType == ChartLines.Text || _lineType == ChartLines.VerticalLine)
                this.Controls.Remove(chbUseForAllLines);

            // Together with the passes above, only callouts and text objects keep txtText, which
            // are the only kinds for which cmdOK_Click reads it.
            if (_lineType == ChartLines.HorizontalLine || _lineType == ChartLines.TrendLine || _lineType == ChartLines.LevelLine)
            {
                this.Controls.Remove(txtText);
                txtText.Dispose();
                txtText = null;
            }

            // Rectangles and ellipses keep only color, line weight and line style.
            if (_lineType == ChartLines.Rectangle || _lineType == ChartLines.Ellipse)
            {
                
                tlpOptions.Controls.Remove(label2);
                tlpOptions.Controls.Remove(label5);
                tlpOptions.Controls.Remove(label6);
                tlpOptions.Controls.Remove(label8);
                tlpOptions.Controls.Remove(cmbLeftTip);
                tlpOptions.Controls.Remove(cmbRightTip);
                tlpOptions.Controls.Remove(chbShowRightTip);
                tlpOptions.Controls.Remove(chbShowLeftTip);
                tlpOptions.Controls.Remove(chbInfinite);
                tlpOptions.Controls.Remove(chbShowHorizontalValue);
                tlpOptions.Controls.Remove(tableLayoutPanel1);
                tlpOptions.Controls.Remove(cmbValuePosition);
                tlpOptions.Controls.Remove(tlpLeftTip);
                tlpOptions.Controls.Remove(tlpRigthTip);
                this.Controls.Remove(chbUseForAllLines);

                this.Controls.Remove(grpFont);
                grpFont.Dispose();
                grpFont = null;

                this.Controls.Remove(txtText);
                txtText.Dispose();
                txtText = null;
            }
        }

        /// <summary>
        /// Shows the value panel only while the show-value box is checked; wired for vertical and
        /// horizontal lines only.
        /// </summary>
        private void chbShowHorizontalValue_CheckedChanged(object sender, EventArgs e)
        {
            tableLayoutPanel1.Visible = chbShowHorizontalValue.Checked;
        }

        // infinite
        private void chbInfinite_CheckedChanged(object sender, EventArgs e)
        {
            // An infinite trend line has no end tips, so the tip checkboxes and combos are
            // disabled while Infinite is checked.
            chbShowLeftTip.Enabled = !chbInfinite.Checked;
            chbShowRightTip.Enabled = !chbInfinite.Checked;
            cmbLeftTip.Enabled = !chbInfinite.Checked;
            cmbRightTip.Enabled = !chbInfinite.Checked;
        }

        /// <summary>
        /// Every early return below leaves DialogResult unset, so a modal form stays open until the
        /// missing choice is made. Shared fields are written first, then the kind-specific ones,
        /// then the font block, then the default and Y-axis fields.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (cmbLWeight.SelectedIndex == -1 || cmbLStyle.SelectedIndex == -1)
                return;

            _selection.Color = btnColor.Value;
            // Index 0 stores weight 1, index 4 stores weight 5.
            _selection.LineWeight = cmbLWeight.SelectedIndex + 1;

            var style = cmbLStyle.Items[cmbLStyle.SelectedIndex] as DropDownItem;
            if (style != null)            
                _selection.LineStyle = (DashStyle)style.Tag;

            switch (_lineType)
            {
                case ChartLines.VerticalLine:                    
                    // DateTime.MinValue is the value a failed parse produces in the constructor,
                    // so it is treated as no date chosen.
                    if (dtpVerticalValue.Value == DateTime.MinValue)
                        return;

                    ((VerticalLinePropsSelection)_selection).ShowValue =chbShowHorizontalValue.Checked;
                    ((VerticalLinePropsSelection)_selection).DateTime = dtpVerticalValue.Value;                             
                    break;
                case ChartLines.HorizontalLine:
                    // Position comes from the Tag of the selected item, which the constructor set
                    // to the enum value.
                    if (cmbValuePosition.SelectedIndex == -1)
                        return;

                    ((HorizontalLinePropsSelection)_selection).ShowValue = chbShowHorizontalValue.Checked;
                    ((HorizontalLinePropsSelection)_selection).Value =(double) txtValue.Value;
                    ((HorizontalLinePropsSelection)_selection).Percentage = (double)txtPercent.Value;
                    ((HorizontalLinePropsSelection)_selection).Position = (STOCKCHARTXLib.LineStudyTextPositionType)cmbValuePosition.Items[cmbValuePosition.SelectedIndex].Tag;
                    ((HorizontalLinePropsSelection)_selection).ShowValue = chbShowHorizontalValue.Checked;
                    break;
                // Only these kinds keep txtText, so its text is read only here.
                case ChartLines.CallOut:
                case ChartLines.Text:
                    ((ITextContainer)_selection).Text = txtText.Text;
                    break;
                case ChartLines.TrendLine:

                    // Tip selections are needed only for finite lines; an infinite line leaves the
                    // tip fields of the selection at their defaults.
                    if (!chbInfinite.Checked)
                    {
                        if (cmbLeftTip.SelectedIndex == -1 || cmbRightTip.SelectedIndex == -1)
                            return;
                    }

                    ((TrendLinePropsSelection)_selection).Infinite = chbInfinite.Checked;

                    if (!((TrendLinePropsSelection)_selection).Infinite)
                    {
                        ((TrendLinePropsSelection)_selection).ShowLeftTip = chbShowLeftTip.Checked;
                        ((TrendLinePropsSelection)_selection).ShowRightTip = chbShowRightTip.Checked;

                        ((TrendLinePropsSelection)_selection).LeftTipStyle = (STOCKCHARTXLib.TrendLineArrowType)((DropDownItem)cmbLeftTip.Items[cmbLeftTip.SelectedIndex]).Tag;
                        ((TrendLinePropsSelection)_selection).RightTipStyle = (STOCKCHARTXLib.TrendLineArrowType)((DropDownItem)cmbRightTip.Items[cmbRightTip.SelectedIndex]).Tag;
                    }
                    break; 
            }

            // These are the kinds that keep grpFont, so the font controls hold user choices here;
            // a missing font selection stops the OK.
            if (_lineType == ChartLines.TrendLine || _lineType == ChartLines.HorizontalLine || _lineType == ChartLines.LevelLine
                || _lineType == ChartLines.CallOut || _lineType == ChartLines.Text)
            {
                if (cmbFonts.SelectedIndex == -1)
                    return;

                ((LevelLinePropsSelection)_selection).Font = this.cmbFonts.SelectedItem.ToString();
                ((LevelLinePropsSelection)_selection).FontSize = (int)this.txtTextSize.Value;
                ((LevelLinePropsSelection)_selection).Bold = this.chbBold.Checked;
                ((LevelLinePropsSelection)_selection).Italic = this.chbItalic.Checked;
                ((LevelLinePropsSelection)_selection).Underline = this.chbUnderline.Checked;
                ((LevelLinePropsSelection)_selection).UseForAllLines = this.chbUseForAllLines.Checked;
                ((LevelLinePropsSelection)_selection).DisplayOnYAxis = this.chkDisplayLeftTipOnYAxis.Checked;
                ((LevelLinePropsSelection)_selection).LabelForegroundColor = this.ctlDisplayLeftTipOnYAxisTextColor.Value;
            }

            // Written for every kind, including those whose Y-axis controls were removed; a
            // removed checkbox still reports its current state.
            _selection.SaveDefault = this.chbSaveAsDefault.Checked;
            _selection.DisplayOnYAxis = this.chkDisplayLeftTipOnYAxis.Checked;
            _selection.LabelForegroundColor = this.ctlDisplayLeftTipOnYAxisTextColor.Value;

            // An embedded form is not closed because its host owns it.
            DialogResult = DialogResult.OK;
            if (!_isEmbeddedForm)
                Close();
        }

        /// <summary>
        /// In modal mode the result depends on how the dialog ended: the filled selection after OK,
        /// null after Cancel or a plain close.
        /// </summary>
        public LinePropsSelection GetLinePropsSelection()
        {
            if (!_isEmbeddedForm)
                ShowDialog();
            else cmdOK_Click(null, null);
            return _selection;
        }

        /// <summary>
        /// Clearing the selection here and in FormClosing makes GetLinePropsSelection return null
        /// for a cancelled edit.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            _selection = null;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Covers closing by the title bar or the Escape key, where cmdCancel_Click does not run.
        /// </summary>
        private void frmTrendlineProps_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
                _selection = null;
        }

        private void frmTrendlineProps_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Tries Regular, Bold, Italic and Bold Italic in that order and builds the font in the
        /// first style the family supports, so a bold-only family is shown in bold. Returns null
        /// when none of the four is available.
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
                else if (family.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
                {
                    return new Font(family, size, FontStyle.Bold | FontStyle.Italic);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Raises any date earlier than MinDate to MinDate, so a failed parse in the constructor
        /// never leaves the picker at DateTime.MinValue.
        /// </summary>
        private void dtpVerticalValue_ValueChanged(object sender, EventArgs e)
        {
            if (dtpVerticalValue.Value < dtpVerticalValue.MinDate)
                dtpVerticalValue.Value = dtpVerticalValue.MinDate;
        }
    }
}
