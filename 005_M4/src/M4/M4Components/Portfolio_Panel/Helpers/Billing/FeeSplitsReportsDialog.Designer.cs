using System;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing {
    partial class FeeSplitsReportsDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem8 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem9 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem10 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem11 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem12 = new Telerik.WinControls.UI.RadListDataItem();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.btnSaveReports = new Telerik.WinControls.UI.RadButton();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.cmbLevel = new Telerik.WinControls.UI.RadDropDownList();
            this.pickerDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.cmbOperator = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.numManagementFeeProcent = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.numCustodyFeeProcent = new Telerik.WinControls.UI.RadSpinEditor();
            this.btnAccounting = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numManagementFeeProcent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCustodyFeeProcent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccounting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(12, 55);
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
            this.grdInstruments.Size = new System.Drawing.Size(1189, 383);
            this.grdInstruments.TabIndex = 35;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.CellEndEdit += new Telerik.WinControls.UI.GridViewCellEventHandler(this.grdInstruments_CellEndEdit);
            this.grdInstruments.ValueChanged += new System.EventHandler(this.grdInstruments_ValueChanged);
            this.grdInstruments.CellValidating += new Telerik.WinControls.UI.CellValidatingEventHandler(this.grdInstruments_CellValidating);
            this.grdInstruments.CellValidated += new Telerik.WinControls.UI.CellValidatedEventHandler(this.grdInstruments_CellValidated);
            this.grdInstruments.CellValueChanged += new Telerik.WinControls.UI.GridViewCellEventHandler(this.grdInstruments_CellValueChanged);
            // 
            // btnSaveReports
            // 
            this.btnSaveReports.Location = new System.Drawing.Point(545, 28);
            this.btnSaveReports.Name = "btnSaveReports";
            this.btnSaveReports.Size = new System.Drawing.Size(90, 23);
            this.btnSaveReports.TabIndex = 152;
            this.btnSaveReports.Text = "Save Reports";
            this.btnSaveReports.ThemeName = "VisualStudio2012Dark";
            this.btnSaveReports.Click += new System.EventHandler(this.btnSaveReports_Click);
            // 
            // radLabel17
            // 
            this.radLabel17.Location = new System.Drawing.Point(132, 3);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.Size = new System.Drawing.Size(32, 18);
            this.radLabel17.TabIndex = 154;
            this.radLabel17.Text = "Level";
            this.radLabel17.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbLevel
            // 
            this.cmbLevel.AutoSize = false;
            this.cmbLevel.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "1";
            radListDataItem2.Text = "2";
            radListDataItem3.Text = "3";
            radListDataItem4.Text = "4";
            radListDataItem5.Text = "5";
            radListDataItem6.Text = "6";
            radListDataItem7.Text = "7";
            radListDataItem8.Text = "8";
            radListDataItem9.Text = "9";
            radListDataItem10.Text = "10";
            this.cmbLevel.Items.Add(radListDataItem1);
            this.cmbLevel.Items.Add(radListDataItem2);
            this.cmbLevel.Items.Add(radListDataItem3);
            this.cmbLevel.Items.Add(radListDataItem4);
            this.cmbLevel.Items.Add(radListDataItem5);
            this.cmbLevel.Items.Add(radListDataItem6);
            this.cmbLevel.Items.Add(radListDataItem7);
            this.cmbLevel.Items.Add(radListDataItem8);
            this.cmbLevel.Items.Add(radListDataItem9);
            this.cmbLevel.Items.Add(radListDataItem10);
            this.cmbLevel.Location = new System.Drawing.Point(132, 27);
            this.cmbLevel.Name = "cmbLevel";
            this.cmbLevel.NullText = "All Currencies";
            this.cmbLevel.Size = new System.Drawing.Size(151, 24);
            this.cmbLevel.TabIndex = 153;
            this.cmbLevel.ThemeName = "VisualStudio2012Dark";
            this.cmbLevel.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbLevel_SelectedIndexChanged);
            // 
            // pickerDate
            // 
            this.pickerDate.Culture = new System.Globalization.CultureInfo("en-US");
            this.pickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pickerDate.Location = new System.Drawing.Point(12, 23);
            this.pickerDate.Name = "pickerDate";
            this.pickerDate.Size = new System.Drawing.Size(114, 20);
            this.pickerDate.TabIndex = 155;
            this.pickerDate.TabStop = false;
            this.pickerDate.Text = "7/19/2022";
            this.pickerDate.ThemeName = "VisualStudio2012Dark";
            this.pickerDate.Value = new System.DateTime(2022, 7, 19, 13, 41, 54, 836);
            this.pickerDate.ValueChanged += new System.EventHandler(this.pickerDate_ValueChanged);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(397, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(51, 18);
            this.radLabel1.TabIndex = 157;
            this.radLabel1.Text = "Operator";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbOperator
            // 
            this.cmbOperator.AutoSize = false;
            this.cmbOperator.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem11.Text = "+";
            radListDataItem12.Text = "-";
            this.cmbOperator.Items.Add(radListDataItem11);
            this.cmbOperator.Items.Add(radListDataItem12);
            this.cmbOperator.Location = new System.Drawing.Point(397, 27);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.NullText = "All Currencies";
            this.cmbOperator.Size = new System.Drawing.Size(60, 24);
            this.cmbOperator.TabIndex = 156;
            this.cmbOperator.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(285, 3);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(106, 18);
            this.radLabel6.TabIndex = 159;
            this.radLabel6.Text = "Management Fee %";
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // numManagementFeeProcent
            // 
            this.numManagementFeeProcent.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numManagementFeeProcent.Location = new System.Drawing.Point(289, 26);
            this.numManagementFeeProcent.Name = "numManagementFeeProcent";
            this.numManagementFeeProcent.Size = new System.Drawing.Size(102, 20);
            this.numManagementFeeProcent.TabIndex = 158;
            this.numManagementFeeProcent.TabStop = false;
            this.numManagementFeeProcent.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(463, 2);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(80, 18);
            this.radLabel2.TabIndex = 161;
            this.radLabel2.Text = "Custody Fee %";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // numCustodyFeeProcent
            // 
            this.numCustodyFeeProcent.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numCustodyFeeProcent.Location = new System.Drawing.Point(463, 26);
            this.numCustodyFeeProcent.Name = "numCustodyFeeProcent";
            this.numCustodyFeeProcent.Size = new System.Drawing.Size(76, 20);
            this.numCustodyFeeProcent.TabIndex = 160;
            this.numCustodyFeeProcent.TabStop = false;
            this.numCustodyFeeProcent.ThemeName = "VisualStudio2012Dark";
            // 
            // btnAccounting
            // 
            this.btnAccounting.Location = new System.Drawing.Point(641, 28);
            this.btnAccounting.Name = "btnAccounting";
            this.btnAccounting.Size = new System.Drawing.Size(90, 23);
            this.btnAccounting.TabIndex = 162;
            this.btnAccounting.Text = "Accounting";
            this.btnAccounting.ThemeName = "VisualStudio2012Dark";
            this.btnAccounting.Click += new System.EventHandler(this.btnAccounting_Click);
            // 
            // FeeSplitsReportsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1213, 450);
            this.Controls.Add(this.btnAccounting);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.numCustodyFeeProcent);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.numManagementFeeProcent);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.cmbOperator);
            this.Controls.Add(this.pickerDate);
            this.Controls.Add(this.radLabel17);
            this.Controls.Add(this.cmbLevel);
            this.Controls.Add(this.btnSaveReports);
            this.Controls.Add(this.grdInstruments);
            this.Name = "FeeSplitsReportsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "FeeSplitsReportDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numManagementFeeProcent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCustodyFeeProcent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccounting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        internal Telerik.WinControls.UI.RadButton btnSaveReports;
        internal Telerik.WinControls.UI.RadLabel radLabel17;
        private Telerik.WinControls.UI.RadDropDownList cmbLevel;
        private Telerik.WinControls.UI.RadDateTimePicker pickerDate;
        internal Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadDropDownList cmbOperator;
        internal Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadSpinEditor numManagementFeeProcent;
        internal Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadSpinEditor numCustodyFeeProcent;
        internal Telerik.WinControls.UI.RadButton btnAccounting;

        private Telerik.WinControls.UI.RadGridView grdInstruments;
    }

    public class StakeholderOrSettleSCV {
        public int Level { get; set; }

        public String Portfolio { get; set; }

        public String Alias { get; set; }

        public String CustodialAccount { get; set; }

        public String Currency { get; set; }

        public String Stakeholder { get; set; }

        public String Settle { get; set; }

        public decimal ChargedFee { get; set; }

        public decimal STKPct { get; set; }

        public decimal Fee { get; set; }

        public Decimal GST { get; set; }

        public Decimal HST { get; set; }

        public Decimal QST { get; set; }

        public decimal Total { get; set; }

        public decimal StatementValueCalculated { get; set; }

        public int Days { get; set; }

        public Int32 MgmtFeeCalcMethod { get; set; }

        public decimal ManagementFee { get; set; }

        public decimal ManagementFeeValue { get; set; }

        public decimal ManagementFeeValueCalculated { get; set; }

        public decimal StatementValueCalculatedCust { get; set; }

        public Int32 CustFeeCalcMethod { get; set; }

        public decimal CustFee { get; set; }

        public decimal CustodyFeeValue { get; set; }

        public decimal CustodyFeeValueCalculated { get; set; }

        public decimal ProcentMGMTFEE { get; set; }

        public String Operation { get; set; }

        public decimal ProcentCustodyFEE { get; set; }


        public StakeholderOrSettleSCV() {
        }

        public StakeholderOrSettleSCV(StakeholderOrSettleSCV row) {
            Level = row.Level;
            Portfolio = row.Portfolio;
            Alias = row.Alias;
            CustodialAccount = row.CustodialAccount;
            Currency = row.Currency;
            Stakeholder = row.Stakeholder;
            Settle = row.Settle;
            ChargedFee = row.ChargedFee;
            STKPct = row.STKPct;
            Fee = row.Fee;
            StatementValueCalculated = row.StatementValueCalculated;
            Days = row.Days;
            MgmtFeeCalcMethod = row.MgmtFeeCalcMethod;
            ManagementFee = row.ManagementFee;
            ManagementFeeValue = row.ManagementFeeValue;
            ManagementFeeValueCalculated = row.ManagementFeeValueCalculated;
            StatementValueCalculatedCust = row.StatementValueCalculatedCust;
            CustFeeCalcMethod = row.CustFeeCalcMethod;
            CustFee = row.CustFee;
            CustodyFeeValue = row.CustodyFeeValue;
            CustodyFeeValueCalculated = row.CustodyFeeValueCalculated;
            ProcentMGMTFEE = row.ProcentMGMTFEE;
            Operation = row.Operation;
            ProcentCustodyFEE = row.ProcentCustodyFEE;
        }
    }

    public class PortfolioCalculatingProviceRow {
        public string Currency { get; set; }

        public string Broker { get; set; }

        public string ManagementProvince { get; set; }

        public decimal ManagementFee { get; set; }

        public decimal ManagementGST { get; set; }

        public decimal ManagementHST { get; set; }

        public decimal ManagementQST { get; set; }

        public decimal ManagementTotal { get; set; }

        public string CustodyProvince { get; set; }

        public decimal CustodyFee { get; set; }

        public decimal CustodyGST { get; set; }

        public decimal CustodyHST { get; set; }

        public decimal CustodyQST { get; set; }

        public decimal CustodyTotal { get; set; }
    }

    public class StakeholderSalesTax {
        public int StakeHolderID { get; set; }

        public String SalesTaxStakeholderName { get; set; }

        public String Code { get; set; }

        public Decimal GST { get; set; }

        public Decimal HST { get; set; }

        public Decimal QST { get; set; }

        public String Settle { get; set; }

        public Decimal GSTSettler { get; set; }

        public Decimal HSTSettler { get; set; }

        public Decimal QSTSettler { get; set; }

        public Boolean ColorSelect { get; set; }

        public String Color { get; set; }
    }
}
