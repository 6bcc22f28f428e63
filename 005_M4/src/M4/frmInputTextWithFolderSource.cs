/*
 * Builds its whole layout in code and is driven through GetText. That call sets the title, the
 * caption and the starting name, then shows the dialog modally. Only when the dialog closes with
 * OK and a name that isn't blank does it trim and store the source folder and return the trimmed
 * name. The browse button fills the source box from a folder picker, and the box can also be typed
 * into directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Asks for a folder name and, optionally, a source folder whose files the new folder takes
    /// (Sourcepath, empty when none is chosen). GetText returns the name, or null when the dialog
    /// is cancelled or the name is left blank.
    /// </summary>
    public class frmInputTextWithFolderSource : RadForm
    {
        private readonly RadLabel lblCaption;
        private readonly RadTextBox txtText;
        private readonly RadTextBox txtSource;

        public frmInputTextWithFolderSource()
        {
            Icon = IconHelper.ProgramIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(324, 156);
            lblCaption = new RadLabel { Location = new Point(12, 12), Size = new Size(300, 18) };
            txtText = new RadTextBox { Location = new Point(12, 34), Size = new Size(300, 20) };
            var lblSource = new RadLabel { Location = new Point(12, 64), Size = new Size(300, 18), Text = "Source folder (optional)" };
            txtSource = new RadTextBox { Location = new Point(12, 86), Size = new Size(266, 20) };
            var btnBrowse = new RadButton { Location = new Point(284, 84), Size = new Size(28, 24), Text = "..." };
            var btnOk = new RadButton { Location = new Point(156, 120), Size = new Size(75, 24), Text = "OK" };
            var btnCancel = new RadButton { Location = new Point(237, 120), Size = new Size(75, 24), Text = "Cancel" };
            // The picker is disposed after each use. Cancelling it leaves the source box
            // unchanged.
            btnBrowse.Click += (s, e) =>
            {
                using (var dialog = new FolderBrowserDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        txtSource.Text = dialog.SelectedPath;
            };
            btnOk.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            Controls.AddRange(new Control[] { lblCaption, txtText, lblSource, txtSource, btnBrowse, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// This is only assigned after a successful GetText, so a null result leaves the previous
        /// value in place, which is empty at first.
        /// </summary>
        public string Sourcepath { get; private set; } = string.Empty;

        public string GetText(string text, string title, string caption)
        {
            Text = title;
            lblCaption.Text = caption;
            // A null starting text is shown as an empty box.
            txtText.Text = text ?? string.Empty;
            // Whitespace counts as blank. For example, a name of "   " returns null even when OK
            // is pressed.
            if (ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(txtText.Text))
                return null;
            // The text is only trimmed, so an empty box gives an empty string here.
            Sourcepath = txtSource.Text.Trim();
            return txtText.Text.Trim();
        }
    }
}
