/*
 * Hosts a genetic search for a pair of buy and sell trading scripts and shows its progress.
 * Pressing Run builds a TradeScriptGA with fixed population and inbreeding settings, creates its
 * genomes, then asynchronously loads price bars from the selected feed into the shared Backtest
 * and starts the search only if nothing has asked it to stop. RunBacktest runs a given script pair
 * on those loaded bars and parses the text report into trade count, risk-to-reward and percent
 * profit. The control's Stop flag and ga.Stop are set together by the Stop button, failed loads,
 * the large-history prompt and Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonObjects;
using Modulus.Evo2;
using Modulus.TradeScript;
using CustomUi.Components;
using System.Globalization;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// The GA is given this control, and the public Stop, RecordCount, RunBacktest and
    /// UpdateBestSystem members are what that object can reach.
    /// </summary>
    public class ctlGeneticProgramming : M4Component
    {
        /// <summary>
        /// Created once in the constructor, so it keeps the bars loaded by the most recent Run for
        /// every later backtest.
        /// </summary>
        readonly Backtest oBacktest;
        private readonly IDataManager _dataManager;

        readonly frmMain m_frmMain;
        public bool Stop = false;
        /// <summary>
        /// Copied from oBacktest at the start of each RunBacktest call.
        /// </summary>
        public int RecordCount = 0;
        /// <summary>
        /// Null until the first Run, then replaced with a new instance on each Run.
        /// </summary>
        TradeScriptGA ga;

        private IContainer components;
        private RadTextBox txtBuyScript;
        private RadTextBox txtSellScript;
        public Karyogram karyogram1;
        public ErrorGraph errorGraph1;
        private RadLabel lblReport;
        internal RadLabel RadLabel6;
        internal RadTextBox txtInterval;
        internal RadLabel RadLabel7;
        internal RadDropDownList cboPeriodicity;
        internal RadLabel RadLabel8;
        internal RadTextBox txtBars;
        internal RadLabel RadLabel9;
        internal RadTextBox txtSymbol;
        internal RadLabel RadLabel1;
        internal RadLabel RadLabel2;
        internal RadGroupBox grpData;
        internal RadButton cmdRun;
        internal RadButton cmdHelp;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        internal RadDropDownList cmbFeed;

        private CultureInfo ciEnUs = new CultureInfo("en-us");

        /// <summary>
        /// Fills the feed list from the data manager before the Backtest is set up, so the designer
        /// items in cmbFeed are discarded.
        /// </summary>
        public ctlGeneticProgramming(frmMain main, IDataManager data)
        {
            _dataManager = data;
            m_frmMain = main;
            InitializeComponent();

            cmbFeed.Items.Clear();
            foreach (var key in data.GetFeedsKeys())
            {
                // Each item shows both parts of the key, but its Value is only the first part,
                // which AppendData passes to GetHistory.
                cmbFeed.Items.Add(new Telerik.WinControls.UI.RadListDataItem(key.Item1 + " - " + key.Item2, key.Item1));
            }

            // Selecting the first feed lets the SelectedIndex check in cmdRun_Click pass without
            // any user action.
            cmbFeed.SelectedIndex = 0;

            oBacktest = new Modulus.TradeScript.Backtest();
            oBacktest.License = "YOUR_TRADESCRIPT_LICENSE_KEY";
            oBacktest.OnScriptError += oBacktest_OnScriptError;
        }

        

        /// <summary>
        /// Errors whose description contains "no trades" are dropped silently. Other errors offer a
        /// Yes/No prompt for ScriptHelp when it is not empty, and show a plain message otherwise.
        /// </summary>
        void oBacktest_OnScriptError(object sender, ScriptErrorEventArgs e)
        {
            if (e.Description.Contains("no trades")) return;
            if (oBacktest.ScriptHelp != "")
            {
                if (Telerik.WinControls.RadMessageBox.Show("Your script generated an error:\r\n" + e.Description + "\r\nWould you like to view help regarding this error?", "Error:", MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Error) == DialogResult.Yes)
                {
                    Telerik.WinControls.RadMessageBox.Show(oBacktest.ScriptHelp, "Help", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Info);
                }
            }
            else
            {
                Telerik.WinControls.RadMessageBox.Show("Your script generated an error:\r\n" + e.Description, "Error:", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }
        }



        /// <summary>
        /// The out values are zeroed first, so they stay 0 when the report is empty or has no
        /// "Trade Log:" section.
        /// </summary>
        public string RunBacktest(out int trades,out double riskToReward,out double profitPercent, string buyScript,string sellScript)
        {
            string result = string.Empty;
            trades = 0;
            riskToReward = 0;
            profitPercent = 0;
            RecordCount = oBacktest.RecordCount;
            result = oBacktest.RunBacktest(buyScript, sellScript, "", "", 0.00001);

            if (string.IsNullOrEmpty(result)) return result;

            //We are parsing the result
            int len = result.IndexOf("Trade Log:");
            // The header is the text before "Trade Log:", minus one character. Index 22 is read
            // below, so it needs at least 23 non-empty lines.
            if (len > 0)
            {
                string[] sParts = result.Substring(0, len - 1).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Line positions are fixed: 1 is the trade count, 7 is percent profit and 22 is
                // risk to reward. Any value that fails to parse stays 0.
                int.TryParse(sParts[1].Replace("Total number of trades: ", ""), out trades);
                double.TryParse(sParts[22].Replace("Risk to reward ratio: ", ""), out riskToReward);
                // For example, "Percent profit: 12.5%" becomes 12.5.
                double.TryParse(sParts[7].Replace("Percent profit: ", "").Replace("%", ""), out profitPercent);
                
                //Write the rest into the label
                string report = sParts[0].Replace("Back tested from ", "") + "\r\n";
                for (int i = 1; i < sParts.Length; i++)
                {
                  switch (i)
                  {
                      case 2:
                      case 11:
                      case 15:
                        continue;
                  }

                  if (i< 18) { 
                   report = report + sParts[i] + "\r\n";
                  }
                }
                lblReport.Text = report;
            }
            return result;
        }
        /// <summary>
        /// Splits on commas that sit outside double quotes, then trims each item and removes
        /// quotes. Reading starts at index 1, so the first character is never kept. For example,
        /// "a,b",c gives a,b and c.
        /// </summary>
        static string[] SplitHeader(string header)
        {
            var items = new List<string>();

            int startIndex = 1;
            int quoteCount = 0;
            int i;

            for (i = 0; i < header.Length; i++)
            {
                if (header[i] == '"') quoteCount++;
                if (header[i] == ',')
                {
                    if (quoteCount % 2 == 0)
                    {
                        string item = header.Substring(startIndex, i - startIndex).Trim();
                        startIndex = i + 1;
                        items.Add(item.Replace("\"", ""));
                    }
                }

            }

            items.Add(header.Substring(startIndex, i - startIndex).Trim().Replace("\"", ""));
            return items.ToArray();
        }

        /// <summary>
        /// Checks the fields in order and focuses the first one that is invalid. The symbol is
        /// trimmed in place, and blank or negative bar and interval values fail the uint parse.
        /// </summary>
        bool VerifyForm()
        {
            txtSymbol.Text = txtSymbol.Text.Trim();
            if (txtSymbol.Text == "")
            {
                txtSymbol.Focus();
                Telerik.WinControls.RadMessageBox.Show("Please enter a symbol", "Error:",MessageBoxButtons.OK,Telerik.WinControls.RadMessageIcon.Exclamation);
                return false;
            }
            if (cboPeriodicity.Text == "")
            {
                cboPeriodicity.Focus();
                Telerik.WinControls.RadMessageBox.Show("Please select a periodicity", "Error:", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation);
                return false;
            }
            uint value;
            if (!uint.TryParse(txtBars.Text, out value))
            {
                txtBars.SelectAll();
                txtBars.Focus();
                Telerik.WinControls.RadMessageBox.Show("Please enter the number of bars", "Error:", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation);
                return false;
            }
            if (!uint.TryParse(txtInterval.Text, out value))
            {
                txtInterval.SelectAll();
                txtInterval.Focus();
                Telerik.WinControls.RadMessageBox.Show("Please enter the interval", "Error:", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This is async void, so the caller is not awaiting it. Every early exit puts the button
        /// text back to "&amp;Run".
        /// </summary>
        async void AppendData(IDataAppendAble dataAppendAble)
        {
            if (!VerifyForm() || _dataManager == null)
            {
                cmdRun.Text = "&Run";
                return;
            }

            var periodicity = TimeFramesExtensions.GetPeriodicityFromComboboxValue(cboPeriodicity.Text);
            var selection = new ChartSelection()
            {
                Periodicity = periodicity,
                Symbol = new ManagerSymbol(txtSymbol.Text),
                BarInterval = Convert.ToInt32(txtInterval.Text),
                BarsCount = Convert.ToInt32(txtBars.Text)
            };

            // Requests for fewer than 50 bars are raised to 50, so 20 becomes 50.
            if (selection.BarsCount < 50)
            {
                selection.BarsCount = 50;
            }

            if (selection.BarsCount > 1000)
            {
                if (Telerik.WinControls.RadMessageBox.Show("It is recommended to use less than 1,000 records.\r\nWould you like to continue with the current selection?", "Error:", MessageBoxButtons.YesNo, Telerik.WinControls.RadMessageIcon.Exclamation) == DialogResult.No)
                {
                    // Both flags are set here so the search is not started. ga is always
                    // assigned before this method is called from cmdRun_Click.
                    Stop = true;
                    ga.Stop = true;
                    cmdRun.Text = "&Run";
                    return;
                }
            }

            // The await returns control to the UI thread, which means the Stop button can be
            // pressed while the history is loading.
            var ans = await _dataManager.GetHistory(cmbFeed.SelectedItem.Value.ToString(), selection.Symbol,
                selection.Periodicity, selection.BarInterval, selection.BarsCount);

            // A null or failed answer stops the search before it starts.
            if (ans == null || ans.HasError)
            {
                Telerik.WinControls.RadMessageBox.Show("Couldn't load data.");
                Stop = true;
                ga.Stop = true;
                cmdRun.Text = "&Run";
                return;
            }

            // Existing bars are cleared so the new bars replace them instead of being added after
            // them. Volume is cast to long.
            dataAppendAble.ClearRecords();
            foreach (var record in ans.Data)
            {
                dataAppendAble.AppendRecord(record.TradeDate, record.OpenPrice,record.HighPrice,record.LowPrice,record.ClosePrice,(long)record.Volume);
            }
            // A Stop clicked while the history was loading leaves the search unstarted.
            if (!ga.Stop)
                ga.Run();
        }

        /// <summary>
        /// The button text doubles as the run state: "&amp;Run" starts a search and any other text
        /// stops it.
        /// </summary>
        private void cmdRun_Click(object sender, EventArgs e)
        {
            if (cmdRun.Text == "&Run")
            {
                
                if (cmbFeed.SelectedIndex > -1)
                {
                    // A new GA is made on each run, and the karyogram is pointed at it before the
                    // genomes are created.
                    ga = new TradeScriptGA(this);

                    errorGraph1.Values.Clear();
                    karyogram1.GA = ga;
                    ga.Stop = false;
                    Stop = false;
                    ga.LicenseKey = "YOUR_EVO2_LICENSE_KEY";
                    ga.InbreedingDistance = 10;
                    ga.PopulationSize = 75;
                    ga.CreateGenomes();
                    // With no genomes the method returns before the text changes, so the button
                    // still reads "&Run".
                    if (ga.Genomes.Count == 0) return;

                    oBacktest.ClearRecords();
                    // The text switches before loading begins, so a click during the download goes
                    // to the stop branch.
                    cmdRun.Text = "&Stop";
                    AppendData(oBacktest);
                }

            }
            else
            {
                // ga can still be null here if Stop is pressed before any Run has assigned it.
                cmdRun.Text = "&Run";
                Stop = true;
                if (ga != null)
                {
                    ga.Stop = true;
                }
            }
        }

        public void UpdateBestSystem(string buyScript, string sellScript)
        {
            txtBuyScript.Text = buyScript;
            txtSellScript.Text = sellScript;
        }

        public void ShowScripts(string buyScript, string sellScript)
        {
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            m_frmMain.OpenURL("http://www.modulusfe.com/tradescript/TradeScript.pdf", "TradeScript Help");
        }

        /// <summary>
        /// The script boxes and the error graph stretch to the right edge with a 10 px margin. The
        /// report, karyogram and graph stretch to the bottom, and both graphs are redrawn at the
        /// new size.
        /// </summary>
        private void ctlGeneticProgramming_Resize(object sender, EventArgs e)
        {
            txtBuyScript.Width = Width - txtBuyScript.Left - 10;
            txtSellScript.Width = Width - txtSellScript.Left - 10;
            lblReport.Height = Height - lblReport.Top - 10;
            karyogram1.Height = Height - karyogram1.Top - 10;
           errorGraph1.Height = Height - errorGraph1.Top - 10;
            errorGraph1.Width = Width - errorGraph1.Left - 10;
            errorGraph1.Invalidate();
            karyogram1.Invalidate();

        }

        /// <summary>
        /// Both stop flags are raised before any components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Stop = true;
            if (ga != null)
            {
                ga.Stop = true;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout and hooks up the Run, Help and Resize handlers. The error
        /// graph's starting values are loaded from resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlGeneticProgramming));
            RadListDataItem radListDataItem1 = new RadListDataItem();
            RadListDataItem radListDataItem2 = new RadListDataItem();
            RadListDataItem radListDataItem3 = new RadListDataItem();
            RadListDataItem radListDataItem4 = new RadListDataItem();
            RadListDataItem radListDataItem5 = new RadListDataItem();
            RadListDataItem radListDataItem6 = new RadListDataItem();
            RadListDataItem radListDataItem7 = new RadListDataItem();
            RadListDataItem radListDataItem8 = new RadListDataItem();
            RadListDataItem radListDataItem9 = new RadListDataItem();
            RadListDataItem radListDataItem10 = new RadListDataItem();
            RadListDataItem radListDataItem11 = new RadListDataItem();
            RadListDataItem radListDataItem12 = new RadListDataItem();
            txtBuyScript = new RadTextBox();
            txtSellScript = new RadTextBox();
            karyogram1 = new Karyogram();
            errorGraph1 = new ErrorGraph();
            lblReport = new RadLabel();
            RadLabel6 = new RadLabel();
            txtInterval = new RadTextBox();
            RadLabel7 = new RadLabel();
            cboPeriodicity = new RadDropDownList();
            RadLabel8 = new RadLabel();
            txtBars = new RadTextBox();
            RadLabel9 = new RadLabel();
            txtSymbol = new RadTextBox();
            RadLabel1 = new RadLabel();
            RadLabel2 = new RadLabel();
            grpData = new RadGroupBox();
            cmdRun = new RadButton();
            cmdHelp = new RadButton();
            visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            cmbFeed = new RadDropDownList();
            ((ISupportInitialize)txtBuyScript).BeginInit();
            ((ISupportInitialize)txtSellScript).BeginInit();
            ((ISupportInitialize)lblReport).BeginInit();
            ((ISupportInitialize)RadLabel6).BeginInit();
            ((ISupportInitialize)txtInterval).BeginInit();
            ((ISupportInitialize)RadLabel7).BeginInit();
            ((ISupportInitialize)cboPeriodicity).BeginInit();
            ((ISupportInitialize)RadLabel8).BeginInit();
            ((ISupportInitialize)txtBars).BeginInit();
            ((ISupportInitialize)RadLabel9).BeginInit();
            ((ISupportInitialize)txtSymbol).BeginInit();
            ((ISupportInitialize)RadLabel1).BeginInit();
            ((ISupportInitialize)RadLabel2).BeginInit();
            ((ISupportInitialize)grpData).BeginInit();
            grpData.SuspendLayout();
            ((ISupportInitialize)cmdRun).BeginInit();
            ((ISupportInitialize)cmdHelp).BeginInit();
            ((ISupportInitialize)cmbFeed).BeginInit();
            SuspendLayout();
            // 
            // txtBuyScript
            // 
            txtBuyScript.AutoSize = false;
            txtBuyScript.BackColor = Color.FromArgb(40, 40, 40);
            txtBuyScript.ForeColor = Color.White;
            txtBuyScript.Location = new Point(465, 16);
            txtBuyScript.MinimumSize = new Size(0, 24);
            txtBuyScript.Multiline = true;
            txtBuyScript.Name = "txtBuyScript";
            txtBuyScript.RootElement.MinSize = new Size(0, 24);
            txtBuyScript.Size = new Size(366, 54);
            txtBuyScript.TabIndex = 2;
            txtBuyScript.ThemeName = "VisualStudio2012Dark";
            // 
            // txtSellScript
            // 
            txtSellScript.AutoSize = false;
            txtSellScript.BackColor = Color.FromArgb(40, 40, 40);
            txtSellScript.ForeColor = Color.White;
            txtSellScript.Location = new Point(465, 76);
            txtSellScript.MinimumSize = new Size(0, 24);
            txtSellScript.Multiline = true;
            txtSellScript.Name = "txtSellScript";
            txtSellScript.RootElement.MinSize = new Size(0, 24);
            txtSellScript.Size = new Size(366, 54);
            txtSellScript.TabIndex = 3;
            txtSellScript.ThemeName = "VisualStudio2012Dark";
            // 
            // karyogram1
            // 
            karyogram1.BackColor = Color.FromArgb(40, 40, 40);
            karyogram1.BorderStyle = BorderStyle.FixedSingle;
            karyogram1.DisplayType = Karyogram.DisplayModel.Chromosomes;
            karyogram1.GA = null;
            karyogram1.KaryotypeHeight = 5;
            karyogram1.Location = new Point(291, 188);
            karyogram1.Margin = new Padding(0);
            karyogram1.Name = "karyogram1";
            karyogram1.Size = new Size(155, 293);
            karyogram1.TabIndex = 5;
            // 
            // errorGraph1
            // 
            errorGraph1.BackColor = Color.FromArgb(40, 40, 40);
            errorGraph1.ForeColor = Color.White;
            errorGraph1.Location = new Point(448, 188);
            errorGraph1.Margin = new Padding(0);
            errorGraph1.Name = "errorGraph1";
            errorGraph1.Size = new Size(417, 293);
            errorGraph1.TabIndex = 6;
            errorGraph1.Title = "";
            errorGraph1.Values = (List<List<double>>)resources.GetObject("errorGraph1.Values");
            // 
            // lblReport
            // 
            lblReport.BackColor = Color.FromArgb(40, 40, 40);
            lblReport.ForeColor = Color.White;
            lblReport.Location = new Point(9, 188);
            lblReport.MinimumSize = new Size(280, 293);
            lblReport.Name = "lblReport";
            lblReport.RootElement.MinSize = new Size(280, 293);
            lblReport.Size = new Size(280, 293);
            lblReport.TabIndex = 4;
            lblReport.ThemeName = "VisualStudio2012Dark";
            // 
            // RadLabel6
            // 
            RadLabel6.BackColor = Color.Transparent;
            RadLabel6.Location = new Point(169, 39);
            RadLabel6.Name = "RadLabel6";
            RadLabel6.Size = new Size(63, 18);
            RadLabel6.TabIndex = 109;
            RadLabel6.Text = "Bar Interval";
            RadLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // txtInterval
            // 
            txtInterval.Location = new Point(237, 37);
            txtInterval.MinimumSize = new Size(0, 24);
            txtInterval.Name = "txtInterval";
            txtInterval.RootElement.MinSize = new Size(0, 24);
            txtInterval.Size = new Size(76, 24);
            txtInterval.TabIndex = 1;
            txtInterval.ThemeName = "VisualStudio2012Dark";
            // 
            // RadLabel7
            // 
            RadLabel7.BackColor = Color.Transparent;
            RadLabel7.Location = new Point(15, 73);
            RadLabel7.Name = "RadLabel7";
            RadLabel7.Size = new Size(58, 18);
            RadLabel7.TabIndex = 108;
            RadLabel7.Text = "Periodicity";
            RadLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // cboPeriodicity
            // 
            cboPeriodicity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Tick";
            radListDataItem2.Text = "Second";
            radListDataItem3.Text = "Minute";
            radListDataItem4.Text = "Hour";
            radListDataItem5.Text = "Day";
            radListDataItem6.Text = "Week";
            cboPeriodicity.Items.Add(radListDataItem1);
            cboPeriodicity.Items.Add(radListDataItem2);
            cboPeriodicity.Items.Add(radListDataItem3);
            cboPeriodicity.Items.Add(radListDataItem4);
            cboPeriodicity.Items.Add(radListDataItem5);
            cboPeriodicity.Items.Add(radListDataItem6);
            cboPeriodicity.Location = new Point(77, 69);
            cboPeriodicity.Name = "cboPeriodicity";
            cboPeriodicity.Size = new Size(79, 24);
            cboPeriodicity.TabIndex = 2;
            cboPeriodicity.ThemeName = "VisualStudio2012Dark";
            // 
            // RadLabel8
            // 
            RadLabel8.BackColor = Color.Transparent;
            RadLabel8.Location = new Point(172, 72);
            RadLabel8.Name = "RadLabel8";
            RadLabel8.Size = new Size(61, 18);
            RadLabel8.TabIndex = 107;
            RadLabel8.Text = "Bar History";
            RadLabel8.ThemeName = "VisualStudio2012Dark";
            // 
            // txtBars
            // 
            txtBars.Location = new Point(237, 69);
            txtBars.MinimumSize = new Size(0, 24);
            txtBars.Name = "txtBars";
            txtBars.RootElement.MinSize = new Size(0, 24);
            txtBars.Size = new Size(76, 24);
            txtBars.TabIndex = 3;
            txtBars.ThemeName = "VisualStudio2012Dark";
            // 
            // RadLabel9
            // 
            RadLabel9.BackColor = Color.Transparent;
            RadLabel9.Location = new Point(28, 39);
            RadLabel9.Name = "RadLabel9";
            RadLabel9.Size = new Size(43, 18);
            RadLabel9.TabIndex = 106;
            RadLabel9.Text = "Symbol";
            RadLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // txtSymbol
            // 
            txtSymbol.Location = new Point(77, 37);
            txtSymbol.MinimumSize = new Size(0, 24);
            txtSymbol.Name = "txtSymbol";
            txtSymbol.RootElement.MinSize = new Size(0, 24);
            txtSymbol.Size = new Size(79, 24);
            txtSymbol.TabIndex = 0;
            txtSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // RadLabel1
            // 
            RadLabel1.BackColor = Color.Transparent;
            RadLabel1.Location = new Point(380, 20);
            RadLabel1.Name = "RadLabel1";
            RadLabel1.Size = new Size(80, 18);
            RadLabel1.TabIndex = 148;
            RadLabel1.Text = "Best Buy Script";
            RadLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // RadLabel2
            // 
            RadLabel2.BackColor = Color.Transparent;
            RadLabel2.Location = new Point(380, 79);
            RadLabel2.Name = "RadLabel2";
            RadLabel2.Size = new Size(79, 18);
            RadLabel2.TabIndex = 149;
            RadLabel2.Text = "Best Sell Script";
            RadLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // grpData
            // 
            grpData.AccessibleRole = AccessibleRole.Grouping;
            grpData.Controls.Add(cmbFeed);
            grpData.Controls.Add(RadLabel6);
            grpData.Controls.Add(txtSymbol);
            grpData.Controls.Add(txtInterval);
            grpData.Controls.Add(RadLabel9);
            grpData.Controls.Add(RadLabel7);
            grpData.Controls.Add(txtBars);
            grpData.Controls.Add(cboPeriodicity);
            grpData.Controls.Add(RadLabel8);
            grpData.FooterText = "Footer";
            grpData.FooterTextAlignment = ContentAlignment.MiddleRight;
            grpData.ForeColor = Color.White;
            grpData.HeaderText = "Data Source";
            grpData.Location = new Point(8, 8);
            grpData.Name = "grpData";
            grpData.Size = new Size(338, 141);
            grpData.TabIndex = 150;
            grpData.Text = "Data Source";
            grpData.ThemeName = "VisualStudio2012Dark";
            // 
            // cmdRun
            // 
            cmdRun.Location = new Point(266, 155);
            cmdRun.Name = "cmdRun";
            cmdRun.Size = new Size(80, 27);
            cmdRun.TabIndex = 151;
            cmdRun.Text = "&Run";
            cmdRun.ThemeName = "VisualStudio2012Dark";
            cmdRun.Click += cmdRun_Click;
            // 
            // cmdHelp
            // 
            cmdHelp.Location = new Point(180, 155);
            cmdHelp.Name = "cmdHelp";
            cmdHelp.Size = new Size(80, 27);
            cmdHelp.TabIndex = 152;
            cmdHelp.Text = "&Help";
            cmdHelp.ThemeName = "VisualStudio2012Dark";
            cmdHelp.Click += cmdHelp_Click;
            // 
            // cmbFeed
            // 
            cmbFeed.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem7.Text = "Tick";
            radListDataItem8.Text = "Second";
            radListDataItem9.Text = "Minute";
            radListDataItem10.Text = "Hour";
            radListDataItem11.Text = "Day";
            radListDataItem12.Text = "Week";
            cmbFeed.Items.Add(radListDataItem7);
            cmbFeed.Items.Add(radListDataItem8);
            cmbFeed.Items.Add(radListDataItem9);
            cmbFeed.Items.Add(radListDataItem10);
            cmbFeed.Items.Add(radListDataItem11);
            cmbFeed.Items.Add(radListDataItem12);
            cmbFeed.Location = new Point(77, 99);
            cmbFeed.Name = "cmbFeed";
            cmbFeed.NullText = "Select Feed";
            cmbFeed.Size = new Size(236, 24);
            cmbFeed.TabIndex = 110;
            cmbFeed.Text = "Select Feed";
            cmbFeed.ThemeName = "VisualStudio2012Dark";
            // 
            // ctlGeneticProgramming
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Black;
            Controls.Add(cmdHelp);
            Controls.Add(cmdRun);
            Controls.Add(grpData);
            Controls.Add(RadLabel2);
            Controls.Add(RadLabel1);
            Controls.Add(lblReport);
            Controls.Add(karyogram1);
            Controls.Add(errorGraph1);
            Controls.Add(txtSellScript);
            Controls.Add(txtBuyScript);
            Name = "ctlGeneticProgramming";
            Size = new Size(873, 488);
            Resize += ctlGeneticProgramming_Resize;
            ((ISupportInitialize)txtBuyScript).EndInit();
            ((ISupportInitialize)txtSellScript).EndInit();
            ((ISupportInitialize)lblReport).EndInit();
            ((ISupportInitialize)RadLabel6).EndInit();
            ((ISupportInitialize)txtInterval).EndInit();
            ((ISupportInitialize)RadLabel7).EndInit();
            ((ISupportInitialize)cboPeriodicity).EndInit();
            ((ISupportInitialize)RadLabel8).EndInit();
            ((ISupportInitialize)txtBars).EndInit();
            ((ISupportInitialize)RadLabel9).EndInit();
            ((ISupportInitialize)txtSymbol).EndInit();
            ((ISupportInitialize)RadLabel1).EndInit();
            ((ISupportInitialize)RadLabel2).EndInit();
            ((ISupportInitialize)grpData).EndInit();
            grpData.ResumeLayout(false);
            grpData.PerformLayout();
            ((ISupportInitialize)cmdRun).EndInit();
            ((ISupportInitialize)cmdHelp).EndInit();
            ((ISupportInitialize)cmbFeed).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

      }
}
