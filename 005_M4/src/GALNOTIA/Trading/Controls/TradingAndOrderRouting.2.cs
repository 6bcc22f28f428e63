using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using GALNOTIA.Trading.Base.Entries;

using Utils;

using GALNOTIA.Trading.Base;
using GALNOTIA.Trading.Base.Enums;
using GALNOTIA.Trading.Base.Helpers;
using GALNOTIA.Trading.Base.ViewEntries;
using GALNOTIA.Trading.Forms.OrdersManagement;


namespace GALNOTIA.Trading.Controls
{
    public partial class TradingAndOrderRouting : UserControl
    {
        /// <summary>
        /// Delegates entirely to UpdatePosition; any refresh logic belongs there.
        /// </summary>
        private void RefreshPosition()
        {
            UpdatePosition();
        }
    }
}
