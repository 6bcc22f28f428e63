namespace M4.Trading.Controls.OrderEntry
{
    partial class Positions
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
            if (disposing && _manager != null)
            {
                _manager.OrderUpdated -= Manager_OrderUpdated;
                _manager.PositionUpdated -= Manager_PositionUpdated;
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
            Telerik.WinControls.Data.FilterDescriptor filterDescriptor1 = new Telerik.WinControls.Data.FilterDescriptor();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            this.childTemplate = new Telerik.WinControls.UI.GridViewTemplate();
            this.grdPositions = new Telerik.WinControls.UI.RadGridView();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            ((System.ComponentModel.ISupportInitialize)(this.childTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPositions.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // childTemplate
            // 
            this.childTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.childTemplate.EnableCustomFiltering = true;
            filterDescriptor1.IsFilterEditor = true;
            filterDescriptor1.Operator = Telerik.WinControls.Data.FilterOperator.IsNotEqualTo;
            filterDescriptor1.PropertyName = "Status";
            filterDescriptor1.Value = "Filled";
            this.childTemplate.FilterDescriptors.AddRange(new Telerik.WinControls.Data.FilterDescriptor[] {
            filterDescriptor1});
            this.childTemplate.ShowFilteringRow = false;
            this.childTemplate.ViewDefinition = tableViewDefinition1;
            // 
            // grdPositions
            // 
            this.grdPositions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPositions.AutoScroll = true;
            this.grdPositions.Location = new System.Drawing.Point(3, 3);
            // 
            // grdPositions
            // 
            this.grdPositions.MasterTemplate.AllowAddNewRow = false;
            this.grdPositions.MasterTemplate.AllowDeleteRow = false;
            this.grdPositions.MasterTemplate.AllowEditRow = false;
            this.grdPositions.MasterTemplate.AllowRowResize = false;
            this.grdPositions.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdPositions.MasterTemplate.EnableGrouping = false;
            this.grdPositions.MasterTemplate.EnableSorting = false;
            this.grdPositions.MasterTemplate.Templates.AddRange(new Telerik.WinControls.UI.GridViewTemplate[] {
            this.childTemplate});
            this.grdPositions.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.grdPositions.Name = "grdPositions";
            this.grdPositions.ShowRowErrors = false;
            this.grdPositions.Size = new System.Drawing.Size(1100, 411);
            this.grdPositions.TabIndex = 1;
            this.grdPositions.ThemeName = "VisualStudio2012Dark";
            // 
            // Positions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grdPositions);
            this.Name = "Positions";
            this.Size = new System.Drawing.Size(1106, 417);
            ((System.ComponentModel.ISupportInitialize)(this.childTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPositions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPositions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.GridViewTextBoxColumn colAccount;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colSymbol;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colRealizedPnL;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colUnrealizedPnL;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colQuantity;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colLastPrice;
        private Telerik.WinControls.UI.RadGridView grdPositions;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.GridViewTemplate childTemplate;
    }
}
