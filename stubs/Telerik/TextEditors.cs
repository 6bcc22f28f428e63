// Stand-in for Telerik UI for WinForms: text box, spin editor, date-time picker, colour box and
// track bar. Each hosts a Windows Forms control that does the editing and raises the Telerik events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>The text part of a text box element (child 0 of RadTextBoxElement).</summary>
    public class RadTextBoxItem : RadItem
    {
        internal TextBox Host;

        public override string Text
        {
            get => Host != null ? Host.Text : base.Text;
            set { if (Host != null) Host.Text = value; else base.Text = value; }
        }

        public string NullText { get; set; }

        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (Host == null) return;
            if (e.Property == ForeColorProperty) Host.ForeColor = ForeColor;
            else if (e.Property == BackColorProperty) Host.BackColor = BackColor;
            else if (e.Property == FontProperty && e.NewValue is Font f) Host.Font = f;
        }
    }

    /// <summary>The main element of RadTextBox: the text part (0), then fill and border.</summary>
    public class RadTextBoxElement : VisualElement
    {
        public RadTextBoxElement()
        {
            Children.Add(new RadTextBoxItem());
            Children.Add(new FillPrimitive());
            Children.Add(new BorderPrimitive());
        }

        public event KeyEventHandler KeyUp;
        internal void RaiseKeyUp(KeyEventArgs e) => KeyUp?.Invoke(this, e);
        public RadTextBoxItem TextBoxItem => (RadTextBoxItem)Children[0];
        public string Text { get => TextBoxItem.Text; set => TextBoxItem.Text = value; }
    }

    /// <summary>A one- or many-line text box; NullText shows greyed while it is empty.</summary>
    public class RadTextBox : RadControl
    {
        private readonly TextBox _box = new CueTextBox { BorderStyle = BorderStyle.FixedSingle };

        public RadTextBox()
        {
            TextBoxElement.TextBoxItem.Host = _box;
            HostChild(_box);
            _box.TextChanged += (s, e) => OnTextChanged(e);
            _box.KeyUp += (s, e) => TextBoxElement.RaiseKeyUp(e);
            Size = new Size(100, 20);
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadTextBoxElement());

        public RadTextBoxElement TextBoxElement => (RadTextBoxElement)GetChildAt(0);
        public TextBox HostedControl => _box;

        public override string Text { get => _box.Text; set => _box.Text = value ?? string.Empty; }
        public string NullText { get => ((CueTextBox)_box).Cue; set { ((CueTextBox)_box).Cue = value; TextBoxElement.TextBoxItem.NullText = value; } }
        public bool Multiline { get => _box.Multiline; set => _box.Multiline = value; }
        public bool ReadOnly { get => _box.ReadOnly; set => _box.ReadOnly = value; }
        public bool AcceptsReturn { get => _box.AcceptsReturn; set => _box.AcceptsReturn = value; }
        public bool AcceptsTab { get => _box.AcceptsTab; set => _box.AcceptsTab = value; }
        public char PasswordChar { get => _box.PasswordChar; set => _box.PasswordChar = value; }
        public bool UseSystemPasswordChar { get => _box.UseSystemPasswordChar; set => _box.UseSystemPasswordChar = value; }
        public int MaxLength { get => _box.MaxLength; set => _box.MaxLength = value; }
        public ScrollBars ScrollBars { get => _box.ScrollBars; set => _box.ScrollBars = value; }
        public CharacterCasing CharacterCasing { get => _box.CharacterCasing; set => _box.CharacterCasing = value; }
        public HorizontalAlignment TextAlign { get => _box.TextAlign; set => _box.TextAlign = value; }
        public bool WordWrap { get => _box.WordWrap; set => _box.WordWrap = value; }
        public bool Focusable { get => _box.TabStop; set => _box.TabStop = value; }
        public bool IsReadOnly { get => _box.ReadOnly; set => _box.ReadOnly = value; }

        /// <summary>Puts the text in at the caret, in place of the selection.</summary>
        public void Insert(string text) => _box.SelectedText = text ?? string.Empty;

        public void SelectAll() => _box.SelectAll();
        public void Clear() => _box.Clear();
        public new bool Focus() => _box.Focus();

        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); if (BackColor.A == 255) _box.BackColor = BackColor; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); _box.ForeColor = ForeColor; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); _box.Font = Font; }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); _box.Enabled = Enabled; }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (!_box.Focused) _box.Focus(); }
    }

    /// <summary>A text box that draws a grey hint while it is empty and not focused.</summary>
    internal class CueTextBox : TextBox
    {
        private string _cue;
        public string Cue { get => _cue; set { _cue = value; Invalidate(); } }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0x000F && !string.IsNullOrEmpty(_cue) && TextLength == 0 && !Focused)
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, _cue, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }

    /// <summary>A text box control without the border host (same editing as RadTextBox).</summary>
    public class RadTextBoxControl : RadTextBox
    {
        public RadTextBoxControl() { }
    }


    public class RadSpinElementUpButton : LightVisualElement
    {
        public RadSpinElementUpButton()
        {
            Children.Clear();
            Children.Add(new FillPrimitive());
            Children.Add(new BorderPrimitive());
        }
    }

    public class RadSpinElementDownButton : RadSpinElementUpButton { }

    /// <summary>Lays out its children in a row or column.</summary>
    public class StackLayoutElement : LightVisualElement
    {
        public StackLayoutElement() { Children.Clear(); }
    }

    /// <summary>
    /// The main element of RadSpinEditor: fill (0), border (1) and the editing part (2), which holds
    /// the text (0) and the up and down buttons (1).
    /// </summary>
    public class RadSpinElement : VisualElement
    {
        // Its own number box until a spin editor hands it one: an element made alone (a grid
        // header's) keeps what is set on it.
        internal NumericUpDown Host = new NumericUpDown();

        public RadSpinElement()
        {
            Children.Add(new FillPrimitive());
            Children.Add(new BorderPrimitive());
            var editing = new StackLayoutElement();
            editing.Children.Add(new RadTextBoxItem());
            var buttons = new StackLayoutElement();
            buttons.Children.Add(new RadSpinElementUpButton());
            buttons.Children.Add(new RadSpinElementDownButton());
            editing.Children.Add(buttons);
            Children.Add(editing);
        }
        public RadSpinElementUpButton UpButton => (RadSpinElementUpButton)Children[2].Children[1].Children[0];
        public RadSpinElementDownButton DownButton => (RadSpinElementDownButton)Children[2].Children[1].Children[1];
        public decimal Value { get => Host?.Value ?? 0; set { if (Host != null) Host.Value = value; } }
        public decimal Step { get => Host?.Increment ?? 1; set { if (Host != null) Host.Increment = value; } }
        public int DecimalPlaces { get => Host?.DecimalPlaces ?? 0; set { if (Host != null) Host.DecimalPlaces = value; } }
        public decimal MinValue { get => Host?.Minimum ?? 0; set { if (Host != null) Host.Minimum = value; } }
        public decimal MaxValue { get => Host?.Maximum ?? 100; set { if (Host != null) Host.Maximum = value; } }
        public void PerformStep(decimal step) { if (Host != null) Host.Value = Math.Min(Host.Maximum, Math.Max(Host.Minimum, Host.Value + step)); }
    }

    public class RadSpinEditorElement : RadSpinElement
    {
        public event EventHandler ValueChanged;
        internal void RaiseValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);
        public RadSpinElementUpButton ButtonUp => UpButton;
        public RadSpinElementDownButton ButtonDown => DownButton;
    }

    /// <summary>
    /// A number box with up and down buttons, kept between Minimum and Maximum; ValueChanged follows
    /// each change.
    /// </summary>
    public class RadSpinEditor : RadControl
    {
        private readonly NumericUpDown _num = new NumberBox { BorderStyle = BorderStyle.FixedSingle };

        // Mono's box leaves ChangingText set when it writes the text it already shows (a Value or
        // DecimalPlaces set, a typed number read) and would take the next key's change for its own,
        // not the user's edit: cleared, a number typed is the Value, kept within Minimum and Maximum,
        // once Value is read or the box is left, as Telerik's editor takes it.
        private sealed class NumberBox : NumericUpDown
        {
            protected override void UpdateEditText() { base.UpdateEditText(); ChangingText = false; }
        }

        public event EventHandler ValueChanged;

        public RadSpinEditor()
        {
            SpinElement.Host = _num;
            _num.Maximum = 100;
            HostChild(_num);
            _num.ValueChanged += (s, e) => OnValueChanged(e);
            _num.TextChanged += (s, e) => OnTextChanged(e);
            Size = new Size(100, 20);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadSpinEditorElement());

        public RadSpinEditorElement SpinElement => (RadSpinEditorElement)GetChildAt(0);
        public NumericUpDown HostedControl => _num;

        public decimal Value
        {
            get => _num.Value;
            set
            {
                decimal v = Math.Min(_num.Maximum, Math.Max(_num.Minimum, value));
                if (v == _num.Value) return;
                _num.Value = v;
            }
        }

        public decimal? NullableValue
        {
            get => _num.Value;
            set { if (value.HasValue) Value = value.Value; }
        }

        public decimal Minimum { get => _num.Minimum; set => _num.Minimum = value; }
        public decimal Maximum { get => _num.Maximum; set => _num.Maximum = value; }
        public decimal Step { get => _num.Increment; set => _num.Increment = value; }
        public decimal Increment { get => _num.Increment; set => _num.Increment = value; }
        public int DecimalPlaces { get => _num.DecimalPlaces; set => _num.DecimalPlaces = value; }
        public bool ThousandsSeparator { get => _num.ThousandsSeparator; set => _num.ThousandsSeparator = value; }
        public bool ReadOnly { get => _num.ReadOnly; set => _num.ReadOnly = value; }
        public override string Text { get => _num.Text; set => _num.Text = value; }

        protected virtual void OnValueChanged(EventArgs e) { ValueChanged?.Invoke(this, e); SpinElement.RaiseValueChanged(); }
        public void CallBaseOnLostFocus(EventArgs e) => base.OnLostFocus(e);
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); if (BackColor.A == 255) _num.BackColor = BackColor; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); _num.ForeColor = ForeColor; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); _num.Font = Font; }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); _num.Enabled = Enabled; }
    }

    public class RadDateTimePickerElement : LightVisualElement
    {
        internal DateTimePicker Host;
        public RadDateTimePickerCalendar Calendar { get; } = new RadDateTimePickerCalendar();

        /// <summary>The drop-down part: a calendar.</summary>
        public object GetCurrentBehavior() => Calendar;
    }

    /// <summary>The drop-down calendar of a date-time picker.</summary>
    public class RadDateTimePickerCalendar : RadElement
    {
        public RadCalendar Calendar { get; } = new RadCalendar();
    }

    /// <summary>The calendar shown in a date-time picker's drop-down.</summary>
    public class RadCalendar
    {
        /// <summary>
        /// This event is never raised in this stub, so RenderElementEventArgs.Element and Day are
        /// never set. Telerik's calendar raises it as it draws each day cell.
        /// </summary>
        public event RenderElementEventHandler ElementRender;
    }

    /// <summary>
    /// A date (and time) box; Value is the date, NullableValue also allows none. ValueChanged follows
    /// each change.
    /// </summary>
    public class RadDateTimePicker : RadControl
    {
        private readonly DateTimePicker _picker = new DateTimePicker();
        private bool _null;

        public event EventHandler ValueChanged;

        public RadDateTimePicker()
        {
            DateTimePickerElement.Host = _picker;
            HostChild(_picker);
            _picker.ValueChanged += (s, e) => { _null = false; OnValueChanged(e); };
            Size = new Size(164, 20);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadDateTimePickerElement());

        public RadDateTimePickerElement DateTimePickerElement => (RadDateTimePickerElement)GetChildAt(0);

        public DateTime Value
        {
            get => _picker.Value;
            set
            {
                DateTime v = value < _picker.MinDate ? _picker.MinDate : value > _picker.MaxDate ? _picker.MaxDate : value;
                _null = false;
                _picker.Value = v;
            }
        }

        public DateTime? NullableValue
        {
            get => _null ? (DateTime?)null : _picker.Value;
            // A null only sets the flag, so Text and NullableValue read empty but the hosted
            // picker goes on showing the last date. Telerik's picker clears the shown text for a
            // null value.
            set { if (value.HasValue) Value = value.Value; else { _null = true; OnValueChanged(EventArgs.Empty); } }
        }
        public DateTime MinDate { get => _picker.MinDate; set => _picker.MinDate = value; }
        public DateTime MaxDate { get => _picker.MaxDate; set => _picker.MaxDate = value; }
        public DateTimePickerFormat Format { get => _picker.Format; set => _picker.Format = value; }
        public string CustomFormat { get => _picker.CustomFormat; set => _picker.CustomFormat = value; }
        public bool ShowUpDown { get => _picker.ShowUpDown; set => _picker.ShowUpDown = value; }
        /// <summary>
        /// Only parsing of a string set on Text uses this. The hosted picker shows dates in the
        /// system's format, while Telerik's picker also displays dates in this culture.
        /// </summary>
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public override string Text { get => _null ? string.Empty : _picker.Text; set { if (DateTime.TryParse(value, Culture, DateTimeStyles.None, out var d)) Value = d; } }

        public void SetToNullValue() { NullableValue = null; }

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); _picker.Enabled = Enabled; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); _picker.Font = Font; }
    }

    /// <summary>A colour box: a swatch with the colour's name that opens a colour dialog.</summary>
    public class RadColorBox : RadControl
    {
        private Color _value = Color.Black;

        public RadColorBox()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true);
            Size = new Size(125, 20);
        }

        public RadColorDialog ColorDialog { get; } = new RadColorDialog();

        public Color Value
        {
            get => _value;
            set { if (_value == value) return; _value = value; Invalidate(); }
        }

        public bool ReadOnly { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ReadOnly) return;
            // The box opens a plain Windows Forms colour dialog, so nothing set on the ColorDialog
            // property is used here. Telerik's colour box opens that RadColorDialog.
            using (var d = new ColorDialog { Color = Value })
                if (d.ShowDialog(FindForm()) == DialogResult.OK) Value = d.Color;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle swatch = new Rectangle(2, 2, Height - 4, Height - 4);
            using (var b = new SolidBrush(Value)) e.Graphics.FillRectangle(b, swatch);
            e.Graphics.DrawRectangle(Pens.Gray, swatch);
            TextRenderer.DrawText(e.Graphics, Value.IsNamedColor ? Value.Name : $"{Value.R}; {Value.G}; {Value.B}", Font,
                new Rectangle(Height + 2, 0, Width - Height - 2, Height), ForeColor, TextFormatFlags.VerticalCenter);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>The colour dialog a colour box opens; ShowDialog returns the button pressed.</summary>
    public class RadColorDialogForm : Form
    {
        public Color SelectedColor { get; set; }
        public Color OldColor { get; set; }
        public bool ShowCustomColors { get; set; } = true;

        public new DialogResult ShowDialog() => ShowDialog(null);

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            using (var d = new ColorDialog { Color = OldColor.IsEmpty ? SelectedColor : OldColor, FullOpen = ShowCustomColors })
            {
                DialogResult r = owner != null ? d.ShowDialog(owner) : d.ShowDialog();
                if (r == DialogResult.OK) SelectedColor = d.Color;
                return r;
            }
        }
    }

    /// <summary>The colour dialog of a colour box; its form is ColorDialogForm.</summary>
    public class RadColorDialog
    {
        public RadColorDialogForm ColorDialogForm { get; } = new RadColorDialogForm();
        public Color SelectedColor { get => ColorDialogForm.SelectedColor; set => ColorDialogForm.SelectedColor = value; }
        public DialogResult ShowDialog() => ColorDialogForm.ShowDialog();
    }

    public delegate void RenderElementEventHandler(object sender, RenderElementEventArgs e);

    /// <summary>A calendar day being drawn: its date and its element.</summary>
    public class RenderElementEventArgs : EventArgs
    {
        public LightVisualElement Element { get; }
        public RadCalendarDay Day { get; }
    }

    public class RadCalendarDay
    {
        public DateTime Date { get; }
    }

    public class TrackBarRange
    {
        public TrackBarRange() { }
        public float End { get; set; }
    }

    /// <summary>A slider over Minimum..Maximum; ValueChanged follows each move.</summary>
    public class RadTrackBar : RadControl
    {
        private readonly TrackBar _bar = new TrackBar { TickStyle = System.Windows.Forms.TickStyle.BottomRight };

        public RadTrackBar()
        {
            HostChild(_bar);
            // Each move of the hosted bar is passed on only as this Scroll event, always typed
            // ThumbTrack and carrying the whole-number value. Telerik's track bar also raises
            // ValueChanged.
            _bar.Scroll += (s, e) => Scroll?.Invoke(this, new ScrollEventArgs(ScrollEventType.ThumbTrack, _bar.Value));
        }

        public new event ScrollEventHandler Scroll;

        public float Value { get => _bar.Value; set => _bar.Value = (int)Math.Round(Math.Min(_bar.Maximum, Math.Max(_bar.Minimum, value))); }
        public float Minimum { get => _bar.Minimum; set => _bar.Minimum = (int)value; }
        public float Maximum { get => _bar.Maximum; set => _bar.Maximum = (int)value; }
        public int LargeChange { get => _bar.LargeChange; set => _bar.LargeChange = value; }
        public int SmallChange { get => _bar.SmallChange; set => _bar.SmallChange = value; }
        public int LargeTickFrequency { get => _bar.TickFrequency; set => _bar.TickFrequency = Math.Max(1, value); }
        public int SmallTickFrequency { get; set; } = 1;
        public Telerik.WinControls.Enumerations.TickStyles TickStyle
        {
            // Every style but None is stored and read back as BottomRight in this stub, so TopLeft
            // and Both are lost. Telerik's track bar keeps and draws each tick style.
            get => _bar.TickStyle == System.Windows.Forms.TickStyle.None ? Telerik.WinControls.Enumerations.TickStyles.None : Telerik.WinControls.Enumerations.TickStyles.BottomRight;
            set => _bar.TickStyle = value == Telerik.WinControls.Enumerations.TickStyles.None ? System.Windows.Forms.TickStyle.None : System.Windows.Forms.TickStyle.BottomRight;
        }
        /// <summary>
        /// These properties and SmallTickFrequency are only stored here, and the hosted bar never
        /// reads them. In Telerik they change the range mode, the snapping of the thumb and the
        /// arrow-key handling.
        /// </summary>
        public TrackBarRangeMode TrackBarMode { get; set; }
        public TrackBarSnapModes SnapMode { get; set; }
        public bool AllowKeyNavigation { get; set; } = true;
    }

}
