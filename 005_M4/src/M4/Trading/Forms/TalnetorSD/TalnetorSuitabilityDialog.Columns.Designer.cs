using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace M4.Trading.Forms.TalnetorSD
{
    public partial class TalnetorSuitabilityDialog
    {

        private void Addcolumns()
        {
            _clmnPortfolioCode = new Telerik.WinControls.UI.GridViewTextBoxColumn("clmnPortfolioCode");
            _clmnPortfolioCode.HeaderText = "Portfolio Code";
            _clmnPortfolioCode.Name = "clmnPortfolioCode";
            _clmnPortfolioCode.Width = 350;
            _clmnPortfolioCode.ReadOnly = true;

            _clmnName = new Telerik.WinControls.UI.GridViewTextBoxColumn("clmnName");
            _clmnName.HeaderText = "Portfolio Name";
            _clmnName.Name = "clmnName";
            _clmnName.Width = 300;
            _clmnName.ReadOnly = true;

            _clmnPortfolioCCY = new Telerik.WinControls.UI.GridViewTextBoxColumn("clmnPortfolioCCY");
            _clmnPortfolioCCY.HeaderText = "CCY";
            _clmnPortfolioCCY.Name = "clmnPortfolioCCY";
            _clmnPortfolioCCY.Width = 70;
            _clmnPortfolioCCY.ReadOnly = true;

            _clmnAccountAlias = new Telerik.WinControls.UI.GridViewTextBoxColumn("clmnAccountAlias");
            _clmnAccountAlias.HeaderText = "Account Alias";
            _clmnAccountAlias.Name = "clmnAccountAlias";
            _clmnAccountAlias.Width = 300;
            _clmnAccountAlias.ReadOnly = true;

            _clmnAccountCCY = new Telerik.WinControls.UI.GridViewTextBoxColumn("clmnAccountCCY");
            _clmnAccountCCY.HeaderText = "CCY";
            _clmnAccountCCY.Name = "clmnAccountCCY";
            _clmnAccountCCY.Width = 70;
            _clmnAccountCCY.ReadOnly = true;

            _clmnCustodialAccount = new Telerik.WinControls.UI.GridViewTextBoxColumn("clmnCustodialAccount");
            _clmnCustodialAccount.HeaderText = "Custodial Account";
            _clmnCustodialAccount.Name = "clmnCustodialAccount";
            _clmnCustodialAccount.Width = 70;
            _clmnCustodialAccount.ReadOnly = true;



            _clmnCustodian = new Telerik.WinControls.UI.GridViewTextBoxColumn("clmnCustodian");
            _clmnCustodian.HeaderText = "Custodian";
            _clmnCustodian.Name = "clmnCustodian";
            _clmnCustodian.Width = 70;
            _clmnCustodian.ReadOnly = true;



            _clmnPositions = new Telerik.WinControls.UI.GridViewCommandColumn();

            _clmnPositions.HeaderText = "Account Positions";
            _clmnPositions.Name = "clmnPositions";
            _clmnPositions.Width = 70;
            _clmnPositions.ReadOnly = true;
            _clmnPositions.UseDefaultText = true;
            _clmnPositions.DefaultText = "<html><u>View Positions</u></html>";

            _clmnCashes = new Telerik.WinControls.UI.GridViewCommandColumn();
            _clmnCashes.HeaderText = "Account Cashes";
            _clmnCashes.Name = "clmnCashes";
            _clmnCashes.Width = 70;
            _clmnCashes.ReadOnly = true;
            _clmnCashes.UseDefaultText = true;
            _clmnCashes.DefaultText = "<html><u>View Cashes</u></html>";

            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;

            _clmnAccountValue = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnAccountValue");
            _clmnAccountValue.HeaderText = "Account Value";
            _clmnAccountValue.Name = "clmnAccountValue";
            _clmnAccountValue.Width = 70;
            _clmnAccountValue.ReadOnly = true;
            _clmnAccountValue.DecimalPlaces = 2;
            _clmnAccountValue.ThousandsSeparator = true;

            _clmnAccountCash = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnAccountCash");
            _clmnAccountCash.HeaderText = "Account Cash";
            _clmnAccountCash.Name = "clmnAccountCash";
            _clmnAccountCash.Width = 70;
            _clmnAccountCash.ReadOnly = true;
            _clmnAccountCash.DecimalPlaces = 2;
            _clmnAccountCash.ThousandsSeparator = true;


            _clmnPortfolioValue = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnPortfolioValue");
            _clmnPortfolioValue.HeaderText = "Portfolio Value";
            _clmnPortfolioValue.Name = "clmnPortfolioValue";
            _clmnPortfolioValue.Width = 70;
            _clmnPortfolioValue.ReadOnly = true;
            _clmnPortfolioValue.DecimalPlaces = 2;
            _clmnPortfolioValue.ThousandsSeparator = true;

            _clmnPortfolioCash = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnPortfolioCash");
            _clmnPortfolioCash.HeaderText = "Portfolio Cash";
            _clmnPortfolioCash.Name = "clmnPortfolioCash";
            _clmnPortfolioCash.Width = 70;
            _clmnPortfolioCash.ReadOnly = true;
            _clmnPortfolioCash.DecimalPlaces = 2;
            _clmnPortfolioCash.ThousandsSeparator = true;

            _clmnOperatorSelect = new Telerik.WinControls.UI.GridViewCheckBoxColumn("clmnOpeartorSelect");
            _clmnOperatorSelect.HeaderText = null;
            _clmnOperatorSelect.Name = "clmnOpeartorSelect";
            _clmnOperatorSelect.Width = 28;
            _clmnOperatorSelect.ReadOnly = false;
            _clmnOperatorSelect.EnableHeaderCheckBox = true;
            _clmnOperatorSelect.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter; // horizontal and vertical alignment is set for the Select check-box.
            _clmnOperatorSelect.HeaderTextAlignment = System.Drawing.ContentAlignment.TopCenter;

            _clmnOperatorPrice = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnOperatorPrice");
            _clmnOperatorPrice.HeaderText = "";
            _clmnOperatorPrice.Name = "clmnOperatorPrice";
            _clmnOperatorPrice.Width = 70;
            _clmnOperatorPrice.ReadOnly = true;
            _clmnOperatorPrice.DecimalPlaces = 2;
            _clmnOperatorPrice.ThousandsSeparator = true;


            _clmnOperator = new Telerik.WinControls.UI.GridViewTextBoxColumn("clmnOperator");
            _clmnOperator.HeaderText = "";
            _clmnOperator.Name = "clmnOperator";
            _clmnOperator.Width = 70;
            _clmnOperator.ReadOnly = false;

            _clmnTranslatedValue = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnTranslatedValue");
            _clmnTranslatedValue.HeaderText = "Translated Value";
            _clmnTranslatedValue.Name = "clmnTranslatedValue";
            _clmnTranslatedValue.Width = 70;
            _clmnTranslatedValue.ReadOnly = true;
            _clmnTranslatedValue.DecimalPlaces = 2;
            _clmnTranslatedValue.ThousandsSeparator = true;


            _clmnTranslatedCash = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnTranslatedCash");
            _clmnTranslatedCash.HeaderText = "Translated Cash";
            _clmnTranslatedCash.Name = "clmnTranslatedCash";
            _clmnTranslatedCash.Width = 70;
            _clmnTranslatedCash.ReadOnly = true;
            _clmnTranslatedCash.DecimalPlaces = 2;
            _clmnTranslatedCash.ThousandsSeparator = true;


            _clmnCheckbox1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn("clmnCheckbox1");
            _clmnCheckbox1.HeaderText = null;
            _clmnCheckbox1.Name = "clmnCheckbox1";
            _clmnCheckbox1.Width = 28;
            _clmnCheckbox1.ReadOnly = false;
            _clmnCheckbox1.EnableHeaderCheckBox = true;
            _clmnCheckbox1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter; // horizontal and vertical alignment is set for the Select check-box.
            _clmnCheckbox1.HeaderTextAlignment = System.Drawing.ContentAlignment.TopCenter;
            grdInstruments.HeaderCellToggleStateChanged += GrdInstruments_HeaderCellToggleStateChanged;

            _clmnDecimal1 = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnDecimal1");
            _clmnDecimal1.HeaderText = null;
            _clmnDecimal1.Name = "clmnDecimal1";
            _clmnDecimal1.Width = 50;
            _clmnDecimal1.ReadOnly = false;
            _clmnDecimal1.DecimalPlaces = 2;
            _clmnDecimal1.Minimum = 0;
            _clmnDecimal1.Maximum = 100;
            _clmnDecimal1.FieldName = "fldDecimal1";

            _clmnAmount1 = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnAmount1");
            _clmnAmount1.HeaderText = "Trade Amount";
            _clmnAmount1.Name = "clmnAmount1";
            _clmnAmount1.Width = 50;
            _clmnAmount1.ReadOnly = true;
            _clmnAmount1.DecimalPlaces = 2;
            _clmnAmount1.ThousandsSeparator = true;

            _clmnUnits1 = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnUntits1");
            _clmnUnits1.HeaderText = "Units";
            _clmnUnits1.Name = "clmnUntits1";
            _clmnUnits1.Width = 50;
            _clmnUnits1.ReadOnly = true;
            _clmnUnits1.DecimalPlaces = 2;
            _clmnUnits1.ThousandsSeparator = true;

            _clmnExistingAllocSelect = new Telerik.WinControls.UI.GridViewCheckBoxColumn("clmnExistingAllocSelect");
            _clmnExistingAllocSelect.HeaderText = null;
            _clmnExistingAllocSelect.Name = "clmnExistingAllocSelect";
            _clmnExistingAllocSelect.Width = 28;
            _clmnExistingAllocSelect.ReadOnly = false;
            _clmnExistingAllocSelect.EnableHeaderCheckBox = true;
            _clmnExistingAllocSelect.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter; // horizontal and vertical alignment is set for the Select check-box.
            _clmnExistingAllocSelect.HeaderTextAlignment = System.Drawing.ContentAlignment.TopCenter;


            _clmnExistingAlloc = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnExistingAlloc");
            _clmnExistingAlloc.HeaderText = "Existing Alloc";
            _clmnExistingAlloc.Name = "clmnExistingAlloc";
            _clmnExistingAlloc.Width = 70;
            _clmnExistingAlloc.ReadOnly = true;
            _clmnExistingAlloc.DecimalPlaces = 2;
            _clmnExistingAlloc.ThousandsSeparator = true;


            _clmnNeeded = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnNeeded");
            _clmnNeeded.HeaderText = "Needed";
            _clmnNeeded.Name = "clmnNeeded";
            _clmnNeeded.Width = 70;
            _clmnNeeded.ReadOnly = true;
            _clmnNeeded.DecimalPlaces = 2;
            _clmnNeeded.ThousandsSeparator = true;


            _clmnSizeSelect = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            _clmnSizeSelect.HeaderText = null;
            _clmnSizeSelect.Name = "clmnSizeSelect";
            _clmnSizeSelect.Width = 28;
            _clmnSizeSelect.ReadOnly = false;
            _clmnSizeSelect.EnableHeaderCheckBox = true;
            _clmnSizeSelect.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter; // horizontal and vertical alignment is set for the Select check-box.
            _clmnSizeSelect.HeaderTextAlignment = System.Drawing.ContentAlignment.TopCenter;


            _clmnSize = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            _clmnSize.HeaderText = null;
            _clmnSize.Name = "clmnSize";
            _clmnSize.Width = 80;
            _clmnSize.DataSource = new System.ComponentModel.BindingList<string>() { "Unadjusted", "Upper integer", "Lower integer", "Upper Board Lot", "Lower Board Lot" };
            _clmnSize.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;


            _clmnAdjSize = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnAdjSize");
            _clmnAdjSize.HeaderText = "Adj Size";
            _clmnAdjSize.Name = "clmnAdjSize";
            _clmnAdjSize.Width = 70;
            _clmnAdjSize.ReadOnly = true;
            _clmnAdjSize.DecimalPlaces = 2;
            _clmnAdjSize.ThousandsSeparator = true;

            _clmnActualAlloc = new Telerik.WinControls.UI.GridViewDecimalColumn("clmnActualAlloc");
            _clmnActualAlloc.HeaderText = "Actual Alloc";
            _clmnActualAlloc.Name = "clmnActualAlloc";
            _clmnActualAlloc.Width = 70;
            _clmnActualAlloc.ReadOnly = true;
            _clmnActualAlloc.DecimalPlaces = 2;
            _clmnActualAlloc.ThousandsSeparator = true;


            _clmnAccountSettle = new Telerik.WinControls.UI.GridViewComboBoxColumn("clmnAccountSettle");
            _clmnAccountSettle.HeaderText = "Accoun Settle";
            _clmnAccountSettle.Name = "clmnAccountSettle";
            _clmnAccountSettle.Width = 300;
            _clmnAccountSettle.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;

            grdInstruments.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            _clmnPortfolioCode,
            _clmnName,
            _clmnPortfolioCCY,
            _clmnAccountAlias,
            _clmnAccountCCY,
            _clmnCustodialAccount,
            _clmnCustodian,
            _clmnPositions,
            _clmnCashes,
            _clmnAccountValue,
            _clmnAccountCash,
            _clmnPortfolioValue,
            _clmnPortfolioCash,
            _clmnOperatorSelect,
            _clmnOperator,
            _clmnOperatorPrice,
            _clmnTranslatedValue,
            _clmnTranslatedCash,
            _clmnCheckbox1,
            _clmnDecimal1,
            _clmnAmount1,
            _clmnUnits1,
            _clmnExistingAllocSelect,
            _clmnExistingAlloc,
            _clmnNeeded,
            _clmnSizeSelect,
            _clmnSize,
            _clmnAdjSize,
            _clmnActualAlloc,
            _clmnAccountSettle});
        }

        
        private void grdInstruments_RowFormatting(object sender, Telerik.WinControls.UI.RowFormattingEventArgs e)
        {
        }


        private int GetRecordIndex(Telerik.WinControls.UI.GridViewRowInfo rowInfo)
        {
            return grdInstruments.Rows.IndexOf(rowInfo);
        }

        private Account GetRecord(Telerik.WinControls.UI.GridViewRowInfo rowInfo)
        {
            Account record = null;
            int index = GetRecordIndex(rowInfo);

            if (index >= 0 && index < _results.Count)
            {
                lock (_results)
                {
                    record = _results[index];
                }
            }

            return record;
        }



        private void grdInstruments_ViewCellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            if (e.CellElement is Telerik.WinControls.UI.GridHeaderCellElement)
            {
                ((Telerik.WinControls.UI.LightVisualElement)e.CellElement).TextWrap = true;

                if (e.CellElement.Children.Count == 3)
                {
                    foreach(Telerik.WinControls.RadElement child in e.CellElement.Children)
                    {
                        if (child is Telerik.WinControls.UI.RadCheckBoxElement)
                        {
                            child.Alignment = System.Drawing.ContentAlignment.TopCenter;
                            child.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
                        }
                    }

                    e.CellElement.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                }
            }
        }

        private void cmbCurrency_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            chkbxTranslation.Enabled = true;
            if (chkbxTranslation.Checked)
            {
                chkbxTranslation.Checked = false;
                chkbxTranslation.Checked = true;
            }
        }

        private async void chkbxTranslation_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            bool isException = false;
            string exception;
            List<string> symbols = new List<string>();

            {
                if (chkbxTranslation.Checked && cmbFeeds.SelectedItem != null)
                {
                    _snapsotTimer.Stop();
                    exception = "Strader couldn't find symbol to translate from one currency to another.\n";
                    object exceptionLock = new object();
                    Parallel.ForEach(_resultsOriginal, row =>
                    {
                        {
                            var symbol = _translationSymbols.FirstOrDefault(x => (x.FROM_CCY == row.PortfolioCCY && x.TO_CCY == cmbCurrency.SelectedItem.Text));

                            if (symbol != null)
                            {
                                row.Operator = symbol.MathSymbol + symbol.Symbol;
                                lock (symbols)
                                {
                                    symbols.Add(symbol.Symbol);
                                }
                            }
                            else
                            {
                                row.Operator = null;
                                row.OperatorPrice = null;
                                row.TranslatedValue = null;
                                row.TranslatedCash = null;

                                lock (exceptionLock)
                                {
                                    if(row.PortfolioCCY != cmbCurrency.SelectedItem.Text && !exception.Contains(row.PortfolioCCY + " - " + cmbCurrency.SelectedItem.Text + "\n"))
                                    {
                                        isException = true;
                                        exception += row.PortfolioCCY + " - " + cmbCurrency.SelectedItem.Text + "\n";
                                    }
                                }
                            }
                        }
                    });
                    if (isException)
                    {
                        System.IO.File.WriteAllText(System.IO.Path.Combine(_RICErrors, "TranslationErrorComboBox(" + cmbFeeds.SelectedItem.Text + ").txt"), exception);
                        Telerik.WinControls.RadMessageBox.Show(exception, "Error", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                    }

                    symbols = symbols.Distinct().ToList();
                    foreach (string item in symbols)
                    {
                        if (!_SymbolsSubscribed.Any(x => x.Name == item.Trim()))
                        {
                            _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new CommonObjects.ManagerSymbol[] { new CommonObjects.ManagerSymbol(item.Trim()) });
                            this._SymbolsSubscribed.Add(new Symbol() { Name = item.Trim() });

                            await Task.Delay(200);
                        }
                    }

                    _snapsotTimer.Start();
                }
            }
        }

        private void chkbxSymbolLast_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            SymbolLastChange();
        }

        private void SymbolLastChange()
        {
            if (chkbxSymbolLast.Checked && lblSymbol.Text != string.Empty)
            {
                decimal lblLast = System.Convert.ToDecimal(lblSymbol.Text);

                if (chkbxMultiplier.Checked)
                    lblLast = lblLast * _RICName.MultiplierNumber;

                numSymbolLast.Value = lblLast;
                _lastPrice.LastPrice = (double)lblLast;
            }
        }

        private void grdInstruments_Click(object sender, EventArgs e)
        {
        }

        private void cmbFilter_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (cmbFilter.SelectedIndex == 0)
            {
                var filter = _resultsOriginalCopy.Except(_resultsOriginal);
                _resultsOriginal.AddRange(filter);
            }
            else if (cmbFilter.SelectedIndex > 0)
            {
                var filter = (List<CustodialPortfolioFilter>)cmbFilter.SelectedItem.Value;
                _resultsOriginal.Clear();
                _resultsOriginal.AddRange(_resultsOriginalCopy.Join(filter, r => r.PortfolioCode, f => f.Name, (r, f) => r).ToList());
            }
            
            var selectedIndex = ddlGroup.SelectedIndex;
            ddlGroup.SelectedIndex = -1;
            ddlGroup.SelectedIndex = selectedIndex;
        }
    }
}
