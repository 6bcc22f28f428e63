/*
 * Provides two order-entry controls built on BaseOrderControl. BracketOrder shows fixed Entry,
 * Profit and Stop rows, keeps both exits on the side opposite the entry, and submits all three as
 * one bracket through the trading manager. StandardOrder shows a variable number of independent
 * rows, set by a spin editor, and submits each row as a separate order under its own account. Both
 * controls queue placement on the ThreadManager pool and return the orders before placement runs.
 */
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace M4.Trading.Controls.OrderControls
{
    public class BracketOrder : BaseOrderControl
    {
        #region Constants

        private const string _entryOrder = "Entry";
        private const string _profitOrder = "Profit";
        private const string _stopOrder = "Stop";

        #endregion

        #region Constructors

        public BracketOrder(TradingManager manager)
            : base(manager)
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must be called once after construction, before SubmitOrders. It adds the three tagged
        /// rows that GetRow and GetOrderInfoByTag look up.
        /// </summary>
        public void Continue()
        {
            AddRange(new string[] { _entryOrder, _profitOrder, _stopOrder });

            var entryRow = GetRow(_entryOrder);
            var profitRow = GetRow(_profitOrder);
            var stopRow = GetRow(_stopOrder);

            // The exits always take the opposite side to the entry. For example, switching the
            // entry to sell turns both Profit and Stop into buy orders.
            entryRow.SideChanged += (sender) =>
            {
                profitRow.IsBuyOrder = stopRow.IsBuyOrder = !sender.IsBuyOrder;
            };

            // The defaults follow the same rule as the handler above: a buy entry with sell exits.
            entryRow.IsBuyOrder = true;
            profitRow.IsBuyOrder = false;
            stopRow.IsBuyOrder = false;


            // The entry goes in at market, the profit exit defaults to limit and the stop exit to stop.
            entryRow.Type = OrderType.Market;
            profitRow.Type = OrderType.Limit;
            stopRow.Type = OrderType.Stop;

            // All three rows default to GTC expiration.
            entryRow.Flags = Expiration.GTC;
            profitRow.Flags = Expiration.GTC;
            stopRow.Flags = Expiration.GTC;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override IList<OrderInfo> SubmitOrders()
        {
            var entryOrderInfo = GetOrderInfoByTag(_entryOrder);
            var profitOrderInfo = GetOrderInfoByTag(_profitOrder);
            var stopOrderInfo = GetOrderInfoByTag(_stopOrder);

            // Only the entry row's account is used, and all three orders are placed under it.
            var accountName = entryOrderInfo.Key;
            var entryOrder = entryOrderInfo.Value;
            var profitOrder = profitOrderInfo.Value;
            var stopOrder = stopOrderInfo.Value;

            // The orders are stored on the calling thread before placement is queued, unlike
            // StandardOrder, which stores each order from the pool thread.
            AddOrdersToStore(new OrderInfo[] { entryOrder, profitOrder, stopOrder });

            // Runs later on a pool thread, so the returned array does not mean the bracket has
            // been placed.
            ThreadManager.Manager.AddToPool(() => { _manager.PlaceBracketOrders(accountName, entryOrder, profitOrder, stopOrder); });

            return new OrderInfo[] { entryOrder, profitOrder, stopOrder };

        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }

            base.Dispose(disposing);
        }

        #endregion

        #region Form Designer Generated Code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BracketOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Name = "BracketOrder";
            this.Size = new System.Drawing.Size(1349, 273);
            this.ResumeLayout(false);

        }

        #endregion

    }

    public class StandardOrder : BaseOrderControl
    {
        #region Constructors

        public StandardOrder(TradingManager manager)
            : base(manager)
        {
            InitializeComponent();
        }



        #endregion

        #region Methods

        /// <summary>
        /// BringToFront keeps the spin editor above the rows added next. The initial rows follow
        /// the editor's value, which the designer sets to 1, and they are built before base.OnLoad
        /// runs.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            numOrdersCount.BringToFront();
            var count = (int)numOrdersCount.Value;
            AddOrderRows(count);

            base.OnLoad(e);
        }

        /// <summary>
        /// Rebuilds the rows for the new count each time the value changes. The designer sets
        /// Minimum to 1, so the count never drops below one row.
        /// </summary>
        private void OrdersCountChanged(object sender, EventArgs e)
        {
            var count = (int)numOrdersCount.Value;
            AddOrderRows(count);
        }

        /// <summary>
        /// GetOrders is read on the calling thread, so the row values are captured before the pool
        /// work starts. Each order is then stored and placed one at a time on the pool thread, each
        /// under its own account name.
        /// </summary>
        protected override IList<OrderInfo> SubmitOrders()
        {
            var orders = GetOrders();

            ThreadManager.Manager.AddToPool(() =>
            {
                foreach (var order in orders)
                {
                    var accountName = order.Key;
                    var orderInfo = order.Value;

                    AddOrdersToStore(new OrderInfo[] { orderInfo });

                    _manager.PlaceOrder(accountName, orderInfo);
                }
            });

            // Returned at once, while the queued loop may still be storing and placing the orders.
            return orders.Select(x => x.Value).ToArray();
        }
        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }

            base.Dispose(disposing);
        }

        #endregion

        #region Form Designer Generated Code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Its value sets how many order rows the control shows. The designer starts it at 1 and
        /// wires ValueChanged to OrdersCountChanged.
        /// </summary>
        private Telerik.WinControls.UI.RadSpinEditor numOrdersCount;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            numOrdersCount = new RadSpinEditor();
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersCount)).BeginInit();
            this.SuspendLayout();
            // 
            // numOrdersCount
            // 
            numOrdersCount.Location = new System.Drawing.Point(270, 26);
            numOrdersCount.Minimum = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            numOrdersCount.Name = "numOrdersCount";
            numOrdersCount.NullableValue = new decimal?(new decimal(new int[] {
                        1,
                        0,
                        0,
                        0}));
            numOrdersCount.Size = new System.Drawing.Size(100, 24);
            numOrdersCount.TabIndex = 20;
            numOrdersCount.TabStop = false;
            numOrdersCount.ThemeName = "VisualStudio2012Dark";
            numOrdersCount.Value = new decimal(new int[] {
                        1,
                        0,
                        0,
                        0});
            numOrdersCount.ValueChanged += OrdersCountChanged;

            // 
            // StandardOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(numOrdersCount);
            this.Name = "StandardOrder";
            this.Size = new System.Drawing.Size(1349, 273);
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
