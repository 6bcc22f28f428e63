namespace M4.M4Components.Portfolio_Panel.Helpers
{
    partial class CustodialDataFilterGroupDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.lvTemplates = new Telerik.WinControls.UI.RadListView();
            this.cmbCustodians = new Telerik.WinControls.UI.RadDropDownList();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.btnSaveFilter = new Telerik.WinControls.UI.RadButton();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.txtValue = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.txtGroupName = new Telerik.WinControls.UI.RadTextBox();
            this.btnDeleteGroupName = new Telerik.WinControls.UI.RadButton();
            this.btnSaveGroupName = new Telerik.WinControls.UI.RadButton();
            this.cmbFilterType = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.ctrlTemplate = new M4.M4Components.Portfolio_Panel.Helpers.DDLWithFields();
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCustodians)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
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
            this.cmbCustodians.Location = new System.Drawing.Point(241, 85);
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
            this.grdInstruments.Location = new System.Drawing.Point(666, 12);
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
            this.grdInstruments.Size = new System.Drawing.Size(457, 437);
            this.grdInstruments.TabIndex = 34;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdInstruments_ViewCellFormatting);
            // 
            // btnSaveFilter
            // 
            this.btnSaveFilter.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnSaveFilter.Enabled = false;
            this.btnSaveFilter.Image = global::M4.Properties.Resources.saveTemplate;
            this.btnSaveFilter.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveFilter.Location = new System.Drawing.Point(623, 85);
            this.btnSaveFilter.Name = "btnSaveFilter";
            this.btnSaveFilter.Size = new System.Drawing.Size(32, 23);
            this.btnSaveFilter.TabIndex = 37;
            this.btnSaveFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveFilter.ThemeName = "VisualStudio2012Dark";
            this.btnSaveFilter.Click += new System.EventHandler(this.btnSave_Click);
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
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(371, 84);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(116, 24);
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
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(351, 12);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(71, 18);
            this.radLabel3.TabIndex = 44;
            this.radLabel3.Text = "Group Name";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(237, 36);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(337, 24);
            this.txtGroupName.TabIndex = 43;
            this.txtGroupName.ThemeName = "VisualStudio2012Dark";
            // 
            // btnDeleteGroupName
            // 
            this.btnDeleteGroupName.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnDeleteGroupName.Image = global::M4.Properties.Resources.Delete;
            this.btnDeleteGroupName.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeleteGroupName.Location = new System.Drawing.Point(628, 36);
            this.btnDeleteGroupName.Name = "btnDeleteGroupName";
            this.btnDeleteGroupName.Size = new System.Drawing.Size(32, 23);
            this.btnDeleteGroupName.TabIndex = 46;
            this.btnDeleteGroupName.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeleteGroupName.ThemeName = "VisualStudio2012Dark";
            this.btnDeleteGroupName.Click += new System.EventHandler(this.btnDeleteGroupName_Click);
            // 
            // btnSaveGroupName
            // 
            this.btnSaveGroupName.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnSaveGroupName.Image = global::M4.Properties.Resources.saveTemplate;
            this.btnSaveGroupName.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveGroupName.Location = new System.Drawing.Point(590, 36);
            this.btnSaveGroupName.Name = "btnSaveGroupName";
            this.btnSaveGroupName.Size = new System.Drawing.Size(32, 23);
            this.btnSaveGroupName.TabIndex = 45;
            this.btnSaveGroupName.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveGroupName.ThemeName = "VisualStudio2012Dark";
            this.btnSaveGroupName.Click += new System.EventHandler(this.btnSaveGroupName_Click);
            // 
            // cmbFilterType
            // 
            this.cmbFilterType.AutoSize = false;
            this.cmbFilterType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbFilterType.Location = new System.Drawing.Point(493, 84);
            this.cmbFilterType.Name = "cmbFilterType";
            this.cmbFilterType.NullText = "All Currencies";
            this.cmbFilterType.Size = new System.Drawing.Size(124, 24);
            this.cmbFilterType.TabIndex = 47;
            this.cmbFilterType.ThemeName = "VisualStudio2012Dark";
            this.cmbFilterType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbFilterType_SelectedIndexChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(549, 61);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(58, 18);
            this.radLabel4.TabIndex = 48;
            this.radLabel4.Text = "Filter Type";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // ctrlTemplate
            // 
            this.ctrlTemplate.Enabled = false;
            this.ctrlTemplate.FileTypes = null;
            this.ctrlTemplate.Location = new System.Drawing.Point(241, 109);
            this.ctrlTemplate.Name = "ctrlTemplate";
            this.ctrlTemplate.Size = new System.Drawing.Size(181, 329);
            this.ctrlTemplate.TabIndex = 33;
            // 
            // CustodialDataFilterGroupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1123, 450);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.cmbFilterType);
            this.Controls.Add(this.btnDeleteGroupName);
            this.Controls.Add(this.btnSaveGroupName);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.txtGroupName);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSaveFilter);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.ctrlTemplate);
            this.Controls.Add(this.cmbCustodians);
            this.Controls.Add(this.lvTemplates);
            this.Name = "CustodialDataFilterGroupDialog";

            this.RootElement.ApplyShapeToControl = true;
            this.Text = "CustodialDataImportTemplateDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCustodians)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilterType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadListView lvTemplates;
        private Telerik.WinControls.UI.RadDropDownList cmbCustodians;
        private DDLWithFields ctrlTemplate;
        private Telerik.WinControls.UI.RadGridView grdInstruments;
        private Telerik.WinControls.UI.RadButton btnSaveFilter;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadTextBox txtValue;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadTextBox txtGroupName;
        private Telerik.WinControls.UI.RadButton btnDeleteGroupName;
        private Telerik.WinControls.UI.RadButton btnSaveGroupName;
        private Telerik.WinControls.UI.RadDropDownList cmbFilterType;
        private Telerik.WinControls.UI.RadLabel radLabel4;

    }
}
