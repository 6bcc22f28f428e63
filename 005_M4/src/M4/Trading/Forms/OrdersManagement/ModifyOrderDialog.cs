/*
 * Shows a fixed-size modal dialog that edits an order's price and quantity. The caller sets Price
 * and Quantity before showing it and reads them back after OK. Both properties read and write the
 * spin editors directly, so no separate copy of the values is kept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms.OrdersManagement
{
    /// <summary>
    /// Asks for an order's new price and quantity; OK hands them back through Price and Quantity.
    /// </summary>
    public class ModifyOrderDialog : RadForm
    {
        private readonly RadSpinEditor numPrice;
        private readonly RadSpinEditor numQuantity;

        public ModifyOrderDialog()
        {
            Text = "Modify Order";
            ClientSize = new Size(260, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            // Price shows five decimal places. Both editors raise Maximum to decimal.MaxValue so
            // large values are not capped. Quantity sets no DecimalPlaces, so it keeps the
            // editor's default.
            numPrice = new RadSpinEditor { Location = new Point(90, 12), Size = new Size(158, 20), DecimalPlaces = 5, Maximum = decimal.MaxValue };
            numQuantity = new RadSpinEditor { Location = new Point(90, 40), Size = new Size(158, 20), Maximum = decimal.MaxValue };
            // Because each button sets DialogResult, a click closes the modal dialog with that
            // result, and no click handler is needed.
            var btnOK = new RadButton { Text = "OK", Location = new Point(92, 74), Size = new Size(75, 24), DialogResult = DialogResult.OK };
            var btnCancel = new RadButton { Text = "Cancel", Location = new Point(173, 74), Size = new Size(75, 24), DialogResult = DialogResult.Cancel };
            Controls.Add(new RadLabel { Text = "Price:", Location = new Point(12, 14) });
            Controls.Add(new RadLabel { Text = "Quantity:", Location = new Point(12, 42) });
            Controls.Add(numPrice);
            Controls.Add(numQuantity);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            // Enter triggers OK and Escape triggers Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public decimal Price
        {
            get { return numPrice.Value; }
            set { numPrice.Value = value; }
        }

        public decimal Quantity
        {
            get { return numQuantity.Value; }
            set { numQuantity.Value = value; }
        }
    }
}
