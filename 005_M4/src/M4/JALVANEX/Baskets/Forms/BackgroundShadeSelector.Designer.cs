namespace M4.JALVANEX.Baskets.Forms
{
    partial class BackgroundShadeSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackgroundShadeSelector));
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.trkBackgroundShade = new Telerik.WinControls.UI.RadTrackBar();
            this.trackBarRange1 = new Telerik.WinControls.UI.TrackBarRange();
            this.trackBarRange2 = new Telerik.WinControls.UI.TrackBarRange();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.trkBackgroundShade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // trkBackgroundShade
            // 
            this.trkBackgroundShade.AllowKeyNavigation = true;
            this.trkBackgroundShade.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trkBackgroundShade.LargeTickFrequency = 50;
            this.trkBackgroundShade.Location = new System.Drawing.Point(12, 12);
            this.trkBackgroundShade.Maximum = 255F;
            this.trkBackgroundShade.Name = "trkBackgroundShade";
            this.trkBackgroundShade.Size = new System.Drawing.Size(275, 23);
            this.trkBackgroundShade.SmallTickFrequency = 10;
            this.trkBackgroundShade.SnapMode = Telerik.WinControls.UI.TrackBarSnapModes.None;
            this.trkBackgroundShade.TabIndex = 0;
            this.trkBackgroundShade.ThemeName = "VisualStudio2012Dark";
            this.trkBackgroundShade.TickStyle = Telerik.WinControls.Enumerations.TickStyles.BottomRight;
            this.trkBackgroundShade.TrackBarMode = Telerik.WinControls.UI.TrackBarRangeMode.StartFromTheBeginning;
            this.trkBackgroundShade.Scroll += new System.Windows.Forms.ScrollEventHandler(this.trkBackgroundShade_Scroll);
            // 
            // trackBarRange1
            // 
            this.trackBarRange1.End = 255F;
            // 
            // trackBarRange2
            // 
            this.trackBarRange2.End = 255F;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(120, 50);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(78, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.ThemeName = "VisualStudio2012Dark";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(206, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // BackgroundShadeSelector
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 86);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.trkBackgroundShade);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BackgroundShadeSelector";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Background Shade";
            this.ThemeName = "VisualStudio2012Dark";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.trkBackgroundShade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadTrackBar trkBackgroundShade;
        private Telerik.WinControls.UI.TrackBarRange trackBarRange1;
        private Telerik.WinControls.UI.TrackBarRange trackBarRange2;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadButton btnCancel;
    }
}
