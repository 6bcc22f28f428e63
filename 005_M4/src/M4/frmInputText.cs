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
            : this(new RadTextBox { Name = "txtText" })
        {
        }

        /// <summary>
        /// The dialog with another input in the text box's place (frmSelectFromComboBox's list).
        /// </summary>
        protected frmInputText(Control input)
        {
            txtText = input as RadTextBox;
            InitializeComponent(input);
            Icon = IconHelper.ProgramIcon;
        }

        /// <summary>
        /// Sets the dialog's title and the caption over its input.
        /// </summary>
        protected void SetCaption(string title, string caption)
        {
            Text = title;
            lblCaption.Text = caption;
        }

        /// <summary>
        /// Shows the dialog with the text filled in; multiline gives a larger box for longer text.
        /// The text is returned in the given casing (as typed unless told otherwise).
        /// </summary>
        public string GetText(string text, string title, string caption, bool multiline = false, CharacterCasing casing = CharacterCasing.Normal)
        {
            SetCaption(title, caption);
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

        private void InitializeComponent(Control input)
        {
            components = new Container();
            lblCaption = new RadLabel();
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
            // input
            // 
            input.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            input.Location = new Point(12, 36);
            input.Size = new Size(260, 20);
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
            // the dialog
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 104);
            Controls.Add(lblCaption);
            Controls.Add(input);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = GetType().Name;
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
