namespace M4.Data_Feed.Basics.Forms
{
    partial class SymbolUtilityDialog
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
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.txtSymbolName = new Telerik.WinControls.UI.RadTextBox();
            this.txtDescription = new Telerik.WinControls.UI.RadTextBox();
            this.cmbExchange = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbInstrumentType = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbCurrency = new Telerik.WinControls.UI.RadDropDownList();
            this.btnLookup = new Telerik.WinControls.UI.RadButton();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.btnConnect = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbolName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExchange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstrumentType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(603, 101);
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
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(734, 259);
            this.grdInstruments.TabIndex = 0;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.VirtualMode = true;
            this.grdInstruments.RowFormatting += GrdInstruments_RowFormatting;
            this.grdInstruments.CellValueNeeded += GrdInstruments_CellValueNeeded;
            this.grdInstruments.CellValuePushed += GrdInstruments_CellValuePushed;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(1111, 366);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.ThemeName = "VisualStudio2012Dark";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(1227, 366);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtSymbolName
            // 
            this.txtSymbolName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSymbolName.Location = new System.Drawing.Point(634, 3);
            this.txtSymbolName.Name = "txtSymbolName";
            this.txtSymbolName.NullText = "Insert Symbol";
            this.txtSymbolName.Size = new System.Drawing.Size(231, 24);
            this.txtSymbolName.TabIndex = 3;
            this.txtSymbolName.ThemeName = "VisualStudio2012Dark";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(634, 33);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.NullText = "Insert Name";
            this.txtDescription.Size = new System.Drawing.Size(231, 24);
            this.txtDescription.TabIndex = 4;
            this.txtDescription.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbExchange
            // 
            this.cmbExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbExchange.AutoSize = false;
            this.cmbExchange.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbExchange.Location = new System.Drawing.Point(871, 33);
            this.cmbExchange.Name = "cmbExchange";
            this.cmbExchange.NullText = "All Exchanges";
            this.cmbExchange.Size = new System.Drawing.Size(207, 24);
            this.cmbExchange.TabIndex = 6;
            this.cmbExchange.Text = "All Exchanges";
            this.cmbExchange.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbInstrumentType
            // 
            this.cmbInstrumentType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInstrumentType.AutoSize = false;
            this.cmbInstrumentType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbInstrumentType.Location = new System.Drawing.Point(871, 3);
            this.cmbInstrumentType.Name = "cmbInstrumentType";
            this.cmbInstrumentType.NullText = "All Instrument Types";
            this.cmbInstrumentType.Size = new System.Drawing.Size(207, 24);
            this.cmbInstrumentType.TabIndex = 7;
            this.cmbInstrumentType.Text = "All Instrument Types";
            this.cmbInstrumentType.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCurrency.AutoSize = false;
            this.cmbCurrency.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbCurrency.Location = new System.Drawing.Point(871, 63);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.NullText = "All Currencies";
            this.cmbCurrency.Size = new System.Drawing.Size(207, 24);
            this.cmbCurrency.TabIndex = 8;
            this.cmbCurrency.Text = "All Currencies";
            this.cmbCurrency.ThemeName = "VisualStudio2012Dark";
            // 
            // btnLookup
            // 
            this.btnLookup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLookup.Image = global::M4.Properties.Resources._9_Lookup;
            this.btnLookup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLookup.Location = new System.Drawing.Point(764, 63);
            this.btnLookup.Name = "btnLookup";
            this.btnLookup.Size = new System.Drawing.Size(101, 24);
            this.btnLookup.TabIndex = 9;
            this.btnLookup.Text = "Lookup";
            this.btnLookup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLookup.ThemeName = "VisualStudio2012Dark";
            this.btnLookup.Click += BtnLookup_Click;
            // 
            // picLogo
            // 
            this.picLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLogo.Image = global::M4.Properties.Resources.IBLargeLogo;
            this.picLogo.Location = new System.Drawing.Point(1089, 3);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(250, 84);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabIndex = 10;
            this.picLogo.TabStop = false;
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnect.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnConnect.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnConnect.Location = new System.Drawing.Point(657, 63);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(101, 24);
            this.btnConnect.TabIndex = 11;
            this.btnConnect.Text = "Connect";
            this.btnConnect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConnect.ThemeName = "VisualStudio2012Dark";
            this.btnConnect.Click += btnConnect_Click;
            // 
            // SymbolUtilityDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1342, 398);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.btnLookup);
            this.Controls.Add(this.cmbCurrency);
            this.Controls.Add(this.cmbInstrumentType);
            this.Controls.Add(this.cmbExchange);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtSymbolName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grdInstruments);
            this.Name = "SymbolUtilityDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "SymbolUtilityDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbolName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExchange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstrumentType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadGridView grdInstruments;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadTextBox txtSymbolName;
        private Telerik.WinControls.UI.RadTextBox txtDescription;
        private Telerik.WinControls.UI.RadDropDownList cmbExchange;
        private Telerik.WinControls.UI.RadDropDownList cmbInstrumentType;
        private Telerik.WinControls.UI.RadDropDownList cmbCurrency;
        private Telerik.WinControls.UI.RadButton btnLookup;
        private System.Windows.Forms.PictureBox picLogo;
        private Telerik.WinControls.UI.RadButton btnConnect;
    }
}
