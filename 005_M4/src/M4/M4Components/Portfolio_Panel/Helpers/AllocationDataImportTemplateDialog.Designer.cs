namespace M4.M4Components.Portfolio_Panel.Helpers
{
    partial class AllocationDataImportTemplateDialog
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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.lvTemplates = new Telerik.WinControls.UI.RadListView();
            this.cmbCustodians = new Telerik.WinControls.UI.RadDropDownList();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.btnAddLink = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.ctrlTemplate = new DDLWithFields();
            this.ctrlTalnetor = new DDLWithFields();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.txtValue = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCustodians)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lvTemplates
            // 
            this.lvTemplates.AllowEdit = false;
            this.lvTemplates.AllowRemove = false;
            this.lvTemplates.Location = new System.Drawing.Point(12, 12);
            this.lvTemplates.Name = "lvTemplates";
            this.lvTemplates.Size = new System.Drawing.Size(223, 397);
            this.lvTemplates.TabIndex = 30;
            this.lvTemplates.ThemeName = "VisualStudio2012Dark";
            this.lvTemplates.SelectedItemChanged += new System.EventHandler(this.lvTemplates_SelectedItemChanged);
            // 
            // cmbCustodians
            // 
            this.cmbCustodians.AutoSize = false;
            this.cmbCustodians.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbCustodians.Location = new System.Drawing.Point(263, 85);
            this.cmbCustodians.Name = "cmbCustodians";
            this.cmbCustodians.NullText = "All Currencies";
            this.cmbCustodians.Size = new System.Drawing.Size(124, 24);
            this.cmbCustodians.TabIndex = 31;
            this.cmbCustodians.ThemeName = "VisualStudio2012Dark";
            this.cmbCustodians.SelectedValueChanged += new System.EventHandler(this.cmbCustodians_SelectedValueChanged);
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(654, 12);
            // 
            // 
            // 
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.EnableSorting = false;
            this.grdInstruments.MasterTemplate.ShowFilteringRow = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(432, 397);
            this.grdInstruments.TabIndex = 34;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdInstruments_ViewCellFormatting);
            // 
            // btnAddLink
            // 
            this.btnAddLink.Location = new System.Drawing.Point(549, 85);
            this.btnAddLink.Name = "btnAddLink";
            this.btnAddLink.Size = new System.Drawing.Size(75, 23);
            this.btnAddLink.TabIndex = 35;
            this.btnAddLink.Text = "Add Link";
            this.btnAddLink.ThemeName = "VisualStudio2012Dark";
            this.btnAddLink.Click += new System.EventHandler(this.btnAddLink_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::M4.Properties.Resources.Delete;
            this.btnDelete.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.Location = new System.Drawing.Point(592, 56);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(32, 23);
            this.btnDelete.TabIndex = 38;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.ThemeName = "VisualStudio2012Dark";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnSave.Enabled = false;
            this.btnSave.Image = global::M4.Properties.Resources.saveTemplate;
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Location = new System.Drawing.Point(554, 56);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(32, 23);
            this.btnSave.TabIndex = 37;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(263, 27);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(361, 24);
            this.txtName.TabIndex = 36;
            this.txtName.ThemeName = "VisualStudio2012Dark";
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(263, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 18);
            this.label1.TabIndex = 39;
            this.label1.Text = "Custodian";
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // ctrlTemplate
            // 
            this.ctrlTemplate.Enabled = false;
            this.ctrlTemplate.FileTypes = null;
            this.ctrlTemplate.Location = new System.Drawing.Point(263, 109);
            this.ctrlTemplate.Name = "ctrlTemplate";
            this.ctrlTemplate.Size = new System.Drawing.Size(181, 329);
            this.ctrlTemplate.TabIndex = 33;
            // 
            // ctrlTalnetor
            // 
            this.ctrlTalnetor.Enabled = false;
            this.ctrlTalnetor.FileTypes = null;
            this.ctrlTalnetor.Location = new System.Drawing.Point(450, 109);
            this.ctrlTalnetor.Name = "ctrlTalnetor";
            this.ctrlTalnetor.Size = new System.Drawing.Size(181, 329);
            this.ctrlTalnetor.TabIndex = 32;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(388, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(36, 18);
            this.radLabel1.TabIndex = 40;
            this.radLabel1.Text = "Name";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(393, 84);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(150, 24);
            this.txtValue.TabIndex = 41;
            this.txtValue.ThemeName = "VisualStudio2012Dark";
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(432, 61);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(34, 18);
            this.radLabel2.TabIndex = 42;
            this.radLabel2.Text = "Value";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // AllocationDataImportTemplateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1098, 450);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnAddLink);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.ctrlTemplate);
            this.Controls.Add(this.ctrlTalnetor);
            this.Controls.Add(this.cmbCustodians);
            this.Controls.Add(this.lvTemplates);
            this.Name = "CustodialDataImportTemplateDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "CustodialDataImportTemplateDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCustodians)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadListView lvTemplates;
        private Telerik.WinControls.UI.RadDropDownList cmbCustodians;
        private DDLWithFields ctrlTalnetor;
        private DDLWithFields ctrlTemplate;
        private Telerik.WinControls.UI.RadGridView grdInstruments;
        private Telerik.WinControls.UI.RadButton btnAddLink;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadTextBox txtName;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadTextBox txtValue;
        private Telerik.WinControls.UI.RadLabel radLabel2;
    }
}
