/*
 * Builds, when the form loads, one table of editors for the indicator's parameters and one for its
 * series, and puts them into rows 1 and 3 of the designer's table. Each editor is named after its
 * parameter name, or after the series display name plus a fixed suffix, and the Add handler finds
 * each editor again by that name to write its value back into the same indicator object. Radio
 * mode changes which series editors are built and read, so the builder and reader must apply the
 * same tests. When "Save as Default Setting" is checked, the series settings are also passed to
 * the default settings manager and saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using M4.ChartTools.CustomIndicatorMenu;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using CutomUI;
using M4.Chart.ChartTools.TSIndicators.Base;
using System.Drawing.Drawing2D;
using static M4.Trading.Base.TradingLink;

using TASDK;

namespace M4.Chart.ChartTools.TSIndicators.Forms
{
    public partial class UpdateIndicatorDialog: RadForm
    {
        #region Constants

        /// <summary>
        /// Keys for finding the two generated tables in tablePanel.Controls; the builders and the
        /// read-back code must use the same strings.
        /// </summary>
        private const string IndicatorParamsPanelName = "IndicatorParamsPanel";
        private const string IndicatorSeriesPanelName = "IndicatorSeriesPanel";

        /// <summary>
        /// Suffixes appended to a series display name to name its editors, e.g. a series named
        /// "Signal" gets a thickness spinner named "SignalValue". If two series share a display
        /// name, their editors share names too.
        /// </summary>
        private const string StyleListSuffix = "StyleList";
        private const string ValueSuffix = "Value";
        private const string ColorSuffix = "Color";
        private const string FontColorSuffix = "Font Color";
        private const string LineTypeSuffix = "LineType";
        #endregion

        #region Fields

        /// <summary>
        /// Taken from Manager when the dialog is built and used only when the default-setting box
        /// is checked.
        /// </summary>
        private DefaultSettingsManager _defaultSettingsManager;
        /// <summary>
        /// In radio mode each series row gets a radio button instead of style and colour editors,
        /// and its checked state is written to isSerieNeed.
        /// </summary>
        private bool _isRadiobuttons;
        #endregion

        #region Properties

        /// <summary>
        /// Edited in place: the Add handler writes the new values straight into this object.
        /// </summary>
        public TSIndicator Indicator { get; private set; }

        public string Symbol { get; private set; }

        public bool SaveAsDefault
        {
            // Read live from the checkbox, so it reflects the state when the caller asks for it.
            get { return radChkDefaultSettingTSI.Checked; }
        }


        #endregion
 
        #region Constructors and Destructors

        /// <summary>
        /// Only stores the inputs and sets up the window; the editors depend on the indicator and
        /// are built later, in OnLoad.
        /// </summary>
        public UpdateIndicatorDialog(TSIndicator indicator, bool isRadiobuttons = false)
        {
            this.Indicator = indicator;
            this._isRadiobuttons = isRadiobuttons;

            InitializeComponent();
            ((VisualElement)base.FormElement.TitleBar.TitlePrimitive).ForeColor = Color.White;
            this.Icon = IconHelper.ProgramIcon;
            // Replaces the designer's title with the indicator's name.
            this.Text = Indicator.Name;
            this._defaultSettingsManager = Manager.DefaultSettingsManager;
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad, so the generated tables are in place before the form is
            // first shown.
            AddControls();
        }

        void AddControls()
        {
            tablePanel.SuspendLayout();

            var panel = GetIndicatorSettings(Indicator);
            // Row 1 sits between the "Indicator Parameters" label in row 0 and the "Series
            // Configuration" label in row 2; rows 1 and 3 have auto-sized styles, so they grow to
            // fit the generated tables.
            tablePanel.Controls.Add(panel, 0, 1);
            // An indicator with no parameters gets an empty table, so its header label is hidden.
            if (panel.Controls.Count == 0)
            {
                lblParams.Visible = false;
            }
            // Row 3 holds the series table, just above the button panel in row 4.
            tablePanel.Controls.Add(GetIndicatorSeriesSettings(Indicator), 0, 3);

            tablePanel.ResumeLayout(false);
        }

        /// <summary>
        /// Writes every editor value back into Indicator, in this order: parameters, source symbol
        /// check, series, then optional default save. Setting DialogResult to Cancel on failure
        /// makes the caller see a cancelled dialog.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Any stops at the first invalid parameter. Parameters before it have already been
            // updated, and those after it are left unchanged.
            if (Indicator.Parameters.Any(p => !UpdateIndicatorParameterSettings(p)))
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            List<string> symbols = new List<string>();
            // Collects the distinct symbols behind source parameters that name OHLC series. Two
            // sources resolving to the same symbol count once, and non-OHLC or null sources are
            // ignored.
            List<IndicatorParameters> sources = Indicator.Parameters.Where(p => p.Type == ParameterType.Source).ToList();
            foreach (IndicatorParameters p in sources)
            {
                if (p.Value != null)
                {
                    string s = p.Value.ToString();
                    if (StockChartXHelper.IsOHLCSeries(s))
                    {
                        string symbol = StockChartXHelper.GetSymbolFromSeriesName(s);
                        if (!symbols.Contains(symbol))
                            symbols.Add(symbol);
                    }
                }
            }

            // Sources from more than one symbol are rejected. Parameters were already written at
            // this point, but the series are not.
            if (symbols.Count > 1)//different source symbols
            {
                RadMessageBox.Show("Can't use sources from different symbols!", "Invalid parameters", MessageBoxButtons.OK, RadMessageIcon.Error);
                DialogResult = DialogResult.Cancel;
                return;
            }
            else
            {
                // With no OHLC source, FirstOrDefault gives null, so the indicator's symbol is
                // cleared.
                Indicator.Symbol = symbols.FirstOrDefault(); //indicator symbol is used to save and apply to template
            }

            // Series are updated only after the parameter and symbol checks have passed.
            Indicator.Series.ForEach(UpdateSeriaConfiguration);
            
            if (SaveAsDefault)
            {
                // Defaults are stored under the indicator name only when a TASDK indicator is
                // attached; otherwise the name is empty.
                string name = Indicator.TASDKIndicator == null ? string.Empty : Indicator.Name;
                _defaultSettingsManager.Update(name, Indicator.Series);
                _defaultSettingsManager.Save();
            }
        }

        /// <summary>
        /// Finds the editor by the parameter's name in the parameter table and converts its value
        /// according to the parameter type. On invalid input it shows an error and returns false
        /// without touching the parameter.
        /// </summary>
        private bool UpdateIndicatorParameterSettings(IndicatorParameters parameter)
        {
            Control c = tablePanel.Controls[IndicatorParamsPanelName].Controls[parameter.Name];
            string value;
            switch (parameter.Type)
            {
                case ParameterType.Int:
                    // The spinner's decimal value goes through an invariant string so int.TryParse
                    // can reject values outside the Int32 range. For example, 3000000000 fails the
                    // parse and gives an error, because the spinner's maximum is decimal.MaxValue.
                    value = ((RadSpinEditor)c).Value.ToString(CultureInfo.InvariantCulture);
                    int intValue = Int32.MinValue;
                    if (!int.TryParse(value, out intValue) || intValue < 0)
                    {
                        RadMessageBox.Show(string.Format("Invalid parameter {0}", parameter.Name), "Invalid parameter", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return false;
                    }
                    parameter.Value = intValue;
                    return true;
                case ParameterType.Double:
                    double doubleValue = double.MinValue;
                    value = ((RadSpinEditor)c).Value.ToString(CultureInfo.InvariantCulture);
                    // A double is rejected only when it fails to parse or equals double.MinValue.
                    if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue) || doubleValue == double.MinValue)
                    {
                        RadMessageBox.Show(string.Format("Invalid parameter {0}", parameter.Name), "Invalid parameter", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return false;
                    }
                    parameter.Value = doubleValue;
                    return true;
                case ParameterType.Source:
                case ParameterType.Symbol:
                    // Stores the displayed text of the selected item, not its Tag.
                    value = ((RadDropDownList)c).SelectedItem.Text;
                    parameter.Value = value;
                    return true;
                case ParameterType.MaType:
                case ParameterType.PointOrPercent:
                    // Stores a 1-based position: the first item (index 0) is saved as 1.
                    // GetComboBox subtracts 1 again when it restores the selection.
                    parameter.Value = ((RadDropDownList)c).SelectedIndex + 1;
                    return true;
                case ParameterType.SVAName:
                    // Keeps the text before the first '-', trimmed; e.g. "ABC - daily" becomes
                    // "ABC". Text without a dash is kept whole.
                    string s = c.Text.Split(new char[] { '-' })[0].Trim();
                    parameter.Value = s;
                    return true;
                default:
                    // Other types take the editor's text as it stands.
                    parameter.Value = c.Text;
                    return true;
            }
        }

        /// <summary>
        /// Reads one series row back by name. The editors it looks up must exist under the same
        /// names GetIndicatorSeriesSettings gave them, or the cast fails.
        /// </summary>
        private void UpdateSeriaConfiguration(CustomIndicatorSeries seria)
        {
            Control.ControlCollection collection = tablePanel.Controls[IndicatorSeriesPanelName].Controls;
            // The style and colour editors exist only for rows whose series has both and radio
            // mode is off. The same test decides whether they are read back here.
            if (seria.StyleIs && seria.ColorIs && !this._isRadiobuttons)
            {
                seria.Style = (IndicatorDashStyle)((ImageComboBox)collection[seria.DisplayName + StyleListSuffix]).SelectedIndex;
            }
            // The spinner's decimal value is truncated to an int thickness.
            seria.Thickness = (int)((RadSpinEditor)collection[seria.DisplayName + ValueSuffix]).Value;
            if (seria.ColorIs && seria.StyleIs && !this._isRadiobuttons)
            {
                seria.Color = ((ctlColorSelector)collection[seria.DisplayName + ColorSuffix]).Value;
            }
            // The font colour and plot-type editors are built in every row layout, so they are
            // read back without a condition.
            seria.FontColor = ((ctlColorSelector)collection[seria.DisplayName + FontColorSuffix]).Value;
            var plotTypeBox = (RadDropDownList)collection[seria.DisplayName + LineTypeSuffix];
            // The index is cast straight back to PlotType. This matches the list built in
            // GetPlotTypeComboBox only while the enum values run 0, 1, 2… in declaration order.
            seria.PlotType = (PlotType)plotTypeBox.SelectedIndex;
            if (this._isRadiobuttons)
            {
                // All radio buttons share one panel, so WinForms groups them: checking one clears
                // the others, and usually only one series ends up with isSerieNeed set.
                seria.isSerieNeed = ((RadioButton)collection[seria.DisplayName]).Checked;
            }
            
        }

        /// <summary>
        /// Builds a two-column table with one auto-sized row per parameter: the label goes in
        /// column 0 and the editor, named after the parameter, in column 1.
        /// </summary>
        private TableLayoutPanel GetIndicatorSettings(TSIndicator indicator)
        {
            var tableLayoutPanel = new TableLayoutPanel
                                    {
                                        Dock = DockStyle.Fill,
                                        Name = IndicatorParamsPanelName,
                                        AutoSize = true,
                                        AutoSizeMode = AutoSizeMode.GrowAndShrink,
                                    };
            tableLayoutPanel.SuspendLayout();

            indicator.Parameters.ForEach(x => tableLayoutPanel.RowStyles.Add(new RowStyle()));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());

            for (int i = 0; i < indicator.Parameters.Count; i++)
            {
                IndicatorParameters p = indicator.Parameters[i];
                // For ADI indicators, integer parameters get a spinner that accepts 0, and
                // negative stored values are shown as 0. For example, -3 appears as 0. Other
                // indicators' integer spinners start at 1.
                if (indicator.TASDKIndicator != null && (indicator.TASDKIndicator.GetType() == typeof(TASDK.ADI)) && p.Type == ParameterType.Int)
                {
                    RadSpinEditor ed = GetUpDown(p);
                    ed.Minimum = 0;
                    ed.Value = Math.Max(0, (int)p.Value);
                    tableLayoutPanel.Controls.Add(GetLabel(p.Name), 0, i);
                    tableLayoutPanel.Controls.Add(ed, 1, i);
                }
                else
                {
                    tableLayoutPanel.Controls.Add(GetLabel(p.Name), 0, i);
                    tableLayoutPanel.Controls.Add(GetParameterControls(p), 1, i);
                }
            }
            tableLayoutPanel.ResumeLayout(false);
            return tableLayoutPanel;
        }

        /// <summary>
        /// Picks the editor type from the parameter type. Drop-downs get a width of 200, and their
        /// height is left to the control.
        /// </summary>
        private Control GetParameterControls(IndicatorParameters parameter)
        {
            switch (parameter.Type)
            {
                case ParameterType.Int:
                    return GetUpDown(parameter);
                case ParameterType.Double:
                    return GetUpDown(parameter, true);
                case ParameterType.Source:
                case ParameterType.MaType:
                case ParameterType.PointOrPercent:
                case ParameterType.Symbol:
                    Control b = GetComboBox(parameter);
                    b.Size = new Size(200, 0);
                    return b;
                case ParameterType.SVAName:
                    // An SVA name that already has a value is shown in a text box; GetTextBox
                    // disables it because its type is not Double. Otherwise the user picks from a
                    // drop-down. Both are read back through Text.
                    if (!string.IsNullOrEmpty(parameter.Value as string))//edited SVA
                    {
                        return GetTextBox(parameter);
                    }
                    else 
                    {
                        Control c = GetComboBox(parameter);
                        c.Size = new Size(200, 0);
                        return c;
                    }
                default:
                    return GetTextBox(parameter);
            }
        }

        /// <summary>
        /// One row per series. The column layout is chosen from the first series only, so the list
        /// must contain at least one series, and rows of other series are placed into those same
        /// columns.
        /// </summary>
        private TableLayoutPanel GetIndicatorSeriesSettings(TSIndicator indicator)
        {
            var tableLayoutPanel = new TableLayoutPanel
                                        {
                                            Dock = DockStyle.Fill,
                                            Name = IndicatorSeriesPanelName,
                                            AutoSize = true,
                                            AutoSizeMode = AutoSizeMode.GrowAndShrink
                                        };
            tableLayoutPanel.SuspendLayout();

            indicator.Series.ForEach(x => tableLayoutPanel.RowStyles.Add(new RowStyle()));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());//label
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());//plot

            if (indicator.Series[0].StyleIs && !_isRadiobuttons)
            {
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());//style
            }

            // In the full layout this 20% column holds the thickness spinner, and in the other
            // layouts it holds the thickness spinner at column 2.
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent) { Width = 20 });

            if (indicator.Series[0].ColorIs && !_isRadiobuttons)
            {
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());//color
            }
            // This 15% column holds the font colour button when the first series has both style
            // and colour.
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent) { Width = 15 });
            if (_isRadiobuttons)
            {
                // Extra column for the radio button in radio mode, which makes five columns:
                // label, plot type, thickness, font colour, radio.
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            }

            for (int i = 0; i < indicator.Series.Count; i++)
            {
                var seria = indicator.Series[i];
                // Radio mode drops the style and colour editors for every series, matching the
                // checks in UpdateSeriaConfiguration.
                if (this._isRadiobuttons)
                {
                    tableLayoutPanel.Controls.Add(GetLabel(seria.DisplayName), 0, i);
                    tableLayoutPanel.Controls.Add(GetPlotTypeComboBox(seria.DisplayName + LineTypeSuffix, (int)seria.PlotType), 1, i);//plotStyle
                    tableLayoutPanel.Controls.Add(GetUpDown(seria.DisplayName + ValueSuffix, seria.Thickness), 2, i);//size
                    tableLayoutPanel.Controls.Add(GetColorButton(seria.DisplayName + FontColorSuffix, seria.FontColor), 3, i);//fontColor
                    tableLayoutPanel.Controls.Add(GetRadioButton(seria.DisplayName, seria.isSerieNeed), 4, i);//create RadioButton
                }
                else
                    if (seria.ColorIs && seria.StyleIs)
                    {
                        tableLayoutPanel.Controls.Add(GetLabel(seria.DisplayName), 0, i);
                        tableLayoutPanel.Controls.Add(GetPlotTypeComboBox(seria.DisplayName + LineTypeSuffix, (int)seria.PlotType), 1, i);//plotType
                        tableLayoutPanel.Controls.Add(GetImageBox(seria.DisplayName + StyleListSuffix, seria.Style), 2, i);//style
                        tableLayoutPanel.Controls.Add(GetUpDown(seria.DisplayName + ValueSuffix, seria.Thickness), 3, i);//value
                        tableLayoutPanel.Controls.Add(GetColorButton(seria.DisplayName + ColorSuffix, seria.Color), 4, i);//color
                        tableLayoutPanel.Controls.Add(GetColorButton(seria.DisplayName + FontColorSuffix, seria.FontColor), 5, i);//fontColor
                    }
                    else
                    {
                        // Series without both style and colour skip the dash style and line colour
                        // editors, so thickness moves to column 2.
                        tableLayoutPanel.Controls.Add(GetLabel(seria.DisplayName), 0, i);
                        tableLayoutPanel.Controls.Add(GetPlotTypeComboBox(seria.DisplayName + LineTypeSuffix, (int)seria.PlotType), 1, i);//plotStyle
                        tableLayoutPanel.Controls.Add(GetUpDown(seria.DisplayName + ValueSuffix, seria.Thickness), 2, i);//size
                        tableLayoutPanel.Controls.Add(GetColorButton(seria.DisplayName + FontColorSuffix, seria.FontColor), 3, i);//fontColor
                    }
            }
            tableLayoutPanel.ResumeLayout(false);
            return tableLayoutPanel;
        }

        private RadLabel GetLabel(string text)
        {
            // Anchored left and right so the label stretches across its column.
            var label = new RadLabel { Text = text, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Right };
            return label;
        }
		  
        private ctlColorSelector GetColorButton(string name, Color color)
        {
            // Fixed at 45×24: minimum, maximum and size are all the same.
            return new ctlColorSelector()
            {
                Value = color,
                Name = name,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                MaximumSize = new Size(45, 24),
                Size = new Size(45, 24),
                MinimumSize = new Size(45, 24),
            };
        }

        private RadCheckBox GetCheckBox(IndicatorParameters parameter)
        {
            var button = new RadCheckBox 
            {
                TextAlignment = ContentAlignment.MiddleLeft,
                Text = "",
                Name = parameter.Name, 
                Anchor = AnchorStyles.Top | AnchorStyles.Left
            };
            return button;
        }

        private RadioButton GetRadioButton(string name, bool check)
        {
            // Named after the series display name without a suffix, which is the key
            // UpdateSeriaConfiguration uses to find it.
            var radio = new RadioButton
            {
                Text = "",
                Name = name,
                Anchor = AnchorStyles.Top | AnchorStyles.Left,
                Checked = check,
            };
            return radio;
        }

        private RadTextBox GetTextBox(IndicatorParameters parameter)
        {
            // AutoSize is off so the anchors can stretch the box to fill its cell.
            var textBox = new RadTextBox();
            textBox.AutoSize = false;
            if (parameter.Type == ParameterType.Double)
            {
                // Only Double parameters get an editable box.
                textBox.Text = string.Format(parameter.Value as string, CultureInfo.InvariantCulture);
            }
            else
            {
                // A value that is not a string leaves the box empty, and the box is read-only.
                textBox.Text = parameter.Value as string;
                textBox.Enabled = false;
            }
            textBox.Name = parameter.Name;
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            return textBox;
        }

        /// <summary>
        /// Unboxes Value as double or int, so the stored object must be exactly that type for the
        /// cast to succeed.
        /// </summary>
        private RadSpinEditor GetUpDown(IndicatorParameters parameter, bool isDouble = false)
        {
            if (isDouble)
                return GetUpDown(parameter.Name, (decimal)(double)parameter.Value, true);
            return GetUpDown(parameter.Name, (int)parameter.Value);
        }
        /// <summary>
        /// Integer spinners start at 1 with no decimals. Double spinners start at 0, show 5 decimal
        /// places and step by 0.1. There is no upper limit below decimal.MaxValue.
        /// </summary>
        private RadSpinEditor GetUpDown(string name, decimal value, bool isDouble = false)
        {
            var ed = new RadSpinEditor()
            {
                AutoSize = false,
                MinimumSize = new Size(100, 25),
                Name = name,
                Maximum = decimal.MaxValue,
                Value = value,
                Minimum = isDouble ? 0 : 1,
                Anchor = AnchorStyles.Left,
                DecimalPlaces = 0,
            };
            if (isDouble)
            {
                ed.DecimalPlaces = 5;
                ed.Increment = 0.1M;
            }
            return ed;
        }

        /// <summary>
        /// Chooses the initial selection. An int value is a 1-based item position (2 selects
        /// Items[1]). A string value is matched against the end of item names. An empty value falls
        /// back to "." plus the lowercased default, or ".close", e.g. default "Open" looks for a
        /// name ending ".open". If nothing matches, the first item is used, or no item when the
        /// list is empty.
        /// </summary>
        private Control GetComboBox(IndicatorParameters parameter)
        {
            ComboboxParameterItem selectedItem = null;
            if (parameter.Value is int)//PointOrPercent, MaType
            {
                selectedItem = parameter.Items.ElementAtOrDefault((int)parameter.Value - 1);
            }
            else
            {
                string symbol = parameter.Value as string;
                if (string.IsNullOrWhiteSpace(symbol))
                {
                    if (!string.IsNullOrWhiteSpace(parameter.DefaultValue))
                    {
                        symbol = "." + parameter.DefaultValue.ToLower();
                    }
                    else
                        symbol = ".close";
                }
                selectedItem = parameter.Items.Find(x => x.Name.EndsWith(symbol));
            }
            if (selectedItem == null)
            {
                selectedItem = parameter.Items.FirstOrDefault();
            }
            return GetComboBox(parameter.Name, parameter.Items, selectedItem);
        }

        private Control GetPlotTypeComboBox(string name, int selectedIdx = 0)
        {
            // Lists every PlotType value in enum order, then selects by position rather than by
            // value.
            var box = (RadDropDownList)GetComboBox(name, Enum.GetValues(typeof(PlotType)).Cast<PlotType>().Select((PlotType item) => new ComboboxParameterItem(item.ToString(), (int)item)).ToList(), null);
            box.SelectedIndex = selectedIdx;
            return box;
        }

        private Control GetComboBox(string name, List<ComboboxParameterItem> items, ComboboxParameterItem selectedItem)
        {
            // DropDownList style restricts the user to the listed items. Each entry keeps its
            // source item in Tag.
            RadDropDownList box = new RadDropDownList() { Name = name, DropDownStyle = RadDropDownStyle.DropDownList };
            foreach (var item in items)
            {
                var ui = new RadListDataItem()
                {
                    Text = item.ToString(),
                    Tag = item
                };
                box.Items.Add(ui);
                // Selection uses Equals, so the selected item must compare equal to one of the
                // listed items, not just share its text.
                if (selectedItem != null && selectedItem.Equals(item))
                    box.SelectedItem = ui;
            }
            return box;
        }

        private Control GetImageBox(string name, IndicatorDashStyle selectedStyle)
        {
            var box = new ImageComboBox();
            foreach (DashStyle value in Enum.GetValues(typeof(DashStyle)).Cast<DashStyle>())
            {
                // DashStyle.Custom is left out so that list positions follow the remaining
                // DashStyle values. IndicatorDashStyle is stored and restored through that
                // position, in this method and in UpdateSeriaConfiguration.
                if(value != DashStyle.Custom)//custom shows nothing
                {
                    box.Items.Add(new DropDownItem()
                    {
                        Value = value.ToString(),
                        Tag = value,
                        Image = ImageManager.GetDashStyleImage(value),
                        ImageVerticalPosition = ImageVerticalPosition.Height
                    });
                }
                
            }
            // Selects by position: the IndicatorDashStyle number is used directly as the list
            // index.
            box.SelectedIndex = (int)selectedStyle;
            box.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            box.Name = name;
            return box;
        }
       
        #endregion

    }
}
