/*
 * Wires the trading control's UI and manager events to order placement, loop-system selection,
 * ticker display and chart overlays. Ticker clicks and the kill, join, hit, exit and reverse
 * buttons turn the current bid/ask and numeric offsets into calls to PlaceOrder or the control's
 * other order helpers. Quotes from the data manager and order/position events from the trading
 * manager update the tickers, order-control prices and the chart orders manager, filtered by
 * _currentBroker, _currentDataFeedName, _subscribedSymbol and BrokerSymbol. UpdateSkipper and
 * Timer_Elapsed coalesce bursts of UI work by key, and disposal unhooks every event subscribed
 * here before releasing the managers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using CommonObjects;
using CutomUI;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;
using M4.Trading.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Trading.Controls
{
    public partial class TradingAndOrderRouting : UserControl, IDisposable
    {
        #region Scope

        /// <summary>
        /// Disables the ticker and shows the given colors while a market Day order goes out, so
        /// repeated clicks cannot fire during the await. Limit and stop prices are passed as 0
        /// because a market order uses neither.
        /// </summary>
        private async void HandleTickerClick(CutomUI.Ticker ticker, Color backColor, Color foreColor, OrderSide orderSide)
        {
            var prevBackColor = ticker.BackColor;
            var prevForeColor = ticker.ForeColor;
            ticker.Enabled = false;
            ticker.BackColor = backColor;
            ticker.ForeColor = foreColor;
            await PlaceOrder(orderSide, OrderType.Market, 0, 0, Expiration.Day, null);
            // Keeps the highlight on screen for 100 ms even when PlaceOrder completes at once, so
            // the click gives visible feedback.
            await Task.Delay(100);
            ticker.BackColor = prevBackColor;
            ticker.ForeColor = prevForeColor;
            ticker.Enabled = true;
            // Redraws the ticker after its colors and enabled state are restored.
            ticker.UpdateUI(true);
        }
        #endregion
        #region Events

        private void Ticker_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
            // Only auto-sized tickers trigger a resize. The work is keyed "ContentsResized", so a
            // burst of these events within the 25 ms debounce window produces a single AdjustSize
            // call.
            if ((sender as Ticker).AutoSize)
            {
                UpdateSkipper("ContentsResized", AdjustSize);
            }
        }

        private void btnKillBids_Click(object sender, EventArgs e)
        {
            KillOrders(OrderSide.Buy);
        }

        private void btnKillOffers_Click(object sender, EventArgs e)
        {
            KillOrders(OrderSide.Sell);
        }

        private void btnKillAll_Click(object sender, EventArgs e)
        {
            // Passes OrderSide.Unknown rather than a concrete side, leaving KillOrders to decide
            // which orders that covers.
            KillOrders(OrderSide.Unknown);
        }

        private async void btnJoinBID_Click(object sender, EventArgs e)
        {
            // Builds a buy limit below the current bid by the offset. For example, bid 1.2050 and
            // offset 0.0002 give a limit of 1.2048. The stop argument is 0 because a limit order
            // has no stop.
            var price = BidTicker.Price - numJoinBid.Value;
            await PlaceOrder(OrderSide.Buy, OrderType.Limit, price, 0, Expiration.Day, null);
        }

        private async void btnJoinOFFER_Click(object sender, EventArgs e)
        {
            // Builds a sell limit above the current ask by the offset. For example, ask 1.2052 and
            // offset 0.0002 give 1.2054.
            var price = AskTicker.Price + numJoinOffer.Value;
            await PlaceOrder(OrderSide.Sell, OrderType.Limit, price, 0, Expiration.Day, null);
        }

        private async void btnHitBid_Click(object sender, EventArgs e)
        {
            // Builds a sell stop-limit that triggers at the current bid with its limit below it.
            // For example, bid 100.00 and offset 0.05 give stop 100.00 and limit 99.95.
            var stop = BidTicker.Price;
            var price = stop - numHitBid.Value;
            await PlaceOrder(OrderSide.Sell, OrderType.StopLimit, price, stop, Expiration.Day, null);
        }

        private async void btnHitOffer_Click(object sender, EventArgs e)
        {
            // Builds a buy stop-limit that triggers at the current ask with its limit above it.
            // For example, ask 100.10 and offset 0.05 give stop 100.10 and limit 100.15.
            var stop = AskTicker.Price;
            var price = stop + numHitOffer.Value;
            await PlaceOrder(OrderSide.Buy, OrderType.StopLimit, price, stop, Expiration.Day, null);
        }

        private void btnExitAll_Click(object sender, EventArgs e)
        {
            ExitAll();
        }

        private void btnExitAllAndCXL_Click(object sender, EventArgs e)
        {
            ExitAllAndCXL();
        }

        private void btnReversePosition_Click(object sender, EventArgs e)
        {
            ReversePosition();
        }

        private void btnOpenBrokerManager_Click(object sender, EventArgs e)
        {
            using (var frmBMD = new BrokerManagerDialog(_tradingManager))
            {
                // The dialog result is not acted on. The using block disposes the form after it
                // closes.
                frmBMD.ShowDialog(this).IsOk();
            }
        }

        private void cmbIxreTiaSymbols_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Needs a selected loop system, a selected symbol and a chosen data feed. Every path
            // that does not return below falls through to the reset at the end.
            RadListDataItem system = cmbLoopSystem.SelectedItem;
            RadListDataItem symbol = cmbIxreTiaSymbol.SelectedItem;

            if (symbol != null && system != null && !String.IsNullOrEmpty(_currentDataFeedName))
            {
                string name = system.Text;
                ManagerSymbol nSymbolInfo = symbol.Value as ManagerSymbol;

                if (nSymbolInfo != null && !String.IsNullOrEmpty(name))
                {
                    // The previous manager is kept only to decide between refreshing the existing
                    // display and rebuilding it through SetSystem.
                    var prevSystemManager = _loopSystemManager;

                    _loopSystemManager = frmMain.GInstance.GetLoopSystemManager(name, nSymbolInfo, _currentDataFeedName);

                    // Refreshes in place only when a manager was already active and the new one
                    // has a LoopSide. Otherwise the system is set up again from its ItemWrapper.
                    if (prevSystemManager != null && _loopSystemManager?.LoopSide != null)
                    {
                        UpdateLoopSystem();
                    }
                    else
                    {
                        ItemWrapper wrapper = system.Value as ItemWrapper;
                        SetSystem(wrapper);
                    }
                    // Returning here skips the reset that clears the symbol and manager.
                    return;
                }
            }
            else if (symbol != null && string.IsNullOrEmpty(_currentDataFeedName))
            {
                // After the message the method still falls through and clears the symbol
                // selection.
                RadMessageBox.Show(this, "Data Feed not selected.", "Info");
            }
            // Reached when a selection or the feed is missing, or when the symbol item holds no
            // ManagerSymbol. The symbol text and manager are dropped and SetSystem(null) clears
            // the system display.
            cmbIxreTiaSymbol.Text = String.Empty;
            _loopSystemManager = null;
            SetSystem(null);
        }

        private void cmbIxreTia_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A system selection rebuilds the symbol list. No selection clears the system text,
            // the manager and all symbol items.
            if (cmbLoopSystem.SelectedItem != null)
            {
                UpdateIxreTiaSymbols();
            }
            else
            {
                cmbLoopSystem.Text = String.Empty;
                _loopSystemManager = null;

                cmbIxreTiaSymbol.Items.Clear();
            }
        }

        private void ConditionControl_Click(object sender, EventArgs e)
        {
            // Relies on each condition control sitting directly in a TableLayoutPanel whose Tag is
            // the LoopSystemLeg. Its column index must equal the condition's index in
            // leg.Conditions, so moving controls between columns would show the wrong condition.
            Control pControl = sender as Control;
            TableLayoutPanel pPanel = (pControl.Parent as TableLayoutPanel);

            LoopSystemLeg leg = pPanel.Tag as LoopSystemLeg;

            int nIndex = pPanel.GetColumn(pControl);
            LoopSystemLegCondition condition = leg.Conditions[nIndex];
            RadMessageBox.Show(this, condition.ToString(), "Condition info");
        }

        private void btnUpdateTickerInfo_Click(object sender, EventArgs e)
        {
            // The dialog receives the keys of every feed, whether or not it is logged in, together
            // with the shared ticker-info manager.
            using (var frmBMD = new UpdateTickerInfoDialog(_dataManager.GetFeeds().Select(x => x.FeedKey).ToList(), _tickerInfoManager))
            {
                if (frmBMD.ShowDialog(this).IsOk())
                {
                    // After OK the info for the current feed and symbol is read again, so edits
                    // reach both tickers at once. AdjustSize follows because new decimals or pip
                    // settings can change the ticker width.
                    var info = GetOrTryCreateTickerInfo(_currentDataFeedName, _subscribedSymbol);
                    if (info != null)
                    {
                        AskTicker.UpdateTickerInfo(info.Decimals, info.Pip, info.PipFraction);
                        BidTicker.UpdateTickerInfo(info.Decimals, info.Pip, info.PipFraction);
                    }

                    AdjustSize();
                }
            }
        }

        private void btnPegSymbols_Click(object sender, EventArgs e)
        {
            var localAccounts = _tradingManager.GetLocalAccounts();

            // Only logged-in feeds are added. Their keys are appended to the local account list,
            // so the dialog sees both accounts and feeds as one list.
            var feedAccounts = _dataManager.GetFeeds()
                .FindAll(f => f.LoggedIn)
                .Select(s => s.FeedKey);
            localAccounts.AddRange(feedAccounts);

            using (var frmBMD = new PegSymbolsDialog(localAccounts, _pegManager))
            {
                frmBMD.ShowDialog(this).IsOk();
            }
        }

        private void TradingSymbolLink_BackColorChanged(object sender, EventArgs e)
        {
            OnLinkChanged();
        }

        private void Ticker_KeyUp(object sender, KeyEventArgs e)
        {
            // The Apps (context-menu) key opens the same properties dialog as the menu item.
            if (e.KeyCode == Keys.Apps)
            {
                ShowTickerPropertiesDialog();
            }
        }

        private void BidPrices_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only right-clicks open the menu, placed at the click point inside the ticker
                // that raised the event.
                ShowContextMenu(sender as Ticker, e.Location);
            }
        }

        private void cmbTickerTemplates_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // A cleared selection passes null to ChangeLastTemplate.
            var item = cmbTickerTemplates.SelectedItem?.Value as TickerTemplate;
            _tickerTemplatesManager.ChangeLastTemplate(item);
        }

        #region New Options

        private void btnShowTrades_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // A single toggle drives both trades and positions. The chart's existing trades and
            // positions are cleared before ShowOrderAndPositionOnChart redraws them under the new
            // flags.
            _showTradesOnChart = _showPositionsOnChart = args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
            if (_chartOrdersManager == null)
                return;

            _chartOrdersManager.ClearPositions();
            _chartOrdersManager.ClearTrades();

            ShowOrderAndPositionOnChart();
        }

        private void btnShowOrders_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Clears only the order overlay before redrawing, leaving trades and positions as they
            // are.
            _showOrdersOnChart = args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
            if (_chartOrdersManager == null)
                return;

            _chartOrdersManager.ClearOrders();

            ShowOrderAndPositionOnChart();
        }

        private void btnUnitsAmounts_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            UnitsOrAmounts = args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;

            // On means sizes are shown as units, off means amounts, and the tooltip describes the
            // other mode the click switches to.
            btnUnitsAmounts.ToolTipText = UnitsOrAmounts ? "Sizes will display As Units" + Environment.NewLine + "Click to change display type on Amounts" : "Sizes will display As Amounts" + Environment.NewLine + "Click to change display type on Units";
        }

        private void btnTradingType_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            OneClickTrading = args.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;

            btnTradingType.ToolTipText = OneClickTrading ? "1-Click trading enabled" + Environment.NewLine + "You will never see prompts before making some trading operations" : "2-Click trading enabled." + Environment.NewLine + "You will always see prompts before making some trading operations";
        }

        private void mnuEditTickerProperties_Click(object sender, EventArgs e)
        {
            ShowTickerPropertiesDialog();
        }

        #endregion

        private void DataManager_NewQuote(string feedKey, WrappedQuote e)
        {
            // Since && binds tighter than ||, the chart updates when the mapped broker symbol is
            // non-empty and equals BrokerSymbol, or when the raw quote symbol equals it. This
            // check does not depend on the ticker subscription below.
            var compatibleSymbol = GetCompatibleSymbol(_tradingManager.GetBrokerNameByAccount(_currentBroker), _currentDataFeedName, e.Symbol.Name);

            if (!string.IsNullOrEmpty(compatibleSymbol) && compatibleSymbol == BrokerSymbol || e.Symbol.Name == BrokerSymbol)
            {
                if (_chartOrdersManager != null)
                    if (_chartOrdersManager.UpdatePrice(e.Last))
                        _chart.TryUpdateChart();
            }

            // Everything after this line applies only to the subscribed symbol on the current
            // feed.
            if (!Equals(_subscribedSymbol, e.Symbol) || _currentDataFeedName != feedKey)
                return;

            // Order-control prices follow quotes unless the price source is MyLatestTrade, which
            // TradingManager_OrderUpdated refreshes, or ActualPrice.
            if (_orderControl.PriceSource != PriceSource.MyLatestTrade 
                && _orderControl.PriceSource != PriceSource.ActualPrice)
                UpdatePrices(e, false);

            var tickerInfo = GetOrTryCreateTickerInfo(feedKey, _subscribedSymbol);
            // With no ticker info both tickers are reset instead of showing unformatted prices.
            if (tickerInfo == null)
            {
                AskTicker.Reset();
                BidTicker.Reset();
                return;
            }

            UpdateUnitsOrAmounts(feedKey, _subscribedSymbol);

            // BeginInvoke needs a window handle, so a quote that arrives before the handle exists
            // stops here, after prices and units have been updated.
            if (!IsHandleCreated)
                return;

            try
            {
                if (e.Ask.HasValue && e.AskSize.HasValue)
                {
                    // A zero or negative ask falls back to the last trade price. For example, Ask
                    // 0 with Last 1.1010 shows 1.1010. The price is captured before queuing, so
                    // the lambda does not read it from the quote later.
                    var askPrice = e.Ask > 0 ? e.Ask : e.Last;
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        UpdateTicker(AskTicker, tickerInfo, askPrice.Value, e.AskSize.Value);
                    }));
                }

                if (e.Bid.HasValue && e.BidSize.HasValue)
                {
                    var bidPrice = e.Bid > 0 ? e.Bid : e.Last;
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        UpdateTicker(BidTicker, tickerInfo, bidPrice.Value, e.BidSize.Value);
                    }));
                }
            }
            catch (Exception) { }
        }

        private void TradingManager_ConnectionChanged(string brokerName, string message, bool? isConnected)
        {
            // A null connection state means no connect or disconnect took place, so the broker
            // list is refreshed only on true or false.
            if (isConnected != null)
                RefreshBrokers();
        }

        private void TradingManager_BrokerSettingsChanged()
        {
            RefreshBrokers();
        }

        /// <summary>
        /// Brings the chart overlays in line with the current broker, symbol and toggles. If the
        /// symbol or broker changed, or every overlay is off, all drawn items are cleared first.
        /// The manager is then updated and the data fetched again.
        /// </summary>
        private async void ShowOrderAndPositionOnChart()
        {
            if (_chartOrdersManager == null)
                return;

            var brokerSymbol = BrokerSymbol;

            if (_chartOrdersManager.TradeSymbol != brokerSymbol
                || _chartOrdersManager.CurrentBroker != _currentBroker
                || (!_showOrdersOnChart && !_showTradesOnChart && !_showPositionsOnChart))
                _chartOrdersManager.ClearAll();

            _chartOrdersManager.TradeSymbol = brokerSymbol;
            _chartOrdersManager.CurrentBroker = _currentBroker;
            _chartOrdersManager.DataFeed = _currentDataFeedName;
            _chartOrdersManager.ShowOrdersOnChart = _showOrdersOnChart;
            _chartOrdersManager.ShowTradesOnChart = _showTradesOnChart;
            _chartOrdersManager.ShowPositionsOnChart = _showPositionsOnChart;

            if (_showOrdersOnChart || _showTradesOnChart)
            {
                // A single order query serves both the orders and the trades overlay. The
                // ShowOrdersOnChart and ShowTradesOnChart flags set above are left to the chart
                // manager.
                var orders = await _tradingManager.GetOrdersAsync(_currentBroker, brokerSymbol);
                foreach (var order in orders)
                {
                    _chartOrdersManager.UpdateOrder(_currentBroker, order);
                }
            }

            if (_showPositionsOnChart)
            {
                var positions = await _tradingManager.GetPositionsAsync(_currentBroker, brokerSymbol);
                foreach (var position in positions)
                {
                    _chartOrdersManager.UpdatePosition(_currentBroker, position);
                }
            }

            _chart.TryUpdateChart();
        }

        private void TradingManager_OrderUpdated(string brokerName, OrderInfo order)
        {
            // Ignores orders from other brokers and for other symbols.
            if (brokerName != _currentBroker || order.Symbol != BrokerSymbol)
                return;

            if (_chartOrdersManager != null)
                Invoke(new MethodInvoker(() =>
                {
                    _chartOrdersManager.UpdateOrder(brokerName, order);
                    _chart.TryUpdateChart();
                }));

            // Update price for my latest trade
            if (_orderControl.PriceSource == PriceSource.MyLatestTrade)
                UpdatePrices(null, false);
        }

        private void TradingManager_PositionUpdated(string brokerName, PositionInfo position)
        {
            if (brokerName == _currentBroker)
            {
                // The position display refreshes for any position of the current broker. No symbol
                // check is made here.
                UpdatePosition();

                if (_chartOrdersManager != null)
                    Invoke(new MethodInvoker(() =>
                    {
                        _chartOrdersManager.UpdatePosition(brokerName, position);
                        _chart.TryUpdateChart();
                    }));
            }
        }
        private void OnIxreTiaChanged(ItemWrapper wrapper, string lastName)
        {
            // lastName is the system's name before the change and is used to find its combo item.
            // A null wrapper removes the item, and a new wrapper renames and rebinds it.
            var item = cmbLoopSystem.FindItemExact(lastName, true);

            if (item != null)
            {
                if (wrapper == null)
                    cmbLoopSystem.Items.Remove(item);
                else
                {
                    item.Text = wrapper.Name;
                    item.Value = wrapper;

                    // Only a selected system needs its symbol list rebuilt after a rename or
                    // rebind.
                    if (item.Selected)
                    {
                        UpdateIxreTiaSymbols();
                    }
                }
            }
            else if (wrapper != null)
                cmbLoopSystem.Items.Add(new RadListDataItem(wrapper.Name, wrapper));
        }
        private void OnLoopSymbolsChanged(ctlWatch sender)
        {
            UpdateIxreTiaSymbols();
        }
        private void OnLoopSystemUpdated(LoopSystemManager sender, LoopSystemUpdateKind updateType)
        {
            // Ignores updates from loop system managers other than the active one.
            if (Equals(_loopSystemManager, sender))
                UpdateLoopSystem();
        }

        /// <summary>
        /// Debounces UI work: each key holds only its latest action, so repeated requests before
        /// the timer fires run once. The 25 ms timer is created lazily, and _skip marks that a
        /// request arrived since the last tick.
        /// </summary>
        private void UpdateSkipper(string key, Action action)
        {
            lock (_skipLocker)
            {
                _pendingActions[key] = action;
            }

            if (_skipper == null)
            {
                _skipper = new System.Timers.Timer(25);
                _skipper.Elapsed += Timer_Elapsed;
            }

            _skip = true;
            _skipper.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread, so actions are copied under the lock and sent to the UI
        /// thread with BeginInvoke. For example, requests at 0 and 10 ms run once at about 25 ms.
        /// The tick resets _skip and restarts the timer, and a second tick finds no new work,
        /// leaving the timer stopped.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _skipper.Stop();

            if (!IsDisposed)
            {
                List<Action> list = null;

                lock (_skipLocker)
                {
                    list = _pendingActions.Values.ToList();
                    _pendingActions.Clear();
                }

                foreach (var action in list)
                    BeginInvoke(action);

                // The timer is restarted only if a request came in, so it stops after one tick
                // with nothing new.
                if (_skip)
                {
                    _skip = false;
                    _skipper.Start();
                }
            }
        }

        /// <summary>
        /// Holds the control's shutdown work and is called from Dispose(bool) on the managed path.
        /// It stops the debounce timer, removes every handler this control added and saves the
        /// units/amounts mapping. It then unsubscribes market data and releases the managers.
        /// </summary>
        void IDisposable.Dispose()
        {
            _skipper?.Dispose();

            ctlWatch.SymbolsChanged -= OnLoopSymbolsChanged;
            LoopSystemManager.LoopSystemUpdated -= OnLoopSystemUpdated;
            ctlIxreTiaSetupPanel.SystemsChanged -= OnIxreTiaChanged;

            // Saved while both managers are still assigned, before they are set to null below.
            SaveUnitsOrAmountsMapping();
            if (_dataManager != null)
            {
                // The quote subscription is dropped before the handler is detached, and
                // _dataManager is set to null so a second call skips this block.
                Unsubscribe(_currentDataFeedName, _subscribedSymbol);

                _dataManager.NewQuote -= DataManager_NewQuote;

                _dataManager = null;
            }
            if (_tradingManager != null)
            {
                // Detaches all four trading-manager handlers added by this control so the manager
                // no longer calls into a disposed control.
                _tradingManager.BrokerSettingsChanged -= TradingManager_BrokerSettingsChanged;
                _tradingManager.ConnectionChanged -= TradingManager_ConnectionChanged;
                _tradingManager.PositionUpdated -= TradingManager_PositionUpdated;
                _tradingManager.OrderUpdated -= TradingManager_OrderUpdated;

                _tradingManager = null;
            }

            _chartOrdersManager?.Dispose();
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The custom cleanup runs only when managed resources are being disposed, before the
            // designer components and the base control.
            if (disposing)
            {
                ((IDisposable)this).Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
