/*
 * Works out each row's performance fee and the filters, invoice numbers and fee sheet names shown
 * in the dialog's grid. CalculatingRow gets a money-weighted return from the row's cash flows
 * through xirr, keeps the part above the row's threshold, and derives the fee, taxes, total and
 * NewHWM from it. The custodian checkboxes copy rows from _resultsOriginal into or out of
 * _results, re-sort them and rebind grdInstruments. The status checkboxes only add or remove grid
 * filter descriptors. ChangeInvoive and pickerDate_ValueChanged rebuild invoice and fee sheet
 * names from the dash-separated parts of Portfolio, so they reflect whatever fees were last
 * calculated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class PerformanceFeeDialog : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Rows without activities, or with a basis other than "MWR" or "TWR", get no eligible
        /// share, yet still get TotalReturn, a zero fee and NewHWM from the steps after the branch.
        /// </summary>
        private void CalculatingRow(PerformanceFeeRow row)
        {
            if (row.Activities.Count > 0)
            {
                // durationTicks holds fractional days from the statement start date to each
                // cash-flow date, not ticks, and lines up index by index with row.Cashflows.
                var durationTicks = row.Dates.Select(x => (x - PickerStatementFrom.Value).TotalDays).ToArray();
                double retorno = M4.Common.FinancialFunctions.xirr(row.Cashflows, row.Cashflows.Length, durationTicks, durationTicks.Length, 0.1, 1, 0.000001);
                double ip = System.Math.Round(retorno, 4);
                // A NaN or infinite result from xirr is stored as a zero MWR rather than being
                // carried into the decimal fields.
                row.MWR = (double.IsNaN(ip) || double.IsInfinity(ip)) ? 0 : (decimal)ip;
                // TWR is always set to zero here, and the "TWR" branch below compares that value.
                row.TWR = (decimal)0.0;

                if (row.Basis == "MWR")
                {
                    if (row.MWR > row.Threshold)
                    {
                        row.Eligible = Math.Round((row.MWR - row.Threshold), 5);
                        // Eligible is the return above the threshold, and the proportion is that
                        // excess as a share of the whole return. For example, MWR 0.12 and
                        // Threshold 0.05 give Eligible 0.07 and EligibleProportion 0.58333.
                        row.EligibleProportion = Math.Round((row.Eligible / row.MWR), 5);
                    }
                    else
                    {
                        row.Eligible = 0;
                        row.EligibleProportion = 0;
                    }
                }
                else if (row.Basis == "TWR")
                {
                    if (row.TWR > row.Threshold)
                    {
                        row.Eligible = Math.Round((row.TWR - row.Threshold), 5);
                        row.EligibleProportion = Math.Round((row.Eligible / row.TWR), 5);
                    }
                    else
                    {
                        row.Eligible = 0;
                        row.EligibleProportion = 0;
                    }
                }
                else
                {
                    row.Eligible = 0;
                    row.EligibleProportion = 0;
                }
            }
            else
            {
                row.Eligible = 0;
                row.EligibleProportion = 0;
            }

            // Deposits are taken out and withdrawals added back, so only market gain counts. For
            // example, start 100000, end 110000 and no flows give 10000.
            row.TotalReturn = Math.Round(row.EndValue - row.StartValue - row.Deposit + row.Withdrawal, 2);
            // Continuing the example, 0.58333 × 10000 gives an eligible amount of 5833.30.
            row.EligibleAmount = Math.Round((row.EligibleProportion * row.TotalReturn), 2);
            // Percent is a whole-number percentage, while GST, HST and QST below are plain
            // fractions. At 20 percent, 5833.30 gives a fee of 1166.66, and a GST of 0.05 then
            // adds 58.33.
            row.FeeAmount = row.EligibleAmount < 0 ? 0 : Math.Round((row.EligibleAmount * row.Percent / 100), 2);
            row.GSTCalculated = Math.Round((row.FeeAmount * row.GST), 2);
            row.HSTCalculated = Math.Round((row.FeeAmount * row.HST), 2);
            row.QSTCalculated = Math.Round((row.FeeAmount * row.QST), 2);
            row.Total = row.FeeAmount + row.GSTCalculated + row.HSTCalculated + row.QSTCalculated;
            // NewHWM is the end value after the fee and all three taxes are taken off.
            row.NewHWM = row.EndValue - row.FeeAmount - row.GSTCalculated - row.HSTCalculated - row.QSTCalculated;
        }

        private void btnProcentReturns_Click(object sender, EventArgs e)
        {
            // Recalculates every row now in _results, so rows filtered out by a custodian checkbox
            // are not updated.
            foreach (var row in _results)
            {
                CalculatingRow(row);
            }
        }

        /// <summary>
        /// Adds or removes the custodian's rows using the state the checkbox has just been toggled
        /// to. The list is then rebuilt and rebound, so the grid sees the new order.
        /// </summary>
        private void AddOrRemoveItemsOnTheResults(Telerik.WinControls.UI.RadCheckBox checkbox, string custodian)
        {
            if (checkbox.Checked)
            {
                // The rows come from _resultsOriginal, which is never changed here and serves as
                // the full set to draw from.
                var itemsToAdd = _resultsOriginal.Where(x => x.Custodian == custodian);

                foreach (var item in itemsToAdd)
                {
                    _results.Add(item);
                }
            }
            else
            {
                var itemsToRemove = _resultsOriginal.Where(x => x.Custodian == custodian);

                foreach (var item in itemsToRemove)
                {
                    _results.Remove(item);
                }
            }

            // Sorts a copy, because a BindingList cannot be sorted in place.
            var newlist = _results.ToList();

            // Orders rows by DisplayOrder. The sort is not stable, so the relative order of
            // equal DisplayOrder values is not kept.
            newlist.Sort((x, y) => x.DisplayOrder.CompareTo(y.DisplayOrder));

            // _results is replaced by a new list, so the grid's DataSource has to be pointed at it
            // again.
            _results = new BindingList<PerformanceFeeRow>(newlist);
            grdInstruments.DataSource = _results;
        }

        private void chkbxIBR_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            AddOrRemoveItemsOnTheResults(chkbxIBR, "IBR");
        }

        private void chkbxFCC_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            AddOrRemoveItemsOnTheResults(chkbxFCC, "FCC");
        }

        private void chkbxSYNEVEL_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            AddOrRemoveItemsOnTheResults(chkbxSYNEVEL, "SYNEVEL");
        }

        private void chkbxOpenPortfolios_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // This filter goes straight onto the grid, while Active, Dormant, Flagged and Closed
            // go into _compositeFilter.
            if (chkbxOpenPortfolios.Checked)
            {
                grdInstruments.FilterDescriptors.Add(_filterOpenPortfolios);
            }
            else
            {
                grdInstruments.FilterDescriptors.Remove(_filterOpenPortfolios);
            }
        }

        private void chkbxActive_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (chkbxActive.Checked)
            {
                _compositeFilter.FilterDescriptors.Add(_filterActive);
            }
            else
            {
                _compositeFilter.FilterDescriptors.Remove(_filterActive);
            }
        }

        private void chkbxDormant_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (chkbxDormant.Checked)
            {
                _compositeFilter.FilterDescriptors.Add(_filterDormant);
            }
            else
            {
                _compositeFilter.FilterDescriptors.Remove(_filterDormant);
            }
        }

        private void chkbxFlagged_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (chkbxFlagged.Checked)
            {
                _compositeFilter.FilterDescriptors.Add(_filterFlagged);
            }
            else
            {
                _compositeFilter.FilterDescriptors.Remove(_filterFlagged);
            }
        }

        private void chkbxClosed_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (chkbxClosed.Checked)
            {
                _compositeFilter.FilterDescriptors.Add(_filterClosed);
            }
            else
            {
                _compositeFilter.FilterDescriptors.Remove(_filterClosed);
            }
        }

        private void NumInvoice_ValueChanged(object sender, EventArgs e)
        {
            ChangeInvoive();
        }

        /// <summary>
        /// Takes two passes over _results. The first gives each new customer code, the fourth
        /// dash-separated part of Portfolio, the next number in first-seen order and tracks its
        /// largest fee. The second clears rows whose code has a largest fee of zero and closes the
        /// gaps they leave in the numbering.
        /// </summary>
        private void ChangeInvoive()
        {
            // Starts one below the entered value, because the first new code increments it before
            // use.
            int inVoice = (int)numInvoice.Value - 1;
            var customCodes_plus_largestFeeAmount = new Dictionary<string, (int, decimal)>();

            int inVoiceFinish = 0;
            foreach (var row in _results)
            {
                // Portfolios with fewer than four dash-separated parts have no customer code, so
                // they get no invoice and take no number.
                var portfolioParts = row.Portfolio.Split('-');
                if (portfolioParts.Length < 4)
                {
                    row.InvoiceNumber = 0;
                    row.InvoiceName = "";
                    continue;
                }

                string customCode = portfolioParts[3];

                if (!customCodes_plus_largestFeeAmount.ContainsKey(customCode))
                {
                    inVoice++;
                    customCodes_plus_largestFeeAmount.Add(key: customCode, value: (inVoice, row.FeeAmount));
                    inVoiceFinish = inVoice;
                }
                else
                {
                    // A repeat code keeps the number from its first row and only raises the stored
                    // largest fee.
                    inVoiceFinish = customCodes_plus_largestFeeAmount[customCode].Item1;

                    // Check if largest Fee Amount
                    if (row.FeeAmount > customCodes_plus_largestFeeAmount[customCode].Item2)
                    {
                        // Update Largest 
                        customCodes_plus_largestFeeAmount[customCode] = (inVoiceFinish, row.FeeAmount);
                    }
                }
            }

            int adjustmentAmount = 0;
            var reviewedCodes = new List<string>();

            foreach (var row in _results)
            {
                string[] pfolioSplit = row.Portfolio.Split('-');

                if (pfolioSplit.Length < 4)
                {
                    row.InvoiceNumber = 0;
                    row.InvoiceName = "";
                    continue;
                }
                var customCode = pfolioSplit[3];
                // A code whose largest fee is zero gets no invoice, and every row of that code is
                // cleared.
                if (customCodes_plus_largestFeeAmount[customCode].Item2 == 0)
                {
                    row.InvoiceNumber = 0;
                    row.InvoiceName = "";
                    if (!reviewedCodes.Any(x => x == customCode))
                    {
                        reviewedCodes.Add(customCode);
                        adjustmentAmount++;
                    }
                }
                else
                {
                    // The subtraction counts the zero-fee codes numbered below this code, so every
                    // row of a code gets the same number in a gap-free sequence.
                    int baseInvoice = customCodes_plus_largestFeeAmount[customCode].Item1;
                    // For example, a start value of 100 with codes A, B and C seen in that order
                    // gives 100, 101 and 102. If B's largest fee is zero, C becomes 102 − 1 = 101.
                    inVoiceFinish = baseInvoice - customCodes_plus_largestFeeAmount.Values.Count(v => v.Item2 == 0 && v.Item1 < baseInvoice);
                    row.InvoiceNumber = inVoiceFinish;
                    // Builds a name from the two-digit month, "_Inv", the number padded to eight
                    // digits, the code and the date in ddMMMyyyy form, so 101 appears as 00000101.
                    row.InvoiceName = pickerDate.Value.ToString("MM") + "_Inv" + inVoiceFinish.ToString("D8") + "_" + customCode + "_" + pickerDate.Value.ToString("ddMMMyyyy");
                }
            }
        }

        private void pickerDate_ValueChanged(object sender, EventArgs e)
        {
            foreach (var row in _results)
            {
                var split = row.Portfolio.Split('-');
                // Reads split[0] and split[1], so a Portfolio with no dash gets an empty fee
                // sheet name, like ChangeInvoive does for rows with fewer than four parts.
                if (split.Length < 2)
                {
                    row.FeeSheet = "";
                    continue;
                }
                // The month and day are not zero-padded, and the file name uses the first two
                // Portfolio parts together with the custodial account.
                row.FeeSheet = pickerDate.Value.Month.ToString() + "_" + split[0] + "_" + split[1] + "_" + row.CustodialAccount + "_" + pickerDate.Value.Day.ToString() + pickerDate.Value.ToString("MMM") + pickerDate.Value.Year.ToString() + ".csv";
            }
        }

        /// <summary>
        /// startEnd true shows the waiting bar and disables controls, and false reverses this. All
        /// controls are toggled only when All is true, while btnPlusMinusFlows is toggled on every
        /// call.
        /// </summary>
        private void StartLoading(bool startEnd, bool All = false)
        {
            if (InvokeRequired)
            {
                try
                {
                    // Called from another thread, the method re-runs itself on the UI thread and
                    // waits for it. Any exception raised by that call is caught and dropped.
                    Invoke(new Action<bool, bool>(StartLoading), new object[] { startEnd, All });
                }
                catch (Exception err)
                {
                }
            }
            else
            {
                if (startEnd)
                {
                    radWaitingBar1.StartWaiting();
                    radWaitingBar1.Visible = true;
                    radWaitingBar1.BringToFront();
                    if (All)
                    {
                        this.enabledComponents(false);
                    }
                    this.btnPlusMinusFlows.Enabled = false;

                }
                else
                {
                    radWaitingBar1.StopWaiting();
                    radWaitingBar1.Visible = false;

                    if (All)
                    {
                        this.enabledComponents(true);
                    }
                    this.btnPlusMinusFlows.Enabled = true;
                }
            }
        }

        private void picUnLocked_Click(object sender, EventArgs e)
        {
            // Flips the lock state and then applies it through LockedComponents, passing the
            // current time.
            IsLocked = !IsLocked;
            LockedComponents(DateTime.Now, null);
        }
    }
}
