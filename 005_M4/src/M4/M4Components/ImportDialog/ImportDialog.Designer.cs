using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4.M4Components.ImportDialog
{
    partial class ImportDialog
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
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDialog));
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.picLogoSymbol = new System.Windows.Forms.PictureBox();
            this.btnConnect = new Telerik.WinControls.UI.RadButton();
            this.btnImport = new Telerik.WinControls.UI.RadButton();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.picLogoSymbolFeed = new System.Windows.Forms.PictureBox();
            this.cmbFeeds = new Telerik.WinControls.UI.RadDropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbolFeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(512, 87);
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
            this.grdInstruments.Size = new System.Drawing.Size(690, 312);
            this.grdInstruments.TabIndex = 1;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.VirtualMode = true;
            this.grdInstruments.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.grdInstruments_RowFormatting);
            this.grdInstruments.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdInstruments_CellFormatting);
            this.grdInstruments.CellValueNeeded += new Telerik.WinControls.UI.GridViewCellValueEventHandler(this.grdInstruments_CellValueNeeded);
            this.grdInstruments.CellValuePushed += new Telerik.WinControls.UI.GridViewCellValueEventHandler(this.grdInstruments_CellValuePushed);
            // 
            // picLogoSymbol
            // 
            this.picLogoSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLogoSymbol.Location = new System.Drawing.Point(1011, 12);
            this.picLogoSymbol.Name = "picLogoSymbol";
            this.picLogoSymbol.Size = new System.Drawing.Size(191, 60);
            this.picLogoSymbol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogoSymbol.TabIndex = 22;
            this.picLogoSymbol.TabStop = false;
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnect.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnConnect.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConnect.Location = new System.Drawing.Point(784, 28);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(101, 24);
            this.btnConnect.TabIndex = 21;
            this.btnConnect.Text = "Connect";
            this.btnConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConnect.ThemeName = "VisualStudio2012Dark";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.Image = global::M4.Properties.Resources._9_Lookup;
            this.btnImport.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImport.Location = new System.Drawing.Point(891, 28);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(114, 24);
            this.btnImport.TabIndex = 20;
            this.btnImport.Text = "Import Accounts";
            this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImport.ThemeName = "VisualStudio2012Dark";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnOk.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOk.Location = new System.Drawing.Point(992, 414);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(101, 24);
            this.btnOk.TabIndex = 22;
            this.btnOk.Text = "Ok";
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.ThemeName = "VisualStudio2012Dark";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Location = new System.Drawing.Point(1101, 414);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 24);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "cmcmarkets.png");
            this.imageList1.Images.SetKeyName(1, "IB.png");
            this.imageList1.Images.SetKeyName(2, "Talnetor.png");
            // 
            // picLogoSymbolFeed
            // 
            this.picLogoSymbolFeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLogoSymbolFeed.Location = new System.Drawing.Point(652, 28);
            this.picLogoSymbolFeed.Name = "picLogoSymbolFeed";
            this.picLogoSymbolFeed.Size = new System.Drawing.Size(105, 25);
            this.picLogoSymbolFeed.TabIndex = 24;
            this.picLogoSymbolFeed.TabStop = false;
            // 
            // cmbFeeds
            // 
            this.cmbFeeds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFeeds.AutoSize = false;
            this.cmbFeeds.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbFeeds.Location = new System.Drawing.Point(512, 28);
            this.cmbFeeds.Name = "cmbFeeds";
            this.cmbFeeds.NullText = "All Currencies";
            this.cmbFeeds.Size = new System.Drawing.Size(124, 24);
            this.cmbFeeds.TabIndex = 23;
            this.cmbFeeds.ThemeName = "VisualStudio2012Dark";
            this.cmbFeeds.SelectedValueChanged += new System.EventHandler(this.cmbFeeds_SelectedValueChanged);
            // 
            // ImportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1214, 450);
            this.Controls.Add(this.picLogoSymbolFeed);
            this.Controls.Add(this.cmbFeeds);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.picLogoSymbol);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.grdInstruments);
            this.Name = "ImportDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "ImportDialog";
            this.ThemeName = "VisualStudio2012Dark";
            this.Load += new System.EventHandler(this.ImportDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbolFeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private RadGridView grdInstruments;
        private RadDropDownList cmbFeeds;
    }
}
