using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Asks for the password of a protected item (study, expert advisor, system, scanner, basket);
    /// after OK, Password holds what was typed and the caller checks it.
    /// </summary>
    public class frmFormulaPassword : RadForm
    {
        private IContainer components;
        private RadLabel lblPassword;
        private RadTextBox txtPassword;
        private RadButton btnOk;
        private RadButton btnCancel;

        public frmFormulaPassword()
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
        }

        public string Password => txtPassword.Text;

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblPassword = new RadLabel();
            txtPassword = new RadTextBox();
            btnOk = new RadButton();
            btnCancel = new RadButton();
            SuspendLayout();
            // 
            // lblPassword
            // 
            lblPassword.Location = new Point(12, 12);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(260, 18);
            lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            txtPassword.Location = new Point(12, 36);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(260, 20);
            // 
            // btnOk
            // 
            btnOk.Location = new Point(116, 68);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 24);
            btnOk.Text = "OK";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(197, 68);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // frmFormulaPassword
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 104);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmFormulaPassword";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Password";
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
