/*
 * Shows a fixed-size About dialog that fills its title, labels and logo from the application's
 * assembly attributes and resources when it is built. Its one button closes it with an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// The About box of Help: the program's name, version and copyright.
    /// </summary>
    public class frmHelp : RadForm
    {
        private IContainer components;
        private PictureBox picLogo;
        private RadLabel lblProduct;
        private RadLabel lblVersion;
        private RadLabel lblCopyright;
        private RadButton btnOk;

        public frmHelp()
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            Text = "About " + Application.ProductName;
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
            // The year is read from the clock each time the dialog is built and is not stored.
            lblCopyright.Text = "Copyright © " + DateTime.Now.Year + " " + Application.CompanyName;
            picLogo.Image = Properties.Resources.STraderDesktop;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Enter and Esc are both mapped to this button, so a keyboard close also returns OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            components = new Container();
            picLogo = new PictureBox();
            lblProduct = new RadLabel();
            lblVersion = new RadLabel();
            lblCopyright = new RadLabel();
            btnOk = new RadButton();
            SuspendLayout();
            // 
            // picLogo
            // 
            picLogo.Location = new Point(12, 12);
            picLogo.Name = "picLogo";
            picLogo.Size = new Size(64, 64);
            picLogo.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lblProduct
            // 
            lblProduct.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            lblProduct.Location = new Point(88, 12);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(260, 24);
            // 
            // lblVersion
            // 
            lblVersion.Location = new Point(88, 40);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(260, 18);
            // 
            // lblCopyright
            // 
            lblCopyright.Location = new Point(88, 60);
            lblCopyright.Name = "lblCopyright";
            lblCopyright.Size = new Size(260, 18);
            // 
            // btnOk
            // 
            btnOk.Location = new Point(273, 92);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 24);
            btnOk.Text = "OK";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // frmHelp
            // 
            AcceptButton = btnOk;
            CancelButton = btnOk;
            ClientSize = new Size(360, 128);
            Controls.Add(picLogo);
            Controls.Add(lblProduct);
            Controls.Add(lblVersion);
            Controls.Add(lblCopyright);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmHelp";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
