/*
 * Part of TradingAndOrderRouting whose RefreshPosition refreshes the position display only by
 * calling UpdatePosition, with no other work of its own.
 */
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using M4.Trading.Base.Entries;


using M4.Trading.Base;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using M4.Trading.Forms.OrdersManagement;


namespace M4.Trading.Controls
{
    public partial class TradingAndOrderRouting : UserControl
    {
        private void RefreshPosition()
        {
            UpdatePosition();
        }
    }
}
