using System;
using System.Windows.Forms;

using System.ComponentModel;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using System.Drawing;
using Telerik.WinControls;

namespace M4
{
    partial class ctlIQLoginInfo : System.Windows.Forms.UserControl
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlIQLoginInfo));
            this.Image1 = new System.Windows.Forms.PictureBox();
            this.radLabel1 = new RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.Image1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // Image1
            // 
            this.Image1.Cursor = System.Windows.Forms.Cursors.Default;
            this.Image1.ErrorImage = null;
            this.Image1.Image = ((System.Drawing.Image)(resources.GetObject("Image1.Image")));
            this.Image1.InitialImage = null;
            this.Image1.Location = new System.Drawing.Point(3, 3);
            this.Image1.Name = "Image1";
            this.Image1.Size = new System.Drawing.Size(254, 64);
            this.Image1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.Image1.TabIndex = 31;
            this.Image1.TabStop = false;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new Point(3, 73);
            this.radLabel1.MaximumSize = new Size(270, 0);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RootElement.MaxSize = new Size(270, 0);
            this.radLabel1.Size = new System.Drawing.Size(255, 33);
            this.radLabel1.TabIndex = 32;
            this.radLabel1.Text = "Please make sure your IQ Connect is running and you are logged in";
            // 
            // ctlIQLoginInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.Image1);
            this.MaximumSize = new System.Drawing.Size(260, 120);
            this.MinimumSize = new System.Drawing.Size(260, 120);
            this.Name = "ctlIQLoginInfo";
            this.Size = new System.Drawing.Size(260, 120);
            this.Load += new System.EventHandler(this.ctlDataServerLoginInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Image1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.PictureBox Image1;
        private RadLabel radLabel1;
	}
}
