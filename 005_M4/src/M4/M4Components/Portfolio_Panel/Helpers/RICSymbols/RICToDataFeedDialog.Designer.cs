namespace M4.M4Components.Portfolio_Panel.Helpers.RICSymbols
{
    partial class RICToDataFeedDialog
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
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.ddlRIC = new Telerik.WinControls.UI.RadDropDownList();
            this.ddlDataFeed = new Telerik.WinControls.UI.RadDropDownList();
            this.txtSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.btnAddLink = new Telerik.WinControls.UI.RadButton();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlRIC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlDataFeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(155, 35);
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
            this.grdInstruments.Size = new System.Drawing.Size(410, 188);
            this.grdInstruments.TabIndex = 35;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // ddlRIC
            // 
            this.ddlRIC.AutoSize = false;
            this.ddlRIC.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddlRIC.Location = new System.Drawing.Point(12, 35);
            this.ddlRIC.Name = "ddlRIC";
            this.ddlRIC.NullText = "All Currencies";
            this.ddlRIC.Size = new System.Drawing.Size(124, 24);
            this.ddlRIC.TabIndex = 36;
            this.ddlRIC.ThemeName = "VisualStudio2012Dark";
            this.ddlRIC.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ddlRIC_SelectedIndexChanged);
            // 
            // ddlDataFeed
            // 
            this.ddlDataFeed.AutoSize = false;
            this.ddlDataFeed.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddlDataFeed.Location = new System.Drawing.Point(155, 263);
            this.ddlDataFeed.Name = "ddlDataFeed";
            this.ddlDataFeed.NullText = "All Currencies";
            this.ddlDataFeed.Size = new System.Drawing.Size(124, 24);
            this.ddlDataFeed.TabIndex = 37;
            this.ddlDataFeed.ThemeName = "VisualStudio2012Dark";
            // 
            // txtSymbol
            // 
            this.txtSymbol.Location = new System.Drawing.Point(285, 263);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(154, 24);
            this.txtSymbol.TabIndex = 38;
            this.txtSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // btnAddLink
            // 
            this.btnAddLink.Location = new System.Drawing.Point(445, 264);
            this.btnAddLink.Name = "btnAddLink";
            this.btnAddLink.Size = new System.Drawing.Size(75, 23);
            this.btnAddLink.TabIndex = 39;
            this.btnAddLink.Text = "Add Link";
            this.btnAddLink.ThemeName = "VisualStudio2012Dark";
            this.btnAddLink.Click += new System.EventHandler(this.btnAddLink_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 18);
            this.label1.TabIndex = 40;
            this.label1.Text = "Select RIC";
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(155, 239);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(86, 18);
            this.radLabel1.TabIndex = 41;
            this.radLabel1.Text = "Select DataFeed";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(285, 239);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(135, 18);
            this.radLabel2.TabIndex = 42;
            this.radLabel2.Text = "Pegged DataFeed Symbol";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // RICToDataFeedDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 299);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAddLink);
            this.Controls.Add(this.txtSymbol);
            this.Controls.Add(this.ddlDataFeed);
            this.Controls.Add(this.ddlRIC);
            this.Controls.Add(this.grdInstruments);
            this.Name = "RICToDataFeedDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "RICToDataFeedDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlRIC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlDataFeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.UI.RadGridView grdInstruments;
        private Telerik.WinControls.UI.RadDropDownList ddlRIC;
        private Telerik.WinControls.UI.RadDropDownList ddlDataFeed;
        private Telerik.WinControls.UI.RadTextBox txtSymbol;
        private Telerik.WinControls.UI.RadButton btnAddLink;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
    }
}
