using Telerik.WinControls.UI;

namespace M4
{
    partial class ctlPortfolioPanel
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pgView = new Telerik.WinControls.UI.RadPageView();
            this.pgPortfolios = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgSymbols = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgRelationShipTrees = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgTickets = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgCustodialData = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgDownloadedData = new Telerik.WinControls.UI.RadPageViewPage();
            this.pgDownloadedDataFundIQ = new Telerik.WinControls.UI.RadPageViewPage();
            ((System.ComponentModel.ISupportInitialize)(this.pgView)).BeginInit();
            this.pgView.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgView
            // 
            this.pgView.Controls.Add(this.pgPortfolios);
            this.pgView.Controls.Add(this.pgSymbols);
            this.pgView.Controls.Add(this.pgRelationShipTrees);
            this.pgView.Controls.Add(this.pgTickets);
            this.pgView.Controls.Add(this.pgCustodialData);
            this.pgView.Controls.Add(this.pgDownloadedData);
            this.pgView.Controls.Add(this.pgDownloadedDataFundIQ);
            this.pgView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgView.Location = new System.Drawing.Point(0, 0);
            this.pgView.Name = "pgView";
            this.pgView.SelectedPage = this.pgPortfolios;
            this.pgView.Size = new System.Drawing.Size(380, 400);
            this.pgView.TabIndex = 0;
            // 
            // pgPortfolios
            // 
            this.pgPortfolios.Name = "pgPortfolios";
            this.pgPortfolios.Text = "Portfolios";
            // 
            // pgSymbols
            // 
            this.pgSymbols.Name = "pgSymbols";
            this.pgSymbols.Text = "Database Symbols";
            // 
            // pgRelationShipTrees
            // 
            this.pgRelationShipTrees.Name = "pgRelationShipTrees";
            this.pgRelationShipTrees.Text = "Relationship Trees";
            // 
            // pgTickets
            // 
            this.pgTickets.Name = "pgTickets";
            this.pgTickets.Text = "Trading Tickets";
            // 
            // pgCustodialData
            // 
            this.pgCustodialData.Name = "pgCustodialData";
            this.pgCustodialData.Text = "Custodial Data";
            // 
            // pgDownloadedData
            // 
            this.pgDownloadedData.Name = "pgDownloadedData";
            this.pgDownloadedData.Text = "Downloaded Data";
            // 
            // pgDownloadedDataFundIQ
            // 
            this.pgDownloadedDataFundIQ.Name = "pgDownloadedDataFundIQ";
            this.pgDownloadedDataFundIQ.Text = "FundIQ Downloaded Data";
            // 
            // ctlPortfolioPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pgView);
            this.Name = "ctlPortfolioPanel";
            this.Size = new System.Drawing.Size(380, 400);
            ((System.ComponentModel.ISupportInitialize)(this.pgView)).EndInit();
            this.pgView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
