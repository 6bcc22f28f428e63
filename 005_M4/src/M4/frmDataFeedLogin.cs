/*
 * Modal login dialog that hosts a feed's login control and runs its Login call. OK starts one
 * attempt, awaited on the UI thread for one feed key or otherwise on a ThreadManager background
 * thread. Both paths report through OnLogined, which closes with OK on a blank message or
 * re-enables OK and shows the error. Closing sets _closed and aborts the thread, so late results
 * are dropped.
 */
using System;
using System.ComponentModel;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using Telerik.WinControls;

namespace M4
{
    public class frmDataFeedLogin : RadForm
    {
        private readonly IDataFeed _feed;
        /// <summary>
        /// Set when an attempt starts and cleared only on failure, so further OK clicks during an
        /// attempt do nothing.
        /// </summary>
        private bool _logining;
        /// <summary>
        /// Written on the UI thread when closing and read by OnLogined, which may run on the
        /// background thread; volatile keeps that read current.
        /// </summary>
        private volatile bool _closed;
        /// <summary>
        /// Background thread running the current login, or null; it is aborted before a new attempt
        /// and when the form closes.
        /// </summary>
        private System.Threading.Thread _thread;
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private Panel panel1;
        public CutomUI.Line _Line1_1;
        internal RadButton cmdCancel;
        internal RadButton cmdOK;
        private TableLayoutPanel tableLayoutPanel2;
        private Telerik.WinControls.Themes.Office2010BlackTheme office2010BlackTheme1;
        private Telerik.WinControls.Themes.Office2013DarkTheme office2013DarkTheme1;

        public frmDataFeedLogin(IDataFeed feed)
        {
            _feed = feed;
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            FormElement.TitleBar.TitlePrimitive.ForeColor = System.Drawing.Color.White;
            Icon = IconHelper.ProgramIcon;
            // The login control fills the first table row but its size is pinned, so the form is
            // sized around it: a 200 by 150 control gives a 220 by 270 form, with the 80-pixel
            // button row inside the extra 120.
            feed.LoginControl.Dock = System.Windows.Forms.DockStyle.Fill;
            feed.LoginControl.MinimumSize = feed.LoginControl.Size;
            feed.LoginControl.MaximumSize = feed.LoginControl.Size;
            Width = feed.LoginControl.Width + 20;
            Height = 120 + feed.LoginControl.Height;
            tlpMain.Controls.Add(feed.LoginControl, 0, 0);
        }

        private void frmDataManagerLogin_Load(object sender, EventArgs e)
        {
            this.TopMost = true;
        }

        private void frmDataManagerLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before the abort so an OnLogined call arriving during or after closing returns
            // without touching the form.
            _closed = true;
            if (_thread != null)
            {
                _thread.Abort();
                _thread = null;
            }
        }

        private async void cmdOK_Click(object sender, EventArgs e)
        {
            // Re-enabled only by a failed login in OnLogined.
            cmdOK.Enabled = false;
            if (!_logining)
            {
                _logining = true;
                if (_thread != null)
                {
                    _thread.Abort();
                    _thread = null;
                }

                // For this feed key Login is awaited directly on the UI thread, and any exception
                // becomes the failure text.
                if (_feed.FeedKey == "Eikon")
                {
                    try
                    {
                        await _feed.Login(OnLogined);
                    }
                    catch (Exception ex)
                    {
                        OnLogined(ex.ToString());
                    }
                    return;
                }
                // Other feeds log in on a background thread. A ThreadAbortException from Cancel or
                // closing is swallowed, and other exceptions are reported as failure text.
                _thread = ThreadManager.Manager.StartNewBackgroundThread(new System.Threading.ThreadStart(async () =>
                {
                    try
                    {
                        await _feed.Login(OnLogined);                        
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        // Thread was aborted.
                        // Probably because user clicked on cancel.
                        // So no point in doing anything.
                    }
                    catch (Exception ex)
                    {
                        OnLogined(ex.ToString());
                    }
                }),TimeSpan.FromMinutes(5));
            }
        }

        private void OnLogined(string message)
        {
            if (_closed || IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                try
                {
                    // Re-enters itself on the UI thread; if the form's handle is gone meanwhile,
                    // the Invoke exception is dropped.
                    Invoke((Action<string>)OnLogined, message);
                }
                catch (Exception)
                {
                    // Ignore exceptions that occur when control is no longer available on form
                } 
                return;
            }
            // A null, empty or whitespace message means success, and the dialog closes with OK.
            if (string.IsNullOrWhiteSpace(message))
            {
                TopMost = false;
                DialogResult = DialogResult.OK;
                this.Close();
                Application.DoEvents();
                return;
            }
            // Any other text is a failure: OK becomes clickable again and a new attempt is
            // allowed.
            TopMost = false;
            _logining = false;
            cmdOK.Enabled = true;
            RadMessageBox.Show(message, "Login failed", MessageBoxButtons.OK, RadMessageIcon.Error);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Close also raises FormClosing, which aborts a running login thread.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDataFeedLogin));
            this.tlpMain = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.cmdCancel = new RadButton();
            this.cmdOK = new RadButton();
            this._Line1_1 = new CutomUI.Line();
            this.office2010BlackTheme1 = new Telerik.WinControls.Themes.Office2010BlackTheme();
            this.office2013DarkTheme1 = new Telerik.WinControls.Themes.Office2013DarkTheme();
            this.tlpMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((ISupportInitialize)(this.cmdOK)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.panel1, 0, 1);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(212, 176);
            this.tlpMain.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Controls.Add(this._Line1_1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 99);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(206, 74);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.cmdCancel, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmdOK, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Right;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(41, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 73F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(165, 72);
            this.tableLayoutPanel2.TabIndex = 36;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(85, 25);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(77, 23);
            this.cmdCancel.TabIndex = 35;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.cmdOK.Location = new System.Drawing.Point(3, 25);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(76, 23);
            this.cmdOK.TabIndex = 34;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // _Line1_1
            // 
            this._Line1_1.BackColor = System.Drawing.SystemColors.Window;
            this._Line1_1.BorderColor = System.Drawing.SystemColors.ControlText;
            this._Line1_1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this._Line1_1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this._Line1_1.Dock = DockStyle.Top;
            this._Line1_1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this._Line1_1.Location = new System.Drawing.Point(0, 0);
            this._Line1_1.Name = "_Line1_1";
            this._Line1_1.Size = new System.Drawing.Size(206, 2);
            this._Line1_1.TabIndex = 32;
            this._Line1_1.TabStop = false;
            // 
            // frmDataFeedLogin
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(212, 176);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(220, 210);
            this.Name = "frmDataFeedLogin";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.ThemeName = "Office2010Black";
            this.FormClosing += new FormClosingEventHandler(this.frmDataManagerLogin_FormClosing);
            this.Load += new EventHandler(this.frmDataManagerLogin_Load);
            this.tlpMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.cmdCancel)).EndInit();
            ((ISupportInitialize)(this.cmdOK)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
