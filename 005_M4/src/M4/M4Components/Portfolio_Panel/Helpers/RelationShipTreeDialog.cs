/*
 * Edits portfolio rows in a Telerik grid and writes each single-field change straight to the
 * database through `Service`. Rows come from `_results` and are located by the `DisplayOrder`
 * value in their first cell. Fee defaults come from `_relFees` and `_custodians`, matched by
 * substring against the portfolio name. Cell formatting colours sales-tax and flag cells from
 * colour strings held in `_salesTaxes` and `_portfolioFlags`, and colours status cells green or
 * red. Each Reg/Unreg checkbox pair behaves as a choice: ticking one side clears the other and
 * copies that side's fee values into the row.
 */
using M4.Common;
using M4.FormulasService;
using Modulus.TradeScript;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.M4Components.Portfolio_Panel.Helpers.Billing;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
	public partial class RelationShipTreeDialog : RadForm
	{
		private FolderImport _relationShipTree;
		/// <summary>
		/// Rows read by every handler: `CellFormatting` indexes this list by grid row index, so
		/// list order must match grid row order, while `ValueChanged` searches it by
		/// `DisplayOrder`.
		/// </summary>
		private BindingList<RelationShipTreeDialogRow> _results;
		/// <summary>
		/// Relationship fee defaults, matched by the part of `Rel_Code` before its first
		/// underscore.
		/// </summary>
		private List<RelFee> _relFees;
		/// <summary>
		/// Custody fee defaults, matched when the portfolio name contains a custodian's `Code`.
		/// </summary>
		private List<Custodians> _custodians;
		/// <summary>
		/// Index 0 ("Clear") is painted green and index 1 ("Lock") red in the status column; any
		/// other status gets no local colour.
		/// </summary>
		private string[] _statuses = new string[] { "Clear", "Lock" };
        /// <summary>
        /// Looked up by `SalesTaxID` when formatting any column whose field name contains
        /// "SalesTax".
        /// </summary>
        private BindingList<SalesTaxSetupRow> _salesTaxes;
		/// <summary>
		/// Looked up by `Flag_ID` when formatting flag columns.
		/// </summary>
		private BindingList<PortfolioFlag> _portfolioFlags;

		private GridViewComboBoxColumn _clmnDisplayOrder;
		private CustomGridViewTextBoxColumn _clmnPortfolio;
		private GridViewTextBoxColumn _clmnPortfolioAlias;
        private GridViewTextBoxColumn _clmnCustodialAccount;
		private GridViewComboBoxColumn _clmnCurrency;
		private GridViewCheckBoxColumn _clmnCheckBox;
		private GridViewCheckBoxColumn _clmnClosed;
		private GridViewDateTimeColumn _clmnDate;
		private GridViewDecimalColumn _clmnPercentFee;
		private GridViewCheckBoxColumn _clmnRelReg;
		private GridViewCheckBoxColumn _clmnRelUnreg;
		private GridViewDecimalColumn _clmnMinimumBalanceCust;
		private GridViewDecimalColumn _clmnMaximumBalanceCust;
		private GridViewDecimalColumn _clmnTargetBalanceCust;
		private GridViewDecimalColumn _clmnMinimumMgmtFeeCust;
		private GridViewDecimalColumn _clmnMaximumMgmtFeeCust;
		private GridViewDecimalColumn _clmnTargetMgmtFeeCust;
		private GridViewDecimalColumn _clmnCustodyPercentFee;
		private GridViewCheckBoxColumn _clmnCustReg;
		private GridViewCheckBoxColumn _clmnCustUnreg;
		private GridViewComboBoxColumn _clmnPerfFeeFrequency;
		private GridViewDecimalColumn _clmnPerfFee;
		private GridViewDecimalColumn _clmnPerfFeeThreshold;
		private GridViewComboBoxColumn _clmnPerfFeeType;
		private GridViewCheckBoxColumn _clmnFeeReg;
		private GridViewCheckBoxColumn _clmnFeeUnreg;
        private GridViewComboBoxColumn _clmnSalesTaxPerfFee;
        private GridViewComboBoxColumn _clmnSalesTaxCustFee;
        private GridViewComboBoxColumn _clmnSalesTaxPerFee;

        private GridViewDecimalColumn _clmnMinimumBalance;
		private GridViewDecimalColumn _clmnMaximumBalance;
		private GridViewDecimalColumn _clmnTargetBalance;
		private GridViewDecimalColumn _clmnMinimumMgmtFee;
		private GridViewDecimalColumn _clmnMaximumMgmtFee;
		private GridViewDecimalColumn _clmnTargetMgmtFee;
		private GridViewComboBoxColumn _clmnPortfolioFlag;
		/// <summary>
		/// Its field name contains "Flag", so `CellFormatting` excludes this column by index to
		/// keep it out of the flag-colour lookup.
		/// </summary>
		private GridViewTextBoxColumn _clmnPortfolioFlagExplanations;
		private GridViewDecimalColumn _clmnDaysToRelationshipReview;
		private GridViewCheckBoxColumn _clmnReviewOverRide;
		private GridViewTextBoxColumn _clmnPortfolioStatus;

		//Group Rel Row
		private GrRelRow _grRel;
		private int _oldDisplayOrder;
		/// <summary>
		/// Set by `RowsChanging` on every item change, including edits that handler cancels.
		/// </summary>
		private bool _changed;
		private bool OneOverride = false;
		private List<IdWithNameNumber> _currencies;
		private System.ComponentModel.IContainer components;
		private RadLabel radLabel1;
		private RadDropDownList cmbPMCode;
		private RadLabel radLabel2;
		private RadDropDownList cmbGrRelCode;
		private RadLabel radLabel3;
		private RadDropDownList cmbRelCode;
		private RadLabel radLabel4;
		private RadDropDownList cmbClientCode;
		private RadLabel radLabel6;
		private RadDropDownList cmbClientType;
		private RadLabel radLabel7;
		private RadLabel radLabel8;
		private RadDropDownList cmbBroker;
		private RadButton btnAdd;
		private RadGridView grdInstruments;
		private RadLabel radLabel5;
		private RadDropDownList cmbPMCodeTable;
		private RadTextBox txtAccount;
		private RadDropDownList cmbAccountType;
		private RadLabel radLabel9;
		private RadButton btnOpenRelationShipAccountNumbers;
		private RadTextBox txtCustodialAccount;
		private RadLabel radLabel10;
		private RadButton btnExportExcel;
		private Timer _timer;

		/// <summary>
		/// Handlers are attached only after `AddColumns` and `AddData` have run, so grid events
		/// raised during that setup do not reach them.
		/// </summary>
		public RelationShipTreeDialog()
		{
			InitializeComponent();

			AddColumns();
			AddData();

			grdInstruments.ValueChanged += GrdInstruments_ValueChanged;
            grdInstruments.RowsChanging += GrdInstruments_RowsChanging;
            grdInstruments.CellValidating += GrdInstruments_CellValidating;
			grdInstruments.CellFormatting += GrdInstruments_CellFormatting;

			// Add starts disabled and is re-evaluated by `EnabledAddButton` whenever the custodial
			// account text changes.
			btnAdd.Enabled = false;
			txtCustodialAccount.ReadOnly = false;
			txtCustodialAccount.TextChanged += TxtCustodialAccount_TextChanged;
			// `ButtonGridDataCellElement` is given the same grid and row list through static
			// fields, so it reads and changes the very rows shown here.
			ButtonGridDataCellElement.grdInstruments = grdInstruments;
			ButtonGridDataCellElement._results = _results;
			grdInstruments.ToolTipTextNeeded += GrdInstruments_ToolTipTextNeeded;
		}

        /// <summary>
        /// Header cells get their own caption as tooltip text; other elements are left unchanged
        /// here.
        /// </summary>
        private void GrdInstruments_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            if (sender is GridHeaderCellElement gridHeaderCell)
            {
                e.ToolTipText = gridHeaderCell.Text;
            }
        }

        private void GrdInstruments_CellFormatting1(object sender, CellFormattingEventArgs e)
        {
            if (e.Row is GridViewDataRowInfo)
            {
                e.CellElement.ToolTipText = "Tooltip: " + e.CellElement.Text;
            }
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Telerik reuses cell elements as rows scroll, so each branch either sets a colour or
        /// resets the local `BackColor`; otherwise a colour would carry over to unrelated rows.
        /// </summary>
        private void GrdInstruments_CellFormatting(object sender, CellFormattingEventArgs e)
		{
            // Row index -1 is the header row, which has no data to colour.
            if (e.RowIndex == -1)
                return;
			// `Contains` catches every sales-tax column (performance, custody and percent fee)
			// with one branch.
			if (e.CellElement.ColumnInfo.FieldName.Contains("SalesTax"))
			{
				// The SalesTax cell stores a SalesTaxID; a value that is not found in _salesTaxes
				// makes selectRow null and the local colour is dropped.
				int selectSaleTaxID = System.Convert.ToInt32(grdInstruments.Rows[e.RowIndex].Cells[e.Column.Name].Value);
				SalesTaxSetupRow selectRow = _salesTaxes.Where(x => x.SalesTaxID == selectSaleTaxID).FirstOrDefault();
				if (selectRow != null && selectRow.ColorSelect)
				{		
					// A colour string such as "0,176,80" splits into three parts and becomes an
					// RGB colour; four parts such as "128,255,0,0" are read as alpha, red, green,
					// blue; a single token such as "Red" is resolved by `Color.FromName`.
					string[] values = selectRow.Color.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if(values.Length>1)
					{
						if(values.Length==3)
							e.CellElement.BackColor = Color.FromArgb(System.Convert.ToInt32(values[0]), System.Convert.ToInt32(values[1]), System.Convert.ToInt32(values[2]));
						else
							e.CellElement.BackColor = Color.FromArgb(System.Convert.ToInt32(values[0]), System.Convert.ToInt32(values[1]), System.Convert.ToInt32(values[2]), System.Convert.ToInt32(values[3]));
					}
					else
						e.CellElement.BackColor = Color.FromName(selectRow.Color);

				}
				else
					e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
			}
			else if(e.CellElement.ColumnInfo.FieldName.Contains("Flag") && e.ColumnIndex != _clmnPortfolioFlagExplanations.Index)
			{
				// The flag cell stores a Flag_ID; an ID with no entry in _portfolioFlags makes
				// selectRow null and the local colour is dropped.
				int selectFlagID = System.Convert.ToInt32(grdInstruments.Rows[e.RowIndex].Cells[e.Column.Name].Value);
				PortfolioFlag selectRow = _portfolioFlags.Where(x => x.Flag_ID == selectFlagID).FirstOrDefault();
				if (selectRow != null && selectRow.ColorSelect)
				{
					// Same colour-string rules as the sales-tax branch: three parts RGB, four
					// parts ARGB, one part a colour name.
					string[] values = selectRow.Color.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (values.Length > 1)
					{
						if (values.Length == 3)
							e.CellElement.BackColor = Color.FromArgb(System.Convert.ToInt32(values[0]), System.Convert.ToInt32(values[1]), System.Convert.ToInt32(values[2]));
						else
							e.CellElement.BackColor = Color.FromArgb(System.Convert.ToInt32(values[0]), System.Convert.ToInt32(values[1]), System.Convert.ToInt32(values[2]), System.Convert.ToInt32(values[3]));
					}
					else
						e.CellElement.BackColor = Color.FromName(selectRow.Color);
				}
				else
					e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);

			}
			else if (e.CellElement.ColumnInfo == _clmnPortfolioStatus)
			{
				// Status text is read from `_results` rather than from the cell, relying on row
				// index and list index lining up.
				if (_results[e.RowIndex].PortfolioStatus == _statuses[0])
				{
					e.CellElement.BackColor = Color.FromArgb(0, 176, 80);
				}
				else if (_results[e.RowIndex].PortfolioStatus == _statuses[1])
				{
					e.CellElement.BackColor = Color.FromArgb(192, 0, 0);
				}
				else
				{ 
					e.CellElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
				}
			}
		}



		private void GrdInstruments_CellValidating(object sender, CellValidatingEventArgs e)
        {
        }

		/// <summary>
		/// An item change whose new value equals the old one is cancelled, yet `_changed` is still
		/// set for it.
		/// </summary>
		private void GrdInstruments_RowsChanging(object sender, GridViewCollectionChangingEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.ItemChanging)
			{
				if (e.NewValue == e.OldValue)
					e.Cancel = true;

                _changed = true;
            }
		}

		private void GrdInstruments_Validated(object sender, EventArgs e)
        {
        }

		private void TxtCustodialAccount_TextChanged(object sender, EventArgs e)
		{
			EnabledAddButton();
		}

		/// <summary>
		/// Each edit opens its own `Service`, disposed at the end of the `using` block, and saves
		/// only the field tied to the edited column.
		/// </summary>
		private void GrdInstruments_ValueChanged(object sender, EventArgs e)
		{
			if (grdInstruments.CurrentCell.RowIndex == -1)
				return;
			// The first cell is cast straight to `int`, so it must hold a boxed integer; the
			// matching row is the first in `_results` with that `DisplayOrder`.
			int displayOrder = (int)grdInstruments.CurrentRow.Cells[0].Value;
			RelationShipTreeDialogRow row = _results.Where(x => x.DisplayOrder == displayOrder).FirstOrDefault();
			using (Service service = new Service())
			{
				if (grdInstruments.CurrentCell.ColumnInfo == _clmnCheckBox)
				{
					// The row's checkbox state is passed through with the portfolio ID and the ID
					// selected in `cmbPMCodeTable`, so that combo must have a selection.
					if (row.CheckBox)
						service.AddOrRemovePortfolioToPM(frmMain.GInstance.UserDataBaseName, row.Portfolio_ID.ToString(), ((int)cmbPMCodeTable.SelectedItem.Value).ToString(), true, false);
					else
						service.AddOrRemovePortfolioToPM(frmMain.GInstance.UserDataBaseName, row.Portfolio_ID.ToString(), ((int)cmbPMCodeTable.SelectedItem.Value).ToString(), false, false);
				}
				else if (grdInstruments.CurrentCell.ColumnInfo == _clmnClosed)
				{
					// Only un-closing is saved here: a ticked Closed returns at once, while
					// unticking saves false with a null date and clears the row's date to match.
					if (row.Closed)
						return;
					service.SaveOnlyPortfolioClosedAndDate(frmMain.GInstance.UserDataBaseName, row.Closed, null, row.Portfolio_ID.ToString(), false);
					row.Date = null;
				}
				else if (grdInstruments.CurrentCell.ColumnInfo == _clmnRelReg || grdInstruments.CurrentCell.ColumnInfo == _clmnRelUnreg)
				{
					// For `Rel_Code` "ABC_1" the prefix is "ABC", which matches a portfolio named
					// "ABC-001"; the first match in `_relFees` order wins.
					RelFee selectRel = _relFees.Where(x => row.Portfolio.Contains(x.Rel_Code.Split(new char[] { '_' })[0])).FirstOrDefault();
					if(selectRel!=null)
					{
						if (grdInstruments.CurrentCell.ColumnInfo == _clmnRelReg)
						{
							// Ticking Reg clears Unreg on the row and takes the registered fee;
							// ticking Unreg does the reverse.
							row.RelUnreg = false;
							row.PercentFee = selectRel.RegisteredAccFee;
						}
						else
						{
							row.RelReg = false;
							row.PercentFee = selectRel.NonRegisteredAccFee;
						}
					}
					else
					{
						// With no matching relationship, the fee is cleared and saved as null.
						row.PercentFee = null;
					}
					// The service signals success by returning "1"; any other text is shown as the
					// error and ends the handler.
					string result = service.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, row.PercentFee != null ? row.PercentFee.ToString() : null, row.Portfolio_ID.ToString(), false, false, false);
					if (result != "1")
					{
						RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
						return;
					}
				}
				else if (grdInstruments.CurrentCell.ColumnIndex == _clmnCustReg.Index || grdInstruments.CurrentCell.ColumnIndex == _clmnCustUnreg.Index)
				{
					// The first custodian whose `Code` occurs anywhere in the portfolio name
					// supplies the custody fee.
					Custodians selectCust = _custodians.Where(x => row.Portfolio.Contains(x.Code)).FirstOrDefault();
					if (selectCust != null)
					{
						if (grdInstruments.CurrentCell.ColumnIndex == _clmnCustReg.Index)
						{
							row.CustUnreg = false;
							row.PercentCustodyFee = selectCust.CustodyFee_Reg;
						}
						else
						{
							row.CustReg = false;
							row.PercentCustodyFee = selectCust.CustodyFee_NonReg;
						}
					}
					else
					{
						row.PercentCustodyFee = null;
					}
					// Same update call as the relationship fee, but with the fourth argument true,
					// and sending the custody percentage.
					string result = service.UpdatePortfoliosPercentFee(frmMain.GInstance.UserDataBaseName, row.PercentCustodyFee != null ? row.PercentCustodyFee.ToString() : null, row.Portfolio_ID.ToString(), true, false, false);
					if (result != "1")
					{
						RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
						return;
					}
				}
				else if (grdInstruments.CurrentCell.ColumnInfo == _clmnReviewOverRide)
				{
					// `getStatus` is called on the row before the override flag is sent; this
					// branch treats any result containing "Exception" as failure, unlike the "1"
					// check used elsewhere.
					getStatus(row);
					string result = service.UpdateOnlyPortfolioOverideAndStatus(frmMain.GInstance.UserDataBaseName, row.Portfolio_ID, row.ReviewOverRide, false);
					if (result.Contains("Exception"))
					{
						RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
						return;
					}
				}
				else if (grdInstruments.CurrentCell.ColumnIndex == _clmnFeeReg.Index || grdInstruments.CurrentCell.ColumnIndex == _clmnFeeUnreg.Index)
				{
					// Uses the same relationship match as the Rel Reg/Unreg columns, but copies
					// the four performance-fee settings for the ticked side.
					RelFee selectRel = _relFees.Where(x => row.Portfolio.Contains(x.Rel_Code.Split(new char[] { '_' })[0])).FirstOrDefault();
					if (selectRel != null)
					{
						if (grdInstruments.CurrentCell.ColumnIndex == _clmnFeeReg.Index)
						{
							row.FeeUnreg = false;
							row.PerfFeeFrequency = selectRel.RegPerfFrequency;
							row.PerfFeeThreshold = selectRel.RegThreshold;
							row.PerfFee = selectRel.RegPerformanceFee;
							row.PerfFeeType = selectRel.RegThresholdType;
						}
						else
						{
							row.FeeReg = false;
							row.PerfFeeFrequency = selectRel.NonRegPerfFrequency;
							row.PerfFeeThreshold = selectRel.NonRegThreshold;
							row.PerfFee = selectRel.NonRegPerformanceFee;
							row.PerfFeeType = selectRel.NonRegThresholdType;
						}
					}
					else
					{
						// Without a match only the fee and threshold are cleared; the row's
						// current frequency and type are still sent in the update.
						row.PerfFee = null;
						row.PerfFeeThreshold = null;
					}
					// All four performance-fee values are saved in one call, with null strings for
					// a cleared fee or threshold.
					string result = service.UpdatePortfoliosPerFee(frmMain.GInstance.UserDataBaseName, row.PerfFeeFrequency, row.PerfFee != null ? row.PerfFee.ToString() : null, row.PerfFeeThreshold != null ? row.PerfFeeThreshold.ToString() : null, row.PerfFeeType, row.Portfolio_ID.ToString(), false, false);
					if (result != "1")
					{
						RadMessageBox.Show(result, "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
					}
				}
			}
		}
	}
}
