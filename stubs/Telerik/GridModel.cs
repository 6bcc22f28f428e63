// Stand-in for Telerik UI for WinForms: the data side of RadGridView — templates, columns, rows, cells,
// and the sort, filter, group and summary descriptors that decide which rows show and in what order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.Data
{
    /// <summary>A condition on one column: PropertyName Operator Value.</summary>
    public class FilterDescriptor : INotifyPropertyChanged
    {
        public FilterDescriptor() { }
        public FilterDescriptor(string propertyName, FilterOperator filterOperator, object value)
        {
            PropertyName = propertyName;
            Operator = filterOperator;
            Value = value;
        }

        /// <summary>
        /// Setting PropertyName, Operator or Value never raises this event in this stub, unlike
        /// Telerik's FilterDescriptor, which raises PropertyChanged when those properties change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public string PropertyName { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }
        public bool IsFilterEditor { get; set; }

        /// <summary>True where the value read from a row meets the condition.</summary>
        public virtual bool Matches(Func<string, object> read)
        {
            object v = read(PropertyName);
            switch (Operator)
            {
                case FilterOperator.None: return true;
                case FilterOperator.IsNull: return v == null || v is DBNull;
                case FilterOperator.IsNotNull: return !(v == null || v is DBNull);
                case FilterOperator.Contains: return Text(v).IndexOf(Text(Value), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterOperator.NotContains: return Text(v).IndexOf(Text(Value), StringComparison.CurrentCultureIgnoreCase) < 0;
                case FilterOperator.StartsWith: return Text(v).StartsWith(Text(Value), StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.EndsWith: return Text(v).EndsWith(Text(Value), StringComparison.CurrentCultureIgnoreCase);
            }
            int c = CompareValues(v, Value);
            switch (Operator)
            {
                case FilterOperator.IsEqualTo: return c == 0;
                case FilterOperator.IsNotEqualTo: return c != 0;
                case FilterOperator.IsGreaterThan: return c > 0;
                case FilterOperator.IsGreaterThanOrEqualTo: return c >= 0;
                case FilterOperator.IsLessThan: return c < 0;
                case FilterOperator.IsLessThanOrEqualTo: return c <= 0;
            }
            return true;
        }

        private static string Text(object o) => o == null || o is DBNull ? string.Empty : Convert.ToString(o, CultureInfo.CurrentCulture);

        /// <summary>Compares as numbers or dates where both sides read as such, else as text.</summary>
        internal static int CompareValues(object a, object b)
        {
            if ((a == null || a is DBNull) && (b == null || b is DBNull)) return 0;
            if (a == null || a is DBNull) return -1;
            if (b == null || b is DBNull) return 1;
            if (a is DateTime da && b is DateTime db) return da.CompareTo(db);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (IsNumber(a) && decimal.TryParse(Convert.ToString(b), NumberStyles.Any, CultureInfo.CurrentCulture, out decimal nb)) return Convert.ToDecimal(a).CompareTo(nb);
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool IsNumber(object o) => o is int || o is long || o is double || o is float || o is decimal || o is short || o is byte || o is uint || o is ulong;
    }

    /// <summary>Conditions joined by And or Or.</summary>
    public class CompositeFilterDescriptor : FilterDescriptor
    {
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public FilterLogicalOperator LogicalOperator { get; set; }

        public override bool Matches(Func<string, object> read)
        {
            if (FilterDescriptors.Count == 0) return true;
            return LogicalOperator == FilterLogicalOperator.And ? FilterDescriptors.All(f => f.Matches(read)) : FilterDescriptors.Any(f => f.Matches(read));
        }
    }

    public class FilterDescriptorCollection : ObservableCollection<FilterDescriptor>
    {
        public FilterLogicalOperator LogicalOperator { get; set; }
        public void AddRange(params FilterDescriptor[] items) { foreach (var i in items) Add(i); }
    }

    public class SortDescriptor
    {
        public SortDescriptor(string propertyName, ListSortDirection direction) { PropertyName = propertyName; Direction = direction; }
        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
    }

    public class SortDescriptorCollection : ObservableCollection<SortDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction) => Add(new SortDescriptor(propertyName, direction));
    }

    /// <summary>Groups rows by the values of its GroupNames.</summary>
    public class GroupDescriptor
    {
        public GroupDescriptor() { }
        public SortDescriptorCollection GroupNames { get; } = new SortDescriptorCollection();
        public string Format { get; set; }
    }

    public class GroupDescriptorCollection : ObservableCollection<GroupDescriptor>
    {
        /// <summary>Groups by the field named after "Group By" in the expression, with the header format it names.</summary>
        public void Add(GridGroupByExpression expression)
        {
            // Only the first word after the last "Group By" becomes the group field, always
            // ascending, and only the text between the quotes after format is kept; the rest of
            // the expression is ignored. Telerik's GroupDescriptorCollection instead builds the
            // descriptor from the whole group-by part of the expression.
            string e = expression?.Expression ?? string.Empty;
            int i = e.LastIndexOf("Group By", StringComparison.OrdinalIgnoreCase);
            string field = (i >= 0 ? e.Substring(i + 8) : e).Trim().Split(' ')[0];
            var g = new GroupDescriptor();
            g.GroupNames.Add(field, ListSortDirection.Ascending);
            int f = e.IndexOf("format \"", StringComparison.OrdinalIgnoreCase);
            if (f >= 0) g.Format = e.Substring(f + 8).Split('"')[0];
            Add(g);
        }
    }

    /// <summary>A group of items that share a key.</summary>
    public class Group<T> : IEnumerable<T>
    {
        internal readonly List<T> Items = new List<T>();
        internal readonly List<Group<T>> SubGroups = new List<Group<T>>();

        public Group(object key) { Key = key; }
        public object Key { get; }
        public Group<T> Parent { get; internal set; }
        public T this[int index] => Items[index];
        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
    }

    public class GridGroupByExpression
    {
        public GridGroupByExpression(string expression) { Expression = expression; }
        public string Expression { get; set; }
    }
}

namespace Telerik.WinControls.UI
{

    /// <summary>How a template lays out its rows; the table view is the one used.</summary>
    public class TableViewDefinition
    {
        public bool ShowGroupPanel { get; set; }
        public bool ShowHeaderCellButtons { get; set; }
        public bool ShowRowHeaderColumn { get; set; }
        public bool ShowSearchRow { get; set; }
    }

    /// <summary>A column of a grid.</summary>
    public class GridViewColumn : INotifyPropertyChanged
    {
        private string _name = string.Empty;
        private string _header;
        private int _width = 100;
        private bool _visible = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public GridViewColumn() { }
        public GridViewColumn(string fieldName) { _name = fieldName ?? string.Empty; }

        internal GridViewTemplate Owner;

        public string Name { get => _name; set { _name = value ?? string.Empty; Changed(nameof(Name)); } }
        public string HeaderText { get => _header ?? _name; set { _header = value; Changed(nameof(HeaderText)); } }
        public int Width { get => _width; set { _width = Math.Max(MinWidth, value); Changed(nameof(Width)); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool IsVisible { get => _visible; set { _visible = value; Changed(nameof(IsVisible)); } }
        public bool ReadOnly { get; set; }
        public object Tag { get; set; }
        public bool AllowResize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public BestFitColumnMode AutoSizeMode { get; set; }
        public bool IsPinned { get; set; }
        public PinnedColumnPosition PinPosition { get; set; }
        public ContentAlignment HeaderTextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public int Index => Owner == null || !(this is GridViewDataColumn d) ? -1 : Owner.Columns.IndexOf(d);
        public virtual Type DataType { get; set; } = typeof(string);
        public string FieldName { get => _fieldName ?? _name; set { _fieldName = value; if (string.IsNullOrEmpty(_name)) _name = value; Changed(nameof(FieldName)); } }
        private string _fieldName;

        /// <summary>The kind of cell element this column's cells get in the given row.</summary>
        public virtual Type GetCellType(GridViewRowInfo row) => row is GridViewTableHeaderRowInfo ? typeof(GridHeaderCellElement) : typeof(GridDataCellElement);

        protected void Changed(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
            Owner?.ColumnsChanged();
        }
    }

    /// <summary>A column whose cells show the values of the bound FieldName.</summary>
    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn() { }
        public GridViewDataColumn(string fieldName) : base(fieldName) { FieldName = fieldName; }
        public string FormatString { get; set; }
        public object NullValue { get; set; }
        public CultureInfo FormatInfo { get; set; } = CultureInfo.CurrentCulture;
        public bool EnableExpressionEditor { get; set; }
        public bool EnableHeaderCheckBox { get; set; }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn() { }
        public GridViewTextBoxColumn(string fieldName) : base(fieldName) { }
    }

    public class GridViewDecimalColumn : GridViewDataColumn
    {
        public GridViewDecimalColumn() { DataType = typeof(decimal); }
        public GridViewDecimalColumn(string fieldName) : base(fieldName) { DataType = typeof(decimal); }
        public int DecimalPlaces { get; set; } = 2;
        public decimal Minimum { get; set; } = decimal.MinValue;
        public decimal Maximum { get; set; } = decimal.MaxValue;
        public bool ThousandsSeparator { get; set; }
    }

    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
        public GridViewCheckBoxColumn() { DataType = typeof(bool); }
        public GridViewCheckBoxColumn(string fieldName) : base(fieldName) { DataType = typeof(bool); }
        public EditMode EditMode { get; set; } = EditMode.OnEdit;
        public bool ThreeState { get; set; }
        public bool ShouldCheckDataRows { get; set; } = true;
    }

    public class GridViewComboBoxColumn : GridViewDataColumn
    {
        public GridViewComboBoxColumn() { }
        public GridViewComboBoxColumn(string fieldName) : base(fieldName) { }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public RadDropDownStyle DropDownStyle { get; set; } = RadDropDownStyle.DropDownList;
        public AutoCompleteMode AutoCompleteMode { get; set; }

        /// <summary>The text shown for a stored value: the DisplayMember of the matching list entry.</summary>
        public object GetLookupValue(object cellValue)
        {
            IEnumerable list = DataSource is IListSource ls ? ls.GetList() : DataSource as IEnumerable;
            if (list == null || list is string || string.IsNullOrEmpty(DisplayMember)) return cellValue;
            foreach (object o in list)
                if (Equals(RadDropDownList.ReadMember(o, ValueMember), cellValue)) return RadDropDownList.ReadMember(o, DisplayMember);
            return cellValue;
        }
    }

    public class GridViewDateTimeColumn : GridViewDataColumn
    {
        public GridViewDateTimeColumn(string fieldName) : base(fieldName) { DataType = typeof(DateTime); }
        public DateTimePickerFormat Format { get; set; } = DateTimePickerFormat.Short;
        public string CustomFormat { get; set; }
    }

    public class GridViewCommandColumn : GridViewDataColumn
    {
        public GridViewCommandColumn() { }
        public GridViewCommandColumn(string fieldName) : base(fieldName) { }
        public string DefaultText { get; set; }
        public bool UseDefaultText { get; set; }
        public Image Image { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public ImageLayout ImageLayout { get; set; }
    }

    public class GridViewImageColumn : GridViewDataColumn
    {
        public GridViewImageColumn() { DataType = typeof(Image); }
        public GridViewImageColumn(string fieldName) : base(fieldName) { DataType = typeof(Image); }
        public ImageLayout ImageLayout { get; set; }
        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleCenter;
    }

    public class GridViewColorColumn : GridViewDataColumn
    {
        public GridViewColorColumn(string fieldName) : base(fieldName) { DataType = typeof(Color); }
    }

    /// <summary>The columns of a template; a column is also found by its Name.</summary>
    public class GridViewColumnCollection : ObservableCollection<GridViewDataColumn>
    {
        private readonly GridViewTemplate _owner;
        private int _updates;

        internal GridViewColumnCollection(GridViewTemplate owner) { _owner = owner; }

        public GridViewDataColumn this[string name] => this.FirstOrDefault(c => c.Name == name) ?? this.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        public bool Contains(string name) => this.Any(c => c.Name == name);
        public void Remove(string name) { var c = this[name]; if (c != null) Remove(c); }
        public void AddRange(params GridViewDataColumn[] columns) { BeginUpdate(); foreach (var c in columns) Add(c); EndUpdate(); }
        public GridViewDataColumn Add(string name) { var c = new GridViewTextBoxColumn(name); Add(c); return c; }
        public void BeginUpdate() => _updates++;
        public void EndUpdate() { if (_updates > 0 && --_updates == 0) _owner.ColumnsChanged(); }

        protected override void InsertItem(int index, GridViewDataColumn item) { item.Owner = _owner; base.InsertItem(index, item); }
        protected override void SetItem(int index, GridViewDataColumn item) { item.Owner = _owner; base.SetItem(index, item); }
        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            if (_updates == 0) _owner.ColumnsChanged();
        }
    }

    public class GridViewCellStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public bool CustomizeFill { get; set; }
        public bool DrawFill { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public bool CustomizeBorder { get; set; }
        public bool DrawBorder { get; set; }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; }
        public BorderBoxStyle BorderBoxStyle { get; set; }
        public Color BorderLeftColor { get; set; }
        public Color BorderTopColor { get; set; }
        public Color BorderRightColor { get; set; }
        public Color BorderBottomColor { get; set; }
        public float BorderLeftWidth { get; set; }
        public float BorderTopWidth { get; set; }
        public float BorderRightWidth { get; set; }
        public float BorderBottomWidth { get; set; }
        public Color BackColor2 { get; set; }
        public Color BackColor3 { get; set; }
        public Color BackColor4 { get; set; }
        public Color BorderColor2 { get; set; }
        public Color BorderColor3 { get; set; }
        public Color BorderColor4 { get; set; }
        public GradientStyles BorderGradientStyle { get; set; }
        public Color BorderInnerColor { get; set; }
        public Color BorderInnerColor2 { get; set; }
        public Color BorderInnerColor3 { get; set; }
        public Color BorderInnerColor4 { get; set; }
    }

    /// <summary>A cell: the value of one row in one column.</summary>
    public class GridViewCellInfo
    {
        private object _value;
        private GridViewCellStyle _style;

        internal GridViewCellInfo(GridViewRowInfo row, GridViewColumn column)
        {
            RowInfo = row;
            ColumnInfo = column;
        }

        public GridViewRowInfo RowInfo { get; }
        public GridViewColumn ColumnInfo { get; }
        public object Tag { get; set; }
        public GridViewCellStyle Style => _style ?? (_style = new GridViewCellStyle());
        internal bool HasStyle => _style != null;

        /// <summary>
        /// For a bound row, the bound item's property; else the value kept in the cell. A grid in
        /// VirtualMode asks CellValueNeeded for it, as its callers read the cells it shows.
        /// </summary>
        public object Value
        {
            get
            {
                object value = _value;
                if (RowInfo.DataBoundItem != null && ColumnInfo is GridViewDataColumn dc)
                    value = GridViewTemplate.ReadBound(RowInfo.DataBoundItem, dc.FieldName, _value);
                var grid = RowInfo.Owner?.Grid;
                return grid != null ? grid.VirtualValue(RowInfo, ColumnInfo, value) : value;
            }
            set
            {
                object old = Value;
                if (RowInfo.DataBoundItem != null && ColumnInfo is GridViewDataColumn dc && GridViewTemplate.WriteBound(RowInfo.DataBoundItem, dc.FieldName, value)) { }
                else _value = value;
                if (!Equals(old, value)) RowInfo.Owner?.CellChanged(this);
            }
        }
    }

    public class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        private readonly GridViewRowInfo _row;
        private readonly Dictionary<GridViewColumn, GridViewCellInfo> _cells = new Dictionary<GridViewColumn, GridViewCellInfo>();

        internal GridViewCellInfoCollection(GridViewRowInfo row) { _row = row; }

        private IList<GridViewDataColumn> Columns => _row.Owner?.Columns ?? (IList<GridViewDataColumn>)new GridViewDataColumn[0];

        public int Count => Columns.Count;

        public GridViewCellInfo this[int index] => Get(Columns[index]);

        public GridViewCellInfo this[string name]
        {
            get
            {
                var c = Columns.FirstOrDefault(x => x.Name == name) ?? Columns.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (c == null) throw new ArgumentException("There is no column named " + name + ".", nameof(name));
                return Get(c);
            }
        }

        public GridViewCellInfo this[GridViewColumn column] => Get(column);

        internal GridViewCellInfo Get(GridViewColumn c)
        {
            if (!_cells.TryGetValue(c, out var cell)) _cells[c] = cell = new GridViewCellInfo(_row, c);
            return cell;
        }

        public IEnumerator<GridViewCellInfo> GetEnumerator() => Columns.Select(Get).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A row of a grid.</summary>
    public class GridViewRowInfo : INotifyPropertyChanged
    {
        private bool _selected;
        private bool _visible = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public GridViewRowInfo(GridViewTemplate owner)
        {
            Owner = owner;
            Cells = new GridViewCellInfoCollection(this);
        }

        internal GridViewTemplate Owner;

        public GridViewCellInfoCollection Cells { get; }
        public object DataBoundItem { get; internal set; }
        public object Tag { get; set; }
        public int Height { get; set; } = 24;
        public GridViewTemplate ViewTemplate => Owner;
        public GridViewRowInfo Parent { get; internal set; }
        public DataGroup Group { get; internal set; }
        /// <summary>
        /// This collection is always empty in this stub, group rows included; a group's rows sit
        /// only in its Group's items. In Telerik, a group row's ChildRows hold the rows (or
        /// subgroup rows) under it.
        /// </summary>
        public virtual GridViewChildRowCollection ChildRows { get; } = new GridViewChildRowCollection();

        /// <summary>The row's place among its template's rows (-1 when it has none).</summary>
        public int Index => Owner == null ? -1 : Owner.Rows.IndexOf(this);

        public bool IsVisible { get => _visible; set { _visible = value; Owner?.RowsChanged(); } }
        public bool IsSelected
        {
            get => _selected;
            set { if (_selected == value) return; _selected = value; Owner?.Grid?.RowSelectionChanged(this); }
        }

        public void InvalidateRow() => Owner?.Grid?.InvalidateRowInfo(this);
    }

    public class GridViewChildRowCollection : ReadOnlyCollection<GridViewRowInfo>
    {
        public GridViewChildRowCollection() : base(new List<GridViewRowInfo>()) { }
    }

    public class GridViewDataRowInfo : GridViewRowInfo
    {
        internal GridViewDataRowInfo(GridViewTemplate owner) : base(owner) { }
    }

    /// <summary>The header row of a group: its group and the text it shows.</summary>
    public class GridViewGroupRowInfo : GridViewRowInfo
    {
        internal GridViewGroupRowInfo(GridViewTemplate owner, DataGroup group) : base(owner) { Group = group; }
        public string HeaderText { get => Group?.HeaderOverride ?? Convert.ToString(Group?.Header); set { if (Group != null) Group.HeaderOverride = value; } }
        public new DataGroup Group { get => base.Group; private set => base.Group = value; }
        public List<GridViewSummaryRowInfo> BottomSummaryRows { get; } = new List<GridViewSummaryRowInfo>();
    }

    public class GridViewTableHeaderRowInfo : GridViewRowInfo
    {
        public GridViewTableHeaderRowInfo(GridViewInfo viewInfo) : base(viewInfo?.ViewTemplate) { }
    }

    public class GridViewSummaryRowInfo : GridViewRowInfo
    {
        public GridViewSummaryRowInfo(GridViewInfo viewInfo) : base(viewInfo?.ViewTemplate) { }
    }

    /// <summary>A group of rows in a grouped grid.</summary>
    public class DataGroup : Group<GridViewRowInfo>
    {
        private bool _expanded = true;
        internal string HeaderOverride;
        internal string Field, Format;
        internal GridViewTemplate Owner;

        public DataGroup(object key) : base(key) { }

        public new string Header => HeaderOverride ?? Convert.ToString(Key);
        public GridViewGroupRowInfo GroupRow { get; internal set; }
        public bool IsExpanded => _expanded;
        public new GroupCollection Groups => new GroupCollection(SubGroups.Cast<DataGroup>().ToList());

        public void Expand() => Expand(false);
        public void Expand(bool expandChildren)
        {
            _expanded = true;
            if (expandChildren) foreach (DataGroup g in Groups) g.Expand(true);
            Owner?.RowsChanged();
        }

        public void Collapse() => Collapse(false);
        public void Collapse(bool collapseChildren)
        {
            _expanded = false;
            if (collapseChildren) foreach (DataGroup g in Groups) g.Collapse(true);
            Owner?.RowsChanged();
        }

        internal void SetExpanded(bool value) => _expanded = value;
    }

    public class GroupCollection : ReadOnlyCollection<DataGroup>
    {
        internal GroupCollection(IList<DataGroup> list) : base(list) { }
    }

    public enum GridAggregateFunction { None, Sum, Count, Avg, Max, Min, First, Last }

    /// <summary>A figure shown under a column: the sum (or other aggregate) of its values, formatted.</summary>
    public class GridViewSummaryItem
    {
        public GridViewSummaryItem(string name, string formatString, GridAggregateFunction aggregate)
        {
            Name = name;
            FormatString = formatString;
            Aggregate = aggregate;
        }
        public string Name { get; set; }
        public string FormatString { get; set; }
        public GridAggregateFunction Aggregate { get; set; }

        /// <summary>The aggregate of the column's values over the given rows.</summary>
        public object Evaluate(IEnumerable<GridViewRowInfo> rows)
        {
            var values = rows.Select(r => { try { return r.Cells[Name].Value; } catch (ArgumentException) { return null; } }).Where(v => v != null && !(v is DBNull)).ToList();
            decimal Num(object o) { try { return Convert.ToDecimal(o, CultureInfo.CurrentCulture); } catch { return 0; } }
            switch (Aggregate)
            {
                case GridAggregateFunction.Sum: return values.Sum(Num);
                case GridAggregateFunction.Count: return values.Count;
                case GridAggregateFunction.Avg: return values.Count == 0 ? 0 : values.Average(Num);
                case GridAggregateFunction.Max: return values.Count == 0 ? (object)null : values.Max(Num);
                case GridAggregateFunction.Min: return values.Count == 0 ? (object)null : values.Min(Num);
                case GridAggregateFunction.First: return values.FirstOrDefault();
                case GridAggregateFunction.Last: return values.LastOrDefault();
                default: return null;
            }
        }
    }

    public class GridViewSummaryRowItem : Collection<GridViewSummaryItem>
    {
        public GridViewSummaryRowItem() { }
    }

    public class GridViewSummaryRowItemCollection : ObservableCollection<GridViewSummaryRowItem> { }

    public class GridViewRelation
    {
        public GridViewRelation(GridViewTemplate parent, GridViewTemplate child) { ParentTemplate = parent; ChildTemplate = child; }
        public GridViewTemplate ParentTemplate { get; set; }
        public GridViewTemplate ChildTemplate { get; set; }
        public List<string> ParentColumnNames { get; } = new List<string>();
        public List<string> ChildColumnNames { get; } = new List<string>();
    }

    public class GridViewRelationCollection : ObservableCollection<GridViewRelation> { }

    /// <summary>The view of a template's rows.</summary>
    public class GridViewInfo
    {
        public GridViewInfo(GridViewTemplate template) { ViewTemplate = template; }
        public GridViewTemplate ViewTemplate { get; }
    }

    public class GridViewTemplateCollection : ObservableCollection<GridViewTemplate>
    {
        public void AddRange(params GridViewTemplate[] templates) { foreach (var t in templates) Add(t); }
    }

    public delegate void GridViewCollectionChangedEventHandler(object sender, GridViewCollectionChangedEventArgs e);
    public delegate void GridViewCollectionChangingEventHandler(object sender, GridViewCollectionChangingEventArgs e);

    public class GridViewCollectionChangedEventArgs : EventArgs
    {
        public GridViewCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList newItems)
        {
            Action = action;
            NewItems = newItems ?? new object[0];
        }
        public NotifyCollectionChangedAction Action { get; }
        public IList NewItems { get; }
    }

    public class GridViewCollectionChangingEventArgs : CancelEventArgs
    {
        public GridViewCollectionChangingEventArgs(NotifyCollectionChangedAction action, object newValue, object oldValue)
        {
            Action = action;
            NewValue = newValue;
            OldValue = oldValue;
        }
        public NotifyCollectionChangedAction Action { get; }
        public object NewValue { get; }
        public object OldValue { get; }
    }

    /// <summary>The rows of a template. Add(values) makes a row with the values in column order.</summary>
    public class GridViewRowCollection : IList<GridViewRowInfo>, IList
    {
        private readonly List<GridViewRowInfo> _rows = new List<GridViewRowInfo>();
        private readonly GridViewTemplate _owner;
        private int _updates;

        internal GridViewRowCollection(GridViewTemplate owner) { _owner = owner; }

        public GridViewRowInfo this[int index] { get => _rows[index]; set { _rows[index] = value; value.Owner = _owner; Changed(NotifyCollectionChangedAction.Replace, value); } }
        object IList.this[int index] { get => this[index]; set => this[index] = (GridViewRowInfo)value; }
        public int Count => _rows.Count;
        public bool IsReadOnly => false;
        bool IList.IsFixedSize => false;
        object ICollection.SyncRoot => this;
        bool ICollection.IsSynchronized => false;

        public GridViewDataRowInfo Add(params object[] values)
        {
            var row = NewRow();
            var cols = _owner.Columns;
            for (int i = 0; i < values.Length && i < cols.Count; i++) row.Cells.Get(cols[i]).Value = values[i];
            Add(row);
            return row;
        }

        public GridViewDataRowInfo AddNew()
        {
            var row = NewRow();
            Add(row);
            _owner.Grid?.RaiseUserAddedRow(row);
            return row;
        }

        public GridViewDataRowInfo NewRow() => new GridViewDataRowInfo(_owner);

        public void Add(GridViewRowInfo item)
        {
            if (!Changing(NotifyCollectionChangedAction.Add, item)) return;
            item.Owner = _owner;
            _rows.Add(item);
            Changed(NotifyCollectionChangedAction.Add, item);
        }

        public void Insert(int index, GridViewRowInfo item)
        {
            if (!Changing(NotifyCollectionChangedAction.Add, item)) return;
            item.Owner = _owner;
            _rows.Insert(Math.Min(index, _rows.Count), item);
            Changed(NotifyCollectionChangedAction.Add, item);
        }

        public bool Remove(GridViewRowInfo item)
        {
            if (!_rows.Contains(item) || !Changing(NotifyCollectionChangedAction.Remove, item)) return false;
            _rows.Remove(item);
            Changed(NotifyCollectionChangedAction.Remove, item);
            return true;
        }

        public void RemoveAt(int index) => Remove(_rows[index]);

        public void Clear()
        {
            if (!Changing(NotifyCollectionChangedAction.Reset, null)) return;
            _rows.Clear();
            Changed(NotifyCollectionChangedAction.Reset, null);
        }

        public void Move(int oldIndex, int newIndex)
        {
            var r = _rows[oldIndex];
            _rows.RemoveAt(oldIndex);
            _rows.Insert(Math.Min(newIndex, _rows.Count), r);
            Changed(NotifyCollectionChangedAction.Move, r);
        }

        public void BeginUpdate() => _updates++;
        public void EndUpdate() { if (_updates > 0 && --_updates == 0) _owner.RowsChanged(); }

        public bool Contains(GridViewRowInfo item) => _rows.Contains(item);
        public int IndexOf(GridViewRowInfo item) => _rows.IndexOf(item);
        public void CopyTo(GridViewRowInfo[] array, int index) => _rows.CopyTo(array, index);
        public IEnumerator<GridViewRowInfo> GetEnumerator() => _rows.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        int IList.Add(object value) { Add((GridViewRowInfo)value); return Count - 1; }
        bool IList.Contains(object value) => value is GridViewRowInfo r && Contains(r);
        int IList.IndexOf(object value) => value is GridViewRowInfo r ? IndexOf(r) : -1;
        void IList.Insert(int index, object value) => Insert(index, (GridViewRowInfo)value);
        void IList.Remove(object value) { if (value is GridViewRowInfo r) Remove(r); }
        void ICollection.CopyTo(Array array, int index) => ((ICollection)_rows).CopyTo(array, index);

        internal void SetRows(IEnumerable<GridViewRowInfo> rows)
        {
            _rows.Clear();
            foreach (var r in rows) { r.Owner = _owner; _rows.Add(r); }
            Changed(NotifyCollectionChangedAction.Reset, null);
        }

        private bool Changing(NotifyCollectionChangedAction action, object item)
        {
            var e = new GridViewCollectionChangingEventArgs(action, item, null);
            _owner.Grid?.RaiseRowsChanging(e);
            return !e.Cancel;
        }

        private void Changed(NotifyCollectionChangedAction action, object item)
        {
            if (_updates > 0) return;
            _owner.RowsChanged();
            IList items = item is IList l ? l : item == null ? null : new[] { item };
            _owner.Grid?.RaiseRowsChanged(new GridViewCollectionChangedEventArgs(action, items));
        }
    }

    /// <summary>
    /// A grid's columns, rows and the rules (sort, filter, group) that pick and order the rows it
    /// shows. The master template is the grid's own; child templates are kept for callers.
    /// </summary>
    public class GridViewTemplate : System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private object _dataSource;
        private readonly List<DataGroup> _groups = new List<DataGroup>();

        public GridViewTemplate()
        {
            Columns = new GridViewColumnCollection(this);
            Rows = new GridViewRowCollection(this);
            MasterViewInfo = new GridViewInfo(this);
            FilterDescriptors.CollectionChanged += (s, e) => RowsChanged();
            SortDescriptors.CollectionChanged += (s, e) => RowsChanged();
            GroupDescriptors.CollectionChanged += (s, e) => RowsChanged();
        }

        internal RadGridView Grid;

        public GridViewColumnCollection Columns { get; }
        public GridViewRowCollection Rows { get; }
        public GridViewInfo MasterViewInfo { get; }
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public GroupDescriptorCollection GroupDescriptors { get; } = new GroupDescriptorCollection();
        public GridViewSummaryRowItemCollection SummaryRowsBottom { get; } = new GridViewSummaryRowItemCollection();
        public GridViewTemplateCollection Templates { get; } = new GridViewTemplateCollection();
        public object ViewDefinition { get; set; } = new TableViewDefinition();
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }
        public bool AllowAddNewRow { get; set; } = true;
        public bool AllowDeleteRow { get; set; } = true;
        public bool AllowEditRow { get; set; } = true;
        public bool AllowCellContextMenu { get; set; } = true;
        public bool AllowColumnHeaderContextMenu { get; set; } = true;
        public bool AllowRowHeaderContextMenu { get; set; } = true;
        public bool AllowColumnChooser { get; set; } = true;
        public bool AllowColumnReorder { get; set; } = true;
        public bool AllowRowResize { get; set; } = true;
        public bool AllowRowReorder { get; set; }
        public bool AllowDragToGroup { get; set; } = true;
        public bool AutoGenerateColumns { get; set; } = true;
        public bool AutoGenerateHierarchy { get; set; }
        public bool AutoExpandGroups { get; set; } = true;
        public bool EnableGrouping { get; set; } = true;
        public bool EnableSorting { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool EnableCustomFiltering { get; set; }
        /// <summary>
        /// EnablePaging and PageSize are only stored in this stub: BuildView never splits rows into
        /// pages. Telerik's grid shows one page of PageSize rows at a time when paging is on.
        /// </summary>
        public bool EnablePaging { get; set; }
        public int PageSize { get; set; } = 20;
        public bool ShowFilteringRow { get; set; } = true;
        public bool ShowRowHeaderColumn { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowHeaderCellButtons { get; set; }
        public bool ReadOnly { get; set; }
        public bool MultiSelect { get; set; }
        public SystemRowPosition AddNewRowPosition { get; set; } = SystemRowPosition.Top;
        public GridViewClipboardCopyMode ClipboardCopyMode { get; set; }
        public ScrollState HorizontalScrollState { get; set; }
        public IComparer<Group<GridViewRowInfo>> GroupComparer { get; set; }
        public GroupCollection Groups => new GroupCollection(_groups);

        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (_dataSource is IBindingList old) old.ListChanged -= OnListChanged;
                _dataSource = value;
                if (_dataSource is IBindingList bl) bl.ListChanged += OnListChanged;
                else if (_dataSource is IListSource ls && ls.GetList() is IBindingList bl2) bl2.ListChanged += OnListChanged;
                Rebind();
            }
        }
        public IDisposable DeferRefresh() => new Deferral(this);

        private sealed class Deferral : IDisposable
        {
            private readonly GridViewTemplate _t;
            public Deferral(GridViewTemplate t) { _t = t; _t.Rows.BeginUpdate(); }
            public void Dispose() => _t.Rows.EndUpdate();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { RowsChanged(); return; }
            Rebind();
        }

        /// <summary>Makes one row per item of the data source, and columns for it when asked to.</summary>
        internal void Rebind()
        {
            if (_dataSource == null) { Rows.SetRows(new GridViewRowInfo[0]); return; }
            IEnumerable list = _dataSource is IListSource ls ? ls.GetList() : _dataSource as IEnumerable;
            if (list == null) return;
            if (AutoGenerateColumns && Columns.Count == 0)
            {
                // From the list's item type, so an empty typed list has its columns too.
                PropertyDescriptorCollection props = System.Windows.Forms.ListBindingHelper.GetListItemProperties(list);
                if (props == null || props.Count == 0)
                {
                    object first = list.Cast<object>().FirstOrDefault();
                    if (first != null) props = TypeDescriptor.GetProperties(first);
                }
                if (props != null)
                {
                    Columns.BeginUpdate();
                    foreach (PropertyDescriptor p in props)
                    {
                        GridViewDataColumn c;
                        Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                        if (t == typeof(bool)) c = new GridViewCheckBoxColumn(p.Name);
                        else if (t == typeof(DateTime)) c = new GridViewDateTimeColumn(p.Name);
                        else if (t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long)) c = new GridViewDecimalColumn(p.Name) { DataType = t };
                        else if (typeof(Image).IsAssignableFrom(t)) c = new GridViewImageColumn(p.Name);
                        else c = new GridViewTextBoxColumn(p.Name);
                        c.HeaderText = p.DisplayName;
                        Columns.Add(c);
                    }
                    Columns.EndUpdate();
                }
            }
            var rows = new List<GridViewRowInfo>();
            foreach (object o in list) rows.Add(new GridViewDataRowInfo(this) { DataBoundItem = o });
            Rows.SetRows(rows);
            Grid?.RaiseDataBindingComplete();
        }

        internal static object ReadBound(object item, string field, object fallback)
        {
            if (string.IsNullOrEmpty(field)) return fallback;
            if (item is System.Data.DataRowView rv) return rv.Row.Table.Columns.Contains(field) ? rv[field] : fallback;
            if (item is System.Data.DataRow dr) return dr.Table.Columns.Contains(field) ? dr[field] : fallback;
            PropertyDescriptor p = TypeDescriptor.GetProperties(item).Find(field, false);
            return p != null ? p.GetValue(item) : fallback;
        }

        internal static bool WriteBound(object item, string field, object value)
        {
            if (string.IsNullOrEmpty(field)) return false;
            if (item is System.Data.DataRowView rv) { if (!rv.Row.Table.Columns.Contains(field)) return false; rv[field] = value ?? DBNull.Value; return true; }
            PropertyDescriptor p = TypeDescriptor.GetProperties(item).Find(field, false);
            if (p == null || p.IsReadOnly) return false;
            Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            p.SetValue(item, value == null || t.IsInstanceOfType(value) ? value : Convert.ChangeType(value, t, CultureInfo.CurrentCulture));
            return true;
        }

        internal void ColumnsChanged() => Grid?.OnColumnsChanged();
        internal void RowsChanged() => Grid?.OnRowsChanged();
        internal void CellChanged(GridViewCellInfo cell) => Grid?.OnCellChanged(cell);

        internal object ReadValue(GridViewRowInfo row, string name)
        {
            var c = Columns[name];
            if (c != null) return row.Cells.Get(c).Value;
            return row.DataBoundItem != null ? ReadBound(row.DataBoundItem, name, null) : null;
        }

        /// <summary>The data rows that pass the filters, sorted.</summary>
        internal IEnumerable<GridViewRowInfo> VisibleRows()
        {
            IEnumerable<GridViewRowInfo> rows = Rows.Where(r => r.IsVisible);
            if (EnableFiltering || FilterDescriptors.Count > 0)
            {
                var filters = FilterDescriptors.ToList();
                if (filters.Count > 0)
                    rows = rows.Where(r =>
                    {
                        Func<string, object> read = n => ReadValue(r, n);
                        return FilterDescriptors.LogicalOperator == FilterLogicalOperator.Or ? filters.Any(f => f.Matches(read)) : filters.All(f => f.Matches(read));
                    });
            }
            var list = rows.ToList();
            if (SortDescriptors.Count > 0)
            {
                var sorts = SortDescriptors.ToList();
                list = Stable(list, (a, b) =>
                {
                    foreach (var s in sorts)
                    {
                        int c = FilterDescriptor.CompareValues(ReadValue(a, s.PropertyName), ReadValue(b, s.PropertyName));
                        if (c != 0) return s.Direction == ListSortDirection.Ascending ? c : -c;
                    }
                    return 0;
                });
            }
            return list;
        }

        private static List<GridViewRowInfo> Stable(List<GridViewRowInfo> list, Comparison<GridViewRowInfo> cmp)
        {
            var indexed = list.Select((r, i) => new { r, i }).ToList();
            indexed.Sort((x, y) => { int c = cmp(x.r, y.r); return c != 0 ? c : x.i.CompareTo(y.i); });
            return indexed.Select(x => x.r).ToList();
        }

        /// <summary>
        /// The rows the grid shows, in order: with grouping, each group's header row followed (while
        /// the group is expanded) by its rows or its subgroups.
        /// </summary>
        internal List<GridViewRowInfo> BuildView()
        {
            var rows = VisibleRows().ToList();
            var view = new List<GridViewRowInfo>();
            var names = GroupDescriptors.SelectMany(g => g.GroupNames).ToList();
            if (!EnableGrouping || names.Count == 0)
            {
                _groups.Clear();
                view.AddRange(rows);
                return view;
            }
            var previous = new Dictionary<string, bool>();
            void Remember(IEnumerable<DataGroup> gs, string path) { foreach (var g in gs) { previous[path + "/" + g.Key] = g.IsExpanded; Remember(g.Groups.Cast<DataGroup>(), path + "/" + g.Key); } }
            Remember(_groups, string.Empty);
            _groups.Clear();
            _groups.AddRange(Build(rows, names, 0, null, string.Empty, previous));
            void Emit(IEnumerable<DataGroup> gs)
            {
                foreach (var g in gs)
                {
                    view.Add(g.GroupRow);
                    if (!g.IsExpanded) continue;
                    if (g.Groups.Count > 0) Emit(g.Groups.Cast<DataGroup>());
                    else view.AddRange(g.Items);
                }
            }
            Emit(_groups);
            return view;
        }

        private List<DataGroup> Build(List<GridViewRowInfo> rows, List<SortDescriptor> names, int level, DataGroup parent, string path, Dictionary<string, bool> previous)
        {
            var s = names[level];
            var result = new List<DataGroup>();
            foreach (var part in rows.GroupBy(r => ReadValue(r, s.PropertyName) ?? string.Empty))
            {
                var g = new DataGroup(part.Key) { Owner = this, Parent = parent, Field = s.PropertyName, Format = GroupDescriptors.FirstOrDefault(d => d.GroupNames.Contains(s))?.Format };
                g.GroupRow = new GridViewGroupRowInfo(this, g);
                foreach (var unused in SummaryRowsBottom) g.GroupRow.BottomSummaryRows.Add(new GridViewSummaryRowInfo(MasterViewInfo));
                string key = path + "/" + part.Key;
                g.SetExpanded(previous.TryGetValue(key, out bool exp) ? exp : AutoExpandGroups);
                g.Items.AddRange(part);
                foreach (var r in part) r.Group = g;
                if (level + 1 < names.Count) g.SubGroups.AddRange(Build(part.ToList(), names, level + 1, g, key, previous));
                result.Add(g);
            }
            Comparison<DataGroup> cmp = (a, b) => FilterDescriptor.CompareValues(a.Key, b.Key);
            if (GroupComparer != null) cmp = (a, b) => GroupComparer.Compare(a, b);
            result.Sort(cmp);
            if (s.Direction == ListSortDirection.Descending && GroupComparer == null) result.Reverse();
            return result;
        }
    }

    public class MasterGridViewTemplate : GridViewTemplate { }
}
