// Stand-in for Telerik UI for WinForms: the element tree (RadElement and its kinds), RadControl, the
// message box and the theme services, built on Windows Forms and written from the program's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    /// <summary>A named value slot of an element; an element keeps its locally set values by it.</summary>
    public class RadProperty
    {
        public RadProperty(string name, object defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
        }

        public string Name { get; }
        public object DefaultValue { get; }
        public override string ToString() => Name;
    }

    public class RadPropertyChangedEventArgs : EventArgs
    {
        public RadPropertyChangedEventArgs(RadProperty property, object newValue)
        {
            Property = property;
            NewValue = newValue;
        }

        public RadProperty Property { get; }
        public object NewValue { get; }
    }

    /// <summary>The children of an element; adding one sets its parent.</summary>
    public class RadElementCollection : IList<RadElement>, IList
    {
        private readonly List<RadElement> _items = new List<RadElement>();
        private readonly RadElement _owner;

        public RadElementCollection(RadElement owner) { _owner = owner; }

        public RadElement this[int index] { get => _items[index]; set { _items[index] = value; Adopt(value); } }
        object IList.this[int index] { get => this[index]; set => this[index] = (RadElement)value; }
        public int Count => _items.Count;
        public bool IsReadOnly => false;
        bool IList.IsFixedSize => false;
        object ICollection.SyncRoot => this;
        bool ICollection.IsSynchronized => false;

        private void Adopt(RadElement e)
        {
            if (e == null) return;
            if (e.Parent != null && e.Parent != _owner) e.Parent.Children.Remove(e);
            e.SetParent(_owner);
            _owner.Invalidate();
        }

        public void Add(RadElement item) { _items.Add(item); Adopt(item); }
        public void AddRange(params RadElement[] items) { foreach (var i in items) Add(i); }
        public void Insert(int index, RadElement item) { _items.Insert(index, item); Adopt(item); }
        public bool Remove(RadElement item)
        {
            if (!_items.Remove(item)) return false;
            item.SetParent(null);
            _owner.Invalidate();
            return true;
        }
        public void RemoveAt(int index) => Remove(_items[index]);
        public void Clear() { foreach (var i in _items.ToArray()) Remove(i); }
        public bool Contains(RadElement item) => _items.Contains(item);
        public int IndexOf(RadElement item) => _items.IndexOf(item);
        public void CopyTo(RadElement[] array, int index) => _items.CopyTo(array, index);
        public IEnumerator<RadElement> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
        int IList.Add(object value) { Add((RadElement)value); return Count - 1; }
        bool IList.Contains(object value) => value is RadElement e && Contains(e);
        int IList.IndexOf(object value) => value is RadElement e ? IndexOf(e) : -1;
        void IList.Insert(int index, object value) => Insert(index, (RadElement)value);
        void IList.Remove(object value) { if (value is RadElement e) Remove(e); }
        void ICollection.CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
    }

    /// <summary>The tree an element lives in: it leads from any element to the control that shows it.</summary>
    public class ComponentThemableElementTree
    {
        public ComponentThemableElementTree(Control control, RootRadElement root)
        {
            Control = control;
            RootElement = root;
        }

        public Control Control { get; }
        public RootRadElement RootElement { get; }
        public string ThemeName { get; set; }

        /// <summary>The main element of the control (the tree's first element under the root).</summary>
        public RadElement GetElementAtPoint(Point point) => RootElement.Children.Count > 0 ? RootElement.Children[0] : RootElement;
    }

    /// <summary>
    /// A node of a control's element tree. Values set on it are kept by property; a value not set
    /// locally comes from the property's default. Changes repaint the control that shows it.
    /// </summary>
    public class RadElement : IDisposable
    {
        public static readonly RadProperty VisibilityProperty = new RadProperty("Visibility", ElementVisibility.Visible);
        public static readonly RadProperty BackColorProperty = new RadProperty("BackColor", Color.Empty);
        public static readonly RadProperty ForeColorProperty = new RadProperty("ForeColor", Color.Empty);
        public static readonly RadProperty FontProperty = new RadProperty("Font", null);
        public static readonly RadProperty TextProperty = new RadProperty("Text", string.Empty);
        public static readonly RadProperty EnabledProperty = new RadProperty("Enabled", true);

        private readonly Dictionary<RadProperty, object> _values = new Dictionary<RadProperty, object>();
        private RadElementCollection _children;
        private ComponentThemableElementTree _tree;

        public event RadPropertyChangedEventHandler PropertyChanged;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event PaintEventHandler ElementPainted;

        public RadElement()
        {
            ElementState = ElementState.Constructed;
            // An element makes its own children as it is built.
            CreateChildElements();
        }

        public RadElementCollection Children => _children ?? (_children = new RadElementCollection(this));
        public RadElement Parent { get; private set; }
        internal void SetParent(RadElement parent)
        {
            Parent = parent;
            ElementState = parent != null ? ElementState.Loaded : ElementState.Constructed;
        }

        /// <summary>The tree of the nearest ancestor that is shown by a control.</summary>
        public ComponentThemableElementTree ElementTree
        {
            get
            {
                for (RadElement e = this; e != null; e = e.Parent)
                    if (e._tree != null) return e._tree;
                return null;
            }
            internal set { _tree = value; }
        }

        public ElementState ElementState { get; private set; }
        public bool IsDisposed { get; private set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string ToolTipText { get; set; }
        public bool AutoSize { get; set; } = true;
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public bool StretchHorizontally { get; set; } = true;
        public bool StretchVertically { get; set; } = true;
        public bool UseCompatibleTextRendering { get; set; }
        public bool IsMouseOver { get; internal set; }
        public Padding Padding { get; set; }
        public Padding Margin { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Size Size { get; set; }
        public Point Location { get; set; }
        public Rectangle Bounds { get => new Rectangle(Location, Size); set { Location = value.Location; Size = value.Size; } }
        public Rectangle BoundingRectangle => Bounds;
        /// <summary>The element's place in its control: its bounds once it is placed there (a grid's clicked cell), else the whole control.</summary>
        public Rectangle ControlBoundingRectangle => ElementTree?.Control != null && Bounds.IsEmpty ? ElementTree.Control.ClientRectangle : Bounds;
        public SizeF DesiredSize => Size;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public ElementShape Shape { get; set; }
        public ClickMode ClickMode { get; set; } = ClickMode.Release;
        public event EventHandler FontChanged;
        public float AngleTransform { get; set; }
        public AccessibleRole AccessibleRole { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public bool RightToLeft { get; set; }

        public ElementVisibility Visibility
        {
            get => (ElementVisibility)GetValue(VisibilityProperty);
            set => SetValue(VisibilityProperty, value);
        }

        public bool Enabled
        {
            get => (bool)GetValue(EnabledProperty);
            set => SetValue(EnabledProperty, value);
        }

        /// <summary>A locally set value, or the property's default.</summary>
        public object GetValue(RadProperty property)
        {
            return _values.TryGetValue(property, out object v) ? v : property.DefaultValue;
        }

        public bool HasLocalValue(RadProperty property) => _values.ContainsKey(property);

        public ValueUpdateResult SetValue(RadProperty property, object value)
        {
            object old = GetValue(property);
            _values[property] = value;
            if (!Equals(old, value)) OnPropertyChanged(new RadPropertyChangedEventArgs(property, value));
            return ValueUpdateResult.Updated;
        }

        /// <summary>Drops the locally set value, so the default shows again.</summary>
        public void ResetValue(RadProperty property) => ResetValue(property, ValueResetFlags.Local);

        public void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            if (!_values.TryGetValue(property, out object old)) return;
            _values.Remove(property);
            if (!Equals(old, property.DefaultValue)) OnPropertyChanged(new RadPropertyChangedEventArgs(property, property.DefaultValue));
        }

        protected virtual void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
            if (e.Property == FontProperty) FontChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        public RadElement GetChildAt(int index) => Children[index];

        /// <summary>Repaints the control that shows this element.</summary>
        public virtual void Invalidate()
        {
            ElementTree?.Control?.Invalidate();
        }
        public void Measure(SizeF availableSize) { }
        /// <summary>Places the element, then its children: by its ArrangeOverride, each over the whole element unless overridden.</summary>
        public void Arrange(RectangleF finalRect) { Bounds = Rectangle.Round(finalRect); ArrangeOverride(finalRect.Size); }


        protected virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);

        internal void RaiseClick(EventArgs e) => OnClick(e);

        protected virtual void CreateChildElements() { }
        protected virtual SizeF ArrangeOverride(SizeF finalSize)
        {
            foreach (var child in Children) child.Arrange(new RectangleF(PointF.Empty, finalSize));
            return finalSize;
        }
        protected virtual Type ThemeEffectiveType => GetType();

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }
    }

    public delegate void RadPropertyChangedEventHandler(object sender, RadPropertyChangedEventArgs e);

    public enum ValueUpdateResult { NotChanged, Updated, Canceled }

    /// <summary>An element with colours and a font.</summary>
    public class VisualElement : RadElement
    {
        public static readonly RadProperty SmoothingModeProperty = new RadProperty("SmoothingMode", SmoothingMode.Default);

        public Color BackColor { get => (Color)GetValue(BackColorProperty); set => SetValue(BackColorProperty, value); }
        public Color ForeColor { get => (Color)GetValue(ForeColorProperty); set => SetValue(ForeColorProperty, value); }
        public Font Font
        {
            get => (Font)GetValue(FontProperty) ?? ElementTree?.Control?.Font ?? Control.DefaultFont;
            set => SetValue(FontProperty, value);
        }
        public double Opacity { get; set; } = 1;
        public System.Drawing.Text.TextRenderingHint TextRenderingHint { get; set; }
        public System.Drawing.Text.TextRenderingHint DisabledTextRenderingHint { get; set; }
        public bool UseDefaultDisabledPaint { get; set; } = true;
    }

    /// <summary>The element at the top of a control's tree.</summary>
    public class RootRadElement : VisualElement
    {
        public bool ApplyShapeToControl { get; set; }
        public bool EnableFocusBorderAnimation { get; set; }
        public RadFitToSizeMode FitToSizeMode { get; set; }
        public int FocusBorderWidth { get; set; }
    }

    /// <summary>
    /// A shown element that has text and can be clicked: buttons, menu items and the like.
    /// </summary>
    public class RadItem : Telerik.WinControls.UI.LightVisualElement
    {
        public event EventHandler TextChanged;



        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == TextProperty) OnTextChanged(EventArgs.Empty);
        }

        protected virtual void OnTextChanged(EventArgs e) => TextChanged?.Invoke(this, e);

        /// <summary>The item's description: its text, unless one is set.</summary>
        public new string AccessibleDescription { get => base.AccessibleDescription ?? Text; set => base.AccessibleDescription = value; }

        /// <summary>Raises Click as a mouse click on the item would.</summary>
        public virtual void PerformClick()
        {
            if (Enabled) OnClick(EventArgs.Empty);
        }
    }

    /// <summary>
    /// A Windows Forms control that shows an element tree. Its first element (GetChildAt(0)) is the
    /// control's main element; derived controls read their look from it.
    /// </summary>
    [ToolboxItem(true)]
    public class RadControl : ScrollableControl, ISupportInitialize
    {
        private readonly RootRadElement _root = new RootRadElement();
        private string _themeName;
        private Control _hosted;

        public RadControl()
        {
            ElementTree = new ComponentThemableElementTree(this, _root);
            _root.ElementTree = ElementTree;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            CreateChildItems(_root);
        }

        public RootRadElement RootElement => _root;
        public ComponentThemableElementTree ElementTree { get; }
        public RadElement GetChildAt(int index) => _root.GetChildAt(index);

        protected virtual void CreateChildItems(RadElement parent) { }

        /// <summary>The theme is kept; the stand-in draws every theme alike, but for a grid's rows (RadGridView.ThemeRow).</summary>
        [DefaultValue(null)]
        public virtual string ThemeName
        {
            get => _themeName;
            set { _themeName = value; ElementTree.ThemeName = value; }
        }

        public virtual string ThemeClassName { get; set; }
        public bool EnableAnalytics { get; set; }
        public bool EnableKeyMap { get; set; }
        public bool UseCompatibleTextRendering { get; set; }
        public bool AllowShowFocusCues { get; set; }
        public bool AutoSizeItems { get; set; }
        public bool EnableTheming { get; set; } = true;
        public Size ImageScalingSize { get; set; } = new Size(16, 16);
        public ImageList ImageList { get; set; }
        public bool ShowItemToolTips { get; set; } = true;

        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;


        public virtual void BeginInit() { }
        public virtual void EndInit() { Invalidate(); }
        public void BeginUpdate() => SuspendLayout();
        public void EndUpdate() { ResumeLayout(true); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (PaintsMainElement && _root.Children.Count > 0 && _root.Children[0] is Telerik.WinControls.UI.LightVisualElement main)
                Telerik.WinControls.UI.ElementPainter.Paint(e.Graphics, ClientRectangle, this, main);
        }

        /// <summary>True where the control draws its main element itself (labels, buttons).</summary>
        internal virtual bool PaintsMainElement => false;

        /// <summary>
        /// Puts a Windows Forms control inside this one to do the editing, and passes its keyboard,
        /// mouse and focus events on as this control's own.
        /// </summary>
        protected internal void HostChild(Control inner)
        {
            _hosted = inner;
            inner.Dock = DockStyle.Fill;
            Controls.Add(inner);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            inner.MouseDown += (s, e) => { UI.RadDropDownMenu.Pressed(); OnMouseDown(e); };
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.MouseMove += (s, e) => OnMouseMove(e);
            // As Windows Forms raises a click: where the button is released over the control, not over a menu
            // its press opened (Mono's list raises it wherever the button is released).
            inner.MouseClick += (s, e) => { if (!UI.RadDropDownMenu.Covers(inner.PointToScreen(e.Location))) OnMouseClick(e); };
            inner.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            inner.MouseEnter += (s, e) => OnMouseEnter(e);
            inner.MouseLeave += (s, e) => OnMouseLeave(e);
            inner.MouseWheel += (s, e) => OnMouseWheel(e);
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
        }

        /// <summary>Given the focus, a control that hosts one passes it to the hosted control, unless that holds it already.</summary>
        protected override void Select(bool directed, bool forward)
        {
            if (_hosted == null) base.Select(directed, forward);
            else if (!_hosted.ContainsFocus) _hosted.Focus();
        }

    }

    public delegate void ToolTipTextNeededEventHandler(object sender, ToolTipTextNeededEventArgs e);

    public class ToolTipTextNeededEventArgs : EventArgs
    {
        public string ToolTipText { get; set; }
        public ToolTip ToolTip { get; }
    }

    /// <summary>The shape of an element's outline.</summary>
    public abstract class ElementShape : Component
    {
    }

    public class RoundRectShape : ElementShape
    {
        public RoundRectShape(IContainer container) { container?.Add(this); }
    }

    public class EllipseShape : ElementShape
    {
        public EllipseShape() { }
    }

    public class ChamferedRectShape : ElementShape
    {
        public ChamferedRectShape() { }
    }

    /// <summary>A shape given as a polygon of points in the element's bounds.</summary>
    public class CustomShape : ElementShape
    {
        public CustomShape(IContainer container) { container?.Add(this); }
        public string AsString { get; set; }
    }

    /// <summary>The result of a message box: DialogResult, plus the text of a details pane.</summary>
    public static class RadMessageBox
    {
        public static RadMessageBoxForm Instance { get; } = new RadMessageBoxForm();


        public static DialogResult Show(string text) => Show(null, text, string.Empty, MessageBoxButtons.OK, RadMessageIcon.None);
        public static DialogResult Show(string text, string caption) => Show(null, text, caption, MessageBoxButtons.OK, RadMessageIcon.None);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => Show(null, text, caption, buttons, RadMessageIcon.None);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon) => Show(null, text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton) => Show(null, text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window parent, string text) => Show(parent, text, string.Empty, MessageBoxButtons.OK, RadMessageIcon.None);
        public static DialogResult Show(IWin32Window parent, string text, string caption) => Show(parent, text, caption, MessageBoxButtons.OK, RadMessageIcon.None);
        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons) => Show(parent, text, caption, buttons, RadMessageIcon.None);
        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon) => Show(parent, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);

        /// <summary>Shows a Windows Forms message box and returns the button pressed.</summary>
        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton)
        {
            MessageBoxIcon i;
            switch (icon)
            {
                case RadMessageIcon.Error: i = MessageBoxIcon.Error; break;
                case RadMessageIcon.Exclamation: i = MessageBoxIcon.Exclamation; break;
                case RadMessageIcon.Info: i = MessageBoxIcon.Information; break;
                case RadMessageIcon.Question: i = MessageBoxIcon.Question; break;
                default: i = MessageBoxIcon.None; break;
            }
            return parent != null
                ? MessageBox.Show(parent, text ?? string.Empty, caption ?? string.Empty, buttons, i, defaultButton)
                : MessageBox.Show(text ?? string.Empty, caption ?? string.Empty, buttons, i, defaultButton);
        }
    }

    /// <summary>The window of RadMessageBox; callers set TopMost on it.</summary>
    public class RadMessageBoxForm : Form { }

    /// <summary>Keeps the names of loaded themes; the stand-in draws every theme alike.</summary>
    public class RadThemeManager
    {
    }

    public static class ThemeResolutionService
    {
        private static readonly HashSet<string> _themes = new HashSet<string>();
        public static string ApplicationThemeName { get; set; }
        public static bool AllowAnimations { get; set; } = true;
        public static void RegisterTheme(string name) { _themes.Add(name); }
    }

    /// <summary>The start of a service (drag and drop and the like), which a handler may cancel.</summary>
    public class RadServiceStartingEventArgs : CancelEventArgs
    {
    }

    public class PressAndTapGestureEventArgs : EventArgs
    {
    }
}
