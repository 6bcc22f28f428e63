namespace M4.Trading.Controls
{
    public partial class TradingAndOrderRouting : System.Windows.Forms.UserControl, System.IDisposable
    {
        /// <summary>
        /// Designer-built layout; numTradingSize floats over the tickers, outside the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmbDataFeeds = new Telerik.WinControls.UI.RadDropDownList();
            this.btnKillBids = new Telerik.WinControls.UI.RadButton();
            this.btnKillOffers = new Telerik.WinControls.UI.RadButton();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.tlpTradingAndOrderRouting = new System.Windows.Forms.TableLayoutPanel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbBrokers = new Telerik.WinControls.UI.RadDropDownList();
            this.btnOpenBrokerManager = new System.Windows.Forms.PictureBox();
            this.btnExitAllAndCXL = new Telerik.WinControls.UI.RadButton();
            this.tlpHitOffer = new System.Windows.Forms.TableLayoutPanel();
            this.btnHitOffer = new Telerik.WinControls.UI.RadButton();
            this.numHitOffer = new Telerik.WinControls.UI.RadSpinEditor();
            this.tlpHitBid = new System.Windows.Forms.TableLayoutPanel();
            this.btnHitBid = new Telerik.WinControls.UI.RadButton();
            this.numHitBid = new Telerik.WinControls.UI.RadSpinEditor();
            this.tlpJoinBid = new System.Windows.Forms.TableLayoutPanel();
            this.btnJoinBID = new Telerik.WinControls.UI.RadButton();
            this.numJoinBid = new Telerik.WinControls.UI.RadSpinEditor();
            this.AskTicker = new CutomUI.Ticker();
            this.BidTicker = new CutomUI.Ticker();
            this.txtPriceAndSize = new Telerik.WinControls.UI.RadTextBox();
            this.txtTradeSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.btnExitAll = new Telerik.WinControls.UI.RadButton();
            this.txtFeedSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.btnReversePosition = new Telerik.WinControls.UI.RadButton();
            this.btnKillAll = new Telerik.WinControls.UI.RadButton();
            this.tlpTradingToolbar = new System.Windows.Forms.TableLayoutPanel();
            this.btnShowTrades = new CutomUI.ToggleButton(this.components);
            this.btnEditTickerTemplates = new CutomUI.ToggleButton(this.components);
            this.btnTradingType = new CutomUI.ToggleButton(this.components);
            this.btnUnitsAmounts = new CutomUI.ToggleButton(this.components);
            this.btnUpdateTickerInfo = new CutomUI.ToggleButton(this.components);
            this.btnPegSymbols = new CutomUI.ToggleButton(this.components);
            this.pnlTradingSymbolLink = new CutomUI.ctlColorSelector();
            this.btnShowOrders = new CutomUI.ToggleButton(this.components);
            this.cmbTickerTemplates = new Telerik.WinControls.UI.RadDropDownList();
            this.tlpJoinOffer = new System.Windows.Forms.TableLayoutPanel();
            this.btnJoinOFFER = new Telerik.WinControls.UI.RadButton();
            this.numJoinOffer = new Telerik.WinControls.UI.RadSpinEditor();
            this.lblAccount = new Telerik.WinControls.UI.RadLabel();
            this.pnlAccountLinkColor = new CutomUI.ctlColorSelector();
            this.pnlSubAccountLinkColor = new CutomUI.ctlColorSelector();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.cmbProfile = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbGroup = new Telerik.WinControls.UI.RadDropDownList();
            this.tlpLoopSystemOutput = new CutomUI.DBuffTableLayoutPanel();
            this.pnlGroupLinkColor = new CutomUI.ctlColorSelector();
            this.pnlProfileLinkColor = new CutomUI.ctlColorSelector();
            this.cmbIxreTiaSymbol = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbLoopSystem = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbAccount = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbSubAccount = new Telerik.WinControls.UI.RadDropDownList();
            this.mnuTicker = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditTickerProperties = new Telerik.WinControls.UI.RadMenuItem();
            this.numTradingSize = new CutomUI.SizesNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataFeeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKillBids)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKillOffers)).BeginInit();
            this.tlpTradingAndOrderRouting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBrokers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenBrokerManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExitAllAndCXL)).BeginInit();
            this.tlpHitOffer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHitOffer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHitOffer)).BeginInit();
            this.tlpHitBid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHitBid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHitBid)).BeginInit();
            this.tlpJoinBid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinBID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJoinBid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceAndSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTradeSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExitAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFeedSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReversePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKillAll)).BeginInit();
            this.tlpTradingToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowTrades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditTickerTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTradingType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnitsAmounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdateTickerInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPegSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTickerTemplates)).BeginInit();
            this.tlpJoinOffer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinOFFER)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJoinOffer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIxreTiaSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLoopSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSubAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTradingSize)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbDataFeeds
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.cmbDataFeeds, 2);
            this.cmbDataFeeds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbDataFeeds.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbDataFeeds.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.cmbDataFeeds.Location = new System.Drawing.Point(181, 38);
            this.cmbDataFeeds.Name = "cmbDataFeeds";
            this.cmbDataFeeds.NullText = "Data Feed";
            this.cmbDataFeeds.Size = new System.Drawing.Size(174, 24);
            this.cmbDataFeeds.TabIndex = 6;
            this.cmbDataFeeds.ThemeName = "VisualStudio2012Dark";
            this.cmbDataFeeds.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbDataFeeds_SelectedIndexChanged);
            // 
            // btnKillBids
            // 
            this.btnKillBids.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.btnKillBids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnKillBids.Location = new System.Drawing.Point(0, 65);
            this.btnKillBids.Margin = new System.Windows.Forms.Padding(0);
            this.btnKillBids.Name = "btnKillBids";
            this.btnKillBids.Size = new System.Drawing.Size(118, 30);
            this.btnKillBids.TabIndex = 10;
            this.btnKillBids.Text = "Kill BIDS";
            this.btnKillBids.ThemeName = "VisualStudio2012Dark";
            this.btnKillBids.Click += new System.EventHandler(this.btnKillBids_Click);
            // 
            // btnKillOffers
            // 
            this.btnKillOffers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.btnKillOffers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnKillOffers.Location = new System.Drawing.Point(238, 65);
            this.btnKillOffers.Margin = new System.Windows.Forms.Padding(0);
            this.btnKillOffers.Name = "btnKillOffers";
            this.btnKillOffers.Size = new System.Drawing.Size(120, 30);
            this.btnKillOffers.TabIndex = 11;
            this.btnKillOffers.Text = "Kill OFFERS";
            this.btnKillOffers.ThemeName = "VisualStudio2012Dark";
            this.btnKillOffers.Click += new System.EventHandler(this.btnKillOffers_Click);
            // 
            // tlpTradingAndOrderRouting
            // 
            this.tlpTradingAndOrderRouting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpTradingAndOrderRouting.ColumnCount = 4;
            this.tlpTradingAndOrderRouting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.15931F));
            this.tlpTradingAndOrderRouting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.75978F));
            this.tlpTradingAndOrderRouting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.75978F));
            this.tlpTradingAndOrderRouting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.15931F));
            this.tlpTradingAndOrderRouting.Controls.Add(this.radLabel1, 2, 11);
            this.tlpTradingAndOrderRouting.Controls.Add(this.tableLayoutPanel1, 0, 8);
            this.tlpTradingAndOrderRouting.Controls.Add(this.btnExitAllAndCXL, 1, 6);
            this.tlpTradingAndOrderRouting.Controls.Add(this.tlpHitOffer, 2, 3);
            this.tlpTradingAndOrderRouting.Controls.Add(this.tlpHitBid, 0, 3);
            this.tlpTradingAndOrderRouting.Controls.Add(this.tlpJoinBid, 0, 5);
            this.tlpTradingAndOrderRouting.Controls.Add(this.AskTicker, 2, 4);
            this.tlpTradingAndOrderRouting.Controls.Add(this.BidTicker, 0, 4);
            this.tlpTradingAndOrderRouting.Controls.Add(this.txtPriceAndSize, 2, 7);
            this.tlpTradingAndOrderRouting.Controls.Add(this.txtTradeSymbol, 0, 7);
            this.tlpTradingAndOrderRouting.Controls.Add(this.btnExitAll, 0, 6);
            this.tlpTradingAndOrderRouting.Controls.Add(this.txtFeedSymbol, 0, 1);
            this.tlpTradingAndOrderRouting.Controls.Add(this.cmbDataFeeds, 2, 1);
            this.tlpTradingAndOrderRouting.Controls.Add(this.btnKillBids, 0, 2);
            this.tlpTradingAndOrderRouting.Controls.Add(this.btnKillOffers, 3, 2);
            this.tlpTradingAndOrderRouting.Controls.Add(this.btnReversePosition, 3, 6);
            this.tlpTradingAndOrderRouting.Controls.Add(this.btnKillAll, 1, 2);
            this.tlpTradingAndOrderRouting.Controls.Add(this.tlpTradingToolbar, 0, 0);
            this.tlpTradingAndOrderRouting.Controls.Add(this.tlpJoinOffer, 2, 5);
            this.tlpTradingAndOrderRouting.Controls.Add(this.lblAccount, 0, 11);
            this.tlpTradingAndOrderRouting.Controls.Add(this.pnlAccountLinkColor, 0, 14);
            this.tlpTradingAndOrderRouting.Controls.Add(this.pnlSubAccountLinkColor, 2, 14);
            this.tlpTradingAndOrderRouting.Controls.Add(this.radLabel2, 0, 15);
            this.tlpTradingAndOrderRouting.Controls.Add(this.radLabel3, 2, 15);
            this.tlpTradingAndOrderRouting.Controls.Add(this.cmbProfile, 0, 16);
            this.tlpTradingAndOrderRouting.Controls.Add(this.cmbGroup, 2, 16);
            this.tlpTradingAndOrderRouting.Controls.Add(this.tlpLoopSystemOutput, 0, 9);
            this.tlpTradingAndOrderRouting.Controls.Add(this.pnlGroupLinkColor, 2, 18);
            this.tlpTradingAndOrderRouting.Controls.Add(this.pnlProfileLinkColor, 0, 18);
            this.tlpTradingAndOrderRouting.Controls.Add(this.cmbIxreTiaSymbol, 0, 19);
            this.tlpTradingAndOrderRouting.Controls.Add(this.cmbLoopSystem, 2, 19);
            this.tlpTradingAndOrderRouting.Controls.Add(this.cmbAccount, 0, 12);
            this.tlpTradingAndOrderRouting.Controls.Add(this.cmbSubAccount, 2, 12);
            this.tlpTradingAndOrderRouting.Location = new System.Drawing.Point(0, 0);
            this.tlpTradingAndOrderRouting.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTradingAndOrderRouting.Name = "tlpTradingAndOrderRouting";
            this.tlpTradingAndOrderRouting.RowCount = 22;
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTradingAndOrderRouting.Size = new System.Drawing.Size(358, 605);
            this.tlpTradingAndOrderRouting.TabIndex = 23;
            // 
            // radLabel1
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.radLabel1, 2);
            this.radLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.radLabel1.Location = new System.Drawing.Point(181, 358);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(90, 21);
            this.radLabel1.TabIndex = 62;
            this.radLabel1.Text = "Sub-Account";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.tableLayoutPanel1, 4);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Controls.Add(this.cmbBrokers, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOpenBrokerManager, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 305);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(358, 34);
            this.tableLayoutPanel1.TabIndex = 60;
            // 
            // cmbBrokers
            // 
            this.cmbBrokers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbBrokers.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbBrokers.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.cmbBrokers.Location = new System.Drawing.Point(3, 3);
            this.cmbBrokers.Name = "cmbBrokers";
            this.cmbBrokers.NullText = "Broker";
            this.cmbBrokers.Size = new System.Drawing.Size(317, 28);
            this.cmbBrokers.TabIndex = 32;
            this.cmbBrokers.ThemeName = "VisualStudio2012Dark";
            this.cmbBrokers.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbBrokers_SelectedIndexChanged);
            // 
            // btnOpenBrokerManager
            // 
            this.btnOpenBrokerManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenBrokerManager.Image = global::M4.Properties.Resources._2_JALVANEX_Filter_Dialog_26x26;
            this.btnOpenBrokerManager.Location = new System.Drawing.Point(323, 0);
            this.btnOpenBrokerManager.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenBrokerManager.Name = "btnOpenBrokerManager";
            this.btnOpenBrokerManager.Size = new System.Drawing.Size(35, 34);
            this.btnOpenBrokerManager.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnOpenBrokerManager.TabIndex = 33;
            this.btnOpenBrokerManager.TabStop = false;
            this.btnOpenBrokerManager.Click += new System.EventHandler(this.btnOpenBrokerManager_Click);
            // 
            // btnExitAllAndCXL
            // 
            this.btnExitAllAndCXL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExitAllAndCXL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.btnExitAllAndCXL, 2);
            this.btnExitAllAndCXL.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnExitAllAndCXL.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.btnExitAllAndCXL.Location = new System.Drawing.Point(118, 245);
            this.btnExitAllAndCXL.Margin = new System.Windows.Forms.Padding(0);
            this.btnExitAllAndCXL.Name = "btnExitAllAndCXL";
            this.btnExitAllAndCXL.Size = new System.Drawing.Size(120, 30);
            this.btnExitAllAndCXL.TabIndex = 59;
            this.btnExitAllAndCXL.Text = "Exit ALL && CXL";
            this.btnExitAllAndCXL.ThemeName = "VisualStudio2012Dark";
            this.btnExitAllAndCXL.Click += new System.EventHandler(this.btnExitAllAndCXL_Click);
            // 
            // tlpHitOffer
            // 
            this.tlpHitOffer.BackColor = System.Drawing.Color.White;
            this.tlpHitOffer.ColumnCount = 2;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.tlpHitOffer, 2);
            this.tlpHitOffer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHitOffer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHitOffer.Controls.Add(this.btnHitOffer, 0, 0);
            this.tlpHitOffer.Controls.Add(this.numHitOffer, 1, 0);
            this.tlpHitOffer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHitOffer.Location = new System.Drawing.Point(178, 95);
            this.tlpHitOffer.Margin = new System.Windows.Forms.Padding(0);
            this.tlpHitOffer.Name = "tlpHitOffer";
            this.tlpHitOffer.RowCount = 1;
            this.tlpHitOffer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHitOffer.Size = new System.Drawing.Size(180, 30);
            this.tlpHitOffer.TabIndex = 58;
            // 
            // btnHitOffer
            // 
            this.btnHitOffer.BackColor = System.Drawing.Color.White;
            this.btnHitOffer.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnHitOffer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHitOffer.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.btnHitOffer.ForeColor = System.Drawing.Color.Teal;
            this.btnHitOffer.Location = new System.Drawing.Point(0, 0);
            this.btnHitOffer.Margin = new System.Windows.Forms.Padding(0);
            this.btnHitOffer.Name = "btnHitOffer";
            this.btnHitOffer.Size = new System.Drawing.Size(90, 30);
            this.btnHitOffer.TabIndex = 53;
            this.btnHitOffer.Text = "Hit OFFER";
            this.btnHitOffer.ThemeName = "VisualStudio2012Dark";
            this.btnHitOffer.Click += new System.EventHandler(this.btnHitOffer_Click);
            // 
            // numHitOffer
            // 
            this.numHitOffer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numHitOffer.DecimalPlaces = 2;
            this.numHitOffer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numHitOffer.Location = new System.Drawing.Point(90, 3);
            this.numHitOffer.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.numHitOffer.Name = "numHitOffer";
            this.numHitOffer.Size = new System.Drawing.Size(87, 24);
            this.numHitOffer.TabIndex = 1;
            this.numHitOffer.TabStop = false;
            this.numHitOffer.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpHitBid
            // 
            this.tlpHitBid.BackColor = System.Drawing.Color.White;
            this.tlpHitBid.ColumnCount = 2;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.tlpHitBid, 2);
            this.tlpHitBid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHitBid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHitBid.Controls.Add(this.btnHitBid, 1, 0);
            this.tlpHitBid.Controls.Add(this.numHitBid, 0, 0);
            this.tlpHitBid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHitBid.Location = new System.Drawing.Point(0, 95);
            this.tlpHitBid.Margin = new System.Windows.Forms.Padding(0);
            this.tlpHitBid.Name = "tlpHitBid";
            this.tlpHitBid.RowCount = 1;
            this.tlpHitBid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpHitBid.Size = new System.Drawing.Size(178, 30);
            this.tlpHitBid.TabIndex = 56;
            // 
            // btnHitBid
            // 
            this.btnHitBid.BackColor = System.Drawing.Color.White;
            this.btnHitBid.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnHitBid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnHitBid.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.btnHitBid.ForeColor = System.Drawing.Color.Maroon;
            this.btnHitBid.Location = new System.Drawing.Point(89, 0);
            this.btnHitBid.Margin = new System.Windows.Forms.Padding(0);
            this.btnHitBid.Name = "btnHitBid";
            this.btnHitBid.Size = new System.Drawing.Size(89, 30);
            this.btnHitBid.TabIndex = 54;
            this.btnHitBid.Text = "Hit BID";
            this.btnHitBid.ThemeName = "VisualStudio2012Dark";
            this.btnHitBid.Click += new System.EventHandler(this.btnHitBid_Click);
            // 
            // numHitBid
            // 
            this.numHitBid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numHitBid.DecimalPlaces = 2;
            this.numHitBid.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numHitBid.Location = new System.Drawing.Point(3, 3);
            this.numHitBid.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.numHitBid.Name = "numHitBid";
            this.numHitBid.Size = new System.Drawing.Size(86, 24);
            this.numHitBid.TabIndex = 1;
            this.numHitBid.TabStop = false;
            this.numHitBid.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpJoinBid
            // 
            this.tlpJoinBid.BackColor = System.Drawing.Color.White;
            this.tlpJoinBid.ColumnCount = 2;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.tlpJoinBid, 2);
            this.tlpJoinBid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpJoinBid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpJoinBid.Controls.Add(this.btnJoinBID, 1, 0);
            this.tlpJoinBid.Controls.Add(this.numJoinBid, 0, 0);
            this.tlpJoinBid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpJoinBid.Location = new System.Drawing.Point(0, 215);
            this.tlpJoinBid.Margin = new System.Windows.Forms.Padding(0);
            this.tlpJoinBid.Name = "tlpJoinBid";
            this.tlpJoinBid.RowCount = 1;
            this.tlpJoinBid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpJoinBid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpJoinBid.Size = new System.Drawing.Size(178, 30);
            this.tlpJoinBid.TabIndex = 55;
            // 
            // btnJoinBID
            // 
            this.btnJoinBID.BackColor = System.Drawing.Color.White;
            this.btnJoinBID.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnJoinBID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJoinBID.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.btnJoinBID.ForeColor = System.Drawing.Color.Teal;
            this.btnJoinBID.Location = new System.Drawing.Point(89, 0);
            this.btnJoinBID.Margin = new System.Windows.Forms.Padding(0);
            this.btnJoinBID.Name = "btnJoinBID";
            this.btnJoinBID.Size = new System.Drawing.Size(89, 30);
            this.btnJoinBID.TabIndex = 51;
            this.btnJoinBID.Text = "Join BID";
            this.btnJoinBID.ThemeName = "VisualStudio2012Dark";
            this.btnJoinBID.Click += new System.EventHandler(this.btnJoinBID_Click);
            // 
            // numJoinBid
            // 
            this.numJoinBid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numJoinBid.DecimalPlaces = 2;
            this.numJoinBid.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numJoinBid.Location = new System.Drawing.Point(3, 3);
            this.numJoinBid.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.numJoinBid.Name = "numJoinBid";
            this.numJoinBid.Size = new System.Drawing.Size(86, 24);
            this.numJoinBid.TabIndex = 0;
            this.numJoinBid.TabStop = false;
            this.numJoinBid.ThemeName = "VisualStudio2012Dark";
            // 
            // AskTicker
            // 
            this.AskTicker.AutoUpdate = true;
            this.AskTicker.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.AskTicker.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.AskTicker.CausesValidation = false;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.AskTicker, 2);
            this.AskTicker.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.AskTicker.DetectUrls = false;
            this.AskTicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AskTicker.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.AskTicker.ForeColor = System.Drawing.Color.White;
            this.AskTicker.Location = new System.Drawing.Point(178, 125);
            this.AskTicker.Margin = new System.Windows.Forms.Padding(0);
            this.AskTicker.MaxLength = 100;
            this.AskTicker.Name = "AskTicker";
            this.AskTicker.Price = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.AskTicker.ReadOnly = true;
            this.AskTicker.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.AskTicker.Selectable = false;
            this.AskTicker.Size = new System.Drawing.Size(180, 90);
            this.AskTicker.TabIndex = 45;
            this.AskTicker.Text = "0\r\n0000.00";
            this.AskTicker.VolumeValue = 0;
            this.AskTicker.WordWrap = false;
            this.AskTicker.ContentsResized += new System.Windows.Forms.ContentsResizedEventHandler(this.Ticker_ContentsResized);
            this.AskTicker.Click += new System.EventHandler(this.AskTicker_Click);
            this.AskTicker.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Ticker_KeyUp);
            this.AskTicker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BidPrices_MouseUp);
            // 
            // BidTicker
            // 
            this.BidTicker.AutoUpdate = true;
            this.BidTicker.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.BidTicker.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.BidTicker, 2);
            this.BidTicker.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.BidTicker.DetectUrls = false;
            this.BidTicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BidTicker.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.BidTicker.ForeColor = System.Drawing.Color.White;
            this.BidTicker.Location = new System.Drawing.Point(0, 125);
            this.BidTicker.Margin = new System.Windows.Forms.Padding(0);
            this.BidTicker.MaxLength = 100;
            this.BidTicker.Name = "BidTicker";
            this.BidTicker.Price = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.BidTicker.ReadOnly = true;
            this.BidTicker.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.BidTicker.Selectable = false;
            this.BidTicker.Size = new System.Drawing.Size(178, 90);
            this.BidTicker.TabIndex = 43;
            this.BidTicker.Text = "0\r\n0000.00";
            this.BidTicker.VolumeValue = 0;
            this.BidTicker.WordWrap = false;
            this.BidTicker.ContentsResized += new System.Windows.Forms.ContentsResizedEventHandler(this.Ticker_ContentsResized);
            this.BidTicker.Click += new System.EventHandler(this.BidTicker_Click);
            this.BidTicker.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Ticker_KeyUp);
            this.BidTicker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BidPrices_MouseUp);
            // 
            // txtPriceAndSize
            // 
            this.txtPriceAndSize.CausesValidation = false;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.txtPriceAndSize, 2);
            this.txtPriceAndSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtPriceAndSize.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.txtPriceAndSize.ForeColor = System.Drawing.Color.Red;
            this.txtPriceAndSize.Location = new System.Drawing.Point(178, 278);
            this.txtPriceAndSize.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtPriceAndSize.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtPriceAndSize.Name = "txtPriceAndSize";
            this.txtPriceAndSize.ReadOnly = true;
            this.txtPriceAndSize.RootElement.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.txtPriceAndSize.RootElement.EnableFocusBorderAnimation = false;
            this.txtPriceAndSize.RootElement.FocusBorderWidth = 0;
            this.txtPriceAndSize.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtPriceAndSize.Size = new System.Drawing.Size(177, 24);
            this.txtPriceAndSize.TabIndex = 42;
            this.txtPriceAndSize.TabStop = false;
            this.txtPriceAndSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPriceAndSize.ThemeName = "VisualStudio2012Dark";
            // 
            // txtTradeSymbol
            // 
            this.txtTradeSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.txtTradeSymbol, 2);
            this.txtTradeSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTradeSymbol.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.txtTradeSymbol.ForeColor = System.Drawing.SystemColors.Control;
            this.txtTradeSymbol.Location = new System.Drawing.Point(3, 278);
            this.txtTradeSymbol.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.txtTradeSymbol.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtTradeSymbol.Name = "txtTradeSymbol";
            this.txtTradeSymbol.NullText = "Broker symbol";
            this.txtTradeSymbol.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtTradeSymbol.Size = new System.Drawing.Size(175, 24);
            this.txtTradeSymbol.TabIndex = 31;
            this.txtTradeSymbol.ThemeName = "VisualStudio2012Dark";
            this.txtTradeSymbol.Leave += new System.EventHandler(this.txtTradeSymbol_Leave);
            this.txtTradeSymbol.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtTradeSymbol_PreviewKeyDown);
            // 
            // btnExitAll
            // 
            this.btnExitAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExitAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnExitAll.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnExitAll.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.btnExitAll.Location = new System.Drawing.Point(0, 245);
            this.btnExitAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnExitAll.Name = "btnExitAll";
            this.btnExitAll.Size = new System.Drawing.Size(118, 30);
            this.btnExitAll.TabIndex = 28;
            this.btnExitAll.Text = "Exit ALL";
            this.btnExitAll.ThemeName = "VisualStudio2012Dark";
            this.btnExitAll.Click += new System.EventHandler(this.btnExitAll_Click);
            // 
            // txtFeedSymbol
            // 
            this.txtFeedSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.txtFeedSymbol, 2);
            this.txtFeedSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFeedSymbol.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.txtFeedSymbol.Location = new System.Drawing.Point(0, 38);
            this.txtFeedSymbol.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtFeedSymbol.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtFeedSymbol.Name = "txtFeedSymbol";
            this.txtFeedSymbol.NullText = "Symbol";
            this.txtFeedSymbol.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtFeedSymbol.Size = new System.Drawing.Size(175, 24);
            this.txtFeedSymbol.TabIndex = 5;
            this.txtFeedSymbol.ThemeName = "VisualStudio2012Dark";
            this.txtFeedSymbol.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtFeedSymbol_PreviewKeyDown);
            // 
            // btnReversePosition
            // 
            this.btnReversePosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReversePosition.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnReversePosition.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnReversePosition.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.btnReversePosition.Location = new System.Drawing.Point(238, 245);
            this.btnReversePosition.Margin = new System.Windows.Forms.Padding(0);
            this.btnReversePosition.Name = "btnReversePosition";
            this.btnReversePosition.Size = new System.Drawing.Size(120, 30);
            this.btnReversePosition.TabIndex = 29;
            this.btnReversePosition.Text = "Reverse";
            this.btnReversePosition.ThemeName = "VisualStudio2012Dark";
            this.btnReversePosition.Click += new System.EventHandler(this.btnReversePosition_Click);
            // 
            // btnKillAll
            // 
            this.btnKillAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(43)))), ((int)(((byte)(51)))));
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.btnKillAll, 2);
            this.btnKillAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnKillAll.Location = new System.Drawing.Point(118, 65);
            this.btnKillAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnKillAll.Name = "btnKillAll";
            this.btnKillAll.Size = new System.Drawing.Size(120, 30);
            this.btnKillAll.TabIndex = 50;
            this.btnKillAll.Text = "Kill ALL";
            this.btnKillAll.ThemeName = "VisualStudio2012Dark";
            this.btnKillAll.Click += new System.EventHandler(this.btnKillAll_Click);
            // 
            // tlpTradingToolbar
            // 
            this.tlpTradingToolbar.ColumnCount = 9;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.tlpTradingToolbar, 4);
            this.tlpTradingToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTradingToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTradingToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTradingToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTradingToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTradingToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTradingToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTradingToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTradingToolbar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTradingToolbar.Controls.Add(this.btnShowTrades, 0, 0);
            this.tlpTradingToolbar.Controls.Add(this.btnEditTickerTemplates, 8, 0);
            this.tlpTradingToolbar.Controls.Add(this.btnTradingType, 5, 0);
            this.tlpTradingToolbar.Controls.Add(this.btnUnitsAmounts, 4, 0);
            this.tlpTradingToolbar.Controls.Add(this.btnUpdateTickerInfo, 3, 0);
            this.tlpTradingToolbar.Controls.Add(this.btnPegSymbols, 2, 0);
            this.tlpTradingToolbar.Controls.Add(this.pnlTradingSymbolLink, 0, 0);
            this.tlpTradingToolbar.Controls.Add(this.btnShowOrders, 1, 0);
            this.tlpTradingToolbar.Controls.Add(this.cmbTickerTemplates, 7, 0);
            this.tlpTradingToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTradingToolbar.Location = new System.Drawing.Point(0, 0);
            this.tlpTradingToolbar.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTradingToolbar.Name = "tlpTradingToolbar";
            this.tlpTradingToolbar.RowCount = 1;
            this.tlpTradingToolbar.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTradingToolbar.Size = new System.Drawing.Size(358, 30);
            this.tlpTradingToolbar.TabIndex = 52;
            // 
            // btnShowTrades
            // 
            this.btnShowTrades.AutoSize = true;
            this.btnShowTrades.BackColor = System.Drawing.Color.Transparent;
            this.btnShowTrades.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnShowTrades.Image = global::M4.Properties.Resources._1_Show_Trades_On_Chart_Grey;
            this.btnShowTrades.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnShowTrades.Location = new System.Drawing.Point(16, 3);
            this.btnShowTrades.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnShowTrades.MouseHoverImage = global::M4.Properties.Resources._1_Show_Trades_On_Chart_White;
            this.btnShowTrades.Name = "btnShowTrades";
            this.btnShowTrades.OffImage = global::M4.Properties.Resources._1_Show_Trades_On_Chart_Grey;
            this.btnShowTrades.OnImage = global::M4.Properties.Resources._1_Show_Trades_On_Chart_White;
            this.btnShowTrades.Size = new System.Drawing.Size(20, 20);
            this.btnShowTrades.TabIndex = 59;
            this.btnShowTrades.ThemeName = "VisualStudio2012Dark";
            this.btnShowTrades.ToolTipText = "Show Trades on chart";
            this.btnShowTrades.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnShowTrades_ToggleStateChanged);
            // 
            // btnEditTickerTemplates
            // 
            this.btnEditTickerTemplates.AutoSize = true;
            this.btnEditTickerTemplates.BackColor = System.Drawing.Color.Transparent;
            this.btnEditTickerTemplates.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnEditTickerTemplates.Image = global::M4.Properties.Resources._9_Font_Size_Grey;
            this.btnEditTickerTemplates.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEditTickerTemplates.Location = new System.Drawing.Point(338, 3);
            this.btnEditTickerTemplates.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnEditTickerTemplates.MouseHoverImage = global::M4.Properties.Resources._9_Font_Size_White1;
            this.btnEditTickerTemplates.Name = "btnEditTickerTemplates";
            this.btnEditTickerTemplates.OffImage = global::M4.Properties.Resources._9_Font_Size_Grey;
            this.btnEditTickerTemplates.OnImage = global::M4.Properties.Resources._9_Font_Size_Grey;
            this.btnEditTickerTemplates.Size = new System.Drawing.Size(20, 20);
            this.btnEditTickerTemplates.TabIndex = 58;
            this.btnEditTickerTemplates.ThemeName = "VisualStudio2012Dark";
            this.btnEditTickerTemplates.ToolTipText = "Change ticker properties (e.g. Font Name, Font Size etc.)";
            this.btnEditTickerTemplates.Click += new System.EventHandler(this.mnuEditTickerProperties_Click);
            // 
            // btnTradingType
            // 
            this.btnTradingType.AutoSize = true;
            this.btnTradingType.BackColor = System.Drawing.Color.Transparent;
            this.btnTradingType.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnTradingType.Image = global::M4.Properties.Resources._8_Two_Click_Trading_White;
            this.btnTradingType.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTradingType.Location = new System.Drawing.Point(116, 3);
            this.btnTradingType.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnTradingType.MouseHoverImage = null;
            this.btnTradingType.Name = "btnTradingType";
            this.btnTradingType.OffImage = global::M4.Properties.Resources._8_Two_Click_Trading_White;
            this.btnTradingType.OnImage = global::M4.Properties.Resources._7_One_Click_Trading_White;
            this.btnTradingType.Size = new System.Drawing.Size(20, 20);
            this.btnTradingType.TabIndex = 56;
            this.btnTradingType.ThemeName = "VisualStudio2012Dark";
            this.btnTradingType.ToolTipText = "2-Click trading enabled.\\nYou will always see prompts before making some trading" +
    " operations";
            this.btnTradingType.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnTradingType_ToggleStateChanged);
            // 
            // btnUnitsAmounts
            // 
            this.btnUnitsAmounts.AutoSize = true;
            this.btnUnitsAmounts.BackColor = System.Drawing.Color.Transparent;
            this.btnUnitsAmounts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnUnitsAmounts.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnUnitsAmounts.Image = global::M4.Properties.Resources._6_Sizes_As_Units_White;
            this.btnUnitsAmounts.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUnitsAmounts.Location = new System.Drawing.Point(96, 3);
            this.btnUnitsAmounts.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnUnitsAmounts.MouseHoverImage = null;
            this.btnUnitsAmounts.Name = "btnUnitsAmounts";
            this.btnUnitsAmounts.OffImage = global::M4.Properties.Resources._5_Sizes_As_Amounts_White;
            this.btnUnitsAmounts.OnImage = global::M4.Properties.Resources._6_Sizes_As_Units_White;
            this.btnUnitsAmounts.Size = new System.Drawing.Size(20, 20);
            this.btnUnitsAmounts.TabIndex = 55;
            this.btnUnitsAmounts.Text = " ";
            this.btnUnitsAmounts.ThemeName = "VisualStudio2012Dark";
            this.btnUnitsAmounts.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.btnUnitsAmounts.ToolTipText = "Sizes will display As Units.\\nClick to change display type on Amounts.";
            this.btnUnitsAmounts.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnUnitsAmounts_ToggleStateChanged);
            // 
            // btnUpdateTickerInfo
            // 
            this.btnUpdateTickerInfo.AutoSize = true;
            this.btnUpdateTickerInfo.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdateTickerInfo.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnUpdateTickerInfo.Image = global::M4.Properties.Resources._4_Update_Ticker_Info_Grey;
            this.btnUpdateTickerInfo.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdateTickerInfo.Location = new System.Drawing.Point(76, 3);
            this.btnUpdateTickerInfo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnUpdateTickerInfo.MouseHoverImage = global::M4.Properties.Resources._4_Update_Ticker_Info_White;
            this.btnUpdateTickerInfo.Name = "btnUpdateTickerInfo";
            this.btnUpdateTickerInfo.OffImage = global::M4.Properties.Resources._4_Update_Ticker_Info_Grey;
            this.btnUpdateTickerInfo.OnImage = global::M4.Properties.Resources._4_Update_Ticker_Info_Grey;
            this.btnUpdateTickerInfo.Size = new System.Drawing.Size(20, 20);
            this.btnUpdateTickerInfo.TabIndex = 54;
            this.btnUpdateTickerInfo.ThemeName = "VisualStudio2012Dark";
            this.btnUpdateTickerInfo.ToolTipText = "Change ticker information (e.g. Big Figure, Pip Size, Pip Fraction)";
            this.btnUpdateTickerInfo.Click += new System.EventHandler(this.btnUpdateTickerInfo_Click);
            // 
            // btnPegSymbols
            // 
            this.btnPegSymbols.AutoSize = true;
            this.btnPegSymbols.BackColor = System.Drawing.Color.Transparent;
            this.btnPegSymbols.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPegSymbols.Image = global::M4.Properties.Resources._3_Peg_Symbols_Grey;
            this.btnPegSymbols.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPegSymbols.Location = new System.Drawing.Point(56, 3);
            this.btnPegSymbols.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnPegSymbols.MouseHoverImage = global::M4.Properties.Resources._3_Peg_Symbols_White;
            this.btnPegSymbols.Name = "btnPegSymbols";
            this.btnPegSymbols.OffImage = global::M4.Properties.Resources._3_Peg_Symbols_Grey;
            this.btnPegSymbols.OnImage = global::M4.Properties.Resources._3_Peg_Symbols_Grey;
            this.btnPegSymbols.Size = new System.Drawing.Size(20, 20);
            this.btnPegSymbols.TabIndex = 53;
            this.btnPegSymbols.ThemeName = "VisualStudio2012Dark";
            this.btnPegSymbols.ToolTipText = "Change peg symbols";
            this.btnPegSymbols.Click += new System.EventHandler(this.btnPegSymbols_Click);
            // 
            // pnlTradingSymbolLink
            // 
            this.pnlTradingSymbolLink.BackColor = System.Drawing.Color.White;
            this.pnlTradingSymbolLink.Location = new System.Drawing.Point(3, 3);
            this.pnlTradingSymbolLink.Name = "pnlTradingSymbolLink";
            this.pnlTradingSymbolLink.ShowBasicColors = true;
            this.pnlTradingSymbolLink.ShowCustomColors = true;
            this.pnlTradingSymbolLink.ShowProfessionalColors = true;
            this.pnlTradingSymbolLink.ShowSystemColors = true;
            this.pnlTradingSymbolLink.ShowWebColors = true;
            this.pnlTradingSymbolLink.Size = new System.Drawing.Size(10, 24);
            this.pnlTradingSymbolLink.TabIndex = 50;
            this.pnlTradingSymbolLink.Value = System.Drawing.Color.White;
            this.pnlTradingSymbolLink.BackColorChanged += new System.EventHandler(this.TradingSymbolLink_BackColorChanged);
            // 
            // btnShowOrders
            // 
            this.btnShowOrders.AutoSize = true;
            this.btnShowOrders.BackColor = System.Drawing.Color.Transparent;
            this.btnShowOrders.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnShowOrders.Image = global::M4.Properties.Resources._2_Show_Orders_On_Chart_Grey;
            this.btnShowOrders.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnShowOrders.Location = new System.Drawing.Point(36, 3);
            this.btnShowOrders.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnShowOrders.MouseHoverImage = global::M4.Properties.Resources._2_Show_Orders_On_Chart_White;
            this.btnShowOrders.Name = "btnShowOrders";
            this.btnShowOrders.OffImage = global::M4.Properties.Resources._2_Show_Orders_On_Chart_Grey;
            this.btnShowOrders.OnImage = global::M4.Properties.Resources._2_Show_Orders_On_Chart_White;
            this.btnShowOrders.Size = new System.Drawing.Size(20, 20);
            this.btnShowOrders.TabIndex = 51;
            this.btnShowOrders.ThemeName = "VisualStudio2012Dark";
            this.btnShowOrders.ToolTipText = "Show orders on chart";
            this.btnShowOrders.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnShowOrders_ToggleStateChanged);
            // 
            // cmbTickerTemplates
            // 
            this.cmbTickerTemplates.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmbTickerTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTickerTemplates.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTickerTemplates.Location = new System.Drawing.Point(139, 3);
            this.cmbTickerTemplates.Name = "cmbTickerTemplates";
            this.cmbTickerTemplates.RootElement.FocusBorderWidth = 3;
            this.cmbTickerTemplates.Size = new System.Drawing.Size(196, 24);
            this.cmbTickerTemplates.TabIndex = 60;
            this.cmbTickerTemplates.ThemeName = "VisualStudio2012Dark";
            this.cmbTickerTemplates.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbTickerTemplates_SelectedIndexChanged);
            ((Telerik.WinControls.UI.RadDropDownListElement)(this.cmbTickerTemplates.GetChildAt(0))).DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTickerTemplates.GetChildAt(0).ClickMode = Telerik.WinControls.ClickMode.Release;
            // 
            // tlpJoinOffer
            // 
            this.tlpJoinOffer.BackColor = System.Drawing.Color.White;
            this.tlpJoinOffer.ColumnCount = 2;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.tlpJoinOffer, 2);
            this.tlpJoinOffer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpJoinOffer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpJoinOffer.Controls.Add(this.btnJoinOFFER, 0, 0);
            this.tlpJoinOffer.Controls.Add(this.numJoinOffer, 1, 0);
            this.tlpJoinOffer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpJoinOffer.Location = new System.Drawing.Point(178, 215);
            this.tlpJoinOffer.Margin = new System.Windows.Forms.Padding(0);
            this.tlpJoinOffer.Name = "tlpJoinOffer";
            this.tlpJoinOffer.RowCount = 1;
            this.tlpJoinOffer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpJoinOffer.Size = new System.Drawing.Size(180, 30);
            this.tlpJoinOffer.TabIndex = 57;
            // 
            // btnJoinOFFER
            // 
            this.btnJoinOFFER.BackColor = System.Drawing.Color.White;
            this.btnJoinOFFER.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnJoinOFFER.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnJoinOFFER.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.btnJoinOFFER.ForeColor = System.Drawing.Color.Maroon;
            this.btnJoinOFFER.Location = new System.Drawing.Point(0, 0);
            this.btnJoinOFFER.Margin = new System.Windows.Forms.Padding(0);
            this.btnJoinOFFER.Name = "btnJoinOFFER";
            this.btnJoinOFFER.Size = new System.Drawing.Size(90, 30);
            this.btnJoinOFFER.TabIndex = 30;
            this.btnJoinOFFER.Text = "Join OFFER";
            this.btnJoinOFFER.ThemeName = "VisualStudio2012Dark";
            this.btnJoinOFFER.Click += new System.EventHandler(this.btnJoinOFFER_Click);
            // 
            // numJoinOffer
            // 
            this.numJoinOffer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numJoinOffer.DecimalPlaces = 2;
            this.numJoinOffer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numJoinOffer.Location = new System.Drawing.Point(90, 3);
            this.numJoinOffer.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.numJoinOffer.Name = "numJoinOffer";
            this.numJoinOffer.Size = new System.Drawing.Size(87, 24);
            this.numJoinOffer.TabIndex = 1;
            this.numJoinOffer.TabStop = false;
            this.numJoinOffer.ThemeName = "VisualStudio2012Dark";
            // 
            // lblAccount
            // 
            this.lblAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccount.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblAccount.Location = new System.Drawing.Point(3, 358);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(60, 21);
            this.lblAccount.TabIndex = 61;
            this.lblAccount.Text = "Account";
            this.lblAccount.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlAccountLinkColor
            // 
            this.pnlAccountLinkColor.BackColor = System.Drawing.Color.White;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.pnlAccountLinkColor, 2);
            this.pnlAccountLinkColor.Location = new System.Drawing.Point(3, 418);
            this.pnlAccountLinkColor.Name = "pnlAccountLinkColor";
            this.pnlAccountLinkColor.ShowBasicColors = true;
            this.pnlAccountLinkColor.ShowCustomColors = true;
            this.pnlAccountLinkColor.ShowProfessionalColors = true;
            this.pnlAccountLinkColor.ShowSystemColors = true;
            this.pnlAccountLinkColor.ShowWebColors = true;
            this.pnlAccountLinkColor.Size = new System.Drawing.Size(172, 7);
            this.pnlAccountLinkColor.TabIndex = 63;
            this.pnlAccountLinkColor.Value = System.Drawing.Color.White;
            // 
            // pnlSubAccountLinkColor
            // 
            this.pnlSubAccountLinkColor.BackColor = System.Drawing.Color.White;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.pnlSubAccountLinkColor, 2);
            this.pnlSubAccountLinkColor.Location = new System.Drawing.Point(181, 418);
            this.pnlSubAccountLinkColor.Name = "pnlSubAccountLinkColor";
            this.pnlSubAccountLinkColor.ShowBasicColors = true;
            this.pnlSubAccountLinkColor.ShowCustomColors = true;
            this.pnlSubAccountLinkColor.ShowProfessionalColors = true;
            this.pnlSubAccountLinkColor.ShowSystemColors = true;
            this.pnlSubAccountLinkColor.ShowWebColors = true;
            this.pnlSubAccountLinkColor.Size = new System.Drawing.Size(172, 7);
            this.pnlSubAccountLinkColor.TabIndex = 64;
            this.pnlSubAccountLinkColor.Value = System.Drawing.Color.White;
            // 
            // radLabel2
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.radLabel2, 2);
            this.radLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.radLabel2.Location = new System.Drawing.Point(3, 438);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(117, 21);
            this.radLabel2.TabIndex = 65;
            this.radLabel2.Text = "Execution Profile";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel3
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.radLabel3, 2);
            this.radLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.radLabel3.Location = new System.Drawing.Point(181, 438);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(114, 21);
            this.radLabel3.TabIndex = 66;
            this.radLabel3.Text = "Execution Group";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbProfile
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.cmbProfile, 2);
            this.cmbProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbProfile.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbProfile.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cmbProfile.Location = new System.Drawing.Point(3, 468);
            this.cmbProfile.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.cmbProfile.Name = "cmbProfile";
            this.cmbProfile.NullText = "Select Symbol";
            this.cmbProfile.Size = new System.Drawing.Size(172, 24);
            this.cmbProfile.TabIndex = 67;
            this.cmbProfile.ThemeName = "VisualStudio2012Dark";
            this.cmbProfile.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbProfile_SelectedIndexChanged);
            // 
            // cmbGroup
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.cmbGroup, 2);
            this.cmbGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGroup.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbGroup.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cmbGroup.Location = new System.Drawing.Point(181, 468);
            this.cmbGroup.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.NullText = "Select Loop System";
            this.cmbGroup.Size = new System.Drawing.Size(174, 24);
            this.cmbGroup.TabIndex = 68;
            this.cmbGroup.ThemeName = "VisualStudio2012Dark";
            this.cmbGroup.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // tlpLoopSystemOutput
            // 
            this.tlpLoopSystemOutput.AutoSize = true;
            this.tlpLoopSystemOutput.ColumnCount = 1;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.tlpLoopSystemOutput, 4);
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoopSystemOutput.DBuffer = false;
            this.tlpLoopSystemOutput.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.tlpLoopSystemOutput.Location = new System.Drawing.Point(3, 342);
            this.tlpLoopSystemOutput.Margin = new System.Windows.Forms.Padding(3, 3, 3, 13);
            this.tlpLoopSystemOutput.Name = "tlpLoopSystemOutput";
            this.tlpLoopSystemOutput.RowCount = 1;
            this.tlpLoopSystemOutput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLoopSystemOutput.Size = new System.Drawing.Size(0, 0);
            this.tlpLoopSystemOutput.TabIndex = 49;
            // 
            // pnlGroupLinkColor
            // 
            this.pnlGroupLinkColor.BackColor = System.Drawing.Color.White;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.pnlGroupLinkColor, 2);
            this.pnlGroupLinkColor.Location = new System.Drawing.Point(181, 498);
            this.pnlGroupLinkColor.Name = "pnlGroupLinkColor";
            this.pnlGroupLinkColor.ShowBasicColors = true;
            this.pnlGroupLinkColor.ShowCustomColors = true;
            this.pnlGroupLinkColor.ShowProfessionalColors = true;
            this.pnlGroupLinkColor.ShowSystemColors = true;
            this.pnlGroupLinkColor.ShowWebColors = true;
            this.pnlGroupLinkColor.Size = new System.Drawing.Size(172, 7);
            this.pnlGroupLinkColor.TabIndex = 70;
            this.pnlGroupLinkColor.Value = System.Drawing.Color.White;
            // 
            // pnlProfileLinkColor
            // 
            this.pnlProfileLinkColor.BackColor = System.Drawing.Color.White;
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.pnlProfileLinkColor, 2);
            this.pnlProfileLinkColor.Location = new System.Drawing.Point(3, 498);
            this.pnlProfileLinkColor.Name = "pnlProfileLinkColor";
            this.pnlProfileLinkColor.ShowBasicColors = true;
            this.pnlProfileLinkColor.ShowCustomColors = true;
            this.pnlProfileLinkColor.ShowProfessionalColors = true;
            this.pnlProfileLinkColor.ShowSystemColors = true;
            this.pnlProfileLinkColor.ShowWebColors = true;
            this.pnlProfileLinkColor.Size = new System.Drawing.Size(172, 7);
            this.pnlProfileLinkColor.TabIndex = 69;
            this.pnlProfileLinkColor.Value = System.Drawing.Color.White;
            // 
            // cmbIxreTiaSymbol
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.cmbIxreTiaSymbol, 2);
            this.cmbIxreTiaSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbIxreTiaSymbol.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbIxreTiaSymbol.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cmbIxreTiaSymbol.Location = new System.Drawing.Point(3, 528);
            this.cmbIxreTiaSymbol.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.cmbIxreTiaSymbol.Name = "cmbIxreTiaSymbol";
            this.cmbIxreTiaSymbol.NullText = "Select Symbol";
            this.cmbIxreTiaSymbol.Size = new System.Drawing.Size(172, 24);
            this.cmbIxreTiaSymbol.TabIndex = 27;
            this.cmbIxreTiaSymbol.ThemeName = "VisualStudio2012Dark";
            this.cmbIxreTiaSymbol.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbIxreTiaSymbols_SelectedIndexChanged);
            // 
            // cmbLoopSystem
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.cmbLoopSystem, 2);
            this.cmbLoopSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLoopSystem.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbLoopSystem.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cmbLoopSystem.Location = new System.Drawing.Point(181, 528);
            this.cmbLoopSystem.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.cmbLoopSystem.Name = "cmbLoopSystem";
            this.cmbLoopSystem.NullText = "Select Loop System";
            this.cmbLoopSystem.Size = new System.Drawing.Size(174, 24);
            this.cmbLoopSystem.TabIndex = 48;
            this.cmbLoopSystem.ThemeName = "VisualStudio2012Dark";
            this.cmbLoopSystem.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbIxreTia_SelectedIndexChanged);
            // 
            // cmbAccount
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.cmbAccount, 2);
            this.cmbAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbAccount.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbAccount.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cmbAccount.Location = new System.Drawing.Point(3, 388);
            this.cmbAccount.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.NullText = "Select Symbol";
            this.cmbAccount.Size = new System.Drawing.Size(172, 24);
            this.cmbAccount.TabIndex = 71;
            this.cmbAccount.ThemeName = "VisualStudio2012Dark";
            this.cmbAccount.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbAccount_SelectedIndexChanged);
            // 
            // cmbSubAccount
            // 
            this.tlpTradingAndOrderRouting.SetColumnSpan(this.cmbSubAccount, 2);
            this.cmbSubAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSubAccount.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSubAccount.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.cmbSubAccount.Location = new System.Drawing.Point(181, 388);
            this.cmbSubAccount.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.cmbSubAccount.Name = "cmbSubAccount";
            this.cmbSubAccount.NullText = "Select Symbol";
            this.cmbSubAccount.Size = new System.Drawing.Size(174, 24);
            this.cmbSubAccount.TabIndex = 72;
            this.cmbSubAccount.ThemeName = "VisualStudio2012Dark";
            this.cmbSubAccount.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbSubAccount_SelectedIndexChanged);
            // 
            // mnuTicker
            // 
            this.mnuTicker.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditTickerProperties});
            // 
            // mnuEditTickerProperties
            // 
            this.mnuEditTickerProperties.Name = "mnuEditTickerProperties";
            this.mnuEditTickerProperties.Text = "Edit Ticker";
            this.mnuEditTickerProperties.Click += new System.EventHandler(this.mnuEditTickerProperties_Click);
            // 
            // numTradingSize
            // 
            this.numTradingSize.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.numTradingSize.BackColor = System.Drawing.Color.White;
            this.numTradingSize.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.numTradingSize.ForeColor = System.Drawing.Color.Black;
            this.numTradingSize.Location = new System.Drawing.Point(150, 126);
            this.numTradingSize.Margin = new System.Windows.Forms.Padding(0);
            this.numTradingSize.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numTradingSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTradingSize.Name = "numTradingSize";
            this.numTradingSize.NullableValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numTradingSize.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.numTradingSize.Size = new System.Drawing.Size(54, 23);
            this.numTradingSize.TabIndex = 26;
            this.numTradingSize.TabStop = false;
            this.numTradingSize.UnitsOrAmounts = false;
            this.numTradingSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            ((CutomUI.SizesSpinElement)(this.numTradingSize.GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.numTradingSize.GetChildAt(0).Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(0))).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(1))).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ((Telerik.WinControls.UI.RadTextBoxItem)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(0))).Text = "10";
            ((Telerik.WinControls.UI.RadTextBoxItem)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(0))).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            ((Telerik.WinControls.UI.StackLayoutElement)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1))).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ((Telerik.WinControls.UI.RadSpinElementUpButton)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0).GetChildAt(0))).BackColor2 = System.Drawing.SystemColors.Control;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0).GetChildAt(0))).BackColor3 = System.Drawing.SystemColors.ControlDark;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0).GetChildAt(0))).BackColor4 = System.Drawing.SystemColors.ControlLightLight;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0).GetChildAt(0))).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0).GetChildAt(0))).GradientAngle = 90F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0).GetChildAt(0))).GradientPercentage = 0.5F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0).GetChildAt(0))).GradientPercentage2 = 0.666F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0).GetChildAt(0))).BackColor = System.Drawing.SystemColors.Control;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(0).GetChildAt(1))).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(1).GetChildAt(0))).BackColor2 = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(1).GetChildAt(0))).BackColor3 = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(1).GetChildAt(0))).BackColor4 = System.Drawing.Color.Transparent;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(1).GetChildAt(0))).GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(1).GetChildAt(0))).GradientAngle = 90F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(1).GetChildAt(0))).GradientPercentage = 0.5F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(1).GetChildAt(0))).GradientPercentage2 = 0.666F;
            ((Telerik.WinControls.Primitives.FillPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(1).GetChildAt(0))).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.numTradingSize.GetChildAt(0).GetChildAt(2).GetChildAt(1).GetChildAt(1).GetChildAt(1))).ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // TradingAndOrderRouting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(29)))));
            this.Controls.Add(this.numTradingSize);
            this.Controls.Add(this.tlpTradingAndOrderRouting);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MinimumSize = new System.Drawing.Size(260, 467);
            this.Name = "TradingAndOrderRouting";
            this.Size = new System.Drawing.Size(358, 626);
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataFeeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKillBids)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKillOffers)).EndInit();
            this.tlpTradingAndOrderRouting.ResumeLayout(false);
            this.tlpTradingAndOrderRouting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBrokers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenBrokerManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExitAllAndCXL)).EndInit();
            this.tlpHitOffer.ResumeLayout(false);
            this.tlpHitOffer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHitOffer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHitOffer)).EndInit();
            this.tlpHitBid.ResumeLayout(false);
            this.tlpHitBid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnHitBid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHitBid)).EndInit();
            this.tlpJoinBid.ResumeLayout(false);
            this.tlpJoinBid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinBID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJoinBid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPriceAndSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTradeSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExitAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFeedSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReversePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKillAll)).EndInit();
            this.tlpTradingToolbar.ResumeLayout(false);
            this.tlpTradingToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowTrades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditTickerTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTradingType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnitsAmounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdateTickerInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPegSymbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTickerTemplates)).EndInit();
            this.tlpJoinOffer.ResumeLayout(false);
            this.tlpJoinOffer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinOFFER)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numJoinOffer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIxreTiaSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLoopSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSubAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTradingSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
