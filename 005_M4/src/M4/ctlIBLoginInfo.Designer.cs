using System.Windows.Forms;

using System.ComponentModel;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using System.Drawing;
using Telerik.WinControls;

namespace M4
{
    partial class ctlIBLoginInfo : System.Windows.Forms.UserControl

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlIBLoginInfo));
	        _lblIP = new Telerik.WinControls.UI.RadLabel();
            _lblPort = new Telerik.WinControls.UI.RadLabel();
            txtPort = new Telerik.WinControls.UI.RadTextBox();
            txtIP = new Telerik.WinControls.UI.RadTextBox();
            picLogo = new System.Windows.Forms.PictureBox();
            imgLstLogos = new System.Windows.Forms.ImageList(components);
            ((ISupportInitialize)_lblIP).BeginInit();
            ((ISupportInitialize)_lblPort).BeginInit();
            ((ISupportInitialize)txtPort).BeginInit();
            ((ISupportInitialize)txtIP).BeginInit();
            ((ISupportInitialize)picLogo).BeginInit();
            this.SuspendLayout();

			//
		 	// _lblIP
		 	// 
	 	 	this._lblIP.BackColor = System.Drawing.Color.Transparent;
	 	 	this._lblIP.Cursor = System.Windows.Forms.Cursors.Default;
	 	 	this._lblIP.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( byte )( 0));
	 	 	this._lblIP.Location = new System.Drawing.Point(4, 91);
	 	 	this._lblIP.Margin = new System.Windows.Forms.Padding(4);
	 	 	this._lblIP.Name = "_lblIP";
	 	 	this._lblIP.RightToLeft = System.Windows.Forms.RightToLeft.No;
	 	 	this._lblIP.Size = new System.Drawing.Size(19, 15);
	 	 	this._lblIP.TabIndex = 35;
	 	 	this._lblIP.Text = "&IP:";
	  
			//
		 	// _lblPort
		 	// 
	 	 	this._lblPort.BackColor = System.Drawing.Color.Transparent;
	 	 	this._lblPort.Cursor = System.Windows.Forms.Cursors.Default;
	 	 	this._lblPort.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( byte )( 0));
	 	 	this._lblPort.Location = new System.Drawing.Point(4, 121);
	 	 	this._lblPort.Margin = new System.Windows.Forms.Padding(4);
	 	 	this._lblPort.Name = "_lblPort";
	 	 	this._lblPort.RightToLeft = System.Windows.Forms.RightToLeft.No;
	 	 	this._lblPort.Size = new System.Drawing.Size(29, 15);
	 	 	this._lblPort.TabIndex = 34;
	 	 	this._lblPort.Text = "&Port:";
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(131, 119);
			this.txtPort.Margin = new System.Windows.Forms.Padding(4);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(212, 24);
			this.txtPort.TabIndex = 33;
			// 
			// txtIP
			// 
			this.txtIP.Location = new System.Drawing.Point(131, 90);
			this.txtIP.Margin = new System.Windows.Forms.Padding(4);
			this.txtIP.Name = "txtIP";
			this.txtIP.Size = new System.Drawing.Size(212, 24);
			this.txtIP.TabIndex = 32;
			// 
			// picLogo
			// 
			this.picLogo.Cursor = System.Windows.Forms.Cursors.Default;
			this.picLogo.ErrorImage = null;
			this.picLogo.InitialImage = null;
			this.picLogo.Location = new System.Drawing.Point(4, 4);
			this.picLogo.Margin = new System.Windows.Forms.Padding(4);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(339, 79);
			this.picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
			this.picLogo.TabIndex = 36;
			this.picLogo.TabStop = false;
			// 
			// imgLstLogos
			// 
			this.imgLstLogos.ImageStream = ((System.Windows.Forms.ImageListStreamer)resources.GetObject("imgLstLogos.ImageStream"));
			this.imgLstLogos.TransparentColor = System.Drawing.Color.Transparent;
			this.imgLstLogos.Images.SetKeyName(0, "barchart.png");
			this.imgLstLogos.Images.SetKeyName(1, "DataServer.png");
			this.imgLstLogos.Images.SetKeyName(2, "esignal.png");
			this.imgLstLogos.Images.SetKeyName(3, "fxcm.png");
			this.imgLstLogos.Images.SetKeyName(4, "interactivebrokers.png");

			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(picLogo);
			this.Controls.Add(_lblIP);
			this.Controls.Add(_lblPort);
			this.Controls.Add(txtPort);
			this.Controls.Add(txtIP);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximumSize = new System.Drawing.Size(347, 148);
			this.MinimumSize = new System.Drawing.Size(347, 148);
			this.Name = "ctlIBLoginInfo";
			this.Size = new System.Drawing.Size(347, 148);
            ((ISupportInitialize)_lblIP).EndInit();
            ((ISupportInitialize)_lblPort).EndInit();
            ((ISupportInitialize)txtPort).EndInit();
            ((ISupportInitialize)txtIP).EndInit();
            ((ISupportInitialize)picLogo).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        public RadLabel _lblIP;
        public RadLabel _lblPort;
        internal RadTextBox txtPort;
        internal RadTextBox txtIP;
        public PictureBox picLogo;
        private ImageList imgLstLogos;
	}
}
