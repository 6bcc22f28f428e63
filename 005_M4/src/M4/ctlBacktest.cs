/*
 * Builds its layout in code: a script editor on top, a symbol row with the Run/Stop button, and an
 * alert list filling the rest. Run takes the script and symbols and creates one Alert per symbol.
 * It feeds each Alert that symbol's history, then subscribes to live quotes, and every quote is
 * appended as a one-price bar. Alerts are moved onto the UI thread, listed newest first and
 * written to the main form's output, with the time last recorded for their symbol. Stop unhooks,
 * unsubscribes and clears both dictionaries, and the Run button toggles between Run and Stop
 * through _running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using Modulus.TradeScript;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// The Scripted Alert module: an alert script (written or taken from a study) is run over the
    /// history of the listed symbols and then over their live quotes from the module's feed; each
    /// time it is true the alert is listed with its time and symbol and written to the Status
    /// Panel.
    /// </summary>
    public class ctlBacktest : UserControl
    {
        private const string AlertName = "Scripted Alert";

        private readonly frmMain _mainForm;
        private readonly IDataManager _dataManager;
        private readonly ctlBackTestScript _script;
        private readonly TextBox txtSymbols;
        private readonly RadButton btnRun;
        private readonly ListView lvAlerts;
        /// <summary>
        /// Keyed by the upper-cased symbol. Stop unsubscribes exactly these keys.
        /// </summary>
        private readonly Dictionary<string, Alert> _alerts = new Dictionary<string, Alert>();
        /// <summary>
        /// Time of the latest bar or quote per symbol, shown as the time of an alert.
        /// </summary>
        private readonly Dictionary<string, DateTime> _barTimes = new Dictionary<string, DateTime>();
        private bool _running;

        public ctlBacktest(string feedKey, frmMain mainForm, IDataManager dataManager, RadDock ownerDock, DockWindow detailsContainer, ToolWindow container)
        {
            SelectedFeedKey = feedKey;
            _mainForm = mainForm;
            _dataManager = dataManager;
            Name = "ctlBacktest";

            _script = new ctlBackTestScript { Dock = DockStyle.Top, Height = 220 };
            var symbolsRow = new TableLayoutPanel { Dock = DockStyle.Top, Height = 30, ColumnCount = 3 };
            symbolsRow.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            symbolsRow.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            symbolsRow.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            txtSymbols = new TextBox { Dock = DockStyle.Fill, Text = Properties.Settings.Default.Symbol };
            btnRun = new RadButton { Text = "Run", Size = new Size(75, 24) };
            btnRun.Click += async (s, e) => { if (_running) Stop(); else await Run(); };
            symbolsRow.Controls.Add(new Label { Text = "Symbols", AutoSize = true, Anchor = AnchorStyles.Left });
            symbolsRow.Controls.Add(txtSymbols);
            symbolsRow.Controls.Add(btnRun);
            lvAlerts = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            lvAlerts.Columns.Add("Time", 150);
            lvAlerts.Columns.Add("Symbol", 100);
            lvAlerts.Columns.Add("Alert", 200);
            // Docking handles the last added control first. So the script editor takes the very
            // top, the symbol row sits under it, and the list fills what remains.
            Controls.Add(lvAlerts);
            Controls.Add(symbolsRow);
            Controls.Add(_script);
        }

        public string SelectedFeedKey { get; }

        /// <summary>
        /// The alerts listed so far, newest first.
        /// </summary>
        public IEnumerable<ListViewItem> AlertItems => lvAlerts.Items.Cast<ListViewItem>();

        /// <summary>
        /// Runs the script over the history of each symbol, then keeps it running on their quotes.
        /// </summary>
        public async System.Threading.Tasks.Task Run()
        {
            var script = await _script.GetScript();
            // Splits on commas, semicolons and spaces, upper-cases and removes duplicates. For
            // example, "msft, eur;MSFT" gives MSFT and EUR.
            var symbols = txtSymbols.Text.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim().ToUpperInvariant()).Distinct().ToList();
            // A blank script or no symbols leaves everything untouched, and the button still reads
            // Run.
            if (string.IsNullOrWhiteSpace(script) || symbols.Count == 0)
                return;
            _running = true;
            btnRun.Text = "Stop";
            foreach (var symbol in symbols)
            {
                var alert = new Alert { License = "TRADESCRIPT-LICENSE-KEY", AlertName = AlertName, Symbol = symbol, AlertScript = script };
                alert.OnAlert += OnAlert;
                alert.OnScriptError += (o, e) => _mainForm?.WriteWarningOutput(AlertName + " " + e.Symbol + ": " + e.Description);
                _alerts[symbol] = alert;
                // History is awaited symbol by symbol. A symbol whose history fails is warned
                // about and skipped, but its Alert stays in _alerts, so its live quotes are still
                // evaluated and Stop still unsubscribes it.
                var answer = await _dataManager.GetHistory(SelectedFeedKey, new ManagerSymbol(symbol), ManagerPeriodicity.Daily, 1, 500);
                if (answer == null || answer.HasError)
                {
                    _mainForm?.WriteWarningOutput(AlertName + ": no history for " + symbol + (answer?.ErrorMessage != null ? " (" + answer.ErrorMessage + ")" : ""));
                    continue;
                }
                foreach (var bar in answer.Data)
                {
                    // The time is stored before the bar is appended, so it is already in place if
                    // AppendBar raises the alert.
                    _barTimes[symbol] = bar.TradeDate;
                    alert.AppendBar(bar);
                }
            }
            // Quotes are hooked only after every symbol's history is loaded, so live records
            // follow the history bars.
            _dataManager.NewQuote += DataManager_NewQuote;
            _dataManager.Subscribe(SelectedFeedKey, symbols.Select(s => new ManagerSymbol(s)).ToArray());
        }

        public void Stop()
        {
            _running = false;
            btnRun.Text = "Run";
            _dataManager.NewQuote -= DataManager_NewQuote;
            if (_alerts.Count > 0)
                _dataManager.UnSubscribe(SelectedFeedKey, _alerts.Keys.Select(s => new ManagerSymbol(s)).ToArray());
            _alerts.Clear();
            _barTimes.Clear();
        }

        private void DataManager_NewQuote(string feedKey, WrappedQuote quote)
        {
            // Ignores quotes after Stop, quotes from other feeds and quotes for unlisted symbols.
            // The key match is case-sensitive against the upper-cased names.
            if (!_running || feedKey != SelectedFeedKey || quote?.Symbol == null || !_alerts.TryGetValue(quote.Symbol.Name, out var alert))
                return;
            _barTimes[quote.Symbol.Name] = quote.Timestamp;
            // Open, high, low and close are all the last price. For example, Last 101.5 appends a
            // flat 101.5 record carrying the quote's volume.
            alert.AppendRecord(quote.Timestamp, quote.Last, quote.Last, quote.Last, quote.Last, quote.Volume);
        }

        private void OnAlert(object sender, AlertEventArgs e)
        {
            // The Alert may raise this off the UI thread, so the call is re-posted to the
            // control's thread before any UI work.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => OnAlert(sender, e)));
                return;
            }
            // A symbol with no recorded time leaves the default DateTime, which is then what gets
            // displayed.
            _barTimes.TryGetValue(e.Symbol ?? "", out var time);
            var item = new ListViewItem(new[] { time.ToString("G"), e.Symbol, e.AlertName });
            lvAlerts.Items.Insert(0, item);
            _mainForm?.WriteOutput(e.AlertName + ": " + e.Symbol + " at " + time.ToString("G"), OutputIcon.Info, OutputType.Alerts);
        }

        protected override void Dispose(bool disposing)
        {
            // Stop runs only while running, so a control that never ran does not touch the data
            // manager.
            if (disposing && _running)
                Stop();
            base.Dispose(disposing);
        }
    }
}
