namespace M4.M4Components.Portfolio_Panel.Helpers
{
    partial class TradeTicketReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnTicketID;
        private Telerik.WinControls.UI.GridViewDateTimeColumn _clmnTradeDate;
        private Telerik.WinControls.UI.GridViewDateTimeColumn _clmnSettleDate;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmSide;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnOpCIStatus;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnLeverage;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnSingleType;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnSingleTypeRIC;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnComplexType;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnComplexTypeRIC;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnBroker;
        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnTrader;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnAlloc;
        private Telerik.WinControls.UI.GridViewDecimalColumn _clmnRecon;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeTicketReport));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.cmbPMCode = new Telerik.WinControls.UI.RadDropDownList();
            this.pickerStartDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.pickerEndDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.lblFullInformation = new Telerik.WinControls.UI.RadLabel();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPMCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerEndDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFullInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 12);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(52, 18);
            this.radLabel1.TabIndex = 27;
            this.radLabel1.Text = "PM Code";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbPMCode
            // 
            this.cmbPMCode.AutoSize = false;
            this.cmbPMCode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbPMCode.Location = new System.Drawing.Point(12, 36);
            this.cmbPMCode.Name = "cmbPMCode";
            this.cmbPMCode.Size = new System.Drawing.Size(171, 24);
            this.cmbPMCode.TabIndex = 26;
            this.cmbPMCode.ThemeName = "VisualStudio2012Dark";
            this.cmbPMCode.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbPMCode_SelectedIndexChanged);
            // 
            // pickerStartDate
            // 
            this.pickerStartDate.Culture = new System.Globalization.CultureInfo("en-US");
            this.pickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pickerStartDate.Location = new System.Drawing.Point(203, 36);
            this.pickerStartDate.Name = "pickerStartDate";
            this.pickerStartDate.Size = new System.Drawing.Size(135, 20);
            this.pickerStartDate.TabIndex = 146;
            this.pickerStartDate.TabStop = false;
            this.pickerStartDate.Text = "11/2/2022";
            this.pickerStartDate.ThemeName = "VisualStudio2012Dark";
            this.pickerStartDate.Value = new System.DateTime(2022, 11, 2, 0, 0, 0, 0);
            this.pickerStartDate.ValueChanged += new System.EventHandler(this.pickerStartDate_ValueChanged);
            // 
            // radLabel17
            // 
            this.radLabel17.Location = new System.Drawing.Point(203, 12);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.Size = new System.Drawing.Size(87, 18);
            this.radLabel17.TabIndex = 145;
            this.radLabel17.Text = "Trade Date Start";
            this.radLabel17.ThemeName = "VisualStudio2012Dark";
            // 
            // pickerEndDate
            // 
            this.pickerEndDate.Culture = new System.Globalization.CultureInfo("en-US");
            this.pickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pickerEndDate.Location = new System.Drawing.Point(353, 36);
            this.pickerEndDate.Name = "pickerEndDate";
            this.pickerEndDate.Size = new System.Drawing.Size(135, 20);
            this.pickerEndDate.TabIndex = 148;
            this.pickerEndDate.TabStop = false;
            this.pickerEndDate.Text = "11/10/2022";
            this.pickerEndDate.ThemeName = "VisualStudio2012Dark";
            this.pickerEndDate.Value = new System.DateTime(2022, 11, 10, 0, 0, 0, 0);
            this.pickerEndDate.ValueChanged += new System.EventHandler(this.pickerEndDate_ValueChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(353, 12);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(83, 18);
            this.radLabel2.TabIndex = 147;
            this.radLabel2.Text = "Trade Date End";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // lblFullInformation
            // 
            this.lblFullInformation.Location = new System.Drawing.Point(494, 36);
            this.lblFullInformation.Name = "lblFullInformation";
            this.lblFullInformation.Size = new System.Drawing.Size(427, 76);
            this.lblFullInformation.TabIndex = 149;
            this.lblFullInformation.Text = resources.GetString("lblFullInformation.Text");
            this.lblFullInformation.ThemeName = "VisualStudio2012Dark";
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdInstruments.Location = new System.Drawing.Point(12, 152);
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(1385, 268);
            this.grdInstruments.TabIndex = 150;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // TradeTicketReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1409, 450);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.lblFullInformation);
            this.Controls.Add(this.pickerEndDate);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.pickerStartDate);
            this.Controls.Add(this.radLabel17);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.cmbPMCode);
            this.Name = "TradeTicketReport";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "TradeTicketReport";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPMCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerEndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFullInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadDropDownList cmbPMCode;
        private Telerik.WinControls.UI.RadDateTimePicker pickerStartDate;
        internal Telerik.WinControls.UI.RadLabel radLabel17;
        private Telerik.WinControls.UI.RadDateTimePicker pickerEndDate;
        internal Telerik.WinControls.UI.RadLabel radLabel2;
        internal Telerik.WinControls.UI.RadLabel lblFullInformation;
        private Telerik.WinControls.UI.RadGridView grdInstruments;
        #endregion
    }
}
