namespace M4
{
    partial class ctlScannerSetupPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _manager.GroupsRelationsUpdated -= OnGroupsRelationsUpdated;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlScannerSetupPanel));
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.scrollablePanel = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpAddEditDelete = new System.Windows.Forms.TableLayoutPanel();
            this.btnSchedule = new Telerik.WinControls.UI.RadButton();
            this.btnEdit = new Telerik.WinControls.UI.RadButton();
            this.btnAddNew = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.lvItems = new Telerik.WinControls.UI.RadListView();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.clpPreview = new Telerik.WinControls.UI.RadCollapsiblePanel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.trvPreviewSymbols = new Telerik.WinControls.UI.RadTreeView();
            this.groupsMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.scrollablePanel)).BeginInit();
            this.scrollablePanel.PanelContainer.SuspendLayout();
            this.scrollablePanel.SuspendLayout();
            this.tlpAddEditDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clpPreview)).BeginInit();
            this.clpPreview.PanelContainer.SuspendLayout();
            this.clpPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvPreviewSymbols)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollablePanel
            // 
            this.scrollablePanel.AllowAutomaticScrollToControl = false;
            this.scrollablePanel.AutoScrollMinSize = new System.Drawing.Size(491, 680);
            this.scrollablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollablePanel.Location = new System.Drawing.Point(0, 0);
            this.scrollablePanel.Name = "scrollablePanel";
            // 
            // scrollablePanel.PanelContainer
            // 
            this.scrollablePanel.PanelContainer.AutoScrollMinSize = new System.Drawing.Size(491, 680);
            this.scrollablePanel.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scrollablePanel.PanelContainer.Controls.Add(this.tlpAddEditDelete);
            this.scrollablePanel.PanelContainer.Controls.Add(this.lvItems);
            this.scrollablePanel.PanelContainer.Controls.Add(this.tlpMain);
            this.scrollablePanel.PanelContainer.Controls.Add(this.clpPreview);
            this.scrollablePanel.PanelContainer.Size = new System.Drawing.Size(506, 698);
            this.scrollablePanel.Size = new System.Drawing.Size(508, 700);
            this.scrollablePanel.TabIndex = 111;
            // 
            // tlpAddEditDelete
            // 
            this.tlpAddEditDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpAddEditDelete.ColumnCount = 1;
            this.tlpAddEditDelete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAddEditDelete.Controls.Add(this.btnSchedule, 0, 3);
            this.tlpAddEditDelete.Controls.Add(this.btnEdit, 0, 1);
            this.tlpAddEditDelete.Controls.Add(this.btnAddNew, 0, 0);
            this.tlpAddEditDelete.Controls.Add(this.btnDelete, 0, 2);
            this.tlpAddEditDelete.Location = new System.Drawing.Point(328, 3);
            this.tlpAddEditDelete.Name = "tlpAddEditDelete";
            this.tlpAddEditDelete.RowCount = 5;
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAddEditDelete.Size = new System.Drawing.Size(172, 387);
            this.tlpAddEditDelete.TabIndex = 9;
            // 
            // btnSchedule
            // 
            this.btnSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSchedule.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnSchedule.Image = ((System.Drawing.Image)(resources.GetObject("btnSchedule.Image")));
            this.btnSchedule.Location = new System.Drawing.Point(3, 138);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnSchedule.Size = new System.Drawing.Size(166, 38);
            this.btnSchedule.TabIndex = 31;
            this.btnSchedule.Text = "Task To Scheduler";
            this.btnSchedule.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSchedule.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSchedule.ThemeName = "VisualStudio2012Dark";
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSchedule.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSchedule.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSchedule.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.RadItem)(this.btnSchedule.GetChildAt(0))).Text = "Task To Scheduler";
            ((Telerik.WinControls.RadElement)(this.btnSchedule.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnSchedule.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.RadElement)(this.btnSchedule.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.RadElement)(this.btnSchedule.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.Location = new System.Drawing.Point(3, 48);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEdit.Size = new System.Drawing.Size(166, 38);
            this.btnEdit.TabIndex = 29;
            this.btnEdit.Text = "Edit Scanner";
            this.btnEdit.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEdit.ThemeName = "VisualStudio2012Dark";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEdit.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEdit.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEdit.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.RadItem)(this.btnEdit.GetChildAt(0))).Text = "Edit Scanner";
            ((Telerik.WinControls.RadElement)(this.btnEdit.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEdit.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.RadElement)(this.btnEdit.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.RadElement)(this.btnEdit.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNew.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnAddNew.Image = ((System.Drawing.Image)(resources.GetObject("btnAddNew.Image")));
            this.btnAddNew.Location = new System.Drawing.Point(3, 3);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnAddNew.Size = new System.Drawing.Size(166, 38);
            this.btnAddNew.TabIndex = 28;
            this.btnAddNew.Text = "Add New Scanner";
            this.btnAddNew.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddNew.ThemeName = "VisualStudio2012Dark";
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNew.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNew.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNew.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.RadItem)(this.btnAddNew.GetChildAt(0))).Text = "Add New Scanner";
            ((Telerik.WinControls.RadElement)(this.btnAddNew.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNew.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.RadElement)(this.btnAddNew.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.RadElement)(this.btnAddNew.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.Location = new System.Drawing.Point(3, 93);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDelete.Size = new System.Drawing.Size(166, 38);
            this.btnDelete.TabIndex = 30;
            this.btnDelete.Text = "Delete Scanner";
            this.btnDelete.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.ThemeName = "VisualStudio2012Dark";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDelete.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDelete.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDelete.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.RadItem)(this.btnDelete.GetChildAt(0))).Text = "Delete Scanner";
            ((Telerik.WinControls.RadElement)(this.btnDelete.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDelete.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.RadElement)(this.btnDelete.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.RadElement)(this.btnDelete.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvItems
            // 
            this.lvItems.AllowDragDrop = true;
            this.lvItems.AllowDrop = true;
            this.lvItems.AllowEdit = false;
            this.lvItems.AllowRemove = false;
            this.lvItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvItems.EnableCustomGrouping = true;
            this.lvItems.Location = new System.Drawing.Point(3, 3);
            this.lvItems.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lvItems.Name = "lvItems";
            this.lvItems.ShowGroups = true;
            this.lvItems.Size = new System.Drawing.Size(319, 387);
            this.lvItems.TabIndex = 25;
            this.lvItems.Text = "radListView1";
            this.lvItems.ThemeName = "VisualStudio2012Dark";
            this.lvItems.SelectedItemChanged += new System.EventHandler(this.lvItems_SelectedItemChanged);
            this.lvItems.ItemMouseDown += new Telerik.WinControls.UI.ListViewItemMouseEventHandler(this.lvItems_ItemMouseDown);
            this.lvItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvItems_MouseClick);
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tlpMain.Size = new System.Drawing.Size(0, 300);
            this.tlpMain.TabIndex = 11;
            // 
            // clpPreview
            // 
            this.clpPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clpPreview.HeaderText = "View Logical Sequence";
            this.clpPreview.Location = new System.Drawing.Point(3, 396);
            this.clpPreview.Name = "clpPreview";
            // 
            // 
            // 
            this.clpPreview.OwnerBoundsCache = new System.Drawing.Rectangle(3, 401, 500, 292);
            this.clpPreview.PanelContainer.Controls.Add(this.radLabel2);
            this.clpPreview.PanelContainer.Controls.Add(this.trvPreviewSymbols);
            this.clpPreview.PanelContainer.Size = new System.Drawing.Size(495, 264);
            this.clpPreview.Size = new System.Drawing.Size(497, 292);
            this.clpPreview.TabIndex = 9;
            this.clpPreview.Text = "View Scanner Structure";
            this.clpPreview.Expanded += new System.EventHandler(this.clpPreview_Expanded);
            this.clpPreview.Collapsed += new System.EventHandler(this.clpPreview__Collapsed);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(2, 9);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(51, 18);
            this.radLabel2.TabIndex = 34;
            this.radLabel2.Text = "Symbols:";
            // 
            // trvPreviewSymbols
            // 
            this.trvPreviewSymbols.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.trvPreviewSymbols.Location = new System.Drawing.Point(0, 33);
            this.trvPreviewSymbols.Name = "trvPreviewSymbols";
            this.trvPreviewSymbols.Size = new System.Drawing.Size(495, 231);
            this.trvPreviewSymbols.SpacingBetweenNodes = -1;
            this.trvPreviewSymbols.TabIndex = 31;
            this.trvPreviewSymbols.Text = "radTreeView1";
            // 
            // groupsMenu
            // 
            this.groupsMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuAddGroup,
            this.mnuEditGroup,
            this.mnuDeleteGroup});
            // 
            // mnuAddGroup
            // 
            this.mnuAddGroup.Name = "mnuAddGroup";
            this.mnuAddGroup.Text = "Add Group";
            // 
            // mnuEditGroup
            // 
            this.mnuEditGroup.Name = "mnuEditGroup";
            this.mnuEditGroup.Text = "Edit Group";
            // 
            // mnuDeleteGroup
            // 
            this.mnuDeleteGroup.Name = "mnuDeleteGroup";
            this.mnuDeleteGroup.Text = "Delete Group";
            // 
            // ctlScannerSetupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.scrollablePanel);
            this.DoubleBuffered = true;
            this.Name = "ctlScannerSetupPanel";
            this.Size = new System.Drawing.Size(508, 700);
            this.scrollablePanel.PanelContainer.ResumeLayout(false);
            this.scrollablePanel.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scrollablePanel)).EndInit();
            this.scrollablePanel.ResumeLayout(false);
            this.tlpAddEditDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvItems)).EndInit();
            this.clpPreview.PanelContainer.ResumeLayout(false);
            this.clpPreview.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clpPreview)).EndInit();
            this.clpPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvPreviewSymbols)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Telerik.WinControls.UI.RadScrollablePanel scrollablePanel;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Telerik.WinControls.UI.RadCollapsiblePanel clpPreview;
        private System.Windows.Forms.TableLayoutPanel tlpAddEditDelete;
        private Telerik.WinControls.UI.RadListView lvItems;
        private Telerik.WinControls.UI.RadContextMenu groupsMenu;
        private Telerik.WinControls.UI.RadMenuItem mnuAddGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuEditGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteGroup;
        internal Telerik.WinControls.UI.RadButton btnAddNew;
        internal Telerik.WinControls.UI.RadButton btnEdit;
        internal Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadTreeView trvPreviewSymbols;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        internal Telerik.WinControls.UI.RadButton btnSchedule;
    }
}
