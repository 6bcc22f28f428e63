namespace M4.M4Components.Symbols_Panel.Helpers
{
    partial class UploadMissingPricesDialog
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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition3 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pnlOrders = new Telerik.WinControls.UI.RadScrollablePanel();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.btnUploadMissingAssetPrices = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.segmentedRingWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement();
            this.btnUpdate = new Telerik.WinControls.UI.RadButton();
            this.lblCountOfMissingPrice = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).BeginInit();
            this.pnlOrders.PanelContainer.SuspendLayout();
            this.pnlOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUploadMissingAssetPrices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCountOfMissingPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOrders
            // 
            this.pnlOrders.AllowAutomaticScrollToControl = false;
            this.pnlOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrders.Location = new System.Drawing.Point(0, 126);
            this.pnlOrders.Name = "pnlOrders";
            // 
            // pnlOrders.PanelContainer
            // 
            this.pnlOrders.PanelContainer.Controls.Add(this.grdInstruments);
            this.pnlOrders.PanelContainer.Size = new System.Drawing.Size(1075, 348);
            this.pnlOrders.Size = new System.Drawing.Size(1077, 350);
            this.pnlOrders.TabIndex = 33;
            this.pnlOrders.ThemeName = "VisualStudio2012Dark";
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(0, 3);
            // 
            // grdInstruments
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
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition3;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(1070, 342);
            this.grdInstruments.TabIndex = 2;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // btnUploadMissingAssetPrices
            // 
            this.btnUploadMissingAssetPrices.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnUploadMissingAssetPrices.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUploadMissingAssetPrices.Location = new System.Drawing.Point(12, 84);
            this.btnUploadMissingAssetPrices.Name = "btnUploadMissingAssetPrices";
            this.btnUploadMissingAssetPrices.Size = new System.Drawing.Size(116, 36);
            this.btnUploadMissingAssetPrices.TabIndex = 34;
            this.btnUploadMissingAssetPrices.Text = "Upload Asset Prices";
            this.btnUploadMissingAssetPrices.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUploadMissingAssetPrices.ThemeName = "VisualStudio2012Dark";
            this.btnUploadMissingAssetPrices.Click += new System.EventHandler(this.btnUploadMissingAssetPrices_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.BackColor = System.Drawing.Color.Transparent;
            this.radWaitingBar1.Location = new System.Drawing.Point(187, 12);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(48, 49);
            this.radWaitingBar1.TabIndex = 35;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.Visible = false;
            this.radWaitingBar1.WaitingIndicators.Add(this.segmentedRingWaitingBarIndicatorElement2);
            this.radWaitingBar1.WaitingSpeed = 20;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.SegmentedRing;
            // 
            // segmentedRingWaitingBarIndicatorElement2
            // 
            this.segmentedRingWaitingBarIndicatorElement2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.segmentedRingWaitingBarIndicatorElement2.Name = "segmentedRingWaitingBarIndicatorElement2";
            this.segmentedRingWaitingBarIndicatorElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.segmentedRingWaitingBarIndicatorElement2.UseCompatibleTextRendering = false;
            // 
            // btnUpdate
            // 
            this.btnUpdate.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnUpdate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.Location = new System.Drawing.Point(134, 84);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(116, 36);
            this.btnUpdate.TabIndex = 36;
            this.btnUpdate.Text = "Update Asset Prices";
            this.btnUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUpdate.ThemeName = "VisualStudio2012Dark";
            this.btnUpdate.Visible = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // lblCountOfMissingPrice
            // 
            this.lblCountOfMissingPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCountOfMissingPrice.Location = new System.Drawing.Point(309, 24);
            this.lblCountOfMissingPrice.Name = "lblCountOfMissingPrice";
            this.lblCountOfMissingPrice.Size = new System.Drawing.Size(2, 2);
            this.lblCountOfMissingPrice.TabIndex = 37;
            this.lblCountOfMissingPrice.ThemeName = "VisualStudio2012Dark";
            // 
            // UploadMissingPricesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1079, 482);
            this.Controls.Add(this.lblCountOfMissingPrice);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.btnUploadMissingAssetPrices);
            this.Controls.Add(this.pnlOrders);
            this.Name = "UploadMissingPricesDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "UploadMissingPricesDialog";
            this.ThemeName = "VisualStudio2012Dark";
            this.pnlOrders.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUploadMissingAssetPrices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCountOfMissingPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadScrollablePanel pnlOrders;
        private Telerik.WinControls.UI.RadGridView grdInstruments;
        private Telerik.WinControls.UI.RadButton btnUploadMissingAssetPrices;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement segmentedRingWaitingBarIndicatorElement2;
        private Telerik.WinControls.UI.RadButton btnUpdate;
        private Telerik.WinControls.UI.RadLabel lblCountOfMissingPrice;
    }
}
