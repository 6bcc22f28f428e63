namespace M4.M4Components.Portfolio_Panel
{
    partial class ctlRICSymbols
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlRICSymbols));
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            this.cmbSearchMode = new Telerik.WinControls.UI.RadDropDownList();
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnOpenDialog = new Telerik.WinControls.UI.RadButton();
            this.tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            this.trvStructure = new CutomUI.CorrectTreeView();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.btnFuturesOptionsDialog = new Telerik.WinControls.UI.RadButton();
            this.tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ctxChartFile = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditFileName = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteFile = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPegToCustodian = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPegToDataFeed = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCloneSymbol = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenDialog)).BeginInit();
            this.tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).BeginInit();
            this.tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnFuturesOptionsDialog)).BeginInit();
            this.tlpMain.SuspendLayout();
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
            // btnOpenDialog
            // 
            this.btnOpenDialog.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenDialog.Image")));
            this.btnOpenDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenDialog.Location = new System.Drawing.Point(488, 0);
            this.btnOpenDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnOpenDialog.Name = "btnOpenDialog";
            this.btnOpenDialog.Size = new System.Drawing.Size(49, 27);
            this.btnOpenDialog.TabIndex = 9;
            this.btnOpenDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenDialog.ThemeName = "VisualStudio2012Dark";
            this.btnOpenDialog.Click += new System.EventHandler(this.btnOpenDialog_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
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
            this.tlpSearch.ColumnCount = 6;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlpSearch.Controls.Add(this.btnOpenDialog, 5, 0);
            this.tlpSearch.Controls.Add(this.btnFuturesOptionsDialog, 4, 0);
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
            // 
            // btnFuturesOptionsDialog
            // 
            this.btnFuturesOptionsDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFuturesOptionsDialog.Image = global::M4.Properties.Resources._15_SYMBOL_BUILD1;
            this.btnFuturesOptionsDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFuturesOptionsDialog.Location = new System.Drawing.Point(436, 0);
            this.btnFuturesOptionsDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnFuturesOptionsDialog.Name = "btnFuturesOptionsDialog";
            this.btnFuturesOptionsDialog.Size = new System.Drawing.Size(49, 27);
            this.btnFuturesOptionsDialog.TabIndex = 10;
            this.btnFuturesOptionsDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFuturesOptionsDialog.ThemeName = "VisualStudio2012Dark";
            this.btnFuturesOptionsDialog.Click += new System.EventHandler(this.btnFuturesOptionsDialog_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFuturesOptionsDialog.GetChildAt(0))).Image = global::M4.Properties.Resources._15_SYMBOL_BUILD1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFuturesOptionsDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFuturesOptionsDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFuturesOptionsDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnFuturesOptionsDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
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
            this.mnuEditFileName,
            this.mnuDeleteFile,
            this.mnuPegToCustodian,
            this.mnuPegToDataFeed,
            this.mnuCloneSymbol});
            // 
            // mnuEditFileName
            // 
            this.mnuEditFileName.Image = global::M4.Properties.Resources._5_Edit_Chart_Name;
            this.mnuEditFileName.Name = "mnuEditFileName";
            this.mnuEditFileName.Text = "Edit File Name";
            this.mnuEditFileName.UseCompatibleTextRendering = false;
            this.mnuEditFileName.Click += new System.EventHandler(this.mnuEditChartName_Click);
            // 
            // mnuDeleteFile
            // 
            this.mnuDeleteFile.Image = global::M4.Properties.Resources._6_Delete_Chart;
            this.mnuDeleteFile.Name = "mnuDeleteFile";
            this.mnuDeleteFile.Text = "Delete File";
            this.mnuDeleteFile.UseCompatibleTextRendering = false;
            this.mnuDeleteFile.Click += new System.EventHandler(this.mnuDeleteChart_Click);
            // 
            // mnuPegToCustodian
            // 
            this.mnuPegToCustodian.Image = global::M4.Properties.Resources._11_PegToCustodian;
            this.mnuPegToCustodian.Name = "mnuPegToCustodian";
            this.mnuPegToCustodian.Text = "Peg To Custodian";
            this.mnuPegToCustodian.UseCompatibleTextRendering = false;
            this.mnuPegToCustodian.Click += new System.EventHandler(this.mnuPegToCustodian_Click);
            // 
            // mnuPegToDataFeed
            // 
            this.mnuPegToDataFeed.Image = global::M4.Properties.Resources._10_PegToDataFeed;
            this.mnuPegToDataFeed.Name = "mnuPegToDataFeed";
            this.mnuPegToDataFeed.Text = "Peg to DataFeed";
            this.mnuPegToDataFeed.UseCompatibleTextRendering = false;
            this.mnuPegToDataFeed.Click += new System.EventHandler(this.mnuPegTodataFeed_Click);
            // 
            // mnuCloneSymbol
            // 
            this.mnuCloneSymbol.Image = global::M4.Properties.Resources._9_Clone_Symbol;
            this.mnuCloneSymbol.Name = "mnuCloneSymbol";
            this.mnuCloneSymbol.Text = "Clone Symbol";
            this.mnuCloneSymbol.UseCompatibleTextRendering = false;
            this.mnuCloneSymbol.Click += new System.EventHandler(this.mnuCloneSymbol_Click);
            // 
            // ctlRICSymbols
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "ctlRICSymbols";
            this.Size = new System.Drawing.Size(540, 207);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenDialog)).EndInit();
            this.tlpFont_Etc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnFuturesOptionsDialog)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadTextBox txtSearch;
        private Telerik.WinControls.UI.RadButton btnSearch;
        private Telerik.WinControls.UI.RadDropDownList cmbSearchMode;
        private Telerik.WinControls.UI.RadSpinEditor numFontSize;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadButton btnOpenDialog;
        private System.Windows.Forms.TableLayoutPanel tlpFont_Etc;
        private CutomUI.CorrectTreeView trvStructure;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private CutomUI.NoScrollOnFocusTableLayoutPanel tlpMain;
        private System.Windows.Forms.ImageList imageList1;
        private Telerik.WinControls.UI.RadContextMenu ctxChartFile;
        private Telerik.WinControls.UI.RadMenuItem mnuEditFileName;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteFile;
        private Telerik.WinControls.UI.RadMenuItem mnuPegToCustodian;
        private Telerik.WinControls.UI.RadMenuItem mnuPegToDataFeed;
        private Telerik.WinControls.UI.RadMenuItem mnuCloneSymbol;
        private Telerik.WinControls.UI.RadButton btnFuturesOptionsDialog;
    }
}
