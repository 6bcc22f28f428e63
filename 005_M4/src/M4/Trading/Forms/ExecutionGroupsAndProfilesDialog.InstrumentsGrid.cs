/*
 * Drives the instruments grid of the execution groups and profiles dialog. The grid and the
 * `_results` list of `Account` objects are kept in step by position, so a grid row index is also a
 * list index. Cell edits are pushed back into the matching `Account`, and each change repaints its
 * row so the row and cell formatting handlers run again. The selected tab decides which extra
 * columns (on both the main and the search grid) and which header controls are shown. The connect
 * and import buttons refresh the feed state through `FeedConnected`.
 */
using System;
using System.Windows.Forms;
using M4.M4Components;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;
using CommonObjects;
using System.Drawing;
using System.Linq;
using M4.Portfolio_Managers.Interfaces;
using System.Data.SqlClient;

namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog: RadForm
    {
        /// <summary>
        /// Picks one of three layouts by page name. "Profiles" shows every extra column on both
        /// grids and restores the header controls. "Accounts" hides those columns and collapses the
        /// name, method, save, feed and symbol controls. Any other page shows the method combo and
        /// name box but no feed or symbol controls. Each branch sets everything it relies on,
        /// because the previous tab may have left any of these controls shrunk or hidden.
        /// </summary>
        private void rpwTabs_SelectedPageChanged(object sender, EventArgs e)
        {
            if (rpwTabs.SelectedPage.Name == "Profiles")
            {
                // On the Profiles page the method combo is collapsed to zero width rather than
                // hidden; width 0 is how this handler hides header controls throughout.
                cmbMethod.Width = 0;
                _clmnProcent.IsVisible = true;
                _clmnRatio.IsVisible = true;
                _clmnAmount.IsVisible = true;
                _clmnUnits.IsVisible = true;
                _clmnCheckbox1.IsVisible = true;
                _clmnDecimal1.IsVisible = true;
                _clmnAmount1.IsVisible = true;
                _clmnUnits1.IsVisible = true;
                _clmnSize.IsVisible = true;
                _clmnSizeSelect.IsVisible = true;
                _clmnBoardLot.IsVisible = true;
                _clmnBoardLotSelect.IsVisible = true;

                // Widths are reapplied on every visit, so any resizing done by the user is undone
                // when switching back to Profiles.
                _clmnSelect.Width = 28;
                _clmnAlias.Width = 70;
                _clmnNumber.Width = 70;
                _clmnCurrency.Width = 70;
                _clmnValue.Width = 70;
                _clmnCash.Width = 70;
                _clmnOperatorSelect.Width = 28;
                _clmnOperator.Width = 70;
                _clmnOperatorPrice.Width = 70;
                _clmnTranslatedValue.Width = 70;
                _clmnTranslatedCash.Width = 70;
                _clmnPositions.Width = 70;

                _clmnProcent.Width = 50;
                _clmnRatio.Width = 50;
                _clmnAmount.Width = 50;
                _clmnUnits.Width = 50;
                _clmnCheckbox1.Width = 28;
                _clmnDecimal1.Width = 50;
                _clmnAmount1.Width = 50;
                _clmnUnits1.Width = 50;
                _clmnSize.Width = 70;
                _clmnSizeSelect.Width = 28;
                _clmnBoardLot.Width = 70;
                _clmnBoardLotSelect.Width = 28;

                // These three controls are set to zero width by both other branches, so Profiles
                // must give them their size back.
                cmbFeeds.Width = 144;
                picLogoSymbol.Width = 125;
                txtSymbol.Width = 240;

                txtName.Width = 218;
                btnSave.Width = 32;

                // AutoSize is turned on before the checkboxes become visible, so they size to
                // their text.
                procentCheckbox.AutoSize = true;
                radioCheckbox.AutoSize = true;
                amountCheckbox.AutoSize = true;
                unitsCheckbox.AutoSize = true;
                syncCheckbox.AutoSize = true;

                procentCheckbox.Visible = true;
                radioCheckbox.Visible = true;
                amountCheckbox.Visible = true;
                unitsCheckbox.Visible = true;
                syncCheckbox.Visible = true;
                lblSymbol.Visible = true;

                // The search grid gets the same column set and widths as the main grid, keeping
                // the two layouts identical.
                _SearchclmnProcent.IsVisible = true;
                _SearchclmnRatio.IsVisible = true;
                _SearchclmnAmount.IsVisible = true;
                _SearchclmnUnits.IsVisible = true;
                _SearchclmnCheckbox1.IsVisible = true;
                _SearchclmnDecimal1.IsVisible = true;
                _SearchclmnAmount1.IsVisible = true;
                _SearchclmnUnits1.IsVisible = true;
                _SearchclmnSize.IsVisible = true;
                _SearchclmnSizeSelect.IsVisible = true;
                _SearchclmnBoardLot.IsVisible = true;
                _SearchclmnBoardLotSelect.IsVisible = true;

                _SearchclmnSelect.Width = 28;
                _SearchclmnAlias.Width = 70;
                _SearchclmnNumber.Width = 70;
                _SearchclmnCurrency.Width = 70;
                _SearchclmnValue.Width = 70;
                _SearchclmnCash.Width = 70;
                _SearchclmnOperatorSelect.Width = 28;
                _SearchclmnOperator.Width = 70;
                _SearchclmnOperatorPrice.Width = 70;
                _SearchclmnTranslatedValue.Width = 70;
                _SearchclmnTranslatedCash.Width = 70;
                _SearchclmnPositions.Width = 70;

                _SearchclmnProcent.Width = 50;
                _SearchclmnRatio.Width = 50;
                _SearchclmnAmount.Width = 50;
                _SearchclmnUnits.Width = 50;
                _SearchclmnCheckbox1.Width = 28;
                _SearchclmnDecimal1.Width = 50;
                _SearchclmnAmount1.Width = 50;
                _SearchclmnUnits1.Width = 50;
                _SearchclmnSize.Width = 70;
                _SearchclmnSizeSelect.Width = 28;
                _SearchclmnBoardLot.Width = 70;
                _SearchclmnBoardLotSelect.Width = 28;
            }
            else if (rpwTabs.SelectedPage.Name == "Accounts")
            {
                // Accounts view: the profile-only columns are hidden on the main grid, but their
                // widths are left as they were for the next Profiles visit.
                _clmnProcent.IsVisible = false;
                _clmnRatio.IsVisible = false;
                _clmnAmount.IsVisible = false;
                _clmnUnits.IsVisible = false;
                _clmnCheckbox1.IsVisible = false;
                _clmnDecimal1.IsVisible = false;
                _clmnAmount1.IsVisible = false;
                _clmnUnits1.IsVisible = false;
                _clmnSize.IsVisible = false;
                _clmnSizeSelect.IsVisible = false;
                _clmnBoardLot.IsVisible = false;
                _clmnBoardLotSelect.IsVisible = false;

                // Zero width hides these controls while leaving their Visible flag unchanged.
                txtName.Width = 0;
                cmbMethod.Width = 0;
                btnSave.Width = 0;
                cmbFeeds.Width = 0;
                picLogoSymbol.Width = 0;
                txtSymbol.Width = 0;

                procentCheckbox.AutoSize = false;
                radioCheckbox.AutoSize = false;
                amountCheckbox.AutoSize = false;
                unitsCheckbox.AutoSize = false;
                syncCheckbox.AutoSize = false;

                procentCheckbox.Visible = false;
                radioCheckbox.Visible = false;
                amountCheckbox.Visible = false;
                unitsCheckbox.Visible = false;
                syncCheckbox.Visible = false;
                lblSymbol.Visible = false;

                _SearchclmnProcent.IsVisible = false;
                _SearchclmnRatio.IsVisible = false;
                _SearchclmnAmount.IsVisible = false;
                _SearchclmnUnits.IsVisible = false;
                _SearchclmnCheckbox1.IsVisible = false;
                _SearchclmnDecimal1.IsVisible = false;
                _SearchclmnAmount1.IsVisible = false;
                _SearchclmnUnits1.IsVisible = false;
                _SearchclmnSize.IsVisible = false;
                _SearchclmnSizeSelect.IsVisible = false;
                _SearchclmnBoardLot.IsVisible = false;
                _SearchclmnBoardLotSelect.IsVisible = false;
            }
            else
            {
                // Every page other than Profiles and Accounts lands here. The method combo gets
                // its width back, and the feed, logo and symbol controls are collapsed.
                cmbMethod.Width = 124;
                cmbFeeds.Width = 0;
                txtName.Width = 218;
                picLogoSymbol.Width = 0;
                txtSymbol.Width = 0;
                btnSave.Width = 32;

                _clmnProcent.IsVisible = false;
                _clmnRatio.IsVisible = false;
                _clmnAmount.IsVisible = false;
                _clmnUnits.IsVisible = false;
                _clmnCheckbox1.IsVisible = false;
                _clmnDecimal1.IsVisible = false;
                _clmnAmount1.IsVisible = false;
                _clmnUnits1.IsVisible = false;
                _clmnSize.IsVisible = false;
                _clmnSizeSelect.IsVisible = false;
                _clmnBoardLot.IsVisible = false;
                _clmnBoardLotSelect.IsVisible = false;

                procentCheckbox.AutoSize = false;
                radioCheckbox.AutoSize = false;
                amountCheckbox.AutoSize = false;
                unitsCheckbox.AutoSize = false;
                syncCheckbox.AutoSize = false;

                procentCheckbox.Visible = false;
                radioCheckbox.Visible = false;
                amountCheckbox.Visible = false;
                unitsCheckbox.Visible = false;
                syncCheckbox.Visible = false;
                lblSymbol.Visible = false;

                _SearchclmnProcent.IsVisible = false;
                _SearchclmnRatio.IsVisible = false;
                _SearchclmnAmount.IsVisible = false;
                _SearchclmnUnits.IsVisible = false;
                _SearchclmnCheckbox1.IsVisible = false;
                _SearchclmnDecimal1.IsVisible = false;
                _SearchclmnAmount1.IsVisible = false;
                _SearchclmnUnits1.IsVisible = false;
                _SearchclmnSize.IsVisible = false;
                _SearchclmnSizeSelect.IsVisible = false;
                _SearchclmnBoardLot.IsVisible = false;
                _SearchclmnBoardLotSelect.IsVisible = false;
            }

            // The select cell of every row is cleared on each tab change, so a selection made
            // under one tab is not carried into another.
            for (int i = 0; i < grdInstruments.Rows.Count; i++)
            {
                grdInstruments.Rows[i].Cells["clmnSelect"].Value = false;
            }
            // Selections in both manager panels are cleared too, so nothing stays selected after
            // the tab switch.
            gpaManagerGroups.CleanAllSelectedItems();
            gpaManagerProfiles.CleanAllSelectedItems();
        }

        /// <summary>
        /// Receives a value the grid pushes for a cell and stores it in the `Account` at the same
        /// index in `_results`. The column is chosen by comparing indexes with each column field. A
        /// field is written only when the new value differs, and only then is the row invalidated
        /// to repaint it.
        /// </summary>
        private void GrdInstruments_CellValuePushed(object sender,
        GridViewCellValueEventArgs e)
        {
            int row = grdInstruments.Rows.IndexOf(e.RowInfo);
            // Rows with no matching entry in `_results` are ignored, which protects the index
            // lookup below.
            if (row < 0 || row >= _results.Count)
                return;

            int index = e.ColumnIndex;

            // A negative column index does not belong to any data column, so the push is dropped.
            if (index < 0)
                return;
            Account item = _results[row];

            if (index == _clmnSelect.Index)
            {
                // `object.Equals` with boxed `true` maps null, false and any non-boolean value
                // (such as the string "True") to false.
                bool val = object.Equals(e.Value, true);
                if (item.IsSelected != val)
                {
                    // Both flags are set. `IsSelected` drives the green row colour in row
                    // formatting, while `Select` is what `ValidateBtnSave` looks for.
                    item.IsSelected = val;
                    item.Select = val;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnOperatorSelect.Index)
            {
                // Ticking this box copies the operator text and price typed in the column headers
                // into the row. Unticking changes only the flag.
                bool val = object.Equals(e.Value, true);
                if (item.OperatorSelect != val)
                {
                    item.OperatorSelect = val;
                    if (item.OperatorSelect == true)
                    {
                        // The price is overwritten only when the header text parses as a double;
                        // otherwise the row keeps its previous `OperatorPrice`.
                        item.Operator = OperatorHeaderElement.txtOperator.Text;
                        double result;
                        if (double.TryParse(OperatorPriceHeaderElement.txtOperatorPrice.Text, out result))
                        {
                            item.OperatorPrice = result;
                        }
                        // The operator and price are already stored on the item before this check,
                        // so a missing feed only skips the subscription and shows a message.
                        if (cmbFeeds.SelectedItem != null)
                        {
                            // The symbol is the header text with brackets removed and the first
                            // character dropped. For example, "*[EURUSD]" becomes "*EURUSD" and
                            // then "EURUSD". `_SymbolsSubscribed` makes sure each symbol is
                            // subscribed once through this path.
                            if (OperatorHeaderElement.txtOperator.Text.Length > 2)
                            {
                                if (!_SymbolsSubscribed.Contains(OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1)))
                                {
                                    _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol[] { new ManagerSymbol(OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1)) });
                                    _SymbolsSubscribed.Add(OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1));

                                }
                            }
                            else
                                RadMessageBox.Show("Symbol with mathematical operator must have more than 2 symbols");
                        }
                        else
                            RadMessageBox.Show("You don't choose dataFeed on DropDownList");
                    }
                    // The row is repainted whether the box was ticked or unticked.
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnOperator.Index)
            {
                // The Operator column accepts only text starting with "*" or "/". Any other text
                // leaves the item unchanged and shows a message.
                string val = "";
                if (e.Value != null)
                {
                    val = e.Value.ToString();
                }
                if (e.Value != null)
                {

                    if (item.Operator != val)
                    {
                        if (val.StartsWith("*") || val.StartsWith("/"))
                        {
                            item.Operator = val;
                            // This path subscribes on every accepted edit and does not record the
                            // symbol in `_SymbolsSubscribed`. The message branch runs when no feed
                            // is selected, or when the value is a single character such as "*".
                            if (cmbFeeds.SelectedItem != null && val.Length > 1)
                            {
                                _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol[] { new ManagerSymbol(val.Replace("[", "").Replace("]", "").Substring(1)) });
                            }
                            else
                                RadMessageBox.Show("You don't choose dataFeed on DropDownList");

                            e.RowInfo.InvalidateRow();
                        }
                        else
                        {
                            RadMessageBox.Show("You should add * or / to name of Symbol");
                        }
                    }
                }
                else
                {
                    // Clearing the cell (null value) resets the operator together with the price
                    // and translated values that depend on it.
                    item.Operator = null;
                    item.OperatorPrice = null;
                    item.TranslatedValue = null;
                    item.TranslatedCash = null;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnCheckbox1.Index)
            {
                bool val = object.Equals(e.Value, true);
                if (item.CheckBox1 != val)
                {
                    item.CheckBox1 = val;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnDecimal1.Index)
            {
                double val = Convert.ToDouble(e.Value);
                if (item.Decimal1 != val)
                {
                    item.Decimal1 = val;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnProcent.Index)
            {
                double val = Convert.ToDouble(e.Value);
                if (item.Procent != val)
                {

                    item.Procent = val;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnRatio.Index)
            {
                double val = Convert.ToDouble(e.Value);
                if (item.Ratio != val)
                {
                    item.Ratio = val;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnAmount.Index)
            {
                double val = Convert.ToDouble(e.Value);
                if (item.Amount != val)
                {
                    item.Amount = val;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnUnits.Index)
            {
                double val = Convert.ToDouble(e.Value);
                if (item.Units != val)
                {
                    item.Units = val;
                    // `UnitsMath` is kept equal to `Units` whenever units are edited in the grid.
                    item.UnitsMath = val;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnSize.Index)
            {
                // A null value here is taken as an empty size.
                string val = Convert.ToString(e.Value);
                if (item.Size != val)
                {
                    item.Size = val;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnSizeSelect.Index)
            {
                bool val = object.Equals(e.Value, true);
                if (item.SizeSelect != val)
                {
                    item.SizeSelect = val;
                    // Ticking or unticking the box copies the header combo's `SelectedText` into
                    // `Size`. The size then follows the header choice rather than the cell's own
                    // text.
                    item.Size = ComboBoxHeaderElement.comboBox.SelectedText;
                    e.RowInfo.InvalidateRow();
                }
            }
            
            else if (index == _clmnBoardLot.Index)
            {
                // `Convert.ToString` maps null to an empty string, so a cleared cell stores an
                // empty board lot.
                string val = Convert.ToString(e.Value);
                if (item.BoardLot != val)
                {
                    item.BoardLot = val;
                    e.RowInfo.InvalidateRow();
                }
               
            }
               
            else if (index == _clmnBoardLotSelect.Index)
            {
                bool val = object.Equals(e.Value, true);
                if (item.BoardLotSelect != val)
                {
                    item.BoardLotSelect = val;
                    // Works like the size selector: the board lot header combo's `SelectedText` is
                    // written into `BoardLot` whenever the box changes.
                    item.BoardLot = BoardLotComboBoxHeaderElement.comboBox.SelectedText;
                    e.RowInfo.InvalidateRow();
                }
            }
            else if (index == _clmnTest.Index)
            {
                string val = e.Value.ToString();
                if (item.Test != val)
                {
                    item.Test = val;
                    e.RowInfo.InvalidateRow();
                }
            }
        }

        private void GrdInstruments_RowFormatting (object sender,
        RowFormattingEventArgs e)
        {
            // The row element is the visual element; its `Data` is the row info used to find the
            // `Account`.
            GridRowElement rowElement = e.RowElement;
            GridViewRowInfo rowInfo = rowElement.Data;

            int row = grdInstruments.Rows.IndexOf(rowInfo);

            // Accounts marked `IsSelected` are painted green, except while the grid itself has the
            // row selected, so that the grid's own selection highlight stays visible.
            if (row >= 0 && row < _results.Count && _results[row].IsSelected &&
            !rowInfo.IsSelected)
            {
                rowElement.ForeColor = Color.Green;
            }
            else
            {
                // The local fore colour is reset in the else branch because Telerik reuses row
                // elements while scrolling. Without this reset, green would carry over to
                // unrelated rows.
                rowElement.ResetValue(VisualElement.ForeColorProperty,
                ValueResetFlags.Local);
            }
        }

        /// <summary>
        /// Cell 2 of the clicked row (Account Number) supplies the account identifier used to open the positions
        /// dialog for the current feed and custodian.
        /// </summary>
        private void grdInstruments_CommandCellClick(object sender, EventArgs e)
        {
            // Command-cell clicks arrive as `GridViewCellEventArgs` typed as `EventArgs`, so the
            // cast gives access to the clicked row.
            var cellArgs = e as GridViewCellEventArgs;

            // The current feed is passed as an `IPortfolioManager` along with the manager's
            // custodian name, and the dialog is shown modally.
            M4.M4Components.ImportDialog.AccountPositions positionsDialog = 
                new M4.M4Components.ImportDialog.AccountPositions(cellArgs.Row.Cells[2].Value.ToString(), _dataFeed as IPortfolioManager, _manager.CustodianName);
            positionsDialog.ShowDialog();
        }

        /// <summary>
        /// The grid row's position is used directly as the index into `_results`.
        /// </summary>
        private int GetRecordIndex(GridViewRowInfo rowInfo)
        {
            return grdInstruments.Rows.IndexOf(rowInfo);
        }

        private Account GetRecord(GridViewRowInfo rowInfo)
        {
            Account account = null;
            int row = GetRecordIndex(rowInfo);
            if (row >= 0 && row < _results.Count)
            {
                // The bounds check runs before the lock, and only the list read happens under
                // `_results`. Out-of-range rows return null.
                lock (_results)
                {
                    account = _results[row];
                }
            }
            return account;
        }

        private void grdInstruments_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Header cells get wrapped text. A header with exactly three child elements (the
            // columns carrying an embedded checkbox) has that checkbox placed top-centre with a
            // 4-pixel left margin, and the cell content is centred. The method then returns, so
            // the data-cell logic below never applies to headers.
            if (e.CellElement is GridHeaderCellElement)
            {
                e.CellElement.TextWrap = true;

                if (e.CellElement.Children.Count == 3)
                {
                    foreach (RadElement element in e.CellElement.Children)
                    {
                        if (element is RadCheckBoxElement)
                        {
                            element.Alignment = ContentAlignment.TopCenter;
                            element.Margin = new Padding(4, 0, 0, 0);
                        }
                    }

                    e.CellElement.Alignment = ContentAlignment.MiddleCenter;
                }
                return;
            }
            // For data cells, only the operator price cell of a row with an operator is coloured.
            // It takes the account's `OperatorColor`, skipping an empty colour and skipping the
            // assignment when the colour is already applied.
            var account = GetRecord(e.Row);
            if (account == null)
                return;
            if (!string.IsNullOrEmpty(account.Operator))
            {
                if (_clmnOperatorPrice != null && e.ColumnIndex == _clmnOperatorPrice.Index)
                {
                    Color color = account.OperatorColor;
                    if (!color.IsEmpty && e.CellElement.ForeColor != color)
                    {
                        e.CellElement.ForeColor = color;
                    }
                }
            }  
        }

        /// <summary>
        /// Save is enabled only when the name has non-whitespace text and at least one account has
        /// `Select` set. `Find` returns null when no account matches.
        /// </summary>
        private void ValidateBtnSave()
        {
            if (!string.IsNullOrWhiteSpace(txtName.Text))
            {
                if (_results.Find(n => n.Select == true) != null)
                {
                    btnSave.Enabled = true;
                }
                else
                    btnSave.Enabled = false;
            }
            else
                btnSave.Enabled = false;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (_dataFeed != null)
            {
                // The login dialog is modal, so the feed lookup below runs only after it closes.
                frmDataFeedLogin login = new frmDataFeedLogin(_dataFeed);

                login.ShowDialog(this);
               // The first Interactive Brokers feed in the manager with Connected status is
               // offered in the feed list. An item is added on each click that finds such a feed.
               IDataFeed connectedFeed = _dataManager.GetFeeds().FirstOrDefault(feed => feed is M4.Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed && feed.Status == FeedStatus.Connected);

                if (connectedFeed != null)
                {
                    cmbFeeds.Items.Add(new RadListDataItem(connectedFeed.FeedKey, connectedFeed));
                }
                // `FeedConnected` runs whether or not the login produced a connected feed.
                FeedConnected();
            }
        }    

        private void btnImport_Click(object sender, EventArgs e)
        {

            // Importing reruns the same refresh that follows a connection attempt, without showing
            // the login dialog.
            FeedConnected();
        }
    }
}
