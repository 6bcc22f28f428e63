using CutomUI;
using M4.M4Components.Portfolio_Panel.Helpers.Billing;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Properties;
using Telerik.WinControls.UI;
using System.ComponentModel;
using System.Windows.Forms;

namespace M4.M4Components.Portfolio_Panel
{
    public partial class ctlRelationShipTrees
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlRelationShipTrees));
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.cmbSearchMode = new Telerik.WinControls.UI.RadDropDownList();
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.trvStructure = new CutomUI.CorrectTreeView();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.btnOpenRelationShipFeesAndReviewDateDialog = new Telerik.WinControls.UI.RadButton();
            this.btnOpenFlagCreatorDialog = new Telerik.WinControls.UI.RadButton();
            this.btnTree = new Telerik.WinControls.UI.RadButton();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            this.tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ctxFolder = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCreateFolder1 = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditFolder = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteFolder = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRefreshPortfolios = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxZeroLevel = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCreateFolder = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRefreshAllPortfolios = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCreateDialog = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCreate = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEdit = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRefresh = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            this.tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).BeginInit();
            this.tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenRelationShipFeesAndReviewDateDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenFlagCreatorDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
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
            // 
            // 
            // 
            this.txtSearch.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.txtSearch.Size = new System.Drawing.Size(79, 24);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbSearchMode
            // 
            this.cmbSearchMode.AutoSize = false;
            this.cmbSearchMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSearchMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSearchMode.Location = new System.Drawing.Point(243, 0);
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
            // 
            // 
            // 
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
            this.pictureBox1.Image = Resources.FontSize;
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
            // 
            // 
            // 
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
            this.tlpSearch.ColumnCount = 7;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSearch.Controls.Add(this.btnOpenRelationShipFeesAndReviewDateDialog, 6, 0);
            this.tlpSearch.Controls.Add(this.btnOpenFlagCreatorDialog, 5, 0);
            this.tlpSearch.Controls.Add(this.btnTree, 4, 0);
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
            // btnOpenRelationShipFeesAndReviewDateDialog
            // 
            this.btnOpenRelationShipFeesAndReviewDateDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenRelationShipFeesAndReviewDateDialog.Image = Resources.Relationships;
            this.btnOpenRelationShipFeesAndReviewDateDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenRelationShipFeesAndReviewDateDialog.Location = new System.Drawing.Point(500, 0);
            this.btnOpenRelationShipFeesAndReviewDateDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnOpenRelationShipFeesAndReviewDateDialog.Name = "btnOpenRelationShipFeesAndReviewDateDialog";
            this.btnOpenRelationShipFeesAndReviewDateDialog.Size = new System.Drawing.Size(37, 27);
            this.btnOpenRelationShipFeesAndReviewDateDialog.TabIndex = 36;
            this.btnOpenRelationShipFeesAndReviewDateDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenRelationShipFeesAndReviewDateDialog.ThemeName = "VisualStudio2012Dark";
            this.btnOpenRelationShipFeesAndReviewDateDialog.Click += new System.EventHandler(this.btnOpenRelationShipFeesAndReviewDateDialog_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnOpenRelationShipFeesAndReviewDateDialog.GetChildAt(0))).Image = Resources.Relationships;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnOpenRelationShipFeesAndReviewDateDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnOpenRelationShipFeesAndReviewDateDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnOpenRelationShipFeesAndReviewDateDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenRelationShipFeesAndReviewDateDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnOpenFlagCreatorDialog
            // 
            this.btnOpenFlagCreatorDialog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenFlagCreatorDialog.Image = Resources.Account_Flag;
            this.btnOpenFlagCreatorDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenFlagCreatorDialog.Location = new System.Drawing.Point(460, 0);
            this.btnOpenFlagCreatorDialog.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnOpenFlagCreatorDialog.Name = "btnOpenFlagCreatorDialog";
            this.btnOpenFlagCreatorDialog.Size = new System.Drawing.Size(37, 27);
            this.btnOpenFlagCreatorDialog.TabIndex = 36;
            this.btnOpenFlagCreatorDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOpenFlagCreatorDialog.ThemeName = "VisualStudio2012Dark";
            this.btnOpenFlagCreatorDialog.Click += new System.EventHandler(this.btnOpenFlagCreatorDialog_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnOpenFlagCreatorDialog.GetChildAt(0))).Image = Resources.Account_Flag;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnOpenFlagCreatorDialog.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnOpenFlagCreatorDialog.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnOpenFlagCreatorDialog.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOpenFlagCreatorDialog.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnTree
            // 
            this.btnTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTree.Image = Resources._16_TREE_ICON;
            this.btnTree.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTree.Location = new System.Drawing.Point(420, 0);
            this.btnTree.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnTree.Name = "btnTree";
            this.btnTree.Size = new System.Drawing.Size(37, 27);
            this.btnTree.TabIndex = 10;
            this.btnTree.ThemeName = "VisualStudio2012Dark";
            this.btnTree.Click += new System.EventHandler(this.btnTree_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnTree.GetChildAt(0))).Image = Resources._16_TREE_ICON;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnTree.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnTree.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnTree.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.RadItem)(this.btnTree.GetChildAt(0))).Text = "";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnTree.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.Location = new System.Drawing.Point(360, 0);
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
            this.tlpMain.Controls.Add(this.trvStructure, 0, 1);
            this.tlpMain.Controls.Add(this.tlpSearch, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.MinimumSize = new System.Drawing.Size(380, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(540, 207);
            this.tlpMain.TabIndex = 9;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "add_all_icon_market_lists.png");
            // 
            // ctxFolder
            // 
            this.ctxFolder.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCreateFolder1,
            this.mnuEditFolder,
            this.mnuDeleteFolder,
            this.mnuRefreshPortfolios});
            // 
            // mnuCreateFolder1
            // 
            this.mnuCreateFolder1.Name = "mnuCreateFolder1";
            this.mnuCreateFolder1.Text = "Create Folder";
            this.mnuCreateFolder1.UseCompatibleTextRendering = false;
            this.mnuCreateFolder1.Click += new System.EventHandler(this.mnuCreateFolder_Click);
            // 
            // mnuEditFolder
            // 
            this.mnuEditFolder.Image = Resources._5_Edit_Chart_Name;
            this.mnuEditFolder.Name = "mnuEditFolder";
            this.mnuEditFolder.Text = "Edit Folder";
            this.mnuEditFolder.UseCompatibleTextRendering = false;
            this.mnuEditFolder.Click += new System.EventHandler(this.mnuEditFolder_Click);
            // 
            // mnuDeleteFolder
            // 
            this.mnuDeleteFolder.Image = Resources._6_Delete_Chart;
            this.mnuDeleteFolder.Name = "mnuDeleteFolder";
            this.mnuDeleteFolder.Text = "Delete Folder";
            this.mnuDeleteFolder.UseCompatibleTextRendering = false;
            this.mnuDeleteFolder.Click += new System.EventHandler(this.mnuDeleteFolder_Click);
            // 
            // mnuRefreshPortfolios
            // 
            this.mnuRefreshPortfolios.Name = "mnuRefreshPortfolios";
            this.mnuRefreshPortfolios.Text = "refresh Portfolios";
            this.mnuRefreshPortfolios.UseCompatibleTextRendering = false;
            this.mnuRefreshPortfolios.Click += new System.EventHandler(this.mnuRefreshPortfolios_Click);
            // 
            // ctxZeroLevel
            // 
            this.ctxZeroLevel.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCreateFolder,
            this.mnuRefreshAllPortfolios,
            this.mnuCreateDialog});
            // 
            // mnuCreateFolder
            // 
            this.mnuCreateFolder.Name = "mnuCreateFolder";
            this.mnuCreateFolder.Text = "Create Folder";
            this.mnuCreateFolder.UseCompatibleTextRendering = false;
            this.mnuCreateFolder.Click += new System.EventHandler(this.mnuCreateFolder_Click);
            // 
            // mnuRefreshAllPortfolios
            // 
            this.mnuRefreshAllPortfolios.Name = "mnuRefreshAllPortfolios";
            this.mnuRefreshAllPortfolios.Text = "Refresh All Portfolios";
            this.mnuRefreshAllPortfolios.UseCompatibleTextRendering = false;
            this.mnuRefreshAllPortfolios.Click += new System.EventHandler(this.mnuRefreshPortfolios_Click);
            // 
            // mnuCreateDialog
            // 
            this.mnuCreateDialog.Name = "mnuCreateDialog";
            this.mnuCreateDialog.Text = "CreateDialog";
            this.mnuCreateDialog.UseCompatibleTextRendering = false;
            this.mnuCreateDialog.Click += new System.EventHandler(this.mnuCreateDialog_Click);
            // 
            // ctxMenu
            // 
            this.ctxMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCreate,
            this.mnuEdit,
            this.mnuDelete,
            this.mnuRefresh});
            // 
            // mnuCreate
            // 
            this.mnuCreate.Name = "mnuCreate";
            this.mnuCreate.Text = "Create ";
            this.mnuCreate.UseCompatibleTextRendering = false;
            this.mnuCreate.Click += new System.EventHandler(this.mnuCreate_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Image = Resources._5_Edit_Chart_Name;
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "Edit ";
            this.mnuEdit.UseCompatibleTextRendering = false;
            this.mnuEdit.Click += new System.EventHandler(this.mnuEdit_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Image = Resources._6_Delete_Chart;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Text = "Delete ";
            this.mnuDelete.UseCompatibleTextRendering = false;
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Name = "mnuRefresh";
            this.mnuRefresh.Text = "Refresh portfolio";
            this.mnuRefresh.UseCompatibleTextRendering = false;
            this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
            // 
            // ctlRelationShipTrees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "ctlRelationShipTrees";
            this.Size = new System.Drawing.Size(540, 207);
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSearchMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            this.tlpFont_Etc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenRelationShipFeesAndReviewDateDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenFlagCreatorDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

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
        private Telerik.WinControls.UI.RadContextMenu ctxFolder;
        private Telerik.WinControls.UI.RadMenuItem mnuEditFolder;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteFolder;
        private Telerik.WinControls.UI.RadContextMenu ctxZeroLevel;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateFolder;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateFolder1;
        private Telerik.WinControls.UI.RadContextMenu ctxMenu;
        private Telerik.WinControls.UI.RadMenuItem mnuCreate;
        private Telerik.WinControls.UI.RadMenuItem mnuEdit;
        private Telerik.WinControls.UI.RadMenuItem mnuDelete;
        private Telerik.WinControls.UI.RadMenuItem mnuRefreshPortfolios;
        private Telerik.WinControls.UI.RadMenuItem mnuRefresh;
        private Telerik.WinControls.UI.RadMenuItem mnuRefreshAllPortfolios;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateDialog;
        private Telerik.WinControls.UI.RadButton btnTree;
        private Telerik.WinControls.UI.RadButton btnOpenRelationShipFeesAndReviewDateDialog;
        private Telerik.WinControls.UI.RadButton btnOpenFlagCreatorDialog;
    }
}
