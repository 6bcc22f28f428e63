namespace M4.M4Components.Portfolio_Panel.Helpers
{
    partial class frmFuturesAndOptionsDialog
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



        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFuturesAndOptionsDialog));
            this.rpwTabs = new Telerik.WinControls.UI.RadPageView();
            this.Futures = new Telerik.WinControls.UI.RadPageViewPage();
            this.Options = new Telerik.WinControls.UI.RadPageViewPage();
            ((System.ComponentModel.ISupportInitialize)(this.rpwTabs)).BeginInit();
            this.rpwTabs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rpwTabs
            // 
            this.rpwTabs.Controls.Add(this.Futures);
            this.rpwTabs.Controls.Add(this.Options);
            this.rpwTabs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rpwTabs.Location = new System.Drawing.Point(160, 12);
            this.rpwTabs.Name = "rpwTabs";
            this.rpwTabs.SelectedPage = this.Futures;
            this.rpwTabs.Size = new System.Drawing.Size(488, 519);
            this.rpwTabs.TabIndex = 12;
            this.rpwTabs.ThemeName = "VisualStudio2012Dark";
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.rpwTabs.GetChildAt(0))).ShowItemPinButton = false;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.rpwTabs.GetChildAt(0))).ShowItemCloseButton = false;
            // 
            // Futures
            // 
            this.Futures.Image = ((System.Drawing.Image)(resources.GetObject("Futures.Image")));
            this.Futures.ItemSize = new System.Drawing.SizeF(73F, 32F);
            this.Futures.Location = new System.Drawing.Point(10, 41);
            this.Futures.Name = "Futures";
            this.Futures.Size = new System.Drawing.Size(467, 467);
            this.Futures.Text = "Futures";
            // 
            // Options
            // 
            this.Options.Image = ((System.Drawing.Image)(resources.GetObject("Options.Image")));
            this.Options.ItemSize = new System.Drawing.SizeF(76F, 32F);
            this.Options.Location = new System.Drawing.Point(5, 34);
            this.Options.Name = "Options";
            this.Options.Size = new System.Drawing.Size(478, 480);
            this.Options.Text = "Options";
            // 
            // frmFuturesAndOptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 587);
            this.Controls.Add(this.rpwTabs);
            this.Name = "frmFuturesAndOptionsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Futures And Options Symbol Build Dialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.rpwTabs)).EndInit();
            this.rpwTabs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Telerik.WinControls.UI.RadPageView rpwTabs;
        private Telerik.WinControls.UI.RadPageViewPage Futures;
        private Telerik.WinControls.UI.RadPageViewPage Options;
    }
}
