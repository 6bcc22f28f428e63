/*
 * Collects the settings for a vertical chart line in a Telerik form: line color, dash style, a
 * weight of 1 to 5 points, label text and background colors, a show-value flag and a date-time
 * position. These are returned as a VerticalLinePropsSelection. The constructor fills the style
 * and weight lists, then preloads the controls from an earlier selection and an optional value.
 * GetLinePropsSelection either shows the form modally or, when it is embedded in another form,
 * runs the OK handler directly. The OK handler fills the shared _selection field, while Cancel or
 * closing without OK sets it to null, so callers must expect null.
 */
using CutomUI;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls.UI;


namespace M4
{
    public class VerticalLinePropertiesDialog : RadForm
    {
        /// <summary>
        /// Filled by cmdOK_Click and returned by GetLinePropsSelection; set to null when the user
        /// cancels or closes the form without OK.
        /// </summary>
        private VerticalLinePropsSelection _selection;
        /// <summary>
        /// When true, the form is hosted as a child control: it has no border, is not top-level,
        /// and its OK/Cancel panel is hidden.
        /// </summary>
        private readonly bool _isEmbeddedForm;
        private System.ComponentModel.IContainer components;
        internal Telerik.WinControls.UI.RadButton cmdCancel;
        public CutomUI.Line _Line1_1;
        internal Telerik.WinControls.UI.RadButton cmdOK;
        private Telerik.WinControls.UI.RadLabel lblLineColor;
        private Telerik.WinControls.UI.RadLabel label3;
        private Telerik.WinControls.UI.RadLabel label4;
        private CutomUI.ctlColorSelector pnlLineColor;
        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private CutomUI.ImageComboBox cmbLStyle;
        private CutomUI.ImageComboBox cmbLWeight;
        private Telerik.WinControls.UI.RadCheckBox chbSaveAsDefault;
        private System.Windows.Forms.Panel pnlOkCancel;
        private Telerik.WinControls.UI.RadGroupBox grpLine;
        private Telerik.WinControls.Themes.Office2010BlackTheme office2010BlackTheme1;
        private Telerik.WinControls.UI.RadLabel lblLabelTextColor;
        private CutomUI.ctlColorSelector pnlLabelTextColor;
        private CutomUI.ctlColorSelector pnlLabelBackgroundColor;
        private Telerik.WinControls.UI.RadLabel lblLabelBackgroundColor;
        private Telerik.WinControls.UI.RadCheckBox chkShowValue;
        public RadDateTimePicker dtpVerticalValue;

        public VerticalLinePropertiesDialog(VerticalLinePropsSelection prevSelection = null, Object Value = null,
            double? horizontalPercentage = null, bool isEmbeddedForm = false,DateTime? minDate=null,DateTime? maxDate=null)
        {
            InitializeComponent();
            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;

            Icon = IconHelper.ProgramIcon;
            pnlOkCancel.Visible = !isEmbeddedForm;
            TopLevel = !isEmbeddedForm;
            if (isEmbeddedForm)
            {
                FormBorderStyle = FormBorderStyle.None;
            }
            // The bounds apply only when both are given; a single bound is ignored.
            if(minDate!=null && maxDate!=null)
            {
                dtpVerticalValue.MinDate = minDate.Value;
                dtpVerticalValue.MaxDate = maxDate.Value;
            }

            _isEmbeddedForm = isEmbeddedForm;
            // Custom is left out, so the list holds the other DashStyle values in enum order; each
            // item's Tag keeps the enum value that cmdOK_Click reads back.
            foreach (DashStyle item in Enum.GetValues(typeof(DashStyle)))
            {
                if (item == DashStyle.Custom)
                {
                    continue;
                }
                var dItem = new DropDownItem
                {
                    Value = item.ToString(),
                    Tag = item,
                    Image = ImageManager.GetDashStyleImage(item),
                    ImageVerticalPosition = ImageVerticalPosition.ImageCentered
                };

                cmbLStyle.Items.Add(dItem);


            }

            // Index i-1 holds weight i; for example, index 2 is "3 pt", which cmdOK_Click turns
            // back into 3 by adding 1.
            for (int i = 1; i <= 5; i++)
            {
                cmbLWeight.Items.Add(new DropDownItem
                {
                    Value = i + " pt",
                    Image = ImageManager.GetDLineWeightImage(i),
                    ImageVerticalPosition = ImageVerticalPosition.CenterRight
                });
            }
            if (prevSelection != null)
            {
                // Compares each item's text with the enum name; if nothing matches, no style index
                // is set here.
                foreach (var item in cmbLStyle.Items)
                {
                    if (item.ToString() == prevSelection.LineStyle.ToString())
                    {
                        cmbLStyle.SelectedIndex = cmbLStyle.Items.IndexOf(item);
                        break;
                    }
                }
                // Expects LineWeight from 1 to 5, which maps to list indexes 0 to 4.
                cmbLWeight.SelectedIndex = prevSelection.LineWeight - 1;
                pnlLineColor.Value = prevSelection.Color;
            }
            else
            {
                cmbLStyle.SelectedIndex = 0;
                cmbLWeight.SelectedIndex = 0;
            }
            // Prefixes the designer title "Line Properties".
            Text = "Vertical " + Text;
            // OK writes into this new object, never into prevSelection.
            _selection = new VerticalLinePropsSelection();
            if (prevSelection != null && prevSelection is VerticalLinePropsSelection)
            {
                var tls = prevSelection as VerticalLinePropsSelection;
                this.chkShowValue.Checked = tls.ShowValue;
            }
            if (Value != null)
            {
                // If parsing fails, date is DateTime.MinValue; the ValueChanged handler raises any
                // value below MinDate to MinDate.
                DateTime.TryParse(Value.ToString(), out DateTime date);
                dtpVerticalValue.Value = date;
            }

            if (prevSelection != null)
            {
                pnlLineColor.Value = prevSelection.Color;
                // An empty color falls back to black text on a white background.
                pnlLabelTextColor.Value = prevSelection.LabelForegroundColor.IsEmpty ? Color.Black : prevSelection.LabelForegroundColor;
                pnlLabelBackgroundColor.Value = prevSelection.LabelBackgroundColor.IsEmpty ? Color.White : prevSelection.LabelBackgroundColor;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // With no weight or style chosen, OK does nothing and the form stays open.
            if (cmbLWeight.SelectedIndex == -1 || cmbLStyle.SelectedIndex == -1)
            {
                return;
            }

            _selection.Color = pnlLineColor.Value;
            // Turns the index back into points; for example, index 0 becomes weight 1.
            _selection.LineWeight = cmbLWeight.SelectedIndex + 1;
            var dItem = cmbLStyle.Items[cmbLStyle.SelectedIndex] as DropDownItem;
            if (dItem != null)
            {
                _selection.LineStyle = (DashStyle)dItem.Tag;
            }
            // At this point color, weight and style are already written, but returning here leaves
            // DialogResult unset and the remaining fields unchanged.
            if(this.dtpVerticalValue.Value==DateTime.MinValue)
            {
                return;
            }
            _selection.ShowValue = chkShowValue.Checked;
            _selection.DateTime = dtpVerticalValue.Value;
            _selection.SaveDefault = chbSaveAsDefault.Checked;
            _selection.LabelForegroundColor = pnlLabelTextColor.Value;
            _selection.LabelBackgroundColor = pnlLabelBackgroundColor.Value;

            // Embedded forms only record the result; standalone forms also close.
            DialogResult = DialogResult.OK;
            if (!_isEmbeddedForm)
            {
                Close();
            }
        }

        /// <summary>
        /// On the modal path this returns after the form closes, giving null on cancel. On the
        /// embedded path it reads the controls now; if OK's checks fail, the object comes back as
        /// it stood.
        /// </summary>
        public VerticalLinePropsSelection GetLinePropsSelection()
        {
            if (!_isEmbeddedForm)
            {
                ShowDialog();
            }
            else
            {
                cmdOK_Click(null, null);
            }

            return _selection;
        }

        private void dtpVerticalValue_ValueChanged(object sender, EventArgs e)
        {
            // Assigning MinDate raises ValueChanged again, but the value is then no longer below
            // MinDate, so the handler stops.
            if(this.dtpVerticalValue.Value < this.dtpVerticalValue.MinDate)
            {
                this.dtpVerticalValue.Value = this.dtpVerticalValue.MinDate;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // A null selection tells GetLinePropsSelection callers that the user cancelled.
            _selection = null;
            DialogResult = DialogResult.Cancel;
        }

        private void frmTrendlineProps_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Covers any close without OK, such as the title-bar button.
            if (DialogResult != DialogResult.OK)
            {
                _selection = null;
            }
        }

        /// <summary>
        /// Returns a font in the first available style, checking Regular, Bold, Italic, then Bold
        /// Italic, or null if none is available. The using block disposes the family that was
        /// passed in, so the caller must not use it afterwards.
        /// </summary>
        protected System.Drawing.Font GetFont(System.Drawing.FontFamily family, float size)
        {
            using (family)
            {
                if (family.IsStyleAvailable(System.Drawing.FontStyle.Regular))
                    return new System.Drawing.Font(family, size, System.Drawing.FontStyle.Regular);
                if (family.IsStyleAvailable(System.Drawing.FontStyle.Bold))
                    return new System.Drawing.Font(family, size, System.Drawing.FontStyle.Bold);
                if (family.IsStyleAvailable(System.Drawing.FontStyle.Italic))
                    return new System.Drawing.Font(family, size, System.Drawing.FontStyle.Italic);
                if (family.IsStyleAvailable(
                    System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))
                    return new System.Drawing.Font(family, size,
                        System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                return null;
            }
        }

        #region Implementation

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: a six-row table inside the Line group, with labels in column 0 and
        /// editors in column 2, plus the OK/Cancel panel docked at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerticalLinePropertiesDialog));
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this._Line1_1 = new CutomUI.Line();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.lblLineColor = new Telerik.WinControls.UI.RadLabel();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.label4 = new Telerik.WinControls.UI.RadLabel();
            this.pnlLineColor = new CutomUI.ctlColorSelector();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.cmbLStyle = new CutomUI.ImageComboBox();
            this.cmbLWeight = new CutomUI.ImageComboBox();
            this.chbSaveAsDefault = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.grpLine = new Telerik.WinControls.UI.RadGroupBox();
            this.office2010BlackTheme1 = new Telerik.WinControls.Themes.Office2010BlackTheme();
            this.pnlLabelTextColor = new CutomUI.ctlColorSelector();
            this.lblLabelTextColor = new Telerik.WinControls.UI.RadLabel();
            this.dtpVerticalValue = new Telerik.WinControls.UI.RadDateTimePicker();
            this.pnlLabelBackgroundColor = new CutomUI.ctlColorSelector();
            this.lblLabelBackgroundColor = new Telerik.WinControls.UI.RadLabel();
            this.chkShowValue = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLineColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            this.tlpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbSaveAsDefault)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLine)).BeginInit();
            this.grpLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblLabelTextColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLabelBackgroundColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(564, 7);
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
            this.cmdOK.Location = new System.Drawing.Point(487, 7);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(71, 23);
            this.cmdOK.TabIndex = 33;
            this.cmdOK.Text = "&OK";
            this.cmdOK.ThemeName = "VisualStudio2012Dark";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // lblLineColor
            // 
            this.lblLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLineColor.Location = new System.Drawing.Point(3, 6);
            this.lblLineColor.Name = "lblLineColor";
            this.lblLineColor.Size = new System.Drawing.Size(57, 18);
            this.lblLineColor.TabIndex = 36;
            this.lblLineColor.Text = "Line Color";
            this.lblLineColor.ThemeName = "VisualStudio2012Dark";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(3, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 18);
            this.label3.TabIndex = 38;
            this.label3.Text = "Line weight:";
            this.label3.ThemeName = "VisualStudio2012Dark";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(3, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 18);
            this.label4.TabIndex = 39;
            this.label4.Text = "Line style:";
            this.label4.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlLineColor
            // 
            this.pnlLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLineColor.BackColor = Color.White;
            this.pnlLineColor.Location = new System.Drawing.Point(439, 3);
            this.pnlLineColor.Name = "pnlLineColor";
            this.pnlLineColor.ShowBasicColors = true;
            this.pnlLineColor.ShowCustomColors = true;
            this.pnlLineColor.ShowProfessionalColors = true;
            this.pnlLineColor.ShowSystemColors = true;
            this.pnlLineColor.ShowWebColors = true;
            this.pnlLineColor.Size = new System.Drawing.Size(201, 24);
            this.pnlLineColor.TabIndex = 42;
            this.pnlLineColor.Value = System.Drawing.Color.White;
            // 
            // dtpVerticalValue
            // 
            this.dtpVerticalValue.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            this.dtpVerticalValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpVerticalValue.Location = new System.Drawing.Point(201, 3);
            this.dtpVerticalValue.Name = "dtpVerticalValue";
            this.dtpVerticalValue.Size = new System.Drawing.Size(164, 20);
            this.dtpVerticalValue.TabIndex = 3;
            this.dtpVerticalValue.TabStop = false;
            this.dtpVerticalValue.Text = "07-05-2017 20:00:15";
            this.dtpVerticalValue.Value = new System.DateTime(2017, 7, 5, 20, 0, 15, 0);
            this.dtpVerticalValue.ValueChanged += new System.EventHandler(this.dtpVerticalValue_ValueChanged);
            // 
            // tlpOptions
            // 
            this.tlpOptions.ColumnCount = 3;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOptions.Controls.Add(this.lblLabelTextColor, 0, 1);
            this.tlpOptions.Controls.Add(this.lblLineColor, 0, 0);
            this.tlpOptions.Controls.Add(this.label4, 0, 4);
            this.tlpOptions.Controls.Add(this.label3, 0, 3);
            this.tlpOptions.Controls.Add(this.cmbLStyle, 2, 4);
            this.tlpOptions.Controls.Add(this.cmbLWeight, 2, 3);
            this.tlpOptions.Controls.Add(this.pnlLineColor, 2, 0);
            this.tlpOptions.Controls.Add(this.chkShowValue, 0, 5);
            this.tlpOptions.Controls.Add(this.pnlLabelTextColor, 2, 1);
            this.tlpOptions.Controls.Add(this.pnlLabelBackgroundColor, 2, 2);
            this.tlpOptions.Controls.Add(this.lblLabelBackgroundColor, 0, 2);
            this.tlpOptions.Controls.Add(this.dtpVerticalValue, 2, 5);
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
            this.tlpOptions.Size = new System.Drawing.Size(643, 180);
            this.tlpOptions.TabIndex = 43;
            // 
            // cmbLStyle
            // 
            this.cmbLStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLStyle.Location = new System.Drawing.Point(439, 120);
            this.cmbLStyle.Name = "cmbLStyle";
            this.cmbLStyle.Size = new System.Drawing.Size(201, 21);
            this.cmbLStyle.TabIndex = 45;
            // 
            // cmbLWeight
            // 
            this.cmbLWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLWeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLWeight.Location = new System.Drawing.Point(439, 93);
            this.cmbLWeight.Name = "cmbLWeight";
            this.cmbLWeight.Size = new System.Drawing.Size(201, 21);
            this.cmbLWeight.TabIndex = 44;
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
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 202);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.Size = new System.Drawing.Size(647, 34);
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
            this.grpLine.Size = new System.Drawing.Size(647, 200);
            this.grpLine.TabIndex = 46;
            this.grpLine.TabStop = false;
            this.grpLine.Text = "Line";
            this.grpLine.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlLabelTextColor
            // 
            this.pnlLabelTextColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLabelTextColor.BackColor = System.Drawing.Color.White;
            this.pnlLabelTextColor.Location = new System.Drawing.Point(439, 33);
            this.pnlLabelTextColor.Name = "pnlLabelTextColor";
            this.pnlLabelTextColor.ShowBasicColors = true;
            this.pnlLabelTextColor.ShowCustomColors = true;
            this.pnlLabelTextColor.ShowProfessionalColors = true;
            this.pnlLabelTextColor.ShowSystemColors = true;
            this.pnlLabelTextColor.ShowWebColors = true;
            this.pnlLabelTextColor.Size = new System.Drawing.Size(201, 24);
            this.pnlLabelTextColor.TabIndex = 56;
            this.pnlLabelTextColor.Value = System.Drawing.Color.White;
            // 
            // lblLabelTextColor
            // 
            this.lblLabelTextColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLabelTextColor.Location = new System.Drawing.Point(3, 36);
            this.lblLabelTextColor.Name = "lblLabelTextColor";
            this.lblLabelTextColor.Size = new System.Drawing.Size(87, 18);
            this.lblLabelTextColor.TabIndex = 57;
            this.lblLabelTextColor.Text = "Label Text Color";
            this.lblLabelTextColor.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlLabelBackgroundColor
            // 
            this.pnlLabelBackgroundColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLabelBackgroundColor.BackColor = System.Drawing.Color.White;
            this.pnlLabelBackgroundColor.Location = new System.Drawing.Point(439, 63);
            this.pnlLabelBackgroundColor.Name = "pnlLabelBackgroundColor";
            this.pnlLabelBackgroundColor.ShowBasicColors = true;
            this.pnlLabelBackgroundColor.ShowCustomColors = true;
            this.pnlLabelBackgroundColor.ShowProfessionalColors = true;
            this.pnlLabelBackgroundColor.ShowSystemColors = true;
            this.pnlLabelBackgroundColor.ShowWebColors = true;
            this.pnlLabelBackgroundColor.Size = new System.Drawing.Size(201, 24);
            this.pnlLabelBackgroundColor.TabIndex = 58;
            this.pnlLabelBackgroundColor.Value = System.Drawing.Color.White;
            // 
            // lblLabelBackgroundColor
            // 
            this.lblLabelBackgroundColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLabelBackgroundColor.Location = new System.Drawing.Point(3, 66);
            this.lblLabelBackgroundColor.Name = "lblLabelBackgroundColor";
            this.lblLabelBackgroundColor.Size = new System.Drawing.Size(126, 18);
            this.lblLabelBackgroundColor.TabIndex = 59;
            this.lblLabelBackgroundColor.Text = "Label Background Color";
            this.lblLabelBackgroundColor.ThemeName = "VisualStudio2012Dark";
            // 
            // chkShowValue
            // 
            this.chkShowValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowValue.Location = new System.Drawing.Point(6, 153);
            this.chkShowValue.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkShowValue.Name = "chbShowHorizontalValue";
            this.chkShowValue.Size = new System.Drawing.Size(78, 18);
            this.chkShowValue.TabIndex = 50;
            this.chkShowValue.Text = "Show Value";
            this.chkShowValue.ThemeName = "VisualStudio2012Dark";
            // 
            // VerticalLinePropertiesDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(647, 236);
            this.Controls.Add(this.grpLine);
            this.Controls.Add(this.pnlOkCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerticalLinePropertiesDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Line Properties";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTrendlineProps_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLineColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbSaveAsDefault)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            this.pnlOkCancel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpLine)).EndInit();
            this.grpLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblLabelTextColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLabelBackgroundColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
