/*
 * Manages relative-strength portfolios and shows their pairwise results in a virtual-mode
 * DataGridView, together with a grouped list of portfolios that can be created, edited, deleted
 * and dragged between groups. The group and portfolio combos choose _selectedRunSelection, and Run
 * sends it through RunCalculations. RunCalculations calls RefreshGrid to build the symbol columns
 * and the empty pair entries of _gridData, then lets the calculator return each pair result
 * through LoadDataIntoGrid. CellValueNeeded derives every visible cell on request from _gridData
 * and _gridSelection, and caches rank orderings until the next RefreshGrid. Portfolio and group
 * edits go through RelativeStrengthManager, which saves them and raises SelectionsUpdated and
 * GroupsRelationsUpdated; the handlers here rebuild the list view and combos from those events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using CustomUi.Components;
using M4.Properties;
using NCalc;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// IGridLoadSupportive is met by the public LoadDataToGrid, which fills the grid from stored
    /// portfolio data instead of a live Run.
    /// </summary>
    public class ctlRelativeStrength : M4Component, IGridLoadSupportive
    {
        /// <summary>
        /// Holds only the background color, which is passed by ref into ConfigureDockWindow so both
        /// dock windows get the same color.
        /// </summary>
        private struct DockWindowStyle
        {
            public Color windowDefaultColor;
        }
        /// <summary>
        /// Compared with the UniqueName of the control passed to GroupsRelationsUpdated, to tell
        /// whether this control started the change.
        /// </summary>
        public string UniqueName;
        private readonly IDataManager _dataManager;
        private readonly frmMain _frmMain;
        /// <summary>
        /// Keyed by FormatSymbolPair(row symbol, column symbol) for every ordered pair, including a
        /// symbol with itself. RefreshGrid creates empty entries, and UpdateSymbolData only
        /// replaces keys that already exist, so results for pairs outside the current selection are
        /// dropped.
        /// </summary>
        private readonly Dictionary<string, RelativeStrengthGridData> _gridData = new Dictionary<string, RelativeStrengthGridData>();
        /// <summary>
        /// Time frame of the last pair result loaded into the grid; the double-click chart builders
        /// reuse it.
        /// </summary>
        private TimeFrame GridDataTimeFrame;
        /// <summary>
        /// Number of fixed designer columns (Category through clmnBorder2). Symbol columns start at
        /// this index, so column 14 maps to symbol index 14 - 12 = 2.
        /// </summary>
        const int DEFAULT_COLUMNS_COUNT = 12;
        const int DECIMAL_PLACES = 5;
        /// <summary>
        /// Descending orderings of the RS and Total column values used for the rank columns. They
        /// stay null until every row has a value, and RefreshGrid clears them so they are rebuilt
        /// for the new data.
        /// </summary>
        List<KeyValuePair<StructuredSymbol, double>> _orderedResultsByRs;
        List<KeyValuePair<StructuredSymbol, double>> _orderedResultsByTotal;
        /// <summary>
        /// Selection shown in the grid now. RunCalculations and the list overload of
        /// LoadDataIntoGrid set it; cell rendering and chart creation read its Symbols, FeedKey,
        /// factors and operator.
        /// </summary>
        private RelativeStrengthSelection _gridSelection;
        /// <summary>
        /// Wrapper of the portfolio selected in lvPortfolios, the target of edit, delete, schedule
        /// and the preview panel.
        /// </summary>
        private ItemWrapper _selectedSelection;
        /// <summary>
        /// Wrapper chosen in cmbPortfolios, the portfolio that Run calculates. It can differ from
        /// _selectedSelection.
        /// </summary>
        private ItemWrapper _selectedRunSelection;
        /// <summary>
        /// Set while a run is in progress so that a second Run click returns at once.
        /// </summary>
        bool _isRefreshing;
        private readonly RadDock _dockPanel;
        private readonly RelativeStrengthCalculator _rsCalculator;
        readonly RelativeStrengthManager _rsManager;
        /// <summary>
        /// The list view group titled "Default". Items from a deleted group are moved into it.
        /// </summary>
        ListViewDataItemGroup _defaultGroup;
        /// <summary>
        /// Pixel offset applied to the structure panel and the portfolio list when the structure
        /// panel expands or collapses.
        /// </summary>
        const int portfolioStructureHeight = 330;

        /// <summary>
        /// Hosts pnlOptions in setupWindow and pnlData in gridWindow, styles the grid, loads the
        /// group relations and portfolios, and subscribes to manager and drag-drop events. The
        /// constructor settings run after InitializeComponent, so they override the designer values
        /// (for example AutoSizeColumnsMode becomes Fill).
        /// </summary>
        public ctlRelativeStrength(IDataManager dataManager, frmMain frmMain, RadDock dockPanel, DockWindow gridWindow, DockWindow setupWindow)
        {
            InitializeComponent();
            // A struct local must be fully assigned before it is passed by ref, and its only field
            // is set on the next line.
            DockWindowStyle windowStyle;
            windowStyle.windowDefaultColor = frmMain.WindowDefaultBackColor;
            Color bgColor = Color.FromArgb(40, 40, 40);
            // Selects the first periodicity item so that RunCalculations can read
            // cmbPeriodicity.SelectedItem.Text without a null item.
            cmbPeriodicity.SelectedIndex = 0;
            _dockPanel = dockPanel;
            setupWindow.Name = "SetupPanel";
            setupWindow.Text = "Setup Panel";
            ConfigureDockWindow(setupWindow, ref windowStyle);

            pnlOptions.AllowAutomaticScrollToControl = false;
            pnlOptions.AutoScroll = true;
            // Using the designed size as the minimum scroll size makes the panel scroll rather
            // than squeeze its controls when the dock window is smaller.
            pnlOptions.AutoScrollMinSize = pnlOptions.Size;
            pnlOptions.BackColor = Color.Transparent;
            setupWindow.Controls.Add(pnlOptions);
            pnlOptions.Dock = DockStyle.Fill;
            frmMain.AddChartsPanel(dockPanel, setupWindow);

            gridWindow.Name = "DataGrid";
            gridWindow.Text = "Portfolio Matrix";
            ConfigureDockWindow(gridWindow, ref windowStyle);
            gridWindow.Controls.Add(pnlData);

            // The designer sets the grid's ScrollBars to None, so pnlData does the scrolling and
            // its AutoScrollMinSize has to track the grid's size.
            dgvResults.SizeChanged += dgvResults_SizeChanged;
            pnlData.Dock = DockStyle.Fill;
            pnlData.AutoScrollMinSize = dgvResults.Size;
            pnlData.AllowAutomaticScrollToControl = false;

            _rsManager = frmMain.RsManager;
            _rsManager.SelectionsUpdated += _rsManager_SelectionsUpdated;
            // The calculator reports progress through progressBar. RunCalculations and the
            // double-click handler reset it in their finally blocks.
            _rsCalculator = new RelativeStrengthCalculator(progressBar, dataManager);
            dgvResults.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgvResults.BackgroundColor = bgColor;
            dgvResults.ColumnHeadersDefaultCellStyle.BackColor = bgColor;
            dgvResults.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvResults.DefaultCellStyle.BackColor = bgColor;
            dgvResults.DefaultCellStyle.SelectionBackColor = Color.FromArgb(60, 60, 60);
            dgvResults.DefaultCellStyle.SelectionForeColor = Color.White;
            dgvResults.DefaultCellStyle.ForeColor = Color.White;
            dgvResults.EnableHeadersVisualStyles = false;
            dgvResults.AutoSize = true;
            dgvResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _dataManager = dataManager;
            _frmMain = frmMain;
            
            // Groups come from the manager before the list is filled, because LoadPortfoliosItems
            // assigns each item to a group by matching its text.
            _rsManager.LoadGroupsRelations();
            if (_rsManager.GroupsRelations != null)
            {
                foreach (var name in _rsManager.GroupsRelations.Keys)
                {
                    // List view groups and cmbGroups items are added in the same key order.
                    lvPortfolios.Groups.Add(new ListViewDataItemGroup(name));
                    cmbGroups.Items.Add(name);
                }

                _defaultGroup = lvPortfolios.Groups.FirstOrDefault(g => g.Text == "Default");
            }
            // Removed again in Dispose, together with SelectionsUpdated.
            _rsManager.GroupsRelationsUpdated += _rsManager_GroupsRelationsUpdated;
            mnuAddGroup.Click += mnuAddGroup_Click;
            mnuDeleteGroup.Click += mnuDeleteGroup_Click;
            mnuEditGroup.Click += mnuEditGroup_Click;
            // These hooks let PreviewDragDrop move portfolios between groups and reorder the
            // groups themselves.
            lvPortfolios.ListViewElement.DragDropService.PreviewDragDrop += DragDropService_PreviewDragDrop;
            lvPortfolios.ListViewElement.DragDropService.Starting += DragDropService_Starting;
            lvPortfolios.ListViewElement.DragDropService.PreviewDragStart += DragDropService_PreviewDragStart;
            LoadPortfoliosItems();
        }

        /// <summary>
        /// Rebuilds cmbGroups from the manager's keys and keeps the previous choice by name. If
        /// that name is gone but the number of groups is unchanged, which is what a rename leaves,
        /// it keeps the old index. Example: groups A, B, C with B at index 1; B is renamed to D, so
        /// "B" is not found, the count is still 3, and index 1 (now D) stays selected. After a
        /// deletion the count changes, catIdx stays -1 and nothing is selected.
        /// </summary>
        void _rsManager_GroupsRelationsUpdated(ctlRelativeStrength obj)
        {
            string prevCategoryName = cmbGroups.SelectedItem?.Text;
            int prevCategoryIndex = cmbGroups.SelectedIndex;
            int prevCategoriesCount = cmbGroups.Items.Count;

            cmbGroups.Items.Clear();
            List<string> categories = _rsManager.GroupsRelations.Keys.ToList();
            foreach (string categoryName in categories)
            {
                cmbGroups.Items.Add(categoryName);
            }

            int catIdx = categories.IndexOf(prevCategoryName);
            if (catIdx < 0 && categories.Count == prevCategoriesCount)
            {
                catIdx = prevCategoryIndex;
            }
            // Changing SelectedIndex can raise cmbGroups_SelectedIndexChanged, which rebuilds the
            // portfolio combo for the chosen group.
            cmbGroups.SelectedIndex = catIdx;
            
            
            // When obj is this control, the list view already holds the change, because the group
            // menu and drag-drop handlers here update it before calling SaveGroupsRelations(this).
            // A full rebuild is done only for changes from elsewhere or when no sender is given.
            if (obj == null || obj.UniqueName != UniqueName)
            {
                if (_rsManager.GroupsRelations != null)
                {
                    lvPortfolios.Groups.Clear();
                    foreach (var name in categories)
                    {
                        lvPortfolios.Groups.Add(new ListViewDataItemGroup(name));
                    }
                    // _defaultGroup has to be looked up again because the groups were recreated.
                    _defaultGroup = lvPortfolios.Groups.FirstOrDefault(g => g.Text == "Default");
                }
                LoadPortfoliosItems();
            }
        }

        /// <summary>
        /// Builds one chart series from the calculator's results for masterSymbol against
        /// slaveSymbols. It returns null when no grid selection exists yet. In RS mode the result
        /// is named "&lt;master&gt;_RS"; otherwise it takes the pair name and the selection's
        /// formula.
        /// </summary>
        private async Task<RelativeStrengthChartData> GetRelativeStrengthChartItem(ManagerSymbol masterSymbol, List<ManagerSymbol> slaveSymbols, RelativeStrengthMode mode, TimeFrame tf, bool calculateAll = false)
        {
            if (_gridSelection == null)
            {
                return null;
            }

            List<RelativeStrengthChartData> data =
                await
                    _rsCalculator.CalculateRelativeStrength(_gridSelection, tf, 5000, masterSymbol, slaveSymbols, null,
                        mode, calculateAll);
            RelativeStrengthChartData firstItem = data.First();
            
            bool isRs = mode == RelativeStrengthMode.RS;
            RelativeStrengthChartData newData;

            newData = new RelativeStrengthChartData()
            {
                SymbolCombo = isRs ? $"{masterSymbol}_RS" : RelativeStrengthManager.FormatSymbolPair(masterSymbol, slaveSymbols.First()),
                TimeFrame = firstItem.TimeFrame,
                Formula = isRs ? null : _gridSelection.Formula,
                Values = new List<RelativeStrengthChartItem>(),
                PriceField = _gridSelection.PriceField
            };

            // Every series is cut to start at the first date of the shortest series. Example:
            // lengths 120 and 100; values in the longer series dated before the shorter one's
            // first date are dropped, and the loops below index every series by the same position
            // i up to minCount.
            int minCount = data.Min(x => x.Values.Count);
            RelativeStrengthChartData minSymbol = data.FirstOrDefault(s => s.Values.Count == minCount);
            DateTime minSymbolMinDate = minSymbol.Values.First().Date;
            foreach (RelativeStrengthChartData chartData in data)
            {
                chartData.Values = chartData.Values.Where(v => v.Date >= minSymbolMinDate).ToList();
            }

            if (isRs)
            {
                // In RS mode each point's SeriesValue is the sum across all pair series at index
                // i. Example: FormulaValues 0.2, -0.1 and 0.4 against three slaves give 0.5. The
                // date comes from the first series.
                for (int i = 0; i < minCount; i++)
                {
                    double value = data.Sum(r => r.Values[i].FormulaValue);
                    newData.Values.Add(new RelativeStrengthChartItem()
                    {
                        Date = firstItem.Values[i].Date,
                        SeriesValue = value,
                        FormulaValue = -987654321d
                    });
                }
            }
            else
            {
                // In the other modes the first series is copied point by point; with calculateAll
                // set, each FormulaValue is taken from the last series' ReverseValue at the same
                // index.
                RelativeStrengthChartData chart = data.Last();
                for (int i = 0; i < minCount; i++)
                {
                    RelativeStrengthChartItem baseItem = firstItem.Values[i];
                    double formulaValue = baseItem.FormulaValue;
                    if (calculateAll)
                    {
                        formulaValue = chart.Values[i].ReverseValue;
                    }
                    newData.Values.Add(new RelativeStrengthChartItem()
                    {
                        Date = baseItem.Date,
                        SeriesValue = baseItem.SeriesValue,
                        FormulaValue = formulaValue
                    });
                }
            }

            return newData;
        }

        /// <summary>
        /// Single-symbol chart in Chart mode over GridDataTimeFrame, used when a diagonal pair cell
        /// is double-clicked.
        /// </summary>
        private async Task<RelativeStrengthChartData> GetRelativeStrengthChartItem(ManagerSymbol symbol)
        {
            if (_gridSelection == null)
            {
                return null;
            }

            List<RelativeStrengthChartData> data =
                await
                    _rsCalculator.CalculateRelativeStrength(_gridSelection, GridDataTimeFrame, 5000, symbol, null, null,
                        RelativeStrengthMode.Chart);
            return data.FirstOrDefault();
        }

        /// <summary>
        /// async void handler that runs the grid calculation for _selectedRunSelection. Calls from
        /// another thread are re-sent to the UI thread through Invoke and then return; an exception
        /// from Invoke is swallowed.
        /// </summary>
        private async void RunCalculations()
        {
            if(InvokeRequired)
            {
                try
                {
                    Invoke(new Action(RunCalculations));
                }
                catch (Exception) { }
                return;
            }

            if (_isRefreshing)
            {
                return;
            }
            try
            {
                // The whole control is disabled during the run. The finally block re-enables it on
                // every path, including when no run selection exists.
                Enabled = false;
                if (_selectedRunSelection != null)
                {
                    _isRefreshing = true;
                    RelativeStrengthSelection gridSelection = _selectedRunSelection.GetWrappedObject<RelativeStrengthSelection>();
                    // The end date is the picker value when the Date radio is checked, otherwise
                    // the current time.
                    gridSelection.EndDate = radioDate.IsChecked ? dtpEndDate.Value : DateTime.Now;
                    _gridSelection = gridSelection;
                    // The grid is rebuilt before the calculation starts so that _gridData already
                    // has a key for every pair the callback will deliver.
                    RefreshGrid(gridSelection.Symbols);
                    ManagerPeriodicity selectedPeriodicity = EnumHelper.GetEnumValueByText<ManagerPeriodicity>(cmbPeriodicity.SelectedItem.Text);
                    // The bar interval comes from the spin editor (1 to 500 in the designer) and
                    // the periodicity from the combo text mapped to ManagerPeriodicity.
                    TimeFrame tf = new TimeFrame((int)spinInterval.Value, selectedPeriodicity);
                    // LoadDataIntoGrid is passed as the callback, so cells fill in as each pair
                    // result arrives rather than only at the end.
                    var data = await _rsCalculator.CalculateRelativeStrength(gridSelection, tf, 0, null, null, null, RelativeStrengthMode.Grid, false, LoadDataIntoGrid);
                    // An empty result list is treated as a history failure, and the calculator's
                    // HistoryError is shown.
                    if (data.Count == 0)
                    {
                        _isRefreshing = false;
                        RadMessageBox.Show("Getting history error: " + _rsCalculator.HistoryError + " - timed out.", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
            finally
            {
                progressBar.Reset();
                _isRefreshing = false;
                Enabled = true;
            }
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            RunCalculations();
        }

        /// <summary>
        /// Resets the grid for a new symbol list. It clears the pair data and rank caches, removes
        /// every column after the 12 fixed ones, adds one column per symbol, creates an empty entry
        /// for each ordered pair, and sets one row per symbol. Any exception is swallowed, leaving
        /// the grid as far as it got.
        /// </summary>
        private void RefreshGrid(List<StructuredSymbol> symbols)
        {
            try
            {
                foreach (string key in new List<string>(_gridData.Keys))
                {
                    _gridData[key] = new RelativeStrengthGridData()
                    {
                        Symbol = key
                    };
                }
                _orderedResultsByRs = null;
                _orderedResultsByTotal = null;

                _gridData.Clear();
                // Setting RowCount to 0 first makes the virtual grid drop its rows before the
                // columns change.
                dgvResults.RowCount = 0;
                dgvResults.Refresh();
                while (dgvResults.Columns.Count > DEFAULT_COLUMNS_COUNT)
                {
                    dgvResults.Columns.RemoveAt(dgvResults.Columns.Count - 1);
                }
                // Each symbol column is named by the full symbol name. For the "IB" feed the
                // header shows only the part before the first underscore, so "AAA_X" shows as
                // "AAA".
                symbols.ForEach(s =>
                {
                    string columnName = s.Name;
                    if (_gridSelection.FeedKey == "IB")
                    {
                        columnName = columnName.Split('_')[0];
                    }
                    dgvResults.Columns.Add(new DataGridViewTextBoxColumn()
                    {
                        Name = s.Name,
                        HeaderText = columnName,
                        DefaultCellStyle = new DataGridViewCellStyle()
                        {
                            ForeColor = Color.White,
                            SelectionForeColor = Color.White
                        },
                        MinimumWidth = 70,
                        Resizable = DataGridViewTriState.True,
                        AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                        Tag = "s"
                    });
                });


                // n symbols give n×n keys, self pairs included. Example: 3 symbols give 9 keys.
                // The All check skips a key already present, which happens when two symbols share
                // a name.
                foreach (StructuredSymbol symbol1 in symbols)
                {
                    foreach (StructuredSymbol symbol2 in symbols)
                    {
                        string key = RelativeStrengthManager.FormatSymbolPair(symbol1.Name, symbol2.Name);


                        if (_gridData.All(rs => rs.Key != key))
                        {
                            _gridData.Add(key, new RelativeStrengthGridData()
                            {
                                Symbol = key
                            });
                        }
                    }
                }
                dgvResults.RowCount = symbols.Count;

                // Called directly so that pnlData's scroll size matches the new column and row
                // count.
                dgvResults_SizeChanged(null, null);
                dgvResults.Refresh();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Loads saved results for a scheduled task without recalculating. It returns null on
        /// success or an error message when the task is of another component type, carries no
        /// RelativeStrengthSelection, or has no stored data. Stored data is read for every symbol
        /// pair at the task's time frame.
        /// </summary>
        public string LoadDataToGrid(ISchedulerDataEvent task)
        {
            string errMsg = null;
            if (task.ComponentType == ComponentType.RelativeStrength)
            {
                RelativeStrengthSelection selection = task.DataObject as RelativeStrengthSelection;
                if (selection != null)
                {
                    List<string> pairs = RelativeStrengthCalculator.GetSymbolsPairs(selection.Symbols);
                    List<RelativeStrengthChartData> portfolioAllData = RelativeStrengthCalculator.LoadRS_PortfoliosData(
                        selection, pairs, task.TimeFrame);
                    if (portfolioAllData != null)
                    {
                        LoadDataIntoGrid(portfolioAllData, selection.Name);
                    }
                    else
                    {
                        errMsg = "There is no data to show.";
                    }
                }
                else
                {
                    errMsg = "There is no data to show, data error.";
                }
            }
            else
            {
                errMsg = "There is no data to show, wrong data type.";
            }
            return errMsg;
        }

        /// <summary>
        /// Stores one pair result. When called off the UI thread it marshals itself through Invoke
        /// and returns, because _gridData and the grid may only be touched on the UI thread.
        /// </summary>
        private void LoadDataIntoGrid(string key, RelativeStrengthChartData data)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<string, RelativeStrengthChartData>(LoadDataIntoGrid), key, data);
                }
                catch (Exception) { }
                return;
            }

            GridDataTimeFrame = data.TimeFrame;
            UpdateSymbolData(key, data);
            // The reverse pair (B against A) is derived from the A-against-B result and stored
            // too, so both mirrored cells fill from a single calculation when GetReverseData
            // returns data.
            RelativeStrengthChartData reverseData = RelativeStrengthCalculator.GetReverseData(data);
            if (reverseData != null)
            {
                UpdateSymbolData(reverseData.SymbolCombo, reverseData);
            }
            // Refresh makes the virtual grid ask for its cell values again through
            // CellValueNeeded.
            dgvResults.Refresh();
        }

        /// <summary>
        /// Only the last point of the series is kept in the grid. An empty series stores null
        /// values, which show as blank cells. Keys not created by RefreshGrid are ignored.
        /// </summary>
        private void UpdateSymbolData(string key, RelativeStrengthChartData data)
        {
            double? formulaValue = null;
            double? reverseValue = null;
            if (data.Values.Count > 0)
            {
                var tmp = data.Values.Last();
                formulaValue = tmp.FormulaValue;
                reverseValue = tmp.ReverseValue;
            }

            if (!_gridData.ContainsKey(key))
            {
                return;
            }

            _gridData[key] = new RelativeStrengthGridData()
            {
                Symbol = data.SymbolCombo,
                FormulaValue = formulaValue,
                ReverseValue = reverseValue
            };
        }

        /// <summary>
        /// Fills the grid for a named portfolio. The matching list view item is selected first,
        /// which also raises lvPortfolios_SelectedItemChanged and refreshes the preview. Its
        /// selection then becomes _gridSelection, the grid is rebuilt for its symbols and every
        /// series is stored. If no item has that name, nothing is loaded.
        /// </summary>
        public void LoadDataIntoGrid(List<RelativeStrengthChartData> data, string selectionName)
        {
            var tmp = lvPortfolios.Items.FirstOrDefault(i => i.Text == selectionName);
            if (tmp != null)
            {
                lvPortfolios.SelectedItem = tmp;
                RelativeStrengthSelection gridSelection = (tmp.Tag as ItemWrapper).GetWrappedObject<RelativeStrengthSelection>();
                _gridSelection = gridSelection;
                if (_gridSelection != null)
                {
                    RefreshGrid(_gridSelection.Symbols);
                    foreach (RelativeStrengthChartData symbolData in data)
                    {
                        LoadDataIntoGrid(symbolData.SymbolCombo, symbolData);
                    }
                }
            }
        }

        #region Grid Methods

        /// <summary>
        /// Keeps the scroll area equal to the grid's preferred size. The constructor and
        /// RefreshGrid also call it directly, with null arguments.
        /// </summary>
        private void dgvResults_SizeChanged(object sender, EventArgs e)
        {
            if (pnlData.AutoScrollMinSize != dgvResults.PreferredSize)
            {
                pnlData.AutoScrollMinSize = dgvResults.PreferredSize;
            }
        }

        /// <summary>
        /// Virtual-mode handler that computes every cell from _gridSelection and _gridData when the
        /// grid asks for it. Any exception, for instance when no selection exists before the first
        /// run, is caught at the end and gives a blank cell.
        /// </summary>
        private void dgvResults_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Zero counts as positive, so 0 shows green.
            Color ValueToColor(double value)
            {
                return value >= 0 ? Color.Green : Color.Red;
            }

            try
            {
                // When the row count no longer matches the current selection, the rows are reset
                // to the right count and this request is left unanswered; the grid asks again for
                // the new rows.
                if (dgvResults.RowCount != _gridSelection.Symbols.Count)
                {
                    dgvResults.RowCount = 0;
                    dgvResults.RowCount = _gridSelection.Symbols.Count;
                    return;
                }
                StructuredSymbol symbol = _gridSelection.Symbols[e.RowIndex];

                // The diagonal symbol cell (row r, column r + 12) is always blank. For the fixed
                // columns, ColumnIndex - 12 is negative and can never equal a row index.
                if ((e.RowIndex == (e.ColumnIndex - DEFAULT_COLUMNS_COUNT)))
                {
                    e.Value = "";
                }
                else if (e.ColumnIndex == clmnSymbol.Index)
                {
                    if (e.RowIndex >= 0 && e.RowIndex < _gridSelection.Symbols.Count)
                    {
                        string columnName = symbol.Name;
                        if (_gridSelection.FeedKey == "IB")
                        {
                            columnName = columnName.Split('_')[0];
                        }
                        e.Value = columnName + " - " + symbol.FullName;
                    }
                }
                else if (e.ColumnIndex == clmnRS.Index)
                {
                    if (_gridData.Count > 0)
                    {
                        DataGridViewCell cell = dgvResults.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        List<RelativeStrengthGridData> items = new List<RelativeStrengthGridData>();
                        foreach (StructuredSymbol slaveSymbol in _gridSelection.Symbols)
                        {
                            if (Equals(slaveSymbol, symbol))
                            {
                                continue;
                            }
                            string rsKey = RelativeStrengthManager.FormatSymbolPair(symbol.Name, slaveSymbol.Name);
                            if (_gridData.ContainsKey(rsKey))
                            {
                                RelativeStrengthGridData reverseData = _gridData[rsKey];
                                if (!reverseData.FormulaValue.HasValue)
                                {
                                    e.Value = "";
                                    cell.Style.BackColor = dgvResults.DefaultCellStyle.BackColor;
                                    return;
                                }
                                items.Add(reverseData);
                            }
                        }
                        if (items.Count > 0)
                        {
                            double? rs = items.Sum(r => r.FormulaValue);
                            if (rs != null)
                            {
                                // A white background marks a cell under the mouse (see
                                // CellMouseEnter), so its color is left unchanged until the mouse
                                // leaves.
                                if (cell.Style.BackColor != Color.White)
                                {
                                    cell.Style.BackColor = ValueToColor(rs.Value);
                                }
                                e.Value = Math.Round(rs.Value, DECIMAL_PLACES);
                            }
                        }
                        else
                        {
                            e.Value = "";
                        }
                    }
                }
                else if (e.ColumnIndex == clmnScore.Index)
                {
                    if (_gridData.Count > 0)
                    {
                        string key = RelativeStrengthManager.FormatSymbolPair(symbol.Name, symbol.Name);
                        if (_gridData.ContainsKey(key))
                        {
                            DataGridViewCell cell = dgvResults.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            if (!_gridData[key].FormulaValue.HasValue)
                            {
                                e.Value = "";
                                cell.Style.BackColor = dgvResults.DefaultCellStyle.BackColor;
                                return;
                            }
                            e.Value = Math.Round(_gridData[key].FormulaValue.Value, DECIMAL_PLACES);
                            cell.Style.BackColor = ValueToColor(_gridData[key].FormulaValue.Value);
                        }
                        else
                        {
                            e.Value = "";
                        }
                    }
                }
                else if (e.ColumnIndex == clmnTotal.Index)
                {
                    if (_gridData.Count > 0)
                    {
                        List<RelativeStrengthGridData> items = new List<RelativeStrengthGridData>();
                        DataGridViewCell cell = dgvResults.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        foreach (StructuredSymbol slaveSymbol in _gridSelection.Symbols)
                        {
                            string key = RelativeStrengthManager.FormatSymbolPair(symbol.Name, slaveSymbol.Name);
                            if (_gridData.ContainsKey(key))
                            {
                                if (!_gridData[key].FormulaValue.HasValue)
                                {
                                    e.Value = "";
                                    cell.Style.BackColor = dgvResults.DefaultCellStyle.BackColor;
                                    return;
                                }
                                items.Add(_gridData[key]);
                            }
                        }
                        if (items.Count > 0)
                        {
                            double? total = items.Sum(r => r.FormulaValue);
                            if (total.HasValue)
                            {
                                e.Value = Math.Round(total.Value, DECIMAL_PLACES);
                                cell.Style.BackColor = ValueToColor(total.Value);
                            }
                        }
                        else
                        {
                            e.Value = "";
                        }
                    }
                }
                else if (e.ColumnIndex == clmnOverallRSRank.Index || e.ColumnIndex == clmnCategoryRSRank.Index)
                {
                    int rank = 0;
                    if (_orderedResultsByRs == null)
                    {
                        Dictionary<StructuredSymbol, double> tmp = new Dictionary<StructuredSymbol, double>();
                        for (int i = 0; i < dgvResults.Rows.Count; i++)
                        {
                            try
                            {
                                DataGridViewCell cell = dgvResults.Rows[i].Cells[clmnRS.Index];
                                if (cell.Value == null || cell.Value.ToString() == "")
                                {
                                    e.Value = "";
                                    return;
                                }
                                // A symbol listed twice makes Add throw; the catch turns that into
                                // an empty cell.
                                tmp.Add(_gridSelection.Symbols[i], Convert.ToDouble(cell.Value));
                            }
                            catch (Exception)
                            {
                                e.Value = "";
                                return;
                            }
                        }
                        _orderedResultsByRs = tmp.OrderByDescending(v => v.Value).ToList();
                    }

                    if (_orderedResultsByRs != null)
                    {
                        // Overall rank is the 1-based position in descending RS order. Example: A
                        // 2.0, B 1.0, C 3.0 give C 1, A 2, B 3.
                        if (e.ColumnIndex == clmnOverallRSRank.Index)
                        {
                            
                            var item = _orderedResultsByRs.FindIndex(k => k.Key == symbol);
                            if (item >= 0)
                                rank = item + 1;
                        }
                        else if (e.ColumnIndex == clmnCategoryRSRank.Index)
                        {
                            // Category rank orders only symbols with the same FullPath. In the
                            // example above, if A and B share a FullPath, A ranks 1 and B ranks 2.
                            rank = _orderedResultsByRs
                                .Where(v => v.Key.FullPath == symbol.FullPath).OrderByDescending(v => v.Value).ToList().
                                FindIndex(k => Equals(k.Key, symbol)) + 1;
                        }
                    }

                    // A rank of 0 means the symbol was not found in the ordering, and the cell
                    // shows blank.
                    e.Value = rank == 0 ? "" : rank.ToString();
                }
                else if (e.ColumnIndex == clmnOverallTotalRank.Index ||
                         e.ColumnIndex == clmnCategoryTotalRank.Index)
                {
                    int rank = 0;
                    if (_orderedResultsByTotal == null)
                    {
                        Dictionary<StructuredSymbol, double> tmp = new Dictionary<StructuredSymbol, double>();
                        for (int i = 0; i < dgvResults.Rows.Count; i++)
                        {
                            try
                            {
                                DataGridViewCell cell = dgvResults.Rows[i].Cells[clmnTotal.Index];
                                if (cell.Value == null || cell.Value.ToString() == "")
                                {
                                    e.Value = "";
                                    return;
                                }
                                tmp.Add(_gridSelection.Symbols[i], Convert.ToDouble(cell.Value));
                            }
                            catch
                            {
                                e.Value = "";
                                return;
                            }
                        }
                        _orderedResultsByTotal = tmp.OrderByDescending(v => v.Value).ToList();
                    }

                    if (_orderedResultsByTotal != null)
                    {
                        if (e.ColumnIndex == clmnOverallTotalRank.Index)
                        {
                            rank = _orderedResultsByTotal.FindIndex(k => k.Key == symbol) + 1;
                        }
                        else if (e.ColumnIndex == clmnCategoryTotalRank.Index)
                        {
                            rank = _orderedResultsByTotal
                                .Where(v => v.Key.FullPath == symbol.FullPath).OrderByDescending(v => v.Value)
                                .ToList().FindIndex(k => Equals(k.Key, symbol)) + 1;
                        }
                    }

                    e.Value = rank == 0 ? "" : rank.ToString();
                }
                else if (e.ColumnIndex == clmnCategory.Index)
                {
                    string[] categories = symbol.Structure.Split('/');
                    if (categories != null && categories.Length > 0)
                    {
                        e.Value = categories[0];
                    }
                }
                else if (e.ColumnIndex == clmnSubCategory.Index)
                {
                    string[] categories = symbol.Structure.Split('/');
                    if (categories != null && categories.Length > 1)
                    {
                        e.Value = categories[1];
                    }
                }
                else if (e.ColumnIndex >= DEFAULT_COLUMNS_COUNT)
                {
                    if (_gridData.Count <= 0)
                        return;
                    
                    var keyToCell = RelativeStrengthManager.FormatSymbolPair(_gridSelection.Symbols[e.RowIndex].Name, _gridSelection.Symbols[e.ColumnIndex - DEFAULT_COLUMNS_COUNT].Name);
                    if(_gridData.ContainsKey(keyToCell))
                    {
                        DataGridViewCell cell = dgvResults.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        if (!_gridData[keyToCell].FormulaValue.HasValue)
                        {
                            e.Value = "";
                            cell.Style.BackColor = dgvResults.DefaultCellStyle.BackColor;
                            return;
                        }
                        e.Value = Math.Round(_gridData[keyToCell].FormulaValue.Value, DECIMAL_PLACES);
                        if (cell.Style.BackColor != Color.White)
                        {
                            cell.Style.BackColor = ValueToColor(_gridData[keyToCell].FormulaValue.Value);
                        }
                    }
                    else
                    {
                        e.Value = "";
                    }
                }
            }
            catch
            {
                e.Value = "";
            }
        }

        /// <summary>
        /// Opens a chart for the clicked cell. The Relative Strength column charts the row symbol
        /// against all other symbols; a symbol column charts the pair's composite formula, or the
        /// single symbol on the diagonal.
        /// </summary>
        private async void dgvResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_gridSelection != null && e.RowIndex >= 0)
            {
                ChartCreateParams param = new ChartCreateParams(_gridSelection.FeedKey, _dockPanel);
                if (e.ColumnIndex == clmnRS.Index)
                {
                    StructuredSymbol masterSymbol = _gridSelection.Symbols[e.RowIndex];
                    List<StructuredSymbol> slaveSymbols = _gridSelection.Symbols.Where(s => !Equals(s, masterSymbol)).ToList();
                    // The output message reads slaveSymbols[0], so a chart is only made when
                    // at least one other symbol is in the portfolio.
                    if (slaveSymbols.Count > 0)
                    {
                        _frmMain.WriteOutput("Creating RS chart: " + masterSymbol.Name + " " + slaveSymbols[0].Name, OutputIcon.Info, OutputType.Messages);
                        try
                        {
                            RelativeStrengthChartData data = await GetRelativeStrengthChartItem(masterSymbol, new List<ManagerSymbol>(slaveSymbols), RelativeStrengthMode.RS, GridDataTimeFrame, false);
                            // The chart is refused if fewer than 9 points have a SeriesValue other
                            // than -987654321.
                            if (data == null || data.Values == null || data.Values.Count == 0 || data.Values.Count(x => x.SeriesValue != -987654321d) < 9)
                            {
                                _frmMain.ShowStatus("An error occured during RS calculation for " + masterSymbol.Name + " " + slaveSymbols[0].Name);
                                return;
                            }

                            _frmMain.CreateNewChart(param, data, 0);
                        }
                        finally
                        {
                            progressBar.Reset();
                        }
                    }
                }
                else if (e.ColumnIndex >= DEFAULT_COLUMNS_COUNT)
                {
                    try
                    {
                        StructuredSymbol slaveSymbol1 = _gridSelection.Symbols[e.RowIndex];
                        StructuredSymbol slaveSymbol2 = _gridSelection.Symbols[e.ColumnIndex - DEFAULT_COLUMNS_COUNT];
                        
                        string formula = $"([{slaveSymbol1.Name}]*{_gridSelection.LeftFactor}){GetMathOperatorString(_gridSelection.MathOperator)}([{slaveSymbol2.Name}]*{_gridSelection.RightFactor})";
                        ManagerSymbol symbol = new ManagerSymbol(formula);

                        _frmMain.WriteOutput("Creating composite chart: " + symbol.Name, OutputIcon.Info, OutputType.Messages);
                        RelativeStrengthChartData data;
                        if (!Equals(slaveSymbol1, slaveSymbol2))
                        {
                            data = await GetRelativeStrengthChartItem(slaveSymbol1, new List<ManagerSymbol>() { slaveSymbol2 }, RelativeStrengthMode.Chart, GridDataTimeFrame);
                        }
                        else
                        {
                            data = await GetRelativeStrengthChartItem(slaveSymbol1);
                        }
                        if (data != null && data.Values != null)
                        {
                            data.Expression = symbol;
                            _frmMain.CreateNewChart(param, data, 0);
                        }
                    }
                    finally
                    {
                        progressBar.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Only the Relative Strength column and the symbol columns get tooltips, the same cells
        /// that respond to double-click.
        /// </summary>
        private void dgvResults_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewCell cell = dgvResults.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (e.ColumnIndex == clmnRS.Index)
                {
                    cell.ToolTipText = "Double Click this cell to display Relative Strength chart";
                }
                else if (e.ColumnIndex >= DEFAULT_COLUMNS_COUNT)
                {
                    cell.ToolTipText = "Double Click this cell to display Composite chart";
                }
            }
        }

        /// <summary>
        /// Hover highlight: the background becomes white and the text takes the cell's old
        /// background color. A green cell with white text shows white with green text.
        /// </summary>
        private void dgvResults_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == clmnRS.Index || (e.ColumnIndex >= DEFAULT_COLUMNS_COUNT))
                {
                    DataGridViewCell cell = dgvResults.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    FormatCell(cell, Color.White, cell.Style.BackColor, Color.White, cell.Style.BackColor);
                }
            }
        }

        /// <summary>
        /// Swaps the two colors back: the current fore color (the old background) becomes the
        /// background again and the white background becomes the text color. The selection colors
        /// return to the grid defaults.
        /// </summary>
        private void dgvResults_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == clmnRS.Index || (e.ColumnIndex >= DEFAULT_COLUMNS_COUNT))
                {
                    DataGridViewCell cell = dgvResults.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    FormatCell(cell, cell.Style.ForeColor, cell.Style.BackColor, dgvResults.DefaultCellStyle.SelectionBackColor, dgvResults.DefaultCellStyle.SelectionForeColor);
                }
            }
        }

        /// <summary>
        /// Argument order is background, foreground, selection background, selection foreground;
        /// the hover handlers depend on it to swap the colors.
        /// </summary>
        private void FormatCell(DataGridViewCell cell, Color back, Color fore, Color selectionBack, Color selectionFore)
        {
            cell.Style.BackColor = back;
            cell.Style.ForeColor = fore;
            cell.Style.SelectionBackColor = selectionBack;
            cell.Style.SelectionForeColor = selectionFore;
        }

        #endregion

        #region Portfolios methods
        /// <summary>
        /// Rebuilds lvPortfolios from the manager's portfolios and selects the previous item again
        /// by name. Entries with blank names are skipped. The icon shows whether a password is set.
        /// A portfolio found in no group is put into the "Default" relation in memory, so a
        /// "Default" key must exist.
        /// </summary>
        private void LoadPortfoliosItems()
        {
            string selectedName = "";
            if (lvPortfolios.SelectedItem != null)
            {
                selectedName = lvPortfolios.SelectedItem.Text;
            }

            lvPortfolios.Items.Clear();
            foreach (var selection in _rsManager.ComponentsByName)
            {
                if (!string.IsNullOrWhiteSpace(selection.Key))
                {
                    var item = new ListViewDataItem
                    {
                        Text = selection.Key,
                        Tag = selection.Value,
                        Image = selection.Value.HasPassword ? Resources.CHECKORANGE_18X18 : Resources.CHECKGREEN_18X18
                    };
                    
                    var group = _rsManager.GroupsRelations.FirstOrDefault(kv => kv.Value.Contains(selection.Key));
                    if (group.Key != null)
                    {
                        item.Group = lvPortfolios.Groups.FirstOrDefault(g => g.Text == group.Key);
                    }
                    else
                    {
                        _rsManager.GroupsRelations["Default"].Add(selection.Key);
                        item.Group = lvPortfolios.Groups.FirstOrDefault(g => g.Text == "Default");
                    }

                    lvPortfolios.Items.Add(item);
                }
            }

            if (!string.IsNullOrWhiteSpace(selectedName))
            {
                var toSelect = lvPortfolios.Items.FirstOrDefault(i => i.Text == selectedName);
                if (toSelect != null)
                {
                    lvPortfolios.SelectedItem = toSelect;
                }
            }
        }

        /// <summary>
        /// A null Result means the dialog was cancelled. A new portfolio is saved with the password
        /// chosen in the dialog.
        /// </summary>
        private void btnAddPortfolio_Click(object sender, EventArgs e)
        {
            frmPorfolioSetup frm = new frmPorfolioSetup(_dataManager, _frmMain);
            frm.ShowDialog();
            if (frm.Result != null)
            {
                SavePortfolioChanges(frm.Result, true, frm.NewPassword);
            }
        }

        /// <summary>
        /// Edits the selected portfolio. Busy portfolios are refused, and a password-protected one
        /// needs its password checked against its stored data first. It saves only when the
        /// portfolio changed or a new password was given.
        /// </summary>
        private void btnEditPortfolio_Click(object sender, EventArgs e)
        {
            if (_selectedSelection != null)
            {
                if (_rsManager.IsComponentBusy(_selectedSelection.Name))
                {
                    RadMessageBox.Show(_rsManager.GetPorfolioBusyString(_selectedSelection.Name), "Info", MessageBoxButtons.OK, RadMessageIcon.Info);
                    return;
                }
                if (_selectedSelection.HasPassword)
                {
                    frmFormulaPassword frmPassword = new frmFormulaPassword();
                    if (frmPassword.ShowDialog().IsOk())
                    {
                        if (!StoreSecurity.CheckPassword(_selectedSelection.SerializedData, frmPassword.Password))
                        {
                            RadMessageBox.Show("Invalid formula password", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                RelativeStrengthSelection currentSelection = _selectedSelection.GetWrappedObject<RelativeStrengthSelection>();
                frmPorfolioSetup frm = new frmPorfolioSetup(_dataManager, _frmMain, currentSelection, _selectedSelection.HasPassword);
                frm.ShowDialog();
                if (frm.Result != null)
                {
                    if (PortfolioHasChanged(frm.Result) || frm.NewPassword != null)
                    {
                        SavePortfolioChanges(frm.Result, false, frm.NewPassword);
                        // SavePortfolioChanges points _selectedSelection at the new wrapper, so
                        // the preview shows the edited values.
                        ReloadPreview();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected portfolio after busy and confirmation checks. Its stored ".dat"
        /// files for every time frame are removed, each failed file deletion is ignored, and the
        /// manager's entry and group membership are dropped and saved. Early returns still run the
        /// finally block, but success is false there, so no message appears.
        /// </summary>
        private void btnDeletePortfolio_Click(object sender, EventArgs e)
        {
            string err = "";
            bool success = false;
            try
            {
                if (_selectedSelection != null)
                {
                    if (_rsManager.IsComponentBusy(_selectedSelection.Name))
                    {
                        RadMessageBox.Show(_rsManager.GetPorfolioBusyString(_selectedSelection.Name), "Info", MessageBoxButtons.OK, RadMessageIcon.Info);
                        return;
                    }
                    
                    if (RadMessageBox.Show("Delete selected Portfolio?", "Confirmation", MessageBoxButtons.OKCancel, RadMessageIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }

                    string dirPath = PathConstants.RS_PortfolioSelectionsPath;
                    RelativeStrengthSelection dataObject = _selectedSelection.GetWrappedObject<RelativeStrengthSelection>();

                    foreach (
                       KeyValuePair<TimeFrame, Dictionary<string, string>> pair in dataObject.DataFilesByTimeFrame)
                    {
                        foreach (KeyValuePair<string, string> kv in pair.Value)
                        {
                            try
                            {
                                File.Delete(Path.Combine(dirPath, kv.Value + ".dat"));
                            }
                            catch (Exception) { }
                        }
                    }
                    
                    string name = _selectedSelection.Name;
                    _rsManager.ComponentsByName.TryRemove(name, out ItemWrapper _);
                    // The group is taken from the selected list view item, so the relation changed
                    // is the one the item is shown under.
                    _rsManager.GroupsRelations[((ListViewDataItem)lvPortfolios.SelectedItem.Group).Text].Remove(name);
                    _rsManager.SaveGroupsRelations(this);
                    _rsManager.SavePortfolios();
                    // The manager raises SelectionsUpdated, and _rsManager_SelectionsUpdated then
                    // removes the item from the list.
                    _rsManager.CallSelectionsUpdated(name, Operations.Delete);
                }

                success = true;
            }
            catch (Exception ex)
            {
                err = ex.ToString();
            }
            finally
            {
                if (string.IsNullOrWhiteSpace(err))
                {
                    if (success)
                    {
                        RadMessageBox.Show("Deleted", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                    }
                }
                else
                {
                    RadMessageBox.Show(err, "Error", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                }
            }
        }
        /// <summary>
        /// A task is added only when a schedule was entered and a portfolio is selected. It records
        /// the component type and the portfolio name.
        /// </summary>
        private void btnSchedule_Click(object sender, EventArgs e)
        {
            frmScheduleSetup frm = new frmScheduleSetup();
            frm.ShowDialog();
            if (frm.Result != null && _selectedSelection != null)
            {
                SchedulerEventInfo eventInfo = new SchedulerEventInfo
                {
                    ComponentType = ComponentType.RelativeStrength,
                    ItemName = _selectedSelection.Name,
                    ScheduleInfo = frm.Result
                };
                _frmMain.AddTaskToScheduler(eventInfo);
            }
        }

        /// <summary>
        /// Stores a new or edited portfolio, encrypts its serialized form, updates the manager and
        /// the group relations, saves both and raises SelectionsUpdated. operation starts as Delete
        /// and means nothing was done; only Add or Edit lead to saving.
        /// </summary>
        private void SavePortfolioChanges(RelativeStrengthSelection currentSelection, bool addNew, string newPassword)
        {
            string err = "";
            bool success = false;
            try
            {
                if (currentSelection != null)
                {
                    Operations operation = Operations.Delete;
                    string prevName = null;

                    var itemWrapper = new ItemWrapper(currentSelection.Name, StoreItemType.PortfolioSystem, currentSelection);

                    byte[] bytes = currentSelection.ProtoSerialize();
                    // With no new password on an edit, the previous SerializedData is passed to
                    // EncryptStoreData in place of a password. A new portfolio or a new password
                    // uses newPassword.
                    itemWrapper.SerializedData = newPassword == null && !addNew && _selectedSelection != null ? StoreSecurity.EncryptStoreData(bytes, _selectedSelection.SerializedData) : StoreSecurity.EncryptStoreData(bytes, newPassword);

                    if (!addNew && _selectedSelection != null)
                    {
                        RelativeStrengthSelection dataObject = _selectedSelection.GetWrappedObject<RelativeStrengthSelection>();
                        prevName = _selectedSelection.Name;
                        // When the definition changed, the stored data files of the old version
                        // are deleted.
                        if (PortfolioHasChanged(currentSelection))
                        {
                            // Remove existing portfolios
                            string dirPath = PathConstants.RS_PortfolioSelectionsPath;
                            foreach (
                                KeyValuePair<TimeFrame, Dictionary<string, string>> pair in
                                    dataObject.DataFilesByTimeFrame)
                            {
                                foreach (KeyValuePair<string, string> kv in pair.Value)
                                {
                                    try
                                    {
                                        File.Delete(Path.Combine(dirPath, kv.Value + ".dat"));
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }

                        // The data file map and the last calculation date are carried over from
                        // the old selection to the edited one.
                        currentSelection.DataFilesByTimeFrame = dataObject.DataFilesByTimeFrame;
                        currentSelection.LastCalculatedDate = dataObject.LastCalculatedDate;
                        // Renames are handled by removing the old name and adding the new one, in
                        // the manager and in the group of the selected list view item; the new
                        // name goes to the end of that group's list.
                        _rsManager.ComponentsByName.TryRemove(prevName, out ItemWrapper _);
                        _rsManager.ComponentsByName.TryAdd(currentSelection.Name, itemWrapper);
                        _rsManager.GroupsRelations[((ListViewDataItem)lvPortfolios.SelectedItem.Group).Text].Remove(prevName);
                        _rsManager.GroupsRelations[((ListViewDataItem)lvPortfolios.SelectedItem.Group).Text].Add(currentSelection.Name);
                        operation = Operations.Edit;
                        _selectedSelection = itemWrapper;
                    }
                    else if (addNew)
                    {
                        _rsManager.ComponentsByName.TryAdd(currentSelection.Name, itemWrapper);
                        // New portfolios always start in the "Default" group.
                        _rsManager.GroupsRelations["Default"].Add(currentSelection.Name);
                        operation = Operations.Add;
                    }
                    if (operation != Operations.Delete)
                    {
                        _rsManager.SaveGroupsRelations(this);
                        _rsManager.SavePortfolios();
                        _rsManager.CallSelectionsUpdated(currentSelection.Name, operation, prevName);
                        success = true;
                    }
                }
            }
            catch (Exception ex)
            {
                err = ex.ToString();
            }
            finally
            {
                if (string.IsNullOrWhiteSpace(err))
                {
                    if (success)
                    {
                        RadMessageBox.Show("Saved", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                    }
                }
                else
                {
                    RadMessageBox.Show(err, "Error", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Returns true when the edited selection differs from the selected one in its equality
        /// check, its symbol list or its name.
        /// </summary>
        private bool PortfolioHasChanged(RelativeStrengthSelection currentSelection)
        {
            RelativeStrengthSelection dataObject = _selectedSelection.GetWrappedObject<RelativeStrengthSelection>();

            return
                currentSelection == null
                || _selectedSelection == null
                || !dataObject.Equals(currentSelection)
                || !currentSelection.SymbolsEquals(dataObject)
                || _selectedSelection.Name != currentSelection.Name;
        }

        /// <summary>
        /// Keeps lvPortfolios in step with manager changes. Add puts a new item into the "Default"
        /// group. Delete removes the item by name. Edit updates the item found by its previous name
        /// in place, so it keeps its group.
        /// </summary>
        private void _rsManager_SelectionsUpdated(string name, Operations operation, string prevName)
        {
            switch (operation)
            {
                case Operations.Add:
                    if (_rsManager.ComponentsByName.ContainsKey(name))
                    {
                        ItemWrapper tmp = _rsManager.ComponentsByName[name];
                        if (tmp != null)
                        {
                            ListViewDataItem item = new ListViewDataItem
                            {
                                Text = tmp.Name,
                                Tag = tmp,
                                Image = tmp.HasPassword ? Resources.CHECKORANGE_18X18 : Resources.CHECKGREEN_18X18
                            };
                            item.Group = lvPortfolios.Groups.FirstOrDefault(g => g.Text == "Default");

                            lvPortfolios.Items.Add(item);
                        }
                    }
                    break;
                case Operations.Delete:
                    ListViewDataItem itemToDelete = lvPortfolios.Items.FirstOrDefault(i => i.Text == name);
                    if (itemToDelete != null)
                    {
                        lvPortfolios.Items.Remove(itemToDelete);
                    }
                    break;
                case Operations.Edit:
                    if (_rsManager.ComponentsByName.ContainsKey(name))
                    {
                        ItemWrapper item = _rsManager.ComponentsByName[name];
                        ListViewDataItem prevItem = lvPortfolios.Items.FirstOrDefault(i => i.Text == prevName);
                        if (prevItem != null)
                        {
                            prevItem.Text = name;
                            prevItem.Tag = item;
                            prevItem.Image = item.HasPassword ? Resources.CHECKORANGE_18X18 : Resources.CHECKGREEN_18X18;

                        }
                    }
                    break;
                default:
                    // Any operation other than Add, Delete or Edit throws.
                    throw new ArgumentOutOfRangeException(nameof(operation), operation, null);
            }
        }

        #region Groups menu

        /// <summary>
        /// Renames a group. The new name is refused if it already exists, and the member list is
        /// moved to it unchanged. The sender's Tag carries the group set in
        /// lvPortfolios_ItemMouseDown.
        /// </summary>
        private void mnuEditGroup_Click(object sender, EventArgs e)
        {
            ListViewDataItemGroup selectedGroup = ((RadElement)sender).Tag as ListViewDataItemGroup;
            if (selectedGroup != null)
            {
                frmInputText frm = new frmInputText();
                string newName = frm.GetText(selectedGroup.Text, "Group Name", "Name");
                if (newName != null && newName != selectedGroup.Text)
                {
                    if (_rsManager.GroupsRelations.ContainsKey(newName))
                    {
                        RadMessageBox.Show("Such group already exists!");
                    }
                    else
                    {
                        List<string> scans = _rsManager.GroupsRelations[selectedGroup.Text];
                        _rsManager.GroupsRelations.Remove(selectedGroup.Text);
                        _rsManager.GroupsRelations.Add(newName, scans);
                        selectedGroup.Text = newName;
                        _rsManager.SaveGroupsRelations(this);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a group. Its portfolios move into "Default", both in the relations (only when
        /// both keys exist) and in the list view.
        /// </summary>
        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            ListViewDataItemGroup selectedGroup = ((RadElement)sender).Tag as ListViewDataItemGroup;
            if (selectedGroup != null)
            {
                if (_rsManager.GroupsRelations.ContainsKey(selectedGroup.Text) && _rsManager.GroupsRelations.ContainsKey("Default"))
                {
                    foreach (var group in _rsManager.GroupsRelations[selectedGroup.Text])
                    {
                        _rsManager.GroupsRelations["Default"].Add(group);
                    }
                    _rsManager.GroupsRelations.Remove(selectedGroup.Text);
                }
                int itemsCount = selectedGroup.Items.Count;
                // Each pass takes Items[0] and runs itemsCount times, which relies on each Group
                // reassignment removing that item from selectedGroup.Items.
                for (int i = 0; i < itemsCount; i++)
                {
                    selectedGroup.Items[0].Group = _defaultGroup;
                }
                lvPortfolios.Groups.Remove(selectedGroup);
                _rsManager.SaveGroupsRelations(this);
            }
        }

        /// <summary>
        /// Adds an empty group to the list view and the relations unless the name already exists. A
        /// null name means the input was cancelled.
        /// </summary>
        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            frmInputText frm = new frmInputText();
            string name = frm.GetText("Group", "Group Name", "Name");
            if (name != null)
            {
                if (_rsManager.GroupsRelations.ContainsKey(name))
                {
                    RadMessageBox.Show("Such group already exists!");
                    return;
                }
                ListViewDataItemGroup group = new ListViewDataItemGroup(name);
                lvPortfolios.Groups.Add(group);
                _rsManager.GroupsRelations.Add(name, new List<string>());
                _rsManager.SaveGroupsRelations(this);
            }
        }

        /// <summary>
        /// Custom drop handling; e.Handled stops the list view's default drop. Dropping a portfolio
        /// moves its name between relation lists. Dropping a group reorders the groups and the
        /// relations.
        /// </summary>
        private void DragDropService_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            if (e.HitTarget == null)
            {
                return;
            }
            e.Handled = true;
            SimpleListViewGroupVisualItem visualGroup = e.DragInstance as SimpleListViewGroupVisualItem;
            ListViewDataItem hitItem = lvPortfolios.ListViewElement.ViewElement.GetItemAt(e.DropLocation);
            if (e.HitTarget is SimpleListViewVisualItem visualItem)
            {
                hitItem = visualItem.Data;
            }
            if (e.DragInstance is SimpleListViewVisualItem visual)
            {
                ListViewDataItem dragItem = visual.Data;
                
                string categoryName = ((ListViewDataItem)dragItem.Group).Text;
                // The target group is the group hit directly, the group of the portfolio hit, or
                // the last group when nothing was hit. Dropping into the item's own group changes
                // nothing.
                if (hitItem != null || lvPortfolios.Groups.LastOrDefault() != null)
                {
                    ListViewDataItemGroup categoryToAdd = hitItem != null ? ((hitItem as ListViewDataItemGroup) ?? hitItem.Group) : lvPortfolios.Groups.LastOrDefault();
                    if (categoryToAdd != null && categoryName != categoryToAdd.Text)
                    {
                        _rsManager.GroupsRelations[categoryName].Remove(dragItem.Text);
                        _rsManager.GroupsRelations[categoryToAdd.Text].Add(dragItem.Text);
                        dragItem.Group = categoryToAdd;
                        _rsManager.SaveGroupsRelations(this);
                    }
                }
            } 
            else if (visualGroup != null)
            {
                ListViewDataItemGroup categoryToMove = lvPortfolios.Groups.FirstOrDefault(g => g.Text == visualGroup.Text);
                ListViewDataItemGroup hitTarget = hitItem != null ? ((hitItem as ListViewDataItemGroup) ?? hitItem.Group) : lvPortfolios.Groups.LastOrDefault();
                if (hitTarget != null && visualGroup.Text != hitTarget.Text && categoryToMove != null)
                {

                    // The index is read before the removal. Example: groups Default, A, B and B
                    // dropped on A give index 1, and the result is Default, B, A. Dropping Default
                    // (index 0) on B gives index 2, and after the removal the result is A, B,
                    // Default.
                    var index = lvPortfolios.Groups.IndexOf(hitTarget);
                    lvPortfolios.Groups.Remove(categoryToMove);
                    lvPortfolios.Groups.Insert(index, categoryToMove);

                    // GroupsRelations is rebuilt in list view order so that the saved order
                    // follows what is shown; keys with no list view group are added after the
                    // others.
                    var orderedDictionary =
                        lvPortfolios.Groups.Where(groupItem => _rsManager.GroupsRelations.ContainsKey(groupItem.Text))
                            .ToDictionary(groupItem => groupItem.Text,
                                groupItem => _rsManager.GroupsRelations[groupItem.Text]);

                    foreach (var key in _rsManager.GroupsRelations.Keys.Where(key => !orderedDictionary.ContainsKey(key)))
                    {
                        orderedDictionary.Add(key, _rsManager.GroupsRelations[key]);
                    }
                    _rsManager.GroupsRelations = orderedDictionary;

                    _rsManager.SaveGroupsRelations(this);
                }
            }

        }

        /// <summary>
        /// Allows dragging to start from a group header; other drag sources keep the list view's
        /// own decision.
        /// </summary>
        private void DragDropService_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            if (e.DragInstance is SimpleListViewGroupVisualItem)
            {
               e.CanStart = true;
            }
        }

        private void DragDropService_Starting(object sender, RadServiceStartingEventArgs e)
        {
        }

        /// <summary>
        /// A right click on the list background shows the menu with only Add Group visible, because
        /// edit and delete are collapsed first.
        /// </summary>
        private void lvPortfolios_MouseClick(object sender, MouseEventArgs e)
        {
            mnuDeleteGroup.Visibility = mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.Button == MouseButtons.Right)
            {
                Point location = MousePosition;
                groupsMenu.Show(location);
            }
        }

        /// <summary>
        /// A right click on a group shows the menu. Edit and delete appear only for groups other
        /// than "Default", and their Tag receives the group for the menu handlers. Right clicks on
        /// portfolio items show nothing.
        /// </summary>
        private void lvPortfolios_ItemMouseDown(object sender, ListViewItemMouseEventArgs e)
        {
            mnuDeleteGroup.Visibility = mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.OriginalEventArgs.Button == MouseButtons.Right)
            {
                Point location = MousePosition;
                if (e.Item is ListViewDataItemGroup)
                {
                    if (e.Item.Text != "Default")
                    {
                        mnuDeleteGroup.Tag = e.Item;
                        mnuEditGroup.Tag = e.Item;
                        mnuDeleteGroup.Visibility = mnuEditGroup.Visibility = ElementVisibility.Visible;
                    }
                    groupsMenu.Show(location);
                }
            }
        }

        #endregion

        /// <summary>
        /// An empty selection sets _selectedSelection to null, and the preview is then left
        /// unchanged.
        /// </summary>
        private void lvPortfolios_SelectedItemChanged(object sender, EventArgs e)
        {
            ItemWrapper newSelection = null;
            if(lvPortfolios.SelectedItem != null)
            {
				newSelection = lvPortfolios.SelectedItem.Tag as ItemWrapper;
            }
            _selectedSelection = newSelection;
            ReloadPreview();
        }

        /// <summary>
        /// Fills the preview panel for _selectedSelection. With LeftFactor 2, Minus and RightFactor
        /// 1 the formula label reads "2*{Symbol1}-1*{Symbol2} (" followed by the price field and
        /// ")". The symbol tree is rebuilt as instrument, then contract, then "name - full name",
        /// from the first two Structure segments. Symbols with a single-segment Structure are left
        /// out.
        /// </summary>
        private void ReloadPreview()
        {
            if (_selectedSelection != null)
            {
                var selection = _selectedSelection.GetWrappedObject<RelativeStrengthSelection>();
                if (selection != null)
                {
                    lblPreviewFormula.Text = selection.LeftFactor + "*{Symbol1}" +
                        GetMathOperatorString(selection.MathOperator) + selection.RightFactor + "*{Symbol2} (" +
                        selection.PriceField + ")";
                    lblPreviewFeed.Text = "Feed - " + selection.FeedKey;
                    lblPreviewIndicator.Text = "Indicator - " + selection.Formula.Name;

                    chbFillGaps.Checked = selection.FillGaps;
                    chbSeekCommonDates.Checked = selection.SeekCommonDates;
                    trvPreviewSymbols.Nodes.Clear();
                    foreach (var symbol in selection.Symbols)
                    {
                        string[] structure = symbol.Structure.Split('/');
                        if (structure.Length > 1)
                        {
                            string instrument = structure[0];
                            string contract = structure[1];
                            for (int i = 0; i < 2; i++)
                            {
                                string name = structure[i];
                                if (i == 0 && !trvPreviewSymbols.Nodes.Contains(name))
                                {
                                    trvPreviewSymbols.Nodes.Add(name);

                                }
                                if (i == 1 && !trvPreviewSymbols.Nodes[instrument].Nodes.Contains(name))
                                {
                                    trvPreviewSymbols.Nodes[instrument].Nodes.Add(name);
                                }
                            }
                            RadTreeNodeCollection contracts = trvPreviewSymbols.Nodes[instrument].Nodes;
                            contracts[contract].Nodes.Add(symbol.Name + " - " + symbol.FullName);

                            if (!trvPreviewSymbols.Nodes[instrument].Expanded)
                            {
                                trvPreviewSymbols.Nodes[instrument].Expand();
                            }
                            if (!contracts[contract].Expanded)
                            {
                                contracts[contract].Expand();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Maps MathOperator to the character used in both the composite formula string and the
        /// preview label; any other value throws.
        /// </summary>
        public static string GetMathOperatorString(MathOperator mOperator)
        {
            switch (mOperator)
            {
                case MathOperator.Plus:
                    return "+";
                case MathOperator.Minus:
                    return "-";
                case MathOperator.Multiple:
                    return "*";
                case MathOperator.Devide:
                    return "/";
                default:
                    throw new ArgumentOutOfRangeException(nameof(mOperator), mOperator, null);
            }
        }

        /// <summary>
        /// When the popup closes with no text, the control's NullText is written back into Text.
        /// </summary>
        public void ddlSetNullText_PopupClosing(object sender, RadPopupClosingEventArgs args)
        {
            RadDropDownList ddl = sender as RadDropDownList;
            if (ddl != null && string.IsNullOrEmpty(ddl.Text))
            {
                ddl.Text = ddl.NullText;
            }
        }
        #endregion

        /// <summary>
        /// SelectionsUpdated and GroupsRelationsUpdated are unsubscribed from the manager here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (_rsManager != null)
                    {
                        _rsManager.SelectionsUpdated -= _rsManager_SelectionsUpdated;
                        _rsManager.GroupsRelationsUpdated -= _rsManager_GroupsRelationsUpdated;
                    }
                }
                catch (Exception) { }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Form controls handlers
        /// <summary>
        /// Expanding moves the structure panel up and shrinks the portfolio list by 330 pixels, and
        /// adds the same height to the scroll area. Collapsing below undoes each change, so the two
        /// must stay symmetric.
        /// </summary>
        private void clpPortfolioStructure_Expanded(object sender, EventArgs e)
        {
            clpPortfolioStructure.Top -= portfolioStructureHeight;
            lvPortfolios.Height -= portfolioStructureHeight;
            pnlOptions.AutoScrollMinSize = new Size(pnlOptions.AutoScrollMinSize.Width, pnlOptions.AutoScrollMinSize.Height + portfolioStructureHeight);
        }

        private void clpPortfolioStructure_Collapsed(object sender, EventArgs e)
        {
            clpPortfolioStructure.Top += portfolioStructureHeight;
            lvPortfolios.Height += portfolioStructureHeight;
            pnlOptions.AutoScrollMinSize = new Size(pnlOptions.AutoScrollMinSize.Width, pnlOptions.AutoScrollMinSize.Height - portfolioStructureHeight);
        }

        private void cmbGroups_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            RefreshPortfoliosCombobox();
        }
        /// <summary>
        /// Lists the portfolios of the chosen group that exist in the manager, each tagged with its
        /// wrapper. The previous choice is kept by name, or by index when the count is unchanged,
        /// as in _rsManager_GroupsRelationsUpdated.
        /// </summary>
        private void RefreshPortfoliosCombobox()
        {
            if (cmbGroups.SelectedItem != null)
            {
                string categoryName = cmbGroups.SelectedItem.Text;
                if (!string.IsNullOrWhiteSpace(categoryName))
                {
                    string prevPortfolioName = cmbPortfolios.SelectedItem?.Text;
                    int prevPortfolioIndex = cmbPortfolios.SelectedIndex;
                    int prevPortfoliosCount = cmbPortfolios.Items.Count;

                    cmbPortfolios.Items.Clear();
                    List<string> portfolios = _rsManager.GroupsRelations[categoryName].ToList();
                    foreach (var portfolioName in portfolios)
                    {
                        if (_rsManager.ComponentsByName.ContainsKey(portfolioName))
                        {
                            cmbPortfolios.Items.Add(portfolioName);
                            cmbPortfolios.Items.Last().Tag = _rsManager.ComponentsByName[portfolioName];
                        }
                    }

                    int portfolioIdx = portfolios.IndexOf(prevPortfolioName);
                    if (portfolioIdx < 0 && portfolios.Count == prevPortfoliosCount)
                    {
                        portfolioIdx = prevPortfolioIndex;
                    }
                    cmbPortfolios.SelectedIndex = portfolioIdx;
                }
            }
        }

        private void cmbPortfolios_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // The run selection follows this combo, not the list view selection.
            _selectedRunSelection = cmbPortfolios.SelectedItem?.Tag as ItemWrapper;
        }

        /// <summary>
        /// Sets the shared look of both dock windows: the given background, no auto-scroll, close
        /// on close, only the system menu button and no document buttons.
        /// </summary>
        private static void ConfigureDockWindow(DockWindow window, ref DockWindowStyle style)
        {
            window.BackColor = style.windowDefaultColor;
            window.AutoScroll = false;
            window.CloseAction = DockWindowCloseAction.Close;
            window.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu;
            window.DocumentButtons = DocumentStripButtons.None;
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvResults;
        private Telerik.WinControls.UI.RadScrollablePanel pnlOptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        /// <summary>
        /// Passed to the calculator in the constructor; RunCalculations and the chart handlers
        /// reset it when they finish.
        /// </summary>
        private CutomUI.ctlProgressBar progressBar;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnSubCategory;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnCategoryTotalRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnOverallTotalRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnCategoryRSRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnOverallRSRank;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnRS;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnBorder1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnScore;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmnBorder2;
        /// <summary>
        /// Grouped portfolio list whose group texts must match the keys of the manager's
        /// GroupsRelations.
        /// </summary>
        private Telerik.WinControls.UI.RadListView lvPortfolios;
        private Telerik.WinControls.UI.RadContextMenu groupsMenu;
        private Telerik.WinControls.UI.RadMenuItem mnuAddGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuEditGroup;
        private Telerik.WinControls.UI.RadMenuItem mnuDeleteGroup;
        internal Telerik.WinControls.UI.RadButton btnAddNewPortfolio;
        internal Telerik.WinControls.UI.RadButton btnEditPortfolio;
        internal Telerik.WinControls.UI.RadButton btnDeletePortfolio;
        private Telerik.WinControls.UI.RadCollapsiblePanel clpPortfolioStructure;
        private Telerik.WinControls.UI.RadLabel lblPreviewFormula;
        private Telerik.WinControls.UI.RadTreeView trvPreviewSymbols;
        private Telerik.WinControls.UI.RadLabel lblPreviewIndicator;
        private Telerik.WinControls.UI.RadLabel lblPreviewFeed;
        private Telerik.WinControls.UI.RadCheckBox chbSeekCommonDates;
        private Telerik.WinControls.UI.RadCheckBox chbFillGaps;
        private Telerik.WinControls.UI.RadCheckBox chbSimpleRun;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private Telerik.WinControls.UI.RadPanel pnlRun;
        private Telerik.WinControls.UI.RadDropDownList cmbPortfolios;
        private Telerik.WinControls.UI.RadDropDownList cmbGroups;
        private Telerik.WinControls.UI.RadButton cmdRun;
        private Telerik.WinControls.UI.RadRadioButton radioLatest;
        private Telerik.WinControls.UI.RadDateTimePicker dtpEndDate;
        private Telerik.WinControls.UI.RadRadioButton radioDate;
        private Telerik.WinControls.UI.RadScrollablePanel pnlData;
        internal Telerik.WinControls.UI.RadButton btnSchedule;
        private Telerik.WinControls.UI.RadDropDownList cmbPeriodicity;
        private Telerik.WinControls.UI.RadSpinEditor spinInterval;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The designer adds the twelve fixed grid columns in the order Category through
        /// clmnBorder2, which gives the indices that DEFAULT_COLUMNS_COUNT counts. It sets
        /// VirtualMode on, so cells come from CellValueNeeded, and ScrollBars to None, so pnlData
        /// scrolls the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlRelativeStrength));
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvResults = new System.Windows.Forms.DataGridView();
            this.clmnCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnSubCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnCategoryTotalRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnOverallTotalRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnCategoryRSRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnOverallRSRank = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnRS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnBorder1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmnBorder2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlOptions = new Telerik.WinControls.UI.RadScrollablePanel();
            this.btnSchedule = new Telerik.WinControls.UI.RadButton();
            this.clpPortfolioStructure = new Telerik.WinControls.UI.RadCollapsiblePanel();
            this.chbSeekCommonDates = new Telerik.WinControls.UI.RadCheckBox();
            this.chbFillGaps = new Telerik.WinControls.UI.RadCheckBox();
            this.chbSimpleRun = new Telerik.WinControls.UI.RadCheckBox();
            this.lblPreviewFeed = new Telerik.WinControls.UI.RadLabel();
            this.lblPreviewIndicator = new Telerik.WinControls.UI.RadLabel();
            this.lblPreviewFormula = new Telerik.WinControls.UI.RadLabel();
            this.trvPreviewSymbols = new Telerik.WinControls.UI.RadTreeView();
            this.btnAddNewPortfolio = new Telerik.WinControls.UI.RadButton();
            this.btnEditPortfolio = new Telerik.WinControls.UI.RadButton();
            this.btnDeletePortfolio = new Telerik.WinControls.UI.RadButton();
            this.lvPortfolios = new Telerik.WinControls.UI.RadListView();
            this.pnlRun = new Telerik.WinControls.UI.RadPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmdRun = new Telerik.WinControls.UI.RadButton();
            this.cmbGroups = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbPortfolios = new Telerik.WinControls.UI.RadDropDownList();
            this.spinInterval = new Telerik.WinControls.UI.RadSpinEditor();
            this.cmbPeriodicity = new Telerik.WinControls.UI.RadDropDownList();
            this.radioLatest = new Telerik.WinControls.UI.RadRadioButton();
            this.dtpEndDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radioDate = new Telerik.WinControls.UI.RadRadioButton();
            this.progressBar = new CutomUI.ctlProgressBar();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.groupsMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlData = new Telerik.WinControls.UI.RadScrollablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptions)).BeginInit();
            this.pnlOptions.PanelContainer.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clpPortfolioStructure)).BeginInit();
            this.clpPortfolioStructure.PanelContainer.SuspendLayout();
            this.clpPortfolioStructure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbSeekCommonDates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbFillGaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbSimpleRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPreviewFeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPreviewIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPreviewFormula)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvPreviewSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNewPortfolio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditPortfolio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeletePortfolio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvPortfolios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRun)).BeginInit();
            this.pnlRun.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPortfolios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriodicity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioLatest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEndDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlData)).BeginInit();
            this.pnlData.PanelContainer.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvResults
            // 
            this.dgvResults.AllowUserToAddRows = false;
            this.dgvResults.AllowUserToDeleteRows = false;
            this.dgvResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvResults.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmnCategory,
            this.clmnSubCategory,
            this.clmnSymbol,
            this.clmnCategoryTotalRank,
            this.clmnOverallTotalRank,
            this.clmnTotal,
            this.clmnCategoryRSRank,
            this.clmnOverallRSRank,
            this.clmnRS,
            this.clmnBorder1,
            this.clmnScore,
            this.clmnBorder2});
            this.dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvResults.Location = new System.Drawing.Point(0, 120);
            this.dgvResults.MinimumSize = new System.Drawing.Size(700, 0);
            this.dgvResults.MultiSelect = false;
            this.dgvResults.Name = "dgvResults";
            this.dgvResults.RowHeadersVisible = false;
            this.dgvResults.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResults.Size = new System.Drawing.Size(1179, 319);
            this.dgvResults.TabIndex = 0;
            this.dgvResults.VirtualMode = true;
            this.dgvResults.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResults_CellDoubleClick);
            this.dgvResults.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvResults_CellFormatting);
            this.dgvResults.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResults_CellMouseEnter);
            this.dgvResults.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResults_CellMouseLeave);
            this.dgvResults.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvResults_CellValueNeeded);
            // 
            // clmnCategory
            // 
            this.clmnCategory.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnCategory.HeaderText = "Category Name";
            this.clmnCategory.MinimumWidth = 80;
            this.clmnCategory.Name = "clmnCategory";
            this.clmnCategory.ReadOnly = true;
            this.clmnCategory.Width = 96;
            // 
            // clmnSubCategory
            // 
            this.clmnSubCategory.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnSubCategory.HeaderText = "Subcategory Name";
            this.clmnSubCategory.MinimumWidth = 80;
            this.clmnSubCategory.Name = "clmnSubCategory";
            this.clmnSubCategory.ReadOnly = true;
            this.clmnSubCategory.Width = 113;
            // 
            // clmnSymbol
            // 
            this.clmnSymbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnSymbol.HeaderText = "Symbol";
            this.clmnSymbol.MinimumWidth = 120;
            this.clmnSymbol.Name = "clmnSymbol";
            this.clmnSymbol.Width = 120;
            // 
            // clmnCategoryTotalRank
            // 
            this.clmnCategoryTotalRank.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnCategoryTotalRank.HeaderText = "Category Total Rank";
            this.clmnCategoryTotalRank.MinimumWidth = 50;
            this.clmnCategoryTotalRank.Name = "clmnCategoryTotalRank";
            this.clmnCategoryTotalRank.Width = 96;
            // 
            // clmnOverallTotalRank
            // 
            this.clmnOverallTotalRank.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnOverallTotalRank.HeaderText = "Overall Total Rank";
            this.clmnOverallTotalRank.MinimumWidth = 50;
            this.clmnOverallTotalRank.Name = "clmnOverallTotalRank";
            this.clmnOverallTotalRank.Width = 87;
            // 
            // clmnTotal
            // 
            this.clmnTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnTotal.FillWeight = 149.6341F;
            this.clmnTotal.HeaderText = "Total";
            this.clmnTotal.MinimumWidth = 70;
            this.clmnTotal.Name = "clmnTotal";
            this.clmnTotal.Width = 70;
            // 
            // clmnCategoryRSRank
            // 
            this.clmnCategoryRSRank.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnCategoryRSRank.HeaderText = "Category RS Rank";
            this.clmnCategoryRSRank.MinimumWidth = 50;
            this.clmnCategoryRSRank.Name = "clmnCategoryRSRank";
            this.clmnCategoryRSRank.Width = 87;
            // 
            // clmnOverallRSRank
            // 
            this.clmnOverallRSRank.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnOverallRSRank.HeaderText = "Overall RS Rank";
            this.clmnOverallRSRank.MinimumWidth = 50;
            this.clmnOverallRSRank.Name = "clmnOverallRSRank";
            this.clmnOverallRSRank.Width = 79;
            // 
            // clmnRS
            // 
            this.clmnRS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnRS.FillWeight = 149.6341F;
            this.clmnRS.HeaderText = "Relative Strength";
            this.clmnRS.MinimumWidth = 70;
            this.clmnRS.Name = "clmnRS";
            this.clmnRS.Width = 105;
            // 
            // clmnBorder1
            // 
            this.clmnBorder1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.clmnBorder1.DefaultCellStyle = dataGridViewCellStyle1;
            this.clmnBorder1.FillWeight = 25.71708F;
            this.clmnBorder1.HeaderText = "     ";
            this.clmnBorder1.Name = "clmnBorder1";
            this.clmnBorder1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmnBorder1.Width = 10;
            // 
            // clmnScore
            // 
            this.clmnScore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmnScore.FillWeight = 149.6341F;
            this.clmnScore.HeaderText = "Score";
            this.clmnScore.MinimumWidth = 70;
            this.clmnScore.Name = "clmnScore";
            this.clmnScore.Width = 70;
            // 
            // clmnBorder2
            // 
            this.clmnBorder2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.clmnBorder2.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmnBorder2.FillWeight = 25.38071F;
            this.clmnBorder2.HeaderText = "    ";
            this.clmnBorder2.Name = "clmnBorder2";
            this.clmnBorder2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmnBorder2.Width = 10;
            // 
            // pnlOptions
            // 
            this.pnlOptions.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.pnlOptions.Location = new System.Drawing.Point(3, 3);
            this.pnlOptions.MinimumSize = new System.Drawing.Size(380, 28);
            this.pnlOptions.Name = "pnlOptions";
            // 
            // pnlOptions.PanelContainer
            // 
            this.pnlOptions.PanelContainer.Controls.Add(this.btnSchedule);
            this.pnlOptions.PanelContainer.Controls.Add(this.clpPortfolioStructure);
            this.pnlOptions.PanelContainer.Controls.Add(this.btnAddNewPortfolio);
            this.pnlOptions.PanelContainer.Controls.Add(this.btnEditPortfolio);
            this.pnlOptions.PanelContainer.Controls.Add(this.btnDeletePortfolio);
            this.pnlOptions.PanelContainer.Controls.Add(this.lvPortfolios);
            this.pnlOptions.PanelContainer.Size = new System.Drawing.Size(505, 797);
            this.pnlOptions.RootElement.MinSize = new System.Drawing.Size(380, 28);
            this.pnlOptions.Size = new System.Drawing.Size(507, 799);
            this.pnlOptions.TabIndex = 1;
            this.pnlOptions.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSchedule
            // 
            this.btnSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSchedule.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnSchedule.Image = ((System.Drawing.Image)(resources.GetObject("btnSchedule.Image")));
            this.btnSchedule.Location = new System.Drawing.Point(324, 136);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnSchedule.Size = new System.Drawing.Size(178, 38);
            this.btnSchedule.TabIndex = 29;
            this.btnSchedule.Text = "Task To Scheduler";
            this.btnSchedule.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSchedule.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSchedule.ThemeName = "VisualStudio2012Dark";
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSchedule.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSchedule.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSchedule.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSchedule.GetChildAt(0))).Text = "Task To Scheduler";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnSchedule.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnSchedule.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnSchedule.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnSchedule.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clpPortfolioStructure
            // 
            this.clpPortfolioStructure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clpPortfolioStructure.BackColor = System.Drawing.Color.FromArgb(37, 37, 38);
            this.clpPortfolioStructure.HeaderText = "View Portfolio Structure";
            this.clpPortfolioStructure.Location = new System.Drawing.Point(3, 447);
            this.clpPortfolioStructure.MaximumSize = new System.Drawing.Size(0, 351);
            this.clpPortfolioStructure.MinimumSize = new System.Drawing.Size(315, 0);
            this.clpPortfolioStructure.Name = "clpPortfolioStructure";
            // 
            // clpPortfolioStructure.PanelContainer
            // 
            this.clpPortfolioStructure.PanelContainer.Controls.Add(this.chbSeekCommonDates);
            this.clpPortfolioStructure.PanelContainer.Controls.Add(this.chbFillGaps);
            this.clpPortfolioStructure.PanelContainer.Controls.Add(this.chbSimpleRun);
            this.clpPortfolioStructure.PanelContainer.Controls.Add(this.lblPreviewFeed);
            this.clpPortfolioStructure.PanelContainer.Controls.Add(this.lblPreviewIndicator);
            this.clpPortfolioStructure.PanelContainer.Controls.Add(this.lblPreviewFormula);
            this.clpPortfolioStructure.PanelContainer.Controls.Add(this.trvPreviewSymbols);
            this.clpPortfolioStructure.PanelContainer.Size = new System.Drawing.Size(313, 323);
            this.clpPortfolioStructure.RootElement.MaxSize = new System.Drawing.Size(0, 351);
            this.clpPortfolioStructure.RootElement.MinSize = new System.Drawing.Size(315, 0);
            this.clpPortfolioStructure.Size = new System.Drawing.Size(315, 351);
            this.clpPortfolioStructure.TabIndex = 28;
            this.clpPortfolioStructure.Text = "radCollapsiblePanel1";
            this.clpPortfolioStructure.ThemeName = "VisualStudio2012Dark";
            this.clpPortfolioStructure.Expanded += new System.EventHandler(this.clpPortfolioStructure_Expanded);
            this.clpPortfolioStructure.Collapsed += new System.EventHandler(this.clpPortfolioStructure_Collapsed);
            // 
            // chbSeekCommonDates
            // 
            this.chbSeekCommonDates.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.chbSeekCommonDates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbSeekCommonDates.Location = new System.Drawing.Point(162, 76);
            this.chbSeekCommonDates.Name = "chbSeekCommonDates";
            this.chbSeekCommonDates.ReadOnly = true;
            this.chbSeekCommonDates.Size = new System.Drawing.Size(127, 18);
            this.chbSeekCommonDates.TabIndex = 49;
            this.chbSeekCommonDates.Text = "Seek Common Dates";
            this.chbSeekCommonDates.ThemeName = "VisualStudio2012Dark";
            this.chbSeekCommonDates.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // chbFillGaps
            // 
            this.chbFillGaps.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.chbFillGaps.Location = new System.Drawing.Point(91, 76);
            this.chbFillGaps.Name = "chbFillGaps";
            this.chbFillGaps.ReadOnly = true;
            this.chbFillGaps.Size = new System.Drawing.Size(65, 18);
            this.chbFillGaps.TabIndex = 48;
            this.chbFillGaps.Text = "Fill Gaps";
            this.chbFillGaps.ThemeName = "VisualStudio2012Dark";
            // 
            // chbSimpleRun
            // 
            this.chbSimpleRun.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.chbSimpleRun.Location = new System.Drawing.Point(5, 76);
            this.chbSimpleRun.Name = "chbSimpleRun";
            this.chbSimpleRun.ReadOnly = true;
            this.chbSimpleRun.Size = new System.Drawing.Size(80, 18);
            this.chbSimpleRun.TabIndex = 41;
            this.chbSimpleRun.Text = "Simple Run";
            this.chbSimpleRun.ThemeName = "VisualStudio2012Dark";
            // 
            // lblPreviewFeed
            // 
            this.lblPreviewFeed.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.lblPreviewFeed.Location = new System.Drawing.Point(5, 52);
            this.lblPreviewFeed.Name = "lblPreviewFeed";
            this.lblPreviewFeed.Size = new System.Drawing.Size(30, 18);
            this.lblPreviewFeed.TabIndex = 3;
            this.lblPreviewFeed.Text = "Feed";
            this.lblPreviewFeed.ThemeName = "VisualStudio2012Dark";
            // 
            // lblPreviewIndicator
            // 
            this.lblPreviewIndicator.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.lblPreviewIndicator.Location = new System.Drawing.Point(4, 28);
            this.lblPreviewIndicator.Name = "lblPreviewIndicator";
            this.lblPreviewIndicator.Size = new System.Drawing.Size(50, 18);
            this.lblPreviewIndicator.TabIndex = 2;
            this.lblPreviewIndicator.Text = "Indicator";
            this.lblPreviewIndicator.ThemeName = "VisualStudio2012Dark";
            // 
            // lblPreviewFormula
            // 
            this.lblPreviewFormula.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.lblPreviewFormula.Location = new System.Drawing.Point(3, 4);
            this.lblPreviewFormula.Name = "lblPreviewFormula";
            this.lblPreviewFormula.Size = new System.Drawing.Size(89, 18);
            this.lblPreviewFormula.TabIndex = 1;
            this.lblPreviewFormula.Text = "Formula Preview";
            this.lblPreviewFormula.ThemeName = "VisualStudio2012Dark";
            // 
            // trvPreviewSymbols
            // 
            this.trvPreviewSymbols.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.trvPreviewSymbols.Location = new System.Drawing.Point(0, 100);
            this.trvPreviewSymbols.Name = "trvPreviewSymbols";
            this.trvPreviewSymbols.Size = new System.Drawing.Size(313, 223);
            this.trvPreviewSymbols.SpacingBetweenNodes = -1;
            this.trvPreviewSymbols.TabIndex = 0;
            this.trvPreviewSymbols.Text = "radTreeView1";
            // 
            // btnAddNewPortfolio
            // 
            this.btnAddNewPortfolio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNewPortfolio.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnAddNewPortfolio.Image = ((System.Drawing.Image)(resources.GetObject("btnAddNewPortfolio.Image")));
            this.btnAddNewPortfolio.Location = new System.Drawing.Point(324, 4);
            this.btnAddNewPortfolio.Name = "btnAddNewPortfolio";
            this.btnAddNewPortfolio.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnAddNewPortfolio.Size = new System.Drawing.Size(178, 38);
            this.btnAddNewPortfolio.TabIndex = 25;
            this.btnAddNewPortfolio.Text = "Add New System";
            this.btnAddNewPortfolio.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddNewPortfolio.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddNewPortfolio.ThemeName = "VisualStudio2012Dark";
            this.btnAddNewPortfolio.Click += new System.EventHandler(this.btnAddPortfolio_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewPortfolio.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewPortfolio.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewPortfolio.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewPortfolio.GetChildAt(0))).Text = "Add New System";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAddNewPortfolio.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNewPortfolio.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNewPortfolio.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnAddNewPortfolio.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnEditPortfolio
            // 
            this.btnEditPortfolio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditPortfolio.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnEditPortfolio.Image = ((System.Drawing.Image)(resources.GetObject("btnEditPortfolio.Image")));
            this.btnEditPortfolio.Location = new System.Drawing.Point(324, 48);
            this.btnEditPortfolio.Name = "btnEditPortfolio";
            this.btnEditPortfolio.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnEditPortfolio.Size = new System.Drawing.Size(178, 38);
            this.btnEditPortfolio.TabIndex = 26;
            this.btnEditPortfolio.Text = "Edit System";
            this.btnEditPortfolio.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditPortfolio.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEditPortfolio.ThemeName = "VisualStudio2012Dark";
            this.btnEditPortfolio.Click += new System.EventHandler(this.btnEditPortfolio_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditPortfolio.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditPortfolio.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditPortfolio.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditPortfolio.GetChildAt(0))).Text = "Edit System";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnEditPortfolio.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEditPortfolio.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEditPortfolio.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnEditPortfolio.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDeletePortfolio
            // 
            this.btnDeletePortfolio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeletePortfolio.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.btnDeletePortfolio.Image = ((System.Drawing.Image)(resources.GetObject("btnDeletePortfolio.Image")));
            this.btnDeletePortfolio.Location = new System.Drawing.Point(324, 92);
            this.btnDeletePortfolio.Name = "btnDeletePortfolio";
            this.btnDeletePortfolio.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnDeletePortfolio.Size = new System.Drawing.Size(178, 38);
            this.btnDeletePortfolio.TabIndex = 27;
            this.btnDeletePortfolio.Text = "Delete System";
            this.btnDeletePortfolio.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeletePortfolio.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeletePortfolio.ThemeName = "VisualStudio2012Dark";
            this.btnDeletePortfolio.Click += new System.EventHandler(this.btnDeletePortfolio_Click);
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeletePortfolio.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeletePortfolio.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeletePortfolio.GetChildAt(0))).TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeletePortfolio.GetChildAt(0))).Text = "Delete System";
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnDeletePortfolio.GetChildAt(0))).Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDeletePortfolio.GetChildAt(0).GetChildAt(1).GetChildAt(1))).LineLimit = false;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDeletePortfolio.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Margin = new System.Windows.Forms.Padding(14, 0, 0, 0);
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.btnDeletePortfolio.GetChildAt(0).GetChildAt(1).GetChildAt(1))).Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvPortfolios
            // 
            this.lvPortfolios.AllowDragDrop = true;
            this.lvPortfolios.AllowDrop = true;
            this.lvPortfolios.AllowEdit = false;
            this.lvPortfolios.AllowRemove = false;
            this.lvPortfolios.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPortfolios.EnableCustomGrouping = true;
            this.lvPortfolios.Location = new System.Drawing.Point(3, 4);
            this.lvPortfolios.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lvPortfolios.Name = "lvPortfolios";
            this.lvPortfolios.ShowGroups = true;
            this.lvPortfolios.Size = new System.Drawing.Size(315, 439);
            this.lvPortfolios.TabIndex = 24;
            this.lvPortfolios.Text = "radListView1";
            this.lvPortfolios.ThemeName = "VisualStudio2012Dark";
            this.lvPortfolios.SelectedItemChanged += new System.EventHandler(this.lvPortfolios_SelectedItemChanged);
            this.lvPortfolios.ItemMouseDown += new Telerik.WinControls.UI.ListViewItemMouseEventHandler(this.lvPortfolios_ItemMouseDown);
            this.lvPortfolios.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvPortfolios_MouseClick);
            // 
            // pnlRun
            // 
            this.pnlRun.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.pnlRun.Controls.Add(this.tableLayoutPanel1);
            this.pnlRun.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRun.Location = new System.Drawing.Point(0, 0);
            this.pnlRun.Name = "pnlRun";
            this.pnlRun.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.pnlRun.Size = new System.Drawing.Size(1179, 120);
            this.pnlRun.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cmdRun, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbGroups, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbPortfolios, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.spinInterval, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbPeriodicity, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.radioLatest, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.dtpEndDate, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.radioDate, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1179, 117);
            this.tableLayoutPanel1.TabIndex = 31;
            // 
            // cmdRun
            // 
            this.cmdRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRun.Image = Resources._1_Run;
            this.cmdRun.Location = new System.Drawing.Point(840, 90);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(75, 24);
            this.cmdRun.TabIndex = 4;
            this.cmdRun.Text = "Run";
            this.cmdRun.ThemeName = "VisualStudio2012Dark";
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // cmbGroups
            // 
            this.cmbGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGroups.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbGroups.Location = new System.Drawing.Point(3, 90);
            this.cmbGroups.Name = "cmbGroups";
            this.cmbGroups.Size = new System.Drawing.Size(194, 24);
            this.cmbGroups.TabIndex = 7;
            this.cmbGroups.Text = "Select Group";
            this.cmbGroups.ThemeName = "VisualStudio2012Dark";
            this.cmbGroups.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbGroups_SelectedIndexChanged);
            // 
            // cmbPortfolios
            // 
            this.cmbPortfolios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPortfolios.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbPortfolios.Location = new System.Drawing.Point(203, 90);
            this.cmbPortfolios.Name = "cmbPortfolios";
            this.cmbPortfolios.Size = new System.Drawing.Size(194, 24);
            this.cmbPortfolios.TabIndex = 8;
            this.cmbPortfolios.Text = "Select Portfolio";
            this.cmbPortfolios.ThemeName = "VisualStudio2012Dark";
            this.cmbPortfolios.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbPortfolios_SelectedIndexChanged);
            // 
            // spinInterval
            // 
            this.spinInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spinInterval.Location = new System.Drawing.Point(665, 90);
            this.spinInterval.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.spinInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinInterval.Name = "spinInterval";
            this.spinInterval.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinInterval.Size = new System.Drawing.Size(61, 24);
            this.spinInterval.TabIndex = 30;
            this.spinInterval.TabStop = false;
            this.spinInterval.ThemeName = "VisualStudio2012Dark";
            this.spinInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbPeriodicity
            // 
            this.cmbPeriodicity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPeriodicity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Second";
            radListDataItem2.Text = "Minutely";
            radListDataItem3.Text = "Hourly";
            radListDataItem4.Text = "Daily";
            radListDataItem5.Text = "Weekly";
            this.cmbPeriodicity.Items.Add(radListDataItem1);
            this.cmbPeriodicity.Items.Add(radListDataItem2);
            this.cmbPeriodicity.Items.Add(radListDataItem3);
            this.cmbPeriodicity.Items.Add(radListDataItem4);
            this.cmbPeriodicity.Items.Add(radListDataItem5);
            this.cmbPeriodicity.Location = new System.Drawing.Point(732, 90);
            this.cmbPeriodicity.Name = "cmbPeriodicity";
            this.cmbPeriodicity.NullText = "Periodicity";
            this.cmbPeriodicity.Size = new System.Drawing.Size(102, 24);
            this.cmbPeriodicity.TabIndex = 29;
            this.cmbPeriodicity.ThemeName = "VisualStudio2012Dark";
            // 
            // radioLatest
            // 
            this.radioLatest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioLatest.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioLatest.Location = new System.Drawing.Point(403, 96);
            this.radioLatest.Name = "radioLatest";
            this.radioLatest.Size = new System.Drawing.Size(53, 18);
            this.radioLatest.TabIndex = 6;
            this.radioLatest.Text = "Latest";
            this.radioLatest.ThemeName = "VisualStudio2012Dark";
            this.radioLatest.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEndDate.CustomFormat = "yyyy/MM/dd hh:mm:ss ";
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEndDate.Location = new System.Drawing.Point(515, 90);
            this.dtpEndDate.MinimumSize = new System.Drawing.Size(0, 24);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.dtpEndDate.Size = new System.Drawing.Size(144, 24);
            this.dtpEndDate.TabIndex = 3;
            this.dtpEndDate.TabStop = false;
            this.dtpEndDate.Text = "2016-06-27 12:17:06 ";
            this.dtpEndDate.ThemeName = "VisualStudio2012Dark";
            this.dtpEndDate.Value = new System.DateTime(2016, 6, 27, 12, 17, 6, 431);
            // 
            // radioDate
            // 
            this.radioDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radioDate.Location = new System.Drawing.Point(462, 96);
            this.radioDate.Name = "radioDate";
            this.radioDate.Size = new System.Drawing.Size(47, 18);
            this.radioDate.TabIndex = 5;
            this.radioDate.TabStop = false;
            this.radioDate.Text = "Date";
            this.radioDate.ThemeName = "VisualStudio2012Dark";
            // 
            // progressBar
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.progressBar, 5);
            this.progressBar.DoNotCenter = false;
            this.progressBar.Location = new System.Drawing.Point(3, 3);
            this.progressBar.MinimumSize = new System.Drawing.Size(350, 75);
            this.progressBar.Name = "progressBar";
            this.progressBar.ProgressValue = 0;
            this.progressBar.Size = new System.Drawing.Size(506, 75);
            this.progressBar.TabIndex = 2;
            this.progressBar.Title = "";
            // 
            // groupsMenu
            // 
            this.groupsMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuAddGroup,
            this.mnuEditGroup,
            this.mnuDeleteGroup});
            // 
            // mnuAddGroup
            // 
            this.mnuAddGroup.Image = Resources._4_Add_Group;
            this.mnuAddGroup.Name = "mnuAddGroup";
            this.mnuAddGroup.Text = "Add Group";
            // 
            // mnuEditGroup
            // 
            this.mnuEditGroup.Image = Resources._6_Edit_Group;
            this.mnuEditGroup.Name = "mnuEditGroup";
            this.mnuEditGroup.Text = "Edit Group";
            // 
            // mnuDeleteGroup
            // 
            this.mnuDeleteGroup.Image = Resources._5_Delete_Group;
            this.mnuDeleteGroup.Name = "mnuDeleteGroup";
            this.mnuDeleteGroup.Text = "Delete Group";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.FillWeight = 149.6341F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Total";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 70;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.FillWeight = 149.6341F;
            this.dataGridViewTextBoxColumn2.HeaderText = "RS";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn3.FillWeight = 25.38071F;
            this.dataGridViewTextBoxColumn3.HeaderText = "    ";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 50;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn4.FillWeight = 149.6341F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Score";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 70;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn5.FillWeight = 25.71708F;
            this.dataGridViewTextBoxColumn5.HeaderText = "     ";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 50;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn6.FillWeight = 149.6341F;
            this.dataGridViewTextBoxColumn6.HeaderText = "Overall RS Rank";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn7.FillWeight = 149.6341F;
            this.dataGridViewTextBoxColumn7.HeaderText = "RS";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 70;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn8.FillWeight = 25.71708F;
            this.dataGridViewTextBoxColumn8.HeaderText = "     ";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn8.Width = 50;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn9.FillWeight = 149.6341F;
            this.dataGridViewTextBoxColumn9.HeaderText = "Score";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 70;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn10.FillWeight = 25.38071F;
            this.dataGridViewTextBoxColumn10.HeaderText = "    ";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn10.Width = 10;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn11.FillWeight = 149.6341F;
            this.dataGridViewTextBoxColumn11.HeaderText = "Score";
            this.dataGridViewTextBoxColumn11.MinimumWidth = 70;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.ActiveBorder;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn12.FillWeight = 25.38071F;
            this.dataGridViewTextBoxColumn12.HeaderText = "    ";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn12.Width = 10;
            // 
            // pnlData
            // 
            this.pnlData.Location = new System.Drawing.Point(516, 7);
            this.pnlData.Name = "pnlData";
            // 
            // pnlData.PanelContainer
            // 
            this.pnlData.PanelContainer.Controls.Add(this.dgvResults);
            this.pnlData.PanelContainer.Controls.Add(this.pnlRun);
            this.pnlData.PanelContainer.Size = new System.Drawing.Size(1179, 439);
            this.pnlData.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.pnlData.Size = new System.Drawing.Size(1181, 441);
            this.pnlData.TabIndex = 3;
            this.pnlData.Text = "radScrollablePanel1";
            this.pnlData.ThemeName = "VisualStudio2012Dark";
            // 
            // ctlRelativeStrength
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlOptions);
            this.Name = "ctlRelativeStrength";
            this.Size = new System.Drawing.Size(1700, 827);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
            this.pnlOptions.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptions)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSchedule)).EndInit();
            this.clpPortfolioStructure.PanelContainer.ResumeLayout(false);
            this.clpPortfolioStructure.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clpPortfolioStructure)).EndInit();
            this.clpPortfolioStructure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chbSeekCommonDates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbFillGaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbSimpleRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPreviewFeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPreviewIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPreviewFormula)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvPreviewSymbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNewPortfolio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditPortfolio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeletePortfolio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvPortfolios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRun)).EndInit();
            this.pnlRun.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPortfolios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriodicity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioLatest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioDate)).EndInit();
            this.pnlData.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlData)).EndInit();
            this.pnlData.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
	}
}
