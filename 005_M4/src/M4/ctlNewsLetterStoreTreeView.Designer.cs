namespace M4 {
    partial class ctlNewsLetterStoreTreeView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlNewsLetterStoreTreeView));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            this.trvStructure = new CutomUI.CorrectTreeView();
            this.tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            this.btnShowPdf = new Telerik.WinControls.UI.RadButton();
            this.txtSearch = new Telerik.WinControls.UI.RadTextBox();
            this.btnSearch = new Telerik.WinControls.UI.RadButton();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).BeginInit();
            this.tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            this.tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowPdf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).BeginInit();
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
            this.tlpMain.Controls.Add(this.trvStructure, 0, 2);
            this.tlpMain.Controls.Add(this.tlpFont_Etc, 0, 1);
            this.tlpMain.Controls.Add(this.tlpSearch, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.MinimumSize = new System.Drawing.Size(380, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(380, 420);
            this.tlpMain.TabIndex = 8;
            // 
            // trvStructure
            // 
            this.trvStructure.CheckBoxes = true;
            this.trvStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvStructure.Location = new System.Drawing.Point(3, 60);
            this.trvStructure.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.trvStructure.MinimumSize = new System.Drawing.Size(380, 4);
            this.trvStructure.Name = "trvStructure";
            // 
            // 
            // 
            this.trvStructure.RootElement.MinSize = new System.Drawing.Size(380, 4);
            this.trvStructure.ShowNodeToolTips = true;
            this.trvStructure.Size = new System.Drawing.Size(380, 360);
            this.trvStructure.SpacingBetweenNodes = -1;
            this.trvStructure.TabIndex = 0;
            this.trvStructure.NodeCheckedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvPortfolios_NodeCheckedChanging);
            this.trvStructure.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(this.trvPortfolios_CheckedChanged);
            this.trvStructure.NodeExpandedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.trvPortfolios_ExpandingChanging);
            this.trvStructure.NodeExpandedChanged += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.trvPortfolios_ExpandingChanged);
            // 
            // tlpFont_Etc
            // 
            this.tlpFont_Etc.ColumnCount = 3;
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.Controls.Add(this.radLabel1, 0, 0);
            this.tlpFont_Etc.Controls.Add(this.numFontSize, 1, 0);
            this.tlpFont_Etc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFont_Etc.Location = new System.Drawing.Point(3, 33);
            this.tlpFont_Etc.Name = "tlpFont_Etc";
            this.tlpFont_Etc.RowCount = 1;
            this.tlpFont_Etc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.Size = new System.Drawing.Size(374, 24);
            this.tlpFont_Etc.TabIndex = 36;
            // 
            // radLabel1
            // 
            this.radLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.radLabel1.Location = new System.Drawing.Point(1, 6);
            this.radLabel1.Margin = new System.Windows.Forms.Padding(1, 3, 0, 0);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(54, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Font Size:";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // numFontSize
            // 
            this.numFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.numFontSize.DecimalPlaces = 2;
            this.numFontSize.Location = new System.Drawing.Point(55, 1);
            this.numFontSize.Margin = new System.Windows.Forms.Padding(0, 1, 3, 3);
            this.numFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.MinimumSize = new System.Drawing.Size(0, 24);
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.NullableValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // 
            // 
            this.numFontSize.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numFontSize.Size = new System.Drawing.Size(100, 24);
            this.numFontSize.TabIndex = 1;
            this.numFontSize.TabStop = false;
            this.numFontSize.ThemeName = "VisualStudio2012Dark";
            this.numFontSize.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.ValueChanged += new System.EventHandler(this.numFontSize_ValueChanged);
            // 
            // tlpSearch
            // 
            this.tlpSearch.ColumnCount = 3;
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpSearch.Controls.Add(this.btnShowPdf, 2, 0);
            this.tlpSearch.Controls.Add(this.txtSearch, 0, 0);
            this.tlpSearch.Controls.Add(this.btnSearch, 1, 0);
            this.tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSearch.Location = new System.Drawing.Point(0, 3);
            this.tlpSearch.Margin = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.tlpSearch.Name = "tlpSearch";
            this.tlpSearch.RowCount = 1;
            this.tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSearch.Size = new System.Drawing.Size(380, 26);
            this.tlpSearch.TabIndex = 35;
            // 
            // btnShowPdf
            // 
            this.btnShowPdf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnShowPdf.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnShowPdf.ImageIndex = 0;
            this.btnShowPdf.ImageList = this.imageList1;
            this.btnShowPdf.Location = new System.Drawing.Point(340, 0);
            this.btnShowPdf.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnShowPdf.Name = "btnShowPdf";
            this.btnShowPdf.Size = new System.Drawing.Size(37, 26);
            this.btnShowPdf.TabIndex = 9;
            this.btnShowPdf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnShowPdf.ThemeName = "VisualStudio2012Dark";
            this.btnShowPdf.Click += new System.EventHandler(this.btnShowPdf_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnShowPdf.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnShowPdf.GetChildAt(0))).ImageIndex = 0;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnShowPdf.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnShowPdf.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnShowPdf.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // txtSearch
            // 
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearch.Location = new System.Drawing.Point(3, 0);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(3, 0, 5, 3);
            this.txtSearch.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtSearch.Name = "txtSearch";
            // 
            // 
            // 
            this.txtSearch.RootElement.MinSize = new System.Drawing.Size(0, 26);
            this.txtSearch.Size = new System.Drawing.Size(272, 26);
            this.txtSearch.TabIndex = 1;
            this.txtSearch.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSearch.Location = new System.Drawing.Point(280, 0);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(57, 26);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.ThemeName = "VisualStudio2012Dark";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // ctlNewsLetterStoreTreeView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(380, 0);
            this.Name = "ctlNewsLetterStoreTreeView";
            this.Size = new System.Drawing.Size(380, 420);
            this.Load += new System.EventHandler(this.ctlctlNewsLetterStoreTreeView_Load);
            this.EnabledChanged += new System.EventHandler(this.ctlNewsLetterStoreTreeView_EnabledChanged);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).EndInit();
            this.tlpFont_Etc.ResumeLayout(false);
            this.tlpFont_Etc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            this.tlpSearch.ResumeLayout(false);
            this.tlpSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowPdf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion

        private CutomUI.NoScrollOnFocusTableLayoutPanel tlpMain;
        private Telerik.WinControls.UI.RadButton btnShowPdf;
        private System.Windows.Forms.TableLayoutPanel tlpSearch;
        private Telerik.WinControls.UI.RadButton btnSearch;
        private Telerik.WinControls.UI.RadTextBox txtSearch;
        private System.Windows.Forms.ImageList imageList1;
        private CutomUI.CorrectTreeView trvStructure;
        private System.Windows.Forms.TableLayoutPanel tlpFont_Etc;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadSpinEditor numFontSize;
    }
}
