// Stand-in for Telerik UI for WinForms: RadDock and its windows. Documents show as tabs in the middle;
// tool windows show as tabs on the side they are docked to (or in a floating form); every change of
// place is a transaction that raises TransactionCommitting/TransactionCommitted, and activating or
// closing a window raises the window events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI.Docking
{
    public delegate void DockWindowEventHandler(object sender, DockWindowEventArgs e);
    public delegate void DockWindowCancelEventHandler(object sender, DockWindowCancelEventArgs e);
    public delegate void RadDockTransactionEventHandler(object sender, RadDockTransactionEventArgs e);
    public delegate void RadDockTransactionCancelEventHandler(object sender, RadDockTransactionCancelEventArgs e);
    public delegate void FloatingWindowEventHandler(object sender, FloatingWindowEventArgs e);
    public delegate void AutoHideWindowDisplayingEventHandler(object sender, AutoHideWindowDisplayingEventArgs e);
    public delegate void DockTabStripItemCreatingEventHandler(object sender, TabStripItemCreatingEventArgs e);

    public class DockWindowEventArgs : EventArgs
    {
        public DockWindowEventArgs(DockWindow window) { DockWindow = window; }
        public DockWindow DockWindow { get; }
    }

    public class DockWindowCancelEventArgs : CancelEventArgs
    {
        public DockWindowCancelEventArgs(DockWindow oldWindow, DockWindow newWindow) { OldWindow = oldWindow; NewWindow = newWindow; }
        public DockWindowCancelEventArgs(DockWindow window) { NewWindow = window; OldWindow = window; }
        public DockWindow OldWindow { get; }
        public DockWindow NewWindow { get; }
    }

    public class AutoHideWindowDisplayingEventArgs : DockWindowCancelEventArgs
    {
        public AutoHideWindowDisplayingEventArgs(DockWindow window) : base(window) { }
    }

    public class RadDockTransactionEventArgs : EventArgs
    {
        public RadDockTransactionEventArgs(RadDockTransaction transaction) { Transaction = transaction; }
        public RadDockTransaction Transaction { get; }
    }

    public class RadDockTransactionCancelEventArgs : CancelEventArgs
    {
        public RadDockTransactionCancelEventArgs(RadDockTransaction transaction) { Transaction = transaction; }
        public RadDockTransaction Transaction { get; }
    }

    public class FloatingWindowEventArgs : EventArgs
    {
        public FloatingWindowEventArgs(FloatingWindow window) { Window = window; }
        public FloatingWindow Window { get; set; }
    }

    public class TabStripItemCreatingEventArgs : EventArgs
    {
        public TabStripItemCreatingEventArgs(TabStripItem item, DockWindow window) { TabItem = item; Window = window; }
        public TabStripItem TabItem { get; set; }
        public DockWindow Window { get; }
    }

    public class StateServiceStartingEventArgs : CancelEventArgs { }

    /// <summary>Events raised for every dock of the program.</summary>
    public static class RadDockEvents
    {
        public static event DockTabStripItemCreatingEventHandler TabStripItemCreating;
        internal static void RaiseTabStripItemCreating(object sender, TabStripItemCreatingEventArgs e) => TabStripItemCreating?.Invoke(sender, e);
    }

    /// <summary>A change of place of some windows.</summary>
    public class RadDockTransaction
    {
        public RadDockTransaction(IEnumerable<DockWindow> windows) { AssociatedWindows = windows.ToList(); }
        public List<DockWindow> AssociatedWindows { get; }
    }

    public class FloatTransaction : RadDockTransaction
    {
        public FloatTransaction(IEnumerable<DockWindow> windows) : base(windows) { }
    }

    public class RedockTransaction : RadDockTransaction
    {
        public RedockTransaction(IEnumerable<DockWindow> windows, RedockTransactionReason reason) : base(windows) { Reason = reason; }
        public RedockTransactionReason Reason { get; }
    }

    public class DragDropTransaction : RadDockTransaction
    {
        /// <summary>
        /// The state, target, strip and position are dropped in this stub and only the window is
        /// kept, unlike Telerik, whose DragDropTransaction also keeps where the window was dropped.
        /// </summary>
        public DragDropTransaction(DockState state, DockWindow window, object target, object tabStrip, DockPosition position) : base(new[] { window }) { }
    }

    public class CloseTransaction : RadDockTransaction
    {
        public CloseTransaction(IEnumerable<DockWindow> windows) : base(windows) { }
    }

    /// <summary>The tab that shows a window in a strip.</summary>
    public class TabStripItem : RadButtonItem
    {
        internal TabPage Page;
        /// <summary>The window the tab shows.</summary>
        public DockWindow TabPanel { get; internal set; }
        public new string Text { get => base.Text; set { base.Text = value; if (Page != null) Page.Text = value; } }
    }

    public class AutoHideTabStripElement : LightVisualElement { }

    /// <summary>The element tree of RadDock; child 2 holds the auto-hide strips (the last at 3).</summary>
    internal class RadDockElement : LightVisualElement
    {
        public RadDockElement()
        {
            var strips = new LightVisualElement();
            strips.Children.Clear();
            for (int i = 0; i < 4; i++) strips.Children.Add(new AutoHideTabStripElement());
            Children[2] = strips;
        }
    }


    /// <summary>A window of a RadDock: a container control shown as a tab.</summary>
    public class DockWindow : ContainerControl
    {
        private Image _image;
        internal RadDock Manager;
        internal DockPosition Side = DockPosition.Fill;

        public DockWindow() { Dock = DockStyle.Fill; TabStripItem.TabPanel = this; }

        private DockState _state = DockState.Docked;

        /// <summary>Where the window is; setting it moves the window there.</summary>
        public DockState DockState
        {
            get => _state;
            set { if (Manager != null && _state != value) Manager.SetWindowState(this, value); else _state = value; }
        }
        internal void SetStateValue(DockState s) => _state = s;
        public DockState PreviousDockState { get; set; } = DockState.Docked;
        public TabStripItem AutoHideTab => DockState == DockState.AutoHide ? TabStripItem : null;
        public AllowedDockState AllowedDockState { get; set; } = AllowedDockState.All;
        public DockWindowCloseAction CloseAction { get; set; } = DockWindowCloseAction.CloseAndDispose;
        private ToolStripCaptionButtons _toolButtons = ToolStripCaptionButtons.All;
        private DocumentStripButtons _documentButtons = DocumentStripButtons.All;
        /// <summary>The buttons a tool strip shows while this window is its selected one (Close closes it).</summary>
        public ToolStripCaptionButtons ToolCaptionButtons { get => _toolButtons; set { _toolButtons = value; Manager?.ShowButtons(this); } }
        /// <summary>The buttons the document strip shows while this window is its selected one (Close closes it).</summary>
        public DocumentStripButtons DocumentButtons { get => _documentButtons; set { _documentButtons = value; Manager?.ShowButtons(this); } }
        public RadDock DockManager => Manager;
        public Image Image { get => _image; set { _image = value; Manager?.UpdateTab(this); } }
        public TabStripItem TabStripItem { get; } = new TabStripItem();
        public DockTabStrip DockTabStrip => Manager?.StripOf(this);
        public DockTabStrip TabStrip => DockTabStrip;
        public Form FloatingParent { get; internal set; }
        public bool IsInFloatingMode => FloatingParent != null;
        public string Caption { get => Text; set => Text = value; }
        public Size DefaultFloatingSize { get; set; } = new Size(300, 300);

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            TabStripItem.Text = Text;
            Manager?.UpdateTab(this);
            if (FloatingParent != null) FloatingParent.Text = Text;
        }

        /// <summary>Closes the window as its CloseAction says (hide, close, or close and dispose).</summary>
        public void Close() => Manager?.CloseWindow(this);
        public void DockTo(DockWindow target, DockPosition position) => (Manager ?? target?.Manager)?.DockWindow(this, target, position);
        public void AutoHide() => Manager?.AutoHideWindow(this);
    }

    public class ToolWindow : DockWindow
    {
        public ToolWindow() { DockState = DockState.Docked; }
        public ToolWindow(string text) : this() { Text = text; }
        public AutoHidePosition AutoHidePosition { get; set; } = AutoHidePosition.Auto;
    }

    public class DocumentWindow : DockWindow
    {
        public DocumentWindow() { DockState = DockState.TabbedDocument; Side = DockPosition.Fill; }
        public DocumentWindow(string text) : this() { Text = text; }
    }

    public class TabStripPanel : SplitPanel
    {
        /// <summary>
        /// SelectedIndex is a plain value in this stub, and setting it selects no tab, unlike
        /// Telerik, where it selects the strip's tab at that index.
        /// </summary>
        public int SelectedIndex { get; set; }
        public bool CanUpdateChildIndex { get; set; }
        public RadPageViewStripElement TabStripElement { get; } = new RadPageViewStripElement();
    }

    /// <summary>A strip of window tabs; the dock keeps one per side and one for documents.</summary>
    public class DockTabStrip : TabStripPanel
    {
        internal Func<TabControl> Tabs;
        public DockTabStrip() { Controls = new StripWindows(this); }
        /// <summary>The strip's windows in tab order (each is hosted in a tab page of the side).</summary>
        public new StripWindows Controls { get; }
        internal void AddControl(Control control) => base.Controls.Add(control);
        public RadDock DockManager { get; internal set; }
        public DockWindow ActiveWindow { get => DockManager?.ActiveWindow; set { if (DockManager != null) DockManager.ActiveWindow = value; } }
        public AutoHidePosition AutoHidePosition { get; set; }
    }

    public class StripWindows
    {
        private readonly DockTabStrip _strip;
        internal StripWindows(DockTabStrip strip) { _strip = strip; }
        private List<DockWindow> Windows => _strip.Tabs?.Invoke()?.TabPages.Cast<TabPage>().Select(p => p.Tag as DockWindow).Where(w => w != null).ToList() ?? new List<DockWindow>();
        public int Count => Windows.Count;
        public Control this[int index] => Windows[index];
        public void SetChildIndex(Control child, int index) => _strip.DockManager?.MoveTab(child as DockWindow, index);
        public void Add(Control control) => _strip.AddControl(control);
    }

    /// <summary>
    /// A side of a dock (or its documents, at Fill), split like the real one's: the side's tabs, a
    /// close button at the right end of their row, and an inner edge that resizes the side when dragged.
    /// </summary>
    internal sealed class SideArea : Panel
    {
        private Point _from;
        private Size _start;
        /// <summary>Shown while the strip's selected window asks for Close (a flat 16-pixel ×); a click closes that window.</summary>
        public readonly Button Close = new Button { AccessibleName = "Close", FlatStyle = FlatStyle.Flat, BackColor = SystemColors.Control, Size = new Size(16, 16), Visible = false, TabStop = false };

        public SideArea(DockStyle side, TabControl tabs, int edgeWidth, Action<DockWindow> close)
        {
            Dock = side;
            bool across = side == DockStyle.Left || side == DockStyle.Right;
            var edge = new Control { Cursor = across ? Cursors.VSplit : Cursors.HSplit, Visible = side != DockStyle.Fill };
            Padding = new Padding(side == DockStyle.Right ? edgeWidth : 0, side == DockStyle.Bottom ? edgeWidth : 0, side == DockStyle.Left ? edgeWidth : 0, side == DockStyle.Top ? edgeWidth : 0);
            Layout += (s, e) => edge.Bounds = side == DockStyle.Right ? new Rectangle(0, 0, edgeWidth, Height) : side == DockStyle.Left ? new Rectangle(Width - edgeWidth, 0, edgeWidth, Height)
                : side == DockStyle.Bottom ? new Rectangle(0, 0, Width, edgeWidth) : new Rectangle(0, Height - edgeWidth, Width, edgeWidth);
            Layout += (s, e) => Close.Location = new Point(Width - Padding.Right - Close.Width - 2, tabs.Alignment == TabAlignment.Bottom ? Height - Padding.Bottom - Close.Height - 2 : Padding.Top + 2);
            Close.FlatAppearance.BorderSize = 0;
            // Mono draws no text on a button this small: the × is drawn.
            Close.Paint += (s, e) => { e.Graphics.DrawLine(SystemPens.ControlText, 4, 4, 11, 11); e.Graphics.DrawLine(SystemPens.ControlText, 11, 4, 4, 11); };
            Close.Click += (s, e) => close(tabs.SelectedTab?.Tag as DockWindow);
            edge.MouseDown += (s, e) => { _from = Cursor.Position; _start = Size; };
            edge.MouseMove += (s, e) =>
            {
                if (e.Button != MouseButtons.Left) return;
                int dx = Cursor.Position.X - _from.X, dy = Cursor.Position.Y - _from.Y;
                if (across) Width = Math.Max(edgeWidth, _start.Width + (side == DockStyle.Right ? -dx : dx));
                else Height = Math.Max(edgeWidth, _start.Height + (side == DockStyle.Bottom ? -dy : dy));
            };
            Controls.Add(Close);
            Controls.Add(tabs);
            Controls.Add(edge);
        }
    }

    public class ToolTabStrip : DockTabStrip
    {
        public RadButtonElement AutoHideButton { get; } = new RadButtonElement();
    }

    public class DocumentTabStrip : DockTabStrip { }

    public class DocumentContainer : SplitPanel
    {
        public int SplitterWidth { get; set; } = 4;
    }

    public class FloatingWindow : Form
    {
        public FloatingWindow() { FormBorderStyle = FormBorderStyle.SizableToolWindow; ShowInTaskbar = false; StartPosition = FormStartPosition.CenterScreen; }
        public RadFormElement FormElement { get; } = new RadFormElement();
        public RadDock DockManager { get; internal set; }
        public string ThemeName { get; set; }
    }

    public class DocumentManager
    {
        internal RadDock Owner;
        public DockWindowInsertOrder DocumentInsertOrder { get; set; }
        /// <summary>
        /// This stub gives null whenever the active window is not a document, unlike Telerik, where
        /// ActiveDocument stays the last active document while a tool window is active.
        /// </summary>
        public DockWindow ActiveDocument => Owner?.ActiveWindow is DockWindow w && w.DockState == DockState.TabbedDocument ? w : null;
        public DockWindow[] DocumentArray => Owner?.DockWindows.Where(w => w.DockState == DockState.TabbedDocument).ToArray() ?? new DockWindow[0];
    }

    /// <summary>Lets a dock's context menus be turned on or off.</summary>
    public class ContextMenuService
    {
        /// <summary>
        /// The flags are only stored and this stub shows no context menus, while Telerik's dock
        /// shows them on tabs and captions when they are allowed.
        /// </summary>
        public bool AllowDocumentContextMenu { get; set; } = true;
        public bool AllowToolContextMenu { get; set; } = true;
    }

    public class DragDropService
    {
        public bool Enabled { get; set; } = true;
        public DragDropMode DragDropMode { get; set; }
        /// <summary>
        /// This stub never raises Starting and reads Enabled nowhere, because it has no dragging of
        /// windows; in Telerik, Starting is raised as a drag begins and may cancel it.
        /// </summary>
        public event EventHandler<StateServiceStartingEventArgs> Starting;
    }

    public class DockWindowCollection : ReadOnlyCollection<DockWindow>
    {
        internal DockWindowCollection(IList<DockWindow> list) : base(list) { }
    }

    public class RadDockXmlSerializationInfo
    {
        public bool SerializeDefaultValues { get; set; }
        public List<PropertySerializationMetadata> SerializationMetadata { get; } = new List<PropertySerializationMetadata>
        {
            new PropertySerializationMetadata { PropertyName = "Location" }, new PropertySerializationMetadata { PropertyName = "Size" }, new PropertySerializationMetadata { PropertyName = "IsExpanded" }
        };
    }

    /// <summary>Whether one property is written when the layout is saved.</summary>
    public class PropertySerializationMetadata
    {
        public bool ShouldSerializeProperty { get; set; } = true;
        public string PropertyName { get; set; }
    }

    /// <summary>
    /// A docking manager. DockWindow puts a window on a side (as a tab of that side's strip),
    /// AddDocument puts it among the documents in the middle, FloatWindow in a form of its own.
    /// </summary>
    public class RadDock : RadSplitContainer
    {
        private readonly TabControl _documents = new TabControl { Dock = DockStyle.Fill };
        private readonly Dictionary<DockPosition, TabControl> _sides = new Dictionary<DockPosition, TabControl>();
        private readonly List<DockWindow> _windows = new List<DockWindow>();
        private readonly Dictionary<DockPosition, ToolTabStrip> _strips = new Dictionary<DockPosition, ToolTabStrip>();
        private readonly DocumentTabStrip _docStrip = new DocumentTabStrip();
        private readonly ContextMenuService _menus = new ContextMenuService();
        private readonly DragDropService _drag = new DragDropService();
        private DockWindow _active;
        private bool _documentsShown = true;
        // What fills the middle: the documents, or with them hidden the first side docked.
        private Control _fill;
        private int _transactions;
        private bool _syncing;

        public event DockWindowCancelEventHandler ActiveWindowChanging;
        public event DockWindowEventHandler ActiveWindowChanged;
        public event DockWindowCancelEventHandler DockWindowClosing;
        public event DockWindowEventHandler DockStateChanged;
        public event RadDockTransactionEventHandler TransactionCommitted;
        public event RadDockTransactionCancelEventHandler TransactionCommitting;
        public event FloatingWindowEventHandler FloatingWindowCreated;
        public event DockWindowEventHandler AutoHideWindowDisplayed;
        public event AutoHideWindowDisplayingEventHandler AutoHideWindowDisplaying;

        public RadDock()
        {
            base.Controls.Add(_fill = new SideArea(DockStyle.Fill, _documents, 0, CloseWindow));
            _documents.SelectedIndexChanged += (s, e) => { ShowSelected(_documents); if (!_syncing) Activate(_documents.SelectedTab?.Tag as DockWindow); };
            _documents.MouseUp += (s, e) => TabClicked(_documents, e);
            _docStrip.DockManager = this;
            _docStrip.Tabs = () => _documents;
            DocumentManager = new DocumentManager { Owner = this };
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadDockElement());

        public DocumentManager DocumentManager { get; }
        public DocumentContainer MainDocumentContainer { get; set; }
        public bool MainDocumentContainerVisible { get => _documentsShown; set => _documents.Visible = _documents.Parent.Visible = _documentsShown = value; }
        public DragDropMode DragDropMode { get => _drag.DragDropMode; set => _drag.DragDropMode = value; }
        public DockWindowInsertOrder ToolWindowInsertOrder { get; set; }
        public RadDockXmlSerializationInfo XmlSerializationInfo { get; } = new RadDockXmlSerializationInfo();
        public DockWindowCollection DockWindows => new DockWindowCollection(InLayoutOrder());

        /// <summary>
        /// The windows as the layout shows them: left side, top, documents, bottom, right side, and in
        /// each the tabs from first to last; then the hidden ones, which it shows nowhere.
        /// </summary>
        private List<DockWindow> InLayoutOrder()
        {
            int Rank(DockWindow w) => w.DockState == DockState.Hidden ? 5 : w.DockState == DockState.TabbedDocument ? 2 : Array.IndexOf(new[] { DockPosition.Left, DockPosition.Top, DockPosition.Fill, DockPosition.Bottom, DockPosition.Right }, w.Side);
            int Tab(DockWindow w) => w.Parent is TabPage p && p.Parent is TabControl tc ? tc.TabPages.IndexOf(p) : int.MaxValue;
            return _windows.OrderBy(Rank).ThenBy(Tab).ToList();
        }
        public new ControlCollection Controls => base.Controls;

        public DockWindow ActiveWindow
        {
            get => _active;
            set => Activate(value);
        }

        public T GetService<T>() where T : class
        {
            if (typeof(T) == typeof(ContextMenuService)) return _menus as T;
            if (typeof(T) == typeof(DragDropService)) return _drag as T;
            // Every other service type gives null in this stub, unlike Telerik, whose dock
            // registers further services.
            return null;
        }
        public T[] GetWindows<T>() where T : DockWindow => _windows.OfType<T>().ToArray();
        public DockWindow this[string name] => _windows.FirstOrDefault(w => w.Name == name);

        /// <summary>
        /// The block is only counted in this stub: the count is read nowhere and each transaction
        /// still commits at once, unlike Telerik, where a block holds back the layout work until
        /// its end.
        /// </summary>
        public void BeginTransactionBlock() => _transactions++;
        public void EndTransactionBlock() { if (_transactions > 0) _transactions--; }

        /// <summary>Docks the window on a side of the dock (Fill puts it among the documents).</summary>
        public void DockWindow(DockWindow window, DockPosition position) => Place(window, position == DockPosition.Fill ? DockState.TabbedDocument : DockState.Docked, position, new RadDockTransaction(new[] { window }));

        public void DockWindow(DockWindow window, DockWindow target, DockPosition position)
        {
            // With a target and a side other than Fill, this stub ignores the target and docks on
            // that side of the whole dock, unlike Telerik, which splits the target's container.
            // Fill puts the window in the target's strip.
            DockPosition side = target != null && position == DockPosition.Fill ? target.Side : position;
            DockState state = target != null && position == DockPosition.Fill ? target.DockState : (side == DockPosition.Fill ? DockState.TabbedDocument : DockState.Docked);
            Place(window, state, side, new RadDockTransaction(new[] { window }));
        }

        /// <summary>Adds the window among the documents and makes it active.</summary>
        public void AddDocument(DockWindow window) => Place(window, DockState.TabbedDocument, DockPosition.Fill, new RadDockTransaction(new[] { window }));

        public void FloatWindow(DockWindow window) => FloatWindow(window, new Rectangle(Point.Empty, window.DefaultFloatingSize));

        public void FloatWindow(DockWindow window, Rectangle bounds)
        {
            var t = new FloatTransaction(new[] { window });
            if (!Committing(t)) return;
            Detach(window);
            Register(window);
            var f = new FloatingWindow { Text = window.Text, DockManager = this, Size = bounds.Size };
            if (bounds.Location != Point.Empty) { f.StartPosition = FormStartPosition.Manual; f.Location = bounds.Location; }
            f.Controls.Add(window);
            window.Dock = DockStyle.Fill;
            window.FloatingParent = f;
            f.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing && window.FloatingParent == f) { e.Cancel = true; CloseWindow(window); } };
            SetState(window, DockState.Floating);
            FloatingWindowCreated?.Invoke(this, new FloatingWindowEventArgs(f));
            f.Show(FindForm());
            Committed(t);
            Activate(window);
        }

        public void AutoHideWindow(DockWindow window)
        {
            var side = window is ToolWindow tw && tw.AutoHidePosition != AutoHidePosition.Auto ? (DockPosition)(int)tw.AutoHidePosition : (window.Side == DockPosition.Fill ? DockPosition.Left : window.Side);
            var e = new AutoHideWindowDisplayingEventArgs(window);
            // This stub ignores a Cancel set by a handler and auto-hides the window anyway, unlike
            // Telerik, where cancelling stops the window from being shown.
            AutoHideWindowDisplaying?.Invoke(this, e);
            Place(window, DockState.AutoHide, side, new RadDockTransaction(new[] { window }));
            AutoHideWindowDisplayed?.Invoke(this, new DockWindowEventArgs(window));
        }

        public void HideWindow(DockWindow window)
        {
            Detach(window);
            SetState(window, DockState.Hidden);
        }

        public void SetWindowState(DockWindow window, DockState state)
        {
            switch (state)
            {
                case DockState.TabbedDocument: AddDocument(window); break;
                case DockState.Floating: FloatWindow(window); break;
                case DockState.AutoHide: AutoHideWindow(window); break;
                case DockState.Hidden: HideWindow(window); break;
                default: DockWindow(window, window.Side == DockPosition.Fill ? DockPosition.Left : window.Side); break;
            }
        }

        /// <summary>Closes the window: DockWindowClosing may cancel; CloseAction decides hide or close.</summary>
        public void CloseWindow(DockWindow window)
        {
            if (window == null || !_windows.Contains(window)) return;
            var c = new DockWindowCancelEventArgs(window);
            DockWindowClosing?.Invoke(this, c);
            if (c.Cancel) return;
            var t = new CloseTransaction(new[] { window });
            if (!Committing(t)) return;
            // The active window closed: the window whose page its strip then shows becomes active.
            var tabs = _active == window ? (window.Parent as TabPage)?.Parent as TabControl : null;
            if (window.CloseAction == DockWindowCloseAction.Hide) HideWindow(window);
            else
            {
                Detach(window);
                _windows.Remove(window);
                window.Manager = null;
                SetState(window, DockState.Hidden);
                if (window.CloseAction == DockWindowCloseAction.CloseAndDispose) window.Dispose();
            }
            Activate(tabs?.SelectedTab?.Tag as DockWindow);
            Committed(t);
        }

        public void CloseWindows(IEnumerable<DockWindow> windows) { foreach (var w in windows.ToList()) CloseWindow(w); }
        public void CloseAllWindows() => CloseWindows(_windows.ToList());

        /// <summary>Takes the window out of the dock without closing events.</summary>
        public void RemoveWindow(DockWindow window) => RemoveWindow(window, DockWindowCloseAction.Close);

        public void RemoveWindow(DockWindow window, DockWindowCloseAction action)
        {
            if (window == null) return;
            Detach(window);
            _windows.Remove(window);
            window.Manager = null;
            if (action == DockWindowCloseAction.CloseAndDispose) window.Dispose();
        }

        /// <summary>The layout: each window's name, text, state and side.</summary>
        private System.Xml.Linq.XDocument LayoutXml()
        {
            return new System.Xml.Linq.XDocument(new System.Xml.Linq.XElement("RadDock",
                InLayoutOrder().Select(w => new System.Xml.Linq.XElement("Window", new System.Xml.Linq.XAttribute("Name", w.Name ?? string.Empty), new System.Xml.Linq.XAttribute("Text", w.Text ?? string.Empty), new System.Xml.Linq.XAttribute("State", w.DockState), new System.Xml.Linq.XAttribute("Side", w.Side),
                    new System.Xml.Linq.XAttribute("Type", w is DocumentWindow ? "Document" : "Tool")))));
        }

        /// <summary>
        /// Puts the windows named in the layout back in the state and side saved for them, in the
        /// saved order; a window the dock lacks is made empty (a tool or document window, with its
        /// name and text), for the program to fill.
        /// </summary>
        private void LoadFromXml(System.Xml.Linq.XDocument doc)
        {
            if (doc.Root == null) return;
            foreach (var e in doc.Root.Elements("Window"))
            {
                var w = this[(string)e.Attribute("Name")];
                Enum.TryParse((string)e.Attribute("Side"), out DockPosition side);
                bool known = Enum.TryParse((string)e.Attribute("State"), out DockState state);
                if (w == null)
                {
                    w = (string)e.Attribute("Type") == "Document" ? new DocumentWindow() : (DockWindow)new ToolWindow();
                    w.Name = (string)e.Attribute("Name");
                    w.Text = (string)e.Attribute("Text");
                    if (state == DockState.TabbedDocument) AddDocument(w); else DockWindow(w, side == DockPosition.Fill ? DockPosition.Left : side);
                    MoveTab(w, int.MaxValue);
                    if (known && state != DockState.TabbedDocument && state != DockState.Docked) SetWindowState(w, state);
                    continue;
                }
                w.Side = side;
                if (known) SetWindowState(w, state);
            }
        }

        public void LoadFromXml(System.IO.Stream stream) { var doc = System.Xml.Linq.XDocument.Load(stream); LoadFromXml(doc); }
        public void SaveToXml(System.IO.Stream stream) => LayoutXml().Save(stream);

        internal DockTabStrip StripOf(DockWindow w)
        {
            if (w.DockState == DockState.TabbedDocument) return _docStrip;
            return SideStrip(w.Side);
        }

        private ToolTabStrip SideStrip(DockPosition side)
        {
            if (!_strips.TryGetValue(side, out var s)) _strips[side] = s = new ToolTabStrip { DockManager = this, Tabs = () => _sides.TryGetValue(side, out var t) ? t : null };
            return s;
        }

        /// <summary>A click on a tab (any button) is a click of the window's tab item.</summary>
        private static void TabClicked(TabControl tabs, MouseEventArgs e)
        {
            for (int i = 0; i < tabs.TabCount; i++)
                if (tabs.GetTabRect(i).Contains(e.Location) && tabs.TabPages[i].Tag is DockWindow w)
                    w.TabStripItem.RaiseClick(e);
        }

        /// <summary>Puts a window's tab at the index among its strip's tabs, leaving the active window as it is.</summary>
        internal void MoveTab(DockWindow window, int index)
        {
            if (!(window?.Parent is TabPage page) || !(page.Parent is TabControl tabs)) return;
            var selected = tabs.SelectedTab;
            _syncing = true;
            try
            {
                tabs.TabPages.Remove(page);
                tabs.TabPages.Insert(Math.Min(index, tabs.TabPages.Count), page);
                tabs.SelectedTab = selected;
                ShowSelected(tabs);
            }
            finally { _syncing = false; }
        }

        /// <summary>
        /// Shows the selected page alone: Mono's TabControl hides the page at the old selected index, which
        /// after a page is put in or taken out before it is another page (TabPage's own Visible sets nothing).
        /// The strip's close button shows while the selected window asks for Close (DocumentButtons on the
        /// documents, ToolCaptionButtons on a side).
        /// </summary>
        private void ShowSelected(TabControl tabs)
        {
            foreach (Control p in tabs.TabPages) p.Visible = p == tabs.SelectedTab;
            var w = tabs.SelectedTab?.Tag as DockWindow;
            ((SideArea)tabs.Parent).Close.Visible = w != null && (tabs == _documents ? (w.DocumentButtons & DocumentStripButtons.Close) != 0 : (w.ToolCaptionButtons & ToolStripCaptionButtons.Close) != 0);
        }

        internal void ShowButtons(DockWindow window) { if (window.Parent?.Parent is TabControl tabs) ShowSelected(tabs); }

        internal void UpdateTab(DockWindow w)
        {
            var page = w.Parent as TabPage;
            if (page == null) return;
            page.Text = w.Text;
            if (w.Image != null)
            {
                var tc = page.Parent as TabControl;
                if (tc == null) return;
                if (tc.ImageList == null) tc.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
                string key = w.Image.GetHashCode().ToString();
                if (!tc.ImageList.Images.ContainsKey(key)) tc.ImageList.Images.Add(key, w.Image);
                page.ImageKey = key;
            }
        }

        private void Register(DockWindow window)
        {
            if (_windows.Contains(window)) return;
            window.Manager = this;
            _windows.Add(window);
        }

        private bool Committing(RadDockTransaction t)
        {
            var e = new RadDockTransactionCancelEventArgs(t);
            TransactionCommitting?.Invoke(this, e);
            return !e.Cancel;
        }

        private void Committed(RadDockTransaction t) => TransactionCommitted?.Invoke(this, new RadDockTransactionEventArgs(t));

        private void SetState(DockWindow window, DockState state)
        {
            if (window.DockState == state) return;
            window.PreviousDockState = window.DockState;
            window.SetStateValue(state);
            DockStateChanged?.Invoke(this, new DockWindowEventArgs(window));
        }

        private void Place(DockWindow window, DockState state, DockPosition side, RadDockTransaction t)
        {
            if (!Committing(t)) return;
            Detach(window);
            Register(window);
            window.Side = side;
            TabControl tabs = state == DockState.TabbedDocument ? _documents : SideTabs(side);
            var page = new TabPage(window.Text ?? string.Empty) { Tag = window };
            window.Dock = DockStyle.Fill;
            page.Controls.Add(window);
            var item = new TabStripItemCreatingEventArgs(window.TabStripItem, window);
            RadDockEvents.RaiseTabStripItemCreating(this, item);
            window.TabStripItem.Page = page;
            _syncing = true;
            try
            {
                // The insert at index 0 is made for documents only, so a tool window's tab is
                // always appended and ToolWindowInsertOrder has no effect in this stub, while
                // Telerik places tool tabs as that setting says.
                bool inFront = state == DockState.TabbedDocument ? DocumentManager.DocumentInsertOrder != DockWindowInsertOrder.ToBack : ToolWindowInsertOrder == DockWindowInsertOrder.InFront;
                if (inFront && state == DockState.TabbedDocument) tabs.TabPages.Insert(0, page); else tabs.TabPages.Add(page);
                // Mono's TabControl keeps its selected index when a page goes in before the selected
                // one, so that the index names the new page while the old one is shown: select that one.
                if (tabs.SelectedIndex == 0 && tabs.TabCount > 1 && tabs.TabPages[0] == page) tabs.SelectedIndex = 1;
                tabs.Visible = true;
                tabs.Parent.Visible = true;
            }
            finally { _syncing = false; }
            UpdateTab(window);
            SetState(window, state);
            Committed(t);
            Activate(window);
        }

        private TabControl SideTabs(DockPosition side)
        {
            if (side == DockPosition.Fill) return _documents;
            if (_sides.TryGetValue(side, out var tabs)) return tabs;
            DockStyle ds = side == DockPosition.Left ? DockStyle.Left : side == DockPosition.Right ? DockStyle.Right : side == DockPosition.Top ? DockStyle.Top : DockStyle.Bottom;
            tabs = new TabControl { Dock = DockStyle.Fill, Alignment = TabAlignment.Bottom };
            tabs.SelectedIndexChanged += (s, e) => { ShowSelected(tabs); if (!_syncing) Activate(tabs.SelectedTab?.Tag as DockWindow); };
            tabs.MouseUp += (s, e) => TabClicked(tabs, e);
            bool fills = !_documentsShown && _fill == _documents.Parent;
            var area = new SideArea(fills ? DockStyle.Fill : ds, tabs, Math.Max(2, SplitterWidth), CloseWindow);
            var size = SideStrip(side).SizeInfo;
            void Resize() { if (ds == DockStyle.Left || ds == DockStyle.Right) area.Width = size.AbsoluteSize.Width; else area.Height = size.AbsoluteSize.Height; }
            Resize();
            size.Changed += Resize;
            _sides[side] = tabs;
            base.Controls.Add(area);
            if (fills) _fill = area;
            // The middle goes last in the docking order; the documents stay first of the controls.
            _fill.BringToFront();
            _documents.Parent.BringToFront();
            return tabs;
        }

        private void Detach(DockWindow window)
        {
            if (window.Parent is TabPage page)
            {
                var tabs = page.Parent as TabControl;
                _syncing = true;
                try
                {
                    page.Controls.Remove(window);
                    tabs?.TabPages.Remove(page);
                    if (tabs != null) ShowSelected(tabs);
                    page.Dispose();
                    if (tabs != null && (tabs != _documents || !_documentsShown) && tabs.TabCount == 0)
                    {
                        tabs.Visible = false;
                        tabs.Parent.Visible = false;
                    }
                }
                finally { _syncing = false; }
            }
            else if (window.FloatingParent != null)
            {
                var f = window.FloatingParent;
                window.FloatingParent = null;
                f.Controls.Remove(window);
                f.Close();
                f.Dispose();
            }
            if (_active == window) _active = null;
        }

        private void Activate(DockWindow window)
        {
            if (window == null || window == _active) return;
            var c = new DockWindowCancelEventArgs(_active, window);
            ActiveWindowChanging?.Invoke(this, c);
            if (c.Cancel) return;
            _active = window;
            _syncing = true;
            try
            {
                if (window.Parent is TabPage page && page.Parent is TabControl tabs) { tabs.SelectedTab = page; ShowSelected(tabs); }
                else window.FloatingParent?.Activate();
            }
            finally { _syncing = false; }
            ActiveWindowChanged?.Invoke(this, new DockWindowEventArgs(window));
        }
    }
}
