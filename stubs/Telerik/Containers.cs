// Stand-in for Telerik UI for WinForms: RadForm, the waiting and progress bars, the status strip,
// the collapsible panel, the split container, the desktop alert, the property grid and the themes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public class RadTitleBarElement : LightVisualElement
    {
        /// <summary>Its third child's first child holds the items a form puts before the title bar's buttons.</summary>
        public RadTitleBarElement()
        {
            var buttons = new RadElement();
            buttons.Children.Add(new RadElement());
            Children.Insert(2, buttons);
        }

        public TextPrimitive TitlePrimitive => TextPart;
        public ImagePrimitive IconPrimitive => ImagePart;
    }

    public class RadFormElement : LightVisualElement
    {
        public RadTitleBarElement TitleBar { get; } = new RadTitleBarElement();
    }

    /// <summary>A Windows Forms form with the Telerik element tree, theme name and title bar element.</summary>
    public class RadForm : Form, ISupportInitialize
    {
        private readonly RootRadElement _root = new RootRadElement();

        public RadForm()
        {
            ElementTree = new ComponentThemableElementTree(this, _root);
            _root.ElementTree = ElementTree;
            _root.Children.Add(new RadFormElement());
        }

        public RootRadElement RootElement => _root;
        public ComponentThemableElementTree ElementTree { get; }
        public RadFormElement FormElement => (RadFormElement)_root.Children[0];
        public string ThemeName { get; set; }
        public Size ImageScalingSize { get; set; } = new Size(16, 16);
        public Size SmallImageScalingSize { get; set; } = new Size(16, 16);
        public void SuspendUpdate() => SuspendLayout();
        public void ResumeUpdate(bool performLayout) => ResumeLayout(performLayout);
        public virtual void BeginInit() { }
        public virtual void EndInit() { }

        /// <summary>A form disposed while it is shown modally ends its dialog, so its owner is enabled
        /// again (Mono's ShowDialog leaves it disabled); the caller disposes it once ShowDialog returns.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Modal) { Close(); return; }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A bar that animates while some work goes on: StartWaiting starts it, StopWaiting stops it.
    /// </summary>
    public class RadWaitingBar : RadControl
    {
        private readonly Timer _timer = new Timer { Interval = 60 };
        private int _step;

        public RadWaitingBar()
        {
            _timer.Tick += (s, e) => { _step = (_step + 1) % 12; Invalidate(); };
            Size = new Size(70, 70);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadWaitingBarElement());

        public RadWaitingBarElement WaitingBarElement => (RadWaitingBarElement)GetChildAt(0);
        /// <summary>
        /// WaitingStyle is only stored: OnPaint always draws a ring of twelve steel-blue dots,
        /// whatever the style or ForeColor, while Telerik draws the indicator of the chosen style
        /// in the theme's colors.
        /// </summary>
        public WaitingBarStyles WaitingStyle { get; set; }
        public int WaitingSpeed { get => 100 - _timer.Interval; set => _timer.Interval = Math.Max(10, 100 - value); }
        public bool IsWaiting => _timer.Enabled;
        public Collection<BaseWaitingBarIndicatorElement> WaitingIndicators => WaitingBarElement.WaitingIndicators;
        public bool ShowText { get; set; }
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        public void StartWaiting() { _timer.Start(); Visible = true; }
        public void StopWaiting() { _timer.Stop(); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Math.Max(8, Math.Min(Width, Height) - 8);
            var c = new Point(Width / 2, Height / 2);
            for (int i = 0; i < 12; i++)
            {
                double a = Math.PI * 2 * i / 12;
                int alpha = IsWaiting ? 40 + 215 * ((i - _step + 12) % 12) / 11 : 80;
                using (var b = new SolidBrush(Color.FromArgb(alpha, ForeColor.IsEmpty ? Color.SteelBlue : Color.SteelBlue)))
                {
                    int r = Math.Max(2, size / 12);
                    int x = c.X + (int)(Math.Cos(a) * (size / 2 - r)) - r;
                    int y = c.Y + (int)(Math.Sin(a) * (size / 2 - r)) - r;
                    e.Graphics.FillEllipse(b, x, y, r * 2, r * 2);
                }
            }
            if (ShowText && !string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }

    public class RadWaitingBarElement : LightVisualElement
    {
        public Collection<BaseWaitingBarIndicatorElement> WaitingIndicators { get; } = new Collection<BaseWaitingBarIndicatorElement>();
    }

    public class BaseWaitingBarIndicatorElement : LightVisualElement { }

    /// <summary>The segmented ring that a waiting bar in that style shows.</summary>
    public class SegmentedRingWaitingBarIndicatorElement : BaseWaitingBarIndicatorElement
    {
    }

    /// <summary>A progress bar over Minimum..Maximum.</summary>
    public class RadProgressBar : RadControl
    {
        private int _value1;
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Value1 { get => _value1; set { _value1 = Math.Min(Maximum, Math.Max(Minimum, value)); Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int span = Math.Max(1, Maximum - Minimum);
            var r = new Rectangle(2, 2, (Width - 4) * (Value1 - Minimum) / span, Height - 4);
            // The renderer needs visual styles (Mono has none, and it throws there): without them the
            // bar and its filled part are drawn plainly.
            if (ProgressBarRenderer.IsSupported) ProgressBarRenderer.DrawHorizontalBar(e.Graphics, ClientRectangle);
            else ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (r.Width > 0 && ProgressBarRenderer.IsSupported) ProgressBarRenderer.DrawHorizontalChunks(e.Graphics, r);
            else if (r.Width > 0) e.Graphics.FillRectangle(SystemBrushes.Highlight, r);
            if (!string.IsNullOrEmpty(Text)) TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A status strip: a Windows Forms StatusStrip showing its items' texts.</summary>
    public class RadStatusStrip : RadControl
    {
        private readonly StatusStrip _strip = new StatusStrip { SizingGrip = false };

        public RadStatusStrip()
        {
            Items = new RadItemOwnerCollection();
            Items.Changed += Rebuild;
            HostChild(_strip);
            Dock = DockStyle.Bottom;
            Height = 24;
        }

        public RadItemOwnerCollection Items { get; }

        /// <summary>Lets the item take the strip's spare width, or not.</summary>
        public void SetSpring(RadItem item, bool spring)
        {
            int i = Items.IndexOf(item);
            if (i >= 0 && i < _strip.Items.Count && _strip.Items[i] is ToolStripStatusLabel l) l.Spring = spring;
        }

        private void Rebuild()
        {
            _strip.Items.Clear();
            foreach (RadItem i in Items)
            {
                var label = new ToolStripStatusLabel(i.Text) { Image = (i as LightVisualElement)?.Image };
                i.PropertyChanged += (s, e) => { label.Text = i.Text; };
                label.Click += (s, e) => i.RaiseClick(e);
                _strip.Items.Add(label);
            }
        }
    }


    /// <summary>The items of a strip, menu or bar; a change is reported to the owner.</summary>
    public class RadItemOwnerCollection : Collection<RadItem>
    {
        internal event Action Changed;
        public void AddRange(params RadItem[] items) { foreach (var i in items) Add(i); }

        /// <summary>The item with this Name (null when there is none).</summary>
        public RadItem this[string name] => this.FirstOrDefault(i => i.Name == name);
        protected override void InsertItem(int index, RadItem item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void SetItem(int index, RadItem item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class CollapsiblePanelHeaderElement : LightVisualElement
    {
        /// <summary>Its three parts: the fill, the picture and text, and (third) the line beside the header text.</summary>
        public CollapsiblePanelHeaderElement() { Children[2] = new LinePrimitive(); }
        public RadHorizontalAlignment HorizontalHeaderAlignment { get; set; }
        public RadVerticalAlignment VerticalHeaderAlignment { get; set; }
        public Orientation TextOrientation { get; set; }
    }


    public class RadCollapsiblePanelElement : LightVisualElement
    {
        internal RadCollapsiblePanel Owner;
        public CollapsiblePanelHeaderElement HeaderElement { get; } = new CollapsiblePanelHeaderElement();
        public RadCollapsiblePanelElement()
        {
            Children[1] = HeaderElement;
        }

        public RadDirection ExpandDirection { get; set; } = RadDirection.Down;
        public bool IsExpanded { get => Owner?.IsExpanded ?? true; set { if (Owner != null) Owner.IsExpanded = value; } }
        public System.Drawing.Drawing2D.DashStyle BorderDashStyle { get; set; }
        public RadEasingType AnimationEasingType { get; set; }
        public int AnimationFrames { get; set; }
        public int AnimationInterval { get; set; }
    }

    /// <summary>
    /// A panel with a header button that folds its content away (Collapse) and back (Expand) to the
    /// bounds kept in OwnerBoundsCache; its controls live in PanelContainer. Expanded and Collapsed come
    /// from its element; a check box the program adds to the header element shows at the header's right.
    /// </summary>
    public class RadCollapsiblePanel : RadControl
    {
        private readonly Button _header = new Button { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat };
        private bool _expanded = true;
        private string _headerText;
        public event EventHandler Expanded;
        public event EventHandler Collapsed;

        public RadCollapsiblePanel()
        {
            SetStyle(ControlStyles.ContainerControl, true);
            PanelContainer = new RadScrollablePanelContainer { Dock = DockStyle.Fill };
            base.Controls.Add(PanelContainer);
            base.Controls.Add(_header);
            _header.Click += (s, e) => { if (_expanded) Collapse(); else Expand(); };
            CollapsiblePanelElement.Owner = this;
            UpdateHeader();
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadCollapsiblePanelElement());

        public RadCollapsiblePanelElement CollapsiblePanelElement => (RadCollapsiblePanelElement)GetChildAt(0);
        public RadScrollablePanelContainer PanelContainer { get; }
        public bool IsExpanded { get => _expanded; set { if (value) Expand(); else Collapse(); } }
        public RadDirection ExpandDirection { get => CollapsiblePanelElement.ExpandDirection; set => CollapsiblePanelElement.ExpandDirection = value; }
        /// <summary>
        /// AnimationFrames and AnimationInterval are only stored: Expand and Collapse change the
        /// size at once, while Telerik's panel animates the change.
        /// </summary>
        public int AnimationFrames { get; set; }
        public int AnimationInterval { get; set; }
        public RadVerticalAlignment VerticalHeaderAlignment { get; set; }
        public Rectangle OwnerBoundsCache { get; set; }
        public string HeaderText { get => _headerText; set { _headerText = value; UpdateHeader(); } }

        private void UpdateHeader()
        {
            _header.Text = (_expanded ? "\u25B2 " : "\u25BC ") + _headerText;
            while (_header.Controls.Count > 0) _header.Controls[0].Dispose();
            foreach (RadCheckBoxElement box in CollapsiblePanelElement.HeaderElement.Children.OfType<RadCheckBoxElement>())
            {
                var check = new CheckBox { Text = box.Text, Checked = box.Checked, AutoSize = true, Dock = DockStyle.Right };
                check.CheckedChanged += (s, e) => box.Checked = check.Checked;
                box.CheckStateChanged += (s, e) => check.Checked = box.Checked;
                _header.Controls.Add(check);
            }
        }

        public void Expand()
        {
            if (_expanded) return;
            _expanded = true;
            PanelContainer.Visible = true;
            if (ExpandDirection == RadDirection.Left || ExpandDirection == RadDirection.Right) Width = OwnerBoundsCache.Width; else Height = OwnerBoundsCache.Height;
            Expanded?.Invoke(CollapsiblePanelElement, EventArgs.Empty);
            UpdateHeader();
        }

        public void Collapse()
        {
            if (!_expanded) return;
            _expanded = false;
            bool horizontal = ExpandDirection == RadDirection.Left || ExpandDirection == RadDirection.Right;
            OwnerBoundsCache = Bounds;
            PanelContainer.Visible = false;
            if (horizontal) Width = _header.Height; else Height = _header.Height;
            Collapsed?.Invoke(CollapsiblePanelElement, EventArgs.Empty);
            UpdateHeader();
        }
    }

    /// <summary>One panel of a RadSplitContainer; SizeInfo tells how it shares the space.</summary>
    public class SplitPanel : RadControl
    {
        public SplitPanel() { SetStyle(ControlStyles.ContainerControl, true); }
        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
    }

    public class SplitPanelSizeInfo
    {
        public Telerik.WinControls.UI.Docking.SplitPanelSizeMode SizeMode { get; set; }
        private Size _absoluteSize = new Size(200, 200);
        /// <summary>Raised when AbsoluteSize is set (a dock's side takes it).</summary>
        internal event Action Changed;
        public Size AbsoluteSize { get => _absoluteSize; set { _absoluteSize = value; Changed?.Invoke(); } }
        public Size SplitterCorrection { get; set; }
        public SizeF AutoSizeScale { get; set; }
    }

    public class SplitPanelCollection : Collection<SplitPanel>
    {
        internal event Action Changed;
        protected override void InsertItem(int index, SplitPanel item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    /// <summary>Lays its SplitPanels side by side (or one above another), sharing the space.</summary>
    public class RadSplitContainer : RadControl
    {
        public RadSplitContainer()
        {
            SetStyle(ControlStyles.ContainerControl, true);
            SplitPanels = new SplitPanelCollection();
            SplitPanels.Changed += () => { Controls.Clear(); foreach (var p in SplitPanels) Controls.Add(p); PerformLayout(); };
        }

        public SplitPanelCollection SplitPanels { get; }
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        public int SplitterWidth { get; set; } = 4;
        /// <summary>
        /// UseSplitterButtons is only stored. In this stub OnLayout leaves SplitterWidth pixels
        /// between panels but draws no splitter, so the user cannot drag one. Telerik's container
        /// lets the user drag its splitters to resize the panels.
        /// </summary>
        public bool UseSplitterButtons { get; set; }
        public bool IsCleanUpTarget { get; set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var shown = new List<SplitPanel>();
            foreach (var p in SplitPanels) if (p.Visible) shown.Add(p);
            if (shown.Count == 0) return;
            bool vertical = Orientation == Orientation.Vertical;
            int total = (vertical ? Width : Height) - SplitterWidth * (shown.Count - 1);
            int fixedSum = 0, fill = 0;
            foreach (var p in shown)
                if (p.SizeInfo.SizeMode == Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute) fixedSum += vertical ? p.SizeInfo.AbsoluteSize.Width : p.SizeInfo.AbsoluteSize.Height;
                else fill++;
            int each = fill > 0 ? Math.Max(0, (total - fixedSum) / fill) : 0;
            int pos = 0;
            foreach (var p in shown)
            {
                int size = p.SizeInfo.SizeMode == Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Absolute ? (vertical ? p.SizeInfo.AbsoluteSize.Width : p.SizeInfo.AbsoluteSize.Height) : each;
                p.Bounds = vertical ? new Rectangle(pos, 0, size, Height) : new Rectangle(0, pos, Width, size);
                pos += size + SplitterWidth;
            }
        }
    }

    public class RadDesktopAlertElement : LightVisualElement
    {
        public LightVisualElement ContentText { get; } = new LightVisualElement();
        public LightVisualElement ContentElement => ContentText;
    }

    /// <summary>A small window that pops up near a screen corner with a caption and a text, then closes.</summary>
    public class RadDesktopAlert : Component
    {
        private DesktopAlertPopup _popup;
        private readonly Timer _timer = new Timer();

        public RadDesktopAlert() { _timer.Tick += (s, e) => Hide(); }

        public string CaptionText { get; set; }
        public string ContentText { get; set; }
        public Image ContentImage { get; set; }
        public bool AutoClose { get; set; } = true;
        public int AutoCloseDelay { get; set; } = 10;
        public bool AutoSize { get; set; }
        /// <summary>
        /// The fade and popup animation settings and AutoSize are only stored: Show opens the
        /// window at once, at FixedSize or 330 by 100, while Telerik fades and slides the alert in.
        /// </summary>
        public int FadeAnimationFrames { get; set; }
        public int FadeAnimationSpeed { get; set; }
        public int PopupAnimationFrames { get; set; }
        public Size FixedSize { get; set; }
        public AlertScreenPosition ScreenPosition { get; set; }
        public Point ScreenLocation { get; set; }
        public bool IsPinned { get; set; }
        /// <summary>The window the next Show shows (callers lay it out first).</summary>
        public DesktopAlertPopup Popup => _popup ?? (_popup = new DesktopAlertPopup());

        public void Show()
        {
            Hide();
            var f = new DesktopAlertPopup { Text = ElementPainter.Plain(CaptionText) ?? string.Empty };
            var label = new Label { Dock = DockStyle.Fill, Text = ElementPainter.Plain(ContentText) ?? string.Empty, Padding = new Padding(6) };
            f.Controls.Add(label);
            f.Size = FixedSize.IsEmpty ? new Size(330, 100) : FixedSize;
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            switch (ScreenPosition)
            {
                case AlertScreenPosition.Manual: f.Location = ScreenLocation; break;
                case AlertScreenPosition.TopLeft: f.Location = wa.Location; break;
                case AlertScreenPosition.TopRight: f.Location = new Point(wa.Right - f.Width, wa.Top); break;
                case AlertScreenPosition.BottomLeft: f.Location = new Point(wa.Left, wa.Bottom - f.Height); break;
                default: f.Location = new Point(wa.Right - f.Width, wa.Bottom - f.Height); break;
            }
            _popup = f;
            DesktopAlertManager.Instance.AddAlert(this);
            f.Show();
            if (AutoClose && !IsPinned) { _timer.Interval = Math.Max(1, AutoCloseDelay) * 1000; _timer.Start(); }
        }

        public void Hide()
        {
            _timer.Stop();
            if (_popup == null) return;
            var f = _popup;
            _popup = null;
            DesktopAlertManager.Instance.RemoveAlert(this);
            if (!f.IsDisposed) f.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { Hide(); _timer.Dispose(); }
            base.Dispose(disposing);
        }
    }

    public class DesktopAlertPopup : Form
    {
        public RootRadElement RootElement { get; } = new RootRadElement();
        /// <summary>
        /// Does nothing in this stub, while in Telerik it builds the popup's element tree.
        /// </summary>
        public void LoadElementTree() { }
        public DesktopAlertPopup()
        {
            RootElement.Children.Add(new RadDesktopAlertElement());
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
        }
    }

    /// <summary>One property of a property grid's object.</summary>
    public class PropertyGridItem
    {
        internal PropertyGridItem() { }
        /// <summary>
        /// In this stub Expanded only keeps a flag, and RadPropertyGrid.Items builds new items on
        /// every read, so expanding an item changes nothing shown. In Telerik, expanding a grid
        /// item shows its sub-properties.
        /// </summary>
        public bool Expanded { get; set; }
        public void Expand() => Expanded = true;
    }

    /// <summary>An item of a layout control, bound to the control it lays out.</summary>
    public class LayoutControlItem : LightVisualElement
    {
        public Control AssociatedControl { get; set; }
    }

    /// <summary>Keeps the alerts that are open.</summary>
    public class DesktopAlertManager
    {
        private readonly List<RadDesktopAlert> _alerts = new List<RadDesktopAlert>();
        public static DesktopAlertManager Instance { get; } = new DesktopAlertManager();
        public void AddAlert(RadDesktopAlert alert) { if (!_alerts.Contains(alert)) _alerts.Add(alert); }
        public void RemoveAlert(RadDesktopAlert alert) => _alerts.Remove(alert);
        public IEnumerable<RadDesktopAlert> GetRegisteredAlerts() => _alerts.ToArray();
    }

    /// <summary>A grid of an object's properties, a Windows Forms PropertyGrid.</summary>
    public class RadPropertyGrid : RadControl
    {
        private readonly PropertyGrid _grid = new PropertyGrid { ToolbarVisible = false, HelpVisible = false };

        public RadPropertyGrid()
        {
            HostChild(_grid);
        }

        public object SelectedObject { get => _grid.SelectedObject; set => _grid.SelectedObject = value; }
        public bool HelpVisible { get => _grid.HelpVisible; set => _grid.HelpVisible = value; }
        /// <summary>
        /// EnableSorting and AllowDefaultContextMenu are only stored, and the hosted Windows Forms
        /// grid never sees them, while Telerik's grid honours both.
        /// </summary>
        public bool EnableSorting { get; set; }
        public bool AllowDefaultContextMenu { get; set; } = true;
        public SortOrder SortOrder { get => _grid.PropertySort == PropertySort.Alphabetical ? SortOrder.Ascending : SortOrder.None; set => _grid.PropertySort = value == SortOrder.None ? PropertySort.CategorizedAlphabetical : PropertySort.Alphabetical; }

        /// <summary>The properties shown, one item each.</summary>
        public IList<PropertyGridItem> Items
        {
            get
            {
                var list = new List<PropertyGridItem>();
                if (SelectedObject != null)
                    foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(SelectedObject))
                        if (p.IsBrowsable) list.Add(new PropertyGridItem());
                return list;
            }
        }
    }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>A theme component: placing it on a form registers its name; it draws nothing.</summary>
    public class RadThemeComponentBase : Component
    {
        protected RadThemeComponentBase(string name) { ThemeResolutionService.RegisterTheme(name); }
    }

    public class VisualStudio2012DarkTheme : RadThemeComponentBase
    {
        public VisualStudio2012DarkTheme() : base("VisualStudio2012Dark") { }
    }

    public class Office2010BlackTheme : RadThemeComponentBase
    {
        public Office2010BlackTheme() : base("Office2010Black") { }
    }

    public class Office2013DarkTheme : RadThemeComponentBase
    {
        public Office2013DarkTheme() : base("Office2013Dark") { }
    }
}
