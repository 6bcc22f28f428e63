/*
 * Keeps the watch grid's rows in step with quotes, formula columns, pegs and auto-trading, and
 * places orders from trade signals. Live quotes from the selected feed go through OnNewQuote,
 * which updates report prices and the row's record. For non-history quotes it then advances the
 * cached formula bars in UpdateHistoryFormulaSelections, and CalculateFormulasColumnsData writes
 * the results into extra fields. GetHistoryForFormulaSelections seeds that formula cache on a
 * background thread. Grid rows map to _records by position, and _records is locked while it is
 * enumerated. Methods called off the UI thread post themselves back with BeginInvoke, and
 * UpdateSkipper queues UI actions by key for a timer to run in batches.
 */
using CommonObjects;
using CustomUi.Components;
using M4.M4Components.Watch;
using M4.M4Components.Watch.Helpers;
using M4.M4Components.Watch.Helpers.Currency_Repoting;
using M4.Trading;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.TemplatesManagement;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Menu;
using M4;
using M4.Chart.ChartComponent.Indicators;
using M4.IxreTia;
using M4.IxreTia.AutoTrading;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;
using M4.Watch;


namespace M4.M4Components.Watch;

public partial class ctlPortfolioWatch : M4Component
{
    #region Peg Editing

    /// <summary>
    /// Acts only when the execution-symbol column finishes editing. A blank value, or one equal to
    /// the peg the peg manager already holds, is ignored. Otherwise the user must confirm before
    /// the peg is stored. The record's BrokerName is passed through GetBrokerNameByAccount, so it
    /// holds an account that resolves to a broker.
    /// </summary>
    private void dgvPrices_CellEndEdit(object sender, GridViewCellEventArgs e)
    {
        if (_clmnExecutionSymbol == null || e.ColumnIndex != _clmnExecutionSymbol.Index) return;
        var record = GetRecord(e.Row);
        if (record == null) return;
        var symbol = record.Symbol;
        var brokerName = record.BrokerName;
        // The current peg is read before the comparison below; object.Equals also copes with a
        // null peg.
        var oldPeg = _pegManager.GetPegSymbol(_tradingManager.GetBrokerNameByAccount(brokerName), SelectedFeedKey,
            symbol);
        var executionSymbol = record.ExecutionSymbol;
        if (string.IsNullOrWhiteSpace(executionSymbol) ||
            object.Equals(oldPeg, executionSymbol)) return;
        var msg = $"Do you want to change peg between {brokerName} and {symbol}?";
        if (RadMessageBox.Show(this, msg, "Confirm", MessageBoxButtons.YesNo, RadMessageIcon.Question) != DialogResult.Yes) return;
        _pegManager.ChangePegSymbol(_tradingManager.GetBrokerNameByAccount(brokerName), SelectedFeedKey,
            symbol, executionSymbol);
    }

    #endregion

    #region Historical Data

    /// <summary>
    /// For each named symbol, loads history only for formula selections its record does not cache
    /// yet. It builds and fully calculates a CustomIndicator for each one, then refreshes the row's
    /// formula cells. The time span scales with the symbol count at three minutes each, so 4
    /// symbols give 12 minutes. A failure for one symbol is caught and the loop goes on to the
    /// next.
    /// </summary>
    private void GetHistoryForFormulaSelections(IList<ManagerSymbol> symbols)
    {
        ThreadManager.Manager.StartNewBackgroundThread(async () =>
        {
            for (int i = 0; i < symbols.Count; i++)
            {
                var symbol = symbols[i];
                if (string.IsNullOrWhiteSpace(symbol.Name)) continue;
                // With no formula selections configured, every symbol is skipped and no history is
                // requested.
                if(_columnsManager.DataColumnSelections.Count == 0) continue;
                try
                {
                    var record = GetRecord(symbol);
                    foreach (var formulaSelection in _columnsManager.DataColumnSelections.Values)
                    {
                        // Selections already in FormulasData are skipped, so calling this again
                        // does not reload their history.
                        if (record.FormulasData.TryGetValue(formulaSelection, out var recordData)) continue;
                        var history = await _dataManager.GetHistory(SelectedFeedKey, symbol, formulaSelection.Periodicity,
                            formulaSelection.Interval, DateTime.Now, formulaSelection.MaxBars);
                    
                        var bars = history.Data;

                        recordData = new FormulaRecordData
                        {
                            Data = bars,
                            CustomIndicator =
                                new M4.Chart.ChartComponent.Indicators.CustomIndicator(symbol.Name, formulaSelection.Formula),
                        };
                        await recordData.CustomIndicator.Init(SelectedFeedKey, bars);
                        // Runs the first calculation over the whole loaded range, from bar 0 to
                        // the last bar, before the entry is published.
                        recordData.CustomIndicator.Calculate(0, bars.Count); 
                        // The entry is added only after Init and Calculate, so
                        // UpdateHistoryFormulaSelections, which looks entries up with TryGetValue,
                        // never sees one half built.
                        record.FormulasData.Add(formulaSelection, recordData);
                    }
                    CalculateFormulasColumnsData(record);
                }
                catch (Exception)
                {
                    
                }
            }
        }, TimeSpan.FromMinutes(symbols.Count * 3));
    }

    /// <summary>
    /// Looks up the grid record for a symbol and does nothing if the symbol has no row.
    /// </summary>
    private void CalculateFormulasColumnsData(ManagerSymbol symbol)
    {
        var record = GetRecord(symbol);
        if (record == null) return;
        CalculateFormulasColumnsData(record);
    }

    /// <summary>
    /// Recalculates each cached indicator whose column exists and is visible, and writes its cell
    /// text. ShowResult alone gives the last result, ShowReverseResult alone gives the last reverse
    /// result, and both give "R:x RR:y". For example, 1.5 and -0.2 become "R:1.5 RR:-0.2" before
    /// FormatValue styling. A failure in one selection becomes an alert warning and the other
    /// selections still run.
    /// </summary>
    private void CalculateFormulasColumnsData(DataGridRecord record)
    {
        try
        {
            if(_columnsManager.DataColumnSelections.Count == 0) return;
            foreach (var selection in _columnsManager.DataColumnSelections)
            {
                if (!record.FormulasData.TryGetValue(selection.Value, out var data)) continue;
                // The selection's key must equal the column's Name; the rename handler below keeps
                // the two in step.
                var column = _columnsManager.Columns.FirstOrDefault(c => c.Name == selection.Key);
                if(column == null) continue;
                // Hidden columns are not recalculated, so their cells keep the old text until the
                // next pass after they are shown.
                if(!column.IsVisible) continue;
        
                try
                {
                    var indicator = data.CustomIndicator;
                    indicator.Calculate();
                    var cellText = string.Empty;
                    if (selection.Value.ShowResult)
                    {
                        var result = indicator.GetResultSeries();
                        if (selection.Value.ShowResult && result == null)
                            throw new Exception($"Your script \"{indicator.Name}\" does not generated result series.");
                        var lastResult = result.LastOrDefault();
                        if (selection.Value.ShowReverseResult)
                        {
                            // Starts from the empty string, so the text begins with "R:" and the
                            // reverse part is appended below.
                            cellText += $"R:{record.FormatValue(lastResult)}";
                        }
                        else
                        {
                            cellText = record.FormatValue(lastResult);    
                        }
                    }
                    
                    // When neither flag is set, cellText stays empty and the cell is cleared.
                    if (selection.Value.ShowReverseResult)
                    {
                        var reverseResult = indicator.GetReverseResultSeries();
                        if(reverseResult == null)
                            throw new Exception($"Your script \"{indicator.Name}\" does not generated reverse result series.");
                        var lastReverseResult = reverseResult.LastOrDefault();
                        if (selection.Value.ShowResult)
                        {
                            cellText += $" RR:{record.FormatValue(lastReverseResult)}";
                        }
                        else
                        {
                            cellText = record.FormatValue(lastReverseResult);    
                        }
                    }
                    record.UpdateExtraField(selection.Key, cellText, true);
                }
                catch (Exception e)
                {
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
    /// Moves each cached formula series forward by one live quote. Tick selections pass
    /// data.TickCount by ref, so the tick count within the current bar carries over between quotes.
    /// A new bar is appended; otherwise the last bar is replaced in place. The indicator's series
    /// is updated each time, and cells are recalculated once after all selections.
    /// </summary>
    private void UpdateHistoryFormulaSelections(WrappedQuote wQuote)
    {
        ManagerSymbol symbol = wQuote.Symbol;
        var record = GetRecord(symbol);
        if (record == null) return;
        foreach (var selection in _columnsManager.DataColumnSelections.Values)
        {
            if (!record.FormulasData.TryGetValue(selection, out var data)) continue;
            var series = data.Data;
            var lastBar = series.LastOrDefault();
            // A series with no bars is left alone, because there is no bar to extend.
            if (lastBar == null) continue;
            QuoteUpdate qu;
            if (selection.Periodicity == ManagerPeriodicity.Tick)
            {
                qu = RealtimeHelper.ProceedTick(wQuote, lastBar, selection.Interval, ref data.TickCount);
            }
            else
            {
                qu = RealtimeHelper.ProceedBar(wQuote, lastBar, selection.Periodicity, selection.Interval);
            }
        
            if (qu.isNewBar)
            {
                series.Add(qu.Bar);
            }
            else
            {
                series[series.Count - 1] = qu.Bar;
            }
            data.CustomIndicator.UpdateSeries(qu);
        }
        CalculateFormulasColumnsData(record);
    }

    #endregion Historical Data

    #region UI Integration

    /// <summary>
    /// Builds chart parameters for the selected feed. When the watch window floats, the chart opens
    /// at the floating parent's location with half its width and its full height. For example, an
    /// 800×600 parent gives a 400×600 chart.
    /// </summary>
    private void CreateChart(RadDock dock = null, ManagerSymbol customSymbol = null, 
        DockWindow container = null, bool loadDecimals = true, ChartSelection selection = null)
    {
        var chartParams = new ChartCreateParams(SelectedFeedKey, dock)
        {
            Container = container,
            LoadDecimals = loadDecimals,
            CustomSymbol = customSymbol,
        };
        if (_watchWindow != null && _watchWindow.IsInFloatingMode && _watchWindow.FloatingParent != null)
        {
            chartParams.SetFloat(_watchWindow.FloatingParent.Location,
                new System.Drawing.Size(_watchWindow.FloatingParent.Size.Width / 2, _watchWindow.FloatingParent.Height));
        }
        _frmMain.CreateNewChart(chartParams, selection);
    }

    #endregion UI Integration

    #region Auto Trading

    /// <summary>
    /// Looks up the peg again for every record whose BrokerName equals the given name and stores it
    /// as that record's ExecutionSymbol. This runs under the _records lock.
    /// </summary>
    private void UpdatePeg(string brokerName)
    {
        lock (_records)
        {
            for (int i = 0; i < _records.Count; i++)
            {
                var rec = _records[i];
                if (rec.BrokerName == brokerName)
                {
                    string pegSymbol = _pegManager.GetPegSymbol(_tradingManager.GetBrokerNameByAccount(brokerName), SelectedFeedKey, rec.Symbol);
                    rec.ExecutionSymbol = pegSymbol;
                }
            }
        }   
    }

    /// <summary>
    /// Posts itself to the UI thread when needed. Setting DataSource to null first forces the combo
    /// column to rebind to the current profile names, and DeferRefresh holds off repainting the
    /// grid until both assignments are done.
    /// </summary>
    private void RefreshExecutionProfiles()
    {
        if(InvokeRequired)
        {
            BeginInvoke(new MethodInvoker(() => { RefreshExecutionProfiles();}));
            return;
        }
        if (_clmnExecutionProfile != null)
        {
            using (dgvPrices.DeferRefresh())
            {
                _clmnExecutionProfile.DataSource = null;
                _clmnExecutionProfile.DataSource = _executionProfilesManager.Templates.Select(x => x.Name);
            }
        }
    }

    /// <summary>
    /// Same rebinding pattern as RefreshExecutionProfiles, with the local trading accounts as the
    /// list.
    /// </summary>
    private void RefreshBrokerAccounts()
    {
        if(InvokeRequired)
        {
            BeginInvoke(new MethodInvoker(() => { RefreshBrokerAccounts();}));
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
    /// Turns a trade-panel signal into an order. The signal is dropped if it is older than one
    /// minute, if IxreTia mode is off, or if its price or size is zero. The row must also have a
    /// profile, an account and a pegged symbol. Stop-loss signals use the profile's stop-loss order
    /// type and all others use its position type. Quantity is profile size times trade size, so 2 ×
    /// 3 gives 6. Only EXEC_BUY maps to Buy; every other side sells.
    /// </summary>
    private void Execute(TradePanelData data)
    {
        if (DateTime.Now - data.DateTime > TimeSpan.FromMinutes(1) || !IsIxreTia || data.FulFillmentPrice == 0 || data.TradeSize == 0)
            return;
        var record = GetRecord(data.Symbol);
        string profileName = record.ExecutionProfile;
        string brokerName = record.BrokerName;
        string symbol = _pegManager.GetPegSymbol(_tradingManager.GetBrokerNameByAccount(brokerName), SelectedFeedKey, data.Symbol);

        if (string.IsNullOrWhiteSpace(profileName) || string.IsNullOrWhiteSpace(brokerName) || string.IsNullOrWhiteSpace(symbol))
            return;
        ExecutionProfile profile = _executionProfilesManager.Get(profileName);
        OrderInfo order = new OrderInfo
        {
            Type = data.IsStopLoss ? profile.StopLossOrderType : profile.PositionOrderType,
            Symbol = symbol,
            Quantity = profile.Size * (decimal)data.TradeSize,
            Side = data.Side == TradeSide.EXEC_BUY ? OrderSide.Buy : OrderSide.Sell
        };
        // The fulfilment price goes to StopPrice for Stop and MIT, and to LimitPrice for Limit and
        // StopLimit. Market orders, and any type not listed, get no price.
        switch (order.Type)
        {
            case OrderType.Stop:
            case OrderType.MIT:
                order.StopPrice = (decimal)data.FulFillmentPrice;
                break;
            case OrderType.Limit:
            case OrderType.StopLimit:
                order.LimitPrice = (decimal)data.FulFillmentPrice;
                break;
            case OrderType.Market:
                // nothing to do here
                break;
        }

        // When the profile asks for confirmation, anything but OK drops the order.
        if (profile.RequireConfirmation)
        {
            string orderStr = OrderToString(order);
            string msg = $"Confirm order {orderStr} to {brokerName}";
            if(!RadMessageBox.Show(this, msg, "Confirm", MessageBoxButtons.OKCancel, RadMessageIcon.Question).IsOk())
                return;
        }
        _tradingManager.PlaceOrderAsync(brokerName, order);
    }

    /// <summary>
    /// Produces text such as "Buy 6 @ Limit at 101.5". Market orders omit the " at" part, and the
    /// price shown follows the same field choice as Execute.
    /// </summary>
    private string OrderToString(OrderInfo order)
    {
        string msg = string.Format("{0} {1} @ {2}", order.Side, order.Quantity, order.Type);
        if (order.Type != OrderType.Market)
        {
            decimal price = order.Type == OrderType.Stop || order.Type == OrderType.MIT
                ? order.StopPrice
                : order.LimitPrice;
            msg += string.Format(" at {0}", price);
        }
        return msg;
    }

    #endregion Auto Trading

    #region DataGridView Event Handling

    /// <summary>
    /// Collapses the optional items first, then shows items for the clicked context. A group row
    /// enables group editing and deletion, except for the default group, and tags the edit item
    /// with the row. A data cell shows the decimal and Format32 items only when the first selected
    /// row has a symbol. Editing is offered only for columns whose Tag is null, and Format32's
    /// check mark mirrors the record.
    /// </summary>
    private void ShowContextMenu(GridDataCellElement currentCell)
    {
        mnuEditGroup.Visibility = mnuDeleteGroup.Visibility = mnuEditCell.Visibility = mnuRunSystem.Visibility =
            mnuDecimalPlaces.Visibility = mnuFormat32.Visibility = ElementVisibility.Collapsed;
        // Runs after the collapse above, so for the auto-trading items and Run System, IxreTia
        // mode has the final say.
        mnuAutoTradingExecutionProfiles.Visibility = mnuRunSystem.Visibility = IsIxreTia.ToVisibility();
        if (dgvPrices.CurrentRow is GridViewGroupRowInfo groupRow)
        {
            _selectedGroup = groupRow.Group.Header;
            if (!Equals(_selectedGroup, _defaultGroupIdName))
                mnuDeleteGroup.Visibility = mnuEditGroup.Visibility = ElementVisibility.Visible;
            mnuEditCell.Visibility = ElementVisibility.Visible;
            mnuEditCell.Tag = groupRow;
        }
        else if (currentCell != null)
        {
            if (dgvPrices.SelectedRows.Count > 0)
            {
                if (!string.IsNullOrEmpty((dgvPrices.SelectedRows[0].Cells[_clmnSymbol.Index].Value)?.ToString()))
                {
                    mnuEditCell.Visibility = (currentCell.ColumnInfo.Tag == null).ToVisibility();
                    mnuDecimalPlaces.Visibility = mnuFormat32.Visibility = ElementVisibility.Visible;
                    var rinfo = dgvPrices.SelectedRows[0];
                    DataGridRecord record = null;
                    try
                    {
                        record = GetRecord(rinfo);
                    }
                    catch(Exception exc)
                    {
                        _frmMain.WriteOutput(exc);
                    }
                    if(record != null)
                        mnuFormat32.IsChecked = record.FormatOf32;
                }
            }
            // The edit item is tagged with the clicked cell only when the column has a real index;
            // otherwise it keeps the previous tag.
            if (currentCell.ColumnInfo.Index > -1)
                mnuEditCell.Tag = currentCell.RowInfo.Cells[currentCell.ColumnInfo.Index];
        }
        ctmGroups.Show(MousePosition.X, MousePosition.Y);
    }

    /// <summary>
    /// Grid row i corresponds to _records[i], so the grid rows and _records must stay in the same
    /// order.
    /// </summary>
    private int GetRecordIndex(GridViewRowInfo rowInfo) => dgvPrices.Rows.IndexOf(rowInfo);

    /// <summary>
    /// Returns null when the row is not in the grid (IndexOf gives -1) or its position is beyond
    /// _records.
    /// </summary>
    private DataGridRecord GetRecord(GridViewRowInfo rowInfo)
    {
        DataGridRecord record = null;
        var index = GetRecordIndex(rowInfo);
        if (index >= 0 && index < _records.Count)
        {
            lock(_records)
                record = _records[index];
        }
        return record;
    }

    #endregion DataGridView Event Handling

    #region Realtime Update

    /// <summary>
    /// Ignores quotes from any feed other than the selected one. The quote's last price goes into
    /// the matching report entries of every record for the symbol and of the currency reports. The
    /// main record is then updated under _rtLocker, which serializes these updates.
    /// </summary>
    private void OnNewQuote(string feedKey, WrappedQuote q)
    {
        if (SelectedFeedKey != feedKey) return;
        try
        {
            var records = GetRecord(q.Symbol, true);
            foreach (DataGridRecord r in records)
            {
                r.Reports.Where(x => x.Symbol.Equals(q.Symbol.Name)).ToList().ForEach(x =>
                {
                    x.Price = q.Last;
                });
                r.OnPriceStyleChanged();
            }

            foreach (var currencyReport in _reports)
            {
                var item = currencyReport.Value.FirstOrDefault(x => x.Symbol.Equals(q.Symbol.Name));
                if (item != null)
                {
                    item.Price = q.Last;
                }
            }
            DataGridRecord record = GetRecord(q.Symbol);
            if (record == null) return;
            lock (_rtLocker)
            {
                record.Update(q);
                // The first quote a record receives asks for the columns' minimum widths to be
                // recalculated.
                if (record.LastQuote == null) _needUpdateColumnsMinWidth = true;
                // History quotes only seed LastQuote when it is empty. Ixretia and formula
                // bars advance only on live quotes.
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

    /// <summary>
    /// Posts itself to the UI thread when needed. It then invalidates the first bottom summary row
    /// reached through each subgroup of every top-level group and repaints the grid.
    /// </summary>
    private void UpdateSummary()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new MethodInvoker(UpdateSummary));
            return;
        }
        foreach (var group in dgvPrices.Groups)
        {
            foreach (var subGroup in group.Groups)
            {
                subGroup[0].Group.GroupRow.BottomSummaryRows[0].InvalidateRow();
            }
        }
        dgvPrices.Refresh();
    }

    #endregion Realtime Update

    #region Trading Handling

    /// <summary>
    /// The broker, message and state are not used; any connection change simply rebinds the account
    /// list.
    /// </summary>
    private void TradingManager_ConnectionChanged(string brokerName, string message, bool? isConnected)
    {
        RefreshBrokerAccounts();
    }

    private void TradingManager_BrokerSettingsChanged()
    {
        RefreshBrokerAccounts();
    }

    private void ProfilesManager_TemplateChanged(string templateName, ExecutionProfile profile)
    {
        RefreshExecutionProfiles();
    }

    /// <summary>
    /// The changed symbol list is not used; every record of that broker has its peg looked up
    /// again.
    /// </summary>
    private void PegManager_PegChanged(string name, List<string> symbols)
    {
        UpdatePeg(name);
    }

    #endregion Trading Handling

    #region Custom Indicator Handling

    /// <summary>
    /// After a custom indicator is renamed, moves each matching formula column to a key built from
    /// the new name. A key matches if it is the old header, or the old header plus "_" and digits,
    /// so "H" and "H_2" match but "H_x" does not. If the new key is taken, "_0", "_1" and so on are
    /// tried in turn, so with "N" and "N_0" taken the result is "N_1".
    /// </summary>
    private void frmCustomIndicators_CustomIndicatorChanged(string oldName, ItemWrapper newItem)
    {
        // ToList takes a copy of the matches first, because the loop removes and adds dictionary
        // entries.
        foreach (var item in _columnsManager.DataColumnSelections.Where(x =>
                 {
                     var header = _columnsManager.GetColumnHeader(oldName, x.Value.Periodicity, x.Value.Interval);
                     return x.Key == header || (x.Key.StartsWith(header + "_") &&
                                                x.Key.Length > header.Length + 1 &&
                                                x.Key.Substring(header.Length + 1).All(char.IsDigit));
                 }).ToList())
        {
            var currencySelection = item.Value;
            var newKey = _columnsManager.GetColumnHeader(newItem.Name, currencySelection.Periodicity,
                currencySelection.Interval);
            var cooldown = true;
            var count = 0;
            while (cooldown)
            {
                if (DataColumnSelections.ContainsKey(newKey))
                {
                    newKey = _columnsManager.GetColumnHeader(newItem.Name, currencySelection.Periodicity,
                        currencySelection.Interval) + "_" + count;
                    count++;
                }
                else
                {
                    cooldown = false;
                }
            }

            _columnsManager.DataColumnSelections.Remove(item.Key);
            _columnsManager.DataColumnSelections.Add(newKey, item.Value);

            // The grid column is still found by its old key here, so it must be renamed after the
            // header text is set.
            dgvPrices.Columns[item.Key].HeaderText =
                _columnsManager.GetTimeFrameShortString(currencySelection.Periodicity, currencySelection.Interval);
            dgvPrices.Columns[item.Key].Name = newKey;
            lock (_records)
            {
                foreach (var record in _records)
                {
                    if (record.ExtraFields.ContainsKey(item.Key))
                    {
                        record.ExtraFields.Remove(item.Key);
                    }

                    if (!record.ExtraFields.ContainsKey(newKey))
                    {
                        // Records without the new field are seeded with a formatted zero before
                        // they are recalculated.
                        record.UpdateExtraField(newKey, record.FormatValue(0.0), true);
                    }

                    CalculateFormulasColumnsData(record);
                }
            }
        }
    }

    #endregion Custom Indicator Handling

    #region Skipper

    /// <summary>
    /// Stores one pending action per key, so a later call with the same key replaces the earlier
    /// action. It then flags activity and starts the timer.
    /// </summary>
    private void UpdateSkipper(string key, Action action)
    {
        lock (_skipLocker)
            _pendingActions[key] = action;
        _skip = true;
        _skipper?.Start();
    }

    /// <summary>
    /// Each tick takes the pending actions under the lock and posts them to the UI thread. If
    /// UpdateSkipper ran since the last check, the timer runs one more interval; it stays stopped
    /// after an interval with no new calls.
    /// </summary>
    private void OnSkipper_Elapsed(object sender, ElapsedEventArgs e)
    {
        _skipper.Stop();
        // While the control is disposed or has no handle, pending actions stay queued and are not
        // run.
        if (!IsDisposed && IsHandleCreated)
        {
            List<Action> actions;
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

        if (_skip)
        {
            _skip = false;
            _skipper.Start();
        }
    }

    #endregion Skipper
}
