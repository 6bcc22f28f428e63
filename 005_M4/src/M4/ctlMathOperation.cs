/*
 * A user control for editing a two-operand math parameter. The first operand is a source field,
 * and the second is either another source or a number, chosen with radio buttons. Both dropdowns
 * list the price fields plus the caller's custom variables. SetParam loads a saved pair, and
 * GetControls returns the enabled inputs in operand order.
 */
namespace M4
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    public partial class ctlMathOperation : UserControl
    {
        public ctlMathOperation(string[] customVariable)
        {
            InitializeComponent();

            // Checking Source fires radSource_CheckedChanged, which toggles npdNumber, so the
            // number box starts out disabled.
            this.radSource.IsChecked = true;

            List<string> lstField = Field.GetSourceParam();
            lstField.AddRange(customVariable); // combine source with custom variable

            this.cmbSource1.Items.AddRange(lstField.ToArray());

            this.cmbSource2.Items.AddRange(lstField.ToArray());
        }

        /// <summary>
        /// Set Value
        /// </summary>
        public void SetParam(List<string> values)
        {
            // Lists with fewer than two values leave the control unchanged.
            if (values.Count < 2)
            {
                return;
            }

            this.cmbSource1.SelectedItem = this.cmbSource1.Items.FirstOrDefault(i => i.Text == values[0].Trim());
            double number = 1;
            // A second value that parses as a number selects Number mode, so "2.5" sets npdNumber
            // to 2.5. Any other text is matched against the source names.
            if (double.TryParse(values[1].Trim(), out number))
            {
                this.npdNumber.Value = (decimal)number;
                this.radNumber.IsChecked = true;
                return;
            }
            this.cmbSource2.SelectedItem = this.cmbSource2.Items.FirstOrDefault(i => i.Text == values[1].Trim());
            this.radSource.IsChecked = true;
        }

        /// <summary>
        /// Checked Change
        /// </summary>
        private void radSource_CheckedChanged(object sender, EventArgs e)
        {
            // The handler flips the state instead of setting it. This stays correct only because
            // each switch between the paired radios fires this handler once, which leaves
            // npdNumber enabled exactly while Number is checked.
            this.npdNumber.Enabled = !this.npdNumber.Enabled;
        }

        private void radNumber_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbSource2.Enabled = !this.cmbSource2.Enabled;
        }

        /// <summary>
        /// Get controls
        /// </summary>
        public List<Control> GetControls()
        {
            // Set Output Controls
            List<Control> values = new List<Control>();

            // If any enabled input is empty, the result is an empty list.
            if (!this.Validate()) // validate input
            {
                return values;
            }

            foreach (var ctl in this.grpMathParam.Controls)
            {
                var controlValue = ctl as Control;

                if (controlValue == null)
                {
                    continue;
                }
                if (controlValue.Enabled == false)
                {
                    continue;
                }
                if (controlValue is RadRadioButton)
                {
                    continue;
                }
                if (controlValue is RadLabel)
                {
                    continue;
                }

                values.Add(controlValue);
            }

            // After filtering, the Controls order gives cmbSource2 or npdNumber, then cmbSource1.
            // Reversing it puts the first operand first.
            values.Reverse();

            return values;
        }

        /// <summary>
        /// Validate is empty
        /// </summary>
        private bool Validate()
        {
            bool isValidate = true;

            foreach (var ctl in this.grpMathParam.Controls)
            {
                var controlValue = ctl as Control;

                if (controlValue == null)
                {
                    continue;
                }
                if (controlValue.Enabled == false)
                {
                    continue;
                }
                if (controlValue is RadRadioButton)
                    continue;
                if (string.IsNullOrEmpty(controlValue.Text))
                {
                    isValidate = false;
                    break;
                }
            }

            return isValidate;
        }
    }
}
