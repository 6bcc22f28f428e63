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
        public int SelectionStart { get => Host?.SelectionStart ?? 0; set { if (Host != null) Host.SelectionStart = value; } }
        public int SelectionLength { get => Host?.SelectionLength ?? 0; set { if (Host != null) Host.SelectionLength = value; } }
        public HorizontalAlignment TextAlign { get => Host?.TextAlign ?? HorizontalAlignment.Left; set { if (Host != null) Host.TextAlign = value; } }
        public bool ReadOnly { get => Host?.ReadOnly ?? false; set { if (Host != null) Host.ReadOnly = value; } }
        public TextBox HostedControl => Host;
        public void SelectAll() => Host?.SelectAll();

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
        public FillPrimitive Fill => (FillPrimitive)Children[1];
        public BorderPrimitive Border => (BorderPrimitive)Children[2];
        public string Text { get => TextBoxItem.Text; set => TextBoxItem.Text = value; }
        public bool ShowBorder { get; set; } = true;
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
            _box.ModifiedChanged += (s, e) => ModifiedChanged?.Invoke(this, e);
            _box.KeyUp += (s, e) => TextBoxElement.RaiseKeyUp(e);
            Size = new Size(100, 20);
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void CreateChildItems(RadElement parent) => parent.Children.Add(new RadTextBoxElement());

        public event EventHandler ModifiedChanged;
        public event EventHandler TextChanging;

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
        public bool HideSelection { get => _box.HideSelection; set => _box.HideSelection = value; }
        public bool Modified { get => _box.Modified; set => _box.Modified = value; }
        public int SelectionStart { get => _box.SelectionStart; set => _box.SelectionStart = value; }
        public int SelectionLength { get => _box.SelectionLength; set => _box.SelectionLength = value; }
        public string SelectedText { get => _box.SelectedText; set => _box.SelectedText = value; }
        public string[] Lines { get => _box.Lines; set => _box.Lines = value; }
        public int TextLength => _box.TextLength;
        public AutoCompleteMode AutoCompleteMode { get => _box.AutoCompleteMode; set => _box.AutoCompleteMode = value; }
        public AutoCompleteSource AutoCompleteSource { get => _box.AutoCompleteSource; set => _box.AutoCompleteSource = value; }
        public AutoCompleteStringCollection AutoCompleteCustomSource { get => _box.AutoCompleteCustomSource; set => _box.AutoCompleteCustomSource = value; }
        public new bool Focused => _box.Focused;
        public bool Focusable { get => _box.TabStop; set => _box.TabStop = value; }
        public bool IsReadOnly { get => _box.ReadOnly; set => _box.ReadOnly = value; }

        /// <summary>Puts the text in at the caret, in place of the selection.</summary>
        public void Insert(string text) => _box.SelectedText = text ?? string.Empty;

        public void SelectAll() => _box.SelectAll();
        public void Select(int start, int length) => _box.Select(start, length);
        public void AppendText(string text) => _box.AppendText(text);
        public void Clear() => _box.Clear();
        public void ScrollToCaret() => _box.ScrollToCaret();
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
        public Orientation Orientation { get; set; }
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

        public RadTextBoxItem TextBoxItem => (RadTextBoxItem)Children[2].Children[0];
        public RadSpinElementUpButton UpButton => (RadSpinElementUpButton)Children[2].Children[1].Children[0];
        public RadSpinElementDownButton DownButton => (RadSpinElementDownButton)Children[2].Children[1].Children[1];
        public bool ShowUpDownButtons { get; set; } = true;
        public bool EnableMouseWheel { get; set; } = true;
        public bool ReadOnly { get => Host?.ReadOnly ?? false; set { if (Host != null) Host.ReadOnly = value; } }
        public decimal Value { get => Host?.Value ?? 0; set { if (Host != null) Host.Value = value; } }
        public decimal Step { get => Host?.Increment ?? 1; set { if (Host != null) Host.Increment = value; } }
        public int DecimalPlaces { get => Host?.DecimalPlaces ?? 0; set { if (Host != null) Host.DecimalPlaces = value; } }
        public bool ThousandsSeparator { get => Host?.ThousandsSeparator ?? false; set { if (Host != null) Host.ThousandsSeparator = value; } }
        public decimal MinValue { get => Host?.Minimum ?? 0; set { if (Host != null) Host.Minimum = value; } }
        public decimal MaxValue { get => Host?.Maximum ?? 100; set { if (Host != null) Host.Maximum = value; } }
        public bool Hexadecimal { get => Host?.Hexadecimal ?? false; set { if (Host != null) Host.Hexadecimal = value; } }
        public HorizontalAlignment TextAlignment { get => Host?.TextAlign ?? HorizontalAlignment.Left; set { if (Host != null) Host.TextAlign = value; } }
        public override bool Visible => true;
        public void PerformStep(decimal step) { if (Host != null) Host.Value = Math.Min(Host.Maximum, Math.Max(Host.Minimum, Host.Value + step)); }
        public void Validate() => Host?.Validate();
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
    /// each change and ValueChanging may cancel one.
    /// </summary>
    public class RadSpinEditor : RadControl
    {
        private readonly NumericUpDown _num = new NumericUpDown { BorderStyle = BorderStyle.FixedSingle };
        private bool _nullable;

        public event EventHandler ValueChanged;
        public event ValueChangingEventHandler ValueChanging;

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
                var args = new ValueChangingEventArgs(v, _num.Value);
                ValueChanging?.Invoke(this, args);
                if (!args.Cancel) _num.Value = v;
            }
        }

        public decimal? NullableValue
        {
            get => _nullable && string.IsNullOrEmpty(_num.Text) ? (decimal?)null : _num.Value;
            set { if (value.HasValue) Value = value.Value; else if (_nullable) _num.Text = string.Empty; }
        }

        public decimal Minimum { get => _num.Minimum; set => _num.Minimum = value; }
        public decimal Maximum { get => _num.Maximum; set => _num.Maximum = value; }
        public decimal Step { get => _num.Increment; set => _num.Increment = value; }
        public decimal Increment { get => _num.Increment; set => _num.Increment = value; }
        public int DecimalPlaces { get => _num.DecimalPlaces; set => _num.DecimalPlaces = value; }
        public bool ThousandsSeparator { get => _num.ThousandsSeparator; set => _num.ThousandsSeparator = value; }
        public bool Hexadecimal { get => _num.Hexadecimal; set => _num.Hexadecimal = value; }
        public bool ReadOnly { get => _num.ReadOnly; set => _num.ReadOnly = value; }
        public bool InterceptArrowKeys { get => _num.InterceptArrowKeys; set => _num.InterceptArrowKeys = value; }
        public HorizontalAlignment TextAlignment { get => _num.TextAlign; set => _num.TextAlign = value; }
        public bool ShowUpDownButtons { get => SpinElement.ShowUpDownButtons; set => SpinElement.ShowUpDownButtons = value; }
        public bool EnableMouseWheel { get => SpinElement.EnableMouseWheel; set => SpinElement.EnableMouseWheel = value; }
        public bool ShowBorder { get; set; } = true;
        public override string Text { get => _num.Text; set => _num.Text = value; }

        public void UpButton() => _num.UpButton();
        public void DownButton() => _num.DownButton();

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
        public DateTime Value { get => Host?.Value ?? DateTime.Today; set { if (Host != null) Host.Value = value; } }
        public string CustomFormat { get => Host?.CustomFormat; set { if (Host != null) Host.CustomFormat = value; } }
        public DateTimePickerFormat Format { get => Host?.Format ?? DateTimePickerFormat.Long; set { if (Host != null) Host.Format = value; } }
        public bool ShowUpDown { get => Host?.ShowUpDown ?? false; set { if (Host != null) Host.ShowUpDown = value; } }
        public RadTextBoxElement TextBoxElement { get; } = new RadTextBoxElement();
        public DateTime MinDate { get => Host?.MinDate ?? DateTimePicker.MinimumDateTime; set { if (Host != null) Host.MinDate = value; } }
        public DateTime MaxDate { get => Host?.MaxDate ?? DateTimePicker.MaximumDateTime; set { if (Host != null) Host.MaxDate = value; } }

        /// <summary>The drop-down part: a calendar.</summary>
        public object GetCurrentBehavior() => Calendar;
    }

    /// <summary>The drop-down calendar of a date-time picker.</summary>
    public class RadDateTimePickerCalendar : RadElement
    {
        public RadCalendar Calendar { get; } = new RadCalendar();
        public Size DropDownMinSize { get; set; }
    }

    /// <summary>The calendar shown in a date-time picker's drop-down.</summary>
    public class RadCalendar
    {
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
        private string _nullText;

        public event EventHandler ValueChanged;
        public event ValueChangingEventHandler ValueChanging;
        public event EventHandler Opened;
        public event EventHandler Closed;

        public RadDateTimePicker()
        {
            DateTimePickerElement.Host = _picker;
            HostChild(_picker);
            _picker.ValueChanged += (s, e) => { _null = false; OnValueChanged(e); };
            _picker.DropDown += (s, e) => Opened?.Invoke(this, e);
            _picker.CloseUp += (s, e) => Closed?.Invoke(this, e);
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
                var args = new ValueChangingEventArgs(v, _picker.Value);
                ValueChanging?.Invoke(this, args);
                if (args.Cancel) return;
                _null = false;
                _picker.Value = v;
            }
        }

        public DateTime? NullableValue
        {
            get => _null ? (DateTime?)null : _picker.Value;
            set { if (value.HasValue) Value = value.Value; else { _null = true; OnValueChanged(EventArgs.Empty); } }
        }

        public string NullText { get => _nullText; set => _nullText = value; }
        public DateTime MinDate { get => _picker.MinDate; set => _picker.MinDate = value; }
        public DateTime MaxDate { get => _picker.MaxDate; set => _picker.MaxDate = value; }
        public DateTimePickerFormat Format { get => _picker.Format; set => _picker.Format = value; }
        public string CustomFormat { get => _picker.CustomFormat; set => _picker.CustomFormat = value; }
        public bool ShowUpDown { get => _picker.ShowUpDown; set => _picker.ShowUpDown = value; }
        public bool ShowCheckBox { get => _picker.ShowCheckBox; set => _picker.ShowCheckBox = value; }
        public bool Checked { get => _picker.Checked; set => _picker.Checked = value; }
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public bool ReadOnly { get; set; }
        public override string Text { get => _null ? (_nullText ?? string.Empty) : _picker.Text; set { if (DateTime.TryParse(value, Culture, DateTimeStyles.None, out var d)) Value = d; } }

        public void SetToNullValue() { NullableValue = null; }

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); _picker.Enabled = Enabled; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); _picker.Font = Font; }
    }

    /// <summary>A colour box: a swatch with the colour's name that opens a colour dialog.</summary>
    public class RadColorBox : RadControl
    {
        private Color _value = Color.Black;
        public event EventHandler ValueChanged;

        public RadColorBox()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true);
            Size = new Size(125, 20);
        }

        public RadColorDialog ColorDialog { get; } = new RadColorDialog();

        public Color Value
        {
            get => _value;
            set { if (_value == value) return; _value = value; Invalidate(); ValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        public bool ReadOnly { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ReadOnly) return;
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
        public bool ShowBasicColors { get; set; } = true;
        public bool ShowCustomColors { get; set; } = true;
        public bool ShowProfessionalColors { get; set; } = true;
        public bool ShowSystemColors { get; set; } = true;
        public bool ShowWebColors { get; set; } = true;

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
        public RenderElementEventArgs(LightVisualElement element, RadCalendarDay day) { Element = element; Day = day; }
        public LightVisualElement Element { get; }
        public RadCalendarDay Day { get; }
    }

    public class RadCalendarDay
    {
        public RadCalendarDay(DateTime date) { Date = date; }
        public DateTime Date { get; }
    }

    public class TrackBarRange
    {
        public TrackBarRange() { }
        public TrackBarRange(float start, float end) { Start = start; End = end; }
        public TrackBarRange(float start, float end, string text) : this(start, end) { Text = text; }
        public float Start { get; set; }
        public float End { get; set; }
        public string Text { get; set; }
        public string Name { get; set; }
        public string ToolTipText { get; set; }
    }

    public class TrackBarRangeCollection : System.Collections.ObjectModel.Collection<TrackBarRange> { }

    /// <summary>A slider over Minimum..Maximum; ValueChanged follows each move.</summary>
    public class RadTrackBar : RadControl
    {
        private readonly TrackBar _bar = new TrackBar { TickStyle = System.Windows.Forms.TickStyle.BottomRight };

        public event EventHandler ValueChanged;

        public RadTrackBar()
        {
            HostChild(_bar);
            _bar.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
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
        public Orientation Orientation { get => _bar.Orientation; set => _bar.Orientation = value; }
        public Telerik.WinControls.Enumerations.TickStyles TickStyle
        {
            get => _bar.TickStyle == System.Windows.Forms.TickStyle.None ? Telerik.WinControls.Enumerations.TickStyles.None : Telerik.WinControls.Enumerations.TickStyles.BottomRight;
            set => _bar.TickStyle = value == Telerik.WinControls.Enumerations.TickStyles.None ? System.Windows.Forms.TickStyle.None : System.Windows.Forms.TickStyle.BottomRight;
        }
        public TrackBarRangeMode TrackBarMode { get; set; }
        public TrackBarSnapModes SnapMode { get; set; }
        public TrackBarRangeCollection Ranges { get; } = new TrackBarRangeCollection();
        public bool AllowKeyNavigation { get; set; } = true;
    }

}
