namespace M4
{
    partial class NewsReader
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
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewsReader));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopyStory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuToggleFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMarkUnread = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMarkRead = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDeleteStory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewFullStory = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.radGrdNews = new Telerik.WinControls.UI.RadGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmdSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblSearch = new System.Windows.Forms.ToolStripLabel();
            this.txtSearch = new System.Windows.Forms.ToolStripTextBox();
            this.cmdSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuSearchResultsFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNoFilterFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnreadFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReadFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFavoriteFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeletedFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.lblStory = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuUnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGrdNews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGrdNews.MasterTemplate)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopyStory,
            this.toolStripMenuItem3,
            this.mnuToggleFavorite,
            this.mnuMarkUnread,
            this.mnuMarkRead,
            this.toolStripMenuItem1,
            this.mnuDeleteStory,
            this.toolStripMenuItem2,
            this.mnuViewFullStory});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(157, 154);
            // 
            // mnuCopyStory
            // 
            this.mnuCopyStory.Image = global::M4.Properties.Resources.Copy;
            this.mnuCopyStory.Name = "mnuCopyStory";
            this.mnuCopyStory.Size = new System.Drawing.Size(156, 22);
            this.mnuCopyStory.Text = "Copy Story";
            this.mnuCopyStory.Click += new System.EventHandler(this.copyStoryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(153, 6);
            // 
            // mnuToggleFavorite
            // 
            this.mnuToggleFavorite.Image = global::M4.Properties.Resources.Favorite;
            this.mnuToggleFavorite.Name = "mnuToggleFavorite";
            this.mnuToggleFavorite.Size = new System.Drawing.Size(156, 22);
            this.mnuToggleFavorite.Text = "Toggle Favorite";
            this.mnuToggleFavorite.Click += new System.EventHandler(this.addToFavoritesToolStripMenuItem_Click);
            // 
            // mnuMarkUnread
            // 
            this.mnuMarkUnread.Image = global::M4.Properties.Resources.Green;
            this.mnuMarkUnread.Name = "mnuMarkUnread";
            this.mnuMarkUnread.Size = new System.Drawing.Size(156, 22);
            this.mnuMarkUnread.Text = "Mark as Unread";
            this.mnuMarkUnread.Click += new System.EventHandler(this.markAsUnreadToolStripMenuItem_Click);
            // 
            // mnuMarkRead
            // 
            this.mnuMarkRead.Image = global::M4.Properties.Resources.Gray;
            this.mnuMarkRead.Name = "mnuMarkRead";
            this.mnuMarkRead.Size = new System.Drawing.Size(156, 22);
            this.mnuMarkRead.Text = "Mark as Read";
            this.mnuMarkRead.Click += new System.EventHandler(this.markAsReadToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(153, 6);
            // 
            // mnuDeleteStory
            // 
            this.mnuDeleteStory.Image = global::M4.Properties.Resources.Delete;
            this.mnuDeleteStory.Name = "mnuDeleteStory";
            this.mnuDeleteStory.Size = new System.Drawing.Size(156, 22);
            this.mnuDeleteStory.Text = "Delete Story";
            this.mnuDeleteStory.Click += new System.EventHandler(this.deleteStoryToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(153, 6);
            // 
            // mnuViewFullStory
            // 
            this.mnuViewFullStory.Image = global::M4.Properties.Resources.Web;
            this.mnuViewFullStory.Name = "mnuViewFullStory";
            this.mnuViewFullStory.Size = new System.Drawing.Size(156, 22);
            this.mnuViewFullStory.Text = "View Full Story";
            this.mnuViewFullStory.Click += new System.EventHandler(this.viewFullStoryToolStripMenuItem1_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.radGrdNews);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1MinSize = 100;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblStory);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(531, 302);
            this.splitContainer1.SplitterDistance = 233;
            this.splitContainer1.TabIndex = 3;
            // 
            // radGrdNews
            // 
            this.radGrdNews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radGrdNews.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.radGrdNews.Location = new System.Drawing.Point(0, 25);
            // 
            // 
            // 
            this.radGrdNews.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Top;
            this.radGrdNews.MasterTemplate.AllowAddNewRow = false;
            this.radGrdNews.MasterTemplate.AllowCellContextMenu = false;
            this.radGrdNews.MasterTemplate.AllowDeleteRow = false;
            this.radGrdNews.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewImageColumn1.HeaderText = "";
            gridViewImageColumn1.IsPinned = true;
            gridViewImageColumn1.MaxWidth = 25;
            gridViewImageColumn1.MinWidth = 20;
            gridViewImageColumn1.Name = "colImg";
            gridViewImageColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewImageColumn1.Width = 25;
            gridViewTextBoxColumn1.HeaderText = "News";
            gridViewTextBoxColumn1.Name = "colNews";
            gridViewTextBoxColumn1.Width = 355;
            gridViewTextBoxColumn2.HeaderText = "Date";
            gridViewTextBoxColumn2.IsPinned = true;
            gridViewTextBoxColumn2.MaxWidth = 150;
            gridViewTextBoxColumn2.MinWidth = 50;
            gridViewTextBoxColumn2.Name = "colDate";
            gridViewTextBoxColumn2.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Right;
            gridViewTextBoxColumn2.Width = 149;
            this.radGrdNews.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewImageColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2});
            this.radGrdNews.MasterTemplate.EnableSorting = false;
            this.radGrdNews.MasterTemplate.ShowFilteringRow = false;
            this.radGrdNews.MasterTemplate.ShowRowHeaderColumn = false;
            this.radGrdNews.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.radGrdNews.Name = "radGrdNews";
            this.radGrdNews.ReadOnly = true;
            this.radGrdNews.ShowGroupPanel = false;
            this.radGrdNews.Size = new System.Drawing.Size(531, 208);
            this.radGrdNews.TabIndex = 3;
            this.radGrdNews.VirtualMode = true;
            this.radGrdNews.SelectionChanged += new System.EventHandler(this.radGrdNews_SelectionChanged);
            this.radGrdNews.CellValueNeeded += new Telerik.WinControls.UI.GridViewCellValueEventHandler(this.radGrdNews_CellValueNeeded);
            this.radGrdNews.Click += new System.EventHandler(this.listView1_Click);
            this.radGrdNews.DoubleClick += new System.EventHandler(this.radGrdNews_DoubleClick);
            this.radGrdNews.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radGrdNews_KeyDown);
            this.radGrdNews.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyUp);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.DimGray;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSettings,
            this.toolStripSeparator1,
            this.lblSearch,
            this.txtSearch,
            this.cmdSearch,
            this.toolStripSeparator2,
            this.cmdFilter,
            this.toolStripSeparator3,
            this.cmdRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(531, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // cmdSettings
            // 
            this.cmdSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSettings.Image = global::M4.Properties.Resources.Settings;
            this.cmdSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSettings.Name = "cmdSettings";
            this.cmdSettings.Size = new System.Drawing.Size(23, 22);
            this.cmdSettings.Text = "Search";
            this.cmdSettings.Click += new System.EventHandler(this.cmdSettings_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // lblSearch
            // 
            this.lblSearch.BackColor = System.Drawing.Color.DimGray;
            this.lblSearch.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(42, 22);
            this.lblSearch.Text = "Search";
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(200, 25);
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // cmdSearch
            // 
            this.cmdSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdSearch.Image = global::M4.Properties.Resources.Search;
            this.cmdSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSearch.Name = "cmdSearch";
            this.cmdSearch.Size = new System.Drawing.Size(23, 22);
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdFilter
            // 
            this.cmdFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSearchResultsFilter,
            this.mnuNoFilterFilter,
            this.mnuUnreadFilter,
            this.mnuReadFilter,
            this.mnuFavoriteFilter,
            this.mnuDeletedFilter});
            this.cmdFilter.Image = global::M4.Properties.Resources.Filter;
            this.cmdFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdFilter.Name = "cmdFilter";
            this.cmdFilter.Size = new System.Drawing.Size(29, 22);
            this.cmdFilter.Text = "Filter";
            // 
            // mnuSearchResultsFilter
            // 
            this.mnuSearchResultsFilter.Name = "mnuSearchResultsFilter";
            this.mnuSearchResultsFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuSearchResultsFilter.Text = "Search Results";
            this.mnuSearchResultsFilter.Click += new System.EventHandler(this.searchResultsToolStripMenuItem_Click);
            // 
            // mnuNoFilterFilter
            // 
            this.mnuNoFilterFilter.Name = "mnuNoFilterFilter";
            this.mnuNoFilterFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuNoFilterFilter.Text = "No Filter";
            this.mnuNoFilterFilter.Click += new System.EventHandler(this.allToolStripMenuItem_Click);
            // 
            // mnuUnreadFilter
            // 
            this.mnuUnreadFilter.Image = global::M4.Properties.Resources.Green;
            this.mnuUnreadFilter.Name = "mnuUnreadFilter";
            this.mnuUnreadFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuUnreadFilter.Text = "Unread";
            this.mnuUnreadFilter.Click += new System.EventHandler(this.unreadToolStripMenuItem_Click);
            // 
            // mnuReadFilter
            // 
            this.mnuReadFilter.Image = global::M4.Properties.Resources.Gray;
            this.mnuReadFilter.Name = "mnuReadFilter";
            this.mnuReadFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuReadFilter.Text = "Read";
            this.mnuReadFilter.Click += new System.EventHandler(this.readToolStripMenuItem_Click);
            // 
            // mnuFavoriteFilter
            // 
            this.mnuFavoriteFilter.Image = global::M4.Properties.Resources.Favorite;
            this.mnuFavoriteFilter.Name = "mnuFavoriteFilter";
            this.mnuFavoriteFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuFavoriteFilter.Text = "Favorite";
            this.mnuFavoriteFilter.Click += new System.EventHandler(this.favoriteToolStripMenuItem_Click);
            // 
            // mnuDeletedFilter
            // 
            this.mnuDeletedFilter.Image = global::M4.Properties.Resources.Delete;
            this.mnuDeletedFilter.Name = "mnuDeletedFilter";
            this.mnuDeletedFilter.Size = new System.Drawing.Size(149, 22);
            this.mnuDeletedFilter.Text = "Deleted";
            this.mnuDeletedFilter.Click += new System.EventHandler(this.deletedToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cmdRefresh.Image = global::M4.Properties.Resources.Refresh;
            this.cmdRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(23, 22);
            this.cmdRefresh.Text = "Refresh";
            this.cmdRefresh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdRefresh_MouseUp);
            // 
            // lblStory
            // 
            this.lblStory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.lblStory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStory.ForeColor = System.Drawing.Color.White;
            this.lblStory.Location = new System.Drawing.Point(0, 0);
            this.lblStory.Margin = new System.Windows.Forms.Padding(0);
            this.lblStory.Name = "lblStory";
            this.lblStory.Padding = new System.Windows.Forms.Padding(12);
            this.lblStory.Size = new System.Drawing.Size(531, 65);
            this.lblStory.TabIndex = 0;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Gray.png");
            this.imageList.Images.SetKeyName(1, "Green.png");
            this.imageList.Images.SetKeyName(2, "Favorite.png");
            this.imageList.Images.SetKeyName(3, "Delete.png");
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUnDelete});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(127, 26);
            // 
            // mnuUnDelete
            // 
            this.mnuUnDelete.Name = "mnuUnDelete";
            this.mnuUnDelete.Size = new System.Drawing.Size(126, 22);
            this.mnuUnDelete.Text = "Un-delete";
            this.mnuUnDelete.Click += new System.EventHandler(this.undeleteToolStripMenuItem_Click);
            // 
            // NewsReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.Controls.Add(this.splitContainer1);
            this.Name = "NewsReader";
            this.Size = new System.Drawing.Size(531, 302);
            this.Load += new System.EventHandler(this.NewsReader_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGrdNews.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGrdNews)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.GridViewTextBoxColumn colDate;
        private Telerik.WinControls.UI.GridViewImageColumn colIcon;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colNews;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyStory;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuToggleFavorite;
        private System.Windows.Forms.ToolStripMenuItem mnuMarkUnread;
        private System.Windows.Forms.ToolStripMenuItem mnuMarkRead;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteStory;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuViewFullStory;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton cmdSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblSearch;
        private System.Windows.Forms.ToolStripTextBox txtSearch;
        private System.Windows.Forms.ToolStripButton cmdSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton cmdFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuSearchResultsFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuNoFilterFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuUnreadFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuReadFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuFavoriteFilter;
        private System.Windows.Forms.ToolStripMenuItem mnuDeletedFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.Label lblStory;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem mnuUnDelete;
        private Telerik.WinControls.UI.RadGridView radGrdNews;
    }
}
