using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.Forms
{
    /// <summary>
    /// Asks the user to pick one of a list of choices. GetSelectedIndex and GetSelectedText show
    /// the dialog and return the choice, or -1 / null when it is cancelled.
    /// </summary>
    public class frmSelectFromComboBox : RadForm
    {
        private IContainer components;
        private RadLabel lblCaption;
        private RadDropDownList cmbItems;
        private RadButton btnOk;
        private RadButton btnCancel;

        public frmSelectFromComboBox(IEnumerable<string> items, string title)
            : this(items, title, title, false)
        {
        }

        /// <summary>
        /// With allowNewText the user may also type a text that is not in the list.
        /// </summary>
        public frmSelectFromComboBox(IEnumerable<string> items, string title, string caption, bool allowNewText)
        {
            InitializeComponent();
            Text = title;
            lblCaption.Text = caption;
            cmbItems.DropDownStyle = allowNewText ? Telerik.WinControls.RadDropDownStyle.DropDown : Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in items ?? Enumerable.Empty<string>())
            {
                cmbItems.Items.Add(new RadListDataItem(item, item));
            }
            if (cmbItems.Items.Count > 0)
                cmbItems.SelectedIndex = 0;
        }

        /// <summary>
        /// The index of the chosen item, or -1 when the dialog is cancelled or a new text was typed.
        /// </summary>
        public int GetSelectedIndex()
        {
            return ShowDialog() == DialogResult.OK ? cmbItems.FindStringExact(cmbItems.Text) : -1;
        }

        /// <summary>
        /// The chosen or typed text, or null when the dialog is cancelled or the text is blank.
        /// </summary>
        public string GetSelectedText()
        {
            if (ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(cmbItems.Text))
                return null;
            return cmbItems.Text.Trim();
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
            cmbItems = new RadDropDownList();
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
            // cmbItems
            // 
            cmbItems.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbItems.Location = new Point(12, 36);
            cmbItems.Name = "cmbItems";
            cmbItems.Size = new Size(260, 20);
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
            // frmSelectFromComboBox
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 104);
            Controls.Add(lblCaption);
            Controls.Add(cmbItems);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSelectFromComboBox";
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
