using System.ComponentModel;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    partial class PerformanceFeeActivityDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GridViewTextBoxColumn _clmnInvestorAccount;
        private GridViewTextBoxColumn _clmnTransactionType;
        private GridViewDateTimeColumn _clmnTransactionDate;
        private GridViewDateTimeColumn _clmnSettlementDate;
        private GridViewDecimalColumn _clmnAmount;
        private GridViewDecimalColumn _clmnFXRate;
        BindingList<PerformanceFeeDialog.ViewActivity> _results;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && ( components != null )) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AddColumns()
        {
            _clmnInvestorAccount = new GridViewTextBoxColumn(nameof(PerformanceFeeDialog.ViewActivity.InvestorAccount));
            _clmnInvestorAccount.HeaderText = "Investor Account";
            _clmnInvestorAccount.Name = "clmnInvestorAccount";
            _clmnInvestorAccount.Width = 30;
            _clmnInvestorAccount.ReadOnly = true;

            _clmnTransactionType = new GridViewTextBoxColumn(nameof(PerformanceFeeDialog.ViewActivity.TransactionType));
            _clmnTransactionType.HeaderText = "Transaction Type";
            _clmnTransactionType.Name = "clmnTransactionType";
            _clmnTransactionType.Width = 30;
            _clmnTransactionType.ReadOnly = true;

            _clmnTransactionDate = new GridViewDateTimeColumn(nameof(PerformanceFeeDialog.ViewActivity.TransactionDate));
            _clmnTransactionDate.HeaderText = "Transaction Date";
            _clmnTransactionDate.Name = "clmnTransactionDate";
            _clmnTransactionDate.Width = 70;
            _clmnTransactionDate.ReadOnly = false;
            _clmnTransactionDate.FormatString = "{0:d}";

            _clmnSettlementDate = new GridViewDateTimeColumn(nameof(PerformanceFeeDialog.ViewActivity.SettlementDate));
            _clmnSettlementDate.HeaderText = "Settlemen tDate";
            _clmnSettlementDate.Name = "clmnSettlementDate";
            _clmnSettlementDate.Width = 70;
            _clmnSettlementDate.ReadOnly = false;
            _clmnSettlementDate.FormatString = "{0:d}";

            _clmnAmount = new GridViewDecimalColumn(nameof(PerformanceFeeDialog.ViewActivity.Amount));
            _clmnAmount.HeaderText = "Amount";
            _clmnAmount.Name = "clmnAmount";
            _clmnAmount.Width = 40;
            _clmnAmount.ReadOnly = true;
            _clmnAmount.DecimalPlaces = 3;
            _clmnAmount.ThousandsSeparator = true;
            _clmnAmount.Minimum = 0.0M;

            _clmnFXRate = new GridViewDecimalColumn(nameof(PerformanceFeeDialog.ViewActivity.FXRate));
            _clmnFXRate.HeaderText = "FXRate";
            _clmnFXRate.Name = "clmnFXRate";
            _clmnFXRate.Width = 40;
            _clmnFXRate.ReadOnly = true;
            _clmnFXRate.DecimalPlaces = 3;
            _clmnFXRate.ThousandsSeparator = true;
            _clmnFXRate.Minimum = 0.0M;

            this.grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            this._clmnInvestorAccount,
            this._clmnTransactionType,
            this._clmnTransactionDate,
            this._clmnSettlementDate,
            this._clmnAmount,
            this._clmnFXRate});
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TableViewDefinition tableViewDefinition2 = new TableViewDefinition();
            grdInstruments = new RadGridView();
            ((System.ComponentModel.ISupportInitialize) grdInstruments).BeginInit();
            ((System.ComponentModel.ISupportInitialize) grdInstruments.MasterTemplate).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this).BeginInit();
            SuspendLayout();
            // 
            // grdInstruments
            // 
            grdInstruments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdInstruments.Location = new System.Drawing.Point(12, 23);
            // 
            // grdInstruments
            // 
            grdInstruments.MasterTemplate.AllowAddNewRow = false;
            grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            grdInstruments.MasterTemplate.AllowColumnChooser = false;
            grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            grdInstruments.MasterTemplate.AllowDeleteRow = false;
            grdInstruments.MasterTemplate.AllowDragToGroup = false;
            grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            grdInstruments.MasterTemplate.EnableGrouping = false;
            grdInstruments.MasterTemplate.EnableSorting = false;
            grdInstruments.MasterTemplate.ShowFilteringRow = false;
            grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition2;
            grdInstruments.Name = "grdInstruments";
            grdInstruments.ShowCellErrors = false;
            grdInstruments.ShowGroupPanel = false;
            grdInstruments.ShowGroupPanelScrollbars = false;
            grdInstruments.ShowRowErrors = false;
            grdInstruments.Size = new System.Drawing.Size(776, 415);
            grdInstruments.TabIndex = 203;
            grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // PerformanceFeeActivityDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(grdInstruments);
            Name = "PerformanceFeeActivityDialog";
            RootElement.ApplyShapeToControl = true;
            Text = "PerformanceFeeActivityDialog";
            ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize) grdInstruments.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize) grdInstruments).EndInit();
            ((System.ComponentModel.ISupportInitialize) this).EndInit();
            ResumeLayout(false);
        }

    #endregion

        private RadGridView grdInstruments;
    }
}
