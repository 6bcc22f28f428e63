// Stand-in for Telerik UI for WinForms: RadTreeView and RadTreeNode. The tree is a Windows Forms
// TreeView that mirrors the RadTreeNode tree (each RadTreeNode keeps its TreeNode up to date) and raises
// the Telerik node events from the native ones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Imitates Telerik's tree with a Windows Forms TreeView. Each RadTreeNode holds the TreeNode
    /// that shows it, and that TreeNode's Tag points back to it. RadTreeNodeCollection rebuilds the
    /// native children whenever its list changes, except while the tree is inside BeginUpdate.
    /// Native expand, check and select events become the Telerik events only while the sync counter
    /// is zero. The stub raises that counter around its own writes to the native tree, so those
    /// writes don't echo back as user changes. A node's look comes from its own properties first,
    /// then from a NodeFormatting handler given an element made for that call.
    /// </summary>
    public delegate void TreeNodeCheckedEventHandler(object sender, TreeNodeCheckedEventArgs e);
    public delegate void TreeNodeFormattingEventHandler(object sender, TreeNodeFormattingEventArgs e);
    public delegate void CreateTreeNodeElementEventHandler(object sender, CreateTreeNodeElementEventArgs e);
    public delegate void NodesNeededEventHandler(object sender, NodesNeededEventArgs e);

    public class RadTreeViewEventArgs : EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node) { Node = node; }
        public RadTreeNode Node { get; }
    }

    public class RadTreeViewCancelEventArgs : CancelEventArgs
    {
        public RadTreeViewCancelEventArgs(RadTreeNode node) { Node = node; }
        public RadTreeNode Node { get; }
    }

    public class RadTreeViewMouseEventArgs : RadTreeViewEventArgs
    {
        public RadTreeViewMouseEventArgs(RadTreeNode node, MouseEventArgs original) : base(node) { OriginalEventArgs = original; }
        public MouseEventArgs OriginalEventArgs { get; }
    }

    public class TreeNodeCheckedEventArgs : RadTreeViewEventArgs
    {
        public TreeNodeCheckedEventArgs(RadTreeNode node) : base(node) { }
    }

    public class TreeNodeFormattingEventArgs : EventArgs
    {
        public TreeNodeFormattingEventArgs(TreeNodeElement element) { NodeElement = element; }
        public TreeNodeElement NodeElement { get; }
        public RadTreeNode Node => NodeElement.Data;
    }

    public class CreateTreeNodeElementEventArgs : EventArgs
    {
        public TreeNodeElement NodeElement { get; set; }
    }

    public class NodesNeededEventArgs : EventArgs
    {
        public NodesNeededEventArgs(RadTreeNode parent, IList<RadTreeNode> nodes) { Parent = parent; Nodes = nodes; }
        public RadTreeNode Parent { get; }
        public IList<RadTreeNode> Nodes { get; }
    }

    /// <summary>The element that shows a node; a formatting handler sets its look.</summary>
    public class TreeNodeElement : LightVisualElement
    {
        public TreeNodeElement() { ContentElement = new TreeNodeContentElement(); }
        public RadTreeNode Data { get; internal set; }
        public TreeNodeContentElement ContentElement { get; protected set; }
        public RadTreeViewElement TreeViewElement { get; internal set; }
        public LightVisualElement ExpanderElement { get; } = new LightVisualElement();
        protected virtual TreeNodeContentElement CreateContentElement() => new TreeNodeContentElement();
    }

    public class TreeNodeContentElement : LightVisualElement
    {
        public TreeNodeElement NodeElement { get; internal set; }
        public virtual void Synchronize() { }
    }

    /// <summary>The tree's element; Update redraws it after changes.</summary>
    public class RadTreeViewElement : LightVisualElement
    {
        public enum UpdateActions { Reset, Resume, ResumePaint, ViewReset, ExpandedChanged, ExpandedChangedUsingAnimation, StateChanged, ItemEdited, ItemAdded, ItemRemoved, ItemMoved, SortChanged }

        internal RadTreeView Owner;
        /// <summary>
        /// The action is ignored. Every call rebuilds the whole native tree from the root
        /// collection, unless an update is pending. Telerik's element instead updates by the kind
        /// of change it is given.
        /// </summary>
        public void Update(UpdateActions action) => Owner?.RefreshNodes();
        public void BeginUpdate() => Owner?.BeginUpdate();
        /// <summary>
        /// performUpdate and the action are ignored. The pending rebuild runs when the last update
        /// ends, even when performUpdate is false, which in Telerik skips the update.
        /// </summary>
        public void EndUpdate(bool performUpdate, UpdateActions action) => Owner?.EndUpdate();
    }

    /// <summary>A node of a tree: text, picture, check state, child Nodes.</summary>
    public class RadTreeNode : INotifyPropertyChanged
    {
        private string _text = string.Empty;
        private bool _checked;
        private bool _expanded;
        private bool _visible = true;
        private bool _enabled = true;
        private Image _image;
        private Color _fore = Color.Empty;
        private Color _back = Color.Empty;
        private Font _font;
        private string _toolTip;
        private CheckType _checkType = CheckType.CheckBox;
        internal TreeNode Native;
        internal RadTreeView TreeViewOwner;

        public event PropertyChangedEventHandler PropertyChanged;

        public RadTreeNode() { Nodes = new RadTreeNodeCollection(this, null); }
        public RadTreeNode(string text) : this() { _text = text ?? string.Empty; }

        public RadTreeNodeCollection Nodes { get; }
        public RadTreeNode Parent { get; internal set; }
        public RadTreeView TreeView => Parent != null ? Parent.TreeView : TreeViewOwner;
        public object Tag { get; set; }
        public object Value { get; set; }
        // Its text unless one is set, as in Telerik's tree (the code finds year and month nodes by it).
        private string _name;
        public string Name { get => _name ?? Text; set => _name = value; }
        public int ImageIndex { get; set; } = -1;
        /// <summary>
        /// Stored only. The native tree gives every row one height, so a per-node height has no
        /// effect here, unlike Telerik with AllowArbitraryItemHeight on.
        /// </summary>
        public int ItemHeight { get; set; }
        public RadContextMenu ContextMenu { get; set; }
        public int Level => Parent == null ? 0 : Parent.Level + 1;
        public int Index => Parent != null ? Parent.Nodes.IndexOf(this) : TreeViewOwner?.Nodes.IndexOf(this) ?? -1;

        public string FullPath
        {
            get
            {
                string sep = TreeView?.PathSeparator ?? "\\";
                return Parent == null ? Text : Parent.FullPath + sep + Text;
            }
        }

        public virtual string Text { get => _text; set { _text = value ?? string.Empty; Update(); Notify(nameof(Text)); } }
        public Image Image { get => _image; set { _image = value; Update(); } }
        public Color ForeColor { get => _fore; set { _fore = value; Update(); } }
        public Color BackColor { get => _back; set { _back = value; Update(); } }
        public Font Font { get => _font; set { _font = value; Update(); } }
        public string ToolTipText { get => _toolTip; set { _toolTip = value; Update(); } }
        public bool Enabled { get => _enabled; set { _enabled = value; Update(); } }
        public CheckType CheckType { get => _checkType; set { _checkType = value; Update(); } }

        public bool Visible
        {
            get => _visible;
            set { if (_visible == value) return; _visible = value; (Parent?.Nodes ?? TreeViewOwner?.Nodes)?.Resync(); }
        }

        public bool Expanded
        {
            get => _expanded;
            set
            {
                if (_expanded == value) return;
                var tv = TreeView;
                if (tv != null && !tv.RaiseExpandedChanging(this)) return;
                _expanded = value;
                if (Native != null && Native.IsExpanded != value) { if (value) Native.Expand(); else Native.Collapse(); }
                NotifyExpandedChanged(this);
                Notify(nameof(Expanded));
            }
        }

        public bool Checked
        {
            get => _checked;
            set => SetChecked(value, true);
        }

        public bool Selected
        {
            get => TreeView != null && TreeView.SelectedNodes.Contains(this);
            set { if (value && TreeView != null) TreeView.SelectedNode = this; }
        }

        internal void SetChecked(bool value, bool propagate)
        {
            if (_checked == value) return;
            var tv = TreeView;
            if (tv != null && !tv.RaiseCheckedChanging(this)) return;
            _checked = value;
            if (Native != null && Native.Checked != value) { tv?.BeginSync(); Native.Checked = value; tv?.EndSync(); }
            if (propagate && tv != null && tv.TriStateMode)
            {
                if (tv.AutoCheckChildNodes) foreach (var c in Nodes) c.SetChecked(value, true);
                Parent?.UpdateFromChildren();
            }
            tv?.RaiseCheckedChanged(this);
            Notify(nameof(Checked));
        }

        private void UpdateFromChildren()
        {
            // Tri-state here has only two states. A parent is ticked only when all its children
            // are ticked, and cleared otherwise. Telerik's tri-state mode instead shows an
            // indeterminate state for a mixed set of children.
            bool all = Nodes.Count > 0 && Nodes.All(n => n.Checked);
            if (_checked != all) SetChecked(all, false);
            Parent?.UpdateFromChildren();
        }

        protected internal virtual void UpdateChildrenCheckState() { foreach (var c in Nodes) c.SetChecked(_checked, true); }

        public void Expand() { if (_expanded) TreeView?.AskChildren(this); Expanded = true; }
        public void Collapse() => Expanded = false;
        public void ExpandAll() { Expanded = true; foreach (var n in Nodes) n.ExpandAll(); }
        public void EnsureVisible() { Native?.EnsureVisible(); }
        public void InvalidateOnState() => Update();
        protected internal virtual void NotifyExpandedChanged(RadTreeNode node) => TreeView?.RaiseExpandedChanged(node);

        public override string ToString() => Text;

        /// <summary>Brings the node's TreeNode in line with it.</summary>
        internal void Update()
        {
            if (Native == null) return;
            Native.Text = _text;
            Native.ToolTipText = _toolTip;
            Native.ForeColor = _enabled ? _fore : SystemColors.GrayText;
            Native.BackColor = _back;
            Native.NodeFont = _font;
            TreeView?.ApplyImage(this);
            TreeView?.FormatNode(this);
        }

        internal TreeNode MakeNative()
        {
            Native = new TreeNode(_text) { Tag = this, Checked = _checked };
            Update();
            foreach (var c in Nodes.Where(n => n.Visible)) Native.Nodes.Add(c.MakeNative());
            if (_expanded) Native.Expand();
            return Native;
        }

        protected void Notify(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>The child nodes of a node or the roots of a tree; changes show at once.</summary>
    public class RadTreeNodeCollection : Collection<RadTreeNode>
    {
        private readonly RadTreeNode _ownerNode;
        private readonly RadTreeView _ownerTree;

        internal RadTreeNodeCollection(RadTreeNode node, RadTreeView tree) { _ownerNode = node; _ownerTree = tree; }

        public RadTreeNode this[string name] => this.FirstOrDefault(n => n.Name == name || n.Text == name);

        public RadTreeNode Add(string text) { var n = new RadTreeNode(text); Add(n); return n; }
        public void AddRange(params RadTreeNode[] nodes) { foreach (var n in nodes) Add(n); }
        public void AddRange(IEnumerable<RadTreeNode> nodes) { foreach (var n in nodes.ToList()) Add(n); }
        public bool Contains(string name) => this.Any(n => n.Name == name);
        public void Remove(string name) { var n = this[name]; if (n != null) Remove(n); }

        private TreeNodeCollection NativeCollection => _ownerNode != null ? _ownerNode.Native?.Nodes : _ownerTree?.NativeTree.Nodes;
        private RadTreeView Tree => _ownerTree ?? _ownerNode?.TreeView;

        protected override void InsertItem(int index, RadTreeNode item)
        {
            item.Parent = _ownerNode;
            item.TreeViewOwner = _ownerTree;
            base.InsertItem(index, item);
            Resync();
        }

        protected override void SetItem(int index, RadTreeNode item)
        {
            item.Parent = _ownerNode;
            item.TreeViewOwner = _ownerTree;
            base.SetItem(index, item);
            Resync();
        }

        protected override void RemoveItem(int index)
        {
            var n = this[index];
            base.RemoveItem(index);
            n.Native?.Remove();
            n.Native = null;
            n.Parent = null;
            n.TreeViewOwner = null;
            Tree?.NodeRemoved(n);
        }

        protected override void ClearItems()
        {
            foreach (var n in this) { n.Parent = null; n.TreeViewOwner = null; n.Native = null; }
            base.ClearItems();
            NativeCollection?.Clear();
            _ownerTree?.AskRoot();
        }

        /// <summary>Rebuilds the native children from this collection.</summary>
        internal void Resync()
        {
            var native = NativeCollection;
            var tree = Tree;
            if (native == null || tree == null || tree.UpdateCount > 0) return;
            tree.BeginSync();
            try
            {
                native.Clear();
                var nodes = this.Where(n => n.Visible);
                if (tree.SortOrder != SortOrder.None)
                    nodes = tree.SortOrder == SortOrder.Ascending ? nodes.OrderBy(n => n.Text, StringComparer.CurrentCulture) : nodes.OrderByDescending(n => n.Text, StringComparer.CurrentCulture);
                foreach (var n in nodes) native.Add(n.MakeNative());
            }
            finally { tree.EndSync(); }
        }
    }

    public class CheckedTreeNodeCollection : ReadOnlyCollection<RadTreeNode>
    {
        internal CheckedTreeNodeCollection(IList<RadTreeNode> nodes) : base(nodes) { }
    }

    /// <summary>
    /// A tree of RadTreeNode. Expanding, collapsing (also by a double-click on the node), checking and
    /// selecting a node raise the Telerik events; a Changing handler may cancel the change.
    /// </summary>
    public class RadTreeView : RadControl
    {
        public delegate void RadTreeViewCancelEventHandler(object sender, RadTreeViewCancelEventArgs e);
        public delegate void TreeViewEventHandler(object sender, RadTreeViewEventArgs e);
        public delegate void TreeViewMouseEventHandler(object sender, RadTreeViewMouseEventArgs e);

        private readonly System.Windows.Forms.TreeView _tree = new FocusedTree { HideSelection = false, BorderStyle = BorderStyle.None };
        private readonly List<RadTreeNode> _selected = new List<RadTreeNode>();
        private int _sync;
        private ImageList _images;
        private SortOrder _sortOrder = SortOrder.None;
        internal int UpdateCount;

        public event RadTreeViewCancelEventHandler NodeExpandedChanging;
        public event TreeViewEventHandler NodeExpandedChanged;
        public event RadTreeViewCancelEventHandler NodeCheckedChanging;
        public event TreeNodeCheckedEventHandler NodeCheckedChanged;
        public event TreeViewMouseEventHandler NodeMouseDown;
        public event TreeViewEventHandler NodeMouseClick;
        public event EventHandler<RadTreeViewEventArgs> SelectedNodesChanged;
        public event TreeNodeFormattingEventHandler NodeFormatting;
        public event CreateTreeNodeElementEventHandler CreateNodeElement;
        public event NodesNeededEventHandler NodesNeeded;

        public RadTreeView()
        {
            Nodes = new RadTreeNodeCollection(null, this);
            TreeViewElement.Owner = this;
            HostChild(_tree);
            _tree.BeforeExpand += (s, e) => { if (_sync == 0 && Rad(e.Node) is RadTreeNode n && !n.Expanded) { n.Expanded = true; e.Cancel = !n.Expanded; } };
            _tree.BeforeCollapse += (s, e) => { if (_sync == 0 && Rad(e.Node) is RadTreeNode n && n.Expanded) { n.Expanded = false; e.Cancel = n.Expanded; } };
            // The native tree draws a box on every node: a node whose CheckType has none takes no tick from it.
            _tree.BeforeCheck += (s, e) => { if (_sync == 0 && Rad(e.Node) is RadTreeNode n && (n.CheckType == CheckType.None || n.CheckType == CheckType.NoCheckBox)) e.Cancel = true; };
            _tree.AfterCheck += (s, e) => { if (_sync == 0 && Rad(e.Node) is RadTreeNode n && n.Checked != e.Node.Checked) { n.Checked = e.Node.Checked; if (n.Checked != e.Node.Checked) { BeginSync(); e.Node.Checked = n.Checked; EndSync(); } } };
            _tree.AfterSelect += (s, e) =>
            {
                if (_sync > 0) return;
                var n = Rad(e.Node);
                _selected.Clear();
                if (n != null) _selected.Add(n);
                SelectedNodesChanged?.Invoke(this, new RadTreeViewEventArgs(SelectedNode));
            };
            _tree.AfterExpand += (s, e) => FormatShown();
            _tree.NodeMouseClick += (s, e) => { if (Rad(e.Node) is RadTreeNode n) NodeMouseClick?.Invoke(this, new RadTreeViewEventArgs(n)); };
            // A double-click toggles the node (a lazy one asks for its children); the native tree toggles by itself one with children hit on its text.
            _tree.NodeMouseDoubleClick += (s, e) => { if (e.Button == MouseButtons.Left && Rad(e.Node) is RadTreeNode n && (e.Node.Nodes.Count == 0 || !_tree.FullRowSelect && (e.X < e.Node.Bounds.Left || e.X > e.Node.Bounds.Right))) n.Expanded = !n.Expanded; };
            _tree.MouseDown += (s, e) =>
            {
                var hit = Rad(_tree.GetNodeAt(e.Location));
                if (hit == null) return;
                if (e.Button == MouseButtons.Right) SelectedNode = hit;
                NodeMouseDown?.Invoke(this, new RadTreeViewMouseEventArgs(hit, e));
                if (e.Button == MouseButtons.Right && hit.ContextMenu != null) hit.ContextMenu.Show(_tree, e.Location);
            };
            Size = new Size(150, 250);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadTreeViewElement());

        /// <summary>Mono's tree selects its first node when it takes the focus with none selected; Telerik's selects no node on focus.</summary>
        private sealed class FocusedTree : System.Windows.Forms.TreeView
        {
            private bool _focusing;
            protected override void OnGotFocus(EventArgs e) { _focusing = true; try { base.OnGotFocus(e); } finally { _focusing = false; } }
            protected override void OnBeforeSelect(TreeViewCancelEventArgs e) { if (_focusing && SelectedNode == null) e.Cancel = true; else base.OnBeforeSelect(e); }
        }

        private static RadTreeNode Rad(TreeNode n) => n?.Tag as RadTreeNode;
        internal System.Windows.Forms.TreeView NativeTree => _tree;
        internal void BeginSync() => _sync++;
        internal void EndSync() => _sync--;

        public RadTreeViewElement TreeViewElement => (RadTreeViewElement)GetChildAt(0);
        public RadTreeNodeCollection Nodes { get; }
        public bool CheckBoxes { get => _tree.CheckBoxes; set { _tree.CheckBoxes = value; RefreshNodes(); } }
        public bool TriStateMode { get; set; }
        public bool AutoCheckChildNodes { get; set; } = true;
        public void SuspendUpdate() => BeginUpdate();
        /// <summary>
        /// performLayout is ignored. This ends one level of BeginUpdate, and the last level
        /// rebuilds the native tree.
        /// </summary>
        public void ResumeUpdate(bool performLayout) => EndUpdate();

        /// <summary>The vertical scroll bar: Value is the index of the first shown node; setting it formats the shown nodes.</summary>
        public RadScrollBarElement VScrollBar => _vScroll ?? (_vScroll = new RadScrollBarElement
        {
            GetValue = () => _tree.TopNode == null ? 0 : VisibleNativeNodes().IndexOf(_tree.TopNode),
            SetValueAction = v => { var nodes = VisibleNativeNodes(); if (v >= 0 && v < nodes.Count) _tree.TopNode = nodes[v]; FormatShown(); },
            GetMaximum = () => VisibleNativeNodes().Count
        });
        private RadScrollBarElement _vScroll;

        private List<TreeNode> VisibleNativeNodes()
        {
            var list = new List<TreeNode>();
            for (var n = _tree.Nodes.Count > 0 ? _tree.Nodes[0] : null; n != null; n = n.NextVisibleNode) list.Add(n);
            return list;
        }
        public bool ShowNodeToolTips { get => _tree.ShowNodeToolTips; set => _tree.ShowNodeToolTips = value; }
        public bool ShowExpandCollapse { get => _tree.ShowPlusMinus; set => _tree.ShowPlusMinus = value; }
        public bool LazyMode { get; set; }
        /// <summary>
        /// Stored but never read by this stub, where every row takes ItemHeight. In Telerik it lets
        /// each node take its own height.
        /// </summary>
        public bool AllowArbitraryItemHeight { get; set; }
        public int ItemHeight { get => _tree.ItemHeight; set => _tree.ItemHeight = Math.Max(1, value); }
        /// <summary>
        /// Stored only. The native tree draws rows with no extra gap, unlike Telerik, which puts
        /// this many pixels between nodes.
        /// </summary>
        public int SpacingBetweenNodes { get; set; }
        public string PathSeparator { get => _tree.PathSeparator; set => _tree.PathSeparator = value; }
        public new ImageList ImageList { get => _images; set { _images = value; _tree.ImageList = value; } }
        public SortOrder SortOrder { get => _sortOrder; set { _sortOrder = value; RefreshNodes(); } }
        /// <summary>
        /// Holds at most one node, because the native tree selects one node at a time. This stub
        /// has no multi-select, unlike Telerik's tree.
        /// </summary>
        public IList<RadTreeNode> SelectedNodes => _selected;
        public CheckedTreeNodeCollection CheckedNodes => new CheckedTreeNodeCollection(AllNodes().Where(n => n.Checked).ToList());

        public RadTreeNode SelectedNode
        {
            get => _selected.FirstOrDefault();
            set
            {
                if (SelectedNode == value) return;
                if (value?.Native != null) _tree.SelectedNode = value.Native;
                else
                {
                    _selected.Clear();
                    if (value != null) _selected.Add(value);
                    BeginSync(); _tree.SelectedNode = null; EndSync();
                    SelectedNodesChanged?.Invoke(this, new RadTreeViewEventArgs(SelectedNode));
                }
            }
        }

        public new void BeginUpdate() { UpdateCount++; _tree.BeginUpdate(); }
        public new void EndUpdate() { if (UpdateCount > 0 && --UpdateCount == 0) { RefreshNodes(); } _tree.EndUpdate(); }
        public void ExpandAll() { foreach (var n in Nodes) n.ExpandAll(); }
        public RadTreeNode GetNodeByName(string name) => AllNodes().FirstOrDefault(n => n.Name == name);
        public RadTreeNode GetNodeByName(string name, RadTreeNode root) => (root == null ? AllNodes() : Flatten(root.Nodes)).FirstOrDefault(n => n.Name == name);
        public RadTreeNode GetNodeByPath(string path) => AllNodes().FirstOrDefault(n => n.FullPath == path);
        public RadTreeNode[] FindNodes(Predicate<RadTreeNode> match) => AllNodes().Where(n => match(n)).ToArray();

        internal IEnumerable<RadTreeNode> AllNodes() => Flatten(Nodes);
        private static IEnumerable<RadTreeNode> Flatten(IEnumerable<RadTreeNode> nodes)
        {
            foreach (var n in nodes.ToList())
            {
                yield return n;
                foreach (var c in Flatten(n.Nodes)) yield return c;
            }
        }

        internal void RefreshNodes() => Nodes.Resync();

        /// <summary>In lazy mode the tree asks for its first level (NodesNeeded, no parent) once shown,
        /// and again when its first level is cleared.</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            AskRoot();
        }

        internal void AskRoot()
        {
            if (!LazyMode || !IsHandleCreated || Nodes.Count > 0 || NodesNeeded == null) return;
            var list = new List<RadTreeNode>();
            NodesNeeded(this, new NodesNeededEventArgs(null, list));
            Nodes.AddRange(list);
        }

        internal void NodeRemoved(RadTreeNode n)
        {
            if (_selected.Remove(n)) SelectedNodesChanged?.Invoke(this, new RadTreeViewEventArgs(SelectedNode));
        }

        internal bool RaiseExpandedChanging(RadTreeNode n)
        {
            var e = new RadTreeViewCancelEventArgs(n);
            NodeExpandedChanging?.Invoke(this, e);
            if (!e.Cancel && !n.Expanded) AskChildren(n);
            return !e.Cancel;
        }

        /// <summary>A node without children asks for them (NodesNeeded) when it opens, or when an open one is expanded again.</summary>
        internal void AskChildren(RadTreeNode n)
        {
            if (n.Nodes.Count > 0 || NodesNeeded == null) return;
            var list = new List<RadTreeNode>();
            NodesNeeded(this, new NodesNeededEventArgs(n, list));
            n.Nodes.AddRange(list);
        }

        internal void RaiseExpandedChanged(RadTreeNode n) => NodeExpandedChanged?.Invoke(this, new RadTreeViewEventArgs(n));

        internal bool RaiseCheckedChanging(RadTreeNode n)
        {
            var e = new RadTreeViewCancelEventArgs(n);
            NodeCheckedChanging?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseCheckedChanged(RadTreeNode n) => NodeCheckedChanged?.Invoke(this, new TreeNodeCheckedEventArgs(n));

        internal void ApplyImage(RadTreeNode n)
        {
            if (n.Native == null) return;
            if (n.Image == null) { n.Native.ImageIndex = n.ImageIndex; n.Native.SelectedImageIndex = n.ImageIndex; return; }
            if (_tree.ImageList == null) _tree.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            var list = _tree.ImageList;
            int i = -1;
            for (int k = 0; k < list.Images.Count; k++) if (list.Images.Keys[k] == n.Image.GetHashCode().ToString()) { i = k; break; }
            if (i < 0) { list.Images.Add(n.Image.GetHashCode().ToString(), n.Image); i = list.Images.Count - 1; }
            n.Native.ImageIndex = i;
            n.Native.SelectedImageIndex = i;
        }

        internal TreeNodeElement MakeElement(RadTreeNode node)
        {
            var c = new CreateTreeNodeElementEventArgs();
            CreateNodeElement?.Invoke(this, c);
            var el = c.NodeElement ?? new TreeNodeElement();
            el.Data = node;
            el.TreeViewElement = TreeViewElement;
            el.ContentElement.NodeElement = el;
            el.Text = node.Text;
            return el;
        }

        private bool _formatting;

        /// <summary>Lets NodeFormatting set the node's colours and font.</summary>
        internal void FormatNode(RadTreeNode node)
        {
            // A handler that sets the node's text formats it again: that second pass is skipped.
            if (NodeFormatting == null || node.Native == null || _formatting) return;
            var el = MakeElement(node);
            _formatting = true;
            try { NodeFormatting(this, new TreeNodeFormattingEventArgs(el)); } finally { _formatting = false; }
            var content = el.ContentElement;
            if (content.HasLocalValue(RadElement.ForeColorProperty)) node.Native.ForeColor = content.ForeColor;
            else if (el.HasLocalValue(RadElement.ForeColorProperty)) node.Native.ForeColor = el.ForeColor;
            if (content.HasLocalValue(RadElement.FontProperty)) node.Native.NodeFont = content.Font;
            else if (el.HasLocalValue(RadElement.FontProperty)) node.Native.NodeFont = el.Font;
            if (el.HasLocalValue(RadElement.BackColorProperty)) node.Native.BackColor = el.BackColor;
        }

        /// <summary>Formats the nodes shown (those under expanded nodes), as Telerik's tree formats a node that comes into view.</summary>
        private void FormatShown() { foreach (var n in VisibleNativeNodes()) if (Rad(n) is RadTreeNode r) FormatNode(r); }

        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); if (BackColor.A == 255) _tree.BackColor = BackColor; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); _tree.ForeColor = ForeColor; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); _tree.Font = Font; }
    }
}
