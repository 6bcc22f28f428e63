namespace M4.JALVANEX.Baskets.Controls
{
    partial class BasketSetupPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Telerik.WinControls.UI.RadScrollablePanel scrollablePanel;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private CutomUI.DBuffTableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpSaveDelete;
        private Telerik.WinControls.UI.RadCollapsiblePanel clpPreview;
        private System.Windows.Forms.TableLayoutPanel tlpAddEditDelete;
        private Telerik.WinControls.UI.RadListView lvBaskets;
        private Telerik.WinControls.UI.RadContextMenu groupsMenu;
        private Telerik.WinControls.UI.RadMenuItem mnuAddGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuEditGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteGroup;
        internal Telerik.WinControls.UI.RadButton btnAddNewBasket;
        internal Telerik.WinControls.UI.RadButton btnEditBasket;
        internal Telerik.WinControls.UI.RadButton btnDeleteBasket;
        internal Telerik.WinControls.UI.RadButton btnTaskToScheduler;
        private System.Windows.Forms.ImageList imageList;
        private Telerik.WinControls.UI.RadContextMenu mnuJALVANEX;
        private Telerik.WinControls.UI.RadMenuItem mnuAddToExistingJALVANEX;
        private Telerik.WinControls.UI.RadMenuItem mnuEmpty;
        private Telerik.WinControls.UI.RadMenuItem mnuAddToNewJALVANEX;
        private BasketStructureControl ctlBasketStructure;
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasketSetupPanel));
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.scrollablePanel = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpMain = new CutomUI.DBuffTableLayoutPanel();
            this.clpPreview = new Telerik.WinControls.UI.RadCollapsiblePanel();
            this.ctlBasketStructure = new BasketStructureControl();
            this.tlpSaveDelete = new System.Windows.Forms.TableLayoutPanel();
            this.lvBaskets = new Telerik.WinControls.UI.RadListView();
            this.tlpAddEditDelete = new System.Windows.Forms.TableLayoutPanel();
            this.btnTaskToScheduler = new Telerik.WinControls.UI.RadButton();
            this.btnAddNewBasket = new Telerik.WinControls.UI.RadButton();
            this.btnEditBasket = new Telerik.WinControls.UI.RadButton();
            this.btnDeleteBasket = new Telerik.WinControls.UI.RadButton();
            this.groupsMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.mnuJALVANEX = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddToExistingJALVANEX = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEmpty = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAddToNewJALVANEX = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.scrollablePanel)).BeginInit();
            this.scrollablePanel.PanelContainer.SuspendLayout();
            this.scrollablePanel.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clpPreview)).BeginInit();
            this.clpPreview.PanelContainer.SuspendLayout();
            this.clpPreview.SuspendLayout();
            this.tlpSaveDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvBaskets)).BeginInit();
            this.tlpAddEditDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTaskToScheduler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNewBasket)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBasket)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteBasket)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollablePanel
            // 
            this.scrollablePanel.AllowAutomaticScrollToControl = false;
            this.scrollablePanel.AutoScrollMinSize = new System.Drawing.Size(491, 728);
            this.scrollablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollablePanel.Location = new System.Drawing.Point(0, 0);
            this.scrollablePanel.Name = "scrollablePanel";
            // 
            // scrollablePanel.PanelContainer
            // 
            this.scrollablePanel.PanelContainer.AutoScrollMinSize = new System.Drawing.Size(491, 728);
            this.scrollablePanel.PanelContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scrollablePanel.PanelContainer.Controls.Add(this.tlpMain);
            this.scrollablePanel.PanelContainer.Size = new System.Drawing.Size(489, 709);
            this.scrollablePanel.Size = new System.Drawing.Size(508, 728);
            this.scrollablePanel.TabIndex = 111;
            this.scrollablePanel.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.clpPreview, 0, 1);
            this.tlpMain.Controls.Add(this.tlpSaveDelete, 0, 0);
            this.tlpMain.DBuffer = false;
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 350F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(491, 728);
            this.tlpMain.TabIndex = 11;
            // 
            // clpPreview
            // 
            this.clpPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.clpPreview.HeaderText = "View Basket Structure";
            this.clpPreview.Location = new System.Drawing.Point(3, 353);
            this.clpPreview.Name = "clpPreview";
            this.clpPreview.OwnerBoundsCache = new System.Drawing.Rectangle(3, 353, 485, 370);
            // 
            // clpPreview.PanelContainer
            // 
            this.clpPreview.PanelContainer.Controls.Add(this.ctlBasketStructure);
            this.clpPreview.PanelContainer.Size = new System.Drawing.Size(483, 342);
            this.clpPreview.Size = new System.Drawing.Size(485, 370);
            this.clpPreview.TabIndex = 9;
            this.clpPreview.ThemeName = "VisualStudio2012Dark";
            this.clpPreview.Expanded += new System.EventHandler(this.clpPreview_Expanded);
            this.clpPreview.Collapsed += new System.EventHandler(this.clpPreview__Collapsed);
            // 
            // ctlBasketStructure
            // 
            this.ctlBasketStructure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlBasketStructure.Location = new System.Drawing.Point(0, 0);
            this.ctlBasketStructure.Name = "ctlBasketStructure";
            this.ctlBasketStructure.ShowCheckBoxes = false;
            this.ctlBasketStructure.Size = new System.Drawing.Size(478, 329);
            this.ctlBasketStructure.TabIndex = 0;
            // 
            // tlpSaveDelete
            // 
            this.tlpSaveDelete.ColumnCount = 2;
            this.tlpSaveDelete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSaveDelete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 178F));
            this.tlpSaveDelete.Controls.Add(this.lvBaskets, 0, 0);
            this.tlpSaveDelete.Controls.Add(this.tlpAddEditDelete, 1, 0);
            this.tlpSaveDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSaveDelete.Location = new System.Drawing.Point(3, 3);
            this.tlpSaveDelete.Name = "tlpSaveDelete";
            this.tlpSaveDelete.RowCount = 1;
            this.tlpSaveDelete.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSaveDelete.Size = new System.Drawing.Size(485, 344);
            this.tlpSaveDelete.TabIndex = 3;
            // 
            // lvBaskets
            // 
            this.lvBaskets.AllowDragDrop = true;
            this.lvBaskets.AllowDrop = true;
            this.lvBaskets.AllowEdit = false;
            this.lvBaskets.AllowRemove = false;
            this.lvBaskets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBaskets.EnableCustomGrouping = true;
            this.lvBaskets.Location = new System.Drawing.Point(3, 3);
            this.lvBaskets.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lvBaskets.Name = "lvBaskets";
            this.lvBaskets.ShowGroups = true;
            this.lvBaskets.Size = new System.Drawing.Size(301, 341);
            this.lvBaskets.TabIndex = 25;
            this.lvBaskets.Text = "radListView1";
            this.lvBaskets.ThemeName = "VisualStudio2012Dark";
            this.lvBaskets.SelectedItemChanged += new System.EventHandler(this.LvBaskets_SelectedItemChanged);
            this.lvBaskets.ItemMouseDown += new Telerik.WinControls.UI.ListViewItemMouseEventHandler(this.LvBaskets_ItemMouseDown);
            this.lvBaskets.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LvBaskets_MouseClick);
            // 
            // tlpAddEditDelete
            // 
            this.tlpAddEditDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.tlpAddEditDelete.ColumnCount = 1;
            this.tlpAddEditDelete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAddEditDelete.Controls.Add(this.btnTaskToScheduler, 0, 3);
            this.tlpAddEditDelete.Controls.Add(this.btnAddNewBasket, 0, 0);
            this.tlpAddEditDelete.Controls.Add(this.btnEditBasket, 0, 1);
            this.tlpAddEditDelete.Controls.Add(this.btnDeleteBasket, 0, 2);
            this.tlpAddEditDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAddEditDelete.Location = new System.Drawing.Point(310, 3);
            this.tlpAddEditDelete.Name = "tlpAddEditDelete";
            this.tlpAddEditDelete.RowCount = 4;
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAddEditDelete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAddEditDelete.Size = new System.Drawing.Size(172, 338);
            this.tlpAddEditDelete.TabIndex = 9;
            // 
            // btnTaskToScheduler
            // 
            this.btnTaskToScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTaskToScheduler.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnTaskToScheduler.Image = ((System.Drawing.Image)(resources.GetObject("btnTaskToScheduler.Image")));
            this.btnTaskToScheduler.Location = new System.Drawing.Point(3, 138);
            this.btnTaskToScheduler.Name = "btnTaskToScheduler";
            this.btnTaskToScheduler.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnTaskToScheduler.Size = new System.Drawing.Size(166, 38);
            this.btnTaskToScheduler.TabIndex = 31;
            this.btnTaskToScheduler.Text = "Task To Scheduler";
            this.btnTaskToScheduler.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTaskToScheduler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnTaskToScheduler.ThemeName = "VisualStudio2012Dark";
            this.btnTaskToScheduler.Click += new System.EventHandler(this.btnTaskToScheduler_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnTaskToScheduler.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnTaskToScheduler.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnTaskToScheduler.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.RadItem)(this.btnTaskToScheduler.GetChildAt(0))).Text = "Task To Scheduler";
            ((Telerik.WinControls.RadElement)(this.btnTaskToScheduler.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnTaskToScheduler.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnTaskToScheduler.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnTaskToScheduler.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddNewBasket
            // 
            this.btnAddNewBasket.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNewBasket.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnAddNewBasket.Image = ((System.Drawing.Image)(resources.GetObject("btnAddNewBasket.Image")));
            this.btnAddNewBasket.Location = new System.Drawing.Point(3, 3);
            this.btnAddNewBasket.Name = "btnAddNewBasket";
            this.btnAddNewBasket.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnAddNewBasket.Size = new System.Drawing.Size(166, 38);
            this.btnAddNewBasket.TabIndex = 28;
            this.btnAddNewBasket.Text = "Add Basket";
            this.btnAddNewBasket.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddNewBasket.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddNewBasket.ThemeName = "VisualStudio2012Dark";
            this.btnAddNewBasket.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnAddNewBasket.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnAddNewBasket.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnAddNewBasket.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.RadItem)(this.btnAddNewBasket.GetChildAt(0))).Text = "Add Basket";
            ((Telerik.WinControls.RadElement)(this.btnAddNewBasket.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNewBasket.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNewBasket.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNewBasket.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnEditBasket
            // 
            this.btnEditBasket.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditBasket.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnEditBasket.Image = ((System.Drawing.Image)(resources.GetObject("btnEditBasket.Image")));
            this.btnEditBasket.Location = new System.Drawing.Point(3, 48);
            this.btnEditBasket.Name = "btnEditBasket";
            this.btnEditBasket.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditBasket.Size = new System.Drawing.Size(166, 38);
            this.btnEditBasket.TabIndex = 29;
            this.btnEditBasket.Text = "Edit Basket";
            this.btnEditBasket.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditBasket.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditBasket.ThemeName = "VisualStudio2012Dark";
            this.btnEditBasket.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnEditBasket.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnEditBasket.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnEditBasket.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.RadItem)(this.btnEditBasket.GetChildAt(0))).Text = "Edit Basket";
            ((Telerik.WinControls.RadElement)(this.btnEditBasket.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEditBasket.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEditBasket.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEditBasket.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDeleteBasket
            // 
            this.btnDeleteBasket.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteBasket.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnDeleteBasket.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteBasket.Image")));
            this.btnDeleteBasket.Location = new System.Drawing.Point(3, 93);
            this.btnDeleteBasket.Name = "btnDeleteBasket";
            this.btnDeleteBasket.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeleteBasket.Size = new System.Drawing.Size(166, 38);
            this.btnDeleteBasket.TabIndex = 30;
            this.btnDeleteBasket.Text = "Delete Basket";
            this.btnDeleteBasket.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteBasket.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeleteBasket.ThemeName = "VisualStudio2012Dark";
            this.btnDeleteBasket.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnDeleteBasket.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnDeleteBasket.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnDeleteBasket.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.RadItem)(this.btnDeleteBasket.GetChildAt(0))).Text = "Delete Basket";
            ((Telerik.WinControls.RadElement)(this.btnDeleteBasket.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDeleteBasket.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDeleteBasket.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDeleteBasket.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.mnuAddGroup.Image = global::M4.Properties.Resources._4_Add_Group;
            this.mnuAddGroup.Name = "mnuAddGroup";
            this.mnuAddGroup.Text = "Add Group";
            // 
            // mnuEditGroup
            // 
            this.mnuEditGroup.Image = global::M4.Properties.Resources._6_Edit_Group;
            this.mnuEditGroup.Name = "mnuEditGroup";
            this.mnuEditGroup.Text = "Edit Group";
            // 
            // mnuDeleteGroup
            // 
            this.mnuDeleteGroup.Image = global::M4.Properties.Resources._5_Delete_Group;
            this.mnuDeleteGroup.Name = "mnuDeleteGroup";
            this.mnuDeleteGroup.Text = "Delete Group";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "basket_constituents.png");
            this.imageList.Images.SetKeyName(1, "benchmark.png");
            this.imageList.Images.SetKeyName(2, "data_structure.png");
            // 
            // mnuJALVANEX
            // 
            this.mnuJALVANEX.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuAddToExistingJALVANEX,
            this.mnuAddToNewJALVANEX});
            this.mnuJALVANEX.DropDownOpened += new System.EventHandler(this.mnuJALVANEX_DropDownOpened);
            // 
            // mnuAddToExistingJALVANEX
            // 
            this.mnuAddToExistingJALVANEX.Image = global::M4.Properties.Resources._5_Edit_JALVANEXName_Dialog_26x26;
            this.mnuAddToExistingJALVANEX.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEmpty});
            this.mnuAddToExistingJALVANEX.Name = "mnuAddToExistingJALVANEX";
            this.mnuAddToExistingJALVANEX.Text = "Add To Existing JALVANEX";
            // 
            // mnuEmpty
            // 
            this.mnuEmpty.Name = "mnuEmpty";
            this.mnuEmpty.Text = "";
            // 
            // mnuAddToNewJALVANEX
            // 
            this.mnuAddToNewJALVANEX.Image = global::M4.Properties.Resources._1_CreateNewJALVANEX_26x26;
            this.mnuAddToNewJALVANEX.Name = "mnuAddToNewJALVANEX";
            this.mnuAddToNewJALVANEX.Text = "Add To New JALVANEX";
            this.mnuAddToNewJALVANEX.Click += new System.EventHandler(this.mnuAddToNewJALVANEX_Click);
            // 
            // BasketSetupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.scrollablePanel);
            this.DoubleBuffered = true;
            this.Name = "BasketSetupPanel";
            this.Size = new System.Drawing.Size(508, 728);
            this.scrollablePanel.PanelContainer.ResumeLayout(false);
            this.scrollablePanel.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scrollablePanel)).EndInit();
            this.scrollablePanel.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.clpPreview.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.clpPreview)).EndInit();
            this.clpPreview.ResumeLayout(false);
            this.tlpSaveDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvBaskets)).EndInit();
            this.tlpAddEditDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnTaskToScheduler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNewBasket)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditBasket)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteBasket)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _groupRelationManager.GroupRelationsUpdated -= OnGroupRelationsUpdated;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
