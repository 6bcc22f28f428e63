/*
 * A WinForms order-entry panel that keeps an order's side, price source, base price, expiration
 * flag and date, and shows the profit-taking and stop-loss levels computed from them. Changes to
 * side, source, price or either deviation spinner all lead to UpdatePrices, which rewrites the two
 * value labels. The combo boxes and the PriceSource and Flags properties update each other;
 * equality guards in the setters stop that loop from repeating. Owners listen for
 * OnPriceSourceChanged and OnSubmit, and call UpdateSymbolInfo to set precision and step.
 */
using M4.Trading.Base.Enums;
using Telerik.WinControls.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace M4.Trading.Controls
{
    public partial class OrderControl : UserControl
    {
        private bool _isBuyOrder;

        public bool IsBuyOrder
        {
            get => _isBuyOrder;
            set
            {
                // Only a real change swaps the side image and recomputes the labels.
                if (_isBuyOrder != value)
                {
                    _isBuyOrder = value;
                    picSide.Image = _isBuyOrder ? Properties.Resources.buy_side : Properties.Resources.sell_side;
                    UpdatePrices();
                }
            }
        }

        /// <summary>
        /// Starting at -1, which is not meant to match any member, makes the first real assignment
        /// count as a change, so the combo, visibility and event all run.
        /// </summary>
        private PriceSource _priceSource = (PriceSource)(-1);
        public PriceSource PriceSource
        {
            get => _priceSource;
            set
            {
                if (_priceSource != value)
                {
                    _priceSource = value;

                    var text = EnumHelper.GetEnumTextByValue(_priceSource);
                    // Selecting the item raises cmbSourceType_SelectedIndexChanged, which sets
                    // this property to the same value; the equality guard above ends that round
                    // trip.
                    if (cmbSourceType.SelectedItem == null || cmbSourceType.SelectedItem.Text != text)
                    {
                        cmbSourceType.SelectedItem = cmbSourceType.FindItemExact(text, false);
                    }

                    // Only the ActualPrice source shows the editor that Price then reads from.
                    numActualPrice.Visible = _priceSource == PriceSource.ActualPrice;
                    UpdatePrices();
                    this.OnPriceSourceChanged?.Invoke(this, this.PriceSource);
                }
            }
        }

        private decimal _price;
        public decimal Price
        {
            get
            {
                // With ActualPrice the typed spinner value wins and the stored _price is ignored.
                if (PriceSource == PriceSource.ActualPrice)
                {
                    return numActualPrice.Value;
                }

                // Rounds to the spinner's precision, e.g. 1.234567 with 5 decimals gives 1.23457.
                return Math.Round(_price, numActualPrice.DecimalPlaces);
            }
            set
            {
                if (_price != value)
                {
                    _price = value;
                    UpdatePrices();
                }
            }
        }

        public decimal ProfitTakingDeviation
        {
            get => numProfitTakingDeviation.Value;
            set => numProfitTakingDeviation.Value = value;
        }

        public decimal ProfitTaking
        {
            get
            {
                // Example: Price 1.10000 and deviation 0.00100 give 1.09900 for a buy and 1.10100
                // for a sell.
                if (IsBuyOrder)
                {
                    return Price - ProfitTakingDeviation;
                }
                else
                {
                    return Price + ProfitTakingDeviation;
                }
            }
        }

        public decimal StopLoss
        {
            get
            {
                // Mirrors ProfitTaking with the sign reversed: Price 1.10000 and deviation 0.00050
                // give 1.10050 for a buy and 1.09950 for a sell.
                if (IsBuyOrder)
                {
                    return Price + StopLossDeviation;
                }
                else
                {
                    return Price - StopLossDeviation;
                }
            }
        }

        public decimal StopLossDeviation
        {
            get => numStopLossDeviation.Value;
            set => numStopLossDeviation.Value = value;
        }

        /// <summary>
        /// Uses the same -1 start value and combo round-trip guard as PriceSource.
        /// </summary>
        private Expiration _flags = (Expiration)(-1);
        public Expiration Flags
        {
            get => _flags;
            set
            {
                if (_flags != value)
                {
                    _flags = value;

                    var text = EnumHelper.GetEnumTextByValue(_flags);
                    if (cmbFlags.SelectedItem == null || cmbFlags.SelectedItem.Text != text)
                    {
                        cmbFlags.SelectedItem = cmbFlags.FindItemExact(text, false);
                    }

                    // The date can only be edited when the flag is GTD.
                    dtExpirationDate.Enabled = this.Flags == Expiration.GTD;
                }
            }
        }

        public DateTime? ExpirationDate
        {
            get
            {
                // Any flag other than GTD yields null, whatever date the picker holds.
                if (Flags == Expiration.GTD)
                {
                    return dtExpirationDate.Value.ToEndDayTime();
                }

                return null;
            }
            set
            {
                // A null value clears the picker instead of leaving the previous date in place.
                if (value != null)
                {
                    dtExpirationDate.Value = value.Value;
                }
                else
                {
                    dtExpirationDate.SetToNullValue();
                }
            }
        }

        public event EventHandler<PriceSource> OnPriceSourceChanged;
        public event EventHandler OnSubmit;

        public OrderControl()
        {
            InitializeComponent();

            var expirations = EnumHelper.GetEnumSources(typeof(Expiration));
            cmbFlags.Items.AddRange(expirations);

            var priceTypes = EnumHelper.GetEnumSources(typeof(PriceSource));
            cmbSourceType.Items.AddRange(priceTypes);

            // Today's value from ToEndDayTime serves as both the earliest allowed date and the
            // starting value, so past dates cannot be picked.
            dtExpirationDate.MinDate = dtExpirationDate.Value = DateTime.Now.ToEndDayTime();
        }

        private void cmbSourceType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            this.PriceSource = EnumHelper.GetEnumValueByText<PriceSource>(cmbSourceType.SelectedItem?.Text);
        }

        private void PicSide_Click(object sender, EventArgs e)
        {
            IsBuyOrder = !IsBuyOrder;
        }

        private void CmbFlags_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            Flags = EnumHelper.GetEnumValueByText<Expiration>(cmbFlags.SelectedItem?.Text);
        }

        private void OnPriceChanged(object sender, EventArgs e)
        {
            UpdatePrices();
        }

        private void btnSubmitOrders_Click(object sender, EventArgs e)
        {
            this.OnSubmit?.Invoke(this, new EventArgs());
        }

        private void UpdatePrices()
        {
            // The format follows numActualPrice's precision, so with 5 decimals "N5" prints group
            // separators and five decimal places.
            lblProfitTakingValue.Text = ProfitTaking.ToString($"N{numActualPrice.DecimalPlaces}");
            lblStopLossValue.Text = StopLoss.ToString($"N{numActualPrice.DecimalPlaces}");
        }

        /// <summary>
        /// All three spinners share the same precision and step, and Price rounding follows this
        /// precision too. This method does not call UpdatePrices.
        /// </summary>
        public void UpdateSymbolInfo(int decimals, decimal tickSize)
        {
            numActualPrice.DecimalPlaces = decimals;
            numActualPrice.Step = tickSize;
            numProfitTakingDeviation.DecimalPlaces = decimals;
            numProfitTakingDeviation.Step = tickSize;
            numStopLossDeviation.DecimalPlaces = decimals;
            numStopLossDeviation.Step = tickSize;
        }
    }
}
