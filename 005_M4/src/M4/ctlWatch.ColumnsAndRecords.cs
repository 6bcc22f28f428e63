/*
 * Keeps the watch grid's records, groups and columns in step with each other and with the data
 * feed, as part of the watch list control. Symbols enter through the WatchSymbols overloads, which
 * make sure each symbol's group exists, build a record for it, insert it into the shared _records
 * list and subscribe it on the selected feed. Changes to _records come back through
 * OnRecordsChanged, which resizes the grid's rows and recomputes column minimum widths. _records
 * and _groups are shared with feed threads and are locked around reads and writes. Dispose drops
 * the feed subscriptions and stops running per-record systems.
 */
using CommonObjects;
using CustomUi;
using CustomUi.Components;
using Modulus.Evo2;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using M4.Forms;
using M4.Watch;
using Microsoft.Win32;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Tokenizer;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Watch list
    /// </summary>
    public partial class ctlWatch : CustomUi.Components.M4Component
    {
        /// <summary>
        /// Adds group to all managers but doestnt update UI
        /// </summary>
        /// <param name="name">Name of the group</param>
        /// <param name="newId">Id of the group that wil be added</param>
        private bool AddNewGroup(string name, decimal? newId = null)
        {
            // The group id ends up here whether the group is new or already known, and is used
            // below to format the name of the blank record.
            decimal id;
            // A name holding the separator must parse as a formatted group (id plus name); its
            // parts then override the name and id given by the caller.
            if (name.Contains(WatchGroupComparer.GroupIdSplitChar))
            {
                WatchGroupInfo info;

                if (WatchGroupInfo.TryParse(name, out info))
                {
                    name = info.Name;
                    newId = info.Id;
                }
                else
                {
                    throw new ArgumentException("Name of group cant contain separator value", "name");
                }
            }
            lock (_groups)
            {
                // Without an explicit id, the search starts at the highest id among groups other
                // than "Default", or at 0 when there are fewer than two groups.
                id = newId ?? ((_groups.Count > 1) ? _groups.Where(x => x.Name != "Default").Max(i => i.Id) : 0);
                // Returns true when a group with this name already exists, and false after adding
                // a new group and its blank record.
                if (!_groups.ContainsName(name))
                {
                    // The do-while adds the step at least once, so even an explicit id is stored
                    // one step higher. With a step of 1 and ids 1 and 2 in use, a start of 2
                    // yields 3.
                    do
                    {
                        id += _minimalGroupIdChange;
                    }
                    // change value while manager contains one of the buests group that we want to add
                    while (_groups.ContainsId(id));
                    _groups.Add(new WatchGroupInfo(id, name));
                }
                else
                {
                    return true;
                }
            }
            // if there is new group, add empty record t that group
            var groupName = WatchGroupInfo.Format(id, name);
            // Each new group gets one blank record; AddSymbolToGrid later inserts symbols just
            // above it, so the blank row marks the end of the group.
            var recs = GetNewRecord(new WatchSymbolInfo(ManagerSymbol.Blank, null, groupName));
            lock (_records)
            {
                _records.Add(recs);
            }
            return false;
        }


        public void LoadColumns(List<DataGridViewColumnContext> columns,
          Dictionary<string, DataColumnSelection> dataColumnSelections)
        {
            _columnsManager.LoadColumns(columns, dataColumnSelections);
        }

        /// <summary>
        /// Keeps each record's extra fields in step with the grid columns: an added column gets a
        /// zero-formatted value, and a removed one loses its field and its formula data.
        /// </summary>
        private void OnColumnAddedDeleted(string columnName, bool added)
        {
            if (_records == null)
            {
                return;
            }
            DataGridRecord[] recs;
            lock (_records)
            {
                // The records are copied under the lock and changed outside it, so feed threads
                // are not blocked while every record is updated.
                recs = _records.ToArray();
            }
            // The selection is looked up once for all records; when none exists under this name,
            // only the extra field is removed.
            _columnsManager.DataColumnSelections.TryGetValue(columnName, out var sel);
            foreach (var rec in recs)
            {
                if (added)
                {
                    // The existing value is kept, so adding a column that a record already has
                    // never resets its data.
                    if (!rec.ExtraFields.ContainsKey(columnName))
                    {
                        rec.UpdateExtraField(columnName, rec.FormatValue(0), true);
                    }
                }
                else
                {
                    rec.ExtraFields.Remove(columnName);
                    if (sel != null)
                    {
                        rec.FormulasData.Remove(sel);
                    }
                }
            }
        }


        /// <summary>
        /// Gives each resizable column a minimum width that fits its header and its widest
        /// non-empty cell, then shrinks the columns with BestFitColumns.
        /// </summary>
        private void UpdateColumnsMinWidth()
        {
            dgvPrices.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            var style = M4.Watch.WatchStyleHelper.GetDefaultCellStyle();
            // Side borders are zeroed so the header measurement counts only the text.
            style.BorderStyle.LeftWidth = style.BorderStyle.RightWidth = 0;
            const int padding = 3;
            for (int cInd = 0; cInd < dgvPrices.ColumnCount; cInd++)
            {
                var col = dgvPrices.Columns[cInd];
                // Skips fixed-width columns, where MinWidth equals a nonzero MaxWidth; the group
                // column is also left alone.
                if (col.MaxWidth != col.MinWidth || col.MinWidth == 0)
                {
                    if (col != _clmnGroup)
                    {
                        float width = MeasureTextWidth(col.HeaderText, style);
                        if (_records != null && _records.Count > 0)
                        {
                            for (int rInd = 0; rInd < _records.Count; rInd++)
                            {
                                // Grid row rInd is read next to record rInd, so this pairing
                                // relies on the grid holding one row per record in the same order.
                                string cellString = (dgvPrices.Rows[rInd].Cells[cInd].Value)?.ToString();
                                if (!string.IsNullOrEmpty(cellString))
                                {
                                    var cellStyle = _styleHelper.GetCellStyle(col.Name, _records[rInd]);
                                    var w = MeasureTextWidth(cellString, cellStyle);
                                    if (w > width) { width = w; }
                                }
                            }
                        }
                        // Example: a widest text of 41.2 pixels gives a minimum width of 42 + 3 =
                        // 45.
                        col.MinWidth = ((int)Math.Ceiling(width)) + padding;
                    }
                }
            }

            // Resetting the scroll panel's minimum size lets it recompute scrolling for the new
            // column widths.
            scrollPanel.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            BestFitColumns();
        }
        /// <summary>
        /// Shrinks every visible column except the group column to its minimum width, but only when
        /// together they are wider than their minimums; the Fill autosize mode then spreads the
        /// remaining space.
        /// </summary>
        private void BestFitColumns()
        {
            var vCols = new List<Telerik.WinControls.UI.GridViewDataColumn>();
            foreach (var col in dgvPrices.Columns)
            {
                if (col.IsVisible && col!=_clmnGroup)
                {
                    vCols.Add(col);
                }
            }
            // Sum of minimum width of columns
            int minWidthSum = 0;
            foreach (var col in dgvPrices.Columns)
            {
                if (col.IsVisible && col != _clmnGroup)
                {
                    minWidthSum += col.MinWidth;
                }
            }

            // Sum of current widths
            int currentWidthSum = 0;
            foreach (var col in vCols)
            {
                currentWidthSum += col.Width;
            }


            // Only reduce to minimum if we currently occupy more than we need
            if (currentWidthSum > minWidthSum)
            {
                foreach (var col in vCols)
                {
                    var c = col as Telerik.WinControls.UI.GridViewColumn;
                    c.Width = c.MinWidth;
                }
            }
        }
        /// <summary>
        /// Only the style's font affects the result, measured in pixels by GDI text rendering.
        /// </summary>
        private static float MeasureTextWidth(string text, GridElementStyle style)
        {
            return TextRenderer.MeasureText(text, style.TextProperties.Font).Width;
        }
        /// <summary>
        /// Creates a hidden text column for each extra field that the selected feed reports,
        /// reusing any grid column that already has that name, and registers these columns with the
        /// columns manager.
        /// </summary>
        private void AddAdditionalDataFeedFieldsColumns()
        {
            var fields = _dataManager.GetFeedAdditionalFields(SelectedFeedKey);
            if (fields == null || fields.Count == 0)
            {
                return;
            }
            foreach (var field in fields)
            {
                // The pattern matches the gaps before a capital that starts a word, before a
                // capital that follows a non-capital, and between a letter and a non-letter. For
                // example, "BidSize2" becomes "Bid Size 2" and "VWAPPrice" becomes "VWAP Price".
                System.Text.RegularExpressions.Regex camel = new System.Text.RegularExpressions.Regex(@"
                    (?<=[A-Z])(?=[A-Z][a-z]) |
                    (?<=[^A-Z])(?=[A-Z]) |
                    (?<=[A-Za-z])(?=[^A-Za-z])", System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);

                if (field != null)
                {
                    string fieldText = camel.Replace(field, " ");
                    var col = dgvPrices.Columns[field] as GridViewTextBoxColumn;
                    if (col == null)
                    {
                        // New columns start hidden, and the field name is kept both as the column
                        // name and as its Tag.
                        col = new GridViewTextBoxColumn()
                        {
                            Name = field,
                            HeaderText = fieldText,
                            MinWidth = 50,
                            AllowResize = true,
                            TextAlignment = System.Drawing.ContentAlignment.MiddleRight,
                            Tag = field,
                            IsVisible = false
                        };
                        dgvPrices.Columns.Add(col);
                    }
                    _dataFeedAdditionalFields.Add(col);
                }
            }
            // Except keeps the columns manager free of duplicates when this runs again for columns
            // that are already registered.
            _columnsManager.Columns.AddRange(_dataFeedAdditionalFields.Except(_columnsManager.Columns));
        }


        /// <summary>
        /// Moves every docked chart that shares this control's link color onto the given symbol.
        /// Each window's Tag text names the chart type, and the first child control is cast to that
        /// type.
        /// </summary>
        private void UpdateLink(ManagerSymbol symbol)
        {
            foreach (var w in _dataManagerRadDock.DockWindows)
            {
                var window = w as Telerik.WinControls.UI.Docking.DockWindow;
                if (window != null)
                {
                    if (window.Tag != null)
                    {
                        if (window.Tag.ToString() == "ctlChart")
                        {
                            var chart = (window.Controls[0] as ctlChart);
                            if (chart != null)
                            {
                                // Colors are compared by ARGB value, and a chart already showing
                                // the symbol is skipped.
                                if (chart.LinkColor.ToArgb() == this.LinkColor.ToArgb() && !chart.ChartSelection.Symbol.Equals(symbol))
                                {
                                    chart.Manager.SetChartMainSymbol(window, symbol);
                                }
                            }
                        }

                        else if (window.Tag.ToString() == "ctlTradingChart")
                        {
                            var chart = (window.Controls[0] as M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart);
                            if (chart != null)
                            {
                                if (chart.LinkColor.ToArgb() == this.LinkColor.ToArgb() && !chart.ChartSelection.Symbol.Equals(symbol))
                                {
                                    chart.Manager.SetChartMainSymbol(window, symbol);
                                }
                            }
                        }
                        else if (window.Tag.ToString() == "ctlLightningChartSingleSymbol1")
                        {
                            var chart = (window.Controls[0] as M4Components.Chart.Base.ControlsLightningChartSingleSymbol.ctlLightningChartSingleSymbol1);
                            if (chart != null)
                            {
                                // This chart type is matched on its symbol text against the bare
                                // name, and it is given the name trimmed and with line breaks
                                // removed.
                                if (chart.SymbolLinkColor.ToArgb() == this.LinkColor.ToArgb() && !chart.SymbolText.Equals(symbol.Name))
                                {
                                    chart.SymbolText = symbol.Name.Trim().Replace("\n", "");
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a group picker over the current group names, with an extra checkbox. The checkbox
        /// state is read only after GetSelectedText returns and is passed back through useBuiltIn.
        /// </summary>
        private string SelectGroupName(out bool useBuiltIn)
        {
            var frm = new Forms.frmSelectFromComboBox(_groups.Names,
              "Select Group", "Select Group", true);
            // The form is made 20 pixels taller to fit the added checkbox, and that size becomes
            // its minimum.
            frm.Height = frm.Height + 20;
            var chk = new RadCheckBox();
            chk.Text = "Use Built-In Categories";
            frm.Controls.Add(chk);
            frm.MinimumSize = frm.Size;
            chk.Padding = new Padding(10, 3, 3, 10);
            var name = frm.GetSelectedText();
            useBuiltIn = chk.Checked;
            return name;
        }
        /// <summary>
        /// Returns every record's symbol with its group text, blank records included, so the layout
        /// can be saved and later passed to LoadRecordsSymbols.
        /// </summary>
        public System.Collections.Generic.List<Tuple<ManagerSymbol, string>> GetRecordsSymbols()
        {
            if (_records == null || _records.Count == 0)
            {
                return new List<Tuple<ManagerSymbol, string>>();
            }
            return _records.Select(@record => new Tuple<ManagerSymbol, string>(@record.ManagerSymbol, @record.Group)).ToList();

        }
        /// <summary>
        /// Restores saved records. Named symbols are looked up on a worker thread to fill in each
        /// one's full name and decimals, and blank entries are dropped. The grid style is applied
        /// and loading is reported even when nothing was restored.
        /// </summary>
        public async void LoadRecordsSymbols(List<Tuple<ManagerSymbol, string>> records, GridStyle gridStyle)
        {
            var symbols = new List<string>();
            for (int i = 0; i < records.Count; i++)
            {
                var symbol = records[i].Item1.Name;
                if (!string.IsNullOrWhiteSpace(symbol))
                {
                    symbols.Add(symbol);
                }
            }
            if (symbols.Count > 0)
            {
                var symbolsToWatch = new List<WatchSymbolInfo>();

                var structuredSymbols = await Task.Run(() => _symbolsPanel.FindSymbols(symbols.ToArray()));
                // The list is built in reverse, and WatchSymbols walks it backwards. Each symbol
                // is inserted above its group's blank row, so saved r0, r1, r2 come back in that
                // order.
                for (int i = records.Count - 1; i >= 0; i--)
                {
                    var @record = records[i];
                    if (!string.IsNullOrWhiteSpace(@record.Item1.Name))
                    {
                        string fullName = string.Empty;
                        // A symbol the panel cannot find is still watched, but with an empty full
                        // name and its saved decimals.
                        var structuredSymbol = structuredSymbols.Find(x => x.Name == @record.Item1.Name);
                        if (structuredSymbol != null)
                        {
                            fullName = structuredSymbol.FullName;
                            // The decimals are written into the caller's ManagerSymbol object
                            // itself.
                            @record.Item1.Decimals = structuredSymbol.Decimals;
                        }
                        symbolsToWatch.Add(new WatchSymbolInfo(@record.Item1, fullName, @record.Item2));
                    }
                }
                WatchSymbols(symbolsToWatch);
            }
            SetGridStyle(gridStyle);
            OnComponentLoaded();
        }

        /// <summary>
        /// Watches structured symbols in one named group or, with useBuiltIn, in a group taken from
        /// each symbol's structure path. It does nothing when there is neither a group name nor a
        /// built-in choice.
        /// </summary>
        private void WatchSymbols(List<StructuredSymbol> symbols, string groupName = null, bool useBuiltIn = true)
        {
            if (string.IsNullOrWhiteSpace(groupName) && !useBuiltIn)
            {
                return;
            }

            var symbolsToWatch = new List<WatchSymbolInfo>();
            for (var i = symbols.Count - 1; i >= 0; i--)
            {
                var symbol = symbols[i];
                if (useBuiltIn)
                {
                    // The second path segment names the group when there is one, or else the only
                    // segment: "Forex/Majors/EURUSD" gives "Majors", and "Stocks" gives "Stocks".
                    var nameParts = symbol.Structure.Split('/');
                    if (nameParts.Length > 1)
                    {
                        groupName = nameParts[1];
                    }
                    else
                    {
                        groupName = nameParts.LastOrDefault();
                    }

                    if (string.IsNullOrWhiteSpace(groupName))
                    {
                        // A symbol whose structure yields no group name is skipped; in built-in
                        // mode, groupName is recomputed for every symbol.
                        groupName = null;
                    }
                }
                if (groupName != null)
                {
                    symbolsToWatch.Add(new WatchSymbolInfo(new ManagerSymbol(symbol), symbol.FullName, groupName));
                }
            }

            WatchSymbols(symbolsToWatch);
        }

        /// <summary>
        /// Adds the symbols in reverse list order, expands their groups, raises SymbolsChanged and
        /// subscribes them on the feed. The finally block resumes list updates and clears
        /// SuppressUpdates even when an add throws.
        /// </summary>
        private void WatchSymbols(IList<WatchSymbolInfo> symbolsToWatch,
          SystemRowPosition rowPosition = SystemRowPosition.Top)
        {
            if (symbolsToWatch == null || symbolsToWatch.Count == 0)
            {
                return;
            }
            try
            {
                // With more than one symbol, list notifications are held back and sent in one
                // batch, so the grid is not rebuilt once per row.
                var suspend = symbolsToWatch.Count != 1;
                SuppressUpdates = suspend;
                if (suspend)
                {
                    _records.SuspendUpdates();
                }
                for (var i = symbolsToWatch.Count - 1; i >= 0; i--)
                {
                    AddSymbolToGrid(symbolsToWatch[i], rowPosition);
                }
                if (suspend)
                {
                    _records.PerformUpdates();
                }
                // By now AddSymbolToGrid has replaced each newly added symbol's GroupName with its
                // formatted group text, and those names are matched against the grid group
                // headers.
                for (var i = 0; i < dgvPrices.Groups.Count; i++)
                {
                    var grp = dgvPrices.Groups[i];
                    foreach (var symbol in symbolsToWatch)
                    {
                        if (grp.Header == symbol.GroupName)
                        {
                            if (!grp.IsExpanded)
                                grp.Expand();
                            break;
                        }
                    }
                }
                SymbolsChanged?.Invoke(this);
                // Symbols that were already watched are passed to the feed again here, even though
                // AddSymbolToGrid skipped them.
                var symbols = symbolsToWatch.Select(x => x.Symbol).ToArray();
                Watch(symbols);
            }
            finally
            {
                _records.ResumeUpdates();
                SuppressUpdates = false;
            }
        }
        /// <summary>
        /// Subscribes the symbols on the selected feed, then requests history for the formula
        /// columns.
        /// </summary>
        private void Watch(ManagerSymbol[] symbols)
        {
            _dataManager.Subscribe(SelectedFeedKey, symbols);
            GetHistoryForFormulaSelections(symbols);
        }
        /// <summary>
        /// Ensures the symbol's group exists, stores the group's formatted name on watchSymbol,
        /// builds the record and inserts it. Symbols that already have a record are ignored.
        /// </summary>
        private void AddSymbolToGrid(WatchSymbolInfo watchSymbol, SystemRowPosition rowPosition)
        {
            bool contains;
            lock (_records)
            {
                contains = GetRecord(watchSymbol.Symbol) != null;
            }
            // we dont need repeated symbols
            if (contains)
                return;
            AddNewGroup(watchSymbol.GroupName, null);

            var groupName = watchSymbol.GroupName;

            WatchGroupInfo info;
            // The group is looked up by its bare name, so a formatted name is first reduced to its
            // name part.
            if (WatchGroupInfo.TryParse(groupName, out info))
            {
                groupName = info.Name;
            }
            lock (_groups)
            {
                watchSymbol.GroupName = _groups[groupName].ToString();
            }
            var rec = GetNewRecord(watchSymbol);

            if (IsIxreTia)
            {
                var system = mnuRunSystem.Tag as ItemWrapper;
                if (system != null)
                {
                    rec.LoopSystemData.SetSystem(system);
                }
            }
            // add extra columns for the new symbol
            foreach (var sel in DataColumnSelections)
            {
                // New records get an empty string for each data column, whereas
                // OnColumnAddedDeleted fills existing records with a zero-formatted value.
                rec.ExtraFields.Add(sel.Key, "");
            }


            switch (rowPosition)
            {
                case SystemRowPosition.Top:
                    // find first blank record
                    var idx = GetBlankRecordIndex(watchSymbol.GroupName);
                    lock (_records)
                    {
                        _records.Insert(idx, rec);
                    }
                    break;
                case SystemRowPosition.Bottom:
                    lock (_records)
                    {
                        _records.Add(rec);
                    }
                    break;
            }
        }
        /// <summary>
        /// Matches by ManagerSymbol equality and skips records that have no symbol; it returns null
        /// when there is no match.
        /// </summary>
        private DataGridRecord GetRecord(ManagerSymbol symbol)
        {
            DataGridRecord record;
            lock (_records)
            {
                record = _records.FirstOrDefault(row => row.ManagerSymbol != null && row.ManagerSymbol.Equals(symbol));
            }
            return record;
        }
        /// <summary>
        /// Matches by the record's Symbol text rather than by its ManagerSymbol.
        /// </summary>
        private DataGridRecord GetRecord(string symbol)
        {
            DataGridRecord record;
            lock (_records)
            {
                record = _records.FirstOrDefault(row => row.Symbol.Equals(symbol));
            }
            return record;
        }

        private int GetBlankRecordIndex(string groupName)
        {
            lock (_records)
            {
                return _records.FindIndex(x => x.Group == groupName && x.IsBlank());
            }
        }
        /// <summary>
        /// Builds an unlisted record for the symbol, tagged with the selected feed and the current
        /// instrument-name menu setting. A null watchSymbol gives a record with a null symbol,
        /// group and description.
        /// </summary>
        private DataGridRecord GetNewRecord(WatchSymbolInfo watchSymbol)
        {
            LoopSystemManager loopSysMng = null;
            if (IsIxreTia)
            {
                // A loop system manager exists per record only while ixretia are enabled.
                loopSysMng = new LoopSystemManager(SelectedFeedKey, _dataManager, watchSymbol?.Symbol, PostData);
            }

            return new DataGridRecord(watchSymbol?.Symbol, watchSymbol?.GroupName, loopSysMng)
            {
                DataFeedKey = SelectedFeedKey,
                Description = watchSymbol?.Description,
                ShowDescription = mnuAddInstrumentName.IsChecked
            };
        }
        /// <summary>
        /// Resizes the grid's row count to match _records. A reset clears the rows first and
        /// afterwards re-expands the groups that were expanded before, whatever the list's name
        /// says.
        /// </summary>
        private void UpdateGridRecords(bool reset = true)
        {
            var collapsedGroupNames = new List<string>();
            if (reset)
            {
                for (var i = 0; i < dgvPrices.Groups.Count; i++)
                {
                    var group = dgvPrices.Groups[i];
                    if (group.IsExpanded)
                    {
                        collapsedGroupNames.Add(group.Header);
                    }
                }
            }
            if (reset)
            {
                // Setting RowCount to 0 first makes the grid rebuild every row, even when the
                // count is unchanged.
                dgvPrices.RowCount = 0;
            }
            if (dgvPrices.RowCount != _records.Count)
            {
                dgvPrices.RowCount = _records.Count;
            }
            if (!reset)
            {
                return;
            }
            if (collapsedGroupNames.Count > 0)
            {
                for (var i = 0; i < dgvPrices.Groups.Count; i++)
                {
                    var group = dgvPrices.Groups[i];
                    if (!group.IsExpanded && collapsedGroupNames.Contains(group.Header))
                    {
                        group.Expand();
                    }
                }
            }
        }

        /// <summary>
        /// Brings grid rows and column widths up to date with list changes. Structural changes
        /// resize the rows and remeasure the columns, and an item change repaints one row through
        /// the skipper.
        /// </summary>
        private void OnRecordsChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Quotes change the records on the feed's thread, each as an item change; a list change
            // made off the UI thread otherwise has the grid's rows rebuilt and measured on the UI
            // thread, while the list has its handle (a closed list has no grid to show).
            if (e.ListChangedType != ListChangedType.ItemChanged && InvokeRequired)
            {
                if (!IsDisposed && IsHandleCreated)
                {
                    BeginInvoke(new Action(() => OnRecordsChanged(sender, e)));
                }
                return;
            }
            // Reset and move rebuild all rows and restore group expansion, while add and delete
            // only adjust the row count.
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    UpdateGridRecords();
                    UpdateColumnsMinWidth();
                    break;

                case ListChangedType.ItemAdded:
                    UpdateGridRecords(false);
                    UpdateColumnsMinWidth();
                    break;

                case ListChangedType.ItemDeleted:
                    UpdateGridRecords(false);
                    UpdateColumnsMinWidth();
                    break;

                case ListChangedType.ItemMoved:
                    UpdateGridRecords();
                    UpdateColumnsMinWidth();
                    break;

                case ListChangedType.ItemChanged:
                    int rowIndex = e.NewIndex;
                    // Each row index has its own skipper key, so frequent quotes for one row are
                    // folded into fewer repaints.
                    UpdateSkipper(string.Format("{0}", rowIndex), () =>
                    {
                        // A minimum-width recomputation that was flagged elsewhere runs here once
                        // and then clears its flag.
                        if (_needUpdateColumnsMinWidth)
                        {
                            _needUpdateColumnsMinWidth = false;
                            UpdateColumnsMinWidth();
                        }
                        // rowIndex < dgvPrices.RowCount this check is here becuse we can get index of row that doestnt exist in grid jus rigth after we added or deleted rows 
                        if (rowIndex >= 0 && rowIndex < dgvPrices.RowCount)
                        {
                            lock (_rowsIndexesLocker)
                            {
                                _rowsIndexes.Add(rowIndex);
                            }
                            // A row is repainted only the first time it is seen here with a last
                            // value other than "0"; after that, _indexes holds its index.
                            if (!_indexes.Contains(rowIndex) && dgvPrices.Rows[rowIndex].Cells["last"].Value.ToString() != "0")
                            {
                                dgvPrices.Rows[rowIndex].InvalidateRow();
                                _indexes.Add(rowIndex);
                            }
                        }
                    });
                    break;
            }
        }

        #region Dispose

        /// <summary>
        /// Disposes the managed parts and suppresses the finalizer, as the disposable pattern
        /// requires.
        /// </summary>
        public void DisposeEx()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The _disposed flag makes repeated calls do nothing. The skipper timer is stopped and
            // released even when called from the finalizer.
            if (!_disposed)
            {
                if (_skipper != null)
                {
                    _skipper.Elapsed -= OnSkipper_Elapsed;
                    _skipper.Stop();
                    _skipper.Dispose();
                    _skipper = null;
                }
                if (disposing)
                {
                    // Event handlers on the static LoopSystemManager.LoopSystemUpdated and on the
                    // setup panel are removed.
                    LoopSystemManager.LoopSystemUpdated -= OnLoopSystemValuesUpdated;
                    ctlIxreTiaSetupPanel.SystemsChanged -= OnSystemsChanged;
                    if (_records != null)
                    {
                        var symbols = new List<ManagerSymbol>();
                        lock (_records)
                        {
                            symbols.AddRange(_records.Select(r => r.ManagerSymbol));
                        }
                        // Feed subscriptions are dropped for every record, including blank ones,
                        // before running ixretia are stopped.
                        _dataManager.UnSubscribe(SelectedFeedKey, symbols.ToArray());
                        foreach (var rec in _records)
                        {
                            if (rec.LoopSystemData != null && rec.LoopSystemData.IsRunning)
                            {
                                rec.LoopSystemData.Stop();
                            }
                        }
                    }
                    components?.Dispose();
                }
                _disposed = true;
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The finalizer releases only the skipper and leaves subscriptions and systems alone.
        /// </summary>
        ~ctlWatch()
        {
            Dispose(false);
        }

        #endregion Dispose

        #region IxreTia

        /// <summary>
        /// Pairs the checked system's name with the symbols of all records.
        /// </summary>
        public Tuple<string, List<ManagerSymbol>> GetSystemInfo()
        {
            var sysName = GetActiveSystemName();
            var symbols = GetSymbols();
            return new Tuple<string, List<ManagerSymbol>>(sysName, symbols);
        }

        /// <summary>
        /// Returns one entry per record, blank records included, copied under the lock.
        /// </summary>
        public List<ManagerSymbol> GetSymbols()
        {
            List<ManagerSymbol> pairs = new List<ManagerSymbol>();
            lock (_records)
            {
                pairs.AddRange(_records.Select(r => r.ManagerSymbol));
            }
            return pairs;
        }


        /// <summary>
        /// Returns the name of the first checked menu item, or an empty string when none is checked
        /// or its Tag is not an ItemWrapper.
        /// </summary>
        public string GetActiveSystemName()
        {
            var sysName = string.Empty;
            foreach (var item in mnuRunSystem.Items)
            {
                var sysItem = item as RadMenuItem;
                if (sysItem != null && sysItem.IsChecked)
                {
                    var system = sysItem.Tag as ItemWrapper;
                    if (system == null)
                    {
                        break;
                    }
                    sysName = system.Name;
                    break;
                }
            }
            return sysName;
        }


        /// <summary>
        /// The loop system part is null when no record has the symbol or when the record was
        /// created without a loop system manager.
        /// </summary>
        public Tuple<string, LoopSystemManager> GetLoopSystemInfo(ManagerSymbol symbol)
        {
            DataGridRecord rec;
            lock (_records)
            {
                rec = _records.FirstOrDefault(r => Equals(r.ManagerSymbol, symbol));
            }
            var sysName = GetActiveSystemName();
            return new Tuple<string, LoopSystemManager>(sysName, rec?.LoopSystemData);
        }

        /// <summary>
        /// A null list leaves the menu unchanged; any other list replaces all items, and each new
        /// item's Tag holds its system.
        /// </summary>
        private void LoadSystems(List<ItemWrapper> systems)
        {
            if (systems != null)
            {
                mnuRunSystem.Items.Clear();

                foreach (var system in systems)
                {
                    var item = new RadMenuItem(system.Name, system);
                    mnuRunSystem.Items.Add(item);
                    item.Click += System_Click;
                }
            }
        }

        /// <summary>
        /// Clicking the checked item does nothing. Any other item becomes the only checked one, its
        /// index is saved, its system is applied and SymbolsChanged is raised.
        /// </summary>
        private void System_Click(object sender, EventArgs e)
        {
            var menuItem = sender as RadMenuItem;
            if (menuItem != null && menuItem.IsChecked == false)
            {
                var system = menuItem.Tag as ItemWrapper;
                if (system != null)
                {
                    foreach (var item in mnuRunSystem.Items)
                    {
                        var radMenuItem = item as RadMenuItem;
                        if (radMenuItem != null)
                        {
                            radMenuItem.IsChecked = false;
                        }
                    }
                    menuItem.IsChecked = true;
                    _selectedLoopSystemIndex = mnuRunSystem.Items.IndexOf(menuItem);
                    SetSystem(system);
                    SymbolsChanged?.Invoke(this);
                }
            }
        }

        #endregion
    }
}
