/*
 * Shows trade tickets for one PM code and trade-date range in a filterable grid, with an HTML
 * summary label above it. On construction the form builds fixed grid columns bound to
 * TradeTicketReportRow properties, then asks the formulas web service for the PM list and fills
 * the combo box with it. Any change to the PM selection or to either date picker calls
 * ChangeTable. ChangeTable fetches the ticket rows and the unique-account totals as XML bytes,
 * deserializes them, rebinds the grid to the shared _results list and rebuilds the summary from
 * per-value counts. Each TradeTicketReportRow setter raises PropertyChanged only when the value
 * really changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public partial class TradeTicketReport : RadForm
    {
        /// <summary>
        /// Rows currently bound to the grid. ChangeTable replaces the whole list after each
        /// successful fetch, and the summary counts are computed from it. Starting it as an empty
        /// list keeps the null-or-empty check in ChangeTable from failing before the first fetch.
        /// </summary>
        private BindingList<TradeTicketReportRow> _results = new BindingList<TradeTicketReportRow>();
        public TradeTicketReport()
        {
            // Must run first, because AddColumns and AddData use grdInstruments and cmbPMCode,
            // which InitializeComponent creates. It also attaches the SelectedIndexChanged and
            // ValueChanged handlers that call ChangeTable.
            InitializeComponent();
            // Columns are added by hand. The designer sets AutoGenerateColumns to false, so only
            // these fourteen columns appear when _results is bound.
            AddColumns();
            AddData();
            // Same zero-count summary that ChangeTable writes when a query returns no rows, so the
            // label looks the same before any selection.
            lblFullInformation.Text = "<html><span style=\"color: #0080ff\">Trade Account</span>: 0 | <span style=\"color: #ff8040\">Allocation Count</span>: 0 Accounts | <span style=\"color: #008080\">Reconciliation Count</span>: 0 accounts<br />";
            grdInstruments.EnableFiltering = true;
        }

        /// <summary>
        /// Fills the PM combo box from the service. Each item's display text is "PMCode -
        /// TraderPMName" and its Value is TraderPMID, which ChangeTable later reads back as the
        /// pmCode sent to the ticket query. If the service returns null, the combo box stays empty
        /// and ChangeTable returns early, because nothing can be selected.
        /// </summary>
        public void AddData()
        {
            byte[] traders;
            using (var f = new FormulasService.Service())
            {
                // The service returns raw XML bytes rather than typed objects, so the result must
                // be deserialized below. The proxy is disposed as soon as the call returns.
                traders = f.GetTradersPmsAndTradetype(frmMain.GInstance.UserDataBaseName);
            }

            if (traders != null)
            {

                using (Stream strm = new MemoryStream(traders))
                {
                    // A new MemoryStream already starts at position 0. This line only makes the
                    // read position explicit before XmlSerializer reads from the start.
                    strm.Position = 0;

                    XmlSerializer deserializer = new XmlSerializer(typeof(TicketsPmsAndType));
                    TicketsPmsAndType results = (TicketsPmsAndType)deserializer.Deserialize(strm);
                    // Items are added in the order the XML lists them. If results.TicketsPms were
                    // null after deserialization, this loop would throw.
                    foreach (TicketsPms t in results.TicketsPms)
                    {
                        cmbPMCode.Items.Add(new RadListDataItem(t.PMCode + " - " + t.TraderPMName, t.TraderPMID));
                    }
                }
            }
            
        }

        /// <summary>
        /// Holds the two account totals shown in the summary header. They are strings and are
        /// inserted into the label text as they are, with no formatting.
        /// </summary>
        [Serializable]
        public class TradeTicketUniqueAccounts
        {
            public string Alloc { get; set; }
            public string Recon { get; set; }
        }

        /// <summary>
        /// One grid row. XmlSerializer builds these from the service XML through the public
        /// parameterless constructor and the public read/write properties, so the XML element names
        /// must match the property names.
        /// </summary>
        [Serializable]
        public class TradeTicketReportRow : INotifyPropertyChanged
        {
            private int _ticketID;
            private DateTime _tradeDate;
            private DateTime _settleDate;
            private string _side;
            private string _opCIStatus;
            private string _leverage;
            private string _singleType;
            private string _singleTypeRIC;
            private string _complexType;
            private string _complexTypeRIC;
            private string _broker;
            private string _trader;


            /// <summary>
            /// Nullable, so a ticket without a value can leave the cell empty instead of showing
            /// zero.
            /// </summary>
            private decimal? _alloc;
            private decimal? _recon;

            public int TicketID
            {
                get
                {
                    return _ticketID;
                }

                set
                {
                    // object.Equals compares the boxed values, so setting the same number again
                    // returns early and raises no PropertyChanged event.
                    if (object.Equals(this.TicketID, value)) return;
                    this._ticketID = value;
                    OnPropertyChanged("TicketID", true);
                }
            }

            public DateTime TradeDate
            {
                get
                {
                    return _tradeDate;
                }

                set
                {
                    if (object.Equals(this.TradeDate, value)) return;
                    this._tradeDate = value;
                    OnPropertyChanged("TradeDate", true);
                }
            }

            public DateTime SettleDate
            {
                get
                {
                    return _settleDate;
                }

                set
                {
                    if (object.Equals(this.SettleDate, value)) return;
                    this._settleDate = value;
                    OnPropertyChanged("SettleDate", true);
                }
            }

            public string Side
            {
                get
                {
                    return _side;
                }

                set
                {
                    // For strings, object.Equals compares contents, and two nulls count as equal.
                    // Assigning null over null therefore raises nothing.
                    if (object.Equals(this.Side, value)) return;
                    this._side = value;
                    OnPropertyChanged("Side", true);
                }
            }

            public string OpCIStatus
            {
                get
                {
                    return _opCIStatus;
                }

                set
                {
                    if (object.Equals(this.OpCIStatus, value)) return;
                    this._opCIStatus = value;
                    OnPropertyChanged("OpCIStatus", true);
                }
            }

            public string Leverage
            {
                get
                {
                    return _leverage;
                }

                set
                {
                    if (object.Equals(this.Leverage, value)) return;
                    this._leverage = value;
                    OnPropertyChanged("Leverage", true);
                }
            }

            public string SingleType
            {
                get
                {
                    return _singleType;
                }

                set
                {
                    if (object.Equals(this.SingleType, value)) return;
                    this._singleType = value;
                    OnPropertyChanged("SingleType", true);
                }
            }

            public string SingleTypeRIC
            {
                get
                {
                    return _singleTypeRIC;
                }

                set
                {
                    if (object.Equals(this.SingleTypeRIC, value)) return;
                    this._singleTypeRIC = value;
                    OnPropertyChanged("SingleTypeRIC", true);
                }
            }

            public string ComplexType
            {
                get
                {
                    return _complexType;
                }

                set
                {
                    if (object.Equals(this.ComplexType, value)) return;
                    this._complexType = value;
                    OnPropertyChanged("ComplexType", true);
                }
            }

            public string ComplexTypeRIC
            {
                get
                {
                    return _complexTypeRIC;
                }

                set
                {
                    if (object.Equals(this.ComplexTypeRIC, value)) return;
                    this._complexTypeRIC = value;
                    OnPropertyChanged("ComplexTypeRIC", true);
                }
            }

            public string Broker
            {
                get
                {
                    return _broker;
                }

                set
                {
                    if (object.Equals(this.Broker, value)) return;
                    this._broker = value;
                    OnPropertyChanged("Broker", true);
                }
            }

            public string Trader
            {
                get
                {
                    return _trader;
                }

                set
                {
                    if (object.Equals(this.Trader, value)) return;
                    this._trader = value;
                    OnPropertyChanged("Trader", true);
                }
            }


            public decimal? Alloc
            {
                get
                {
                    return _alloc;
                }

                set
                {
                    // For nullable decimals, both values box to null when empty, so null-to-null
                    // is treated as no change. A change from null to 0 does raise the event.
                    if (object.Equals(this.Alloc, value)) return;
                    this._alloc = value;
                    OnPropertyChanged("Alloc", true);
                }
            }

            public decimal? Recon
            {
                get
                {
                    return _recon;
                }

                set
                {
                    if (object.Equals(this.Recon, value)) return;
                    this._recon = value;
                    OnPropertyChanged("Recon", true);
                }
            }

            /// <summary>
            /// The grid subscribes to this event through the BindingList. During construction or
            /// deserialization nobody has subscribed yet, so the null-conditional invoke in
            /// OnPropertyChanged does nothing.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// XmlSerializer needs this parameterless constructor to create rows while reading the
            /// ticket XML.
            /// </summary>
            public TradeTicketReportRow()
            {
            }

            /// <summary>
            /// Sets the values through the properties rather than the fields, so the equality check
            /// and event logic run the same way as for later edits. Broker, Trader, Alloc and Recon
            /// are not parameters, so they stay null here.
            /// </summary>
            public TradeTicketReportRow(int TicketID, DateTime TradeDate, DateTime SettleDate, string Side, string OpCIStatus, string Leverage, string SingleType, string SingleTypeRIC, string ComplexType, string ComplexTypeRIC)
            {
                this.TicketID = TicketID;
                this.TradeDate = TradeDate;
                this.SettleDate = SettleDate;
                this.Side = Side;
                this.OpCIStatus = OpCIStatus;
                this.Leverage = Leverage;
                this.SingleType = SingleType;
                this.SingleTypeRIC = SingleTypeRIC;
                this.ComplexType = ComplexType;
                this.ComplexTypeRIC = ComplexTypeRIC;
            }

            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                // Only the property name is sent. The force argument has no effect on what is
                // raised.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Reloads the grid and summary for the selected PM and date range. Both service calls run
        /// inside one proxy, and the results are then handled one after the other. If the ticket
        /// bytes are null, _results keeps the rows from the previous query, and the grid and
        /// summary still show those rows.
        /// </summary>
        private void ChangeTable()
        {

            // A date change before any PM is chosen arrives with index -1. Returning early avoids
            // reading SelectedItem, which would be null.
            if (cmbPMCode.SelectedIndex == -1)
                return;
            string pmCode = cmbPMCode.SelectedItem.Value.ToString();

            byte[] r;
            byte[] k;
            TradeTicketUniqueAccounts paNumbers = null;
            using (var f = new FormulasService.Service())
            {
                // Both picker values are sent as a four-digit year, two-digit month and two-digit
                // day joined by hyphens. The time of day is dropped, so the range covers whole
                // days as the service reads them.
                r = f.GetTicketsForReport(frmMain.GInstance.UserDataBaseName, pickerStartDate.Value.ToString("yyyy-MM-dd"), pickerEndDate.Value.ToString("yyyy-MM-dd"), pmCode);
                // The unique-account totals are requested only by database name, so they do not
                // change with the PM or the dates.
                k = f.GetTradeTicketUniqueAccounts(frmMain.GInstance.UserDataBaseName);
            }

            if (r != null)
            {
                using (Stream strm = new MemoryStream(r))
                {
                    strm.Position = 0;

                    XmlSerializer deserializer = new XmlSerializer(typeof(BindingList<TradeTicketReportRow>));
                    _results = (BindingList<TradeTicketReportRow>)deserializer.Deserialize(strm);

                    // Clearing DataSource first makes the grid drop its current binding, so it
                    // binds again to the new list object even if the bindings would otherwise
                    // compare the same.
                    grdInstruments.DataSource = null;
                    grdInstruments.DataSource = _results;
                }


            }


            if (k != null)
            {
                using (Stream strm = new MemoryStream(k))
                {
                    strm.Position = 0;

                    XmlSerializer deserializer = new XmlSerializer(typeof(TradeTicketUniqueAccounts));
                    // If k is null, paNumbers stays null. The header then shows empty text for
                    // both counts, because concatenating a null string adds nothing.
                    paNumbers = (TradeTicketUniqueAccounts)deserializer.Deserialize(strm);

                    grdInstruments.DataSource = null;
                    grdInstruments.DataSource = _results;
                }


            }


            // The summary below needs at least one row. With one or more rows, the Side,
            // OpCIStatus and Broker groupings each have at least one group, even when the key is
            // null, so their Substring(3) calls never see an empty string.
            if (_results == null || _results.Count == 0)
            {
                lblFullInformation.Text = "<html><span style=\"color: #0080ff\">Trade Account</span>: 0 | <span style=\"color: #ff8040\">Allocation Count</span>: 0 Accounts | <span style=\"color: #008080\">Reconciliation Count</span>: 0 accounts<br />";
                return;

            }

            // GroupBy keeps keys in the order they first appear in _results, so the summary lists
            // values in the same order as the grid rows.
            var allSideCount = _results.GroupBy(x => x.Side).ToList();
            var allOpCIStatusCount = _results.GroupBy(x => x.OpCIStatus).ToList();

            var allSingleTypeCount = _results.GroupBy(x => x.SingleType).ToList();
            // Groups with an empty or null type are dropped, so a ticket with no single type does
            // not add a blank entry. This is why the combined type line can end up empty.
            allSingleTypeCount.RemoveAll(x => string.IsNullOrEmpty(x.Key));

            var allComplexTypeCount = _results.GroupBy(x => x.ComplexType).ToList();
            allComplexTypeCount.RemoveAll(x => string.IsNullOrEmpty(x.Key));

            var allBrokerCount = _results.GroupBy(x => x.Broker).ToList();

            var allSideString = "";
            var allOpCIStatusString = "";
            var allSingleTypeString = "";
            var allBrokerString = "";


            foreach (var b in allSideCount)
            {
                // Example: Side values A, A, B, A, B build " | <strong>A</strong>: 3 |
                // <strong>B</strong>: 2". Substring(3) below removes the first " | ", which leaves
                // "<strong>A</strong>: 3 | <strong>B</strong>: 2".
                allSideString += " | <strong>" + b.Key + "</strong>: " + b.Count().ToString();
            }
            allSideString = allSideString.Substring(3);
            allSideString += "<br />";
            foreach (var b in allOpCIStatusCount)
            {
                allOpCIStatusString += " | <strong>" + b.Key + "</strong>: " + b.Count().ToString();
            }
            allOpCIStatusString = allOpCIStatusString.Substring(3);
            allOpCIStatusString += "<br />";
            foreach (var b in allSingleTypeCount)
            {
                allSingleTypeString += " | <strong>" + b.Key + "</strong>: " + b.Count().ToString();
            }
            // Complex-type counts are added to the same string as the single-type counts, so both
            // appear on one line of the summary.
            foreach (var b in allComplexTypeCount)
            {
                allSingleTypeString += " | <strong>" + b.Key + "</strong>: " + b.Count().ToString();
            }
            // Unlike the other lines, this string can be empty when every row has blank single and
            // complex types. Substring(3) would throw on it, so it is only trimmed when it has
            // content.
            if (allSingleTypeString.Length > 0)
                allSingleTypeString = allSingleTypeString.Substring(3);
            allSingleTypeString += "<br />";
            foreach (var b in allBrokerCount)
            {
                allBrokerString += " | <strong>" + b.Key + "</strong>: " + b.Count().ToString();
            }
            allBrokerString = allBrokerString.Substring(3);
            allBrokerString += "<br />";

            // The header line is rebuilt from scratch. The detail lines are then added in a fixed
            // order: side, status, types, broker. Each line ends with its own break tag. The text
            // starts with "<html>", which makes the label render the markup.
            lblFullInformation.Text = "<html><span style=\"color: #0080ff\">Trade Account</span>: " + _results.Count.ToString() + " | <span style=\"color: #ff8040\">Allocation Count</span>: " + paNumbers?.Alloc + " Accounts | <span style=\"color: #008080\">Reconciliation Count</span>: " + paNumbers?.Recon + " accounts<br />";
            lblFullInformation.Text += allSideString;
            lblFullInformation.Text += allOpCIStatusString;
            lblFullInformation.Text += allSingleTypeString;
            lblFullInformation.Text += allBrokerString;
        }

        /// <summary>
        /// All three handlers run the same full reload, so changing either date sends both service
        /// calls again.
        /// </summary>
        private void cmbPMCode_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            ChangeTable();
        }

        private void pickerStartDate_ValueChanged(object sender, EventArgs e)
        {
            ChangeTable();
        }

        private void pickerEndDate_ValueChanged(object sender, EventArgs e)
        {
            ChangeTable();
        }

        /// <summary>
        /// Maps a Ticket through the ten-argument constructor. TradeSide becomes Side, OpLiq_Status
        /// becomes OpCIStatus, InstrumentRIC becomes SingleTypeRIC and ComplexInstrument becomes
        /// ComplexTypeRIC. Broker, Trader, Alloc and Recon are left null.
        /// </summary>
        private TradeTicketReportRow TicketToTradeReportRow(Ticket ticket)
        {
            return new TradeTicketReportRow(ticket.TicketId, ticket.TradeDate, ticket.SettleDate,
                ticket.TradeSide, ticket.OpLiq_Status, ticket.LeverageType, ticket.SingleTradeTypeName, ticket.InstrumentRIC, ticket.ComplexTradeTypeName, ticket.ComplexInstrument);
        }

        /// <summary>
        /// Each column's field name must equal a TradeTicketReportRow property name, or its cells
        /// will not bind.
        /// </summary>
        private void AddColumns()
        {
            // The field name is a plain literal here and is not checked against the row type like
            // the other columns.
            _clmnTicketID = new GridViewDecimalColumn("TicketID")
            {
                HeaderText = "TicketID",
                Name = "clmnTicketID",
                Width = 70,
                ReadOnly = true,
                DecimalPlaces = 3,
                ThousandsSeparator = true
            };

            const string tradeDateStr = "TradeDate";
            // GetProperties(...)[name] returns null when no property has that name. Reading .Name
            // on it then throws NullReferenceException. Renaming a row property without updating
            // these strings makes the form fail while it is being built, not show an empty column.
            var tradeDateAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[tradeDateStr];

            _clmnTradeDate = new GridViewDateTimeColumn(tradeDateAccessor.Name)
            {
                HeaderText = "TradeDate",
                Name = "clmnTradeDate",
                Width = 70,
                ReadOnly = true,
                FormatString = "{0:d}"
            };

            const string settleDateStr = "SettleDate";
            var settleDateAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[settleDateStr];

            _clmnSettleDate = new GridViewDateTimeColumn(settleDateAccessor.Name)
            {
                HeaderText = "SettleDate",
                Name = "clmnSettleDate",
                Width = 70,
                ReadOnly = true,
                FormatString = "{0:d}"
            };

            const string sideStr = "Side";
            var sideAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[sideStr];

            _clmSide = new GridViewTextBoxColumn(sideAccessor.Name)
            {
                HeaderText = "Side",
                Name = "clmSide",
                Width = 70,
                ReadOnly = true
            };

            const string opCIStatusStr = "OpCIStatus";
            var opCIStatusAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[opCIStatusStr];

            _clmnOpCIStatus = new GridViewTextBoxColumn(opCIStatusAccessor.Name)
            {
                HeaderText = "OpCIStatus",
                Name = "clmnOpCIStatus",
                Width = 70,
                ReadOnly = true
            };

            const string leverageStr = "Leverage";
            var leverageAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[leverageStr];

            _clmnLeverage = new GridViewTextBoxColumn(leverageAccessor.Name)
            {
                HeaderText = "Leverage",
                Name = "clmnLeverage",
                Width = 70,
                ReadOnly = true
            };

            const string singleTypeStr = "SingleType";
            var singleTypeAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[singleTypeStr];

            _clmnSingleType = new GridViewTextBoxColumn(singleTypeAccessor.Name)
            {
                HeaderText = "SingleType",
                Name = "clmnSingleType",
                Width = 70,
                ReadOnly = true
            };

            const string singleTypeRICStr = "SingleTypeRIC";
            var singleTypeRICAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[singleTypeRICStr];

            _clmnSingleTypeRIC = new GridViewTextBoxColumn(singleTypeRICAccessor.Name)
            {
                HeaderText = "SingleTypeRIC",
                Name = "clmnSingleTypeRIC",
                Width = 70,
                ReadOnly = true
            };

            const string complexTypeStr = "ComplexType";
            var complexTypeAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[complexTypeStr];

            _clmnComplexType = new GridViewTextBoxColumn(complexTypeAccessor.Name)
            {
                HeaderText = "ComplexType",
                Name = "clmnComplexType",
                Width = 70,
                ReadOnly = true
            };

            const string complexTypeRICStr = "ComplexTypeRIC";
            var complexTypeRICAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[complexTypeRICStr];

            _clmnComplexTypeRIC = new GridViewTextBoxColumn(complexTypeRICAccessor.Name)
            {
                HeaderText = "ComplexTypeRIC",
                Name = "clmnComplexTypeRIC",
                Width = 70,
                ReadOnly = true
            };

            const string brokerStr = "Broker";
            var brokerAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[brokerStr];

            _clmnBroker = new GridViewTextBoxColumn(brokerAccessor.Name)
            {
                HeaderText = "Broker",
                Name = "clmnBroker",
                Width = 70,
                ReadOnly = true
            };

            const string traderStr = "Trader";
            var traderAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[traderStr];

            _clmnTrader = new GridViewTextBoxColumn(traderAccessor.Name)
            {
                HeaderText = "Trader",
                Name = "clmnTrader",
                Width = 70,
                ReadOnly = true
            };

            const string allocStr = "Alloc";
            // The local variable names do not match the column they build. Here it looks up the
            // Alloc property, and below txtFormulaAccessor looks up Recon.
            var quantityAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[allocStr];

            _clmnAlloc = new GridViewDecimalColumn(quantityAccessor.Name)
            {
                HeaderText = "Allocation accounts",
                Name = "clmnAlloc",
                Width = 90,
                ReadOnly = true,
                DecimalPlaces = 3,
                ThousandsSeparator = true
            };

            const string reconStr = "Recon";
            var txtFormulaAccessor = TypeDescriptor.GetProperties(typeof(TradeTicketReportRow))[reconStr];

            _clmnRecon = new GridViewDecimalColumn(txtFormulaAccessor.Name)
            {
                HeaderText = "Reconciliation accounts",
                Name = "clmnRecon",
                Width = 90,
                ReadOnly = true,
                DecimalPlaces = 3,
                ThousandsSeparator = true
            };

            // The order given here is the left-to-right column order in the grid.
            // AutoSizeColumnsMode is Fill, so the Width values act as relative proportions rather
            // than fixed pixel widths.
            grdInstruments.MasterTemplate.Columns.AddRange(_clmnTicketID, _clmnTradeDate, _clmnSettleDate,
                _clmSide, _clmnOpCIStatus, _clmnLeverage, _clmnSingleType, _clmnSingleTypeRIC, _clmnComplexType,
                _clmnComplexTypeRIC, _clmnBroker, _clmnTrader, _clmnAlloc, _clmnRecon);
        }
    }
}
