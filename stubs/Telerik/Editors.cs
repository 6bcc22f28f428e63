// Stand-in for Telerik UI for WinForms: labels, buttons, check boxes, radio buttons, text boxes, spin
// editors, date pickers, panels and group boxes. Simple ones draw their main element; editors host a
// Windows Forms control that does the editing and raise the Telerik events from its changes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Imitates Telerik labels, buttons, check boxes, radio buttons, an on/off switch, panels,
    /// group boxes and a scrollable panel on top of Windows Forms. Each control adds one element as
    /// its first child and passes its text, image and alignment properties through to that element.
    /// Buttons, toggles, the switch and the group box paint themselves with Windows Forms
    /// renderers. Clicks, Space and (on a button) Enter become Click events and ToggleState
    /// changes; a ToggleState change raises the changing events first and stops if either one is
    /// cancelled. The scrollable panel keeps its controls in an inner panel that scrolls itself.
    /// </summary>
    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);
    public delegate void StateChangingEventHandler(object sender, StateChangingEventArgs args);

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState state) { ToggleState = state; }
        public ToggleState ToggleState { get; }
    }

    public class StateChangingEventArgs : CancelEventArgs
    {
        public StateChangingEventArgs(ToggleState newValue) { NewValue = newValue; }
        public ToggleState NewValue { get; }
    }

    public class RadLabelElement : RadItem
    {
        public RadLabelElement() { TextAlignment = ContentAlignment.MiddleLeft; }
        public Padding BorderThickness { get; set; }
        public bool BorderVisible { get; set; }
    }

    /// <summary>A text (and picture) on a form; with AutoSize it grows to fit its text.</summary>
    public class RadLabel : RadControl
    {
        public RadLabel()
        {
            AutoSize = true;
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        protected override void CreateChildItems(RadElement parent)
        {
            parent.Children.Add(new RadLabelElement());
        }

        public RadLabelElement LabelElement => (RadLabelElement)GetChildAt(0);
        internal override bool PaintsMainElement => true;

        public override string Text
        {
            get => LabelElement.Text;
            set { LabelElement.Text = value; base.Text = value; AdjustSize(); }
        }

        public ContentAlignment TextAlignment { get => LabelElement.TextAlignment; set { LabelElement.TextAlignment = value; Invalidate(); } }
        public ContentAlignment ImageAlignment { get => LabelElement.ImageAlignment; set { LabelElement.ImageAlignment = value; Invalidate(); } }
        public TextImageRelation TextImageRelation { get => LabelElement.TextImageRelation; set { LabelElement.TextImageRelation = value; Invalidate(); } }
        public Image Image { get => LabelElement.Image; set { LabelElement.Image = value; AdjustSize(); } }
        public bool TextWrap { get => LabelElement.TextWrap; set { LabelElement.TextWrap = value; Invalidate(); } }

        public override bool AutoSize { get => base.AutoSize; set { base.AutoSize = value; AdjustSize(); } }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); AdjustSize(); }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size t = TextRenderer.MeasureText(string.IsNullOrEmpty(Text) ? " " : ElementPainter.Plain(Text), Font);
            if (Image != null) t = new Size(t.Width + Image.Width + 2, Math.Max(t.Height, Image.Height));
            return new Size(t.Width + Padding.Horizontal + 2, t.Height + Padding.Vertical + 2);
        }

        private void AdjustSize()
        {
            if (AutoSize && !TextWrap) Size = GetPreferredSize(Size.Empty);
            Invalidate();
        }
    }

    /// <summary>A clickable item that shows text and a picture (buttons and menu entries derive from it).</summary>
    public class RadButtonItem : RadItem
    {
        public RadButtonItem() { }

        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.ImageAndText;
        public bool IsDefault { get; set; }
        public FillPrimitive ButtonFillElement => FillPart;
        public BorderPrimitive BorderElement => BorderPart;
    }

    public class RadButtonElement : RadButtonItem
    {
        public RadButtonElement() { TextAlignment = ContentAlignment.MiddleCenter; ImageAlignment = ContentAlignment.MiddleCenter; }
        public bool ShowBorder { get; set; } = true;
    }

    /// <summary>A push button. A click raises Click; with a DialogResult set, the form holds it while Click runs and
    /// the dialog closes with it afterwards, as on Windows, unless a handler changed the form's result.</summary>
    public class RadButton : RadControl, IButtonControl
    {
        private bool _pressed;
        private bool _hot;

        public RadButton()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
        }

        protected override void CreateChildItems(RadElement parent)
        {
            parent.Children.Add(new RadButtonElement());
        }

        public RadButtonElement ButtonElement => (RadButtonElement)GetChildAt(0);

        /// <summary>The size of a button created without one.</summary>
        protected override Size DefaultSize => new Size(110, 24);

        public override string Text
        {
            get => ButtonElement.Text;
            set { ButtonElement.Text = value; base.Text = value; }
        }

        public Image Image { get => ButtonElement.Image; set { ButtonElement.Image = value; Invalidate(); } }
        public int ImageIndex { get => ButtonElement.ImageIndex; set => ButtonElement.ImageIndex = value; }
        public string ImageKey { get => ButtonElement.ImageKey; set => ButtonElement.ImageKey = value; }
        public ContentAlignment TextAlignment { get => ButtonElement.TextAlignment; set { ButtonElement.TextAlignment = value; Invalidate(); } }
        public ContentAlignment ImageAlignment { get => ButtonElement.ImageAlignment; set { ButtonElement.ImageAlignment = value; Invalidate(); } }
        public TextImageRelation TextImageRelation { get => ButtonElement.TextImageRelation; set { ButtonElement.TextImageRelation = value; Invalidate(); } }
        public DisplayStyle DisplayStyle { get => ButtonElement.DisplayStyle; set { ButtonElement.DisplayStyle = value; Invalidate(); } }
        public DialogResult DialogResult { get; set; }
        public bool TextWrap { get => ButtonElement.TextWrap; set { ButtonElement.TextWrap = value; Invalidate(); } }

        public void NotifyDefault(bool value) { ButtonElement.IsDefault = value; Invalidate(); }


        public void PerformClick()
        {
            if (Enabled && Visible) OnClick(EventArgs.Empty);
        }

        /// <summary>Mono's Form field behind DialogResult; Mono's setter closes a modal form at once, the field doesn't.</summary>
        private static readonly System.Reflection.FieldInfo FormDialogResult = typeof(Form).GetField("dialog_result", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        protected override void OnClick(EventArgs e)
        {
            Form f = DialogResult != DialogResult.None ? FindForm() : null;
            if (f != null)
            {
                if (FormDialogResult != null) FormDialogResult.SetValue(f, DialogResult); else f.DialogResult = DialogResult;
            }
            base.OnClick(e);
            ButtonElement.RaiseClick(e);
            if (f != null && f.DialogResult == DialogResult) f.DialogResult = DialogResult; // closes the dialog unless a handler changed the result
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space) PerformClick();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && Focused) { PerformClick(); return true; }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e) { _pressed = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { _pressed = false; Invalidate(); base.OnMouseUp(e); }
        protected override void OnMouseEnter(EventArgs e) { _hot = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _hot = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RadButtonElement el = ButtonElement;
            Color back = ElementPainter.FillColor(el);
            if (back.IsEmpty || back.A == 0)
            {
                PushButtonState s = !Enabled ? PushButtonState.Disabled : _pressed ? PushButtonState.Pressed : _hot ? PushButtonState.Hot : el.IsDefault ? PushButtonState.Default : PushButtonState.Normal;
                ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, false, s);
            }
            else
            {
                using (var b = new SolidBrush(_pressed ? ControlPaint.Dark(back) : back)) e.Graphics.FillRectangle(b, ClientRectangle);
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, ControlPaint.Dark(back), ButtonBorderStyle.Solid);
            }
            Rectangle r = Rectangle.Inflate(ClientRectangle, -3, -2);
            r = new Rectangle(r.Left + el.Padding.Left, r.Top + el.Padding.Top, Math.Max(0, r.Width - el.Padding.Horizontal), Math.Max(0, r.Height - el.Padding.Vertical));
            Image image = el.DisplayStyle == DisplayStyle.Text || el.DisplayStyle == DisplayStyle.None ? null : el.Image;
            string text = el.DisplayStyle == DisplayStyle.Image || el.DisplayStyle == DisplayStyle.None ? null : el.Text;
            ElementPainter.DrawImageAndText(e.Graphics, r, image, text, Font, ElementPainter.ForeColor(el, this), el.TextAlignment, el.ImageAlignment, el.TextImageRelation, el.TextWrap, Enabled);
            if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -3, -3));
        }
    }

    public class RadCheckBoxElement : RadButtonItem
    {
        private ToggleState _state;
        public event EventHandler CheckStateChanged;
        public ToggleState ToggleState { get => _state; set { if (_state == value) return; _state = value; CheckStateChanged?.Invoke(this, EventArgs.Empty); Invalidate(); } }
        public bool Checked { get => _state == ToggleState.On; set => ToggleState = value ? ToggleState.On : ToggleState.Off; }
        public bool IsChecked { get => Checked; set => Checked = value; }
        public ContentAlignment CheckAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public bool IsThreeState { get; set; }
    }

    /// <summary>Shared by check box and radio button: a click toggles ToggleState (unless ReadOnly) and raises its events.</summary>
    public abstract class RadToggleButtonBase : RadControl
    {
        public event StateChangedEventHandler ToggleStateChanged;
        public event StateChangingEventHandler ToggleStateChanging;
        public event EventHandler CheckStateChanged;
        public event CheckStateChangingEventHandler CheckStateChanging;

        protected RadToggleButtonBase()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
        }

        protected override void CreateChildItems(RadElement parent)
        {
            parent.Children.Add(new RadCheckBoxElement());
        }

        internal RadCheckBoxElement ToggleElement => (RadCheckBoxElement)GetChildAt(0);

        public override string Text { get => ToggleElement.Text; set { ToggleElement.Text = value; base.Text = value; } }
        public bool IsThreeState { get => ToggleElement.IsThreeState; set => ToggleElement.IsThreeState = value; }
        public ContentAlignment TextAlignment { get => ToggleElement.TextAlignment; set { ToggleElement.TextAlignment = value; Invalidate(); } }
        public ContentAlignment CheckAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public Image Image { get => ToggleElement.Image; set { ToggleElement.Image = value; Invalidate(); } }
        public TextImageRelation TextImageRelation { get => ToggleElement.TextImageRelation; set => ToggleElement.TextImageRelation = value; }
        public ContentAlignment ImageAlignment { get => ToggleElement.ImageAlignment; set => ToggleElement.ImageAlignment = value; }

        public ToggleState ToggleState
        {
            get => ToggleElement.ToggleState;
            set
            {
                ToggleState old = ToggleElement.ToggleState;
                if (old == value) return;
                var changing = new StateChangingEventArgs(value);
                ToggleStateChanging?.Invoke(this, changing);
                if (changing.Cancel) return;
                var checkChanging = new CheckStateChangingEventArgs();
                CheckStateChanging?.Invoke(this, checkChanging);
                if (checkChanging.Cancel) return;
                ToggleElement.ToggleState = value;
                Invalidate();
                OnToggleStateChanged(new StateChangedEventArgs(value));
            }
        }

        public bool Checked { get => ToggleState == ToggleState.On; set => ToggleState = value ? ToggleState.On : ToggleState.Off; }
        public bool IsChecked { get => Checked; set => Checked = value; }
        public bool ReadOnly { get; set; }

        public CheckState CheckState
        {
            get => ToCheckState(ToggleState);
            set => ToggleState = value == CheckState.Checked ? ToggleState.On : value == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off;
        }

        private static CheckState ToCheckState(ToggleState s) => s == ToggleState.On ? CheckState.Checked : s == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked;

        protected virtual void OnToggleStateChanged(StateChangedEventArgs e)
        {
            ToggleStateChanged?.Invoke(this, e);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected abstract void Toggle();

        protected override void OnClick(EventArgs e)
        {
            if (!ReadOnly) Toggle();
            base.OnClick(e);
            ToggleElement.RaiseClick(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Space) OnClick(EventArgs.Empty);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size t = TextRenderer.MeasureText(string.IsNullOrEmpty(Text) ? " " : ElementPainter.Plain(Text), Font, Size.Empty, TextFormatFlags.NoPadding);
            int height = Math.Max(t.Height, 16) + 2, image = 0;
            if (Image != null && (TextImageRelation == TextImageRelation.ImageBeforeText || TextImageRelation == TextImageRelation.TextBeforeImage))
                image = (Image.Height > height ? Image.Width * height / Image.Height : Image.Width) + 2;
            // Box and gap (17 px), an image beside the text as DrawImageAndText puts it, and the text as TextRenderer
            // draws it: its padding moves the text right, to end up to 3 px past its unpadded width (no text: 1 px).
            return new Size(t.Width + (string.IsNullOrEmpty(Text) ? 18 : 20) + image, height);
        }

        protected void PaintToggle(Graphics g, bool radio)
        {
            Rectangle box = new Rectangle(0, (Height - 13) / 2, 13, 13);
            if (CheckAlignment == ContentAlignment.MiddleRight || CheckAlignment == ContentAlignment.TopRight || CheckAlignment == ContentAlignment.BottomRight)
                box.X = Width - 14;
            if (radio)
                RadioButtonRenderer.DrawRadioButton(g, box.Location, Checked ? (Enabled ? RadioButtonState.CheckedNormal : RadioButtonState.CheckedDisabled) : (Enabled ? RadioButtonState.UncheckedNormal : RadioButtonState.UncheckedDisabled));
            else
            {
                CheckBoxState s = ToggleState == ToggleState.On ? CheckBoxState.CheckedNormal : ToggleState == ToggleState.Indeterminate ? CheckBoxState.MixedNormal : CheckBoxState.UncheckedNormal;
                if (!Enabled) s = ToggleState == ToggleState.On ? CheckBoxState.CheckedDisabled : ToggleState == ToggleState.Indeterminate ? CheckBoxState.MixedDisabled : CheckBoxState.UncheckedDisabled;
                CheckBoxRenderer.DrawCheckBox(g, box.Location, s);
            }
            Rectangle text = box.X == 0 ? new Rectangle(17, 0, Math.Max(0, Width - 17), Height) : new Rectangle(0, 0, Math.Max(0, Width - 17), Height);
            ElementPainter.DrawImageAndText(g, text, Image, Text, Font, ElementPainter.ForeColor(ToggleElement, this), TextAlignment, ImageAlignment, TextImageRelation, false, Enabled);
            if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(g, text);
        }
    }

    /// <summary>A check box: On, Off, or (with IsThreeState) Indeterminate.</summary>
    public class RadCheckBox : RadToggleButtonBase
    {
        public RadCheckBox() { AutoSize = true; }

        protected override void Toggle()
        {
            if (ToggleState == ToggleState.Off) ToggleState = ToggleState.On;
            else if (ToggleState == ToggleState.On && IsThreeState) ToggleState = ToggleState.Indeterminate;
            else ToggleState = ToggleState.Off;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintToggle(e.Graphics, false);
        }
    }

    /// <summary>A radio button; checking it unchecks the radio buttons beside it in the same parent.</summary>
    public class RadRadioButton : RadToggleButtonBase
    {
        public RadRadioButton() { AutoSize = true; }
        public ContentAlignment RadioCheckAlignment { get => CheckAlignment; set => CheckAlignment = value; }

        protected override void Toggle()
        {
            if (ToggleState != ToggleState.On) ToggleState = ToggleState.On;
        }

        protected override void OnToggleStateChanged(StateChangedEventArgs e)
        {
            if (e.ToggleState == ToggleState.On && Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c != this && c is RadRadioButton r && r.ToggleState == ToggleState.On) r.ToggleState = ToggleState.Off;
            base.OnToggleStateChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintToggle(e.Graphics, true);
        }
    }

    /// <summary>An on/off switch; Value is On.</summary>
    public class RadToggleSwitch : RadControl
    {
        private bool _value;

        public RadToggleSwitch() { SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true); Size = new Size(50, 20); }

        public string OnText { get; set; } = "ON";
        /// <summary>
        /// OnPaint ignores AllowAnimation and ThumbTickness, which are only stored. The thumb is
        /// always a square Height - 4 pixels wide (at least 4), and it jumps to its new side at
        /// once. Telerik's switch animates the thumb when AllowAnimation is true.
        /// </summary>
        public bool AllowAnimation { get; set; }
        public int ThumbTickness { get; set; }
        public string OffText { get; set; } = "OFF";
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Changing Value here only repaints the switch and raises no value-change event, unlike
        /// Telerik's switch, which raises ValueChanged.
        /// </summary>
        public bool Value
        {
            get => _value;
            set
            {
                if (_value == value) return;
                _value = value;
                Invalidate();
            }
        }

        public void Toggle() => Value = !Value;

        protected override void OnClick(EventArgs e)
        {
            if (!ReadOnly) Toggle();
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            using (var b = new SolidBrush(Value ? Color.FromArgb(0, 122, 204) : Color.Gray)) e.Graphics.FillRectangle(b, r);
            int knob = Math.Max(4, Height - 4);
            Rectangle k = new Rectangle(Value ? Width - knob - 2 : 2, 2, knob, knob);
            e.Graphics.FillRectangle(Brushes.White, k);
            Rectangle text = Value ? new Rectangle(0, 0, Width - knob - 4, Height) : new Rectangle(knob + 4, 0, Width - knob - 4, Height);
            TextRenderer.DrawText(e.Graphics, Value ? OnText : OffText, Font, text, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A panel with a border, a background and an optional text.</summary>
    public class RadPanel : RadControl
    {
        public RadPanel() { SetStyle(ControlStyles.ContainerControl, true); }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadPanelElement());

        public RadPanelElement PanelElement => (RadPanelElement)GetChildAt(0);
        public override string Text { get => PanelElement.Text; set { PanelElement.Text = value; base.Text = value; } }
        internal override bool PaintsMainElement => true;
    }

    /// <summary>A panel's element: its fill, then its border (child 1), then its text.</summary>
    public class RadPanelElement : LightVisualElement
    {
        public RadPanelElement() { var border = BorderPart; Children.Remove(border); Children.Insert(1, border); }
    }

    /// <summary>A framed box with a header text around other controls.</summary>
    public class RadGroupBox : RadControl
    {
        public RadGroupBox()
        {
            SetStyle(ControlStyles.ContainerControl, true);
            Padding = new Padding(2, 18, 2, 2);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadGroupBoxElement());

        public RadGroupBoxElement GroupBoxElement => (RadGroupBoxElement)GetChildAt(0);
        public override string Text { get => HeaderText; set { HeaderText = value; base.Text = value; } }
        public string HeaderText { get => GroupBoxElement.Text; set { GroupBoxElement.Text = value; Invalidate(); } }
        /// <summary>
        /// GroupBoxStyle, HeaderImage, FooterText and the footer and header alignments are only
        /// stored. OnPaint draws just the frame and the header text, whereas Telerik's group box
        /// also shows a header image that has been set.
        /// </summary>
        public RadGroupBoxStyle GroupBoxStyle { get; set; }
        public Image HeaderImage { get; set; }
        public string FooterText { get; set; }
        public ContentAlignment FooterTextAlignment { get; set; }
        public ContentAlignment HeaderImageAlignment { get; set; }
        public TextImageRelation HeaderTextImageRelation { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size t = TextRenderer.MeasureText(ElementPainter.Plain(HeaderText) ?? string.Empty, Font);
            int top = t.Height / 2;
            using (var p = new Pen(SystemColors.ControlDark)) e.Graphics.DrawRectangle(p, 0, top, Width - 1, Height - top - 1);
            if (!string.IsNullOrEmpty(HeaderText))
            {
                Rectangle r = new Rectangle(8, 0, t.Width + 2, t.Height);
                using (var b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, r);
                TextRenderer.DrawText(e.Graphics, ElementPainter.Plain(HeaderText), Font, r, ElementPainter.ForeColor(GroupBoxElement, this));
            }
        }
    }

    public class RadGroupBoxElement : LightVisualElement { }

    /// <summary>A panel that scrolls its content: its controls live in PanelContainer.</summary>
    public class RadScrollablePanel : RadControl
    {
        public RadScrollablePanel()
        {
            SetStyle(ControlStyles.ContainerControl, true);
            PanelContainer = new RadScrollablePanelContainer { Dock = DockStyle.Fill, AutoScroll = true };
            base.Controls.Add(PanelContainer);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadScrollablePanelElement());

        public RadScrollablePanelContainer PanelContainer { get; }
        public new ControlCollection Controls => PanelContainer.Controls;
        public override bool AutoScroll { get => PanelContainer.AutoScroll; set => PanelContainer.AutoScroll = value; }
        /// <summary>
        /// The stored state is never applied, so the inner panel shows or hides its scroll bars
        /// from AutoScroll alone. Telerik's panel shows or hides the horizontal bar according to
        /// this state.
        /// </summary>
        public ScrollState HorizontalScrollBarState { get; set; }
        public void SuspendUpdate() => SuspendLayout();
        public void ResumeUpdate(bool performLayout) => ResumeLayout(performLayout);
        public new Size AutoScrollMinSize { get => PanelContainer.AutoScrollMinSize; set => PanelContainer.AutoScrollMinSize = value; }
        public bool AllowAutomaticScrollToControl { get; set; } = true;
        /// <summary>
        /// A separate, empty control that is never added to the panel or tied to the inner panel's
        /// scrolling, so reading or setting it tells nothing about the scroll position. In Telerik
        /// it is the panel's own vertical scroll bar.
        /// </summary>
        public RadScrollBar VerticalScrollbar { get; } = new RadScrollBar();
    }

    public class RadScrollablePanelElement : LightVisualElement { }

    /// <summary>The scrolling surface of RadScrollablePanel.</summary>
    public class RadScrollablePanelContainer : Panel
    {
        public RadScrollablePanelContainer() { DoubleBuffered = true; }
    }

    /// <summary>A scroll bar kept by a scrollable panel for callers that read or set its value.</summary>
    public class RadScrollBar : Control
    {
    }

    public delegate void CheckStateChangingEventHandler(object sender, CheckStateChangingEventArgs args);

    public class CheckStateChangingEventArgs : CancelEventArgs { }
}
