namespace M4.Trading.Forms.TalnetorSD
{
    public partial class TalnetorSuitabilityDialog : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem8 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem9 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TalnetorSuitabilityDialog));
            Telerik.WinControls.UI.RadListDataItem radListDataItem10 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem11 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem12 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem13 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem14 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem15 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem16 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem17 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem18 = new Telerik.WinControls.UI.RadListDataItem();
            this.picLogoSymbol = new System.Windows.Forms.PictureBox();
            this.cmbFeeds = new Telerik.WinControls.UI.RadDropDownList();
            this.ddlGroup = new Telerik.WinControls.UI.RadDropDownList();
            this.numSeconds = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.pnlOrders = new Telerik.WinControls.UI.RadScrollablePanel();
            this.grdSearch = new Telerik.WinControls.UI.RadGridView();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.lblSymbol = new Telerik.WinControls.UI.RadLabel();
            this.chkbxSymbolLast = new Telerik.WinControls.UI.RadCheckBox();
            this.chkbxMultiplier = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.cmbCurrency = new Telerik.WinControls.UI.RadDropDownList();
            this.numSymbolLast = new Telerik.WinControls.UI.RadSpinEditor();
            this.chkbxTranslation = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.ddlRICName = new Telerik.WinControls.UI.RadDropDownList();
            this.lblProfile = new Telerik.WinControls.UI.RadLabel();
            this.btnIBR = new Telerik.WinControls.UI.RadButton();
            this.btnProfile = new Telerik.WinControls.UI.RadButton();
            this.btnAllocation = new Telerik.WinControls.UI.RadButton();
            this.lblAllocation = new Telerik.WinControls.UI.RadLabel();
            this.btnExportExcel = new Telerik.WinControls.UI.RadButton();
            this.cmbFilter = new Telerik.WinControls.UI.RadDropDownList();
            this.btnRefreshHoldings = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.segmentedRingWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement();
            this.btnRunOn = new Telerik.WinControls.UI.RadButton();
            this.txtCalendarRunOn = new M4.Trading.Forms.SearchTextBox();
            this.chkbxPriceSync = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.txtCalendarRefreshHoldings = new M4.Trading.Forms.SearchTextBox();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.btnSYNEVEL = new Telerik.WinControls.UI.RadButton();
            this.lblSYNEVEL = new Telerik.WinControls.UI.RadLabel();
            this.btnFullXLExport = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).BeginInit();
            this.pnlOrders.PanelContainer.SuspendLayout();
            this.pnlOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSearch.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxSymbolLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSymbolLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxTranslation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlRICName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfile)).BeginInit();
            this.lblProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnIBR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAllocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefreshHoldings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRunOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalendarRunOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxPriceSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalendarRefreshHoldings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSYNEVEL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSYNEVEL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFullXLExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // picLogoSymbol
            // 
            this.picLogoSymbol.Location = new System.Drawing.Point(1040, 10);
            this.picLogoSymbol.Name = "picLogoSymbol";
            this.picLogoSymbol.Size = new System.Drawing.Size(125, 24);
            this.picLogoSymbol.TabIndex = 21;
            this.picLogoSymbol.TabStop = false;
            // 
            // cmbFeeds
            // 
            this.cmbFeeds.AutoSize = false;
            this.cmbFeeds.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbFeeds.Location = new System.Drawing.Point(890, 10);
            this.cmbFeeds.Name = "cmbFeeds";
            this.cmbFeeds.NullText = "All Currencies";
            this.cmbFeeds.Size = new System.Drawing.Size(144, 24);
            this.cmbFeeds.TabIndex = 20;
            this.cmbFeeds.ThemeName = "VisualStudio2012Dark";
            // 
            // ddlGroup
            // 
            this.ddlGroup.AutoSize = false;
            this.ddlGroup.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Account";
            radListDataItem2.Text = "Portfolio Manager ";
            radListDataItem3.Text = "Portfolio";
            radListDataItem4.Text = "Group Relationship";
            radListDataItem5.Text = "Relationship";
            radListDataItem6.Text = "Client";
            radListDataItem7.Text = "Client Type";
            radListDataItem8.Text = "Account Type";
            radListDataItem9.Text = "Custodian Code";
            this.ddlGroup.Items.Add(radListDataItem1);
            this.ddlGroup.Items.Add(radListDataItem2);
            this.ddlGroup.Items.Add(radListDataItem3);
            this.ddlGroup.Items.Add(radListDataItem4);
            this.ddlGroup.Items.Add(radListDataItem5);
            this.ddlGroup.Items.Add(radListDataItem6);
            this.ddlGroup.Items.Add(radListDataItem7);
            this.ddlGroup.Items.Add(radListDataItem8);
            this.ddlGroup.Items.Add(radListDataItem9);
            this.ddlGroup.Location = new System.Drawing.Point(12, 6);
            this.ddlGroup.Name = "ddlGroup";
            this.ddlGroup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ddlGroup.Size = new System.Drawing.Size(144, 24);
            this.ddlGroup.TabIndex = 23;
            this.ddlGroup.ThemeName = "VisualStudio2012Dark";
            // 
            // numSeconds
            // 
            this.numSeconds.Location = new System.Drawing.Point(841, 10);
            this.numSeconds.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSeconds.Name = "numSeconds";
            this.numSeconds.NullableValue = ((decimal?)(new decimal(new int[] {
            5,
            0,
            0,
            0})));
            this.numSeconds.Size = new System.Drawing.Size(43, 20);
            this.numSeconds.TabIndex = 24;
            this.numSeconds.TabStop = false;
            this.numSeconds.ThemeName = "VisualStudio2012Dark";
            this.numSeconds.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numSeconds.ValueChanged += new System.EventHandler(this.numSeconds_ValueChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(740, 38);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(43, 17);
            this.radLabel2.TabIndex = 31;
            this.radLabel2.Text = "<html><span style=\"font-size: 8pt\">Seconds</span></html>";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlOrders
            // 
            this.pnlOrders.AllowAutomaticScrollToControl = false;
            this.pnlOrders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlOrders.PanelContainer.Controls.Add(this.grdSearch);
            this.pnlOrders.PanelContainer.Controls.Add(this.grdInstruments);
            this.pnlOrders.PanelContainer.Size = new System.Drawing.Size(1906, 471);
            this.pnlOrders.Location = new System.Drawing.Point(12, 85);
            this.pnlOrders.Name = "pnlOrders";
            this.pnlOrders.Size = new System.Drawing.Size(1908, 490);
            this.pnlOrders.TabIndex = 32;
            this.pnlOrders.ThemeName = "VisualStudio2012Dark";
            // 
            // grdSearch
            // 
            this.grdSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;

            this.grdSearch.Location = new System.Drawing.Point(0, 9);
            // 
            // grdSearch
            // 
            this.grdSearch.MasterTemplate.AllowAddNewRow = false;
            this.grdSearch.MasterTemplate.AllowCellContextMenu = false;
            this.grdSearch.MasterTemplate.AllowColumnChooser = false;
            this.grdSearch.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdSearch.MasterTemplate.AllowDeleteRow = false;
            this.grdSearch.MasterTemplate.AllowDragToGroup = false;
            this.grdSearch.MasterTemplate.AutoGenerateColumns = false;
            this.grdSearch.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdSearch.MasterTemplate.EnableGrouping = false;
            this.grdSearch.MasterTemplate.EnableSorting = false;
            this.grdSearch.MasterTemplate.ShowFilteringRow = false;
            this.grdSearch.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdSearch.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdSearch.MaximumSize = new System.Drawing.Size(2782, 48);
            this.grdSearch.MinimumSize = new System.Drawing.Size(2782, 48);
            this.grdSearch.Name = "grdSearch";
            this.grdSearch.RootElement.MaxSize = new System.Drawing.Size(2782, 48);
            this.grdSearch.RootElement.MinSize = new System.Drawing.Size(2782, 48);
            this.grdSearch.ShowCellErrors = false;
            this.grdSearch.ShowGroupPanel = false;
            this.grdSearch.ShowGroupPanelScrollbars = false;
            this.grdSearch.ShowRowErrors = false;
            this.grdSearch.Size = new System.Drawing.Size(2782, 48);
            this.grdSearch.TabIndex = 47;
            this.grdSearch.ThemeName = "VisualStudio2012Dark";
            this.grdSearch.VirtualMode = true;
            this.grdSearch.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdSearch_ViewCellFormatting);
            this.grdSearch.CellValueNeeded += new Telerik.WinControls.UI.GridViewCellValueEventHandler(this.grdSearch_CellValueNeeded);
            this.grdSearch.CellValuePushed += new Telerik.WinControls.UI.GridViewCellValueEventHandler(this.grdSearch_CellValuePushed);
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;

            this.grdInstruments.Location = new System.Drawing.Point(0, 63);

            // 
            // grdInstruments
            // 
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.EnableSorting = false;
            this.grdInstruments.MasterTemplate.ShowFilteringRow = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(2782, 408);
            this.grdInstruments.TabIndex = 2;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdInstruments_ViewCellFormatting);
            this.grdInstruments.Click += new System.EventHandler(this.grdInstruments_Click);
            // 
            // lblSymbol
            // 
            this.lblSymbol.Location = new System.Drawing.Point(1459, 12);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(63, 18);
            this.lblSymbol.TabIndex = 33;
            this.lblSymbol.Text = "SymbolLast";
            this.lblSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxSymbolLast
            // 
            this.chkbxSymbolLast.Location = new System.Drawing.Point(1540, 12);
            this.chkbxSymbolLast.Name = "chkbxSymbolLast";
            this.chkbxSymbolLast.Size = new System.Drawing.Size(15, 15);
            this.chkbxSymbolLast.TabIndex = 35;
            this.chkbxSymbolLast.ThemeName = "VisualStudio2012Dark";
            this.chkbxSymbolLast.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxSymbolLast_ToggleStateChanged);
            // 
            // chkbxMultiplier
            // 
            this.chkbxMultiplier.Location = new System.Drawing.Point(1668, 12);
            this.chkbxMultiplier.Name = "chkbxMultiplier";
            this.chkbxMultiplier.Size = new System.Drawing.Size(15, 15);
            this.chkbxMultiplier.TabIndex = 36;
            this.chkbxMultiplier.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(1692, 14);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(54, 18);
            this.radLabel1.TabIndex = 37;
            this.radLabel1.Text = "Multiplier";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.AutoSize = false;
            this.cmbCurrency.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbCurrency.Location = new System.Drawing.Point(1752, 9);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.NullText = "All Currencies";
            this.cmbCurrency.Size = new System.Drawing.Size(50, 24);
            this.cmbCurrency.TabIndex = 38;
            this.cmbCurrency.ThemeName = "VisualStudio2012Dark";
            this.cmbCurrency.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbCurrency_SelectedIndexChanged);
            // 
            // numSymbolLast
            // 
            this.numSymbolLast.DecimalPlaces = 3;
            this.numSymbolLast.Location = new System.Drawing.Point(1564, 6);
            this.numSymbolLast.Name = "numSymbolLast";
            this.numSymbolLast.Size = new System.Drawing.Size(98, 20);
            this.numSymbolLast.TabIndex = 39;
            this.numSymbolLast.TabStop = false;
            this.numSymbolLast.ThemeName = "VisualStudio2012Dark";
            this.numSymbolLast.ThousandsSeparator = true;
            // 
            // chkbxTranslation
            // 
            this.chkbxTranslation.Enabled = false;
            this.chkbxTranslation.Location = new System.Drawing.Point(740, 61);
            this.chkbxTranslation.Name = "chkbxTranslation";
            this.chkbxTranslation.Size = new System.Drawing.Size(15, 15);
            this.chkbxTranslation.TabIndex = 40;
            this.chkbxTranslation.ThemeName = "VisualStudio2012Dark";
            this.chkbxTranslation.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxTranslation_ToggleStateChanged);
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(764, 62);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(116, 18);
            this.radLabel3.TabIndex = 41;
            this.radLabel3.Text = "Automatic Translation";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // ddlRICName
            // 
            this.ddlRICName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.ddlRICName.AutoSize = false;
            this.ddlRICName.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
            this.ddlRICName.Location = new System.Drawing.Point(1171, 11);
            this.ddlRICName.Name = "ddlRICName";
            this.ddlRICName.Size = new System.Drawing.Size(282, 24);
            this.ddlRICName.TabIndex = 42;
            this.ddlRICName.ThemeName = "VisualStudio2012Dark";
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = false;
            this.lblProfile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(0)))), ((int)(((byte)(66)))));
            this.lblProfile.Controls.Add(this.btnIBR);
            this.lblProfile.ForeColor = System.Drawing.Color.White;
            this.lblProfile.Location = new System.Drawing.Point(276, 4);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(179, 25);
            this.lblProfile.TabIndex = 43;
            this.lblProfile.Text = "<html><span style=\"font-size: 8pt\"><strong>IBR: 0</strong></span></html>";
            // 
            // btnIBR
            // 
            this.btnIBR.BackColor = System.Drawing.Color.White;
            this.btnIBR.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnIBR.ForeColor = System.Drawing.Color.Black;
            this.btnIBR.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIBR.Location = new System.Drawing.Point(129, 0);
            this.btnIBR.Name = "btnIBR";
            this.btnIBR.Size = new System.Drawing.Size(50, 28);
            this.btnIBR.TabIndex = 59;
            this.btnIBR.Text = "<html><strong><span style=\"font-size: 7pt\">SCV Allocation</span></strong></html>";
            this.btnIBR.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnIBR.TextWrap = true;
            this.btnIBR.Click += new System.EventHandler(this.btnIBR_Click);
            // 
            // btnProfile
            // 
            this.btnProfile.BackColor = System.Drawing.Color.White;
            this.btnProfile.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnProfile.ForeColor = System.Drawing.Color.Black;
            this.btnProfile.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnProfile.Location = new System.Drawing.Point(356, 2);
            this.btnProfile.Name = "btnProfile";
            this.btnProfile.Size = new System.Drawing.Size(43, 28);
            this.btnProfile.TabIndex = 44;
            this.btnProfile.Text = "<html><strong><span style=\"font-size: 7pt\">XML Profile</span></strong></html>";
            this.btnProfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnProfile.TextWrap = true;
            this.btnProfile.Click += new System.EventHandler(this.btnProfile_Click);
            // 
            // btnAllocation
            // 
            this.btnAllocation.BackColor = System.Drawing.Color.White;
            this.btnAllocation.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnAllocation.ForeColor = System.Drawing.Color.Black;
            this.btnAllocation.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAllocation.Location = new System.Drawing.Point(549, 4);
            this.btnAllocation.Name = "btnAllocation";
            this.btnAllocation.Size = new System.Drawing.Size(91, 24);
            this.btnAllocation.TabIndex = 46;
            this.btnAllocation.Text = "<html><strong>SCV Allocation</strong></html>";
            this.btnAllocation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAllocation.Click += new System.EventHandler(this.btnAllocation_Click);
            // 
            // lblAllocation
            // 
            this.lblAllocation.AutoSize = false;
            this.lblAllocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblAllocation.ForeColor = System.Drawing.Color.White;
            this.lblAllocation.Location = new System.Drawing.Point(461, 4);
            this.lblAllocation.Name = "lblAllocation";
            this.lblAllocation.Size = new System.Drawing.Size(179, 25);
            this.lblAllocation.TabIndex = 45;
            this.lblAllocation.Text = "<html><span style=\"font-size: 8pt\"><strong>FCC: 0</strong></span></html>";
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.Location = new System.Drawing.Point(301, 47);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(101, 24);
            this.btnExportExcel.TabIndex = 47;
            this.btnExportExcel.Text = "Export Excel";
            this.btnExportExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExportExcel.ThemeName = "VisualStudio2012Dark";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // cmbFilter
            // 
            this.cmbFilter.AutoSize = false;
            this.cmbFilter.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem10.Text = "Account";
            radListDataItem11.Text = "Portfolio Manager ";
            radListDataItem12.Text = "Account number";
            radListDataItem13.Text = "Group Relationship";
            radListDataItem14.Text = "Relationship";
            radListDataItem15.Text = "Client";
            radListDataItem16.Text = "Client Type";
            radListDataItem17.Text = "Account Type";
            radListDataItem18.Text = "Custodian Code";
            this.cmbFilter.Items.Add(radListDataItem10);
            this.cmbFilter.Items.Add(radListDataItem11);
            this.cmbFilter.Items.Add(radListDataItem12);
            this.cmbFilter.Items.Add(radListDataItem13);
            this.cmbFilter.Items.Add(radListDataItem14);
            this.cmbFilter.Items.Add(radListDataItem15);
            this.cmbFilter.Items.Add(radListDataItem16);
            this.cmbFilter.Items.Add(radListDataItem17);
            this.cmbFilter.Items.Add(radListDataItem18);
            this.cmbFilter.Location = new System.Drawing.Point(1675, 45);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbFilter.Size = new System.Drawing.Size(244, 24);
            this.cmbFilter.TabIndex = 48;
            this.cmbFilter.ThemeName = "VisualStudio2012Dark";
            this.cmbFilter.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbFilter_SelectedIndexChanged);
            // 
            // btnRefreshHoldings
            // 
            this.btnRefreshHoldings.Location = new System.Drawing.Point(408, 48);
            this.btnRefreshHoldings.Name = "btnRefreshHoldings";
            this.btnRefreshHoldings.Size = new System.Drawing.Size(101, 24);
            this.btnRefreshHoldings.TabIndex = 49;
            this.btnRefreshHoldings.Text = "Refresh Holdings";
            this.btnRefreshHoldings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefreshHoldings.ThemeName = "VisualStudio2012Dark";
            this.btnRefreshHoldings.Click += new System.EventHandler(this.btnRefreshHoldings_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.BackColor = System.Drawing.Color.Transparent;
            this.radWaitingBar1.Location = new System.Drawing.Point(667, 40);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(48, 49);
            this.radWaitingBar1.TabIndex = 50;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.Visible = false;
            this.radWaitingBar1.WaitingIndicators.Add(this.segmentedRingWaitingBarIndicatorElement2);
            this.radWaitingBar1.WaitingSpeed = 20;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.SegmentedRing2;
            // 
            // segmentedRingWaitingBarIndicatorElement2
            // 
            this.segmentedRingWaitingBarIndicatorElement2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.segmentedRingWaitingBarIndicatorElement2.Name = "segmentedRingWaitingBarIndicatorElement2";
            this.segmentedRingWaitingBarIndicatorElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.segmentedRingWaitingBarIndicatorElement2.UseCompatibleTextRendering = false;
            // 
            // btnRunOn
            // 
            this.btnRunOn.Location = new System.Drawing.Point(12, 45);
            this.btnRunOn.Name = "btnRunOn";
            this.btnRunOn.Size = new System.Drawing.Size(44, 24);
            this.btnRunOn.TabIndex = 51;
            this.btnRunOn.Text = "Run On";
            this.btnRunOn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRunOn.ThemeName = "VisualStudio2012Dark";
            this.btnRunOn.Click += new System.EventHandler(this.btnRunOn_Click);
            // 
            // txtCalendarRunOn
            // 
            this.txtCalendarRunOn.Location = new System.Drawing.Point(62, 47);
            this.txtCalendarRunOn.Name = "txtCalendarRunOn";
            this.txtCalendarRunOn.Size = new System.Drawing.Size(146, 20);
            this.txtCalendarRunOn.TabIndex = 52;
            this.txtCalendarRunOn.ThemeName = "VisualStudio2012Dark";
            this.txtCalendarRunOn.Search += new System.EventHandler<M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs>(this.txtCalendarRunOn_Search);
            // 
            // chkbxPriceSync
            // 
            this.chkbxPriceSync.Location = new System.Drawing.Point(214, 51);
            this.chkbxPriceSync.Name = "chkbxPriceSync";
            this.chkbxPriceSync.Size = new System.Drawing.Size(15, 15);
            this.chkbxPriceSync.TabIndex = 53;
            this.chkbxPriceSync.ThemeName = "VisualStudio2012Dark";
            this.chkbxPriceSync.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxPriceSync_ToggleStateChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(238, 51);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(57, 18);
            this.radLabel4.TabIndex = 54;
            this.radLabel4.Text = "Price Sync";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // txtCalendarRefreshHoldings
            // 
            this.txtCalendarRefreshHoldings.Location = new System.Drawing.Point(515, 47);
            this.txtCalendarRefreshHoldings.Name = "txtCalendarRefreshHoldings";
            this.txtCalendarRefreshHoldings.Size = new System.Drawing.Size(146, 20);
            this.txtCalendarRefreshHoldings.TabIndex = 55;
            this.txtCalendarRefreshHoldings.ThemeName = "VisualStudio2012Dark";
            this.txtCalendarRefreshHoldings.Search += new System.EventHandler<M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs>(this.txtCalendarRefreshHoldings_Search);
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(1808, 12);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(91, 18);
            this.radLabel5.TabIndex = 56;
            this.radLabel5.Text = "Symbol Currency";
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSYNEVEL
            // 
            this.btnSYNEVEL.BackColor = System.Drawing.Color.White;
            this.btnSYNEVEL.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnSYNEVEL.ForeColor = System.Drawing.Color.Black;
            this.btnSYNEVEL.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSYNEVEL.Location = new System.Drawing.Point(734, 6);
            this.btnSYNEVEL.Name = "btnSYNEVEL";
            this.btnSYNEVEL.Size = new System.Drawing.Size(91, 24);
            this.btnSYNEVEL.TabIndex = 58;
            this.btnSYNEVEL.Text = "<html><strong>SCV Allocation</strong></html>";
            this.btnSYNEVEL.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSYNEVEL.Click += new System.EventHandler(this.btnSYNEVEL_Click);
            // 
            // lblSYNEVEL
            // 
            this.lblSYNEVEL.AutoSize = false;
            this.lblSYNEVEL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(125)))));
            this.lblSYNEVEL.ForeColor = System.Drawing.Color.White;
            this.lblSYNEVEL.Location = new System.Drawing.Point(646, 6);
            this.lblSYNEVEL.Name = "lblSYNEVEL";
            this.lblSYNEVEL.Size = new System.Drawing.Size(179, 25);
            this.lblSYNEVEL.TabIndex = 57;
            this.lblSYNEVEL.Text = "<html><span style=\"font-size: 8pt\"><strong>SYNEVEL: 0</strong></span></html>";
            // 
            // btnFullXLExport
            // 
            this.btnFullXLExport.Image = ((System.Drawing.Image)(resources.GetObject("btnFullXLExport.Image")));
            this.btnFullXLExport.Location = new System.Drawing.Point(169, 4);
            this.btnFullXLExport.Name = "btnFullXLExport";
            this.btnFullXLExport.Size = new System.Drawing.Size(101, 24);
            this.btnFullXLExport.TabIndex = 59;
            this.btnFullXLExport.Text = "Full XL Export";
            this.btnFullXLExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFullXLExport.ThemeName = "VisualStudio2012Dark";
            this.btnFullXLExport.Click += new System.EventHandler(this.btnFullXLExport_Click);
            // 
            // TalnetorSuitabilityDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1932, 587);
            this.Controls.Add(this.btnFullXLExport);
            this.Controls.Add(this.btnProfile);
            this.Controls.Add(this.btnSYNEVEL);
            this.Controls.Add(this.lblSYNEVEL);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.txtCalendarRefreshHoldings);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.chkbxPriceSync);
            this.Controls.Add(this.txtCalendarRunOn);
            this.Controls.Add(this.btnRunOn);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.btnRefreshHoldings);
            this.Controls.Add(this.cmbFilter);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.btnAllocation);
            this.Controls.Add(this.lblAllocation);
            this.Controls.Add(this.lblProfile);
            this.Controls.Add(this.ddlRICName);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.chkbxTranslation);
            this.Controls.Add(this.numSymbolLast);
            this.Controls.Add(this.cmbCurrency);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.chkbxMultiplier);
            this.Controls.Add(this.chkbxSymbolLast);
            this.Controls.Add(this.lblSymbol);
            this.Controls.Add(this.pnlOrders);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.numSeconds);
            this.Controls.Add(this.ddlGroup);
            this.Controls.Add(this.picLogoSymbol);
            this.Controls.Add(this.cmbFeeds);
            this.Name = "TalnetorSuitabilityDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "м";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            this.pnlOrders.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSearch.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxSymbolLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSymbolLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxTranslation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlRICName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfile)).EndInit();
            this.lblProfile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnIBR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAllocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefreshHoldings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRunOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalendarRunOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxPriceSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalendarRefreshHoldings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSYNEVEL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSYNEVEL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFullXLExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
