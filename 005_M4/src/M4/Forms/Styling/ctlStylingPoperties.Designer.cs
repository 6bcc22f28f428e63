namespace M4.Forms.Styling
{
    partial class ctlStylingPoperties
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.numLeftWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.ctlColorLeft = new CutomUI.ctlColorSelector();
            this.chbUnderline = new Telerik.WinControls.UI.RadCheckBox();
            this.chbItalic = new Telerik.WinControls.UI.RadCheckBox();
            this.chbBold = new Telerik.WinControls.UI.RadCheckBox();
            this.txtTextSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.chbDrawBorder = new Telerik.WinControls.UI.RadCheckBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.numRightWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.ctlColorRight = new CutomUI.ctlColorSelector();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.btnFontColor = new CutomUI.ctlColorSelector();
            this.btnBackColor = new CutomUI.ctlColorSelector();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.cmbValueFormatting = new Telerik.WinControls.UI.RadDropDownList();
            this.label9 = new Telerik.WinControls.UI.RadLabel();
            this.label10 = new Telerik.WinControls.UI.RadLabel();
            this.cmbFonts = new CutomUI.ImageComboBox();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.numBotWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.ctlColorBottom = new CutomUI.ctlColorSelector();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.numTopWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.ctlColorTop = new CutomUI.ctlColorSelector();
            this.tlpValueFormatting = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFormatValues = new System.Windows.Forms.TableLayoutPanel();
            this.numValue1 = new Telerik.WinControls.UI.RadSpinEditor();
            this.numValue2 = new Telerik.WinControls.UI.RadSpinEditor();
            this.tlpText = new System.Windows.Forms.TableLayoutPanel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBorder = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLeftWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbUnderline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbItalic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTextSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbDrawBorder)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRightWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValueFormatting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBotWidth)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTopWidth)).BeginInit();
            this.tlpValueFormatting.SuspendLayout();
            this.tlpFormatValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue2)).BeginInit();
            this.tlpText.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tlpBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel7.Controls.Add(this.numLeftWidth, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.ctlColorLeft, 0, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(293, 25);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(85, 30);
            this.tableLayoutPanel7.TabIndex = 68;
            // 
            // numLeftWidth
            // 
            this.numLeftWidth.AutoSize = false;
            this.numLeftWidth.DecimalPlaces = 2;
            this.numLeftWidth.Dock = System.Windows.Forms.DockStyle.Top;
            this.numLeftWidth.Location = new System.Drawing.Point(34, 0);
            this.numLeftWidth.Margin = new System.Windows.Forms.Padding(0);
            this.numLeftWidth.Name = "numLeftWidth";
            this.numLeftWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numLeftWidth.Size = new System.Drawing.Size(51, 27);
            this.numLeftWidth.TabIndex = 13;
            this.numLeftWidth.TabStop = false;
            this.numLeftWidth.ThemeName = "VisualStudio2012Dark";
            // 
            // ctlColorLeft
            // 
            this.ctlColorLeft.BackColor = System.Drawing.Color.White;
            this.ctlColorLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlColorLeft.Location = new System.Drawing.Point(5, 0);
            this.ctlColorLeft.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.ctlColorLeft.Name = "ctlColorLeft";
            this.ctlColorLeft.ShowBasicColors = true;
            this.ctlColorLeft.ShowCustomColors = true;
            this.ctlColorLeft.ShowProfessionalColors = true;
            this.ctlColorLeft.ShowSystemColors = true;
            this.ctlColorLeft.ShowWebColors = true;
            this.ctlColorLeft.Size = new System.Drawing.Size(29, 27);
            this.ctlColorLeft.TabIndex = 9;
            this.ctlColorLeft.Value = System.Drawing.Color.White;
            // 
            // chbUnderline
            // 
            this.chbUnderline.AutoSize = false;
            this.chbUnderline.Dock = System.Windows.Forms.DockStyle.Top;
            this.chbUnderline.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbUnderline.Location = new System.Drawing.Point(286, 28);
            this.chbUnderline.Name = "chbUnderline";
            this.chbUnderline.Size = new System.Drawing.Size(54, 24);
            this.chbUnderline.TabIndex = 51;
            this.chbUnderline.Text = "U";
            this.chbUnderline.ThemeName = "VisualStudio2012Dark";
            // 
            // chbItalic
            // 
            this.chbItalic.AutoSize = false;
            this.chbItalic.Dock = System.Windows.Forms.DockStyle.Top;
            this.chbItalic.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbItalic.Location = new System.Drawing.Point(249, 28);
            this.chbItalic.Name = "chbItalic";
            this.chbItalic.Size = new System.Drawing.Size(31, 24);
            this.chbItalic.TabIndex = 50;
            this.chbItalic.Text = "I";
            this.chbItalic.ThemeName = "VisualStudio2012Dark";
            // 
            // chbBold
            // 
            this.chbBold.AutoSize = false;
            this.chbBold.Dock = System.Windows.Forms.DockStyle.Top;
            this.chbBold.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbBold.Location = new System.Drawing.Point(207, 28);
            this.chbBold.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.chbBold.Name = "chbBold";
            this.chbBold.Size = new System.Drawing.Size(36, 24);
            this.chbBold.TabIndex = 49;
            this.chbBold.Text = "B";
            this.chbBold.ThemeName = "VisualStudio2012Dark";
            // 
            // txtTextSize
            // 
            this.txtTextSize.AutoSize = false;
            this.txtTextSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTextSize.Location = new System.Drawing.Point(163, 28);
            this.txtTextSize.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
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
            this.txtTextSize.Size = new System.Drawing.Size(43, 24);
            this.txtTextSize.TabIndex = 58;
            this.txtTextSize.TabStop = false;
            this.txtTextSize.ThemeName = "VisualStudio2012Dark";
            this.txtTextSize.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // chbDrawBorder
            // 
            this.chbDrawBorder.AutoSize = false;
            this.chbDrawBorder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbDrawBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.chbDrawBorder.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbDrawBorder.Location = new System.Drawing.Point(3, 28);
            this.chbDrawBorder.Name = "chbDrawBorder";
            this.chbDrawBorder.Size = new System.Drawing.Size(37, 24);
            this.chbDrawBorder.TabIndex = 64;
            this.chbDrawBorder.ThemeName = "VisualStudio2012Dark";
            this.chbDrawBorder.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel6.Controls.Add(this.numRightWidth, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.ctlColorRight, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(208, 25);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(85, 30);
            this.tableLayoutPanel6.TabIndex = 69;
            // 
            // numRightWidth
            // 
            this.numRightWidth.AutoSize = false;
            this.numRightWidth.DecimalPlaces = 2;
            this.numRightWidth.Dock = System.Windows.Forms.DockStyle.Top;
            this.numRightWidth.Location = new System.Drawing.Point(34, 0);
            this.numRightWidth.Margin = new System.Windows.Forms.Padding(0);
            this.numRightWidth.Name = "numRightWidth";
            this.numRightWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numRightWidth.Size = new System.Drawing.Size(51, 27);
            this.numRightWidth.TabIndex = 12;
            this.numRightWidth.TabStop = false;
            this.numRightWidth.ThemeName = "VisualStudio2012Dark";
            // 
            // ctlColorRight
            // 
            this.ctlColorRight.BackColor = System.Drawing.Color.White;
            this.ctlColorRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlColorRight.Location = new System.Drawing.Point(5, 0);
            this.ctlColorRight.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.ctlColorRight.Name = "ctlColorRight";
            this.ctlColorRight.ShowBasicColors = true;
            this.ctlColorRight.ShowCustomColors = true;
            this.ctlColorRight.ShowProfessionalColors = true;
            this.ctlColorRight.ShowSystemColors = true;
            this.ctlColorRight.ShowWebColors = true;
            this.ctlColorRight.Size = new System.Drawing.Size(29, 26);
            this.ctlColorRight.TabIndex = 8;
            this.ctlColorRight.Value = System.Drawing.Color.White;
            // 
            // radLabel10
            // 
            this.radLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel10.Location = new System.Drawing.Point(296, 3);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(79, 18);
            this.radLabel10.TabIndex = 66;
            this.radLabel10.Text = "Left";
            this.radLabel10.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel9
            // 
            this.radLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel9.Location = new System.Drawing.Point(211, 3);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(79, 18);
            this.radLabel9.TabIndex = 66;
            this.radLabel9.Text = "Right";
            this.radLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel8
            // 
            this.radLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel8.Location = new System.Drawing.Point(128, 3);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(77, 18);
            this.radLabel8.TabIndex = 66;
            this.radLabel8.Text = "Top";
            this.radLabel8.ThemeName = "VisualStudio2012Dark";
            // 
            // btnFontColor
            // 
            this.btnFontColor.BackColor = System.Drawing.Color.White;
            this.btnFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnFontColor.Location = new System.Drawing.Point(347, 30);
            this.btnFontColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.ShowBasicColors = true;
            this.btnFontColor.ShowCustomColors = true;
            this.btnFontColor.ShowProfessionalColors = true;
            this.btnFontColor.ShowSystemColors = true;
            this.btnFontColor.ShowWebColors = true;
            this.btnFontColor.Size = new System.Drawing.Size(28, 20);
            this.btnFontColor.TabIndex = 60;
            this.btnFontColor.Value = System.Drawing.Color.White;
            // 
            // btnBackColor
            // 
            this.btnBackColor.BackColor = System.Drawing.Color.White;
            this.btnBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnBackColor.Location = new System.Drawing.Point(383, 30);
            this.btnBackColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.ShowBasicColors = true;
            this.btnBackColor.ShowCustomColors = true;
            this.btnBackColor.ShowProfessionalColors = true;
            this.btnBackColor.ShowSystemColors = true;
            this.btnBackColor.ShowWebColors = true;
            this.btnBackColor.Size = new System.Drawing.Size(28, 20);
            this.btnBackColor.TabIndex = 63;
            this.btnBackColor.Value = System.Drawing.Color.White;
            // 
            // radLabel6
            // 
            this.radLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel6.Location = new System.Drawing.Point(286, 3);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(54, 18);
            this.radLabel6.TabIndex = 63;
            this.radLabel6.Text = "Underline";
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel1.Location = new System.Drawing.Point(382, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(31, 18);
            this.radLabel1.TabIndex = 62;
            this.radLabel1.Text = "Bcgr";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel4.Location = new System.Drawing.Point(210, 3);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(33, 18);
            this.radLabel4.TabIndex = 61;
            this.radLabel4.Text = "Bold";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(346, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 18);
            this.label1.TabIndex = 61;
            this.label1.Text = "Color";
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel2.Location = new System.Drawing.Point(3, 3);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(119, 18);
            this.radLabel2.TabIndex = 59;
            this.radLabel2.Text = "Cell Value:";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbValueFormatting
            // 
            this.cmbValueFormatting.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbValueFormatting.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbValueFormatting.Location = new System.Drawing.Point(0, 28);
            this.cmbValueFormatting.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cmbValueFormatting.Name = "cmbValueFormatting";
            this.cmbValueFormatting.Size = new System.Drawing.Size(125, 20);
            this.cmbValueFormatting.TabIndex = 0;
            this.cmbValueFormatting.ThemeName = "VisualStudio2012Dark";
            this.cmbValueFormatting.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbValueFormatting_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.Location = new System.Drawing.Point(3, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(156, 18);
            this.label9.TabIndex = 54;
            this.label9.Text = "Font";
            this.label9.ThemeName = "VisualStudio2012Dark";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.Location = new System.Drawing.Point(165, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 18);
            this.label10.TabIndex = 55;
            this.label10.Text = "Size";
            this.label10.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbFonts
            // 
            this.cmbFonts.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbFonts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFonts.Location = new System.Drawing.Point(3, 28);
            this.cmbFonts.Name = "cmbFonts";
            this.cmbFonts.Size = new System.Drawing.Size(156, 21);
            this.cmbFonts.TabIndex = 57;
            // 
            // radLabel5
            // 
            this.radLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel5.Location = new System.Drawing.Point(249, 3);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(31, 18);
            this.radLabel5.TabIndex = 62;
            this.radLabel5.Text = "Italic";
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel3.Location = new System.Drawing.Point(3, 3);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(37, 18);
            this.radLabel3.TabIndex = 65;
            this.radLabel3.Text = "Border";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel7
            // 
            this.radLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel7.Location = new System.Drawing.Point(46, 3);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(76, 18);
            this.radLabel7.TabIndex = 66;
            this.radLabel7.Text = "Bottom";
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel4.Controls.Add(this.numBotWidth, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.ctlColorBottom, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(43, 25);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(82, 30);
            this.tableLayoutPanel4.TabIndex = 67;
            // 
            // numBotWidth
            // 
            this.numBotWidth.AutoSize = false;
            this.numBotWidth.DecimalPlaces = 2;
            this.numBotWidth.Dock = System.Windows.Forms.DockStyle.Top;
            this.numBotWidth.Location = new System.Drawing.Point(32, 0);
            this.numBotWidth.Margin = new System.Windows.Forms.Padding(0);
            this.numBotWidth.Name = "numBotWidth";
            this.numBotWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numBotWidth.Size = new System.Drawing.Size(50, 27);
            this.numBotWidth.TabIndex = 10;
            this.numBotWidth.TabStop = false;
            this.numBotWidth.ThemeName = "VisualStudio2012Dark";
            // 
            // ctlColorBottom
            // 
            this.ctlColorBottom.BackColor = System.Drawing.Color.White;
            this.ctlColorBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlColorBottom.Location = new System.Drawing.Point(5, 0);
            this.ctlColorBottom.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.ctlColorBottom.Name = "ctlColorBottom";
            this.ctlColorBottom.ShowBasicColors = true;
            this.ctlColorBottom.ShowCustomColors = true;
            this.ctlColorBottom.ShowProfessionalColors = true;
            this.ctlColorBottom.ShowSystemColors = true;
            this.ctlColorBottom.ShowWebColors = true;
            this.ctlColorBottom.Size = new System.Drawing.Size(27, 26);
            this.ctlColorBottom.TabIndex = 6;
            this.ctlColorBottom.Value = System.Drawing.Color.White;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel5.Controls.Add(this.numTopWidth, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.ctlColorTop, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(125, 25);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(83, 30);
            this.tableLayoutPanel5.TabIndex = 68;
            // 
            // numTopWidth
            // 
            this.numTopWidth.AutoSize = false;
            this.numTopWidth.DecimalPlaces = 2;
            this.numTopWidth.Dock = System.Windows.Forms.DockStyle.Top;
            this.numTopWidth.Location = new System.Drawing.Point(33, 0);
            this.numTopWidth.Margin = new System.Windows.Forms.Padding(0);
            this.numTopWidth.Name = "numTopWidth";
            this.numTopWidth.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numTopWidth.Size = new System.Drawing.Size(50, 27);
            this.numTopWidth.TabIndex = 11;
            this.numTopWidth.TabStop = false;
            this.numTopWidth.ThemeName = "VisualStudio2012Dark";
            // 
            // ctlColorTop
            // 
            this.ctlColorTop.BackColor = System.Drawing.Color.White;
            this.ctlColorTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlColorTop.Location = new System.Drawing.Point(5, 0);
            this.ctlColorTop.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.ctlColorTop.Name = "ctlColorTop";
            this.ctlColorTop.ShowBasicColors = true;
            this.ctlColorTop.ShowCustomColors = true;
            this.ctlColorTop.ShowProfessionalColors = true;
            this.ctlColorTop.ShowSystemColors = true;
            this.ctlColorTop.ShowWebColors = true;
            this.ctlColorTop.Size = new System.Drawing.Size(28, 26);
            this.ctlColorTop.TabIndex = 7;
            this.ctlColorTop.Value = System.Drawing.Color.White;
            // 
            // tlpValueFormatting
            // 
            this.tlpValueFormatting.ColumnCount = 2;
            this.tlpValueFormatting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tlpValueFormatting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpValueFormatting.Controls.Add(this.radLabel2, 0, 0);
            this.tlpValueFormatting.Controls.Add(this.cmbValueFormatting, 0, 1);
            this.tlpValueFormatting.Controls.Add(this.tlpFormatValues, 1, 1);
            this.tlpValueFormatting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpValueFormatting.Location = new System.Drawing.Point(0, 0);
            this.tlpValueFormatting.Margin = new System.Windows.Forms.Padding(0);
            this.tlpValueFormatting.Name = "tlpValueFormatting";
            this.tlpValueFormatting.RowCount = 2;
            this.tlpValueFormatting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpValueFormatting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tlpValueFormatting.Size = new System.Drawing.Size(197, 78);
            this.tlpValueFormatting.TabIndex = 67;
            // 
            // tlpFormatValues
            // 
            this.tlpFormatValues.ColumnCount = 1;
            this.tlpFormatValues.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFormatValues.Controls.Add(this.numValue1, 0, 0);
            this.tlpFormatValues.Controls.Add(this.numValue2, 0, 1);
            this.tlpFormatValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFormatValues.Location = new System.Drawing.Point(125, 25);
            this.tlpFormatValues.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFormatValues.Name = "tlpFormatValues";
            this.tlpFormatValues.RowCount = 2;
            this.tlpFormatValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFormatValues.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFormatValues.Size = new System.Drawing.Size(75, 53);
            this.tlpFormatValues.TabIndex = 60;
            // 
            // numValue1
            // 
            this.numValue1.DecimalPlaces = 10;
            this.numValue1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numValue1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numValue1.Location = new System.Drawing.Point(1, 3);
            this.numValue1.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.numValue1.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numValue1.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numValue1.Name = "numValue1";
            this.numValue1.Size = new System.Drawing.Size(74, 20);
            this.numValue1.TabIndex = 0;
            this.numValue1.TabStop = false;
            // 
            // numValue2
            // 
            this.numValue2.DecimalPlaces = 10;
            this.numValue2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numValue2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numValue2.Location = new System.Drawing.Point(1, 29);
            this.numValue2.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.numValue2.Maximum = new decimal(new int[] {
            1215752192,
            23,
            0,
            0});
            this.numValue2.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numValue2.Name = "numValue2";
            this.numValue2.Size = new System.Drawing.Size(74, 21);
            this.numValue2.TabIndex = 1;
            this.numValue2.TabStop = false;
            // 
            // tlpText
            // 
            this.tlpText.ColumnCount = 7;
            this.tlpText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tlpText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tlpText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tlpText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tlpText.Controls.Add(this.chbUnderline, 4, 1);
            this.tlpText.Controls.Add(this.label9, 0, 0);
            this.tlpText.Controls.Add(this.chbItalic, 3, 1);
            this.tlpText.Controls.Add(this.btnBackColor, 6, 1);
            this.tlpText.Controls.Add(this.chbBold, 2, 1);
            this.tlpText.Controls.Add(this.btnFontColor, 5, 1);
            this.tlpText.Controls.Add(this.txtTextSize, 1, 1);
            this.tlpText.Controls.Add(this.cmbFonts, 0, 1);
            this.tlpText.Controls.Add(this.label10, 1, 0);
            this.tlpText.Controls.Add(this.radLabel4, 2, 0);
            this.tlpText.Controls.Add(this.radLabel5, 3, 0);
            this.tlpText.Controls.Add(this.radLabel6, 4, 0);
            this.tlpText.Controls.Add(this.radLabel1, 6, 0);
            this.tlpText.Controls.Add(this.label1, 5, 0);
            this.tlpText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpText.Location = new System.Drawing.Point(197, 0);
            this.tlpText.Margin = new System.Windows.Forms.Padding(0);
            this.tlpText.Name = "tlpText";
            this.tlpText.RowCount = 2;
            this.tlpText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tlpText.Size = new System.Drawing.Size(415, 78);
            this.tlpText.TabIndex = 68;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 197F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 415F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.tlpMain.Controls.Add(this.tlpBorder, 2, 0);
            this.tlpMain.Controls.Add(this.tlpValueFormatting, 0, 0);
            this.tlpMain.Controls.Add(this.tlpText, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(985, 78);
            this.tlpMain.TabIndex = 69;
            // 
            // tlpBorder
            // 
            this.tlpBorder.ColumnCount = 5;
            this.tlpBorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tlpBorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tlpBorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 83F));
            this.tlpBorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpBorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpBorder.Controls.Add(this.chbDrawBorder, 0, 1);
            this.tlpBorder.Controls.Add(this.tableLayoutPanel7, 4, 1);
            this.tlpBorder.Controls.Add(this.radLabel3, 0, 0);
            this.tlpBorder.Controls.Add(this.radLabel10, 4, 0);
            this.tlpBorder.Controls.Add(this.tableLayoutPanel5, 2, 1);
            this.tlpBorder.Controls.Add(this.radLabel7, 1, 0);
            this.tlpBorder.Controls.Add(this.tableLayoutPanel4, 1, 1);
            this.tlpBorder.Controls.Add(this.radLabel9, 3, 0);
            this.tlpBorder.Controls.Add(this.tableLayoutPanel6, 3, 1);
            this.tlpBorder.Controls.Add(this.radLabel8, 2, 0);
            this.tlpBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBorder.Location = new System.Drawing.Point(612, 0);
            this.tlpBorder.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBorder.Name = "tlpBorder";
            this.tlpBorder.RowCount = 2;
            this.tlpBorder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpBorder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tlpBorder.Size = new System.Drawing.Size(373, 78);
            this.tlpBorder.TabIndex = 70;
            // 
            // ctlStylingPoperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.MaximumSize = new System.Drawing.Size(2000, 80);
            this.Name = "ctlStylingPoperties";
            this.Size = new System.Drawing.Size(985, 78);
            this.tableLayoutPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numLeftWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbUnderline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbItalic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTextSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbDrawBorder)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numRightWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValueFormatting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numBotWidth)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numTopWidth)).EndInit();
            this.tlpValueFormatting.ResumeLayout(false);
            this.tlpValueFormatting.PerformLayout();
            this.tlpFormatValues.ResumeLayout(false);
            this.tlpFormatValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numValue2)).EndInit();
            this.tlpText.ResumeLayout(false);
            this.tlpText.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tlpBorder.ResumeLayout(false);
            this.tlpBorder.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private Telerik.WinControls.UI.RadSpinEditor numLeftWidth;
        private CutomUI.ctlColorSelector ctlColorLeft;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private CutomUI.ctlColorSelector btnFontColor;
        private CutomUI.ctlColorSelector btnBackColor;
        public Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        public Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadCheckBox chbUnderline;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadCheckBox chbItalic;
        public Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadCheckBox chbBold;
        private Telerik.WinControls.UI.RadDropDownList cmbValueFormatting;
        public Telerik.WinControls.UI.RadLabel label9;
        private Telerik.WinControls.UI.RadSpinEditor txtTextSize;
        private Telerik.WinControls.UI.RadLabel label10;
        private CutomUI.ImageComboBox cmbFonts;
        public Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadCheckBox chbDrawBorder;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Telerik.WinControls.UI.RadSpinEditor numBotWidth;
        private CutomUI.ctlColorSelector ctlColorBottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Telerik.WinControls.UI.RadSpinEditor numTopWidth;
        private CutomUI.ctlColorSelector ctlColorTop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private Telerik.WinControls.UI.RadSpinEditor numRightWidth;
        private CutomUI.ctlColorSelector ctlColorRight;
        private System.Windows.Forms.TableLayoutPanel tlpValueFormatting;
        private System.Windows.Forms.TableLayoutPanel tlpText;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpBorder;
        private System.Windows.Forms.TableLayoutPanel tlpFormatValues;
        private Telerik.WinControls.UI.RadSpinEditor numValue1;
        private Telerik.WinControls.UI.RadSpinEditor numValue2;
    }
}
