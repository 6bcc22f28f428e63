// Stand-in for Telerik UI for WinForms: RadListView, RadCheckedListBox and their items, groups and
// columns. The list is a Windows Forms ListView (details, list or icons) rebuilt from the items when
// they change; item clicks, checks and selection raise the Telerik events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    public delegate void ListViewItemEventHandler(object sender, ListViewItemEventArgs e);
    public delegate void ListViewItemMouseEventHandler(object sender, ListViewItemMouseEventArgs e);
    public delegate void ListViewItemValidatingEventHandler(object sender, ListViewItemValidatingEventArgs e);
    public delegate void ListViewCellElementCreatingEventHandler(object sender, ListViewCellElementCreatingEventArgs e);

    public class ListViewItemEventArgs : EventArgs
    {
        public ListViewItemEventArgs(ListViewDataItem item) { Item = item; }
        public ListViewDataItem Item { get; }
        public RadListViewElement ListViewElement => Item?.Owner?.ListViewElement;
    }

    public class ListViewItemCancelEventArgs : CancelEventArgs
    {
        public ListViewItemCancelEventArgs(ListViewDataItem item) { Item = item; }
        public ListViewDataItem Item { get; }
    }

    public class ListViewItemMouseEventArgs : ListViewItemEventArgs
    {
        public ListViewItemMouseEventArgs(ListViewDataItem item, MouseEventArgs original) : base(item) { OriginalEventArgs = original; }
        public MouseEventArgs OriginalEventArgs { get; }
    }

    public class ListViewItemValidatingEventArgs : ListViewItemCancelEventArgs
    {
        public ListViewItemValidatingEventArgs(ListViewDataItem item, object newValue) : base(item) { NewValue = newValue; }
        public object NewValue { get; set; }
    }

    public class ListViewCellElementCreatingEventArgs : EventArgs
    {
        public DetailListViewCellElement CellElement { get; set; }
    }

    public class BaseListViewVisualItem : LightVisualElement
    {
        public ListViewDataItem Data { get; internal set; }
    }

    public class SimpleListViewVisualItem : BaseListViewVisualItem { }
    public class SimpleListViewGroupVisualItem : BaseListViewVisualItem { }
    public class DetailListViewVisualItem : BaseListViewVisualItem { }

    public class DetailListViewCellElement : LightVisualElement
    {
        public DetailListViewCellElement(DetailListViewVisualItem owner, ListViewDetailColumn column) { RowElement = owner; Data = column; }
        public ListViewDetailColumn Data { get; internal set; }
        public DetailListViewVisualItem RowElement { get; internal set; }
        public ListViewDataItem Row => RowElement?.Data;
        /// <summary>
        /// Synchronize has an empty body in this stub, whereas in Telerik it refreshes the cell's
        /// content from its row and column. The cell text shown here comes from Fill instead.
        /// </summary>
        public virtual bool IsCompatible(ListViewDetailColumn data, object context) => true;
        public virtual void Synchronize() { }
    }

    public class DetailListViewDataCellElement : DetailListViewCellElement
    {
        public DetailListViewDataCellElement(DetailListViewVisualItem owner, ListViewDetailColumn column) : base(owner, column) { }
    }

    public class DetailListViewHeaderCellElement : DetailListViewCellElement
    {
        public DetailListViewHeaderCellElement(DetailListViewVisualItem owner, ListViewDetailColumn column) : base(owner, column) { }
    }

    public class RadListViewElement : LightVisualElement
    {
        internal RadListView Owner;
        public bool AllowEdit { get => Owner?.AllowEdit ?? false; set { if (Owner != null) Owner.AllowEdit = value; } }
        public IList<ListViewDataItem> CheckedItems => Owner?.CheckedItems ?? new ListViewDataItem[0];
        public int SelectedIndex { get => Owner?.SelectedIndex ?? -1; set { if (Owner != null) Owner.SelectedIndex = value; } }
        public bool BeginEdit() => Owner?.BeginEdit() ?? false;
        public RadDragDropService DragDropService { get; } = new RadDragDropService();
        public RadListViewElementViewElement ViewElement { get; } = new RadListViewElementViewElement();
    }

    public class RadListViewElementViewElement : LightVisualElement
    {
        internal RadListView Owner;
        public ListViewDataItem GetItemAt(Point location) => Owner?.ItemAt(location);
    }

    /// <summary>An item of a list view: text, value, picture, check state, group and column values.</summary>
    public class ListViewDataItem : INotifyPropertyChanged
    {
        private string _text;
        private ToggleState _check;
        private ListViewDataItemGroup _group;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        internal RadListView Owner;

        public event PropertyChangedEventHandler PropertyChanged;

        public ListViewDataItem() { SubItems = new ListViewSubDataItemCollection(this); }
        public ListViewDataItem(string text) : this() { _text = text; }
        public ListViewDataItem(string text, string[] values) : this(text) { foreach (var v in values) SubItems.Add(v); }

        public string Text { get => _text ?? Convert.ToString(Value); set { _text = value; Changed(nameof(Text)); } }
        public object Value { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public ListViewSubDataItemCollection SubItems { get; }
        public RadListView ListView => Owner;

        public ToggleState CheckState
        {
            get => _check;
            set
            {
                if (_check == value) return;
                _check = value;
                Owner?.OnItemChecked(this);
                Changed(nameof(CheckState));
            }
        }

        public bool Checked { get => _check == ToggleState.On; set => CheckState = value ? ToggleState.On : ToggleState.Off; }

        public ListViewDataItemGroup Group
        {
            get => _group;
            set
            {
                if (_group == value) return;
                _group?.ItemsList.Remove(this);
                _group = value;
                _group?.ItemsList.Add(this);
                Changed(nameof(Group));
            }
        }

        /// <summary>The item's value in a column (found by the column's name).</summary>
        public object this[string columnName]
        {
            get
            {
                if (_values.TryGetValue(columnName, out object v)) return v;
                int i = Owner?.Columns.IndexOf(columnName) ?? -1;
                return i >= 0 && i < SubItems.Count ? SubItems[i] : null;
            }
            set { _values[columnName] = value; Changed(columnName); }
        }

        public object this[int columnIndex]
        {
            get => Owner != null && columnIndex < Owner.Columns.Count ? this[Owner.Columns[columnIndex].Name] : columnIndex < SubItems.Count ? SubItems[columnIndex] : null;
            set { if (Owner != null && columnIndex < Owner.Columns.Count) this[Owner.Columns[columnIndex].Name] = value; }
        }

        public override string ToString() => Text;

        internal void Changed(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            Owner?.ItemChanged(this);
        }
    }

    public class ListViewSubDataItemCollection : Collection<object>
    {
        private readonly ListViewDataItem _item;
        internal ListViewSubDataItemCollection(ListViewDataItem item) { _item = item; }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); _item.Changed("SubItems"); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); _item.Changed("SubItems"); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _item.Changed("SubItems"); }
    }

    /// <summary>A named group of list items.</summary>
    public class ListViewDataItemGroup : ListViewDataItem
    {
        internal readonly List<ListViewDataItem> ItemsList = new List<ListViewDataItem>();
        internal RadListView GroupOwner;
        public ListViewDataItemGroup(string text) : base(text) { }

        public bool Expanded { get; set; } = true;
        public GradientStyles GradientStyle { get; set; }
        public IReadOnlyList<ListViewDataItem> Items => ItemsList;
    }

    public class ListViewDataItemGroupCollection : Collection<ListViewDataItemGroup>
    {
        private readonly RadListView _owner;
        private int _updates;
        internal ListViewDataItemGroupCollection(RadListView owner) { _owner = owner; }
        public ListViewDataItemGroup Find(Predicate<ListViewDataItemGroup> match) => this.FirstOrDefault(g => match(g));
        public void AddRange(params ListViewDataItemGroup[] groups) { foreach (var g in groups) Add(g); }
        public void BeginUpdate() => _updates++;
        public void EndUpdate() { if (_updates > 0 && --_updates == 0) _owner.Rebuild(); }
        protected override void InsertItem(int index, ListViewDataItemGroup item) { item.GroupOwner = _owner; base.InsertItem(index, item); if (_updates == 0) _owner.Rebuild(); }
        protected override void RemoveItem(int index)
        {
            var g = this[index];
            foreach (var i in g.ItemsList.ToList()) i.Group = null;
            base.RemoveItem(index);
            if (_updates == 0) _owner.Rebuild();
        }
        protected override void ClearItems() { foreach (var g in this) foreach (var i in g.ItemsList.ToList()) i.Group = null; base.ClearItems(); if (_updates == 0) _owner.Rebuild(); }
    }

    /// <summary>A column of the details view.</summary>
    public class ListViewDetailColumn
    {
        internal RadListView Owner;
        public ListViewDetailColumn(string name, string headerText) { Name = name; HeaderText = headerText; }
        public string Name { get; set; }
        public string HeaderText { get; set; }
        public float Width { get; set; } = 150;
        /// <summary>
        /// MinWidth is only stored. Rebuild passes just Width to the hosted column, whereas Telerik
        /// keeps a column from being sized narrower than this.
        /// </summary>
        public float MinWidth { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ListViewColumnCollection : ObservableCollection<ListViewDetailColumn>
    {
        private readonly RadListView _owner;
        private int _updates;
        internal ListViewColumnCollection(RadListView owner) { _owner = owner; }
        public void AddRange(params ListViewDetailColumn[] columns) { BeginUpdate(); foreach (var c in columns) Add(c); EndUpdate(); }
        public int IndexOf(string name) { for (int i = 0; i < Count; i++) if (this[i].Name == name) return i; return -1; }
        public void BeginUpdate() => _updates++;
        public void EndUpdate() { if (_updates > 0 && --_updates == 0) _owner.Rebuild(); }
        protected override void InsertItem(int index, ListViewDetailColumn item) { item.Owner = _owner; base.InsertItem(index, item); }
        protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e) { base.OnCollectionChanged(e); if (_updates == 0) _owner.Rebuild(); }
    }

    public class ListViewDataItemCollection : Collection<ListViewDataItem>
    {
        private readonly RadListView _owner;
        internal ListViewDataItemCollection(RadListView owner) { _owner = owner; }
        // An item is added as it is (the values overload below would otherwise take it, and call itself).
        public new void Add(ListViewDataItem item) => base.Add(item);
        public ListViewDataItem Add(string text) { var i = new ListViewDataItem(text); Add(i); return i; }
        public ListViewDataItem Add(params object[] values)
        {
            var i = new ListViewDataItem(values.Length > 0 ? Convert.ToString(values[0]) : string.Empty, values.Select(v => Convert.ToString(v)).ToArray());
            Add(i);
            return i;
        }
        public void AddRange(params ListViewDataItem[] items) { _owner.BeginUpdate(); foreach (var i in items) Add(i); _owner.EndUpdate(); }
        public void BeginUpdate() => _owner.BeginUpdate();
        public void EndUpdate() => _owner.EndUpdate();
        protected override void InsertItem(int index, ListViewDataItem item) { item.Owner = _owner; base.InsertItem(index, item); _owner.ItemsChanged(item, true); }
        protected override void SetItem(int index, ListViewDataItem item) { item.Owner = _owner; base.SetItem(index, item); _owner.Rebuild(); }
        protected override void RemoveItem(int index)
        {
            var i = this[index];
            base.RemoveItem(index);
            i.Group = null;
            _owner.ItemsChanged(i, false);
            i.Owner = null;
        }
        protected override void ClearItems() { foreach (var i in this) { i.Group = null; i.Owner = null; } base.ClearItems(); _owner.Rebuild(); }
    }

    /// <summary>
    /// A list of items shown as a list, icons or a details table with columns; items may have check
    /// boxes and belong to groups.
    /// </summary>
    public class RadListView : RadControl
    {
        private readonly ListView _list = new ListView { HideSelection = false, BorderStyle = BorderStyle.None, View = View.List, FullRowSelect = true };
        private readonly List<ListViewDataItem> _selected = new List<ListViewDataItem>();
        private ListViewType _viewType = ListViewType.ListView;
        private int _updates;
        private bool _syncing;

        public event ListViewItemEventHandler ItemCheckedChanged;
        public event ListViewItemMouseEventHandler ItemMouseDown;
        public event ListViewItemMouseEventHandler ItemMouseMove;
        public event ListViewItemMouseEventHandler ItemMouseDoubleClick;
        public event ListViewItemEventHandler ItemMouseClick;
        public event ListViewItemValidatingEventHandler ItemValidating;
        public event EventHandler SelectedItemChanged;
        public event EventHandler SelectedItemsChanged;
        public event EventHandler SelectedIndexChanged;
        public event ListViewCellElementCreatingEventHandler CellCreating;

        public RadListView()
        {
            Items = new ListViewDataItemCollection(this);
            Groups = new ListViewDataItemGroupCollection(this);
            Columns = new ListViewColumnCollection(this);
            ListViewElement.Owner = this;
            ListViewElement.ViewElement.Owner = this;
            HostChild(_list);
            _list.ItemChecked += (s, e) =>
            {
                if (_syncing || !(e.Item.Tag is ListViewDataItem item)) return;
                if (item is ListViewDataItemGroup) { _syncing = true; e.Item.Checked = false; _syncing = false; return; } // a group's line takes no tick
                item.Checked = e.Item.Checked;
            };
            _list.SelectedIndexChanged += (s, e) =>
            {
                if (_syncing) return;
                _selected.Clear();
                foreach (ListViewItem li in _list.SelectedItems) if (li.Tag is ListViewDataItem d && !(d is ListViewDataItemGroup)) _selected.Add(d);
                RaiseSelection();
            };
            // A group's line is an item too: a button pressed on it raises ItemMouseDown with the group.
            _list.MouseDown += (s, e) => { if (_list.GetItemAt(e.X, e.Y)?.Tag is ListViewDataItem i) ItemMouseDown?.Invoke(this, new ListViewItemMouseEventArgs(i, e)); };
            _list.MouseMove += (s, e) => { if (Hit(e) is ListViewDataItem i) ItemMouseMove?.Invoke(this, new ListViewItemMouseEventArgs(i, e)); };
            _list.MouseClick += (s, e) =>
            {
                if (_list.GetItemAt(e.X, e.Y)?.Tag is ListViewDataItemGroup g) { if (e.Button == MouseButtons.Left) { g.Expanded = !g.Expanded; Rebuild(); } }
                else if (Hit(e) is ListViewDataItem i) ItemMouseClick?.Invoke(this, new ListViewItemEventArgs(i));
            };
            _list.MouseDoubleClick += (s, e) => { if (Hit(e) is ListViewDataItem i) ItemMouseDoubleClick?.Invoke(this, new ListViewItemMouseEventArgs(i, e)); };
            _list.AfterLabelEdit += (s, e) =>
            {
                if (e.Label == null || !(_list.Items[e.Item].Tag is ListViewDataItem item)) return;
                var v = new ListViewItemValidatingEventArgs(item, e.Label);
                ItemValidating?.Invoke(this, v);
                if (v.Cancel) { e.CancelEdit = true; return; }
                item.Text = Convert.ToString(v.NewValue);
            };
            Size = new Size(120, 95);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadListViewElement());

        private ListViewDataItem Hit(MouseEventArgs e) => ItemAt(e.Location);
        internal ListViewDataItem ItemAt(Point p) => _list.GetItemAt(p.X, p.Y)?.Tag is ListViewDataItem i && !(i is ListViewDataItemGroup) ? i : null;

        public RadListViewElement ListViewElement => (RadListViewElement)GetChildAt(0);
        public ListViewDataItemCollection Items { get; }
        public ListViewDataItemGroupCollection Groups { get; }
        public ListViewColumnCollection Columns { get; }
        public IList<ListViewDataItem> SelectedItems => _selected;
        public IList<ListViewDataItem> CheckedItems => Items.Where(i => i.CheckState == ToggleState.On).ToList();
        public bool ShowCheckBoxes { get => _list.CheckBoxes; set { _list.CheckBoxes = value; Rebuild(); } }
        public bool ShowGroups { get => _list.ShowGroups; set { _list.ShowGroups = value; Rebuild(); } }
        public bool EnableCustomGrouping { get; set; }
        public bool EnableGrouping { get; set; }
        /// <summary>
        /// EnableSorting and EnableColumnSort are only stored, and nothing in this stub sorts
        /// items. In Telerik they let the view sort its items, the second one by clicking a column
        /// header.
        /// </summary>
        public bool EnableSorting { get; set; }
        public bool EnableColumnSort { get; set; }
        public bool ShowColumnHeaders { get => _list.HeaderStyle != ColumnHeaderStyle.None; set => _list.HeaderStyle = value ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None; }
        public bool ShowGridLines { get => _list.GridLines; set => _list.GridLines = value; }
        public bool MultiSelect { get => _list.MultiSelect; set => _list.MultiSelect = value; }
        public bool AllowEdit { get => _list.LabelEdit; set => _list.LabelEdit = value; }
        /// <summary>
        /// AllowRemove and AllowDragDrop are only stored. This stub neither deletes an item on the
        /// Delete key nor drags items, both of which Telerik does when these are true.
        /// </summary>
        public bool AllowRemove { get; set; }
        public bool AllowDragDrop { get; set; }
        public bool SelectLastAddedItem { get; set; }
        /// <summary>
        /// ItemSpacing and ItemSize are never read here, because the hosted list uses its own
        /// layout. Telerik sizes and spaces its item elements with them.
        /// </summary>
        public int ItemSpacing { get; set; }
        public Size ItemSize { get; set; } = new Size(200, 20);
        /// <summary>
        /// CheckBoxesPosition, CheckBoxesAlignment and CheckOnClickMode are ignored by this stub,
        /// since the hosted list always draws its own check box. In Telerik they place the check
        /// box and decide whether clicking an item toggles it.
        /// </summary>
        public CheckBoxesPosition CheckBoxesPosition { get; set; }
        public CheckBoxesAlignment CheckBoxesAlignment { get; set; }
        public CheckOnClickMode CheckOnClickMode { get; set; }

        public ListViewType ViewType
        {
            get => _viewType;
            set
            {
                _viewType = value;
                _list.View = value == ListViewType.DetailsView ? View.Details : value == ListViewType.IconsView ? View.LargeIcon : View.List;
                Rebuild();
            }
        }

        public ListViewDataItem SelectedItem
        {
            get => _selected.FirstOrDefault();
            set
            {
                if (SelectedItem == value && _selected.Count <= 1) return;
                _selected.Clear();
                if (value != null) _selected.Add(value);
                SyncSelection();
                RaiseSelection();
            }
        }

        public int SelectedIndex { get => SelectedItem == null ? -1 : Items.IndexOf(SelectedItem); set => SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null; }

        public new void BeginUpdate() { _updates++; }
        public new void EndUpdate() { if (_updates > 0 && --_updates == 0) Rebuild(); }
        public void CheckAllItems() { BeginUpdate(); foreach (var i in Items) i.CheckState = ToggleState.On; EndUpdate(); }
        public void UncheckAllItems() { BeginUpdate(); foreach (var i in Items) i.CheckState = ToggleState.Off; EndUpdate(); }
        public void CheckSelectedItems() { BeginUpdate(); foreach (var i in _selected) i.CheckState = ToggleState.On; EndUpdate(); }
        public void CollapseAll() { foreach (var g in Groups) g.Expanded = false; Rebuild(); }
        public bool BeginEdit() { var li = _list.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Tag == SelectedItem); if (li == null) return false; li.BeginEdit(); return true; }
        /// <summary>
        /// EndEdit returns true without ending or committing anything in this stub. In Telerik it
        /// ends the active editor and applies its value; here a label edit is committed only by the
        /// hosted list's AfterLabelEdit.
        /// </summary>
        public bool EndEdit() => true;
        public void Select(ListViewDataItem item) => SelectedItem = item;

        private void RaiseSelection()
        {
            SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            SelectedItemsChanged?.Invoke(this, EventArgs.Empty);
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SyncSelection()
        {
            _syncing = true;
            try { foreach (ListViewItem li in _list.Items) li.Selected = _selected.Contains(li.Tag as ListViewDataItem); }
            finally { _syncing = false; }
        }

        internal void OnItemChecked(ListViewDataItem item)
        {
            var li = _list.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Tag == item);
            if (li != null && li.Checked != item.Checked) { _syncing = true; li.Checked = item.Checked; _syncing = false; }
            ItemCheckedChanged?.Invoke(ListViewElement, new ListViewItemEventArgs(item)); // from the element, as handlers take it
        }

        internal void ItemsChanged(ListViewDataItem item, bool added)
        {
            if (!added && _selected.Remove(item)) RaiseSelection();
            Rebuild();
            if (added && SelectLastAddedItem && _updates == 0) SelectedItem = item;
        }

        internal void ItemChanged(ListViewDataItem item)
        {
            if (_updates > 0) return;
            var li = _list.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Tag == item);
            if (li == null) { Rebuild(); return; }
            Fill(li, item);
        }

        /// <summary>Shows the items again, with their groups and column values.</summary>
        internal void Rebuild()
        {
            if (_updates > 0) return;
            _syncing = true;
            try
            {
                _list.BeginUpdate();
                _list.Items.Clear();
                _list.Groups.Clear();
                _list.Columns.Clear();
                if (_viewType == ListViewType.DetailsView)
                {
                    if (Columns.Count == 0) _list.Columns.Add(string.Empty, Math.Max(60, Width - 4));
                    foreach (var c in Columns.Where(c => c.Visible)) _list.Columns.Add(c.Name, c.HeaderText, (int)c.Width);
                }
                var groups = new Dictionary<ListViewDataItemGroup, ListViewGroup>();
                bool grouping = _list.ShowGroups && (EnableCustomGrouping || EnableGrouping);
                if (grouping)
                    foreach (var g in Groups.Where(g => g.Visible))
                    {
                        var lg = new ListViewGroup(g.Text ?? string.Empty);
                        groups[g] = lg;
                        _list.Groups.Add(lg);
                    }
                IEnumerable<ListViewDataItem> items = Items.Where(i => i.Visible && (!grouping || i.Group == null || (i.Group.Expanded && i.Group.Visible)));
                if (grouping) items = items.OrderBy(i => i.Group == null ? int.MaxValue : Groups.IndexOf(i.Group));
                // The hosted list shows no groups in its List view: there each group has a header line, which a left click folds or unfolds.
                if (grouping && _list.View == View.List)
                {
                    var listed = items.ToList();
                    items = Groups.Where(g => g.Visible).SelectMany(g => new ListViewDataItem[] { g }.Concat(listed.Where(i => i.Group == g))).Concat(listed.Where(i => i.Group == null));
                }
                foreach (var item in items)
                {
                    var li = new ListViewItem { Tag = item };
                    Fill(li, item);
                    if (item is ListViewDataItemGroup header) li.Text = (header.Expanded ? "\u25BE " : "\u25B8 ") + li.Text;
                    if (grouping && item.Group != null && groups.TryGetValue(item.Group, out var lg)) li.Group = lg;
                    _list.Items.Add(li);
                }
                _list.EndUpdate();
            }
            finally { _syncing = false; }
        }

        private void Fill(ListViewItem li, ListViewDataItem item)
        {
            bool wasSyncing = _syncing;
            _syncing = true;
            li.SubItems.Clear();
            li.Text = item.Text;
            if (_viewType == ListViewType.DetailsView && Columns.Count > 0)
            {
                var shown = Columns.Where(c => c.Visible).ToList();
                li.Text = Convert.ToString(item[shown[0].Name] ?? item.Text);
                for (int k = 1; k < shown.Count; k++) li.SubItems.Add(Convert.ToString(item[shown[k].Name]));
            }
            li.Checked = item.Checked;
            li.Selected = _selected.Contains(item);
            li.ForeColor = item.Enabled ? (item.ForeColor.IsEmpty ? ForeColor : item.ForeColor) : SystemColors.GrayText;
            if (!item.BackColor.IsEmpty) li.BackColor = item.BackColor;
            if (item.Font != null) li.Font = item.Font;
            if (item.Image != null)
            {
                if (_list.SmallImageList == null) _list.SmallImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
                string key = item.Image.GetHashCode().ToString();
                if (!_list.SmallImageList.Images.ContainsKey(key)) _list.SmallImageList.Images.Add(key, item.Image);
                li.ImageKey = key;
            }
            else if (item.ImageIndex >= 0) li.ImageIndex = item.ImageIndex;
            _syncing = wasSyncing;
        }

        // A see-through colour (inherited from a transparent parent) the list can't take is left out.
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); if (BackColor.A == 255) _list.BackColor = BackColor; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); _list.ForeColor = ForeColor; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); _list.Font = Font; }
    }

    /// <summary>A list view whose items have check boxes.</summary>
    public class RadCheckedListBox : RadListView
    {
        public RadCheckedListBox() { ShowCheckBoxes = true; }
    }
}
