namespace M4.Trading.Forms
{
    partial class OrderDialog
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        internal Telerik.WinControls.UI.RadPageViewPage tabOSO;
        private Telerik.WinControls.UI.RadPageViewPage tabOCO;
        private Telerik.WinControls.UI.RadPageViewPage tabBracket;
        internal Telerik.WinControls.UI.RadPageViewPage tabStandard;
        internal Telerik.WinControls.UI.RadPageView tabCtrl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.tabOSO = new Telerik.WinControls.UI.RadPageViewPage();
            this.tabOCO = new Telerik.WinControls.UI.RadPageViewPage();
            this.tabBracket = new Telerik.WinControls.UI.RadPageViewPage();
            this.tabStandard = new Telerik.WinControls.UI.RadPageViewPage();
            this.tabCtrl = new Telerik.WinControls.UI.RadPageView();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).BeginInit();
            this.tabCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabOSO
            // 
            this.tabOSO.ItemSize = new System.Drawing.SizeF(35F, 24F);
            this.tabOSO.Location = new System.Drawing.Point(9, 34);
            this.tabOSO.Name = "tabOSO";
            this.tabOSO.Size = new System.Drawing.Size(739, 273);
            this.tabOSO.Text = "OSO";
            // 
            // tabOCO
            // 
            this.tabOCO.ItemSize = new System.Drawing.SizeF(36F, 24F);
            this.tabOCO.Location = new System.Drawing.Point(9, 34);
            this.tabOCO.Name = "tabOCO";
            this.tabOCO.Size = new System.Drawing.Size(739, 273);
            this.tabOCO.Text = "OCO";
            // 
            // tabBracket
            // 
            this.tabBracket.ItemSize = new System.Drawing.SizeF(49F, 24F);
            this.tabBracket.Location = new System.Drawing.Point(9, 34);
            this.tabBracket.Name = "tabBracket";
            this.tabBracket.Size = new System.Drawing.Size(1281, 273);
            this.tabBracket.Text = "Bracket";
            // 
            // tabStandard
            // 
            this.tabStandard.AutoSize = true;
            this.tabStandard.ItemSize = new System.Drawing.SizeF(57F, 24F);
            this.tabStandard.Location = new System.Drawing.Point(9, 34);
            this.tabStandard.Name = "tabStandard";
            this.tabStandard.Size = new System.Drawing.Size(1281, 273);
            this.tabStandard.Text = "Standard";
            // 
            // tabCtrl
            // 
            this.tabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCtrl.Controls.Add(this.tabStandard);
            this.tabCtrl.Controls.Add(this.tabBracket);
            this.tabCtrl.Controls.Add(this.tabOCO);
            this.tabCtrl.Controls.Add(this.tabOSO);
            this.tabCtrl.Location = new System.Drawing.Point(8, 8);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.Padding = new System.Windows.Forms.Padding(4);
            this.tabCtrl.SelectedPage = this.tabStandard;
            this.tabCtrl.Size = new System.Drawing.Size(1299, 316);
            this.tabCtrl.TabIndex = 5;
            this.tabCtrl.ThemeName = "VisualStudio2012Dark";
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabCtrl.GetChildAt(0))).StripButtons = unchecked((Telerik.WinControls.UI.StripViewButtons)(-1));
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabCtrl.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(4);
            // 
            // OrderDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1319, 336);
            this.Controls.Add(this.tabCtrl);
            this.Name = "OrderDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Order Dialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).EndInit();
            this.tabCtrl.ResumeLayout(false);
            this.tabCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
