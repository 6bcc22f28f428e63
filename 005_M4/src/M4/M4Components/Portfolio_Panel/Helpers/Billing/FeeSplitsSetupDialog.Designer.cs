namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
partial class FeeSplitsSetupDialog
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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition15 = new Telerik.WinControls.UI.TableViewDefinition();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(12, 41);
            // 
            // 
            // 
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnReorder = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.EnableSorting = false;
            this.grdInstruments.MasterTemplate.ShowFilteringRow = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition15;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(1189, 397);
            this.grdInstruments.TabIndex = 35;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.CellValidating += new Telerik.WinControls.UI.CellValidatingEventHandler(this.grdInstruments_CellValidating);
            this.grdInstruments.CellValidated += new Telerik.WinControls.UI.CellValidatedEventHandler(this.grdInstruments_CellValidated);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(12, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 152;
            this.btnSave.Text = "Save";
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FeeSplitsSetupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1213, 450);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grdInstruments);
            this.Name = "FeeSplitsSetupDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "FeeSplitsSetupDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

    }

        #endregion
        private Telerik.WinControls.UI.RadGridView grdInstruments;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnPortfolio;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnAlias;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnCustodialAccount;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK1Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK1Pct;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK2Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK2Pct;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK3Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK3Pct;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK4Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK4Pct;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK5Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK5Pct;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK6Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK6Pct;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK7Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK7Pct;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK8Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK8Pct;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK9Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK9Pct;
        private Telerik.WinControls.UI.GridViewComboBoxColumn _clmnSTK10Code;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnSTK10Pct;
        private Telerik.WinControls.UI.GridViewCommandColumn _clmnDeleteRow;
        internal Telerik.WinControls.UI.RadButton btnSave;
    }
}
