/*
 * Provides an order-entry control for a one-cancels-other pair, with two rows tagged "Leg 1" and
 * "Leg 2". Continue adds the rows and sets their defaults, and it must run before SubmitOrders can
 * find them by tag. SubmitOrders reads both rows, records them in the order store and queues
 * PlaceOCOOrders on the ThreadManager pool. It returns the two orders at once, without waiting for
 * placement.
 */
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace M4.Trading.Controls.OrderControls {
    public class OCOOrder : BaseOrderControl {
        #region Constants

        private const string _leg1Order = "Leg 1";
        private const string _leg2Order = "Leg 2";

        #endregion

        #region Constructors

        public OCOOrder(TradingManager manager)
            : base(manager)
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must be called once after construction. The rows only exist after AddRange, and GetRow
        /// and SubmitOrders look them up by these tags.
        /// </summary>
        public void Continue()
        {
            AddRange(new string[] { _leg1Order, _leg2Order });

            var leg1Row = GetRow(_leg1Order);
            var leg2Row = GetRow(_leg2Order);

            // Whenever Leg 1 changes side, Leg 2 is set to the same side. Both legs of the pair
            // therefore stay buy or stay sell together.
            leg1Row.SideChanged += (sender) =>
            {
                leg2Row.IsBuyOrder = sender.IsBuyOrder;
            };


            // By default both legs are sell limit orders with GTC expiration.
            leg1Row.IsBuyOrder = false;
            leg2Row.IsBuyOrder = false;

            leg1Row.Type = OrderType.Limit;
            leg2Row.Type = OrderType.Limit;

            leg1Row.Flags = Expiration.GTC;
            leg2Row.Flags = Expiration.GTC;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override IList<OrderInfo> SubmitOrders()
        {
            var leg1Info = GetOrderInfoByTag(_leg1Order);
            var leg2Info = GetOrderInfoByTag(_leg2Order);

            var leg1Order = leg1Info.Value;
            var leg2Order = leg2Info.Value;


            // The account comes from Leg 1 only, and both legs are placed under it.
            var accountName = leg1Info.Key;

            AddOrdersToStore(new OrderInfo[] { leg1Order, leg2Order });

            // Placement runs on a pool thread, so the array below is returned before the broker
            // call has finished. The orders are already in the store at that point.
            ThreadManager.Manager.AddToPool(() => { _manager.PlaceOCOOrders(accountName, leg1Order, leg2Order); });

            return new OrderInfo[] { leg1Order, leg2Order };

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
            // OCOOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Name = "OCOOrder";
            this.Size = new System.Drawing.Size(1349, 273);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
