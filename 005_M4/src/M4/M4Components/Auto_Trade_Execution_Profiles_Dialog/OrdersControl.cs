/*
 * Holds a variable list of OrderRowATEP rows whose count follows the numOrdersCount spinner. Each
 * change of the spinner value, and the Load event, runs AddCurrencyRow, which disposes rows beyond
 * the count and appends new ones. New rows are filled from _externalOrders by their one-based
 * position. setOrders and setOrdersByDefault replace that list and push the spinner through zero
 * to force a full rebuild, and getOrders reads the rows back.
 */
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.M4Components.Auto_Trade_Execution_Profiles_Dialog
{
    public partial class OrdersControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Side given to the next created row. It flips after each row, so consecutive new rows
        /// alternate between buy and sell.
        /// </summary>
        private bool _start;


        /// <summary>
        /// Source for filling new rows: row number i reads element i - 1.
        /// </summary>
        List<OrderInfo> _externalOrders = new List<OrderInfo>();
        #region AutoFill
        private bool _autofill;

        #endregion

        #endregion Fields

        #region Construction

        public OrdersControl()
        {
            InitializeComponent();
        }

        #endregion Construction

        #region Public Properties

        public string Title
        {
            set => lblName.Text = value;
        }

        /// <summary>
        /// Sets the side of the next new row, then asks for three rows.
        /// </summary>
        public bool Start
        {
            set
            {
                this._start = value;
                this.numOrdersCount.Value = 3;
            }
        }

        public Color Color
        {
            set => lblName.ForeColor = value;
        }
        public bool Confirmation
        {
            get => chkbxConfirmation.Checked;
            set => chkbxConfirmation.Checked = value;
        }

        public bool IsNullSymbol { get; set; }
        #endregion Public Properties
        #region Public Methods
        /// <summary>
        /// Returns null and sets IsNullSymbol as soon as any row has a blank symbol, dropping the
        /// orders already collected, so callers must check for null.
        /// </summary>
        public List<OrderInfo> getOrders()
        {
            IsNullSymbol = false;
            List<OrderInfo> result = new List<OrderInfo>();
            foreach (var item in this.tlpOrders.Controls)
            {
                if (item is OrderRowATEP)
                {
                    OrderRowATEP row = (item as OrderRowATEP);
                    OrderInfo info = row.ToOrderInfo();
                    if (string.IsNullOrWhiteSpace(row.Symbol))
                    {
                        IsNullSymbol = true;
                        return null;
                    }
                    result.Add(info);
                }
            }
            return result;
        }

        public void setOrders(List<OrderInfo> orders)
        {
            _autofill = true;
            _externalOrders = orders;
            // Lowering the minimum lets the count reach zero, which removes every row. Setting the
            // real count then rebuilds all rows from the new list. Without the zero step, three
            // old rows replaced by three new orders would leave the value unchanged, and the rows
            // would keep the old data.
            numOrdersCount.Minimum = 0;
            this.numOrdersCount.Value = 0;
            this.numOrdersCount.Value = orders.Count;
            numOrdersCount.Minimum = 1;
            _autofill = false;

        }

        public void setOrdersByDefault()
        {
            // An empty source list makes the three rebuilt rows start blank.
            _externalOrders = new List<OrderInfo>();
            numOrdersCount.Minimum = 0;
            this.numOrdersCount.Value = 0;
            this.numOrdersCount.Value = 3;
           
            numOrdersCount.Minimum = 1;

        }
        #endregion
        #region Private Methods

        private void AddCurrencyRow(int ordersCount)
        {
            var rows = this.GetOrdersRows();
            this.tlpOrders.SuspendLayout();

            // Removes and disposes trailing rows from the end. With five rows and a count of two,
            // indexes 4, 3 and 2 go.
            for (int i = rows.Count - 1; i >= ordersCount; i--)
            {
                var row = rows[i];
                this.tlpOrders.Controls.Remove(row);
                row?.Dispose();
            }

            this.tlpOrders.RowCount = ordersCount + 2;
            // Numbering continues after the existing rows. With two rows and a count of five, rows
            // 3, 4 and 5 are added.
            for (int i = rows.Count + 1; i <= ordersCount; i++)
            {
                this.AddOrderRow(i);

                // Every tenth row lets the message loop run, so a large count does not freeze the
                // UI.
                if (i % 10 == 0)
                {
                    Application.DoEvents();
                }
            }

            this.tlpOrders.ResumeLayout(false);
            this.tlpOrders.PerformLayout();
            this.tlpOrders.ColumnStyles[0].SizeType = SizeType.Absolute;
            this.tlpOrders.ColumnStyles[0].Width = 0;
            // Runs after layout so the last row's bottom is final.
            this.UpdateSize();
        }

        protected OrderRowATEP AddOrderRow(int index, string tag = "")
        {
            var row = this.CreateNewReportRow(index);
            // Fills the row only when the source list reaches this position. With two orders, rows
            // 1 and 2 are filled and row 3 stays blank.
            if (_externalOrders.Count >= index)
            {
                row.Symbol = _externalOrders[index - 1].Symbol;
                row.Quantity = _externalOrders[index - 1].Quantity;
                row.Type = _externalOrders[index - 1].Type;
                row.Price = _externalOrders[index - 1].StopPrice;
                row.Limit = _externalOrders[index - 1].LimitPrice;
                // Set last, so a stored side overrides the alternating default given at creation.
                row.IsBuyOrder = _externalOrders[index - 1].Side == OrderSide.Buy;
            }
            this.tlpOrders.Controls.Add(row);
            this.tlpOrders.RowCount++;
            // Spans every column so the row's own layout uses the full width.
            this.tlpOrders.SetColumnSpan(row, this.tlpOrders.ColumnCount);
            return row;
        }

        private OrderRowATEP CreateNewReportRow(int index)
        {
            OrderRowATEP row = new OrderRowATEP(index, this._start);
            this._start = !this._start;
            return row;
        }

        protected List<OrderRowATEP> GetOrdersRows()
        {
            var result = new List<OrderRowATEP>();
            foreach (var item in this.tlpOrders.Controls)
            {
                if (item is OrderRowATEP)
                {
                    result.Add(item as OrderRowATEP);
                }
            }

            return result;
        }

        private void UpdateSize()
        {
            var row = this.GetLastRow();
            if (row != null)
            {
                // Fits the table's height to its rows so the scrollable panel can scroll through
                // all of them.
                this.tlpOrders.Height = row.Bottom;
            }
        }

        private OrderRowATEP GetLastRow()
        {
            OrderRowATEP result = null;
            var controls = this.tlpOrders.Controls;
            // Searches from the end of the collection, because rows are added there.
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                Control control = controls[i];
                if (control is OrderRowATEP)
                {
                    result = control as OrderRowATEP;
                    break;
                }
            }

            return result;
        }

        #endregion Private Methods

        #region Event Hanlders

        private void numReportsCount_ValueChanged(object sender, EventArgs e)
        {
            int ordersCount = (int)numOrdersCount.Value;
            AddCurrencyRow(ordersCount);
        }

        private void OrdersControl_Load(object sender, EventArgs e)
        {
            // Builds the first set of rows from the spinner's value, which is 1 as set in the
            // designer.
            int ordersCount = (int)numOrdersCount.Value;
            AddCurrencyRow(ordersCount);
        }

        private void chkbxConfirmation_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
         
        }

        #endregion Event Hanlders
    }
}
