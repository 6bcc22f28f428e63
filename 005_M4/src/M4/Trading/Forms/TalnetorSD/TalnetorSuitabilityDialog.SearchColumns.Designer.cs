namespace M4.Trading.Forms.TalnetorSD
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Linq;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;
    using System.Net.Http;
    using System.Security.Cryptography;
    using System.ServiceModel.Channels;

    using sc = CommonObjects;

    public partial class TalnetorSuitabilityDialog
    {
        private void AddColumnsSearch()
        {
            _SearchclmnPortfolioCode = new GridViewTextBoxColumn("clmnPortfolioCode");
            ((GridViewColumn)_SearchclmnPortfolioCode).HeaderText = "Portfolio Code";
            ((GridViewColumn)_SearchclmnPortfolioCode).Name = "clmnPortfolioCode";
            ((GridViewColumn)_SearchclmnPortfolioCode).Width = 350;
            ((GridViewColumn)_SearchclmnPortfolioCode).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnPortfolioCode).NullValue = "Portfolio Code";

            
            _SearchclmnName = new GridViewTextBoxColumn("clmnName");
            ((GridViewColumn)_SearchclmnName).HeaderText = "Portfolio Name";
            ((GridViewColumn)_SearchclmnName).Name = "clmnName";
            ((GridViewColumn)_SearchclmnName).Width = 300;
            ((GridViewColumn)_SearchclmnName).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnName).NullValue = "Portfolio Name";

        
            _SearchclmnPortfolioCCY = new GridViewTextBoxColumn("clmnPortfolioCCY");
            ((GridViewColumn)_SearchclmnPortfolioCCY).HeaderText = "CCY";
            ((GridViewColumn)_SearchclmnPortfolioCCY).Name = "clmnPortfolioCCY";
            ((GridViewColumn)_SearchclmnPortfolioCCY).Width = 70;
            ((GridViewColumn)_SearchclmnPortfolioCCY).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnPortfolioCCY).NullValue = "CCY";

        
            _SearchclmnAccountAlias = new GridViewTextBoxColumn("clmnAccountAlias");
            ((GridViewColumn)_SearchclmnAccountAlias).HeaderText = "Account Alias";
            ((GridViewColumn)_SearchclmnAccountAlias).Name = "clmnAccountAlias";
            ((GridViewColumn)_SearchclmnAccountAlias).Width = 300;
            ((GridViewColumn)_SearchclmnAccountAlias).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnAccountAlias).NullValue = "Account Alias";

        
            _SearchclmnAccountCCY = new GridViewTextBoxColumn("clmnAccountCCY");
            ((GridViewColumn)_SearchclmnAccountCCY).HeaderText = "CCY";
            ((GridViewColumn)_SearchclmnAccountCCY).Name = "clmnAccountCCY";
            ((GridViewColumn)_SearchclmnAccountCCY).Width = 70;
            ((GridViewColumn)_SearchclmnAccountCCY).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnAccountCCY).NullValue = "CCY";

        
            _SearchclmnCustodialAccount = new GridViewTextBoxColumn("clmnCustodialAccount");
            ((GridViewColumn)_SearchclmnCustodialAccount).HeaderText = "Custodial Account";
            ((GridViewColumn)_SearchclmnCustodialAccount).Name = "clmnCustodialAccount";
            ((GridViewColumn)_SearchclmnCustodialAccount).Width = 70;
            ((GridViewColumn)_SearchclmnCustodialAccount).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnCustodialAccount).NullValue = "Custodial Account";
        
            _SearchclmnCustodian = new GridViewTextBoxColumn("clmnCustodian");
            ((GridViewColumn)_SearchclmnCustodian).HeaderText = "Custodian";
            ((GridViewColumn)_SearchclmnCustodian).Name = "clmnCustodian";
            ((GridViewColumn)_SearchclmnCustodian).Width = 70;
            ((GridViewColumn)_SearchclmnCustodian).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnCustodian).NullValue = "Custodian";
            
            _SearchclmnPositions = new GridViewTextBoxColumn("clmnPositions");
            ((GridViewColumn)_SearchclmnPositions).HeaderText = "Account Positions";
            ((GridViewColumn)_SearchclmnPositions).Name = "clmnPositions";
            ((GridViewColumn)_SearchclmnPositions).Width = 70;
            ((GridViewColumn)_SearchclmnPositions).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnPositions).NullValue = "Account Positions";


            _SearchclmnCashes = new GridViewTextBoxColumn("clmnCashes");
            ((GridViewColumn)_SearchclmnCashes).HeaderText = "Account Cashes";
            ((GridViewColumn)_SearchclmnCashes).Name = "clmnCashes";
            ((GridViewColumn)_SearchclmnCashes).Width = 70;
            ((GridViewColumn)_SearchclmnCashes).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnCashes).NullValue = "Account Cashes";


            _SearchclmnAccountValue = new GridViewTextBoxColumn("clmnAccountValue");
            ((GridViewColumn)_SearchclmnAccountValue).HeaderText = "Account Value";
            ((GridViewColumn)_SearchclmnAccountValue).Name = "clmnAccountValue";
            ((GridViewColumn)_SearchclmnAccountValue).Width = 70;
            ((GridViewColumn)_SearchclmnAccountValue).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnAccountValue).NullValue = "Account Value";

            
            _SearchclmnAccountCash = new GridViewTextBoxColumn("clmnAccountCash");
            ((GridViewColumn)_SearchclmnAccountCash).HeaderText = "Account Cash";
            ((GridViewColumn)_SearchclmnAccountCash).Name = "clmnAccountCash";
            ((GridViewColumn)_SearchclmnAccountCash).Width = 70;
            ((GridViewColumn)_SearchclmnAccountCash).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnAccountCash).NullValue = "Account Cash";

            
            _SearchclmnPortfolioValue = new GridViewTextBoxColumn("clmnPortfolioValue");
            ((GridViewColumn)_SearchclmnPortfolioValue).HeaderText = "Portfolio Value";
            ((GridViewColumn)_SearchclmnPortfolioValue).Name = "clmnPortfolioValue";
            ((GridViewColumn)_SearchclmnPortfolioValue).Width = 70;
            ((GridViewColumn)_SearchclmnPortfolioValue).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnPortfolioValue).NullValue = "Portfolio Value";

            
            _SearchclmnPortfolioCash = new GridViewTextBoxColumn("clmnPortfolioCash");
            ((GridViewColumn)_SearchclmnPortfolioCash).HeaderText = "Portfolio Cash";
            ((GridViewColumn)_SearchclmnPortfolioCash).Name = "clmnPortfolioCash";
            ((GridViewColumn)_SearchclmnPortfolioCash).Width = 70;
            ((GridViewColumn)_SearchclmnPortfolioCash).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnPortfolioCash).NullValue = "Portfolio Cash";

            _SearchclmnOperatorSelect = new GridViewCheckBoxColumn("clmnOpeartorSelect");
            ((GridViewColumn)_SearchclmnOperatorSelect).HeaderText = null;
            ((GridViewColumn)_SearchclmnOperatorSelect).Name = "clmnOpeartorSelect";
            ((GridViewColumn)_SearchclmnOperatorSelect).Width = 28;
            ((GridViewColumn)_SearchclmnOperatorSelect).ReadOnly = false;
            ((GridViewColumn)_SearchclmnOperatorSelect).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            _SearchclmnOperatorSelect.ThreeState = true;

            _SearchclmnOperatorPrice = new GridViewTextBoxColumn("clmnOperatorPrice");
            ((GridViewColumn)_SearchclmnOperatorPrice).HeaderText = "";
            ((GridViewColumn)_SearchclmnOperatorPrice).Name = "clmnOperatorPrice";
            ((GridViewColumn)_SearchclmnOperatorPrice).Width = 70;
            ((GridViewColumn)_SearchclmnOperatorPrice).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnOperatorPrice).NullValue = "Operator Price";

            _SearchclmnOperator = new GridViewTextBoxColumn("clmnOperator");
            ((GridViewColumn)_SearchclmnOperator).HeaderText = "";
            ((GridViewColumn)_SearchclmnOperator).Name = "clmnOperator";
            ((GridViewColumn)_SearchclmnOperator).Width = 70;
            ((GridViewColumn)_SearchclmnOperator).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnOperator).NullValue = "Operator";

            _SearchclmnTranslatedValue = new GridViewTextBoxColumn("clmnTranslatedValue");
            ((GridViewColumn)_SearchclmnTranslatedValue).HeaderText = "Translated Value";
            ((GridViewColumn)_SearchclmnTranslatedValue).Name = "clmnTranslatedValue";
            ((GridViewColumn)_SearchclmnTranslatedValue).Width = 70;
            ((GridViewColumn)_SearchclmnTranslatedValue).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnTranslatedValue).NullValue = "Translated Value";

            _SearchclmnTranslatedCash = new GridViewTextBoxColumn("clmnTranslatedCash");
            ((GridViewColumn)_SearchclmnTranslatedCash).HeaderText = "Translated Cash";
            ((GridViewColumn)_SearchclmnTranslatedCash).Name = "clmnTranslatedCash";
            ((GridViewColumn)_SearchclmnTranslatedCash).Width = 70;
            ((GridViewColumn)_SearchclmnTranslatedCash).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnTranslatedCash).NullValue = "Translated Cash";

            _SearchclmnCheckbox1 = new GridViewCheckBoxColumn("clmnCheckbox1");
            ((GridViewColumn)_SearchclmnCheckbox1).HeaderText = null;
            ((GridViewColumn)_SearchclmnCheckbox1).Name = "clmnCheckbox1";
            ((GridViewColumn)_SearchclmnCheckbox1).Width = 28;
            ((GridViewColumn)_SearchclmnCheckbox1).ReadOnly = false;
            ((GridViewColumn)_SearchclmnCheckbox1).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            _SearchclmnCheckbox1.ThreeState = true;

            _SearchclmnDecimal1 = new GridViewTextBoxColumn("clmnDecimal1");
            ((GridViewColumn)_SearchclmnDecimal1).HeaderText = null;
            ((GridViewColumn)_SearchclmnDecimal1).Name = "clmnDecimal1";
            ((GridViewColumn)_SearchclmnDecimal1).Width = 50;
            ((GridViewColumn)_SearchclmnDecimal1).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnDecimal1).NullValue = "Alloc";

            _SearchclmnAmount1 = new GridViewTextBoxColumn("clmnAmount1");
            ((GridViewColumn)_SearchclmnAmount1).HeaderText = "Trade Amount";
            ((GridViewColumn)_SearchclmnAmount1).Name = "clmnAmount1";
            ((GridViewColumn)_SearchclmnAmount1).Width = 50;
            ((GridViewColumn)_SearchclmnAmount1).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnAmount1).NullValue = "Trade Amount";

            _SearchclmnUnits1 = new GridViewTextBoxColumn("clmnUntits1");
            ((GridViewColumn)_SearchclmnUnits1).HeaderText = "Units";
            ((GridViewColumn)_SearchclmnUnits1).Name = "clmnUntits1";
            ((GridViewColumn)_SearchclmnUnits1).Width = 50;
            ((GridViewColumn)_SearchclmnUnits1).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnUnits1).NullValue = "Units";

            _SearchclmnExistingAllocSelect = new GridViewCheckBoxColumn("clmnExistingAllocSelect");
            ((GridViewColumn)_SearchclmnExistingAllocSelect).HeaderText = null;
            ((GridViewColumn)_SearchclmnExistingAllocSelect).Name = "clmnExistingAllocSelect";
            ((GridViewColumn)_SearchclmnExistingAllocSelect).Width = 28;
            ((GridViewColumn)_SearchclmnExistingAllocSelect).ReadOnly = false;
            _SearchclmnExistingAllocSelect.EnableHeaderCheckBox = true;
            ((GridViewColumn)_SearchclmnExistingAllocSelect).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            _SearchclmnExistingAllocSelect.ThreeState = true;
            
            _SearchclmnExistingAlloc = new GridViewTextBoxColumn("clmnExistingAlloc");
            ((GridViewColumn)_SearchclmnExistingAlloc).HeaderText = "Existing Alloc";
            ((GridViewColumn)_SearchclmnExistingAlloc).Name = "clmnExistingAlloc";
            ((GridViewColumn)_SearchclmnExistingAlloc).Width = 70;
            ((GridViewColumn)_SearchclmnExistingAlloc).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnExistingAlloc).NullValue = "Existing Alloc";

            _SearchclmnNeeded = new GridViewTextBoxColumn("clmnNeeded");
            ((GridViewColumn)_SearchclmnNeeded).HeaderText = "Needed";
            ((GridViewColumn)_SearchclmnNeeded).Name = "clmnNeeded";
            ((GridViewColumn)_SearchclmnNeeded).Width = 70;
            ((GridViewColumn)_SearchclmnNeeded).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnNeeded).NullValue = "Needed";

            _SearchclmnSizeSelect = new GridViewCheckBoxColumn();
            ((GridViewColumn)_SearchclmnSizeSelect).HeaderText = null;
            ((GridViewColumn)_SearchclmnSizeSelect).Name = "clmnSizeSelect";
            ((GridViewColumn)_SearchclmnSizeSelect).Width = 28;
            ((GridViewColumn)_SearchclmnSizeSelect).ReadOnly = false;
            ((GridViewColumn)_SearchclmnSizeSelect).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            _SearchclmnSizeSelect.ThreeState = true;

            _SearchclmnSize = new GridViewTextBoxColumn();
            ((GridViewColumn)_SearchclmnSize).HeaderText = null;
            ((GridViewColumn)_SearchclmnSize).Name = "clmnSize";
            ((GridViewColumn)_SearchclmnSize).Width = 80;
            ((GridViewDataColumn)_SearchclmnSize).NullValue = "Adj Method";

            _SearchclmnAdjSize = new GridViewTextBoxColumn("clmnAdjSize");
            ((GridViewColumn)_SearchclmnAdjSize).HeaderText = "Adj Size";
            ((GridViewColumn)_SearchclmnAdjSize).Name = "clmnAdjSize";
            ((GridViewColumn)_SearchclmnAdjSize).Width = 70;
            ((GridViewColumn)_SearchclmnAdjSize).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnAdjSize).NullValue = "Adj Size";

            _SearchclmnActualAlloc = new GridViewTextBoxColumn("clmnActualAlloc");
            ((GridViewColumn)_SearchclmnActualAlloc).HeaderText = "Actual Alloc";
            ((GridViewColumn)_SearchclmnActualAlloc).Name = "clmnActualAlloc";
            ((GridViewColumn)_SearchclmnActualAlloc).Width = 70;
            ((GridViewColumn)_SearchclmnActualAlloc).ReadOnly = false;
            ((GridViewDataColumn)_SearchclmnActualAlloc).NullValue = "Actual Alloc";

            _SearchclmnAccountSettle = new GridViewTextBoxColumn("clmnAccountSettle");
            ((GridViewColumn)_SearchclmnAccountSettle).HeaderText = "Accoun Settle";
            ((GridViewColumn)_SearchclmnAccountSettle).Name = "clmnAccountSettle";
            ((GridViewColumn)_SearchclmnAccountSettle).Width = 300;
            ((GridViewDataColumn)_SearchclmnAccountSettle).NullValue = "Accoun Settle";

            ((GridViewTemplate)this.grdSearch.MasterTemplate).Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] 
            { 
                _SearchclmnPortfolioCode,
                _SearchclmnName,
                _SearchclmnPortfolioCCY,
                _SearchclmnAccountAlias,
                _SearchclmnAccountCCY,
                _SearchclmnCustodialAccount,
                _SearchclmnCustodian,
                _SearchclmnPositions,
                _SearchclmnCashes,
                _SearchclmnAccountValue,
                _SearchclmnAccountCash,
                _SearchclmnPortfolioValue,
                _SearchclmnPortfolioCash,
                _SearchclmnOperatorSelect,
                _SearchclmnOperator,
                _SearchclmnOperatorPrice,
                _SearchclmnTranslatedValue,
                _SearchclmnTranslatedCash,
                _SearchclmnCheckbox1,
                _SearchclmnDecimal1,
                _SearchclmnAmount1,
                _SearchclmnUnits1,
                _SearchclmnExistingAllocSelect,
                _SearchclmnExistingAlloc,
                _SearchclmnNeeded,
                _SearchclmnSizeSelect,
                _SearchclmnSize,
                _SearchclmnAdjSize,
                _SearchclmnActualAlloc,
                _SearchclmnAccountSettle
            }
            );
        }

        private void grdSearch_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridHeaderCellElement)
            {
                ((RadElement)e.CellElement).Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            }

            ((LightVisualElement)e.CellElement).TextWrap = true;
        }
        
        private void grdSearch_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            int rowToEdit = this.grdSearch.Rows.IndexOf(e.RowInfo);

            if (rowToEdit < 0 || rowToEdit >= this._resultsSearch.Count)
                return;

            int colIndex = e.ColumnIndex;

            if (colIndex < 0)
                return;

            AccountSearch account = _resultsSearch[rowToEdit];

            if (colIndex == this._SearchclmnPortfolioCode.Index)
            {
                e.Value = account.PortfolioCode;
                return;
            }

            if (colIndex == this._SearchclmnName.Index)
            {
                e.Value = account.PortfolioName;
                return;
            }

            if (colIndex == this._SearchclmnPortfolioCCY.Index)
            {
                e.Value = account.PortfolioCCY;
                return;
            }

            if (colIndex == this._SearchclmnAccountAlias.Index)
            {
                e.Value = account.AccountAlias;
                return;
            }

            if (colIndex == this._SearchclmnAccountCCY.Index)
            {
                e.Value = account.AccountCCY;
                return;
            }

            if (colIndex == this._SearchclmnCustodialAccount.Index)
            {
                e.Value = account.CustodialAccount;
                return;
            }

            if (colIndex == this._SearchclmnCustodian.Index)
            {
                e.Value = account.Custodian;
                return;
            }

            if (colIndex == this._SearchclmnPositions.Index)
            {
                e.Value = account.Position;
                return;
            }

            if (colIndex == this._SearchclmnAccountValue.Index)
            {
                e.Value = account.AccountValue;
                return;
            }

            if (colIndex == this._SearchclmnAccountCash.Index)
            {
                e.Value = account.AccountCash;
                return;
            }

            if (colIndex == this._SearchclmnPortfolioValue.Index)
            {
                e.Value = account.PortfolioValue;
                return;
            }

            if (colIndex == this._SearchclmnPortfolioCash.Index)
            {
                e.Value = account.PortfolioCash;
                return;
            }

            if (colIndex == this._SearchclmnOperatorSelect.Index)
            {
                e.Value = account.OperatorSelect;
                return;
            }

            if (colIndex == this._SearchclmnOperator.Index)
            {
                e.Value = account.Operator;
                return;
            }

            if (colIndex == this._SearchclmnOperatorPrice.Index)
            {
                e.Value = account.OperatorPrice;
                return;
            }

            if (colIndex == this._SearchclmnTranslatedValue.Index)
            {
                e.Value = account.TranslatedValue;
                return;
            }

            if (colIndex == this._SearchclmnTranslatedCash.Index)
            {
                e.Value = account.TranslatedCash;
                return;
            }

            if (colIndex == this._SearchclmnCheckbox1.Index)
            {
                e.Value = account.CheckBox1;
                return;
            }

            if (colIndex == this._SearchclmnDecimal1.Index)
            {
                e.Value = account.Decimal1;
                return;
            }

            if (colIndex == this._SearchclmnAmount1.Index)
            {
                e.Value = account.Amount1;
                return;
            }

            if (colIndex == this._SearchclmnUnits1.Index)
            {
                e.Value = account.Units1;
                return;
            }

            if (colIndex == this._SearchclmnExistingAllocSelect.Index)
            {
                e.Value = account.ExistingAllocSelect;
                return;
            }

            if (colIndex == this._SearchclmnExistingAlloc.Index)
            {
                e.Value = account.ExistingAlloc;
                return;
            }

            if (colIndex == this._SearchclmnNeeded.Index)
            {
                e.Value = account.Needed;
                return;
            }

            if (colIndex == this._SearchclmnSizeSelect.Index)
            {
                e.Value = account.SizeSelect;
                return;
            }

            if (colIndex == this._SearchclmnSize.Index)
            {
                e.Value = account.Size;
                return;
            }

            else if (colIndex == this._SearchclmnAdjSize.Index)
            {
                e.Value = account.AdjSize;
                return;
            }

            else if (colIndex == this._SearchclmnActualAlloc.Index)
            {
                if (account.AdjSize != null) e.Value = account.ActualAlloc;
            }

            else if (colIndex == this._SearchclmnAccountSettle.Index)
            {
                e.Value = account.AccountSettle;
                return;
            }
        }
        
        private void FilterResult(GridViewRowInfo row, string columnName, bool result)
        {
            _results[row.Index].FilterDictionary[columnName] = !result;
            row.IsVisible = _results[row.Index].Filter;
        }

    }
}
