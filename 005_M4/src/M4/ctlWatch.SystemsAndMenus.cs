/*
 * Attaches a loop trading system to the watch grid, keeps the run-system menu in step with system
 * changes, and handles the grid's load-time setup, symbol add/remove menus, snapshot repainting
 * and watch-group editing. SetSystem first calls ClearSystems, which stops every record's loop and
 * removes the columns listed in _systemColumns, then builds a fresh set of columns and records
 * them in that same list so the next clear can find them. Each record's LoopSystemData is driven
 * through ResetSystems, StartSystem and StopSystem. Group strings on records are built from a
 * group's id and name, so renaming or deleting a group means rewriting the Group value of every
 * matching record.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;
using System.Timers;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using UI = Telerik.WinControls.UI;
using CommonObjects;
using Telerik.WinControls.UI.Docking;
using System.Xml.Linq;
using System.Net.NetworkInformation;
using static M4.ctlWatch;
using System.Collections.Concurrent;
using M4.Properties;
using M4.Forms;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models;
using M4.Watch;

namespace M4
{
    public partial class ctlWatch : CustomUi.Components.M4Component
    {

        /// <summary>
        /// The menu Tag is set before anything else, and ClearSystems runs even when the wrapper
        /// does not unwrap to a LoopSystem, so a failed unwrap leaves the grid with no system
        /// columns and no running loops.
        /// </summary>
        private void SetSystem(ItemWrapper systemItem)
        {
            mnuRunSystem.Tag = systemItem;
            ClearSystems();
            var system = StoreSecurity.GetWrappedObject<LoopSystem>(systemItem);
            if (system != null)
            {
                {
                    ResetSystems(systemItem);
                    // The account and ATEP combo columns go in at positions 0 and 1, and the IB
                    // column at 2, so the editable choices sit at the left edge ahead of the price
                    // columns.
                    _clmnAutoTradeAccount = new GridViewComboBoxColumn { HeaderText = "AutoTrade Account", Width = 200 };
                    _clmnAutoTradeAccount.DropDownStyle = RadDropDownStyle.DropDownList;
                    dgvPrices.Columns.Insert(0, _clmnAutoTradeAccount);

					_clmnATEPProfile = new GridViewComboBoxColumn { HeaderText = "ATEP's Profile", Width = 200 };
					_clmnATEPProfile.DropDownStyle = RadDropDownStyle.DropDownList;
					dgvPrices.Columns.Insert(1, _clmnATEPProfile);

					// This is a substring test, so any feed key that contains "IB" anywhere in it
					// gets the extra column.
					if (SelectedFeedKey.Contains("IB"))
                    {
                        _clmnAccounts = new GridViewComboBoxColumn { HeaderText = "Execution Profile", Width = 200 };
                        _clmnAccounts.DropDownStyle = RadDropDownStyle.DropDownList;
                        dgvPrices.Columns.Insert(2, _clmnAccounts);
                    }


                    _clmnExecutionProfile = new GridViewComboBoxColumn { HeaderText = "Execution Profile", Width = 200 };
                    _clmnExecutionProfile.DropDownStyle = RadDropDownStyle.DropDownList;

                    _clmnExecutionSymbol = new GridViewTextBoxColumn { HeaderText = "Execution Symbol", Width = 150 };
                   
                    var clmn = new GridViewImageColumn("LoopSystemData.IsRunningImg")
                    {
                        Tag = "R",
                        ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter,
                        ImageLayout = ImageLayout.Zoom,
                        MaxWidth = 30,
                        MinWidth = 30,
                        HeaderText = "",
                    };

                    var loopSideCol = new GridViewTextBoxColumn("LoopSystemData.Side")
                    {
                        MinWidth = 70,
                        MaxWidth = 70,
                        Tag = "LoopSide",
                        HeaderText = "Loop",

                    };

                    dgvPrices.Columns.AddRange(clmn, loopSideCol);
                    _systemColumns.AddRange(
                        new List<GridViewDataColumn> { clmn, loopSideCol, _clmnAutoTradeAccount, _clmnExecutionProfile, _clmnExecutionSymbol, _clmnATEPProfile, _clmnAccounts });
                    // Only one side of the system gets columns: the buy steps for a buy loop and
                    // the sell steps otherwise.
                    var steps = system.BuySteps;
                    if (!system.IsBuyLoop)
                    {
                        steps = system.SellSteps;
                    }
                    if (steps != null)
                    {
                        // One narrow column is added per condition. For example, a step with 2
                        // legs of 3 conditions each plus 1 stop of 2 conditions gives six Con
                        // columns and two SCon columns.
                        for (int i = 0; i < steps.Count; ++i)
                        {
                            var step = steps[i];
                            for (int j = 0; j < step.Legs.Count; ++j)
                            {
                                var leg = step.Legs[j];
                                for (int k = 0; k < leg.Conditions.Count; ++k)
                                {
                                    var col = new GridViewTextBoxColumn("")
                                    {
                                        MinWidth = 50,
                                        MaxWidth = 50,
                                        HeaderText = "Con" + (k + 1),
                                        Name = string.Format("Step {0} Leg {1} Con {2}", i + 1, j + 1, k + 1),
                                        Tag = new LoopSystemColumnInfo(i, j, k)
                                    };
                                    dgvPrices.Columns.Add(col);
                                    _systemColumns.Add(col);
                                }
                            }
                            for (int j = 0; j < step.Stops.Count; ++j)
                            {
                                var leg = step.Stops[j];
                                for (int k = 0; k < leg.Conditions.Count; ++k)
                                {
                                    var col = new GridViewTextBoxColumn("")
                                    {
                                        MinWidth = 50,
                                        MaxWidth = 50,
                                        HeaderText = "SCon" + (k + 1),
                                        Name = string.Format("Step {0} Leg {1} SCon {2}", i + 1, j + 1, k + 1),
                                        Tag = new LoopSystemColumnInfo(i, step.Legs.Count + j, k)
                                    };
                                    dgvPrices.Columns.Add(col);
                                    _systemColumns.Add(col);
                                }
                            }
                        }
                    }
                    // The grid is made editable as a whole, and then every column except the five
                    // selection columns is locked, so only those selections can be changed.
                    dgvPrices.ReadOnly = false;
                    foreach (var col in dgvPrices.Columns)
                        if ((object)col != _clmnAutoTradeAccount && (object)col != _clmnExecutionProfile && (object)col != _clmnExecutionSymbol && (object)col != _clmnATEPProfile && (object)col != _clmnAccounts)
                            col.ReadOnly = true;

                    // These refreshes run after the new columns exist, because they work on them.
                    RefreshBrokerAccounts();
                    RefreshExecutionProfiles();
                    RefreshATEPProfiles();
                    RefreshIB();
                }
            }
        }

        private void ClearSystems()
        {
            // Every record's loop is stopped before its columns go, so no running system is left
            // without its condition columns.
            for (int i = 0; i < _records.Count; ++i)
                StopSystem(i);
            // The list is walked from the end so that RemoveAt(i) never shifts an entry that has
            // not been visited yet.
            for (int i = _systemColumns.Count - 1; i >= 0; --i)
            {
                dgvPrices.Columns.Remove(_systemColumns[i]);
                _systemColumns.RemoveAt(i);
            }
        }

        /// <summary>
        /// The menu entry is matched by its old name. A null system means that entry was deleted,
        /// and a system with no matching entry is a new one that gets a menu item. stop is true
        /// only when the changed entry is the one currently selected.
        /// </summary>
        private void OnSystemsChanged(ItemWrapper system, string lastName)
        {
            var item = mnuRunSystem.Items.FirstOrDefault(i => i.Text == lastName);
            if (item != null)
            {
                bool stop = _selectedLoopSystemIndex >= 0 && lastName == mnuRunSystem.Items[_selectedLoopSystemIndex].Text;
                if (stop)
                    for (int i = 0; i < _records.Count; ++i)
                        StopSystem(i);
                if (system != null)
                {
                    item.Text = system.Name;
                    item.Tag = system;
                    // When the selected system is renamed, its records have already been stopped,
                    // so SetSystem rebuilds the columns from the updated wrapper.
                    if (stop)
                        SetSystem(system);

                }
                else
                {
                    int removedIndex = mnuRunSystem.Items.IndexOf(item);
                    mnuRunSystem.Items.Remove(item);
                    // Removing an entry above the selected one shifts the selection up. For
                    // example, if the selection is at 3 and item 1 is removed, the selection
                    // becomes 2 and still points at the same system.
                    if (!stop && removedIndex >= 0 && removedIndex < _selectedLoopSystemIndex)
                        _selectedLoopSystemIndex--;
                    if (stop)
                    {
                        // When the running system itself is deleted, its columns are removed and
                        // both the menu Tag and the index are reset, so nothing points at the
                        // deleted entry.
                        ClearSystems();
                        mnuRunSystem.Tag = null;
                        _selectedLoopSystemIndex = -1;
                    }
                }
            }
            else if (system != null)
            {
                item = new RadMenuItem(system.Name, system);
                mnuRunSystem.Items.Add(item);
                item.Click += System_Click;
            }
        }

        /// <summary>
        /// Records that have no LoopSystemData are skipped. The others are all given the same
        /// wrapper.
        /// </summary>
        public void ResetSystems(ItemWrapper system)
        {
            for (int i = 0; i < _records.Count; ++i)
                _records[i].LoopSystemData?.SetSystem(system);
        }

        public void StopSystem(int index)
        {
            // Only the upper bound is checked, and a record with no loop data is left alone.
            if (index < _records.Count)
                _records[index].LoopSystemData?.Stop();
        }

        public void StartSystem(int index)
        {
            if (index < _records.Count)
                _records[index].LoopSystemData?.Run();
        }

        /// <summary>
        /// When called from another thread, the call is re-run on the UI thread through a blocking
        /// Invoke. A failure in that hop is written to the main form's output rather than thrown to
        /// the caller.
        /// </summary>
        private void PostData(TradePanelData data)
        {
            if (InvokeRequired)
            {
                try { Invoke(new Action<TradePanelData>(PostData), data); }
                catch (Exception ex) { _frmMain.WriteOutput(ex); }

                return;
            }

            // Execute runs before SystemSource is stamped, so it sees whatever source value the
            // data arrived with.
            Execute(data);
            data.SystemSource = "Loop Trading System " + UniqueName;
            _frmMain.PostTradePanelData(data);
        }

        private void ctlWatch_Load(object sender, EventArgs e)
        {
            txtEditSymbol.Visible = false;

            // These casts assume the designer columns with these names are text box columns. A
            // missing name or another column type would fail here.
            _clmnTime = (GridViewTextBoxColumn)dgvPrices.Columns["Time"];
            _clmnSymbol = (GridViewTextBoxColumn)dgvPrices.Columns["Symbol"];
            _clmnLast = (GridViewTextBoxColumn)dgvPrices.Columns["Last"];
            _clmnBid = (GridViewTextBoxColumn)dgvPrices.Columns["Bid"];
            _clmnBidSize = (GridViewTextBoxColumn)dgvPrices.Columns["BidSize"];
            _clmnAsk = (GridViewTextBoxColumn)dgvPrices.Columns["Ask"];
            _clmnAskSize = (GridViewTextBoxColumn)dgvPrices.Columns["AskSize"];
            _clmnVolume = (GridViewTextBoxColumn)dgvPrices.Columns["Volume"];
            // With local data only there are no quotes, so bid/ask is hidden and the order becomes
            // Symbol, Last, Time, Volume. Each Move reads the current Index again because the
            // moves before it shift positions.
            if (SelectedFeedKey == "No Feed (Local Data)")
            {
                _clmnAsk.IsVisible = false;
                _clmnAskSize.IsVisible = false;
                _clmnBid.IsVisible = false;
                _clmnBidSize.IsVisible = false;
                _clmnTime.IsVisible = true;
                _clmnVolume.IsVisible = true;
                dgvPrices.Columns.Move(_clmnSymbol.Index, 0);
                dgvPrices.Columns.Move(_clmnLast.Index, 1);
                dgvPrices.Columns.Move(_clmnTime.Index, 2);
                dgvPrices.Columns.Move(_clmnVolume.Index, 3);
            }

            _records.ListChanged += OnRecordsChanged;

            InitializeGroups();
            dgvPrices.EnablePaging = false;
            dgvPrices.EnableSorting = false;
            dgvPrices.EnableFiltering = false;
            // In virtual mode the grid stores no values: cells are filled through CellValueNeeded,
            // and user edits come back through CellValuePushed.
            dgvPrices.VirtualMode = true;
            dgvPrices.CellValueNeeded += dgvPrices_CellValueNeeded;
            dgvPrices.CellValuePushed += dgvPrices_CellValuePushed;
            
            AddAdditionalDataFeedFieldsColumns();



            dgvPrices.ColumnCount++;//для скрывания
            dgvPrices.ColumnCount--;//для appearance меню

            UpdateGridRecords(true);

            // This System.Timers.Timer raises Elapsed on a thread-pool thread every 50 ms from the
            // moment it starts.
            _skipper = new System.Timers.Timer(50);
            _skipper.Elapsed += OnSkipper_Elapsed;
            _skipper.Start();

            _tradingManager.BrokerSettingsChanged += TradingManager_BrokerSettingsChanged;
            _tradingManager.ConnectionChanged += TradingManager_ConnectionChanged;
            frmCustomIndicators.CustomIndicatorChanged += frmCustomIndicators_CustomIndicatorChanged;
            _columnsManager.ColumnAddedDeleted += OnColumnAddedDeleted;
            UpdateColumnsMinWidth();
            // Any group that loads collapsed is expanded, so every row is visible when the control
            // opens.
            for (int i = 0; i < dgvPrices.Groups.Count; ++i)
            {
                var group = dgvPrices.Groups[i];
                if (!group.IsExpanded)
                    group.Expand();
            }

            // When orders.xml is present it is read as an array under an "items" root and keyed by
            // Name. Duplicate names would make ToDictionary throw, and if the file is absent
            // _ordersSetup is left unchanged.
            if(File.Exists(Path.Combine(_pathIxreTia, "orders.xml")))
            {
                var serializer = new XmlSerializer(typeof(ListOfOrdersATEP[]), new XmlRootAttribute() { ElementName = "items" });

                using (var fs = new FileStream(Path.Combine(_pathIxreTia, "orders.xml"), FileMode.Open))
                {
                    _ordersSetup = ((ListOfOrdersATEP[])serializer.Deserialize(fs)).ToDictionary(i => i.Name, i => i.Orders);
                }
            }
        }

        #region Threads
        /// <summary>
        /// An empty selection returns before the group dialog opens. After watching, the checked
        /// nodes are cleared so the same symbols are not added again. Symbols from this tree go
        /// into this control, while the portfolio and relationship trees below send theirs to
        /// _ctlPortfolioWatchPanel.
        /// </summary>
        private void btnWatchSymbols_Click(ctlSymbolsTreePanel sender)
        {
            var symbols = sender.GetCheckedStructuredSymbolsSymbols();
            if(symbols.Count == 0)
                return;

            string groupName;
            bool addNewGroup;
            groupName = SelectGroupName(out addNewGroup);
            WatchSymbols(symbols, groupName, addNewGroup);

            sender.ClearCheckedExpandedNodes(true, false);
        }

        private void btnPortfolioWatchSymbols_Click(ctlPortfoliosTreePanel sender)
        {
            var symbols = sender.GetCheckedStructuredSymbolsSymbols();
            if (symbols.Count == 0)
                return;

            string groupName;
            bool addNewGroup;
            groupName = _ctlPortfolioWatchPanel.SelectGroupName(out addNewGroup);
            _ctlPortfolioWatchPanel.WatchSymbols(symbols, groupName, addNewGroup);

            sender.ClearCheckedExpandedNodes(true, false);
        }

        private void btnRelatonShipSymbols_Click(M4Components.Portfolio_Panel.ctlRelationShipTrees sender)
        {
            var symbols = sender.GetCheckedStructuredSymbolsSymbols();
            if (symbols.Count == 0)
                return;

            string groupName;
            bool addNewGroup;
            groupName = _ctlPortfolioWatchPanel.SelectGroupName(out addNewGroup);
            _ctlPortfolioWatchPanel.WatchSymbols(symbols, groupName, addNewGroup);

            sender.ClearCheckedExpandedNodes(true, false);
        }

        private async void mnuWatchSymbol_Click(object sender, EventArgs e)
        {
            // The dialog is pre-filled with the last saved symbol, or with "MSFT" if none is set.
            // A null result means the dialog was cancelled. Otherwise Item1 is the symbol and
            // Item2 is the chosen group.
            var symbol = new ManagerSymbol(Utils.GetValue(Settings.Default.Symbol, "MSFT"));
            var fSymbol = new frmSymbol();
            var symbolName = fSymbol.GetSymbol(symbol.Name, "Watch Symbol", _groups.Names, 0);
            if(symbolName == null)
                return;

            symbol = new ManagerSymbol(symbolName.Item1);
            Settings.Default.Symbol = symbol.Name;
            string description = "";
            // The symbol lookup runs off the UI thread. If the panel is null or nothing is found,
            // the description stays empty.
            var sSymbol = await Task.Run(() =>
            {
                return this._symbolsPanel?.FindSymbol(symbol.Name, false);
            });
            if(sSymbol != null)
                description = sSymbol.FullName;

            WatchSymbols(new WatchSymbolInfo[] { new WatchSymbolInfo(symbol, description, symbolName.Item2) }, SystemRowPosition.Top);
        }
        #endregion

        private void mnuRemoveSymbol_Click(object sender, EventArgs e)
        {
            var symbol = new ManagerSymbol(Utils.GetValue(Settings.Default.Symbol, "MSFT"));

            // The default symbol is taken from the first selected row, unless that row is a blank
            // placeholder.
            if (dgvPrices.SelectedRows.Count > 0)
            {
                var rec = GetRecord(dgvPrices.SelectedRows[0]);
                if(rec != null && !rec.IsBlank())
                    symbol = rec.ManagerSymbol;
            }
            var fSymbol = new Forms.frmRemoveWatchSymbol();
            var symbolName = fSymbol.GetSymbol(symbol.Name, "Remove Symbol", _groups.Names, -1);
            if (symbolName == null)
                return;

            // ",ALLGR" in the result means removing one group's records, with Item2 naming the
            // group. Any other ",ALL" result means removing every record. Because ",ALLGR" also
            // contains ",ALL", it falls into this branch as well.
            if (symbolName.Item1.Contains(",ALL"))
            {
                var removeGroup = symbolName.Item1.Contains(",ALLGR");
                var toRemove = removeGroup ? _records.Where(r =>
                {
                    WatchGroupInfo g;
                    return WatchGroupInfo.TryParse(r.Group, out g) && g.Name == symbolName.Item2;
                }).ToList() : _records.ToList();
                // The "Default" group itself is never removed, although its records can be.
                if (removeGroup && symbolName.Item2 != "Default")
                    _groups.Remove(symbolName.Item2);
                else if (!removeGroup)
                {
                    // Decrementing i after RemoveAt keeps the loop on the element that moved into
                    // the freed slot.
                    for (int i = 0; i < _groups.Count; ++i)
                        if (_groups[i].Name != "Default")
                            _groups.RemoveAt(i--);
                }
                if (toRemove.Count == 0)
                    return;
                RemoveSymbols(toRemove);
            }
            else
            {
                string searchString = null;
                // A typed symbol is converted to the feed's casing before matching. If nothing was
                // typed, the pre-filled name is used instead. Only the first record whose name
                // matches is removed.
                if (!string.IsNullOrWhiteSpace(symbolName.Item1))
                    searchString = DataFeedsHelper.ConvertSymbolToFeedCase(SelectedFeedKey, symbolName.Item1);
                else if (!string.IsNullOrWhiteSpace(symbol.Name))
                    searchString = symbol.Name;
                if (searchString == null)
                    return;
                var rec = _records.FirstOrDefault(r => r.ManagerSymbol.Name == searchString);
                if (rec == null)
                    return;
                RemoveSymbols(new DataGridRecord[] { rec });
            }
            // Listeners are notified only when a removal path got this far without returning
            // early.
            SymbolsChanged?.Invoke(this);
        }

        private void RemoveSymbols(IList<DataGridRecord> toRemove)
        {
            for (int i = 0; i < toRemove.Count; ++i)
            {
                var rec = toRemove[i];
                // The blank row of the default group is taken out of the list and kept. Because
                // toRemove itself shrinks here, the RemoveRange and UnSubscribe calls below see
                // only the records actually removed.
                if (rec.IsBlank() && rec.Group == _defaultGroupIdName)
                {
                    toRemove.RemoveAt(i--);
                    continue;
                }
                if (rec.LoopSystemData != null)
                    rec.LoopSystemData.Stop();
                RemoveFormulasSelections(rec);
            }
            // Records are removed first and their symbols unsubscribed from the current feed
            // afterwards, with each loop already stopped and its formula entries dropped.
            _records.RemoveRange(toRemove);
            _dataManager.UnSubscribe(SelectedFeedKey, toRemove.Select(x => x.ManagerSymbol).ToArray());
        }

        private void RemoveFormulasSelections(DataGridRecord record)
        {
            // One formula entry per selection column is dropped from the record.
            foreach (var column in _columnsManager.DataColumnSelections.Values)
                record.FormulasData.Remove(column);
        }

        private void mnuAddInstrumentName_Click(object sender, EventArgs e)
        {
            var status = !mnuAddInstrumentName.IsChecked;
            mnuAddInstrumentName.IsChecked = status;
            // Tooltips are shown only while the names are not drawn in the cells, so the name is
            // visible one way or the other.
            dgvPrices.ShowItemToolTips = !status;
            // Updates are suspended for the batch of changes, and the lock keeps other threads
            // from changing _records while each record's flag is set.
            _records.SuspendUpdates();

            lock (_records)
                for (int i = 0; i < _records.Count; ++i)
                    _records[i].ShowDescription = status;

            _records.ResumeUpdates();
            UpdateColumnsMinWidth();
            dgvPrices.TableElement.UpdateView();
        }

        private void MnuSnapshotUpdating_Click(object sender, EventArgs e)
        {
            using (var dlg = new M4Components.Watch.Helpers.Snapshot_Updating.SnapshotTimeouts(_interval, "Watch"))
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _interval = dlg.Interval;
                    // The timer is stopped and started again so the new interval takes effect
                    // straight away.
                    _snapsotTimer.Stop();
                    _snapsotTimer.Interval = _interval.TimerInterval();
                    _snapsotTimer.Start();
                }
        }

        private void _snapsotTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the repaint without blocking the timer's thread.
                BeginInvoke((MethodInvoker)delegate () { _snapsotTimer_Elapsed(sender, e); });
                return;
            }

            // The rows are repainted and the index set is cleared under one lock, so an index
            // added by another thread cannot be cleared without being repainted.
            lock (_rowsIndexesLocker)
            {
                foreach (var rowIndex in _rowsIndexes)
                    dgvPrices.Rows[rowIndex].InvalidateRow();
                _rowsIndexes.Clear();
            }
        }

        private void mnuEditGroup_Click(object sender, EventArgs e)
        {
            // The default group cannot be renamed, and a selection that does not parse as a group
            // string is ignored.
            if (_selectedGroup == null || object.Equals(_selectedGroup, _defaultGroupIdName))
                return;

            WatchGroupInfo group;
            if (!WatchGroupInfo.TryParse(_selectedGroup, out group))
                return;

            var dlg = new frmInputText();
            var name = dlg.GetText(group.Name, "Group Name", "Name", false, CharacterCasing.Normal);
			if (name == null)
				return;
            // The id split character is removed from the name so it cannot break later parsing of
            // the id/name string.
            name = name.Replace(WatchGroupComparer.GroupIdSplitChar, "");
            string newGroup = null;
            lock (_groups)
            {
                if (_groups.ContainsName(name))
                {
                    RadMessageBox.Show("Such group already exists!");
                    return;
                }

                var id = group.Id;
                // The old entry's style is read before it is removed. style.Id keeps the original
                // id, which the search below must not settle on.
                var style = _groups[id];
                _groups.Remove(id);
                var step = "+";
                var added = true;
                // The search for a free id moves in steps of _minimalGroupIdChange / 100: upward
                // first, then downward for good once an upward id is taken. For example, from id 5
                // with step d: if 5+d is taken, the next try is 5, which is rejected because it is
                // the original id, and then 5-d.
                while (added)
                {
                    if (step == "+")
                        id += _minimalGroupIdChange / 100;
                    else id -= _minimalGroupIdChange / 100;

                    if (_groups.ContainsId(id))
                        step = "-";
                    else
                        added = false;
                    if (id == style.Id)
                        added = true;
                }
                newGroup = WatchGroupInfo.Format(id, name);
                _groups.Add(new WatchGroupInfo(id, name, style.Style));
            }
            if (newGroup == null)
                return;

            lock (_records)
            {
                // Every record that carried the old group string is moved to the new one.
                // ResetBindings then regroups the rows so the renamed header can be found and
                // expanded.
                foreach (var rec in _records)
                    if (rec.Group == _selectedGroup)
                        rec.Group = newGroup;
            }
            _records.ResetBindings();
            var index = dgvPrices.Groups.FindIndex(g => g.Header == newGroup);
            if (index < 0)
                return;
            dgvPrices.Groups[index].Expand();
        }

        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            if (_selectedGroup == null || object.Equals(_selectedGroup, _defaultGroupIdName))
                return;

            WatchGroupInfo group;
            if (!WatchGroupInfo.TryParse(_selectedGroup, out group))
                return;

            var id = group.Id;
            lock (_groups)
            {
                // The group entry is removed only when its name is still registered.
                if (_groups.ContainsName(group.Name))
                    _groups.Remove(id);
            }
            lock (_records)
            {
                DataGridRecord newOwner = null;
                // Records with a symbol are moved to the default group. A record with an empty
                // symbol, which is the group's placeholder row, is removed after the loop ends so
                // the sequence being enumerated is not changed during the loop.
                foreach (var rec in _records.Where(r => r.Group == _selectedGroup))
                {
                    if (rec.ManagerSymbol.Name != "")
                        rec.Group = _defaultGroupIdName;
                    else newOwner = rec;
                }
                if (newOwner != null)
                {
                    _records.Remove(newOwner);
                }
            }
        }

        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            var dlg = new frmInputText();
            var name = dlg.GetText("Group", "Group Name", "Name", false, CharacterCasing.Normal);
            if (name == null)
                return;

            // The split character is removed here as well, so the group string stays parseable.
            name = name.Replace(WatchGroupComparer.GroupIdSplitChar, "");
            // When AddNewGroup returns true, that is reported to the user as the name already
            // existing.
            if (AddNewGroup(name))
            {
                RadMessageBox.Show("Such group already exists!");
                return;
            }
        }
    }
}
