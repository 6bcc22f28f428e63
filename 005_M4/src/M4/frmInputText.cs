using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Asks the user for a name or a short text (group, folder, list, module, commentary).
    /// GetText shows the dialog and returns the text, or null when it is cancelled or left blank.
    /// </summary>
    public class frmInputText : RadForm
    {
        private IContainer components;
        private RadLabel lblCaption;
        private RadTextBox txtText;
        private RadButton btnOk;
        private RadButton btnCancel;

        public frmInputText()
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
        }

        /// <summary>
        /// Shows the dialog with the text filled in; multiline gives a larger box for longer text.
        /// The text is returned in the given casing (as typed unless told otherwise).
        /// </summary>
        public string GetText(string text, string title, string caption, bool multiline = false, CharacterCasing casing = CharacterCasing.Normal)
        {
            Text = title;
            lblCaption.Text = caption;
            if (multiline)
            {
                txtText.Multiline = true;
                txtText.AcceptsReturn = true;
                txtText.Height = 100;
                ClientSize = new Size(ClientSize.Width, ClientSize.Height + 80);
                AcceptButton = null;
            }
            txtText.Text = text ?? string.Empty;
            if (ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(txtText.Text))
                return null;
            var result = txtText.Text.Trim();
            return casing == CharacterCasing.Upper ? result.ToUpperInvariant() : casing == CharacterCasing.Lower ? result.ToLowerInvariant() : result;
        }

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
            lblCaption = new RadLabel();
            txtText = new RadTextBox();
            btnOk = new RadButton();
            btnCancel = new RadButton();
            SuspendLayout();
            // 
            // lblCaption
            // 
            lblCaption.Location = new Point(12, 12);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(260, 18);
            // 
            // txtText
            // 
            txtText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtText.Location = new Point(12, 36);
            txtText.Name = "txtText";
            txtText.Size = new Size(260, 20);
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(116, 68);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 24);
            btnOk.Text = "OK";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(197, 68);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // frmInputText
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 104);
            Controls.Add(lblCaption);
            Controls.Add(txtText);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmInputText";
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
