/*
 * Runs each registered expert advisor's buy and sell TradeScript alerts over the recent bars of
 * the chart's symbol and turns the signals into an RTF report with one bullish/bearish ranking.
 * RunConsensusReport drives a run. For each advisor, AppendScriptData builds a fresh alert pair,
 * replays bars into it and attaches OnBuyAlert/OnSellAlert only for the last requested bars, so
 * AddAlert records dated signals in _consensus. GenerateReport then reads _consensus to produce
 * the text and the averaged ranking. The alert fields, _consensus, _periods, _signals and _cancel
 * are shared state reset at the start of each run, so runs must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CommonObjects;
using M4.Chart;
using M4.M4Components.Chart.Base;
using M4.M4Components.Chart.Base.ControlsTradingChart;
using Modulus.TradeScript;

namespace M4
{
    internal class ConsensusReport : IExpertAdvisorClient
    {
        /// <summary>
        /// Signals gathered for one advisor during a run. An entry is created only when that
        /// advisor raises its first alert, and dates are kept as DateTime.ToString text.
        /// </summary>
        private class ExpertAdvisorConsensus
        {
            public ExpertAdvisor expertAdvisor;
            public List<string> buyDates = new List<string>();
            public List<string> sellDates = new List<string>();
            public int periods;
        }

        public class ConsensusReportResults
        {
            public double Ranking;
            public string Report = "";
        }

        public enum Side
        {
            Buy = 1, Sell = 2, None = 0
        }

        private static readonly CultureInfo usCulture = new CultureInfo("en-US");
        
        /// <summary>
        /// Advisors are processed in this order, and AddAlert resolves alert names against this
        /// list. With duplicate names, the first match wins.
        /// </summary>
        public List<ExpertAdvisor> _expertAdvisors = new List<ExpertAdvisor>();
        private List<ExpertAdvisorConsensus> _consensus = new List<ExpertAdvisorConsensus>();

        /// <summary>
        /// Called after each advisor is processed, with the total and completed counts. Setting
        /// initiateStop to true ends the run before the next advisor and makes AddAlert ignore
        /// further signals.
        /// </summary>
        public delegate void ProgressCallbackHandler(object sender, int totalPoints, int currentPoint, ref bool initiateStop);
        public ProgressCallbackHandler ProgressCallback;

        public int ResultCount => _signals;
        
        private int _periods;
        private ctlChart _chart;
        private Alert _buyAlert;
        private Alert _sellAlert;
        private int _signals;
        private bool _cancel;
        private ctlTradingChart _tradingChart = null;

        /// <summary>
        /// Builds the RTF report from _consensus. The colour table defines red (cf1), green (cf2),
        /// white (cf3) and grey (cf4), which mark bearish lines, bullish lines and headings. With
        /// no entries the report is one bold sentence and ranking stays 0.
        /// </summary>
        private void GenerateReport(int periods, ref string report, ref double ranking)
        {
            ranking = 0;

            const string header = @"{\rtf1\ansi {\colortbl ;\red255\green0\blue0;\red0\green128\blue0;\red255\green255\blue255;\red95\green95\blue95;}";

            var body = header;

            if (_consensus.Count == 0)
            {
                report = $@"{body}\b The selected expert advisors generated no signals within the past {periods} bars. \b0 }}";
                return;
            }

            foreach (var ea in _consensus)
            {
                if (ea.buyDates.Count == 0 && ea.sellDates.Count == 0)
                    body = body + $@"\b \cf4 The '{ea.expertAdvisor.Name}' expert advisor generated no signals within the previous {periods} bars. \cf0 \b0 \par \par";
                else
                {
                    // Each advisor's rank is 1 minus the smaller count over the larger, signed
                    // toward the majority side. For example, 3 buys and 1 sell give 1 - 1/3 ≈
                    // 0.67, 1 buy and 3 sells give -0.67, equal counts give 0, and buys only give
                    // 1.
                    var rank = 1 - (double) (Math.Min(ea.buyDates.Count, ea.sellDates.Count))/Math.Max(ea.buyDates.Count, ea.sellDates.Count);
                    if (ea.buyDates.Count < ea.sellDates.Count)
                        rank *= -1;
                    ranking += rank;

                    if (ea.buyDates.Count == 1)
                        body = body + $@"\b \cf4 The '{ea.expertAdvisor.Name}' expert advisor generated {ea.buyDates.Count} bullish signal";
                    else
                        body = body + $@"\b \cf4 The '{ea.expertAdvisor.Name}' expert advisor generated {ea.buyDates.Count} bullish signals";

                    if (ea.sellDates.Count == 1)
                        body = body + $" and {ea.sellDates.Count} bearish signal within the previous {periods} bars: \\cf0 \\b0 \\par \\par";
                    else
                        body = body + $" and {ea.sellDates.Count} bearish signals within the previous {periods} bars: \\cf0 \\b0 \\par \\par";

                    foreach (String date in ea.buyDates)
                        body = body + $@"\cf2 \b Bullish Signal \b0 \cf0 {date + @" \par"}";

                    foreach (String date in ea.sellDates)
                        body = body + $@"\cf1 \b Bearish Signal \b0 \cf0 {date + @" \par"}";

                    body += @"_______________________________________________________ \par \par";
                }
            }

            body += @"}";
            // The overall ranking is the mean over entries in _consensus, so advisors that raised
            // no signal are not part of the average.
            ranking /= _consensus.Count;

            report = body;
        }

        /// <summary>
        /// Returns null when neither chart is given. Otherwise it resets the run state, processes
        /// advisors until done or cancelled, and returns the report and ranking. When both charts
        /// are set, chart takes precedence over tradingChart.
        /// </summary>
        public ConsensusReportResults RunConsensusReport(ctlChart chart, int periods, ctlTradingChart tradingChart = null)
        {
            if (chart == null && tradingChart == null)
            {
                return null;
            }
            
            _chart = chart;
            _tradingChart = tradingChart;
            _cancel = false;

            _periods = periods;
            
            _consensus.Clear();
            _signals = 0;

            var count = 0;
            foreach (ExpertAdvisor ea in _expertAdvisors)
            {
                if (_cancel)
                    break;
                AppendScriptData(ea, periods);
                count++;
                if (ProgressCallback != null)
                    ProgressCallback(this, _expertAdvisors.Count, count, ref _cancel);
            }

            var results = new ConsensusReportResults();

            var rank = (double) 0;
            var report = "";

            GenerateReport(periods, ref report, ref rank);

            results.Ranking = rank;
            results.Report = report;

            return results;
        }

        /// <summary>
        /// Feeds the current symbol's bars into a new buy/sell alert pair for one advisor. The
        /// earlier pair is detached first so the previous advisor's alerts stop reaching AddAlert.
        /// </summary>
        private void AppendScriptData(ExpertAdvisor ea, int periods)
        {
            if ((_chart == null && _tradingChart == null) || ea == null)
                return;

            var symbol = (_chart != null) ? _chart.Symbol.Name : _tradingChart.Symbol.Name;

            ClearTradescriptAlerts();

            _buyAlert = new Alert {License = "YOUR_TRADESCRIPT_LICENSE"};
            _buyAlert.AlertName = ea.Name;
            _buyAlert.Symbol = symbol;
            _buyAlert.AlertScript = ea.BuyScript;
            _buyAlert.OnScriptError += _buyAlert_OnScriptError;

            _sellAlert = new Alert {License = "YOUR_TRADESCRIPT_LICENSE"};
            _sellAlert.AlertName = ea.Name;
            _sellAlert.Symbol = symbol;
            _sellAlert.AlertScript = ea.SellScript;
            _sellAlert.OnScriptError += _sellAlert_OnScriptError;

            var maxbars = 0;
            try
            {
                // Uses the larger lookback of the two scripts; if either cannot be measured, 20
                // bars are used.
                maxbars = Math.Max(Script.GetMaxBars(_buyAlert.AlertScript), Script.GetMaxBars(_sellAlert.AlertScript));
            }
            catch (Exception)
            {
                maxbars = 20;
            }

            var count = 0;

            List<BarData> data = null;

            if (_chart != null)
            {
                var manager = _chart.Manager;
                count = manager.SymbolsManager.RecordsCount;
                data = manager.GetDataBySymbol(symbol);
            }
            else
            {
                var manager = _tradingChart.Manager;
                count = manager.SymbolsManager.RecordsCount;
                data = manager.GetDataBySymbol(symbol);
            }

            // Replay begins maxbars bars before the report window, clipped to 0, and the window
            // starts periods bars before the end but not before first. For example, 500 records,
            // periods 100 and maxbars 30 give first 370 and start 400, so bars 370–399 only warm
            // up the scripts and bars 400–499 can raise signals.
            var first = count - periods - maxbars;
            if (first < 0)
                first = 0;
            var start = count - periods;
            if (start < first)
                start = first;

            for (var i = first; i < count; i++)
            {
                // Handlers are attached only at start, so warm-up bars record nothing. If periods
                // is 0 or less, start is at or past count and no signal is recorded.
                if (i == start)
                {
                    _buyAlert.OnAlert += OnBuyAlert;
                    _sellAlert.OnAlert += OnSellAlert;
                }

                // Assumes data holds at least RecordsCount bars. Bars whose JDate or OpenPrice
                // equals -987654321 are fed to neither alert.
                var bar = data[i];
                if (bar.JDate != -987654321d && bar.OpenPrice != -987654321d)
                {
                    _buyAlert.AppendBar(bar);
                    _sellAlert.AppendBar(bar);
                }
            }
        }

        private void ClearTradescriptAlerts()
        {
            if (_buyAlert != null)
            {
                _buyAlert.OnAlert -= OnBuyAlert;
                _buyAlert.OnScriptError -= _buyAlert_OnScriptError;
                _buyAlert = null;
            }
            if (_sellAlert != null)
            {
                _sellAlert.OnAlert -= OnSellAlert;
                _sellAlert.OnScriptError -= _sellAlert_OnScriptError;
                _sellAlert = null;
            }
        }

        private void _sellAlert_OnScriptError(object sender, ScriptErrorEventArgs e)
        {
        }

        private void _buyAlert_OnScriptError(object sender, ScriptErrorEventArgs e)
        {
        }

        private void OnBuyAlert(object sender, AlertEventArgs ae)
        {
            AddAlert(ae.AlertName, Side.Buy);
        }

        private void OnSellAlert(object sender, AlertEventArgs ae)
        {
            AddAlert(ae.AlertName, Side.Sell);
        }

        /// <summary>
        /// Records one signal for the advisor whose name matches the alert, creating its entry on
        /// first use with the current _periods. Signals after cancellation or with names not in
        /// _expertAdvisors are ignored and not counted in ResultCount.
        /// </summary>
        private void AddAlert(String alertName, Side buySell)
        {
            if (_cancel)
                return;

            var ea = _expertAdvisors.Find(temp => temp.Name == alertName);
            if (ea == null)
                return;

            var eac = _consensus.Find(temp => temp.expertAdvisor.Name == alertName);
            if (eac == null)
            {
                if (buySell == Side.Buy)
                {
                    eac = new ExpertAdvisorConsensus {expertAdvisor = ea, periods = _periods};
                    _consensus.Add(eac);
                }
                else if (buySell == Side.Sell)
                {
                    eac = new ExpertAdvisorConsensus {expertAdvisor = ea, periods = _periods};
                    _consensus.Add(eac);
                }
            }
            if (eac != null)
            {
                DateTime dt = new DateTime();
                double open = 0, high = 0, low = 0, close = 0;
                long volume = 0;
                if (buySell == Side.Buy)
                {
                    // The stored date comes from the record at the alert's current RecordCount
                    // index, read from the alert that raised the signal.
                    _buyAlert.GetRecordByIndex(_buyAlert.RecordCount, ref dt, ref open, ref high, ref low, ref close, ref volume);
                    eac.buyDates.Add(dt.ToString());
                }
                else if (buySell == Side.Sell)
                {
                    _sellAlert.GetRecordByIndex(_sellAlert.RecordCount, ref dt, ref open, ref high, ref low, ref close, ref volume);
                    eac.sellDates.Add(dt.ToString());
                }
            }

            _signals++;
        }

        public void ClearExpertAdvisors()
        {
            _expertAdvisors.Clear();
        }

        /// <summary>
        /// Removing before adding keeps a single copy of an advisor (by Equals) and moves a
        /// re-added advisor to the end of the processing order.
        /// </summary>
        public void AddExpertAdvisor(ExpertAdvisor ea)
        {
            _expertAdvisors.Remove(ea);
            _expertAdvisors.Add(ea);
        }

        public bool FindExpertAdvisor(string name)
        {
            var ea = _expertAdvisors.Find(x => x.Name == name);

            return ea != null;
        }
    }
}
