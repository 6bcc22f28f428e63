/*
 * Manages the watch list's symbols and the loop-system columns of the price grid. Symbols arrive
 * from saved records or structured symbols and pass through the private WatchSymbols, which adds
 * one DataGridRecord per new symbol to the shared _records list and then subscribes them on the
 * selected feed. Changes to _records come back through OnRecordsChanged, which keeps dgvPrices'
 * row count and group expansion in step. Picking a system from mnuRunSystem runs SetSystem, which
 * removes the previous system's columns and builds new ones from the chosen loop system's steps.
 * UpdateLink pushes a symbol to chart windows whose link color matches this control's.
 */
#nullable disable
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using CustomUi.Components;
using CommonObjects;
using Telerik.WinControls.NativeInterop;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.UI.Docking;
using System.ComponentModel.Design;
using CustomUi;
using M4.Forms;
using NCalc;
using M4.M4Components.Watch.Helpers;
using M4.M4Components.Watch.Helpers.Currency_Repoting;
using System.Collections;
using Modulus.Evo2;
using ZetaLongPaths;
using M4.Watch;

namespace M4.M4Components.Watch
{
    public partial class ctlPortfolioWatch : M4Component
    {

        /// <summary>
        /// Walks every dock window of the data manager and pushes the symbol to chart windows that
        /// share this control's link color. Windows whose Tag is null are skipped, because their
        /// Tag cannot be compared.
        /// </summary>
        private void UpdateLink(ManagerSymbol symbol)
        {
            foreach (object o in _dataManagerRadDock.DockWindows)
            {
                DockWindow window = o as DockWindow;
                if (window != null && window.Tag != null)
                {
                    if (window.Tag.ToString() == "ctlChart" &&
                        window.Controls[0] is ctlChart eChart)
                    {
                        Color linkColor = eChart.LinkColor;
                        // Colors are compared by ToArgb because Color equality also compares the
                        // name, so a named color and an ARGB color of the same shade would not
                        // match. The chart is only reset when it doesn't already show this symbol.
                        if (linkColor.ToArgb() == LinkColor.ToArgb() && !eChart.ChartSelection.Symbol.Equals(symbol))
                        {
                            eChart.Manager.SetChartMainSymbol(window, symbol);
                        }
                    }
                    else if (window.Tag.ToString() == "ctlLightningChartSingleSymbol1")
                    {

                        if (window.Controls[0] is M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol.ctlLightningChartSingleSymbol1 eCharts)
                        {
                            Color linkColor = eCharts.SymbolLinkColor;
                            if (linkColor.ToArgb() == LinkColor.ToArgb() && !eCharts.SymbolText.Equals(symbol))
                            {
                                // For this chart type the link is applied by assigning the
                                // symbol's name as text, not the ManagerSymbol itself.
                                eCharts.SymbolText = symbol.Name;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the generic combo-box picker with the existing group names and adds a check box
        /// to it. useBuiltIn is read from the check box after GetSelectedText returns.
        /// </summary>
        public string SelectGroupName(out bool useBuiltIn)
        {



            frmSelectFromComboBox frm = new frmSelectFromComboBox(this._groups.Names, "Select Group", "Select Group", true);
            // The form is made 20 pixels taller to fit the added check box, and MinimumSize is
            // pinned to that size so the user can't shrink it over the box.
            frm.Height = frm.Height + 20;
            RadCheckBox rdb = new RadCheckBox();
            rdb.Text = "Use Built-In Categories";
            frm.Controls.Add(rdb);
            frm.MinimumSize = frm.Size;
            rdb.Padding = new Padding(10, 3, 3, 10);

            string name = frm.GetSelectedText();

            useBuiltIn = rdb.Checked;


            return name;

        }

        /// <summary>
        /// Returns a new list of (symbol, group) pairs for saving. When there are no records the
        /// result is an empty list, not null.
        /// </summary>
        public List<Tuple<ManagerSymbol, string>> GetRecordsSymbols()
        {
            if (_records == null || _records.Count == 0) return new List<Tuple<ManagerSymbol, string>>();
            return _records
                .Select(record => new Tuple<ManagerSymbol, string>(record.ManagerSymbol, record.Group))
                .ToList();
        }

        /// <summary>
        /// Restores saved records. Non-blank names are resolved on a worker thread, then each
        /// record is watched with the resolved full name and decimals. Grid style and the loaded
        /// notification run even when no name was usable.
        /// </summary>
        public async void LoadRecordsSymbols(List<Tuple<ManagerSymbol, string>> records, GridStyle gridStyle)
        {
            var symbols =
                new List<string>();
            for (int i = 0; i < records.Count; i++)
            {
                string name = records[i].Item1.Name;
                if (!string.IsNullOrWhiteSpace(name))
                    symbols.Add(name);
            }

            if (symbols.Count > 0)
            {
                var symbolsToWatch = new List<WatchSymbolInfo>();

                // FindSymbols runs off the UI thread. The continuation that adds rows resumes on
                // the calling context.
                var structuredSymbols = await Task.Run(() =>
                {
                    return this._ctlPortfolioPanel.FindSymbols(symbols.ToArray());
                });


                // Filling symbolsToWatch from the end reverses the list, and the private
                // WatchSymbols walks it backwards again, so rows are added in the saved order. For
                // example, [A,B,C] becomes [C,B,A], and A, B, C are then added in turn.
                for (int i = records.Count - 1; i >= 0; i--)
                {
                    var record = records[i];
                    if (!string.IsNullOrWhiteSpace(record.Item1.Name))
                    {

                        string fullName = string.Empty;
                        // A record with no match is still watched, with an empty full name and its
                        // existing Decimals.
                        var structuredSymbol = structuredSymbols.Find(x => x.Name == record.Item1.Name);
                        if (structuredSymbol != null)
                        {
                            fullName = structuredSymbol.FullName;
                            record.Item1.Decimals = structuredSymbol.Decimals;
                        }


                        symbolsToWatch.Add(new WatchSymbolInfo(record.Item1, fullName, record.Item2));
                    }
                }

                WatchSymbols(symbolsToWatch);
            }

            this.SetGridStyle(gridStyle);
            base.OnComponentLoaded();
        }

        /// <summary>
        /// Watches structured symbols under one fixed group, or under groups taken from each
        /// symbol's structure when useBuiltIn is set. With no group name and no built-in
        /// categories, nothing is added.
        /// </summary>
        public void WatchSymbols(List<StructuredSymbol> symbols, string groupName = null, bool useBuiltIn = true)
        {
            if (string.IsNullOrWhiteSpace(groupName) && !useBuiltIn) return;

            var symbolInfos = new List<WatchSymbolInfo>();

            for (int i = symbols.Count - 1; i >= 0; i--)
            {
                var symbol = symbols[i];
                if (useBuiltIn)
                {
                    // With built-in categories the second path segment becomes the group:
                    // "Stocks/US/NYSE" gives "US", "Forex" gives "Forex", and "" gives null, so
                    // that symbol is skipped. Without built-ins, groupName keeps the caller's
                    // value for every symbol.
                    var splitted = symbol.Structure.Split('/');
                    if (splitted.Length > 1)
                        groupName = splitted[1];
                    else groupName = splitted.LastOrDefault();
                    if (string.IsNullOrWhiteSpace(groupName)) groupName = null;
                }

                if(groupName!=null)
                    symbolInfos.Add(new WatchSymbolInfo(symbol, symbol.FullName, groupName));
            }

            WatchSymbols(symbolInfos);
        }

        /// <summary>
        /// Adds each new symbol, expands the groups that received symbols, raises SymbolsChanged
        /// and subscribes them all.
        /// </summary>
        void WatchSymbols(IList<WatchSymbolInfo> symbolsToWatch, SystemRowPosition rowPosition = SystemRowPosition.Top)
        {
            if (symbolsToWatch == null || symbolsToWatch.Count == 0) return;

            try
            {
                // A batch of more than one symbol suspends list notifications and grid updates, so
                // the grid is refreshed once through PerformUpdates and not once per row.
                bool batchChange = symbolsToWatch.Count != 1;
                this.SuppressUpdates = batchChange;
                if (batchChange)
                {
                    _records.SuspendUpdates();
                }



                for (int i = symbolsToWatch.Count - 1; i >= 0; i--)
                {
                    // Walking backwards undoes the reversal made by both public callers, so the
                    // symbols reach the grid in their original order.
                    AddSymbolToGrid(symbolsToWatch[i], rowPosition);
                }

                if (batchChange)
                {
                    _records.PerformUpdates();
                }

                // AddSymbolToGrid has rewritten GroupName to the form stored in _groups for each
                // newly added symbol, so these headers are compared against that form.
                for (int i = 0; i < dgvPrices.Groups.Count; i++)
                {
                    DataGroup group = dgvPrices.Groups[i];
                    foreach (var symbolToWatch in symbolsToWatch)
                    {
                        if (group.Header == symbolToWatch.GroupName)
                        {
                            if (!group.IsExpanded)
                                group.Expand();
                            break;
                        }
                    }
                }

                SymbolsChanged?.Invoke(this);

                var symbols = symbolsToWatch.Select(x => x.Symbol).ToArray();
                Watch(symbols);
            }
            finally
            {
                // The finally block resumes updates and clears SuppressUpdates in every case,
                // including a single symbol or an exception partway through the batch.
                _records.ResumeUpdates();
                this.SuppressUpdates = false;
            }



        }

        /// <summary>
        /// Subscribes on the currently selected feed, then requests the history needed by formula
        /// columns for the same symbols.
        /// </summary>
        private void Watch(params ManagerSymbol[] symbols)
        {
            _dataManager.Subscribe(this.SelectedFeedKey, symbols);
            this.GetHistoryForFormulaSelections(symbols);
        }

        /// <summary>
        /// A symbol that already has a record (ManagerSymbol equality) is ignored. Otherwise the
        /// group is created if needed, the record is built, and it is placed according to
        /// rowPosition.
        /// </summary>
        void AddSymbolToGrid(WatchSymbolInfo watchSymbol, SystemRowPosition rowPosition)
        {
            bool symbolExists;
            lock (_records)
            {
                symbolExists = GetRecord(watchSymbol.Symbol) != null;
            }
            if (symbolExists) return;

            // Get new group
            AddNewGroup(watchSymbol.GroupName);

            var groupName = watchSymbol.GroupName;



            // A group name that parses as a WatchGroupInfo is reduced to its Name before the
            // _groups lookup. The stored GroupName is then replaced by the group's string form.
            if (WatchGroupInfo.TryParse(groupName, out WatchGroupInfo g1)) groupName = g1.Name;


            lock (_groups)
            {
                watchSymbol.GroupName = _groups[groupName].ToString();
            }

            DataGridRecord dataGridRecord = GetNewRecord(watchSymbol);
            foreach (var dataColumnSelection in DataColumnSelections)
            {
                // Each data-column selection gets an empty extra field, so every formula key
                // exists on the record before any value is computed.
                dataGridRecord.ExtraFields.Add(dataColumnSelection.Key, "");
            }
            // Attaches the reports whose Currency matches the record's currency, at most one
            // report per currency, even if several report lists contain one.
            foreach (var curTofind in _reports)
            {
                foreach (var rpt in curTofind.Value)
                {
                    if (rpt.Currency == dataGridRecord.Currency)
                    {
                        if (dataGridRecord.Reports.FirstOrDefault(x => x.Currency == rpt.Currency) == null)
                            dataGridRecord.Reports.Add(rpt);
                    }

                }
            }
            switch (rowPosition)
            {
                case SystemRowPosition.Top:
                    // Top inserts at the group's first blank row, the placeholder row for that
                    // group. Bottom appends at the end of the list. Any other position adds
                    // nothing.
                    int insertIndex = GetBlankRecordIndex(watchSymbol.GroupName);
                    lock (_records)
                    {
                        _records.Insert(insertIndex, dataGridRecord);
                    }
                    break;
                case SystemRowPosition.Bottom:
                    lock (_records)
                    {
                        _records.Add(dataGridRecord);
                    }
                    break;
            }
           
        }

        /// <summary>
        /// Finds the first record whose ManagerSymbol equals the given one. Rows without a symbol
        /// are skipped, which avoids a null dereference.
        /// </summary>
        DataGridRecord GetRecord(ManagerSymbol symbol)
        {
           
            DataGridRecord record;
            lock (_records)
            {
                record = _records.FirstOrDefault(row => row.ManagerSymbol != null && row.ManagerSymbol.Equals(symbol));
            }
            return record;
        }

        /// <summary>
        /// With isReport false the result is always an empty list. Otherwise it returns the records
        /// quoted in that currency or carrying a report for that symbol name.
        /// </summary>
        List<DataGridRecord> GetRecord(ManagerSymbol symbol,bool isReport)
        {
            var records = new List<DataGridRecord>();
            lock (_records)
            {
                if (isReport)
                {
                    records = _records.Where(row => ( row.Currency.Equals(symbol.Name))||(row.Reports!=null && row.Reports.Any(x=>x.Symbol.Equals(symbol.Name)))).ToList();
                }
            }
            return records;
        }

        /// <summary>
        /// Looks up a record by its Symbol string instead of by ManagerSymbol.
        /// </summary>
        DataGridRecord GetRecord(string symbol)
        {
            DataGridRecord record;
            lock (_records)
            {
                record = _records.FirstOrDefault(row => row.Symbol.Equals(symbol));
            }
            return record;
        }

        /// <summary>
        /// FindIndex gives -1 when the group has no blank row.
        /// </summary>
        int GetBlankRecordIndex(string groupName)
        {
            lock (_records)
                return _records.FindIndex(x => x.Group == groupName && x.IsBlank());
        }

        private DataGridRecord GetNewRecord(WatchSymbolInfo watchSymbol)
        {
            // Create a new loop system manager if needed

            LoopSystemManager loopSystemManager = null;
            // A LoopSystemManager is only created when IsIxreTia is set. In any other case the
            // record has no loop-system data.
            if (this.IsIxreTia)
            {
                loopSystemManager =
                    new LoopSystemManager(this.SelectedFeedKey, _dataManager, watchSymbol?.Symbol, PostData
                    );
            }



            // Create a new grid record
            DataGridRecord record = new DataGridRecord(watchSymbol?.Symbol, watchSymbol?.GroupName, loopSystemManager);

            // A CASH row gets a fixed last price of 1.
            if (watchSymbol?.Symbol.Name == "CASH")
            {
                record.Last = 1;
            }

            record.DataFeedKey = this.SelectedFeedKey;
            record.Description = watchSymbol?.Description;
            // Whether the instrument name is shown follows the current check state of the menu
            // item.
            record.ShowDescription = this.mnuAddInstrumentName.IsChecked;

            return record;
        }

        /// <summary>
        /// Brings dgvPrices' virtual row count in line with _records. A reset first saves which
        /// groups are expanded, then re-expands those groups.
        /// </summary>
        void UpdateGridRecords(bool reset = true)
        {
            // Get expanded groups, so we can expand them after reset
            var expandedGroups = new List<string>();
            if (reset)
            {
                for (int i = 0; i < dgvPrices.Groups.Count; i++)
                {
                    DataGroup group = dgvPrices.Groups[i];
                    if (group.IsExpanded)
                        expandedGroups.Add(group.Header);
                }
            }

            // Dropping the count to zero on a reset makes the grid rebuild its rows even when the
            // record count is unchanged. Without a reset, only a differing count is written.
            if (reset) dgvPrices.RowCount = 0;
            if (dgvPrices.RowCount != _records.Count)
                dgvPrices.RowCount = _records.Count;
            if (!reset) return;

            // expand groups after reset
            if (expandedGroups.Count > 0)
            {
                for (int i = 0; i < dgvPrices.Groups.Count; i++)
                {
                    DataGroup group = dgvPrices.Groups[i];
                    if (!group.IsExpanded)
                    {
                        if (expandedGroups.Contains(group.Header))
                            group.Expand();
                    }
                }
            }
        }

        private void OnRecordsChanged(object sender, ListChangedEventArgs e)
        {

            // Resets and moves rebuild the rows and restore expanded groups. Adds and deletes only
            // change the row count.
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    UpdateGridRecords();
                    UpdateColumnsMinWidth();
                    return;
                case ListChangedType.ItemAdded:
                    UpdateGridRecords(false);
                    UpdateColumnsMinWidth();
                    return;
                case ListChangedType.ItemDeleted:
                    UpdateGridRecords(false);
                    UpdateColumnsMinWidth();
                    return;
                case ListChangedType.ItemMoved:
                    UpdateGridRecords();
                    UpdateColumnsMinWidth();
                    return;
                case ListChangedType.ItemChanged:
                    int row = e.NewIndex;
                    // Item changes are throttled per row through UpdateSkipper, keyed by the row
                    // index as a string. Any pending column-width update is done inside this
                    // callback.
                    UpdateSkipper(string.Format("{0}", row), delegate
                    {
                        if (_needUpdateColumnsMinWidth)
                        {
                            _needUpdateColumnsMinWidth = false;
                            UpdateColumnsMinWidth();
                        }
                        // Each row's symbol is recorded once in _rowsIndexes. A row is invalidated
                        // only on that first pass and only while its last value isn't "0".
                        // Appending "" turns a null cell value into an empty string.
                        if (row >= 0 && row < dgvPrices.RowCount && !_rowsIndexes.Contains(dgvPrices.Rows[row].Cells["Symbol"].Value + ""))
                        {
                            lock (_rowsIndexesLocker)
                            {
                                _rowsIndexes.Add(dgvPrices.Rows[row].Cells["Symbol"].Value + "");
                            }

                            if (!_indexes.Contains(row) && (dgvPrices.Rows[row].Cells["last"].Value + "") != "0")
                            {
                                dgvPrices.Rows[row].InvalidateRow();
                                _indexes.Add(row);
                            }
                        }
                    });
                    return;
            }
        }

        /// <summary>
        /// Pairs the checked system's name with a snapshot of the watched symbols.
        /// </summary>
        public Tuple<string, List<ManagerSymbol>> GetSystemInfo()
        {
            string systemName = this.GetActiveSystemName();
            List<ManagerSymbol> symbols = this.GetSymbols();

            return new Tuple<string, List<ManagerSymbol>>(systemName, symbols);
        }

        /// <summary>
        /// Copies the symbols under the lock, so callers can enumerate them without holding
        /// _records.
        /// </summary>
        public List<ManagerSymbol> GetSymbols()
        {
            List<ManagerSymbol> symbols = new List<ManagerSymbol>();
            lock (_records)
            {
                symbols.AddRange(_records.Select(r => r.ManagerSymbol));
            }
            return symbols;
        }

        /// <summary>
        /// Returns the name of the first checked system menu item. The result is an empty string
        /// when none is checked or its Tag isn't an ItemWrapper.
        /// </summary>
        public string GetActiveSystemName()
        {
            string systemName = "";
            foreach (RadItem item in mnuRunSystem.Items)
            {
                RadMenuItem mnuItemSystem = item as RadMenuItem;
                if (mnuItemSystem != null)
                {
                    if (mnuItemSystem.IsChecked)
                    {
                        ItemWrapper systemItem = mnuItemSystem.Tag as ItemWrapper;
                        if (systemItem == null)
                            break;

                        systemName = systemItem.Name;

                        break;
                    }
                }
            }
            return systemName;
        }

        /// <summary>
        /// object.Equals tolerates null symbols on either side. The loop data is null when no
        /// record matches.
        /// </summary>
        public Tuple<string, LoopSystemManager> GetLoopSystemInfo(ManagerSymbol symbol)
        {
            DataGridRecord record;
            lock (_records)
            {
                record = _records.FirstOrDefault(r => object.Equals(r.ManagerSymbol ,symbol));
            }

            return new Tuple<string, LoopSystemManager>(GetActiveSystemName(), record?.LoopSystemData);
        }

        /// <summary>
        /// A null list leaves the menu as it is. Otherwise the menu is rebuilt with one item per
        /// system, tagged with its ItemWrapper and wired to System_Click.
        /// </summary>
        void LoadSystems(List<ItemWrapper> systems)
        {
            if (systems != null)
            {
                mnuRunSystem.Items.Clear();
                foreach (ItemWrapper system in systems)
                {
                    RadMenuItem mnuItemSystem = new RadMenuItem(system.Name, system);
                    mnuRunSystem.Items.Add(mnuItemSystem);
                    mnuItemSystem.Click += new EventHandler(System_Click);
                }
            }
        }

        /// <summary>
        /// Clicking the system that is already checked does nothing. Any other valid item becomes
        /// the only checked one, its index is stored, its columns are built, and listeners are
        /// told.
        /// </summary>
        private void System_Click(object sender, EventArgs e)
        {
            RadMenuItem mnuItemSystem = sender as RadMenuItem;
            if (mnuItemSystem != null)
            {
                if (!mnuItemSystem.IsChecked)
                {
                    ItemWrapper systemItem = mnuItemSystem.Tag as ItemWrapper;
                    if (systemItem != null)
                    {
                        foreach (RadItem item in mnuRunSystem.Items)
                        {
                            RadMenuItem menuItemSystem = item as RadMenuItem;
                            if (menuItemSystem != null)
                            {
                                menuItemSystem.IsChecked = false;
                            }
                        }
                        mnuItemSystem.IsChecked = true;
                        _selectedLoopSystemIndex = mnuRunSystem.Items.IndexOf(mnuItemSystem);
                        SetSystem(systemItem);
                        SymbolsChanged?.Invoke(this);

                    }
                }
            }
        }
        /// <summary>
        /// Stops running systems and removes the previous system's columns before building new
        /// ones. If the item doesn't unwrap to a LoopSystem, the grid is left with no system
        /// columns.
        /// </summary>
        void SetSystem(ItemWrapper systemItem)
        {
            mnuRunSystem.Tag = systemItem;
            ClearSystems();
            _clmnAutoTradeAccount = null;
            _clmnExecutionProfile = null;
            _clmnExecutionSymbol = null;
            LoopSystem system = StoreSecurity.GetWrappedObject<LoopSystem>(systemItem);
            if (system != null)
            {
                ResetSystems(systemItem);

                // Create AutoTrade Account column
                _clmnAutoTradeAccount = new GridViewComboBoxColumn();
                _clmnAutoTradeAccount.HeaderText = "AutoTrade Account";
                _clmnAutoTradeAccount.Width = 200;
                _clmnAutoTradeAccount.DropDownStyle = RadDropDownStyle.DropDownList;
                // The three selection columns are inserted at positions 0 to 2, so they come
                // first. The running image and the side column are appended at the end.
                dgvPrices.Columns.Insert(0, _clmnAutoTradeAccount);
                // Create Execution Profile column
                _clmnExecutionProfile = new GridViewComboBoxColumn();
                _clmnExecutionProfile.HeaderText = "Execution Profile";
                _clmnExecutionProfile.Width = 200;
                _clmnExecutionProfile.DropDownStyle = RadDropDownStyle.DropDownList;
                dgvPrices.Columns.Insert(1, _clmnExecutionProfile);
                // Create Execution Symbol column
                _clmnExecutionSymbol = new GridViewTextBoxColumn();
                _clmnExecutionSymbol.HeaderText = "Execution Symbol";
                _clmnExecutionSymbol.Width = 150;
                dgvPrices.Columns.Insert(2, _clmnExecutionSymbol);

                GridViewImageColumn gridViewImageRunningColumn = new GridViewImageColumn("LoopSystemData.IsRunningImg");
                gridViewImageRunningColumn.Tag = "R";
                gridViewImageRunningColumn.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                gridViewImageRunningColumn.ImageLayout = ImageLayout.Zoom;
                gridViewImageRunningColumn.MaxWidth = 30;
                gridViewImageRunningColumn.MinWidth = 30;
                gridViewImageRunningColumn.HeaderText = "";

                GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn("LoopSystemData.Side");
                gridViewTextBoxColumn1.MinWidth = 70;
                gridViewTextBoxColumn1.MaxWidth = 70;
                gridViewTextBoxColumn1.Tag = "LoopSide";
                gridViewTextBoxColumn1.HeaderText = "Loop";

                dgvPrices.Columns.AddRange(gridViewImageRunningColumn , gridViewTextBoxColumn1);

                // Every added column goes into _systemColumns, which ClearSystems uses to remove
                // exactly these columns on the next switch.
                _systemColumns.AddRange(new List<GridViewDataColumn>() { gridViewImageRunningColumn, gridViewTextBoxColumn1, _clmnAutoTradeAccount, _clmnExecutionProfile, _clmnExecutionSymbol });

                List<IxreTiaStep> steps = system.BuySteps;
                // Columns follow the buy steps for a buy loop and the sell steps otherwise.
                if (!system.IsBuyLoop) steps = system.SellSteps;
                if (steps != null)
                {
                    for (int i= 0; i < steps.Count; i++)
                    {
                        IxreTiaStep step = steps[i];
                        // Legs
                        for (int j = 0; j < step.Legs.Count; j++)
                        {
                            LoopSystemLeg leg = step.Legs[j];
                            for (int l = 0; l < leg.Conditions.Count; l++)
                            {
                                // Create Column
                                GridViewTextBoxColumn column = new GridViewTextBoxColumn("");
                                column.MinWidth = 50;
                                column.MaxWidth = 50;
                                column.HeaderText = ("Con" + (l + 1));
                                column.Name = string.Format("Step {0} Leg {1} Con {2}", i + 1, j + 1, l + 1);
                                // The Tag (step, leg, condition) is zero-based. The name is
                                // one-based, so step 0, leg 1, condition 2 is named "Step 1 Leg 2
                                // Con 3".
                                column.Tag = new LoopSystemColumnInfo(i, j, l);
                                dgvPrices.Columns.Add(column);
                                _systemColumns.Add(column);
                            }
                        }
                        // Stops
                        for (int j = 0; j < step.Stops.Count; j++)
                        {
                            LoopSystemLeg stop = step.Stops[j];
                            for (int k = 0; k < stop.Conditions.Count; k++)
                            {
                                // Create Column
                                GridViewTextBoxColumn column = new GridViewTextBoxColumn("");
                                column.MinWidth = 50;
                                column.MaxWidth = 50;
                                column.HeaderText = ("SCon" + (k + 1));
                                column.Name = string.Format("Step {0} Leg {1} SCon {2}", i + 1, j + 1, k + 1);
                                // Stop conditions are indexed after the step's legs. With 2 legs,
                                // stop 0 gets leg index 2, while its name still uses "Leg 1".
                                column.Tag = new LoopSystemColumnInfo(i, step.Legs.Count + j, k);
                                dgvPrices.Columns.Add(column);
                                _systemColumns.Add(column);
                            }

                        }
                    }
                }
                // The grid is opened for editing, but every column except the three selection
                // columns is then made read-only. This leaves only the account, profile and
                // execution symbol editable.
                dgvPrices.ReadOnly = false;
                foreach (GridViewDataColumn column in dgvPrices.Columns)
                {
                    if (column != _clmnAutoTradeAccount && column != _clmnExecutionProfile && column != _clmnExecutionSymbol)
                    {
                        column.ReadOnly = true;
                    }
                }


                // Filling the account and profile drop-downs happens last, after their columns
                // exist.
                RefreshBrokerAccounts();
                RefreshExecutionProfiles();
            }
        }

        /// <summary>
        /// Stops each record's system by its index, then removes the system columns from the end so
        /// that RemoveAt keeps the remaining indexes valid.
        /// </summary>
        void ClearSystems()
        {
            for (int i = 0; i < _records.Count; i++)
            {
                StopSystem(i);
            }

            for (int i = _systemColumns.Count - 1; i >= 0; i--)
            {
                dgvPrices.Columns.Remove(_systemColumns[i]);
                _systemColumns.RemoveAt(i);
            }
        }
    }
}
