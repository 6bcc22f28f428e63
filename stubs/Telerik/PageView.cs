// Stand-in for Telerik UI for WinForms: RadPageView and its pages. The pages show as tabs of a Windows
// Forms TabControl; choosing a tab selects the page and raises SelectedPageChanging/Changed.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{

    public class RadPageViewItem : LightVisualElement
    {
        public RadPageViewPage Page { get; internal set; }
    }

    /// <summary>The strip of page tabs (the page view's child 0).</summary>
    public class RadPageViewElement : LightVisualElement
    {
        internal RadPageView Owner;
        /// <summary>
        /// ItemFitMode, ItemSizeMode, ShowItemCloseButton, ShowItemPinButton and StripButtons are
        /// only stored in this stub, so the tabs show no close or pin buttons and keep the
        /// TabControl's own sizing, unlike Telerik, where these settings change the strip.
        /// </summary>
        public StripViewItemFitMode ItemFitMode { get; set; }
        public PageViewItemSizeMode ItemSizeMode { get; set; }
        public bool ShowItemCloseButton { get; set; }
        public bool ShowItemPinButton { get; set; }
        public StripViewButtons StripButtons { get; set; }
        public StripViewAlignment StripAlignment { get => Owner?.StripAlignment ?? StripViewAlignment.Top; set { if (Owner != null) Owner.StripAlignment = value; } }
    }

    public class RadPageViewStripElement : RadPageViewElement { }
    public class StripViewItemContainer : LightVisualElement { }

    /// <summary>A page of a RadPageView: a panel whose Text is its tab's caption.</summary>
    public class RadPageViewPage : Panel
    {
        private Image _image;
        internal RadPageView Owner;

        public RadPageViewPage() { Dock = DockStyle.Fill; Item = new RadPageViewItem { Page = this }; }

        public RadPageViewItem Item { get; }
        public Image Image { get => _image; set { _image = value; Owner?.UpdatePage(this); } }
        /// <summary>
        /// ItemSize is only stored and does not size the tab here, unlike Telerik.
        /// </summary>
        public SizeF ItemSize { get; set; }
        public string ToolTipText { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Item.Text = Text;
            Owner?.UpdatePage(this);
        }
    }

    /// <summary>A page of a backstage view: a page that may also be a plain button.</summary>
    public class RadPageViewItemPage : RadPageViewPage
    {
        public PageViewItemType ItemType { get; set; }
    }

    public class RadPageViewPageCollection : Collection<RadPageViewPage>
    {
        private readonly RadPageView _owner;
        internal RadPageViewPageCollection(RadPageView owner) { _owner = owner; }
        public void AddRange(params RadPageViewPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, RadPageViewPage item) { base.InsertItem(index, item); _owner.PageAdded(item, index); }
        protected override void RemoveItem(int index) { var p = this[index]; base.RemoveItem(index); _owner.PageRemoved(p); }
        protected override void ClearItems() { foreach (var p in this.ToList()) _owner.PageRemoved(p); base.ClearItems(); }
    }

    /// <summary>Pages with tabs: SelectedPage is the shown one.</summary>
    public class RadPageView : RadControl
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private bool _syncing;
        private RadPageViewPage _selected;
        private PageViewMode _mode;

        public event EventHandler SelectedPageChanged;

        public RadPageView()
        {
            Pages = new RadPageViewPageCollection(this);
            ((RadPageViewElement)GetChildAt(0)).Owner = this;
            base.Controls.Add(_tabs);
            _tabs.SelectedIndexChanged += (s, e) =>
            {
                if (_syncing) return;
                _selected = _tabs.SelectedTab?.Tag as RadPageViewPage;
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            };
            Size = new Size(400, 300);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadPageViewStripElement());

        public RadPageViewPageCollection Pages { get; }
        public RadPageViewElement ViewElement => (RadPageViewElement)GetChildAt(0);
        public RadPageViewPage DefaultPage { get; set; }
        public PageViewItemSizeMode ItemSizeMode { get => ViewElement.ItemSizeMode; set => ViewElement.ItemSizeMode = value; }
        // A backstage view's element starts with its strip of items.
        public PageViewMode ViewMode { get => _mode; set { _mode = value; if (value == PageViewMode.Backstage && !(ViewElement.GetChildAt(0) is StripViewItemContainer)) ViewElement.Children.Insert(0, new StripViewItemContainer()); } }
        public StripViewAlignment StripAlignment
        {
            get => _tabs.Alignment == TabAlignment.Bottom ? StripViewAlignment.Bottom : _tabs.Alignment == TabAlignment.Left ? StripViewAlignment.Left : _tabs.Alignment == TabAlignment.Right ? StripViewAlignment.Right : StripViewAlignment.Top;
            set => _tabs.Alignment = value == StripViewAlignment.Bottom ? TabAlignment.Bottom : value == StripViewAlignment.Left ? TabAlignment.Left : value == StripViewAlignment.Right ? TabAlignment.Right : TabAlignment.Top;
        }

        public RadPageViewPage SelectedPage
        {
            get => _selected;
            // Only SelectedPageChanged is raised here, whereas Telerik first raises a cancellable
            // SelectedPageChanging, which this stub does not have.
            set
            {
                if (_selected == value) return;
                _selected = value;
                _syncing = true;
                try { _tabs.SelectedTab = value?.Parent as TabPage; }
                finally { _syncing = false; }
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Pages put in Controls (as a designer does) join Pages.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RadPageViewPage p && !Pages.Contains(p)) { base.Controls.Remove(p); Pages.Add(p); }
        }

        internal void PageAdded(RadPageViewPage page, int index)
        {
            page.Owner = this;
            var tab = new TabPage(page.Text ?? string.Empty) { Tag = page };
            page.Dock = DockStyle.Fill;
            tab.Controls.Add(page);
            _syncing = true;
            try { _tabs.TabPages.Insert(Math.Min(index, _tabs.TabCount), tab); }
            finally { _syncing = false; }
            UpdatePage(page);
            if (_selected == null) { _selected = page; _syncing = true; _tabs.SelectedTab = tab; _syncing = false; }
        }

        internal void PageRemoved(RadPageViewPage page)
        {
            if (page.Parent is TabPage tab)
            {
                _syncing = true;
                try { tab.Controls.Remove(page); _tabs.TabPages.Remove(tab); tab.Dispose(); }
                finally { _syncing = false; }
            }
            page.Owner = null;
            if (_selected == page)
            {
                _selected = _tabs.SelectedTab?.Tag as RadPageViewPage;
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void UpdatePage(RadPageViewPage page)
        {
            if (!(page.Parent is TabPage tab)) return;
            tab.Text = page.Text;
            tab.ToolTipText = page.ToolTipText;
            if (page.Image != null)
            {
                if (_tabs.ImageList == null) _tabs.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
                string key = page.Image.GetHashCode().ToString();
                if (!_tabs.ImageList.Images.ContainsKey(key)) _tabs.ImageList.Images.Add(key, page.Image);
                tab.ImageKey = key;
            }
        }
    }
}
