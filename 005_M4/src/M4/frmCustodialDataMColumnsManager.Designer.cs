namespace M4
{
    partial class frmCustodialDataMColumnsManager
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustodialDataMColumnsManager));
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.gbSelectedItems = new Telerik.WinControls.UI.RadGroupBox();
            this.lvSelectedItems = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.gbAvailableItems = new Telerik.WinControls.UI.RadGroupBox();
            this.lvAvailableItems = new System.Windows.Forms.ListView();
            this.clmnName = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdDown = new Telerik.WinControls.UI.RadButton();
            this.cmdUp = new Telerik.WinControls.UI.RadButton();
            this.cmdAllLeft = new Telerik.WinControls.UI.RadButton();
            this.cmdSingleLeft = new Telerik.WinControls.UI.RadButton();
            this.cmdAllRight = new Telerik.WinControls.UI.RadButton();
            this.cmdSingleRight = new Telerik.WinControls.UI.RadButton();
            this.office2010BlackTheme1 = new Telerik.WinControls.Themes.Office2010BlackTheme();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSelectedItems)).BeginInit();
            this.gbSelectedItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableItems)).BeginInit();
            this.gbAvailableItems.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAllLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSingleLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAllRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSingleRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(454, 363);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(87, 25);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.ThemeName = "Office2010Black";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(548, 363);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(87, 25);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.ThemeName = "Office2010Black";
            // 
            // tlpMain
            // 
            this.tlpMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 114F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.gbSelectedItems, 2, 0);
            this.tlpMain.Controls.Add(this.gbAvailableItems, 0, 0);
            this.tlpMain.Controls.Add(this.panel1, 1, 0);
            this.tlpMain.Location = new System.Drawing.Point(14, 13);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(622, 344);
            this.tlpMain.TabIndex = 1;
            // 
            // gbSelectedItems
            // 
            this.gbSelectedItems.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbSelectedItems.Controls.Add(this.lvSelectedItems);
            this.gbSelectedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSelectedItems.FooterText = "";
            this.gbSelectedItems.FooterTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.gbSelectedItems.HeaderText = "Selected Items";
            this.gbSelectedItems.Location = new System.Drawing.Point(371, 3);
            this.gbSelectedItems.Name = "gbSelectedItems";
            this.gbSelectedItems.Size = new System.Drawing.Size(248, 338);
            this.gbSelectedItems.TabIndex = 2;
            this.gbSelectedItems.Text = "Selected Items";
            this.gbSelectedItems.ThemeName = "Office2010Black";
            // 
            // lvSelectedItems
            // 
            this.lvSelectedItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvSelectedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSelectedItems.HideSelection = false;
            this.lvSelectedItems.Location = new System.Drawing.Point(2, 18);
            this.lvSelectedItems.MultiSelect = false;
            this.lvSelectedItems.Name = "lvSelectedItems";
            this.lvSelectedItems.Size = new System.Drawing.Size(244, 318);
            this.lvSelectedItems.TabIndex = 1;
            this.lvSelectedItems.UseCompatibleStateImageBehavior = false;
            this.lvSelectedItems.View = System.Windows.Forms.View.List;
            this.lvSelectedItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvSelectedItems_ItemSelectionChanged);
            this.lvSelectedItems.SelectedIndexChanged += new System.EventHandler(this.lvSelectedItems_SelectedIndexChanged);
            this.lvSelectedItems.DoubleClick += new System.EventHandler(this.lvSelectedItems_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 0;
            // 
            // gbAvailableItems
            // 
            this.gbAvailableItems.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbAvailableItems.Controls.Add(this.lvAvailableItems);
            this.gbAvailableItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAvailableItems.FooterText = "";
            this.gbAvailableItems.FooterTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.gbAvailableItems.HeaderText = "Non-Selected Items";
            this.gbAvailableItems.Location = new System.Drawing.Point(3, 3);
            this.gbAvailableItems.Name = "gbAvailableItems";
            this.gbAvailableItems.Size = new System.Drawing.Size(248, 338);
            this.gbAvailableItems.TabIndex = 0;
            this.gbAvailableItems.Text = "Non-Selected Items";
            this.gbAvailableItems.ThemeName = "Office2010Black";
            // 
            // lvAvailableItems
            // 
            this.lvAvailableItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmnName});
            this.lvAvailableItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAvailableItems.HideSelection = false;
            this.lvAvailableItems.Location = new System.Drawing.Point(2, 18);
            this.lvAvailableItems.MultiSelect = false;
            this.lvAvailableItems.Name = "lvAvailableItems";
            this.lvAvailableItems.Size = new System.Drawing.Size(244, 318);
            this.lvAvailableItems.TabIndex = 0;
            this.lvAvailableItems.UseCompatibleStateImageBehavior = false;
            this.lvAvailableItems.View = System.Windows.Forms.View.List;
            this.lvAvailableItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvAvailableItems_ItemSelectionChanged);
            this.lvAvailableItems.SelectedIndexChanged += new System.EventHandler(this.lvAvailableItems_SelectedIndexChanged);
            this.lvAvailableItems.DoubleClick += new System.EventHandler(this.lvAvailableItems_DoubleClick);
            // 
            // clmnName
            // 
            this.clmnName.Text = "Name";
            this.clmnName.Width = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdDown);
            this.panel1.Controls.Add(this.cmdUp);
            this.panel1.Controls.Add(this.cmdAllLeft);
            this.panel1.Controls.Add(this.cmdSingleLeft);
            this.panel1.Controls.Add(this.cmdAllRight);
            this.panel1.Controls.Add(this.cmdSingleRight);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(257, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(108, 338);
            this.panel1.TabIndex = 3;
            // 
            // cmdDown
            // 
            this.cmdDown.Image = ((System.Drawing.Image)(resources.GetObject("cmdDown.Image")));
            this.cmdDown.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdDown.Location = new System.Drawing.Point(16, 178);
            this.cmdDown.Name = "cmdDown";
            this.cmdDown.Size = new System.Drawing.Size(75, 25);
            this.cmdDown.TabIndex = 0;
            this.cmdDown.ThemeName = "Office2010Black";
            this.cmdDown.Click += new System.EventHandler(this.cmdDown_Click);
            // 
            // cmdUp
            // 
            this.cmdUp.Image = ((System.Drawing.Image)(resources.GetObject("cmdUp.Image")));
            this.cmdUp.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdUp.Location = new System.Drawing.Point(16, 146);
            this.cmdUp.Name = "cmdUp";
            this.cmdUp.Size = new System.Drawing.Size(75, 25);
            this.cmdUp.TabIndex = 0;
            this.cmdUp.ThemeName = "Office2010Black";
            this.cmdUp.Click += new System.EventHandler(this.cmdUp_Click);
            // 
            // cmdAllLeft
            // 
            this.cmdAllLeft.Image = ((System.Drawing.Image)(resources.GetObject("cmdAllLeft.Image")));
            this.cmdAllLeft.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAllLeft.Location = new System.Drawing.Point(16, 115);
            this.cmdAllLeft.Name = "cmdAllLeft";
            this.cmdAllLeft.Size = new System.Drawing.Size(75, 25);
            this.cmdAllLeft.TabIndex = 0;
            this.cmdAllLeft.ThemeName = "Office2010Black";
            this.cmdAllLeft.Click += new System.EventHandler(this.cmdAllLeft_Click);
            // 
            // cmdSingleLeft
            // 
            this.cmdSingleLeft.Image = ((System.Drawing.Image)(resources.GetObject("cmdSingleLeft.Image")));
            this.cmdSingleLeft.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSingleLeft.Location = new System.Drawing.Point(16, 84);
            this.cmdSingleLeft.Name = "cmdSingleLeft";
            this.cmdSingleLeft.Size = new System.Drawing.Size(75, 25);
            this.cmdSingleLeft.TabIndex = 0;
            this.cmdSingleLeft.ThemeName = "Office2010Black";
            this.cmdSingleLeft.Click += new System.EventHandler(this.cmdSingleLeft_Click);
            // 
            // cmdAllRight
            // 
            this.cmdAllRight.Image = ((System.Drawing.Image)(resources.GetObject("cmdAllRight.Image")));
            this.cmdAllRight.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdAllRight.Location = new System.Drawing.Point(16, 53);
            this.cmdAllRight.Name = "cmdAllRight";
            this.cmdAllRight.Size = new System.Drawing.Size(75, 25);
            this.cmdAllRight.TabIndex = 0;
            this.cmdAllRight.ThemeName = "Office2010Black";
            this.cmdAllRight.Click += new System.EventHandler(this.cmdAllRight_Click);
            // 
            // cmdSingleRight
            // 
            this.cmdSingleRight.Image = ((System.Drawing.Image)(resources.GetObject("cmdSingleRight.Image")));
            this.cmdSingleRight.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSingleRight.Location = new System.Drawing.Point(16, 22);
            this.cmdSingleRight.Name = "cmdSingleRight";
            this.cmdSingleRight.Size = new System.Drawing.Size(75, 25);
            this.cmdSingleRight.TabIndex = 0;
            this.cmdSingleRight.ThemeName = "Office2010Black";
            this.cmdSingleRight.Click += new System.EventHandler(this.cmdSingleRight_Click);
            // 
            // frmCustodialDataMColumnsManager
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(671, 401);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(679, 400);
            this.Name = "frmCustodialDataMColumnsManager";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Column Manager";
            this.ThemeName = "Office2010Black";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDataMColumnsManager_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbSelectedItems)).EndInit();
            this.gbSelectedItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableItems)).EndInit();
            this.gbAvailableItems.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmdDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAllLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSingleLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAllRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSingleRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadButton cmdOK;
        private Telerik.WinControls.UI.RadButton cmdCancel;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Telerik.WinControls.UI.RadGroupBox gbSelectedItems;
        private Telerik.WinControls.UI.RadGroupBox gbAvailableItems;
        private System.Windows.Forms.Panel panel1;
        private Telerik.WinControls.UI.RadButton cmdDown;
        private Telerik.WinControls.UI.RadButton cmdUp;
        private Telerik.WinControls.UI.RadButton cmdAllLeft;
        private Telerik.WinControls.UI.RadButton cmdSingleLeft;
        private Telerik.WinControls.UI.RadButton cmdAllRight;
        private Telerik.WinControls.UI.RadButton cmdSingleRight;
        private System.Windows.Forms.ListView lvAvailableItems;
        private System.Windows.Forms.ColumnHeader clmnName;
        private System.Windows.Forms.ListView lvSelectedItems;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private Telerik.WinControls.Themes.Office2010BlackTheme office2010BlackTheme1;
    }
}
