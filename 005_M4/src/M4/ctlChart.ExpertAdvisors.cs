/*
 * Handles the chart's right-click menu and runs three kinds of bar analysis on the chart:
 * engulfing-pattern marks, expert advisors and the consensus report. Expert advisors are kept per
 * symbol in _expertAdvisors. Each advisor gets a pair of TradeScript alerts that are first fed the
 * symbol's stored bars and then fed live quotes through UpdateExpertAdvisors. When an alert fires,
 * OnExpertAdvisorAlert draws a sign on the chart and records its key in _EAObjects, so
 * ClearExpertAdvisors can remove the signs later. The consensus panel lists the loaded advisors
 * and runs the chosen one on a progress worker; results are handed back to the UI thread through
 * _asyncOp.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using M4.AsyncOperations;
using M4.Chart;
using M4.ChartTools.ChartNameForm;
using M4.Chart.ChartTools.TSIndicators.Custom;
using M4.Chart.ChartTools.TSIndicators.Forms;
using Modulus.TradeScript;
using STOCKCHARTXLib;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    public partial class ctlChart
    {
        /// <summary>
        /// One expert advisor on one symbol: its buy and sell scripts run as alerts over the
        /// symbol's bars. startRecord is the number of empty bars the alerts never got.
        /// </summary>
        public class ExpertAdvisorAlert
        {
            /// <summary>
            /// The advisor whose BuyScript and SellScript feed the two alerts below.
            /// </summary>
            public ExpertAdvisor ea;
            /// <summary>
            /// Both alerts receive the same bars in the same order, so they stay in step record for
            /// record.
            /// </summary>
            public Alert buyAlert;
            public Alert sellAlert;
            /// <summary>
            /// Trade date of the newest bar that already carries a buy sign; OnExpertAdvisorAlert
            /// ignores signals whose bar is not later than this.
            /// </summary>
            public DateTime lastBuyAlert;
            public DateTime lastSellAlert;
            /// <summary>
            /// Added to the alert's record count to get the chart record; e.g. 3 empty bars and
            /// RecordCount 50 give chart record 53.
            /// </summary>
            public int startRecord;
        }

        /// <summary>
        /// Set while a consensus report is running and cleared in its finally block; a second Go
        /// click in that time only shows a message.
        /// </summary>
        private bool _consensusReportRunning;
        /// <summary>
        /// Report object of the newest run, replaced on each run.
        /// </summary>
        private ConsensusReport cr;

        #region Context menu

        /// <summary>
        /// UpdateMenus runs before the menu opens so check marks and labels match the chart's
        /// current state; the screen mouse position is converted to this control's coordinates.
        /// </summary>
        private void StockChartX1_OnRButtonUp(object sender, EventArgs e)
        {
            UpdateMenus();
            ctmLines.Show(this, PointToClient(MousePosition));
        }

        private void mnuChartInterval_Click(object sender, EventArgs e)
        {
            var mnu = sender as RadMenuItem;
            // Timeframe changes go through the manager for the hosting window, so a chart docked
            // or popped out anywhere else gets no change.
            var parent = Parent is DockWindow || Parent is frmPopoutChart ? Parent : null;
            if (mnu == null || parent == null)
            {
                return;
            }

            TimeFrame timeFrame;
            // Menu text that is not a known timeframe, such as a custom entry, opens the
            // periodicity dialog instead.
            if (!TimeFramesExtensions.CommonTimeFrames.TryGetValue(mnu.Text, out timeFrame))
            {
                timeFrame = new frmChangeChartPeriodicity().GetChartPeriodicity();
            }

            // No timeframe, or the current one, leaves the chart unchanged.
            if (timeFrame == null || (timeFrame.Periodicity == Periodicity && timeFrame.Interval == BarInterval))
            {
                return;
            }

            Manager.SetChartTimeFrame(parent, timeFrame);
        }

        private void mnuChartColorLink_Click(object sender, EventArgs e)
        {
            // The colour picker is passed the current link colour as its starting value.
            LinkColor = ColorSelector.GetNewColor(LinkColor, true);
        }

        private void mnuInsertIndicator_Click(object sender, EventArgs e)
        {
            using (var dialog = new InsertIndicatorDialog(this))
            {
                dialog.ShowDialog(this);
            }
        }

        private void mnuInsertCustomIndicator_Click(object sender, EventArgs e)
        {
            // The chart is marked as changed whatever the dialog did.
            new frmCustomIndicators(_frmMain, Manager.IndicatorsManager, this).ShowDialog();
            _hasChanges = true;
        }

        private void mnuShowHideVolume_Click(object sender, EventArgs e)
        {
            // Flips volume visibility based on its current state.
            SetVolumeVisibility(!IsVolumeVisible());
        }

        private void mnuExpertAdvisors_Click(object sender, EventArgs e)
        {
            // Advisors are loaded on demand the first time any advisor feature needs them.
            if (_frmMain.ExpertAdvisors == null)
            {
                _frmMain.LoadExpertAdvisors();
            }

            new frmExpertAdvisors(_frmMain.ExpertAdvisors, this).ShowDialog(this);
        }

        private void mnuConsensusReport_Click(object sender, EventArgs e)
        {
            if (ConsensusIsVisible)
            {
                HideConsensus();
            }
            else
            {
                ShowConsensus();
            }
        }

        private void mnuPatternRecognition_Click(object sender, EventArgs e)
        {
            RunPatternRecognition();
        }

        private void mnuTradingAndOrderRouting_Click(object sender, EventArgs e)
        {
            if (OrderRoutingIsVisible)
            {
                // Hiding is done here directly; showing goes through ShowOrderRouting.
                _orderRouting.Visible = false;
                mnuTradingAndOrderRouting.IsChecked = false;
                return;
            }

            ShowOrderRouting();
        }

        private void mnuViewScaleType_Click(object sender, EventArgs e)
        {
            // Passes the opposite of the current scale flag, so each click toggles between log and
            // linear.
            TogleLogScale(!_logScale);
        }

        private void mnuEditChartName_Click(object sender, EventArgs e)
        {
            new frmEditChartName(_frmMain, this).ShowDialog(this);
        }

        private void mnuPopoutChart_Click(object sender, EventArgs e)
        {
            PopoutChart();
        }

        private void mnuSaveChartAsTemplate_Click(object sender, EventArgs e)
        {
            // The name box starts with the chart name; a blank or cancelled entry saves nothing.
            var name = new frmInputText().GetText(ChartName, "Chart Template", "Name");
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            // The file goes into the chart templates folder with the template extension added to
            // the typed name.
            SaveChartAsTemplate(Path.Combine(PathConstants.ChartTemplates, name + PathConstants.CHART_TEMPLATE_EXTENSION));
        }

        private void mnuSaveChart_Click(object sender, EventArgs e)
        {
            SaveChart(string.Empty);
        }

        private void mnuSaveChartImage_Click(object sender, EventArgs e)
        {
            SaveChartImage();
        }

        private void mnuExportToExcel_Click(object sender, EventArgs e)
        {
            ExportToExcel();
        }

        private void mnuPrintChart_Click(object sender, EventArgs e)
        {
            StockChartX1.PrintChart();
        }

        #endregion

        #region Pattern recognition

        /// <summary>
        /// Marks the engulfing patterns of the main symbol: a buy sign under a bullish engulfing
        /// bar, a sell sign over a bearish one. Marks of an earlier run are removed first. Returns
        /// the number of patterns marked.
        /// </summary>
        public int RunPatternRecognition()
        {
            if (Symbol == null)
            {
                return 0;
            }

            // Only marks whose keys this method recorded are removed, so advisor signs and other
            // symbol objects stay.
            foreach (var key in _patternObjects)
            {
                StockChartX1.RemoveSymbolObject(key);
            }
            _patternObjects.Clear();

            var bars = SymbolsManager[0].Data;
            // Starts at 1 because each bar is compared with the one before it.
            for (int i = 1; i < bars.Count; i++)
            {
                var prev = bars[i - 1];
                var bar = bars[i];
                // A bar with an empty close cannot form a pattern and is skipped, together with
                // the bar after it.
                if (prev.ClosePrice == StockChartXHelper.EmptyValue || bar.ClosePrice == StockChartXHelper.EmptyValue)
                {
                    continue;
                }

                // Bars whose open equals their close are neither up nor down and never start a
                // pattern.
                bool prevDown = prev.ClosePrice < prev.OpenPrice;
                bool prevUp = prev.ClosePrice > prev.OpenPrice;
                // The body of this bar covers the previous body in the other direction.
                bool bullish = prevDown && bar.ClosePrice > bar.OpenPrice && bar.OpenPrice <= prev.ClosePrice && bar.ClosePrice >= prev.OpenPrice;
                // Example: prev open 10, close 9 (down); bar open 8.5, close 10.5 is up, opens at
                // or below 9 and closes at or above 10, so it is bullish and gets a buy sign at
                // its low.
                bool bearish = prevUp && bar.ClosePrice < bar.OpenPrice && bar.OpenPrice >= prev.ClosePrice && bar.ClosePrice <= prev.OpenPrice;
                if (!bullish && !bearish)
                {
                    continue;
                }

                // The key uses the bar index, so each bar has at most one mark and the keys are
                // unique within a run.
                var key = "Pattern" + i;
                // Records count from 1 on the chart.
                StockChartX1.AddSymbolObject(0, bullish ? bar.LowPrice : bar.HighPrice, i + 1,
                    bullish ? SymbolType.soBuySymbolObject : SymbolType.soSellSymbolObject, key,
                    bullish ? "Bullish Engulfing" : "Bearish Engulfing");
                _patternObjects.Add(key);
            }

            TryUpdateChart();
            return _patternObjects.Count;
        }

        private readonly List<string> _patternObjects = new List<string>();

        #endregion

        #region Expert advisors

        public List<ManagerSymbol> GetSymbols() => SymbolsManager.GetSymbols();

        /// <summary>
        /// Gives, per symbol, the names of its applied advisors; a name appears twice if the same
        /// advisor was added twice.
        /// </summary>
        public Dictionary<string, List<string>> GetAppliedExpertAdvisors()
        {
            var ret = new Dictionary<string, List<string>>();
            foreach (var key in _expertAdvisors.Keys)
            {
                ret.Add(key, _expertAdvisors[key].Select(x => x.ea.Name).ToList());
            }

            return ret;
        }

        public bool FindExpertAdvisor(string name)
        {
            return Symbol != null && FindExpertAdvisor(name, Symbol.Name);
        }

        public bool FindExpertAdvisor(string name, string symbol)
        {
            // An unknown symbol gives false instead of throwing.
            return _expertAdvisors.TryGetValue(symbol, out var list) && list.Exists(x => x.ea.Name == name);
        }

        public void ClearExpertAdvisors()
        {
            // The keys are copied first because ClearExpertAdvisors(symbol) removes entries from
            // the dictionary being looped over.
            foreach (var symbol in _expertAdvisors.Keys.ToList())
            {
                ClearExpertAdvisors(symbol);
            }
        }

        public void ClearExpertAdvisors(string symbol)
        {
            if (!_expertAdvisors.TryGetValue(symbol, out var list))
            {
                return;
            }

            foreach (var exp in list)
            {
                // Unsubscribing stops these alerts from drawing signs after they are dropped, even
                // if they still receive bars.
                exp.buyAlert.OnAlert -= OnExpertAdvisorAlert;
                exp.sellAlert.OnAlert -= OnExpertAdvisorAlert;
                // Each advisor's signs are removed by the keys recorded when they were drawn.
                if (_EAObjects.TryGetValue(exp, out var keys))
                {
                    foreach (var key in keys)
                    {
                        StockChartX1.RemoveSymbolObject(key);
                    }
                    _EAObjects.Remove(exp);
                }
            }

            _expertAdvisors.Remove(symbol);
            TryUpdateChart();
        }

        public void AddExpertAdvisor(ExpertAdvisor ea)
        {
            // Without a main symbol the advisor is not added.
            if (Symbol != null)
            {
                AddExpertAdvisor(ea, Symbol.Name);
            }
        }

        public void LoadExpertAdvisors(string symbol, List<string> expertAdvisers)
        {
            // The null-conditional means a chart without a main form loads nothing.
            var advisors = _frmMain?.ExpertAdvisors;
            // Returns silently when no names are given or no advisors are loaded.
            if (expertAdvisers == null || expertAdvisers.Count == 0 || advisors == null || advisors.Count == 0)
            {
                return;
            }

            // A symbol not on this chart falls back to the main symbol.
            if (!GetSymbols().Exists(x => x.Name == symbol))
            {
                symbol = Symbol.Name;
            }

            // Names with no loaded advisor, or whose unwrapped object is null, are skipped without
            // a message.
            foreach (var eaName in expertAdvisers)
            {
                var wrapper = advisors.Find(x => x.Name == eaName);
                if (wrapper != null)
                {
                    var ea = StoreSecurity.GetWrappedObject<ExpertAdvisor>(wrapper);
                    if (ea != null)
                    {
                        AddExpertAdvisor(ea, symbol);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the advisor's buy and sell scripts over the symbol's bars. Each signal puts a buy
        /// or sell sign on its bar; later bars are fed as they come.
        /// </summary>
        public void AddExpertAdvisor(ExpertAdvisor ea, string symbol)
        {
            // Nothing here checks for an existing entry, so each call adds a separate pair of
            // alerts and a separate set of signs.
            var exp = new ExpertAdvisorAlert
            {
                ea = ea,
                // Both last-alert times start earlier than any bar date.
                lastBuyAlert = DateTime.MinValue,
                lastSellAlert = DateTime.MinValue,
                buyAlert = new Alert { AlertName = ea.Name, AlertScript = ea.BuyScript, Symbol = symbol, License = "YOUR_TRADESCRIPT_LICENSE" },
                sellAlert = new Alert { AlertName = ea.Name, AlertScript = ea.SellScript, Symbol = symbol, License = "YOUR_TRADESCRIPT_LICENSE" }
            };

            if (!_expertAdvisors.ContainsKey(symbol))
            {
                _expertAdvisors.Add(symbol, new List<ExpertAdvisorAlert>());
            }
            _expertAdvisors[symbol].Add(exp);
            // The sign-key list is created now so OnExpertAdvisorAlert can add to it without a
            // check.
            _EAObjects[exp] = new List<string>();

            // Handlers are attached before the stored bars are fed, so signals raised by history
            // bars also draw signs.
            exp.buyAlert.OnAlert += OnExpertAdvisorAlert;
            exp.sellAlert.OnAlert += OnExpertAdvisorAlert;

            // A symbol with no stored data gets an empty list; the alerts then wait for live bars
            // only.
            var dataBySymbol = Manager.GetDataBySymbol(symbol) ?? new List<BarData>();
            // Empty bars are kept out of the alerts; their count is stored as startRecord so alert
            // records can be mapped back to chart records.
            var emptyIndexes = ScriptManager.GetEmptyIndexes(dataBySymbol);
            exp.startRecord = emptyIndexes.Count;
            for (int i = 0; i < dataBySymbol.Count; i++)
            {
                if (!emptyIndexes.ContainsKey(i))
                {
                    exp.buyAlert.AppendBar(dataBySymbol[i]);
                    exp.sellAlert.AppendBar(dataBySymbol[i]);
                }
            }

            _hasChanges = true;
            TryUpdateChart();
        }

        /// <summary>
        /// Feeds a quote's bar to the advisors of its symbol: a new bar is appended, a changed one
        /// replaces the newest record.
        /// </summary>
        private void UpdateExpertAdvisors(QuoteUpdate update)
        {
            // Quotes without a bar or symbol, or for symbols with no advisors, are ignored.
            if (update.Bar == null || update.Symbol == null || !_expertAdvisors.TryGetValue(update.Symbol.Name, out var list))
            {
                return;
            }

            var bar = update.Bar;
            foreach (var exp in list)
            {
                foreach (var alert in new[] { exp.buyAlert, exp.sellAlert })
                {
                    if (update.isNewBar)
                    {
                        alert.AppendBar(bar);
                    }
                    else
                    {
                        // EditRecord is given the bar's trade date with its new prices; the volume
                        // is cast to long, dropping any fraction.
                        alert.EditRecord(bar.TradeDate, bar.OpenPrice, bar.HighPrice, bar.LowPrice, bar.ClosePrice, (long)bar.Volume);
                    }
                }
            }
        }

        /// <summary>
        /// Puts a buy or sell sign on the bar that raised the signal, once per bar and side, and
        /// writes the advisor's message to the output.
        /// </summary>
        private void OnExpertAdvisorAlert(object sender, AlertEventArgs e)
        {
            var alert = sender as Alert;
            // The advisor is found by its alert reference across every symbol; an alert already
            // cleared finds nothing and its signal is dropped.
            var exp = _expertAdvisors.Values.SelectMany(x => x).FirstOrDefault(x => x.buyAlert == alert || x.sellAlert == alert);
            if (exp == null)
            {
                return;
            }

            bool buy = alert == exp.buyAlert;
            DateTime date = DateTime.MinValue;
            double open = 0, high = 0, low = 0, close = 0;
            long volume = 0;
            // Reads the date and prices of the record at RecordCount, the bar the signal is tied
            // to.
            alert.GetRecordByIndex(alert.RecordCount, ref date, ref open, ref high, ref low, ref close, ref volume);
            // This makes signs appear once per bar and side: a bar edited by later quotes may fire
            // again with the same date, and that repeat returns here. The first signal always
            // passes because the last date starts at MinValue.
            if ((buy ? exp.lastBuyAlert : exp.lastSellAlert) >= date)
            {
                return;
            }

            if (buy)
            {
                exp.lastBuyAlert = date;
            }
            else
            {
                exp.lastSellAlert = date;
            }

            // The alerts skip empty bars, so the chart record is shifted by their number.
            int record = alert.RecordCount + exp.startRecord;
            // The key joins advisor name, side and chart record, so buy and sell signs of one
            // advisor on one bar do not clash.
            var key = "EA" + exp.ea.Name + (buy ? "Buy" : "Sell") + record;
            // Buy signs sit at the bar's low and sell signs at its high, as with pattern marks.
            StockChartX1.AddSymbolObject(0, buy ? low : high, record,
                buy ? SymbolType.soBuySymbolObject : SymbolType.soSellSymbolObject, key, exp.ea.Name);
            // Recording the key lets ClearExpertAdvisors remove this sign later.
            _EAObjects[exp].Add(key);

            // An advisor without a message for this side (its editor saves an empty one) reports the side.
            var message = string.IsNullOrEmpty(buy ? exp.ea.BuyAlertMessage : exp.ea.SellAlertMessage) ? (buy ? "Buy" : "Sell")
                : exp.ea.ParseMessage(buy ? AlertSide.Buy : AlertSide.Sell);
            _frmMain?.WriteOutput(exp.ea.Name + " (" + e.Symbol + "): " + message, OutputIcon.Info, OutputType.Alerts);
        }

        #endregion

        #region Consensus report

        public void ShowConsensus()
        {
            // Calls from other threads are marshalled to the UI thread; a failure there is written
            // to the output instead of being thrown.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action(this.ShowConsensus));
                }
                catch (Exception ex) { _frmMain?.WriteOutput(ex); }

                return;
            }

            if (_frmMain.ExpertAdvisors == null)
            {
                _frmMain.LoadExpertAdvisors();
            }

            var eas = _frmMain.ExpertAdvisors;
            // The list is rebuilt with a placeholder at index 0, then reset to the placeholder.
            if (cmbConcensuEA.Items.Count != eas.Count + 1)
            {
                FillConsensusAdvisors();
            }

            // Colours and read-only state are set only when the panel opens; showing an open panel
            // changes nothing.
            if (!ConsensusIsVisible)
            {
                // Uses the main form's background colour when a main form instance exists, else
                // keeps the panel's own.
                pnlConsensus.BackColor = frmMain.GInstance?.BackColor ?? pnlConsensus.BackColor;
                guage1.BackColor = pnlConsensus.BackColor;
                rtbConsensus.ReadOnly = true;
                pnlConsensus.Visible = true;
                mnuConsensusReport.IsChecked = true;
            }
        }

        private void FillConsensusAdvisors()
        {
            cmbConcensuEA.Items.Clear();
            // The placeholder at index 0 keeps advisor positions shifted by one, which
            // btnConsensuGo_Click relies on.
            cmbConcensuEA.Items.Add("Select Expert Advisor");
            foreach (var exa in _frmMain.ExpertAdvisors)
            {
                // Each item keeps the advisor's wrapper in Tag; RunConsensusReport unwraps it from
                // there.
                cmbConcensuEA.Items.Add(new RadListDataItem() { Text = exa.Name, Tag = exa });
            }
            cmbConcensuEA.SelectedIndex = 0;
        }

        private void HideConsensus()
        {
            // The panel is only hidden; its list and last report stay for the next show.
            this.pnlConsensus.Visible = false;
            mnuConsensusReport.IsChecked = false;
        }

        private void cmdHide_Click(object sender, EventArgs e)
        {
            HideConsensus();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Refresh reloads the advisors, resets the period count to 10 and clears the last
            // report.
            _frmMain.LoadExpertAdvisors();
            FillConsensusAdvisors();
            numConsensusPeriods.Value = 10;
            rtbConsensus.Clear();
        }

        private void btnConsensuGo_Click(object sender, EventArgs e)
        {
            // Index 0 is the placeholder, so Go does nothing until an advisor is chosen.
            if (cmbConcensuEA.SelectedIndex > 0)
            {
                RunConsensusReport();
            }
        }

        /// <summary>
        /// Runs the chosen expert advisor over the last periods bars and shows the report and its
        /// ranking on the gauge.
        /// </summary>
        public void RunConsensusReport()
        {
            // Only one report runs at a time. The flag is cleared in the finally below.
            if (_consensusReportRunning)
            {
                RadMessageBox.Show($"Consensus report in progress. Wait until done.",
                    "Already running", MessageBoxButtons.OK, RadMessageIcon.Info);
                return;
            }

            _consensusReportRunning = true;
            cr = new ConsensusReport();
            if (cmbConcensuEA.SelectedIndex > 0)
            {
                // The Tag wrapper is unwrapped into an ExpertAdvisor for this run.
                var ea = StoreSecurity.GetWrappedObject<ExpertAdvisor>(cmbConcensuEA.Items[cmbConcensuEA.SelectedIndex].Tag as ItemWrapper);
                cr.AddExpertAdvisor(ea);
            }

            // The period count is read on the UI thread before the worker starts, because the
            // worker must not touch controls.
            int periods = (int)numConsensusPeriods.Value;
            ProgressWorker.RunSTA(
                new ProgressWorkerParams
                {
                    ControlAnchor = this,
                    Modal = true,
                    AllowCancel = true,
                    Alignment = ContentAlignment.BottomLeft
                },
                visualizer =>
                {
                    try
                    {
                        // On each callback the progress range is set to the record count and the
                        // bar moves to the current record; a cancel request sets stop, which the
                        // report is given through the ref argument.
                        cr.ProgressCallback += (object o, int records, int record, ref bool stop) =>
                        {
                            visualizer.InitProgress(0, records);
                            visualizer.ReportProgress(record);
                            stop = visualizer.CancelReqested;
                        };

                        visualizer.SetProgressTitle("Consensus Report");
                        visualizer.SetProgressAction("Generating report...");

                        // Runs over this chart's data for the chosen number of periods, on the
                        // worker.
                        var results = cr.RunConsensusReport(this, periods);
                        // The RTF report is passed to the UI thread through _asyncOp, because the
                        // text box belongs to that thread.
                        AsyncHelper.Send(_asyncOp, () => rtbConsensus.Rtf = results.Report);
                        // Ranking is scaled onto the gauge's -100 to 100 range.
                        AsyncHelper.Send(_asyncOp, () => guage1.Value = (float)(results.Ranking * 100.0));
                    }
                    catch (Exception ex)
                    {
                        // Errors are posted to the UI thread as a message box; the gauge and
                        // report keep their old values.
                        AsyncHelper.Post(_asyncOp, () => MessageBox.Show(
                            $"An error occured while running the consensus report. Error :{Environment.NewLine}{ex.Message}",
                            "Consensus Report Error", MessageBoxButtons.OK, MessageBoxIcon.Error));
                    }
                    finally
                    {
                        _consensusReportRunning = false;
                    }
                },
                () =>
                {
                }
            );
        }

        #endregion
    }
}
