namespace M4.Trading.Controls.OrderControls
{
    partial class BaseOrderControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblExpirationDate = new Telerik.WinControls.UI.RadLabel();
            this.lblFlags = new Telerik.WinControls.UI.RadLabel();
            this.lblLimit = new Telerik.WinControls.UI.RadLabel();
            this.lblPrice = new Telerik.WinControls.UI.RadLabel();
            this.lblQty = new Telerik.WinControls.UI.RadLabel();
            this.lblAccount = new Telerik.WinControls.UI.RadLabel();
            this.lblOrderNumber = new Telerik.WinControls.UI.RadLabel();
            this.lblOrderTag = new Telerik.WinControls.UI.RadLabel();
            this.lblOrderType = new Telerik.WinControls.UI.RadLabel();
            this.lblSymbol = new Telerik.WinControls.UI.RadLabel();
            this.pnlOrders = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpOrders = new System.Windows.Forms.TableLayoutPanel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.btnSubmitOrders = new Telerik.WinControls.UI.RadButton();
            this.txtLinkBroker = new Telerik.WinControls.UI.RadTextBox();
            this.txtLinkSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.pnlTradingLinkColor = new CutomUI.ctlColorSelector();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.pnlAccountLinkColor = new CutomUI.ctlColorSelector();
            this.pnlSubAccountLinkColor = new CutomUI.ctlColorSelector();
            this.pnlProfileLinkColor = new CutomUI.ctlColorSelector();
            this.pnlGroupLinkColor = new CutomUI.ctlColorSelector();
            this.btnReset = new Telerik.WinControls.UI.RadButton();
            this.cmbAccount = new Telerik.WinControls.UI.RadDropDownList();
            this.mnuColorLinking = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuRemoveLink = new Telerik.WinControls.UI.RadMenuItem();
            this.cmbSubAccount = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbProfile = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbGroup = new Telerik.WinControls.UI.RadDropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpirationDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFlags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).BeginInit();
            this.pnlOrders.PanelContainer.SuspendLayout();
            this.pnlOrders.SuspendLayout();
            this.tlpOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubmitOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkBroker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSubAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // lblExpirationDate
            // 
            this.lblExpirationDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExpirationDate.Location = new System.Drawing.Point(782, 6);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(30, 18);
            this.lblExpirationDate.TabIndex = 19;
            this.lblExpirationDate.Text = "Date";
            this.lblExpirationDate.ThemeName = "VisualStudio2012Dark";
            // 
            // lblFlags
            // 
            this.lblFlags.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFlags.Location = new System.Drawing.Point(688, 6);
            this.lblFlags.Name = "lblFlags";
            this.lblFlags.Size = new System.Drawing.Size(32, 18);
            this.lblFlags.TabIndex = 18;
            this.lblFlags.Text = "Flags";
            this.lblFlags.ThemeName = "VisualStudio2012Dark";
            // 
            // lblLimit
            // 
            this.lblLimit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLimit.Location = new System.Drawing.Point(589, 6);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new System.Drawing.Size(31, 18);
            this.lblLimit.TabIndex = 17;
            this.lblLimit.Text = "Limit";
            this.lblLimit.ThemeName = "VisualStudio2012Dark";
            // 
            // lblPrice
            // 
            this.lblPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPrice.Location = new System.Drawing.Point(498, 6);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(30, 18);
            this.lblPrice.TabIndex = 16;
            this.lblPrice.Text = "Price";
            this.lblPrice.ThemeName = "VisualStudio2012Dark";
            // 
            // lblQty
            // 
            this.lblQty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblQty.Location = new System.Drawing.Point(397, 6);
            this.lblQty.Name = "lblQty";
            this.lblQty.Size = new System.Drawing.Size(24, 18);
            this.lblQty.TabIndex = 15;
            this.lblQty.Text = "Qty";
            this.lblQty.ThemeName = "VisualStudio2012Dark";
            // 
            // lblAccount
            // 
            this.lblAccount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccount.Location = new System.Drawing.Point(282, 6);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(47, 18);
            this.lblAccount.TabIndex = 14;
            this.lblAccount.Text = "Account";
            this.lblAccount.ThemeName = "VisualStudio2012Dark";
            // 
            // lblOrderNumber
            // 
            this.lblOrderNumber.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOrderNumber.BackColor = System.Drawing.Color.DarkBlue;
            this.lblOrderNumber.Location = new System.Drawing.Point(70, 4);
            this.lblOrderNumber.Name = "lblOrderNumber";
            this.lblOrderNumber.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.lblOrderNumber.Size = new System.Drawing.Size(13, 22);
            this.lblOrderNumber.TabIndex = 1;
            this.lblOrderNumber.Text = "#";
            this.lblOrderNumber.ThemeName = "VisualStudio2012Dark";
            // 
            // lblOrderTag
            // 
            this.lblOrderTag.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblOrderTag.Location = new System.Drawing.Point(27, 14);
            this.lblOrderTag.Name = "lblOrderTag";
            this.lblOrderTag.Size = new System.Drawing.Size(2, 2);
            this.lblOrderTag.TabIndex = 0;
            this.lblOrderTag.ThemeName = "VisualStudio2012Dark";
            // 
            // lblOrderType
            // 
            this.lblOrderType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOrderType.Location = new System.Drawing.Point(89, 6);
            this.lblOrderType.Name = "lblOrderType";
            this.lblOrderType.Size = new System.Drawing.Size(30, 18);
            this.lblOrderType.TabIndex = 12;
            this.lblOrderType.Text = "Type";
            this.lblOrderType.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSymbol
            // 
            this.lblSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSymbol.Location = new System.Drawing.Point(197, 6);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(43, 18);
            this.lblSymbol.TabIndex = 13;
            this.lblSymbol.Text = "Symbol";
            this.lblSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlOrders
            // 
            this.pnlOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrders.HorizontalScrollBarState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
            this.pnlOrders.Location = new System.Drawing.Point(12, 25);
            this.pnlOrders.Name = "pnlOrders";
            // 
            // pnlOrders.PanelContainer
            // 
            this.pnlOrders.PanelContainer.Controls.Add(this.tlpOrders);
            this.pnlOrders.PanelContainer.Size = new System.Drawing.Size(1325, 165);
            this.pnlOrders.Size = new System.Drawing.Size(1327, 167);
            this.pnlOrders.TabIndex = 9;
            this.pnlOrders.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpOrders
            // 
            this.tlpOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpOrders.ColumnCount = 17;
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.401481F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.401481F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.401481F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.731747F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.921586F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.581717F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.151631F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.241849F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.211643F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.981797F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.981797F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 8.991799F));
            this.tlpOrders.Controls.Add(this.lblExpirationDate, 11, 0);
            this.tlpOrders.Controls.Add(this.lblFlags, 10, 0);
            this.tlpOrders.Controls.Add(this.lblLimit, 9, 0);
            this.tlpOrders.Controls.Add(this.lblPrice, 8, 0);
            this.tlpOrders.Controls.Add(this.lblQty, 7, 0);
            this.tlpOrders.Controls.Add(this.lblAccount, 5, 0);
            this.tlpOrders.Controls.Add(this.lblOrderNumber, 1, 0);
            this.tlpOrders.Controls.Add(this.lblOrderTag, 0, 0);
            this.tlpOrders.Controls.Add(this.lblOrderType, 2, 0);
            this.tlpOrders.Controls.Add(this.lblSymbol, 4, 0);
            this.tlpOrders.Location = new System.Drawing.Point(3, 3);
            this.tlpOrders.Name = "tlpOrders";
            this.tlpOrders.RowCount = 2;
            this.tlpOrders.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOrders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrders.Size = new System.Drawing.Size(1322, 154);
            this.tlpOrders.TabIndex = 7;
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel4.Location = new System.Drawing.Point(1237, 3);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(89, 18);
            this.radLabel4.TabIndex = 21;
            this.radLabel4.Text = "Execution Group";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel3.Location = new System.Drawing.Point(1133, 2);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(89, 18);
            this.radLabel3.TabIndex = 21;
            this.radLabel3.Text = "Execution Profile";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel2.Location = new System.Drawing.Point(1038, 3);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(66, 18);
            this.radLabel2.TabIndex = 21;
            this.radLabel2.Text = "SubAccount";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel1.Location = new System.Drawing.Point(950, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(47, 18);
            this.radLabel1.TabIndex = 20;
            this.radLabel1.Text = "Account";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSubmitOrders
            // 
            this.btnSubmitOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSubmitOrders.Location = new System.Drawing.Point(40, 198);
            this.btnSubmitOrders.Name = "btnSubmitOrders";
            this.btnSubmitOrders.Size = new System.Drawing.Size(110, 24);
            this.btnSubmitOrders.TabIndex = 8;
            this.btnSubmitOrders.Text = "Submit Orders";
            this.btnSubmitOrders.ThemeName = "VisualStudio2012Dark";
            this.btnSubmitOrders.Click += new System.EventHandler(this.BtnSubmitOrders_Click);
            // 
            // txtLinkBroker
            // 
            this.txtLinkBroker.Location = new System.Drawing.Point(136, 26);
            this.txtLinkBroker.Name = "txtLinkBroker";
            this.txtLinkBroker.Size = new System.Drawing.Size(125, 24);
            this.txtLinkBroker.TabIndex = 18;
            this.txtLinkBroker.ThemeName = "VisualStudio2012Dark";
            // 
            // txtLinkSymbol
            // 
            this.txtLinkSymbol.Location = new System.Drawing.Point(30, 26);
            this.txtLinkSymbol.Name = "txtLinkSymbol";
            this.txtLinkSymbol.Size = new System.Drawing.Size(100, 24);
            this.txtLinkSymbol.TabIndex = 17;
            this.txtLinkSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlTradingLinkColor
            // 
            this.pnlTradingLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlTradingLinkColor.Location = new System.Drawing.Point(14, 26);
            this.pnlTradingLinkColor.Name = "pnlTradingLinkColor";
            this.pnlTradingLinkColor.ShowBasicColors = true;
            this.pnlTradingLinkColor.ShowCustomColors = true;
            this.pnlTradingLinkColor.ShowProfessionalColors = true;
            this.pnlTradingLinkColor.ShowSystemColors = true;
            this.pnlTradingLinkColor.ShowWebColors = true;
            this.pnlTradingLinkColor.Size = new System.Drawing.Size(10, 21);
            this.pnlTradingLinkColor.TabIndex = 16;
            this.pnlTradingLinkColor.Value = System.Drawing.Color.White;
            this.pnlTradingLinkColor.BackColorChanged += new System.EventHandler(this.PnlTradingLinkColor_BackColorChanged);
            this.pnlTradingLinkColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlTradingLinkColor_MouseClick);
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radGroupBox1.Controls.Add(this.pnlAccountLinkColor);
            this.radGroupBox1.Controls.Add(this.pnlSubAccountLinkColor);
            this.radGroupBox1.Controls.Add(this.pnlProfileLinkColor);
            this.radGroupBox1.Controls.Add(this.pnlGroupLinkColor);
            this.radGroupBox1.Controls.Add(this.btnReset);
            this.radGroupBox1.Controls.Add(this.pnlOrders);
            this.radGroupBox1.Controls.Add(this.btnSubmitOrders);
            this.radGroupBox1.HeaderText = "";
            this.radGroupBox1.Location = new System.Drawing.Point(4, 44);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(1347, 235);
            this.radGroupBox1.TabIndex = 15;
            // 
            // pnlAccountLinkColor
            // 
            this.pnlAccountLinkColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAccountLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlAccountLinkColor.Location = new System.Drawing.Point(926, 11);
            this.pnlAccountLinkColor.Name = "pnlAccountLinkColor";
            this.pnlAccountLinkColor.ShowBasicColors = true;
            this.pnlAccountLinkColor.ShowCustomColors = true;
            this.pnlAccountLinkColor.ShowProfessionalColors = true;
            this.pnlAccountLinkColor.ShowSystemColors = true;
            this.pnlAccountLinkColor.ShowWebColors = true;
            this.pnlAccountLinkColor.Size = new System.Drawing.Size(88, 5);
            this.pnlAccountLinkColor.TabIndex = 21;
            this.pnlAccountLinkColor.Value = System.Drawing.Color.White;
            // 
            // pnlSubAccountLinkColor
            // 
            this.pnlSubAccountLinkColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSubAccountLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlSubAccountLinkColor.Location = new System.Drawing.Point(1020, 11);
            this.pnlSubAccountLinkColor.Name = "pnlSubAccountLinkColor";
            this.pnlSubAccountLinkColor.ShowBasicColors = true;
            this.pnlSubAccountLinkColor.ShowCustomColors = true;
            this.pnlSubAccountLinkColor.ShowProfessionalColors = true;
            this.pnlSubAccountLinkColor.ShowSystemColors = true;
            this.pnlSubAccountLinkColor.ShowWebColors = true;
            this.pnlSubAccountLinkColor.Size = new System.Drawing.Size(103, 5);
            this.pnlSubAccountLinkColor.TabIndex = 22;
            this.pnlSubAccountLinkColor.Value = System.Drawing.Color.White;
            // 
            // pnlProfileLinkColor
            // 
            this.pnlProfileLinkColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProfileLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlProfileLinkColor.Location = new System.Drawing.Point(1129, 11);
            this.pnlProfileLinkColor.Name = "pnlProfileLinkColor";
            this.pnlProfileLinkColor.ShowBasicColors = true;
            this.pnlProfileLinkColor.ShowCustomColors = true;
            this.pnlProfileLinkColor.ShowProfessionalColors = true;
            this.pnlProfileLinkColor.ShowSystemColors = true;
            this.pnlProfileLinkColor.ShowWebColors = true;
            this.pnlProfileLinkColor.Size = new System.Drawing.Size(98, 5);
            this.pnlProfileLinkColor.TabIndex = 23;
            this.pnlProfileLinkColor.Value = System.Drawing.Color.White;
            // 
            // pnlGroupLinkColor
            // 
            this.pnlGroupLinkColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGroupLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlGroupLinkColor.Location = new System.Drawing.Point(1233, 11);
            this.pnlGroupLinkColor.Name = "pnlGroupLinkColor";
            this.pnlGroupLinkColor.ShowBasicColors = true;
            this.pnlGroupLinkColor.ShowCustomColors = true;
            this.pnlGroupLinkColor.ShowProfessionalColors = true;
            this.pnlGroupLinkColor.ShowSystemColors = true;
            this.pnlGroupLinkColor.ShowWebColors = true;
            this.pnlGroupLinkColor.Size = new System.Drawing.Size(102, 5);
            this.pnlGroupLinkColor.TabIndex = 24;
            this.pnlGroupLinkColor.Value = System.Drawing.Color.White;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReset.Location = new System.Drawing.Point(156, 198);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(110, 24);
            this.btnReset.TabIndex = 9;
            this.btnReset.Text = "Reset";
            this.btnReset.ThemeName = "VisualStudio2012Dark";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // cmbAccount
            // 
            this.cmbAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAccount.Location = new System.Drawing.Point(930, 27);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Size = new System.Drawing.Size(88, 24);
            this.cmbAccount.TabIndex = 10;
            this.cmbAccount.ThemeName = "VisualStudio2012Dark";
            this.cmbAccount.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbAccount_SelectedIndexChanged);
            // 
            // mnuColorLinking
            // 
            this.mnuColorLinking.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuRemoveLink});
            // 
            // mnuRemoveLink
            // 
            this.mnuRemoveLink.Name = "mnuRemoveLink";
            this.mnuRemoveLink.Text = "Remove Link";
            this.mnuRemoveLink.Click += new System.EventHandler(this.mnuRemoveLink_Click);
            // 
            // cmbSubAccount
            // 
            this.cmbSubAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSubAccount.Location = new System.Drawing.Point(1025, 27);
            this.cmbSubAccount.Name = "cmbSubAccount";
            this.cmbSubAccount.Size = new System.Drawing.Size(102, 24);
            this.cmbSubAccount.TabIndex = 19;
            this.cmbSubAccount.ThemeName = "VisualStudio2012Dark";
            this.cmbSubAccount.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbSubAccount_SelectedIndexChanged);
            // 
            // cmbProfile
            // 
            this.cmbProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProfile.Location = new System.Drawing.Point(1133, 26);
            this.cmbProfile.Name = "cmbProfile";
            this.cmbProfile.Size = new System.Drawing.Size(98, 24);
            this.cmbProfile.TabIndex = 20;
            this.cmbProfile.ThemeName = "VisualStudio2012Dark";
            this.cmbProfile.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbProfile_SelectedIndexChanged);
            // 
            // cmbGroup
            // 
            this.cmbGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGroup.Location = new System.Drawing.Point(1237, 26);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(102, 24);
            this.cmbGroup.TabIndex = 11;
            this.cmbGroup.ThemeName = "VisualStudio2012Dark";
            this.cmbGroup.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // BaseOrderControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.cmbGroup);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.cmbProfile);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.cmbSubAccount);
            this.Controls.Add(this.cmbAccount);
            this.Controls.Add(this.txtLinkBroker);
            this.Controls.Add(this.txtLinkSymbol);
            this.Controls.Add(this.pnlTradingLinkColor);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.radLabel1);
            this.Name = "BaseOrderControl";
            this.Size = new System.Drawing.Size(1350, 273);
            ((System.ComponentModel.ISupportInitialize)(this.lblExpirationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFlags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOrderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbol)).EndInit();
            this.pnlOrders.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            this.tlpOrders.ResumeLayout(false);
            this.tlpOrders.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubmitOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkBroker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinkSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSubAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadLabel lblExpirationDate;
        private Telerik.WinControls.UI.RadLabel lblFlags;
        private Telerik.WinControls.UI.RadLabel lblLimit;
        private Telerik.WinControls.UI.RadLabel lblPrice;
        private Telerik.WinControls.UI.RadLabel lblQty;
        private Telerik.WinControls.UI.RadLabel lblAccount;
        private Telerik.WinControls.UI.RadLabel lblOrderNumber;
        private Telerik.WinControls.UI.RadLabel lblOrderTag;
        private Telerik.WinControls.UI.RadLabel lblOrderType;
        private Telerik.WinControls.UI.RadLabel lblSymbol;
        private Telerik.WinControls.UI.RadScrollablePanel pnlOrders;
        private System.Windows.Forms.TableLayoutPanel tlpOrders;
        private Telerik.WinControls.UI.RadButton btnSubmitOrders;
        private Telerik.WinControls.UI.RadTextBox txtLinkBroker;
        private Telerik.WinControls.UI.RadTextBox txtLinkSymbol;
        private CutomUI.ctlColorSelector pnlTradingLinkColor;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadContextMenu mnuColorLinking;
        private Telerik.WinControls.UI.RadMenuItem mnuRemoveLink;
        private Telerik.WinControls.UI.RadButton btnReset;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadDropDownList cmbAccount;
        private Telerik.WinControls.UI.RadDropDownList cmbSubAccount;
        private Telerik.WinControls.UI.RadDropDownList cmbProfile;
        private Telerik.WinControls.UI.RadDropDownList cmbGroup;
        private CutomUI.ctlColorSelector pnlAccountLinkColor;
        private CutomUI.ctlColorSelector pnlSubAccountLinkColor;
        private CutomUI.ctlColorSelector pnlProfileLinkColor;
        private CutomUI.ctlColorSelector pnlGroupLinkColor;
    }
}
