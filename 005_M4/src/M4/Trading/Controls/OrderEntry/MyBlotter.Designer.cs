namespace M4.Trading.Controls.OrderEntry
{
    partial class MyBlotter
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabCtrl = new Telerik.WinControls.UI.RadPageView();
            this.tabAccounts = new Telerik.WinControls.UI.RadPageViewPage();
            this.tabPositions = new Telerik.WinControls.UI.RadPageViewPage();
            this.tabOrders = new Telerik.WinControls.UI.RadPageViewPage();
            this.tabTrades = new Telerik.WinControls.UI.RadPageViewPage();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).BeginInit();
            this.tabCtrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCtrl
            // 
            this.tabCtrl.Controls.Add(this.tabAccounts);
            this.tabCtrl.Controls.Add(this.tabPositions);
            this.tabCtrl.Controls.Add(this.tabOrders);
            this.tabCtrl.Controls.Add(this.tabTrades);
            this.tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrl.ItemSizeMode = Telerik.WinControls.UI.PageViewItemSizeMode.EqualWidth;
            this.tabCtrl.Location = new System.Drawing.Point(0, 0);
            this.tabCtrl.Name = "tabCtrl";
            this.tabCtrl.Padding = new System.Windows.Forms.Padding(4);
            this.tabCtrl.SelectedPage = this.tabAccounts;
            this.tabCtrl.Size = new System.Drawing.Size(564, 326);
            this.tabCtrl.TabIndex = 4;
            this.tabCtrl.ThemeName = "VisualStudio2012Dark";
            // 
            // 
            // 
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabCtrl.GetChildAt(0))).ShowItemPinButton = false;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabCtrl.GetChildAt(0))).StripButtons = Telerik.WinControls.UI.StripViewButtons.LeftScroll | Telerik.WinControls.UI.StripViewButtons.RightScroll;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabCtrl.GetChildAt(0))).ItemFitMode = Telerik.WinControls.UI.StripViewItemFitMode.None;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabCtrl.GetChildAt(0))).StripAlignment = Telerik.WinControls.UI.StripViewAlignment.Right;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabCtrl.GetChildAt(0))).ShowItemCloseButton = false;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabCtrl.GetChildAt(0))).ItemSizeMode = Telerik.WinControls.UI.PageViewItemSizeMode.EqualWidth;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.tabCtrl.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(4);
            // 
            // tabAccounts
            // 
            this.tabAccounts.ItemSize = new System.Drawing.SizeF(58F, 24F);
            this.tabAccounts.Location = new System.Drawing.Point(9, 9);
            this.tabAccounts.Name = "tabAccounts";
            this.tabAccounts.Size = new System.Drawing.Size(546, 283);
            this.tabAccounts.Text = "Accounts";
            // 
            // tabPositions
            // 
            this.tabPositions.ItemSize = new System.Drawing.SizeF(58F, 24F);
            this.tabPositions.Location = new System.Drawing.Point(9, 9);
            this.tabPositions.Name = "tabPositions";
            this.tabPositions.Size = new System.Drawing.Size(546, 283);
            this.tabPositions.Text = "Positions";
            // 
            // tabOrders
            // 
            this.tabOrders.ItemSize = new System.Drawing.SizeF(58F, 24F);
            this.tabOrders.Location = new System.Drawing.Point(9, 9);
            this.tabOrders.Name = "tabOrders";
            this.tabOrders.Size = new System.Drawing.Size(546, 283);
            this.tabOrders.Text = "Orders";
            // 
            // tabTrades
            // 
            this.tabTrades.ItemSize = new System.Drawing.SizeF(58F, 24F);
            this.tabTrades.Location = new System.Drawing.Point(9, 9);
            this.tabTrades.Name = "tabTrades";
            this.tabTrades.Size = new System.Drawing.Size(546, 283);
            this.tabTrades.Text = "Trades";
            // 
            // MyBlotter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabCtrl);
            this.Name = "MyBlotter";
            this.Size = new System.Drawing.Size(564, 326);
            ((System.ComponentModel.ISupportInitialize)(this.tabCtrl)).EndInit();
            this.tabCtrl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal Telerik.WinControls.UI.RadPageView tabCtrl;
        internal Telerik.WinControls.UI.RadPageViewPage tabAccounts;
        private Telerik.WinControls.UI.RadPageViewPage tabPositions;
        internal Telerik.WinControls.UI.RadPageViewPage tabOrders;
        private Telerik.WinControls.UI.RadPageViewPage tabTrades;
    }
}
