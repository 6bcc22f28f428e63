/*
 * Manages the symbol, broker and data-feed side of the trading panel. Order actions (exit all,
 * reverse, kill orders) take the current broker account and broker symbol, ask for confirmation
 * unless one-click trading is on, and hand the work to _tradingManager. Feed changes run on a
 * background task that resolves the new symbol, unsubscribes the old one, subscribes the new one
 * through _dataManager and then refreshes the broker symbol, units and slip spinners. Several
 * methods share _currentBroker, _currentDataFeedName, _subscribedSymbol and _brokerSymbol, and
 * most UI-touching methods re-enter themselves on the UI thread through BeginInvoke when called
 * from another thread.
 */
using CommonObjects;
using CutomUI;
using M4.Common;
using M4.M4Components.IxreTia.Basics.Helpers;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Forms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.Trading.Controls
{
    public partial class TradingAndOrderRouting : UserControl
    {
        /// <summary>
        /// Cancels every working order for the current broker symbol, on both sides since
        /// OrderSide.Unknown is passed, and then exits all positions in it; orders are killed
        /// before the exit call is made.
        /// </summary>
        private void ExitAllAndCXL()
        {
            // Broker and symbol are read once into locals, so the validation, the confirmation
            // text and the trading calls all use the same pair even if the fields change while the
            // dialog is open.
            string brokerName = _currentBroker;
            var tradingSymbol = BrokerSymbol;
            // The broker only has to be non-empty, while the symbol must not be blank either, so a
            // symbol of spaces gets "Invalid symbol." rather than reaching the trading manager.
            if (!string.IsNullOrEmpty(brokerName))
            {
                if (!string.IsNullOrWhiteSpace(tradingSymbol))
                {
                    // With one-click trading the confirmation is skipped and the action runs at
                    // once; otherwise Cancel or closing the box aborts it.
                    if (!OneClickTrading)
                    {
                        var message = $"Are you sure you want to exit all positions and kill all orders of symbol {tradingSymbol} for {brokerName}?";
                        if (!RadMessageBox.Show(this, message, "Confirm", MessageBoxButtons.OKCancel, RadMessageIcon.Question).IsOk())
                            return;
                    }

                    _tradingManager.KillOrders(brokerName, tradingSymbol, OrderSide.Unknown);
                    _tradingManager.ExitAll(brokerName, tradingSymbol);
                }
                else
                {
                    NotifyMessage("Invalid symbol.", "Info");
                }
            }
            else
                NotifyMessage("Broker not selected.", "Info");
        }

        /// <summary>
        /// Uses the same broker, symbol and confirmation checks as ExitAllAndCXL, then asks the
        /// trading manager to reverse the position in one call.
        /// </summary>
        private void ReversePosition()
        {
            string brokerName = _currentBroker;
            var tradingSymbol = BrokerSymbol;
            if (!string.IsNullOrEmpty(brokerName))
            {
                if (!string.IsNullOrWhiteSpace(tradingSymbol))
                {
                    if (!OneClickTrading)
                    {
                        var message = $"Are you sure you want to reverse position at {tradingSymbol} for {brokerName}?";
                        if (!RadMessageBox.Show(this, message, "Confirm", MessageBoxButtons.OKCancel, RadMessageIcon.Question).IsOk())
                            return;
                    }

                    _tradingManager.ReversePosition(brokerName, tradingSymbol);
                }
                else
                {
                    NotifyMessage("Invalid symbol.", "Info");
                }
            }
            else
                NotifyMessage("Broker not selected.", "Info");
        }

        /// <summary>
        /// OrderSide.Unknown is the default and stands for orders of every side; a specific side
        /// limits both the confirmation text and the kill request.
        /// </summary>
        private void KillOrders(OrderSide orderSide = OrderSide.Unknown)
        {
            string brokerName = _currentBroker;
            var tradingSymbol = BrokerSymbol;
            if (!string.IsNullOrEmpty(brokerName))
            {
                if (!string.IsNullOrWhiteSpace(tradingSymbol))
                {
                    if (!OneClickTrading)
                    {
                        // The side is inserted only when it is known: Buy gives "kill all Buy
                        // orders of X at Y", while Unknown inserts an empty string and leaves just
                        // "kill all  orders".
                        var message = $"Are you sure you want to kill all {(orderSide == OrderSide.Unknown ? string.Empty : $"{orderSide}")} orders of {tradingSymbol} at {brokerName}?";
                        if (!RadMessageBox.Show(this, message, "Confirm", MessageBoxButtons.OKCancel, RadMessageIcon.Question).IsOk())
                            return;
                    }

                    _tradingManager.KillOrders(brokerName, tradingSymbol, orderSide);
                }
                else
                {
                    NotifyMessage("Invalid symbol.", "Info");
                }
            }
            else
                NotifyMessage("Broker not selected.", "Info");
        }

        /// <summary>
        /// Refreshes the position text box and pushes the broker symbol's decimals and tick size to
        /// the chart, the chart orders manager and the order control.
        /// </summary>
        private void UpdatePosition()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdatePosition()));
                return;
            }

            string brokerName = _currentBroker;
            string tradingSymbol = BrokerSymbol;
            // Without a broker or a symbol there is no position to show, so the text is cleared.
            if (string.IsNullOrEmpty(brokerName) || string.IsNullOrWhiteSpace(tradingSymbol))
            {
                txtPriceAndSize.Text = string.Empty;
                return;
            }

            // The symbol lookup is cached in _brokerSymbol and repeated only when the broker
            // symbol name changes; _currentBroker holds an account, so it is first mapped to its
            // broker name.
            if (_brokerSymbol is null || _brokerSymbol.Name != tradingSymbol)
                _brokerSymbol = frmMain.FindSymbol(tradingSymbol, _tradingManager.GetBrokerNameByAccount(brokerName), false);

            // Five decimals are used when the symbol cannot be found, and tick size settings are
            // left unchanged in that case.
            var decimalsCount = 5;
            if (_brokerSymbol is not null)
            {
                decimalsCount = _brokerSymbol.Decimals;
                if (_chartOrdersManager != null)
                    _chartOrdersManager.DecimalsCountSymbol = decimalsCount;

                if (_brokerSymbol.TickSize.HasValue)
                {
                    var tickSizeValue = _brokerSymbol.TickSize.Value;

                    if (_chart is { } chart)
                        chart.StockChartX1.OrderLineMinChange = tickSizeValue;

                    _orderControl.UpdateSymbolInfo(decimalsCount, (decimal)tickSizeValue);
                }
            }

            var positionInfo = _tradingManager.GetPosition(brokerName, tradingSymbol);

            if (positionInfo is not null)
            {
                // Example: Quantity 3 and AvgFillPrice 1.2345 with 5 decimals gives "+3 @
                // 1.23450"; Quantity -2 gives "-2 @ ..."; Quantity 0 gives "0 @ ...". The custom
                // format has separate positive, negative and zero sections.
                var priceString = positionInfo.AvgFillPrice.ToString($"f{decimalsCount}");
                var isLong = positionInfo.Quantity > 0;
                var quantity = positionInfo.Quantity;
                txtPriceAndSize.Text = string.Format("{0:+#;-#;0} @ {1}", quantity, priceString);
                // Positive quantities show green; zero or negative quantities count as not long
                // and show orange.
                txtPriceAndSize.ForeColor = isLong ? ColorTranslator.FromHtml("#00FF00") : ColorTranslator.FromHtml("#FF9900");
                ShowOrderAndPositionOnChart();
            }
            else
                txtPriceAndSize.Text = string.Empty;
        }

        /// <summary>
        /// Returns early when the text is unchanged, so pressing Enter and then leaving the box
        /// refreshes only once.
        /// </summary>
        private void ChangeTradingSymbol(string newSymbol)
        {
            if (_tradeSymbol == newSymbol) return;
            _tradeSymbol = newSymbol;

            UpdatePosition();
            OnLinkChanged();
            ShowOrderAndPositionOnChart();
            UpdatePriceSource(_orderControl.PriceSource, false);
        }

        /// <summary>
        /// Work runs on a thread-pool task; callers in this file do not await the returned Task,
        /// and UI work inside is marshalled by the called methods or by the BeginInvoke here.
        /// </summary>
        public Task ChangeFeedSymbol(string newFeedName, string newSymbol)
        {
            return Task.Run(() =>
            {
                string oldFeedName = _currentDataFeedName;
                var oldSymbol = _subscribedSymbol;
                // Nothing is done when both the feed name and the symbol name match the current
                // subscription; object.Equals keeps the comparison null-tolerant.
                if (oldSymbol is not null && oldFeedName is not null && object.Equals(oldSymbol.Name, newSymbol) && object.Equals(oldFeedName, newFeedName))
                    return;

                // The feed name must be stored before GetManagerSymbol runs, because that lookup
                // reads _currentDataFeedName rather than taking the feed as a parameter.
                _currentDataFeedName = newFeedName;
                _subscribedSymbol = GetManagerSymbol(newSymbol);

                // Tickers are reset and resized only when the lookup yields a different symbol
                // object, including a change to or from null.
                if (!object.Equals(oldSymbol, _subscribedSymbol))
                {
                    AskTicker.Reset();
                    BidTicker.Reset();
                    AdjustSize();
                }

                // The old subscription is dropped before the new one is made; Unsubscribe does
                // nothing when there was no previous symbol or feed.
                Unsubscribe(oldFeedName, oldSymbol);

                // If the symbol cannot be found in the new feed, nothing is subscribed, but the
                // tickers are still redrawn.
                if (_subscribedSymbol is not null && !string.IsNullOrEmpty(newFeedName))
                {
                    // Passing true makes UpdateBrokerSymbol derive the broker symbol from this new
                    // feed symbol when an account is selected.
                    UpdateBrokerSymbol(true);
                    UpdateUnitsOrAmounts(newFeedName, _subscribedSymbol);
                    _dataManager.Subscribe(newFeedName, new[] { _subscribedSymbol });
                }

                AskTicker.UpdateUI(true);
                BidTicker.UpdateUI(true);

                BeginInvoke((MethodInvoker)(() => UpdatePriceSource(_orderControl.PriceSource, false)));
                UpdateSlipPages();
            });
        }

        /// <summary>
        /// Sets the step and decimal places of the four slip spinners from the subscribed symbol;
        /// the null check runs before marshalling, and TickSize is required to have a value.
        /// </summary>
        private void UpdateSlipPages()
        {
            if (_subscribedSymbol is null)
                return;
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateSlipPages()));
                return;
            }

            // Changes the Slip tab entries parameters accordingly 
            // to the chart symbol tick size and decimal count 
            var symbol = _subscribedSymbol;
            // Example: a tick size of 0.25 makes each spinner arrow step by 0.25.
            var tickSize = (decimal)symbol.TickSize.Value;
            numHitBid.Increment = tickSize;
            numHitOffer.Increment = tickSize;
            numJoinBid.Increment = tickSize;
            numJoinOffer.Increment = tickSize;

            var decimals = symbol.Decimals;
            numHitBid.DecimalPlaces = decimals;
            numHitOffer.DecimalPlaces = decimals;
            numJoinBid.DecimalPlaces = decimals;
            numJoinOffer.DecimalPlaces = decimals;
        }

        /// <summary>
        /// Translates the current symbol into the symbol of the account selected in cmbBrokers,
        /// stores it, then makes that account current and refreshes price source, position, link
        /// colour and chart.
        /// </summary>
        private void UpdateBrokerSymbol(bool needChange = false)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateBrokerSymbol(needChange)));
                return;
            }

            var currentBroker = _tradingManager.GetBrokerNameByAccount(_currentBroker);
            var selectedAccount = cmbBrokers.SelectedItem?.Text;
            string symbol = BrokerSymbol;
            var feedName = _currentDataFeedName;

            // With no broker symbol yet, or when called after a feed change with an account
            // selected, the feed symbol and feed name become the source; a plain broker switch
            // with needChange false translates from the previous broker instead.
            if (string.IsNullOrEmpty(symbol) || (needChange && !string.IsNullOrEmpty(selectedAccount)))
            {
                symbol = _subscribedSymbol?.Name;
                currentBroker = feedName;
            }

            var newSymbol = GetCompatibleSymbol(_tradingManager.GetBrokerNameByAccount(selectedAccount), currentBroker, symbol);

            SetBrokerSymbol(newSymbol);
            _currentBroker = selectedAccount;
            UpdatePriceSource(_orderControl.PriceSource, false);
            UpdatePosition();
            OnLinkChanged();
            ShowOrderAndPositionOnChart();
        }

        /// <summary>
        /// Fills the loop system combo from the setup panel; a null or empty list leaves the
        /// existing items in place.
        /// </summary>
        private void LoadIxreTia()
        {
            var ixreTia = ctlIxreTiaSetupPanel.IxreTia;
            if (ixreTia is { Count: > 0 })
            {
                cmbLoopSystem.Items.Clear();
                foreach (var item in ixreTia)
                    cmbLoopSystem.Items.Add(new RadListDataItem(item.Name, item));
            }
        }

        /// <summary>
        /// Tries to recolour the existing condition grid in place and rebuilds it with SetSystem
        /// only when its shape no longer fits.
        /// </summary>
        private void UpdateLoopSystem()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateLoopSystem()));
                return;
            }

            if (!TryUpdateLoopSystem())
            {
                var control = cmbLoopSystem.SelectedItem?.Value as ItemWrapper;
                SetSystem(control);
            }
        }

        /// <summary>
        /// Rebuilds the condition grid: one column per leg followed by one per stop of the running
        /// step, each holding one small panel per condition, coloured from
        /// _loopSystemManager.Values[step][column][condition].
        /// </summary>
        private void SetSystem(ItemWrapper wrapper)
        {
            // The Tag stores the loop side the grid was built for; TryUpdateLoopSystem compares
            // against it, and it stays null when nothing is built.
            tlpLoopSystemOutput.Tag = null;
            tlpLoopSystemOutput.Controls.Clear();

            if (_loopSystemManager is not null && wrapper is not null)
            {
                var loopSystem = StoreSecurity.GetWrappedObject<LoopSystem>(wrapper);
                if (loopSystem is not null)
                {
                    List<IxreTiaStep> systemSteps = null;
                    if (_loopSystemManager.LoopSide is { } loopSide)
                        systemSteps = loopSide == LoopSide.Buy ? loopSystem.BuySteps : loopSystem.SellSteps;

                    var runningStepIndex = _loopSystemManager.RunnigStepIndex;
                    if (systemSteps is { Count: > 0 })
                    {
                        // A negative running index is clamped to 0, so -1 shows the first step,
                        // while each condition panel's Tag keeps the raw value.
                        var runningStepIndexValue = Math.Max(runningStepIndex, 0);
                        var ixreTiaStep = systemSteps[runningStepIndexValue];
                        // Legs come first and stops after them, so column index col lines up with
                        // the second index of Values.
                        var legsAndStops = new List<LoopSystemLeg>(ixreTiaStep.Legs);
                        legsAndStops.AddRange(ixreTiaStep.Stops);

                        var colCount = legsAndStops.Count;
                        for (int col = 0; col < colCount; col++)
                        {
                            var loopStep = legsAndStops[col];
                            var rowCount = loopStep.Conditions.Count;
                            // Conditions are laid out left to right in a single row: the loop
                            // variable named row is used as the column position.
                            var conditionContainer = new DBuffTableLayoutPanel
                            {
                                ColumnCount = rowCount,
                                GrowStyle = TableLayoutPanelGrowStyle.AddColumns,
                                RowCount = 1,
                                CellBorderStyle = TableLayoutPanelCellBorderStyle.Single,
                                AutoSize = true,
                                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                                DBuffer = false,
                                Tag = loopStep,
                            };

                            for (int row = 0; row < rowCount; row++)
                            {
                                var conditionControl = new Panel
                                {
                                    Width = 10,
                                    Height = 25,
                                    Margin = new Padding(1),
                                    Tag = runningStepIndex
                                };
                                conditionControl.Click += ConditionControl_Click;
                                conditionContainer.Controls.Add(conditionControl, row, 0);

                                var conditionResult = _loopSystemManager.Values[runningStepIndexValue][col][row];
                                FormatConditions(conditionControl, conditionResult);
                            }

                            tlpLoopSystemOutput.Controls.Add(conditionContainer, col, 0);
                        }

                        tlpLoopSystemOutput.ColumnCount = colCount;
                        tlpLoopSystemOutput.Tag = _loopSystemManager.LoopSide;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the existing grid was recoloured in place; internally result means a
        /// rebuild is needed and is negated on return.
        /// </summary>
        private bool TryUpdateLoopSystem()
        {
            bool result = true;
            // With no manager or no loop side, result stays true and the method returns false, so
            // the caller rebuilds, which clears the grid.
            if (_loopSystemManager is not null && _loopSystemManager.LoopSide is { } loopSide)
            {
                var loopSystem = StoreSecurity.GetWrappedObject<LoopSystem>(cmbLoopSystem.SelectedItem.Value as ItemWrapper);
                if (loopSystem is not null)
                {
                    result = !Equals(_loopSystemManager.LoopSide, tlpLoopSystemOutput.Tag as LoopSide?);

                    List<IxreTiaStep> systemSteps = null;
                    if (_loopSystemManager.LoopSide is { } loopSide1)
                        systemSteps = loopSide1 == LoopSide.Buy ? loopSystem.BuySteps : loopSystem.SellSteps;

                    var runningStepIndex = _loopSystemManager.RunnigStepIndex;
                    if (systemSteps is { Count: > 0 })
                    {
                        var runningStepIndexValue = Math.Max(runningStepIndex, 0);
                        var ixreTiaStep = systemSteps[runningStepIndexValue];
                        var legsAndStops = new List<LoopSystemLeg>(ixreTiaStep.Legs);
                        legsAndStops.AddRange(ixreTiaStep.Stops);
                        var colCount = legsAndStops.Count;
                        // A different number of leg and stop columns than panels already in the
                        // grid means a rebuild is needed.
                        result = !(colCount == tlpLoopSystemOutput.Controls.Count);
                        // The loop stops at the first column whose condition count differs from
                        // its existing panel count.
                        for (int col = 0; col < colCount && !result; col++)
                        {
                            var loopStep = legsAndStops[col];
                            var rowCount = loopStep.Conditions.Count;
                            var conditionContainer = tlpLoopSystemOutput.Controls[col];
                            result = !(conditionContainer.Controls.Count == rowCount);
                            if (!result)
                            {
                                for (int row = 0; row < rowCount; row++)
                                {
                                    var conditionControl = conditionContainer.Controls[row];
                                    var conditionResult = _loopSystemManager.Values[runningStepIndexValue][col][row];
                                    FormatConditions(conditionControl, conditionResult);
                                }
                            }
                        }
                    }
                }
            }

            return !result;
        }

        /// <summary>
        /// Synchronises the symbol combo with the symbols returned for the selected loop system:
        /// existing names get the new object, new names are added, and items not in the list are
        /// removed.
        /// </summary>
        private void UpdateIxreTiaSymbols()
        {
            var loopSystem = cmbLoopSystem.SelectedItem;
            if (loopSystem is not null)
            {
                var comps = loopSystem.Text;
                var file = loopSystem.Value;
                var symbols = _frmMain.GetIxreTiaSymbols(comps);

                foreach (var symbol in symbols)
                {
                    // Symbols with an empty name are never added to the combo.
                    if (!string.IsNullOrEmpty(symbol.Name))
                    {
                        var item = cmbIxreTiaSymbol.FindItemExact(symbol.Name, true);
                        if (item is not null)
                            item.Value = symbol;
                        else
                            cmbIxreTiaSymbol.Items.Add(new RadListDataItem(symbol.Name, symbol));
                    }
                }

                // Runs after the update pass, so items whose value was replaced above match by
                // object.Equals and are kept.
                for (int i = 0; i < cmbIxreTiaSymbol.Items.Count; i++)
                {
                    var item = cmbIxreTiaSymbol.Items[i];
                    var target = symbols.Find(x => object.Equals(x, item.Value));
                    if (target is null)
                    {
                        cmbIxreTiaSymbol.Items.RemoveAt(i);
                        // Stepping i back after RemoveAt keeps the next item, which has moved into
                        // slot i, from being skipped.
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Conditions are shown in their result colour only while the loop system is running and
        /// are transparent otherwise; BackColor is assigned only when it actually changes.
        /// </summary>
        private void FormatConditions(Control conditionControl, LoopSystemResult result)
        {
            var color = result.ToColor(_loopSystemManager.IsRunning);
            color = _loopSystemManager.IsRunning ? color : Color.Transparent;

            if (!Equals(conditionControl.BackColor, color))
                conditionControl.BackColor = color;
        }

        /// <summary>
        /// Shows a modal box with only an OK button.
        /// </summary>
        private void NotifyMessage(string text, string caption = "Info")
        {
            RadMessageBox.Show(this, text, caption, MessageBoxButtons.OK, RadMessageIcon.Info);
        }

        /// <summary>
        /// Re-enters on the UI thread and sets UnitsOrAmounts from the stored choice for this feed
        /// and symbol.
        /// </summary>
        private void UpdateUnitsOrAmounts(string feedName, ManagerSymbol symbol)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateUnitsOrAmounts(feedName, symbol)));
                return;
            }

            UnitsOrAmounts = GetUnitsOrAmounts(feedName, symbol);
        }

        /// <summary>
        /// Only updates an entry that already exists: an unknown feed or symbol name leaves the
        /// mapping unchanged. KeyValuePair is immutable, so the entry is replaced rather than
        /// edited.
        /// </summary>
        private void UpdateUnitsOrAmounts(string feedName, ManagerSymbol symbol, bool isUnits)
        {
            if (!string.IsNullOrEmpty(feedName) && symbol is not null)
            {
                lock (_unitsOrAmountsLocker)
                {
                    if (_unitsOrAmountsMapping.ContainsKey(feedName))
                    {
                        var index = _unitsOrAmountsMapping[feedName].FindIndex(x => x.Key == symbol.Name);
                        if (index >= 0)
                            _unitsOrAmountsMapping[feedName][index] = new KeyValuePair<string, bool>(symbol.Name, isUnits);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the whole feed-to-symbol mapping as JSON; the lock is shared with the update and
        /// load methods, so the dictionary is not changed while it is serialised.
        /// </summary>
        private void SaveUnitsOrAmountsMapping()
        {
            try
            {
                Utils.CreateDirectoryIfNotExist(Path.GetDirectoryName(PathConstants.UnitsOrAmountsFileName));

                lock (_unitsOrAmountsLocker)
                {
                    var json = JsonConvert.SerializeObject(_unitsOrAmountsMapping);
                    File.WriteAllText(PathConstants.UnitsOrAmountsFileName, json);
                }
            }
            catch (Exception exception)
            {
                // Errors are only written to the main form's output, and are dropped when no main
                // form instance exists.
                frmMain.GInstance?.WriteOutput(exception);
            }
        }

        /// <summary>
        /// Replaces the in-memory mapping with the saved file; a missing file or JSON that
        /// deserialises to null keeps the current mapping.
        /// </summary>
        private void LoadUnitsOrAmountsMapping()
        {
            try
            {
                if (File.Exists(PathConstants.UnitsOrAmountsFileName))
                {
                    lock (_unitsOrAmountsLocker)
                    {
                        var json = File.ReadAllText(PathConstants.UnitsOrAmountsFileName);
                        var mapping = JsonConvert.DeserializeObject<Dictionary<string, List<KeyValuePair<string, bool>>>>(json);
                        if (mapping is not null)
                            _unitsOrAmountsMapping = mapping;
                    }
                }
            }
            catch (Exception exception)
            {
                frmMain.GInstance?.WriteOutput(exception);
            }
        }

        private void OnLinkChanged()
        {
            // The event is invoked through the delegate's BeginInvoke, so the caller does not wait
            // for handlers, which receive this control and the current LinkColor.
            LinkColorChanged?.BeginInvoke(this, LinkColor, null, null);
        }

        /// <summary>
        /// Sizes the ticker row to the larger of the ask and bid tickers; the AskTicker's row is
        /// used for both.
        /// </summary>
        private void AdjustSize()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => AdjustSize()));
                return;
            }

            var askSize = AskTicker.GetActualSize();
            var bidSize = BidTicker.GetActualSize();

            var askAndBidRow = tlpTradingAndOrderRouting.GetRow(AskTicker);

            var width = Math.Max(askSize.Width, bidSize.Width);
            var height = Math.Max(askSize.Height, bidSize.Height);

            AdjustSize(askAndBidRow, width, height);
        }

        /// <summary>
        /// Fixes the row to an absolute height and makes the control twice the ticker width, never
        /// below MinimumSize.Width.
        /// </summary>
        private void AdjustSize(int row, int width, int height)
        {
            var rowStyle = tlpTradingAndOrderRouting.RowStyles[row];
            if (rowStyle.SizeType != SizeType.Absolute)
                rowStyle.SizeType = SizeType.Absolute;

            if (rowStyle.Height != height)
                rowStyle.Height = height;

            // Example: ask width 120 and bid width 140 give a width of 280; with a minimum width
            // of 300 the control is set to 300.
            var newWidth = width * 2;
            if (this.Width != newWidth)
                this.Width = newWidth > MinimumSize.Width ? newWidth : MinimumSize.Width;
        }

        private void ShowContextMenu(Ticker ticker, Point location)
        {
            // The ticker that opened the menu is kept in the drop-down Tag for the menu handlers;
            // ShowTickerPropertiesDialog clears it afterwards.
            mnuTicker.DropDown.Tag = ticker;
            mnuTicker.Show(ticker, location);
        }

        /// <summary>
        /// Rebuilds the template combo from the manager and selects the last used template by name.
        /// </summary>
        private void RefreshTickerTemplates()
        {
            var items = _tickerTemplatesManager
                .Templates
                .Select(t => new RadListDataItem
                {
                    Text = t.Name,
                    Value = t
                })
                .ToArray();

            cmbTickerTemplates.Items.Clear();
            cmbTickerTemplates.Items.AddRange(items);

            var template = _tickerTemplatesManager.GetLastTemplate();

            if (template is not null && !string.IsNullOrWhiteSpace(template.Name))
            {
                // The handler is detached while the selection is set in code, so
                // cmbTickerTemplates_SelectedIndexChanged does not run for it.
                cmbTickerTemplates.SelectedIndexChanged -= cmbTickerTemplates_SelectedIndexChanged;
                cmbTickerTemplates.SelectedItem = cmbTickerTemplates.FindItemExact(template.Name, true);
                cmbTickerTemplates.SelectedIndexChanged += cmbTickerTemplates_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// Edits the last used template, or, if there is none, an unnamed template built from the
        /// tickers' current formats; the dialog result is not used.
        /// </summary>
        private void ShowTickerPropertiesDialog()
        {
            var tickerTemplate = _tickerTemplatesManager.GetLastTemplate();
            if (tickerTemplate is null)
            {
                var bidFormat = GetTickerFormat(BidTicker);
                var askFormat = GetTickerFormat(AskTicker);

                // The constructor takes the ask format first and the bid format second.
                tickerTemplate = new TickerTemplate(string.Empty, askFormat, bidFormat);
            }

            using (var dlg = new PropertyEditorDialog(tickerTemplate, _tickerTemplatesManager))
                dlg.ShowDialog(this).IsOk();

            mnuTicker.DropDown.Tag = null;
        }

        private TickerFormat GetTickerFormat(Ticker ticker)
        {
            return ticker.Format;
        }

        private void LoadLastTickerTemplate()
        {
            var template = _tickerTemplatesManager.GetLastTemplate();
            if (template != null)
            {
                ChangeTickerTemplate(template);
            }
        }

        /// <summary>
        /// Stores the mode and moves the toggle button only when its state differs from the
        /// requested mode.
        /// </summary>
        public void ChangeTradingType(bool isOneClick)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => ChangeTradingType(isOneClick)));
                return;
            }

            _oneClickTrading = isOneClick;

            if (btnTradingType.IsChecked != isOneClick)
                btnTradingType.ToggleState = isOneClick ? ToggleState.On : ToggleState.Off;
        }

        /// <summary>
        /// The combo list is refreshed before the formats are applied; a null template changes
        /// nothing.
        /// </summary>
        public void ChangeTickerTemplate(TickerTemplate template)
        {
            if (template is not null)
            {
                RefreshTickerTemplates();
                ChangeTickerSettings(template.AskFormat, template.BidFormat);
            }
        }

        /// <summary>
        /// A null format leaves that ticker unchanged, so one side can be changed alone.
        /// </summary>
        public void ChangeTickerSettings(TickerFormat askFormat, TickerFormat bidFormat)
        {
            if (bidFormat != null) ChangeTickerFormat(BidTicker, bidFormat);
            if (askFormat != null) ChangeTickerFormat(AskTicker, askFormat);
        }

        private void ChangeTickerFormat(Ticker ticker, TickerFormat format)
        {
            ticker.Format = format;
            ticker.UpdateUI(true);
        }

        /// <summary>
        /// Subscribes to feed with the supplied symbol.
        /// </summary>
        /// <param name="feedName">Feed</param>
        /// <param name="symbol">Symbol</param>
        public void Subscribe(string feedName, string symbol)
        {
            // Subscription happens indirectly: the symbol text is set first so that
            // cmbDataFeeds_SelectedIndexChanged, which reads txtFeedSymbol.Text, sees it when the
            // feed selection changes.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => Subscribe(feedName, symbol)));
                return;
            }

            txtFeedSymbol.Text = symbol;
            cmbDataFeeds.SelectedItem = cmbDataFeeds.FindItemExact(feedName, true);
        }

        /// <summary>
        /// Unsubscribes the symbol.
        /// </summary>
        /// <param name="feedName">Feed</param>
        /// <param name="symbol">Symbol</param>
        public void Unsubscribe(string feedName, ManagerSymbol symbol)
        {
            // Does nothing for a null symbol or an empty feed name.
            if (symbol is not null && !string.IsNullOrEmpty(feedName))
                _dataManager.UnSubscribe(feedName, new[] { symbol });
        }

        private ManagerSymbol GetManagerSymbol(string symbol)
        {
            // Resolves against _currentDataFeedName, so that field must be set to the intended
            // feed before this is called.
            return frmMain.FindSymbol(symbol, _currentDataFeedName, false);
        }

        private void EnabledDropdownSync(bool Enabled, params RadDropDownList[] Lists)
        {
            foreach (RadDropDownList list in Lists.ToList())
                list.Enabled = Enabled;
        }

        /// <summary>
        /// An item whose string form is empty enables the other three filters, and any other
        /// choice, or no selection, disables them, so only one of account, sub-account, profile and
        /// group is used at a time.
        /// </summary>
        private void cmbAccount_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbAccount.SelectedItem != null && cmbAccount.SelectedItem.ToString() == "")
            {
                EnabledDropdownSync(true, cmbSubAccount, cmbProfile, cmbGroup);
            }
            else
            {
                EnabledDropdownSync(false, cmbSubAccount, cmbProfile, cmbGroup);
            }
        }

        /// <summary>
        /// Same rule as the account handler, with the sub-account as the active filter.
        /// </summary>
        private void cmbSubAccount_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbSubAccount.SelectedItem != null && cmbSubAccount.SelectedItem.ToString() == "")
            {
                EnabledDropdownSync(true, cmbAccount, cmbProfile, cmbGroup);
            }
            else
            {
                EnabledDropdownSync(false, cmbAccount, cmbProfile, cmbGroup);
            }
        }

        /// <summary>
        /// Same rule, with the profile as the active filter.
        /// </summary>
        private void cmbProfile_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbProfile.SelectedItem != null && cmbProfile.SelectedItem.ToString() == "")
            {
                EnabledDropdownSync(true, cmbAccount, cmbSubAccount, cmbGroup);
            }
            else
            {
                EnabledDropdownSync(false, cmbAccount, cmbSubAccount, cmbGroup);
            }
        }

        /// <summary>
        /// Same rule, with the group as the active filter.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbGroup.SelectedItem != null && cmbGroup.SelectedItem.ToString() == "")
            {
                EnabledDropdownSync(true, cmbAccount, cmbSubAccount, cmbProfile);
            }
            else
            {
                EnabledDropdownSync(false, cmbAccount, cmbSubAccount, cmbProfile);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The position box is display only and cannot take focus or show focus cues.
            this.txtPriceAndSize.Focusable = false;
            this.txtPriceAndSize.AllowShowFocusCues = false;

            // The first sizing happens on load, once the tickers can report their size.
            AdjustSize();
        }

        private void txtTradeSymbol_Leave(object sender, EventArgs e)
        {
            // Leaving the box and pressing Enter both commit the symbol; ChangeTradingSymbol
            // ignores the repeat.
            ChangeTradingSymbol(txtTradeSymbol.Text);
        }

        private void txtTradeSymbol_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ChangeTradingSymbol(txtTradeSymbol.Text);
            }
        }

        private void cmbBrokers_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Uses needChange false, so the symbol is translated from the previous broker whenever
            // one exists.
            UpdateBrokerSymbol();
        }

        private void txtFeedSymbol_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The feed comes from the combo text; the task returned by ChangeFeedSymbol is not
                // awaited.
                string newFeedName = cmbDataFeeds.SelectedItem?.Text;
                ChangeFeedSymbol(newFeedName, txtFeedSymbol.Text);
            }
        }

        private void cmbDataFeeds_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            string newFeedName = cmbDataFeeds.SelectedItem?.Text;
            string currentFeedName = _currentDataFeedName;
            string txtFeedName = txtFeedSymbol.Text;

            // With no previous feed the typed symbol is used as is; otherwise it is translated
            // from the current feed to the new one and written back to the box before subscribing.
            string symbol = currentFeedName == null ? txtFeedName : GetCompatibleSymbol(newFeedName, currentFeedName, txtFeedName);
            txtFeedSymbol.Text = symbol;
            ChangeFeedSymbol(newFeedName, symbol);
        }

        private void BidTicker_Click(object sender, EventArgs e)
        {
            // A bid click sells; the colours passed are the pink background and black text for
            // that side.
            HandleTickerClick(BidTicker, Color.FromArgb(251, 215, 236), Color.Black, OrderSide.Sell);
        }

        private void AskTicker_Click(object sender, EventArgs e)
        {
            // An ask click buys, with a cyan background and black text.
            HandleTickerClick(AskTicker, Color.FromArgb(0, 255, 255), Color.Black, OrderSide.Buy);
        }
    }
}
