/*
 * Shows one grid row per account from a list the caller passes in, and works out for each row the
 * cash its core profile needs at the given last price, the cash deficiency and an FX amount
 * rounded up to the next hundred. Three custom column headers take typed commands that fill
 * currency cash, translated cash and modified values, and UpdatetableWithData recomputes and
 * repaints the rows after each change. The grid is virtual: row i reads its values from
 * _results[i] in CellValueNeeded, so the list and the row count must stay in step. When the
 * Interactive Brokers feed is already connected at construction, active allocation profiles are
 * fetched from the broker and archived ones are read from a local XML file or from a service. Both
 * lists go to a profile manager control that drives building, renaming, merging and deleting
 * profiles. Active changes are pushed back through UpdateAccountsProfilesGroups, and archived
 * changes are written to the file or the server.
 */
using CommonObjects;
using M4.Common;
using M4.Data_Feed;
using M4.Data_Feed.InteractiveBroker;
using M4.FormulasService;
using M4.Properties;
using M4.Trading.Forms.Helpers;
using M4.User_Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.Trading.Forms.TalnetorSD
{
    /// <summary>
    /// Dialog for building allocation profiles from account rows; it edits the account objects it
    /// is given in place rather than copies of them.
    /// </summary>
    public class TalnetorExecutionProfile : RadForm
    {
        /// <summary>
        /// Column fields are kept so CellValueNeeded and ViewCellFormatting can compare a cell's
        /// column index against each column's Index to pick the matching Account property.
        /// </summary>
        private GridViewTextBoxColumn _clmnAccountAlias;
        private GridViewTextBoxColumn _clmnCustodialAccount;
        private GridViewDecimalColumn _clmnCoreProfile;
        private GridViewDecimalColumn _clmnCashNeeded;
        private GridViewDecimalColumn _clmnCashAvailable;
        private GridViewDecimalColumn _clmnCashDelicency;
        private GridViewDecimalColumn _clmnFXToTrade;
        private GridViewDecimalColumn _clmnCurrencyCash;
        private GridViewDecimalColumn _clmnTranslatedCash;
        private GridViewDecimalColumn _clmnModifiedValue;

        private GridViewCommandColumn _clmnDeleteRow;

        /// <summary>
        /// Rows of the grid, by position; the list object is the caller's, so row deletions and
        /// computed fields also change what the caller holds.
        /// </summary>
        List<TalnetorSuitabilityDialog.Account> _results;
        /// <summary>
        /// Searched by the currency-cash header handler to find the cash an account holds in
        /// another currency; never modified here.
        /// </summary>
        List<TalnetorSuitabilityDialog.Account> _resultsOriginal;
        IDataManager _dataManager;
        /// <summary>
        /// Its LastPrice multiplies each account's CoreProfile to give CashNeeded.
        /// </summary>
        LastPriceClass _lastPrice;
        /// <summary>
        /// Symbols whose Last price converts FXToTrade into translated cash; the translated-cash
        /// header handler appends new names here after subscribing them.
        /// </summary>
        List<TalnetorSuitabilityDialog.Symbol> _SymbolsSubscribed;
        /// <summary>
        /// Guards UpdatetableWithData so it does nothing until the constructor has added columns,
        /// set the row count and wired the handlers.
        /// </summary>
        bool isFinishCreated = false;
        /// <summary>
        /// Spin editor owned by the caller; its current Value is copied into lblSymbol on every
        /// table update.
        /// </summary>
        RadSpinEditor _numSymbolLast;
        /// <summary>
        /// These are the profiles active at the broker; they stay null until the feed is connected
        /// and the request is made.
        /// </summary>
        ListOfAllocationProfiles _profiles;
        /// <summary>
        /// Archived profiles, loaded from profiles.xml or from the server depending on
        /// ddlInformation, and replaced as a whole on each load.
        /// </summary>
        ListOfAllocationProfiles _profilessArchived;

        /// <summary>
        /// Folder that holds profiles.xml, the local archive read and rewritten by this form.
        /// </summary>
        private string _pathProfiles = PathConstants.Profiles;

        /// <summary>
        /// Construction order matters: the grid must exist (InitializeComponent) before columns are
        /// added, and columns and RowCount must be set before isFinishCreated allows the first
        /// computation.
        /// </summary>
        public TalnetorExecutionProfile(List<TalnetorSuitabilityDialog.Account> results, LastPriceClass lastPrice, List<TalnetorSuitabilityDialog.Account> resultsOriginal, IDataManager manager, List<TalnetorSuitabilityDialog.Symbol> SymbolsSubscribed, string dataFeed, Image miniLogo, RadSpinEditor numSymbolLast, string currency)
        {
            _results = results;
            _lastPrice = lastPrice;
            _resultsOriginal = resultsOriginal;
            _dataManager = manager;
            _SymbolsSubscribed = SymbolsSubscribed;
            _numSymbolLast = numSymbolLast;
            // Takes the first Interactive Brokers feed among the main form's feeds; indexing the
            // array throws if there is none.
            _dataFeed = frmMain.GInstance.DataManager.GetFeeds().Where(n => n is InteractiveBrokerDataFeed).ToArray()[0];
            _instance = InteractiveBrokerDataFeed.Instance;
            _dataFeedName = dataFeed;
            InitializeComponent();
            AddColumns();
            lblDataFeed.Text = "<html><span style=\"font - size: 8pt\">" + dataFeed + "</span></html>";
            picLogoSymbol.Image = miniLogo;
            updatelblSymbol();
            lblCurrency.Text = "<html><span style=\"font - size: 8pt\">" + currency + "</span></html>";

            // Sets the titles of the manager's two lists, active first and archived second.
            gpaManagerProfiles.TitleText("<html><strong>Active Execution Profiles</strong></html>", "<html><strong>Archived Execution Profiles</strong></html>");

            // CreateCell swaps in the custom header elements; CellValueNeeded supplies every data
            // value because the grid runs in virtual mode.
            grdInstruments.CreateCell += GrdInstruments_CreateCell;
            grdInstruments.CellValueNeeded += GrdInstruments_CellValueNeeded;
            grdInstruments.ColumnCount++;

            grdInstruments.ColumnCount--;

            // In virtual mode the rows hold no data; their count alone decides how many times
            // CellValueNeeded is asked per column.
            grdInstruments.RowCount = _results.Count;
            this.grdInstruments.ViewCellFormatting += GrdInstruments_ViewCellFormatting;

            // These events belong to the header element types, not to instances, and the handlers
            // read the typed text from each type's txtOperator.
            CurrencyCashHeaderElement.CurrencyCashValueChanged += CurrencyCashHeaderElement_CurrencyCashValueChanged;
            TranslatedCashHeaderElement.TranslatedCashValueChanged += TranslatedCashHeaderElement_TranslatedCashValueChanged;
            ModifiedValueHeaderElement.ModifiedValueChanged += ModifiedValueHeaderElement_ModifiedValueChanged;

            isFinishCreated = true;
            UpdatetableWithData();
            // Profiles load only if the feed is connected right now; FeedConnected is private and
            // is called nowhere else in this class.
            FeedConnected();
            // The index is set before the handler is attached, so the initial local selection does
            // not trigger a server fetch.
            ddlInformation.SelectedIndex = 0;
            ddlInformation.SelectedIndexChanged += DdlInformation_SelectedIndexChanged;
            txtName.TextChanged += TxtName_TextChanged;
            this.FormClosing += TalnetorExecutionProfile_FormClosing;

        }

        /// <summary>
        /// Clears the header-driven values on the shared account objects when the form closes so
        /// they do not carry into the next use; CashNeeded, CashDeficiency and FXToTrade are left
        /// as computed.
        /// </summary>
        private void TalnetorExecutionProfile_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (var item in _results)
            {
                item.CurrencyCash = null;
                item.TranslatedCurrencyCash = null;
                item.TranslatedCurrencyCashColor = Color.White;
                item.ModifiedValue = null;

            }
        }

        /// <summary>
        /// Keeps the rename/merge save button usable only while txtName holds non-whitespace text;
        /// the designer starts it disabled.
        /// </summary>
        private void TxtName_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtName.Text))
            {
                btnSave.Enabled = true;
            }
            else
            {
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Replaces the header cells of three columns with custom header elements that carry the
        /// txtOperator input boxes. The match is by column Name, so those names in AddColumns must
        /// stay as they are.
        /// </summary>
        private void GrdInstruments_CreateCell(object sender, GridViewCreateCellEventArgs e)
        {
            if (e.Column == null)
            {
                return;
            }

            if (e.Column.Name == "clmnCurrencyCash" && e.CellType == typeof(GridHeaderCellElement))
            {
                e.CellType = typeof(CurrencyCashHeaderElement);
                return;
            }
            else if (e.Column.Name == "clmnTranslatedCash" && e.CellType == typeof(GridHeaderCellElement))
            {
                e.CellType = typeof(TranslatedCashHeaderElement);
                return;
            }
            else if (e.Column.Name == "clmnModifiedValue" && e.CellType == typeof(GridHeaderCellElement))
            {
                e.CellType = typeof(ModifiedValueHeaderElement);
                return;
            }
        }
        private void updatelblSymbol()
        {
            lblSymbol.Text = _numSymbolLast.Value.ToString();
        }
        /// <summary>
        /// Recomputes every row from CoreProfile, the last price and account cash. Example:
        /// CoreProfile 10 at LastPrice 150 gives CashNeeded 1500. With AccountCash 1000 the
        /// deficiency is 500, shown red, and FXToTrade is 500. With AccountCash 2000 the deficiency
        /// is 500, shown lime, and FXToTrade is 0.
        /// </summary>
        public void UpdatetableWithData()
        {
            if (isFinishCreated == false)
            {
                return;
            }
            // An exception ends the pass at the row where it happens, so rows after it keep their
            // earlier values and no error is shown.
            try
            {
                // The translated-cash header text is an operator followed by a symbol, optionally
                // bracketed: "*[ABC]" becomes "*ABC" once brackets are stripped, and then "ABC"
                // once the first character is dropped.
                string translatedSymbol = null;
                if (TranslatedCashHeaderElement.txtOperator != null)
                {
                    if (!string.IsNullOrWhiteSpace(TranslatedCashHeaderElement.txtOperator.Text?.Replace("[", "").Replace("]", "")))
                    {
                        translatedSymbol = TranslatedCashHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1);
                    }

                }
                for (int i = 0; i < _results.Count; i++)
                {
                    _results[i].CashNeeded = _results[i].CoreProfile * _lastPrice.LastPrice;

                    if (_results[i].AccountCash >= _results[i].CashNeeded)
                    {
                        _results[i].CashDeficiency = _results[i].AccountCash - _results[i].CashNeeded;
                        _results[i].FXToTrade = 0;
                        _results[i].CashDeficiencyColor = Color.Lime;
                    }
                    else
                    {
                        _results[i].CashDeficiency = Math.Abs((double)(_results[i].CashNeeded - _results[i].AccountCash));
                        // Rounds the shortfall up to the next hundred: a deficiency of 1234.5
                        // gives Ceiling(12.345) = 13, so FXToTrade is 1300.
                        _results[i].FXToTrade = (int)Math.Ceiling(_results[i].CashDeficiency.Value / 100) * 100;
                        _results[i].CashDeficiencyColor = Color.Red;
                    }

                    // Translated cash is set only when the typed symbol is in _SymbolsSubscribed;
                    // otherwise the row keeps its previous translated value and color.
                    if (TranslatedCashHeaderElement.txtOperator != null)
                    {
                        var _symbolData = _SymbolsSubscribed.FirstOrDefault(x => x.Name == translatedSymbol);

                        if (_symbolData != null)
                        {
                            // A leading "*" multiplies FXToTrade by the symbol's Last, and any
                            // other leading character divides by it. The result is lime when it is
                            // at least the row's CurrencyCash and red otherwise.
                            if (TranslatedCashHeaderElement.txtOperator.Text.StartsWith("*"))
                            {
                                _results[i].TranslatedCurrencyCash = _results[i].FXToTrade * _symbolData.Last;
                            }
                            else
                            {
                                _results[i].TranslatedCurrencyCash = _results[i].FXToTrade / _symbolData.Last;
                            }

                            _results[i].TranslatedCurrencyCashColor = _results[i].TranslatedCurrencyCash >= _results[i].CurrencyCash ? Color.Lime : Color.Red;
                        }
                    }
                    // Invalidating makes the grid ask CellValueNeeded again and rerun
                    // ViewCellFormatting, so the colors set above appear.
                    grdInstruments.Rows[i].InvalidateRow();
                }
                updatelblSymbol();
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// The position in the Rows collection equals the index in _results, because sorting,
        /// grouping, filtering and adding rows are all disabled in the designer.
        /// </summary>
        int GetRecordIndex(GridViewRowInfo rowInfo)
        {
            var index = grdInstruments.Rows.IndexOf(rowInfo);
            return index;
        }
        /// <summary>
        /// Returns null for a row outside the list, which lets the formatting handler skip it.
        /// </summary>
        TalnetorSuitabilityDialog.Account GetRecord(GridViewRowInfo rowInfo)
        {
            TalnetorSuitabilityDialog.Account r = null;
            int index = GetRecordIndex(rowInfo);
            if (index >= 0 && index < _results.Count)
            {
                lock (_results)
                {
                    r = _results[index];
                }
            }
            return r;
        }
        /// <summary>
        /// Maps the requested column index to the matching Account property for row recordIndex;
        /// the delete column gets no value.
        /// </summary>
        private void GrdInstruments_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {

            var recordIndex = grdInstruments.Rows.IndexOf(e.RowInfo);
            if (recordIndex < 0 || recordIndex > _results.Count)
                return;

            var columnIndex = e.ColumnIndex;
            if (columnIndex < 0)
                return;
            TalnetorSuitabilityDialog.Account account = _results[recordIndex];

            if (columnIndex == _clmnAccountAlias.Index)
            {
                e.Value = account.AccountAlias;
            }
            else if (columnIndex == _clmnCustodialAccount.Index)
            {
                e.Value = account.CustodialAccount;
            }
            else if (columnIndex == _clmnCoreProfile.Index)
            {
                e.Value = account.CoreProfile;
            }
            else if (columnIndex == _clmnCashNeeded.Index)
            {
                e.Value = account.CashNeeded;
            }
            else if (columnIndex == _clmnCashAvailable.Index)
            {
                e.Value = account.AccountCash;
            }
            else if (columnIndex == _clmnCashDelicency.Index)
            {
                e.Value = account.CashDeficiency;
            }
            else if (columnIndex == _clmnFXToTrade.Index)
            {
                e.Value = account.FXToTrade;
            }
            else if (columnIndex == _clmnCurrencyCash.Index)
            {
                e.Value = account.CurrencyCash;
            }
            else if (columnIndex == _clmnTranslatedCash.Index)
            {
                e.Value = account.TranslatedCurrencyCash;
            }
            else if (columnIndex == _clmnModifiedValue.Index)
            {
                e.Value = account.ModifiedValue;
            }
        }
        /// <summary>
        /// Builds the grid columns in display order. The FX To Trade column is named
        /// "clmnCashDelicencyMinus" and the deficiency column "clmnCashDelicencyPlus". Every column
        /// is read-only, so values change only through code and the header commands.
        /// </summary>
        private void AddColumns()
        {
            _clmnAccountAlias = new GridViewTextBoxColumn("clmnAccountAlias");
            _clmnAccountAlias.HeaderText = "Account Alias";
            _clmnAccountAlias.Name = "clmnAccountAlias";
            _clmnAccountAlias.Width = 300;
            _clmnAccountAlias.ReadOnly = true;

            _clmnCustodialAccount = new GridViewTextBoxColumn("clmnCustodialAccount");
            _clmnCustodialAccount.HeaderText = "Custodial Account";
            _clmnCustodialAccount.Name = "clmnCustodialAccount";
            _clmnCustodialAccount.Width = 70;
            _clmnCustodialAccount.ReadOnly = true;

            _clmnCoreProfile = new GridViewDecimalColumn("clmnCoreProfile");
            _clmnCoreProfile.HeaderText = "Core Profile";
            _clmnCoreProfile.Name = "clmnCoreProfile";
            _clmnCoreProfile.Width = 100;
            _clmnCoreProfile.ReadOnly = true;

            _clmnCoreProfile.DecimalPlaces = 2;
            _clmnCoreProfile.ThousandsSeparator = true;

            _clmnCashNeeded = new GridViewDecimalColumn("clmnCashNeeded");
            _clmnCashNeeded.HeaderText = "Cash Needed";
            _clmnCashNeeded.Name = "clmnCashNeeded";
            _clmnCashNeeded.Width = 100;
            _clmnCashNeeded.ReadOnly = true;

            _clmnCashNeeded.DecimalPlaces = 2;
            _clmnCashNeeded.ThousandsSeparator = true;

            _clmnCashAvailable = new GridViewDecimalColumn("clmnCashAvailable");
            _clmnCashAvailable.HeaderText = "Cash Available";
            _clmnCashAvailable.Name = "clmnCashAvailable";
            _clmnCashAvailable.Width = 100;
            _clmnCashAvailable.ReadOnly = true;

            _clmnCashAvailable.DecimalPlaces = 2;
            _clmnCashAvailable.ThousandsSeparator = true;

            _clmnCashDelicency = new GridViewDecimalColumn("clmnCashDelicencyPlus");
            _clmnCashDelicency.HeaderText = "Cash Delicency";
            _clmnCashDelicency.Name = "clmnCashDelicencyPlus";
            _clmnCashDelicency.Width = 100;
            _clmnCashDelicency.ReadOnly = true;

            _clmnCashDelicency.DecimalPlaces = 2;
            _clmnCashDelicency.ThousandsSeparator = true;

            _clmnFXToTrade = new GridViewDecimalColumn("clmnCashDelicencyMinus");
            _clmnFXToTrade.HeaderText = "FX To Trade";
            _clmnFXToTrade.Name = "clmnCashDelicencyMinus";
            _clmnFXToTrade.Width = 100;
            _clmnFXToTrade.ReadOnly = true;

            _clmnFXToTrade.DecimalPlaces = 2;
            _clmnFXToTrade.ThousandsSeparator = true;

            _clmnCurrencyCash = new GridViewDecimalColumn("clmnCurrencyCash");
            _clmnCurrencyCash.HeaderText = "Currency Cash";
            _clmnCurrencyCash.Name = "clmnCurrencyCash";
            _clmnCurrencyCash.Width = 100;
            _clmnCurrencyCash.ReadOnly = true;

            _clmnCurrencyCash.DecimalPlaces = 2;
            _clmnCurrencyCash.ThousandsSeparator = true;

            _clmnTranslatedCash = new GridViewDecimalColumn("clmnTranslatedCash");
            _clmnTranslatedCash.HeaderText = "Translated Cash";
            _clmnTranslatedCash.Name = "clmnTranslatedCash";
            _clmnTranslatedCash.Width = 100;
            _clmnTranslatedCash.ReadOnly = true;

            _clmnTranslatedCash.DecimalPlaces = 2;
            _clmnTranslatedCash.ThousandsSeparator = true;

            _clmnModifiedValue = new GridViewDecimalColumn("clmnModifiedValue");
            _clmnModifiedValue.HeaderText = "Modified Value";
            _clmnModifiedValue.Name = "clmnModifiedValue";
            _clmnModifiedValue.Width = 100;
            _clmnModifiedValue.ReadOnly = true;

            _clmnModifiedValue.DecimalPlaces = 2;
            _clmnModifiedValue.ThousandsSeparator = true;

            // A command column with a delete image; clicking one of its cells removes the account
            // on that row.
            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "clmnDeleteRow";
            _clmnDeleteRow.Name = "clmnDeleteRow";
            _clmnDeleteRow.Image = Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;
            _clmnDeleteRow.ReadOnly = true;

            // The handler does not check the column, and this is the only command column in the
            // grid.
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;

            this.grdInstruments.Columns.AddRange(new GridViewDataColumn[] {
            this._clmnAccountAlias,
              this._clmnCustodialAccount,
              this._clmnCoreProfile,
              this._clmnCashNeeded,
              this._clmnCashAvailable,
              this._clmnCashDelicency,
              this._clmnFXToTrade,
              this._clmnCurrencyCash,
              this._clmnTranslatedCash,
              this._clmnModifiedValue,
                this._clmnDeleteRow});
        }
        /// <summary>
        /// Colors two columns per row: the deficiency cell from CashDeficiencyColor, and the
        /// translated-cash cell from TranslatedCurrencyCashColor. ForeColor is assigned only when
        /// it differs, which avoids redundant property changes on each formatting pass.
        /// </summary>
        private void GrdInstruments_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            TalnetorSuitabilityDialog.Account r = GetRecord(e.Row);

            if (r == null)
            {
                return;
            }

            if (r.CashDeficiency != null)
            {
                if (_clmnCashDelicency != null)
                {
                    if (e.ColumnIndex == _clmnCashDelicency.Index)
                    {
                        var color = r.CashDeficiencyColor;

                        if (!color.IsEmpty)
                        {
                            if (e.CellElement.ForeColor != color)
                                e.CellElement.ForeColor = color;
                        }
                    }
                }
            }
            // The translated-cash color applies only after currency cash has been loaded and is
            // non-zero for the row.
            if (r.CurrencyCash != null)
            {
                if (r.CurrencyCash != 0)
                {
                    if (_clmnTranslatedCash != null)
                    {
                        if (e.ColumnIndex == _clmnTranslatedCash.Index)
                        {
                            var color = r.TranslatedCurrencyCashColor;

                            if (!color.IsEmpty)
                            {
                                if (e.CellElement.ForeColor != color)
                                    e.CellElement.ForeColor = color;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the typed command in the modified-value header to every account when Enter is
        /// pressed; calls from other threads are re-posted to the UI thread first. The first
        /// character is the operator and the rest a number: "*1.5" turns CoreProfile 200 into 300,
        /// and "-20" turns it into 180.
        /// </summary>
        private void ModifiedValueHeaderElement_ModifiedValueChanged(object sender, KeyEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => ModifiedValueHeaderElement_ModifiedValueChanged(sender, e)));
                return;
            }

            if (this.grdInstruments == null)
            {
                return;
            }
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            double number;
            // Text whose remainder is not a number is ignored entirely; an unknown operator leaves
            // values unchanged but the table is still recomputed.
            if (!double.TryParse(ModifiedValueHeaderElement.txtOperator.Text.Trim().Substring(1), out number))
            {
                return;
            }

            if (ModifiedValueHeaderElement.txtOperator.Text.StartsWith("*"))
            {
                foreach (var item in _results)
                {
                    item.ModifiedValue = item.CoreProfile * number;
                }
            }
            else if (ModifiedValueHeaderElement.txtOperator.Text.StartsWith("/"))
            {
                foreach (var item in _results)
                {
                    item.ModifiedValue = item.CoreProfile / number;
                }
            }
            else if (ModifiedValueHeaderElement.txtOperator.Text.StartsWith("+"))
            {
                foreach (var item in _results)
                {
                    item.ModifiedValue = item.CoreProfile + number;
                }
            }
            else if (ModifiedValueHeaderElement.txtOperator.Text.StartsWith("-"))
            {
                foreach (var item in _results)
                {
                    item.ModifiedValue = item.CoreProfile - number;
                }
            }
            UpdatetableWithData();
        }
        /// <summary>
        /// On Enter, checks that the typed symbol starts with "*" or "/" and subscribes it on the
        /// data feed when it is not in the list yet. The new list entry has only its Name set. This
        /// handler does not recompute the table, so translated values change on the next
        /// UpdatetableWithData call.
        /// </summary>
        private void TranslatedCashHeaderElement_TranslatedCashValueChanged(object sender, KeyEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => TranslatedCashHeaderElement_TranslatedCashValueChanged(sender, e)));
                return;
            }

            if (this.grdInstruments == null)
            {
                return;
            }
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            if (TranslatedCashHeaderElement.txtOperator.Text.StartsWith("*") || TranslatedCashHeaderElement.txtOperator.Text.StartsWith("/"))
            {
                var symbol = TranslatedCashHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1);

                if (!_SymbolsSubscribed.Any(x => x.Name == symbol))
                {
                    _dataManager.Subscribe(_dataFeedName, new ManagerSymbol[] { new ManagerSymbol(symbol) });

                    _SymbolsSubscribed.Add(new TalnetorSuitabilityDialog.Symbol() { Name = symbol });
                }


            }
            else
            {
                RadMessageBox.Show("You should add * or / to name of Symbol");

            }

        }
        /// <summary>
        /// On Enter, fills each account's CurrencyCash from the original results. The match needs
        /// an entry whose AccountCCY equals the typed text and whose PortfolioCode contains the
        /// account's portfolio part. An account with no match gets 0, which also switches off
        /// translated-cash coloring for that row.
        /// </summary>
        private void CurrencyCashHeaderElement_CurrencyCashValueChanged(object sender, KeyEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => CurrencyCashHeaderElement_CurrencyCashValueChanged(sender, e)));
                return;
            }

            if (this.grdInstruments == null)
            {
                return;
            }
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            foreach (var item in _results)
            {
                // Takes the text after the first '-': "X-123" gives "123". A PortfolioCode without
                // '-' makes the index 1 lookup throw.
                var portfolio = item.PortfolioCode.Split('-')[1];

                var result = _resultsOriginal.AsParallel().FirstOrDefault(x => x.AccountCCY == CurrencyCashHeaderElement.txtOperator.Text && x.PortfolioCode.Contains(portfolio));

                if (result != null)
                {
                    item.CurrencyCash = result.AccountCash;
                }
                else
                {
                    item.CurrencyCash = 0;
                }
            }

            UpdatetableWithData();

        }
        /// <summary>
        /// Removes the clicked account from the shared list and then shrinks RowCount to match, so
        /// later rows shift up one position and keep matching their list index.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            _results.RemoveAt(e.RowIndex);
            grdInstruments.RowCount = _results.Count;
        }
        private void cmbCurrency_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {

        }

        private void chkbxSymbolLast_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {

        }

        private void numSeconds_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Used only for its Status in FeedConnected.
        /// </summary>
        IDataFeed _dataFeed;
        /// <summary>
        /// Broker connection used to request profiles and to push the full active list after every
        /// change.
        /// </summary>
        InteractiveBrokerDataFeed _instance;
        /// <summary>
        /// Feed name passed to the data manager when subscribing translation symbols.
        /// </summary>
        string _dataFeedName;
        /// <summary>
        /// Loads profiles only in the Connected state; any other status leaves _profiles null, and
        /// the save handlers then create an empty list when needed.
        /// </summary>
        private void FeedConnected()
        {

            switch (_dataFeed.Status)
            {
                case FeedStatus.NotConnected:
                case FeedStatus.Connecting:
                    break;
                case FeedStatus.Connected:
                    AddDataToTable();
                    break;
                case FeedStatus.Disconnected:
                    break;
            }
        }
        /// <summary>
        /// This is async void, so exceptions raised after the await reach the UI synchronization
        /// context, not the caller. If the reply is not a ListOfAllocationProfiles, _profiles keeps
        /// its previous value, or becomes an empty list if it had none.
        /// </summary>
        private async void AddDataToTable()
        {


            object myValues = await _instance.RequestAliasAsync<ListOfAllocationProfiles>(enumEGP.Profiles);
            if (myValues is ListOfAllocationProfiles)
            {
                _profiles = (ListOfAllocationProfiles)myValues;
            }
            else if (_profiles == null)
            {
                _profiles = new ListOfAllocationProfiles();
                _profiles.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();
            }
            // Loads the local archive, then removes archived entries whose name matches an active
            // profile, so a name shows in only one list. Example: 5 archived with 2 active names
            // leaves 3, and the file is rewritten only because the count changed.
            XmlSerializer xSer = null;
            getGroupsandProfilesfromfiles();
            int initialCount = _profilessArchived.AllocationProfile.Count;
            //Compare_active_archived_profiles
            foreach (var profile in _profiles.AllocationProfile)
            {
                var profileArchive = _profilessArchived.AllocationProfile.FirstOrDefault(x => x.name == profile.name);
                if (profileArchive != null)
                    _profilessArchived.AllocationProfile.Remove(profileArchive);

            }
            if (initialCount != _profilessArchived.AllocationProfile.Count)
            {
                // Create a new XmlSerializer instance with the type of the profiles list
                xSer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                // Create a new file stream to write the serialized object to a file
                using (FileStream fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                {
                    // Serialize the object and write it to the file stream
                    xSer.Serialize(fs, _profilessArchived);
                }
            }
            // Hands the manager the grid, the name box, the archive dropdown and DeleteData as its
            // delete callback, and then the two lists to display.
            gpaManagerProfiles.AddVisuals(grdInstruments, txtName, null, ddlInformation, DeleteData);
            gpaManagerProfiles.AddData(_profiles, _profilessArchived);
        }

        /// <summary>
        /// Reads profiles.xml into _profilessArchived, or starts an empty archive when the file is
        /// absent; it never writes the file. A deserialization error propagates to the caller.
        /// </summary>
        private void getGroupsandProfilesfromfiles()
        {
            XmlSerializer xmlSer = new XmlSerializer(typeof(ListOfAllocationProfiles));
            if (File.Exists(Path.Combine(_pathProfiles, "profiles.xml")))
            {
                using (FileStream fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.OpenOrCreate))
                {
                    _profilessArchived = (ListOfAllocationProfiles)xmlSer.Deserialize(fs);
                }
            }
            else
            {
                _profilessArchived = new ListOfAllocationProfiles();
                _profilessArchived.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();
            }
        }

        /// <summary>
        /// Deletes the selected profile. An active selection is checked first and is removed from
        /// the broker's list through a full update. Otherwise the selected archived profile is
        /// removed and the archive is saved to the file or to the server, depending on
        /// ddlInformation. When nothing is selected, nothing happens.
        /// </summary>
        private void DeleteData()
        {
            if (gpaManagerProfiles.SelectedItem() != "")
            {
                _profiles.AllocationProfile.Remove(_profiles.AllocationProfile.Find(n => n.name == gpaManagerProfiles.SelectedItem()));

                _instance.UpdateAccountsProfilesGroups(_profiles);
                gpaManagerProfiles.AddData(_profiles, _profilessArchived);
            }
            else
            {
                if (gpaManagerProfiles.SelectedArchivedItem() != "")
                {
                    _profilessArchived.AllocationProfile.Remove(_profilessArchived.AllocationProfile.Find(n => n.name == gpaManagerProfiles.SelectedArchivedItem()));
                    if (ddlInformation.SelectedItem.Index == 0)
                    {
                        // Create a new XmlSerializer instance with the type of the profiles list
                        XmlSerializer xSer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                        // Create a new file stream to write the serialized object to a file
                        using (FileStream fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                        {
                            // Serialize the object and write it to the file stream
                            xSer.Serialize(fs, _profilessArchived);
                        }
                    }
                    else if (ddlInformation.SelectedItem.Index == 1)
                    {
                        // The archive is serialized into memory and sent as bytes. A non-empty
                        // string from the service is treated as an error message and shown.
                        byte[] ByteArrayContent = null;

                        using (MemoryStream ms = new MemoryStream())
                        {
                            try
                            {
                                XmlSerializer xSer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                                xSer.Serialize(ms, _profilessArchived);
                            }
                            catch (Exception ex)
                            {
                            }
                            ms.Position = 0;
                            ByteArrayContent = new byte[ms.Length];
                            ms.Read(ByteArrayContent, 0, (int)ms.Length);

                            using (Service srv = new Service())
                            {
                                string FormulasService_data = srv.SaveIBGroupsOrProfiles(frmMain.GInstance.UserDataBaseName, ByteArrayContent, true);
                                if (FormulasService_data != "")
                                {
                                    RadMessageBox.Show(FormulasService_data, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                                }
                            }

                        }

                    }
                    gpaManagerProfiles.AddData(_profiles, _profilessArchived);
                }
            }
        }

        /// <summary>
        /// Switches the archived list between the server copy at index 1 and the local file at
        /// index 0; the active list is not changed. A null reply from the server gives an empty
        /// archive.
        /// </summary>
        private void DdlInformation_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (ddlInformation.SelectedIndex == 1)
            {
                byte[] FormulasService_data = null;
                using (Service srv = new Service())
                {
                    FormulasService_data = srv.GetIBPortfolios(frmMain.GInstance.UserDataBaseName);
                }
                if (FormulasService_data != null)
                {
                    using (MemoryStream ms = new MemoryStream(FormulasService_data))
                    {
                        ms.Position = 0;

                        XmlSerializer xSer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                        _profilessArchived = (ListOfAllocationProfiles)xSer.Deserialize(ms);


                    }
                }
                else
                {
                    _profilessArchived = new ListOfAllocationProfiles();
                    _profilessArchived.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();
                }
                gpaManagerProfiles.AddData(_profiles, _profilessArchived);
            }
            else
            {
                getGroupsandProfilesfromfiles();
                gpaManagerProfiles.AddData(_profiles, _profilessArchived);

            }
        }

        /// <summary>
        /// Builds a new type 3 profile from every grid row using the top-right name box and pushes
        /// the whole active list to the broker. A blank name does nothing, and a name already in
        /// the active list is rejected.
        /// </summary>
        private void btnSaveTalnetor_Click(object sender, EventArgs e)
        {
            if (_profiles != null && _profiles.AllocationProfile.Any(x => x.name == this.txtTalnetorProfileName.Text))
            {
                RadMessageBox.Show("a profile with this name already exists", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            var localResults = _results;

            if (!string.IsNullOrWhiteSpace(txtTalnetorProfileName.Text))
            {
                if (_profiles == null)
                {
                    _profiles = new ListOfAllocationProfiles();
                    _profiles.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();

                }

                ListOfAllocationProfilesAllocationProfile m4Profile = new ListOfAllocationProfilesAllocationProfile();
                m4Profile.type = Convert.ToByte(3);
                m4Profile.name = txtTalnetorProfileName.Text.Trim();
                m4Profile.ListOfAllocations = new ListOfAllocationProfilesAllocationProfileListOfAllocations();
                m4Profile.ListOfAllocations.Allocation = new List<ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation>();
                m4Profile.ListOfAllocations.varName = "listOfAllocations";
                foreach (var account in localResults)
                {
                    // The amount per account depends on cmbTypeOfProfile: index 0 takes the
                    // absolute CoreProfile, index 1 takes FXToTrade as is, and index 2 takes the
                    // absolute ModifiedValue. A CoreProfile of -25 is saved as 25.
                    m4Profile.ListOfAllocations.Allocation.Add(
                       new ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation(account.CustodialAccount,
                            cmbTypeOfProfile.SelectedIndex == 0 ? Math.Abs(Convert.ToDecimal(account.CoreProfile)) : (cmbTypeOfProfile.SelectedIndex == 1 ? Convert.ToDecimal(account.FXToTrade) : Math.Abs(Convert.ToDecimal(account.ModifiedValue)))));

                }

                _profiles.AllocationProfile.Add(m4Profile);
                _instance.UpdateAccountsProfilesGroups(_profiles);
                gpaManagerProfiles.AddData(_profiles, _profilessArchived);
            }
        }

        private void btnDeleteProfileTalnetor_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Has two modes. With Merge checked and profiles marked for merging in the manager, it
        /// builds one new profile from them. Otherwise it renames the selected active or archived
        /// profile to the text in txtName.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var localResults = _results;
            List<ListOfAllocationProfilesAllocationProfile> allmergeAccounts = gpaManagerProfiles.AllMergeAccounts();
            if (allmergeAccounts.Count > 0 && chkbxMerge.Checked)
            {
                // Only type 3 profiles can be merged; this is the same type that
                // btnSaveTalnetor_Click and the merge path give to new profiles.
                if (allmergeAccounts.Any(x => x.type != 3))
                {
                    RadMessageBox.Show("The chosen profiles cannot be merged due to non-Unit format", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
                else
                {
                    if (allmergeAccounts.Any(x => x.name == txtName.Text))
                    {
                        RadMessageBox.Show("The name should be unique", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else
                    {

                        ListOfAllocationProfilesAllocationProfile m4Profile = new ListOfAllocationProfilesAllocationProfile();
                        m4Profile.type = 3;
                        m4Profile.name = txtName.Text.Trim();
                        m4Profile.ListOfAllocations = new ListOfAllocationProfilesAllocationProfileListOfAllocations();
                        m4Profile.ListOfAllocations.Allocation = new List<ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation>();
                        List<SameAccount> sameAccounts = new List<SameAccount>();

                        int i = 0;

                        // For each profile, looks for each account in the profiles after it and
                        // removes matches there, so each account is handled once. Example:
                        // A{acct1:10, acct2:5} and B{acct1:20}. acct1 is found in B, so the dialog
                        // offers B:20 and A:10. acct2 goes in unchanged, and B contributes nothing
                        // more.
                        foreach (var item in allmergeAccounts)
                        {
                            i++;
                            foreach (var account in item.ListOfAllocations.Allocation)
                            {
                                sameAccounts.Clear();
                                // i was already incremented, so j starts at the profile after the
                                // current one.
                                for (int j = i; j < allmergeAccounts.Count; j++)
                                {
                                    var allocation = allmergeAccounts[j].ListOfAllocations.Allocation.FirstOrDefault(x => x.acct == account.acct);

                                    if (allocation != null)
                                    {
                                        sameAccounts.Add(new SameAccount() { Profile = allmergeAccounts[j].name, Account = allocation.amount });
                                        // This changes the allocation lists of the profiles
                                        // returned by AllMergeAccounts.
                                        allmergeAccounts[j].ListOfAllocations.Allocation.Remove(allocation);
                                    }
                                }
                                if (sameAccounts.Count > 0)
                                {

                                    sameAccounts.Add(new SameAccount() { Profile = item.name, Account = account.amount });

                                    using (var frm = new M4.Trading.Forms.Helpers.SameAccounts(sameAccounts, account.acct))
                                    {
                                        // The chosen amount overwrites the allocation object
                                        // itself; cancelling, or choosing a value of 0 or less,
                                        // leaves that account out of the merged profile.
                                        if (frm.ShowDialog().IsOk())
                                        {
                                            if (frm.Value > 0)
                                            {
                                                account.amount = frm.Value;
                                                m4Profile.ListOfAllocations.Allocation.Add(account);

                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    m4Profile.ListOfAllocations.Allocation.Add(account);

                                }
                            }
                        }
                        _profiles.AllocationProfile.Add(m4Profile);
                        _instance.UpdateAccountsProfilesGroups(_profiles);
                        gpaManagerProfiles.AddData(_profiles, _profilessArchived);
                    }
                }

            }
            else
            {
                if (_profiles == null)
                {
                    _profiles = new ListOfAllocationProfiles();
                    _profiles.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();

                }
                // Renaming an active profile is rejected if the new name exists in the archive.
                // Another active profile with that name is removed, so the renamed one replaces
                // it. Example: renaming "A" to "B" while "B" is active drops the old "B".
                if (gpaManagerProfiles.SelectedItem() != "")
                {
                    var item = _profilessArchived.AllocationProfile.FirstOrDefault(t => t.name == txtName.Text);
                    if (item != null)
                    {
                        RadMessageBox.Show("a profile with this name already exists");
                        return;
                    }
                    var itemActive = _profiles.AllocationProfile.FirstOrDefault(t => t.name == txtName.Text && t.name != gpaManagerProfiles.SelectedItem());
                    if (itemActive != null)
                        _profiles.AllocationProfile.Remove(itemActive);
                    _profiles.AllocationProfile.FirstOrDefault(x => x.name == gpaManagerProfiles.SelectedItem()).name = txtName.Text;
                    _instance.UpdateAccountsProfilesGroups(_profiles);
                    gpaManagerProfiles.AddData(_profiles, _profilessArchived);
                }
                else
                {
                    // Same rule for the archive: the new name must not be active, and another
                    // archived profile with that name is dropped before the rename.
                    if (gpaManagerProfiles.SelectedArchivedItem() != "")
                    {
                        var itemActive = _profiles.AllocationProfile.FirstOrDefault(t => t.name == txtName.Text);
                        if (itemActive != null)
                        {
                            RadMessageBox.Show("a profile with this name already exists");
                            return;
                        }
                        var item = _profilessArchived.AllocationProfile.FirstOrDefault(t => t.name == txtName.Text && t.name != gpaManagerProfiles.SelectedArchivedItem());
                        if (item != null)
                            _profilessArchived.AllocationProfile.Remove(item);
                        _profilessArchived.AllocationProfile.FirstOrDefault(x => x.name == gpaManagerProfiles.SelectedArchivedItem()).name = txtName.Text;

                        // Index 0 writes the local profiles.xml; index 1 sends the serialized
                        // archive to the server.
                        if (ddlInformation.SelectedItem.Index == 0)
                        {
                            // Create a new XmlSerializer instance with the type of the profiles list
                            XmlSerializer xSer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                            // Create a new file stream to write the serialized object to a file
                            using (FileStream fs = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                            {
                                // Serialize the object and write it to the file stream
                                xSer.Serialize(fs, _profilessArchived);
                            }
                        }
                        else if (ddlInformation.SelectedItem.Index == 1)
                        {
                            byte[] ByteArrayContent = null;

                            using (MemoryStream ms = new MemoryStream())
                            {
                                try
                                {
                                    XmlSerializer xSer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                                    xSer.Serialize(ms, _profilessArchived);
                                }
                                catch (Exception ex)
                                {
                                }
                                ms.Position = 0;
                                ByteArrayContent = new byte[ms.Length];
                                ms.Read(ByteArrayContent, 0, (int)ms.Length);

                                using (Service srv = new Service())
                                {
                                    string FormulasService_data = srv.SaveIBGroupsOrProfiles(frmMain.GInstance.UserDataBaseName, ByteArrayContent, true);
                                    if (FormulasService_data != "")
                                    {
                                        RadMessageBox.Show(FormulasService_data, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Container for designer components, disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TalnetorProfilesAccountsManager gpaManagerProfiles;
        /// <summary>
        /// Item order decides the saved amount in btnSaveTalnetor_Click: 0 Core Profile, 1 Cash
        /// Deficiency, which saves FXToTrade, and 2 Modified Profile.
        /// </summary>
        private RadDropDownList cmbTypeOfProfile;
        private RadTextBox txtTalnetorProfileName;
        private RadButton btnSaveTalnetor;
        private RadButton btnDeleteProfileTalnetor;
        private RadGridView grdInstruments;
        private RadLabel lblSymbol;
        private PictureBox picLogoSymbol;
        private RadLabel radLabel3;
        /// <summary>
        /// Index 0 is the local archive file and index 1 the server archive; several handlers
        /// branch on this index.
        /// </summary>
        private RadDropDownList ddlInformation;
        private RadCheckBox chkbxMerge;
        private RadButton btnSave;
        private RadTextBox txtName;
        private RadLabel lblDataFeed;
        private RadLabel lblCurrency;

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            RadListDataItem radListDataItem1 = new RadListDataItem();
            RadListDataItem radListDataItem2 = new RadListDataItem();
            RadListDataItem radListDataItem3 = new RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TalnetorExecutionProfile));
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            RadListDataItem radListDataItem4 = new RadListDataItem();
            RadListDataItem radListDataItem5 = new RadListDataItem();
            this.gpaManagerProfiles = new TalnetorProfilesAccountsManager();
            this.cmbTypeOfProfile = new RadDropDownList();
            this.txtTalnetorProfileName = new RadTextBox();
            this.btnSaveTalnetor = new RadButton();
            this.btnDeleteProfileTalnetor = new RadButton();
            this.grdInstruments = new RadGridView();
            this.lblCurrency = new RadLabel();
            this.lblSymbol = new RadLabel();
            this.lblDataFeed = new RadLabel();
            this.picLogoSymbol = new PictureBox();
            this.radLabel3 = new RadLabel();
            this.ddlInformation = new RadDropDownList();
            this.chkbxMerge = new RadCheckBox();
            this.btnSave = new RadButton();
            this.txtName = new RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTypeOfProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTalnetorProfileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTalnetor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteProfileTalnetor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataFeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxMerge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gpaManagerProfiles
            // 
            this.gpaManagerProfiles.Location = new Point(28, 96);
            this.gpaManagerProfiles.Name = "gpaManagerProfiles";
            this.gpaManagerProfiles.SelectProfile = null;
            this.gpaManagerProfiles.Size = new Size(478, 516);
            this.gpaManagerProfiles.TabIndex = 0;
            // 
            // cmbTypeOfProfile
            // 
            this.cmbTypeOfProfile.AutoSize = false;
            this.cmbTypeOfProfile.DropDownStyle = RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Core Profile";
            radListDataItem2.Text = "Cash Deficiency";
            radListDataItem3.Text = "Modified Profile";
            this.cmbTypeOfProfile.Items.Add(radListDataItem1);
            this.cmbTypeOfProfile.Items.Add(radListDataItem2);
            this.cmbTypeOfProfile.Items.Add(radListDataItem3);
            this.cmbTypeOfProfile.Location = new Point(996, 14);
            this.cmbTypeOfProfile.Name = "cmbTypeOfProfile";
            this.cmbTypeOfProfile.NullText = "All Currencies";
            this.cmbTypeOfProfile.Size = new Size(144, 24);
            this.cmbTypeOfProfile.TabIndex = 21;
            this.cmbTypeOfProfile.ThemeName = "VisualStudio2012Dark";
            // 
            // txtTalnetorProfileName
            // 
            this.txtTalnetorProfileName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtTalnetorProfileName.Location = new Point(1146, 12);
            this.txtTalnetorProfileName.Name = "txtTalnetorProfileName";
            this.txtTalnetorProfileName.Size = new Size(331, 20);
            this.txtTalnetorProfileName.TabIndex = 22;
            this.txtTalnetorProfileName.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSaveTalnetor
            // 
            this.btnSaveTalnetor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSaveTalnetor.DisplayStyle = DisplayStyle.Image;
            this.btnSaveTalnetor.Image = ((Image)(resources.GetObject("btnSaveTalnetor.Image")));
            this.btnSaveTalnetor.ImageAlignment = ContentAlignment.MiddleCenter;
            this.btnSaveTalnetor.Location = new Point(1483, 14);
            this.btnSaveTalnetor.Name = "btnSaveTalnetor";
            this.btnSaveTalnetor.Size = new Size(32, 23);
            this.btnSaveTalnetor.TabIndex = 23;
            this.btnSaveTalnetor.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSaveTalnetor.ThemeName = "VisualStudio2012Dark";
            this.btnSaveTalnetor.Click += new EventHandler(this.btnSaveTalnetor_Click);
            // 
            // btnDeleteProfileTalnetor
            // 
            this.btnDeleteProfileTalnetor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDeleteProfileTalnetor.DisplayStyle = DisplayStyle.Image;
            this.btnDeleteProfileTalnetor.Image = ((Image)(resources.GetObject("btnDeleteProfileTalnetor.Image")));
            this.btnDeleteProfileTalnetor.ImageAlignment = ContentAlignment.MiddleCenter;
            this.btnDeleteProfileTalnetor.Location = new Point(1521, 14);
            this.btnDeleteProfileTalnetor.Name = "btnDeleteProfileTalnetor";
            this.btnDeleteProfileTalnetor.Size = new Size(32, 23);
            this.btnDeleteProfileTalnetor.TabIndex = 24;
            this.btnDeleteProfileTalnetor.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnDeleteProfileTalnetor.ThemeName = "VisualStudio2012Dark";
            this.btnDeleteProfileTalnetor.Click += new EventHandler(this.btnDeleteProfileTalnetor_Click);
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.grdInstruments.Location = new Point(550, 96);
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.EnableSorting = false;
            this.grdInstruments.MasterTemplate.ShowFilteringRow = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new Size(1003, 295);
            this.grdInstruments.TabIndex = 25;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.VirtualMode = true;
            // 
            // lblCurrency
            // 
            this.lblCurrency.Location = new Point(427, 17);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new Size(51, 18);
            this.lblCurrency.TabIndex = 50;
            this.lblCurrency.Text = "Currency";
            this.lblCurrency.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSymbol
            // 
            this.lblSymbol.Location = new Point(358, 17);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new Size(63, 18);
            this.lblSymbol.TabIndex = 47;
            this.lblSymbol.Text = "SymbolLast";
            this.lblSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // lblDataFeed
            // 
            this.lblDataFeed.Location = new Point(165, 20);
            this.lblDataFeed.Name = "lblDataFeed";
            this.lblDataFeed.Size = new Size(48, 17);
            this.lblDataFeed.TabIndex = 46;
            this.lblDataFeed.Text = "<html><span style=\"font-size: 8pt\">DataFeed</span></html>";
            this.lblDataFeed.ThemeName = "VisualStudio2012Dark";
            // 
            // picLogoSymbol
            // 
            this.picLogoSymbol.Location = new Point(227, 14);
            this.picLogoSymbol.Name = "picLogoSymbol";
            this.picLogoSymbol.Size = new Size(125, 24);
            this.picLogoSymbol.TabIndex = 44;
            this.picLogoSymbol.TabStop = false;
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.radLabel3.Location = new Point(183, 73);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new Size(39, 18);
            this.radLabel3.TabIndex = 58;
            this.radLabel3.Text = "Merge";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // ddlInformation
            // 
            this.ddlInformation.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ddlInformation.AutoSize = false;
            this.ddlInformation.DropDownStyle = RadDropDownStyle.DropDownList;
            radListDataItem4.Text = "Local Archive";
            radListDataItem5.Text = "Server Archive ";
            this.ddlInformation.Items.Add(radListDataItem4);
            this.ddlInformation.Items.Add(radListDataItem5);
            this.ddlInformation.Location = new Point(28, 66);
            this.ddlInformation.Name = "ddlInformation";
            this.ddlInformation.NullText = "All Currencies";
            this.ddlInformation.Size = new Size(120, 24);
            this.ddlInformation.TabIndex = 56;
            this.ddlInformation.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxMerge
            // 
            this.chkbxMerge.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkbxMerge.Location = new Point(165, 72);
            this.chkbxMerge.Name = "chkbxMerge";
            this.chkbxMerge.Size = new Size(15, 15);
            this.chkbxMerge.TabIndex = 57;
            this.chkbxMerge.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSave.DisplayStyle = DisplayStyle.Image;
            this.btnSave.Enabled = false;
            this.btnSave.Image = ((Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlignment = ContentAlignment.MiddleCenter;
            this.btnSave.Location = new Point(484, 68);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(32, 23);
            this.btnSave.TabIndex = 55;
            this.btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // txtName
            // 
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtName.Location = new Point(228, 66);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(250, 20);
            this.txtName.TabIndex = 54;
            this.txtName.ThemeName = "VisualStudio2012Dark";
            // 
            // TalnetorExecutionProfile
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1601, 695);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.ddlInformation);
            this.Controls.Add(this.chkbxMerge);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblCurrency);
            this.Controls.Add(this.lblSymbol);
            this.Controls.Add(this.lblDataFeed);
            this.Controls.Add(this.picLogoSymbol);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.btnDeleteProfileTalnetor);
            this.Controls.Add(this.btnSaveTalnetor);
            this.Controls.Add(this.txtTalnetorProfileName);
            this.Controls.Add(this.cmbTypeOfProfile);
            this.Controls.Add(this.gpaManagerProfiles);
            this.Name = "TalnetorExecutionProfile";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "TalnetorExecutionProfile";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.cmbTypeOfProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTalnetorProfileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTalnetor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteProfileTalnetor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataFeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddlInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxMerge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
