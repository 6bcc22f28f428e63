/*
 * Collects a script study from the user and, only when every check passes, builds a new
 * RelativeStrengthFormula for the caller to read after OK. The constructor prefills the name,
 * password placeholder, panel flag and group from an optional existing formula. The script text
 * arrives later, in the Load handler. OK checks the name, its uniqueness, the group, the password
 * choice and the script's validity in that order. It stops at the first failure and shows a
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modulus.TradeScript;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Editor of a Quant Script study written as a script: its name, group, password, script and
    /// panel. OK checks the script with TradeScript and hands the study back in
    /// RelativeStrengthFormula.
    /// </summary>
    public class frmIndicator : RadForm
    {
        /// <summary>
        /// This text is shown in the password box for protected items. OK treats the password as
        /// unchanged only while the box holds exactly this string.
        /// </summary>
        private const string filledPasswordText = "******";

        /// <summary>
        /// The entered name must not match any of these names; List.Contains compares them
        /// case-sensitively.
        /// </summary>
        private readonly List<string> _existingNames;
        /// <summary>
        /// The caller supplies this flag and it drives the password prompts. It is separate from
        /// the formula's own Password, which only decides whether the name can be edited.
        /// </summary>
        private readonly bool _hasItemPassword;
        private readonly RelativeStrengthFormula _formula;

        /// <summary>
        /// Stays null unless OK passes every check.
        /// </summary>
        public RelativeStrengthFormula RelativeStrengthFormula;
        /// <summary>
        /// Stays null when the user answers No to the password prompt, so the caller can tell
        /// keeping the password apart from setting one.
        /// </summary>
        public string NewPassword;

        /// <summary>
        /// Meant to be read after OK, because the OK checks guarantee that a group is selected by
        /// then.
        /// </summary>
        public string SelectedGroup
        {
            get { return cmbGroupSave.SelectedItem.Text; }
        }

        private RadLabel lblName;
        private RadTextBox txtName;
        private RadLabel lblGroup;
        private RadDropDownList cmbGroupSave;
        private RadLabel lblPassword;
        private RadTextBox txtPassword;
        private RadCheckBox chkAddToNewPanel;
        private TextBox txtScript;
        private RadButton btnOK;
        private RadButton btnCancel;

        public frmIndicator(List<string> existingNames, IEnumerable<string> groups, bool hasItemPassword,
            string selectedGroup = null, RelativeStrengthFormula relativeStrengthFormula = null)
        {
            _existingNames = existingNames;
            _hasItemPassword = hasItemPassword;
            _formula = relativeStrengthFormula;
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = System.Drawing.Color.White;
            Icon = IconHelper.ProgramIcon;

            cmbGroupSave.Items.AddRange(groups);
            if (relativeStrengthFormula != null)
            {
                if (_hasItemPassword)
                {
                    txtPassword.Text = filledPasswordText;
                }

                txtName.Text = relativeStrengthFormula.Name;
                // The name can be changed only when the formula has no stored password.
                txtName.Enabled = string.IsNullOrEmpty(relativeStrengthFormula.Password);
                chkAddToNewPanel.Checked = relativeStrengthFormula.AddToNewPanel;
            }

            // Falls back to the first group when none was passed or it is not in the list.
            if (selectedGroup != null && groups.Contains(selectedGroup))
            {
                cmbGroupSave.SelectedValue = selectedGroup;
            }
            else if (cmbGroupSave.Items.Count > 0)
            {
                cmbGroupSave.SelectedIndex = 0;
            }

            Load += frmIndicator_Load;
        }

        /// <summary>
        /// The handler is async void, so it returns at the await, and the form can appear with an
        /// empty script box until decoding finishes.
        /// </summary>
        private async void frmIndicator_Load(object sender, EventArgs e)
        {
            // The stored script is decoded with its password.
            if (_formula != null)
            {
                txtScript.Text = await _formula.GetFormula();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                RadMessageBox.Show("Please enter formula name", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            if (_existingNames.Contains(txtName.Text))
            {
                RadMessageBox.Show("Formula name already exists", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            if (cmbGroupSave.SelectedItem == null)
            {
                RadMessageBox.Show("Please select group", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // Text still equal to the placeholder keeps the stored password. Otherwise Yes takes
            // the new text (empty removes the password) and Cancel aborts the save.
            if (_hasItemPassword && txtPassword.Text != filledPasswordText)
            {
                // Whitespace-only text is asked about as removal. For example, "   " prompts "Save
                // item without password?".
                var result = RadMessageBox.Show(string.IsNullOrWhiteSpace(txtPassword.Text) ? "Save item without password?" : "Apply new password to item?",
                    "Password protection", MessageBoxButtons.YesNoCancel, RadMessageIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                if (result == DialogResult.Yes)
                {
                    NewPassword = txtPassword.Text;
                }
            }
            else if (!_hasItemPassword)
            {
                // Items without a password take whatever was typed, including empty text, with no
                // prompt.
                NewPassword = txtPassword.Text;
            }

            var script = txtScript.Text;
            // A blank script still goes to the validator, and its output is appended, so both
            // messages can show together.
            var errorInfo = string.IsNullOrWhiteSpace(script) ? "Script is empty" : string.Empty;
            try
            {
                var validator = new Validator { License = "YOUR_TRADESCRIPT_LICENSE_KEY" };
                errorInfo += validator.Validate(script);
            }
            catch (Exception ex)
            {
                // If the validator throws, the full exception replaces any earlier text, and the
                // save is still blocked.
                errorInfo = ex.ToString();
            }

            if (!string.IsNullOrEmpty(errorInfo))
            {
                RadMessageBox.Show($"Invalid script: \r\n {errorInfo}", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // Password stays empty here; the chosen password goes back through NewPassword.
            RelativeStrengthFormula = new RelativeStrengthFormula
            {
                Name = txtName.Text,
                Password = "",
                Formula = ScriptHelper.Normalize(script),
                AddToNewPanel = chkAddToNewPanel.Checked
            };
            // Setting DialogResult on the modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.lblName = new RadLabel { Text = "Name", Location = new System.Drawing.Point(12, 14), AutoSize = true };
            this.txtName = new RadTextBox { Location = new System.Drawing.Point(90, 12), Size = new System.Drawing.Size(220, 20) };
            this.lblGroup = new RadLabel { Text = "Group", Location = new System.Drawing.Point(330, 14), AutoSize = true };
            this.cmbGroupSave = new RadDropDownList { Location = new System.Drawing.Point(380, 12), Size = new System.Drawing.Size(190, 20), DropDownStyle = RadDropDownStyle.DropDownList };
            this.lblPassword = new RadLabel { Text = "Password", Location = new System.Drawing.Point(12, 42), AutoSize = true };
            this.txtPassword = new RadTextBox { Location = new System.Drawing.Point(90, 40), Size = new System.Drawing.Size(220, 20), PasswordChar = '*' };
            this.chkAddToNewPanel = new RadCheckBox { Text = "Add to new panel", Location = new System.Drawing.Point(380, 42), Checked = true };
            this.txtScript = new TextBox
            {
                Multiline = true,
                ScrollBars = ScrollBars.Both,
                AcceptsReturn = true,
                AcceptsTab = true,
                WordWrap = false,
                Font = new System.Drawing.Font("Courier New", 10F),
                Location = new System.Drawing.Point(12, 70),
                Size = new System.Drawing.Size(558, 300),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            this.btnOK = new RadButton { Text = "&OK", Location = new System.Drawing.Point(380, 380), Size = new System.Drawing.Size(90, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnCancel = new RadButton { Text = "&Cancel", Location = new System.Drawing.Point(480, 380), Size = new System.Drawing.Size(90, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.ClientSize = new System.Drawing.Size(582, 414);
            this.Controls.AddRange(new Control[] { lblName, txtName, lblGroup, cmbGroupSave, lblPassword, txtPassword, chkAddToNewPanel, txtScript, btnOK, btnCancel });
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Quant Script Study";
        }
    }
}
