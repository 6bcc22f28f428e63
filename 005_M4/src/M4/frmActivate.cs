/*
 * A fixed-size dialog built entirely in its constructor, with one key box and two buttons. Enter
 * and Escape reach OK and Cancel through AcceptButton and CancelButton, so the keyboard takes the
 * same two paths as the mouse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Asks for the licence key. OK saves the key to Settings.LSTR for CheckLicense to validate
    /// with the licence service; Cancel leaves it unchanged.
    /// </summary>
    public partial class frmActivate : RadForm
    {
        private readonly RadTextBox txtLicenseKey;
        private readonly RadButton btnOK;
        private readonly RadButton btnCancel;

        public frmActivate()
        {
            Text = "Activate M4";
            ClientSize = new Size(420, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;

            var label = new RadLabel { Text = "License key:", Location = new Point(12, 14) };
            // The box starts from the stored key, so pressing OK without editing writes the same
            // key back, only trimmed.
            txtLicenseKey = new RadTextBox
            {
                Location = new Point(12, 36),
                Size = new Size(396, 20),
                Text = Properties.Settings.Default.LSTR
            };
            btnOK = new RadButton { Text = "OK", Location = new Point(246, 72), Size = new Size(75, 24) };
            btnCancel = new RadButton { Text = "Cancel", Location = new Point(333, 72), Size = new Size(75, 24) };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            Controls.Add(label);
            Controls.Add(txtLicenseKey);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trim removes leading and trailing whitespace, so " ABC " is stored as "ABC". Save
            // persists the setting before the dialog reports OK, so a later run reads the new key.
            Properties.Settings.Default.LSTR = txtLicenseKey.Text.Trim();
            Properties.Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
