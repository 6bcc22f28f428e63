// Stand-in for Telerik UI for WinForms: the drop-down list, the checked drop-down list and list box,
// their data items, and the position events they raise. The list is a Windows Forms ComboBox/ListBox
// that shows the RadListDataItem objects; binding reads DisplayMember and ValueMember by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI.Data
{
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
    public delegate void PositionChangingEventHandler(object sender, PositionChangingCancelEventArgs e);

    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position) { Position = position; }
        public int Position { get; }
    }

    public class PositionChangingCancelEventArgs : CancelEventArgs
    {
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>An entry of a list: its text, value, picture and the object it was bound from.</summary>
    public class RadListDataItem
    {
        private string _text;
        internal IRadListOwner Owner;

        public RadListDataItem() { }
        public RadListDataItem(string text) { _text = text; }
        public RadListDataItem(string text, object value) { _text = text; Value = value; }

        public string Text { get => _text ?? (Value?.ToString() ?? string.Empty); set { _text = value; Owner?.ItemChanged(this); } }
        public object Value { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public object DataBoundItem { get; internal set; }
        public bool Enabled { get; set; } = true;
        public bool Selected => Owner != null && Owner.SelectedItemOf == this;
        public int RowIndex => Owner?.IndexOf(this) ?? -1;
        public int Index => RowIndex;
        public ContentAlignment TextAlignment { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public virtual bool Checked { get; set; }

        public override string ToString() => Text;
    }

    /// <summary>An entry of a checked list: a RadListDataItem with a check box.</summary>
    public class RadCheckedListDataItem : RadListDataItem
    {
        private bool _checked;
        public RadCheckedListDataItem() { }
        public RadCheckedListDataItem(string text) : base(text) { }

        public override bool Checked
        {
            get => _checked;
            set { if (_checked == value) return; _checked = value; (Owner as RadCheckedDropDownList)?.OnItemCheckChanged(this); }
        }
    }

    internal interface IRadListOwner
    {
        void ItemsChanged();
        void ItemChanged(RadListDataItem item);
        int IndexOf(RadListDataItem item);
        RadListDataItem SelectedItemOf { get; }
    }

    /// <summary>The items of a list; a change shows in the control at once.</summary>
    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        private readonly IRadListOwner _owner;
        private int _updates;

        internal RadListDataItemCollection(IRadListOwner owner) { _owner = owner; }
        public RadListDataItem Last => Count > 0 ? this[Count - 1] : null;

        public RadListDataItem Add(string text)
        {
            // A checked list's items are checked items, text ones too.
            var item = _owner is RadCheckedDropDownList ? new RadCheckedListDataItem(text) : new RadListDataItem(text);
            Add(item);
            return item;
        }

        public void AddRange(IEnumerable<RadListDataItem> items)
        {
            BeginUpdate();
            foreach (var i in items) Add(i);
            EndUpdate();
        }

        public void AddRange(IEnumerable<string> texts) => AddRange(texts.ToArray());

        /// <summary>The place of the first item with this text (-1 when there is none).</summary>
        public int IndexOf(string text)
        {
            for (int i = 0; i < Count; i++) if (this[i].Text == text) return i;
            return -1;
        }

        public void AddRange(params string[] texts)
        {
            BeginUpdate();
            foreach (var t in texts) Add(t);
            EndUpdate();
        }

        public void BeginUpdate() => _updates++;
        public void EndUpdate() { if (_updates > 0 && --_updates == 0) _owner.ItemsChanged(); }

        protected override void InsertItem(int index, RadListDataItem item)
        {
            item.Owner = _owner;
            base.InsertItem(index, item);
            if (_updates == 0) _owner.ItemsChanged();
        }

        protected override void SetItem(int index, RadListDataItem item)
        {
            item.Owner = _owner;
            base.SetItem(index, item);
            if (_updates == 0) _owner.ItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            if (_updates == 0) _owner.ItemsChanged();
        }

        protected override void ClearItems()
        {
            foreach (var i in this) i.Owner = null;
            base.ClearItems();
            if (_updates == 0) _owner.ItemsChanged();
        }
    }

    public class RadDropDownListElement : LightVisualElement
    {
        internal RadDropDownList Owner;
        public RadDropDownStyle DropDownStyle { get => Owner?.DropDownStyle ?? RadDropDownStyle.DropDown; set { if (Owner != null) Owner.DropDownStyle = value; } }
        public RadListDataItemCollection Items => Owner?.Items;
        public event EventHandler ValueChanged;
        internal void RaiseValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);
        // Kept until the element has a list to show it (a grid header's is given one when shown).
        private object _dataSource;
        public object DataSource { get => Owner != null ? Owner.DataSource : _dataSource; set { _dataSource = value; if (Owner != null) Owner.DataSource = value; } }
        public object SelectedValue { get => Owner?.SelectedValue; set { if (Owner != null) Owner.SelectedValue = value; } }
        public string SelectedText { get => Owner?.SelectedText; set { if (Owner != null) Owner.SelectedText = value; } }
        public SelectionMode SelectionMode { get; set; } = SelectionMode.One;
        public Control Popup => Owner?.HostedControl;
        public int DropDownHeight { get; set; }
        public int ItemHeight { get; set; } = 18;
        public string NullText { get; set; }
        public RadListElement ListElement { get; } = new RadListElement();
    }


    /// <summary>The list shown in a drop-down.</summary>
    public class RadDropDownListEditorElement : RadDropDownListElement { }

    public class RadListElement : LightVisualElement
    {
        public RadScrollBarElement VScrollBar { get; } = new RadScrollBarElement();
    }

    /// <summary>
    /// A drop-down list of RadListDataItem. SelectedIndexChanged carries the new position;
    /// DataSource fills it from a list using DisplayMember and ValueMember.
    /// </summary>
    public class RadDropDownList : RadControl, IRadListOwner
    {
        private readonly ComboBox _combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, IntegralHeight = false };
        private object _dataSource;
        private string _displayMember = string.Empty;
        private string _valueMember = string.Empty;
        private bool _syncing;
        private int _lastIndex = -1;

        public event PositionChangedEventHandler SelectedIndexChanged;
        public event PositionChangingEventHandler SelectedIndexChanging;
        public event EventHandler SelectedValueChanged;
        /// <summary>
        /// Nothing reads the Cancel flag after PopupOpening is raised, so in this stub the list
        /// opens even when a handler cancels, unlike Telerik, where a cancelled PopupOpening keeps
        /// the popup closed.
        /// </summary>
        public event CancelEventHandler PopupOpening;

        public RadDropDownList()
        {
            Items = new RadListDataItemCollection(this);
            DropDownListElement.Owner = this;
            HostChild(_combo);
            _combo.SelectedIndexChanged += (s, e) => { if (!_syncing) ChangeIndex(_combo.SelectedIndex, true); };
            _combo.TextChanged += (s, e) => { if (!_syncing && DropDownStyle == RadDropDownStyle.DropDown) ChangeIndex(FindStringExact(_combo.Text), true); OnTextChanged(e); };
            _combo.DropDown += (s, e) =>
            {
                var c = new CancelEventArgs();
                PopupOpening?.Invoke(this, c);
            };
            Size = new Size(125, 20);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadDropDownListElement());

        // As Telerik's, the list keeps the height its text needs, whatever height it is given.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) => base.SetBoundsCore(x, y, width, _combo.PreferredHeight, specified);

        public RadDropDownListElement DropDownListElement => (RadDropDownListElement)GetChildAt(0);
        public RadListDataItemCollection Items { get; }
        public ComboBox HostedControl => _combo;

        public RadDropDownStyle DropDownStyle
        {
            get => _combo.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown;
            set => _combo.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        // Mono's editable box drops its index (raising nothing) at a key typed in it, Return too; Telerik's
        // editable list selects the item its text names, or none, and leaves the typed text as it is.
        public int SelectedIndex
        {
            get => _lastIndex;
            set => ChangeIndex(value < Items.Count ? value : -1, false);
        }

        public RadListDataItem SelectedItem
        {
            get => SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null;
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }

        public object SelectedValue
        {
            get => SelectedItem?.Value;
            set
            {
                for (int i = 0; i < Items.Count; i++)
                    if (Equals(Items[i].Value ?? Items[i].Text, value) || (Items[i].Value != null && value != null && Items[i].Value.ToString() == value.ToString() && Items[i].Value.GetType() == value.GetType()))
                    {
                        SelectedIndex = i;
                        return;
                    }
                SelectedIndex = -1;
            }
        }

        public override string Text
        {
            get => _combo.Text;
            set
            {
                if (DropDownStyle == RadDropDownStyle.DropDownList)
                {
                    int i = FindStringExact(value);
                    SelectedIndex = i;
                }
                else _combo.Text = value;
            }
        }

        public object DataSource
        {
            get => _dataSource;
            set { _dataSource = value; Rebind(); }
        }

        public string DisplayMember { get => _displayMember; set { _displayMember = value ?? string.Empty; if (_dataSource != null) Rebind(); } }
        public string ValueMember { get => _valueMember; set { _valueMember = value ?? string.Empty; if (_dataSource != null) Rebind(); } }
        /// <summary>
        /// NullText is only passed to the element and never drawn, so an empty box shows nothing
        /// here, whereas Telerik paints the NullText hint when the box has no text.
        /// </summary>
        public string NullText { get => DropDownListElement.NullText; set => DropDownListElement.NullText = value; }
        public int MaxDropDownItems { get => _combo.MaxDropDownItems; set => _combo.MaxDropDownItems = Math.Max(1, value); }
        public SizingMode DropDownSizingMode { get; set; }
        public AutoCompleteMode AutoCompleteMode { get => _combo.AutoCompleteMode; set { _combo.AutoCompleteMode = value; if (value != AutoCompleteMode.None) _combo.AutoCompleteSource = AutoCompleteSource.ListItems; } }
        public bool CaseSensitive { get; set; }
        public bool ReadOnly { get; set; }
        public bool SelectNextOnDoubleClick { get; set; }
        /// <summary>
        /// Filter is only stored and never applied, so every item stays in the list, unlike
        /// Telerik, which shows only the items the predicate accepts.
        /// </summary>
        public Predicate<RadListDataItem> Filter { get; set; }
        public bool FitItemsToSize { get; set; }
        public string SelectedText { get => _combo.SelectedText; set => _combo.SelectedText = value; }

        public int DefaultItemsCountInDropDown { get => MaxDropDownItems; set => MaxDropDownItems = value; }
        public Size DropDownMinSize { get; set; }
        public IList<RadListDataItem> SelectedItems => SelectedItem == null ? new RadListDataItem[0] : new[] { SelectedItem };
        public void SuspendUpdate() => Items.BeginUpdate();
        public void ResumeUpdate() => Items.EndUpdate();

        public void ShowDropDown() { if (_combo.IsHandleCreated) _combo.DroppedDown = true; }

        public int FindStringExact(string text)
        {
            for (int i = 0; i < Items.Count; i++)
                if (string.Equals(Items[i].Text, text, CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase)) return i;
            return -1;
        }

        public RadListDataItem FindItemExact(string text, bool caseSensitive)
        {
            return Items.FirstOrDefault(i => string.Equals(i.Text, text, caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase));
        }

        private void ChangeIndex(int index, bool fromUser)
        {
            if (index == _lastIndex)
            {
                if (!fromUser) Sync(index);
                return;
            }
            var changing = new PositionChangingCancelEventArgs();
            SelectedIndexChanging?.Invoke(this, changing);
            if (changing.Cancel)
            {
                Sync(_lastIndex);
                return;
            }
            if (!fromUser) Sync(index);
            _lastIndex = index;
            OnSelectedIndexChanged(new PositionChangedEventArgs(index));
        }

        protected virtual void OnSelectedIndexChanged(PositionChangedEventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            DropDownListElement.RaiseValueChanged();
        }

        private void Sync(int index)
        {
            _syncing = true;
            try
            {
                if (_combo.SelectedIndex != index) _combo.SelectedIndex = index;
                if (index < 0 && DropDownStyle == RadDropDownStyle.DropDownList) _combo.Text = string.Empty;
            }
            finally { _syncing = false; }
        }

        private void Rebind()
        {
            Items.BeginUpdate();
            Items.Clear();
            IEnumerable list = _dataSource is IListSource ls ? ls.GetList() : _dataSource as IEnumerable;
            if (list != null && !(list is string))
            {
                foreach (object o in list)
                {
                    var item = new RadListDataItem
                    {
                        Text = Convert.ToString(ReadMember(o, _displayMember)),
                        Value = ReadMember(o, _valueMember),
                        DataBoundItem = o
                    };
                    Items.Add(item);
                }
            }
            Items.EndUpdate();
            if (Items.Count == 0) ((IRadListOwner)this).ItemsChanged();
            if (Items.Count > 0 && DropDownStyle == RadDropDownStyle.DropDownList) SelectedIndex = 0;
        }

        internal static object ReadMember(object o, string member)
        {
            if (o == null || string.IsNullOrEmpty(member)) return o;
            if (o is System.Data.DataRowView rv) return rv.Row.Table.Columns.Contains(member) ? rv[member] : null;
            PropertyDescriptor p = TypeDescriptor.GetProperties(o).Find(member, true);
            return p != null ? p.GetValue(o) : o;
        }

        void IRadListOwner.ItemsChanged()
        {
            object keep = SelectedItem;
            _syncing = true;
            try
            {
                _combo.BeginUpdate();
                _combo.Items.Clear();
                foreach (var i in Items) _combo.Items.Add(i);
                _combo.EndUpdate();
                int idx = keep == null ? -1 : Items.IndexOf((RadListDataItem)keep);
                _combo.SelectedIndex = idx;
            }
            finally { _syncing = false; }
            if (_combo.SelectedIndex != _lastIndex)
            {
                _lastIndex = _combo.SelectedIndex;
                OnSelectedIndexChanged(new PositionChangedEventArgs(_lastIndex));
            }
        }

        void IRadListOwner.ItemChanged(RadListDataItem item)
        {
            int i = Items.IndexOf(item);
            if (i >= 0 && i < _combo.Items.Count) { _syncing = true; _combo.Items[i] = item; _syncing = false; }
        }

        int IRadListOwner.IndexOf(RadListDataItem item) => Items.IndexOf(item);
        RadListDataItem IRadListOwner.SelectedItemOf => SelectedItem;

        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); if (BackColor.A == 255) _combo.BackColor = BackColor; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); _combo.ForeColor = ForeColor; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); _combo.Font = Font; }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); _combo.Enabled = Enabled; }
    }
    public delegate void RadPopupClosingEventHandler(object sender, RadPopupClosingEventArgs args);

    public class RadPopupClosingEventArgs : CancelEventArgs
    {
        public RadPopupClosingEventArgs(RadPopupCloseReason reason) { CloseReason = reason; }
        public RadPopupCloseReason CloseReason { get; }
    }

    public delegate void RadCheckedListDataItemEventHandler(object sender, RadCheckedListDataItemEventArgs e);

    public class RadCheckedListDataItemEventArgs : EventArgs
    {
        public RadCheckedListDataItemEventArgs(RadCheckedListDataItem item) { Item = item; }
        public RadCheckedListDataItem Item { get; }
    }

    /// <summary>The checked items of a checked drop-down; Clear unchecks them.</summary>
    public class CheckedItemCollection : ReadOnlyCollection<RadCheckedListDataItem>
    {
        internal CheckedItemCollection(IList<RadCheckedListDataItem> items) : base(items) { }
        public void Clear() { foreach (var i in this) i.Checked = false; }
    }

    /// <summary>A drop-down of check boxes; its text lists the checked items, joined by commas.</summary>
    public class RadCheckedDropDownList : RadControl, IRadListOwner
    {
        private readonly Button _face = new Button { TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.System };
        private readonly ToolStripDropDown _popup = new ToolStripDropDown();
        private readonly CheckedListBox _list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
        private bool _syncing;

        public event RadCheckedListDataItemEventHandler ItemCheckedChanged;

        public RadCheckedDropDownList()
        {
            Items = new RadListDataItemCollection(this);
            HostChild(_face);
            _popup.Items.Add(new ToolStripControlHost(_list) { AutoSize = false, Size = new Size(200, 150) });
            _face.Click += (s, e) => ShowDropDown();
            _list.ItemCheck += (s, e) =>
            {
                if (_syncing) return;
                if (e.Index >= 0 && e.Index < Items.Count && Items[e.Index] is RadCheckedListDataItem c) BeginInvoke(new Action(() => c.Checked = e.NewValue == CheckState.Checked));
            };
            Size = new Size(125, 20);
        }

        public RadListDataItemCollection Items { get; }
        public CheckedItemCollection CheckedItems => new CheckedItemCollection(Items.OfType<RadCheckedListDataItem>().Where(i => i.Checked).ToList());
        public AutoCompleteMode AutoCompleteMode { get; set; }
        public RadDropDownListElement CheckedDropDownListElement => DropDownListElement;
        /// <summary>
        /// NullText is only stored here; the face shows an empty caption when nothing is checked,
        /// while Telerik shows the NullText hint in that case.
        /// </summary>
        public string NullText { get; set; }
        public RadDropDownListElement DropDownListElement { get; } = new RadDropDownListElement();
        public override string Text { get => string.Join(", ", CheckedItems.Select(i => i.Text)); set { } }

        public void ShowDropDown()
        {
            _popup.Items[0].Size = new Size(Math.Max(Width, 120), Math.Min(300, 18 * Math.Max(1, Items.Count) + 6));
            _popup.Show(this, new Point(0, Height));
        }

        internal void OnItemCheckChanged(RadCheckedListDataItem item)
        {
            int i = Items.IndexOf(item);
            if (i >= 0 && i < _list.Items.Count) { _syncing = true; _list.SetItemChecked(i, item.Checked); _syncing = false; }
            _face.Text = Text;
            ItemCheckedChanged?.Invoke(this, new RadCheckedListDataItemEventArgs(item));
        }

        void IRadListOwner.ItemsChanged()
        {
            _syncing = true;
            _list.Items.Clear();
            foreach (var i in Items) _list.Items.Add(i, i.Checked);
            _syncing = false;
            _face.Text = Text;
        }

        void IRadListOwner.ItemChanged(RadListDataItem item) => ((IRadListOwner)this).ItemsChanged();
        int IRadListOwner.IndexOf(RadListDataItem item) => Items.IndexOf(item);
        RadListDataItem IRadListOwner.SelectedItemOf => null;
    }
}
