/*
 * GetSymbol fills the dialog, shows it modally, and builds its result from two things: the Symbol
 * property set by cmdOK_Click and the group box text. So a derived form that overrides cmdOK_Click
 * controls what is returned. Cancel does not reset Symbol from an earlier call, but the
 * DialogResult check keeps that old value out of the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Forms
{
    /// <summary>
    /// Asks for a symbol and the quote list group it goes to (a group may be typed in as well as
    /// picked). GetSymbol returns (symbol, group), or null when the dialog is cancelled or the
    /// symbol is left blank.
    /// </summary>
    public class frmSymbol : RadForm
    {
        private IContainer components;
        private RadLabel lblSymbol;
        protected RadTextBox txtSymbol;
        private RadLabel lblGroup;
        protected RadDropDownList cmbGroups;
        protected RadButton cmdOK;
        protected RadButton cmdCancel;

        public frmSymbol()
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
        }

        /// <summary>
        /// The symbol as confirmed by OK (a derived dialog may add to it).
        /// </summary>
        public string Symbol { get; protected set; }

        /// <summary>
        /// Shows the dialog for the symbol; groups fill the group list, with the one at
        /// selectedIndex chosen (-1 for none).
        /// </summary>
        public Tuple<string, string> GetSymbol(string symbol, string title, List<string> groups = null, int selectedIndex = 0)
        {
            Text = title;
            txtSymbol.Text = symbol ?? string.Empty;
            // The group list is rebuilt on every call, so one instance can be shown again with
            // other groups.
            cmbGroups.Items.Clear();
            foreach (var group in groups ?? new List<string>())
                cmbGroups.Items.Add(new RadListDataItem(group, group));
            cmbGroups.Visible = lblGroup.Visible = cmbGroups.Items.Count > 0;
            // An index past the end selects no item. For example, selectedIndex 3 with two groups
            // sets -1.
            cmbGroups.SelectedIndex = selectedIndex < cmbGroups.Items.Count ? selectedIndex : -1;
            if (ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(Symbol))
                return null;
            // Blank group text gives a null group, so callers must treat null as no group chosen.
            var groupName = string.IsNullOrWhiteSpace(cmbGroups.Text) ? null : cmbGroups.Text.Trim();
            // The symbol is trimmed and upper-cased with the invariant culture, e.g. " msft "
            // becomes "MSFT".
            return new Tuple<string, string>(Symbol.Trim().ToUpperInvariant(), groupName);
        }

        protected virtual void cmdOK_Click(object sender, EventArgs e)
        {
            // The raw text is stored here. Trimming and the blank check happen later, in
            // GetSymbol.
            Symbol = txtSymbol.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblSymbol = new RadLabel();
            txtSymbol = new RadTextBox();
            lblGroup = new RadLabel();
            cmbGroups = new RadDropDownList();
            cmdOK = new RadButton();
            cmdCancel = new RadButton();
            SuspendLayout();
            // 
            // lblSymbol
            // 
            lblSymbol.Location = new Point(12, 12);
            lblSymbol.Name = "lblSymbol";
            lblSymbol.Size = new Size(60, 18);
            lblSymbol.Text = "Symbol";
            // 
            // txtSymbol
            // 
            txtSymbol.Location = new Point(78, 10);
            txtSymbol.Name = "txtSymbol";
            txtSymbol.Size = new Size(250, 20);
            // 
            // lblGroup
            // 
            lblGroup.Location = new Point(12, 42);
            lblGroup.Name = "lblGroup";
            lblGroup.Size = new Size(60, 18);
            lblGroup.Text = "Group";
            // 
            // cmbGroups
            // 
            cmbGroups.DropDownStyle = RadDropDownStyle.DropDown;
            cmbGroups.Location = new Point(78, 40);
            cmbGroups.Name = "cmbGroups";
            cmbGroups.Size = new Size(250, 20);
            // 
            // cmdOK
            // 
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOK.Location = new Point(172, 92);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new Size(75, 24);
            cmdOK.Text = "OK";
            cmdOK.Click += new EventHandler(cmdOK_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.Location = new Point(253, 92);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 24);
            cmdCancel.Text = "Cancel";
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // 
            // frmSymbol
            // 
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            ClientSize = new Size(340, 127);
            Controls.Add(lblSymbol);
            Controls.Add(txtSymbol);
            Controls.Add(lblGroup);
            Controls.Add(cmbGroups);
            Controls.Add(cmdOK);
            Controls.Add(cmdCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSymbol";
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
