namespace M4.Chart.ChartTools.SVAIndicators.Controls
{
    partial class SVAStudyPropertiesRow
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
            this.tlpProperties = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLabelColor = new CutomUI.ctlColorSelector();
            this.cmbPlotStyle = new Telerik.WinControls.UI.RadDropDownList();
            this.pnlLineColor = new CutomUI.ctlColorSelector();
            this.numThickness = new Telerik.WinControls.UI.RadSpinEditor();
            this.chkShowStudy = new Telerik.WinControls.UI.RadCheckBox();
            this.cmbLStyle = new CutomUI.ImageComboBox();
            this.lblStudyName = new Telerik.WinControls.UI.RadLabel();
            this.tlpProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPlotStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowStudy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStudyName)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpProperties
            // 
            this.tlpProperties.BackColor = System.Drawing.Color.Transparent;
            this.tlpProperties.ColumnCount = 7;
            this.tlpProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProperties.Controls.Add(this.pnlLabelColor, 6, 0);
            this.tlpProperties.Controls.Add(this.cmbPlotStyle, 2, 0);
            this.tlpProperties.Controls.Add(this.pnlLineColor, 5, 0);
            this.tlpProperties.Controls.Add(this.numThickness, 4, 0);
            this.tlpProperties.Controls.Add(this.chkShowStudy, 0, 0);
            this.tlpProperties.Controls.Add(this.cmbLStyle, 3, 0);
            this.tlpProperties.Controls.Add(this.lblStudyName, 1, 0);
            this.tlpProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpProperties.Location = new System.Drawing.Point(0, 0);
            this.tlpProperties.Name = "tlpProperties";
            this.tlpProperties.RowCount = 1;
            this.tlpProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpProperties.Size = new System.Drawing.Size(523, 32);
            this.tlpProperties.TabIndex = 0;
            // 
            // pnlLabelColor
            // 
            this.pnlLabelColor.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pnlLabelColor.BackColor = System.Drawing.Color.Black;
            this.pnlLabelColor.Location = new System.Drawing.Point(483, 4);
            this.pnlLabelColor.Name = "pnlLabelColor";
            this.pnlLabelColor.ShowBasicColors = true;
            this.pnlLabelColor.ShowCustomColors = true;
            this.pnlLabelColor.ShowProfessionalColors = true;
            this.pnlLabelColor.ShowSystemColors = true;
            this.pnlLabelColor.ShowWebColors = true;
            this.pnlLabelColor.Size = new System.Drawing.Size(37, 24);
            this.pnlLabelColor.TabIndex = 63;
            this.pnlLabelColor.Value = System.Drawing.Color.Black;
            // 
            // cmbPlotStyle
            // 
            this.cmbPlotStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPlotStyle.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbPlotStyle.Location = new System.Drawing.Point(124, 4);
            this.cmbPlotStyle.Name = "cmbPlotStyle";
            this.cmbPlotStyle.Size = new System.Drawing.Size(118, 24);
            this.cmbPlotStyle.TabIndex = 13;
            this.cmbPlotStyle.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlLineColor
            // 
            this.pnlLineColor.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlLineColor.BackColor = System.Drawing.Color.Blue;
            this.pnlLineColor.Location = new System.Drawing.Point(440, 4);
            this.pnlLineColor.Name = "pnlLineColor";
            this.pnlLineColor.ShowBasicColors = true;
            this.pnlLineColor.ShowCustomColors = true;
            this.pnlLineColor.ShowProfessionalColors = true;
            this.pnlLineColor.ShowSystemColors = true;
            this.pnlLineColor.ShowWebColors = true;
            this.pnlLineColor.Size = new System.Drawing.Size(37, 24);
            this.pnlLineColor.TabIndex = 62;
            this.pnlLineColor.Value = System.Drawing.Color.Blue;
            // 
            // numThickness
            // 
            this.numThickness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numThickness.AutoSize = false;
            this.numThickness.Location = new System.Drawing.Point(372, 4);
            this.numThickness.MaximumSize = new System.Drawing.Size(62, 24);
            this.numThickness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numThickness.MinimumSize = new System.Drawing.Size(0, 24);
            this.numThickness.Name = "numThickness";
            this.numThickness.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numThickness.RootElement.MaxSize = new System.Drawing.Size(62, 24);
            this.numThickness.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numThickness.Size = new System.Drawing.Size(62, 24);
            this.numThickness.TabIndex = 60;
            this.numThickness.TabStop = false;
            this.numThickness.ThemeName = "VisualStudio2012Dark";
            this.numThickness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkShowStudy
            // 
            this.chkShowStudy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkShowStudy.Location = new System.Drawing.Point(3, 8);
            this.chkShowStudy.Name = "chkShowStudy";
            this.chkShowStudy.Size = new System.Drawing.Size(15, 15);
            this.chkShowStudy.TabIndex = 1;
            // 
            // cmbLStyle
            // 
            this.cmbLStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLStyle.Location = new System.Drawing.Point(248, 5);
            this.cmbLStyle.Name = "cmbLStyle";
            this.cmbLStyle.Size = new System.Drawing.Size(118, 21);
            this.cmbLStyle.TabIndex = 47;
            // 
            // lblStudyName
            // 
            this.lblStudyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStudyName.Location = new System.Drawing.Point(24, 7);
            this.lblStudyName.Name = "lblStudyName";
            this.lblStudyName.Size = new System.Drawing.Size(68, 18);
            this.lblStudyName.TabIndex = 64;
            this.lblStudyName.Text = "Study Name";
            // 
            // SVAStudyPropertiesRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpProperties);
            this.Name = "SVAStudyPropertiesRow";
            this.Size = new System.Drawing.Size(523, 32);
            this.tlpProperties.ResumeLayout(false);
            this.tlpProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPlotStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowStudy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStudyName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpProperties;
        private Telerik.WinControls.UI.RadCheckBox chkShowStudy;
        private Telerik.WinControls.UI.RadDropDownList cmbPlotStyle;
        private CutomUI.ImageComboBox cmbLStyle;
        private Telerik.WinControls.UI.RadSpinEditor numThickness;
        private CutomUI.ctlColorSelector pnlLineColor;
        private CutomUI.ctlColorSelector pnlLabelColor;
        private Telerik.WinControls.UI.RadLabel lblStudyName;
    }
}
