/*
 * Shows positions in a read-only grid, with each position's executed orders nested as child rows.
 * Two binding lists hold the data: one feeds the master template and one feeds the child template.
 * On load the control fills both lists from the manager's current snapshot, then subscribes to its
 * position and order events. Each event is queued onto the grid's thread, where existing entries
 * are updated in place instead of being added again.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using M4.Trading.Base.Entries;
using Telerik.WinControls.UI;

namespace M4.Trading.Controls.OrderEntry
{
    public partial class Positions : UserControl,IDisposable
    {
        private TradingManager _manager;
        /// <summary>
        /// Grid row i is taken to be element i of this list when UpdateAdditionalFields writes
        /// cells.
        /// </summary>
        private BindingList<PositionInfo> _positions = new BindingList<PositionInfo>();
        /// <summary>
        /// Holds only orders for which IsExecuted returns true.
        /// </summary>
        private BindingList<OrderInfo> _orders = new BindingList<OrderInfo>();

        

        public Positions(TradingManager manager)
        {
            InitializeComponent();
            _manager = manager;
            InitializeGrid();
            // Both this handler and the explicit Dispose set _manager to null, so the
            // unsubscription runs at most once.
            Disposed += (s, e) =>
            {
                if (_manager != null)
                {
                    _manager.OrderUpdated -= Manager_OrderUpdated;
                    _manager.PositionUpdated -= Manager_PositionUpdated;
                    _manager = null;
                }
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            RefreshPositions();
            RefreshExecutions();
            // The snapshot is loaded before the handlers are attached, and they are attached only
            // once the control is loading.
            _manager.PositionUpdated += Manager_PositionUpdated;
            _manager.OrderUpdated += Manager_OrderUpdated;
        }

        private void InitializeGrid()
        {
            _positions.RaiseListChangedEvents = true;
            _orders.RaiseListChangedEvents = true;
            grdPositions.ReadOnly = true;
            grdPositions.DataSource = _positions;
            // These lookups depend on the columns generated from PositionInfo when DataSource was
            // set.
            grdPositions.MasterTemplate.Columns["OpenPL"].FormatString = "{0:N2}";
            grdPositions.MasterTemplate.Columns["RealizedPnL"].FormatString = "{0:N2}";
            grdPositions.MasterTemplate.Columns["UnrealizedPnL"].FormatString = "{0:N2}";
            grdPositions.MasterTemplate.Columns["LastPrice"].FormatString = "{0:N2}";
            grdPositions.MasterTemplate.Columns["AvgFillPrice"].FormatString = "{0:N2}";
            grdPositions.MasterTemplate.Columns["Quantity"].FormatString = "{0:N0}";
            
            childTemplate.DataSource = _orders;
            childTemplate.Columns["Status"].IsVisible = false;
            childTemplate.Columns["LocalParentOrderId"].IsVisible = false;
            childTemplate.Columns["LocalOrderId"].IsVisible = false;
            childTemplate.Columns["PositionId"].IsVisible = false;
            childTemplate.Columns["ExpirationDate"].IsVisible = false;
            childTemplate.Columns["Message"].IsVisible = false;
            childTemplate.Columns["AutomatedOrderType"].IsVisible = false;
            
            // Nests each order under the position row that has the same AccountId and PositionId.
            var relation = new GridViewRelation(grdPositions.MasterTemplate, childTemplate);
            relation.ChildColumnNames.AddRange(new[] { "AccountId", "PositionId" });
            relation.ParentColumnNames.AddRange(new[] { "AccountId", "PositionId" });

            grdPositions.Relations.Add(relation);
        }

        private void RefreshPositions()
        {
            var positions = _manager.GetAllPositions();
            // Index i doubles as the grid row index, which holds because _positions is empty on
            // first load.
            for (var i = 0; i < positions.Count; i++)
            {
                var position = positions[i];
                _positions.Add(position); 
                UpdateAdditionalFields(position, i);
            }
        }

        private void RefreshExecutions()
        {
            foreach (var kvp in _manager.GetAllOrders())
            {
                var orders = kvp.Value;
                // Sorts newest-first by LocalOrderId, so ids 3, 7, 5 become 7, 5, 3 before they
                // are added.
                orders.Sort((x, y) =>
                {
                    if (x.LocalOrderId == y.LocalOrderId) return 0;
                    return x.LocalOrderId > y.LocalOrderId ? -1 : 1;
                });

                foreach (var order in orders)
                {
                    // Skips orders that are not executed, and orders already present with the same
                    // account, symbol and local id, so no duplicates are added.
                    if (order.IsExecuted() && _orders.FirstOrDefault(x =>
                        x.AccountId == order.AccountId &&
                        x.Symbol == order.Symbol &&
                        x.LocalOrderId == order.LocalOrderId) == null)
                    {
                        _orders.Add(order);
                    }
                }
            }
        }

        private void UpdatePosition(PositionInfo position)
        {
            // When a stored position matches, Set copies the new values into it, so the bound row
            // object stays the same.
            var index = _positions.FindIndex(p => p.PositionId == position.PositionId);
            if (index >= 0)
            {
                // Update the existing position
                _positions[index].Set(position);
            }
            else
            {
                _positions.Add(position);
                index = _positions.Count - 1;
            }
            // The incoming object is passed here rather than the stored one, so cells always show
            // the latest values.
            UpdateAdditionalFields(position, index);
        }

        private void UpdateAdditionalFields(PositionInfo position, int index)
        {
            // Reads only the public instance properties declared directly on the runtime type. A
            // grid column is added for any property that has none, so extra properties become
            // extra columns.
            var fields = position.GetType().GetProperties(System.Reflection.BindingFlags.DeclaredOnly |
                                                          System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (var field in fields)
            {
                var key = field.Name;
                if (!grdPositions.Columns.Contains(key))
                    grdPositions.Columns.Add(key);
                var val = field.GetValue(position);

                // Cells receive the raw value; the column format shows e.g. decimal 1234.5 as
                // "1,234.50" and int 1500 as "1,500", depending on culture.
                if (val is decimal numValue1)
                {
                    grdPositions.Columns[key].FormatString = "{0:N2}";
                    grdPositions.Rows[index].Cells[key].Value = numValue1;
                }
                else if (val is int numValue2)
                {
                    grdPositions.Columns[key].FormatString = "{0:N0}";
                    grdPositions.Rows[index].Cells[key].Value = numValue2;
                }
                else
                {
                    grdPositions.Rows[index].Cells[key].Value = val;
                }
            }
        }

        private void UpdateOrder(OrderInfo order)
        {
            // Updates for orders that are not executed are ignored, so an order already shown is
            // never removed.
            if (order.IsExecuted())
            {
                // Matching here uses LocalOrderId, AccountId and PositionId; a found order is
                // updated in place with SetOrder.
                var oldOrder = _orders.FirstOrDefault(o => o.LocalOrderId == order.LocalOrderId && o.AccountId == order.AccountId && o.PositionId == order.PositionId);
                if (oldOrder == null)
                {
                    _orders.Add(order);
                }
                else
                {
                    oldOrder.SetOrder(order);
                }
            }
        }

        private void Manager_PositionUpdated(string brokerName, PositionInfo position)
        {
            if (this.IsDisposed)
            {
                this.Dispose();
            }
            else
            {
                try
                {
                    // BeginInvoke queues the update on the thread that owns the grid's handle. The
                    // catches drop the update if the grid is disposed or has no handle.
                    grdPositions.BeginInvoke(new MethodInvoker(() => { UpdatePosition(position); }));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private void Manager_OrderUpdated(string brokerName, OrderInfo order)
        {
            if (this.IsDisposed)
            {
                this.Dispose();
            }
            else
            {
                try
                {
                    // Order changes are queued onto the grid's thread in the same way as position
                    // changes.
                    grdPositions.BeginInvoke(new MethodInvoker(() => { UpdateOrder(order); }));
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Reached through an IDisposable reference, as MyBlotter uses. It disposes the grid,
        /// empties both lists and unsubscribes before the normal control disposal.
        /// </summary>
        void IDisposable.Dispose()
        { 
            grdPositions.Dispose();
            _orders.Clear();
            _positions.Clear();
            if (_manager != null)
            {
                _manager.OrderUpdated -= Manager_OrderUpdated;
                _manager.PositionUpdated -= Manager_PositionUpdated;
                _manager = null;
            }
            base.Dispose();
            GC.SuppressFinalize(this); 
        }
    }
}
