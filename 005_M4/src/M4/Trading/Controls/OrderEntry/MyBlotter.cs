/*
 * Hosts four trading views, each built from the same TradingManager and docked to fill its own tab
 * page. Disposal tears down the hosted views before the control itself.
 */
using System;
using System.Windows.Forms;

namespace M4.Trading.Controls.OrderEntry
{
    public partial class MyBlotter : UserControl, IDisposable
    {
        public MyBlotter(TradingManager manager)
        {
            InitializeComponent();
            tabAccounts.Controls.Add(new AccountSummary(manager) { Dock = DockStyle.Fill });
            tabPositions.Controls.Add(new Positions(manager) { Dock = DockStyle.Fill });
            // The Orders type serves both the Orders and Trades tabs; only the boolean passed with
            // the manager differs.
            tabOrders.Controls.Add(new Orders(manager, false) { Dock = DockStyle.Fill });
            tabTrades.Controls.Add(new Orders(manager, true) { Dock = DockStyle.Fill });
        }

        void IDisposable.Dispose()
        { 
            // Disposing through an IDisposable cast reaches explicit implementations such as the
            // one in Positions, which unsubscribes from the manager.
            foreach (var ctrl in tabAccounts.Controls)
            {
                (ctrl as IDisposable)?.Dispose();
            }
            foreach (var ctrl in tabPositions.Controls)
            {
                (ctrl as IDisposable)?.Dispose();
            }
            foreach (var ctrl in tabOrders.Controls)
            {
                (ctrl as IDisposable)?.Dispose();
            }
            foreach (var ctrl in tabTrades.Controls)
            {
                (ctrl as IDisposable)?.Dispose();
            }
            base.Dispose();
        }
    }
}
