/*
 * A Telerik dialog that links accounts to the portfolio managers in
 * frmMain.GInstance.PortfolioManagers. On load it lists every manager in the dropdown and adds a
 * table row for each one whose settings are visible and carry an account name. Picking a manager
 * shows its stored settings, logo and credentials on the left. Add Account stores the typed values
 * through TradingManager and then adds or renames that manager's row. Rows raise edit, delete,
 * details and connect events that this form handles, and broker settings are saved when the form
 * closes.
 */
using M4.Portfolio_Managers.Interfaces;
using M4.Properties;
using M4.Trading.Base;
using M4.Trading.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.Trading.Forms
{
    public class PortfolioManager : RadForm
    {
        /// <summary>
        /// Manager picked in the dropdown, or null when nothing is selected; Add Account and the
        /// auto-connect checkbox act on it.
        /// </summary>
        private IPortfolioManager _currentPortfolio;
        /// <summary>
        /// Row in edit mode, shown dark green, or null; OnAccountEdit calls EndEdit first, so at
        /// most one row is marked.
        /// </summary>
        private PortfolioAccountRow _editableObject;
        private TradingManager _manager;
        private IContainer components = null;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme vs2012DarkTheme;
        private RadTextBox txtAccountName;
        private RadDropDownList cmbSelectPortfolio;
        private RadTextBox txtComment;
        private PictureBox picBrokerLogo;
        private RadLabel lblConnectionDetails;
        private RadLabel lblSetUpAccount;
        private RadCheckBox chkAutoConnectAtStartup;
        private RadButton btnReset;
        private RadButton btnAddAccount;
        private TableLayoutPanel tlpConnectionInfo;
        private RadLabel lblAccountName;
        private RadLabel lblBrokerConnector;
        private RadLabel lblConnectionDetailsAndStatus;
        private RadPropertyGrid prpBrokerCredentials;
        private TableLayoutPanel tlpCopyright;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        public PortfolioManager(TradingManager manager)
        {
            _manager = manager;
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
        }
        protected override void OnLoad(EventArgs e)
        {
            LoadBrokers();
            base.OnLoad(e);
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Settings are saved before ResetAccounts runs; the reset only clears edit state and
            // input fields, never stored settings.
            _manager.SaveBrokerSettings();
            ResetAccounts();
            base.OnClosing(e);
        }
        private void OnAccountEdit(PortfolioAccountRow sender)
        {
            EndEdit();
            _editableObject = sender;
            _editableObject.BackColor = Color.DarkGreen;
            IPortfolioManager broker = sender.Portfolio;
            // Selecting the matching item fires CmbSelectBroker_SelectedIndexChanged, which loads
            // this broker's settings into the fields.
            cmbSelectPortfolio.SelectedItem = cmbSelectPortfolio.FindItemExact(broker.Name, true);
        }
        private void OnAccountDelete(PortfolioAccountRow sender)
        {
            DeleteAccount(sender);
        }
        private void OnDetailsRequested(PortfolioAccountRow sender)
        {
            // The dialog works on the portfolio's Credentials object, and a connection is
            // attempted only when it closes with OK.
            using (ConnectionDialog cd = new ConnectionDialog(sender.Portfolio.Credentials, sender.Portfolio.Name + " - Settings"))
            {
                if (cd.ShowDialog(this).IsOk())
                {
                    sender.Portfolio.Connect();
                }
            }
        }
        private void OnChangeConnection(PortfolioAccountRow sender, bool connect)
        {
            if (connect)
            {
                sender.Portfolio.Connect();
            }
            else
            {
                sender.Portfolio.Disconnect();
            }
        }
        private void BtnAddAccount_Click(object sender, EventArgs e)
        {
            string accountName = txtAccountName.Text;
            string comment = txtComment.Text;
            bool isAutoConnect = chkAutoConnectAtStartup.Checked;
            // With no manager selected, or a blank account name, UpdateAccount does nothing.
            UpdateAccount(_currentPortfolio, new BrokerSettings
            {
                AccountName = accountName,
                AutoConnect = isAutoConnect,
                Comment = comment
            });
        }
        private void BtnReset_Click(object sender, EventArgs e)
        {
            ResetAccounts();
        }
        private void CmbSelectBroker_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Cleared first so an empty selection leaves no earlier manager behind.
            _currentPortfolio = null;
            if (cmbSelectPortfolio.SelectedItem != null)
            {
                _currentPortfolio = cmbSelectPortfolio.SelectedItem.Value as IPortfolioManager;
            }
            DisplayBrokerInfo(_currentPortfolio);
        }
        /// <summary>
        /// Writes AutoConnect straight into the stored settings, so it takes effect without
        /// pressing Add Account. DisplayBrokerInfo setting the box also lands here and writes back
        /// the value it just read.
        /// </summary>
        private void ChkAutoConnectAtStartup_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (_currentPortfolio != null)
            {
                BrokerSettings bSettings = _manager.GetBrokerSettings(_currentPortfolio);
                if (bSettings != null)
                {
                    bSettings.AutoConnect = args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
                }
            }
        }
        private void LoadBrokers()
        {
            List<IPortfolioManager> brokers = frmMain.GInstance.PortfolioManagers;
            // Batches the dropdown changes so the list redraws once, after all managers are added.
            cmbSelectPortfolio.SuspendUpdate();
            cmbSelectPortfolio.Items.Clear();
            foreach (IPortfolioManager broker in brokers)
            {
                cmbSelectPortfolio.Items.Add(new RadListDataItem { Text = broker.Name, Value = broker });
                BrokerSettings settings = _manager.GetBrokerSettings(broker);
                // Only visible settings get a row at load, and UpdateAccount still skips those
                // with a blank account name.
                if (settings.IsVisible)
                {
                    UpdateAccount(broker, settings);
                }
            }
            cmbSelectPortfolio.ResumeUpdate();
        }
        private void UpdateAccount(IPortfolioManager broker, BrokerSettings settings)
        {
            if (broker != null && settings != null && !string.IsNullOrWhiteSpace(settings.AccountName))
            {
                bool isNewRow = true;
                // Looks for a row whose Portfolio is this same manager object.
                foreach (Control c in tlpConnectionInfo.Controls)
                {
                    if (c is PortfolioAccountRow && (c as PortfolioAccountRow).Portfolio == broker)
                    {
                        isNewRow = false;
                        break;
                    }
                }
                // Settings are stored even when a row already exists. Example: pressing Add
                // Account again for a listed manager that is not being edited changes its settings
                // but not the row's shown name.
                _manager.ChangeBrokerSettings(broker, settings);
                // While a row of this broker is being edited, only its displayed name changes and
                // edit mode ends; no row is added. Otherwise a row is added only if no row exists for
                // this broker yet, so each broker has at most one row.
                if (_editableObject != null && _editableObject.Portfolio == broker)
                {
                    _editableObject.AccountName = settings.AccountName;
                    EndEdit();
                }
                else if (isNewRow)
                {
                    AddNewAccountRow(broker, settings.AccountName);
                }
            }
        }
        private void AddNewAccountRow(IPortfolioManager broker, string accountName)
        {
            PortfolioAccountRow item = new PortfolioAccountRow(broker) { AccountName = accountName };
            item.OnAccountEdit += OnAccountEdit;
            item.OnAccountDelete += OnAccountDelete;
            item.DetailsRequested += OnDetailsRequested;
            item.ChangeConnection += OnChangeConnection;
            // Row 0 holds the headers and the last row is kept empty for the next account.
            // Starting at RowCount 2, the first row goes into index 1 and RowCount becomes 3, so
            // the next row goes into index 2.
            int rc = tlpConnectionInfo.RowCount - 1;
            tlpConnectionInfo.Controls.Add(item, 0, rc);
            tlpConnectionInfo.RowCount = tlpConnectionInfo.RowCount + 1;
            tlpConnectionInfo.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // Spans all three columns, so one row control covers name, details and connector.
            tlpConnectionInfo.SetColumnSpan(item, tlpConnectionInfo.ColumnCount);
        }
        private void DeleteAccount(PortfolioAccountRow accRow)
        {
            // Handlers are detached and the row is removed from the table before the using block
            // disposes it.
            using (accRow)
            {
                accRow.OnAccountEdit -= OnAccountEdit;
                accRow.OnAccountDelete -= OnAccountDelete;
                accRow.DetailsRequested -= OnDetailsRequested;
                accRow.ChangeConnection -= OnChangeConnection;
                tlpConnectionInfo.Controls.Remove(accRow);
                // Runs inside the using block, so EndEdit resets the row's colour before disposal.
                if (_editableObject == accRow)
                {
                    EndEdit();
                }
            }
        }
        private void DisplayBrokerInfo(IPortfolioManager broker)
        {
            if (broker != null)
            {
                BrokerSettings settings = _manager.GetBrokerSettings(broker);
                if (settings != null)
                {
                    // A blank account name or comment leaves that text box as it was rather than
                    // clearing it.
                    if (!string.IsNullOrWhiteSpace(settings.AccountName))
                    {
                        txtAccountName.Text = settings.AccountName;
                    }
                    if (!string.IsNullOrWhiteSpace(settings.Comment))
                    {
                        txtComment.Text = settings.Comment;
                    }
                    chkAutoConnectAtStartup.Checked = settings.AutoConnect;
                }
                picBrokerLogo.Image = broker.BrokerLargeLogo;
                prpBrokerCredentials.SelectedObject = broker.Credentials;
            }
            else
            {
                // With no manager, the logo, credential grid and checkbox are cleared but the text
                // boxes keep their text.
                picBrokerLogo.Image = null;
                prpBrokerCredentials.SelectedObject = null;
                chkAutoConnectAtStartup.Checked = false;
            }
        }
        /// <summary>
        /// Ends editing and clears the input fields; rows and stored settings stay as they are.
        /// </summary>
        private void ResetAccounts()
        {
            EndEdit();
            txtComment.Clear();
            txtAccountName.Clear();
            cmbSelectPortfolio.Text = "";
        }
        private void EndEdit()
        {
            if (_editableObject != null)
            {
                // Transparent removes the edit highlight set in OnAccountEdit.
                _editableObject.BackColor = Color.Transparent;
                _editableObject = null;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout and wires the dropdown, checkbox and button handlers.
        /// tlpConnectionInfo starts with three columns at 50, 25 and 25 percent and two rows:
        /// headers plus the empty slot that AddNewAccountRow fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.vs2012DarkTheme = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.txtAccountName = new RadTextBox();
            this.cmbSelectPortfolio = new RadDropDownList();
            this.txtComment = new RadTextBox();
            this.picBrokerLogo = new PictureBox();
            this.lblConnectionDetails = new RadLabel();
            this.lblSetUpAccount = new RadLabel();
            this.chkAutoConnectAtStartup = new RadCheckBox();
            this.btnReset = new RadButton();
            this.btnAddAccount = new RadButton();
            this.tlpConnectionInfo = new TableLayoutPanel();
            this.lblBrokerConnector = new RadLabel();
            this.lblConnectionDetailsAndStatus = new RadLabel();
            this.lblAccountName = new RadLabel();
            this.prpBrokerCredentials = new RadPropertyGrid();
            this.tlpCopyright = new TableLayoutPanel();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            ((ISupportInitialize)this.txtAccountName).BeginInit();
            ((ISupportInitialize)this.cmbSelectPortfolio).BeginInit();
            ((ISupportInitialize)this.txtComment).BeginInit();
            ((ISupportInitialize)this.picBrokerLogo).BeginInit();
            ((ISupportInitialize)this.lblConnectionDetails).BeginInit();
            ((ISupportInitialize)this.lblSetUpAccount).BeginInit();
            ((ISupportInitialize)this.chkAutoConnectAtStartup).BeginInit();
            ((ISupportInitialize)this.btnReset).BeginInit();
            ((ISupportInitialize)this.btnAddAccount).BeginInit();
            this.tlpConnectionInfo.SuspendLayout();
            ((ISupportInitialize)this.lblBrokerConnector).BeginInit();
            ((ISupportInitialize)this.lblConnectionDetailsAndStatus).BeginInit();
            ((ISupportInitialize)this.lblAccountName).BeginInit();
            ((ISupportInitialize)this.prpBrokerCredentials).BeginInit();
            this.tlpCopyright.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new Point(12, 35);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.NullText = "Account name";
            this.txtAccountName.Size = new Size(290, 24);
            this.txtAccountName.TabIndex = 1;
            this.txtAccountName.Text = " ";
            this.txtAccountName.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbSelectPortfolio
            // 
            this.cmbSelectPortfolio.Location = new Point(12, 65);
            this.cmbSelectPortfolio.Name = "cmbSelectPortfolio";
            this.cmbSelectPortfolio.NullText = "Select Portfolio";
            this.cmbSelectPortfolio.Size = new Size(290, 24);
            this.cmbSelectPortfolio.TabIndex = 2;
            this.cmbSelectPortfolio.ThemeName = "VisualStudio2012Dark";
            this.cmbSelectPortfolio.SelectedIndexChanged += new PositionChangedEventHandler(this.CmbSelectBroker_SelectedIndexChanged);
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtComment.AutoScroll = true;
            this.txtComment.AutoSize = false;
            this.txtComment.Location = new Point(12, 213);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.NullText = "Insert special comments, if any";
            this.txtComment.Size = new Size(290, 96);
            this.txtComment.TabIndex = 3;
            this.txtComment.ThemeName = "VisualStudio2012Dark";
            this.txtComment.WordWrap = false;
            // 
            // picBrokerLogo
            // 
            this.picBrokerLogo.Location = new Point(12, 95);
            this.picBrokerLogo.Name = "picBrokerLogo";
            this.picBrokerLogo.Size = new Size(290, 70);
            this.picBrokerLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picBrokerLogo.TabIndex = 4;
            this.picBrokerLogo.TabStop = false;
            // 
            // lblConnectionDetails
            // 
            this.lblConnectionDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblConnectionDetails.Font = new Font("Segoe UI", 8F);
            this.lblConnectionDetails.ForeColor = Color.RoyalBlue;
            this.lblConnectionDetails.Location = new Point(12, 315);
            this.lblConnectionDetails.Name = "lblConnectionDetails";
            this.lblConnectionDetails.Size = new Size(97, 18);
            this.lblConnectionDetails.TabIndex = 1;
            this.lblConnectionDetails.Text = "Connection Details";
            this.lblConnectionDetails.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSetUpAccount
            // 
            this.lblSetUpAccount.Font = new Font("Segoe UI", 8F);
            this.lblSetUpAccount.ForeColor = Color.RoyalBlue;
            this.lblSetUpAccount.Location = new Point(12, 12);
            this.lblSetUpAccount.Name = "lblSetUpAccount";
            this.lblSetUpAccount.Size = new Size(81, 18);
            this.lblSetUpAccount.TabIndex = 0;
            this.lblSetUpAccount.Text = "Set Up Account";
            this.lblSetUpAccount.ThemeName = "VisualStudio2012Dark";
            // 
            // chkAutoConnectAtStartup
            // 
            this.chkAutoConnectAtStartup.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkAutoConnectAtStartup.Location = new Point(12, 339);
            this.chkAutoConnectAtStartup.Name = "chkAutoConnectAtStartup";
            this.chkAutoConnectAtStartup.Size = new Size(141, 18);
            this.chkAutoConnectAtStartup.TabIndex = 5;
            this.chkAutoConnectAtStartup.Text = "AutoConnect at Startup";
            this.chkAutoConnectAtStartup.ThemeName = "VisualStudio2012Dark";
            this.chkAutoConnectAtStartup.ToggleStateChanged += new StateChangedEventHandler(this.ChkAutoConnectAtStartup_ToggleStateChanged);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnReset.Location = new Point(12, 453);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(81, 24);
            this.btnReset.TabIndex = 6;
            this.btnReset.Text = " Reset";
            this.btnReset.ThemeName = "VisualStudio2012Dark";
            this.btnReset.Click += new EventHandler(this.BtnReset_Click);
            // 
            // btnAddAccount
            // 
            this.btnAddAccount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAddAccount.Image = Resources.Add;
            this.btnAddAccount.Location = new Point(202, 453);
            this.btnAddAccount.Name = "btnAddAccount";
            this.btnAddAccount.Size = new Size(100, 24);
            this.btnAddAccount.TabIndex = 7;
            this.btnAddAccount.Text = " Add Account";
            this.btnAddAccount.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnAddAccount.ThemeName = "VisualStudio2012Dark";
            this.btnAddAccount.Click += new EventHandler(this.BtnAddAccount_Click);
            // 
            // tlpConnectionInfo
            // 
            this.tlpConnectionInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tlpConnectionInfo.AutoScroll = true;
            this.tlpConnectionInfo.ColumnCount = 3;
            this.tlpConnectionInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpConnectionInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpConnectionInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpConnectionInfo.Controls.Add(this.lblBrokerConnector, 2, 0);
            this.tlpConnectionInfo.Controls.Add(this.lblConnectionDetailsAndStatus, 1, 0);
            this.tlpConnectionInfo.Controls.Add(this.lblAccountName, 0, 0);
            this.tlpConnectionInfo.Location = new Point(313, 35);
            this.tlpConnectionInfo.Name = "tlpConnectionInfo";
            this.tlpConnectionInfo.RowCount = 2;
            this.tlpConnectionInfo.RowStyles.Add(new RowStyle());
            this.tlpConnectionInfo.RowStyles.Add(new RowStyle());
            this.tlpConnectionInfo.Size = new Size(824, 442);
            this.tlpConnectionInfo.TabIndex = 8;
            // 
            // lblBrokerConnector
            // 
            this.lblBrokerConnector.AutoSize = false;
            this.lblBrokerConnector.BackColor = Color.FromArgb(63, 63, 70);
            this.lblBrokerConnector.Dock = DockStyle.Fill;
            this.lblBrokerConnector.Font = new Font("Segoe UI", 8F);
            this.lblBrokerConnector.ForeColor = Color.RoyalBlue;
            this.lblBrokerConnector.Location = new Point(621, 3);
            this.lblBrokerConnector.Name = "lblBrokerConnector";
            this.lblBrokerConnector.Size = new Size(200, 55);
            this.lblBrokerConnector.TabIndex = 1;
            this.lblBrokerConnector.Text = "Portfolio Connector";
            this.lblBrokerConnector.TextAlignment = ContentAlignment.MiddleCenter;
            this.lblBrokerConnector.ThemeName = "VisualStudio2012Dark";
            // 
            // lblConnectionDetailsAndStatus
            // 
            this.lblConnectionDetailsAndStatus.AutoSize = false;
            this.lblConnectionDetailsAndStatus.BackColor = Color.FromArgb(63, 63, 70);
            this.lblConnectionDetailsAndStatus.Dock = DockStyle.Fill;
            this.lblConnectionDetailsAndStatus.Font = new Font("Segoe UI", 8F);
            this.lblConnectionDetailsAndStatus.ForeColor = Color.RoyalBlue;
            this.lblConnectionDetailsAndStatus.Location = new Point(415, 3);
            this.lblConnectionDetailsAndStatus.Name = "lblConnectionDetailsAndStatus";
            this.lblConnectionDetailsAndStatus.Size = new Size(200, 55);
            this.lblConnectionDetailsAndStatus.TabIndex = 1;
            this.lblConnectionDetailsAndStatus.Text = "Connection Details && Status";
            this.lblConnectionDetailsAndStatus.TextAlignment = ContentAlignment.MiddleCenter;
            this.lblConnectionDetailsAndStatus.ThemeName = "VisualStudio2012Dark";
            // 
            // lblAccountName
            // 
            this.lblAccountName.AutoSize = false;
            this.lblAccountName.BackColor = Color.FromArgb(63, 63, 70);
            this.lblAccountName.Dock = DockStyle.Fill;
            this.lblAccountName.Font = new Font("Segoe UI", 8F);
            this.lblAccountName.ForeColor = Color.RoyalBlue;
            this.lblAccountName.Location = new Point(3, 3);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new Size(406, 55);
            this.lblAccountName.TabIndex = 1;
            this.lblAccountName.Text = "Account Name";
            this.lblAccountName.TextAlignment = ContentAlignment.MiddleCenter;
            this.lblAccountName.ThemeName = "VisualStudio2012Dark";
            // 
            // prpBrokerCredentials
            // 
            this.prpBrokerCredentials.AllowDefaultContextMenu = false;
            this.prpBrokerCredentials.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.prpBrokerCredentials.AutoScroll = true;
            this.prpBrokerCredentials.EnableSorting = false;
            this.prpBrokerCredentials.HelpVisible = false;
            this.prpBrokerCredentials.Location = new Point(12, 363);
            this.prpBrokerCredentials.Name = "prpBrokerCredentials";
            this.prpBrokerCredentials.Size = new Size(290, 84);
            this.prpBrokerCredentials.TabIndex = 9;
            this.prpBrokerCredentials.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpCopyright
            // 
            this.tlpCopyright.ColumnCount = 2;
            this.tlpCopyright.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpCopyright.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpCopyright.Controls.Add(this.pictureBox1, 0, 0);
            this.tlpCopyright.Controls.Add(this.pictureBox2, 1, 0);
            this.tlpCopyright.Location = new Point(12, 174);
            this.tlpCopyright.Name = "tlpCopyright";
            this.tlpCopyright.RowCount = 1;
            this.tlpCopyright.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpCopyright.Size = new Size(290, 29);
            this.tlpCopyright.TabIndex = 48;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Margin = new Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(145, 29);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = DockStyle.Fill;
            this.pictureBox2.Location = new Point(145, 0);
            this.pictureBox2.Margin = new Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(145, 29);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // PortfolioManager
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1166, 493);
            this.Controls.Add(this.tlpCopyright);
            this.Controls.Add(this.prpBrokerCredentials);
            this.Controls.Add(this.tlpConnectionInfo);
            this.Controls.Add(this.btnAddAccount);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.chkAutoConnectAtStartup);
            this.Controls.Add(this.lblConnectionDetails);
            this.Controls.Add(this.picBrokerLogo);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.cmbSelectPortfolio);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.lblSetUpAccount);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PortfolioManager";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Portfolio Manager Link";
            this.ThemeName = "VisualStudio2012Dark";
            ((ISupportInitialize)this.txtAccountName).EndInit();
            ((ISupportInitialize)this.cmbSelectPortfolio).EndInit();
            ((ISupportInitialize)this.txtComment).EndInit();
            ((ISupportInitialize)this.picBrokerLogo).EndInit();
            ((ISupportInitialize)this.lblConnectionDetails).EndInit();
            ((ISupportInitialize)this.lblSetUpAccount).EndInit();
            ((ISupportInitialize)this.chkAutoConnectAtStartup).EndInit();
            ((ISupportInitialize)this.btnReset).EndInit();
            ((ISupportInitialize)this.btnAddAccount).EndInit();
            this.tlpConnectionInfo.ResumeLayout(false);
            ((ISupportInitialize)this.lblBrokerConnector).EndInit();
            ((ISupportInitialize)this.lblConnectionDetailsAndStatus).EndInit();
            ((ISupportInitialize)this.lblAccountName).EndInit();
            ((ISupportInitialize)this.prpBrokerCredentials).EndInit();
            this.tlpCopyright.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
