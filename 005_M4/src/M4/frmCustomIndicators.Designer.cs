namespace M4
{
    partial class frmCustomIndicators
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
            this.components = new System.ComponentModel.Container();
            this.lbIndicators = new Telerik.WinControls.UI.RadListView();
            this.btnNew = new Telerik.WinControls.UI.RadButton();
            this.btnEdit = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnInsert = new Telerik.WinControls.UI.RadButton();
            this.btnAddWizard = new Telerik.WinControls.UI.RadButton();
            this.btnDownloadStudies = new Telerik.WinControls.UI.RadButton();
            this.btnOrganiser = new Telerik.WinControls.UI.RadButton();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTradeScriptManual = new System.Windows.Forms.Label();
            this.groupsMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCloneStudy = new Telerik.WinControls.UI.RadMenuItem();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.radBtnAddGroup = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.lbIndicators)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddWizard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownloadStudies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOrganiser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnAddGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lbIndicators
            // 
            this.lbIndicators.AllowDragDrop = true;
            this.lbIndicators.AllowDrop = true;
            this.lbIndicators.AllowEdit = false;
            this.lbIndicators.AllowRemove = false;
            this.lbIndicators.CheckBoxesAlignment = Telerik.WinControls.UI.CheckBoxesAlignment.Far;
            this.lbIndicators.CheckBoxesPosition = Telerik.WinControls.UI.CheckBoxesPosition.Right;
            this.lbIndicators.EnableCustomGrouping = true;
            this.lbIndicators.Location = new System.Drawing.Point(12, 36);
            this.lbIndicators.Name = "lbIndicators";
            this.lbIndicators.SelectLastAddedItem = false;
            this.lbIndicators.ShowCheckBoxes = true;
            this.lbIndicators.ShowGroups = true;
            this.lbIndicators.Size = new System.Drawing.Size(596, 460);
            this.lbIndicators.TabIndex = 0;
            this.lbIndicators.ThemeName = "VisualStudio2012Dark";
            this.lbIndicators.SelectedIndexChanged += new System.EventHandler(this.lbIndicators_SelectedIndexChanged);
            this.lbIndicators.ItemMouseDown += new Telerik.WinControls.UI.ListViewItemMouseEventHandler(this.lbIndicators_ItemMouseDown);
            this.lbIndicators.ItemCheckedChanged += new Telerik.WinControls.UI.ListViewItemEventHandler(this.lbIndicators_ItemCheckedChanged);
            this.lbIndicators.DoubleClick += new System.EventHandler(this.lbIndicators_DoubleClick);
            this.lbIndicators.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lbIndicators_MouseClick);
            this.lbIndicators.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lbIndicators_PreviewKeyDown);
            // 
            // btnNew
            // 
            this.btnNew.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnNew.Image = global::M4.Properties.Resources._30x30_AddNewStudy;
            this.btnNew.Location = new System.Drawing.Point(3, 124);
            this.btnNew.Name = "btnNew";
            this.btnNew.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnNew.Size = new System.Drawing.Size(178, 38);
            this.btnNew.TabIndex = 8;
            this.btnNew.Text = "Add New Study";
            this.btnNew.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNew.ThemeName = "VisualStudio2012Dark";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnNew.GetChildAt(0))).Image = global::M4.Properties.Resources._30x30_AddNewStudy;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnNew.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnNew.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnNew.GetChildAt(0))).Text = "Add New Study";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnNew.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnNew.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnNew.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnNew.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnEdit.Image = global::M4.Properties.Resources._30x30_EditStudy;
            this.btnEdit.Location = new System.Drawing.Point(3, 212);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEdit.Size = new System.Drawing.Size(178, 38);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "Edit Study";
            this.btnEdit.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEdit.ThemeName = "VisualStudio2012Dark";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEdit.GetChildAt(0))).Image = global::M4.Properties.Resources._30x30_EditStudy;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEdit.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEdit.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEdit.GetChildAt(0))).Text = "Edit Study";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEdit.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEdit.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEdit.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEdit.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnDelete.Image = global::M4.Properties.Resources._30x30_DeleteStudy;
            this.btnDelete.Location = new System.Drawing.Point(3, 256);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDelete.Size = new System.Drawing.Size(178, 38);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete Study";
            this.btnDelete.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.ThemeName = "VisualStudio2012Dark";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDelete.GetChildAt(0))).Image = global::M4.Properties.Resources._30x30_DeleteStudy;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDelete.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDelete.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDelete.GetChildAt(0))).Text = "Delete Study";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDelete.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDelete.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDelete.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDelete.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnInsert);
            this.flowLayoutPanel1.Controls.Add(this.btnNew);
            this.flowLayoutPanel1.Controls.Add(this.btnAddWizard);
            this.flowLayoutPanel1.Controls.Add(this.btnEdit);
            this.flowLayoutPanel1.Controls.Add(this.btnDelete);
            this.flowLayoutPanel1.Controls.Add(this.btnDownloadStudies);
            this.flowLayoutPanel1.Controls.Add(this.btnOrganiser);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(614, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(181, 407);
            this.flowLayoutPanel1.TabIndex = 9;
            // 
            // btnInsert
            // 
            this.btnInsert.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnInsert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(234)))), ((int)(((byte)(133)))));
            this.btnInsert.Image = global::M4.Properties.Resources._27x29_InsertStudy;
            this.btnInsert.Location = new System.Drawing.Point(3, 13);
            this.btnInsert.Margin = new System.Windows.Forms.Padding(3, 3, 3, 70);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnInsert.Size = new System.Drawing.Size(178, 38);
            this.btnInsert.TabIndex = 10;
            this.btnInsert.Text = "Insert Study";
            this.btnInsert.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInsert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnInsert.ThemeName = "VisualStudio2012Dark";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnInsert.GetChildAt(0))).Image = global::M4.Properties.Resources._27x29_InsertStudy;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnInsert.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnInsert.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnInsert.GetChildAt(0))).Text = "Insert Study";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnInsert.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnInsert.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnInsert.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnInsert.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnInsert.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnAddWizard
            // 
            this.btnAddWizard.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnAddWizard.Image = global::M4.Properties.Resources._30x30_AddNewWizard;
            this.btnAddWizard.ImageKey = "30x30_AddNewStudy.png";
            this.btnAddWizard.Location = new System.Drawing.Point(3, 168);
            this.btnAddWizard.Name = "btnAddWizard";
            this.btnAddWizard.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnAddWizard.Size = new System.Drawing.Size(178, 38);
            this.btnAddWizard.TabIndex = 12;
            this.btnAddWizard.Text = "Add New Wizard";
            this.btnAddWizard.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddWizard.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddWizard.ThemeName = "VisualStudio2012Dark";
            this.btnAddWizard.Click += new System.EventHandler(this.btnAddWizard_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddWizard.GetChildAt(0))).Image = global::M4.Properties.Resources._30x30_AddNewWizard;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddWizard.GetChildAt(0))).ImageKey = "30x30_AddNewStudy.png";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddWizard.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddWizard.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddWizard.GetChildAt(0))).Text = "Add New Wizard";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddWizard.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddWizard.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddWizard.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddWizard.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDownloadStudies
            // 
            this.btnDownloadStudies.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnDownloadStudies.Image = global::M4.Properties.Resources._30x30_DownloadStudies;
            this.btnDownloadStudies.Location = new System.Drawing.Point(3, 300);
            this.btnDownloadStudies.Name = "btnDownloadStudies";
            this.btnDownloadStudies.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDownloadStudies.Size = new System.Drawing.Size(178, 38);
            this.btnDownloadStudies.TabIndex = 11;
            this.btnDownloadStudies.Text = "Download Studies";
            this.btnDownloadStudies.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDownloadStudies.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDownloadStudies.ThemeName = "VisualStudio2012Dark";
            this.btnDownloadStudies.Click += new System.EventHandler(this.btnDownloadStudies_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDownloadStudies.GetChildAt(0))).Image = global::M4.Properties.Resources._30x30_DownloadStudies;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDownloadStudies.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDownloadStudies.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDownloadStudies.GetChildAt(0))).Text = "Download Studies";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDownloadStudies.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDownloadStudies.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDownloadStudies.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDownloadStudies.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOrganiser
            // 
            this.btnOrganiser.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnOrganiser.Image = global::M4.Properties.Resources._30x30_Organizer;
            this.btnOrganiser.Location = new System.Drawing.Point(3, 344);
            this.btnOrganiser.Name = "btnOrganiser";
            this.btnOrganiser.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnOrganiser.Size = new System.Drawing.Size(178, 38);
            this.btnOrganiser.TabIndex = 13;
            this.btnOrganiser.Text = "Organizer";
            this.btnOrganiser.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOrganiser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrganiser.ThemeName = "VisualStudio2012Dark";
            this.btnOrganiser.Visible = false;
            this.btnOrganiser.Click += new System.EventHandler(this.btnOrganiser_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOrganiser.GetChildAt(0))).Image = global::M4.Properties.Resources._30x30_Organizer;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOrganiser.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOrganiser.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOrganiser.GetChildAt(0))).Text = "Organizer";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnOrganiser.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnOrganiser.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnOrganiser.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnOrganiser.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::M4.Properties.Resources.PoweredByTradeScript;
            this.pictureBox1.Location = new System.Drawing.Point(614, 413);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(181, 64);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // lblTradeScriptManual
            // 
            this.lblTradeScriptManual.AutoSize = true;
            this.lblTradeScriptManual.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Underline);
            this.lblTradeScriptManual.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblTradeScriptManual.Location = new System.Drawing.Point(724, 483);
            this.lblTradeScriptManual.Name = "lblTradeScriptManual";
            this.lblTradeScriptManual.Size = new System.Drawing.Size(71, 13);
            this.lblTradeScriptManual.TabIndex = 12;
            this.lblTradeScriptManual.Text = "What's This?";
            this.lblTradeScriptManual.Click += new System.EventHandler(this.lblTradeScriptManual_Click);
            // 
            // groupsMenu
            // 
            this.groupsMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditGroup,
            this.mnuDeleteGroup,
            this.mnuCloneStudy});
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
            // mnuCloneStudy
            // 
            this.mnuCloneStudy.Name = "mnuCloneStudy";
            this.mnuCloneStudy.Text = "Clone Study";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnCancel.Location = new System.Drawing.Point(617, 439);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnCancel.Size = new System.Drawing.Size(178, 38);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCancel.GetChildAt(0))).Image = null;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCancel.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCancel.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCancel.GetChildAt(0))).Text = "Cancel";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnCancel.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnCancel.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnCancel.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnCancel.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radBtnAddGroup
            // 
            this.radBtnAddGroup.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radBtnAddGroup.Image = global::M4.Properties.Resources.Add;
            this.radBtnAddGroup.Location = new System.Drawing.Point(12, 0);
            this.radBtnAddGroup.Name = "radBtnAddGroup";
            this.radBtnAddGroup.Padding = new System.Windows.Forms.Padding(3);
            this.radBtnAddGroup.Size = new System.Drawing.Size(189, 30);
            this.radBtnAddGroup.TabIndex = 14;
            this.radBtnAddGroup.Text = "Add Custom Studies Group";
            this.radBtnAddGroup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.radBtnAddGroup.ThemeName = "VisualStudio2012Dark";
            this.radBtnAddGroup.Click += new System.EventHandler(this.radBtnAddGroup_Click);
            // 
            // frmCustomIndicators
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(803, 516);
            this.Controls.Add(this.radBtnAddGroup);
            this.Controls.Add(this.lblTradeScriptManual);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.lbIndicators);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomIndicators";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quant Script Studies";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRelativeStrengthIndicators_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.lbIndicators)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnInsert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddWizard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDownloadStudies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOrganiser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnAddGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadListView lbIndicators;
        internal Telerik.WinControls.UI.RadButton btnNew;
        internal Telerik.WinControls.UI.RadButton btnEdit;
        internal Telerik.WinControls.UI.RadButton btnDelete;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        internal Telerik.WinControls.UI.RadButton btnInsert;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private System.Windows.Forms.PictureBox pictureBox1;
        internal Telerik.WinControls.UI.RadButton btnDownloadStudies;
        private System.Windows.Forms.Label lblTradeScriptManual;
        private Telerik.WinControls.UI.RadContextMenu groupsMenu;
        private Telerik.WinControls.UI.RadMenuItem mnuEditGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteGroup;
        internal Telerik.WinControls.UI.RadButton btnAddWizard;
        internal Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadMenuItem mnuCloneStudy;
        private Telerik.WinControls.UI.RadButton radBtnAddGroup;
        internal Telerik.WinControls.UI.RadButton btnOrganiser;
    }
}
