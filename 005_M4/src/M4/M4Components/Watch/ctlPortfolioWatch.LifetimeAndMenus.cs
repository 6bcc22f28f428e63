/*
 * Manages the watch grid's lifetime and its context-menu commands. On load it caches the grid
 * columns, turns on virtual mode so cells are read from and written back to `_records`, starts a
 * 50 ms timer and subscribes to data, trading, indicator and column events. On dispose it stops
 * the timers, unsubscribes every record's symbol and stops running loop systems. The menu handlers
 * add and remove symbols and groups, edit styles and columns, and keep the `mnuRunSystem` items in
 * step with `_selectedLoopSystemIndex`. `_records` and `_groups` are shared with other threads, so
 * they are locked when read or changed in bulk. Per-currency report columns are added and removed
 * in triples, and the reports are saved to XML per feed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Xml;

using CommonObjects;

using CustomUi.Components;

using M4.Forms;
using M4.Properties;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using M4.Watch;

namespace M4.M4Components.Watch
{
	public partial class ctlPortfolioWatch : M4Component
    {
        #region Custom formulas

        /// <summary>
        /// Keeps the `mnuRunSystem` items in step with a system that was renamed, added or removed;
        /// the existing item is matched by its old text `lastName`. There are four cases: the item
        /// is found and `system` is set (rename and retag it), the item is found and `system` is
        /// null (remove it), the item is not found and `system` is set (add a new item), or neither
        /// (do nothing).
        /// </summary>
        private void OnSystemsChanged(ItemWrapper system, string lastName)
        {
            RadItem item = this.mnuRunSystem.Items.FirstOrDefault(i => i.Text == lastName);
            if (item != null)
            {
                // The system counts as running only when a menu entry is selected (index not -1)
                // and that entry still carries the old name.
                bool isSystemRunning = this._selectedLoopSystemIndex >= 0
                    && lastName == this.mnuRunSystem.Items[this._selectedLoopSystemIndex].Text;

                if (isSystemRunning)
                {
                    // Every record's loop system is stopped before the menu entry changes, so no
                    // record keeps running the old definition.
                    for (int i = 0; i < this._records.Count; i++)
                    {
                        this.StopSystem(i);
                    }
                }

                if (system != null)
                {
                    item.Text = system.Name;
                    item.Tag = system;
                    if (isSystemRunning)
                    {
                        // The running system is handed back through `SetSystem` with its new
                        // definition, because all records were stopped above.
                        this.SetSystem(system);
                    }
                }
                else
                {
                    // The index is taken before the removal, so the selected index can be shifted
                    // to match afterwards.
                    int removedIndex = this.mnuRunSystem.Items.IndexOf(item);
                    this.mnuRunSystem.Items.Remove(item);
                    // Removing an entry above the selection moves the selection up by one. For
                    // example, with the selection at 3 and entry 1 removed, the selection becomes
                    // 2 and still points at the same system. A removal at or below the selection
                    // leaves it as it is.
                    if (!isSystemRunning && removedIndex >= 0 && removedIndex < this._selectedLoopSystemIndex)
                    {
                        this._selectedLoopSystemIndex--;
                    }
                    if (isSystemRunning)
                    {
                        // When the running system's own entry is gone, the systems are cleared and
                        // the menu's tag and selected index are reset to "none" (-1).
                        this.ClearSystems();
                        this.mnuRunSystem.Tag = null;
                        this._selectedLoopSystemIndex = -1;
                    }
                }
            }
            else if (system != null)
            {
                item = new RadMenuItem(system.Name, system);
                this.mnuRunSystem.Items.Add(item);
                // The new entry gets the same `System_Click` handler as the others, so choosing it
                // works like any other system.
                item.Click += System_Click;
            }
        }

        /// <summary>
        /// Passes the same system to each record's loop-system data; records without loop data are
        /// skipped by the null-conditional call.
        /// </summary>
        public void ResetSystems(ItemWrapper system)
        {
            for (int i = 0; i < this._records.Count; i++)
            {
                this._records[i].LoopSystemData?.SetSystem(system);
            }
        }

        /// <summary>
        /// Only the upper bound is checked: an index at or past the record count is ignored, and a
        /// record without loop data is skipped.
        /// </summary>
        public void StopSystem(int index)
        {
            if (index < this._records.Count)
            {
                this._records[index].LoopSystemData?.Stop();
            }
        }

        /// <summary>
        /// Uses the same bound check as `StopSystem` and calls `Run` on the record's loop data if
        /// it has any.
        /// </summary>
        public void StartSystem(int index)
        {
            if (index < this._records.Count)
            {
                this._records[index].LoopSystemData?.Run();
            }
        }

        /// <summary>
        /// Called from ixretia off the UI thread; it marshals itself onto the UI thread before
        /// it touches the control. Errors from Invoke are logged, not thrown.
        /// </summary>
        private void PostData(TradePanelData data)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    // `Invoke` is synchronous and re-enters this method on the UI thread. The
                    // `return` that follows makes sure the work below runs only once, on that
                    // thread.
                    this.Invoke(new Action<TradePanelData>(this.PostData), data);
                }
                catch (Exception ex)
                {
                    this._frmMain.WriteOutput(ex);
                }

                return;
            }

            // The data is executed first, then labelled with this component's unique name so the
            // main form can tell which watch sent it.
            this.Execute(data);

            data.SystemSource = "Loop Trading System " + this.UniqueName;

            this._frmMain.PostTradePanelData(data);
        }

        #endregion

        /// <summary>
        /// Public way to dispose the control fully: managed parts are released, and the finalizer
        /// is then suppressed because nothing is left for it to do.
        /// </summary>
        public void DisposeEx()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The `_disposed` flag makes repeated calls do nothing. Both timers are unhooked and
        /// stopped on every path, including from the finalizer. Records, subscriptions and
        /// `components` are touched only when `disposing` is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (this._skipper != null)
                {
                    this._skipper.Elapsed -= this.OnSkipper_Elapsed;
                    this._skipper.Stop();
                    this._skipper.Dispose();
                    this._skipper = null;
                }

                if (this._snapsotTimer != null)
                {
                    this._snapsotTimer.Elapsed -= this._snapsotTimer_Elapsed;
                    this._snapsotTimer.Stop();
                    this._snapsotTimer.Dispose();
                    this._snapsotTimer = null;
                }

                if (disposing)
                {

                    if (this._records != null)
                    {
                        // The symbols are copied under the `_records` lock, and the unsubscribe
                        // call is then made outside the lock.
                        var mss = new List<ManagerSymbol>();
                        lock (this._records)
                            mss.AddRange(this._records.Select(r => r.ManagerSymbol));

                        this._dataManager.UnSubscribe(this.SelectedFeedKey, mss.ToArray());

                        // stop systems
                        foreach (var info in this._records)
                            if (info.LoopSystemData != null && info.LoopSystemData.IsRunning)
                                info.LoopSystemData.Stop();
                    }

                    if (this.components != null)
                        this.components.Dispose();
                }

                // The flag is set before the base call, so a re-entrant `Dispose` returns at once.
                this._disposed = true;
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Passes false, so only the timers are released and the records, the data manager and
        /// `components` are not touched.
        /// </summary>
        ~ctlPortfolioWatch()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// The order of steps matters here. The columns are cached, `ListChanged` is hooked before
        /// `UpdateGridRecords` fills the grid, and virtual mode is set up before the extra feed
        /// columns and the column-count refresh. The timer and the manager events start last, once
        /// the grid is ready.
        /// </summary>
        private void ctlWatch_Load(object sender, EventArgs e)
        {
            this.txtEditSymbol.Visible = false;

            // Fix problem with columns to edit with control+alt+C in Grid
            this._clmnTime = (GridViewTextBoxColumn)this.dgvPrices.Columns["Time"];
            this._clmnSymbol = (GridViewTextBoxColumn)this.dgvPrices.Columns["Symbol"];
            this._clmnLast = (GridViewTextBoxColumn)this.dgvPrices.Columns["Last"];
            this._clmnBid = (GridViewTextBoxColumn)this.dgvPrices.Columns["Bid"];
            this._clmnBidSize = (GridViewTextBoxColumn)this.dgvPrices.Columns["BidSize"];
            this._clmnAsk = (GridViewTextBoxColumn)this.dgvPrices.Columns["Ask"];
            this._clmnAskSize = (GridViewTextBoxColumn)this.dgvPrices.Columns["AskSize"];
            this._clmnQuantity = (GridViewTextBoxColumn)this.dgvPrices.Columns["Quantity"];
            this._clmnEntry = (GridViewTextBoxColumn)this.dgvPrices.Columns["Entry"];
            this._clmnCost = (GridViewTextBoxColumn)this.dgvPrices.Columns["Cost"];
            this._clmnPL = (GridViewTextBoxColumn)this.dgvPrices.Columns["PL"];
            this._clmnMarketValue = (GridViewTextBoxColumn)this.dgvPrices.Columns["Market Value"];
            this._clmnCurrency = (GridViewTextBoxColumn)this.dgvPrices.Columns["Currency"];
            this._clmnTotal = (GridViewTextBoxColumn)this.dgvPrices.Columns["Total"];
            this._clmnVolume = (GridViewTextBoxColumn)this.dgvPrices.Columns["Volume"];

            // Hooked before the first `UpdateGridRecords`, so the initial fill already raises
            // record-change handling.
            this._records.ListChanged += this.OnRecordsChanged;

            this.InitializeGroups();

            this.dgvPrices.EnablePaging = false;
            this.dgvPrices.EnableSorting = false;
            this.dgvPrices.EnableFiltering = false;
            // In virtual mode the grid stores no cell values: each cell is asked for through
            // `CellValueNeeded`, and user edits come back through `CellValuePushed`.
            this.dgvPrices.VirtualMode = true;
            this.dgvPrices.CellValueNeeded += this.dgvPrices_CellValueNeeded;
            this.dgvPrices.CellValuePushed += this.dgvPrices_CellValuePushed;

            this.dgvPrices.EnableHotTracking = true;

            this.AddAdditionalDataFeedFieldsColumns();

            //Hack for updating data after filtration
            this.dgvPrices.ColumnCount++;
            this.dgvPrices.ColumnCount--;

            this.UpdateGridRecords(true);

            // A `System.Timers.Timer` raises `Elapsed` on a thread-pool thread, not on the UI
            // thread, every 50 ms; `Dispose` unhooks and stops it.
            this._skipper = new System.Timers.Timer(50);
            this._skipper.Elapsed += this.OnSkipper_Elapsed;
            this._skipper.Start();

            this._dataManager.NewQuote += this.OnNewQuote;
            this._tradingManager.BrokerSettingsChanged += this.TradingManager_BrokerSettingsChanged;
            this._tradingManager.ConnectionChanged += this.TradingManager_ConnectionChanged;

            frmCustomIndicators.CustomIndicatorChanged += this.frmCustomIndicators_CustomIndicatorChanged;
            this._columnsManager.ColumnAddedDeleted += this.OnColumnAddedDeleted;

            this.UpdateColumnsMinWidth();

            // Expands any group that is still collapsed, so every group starts open.
            for (int i = 0; i < this.dgvPrices.Groups.Count; i++)
            {
                var group = this.dgvPrices.Groups[i];
                if (!group.IsExpanded)
                    group.Expand();
            }
        }

        /// <summary>
        /// Watches the symbols checked in the tree panel. It does nothing if none are checked, asks
        /// for a target group (which may be new), and clears the checks afterwards.
        /// </summary>
        private void btnWatchSymbols_Click(ctlSymbolsTreePanel sender)
        {
            var result = sender.GetCheckedStructuredSymbolsSymbols();
            if (result.Count == 0)
                return;

            var groupName = this.SelectGroupName(out bool isNewGroup);

            this.WatchSymbols(result, groupName, isNewGroup);

            sender.ClearCheckedExpandedNodes(true, false);
        }

        private async void mnuWatchSymbol_Click(object sender, EventArgs e)
        {
            // The dialog is pre-filled with the last symbol kept in settings, or "MSFT" if none is
            // kept. A null result means the dialog was cancelled.
            var symbol = new ManagerSymbol(Utils.GetValue(Properties.Settings.Default.Symbol, "MSFT"));
            var selected = new M4.Forms.frmSymbol().GetSymbol(symbol.Name, "Watch Symbol", groups: this._groups.Names);
            if (selected == null)
                return;

            symbol = new ManagerSymbol(selected.Item1);
            // The chosen symbol is remembered as the default for the next dialog.
            Properties.Settings.Default.Symbol = symbol.Name;

            string description = "";
            // The lookup runs on a pool thread; `await` resumes on the UI thread, so
            // `WatchSymbols` runs there. The description stays empty if the panel is null or the
            // symbol is not found.
            var structuredSymbol = await Task.Run(
                () => this._ctlPortfolioPanel?.FindSymbol(symbol.Name));
            if (structuredSymbol != null)
                description = structuredSymbol.FullName;

            // `Item2` from the dialog is passed through as the group for the new symbol.
            this.WatchSymbols([new WatchSymbolInfo(symbol, description, selected.Item2)]);
        }

        private void mnuRemoveSymbol_Click(object sender, EventArgs e)
        {
            // The default symbol comes from settings, or from the selected row when that row is
            // not blank.
            var symbol = new ManagerSymbol(Utils.GetValue(Properties.Settings.Default.Symbol, "MSFT"));
            if (this.dgvPrices.SelectedRows.Count > 0)
            {
                var record = this.GetRecord(this.dgvPrices.SelectedRows[0]);
                if (record != null && !record.IsBlank())
                {
                    symbol = record.ManagerSymbol;
                }
            }

            var selected = new M4.Forms.frmRemoveWatchSymbol().GetSymbol(symbol.Name, "Remove Symbol", groups: this._groups.Names);
            if (selected == null)
                return;

            // `Item1` is either a symbol or a marker containing ",ALL". ",ALLGR" also contains
            // ",ALL", so the group case is told apart inside this branch.
            if (selected.Item1.Contains(",ALL"))
            {
                // remove all symbols or from specified group
                var isAllGroups = selected.Item1.Contains(",ALLGR");

                // In the group case, only records whose group string parses to the name in `Item2`
                // are taken; otherwise every record is taken.
                var toRemove = isAllGroups
                    ? this._records.Where(r => WatchGroupInfo.TryParse(r.Group, out var gi) && gi.Name == selected.Item2).ToList()
                    : this._records.ToList();

                // remove all groups
                if (isAllGroups && selected.Item2 != "Default")
                {
                    // The named group is deleted unless it is "Default", which always stays.
                    this._groups.Remove(selected.Item2);
                }
                else if (!isAllGroups)
                {
                    // Removing everything also deletes every group except "Default". `i--` makes
                    // up for the shift after `RemoveAt`: with [Default, A, B], A is removed at
                    // index 1 and B then moves to index 1 and is removed on the next pass.
                    for (int i = 0; i < this._groups.Count; i++)
                    {
                        if (this._groups[i].Name != "Default")
                            this._groups.RemoveAt(i--);
                    }
                }

                // if nothing is removed don't try to unsubscribe
                if (toRemove.Count == 0)
                    return;

                // `RemoveSymbols` may drop blank default records from this list before removing
                // the rest.
                this.RemoveSymbols(toRemove);
            }
            else
            {
                string searchString = null;
                if (!string.IsNullOrWhiteSpace(selected.Item1))
                {
                    // A typed symbol is converted to the feed's letter case before the exact name
                    // match. The fallback symbol name is used as it is.
                    searchString = DataFeedsHelper.ConvertSymbolToFeedCase(this.SelectedFeedKey, selected.Item1);
                }
                else if (!string.IsNullOrWhiteSpace(symbol.Name))
                {
                    searchString = symbol.Name;
                }

                if (searchString == null)
                    return;

                // Only the first record with that name is removed.
                var toRemove = this._records.FirstOrDefault(r => r.ManagerSymbol.Name == searchString);
                if (toRemove == null)
                    return;

                this.RemoveSymbols(new DataGridRecord[] { toRemove });
            }

            // `SymbolsChanged` is raised after either kind of removal, but not after the early
            // returns.
            SymbolsChanged?.Invoke(this);
        }

        /// <summary>
        /// Changes the caller's list: blank records in the default group are dropped from it and
        /// kept in the grid. Every other record has its loop system stopped and its formula
        /// selections removed, and is then removed from `_records` and unsubscribed. `i--` keeps
        /// the loop on the right item after `RemoveAt`.
        /// </summary>
        private void RemoveSymbols(IList<DataGridRecord> toRemove)
        {
            // remove all empty records that are not default ones
            for (int i = 0; i < toRemove.Count; i++)
            {
                var record = toRemove[i];
                if (record.IsBlank() && record.Group == this._defaultGroupIdName)
                {
                    toRemove.RemoveAt(i--);
                }
                else
                {
                    record.LoopSystemData?.Stop();
                    this.RemoveFormulasSelections(record);
                }
            }

            this._records.RemoveRange(toRemove);
            this._dataManager.UnSubscribe(this.SelectedFeedKey, toRemove.Select(x => x.ManagerSymbol).ToArray());
        }

        /// <summary>
        /// Drops the record's formula data for each column selection the columns manager defines.
        /// </summary>
        private void RemoveFormulasSelections(DataGridRecord record)
        {
            foreach (var selection in this._columnsManager.DataColumnSelections.Values)
            {
                record.FormulasData.Remove(selection);
            }
        }

        private void mnuAddInstrumentName_Click(object sender, EventArgs e)
        {
            // Toggles the check mark; item tooltips are shown only while instrument names are
            // hidden.
            bool showInstrumentName = !this.mnuAddInstrumentName.IsChecked;
            this.mnuAddInstrumentName.IsChecked = showInstrumentName;

            this.dgvPrices.ShowItemToolTips = !showInstrumentName;

            // Change notifications are suspended while each record is updated under the lock, then
            // resumed, so the grid refreshes once.
            this._records.SuspendUpdates();

            lock (this._records)
            {
                for (int i = 0; i < this._records.Count; i++)
                    this._records[i].ShowDescription = showInstrumentName;
            }

            this._records.ResumeUpdates();

            // The column widths and the view are refreshed after resuming, because showing
            // descriptions changes the text width.
            this.UpdateColumnsMinWidth();
            this.dgvPrices.TableElement.UpdateView();
        }

        /// <summary>
        /// Renames the selected group; the default group and an unparsable group string are
        /// ignored. The group string holds both the id and the name, so the split character is
        /// stripped from the new name to keep `TryParse` working. A duplicate name is rejected
        /// under the `_groups` lock.
        /// </summary>
        private void mnuEditGroup_Click(object sender, EventArgs e)
        {
            if (   this._selectedGroup == null
                || Equals(this._selectedGroup, this._defaultGroupIdName))
                return;

            if (!WatchGroupInfo.TryParse(this._selectedGroup, out var currentGroup))
                return;

            var frm = new frmInputText();
            var newName = frm.GetText(currentGroup.Name, "Group Name", "Name");
            if (newName == null)
                return;

            newName = newName.Replace(WatchGroupComparer.GroupIdSplitChar, "");

            string newGroup = null;
            lock (this._groups)
            {
                if (this._groups.ContainsName(newName))
                {
                    RadMessageBox.Show("Such group already exists!");
                    return;
                }

                var id = currentGroup.Id;
                var prevInfo = this._groups[id];
                // The old entry is removed first, so the search below can land on its id.
                this._groups.Remove(id);
                string lastAddition = "+";

                bool isChanged = true;
                // Searches for a free id near the old one, in steps of d =
                // `_minimalGroupIdChange`/100. For example, starting from id 2, it tries 2+d. If
                // 2+d is taken, the direction turns down and it comes back to 2. Because 2 equals
                // the original id, it keeps going to 2−d, then 2−2d, until it finds a free id.
                while (isChanged)
                {
                    if (lastAddition == "+")
                        id += _minimalGroupIdChange/100m;
                    else
                        id -= _minimalGroupIdChange / 100m;
                    
                    if (this._groups.ContainsId(id))
                        lastAddition = "-";
                    else
                        isChanged = false;
                    
                    if (id == prevInfo.Id)
                        isChanged = true;
                }

                newGroup = WatchGroupInfo.Format(id, newName);
                // The renamed group keeps the style of the old one.
                this._groups.Add(new WatchGroupInfo(id, newName, prevInfo.Style));
            }

            if (newGroup == null)
                return;

            lock (this._records)
            {
                // Records that held the old group string are moved to the new one; `ResetBindings`
                // then makes the grid regroup them.
                foreach (var item in this._records)
                    if (item.Group == this._selectedGroup)
                        item.Group = newGroup;
            }

            this._records.ResetBindings();

            // The new group is expanded if the grid already shows a header with its string.
            var index = this.dgvPrices.Groups.FindIndex(g => g.Header == newGroup);
            if (index < 0)
                return;

            this.dgvPrices.Groups[index].Expand();
        }

        /// <summary>
        /// Deletes the selected group unless it is the default group. Its symbols move to the
        /// default group, and a record with an empty symbol name is removed instead of moved; if
        /// there are several, only the last one found is removed.
        /// </summary>
        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            if (   this._selectedGroup == null 
                || Equals(this._selectedGroup, this._defaultGroupIdName))
                return;

            if (!WatchGroupInfo.TryParse(this._selectedGroup, out var currentGroup))
                return;

            var groupId = currentGroup.Id;
            lock(this._groups)
            {
                if (this._groups.ContainsName(currentGroup.Name))
                    this._groups.Remove(groupId);
            }
            
            lock (this._records)
            {
                DataGridRecord emptyRecord = null;

                foreach (var item in this._records
                    .Where(r => r.Group == this._selectedGroup))
                {
                    if (item.ManagerSymbol.Name != "")
                        item.Group = this._defaultGroupIdName;
                    else
                        emptyRecord = item;
                }

                if (emptyRecord != null)
                    this._records.Remove(emptyRecord);
            }
        }

        /// <summary>
        /// The split character is stripped so the name can be stored in a group string. A true
        /// result from `AddNewGroup` is reported as a duplicate name.
        /// </summary>
        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            var frm = new frmInputText();
            var name = frm.GetText("Group", "Group Name", "Name");
            if (name == null)
                return;

            name = name.Replace(WatchGroupComparer.GroupIdSplitChar, "");
            if (this.AddNewGroup(name))
            {
                RadMessageBox.Show("Such group already exists!");
                return;
            }
        }

        private void mnuSelectionColor_Click(object sender, EventArgs e)
        {
            // Only the current row is repainted, because the highlight applies to the active row.
            this._selectionHighlightColor = ColorSelector.GetNewColor(
                this._selectionHighlightColor, true, "Active Row Color Dialog");

            this.dgvPrices.CurrentRow?.InvalidateRow();
        }

        private void mnuEditCell_Click(object sender, EventArgs e)
        {
            // The tag, set elsewhere, holds either a group row or a cell, and decides which style
            // editor opens.
            if (this.mnuEditCell.Tag is GridViewGroupRowInfo group)
            {
                this.EditGroupStyle(group);
            }
            else if (this.mnuEditCell.Tag is GridViewCellInfo cell)
            {
                this.EditCellStyle(cell);
            }
        }

        private void mnuAutoTradingExecutionProfiles_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs only when the dialog returns OK. The symbols are copied under the lock, and history
        /// is then requested outside it for the formula selections.
        /// </summary>
        private void mnuColumnsManager_Click(object sender, EventArgs e)
        {
            if (this._columnsManager.ShowDialog() != DialogResult.OK)
                return;

            this.UpdateColumnsMinWidth();

            List<ManagerSymbol> mss;
            lock (this._records)
                mss = this._records.Select(r => r.ManagerSymbol).ToList();

            this.GetHistoryForFormulaSelections(mss);
        }
        #region Currency Reporting
        /// <summary>
        /// Removes the per-currency column triples (PL_, Cost_, MarketValue_). With `DeleteAll`
        /// every triple goes; otherwise only currencies with no entry in `_reports` lose theirs.
        /// The keys are collected first because `_groupsColumn` is changed while they are deleted.
        /// </summary>
        private void DeleteColumns(bool DeleteAll)
        {
            var DeletesAll = new List<CommonObjects.CurrencyType>();
            if (DeleteAll)
            {
                foreach (var part in this._groupsColumn)
                {
                    DeletesAll.Add(part.Key);
                }
            }
            else
            {
                foreach (var column in this._groupsColumn)
                {
                    if (!this._reports.Any(x => x.Key == column.Key))
                        DeletesAll.Add(column.Key);
                }
            }

            foreach (var item in DeletesAll)
            {
                this.dgvPrices.Columns.Remove($"PL_{item}");
                this.dgvPrices.Columns.Remove($"Cost_{item}");
                this.dgvPrices.Columns.Remove($"MarketValue_{item}");
                this._groupsColumn.Remove(item);
            }
        }
        /// <summary>
        /// Removes the three columns of one currency and forgets its column triple.
        /// </summary>
        private void DeleteColumns(CurrencyType column)
        {
            this.dgvPrices.Columns.Remove($"PL_{column}");
            this.dgvPrices.Columns.Remove($"Cost_{column}");
            this.dgvPrices.Columns.Remove($"MarketValue_{column}");
            this._groupsColumn.Remove(column);
        }

        /// <summary>
        /// Writes every `_reports` entry as one `ListOfReports` element under an "items" root. The
        /// file name includes the feed key, and `FileMode.Create` overwrites an existing file.
        /// </summary>
        private void SaveReports()
        {
            var serializast = new System.Xml.Serialization.XmlSerializer(
                typeof(M4.M4Components.Watch.Helpers.Currency_Repoting.ListOfReports[]),
                new System.Xml.Serialization.XmlRootAttribute() { ElementName = "items" }
            );

            using (var fs = new System.IO.FileStream(
                System.IO.Path.Combine(this._pathReports, $"reports({this.SelectedFeedKey}).xml"),
                System.IO.FileMode.Create))
            {
                serializast.Serialize(fs, this._reports.
                    Select(kv => new M4.M4Components.Watch.Helpers.Currency_Repoting.ListOfReports { 
                        Currency = kv.Key, 
                        Reports = kv.Value 
                    })
                    .ToArray());
            }
        }

        /// <summary>
        /// Adds three read-only currency columns when no Cost_ column exists for that currency.
        /// Pass 0 adds Cost (80 wide), pass 1 adds the running P&amp;L column (135 wide), and pass
        /// 2 adds MarketValue (80 wide); each column's field name equals its name. `BeginUpdate`
        /// and `EndUpdate` wrap the additions so the grid redraws once.
        /// </summary>
        private void AddCoulmns(CurrencyType report)
        {
            //add new columns for showing cost, P&L and market value of the currency
            int PLColumnsWasAdded = 0;
            this.dgvPrices.TableElement.BeginUpdate();

            

            if (this.dgvPrices.Columns.FirstOrDefault(x => x.Name == $"Cost_{report}") == null)
            {
                for (; PLColumnsWasAdded != 3; PLColumnsWasAdded++)
                {
                    GridViewTextBoxColumn reportColumn = new()
                    {
                        FieldName = (PLColumnsWasAdded == 1) ?
                        $"PL_{report}" : ((PLColumnsWasAdded == 0) ? $"Cost_{report}" : $"MarketValue_{report}"),
                        HeaderText = (PLColumnsWasAdded == 1) ? $"Running P&L({report})" : ((PLColumnsWasAdded == 0) ? $"Cost({report})" : $"MarketValue({report})"),
                        Name = (PLColumnsWasAdded == 1) ? $"PL_{report}" : ((PLColumnsWasAdded == 0) ? $"Cost_{report}" : $"MarketValue_{report}"),
                        ReadOnly = true,
                        Width = (PLColumnsWasAdded == 1) ? 135 : 80,
                        AutoSizeMode = BestFitColumnMode.AllCells,

                    };

                    this.dgvPrices.MasterTemplate.Columns.Add(reportColumn);

                    // The first column creates the triple in `_groupsColumn`; later passes, or a
                    // re-add after the columns were removed, fill the matching slot of the
                    // existing triple.
                    if (!this._groupsColumn.ContainsKey(report))
                    {
                        var triple = new Pair<GridViewTextBoxColumn, GridViewTextBoxColumn, GridViewTextBoxColumn>();
                        if (PLColumnsWasAdded == 0)
                            triple.First = reportColumn;
                        else if (PLColumnsWasAdded == 1)
                            triple.Second = reportColumn;
                        else
                            triple.Third = reportColumn;

                        this._groupsColumn.Add(report, triple);
                    }
                    else
                    {
                        if (PLColumnsWasAdded == 0)
                            this._groupsColumn[report].First = reportColumn;
                        else if (PLColumnsWasAdded == 1)
                            this._groupsColumn[report].Second = reportColumn;
                        else
                            this._groupsColumn[report].Third = reportColumn;
                    }

                    // A sum summary with two decimals is added once per field name, so adding the
                    // columns again does not duplicate it.
                    if (this._summaryItems.FirstOrDefault(x => x.Name == reportColumn.FieldName) == null)
                        this._summaryItems.Add(new GridViewSummaryItem(reportColumn.FieldName, "Σ: {0:N2} ", GridAggregateFunction.Sum));
                }
            }
            //Refresh again grid view
            this.dgvPrices.TableElement.EndUpdate();
        }

        #endregion
    }
}
