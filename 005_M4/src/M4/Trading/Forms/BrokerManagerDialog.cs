/*
 * A Telerik WinForms dialog that lists the brokers of a TradingManager and lets the user name,
 * edit, delete, configure and connect their accounts. On load, every broker goes into the
 * drop-down, and each broker whose stored settings are visible and named gets an AccountRow in the
 * table. Picking a broker fills the input fields and credentials grid from the manager's settings.
 * Add Account sends the field values back through UpdateAccount, which either renames the row
 * being edited or adds one row per broker. AccountRow events drive editing, deletion, the settings
 * dialog and connection polling, and _editableObject tracks the single highlighted row between
 * OnAccountEdit and EndEdit.
 */
using M4.Trading.Base;
using M4.Trading.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using static M4.Trading.Base.InitializerBrokerData;

namespace M4.Trading.Forms
{
    public class BrokerManagerDialog : RadForm
    {
        /// <summary>
        /// Source of the broker list and owner of every BrokerSettings object; the handlers read
        /// and write settings through it rather than keeping copies.
        /// </summary>
        private TradingManager _manager;
        /// <summary>
        /// Broker chosen in the drop-down, or null when nothing is selected; only the
        /// SelectedIndexChanged handler assigns it.
        /// </summary>
        private ITradingBroker _currentBroker;
        /// <summary>
        /// Row currently being edited, shown with a dark green background; null when no edit is in
        /// progress.
        /// </summary>
        private AccountRow _editableObject;

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme vs2012DarkTheme;
        private Telerik.WinControls.UI.RadTextBox txtAccountName;
        private Telerik.WinControls.UI.RadDropDownList cmbSelectBroker;
        private Telerik.WinControls.UI.RadTextBox txtComment;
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

        /// <summary>
        /// Controls are built here, but brokers and rows are only loaded in OnLoad.
        /// </summary>
        public BrokerManagerDialog(TradingManager manager)
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            _manager = manager;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Runs before base.OnLoad, so the drop-down and rows are already filled when Load
            // event subscribers run.
            LoadBrokers();

            base.OnLoad(e);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Settings are saved before the inputs are cleared. Account rows are left in place.
            _manager.SaveBrokerSettings();
            ResetAccounts();

            // The save and reset above happen even if a Closing subscriber later cancels the
            // close.
            base.OnClosing(e);
        }

        private void OnAccountEdit(AccountRow sender)
        {
            // Clears any previous highlight first, so at most one row is green at a time.
            EndEdit();

            // The edited row stays highlighted until EndEdit. Selecting its broker below raises
            // SelectedIndexChanged, which fills the input fields.
            _editableObject = sender;
            _editableObject.BackColor = Color.DarkGreen;

            ITradingBroker broker = sender.Broker;

            // The drop-down item is found by the broker's name, not by the broker object.
            cmbSelectBroker.SelectedItem = cmbSelectBroker.FindItemExact(broker.BrokerName, true);
        }

        private void OnAccountDelete(AccountRow sender)
        {
            // The account is hidden in the manager first, then its row is removed.
            _manager.HideAccount(sender.Broker);
            // DeleteAccount disposes the row, so sender must not be used after this call.
            DeleteAccount(sender);
        }

        private void OnDetailsRequested(AccountRow sender)
        {
            // The dialog edits the broker's own Credentials object, and the using block disposes
            // it once it closes.
            using (ConnectionDialog dlg = new ConnectionDialog(sender.Broker.Credentials, sender.Broker.BrokerName + " - Settings"))
            {
                // Connect is called only when the settings dialog returns OK.
                if (dlg.ShowDialog(this).IsOk())
                {
                    sender.Broker.Connect();
                }
            }
        }

       /// <summary>
       /// Polls the feed once a second after Connect or Disconnect. The connect loop ends on
       /// Connected, or gives up once the feed reports Disconnected. A connect that takes 2.5 s is
       /// therefore noticed at the third poll, about 3 s in.
       /// </summary>
       private async void OnChangeConnection(AccountRow sender, bool connect)
        {
            // Status is polled through the IDataFeed view of the same broker object.
            IDataFeed feed = sender.Broker as IDataFeed;

            if (connect)
            {
                sender.Broker.Connect();

                do
                {
                    await Task.Delay(1000);

                    // The loop condition is checked only after a poll that did not see Connected.
                    // For example, if a poll at 1 s sees Connecting and a poll at 2 s sees
                    // Disconnected, the loop ends without notifying the manager.
                    if (feed.Status == FeedStatus.Connected)
                    {
                        _manager.BrokerSettingsChangedMethod();

                        // Only this feed type gets the extra SetData(true) step once it is
                        // connected.
                        if (feed is M4.Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed)
                        {
                            await InitializerBrokerData.Instance.SetData(true);
                        }

                        break;
                    }
                } while (feed.Status != FeedStatus.Disconnected);
            }
            else
            {
                sender.Broker.Disconnect();

                // Because this is a do-while loop, it waits at least one second even when the
                // disconnect is immediate, and it keeps polling until the feed reports
                // Disconnected.
                do
                {
                    await Task.Delay(1000);
                } while (feed.Status != FeedStatus.Disconnected);

                _manager.BrokerSettingsChangedMethod();
            }
        }

        private void BtnAddAccount_Click(object sender, System.EventArgs e)
        {
            // The designer sets this box's initial text to a single space, so pressing Add Account
            // without typing passes a blank name, which UpdateAccount rejects.
            string accountName = txtAccountName.Text;
            string comment = txtComment.Text;
            bool autoConnect = chkAutoConnectAtStartup.Checked;

            // With no broker selected, UpdateAccount does nothing.
            UpdateAccount(_currentBroker, new BrokerSettings() { AccountName = accountName, AutoConnect = autoConnect, Comment = comment });
        }

        private void BtnReset_Click(object sender, System.EventArgs e)
        {
            ResetAccounts();
        }

        private void CmbSelectBroker_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Assigned before DisplayBrokerInfo, so the checkbox handler skips the write when the
            // selection becomes null.
            _currentBroker = null;

            if (cmbSelectBroker.SelectedItem != null)
            {
                _currentBroker = cmbSelectBroker.SelectedItem.Value as ITradingBroker;
            }

            DisplayBrokerInfo(_currentBroker);
            frmMain.SetCopyright(tlpCopyright, _currentBroker as ITradeMarksRequired);
        }

        private void ChkAutoConnectAtStartup_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (_currentBroker != null)
            {
                // Writes into the manager's settings object, so a toggle takes effect without
                // pressing Add Account.
                BrokerSettings config = _manager.GetBrokerSettings(_currentBroker);
                if (config != null)
                {
                    config.AutoConnect = args.ToggleState == ToggleState.On;
                }
            }
        }

        private void LoadBrokers()
        {
            List<ITradingBroker> brokerList = _manager.Brokers;

            // Batches the clear and all additions into one update of the list.
            cmbSelectBroker.SuspendUpdate();

            cmbSelectBroker.Items.Clear();

            foreach (ITradingBroker broker in brokerList)
            {
                // Every broker is listed in the combo, but only visible ones get an account row.
                cmbSelectBroker.Items.Add(new RadListDataItem() { Text = broker.BrokerName, Value = broker });

                // No null check is made here, so GetBrokerSettings must return settings for every
                // broker in the list.
                BrokerSettings config = _manager.GetBrokerSettings(broker);
                if (config.IsVisible)
                {
                    // Passes the manager's own settings object back to ChangeBrokerSettings.
                    UpdateAccount(broker, config);
                }
            }

            cmbSelectBroker.ResumeUpdate();
        }

        private void UpdateAccount(ITradingBroker broker, BrokerSettings settings)
        {
            // A blank account name means no settings are stored and no row is added.
            if (broker != null && settings != null&&!string.IsNullOrWhiteSpace(settings.AccountName))
            {
                bool addRow = true;
                // Rows are matched to brokers by reference, so each broker gets at most one row.
                foreach (var item in tlpConnectionInfo.Controls)
                {
                    if (item is AccountRow && (item as AccountRow).Broker == broker)
                    {
                        addRow = false;
                        break;
                    }
                }

                // Settings are stored even when the broker already has a row. For example, if a
                // row exists and is not being edited, the settings change, but no row is added and
                // the row's shown name stays as it was.
                _manager.ChangeBrokerSettings(broker, settings);

                // While a row of this broker is being edited, its name is updated instead of adding a row.
                // EndEdit then clears the highlight.
                if (_editableObject != null && _editableObject.Broker == broker)
                {
                    _editableObject.AccountName = settings.AccountName;
                    EndEdit();
                }
                else if (addRow)
                {
                    AddNewAccountRow(broker, settings.AccountName);
                }
            }
        }

        private void AddNewAccountRow(ITradingBroker broker, string accountName)
        {
            // Subscribes the same four handlers that DeleteAccount removes; the two lists must
            // stay in step.
            AccountRow accRow = new AccountRow(broker) { AccountName = accountName };
            accRow.OnAccountEdit += OnAccountEdit;
            accRow.OnAccountDelete += OnAccountDelete;
            accRow.DetailsRequested += OnDetailsRequested;
            accRow.ChangeConnection += OnChangeConnection;

            // The last table row is kept empty, and the new row takes its place. The designer
            // starts with RowCount 2 and the header in row 0, so the first account goes into row 1
            // and RowCount becomes 3.
            int index = tlpConnectionInfo.RowCount - 1;
            tlpConnectionInfo.Controls.Add(accRow, 0, index);
            tlpConnectionInfo.RowCount = tlpConnectionInfo.RowCount + 1;

            // Each added row gets an AutoSize style, so RowStyles grows along with RowCount.
            tlpConnectionInfo.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // The row spans all three header columns.
            tlpConnectionInfo.SetColumnSpan(accRow, tlpConnectionInfo.ColumnCount);
        }

        private void DeleteAccount(AccountRow accRow)
        {
            using (accRow)
            {
                // Handlers are detached before removal so that a disposed row cannot call back
                // into the dialog.
                accRow.OnAccountEdit -= OnAccountEdit;
                accRow.OnAccountDelete -= OnAccountDelete;
                accRow.DetailsRequested -= OnDetailsRequested;
                accRow.ChangeConnection -= OnChangeConnection;

                tlpConnectionInfo.Controls.Remove(accRow);
                // Clears the edit reference so that no later update writes to a disposed row.
                if (_editableObject == accRow)
                {
                    // Ends the edit only when the removed row is the one being edited.
                    EndEdit();
                }

                accRow.Dispose();
            }
        }

        private void DisplayBrokerInfo(ITradingBroker broker)
        {
            if (broker != null)
            {
                // Setting Checked below raises ToggleStateChanged, which writes the same
                // AutoConnect value back into this settings object.
                BrokerSettings settings = _manager.GetBrokerSettings(broker);

                if (settings != null)
                {
                    // A blank stored name or comment leaves the current text box contents
                    // unchanged.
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
                // The grid is bound to the broker's Credentials object, so edits made in the grid
                // change that object directly.
                prpBrokerCredentials.SelectedObject = broker.Credentials;
            }
            else
            {
                picBrokerLogo.Image = null;
                prpBrokerCredentials.SelectedObject = null;
                chkAutoConnectAtStartup.Checked = false;
            }
        }

        private void ResetAccounts()
        {
            // Only the edit highlight and input fields are cleared here; account settings in the
            // manager are not touched.
            EndEdit();

            txtComment.Clear();
            txtAccountName.Clear();
            cmbSelectBroker.Text="";
        }

        private void EndEdit()
        {
            // Does nothing when no row is being edited, so callers can invoke it unconditionally.
            if (_editableObject != null)
            {
                _editableObject.BackColor = Color.Transparent;
                _editableObject = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it is not null; base.Dispose
            // still runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The account table starts with three percent columns (50/25/25)
        /// and a header row of three labels that each new AccountRow spans, and it is anchored on
        /// all sides so it grows with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.vs2012DarkTheme = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.txtAccountName = new Telerik.WinControls.UI.RadTextBox();
            this.cmbSelectBroker = new Telerik.WinControls.UI.RadDropDownList();
            this.txtComment = new Telerik.WinControls.UI.RadTextBox();
            this.picBrokerLogo = new System.Windows.Forms.PictureBox();
            this.lblConnectionDetails = new Telerik.WinControls.UI.RadLabel();
            this.lblSetUpAccount = new Telerik.WinControls.UI.RadLabel();
            this.chkAutoConnectAtStartup = new Telerik.WinControls.UI.RadCheckBox();
            this.btnReset = new Telerik.WinControls.UI.RadButton();
            this.btnAddAccount = new Telerik.WinControls.UI.RadButton();
            this.tlpConnectionInfo = new System.Windows.Forms.TableLayoutPanel();
            this.lblBrokerConnector = new Telerik.WinControls.UI.RadLabel();
            this.lblConnectionDetailsAndStatus = new Telerik.WinControls.UI.RadLabel();
            this.lblAccountName = new Telerik.WinControls.UI.RadLabel();
            this.prpBrokerCredentials = new Telerik.WinControls.UI.RadPropertyGrid();
            this.tlpCopyright = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelectBroker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBrokerLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConnectionDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSetUpAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoConnectAtStartup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAccount)).BeginInit();
            this.tlpConnectionInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblBrokerConnector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConnectionDetailsAndStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccountName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prpBrokerCredentials)).BeginInit();
            this.tlpCopyright.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(12, 35);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.NullText = "Account name";
            this.txtAccountName.Size = new System.Drawing.Size(290, 24);
            this.txtAccountName.TabIndex = 1;
            this.txtAccountName.Text = " ";
            this.txtAccountName.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbSelectBroker
            // 
            this.cmbSelectBroker.Location = new System.Drawing.Point(12, 65);
            this.cmbSelectBroker.Name = "cmbSelectBroker";
            this.cmbSelectBroker.NullText = "Select Broker";
            this.cmbSelectBroker.Size = new System.Drawing.Size(290, 24);
            this.cmbSelectBroker.TabIndex = 2;
            this.cmbSelectBroker.ThemeName = "VisualStudio2012Dark";
            this.cmbSelectBroker.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CmbSelectBroker_SelectedIndexChanged);
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtComment.AutoScroll = true;
            this.txtComment.AutoSize = false;
            this.txtComment.Location = new System.Drawing.Point(12, 213);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.NullText = "Insert special comments, if any";
            this.txtComment.Size = new System.Drawing.Size(290, 96);
            this.txtComment.TabIndex = 3;
            this.txtComment.ThemeName = "VisualStudio2012Dark";
            this.txtComment.WordWrap = false;
            // 
            // picBrokerLogo
            // 
            this.picBrokerLogo.Location = new System.Drawing.Point(12, 95);
            this.picBrokerLogo.Name = "picBrokerLogo";
            this.picBrokerLogo.Size = new System.Drawing.Size(290, 70);
            this.picBrokerLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBrokerLogo.TabIndex = 4;
            this.picBrokerLogo.TabStop = false;
            // 
            // lblConnectionDetails
            // 
            this.lblConnectionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblConnectionDetails.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblConnectionDetails.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblConnectionDetails.Location = new System.Drawing.Point(12, 315);
            this.lblConnectionDetails.Name = "lblConnectionDetails";
            this.lblConnectionDetails.Size = new System.Drawing.Size(97, 18);
            this.lblConnectionDetails.TabIndex = 1;
            this.lblConnectionDetails.Text = "Connection Details";
            this.lblConnectionDetails.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSetUpAccount
            // 
            this.lblSetUpAccount.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblSetUpAccount.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblSetUpAccount.Location = new System.Drawing.Point(12, 12);
            this.lblSetUpAccount.Name = "lblSetUpAccount";
            this.lblSetUpAccount.Size = new System.Drawing.Size(81, 18);
            this.lblSetUpAccount.TabIndex = 0;
            this.lblSetUpAccount.Text = "Set Up Account";
            this.lblSetUpAccount.ThemeName = "VisualStudio2012Dark";
            // 
            // chkAutoConnectAtStartup
            // 
            this.chkAutoConnectAtStartup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAutoConnectAtStartup.Location = new System.Drawing.Point(12, 339);
            this.chkAutoConnectAtStartup.Name = "chkAutoConnectAtStartup";
            this.chkAutoConnectAtStartup.Size = new System.Drawing.Size(141, 18);
            this.chkAutoConnectAtStartup.TabIndex = 5;
            this.chkAutoConnectAtStartup.Text = "AutoConnect at Startup";
            this.chkAutoConnectAtStartup.ThemeName = "VisualStudio2012Dark";
            this.chkAutoConnectAtStartup.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.ChkAutoConnectAtStartup_ToggleStateChanged);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.Location = new System.Drawing.Point(12, 453);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(81, 24);
            this.btnReset.TabIndex = 6;
            this.btnReset.Text = " Reset";
            this.btnReset.ThemeName = "VisualStudio2012Dark";
            this.btnReset.Click += new System.EventHandler(this.BtnReset_Click);
            // 
            // btnAddAccount
            // 
            this.btnAddAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddAccount.Image = M4.Properties.Resources.Add;
            this.btnAddAccount.Location = new System.Drawing.Point(202, 453);
            this.btnAddAccount.Name = "btnAddAccount";
            this.btnAddAccount.Size = new System.Drawing.Size(100, 24);
            this.btnAddAccount.TabIndex = 7;
            this.btnAddAccount.Text = " Add Account";
            this.btnAddAccount.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddAccount.ThemeName = "VisualStudio2012Dark";
            this.btnAddAccount.Click += new System.EventHandler(this.BtnAddAccount_Click);
            // 
            // tlpConnectionInfo
            // 
            this.tlpConnectionInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpConnectionInfo.AutoScroll = true;
            this.tlpConnectionInfo.ColumnCount = 3;
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpConnectionInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpConnectionInfo.Controls.Add(this.lblBrokerConnector, 2, 0);
            this.tlpConnectionInfo.Controls.Add(this.lblConnectionDetailsAndStatus, 1, 0);
            this.tlpConnectionInfo.Controls.Add(this.lblAccountName, 0, 0);
            this.tlpConnectionInfo.Location = new System.Drawing.Point(313, 35);
            this.tlpConnectionInfo.Name = "tlpConnectionInfo";
            this.tlpConnectionInfo.RowCount = 2;
            this.tlpConnectionInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpConnectionInfo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpConnectionInfo.Size = new System.Drawing.Size(824, 442);
            this.tlpConnectionInfo.TabIndex = 8;
            // 
            // lblBrokerConnector
            // 
            this.lblBrokerConnector.AutoSize = false;
            this.lblBrokerConnector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(70)))));
            this.lblBrokerConnector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBrokerConnector.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblBrokerConnector.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblBrokerConnector.Location = new System.Drawing.Point(621, 3);
            this.lblBrokerConnector.Name = "lblBrokerConnector";
            this.lblBrokerConnector.Size = new System.Drawing.Size(200, 55);
            this.lblBrokerConnector.TabIndex = 1;
            this.lblBrokerConnector.Text = "Broker Connector";
            this.lblBrokerConnector.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBrokerConnector.ThemeName = "VisualStudio2012Dark";
            // 
            // lblConnectionDetailsAndStatus
            // 
            this.lblConnectionDetailsAndStatus.AutoSize = false;
            this.lblConnectionDetailsAndStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(70)))));
            this.lblConnectionDetailsAndStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConnectionDetailsAndStatus.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblConnectionDetailsAndStatus.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblConnectionDetailsAndStatus.Location = new System.Drawing.Point(415, 3);
            this.lblConnectionDetailsAndStatus.Name = "lblConnectionDetailsAndStatus";
            this.lblConnectionDetailsAndStatus.Size = new System.Drawing.Size(200, 55);
            this.lblConnectionDetailsAndStatus.TabIndex = 1;
            this.lblConnectionDetailsAndStatus.Text = "Connection Details && Status";
            this.lblConnectionDetailsAndStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblConnectionDetailsAndStatus.ThemeName = "VisualStudio2012Dark";
            // 
            // lblAccountName
            // 
            this.lblAccountName.AutoSize = false;
            this.lblAccountName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(70)))));
            this.lblAccountName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccountName.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblAccountName.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblAccountName.Location = new System.Drawing.Point(3, 3);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(406, 55);
            this.lblAccountName.TabIndex = 1;
            this.lblAccountName.Text = "Account Name";
            this.lblAccountName.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAccountName.ThemeName = "VisualStudio2012Dark";
            // 
            // prpBrokerCredentials
            // 
            this.prpBrokerCredentials.AllowDefaultContextMenu = false;
            this.prpBrokerCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.prpBrokerCredentials.AutoScroll = true;
            this.prpBrokerCredentials.EnableSorting = false;
            this.prpBrokerCredentials.HelpVisible = false;
            this.prpBrokerCredentials.Location = new System.Drawing.Point(12, 363);
            this.prpBrokerCredentials.Name = "prpBrokerCredentials";
            this.prpBrokerCredentials.Size = new System.Drawing.Size(290, 84);
            this.prpBrokerCredentials.TabIndex = 9;
            this.prpBrokerCredentials.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpCopyright
            // 
            this.tlpCopyright.ColumnCount = 2;
            this.tlpCopyright.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCopyright.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCopyright.Controls.Add(this.pictureBox1, 0, 0);
            this.tlpCopyright.Controls.Add(this.pictureBox2, 1, 0);
            this.tlpCopyright.Location = new System.Drawing.Point(12, 174);
            this.tlpCopyright.Name = "tlpCopyright";
            this.tlpCopyright.RowCount = 1;
            this.tlpCopyright.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCopyright.Size = new System.Drawing.Size(290, 29);
            this.tlpCopyright.TabIndex = 48;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(145, 29);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Location = new System.Drawing.Point(145, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(145, 29);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            // 
            // BrokerManagerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1166, 493);
            this.Controls.Add(this.tlpCopyright);
            this.Controls.Add(this.prpBrokerCredentials);
            this.Controls.Add(this.tlpConnectionInfo);
            this.Controls.Add(this.btnAddAccount);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.chkAutoConnectAtStartup);
            this.Controls.Add(this.lblConnectionDetails);
            this.Controls.Add(this.picBrokerLogo);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.cmbSelectBroker);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.lblSetUpAccount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "BrokerManagerDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Broker Manager Dialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.txtAccountName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSelectBroker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBrokerLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConnectionDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSetUpAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoConnectAtStartup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddAccount)).EndInit();
            this.tlpConnectionInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblBrokerConnector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblConnectionDetailsAndStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccountName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prpBrokerCredentials)).EndInit();
            this.tlpCopyright.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
