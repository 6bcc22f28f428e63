/*
 * The constructor builds a default name from the texts of the given dock windows and fills the
 * choice list. So ModuleName and SelectedFeedKey already hold usable values before ShowDialog is
 * called. OK checks the typed name again against the same window texts, and only on success
 * overwrites both properties. Cancel leaves the constructor's defaults in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4.Forms
{
    /// <summary>
    /// Names a new module (quote list, loop system, chart container, trade panel, ...) and picks
    /// the data feed it works on. The name starts as the module kind followed by the first number
    /// that no window of the group uses, so it can be taken without showing the dialog; a name
    /// already used by a window of the group is refused. With portfolioManagers the choice is the
    /// account source of the import dialog (IB or Talnetor) instead of a feed.
    /// </summary>
    public class frmModuleInfo : RadForm
    {
        public const string NoFeed = "No Feed (Local Data)";

        private readonly List<string> _usedNames;
        private IContainer components;
        private RadLabel lblName;
        private RadTextBox txtName;
        private RadLabel lblFeed;
        private RadDropDownList cmbFeeds;
        private RadButton btnOk;
        private RadButton btnCancel;

        public frmModuleInfo(string moduleName, IDataManager dataManager, IEnumerable<DockWindow> windows = null, bool portfolioManagers = false)
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            Text = moduleName.Trim();
            // The window texts are read once here. Windows opened or renamed while the dialog is
            // shown are not seen by either duplicate check.
            _usedNames = windows?.Select(w => w.Text).ToList() ?? new List<string>();

            ModuleName = moduleName.Trim();
            // A trailing space in moduleName forces numbering even when the bare name is free. For
            // example, "Quote List " with windows "Quote List 1" and "Quote List 2" gives "Quote
            // List 3", while "Quote List" with no window of that text stays "Quote List".
            if (_usedNames.Contains(ModuleName) || moduleName.EndsWith(" "))
            {
                var number = 1;
                while (_usedNames.Contains(moduleName.TrimEnd() + " " + number))
                    number++;
                ModuleName = moduleName.TrimEnd() + " " + number;
            }
            txtName.Text = ModuleName;

            var keys = portfolioManagers
                ? new List<string> { "IB", "Talnetor" }
                : dataManager?.GetFeedsKeys().Select(f => f.Item1).ToList() ?? new List<string>();
            foreach (var key in keys)
                cmbFeeds.Items.Add(new RadListDataItem(key, key));
            // With no keys, the list and its label are hidden and SelectedFeedKey falls back to
            // NoFeed.
            lblFeed.Visible = cmbFeeds.Visible = keys.Count > 0;
            if (keys.Count > 0)
                cmbFeeds.SelectedIndex = 0;
            SelectedFeedKey = keys.FirstOrDefault() ?? NoFeed;
        }

        public string ModuleName { get; private set; }

        public string SelectedFeedKey { get; private set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var name = txtName.Text.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                RadMessageBox.Show(this, "Please enter a name.", Text, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }
            // The comparison is exact and case-sensitive, so a name that differs from a window
            // text only in case is accepted.
            if (_usedNames.Contains(name))
            {
                RadMessageBox.Show(this, "A module named " + name + " already exists.", Text, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }
            ModuleName = name;
            // With no selected item, which happens when there are no keys, the constructor's value
            // NoFeed is kept.
            if (cmbFeeds.SelectedItem != null)
                SelectedFeedKey = cmbFeeds.SelectedItem.Text;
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
            lblName = new RadLabel();
            txtName = new RadTextBox();
            lblFeed = new RadLabel();
            cmbFeeds = new RadDropDownList();
            btnOk = new RadButton();
            btnCancel = new RadButton();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.Location = new Point(12, 12);
            lblName.Name = "lblName";
            lblName.Size = new Size(260, 18);
            lblName.Text = "Name";
            // 
            // txtName
            // 
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new Point(12, 36);
            txtName.Name = "txtName";
            txtName.Size = new Size(260, 20);
            // 
            // lblFeed
            // 
            lblFeed.Location = new Point(12, 64);
            lblFeed.Name = "lblFeed";
            lblFeed.Size = new Size(260, 18);
            lblFeed.Text = "Data Feed";
            // 
            // cmbFeeds
            // 
            cmbFeeds.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbFeeds.DropDownStyle = RadDropDownStyle.DropDownList;
            cmbFeeds.Location = new Point(12, 88);
            cmbFeeds.Name = "cmbFeeds";
            cmbFeeds.Size = new Size(260, 20);
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(116, 120);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 24);
            btnOk.Text = "OK";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(197, 120);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // frmModuleInfo
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(284, 156);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(lblFeed);
            Controls.Add(cmbFeeds);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmModuleInfo";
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
