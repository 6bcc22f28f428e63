/*
 * Runs a symbol search dialog for one data feed and passes the user's checked results back to the
 * caller. The Lookup button builds SymbolSearchOptions from the text boxes and combo boxes, awaits
 * the provider, and stores each hit as a SymbolRow in _results. The grid runs in virtual mode, so
 * it holds no data of its own: CellValueNeeded reads from _results by row index, and
 * CellValuePushed writes checkbox changes back. After every change to the checked rows, the full
 * list of checked symbols is rebuilt and handed to the addSymbols callback. The Connect button
 * opens the feed login and recolors itself by feed status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using M4.Data_Feed.Basics.Helpers;
using M4.Data_Feed.Basics.Interfaces;
using M4.Data_Feed.InteractiveBroker;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Data_Feed.Basics.Forms
{
    [Obfuscation(ApplyToMembers = true, Exclude = true)]
    public partial class SymbolUtilityDialog : RadForm
    {
        /// <summary>
        /// Supplies the feed key, logo, filter choices and the asynchronous search whose results
        /// fill the grid.
        /// </summary>
        private readonly IFindSymbolProvider _findSymbolProvider;
        /// <summary>
        /// Receives the complete current list of checked symbols after each change, not just the
        /// change itself. It is also called with an empty list when a new lookup clears the
        /// results.
        /// </summary>
        private readonly Action<List<PortfolioSymbol>> _addSymbols;
        /// <summary>
        /// Backing store for the virtual grid: grid row i shows _results[i], and grid RowCount is
        /// set to its Count after each change. It also serves as the lock object around Clear and
        /// AddRange.
        /// </summary>
        private readonly List<SymbolRow> _results;
        private IDataFeed _dataFeed;
        /// <summary>
        /// The column objects are kept in fields so the value handlers can match e.ColumnIndex
        /// against each column's Index.
        /// </summary>
        private GridViewCheckBoxColumn _clmnSelect;
        private GridViewTextBoxColumn _clmnDescription;
        private GridViewTextBoxColumn _clmnType;
        private GridViewTextBoxColumn _clmnExchange;
        private GridViewTextBoxColumn _clmnCurrency;
        private GridViewTextBoxColumn _clmnContractID;
        private GridViewTextBoxColumn _clmnSymbol;
        private GridViewTextBoxColumn _clmnTickIncrement;

        //////////////////////////////////////////////////////////////////////
        // constructor 
        public SymbolUtilityDialog(IFindSymbolProvider findSymbolProvider, Action<List<PortfolioSymbol>> addSymbols)
        {
            _findSymbolProvider = findSymbolProvider ?? throw new ArgumentNullException(nameof(findSymbolProvider));
            _addSymbols = addSymbols ?? throw new ArgumentNullException(nameof(addSymbols));
            _results = new List<SymbolRow>();

           // At least one feed of this type must be registered, because indexing element 0 of an
           // empty array throws IndexOutOfRangeException.
           var dataFeeds= frmMain.GInstance.DataManager.GetFeeds().Where(n => n is InteractiveBrokerDataFeed).ToArray();
            _dataFeed = dataFeeds[0];

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            InitializeComponent();
            // Must run after InitializeComponent, because it sets btnConnect.BackColor, and after
            // _dataFeed is assigned, because it reads its Status.
            FeedConnected();
            AddColumns();

            Icon = IconHelper.ProgramIcon;
            // For example, a FeedKey of "ABC" gives the title "ABC Symbol Utility".
            Text = findSymbolProvider.FeedKey + " Symbol Utility";
            picLogo.Image = findSymbolProvider.Logo;

            // populate exchange combobox
            var exchanges = findSymbolProvider.GetAvailableExchanges();
            cmbExchange.Items.AddRange(exchanges);
            // Lookup reads SelectedItem.Text from all three combos, so each provider list is
            // expected to have at least one entry. The first instrument-type entry is treated as
            // the "no type chosen" case at the check before the search.
            cmbExchange.SelectedIndex = 0;

            // populate instrument type combobox
            var instrumentTypes = findSymbolProvider.GetAvailableInstrumentTypes();
            cmbInstrumentType.Items.AddRange(instrumentTypes);
            cmbInstrumentType.SelectedIndex = 0;

            // populate currency combobox
            var currencies = findSymbolProvider.GetAvailableCurrencies();
            cmbCurrency.Items.AddRange(currencies);
            cmbCurrency.SelectedIndex = 0;
        }
        //////////////////////////////////////////////////////////////////////
        // buttons 
        private async void BtnLookup_Click(object sender, EventArgs e)
        {
            // Disabling the button stops a second lookup from starting while this one awaits. The
            // finally block turns it back on, even after an error.
            btnLookup.Enabled = false;
            try
            {
                lock (_results)
                {
                    _results.Clear();
                }

                // Runs after the clear so the callback gets an empty list, which drops all earlier
                // selections. Setting RowCount to 0 empties the grid before the search starts.
                UpdateSelectedSymbols();
                grdInstruments.RowCount = _results.Count;

                // Adjusts the typed symbol's letter case to what this feed expects, keyed by
                // FeedKey.
                var symbol = DataFeedsHelper.ConvertSymbolToFeedCase(_findSymbolProvider.FeedKey, txtSymbolName.Text);
                var instrumentType = cmbInstrumentType.SelectedItem.Text;
                var currency = cmbCurrency.SelectedItem.Text;
                var exchange = cmbExchange.SelectedItem.Text;
                var matchPattern = txtDescription.Text;
                var options = new SymbolSearchOptions()
                {
                    Symbol = symbol,
                    InstrumentType = instrumentType,
                    Currency = currency,
                    Exchange = exchange,
                    MatchPattern = matchPattern,
                };
                // With a symbol, no description and the first instrument-type entry selected, a
                // warning is shown. The search still runs once the message box is closed.
                if (!string.IsNullOrEmpty(symbol) &&
                    string.IsNullOrEmpty(matchPattern) &&
                    instrumentType == cmbInstrumentType.Items[0].Text)
                {
                    RadMessageBox.Show(this, "Please choose an Instrument Type to search by Symbol",
                        "Lookup symbol error:");
                }
                // The await resumes on the UI thread through the WinForms synchronization context,
                // so the grid and controls below are touched on that thread. A null or empty
                // result leaves _results empty.
                var results = await _findSymbolProvider.GetResults(options);
                if (results != null && results.Length > 0)
                {
                    lock (_results)
                    {
                        _results.AddRange(results.Select(x => new SymbolRow(x)));
                    }
                }

                // The user may close the form while the search is pending, so the disposed grid is
                // not touched afterwards.
                if (IsDisposed)
                {
                    return;
                }
                // Setting RowCount makes the grid request cell values for the rows it shows
                // through CellValueNeeded.
                grdInstruments.RowCount = _results.Count;
            }
            catch (Exception exc)
            {
                // Because the handler is async void, an exception not caught here would not return
                // to any caller. Errors from the provider or the case conversion are shown here
                // instead.
                RadMessageBox.Show(this, "An error occured during lookup: " + exc.Message,
                    "Lookup symbol error:");
            }
            finally
            {
                btnLookup.Enabled = true;
            }
        }
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The login dialog is modal, so FeedConnected reads the status the feed has once the
            // dialog closes. Later status changes are not shown until Connect is used again.
            if (_dataFeed != null)
            {
                new frmDataFeedLogin(_dataFeed).ShowDialog(this);
                FeedConnected();
            }
        }
        /// <summary>
        /// The designer gives this button DialogResult.OK. The selections have already reached the
        /// caller through the callback, so OK and Cancel both only close, and Cancel does not undo
        /// anything.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void GrdInstruments_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            var rowIndex = grdInstruments.Rows.IndexOf(e.RowInfo);
            // Rows outside _results get no value, which covers a row count that no longer matches
            // the list.
            if (rowIndex < 0 || rowIndex >= _results.Count)
            {
                return;
            }

            int ncol = e.ColumnIndex;
            if (ncol < 0)
            {
                return;
            }

            var row = _results[rowIndex];
            // The columns are compared by the Index they received from the AddRange order. A
            // column with no match leaves e.Value unset.
            if (ncol == _clmnSelect.Index)
            {
                e.Value = row.IsSelected;
            }
            else if (ncol == _clmnDescription.Index)
            {
                e.Value = row.SymbolInfo.Description;
            }
            else if (ncol == _clmnType.Index)
            {
                e.Value = row.SymbolInfo.Type;
            }
            else if (ncol == _clmnExchange.Index)
            {
                e.Value = row.SymbolInfo.Exchange;
            }
            else if (ncol == _clmnCurrency.Index)
            {
                e.Value = row.SymbolInfo.Currency;
            }
            else if (ncol == _clmnContractID.Index)
            {
                e.Value = row.SymbolInfo.ContractID;
            }
            else if (ncol == _clmnSymbol.Index)
            {
                e.Value = row.SymbolInfo.SymbolName;
            }
            else if (ncol == _clmnTickIncrement.Index)
            {
                e.Value = row.SymbolInfo.TickIncrement;
            }
        }
        private void GrdInstruments_CellValuePushed(object sender, GridViewCellValueEventArgs e)
        {
            var rowIndex = grdInstruments.Rows.IndexOf(e.RowInfo);
            if (rowIndex < 0 || rowIndex >= _results.Count)
            {
                return;
            }

            int ncol = e.ColumnIndex;
            if (ncol < 0)
            {
                return;
            }

            var row = _results[rowIndex];
            if (ncol == _clmnSelect.Index)
            {
                // Equals against a boxed true turns a null or non-boolean value into false.
                var newValue = Equals(e.Value, true);
                // Only a real change repaints the row and notifies the caller, which avoids
                // repeated callbacks for the same value.
                if (row.IsSelected != newValue)
                {
                    row.IsSelected = newValue;
                    e.RowInfo.InvalidateRow();
                    UpdateSelectedSymbols();
                }
            }
        }
        private void GrdInstruments_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            var rowElement = e.RowElement;
            var rowInfo = rowElement.Data;
            var rowIndex = grdInstruments.Rows.IndexOf(rowInfo);
            if (rowIndex >= 0 && rowIndex < _results.Count)
            {
                var row = _results[rowIndex];
                // Rows that are checked but not currently selected in the grid get green text. The
                // row the grid has selected keeps the theme's selection look.
                if (row.IsSelected && !rowInfo.IsSelected)
                {
                    rowElement.ForeColor= System.Drawing.Color.Green;
                    return;
                }
            }
            // Row elements are reused for other data rows while scrolling, so the local ForeColor
            // is reset. Without this, green text would carry over to unchecked rows.
            rowElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
        }
        private void AddColumns()
        {
            _clmnSelect = new GridViewCheckBoxColumn();
            _clmnSelect.HeaderText = "";
            _clmnSelect.Name = "clmnSelect";
            _clmnSelect.Width = 28;
            // The checkbox column is the only editable one, so it is the only column
            // CellValuePushed acts on.
            _clmnSelect.ReadOnly = false;

            _clmnDescription = new GridViewTextBoxColumn();
            _clmnDescription.HeaderText = "Description/Name";
            _clmnDescription.Name = "clmnDescription";
            _clmnDescription.Width = 284;
            _clmnDescription.ReadOnly = true;
            
            _clmnType = new GridViewTextBoxColumn();
            _clmnType.HeaderText = "Type";
            _clmnType.Name = "clmnType";
            _clmnType.Width = 42;
            _clmnType.ReadOnly = true;

            _clmnExchange = new GridViewTextBoxColumn();
            _clmnExchange.HeaderText = "Exchange";
            _clmnExchange.Name = "clmnExchange";
            _clmnExchange.Width = 86;
            _clmnExchange.ReadOnly = true;

            _clmnCurrency = new GridViewTextBoxColumn();
            _clmnCurrency.HeaderText = "Currency";
            _clmnCurrency.Name = "clmnCurrency";
            _clmnCurrency.Width = 57;
            _clmnCurrency.ReadOnly = true;

            _clmnContractID = new GridViewTextBoxColumn();
            _clmnContractID.HeaderText = "Contract ID";
            _clmnContractID.Name = "clmnContractID";
            _clmnContractID.Width = 71;
            _clmnContractID.ReadOnly = true;

            _clmnSymbol = new GridViewTextBoxColumn();
            _clmnSymbol.HeaderText = "Symbol";
            _clmnSymbol.Name = "clmnSymbol";
            _clmnSymbol.Width = 86;
            _clmnSymbol.ReadOnly = true;

            _clmnTickIncrement = new GridViewTextBoxColumn();
            _clmnTickIncrement.HeaderText = "Tick Increment";
            _clmnTickIncrement.Name = "clmnTickIncrement";
            _clmnTickIncrement.Width = 88;
            _clmnTickIncrement.ReadOnly = true;

            // The order here sets each column's Index, which the value handlers rely on:
            // _clmnSelect is 0, _clmnDescription 1, and so on through _clmnTickIncrement at 7.
            grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[]
            {
                _clmnSelect, 
                _clmnDescription, 
                _clmnType, 
                _clmnExchange, 
                _clmnCurrency, 
                _clmnContractID, 
                _clmnSymbol, 
                _clmnTickIncrement, 
            });
        }
        /// <summary>
        /// Rebuilds the list in row order on every call. Each row's PortfolioSymbol is created once
        /// and cached, so the caller receives the same instance for that row each time.
        /// </summary>
        private void UpdateSelectedSymbols()
        {
            var list = new List<PortfolioSymbol>();
            for (int i = 0; i < _results.Count; i++)
            {
                var row = _results[i];
                if (row.IsSelected)
                {
                    var portfolioSymbol = row.PortfolioSymbol;
                    list.Add(portfolioSymbol);
                }
            }
            _addSymbols(list);
        }
        /// <summary>
        /// Handles only Symbol removals. It unchecks every row whose cached PortfolioSymbol equals
        /// the removed object, then refreshes the grid state so the green text goes away. It does
        /// not call the callback.
        /// </summary>
        private void OnCustomPortfoliosChanged(object portfolioObject, Operations operation, List<Tuple<int, InstrumentPanelEntityType>> paths, InstrumentPanelEntityType type)
        {
            // HasBitFlag tests for the Symbol flag, so a type value that combines several flags
            // including Symbol still gets through.
            if (!type.HasBitFlag(InstrumentPanelEntityType.Symbol) || operation != Operations.Remove)
            {
                return;
            }

            for (int i = 0; i < _results.Count; i++)
            {
                var row = _results[i];
                if (row.PortfolioSymbol.Equals(portfolioObject))
                {
                    row.IsSelected = false;
                }
            }

            this.grdInstruments.TableElement.Update(GridUINotifyAction.StateChanged);
        }

        private void FeedConnected()
        {
            // NotConnected and Disconnected show red, Connected shows lime green, and every other
            // status falls to yellow.
            switch (_dataFeed.Status)
            {
                case FeedStatus.NotConnected:
                case FeedStatus.Disconnected:
                    this.btnConnect.BackColor = System.Drawing.Color.Red;
                    break;

                case FeedStatus.Connected:
                    this.btnConnect.BackColor = System.Drawing.Color.LimeGreen;
                    break;

                default:
                    this.btnConnect.BackColor = System.Drawing.Color.Yellow;
                    break;
            }
        }

        /// <summary>
        /// Pairs one search result with its checkbox state and with a PortfolioSymbol that is built
        /// on first use.
        /// </summary>
        private class SymbolRow
        {
            private PortfolioSymbol _portfolioSymbol;

            public bool IsSelected { get; set; }
            public SymbolInfo SymbolInfo { get; set; }
            public PortfolioSymbol PortfolioSymbol
            {
                get
                {
                    // Built on first access and then reused, so Equals comparisons against it from
                    // elsewhere match the same instance.
                    if (_portfolioSymbol == null)
                    {
                        _portfolioSymbol = CreatePortfolioSymbol();
                    }

                    return _portfolioSymbol;
                }
            }

            public SymbolRow(SymbolInfo symbolInfo)
            {
                SymbolInfo = symbolInfo;
            }

            private PortfolioSymbol CreatePortfolioSymbol()
            {
                // The tick increment drives both Decimals and PipFraction through NumberHelper.
                // Name comes from LocalSymbol, while the grid's Symbol column shows SymbolName.
                decimal tickSize = SymbolInfo.TickIncrement;
                int decimals = NumberHelper.GetDecimals(tickSize);
                // PipSize is fixed at 2 for every instrument, whatever its tick increment.
                const int pipSize = 2;
                int pipFraction = NumberHelper.GetPipFraction(decimals);

                // All numeric fields are stored as strings through ToString, which uses the
                // current culture. For decimal values such as the tick size, the decimal separator
                // therefore follows the culture.
                var symbol = new PortfolioSymbol()
                {
                    Name = SymbolInfo.LocalSymbol,
                    Description = SymbolInfo.Description,
                    TickSize = tickSize.ToString(),
                    Decimals = decimals.ToString(),
                    PipSize = pipSize.ToString(),
                    PipFraction = pipFraction.ToString(),
                };
                return symbol;
            }
        }   
    }
}
