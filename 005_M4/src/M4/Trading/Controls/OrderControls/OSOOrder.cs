/*
 * Provides an order-entry control for an order-sends-order set, with three rows tagged Main, Other
 * and OCO. Continue adds the rows and sets their defaults, and it must run before SubmitOrders can
 * find them by tag. The Other and OCO rows follow Main's side, inverted. SubmitOrders stores all
 * three orders and queues PlaceOSOOrders on the ThreadManager pool under Main's account, returning
 * the orders before placement.
 */
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace M4.Trading.Controls.OrderControls
{
    public class OSOOrder : BaseOrderControl
    {
        #region Constants

        private const string _ocoOrder = "OCO";
        private const string _mainOrder = "Main";
        private const string _otherOrder = "Other";

        #endregion

        #region Constructors

        public OSOOrder(TradingManager manager)
            : base(manager)
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must be called once after construction. Without it the tagged rows do not exist for
        /// GetRow or SubmitOrders.
        /// </summary>
        public void Continue()
        {
            AddRange(new string[] { _mainOrder, _otherOrder, _ocoOrder });

            var mainRow = GetRow(_mainOrder);
            var otherRow = GetRow(_otherOrder);
            var ocoRow = GetRow(_ocoOrder);

            // Other and OCO always take the opposite side to Main. For example, changing Main to
            // sell turns both of them into buy orders.
            mainRow.SideChanged += (sender) =>
            {
                otherRow.IsBuyOrder = ocoRow.IsBuyOrder = !sender.IsBuyOrder;
            };

            // The defaults follow the same rule: a buy Main with sell Other and OCO rows, all
            // three limit orders with GTC expiration.
            mainRow.IsBuyOrder = true;
            otherRow.IsBuyOrder = false;
            ocoRow.IsBuyOrder = false;


            mainRow.Type = OrderType.Limit;
            otherRow.Type = OrderType.Limit;
            ocoRow.Type = OrderType.Limit;

            mainRow.Flags = Expiration.GTC;
            otherRow.Flags = Expiration.GTC;
            ocoRow.Flags = Expiration.GTC;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override IList<OrderInfo> SubmitOrders()
        {
            var mainOrderInfo = GetOrderInfoByTag(_mainOrder);
            var otherOrderInfo = GetOrderInfoByTag(_otherOrder);
            var ocoOrderInfo = GetOrderInfoByTag(_ocoOrder);

            // Only the Main row's account is used, and all three orders go under it.
            var accountName = mainOrderInfo.Key;
            var mainOrder = mainOrderInfo.Value;
            var otherOrder = otherOrderInfo.Value;
            var ocoOrder = ocoOrderInfo.Value;

            // The orders are stored on the calling thread, before placement is queued.
            AddOrdersToStore(new OrderInfo[] { mainOrder, otherOrder, ocoOrder });

            // Placement runs on a pool thread, so the caller gets the three orders back before
            // PlaceOSOOrders finishes.
            ThreadManager.Manager.AddToPool(() => {  _manager.PlaceOSOOrders(accountName, mainOrder, otherOrder, ocoOrder); });

            return new OrderInfo[] { mainOrder, otherOrder, ocoOrder };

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
            // OSOOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Name = "OSOOrder";
            this.Size = new System.Drawing.Size(1349, 273);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
