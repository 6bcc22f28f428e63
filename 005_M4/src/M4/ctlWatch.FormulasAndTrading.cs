/*
 * Computes the watch grid's formula columns, turns trade signals into broker orders, and keeps the
 * grid's dropdown columns and row data in step with changes to feeds, brokers, pegs and profiles.
 * Quotes from the selected feed enter through OnNewQuote, which updates the matching
 * DataGridRecord under _rtLocker. Each live quote also extends every formula selection's bar
 * series and then recalculates that row's visible formula columns. Execute takes a trade signal,
 * resolves the row's auto-trade execution profile and order group, and SendTypeOfOrders passes
 * each scaled order to the trading manager. The Refresh methods move themselves onto the UI thread
 * and rebind combo columns. UpdateSkipper merges keyed actions behind a timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;

using NCalc;
using ProtoBuf;

using M4.Common;
using M4.IxreTia.AutoTrading;
using M4.M4Components;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models;
using M4.Chart;
using M4.Chart.ChartComponent;
using M4.Chart.ChartComponent.Indicators;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.TemplatesManagement;

using CustomUi.Components;
using CommonObjects;
using M4.Watch;

namespace M4
{
    public partial class ctlWatch : M4Component
    {
        /// <summary>
        /// Symbol-based entry point. Rows not shown in the grid have no record and are skipped
        /// without error.
        /// </summary>
        private void CalculateFormulasColumnsData(ManagerSymbol symbol)
        {
            var record = GetRecord(symbol);
            if (record == null)
            {
                return;
            }

            CalculateFormulasColumnsData(record);
        }

        /// <summary>
        /// Recomputes every formula column of one row and writes the display text into the row's
        /// extra fields under the column key. A selection is skipped when the row has no
        /// FormulaRecordData for it, or when its column is missing or hidden, so hidden columns
        /// cost no script runs.
        /// </summary>
        private void CalculateFormulasColumnsData(DataGridRecord record)
        {
            try
            {
                if (_columnsManager.DataColumnSelections.Count == 0)
                {
                    return;
                }

                var symbol = record.ManagerSymbol;
                // DataColumnSelections maps a grid column name (Key) to its formula selection
                // (Value). The selection object is also the key into the record's FormulasData.
                foreach (var selection in _columnsManager.DataColumnSelections)
                {
                    FormulaRecordData data;
                    if (!record.FormulasData.TryGetValue(selection.Value, out data))
                    {
                        continue;
                    }

                    var column = _columnsManager.Columns.FirstOrDefault(c => c.Name == selection.Key);
                    if (column == null || !column.IsVisible)
                    {
                        continue;
                    }
                    // Errors are caught per column, so one failing script only logs an alert and
                    // the row's other formula columns are still updated.
                    try
                    {
                        var formula = selection.Value.Formula;
                        var script = data.CustomIndicator;
                        script.Calculate();
                        //format value
                        var value = string.Empty;
                        // The display text depends on the two flags. Result only gives the
                        // formatted last result. Reverse only gives the formatted last reverse
                        // result. Both give "R:" plus the result, then " RR:" plus the reverse,
                        // for example "R:1.5 RR:2.0". Neither leaves the cell empty.
                        if (selection.Value.ShowResult)
                        {
                            var resultSeries = script.GetResultSeries();
                            if (selection.Value.ShowResult && resultSeries == null)
                            {
                                throw new Exception("Your script \"" + script.Name +
                                                    "\" does not generated result series.");
                            }

                            // Only the newest value of the series is shown, meaning the value for
                            // the current bar.
                            var resValue = resultSeries.LastOrDefault();
                            if (selection.Value.ShowReverseResult)
                            {
                                value += "R:" + record.FormatValue(resValue);
                            }
                            else
                            {
                                value = record.FormatValue(resValue);
                            }
                        }

                        if (selection.Value.ShowReverseResult)
                        {
                            var reverseResultSeries = script.GetReverseResultSeries();
                            if (reverseResultSeries == null)
                            {
                                throw new Exception("Your script \"" + script.Name +
                                                    "\" does not generated reverse result series.");
                            }

                            var resValue = reverseResultSeries.LastOrDefault();
                            if (selection.Value.ShowResult)
                            {
                                value += " RR:" + record.FormatValue(resValue);
                            }
                            else
                            {
                                value = record.FormatValue(resValue);
                            }
                        }

                        // The text is written even when it is empty, so a column with neither flag
                        // set is cleared.
                        record.UpdateExtraField(selection.Key, value, true);
                    }
                    catch (Exception e)
                    {
                        // Script failures go to the alerts output as warnings instead of stopping
                        // the loop. The outer catch only handles failures outside the per-column
                        // work.
                        _frmMain.WriteWarningOutput(e.Message, OutputIcon.Warning, OutputType.Alerts);
                    }
                }
            }
            catch (Exception exception)
            {
                _frmMain.WriteOutput(exception);
            }
        }

        /// <summary>
        /// Moves every formula selection of the quoted row forward by one quote, then recalculates
        /// the row's formula columns. Each selection has its own bar list and tick counter in
        /// FormulaRecordData, so selections with different periodicities advance independently.
        /// </summary>
        private void UpdateHistoryFormulaSelections(WrappedQuote wQuote)
        {
            var symbol = wQuote.Symbol;
            var record = GetRecord(symbol);
            if (record == null)
            {
                return;
            }

            foreach (var selection in _columnsManager.DataColumnSelections.Values)
            {
                FormulaRecordData data;
                if (!record.FormulasData.TryGetValue(selection, out data))
                {
                    continue;
                }

                // The last bar is needed as the base for merging the quote. A selection with no
                // bars is left alone until history has loaded.
                var availData = data.Data;
                var lastBar = availData.LastOrDefault();
                if (lastBar == null)
                {
                    continue;
                }

                QuoteUpdate result;
                // Tick selections count ticks through data.TickCount, passed by ref so the count
                // persists between quotes. Other periodicities build bars from the quote time
                // using the periodicity and interval.
                if (selection.Periodicity == ManagerPeriodicity.Tick)
                {
                    result = RealtimeHelper.ProceedTick(wQuote, lastBar, selection.Interval, ref data.TickCount);
                }
                else
                {
                    result = RealtimeHelper.ProceedBar(wQuote, lastBar, selection.Periodicity, selection.Interval);
                }

                // A new bar is appended. Otherwise the quote only changed the forming bar, which
                // replaces the last element, so the list keeps one entry per bar.
                if (result.isNewBar)
                {
                    availData.Add(result.Bar);
                }
                else
                {
                    availData[availData.Count - 1] = result.Bar;
                }

                // The indicator receives the same update incrementally and is not rebuilt from the
                // whole list.
                data.CustomIndicator.UpdateSeries(result);
            }

            // Recalculation happens once per quote, after all selections have been advanced.
            CalculateFormulasColumnsData(record);
        }

        /// <summary>
        /// Opens a chart for the selected feed through the main form, optionally for a given
        /// symbol, dock container or chart selection.
        /// </summary>
        private void CreateChart(RadDock dock = null, ManagerSymbol customSymbol = null, DockWindow container = null,
            bool loadDecimals = true, ChartSelection selection = null)
        {
            var chartCreateParams = new ChartCreateParams(SelectedFeedKey, dock)
            {
                Container = container,
                LoadDecimals = loadDecimals,
                CustomSymbol = customSymbol
            };
            // When the watch window floats, the chart also floats, at the watch window's location
            // with half its width and its full height. For example, an 800x600 floating window
            // gives a 400x600 chart.
            if (_watchWindow != null && _watchWindow.IsInFloatingMode && _watchWindow.FloatingParent != null)
            {
                chartCreateParams.SetFloat(_watchWindow.FloatingParent.Location,
                    new System.Drawing.Size(_watchWindow.FloatingParent.Size.Width / 2,
                        _watchWindow.FloatingParent.Height));
            }

            _frmMain.CreateNewChart(chartCreateParams, selection);
        }

        #region PegManager
        /// <summary>
        /// Re-resolves the execution symbol of every row whose BrokerName matches the changed peg.
        /// The name is mapped through GetBrokerNameByAccount before the peg lookup. Holding the
        /// _records lock keeps the loop consistent with other threads that access rows.
        /// </summary>
        private void UpdatePeg(string brokerName)
        {
            lock (_records)
            {
                for (var i = 0; i < _records.Count; i++)
                {
                    var record = _records[i];
                    if (record.BrokerName != brokerName)
                    {
                        continue;
                    }

                    var symbol = _pegManager.GetPegSymbol(
                        _tradingManager.GetBrokerNameByAccount(brokerName), SelectedFeedKey, record.Symbol);
                    record.ExecutionSymbol = symbol;
                }
            }
        }
        #endregion

        #region ExecutionProfileManager
        /// <summary>
        /// May be called from any thread. It reposts itself through BeginInvoke to the UI thread
        /// and returns, so the grid is only touched on the thread that owns it.
        /// </summary>
        private void RefreshExecutionProfiles()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    RefreshExecutionProfiles();
                }));
                return;
            }

            if (_clmnExecutionProfile != null)
            {
                // DeferRefresh holds grid repainting until the using block ends, so the clear and
                // the rebind show as a single change.
                using (dgvPrices.DeferRefresh())
                {
                    // Clearing to null before assigning forces a change of source, so the column
                    // rebinds even when the same collection is given again.
                    _clmnExecutionProfile.DataSource = null;
                    _clmnExecutionProfile.DataSource =
                        _executionProfilesManager.Templates.Select(x => x.Name);
                }
            }
        }

        private void RefreshATEPProfiles()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    RefreshATEPProfiles();
                }));
                return;
            }

            if (_clmnATEPProfile != null)
            {
                using (dgvPrices.DeferRefresh())
                {
                    _clmnATEPProfile.DataSource = null;
                    // The ATEP combo lists the names kept as keys of _ordersSetup, the same names
                    // Execute later looks up.
                    _clmnATEPProfile.DataSource = _ordersSetup.Keys;
                }
            }
        }
        #endregion

        #region IB
        private void _brokerData_UpdateData(bool obj)
        {
            RefreshIB();
        }

        /// <summary>
        /// Only feeds whose key contains "IB" get the accounts column filled. Other feeds keep
        /// whatever the column already holds.
        /// </summary>
        private void RefreshIB()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    RefreshIB();
                }));
                return;
            }

            if (SelectedFeedKey.Contains("IB") && _clmnAccounts != null)
            {
                var accounts = new List<string>();
                // The leading empty entry lets a row choose no account. The family id comes next,
                // then aliases, allocation profiles and groups, in that order.
                accounts.Add("");

                if (_brokerData.IBAccounts != null)
                {
                    accounts.Add(_brokerData.IBAccounts.AccountAlias[0].FamilyId);
                    foreach (var account in _brokerData.IBAccounts.AccountAlias)
                    {
                        accounts.Add(account.alias);
                    }

                    foreach (var profile in _brokerData.IBProfiles.AllocationProfile)
                    {
                        accounts.Add(profile.name);
                    }

                    foreach (var group in _brokerData.IBGroups.Group)
                    {
                        accounts.Add(group.name);
                    }
                }

                using (dgvPrices.DeferRefresh())
                {
                    _clmnAccounts.DataSource = null;
                    _clmnAccounts.DataSource = accounts;
                }
            }
        }
        #endregion

        #region TradingManagement
        /// <summary>
        /// Rebinds the auto-trade account column to the trading manager's current local accounts on
        /// the UI thread.
        /// </summary>
        private void RefreshBrokerAccounts()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    RefreshBrokerAccounts();
                }));
                return;
            }

            if (_clmnAutoTradeAccount != null)
            {
                using (dgvPrices.DeferRefresh())
                {
                    _clmnAutoTradeAccount.DataSource = null;
                    _clmnAutoTradeAccount.DataSource = _tradingManager.GetLocalAccounts();
                }
            }
        }

        /// <summary>
        /// Sends every order of the profile group that matches type, each scaled by the profile
        /// unit and the signal's trade size. The group's Confirmation flag makes the send wait for
        /// a modal OK; Cancel sends nothing.
        /// </summary>
        private void SendTypeOfOrders(OrdersATEP ATEP, string brokerName,
            TypeOfOrders type, int tradeSize)
        {
            var group = ATEP.GroupOfOrders.FirstOrDefault(x => x.TypeOfOrders == type);
            if (group.Confirmation)
            {
                var confirmation = DialogExtensions.IsOk(RadMessageBox.Show(this,
                    "Confirm " + group.TypeOfOrders.ToString() + " orders to " + brokerName, "Confirm",
                    MessageBoxButtons.OKCancel, RadMessageIcon.Question));
                if (!confirmation)
                {
                    return;
                }
            }

            foreach (var orderInfo in group.Orders)
            {
                // Locking the order entry stops another send from seeing the temporarily scaled
                // quantity or the routing fields while they change.
                lock (orderInfo)
                {
                    // Routing precedence is Account, then SubAccount, then Group, then Profile.
                    // Only the first non-blank one is written onto the order.
                    if (!string.IsNullOrWhiteSpace(ATEP.Account))
                    {
                        orderInfo.AccountId = ATEP.Account;
                    }
                    else if (!string.IsNullOrWhiteSpace(ATEP.SubAccount))
                    {
                        orderInfo.AccountId = ATEP.SubAccount;
                    }
                    else if (!string.IsNullOrWhiteSpace(ATEP.Group))
                    {
                        orderInfo.Group = ATEP.Group;
                    }
                    else if (!string.IsNullOrWhiteSpace(ATEP.Profile))
                    {
                        orderInfo.Profile = ATEP.Profile;
                    }

                    // The stored order keeps its base quantity. Here it is multiplied for sending
                    // and a clone is placed, then it is divided back. With Quantity 2, Unit 100
                    // and size 3, the clone carries 600 and the entry returns to 600/100/3 = 2.
                    orderInfo.Quantity = orderInfo.Quantity * ATEP.Unit * tradeSize;
                    _tradingManager.PlaceOrderAsync(brokerName, orderInfo.Clone());
                    orderInfo.Quantity = orderInfo.Quantity / ATEP.Unit / tradeSize;
                }
            }
        }

        /// <summary>
        /// Refreshes the cached local account list under its lock, then rebinds the account column.
        /// </summary>
        private void _tradingManager_BrokerSettingsChanged()
        {
            lock (_localAccounts)
            {
                _localAccounts = _tradingManager.GetLocalAccounts();
            }
            RefreshBrokerAccounts();
        }

        /// <summary>
        /// Turns a trade signal for a row into orders. It runs only when the row has both a broker
        /// and an ATEP profile, and the signal has a non-zero price and size.
        /// </summary>
        private void Execute(TradePanelData data)
        {
            var now = DateTime.Now;
            // Signals from other sources older than one minute are dropped so a stale entry or
            // exit is not traded late; local signals skip the age check. Nothing is traded unless
            // ixretia are enabled.
            if ((!data.isLocalData && (now - data.DateTime.ToLocalTime()).TotalMinutes > 1) || !IsIxreTia)
            {
                return;
            }

            if (data.FulFillmentPrice == 0 || data.TradeSize == 0)
            {
                return;
            }
            var record = GetRecord(data.Symbol);
            if (record == null)
            {
                return;
            }
            var brokerName = record.BrokerName;
            var atepName = record.ATEPProfile;

            if (string.IsNullOrWhiteSpace(atepName) || string.IsNullOrWhiteSpace(brokerName))
            {
                return;
            }

            // The setup object is shared in _ordersSetup. The Group, Profile or Account assigned
            // below stays on it for later signals.
            var orderSetup = _ordersSetup[atepName];

            // A row's IB name is matched first against IB group names, then against allocation
            // profile names. If neither matches, it is used as a plain account.
            if (!string.IsNullOrWhiteSpace(record.IBName))
            {
                var group = _brokerData.IBGroups.Group.FirstOrDefault(x => x.name == record.IBName);
                if (group != null && group != null)
                {
                    orderSetup.Group = group.name;
                }
                else
                {
                    var profile = _brokerData.IBProfiles.AllocationProfile.FirstOrDefault(x => x.name == record.IBName);
                    if (profile != null && profile != null)
                    {
                        orderSetup.Profile = profile.name;
                    }
                    else
                    {
                        orderSetup.Account = record.IBName;
                    }
                }
            }

            // Side and step choose the order group. LONG uses BuyLong on the first step, then
            // StopLong for a stop loss or ExitLong otherwise. Any other side maps the same way to
            // SellShort, StopShort and ExitShort.
            if (data.Side == TradeSide.LONG)
            {
                if (data.IsFirstStep)
                {
                    SendTypeOfOrders(orderSetup, brokerName, TypeOfOrders.BuyLong, data.TradeSize);
                }
                else
                {
                    if (data.IsStopLoss)
                    {
                        SendTypeOfOrders(orderSetup, brokerName, TypeOfOrders.StopLong, data.TradeSize);
                    }
                    else
                    {
                        SendTypeOfOrders(orderSetup, brokerName, TypeOfOrders.ExitLong, data.TradeSize);
                    }
                }
            }
            else
            {
                if (data.IsFirstStep)
                {
                    SendTypeOfOrders(orderSetup, brokerName, TypeOfOrders.SellShort, data.TradeSize);
                }
                else
                {
                    if (data.IsStopLoss)
                    {
                        SendTypeOfOrders(orderSetup, brokerName, TypeOfOrders.StopShort, data.TradeSize);
                    }
                    else
                    {
                        SendTypeOfOrders(orderSetup, brokerName, TypeOfOrders.ExitShort, data.TradeSize);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds text of the form side, quantity, "@", type, for example a Stop order of 5 with
        /// stop price 10 reads as its side followed by "5 @ Stop at 10". Market orders carry no
        /// price.
        /// </summary>
        private string OrderToString(OrderInfo order)
        {
            var message = string.Format("{0} {1} @ {2}",
                order.Side, order.Quantity, order.Type);

            if (order.Type != OrderType.Market)
            {
                // Stop and MIT orders trigger on StopPrice. Every other non-market type shows
                // LimitPrice.
                var price = (order.Type == OrderType.Stop || order.Type == OrderType.MIT) ? order.StopPrice : order.LimitPrice;
                message += string.Format(" at {0}", price);
            }

            return message;
        }

        /// <summary>
        /// Sets menu item visibility for the right-clicked location, then shows the menu at the
        /// mouse.
        /// </summary>
        private void ShowContextMenu(GridDataCellElement currentCell)
        {
            // Everything starts hidden and is shown per case, so no item stays visible from an
            // earlier opening.
            mnuEditCell.Visibility = ElementVisibility.Collapsed;
            mnuRunSystem.Visibility = mnuDecimalPlaces.Visibility = mnuFormat32.Visibility = ElementVisibility.Collapsed;

            mnuEditGroup.Visibility = mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
            // This assignment comes after the collapse above, so Run System and the execution
            // profiles item follow IsIxreTia in every case.
            mnuAutoTradingExecutionProfiles.Visibility = mnuRunSystem.Visibility = TelerikUtils.ToVisibility(IsIxreTia);

            var row = dgvPrices.CurrentRow as GridViewGroupRowInfo;
            if (row != null)
            {
                // The group header is kept for the group edit and delete commands. The default
                // group can only be edited as a cell, never renamed or deleted.
                _selectedGroup = row.Group.Header;
                if (!object.Equals(_selectedGroup, _defaultGroupIdName))
                {
                    mnuDeleteGroup.Visibility =
                     mnuEditGroup.Visibility = ElementVisibility.Visible;
                }
                mnuEditCell.Visibility = ElementVisibility.Visible;
                mnuEditCell.Tag = row;
            }
            else if (currentCell != null)
            {
                // Cell items only appear when the selected row has a non-empty symbol. Editing is
                // offered only in columns whose Tag is null.
                if (dgvPrices.SelectedRows.Count > 0 && !string.IsNullOrEmpty(dgvPrices.SelectedRows[0].Cells[_clmnSymbol.Index].Value?.ToString()))
                {
                    mnuEditCell.Visibility = TelerikUtils.ToVisibility(currentCell.ColumnInfo.Tag == null);
                    mnuDecimalPlaces.Visibility = mnuFormat32.Visibility = ElementVisibility.Visible;
                    var rInfo = dgvPrices.SelectedRows[0];
                    DataGridRecord record = null;
                    try
                    {
                        record = GetRecord(rInfo);
                    }
                    catch (Exception ex)
                    {
                        _frmMain.WriteOutput(ex);
                    }

                    if (record != null)
                    {
                        mnuFormat32.IsChecked = record.FormatOf32;
                    }
                }

                // Index -1 means the cell is outside a real data column, so the edit target is not
                // set for it.
                if (currentCell.ColumnInfo.Index > -1)
                {
                    mnuEditCell.Tag = currentCell.RowInfo.Cells[currentCell.ColumnInfo.Index];
                }
            }

            ctmGroups.Show(MousePosition.X, MousePosition.Y);
        }

        private int GetRecordIndex(GridViewRowInfo rowInfo)
        {
            return dgvPrices.Rows.IndexOf(rowInfo);
        }

        /// <summary>
        /// Uses the row's position in dgvPrices.Rows as its index into _records, so grid rows and
        /// _records must stay in the same order. A row not in the grid (index -1) or past the end
        /// gives null.
        /// </summary>
        private DataGridRecord GetRecord(GridViewRowInfo rowInfo)
        {
            DataGridRecord res = null;

            var index = GetRecordIndex(rowInfo);
            if (index >= 0 && index < _records.Count)
            {
                lock (_records)
                {
                    res = _records[index];
                }
            }

            return res;
        }

        #region IFeedContainer
        /// <summary>
        /// Quotes from feeds other than the selected one are ignored. Errors are logged and do not
        /// reach the feed.
        /// </summary>
        private void OnNewQuote(string feedKey, WrappedQuote q)
        {
            if (SelectedFeedKey != feedKey)
            {
                return;
            }

            try
            {
                var record = GetRecord(q.Symbol);
                if (record == null)
                {
                    return;
                }

                lock (_rtLocker)
                {
                    record.Update(q);
                    // LastQuote is null only before the row's first stored quote. The flag asks
                    // for the column minimum widths to be recalculated once values appear.
                    if (record.LastQuote == null)
                    {
                        _needUpdateColumnsMinWidth = true;
                    }

                    // Only live quotes advance the formula bars and ixretia. A history quote
                    // just seeds LastQuote when none has arrived yet.
                    if (!q.IsHistory)
                    {
                        record.LastQuote = q;
                        record.LoopSystemData?.UpdateData(q);

                        UpdateHistoryFormulaSelections(q);
                    }
                    else if (record.LastQuote == null)
                    {
                        record.LastQuote = q;
                    }
                }
            }
            catch (Exception exception)
            {
                _frmMain.WriteOutput(exception);
            }
        }
        #endregion

        #region Event handler

        /// <summary>
        /// The handlers below only forward an event to the matching refresh. The refresh methods
        /// handle moving onto the UI thread.
        /// </summary>
        private void TradingManager_ConnectionChanged(string brokerName, string message, bool? isConnected)
        {
            RefreshBrokerAccounts();
        }

        private void TradingManager_BrokerSettingsChanged()
        {
            RefreshBrokerAccounts();
        }

        private void AutoTradeExecutionProfilesDialog_NameChanged()
        {
            RefreshATEPProfiles();
        }

        private void ProfilesManager_TemplateChanged(string templateName, ExecutionProfile profile)
        {
            RefreshExecutionProfiles();
        }

        private void PegManager_PegChanged(string name, List<string> symbols)
        {
            UpdatePeg(name);
        }

        /// <summary>
        /// Moves every formula column that uses the renamed indicator to a header built from the
        /// new name. It re-keys the selection, renames the grid column and moves each row's extra
        /// field, then recalculates.
        /// </summary>
        private void frmCustomIndicators_CustomIndicatorChanged(string oldName, ItemWrapper newItem)
        {
            // ToList takes a snapshot, so the loop can remove and add selection keys without
            // changing the sequence it is walking.
            var items = _columnsManager.DataColumnSelections
                .Where(x => x.Value.CustomIndicators.Contains(oldName)).ToList();
            foreach (var item in items)
            {
                var selection = item.Value;
                var columnKey = _columnsManager.GetColumnHeader(newItem.Name, selection.Periodicity, selection.Interval);
                var keyTaken = true;
                var suffix = 0;
                // Finds a free key by trying the base header, then appending _0, _1 and so on. For
                // example, if "X 5m" and "X 5m_0" are taken, "X 5m_1" is used.
                while (keyTaken)
                {
                    if (DataColumnSelections.ContainsKey(columnKey))
                    {
                        columnKey = _columnsManager.GetColumnHeader(newItem.Name, selection.Periodicity, selection.Interval) + "_" + suffix;
                        suffix++;
                    }
                    else
                    {
                        keyTaken = false;
                    }
                }

                // Removing and re-adding moves the same selection object to the new key, so the
                // rows' FormulasData entries stay reachable.
                _columnsManager.DataColumnSelections.Remove(item.Key);
                _columnsManager.DataColumnSelections.Add(columnKey, item.Value);

                dgvPrices.Columns[item.Key].HeaderText =
                    _columnsManager.GetTimeFrameShortString(selection.Periodicity, selection.Interval);
                dgvPrices.Columns[item.Key].Name = columnKey;

                lock (_records)
                {
                    foreach (var row in _records)
                    {
                        if (row.ExtraFields.ContainsKey(item.Key))
                        {
                            row.ExtraFields.Remove(item.Key);
                        }

                        // The new field is seeded with a formatted zero so the row has a value
                        // before the recalculation below fills in the real one.
                        if (!row.ExtraFields.ContainsKey(columnKey))
                        {
                            row.UpdateExtraField(columnKey, row.FormatValue(0), true);
                        }

                        CalculateFormulasColumnsData(row);
                    }
                }
            }
        }
        #endregion

        #region Helper
        /// <summary>
        /// Queues an action under a key and starts the timer. A later call with the same key
        /// replaces the queued action, so only the latest one per key runs.
        /// </summary>
        private void UpdateSkipper(string key, Action action)
        {
            lock (_skipLocker)
            {
                _pendingActions[key] = action;
            }

            // Setting _skip asks for one more timer cycle after the next flush, so actions queued
            // while a flush is under way are still picked up.
            _skip = true;
            if (_skipper != null)
            {
                _skipper.Start();
            }
        }

        /// <summary>
        /// The timer fires on a thread pool thread. The queued actions are taken under the lock and
        /// posted to the UI thread with BeginInvoke.
        /// </summary>
        private void OnSkipper_Elapsed(object sender, ElapsedEventArgs e)
        {
            _skipper.Stop();

            // When the control is disposed or has no handle, nothing is flushed and the queued
            // actions stay in _pendingActions.
            if (!IsDisposed && IsHandleCreated)
            {
                var actions = new List<Action>();
                lock (_skipLocker)
                {
                    actions = _pendingActions.Values.ToList();
                    _pendingActions.Clear();
                }

                foreach (var action in actions)
                {
                    BeginInvoke(action);
                }
            }

            // Restarts once if an update arrived since the last cycle. The next cycle finds _skip
            // false and the timer stays stopped until UpdateSkipper runs again.
            if (_skip)
            {
                _skip = false;
                _skipper.Start();
            }
        }
        #endregion
    }
}
