// Stand-in for Telerik UI for WinForms: RadVirtualGrid, a grid that holds no data: it asks for each
// shown cell's value (CellValueNeeded; row -1 is the header) and reports edits (CellValuePushed). It is
// a Windows Forms DataGridView in virtual mode; CellFormatting lets a handler colour each cell.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public delegate void VirtualGridCellValueNeededEventHandler(object sender, VirtualGridCellValueNeededEventArgs e);
    public delegate void VirtualGridCellValuePushedEventHandler(object sender, VirtualGridCellValuePushedEventArgs e);
    public delegate void VirtualGridCellElementEventHandler(object sender, VirtualGridCellElementEventArgs e);
    public delegate void VirtualGridCreateCellEventHandler(object sender, VirtualGridCreateCellEventArgs e);
    public delegate void VirtualGridEditorRequiredEventHandler(object sender, VirtualGridEditorRequiredEventArgs e);
    public delegate void VirtualGridQueryHasChildRowsEventHandler(object sender, VirtualGridQueryHasChildRowsEventArgs e);
    public delegate void VirtualGridRowExpandingEventHandler(object sender, VirtualGridRowExpandingEventArgs e);
    public delegate void VirtualGridEventHandler(object sender, VirtualGridEventArgs e);
    public delegate void VirtualGridViewInfoPropertyChangedEventHandler(object sender, VirtualGridViewInfoPropertyChangedEventArgs e);

    public class VirtualGridEventArgs : EventArgs
    {
        public VirtualGridEventArgs(VirtualGridViewInfo viewInfo) { ViewInfo = viewInfo; }
        public VirtualGridViewInfo ViewInfo { get; }
    }

    public class VirtualGridCellValueNeededEventArgs : VirtualGridEventArgs
    {
        public VirtualGridCellValueNeededEventArgs(int rowIndex, int columnIndex, VirtualGridViewInfo viewInfo) : base(viewInfo) { RowIndex = rowIndex; ColumnIndex = columnIndex; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public object Value { get; set; }
        public string FieldName { get; set; }
    }

    public class VirtualGridCellValuePushedEventArgs : VirtualGridEventArgs
    {
        public VirtualGridCellValuePushedEventArgs(int rowIndex, int columnIndex, object value, VirtualGridViewInfo viewInfo) : base(viewInfo) { RowIndex = rowIndex; ColumnIndex = columnIndex; Value = value; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public object Value { get; }
    }

    public class VirtualGridCellElementEventArgs : VirtualGridEventArgs
    {
        public VirtualGridCellElementEventArgs(VirtualGridCellElement cell, VirtualGridViewInfo viewInfo) : base(viewInfo) { CellElement = cell; }
        public VirtualGridCellElement CellElement { get; }
    }

    public class VirtualGridCreateCellEventArgs : VirtualGridEventArgs
    {
        public VirtualGridCreateCellEventArgs(int rowIndex, int columnIndex, VirtualGridViewInfo viewInfo) : base(viewInfo) { RowIndex = rowIndex; ColumnIndex = columnIndex; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public VirtualGridCellElement CellElement { get; set; }
    }

    public class VirtualGridEditorRequiredEventArgs : VirtualGridEventArgs
    {
        public VirtualGridEditorRequiredEventArgs(int rowIndex, int columnIndex, VirtualGridViewInfo viewInfo) : base(viewInfo) { RowIndex = rowIndex; ColumnIndex = columnIndex; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public IInputEditor Editor { get; set; }
    }

    public class VirtualGridQueryHasChildRowsEventArgs : VirtualGridEventArgs
    {
        public VirtualGridQueryHasChildRowsEventArgs(int rowIndex, VirtualGridViewInfo viewInfo) : base(viewInfo) { RowIndex = rowIndex; }
        public int RowIndex { get; }
        public bool HasChildRows { get; set; }
    }

    public class VirtualGridRowExpandingEventArgs : CancelEventArgs
    {
        public VirtualGridRowExpandingEventArgs(VirtualGridViewInfo childViewInfo) { ChildViewInfo = childViewInfo; }
        public VirtualGridViewInfo ChildViewInfo { get; }
    }

    public class VirtualGridViewInfoPropertyChangedEventArgs : EventArgs
    {
    }

    /// <summary>The element of one virtual grid cell; a formatting handler sets its look.</summary>
    public class VirtualGridCellElement : LightVisualElement
    {
        public int RowIndex { get; internal set; }
        public int ColumnIndex { get; internal set; }
        public object Value { get; set; }
        public VirtualGridViewInfo ViewInfo { get; internal set; }
        public BorderDrawModes BorderDrawMode { get; set; }
    }


    /// <summary>The rows and columns of one level of a virtual grid (the master or a child).</summary>
    public class VirtualGridViewInfo
    {
        private int _rows;
        private int _columns;
        private readonly Dictionary<int, VirtualGridViewInfo> _children = new Dictionary<int, VirtualGridViewInfo>();
        private readonly HashSet<int> _expanded = new HashSet<int>();
        internal RadVirtualGrid Grid;

        public VirtualGridViewInfo(RadVirtualGrid grid, int parentRowIndex, VirtualGridViewInfo parent)
        {
            Grid = grid;
            ParentRowIndex = parentRowIndex;
            ParentViewInfo = parent;
            FilterDescriptors.CollectionChanged += (s, e) => Grid?.RaiseFilterChanged(this);
        }

        public int RowCount { get => _rows; set { _rows = Math.Max(0, value); Changed(); } }
        public int ColumnCount { get => _columns; set { _columns = Math.Max(0, value); Changed(); } }
        public int ParentRowIndex { get; }
        public VirtualGridViewInfo ParentViewInfo { get; }
        public int HierarchyLevel => ParentViewInfo == null ? 0 : ParentViewInfo.HierarchyLevel + 1;
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public VirtualGridAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }
        public bool ShowNewRow { get; set; }
        public bool ShowFilterRow { get; set; }
        public bool AllowEdit { get; set; } = true;
        /// <summary>
        /// AllowDelete through AllowColumnHeaderContextMenu are only stored in this stub and
        /// nothing reads them, while in Telerik each one turns on its user action: deleting rows,
        /// cutting and pasting through the clipboard, resizing rows, sorting by several columns,
        /// and the cell and column header context menus.
        /// </summary>
        public bool AllowDelete { get; set; }
        public bool AllowCut { get; set; }
        public bool AllowPaste { get; set; }
        public bool AllowRowResize { get; set; }
        public bool AllowMultiColumnSorting { get; set; }
        public bool AllowCellContextMenu { get; set; }
        public bool AllowColumnHeaderContextMenu { get; set; }
        public int ExpandedHeight { get; set; } = 200;
        public int MinColumnWidth { get; set; } = 20;
        private readonly Dictionary<int, Type> _dataTypes = new Dictionary<int, Type>();
        public void SetColumnDataType(int columnIndex, Type type) => _dataTypes[columnIndex] = type;
        internal bool IsBool(int columnIndex) => _dataTypes.TryGetValue(columnIndex, out var type) && type == typeof(bool);

        private readonly Dictionary<int, Type> _customColumns = new Dictionary<int, Type>();
        public void RegisterCustomColumn(int columnIndex) => _customColumns[columnIndex] = null;
        public void UnregisterCustomColumn(int columnIndex) => _customColumns.Remove(columnIndex);

        public VirtualGridViewInfo GetChildViewInfo(int rowIndex)
        {
            if (!_children.TryGetValue(rowIndex, out var v)) _children[rowIndex] = v = new VirtualGridViewInfo(Grid, rowIndex, this);
            return v;
        }

        public bool IsRowExpanded(int rowIndex) => _expanded.Contains(rowIndex);

        /// <summary>Opens a row's child rows (RowExpanding may cancel).</summary>
        public void ExpandRow(int rowIndex)
        {
            if (_expanded.Contains(rowIndex)) return;
            var e = new VirtualGridRowExpandingEventArgs(GetChildViewInfo(rowIndex));
            Grid?.RaiseRowExpanding(e);
            if (e.Cancel) return;
            _expanded.Add(rowIndex);
            Grid?.Rebuild();
        }

        public void CollapseRow(int rowIndex)
        {
            if (_expanded.Remove(rowIndex)) Grid?.Rebuild();
        }

        private void Changed()
        {
            Grid?.RaiseViewInfoPropertyChanged();
            Grid?.Rebuild();
        }
    }

    public class RadVirtualGridElement : LightVisualElement
    {
        internal RadVirtualGrid Owner;
        protected virtual void OnCellValueNeeded(VirtualGridCellValueNeededEventArgs args)
        {
            Owner?.RaiseCellValueNeeded(args);
        }
        internal void RaiseCellValueNeeded(VirtualGridCellValueNeededEventArgs args) => OnCellValueNeeded(args);
    }

    public class VirtualGridTableElement : LightVisualElement
    {
        internal RadVirtualGrid Owner;
        public void SynchronizeRows(bool recycle, bool update) => Owner?.Rebuild();
        public void UpdateLayout() => Owner?.Rebuild();
    }

    public class VirtualGridDropDownListEditor : IInputEditor
    {
        public RadDropDownListElement EditorElement { get; } = new RadDropDownListElement();
    }

    /// <summary>
    /// A grid without data of its own: it shows MasterViewInfo.RowCount rows of ColumnCount columns and
    /// asks CellValueNeeded for each value it shows (row -1 gives the column headers). An expanded row
    /// shows under it its child view's header row, then its child rows, each of that view's ColumnCount
    /// columns; a click on a bool cell ticks or clears it.
    /// </summary>
    public class RadVirtualGrid : RadControl
    {
        private readonly VirtualDataGridView _dgv = new VirtualDataGridView();
        private readonly List<(VirtualGridViewInfo info, int row)> _rows = new List<(VirtualGridViewInfo, int)>();
        private bool _building;
        private readonly System.Threading.Thread _thread = System.Threading.Thread.CurrentThread;

        public event VirtualGridCellValueNeededEventHandler CellValueNeeded;
        public event VirtualGridCellValuePushedEventHandler CellValuePushed;
        public event VirtualGridCellElementEventHandler CellFormatting;
        public event VirtualGridCreateCellEventHandler CreateCellElement;
        public event VirtualGridEditorRequiredEventHandler EditorRequired;
        public event VirtualGridQueryHasChildRowsEventHandler QueryHasChildRows;
        public event VirtualGridRowExpandingEventHandler RowExpanding;
        public event VirtualGridEventHandler FilterChanged;
        public event VirtualGridViewInfoPropertyChangedEventHandler ViewInfoPropertyChanged;

        public RadVirtualGrid()
        {
            MasterViewInfo = new VirtualGridViewInfo(this, -1, null);
            VirtualGridElement = CreateElement();
            VirtualGridElement.Owner = this;
            TableElement = new VirtualGridTableElement { Owner = this };
            HostChild(_dgv);
            _dgv.Owner = this;
            Size = new Size(240, 150);
        }

        protected virtual RadVirtualGridElement CreateElement() => new RadVirtualGridElement();

        public RadVirtualGridElement VirtualGridElement { get; }
        public VirtualGridTableElement TableElement { get; }
        public VirtualGridViewInfo MasterViewInfo { get; }
        public int RowCount { get => MasterViewInfo.RowCount; set => MasterViewInfo.RowCount = value; }
        public int ColumnCount { get => MasterViewInfo.ColumnCount; set => MasterViewInfo.ColumnCount = value; }
        /// <summary>
        /// AllowFiltering and UseScrollbarsInHierarchy are only stored in this stub. In Telerik,
        /// AllowFiltering shows a filter row, and UseScrollbarsInHierarchy gives each expanded
        /// child view its own scrollbars.
        /// </summary>
        public bool AllowFiltering { get; set; }
        public bool UseScrollbarsInHierarchy { get; set; }
        public VirtualGridSelectionMode SelectionMode { get => _dgv.SelectionMode == DataGridViewSelectionMode.FullRowSelect ? VirtualGridSelectionMode.FullRowSelect : VirtualGridSelectionMode.CellSelect; set => _dgv.SelectionMode = value == VirtualGridSelectionMode.FullRowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect; }

        internal void RaiseCellValueNeeded(VirtualGridCellValueNeededEventArgs e) => CellValueNeeded?.Invoke(this, e);
        internal void RaiseRowExpanding(VirtualGridRowExpandingEventArgs e) => RowExpanding?.Invoke(this, e);
        internal void RaiseFilterChanged(VirtualGridViewInfo info) { FilterChanged?.Invoke(this, new VirtualGridEventArgs(info)); }
        internal void RaiseViewInfoPropertyChanged() => ViewInfoPropertyChanged?.Invoke(this, new VirtualGridViewInfoPropertyChangedEventArgs());

        /// <summary>Lays out the shown rows again: each master row, then the header and child rows of expanded ones,
        /// in as many columns as the widest shown view has; a view asking Fill shares the grid's width among them,
        /// none under a shown view's MinColumnWidth, and column 0 none under a master row's text where a wider view shows.</summary>
        internal void Rebuild()
        {
            // Another thread rebuilds on the grid's thread, once its handle exists (OnHandleCreated rebuilds then).
            if (!IsHandleCreated && System.Threading.Thread.CurrentThread != _thread) return;
            if (InvokeRequired && IsHandleCreated) { BeginInvoke((Action)Rebuild); return; }
            if (_building) return;
            _building = true;
            try
            {
                _rows.Clear();
                void Add(VirtualGridViewInfo info)
                {
                    for (int r = 0; r < info.RowCount; r++)
                    {
                        _rows.Add((info, r));
                        if (!info.IsRowExpanded(r)) continue;
                        _rows.Add((info.GetChildViewInfo(r), -1));
                        Add(info.GetChildViewInfo(r));
                    }
                }
                Add(MasterViewInfo);
                int columns = _rows.Select(x => x.info.ColumnCount).Concat(new[] { MasterViewInfo.ColumnCount }).Max();
                if (_dgv.ColumnCount != columns)
                {
                    _dgv.RowCount = 0;
                    _dgv.Columns.Clear();
                    for (int c = 0; c < columns; c++) _dgv.Columns.Add(new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable });
                }
                var views = _rows.Select(x => x.info).Concat(new[] { MasterViewInfo }).ToList();
                foreach (DataGridViewColumn column in _dgv.Columns) column.MinimumWidth = views.Max(v => v.MinColumnWidth);
                // Telerik lays a master row in the master view's own columns, across the grid, whatever a child view shows
                // under it; here every row has the widest view's columns, so column 0 keeps the master rows' text whole, as drawn
                // (a cell draws its text 2 px narrower than itself).
                for (int i = 0; i < _rows.Count && columns > MasterViewInfo.ColumnCount; i++)
                {
                    if (_rows[i].info != MasterViewInfo) continue;
                    var drawn = new DataGridViewCellFormattingEventArgs(0, i, Value(i, 0), typeof(string), new DataGridViewCellStyle(_dgv.DefaultCellStyle));
                    Format(drawn);
                    _dgv.Columns[0].MinimumWidth = Math.Max(_dgv.Columns[0].MinimumWidth, TextRenderer.MeasureText(Convert.ToString(drawn.Value), drawn.CellStyle.Font ?? _dgv.Font).Width + 2);
                }
                _dgv.AutoSizeColumnsMode = views.Any(v => v.AutoSizeColumnsMode == VirtualGridAutoSizeColumnsMode.Fill) ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                for (int c = 0; c < columns; c++)
                {
                    var e = new VirtualGridCellValueNeededEventArgs(-1, c, MasterViewInfo);
                    if (c < MasterViewInfo.ColumnCount) VirtualGridElement.RaiseCellValueNeeded(e);
                    _dgv.Columns[c].HeaderText = Convert.ToString(e.Value ?? e.FieldName);
                }
                _dgv.RowCount = 0;
                // Rows need a column to sit in (a grid given its rows before its columns shows none yet).
                if (_rows.Count > 0 && columns > 0) _dgv.RowCount = _rows.Count;
                _dgv.Invalidate();
            }
            finally { _building = false; }
        }

        internal object Value(int row, int column)
        {
            if (row < 0 || row >= _rows.Count || column >= _rows[row].info.ColumnCount) return null;
            var (info, r) = _rows[row];
            var e = new VirtualGridCellValueNeededEventArgs(r, column, info);
            VirtualGridElement.RaiseCellValueNeeded(e);
            return e.Value;
        }

        internal void Push(int row, int column, object value)
        {
            if (row < 0 || row >= _rows.Count) return;
            var (info, r) = _rows[row];
            CellValuePushed?.Invoke(this, new VirtualGridCellValuePushedEventArgs(r, column, value, info));
        }

        internal void Format(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _rows.Count) return;
            var (info, r) = _rows[e.RowIndex];
            if (e.ColumnIndex >= info.ColumnCount) { RadGridView.ThemeRow(this, e.CellStyle); return; }
            var create = new VirtualGridCreateCellEventArgs(r, e.ColumnIndex, info);
            CreateCellElement?.Invoke(this, create);
            var cell = create.CellElement ?? new VirtualGridCellElement();
            cell.RowIndex = r;
            cell.ColumnIndex = e.ColumnIndex;
            cell.ViewInfo = info;
            cell.Value = e.Value;
            cell.Text = Convert.ToString(e.Value);
            CellFormatting?.Invoke(VirtualGridElement, new VirtualGridCellElementEventArgs(cell, info));
            RadGridView.ThemeRow(this, e.CellStyle);
            if (cell.HasLocalValue(RadElement.BackColorProperty) && !cell.BackColor.IsEmpty) e.CellStyle.BackColor = cell.BackColor;
            if (cell.HasLocalValue(RadElement.ForeColorProperty) && !cell.ForeColor.IsEmpty) e.CellStyle.ForeColor = cell.ForeColor;
            if (cell.HasLocalValue(RadElement.FontProperty)) e.CellStyle.Font = cell.Font;
            if (info != MasterViewInfo && e.ColumnIndex == 0) e.CellStyle.Padding = new Padding(16 * info.HierarchyLevel, 0, 0, 0);
            e.CellStyle.Tag = cell.Image != null ? cell : null; // PaintImage draws it
            e.Value = cell.Text;
            e.FormattingApplied = true;
        }

        /// <summary>A cell whose element has an image shows it over the cell's background, in its middle: zoomed into
        /// the cell where the element's ImageLayout is Zoom, else at its own size.</summary>
        internal void PaintImage(DataGridViewCellPaintingEventArgs e)
        {
            if (e.Handled || !(e.CellStyle.Tag is VirtualGridCellElement cell)) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            Rectangle r = Rectangle.Inflate(e.CellBounds, -2, -2);
            float zoom = cell.ImageLayout == ImageLayout.Zoom ? Math.Min((float)r.Width / cell.Image.Width, (float)r.Height / cell.Image.Height) : 1;
            e.Graphics.DrawImage(cell.Image, ElementPainter.Align(r, new Size((int)(cell.Image.Width * zoom), (int)(cell.Image.Height * zoom)), ContentAlignment.MiddleCenter));
            e.Handled = true;
        }

        /// <summary>A row's cells take edits where its view allows them; a child view's header row takes none.</summary>
        internal bool Editable(int row) => row >= 0 && row < _rows.Count && _rows[row].row >= 0 && _rows[row].info.AllowEdit;

        internal void Tick(int row, int column)
        {
            if (row < 0 || row >= _rows.Count || column < 0) return;
            var (info, r) = _rows[row];
            if (r >= 0 && info.IsBool(column)) Push(row, column, !Convert.ToBoolean(Value(row, column)));
        }

        internal void ToggleRow(int row)
        {
            if (row < 0 || row >= _rows.Count) return;
            var (info, r) = _rows[row];
            var q = new VirtualGridQueryHasChildRowsEventArgs(r, info);
            QueryHasChildRows?.Invoke(this, q);
            if (!q.HasChildRows) return;
            if (info.IsRowExpanded(r)) info.CollapseRow(r); else info.ExpandRow(r);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }
    }

    internal class VirtualDataGridView : DataGridView
    {
        internal RadVirtualGrid Owner;

        public VirtualDataGridView()
        {
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            BackgroundColor = SystemColors.Window;
            BorderStyle = BorderStyle.None;
            DoubleBuffered = true;
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e) { base.OnCellValueNeeded(e); e.Value = Owner.Value(e.RowIndex, e.ColumnIndex); }
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e) { base.OnCellValuePushed(e); Owner.Push(e.RowIndex, e.ColumnIndex, e.Value); }
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e) { base.OnCellFormatting(e); Owner.Format(e); }
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) { base.OnCellPainting(e); Owner.PaintImage(e); }
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e) { base.OnCellBeginEdit(e); e.Cancel |= !Owner.Editable(e.RowIndex); }
        protected override void OnCellClick(DataGridViewCellEventArgs e) { base.OnCellClick(e); Owner.Tick(e.RowIndex, e.ColumnIndex); }
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e) { base.OnCellDoubleClick(e); Owner.ToggleRow(e.RowIndex); }
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }
    }
}
