/*
 * Backs the dialog's instruments grid in virtual mode. CellValueNeeded reads each displayed cell
 * from the Account at the same row index in _results, and CellValuePushed writes an edit back to
 * that account and then invalidates the row so its cells are read again. Some edits do more: they
 * subscribe the selected feed to a symbol, copy a value to every account of a grouped row, sum
 * position quantities, or move the account between per-portfolio selection lists whose totals
 * appear in labels. When _resultsGroup is set, row i stands for the accounts in _resultsGroup[i];
 * otherwise it maps to _resultsOriginal[i]. Command cells open a positions or cash dialog for the
 * row.
 */
#region Using Directives

using CommonObjects;


using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Threading.Tasks;
using System.Collections.Concurrent;

#endregion

namespace M4.Trading.Forms.TalnetorSD
{
    public partial class TalnetorSuitabilityDialog : RadForm
    {
		private void GrdInstruments_CellValuePushed(object sender, GridViewCellValueEventArgs e)
		{
			// The grid row position is used directly as the index into _results, so grid rows and
			// _results must stay in the same order.
			int i = this.grdInstruments.Rows.IndexOf(e.RowInfo);

			if (i < 0 || i > _results.Count) return;

			int ColumnIndex = e.ColumnIndex;
			if (ColumnIndex < 0)
				return;

			Account account = _results[i];
			bool isTrue;

			if (ColumnIndex == this._clmnOperatorSelect.Index)
			{
				// Equals(e.Value, true) is true only for a boxed bool true; null or any other
				// value counts as unticked.
				isTrue = Equals(e.Value, true);
				if (account.OperatorSelect != isTrue)
				{
					account.OperatorSelect = isTrue;

					if (account.OperatorSelect == true)
					{
						// Ticking copies the operator text from the column header. The price is
						// copied only if the header text parses as a double; otherwise the account
						// keeps its previous OperatorPrice.
						account.Operator = OperatorHeaderElement.txtOperator.Text;
						double wd;
						if (double.TryParse(OperatorPriceHeaderElement.txtOperatorPrice.Text, out wd))
						{
							account.OperatorPrice = wd;
						}

						if (this.cmbFeeds.SelectedItem != null && OperatorHeaderElement.txtOperator.Text.Length > 2)
						{
							// The symbol name is the header text with brackets removed and its
							// first character dropped, e.g. "*[ABC]" becomes "*ABC" and then
							// "ABC". _SymbolsSubscribed records subscribed names so the same name
							// is subscribed only once here.
							if (!(_SymbolsSubscribed.Any(x => x.Name == OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1))))
							{
								_dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol[] { new ManagerSymbol(OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1)) });

								_SymbolsSubscribed.Add(new Symbol() { Name = OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1) });
							}
						}
					}

					// The row is redrawn only when the tick state actually changed; an unchanged
					// value falls through to the end without a redraw.
					e.RowInfo.InvalidateRow();
					return;
				}
			}
			else if (ColumnIndex == this._clmnOperator.Index)
			{
				string sNewValue = "";
				if (e.Value != null)
					sNewValue = e.Value.ToString();

				if (e.Value != null)
				{
					// Only text starting with "*" or "/" is taken as an operator. Any other new
					// text is ignored and the row is not redrawn. The subscribed symbol is derived
					// as in the tick branch, e.g. "/[XYZ]" gives "XYZ".
					if (account.Operator != sNewValue && (sNewValue.StartsWith("*") || sNewValue.StartsWith("/")))
					{
						account.Operator = sNewValue;
						if (this.cmbFeeds.SelectedItem != null && sNewValue.Length > 1)
						{
							_dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol[] { new ManagerSymbol(sNewValue.Replace("[", "").Replace("]", "").Substring(1)) });
						}
						else
						{
							// The row is invalidated here only when no subscription was made.
							e.RowInfo.InvalidateRow();
						}

						return;
					}
				}
				else
				{
					// Clearing the operator cell also clears the price and both translated figures
					// that depend on it.
					account.Operator = null;
					account.OperatorPrice = null;
					account.TranslatedValue = null;
					account.TranslatedCash = null;

					e.RowInfo.InvalidateRow();
					return;
				}
			}
			else if (ColumnIndex == this._clmnCheckbox1.Index)
			{
				isTrue = Equals(e.Value, true);
				if (account.CheckBox1 != isTrue)
				{
					account.CheckBox1 = isTrue;

					e.RowInfo.InvalidateRow();
					return;
				}
			}
			else if (ColumnIndex == this._clmnDecimal1.Index)
			{
				double newValue = Convert.ToDouble(e.Value);

				if (account.Decimal1 != newValue)
				{
					account.Decimal1 = newValue;

					if (_resultsGroup != null)
					{
						// The snapshot timer is stopped around the parallel copy and restarted
						// afterwards, so no snapshot tick runs while the copy is in progress.
						_snapsotTimer.Stop();

						Parallel.ForEach(_resultsGroup[i], (rowOfgroup) =>
						{
							rowOfgroup.Decimal1 = newValue;
						});

						_snapsotTimer.Start();
					}

					e.RowInfo.InvalidateRow();
					return;
				}
			}
			else if (ColumnIndex == this._clmnExistingAllocSelect.Index)
			{
				isTrue = Equals(e.Value, true);
				if (account.ExistingAllocSelect != isTrue)
				{
					account.ExistingAllocSelect = isTrue;

					// With blank header text, the flag is stored but ExistingAlloc is not
					// recomputed and the method returns before the row is invalidated.
					if (String.IsNullOrWhiteSpace(TalnetorSuitabilityDialog.ExistingAllocHeaderElement.txtExistingAlloc.Text)) return;

					string existing = (TalnetorSuitabilityDialog.ExistingAllocHeaderElement.txtExistingAlloc.Text).Replace("[", "").Replace("]", "");

					if (_resultsGroup != null)
					{
						// Sums Quantity over every RIC equal to the header symbol across all
						// accounts in the group. For example, two accounts holding 100 and 50 give
						// 150. When nothing matches, the sum is 0.
						account.ExistingAlloc = _resultsGroup[i].AsParallel().SelectMany(x => x.RICs).Where(x => x.RIC == existing).Sum(x => x.Quantity);
					}
					else
					{
						account.ExistingAlloc = _resultsOriginal[i].RICs.Where(x => x.RIC == existing).Sum(x => x.Quantity);
					}
				}

				// This branch redraws the row even when the tick state was unchanged.
				e.RowInfo.InvalidateRow();
				return;
			}
			else if (ColumnIndex == this._clmnSize.Index)
			{
				// A cleared cell pushes null, which leaves the account without a size rule.
				string newValue = e.Value?.ToString();
				if (account.Size != newValue)
				{
					account.Size = newValue;

					e.RowInfo.InvalidateRow();
					return;
				}
			}
			else if (ColumnIndex == this._clmnSizeSelect.Index)
			{
				isTrue = Equals(e.Value, true);
				if (account.SizeSelect != isTrue)
				{
					account.SizeSelect = isTrue;
					// Both ticking and unticking copy the combo box's selected text into Size.
					account.Size = ComboBoxHeaderElement.comboBox.SelectedText;

					e.RowInfo.InvalidateRow();
					return;
				}
			}
			else if (ColumnIndex == this._clmnAccountSettle.Index)
			{
				string newValue = "";
				if (e.Value != null)
					newValue = e.Value.ToString();

				if (e.Value != null && account.AccountSettle != newValue)
				{
					// The account is removed from all three selection lists before it is added to
					// at most one of them, so a new alias does not leave it listed under its old
					// portfolio.
					_IBRSelectedAccountList.Remove(account);
					_FCCSelectedAccountList.Remove(account);
					_SYNEVELSelectedAccountList.Remove(account);

					if (_resultsGroup != null)
					{
						// For grouped rows, the portfolio is found by looking up the original
						// account whose alias equals the new value. If there is no match, the
						// account stays out of every list.
						var acct = _resultsOriginal.FirstOrDefault(x => x.AccountAlias == newValue);
						if (acct != null)
						{
							if (acct.PortfolioCode.EndsWith("IBR"))
							{
								_IBRSelectedAccountList.Add(account);
								// The label shows the list's count and AdjSize total; three
								// accounts with AdjSize 10, 20 and 30 give "IBR: 3/60".
								this.lblProfile.Text = "<html><span style=\"font - size: 8pt\"><strong>IBR: " + _IBRSelectedAccountList.Count.ToString() + "/" + _IBRSelectedAccountList.Sum(x => x.AdjSize).ToString() + "</strong></span></html>";
							}
							else if (acct.PortfolioCode.EndsWith("FCC"))
							{
								_FCCSelectedAccountList.Add(account);
								this.lblAllocation.Text = "<html><span style=\"font - size: 8pt\"><strong>FCC: " + _FCCSelectedAccountList.Count.ToString() + "/" + _FCCSelectedAccountList.Sum(x => x.AdjSize).ToString() + "</strong></span></html>";
							}
							else if (acct.PortfolioCode.EndsWith("SYNEVEL"))
							{
								_SYNEVELSelectedAccountList.Add(account);
								// SYNEVEL totals are written to the allocation label with the text
								// "FCC", so they replace the FCC figures on screen.
								this.lblAllocation.Text = "<html><span style=\"font - size: 8pt\"><strong>FCC: " + _SYNEVELSelectedAccountList.Count.ToString() + "/" + _SYNEVELSelectedAccountList.Sum(x => x.AdjSize).ToString() + "</strong></span></html>";
							}
						}
					}
					else
					{
						// For ungrouped rows, the row's own PortfolioCode decides which list
						// receives the account.
						if (account.PortfolioCode.EndsWith("IBR"))
						{
							_IBRSelectedAccountList.Add(account);
							this.lblProfile.Text = "<html><span style=\"font - size: 8pt\"><strong>IBR: " + _IBRSelectedAccountList.Count.ToString() + "/" + _IBRSelectedAccountList.Sum(x => x.AdjSize).ToString() + "</strong></span></html>";
						}
						else if (account.PortfolioCode.EndsWith("FCC"))
						{
							_FCCSelectedAccountList.Add(account);
							this.lblAllocation.Text = "<html><span style=\"font - size: 8pt\"><strong>FCC: " + _FCCSelectedAccountList.Count.ToString() + "/" + _FCCSelectedAccountList.Sum(x => x.AdjSize).ToString() + "</strong></span></html>";
						}
						else if (account.PortfolioCode.EndsWith("SYNEVEL"))
						{
							_SYNEVELSelectedAccountList.Add(account);
							this.lblAllocation.Text = "<html><span style=\"font - size: 8pt\"><strong>FCC: " + _SYNEVELSelectedAccountList.Count.ToString() + "/" + _SYNEVELSelectedAccountList.Sum(x => x.AdjSize).ToString() + "</strong></span></html>";
						}

					}

					// The new alias is stored only after the lists are updated.
					account.AccountSettle = newValue;

					e.RowInfo.InvalidateRow();
					return;
				}
			}
		}

		/// <summary>
		/// Each column maps to a single Account property. Nullable numbers are rounded to two
		/// decimals and nulls pass through unchanged. A column with no branch leaves e.Value unset.
		/// </summary>
		private void GrdInstruments_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
		{
			int i = this.grdInstruments.Rows.IndexOf(e.RowInfo);

			if (i < 0 || i > _results.Count) return;

			int ColumnIndex = e.ColumnIndex;
			if (ColumnIndex < 0)
				return;

			Account account = _results[i];

			if (ColumnIndex == this._clmnPortfolioCode.Index)
			{
				e.Value = account.PortfolioCode;
				return;
			}
			if (ColumnIndex == this._clmnName.Index)
			{
				e.Value = account.PortfolioName;
				return;
			}
			if (ColumnIndex == this._clmnPortfolioCCY.Index)
			{
				e.Value = account.PortfolioCCY;
				return;
			}
			if (ColumnIndex == this._clmnAccountAlias.Index)
			{
				e.Value = account.AccountAlias;
				return;
			}
			if (ColumnIndex == this._clmnAccountCCY.Index)
			{
				e.Value = account.AccountCCY;
				return;
			}
			if (ColumnIndex == this._clmnCustodialAccount.Index)
			{
				e.Value = account.CustodialAccount;
				return;
			}
			if (ColumnIndex == this._clmnCustodian.Index)
			{
				e.Value = account.Custodian;
				return;
			}
			if (ColumnIndex == this._clmnAccountValue.Index)
			{
				// For example, 1234.5678 is shown as 1234.57. Math.Round uses round-half-to-even
				// by default.
				e.Value = account.AccountValue.HasValue ? Math.Round(account.AccountValue.Value, 2) : account.AccountValue;
				return;
			}
			if (ColumnIndex == this._clmnAccountCash.Index)
			{
				e.Value = account.AccountCash.HasValue ? Math.Round(account.AccountCash.Value, 2) : account.AccountCash;
				return;
			}
			if (ColumnIndex == this._clmnPortfolioValue.Index)
			{
				e.Value = account.PortfolioValue.HasValue ? Math.Round(account.PortfolioValue.Value, 2) : account.PortfolioValue;
				return;
			}
			if (ColumnIndex == this._clmnPortfolioCash.Index)
			{
				e.Value = account.PortfolioCash.HasValue ? Math.Round(account.PortfolioCash.Value, 2) : account.PortfolioCash;
				return;
			}
			if (ColumnIndex == this._clmnOperatorSelect.Index)
			{
				e.Value = account.OperatorSelect;
				return;
			}
			if (ColumnIndex == this._clmnOperator.Index)
			{
				e.Value = account.Operator;
				return;
			}
			if (ColumnIndex == this._clmnOperatorPrice.Index)
			{
				e.Value = account.OperatorPrice;
				return;
			}
			if (ColumnIndex == this._clmnTranslatedValue.Index)
			{
				e.Value = account.TranslatedValue.HasValue ? Math.Round(account.TranslatedValue.Value, 2) : account.TranslatedValue;
				return;
			}
			if (ColumnIndex == this._clmnTranslatedCash.Index)
			{
				e.Value = account.TranslatedCash.HasValue ? Math.Round(account.TranslatedCash.Value, 2) : account.TranslatedCash;
				return;
			}
			if (ColumnIndex == this._clmnCheckbox1.Index)
			{
				e.Value = account.CheckBox1;
				return;
			}
			if (ColumnIndex == this._clmnDecimal1.Index)
			{
				e.Value = account.Decimal1.HasValue ? Math.Round(account.Decimal1.Value, 2) : account.Decimal1;
				return;
			}
			if (ColumnIndex == this._clmnAmount1.Index)
			{
				e.Value = account.Amount1.HasValue ? Math.Round(account.Amount1.Value, 2) : account.Amount1;
				return;
			}
			if (ColumnIndex == this._clmnUnits1.Index)
			{
				e.Value = account.Units1.HasValue ? Math.Round(account.Units1.Value, 2) : account.Units1;
				return;
			}
			if (ColumnIndex == this._clmnExistingAllocSelect.Index)
			{
				e.Value = account.ExistingAllocSelect;
				return;
			}
			if (ColumnIndex == this._clmnExistingAlloc.Index)
			{
				e.Value = account.ExistingAlloc.HasValue ? Math.Round(account.ExistingAlloc.Value, 2) : account.ExistingAlloc;
				return;
			}
			if (ColumnIndex == this._clmnNeeded.Index)
			{
				e.Value = account.Needed.HasValue ? Math.Round(account.Needed.Value, 2) : account.Needed;
				return;
			}
			if (ColumnIndex == this._clmnSizeSelect.Index)
			{
				e.Value = account.SizeSelect;
				return;
			}
			if (ColumnIndex == this._clmnSize.Index)
			{
				e.Value = account.Size;
				return;
			}
			if (ColumnIndex == this._clmnAdjSize.Index)
			{
				e.Value = account.AdjSize;
				return;
			}
			if (ColumnIndex == this._clmnActualAlloc.Index)
			{
				// ActualAlloc is shown only when AdjSize is set; otherwise the cell gets no value.
				if (account.AdjSize != null)
					e.Value = account.ActualAlloc.HasValue ? Math.Round(account.ActualAlloc.Value, 2) : account.ActualAlloc;
				return;
			}
			if (ColumnIndex == this._clmnAccountSettle.Index)
			{
				e.Value = account.AccountSettle;
				return;
			}
		}

		private void GrdInstruments_HeaderCellToggleStateChanged(object sender, GridViewHeaderCellEventArgs e)
		{

		}

		/// <summary>
		/// Any command column other than the positions column opens the cash view. For grouped
		/// rows, the RICs or Cashes of all accounts in the group are flattened into one list and
		/// passed with true. For ungrouped rows, the account's own list is passed with false. The
		/// using block disposes _dialog once the modal dialog closes.
		/// </summary>
		private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
		{
			var index = e.Row.Index;
			if (_resultsGroup != null)
			{
				if (e.Column.Name == _clmnPositions.Name)
				{
					var result = _resultsGroup[index].SelectMany(x => x.RICs).ToList();
					using (_dialog = new AccountPositionsRIC(result, true, null))
						_dialog.ShowDialog();
				}
				else
				{
					var result = _resultsGroup[index].SelectMany(x => x.Cashes).ToList();
					using (_dialog = new AccountPositionsRIC(null, true, result))
						_dialog.ShowDialog();
				}
			}
			else
			{
				if (e.Column.Name == _clmnPositions.Name)
				{
					var result = _resultsOriginal[index].RICs;
					using (_dialog = new AccountPositionsRIC(result, false, null))
						_dialog.ShowDialog();
				}
				else
				{
					var result = _resultsOriginal[index].Cashes;
					using (_dialog = new AccountPositionsRIC(null, false, result))
						_dialog.ShowDialog();
				}
			}
		}
	}
}
