/*
 * Loads one account's positions from a portfolio manager into a grid and lets the user link each
 * position to an instrument (by RIC) and an ST exchange, then saves those links through
 * FormulasService. A constructor first loads the instrument and exchange lists, because AddColumns
 * binds the two combo columns to them. It then calls AddData, which fetches positions, builds
 * Account rows, sends their symbols to the service and copies any stored links back onto the rows.
 * The grid runs in virtual mode: CellValueNeeded reads cells from _results by position, and
 * CellValuePushed writes the two combo edits back. btnSave_Click turns every linked row into a
 * SymbolData record and sends the list to SaveSymbol.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using M4.FormulasService;
using M4.Portfolio_Managers.Interfaces;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using M4.Data_Feed.InteractiveBroker;
using M4.Data_Feed.Talnetor;
using M4.Trading.Base.Entries;
using Talnetor.Api.Models;
using System.Runtime.InteropServices;


namespace M4.M4Components.ImportDialog
{
    public partial class AccountPositions : RadForm
    {
        /// <summary>
        /// One grid row. The text fields are for display only. RIC and STExchange hold ids that the
        /// combo columns edit, and -1 means no link. Each setter returns early when the value is
        /// unchanged, so PropertyChanged is raised only for real changes.
        /// </summary>
        private class Account : INotifyPropertyChanged
        {
            #region Fields

            private string _symbol;
            private string _quantity;
            private string _cost;
            private string _name;
            private string _ISIN;
            private string _CUSIP;
            private string _exchange;
            private string _currency;
            /// <summary>
            /// Holds an Instrument.Id, not RIC text, because the RIC combo column's value member is
            /// Id.
            /// </summary>
            private int _RIC;
            /// <summary>
            /// Holds an STExchange.Id, matching the ST Exchange combo column's value member.
            /// </summary>
            private int _STExchange;
            
            #endregion

            #region Properties

            /// <summary>
            /// Gets or sets the symbol of the position.
            /// </summary>
            public string Symbol
            {
                get
                {
                    return _symbol;
                }
                set
                {
                    if (object.Equals(Symbol, value))
                    {
                        return;
                    }

                    _symbol = value;
                    this.OnPropertyChanged("Symbol");
                }
            }

            /// <summary>
            /// Gets or sets the quantity of the position.
            /// </summary>
            public string Quantity
            {
                get
                {
                    return _quantity;
                }
                set
                {
                    if (object.Equals(Quantity, value))
                    {
                        return;
                    }

                    _quantity = value;
                    this.OnPropertyChanged("Quantity");
                }
            }

            /// <summary>
            /// Gets or sets the cost of the position.
            /// </summary>
            public string Cost
            {
                get
                {
                    return _cost;
                }
                set
                {
                    if (object.Equals(Cost, value))
                    {
                        return;
                    }

                    _cost = value;
                    this.OnPropertyChanged("Cost");
                }
            }

            /// <summary>
            /// Gets or sets the description of the position.
            /// </summary>
            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    if (object.Equals(Name, value))
                    {
                        return;
                    }

                    _name = value;
                    this.OnPropertyChanged("Name");
                }
            }

            /// <summary>
            /// Gets or sets the ISIN.
            /// </summary>
            public string ISIN
            {
                get
                {
                    return _ISIN;
                }
                set
                {
                    if (object.Equals(ISIN, value))
                    {
                        return;
                    }

                    _ISIN = value;
                    this.OnPropertyChanged("ISIN");
                }
            }

            /// <summary>
            /// Gets or sets the CUSIP.
            /// </summary>
            public string CUSIP
            {
                get
                {
                    return _CUSIP;
                }
                set
                {
                    if (object.Equals(CUSIP, value))
                    {
                        return;
                    }

                    _CUSIP = value;
                    this.OnPropertyChanged("CUSIP");
                }
            }

            /// <summary>
            /// Gets or sets the exchange code.
            /// </summary>
            public string Exchange
            {
                get
                {
                    return _exchange;
                }
                set
                {
                    if (object.Equals(Exchange, value))
                    {
                        return;
                    }

                    _exchange = value;
                    this.OnPropertyChanged("Exchange");
                }
            }

            /// <summary>
            /// Gets or sets the currency.
            /// </summary>
            public string Currency
            {
                get
                {
                    return _currency;
                }
                set
                {
                    if (object.Equals(Currency, value))
                    {
                        return;
                    }

                    _currency = value;
                    this.OnPropertyChanged("Currency");
                }
            }
            
            public int RIC
            {
                get
                {
                    return _RIC;
                }
                set
                {
                    // object.Equals boxes both ints and compares their values, so assigning the
                    // same id raises no event.
                    if (object.Equals(RIC, value))
                    {
                        return;
                    }

                    _RIC = value;
                    this.OnPropertyChanged("RIC");
                }
            }

            public int STExchange
            {
                get
                {
                    return _STExchange;
                }
                set
                {
                    if (object.Equals(STExchange, value))
                    {
                        return;
                    }

                    _STExchange = value;
                    this.OnPropertyChanged("STExchange");
                }
            }

            /// <summary>
            /// Stays -1 unless AddData finds a stored record for this row, in which case it takes
            /// that record's SymbolDataId. btnSave_Click sends it back unchanged.
            /// </summary>
            public int SymbolId { get; set; } = -1;

            #endregion
            
            #region Constructor
            /// <summary>
            /// Every setter runs here. The string defaults are empty rather than null, and the id
            /// defaults are -1, so a position added without enrichment still shows blank cells and
            /// counts as unlinked. No handler is attached yet, so the events raised here reach no
            /// one.
            /// </summary>
            public Account(string Symbol = "", string Quantity = "", string Cost = "", string Name = "", string ISIN = "", string CUSIP = "", string Exchange = "", string Currency = "", int RIC = -1, int STExchange = -1)
            {
                this.Symbol = Symbol;
                this.Quantity = Quantity;
                this.Cost = Cost;
                this.Name = Name;
                this.ISIN = ISIN;
                this.CUSIP = CUSIP;
                this.Exchange = Exchange;
                this.Currency = Currency;
                this.RIC = RIC;
                this.STExchange = STExchange;
            }
            #endregion

            #region INotifyPropertyChanged Implementation

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Raises the event only when a handler is attached. The name passed is the property
            /// name the setter used.
            /// </summary>
            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
            }

            #endregion
        }

        /// <summary>
        /// Record exchanged with the service in both directions. GetRICsAndSTExchages returns a
        /// list of these, and btnSave_Click builds and sends them. CustodianSymbol and ConId joined
        /// with '_' form the Account.Symbol used to match rows.
        /// </summary>
        public class SymbolData
        {
            // <summary>
		    // Gets or sets the id of the instrument.
	        // </summary>
	        public int InstrumentId { get; set; }
            /// <summary>
            /// Gets or sets the id of the SymbolData.
            /// </summary>
            public int SymbolDataId { get; set; } = -1;
            /// <summary>
		    /// Gets or sets the RIC.
		    // </summary>
		  	public string RIC { get; set; }
            /// <summary>
            /// Gets or sets the name of the instrument.
            /// </summary>
            public string Name { get; set; }
            /// <summary>
		    /// Gets or sets the country ISO2 code.
		    // </summary>
		  	public string CountryISO2Code { get; set; }
            /// <summary>
		    /// Gets or sets the Code MIC.
		    // </summary>
		  	public string CodeMic { get; set; }
            /// <summary>
            /// Gets or sets the id of the Custodian.
            // </summary>
            public int CustodianId { get; set; }
            /// <summary>
            /// Gets or sets the Symbol of the Custodian.
            // </summary>
            public string CustodianSymbol { get; set; }
            /// <summary>
            /// Gets or sets the ConId of the Custodian.
            // </summary>
            public string ConId { get; set; }
            /// <summary>
            /// Gets or sets the Custodian's Currency.
            // </summary>
            public string Currency { get; set; }
            /// <summary>
            /// Gets or sets the Propert2.
            // </summary>
            public string Propert2 { get; set; }
            /// <summary>
            /// Gets or sets the Propert3.
            // </summary>
            public string Propert3 { get; set; }
            /// <summary>
            /// Gets or sets the Propert4.
            // </summary>
            public string Propert4 { get; set; }
            /// <summary>
            /// Gets or sets the Propert5.
            // </summary>
            public string Propert5 { get; set; }
        }

        /// <summary>
        /// Kept as fields so the virtual-mode handlers can compare e.ColumnIndex against each
        /// column's Index.
        /// </summary>
        private GridViewTextBoxColumn _clmnSymbol;
        private GridViewTextBoxColumn _clmnName;
        private GridViewTextBoxColumn _clmnQuantity;
        private GridViewTextBoxColumn _clmnCost;
        private GridViewTextBoxColumn _clmnISIN;
        private GridViewTextBoxColumn _clmnCUSIP;
        private GridViewTextBoxColumn _clmnExchange;
        private GridViewTextBoxColumn _clmnCurrency;
        private GridViewComboBoxColumn _clmnRIC;
        private GridViewComboBoxColumn _clmnSTExchange;

        /// <summary>
        /// Row store for the grid. A row's position in grdInstruments.Rows is used directly as its
        /// index here.
        /// </summary>
        private BindingList<Account> _results;
        private IPortfolioManager _manager;
        private string _accountId;
        /// <summary>
        /// Filled by AddInstrumentsAndSTExchages and used as the RIC combo's data source. It
        /// becomes an empty list if the service XML cannot be deserialized.
        /// </summary>
        private List<Instrument> _instruments;
        /// <summary>
        /// Same loading and fallback rules as _instruments. Serves as the ST Exchange combo's data
        /// source.
        /// </summary>
        private List<STExchange> _STExchanges;
        /// <summary>
        /// Stored link records returned by the service in AddData. The list is replaced with an
        /// empty one if deserialization fails.
        /// </summary>
        private List<SymbolData> _updateData;
        /// <summary>
        /// Passed to both service lookups and to SaveSymbol. Only the three-argument constructor
        /// assigns it.
        /// </summary>
        private string _custodian;

        /// <summary>
        /// Here _manager and _accountId are assigned after AddColumns but still before AddData,
        /// which reads both. _custodian is not set, so the service calls receive null for it.
        /// </summary>
        public AccountPositions(string AccountId, IPortfolioManager Manager)
        {
            InitializeComponent();
            this.Icon = IconHelper.ProgramIcon;

            _results = new BindingList<Account>();
            AddInstrumentsAndSTExchages();

            grdInstruments.DataSource = _results;
            AddColumns();

            _manager = Manager;
            _accountId = AccountId;

            // AddData is async void, so the constructor returns before positions arrive. Rows
            // appear as they are added, and the grid fully refreshes at the final ResetBindings.
            AddData();

            // Talnetor positions carry no currency, so the Currency column would always be empty for
            // them.
            if (Manager.Name.Contains("Talnetor"))
            {
                _clmnCurrency.IsVisible = false;
            }
        }

        /// <summary>
        /// Same sequence as the other constructor, except the custodian and manager fields are set
        /// before anything runs.
        /// </summary>
        public AccountPositions(string AccountId, IPortfolioManager Manager, string Custodian)
        {
            InitializeComponent();
            this._custodian = Custodian;
            _manager = Manager;
            _accountId = AccountId;

            this.Icon = IconHelper.ProgramIcon;

            _results = new BindingList<Account>();
            AddInstrumentsAndSTExchages();

            grdInstruments.DataSource = _results;
            AddColumns();
            
            AddData();

            if (Manager.Name.Contains("Talnetor"))
            {
                _clmnCurrency.IsVisible = false;
            }
        }

        /// <summary>
        /// Must run before AddColumns, which binds the combo columns to both lists. Each list
        /// arrives as an XML byte array from the service. A deserialization error is swallowed and
        /// leaves an empty list, so the columns still have a non-null source.
        /// </summary>
        private void AddInstrumentsAndSTExchages()
        {
            FormulasService.Service synevelSvr = new FormulasService.Service();
            byte[] b = synevelSvr.GetInstruments(frmMain.GInstance.UserDataBaseName);

            System.IO.MemoryStream ms = null;
            ms = new System.IO.MemoryStream(b);
            ms.Position = 0;

            try
            {
                var serializer = new XmlSerializer(typeof(List<Instrument>));

                _instruments = serializer.Deserialize(ms) as List<Instrument>;
            }
            catch (Exception ex)
            {
                _instruments = new List<Instrument>();
            }
            //-------------
            b = synevelSvr.GetSTExchanges(frmMain.GInstance.UserDataBaseName);
            // The service object is no longer needed once the second byte array has been fetched.
            synevelSvr.Dispose();
            ms = new System.IO.MemoryStream(b);
            ms.Position = 0;

            try
            {
                var serializer = new XmlSerializer(typeof(List<STExchange>));

                _STExchanges = serializer.Deserialize(ms) as List<STExchange>;
            }
            catch (Exception ex)
            {
                _STExchanges = new List<STExchange>();
            }
        }

        /// <summary>
        /// Runs in four stages: it fetches positions, builds rows per manager type, asks the
        /// service for stored links keyed by symbol, and applies them. Everything sits inside one
        /// try, so a failure at any stage (the awaited call or either service request) ends the
        /// method silently, keeping whatever rows were already added.
        /// </summary>
        private async void AddData()
        {
            try
            {
                List<PositionInfo> results = await _manager.GetPositionInfoAsync(_accountId);

                // A null result adds no rows, but the stored-link lookup below still runs with an
                // empty symbol list.
                if (results != null)
                {
                    foreach (var position in results)
                    {
                        // For a Talnetor manager, the asset is matched on description, asset id or
                        // symbol. Without a match, the row is added without ISIN, CUSIP or
                        // exchange.
                        if (_manager.Name.Contains("Talnetor"))
                        {
                            var talnetorApi = _manager as TalnetorApi;
                            if (talnetorApi != null)
                            {
                                // FirstOrDefault takes the first asset in Symbols that meets any
                                // of the four conditions, so the list order decides ties. The
                                // position description is tried against the asset description, the
                                // asset id and the asset symbol.
                                Asset asset = talnetorApi.Symbols.FirstOrDefault(x => x.Description == position.Description || x.AssetId == position.Description || x.Symbol == position.Symbol || x.Symbol == position.Description);
                                if (asset != null)
                                {
                                    _results.Add(new Account(position.Symbol, position.Quantity.ToString(), position.AvgFillPrice.ToString(), position.Description, asset.Isin, asset.Cusip, asset.Exchange));
                                }
                                else
                                {
                                    _results.Add(new Account(position.Symbol, position.Quantity.ToString(), position.AvgFillPrice.ToString(), position.Description));
                                }
                                // This skips the Interactive Brokers branch below. A manager whose
                                // name contains "Talnetor" but that is not a TalnetorApi falls through
                                // to that check.
                                continue;
                            }
                        }

                        // Interactive Brokers positions already carry ISIN, CUSIP, exchange and
                        // the contract currency. A manager that is neither a TalnetorApi nor this
                        // feed adds no row.
                        if (_manager is InteractiveBrokerDataFeed)
                        {
                            _results.Add(new Account(position.Symbol, position.Quantity.ToString(), position.AvgFillPrice.ToString(), position.Description, position.ISIN, position.CUSIP, position.Exchange, position.Contract.Currency));
                        }
                    }
                }

                // The symbols of all rows are serialized as an XML list of strings and become the
                // query for GetRICsAndSTExchages.
                List<string> symbolList = new List<string>();
                foreach (Account row in _results)
                {
                    symbolList.Add(row.Symbol);
                }
                var ms = new System.IO.MemoryStream();
                // If serialization throws, the stream stays empty and a zero-length array is sent.
                try
                {
                    var serializer = new XmlSerializer(typeof(List<string>));

                    serializer.Serialize(ms, symbolList);
                }
                catch (Exception ex)
                {
                }
                ms.Position = 0;
                // Copies the whole stream into an array sized to its length. The position is reset
                // first, so the read starts at byte zero.
                byte[] bytes = new byte[ms.Length];
                ms.Read(bytes, 0, (int)ms.Length);

                FormulasService.Service synevelSvr = new FormulasService.Service();
                // Returns an XML list of SymbolData for this custodian and symbol list. The last
                // argument is passed as the string "True".
                byte[] b = synevelSvr.GetRICsAndSTExchages(frmMain.GInstance.UserDataBaseName, _custodian, bytes, "True");

                ms = new System.IO.MemoryStream(b);
                ms.Position = 0;

                try
                {
                    var serializer = new XmlSerializer(typeof(List<SymbolData>));

                    _updateData = serializer.Deserialize(ms) as List<SymbolData>;

                    foreach (var row in _updateData)
                    {
                        // The row key is rebuilt from the record. For example, CustodianSymbol
                        // "ABC" with ConId "123" matches only a row whose Symbol is "ABC_123".
                        Account account = _results.FirstOrDefault(x => x.Symbol == row.CustodianSymbol + "_" + row.ConId);
                        // A stored record with no matching row is skipped. A missing instrument or
                        // exchange leaves that link unset (-1).
                        if (account == null)
                        {
                            continue;
                        }
                        // The stored record holds RIC text, but the row needs the instrument Id
                        // the combo uses. A RIC missing from _instruments leaves the row unlinked
                        // (-1).
                        Instrument instrument = _instruments.FirstOrDefault(x => x.RIC == row.RIC);
                        account.RIC = instrument != null ? instrument.Id : -1;
                        // The exchange is matched on CodeMic and stored as its Id for the same
                        // reason.
                        STExchange stExchange = _STExchanges.FirstOrDefault(x => x.CodeMic == row.CodeMic);
                        account.STExchange = stExchange != null ? stExchange.Id : -1;
                        account.SymbolId = row.SymbolDataId;
                    }
                }
                catch (Exception ex)
                {
                    _updateData = new List<SymbolData>();
                }

                // Makes the grid re-read every row through CellValueNeeded so the newly set ids
                // show. Loading stored links does not enable Save; only an edit in CellValuePushed
                // does.
                _results.ResetBindings();


            }
            catch (Exception) { }
        }

        #region Event Handlers

        /// <summary>
        /// Only RIC and ST Exchange are editable; all text columns are read-only. The AddRange
        /// order sets each column's Index, which both virtual-mode handlers compare against, so
        /// reordering only changes display order.
        /// </summary>
        private void AddColumns()
        {
            _clmnSymbol = new GridViewTextBoxColumn();
            _clmnSymbol.HeaderText = "Symbol";
            _clmnSymbol.Name = "clmnSymbol";
            _clmnSymbol.Width = 70;
            _clmnSymbol.ReadOnly = true;

            _clmnName = new GridViewTextBoxColumn();
            _clmnName.HeaderText = "Description";
            _clmnName.Name = "clmnName";
            _clmnName.Width = 70;
            _clmnName.ReadOnly = true;

            _clmnQuantity = new GridViewTextBoxColumn();
            _clmnQuantity.HeaderText = "Quantity";
            _clmnQuantity.Name = "clmnQuantity";
            _clmnQuantity.Width = 70;
            _clmnQuantity.ReadOnly = true;

            _clmnCost = new GridViewTextBoxColumn();
            _clmnCost.HeaderText = "Cost";
            _clmnCost.Name = "clmnCost";
            _clmnCost.Width = 70;
            _clmnCost.ReadOnly = true;

            _clmnISIN = new GridViewTextBoxColumn();
            _clmnISIN.HeaderText = "ISIN";
            _clmnISIN.Name = "clmnISIN";
            _clmnISIN.Width = 70;
            _clmnISIN.ReadOnly = true;

            _clmnCUSIP = new GridViewTextBoxColumn();
            _clmnCUSIP.HeaderText = "CUSIP";
            _clmnCUSIP.Name = "clmnCUSIP";
            _clmnCUSIP.Width = 70;
            _clmnCUSIP.ReadOnly = true;

            _clmnExchange = new GridViewTextBoxColumn();
            _clmnExchange.HeaderText = "ExchangeCode";
            _clmnExchange.Name = "clmnExchange";
            _clmnExchange.Width = 70;
            _clmnExchange.ReadOnly = true;

            _clmnCurrency = new GridViewTextBoxColumn();
            _clmnCurrency.HeaderText = "Currency";
            _clmnCurrency.Name = "clmnCurrency";
            _clmnCurrency.Width = 70;
            _clmnCurrency.ReadOnly = true;

            // DropDown with Suggest lets the user type a RIC and pick from suggestions. The cell
            // value is the selected instrument's Id, which matches Account.RIC.
            _clmnRIC = new GridViewComboBoxColumn();
            _clmnRIC.HeaderText = "RIC";
            _clmnRIC.Width = 70;
            _clmnRIC.DropDownStyle = RadDropDownStyle.DropDown;
            // Needs _instruments to be loaded already; a null source here would leave the combo
            // empty.
            _clmnRIC.DataSource = _instruments;
            _clmnRIC.DisplayMember = "RIC";
            _clmnRIC.ValueMember = "Id";
            _clmnRIC.AutoCompleteMode = AutoCompleteMode.Suggest;

            _clmnSTExchange = new GridViewComboBoxColumn();
            _clmnSTExchange.HeaderText = "ST Exchange";
            _clmnSTExchange.Width = 70;
            // DropDownList allows picking only from _STExchanges, and the cell value is the
            // exchange Id.
            _clmnSTExchange.DropDownStyle = RadDropDownStyle.DropDownList;
            _clmnSTExchange.DataSource = _STExchanges;
            _clmnSTExchange.DisplayMember = "CodeMic";
            _clmnSTExchange.ValueMember = "Id";

            grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[]
                {
                    _clmnSymbol,
                    _clmnName,
                    _clmnISIN,
                    _clmnCUSIP,
                    _clmnExchange,
                    _clmnCurrency,
                    _clmnQuantity,
                    _clmnCost,
                    _clmnRIC,
                    _clmnSTExchange
                });
        }

        private void grdInstruments_RowFormatting(object sender, RowFormattingEventArgs e)
        {
        }

        /// <summary>
        /// The grid calls this for each visible cell in virtual mode. The row's position in Rows
        /// indexes _results, and the column index selects the property. A row not found in Rows
        /// gives -1 and returns without a value.
        /// </summary>
        private void grdInstruments_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            int rowIndex = grdInstruments.Rows.IndexOf(e.RowInfo);
            if (rowIndex < 0 || rowIndex > _results.Count)
            {
                return;
            }

            int colIndex = e.ColumnIndex;
            if (colIndex < 0)
            {
                return;
            }

            Account item = _results[rowIndex];
            if (colIndex == _clmnSymbol.Index)
            {
                e.Value = item.Symbol;
            }
            else if (colIndex == _clmnName.Index)
            {
                e.Value = item.Name;
            }
            else if (colIndex == _clmnQuantity.Index)
            {
                e.Value = item.Quantity;
            }
            else if (colIndex == _clmnCost.Index)
            {
                e.Value = item.Cost;
            }
            else if (colIndex == _clmnISIN.Index)
            {
                e.Value = item.ISIN;
            }
            else if (colIndex == _clmnCUSIP.Index)
            {
                e.Value = item.CUSIP;
            }
            else if (colIndex == _clmnExchange.Index)
            {
                e.Value = item.Exchange;
            }
            else if (colIndex == _clmnCurrency.Index)
            {
                e.Value = item.Currency;
            }
            else if (colIndex == _clmnRIC.Index)
            {
                // Supplies the stored Id. The combo displays the matching RIC via DisplayMember,
                // and -1 matches no instrument, so the cell shows blank.
                e.Value = item.RIC;
            }
            else if (colIndex == _clmnSTExchange.Index)
            {
                e.Value = item.STExchange;
            }
        }

        /// <summary>
        /// Receives committed edits in virtual mode. Only the two combo columns are handled, since
        /// every other column is read-only.
        /// </summary>
        private void grdInstruments_CellValuePushed(object sender, GridViewCellValueEventArgs e)
        {
            int rowIndex = grdInstruments.Rows.IndexOf(e.RowInfo);
            if (rowIndex < 0 || rowIndex > _results.Count)
            {
                return;
            }

            int colIndex = e.ColumnIndex;
            if (colIndex < 0)
            {
                return;
            }

            Account item = _results[rowIndex];
            if (colIndex == _clmnRIC.Index)
            {
                // Convert.ToInt32 turns a null value into 0, so clearing a cell compares 0 with
                // the current id. For example, with RIC -1, clearing gives 0 ≠ -1, so the row is
                // set to -1 again and the Save check runs.
                if (item.RIC != Convert.ToInt32(e.Value))
                {
                    if (e.Value != null)
                    {
                        item.RIC = Convert.ToInt32(e.Value);
                        // Save is enabled as soon as any row, not just this one, has a RIC.
                        var index = _results.FirstOrDefault(x => x.RIC != -1);
                        if (index != null)
                        {
                            btnSave.Enabled = true;
                        }
                    }
                    else
                    {
                        item.RIC = -1;
                        // After a RIC is cleared, Save is disabled only when no row still has a
                        // RIC.
                        var index = _results.FirstOrDefault(x => x.RIC != -1);
                        if (index == null)
                        {
                            btnSave.Enabled = false;
                        }
                    }
                    // Forces a repaint so CellValueNeeded re-reads the updated id for this row.
                    e.RowInfo.InvalidateRow();
                }
            } else if (colIndex == _clmnSTExchange.Index)
            {
                // An ST Exchange change never affects the Save button, because only rows with a
                // RIC are saved.
                if (item.STExchange != Convert.ToInt32(e.Value))
                {
                    if (e.Value != null)
                    {
                        item.STExchange = Convert.ToInt32(e.Value);
                    }
                    else
                    {
                        item.STExchange = -1;
                    }
                    e.RowInfo.InvalidateRow();
                }
            }
        }

        /// <summary>
        /// Builds one SymbolData for each row that has a RIC. Rows without a RIC are left out even
        /// if an exchange is set. The list, possibly empty, is sent to SaveSymbol for the
        /// custodian.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            List<SymbolData> symbols = new List<SymbolData>();
            foreach (Account row in _results)
            {
                if (row.RIC != -1)
                {
                    // The row's RIC id must exist in _instruments, because the RIC text and Name
                    // are read from this object below. A missing exchange instead yields empty
                    // CodeMic and country strings.
                    Instrument instrument = _instruments.FirstOrDefault(x => x.Id == row.RIC);
                    STExchange stExchange = _STExchanges.FirstOrDefault(x => x.Id == row.STExchange);
                    // Symbol is split on '_' to rebuild the key that AddData matched. For example,
                    // "ABC_123" gives CustodianSymbol "ABC" and ConId "123", and "A_B_C" gives "A"
                    // and "B". The symbol must contain '_' so that index 1 exists.
                    SymbolData symbol = new SymbolData()
                    {
                        InstrumentId = row.RIC,
                        RIC = instrument.RIC,
                        Name = instrument.Name,
                        CountryISO2Code = stExchange != null ? stExchange.CountryISO2Code : "",
                        CodeMic = stExchange != null ? stExchange.CodeMic : "",
                        CustodianSymbol = row.Symbol.Split('_')[0],
                        ConId = row.Symbol.Split('_')[1],
                        Currency = row.Currency,
                        SymbolDataId = row.SymbolId
                    };
                    // SymbolDataId is -1 for rows not matched to a stored record, and the stored
                    // id otherwise.
                    symbols.Add(symbol);
                }
            }

            FormulasService.Service synevelSvr = new FormulasService.Service();

            using (var ms = new System.IO.MemoryStream())
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(List<SymbolData>));

                    // A serialization error is swallowed and leaves the stream empty, so a
                    // zero-length array is sent.
                    serializer.Serialize(ms, symbols);
                }
                catch (Exception ex)
                {
                }
                ms.Position = 0;
                byte[] bytes = new byte[ms.Length];
                ms.Read(bytes, 0, (int)ms.Length);

                // Sent with the same database name and custodian used when the links were loaded.
                synevelSvr.SaveSymbol(frmMain.GInstance.UserDataBaseName, _custodian, bytes);
            }
        }

        #endregion
    }
}
