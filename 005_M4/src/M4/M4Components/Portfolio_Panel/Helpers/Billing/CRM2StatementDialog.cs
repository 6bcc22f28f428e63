/*
 * Dialog that collects a date, a name and a note. The parameterised constructor prefills the
 * controls, and the read-only properties return the controls' current values, so callers read them
 * after the dialog closes. Save accepts the input only when both text boxes contain non-blank
 * text.
 */
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class CRM2StatementDialog : RadForm
    {
        public DateTime Date => pickerEntryDate.Value;
        public string NameCRM2 => this.txtName.Text;
        public string Note => this.txtNote.Text;

        #region Constructors
        public CRM2StatementDialog(DateTime Date, string NameCRM2, string Note)
        {
            InitializeComponent();
            pickerEntryDate.Value = Date;
            txtName.Text = NameCRM2;
            txtNote.Text = Note;
        }

        public CRM2StatementDialog()
        {
            InitializeComponent();
        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text) || string.IsNullOrWhiteSpace(txtNote.Text))
            {
                RadMessageBox.Show("Name or Note doesn't have text", "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
                // The button's DialogResult of OK is applied to the form before this handler runs.
                // Resetting it to None keeps the dialog open for correction.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            this.Close();
        }
    }
}
