namespace M4.M4Components.Portfolio_Panel
{
    partial class ctlTickets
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlTickets));
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.cmbSearchMode = new Telerik.WinControls.UI.RadDropDownList();
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.trvStructure = new CutomUI.CorrectTreeView();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.btnCreateTicket = new Telerik.WinControls.UI.RadButton();
            this.btnAllocationTemplates = new Telerik.WinControls.UI.RadButton();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            this.tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            this.tlpSearch2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPortfolioMasterAccountLink = new Telerik.WinControls.UI.RadButton();
            this.btnExecutionGroupsAndProfiles = new Telerik.WinControls.UI.RadButton();
            this.btnBrokerManager = new Telerik.WinControls.UI.RadButton();
            this.btnATEP = new Telerik.WinControls.UI.RadButton();
            this.btnSuitabilityAndTradeSizesDialog = new Telerik.WinControls.UI.RadButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ctxChartFile = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditTicket = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCopyTicket = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteFile = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxFillGroup = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCreateFill = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxFill = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditFill = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteFill = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxAllocationGroup = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCreateAllocation = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxAllocation = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditAllocation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteAllocation = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxReconciliationGroup = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCreateReconciliation = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxReconciliation = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditReconciliation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteReconciliation = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxViewTradeBlotter = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuViewTradeBlotter = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            this.tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).BeginInit();
            this.tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateTicket)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllocationTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tlpSearch2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPortfolioMasterAccountLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExecutionGroupsAndProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrokerManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnATEP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSuitabilityAndTradeSizesDialog)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.AutoSize = false;
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(156, 0);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(3, 0, 5, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.txtSearch.Size = new System.Drawing.Size(95, 24);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbSearchMode
            // 
            this.cmbSearchMode.AutoSize = false;
            this.cmbSearchMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSearchMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSearchMode.Location = new System.Drawing.Point(259, 0);
            this.cmbSearchMode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cmbSearchMode.Name = "cmbSearchMode";
            this.cmbSearchMode.Size = new System.Drawing.Size(114, 27);
            this.cmbSearchMode.TabIndex = 10;
            // 
            // numFontSize
            // 
            this.numFontSize.AutoSize = false;
            this.numFontSize.DecimalPlaces = 2;
            this.numFontSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numFontSize.Location = new System.Drawing.Point(30, 1);
            this.numFontSize.Margin = new System.Windows.Forms.Padding(0, 1, 3, 3);
            this.numFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.NullableValue = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numFontSize.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numFontSize.Size = new System.Drawing.Size(120, 23);
            this.numFontSize.TabIndex = 1;
            this.numFontSize.TabStop = false;
            this.numFontSize.ThemeName = "VisualStudio2012Dark";
            this.numFontSize.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numFontSize.ValueChanged += new System.EventHandler(this.numFontSize_ValueChanged);
            // 
            // tlpFont_Etc
            // 
            this.tlpFont_Etc.ColumnCount = 4;
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.Controls.Add(this.numFontSize, 1, 0);
            this.tlpFont_Etc.Controls.Add(this.pictureBox1, 0, 0);
            this.tlpFont_Etc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFont_Etc.Location = new System.Drawing.Point(0, 0);
            this.tlpFont_Etc.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFont_Etc.Name = "tlpFont_Etc";
            this.tlpFont_Etc.RowCount = 1;
            this.tlpFont_Etc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.Size = new System.Drawing.Size(153, 27);
            this.tlpFont_Etc.TabIndex = 36;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = global::M4.Properties.Resources.FontSize;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 21);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // trvStructure
            // 
            this.trvStructure.AllowArbitraryItemHeight = true;
            this.trvStructure.CheckBoxes = true;
            this.trvStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvStructure.EnableAnalytics = false;
            this.trvStructure.ItemHeight = 19;
            this.trvStructure.Location = new System.Drawing.Point(3, 80);
            this.trvStructure.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.trvStructure.Name = "trvStructure";
            this.trvStructure.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.trvStructure.ShowNodeToolTips = true;
            this.trvStructure.Size = new System.Drawing.Size(534, 120);
            this.trvStructure.SpacingBetweenNodes = -1;
            this.trvStructure.TabIndex = 0;
            this.trvStructure.NodeMouseDown += new Telerik.WinControls.UI.RadTreeView.TreeViewMouseEventHandler(this.trvStructure_NodeMouseDown_1);
            this.trvStructure.NodeCheckedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvStructure_NodeCheckedChanging);
            this.trvStructure.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.trvPortfolios_CheckedChanged);
            this.trvStructure.NodeExpandedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvStructure_NodeExpandedChanging);
            this.trvStructure.NodeExpandedChanged += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.trvStructure_NodeExpandedChanged);
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 6;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlpSearch.Controls.Add(this.btnCreateTicket, 5, 0);
            this.tlpSearch.Controls.Add(this.btnAllocationTemplates, 4, 0);
            this.tlpSearch.Controls.Add(this.tlpFont_Etc, 0, 0);
            this.tlpSearch.Controls.Add(this.txtSearch, 1, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 3, 0);
            this.tlpSearch.Controls.Add(this.cmbSearchMode, 2, 0);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch.Location = new System.Drawing.Point(0, 3);
            this.tlpSearch.Margin = new System.Windows.Forms.Padding(0, 3, 0, 10);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 1;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.Size = new System.Drawing.Size(540, 27);
            this.tlpSearch.TabIndex = 35;
            this.tlpSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.tlpSearch_Paint);
            // 
            // btnCreateTicket
            // 
            this.btnCreateTicket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCreateTicket.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateTicket.Image")));
            this.btnCreateTicket.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCreateTicket.Location = new System.Drawing.Point(488, 0);
            this.btnCreateTicket.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCreateTicket.Name = "btnCreateTicket";
            this.btnCreateTicket.Size = new System.Drawing.Size(49, 27);
            this.btnCreateTicket.TabIndex = 37;
            this.btnCreateTicket.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCreateTicket.ThemeName = "VisualStudio2012Dark";
            this.btnCreateTicket.Click += new System.EventHandler(this.btnCreateTicket_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCreateTicket.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCreateTicket.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCreateTicket.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCreateTicket.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCreateTicket.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnAllocationTemplates
            // 
            this.btnAllocationTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAllocationTemplates.Image = global::M4.Properties.Resources._14_Import_Templates1;
            this.btnAllocationTemplates.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAllocationTemplates.Location = new System.Drawing.Point(436, 0);
            this.btnAllocationTemplates.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAllocationTemplates.Name = "btnAllocationTemplates";
            this.btnAllocationTemplates.Size = new System.Drawing.Size(49, 27);
            this.btnAllocationTemplates.TabIndex = 9;
            this.btnAllocationTemplates.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAllocationTemplates.ThemeName = "VisualStudio2012Dark";
            this.btnAllocationTemplates.Click += new System.EventHandler(this.btnOpenDialog_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).Image = global::M4.Properties.Resources._14_Import_Templates1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.Location = new System.Drawing.Point(376, 0);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(57, 27);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "     Search";
            this.btnSearch.ThemeName = "VisualStudio2012Dark";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpSearch2, 0, 1);
            this.tlpMain.Controls.Add(this.trvStructure, 0, 2);
            this.tlpMain.Controls.Add(this.tlpSearch, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.MinimumSize = new System.Drawing.Size(380, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(540, 200);
            this.tlpMain.TabIndex = 9;
            // 
            // tlpSearch2
            // 
            this.tlpSearch2.ColumnCount = 6;
            this.tlpSearch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSearch2.Controls.Add(this.btnPortfolioMasterAccountLink, 0, 0);
            this.tlpSearch2.Controls.Add(this.btnExecutionGroupsAndProfiles, 0, 0);
            this.tlpSearch2.Controls.Add(this.btnBrokerManager, 0, 0);
            this.tlpSearch2.Controls.Add(this.btnATEP, 0, 0);
            this.tlpSearch2.Controls.Add(this.btnSuitabilityAndTradeSizesDialog, 1, 0);
            this.tlpSearch2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch2.Location = new System.Drawing.Point(0, 43);
            this.tlpSearch2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 10);
            this.tlpSearch2.Name = "tlpSearch2";
            this.tlpSearch2.RowCount = 1;
            this.tlpSearch2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch2.Size = new System.Drawing.Size(540, 27);
            this.tlpSearch2.TabIndex = 36;
            // 
            // btnPortfolioMasterAccountLink
            // 
            this.btnPortfolioMasterAccountLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPortfolioMasterAccountLink.Image = global::M4.Properties.Resources._9_3_Portfolio_Link;
            this.btnPortfolioMasterAccountLink.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPortfolioMasterAccountLink.Location = new System.Drawing.Point(120, 0);
            this.btnPortfolioMasterAccountLink.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnPortfolioMasterAccountLink.Name = "btnPortfolioMasterAccountLink";
            this.btnPortfolioMasterAccountLink.Size = new System.Drawing.Size(57, 27);
            this.btnPortfolioMasterAccountLink.TabIndex = 40;
            this.btnPortfolioMasterAccountLink.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPortfolioMasterAccountLink.ThemeName = "VisualStudio2012Dark";
            this.btnPortfolioMasterAccountLink.Click += new System.EventHandler(this.btnPortfolioMasterAccountLink_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPortfolioMasterAccountLink.GetChildAt(0))).Image = global::M4.Properties.Resources._9_3_Portfolio_Link;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPortfolioMasterAccountLink.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPortfolioMasterAccountLink.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPortfolioMasterAccountLink.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPortfolioMasterAccountLink.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnExecutionGroupsAndProfiles
            // 
            this.btnExecutionGroupsAndProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExecutionGroupsAndProfiles.Image = global::M4.Properties.Resources._9_4_Execution_Profiles;
            this.btnExecutionGroupsAndProfiles.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExecutionGroupsAndProfiles.Location = new System.Drawing.Point(180, 0);
            this.btnExecutionGroupsAndProfiles.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnExecutionGroupsAndProfiles.Name = "btnExecutionGroupsAndProfiles";
            this.btnExecutionGroupsAndProfiles.Size = new System.Drawing.Size(57, 27);
            this.btnExecutionGroupsAndProfiles.TabIndex = 39;
            this.btnExecutionGroupsAndProfiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExecutionGroupsAndProfiles.ThemeName = "VisualStudio2012Dark";
            this.btnExecutionGroupsAndProfiles.Click += new System.EventHandler(this.btnExecutionGroupsAndProfiles_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnExecutionGroupsAndProfiles.GetChildAt(0))).Image = global::M4.Properties.Resources._9_4_Execution_Profiles;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnExecutionGroupsAndProfiles.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnExecutionGroupsAndProfiles.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnExecutionGroupsAndProfiles.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnExecutionGroupsAndProfiles.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnBrokerManager
            // 
            this.btnBrokerManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBrokerManager.Image = global::M4.Properties.Resources._9_1_Broker_Manager;
            this.btnBrokerManager.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBrokerManager.Location = new System.Drawing.Point(0, 0);
            this.btnBrokerManager.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBrokerManager.Name = "btnBrokerManager";
            this.btnBrokerManager.Size = new System.Drawing.Size(57, 27);
            this.btnBrokerManager.TabIndex = 38;
            this.btnBrokerManager.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBrokerManager.ThemeName = "VisualStudio2012Dark";
            this.btnBrokerManager.Click += new System.EventHandler(this.btnBrokerManager_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnBrokerManager.GetChildAt(0))).Image = global::M4.Properties.Resources._9_1_Broker_Manager;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnBrokerManager.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnBrokerManager.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnBrokerManager.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnBrokerManager.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnATEP
            // 
            this.btnATEP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnATEP.Image = global::M4.Properties.Resources._9_2_ATEP;
            this.btnATEP.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnATEP.Location = new System.Drawing.Point(60, 0);
            this.btnATEP.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnATEP.Name = "btnATEP";
            this.btnATEP.Size = new System.Drawing.Size(57, 27);
            this.btnATEP.TabIndex = 9;
            this.btnATEP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnATEP.ThemeName = "VisualStudio2012Dark";
            this.btnATEP.Click += new System.EventHandler(this.btnATEP_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnATEP.GetChildAt(0))).Image = global::M4.Properties.Resources._9_2_ATEP;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnATEP.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnATEP.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnATEP.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnATEP.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnSuitabilityAndTradeSizesDialog
            // 
            this.btnSuitabilityAndTradeSizesDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSuitabilityAndTradeSizesDialog.Image = global::M4.Properties.Resources._9_5_Suitability_Trade_Sizes_Dialog;
            this.btnSuitabilityAndTradeSizesDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSuitabilityAndTradeSizesDialog.Location = new System.Drawing.Point(240, 0);
            this.btnSuitabilityAndTradeSizesDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSuitabilityAndTradeSizesDialog.Name = "btnSuitabilityAndTradeSizesDialog";
            this.btnSuitabilityAndTradeSizesDialog.Size = new System.Drawing.Size(57, 27);
            this.btnSuitabilityAndTradeSizesDialog.TabIndex = 37;
            this.btnSuitabilityAndTradeSizesDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSuitabilityAndTradeSizesDialog.ThemeName = "VisualStudio2012Dark";
            this.btnSuitabilityAndTradeSizesDialog.Click += new System.EventHandler(this.btnSuitabilityAndTradeSizesDialog_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSuitabilityAndTradeSizesDialog.GetChildAt(0))).Image = global::M4.Properties.Resources._9_5_Suitability_Trade_Sizes_Dialog;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSuitabilityAndTradeSizesDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSuitabilityAndTradeSizesDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSuitabilityAndTradeSizesDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSuitabilityAndTradeSizesDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "add_all_icon_market_lists.png");
            // 
            // ctxChartFile
            // 
            this.ctxChartFile.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditTicket,
            this.mnuCopyTicket,
            this.mnuDeleteFile});
            // 
            // mnuEditTicket
            // 
            this.mnuEditTicket.Image = global::M4.Properties.Resources._5_Edit_Chart_Name;
            this.mnuEditTicket.Name = "mnuEditTicket";
            this.mnuEditTicket.Text = "Edit Ticket";
            this.mnuEditTicket.UseCompatibleTextRendering = false;
            this.mnuEditTicket.Click += new System.EventHandler(this.mnuEditChartName_Click);
            // 
            // mnuCopyTicket
            // 
            this.mnuCopyTicket.Image = global::M4.Properties.Resources._3_Ticket_Create_Copy;
            this.mnuCopyTicket.Name = "mnuCopyTicket";
            this.mnuCopyTicket.Text = "Copy Ticket";
            this.mnuCopyTicket.UseCompatibleTextRendering = false;
            this.mnuCopyTicket.Click += new System.EventHandler(this.mnuCopyTicket_Click);
            // 
            // mnuDeleteFile
            // 
            this.mnuDeleteFile.Image = global::M4.Properties.Resources._6_Delete_Chart;
            this.mnuDeleteFile.Name = "mnuDeleteFile";
            this.mnuDeleteFile.Text = "Delete Ticket";
            this.mnuDeleteFile.UseCompatibleTextRendering = false;
            this.mnuDeleteFile.Click += new System.EventHandler(this.mnuDeleteChart_Click);
            // 
            // ctxFillGroup
            // 
            this.ctxFillGroup.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCreateFill});
            // 
            // mnuCreateFill
            // 
            this.mnuCreateFill.Image = null;
            this.mnuCreateFill.Name = "mnuCreateFill";
            this.mnuCreateFill.Text = "Create Fill";
            this.mnuCreateFill.UseCompatibleTextRendering = false;
            this.mnuCreateFill.Click += new System.EventHandler(this.mnuCreateFill_Click);
            // 
            // ctxFill
            // 
            this.ctxFill.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditFill,
            this.mnuDeleteFill});
            // 
            // mnuEditFill
            // 
            this.mnuEditFill.Image = null;
            this.mnuEditFill.Name = "mnuEditFill";
            this.mnuEditFill.Text = "Edit Fill";
            this.mnuEditFill.UseCompatibleTextRendering = false;
            this.mnuEditFill.Click += new System.EventHandler(this.mnuEditFill_Click);
            // 
            // mnuDeleteFill
            // 
            this.mnuDeleteFill.Name = "mnuDeleteFill";
            this.mnuDeleteFill.Text = "Delete Fill";
            this.mnuDeleteFill.Click += new System.EventHandler(this.mnuDeleteFill_Click);
            // 
            // ctxAllocationGroup
            // 
            this.ctxAllocationGroup.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCreateAllocation});
            // 
            // mnuCreateAllocation
            // 
            this.mnuCreateAllocation.Image = null;
            this.mnuCreateAllocation.Name = "mnuCreateAllocation";
            this.mnuCreateAllocation.Text = "Create Allocation";
            this.mnuCreateAllocation.UseCompatibleTextRendering = false;
            this.mnuCreateAllocation.Click += new System.EventHandler(this.mnuCreateAllocation_Click);
            // 
            // ctxAllocation
            // 
            this.ctxAllocation.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditAllocation,
            this.mnuDeleteAllocation});
            // 
            // mnuEditAllocation
            // 
            this.mnuEditAllocation.Image = null;
            this.mnuEditAllocation.Name = "mnuEditAllocation";
            this.mnuEditAllocation.Text = "Edit Allocation";
            this.mnuEditAllocation.UseCompatibleTextRendering = false;
            this.mnuEditAllocation.Click += new System.EventHandler(this.mnuEditAllocation_Click);
            // 
            // mnuDeleteAllocation
            // 
            this.mnuDeleteAllocation.Name = "mnuDeleteAllocation";
            this.mnuDeleteAllocation.Text = "Delete Allocation";
            this.mnuDeleteAllocation.UseCompatibleTextRendering = false;
            this.mnuDeleteAllocation.Click += new System.EventHandler(this.mnuDeleteAllocation_Click);
            // 
            // ctxReconciliationGroup
            // 
            this.ctxReconciliationGroup.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCreateReconciliation});
            // 
            // mnuCreateReconciliation
            // 
            this.mnuCreateReconciliation.Image = null;
            this.mnuCreateReconciliation.Name = "mnuCreateReconciliation";
            this.mnuCreateReconciliation.Text = "Create Reconciliation";
            this.mnuCreateReconciliation.UseCompatibleTextRendering = false;
            this.mnuCreateReconciliation.Click += new System.EventHandler(this.mnuCreateReconciliation_Click);
            // 
            // ctxReconciliation
            // 
            this.ctxReconciliation.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditReconciliation,
            this.mnuDeleteReconciliation});
            // 
            // mnuEditReconciliation
            // 
            this.mnuEditReconciliation.Image = null;
            this.mnuEditReconciliation.Name = "mnuEditReconciliation";
            this.mnuEditReconciliation.Text = "Read Reconciliation";
            this.mnuEditReconciliation.UseCompatibleTextRendering = false;
            this.mnuEditReconciliation.Click += new System.EventHandler(this.mnuEditReconciliation_Click);
            // 
            // mnuDeleteReconciliation
            // 
            this.mnuDeleteReconciliation.Name = "mnuDeleteReconciliation";
            this.mnuDeleteReconciliation.Text = "Delete Reconciliation";
            this.mnuDeleteReconciliation.UseCompatibleTextRendering = false;
            this.mnuDeleteReconciliation.Click += new System.EventHandler(this.mnuDeleteReconcoliation_Click);
            // 
            // ctxViewTradeBlotter
            // 
            this.ctxViewTradeBlotter.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuViewTradeBlotter});
            // 
            // mnuViewTradeBlotter
            // 
            this.mnuViewTradeBlotter.Name = "mnuViewTradeBlotter";
            this.mnuViewTradeBlotter.Text = "View Trade Blotter";
            this.mnuViewTradeBlotter.UseCompatibleTextRendering = false;
            this.mnuViewTradeBlotter.Click += new System.EventHandler(this.mnuViewTradeBlotter_Click);
            // 
            // ctlTickets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "ctlTickets";
            this.Size = new System.Drawing.Size(540, 200);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            this.tlpFont_Etc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCreateTicket)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllocationTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpSearch2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPortfolioMasterAccountLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExecutionGroupsAndProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrokerManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnATEP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSuitabilityAndTradeSizesDialog)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadTextBox txtSearch;
        private Telerik.WinControls.UI.RadButton btnSearch;
        private Telerik.WinControls.UI.RadDropDownList cmbSearchMode;
        private Telerik.WinControls.UI.RadSpinEditor numFontSize;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TableLayoutPanel tlpFont_Etc;
        private CutomUI.CorrectTreeView trvStructure;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private CutomUI.NoScrollOnFocusTableLayoutPanel tlpMain;
        private System.Windows.Forms.ImageList imageList1;
        private Telerik.WinControls.UI.RadContextMenu ctxChartFile;
        private Telerik.WinControls.UI.RadMenuItem mnuEditTicket;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteFile;
        private Telerik.WinControls.UI.RadButton btnAllocationTemplates;
        private Telerik.WinControls.UI.RadButton btnCreateTicket;
        private Telerik.WinControls.UI.RadContextMenu ctxFillGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateFill;
        private Telerik.WinControls.UI.RadContextMenu ctxFill;
        private Telerik.WinControls.UI.RadMenuItem mnuEditFill;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteFill;
        private Telerik.WinControls.UI.RadContextMenu ctxAllocationGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateAllocation;
        private Telerik.WinControls.UI.RadContextMenu ctxAllocation;
        private Telerik.WinControls.UI.RadMenuItem mnuEditAllocation;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteAllocation;
        private Telerik.WinControls.UI.RadContextMenu ctxReconciliationGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateReconciliation;
        private Telerik.WinControls.UI.RadContextMenu ctxReconciliation;
        private Telerik.WinControls.UI.RadMenuItem mnuEditReconciliation;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteReconciliation;
        private Telerik.WinControls.UI.RadContextMenu ctxViewTradeBlotter;
        private Telerik.WinControls.UI.RadMenuItem mnuViewTradeBlotter;
        private Telerik.WinControls.UI.RadMenuItem mnuCopyTicket;
        private System.Windows.Forms.TableLayoutPanel tlpSearch2;
        private Telerik.WinControls.UI.RadButton btnSuitabilityAndTradeSizesDialog;
        private Telerik.WinControls.UI.RadButton btnATEP;
        private Telerik.WinControls.UI.RadButton btnPortfolioMasterAccountLink;
        private Telerik.WinControls.UI.RadButton btnExecutionGroupsAndProfiles;
        private Telerik.WinControls.UI.RadButton btnBrokerManager;
    }
}
