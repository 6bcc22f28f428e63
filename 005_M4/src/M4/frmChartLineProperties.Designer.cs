namespace M4
{
    partial class frmChartLineProperties
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChartLineProperties));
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
            this.label8 = new Telerik.WinControls.UI.RadLabel();
            this.cmbLeftTip = new CutomUI.ImageComboBox();
            this.cmbRightTip = new CutomUI.ImageComboBox();
            this.cmbLStyle = new CutomUI.ImageComboBox();
            this.cmbLWeight = new CutomUI.ImageComboBox();
            this.chbInfinite = new Telerik.WinControls.UI.RadCheckBox();
            this.cmbValuePosition = new Telerik.WinControls.UI.RadDropDownList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPercent = new Telerik.WinControls.UI.RadSpinEditor();
            this.txtValue = new Telerik.WinControls.UI.RadSpinEditor();
            this.label7 = new Telerik.WinControls.UI.RadLabel();
            this.dtpVerticalValue = new Telerik.WinControls.UI.RadDateTimePicker();
            this.chbShowHorizontalValue = new Telerik.WinControls.UI.RadCheckBox();
            this.tlpLeftTip = new System.Windows.Forms.TableLayoutPanel();
            this.chkDisplayLeftTipOnYAxis = new Telerik.WinControls.UI.RadCheckBox();
            this.chbShowLeftTip = new Telerik.WinControls.UI.RadCheckBox();
            this.tlpRigthTip = new System.Windows.Forms.TableLayoutPanel();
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
            this.chbUseForAllLines = new Telerik.WinControls.UI.RadCheckBox();
            this.txtText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.ctlDisplayLeftTipOnYAxisTextColor = new CutomUI.ctlColorSelector();
            this.ctlDisplayRigthTipOnYAxisTextColor = new CutomUI.ctlColorSelector();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label6)).BeginInit();
            this.tlpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbInfinite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValuePosition)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVerticalValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowHorizontalValue)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.chbUseForAllLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtText)).BeginInit();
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
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 18);
            this.label1.TabIndex = 36;
            this.label1.Text = "Color:";
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(3, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 18);
            this.label2.TabIndex = 37;
            this.label2.Text = "Infinite:";
            this.label2.ThemeName = "VisualStudio2012Dark";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(3, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 18);
            this.label3.TabIndex = 38;
            this.label3.Text = "Line weight:";
            this.label3.ThemeName = "VisualStudio2012Dark";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(3, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 18);
            this.label4.TabIndex = 39;
            this.label4.Text = "Line style:";
            this.label4.ThemeName = "VisualStudio2012Dark";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(3, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 18);
            this.label5.TabIndex = 40;
            this.label5.Text = "Left tip:";
            this.label5.ThemeName = "VisualStudio2012Dark";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Location = new System.Drawing.Point(3, 139);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 18);
            this.label6.TabIndex = 41;
            this.label6.Text = "Right tip:";
            this.label6.ThemeName = "VisualStudio2012Dark";
            // 
            // btnColor
            // 
            this.btnColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColor.BackColor = System.Drawing.Color.White;
            this.btnColor.Location = new System.Drawing.Point(439, 3);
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
            this.tlpOptions.Controls.Add(this.label8, 0, 7);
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
            this.tlpOptions.Controls.Add(this.cmbValuePosition, 2, 7);
            this.tlpOptions.Controls.Add(this.tableLayoutPanel1, 2, 6);
            this.tlpOptions.Controls.Add(this.chbShowHorizontalValue, 0, 6);
            this.tlpOptions.Controls.Add(this.tlpLeftTip, 1, 4);
            this.tlpOptions.Controls.Add(this.tlpRigthTip, 1, 5);
            this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOptions.Location = new System.Drawing.Point(2, 18);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 8;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOptions.Size = new System.Drawing.Size(643, 234);
            this.tlpOptions.TabIndex = 43;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.Location = new System.Drawing.Point(3, 205);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 18);
            this.label8.TabIndex = 53;
            this.label8.Text = "Text Position:";
            this.label8.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbLeftTip
            // 
            this.cmbLeftTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLeftTip.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLeftTip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLeftTip.Location = new System.Drawing.Point(439, 111);
            this.cmbLeftTip.Name = "cmbLeftTip";
            this.cmbLeftTip.Size = new System.Drawing.Size(201, 21);
            this.cmbLeftTip.TabIndex = 46;
            // 
            // cmbRightTip
            // 
            this.cmbRightTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRightTip.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRightTip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRightTip.Location = new System.Drawing.Point(439, 138);
            this.cmbRightTip.Name = "cmbRightTip";
            this.cmbRightTip.Size = new System.Drawing.Size(201, 21);
            this.cmbRightTip.TabIndex = 47;
            // 
            // cmbLStyle
            // 
            this.cmbLStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLStyle.Location = new System.Drawing.Point(439, 84);
            this.cmbLStyle.Name = "cmbLStyle";
            this.cmbLStyle.Size = new System.Drawing.Size(201, 21);
            this.cmbLStyle.TabIndex = 45;
            // 
            // cmbLWeight
            // 
            this.cmbLWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLWeight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLWeight.Location = new System.Drawing.Point(439, 57);
            this.cmbLWeight.Name = "cmbLWeight";
            this.cmbLWeight.Size = new System.Drawing.Size(201, 21);
            this.cmbLWeight.TabIndex = 44;
            // 
            // chbInfinite
            // 
            this.chbInfinite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbInfinite.Location = new System.Drawing.Point(625, 33);
            this.chbInfinite.Name = "chbInfinite";
            this.chbInfinite.Size = new System.Drawing.Size(15, 15);
            this.chbInfinite.TabIndex = 43;
            this.chbInfinite.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbValuePosition
            // 
            this.cmbValuePosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbValuePosition.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbValuePosition.Location = new System.Drawing.Point(437, 197);
            this.cmbValuePosition.Name = "cmbValuePosition";
            this.cmbValuePosition.Size = new System.Drawing.Size(203, 20);
            this.cmbValuePosition.TabIndex = 51;
            this.cmbValuePosition.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.txtPercent, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtValue, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label7, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.dtpVerticalValue, 3, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(439, 165);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(201, 26);
            this.tableLayoutPanel1.TabIndex = 52;
            // 
            // txtPercent
            // 
            this.txtPercent.DecimalPlaces = 1;
            this.txtPercent.Location = new System.Drawing.Point(114, 3);
            this.txtPercent.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtPercent.Name = "txtPercent";
            this.txtPercent.NullableValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtPercent.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtPercent.Size = new System.Drawing.Size(66, 24);
            this.txtPercent.TabIndex = 1;
            this.txtPercent.TabStop = false;
            this.txtPercent.ThemeName = "VisualStudio2012Dark";
            this.txtPercent.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // txtValue
            // 
            this.txtValue.DecimalPlaces = 5;
            this.txtValue.Location = new System.Drawing.Point(3, 3);
            this.txtValue.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.txtValue.Minimum = new decimal(new int[] {
            1215752192,
            23,
            0,
            -2147483648});
            this.txtValue.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtValue.Name = "txtValue";
            this.txtValue.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtValue.Size = new System.Drawing.Size(105, 24);
            this.txtValue.TabIndex = 0;
            this.txtValue.TabStop = false;
            this.txtValue.ThemeName = "VisualStudio2012Dark";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Location = new System.Drawing.Point(183, 6);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 18);
            this.label7.TabIndex = 2;
            this.label7.Text = "%";
            this.label7.ThemeName = "VisualStudio2012Dark";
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
            // chbShowHorizontalValue
            // 
            this.chbShowHorizontalValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chbShowHorizontalValue.Location = new System.Drawing.Point(6, 169);
            this.chbShowHorizontalValue.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chbShowHorizontalValue.Name = "chbShowHorizontalValue";
            this.chbShowHorizontalValue.Size = new System.Drawing.Size(78, 18);
            this.chbShowHorizontalValue.TabIndex = 50;
            this.chbShowHorizontalValue.Text = "Show Value";
            this.chbShowHorizontalValue.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpLeftTip
            // 
            this.tlpLeftTip.ColumnCount = 3;
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLeftTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftTip.Controls.Add(this.chkDisplayLeftTipOnYAxis, 0, 0);
            this.tlpLeftTip.Controls.Add(this.chbShowLeftTip, 0, 0);
            this.tlpLeftTip.Controls.Add(this.ctlDisplayLeftTipOnYAxisTextColor, 2, 0);
            this.tlpLeftTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLeftTip.Location = new System.Drawing.Point(87, 108);
            this.tlpLeftTip.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLeftTip.Name = "tlpLeftTip";
            this.tlpLeftTip.RowCount = 1;
            this.tlpLeftTip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftTip.Size = new System.Drawing.Size(347, 27);
            this.tlpLeftTip.TabIndex = 54;
            // 
            // chkDisplayLeftTipOnYAxis
            // 
            this.chkDisplayLeftTipOnYAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisplayLeftTipOnYAxis.Location = new System.Drawing.Point(87, 4);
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
            // 
            // tlpRigthTip
            // 
            this.tlpRigthTip.ColumnCount = 3;
            this.tlpRigthTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpRigthTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpRigthTip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRigthTip.Controls.Add(this.ctlDisplayRigthTipOnYAxisTextColor, 2, 0);
            this.tlpRigthTip.Controls.Add(this.chkDisplayRightTipOnYAxis, 1, 0);
            this.tlpRigthTip.Controls.Add(this.chbShowRightTip, 0, 0);
            this.tlpRigthTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpRigthTip.Location = new System.Drawing.Point(87, 135);
            this.tlpRigthTip.Margin = new System.Windows.Forms.Padding(0);
            this.tlpRigthTip.Name = "tlpRigthTip";
            this.tlpRigthTip.RowCount = 1;
            this.tlpRigthTip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRigthTip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRigthTip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpRigthTip.Size = new System.Drawing.Size(347, 27);
            this.tlpRigthTip.TabIndex = 55;
            // 
            // chkDisplayRightTipOnYAxis
            // 
            this.chkDisplayRightTipOnYAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDisplayRightTipOnYAxis.Location = new System.Drawing.Point(87, 4);
            this.chkDisplayRightTipOnYAxis.Name = "chkDisplayRightTipOnYAxis";
            this.chkDisplayRightTipOnYAxis.Size = new System.Drawing.Size(107, 18);
            this.chkDisplayRightTipOnYAxis.TabIndex = 50;
            this.chkDisplayRightTipOnYAxis.Text = "Display On Y Axis";
            this.chkDisplayRightTipOnYAxis.ThemeName = "VisualStudio2012Dark";
            // 
            // chbShowRightTip
            // 
            this.chbShowRightTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chbShowRightTip.Location = new System.Drawing.Point(3, 4);
            this.chbShowRightTip.Name = "chbShowRightTip";
            this.chbShowRightTip.Size = new System.Drawing.Size(78, 18);
            this.chbShowRightTip.TabIndex = 49;
            this.chbShowRightTip.Text = "Show Value";
            this.chbShowRightTip.ThemeName = "VisualStudio2012Dark";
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
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 465);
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
            this.grpLine.Size = new System.Drawing.Size(647, 254);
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
            this.grpFont.Location = new System.Drawing.Point(0, 254);
            this.grpFont.Name = "grpFont";
            this.grpFont.Size = new System.Drawing.Size(647, 104);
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
            this.tlpFont.Size = new System.Drawing.Size(643, 84);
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
            this.cmbFonts.Location = new System.Drawing.Point(439, 3);
            this.cmbFonts.Name = "cmbFonts";
            this.cmbFonts.Size = new System.Drawing.Size(201, 21);
            this.cmbFonts.TabIndex = 57;
            // 
            // txtTextSize
            // 
            this.txtTextSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTextSize.Location = new System.Drawing.Point(520, 30);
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
            this.tableLayoutPanel2.Location = new System.Drawing.Point(457, 60);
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
            // chbUseForAllLines
            // 
            this.chbUseForAllLines.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chbUseForAllLines.Location = new System.Drawing.Point(492, 440);
            this.chbUseForAllLines.Name = "chbUseForAllLines";
            this.chbUseForAllLines.Size = new System.Drawing.Size(153, 18);
            this.chbUseForAllLines.TabIndex = 48;
            this.chbUseForAllLines.Text = "Use this format for all lines";
            this.chbUseForAllLines.ThemeName = "VisualStudio2012Dark";
            // 
            // txtText
            // 
            this.txtText.AcceptsReturn = true;
            this.txtText.AutoScroll = true;
            this.txtText.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtText.Location = new System.Drawing.Point(0, 358);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(647, 78);
            this.txtText.TabIndex = 49;
            // 
            // ctlDisplayLeftTipOnYAxisTextColor
            // 
            this.ctlDisplayLeftTipOnYAxisTextColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ctlDisplayLeftTipOnYAxisTextColor.BackColor = System.Drawing.Color.White;
            this.ctlDisplayLeftTipOnYAxisTextColor.Location = new System.Drawing.Point(200, 4);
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
            // ctlDisplayRigthTipOnYAxisTextColor
            // 
            this.ctlDisplayRigthTipOnYAxisTextColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ctlDisplayRigthTipOnYAxisTextColor.BackColor = System.Drawing.Color.White;
            this.ctlDisplayRigthTipOnYAxisTextColor.Location = new System.Drawing.Point(200, 4);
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
            // frmChartLineProperties
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(647, 499);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.chbUseForAllLines);
            this.Controls.Add(this.grpFont);
            this.Controls.Add(this.grpLine);
            this.Controls.Add(this.pnlOkCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChartLineProperties";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Line Properties";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTrendlineProps_FormClosing);
            this.Load += new System.EventHandler(this.frmTrendlineProps_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbInfinite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValuePosition)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpVerticalValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowHorizontalValue)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.chbUseForAllLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal Telerik.WinControls.UI.RadButton cmdCancel;
        public CutomUI.Line _Line1_1;
        internal Telerik.WinControls.UI.RadButton cmdOK;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadLabel label2;
        private Telerik.WinControls.UI.RadLabel label3;
        private Telerik.WinControls.UI.RadLabel label4;
        private Telerik.WinControls.UI.RadLabel label5;
        private Telerik.WinControls.UI.RadLabel label6;
        private CutomUI.ctlColorSelector btnColor;
        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private Telerik.WinControls.UI.RadCheckBox chbShowLeftTip;
        private CutomUI.ImageComboBox cmbLeftTip;
        private Telerik.WinControls.UI.RadCheckBox chbShowRightTip;
        private CutomUI.ImageComboBox cmbRightTip;
        private CutomUI.ImageComboBox cmbLStyle;
        private CutomUI.ImageComboBox cmbLWeight;
        private Telerik.WinControls.UI.RadCheckBox chbInfinite;
        private Telerik.WinControls.UI.RadCheckBox chbSaveAsDefault;
        private System.Windows.Forms.Panel pnlOkCancel;
        private Telerik.WinControls.UI.RadCheckBox chbShowHorizontalValue;
        private Telerik.WinControls.UI.RadDropDownList cmbValuePosition;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadSpinEditor txtPercent;
        private Telerik.WinControls.UI.RadSpinEditor txtValue;
        private Telerik.WinControls.UI.RadLabel label7;
        private Telerik.WinControls.UI.RadLabel label8;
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
        private Telerik.WinControls.UI.RadCheckBox chbUseForAllLines;
        private Telerik.WinControls.UI.RadTextBoxControl txtText;
        public Telerik.WinControls.UI.RadDateTimePicker dtpVerticalValue;
        private System.Windows.Forms.TableLayoutPanel tlpLeftTip;
        private System.Windows.Forms.TableLayoutPanel tlpRigthTip;
        private Telerik.WinControls.UI.RadCheckBox chkDisplayLeftTipOnYAxis;
        private Telerik.WinControls.UI.RadCheckBox chkDisplayRightTipOnYAxis;
        private CutomUI.ctlColorSelector ctlDisplayLeftTipOnYAxisTextColor;
        private CutomUI.ctlColorSelector ctlDisplayRigthTipOnYAxisTextColor;
    }
}
