/*
 * Hosts four order-entry controls (standard, bracket, OCO, OSO), each docked on its own tab and
 * built from the same trading manager. Link-color changes from any tab are forwarded through the
 * dialog's own event, and the indexer returns the tab controls whose link color matches a given
 * color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using M4.Trading.Base;
using M4.Trading.Controls.OrderControls;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    public partial class OrderDialog : RadForm
    {
        public OrderDialog(TradingManager manager)
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            // Init must follow InitializeComponent, because it adds controls to the tab pages
            // created there.
            Init(manager);
        }

        private void Init(TradingManager manager)
        {
            var standardOrderControl = new StandardOrder(manager){ Dock = DockStyle.Fill};
            var bracketOrderControl = new BracketOrder(manager){ Dock = DockStyle.Fill};
            var OcoOrderControl = new OCOOrder(manager){ Dock = DockStyle.Fill};
            var OsoOrderControl = new OSOOrder(manager){ Dock = DockStyle.Fill};
            
            standardOrderControl.setValuesForDropdowns();
            bracketOrderControl.setValuesForDropdowns();
            OcoOrderControl.setValuesForDropdowns();
            OsoOrderControl.setValuesForDropdowns();

            // Continue is called on the bracket, OCO and OSO controls only, not on the standard
            // one.
            bracketOrderControl.Continue();
            OcoOrderControl.Continue();
            OsoOrderControl.Continue();

            // One shared handler serves all four tabs.
            standardOrderControl.LinkColorChanged += OrderTab_LinkColorChanged;
            bracketOrderControl.LinkColorChanged += OrderTab_LinkColorChanged;
            OcoOrderControl.LinkColorChanged += OrderTab_LinkColorChanged;
            OsoOrderControl.LinkColorChanged += OrderTab_LinkColorChanged;

            tabStandard.Controls.Add(standardOrderControl);
            tabBracket.Controls.Add(bracketOrderControl);
            tabOCO.Controls.Add(OcoOrderControl);
            tabOSO.Controls.Add(OsoOrderControl);
        }

        /// <summary>
        /// The event is re-raised with this dialog as sender. The handlers run synchronously
        /// on the thread that raised the tab's event.
        /// </summary>
        private void OrderTab_LinkColorChanged(BaseOrderControl sender, Color color)
        {
            LinkColorChanged?.Invoke(this, color);
        }

        public List<ITradingSymbolLinked> this[Color linkColor]
        {
            get
            {
                var pageList = new List<ITradingSymbolLinked>();
                // Colors are compared by ARGB value, not Color equality, so Color.Red and
                // Color.FromArgb(255, 0, 0) both give -65536 and match.
                var colorInt = linkColor.ToArgb();

                foreach (var page in tabCtrl.Pages)
                {
                    // Only the first control on each page is checked; empty pages and controls not
                    // implementing the interface are skipped, so no match yields an empty list.
                    if (page.Controls.Count > 0)
                    {
                        var control = page.Controls[0] as ITradingSymbolLinked;
                        if (control != null)
                        {
                            if (control.LinkColor.ToArgb() == colorInt)
                            {
                                pageList.Add(control);
                            }
                        }
                    }
                }

                return pageList;
            }
        }

        /// <summary>
        /// Raised with this dialog as sender whenever any tab's link color changes.
        /// </summary>
        public event Action<OrderDialog, Color> LinkColorChanged;
    }
}
