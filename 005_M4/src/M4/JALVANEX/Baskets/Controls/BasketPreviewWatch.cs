/*
 * Shows a live quote grid for a basket preview. Symbols are staged with LoadSymbols between
 * BeginLoadSymbols and EndLoadSymbols. EndLoadSymbols then compares them with the rows already
 * shown: dropped symbols are unsubscribed, and new ones are grouped, inserted and subscribed on
 * SelectedFeedKey. The grid runs in virtual mode, so cell values are pulled by row index from the
 * _records list, which incoming quotes update. Row repaints and style changes are throttled
 * through a 50 ms timer that merges actions by key and runs them on the UI thread. Calls made
 * before OnLoad has built the groups are queued and replayed by Synchronize.
 */
using M4.M4Components.IxreTia.Basics.Helpers;
using M4.Watch;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4.JALVANEX.Baskets.Controls
{
    /// <summary>
    /// UpdateRecord checks InvokeRequired and may run off the UI thread, so lookups and changes on
    /// _records are wrapped in lock (_records). The record update itself is marshalled to the UI
    /// thread with BeginInvoke.
    /// </summary>
    public class BasketPreviewWatch : CustomUi.Components.M4Component
    {
        /// <summary>
        /// Throttle timer with a 50 ms interval, created in OnLoad. Its Elapsed handler runs on a
        /// pool thread and forwards the queued actions with BeginInvoke.
        /// </summary>
        private System.Timers.Timer _skipper;
        /// <summary>
        /// Pending throttled actions keyed by caller-chosen strings, guarded by _skipLocker. A
        /// second action queued under the same key before the tick replaces the first, so only the
        /// latest one runs.
        /// </summary>
        private readonly Dictionary<string, Action> _skipActions = new Dictionary<string, Action>();
        private readonly object _skipLocker = new object();
        /// <summary>
        /// Set on every UpdateSkipper call and cleared by the tick handler, which then restarts the
        /// timer for one more tick so actions queued during a run are not left waiting.
        /// </summary>
        private bool _skip;

        public Font HeaderFont { get; private set; }

        /// <summary>
        /// Known watch groups, locked wherever they are read or extended. InitializeGroups seeds
        /// "Default" with id 0, so GetGroupName never sees an empty list after load.
        /// </summary>
        private readonly WatchGroupsList _groups = new WatchGroupsList();
        private readonly IDataManager _dataManager;
        private readonly Telerik.WinControls.UI.Docking.RadDock _dataManagerRadDock;
        private readonly frmMain _frmMain;

        /// <summary>
        /// Feed key captured by BeginLoadSymbols. RemoveOldRecords unsubscribes from this key, so
        /// symbols leave the feed they were subscribed on even if SelectedFeedKey changed
        /// meanwhile. It is reset to null by EndLoadSymbols.
        /// </summary>
        private string _previewFeedKey;
        private M4.Watch.WatchStyleHelper _styleHelper;
        private GridViewTextBoxColumn _clmnTime;
        private GridViewTextBoxColumn _clmnSymbol;
        private GridViewTextBoxColumn _clmnLast;
        private GridViewTextBoxColumn _clmnBid;
        private GridViewTextBoxColumn _clmnBidSize;
        private GridViewTextBoxColumn _clmnAsk;
        private GridViewTextBoxColumn _clmnAskSize;
        private GridViewTextBoxColumn _clmnVolume;
        private GridViewTextBoxColumn _clmnGroup;
        /// <summary>
        /// Backing list for the virtual-mode grid. Grid row index N maps straight to _records[N],
        /// so the list order is the grid's row order.
        /// </summary>
        private SmartBindingList<DataGridRecord> _records;
        /// <summary>
        /// Symbols staged for the current load cycle, each paired with its target group name,
        /// deduplicated by reference in LoadSymbols and cleared at the end of EndLoadSymbols.
        /// </summary>
        private List<Tuple<CommonObjects.StructuredSymbol, string>> _recordsToLoad = new List<Tuple<CommonObjects.StructuredSymbol, string>>();
        /// <summary>
        /// Becomes true only in InitializeGroups (called from OnLoad). Until then, loading calls
        /// are queued in _pendingActions instead of touching the grid.
        /// </summary>
        private bool _groupsInitialized;
        /// <summary>
        /// Deferred calls recorded while groups were not yet initialized. Synchronize runs and
        /// removes them in insertion order.
        /// </summary>
        private List<Action> _pendingActions = new List<Action>();

        /// <summary>
        /// Swatch image added to the "Table Color Link" menu item. Its BackColor is the stored
        /// value behind LinkColor.
        /// </summary>
        private readonly ImagePrimitive _colorLinkImage;
        private Color _selectionHighlightColor;
        /// <summary>
        /// Raised when a record gets its first quote. The throttled ItemChanged handler then
        /// remeasures column widths once and clears the flag.
        /// </summary>
        private bool _needUpdateColumnsMinWidth;
        public Color LinkColor
        {
            get
            {
                return _colorLinkImage.BackColor;
            }
            set
            {
                // Only a real change rebuilds the swatch bitmap, so setting the same color
                // repeatedly costs nothing.
                if (_colorLinkImage.BackColor != value)
                {
                    _colorLinkImage.BackColor = value;

                    Color color = value;

                    // A 6×18 bitmap filled pixel by pixel with the chosen color becomes the swatch
                    // shown on the menu item.
                    Bitmap bmpModified = new Bitmap(6, 18);
                    for (int h = 0; h < bmpModified.Width; h++)
                    {
                        for (int v = 0; v < bmpModified.Height; v++)
                        {
                            bmpModified.SetPixel(h, v, color);
                        }
                    }

                    _colorLinkImage.Image = bmpModified;
                }
            }
        }
        public string SelectedFeedKey { get; set; }
        /// <summary>
        /// Menu icons are set up first, then the services and the style helper (which shares
        /// _groups). The swatch primitive must exist before LinkColor is assigned, because the
        /// setter reads and writes it. Grid columns are not looked up here; that waits for OnLoad.
        /// </summary>
        public BasketPreviewWatch(string feedKey, IDataManager dataManager, Telerik.WinControls.UI.Docking.RadDock dataManagerRadDock)
            : base()
        {
            InitializeComponent();
            InitContextMenu();
            SelectedFeedKey = feedKey;

            _frmMain = frmMain.GInstance;
            _dataManagerRadDock = dataManagerRadDock;
            _dataManager = dataManager;
            _styleHelper = new M4.Watch.WatchStyleHelper(_groups);

            _colorLinkImage = new ImagePrimitive();
            _colorLinkImage.Alignment = ContentAlignment.MiddleRight;
            mnuColorLink.Children.Add(_colorLinkImage);
            LinkColor = Color.White;

            // Header font: the grid's font family at 10 pt bold. FormatTableHeaders applies it to
            // column headers.
            HeaderFont = new Font(dgvPrices.Font.FontFamily, 10, FontStyle.Bold);
        }

        private void InitContextMenu()
        {
            mnuColorLink.Image =                 M4.Properties.Resources._2_Table_Color_Link;
            mnuAddInstrumentName.Image =         M4.Properties.Resources._9_Show_Hide_Instrument_Name;
            mnuCreateChart.Image =               M4.Properties.Resources._10_Create_Live_Data_Chart;
            mnuCreateLocalChart.Image =          M4.Properties.Resources._11_Create_Local_Data_Chart;
            mnuDecimalPlaces.Image =             M4.Properties.Resources._17_Set_Decimal_Places_Count;
            mnuFormat32.Image =                  M4.Properties.Resources._16_Format_32nds;
            mnuEditCell.Image =                  M4.Properties.Resources._12_Edit_Cell;
            mnuSelectionColor.Image =            M4.Properties.Resources._13_Active_Row_Color;

            mnuLoadWorkspace.Image =             M4.Properties.Resources._14_Load_Workspace;
            mnuSaveWorkspace.Image =             M4.Properties.Resources._15_Save_Workspace;
        }
        /// <summary>
        /// Stages symbols for the next EndLoadSymbols; nothing touches the grid here. An empty or
        /// null list is ignored. Before groups exist, the whole call is queued and replayed by
        /// Synchronize. A symbol already staged (same reference) keeps its first group name.
        /// </summary>
        public void LoadSymbols(List<CommonObjects.StructuredSymbol> symbols, string groupName, bool changeGroupName)
        {
            if (symbols == null || symbols.Count == 0) return;
            if (!_groupsInitialized)
            {
                _pendingActions.Add(() =>
                {
                    LoadSymbols(symbols, groupName, changeGroupName);
                });
                return;
            }
            // The list is walked from the end, so _recordsToLoad holds the symbols in reverse
            // input order.
            for (int i = symbols.Count - 1; i >= 0; i--)
            {
                string newGroupName = groupName;
                var symbol = symbols[i];
                if (!_recordsToLoad.Exists(x => x.Item1 == symbol))
                {
                    // With changeGroupName, the second '/'-separated segment of the symbol's
                    // Structure is appended directly to the group name. Example: groupName "G-"
                    // and Structure "X/Y/Z" give "G-Y". A Structure with no '/' keeps the plain
                    // group name.
                    if (changeGroupName)
                    {
                        var parts = symbol.Structure.Split('/');
                        if (parts.Length > 1)
                        {
                            newGroupName += parts[1];
                        }
                    }
                    _recordsToLoad.Add(new Tuple<CommonObjects.StructuredSymbol, string>(symbol, newGroupName));
                }
            }
        }
        /// <summary>
        /// Opens a load cycle by remembering the feed currently in use. The expected sequence is
        /// BeginLoadSymbols, one or more LoadSymbols calls, then EndLoadSymbols.
        /// </summary>
        public void BeginLoadSymbols()
        {
            _previewFeedKey = SelectedFeedKey;
        }
        /// <summary>
        /// Order matters. Stale rows are removed and unsubscribed while _recordsToLoad still holds
        /// the new set, which decides what counts as stale. Queued calls are replayed next. Only
        /// then are new rows appended. Clearing _recordsToLoad and _previewFeedKey ends the cycle.
        /// </summary>
        public void EndLoadSymbols()
        {
            RemoveOldRecords();
            Synchronize();
            AppendNewRecords();

            _recordsToLoad.Clear();

            _previewFeedKey = null;
        }
        /// <summary>
        /// Finds the record for the quote's symbol under the list lock, then applies the quote on
        /// the UI thread. A quote for a symbol with no row is dropped.
        /// </summary>
        private void UpdateRecord(CommonObjects.WrappedQuote pu)
        {
            var index = -1;
            DataGridRecord currentRecord = null;
            lock (_records)
            {
                index = _records.FindIndex(r => r.ManagerSymbol.Equals(pu.Symbol));
                if (index >= 0) currentRecord = _records[index];
            }
            if (index >= 0)
            {
                // A record with no previous quote is about to show values for the first time, so
                // column widths must be remeasured.
                if (currentRecord.LastQuote == null)
                {
                    _needUpdateColumnsMinWidth = true;
                }
                if (InvokeRequired)
                {
                    BeginInvoke((MethodInvoker)(() =>
                    {
                        currentRecord.Update(pu);
                    }));
                }
                else
                {
                    currentRecord.Update(pu);
                }
            }
        }
        /// <summary>
        /// Resolves a group name to the stored group's string form, creating the group when the
        /// name is unknown. A name that parses as a group string is reduced to its Name part; its
        /// id is not reused.
        /// </summary>
        private string GetGroupName(string groupName, decimal? newId = null)
        {
            var result = groupName;

            //parse watch group: name/id (jalvanex groups are named name/id)
            if (groupName.Contains(WatchGroupComparer.GroupIdSplitChar)
                && WatchGroupInfo.TryParse(groupName, out WatchGroupInfo group))
            {
                groupName = group.Name;
            }

            lock (_groups)
            {
                if (!_groups.ContainsName(groupName))
                {
                    // A new id is the current maximum plus 100, or 1 + 100 when the list is empty.
                    // Example: ids {0, 100} give 200. The newId argument overrides the computed
                    // id.
                    decimal newGroupId = _groups.Count == 0 ? 1 : _groups.Ids.Max();
                    newGroupId += 100;
                    decimal id = newId ?? newGroupId;
                    _groups.Add(new WatchGroupInfo(id, groupName));
                }
                result = _groups[groupName].ToString();
            }
            return result;
        }
        /// <summary>
        /// Drains _pendingActions once groups exist. The loop's i--, i++ leaves i at 0, so each
        /// pass runs the first entry and removes it until the list is empty.
        /// </summary>
        private void Synchronize()
        {
            if (_groupsInitialized)
            {
                for (int i = 0; i < _pendingActions.Count; i--, i++)
                {
                    _pendingActions[i]();
                    _pendingActions.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Turns every staged symbol into a WatchSymbolInfo with its staged group name and hands
        /// the batch to WatchSymbols. Before groups exist, the call is queued together with a clear
        /// of the staging list.
        /// </summary>
        private void AppendNewRecords()
        {
            if (!_groupsInitialized)
            {
                _pendingActions.Add(() =>
                {
                    AppendNewRecords();
                    _recordsToLoad.Clear();
                });
                return;
            }

            List<WatchSymbolInfo> symbolsList = new List<WatchSymbolInfo>();
            foreach (var item in _recordsToLoad)
            {
                var symbol = item.Item1;
                var groupName = item.Item2;
                symbolsList.Add(new WatchSymbolInfo(symbol, symbol.FullName, groupName));
            }
            WatchSymbols(symbolsList);
        }
        /// <summary>
        /// Removes rows whose symbol is not in the new staging set and stops their loop system. It
        /// collects symbols to unsubscribe: the removed ones, plus every row when the feed changed
        /// since BeginLoadSymbols. Rows are kept across a feed change; only their old subscription
        /// is dropped.
        /// </summary>
        private void RemoveOldRecords()
        {
            if (_records == null) return;

            bool resetFeedKey = _previewFeedKey != SelectedFeedKey;

            var symbolsToReset = new List<CommonObjects.ManagerSymbol>();
            for (int i = 0; i < _records.Count; i++)
            {
                DataGridRecord record = _records[i];

                bool remove = !_recordsToLoad.Exists(x => x.Item1 == record.ManagerSymbol);
                if (remove)
                {
                    record.LoopSystemData?.Stop();
                    lock (_records) _records.RemoveAt(i);
                    // The index is stepped back after RemoveAt so the row that slid into slot i is
                    // not skipped.
                    i--;
                }

                if (remove || resetFeedKey)
                {
                    symbolsToReset.Add(record.ManagerSymbol);
                }
            }
            // Nothing is unsubscribed when no feed was captured by BeginLoadSymbols, or when
            // nothing qualifies.
            if (!string.IsNullOrWhiteSpace(_previewFeedKey) && symbolsToReset.Count > 0)
                _dataManager.UnSubscribe(_previewFeedKey, symbolsToReset.ToArray());
        }
        /// <summary>
        /// Rebuilds the menu for the click target. Edit, decimal places and 32nds start hidden. A
        /// group row shows Edit with the group as its Tag. A selected data row with a symbol shows
        /// decimals and 32nds. It also shows Edit, but only on columns without a Tag, so
        /// loop-system columns cannot be edited.
        /// </summary>
        private void ShowContextMenu(GridDataCellElement currentCell)
        {
            RadMenuItem item = mnuEditCell;
            mnuDecimalPlaces.Visibility = mnuFormat32.Visibility = item.Visibility = ElementVisibility.Collapsed;

            if (dgvPrices.CurrentRow is GridViewGroupRowInfo group)
            {
                mnuEditCell.Visibility = ElementVisibility.Visible;
                mnuEditCell.Tag = group;
            }
            else if (currentCell != null)
            {
                if (dgvPrices.SelectedRows.Count > 0)
                {
                    var symbol = dgvPrices.SelectedRows[0].Cells[_clmnSymbol.Index].Value?.ToString();
                    if (!string.IsNullOrEmpty(symbol))
                    {
                        mnuEditCell.Visibility = currentCell.ColumnInfo.Tag == null ? ElementVisibility.Visible : ElementVisibility.Collapsed;

                        mnuDecimalPlaces.Visibility = mnuFormat32.Visibility = ElementVisibility.Visible;
                    }
                }
                // The clicked cell, not the selected row, becomes the Edit target. The header or
                // indicator area (index -1) leaves the previous Tag in place.
                if (currentCell.ColumnInfo.Index > -1)
                    mnuEditCell.Tag = currentCell.RowInfo.Cells[currentCell.ColumnInfo.Index];
            }

            ctmGroups.Show(MousePosition.X, MousePosition.Y);
        }
        /// <summary>
        /// In virtual mode a row's position in the grid's row collection equals its index in
        /// _records.
        /// </summary>
        private int GetRecordIndex(GridViewRowInfo rowInfo)
        {
            return dgvPrices.Rows.IndexOf(rowInfo);
        }
        /// <summary>
        /// Returns null for rows outside _records, which covers group rows and stale indexes.
        /// </summary>
        private DataGridRecord GetRecord(GridViewRowInfo rowInfo)
        {
            DataGridRecord record = null;
            int index = GetRecordIndex(rowInfo);
            if (index >= 0 && index < _records.Count)
                lock (_records)
                    record = _records[index];
            return record;
        }
        /// <summary>
        /// Order matters. Columns are looked up by Name (the "Last" column's FieldName is "Price").
        /// The records list and its change handler are set up before InitializeGroups adds the
        /// Group column. Virtual mode and row sync follow. The throttle timer starts before queued
        /// loads are replayed. Quotes are subscribed last, and widths are measured once.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _clmnTime = (GridViewTextBoxColumn)dgvPrices.Columns["Time"];
            _clmnSymbol = (GridViewTextBoxColumn)dgvPrices.Columns["Symbol"];
            _clmnLast = (GridViewTextBoxColumn)dgvPrices.Columns["Last"];
            _clmnBid = (GridViewTextBoxColumn)dgvPrices.Columns["Bid"];
            _clmnBidSize = (GridViewTextBoxColumn)dgvPrices.Columns["BidSize"];
            _clmnAsk = (GridViewTextBoxColumn)dgvPrices.Columns["Ask"];
            _clmnAskSize = (GridViewTextBoxColumn)dgvPrices.Columns["AskSize"];
            _clmnVolume = (GridViewTextBoxColumn)dgvPrices.Columns["Volume"];

            _records = new SmartBindingList<DataGridRecord>();
            _records.ListChanged += OnRecordsChanged;

            InitializeGroups();

            dgvPrices.EnablePaging = false;
            dgvPrices.EnableSorting = false;
            dgvPrices.EnableFiltering = false;
            dgvPrices.VirtualMode = true;
            // Virtual mode with sorting, filtering and paging disabled keeps grid row N bound to
            // _records[N]. Any of those features would break that mapping.
            dgvPrices.CellValueNeeded += dgvPrices_CellValueNeeded;

            dgvPrices.ColumnCount++;
            dgvPrices.ColumnCount--;
            UpdateGridRecords();

            _skipper = new System.Timers.Timer(50);
            _skipper.Elapsed += OnSkipper_Elapsed;
            _skipper.Start();

            Synchronize();

            _dataManager.NewQuote += OnNewQuote;

            UpdateColumnsMinWidth();
        }
        /// <summary>
        /// Supplies each virtual cell from the record at the same index. Symbol gets " -
        /// Description" appended when names are shown inline. Prices go through the record's
        /// FormatValue, and Volume is formatted only when PriceFormatInt is non-empty. Other
        /// columns come from ExtraFields by column name or from the loop-system data by column Tag.
        /// Any exception leaves the value unset.
        /// </summary>
        private void dgvPrices_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            try
            {
                if (e == null) return;
                var dataRow = GetRecord(e.RowInfo);
                if (dataRow == null) return;
                if (e.ColumnIndex == _clmnSymbol.Index)
                {
                    string symbol = dataRow.Symbol;
                    if (dataRow.ShowDescription && !string.IsNullOrWhiteSpace(symbol))
                    {
                        symbol += " - " + dataRow.Description;
                    }

                    e.Value = symbol;
                }
                else if (e.ColumnIndex == _clmnLast.Index) e.Value = dataRow.FormatValue(dataRow.Last);
                else if (e.ColumnIndex == _clmnAsk.Index) e.Value = dataRow.FormatValue(dataRow.Ask);
                else if (e.ColumnIndex == _clmnBid.Index) e.Value = dataRow.FormatValue(dataRow.Bid);
                else if (e.ColumnIndex == _clmnAskSize.Index) e.Value = dataRow.AskSize;
                else if (e.ColumnIndex == _clmnBidSize.Index) e.Value = dataRow.BidSize;
                else if (e.ColumnIndex == _clmnTime.Index) e.Value = dataRow.Time;
                else if (e.ColumnIndex == _clmnVolume.Index)
                {
                    // A null Volume or an empty integer format leaves the cell empty, not zero.
                    if (dataRow.Volume != null && dataRow.PriceFormatInt != string.Empty)
                        e.Value = dataRow.Volume.Value.ToString(dataRow.PriceFormatInt);
                }
                else if (e.ColumnIndex == _clmnGroup.Index)
                {
                    e.Value = dataRow.Group;
                }
                else if (dataRow.ExtraFields.ContainsKey(e.Column.Name))
                {
                    e.Value = dataRow.ExtraFields[e.Column.Name];
                }
                else
                {
                    var columnType = e.Column.Tag as string;
                    if (columnType != null)
                    {
                        switch (columnType)
                        {
                            case "R": e.Value = dataRow.LoopSystemData?.IsRunningImg; break;
                            case "LoopSide": e.Value = dataRow.LoopSystemData?.Side; break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// A right click only opens the context menu. A left click on a non-blank row selects it.
        /// When that click is outside the Symbol and Last columns, the row's symbol is also pushed
        /// to linked charts.
        /// </summary>
        private void dgvPrices_MouseClick(object sender, MouseEventArgs mea)
        {
            var currentCell = dgvPrices.CurrentCell;

            try
            {
                if (mea.Button == MouseButtons.Right)
                {
                    ShowContextMenu(currentCell);
                    return;
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }

            if (currentCell == null) return;

            int currentIndex = GetRecordIndex(currentCell.RowInfo);
            if (currentIndex < 0 || currentIndex >= _records.Count) return;

            try
            {
                var record = _records[currentIndex];
                if (record.IsBlank()) return;

                currentCell.RowInfo.IsSelected = true;
                var symbol = record.ManagerSymbol;
                if (currentCell.ColumnInfo.Index != _clmnSymbol.Index &&
                    currentCell.ColumnInfo.Index != _clmnLast.Index)
                {
                    UpdateLink(symbol);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Walks the dock windows whose Tag names a chart and whose first control is one. Each
        /// chart linked by the same color gets its window title set to the symbol. Its selection is
        /// swapped and rebuilt in place only when the symbol actually differs.
        /// </summary>
        private void UpdateLink(CommonObjects.ManagerSymbol symbol)
        {
            foreach (var item in _dataManagerRadDock.DockWindows)
            {
                if (item is DockWindow dockWindow)
                {
                    if (dockWindow.Tag?.ToString() == nameof(ctlChart))
                    {
                        if (dockWindow.Controls[0] is ctlChart chart)
                        {
                            var linkColor = chart.LinkColor;
                            if (chart.LinkColor.ToArgb() == LinkColor.ToArgb())
                            {
                                var selection = chart.ChartSelection;
                                dockWindow.Text = symbol.Name;
                                if (!selection.Symbol.Equals(symbol))
                                {
                                    selection.Symbol = symbol;
                                    // Passing the existing dock window as container reuses that
                                    // window. loadDecimals false keeps the chart's current
                                    // decimals.
                                    CreateChart(customSymbol: null, container: dockWindow, loadDecimals: false, selection: selection);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Double-clicking the Last cell of a non-blank row copies the row's decimals onto the
        /// symbol. It also stores the symbol name as the default setting and opens a new chart in
        /// the data manager dock.
        /// </summary>
        private void dgvPrices_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            try
            {
                var record = GetRecord(e.Row);
                if (record == null || e.ColumnIndex < 0) return;
                var symbol = record.ManagerSymbol;
                if (e.ColumnIndex == _clmnLast.Index)
                {
                    if (!record.IsBlank())
                    {
                        e.Row.IsSelected = true;
                        symbol.Decimals = record.Decimals;
                        M4.Properties.Settings.Default.Symbol = symbol.Name;
                        CreateChart(_dataManagerRadDock, symbol);
                        dgvPrices.Cursor = Cursors.Arrow;
                    }
                }
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
        }
        /// <summary>
        /// Handles three cell kinds. Table header cells get the header look. Cells with a negative
        /// column index belong to group rows and take the group's style. Data cells take the style
        /// the helper resolves for the column, record and value. Blank records collapse every cell
        /// but Symbol and draw no border.
        /// </summary>
        private void dgvPrices_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            try
            {
                if (e.CellElement.RowInfo is GridViewTableHeaderRowInfo)
                {
                    FormatTableHeaders(e.CellElement, 1);
                }
                else
                {
                    var record = GetRecord(e.Row);
                    if (e.ColumnIndex < 0)
                    {
                        string groupName = string.Empty;
                        if (record != null) groupName = record.Group;
                        else groupName = e.Row?.Group?.Header;

                        // Group headers hold the group's string form; it is parsed back to its
                        // Name, because group styles are stored by name.
                        if (string.IsNullOrWhiteSpace(groupName)) return;

                        if (WatchGroupInfo.TryParse(groupName, out WatchGroupInfo group))
                        {
                            groupName = group.Name;
                        }

                        FormatGroupRow(groupName, e.CellElement);
                    }
                    else
                    {
                        if (record == null) return;

                        var cell = e.CellElement;
                        var style = _styleHelper.GetCellStyle(e.Column.Name, record)
                                                .GetStyleByValue(cell.Value);

                        var txtProps = style.TextProperties;
                        if (txtProps != null)
                        {
                            if (cell.Font != txtProps.Font)
                                cell.Font = txtProps.Font;
                            cell.ForeColor = txtProps.FontColor;
                            cell.BackColor = txtProps.BackColor;
                            cell.GradientStyle = GradientStyles.Solid;
                        }
                        var brdStyle = style.BorderStyle;
                        if (brdStyle != null)
                        {
                            cell.DrawBorder = brdStyle.DrawBorder;
                            cell.BorderBoxStyle = BorderBoxStyle.FourBorders;
                            cell.BorderBottomColor = brdStyle.BotColor;
                            cell.BorderTopColor = brdStyle.TopColor;
                            cell.BorderRightColor = brdStyle.RightColor;
                            cell.BorderLeftColor = brdStyle.LeftColor;
                            cell.BorderBottomWidth = brdStyle.BotWidth;
                            cell.BorderTopWidth = brdStyle.TopWidth;
                            cell.BorderRightWidth = brdStyle.RightWidth;
                            cell.BorderLeftWidth = brdStyle.LeftWidth;
                            cell.BorderWidth = 2;
                        }

                        if (!string.IsNullOrEmpty(record.Symbol))
                        {
                            // A non-empty PriceColor on the record overrides the resolved fore
                            // color, but only in the Last column and only when that column has no
                            // Tag.
                            if (_clmnLast != null &&
                                e.ColumnIndex == _clmnLast.Index &&
                                e.Column.Tag == null)
                            {
                                Color customColor = record.PriceColor;
                                if (!customColor.IsEmpty)
                                {
                                    cell.ForeColor = customColor;
                                }
                            }

                            if (record.LoopSystemData != null)
                            {
                                if (e.Column.Tag is LoopSystemColumnInfo info)
                                {
                                    FormatLoopSystemColumn(record, cell, info);
                                }
                            }
                        }
                        else
                        {
                            e.CellElement.DrawBorder = false;
                            if (e.ColumnIndex != _clmnSymbol.Index && e.CellElement.Visibility != ElementVisibility.Collapsed)
                                e.CellElement.Visibility = ElementVisibility.Collapsed;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Group header summaries show only the group's Name. A value that does not parse is shown
        /// as is, and a non-string value shows nothing.
        /// </summary>
        private void dgvPrices_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
        {
            if (e.SummaryItem.Name == "Group")
            {
                if (e.Value is string groupValue)
                {
                    if (WatchGroupInfo.TryParse(groupValue, out WatchGroupInfo info))
                    {
                        e.FormatString = info.Name;
                        return;
                    }
                    e.FormatString = groupValue;
                    return;
                }
                e.FormatString = string.Empty;
            }
        }
        /// <summary>
        /// Selected rows skip the cell fill, so the row back color set in RowFormatting shows
        /// through.
        /// </summary>
        private void dgvPrices_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            var applyFillColor = !e.Row.IsSelected;
            if (e.CellElement.DrawFill != applyFillColor)
                e.CellElement.DrawFill = applyFillColor;
        }
        /// <summary>
        /// Local row colors are reset on unselected rows. Virtual rows reuse elements, and without
        /// the reset a recycled element would keep the highlight.
        /// </summary>
        private void dgvPrices_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            if (e.RowElement.IsSelected)
            {
                e.RowElement.BackColor = _selectionHighlightColor;
            }
            else
            {
                e.RowElement.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(LightVisualElement.GradientStyleProperty, ValueResetFlags.Local);
            }
        }
        /// <summary>
        /// The description appears as a tooltip only while instrument names are not already shown
        /// in the Symbol column.
        /// </summary>
        private void dgvPrices_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            if (mnuAddInstrumentName.IsChecked) return;
            try
            {
                var cellElement = sender as GridDataCellElement;
                if (cellElement != null)
                {
                    var symbolDescr = GetRecord(cellElement.RowInfo);
                    e.ToolTipText = symbolDescr?.Description;
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Runs once. It seeds the "Default" group with id 0 and adds the Group column, grouped in
        /// descending order. It hooks row drag-and-drop, swaps in the custom row and group-row
        /// behaviors, and sets the group comparer. The flag is set last so queued calls replay only
        /// after this setup.
        /// </summary>
        private void InitializeGroups()
        {
            if (!_groupsInitialized)
            {
                _groups.Add(new WatchGroupInfo(0, "Default"));

                _clmnGroup = new GridViewTextBoxColumn("Group");
                dgvPrices.MasterTemplate.Columns.Add(_clmnGroup);

                GroupDescriptor descriptor = new GroupDescriptor();
                descriptor.GroupNames.Add("Group", ListSortDirection.Descending);
                dgvPrices.GroupDescriptors.Add(descriptor);

                var service = dgvPrices.GridViewElement.GetService<RadDragDropService>();
                service.PreviewDragDrop += Service_PreviewDragDrop;
                service.PreviewDragOver += Service_PreviewDragOver;
                service.PreviewDragStart += Service_PreviewDragStart;

                var gridBehavior = dgvPrices.GridBehavior as BaseGridBehavior;
                gridBehavior.UnregisterBehavior(typeof(GridViewDataRowInfo));
                gridBehavior.RegisterBehavior(typeof(GridViewDataRowInfo), new WatchRowSelectionGridBehavior());
                gridBehavior.UnregisterBehavior(typeof(GridViewGroupRowInfo));
                gridBehavior.RegisterBehavior(typeof(GridViewGroupRowInfo), new WatchGridGroupRowBehavior());

                dgvPrices.MasterTemplate.GroupComparer = new WatchGroupComparer();

                _groupsInitialized = true;
            }
        }
        /// <summary>
        /// Builds watch entries from symbols. With useBuiltIn, each symbol's group is the second
        /// '/'-separated segment of its Structure. Example: "A/B/C" goes to group "B", and "A" or
        /// "A//C" is skipped. Without useBuiltIn, every symbol uses groupName, and a blank
        /// groupName returns at once.
        /// </summary>
        private void WatchSymbols(List<CommonObjects.StructuredSymbol> symbols, string groupName = null, bool useBuiltIn = true)
        {
            if (string.IsNullOrWhiteSpace(groupName) && !useBuiltIn) return;
            List<WatchSymbolInfo> symbolsList = new List<WatchSymbolInfo>();
            for (int i = symbols.Count - 1; i >= 0; i--)
            {
                var symbol = symbols[i];
                if (useBuiltIn)
                {
                    var parts = symbol.Structure.Split('/');
                    if (parts.Length > 1)
                    {
                        groupName = parts[1];
                        if (string.IsNullOrWhiteSpace(groupName)) groupName = null;
                    }
                    else groupName = null;
                }
                if (groupName != null) symbolsList.Add(new WatchSymbolInfo(symbol, symbol.FullName, groupName));
            }
            WatchSymbols(symbolsList);
        }
        /// <summary>
        /// Resolves or creates every group first. Entries are then inserted in reverse so that
        /// repeated inserts at one index keep the list order. Example: [A, B, C] inserted at index
        /// 0 as C, B, A reads A, B, C. Updates are suspended for batches of more than one.
        /// Collapsed groups that received symbols are expanded, and all symbols are subscribed.
        /// </summary>
        private void WatchSymbols(IList<WatchSymbolInfo> symbolsToWatch, SystemRowPosition rowPosition = SystemRowPosition.Top)
        {
            if (symbolsToWatch == null || symbolsToWatch.Count == 0) return;
            try
            {
                bool changeMode = symbolsToWatch.Count > 1;
                if (changeMode) _records.SuspendUpdates();

                //change group + add groupName if not exists
                for (int i = 0; i < symbolsToWatch.Count; i++)
                {
                    symbolsToWatch[i].GroupName = GetGroupName(symbolsToWatch[i].GroupName);
                }

                for (int i = symbolsToWatch.Count - 1; i >= 0; i--)
                {
                    AddSymbolToGrid(symbolsToWatch[i], rowPosition);
                }

                if (changeMode) _records.PerformUpdates();

                // Group headers hold the resolved group string, so they match the GroupName values
                // rewritten above.
                for (int i = 0; i < dgvPrices.Groups.Count; i++)
                {
                    var group = dgvPrices.Groups[i];
                    var groupName = group.Header;
                    if (!group.IsExpanded)
                    {
                        var symbol = symbolsToWatch.FirstOrDefault(x => x.GroupName == groupName);
                        if (symbol != null) group.Expand();
                    }
                }

                var symbols = symbolsToWatch.Select(x => x.Symbol).ToArray();
                Watch(symbols);
            }
            finally
            {
                _records.ResumeUpdates();
            }
        }
        private void Watch(CommonObjects.ManagerSymbol[] symbols)
        {
            _dataManager.Subscribe(SelectedFeedKey, symbols);
        }
        /// <summary>
        /// A symbol already shown is skipped, so duplicates never get a second row. Top inserts at
        /// the first blank record of the target group, or at index 0 if there is none. Bottom
        /// appends.
        /// </summary>
        private void AddSymbolToGrid(WatchSymbolInfo watchSymbol, SystemRowPosition rowPosition)
        {
            bool recordExists;
            lock (_records)
            {
                // Monitor locks are reentrant, so GetRecord taking the same lock inside this one
                // does not deadlock.
                recordExists = GetRecord(watchSymbol.Symbol) != null;
            }
            if (recordExists) return;

            var record = GetNewRecord(watchSymbol);
            switch (rowPosition)
            {
                case SystemRowPosition.Top:
                    int index = GetBlankRecordIndex(watchSymbol.GroupName);
                    if (index < 0) index = 0;
                    lock (_records) _records.Insert(index, record);
                    break;
                case SystemRowPosition.Bottom:
                    lock (_records) _records.Add(record);
                    break;
            }
        }
        private DataGridRecord GetRecord(CommonObjects.ManagerSymbol symbol)
        {
            DataGridRecord result = null;
            lock (_records)
            {
                result = _records.FirstOrDefault(row => row.ManagerSymbol.Equals(symbol));
            }
            return result;
        }
        /// <summary>
        /// Blank records act as placeholders; new Top rows are inserted where the group's first
        /// blank sits. -1 means the group has none.
        /// </summary>
        private int GetBlankRecordIndex(string groupName)
        {
            lock (_records)
            {
                return _records.FindIndex(x => x.Group == groupName && x.IsBlank());
            }
        }
        /// <summary>
        /// New records start with no loop-system manager. They show the description inline when the
        /// instrument-name menu is checked.
        /// </summary>
        private DataGridRecord GetNewRecord(WatchSymbolInfo watchSymbol)
        {
            LoopSystemManager info = null;
            return new DataGridRecord(watchSymbol.Symbol, watchSymbol.GroupName, info)
            {
                Description = watchSymbol.Description,
                ShowDescription = mnuAddInstrumentName.IsChecked
            };
        }
        /// <summary>
        /// Makes the virtual row count follow _records.Count. With reset, the count first drops to
        /// 0, which rebuilds groups and loses their expanded state. So the headers of expanded
        /// groups are saved first and those groups are expanded again afterwards.
        /// </summary>
        private void UpdateGridRecords(bool reset = true)
        {
            List<string> expandedGroups = new List<string>();
            if (reset)
                for (int i = 0; i < dgvPrices.Groups.Count; i++)
                {
                    var group = dgvPrices.Groups[i];
                    if (group.IsExpanded) expandedGroups.Add(group.Header);
                }

            if (reset) dgvPrices.RowCount = 0;
            if (dgvPrices.RowCount != _records.Count) dgvPrices.RowCount = _records.Count;

            if (reset)
            {
                if (expandedGroups.Count > 0)
                {
                    for (int i = 0; i < dgvPrices.Groups.Count; i++)
                    {
                        var group = dgvPrices.Groups[i];
                        if (!group.IsExpanded && expandedGroups.Contains(group.Header)) group.Expand();
                    }
                }
            }
        }
        /// <summary>
        /// Sets each column's minimum width to its widest text plus 3 px for borders. The header is
        /// measured with the default style without side borders, and each row's text with that
        /// cell's resolved style. Example: a widest text of 41.2 px gives ceil(41.2) + 3 = 45.
        /// Fixed-width columns and the Group column keep their widths.
        /// </summary>
        private void UpdateColumnsMinWidth()
        {
            dgvPrices.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            var defaultStyle = M4.Watch.WatchStyleHelper.GetDefaultCellStyle();
            defaultStyle.BorderStyle.LeftWidth = defaultStyle.BorderStyle.RightWidth = 0;

            int borderMeasureCorrection = 3;
            for (int i = 0; i < dgvPrices.ColumnCount; i++)
            {
                GridViewDataColumn column = dgvPrices.Columns[i];

                if (column.MaxWidth == column.MinWidth && column.MinWidth != 0) continue;
                if (column == _clmnGroup) continue;

                float width = MeasureTextWidth(column.HeaderText, defaultStyle);

                if (_records != null && _records.Count > 0)
                {
                    for (int o = 0; o < _records.Count; o++)
                    {
                        var value = dgvPrices.Rows[o].Cells[i].Value?.ToString();
                        if (!string.IsNullOrEmpty(value))
                        {
                            var style = _styleHelper.GetCellStyle(column.Name, _records[o]);
                            float vwidth = MeasureTextWidth(value, style);
                            if (vwidth > width) width = vwidth;
                        }
                    }
                }

                column.MinWidth = (int)Math.Ceiling(width) + borderMeasureCorrection;
            }
            scrollPanel.AutoScrollMinSize = new Size();
            BestFitColumns();
        }
        /// <summary>
        /// When the visible columns' current widths add up to more than the sum of their minimums,
        /// every visible column is shrunk to its minimum. Otherwise widths are left to the Fill
        /// mode.
        /// </summary>
        private void BestFitColumns()
        {
            List<GridViewDataColumn> visible = new List<GridViewDataColumn>();

            foreach (GridViewDataColumn column in dgvPrices.Columns)
                if (column.IsVisible && column != _clmnGroup) visible.Add(column);

            int minWidth = 0;
            foreach (GridViewDataColumn column in dgvPrices.Columns)
                if (column.IsVisible && column != _clmnGroup) minWidth += column.MinWidth;

            int availableWidth = 0;
            foreach (GridViewDataColumn column in visible)
                availableWidth += column.Width;

            if (availableWidth > minWidth)
            {
                foreach (GridViewDataColumn column in visible)
                    column.Width = column.MinWidth;
            }
        }
        private static float MeasureTextWidth(string text, GridElementStyle style)
        {
            return TextRenderer.MeasureText(text, style.TextProperties.Font).Width;
        }
        /// <summary>
        /// Structural changes resize the virtual row count right away. Adds and deletes keep groups
        /// expanded; Reset and Move rebuild from zero. Single-item changes go through the throttle
        /// under the row index as key, so many quotes for one row within 50 ms cost one repaint.
        /// </summary>
        private void OnRecordsChanged(object sender, ListChangedEventArgs e)
        {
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
                    var index = e.NewIndex;
                    UpdateSkipper($"{index}", () =>
                    {
                        if (_needUpdateColumnsMinWidth)
                        {
                            _needUpdateColumnsMinWidth = false;
                            UpdateColumnsMinWidth();
                        }
                        // The index is checked again because the row count may have shrunk before
                        // the throttled action runs.
                        if (index >= 0 && index < dgvPrices.RowCount)
                            dgvPrices.Rows[index].InvalidateRow();
                    });
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Toggles inline names and switches tooltips the opposite way. Every record's
        /// ShowDescription is updated under suspended list updates. Widths are then remeasured,
        /// because the Symbol text got longer or shorter.
        /// </summary>
        private void mnuAddInstrumentName_Click(object sender, EventArgs e)
        {
            var value = !mnuAddInstrumentName.IsChecked;
            mnuAddInstrumentName.IsChecked = value;
            dgvPrices.ShowItemToolTips = !value;
            _records.SuspendUpdates();
            lock (_records)
                for (int i = 0; i < _records.Count; i++)
                {
                    _records[i].ShowDescription = value;
                }
            _records.ResumeUpdates();
            UpdateColumnsMinWidth();
            dgvPrices.TableElement.UpdateView();
        }
        private void mnuSelectionColor_Click(object sender, EventArgs e)
        {
            // Only the current row is invalidated, because RowFormatting reads this color when
            // repainting selected rows.
            _selectionHighlightColor = ColorSelector.GetNewColor(_selectionHighlightColor, true, "Active Row Color Dialog");
            dgvPrices.CurrentRow?.InvalidateRow();
        }
        private void mnuEditCell_Click(object sender, EventArgs e)
        {
            if (mnuEditCell.Tag is GridViewGroupRowInfo group)
            {
                EditGroupStyle(group);
            }
            else if (mnuEditCell.Tag is GridViewCellInfo info)
            {
                EditCellStyle(info);
            }
        }
        /// <summary>
        /// Applies the menu's checked state to the first selected row's record only.
        /// </summary>
        private void mnuFormat32_Click(object sender, EventArgs e)
        {
            if (dgvPrices.SelectedRows.Count == 0) return;

            DataGridRecord record = null;
            GridViewRowInfo rowInfo = dgvPrices.SelectedRows[0];

            try
            {
                record = GetRecord(rowInfo);
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }

            if (record != null) record.FormatOf32 = mnuFormat32.IsChecked;
        }
        private void mnuDecimalPlaces_Click(object sender, EventArgs e)
        {
            if (dgvPrices.SelectedRows.Count == 0) return;
            DataGridRecord record = null;
            GridViewRowInfo rowInfo = dgvPrices.SelectedRows[0];
            try
            {
                record = GetRecord(rowInfo);
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
            if (record == null) return;

            // Asks for a whole number from 0 to 15, starting from the record's current decimals. A
            // negative result leaves the record unchanged.
            int newDecimals = new frmSelectNumber(nameof(record.Decimals),
                                                    15,
                                                    0,
                                                    record.Decimals,
                                                    0).GetNumber();//max 15, min 0
            if (newDecimals < 0) return;
            record.Decimals = newDecimals;
        }
        /// <summary>
        /// Opens the local-data dialog and starts one asynchronous local chart load per chosen
        /// symbol. All loads use the current feed and the chosen template path.
        /// </summary>
        private void mnuCreateLocalChart_Click(object sender, EventArgs e)
        {
            var ddlg = new frmCreateLocalDataCharts();
            var symbols = ddlg.GetSymbols();
            var templatePath = ddlg.GetTemplatePath();
            foreach (var symbol in symbols)
            {
                ChartCreateParams createParams = new ChartCreateParams(SelectedFeedKey, _dataManagerRadDock);
                _dataManager.LoadLocalChartAsync(createParams, symbol, templatePath);
            }
        }
        private void mnuSaveWorkspace_Click(object sender, EventArgs e)
        {
            _frmMain.SaveWorkspaceDialog();
        }
        private void mnuLoadWorkspace_Click(object sender, EventArgs e)
        {
            _frmMain.LoadWorkspaceDialog();
        }

        private void mnuCreateChart_Click(object sender, EventArgs e)
        {
            CreateChart(_dataManagerRadDock, null);
        }
        /// <summary>
        /// Every chart is created on SelectedFeedKey. A null container lets the main form place a
        /// new window, while UpdateLink passes an existing one to reuse.
        /// </summary>
        private void CreateChart(Telerik.WinControls.UI.Docking.RadDock dock = null, CommonObjects.ManagerSymbol customSymbol = null, DockWindow container = null, bool loadDecimals = true, ChartSelection selection = null)
        {
            ChartCreateParams createParams = new ChartCreateParams(SelectedFeedKey, dock)
            {
                Container = container,
                LoadDecimals = loadDecimals,
                CustomSymbol = customSymbol,
            };

            _frmMain.CreateNewChart(createParams, selection);
        }
        private void mnuColorLink_Click(object sender, EventArgs e)
        {
            LinkColor = ColorSelector.GetNewColor(LinkColor, true);
        }
        public GridStyle GetGridStyle()
        {
            return _styleHelper.GetGridStyle(_records);
        }
        /// <summary>
        /// Runs through the throttle under one fixed key, so only the last style set within a 50 ms
        /// tick is applied, on the UI thread.
        /// </summary>
        public void SetGridStyle(GridStyle gridStyle)
        {
            UpdateSkipper("SetGridStyle", () =>
            {
                _styleHelper.SetGridStyle(gridStyle, _records);
            });
        }
        /// <summary>
        /// Font and fore color always change. Back color and all four borders change only when
        /// customizeFill is set. The first customization turns on both CustomizeFill and
        /// CustomizeBorder.
        /// </summary>
        private void UpdateCellStyle(GridViewCellInfo info, M4.Forms.TextProperties props, bool customizeFill, BorderStyleSelection borderStyle)
        {
            if (info == null || props == null) return;

            info.Style.Font = props.Font;
            info.Style.ForeColor = props.FontColor;

            if (customizeFill)
            {
                if (!info.Style.CustomizeFill)
                {
                    info.Style.CustomizeFill = true;
                    info.Style.CustomizeBorder = true;
                }
                info.Style.BackColor = props.BackColor;
                info.Style.GradientStyle = GradientStyles.Solid;

                info.Style.DrawBorder = borderStyle.DrawBorder;
                info.Style.BorderBoxStyle = BorderBoxStyle.FourBorders;
                info.Style.BorderBottomColor = borderStyle.BotColor;
                info.Style.BorderTopColor = borderStyle.TopColor;
                info.Style.BorderRightColor = borderStyle.RightColor;
                info.Style.BorderLeftColor = borderStyle.LeftColor;
                info.Style.BorderBottomWidth = borderStyle.BotWidth;
                info.Style.BorderTopWidth = borderStyle.TopWidth;
                info.Style.BorderRightWidth = borderStyle.RightWidth;
                info.Style.BorderLeftWidth = borderStyle.LeftWidth;
                info.Style.BorderWidth = 2;
            }
        }
        /// <summary>
        /// Styles a loop-system cell only while the loop runs, its step has values, and the leg
        /// index is within that step's legs. The cell gets a 3 px border with no top edge, widened
        /// to 5 px on the left for the first condition. Its back color comes from that leg
        /// condition's result, shaded by whether its step is the running one.
        /// </summary>
        private void FormatLoopSystemColumn(DataGridRecord record, GridCellElement cellElement, LoopSystemColumnInfo info)
        {
            if (record.LoopSystemData.IsRunning && record.LoopSystemData.Values.ContainsKey(info.StepIndex) && info.LegIndex < record.LoopSystemData.Values[info.StepIndex].Count)
            {
                cellElement.DrawBorder = true;
                cellElement.GradientStyle = GradientStyles.Solid;
                cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
                var borderColor = WatchStyleHelper.DefaultBorderColor;
                cellElement.BorderColor = borderColor;
                cellElement.BorderColor2 = borderColor;
                cellElement.BorderColor3 = borderColor;
                cellElement.BorderColor4 = borderColor;
                cellElement.BorderBottomColor = borderColor;
                cellElement.BorderTopColor = borderColor;
                cellElement.BorderRightColor = borderColor;
                cellElement.BorderLeftColor = borderColor;
                cellElement.BorderInnerColor = borderColor;
                cellElement.BorderInnerColor2 = borderColor;
                cellElement.BorderInnerColor3 = borderColor;
                cellElement.BorderInnerColor4 = borderColor;
                cellElement.BorderWidth = 3;
                cellElement.BorderLeftWidth = 3;
                cellElement.BorderBottomWidth = 3;
                cellElement.BorderRightWidth = 3;
                cellElement.BorderTopWidth = 0F;
                var legConditionResult = record.LoopSystemData.Values[info.StepIndex][info.LegIndex][info.ConditionIndex];
                var isRunningSteap = info.StepIndex == record.LoopSystemData.RunnigStepIndex;
                var color = legConditionResult.ToColor(isRunningSteap);
                if (info.ConditionIndex == 0)
                {
                    cellElement.BorderLeftWidth = 5;
                }
                if (cellElement.BackColor != color)
                    cellElement.BackColor = color;
            }
        }
        /// <summary>
        /// Uses the named group's stored style, or the default group style for unknown names. A
        /// null style resets the cell to its theme look.
        /// </summary>
        private void FormatGroupRow(string headerText, GridCellElement cellElement)
        {
            GridElementStyle style = null;
            lock (_groups)
            {
                style = _groups.ContainsName(headerText) ? _groups[headerText].Style : WatchStyleHelper.DefaultGroupStyle;
            }
            if (style == null)
            {
                cellElement.ResetStyleSettings(false);
                return;
            }
            var props = style.TextProperties;
            if (props != null)
            {
                cellElement.DrawFill = true;
                cellElement.BackColor = props.BackColor;
                cellElement.ForeColor = props.FontColor;
                cellElement.Font = props.Font;
            }
            var border = style.BorderStyle;
            if (border != null)
            {
                cellElement.DrawBorder = border.DrawBorder;
                cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
                cellElement.GradientStyle = GradientStyles.Solid;
                cellElement.BorderBottomColor = border.BotColor;
                cellElement.BorderTopColor = border.TopColor;
                cellElement.BorderRightColor = border.RightColor;
                cellElement.BorderLeftColor = border.LeftColor;
                cellElement.BorderBottomWidth = border.BotWidth;
                cellElement.BorderTopWidth = border.TopWidth;
                cellElement.BorderRightWidth = border.RightWidth;
                cellElement.BorderLeftWidth = border.LeftWidth;
            }
        }
        /// <summary>
        /// All four border widths take the border argument; header formatting passes 1.
        /// </summary>
        private void FormatTableHeaders(GridCellElement cellElement, int border)
        {
            var style = WatchStyleHelper.DefaultCellStyle;
            var borderStyle = style.BorderStyle;
            cellElement.Font = HeaderFont;
            cellElement.ForeColor = WatchStyleHelper.DefaultHeaderForeColor;
            cellElement.DrawBorder = borderStyle.DrawBorder;
            cellElement.GradientStyle = GradientStyles.Solid;
            cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
            cellElement.BorderDrawMode = Telerik.WinControls.BorderDrawModes.Default;
            cellElement.BorderRightColor = cellElement.BorderLeftColor = cellElement.BorderTopColor = cellElement.BorderBottomColor = WatchStyleHelper.DefaultBorderColor;
            cellElement.BorderWidth = 2;
            cellElement.BorderRightWidth = cellElement.BorderTopWidth = cellElement.BorderBottomWidth = cellElement.BorderLeftWidth = border;
        }
        /// <summary>
        /// Edits one group's style. Applying to the whole list clears every row's and column's
        /// styles and sets a new global style. The group style is then stored, for the groups the
        /// dialog says.
        /// </summary>
        private void EditGroupStyle(GridViewGroupRowInfo groupInfo)
        {
            var groupProps = _styleHelper.GetGroupStyle(groupInfo.HeaderText);

            M4.Forms.frmTextProperties frm = new M4.Forms.frmTextProperties(groupProps);
            frm.Text = "Group Properties";
            frm.ShowApplyGroups = true;

            frm.ShowApplyColumn = frm.ShowApplyRow = false;
            frm.ShowTemplates = false;
            var newFormat = frm.GetGridElementStyleDialog();
            if (newFormat == null) return;

            if (frm.IsSaveDefault) WatchStyleHelper.SaveDefaultStyle(newFormat, true);

            if (frm.IsApplyList)
            {
                for (int i = 0; i < _records.Count; i++)
                {
                    _records[i].RowStyle.ClearStyles();
                }
                _styleHelper.ClearColumnStyles();

                _styleHelper.SetStyle(newFormat);
            }

            _styleHelper.SetGroupStyle(groupInfo.HeaderText, newFormat, frm.IsApplyGroups);

            groupInfo.InvalidateRow();
        }
        /// <summary>
        /// Scopes are checked in order and only the first match is used: the whole list, then row
        /// and/or column, else the single cell. Applying to a column first removes that column's
        /// per-row overrides so the new column style shows in every row.
        /// </summary>
        private void EditCellStyle(GridViewCellInfo info)
        {
            var record = GetRecord(info.RowInfo);
            if (record == null) return;
            var columnName = info.ColumnInfo.Name;

            M4.Forms.frmTextProperties frm = new M4.Forms.frmTextProperties(_styleHelper.GetCellStyle(columnName, record));
            frm.Text = "Cell Properties";
            frm.LoadTemplates(_styleHelper.TemplatesManager);

            var newFormat = frm.GetGridElementStyleDialog();

            if (newFormat == null) return;

            if (frm.IsSaveDefault) WatchStyleHelper.SaveDefaultStyle(newFormat, false);

            if (frm.IsApplyList)
            {
                for (int i = 0; i < _records.Count; i++)
                {
                    _records[i].RowStyle.ClearStyles();
                }
                _styleHelper.ClearColumnStyles();
                _styleHelper.SetStyle(newFormat);
                dgvPrices.TableElement.UpdateView();
            }
            else if (frm.IsApplyRow || frm.IsApplyColumn)
            {
                if (frm.IsApplyRow)
                {
                    record.RowStyle.Style = newFormat;
                    info.RowInfo.InvalidateRow();
                }
                if (frm.IsApplyColumn)
                {
                    for (int i = 0; i < _records.Count; i++)
                    {
                        _records[i].RowStyle.RemoveCellStyle(columnName);
                    }
                    _styleHelper.UpdateColumnStyle(columnName, newFormat);

                    dgvPrices.TableElement.UpdateView();
                }
            }
            else
            {
                record.RowStyle.UpdateCellStyle(columnName, newFormat);
                dgvPrices.TableElement.InvalidateCell(info.RowInfo, info.ColumnInfo);
            }
        }
        private void Service_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            e.CanStart = true;
        }
        /// <summary>
        /// Group headers may drop only on other group headers. Data rows may be dragged only when
        /// they hold a symbol, and only onto another data row.
        /// </summary>
        private void Service_PreviewDragOver(object sender, RadDragOverEventArgs e)
        {
            if (e.DragInstance is GridGroupHeaderRowElement)
            {
                e.CanDrop = e.HitTarget is GridGroupHeaderRowElement;
            }
            if (e.DragInstance is GridDataRowElement dragRow)
            {
                var dragCell = dragRow.RowInfo.Cells[_clmnSymbol.Index];
                e.CanDrop = dragCell.Value != null && dragCell.Value.ToString() != "" &&
                            e.HitTarget is GridDataRowElement;
            }
        }
        /// <summary>
        /// Reads both rows' group strings from the Group column and their record indexes, then
        /// moves the dragged record.
        /// </summary>
        private void Service_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            if (e.DragInstance is GridDataRowElement dragRow)
            {
                if (e.HitTarget is GridDataRowElement targetRow)
                {
                    var sourceGroupName = dragRow.RowInfo.Cells[_clmnGroup.Index].Value.ToString();
                    var targetGroupName = targetRow.RowInfo.Cells[_clmnGroup.Index].Value.ToString();
                    var dragRowIndex = GetRecordIndex(dragRow.RowInfo);
                    var targetRowIndex = GetRecordIndex(targetRow.RowInfo);
                    MoveRow(sourceGroupName, targetGroupName, dragRowIndex, targetRowIndex);
                }
            }
        }
        /// <summary>
        /// The record's Group is rewritten before the move, so it lands in the target group. The
        /// move raises ItemMoved, which rebuilds the grid rows.
        /// </summary>
        private void MoveRow(string sourceGroupName, string targetGroupName, int dragRowIndex, int targetRowIndex)
        {
            if (sourceGroupName != targetGroupName)
                lock (_records) _records[dragRowIndex].Group = targetGroupName;

            lock (_records) _records.Move(dragRowIndex, targetRowIndex);
        }
        /// <summary>
        /// Quotes from other feeds are ignored. Update errors are written to the main form's output
        /// instead of reaching the caller.
        /// </summary>
        private void OnNewQuote(string feedKey, CommonObjects.WrappedQuote e)
        {
            if (SelectedFeedKey != feedKey) return;
            try
            {
                UpdateRecord(e);
            }
            catch (Exception ex)
            {
                _frmMain.WriteOutput(ex);
            }
        }
        /// <summary>
        /// Queues the action, marks more work pending and makes sure the timer runs. Queuing under
        /// an existing key replaces the waiting action.
        /// </summary>
        private void UpdateSkipper(string key, Action action)
        {
            lock (_skipLocker) _skipActions[key] = action;
            _skip = true;
            if (_skipper != null) _skipper.Start();
        }
        /// <summary>
        /// The timer is stopped first so ticks do not overlap while actions are collected. Actions
        /// are taken and cleared under the lock, then posted to the UI thread, but only while the
        /// control has a live handle. If more work came in since the last tick, the timer runs one
        /// more time.
        /// </summary>
        private void OnSkipper_Elapsed(object sender, ElapsedEventArgs e)
        {
            _skipper.Stop();

            if (!IsDisposed && IsHandleCreated)
            {
                List<Action> actions = null;
                lock (_skipLocker)
                {
                    actions = _skipActions.Values.ToList();
                    _skipActions.Clear();
                }
                foreach (Action action in actions)
                    BeginInvoke(action);
            }

            if (_skip)
            {
                _skip = false;
                _skipper.Start();
            }
        }
        #region IDisposable Support
        private bool _disposed = false; // To detect redundant calls
        private IContainer components = null;

        /// <summary>
        /// Disposes with managed cleanup and suppresses the finalizer, since that work is already
        /// done.
        /// </summary>
        public void DisposeEx()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // The timer is torn down on both paths, including finalization, so no tick fires
                // against a disposed control.
                if (_skipper != null)
                {
                    _skipper.Elapsed -= OnSkipper_Elapsed;
                    _skipper.Stop();
                    _skipper.Dispose();
                    _skipper = null;
                }

                // Managed cleanup unhooks the quote handler before unsubscribing, so no late quote
                // reaches the records being released.
                if (disposing)
                {
                    _dataManager.NewQuote -= OnNewQuote;

                    if (_records != null)
                    {
                        var symbols = new List<CommonObjects.ManagerSymbol>();
                        lock (_records)
                        {
                            symbols.AddRange(_records.Select(r => r.ManagerSymbol));
                        }
                        // Unsubscribes every shown symbol from the current feed and stops any
                        // running ixretia. This happens only on explicit disposal.
                        _dataManager.UnSubscribe(SelectedFeedKey, symbols.ToArray());

                        foreach (var record in _records)
                        {
                            if (record.LoopSystemData != null && record.LoopSystemData.IsRunning)
                            {
                                record.LoopSystemData.Stop();
                            }
                        }
                    }

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
                _disposed = true;
            }
        }

        /// <summary>
        /// The finalizer runs only the unmanaged path: the timer is stopped, but no unsubscribe
        /// happens and no loop system is stopped.
        /// </summary>
        ~BasketPreviewWatch()
        {
            Dispose(false);
        }

        #endregion

        private Telerik.WinControls.UI.RadScrollablePanel scrollPanel;
        internal Telerik.WinControls.UI.RadGridView dgvPrices;
        private Telerik.WinControls.UI.RadContextMenu ctmGroups;
        private Telerik.WinControls.UI.RadMenuItem mnuColorLink;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem3;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem2;
        private Telerik.WinControls.UI.RadMenuItem mnuAddInstrumentName;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem4;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateChart;
        private Telerik.WinControls.UI.RadMenuItem mnuCreateLocalChart;
        private Telerik.WinControls.UI.RadMenuItem mnuDecimalPlaces;
        private Telerik.WinControls.UI.RadMenuItem mnuFormat32;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuItem mnuEditCell;
        private Telerik.WinControls.UI.RadMenuItem mnuSelectionColor;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem5;
        private Telerik.WinControls.UI.RadMenuItem mnuLoadWorkspace;
        private Telerik.WinControls.UI.RadMenuItem mnuSaveWorkspace;

        /// <summary>
        /// Builds the scroll panel, the read-only grid and the context menu. The grid gets eight
        /// fixed columns in the order Time, Symbol, Last, BidSize, Bid, Ask, AskSize and Volume,
        /// with Time and Volume hidden. Editing, row adding, reordering and clipboard copy are
        /// disabled, and the grid's formatting, click, double-click and tooltip events are wired to
        /// the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.scrollPanel = new Telerik.WinControls.UI.RadScrollablePanel();
            this.dgvPrices = new Telerik.WinControls.UI.RadGridView();
            this.ctmGroups = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuColorLink = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuAddInstrumentName = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuCreateChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCreateLocalChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDecimalPlaces = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFormat32 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuEditCell = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSelectionColor = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem5 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuLoadWorkspace = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveWorkspace = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.scrollPanel)).BeginInit();
            this.scrollPanel.PanelContainer.SuspendLayout();
            this.scrollPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrices.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollPanel
            // 
            this.scrollPanel.AutoScrollMinSize = new System.Drawing.Size(686, 487);
            this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollPanel.Location = new System.Drawing.Point(0, 0);
            this.scrollPanel.Name = "scrollPanel";
            // 
            // scrollPanel.PanelContainer
            // 
            this.scrollPanel.PanelContainer.AutoScrollMinSize = new System.Drawing.Size(686, 487);
            this.scrollPanel.PanelContainer.Controls.Add(this.dgvPrices);
            this.scrollPanel.PanelContainer.Size = new System.Drawing.Size(682, 345);
            this.scrollPanel.Size = new System.Drawing.Size(701, 364);
            this.scrollPanel.TabIndex = 36;
            this.scrollPanel.Text = "radScrollablePanel1";
            this.scrollPanel.ThemeName = "VisualStudio2012Dark";
            // 
            // dgvPrices
            // 
            this.dgvPrices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPrices.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dgvPrices.Location = new System.Drawing.Point(0, 0);
            this.dgvPrices.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.dgvPrices.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.dgvPrices.MasterTemplate.AllowAddNewRow = false;
            this.dgvPrices.MasterTemplate.AllowCellContextMenu = false;
            this.dgvPrices.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgvPrices.MasterTemplate.AllowColumnReorder = false;
            this.dgvPrices.MasterTemplate.AllowDeleteRow = false;
            this.dgvPrices.MasterTemplate.AllowDragToGroup = false;
            this.dgvPrices.MasterTemplate.AllowEditRow = false;
            this.dgvPrices.MasterTemplate.AllowRowResize = false;
            this.dgvPrices.MasterTemplate.AutoGenerateColumns = false;
            this.dgvPrices.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.Disable;
            gridViewTextBoxColumn1.FieldName = "Time";
            gridViewTextBoxColumn1.HeaderText = "Time";
            gridViewTextBoxColumn1.IsVisible = false;
            gridViewTextBoxColumn1.MinWidth = 50;
            gridViewTextBoxColumn1.Name = "Time";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 90;
            gridViewTextBoxColumn2.FieldName = "Symbol";
            gridViewTextBoxColumn2.HeaderText = "Symbol";
            gridViewTextBoxColumn2.MinWidth = 50;
            gridViewTextBoxColumn2.Name = "Symbol";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 68;
            gridViewTextBoxColumn3.FieldName = "Price";
            gridViewTextBoxColumn3.HeaderText = "Last";
            gridViewTextBoxColumn3.MinWidth = 40;
            gridViewTextBoxColumn3.Name = "Last";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            gridViewTextBoxColumn3.Width = 41;
            gridViewTextBoxColumn4.FieldName = "BidSize";
            gridViewTextBoxColumn4.HeaderText = "BidSize";
            gridViewTextBoxColumn4.MinWidth = 50;
            gridViewTextBoxColumn4.Name = "BidSize";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            gridViewTextBoxColumn4.Width = 66;
            gridViewTextBoxColumn5.FieldName = "Bid";
            gridViewTextBoxColumn5.HeaderText = "Bid";
            gridViewTextBoxColumn5.MinWidth = 40;
            gridViewTextBoxColumn5.Name = "Bid";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            gridViewTextBoxColumn5.Width = 40;
            gridViewTextBoxColumn6.FieldName = "Ask";
            gridViewTextBoxColumn6.HeaderText = "Ask";
            gridViewTextBoxColumn6.MinWidth = 40;
            gridViewTextBoxColumn6.Name = "Ask";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            gridViewTextBoxColumn6.Width = 40;
            gridViewTextBoxColumn7.FieldName = "AskSize";
            gridViewTextBoxColumn7.HeaderText = "AskSize";
            gridViewTextBoxColumn7.MinWidth = 50;
            gridViewTextBoxColumn7.Name = "AskSize";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            gridViewTextBoxColumn7.Width = 69;
            gridViewTextBoxColumn8.FieldName = "Volume";
            gridViewTextBoxColumn8.HeaderText = "Volume";
            gridViewTextBoxColumn8.IsVisible = false;
            gridViewTextBoxColumn8.MinWidth = 50;
            gridViewTextBoxColumn8.Name = "Volume";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            gridViewTextBoxColumn8.Width = 69;
            this.dgvPrices.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewTextBoxColumn8});
            this.dgvPrices.MasterTemplate.ShowRowHeaderColumn = false;
            this.dgvPrices.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgvPrices.Name = "dgvPrices";
            this.dgvPrices.ReadOnly = true;
            this.dgvPrices.ShowGroupPanel = false;
            this.dgvPrices.Size = new System.Drawing.Size(686, 487);
            this.dgvPrices.TabIndex = 31;
            this.dgvPrices.ThemeName = "VisualStudio2012Dark";
            this.dgvPrices.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.dgvPrices_RowFormatting);
            this.dgvPrices.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.dgvPrices_CellFormatting);
            this.dgvPrices.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.dgvPrices_ViewCellFormatting);
            this.dgvPrices.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dgvPrices_CellDoubleClick);
            this.dgvPrices.GroupSummaryEvaluate += new Telerik.WinControls.UI.GroupSummaryEvaluateEventHandler(this.dgvPrices_GroupSummaryEvaluate);
            this.dgvPrices.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.dgvPrices_ToolTipTextNeeded);
            this.dgvPrices.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPrices_MouseClick);
            // 
            // ctmGroups
            // 
            this.ctmGroups.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuColorLink,
            this.radMenuSeparatorItem3,
            this.radMenuSeparatorItem2,
            this.mnuAddInstrumentName,
            this.radMenuSeparatorItem4,
            this.mnuCreateChart,
            this.mnuCreateLocalChart,
            this.mnuDecimalPlaces,
            this.mnuFormat32,
            this.radMenuSeparatorItem1,
            this.mnuEditCell,
            this.mnuSelectionColor,
            this.radMenuSeparatorItem5,
            this.mnuLoadWorkspace,
            this.mnuSaveWorkspace});
            // 
            // mnuColorLink
            // 
            this.mnuColorLink.Name = "mnuColorLink";
            this.mnuColorLink.Text = "Table Color Link";
            this.mnuColorLink.UseCompatibleTextRendering = false;
            this.mnuColorLink.Click += new System.EventHandler(this.mnuColorLink_Click);
            // 
            // radMenuSeparatorItem3
            // 
            this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Text = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem3.UseCompatibleTextRendering = false;
            // 
            // radMenuSeparatorItem2
            // 
            this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Text = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem2.UseCompatibleTextRendering = false;
            // 
            // mnuAddInstrumentName
            // 
            this.mnuAddInstrumentName.Name = "mnuAddInstrumentName";
            this.mnuAddInstrumentName.Text = "Show / Hide Instrument Name";
            this.mnuAddInstrumentName.UseCompatibleTextRendering = false;
            this.mnuAddInstrumentName.Click += new System.EventHandler(this.mnuAddInstrumentName_Click);
            // 
            // radMenuSeparatorItem4
            // 
            this.radMenuSeparatorItem4.Name = "radMenuSeparatorItem4";
            this.radMenuSeparatorItem4.Text = "radMenuSeparatorItem4";
            this.radMenuSeparatorItem4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem4.UseCompatibleTextRendering = false;
            // 
            // mnuCreateChart
            // 
            this.mnuCreateChart.Name = "mnuCreateChart";
            this.mnuCreateChart.Text = "Create Live Data Chart";
            this.mnuCreateChart.UseCompatibleTextRendering = false;
            this.mnuCreateChart.Click += new System.EventHandler(this.mnuCreateChart_Click);
            // 
            // mnuCreateLocalChart
            // 
            this.mnuCreateLocalChart.Name = "mnuCreateLocalChart";
            this.mnuCreateLocalChart.Text = "Create Local Data Chart";
            this.mnuCreateLocalChart.UseCompatibleTextRendering = false;
            this.mnuCreateLocalChart.Click += new System.EventHandler(this.mnuCreateLocalChart_Click);
            // 
            // mnuDecimalPlaces
            // 
            this.mnuDecimalPlaces.Name = "mnuDecimalPlaces";
            this.mnuDecimalPlaces.Text = "Set Decimal Places Count";
            this.mnuDecimalPlaces.UseCompatibleTextRendering = false;
            this.mnuDecimalPlaces.Click += new System.EventHandler(this.mnuDecimalPlaces_Click);
            // 
            // mnuFormat32
            // 
            this.mnuFormat32.CheckOnClick = true;
            this.mnuFormat32.Name = "mnuFormat32";
            this.mnuFormat32.Text = "32nds Format";
            this.mnuFormat32.UseCompatibleTextRendering = false;
            this.mnuFormat32.Click += new System.EventHandler(this.mnuFormat32_Click);
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem1.UseCompatibleTextRendering = false;
            // 
            // mnuEditCell
            // 
            this.mnuEditCell.Name = "mnuEditCell";
            this.mnuEditCell.Text = "Edit Cell";
            this.mnuEditCell.UseCompatibleTextRendering = false;
            this.mnuEditCell.Click += new System.EventHandler(this.mnuEditCell_Click);
            // 
            // mnuSelectionColor
            // 
            this.mnuSelectionColor.Name = "mnuSelectionColor";
            this.mnuSelectionColor.Text = "Active Row Color";
            this.mnuSelectionColor.UseCompatibleTextRendering = false;
            this.mnuSelectionColor.Click += new System.EventHandler(this.mnuSelectionColor_Click);
            // 
            // radMenuSeparatorItem5
            // 
            this.radMenuSeparatorItem5.Name = "radMenuSeparatorItem5";
            this.radMenuSeparatorItem5.Text = "radMenuSeparatorItem5";
            this.radMenuSeparatorItem5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem5.UseCompatibleTextRendering = false;
            // 
            // mnuLoadWorkspace
            // 
            this.mnuLoadWorkspace.Name = "mnuLoadWorkspace";
            this.mnuLoadWorkspace.Text = "Load Workspace";
            this.mnuLoadWorkspace.UseCompatibleTextRendering = false;
            this.mnuLoadWorkspace.Click += new System.EventHandler(this.mnuLoadWorkspace_Click);
            // 
            // mnuSaveWorkspace
            // 
            this.mnuSaveWorkspace.Name = "mnuSaveWorkspace";
            this.mnuSaveWorkspace.Text = "Save Workspace As";
            this.mnuSaveWorkspace.UseCompatibleTextRendering = false;
            this.mnuSaveWorkspace.Click += new System.EventHandler(this.mnuSaveWorkspace_Click);
            // 
            // BasketPreviewWatch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.scrollPanel);
            this.Name = "BasketPreviewWatch";
            this.Size = new System.Drawing.Size(701, 364);
            this.scrollPanel.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scrollPanel)).EndInit();
            this.scrollPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrices.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrices)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
