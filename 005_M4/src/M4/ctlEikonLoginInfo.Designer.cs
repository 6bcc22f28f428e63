namespace M4
{
    partial class ctlEikonLoginInfo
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlEikonLoginInfo));
            this.imgLogo = new System.Windows.Forms.PictureBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // imgLogo
            // 
            this.imgLogo.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgLogo.ErrorImage = null;
            this.imgLogo.Image = ((System.Drawing.Image)(resources.GetObject("imgLogo.Image")));
            this.imgLogo.InitialImage = null;
            this.imgLogo.Location = new System.Drawing.Point(3, 3);
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.Size = new System.Drawing.Size(254, 64);
            this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgLogo.TabIndex = 31;
            this.imgLogo.TabStop = false;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(3, 73);
            this.radLabel1.MaximumSize = new System.Drawing.Size(270, 0);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RootElement.MaxSize = new System.Drawing.Size(270, 0);
            this.radLabel1.Size = new System.Drawing.Size(233, 33);
            this.radLabel1.TabIndex = 32;
            this.radLabel1.Text = "Please make sure your Connector program is running and you are logged in";
            // 
            // ctlEikonLoginInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.imgLogo);
            this.MaximumSize = new System.Drawing.Size(260, 120);
            this.MinimumSize = new System.Drawing.Size(260, 120);
            this.Name = "ctlEikonLoginInfo";
            this.Size = new System.Drawing.Size(260, 120);
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.PictureBox imgLogo;
        private Telerik.WinControls.UI.RadLabel radLabel1;
    }
}
