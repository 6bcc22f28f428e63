namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    partial class InvoiceFeesheetTemplateDialog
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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            this.txtSource = new Telerik.WinControls.UI.RadTextBox();
            this.picLogoSymbol = new System.Windows.Forms.PictureBox();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.cmbTemplate = new Telerik.WinControls.UI.RadDropDownList();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(12, 42);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(426, 24);
            this.txtSource.TabIndex = 146;
            this.txtSource.ThemeName = "VisualStudio2012Dark";
            // 
            // picLogoSymbol
            // 
            this.picLogoSymbol.Image = global::M4.Properties.Resources.normal_folder;
            this.picLogoSymbol.Location = new System.Drawing.Point(444, 42);
            this.picLogoSymbol.Name = "picLogoSymbol";
            this.picLogoSymbol.Size = new System.Drawing.Size(28, 25);
            this.picLogoSymbol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogoSymbol.TabIndex = 147;
            this.picLogoSymbol.TabStop = false;
            this.picLogoSymbol.Click += new System.EventHandler(this.picLogoSymbol_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(409, 74);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 148;
            this.btnSave.Text = "Save";
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grdInstruments
            // 
            this.grdInstruments.Location = new System.Drawing.Point(12, 129);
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
            this.grdInstruments.MasterTemplate.ShowColumnHeaders = false;
            this.grdInstruments.MasterTemplate.ShowFilteringRow = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(464, 256);
            this.grdInstruments.TabIndex = 149;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.AutoSize = false;
            this.cmbTemplate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Feesheet Template";
            radListDataItem2.Text = "Invoice Template";
            this.cmbTemplate.Items.Add(radListDataItem1);
            this.cmbTemplate.Items.Add(radListDataItem2);
            this.cmbTemplate.Location = new System.Drawing.Point(12, 12);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.NullText = "All Currencies";
            this.cmbTemplate.Size = new System.Drawing.Size(151, 24);
            this.cmbTemplate.TabIndex = 150;
            this.cmbTemplate.ThemeName = "VisualStudio2012Dark";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(12, 99);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(173, 24);
            this.txtName.TabIndex = 151;
            this.txtName.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel17
            // 
            this.radLabel17.Location = new System.Drawing.Point(12, 72);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.Size = new System.Drawing.Size(99, 18);
            this.radLabel17.TabIndex = 152;
            this.radLabel17.Text = "Name of Template";
            this.radLabel17.ThemeName = "VisualStudio2012Dark";
            // 
            // InvoiceFeesheetTemplateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 399);
            this.Controls.Add(this.radLabel17);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.cmbTemplate);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.picLogoSymbol);
            this.Controls.Add(this.txtSource);
            this.Name = "InvoiceFeesheetTemplateDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Invoice & Feesheet Template Dialog";
            this.ThemeName = "VisualStudio2012Dark";
            this.Load += new System.EventHandler(this.InvoiceFeesheetTemplateDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadTextBox txtSource;
        private System.Windows.Forms.PictureBox picLogoSymbol;
        internal Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadGridView grdInstruments;
        private Telerik.WinControls.UI.RadDropDownList cmbTemplate;
        private Telerik.WinControls.UI.RadTextBox txtName;
        internal Telerik.WinControls.UI.RadLabel radLabel17;
    }
}
