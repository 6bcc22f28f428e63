namespace M4.User_Controls
{
    partial class GroupsProfilesAccountsManager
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupsProfilesAccountsManager));
            this.gbSelectedItems = new Telerik.WinControls.UI.RadGroupBox();
            this.lvSelectedItems = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.gbAvailableItems = new Telerik.WinControls.UI.RadGroupBox();
            this.lvAvailableItems = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.btnCopy = new Telerik.WinControls.UI.RadButton();
            this.gbMergeItems = new Telerik.WinControls.UI.RadGroupBox();
            this.lvMergeItems = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmdMergeDown = new Telerik.WinControls.UI.RadButton();
            this.cmdMergeUp = new Telerik.WinControls.UI.RadButton();
            this.cmdDown = new Telerik.WinControls.UI.RadButton();
            this.cmdUp = new Telerik.WinControls.UI.RadButton();
            this.cmdAllLeft = new Telerik.WinControls.UI.RadButton();
            this.cmdSingleLeft = new Telerik.WinControls.UI.RadButton();
            this.cmdAllRight = new Telerik.WinControls.UI.RadButton();
            this.cmdSingleRight = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbSelectedItems)).BeginInit();
            this.gbSelectedItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableItems)).BeginInit();
            this.gbAvailableItems.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbMergeItems)).BeginInit();
            this.gbMergeItems.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMergeDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMergeUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAllLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSingleLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAllRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSingleRight)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSelectedItems
            // 
            this.gbSelectedItems.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbSelectedItems.BackColor = System.Drawing.SystemColors.Window;
            this.gbSelectedItems.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbSelectedItems.Controls.Add(this.lvSelectedItems);
            this.gbSelectedItems.FooterText = "";
            this.gbSelectedItems.FooterTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.gbSelectedItems.ForeColor = System.Drawing.Color.Lime;
            this.gbSelectedItems.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            this.gbSelectedItems.HeaderText = "";
            this.gbSelectedItems.Location = new System.Drawing.Point(294, 0);
            this.gbSelectedItems.Name = "gbSelectedItems";
            this.gbSelectedItems.Size = new System.Drawing.Size(184, 341);
            this.gbSelectedItems.TabIndex = 3;
            this.gbSelectedItems.ThemeName = "VisualStudio2012Dark";
            // 
            // lvSelectedItems
            // 
            this.lvSelectedItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvSelectedItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvSelectedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSelectedItems.HideSelection = false;
            this.lvSelectedItems.Location = new System.Drawing.Point(2, 18);
            this.lvSelectedItems.MultiSelect = false;
            this.lvSelectedItems.Name = "lvSelectedItems";
            this.lvSelectedItems.Size = new System.Drawing.Size(180, 321);
            this.lvSelectedItems.TabIndex = 1;
            this.lvSelectedItems.UseCompatibleStateImageBehavior = false;
            this.lvSelectedItems.View = System.Windows.Forms.View.List;
            this.lvSelectedItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvSelectedItems_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 0;
            // 
            // gbAvailableItems
            // 
            this.gbAvailableItems.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbAvailableItems.BackColor = System.Drawing.SystemColors.Window;
            this.gbAvailableItems.Controls.Add(this.lvAvailableItems);
            this.gbAvailableItems.FooterText = "";
            this.gbAvailableItems.FooterTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.gbAvailableItems.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.gbAvailableItems.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            this.gbAvailableItems.HeaderText = "";
            this.gbAvailableItems.Location = new System.Drawing.Point(0, 0);
            this.gbAvailableItems.Name = "gbAvailableItems";
            this.gbAvailableItems.Size = new System.Drawing.Size(184, 341);
            this.gbAvailableItems.TabIndex = 4;
            this.gbAvailableItems.ThemeName = "VisualStudio2012Dark";
            // 
            // lvAvailableItems
            // 
            this.lvAvailableItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvAvailableItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvAvailableItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAvailableItems.HideSelection = false;
            this.lvAvailableItems.Location = new System.Drawing.Point(2, 18);
            this.lvAvailableItems.MultiSelect = false;
            this.lvAvailableItems.Name = "lvAvailableItems";
            this.lvAvailableItems.Size = new System.Drawing.Size(180, 321);
            this.lvAvailableItems.TabIndex = 1;
            this.lvAvailableItems.UseCompatibleStateImageBehavior = false;
            this.lvAvailableItems.View = System.Windows.Forms.View.List;
            this.lvAvailableItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvAvailableItems_ItemSelectionChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnCopy);
            this.panel1.Controls.Add(this.cmdDown);
            this.panel1.Controls.Add(this.cmdUp);
            this.panel1.Controls.Add(this.cmdAllLeft);
            this.panel1.Controls.Add(this.cmdSingleLeft);
            this.panel1.Controls.Add(this.cmdAllRight);
            this.panel1.Controls.Add(this.cmdSingleRight);
            this.panel1.Location = new System.Drawing.Point(184, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(110, 341);
            this.panel1.TabIndex = 7;
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::M4.Properties.Resources._16_Delete_IB_Profiles;
            this.btnDelete.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.Location = new System.Drawing.Point(16, 240);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.ThemeName = "Office2010Black";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = false;
            this.btnCopy.Image = global::M4.Properties.Resources._15_Copy_Paste_IB_Profiles;
            this.btnCopy.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCopy.Location = new System.Drawing.Point(16, 209);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 25);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.ThemeName = "Office2010Black";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // gbMergeItems
            // 
            this.gbMergeItems.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gbMergeItems.BackColor = System.Drawing.SystemColors.Window;
            this.gbMergeItems.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.gbMergeItems.Controls.Add(this.lvMergeItems);
            this.gbMergeItems.FooterText = "";
            this.gbMergeItems.FooterTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.gbMergeItems.ForeColor = System.Drawing.Color.Lime;
            this.gbMergeItems.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            this.gbMergeItems.HeaderText = "";
            this.gbMergeItems.Location = new System.Drawing.Point(3, 380);
            this.gbMergeItems.Name = "gbMergeItems";
            this.gbMergeItems.Size = new System.Drawing.Size(472, 134);
            this.gbMergeItems.TabIndex = 8;
            this.gbMergeItems.ThemeName = "VisualStudio2012Dark";
            // 
            // lvMergeItems
            // 
            this.lvMergeItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvMergeItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.lvMergeItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvMergeItems.HideSelection = false;
            this.lvMergeItems.Location = new System.Drawing.Point(2, 18);
            this.lvMergeItems.MultiSelect = false;
            this.lvMergeItems.Name = "lvMergeItems";
            this.lvMergeItems.Size = new System.Drawing.Size(468, 114);
            this.lvMergeItems.TabIndex = 1;
            this.lvMergeItems.UseCompatibleStateImageBehavior = false;
            this.lvMergeItems.View = System.Windows.Forms.View.List;
            this.lvMergeItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvMergeItems_ItemSelectionChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmdMergeDown);
            this.panel2.Controls.Add(this.cmdMergeUp);
            this.panel2.Location = new System.Drawing.Point(351, 345);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(85, 33);
            this.panel2.TabIndex = 9;
            // 
            // cmdMergeDown
            // 
            this.cmdMergeDown.Enabled = false;
            this.cmdMergeDown.Image = ((System.Drawing.Image)(resources.GetObject("cmdMergeDown.Image")));
            this.cmdMergeDown.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdMergeDown.Location = new System.Drawing.Point(46, 3);
            this.cmdMergeDown.Name = "cmdMergeDown";
            this.cmdMergeDown.Size = new System.Drawing.Size(25, 25);
            this.cmdMergeDown.TabIndex = 0;
            this.cmdMergeDown.ThemeName = "Office2010Black";
            this.cmdMergeDown.Click += new System.EventHandler(this.cmdMergeDown_Click);
            // 
            // cmdMergeUp
            // 
            this.cmdMergeUp.Enabled = false;
            this.cmdMergeUp.Image = ((System.Drawing.Image)(resources.GetObject("cmdMergeUp.Image")));
            this.cmdMergeUp.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdMergeUp.Location = new System.Drawing.Point(15, 3);
            this.cmdMergeUp.Name = "cmdMergeUp";
            this.cmdMergeUp.Size = new System.Drawing.Size(25, 25);
            this.cmdMergeUp.TabIndex = 0;
            this.cmdMergeUp.ThemeName = "Office2010Black";
            this.cmdMergeUp.Click += new System.EventHandler(this.cmdMergeUp_Click);
            // 
            // cmdDown
            // 
            this.cmdDown.Enabled = false;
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
            this.cmdUp.Enabled = false;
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
            this.cmdAllLeft.Enabled = false;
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
            this.cmdSingleLeft.Enabled = false;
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
            this.cmdAllRight.Enabled = false;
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
            this.cmdSingleRight.Enabled = false;
            this.cmdSingleRight.Image = ((System.Drawing.Image)(resources.GetObject("cmdSingleRight.Image")));
            this.cmdSingleRight.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdSingleRight.Location = new System.Drawing.Point(16, 22);
            this.cmdSingleRight.Name = "cmdSingleRight";
            this.cmdSingleRight.Size = new System.Drawing.Size(75, 25);
            this.cmdSingleRight.TabIndex = 0;
            this.cmdSingleRight.ThemeName = "Office2010Black";
            this.cmdSingleRight.Click += new System.EventHandler(this.cmdSingleRight_Click);
            // 
            // GroupsProfilesAccountsManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gbMergeItems);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbAvailableItems);
            this.Controls.Add(this.gbSelectedItems);
            this.Name = "GroupsProfilesAccountsManager";
            this.Size = new System.Drawing.Size(478, 514);
            ((System.ComponentModel.ISupportInitialize)(this.gbSelectedItems)).EndInit();
            this.gbSelectedItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbAvailableItems)).EndInit();
            this.gbAvailableItems.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbMergeItems)).EndInit();
            this.gbMergeItems.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmdMergeDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMergeUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAllLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSingleLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAllRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSingleRight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGroupBox gbSelectedItems;
        private System.Windows.Forms.ListView lvSelectedItems;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private Telerik.WinControls.UI.RadGroupBox gbAvailableItems;
        private System.Windows.Forms.ListView lvAvailableItems;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Telerik.WinControls.UI.RadButton cmdSingleRight;
        private Telerik.WinControls.UI.RadButton cmdAllRight;
        private Telerik.WinControls.UI.RadButton cmdSingleLeft;
        private Telerik.WinControls.UI.RadButton cmdAllLeft;
        private Telerik.WinControls.UI.RadButton cmdUp;
        private Telerik.WinControls.UI.RadButton cmdDown;
        private System.Windows.Forms.Panel panel1;
        private Telerik.WinControls.UI.RadGroupBox gbMergeItems;
        private System.Windows.Forms.ListView lvMergeItems;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel panel2;
        private Telerik.WinControls.UI.RadButton cmdMergeDown;
        private Telerik.WinControls.UI.RadButton cmdMergeUp;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadButton btnCopy;
    }
}
