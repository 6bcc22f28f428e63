/*
 * A WinForms panel for trading one instrument: it holds the chosen data feed and subscribed
 * symbol, the chosen broker and the symbol sent to it, and the order size. Its order paths build
 * OrderInfo objects and pass them to TradingManager, after CheckCanPlaceOrder gates them.
 * One-click mode skips the confirmation dialogs. The units-or-amounts volume mode is kept per feed
 * and symbol in a locked mapping. An embedded OrderControl submits paired profit-taking and
 * stop-loss orders and has its price filled from quotes or fills. The fields _currentBroker,
 * _tradeSymbol, _subscribedSymbol and _currentDataFeedName are read by nearly every method, so
 * they must be set before any order or price path runs.
 */
using M4.M4Components.Chart.Base.ControlsTradingChart;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Trading.Controls
{
    public partial class TradingAndOrderRouting : UserControl, IDisposable
    {
        #region Fields

        private System.Timers.Timer _skipper;

        /// <summary>
        /// Maps a feed name to (symbol, flag) pairs; GetUnitsOrAmounts keeps at most one pair per
        /// symbol by removing the old pair and appending the new one. Touch it only while holding
        /// _unitsOrAmountsLocker.
        /// </summary>
        private Dictionary<string, List<KeyValuePair<string, bool>>> _unitsOrAmountsMapping =
            new Dictionary<string, List<KeyValuePair<string, bool>>>();

        private object _unitsOrAmountsLocker = new object();

        private Dictionary<string, Action> _pendingActions = new Dictionary<string, Action>();

        private bool _skip;

        private object _skipLocker = new object();

        private IDataManager _dataManager;

        private TradingManager _tradingManager;

        private TickerInfoManager _tickerInfoManager;
        private ctlChart _chart;
        private ctlTradingChart _tradingChart;
        private frmMain _frmMain;

        /// <summary>
        /// Starts true; the UnitsOrAmounts setter copies every change to numTradingSize,
        /// btnUnitsAmounts and both tickers.
        /// </summary>
        private bool _unitsOrAmounts = true;

        /// <summary>
        /// Created only when the constructor receives a chart, so it stays null otherwise.
        /// </summary>
        private ChartOrdersManager _chartOrdersManager;

        private LoopSystemManager _loopSystemManager;

        /// <summary>
        /// The symbol subscribed on _currentDataFeedName; quote-based price sources need it to be
        /// non-null.
        /// </summary>
        private CommonObjects.ManagerSymbol _subscribedSymbol;
        private string _currentDataFeedName;
        /// <summary>
        /// An empty or null broker makes CheckCanPlaceOrder and ExitAll refuse with a "Broker not
        /// selected." message.
        /// </summary>
        private string _currentBroker;
        /// <summary>
        /// Kept equal to txtTradeSymbol.Text by SetBrokerSymbol; exposed read-only through
        /// BrokerSymbol.
        /// </summary>
        private string _tradeSymbol;
        private CommonObjects.ManagerSymbol _brokerSymbol;
        /// <summary>
        /// Read through OneClickTrading; when true, order and exit paths skip their confirmation
        /// dialogs.
        /// </summary>
        private bool _oneClickTrading;
        private bool _showPositionsOnChart, _showTradesOnChart, _showOrdersOnChart;

        private PegManager _pegManager;
        private TickerTemplatesManager _tickerTemplatesManager;

        /// <summary>
        /// Built in the constructor and appended as a new last row of tlpTradingAndOrderRouting.
        /// </summary>
        private OrderControl _orderControl;

        private System.ComponentModel.IContainer components;
        internal RadDropDownList cmbDataFeeds;
        private RadButton btnKillBids;
        private RadButton btnKillOffers;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private TableLayoutPanel tlpTradingAndOrderRouting;
        private RadButton btnReversePosition;
        private RadButton btnExitAll;
        private RadTextBox txtPriceAndSize;
        private CutomUI.SizesNumericUpDown numTradingSize;
        private CutomUI.Ticker AskTicker;
        private CutomUI.Ticker BidTicker;
        private RadTextBox txtTradeSymbol;
        internal RadTextBox txtFeedSymbol;
        private RadDropDownList cmbIxreTiaSymbol;
        private RadDropDownList cmbLoopSystem;
        private CutomUI.DBuffTableLayoutPanel tlpLoopSystemOutput;
        private RadContextMenu mnuTicker;
        private RadMenuItem mnuEditTickerProperties;
        private RadButton btnKillAll;
        private TableLayoutPanel tlpTradingToolbar;
        private CutomUI.ctlColorSelector pnlTradingSymbolLink;
        private CutomUI.ToggleButton btnShowOrders;
        private CutomUI.ToggleButton btnShowTrades;
        private CutomUI.ToggleButton btnEditTickerTemplates;
        private CutomUI.ToggleButton btnTradingType;
        private CutomUI.ToggleButton btnUnitsAmounts;
        private CutomUI.ToggleButton btnUpdateTickerInfo;
        private CutomUI.ToggleButton btnPegSymbols;
        private RadDropDownList cmbTickerTemplates;
        private RadButton btnHitBid;
        private RadButton btnHitOffer;
        private RadSpinEditor numHitBid;
        private RadSpinEditor numHitOffer;
        private TableLayoutPanel tlpHitBid;
        private TableLayoutPanel tlpHitOffer;
        private TableLayoutPanel tlpJoinBid;
        private RadButton btnJoinBID;
        private RadSpinEditor numJoinBid;
        private TableLayoutPanel tlpJoinOffer;
        private RadButton btnJoinOFFER;
        private RadSpinEditor numJoinOffer;
        private RadButton btnExitAllAndCXL;
        private TableLayoutPanel tableLayoutPanel1;
        private RadDropDownList cmbBrokers;
        private PictureBox btnOpenBrokerManager;
        private RadLabel lblAccount;
        private RadLabel radLabel1;
        private CutomUI.ctlColorSelector pnlAccountLinkColor;
        private CutomUI.ctlColorSelector pnlSubAccountLinkColor;
        private RadLabel radLabel2;
        private RadLabel radLabel3;
        private RadDropDownList cmbProfile;
        private RadDropDownList cmbGroup;
        private CutomUI.ctlColorSelector pnlProfileLinkColor;
        private CutomUI.ctlColorSelector pnlGroupLinkColor;
        private RadDropDownList cmbAccount;
        private RadDropDownList cmbSubAccount;

        #endregion

        #region Properties

        public string DataFeedName
        {
            get { return _currentDataFeedName; }
            // Setting a name not found in cmbDataFeeds leaves no item selected and passes null as
            // the feed text.
            set
            {
                var newValue = value;

                if (newValue == _currentDataFeedName) return;

                RadListDataItem item = null;
                if (!string.IsNullOrWhiteSpace(newValue))
                {
                    item = cmbDataFeeds.FindItemExact(newValue, true);
                }

                // The selection handler is detached while the item is set, so
                // cmbDataFeeds_SelectedIndexChanged does not run a second time for this change.
                cmbDataFeeds.SelectedIndexChanged -=
                    cmbDataFeeds_SelectedIndexChanged;
                cmbDataFeeds.SelectedItem = item;
                cmbDataFeeds.SelectedIndexChanged +=
                    cmbDataFeeds_SelectedIndexChanged;
                // The symbol text is kept as it is, but the stored feed name and the subscription
                // move to the new feed, as when Enter is pressed in the symbol box.
                ChangeFeedSymbol(item?.Text, txtFeedSymbol.Text);
            }
        }

        public string FeedSymbol // Linking
        {
            get { return _subscribedSymbol?.Name; }
            // Only the text box changes here; the stored subscription and the getter's value are
            // not updated by this setter.
            set
            {
                var newValue = value;

                if (newValue == _subscribedSymbol?.Name) return;
                txtFeedSymbol.Text = newValue;
            }
        }

        public string BrokerName // Linking
        {
            get { return _currentBroker; }
            // Unlike DataFeedName, this setter does not suppress cmbBrokers' selection event, and
            // it does not assign _currentBroker itself; it then raises OnLinkChanged.
            set
            {
                var newValue = value;

                if (newValue == _currentBroker) return;

                RadListDataItem item = null;
                if (!string.IsNullOrWhiteSpace(newValue))
                {
                    item = cmbBrokers.FindItemExact(newValue, true);
                }

                cmbBrokers.SelectedItem = item;
                OnLinkChanged();
            }
        }

        public string BrokerSymbol
        {
            get { return _tradeSymbol; }
        }

        /// <summary>
        /// Null becomes an empty string, so null with an empty stored symbol still differs at the
        /// check: for example, null against "" proceeds, stores "" in both the field and the text
        /// box, and raises OnLinkChanged.
        /// </summary>
        public void SetBrokerSymbol(string newSymbol) // Linking
        {
            var oldSymbol = _tradeSymbol;
            if (newSymbol == oldSymbol) return;

            _tradeSymbol = txtTradeSymbol.Text = newSymbol ?? string.Empty;
            OnLinkChanged();
        }

        public bool UnitsOrAmounts
        {
            get { return _unitsOrAmounts; }
            // Nothing runs when the value is unchanged. The toggle button is only set when it
            // disagrees, so it is not re-set needlessly when the change came from the button.
            set
            {
                var newValue = value;

                if (_unitsOrAmounts != newValue)
                {
                    _unitsOrAmounts = newValue;
                    numTradingSize.UnitsOrAmounts = newValue;
                    if (btnUnitsAmounts.IsChecked != newValue)
                        btnUnitsAmounts.ToggleState = newValue ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;

                    AskTicker.SetVolumeType(newValue);
                    BidTicker.SetVolumeType(newValue);

                    // The current feed and symbol are copied to locals, and the new flag is stored
                    // for that pair through UpdateUnitsOrAmounts.
                    var symbol = _subscribedSymbol;
                    var feedName = _currentDataFeedName;
                    UpdateUnitsOrAmounts(feedName, symbol, newValue);
                }
            }
        }

        public bool OneClickTrading
        {
            get { return _oneClickTrading; }
            // ChangeTradingType applies the mode to this panel; the question that follows only
            // decides whether TradingTypeChanged is also raised for the rest of the platform.
            set
            {
                var newValue = value;

                if (_oneClickTrading != newValue)
                {
                    ChangeTradingType(newValue);

                    var typeName = newValue ? "1-Click" : "2-Click";
                    var dr = RadMessageBox.Show(this, "Do you want to apply '" + typeName + " Trading' to entire platform?",
                        "Confirm action", MessageBoxButtons.YesNo, RadMessageIcon.Question);

                    // BeginInvoke runs the TradingTypeChanged handlers asynchronously, so this
                    // setter can return before they finish.
                    if (dr == DialogResult.Yes)
                        TradingTypeChanged?.BeginInvoke(newValue, null, null);
                }
            }
        }

        /// <summary>
        /// Reflects the link panel's background; the constructor starts it at
        /// TradingLink.UnlinkedColor.
        /// </summary>
        public Color LinkColor
        {
            get { return pnlTradingSymbolLink.BackColor; }
        }

        #endregion

        #region Events

        public event Action<TradingAndOrderRouting, Color> LinkColorChanged;

        public event Action<bool> TradingTypeChanged;

        #endregion

        public TradingAndOrderRouting(IDataManager dataManager, TradingManager tradingManager, ctlChart chart = null, ctlTradingChart tradingChart = null)
        {
            // InitializeComponent must run first, because every later step reads the
            // designer-created controls.
            InitializeComponent();
            _frmMain = frmMain.GInstance;
            _dataManager = dataManager;
            _dataManager.NewQuote += DataManager_NewQuote;

            _tradingManager = tradingManager;
            _tradingManager.BrokerSettingsChanged += TradingManager_BrokerSettingsChanged;
            _tradingManager.ConnectionChanged += TradingManager_ConnectionChanged;
            _tradingManager.OrderUpdated += TradingManager_OrderUpdated;
            _tradingManager.PositionUpdated += TradingManager_PositionUpdated;
            if (chart != null)
            {
                _chartOrdersManager = new ChartOrdersManager(chart, _tradingManager, _dataManager);
                _chart = chart;
            }
            _pegManager = TradingLink.Manager.PegManager;
            _tickerTemplatesManager = TradingLink.Manager.TickerTemplatesManager;
            _tickerInfoManager = TradingLink.Manager.TickerInfoManager;

            _tradingChart = tradingChart;

            // The broker and feed combos are filled before the mapping, IxreTia and template data
            // load, so later steps can find items in them.
            RefreshBrokers();

            RefreshDataFeeds();

            LoadUnitsOrAmountsMapping();

            LoadIxreTia();

            // These are static events, so their subscriptions hold a reference to this control for
            // as long as they stay attached.
            ctlWatch.SymbolsChanged += OnLoopSymbolsChanged;
            LoopSystemManager.LoopSystemUpdated += OnLoopSystemUpdated;
            ctlIxreTiaSetupPanel.SystemsChanged += OnIxreTiaChanged;

            LoadLastTickerTemplate();
            RefreshTickerTemplates();

            pnlTradingSymbolLink.Value = TradingLink.UnlinkedColor;

            // The order control defaults to a Day buy order priced from the user's latest fill.
            // The OrderControl handlers are attached before PriceSource is assigned.
            _orderControl = new OrderControl();
            _orderControl.Flags = Expiration.Day;
            _orderControl.IsBuyOrder = true;
            _orderControl.OnPriceSourceChanged += OrderControl_OnPriceSourceChanged;
            _orderControl.OnSubmit += OrderControl_OnSubmit;
            _orderControl.PriceSource = PriceSource.MyLatestTrade;
            // RowCount is raised first so that the new last row index exists before the control is
            // placed in it and spanned across all columns.
            tlpTradingAndOrderRouting.RowCount++;
            tlpTradingAndOrderRouting.Controls.Add(_orderControl, 0, tlpTradingAndOrderRouting.RowCount - 1);
            tlpTradingAndOrderRouting.SetColumnSpan(_orderControl, tlpTradingAndOrderRouting.ColumnCount);

            InitializerBrokerData _InitializerBrokerData = InitializerBrokerData.Instance;
            // In advisor mode each of the four allocation combos gets a blank first entry, which
            // OrderControl_OnSubmit treats as "nothing chosen" at index 0.
            if (frmMain.GInstance.IBAdvisor)
            {
                cmbGroup.Items.Add("");
                cmbProfile.Items.Add("");
                cmbSubAccount.Items.Add("");
                cmbAccount.Items.Add("");

                if (_InitializerBrokerData.IBGroups != null)
                {
                    foreach (var group in _InitializerBrokerData.IBGroups?.Group)
                    {
                        cmbGroup.Items.Add(group.name);
                    }
                }

                if (_InitializerBrokerData.IBProfiles != null)
                {
                    foreach (var profile in _InitializerBrokerData.IBProfiles?.AllocationProfile)
                    {
                        cmbProfile.Items.Add(profile?.name);
                    }
                }

                if (_InitializerBrokerData.IBAccounts != null)
                {
                    // Sub-accounts list every alias, while accounts list each FamilyId once. For
                    // example, aliases A1 and A2 under family F1 give sub-accounts "", A1, A2 and
                    // accounts "", F1.
                    foreach (var account in _InitializerBrokerData.IBAccounts.AccountAlias)
                    {
                        cmbSubAccount.Items.Add(account.alias);

                        if (cmbAccount.Items.FirstOrDefault(item => item.ToString() == account.FamilyId) == null)
                        {
                            cmbAccount.Items.Add(account.FamilyId);
                        }
                    }
                }
            }
            else
            {
                // Outside advisor mode the allocation controls are taken out and disposed, and the
                // layout's row styles are trimmed down to 11.
                Controls.Remove(cmbAccount);
                Controls.Remove(cmbProfile);
                Controls.Remove(cmbGroup);
                Controls.Remove(cmbSubAccount);
                Controls.Remove(radLabel1);
                Controls.Remove(radLabel2);
                Controls.Remove(radLabel3);
                Controls.Remove(lblAccount);
                Controls.Remove(pnlAccountLinkColor);
                Controls.Remove(pnlSubAccountLinkColor);
                Controls.Remove(pnlProfileLinkColor);
                cmbAccount.Dispose();
                cmbProfile.Dispose();
                cmbGroup.Dispose();
                cmbSubAccount.Dispose();
                radLabel1.Dispose();
                radLabel2.Dispose();
                radLabel3.Dispose();
                lblAccount.Dispose();
                pnlAccountLinkColor.Dispose();
                pnlSubAccountLinkColor.Dispose();
                pnlProfileLinkColor.Dispose();
                pnlGroupLinkColor.Dispose();
                while (tlpTradingAndOrderRouting.RowStyles.Count != 11)
                {
                    tlpTradingAndOrderRouting.RowStyles.RemoveAt(tlpTradingAndOrderRouting.RowStyles.Count - 1);
                }
                Refresh();
            }
        }

        /// <summary>
        /// Builds an OCO pair: a limit order at ProfitTaking and a stop order at StopLoss that
        /// share symbol, side, quantity, TIF and expiration. It hands them to PlaceOCOOrders only
        /// after CheckCanPlaceOrder passes.
        /// </summary>
        private void OrderControl_OnSubmit(object sender, EventArgs e)
        {
            var orderControl = sender as OrderControl;
            if (orderControl != null)
            {
                var orderSide = orderControl.IsBuyOrder ? OrderSide.Buy : OrderSide.Sell;
                var profitTakingOrder = new OrderInfo()
                {
                    Type = OrderType.Limit,
                    LimitPrice = orderControl.ProfitTaking
                };
                var stopLossOrder = new OrderInfo()
                {
                    Type = OrderType.Stop,
                    StopPrice = orderControl.StopLoss
                };
                profitTakingOrder.TIF = stopLossOrder.TIF = orderControl.Flags;

                profitTakingOrder.Symbol = stopLossOrder.Symbol = BrokerSymbol;
                profitTakingOrder.ExpirationDate = stopLossOrder.ExpirationDate = orderControl.ExpirationDate;
                profitTakingOrder.Side = stopLossOrder.Side = orderSide;
                profitTakingOrder.Quantity = stopLossOrder.Quantity = numTradingSize.Value;
                // In advisor mode the submit is rejected with a message only when all four combos
                // are empty or on their blank first entry.
                if (frmMain.GInstance.IBAdvisor)
                {
                    if (cmbAccount.SelectedItem == null || cmbAccount.SelectedIndex == 0)
                    {
                        if (cmbSubAccount.SelectedItem == null || cmbSubAccount.SelectedIndex == 0)
                        {
                            if (cmbProfile.SelectedItem == null || cmbProfile.SelectedIndex == 0)
                            {
                                if (cmbGroup.SelectedItem == null || cmbGroup.SelectedIndex == 0)
                                {
                                    RadMessageBox.Show("Select Account or SubAccount or Profile or Group", "Name", MessageBoxButtons.OK, RadMessageIcon.Info);
                                    return;
                                }
                            }

                        }

                    }
                    // The first combo that is enabled and has a real selection wins, in the order
                    // Account, SubAccount, Profile, Group. Both account choices fill AccountId,
                    // while a profile or group fills its own field.
                    if (cmbAccount.Enabled && cmbAccount.SelectedItem != null && cmbAccount.SelectedIndex > 0)
                    {
                        profitTakingOrder.AccountId = stopLossOrder.AccountId = cmbAccount.SelectedItem.ToString();
                    }
                    else if (cmbSubAccount.Enabled && cmbSubAccount.SelectedItem != null && cmbSubAccount.SelectedIndex > 0)
                    {
                        profitTakingOrder.AccountId = stopLossOrder.AccountId = cmbSubAccount.SelectedItem.ToString();
                    }
                    else if (cmbProfile.Enabled && cmbProfile.SelectedItem != null && cmbProfile.SelectedIndex > 0)
                    {
                        profitTakingOrder.Profile = stopLossOrder.Profile = cmbProfile.SelectedItem.ToString();
                    }
                    else if (cmbGroup.Enabled && cmbGroup.SelectedItem != null && cmbGroup.SelectedIndex > 0)
                    {
                        profitTakingOrder.Group = stopLossOrder.Group = cmbGroup.SelectedItem.ToString();
                    }

                }
                // StopLimit is passed only so the confirmation text shows both prices. For
                // example, ProfitTaking 1.2 and StopLoss 1.1 read " limit at 1.2 stop at 1.1".
                if (CheckCanPlaceOrder(orderSide, OrderType.StopLimit, profitTakingOrder.LimitPrice, stopLossOrder.StopPrice))
                {
                    _tradingManager.PlaceOCOOrders(BrokerName, profitTakingOrder, stopLossOrder);
                }
            }
        }

        /// <summary>
        /// Returns true only when a broker is chosen, BrokerSymbol is non-blank, the size is above
        /// zero, and either one-click mode is on or the user presses OK. Each failure shows a
        /// notice and returns false.
        /// </summary>
        private bool CheckCanPlaceOrder(OrderSide? orderSide = null, OrderType? orderType = null, decimal limitPrice = 0, decimal stopPrice = 0)
        {
            var retCode = false;
            if (!string.IsNullOrEmpty(_currentBroker))
            {
                var broker = _currentBroker;
                var symbol = BrokerSymbol;
                var qty = numTradingSize.Value;
                if (!string.IsNullOrWhiteSpace(symbol) && qty > 0)
                {
                    if (!OneClickTrading)
                    {
                        // The text starts as the enum name. Limit and StopLimit replace it with
                        // the limit price, and Stop, StopLimit and MIT append the stop price; for
                        // example, Stop at 50 reads "Stop stop at 50".
                        var typeText = orderType.ToString();
                        if (orderType == OrderType.Limit || orderType == OrderType.StopLimit)
                        {
                            typeText = $" limit at {limitPrice}";
                        }
                        if (orderType == OrderType.Stop || orderType == OrderType.StopLimit || orderType == OrderType.MIT)
                        {
                            typeText += $" stop at {stopPrice}";
                        }

                        var msg = $"Are you sure you want to place an order to {orderSide} {qty} {symbol} @ {typeText} to {broker}?";
                        retCode = RadMessageBox.Show(this, msg, "Confirm order placing", MessageBoxButtons.OKCancel, RadMessageIcon.Question).IsOk();
                    }
                    else
                        retCode = true;
                }
                else
                    NotifyMessage("Invalid symbol and/or quantity.", "Info");
            }
            else
                NotifyMessage("Broker not selected.", "Info");

            return retCode;
        }

        private void OrderControl_OnPriceSourceChanged(object sender, PriceSource priceSource)
        {
            UpdatePriceSource(priceSource, true);
        }

        /// <summary>
        /// MyLatestTrade needs a broker and broker symbol, and the other quote sources need a feed
        /// and subscribed symbol. Missing data sets the price to 0. ActualPrice changes nothing, so
        /// the typed price stays.
        /// </summary>
        private async void UpdatePriceSource(PriceSource priceSource, bool shouldNotifyError = false)
        {
            if (priceSource == PriceSource.MyLatestTrade)
            {
                if (string.IsNullOrEmpty(BrokerSymbol) || string.IsNullOrWhiteSpace(_currentBroker))
                {
                    _orderControl.Price = 0;
                    return;
                }

                // The latest-trade path reads fills rather than a quote, so null is passed as the
                // quote.
                UpdatePrices(null, shouldNotifyError);
            }
            else if (priceSource != PriceSource.ActualPrice)
            {
                if (string.IsNullOrWhiteSpace(_currentDataFeedName) || _subscribedSymbol == null)
                {
                    _orderControl.Price = 0;
                    return;
                }

                UpdatePrices(await _dataManager.GetLastPriceAndVolume(_currentDataFeedName, _subscribedSymbol), shouldNotifyError);
            }
        }

        /// <summary>
        /// Invoke marshals to the order control's UI thread and re-enters this method there, then
        /// returns. Only the re-entered call computes and writes the price.
        /// </summary>
        private async void UpdatePrices(CommonObjects.WrappedQuote quote, bool shouldNotifyError = false)
        {
            if (_orderControl.InvokeRequired)
            {
                _orderControl.Invoke((MethodInvoker)(() => { UpdatePrices(quote, shouldNotifyError); }));
                return;
            }

            double? price = null;
            switch (_orderControl.PriceSource)
            {
                case PriceSource.BidPrice:
                    price = quote.Bid;
                    break;
                case PriceSource.AskPrice:
                    price = quote.Ask;
                    break;
                // The price is the average of bid and ask, for example 1.10 and 1.12 give 1.11. If
                // either is missing the price stays null and the order control keeps its old
                // price.
                case PriceSource.MidPrice:
                    if (quote.Bid != null && quote.Ask != null)
                        price = (quote.Bid.Value + quote.Ask.Value) / 2;
                    break;
                case PriceSource.LastPrice:
                    price = quote.Last;
                    break;
                case PriceSource.MyLatestTrade:
                    if (string.IsNullOrEmpty(BrokerSymbol) || string.IsNullOrWhiteSpace(_currentBroker))
                        break;

                    // Among executed orders it keeps the one with the latest ClosedTime and uses
                    // its AvgFillPrice. Warnings are shown only when shouldNotifyError is set.
                    var latestDate = DateTime.MinValue;
                    var tradeList = await _tradingManager.GetOrdersAsync(_currentBroker, BrokerSymbol);
                    if (tradeList.Count == 0 & shouldNotifyError)
                        ExceptionsHelper.Error.Show(this, "Trades for instrument \"" + BrokerSymbol + "\" not found ! Please verify trade details", "Warning");
                    else
                    {
                        foreach (var o in tradeList)
                        {
                            if (o.IsExecuted() && latestDate < o.ClosedTime)
                            {
                                latestDate = o.ClosedTime;
                                price = (double)o.AvgFillPrice;
                            }
                        }

                        // When nothing is executed, latestDate stays at DateTime.MinValue, so the
                        // gap is far above 24 hours and the stale-trade warning is shown.
                        var diff = DateTime.Now - latestDate;
                        if (diff.TotalHours >= 24 & shouldNotifyError)
                            ExceptionsHelper.Error.Show(this, "Your most recent trade for instrument \"" + BrokerSymbol + "\" was more than 24 hours ago ! Please verify trade details", "Warning");

                    }
                    break;

                case PriceSource.ActualPrice:
                    break;
            }

            if (price.HasValue)
                _orderControl.Price = (decimal)price.Value;
        }


        /// <summary>
        /// BeginInvoke queues the refresh on the UI thread and returns at once, so callers on other
        /// threads do not wait for it.
        /// </summary>
        private void RefreshBrokers()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)
                    (() => RefreshBrokers()));
                return;
            }

            var localBrokers = _tradingManager.GetLocalAccounts();
            var oldBroker = _currentBroker;

            cmbBrokers.Items.Clear();
            cmbBrokers.Items.AddRange(localBrokers);
            // After the list is rebuilt, the previous broker is reselected by exact text; if it is
            // no longer listed, nothing is selected.
            if (!string.IsNullOrWhiteSpace(oldBroker))
            {
                cmbBrokers.SelectedItem = cmbBrokers.FindItemExact(oldBroker, true);
            }
        }

        private void RefreshDataFeeds()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)
                    (() => RefreshDataFeeds()));
                return;
            }

            // Only logged-in feeds are listed. The previous selection is restored by its text,
            // since the old item object is gone after Clear.
            var oldItem = cmbDataFeeds.SelectedItem;
            cmbDataFeeds.Items.Clear();
            foreach (var feed in _dataManager.GetFeeds())
            {
                if (feed.LoggedIn)
                {
                    cmbDataFeeds.Items.Add(new RadListDataItem(feed.FeedKey));
                }
            }

            if (oldItem != null)
            {
                cmbDataFeeds.SelectedItem = cmbDataFeeds.FindItemExact(oldItem.Text, true);
            }
        }

        /// <summary>
        /// Resolves which symbol on the new feed corresponds to oldSymbol on the old feed, through
        /// the peg manager.
        /// </summary>
        private string GetCompatibleSymbol(string newFeedName, string oldFeedName, string oldSymbol)
        {
            return _pegManager.GetPegSymbol(newFeedName, oldFeedName, oldSymbol);
        }

        /// <summary>
        /// Returns null when either the feed or the symbol is blank, without asking the manager.
        /// </summary>
        private TickerInfo GetTickerInfo(string feedName, string symbol)
        {
            TickerInfo retVal = null;
            if (!string.IsNullOrWhiteSpace(feedName) && !string.IsNullOrWhiteSpace(symbol))
            {
                retVal = _tickerInfoManager.Get(symbol, feedName);
            }

            return retVal;
        }

        /// <summary>
        /// When no stored info exists, a fallback is built from the symbol's own decimals and pip
        /// data with BigFigure 3. The fallback is only returned, not saved. PipFraction and PipSize
        /// must have values.
        /// </summary>
        private TickerInfo GetOrTryCreateTickerInfo(string feedKey, CommonObjects.ManagerSymbol symbol)
        {
            var tickerInfo = GetTickerInfo(feedKey, symbol?.Name);
            if (tickerInfo == null && symbol != null)
            {
                tickerInfo = new TickerInfo()
                {
                    Symbol = symbol.Name,
                    FeedName = feedKey,
                    Decimals = symbol.Decimals,
                    PipFraction = symbol.PipFraction.Value,
                    Pip = symbol.PipSize.Value,
                    BigFigure = 3
                };
            }
            return tickerInfo;
        }

        private bool GetUnitsOrAmounts(string feedName, CommonObjects.ManagerSymbol symbol)
        {
            var tickerInfo = GetOrTryCreateTickerInfo(feedName, symbol);
            // The default comes from precision: Decimals 2 gives true and Decimals 5 gives false.
            // With no ticker info the current UnitsOrAmounts is kept.
            var newValue = tickerInfo == null
                ? UnitsOrAmounts
                : tickerInfo.Decimals <= 3;


            if (!string.IsNullOrWhiteSpace(feedName) && symbol != null)
            {
                lock (_unitsOrAmountsLocker)
                {
                    if (!_unitsOrAmountsMapping.ContainsKey(feedName))
                        _unitsOrAmountsMapping.Add(feedName, new List<KeyValuePair<string, bool>>());

                    // Find returns a default pair with a null key when the symbol is absent, which
                    // is why the key is tested for emptiness. A stored flag overrides the default
                    // and is moved to the end of the list.
                    var oldValueIndex =
                        _unitsOrAmountsMapping[feedName].Find(x => x.Key == symbol.Name);
                    if (!string.IsNullOrEmpty(oldValueIndex.Key))
                    {
                        newValue = oldValueIndex.Value;
                        _unitsOrAmountsMapping[feedName].Remove(oldValueIndex);
                    }

                    _unitsOrAmountsMapping[feedName].Add(
                        new KeyValuePair<string, bool>(symbol.Name, newValue));
                }
            }

            return newValue;
        }

        /// <summary>
        /// tickerInfo must be non-null. Precision is pushed before the price, and the volume type
        /// always follows the panel's current UnitsOrAmounts.
        /// </summary>
        private void UpdateTicker(CutomUI.Ticker ticker, TickerInfo tickerInfo, double price,
            int size)
        {
            ticker.UpdateTickerInfo(tickerInfo.Decimals, tickerInfo.Pip, tickerInfo.PipFraction);
            ticker.Price = (decimal)price;
            ticker.SetVolumeType(UnitsOrAmounts);
            ticker.VolumeValue = size;
        }

        /// <summary>
        /// Returns the broker call's result, or -1 when CheckCanPlaceOrder refuses. Broker, symbol
        /// and size are read after any confirmation dialog closes.
        /// </summary>
        private async Task<int> PlaceOrder(OrderSide orderSide, OrderType orderType = OrderType.Market,
            decimal limitPrice = 0, decimal stopPrice = 0, Expiration flags = Expiration.Day, DateTime? expirationDate = null)
        {
            if (CheckCanPlaceOrder(orderSide, orderType, limitPrice, stopPrice))
            {
                var broker = _currentBroker;
                var symbol = BrokerSymbol;
                var qty = numTradingSize.Value;

                var order = new OrderInfo()
                {
                    Symbol = symbol,
                    Quantity = qty,
                    Side = orderSide,
                    TIF = flags,
                    Type = orderType,
                    LimitPrice = limitPrice,
                    StopPrice = stopPrice,
                    ExpirationDate = expirationDate
                };

                // No control is touched after this await, so the continuation does not need to
                // return to the UI thread.
                return await _tradingManager.PlaceOrderAsync(broker, order).ConfigureAwait(false);
            }

            return -1;
        }

        /// <summary>
        /// Follows the same broker and symbol checks as CheckCanPlaceOrder but does not check the
        /// size. The confirmation is asked only in two-click mode, and Cancel returns without
        /// calling ExitAll on the manager.
        /// </summary>
        private void ExitAll()
        {
            if (!string.IsNullOrEmpty(_currentBroker))
            {
                var broker = _currentBroker;
                var symbol = BrokerSymbol;
                if (!string.IsNullOrWhiteSpace(symbol))
                {
                    if (!OneClickTrading)
                    {
                        var msg = "Are you sure you want to exit all positions of symbol " + symbol + " for " +
                                  broker + "?";
                        if (!RadMessageBox.Show(this, msg, "Confirm", MessageBoxButtons.OKCancel, RadMessageIcon.Question)
                            .IsOk()) return;
                    }

                    _tradingManager.ExitAll(broker, symbol);
                }
                else
                    NotifyMessage("Invalid symbol.", "Info");
            }
            else
                NotifyMessage("Broker not selected.", "Info");
        }
    }
}
