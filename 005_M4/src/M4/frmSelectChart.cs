/*
 * Shows a modal dialog that collects the settings for a new chart and returns them as a
 * ChartSelection. A caller builds it with a feed key and, optionally, a fixed symbol, then calls
 * GetChartSelection. That method fills the controls from the last saved choice, blocks in
 * ShowDialog, and returns what cmdOK_Click built, or null if the dialog closed any other way. The
 * constructor trims the periodicity list to the symbol's own data period and loads chart templates
 * into a name-to-value map that the OK handler reads back. Control events rebuild the placeholder
 * chart name from the symbol, interval and periodicity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonObjects;
using NCalc;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using static M4.DataFeedsHelper;

namespace M4
{
    public class frmSelectChart : RadForm
    {
        /// <summary>
        /// Value numBars gets when the bar-count option is switched on, and the fallback
        /// GetChartSelection uses when the saved count is 0.
        /// </summary>
        private const int DEFAULT_BARS_COUNT = 200;
        /// <summary>
        /// Range numBars is held to while the bar-count option is on; switching it off sets both
        /// bounds to 0.
        /// </summary>
        private const int MAX_BARS_COUNT = 10000000;
        private const int MIN_BARS_COUNT = 20;
        /// <summary>
        /// Built by cmdOK_Click; set to null by Cancel and by any close that is not OK, so
        /// GetChartSelection then returns null.
        /// </summary>
        private ChartSelection _selection;

        /// <summary>
        /// Maps each template name shown in cmbChartTemplateField to its stored value, which
        /// cmdOK_Click copies into TemplatePath.
        /// </summary>
        private readonly Dictionary<string, string> _template = new();
        /// <summary>
        /// Fixed symbol from the caller; when set, it is used instead of looking up the typed text,
        /// and the symbol box is read-only.
        /// </summary>
        private readonly ManagerSymbol _symbol;
        /// <summary>
        /// Used only to build the first placeholder chart name; changeName later reads the controls
        /// instead.
        /// </summary>
        private string interval = "1";
        private string periodicity = "Minute";

        public frmSelectChart(string feedKey, ManagerSymbol symbol = null)
        {
            InitializeComponent();
            cmbChartControl.SelectedIndex = 0;
            // Items 1 to 5 are enabled by the frmMain.GInstance flags of matching name; item 0 is
            // selected and item 6 is left as designed.
            cmbChartControl.Items[1].Enabled = frmMain.GInstance.LCTraderCharts;
            cmbChartControl.Items[2].Enabled = frmMain.GInstance.LC2DSingleSymbol;
            cmbChartControl.Items[3].Enabled = frmMain.GInstance.LC3DSingleSymbol;
            cmbChartControl.Items[4].Enabled = frmMain.GInstance.LC2DMultipleSymbols;
            cmbChartControl.Items[5].Enabled = frmMain.GInstance.LC3DMultipleSymbols;
            ((RadTitleBarElement)FormElement.TitleBar).TitlePrimitive.ForeColor = Color.White;
            Icon             = IconHelper.ProgramIcon;
            // Switching this on raises ToggleStateChanged, which gives numBars the 20 to
            // 10,000,000 range and a value of 200.
            chbBarsCount.IsChecked = true;
            // With no symbol the placeholder starts with a space before the interval.
            txtChartName.NullText = $@"{symbol?.ToString()} {interval} {periodicity}";
            txtSymbol.ReadOnly    = symbol != null;

            FeedKey  = feedKey;
            _symbol  = symbol;

            if (symbol != null)
            {
                // Only symbols whose source is ILocalData narrow the periodicity list; others keep
                // all seven entries.
                var source = symbol.Source as ILocalData;

                if (source != null)
                {
                    ManagerPeriodicity period = source.TimePeriod.ToManagerPeriodicity();

                    // Each true test removes the current first item. For a period greater than
                    // Hour but not Day, the first three tests remove Tick and Second, then Minute,
                    // then Hour, leaving Day, Week and Month.
                    if (period > ManagerPeriodicity.Tick)
                    {
                        cboPeriodicity.Items.RemoveAt(0);
                        cboPeriodicity.Items.RemoveAt(0);
                    }

                    if (period > ManagerPeriodicity.Minute)
                    {
                        cboPeriodicity.Items.RemoveAt(0);
                    }

                    if (period > ManagerPeriodicity.Hour)
                    {
                        cboPeriodicity.Items.RemoveAt(0);
                    }

                    if (period > ManagerPeriodicity.Day)
                    {
                        cboPeriodicity.Items.RemoveAt(0);
                    }

                    if (period > ManagerPeriodicity.Week)
                    {
                        cboPeriodicity.Items.RemoveAt(0);
                    }
                }
            }

            // Selects the whole symbol on focus so typing replaces it.
            txtSymbol.GotFocus += (sender, e) => txtSymbol.SelectAll();
            numBars.GotFocus += (sender, e) => numBars.Select();
            numInterval.GotFocus += (sender, e) => numInterval.Select();
            LoadTemplates();
        }

        public string FeedKey { get; }

        private void LoadTemplates()
        {
            var templates = PathConstants.GetChartTemplates(true);

            cmbChartTemplateField.Items.Clear();

            // Dictionary.Add throws on a repeated name and the map is never cleared, so names must
            // be distinct and this runs once per form.
            foreach ((var name, string xml) in templates)
            {
                _template.Add(name, xml);
                cmbChartTemplateField.Items.Add(name);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Converts the typed symbol to the feed's case before parsing or lookup; the box then
            // shows the converted text.
            txtSymbol.Text = ConvertSymbolToFeedCase(FeedKey, txtSymbol.Text);

            // Expression text is parsed with NCalc only to catch syntax errors; on an error the
            // dialog stays open and nothing is built.
            if (CommonUtils.IsTextIsExpression(txtSymbol.Text))
            {
                Expression expr = new(txtSymbol.Text);
                if (expr.HasErrors())
                {
                    RadMessageBox.Show($@"Expression error: {expr.Error}", @"Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    return;
                }
            }
            // The caller's fixed symbol wins, otherwise the text is looked up in the feed. A bar
            // count of 0 means the bar-count option was off.
            _selection = new()
            {
                Symbol      = _symbol ?? frmMain.FindSymbol(txtSymbol.Text, FeedKey, false),
                BarInterval = (int)numInterval.Value,
                BarsCount   = chbBarsCount.ToggleState == ToggleState.On ? (int)numBars.Value : 0
            };

            if (cmbChartTemplateField.SelectedIndex != -1)
            {
                _selection.TemplatePath = _template[cmbChartTemplateField.SelectedItem.Text];
            }

            // Periodicity is read from the item text, so the constructor's removals do not shift
            // this mapping.
            _selection.Periodicity = cboPeriodicity.Text.GetPeriodicityFromComboboxValue();

            if (cmbPriceField.SelectedIndex >= 0)
            {
                // The item index is cast straight to PriceField, so the list order must match that
                // enum.
                _selection.PriceField = (PriceField)cmbPriceField.SelectedIndex;
            }

            _selection.TakeAllData = chbTakeAll.IsChecked;

            if (chbFrom.ToggleState == ToggleState.On)
            {
                // Set only when the since option is on; otherwise ChartSelection keeps its own
                // default.
                _selection.StartDate = dpStartDate.Value;
            }

            //save last selection
            M4.Properties.Settings.Default.Symbol   = _selection.Symbol.Name;
            // GetChartSelection reads these settings back the next time the dialog opens.
            M4.Properties.Settings.Default.Interval = _selection.BarInterval;
            M4.Properties.Settings.Default.Bars     = _selection.BarsCount;

            if (!string.IsNullOrEmpty(txtChartName.Text))
            {
                // Left unset when blank; the placeholder name is only a hint and is not copied.
                _selection.ChartName = txtChartName.Text.ToUpper();
            }
            // The list index itself is stored, so the designer order of cmbChartControl defines
            // the values.
            _selection.ChartControl = cmbChartControl.SelectedIndex;

            // cmdOK has no DialogResult of its own, so it is set here before Close; FormClosing
            // keeps the selection only for OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        public ChartSelection GetChartSelection()
        {
            //restore last selection
            txtSymbol.Text   = M4.Properties.Settings.Default.Symbol;
            numInterval.Text = M4.Properties.Settings.Default.Interval.ToString();
            numBars.Text     = M4.Properties.Settings.Default.Bars.ToString();

            // A saved interval of 0 falls back to 15.
            if (numInterval.Value == 0)
            {
                numInterval.Value = 15;
            }

            // A saved count of 0, stored when the bar-count option was off, falls back to 200.
            if (numBars.Value == 0)
            {
                numBars.Value = DEFAULT_BARS_COUNT;
            }

            cboPeriodicity.SelectedIndex = 0;
            // An untrimmed list starts with Tick, and index 2 picks Minute; a trimmed list keeps
            // its first, lowest allowed entry.
            if (cboPeriodicity.Items[0].Text == "Tick")
            {
                cboPeriodicity.SelectedIndex = 2;
            }

            // Blocks until the dialog closes; _selection then holds the OK result or null.
            ShowDialog();

            return _selection;
        }

        private void cboPeriodicity_SelectedIndexChanged(object sender, PositionChangedEventArgs positionChangedEventArgs)
        {
            // Day and Week force an interval of 1; that change also raises ValueChanged and so
            // calls changeName.
            if (cboPeriodicity.Text == @"Day" || cboPeriodicity.Text == @"Week")
            {
                numInterval.Value = 1;
            }
            changeName();
        }

        private void changeName()
        {
            string symval = txtSymbol.Text;
            string intval = numInterval.Value.ToString();
            string periodval   = cboPeriodicity.Text;
            // Only the placeholder changes: symbol ABC, interval 15 and Minute give "ABC 15
            // Minute". A typed name is left untouched.
            txtChartName.NullText = symval + " " + intval + " " + periodval;
        }

        private void frmSelectChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the title bar or Escape leaves DialogResult other than OK, so the result
            // is dropped.
            if (DialogResult != DialogResult.OK)
            {
                _selection = null;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            _selection   = null;
            DialogResult = DialogResult.Cancel;
        }

        private void chbBarsCount_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Turning the option off zeroes the range and value; turning it on resets the value to
            // 200, so an earlier typed count is lost.
            numBars.Enabled = args.ToggleState == ToggleState.On;
            numBars.Maximum = numBars.Enabled ? MAX_BARS_COUNT : 0;
            numBars.Minimum = numBars.Enabled ? MIN_BARS_COUNT : 0;
            numBars.Value   = numBars.Enabled ? DEFAULT_BARS_COUNT : 0;
        }

        private void value_ChangedFromName(object sender, EventArgs e)
        {
            changeName();
        }

        private void frmSelectChart_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        internal Telerik.WinControls.UI.RadButton cmdCancel;
        public CutomUI.Line _Line1_1;
        internal Telerik.WinControls.UI.RadLabel Label3;
        internal Telerik.WinControls.UI.RadDropDownList cboPeriodicity;
        internal Telerik.WinControls.UI.RadLabel Label2;
        internal Telerik.WinControls.UI.RadButton cmdOK;
        internal Telerik.WinControls.UI.RadLabel Label1;
        internal Telerik.WinControls.UI.RadTextBox txtSymbol;
        private Telerik.WinControls.UI.RadSpinEditor numInterval;
        private Telerik.WinControls.UI.RadSpinEditor numBars;
        internal Telerik.WinControls.UI.RadLabel lblPrice;
        internal Telerik.WinControls.UI.RadDropDownList cmbPriceField;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private System.Windows.Forms.ToolTip toolTip1;
        private Telerik.WinControls.UI.RadRadioButton chbBarsCount;
        private Telerik.WinControls.UI.RadRadioButton chbTakeAll;
        internal Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadRadioButton chbFrom;
        private Telerik.WinControls.UI.RadDateTimePicker dpStartDate;
        private Telerik.WinControls.UI.RadDropDownList cmbChartTemplateField;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        internal Telerik.WinControls.UI.RadLabel radLabel3;
        internal Telerik.WinControls.UI.RadLabel radLabel4;
        internal Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadTextBox txtChartName;
        internal Telerik.WinControls.UI.RadTextBox radTextBox1;
        private Telerik.WinControls.UI.RadTextBox radTextBox2;
        internal Telerik.WinControls.UI.RadLabel radLabel7;
        internal Telerik.WinControls.UI.RadLabel radLabel8;
        internal Telerik.WinControls.UI.RadLabel radLabel9;
        internal Telerik.WinControls.UI.RadDropDownList cmbChartControl;
        private Telerik.WinControls.UI.RadLabel radLabel10;

        /// <summary>
        /// Item order set here is relied on elsewhere: the constructor removes periodicity items
        /// from the front and GetChartSelection picks index 2, ChartControl stores the chart list
        /// index, and PriceField is cast from the price list index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem8 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem9 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem10 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem11 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem12 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem13 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem14 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem15 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem16 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem17 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem18 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem19 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem20 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem21 = new Telerik.WinControls.UI.RadListDataItem();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this.Label3 = new Telerik.WinControls.UI.RadLabel();
            this.cboPeriodicity = new Telerik.WinControls.UI.RadDropDownList();
            this.Label2 = new Telerik.WinControls.UI.RadLabel();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.Label1 = new Telerik.WinControls.UI.RadLabel();
            this.txtSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.numInterval = new Telerik.WinControls.UI.RadSpinEditor();
            this.numBars = new Telerik.WinControls.UI.RadSpinEditor();
            this.lblPrice = new Telerik.WinControls.UI.RadLabel();
            this.cmbPriceField = new Telerik.WinControls.UI.RadDropDownList();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chbBarsCount = new Telerik.WinControls.UI.RadRadioButton();
            this.chbTakeAll = new Telerik.WinControls.UI.RadRadioButton();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.chbFrom = new Telerik.WinControls.UI.RadRadioButton();
            this.dpStartDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.cmbChartTemplateField = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.txtChartName = new Telerik.WinControls.UI.RadTextBox();
            this._Line1_1 = new CutomUI.Line();
            this.radTextBox1 = new Telerik.WinControls.UI.RadTextBox();
            this.radTextBox2 = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.cmbChartControl = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPeriodicity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPriceField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbBarsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbTakeAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbChartTemplateField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChartName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbChartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(436, 351);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(71, 23);
            this.cmdCancel.TabIndex = 28;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.ThemeName = "VisualStudio2012Dark";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(12, 126);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(125, 18);
            this.Label3.TabIndex = 30;
            this.Label3.Text = "Bar Interval / Periodicity";
            this.Label3.ThemeName = "VisualStudio2012Dark";
            // 
            // cboPeriodicity
            // 
            this.cboPeriodicity.AutoSize = false;
            this.cboPeriodicity.DefaultItemsCountInDropDown = 7;
            this.cboPeriodicity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Tick";
            radListDataItem2.Text = "Second";
            radListDataItem3.Text = "Minute";
            radListDataItem4.Text = "Hour";
            radListDataItem5.Text = "Day";
            radListDataItem6.Text = "Week";
            radListDataItem7.Text = "Month";
            this.cboPeriodicity.Items.Add(radListDataItem1);
            this.cboPeriodicity.Items.Add(radListDataItem2);
            this.cboPeriodicity.Items.Add(radListDataItem3);
            this.cboPeriodicity.Items.Add(radListDataItem4);
            this.cboPeriodicity.Items.Add(radListDataItem5);
            this.cboPeriodicity.Items.Add(radListDataItem6);
            this.cboPeriodicity.Items.Add(radListDataItem7);
            this.cboPeriodicity.Location = new System.Drawing.Point(335, 127);
            this.cboPeriodicity.Name = "cboPeriodicity";
            this.cboPeriodicity.Size = new System.Drawing.Size(172, 28);
            this.cboPeriodicity.TabIndex = 23;
            this.cboPeriodicity.ThemeName = "VisualStudio2012Dark";
            this.cboPeriodicity.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboPeriodicity_SelectedIndexChanged);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(17, 176);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(61, 18);
            this.Label2.TabIndex = 29;
            this.Label2.Text = "Bar History";
            this.Label2.ThemeName = "VisualStudio2012Dark";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdOK.Location = new System.Drawing.Point(359, 351);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(71, 23);
            this.cmdOK.TabIndex = 26;
            this.cmdOK.Text = "&OK";
            this.cmdOK.ThemeName = "VisualStudio2012Dark";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(12, 65);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(43, 18);
            this.Label1.TabIndex = 27;
            this.Label1.Text = "Symbol";
            this.Label1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtSymbol
            // 
            this.txtSymbol.AutoSize = false;
            this.txtSymbol.Location = new System.Drawing.Point(169, 65);
            this.txtSymbol.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtSymbol.Multiline = true;
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtSymbol.Size = new System.Drawing.Size(338, 50);
            this.txtSymbol.TabIndex = 22;
            this.txtSymbol.ThemeName = "VisualStudio2012Dark";
            this.txtSymbol.TextChanged += new System.EventHandler(this.value_ChangedFromName);
            // 
            // numInterval
            // 
            this.numInterval.AutoSize = false;
            this.numInterval.Location = new System.Drawing.Point(169, 126);
            this.numInterval.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInterval.Name = "numInterval";
            this.numInterval.NullableValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInterval.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numInterval.Size = new System.Drawing.Size(160, 28);
            this.numInterval.TabIndex = 33;
            this.numInterval.TabStop = false;
            this.numInterval.ThemeName = "VisualStudio2012Dark";
            this.numInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numInterval.ValueChanged += new System.EventHandler(this.value_ChangedFromName);
            // 
            // numBars
            // 
            this.numBars.AutoSize = false;
            this.numBars.Location = new System.Drawing.Point(335, 161);
            this.numBars.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numBars.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numBars.Name = "numBars";
            this.numBars.NullableValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.numBars.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.numBars.Size = new System.Drawing.Size(172, 30);
            this.numBars.TabIndex = 34;
            this.numBars.TabStop = false;
            this.numBars.ThemeName = "VisualStudio2012Dark";
            this.numBars.Value = new decimal(new int[] { 200, 0, 0, 0 });
            // 
            // lblPrice
            // 
            this.lblPrice.Location = new System.Drawing.Point(12, 254);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(138, 33);
            this.lblPrice.TabIndex = 55;
            this.lblPrice.Text = "Price Source\r\n(Composite Symbols Only)";
            this.lblPrice.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbPriceField
            // 
            this.cmbPriceField.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem8.Text = "Open";
            radListDataItem9.Text = "High";
            radListDataItem10.Text = "Low";
            radListDataItem11.Text = "Close";
            radListDataItem12.Text = "(High+Low)/2";
            radListDataItem13.Text = "(Open+Close)/2";
            radListDataItem14.Text = "(Open + High + Low + Close)/4";
            this.cmbPriceField.Items.Add(radListDataItem8);
            this.cmbPriceField.Items.Add(radListDataItem9);
            this.cmbPriceField.Items.Add(radListDataItem10);
            this.cmbPriceField.Items.Add(radListDataItem11);
            this.cmbPriceField.Items.Add(radListDataItem12);
            this.cmbPriceField.Items.Add(radListDataItem13);
            this.cmbPriceField.Items.Add(radListDataItem14);
            this.cmbPriceField.Location = new System.Drawing.Point(175, 255);
            this.cmbPriceField.Name = "cmbPriceField";
            this.cmbPriceField.Size = new System.Drawing.Size(332, 24);
            this.cmbPriceField.TabIndex = 54;
            this.cmbPriceField.ThemeName = "VisualStudio2012Dark";
            this.toolTip1.SetToolTip(this.cmbPriceField, "Only for Expressions!");
            // 
            // chbBarsCount
            // 
            this.chbBarsCount.AutoSize = false;
            this.chbBarsCount.Location = new System.Drawing.Point(305, 164);
            this.chbBarsCount.Name = "chbBarsCount";
            this.chbBarsCount.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbBarsCount.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.chbBarsCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.chbBarsCount.Size = new System.Drawing.Size(24, 24);
            this.chbBarsCount.TabIndex = 59;
            this.chbBarsCount.ThemeName = "VisualStudio2012Dark";
            this.chbBarsCount.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chbBarsCount_ToggleStateChanged);
            // 
            // chbTakeAll
            // 
            this.chbTakeAll.AutoSize = false;
            this.chbTakeAll.Location = new System.Drawing.Point(305, 227);
            this.chbTakeAll.Name = "chbTakeAll";
            this.chbTakeAll.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbTakeAll.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.chbTakeAll.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.chbTakeAll.Size = new System.Drawing.Size(24, 24);
            this.chbTakeAll.TabIndex = 60;
            this.chbTakeAll.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.AutoSize = false;
            this.radLabel2.Location = new System.Drawing.Point(335, 251);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(150, 18);
            this.radLabel2.TabIndex = 61;
            this.radLabel2.Text = "(This can take a lot of time)";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // chbFrom
            // 
            this.chbFrom.AutoSize = false;
            this.chbFrom.Location = new System.Drawing.Point(305, 198);
            this.chbFrom.Name = "chbFrom";
            this.chbFrom.RadioCheckAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.chbFrom.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.chbFrom.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.chbFrom.Size = new System.Drawing.Size(24, 24);
            this.chbFrom.TabIndex = 62;
            this.chbFrom.ThemeName = "VisualStudio2012Dark";
            // 
            // dpStartDate
            // 
            this.dpStartDate.AutoSize = false;
            this.dpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpStartDate.Location = new System.Drawing.Point(335, 197);
            this.dpStartDate.Name = "dpStartDate";
            this.dpStartDate.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.dpStartDate.Size = new System.Drawing.Size(172, 28);
            this.dpStartDate.TabIndex = 63;
            this.dpStartDate.TabStop = false;
            this.dpStartDate.Text = "17.11.2016 12:49";
            this.dpStartDate.ThemeName = "VisualStudio2012Dark";
            this.dpStartDate.Value = new System.DateTime(2016, 11, 17, 12, 49, 20, 527);
            // 
            // cmbChartTemplateField
            // 
            this.cmbChartTemplateField.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbChartTemplateField.Location = new System.Drawing.Point(175, 294);
            this.cmbChartTemplateField.Name = "cmbChartTemplateField";
            this.cmbChartTemplateField.Size = new System.Drawing.Size(332, 24);
            this.cmbChartTemplateField.TabIndex = 64;
            this.cmbChartTemplateField.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 293);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(121, 18);
            this.radLabel1.TabIndex = 65;
            this.radLabel1.Text = "Select a chart template";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(169, 165);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(95, 18);
            this.radLabel3.TabIndex = 66;
            this.radLabel3.Text = "Display Bar Count";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(169, 226);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(82, 18);
            this.radLabel4.TabIndex = 67;
            this.radLabel4.Text = "Display All Bars";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(169, 197);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(96, 18);
            this.radLabel5.TabIndex = 68;
            this.radLabel5.Text = "Display Bars Since";
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(12, 35);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(66, 18);
            this.radLabel6.TabIndex = 69;
            this.radLabel6.Text = "Chart Name";
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // txtChartName
            // 
            this.txtChartName.Location = new System.Drawing.Point(169, 35);
            this.txtChartName.Name = "txtChartName";
            this.txtChartName.Size = new System.Drawing.Size(338, 24);
            this.txtChartName.TabIndex = 70;
            this.txtChartName.ThemeName = "VisualStudio2012Dark";
            // 
            // _Line1_1
            // 
            this._Line1_1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._Line1_1.BackColor = System.Drawing.SystemColors.Window;
            this._Line1_1.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this._Line1_1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this._Line1_1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this._Line1_1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this._Line1_1.Location = new System.Drawing.Point(-18, 344);
            this._Line1_1.Name = "_Line1_1";
            this._Line1_1.Size = new System.Drawing.Size(555, 1);
            this._Line1_1.TabIndex = 32;
            this._Line1_1.TabStop = false;
            // 
            // radTextBox1
            // 
            this.radTextBox1.AutoSize = false;
            this.radTextBox1.Location = new System.Drawing.Point(169, 65);
            this.radTextBox1.MinimumSize = new System.Drawing.Size(0, 24);
            this.radTextBox1.Multiline = true;
            this.radTextBox1.Name = "radTextBox1";
            this.radTextBox1.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.radTextBox1.Size = new System.Drawing.Size(338, 50);
            this.radTextBox1.TabIndex = 22;
            this.radTextBox1.ThemeName = "VisualStudio2012Dark";
            this.radTextBox1.TextChanged += new System.EventHandler(this.value_ChangedFromName);
            // 
            // radTextBox2
            // 
            this.radTextBox2.Location = new System.Drawing.Point(169, 35);
            this.radTextBox2.Name = "radTextBox2";
            this.radTextBox2.Size = new System.Drawing.Size(338, 24);
            this.radTextBox2.TabIndex = 70;
            this.radTextBox2.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(169, 165);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(95, 18);
            this.radLabel7.TabIndex = 66;
            this.radLabel7.Text = "Display Bar Count";
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(169, 197);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(96, 18);
            this.radLabel8.TabIndex = 68;
            this.radLabel8.Text = "Display Bars Since";
            this.radLabel8.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(169, 226);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(82, 18);
            this.radLabel9.TabIndex = 67;
            this.radLabel9.Text = "Display All Bars";
            this.radLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbChartControl
            // 
            this.cmbChartControl.AutoSize = false;
            this.cmbChartControl.DefaultItemsCountInDropDown = 7;
            this.cmbChartControl.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem15.Text = "Standart Chart";
            radListDataItem16.Text = "LC Trading Chart";
            radListDataItem17.Text = "Single Instrument 2D Chart";
            radListDataItem18.Text = "Single Instrument 3D Chart";
            radListDataItem19.Text = "Multiple Instruments 2D Chart";
            radListDataItem20.Text = "Multiple Instruments 3D Chart";
            radListDataItem21.Text = "Spider Chart";
            this.cmbChartControl.Items.Add(radListDataItem15);
            this.cmbChartControl.Items.Add(radListDataItem16);
            this.cmbChartControl.Items.Add(radListDataItem17);
            this.cmbChartControl.Items.Add(radListDataItem18);
            this.cmbChartControl.Items.Add(radListDataItem19);
            this.cmbChartControl.Items.Add(radListDataItem20);
            this.cmbChartControl.Items.Add(radListDataItem21);
            this.cmbChartControl.Location = new System.Drawing.Point(169, 1);
            this.cmbChartControl.Name = "cmbChartControl";
            this.cmbChartControl.Size = new System.Drawing.Size(335, 28);
            this.cmbChartControl.TabIndex = 71;
            this.cmbChartControl.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(12, 11);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(73, 18);
            this.radLabel10.TabIndex = 72;
            this.radLabel10.Text = "Chart Control";
            this.radLabel10.ThemeName = "VisualStudio2012Dark";
            // 
            // frmSelectChart
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(516, 386);
            this.Controls.Add(this.radLabel10);
            this.Controls.Add(this.cmbChartControl);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.dpStartDate);
            this.Controls.Add(this.chbTakeAll);
            this.Controls.Add(this.radLabel9);
            this.Controls.Add(this.chbFrom);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.numBars);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.chbBarsCount);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.cboPeriodicity);
            this.Controls.Add(this.numInterval);
            this.Controls.Add(this.radTextBox2);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.txtChartName);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.cmbChartTemplateField);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.cmbPriceField);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this._Line1_1);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.txtSymbol);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectChart";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Chart";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectChart_FormClosing);
            this.Load += new System.EventHandler(this.frmSelectChart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPeriodicity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPriceField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbBarsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbTakeAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbChartTemplateField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChartName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radTextBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbChartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
