/*
 * Shows orders from the trading manager in a grid where each parent order is a row and its child
 * orders appear as a hidden-column hierarchy under it. On load the control rebuilds the list from
 * GetAllOrders, newest first, and then subscribes to OrderUpdated; each update is marshalled to
 * the UI thread and merged as a child, a known parent, or a new top row. In trades mode only
 * executed or filled orders are kept, rows are grouped by account, and the context menu is
 * disabled. Otherwise a right click picks a parent order into _currentOrder, which the Modify and
 * Cancel menu handlers act on and then clear.
 */
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using M4.Trading.Forms.OrdersManagement;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4.Trading.Controls.OrderEntry
{
    public class Orders : UserControl, IDisposable
    {
        private const string colChildOrders = "ChildOrders";

        #region Serialized Fields

        #region Private and internal Fields

        /// <summary>
        /// Top-level rows of the grid. New parents are inserted at index 0, so the newest order is
        /// always first.
        /// </summary>
        private readonly BindingList<ParentOrder> _parentOrders = new BindingList<ParentOrder>();

        private TradingManager _manager;
        /// <summary>
        /// Order picked by the last right click. It is read by the menu handlers and set back to
        /// null once they finish.
        /// </summary>
        private ParentOrder _currentOrder;
        /// <summary>
        /// Trades mode filters to executed or filled orders, groups rows by AccountId, and blocks
        /// the context menu.
        /// </summary>
        private bool _tradesMode;

        private IContainer components;
        private RadGridView grdOrders;
        private VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private RadContextMenu mnuOrders;
        private RadMenuItem mnuModifyOrder;
        private RadMenuItem mnuCancelOrder;
        #endregion //Private and internal Fields

        #endregion //Serialized Fields

        #region Constructors

        public Orders(TradingManager manager, bool tradesMode = false)
        {
            InitializeComponent();

            _tradesMode = tradesMode;

            _manager = manager;
            grdOrders.ReadOnly = true;

            grdOrders.CellValueChanged += GrdOrders_CellValueChanged;
            grdOrders.DataBindingComplete += GrdOrders_DataBindingComplete;

            grdOrders.DataSource = _parentOrders;
            grdOrders.AutoGenerateColumns = false;

            // Lets the grid build a child level from each ParentOrder's ChildOrders list.
            grdOrders.AutoGenerateHierarchy = true;

            grdOrders.ShowGroupPanel = true;
            grdOrders.AllowDragToGroup = true;
            if (tradesMode)
            {
                // In trades mode rows start grouped by AccountId ascending; the group panel still
                // allows other grouping by dragging.
                var account = new GroupDescriptor();
                account.GroupNames.Add("AccountId", ListSortDirection.Ascending);
                grdOrders.GroupDescriptors.Add(account);
            }
        }

        #endregion //Constructors

        #region Overriden methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            RefreshOrders();

            // The snapshot is loaded before subscribing, so incoming updates can find the parent
            // rows built by RefreshOrders.
            _manager.OrderUpdated += Manager_OrderUpdated;
        }

        /// <summary>
        /// Sets _manager to null before base.Dispose, so the Dispose(bool) call it triggers does
        /// not unsubscribe a second time.
        /// </summary>
        void IDisposable.Dispose()
        {
            grdOrders.Dispose();
            _parentOrders.Clear();
            if (_manager != null)
            {
                _manager.OrderUpdated -= Manager_OrderUpdated;
                _manager = null;
            }
            base.Dispose();
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && _manager != null)
            {
                _manager.OrderUpdated -= Manager_OrderUpdated;
            }
            base.Dispose(disposing);
        }

        #endregion //Overriden methods

        #region Event Handlers for Incoming Events

        private void GrdOrders_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            // The hierarchical column contains the Child Orders which we do not want to display
            if (grdOrders.Columns.Contains(colChildOrders))
            {
                grdOrders.Columns[colChildOrders].IsVisible = false;
            }
        }

        /// <summary>
        /// For rows whose parent element is not a data row element, the row and each of its child
        /// rows are invalidated so they are redrawn with the new values.
        /// </summary>
        private void GrdOrders_CellValueChanged(object sender, GridViewCellEventArgs e)
        {
            if (!(e.Row.Parent is GridDataRowElement))
            {
                e.Row.InvalidateRow();
                foreach (var child in e.Row.ChildRows)
                {
                    child.InvalidateRow();
                }
            }
        } 
        
        /// <summary>
        /// Colours a row from the bound item, which is either an OrderInfo (child row) or a
        /// ParentOrder (top row). Stop and StopLimit orders get a colour by side alone. Other
        /// orders get a colour in this order of priority: child of a parent, then member of a
        /// group, then side. A Buy Limit order with no parent and no group therefore gets the Buy
        /// side colour from the second switch.
        /// </summary>
        private void GrdOrders_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            var row = e.RowElement;
            var index = row.RowInfo.Index;
            var order = row.Data.DataBoundItem as OrderInfo;
            var parent = row.Data.DataBoundItem as ParentOrder;

            // Rows with a negative index are left unformatted.
            if (index < 0)
            {
                return;
            }

            // Only child OrderInfo rows carry a LocalParentOrderId; for ParentOrder rows it stays
            // null.
            var parentOrderId = order?.LocalParentOrderId;
            var group = order != null ? order.Group : parent != null ? parent.Group : null;
            var side = order != null ? order.Side : parent != null ? parent.Side : OrderSide.Unknown;
            var orderType = order != null ? order?.Type : parent?.Type;

            var bgColor = Color.Empty;
            if (orderType == OrderType.Stop || orderType == OrderType.StopLimit)
            {
                switch (side)
                {
                    case OrderSide.Buy:
                        bgColor = ColorTranslator.FromHtml("#000077");
                        break;
                    case OrderSide.Sell:
                        bgColor = ColorTranslator.FromHtml("#9D4F00");
                        break;
                    case OrderSide.Unknown:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                if (parentOrderId != null)
                {
                    bgColor = Color.DarkOrange;
                }
                else if (!string.IsNullOrEmpty(group))
                {
                    bgColor = Color.Orange;
                }
                else
                {
                    switch (side)
                    {
                        case OrderSide.Unknown:
                            break;
                        case OrderSide.Buy:
                            bgColor = ColorTranslator.FromHtml("#008080");
                            break;
                        case OrderSide.Sell:
                            bgColor = ColorTranslator.FromHtml("#800040");
                            break;
                        default:
                            break;
                    }
                }
            }

            // Colours are applied only when a rule matched; otherwise the reused element is reset.
            if (!bgColor.IsEmpty)
            {
                row.DrawFill = true;
                row.BackColor = bgColor;
                row.NumberOfColors = 1;
                row.ForeColor = Color.White;
            }
            else
            {
                // Grid row elements are reused while scrolling, so local colours from an earlier
                // row must be cleared when no rule matches.
                row.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                row.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
                row.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
                row.ResetValue(LightVisualElement.ForeColorProperty, ValueResetFlags.Local);
            }
        }

        private void grdOrders_MouseClick(object sender, MouseEventArgs e)
        {
            // The menu appears only for a right click with a selected row outside trades mode, and
            // only when the selected item is a ParentOrder.
            if (e.Button == MouseButtons.Right && grdOrders.SelectedRows.Count > 0 && !_tradesMode)
            {
                var selectedOrder = grdOrders.SelectedRows[0].DataBoundItem as ParentOrder;
                if (selectedOrder != null)
                {
                    _currentOrder = selectedOrder;

                    // Modify and Cancel are both enabled only for active orders; the menu still
                    // opens for inactive ones.
                    var active = _currentOrder.IsActive();
                    mnuModifyOrder.Enabled = active;
                    mnuCancelOrder.Enabled = active;

                    this.mnuOrders.Show(grdOrders, e.Location);
                }
            }
        }

        private void mnuModifyOrder_Click(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                // A Limit order shows its limit price in the dialog; every other type shows its
                // stop price.
                var price = _currentOrder.Type == OrderType.Limit ? _currentOrder.LimitPrice : _currentOrder.StopPrice;

                using (var dialog = new ModifyOrderDialog
                {
                    Price = price,
                    Quantity = _currentOrder.Quantity
                })
                {
                    if (dialog.ShowDialog(this).IsOk())
                    {
                        string brokerName = _currentOrder.BrokerName;
                        decimal modifiedPrice = dialog.Price;
                        decimal modifiedQuantity = dialog.Quantity;
                        // The modification is sent for the parent order id. The grid changes only
                        // when the manager later raises OrderUpdated.
                        _manager.ModifyOrder(brokerName, _currentOrder.ParentOrderId, modifiedPrice, modifiedQuantity);
                    }
                }
                // Cleared whether the dialog was confirmed or not, so a later click cannot reuse a
                // stale selection.
                _currentOrder = null;
            }
        }

        private void mnuCancelOrder_Click(object sender, EventArgs e)
        {
            if (_currentOrder != null)
            {
                var brokerName = _currentOrder.BrokerName;
                var orderId = _currentOrder.ParentOrderId;
                var result = RadMessageBox.Show(this, $"Are you sure you want to cancel order '{orderId}' for '{brokerName}'?", "Confirm",
                    MessageBoxButtons.YesNo, RadMessageIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // As with Modify, the grid changes only through a later OrderUpdated event.
                    _manager.CancelOrder(brokerName, orderId);
                }
                _currentOrder = null;
            }
        }

        private void Manager_OrderUpdated(string brokerName, OrderInfo order)
        {
            if (IsDisposed)
            {
                Dispose();
                return;
            }

            try
            {
                // Runs UpdateOrder synchronously on the grid's UI thread. The two caught
                // exceptions are what Invoke throws when the control is disposed or has no window
                // handle, and in those cases the update is dropped.
                this.grdOrders.Invoke((MethodInvoker)(() => UpdateOrder(brokerName, order)));
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        #endregion //Event Handlers for Incoming Events

        #region Private Methods

        /// <summary>
        /// Merges one order update into the tree. If the update names a parent, the matching child
        /// of that parent (by LocalOrderId and broker) is updated or a new child is appended; if no
        /// such parent exists, the update is ignored. If the update names no parent, the same
        /// broker's children are searched first, and then the parents are searched by id, account,
        /// position and broker. An update that matches nothing becomes a new top row.
        /// </summary>
        private void UpdateOrder(string brokerName, OrderInfo order)
        {
            // In trades mode, updates for orders that are not filled are dropped, including
            // updates to rows that are already shown.
            if (_tradesMode && order.Status != OrderStatus.Filled)
            {
                return;
            }

            if (order.LocalParentOrderId != null)
            {
                var parentOrder = _parentOrders.FirstOrDefault(x => x.ParentOrderId == order.LocalParentOrderId && x.BrokerName == brokerName);
                if (parentOrder != null)
                {
                    // handle the childs
                    var currentOrder = parentOrder.ChildOrders?.FirstOrDefault(x => x.LocalOrderId == order.LocalOrderId);
                    if (currentOrder != null)
                    {
                        currentOrder.SetOrder(order);
                    }
                    else
                    {
                        if (parentOrder.ChildOrders == null)
                        {
                            parentOrder.ChildOrders = new BindingList<OrderInfo>();
                        }
                        parentOrder.ChildOrders.Add(order);
                    }
                }
            }
            else
            {
                // find the order as child
                foreach (var parentOrder in _parentOrders)
                {
                    if (!(parentOrder.ChildOrders == null || parentOrder.ChildOrders.Count == 0 || parentOrder.BrokerName != brokerName))
                    {
                        foreach (var childOrder in parentOrder.ChildOrders)
                        {
                            if (childOrder.LocalOrderId == order.LocalOrderId)
                            {
                                // The update arrived without a parent link, so the link from the
                                // tree is copied onto it before SetOrder, keeping the child tied
                                // to its parent.
                                order.LocalParentOrderId = parentOrder.ParentOrderId;
                                childOrder.SetOrder(order);
                                return;
                            }
                        }
                    }
                }

                // find parent order
                var existingOrder = _parentOrders.FirstOrDefault(x => x.ParentOrderId == order.LocalOrderId && x.AccountId == order.AccountId && x.PositionId == order.PositionId && x.BrokerName == brokerName);
                if (existingOrder != null)
                {
                    existingOrder.SetOrder(order);
                }
                else
                {
                    _parentOrders.Insert(0, new ParentOrder(order, brokerName));
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole list from the manager's per-broker lists. It first adds every parent,
        /// then attaches children to parents already in the list.
        /// </summary>
        private void RefreshOrders()
        {
            _parentOrders.Clear();

            var brokerOrders = _manager.GetAllOrders();

            foreach (var brokerOrder in brokerOrders)
            {
                var brokerName = brokerOrder.Key;
                var orders = brokerOrder.Value;

                if (_tradesMode)
                {
                    orders = orders.Where(o => o.IsExecuted()).ToList();
                }

                // Sorts by LocalOrderId in descending order. For ids 7 and 3 the comparer returns
                // -1, so 7 comes before 3.
                orders.Sort((x, y) => x.LocalOrderId == y.LocalOrderId ? 0
                   : x.LocalOrderId > y.LocalOrderId ? -1 : 1);

                var parentOrders = orders.Where(x => x.LocalParentOrderId == null);
                foreach (var parentOrder in parentOrders)
                {
                    _parentOrders.Add(new ParentOrder(parentOrder, brokerName));
                }

                var childOrders = orders.Where(x => x.LocalParentOrderId != null);
                foreach (var childOrder in childOrders)
                {
                    // Matches on ParentOrderId alone, across every broker added so far. A child
                    // whose parent is not found is dropped.
                    var existingOrder = _parentOrders.FirstOrDefault(x => x.ParentOrderId == childOrder.LocalParentOrderId);

                    if (existingOrder != null)
                    {
                        if (existingOrder.ChildOrders == null)
                        {
                            existingOrder.ChildOrders = new BindingList<OrderInfo>();
                        }
                        existingOrder.ChildOrders.Add(childOrder);
                    }
                }
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var tableViewDefinition1 = new TableViewDefinition();
            this.grdOrders = new RadGridView();
            this.visualStudio2012DarkTheme1 = new VisualStudio2012DarkTheme();
            this.mnuOrders = new RadContextMenu(this.components);
            this.mnuModifyOrder = new RadMenuItem();
            this.mnuCancelOrder = new RadMenuItem();
            ((ISupportInitialize)(this.grdOrders)).BeginInit();
            ((ISupportInitialize)(this.grdOrders.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // grdOrders
            // 
            this.grdOrders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdOrders.Location = new Point(3, 3);
            this.grdOrders.MasterTemplate.AllowAddNewRow = false;
            this.grdOrders.MasterTemplate.AllowCellContextMenu = false;
            this.grdOrders.MasterTemplate.AllowDeleteRow = false;
            this.grdOrders.MasterTemplate.AllowDragToGroup = false;
            this.grdOrders.MasterTemplate.AllowEditRow = false;
            this.grdOrders.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.grdOrders.MasterTemplate.AllowRowResize = false;
            this.grdOrders.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.grdOrders.MasterTemplate.EnableFiltering = true;
            this.grdOrders.MasterTemplate.ShowFilteringRow = false;
            this.grdOrders.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.ShowGroupPanel = false;
            this.grdOrders.Size = new Size(1100, 411);
            this.grdOrders.TabIndex = 2;
            this.grdOrders.Text = " ";
            this.grdOrders.ThemeName = "VisualStudio2012Dark";
            this.grdOrders.RowFormatting += new RowFormattingEventHandler(this.GrdOrders_RowFormatting);
            this.grdOrders.MouseClick += new MouseEventHandler(this.grdOrders_MouseClick);
            // 
            // mnuOrders
            // 
            this.mnuOrders.Items.AddRange(new RadItem[] {
            this.mnuModifyOrder,
            this.mnuCancelOrder});
            // 
            // mnuModifyOrder
            // 
            this.mnuModifyOrder.Name = "mnuModifyOrder";
            this.mnuModifyOrder.Text = "Modify";
            this.mnuModifyOrder.Click += new EventHandler(this.mnuModifyOrder_Click);
            // 
            // mnuCancelOrder
            // 
            this.mnuCancelOrder.Name = "mnuCancelOrder";
            this.mnuCancelOrder.Text = "Cancel";
            this.mnuCancelOrder.Click += new EventHandler(this.mnuCancelOrder_Click);
            // 
            // Orders
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.grdOrders);
            this.Name = "Orders";
            this.Size = new Size(1106, 417);
            ((ISupportInitialize)(this.grdOrders.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.grdOrders)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion //Private Methods
    }
}
