/*
 * Presents a Telerik dialog that records a new trade fill under a ticket node in a tree, or edits
 * an existing one. The constructor fills the lookup combos from the Service through AddData, then
 * copies any passed trade into the controls through ChangeData; AddData must run first because
 * ChangeData finds items by their text. Selecting a broker or an instrument runs handlers that
 * refill the platform list, the broker property and the security IDs. Saving checks the required
 * fields, builds a fresh Trade from the controls and sends it to the service as XML. On success,
 * CreateNode adds a child node or renames the edited node, and the dialog then closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using CutomUI;
using M4.FormulasService;
using static M4.M4Components.ImportDialog.AccountPositions;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Properties;
using M4.Trading.Base.Enums;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    using SymbolData = M4.M4Components.ImportDialog.AccountPositions.SymbolData;
    public partial class TradeTicketFill : RadForm
    {
        /// <summary>
        /// In add mode the constructor and AddData expect this node's data and its parent's data to
        /// be Ticket objects; in update mode it is the trade's own node, and its parent must hold
        /// the Ticket.
        /// </summary>
        private ExxNode _node;
        /// <summary>
        /// Loaded once in AddData and filtered by custodian id each time a broker is picked, so the
        /// platform combo only lists that broker's interfaces.
        /// </summary>
        private List<TradingInterface> _tradingInterfaceList;
        /// <summary>
        /// RIC and custodian pairs that changeBrokerProperty searches for the ConId shown as the
        /// broker property.
        /// </summary>
        private List<SymbolData> _instrumentToCustodianList;
        /// <summary>
        /// Null in add mode; btnSave_Click replaces it with a new Trade that keeps the old TradeId,
        /// or 0 when there was none.
        /// </summary>
        private Trade _trade;
        /// <summary>
        /// The caller's list; a trade is appended only after a successful add, never on update.
        /// </summary>
        private List<Trade> _trades;
        private bool _isUpdate;

        private bool _isBuyOrder = true;
        /// <summary>
        /// Side is held as a bool and written as "Buy" or "Sell" on save; ChangeData maps any
        /// TradeSide other than exactly "Buy" to sell.
        /// </summary>
        public bool IsBuyOrder
        {
            get { return _isBuyOrder; }
            set
            {
                if (_isBuyOrder != value)
                {
                    _isBuyOrder = value;
                    picSide.Image = _isBuyOrder ? Resources.buy_side :  Resources.sell_side;
                }
            }
        }

        private CutomUI.CorrectTreeView _trvStructure;

        /// <summary>
        /// isUpdate decides whether the ticket id comes from the node's Ticket or from the passed
        /// trade; iEnabled only switches the save button.
        /// </summary>
        public TradeTicketFill(CorrectTreeView trvStructure, ExxNode Node, List<Trade> trades, Trade trade = null, bool isUpdate = false, bool iEnabled = true)
        {
            InitializeComponent();

            btnSave.Enabled = iEnabled;

            _node = Node;
            _isUpdate = isUpdate;

            _trvStructure = trvStructure;
            _trade = trade;
            _trades = trades;

            // Raising every editor's maximum keeps loaded or typed values from being capped by the
            // control's own upper bound.
            numFillPrice.Maximum = decimal.MaxValue;
            numFillSize.Maximum = decimal.MaxValue;
            numLimitPrice.Maximum = decimal.MaxValue;
            numOrderCost.Maximum = decimal.MaxValue;
            numOrderSize.Maximum = decimal.MaxValue;
            numProcentFill.Maximum = decimal.MaxValue;
            numStopLimitPrice.Maximum = decimal.MaxValue;

            int id;

            if (!isUpdate)
            {
                id = (_node.data as Ticket).TicketId;
            }
            else
            {
                id = trade.TicketId;
            }

            // The ticket combo holds this single entry, so every saved trade gets this TicketId.
            cmbTicketId.Items.Add(new RadListDataItem(id.ToString(), id));
            cmbTicketId.SelectedIndex = 0;

            // AddData fills the combos that ChangeData then searches by text, so this order is
            // required.
            AddData();

            ChangeData();

            pickerEntryDate.Format = DateTimePickerFormat.Short;
            pickerFillDate.Format = DateTimePickerFormat.Short;

            pickerEntryTime.ShowUpDown = true;
            pickerFillTime.ShowUpDown = true;
        }

        /// <summary>
        /// With no trade (add mode), the controls keep their defaults. Combos are matched by
        /// display text with case ignored; a value missing from the loaded lists leaves that combo
        /// unmatched, and btnSave_Click then refuses to save.
        /// </summary>
        private void ChangeData()
        {
            if (_trade == null)
                return;

            // Setting the broker first fires cmbBroker_SelectedIndexChanged, which fills
            // cmbPlatform; the platform lookup below depends on that list already existing.
            cmbBroker.SelectedItem = cmbBroker.FindItemExact(_trade.Custodian_Name, false);

            cmbFilledBy.SelectedItem = cmbFilledBy.FindItemExact(_trade.Trader_Name, false);

            cmbPlatform.SelectedItem = cmbPlatform.FindItemExact(_trade.TradingInterface_Name, false);

            IsBuyOrder = _trade.TradeSide == "Buy" ? true : false;

            numOrderSize.Value = _trade.Quantity;

            // This selection fires cmbRIC_SelectedIndexChanged, which fills the ISIN, NSIN and
            // CUSIP boxes and the broker property.
            cmbRIC.SelectedItem = cmbRIC.FindItemExact(_trade.Instrument_RIC, false);

            cmbCurrency.SelectedItem = cmbCurrency.FindItemExact(_trade.Currency_Code, false);

            txtTickedId.Text = _trade.Broker_Ticket_ID;

            // Date and time each sit in their own picker; btnSave_Click recombines them as the
            // date part plus the time of day.
            pickerEntryDate.Value = _trade.Date_Entered.Date;
            pickerEntryTime.Value = _trade.Date_Entered;

            pickerFillDate.Value = _trade.Date_Traded.Date;
            pickerFillTime.Value = _trade.Date_Traded;

            // Selecting an order type enables or disables the limit and stop-limit editors through
            // cmbOrderType_SelectedIndexChanged.
            cmbOrderType.SelectedItem = cmbOrderType.FindItemExact(_trade.Order_Type, false);

            cmbOrderFlag.SelectedItem = cmbOrderFlag.FindItemExact(_trade.OrderFlag, false);

            numLimitPrice.Value = _trade.LimitPrice;

            numStopLimitPrice.Value = _trade.StopLimitPrice;

            numFillPrice.Value = _trade.FillPrice;

            numOrderCost.Value = _trade.TicketCost;

            numFillSize.Value = _trade.FilledSize;
        }

        /// <summary>
        /// Fetches seven XML payloads within one service scope, then deserializes each into lists
        /// or combo items. A null payload is skipped, leaving its combo or list empty.
        /// </summary>
        private void AddData()
        {
            byte[] traders;
            byte[] custodians;
            byte[] tradingInterfaces;
            byte[] ricSymbols;
            byte[] currencies;
            byte[] orderFlags;
            byte[] tickedToTradeTicketFillForm;

            using (Service service = new Service())
            {
                traders = service.GetTradersPms(frmMain.GInstance.UserDataBaseName);
                custodians = service.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
                tradingInterfaces = service.GetTradingInterfaces(frmMain.GInstance.UserDataBaseName);
                ricSymbols = service.GetRICSymbolsWithISINNSINCUSIP(frmMain.GInstance.UserDataBaseName);
                currencies = service.GetCurrencies(frmMain.GInstance.UserDataBaseName);
                orderFlags = service.GetOrderFlags(frmMain.GInstance.UserDataBaseName);
                tickedToTradeTicketFillForm = service.GetInstrumentsToCustodiansToTradeTicketFill(frmMain.GInstance.UserDataBaseName);
            }

            Encoding.ASCII.GetString(traders);
            Encoding.ASCII.GetString(custodians);
            Encoding.ASCII.GetString(tradingInterfaces);
            Encoding.ASCII.GetString(tradingInterfaces);
            Encoding.ASCII.GetString(tradingInterfaces);
            Encoding.ASCII.GetString(tradingInterfaces);
            Encoding.ASCII.GetString(tradingInterfaces);

            if (traders != null)
            {
                using (var ms = new MemoryStream(traders))
                {
                    ms.Position = 0;

                    XmlSerializer ser = new XmlSerializer(typeof(List<TicketsPms>));

                    // Only rows with Is_Trader equal to 1 are offered; the item value is the whole
                    // record, whose TraderPMID is read on save.
                    foreach (var trader in (ser.Deserialize(ms) as List<TicketsPms>).Where(x => x.Is_Trader == 1))
                    {
                        cmbFilledBy.Items.Add(new RadListDataItem(trader.TraderCode, trader));
                    }
                }
            }

            if (custodians != null)
            {
                using (var ms = new MemoryStream(custodians))
                {
                    ms.Position = 0;

                    XmlSerializer ser = new XmlSerializer(typeof(List<Custodians>));

                    // Only brokers (IsBroker equal to 1) are listed, with the custodian Id as
                    // value; later code converts that value to int for filtering and lookups.
                    foreach (var custodian in (ser.Deserialize(ms) as List<Custodians>).Where(x => x.IsBroker == 1))
                    {
                        cmbBroker.Items.Add(new RadListDataItem(custodian.Code, custodian.Id));
                    }
                }
            }

            if (tradingInterfaces != null)
            {
                using (var ms = new MemoryStream(tradingInterfaces))
                {
                    ms.Position = 0;

                    XmlSerializer ser = new XmlSerializer(typeof(List<TradingInterface>));

                    // Not bound to a combo here; cmbPlatform is filled only after a broker is
                    // chosen.
                    _tradingInterfaceList = ser.Deserialize(ms) as List<TradingInterface>;
                }
            }

            if (ricSymbols != null)
            {
                using (var ms = new MemoryStream(ricSymbols))
                {
                    ms.Position = 0;

                    XmlSerializer ser = new XmlSerializer(typeof(List<RICSymbolWithAllProperties>));

                    var _instruments = ser.Deserialize(ms) as List<RICSymbolWithAllProperties>;

                    List<string> parentInstruments = new List<string>();

                    // The instrument list is limited to the RICs of the parent ticket.
                    Ticket parentTicket = (_node.Parent as ExxNode).data as Ticket;

                    // A single-trade ticket contributes its one RIC; otherwise the RICs are pulled
                    // out of the ComplexInstrument formula.
                    if (!string.IsNullOrEmpty(parentTicket.SingleTradeTypeName))
                    {
                        parentInstruments.Add(parentTicket.InstrumentRIC);
                    }
                    else
                    {
                        // Brackets, operators and parentheses are stripped, and the rest is split
                        // on square brackets. For example, "([A.X]+[B.Y])*[C.Z]" becomes
                        // "[A.X][B.Y][C.Z]" and then "A.X", "B.Y", "C.Z"; tokens such as a space
                        // or a coefficient match no RIC in the join below.
                        string[] chars = parentTicket.ComplexInstrument
                            .Replace("(", "")
                            .Replace(")", "")
                            .Replace("+", "")
                            .Replace("-", "")
                            .Replace("*", "")
                            .Replace("/", "")
                            .Split(new char[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);

                        parentInstruments.AddRange(chars);
                    }

                    // The join keeps instruments whose RIC equals a parsed token; a RIC that
                    // appears twice in the formula yields the same list element twice, which
                    // Distinct collapses.
                    foreach (var item in _instruments.Join(parentInstruments, r => r.Instrument_RIC, m => m, (r, m) => { return r; }).Distinct())
                    {
                        cmbRIC.Items.Add(new RadListDataItem(item.Instrument_RIC, item));
                    }
                }
            }

            if (currencies != null)
            {
                using (var ms = new MemoryStream(currencies))
                {
                    ms.Position = 0;

                    XmlSerializer ser = new XmlSerializer(typeof(List<IdWithName>));

                    foreach (var currency in (ser.Deserialize(ms) as List<IdWithName>))
                    {
                        // Text and value are both the currency Id, and save stores the text as
                        // Currency_Code.
                        cmbCurrency.Items.Add(new RadListDataItem(currency.Id, currency.Id));
                    }
                }
            }

            if (orderFlags != null)
            {
                using (var ms = new MemoryStream(orderFlags))
                {
                    ms.Position = 0;

                    XmlSerializer ser = new XmlSerializer(typeof(List<IdWithName>));
                    foreach (var orderFlag in (ser.Deserialize(ms) as List<IdWithName>))
                    {
                        // The flag's Name is shown, and save stores that text as OrderFlag, not
                        // the Id.
                        cmbOrderFlag.Items.Add(new RadListDataItem(orderFlag.Name, orderFlag.Id));
                    }
                }
            }

            if (tickedToTradeTicketFillForm != null)
            {
                using (var ms = new MemoryStream(tickedToTradeTicketFillForm))
                {
                    ms.Position = 0;

                    XmlSerializer ser = new XmlSerializer(typeof(List<SymbolData>));

                    _instrumentToCustodianList = ser.Deserialize(ms) as List<SymbolData>;
                }
            }

            // Each item's value is the boxed enum, which cmbOrderType_SelectedIndexChanged casts
            // back to OrderType.
            foreach (var orderType in Enum.GetValues(typeof(OrderType)))
            {
                cmbOrderType.Items.Add(new RadListDataItem { Text = orderType.ToString(), Value = orderType });
            }
        }

        /// <summary>
        /// Does nothing until both broker and RIC are selected; after that, a pair with no matching
        /// custodian and RIC row clears the box.
        /// </summary>
        private void changeBrokerProperty()
        {
            if (cmbBroker.SelectedIndex > -1 && cmbRIC.SelectedIndex > -1)
            {
                int custodianId = Convert.ToInt32(cmbBroker.SelectedItem.Value);

                var conIdData = _instrumentToCustodianList.FirstOrDefault(x => x.RIC == cmbRIC.SelectedItem.Text && x.CustodianId == custodianId);

                if (conIdData != null)
                {
                    txtBrokerProperty.Text = conIdData.ConId;
                }
                else
                {
                    txtBrokerProperty.Text = "";
                }
            }
        }

        /// <summary>
        /// Fill size divided by order size, as a percentage: a fill of 250 against an order of 1000
        /// gives 25. If either is zero, the previous percentage stays.
        /// </summary>
        private void changeProcentFill()
        {
            if (numOrderSize.Value != 0 && numFillSize.Value != 0)
                numProcentFill.Value = numFillSize.Value / numOrderSize.Value * 100;
        }

        #region Events

        private void picSide_Click(object sender, EventArgs e)
        {
            IsBuyOrder = !IsBuyOrder;
        }

        /// <summary>
        /// Clearing the platform items drops any platform chosen for the previous broker, so the
        /// user must pick one again before saving.
        /// </summary>
        private void cmbBroker_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            changeBrokerProperty();

            int custodianId = Convert.ToInt32(cmbBroker.SelectedItem.Value);

            var tradingInterfaces = _tradingInterfaceList.Where(x => x.CustodianId == custodianId);

            cmbPlatform.Items.Clear();

            foreach (TradingInterface tradingInterface in tradingInterfaces)
            {
                cmbPlatform.Items.Add(new RadListDataItem(tradingInterface.Name, tradingInterface));
            }
        }

        private void cmbRIC_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            changeBrokerProperty();

            // The item value is the whole instrument record that AddData stored, so its security
            // IDs and name can be shown directly.
            RICSymbolWithAllProperties ric = (RICSymbolWithAllProperties)cmbRIC.SelectedItem.Value;

            txtISIN.Text = ric.SecurityID1_ISIN;

            txtNSIN.Text = ric.SecurityID2_NSIN;

            txtCUSIP.Text = ric.SecurityID3_CUSIP_US;

            lblNameOfRIC.Text = ric.Instrument_Name;
        }

        private void numOrderSize_ValueChanged(object sender, EventArgs e)
        {
            changeProcentFill();
        }

        private void numFillSize_ValueChanged(object sender, EventArgs e)
        {
            changeProcentFill();
        }

        private void cmbOrderType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            OrderType orderType = (OrderType)cmbOrderType.SelectedItem.Value;

            // The limit price applies to Limit, StopLimit and MIT orders, and the stop-limit price
            // only to StopLimit. Disabled editors still keep their values, and save writes them.
            numLimitPrice.Enabled = orderType == OrderType.Limit || orderType == OrderType.StopLimit || orderType == OrderType.MIT;

            numStopLimitPrice.Enabled = orderType == OrderType.StopLimit;
        }

        private void cmbOrderFlag_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Builds the node label from the saved trade. For example, broker "BRK", RIC "AB.C", name
        /// "Alpha", side Buy, 100 filled at 12.5 gives "BRK - AB.C - Alpha | Buy | 100 | 12.5".
        /// </summary>
        private void CreateNode()
        {
            string name = _trade.Custodian_Name + " - " + _trade.Instrument_RIC + " - " + _trade.Instrument_Name + " | " + _trade.TradeSide + " | " + _trade.FilledSize + " | " + _trade.FillPrice;

            if (!_isUpdate)
            {
                ExxNode node = new ExxNode(name, InstrumentPanelEntityType.Symbol)
                {
                    Tag = "trade",
                    CheckType = CheckType.CheckBox,
                    data = _trade,
                };

                _trvStructure.BeginUpdate();
                // The new node goes into both the tree's Nodes and the ExxNode's own Childs list;
                // Begin/EndUpdate wrap the change so the tree redraws once.
                _node.Nodes.Add(node);
                _node.Childs.Add(node);
                _trvStructure.EndUpdate();

                _trades.Add(_trade);
            }
            else
            {
                _trvStructure.BeginUpdate();
                // In update mode _node is the trade's own node, so it is relabelled and given the
                // new Trade object in place.
                _node.Name = name;
                _node.Text = name;
                _node.data = _trade;
                _trvStructure.EndUpdate();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Every combo must have a selection, and order size, fill size and fill price must be
            // non-zero; limit prices and cost may stay zero.
            if (cmbBroker.SelectedIndex <= -1 || 
                cmbFilledBy.SelectedIndex <= -1 || 
                cmbPlatform.SelectedIndex <= -1 || 
                cmbRIC.SelectedIndex <= -1 || 
                cmbCurrency.SelectedIndex <= -1 || 
                cmbOrderType.SelectedIndex <= -1 || 
                cmbOrderFlag.SelectedIndex <= -1 || 
                numOrderSize.Value == 0 || 
                numFillSize.Value == 0 || 
                numFillPrice.Value == 0 ||  
                txtTickedId.Text == string.Empty)
            {
                RadMessageBox.Show("You should fill all fields", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // A new object is built rather than changing the old one. TradeId carries over in
            // update mode and is 0 in add mode, until the service returns the real id.
            _trade = new Trade()
            {
                TradeId = _trade?.TradeId ?? 0,

                TicketId = (int)cmbTicketId.SelectedItem.Value,

                Custodian_ID = (int)cmbBroker.SelectedItem.Value,
                Custodian_Name = cmbBroker.SelectedItem.Text,

                Trader_ID = (cmbFilledBy.SelectedItem.Value as TicketsPms).TraderPMID,
                Trader_Name = cmbFilledBy.SelectedItem.Text,

                TradingInterface_ID = (cmbPlatform.SelectedItem.Value as TradingInterface).Id,
                TradingInterface_Name = cmbPlatform.SelectedItem.Text,

                TradeSide = IsBuyOrder ? "Buy" : "Sell",
                Quantity = numOrderSize.Value,

                Instrument_RIC = cmbRIC.SelectedItem.Text,
                Instrument_Name = (cmbRIC.SelectedItem.Value as RICSymbolWithAllProperties).Instrument_Name,

                Currency_Code = cmbCurrency.SelectedItem.Text,

                ISIN = txtISIN.Text,
                NSIN = txtNSIN.Text,
                CUSIP = txtCUSIP.Text,
                Broker_Property = txtBrokerProperty.Text,

                Broker_Ticket_ID = txtTickedId.Text,

                Date_Entered = pickerEntryDate.Value.Date + pickerEntryTime.Value.TimeOfDay,

                Date_Traded = pickerFillDate.Value.Date + pickerFillTime.Value.TimeOfDay,

                Order_Type = cmbOrderType.SelectedItem.Text,

                OrderFlag = cmbOrderFlag.SelectedItem.Text,

                LimitPrice = numLimitPrice.Value,

                StopLimitPrice = numStopLimitPrice.Value,

                PercentageFill = numProcentFill.Value,

                FillPrice = numFillPrice.Value,

                TicketCost = numOrderCost.Value,

                FilledSize = numFillSize.Value
            };

            // The trade is serialized to XML in memory and copied into a byte array, which is what
            // SaveTrade takes.
            using (MemoryStream stream = new MemoryStream())
            {
                using (Service Service = new Service())
                {
                    try
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(Trade));
                        serializer.Serialize(stream, _trade);
                    }
                    catch
                    {

                    }

                    stream.Position = 0;

                    byte[] data = new byte[stream.Length];

                    stream.Read(data, 0, (int)stream.Length);

                    string response = null;

                    // For an add, a reply made only of digits is taken as the new TradeId before
                    // the node is created; any other reply is shown as the error text.
                    if (!_isUpdate)
                    {
                        response = Service.SaveTrade(frmMain.GInstance.UserDataBaseName, data, _isUpdate);

                        if (response.All(char.IsDigit))
                        {
                            _trade.TradeId = Convert.ToInt32(response);

                            CreateNode();
                        }
                        else
                        {
                            RadMessageBox.Show(response, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                    }
                    else
                    {
                        response = Service.SaveTrade(frmMain.GInstance.UserDataBaseName, data, _isUpdate);

                        // For an update, only the reply "1" counts as success; otherwise the reply
                        // text is shown and the tree is left unchanged.
                        if (response == "1")
                        {
                            CreateNode();
                        }
                        else
                        {
                            RadMessageBox.Show(response, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                    }

                    // The dialog closes after either outcome, including a failed save, once any
                    // error box has been dismissed.
                    _isUpdate = false;

                    Close();
                }
            }
        }
    }
}
