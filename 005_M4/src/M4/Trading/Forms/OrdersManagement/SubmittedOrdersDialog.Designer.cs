namespace M4.Trading.Forms.OrdersManagement
{
    partial class SubmittedOrdersDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubmittedOrdersDialog));
            this.grdOrders = new Telerik.WinControls.UI.RadGridView();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdOrders
            // 
            this.grdOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOrders.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.grdOrders.MasterTemplate.AllowAddNewRow = false;
            this.grdOrders.MasterTemplate.AllowCellContextMenu = false;
            this.grdOrders.MasterTemplate.AllowDeleteRow = false;
            this.grdOrders.MasterTemplate.AllowDragToGroup = false;
            this.grdOrders.MasterTemplate.AllowEditRow = false;
            this.grdOrders.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.grdOrders.MasterTemplate.AllowRowResize = false;
            this.grdOrders.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdOrders.MasterTemplate.EnableFiltering = true;
            this.grdOrders.MasterTemplate.ShowFilteringRow = false;
            this.grdOrders.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.ShowGroupPanel = false;
            this.grdOrders.Size = new System.Drawing.Size(1089, 241);
            this.grdOrders.TabIndex = 3;
            this.grdOrders.Text = " ";
            this.grdOrders.ThemeName = "VisualStudio2012Dark";
            // 
            // SubmittedOrdersDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1089, 241);
            this.Controls.Add(this.grdOrders);
            this.Name = "SubmittedOrdersDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Submitted Orders";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.UI.RadGridView grdOrders;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
    }
}
