namespace M4 {
    partial class LevelLinePropertiesDialog {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal Telerik.WinControls.UI.RadButton cmdCancel;
        public CutomUI.Line _Line1_1;
        internal Telerik.WinControls.UI.RadButton cmdOK;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadLabel label3;
        private Telerik.WinControls.UI.RadLabel label4;
        private CutomUI.ctlColorSelector btnColor;
        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private CutomUI.ImageComboBox cmbLStyle;
        private CutomUI.ImageComboBox cmbLWeight;
        private Telerik.WinControls.UI.RadCheckBox chbSaveAsDefault;
        private System.Windows.Forms.Panel pnlOkCancel;
        private Telerik.WinControls.UI.RadGroupBox grpLine;
        private Telerik.WinControls.UI.RadGroupBox grpFont;
        private System.Windows.Forms.TableLayoutPanel tlpFont;
        private Telerik.WinControls.UI.RadLabel label10;
        private Telerik.WinControls.UI.RadLabel label9;
        private CutomUI.ImageComboBox cmbFonts;
        private Telerik.WinControls.UI.RadSpinEditor txtTextSize;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Telerik.WinControls.UI.RadCheckBox chbUnderline;
        private Telerik.WinControls.UI.RadCheckBox chbItalic;
        private Telerik.WinControls.UI.RadCheckBox chbBold;
        private Telerik.WinControls.Themes.Office2010BlackTheme office2010BlackTheme1;
        private System.Windows.Forms.TableLayoutPanel tlpLeftTip;
        private Telerik.WinControls.UI.RadCheckBox chkDisplayLeftTipOnYAxis;
        private CutomUI.ctlColorSelector ctlDisplayLeftTipOnYAxisTextColor;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LevelLinePropertiesDialog));
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this._Line1_1 = new CutomUI.Line();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.label4 = new Telerik.WinControls.UI.RadLabel();
            this.btnColor = new CutomUI.ctlColorSelector();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.cmbLStyle = new CutomUI.ImageComboBox();
            this.cmbLWeight = new CutomUI.ImageComboBox();
            this.tlpLeftTip = new System.Windows.Forms.TableLayoutPanel();
            this.ctlDisplayLeftTipOnYAxisTextColor = new CutomUI.ctlColorSelector();
            this.chkDisplayLeftTipOnYAxis = new Telerik.WinControls.UI.RadCheckBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            this.tlpOptions.SuspendLayout();
            this.tlpLeftTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayLeftTipOnYAxis)).BeginInit();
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
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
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
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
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
            this.label1.Size = new System.Drawing.Size(36, 18);
            this.label1.TabIndex = 36;
            this.label1.Text = "Color:";
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(3, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 18);
            this.label3.TabIndex = 38;
            this.label3.Text = "Line weight:";
            this.label3.ThemeName = "VisualStudio2012Dark";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(3, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 18);
            this.label4.TabIndex = 39;
            this.label4.Text = "Line style:";
            this.label4.ThemeName = "VisualStudio2012Dark";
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
            this.tlpOptions.Controls.Add(this.label4, 0, 2);
            this.tlpOptions.Controls.Add(this.label3, 0, 1);
            this.tlpOptions.Controls.Add(this.cmbLStyle, 2, 2);
            this.tlpOptions.Controls.Add(this.cmbLWeight, 2, 1);
            this.tlpOptions.Controls.Add(this.btnColor, 2, 0);
            this.tlpOptions.Controls.Add(this.tlpLeftTip, 0, 3);
            this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOptions.Location = new System.Drawing.Point(2, 18);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 4;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOptions.Size = new System.Drawing.Size(613, 115);
            this.tlpOptions.TabIndex = 43;
            // 
            // cmbLStyle
            // 
            this.cmbLStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLStyle.Location = new System.Drawing.Point(409, 60);
            this.cmbLStyle.Name = "cmbLStyle";
            this.cmbLStyle.Size = new System.Drawing.Size(201, 21);
            this.cmbLStyle.TabIndex = 45;
            // 
            // cmbLWeight
            // 
            this.cmbLWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLWeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLWeight.Location = new System.Drawing.Point(409, 33);
            this.cmbLWeight.Name = "cmbLWeight";
            this.cmbLWeight.Size = new System.Drawing.Size(201, 21);
            this.cmbLWeight.TabIndex = 44;
            // 
            // tlpLeftTip
            // 
            this.tlpLeftTip.ColumnCount = 4;
            this.tlpOptions.SetColumnSpan(this.tlpLeftTip, 2);
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.526316F));
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 64.73684F));
            this.tlpLeftTip.Controls.Add(this.ctlDisplayLeftTipOnYAxisTextColor, 2, 0);
            this.tlpLeftTip.Controls.Add(this.chkDisplayLeftTipOnYAxis, 0, 0);
            this.tlpLeftTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLeftTip.Location = new System.Drawing.Point(0, 84);
            this.tlpLeftTip.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLeftTip.Name = "tlpLeftTip";
            this.tlpLeftTip.RowCount = 1;
            this.tlpLeftTip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftTip.Size = new System.Drawing.Size(406, 31);
            this.tlpLeftTip.TabIndex = 54;
            // 
            // ctlDisplayLeftTipOnYAxisTextColor
            // 
            this.ctlDisplayLeftTipOnYAxisTextColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ctlDisplayLeftTipOnYAxisTextColor.BackColor = System.Drawing.Color.White;
            this.ctlDisplayLeftTipOnYAxisTextColor.Location = new System.Drawing.Point(136, 6);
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
            // chkDisplayLeftTipOnYAxis
            // 
            this.chkDisplayLeftTipOnYAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisplayLeftTipOnYAxis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDisplayLeftTipOnYAxis.Location = new System.Drawing.Point(3, 6);
            this.chkDisplayLeftTipOnYAxis.Name = "chkDisplayLeftTipOnYAxis";
            this.chkDisplayLeftTipOnYAxis.Size = new System.Drawing.Size(107, 18);
            this.chkDisplayLeftTipOnYAxis.TabIndex = 49;
            this.chkDisplayLeftTipOnYAxis.Text = "Display On Y Axis";
            this.chkDisplayLeftTipOnYAxis.ThemeName = "VisualStudio2012Dark";
            this.chkDisplayLeftTipOnYAxis.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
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
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 241);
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
            this.grpLine.Size = new System.Drawing.Size(617, 135);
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
            this.grpFont.Location = new System.Drawing.Point(0, 135);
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
            // LevelLinePropertiesDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(617, 275);
            this.Controls.Add(this.grpFont);
            this.Controls.Add(this.grpLine);
            this.Controls.Add(this.pnlOkCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LevelsLinePropertiesDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Line Properties";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTrendlineProps_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            this.tlpLeftTip.ResumeLayout(false);
            this.tlpLeftTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayLeftTipOnYAxis)).EndInit();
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

        #endregion
    }
}
