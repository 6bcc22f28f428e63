/*
 * An editable row for one order: a clickable side picture, symbol, quantity, order type, stop
 * price and limit price. Choosing an order type goes through the Type setter, which enables only
 * the price editors that type uses. Disabled editors read as zero, so ToOrderInfo packs only the
 * prices that apply into an OrderInfo.
 */
using M4.Properties;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace M4.M4Components.Auto_Trade_Execution_Profiles_Dialog
{
    public partial class OrderRowATEP : UserControl
    {
        #region Fields

        /// <summary>
        /// Starts false, which matches the sell image the designer assigns.
        /// </summary>
        private bool _isBuyOrder;
        private int _index;

        #endregion Fields

        #region Construction

        public OrderRowATEP(int index, bool buy)
        {
            this._index = index;
            InitializeComponent();
            // Negating the false default gives true and goes through the setter, so the picture
            // switches to the buy image.
            if (buy)
            {
                IsBuyOrder = !IsBuyOrder;
            }

            foreach (var item in Enum.GetValues(typeof(OrderType)))
            {
                // Each item's text is the enum name, which the Type setter depends on when it
                // finds an item by exact text.
                cmbOrderType.Items.Add(new Telerik.WinControls.UI.RadListDataItem() { Text = item.ToString(), Value = item });
            }

            // Selecting the first item raises SelectedIndexChanged, which sets the enabled state
            // of the price editors for that type.
            cmbOrderType.SelectedIndex = 0;
        }

        #endregion Construction

        #region Public Properties

        public bool IsBuyOrder
        {
            get => _isBuyOrder;
            set
            {
                if (_isBuyOrder != value)
                {
                    _isBuyOrder = value;
                    picSide.Image = _isBuyOrder ? Resources.buy_side : Resources.sell_side;
                }
            }
        }

        public string Symbol
        {
            get { return this.txtSymbol.Text; }
            set { this.txtSymbol.Text = value; }
        }

        public decimal Quantity
        {
            get => numQuantity.Value;
            set => numQuantity.Value = value;
        }

        public decimal Price
        {
            // Reads zero when the current type does not use this field, for example a Market
            // order.
            get => numPrice.Enabled ? numPrice.Value : decimal.Zero;
            set
            {
                // Zero or negative input falls back to the editor's Minimum instead of being
                // rejected.
                if (value > decimal.Zero)
                {
                    numPrice.Value = value;
                }
                else
                {
                    numPrice.Value = numPrice.Minimum;
                }
            }
        }

        public decimal Limit
        {
            get => numLimit.Enabled ? numLimit.Value : decimal.Zero;
            set
            {
                if (value > decimal.Zero)
                {
                    numLimit.Value = value;
                }
                else
                {
                    numLimit.Value = numLimit.Minimum;
                }
            }
        }

        public OrderType Type
        {
            // Falls back to Market when nothing is selected.
            get => cmbOrderType.SelectedItem != null ? (OrderType)cmbOrderType.SelectedItem.Value : OrderType.Market;
            set
            {
                // Reselects only when the text differs, which stops the loop of selection change,
                // handler and setter after one pass.
                if (cmbOrderType.SelectedItem == null || cmbOrderType.SelectedItem.Text != value.ToString())
                {
                    cmbOrderType.SelectedItem = cmbOrderType.FindItemExact(value.ToString(), false);
                }

                OrderType orderType = value;

                // Stop, StopLimit and MIT use the stop price, and Limit and StopLimit use the
                // limit, so StopLimit enables both editors.
                numPrice.Enabled = orderType == OrderType.Stop || orderType == OrderType.StopLimit || orderType == OrderType.MIT;
                numLimit.Enabled = orderType == OrderType.Limit || orderType == OrderType.StopLimit;
            }
        }

        #endregion Public Properties

        #region Public Methods

        public OrderInfo ToOrderInfo()
        {
            // Price maps to StopPrice and Limit to LimitPrice, and each is zero when its editor is
            // disabled.
            return new OrderInfo()
            {
                Side = IsBuyOrder ? OrderSide.Buy : OrderSide.Sell,
                LimitPrice = Limit,
                StopPrice = Price,
                Quantity = Quantity,
                Symbol = Symbol,
                Type = Type
            };
        }

        #endregion Public Methods

        #region Event Handlers

        private void picSide_Click(object sender, EventArgs e)
        {
            IsBuyOrder = !IsBuyOrder;
        }

        private void cmbOrderType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            var rds = this.cmbOrderType.SelectedItem;
            if (rds != null)
            {
                Type = (OrderType)rds.Value;
            }
        }

        #endregion Event Handlers
    }
}
