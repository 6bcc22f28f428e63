namespace CutomUI
{
    partial class SeriesStyleControl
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
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            this.numWidth = new Telerik.WinControls.UI.RadSpinEditor();
            this.cmbPlotType = new Telerik.WinControls.UI.RadDropDownList();
            this.tlpSeriesStyle = new System.Windows.Forms.TableLayoutPanel();
            this.lblSeriesName = new Telerik.WinControls.UI.RadLabel();
            this.cmbDashStyle = new CutomUI.ImageComboBox();
            this.pnlLabelColor = new CutomUI.ctlColorSelector();
            this.pnlLineColor = new CutomUI.ctlColorSelector();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPlotType)).BeginInit();
            this.tlpSeriesStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSeriesName)).BeginInit();
            this.SuspendLayout();
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(317, 3);
            this.numWidth.MaximumSize = new System.Drawing.Size(100, 25);
            this.numWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWidth.MinimumSize = new System.Drawing.Size(100, 25);
            this.numWidth.Name = "numWidth";
            this.numWidth.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numWidth.RootElement.MaxSize = new System.Drawing.Size(100, 25);
            this.numWidth.RootElement.MinSize = new System.Drawing.Size(100, 25);
            this.numWidth.Size = new System.Drawing.Size(100, 25);
            this.numWidth.TabIndex = 56;
            this.numWidth.TabStop = false;
            this.numWidth.ThemeName = "VisualStudio2012Dark";
            this.numWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbPlotType
            // 
            this.cmbPlotType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            radListDataItem1.Text = "Line";
            radListDataItem2.Text = "Histogram";
            this.cmbPlotType.Items.Add(radListDataItem1);
            this.cmbPlotType.Items.Add(radListDataItem2);
            this.cmbPlotType.Location = new System.Drawing.Point(3, 3);
            this.cmbPlotType.Name = "cmbPlotType";
            this.cmbPlotType.Size = new System.Drawing.Size(151, 24);
            this.cmbPlotType.TabIndex = 54;
            this.cmbPlotType.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpSeriesStyle
            // 
            this.tlpSeriesStyle.ColumnCount = 6;
            this.tlpSeriesStyle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tlpSeriesStyle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpSeriesStyle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpSeriesStyle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpSeriesStyle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSeriesStyle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSeriesStyle.Controls.Add(this.lblSeriesName, 0, 0);
            this.tlpSeriesStyle.Controls.Add(this.cmbDashStyle, 2, 0);
            this.tlpSeriesStyle.Controls.Add(this.pnlLabelColor, 5, 0);
            this.tlpSeriesStyle.Controls.Add(this.cmbPlotType, 1, 0);
            this.tlpSeriesStyle.Controls.Add(this.numWidth, 3, 0);
            this.tlpSeriesStyle.Controls.Add(this.pnlLineColor, 4, 0);
            this.tlpSeriesStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSeriesStyle.Location = new System.Drawing.Point(0, 0);
            this.tlpSeriesStyle.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSeriesStyle.Name = "tlpSeriesStyle";
            this.tlpSeriesStyle.RowCount = 1;
            this.tlpSeriesStyle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSeriesStyle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpSeriesStyle.Size = new System.Drawing.Size(572, 30);
            this.tlpSeriesStyle.TabIndex = 59;
            // 
            // lblSeriesName
            // 
            this.lblSeriesName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSeriesName.ForeColor = System.Drawing.Color.White;
            this.lblSeriesName.Location = new System.Drawing.Point(3, 16);
            this.lblSeriesName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSeriesName.Name = "lblSeriesName";
            this.lblSeriesName.Size = new System.Drawing.Size(1, 2);
            this.lblSeriesName.TabIndex = 59;
            this.lblSeriesName.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSeriesName.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbDashStyle
            // 
            this.cmbDashStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDashStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDashStyle.FormattingEnabled = true;
            this.cmbDashStyle.Location = new System.Drawing.Point(160, 5);
            this.cmbDashStyle.Name = "cmbDashStyle";
            this.cmbDashStyle.Size = new System.Drawing.Size(151, 21);
            this.cmbDashStyle.TabIndex = 55;
            // 
            // pnlLabelColor
            // 
            this.pnlLabelColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pnlLabelColor.BackColor = System.Drawing.Color.White;
            this.pnlLabelColor.Location = new System.Drawing.Point(525, 3);
            this.pnlLabelColor.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.pnlLabelColor.MaximumSize = new System.Drawing.Size(45, 24);
            this.pnlLabelColor.MinimumSize = new System.Drawing.Size(45, 24);
            this.pnlLabelColor.Name = "pnlLabelColor";
            this.pnlLabelColor.ShowBasicColors = true;
            this.pnlLabelColor.ShowCustomColors = true;
            this.pnlLabelColor.ShowProfessionalColors = true;
            this.pnlLabelColor.ShowSystemColors = true;
            this.pnlLabelColor.ShowWebColors = true;
            this.pnlLabelColor.Size = new System.Drawing.Size(45, 24);
            this.pnlLabelColor.TabIndex = 58;
            this.pnlLabelColor.Value = System.Drawing.Color.White;
            // 
            // pnlLineColor
            // 
            this.pnlLineColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pnlLineColor.BackColor = System.Drawing.Color.White;
            this.pnlLineColor.Location = new System.Drawing.Point(474, 3);
            this.pnlLineColor.MaximumSize = new System.Drawing.Size(45, 24);
            this.pnlLineColor.MinimumSize = new System.Drawing.Size(45, 24);
            this.pnlLineColor.Name = "pnlLineColor";
            this.pnlLineColor.ShowBasicColors = true;
            this.pnlLineColor.ShowCustomColors = true;
            this.pnlLineColor.ShowProfessionalColors = true;
            this.pnlLineColor.ShowSystemColors = true;
            this.pnlLineColor.ShowWebColors = true;
            this.pnlLineColor.Size = new System.Drawing.Size(45, 24);
            this.pnlLineColor.TabIndex = 57;
            this.pnlLineColor.Value = System.Drawing.Color.White;
            // 
            // SeriesStyleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpSeriesStyle);
            this.Name = "SeriesStyleControl";
            this.Size = new System.Drawing.Size(572, 30);
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPlotType)).EndInit();
            this.tlpSeriesStyle.ResumeLayout(false);
            this.tlpSeriesStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblSeriesName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal Telerik.WinControls.UI.RadLabel lblSeriesName;
        private ctlColorSelector pnlLabelColor;
        private ctlColorSelector pnlLineColor;
        private Telerik.WinControls.UI.RadSpinEditor numWidth;
        private ImageComboBox cmbDashStyle;
        private Telerik.WinControls.UI.RadDropDownList cmbPlotType;
        private System.Windows.Forms.TableLayoutPanel tlpSeriesStyle;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
    }
}
