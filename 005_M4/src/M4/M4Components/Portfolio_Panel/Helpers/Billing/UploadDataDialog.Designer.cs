namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    partial class UploadDataDialog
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

        private void InitializeComponent()
        {
            this.pickerEntryDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.txtSource = new Telerik.WinControls.UI.RadTextBox();
            this.picLogoSymbol = new System.Windows.Forms.PictureBox();
            this.btnUpload = new Telerik.WinControls.UI.RadButton();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.numAmounts = new Telerik.WinControls.UI.RadSpinEditor();
            this.chkbxAmount = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pickerEntryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAmounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pickerEntryDate
            // 
            this.pickerEntryDate.Culture = new System.Globalization.CultureInfo("en-US");
            this.pickerEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pickerEntryDate.Location = new System.Drawing.Point(12, 12);
            this.pickerEntryDate.Name = "pickerEntryDate";
            this.pickerEntryDate.Size = new System.Drawing.Size(135, 24);
            this.pickerEntryDate.TabIndex = 145;
            this.pickerEntryDate.TabStop = false;
            this.pickerEntryDate.Text = "3/13/2023";
            this.pickerEntryDate.ThemeName = "VisualStudio2012Dark";
            this.pickerEntryDate.Value = new System.DateTime(2023, 3, 13, 13, 6, 52, 0);
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(12, 42);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(291, 24);
            this.txtSource.TabIndex = 146;
            this.txtSource.ThemeName = "VisualStudio2012Dark";
            // 
            // picLogoSymbol
            // 
            this.picLogoSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLogoSymbol.Image = global::M4.Properties.Resources.normal_folder;
            this.picLogoSymbol.Location = new System.Drawing.Point(309, 42);
            this.picLogoSymbol.Name = "picLogoSymbol";
            this.picLogoSymbol.Size = new System.Drawing.Size(28, 25);
            this.picLogoSymbol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogoSymbol.TabIndex = 147;
            this.picLogoSymbol.TabStop = false;
            this.picLogoSymbol.Click += new System.EventHandler(this.picLogoSymbol_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(274, 73);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(63, 23);
            this.btnUpload.TabIndex = 148;
            this.btnUpload.Text = "Upload";
            this.btnUpload.ThemeName = "VisualStudio2012Dark";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(12, 73);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(122, 18);
            this.radLabel4.TabIndex = 161;
            this.radLabel4.Text = "Amounts greater than: ";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // numAmounts
            // 
            this.numAmounts.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numAmounts.Location = new System.Drawing.Point(131, 72);
            this.numAmounts.Name = "numAmounts";
            this.numAmounts.Size = new System.Drawing.Size(76, 24);
            this.numAmounts.TabIndex = 162;
            this.numAmounts.TabStop = false;
            this.numAmounts.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxAmount
            // 
            this.chkbxAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxAmount.Location = new System.Drawing.Point(213, 78);
            this.chkbxAmount.Name = "chkbxAmount";
            this.chkbxAmount.Size = new System.Drawing.Size(18, 18);
            this.chkbxAmount.TabIndex = 163;
            this.chkbxAmount.ThemeName = "VisualStudio2012Dark";
            // 
            // UploadDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 102);
            this.Controls.Add(this.chkbxAmount);
            this.Controls.Add(this.numAmounts);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.picLogoSymbol);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.pickerEntryDate);
            this.Name = "UploadDataDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "UploadDataDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.pickerEntryDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAmounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Telerik.WinControls.UI.RadDateTimePicker pickerEntryDate;
        private Telerik.WinControls.UI.RadTextBox txtSource;
        private System.Windows.Forms.PictureBox picLogoSymbol;
        internal Telerik.WinControls.UI.RadButton btnUpload;
        internal Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadSpinEditor numAmounts;
        private Telerik.WinControls.UI.RadCheckBox chkbxAmount;
    }
}
