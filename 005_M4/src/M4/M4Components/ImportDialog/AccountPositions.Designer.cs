namespace M4.M4Components.ImportDialog
{
    partial class AccountPositions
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
            this.grdInstruments.Location = new System.Drawing.Point(3, 33);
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
            this.grdInstruments.Size = new System.Drawing.Size(776, 429);
            this.grdInstruments.TabIndex = 2;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.VirtualMode = true;
            this.grdInstruments.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.grdInstruments_RowFormatting);
            this.grdInstruments.CellValueNeeded += new Telerik.WinControls.UI.GridViewCellValueEventHandler(this.grdInstruments_CellValueNeeded);
            this.grdInstruments.CellValuePushed += new Telerik.WinControls.UI.GridViewCellValueEventHandler(this.grdInstruments_CellValuePushed);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(675, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // AccountPositions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 474);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grdInstruments);
            this.Name = "AccountPositions";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "AccountPositions";
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGridView grdInstruments;
        private Telerik.WinControls.UI.RadButton btnSave;
    }
}
