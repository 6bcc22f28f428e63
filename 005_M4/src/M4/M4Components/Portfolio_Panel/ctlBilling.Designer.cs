namespace M4.M4Components.Portfolio_Panel
{
    partial class ctlBilling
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlBilling));
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.cmbSearchMode = new Telerik.WinControls.UI.RadDropDownList();
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.trvStructure = new CutomUI.CorrectTreeView();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.btnPerformanceFeeDialog = new Telerik.WinControls.UI.RadButton();
            this.btnAccountFeeCalculation = new Telerik.WinControls.UI.RadButton();
            this.btnSalesTaxDialog = new Telerik.WinControls.UI.RadButton();
            this.btnUploadData = new Telerik.WinControls.UI.RadButton();
            this.btnFeeSplitsSetup = new Telerik.WinControls.UI.RadButton();
            this.btnSettlersSetup = new Telerik.WinControls.UI.RadButton();
            this.btnStakeHoldersSetup = new Telerik.WinControls.UI.RadButton();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            this.btnFeeSplitsReportDialog = new Telerik.WinControls.UI.RadButton();
            this.tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ctxChartFile = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditAccountFeeCalculation = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteAccountFeeCalculation = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxPerformanceFee = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditPerformanceFee = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeletePerformanceFee = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxCreateCRM2Report = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCreateCRM2Report = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxFullReport = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCreateStatement = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteCRM2Report = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditCRM2Report = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxEditFee = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditFee = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            this.tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).BeginInit();
            this.tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPerformanceFeeDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccountFeeCalculation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSalesTaxDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUploadData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFeeSplitsSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSettlersSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStakeHoldersSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFeeSplitsReportDialog)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.AutoSize = false;
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(83, 0);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(3, 0, 5, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.txtSearch.Size = new System.Drawing.Size(92, 24);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbSearchMode
            // 
            this.cmbSearchMode.AutoSize = false;
            this.cmbSearchMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSearchMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSearchMode.Location = new System.Drawing.Point(183, 0);
            this.cmbSearchMode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cmbSearchMode.Name = "cmbSearchMode";
            this.cmbSearchMode.Size = new System.Drawing.Size(54, 27);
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
            this.numFontSize.Size = new System.Drawing.Size(47, 23);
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
            this.tlpFont_Etc.Size = new System.Drawing.Size(80, 27);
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
            this.trvStructure.Location = new System.Drawing.Point(3, 40);
            this.trvStructure.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.trvStructure.Name = "trvStructure";
            this.trvStructure.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.trvStructure.ShowNodeToolTips = true;
            this.trvStructure.Size = new System.Drawing.Size(534, 167);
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
            this.tlpSearch.ColumnCount = 12;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSearch.Controls.Add(this.btnPerformanceFeeDialog, 10, 0);
            this.tlpSearch.Controls.Add(this.btnAccountFeeCalculation, 9, 0);
            this.tlpSearch.Controls.Add(this.btnSalesTaxDialog, 7, 0);
            this.tlpSearch.Controls.Add(this.btnUploadData, 7, 0);
            this.tlpSearch.Controls.Add(this.btnFeeSplitsSetup, 6, 0);
            this.tlpSearch.Controls.Add(this.btnSettlersSetup, 5, 0);
            this.tlpSearch.Controls.Add(this.btnStakeHoldersSetup, 4, 0);
            this.tlpSearch.Controls.Add(this.tlpFont_Etc, 0, 0);
            this.tlpSearch.Controls.Add(this.txtSearch, 1, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 3, 0);
            this.tlpSearch.Controls.Add(this.cmbSearchMode, 2, 0);
            this.tlpSearch.Controls.Add(this.btnFeeSplitsReportDialog, 11, 0);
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
            // btnPerformanceFeeDialog
            // 
            this.btnPerformanceFeeDialog.Image = global::M4.Properties.Resources.feesplitscommissions;
            this.btnPerformanceFeeDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPerformanceFeeDialog.Location = new System.Drawing.Point(480, 0);
            this.btnPerformanceFeeDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnPerformanceFeeDialog.Name = "btnPerformanceFeeDialog";
            this.btnPerformanceFeeDialog.Size = new System.Drawing.Size(24, 27);
            this.btnPerformanceFeeDialog.TabIndex = 41;
            this.btnPerformanceFeeDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPerformanceFeeDialog.ThemeName = "VisualStudio2012Dark";
            this.btnPerformanceFeeDialog.Click += new System.EventHandler(this.btnPerformanceFeeDialog_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPerformanceFeeDialog.GetChildAt(0))).Image = global::M4.Properties.Resources.feesplitscommissions;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPerformanceFeeDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPerformanceFeeDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPerformanceFeeDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPerformanceFeeDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnAccountFeeCalculation
            // 
            this.btnAccountFeeCalculation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAccountFeeCalculation.Image = global::M4.Properties.Resources.account_fees;
            this.btnAccountFeeCalculation.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccountFeeCalculation.Location = new System.Drawing.Point(450, 0);
            this.btnAccountFeeCalculation.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAccountFeeCalculation.Name = "btnAccountFeeCalculation";
            this.btnAccountFeeCalculation.Size = new System.Drawing.Size(27, 27);
            this.btnAccountFeeCalculation.TabIndex = 39;
            this.btnAccountFeeCalculation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAccountFeeCalculation.ThemeName = "VisualStudio2012Dark";
            this.btnAccountFeeCalculation.Click += new System.EventHandler(this.btnAccountFeeCalculation_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAccountFeeCalculation.GetChildAt(0))).Image = global::M4.Properties.Resources.account_fees;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAccountFeeCalculation.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAccountFeeCalculation.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAccountFeeCalculation.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAccountFeeCalculation.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnSalesTaxDialog
            // 
            this.btnSalesTaxDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSalesTaxDialog.Image = global::M4.Properties.Resources.salestax;
            this.btnSalesTaxDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSalesTaxDialog.Location = new System.Drawing.Point(390, 0);
            this.btnSalesTaxDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSalesTaxDialog.Name = "btnSalesTaxDialog";
            this.btnSalesTaxDialog.Size = new System.Drawing.Size(27, 27);
            this.btnSalesTaxDialog.TabIndex = 38;
            this.btnSalesTaxDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSalesTaxDialog.ThemeName = "VisualStudio2012Dark";
            this.btnSalesTaxDialog.Click += new System.EventHandler(this.btnSalesTaxDialog_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSalesTaxDialog.GetChildAt(0))).Image = global::M4.Properties.Resources.salestax;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSalesTaxDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSalesTaxDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSalesTaxDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSalesTaxDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnUploadData
            // 
            this.btnUploadData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUploadData.Image = global::M4.Properties.Resources.uploaddata;
            this.btnUploadData.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUploadData.Location = new System.Drawing.Point(420, 0);
            this.btnUploadData.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnUploadData.Name = "btnUploadData";
            this.btnUploadData.Size = new System.Drawing.Size(27, 27);
            this.btnUploadData.TabIndex = 38;
            this.btnUploadData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnUploadData.ThemeName = "VisualStudio2012Dark";
            this.btnUploadData.Click += new System.EventHandler(this.btnUploadData_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnUploadData.GetChildAt(0))).Image = global::M4.Properties.Resources.uploaddata;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnUploadData.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnUploadData.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnUploadData.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnUploadData.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnFeeSplitsSetup
            // 
            this.btnFeeSplitsSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFeeSplitsSetup.Image = global::M4.Properties.Resources.FeeSplits;
            this.btnFeeSplitsSetup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFeeSplitsSetup.Location = new System.Drawing.Point(360, 0);
            this.btnFeeSplitsSetup.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnFeeSplitsSetup.Name = "btnFeeSplitsSetup";
            this.btnFeeSplitsSetup.Size = new System.Drawing.Size(27, 27);
            this.btnFeeSplitsSetup.TabIndex = 38;
            this.btnFeeSplitsSetup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFeeSplitsSetup.ThemeName = "VisualStudio2012Dark";
            this.btnFeeSplitsSetup.Click += new System.EventHandler(this.btnFeeSplitsSetup_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsSetup.GetChildAt(0))).Image = global::M4.Properties.Resources.FeeSplits;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsSetup.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsSetup.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsSetup.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsSetup.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnSettlersSetup
            // 
            this.btnSettlersSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSettlersSetup.Image = global::M4.Properties.Resources.Settlers;
            this.btnSettlersSetup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSettlersSetup.Location = new System.Drawing.Point(330, 0);
            this.btnSettlersSetup.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSettlersSetup.Name = "btnSettlersSetup";
            this.btnSettlersSetup.Size = new System.Drawing.Size(27, 27);
            this.btnSettlersSetup.TabIndex = 37;
            this.btnSettlersSetup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSettlersSetup.ThemeName = "VisualStudio2012Dark";
            this.btnSettlersSetup.Click += new System.EventHandler(this.btnSettlersSetup_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSettlersSetup.GetChildAt(0))).Image = global::M4.Properties.Resources.Settlers;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSettlersSetup.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSettlersSetup.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSettlersSetup.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSettlersSetup.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnStakeHoldersSetup
            // 
            this.btnStakeHoldersSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStakeHoldersSetup.Image = global::M4.Properties.Resources.Stakeholders;
            this.btnStakeHoldersSetup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStakeHoldersSetup.Location = new System.Drawing.Point(300, 0);
            this.btnStakeHoldersSetup.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnStakeHoldersSetup.Name = "btnStakeHoldersSetup";
            this.btnStakeHoldersSetup.Size = new System.Drawing.Size(27, 27);
            this.btnStakeHoldersSetup.TabIndex = 9;
            this.btnStakeHoldersSetup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnStakeHoldersSetup.ThemeName = "VisualStudio2012Dark";
            this.btnStakeHoldersSetup.Click += new System.EventHandler(this.btnStakeHoldersSetup_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnStakeHoldersSetup.GetChildAt(0))).Image = global::M4.Properties.Resources.Stakeholders;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnStakeHoldersSetup.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnStakeHoldersSetup.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnStakeHoldersSetup.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnStakeHoldersSetup.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.Location = new System.Drawing.Point(240, 0);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(57, 27);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "     Search";
            this.btnSearch.ThemeName = "VisualStudio2012Dark";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnFeeSplitsReportDialog
            // 
            this.btnFeeSplitsReportDialog.Image = global::M4.Properties.Resources.feesplitscommissions;
            this.btnFeeSplitsReportDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFeeSplitsReportDialog.Location = new System.Drawing.Point(510, 0);
            this.btnFeeSplitsReportDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnFeeSplitsReportDialog.Name = "btnFeeSplitsReportDialog";
            this.btnFeeSplitsReportDialog.Size = new System.Drawing.Size(24, 27);
            this.btnFeeSplitsReportDialog.TabIndex = 40;
            this.btnFeeSplitsReportDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFeeSplitsReportDialog.ThemeName = "VisualStudio2012Dark";
            this.btnFeeSplitsReportDialog.Click += new System.EventHandler(this.btnFeeSplitsReportDialog_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsReportDialog.GetChildAt(0))).Image = global::M4.Properties.Resources.feesplitscommissions;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsReportDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsReportDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsReportDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFeeSplitsReportDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.trvStructure, 0, 1);
            this.tlpMain.Controls.Add(this.tlpSearch, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.MinimumSize = new System.Drawing.Size(380, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(540, 207);
            this.tlpMain.TabIndex = 9;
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
            this.mnuEditAccountFeeCalculation,
            this.mnuDeleteAccountFeeCalculation});
            // 
            // mnuEditAccountFeeCalculation
            // 
            this.mnuEditAccountFeeCalculation.Image = global::M4.Properties.Resources._5_Edit_Chart_Name;
            this.mnuEditAccountFeeCalculation.Name = "mnuEditAccountFeeCalculation";
            this.mnuEditAccountFeeCalculation.Text = "Edit";
            this.mnuEditAccountFeeCalculation.UseCompatibleTextRendering = false;
            this.mnuEditAccountFeeCalculation.Click += new System.EventHandler(this.mnuEditChartName_Click);
            // 
            // mnuDeleteAccountFeeCalculation
            // 
            this.mnuDeleteAccountFeeCalculation.Image = global::M4.Properties.Resources._6_Delete_Chart;
            this.mnuDeleteAccountFeeCalculation.Name = "mnuDeleteAccountFeeCalculation";
            this.mnuDeleteAccountFeeCalculation.Text = "Delete";
            this.mnuDeleteAccountFeeCalculation.UseCompatibleTextRendering = false;
            this.mnuDeleteAccountFeeCalculation.Click += new System.EventHandler(this.mnuDeleteChart_Click);
            // 
            // ctxPerformanceFee
            // 
            this.ctxPerformanceFee.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditPerformanceFee,
            this.mnuDeletePerformanceFee});
            // 
            // mnuEditPerformanceFee
            // 
            this.mnuEditPerformanceFee.Image = global::M4.Properties.Resources._5_Edit_Chart_Name;
            this.mnuEditPerformanceFee.Name = "mnuEditPerformanceFee";
            this.mnuEditPerformanceFee.Text = "Edit";
            this.mnuEditPerformanceFee.UseCompatibleTextRendering = false;
            this.mnuEditPerformanceFee.Click += new System.EventHandler(this.mnuEditPerformanceFee_Click);
            // 
            // mnuDeletePerformanceFee
            // 
            this.mnuDeletePerformanceFee.Image = global::M4.Properties.Resources._6_Delete_Chart;
            this.mnuDeletePerformanceFee.Name = "mnuDeletePerformanceFee";
            this.mnuDeletePerformanceFee.Text = "Delete";
            this.mnuDeletePerformanceFee.UseCompatibleTextRendering = false;
            this.mnuDeletePerformanceFee.Click += new System.EventHandler(this.mnuDeletePerformanceFee_Click);
            // 
            // ctxCreateCRM2Report
            // 
            this.ctxCreateCRM2Report.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCreateCRM2Report});
            // 
            // mnuCreateCRM2Report
            // 
            this.mnuCreateCRM2Report.Image = null;
            this.mnuCreateCRM2Report.Name = "mnuCreateCRM2Report";
            this.mnuCreateCRM2Report.Text = "Create CRM2 Report";
            this.mnuCreateCRM2Report.UseCompatibleTextRendering = false;
            this.mnuCreateCRM2Report.Click += new System.EventHandler(this.mnuCreateCRM2Report_Click);
            // 
            // ctxFullReport
            // 
            this.ctxFullReport.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCreateStatement,
            this.mnuDeleteCRM2Report,
            this.mnuEditCRM2Report});
            // 
            // mnuCreateStatement
            // 
            this.mnuCreateStatement.Image = null;
            this.mnuCreateStatement.Name = "mnuCreateStatement";
            this.mnuCreateStatement.Text = "Create Statement";
            this.mnuCreateStatement.UseCompatibleTextRendering = false;
            this.mnuCreateStatement.Click += new System.EventHandler(this.mnuCreateStatement_Click);
            // 
            // mnuDeleteCRM2Report
            // 
            this.mnuDeleteCRM2Report.Image = global::M4.Properties.Resources._6_Delete_Chart;
            this.mnuDeleteCRM2Report.Name = "mnuDeleteCRM2Report";
            this.mnuDeleteCRM2Report.Text = "Delete";
            this.mnuDeleteCRM2Report.Click += new System.EventHandler(this.mnuDeleteCRM2Report_Click);
            // 
            // mnuEditCRM2Report
            // 
            this.mnuEditCRM2Report.Name = "mnuEditCRM2Report";
            this.mnuEditCRM2Report.Text = "Edit";
            this.mnuEditCRM2Report.UseCompatibleTextRendering = false;
            this.mnuEditCRM2Report.Click += new System.EventHandler(this.mnuEditCRM2Report_Click);
            // 
            // ctxEditFee
            // 
            this.ctxEditFee.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditFee});
            // 
            // mnuEditFee
            // 
            this.mnuEditFee.Image = global::M4.Properties.Resources._5_Edit_Chart_Name;
            this.mnuEditFee.Name = "mnuEditFee";
            this.mnuEditFee.Text = "Edit";
            this.mnuEditFee.UseCompatibleTextRendering = false;
            this.mnuEditFee.Click += new System.EventHandler(this.mnuEditFee_Click);
            // 
            // ctlBilling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "ctlBilling";
            this.Size = new System.Drawing.Size(540, 207);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            this.tlpFont_Etc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnPerformanceFeeDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccountFeeCalculation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSalesTaxDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUploadData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFeeSplitsSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSettlersSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStakeHoldersSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFeeSplitsReportDialog)).EndInit();
            this.tlpMain.ResumeLayout(false);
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
        private Telerik.WinControls.UI.RadMenuItem mnuEditAccountFeeCalculation;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteAccountFeeCalculation;
        private Telerik.WinControls.UI.RadButton btnStakeHoldersSetup;
        private Telerik.WinControls.UI.RadButton btnSettlersSetup;
        private Telerik.WinControls.UI.RadButton btnSalesTaxDialog;
        private Telerik.WinControls.UI.RadButton btnUploadData;
        private Telerik.WinControls.UI.RadButton btnFeeSplitsSetup;
        private Telerik.WinControls.UI.RadButton btnAccountFeeCalculation;
        private Telerik.WinControls.UI.RadButton btnFeeSplitsReportDialog;
        private Telerik.WinControls.UI.RadButton btnPerformanceFeeDialog;
        private Telerik.WinControls.UI.RadContextMenu ctxPerformanceFee;
        private Telerik.WinControls.UI.RadMenuItem mnuEditPerformanceFee;
        private Telerik.WinControls.UI.RadMenuItem mnuDeletePerformanceFee;
        private Telerik.WinControls.UI.RadContextMenu ctxCreateCRM2Report;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateCRM2Report;
        private Telerik.WinControls.UI.RadContextMenu ctxFullReport;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateStatement;
        private Telerik.WinControls.UI.RadContextMenu ctxEditFee;
        private Telerik.WinControls.UI.RadMenuItem mnuEditFee;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteCRM2Report;
        private Telerik.WinControls.UI.RadMenuItem mnuEditCRM2Report;
    }
}
