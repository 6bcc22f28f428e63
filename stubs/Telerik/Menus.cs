// Stand-in for Telerik UI for WinForms: menu items, context menus and the command bar. A menu opens as
// a Windows Forms ContextMenuStrip built from the RadMenuItem tree at the moment it opens; choosing an
// entry raises the RadMenuItem's Click.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    /// <summary>An entry of a menu: text, picture, check mark, and sub-entries in Items.</summary>
    public class RadMenuItem : RadButtonItem
    {
        private bool _checked;

        public RadMenuItem() { Items = new RadItemOwnerCollection(); }
        public RadMenuItem(string text) : this() { Text = text; }
        public RadMenuItem(string text, object tag) : this(text) { Tag = tag; }

        public RadItemOwnerCollection Items { get; }
        public bool CheckOnClick { get; set; }
        /// <summary>
        /// ShowArrow, DropDownHeaderImage, PopupDirection and DescriptionFont are only stored in
        /// this stub, since Fill never reads them, so they change nothing in the opened menu,
        /// unlike Telerik, where they shape the item's look and pop-up.
        /// </summary>
        public bool ShowArrow { get; set; } = true;
        public Image DropDownHeaderImage { get; set; }
        public RadDirection PopupDirection { get; set; } = RadDirection.Down;
        public Font DescriptionFont { get; set; }
        public bool IsPopupShown { get; internal set; }

        /// <summary>
        /// Setting IsChecked here only stores the flag and raises no toggle-state event, unlike
        /// Telerik's RadMenuItem, whose IsChecked follows its ToggleState and raises
        /// ToggleStateChanged.
        /// </summary>
        public bool IsChecked { get => _checked; set => _checked = value; }

        public override void PerformClick()
        {
            if (!Enabled) return;
            if (CheckOnClick) IsChecked = !IsChecked;
            OnClick(EventArgs.Empty);
        }

    }

    public class RadMenuSeparatorItem : RadMenuItem
    {
    }


    /// <summary>The pop-up list of a menu. Show builds a ContextMenuStrip from Items and opens it.</summary>
    public class RadDropDownMenu : IDisposable
    {
        private ContextMenuStrip _strip;
        private static ContextMenuStrip _shown;
        public event EventHandler PopupOpened;

        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public bool Enabled { get; set; } = true;
        public string ThemeName { get; set; }
        public Font Font { get; set; }
        public object Tag { get; set; }
        public RadItem ClickedItem { get; internal set; }
        public event RadPopupClosingEventHandler DropDownClosing;

        public void Show(Control control, Point location)
        {
            _strip?.Dispose();
            _strip = new ContextMenuStrip { Enabled = Enabled, ShowCheckMargin = true, ShowImageMargin = true };
            if (Font != null) _strip.Font = Font;
            ClickedItem = null;
            Fill(_strip.Items, Items, this);
            _strip.Closed += (s, e) =>
            {
                var reason = e.CloseReason == ToolStripDropDownCloseReason.Keyboard ? RadPopupCloseReason.Keyboard : e.CloseReason == ToolStripDropDownCloseReason.AppClicked ? RadPopupCloseReason.Mouse : RadPopupCloseReason.CloseCalled;
                // DropDownClosing fires here from the strip's Closed event, after the menu has
                // already closed, so cancelling it cannot keep the menu open as it can in Telerik.
                DropDownClosing?.Invoke(this, new RadPopupClosingEventArgs(reason));
            };
            if (control != null) _strip.Show(control, location); else _strip.Show(location);
            _shown = _strip;
            PopupOpened?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A button is pressed on a control: a menu shown from now on is one its press opened.</summary>
        internal static void Pressed() => _shown = null;

        /// <summary>Whether a menu the press opened is open over the screen point (the button released there is the menu's).</summary>
        internal static bool Covers(Point screen) => _shown != null && _shown.Visible && _shown.Bounds.Contains(screen);

        public void Show(Point screenLocation) => Show(null, screenLocation);
        public void Show(int x, int y) => Show(null, new Point(x, y));

        /// <summary>
        /// The reason argument is ignored: DropDownClosing receives the strip's own close reason,
        /// which for Close comes out as CloseCalled, whereas Telerik passes the given reason on.
        /// </summary>
        public void ClosePopup(RadPopupCloseReason reason) => _strip?.Close();

        /// <summary>Turns the RadItem tree into ToolStrip items whose clicks call back into it.</summary>
        internal static void Fill(ToolStripItemCollection target, RadItemOwnerCollection items, RadDropDownMenu menu = null)
        {
            foreach (RadItem item in items)
            {
                if (item.Visibility != ElementVisibility.Visible) continue;
                if (item is RadMenuSeparatorItem) { target.Add(new ToolStripSeparator()); continue; }
                if (item is RadMenuItem m)
                {
                    var t = new ToolStripMenuItem(m.Text, m.Image) { Enabled = m.Enabled, Checked = m.IsChecked, ToolTipText = m.ToolTipText, Tag = m };
                    if (m.HasLocalValue(RadElement.FontProperty)) t.Font = m.Font;
                    if (m.Items.Count > 0)
                    {
                        t.DropDownItems.Add(new ToolStripSeparator());
                        t.DropDownOpening += (s, e) =>
                        {
                            t.DropDownItems.Clear();
                            Fill(t.DropDownItems, m.Items, menu);
                            m.IsPopupShown = true;
                        };
                        t.DropDownClosed += (s, e) => m.IsPopupShown = false;
                    }
                    t.Click += (s, e) => { if (menu != null) menu.ClickedItem = m; m.PerformClick(); };
                    target.Add(t);
                    continue;
                }
                var other = new ToolStripMenuItem(item.Text) { Enabled = item.Enabled, Tag = item };
                other.Click += (s, e) => item.PerformClick();
                target.Add(other);
            }
        }

        public void Dispose() => _strip?.Dispose();
    }

    /// <summary>A context menu: its Items open at a point of a control, and an entry's Click fires.</summary>
    public class RadContextMenu : Component
    {
        public event EventHandler DropDownOpened;

        public RadContextMenu()
        {
            DropDown.PopupOpened += (s, e) => DropDownOpened?.Invoke(this, e);
        }

        public RadContextMenu(IContainer container) : this() { container?.Add(this); }

        public RadDropDownMenu DropDown { get; } = new RadDropDownMenu();
        public RadItemOwnerCollection Items => DropDown.Items;
        public string ThemeName { get => DropDown.ThemeName; set => DropDown.ThemeName = value; }

        public void Show(Control control, Point location) => DropDown.Show(control, location);
        public void Show(Point screenLocation) => DropDown.Show(screenLocation);
        public void Show(int x, int y) => DropDown.Show(x, y);

        protected override void Dispose(bool disposing)
        {
            if (disposing) DropDown.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>An item of a command bar strip.</summary>
    public class RadCommandBarBaseItem : RadButtonItem
    {
        public string DisplayName { get; set; }
        public bool DrawImage { get; set; } = true;
    }

    public class CommandBarButton : RadCommandBarBaseItem { }

    public class CommandBarDropDownButton : RadCommandBarBaseItem
    {
        public RadDropDownMenu DropDownMenu { get; } = new RadDropDownMenu();
        public override void PerformClick() { base.PerformClick(); }
        public RadItemOwnerCollection Items => DropDownMenu.Items;
    }

    public class CommandBarStripElement : LightVisualElement
    {
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public string DisplayName { get; set; }
    }

    public class CommandBarRowElement : LightVisualElement
    {
        public CommandBarStripElementCollection Strips { get; } = new CommandBarStripElementCollection();
    }

    public class RadCommandBarElement : LightVisualElement
    {
        public CommandBarRowElementCollection Rows { get; } = new CommandBarRowElementCollection();
    }

    public class CommandBarStripElementCollection : System.Collections.ObjectModel.Collection<CommandBarStripElement>
    {
        public void AddRange(params CommandBarStripElement[] strips) { foreach (var s in strips) Add(s); }
    }

    public class CommandBarRowElementCollection : System.Collections.ObjectModel.Collection<CommandBarRowElement>
    {
        public void AddRange(params CommandBarRowElement[] rows) { foreach (var r in rows) Add(r); }
    }

    /// <summary>A tool bar: its rows of strips of items show as one Windows Forms ToolStrip.</summary>
    public class RadCommandBar : RadControl
    {
        private readonly ToolStrip _strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };

        public RadCommandBar()
        {
            HostChild(_strip);
            Dock = DockStyle.Top;
            Height = 30;
        }

        public RadCommandBarElement CommandBarElement { get; } = new RadCommandBarElement();
        public CommandBarRowElementCollection Rows => CommandBarElement.Rows;

        public override void EndInit()
        {
            base.EndInit();
            // The bar shows its items only as of this rebuild, so items added, removed or changed
            // later appear only after Rebuild runs again, unlike Telerik's command bar, which
            // updates as its elements change.
            Rebuild();
        }

        /// <summary>Shows the items of every strip of every row.</summary>
        public void Rebuild()
        {
            _strip.Items.Clear();
            foreach (var row in Rows)
                foreach (var strip in row.Strips)
                {
                    if (_strip.Items.Count > 0) _strip.Items.Add(new ToolStripSeparator());
                    foreach (RadItem item in strip.Items)
                    {
                        if (item.Visibility != ElementVisibility.Visible) continue;
                        var b = item as LightVisualElement;
                        ToolStripItem t;
                        if (item is CommandBarDropDownButton dd)
                        {
                            var d = new ToolStripDropDownButton(dd.Text, dd.Image);
                            RadDropDownMenu.Fill(d.DropDownItems, dd.Items, dd.DropDownMenu);
                            t = d;
                        }
                        else t = new ToolStripButton(item.Text, b?.Image);
                        t.ToolTipText = item.ToolTipText;
                        t.Enabled = item.Enabled;
                        if (item is RadButtonItem bi && bi.DisplayStyle == DisplayStyle.Image) t.DisplayStyle = ToolStripItemDisplayStyle.Image;
                        t.Click += (s, e) => item.PerformClick();
                        _strip.Items.Add(t);
                    }
                }
        }
    }
}
