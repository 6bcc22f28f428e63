namespace M4
{
    using Telerik.WinControls.UI;

    partial class ctlDataServerLoginInfo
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
            this._lblCaption_0 = new RadLabel();
            this._lblCaption_1 = new RadLabel();
            this.txtPassword = new RadTextBox();
            this.txtUsername = new RadTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._lblCaption_0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblCaption_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
            // ctlDataServerLoginInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._lblCaption_0);
            this.Controls.Add(this._lblCaption_1);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUsername);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(347, 148);
            this.Name = "ctlDataServerLoginInfo";
            this.Size = new System.Drawing.Size(347, 148);
            this.Load += new System.EventHandler(this.ctlDataServerLoginInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this._lblCaption_0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblCaption_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
