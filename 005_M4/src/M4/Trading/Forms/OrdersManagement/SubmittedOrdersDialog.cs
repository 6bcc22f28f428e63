/*
 * Shows a read-only grid of the orders passed in, keeps those rows in step with the trading
 * manager, and colours each row by the kind of order. The constructor wraps the caller's list in a
 * BindingList that backs the grid. It then copies the manager's current state into each matching
 * entry, using IsEqual to find it. After that, OnOrderUpdated does the same for each update the
 * manager raises. That handler is subscribed in the constructor and removed in OnFormClosed, so
 * updates stop reaching the dialog once it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms.OrdersManagement
{
    public partial class SubmittedOrdersDialog : RadForm
    {
        #region Fields

        /// <summary>
        /// Entries are changed in place through SetOrder. This class never adds or removes items.
        /// </summary>
        private readonly BindingList<OrderInfo> _orders;
        private readonly TradingManager _manager;

        #endregion

        public SubmittedOrdersDialog(TradingManager manager, IList<OrderInfo> orders)
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;

            // BindingList wraps the given list instead of copying it, so the grid and the caller
            // share the same OrderInfo objects.
            _orders = new BindingList<OrderInfo>(orders);
            _orders.RaiseListChangedEvents = true;
            grdOrders.ReadOnly = true;

            grdOrders.RowFormatting += GrdOrders_RowFormatting;
            grdOrders.DataSource = _orders;

            // These indexers rely on the columns the grid generates from OrderInfo properties when
            // DataSource is set, so they must come after that assignment.
            grdOrders.Columns["AutomatedOrderType"].IsVisible = false;
            grdOrders.Columns["LocalParentOrderId"].IsVisible = false;

            // Each manager order updates at most one local entry, the first IsEqual match. Manager
            // orders that are not in this dialog's list are skipped.
            var submittedOrders = manager.GetAllOrders();
            foreach (var kv in submittedOrders)
                foreach (var order in kv.Value)
                {
                    var localOrder = _orders.FirstOrDefault(y => y.IsEqual(order));
                    if (localOrder != null)
                        localOrder.SetOrder(order);
                }

            // Kept only so the OrderUpdated handler can be detached when the form closes.
            _manager = manager;
            manager.OrderUpdated += OnOrderUpdated;
        }

        /// <summary>
        /// Applies one pushed update to the first matching entry. Updates for orders this dialog
        /// does not list are ignored.
        /// </summary>
        private void OnOrderUpdated(string brokerName, OrderInfo order)
        {
            var localOrder = _orders.FirstOrDefault(o => o.IsEqual(order));
            if (localOrder != null)
                localOrder.SetOrder(order);
        }

        /// <summary>
        /// Colour precedence is stop type first, then child order (has LocalParentOrderId), then
        /// grouped order, then plain side. For example, a Sell StopLimit order that also has a
        /// parent gets the stop-sell colour, because the stop test runs first. Rows with a negative
        /// index or with no OrderInfo behind them are left untouched.
        /// </summary>
        private void GrdOrders_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            var row = e.RowElement;
            int index = row.RowInfo.Index;
            var order = row.Data.DataBoundItem as OrderInfo;
            if (index < 0 || order == null)
                return;

            var parentId = order.LocalParentOrderId;
            string group = order.Group;
            OrderSide side = order.Side; 
            OrderType orderType = order.Type;

            Color color = Color.Empty;
            if (orderType == OrderType.Stop || orderType == OrderType.StopLimit)
            {
                switch (side)
                {
                    case OrderSide.Unknown:
                        break;
                    case OrderSide.Buy:
                        color = ColorTranslator.FromHtml("#000077");
                        break;
                    case OrderSide.Sell:
                        color = ColorTranslator.FromHtml("#9D4F00");
                        break;
                    default:
                        break;
                }
            }
            else if (parentId.HasValue)
            {
                color = Color.DarkOrange;
            }
            else if (!string.IsNullOrEmpty(group))
            {
                color = Color.Orange;
            }
            else
            {
                switch (side)
                {
                    case OrderSide.Unknown:
                        break;
                    case OrderSide.Buy:
                        color = ColorTranslator.FromHtml("#008080");
                        break;
                    case OrderSide.Sell:
                        color = ColorTranslator.FromHtml("#800040");
                        break;
                    default:
                        break;
                }
            }

            // When no rule matched, for example an Unknown side, the reused element is reset.
            if (!color.IsEmpty)
            {
                row.DrawFill = true;
                row.BackColor = color;
                row.NumberOfColors = 1;
                row.ForeColor = Color.White;
            }
            else
            {
                // Clearing only the local values lets the theme's styling show again. Setting
                // explicit default colours would instead keep overriding the theme.
                row.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                row.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
                row.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
                row.ResetValue(LightVisualElement.ForeColorProperty, ValueResetFlags.Local);
            }
        }

        /// <summary>
        /// Detaching here stops the manager from calling into a closed dialog.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _manager.OrderUpdated -= OnOrderUpdated;
            base.OnFormClosed(e);
        }
    }
}
