namespace M4
{
    using System;
    using Telerik.WinControls.UI;

    partial class ctlRithmicLoginInfo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public RadLabel _lblCaption_0;
		public RadLabel _lblCaption_1;

		internal RadTextBox txtPassword;
		internal RadTextBox txtUsername;
		public System.Windows.Forms.PictureBox pictureBox1;
		// ReSharper disable once InconsistentNaming
		private System.Windows.Forms.ImageList imgLstLogos;
		public RadLabel radLabel1;
		private RadDropDownList ddlPoints;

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
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlRithmicLoginInfo));
			this._lblCaption_0 = new RadLabel();
			this._lblCaption_1 = new RadLabel();
			this.txtPassword = new RadTextBox();
			this.txtUsername = new RadTextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.imgLstLogos = new System.Windows.Forms.ImageList(this.components);
			this.radLabel1 = new RadLabel();
			this.ddlPoints = new RadDropDownList();
			((System.ComponentModel.ISupportInitialize)(this._lblCaption_0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._lblCaption_1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUsername)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlPoints)).BeginInit();
			this.SuspendLayout();
			// 
			// _lblCaption_0
			// 
			this._lblCaption_0.BackColor = System.Drawing.Color.Transparent;
            this._lblCaption_0.Cursor = System.Windows.Forms.Cursors.Default;
			this._lblCaption_0.Font = new System.Drawing.Font("Arial", 8F);
			this._lblCaption_0.Location = new System.Drawing.Point(4, 91);
			this._lblCaption_0.Margin = new System.Windows.Forms.Padding(4);
			this._lblCaption_0.Name = "_lblCaption_0";
			this._lblCaption_0.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._lblCaption_0.Size = new System.Drawing.Size(66, 15);
			this._lblCaption_0.TabIndex = 35;
			this._lblCaption_0.Text = "&User name :";
			// 
			// _lblCaption_1
			// 
			this._lblCaption_1.BackColor = System.Drawing.Color.Transparent;
            this._lblCaption_1.Cursor = System.Windows.Forms.Cursors.Default;
			this._lblCaption_1.Font = new System.Drawing.Font("Arial", 8F);
			this._lblCaption_1.Location = new System.Drawing.Point(4, 121);
			this._lblCaption_1.Margin = new System.Windows.Forms.Padding(4);
			this._lblCaption_1.Name = "_lblCaption_1";
			this._lblCaption_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._lblCaption_1.Size = new System.Drawing.Size(60, 15);
			this._lblCaption_1.TabIndex = 34;
			this._lblCaption_1.Text = "&Password :";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(131, 119);
			this.txtPassword.Margin = new System.Windows.Forms.Padding(4);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(212, 20);
			this.txtPassword.TabIndex = 33;
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(131, 90);
			this.txtUsername.Margin = new System.Windows.Forms.Padding(4);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(212, 20);
			this.txtUsername.TabIndex = 32;
			// 
			// pictureBox1
			// 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Default;
			this.pictureBox1.ErrorImage = null;
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Location = new System.Drawing.Point(4, 4);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(339, 79);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 36;
			this.pictureBox1.TabStop = false;
			// 
			// imgLstLogos
			// 
			this.imgLstLogos.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstLogos.ImageStream"));
			this.imgLstLogos.TransparentColor = System.Drawing.Color.Transparent;
			this.imgLstLogos.Images.SetKeyName(0, "barchart.png");
			this.imgLstLogos.Images.SetKeyName(1, "DataServer.png");
			this.imgLstLogos.Images.SetKeyName(2, "esignal.png");
			this.imgLstLogos.Images.SetKeyName(3, "fxcm.png");
			this.imgLstLogos.Images.SetKeyName(4, "gaincapital.png");
			this.imgLstLogos.Images.SetKeyName(5, "interactivebrokers.png");
			this.imgLstLogos.Images.SetKeyName(6, "rithmic.png");
			this.imgLstLogos.Images.SetKeyName(7, "stage5trading.png");
			// 
			// radLabel1
			// 
			this.radLabel1.BackColor = System.Drawing.Color.Transparent;
            this.radLabel1.Cursor = System.Windows.Forms.Cursors.Default;
			this.radLabel1.Font = new System.Drawing.Font("Arial", 8F);
			this.radLabel1.Location = new System.Drawing.Point(4, 146);
			this.radLabel1.Margin = new System.Windows.Forms.Padding(4);
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.radLabel1.Size = new System.Drawing.Size(81, 15);
			this.radLabel1.TabIndex = 37;
			this.radLabel1.Text = "&Connect Point :";
			// 
			// ddlPoints
			// 
            this.ddlPoints.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.ddlPoints.Location = new System.Drawing.Point(130, 146);
			this.ddlPoints.Name = "ddlPoints";
			this.ddlPoints.Size = new System.Drawing.Size(213, 20);
			this.ddlPoints.TabIndex = 38;
			// 
			// ctlRithmicLoginInfo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ddlPoints);
			this.Controls.Add(this.radLabel1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this._lblCaption_0);
			this.Controls.Add(this._lblCaption_1);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUsername);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MinimumSize = new System.Drawing.Size(347, 148);
			this.Name = "ctlRithmicLoginInfo";
			this.Size = new System.Drawing.Size(347, 172);
			this.Load += new System.EventHandler(this.ctlDataServerLoginInfo_Load);
			((System.ComponentModel.ISupportInitialize)(this._lblCaption_0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._lblCaption_1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUsername)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ddlPoints)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
