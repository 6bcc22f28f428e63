namespace M4
{
    partial class ctlCompilanceTreepanelLocal1
    {
        private System.ComponentModel.IContainer components;
        private CutomUI.NoScrollOnFocusTableLayoutPanel tlpMain;
        private Telerik.WinControls.UI.RadButton btnPreviewChart;
        private System.Windows.Forms.ImageList imageList1;
        private CutomUI.CorrectTreeView trvPortfolios;
        private Telerik.WinControls.UI.RadContextMenu ctxFolder;
        private Telerik.WinControls.UI.RadContextMenu ctxChartFile;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateFolder;
        private Telerik.WinControls.UI.RadMenuItem mnuEditFolder;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteFolder;
        private Telerik.WinControls.UI.RadMenuItem mnuEditFileName;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteFile;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateZipFolder;
        private Telerik.WinControls.UI.RadMenuItem mnuRefreshFolder;
        private Telerik.WinControls.UI.RadMenuItem mnuImportScv;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlCompilanceTreepanelLocal1));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            this.trvPortfolios = new CutomUI.CorrectTreeView();
            this.btnPreviewChart = new Telerik.WinControls.UI.RadButton();
            this.ctxFolder = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCreateFolder = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditFolder = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteFolder = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRefreshFolder = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCreateZipFolder = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImportScv = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxChartFile = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditFileName = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteFile = new Telerik.WinControls.UI.RadMenuItem();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvPortfolios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPreviewChart)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "add_all_icon_market_lists.png");
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.trvPortfolios, 0, 1);
            this.tlpMain.Controls.Add(this.btnPreviewChart, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.MinimumSize = new System.Drawing.Size(380, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(540, 150);
            this.tlpMain.TabIndex = 8;
            // 
            // trvPortfolios
            // 
            this.trvPortfolios.AllowArbitraryItemHeight = true;
            this.trvPortfolios.CheckBoxes = true;
            this.trvPortfolios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvPortfolios.EnableAnalytics = false;
            this.trvPortfolios.Location = new System.Drawing.Point(3, 30);
            this.trvPortfolios.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.trvPortfolios.MinimumSize = new System.Drawing.Size(380, 4);
            this.trvPortfolios.Name = "trvPortfolios";
            this.trvPortfolios.RootElement.MinSize = new System.Drawing.Size(380, 4);
            this.trvPortfolios.ShowNodeToolTips = true;
            this.trvPortfolios.Size = new System.Drawing.Size(534, 120);
            this.trvPortfolios.SpacingBetweenNodes = -1;
            this.trvPortfolios.TabIndex = 0;
            this.trvPortfolios.NodeMouseDown += new Telerik.WinControls.UI.RadTreeView.TreeViewMouseEventHandler(this.OnNodeMouseClick);
            // 
            // btnPreviewChart
            // 
            this.btnPreviewChart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviewChart.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviewChart.Image")));
            this.btnPreviewChart.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPreviewChart.Location = new System.Drawing.Point(488, 0);
            this.btnPreviewChart.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnPreviewChart.Name = "btnPreviewChart";
            this.btnPreviewChart.Size = new System.Drawing.Size(49, 30);
            this.btnPreviewChart.TabIndex = 9;
            this.btnPreviewChart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPreviewChart.ThemeName = "VisualStudio2012Dark";
            this.btnPreviewChart.Click += new System.EventHandler(this.btnPreviewChart_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPreviewChart.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPreviewChart.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPreviewChart.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPreviewChart.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnPreviewChart.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // ctxFolder
            // 
            this.ctxFolder.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuImportScv,
            this.mnuCreateFolder,
            this.mnuEditFolder,
            this.mnuDeleteFolder,
            this.mnuRefreshFolder,
            this.mnuCreateZipFolder});
            // 
            // mnuCreateFolder
            // 
            this.mnuCreateFolder.Image = global::M4.Properties.Resources._1_Add_Folder;
            this.mnuCreateFolder.Name = "mnuCreateFolder";
            this.mnuCreateFolder.Text = "Create Folder";
            this.mnuCreateFolder.Click += new System.EventHandler(this.mnuCreateFolder_Click);
            // 
            // mnuEditFolder
            // 
            this.mnuEditFolder.Image = global::M4.Properties.Resources._2_Edit_Folder_Name;
            this.mnuEditFolder.Name = "mnuEditFolder";
            this.mnuEditFolder.Text = "Edit Folder";
            this.mnuEditFolder.Click += new System.EventHandler(this.mnuEditFolder_Click);
            // 
            // mnuDeleteFolder
            // 
            this.mnuDeleteFolder.Image = global::M4.Properties.Resources._3_Delete_Folder;
            this.mnuDeleteFolder.Name = "mnuDeleteFolder";
            this.mnuDeleteFolder.Text = "Delete Folder";
            this.mnuDeleteFolder.Click += new System.EventHandler(this.mnuDeleteFolder_Click);
            // 
            // mnuRefreshFolder
            // 
            this.mnuRefreshFolder.Image = global::M4.Properties.Resources._17_Refresh_Compliance_Folders;
            this.mnuRefreshFolder.Name = "mnuRefreshFolder";
            this.mnuRefreshFolder.Text = "Refresh Folder";
            this.mnuRefreshFolder.Click += new System.EventHandler(this.mnuRefreshFolder_Click);
            // 
            // mnuCreateZipFolder
            // 
            this.mnuCreateZipFolder.Image = global::M4.Properties.Resources._1_Add_ZIP_Folder;
            this.mnuCreateZipFolder.Name = "mnuCreateZipFolder";
            this.mnuCreateZipFolder.Text = "Export ZIP Folder";
            this.mnuCreateZipFolder.Click += new System.EventHandler(this.mnuCreateZipFolder_Click);
            // 
            // mnuImportScv
            // 
            this.mnuImportScv.Image = global::M4.Properties.Resources._6_XL_Data;
            this.mnuImportScv.Name = "mnuImportScv";
            this.mnuImportScv.Text = "CSV Upload";
            this.mnuImportScv.Click += new System.EventHandler(this.mnuImportScv_Click);
            // 
            // ctxChartFile
            // 
            this.ctxChartFile.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditFileName,
            this.mnuDeleteFile});
            // 
            // mnuEditFileName
            // 
            this.mnuEditFileName.Image = global::M4.Properties.Resources._5_Edit_Chart_Name;
            this.mnuEditFileName.Name = "mnuEditFileName";
            this.mnuEditFileName.Text = "Edit File Name";
            this.mnuEditFileName.Click += new System.EventHandler(this.mnuEditChartName_Click);
            // 
            // mnuDeleteFile
            // 
            this.mnuDeleteFile.Image = global::M4.Properties.Resources._6_Delete_Chart;
            this.mnuDeleteFile.Name = "mnuDeleteFile";
            this.mnuDeleteFile.Text = "Delete File";
            this.mnuDeleteFile.Click += new System.EventHandler(this.mnuDeleteChart_Click);
            // 
            // ctlCompilanceTreepanelLocal1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(380, 150);
            this.Name = "ctlCompilanceTreepanelLocal1";
            this.Size = new System.Drawing.Size(540, 150);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvPortfolios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPreviewChart)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
