using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Login to the data manager's feeds: each feed is ticked to be used, and its login panel is
    /// shown when it is picked. OK logs in to the ticked feeds that are not logged in yet; at the
    /// start of the program it also offers to refresh the default symbols and to open a workspace,
    /// and feeds left unticked are dropped. Cancel closes with DialogResult.Cancel.
    /// </summary>
    public class frmDataManagerLogin : RadForm
    {
        private readonly IDataManager _dataManager;
        private readonly bool _fromMenu;
        private readonly List<IDataFeed> _feeds;
        private readonly Dictionary<IDataFeed, RadCheckBox> _checks = new Dictionary<IDataFeed, RadCheckBox>();
        private readonly Dictionary<IDataFeed, Label> _statuses = new Dictionary<IDataFeed, Label>();
        private bool _logining;

        private TableLayoutPanel tlpFeeds;
        private Panel pnlLogin;
        private RadCheckBox chkRefreshSymbols;
        private RadButton cmdWorkspace;
        private Label lblWorkspace;
        internal RadButton cmdOK;
        internal RadButton cmdCancel;

        /// <summary>
        /// Whether the default symbols tree is to be updated (start of the program only).
        /// </summary>
        public bool RefreshSymbols => chkRefreshSymbols.Checked;

        /// <summary>
        /// The workspace picked to open after login, or null for the default layout.
        /// </summary>
        public string WorkSpacePath { get; private set; }

        public frmDataManagerLogin(IDataManager dataManager, bool fromMenu)
        {
            _dataManager = dataManager;
            _fromMenu = fromMenu;
            _feeds = dataManager.GetFeeds().OrderBy(f => f.Order).ToList();
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;

            foreach (var feed in _feeds)
            {
                var check = new RadCheckBox { Text = feed.FeedKey, Image = feed.MiniLogo, Checked = true, Anchor = AnchorStyles.Left };
                check.Enter += (s, e) => ShowLoginControl(feed);
                var status = new Label { Text = feed.Status.ToString(), AutoSize = true, Anchor = AnchorStyles.Left };
                var signUp = new LinkLabel { Text = "Sign up", AutoSize = true, Anchor = AnchorStyles.Left, Visible = !string.IsNullOrWhiteSpace(feed.SignUpUrl) };
                signUp.LinkClicked += (s, e) => System.Diagnostics.Process.Start(feed.SignUpUrl);
                _checks.Add(feed, check);
                _statuses.Add(feed, status);
                tlpFeeds.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tlpFeeds.Controls.Add(check, 0, tlpFeeds.RowCount);
                tlpFeeds.Controls.Add(status, 1, tlpFeeds.RowCount);
                tlpFeeds.Controls.Add(signUp, 2, tlpFeeds.RowCount);
                tlpFeeds.RowCount++;
            }
            if (_feeds.Count > 0)
                ShowLoginControl(_feeds[0]);

            // The symbols and workspace choices belong to the start of the program.
            chkRefreshSymbols.Visible = !fromMenu;
            cmdWorkspace.Visible = !fromMenu;
            lblWorkspace.Visible = !fromMenu;
        }

        private void ShowLoginControl(IDataFeed feed)
        {
            pnlLogin.Controls.Clear();
            if (feed.LoginControl == null)
                return;
            feed.LoginControl.Dock = DockStyle.Fill;
            pnlLogin.Controls.Add(feed.LoginControl);
        }

        private void SetStatus(IDataFeed feed, string text)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SetStatus(feed, text)));
                return;
            }
            _statuses[feed].Text = text;
        }

        /// <summary>
        /// Logs in to one feed; the answer is an empty string on success, else the error text.
        /// Eikon logs in on the calling context, the others on a worker thread.
        /// </summary>
        private async Task<string> Login(IDataFeed feed)
        {
            var answer = new TaskCompletionSource<string>();
            Action<string> onLogined = message => answer.TrySetResult(message ?? "");
            try
            {
                if (feed.FeedKey == "Eikon")
                    await feed.Login(onLogined);
                else
                    await Task.Run(() => feed.Login(onLogined));
            }
            catch (Exception ex)
            {
                answer.TrySetResult(ex.Message);
            }
            // A feed that returns while still connecting reports later (Rithmic connects on a
            // worker of its own), and so does one logged in before it has what it serves (the Data
            // Server's feed list); one that returns not logged in without calling back has nothing to
            // report.
            Func<bool> pending = () => feed.LoggedIn || feed.Status == FeedStatus.Connecting || feed.Status == FeedStatus.ConnectInProcess;
            if (!answer.Task.IsCompleted && pending())
                await DataManager.WaitForResponse(60, () => answer.Task.IsCompleted || !pending());
            answer.TrySetResult("");
            return await answer.Task;
        }

        private async void cmdOK_Click(object sender, EventArgs e)
        {
            if (_logining)
                return;
            _logining = true;
            cmdOK.Enabled = false;

            var errors = new List<string>();
            foreach (var feed in _feeds)
            {
                feed.CanBeSelected = _checks[feed].Checked;
                if (!feed.CanBeSelected || feed.LoggedIn)
                    continue;
                SetStatus(feed, FeedStatus.Connecting.ToString());
                var error = await Login(feed);
                SetStatus(feed, string.IsNullOrWhiteSpace(error) ? feed.Status.ToString() : FeedStatus.NotConnected.ToString());
                if (!string.IsNullOrWhiteSpace(error))
                    errors.Add(feed.FeedKey + ": " + error);
            }

            _logining = false;
            cmdOK.Enabled = true;
            if (errors.Count > 0)
            {
                // The feeds that failed can be unticked, or their login corrected, and OK pressed
                // again; feeds already logged in are not logged in twice.
                RadMessageBox.Show(string.Join(Environment.NewLine, errors), "Login failed", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            if (!_fromMenu)
                _dataManager.RemoveNotSelectedFeeds();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void cmdWorkspace_Click(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog
            {
                DefaultExt = WorkspaceItem.WorkSpaceExtension,
                Filter = "Wokspace|*." + WorkspaceItem.WorkSpaceExtension
            })
            {
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    WorkSpacePath = openFileDialog.FileName;
                    lblWorkspace.Text = System.IO.Path.GetFileName(WorkSpacePath);
                }
            }
        }

        private void InitializeComponent()
        {
            var tlpMain = new TableLayoutPanel();
            var pnlButtons = new FlowLayoutPanel();
            this.tlpFeeds = new TableLayoutPanel();
            this.pnlLogin = new Panel();
            this.chkRefreshSymbols = new RadCheckBox();
            this.cmdWorkspace = new RadButton();
            this.lblWorkspace = new Label();
            this.cmdOK = new RadButton();
            this.cmdCancel = new RadButton();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Controls.Add(this.tlpFeeds, 0, 0);
            tlpMain.Controls.Add(this.pnlLogin, 1, 0);
            tlpMain.Controls.Add(pnlButtons, 0, 1);
            tlpMain.SetColumnSpan(pnlButtons, 2);
            // 
            // tlpFeeds
            // 
            this.tlpFeeds.ColumnCount = 3;
            this.tlpFeeds.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpFeeds.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpFeeds.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tlpFeeds.RowCount = 0;
            this.tlpFeeds.AutoScroll = true;
            this.tlpFeeds.Dock = DockStyle.Fill;
            this.tlpFeeds.Name = "tlpFeeds";
            // 
            // pnlLogin
            // 
            this.pnlLogin.Dock = DockStyle.Fill;
            this.pnlLogin.Name = "pnlLogin";
            // 
            // pnlButtons
            // 
            pnlButtons.Dock = DockStyle.Fill;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Controls.Add(this.cmdCancel);
            pnlButtons.Controls.Add(this.cmdOK);
            pnlButtons.Controls.Add(this.lblWorkspace);
            pnlButtons.Controls.Add(this.cmdWorkspace);
            pnlButtons.Controls.Add(this.chkRefreshSymbols);
            // 
            // chkRefreshSymbols
            // 
            this.chkRefreshSymbols.Name = "chkRefreshSymbols";
            this.chkRefreshSymbols.Text = "Refresh symbols";
            // 
            // cmdWorkspace
            // 
            this.cmdWorkspace.Name = "cmdWorkspace";
            this.cmdWorkspace.Size = new Size(110, 23);
            this.cmdWorkspace.Text = "Open Workspace...";
            this.cmdWorkspace.Click += new EventHandler(this.cmdWorkspace_Click);
            // 
            // lblWorkspace
            // 
            this.lblWorkspace.AutoSize = true;
            this.lblWorkspace.Name = "lblWorkspace";
            // 
            // cmdOK
            // 
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(76, 23);
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(76, 23);
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // frmDataManagerLogin
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(640, 360);
            this.Controls.Add(tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmDataManagerLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Data Feeds Login";
            this.ThemeName = "Office2010Black";
            this.ResumeLayout(false);
        }
    }
}
